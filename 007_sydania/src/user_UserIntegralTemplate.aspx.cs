/*
 * A page that shows the logged-in user's integral detail records, a page at a time, optionally
 * limited by startDate and endDate. Page_Load checks login and reads pageNo and the dates. It
 * stops before binding when the start comes after the end. Otherwise dltBind queries
 * GetIntegralDetailPageData with the pager's size and index. rpt_ItemDataBound then splits each
 * signed amount across two labels.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

using PageInfoControl;
using sydania.BLL;
using sydania.Model;
using sydania.Utility;



public partial class user_UserIntegralTemplate : System.Web.UI.Page
{
    private int pageNo = 1;
    private string startDate = "";
    private string endDate = "";

    public int PageNo
    {
        get { return pageNo; }
        set { pageNo = value; }
    }

    private sydaniaUser du = new sydaniaUser();
    protected void Page_Load(object sender, EventArgs e)
    {
        du.checkLogin();
        pageNo = Global.RequestInt("pageNo", 1);

        try
        {
            // Missing or empty dates are skipped. An unparsable one throws into the catch, which
            // clears both dates, and the list is then bound without a date range.
            if (!string.IsNullOrEmpty(Request.QueryString["startDate"]))
                startDate = DateTime.Parse(Request.QueryString["startDate"]).ToString();

            if (!string.IsNullOrEmpty(Request.QueryString["endDate"]))
                endDate = DateTime.Parse(Request.QueryString["endDate"]).ToString();

            // Both strings came from DateTime.ToString above, so parsing them again works under
            // the same culture.
            if (startDate.Length > 0 && endDate.Length > 0 && DateTime.Parse(startDate) > DateTime.Parse(endDate))
            {
                lblMsg.Text = "开始时间要小于结束时间";
                lblMsg.Visible = true;
                // Returning here skips dltBind, so no rows are bound and the pager is left unset.
                return;
            }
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
        Integral integral = new Integral();

        IntegralDetailInfo iInfo = new IntegralDetailInfo();
        iInfo.UserId = du.getUserID();
        try
        {
            // The range is applied only when both dates are present. A single date on its own is
            // ignored.
            if (startDate.Length > 0 && endDate.Length > 0)
            {
                iInfo.StartDate = startDate;
                iInfo.EndDate = endDate;
            }
        }
        catch
        {
            iInfo.StartDate = "";
            iInfo.EndDate = "";
        }
        iInfo.Source = 1000;

        // The pager index must be set first, because the query call below reads CurrentPageIndex
        // from it.
        MyPageControl1.CurrentPageIndex = pageNo;
        iInfo.Type = 0;
        DataTableData data = integral.GetIntegralDetailPageData(iInfo, MyPageControl1.PageSize, MyPageControl1.CurrentPageIndex);
        rep.DataSource = data.Data;
        rep.DataBind();

        if (data.RecordCount > 0)
        {
            MyPageControl1.TotalRecord = data.RecordCount;
        }
        else
        {
            MyPageControl1.Visible = false;
            lblMsg.Visible = true;
        }
    }

    protected void rpt_ItemDataBound(object sender, System.Web.UI.WebControls.RepeaterItemEventArgs e)
    {
        if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
        {
            Label lblAmount = (Label)e.Item.FindControl("lblAmount");
            Label lblAmount2 = (Label)e.Item.FindControl("lblAmount2");
            // A positive amount stays in lblAmount and lblAmount2 shows 0. Zero or a negative
            // amount moves to lblAmount2 without its first character, and lblAmount becomes 0. For
            // example, -15 gives lblAmount2 15, while 0 gives lblAmount2 an empty string.
            // float.Parse throws on text that is not numeric.
            float f = float.Parse(lblAmount.Text);
            if (f > 0)
            {
                lblAmount2.Text = "0";
            }
            else
            {
                lblAmount2.Text = f.ToString().Substring(1);
                lblAmount.Text = "0";
            }
        }
    }
}
