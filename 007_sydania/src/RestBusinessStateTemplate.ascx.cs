/*
 * Shows the current user's shops and their business states as a paged HTML table, filtered by the
 * state and shop name given in the query string. Page_Load reads the page number, name filter and
 * state, calls du.checkLogin, moves MyPageControl1 to the requested page and then calls
 * GetShopState2. GetShopState2 asks ShopState.GetShopStateList for one page, using the pager's
 * PageSize and CurrentPageIndex, and builds the table markup as a single string. It writes that
 * string into RestBusinessState_list, or hides the pager and shows a not-found message when no
 * records come back.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using sydania.BLL.Shop;
using sydania.Model.Shop;
using sydania.Utility;
using sydania.Model;

public partial class Controls_Rest_Manage_RestBusinessStateTemplate : System.Web.UI.UserControl
{
    sydania.BLL.sydaniaUser du = new sydania.BLL.sydaniaUser();
    ShopState objstate = new ShopState();
    /// <summary>
    /// The page number is read from the query string on each load and copied into the pager before
    /// the list is fetched.
    /// </summary>
    private int pageNo = 1;//当前页码
    private string restName = "";//店铺名称
    private int state = -1;//状态

    public int PageNo
    {
        get
        {
            return pageNo;
        }
        set
        {
            pageNo = value;
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        pageNo = sydania.Utility.Global.RequestInt("pageNo", 1);
        restName = sydania.Utility.Global.RequestUrlDecode("restName");
        // Unlike pageNo, which falls back to 1, this uses int.Parse directly, so it throws if the
        // state parameter is missing or not an integer.
        state = int.Parse(Request.QueryString["state"]);
        du.checkLogin();
        int userid = du.getUserID();
        // The pager's index has to be set before GetShopState2 runs, because the data query and
        // the row numbering both read CurrentPageIndex.
        MyPageControl1.CurrentPageIndex = pageNo;
        GetShopState2(userid, state, restName);
    }

    public void GetShopState2(int userid, int state, string shopname)
    {
        ShopBusinessStateInfo info = new ShopBusinessStateInfo();
        info.UserId = du.getUserID();
        info.State = state;
        info.ShopName = shopname;
        string strshoptable = "<table class=\"NewTable\"><tr> <th>序号</th> <th>店铺名称</th><th>营业状态</th><th>最后更新时间</th><th>最后更新人</th><th>状态变更</th></tr>";
        // Only one page of rows is returned, but RecordCount holds the total match count and feeds
        // the pager below.
        DataTableData table = objstate.GetShopStateList(info, MyPageControl1.PageSize, MyPageControl1.CurrentPageIndex);
        if (table.RecordCount > 0)
        {
            MyPageControl1.TotalRecord = table.RecordCount;
            // The first serial number on a page is (page − 1) × size; page 3 with PageSize 20
            // starts at 40, so the first row shown is numbered 41.
            int ssid = MyPageControl1.CurrentPageIndex * MyPageControl1.PageSize - MyPageControl1.PageSize;//序号
            string shopstatestring = string.Empty;
            foreach (DataRow dr in table.Data.Rows)
            {
                ssid++;
                // State 0 means normal trading (styled span), 1 means sold out, 2 means paused
                // with a notice and a restore date, and any other value means hidden.
                if (int.Parse(dr["BusinessState"].ToString()) == 0)
                {
                    shopstatestring = "<span class='f_01'>正常营业</span>";
                }
                else if (int.Parse(dr["BusinessState"].ToString()) == 1)
                {
                    shopstatestring = "已售完";
                }
                else if (int.Parse(dr["BusinessState"].ToString()) == 2)
                {
                    // The notice text is HTML-encoded and the restore time is shown as yyyy-MM-dd.
                    shopstatestring = "暂停业<br>通告内容：" + HttpUtility.HtmlEncode(dr["content"].ToString()) + "<br/>恢复日期：" + Convert.ToDateTime(dr["restoretime"]).ToString("yyyy-MM-dd");
                }
                else
                    shopstatestring = "已隐藏";

                string jsName = sydania.Utility.Global.HtmlEncode(HttpUtility.JavaScriptStringEncode(HttpUtility.HtmlEncode(dr["name"].ToString())).Replace("%", "\\u0025"));
                // Rows with an even serial number get a grey background, and their link text has
                // no brackets; otherwise the two branches build the same cells.
                if (ssid % 2 == 0)
                {
                    // statechang is called with the row id, its current BusinessState and the
                    // escaped name.
                    strshoptable += "<tr bgColor=#f4f4f4 style=\"height:20px;\"><td>" + ssid + "</td><td><a href='/' target='_blank'>" + HttpUtility.HtmlEncode(dr["name"].ToString()) + "</a></td><td style=\"width:180px;\">" + shopstatestring + "</td><td>" + dr["updatetime"] + "</td><td>" + HttpUtility.HtmlEncode(dr["nickname"].ToString()) + "</td><td>&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;<a href=\"javascript:statechang(" + dr["id"] + "," + dr["BusinessState"] + ",'" + jsName + "')\">变更</a></td></tr>";
                }
                else
                    strshoptable += "<tr ><td >" + ssid + "</td><td><a href='/' target='_blank'>" + HttpUtility.HtmlEncode(dr["name"].ToString()) + "</a></td><td style=\"width:180px;\">" + shopstatestring + "</td><td>" + dr["updatetime"] + "</td><td>" + HttpUtility.HtmlEncode(dr["nickname"].ToString()) + "</td><td>&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;<a href=\"javascript:statechang(" + dr["id"] + "," + dr["BusinessState"] + ",'" + jsName + "')\">[变更]</a></td></tr>";
            }
            strshoptable += "</table>";
            RestBusinessState_list.InnerHtml = strshoptable;
        }
        else
        {
            // The pager is hidden when there are no results, so only the red not-found message
            // shows.
            this.MyPageControl1.Visible = false;
            RestBusinessState_list.InnerHtml = "<br/>" + "<font color=red>没有搜索到相关的餐馆！</font>";
        }
    }
}
