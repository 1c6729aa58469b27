/*
 * A page that lists users ten at a time for a logged-in shop manager. Page_Load runs the login and
 * manager checks and reads pageNo, id, email, nickname and an optional startDate and endDate from
 * the request. It then calls dltBind on every request. dltBind passes those values to
 * User.UserInfoGet, binds the returned list to rep, and hands the total to cnt and the pager.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using PageInfoControl;
using sydania.Model;
using sydania.BLL;
using sydania.BLL.admin;

using sydania.Utility;

public partial class Rest_Member_RestManage_MemberTemplate : System.Web.UI.Page
{
    private int pageNo = 1;
    private string startDate = "";
    private string endDate = "";
    private int ID = 0;
    private string Email = "";
    private string Nickname = "";
    /// <summary>
    /// Total matching users from the last dltBind call.
    /// </summary>
    public int cnt = 0;

    public int PageNo
    {
        get { return pageNo; }
        set { pageNo = value; }
    }

    private sydaniaUser du = new sydaniaUser();
    protected void Page_Load(object sender, EventArgs e)
    {
        du.checkLogin();
        du.CheckIshopManager();
        pageNo = Global.RequestInt("pageNo", 1);
        ID = Global.RequestInt("id", 0);
        Email = Global.Request("email", "");
        Nickname = Global.Request("nickname", "");

        try
        {
            // Only null is checked. An empty or unparsable date makes DateTime.Parse throw, and
            // the catch then clears both dates. For example, a valid startDate with endDate=abc
            // ends with neither filter applied.
            if (Request.QueryString["startDate"] != null)
                startDate = DateTime.Parse(Request.QueryString["startDate"]).ToString();

            if (Request.QueryString["endDate"] != null)
                endDate = DateTime.Parse(Request.QueryString["endDate"]).ToString();
        }
        catch
        {
            startDate = "";
            endDate = "";
        }
        dltBind();
    }
    private void dltBind()
    {
        // The pager index is set before the query, so the pager matches the page that was
        // requested.
        MyPageControl1.CurrentPageIndex = pageNo;

        sydania.BLL.admin.User user = new sydania.BLL.admin.User();

        UserParam param = new UserParam();

        param.StartTime = startDate.ToString();
        param.EndTime = endDate.ToString();
        // The page size is fixed at 10 here and does not come from MyPageControl1.PageSize.
        param.PageSize = 10;
        param.PageIndex = pageNo;
        param.ID = ID;
        param.Email = Email;
        param.Nickname = Nickname;

        UserInfoList data = user.UserInfoGet(param);
        rep.DataSource = data.InfoList;
        rep.DataBind();

        cnt = data.Page.TotalCount;

        // The pager gets the total only when it is positive. Otherwise it is hidden.
        if (data.Page.TotalCount > 0)
        {
            MyPageControl1.TotalRecord = data.Page.TotalCount;
        }
        else
        {
            MyPageControl1.Visible = false;
        }
    }

    protected void rpt_ItemDataBound(object sender, System.Web.UI.WebControls.RepeaterItemEventArgs e)
    {
        if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
        {

        }
    }
}
