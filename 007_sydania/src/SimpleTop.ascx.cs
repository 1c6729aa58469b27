/*
 * Fills a shop page header on first load: page title, shop name, a scrolling bulletin strip and
 * today's order count. The restId request value is written into lblRestID, and that label is the
 * state the helpers share. SetNav reads it first, and then GetTopLogoData may replace a 0 with the
 * shop id of a pending suite-menu or simple order. GetTopBulletin runs after that and reads the
 * replaced id. Bulletin count, title length and the "new" age come from the Limit, titleLimit and
 * hidNewDays controls.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Collections.Generic;
using sydania.Utility;
using Brettle.Web.NeatUpload;
using sydania.BLL.Shop;
using System.Text;
using sydania.BLL;
using sydania.Model;
using System.Web.Services;
using System.Security;
using System.Security.Permissions;
using sydania.Web.App_Code;
using sydania.Model.Shop;
using System.Configuration.Provider;

public partial class Controls_Shop_SimpleTop : System.Web.UI.UserControl
{

    SuiteMenuOrderSubmit smo = new SuiteMenuOrderSubmit();
    SimpleOrderSubmit smos = new SimpleOrderSubmit();
    RestBulletin restBulletin = new RestBulletin();
    Order _orderCount = new Order();
    sydaniaUser GetUser = new sydaniaUser();
    public int restId = 0;


    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            restId = int.Parse(Global.RequestInt("restId"));//获取到的最终的RestId ， 上一个页面有可以传，没有传时取最后一次成功订单的restId，如果没有时默认为0，会显示简洁模式的全部商家列表。
            lblRestID.Text = restId.ToString();
            // Order matters: the page title is built from the request id, while the bulletins use
            // whatever id GetTopLogoData leaves in the label.
            SetNav();
            GetTopLogoData();
            GetTopBulletin();
            GetTodayOrder();
        }
    }

    /// <summary>
    /// 获取当天订单数量
    /// </summary>
    private void GetTodayOrder()
    {
        GeneralOrderParamsInfo info = new GeneralOrderParamsInfo();

        int userID = GetUser.getUserID();

        if (userID > 0)
        {//如果登录了，则从数据库读取
            info.UserId = userID;
            // Turning the short date string back into a DateTime gives today at midnight, so the
            // query counts orders from the start of the current day.
            info.BeginDateTime = Convert.ToDateTime(DateTime.Now.ToShortDateString());
            OrderInfo orderinfo = _orderCount.GetGeneralList(info);

            OrderCount.Text = orderinfo.GeneralOrderSumInfo.TotalOrderCount.ToString();
        }
        else
        {//如果没登陆则从Cookie读取
            //将cookieArray中的orderId取出，并判断当订单时间为当天的时间，如果为当天的时间，则统计这个数量。

            sydania.Utility.Cookie cookie = new sydania.Utility.Cookie("orderNo", 14400);
            string s = cookie.GetCookieData("OrderNoArray");
            string[] array = s.Split(',');

            int i = 0;
            // The cookie's comma list is read from its last entry backwards and stops at the first
            // non-numeric entry. An empty cookie splits into one empty string, so the count is 0.
            // For "12,x,15,17" it checks 17 and 15, then stops at x.
            for (int j = array.Length; j > 0; j--)
            {
                int orderId = 0;
                if (!int.TryParse(array[j - 1], out orderId))
                {
                    break;
                }
                GeneralOrderInfo order = _orderCount.GetGeneralOrderInfo(orderId);
                // Comparing short date strings counts an order only if it falls on the same
                // calendar day as now.
                if (order.DateTime.ToShortDateString() == DateTime.Now.ToShortDateString())
                {
                    i++;
                }
            }
            OrderCount.Text = i.ToString();
        }
    }
    //顶部公告滚屏内容
    private void GetTopBulletin()
    {
        RestBulletinInfo restBulletinInfo = new RestBulletinInfo();
        restBulletinInfo.RestId = int.Parse(lblRestID.Text.Trim());
        restBulletinInfo.State = 1; //宣传状态 0未发布  1已发布
        restBulletinInfo.IsOverdue = -1; //过期状态 0未过期  1已过期  -1未选择
        restBulletinInfo.UserId = 0; //指定接收公告的用户编号
        restBulletinInfo.RestState = 1;
        restBulletinInfo.IsDelete = "0";
        //公告显示数量
        int DigitalLimit = 0;
        DigitalLimit = int.Parse(Limit.Text.Trim());
        DataTableData dataTableData = restBulletin.Get(restBulletinInfo, DigitalLimit, 1, "", "");
        
        if (dataTableData.Data != null)
        {
            StringBuilder str = new StringBuilder();
            for (int i = 0; i < dataTableData.Data.Rows.Count; i++)
            {
                DataRow dr = dataTableData.Data.Rows[i];
                string Isguoqi = "";
                string cssClassName = "";
                int IsNew = 0;
                int IsDelete = Convert.ToInt32(dr["isDelete"]);
                int IsOverdue = Convert.ToInt32(dr["isOverdue"]);
                // A deleted bulletin outranks an overdue one. Only an active bulletin that is not
                // overdue, posted fewer than hidNewDays days ago, gets the new image: with
                // hidNewDays 3, a post 2.5 days old is new and one 3 days old is not.
                if (IsDelete == 1)
                {
                    Isguoqi = "&nbsp;&nbsp;（公告作废）";
                    cssClassName = "RestBulletin1";
                }
                else if ((IsDelete == 0) && (IsOverdue == 1))
                {
                    Isguoqi = "&nbsp;&nbsp;（公告过期）";
                    cssClassName = "RestBulletin1";
                }
                else if ((IsDelete == 0) && (IsOverdue == 0))
                {
                    if (DateTime.Now.Subtract(DateTime.Parse(dr["postTime"].ToString())).TotalDays < int.Parse(hidNewDays.Value))
                    {
                        IsNew = 1;
                    }
                }
                //公告的标题

                string Title = dr["title"].ToString();
                //截取字数 如果显示全部标题，则显示传过来的全部字符
                int LimitInt = int.Parse(titleLimit.Text.Trim());
                // A titleLimit of 0 or less keeps the whole title. Otherwise a longer title keeps
                // LimitInt - 1 characters plus "...", so a limit of 8 on a 12-character title
                // gives 7 characters and the ellipsis.
                if (LimitInt > 0)
                {
                    if (Title.Length > LimitInt)
                    {
                        Title = Title.Substring(0, LimitInt - 1) + "...";
                    }
                }
                string NewImg = "";
                if (IsNew == 1)
                {
                    NewImg = "&nbsp;&nbsp;<img src=\"/images/kcnew.gif\"/>";
                }
                // Each bulletin becomes an icon link to its class page and a title link to its own
                // page. The title attribute holds the full encoded title, and the link text is the
                // shortened title passed through UserMenu.CutString with 10.
                str.Append("<a class=\"transparent\" href=\"/Shop/" + dr["restID"] + "/BulletinClass/" + dr["classID"] + "/1.shtml\" title=\"" + dr["className"] + "\"  " +
                              "target=_blank>" +
                              "<img style=\"cursor:pointer;\" src=\"/Images/Rest/Bulletin/class" + dr["classID"] + ".gif\"/></a>&nbsp;" +
                              "<a class=\"" + cssClassName + "\" href=\"/Shop/" + dr["restID"] + "/Bulletin/" + dr["id"] + ".shtml\" target=\"_blank\" title=\"" + Server.HtmlEncode(dr["title"].ToString()) + "\">" + Server.HtmlEncode(UserMenu.CutString(Title, 10)) + "</a>" +
                              "" + NewImg + Isguoqi + "&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;");
            }
            TopNotice.InnerHtml = str.ToString();
        }
    }

    private void GetTopLogoData()
    {
        // An empty label is set to "0" so the int.Parse calls below do not throw.
        if (lblRestID.Text.Trim().Length == 0)
            lblRestID.Text = "0";
        // With no shop id, the first pending suite-menu order's shop is used, or else the first
        // simple order's. If neither exists, the id stays 0 and the name is blank.
        if (int.Parse(lblRestID.Text) == 0)
        {
            //第一步 多菜单系统  如果存在则取该订单的商舗编号
            IList<SuiteMenuOrderSubmitInfo> li_suitemenu = new List<SuiteMenuOrderSubmitInfo>();
            li_suitemenu = smo.GetOrder();
            if (li_suitemenu.Count > 0)
            {
                lblRestID.Text = li_suitemenu[0].RestID.ToString();
            }
            else
            {
                //第二步 简易多菜单系统 如果存在则取该订单的商舗编号
                IList<SimpleOrderSubmitInfo> li_simple = new List<SimpleOrderSubmitInfo>();
                li_simple = smos.GetOrder();
                if (li_simple.Count > 0)
                {
                    lblRestID.Text = li_simple[0].RestID.ToString();
                }
            }
        }
        if (int.Parse(lblRestID.Text) > 0)
        {
            RestInfo rest = new RestInfo();
            Rest objRest = new Rest();
            rest = objRest.GetInfo(int.Parse(lblRestID.Text));

            RestName.Text = rest.Name;
        }
        else
        {
            RestName.Text = "";

        }

    }
    private void SetNav()
    {
        //获取网站的title
        this.Page.Title = new SydaniaClass().getTitle();
        try
        {
            this.Page.Title = this.Page.Title;
        }
        catch
        {
        }
        //获取商铺的名字
        Rest objRest = new Rest();
        RestInfo restInfo = new RestInfo();
        restInfo = objRest.GetInfo(int.Parse(lblRestID.Text));

        //获取菜单上的title
        string fileTitle = ShopFunction.GetFileTitle();
        // The title joins the file title, " - ", the shop name and the site title, with nothing
        // between the last two.
        this.Page.Title = fileTitle +" - " +restInfo.Name+ this.Page.Title;
    }
}
