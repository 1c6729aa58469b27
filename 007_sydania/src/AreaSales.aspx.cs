/*
 * Shows a paged sales ranking by area, with order counts and amounts, totals and an export.
 * Page_Load checks login and permission. On the first request it defaults the custom range to the
 * current month and calls databind, then getsum. databind turns the hidden mode field, the sort
 * fields, the order state and the page number into the shared para object and binds Repeater1.
 * getsum reuses that same para for the totals, so it must run after databind. The lbt*_Click
 * handlers switch the mode, the OrderBy* handlers change the sorting, and Button2_Click renders
 * the current grid into an export.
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
using System.IO;
using GarnoLix;
using sydania.BLL;
public partial class Rest_statistics_AreaSales : System.Web.UI.Page
{
    /// <summary>
    /// 当前页码
    /// </summary>
    public int PageNo = 1;
    /// <summary>
    /// Admin BLL
    /// </summary>
    private sydania.BLL.admin.AdminUser user = new sydania.BLL.admin.AdminUser();
    /// <summary>
    /// 查询参数
    /// </summary>
    private sydania.Model.admin.LocalSalesStatisticsPara para = new sydania.Model.admin.LocalSalesStatisticsPara();
    /// <summary>
    /// Form验证方法
    /// </summary>
    /// <param name="control"></param>
    public override void VerifyRenderingInServerForm(Control control)
    {
    }
    /// <summary>
    /// 加载
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Page_Load(object sender, EventArgs e)
    {

        //检测是否登陆
        sydaniaUser Do = new sydaniaUser();
        // Runs on every request, postbacks included, before the permission check and any data
        // work.
        Do.checkLogin();

        //添加权限效验
        ValidateHelper validate = new ValidateHelper();
        validate.Rest_statistics_AreaSales_Page_Load<Rest_statistics_AreaSales>();

        // The permission result only decides which panel is visible; the code below still runs
        // either way.
        if (!validate.Rest_statistics_AreaSales_Page_Load<Rest_statistics_AreaSales>())
        {
            this.divContent.Visible = false;
            this.divDemo.Visible = true;
        }
        else
        {
            this.divContent.Visible = true;
            this.divDemo.Visible = false;
        }
        // On postbacks the text boxes keep their posted values, so the defaults are written only
        // on the first request.
        if (!IsPostBack)
        {
            //默认查询本月的数据
            this.tbStartDate.Text = DateTime.Now.ToString("yyyy-MM") + "-01";
            // The default custom range runs from the first of this month (yyyy-MM-01) to today
            // (yyyy-MM-dd), the text form that DateTime.Parse reads back in databind.
            this.tbEndDate.Text = DateTime.Now.ToString("yyyy-MM-dd");

            databind();

            // getsum reads para as databind left it, so this order matters.
            getsum();
        }
    }
    /// <summary>
    /// 区域销售排行汇总数据
    /// </summary>
    private void getsum()
    {
        // para is an instance field rebuilt on each request, so the totals use the mode, dates and
        // state that databind just set.
        DataTable dt = user.GetAreaSalesStaticsticsSum(para);
        if (dt != null)
        {
            // Row 0 holds the totals. A DBNull total shows as 0.00, and a total of 1234.5 becomes
            // "1234.50元".
            this.lblTotal.InnerHtml = (dt.Rows[0]["total"] == DBNull.Value ? 0m : Convert.ToDecimal(dt.Rows[0]["total"])).ToString("0.00") + "元";
            this.lblTotalCount.InnerHtml = dt.Rows[0]["totalcount"].ToString() + "笔";
        }
        else
        {
            // A null table from the query shows a zero amount and a zero count.
            this.lblTotal.InnerHtml = "0.00元";
            this.lblTotalCount.InnerHtml = "0笔";
        }
    }
    /// <summary>
    /// 搜索按钮
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Button1_Click(object sender, EventArgs e)
    {
        // A new search goes back to page 1, so the old page number cannot point past the end of
        // the new result.
        PageNo = 1;
        databind();

        getsum();
    }
    /// <summary>
    /// （只能在搜索模块使用）存在不规范的数据提示窗口
    /// </summary>
    /// <param name="mess"></param>
    private void MessageShow(string mess)
    {
        // The script is registered under the fixed key "Startup", so ASP.NET adds only one alert
        // with this key to each response.
        this.Page.ClientScript.RegisterStartupScript(typeof(Page), "Startup", "<script language='javascript'>alert('" + mess + "！')</script>");
    }
    /// <summary>
    /// 绑定数据
    /// </summary>
    private void databind()
    {
        // hidType holds the ranking mode set by the lbt*_Click handlers: 0 today, 1 this month, 2
        // all time, 3 custom range. int.Parse throws if it holds anything but an integer.
        para.IsDay = int.Parse(this.hidType.Value);

        if (para.IsDay == 0)
        {
            divTime.Visible = true;
            divSelectTime.Visible = false;
            // Day mode shows today as yyyyMMdd and passes StartTime as yyyy-MM-dd.
            lblTime.Text = DateTime.Now.ToString("yyyyMMdd");
            para.StartTime = DateTime.Now.ToString("yyyy-MM-dd");
        }
        else if (para.IsDay == 1)
        {
            divTime.Visible = true;
            divSelectTime.Visible = false;
            // Month mode passes StartTime as yyyy-MM, with no day part, and shows it as yyyyMM.
            lblTime.Text = DateTime.Now.ToString("yyyyMM");
            para.StartTime = DateTime.Now.ToString("yyyy-MM");
        }
        else if (para.IsDay == 2)
        {
            // All-time mode sets neither StartTime nor EndTime on para.
            divTime.Visible = false;
            divSelectTime.Visible = false;
        }
        else if (para.IsDay == 3)
        {
            divSelectTime.Visible = true;
            divTime.Visible = false;
            try
            {
                // Empty fields, or a start later than the end, are rejected. Unreadable text makes
                // DateTime.Parse throw, which lands in the catch below with the same message.
                if (string.IsNullOrEmpty(this.tbStartDate.Text) || string.IsNullOrEmpty(this.tbEndDate.Text) || DateTime.Parse(this.tbStartDate.Text) > DateTime.Parse(this.tbEndDate.Text))
                {
                    this.MessageShow("请选择正确的查询时间段！");
                    // Returning here skips the query, so Repeater1 and the pager are not rebound
                    // on this request.
                    return;
                }
            }
            catch
            {
                this.MessageShow("请选择正确的查询时间段！");
                return;
            }
            para.StartTime = this.tbStartDate.Text;
            para.EndTime = this.tbEndDate.Text;
        }
        string orderByName = this.hidOrderByName.Value;
        // The sort column is kept only if it exactly matches one of the three expressions, leading
        // space included; any other value becomes an empty string.
        if (orderByName != " count(*)" && orderByName != " sum(total)" && orderByName != " (sum(total)/count(*))")
            orderByName = "";
        string orderByMark = this.hidOrderByMark.Value;
        // Likewise only " desc" or " asc" are kept; any other direction becomes empty.
        if (orderByMark != " desc" && orderByMark != " asc")
            orderByMark = "";
        para.OrderByName = orderByName;
        para.OrderByMark = orderByMark;
        para.PageIndex = PageNo;
        // The page size comes from the pager control, so the query's paging and the pager's
        // display use the same size.
        para.PageSize = this.MyPageControl1.PageSize;

        para.State = int.Parse(this.ddlState.Value);

        // The result is read as two tables: the rows of the current page in table 0, and the
        // overall TotalCount in row 0 of table 1.
        DataSet dataSet = user.GetAreaSalesStaticsticsList(para);
        if (dataSet != null)
        {
            Repeater1.DataSource = dataSet.Tables[0];
            Repeater1.DataBind();
            // The pager is hidden when the current page returns no rows.
            if (dataSet.Tables[0].Rows.Count == 0)
                this.MyPageControl1.Visible = false;
            else
                this.MyPageControl1.Visible = true;
        }
        else
        {
            this.MyPageControl1.Visible = false;
        }
        // With a null DataSet the pager is told there are 0 records.
        this.MyPageControl1.TotalRecord = dataSet != null ? int.Parse(dataSet.Tables[1].Rows[0]["TotalCount"].ToString()) : 0;
        this.MyPageControl1.CurrentPageIndex = PageNo;
    }
    /// <summary>
    /// 按销量排序
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    public void OrderByTotalCount(object sender, EventArgs e)
    {
        // The direction toggles whether the same column or a different one was clicked. From an
        // empty direction the first click sorts descending and the next ascending.
        this.hidOrderByName.Value = " count(*)";
        // The direction must be written to the hidden field before databind reads and checks both
        // values.
        setOrderMark();
        databind();
    }
    /// <summary>
    /// 按销售额排序
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    public void OrderByTotal(object sender, EventArgs e)
    {
        this.hidOrderByName.Value = " sum(total)";
        setOrderMark();
        databind();
    }
    /// <summary>
    /// 按平均排序
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    public void OrderByAve(object sender, EventArgs e)
    {
        this.hidOrderByName.Value = " (sum(total)/count(*))";
        setOrderMark();
        databind();
    }
    /// <summary>
    /// 判断是升序还是降序
    /// </summary>
    private void setOrderMark()
    {
        // Any value other than " desc", including an empty one, becomes " desc", so the direction
        // cycles empty → desc → asc → desc.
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
    /// 获取排序指针
    /// </summary>
    /// <param name="type">类型 0销量 1销售额 2平均</param>
    /// <returns></returns>
    public string getPoint(int type)
    {
        string point = "";
        // Only the column whose expression is in hidOrderByName gets an arrow. Types 0, 1 and 2
        // match the count, sum and average expressions; every other case returns an empty string.
        if (this.hidOrderByName.Value == " count(*)" && type == 0)
        {
            point = getMark();
        }
        if (this.hidOrderByName.Value == " sum(total)" && type == 1)
        {
            point = getMark();
        }
        if (this.hidOrderByName.Value == " (sum(total)/count(*))" && type == 2)
        {
            point = getMark();
        }
        return point;
    }
    /// <summary>
    /// 获取前头标记
    /// </summary>
    /// <returns></returns>
    private string getMark()
    {
        string mark = "";
        // An empty or " asc" direction gives the up arrow.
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
    /// <summary>
    /// 导出
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Button2_Click(object sender, EventArgs e)
    {
        CultureInfo myCItrad = new CultureInfo("ZH-CN", true);
        StringWriter stringWrite = new StringWriter(myCItrad);

        HtmlTextWriter htmlWrite = new HtmlTextWriter(stringWrite);

        // Renders the bound Repeater1 into a string. The empty VerifyRenderingInServerForm
        // override above lets this run without ASP.NET's check that server controls sit inside a
        // server form.
        Repeater1.RenderControl(htmlWrite);

        // The file name is the URL-encoded title followed by a 12-digit yyyyMMddHHmm stamp.
        string fileName = Server.UrlEncode("楼宇销售排行榜") + DateTime.Now.ToString("yyyyMMddHHmm");
        string head = "楼宇销售排行榜";
        string select = "";
        string title = "";
        // The header text follows the same hidType modes as databind.
        if (this.hidType.Value == "0")
        {
            select += "排行时间：" + this.lblTime.Text + "&nbsp;&nbsp;";
            title = "当天排行";
        }
        else if (this.hidType.Value == "1")
        {
            select += "排行时间：" + this.lblTime.Text + "&nbsp;&nbsp;";
            title = "当月排行";
        }
        else if (this.hidType.Value == "2")
        {
            title = "总排行";
        }
        else if (this.hidType.Value == "3")
        {
            // Dashes are stripped, so the two yyyy-MM-dd dates show as yyyyMMdd values joined by a
            // dash.
            select += "查询时间：" + this.tbStartDate.Text.Replace("-", "") + "-" + this.tbEndDate.Text.Replace("-", "") + "&nbsp;&nbsp;";
            title = "自定义时间";
        }
        select += "订单状态：" + this.ddlState.Items[this.ddlState.SelectedIndex].Text;

        // The totals are read from the labels that getsum fills; they are not queried again.
        select += "<br/>订单总笔数：" + this.lblTotalCount.InnerHtml + "&nbsp;&nbsp;订单总金额数：" + lblTotal.InnerText;

        // The header rows span five columns and are placed before the grid HTML, and both go to
        // WriteExcel together.
        string table = "<table><tr><td colspan='5' style='text-align:center;'>" + head + "-" + title + "</td></tr><tr><td colspan='5'>" + select + "</td></tr></table>";

        sydania.Utility.Global.WriteExcel(fileName, head, table + stringWrite.ToString());
    }
    /// <summary>
    /// 当天排行按钮事件
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void lbtDay_Click(object sender, EventArgs e)
    {
        //用于判断是否显示当天排行
        this.hidType.Value = "0";
        // The chosen link gets the "select" CSS class, and the other three have theirs cleared.
        this.lbtDay.CssClass = "select";
        this.lbtMonth.CssClass = "";
        this.lbtAll.CssClass = "";
        this.lbtDefined.CssClass = "";
        // Each mode switch returns to page 1 and refreshes both the grid and the totals.
        PageNo = 1;
        databind();
        getsum();
    }
    /// <summary>
    ///  当月排行按钮事件
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void lbtMonth_Click(object sender, EventArgs e)
    {
        //用于判断是否显示当月排行
        this.hidType.Value = "1";
        this.lbtDay.CssClass = "";
        this.lbtMonth.CssClass = "select";
        this.lbtAll.CssClass = "";
        this.lbtDefined.CssClass = "";
        PageNo = 1;
        databind();
        getsum();
    }
    /// <summary>
    /// 全部排行按钮事件
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void lbtAll_Click(object sender, EventArgs e)
    {
        //用于判断是否显示全部排行
        this.hidType.Value = "2";
        this.lbtDay.CssClass = "";
        this.lbtMonth.CssClass = "";
        this.lbtAll.CssClass = "select";
        this.lbtDefined.CssClass = "";
        PageNo = 1;
        databind();
        getsum();
    }
    /// <summary>
    /// 自定义时间按钮事件
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void lbtDefined_Click(object sender, EventArgs e)
    {
        //用于判断是否显示自定义时间
        this.hidType.Value = "3";
        this.lbtDay.CssClass = "";
        this.lbtMonth.CssClass = "";
        this.lbtAll.CssClass = "";
        this.lbtDefined.CssClass = "select";
        PageNo = 1;
        databind();
        getsum();
    }
    /// <summary>
    /// 分页控件事件
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    public void PageControl_Click(object sender, EventArgs e)
    {
        // Takes the page the pager now shows. Only the grid is rebound here; getsum is not called.
        this.PageNo = this.MyPageControl1.CurrentPageIndex;
        databind();
    }
}
