/*
 * Renders a single shop bulletin together with a side list of that shop's other bulletins. On the
 * first request Page_Load finds its child controls by ID and copies restID and bulletinID from the
 * query string into hidden fields. loadData then fills the labels from the bulletin record, and
 * the page title is built from the bulletin title and the shop name. Finally ulRestBulletinBind
 * fetches bulletins for the same shop and appends one list item for each, leaving out the bulletin
 * being shown. Both methods parse hidTitleLimit and hidNewDays with int.Parse, so those hidden
 * fields must hold integers.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using sydania.Model;
using sydania.BLL;

public class Template_Default_Controls_ShopManage_BulletinView : System.Web.UI.UserControl
{
    /// <summary>
    /// Used only to filter the bulletin title through replaceBadStr before it is HTML-encoded.
    /// </summary>
    sydania.BLL.SydaniaClass dc = new sydania.BLL.SydaniaClass();
    /// <summary>
    /// Data source for the side list built in ulRestBulletinBind.
    /// </summary>
    private sydania.BLL.RestBulletin restBulletin = new sydania.BLL.RestBulletin();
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
    private HiddenField hidTitleLimit;//标题字符限制
    /// <summary>
    /// Age limit in days: a live bulletin younger than this is marked as new in the side list.
    /// </summary>
    private HiddenField hidNewDays;
    private HtmlGenericControl ulRestBulletin;
    /// <summary>
    /// Set from the query only on the first request, defaulting to 0 when restID is absent; on a
    /// postback it keeps this initial 0.
    /// </summary>
    public int RestID = 0;
    protected void Page_Load(object sender, EventArgs e)
    {
        // The fields are not wired up automatically, so each one is looked up by ID on every load;
        // FindControl returns null for an ID that the markup lacks.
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
        ulRestBulletin = (System.Web.UI.HtmlControls.HtmlGenericControl)this.FindControl("ulRestBulletin");
        classimg = (Literal)this.FindControl("classimg");
        // All of the rendering below runs only on the initial request; a postback rebuilds none of
        // it.
        if (!this.Page.IsPostBack)
        {
            RestID =  sydania.Utility.Global.RequestInt("restID", 0);
            // The hidden fields hold the raw query text, and loadData parses hidBulletinID with
            // int.Parse, so bulletinID must be an integer.
            hidRestID.Value = sydania.Utility.Global.Request("restID");
            hidBulletinID.Value = sydania.Utility.Global.Request("bulletinID");
            loadData();
            
            sydania.BLL.Rest rest = new sydania.BLL.Rest();
            RestInfo restInfo = rest.GetInfo(RestID);
            // Reads lblTitle.Text, so this line must run after loadData; the result is the encoded
            // bulletin title, " - ", the shop name, and then the site suffix from getTitle.
            this.Page.Title = lblTitle.Text + " - " + restInfo.Name + new sydania.BLL.SydaniaClass().getTitle();


            // Runs after RestID is assigned, because the list filter uses RestID.
            ulRestBulletinBind();
        }
    }

    /// <summary>
    /// Fills the detail labels for the bulletin in hidBulletinID; an ID of 0 or less leaves every
    /// label empty.
    /// </summary>
    private void loadData()
    {
        if (int.Parse(hidBulletinID.Value) > 0)
        {
            sydania.BLL.RestBulletin restBlletin = new sydania.BLL.RestBulletin();
            RestBulletinInfo reinfo = new RestBulletinInfo();
            reinfo = restBlletin.GetInfo(int.Parse(hidBulletinID.Value));
            // A bulletin whose State is not 1 may be viewed only by a manager of its shop; any
            // other visitor is redirected to the site root, and in ASP.NET the redirect ends the
            // request.
            if (reinfo.State != 1)
            {
                sydania.BLL.Rest rest = new sydania.BLL.Rest();
                if (!rest.IsManager(reinfo.RestId))
                {
                    Response.Redirect("/");
                }
            }
            // The title is filtered and then HTML-encoded before it reaches the label.
            lblTitle.Text = Server.HtmlEncode(dc.replaceBadStr(reinfo.Title));
            string tpTitle = lblTitle.Text;
            int titleLimit = int.Parse(hidTitleLimit.Value);
            if (titleLimit > 0)
            {
                if (tpTitle.Length > titleLimit)
                {
                    tpTitle = tpTitle.Substring(0, titleLimit - 1) + "...";
                }
            }

            // The post date has no zero padding (month 3 shows as 3, not 03), unlike the
            // yyyy-MM-dd format used for the start and end dates.
            lblPostTime.Text = DateTime.Parse(reinfo.PostTime).Year.ToString() + "-" + DateTime.Parse(reinfo.PostTime).Month.ToString() + "-" + DateTime.Parse(reinfo.PostTime).Day.ToString();
            lblContent.Text = reinfo.Content;
            lblStartTime.Text = DateTime.Parse(reinfo.StartTime).ToString("yyyy-MM-dd");
            lblEndTime.Text = DateTime.Parse(reinfo.EndTime).ToString("yyyy-MM-dd");

            string cssClass = "";
            // Class 2 gets red, class 3 gets green and every other class gets blue; the colour
            // name is written straight into an inline style.
            if (reinfo.ClassID.ToString() == "2")
                cssClass = "Red";
            else if (reinfo.ClassID.ToString() == "3")
                cssClass = "Green";
            else
                cssClass = "Blue";
            // The class name is HTML-encoded and wrapped in 【】 brackets.
            classimg.Text = "<span style='color:" + cssClass + "'>" + "【" + Server.HtmlEncode(reinfo.ClassName) + "】" + "</span>";

            // IsDelete is a string and must parse as an integer; 1 marks the bulletin as voided,
            // and 0 combined with IsOverdue 1 marks it as expired.
            if (int.Parse(reinfo.IsDelete) == 1)
            {
                lblSign.Text = "（已作废）";
            }
            else if (int.Parse(reinfo.IsDelete) == 0 && reinfo.IsOverdue == 1)
            {
                lblSign.Text = "（已过期）";
            }


            // The end time is cut to midnight by formatting it and parsing it back, then compared
            // with now; a non-empty span text replaces whatever sign was set above, including the
            // voided mark.
            string tpMsg = sydania.Utility.Global.GetTimeSpanStr(DateTime.Parse(DateTime.Parse(reinfo.EndTime).ToString("yyyy-MM-dd")), System.DateTime.Now);
            if (tpMsg != "")
            {
                lblSign.Text = "（还有<font color=red>" + tpMsg + "</font>过期）";
            }
            else if (DateTime.Parse(DateTime.Parse(reinfo.EndTime).ToString("yyyy-MM-dd")) == DateTime.Parse(DateTime.Now.ToString("yyyy-MM-dd")))
            {
                // When the span text is empty but the end date is today's date, the label shows
                // one day remaining.
                lblSign.Text = "（还有<font color=red>1天</font>过期）";
            }
            lblUserName.Text = reinfo.UserName;
        }
    }

    /// <summary>
    /// Appends one li element to ulRestBulletin for each returned bulletin of shop RestID, except
    /// the bulletin whose ID is in hidBulletinID.
    /// </summary>
    private void ulRestBulletinBind()
    {
        RestBulletinInfo restBulletinInfo = new RestBulletinInfo();
        // The filter carries the shop ID plus fixed criteria, which RestBulletin.Get applies:
        // State 1, IsOverdue -1, UserId 0, RestState 1, IsDelete "0" and classes 1, 2 and 3.
        restBulletinInfo.RestId = RestID;
        restBulletinInfo.State = 1;
        restBulletinInfo.IsOverdue = -1;
        restBulletinInfo.UserId = 0;
        restBulletinInfo.RestState = 1;
        restBulletinInfo.IsDelete = "0";
        restBulletinInfo.ClassIDsIn = "1,2,3";
        // A null Data table leaves the list empty.
        DataTableData restBulletinData = restBulletin.Get(restBulletinInfo, 6, 1, "", "");
        if (restBulletinData.Data != null)
        {
            for (int i = 0; i < restBulletinData.Data.Rows.Count; i++)
            {
                DataRow dr = restBulletinData.Data.Rows[i];
                string remark = "";
                string Css = "";
                int isNew = 0;
                int isDelete = Convert.ToInt32(dr["isDelete"]);//是否作废
                int isOverdue = Convert.ToInt32(dr["isOverdue"]);//是否过期
                // The bulletin on display is skipped, so when it is among the returned rows the
                // list has one item fewer.
                if (hidBulletinID.Value != dr["ID"].ToString())
                {
                    if (isDelete == 1)
                    {
                        remark = "&nbsp;（公告作废）";
                        Css = "RestBulletin1";
                    }
                    else if (isDelete == 0 && isOverdue == 1)
                    {
                        remark = "&nbsp;（公告过期）";
                        Css = "RestBulletin1";
                    }
                    else if (isDelete == 0 && isOverdue == 0)
                    {
                        // Age is measured in fractional days; with hidNewDays set to 3, a bulletin
                        // posted 2.5 days ago is new and one posted 3.2 days ago is not.
                        if (DateTime.Now.Subtract(DateTime.Parse(dr["postTime"].ToString())).TotalDays < int.Parse(hidNewDays.Value))
                        {//新公告
                            isNew = 1;
                        }
                    }

                    string title = dr["title"].ToString();
                    // Only the visible link text is truncated, while the title attribute keeps the
                    // full title; with a limit of 10, a 15-character title becomes its first 9
                    // characters plus "...".
                    int titleLimit = int.Parse(hidTitleLimit.Value);
                    if (titleLimit > 0)
                    {
                        if (title.Length > titleLimit)
                        {
                            title = title.Substring(0, titleLimit - 1) + "...";
                        }
                    }
                    string image = "";
                    if (isNew == 1)
                    {
                        image = "&nbsp;&nbsp;<img src=\"/images/kcnew.gif\"/>";
                    }
                    string dif = string.Empty;
                    //公告时间
                    string msg = sydania.Utility.Global.GetTimeSpanStr(DateTime.Parse(DateTime.Parse(dr["endTime"].ToString()).ToString("yyyy-MM-dd")), System.DateTime.Now);
                    if (msg != "")
                    {
                        dif = "（公告还有<font color=red>" + msg + "</font>过期）";
                    }
                    else if (DateTime.Parse(DateTime.Parse(dr["endTime"].ToString()).ToString("yyyy-MM-dd")) == DateTime.Parse(DateTime.Now.ToString("yyyy-MM-dd")))
                    {//今日刚刚过期 
                        dif = "（公告还有<font color=red>1天</font>过期）";
                    }
                    string cssClass = "";
                    // Classes 2 and 3 get their own link styles, and any other class falls back to
                    // Gonggao.
                    if (dr["classID"].ToString() == "2")
                        cssClass = "Youhui";
                    else if (dr["classID"].ToString() == "3")
                        cssClass = "Xinpin";
                    else
                        cssClass = "Gonggao";
                    HtmlGenericControl li = new HtmlGenericControl("li");
                    // Text and attribute values are HTML-encoded and the IDs are URL-encoded; the
                    // item links to /BulletinClass/{classID}/1.aspx and /Bulletin/{id}.aspx, with
                    // the post time floated right.
                    li.InnerHtml = "<span style='float:left;'><a class=\"" + cssClass + "\" href=\"/BulletinClass/" + Server.UrlEncode(dr["classID"].ToString()) + "/1.aspx\" title=\"" + Server.HtmlEncode(dr["className"].ToString()) + "\">【" + Server.HtmlEncode(dr["ClassName"].ToString()) + "】</a><a class=\"" + Css + "\" href=\"/Bulletin/" + Server.UrlEncode(dr["id"].ToString()) + ".aspx\" title=\"" + Server.HtmlEncode(dr["title"].ToString()) + "\">" + Server.HtmlEncode(title) + "</a>" + image + remark + dif + "</span><span style=\"float:right;\">" + Server.HtmlEncode(dr["postTime"].ToString()) + "</span>";

                    // Items are appended in the order the rows were returned.
                    ulRestBulletin.Controls.Add(li);
                }
            }
        }
    }
}
