/*
 * Shows order statistics from GetIsMemberOrderStatisList for a date range, an order state and a
 * province, city, region and zone filter, with totals and an export. Page_Load checks login and
 * permission. On the first request it fills the province list, defaults the range to the current
 * month and calls dataBind. dataBind builds para from the controls, checks the dates, and binds
 * Repeater1 from table 0 and the total labels from table 1 of one DataSet. The four location lists
 * cascade: each SelectedIndexChanged handler reloads every lower level, from the top down.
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

public partial class Rest_statistics_IsUserStatis : System.Web.UI.Page
{
    /// <summary>
    /// Admin BLL
    /// </summary>
    private sydania.BLL.admin.AdminUser admin = new sydania.BLL.admin.AdminUser();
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
        validate.Rest_statistics_IsUserStatis_Page_Load<Rest_statistics_IsUserStatis>();

        // Only the visible panel depends on the permission result.
        if (!validate.Rest_statistics_IsUserStatis_Page_Load<Rest_statistics_IsUserStatis>())
        {
            this.divContent.Visible = false;
            this.divDemo.Visible = true;
        }
        else
        {
            this.divContent.Visible = true;
            this.divDemo.Visible = false;
        }


        if (!IsPostBack)
        {
            //默认查询本月的数据
            this.tbStartDate.Text = DateTime.Now.ToString("yyyy-MM") + "-01";
            // The defaults are set only on the first request and run from yyyy-MM-01 to today. On
            // postbacks the posted text is kept.
            this.tbEndDate.Text = DateTime.Now.ToString("yyyy-MM-dd");
            //绑定省
            ddlProvinceDatabind();
            //绑定数据
            dataBind();

        }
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
        // IsDay is always 0 here; the range comes from the two text boxes.
        para.IsDay = 0;

        //加上对城区等级进行搜索的条件
        para.CityId = Convert.ToInt32(this.ddlCity.SelectedValue);
        para.ProvinceId = Convert.ToInt32(this.ddlProvince.SelectedValue);
        para.RegionId = Convert.ToInt32(this.ddlRegion.SelectedValue);
        // ddlState.Value is parsed with int.Parse, so it must hold an integer.
        para.State = int.Parse(this.ddlState.Value);
        para.ZoneId = Convert.ToInt32(this.ddlZone.SelectedValue);

        try
        {
            // Empty fields, or a start after the end, are rejected. Unreadable text makes
            // DateTime.Parse throw, which reaches the catch with the same message.
            if (string.IsNullOrEmpty(this.tbStartDate.Text) || string.IsNullOrEmpty(this.tbEndDate.Text) || DateTime.Parse(this.tbStartDate.Text) > DateTime.Parse(this.tbEndDate.Text))
            {
                this.MessageShow("请选择正确的查询时间段！");
                // Returning here skips both the query and the binding on this request.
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

        // One call returns both the rows and the totals.
        DataSet dataSet = admin.GetIsMemberOrderStatisList(para);
        if (dataSet != null)
        {
            Repeater1.DataSource = dataSet.Tables[0];
            Repeater1.DataBind();
            if (dataSet.Tables[1] != null)
            {
                DataTable dt = dataSet.Tables[1];
                // Row 0 of table 1 holds the totals; a DBNull total shows as 0.00元.
                this.lblTotal.InnerHtml = (dt.Rows[0]["total"] == DBNull.Value ? 0m : Convert.ToDecimal(dt.Rows[0]["total"])).ToString("0.00") + "元";
                this.lblTotalCount.InnerHtml = dt.Rows[0]["totalcount"].ToString() + "笔";
            }
            else
            {
                this.lblTotal.InnerHtml = "0.00元";
                this.lblTotalCount.InnerHtml = "0笔";
            }
        }
    }
    /// <summary>
    /// 搜索按钮
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    public void Button1_Click(object sender, EventArgs e)
    {
        // There is no page number to reset; this page binds all rows at once.
        dataBind();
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
        // The placeholder with value "0" is inserted after binding, so it ends up first and is the
        // default selection.
        this.ddlProvince.Items.Insert(0, new ListItem("省", "0"));
    }
    /// <summary>
    /// 根据所选择的省 绑定市
    /// </summary>
    public void cityLoad()
    {
        // Clearing first means that a province with no cities, or the placeholder province, leaves
        // only the "城市" placeholder.
        ddlCity.Items.Clear();
        if (ddlProvince.Items.Count > 0)
        {
            // A value of 0 is the placeholder, so no cities are fetched.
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
        // Inserted last, this item sits at index 0 and becomes the selection, so regionLoad then
        // reads the city as 0.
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
        // Order matters: cityLoad resets the city to its placeholder, so regionLoad and zoneLoad
        // then see 0 and shrink to their own placeholders.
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
        // The same cascade, one level down.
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
    /// 导出按钮
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Button2_Click(object sender, EventArgs e)
    {
        CultureInfo myCItrad = new CultureInfo("ZH-CN", true);
        StringWriter stringWrite = new StringWriter(myCItrad);

        HtmlTextWriter htmlWrite = new HtmlTextWriter(stringWrite);

        // Renders the grid as it was bound on this request into a string for the export.
        Repeater1.RenderControl(htmlWrite);

        string fileName = Server.UrlEncode("会员与非会员消费分析") + DateTime.Now.ToString("yyyyMMddHHmm");
        string head = "会员与非会员消费分析";

        // Uses the displayed text of each selected item, placeholders included, and the two dates
        // with their dashes removed.
        string select = "查询地区：" + this.ddlProvince.Items[this.ddlProvince.SelectedIndex].Text + "&nbsp;&nbsp;" + this.ddlCity.Items[this.ddlCity.SelectedIndex].Text + "&nbsp;&nbsp;" + this.ddlRegion.Items[this.ddlRegion.SelectedIndex].Text + "&nbsp;&nbsp;" + this.ddlZone.Items[this.ddlZone.SelectedIndex].Text + "&nbsp;&nbsp;" + "查询时间：" + this.tbStartDate.Text.Replace("-", "") + "-" + this.tbEndDate.Text.Replace("-", "") + "&nbsp;&nbsp;" + "<br/>订单状态：" + this.ddlState.Items[this.ddlState.SelectedIndex].Text;

        select += "&nbsp;&nbsp;订单总笔数：" + this.lblTotalCount.InnerHtml + "&nbsp;&nbsp;订单总金额数：" + lblTotal.InnerText;

        // The header cells span six columns.
        string table = "<table><tr><td colspan='6' style='text-align:center;'>会员与非会员消费分析</td></tr><tr><td colspan='6'>" + select + "</td></tr></table>";

        // The header table and the grid HTML go to WriteExcel together, under the URL-encoded
        // title plus a yyyyMMddHHmm stamp.
        sydania.Utility.Global.WriteExcel(fileName, head, table + stringWrite.ToString());
    }
}
