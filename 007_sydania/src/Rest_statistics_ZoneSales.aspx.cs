/*
 * Shows a paged ranking of zone sales for a period held in hidType: 0 today, 1 this month, 2 all
 * time, 3 a custom date range. The load, search and period handlers call databind, which fills the
 * shared para object and binds Repeater1 and the pager. They then call getsum, which reuses para
 * for the overall amount and count. Sort column and direction live in hidden fields, toggled by
 * the three ranking handlers and read back through whitelisting helpers. Button2_Click exports the
 * rendered repeater to Excel.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using GarnoLix;

public partial class Rest_statistics_ZoneSales : System.Web.UI.Page
{
    /// <summary>
    /// Starts at 1 on every request. Only PageControl_Click sets it from the pager, so sort clicks
    /// query the first page.
    /// </summary>
    public int PageNo = 1;
    sydania.BLL.admin.AdminUser user = new sydania.BLL.admin.AdminUser();

    /// <summary>
    /// Filled by databind and read by getsum, so getsum must run after databind in the same
    /// request.
    /// </summary>
    sydania.Model.admin.LocalSalesStatisticsPara para = new sydania.Model.admin.LocalSalesStatisticsPara();

    /// <summary>
    /// Set by databind when the custom range is missing, unparsable or reversed; getsum then leaves
    /// the totals unchanged.
    /// </summary>
    private bool rangeInvalid = false;

    public override void VerifyRenderingInServerForm(Control control)
    {

    }
    protected void Page_Load(object sender, EventArgs e)
    {
        sydania.BLL.sydaniaUser bll_user = new sydania.BLL.sydaniaUser();
        bll_user.checkLogin();

        ValidateHelper test_valiate = new ValidateHelper();
        test_valiate.Rest_statistics_ZoneSales_Page_Load<Rest_statistics_ZoneSales>();
        if (!test_valiate.Rest_statistics_ZoneSales_Page_Load<Rest_statistics_ZoneSales>())
        {
            divContent.Visible = false;
            divDemo.Visible = true;
        }
        else
        {
            divContent.Visible = true;
            divDemo.Visible = false;
        }

        if (!IsPostBack)
        {
            tbStartDate.Text = DateTime.Now.ToString("yyyy-MM") + "-01";
            tbEndDate.Text = DateTime.Now.ToString("yyyy-MM-dd");
            databind();
            getsum();
        }
    }

    //获取统计排行汇总
    private void getsum()
    {
        if (rangeInvalid)
            return;
        DataTable dt = user.GetZoneSalesStaticsticsSum(para);
        if (dt != null)
        {
            // A NULL total shows 0.00; otherwise the amount is shown to two decimals, e.g. 1234.5
            // becomes 1234.50元.
            lblTotal.InnerHtml = (dt.Rows[0]["total"] == DBNull.Value ? 0m : Convert.ToDecimal(dt.Rows[0]["total"])).ToString("0.00") + "元";
            lblTotalCount.InnerHtml = dt.Rows[0]["totalcount"].ToString() + "笔";
        }
        else
        {
            lblTotal.InnerHtml = "0.00元";
            lblTotalCount.InnerHtml = "0笔";
        }
    }

    //查询点击
    protected void Button1_Click(object sender, EventArgs e)
    {
        PageNo = 1;
        databind();

        getsum();
    }

    private void MessageShow(string mess)
    {
        // Appends a full-width exclamation mark and registers the script under the fixed key
        // Startup, so one alert is emitted per request.
        Page.ClientScript.RegisterStartupScript(typeof(Page), "Startup", "<script language='javascript'>alert('" + mess + "！')</script>");
    }

    private void databind()
    {
        // hidType must hold an integer. Values outside 0 to 3 skip the period setup and leave
        // para's dates as they were.
        para.IsDay = int.Parse(hidType.Value);
        if (para.IsDay == 0)
        {
            divTime.Visible = true;
            divSelectTime.Visible = false;
            lblTime.Text = System.DateTime.Now.ToString("yyyyMMdd");
            para.StartTime = DateTime.Now.ToString("yyyy-MM-dd");
        }
        else if (para.IsDay == 1)
        {
            divTime.Visible = true;
            divSelectTime.Visible = false;
            lblTime.Text = System.DateTime.Now.ToString("yyyyMM");
            // Month mode passes only the year and month as StartTime.
            para.StartTime = DateTime.Now.ToString("yyyy-MM");
        }
        else if (para.IsDay == 2)
        {
            divTime.Visible = false;
            divSelectTime.Visible = false;
        }
        else if (para.IsDay == 3)
        {
            divSelectTime.Visible = true;
            divTime.Visible = false;
            try
            {
                // The custom range needs both dates, both parsable, with start not after end.
                // Otherwise an alert shows and the query is skipped, so the repeater keeps its
                // previous data.
                if (string.IsNullOrEmpty(tbStartDate.Text) || string.IsNullOrEmpty(tbEndDate.Text) || DateTime.Parse(tbStartDate.Text) > DateTime.Parse(tbEndDate.Text))
                {
                    MessageShow("请选择正确的查询时间段！");
                    rangeInvalid = true;
                    return;
                }
            }
            catch
            {
                MessageShow("请选择正确的查询时间段！");
                rangeInvalid = true;
                return;
            }
            para.StartTime = tbStartDate.Text;
            para.EndTime = tbEndDate.Text;

        }
        // Hidden-field values pass through whitelists, so only the three known aggregate
        // expressions and asc or desc reach para; anything else becomes empty.
        para.OrderByName = getOrderByName(hidOrderByName.Value);
        para.OrderByMark = getOrderByMark(hidOrderByMark.Value);
        para.PageIndex = PageNo;
        para.PageSize = MyPageControl1.PageSize;
        para.State = int.Parse(ddlState.Value);
        DataSet ds_Statistics = user.GetZoneSalesStaticsticsList(para);
        if (ds_Statistics != null)
        {
            this.Repeater1.DataSource = ds_Statistics.Tables[0];
            Repeater1.DataBind();
            if (ds_Statistics.Tables[0].Rows.Count == 0)
                MyPageControl1.Visible = false;
            else
                MyPageControl1.Visible = true;
        }
        else
        {
            MyPageControl1.Visible = false;
        }
        // The second table carries the total row count that the pager uses.
        if (ds_Statistics != null)
            MyPageControl1.TotalRecord = int.Parse(ds_Statistics.Tables[1].Rows[0]["TotalCount"].ToString());
        MyPageControl1.CurrentPageIndex = PageNo;
    }


    //单数排行
    public void OrderByTotalCount(object sender, EventArgs e)
    {
        // Keep the leading space: getPoint compares against these exact strings.
        hidOrderByName.Value = " count(*)";
        setOrderMark();
        databind();
    }

    //总价排行
    public void OrderByTotal(object sender, EventArgs e)
    {
        hidOrderByName.Value = " sum(total)";
        setOrderMark();
        databind();
    }

    //平均价排行
    public void OrderByAve(object sender, EventArgs e)
    {
        hidOrderByName.Value = " (sum(total)/count(*))";
        setOrderMark();
        databind();
    }

    /// <summary>
    /// Trims the input and maps each known expression back to its form with a leading space. Null
    /// or any other text gives an empty string.
    /// </summary>
    private static string getOrderByName(string value)
    {
        switch ((value ?? string.Empty).Trim())
        {
            case "count(*)":
                return " count(*)";
            case "sum(total)":
                return " sum(total)";
            case "(sum(total)/count(*))":
                return " (sum(total)/count(*))";
            default:
                return string.Empty;
        }
    }

    private static string getOrderByMark(string value)
    {
        switch ((value ?? string.Empty).Trim().ToLowerInvariant())
        {
            case "asc":
                return " asc";
            case "desc":
                return " desc";
            default:
                return string.Empty;
        }
    }

    /// <summary>
    /// Any value other than " desc" becomes " desc", so a ranking starting from another value sorts
    /// descending first, then alternates.
    /// </summary>
    private void setOrderMark()
    {
        if (hidOrderByMark.Value == " desc")
        {
            hidOrderByMark.Value = " asc";
        }
        else
        {
            hidOrderByMark.Value = " desc";
        }
    }


    /// <summary>
    /// Returns the direction arrow for column type 0 (count), 1 (sum) or 2 (average) only when that
    /// column is the current sort; any other case gets an empty string.
    /// </summary>
    public string getPoint(int type)
    {
        string res = "";
        if (hidOrderByName.Value == " count(*)" && type == 0)
        {
            res = getMark();
        }
        else if (hidOrderByName.Value == " sum(total)" && type == 1)
        {
            res = getMark();
        }
        else if (hidOrderByName.Value == " (sum(total)/count(*))" && type == 2)
        {
            res = getMark();
        }
        return res;
    }

    private string getMark()
    {
        string res = "";
        if (hidOrderByMark.Value == " desc")
        {
            res = "↓";
        }
        else
        {
            res = "↑";
        }
        return res;
    }
    //导出
    protected void Button2_Click(object sender, EventArgs e)
    {
        System.Globalization.CultureInfo myCItrad = new System.Globalization.CultureInfo("ZH-CN", true);
        System.IO.StringWriter oStringWriter = new System.IO.StringWriter(myCItrad);
        HtmlTextWriter oHtmlTextWriter = new HtmlTextWriter(oStringWriter);
        Repeater1.RenderControl(oHtmlTextWriter);
        string filename = Server.UrlEncode("片区销售排行榜");
        string fileName = filename + System.DateTime.Now.ToString("yyyyMMddHHmm");
        string titleType = "片区销售排行榜";
        string option = "";
        string optiontype = "";
        // Day and month modes show the lblTime text set by databind, all-time shows no date, and
        // custom ranges show both dates without dashes.
        if (hidType.Value == "0")
        {
            option += "排行时间：" + lblTime.Text + "&nbsp;&nbsp;";
            optiontype = "当天排行";
        }
        else if (hidType.Value == "1")
        {
            option += "排行时间：" + lblTime.Text + "&nbsp;&nbsp;";
            optiontype = "当月排行";
        }
        else if (hidType.Value == "2")
        {
            optiontype = "总排行";
        }
        else if (hidType.Value == "3")
        {
            option += "查询时间：" + tbStartDate.Text.Replace("-", "") + "-" + tbEndDate.Text.Replace("-", "") + "&nbsp;&nbsp;";
            optiontype = "自定义时间";
        }
        option += "订单状态：" + ddlState.Items[ddlState.SelectedIndex].Text;
        option += "<br/>订单总笔数：" + lblTotalCount.InnerHtml + "&nbsp;&nbsp;订单总金额数：" + lblTotal.InnerHtml;
        // The title cells span five columns.
        string title = "<table><tr><td colspan='5' style='text-align:center;'>片区销售排行-" + optiontype + "</td></tr><tr><td colspan='5'>" + option + "</td></tr></table>";
        sydania.Utility.Global.WriteExcel(fileName, titleType, title + oStringWriter.ToString());
    }

    /// <summary>
    /// Each period link stores its mode in hidType, marks itself with the select class, returns to
    /// page 1, and refreshes both the list and the totals.
    /// </summary>
    protected void lbtDay_Click(object sender, EventArgs e)
    {
        hidType.Value = "0";
        lbtDay.CssClass = "select";
        lbtMonth.CssClass = "";
        lbtAll.CssClass = "";
        lbtDefined.CssClass = "";
        PageNo = 1;
        databind();
        getsum();
    }
    protected void lbtMonth_Click(object sender, EventArgs e)
    {
        hidType.Value = "1";
        lbtDay.CssClass = "";
        lbtMonth.CssClass = "select";
        lbtAll.CssClass = "";
        lbtDefined.CssClass = "";
        PageNo = 1;
        databind();
        getsum();
    }
    protected void lbtAll_Click(object sender, EventArgs e)
    {
        hidType.Value = "2";
        lbtDay.CssClass = "";
        lbtMonth.CssClass = "";
        lbtAll.CssClass = "select";
        lbtDefined.CssClass = "";
        PageNo = 1;
        databind();
        getsum();
    }
    protected void lbtDefined_Click(object sender, EventArgs e)
    {
        hidType.Value = "3";
        lbtDay.CssClass = "";
        lbtMonth.CssClass = "";
        lbtAll.CssClass = "";
        lbtDefined.CssClass = "select";
        PageNo = 1;
        databind();
        getsum();
    }

    //pg换页,pg换页大小
    public void PageControl_Click(object sender, EventArgs e)
    {
        // A page change rebinds the list only; the totals from getsum are not recomputed.
        PageNo = MyPageControl1.CurrentPageIndex;
        databind();
    }
}
