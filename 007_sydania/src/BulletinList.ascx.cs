/*
 * A user control that lists one page of bulletins in classes 1, 2 and 3 for the Rest whose id
 * arrives as restID. Page_Load first resolves the child controls with FindControl, then reads
 * restID (default 3), PageNo (default 1) and BulletinClassID (default 0) from the request. It then
 * calls ulRestBulletinBind on every request, which adds one li per bulletin to ulRestBulletin and
 * sets up the pager. Only on the first load does it build the class menu in ClassStr and set the
 * page title from the Rest's name. The hidden fields hidNewDays and hidTitleLimit supply the
 * numeric thresholds used while building each item.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using sydania.BLL;
using sydania.Model;
using sydania.Utility;
using PageInfoControl;

public partial class Template_Default_Controls_BulletinList : System.Web.UI.UserControl
{
    /// <summary>
    /// These are null until Page_Load assigns them with FindControl, so no method below may run
    /// before that.
    /// </summary>
    private HtmlGenericControl subclass;
    private HtmlGenericControl ulRestBulletin;
    private myPageControl MyPageControl1;
    private Label lblMsg;
    private HiddenField hidRestID;
    private HiddenField hidLimit;
    private HiddenField hidTitleLimit;
    private HiddenField hidNewDays;

    /// <summary>
    /// Page_Load overwrites these on every request. A BulletinClassID of 0 is the value sent by the
    /// 全部类别 link that getClass builds.
    /// </summary>
    public int RestID = 0;
    public int BulletinClassID = 0;
    public int PageNo = 1;
    public SydaniaClass dc = new SydaniaClass();
    RestBulletin restBulletin = new RestBulletin();
    /// <summary>
    /// This holds the class menu HTML. getClass fills it only on the first load, so it stays empty
    /// on postbacks.
    /// </summary>
    public string ClassStr = "";

    protected void Page_Load(object sender, EventArgs e)
    {
        // These lookups must come before ulRestBulletinBind, which reads MyPageControl1,
        // hidNewDays, hidTitleLimit and lblMsg.
        subclass = (HtmlGenericControl)this.FindControl("subclass");
        ulRestBulletin = (HtmlGenericControl)this.FindControl("ulRestBulletin");
        MyPageControl1 = (myPageControl)this.FindControl("MyPageControl1");
        lblMsg = (Label)this.FindControl("lblMsg");
        hidRestID = (HiddenField)this.FindControl("hidRestID");
        hidLimit = (HiddenField)this.FindControl("hidLimit");
        hidTitleLimit = (HiddenField)this.FindControl("hidTitleLimit");
        hidNewDays = (HiddenField)this.FindControl("hidNewDays");

        RestID = Global.RequestInt("restID", 3);
        PageNo = Global.RequestInt("PageNo", 1);
        BulletinClassID = Global.RequestInt("BulletinClassID", 0);
        // This runs on postbacks too. The li items are added in code, and ASP.NET does not
        // recreate controls added that way after a postback.
        ulRestBulletinBind();

        if (!IsPostBack)
        {
            ClassStr = getClass();
            Rest rest = new Rest();
            RestInfo restInfo = rest.GetInfo(RestID);
            // The title joins the Rest's name from rest.GetInfo with the site title suffix from
            // getTitle.
            Page.Title = "本店公告 - " + restInfo.Name + new SydaniaClass().getTitle();
        }
    }

    /// <summary>
    /// 获取本店公告类别
    /// </summary>
    /// <returns></returns>
    private string getClass()
    {
        // The menu is a ul whose first item calls ch(0), followed by one item per class row
        // restricted to ids 1, 2 and 3. For example, a row with id 2 produces an anchor with id
        // class_2 and href javascript:ch(2). An empty table leaves only the 全部类别 item.
        RestBulletinInfo info = new RestBulletinInfo();
        info.RestId = RestID;
        info.ClassIDsIn = "1,2,3";
        DataTable dt = restBulletin.RestBulletinClassGet(info);
        string tmp = "<ul><li><a id='class_0' href='javascript:ch(0)'>全部类别</a></li>";
        foreach (DataRow dr in dt.Rows)
        {
            tmp += "<li><a id='class_" + dr["id"].ToString()
                + "' href='javascript:ch(" + dr["id"].ToString()
                + ")'>" + dr["name"].ToString() + "</a></li>";
        }
        tmp += "</ul>";
        return tmp;
    }


    /// <summary>
    /// 设置列表翻页显示链接地址
    /// </summary>
    private void ulRestBulletinBind()
    {
        // These fixed filters go to restBulletin.Get. The pager's PageSize and the requested
        // PageNo together select which slice of matching rows comes back.
        RestBulletinInfo info = new RestBulletinInfo();
        info.RestId = RestID;
        info.ClassID = BulletinClassID;
        info.State = 1;
        info.IsOverdue = -1;
        info.UserId = 0;
        info.RestState = 1;
        info.IsDelete = "0";
        info.ClassIDsIn = "1,2,3";
        DataTableData data = restBulletin.Get(info, MyPageControl1.PageSize, PageNo, "", "");
        // When Data is null no items are added, but the pager below still gets RecordCount.
        if (data.Data != null)
        {
            
            for (int i = 0; i < data.Data.Rows.Count; i++)
            {
                DataRow dr = data.Data.Rows[i];
                string status = "";
                string title2 = "";
                int isNew = 0;
                // A row with isDelete 1 is marked voided. A row that is not deleted but overdue is
                // marked expired, and both cases get the RestBulletin1 link class. Only rows that
                // are neither can get the new icon. Any other value combination leaves status,
                // title2 and isNew empty.
                int isDelete = Convert.ToInt32(dr["isDelete"]);
                int isOverdue = Convert.ToInt32(dr["isOverdue"]);
                if (isDelete == 1)
                {
                    status = "&nbsp;（公告作废）";
                    title2 = "RestBulletin1";
                }
                else if (isDelete == 0 && isOverdue == 1)
                {
                    status = "&nbsp;（公告过期）";
                    title2 = "RestBulletin1";
                }
                else if (isDelete == 0 && isOverdue == 0)
                {
                    // TotalDays is fractional. With hidNewDays at 3, a bulletin posted 2.5 days
                    // ago counts as new and one posted 3.1 days ago does not. int.Parse throws if
                    // the hidden field is empty or not numeric.
                    if (System.DateTime.Now.Subtract(DateTime.Parse(dr["postTime"].ToString())).TotalDays < int.Parse(hidNewDays.Value))
                    {
                        isNew = 1;
                    }
                }

                string title = dr["title"].ToString();
                int titleLimit = int.Parse(hidTitleLimit.Value);
                // A limit of 0 or below turns truncation off. With a limit of 10, a 15-character
                // title keeps 9 characters plus "...". Truncation runs before HTML encoding, so
                // the limit counts raw characters.
                if (titleLimit > 0 && title.Length > titleLimit)
                {
                    title = title.Substring(0, titleLimit - 1) + "...";
                }

                string new1 = "";
                if (isNew == 1)
                {
                    new1 = "&nbsp;&nbsp;<img src=\"/images/kcnew.gif\"/>";
                }

                //公告剩余时间
                string endTimeStr = string.Empty;
                // Formatting endTime as yyyy-MM-dd and parsing it again drops the time of day. A
                // non-empty GetTimeSpanStr result is shown in red as the time left. When it is
                // empty and the end date is today, the item shows 1天 instead.
                string lastendTime = Global.GetTimeSpanStr(DateTime.Parse(DateTime.Parse(dr["endTime"].ToString()).ToString("yyyy-MM-dd")), System.DateTime.Now);
                if (lastendTime != "")
                {
                    endTimeStr = "（公告还有<font color=red>" + lastendTime + "</font>过期）";
                }
                else if (DateTime.Parse(DateTime.Parse(dr["endTime"].ToString()).ToString("yyyy-MM-dd")) == DateTime.Parse(System.DateTime.Now.ToString("yyyy-MM-dd")))
                {
                    endTimeStr = "（公告还有<font color=red>1天</font>过期）";                
                }


                #region 拼接公告列表样式
                string cla = "";
                // classID 2 gets the Youhui class and 3 gets Xinpin. Every other id, 1 included,
                // gets Gonggao.
                if (dr["classID"].ToString() == "2")
                    cla = "Youhui";
                else if (dr["classID"].ToString() == "3")
                    cla = "Xinpin";
                else
                    cla = "Gonggao";

                HtmlGenericControl li = new HtmlGenericControl("li");

                // The item holds a class link to /BulletinClass/{classID}/1.aspx and a title link
                // to /Bulletin/{id}.aspx that opens in a new window. The tooltip carries the full
                // encoded title while the link text is the truncated one. The new icon, status and
                // time-left text follow, and postTime floats right.
                li.InnerHtml = "<span style='float:left;'>"
                        + "<a class=\"" + cla + "\"  href=\"/BulletinClass/"
                    + dr["classID"].ToString()
                    + "/1.aspx\" title=\"" + dr["className"].ToString() + "\" >【"+ dr["ClassName"] + "】</a>"
                    + "<a class=\"" + title2 + "\" href=\"/Bulletin/"
                    + dr["id"].ToString() + ".aspx\" target=\"_blank\" title=\""
                    + Server.HtmlEncode(dr["title"].ToString()) + "\">" + Server.HtmlEncode(title) + "</a>"
                    + new1 + status + endTimeStr
                    + "</span><span style='float:right;'>"
                    + dr["postTime"].ToString()
                    + "</span>";

                ulRestBulletin.Controls.Add(li);
                #endregion
            }
        }

        // The {1} and {2} placeholders in the pager's link pattern become the Rest id and the
        // class id.
        MyPageControl1.SelfURL = MyPageControl1.SelfURL.Replace("{1}", RestID.ToString()).Replace("{2}", BulletinClassID.ToString());
        MyPageControl1.CurrentPageIndex = PageNo;
        MyPageControl1.TotalRecord = data.RecordCount;

        // With no matching records, the pager is hidden and the empty-list message is shown
        // instead.
        if (data.RecordCount == 0)
        {
            MyPageControl1.Visible = false;
            lblMsg.Text = "本店暂无此类公告！";
            lblMsg.Visible = true;
        }
    }
}
