/*
 * Renders a paged list of a restaurant's class-5 bulletins as li items in ulRestBulletin, linking
 * each one under /Recruitment. The restaurant id, page number and class filter come from the query
 * string. The list is rebuilt on every request, including postbacks, while the class links in
 * ClassStr and the page title are set only on the first load. The bind step also drives
 * MyPageControl1 and switches to a message label when the query returns no records.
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



public partial class Template_Default_Controls_ShopManage_Recruitment : System.Web.UI.UserControl
{

    /// <summary>
    /// Set in Page_Load from the restID query value, with 1296 given to RequestInt as the default.
    /// </summary>
    public int RestID = 0;
    public int NewsClassID = 0;
    public int PageNo = 1;
    public SydaniaClass dc = new SydaniaClass();
    RestBulletin restBulletin = new RestBulletin();
    public string ClassStr = "";
    /// <summary>
    /// 页面初始化处理操作
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Page_Load(object sender, EventArgs e)
    {

        RestID = sydania.Utility.Global.RequestInt("restID", 1296);
        PageNo = sydania.Utility.Global.RequestInt("PageNo", 1);

        NewsClassID = sydania.Utility.Global.RequestInt("NewsClassID", 0);

        ulRestBulletinBind();
        if (!IsPostBack)
        {
            ClassStr = getClass();
            sydania.BLL.Rest restObj = new sydania.BLL.Rest();
            sydania.Model.RestInfo restInfo = restObj.GetInfo(RestID);
            this.Page.Title = "人才招聘 - " + restInfo.Name + new SydaniaClass().getTitle();
        }
    }
    /// <summary>
    /// 获取类别
    /// </summary>
    /// <returns></returns>
    private string getClass()
    {
        // Builds an all-classes link with id 0, then one link per class row returned for this
        // restaurant; a row with id 3 gives id='class_3' and calls ch(3).
        sydania.Model.RestBulletinInfo model = new sydania.Model.RestBulletinInfo();
        model.RestId = RestID;
        model.ClassIDsIn = "4";
        System.Data.DataTable dt = restBulletin.RestBulletinClassGet(model);
        string str = "<ul><li><a id='class_0' href='javascript:ch(0)'>全部类别</a></li>";
        foreach (System.Data.DataRow dr in dt.Rows)
        {
            str += "<li><a id='class_" + dr["id"].ToString() + "' href='javascript:ch(" + dr["id"].ToString() + ")'>" + dr["name"].ToString() + "</a></li>";
        }
        str += "</ul>";
        return str;

    }

    private void ulRestBulletinBind()
    {
        sydania.Model.RestBulletinInfo model = new sydania.Model.RestBulletinInfo();
        model.RestId = RestID;
        model.ClassID = 5;           //类别ID
        model.State = 1;             //1：审核通过的
        model.IsOverdue = -1;        //过期信息, -1:不过滤 1:未过期 2:过期
        model.UserId = 0;            //用户ID
        model.RestState = 1;         //餐馆状态 1：运营中的餐馆
        model.IsDelete = "0";
        model.ClassIDsIn = "5";
        // Asks for one page of approved class-5 rows from restaurants in operation, with expiry
        // left unfiltered and the page size read from the pager control.
        sydania.Model.DataTableData data = restBulletin.Get(model, MyPageControl1.PageSize, PageNo, "", "");
        if (data.Data != null)
        {
            for (int i = 0; i < data.Data.Rows.Count; i++)
            {
                DataRow dataRow = data.Data.Rows[i];
                string sortTime = "";
                string talkColor = "";     //A:红色 E：灰色
                int isNew = 0;
                int isDelete = Convert.ToInt32(dataRow["isDelete"]);
                int isOverdue = Convert.ToInt32(dataRow["isOverdue"]);
                string title1 = dataRow["title"].ToString();

                // int.Parse throws unless hidTitleLimit holds an integer, and a value of 0 or less
                // keeps full titles. A limit of 8 cuts a 20-character title to 7 characters plus
                // "...".
                int limit = int.Parse(hidTitleLimit.Value);
                if (limit > 0 && title1.Length > limit)
                {
                    title1 = title1.Substring(0, limit - 1) + "...";
                }

                string new_icon = "";
                if (isNew == 1)
                {
                    new_icon = "&nbsp;&nbsp;<img src=\"/images/kcnew.gif\"/>";
                }


                DateTime dtEndTime = DateTime.Parse(dataRow["endTime"].ToString());
                // The round trip through yyyy-MM-dd removes the time part, so the span runs from
                // the start of the end date to now.
                string end_time = sydania.Utility.Global.GetTimeSpanStr(DateTime.Parse(dtEndTime.ToString("yyyy-MM-dd")), DateTime.Now);

                string post_time = "";

                HtmlGenericControl li = new HtmlGenericControl("li");
                // Every row value written into the markup, including ids, class name and post
                // time, is HTML-encoded first; the item links to /Recruitment/{id}.aspx.
                li.InnerHtml = "<span style='float:left;'><img style='vertical-align:middle;' src='/images/index/New.gif' alt='' />&nbsp;&nbsp;&nbsp;<a class='transparent' href=\"/Recruitment/" + Server.HtmlEncode(dataRow["classID"].ToString()) + "/1.aspx\" title=\"" + Server.HtmlEncode(dataRow["className"].ToString()) + "\" class=ss></a><a class=\"" + talkColor + "\" href=\"/Recruitment/" + Server.HtmlEncode(dataRow["id"].ToString()) + ".aspx\" target=\"_blank\" title=\"" + Server.HtmlEncode(dataRow["title"].ToString()) + "\">" + Server.HtmlEncode(title1) + "</a></span><span style='float:right;'>" + Server.HtmlEncode(dataRow["postTime"].ToString()) + "</span>";
                ulRestBulletin.Controls.Add(li);
            }
        }
        // Substitutes RestID for {1} and NewsClassID for {2} in the pager's URL template, then
        // gives the pager the current page and the total record count.
        MyPageControl1.SelfURL = MyPageControl1.SelfURL.Replace("{1}", RestID.ToString()).Replace("{2}", NewsClassID.ToString());
        MyPageControl1.CurrentPageIndex = PageNo;
        MyPageControl1.TotalRecord = data.RecordCount;
        // No records hides the pager and shows the empty-list message label instead.
        if (data.RecordCount == 0)
        {
            MyPageControl1.Visible = false;
            lblMsg.Text = "本店暂无招聘信息！";
            lblMsg.Visible = true;
        }
    }
}
