/*
 * A user control that shows one bulletin, chosen by the request's bulletinID, beside a short list
 * of other class-4 bulletins from the same Rest. Everything happens on the first load only. The
 * raw restID and bulletinID request values go into hidden fields, then loadData fills the labels
 * and ulRestBulletinBind builds the side list. The page title is set last because it reads
 * lblTitle.Text, which loadData writes. On a postback nothing is reloaded, and RestID stays 0.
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
using sydania.Model;
using sydania.Utility;

public partial class Template_Default_Controls_ShopManage_NewsView : System.Web.UI.UserControl
{
    /// <summary>
    /// These are null until Page_Load assigns them with FindControl.
    /// </summary>
    private Literal classimg;
    private Label lblTitle;
    private Label lblPostTime;
    private Label lblUserName;
    private Label lblStartTime;
    private Label lblEndTime;
    private Label lblSign;
    private Label lblContent;
    private HiddenField hidRestID;
    private HiddenField hidBulletinID;
    private HiddenField hidTitleLimit;
    private HiddenField hidNewDays;
    private HtmlGenericControl ulRestBulletin;

    /// <summary>
    /// loadData uses this only for replaceBadStr on the title.
    /// </summary>
    sydania.BLL.SydaniaClass dc = new sydania.BLL.SydaniaClass();
    RestBulletin restBulletin = new RestBulletin();
    public int RestID = 0;

    protected void Page_Load(object sender, EventArgs e)
    {
        classimg = (Literal)this.FindControl("classimg");
        lblTitle = (Label)this.FindControl("lblTitle");
        lblPostTime = (Label)this.FindControl("lblPostTime");
        lblUserName = (Label)this.FindControl("lblUserName");
        lblStartTime = (Label)this.FindControl("lblStartTime");
        lblEndTime = (Label)this.FindControl("lblEndTime");
        lblSign = (Label)this.FindControl("lblSign");
        lblContent = (Label)this.FindControl("lblContent");
        
        hidRestID = (HiddenField)this.FindControl("hidRestID");
        hidBulletinID = (HiddenField)this.FindControl("hidBulletinID");
        hidTitleLimit = (HiddenField)this.FindControl("hidTitleLimit");
        hidNewDays = (HiddenField)this.FindControl("hidNewDays");
        ulRestBulletin = (HtmlGenericControl)this.FindControl("ulRestBulletin");

        if (!Page.IsPostBack)
        {
            // RestID is parsed as an int with default 0. The hidden fields keep the raw request
            // strings, and loadData later runs int.Parse on hidBulletinID.Value, which throws if
            // it is not an integer.
            RestID = Global.RequestInt("restID", 0);
            hidRestID.Value = Global.Request("restID");
            hidBulletinID.Value = Global.Request("bulletinID");
            loadData();
            ulRestBulletinBind();

            Rest rest = new Rest();
            RestInfo restInfo = rest.GetInfo(RestID);
            // The title uses the already encoded lblTitle.Text. When loadData skipped loading, the
            // title starts with whatever lblTitle already holds.
            Page.Title = lblTitle.Text + " - " + restInfo.Name + new SydaniaClass().getTitle();
        }
    }

    /// <summary>
    /// 加载公告内容
    /// </summary>
    private void loadData()
    {
        // Ids of zero or below load nothing and leave the labels as they were.
        if (int.Parse(hidBulletinID.Value) > 0)
        {
            
            RestBulletin news = new RestBulletin();
            RestBulletinInfo newsInfo = new RestBulletinInfo();
            newsInfo = news.GetInfo(int.Parse(hidBulletinID.Value));

            // A bulletin whose State is not 1 is shown only when rest.IsManager is true for its
            // Rest. Otherwise the one-argument Response.Redirect sends the visitor to / and ends
            // the request, so the labels below are never set.
            if (newsInfo.State != 1)
            {
                Rest rest = new Rest();
                if (!rest.IsManager(newsInfo.RestId))
                {
                    Response.Redirect("/");
                }
            }

            // The title goes through replaceBadStr first and is then HTML-encoded.
            lblTitle.Text = Server.HtmlEncode(dc.replaceBadStr(newsInfo.Title));
            string title = lblTitle.Text;
            int titleLimit = int.Parse(hidTitleLimit.Value);
            if (titleLimit > 0 && title.Length > titleLimit)
            {
                title = title.Substring(0, titleLimit - 1) + "...";
            }
            // Year, month and day are joined without zero padding, unlike the yyyy-MM-dd format of
            // the start and end dates below.
            lblPostTime.Text = DateTime.Parse(newsInfo.PostTime).Year.ToString()
                + "-" + DateTime.Parse(newsInfo.PostTime).Month.ToString()
                + "-" + DateTime.Parse(newsInfo.PostTime).Day.ToString();
            lblContent.Text = newsInfo.Content;



            lblStartTime.Text = DateTime.Parse(newsInfo.StartTime).ToString("yyyy-MM-dd");
            lblEndTime.Text = DateTime.Parse(newsInfo.EndTime).ToString("yyyy-MM-dd");
            lblUserName.Text = newsInfo.UserName;
        }

    }

    /// <summary>
    /// 加载本店公告
    /// </summary>
    private void ulRestBulletinBind()
    {
        // The list asks for page 1 with a page size of 6, restricted to class 4, using the same
        // fixed filters as the bulletin list. The current bulletin is skipped below, so 5 or 6
        // items can appear.
        RestBulletinInfo info = new RestBulletinInfo();
        info.RestId = RestID;
        info.State = 1;
        info.IsOverdue = -1;
        info.UserId = 0;
        info.RestState = 1;
        info.IsDelete = "0";
        info.ClassIDsIn = "4";
        DataTableData data = restBulletin.Get(info,6, 1, "", "");
        if (data.Data != null)
        {

            for (int i = 0; i < data.Data.Rows.Count; i++)
            {
                DataRow dr = data.Data.Rows[i];
                string status = "";
                string title2 = "";
                int isNew = 0;
                int isDelete = Convert.ToInt32(dr["isDelete"]);
                int isOverdue = Convert.ToInt32(dr["isOverdue"]);
                

                // The comparison is by string, so the current bulletin is skipped only when its ID
                // text exactly matches the bulletinID request value.
                if (hidBulletinID.Value != dr["ID"].ToString())
                {
                    // With a limit of 10, a 15-character title becomes 9 characters plus "...". A
                    // limit of 0 or below keeps the whole title.
                    string title = dr["title"].ToString();
                    int titleLimit = int.Parse(hidTitleLimit.Value);
                    if (titleLimit > 0 && title.Length > titleLimit)
                    {
                        title = title.Substring(0, titleLimit - 1) + "...";
                    }

                    string new1 = "";
                    if (isNew == 1)
                    {
                        new1 = "&nbsp;&nbsp;<img src=\"/images/kcnew.gif\"/>";
                    }

                    string endTimeStr = string.Empty;
                    DateTime endTime = DateTime.Parse(dr["endTime"].ToString());
                    string lastendTime = Global.GetTimeSpanStr(DateTime.Parse(endTime.ToString("yyyy-MM-dd")), System.DateTime.Now);

                    #region 拼接公告列表样式
                    HtmlGenericControl li = new HtmlGenericControl("li");

                    // Each item has an empty anchor to /NewsClass/{classID}/1.aspx with the
                    // encoded class name as its tooltip. It is followed by a link to
                    // /News/{id}.aspx, and the post time floats right.
                    li.InnerHtml =
                          "<span style='float:left;'><a href=\"/NewsClass/"
                        + dr["classID"].ToString()
                        + "/1.aspx\" title=\"" + Server.HtmlEncode(dr["className"].ToString()) + "\"></a>"
                        + "<a class=\"" + title2 + "\" href=\"/News/"
                        + dr["id"].ToString() + ".aspx\" title=\""
                        + Server.HtmlEncode(dr["title"].ToString()) + "\">" + Server.HtmlEncode(title) + "</a>"
                        + "</span><span style='float:right;'>"
                        + dr["postTime"].ToString()
                        + "</span>";

                    ulRestBulletin.Controls.Add(li);
                    #endregion

                }


            }
        }
    }


}
