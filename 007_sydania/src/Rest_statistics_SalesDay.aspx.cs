/*
 * Shows a paged sales report with totals and an export, filtered by a province, city, region and
 * zone cascade, an order state and a date range. On first load the range defaults to the first of
 * the current month through today and the province list is bound. Then dataBind and getsum run in
 * that order: dataBind fills the shared para from the controls and binds one page of rows, and
 * getsum reuses that same para for the totals. The search button, the pager and the dropdown
 * handlers drive later postbacks. Button2_Click writes the bound rows plus a filter summary to a
 * spreadsheet download.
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

public partial class Rest_statistics_SalesDay : System.Web.UI.Page
{
    /// <summary>
    /// Page to query; it starts at 1 on every request, so handlers set it before calling dataBind.
    /// </summary>
    public int PageNo = 1;
    sydania.BLL.admin.AdminUser admin = new sydania.BLL.admin.AdminUser();
    /// <summary>
    /// Request-scoped query parameters, filled only by dataBind and then read by getsum, so getsum
    /// must follow dataBind.
    /// </summary>
    sydania.Model.admin.SalesStatisticsPara para = new sydania.Model.admin.SalesStatisticsPara();

    /// <summary>
    /// Set by dataBind when the date range is rejected, telling getsum to skip its query.
    /// </summary>
    private bool rangeInvalid = false;

    protected void Page_Load(object sender, EventArgs e)
    {
        sydania.BLL.sydaniaUser duser = new sydaniaUser();
        // Runs first so the login check comes before any data access.
        duser.checkLogin();

        ValidateHelper validate = new ValidateHelper();

        validate.Rest_statistics_SalesDay_Page_Load<Rest_statistics_SalesDay>();
        // The result picks which of divContent and divDemo is visible; the rest of the load runs
        // either way.
        if (!validate.Rest_statistics_SalesDay_Page_Load<Rest_statistics_SalesDay>())
        {
            divContent.Visible = false;
            divDemo.Visible = true;
        }
        else
        {
            divContent.Visible = true;
            divDemo.Visible = false;
        }
        AjaxPro.Utility.RegisterTypeForAjax(typeof(Rest_statistics_SalesDay));
        
        if (!IsPostBack)
        {
            tbStartDate.Text = DateTime.Now.ToString("yyyy-MM") + "-01";
            tbEndDate.Text = DateTime.Now.ToString("yyyy-MM-dd");

            // The province list must be bound before dataBind converts its selected value; the
            // inserted placeholder gives it the value 0.
            ddlProvinceDatabind();
            dataBind();
            getsum();
        }
    }

    private void MessageShow(string mess)
    {
        // Uses a fixed type and key, so a second call in the same request adds no second alert.
        Page.ClientScript.RegisterStartupScript(
            typeof(Page), "Startup", "<script language='javascript'>alert('" + mess + "！')</script>");
    }

    private void dataBind()
    {
        // Fixed at 0 for this page; the filters below are converted straight from the dropdowns,
        // so each must hold a numeric value.
        para.IsDay = 0;
        para.PageIndex = PageNo;
        para.PageSize = MyPageControl1.PageSize;
        para.CityId = Convert.ToInt32(ddlCity.SelectedValue);
        para.ProvinceId = Convert.ToInt32(ddlProvince.SelectedValue);
        para.RegionId = Convert.ToInt32(ddlRegion.SelectedValue);
        para.State = int.Parse(ddlState.Value);
        para.ZoneId = Convert.ToInt32(ddlZone.SelectedValue);
        try
        {
            // Empty dates, an unparseable date (caught below) or a start after the end stop the
            // query, keeping the last bound results and totals.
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
            // Stored as the text entered, in whatever format passed DateTime.Parse.
            para.StartTime = tbStartDate.Text;
            para.EndTime = tbEndDate.Text;
        DataSet ds = admin.GetSalesStatisticsList(para);

        if (ds != null)
        {
            // Tables[0] holds the current page of rows; the pager is hidden when it is empty or
            // the result is null.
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
        // A null result counts as zero records; otherwise the query must
        // return the total count as a second table.
        MyPageControl1.TotalRecord = ds != null ? int.Parse(ds.Tables[1].Rows[0]["TotalCount"].ToString()) : 0;
        // Keeps the pager's highlighted page in step with the page just queried.
        this.MyPageControl1.CurrentPageIndex = PageNo;
    }

    private void getsum()
    {        
        // Uses para as filled by dataBind; after an invalid range the shown totals are kept.
        if (rangeInvalid)
            return;
        // When not null, the table must have at least one row, whose total and totalcount columns
        // are read.
        DataTable dt = admin.GetSalesStatisticsSum(para);
        if (dt != null)
        {
            // Money is shown with two decimals, e.g. 1234.5 becomes "1234.50元"; a null or empty
            // total is shown as 0.00.
            string total = dt.Rows[0]["total"].ToString();
            lblTotal.InnerHtml = (string.IsNullOrEmpty(total) ? 0m : decimal.Parse(total)).ToString("0.00") + "元";
            lblTotalCount.InnerHtml = dt.Rows[0]["totalcount"].ToString() + "笔";
        } 
        else
        {
            lblTotal.InnerHtml = "0.00元";
            lblTotalCount.InnerHtml = "0笔";
        }
    }

    public void PageControl_Click(object sender, EventArgs e)
    {
        // The pager has already moved to the clicked page; copying it into PageNo makes dataBind
        // query that page.
        PageNo = MyPageControl1.CurrentPageIndex;
        dataBind();
        getsum();
    }

    private void ddlProvinceDatabind()
    {
        Address address = new Address();
        ddlProvince.DataSource = address.GetProvinceTable();
        ddlProvince.DataValueField = "id";
        ddlProvince.DataTextField = "name";
        ddlProvince.DataBind();
        // Inserted after binding, so it sits first and is the selected item, with value "0", until
        // the user picks a province.
        ddlProvince.Items.Insert(0, new ListItem("省", "0"));
    }

    /// <summary>
    /// Cities are bound only for a province id above 0, and the "0" placeholder is always inserted
    /// first, so the list is never empty and its selected value parses.
    /// </summary>
    public void cityLoad()
    {
        ddlCity.Items.Clear();
        if (ddlProvince.Items.Count > 0)
        {
            if (int.Parse(ddlProvince.SelectedValue) > 0)
            {
                Address address = new Address();
                AddressInfo adress = new AddressInfo();
                adress.ProvinceId = int.Parse(ddlProvince.SelectedValue);
                ddlCity.DataSource = address.GetCityTable(adress);
                ddlCity.DataTextField = "name";
                ddlCity.DataValueField = "id";
                ddlCity.DataBind();
            }
        }
        ddlCity.Items.Insert(0, new ListItem("城市", "0"));
    }

    /// <summary>
    /// Same pattern one level down: regions are bound only for a selected city id above 0.
    /// </summary>
    public void regionLoad()
    {
        ddlRegion.Items.Clear();
        if (ddlCity.Items.Count > 0)
        {
            if (int.Parse(ddlCity.SelectedValue) > 0)
            {
                Address address = new Address();
                AddressInfo adress = new AddressInfo();
                adress.CityId = int.Parse(ddlCity.SelectedValue);
                ddlRegion.DataSource = address.GetRegionTable(adress);
                ddlRegion.DataTextField = "name";
                ddlRegion.DataValueField = "id";
                ddlRegion.DataBind();
            }
        }
        ddlRegion.Items.Insert(0, new ListItem("地区", "0"));
    }

    /// <summary>
    /// Same pattern for zones under the selected region.
    /// </summary>
    public void zoneLoad()
    {
        ddlZone.Items.Clear();
        if (ddlRegion.Items.Count > 0)
        {
            if (int.Parse(ddlRegion.SelectedValue) > 0)
            {
                Address address = new Address();
                AddressInfo adress = new AddressInfo();
                adress.RegionId = int.Parse(ddlRegion.SelectedValue);
                ddlZone.DataSource = address.GetZoneTable(adress);
                ddlZone.DataTextField = "name";
                ddlZone.DataValueField = "id";
                ddlZone.DataBind();
            }
        }
        ddlZone.Items.Insert(0, new ListItem("片区", "0"));
    }
    /// <summary>
    /// Reloads all three lower levels in order. After cityLoad the city placeholder is selected, so
    /// regionLoad finds 0 and leaves only its placeholder, and zoneLoad does the same; a new
    /// province therefore resets city, region and zone.
    /// </summary>
    protected void ddlProvince_SelectedIndexChanged(object sender, EventArgs e)
    {
        cityLoad();
        regionLoad();
        zoneLoad();
    }
    protected void ddlCity_SelectedIndexChanged(object sender, EventArgs e)
    {
        regionLoad();
        zoneLoad();
    }
    protected void ddlRegion_SelectedIndexChanged(object sender, EventArgs e)
    {
        zoneLoad();
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        // A new search starts from the first page.
        PageNo = 1;
        dataBind();
        getsum();
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
                System.Globalization.CultureInfo myCItrad = new System.Globalization.CultureInfo("ZH-CN", true);
        System.IO.StringWriter tw = new System.IO.StringWriter(myCItrad);
        System.Web.UI.HtmlTextWriter hw = new System.Web.UI.HtmlTextWriter(tw);
        // Renders the currently bound rows as HTML into an in-memory writer; this forms the body
        // of the export.
        Repeater1.RenderControl(hw);

        string fileName = Server.UrlEncode("销售额日报表");
        DateTime dt = System.DateTime.Now;
        // The file name is the URL-encoded title followed by the current time to the minute.
        string fName = fileName + dt.ToString("yyyyMMddHHmm");
        string title = "销售额日报表";

        // Builds the summary from the selected filter texts, the dates with dashes removed
        // (yyyy-MM-dd becomes yyyyMMdd) and the totals already shown, so it reflects the last
        // getsum result.
        string query = "查询地区：" + ddlProvince.Items[ddlProvince.SelectedIndex].Text + "&nbsp;&nbsp;" + ddlCity.Items[ddlCity.SelectedIndex].Text + "&nbsp;&nbsp;"+
            ddlRegion.Items[ddlRegion.SelectedIndex].Text + "&nbsp;&nbsp;"+ ddlZone.Items[ddlZone.SelectedIndex].Text+
            "&nbsp;&nbsp;查询时间：" + tbStartDate.Text.Replace("-", "") + "-" + tbEndDate.Text.Replace("-", "") +
            "&nbsp;&nbsp;<br/>订单状态：" + ddlState.Items[ddlState.SelectedIndex].Text +
            "&nbsp;&nbsp;订单总笔数：" + lblTotalCount.InnerHtml + "&nbsp;&nbsp;订单总金额数：" + lblTotal.InnerText;



        String content = "<table><tr><td colspan='5' style='text-align:center;'>销售额日报表</td></tr><tr><td colspan='5'>" 
            + query + "</td></tr></table>";

        // The header table and the rendered rows go to Global.WriteExcel as one HTML string.
        Global.WriteExcel(fName, title, content + tw.ToString());
    }
}
