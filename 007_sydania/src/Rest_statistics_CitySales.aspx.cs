/*
 * Admin report of sales by city district, with login and ValidateHelper deciding between real
 * content and a demo block. A period is chosen through hidType: today, this month, all time or a
 * custom date range. Sort column and direction live in hidden fields, and the state comes from a
 * dropdown. databind fills the shared para object and binds the repeater and pager. getsum reuses
 * that same para for totals, so databind must run first within a request. Button2_Click exports
 * the rendered repeater with a summary header through Global.WriteExcel.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Globalization;
using sydania.Model;
using sydania.BLL;
using sydania.BLL.admin;
using GarnoLix;
using sydania.Model.admin;
using sydania.Utility;

public partial class Rest_statistics_CitySales : System.Web.UI.Page
{
    /// <summary>
    /// Page index sent to the query. It starts at 1 on every request; only PageControl_Click sets
    /// another value.
    /// </summary>
    public int PageNo = 1;
    AdminUser user = new AdminUser();
    /// <summary>
    /// Filled by databind and then read by getsum; it is a new object on each request.
    /// </summary>
    LocalSalesStatisticsPara para = new LocalSalesStatisticsPara();

    /// <summary>
    /// An empty override stops ASP.NET from requiring a server form when Button2_Click renders
    /// Repeater1 on its own.
    /// </summary>
    public override void VerifyRenderingInServerForm(Control control)
    {

    }

    protected void Page_Load(object sender, EventArgs e)
    {
        sydaniaUser Login = new sydaniaUser();
        Login.checkLogin();
        // The ValidateHelper result chooses between showing divContent and divDemo.
        ValidateHelper vd = new ValidateHelper();
        vd.Rest_statistics_CitySales_Page_Load<Rest_statistics_CitySales>();
        if (!vd.Rest_statistics_CitySales_Page_Load<Rest_statistics_CitySales>())
        {
            divContent.Visible = false;
            divDemo.Visible = true;
        }
        else
        {
            divContent.Visible = true;
            divDemo.Visible = false;
        }
        if (!this.IsPostBack)
        {
            // First load defaults the custom range from day 01 of the current month to today, in
            // yyyy-MM-dd form.
            tbStartDate.Text = DateTime.Now.ToString("yyyy-MM") + "-01";
            tbEndDate.Text = DateTime.Now.ToString("yyyy-MM-dd");
            databind();
            getsum();
        }
    }
    private void getsum()
    {
        DataTable sumdt = user.GetLocalSalesStaticsticsSum(para);
        if (sumdt != null)
        {
            // Reads row 0 of the sum table. A DBNull total becomes 0 and is formatted to two
            // decimals, so 1234.5 shows as "1234.50元"; the count gets the 笔 suffix.
            lblTotal.InnerHtml = (sumdt.Rows[0]["total"] == DBNull.Value ? 0m : Convert.ToDecimal(sumdt.Rows[0]["total"])).ToString("0.00") + "元";
            lblTotalCount.InnerHtml = sumdt.Rows[0]["totalcount"].ToString() + "笔";
        }
        else
        {
            lblTotal.InnerHtml = "0.00元";
            lblTotalCount.InnerHtml = "0笔";
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        PageNo = 1;
        databind();
        getsum();
    }
    private void MessageShow(string mess)
    {
        Page.ClientScript.RegisterStartupScript(typeof(Page), "Startup", "<script language='javascript'>alert('" + mess + "！')</script>");
    }
    private void databind()
    {
        //要传送的参数
        para.IsDay = int.Parse(hidType.Value);
        // hidType 0 queries today (StartTime yyyy-MM-dd), 1 this month (yyyy-MM), 2 all time with
        // no start set, and 3 the custom range from the text boxes.
        switch (para.IsDay)
        {
            case 0:
                divTime.Visible = true;
                divSelectTime.Visible = false;
                lblTime.Text = DateTime.Now.ToString("yyyyMMdd");
                para.StartTime = DateTime.Now.ToString("yyyy-MM-dd");
                break;
            case 1:
                divTime.Visible = true;
                divSelectTime.Visible = false;
                lblTime.Text = DateTime.Now.ToString("yyyyMM");
                para.StartTime = DateTime.Now.ToString("yyyy-MM");
                break;
            case 2:
                divTime.Visible = false;
                divSelectTime.Visible = false;
                break;
            case 3:
                divSelectTime.Visible = true;
                divTime.Visible = false;
                try
                {
                    // The custom range is rejected if either box is empty, the start is after the
                    // end, or parsing throws. databind then returns before querying or binding.
                    if (string.IsNullOrEmpty(tbStartDate.Text) || string.IsNullOrEmpty(tbEndDate.Text) || DateTime.Parse(tbStartDate.Text) > DateTime.Parse(tbEndDate.Text))
                    {

                        MessageShow("请选择正确的查询时间段！");
                        return;
                    }
                }
                catch
                {
                    MessageShow("请选择正确的查询时间段！");
                    return;
                }
                para.StartTime = tbStartDate.Text;
                para.EndTime = tbEndDate.Text;
                break;
        }
        string orderByName = hidOrderByName.Value;
        // Sort values are kept only if they equal one of these strings exactly, leading space
        // included; anything else becomes "" before reaching para.
        if (orderByName != " count(*)" && orderByName != " sum(total)" && orderByName != " (sum(total)/count(*))")
            orderByName = "";
        string orderByMark = hidOrderByMark.Value;
        if (orderByMark != " asc" && orderByMark != " desc")
            orderByMark = "";
        para.OrderByName = orderByName;
        para.OrderByMark = orderByMark;
        para.PageIndex = PageNo;
        para.PageSize = this.MyPageControl1.PageSize;
        // The state dropdown's value is parsed as an int.
        para.State = int.Parse(ddlState.Value);
        DataSet ds = user.GetLocalSalesStaticsticsList(para);

        if (ds != null)
        {
            Repeater1.DataSource = ds.Tables[0];
            Repeater1.DataBind();
            if (ds.Tables[0].Rows.Count == 0)
                this.MyPageControl1.Visible = false;
            else
                this.MyPageControl1.Visible = true;
        }
        else
        {
            this.MyPageControl1.Visible = false;
        }
        // The total record count comes from row 0 of the second table's TotalCount column, or is 0
        // when no DataSet came back.
        MyPageControl1.TotalRecord = ds != null ? int.Parse(ds.Tables[1].Rows[0]["TotalCount"].ToString()) : 0;
        MyPageControl1.CurrentPageIndex = PageNo;
    }

    /// <summary>
    /// Each sort handler sets the column, flips the direction and rebinds. Because PageNo is
    /// freshly 1, a sort always shows the first page.
    /// </summary>
    public void OrderByTotalCount(object sender, EventArgs e)
    {
        this.hidOrderByName.Value = " count(*)";
        setOrderMark();
        databind();
    }
    public void OrderByTotal(object sender, EventArgs e)
    {
        this.hidOrderByName.Value = " sum(total)";
        setOrderMark();
        databind();
    }
    public void OrderByAve(object sender, EventArgs e)
    {
        this.hidOrderByName.Value = " (sum(total)/count(*))";
        setOrderMark();
        databind();
    }

    private void setOrderMark()
    {
        // " desc" becomes " asc", and anything else, including the initial empty value, becomes "
        // desc", so the first click sorts descending.
        if (this.hidOrderByMark.Value == " desc")
        {
            this.hidOrderByMark.Value = " asc";
        }
        else
        {
            this.hidOrderByMark.Value = " desc";
        }
    }
    /// <summary>
    /// type 0 is count, 1 is total and 2 is average. Only the column that is currently sorted gets
    /// an arrow; the others get "".
    /// </summary>
    public string getPoint(int type)
    {
        string mark = "";
        if (this.hidOrderByName.Value == " count(*)" && type == 0)
        {
            mark = getMark();
        }
        else if (this.hidOrderByName.Value == " sum(total)" && type == 1)
        {
            mark = getMark();
        }
        else if (this.hidOrderByName.Value == " (sum(total)/count(*))" && type == 2)
        {
            mark = getMark();
        }
        return mark;
    }
    private string getMark()
    {
        string mark = "";
        // ↓ for descending, ↑ otherwise.
        if (this.hidOrderByMark.Value == " desc")
        {
            mark = "↓";
        }
        else
        {
            mark = "↑";
        }
        return mark;
    }

    protected void Button2_Click(object sender, EventArgs e)
    {
        // Renders the repeater into a zh-CN StringWriter for the export body.
        CultureInfo myCItrad = new CultureInfo("ZH-CN", true);
        System.IO.StringWriter stringWrite = new System.IO.StringWriter(myCItrad);
        HtmlTextWriter htmlWrite = new HtmlTextWriter(stringWrite);
        Repeater1.RenderControl(htmlWrite);

        string strFileName1 = Server.UrlEncode("城区销售排行榜");
        DateTime Current_DateTime = System.DateTime.Now;
        // The file name is the URL-encoded title plus a yyyyMMddHHmm timestamp.
        string strFileName = strFileName1 + Current_DateTime.ToString("yyyyMMddHHmm");

        string courseName = "城区销售排行榜";
        string html = "";
        string aa = "";
        if (this.hidType.Value == "0")
        {
            html = html + "排行时间：" + lblTime.Text + "&nbsp;&nbsp;";
            aa = "当天排行";
        }
        else if (this.hidType.Value == "1")
        {
            html = html + "排行时间：" + lblTime.Text + "&nbsp;&nbsp;";
            aa = "当月排行";
        }
        else if (this.hidType.Value == "2")
        {
            aa = "总排行";
        }
        else if (this.hidType.Value == "3")
        {
            // The custom range is shown with dashes removed, so yyyy-MM-dd becomes yyyyMMdd.
            html = html + "查询时间：" + tbStartDate.Text.Replace("-", "") + "-" + tbEndDate.Text.Replace("-", "") + "&nbsp;&nbsp;";
            aa = "自定义时间";
        }

        html = html + "订单状态：" + ddlState.Items[ddlState.SelectedIndex].Text;
        html = html + "<br/>订单总笔数：" + lblTotalCount.InnerHtml + "&nbsp;&nbsp;订单总金额数：" + lblTotal.InnerText;

        // A header table spanning five columns holds the title with the period label, then the
        // period text, the state and the totals, placed ahead of the repeater HTML.
        string RecordAll = "<table><tr><td colspan='5' style='text-align:center;'>" + "城区销售排行-" + aa + "</td></tr><tr><td colspan='5'>" + html + "</td></tr></table>";

        sydania.Utility.Global.WriteExcel(strFileName, courseName, RecordAll + stringWrite.ToString());
    }
    protected void lbtDay_Click(object sender, EventArgs e)
    {
        // Each range button sets hidType, marks itself with "select", clears the other three,
        // returns to page 1, and recomputes both the list and the sums.
        this.hidType.Value = "0";
        this.lbtDay.CssClass = "select";
        this.lbtMonth.CssClass = "";
        this.lbtAll.CssClass = "";
        this.lbtDefined.CssClass = "";
        PageNo = 1;
        databind();
        getsum();
    }
    protected void lbtMonth_Click(object sender, EventArgs e)
    {
        this.hidType.Value = "1";
        this.lbtDay.CssClass = "";
        this.lbtMonth.CssClass = "select";
        this.lbtAll.CssClass = "";
        this.lbtDefined.CssClass = "";
        PageNo = 1;
        databind();
        getsum();
    }
    protected void lbtAll_Click(object sender, EventArgs e)
    {
        this.hidType.Value = "2";
        this.lbtDay.CssClass = "";
        this.lbtMonth.CssClass = "";
        this.lbtAll.CssClass = "select";
        this.lbtDefined.CssClass = "";
        PageNo = 1;
        databind();
        getsum();
    }
    protected void lbtDefined_Click(object sender, EventArgs e)
    {
        this.hidType.Value = "3";
        this.lbtDay.CssClass = "";
        this.lbtMonth.CssClass = "";
        this.lbtAll.CssClass = "";
        this.lbtDefined.CssClass = "select";
        PageNo = 1;
        databind();
        getsum();
    }
    public void PageControl_Click(object sender, EventArgs e)
    {
        // Paging rebinds only the list; getsum is not called because the totals do not depend on
        // the page.
        PageNo = MyPageControl1.CurrentPageIndex;
        databind();
    }
}
