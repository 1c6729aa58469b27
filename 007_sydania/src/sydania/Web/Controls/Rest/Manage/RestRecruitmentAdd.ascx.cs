/*
 * Provides the add/edit form for a restaurant recruitment notice, which is stored through the same
 * RestBulletin records as bulletins. On the first request, Page_Load copies restID and
 * restRecruitmentID into hidden fields. LoadData then shows the restaurant name and fills the
 * inputs for an existing record, and ddlClassBind fills the class list. Client script saves the
 * form by calling Add through AjaxPro with the form values and the hidden ids; GetTimeSpan is a
 * second AJAX call that returns a span text for a chosen date.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using sydania.BLL;
using sydania.Utility;
using sydania.Model;
using FredCK.FCKeditorV2;
namespace sydania.Web.Controls.Rest.Manage
{
    using RestBulletin = sydania.BLL.RestBulletin;
    public class RestRecruitmentAdd : System.Web.UI.UserControl
    {
        protected Label lblRestName;
        protected HiddenField hidRestID;
        protected HiddenField hidRestRecruitmentID;
        protected TextBox tbTitle;
        protected DropDownList ddlClass;
        protected TextBox tbStartTime;
        protected TextBox tbEndTime;
        protected Label lblTimeSpan;
        protected FCKeditor FCKNote;
        protected HtmlInputButton btnSubmit;
        protected new System.Web.Profile.DefaultProfile Profile
        {
            get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
        }
        protected new ASP.global_asax ApplicationInstance
        {
            get { return ((ASP.global_asax)(Context.ApplicationInstance)); }
        }
        private sydaniaUser du = new sydaniaUser();
        private SydaniaClass dc = new SydaniaClass();
        protected void Page_Load(object sender, EventArgs e)
        {
            // Registering the type on every request emits the client proxy for the AjaxMethod
            // members.
            AjaxPro.Utility.RegisterTypeForAjax(typeof(RestRecruitmentAdd));
            du.checkLogin();
            if (!this.Page.IsPostBack)
            {
                string restID = Global.RequestInt("restID");
                hidRestID.Value = restID;
                hidRestRecruitmentID.Value = Global.RequestInt("restRecruitmentID");
                // The example title is cleared on click only while it is unchanged, so a typed
                // title survives.
                tbTitle.Text = "例如：本店诚聘人才！";
                tbTitle.Attributes.Add("onclick", "if (this.value=='例如：本店诚聘人才！') this.value=''");
                LoadData();
                ddlClassBind();
            }
        }
        private void LoadData()
        {
            tbStartTime.Text = DateTime.Now.ToString("yyyy-MM-dd");
            sydania.BLL.Rest rest = new sydania.BLL.Rest();
            RestInfo restInfo = rest.GetInfo(int.Parse(hidRestID.Value));
            lblRestName.Text = restInfo.Name;

            // Only a positive id loads a stored record. Its title and content pass through
            // replaceBadStr, and its dates replace today's default in yyyy-MM-dd.
            if (int.Parse(hidRestRecruitmentID.Value) > 0)
            {
                RestBulletin rb = new RestBulletin();
                RestBulletinInfo info = new RestBulletinInfo();
                info = rb.GetInfo(int.Parse(hidRestRecruitmentID.Value));
                tbTitle.Text = dc.replaceBadStr(info.Title);
                dc.setDdlByValue(ddlClass, info.ClassID.ToString());
                FCKNote.Value = dc.replaceBadStr(info.Content);
                tbEndTime.Text = DateTime.Parse(info.EndTime).ToString("yyyy-MM-dd");
                tbStartTime.Text = DateTime.Parse(info.StartTime).ToString("yyyy-MM-dd");
            }
            try
            {
            }
            catch (Exception Ex)
            {
                Response.Write(Ex.Message);
                Response.End();
            }
        }
        /// <summary>
        /// 异步添加保存
        /// </summary>
        /// <param name="restID">餐厅编号</param>
        /// <param name="restBulletinID">酒楼公告ID</param>
        /// <param name="title">标题</param>
        /// <param name="classID">公告分类ID</param>
        /// <param name="content">内容</param>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <returns>"0"成功，否则返回错误信息</returns>
        [AjaxPro.AjaxMethod]
        public string Add(int restID, int restBulletinID, string title, int classID, string content, string startTime, string endTime)
        {
            // Login and manager rights are checked inside this method, and each failed check
            // returns its own message instead of throwing.
            if (new sydaniaUser().IsLogin() <= 0)
            {
                return "您已经退出 请重新登录";
            }
            sydania.BLL.Rest rest = new sydania.BLL.Rest();
            if (!rest.IsManager(restID))
            {
                return "你没有管理权限";
            }
            else if (title.Trim().Length == 0)
            {
                return "标题不能为空";
            }
            else if (!Global.IsLength(title.Trim(), 50))
            {
                return "标题最长50个字符或25个汉字！";

            }
            else if (content.Trim().Length == 0)
            {
                return "内容不能为空";
            }
            DateTime dtStart = DateTime.Now, dtEnd = DateTime.Now;
            // Dates that are given are stored as sent, without parsing; an empty start or end
            // becomes the current time in the server's default string format.
            if (string.IsNullOrEmpty(startTime)) startTime = DateTime.Now.ToString();
            if (string.IsNullOrEmpty(endTime)) endTime = DateTime.Now.ToString();
            try
            {
                RestBulletinInfo info = new RestBulletinInfo();
                sydania.BLL.RestBulletin rb = new sydania.BLL.RestBulletin();
                // For an edit, the stored record must belong to restID; otherwise a new info
                // object is filled, and rb.Add receives either one.
                if (restBulletinID > 0)
                {
                    info = rb.GetInfo(restBulletinID);
                    if (info.RestId != restID)
                    {
                        return "你没有管理权限";
                    }
                }
                info.RestId = restID;
                info.ToUrl = "";
                info.Title = title;
                // The stored class is always 5 here, whatever classID is sent.
                info.ClassID = 5;
                info.Content = content;
                info.StartTime = startTime;
                info.EndTime = endTime;
                info.UserId = du.getUserID();
                int id = rb.Add(info);
                return "0";
            }
            catch (Exception e)
            {
                // Any exception becomes its message text, so the client receives either "0" or an
                // error string.
                return e.Message;
            }
        }
        [AjaxPro.AjaxMethod]
        public string GetTimeSpan(string date)
        {
            // Appending 23:59:59 measures up to the end of the chosen day; an unparsable date
            // makes DateTime.Parse throw.
            return Global.GetTimeSpanStr(DateTime.Parse(date + " 23:59:59"), DateTime.Now);
        }
        private void ddlClassBind()
        {
            RestBulletinInfo info = new RestBulletinInfo();
            RestBulletin rb = new RestBulletin();
            // Unlike the bulletin form, no ClassIDsIn filter is set and no leading item is
            // inserted, so the list shows every class the query returns.
            info.ClassID = 0;
            DataTable dt = rb.RestBulletinClassGet(info);
            ddlClass.DataSource = dt;
            ddlClass.DataTextField = "name";
            ddlClass.DataValueField = "id";
            ddlClass.DataBind();
        }
    }
}
