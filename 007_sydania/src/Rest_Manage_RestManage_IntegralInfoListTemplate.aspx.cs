/*
 * Shows one page of points detail records, filtered by the pageNo, startDate, endDate and Email
 * query values. Page_Load parses these into fields, then dltBind resolves the email to a user,
 * writes that user's totals and queries the business layer for the page. It binds the rows to a
 * repeater and sets up the pager. rpt_ItemDataBound turns each row's raw source code and order id
 * into display text. getAmout and getAmout1 split a signed amount into spent and earned values.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using sydania.BLL;
using sydania.Model;
using sydania.Utility;

public partial class Rest_Manage_RestManage_IntegralInfoListTemplate : System.Web.UI.Page
{
    sydaniaUser du = new sydaniaUser();
    private int pageNo = 1;

    /// <summary>
    /// 当前页
    /// </summary>
    public int PageNo
    {
        set { pageNo = value; }
        get { return pageNo; }
    }
    /// <summary>
    /// Empty strings mean no filter; Page_Load fills them from the query string before dltBind
    /// reads them.
    /// </summary>
    private string startDate = "";
    private string endDate = "";
    private string email = "";

    protected void Page_Load(object sender, EventArgs e)
    {
        du.checkLogin();
        pageNo = Global.RequestInt("pageNo", 1);
        try
        {
            if (!string.IsNullOrEmpty(Request.QueryString["startDate"]))
                startDate = DateTime.Parse(Request.QueryString["startDate"]).ToString();
            if (!string.IsNullOrEmpty(Request.QueryString["endDate"]))
                endDate = DateTime.Parse(Request.QueryString["endDate"]).ToString();
            if (Request.QueryString["Email"] != null)
                email = Request.QueryString["Email"].ToString();
            if (startDate.Length > 0 && endDate.Length > 0 && DateTime.Parse(startDate) > DateTime.Parse(endDate))
            {
                lblMsg.Text = "开始时间要小于结束时间";
                lblMsg.Visible = true;
                // When start is after end the message is shown and dltBind never runs, so no rows
                // are bound.
                return;
            }
        }
        catch
        {   startDate = "";
            endDate = "";
            email = "";
        }
        dltBind();
    }

    private void dltBind()
    {
        Integral integral = new Integral();
        IntegralDetailInfo integralInfo = new IntegralDetailInfo();
        User user = new User();
        if (email != "")
        {
            // Any failure while resolving the email, such as no matching user, shows the
            // unknown-email message, hides the pager and ends binding.
            try
            {
                UserSimpleInfo userInfo = new UserSimpleInfo();
                userInfo = user.GetUserSimpleInfoByEmail(email);
                integralInfo.UserId = userInfo.Id;
                IntegralInfo IntegralAll = integral.GetIntegralAll(userInfo.Id);
                // Earned points are shown as remaining plus used, e.g. ExpendIntegral 120 and
                // UsedIntegral 30 show earned 150, used 30 and remaining 120; the nickname is
                // HTML-encoded before going into the markup.
                lblInfo.Text = "<div style='clear:both; padding-bottom:5px;'>" + HttpUtility.HtmlEncode(userInfo.NickName) + "会员积分统计：</div><div style='padding-bottom:5px;'>获得积分：<span class='red'>" + (int.Parse(IntegralAll.ExpendIntegral.ToString()) + IntegralAll.UsedIntegral).ToString() + "分</span>&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;消费积分：<span class='red'>" + IntegralAll.UsedIntegral + "分</span>&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;剩余积分：<span class='red'>" + IntegralAll.ExpendIntegral + "分</span></div>";
            }
            catch (Exception)
            {
                lblMsg.Text = "不存在此用户Email！";
                lblMsg.Visible = true;
                MyPageControl1.Visible = false;
                return;
            }
        }
        else
            integralInfo.UserId = 0;
        try
        {
            // Date filters apply only when both ends are given; a single date is ignored.
            if (startDate.Length > 0 && endDate.Length > 0)
            {

                integralInfo.StartDate = startDate;
                integralInfo.EndDate = endDate;
            }
        }
        catch
        {
            integralInfo.StartDate = "";
            integralInfo.EndDate = "";
        }


        integralInfo.Source = 1000;
        // The pager's index is set before the query so that its PageSize and CurrentPageIndex
        // select the page that is fetched.
        MyPageControl1.CurrentPageIndex = pageNo;
        integralInfo.Type = 0;
        DataTableData dtd = integral.GetIntegralDetailPageData(integralInfo, MyPageControl1.PageSize, MyPageControl1.CurrentPageIndex);
        rep.DataSource = dtd.Data;
        rep.DataBind();
        if (dtd.RecordCount > 0)
        {
            MyPageControl1.TotalRecord = dtd.RecordCount;
        }
        else
        {
            // With no records the pager is hidden and lblMsg is shown with whatever text it
            // already holds.
            MyPageControl1.Visible = false;
            lblMsg.Visible = true;
        }
    }

    protected void rpt_ItemDataBound(object sender, RepeaterItemEventArgs e)
    {
        // Header, footer and separator rows are skipped.
        if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
        {
            Label lblSource = (Label)e.Item.FindControl("lblSource");
            Label lblAmount = (Label)e.Item.FindControl("lblAmount");
            Label lblOrderID = (Label)e.Item.FindControl("lblOrderID");
            // The labels arrive holding raw bound values, which are parsed here and then replaced
            // with display text.
            int source = int.Parse(lblSource.Text);
            float amount = float.Parse(lblAmount.Text);
            int orderId = int.Parse(lblOrderID.Text);
            lblAmount.Text = amount.ToString();
            string txtSource = "";
            // Source and amount sign must agree: source 1 with amount 8 uses lblSource1, but
            // source 1 with amount -8 falls through to lblSourceOther.
            if (source == 0 && orderId == 0)
            {
                txtSource = lblSource0.Text;
            }
            else if (source == 1 && amount > 0)
            {
                txtSource = lblSource1.Text;
            }
            else if (source == 2 && amount > 0)
            {
                txtSource = lblSource2.Text;
            }
            else if (source == -1 && amount < 0)
            {
                txtSource = lblSource_1.Text;
            }
            else if (source == -2 && amount < 0)
            {
                txtSource = lblSource_2.Text;
            }
            else
            {
                txtSource = lblSourceOther.Text;
            }
            lblSource.Text = txtSource;
            if (orderId > 0)
            {
                lblOrderID.Visible = true;
                // The prefix depends on source: ±1, ±2 and ±6 show an order number, ±3, ±5, ±7, ±8
                // and ±9 an exchange number, and any other code, such as 4, a plain number.
                if (source == 1 || source == -1 || source == 2 || source == -2 || source == -6 || source == 6)
                {
                    lblOrderID.Text = "订单号：" + orderId.ToString();
                }
                else if (source == 3 || source == -3 || source == 5 || source == -5|| source == -7 || source == 7 ||source==-8||source==8 ||source==9||source==-9)
                {
                    lblOrderID.Text = "兑换编号：" + orderId.ToString();
                }
                else
                {
                    lblOrderID.Text = "编号：" + orderId.ToString();
                }
            }
            else
            {
                lblOrderID.Visible = false;
            }
        }
    }

    public string getAmout(float amout)
    {
        // Returns a negative amount without its leading minus sign, e.g. -12.5 gives "12.5"; zero
        // or positive gives "0".
        if (amout < 0)
            return amout.ToString().Substring(1);
        else
            return "0";
    }
    public string getAmout1(float amout)
    {
        // Counterpart for earned amounts: a positive amount is returned as text, and zero or
        // negative gives "0".
        if (amout > 0)
            return amout.ToString();
        else
            return "0";
    }
}
