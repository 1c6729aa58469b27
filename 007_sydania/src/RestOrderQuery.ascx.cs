/*
 * A user control that lets a logged-in user list orders for one day or one month, optionally for
 * one restaurant and order state. On first load it checks the login, fills the month list for the
 * current year, puts today's date in tbDate and binds the restaurants linked to the user. Client
 * script then calls GetDataList through AjaxPro. GetDataList passes the filters to GetSql, which
 * builds a paged query with SqlDataport.GetPageSql, runs it, and returns the rendered HTML table
 * together with the paging figures in a ReportTemp. The header links call the client function
 * SortOrderList with a column index and the sort direction for the next click, so the sort state
 * passes back and forth on each request.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using AjaxPro;

using sydania.Model;
using sydania.BLL;
using sydania.DataProviders;

public partial class Controls_Rest_Manage_RestOrderQuery : System.Web.UI.UserControl
{
    /// <summary>
    /// Shared data access object, used both for the restaurant list and for the paged order query.
    /// </summary>
    private SqlDataport dp = new SqlDataport();
    private sydania.BLL.sydaniaUser du = new sydania.BLL.sydaniaUser();

    protected void Page_Load(object sender, System.EventArgs e)
    {
        // Registering the type lets client script call the methods on this control marked
        // AjaxMethod, such as GetDataList.
        AjaxPro.Utility.RegisterTypeForAjax(typeof(Controls_Rest_Manage_RestOrderQuery));

        // The setup runs only on the first request, so a postback keeps the user's selections.
        if (!IsPostBack)
        {
            du.checkLogin();
            BindMonth();
            // The yyyy-MM-dd form lets GetSql append " 00:00:00" and " 23:59:59" directly to the
            // day value.
            tbDate.Value = DateTime.Now.ToString("yyyy-MM-dd");
            BindRest();
        }
    }

    /// <summary>
    /// 绑定餐厅
    /// </summary>
    private void BindRest()
    {
        DataTable dt = SearchRestList();

        this.ddlRest.DataSource = dt;
        this.ddlRest.DataTextField = "RestName";
        this.ddlRest.DataValueField = "RestId";
        this.ddlRest.DataBind();
    }

    /// <summary>
    /// 绑定月份
    /// </summary>
    private void BindMonth()
    {
        DateTime _now = DateTime.Now;

        int year = _now.Year;
        string strYear = year.ToString();
        int month = System.DateTime.Now.Month;
        this.ddlMonth.Items.Clear();
        for (int i = 1; i <= 12; i++)
        {
            // For year Y and month 3 this adds the text "Y年3月" with the value "Y-3-1", the first
            // of that month, which GetSql treats as the start of the month.
            this.ddlMonth.Items.Add(new ListItem(strYear + "年" + i + "月", strYear + "-" + i + "-1"));
        }
        // Items are added for months 1 to 12 in order, so index month - 1 selects the current
        // month.
        this.ddlMonth.SelectedIndex = month - 1;
    }

    /// <summary>
    /// 查询餐厅
    /// </summary>
    private DataTable SearchRestList()
    {
        int userID = du.getUserID();

        // The UNION joins restaurants linked to the user through tbl_restUser with restaurants
        // whose own userid is the user. Both halves keep only rows with isDelete 0, SClassID 3 and
        // state 1. A restaurant reached both ways appears once.
        string sql = "select restUser.restId as restid,rest.Name  as restname from tbl_restUser as restUser left join tbl_restaurant as rest on restUser.restid = rest.id where Rest.isDelete=0 AND Rest.SClassID=3 and Rest.state = 1 and restUser.userid =" + userID + " union select id as restId,name as restName from tbl_restaurant where isDelete=0 AND SClassID=3 and state = 1 and userid =" + userID + "";
        return dp.getTableResult(sql);
    }

    /// <summary>
    /// 返回sql
    /// </summary>
    /// <param name="dateClass">时间类型</param>
    /// <param name="dateStr">时间</param>
    /// <param name="state">订单状态</param>
    /// <param name="restId">餐厅Id</param>
    private string GetSql(string dateClass, string dateStr, string state, int restId, string sortStr, int pageSize, int pageIndex)
    {
        string searchOut = string.Empty;
        string searchIn = string.Empty;
        string searchChild = string.Empty;
        string sqlStr = string.Empty;
        string whereStr = string.Empty;
        string currencyString = string.Empty;
        // dateClass "0" means a single day, from 00:00:00 to 23:59:59. Any other value means the
        // whole month that starts at dateStr.
        if (dateClass == "0")  //日
        {
            searchOut = dateStr + " 00:00:00";
            searchIn = dateStr + " 23:59:59";
        }
        else // 月
        {
            DateTime dtStart = Convert.ToDateTime(dateStr);
            searchOut = dateStr + " 00:00:00";
            // The month end is the start plus one month, minus one day. For example "Y-2-1" gives
            // the last day of February, 28 or 29, and then 23:59:59 is appended.
            DateTime dtEnd = dtStart.AddMonths(1);
            dtEnd = dtEnd.AddDays(-1);
            searchIn = dtEnd.ToString("yyyy-MM-dd") + " 23:59:59";
        }
        // The {0}, {1} and {2} placeholders are left unformatted here, and the finished string is
        // handed to GetPageSql.
        searchChild = " where date_time between '{2}" + searchOut + "{2}' and '{2}" + searchIn + "{2}'";
        // State "-5" filters on the isCs flag and "-3" applies no state filter. Any other value is
        // parsed as an integer; a non-numeric value throws a FormatException, which the outer
        // catch in GetDataList reports as a failure.
        if (state == "-5")
        {
            searchChild += " and isCs = 1";
        }
        else if (state != "-3")
        {
            searchChild = searchChild + " and state=" + int.Parse(state);
        }
        // A restId of 0 selects all restaurants.
        if (restId != 0)
        {
            searchChild += " and restid = " + restId;
        }
        whereStr = "select {0} * {1} from v_order_generalList " + searchChild;

        return dp.GetPageSql(whereStr, sortStr, pageSize, pageIndex);


    }

    #region Ajax方法

    /// <summary>
    /// 搜索列表
    /// </summary>
    [AjaxPro.AjaxMethod()]
    public ReportTemp GetDataList(string dateClass, string dateStr, string state, int restId, int sortIndex, string sortType, int pageSize, int pageIndex)
    {
        ReportTemp dbInfo = new ReportTemp();
        // Each row holds the header text, the column used in ORDER BY, and the sortType that the
        // header link sends on its next click. Rows 0 to 5 match the table columns in order.
        string[,] field = new string[6, 3] { { "序号", "row", "" }, { "订单号", "id", "desc" }, { "送餐地址", "address", "" }, { "下单时间", "date_time", "desc" }, { "订单金额", "total", "desc" }, { "订单状态", "state", "desc" } };

        string orderSql = "id desc";
        try
        {
            // This only checks dateStr. If it cannot be parsed, the method returns HtmlStr "1"
            // instead of a table.
            Convert.ToDateTime(dateStr);
        }
        catch
        {
            dbInfo.HtmlStr = "1";
            return dbInfo;
        }
        try
        {
            string sort = string.Empty;
            // An empty sortType sorts ascending, marks the header with ↑ and makes its link send
            // "desc". A non-empty sortType sorts descending, marks ↓ and makes the link send "",
            // so each click reverses the direction. A sortIndex outside 0 to 5 throws an exception
            // that the catch below handles.
            if (sortType == "")
            {
                sort = "↑";
                orderSql = field[sortIndex, 1];
                field[sortIndex, 2] = "desc";

            }
            else
            {
                sort = "↓";
                orderSql = field[sortIndex, 1] + " desc";
                field[sortIndex, 2] = "";

            }
            field[sortIndex, 0] = field[sortIndex, 0] + sort;
            string table = "<table class='NewTable'><tr>";
            for (int i = 0; i < 6; i++)
            {
                // Column 0 (the row number) and column 2 (the address) get plain headers. The
                // other columns get sort links.
                if (i != 0 && i != 2)
                {
                    table += "<th><a href=\"javascript:SortOrderList(" + i + ",'" + field[i, 2] + "')\">" + field[i, 0] + "</a></th>";
                }
                else
                {
                    table += "<th>" + field[i, 0] + "</th>";                
                }
            }
            table += "</tr>";
            DataSet ds = dp.getDataSetResult(GetSql(dateClass, dateStr, state, restId, orderSql, pageSize, pageIndex));

            // The second result table holds one row of paging figures.
            if (ds.Tables[1] != null)
            {
                dbInfo.pageInfo.PageIndex = Convert.ToInt32(ds.Tables[1].Rows[0]["PageIndex"]);
                dbInfo.pageInfo.PageSize = Convert.ToInt32(ds.Tables[1].Rows[0]["PageSize"]);
                dbInfo.pageInfo.TotalCount = Convert.ToInt32(ds.Tables[1].Rows[0]["TotalCount"]);
                dbInfo.pageInfo.TotalPage = Convert.ToInt32(ds.Tables[1].Rows[0]["TotalPage"]);
            }

            if (ds == null)
            {
                dbInfo.HtmlStr = "暂时没有数据。";
                return dbInfo;
            }
            if (ds.Tables[0].Rows.Count == 0)
            {
                dbInfo.HtmlStr = table + "</table>";
                return dbInfo;
            }
            int maxcount = ds.Tables[0].Rows.Count;
            DataRow dr = null;
            // This is the sequence number of the first row on the page. For example, pageSize 20
            // and pageIndex 3 give 41.
            int rownum = pageSize * (pageIndex - 1) + 1;

            string User = string.Empty;
            string State = string.Empty;
            string allTotal = "0.00";
            for (int i = 0; i < maxcount; i++)
            {
                dr = ds.Tables[0].Rows[i];
                // Order states 0, 1, -1 and -2 map to labels. Any other value leaves State as set
                // for the previous row, or empty on the first row.
                switch (dr["state"].ToString())
                {
                    case "0":
                        State = "未处理";
                        break;
                    case "1":
                        State = "已完成";
                        break;
                    case "-1":
                        State = "已作废";
                        break;
                    case "-2":
                        State = "虚假";
                        break;
                }

                // N2 gives two decimals with group separators in the current culture. For example,
                // 1234.5 becomes "1,234.50".
                allTotal = string.Format("{0:N2}", Convert.ToDecimal(dr["total"].ToString()));
                // The name, phone and address come from stored data and are HTML-encoded before
                // they go into the markup.
                User = HttpUtility.HtmlEncode(dr["name"].ToString()) + "&nbsp;" + HttpUtility.HtmlEncode(dr["phone"].ToString()) + "<br/>" + HttpUtility.HtmlEncode(dr["address"].ToString());
                // Odd-numbered rows get a grey background to make alternate rows stand out.
                if (i % 2 != 0)
                    table += "<tr style=\"background-color:#f6f6f6;\">";
                else
                    table += "<tr>";
                table +=
                        "<td>" + (rownum + i)
                        + "</td><td>" + dr["id"]
                        + "</td><td>" + User
                        + "</td><td>" + dr["date_time"]
                        + "</td><td>" + allTotal
                        + "</td><td>" + State + "</td></tr>";
                
            }
            table += "</table>";
            dbInfo.HtmlStr = table;
            return dbInfo;

        }
        catch (Exception ex)
        {
            // Any exception is reported in HtmlStr as the failure message followed by the
            // exception text.
            dbInfo.HtmlStr = "获取数据失败!请稍后再试..." + ex.ToString();
            return dbInfo;
        }
    }

    #endregion
}
