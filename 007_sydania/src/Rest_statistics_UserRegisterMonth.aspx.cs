/*
 * Shows a paged monthly report of member registrations with order totals, filtered by area, month
 * range and order state, and exports it. Page_Load checks the login and the permission for the
 * content or demo panel, then on the first load fills the year/month and province lists and binds.
 * dataBind copies the filters and PageNo into para and calls admin.GetUserRegisterSatistics. Table
 * 0 of the result feeds Repeater1; the first row of table 1 supplies the labels and the pager's
 * TotalRecord. The dropdown handlers rebuild the lower area lists in order, each headed by a "0"
 * prompt.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;
using System.Globalization;
using sydania.BLL.admin;
using sydania.BLL;
using sydania.Model;
using GarnoLix;

public partial class Rest_statistics_UserRegisterMonth : System.Web.UI.Page
{
    AdminUser admin = new AdminUser();

    /// <summary>
    /// Starts at 1 on every request; PageControl_Click copies the pager's index here because
    /// dataBind reads PageNo, not the pager.
    /// </summary>
    public int PageNo = 1;
    private sydania.Model.admin.SalesStatisticsPara para = new sydania.Model.admin.SalesStatisticsPara();

    protected void Page_Load(object sender, EventArgs e)
    {
        sydaniaUser user = new sydaniaUser();
        user.checkLogin();//验证是否登录
        ValidateHelper VH = new ValidateHelper();
        VH.Rest_statistics_UserRegisterMonth_Page_Load<Rest_statistics_UserRegisterMonth>();
        if (VH.Rest_statistics_UserRegisterMonth_Page_Load<Rest_statistics_UserRegisterMonth>() == false)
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
            bindTime();
            ddlProvinceDatabind();
            dataBind();
        }
    }

    #region//绑定年月
    /// <summary>
    /// Years 2009 to 2040 inclusive, 32 entries, go into both year lists.
    /// </summary>
    private void bindTime()
    {
        for (int i = 2009; i < 2041; i++)
        {
            ddlStartYear.Items.Add(new ListItem(i.ToString(), i.ToString()));
            ddlEndYear.Items.Add(new ListItem(i.ToString(), i.ToString()));            
        }
        string strMon = "";
        // Months are zero-padded ("01" to "12") so that the PadLeft lookup of the current month
        // below finds them; month 7 matches "07".
        for (int j = 1; j < 13; j++)
        {
            if (j < 10)
                strMon = "0" + j.ToString();
            else
                strMon = j.ToString();
            ddlEndMonth.Items.Add(new ListItem(strMon, strMon));
            ddlStartMonth.Items.Add(new ListItem(strMon, strMon));
        }

        ddlStartMonth.SelectedIndex = ddlStartMonth.Items.IndexOf(ddlStartMonth.Items.FindByValue("01"));
        ddlEndMonth.SelectedIndex = ddlEndMonth.Items.IndexOf(ddlEndMonth.Items.FindByValue(DateTime.Now.Month.ToString().PadLeft(2,'0')));
        ddlStartYear.SelectedIndex = ddlStartYear.Items.IndexOf(ddlStartYear.Items.FindByValue(DateTime.Now.Year.ToString()));
        ddlEndYear.SelectedIndex = ddlEndYear.Items.IndexOf(ddlEndYear.Items.FindByValue(DateTime.Now.Year.ToString()));
    }
    #endregion

    private void ddlProvinceDatabind()//绑定省
    {
        Address Address = new Address();
        ddlProvince.DataSource = Address.GetProvinceTable();
        ddlProvince.DataValueField = "id";
        ddlProvince.DataTextField = "name";
        ddlProvince.DataBind();
        ddlProvince.Items.Insert(0, new ListItem("省", "0"));
    }
    /// <summary>
    /// Clears the list first, so the "0" prompt can be inserted unconditionally without making a
    /// duplicate.
    /// </summary>
    public void cityLoad()//绑定市
    {
        ddlCity.Items.Clear();
        if (ddlProvince.Items.Count > 0)
        {
            if (int.Parse(ddlProvince.SelectedValue) > 0)
            {
                Address Address = new Address();
                AddressInfo Model = new AddressInfo();
                Model.ProvinceId = int.Parse(ddlProvince.SelectedValue);
                ddlCity.DataSource = Address.GetCityTable(Model);
                ddlCity.DataTextField = "name";
                ddlCity.DataValueField = "id";
                ddlCity.DataBind();
            }
        }
        ddlCity.Items.Insert(0, new ListItem("城市", "0"));
    }
    public void regionLoad()//绑定地区
    {
        ddlRegion.Items.Clear();
        if (ddlCity.Items.Count > 0)
        {
            if (int.Parse(ddlCity.SelectedValue) > 0)
            {
                Address Address = new Address();
                AddressInfo Model = new AddressInfo();
                Model.CityId = int.Parse(ddlCity.SelectedValue);
                ddlRegion.DataSource = Address.GetRegionTable(Model);
                ddlRegion.DataTextField = "name";
                ddlRegion.DataValueField = "id";
                ddlRegion.DataBind();
            }
        }
        ddlRegion.Items.Insert(0, new ListItem("地区", "0"));
    }
    public void zoneLoad()//绑定片区
    {
        ddlZone.Items.Clear();
        if (ddlRegion.Items.Count > 0)
        {
            if (int.Parse(ddlRegion.SelectedValue) > 0)
            {
                Address Address = new Address();
                AddressInfo Model = new AddressInfo();
                Model.RegionId = int.Parse(ddlRegion.SelectedValue);
                ddlZone.DataSource = Address.GetZoneTable(Model);
                ddlZone.DataTextField = "name";
                ddlZone.DataValueField = "id";
                ddlZone.DataBind();
            }
        }
        ddlZone.Items.Insert(0, new ListItem("片区", "0"));
    }

    private void MessageShow(string mess)
    {
        this.Page.ClientScript.RegisterStartupScript(typeof(Page), "Startup", "<script language='javascript'>alert('" + mess + "！')</script>");
    }

    private void getsum()
    {

    }

    /// <summary>
    /// Reads every filter dropdown, so the area lists must already be filled; on first load each
    /// holds its "0" entry.
    /// </summary>
    private void dataBind()
    {
        para.IsDay = 1;
        para.PageIndex = PageNo;
        para.PageSize = MyPageControl1.PageSize;

        para.CityId = System.Convert.ToInt32(ddlCity.SelectedValue);
        para.ProvinceId = System.Convert.ToInt32(ddlProvince.SelectedValue);
        para.RegionId = System.Convert.ToInt32(ddlRegion.SelectedValue);
        para.State = int.Parse(ddlState.Value);
        para.ZoneId = System.Convert.ToInt32(ddlZone.SelectedValue);
        // Periods are sent as year and month joined by a hyphen, in yyyy-MM form, because the
        // month values are zero-padded.
        para.StartTime = ddlStartYear.SelectedValue + "-" + ddlStartMonth.SelectedValue;
        para.EndTime = ddlEndYear.SelectedValue + "-" + ddlEndMonth.SelectedValue;
        
        DataSet ds = admin.GetUserRegisterSatistics(para);
        if (ds != null)
        {
            Repeater1.DataSource = ds.Tables[0];
            Repeater1.DataBind();
            if(ds.Tables[0].Rows.Count==0)
                MyPageControl1.Visible = false;
            else
                MyPageControl1.Visible = true;

            // Totals come from the first row of the second result table; a null total is shown as
            // 0.00, and 1234.5 is shown as 1234.50元.
            DataTable dt = ds.Tables[1];
            if (dt != null)
            {
                lblUserCount.InnerHtml = dt.Rows[0]["usercount"].ToString();
                lblTotal.InnerHtml = (dt.Rows[0]["total"] == DBNull.Value ? 0m : Convert.ToDecimal(dt.Rows[0]["total"])).ToString("0.00") + "元";
                lblTotalCount.InnerHtml = dt.Rows[0]["totalcount"].ToString() + "笔";
            }
            else
            {
                lblUserCount.InnerHtml = "0个";
                lblTotal.InnerHtml = "0.00元";
                lblTotalCount.InnerHtml = "0笔";
            }
        }
        else
        {
            MyPageControl1.Visible = false;
        }

        // This runs only when ds is not null; otherwise the pager is simply hidden.
        if (ds != null)
            MyPageControl1.TotalRecord = int.Parse(ds.Tables[1].Rows[0]["TotalCount"].ToString());
        // Always set, even when the pager is hidden, so the pager keeps showing the page that was
        // just queried.
        MyPageControl1.CurrentPageIndex = PageNo;
        getsum();
    }
    public void PageControl_Click(object sender, EventArgs e)
    {
        PageNo = MyPageControl1.CurrentPageIndex;
        dataBind();
        getsum();
    }
    /// <summary>
    /// The order matters: each load reads the list above it, so after a province change the city
    /// falls back to its prompt, and the region and zone lists end up with only their prompts.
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


    /// <summary>
    /// A new search goes back to page 1, so changed filters don't land on a page beyond the new
    /// result.
    /// </summary>
    protected void Button1_Click(object sender, EventArgs e)
    {
        PageNo = 1;
        dataBind();
        getsum();
    }

    /// <summary>
    /// Exports Repeater1's current HTML under a title table built from the filters and the labels
    /// set by the last dataBind; the file name is the URL-encoded title plus a yyyyMMddHHmm
    /// timestamp.
    /// </summary>
    protected void Button2_Click(object sender, EventArgs e)
    {
        CultureInfo myCItrad = new CultureInfo("ZH-CN", true);
        StringWriter stringWrite = new StringWriter(myCItrad);
        HtmlTextWriter htmlWrite = new HtmlTextWriter(stringWrite);
        this.Repeater1.RenderControl(htmlWrite);
        String fileName = Server.UrlEncode(("会员注册量月报表").ToString());
        String fileNameXLS = fileName + DateTime.Now.ToString("yyyyMMddHHmm");
        string a1 = "会员注册量月报表";
        string a2 = "查询地区：" + ddlProvince.Items[ddlProvince.SelectedIndex].Text + "&nbsp;&nbsp;" + ddlCity.Items[ddlCity.SelectedIndex].Text + "&nbsp;&nbsp;" + ddlRegion.Items[ddlRegion.SelectedIndex].Text + "&nbsp;&nbsp;" + ddlZone.Items[ddlZone.SelectedIndex].Text + "&nbsp;&nbsp;查询时间：" + ddlStartYear.SelectedValue + ddlStartMonth.SelectedValue+"-"+ddlEndYear.SelectedValue+ddlEndMonth.SelectedValue+ "&nbsp;&nbsp;<br/>订单状态：" + ddlState.Items[ddlState.SelectedIndex].Text + "&nbsp;&nbsp;总会员注册量：" + lblUserCount.InnerHtml + "&nbsp;&nbsp;总订单笔数：" + lblTotalCount.InnerHtml + "&nbsp;&nbsp;总订单金额数：" + lblTotal.InnerHtml;
        string xlsTitle = "<table><tr><td colspan='6' style='text-align:center;'>会员注册量月报表</td></tr><tr><td colspan='6'>" + a2 + "</td></tr></table>";
        string outputStr = xlsTitle + stringWrite.ToString();
        sydania.Utility.Global.WriteExcel(fileNameXLS, a1, outputStr);
    }
}
