/*
 * Builds a report of orders grouped by requested delivery time for a chosen province, city, region
 * and zone, date range and order state. On first load, Page_Load fills the cascading location
 * lists and default dates. GVDataBind then queries the report, keeps the table in ViewState and
 * binds GridView1, and GridView1PreRender fills each row's average and share cells. Sorting
 * rebinds a DataView over the saved table and reruns GridView1PreRender. GridView1_PreRender
 * totals counts and amounts into the Mess and MMess labels, which the Excel export reads.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using sydania.Utility;

using GarnoLix;

public partial class Rest_statistics_SendOrdersTimeStatis : System.Web.UI.Page
{
    /// <summary>
    /// Used by bind on each sort. Its Table is reassigned from ViewState every time, so it keeps
    /// nothing between requests.
    /// </summary>
    DataView view = new DataView();
    /// <summary>
    /// Runs the delivery-time query and formats the share column through ToPercent.
    /// </summary>
    sydania.BLL.admin.AdminReport ar = new sydania.BLL.admin.AdminReport();
    sydania.BLL.SydaniaClass dc = new sydania.BLL.SydaniaClass();
    /// <summary>
    /// Left empty so Button2_Click can call RenderControl on the grid by itself without ASP.NET's
    /// check that server controls sit inside a server form.
    /// </summary>
    public override void VerifyRenderingInServerForm(Control control)
    {

    }
    protected void Page_Load(object sender, EventArgs e)
    {
        sydania.BLL.sydaniaUser bll_user = new sydania.BLL.sydaniaUser();
        bll_user.checkLogin();

        ValidateHelper test_valiate = new ValidateHelper();
        test_valiate.Rest_statistics_SendOrdersTimeStatis_Page_Load<Rest_statistics_SendOrdersTimeStatis>();
        // The validation result picks which panel shows: divContent with the report when it
        // passes, divDemo otherwise.
        if (!test_valiate.Rest_statistics_SendOrdersTimeStatis_Page_Load<Rest_statistics_SendOrdersTimeStatis>())
        {
            divContent.Visible = false;
            divDemo.Visible = true;
        }
        else
        {
            divContent.Visible = true;
            divDemo.Visible = false;
        }

        sydania.BLL.admin.AdminUser bll_admin_user = new sydania.BLL.admin.AdminUser();

        if (!IsPostBack)
        {
            // Sign is the sort-direction toggle read by GridView1_Sorting. It must exist before
            // any sort postback, so it is seeded on first load.
            this.ViewState["Sign"] = false;
            DataLoad();
        }
    }
    private void DataLoad()
    {
        // The province list must be bound before cityLoad, which reads ddlProvince.SelectedValue
        // and cascades down to regions and zones.
        ddlProvinceDatabind();
        cityLoad();

        // The default range runs from the first of the current month to today. The month is not
        // zero-padded (month 3 gives year-3-01), which DateTime.Parse still reads.
        tbStartDate.Text = DateTime.Now.Year.ToString() + "-" + DateTime.Now.Month.ToString() + "-01";
        tbEndDate.Text = DateTime.Now.ToString("yyyy-MM-dd");

        //默认绑定数据            
        GVDataBind();
    }

    protected void BTStatis_Click(object sender, EventArgs e)
    {
        GVDataBind();
    }
    protected void GVDataBind()
    {
        DateTime sDate;
        // An empty start date falls back to the fixed date below. An unparsable one alerts and
        // returns before any query, leaving the grid as it was.
        if (!Global.IsNullorEmpty(tbStartDate.Text))
        {
            try
            {
                sDate = DateTime.Parse(tbStartDate.Text.Trim().ToString());
            }
            catch
            {
                Global.AlertMessage("开始日期无效！");
                return;
            }
        }
        else
        {
            sDate = DateTime.Parse("2002-1-1");
        }
        DateTime eDate;
        if (!Global.IsNullorEmpty(tbEndDate.Text))
        {
            try
            {
                eDate = DateTime.Parse(tbEndDate.Text.Trim().ToString());
                // Moves the end to the start of the following day, so times during the chosen end
                // day fall before eDate. For example, an end date of the 10th becomes midnight at
                // the start of the 11th.
                eDate = eDate.AddDays(1);
            }
            catch
            {
                Global.AlertMessage("结束日期无效！");
                return;
            }
        }
        else
        {
            eDate = DateTime.Today.AddDays(1);
        }

        sydania.BLL.admin.AdminUser bll_admin_user = new sydania.BLL.admin.AdminUser();
        // Both the raw start text and the shifted end date must pass CertiDateScope. Otherwise the
        // query is skipped and only an alert is shown.
        if (!bll_admin_user.CertiDateScope(tbStartDate.Text) || !bll_admin_user.CertiDateScope(eDate.ToShortDateString()))
        {
            Global.AlertMessage("日期超出范围！");
        }
        else
        {
            int state = Convert.ToInt32(ddlState.Value);
            DataTable dt = new DataTable();
            try
            {

                dt = ar.SendOrdersTimeStatis(ddlProvince.SelectedValue, ddlCity.SelectedValue, ddlRegion.SelectedValue, ddlZone.SelectedValue, sDate, eDate, state);
                // The table is kept in ViewState because sorting postbacks rebuild the grid from
                // it through bind instead of querying again.
                this.ViewState["DataSource"] = dt;
                GridView1.DataSource = dt;
                GridView1.DataBind();

                //该代码主要解决DateTable为空时还显示一行
                int temp = dt.Rows.Count;
                // When the query finds nothing, the grid may show one row whose second cell is
                // "&nbsp;". Averages and shares are skipped for that row.
                if (temp == 1 && GridView1.Rows[0].Cells[1].Text.Trim().ToString() == "&nbsp;")
                {
                }
                else
                {
                    // Averages and shares can only be filled after DataBind, because they are
                    // computed from the bound cell text.
                    GridView1PreRender();
                }

            }
            catch (Exception ex)
            {
                // Any failure in the query or binding writes the exception message as the response
                // and ends it.
                Response.Write(ex.Message);
                Response.End();
            }

        }

    }
    /// <summary>
    /// Works from rendered cell text: cell 2 is the order count and cell 3 the amount. It writes
    /// the per-order average into cell 4 and the row's share of the grid-wide amount into cell 5. A
    /// first pass sums cell 3 over all rows so the second pass can divide by it. Empty cells and
    /// cells showing "&amp;nbsp;" are skipped.
    /// </summary>
    private void GridView1PreRender()
    {
        float total = 0; //全部金额
        foreach (GridViewRow gvr in this.GridView1.Rows)
        {
            if (!Global.IsNullorEmpty(gvr.Cells[3].Text) && gvr.Cells[3].Text.Trim().ToString() != "&nbsp;")
            {
                total += float.Parse(gvr.Cells[3].Text.Trim().ToString());
            }
        }
        //通过上面的计算把点单平均和比例项计算出来        
        foreach (GridViewRow gvr in this.GridView1.Rows)
        {
            if (!Global.IsNullorEmpty(gvr.Cells[2].Text) && gvr.Cells[2].Text.Trim().ToString() != "&nbsp;")
            {
                try
                {
                    // For example, count 4 and amount 100 give 25.00. A parse failure in either
                    // cell blanks the average.
                    int c = int.Parse(gvr.Cells[2].Text.Trim().ToString());
                    float m = float.Parse(gvr.Cells[3].Text.Trim().ToString());
                    gvr.Cells[4].Text = (m / c).ToString("0.00");
                }
                catch
                {
                    gvr.Cells[4].Text = string.Empty;
                }
            }
            if (!Global.IsNullorEmpty(gvr.Cells[3].Text) && gvr.Cells[3].Text.Trim().ToString() != "&nbsp;")
            {
                try
                {
                    float m = float.Parse(gvr.Cells[3].Text.Trim().ToString());
                    // The share goes to ToPercent as a text fraction. With amounts 100 and 300 in
                    // two rows, total is 400 and the first row passes 0.25.
                    gvr.Cells[5].Text = ar.ToPercent((m / total).ToString());
                }
                catch
                {
                    gvr.Cells[5].Text = string.Empty;
                }
            }
        }
    }
    /// <summary>
    /// Adds the count and amount cells of every row whose second cell is not "&amp;nbsp;", ignoring
    /// cells that fail to parse. It shows the totals in Mess with 笔 and in MMess with 元 to two
    /// decimals. Button2_Click copies these label texts into the export header.
    /// </summary>
    protected void GridView1_PreRender(object sender, EventArgs e)
    {
        int count = 0;
        float total = 0;
        foreach (GridViewRow gvr in this.GridView1.Rows)
        {
            if (gvr.Cells[1].Text.Trim().ToString() != "&nbsp;")
            {
                try
                {
                    count += int.Parse(gvr.Cells[2].Text.Trim());
                }
                catch { }
                try
                {
                    total += float.Parse(gvr.Cells[3].Text.Trim());
                }
                catch { }
            }
        }
        Mess.Text = count.ToString() + "笔";
        MMess.Text = total.ToString("0.00") + "元";
    }
    /// <summary>
    /// Alternates direction on each click using the single Sign flag shared by both sortable
    /// columns, and strips arrows from the other column's header. Traced from Sign false: ↓ is
    /// appended and Sign set true, then the later check finds ↓, flips it to ↑ and sorts ascending.
    /// The next click appends ↑, sets Sign false, then flips it to ↓ and sorts descending. Because
    /// Sign is shared, switching columns continues the alternation rather than restarting it.
    /// </summary>
    protected void GridView1_Sorting(object sender, GridViewSortEventArgs e)
    {
        //e.SortExpression是排序所依据的列，在SortExpression属性中指定。
        //实现升降循环
        if (e.SortExpression == "OrderMoney")
        {
            if (this.ViewState["Sign"].Equals(false))
            {
                GridView1.Columns[3].HeaderText = GridView1.Columns[3].HeaderText.Replace("↑", "").Replace("↓", "");
                GridView1.Columns[3].HeaderText = GridView1.Columns[3].HeaderText + "↓";
                this.ViewState["Sign"] = true;
            }
            else
            {
                GridView1.Columns[3].HeaderText = GridView1.Columns[3].HeaderText.Replace("↑", "").Replace("↓", "");
                GridView1.Columns[3].HeaderText = GridView1.Columns[3].HeaderText + "↑";
                this.ViewState["Sign"] = false;
            }
            GridView1.Columns[2].HeaderText = GridView1.Columns[2].HeaderText.Replace("↑", "").Replace("↓", "");

            if (GridView1.Columns[3].HeaderText.IndexOf("↑") == -1 && GridView1.Columns[3].HeaderText.IndexOf("↓") == -1)
            {
                GridView1.Columns[3].HeaderText = GridView1.Columns[3].HeaderText + "↓";
                bind("OrderMoney", "DESC");
                return;
            }
            else
            {
                if (GridView1.Columns[3].HeaderText.IndexOf("↑") != -1)
                {
                    GridView1.Columns[3].HeaderText = GridView1.Columns[3].HeaderText.Replace("↑", "↓");
                    bind("OrderMoney", "DESC");
                }
                else
                {
                    GridView1.Columns[3].HeaderText = GridView1.Columns[3].HeaderText.Replace("↓", "↑");
                    bind("OrderMoney", "ASC");
                }

            }

        }
        else
        {
            // Every sort expression other than OrderMoney is handled as the order-count column,
            // cell 2.
            if (this.ViewState["Sign"].Equals(false))
            {
                GridView1.Columns[2].HeaderText = GridView1.Columns[2].HeaderText.Replace("↑", "").Replace("↓", "");
                GridView1.Columns[2].HeaderText = GridView1.Columns[2].HeaderText + "↓";
                this.ViewState["Sign"] = true;
            }
            else
            {
                GridView1.Columns[2].HeaderText = GridView1.Columns[2].HeaderText.Replace("↑", "").Replace("↓", "");
                GridView1.Columns[2].HeaderText = GridView1.Columns[2].HeaderText + "↑";
                this.ViewState["Sign"] = false;
            }
            GridView1.Columns[3].HeaderText = GridView1.Columns[3].HeaderText.Replace("↑", "").Replace("↓", "");

            if (GridView1.Columns[2].HeaderText.IndexOf("↑") == -1 && GridView1.Columns[2].HeaderText.IndexOf("↓") == -1)
            {
                GridView1.Columns[2].HeaderText = GridView1.Columns[2].HeaderText + "↓";
                bind("OrderCount", "DESC");
                return;
            }
            else
            {
                if (GridView1.Columns[2].HeaderText.IndexOf("↑") != -1)
                {
                    GridView1.Columns[2].HeaderText = GridView1.Columns[2].HeaderText.Replace("↑", "↓");
                    bind("OrderCount", "DESC");
                }
                else
                {
                    GridView1.Columns[2].HeaderText = GridView1.Columns[2].HeaderText.Replace("↓", "↑");
                    bind("OrderCount", "ASC");
                }
            }
        }
        // Rebinding rebuilds the rows from the sorted view, so the average and share cells are
        // computed again here.
        GridView1PreRender();
    }
    /// <summary>
    /// Sorts the table GVDataBind saved in ViewState. ColName must be a column of that table and
    /// SortRule ASC or DESC; the two are joined into the DataView sort string.
    /// </summary>
    protected void bind(string ColName, string SortRule)
    {
        view.Table = (DataTable)this.ViewState["DataSource"];
        view.Sort = ColName + "  " + SortRule;
        GridView1.DataSource = view;
        GridView1.DataBind();
    }
    private void ddlProvinceDatabind()
    {
        sydania.BLL.Address bll = new sydania.BLL.Address();
        ddlProvince.DataSource = bll.GetProvinceTable();
        ddlProvince.DataValueField = "id";
        ddlProvince.DataTextField = "name";
        ddlProvince.DataBind();
        // The placeholder with value 0 stands for no province; cityLoad and
        // ddlProvince_SelectedIndexChanged test for this value.
        ddlProvince.Items.Insert(0, new ListItem("省", "0"));
    }
    /// <summary>
    /// Reloads cities only when a province above 0 is selected, so list values must parse as
    /// integers. Afterwards a value-0 placeholder is added at the top only if no such item exists,
    /// and regionLoad continues the cascade.
    /// </summary>
    public void cityLoad()
    {
        //加载省以后，如果加载成功，加载城市信息
        if (ddlProvince.Items.Count > 0)
        {
            if (int.Parse(ddlProvince.SelectedValue) > 0)
            {
                sydania.BLL.Address bll = new sydania.BLL.Address();
                sydania.Model.AddressInfo model = new sydania.Model.AddressInfo();
                model.ProvinceId = int.Parse(ddlProvince.SelectedValue);
                ddlCity.DataSource = bll.GetCityTable(model);
                ddlCity.DataTextField = "name";
                ddlCity.DataValueField = "id";
                ddlCity.DataBind();


            }
        }
        int have = 0;

        for (int i = 0; i <= ddlCity.Items.Count - 1; i++)
        {
            if (ddlCity.Items[i].Value == "0")
            {
                have++;
                break;
            }

        }
        if (have == 0)
        {
            ddlCity.Items.Insert(0, new ListItem("城市", "0"));

        }
        regionLoad();

    }

    /// <summary>
    /// Binds regions for a selected city, and empties the list when the city is the placeholder or
    /// the lookup returns null. A value-0 item is then ensured and selected, so zoneLoad, called
    /// last, sees region 0 and reduces the zone list to its placeholder.
    /// </summary>
    public void regionLoad()
    {
        //加载城市以后，如果加载成功，加载地区信息
        if (ddlCity.Items.Count > 0)
        {
            DataTable dt = new DataTable();

            if (int.Parse(ddlCity.SelectedValue) > 0)
            {
                sydania.BLL.Address bll = new sydania.BLL.Address();
                sydania.Model.AddressInfo model = new sydania.Model.AddressInfo();
                model.CityId = int.Parse(ddlCity.SelectedValue);
                dt = bll.GetRegionTable(model);
                if (dt != null)
                {
                    ddlRegion.DataSource = dt;
                    ddlRegion.DataTextField = "name";
                    ddlRegion.DataValueField = "id";
                    ddlRegion.DataBind();
                }
            }
            if (dt == null || ddlCity.SelectedValue == "0")
            {
                ddlRegion.Items.Clear();
            }

            //加载地区信息以后判断之前后台是否有地区为全部的选项，如果没有，就手工添加
            int have = 0;

            for (int i = 0; i <= ddlRegion.Items.Count - 1; i++)
            {
                if (ddlRegion.Items[i].Value == "0")
                {
                    have++;
                    break;
                }

            }
            if (have == 0)
            {
                ddlRegion.Items.Insert(0, new ListItem("地区", "0"));

            }
            ddlRegion.SelectedValue = "0";
        }
        zoneLoad();

    }
    /// <summary>
    /// Same pattern one level down: zones are bound for a selected region, cleared for the
    /// placeholder or a null lookup, and a selected value-0 item is ensured.
    /// </summary>
    public void zoneLoad()
    {
        //加载地区以后，如果加载成功，加载片区信息
        if (ddlRegion.Items.Count > 0)
        {
            DataTable dt = new DataTable();

            if (int.Parse(ddlRegion.SelectedValue) > 0)
            {
                sydania.BLL.Address bll = new sydania.BLL.Address();
                sydania.Model.AddressInfo model = new sydania.Model.AddressInfo();
                model.RegionId = int.Parse(ddlRegion.SelectedValue);
                dt = bll.GetZoneTable(model);
                if (dt != null)
                {
                    ddlZone.DataSource = dt;
                    ddlZone.DataTextField = "name";
                    ddlZone.DataValueField = "id";
                    ddlZone.DataBind();
                }
            }
            if (dt == null || ddlRegion.SelectedValue == "0")
            {
                ddlZone.Items.Clear();
            }

            //加载片区信息以后判断之前后台是否有片区为全部的选项，如果没有，就手工添加
            int have = 0;

            for (int i = 0; i <= ddlZone.Items.Count - 1; i++)
            {
                if (ddlZone.Items[i].Value == "0")
                {
                    have++;
                    break;
                }

            }
            if (have == 0)
            {
                ddlZone.Items.Insert(0, new ListItem("片区", "0"));

            }
            ddlZone.SelectedValue = "0";
        }

    }

    /// <summary>
    /// The province placeholder resets all three lower lists to just their placeholders without
    /// lookups. Any other province reloads the cascade starting from cities.
    /// </summary>
    protected void ddlProvince_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (ddlProvince.SelectedValue == "0")
        {
            ddlCity.Items.Clear();
            ddlRegion.Items.Clear();
            ddlZone.Items.Clear();
            ddlCity.Items.Insert(0, new ListItem("城市", "0"));
            ddlRegion.Items.Insert(0, new ListItem("地区", "0"));
            ddlZone.Items.Insert(0, new ListItem("片区", "0"));
        }
        else
        {
            cityLoad();
        }


    }
    protected void ddlCity_SelectedIndexChanged(object sender, EventArgs e)
    {
        regionLoad();

    }
    protected void ddlRegion_SelectedIndexChanged(object sender, EventArgs e)
    {
        zoneLoad();
    }

    //导出
    protected void Button2_Click(object sender, EventArgs e)
    {
        // The grid is rendered to HTML through a zh-CN writer and prefixed with a two-row title
        // table before Global.WriteExcel receives it.
        System.Globalization.CultureInfo myCItrad = new System.Globalization.CultureInfo("ZH-CN", true);
        System.IO.StringWriter oStringWriter = new System.IO.StringWriter(myCItrad);
        HtmlTextWriter oHtmlTextWriter = new HtmlTextWriter(oStringWriter);
        GridView1.RenderControl(oHtmlTextWriter);
        // The file name is the URL-encoded report title plus a yyyyMMddHHmm timestamp.
        string filename = Server.UrlEncode("会员要求送餐时间分析");
        string fileName = filename + System.DateTime.Now.ToString("yyyyMMddHHmm");
        string titleType = "会员要求送餐时间分析";
        // The header text uses the selected texts of the four location lists and the state list,
        // the dates with dashes dropped, and the totals already in Mess and MMess.
        string option = "查询地区：" + ddlProvince.Items[ddlProvince.SelectedIndex].Text + "&nbsp;&nbsp;" + ddlCity.Items[ddlCity.SelectedIndex].Text + "&nbsp;&nbsp;" + ddlRegion.Items[ddlRegion.SelectedIndex].Text + "&nbsp;&nbsp;" + ddlZone.Items[ddlZone.SelectedIndex].Text + "&nbsp;&nbsp;查询时间：" + tbStartDate.Text.Replace("-", "") + "-" + tbEndDate.Text.Replace("-", "") + "&nbsp;&nbsp;<br/>订单状态：" + ddlState.Items[ddlState.SelectedIndex].Text + "&nbsp;&nbsp;订单总笔数：" + Mess.Text + "&nbsp;&nbsp;订单总金额数：" + MMess.Text;
        // The title cells span six columns, the same count as the grid cell indexes 0 to 5 used on
        // this page.
        string title = "<table><tr><td colspan='6' style='text-align:center;'>会员要求送餐时间分析</td></tr><tr><td colspan='6'>" + option + "</td></tr></table>";
        Global.WriteExcel(fileName, titleType, title + oStringWriter.ToString());

    }
}
