/*
 * Form for adding or editing one restaurant bulletin, picked by the restID and restNewsID query
 * values. On the first request Page_Load stores both ids in hidden fields, puts example text in
 * the title, loads the restaurant name and any existing bulletin, and prepares the class list.
 * Saving happens in the AjaxPro method Add, called from client script with the field values. It
 * checks login, manager rights and the inputs, then saves through RestBulletin.Add and returns "0"
 * or a message. GetTimeSpan gives client script a text span from now to the end of a chosen day.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using sydania.Utility;

namespace sydania.Web.Controls.Rest.Manage
{
    public partial class RestNewsAdd : System.Web.UI.UserControl
    {
        sydania.BLL.sydaniaUser du = new sydania.BLL.sydaniaUser();
        sydania.BLL.SydaniaClass dc = new sydania.BLL.SydaniaClass();

        protected void Page_Load(object sender, EventArgs e)
        {
            // Registers this control's own type so Add and GetTimeSpan can be called from the
            // browser.
            AjaxPro.Utility.RegisterTypeForAjax(typeof(RestNewsAdd));
            du.checkLogin();

            if (!this.Page.IsPostBack)
            {
                string restID = sydania.Utility.Global.RequestInt("restID");
                hidRestID.Value = restID;
                hidRestNewsID.Value = sydania.Utility.Global.RequestInt("restNewsID");
                tbTitle.Text = "例如：本店开业大吉！";
                // The title box is cleared on click only while it still holds the example text, so
                // typed titles are kept.
                tbTitle.Attributes.Add("onclick", "if (this.value=='例如：本店开业大吉！') this.value=''");
                LoadData();
                ddlClassBind();
            }
        }

        private void LoadData()
        {
            // The start date defaults to today and is overwritten below when an existing bulletin
            // is loaded.
            tbStartTime.Text = DateTime.Now.ToString("yyyy-MM-dd");
            sydania.BLL.Rest restbll = new sydania.BLL.Rest();
            sydania.Model.RestInfo restModel = restbll.GetInfo(int.Parse(hidRestID.Value));
            lblRestName.Text = restModel.Name;
            if (int.Parse(hidRestNewsID.Value) > 0)
            {
                sydania.BLL.RestBulletin rbbll = new sydania.BLL.RestBulletin();
                sydania.Model.RestBulletinInfo rbInfo = new sydania.Model.RestBulletinInfo();
                rbInfo = rbbll.GetInfo(int.Parse(hidRestNewsID.Value));
                // The stored title and content pass through dc.replaceBadStr before they are put
                // back into the form.
                tbTitle.Text = dc.replaceBadStr(rbInfo.Title);
                dc.setDdlByValue(ddlClass, rbInfo.ClassID.ToString());
                FCKNote.Value = dc.replaceBadStr(rbInfo.Content);
                // The stored times are strings; they are parsed and shown as yyyy-MM-dd to match
                // the format of tbStartTime.
                tbEndTime.Text = DateTime.Parse(rbInfo.EndTime).ToString("yyyy-MM-dd");
                tbStartTime.Text = DateTime.Parse(rbInfo.StartTime).ToString("yyyy-MM-dd");
            }
        }

        [AjaxPro.AjaxMethod]
        public string Add(int restID, int restBulletinID, string title, int classID, string content, string startTime, string endTime)
        {
            if (!(new sydania.BLL.sydaniaUser().IsLogin()>0))
            {
                return "您已经退出 请重新登录";
            }
            else
            {
                sydania.BLL.Rest restbll = new sydania.BLL.Rest();
                if (!restbll.IsManager(restID))
                {
                    return "你没有管理权限";
                }
                else if (title.Trim().Length == 0)
                {
                    return "标题不能为空";
                }
                else if (!sydania.Utility.Global.IsLength(title.Trim(), 50))
                {
                    return "标题最长50个字符或25个汉字！";
                }
                else if (content.Trim().Length == 0)
                {
                    return "内容不能为空";
                }
                else
                {
                    DateTime now = DateTime.Now;
                    // Empty dates fall back to the current time in the server's default string
                    // format.
                    if (string.IsNullOrEmpty(startTime)) startTime = DateTime.Now.ToString();
                    if (string.IsNullOrEmpty(endTime)) endTime = DateTime.Now.ToString();
                    try
                    {
                        sydania.Model.RestBulletinInfo rbinfo = new sydania.Model.RestBulletinInfo();
                        sydania.BLL.RestBulletin rbbll = new sydania.BLL.RestBulletin();
                        // When editing, the stored bulletin is loaded first, and the edit is
                        // refused if it belongs to a different restaurant than restID.
                        if (restBulletinID > 0)
                        {
                            rbinfo = rbbll.GetInfo(restBulletinID);
                            if (rbinfo.RestId != restID)
                            {
                                return "你没有管理权限";
                            }
                        }
                        rbinfo.RestId = restID;
                        rbinfo.ToUrl = "";
                        rbinfo.Title = title;
                        rbinfo.ClassID = 4;
                        rbinfo.Content = content;
                        rbinfo.StartTime = startTime;
                        rbinfo.EndTime = endTime;
                        rbinfo.UserId = du.getUserID();
                        int id = rbbll.Add(rbinfo);
                        // Success is always reported as the string "0"; any exception while
                        // loading or saving is returned as its Message text instead.
                        return "0";
                    }
                    catch (Exception ex)
                    {
                        return ex.Message;
                    }
                }
            }
        }

        [AjaxPro.AjaxMethod]
        public string GetTimeSpan(string date)
        {
            // " 23:59:59" is appended so the span runs to the end of the chosen day, not its
            // start.
            DateTime d = DateTime.Parse(date + " 23:59:59");
            return sydania.Utility.Global.GetTimeSpanStr(d,DateTime.Now);
        }

        private void ddlClassBind()
        {
            sydania.Model.RestBulletinInfo rinfo = new sydania.Model.RestBulletinInfo();
            sydania.BLL.RestBulletin rbll = new sydania.BLL.RestBulletin();
            // The class query runs with ClassID set to 0 on the filter object.
            rinfo.ClassID = 0;
            DataTable t = rbll.RestBulletinClassGet(rinfo);
            ddlClass.DataSource = t;
            ddlClass.DataTextField = "name";
            ddlClass.DataValueField = "id";
        }
    }
}
