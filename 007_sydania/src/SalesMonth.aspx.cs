/*
 * Shows a paged monthly sales report for a range of year-month pairs, an order state and a
 * cascading province, city, region and zone filter, with totals and an export. Page_Load checks
 * login and permission. On the first request it fills the year and month lists and the province
 * list, then calls dataBind and getsum. dataBind fills the shared para and binds Repeater1 and the
 * pager. getsum queries the totals with that same para, so it must follow dataBind. Paging, search
 * and the location cascade all lead back through these two methods.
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
using sydania.BLL;
using sydania.Model;
using System.Globalization;
using System.IO;

public partial class Rest_statistics_SalesMonth : System.Web.UI.Page
{
    /// <summary>
    /// Admin BLL
    /// </summary>
    private sydania.BLL.admin.AdminUser admin = new sydania.BLL.admin.AdminUser();
    /// <summary>
    /// 当前页码
    /// </summary>
    public int PageNo = 1;
    /// <summary>
    /// 查询参数
    /// </summary>
    private sydania.Model.admin.SalesStatisticsPara para = new sydania.Model.admin.SalesStatisticsPara();
    /// <summary>
    /// 加载
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Page_Load(object sender, EventArgs e)
    {
        //检测是否登陆
        sydaniaUser Do = new sydaniaUser();
        // Runs on every request, before the permission check.
        Do.checkLogin();

        //添加权限效验
        ValidateHelper validate = new ValidateHelper();
        validate.Rest_statistics_SalesMonth_Page_Load<Rest_statistics_SalesMonth>();

        // Only the panel visibility depends on the permission result.
        if (!validate.Rest_statistics_SalesMonth_Page_Load<Rest_statistics_SalesMonth>())
        {
            this.divContent.Visible = false;
            this.divDemo.Visible = true;
        }
        else
        {
            this.divContent.Visible = true;
            this.divDemo.Visible = false;
        }


        // The lists are built only once; on postbacks their items and selections come back from
        // view state.
        if (!IsPostBack)
        {
            //绑定年月
            bindTime();
            //绑定省
            ddlProvinceDatabind();
            //绑定数据
            dataBind();
            //绑定汇总
            getsum();
        }
    }
    /// <summary>
    /// 绑定年月
    /// </summary>
    private void bindTime()
    {
        // Adds the years 2009 through 2040, 32 entries, to both year lists as both text and value.
        for (int i = 2009; i < 2041; i++)
        {
            this.ddlStartYear.Items.Add(new ListItem(i.ToString(), i.ToString()));
            this.ddlEndYear.Items.Add(new ListItem(i.ToString(), i.ToString()));
        }
        string value = "";
        for (int i = 1; i < 13; i++)
        {
            // Months get two-digit values "01" to "12", so StartTime and EndTime come out as
            // yyyy-MM strings.
            if (i < 10)
                value = "0" + i.ToString();
            else
                value = i.ToString();
            ddlEndMonth.Items.Add(new ListItem(value, value));
            ddlStartMonth.Items.Add(new ListItem(value, value));
        }

        // Defaults the range to January of the current year through the current month.
        ddlStartMonth.SelectedIndex = ddlStartMonth.Items.IndexOf(ddlStartMonth.Items.FindByValue("01"));
        // PadLeft turns month 3 into "03", which matches the list values.
        ddlEndMonth.SelectedIndex = ddlEndMonth.Items.IndexOf(ddlEndMonth.Items.FindByValue(DateTime.Now.Month.ToString().PadLeft(2, '0')));
        ddlStartYear.SelectedIndex = ddlStartYear.Items.IndexOf(ddlStartYear.Items.FindByValue(DateTime.Now.Year.ToString()));
        ddlEndYear.SelectedIndex = ddlEndYear.Items.IndexOf(ddlEndYear.Items.FindByValue(DateTime.Now.Year.ToString()));
    }
    /// <summary>
    /// （只能在搜索模块使用）存在不规范的数据提示窗口
    /// </summary>
    /// <param name="mess"></param>
    private void MessageShow(string mess)
    {
        this.Page.ClientScript.RegisterStartupScript(typeof(Page), "Startup", "<script language='javascript'>alert('" + mess + "！')</script>");
    }
    /// <summary>
    /// 绑定数据
    /// </summary>
    private void dataBind()
    {
        // IsDay is fixed at 1 on this page.
        para.IsDay = 1;
        para.PageIndex = PageNo;
        para.PageSize = this.MyPageControl1.PageSize;

        //加上对城区等级进行搜索的条件
        para.CityId = Convert.ToInt32(this.ddlCity.SelectedValue);
        para.ProvinceId = Convert.ToInt32(this.ddlProvince.SelectedValue);
        para.RegionId = Convert.ToInt32(this.ddlRegion.SelectedValue);
        para.State = int.Parse(this.ddlState.Value);
        para.ZoneId = Convert.ToInt32(this.ddlZone.SelectedValue);
        // For example, year 2010 with month 03 gives "2010-03".
        para.StartTime = this.ddlStartYear.SelectedValue + "-" + this.ddlStartMonth.SelectedValue;
        para.EndTime = this.ddlEndYear.SelectedValue + "-" + this.ddlEndMonth.SelectedValue;

        // Table 0 holds the rows of the current page, and row 0 of table 1 holds the TotalCount
        // for the pager.
        DataSet dataSet = admin.GetSalesStatisticsList(para);
        if (dataSet != null)
        {
            Repeater1.DataSource = dataSet.Tables[0];
            Repeater1.DataBind();
            // The pager hides when the page has no rows or the DataSet is null.
            if (dataSet.Tables[0].Rows.Count == 0)
                this.MyPageControl1.Visible = false;
            else
                this.MyPageControl1.Visible = true;
        }
        else
        {
            this.MyPageControl1.Visible = false;
        }

        // A null DataSet gives the pager 0 records.
        this.MyPageControl1.TotalRecord = dataSet != null ? int.Parse(dataSet.Tables[1].Rows[0]["TotalCount"].ToString()) : 0;
        this.MyPageControl1.CurrentPageIndex = PageNo;
    }
    /// <summary>
    /// 显示汇总
    /// </summary>
    private void getsum()
    {
        // Uses para exactly as dataBind filled it, including the dates and the location.
        DataTable dt = admin.GetSalesStatisticsSum(para);
        if (dt != null)
        {
            // A DBNull total shows as 0.00, and 1234.5 becomes "1234.50元".
            this.lblTotal.InnerHtml = (dt.Rows[0]["total"] == DBNull.Value ? 0m : Convert.ToDecimal(dt.Rows[0]["total"])).ToString("0.00") + "元";
            this.lblTotalCount.InnerHtml = dt.Rows[0]["totalcount"].ToString() + "笔";
        }
        else
        {
            this.lblTotal.InnerHtml = "0.00元";
            this.lblTotalCount.InnerHtml = "0笔";
        }
    }
    /// <summary>
    /// 分页控件事件
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    public void PageControl_Click(object sender, EventArgs e)
    {
        // Takes the page the pager moved to, then refreshes both the grid and the totals.
        this.PageNo = this.MyPageControl1.CurrentPageIndex;
        dataBind();
        getsum();
    }
    /// <summary>
    /// 省设为操作数
    /// </summary>
    private void ddlProvinceDatabind()
    {
        Address Ads = new Address();
        this.ddlProvince.DataSource = Ads.GetProvinceTable();
        this.ddlProvince.DataValueField = "id";
        this.ddlProvince.DataTextField = "name";
        this.ddlProvince.DataBind();
        // The placeholder with value 0 goes first and is the default selection.
        this.ddlProvince.Items.Insert(0, new ListItem("省", "0"));
    }
    /// <summary>
    /// 根据所选择的省 绑定市
    /// </summary>
    public void cityLoad()
    {
        // Clearing before loading keeps the old cities from mixing with the new province's.
        ddlCity.Items.Clear();
        if (ddlProvince.Items.Count > 0)
        {
            // The placeholder value 0 fetches nothing, leaving only the "城市" item.
            if (int.Parse(ddlProvince.SelectedValue) > 0)
            {
                Address add = new Address();
                AddressInfo addInfo = new AddressInfo();
                addInfo.ProvinceId = int.Parse(ddlProvince.SelectedValue);
                this.ddlCity.DataSource = add.GetCityTable(addInfo);
                this.ddlCity.DataTextField = "name";
                this.ddlCity.DataValueField = "id";
                this.ddlCity.DataBind();
            }
        }
        // This item ends up at index 0 and selected, so regionLoad after it sees city 0.
        ddlCity.Items.Insert(0, new ListItem("城市", "0"));
    }
    /// <summary>
    /// 根据所选择的市 绑定地区
    /// </summary>
    public void regionLoad()
    {
        ddlRegion.Items.Clear();
        if (ddlCity.Items.Count > 0)
        {
            if (int.Parse(ddlCity.SelectedValue) > 0)
            {
                Address add = new Address();
                AddressInfo addInfo = new AddressInfo();
                addInfo.CityId = int.Parse(ddlCity.SelectedValue);
                this.ddlRegion.DataSource = add.GetRegionTable(addInfo);
                this.ddlRegion.DataTextField = "name";
                this.ddlRegion.DataValueField = "id";
                this.ddlRegion.DataBind();
            }
        }
        ddlRegion.Items.Insert(0, new ListItem("地区", "0"));
    }
    /// <summary>
    /// 根据所选择的地区 绑定片区
    /// </summary>
    public void zoneLoad()
    {
        ddlZone.Items.Clear();
        if (ddlRegion.Items.Count > 0)
        {
            if (int.Parse(ddlRegion.SelectedValue) > 0)
            {
                Address add = new Address();
                AddressInfo addInfo = new AddressInfo();
                addInfo.RegionId = int.Parse(ddlRegion.SelectedValue);
                this.ddlZone.DataSource = add.GetZoneTable(addInfo);
                this.ddlZone.DataTextField = "name";
                this.ddlZone.DataValueField = "id";
                this.ddlZone.DataBind();
            }
        }
        ddlZone.Items.Insert(0, new ListItem("片区", "0"));
    }
    /// <summary>
    /// 省选择值变化的时，触发加载下级级联菜单
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void ddlProvince_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Runs from the top down: each reset leaves the next level at 0, so the lower lists shrink
        // to their placeholders.
        cityLoad();
        regionLoad();
        zoneLoad();
    }
    /// <summary>
    /// 市选择值变化的时，触发加载下级级联菜单
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void ddlCity_SelectedIndexChanged(object sender, EventArgs e)
    {
        regionLoad();
        zoneLoad();
    }
    /// <summary>
    /// 地区选择值变化的时，触发加载下级级联菜单
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void ddlRegion_SelectedIndexChanged(object sender, EventArgs e)
    {
        zoneLoad();
    }
    /// <summary>
    /// 搜索按钮
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Button1_Click(object sender, EventArgs e)
    {
        // A new search starts from page 1, so the page index stays within the new result.
        PageNo = 1;
        dataBind();
        getsum();
    }
    /// <summary>
    /// 导出按钮
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Button2_Click(object sender, EventArgs e)
    {
        CultureInfo myCItrad = new CultureInfo("ZH-CN", true);
        StringWriter stringWrite = new StringWriter(myCItrad);

        HtmlTextWriter htmlWrite = new HtmlTextWriter(stringWrite);

        // Renders the grid as it was bound on this request.
        Repeater1.RenderControl(htmlWrite);

        string fileName = Server.UrlEncode("销售额月报表") + DateTime.Now.ToString("yyyyMMddHHmm");
        string head = "销售额月报表";

        // The time part joins each year and month without a dash, for example 201001-201003.
        string select = "查询地区：" + this.ddlProvince.Items[this.ddlProvince.SelectedIndex].Text + "&nbsp;&nbsp;" + this.ddlCity.Items[this.ddlCity.SelectedIndex].Text + "&nbsp;&nbsp;" + this.ddlRegion.Items[this.ddlRegion.SelectedIndex].Text + "&nbsp;&nbsp;" + this.ddlZone.Items[this.ddlZone.SelectedIndex].Text + "&nbsp;&nbsp;" + "查询时间：" + this.ddlStartYear.SelectedValue + this.ddlStartMonth.SelectedValue + "-" + this.ddlEndYear.SelectedValue + this.ddlEndMonth.SelectedValue + "&nbsp;&nbsp;" + "<br/>订单状态：" + this.ddlState.Items[this.ddlState.SelectedIndex].Text;

        // The totals come from the labels that getsum fills.
        select += "&nbsp;&nbsp;订单总笔数：" + this.lblTotalCount.InnerHtml + "&nbsp;&nbsp;订单总金额数：" + lblTotal.InnerText;

        // The header cells span five columns and go before the grid HTML in the export.
        string table = "<table><tr><td colspan='5' style='text-align:center;'>销售额月报表</td></tr><tr><td colspan='5'>" + select + "</td></tr></table>";


        sydania.Utility.Global.WriteExcel(fileName, head, table + stringWrite.ToString());
    }
}
