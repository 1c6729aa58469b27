/*
 * Shows a paged ranking of member spending with totals, a choice of time scope, column sorting and
 * an export. hidType holds the scope (0 today, 1 this month, 2 all time, 3 a custom range), and
 * the four link buttons set it. databind then fills the shared para from the scope and the filters
 * and binds one page, and getsum reuses that para for the totals. Sort state lives in two hidden
 * fields, a column expression and a direction, which the sort handlers toggle and databind passes
 * on only after checking them against fixed values. getPoint and getMark turn that state into an
 * arrow, and Button2_Click exports the rendered rows under a summary header.
 */
using System;
using System.Security.Cryptography;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.IO;
using System.Data;

using sydania.BLL;
using sydania.Model;
using sydania.Utility;
using AjaxPro;
using sydania.BLL.admin;
using GarnoLix;

public partial class Rest_statistics_UserRegisterSales : System.Web.UI.Page
{
    /// <summary>
    /// The field default of 1 applies on each request unless a handler sets it.
    /// </summary>
    public int PageNo = 1;
    sydania.BLL.admin.AdminUser user = new sydania.BLL.admin.AdminUser();
    /// <summary>
    /// Filled by databind and then read by getsum, so getsum must follow databind.
    /// </summary>
    sydania.Model.admin.LocalSalesStatisticsPara para = new sydania.Model.admin.LocalSalesStatisticsPara();

    /// <summary>
    /// Set only in the custom-range branch of databind when the dates are rejected; getsum then
    /// skips its query.
    /// </summary>
    private bool rangeInvalid = false;

    /// <summary>
    /// Left empty so Button2_Click can call RenderControl on Repeater1 outside the page's form
    /// without the framework's server-form check throwing.
    /// </summary>
    public override void VerifyRenderingInServerForm(Control control)
    {
    }

    protected void Page_Load(object sender, EventArgs e)
    {
                sydania.BLL.sydaniaUser duser = new sydaniaUser();
        duser.checkLogin();

        ValidateHelper validate = new ValidateHelper();

        validate.Rest_statistics_UserRegisterSales_Page_Load<Rest_statistics_UserRegisterSales>();
        // The result picks divContent or divDemo; loading continues either way.
        if (!validate.Rest_statistics_UserRegisterSales_Page_Load<Rest_statistics_UserRegisterSales>())
        {
            divContent.Visible = false;
            divDemo.Visible = true;
        }
        else
        {
            divContent.Visible = true;
            divDemo.Visible = false;
        }
        // On first load the dates prefill the custom scope with the current month up to today.
        if (!IsPostBack)
        {
            tbStartDate.Text = DateTime.Now.ToString("yyyy-MM") + "-01";
            tbEndDate.Text = DateTime.Now.ToString("yyyy-MM-dd");

            databind();
            getsum();

        }
    }

    private void getsum()
    {
        if (rangeInvalid)
            return;
        DataTable dt = user.GetUserRegisterSalesSum(para);
        if (dt != null)
        {
            // A DBNull total becomes 0, and money is shown with two decimals, e.g. 89.5 becomes
            // "89.50元".
            lblTotal.InnerHtml = (dt.Rows[0]["total"] == DBNull.Value ? 0m : Convert.ToDecimal(dt.Rows[0]["total"])).ToString("0.00") + "元";
            lblTotalCount.InnerHtml = dt.Rows[0]["totalcount"].ToString() + "笔";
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
        Page.ClientScript.RegisterStartupScript(
            typeof(Page), "Startup", "<script language='javascript'>alert('" + mess + "！')</script>");
    }

    /// <summary>
    /// Sets which time panel is visible and the time fields of para for the current scope, then
    /// adds the sort, paging and state filters and binds one page.
    /// </summary>
    private void databind()
    {
        // hidType must hold an integer; a value outside 0 to 3 matches no branch and leaves the
        // time fields unset.
        para.IsDay = int.Parse(hidType.Value);
        if (para.IsDay == 0)
        {
            divTime.Visible = true;
            divSelectTime.Visible = false;
            // Day scope shows today as yyyyMMdd and sends it as yyyy-MM-dd, with no EndTime.
            lblTime.Text = DateTime.Now.ToString("yyyyMMdd");
            para.StartTime = DateTime.Now.ToString("yyyy-MM-dd");
        }
        else if (para.IsDay == 1)
        {
            divTime.Visible = true;
            divSelectTime.Visible = false;
            lblTime.Text = DateTime.Now.ToString("yyyyMM");
            // Month scope sends only the year and month, as yyyy-MM.
            para.StartTime = DateTime.Now.ToString("yyyy-MM");
        }
        else if (para.IsDay == 2)
        {
            // All-time scope hides both time panels and sets no times.
            divTime.Visible = false;
            divSelectTime.Visible = false;
        }
        else if (para.IsDay == 3)
        {
            divSelectTime.Visible = true;
            divTime.Visible = false;
            try
            {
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

        // Only the three expressions set by the sort handlers pass; any other value in the hidden
        // field becomes empty.
        para.OrderByName = safeOrderByName(hidOrderByName.Value);
        // The direction is likewise kept only when it is exactly " asc" or " desc", leading space
        // included.
        para.OrderByMark = hidOrderByMark.Value == " asc" || hidOrderByMark.Value == " desc" ? hidOrderByMark.Value : "";
        para.PageIndex = PageNo;
        para.PageSize = MyPageControl1.PageSize;
        para.State = int.Parse(ddlState.Value);
        DataSet ds = user.GetUserRegisterSalesList(para);

        if (ds != null)
        {
            Repeater1.DataSource = ds.Tables[0];
            Repeater1.DataBind();
            if (ds.Tables[0].Rows.Count == 0)
                MyPageControl1.Visible = false;
            else
                MyPageControl1.Visible = true;
        }
        else
        {
            MyPageControl1.Visible = false;
        }
        // Reads Tables[1] only when ds is not null; the query must return the
        // total count as a second table.
        if (ds != null)
            MyPageControl1.TotalRecord = int.Parse(ds.Tables[1].Rows[0]["TotalCount"].ToString());
        this.MyPageControl1.CurrentPageIndex = PageNo;

    }

    /// <summary>
    /// Exact string comparison, so the leading space each expression carries must match too.
    /// </summary>
    private string safeOrderByName(string name)
    {
        if (name == " count(ttt.id)" || name == " sum(total)" || name == " (sum(total)/count(ttt.id))")
        {
            return name;
        }
        return "";
    }

    /// <summary>
    /// Sets the column, flips the direction and rebinds. PageNo is not set, so its default of 1
    /// applies, and getsum is not called, so the shown totals stay in place.
    /// </summary>
    public void OrderByTotalCount(object sender, EventArgs e)
    {
        hidOrderByName.Value = " count(ttt.id)";
        setOrderMark();
        databind();
    }

    public void OrderByTotal(object sender, EventArgs e)
    {
        hidOrderByName.Value = " sum(total)";
        setOrderMark();
        databind();
    }

    public void OrderByAve(object sender, EventArgs e)
    {
        hidOrderByName.Value = " (sum(total)/count(ttt.id))";
        setOrderMark();
        databind();
    }

    /// <summary>
    /// Any value other than " desc", including the initial empty one, becomes " desc", so the first
    /// sort is descending. The direction carries over between columns: sorting by count descending
    /// and then clicking total gives total ascending.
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
    /// Types 0, 1 and 2 stand for the count, total and average columns; the arrow is returned only
    /// for the column currently sorted on, otherwise an empty string.
    /// </summary>
    public string getPoint(int type)
    {
        string mark = "";
        if (hidOrderByName.Value == " count(ttt.id)" && type == 0)
        {
            mark = getMark();
        }
        else if (hidOrderByName.Value == " sum(total)" && type == 1)
        {
            mark = getMark();
        }
        else if (hidOrderByName.Value == " (sum(total)/count(ttt.id))" && type == 2)
        {
            mark = getMark();
        }
        return mark;
    }

    /// <summary>
    /// " desc" gives a down arrow; any other value, empty included, gives an up arrow.
    /// </summary>
    private string getMark()
    {
        string mark = "";
        if (hidOrderByMark.Value == " desc")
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
        System.Globalization.CultureInfo myCItrad = new System.Globalization.CultureInfo("ZH-CN", true);
        System.IO.StringWriter tw = new System.IO.StringWriter(myCItrad);
        System.Web.UI.HtmlTextWriter hw = new System.Web.UI.HtmlTextWriter(tw);
        Repeater1.RenderControl(hw);

        string fileName = Server.UrlEncode("会员消费排行榜");
        DateTime dt = System.DateTime.Now;
        string fName = fileName + dt.ToString("yyyyMMddHHmm");
        string title = "会员消费排行榜";

        // A time line is added for scopes 0, 1 and 3 only; the all-time scope gets just its title
        // suffix.
        string query = "";
        string rangking = "";

        if (hidType.Value == "0")
        {
            query = query + "排行时间：" + lblTime.Text + "&nbsp;&nbsp;";
            rangking = "当天排行";
        }
        else if (hidType.Value == "1")
        {
            query = query + "排行时间：" + lblTime.Text + "&nbsp;&nbsp;";
            rangking = "当月排行";
        }
        else if (hidType.Value == "2")
        {
            rangking = "总排行";
        }
        else if (hidType.Value == "3")
        {
            query = query + "查询时间：" + tbStartDate.Text.Replace("-", "") + "-" + tbEndDate.Text.Replace("-", "") + "&nbsp;&nbsp;";
            rangking = "自定义时间";
        }

        // The order state and the totals currently shown on the page are added for every scope.
        query = query + "订单状态：" + ddlState.Items[ddlState.SelectedIndex].Text + "<br/>订单总笔数：" + lblTotalCount.InnerHtml + "&nbsp;&nbsp;订单总金额数：" + lblTotal.InnerHtml;

        string content = "<table><tr><td colspan='5' style='text-align:center;'>会员消费排行榜-" + rangking 
            + "</td></tr><tr><td colspan='5'>" + query + "</td></tr></table>";

        Global.WriteExcel(fName, title, content + tw.ToString());
    }

    /// <summary>
    /// Each scope button sets hidType, marks itself with the "select" class and clears it from the
    /// other three. It then requeries from page 1 and refreshes the totals.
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

    /// <summary>
    /// Totals are not recomputed when paging; only the page of rows is rebound.
    /// </summary>
    public void PageControl_Click(object sender, EventArgs e)
    {
        PageNo = MyPageControl1.CurrentPageIndex;
        databind();
    }
}
