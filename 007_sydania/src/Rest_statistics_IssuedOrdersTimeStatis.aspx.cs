/*
 * Shows order statistics for a chosen date range and province/city/region/zone filter, and exports
 * them as a spreadsheet. Page_Load checks the login and a ValidateHelper permission that chooses
 * between the content and demo panels. On the first load it fills the area dropdowns, sets the
 * dates to the first of this month through today, and binds the grid. GVDataBind queries
 * ar.IssuedOrdersTimeStatis and keeps the table in ViewState["DataSource"]. Sorting re-sorts that
 * cached table through bind, and GridView1PreRender refills the derived cells 4 and 5 after each
 * bind. Button2_Click renders the grid with a title table into the export.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.IO;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Globalization;
using sydania.BLL;
using sydania.BLL.admin;
using sydania.Model;
using sydania.Utility;
using GarnoLix;

public partial class Rest_statistics_IssuedOrdersTimeStatis : System.Web.UI.Page
{
    /// <summary>
    /// Reused by bind to sort the cached table; a new page instance is created on every request, so
    /// nothing carries over between postbacks except through ViewState.
    /// </summary>
    DataView view = new DataView();
    AdminReport ar = new AdminReport();
    SydaniaClass dc = new SydaniaClass();

    /// <summary>
    /// The empty override stops ASP.NET from throwing when Button2_Click calls
    /// GridView1.RenderControl outside the page's server form.
    /// </summary>
    public override void VerifyRenderingInServerForm(Control control) { }

    protected void Page_Load(object sender, EventArgs e)
    {
        sydaniaUser user = new sydaniaUser();
        user.checkLogin();//验证是否登录
        AdminUser BLL = new AdminUser();//实例化AdminUser
        ValidateHelper VH = new ValidateHelper();
        VH.Rest_statistics_IssuedOrdersTimeStatis_Page_Load<Rest_statistics_IssuedOrdersTimeStatis>();
        // Only panel visibility depends on this check; the rest of Page_Load runs either way, so
        // the grid is still bound when the demo panel is shown.
        if (VH.Rest_statistics_IssuedOrdersTimeStatis_Page_Load<Rest_statistics_IssuedOrdersTimeStatis>() == false)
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
            DataLoad();
            // Must be set before any sort postback, because GridView1_Sorting reads
            // ViewState["Sign"] with Equals and expects a boolean to be stored there.
            this.ViewState["Sign"] = false;
        }
    }

    private void DataLoad()
    {
        ddlProvinceDatabind();
        cityLoad();
        // The month is not zero-padded, so month 3 gives text ending in -3-01; DateTime.Parse in
        // GVDataBind still accepts this.
        tbStartDate.Text = System.DateTime.Now.Year.ToString() + "-" + System.DateTime.Now.Month.ToString() + "-01";
        tbEndDate.Text = System.DateTime.Now.ToString("yyyy-MM-dd");
        GVDataBind();
    }
    protected void BTStatis_Click(object sender, EventArgs e)
    {
        GVDataBind();
    }
    protected void GVDataBind()
    {
        DateTime StartTime;
        // A blank start box falls back to a fixed early date rather than failing, so the range is
        // effectively open at the start.
        if (Global.IsNullorEmpty(tbStartDate.Text))
        {
            StartTime = DateTime.Parse("2002-1-1");
        }
        else
        {
            try
            {
                StartTime = DateTime.Parse(tbStartDate.Text.Trim().ToString());
            }
            catch
            {
                Global.AlertMessage("开始日期无效！");
                return;
            }
        }
        DateTime EndTime;
        if (Global.IsNullorEmpty(tbEndDate.Text))
        {
            // A blank end box becomes tomorrow. In both branches EndTime points to the start of
            // the day after the chosen end day, which keeps the whole end day inside the range.
            EndTime = DateTime.Today.AddDays(1);
        }
        else
        {
            try
            {
                EndTime = DateTime.Parse(tbEndDate.Text.Trim().ToString());
                EndTime = EndTime.AddDays(1);
            }
            catch
            {
                Global.AlertMessage("结束日期无效！");
                return;
            }
        }
        AdminUser BLL = new AdminUser();
        // The start is checked as the raw box text and the end as the shifted date formatted by
        // ToShortDateString, which follows the server culture; failing either check stops the
        // query with an alert.
        if (!BLL.CertiDateScope(tbStartDate.Text) || !BLL.CertiDateScope(EndTime.ToShortDateString()))
        {
            Global.AlertMessage("日期超出范围！");
            return;
        }
        int States = Convert.ToInt32(ddlState.Value);
        try
        {
            DataTable dtbOrder = new DataTable();
            dtbOrder = ar.IssuedOrdersTimeStatis(ddlProvince.SelectedValue, ddlCity.SelectedValue, ddlRegion.SelectedValue, ddlZone.SelectedValue, StartTime, EndTime, States);
            // Cached so that sorting can reorder rows through a DataView without running the query
            // again.
            this.ViewState["DataSource"] = dtbOrder;
            GridView1.DataSource = dtbOrder;
            GridView1.DataBind();
            int RowCount = dtbOrder.Rows.Count;
            // A single row whose cell 1 renders as &nbsp; (how GridView shows an empty value) is
            // taken as "no data", and the per-row calculations are skipped.
            if (RowCount == 1 && GridView1.Rows[0].Cells[1].Text.Trim().ToString() == "&nbsp;")
            {
                return;
            }
            else
            {
                GridView1PreRender();
                return;
            }
        }
        catch (Exception Err)
        {
            // Any query or binding error is written as raw text, and Response.End stops the rest
            // of the page.
            Response.Write(Err.Message);
            Response.End();
        }
    }
    /// <summary>
    /// Fills cell 4 with amount per order (cell 3 / cell 2) and cell 5 with each row's share of the
    /// column-3 total. It reads the rendered cell text, so it must run after DataBind. Example:
    /// counts 3 and 2 with amounts 300 and 100 give a sum of 400, averages 100.00 and 50.00, and
    /// shares 0.75 and 0.25, which are passed to ar.ToPercent.
    /// </summary>
    private void GridView1PreRender()
    {
        float sum = 0;
        // The total is gathered in a first pass, because every row's share needs the full sum
        // before any row is written.
        foreach (GridViewRow gr in GridView1.Rows)
        {
            if (!Global.IsNullorEmpty(gr.Cells[3].Text) && gr.Cells[3].Text.Trim().ToString() != "&nbsp;")
            {
                sum = sum + float.Parse(gr.Cells[3].Text.Trim().ToString());
            }
        }
        foreach (GridViewRow gr in GridView1.Rows)
        {

            if (!Global.IsNullorEmpty(gr.Cells[2].Text) && gr.Cells[2].Text.Trim().ToString() != "&nbsp;")
            {
                try
                {
                    int OrderCount = int.Parse(gr.Cells[2].Text.Trim().ToString());
                    float OrderMoneys = float.Parse(gr.Cells[3].Text.Trim().ToString());
                    // The division is done in float, so a zero count does not throw; only a parse
                    // failure reaches the catch and blanks the cell.
                    gr.Cells[4].Text = (OrderMoneys / OrderCount).ToString("0.00");
                }
                catch
                {
                    gr.Cells[4].Text = string.Empty;
                }
            }
            if (!Global.IsNullorEmpty(gr.Cells[3].Text) && gr.Cells[3].Text.Trim().ToString() != "&nbsp;")
            {
                try
                {
                    float OrderMoneys = float.Parse(gr.Cells[3].Text.Trim().ToString());
                    gr.Cells[5].Text = ar.ToPercent((OrderMoneys / sum).ToString());
                }
                catch
                {
                    gr.Cells[5].Text = string.Empty;
                }
            }
        }
    }

    /// <summary>
    /// Totals cell 2 (order count) and cell 3 (amount) over rows whose cell 1 is not blank. Cells
    /// that fail to parse are skipped silently. With counts 3 and 2 and amounts 300 and 100, the
    /// labels read 5笔 and 400.00元.
    /// </summary>
    protected void GridView1_PreRender(object sender, EventArgs e)
    {
        int OrderCount = 0;
        float OrderMoneys = 0;
        foreach (GridViewRow gr in GridView1.Rows)
        {
            if (gr.Cells[1].Text.Trim().ToString() != "&nbsp;")
            {
                try { OrderCount = OrderCount + int.Parse(gr.Cells[2].Text.Trim()); }
                catch { }
                try { OrderMoneys = OrderMoneys + float.Parse(gr.Cells[3].Text.Trim()); }
                catch { }
            }
        }
        Mess.Text = OrderCount.ToString() + "笔";
        MMess.Text = OrderMoneys.ToString("0.00") + "元";
    }

    /// <summary>
    /// ViewState["Sign"] is one flag shared by both sortable columns. The first block puts an arrow
    /// on the header, and the second block flips that arrow and binds the opposite order. From Sign
    /// false, the header gets ↓, then is flipped to ↑ and bound ASC; the next click gets ↑, is
    /// flipped to ↓ and bound DESC. Because the flag is shared, switching columns continues the
    /// alternation instead of restarting it.
    /// </summary>
    protected void GridView1_Sorting(object sender, GridViewSortEventArgs e)
    {
        if (e.SortExpression == "OrderMoney")
        {
            if (this.ViewState["Sign"].Equals(false))
            {
                GridView1.Columns[3].HeaderText = this.GridView1.Columns[3].HeaderText.Replace("↑", "").Replace("↓", ""); 
                GridView1.Columns[3].HeaderText = GridView1.Columns[3].HeaderText + "↓";
                this.ViewState["Sign"] = true;
            }
            else
            {
                GridView1.Columns[3].HeaderText = this.GridView1.Columns[3].HeaderText.Replace("↑", "").Replace("↓", "");   
                GridView1.Columns[3].HeaderText = GridView1.Columns[3].HeaderText + "↑";
                this.ViewState["Sign"] = false;
            }         
            // Removes any arrow from the order-count header, so only the column being sorted shows
            // a direction.
            GridView1.Columns[2].HeaderText = this.GridView1.Columns[2].HeaderText.Replace("↑", "").Replace("↓", "");
            if (GridView1.Columns[3].HeaderText.IndexOf("↑") == -1 && GridView1.Columns[3].HeaderText.IndexOf("↓") == -1)
            {
                GridView1.Columns[3].HeaderText = GridView1.Columns[3].HeaderText + "↓";
                bind("OrderMoney", "DESC");
                return;
            }
            else if (GridView1.Columns[3].HeaderText.IndexOf("↑") != -1)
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
        else
        {
            if (this.ViewState["Sign"].Equals(false))
            {
                GridView1.Columns[2].HeaderText = this.GridView1.Columns[2].HeaderText.Replace("↑", "").Replace("↓", ""); 
                GridView1.Columns[2].HeaderText = GridView1.Columns[2].HeaderText + "↓";
                this.ViewState["Sign"] = true;
            }
            else
            {
                GridView1.Columns[2].HeaderText = this.GridView1.Columns[2].HeaderText.Replace("↑", "").Replace("↓", ""); 
                GridView1.Columns[2].HeaderText = GridView1.Columns[2].HeaderText + "↑";
                this.ViewState["Sign"] = false;
            }
            // Removes any arrow from the amount header, so only the order-count column shows a
            // direction.
            GridView1.Columns[3].HeaderText = this.GridView1.Columns[3].HeaderText.Replace("↑", "").Replace("↓", "");
            if (GridView1.Columns[2].HeaderText.IndexOf("↑") == -1 && GridView1.Columns[2].HeaderText.IndexOf("↓") == -1)
            {
                GridView1.Columns[2].HeaderText = GridView1.Columns[2].HeaderText + "↓";
                bind("OrderCount", "DESC");
                return;
            }
            else if (GridView1.Columns[2].HeaderText.IndexOf("↑") != -1)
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
        // Rebinding replaces every cell's text, so the average and share cells must be recomputed
        // here.
        GridView1PreRender();
    }
    /// <summary>
    /// Needs ViewState["DataSource"], which is set only by GVDataBind. ColName must be a column of
    /// that table, and SortRule is ASC or DESC.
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
        Address Address = new Address();
        ddlProvince.DataSource = Address.GetProvinceTable();
        ddlProvince.DataValueField = "id";
        ddlProvince.DataTextField = "name";
        ddlProvince.DataBind();
        // Value "0" marks the "no province" prompt; cityLoad loads no cities while it is selected.
        ddlProvince.Items.Insert(0, new ListItem("省", "0"));
    }
    /// <summary>
    /// Loads cities only when a real province is chosen, makes sure a single "0" city prompt
    /// exists, then cascades into regionLoad. On the first load the province is "0", so the city
    /// list holds only the prompt.
    /// </summary>
    public void cityLoad()
    {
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

        int selectIndexCount = 0;
        // DataBind replaces all items and drops the prompt, while a call without rebinding keeps
        // it; this scan avoids a second "0" prompt in the second case.
        for (int i = 0; i <= ddlCity.Items.Count - 1; i++)
        {
            if (ddlCity.Items[i].Value == "0")
            {
                selectIndexCount++;
                break;
            }
        }
        if (selectIndexCount == 0)
        {
            ddlCity.Items.Insert(0, new ListItem("城市", "0"));
        }


        regionLoad();
    }
    public void regionLoad()
    {
        if (ddlCity.Items.Count > 0)
        {
            DataTable dtRegion = new DataTable();
            if (int.Parse(ddlCity.SelectedValue) > 0)
            {
                Address Address = new Address();
                AddressInfo Model = new AddressInfo();
                Model.CityId = int.Parse(ddlCity.SelectedValue);
                dtRegion = Address.GetRegionTable(Model);
                if (dtRegion != null)
                {
                    ddlRegion.DataSource = dtRegion;
                    ddlRegion.DataTextField = "name";
                    ddlRegion.DataValueField = "id";
                    ddlRegion.DataBind();
                }
            }
            // dtRegion starts as an empty table, so it is null only when GetRegionTable returned
            // null. Picking the city prompt also clears regions left from an earlier city.
            if (dtRegion == null || ddlCity.SelectedValue == "0")
            {
                ddlRegion.Items.Clear();
            }

            int selectIndexCount = 0;
            for (int i = 0; i <= ddlRegion.Items.Count - 1; i++)
            {
                if (ddlRegion.Items[i].Value == "0")
                {
                    selectIndexCount++;
                    break;
                }
            }
            if (selectIndexCount == 0)
            {
                ddlRegion.Items.Insert(0, new ListItem("地区", "0"));
            }

            // Resetting to the prompt makes the following zoneLoad clear the zone list, instead of
            // loading zones for a stale region.
            ddlRegion.SelectedValue = "0";

        }
        zoneLoad();
    }
    public void zoneLoad()
    {
        if (ddlRegion.Items.Count > 0)
        {
            DataTable dtRegion = new DataTable();
            if (int.Parse(ddlRegion.SelectedValue) > 0)
            {
                Address Address = new Address();
                AddressInfo Model = new AddressInfo();
                Model.RegionId = int.Parse(ddlRegion.SelectedValue);
                dtRegion = Address.GetZoneTable(Model);
                if (dtRegion != null)
                {
                    ddlZone.DataSource = dtRegion;
                    ddlZone.DataTextField = "name";
                    ddlZone.DataValueField = "id";
                    ddlZone.DataBind();
                }
            }
            if (dtRegion == null || ddlRegion.SelectedValue == "0")
            {
                ddlZone.Items.Clear();
            }

            int selectIndexCount = 0;
            for (int i = 0; i <= ddlZone.Items.Count - 1; i++)
            {
                if (ddlZone.Items[i].Value == "0")
                {
                    selectIndexCount++;
                    break;
                }
            }
            if (selectIndexCount == 0)
            {
                ddlZone.Items.Insert(0, new ListItem("片区", "0"));
            }

            ddlZone.SelectedValue = "0";
        }

    }

    /// <summary>
    /// Choosing the province prompt resets all three lower lists to just their "0" prompts, without
    /// any lookup.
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

    /// <summary>
    /// Builds the export from GridView1's current HTML, which is why the
    /// VerifyRenderingInServerForm override is needed. The file name is the URL-encoded title plus
    /// a yyyyMMddHHmm timestamp.
    /// </summary>
    protected void Button2_Click(object sender, EventArgs e)
    {
        CultureInfo myCItrad = new CultureInfo("ZH-CN", true);
        StringWriter stringWrite = new StringWriter(myCItrad);
        HtmlTextWriter htmlWrite = new HtmlTextWriter(stringWrite);
        this.GridView1.RenderControl(htmlWrite);
        String fileName = Server.UrlEncode(("会员下单时间分析").ToString());
        String fileNameXLS = fileName + DateTime.Now.ToString("yyyyMMddHHmm");
        string a1 = "会员下单时间分析";
        // Mess and MMess still hold the totals from the previous render, because this click
        // handler runs before this request's PreRender. Hyphens are removed from both date boxes
        // in the header.
        string a2 = "查询地区：" + ddlProvince.Items[ddlProvince.SelectedIndex].Text + "&nbsp;&nbsp;" +ddlCity.Items[ddlCity.SelectedIndex].Text + "&nbsp;&nbsp;" + ddlRegion.Items[ddlRegion.SelectedIndex].Text + "&nbsp;&nbsp;" + ddlZone.Items[ddlZone.SelectedIndex].Text + "&nbsp;&nbsp;查询时间：" + tbStartDate.Text.Replace("-", "") + "-" + tbEndDate.Text.Replace("-", "") + "&nbsp;&nbsp;<br/>订单状态：" +  ddlState.Items[ddlState.SelectedIndex].Text + "&nbsp;&nbsp;订单总笔数：" + Mess.Text + "&nbsp;&nbsp;订单总金额数：" + MMess.Text;
        string xlsTitle = "<table><tr><td colspan='6' style='text-align:center;'>会员下单时间分析</td></tr><tr><td colspan='6'>" + a2 + "</td></tr></table>";
        string outputStr = xlsTitle + stringWrite.ToString();
        sydania.Utility.Global.WriteExcel(fileNameXLS, a1, outputStr);

    }
}
