/*
 * Runs a quick-order page for one restaurant. Page_Load fills in the restaurant name, service
 * promise, delivery date and a week strip of day links, and it registers the class with AjaxPro so
 * the browser can call the [AjaxMethod] members. Through those calls the browser adds suite or
 * simple menu items to a meal box held by the SuiteMenuOrderSubmit and SimpleOrderSubmit helpers,
 * renders the box as HTML, changes quantities, and deletes or clears items. It then saves
 * recipient details and submits the order. Both helpers are configured through their tempInfo
 * before each read or write. OrderCookie holds the box's delivery date, and OrderOther holds the
 * area, delivery fee and recipient fields shared by the submit steps.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using System.Data.SqlClient;
using System.Net;

using sydania.BLL;
using sydania.Model;
using sydania.Web.App_Code;

public partial class Rest_order_QuicklyPlaceOrder : System.Web.UI.Page
{
    #region 变量
    /// <summary>
    /// Business-layer helpers and working models shared by the page's methods; several are
    /// reassigned inside methods rather than passed between them.
    /// </summary>
    sydania.BLL.Order orderB = new sydania.BLL.Order();
    sydania.Model.RestInfo restInfo = new sydania.Model.RestInfo();
    sydania.BLL.Rest rest = new sydania.BLL.Rest();
    sydania.BLL.SuiteMenu sm = new sydania.BLL.SuiteMenu();
    /// <summary>
    /// Suite-menu meal box store; every use first sets tempInfo (user, class 0, source) so
    /// GetOrder, Add, Delete and Clear act on the right box.
    /// </summary>
    sydania.BLL.SuiteMenuOrderSubmit smo = new sydania.BLL.SuiteMenuOrderSubmit();
    /// <summary>
    /// Simple-menu meal box store, configured through tempInfo in the same way as smo.
    /// </summary>
    sydania.BLL.SimpleOrderSubmit smos = new sydania.BLL.SimpleOrderSubmit();
    sydania.BLL.MenuTable mt = new sydania.BLL.MenuTable();
    sydania.BLL.sydaniaUser du = new sydania.BLL.sydaniaUser();
    /// <summary>
    /// Reads and saves the order-other record (area, delivery money, recipient name, phones,
    /// address, note) that the submit path and the fee prompts depend on.
    /// </summary>
    sydania.Web.App_Code.OrderOther orderOther = new OrderOther();
    OrderOtherInfo info = new OrderOtherInfo(), orderOtherInfo = new OrderOtherInfo();
    /// <summary>
    /// Suite-menu lines of the current box, refreshed from smo.GetOrder() in each method that needs
    /// them.
    /// </summary>
    IList<SuiteMenuOrderSubmitInfo> o = new List<SuiteMenuOrderSubmitInfo>();
    /// <summary>
    /// Simple-menu lines of the current box, refreshed from smos.GetOrder().
    /// </summary>
    IList<SimpleOrderSubmitInfo> os = new List<SimpleOrderSubmitInfo>();
    OrderTableReturn orderTableReturn = new OrderTableReturn();

    public string MealBox_RestName = "";
    public int MealBox_RestID = 0;
    public bool MealBox_IsLogin = false;
    /// <summary>
    /// Number of element id slots written into each deleteMenu JavaScript call, matching the ten
    /// m1..m10 parameters of deleteMenu and add2Order.
    /// </summary>
    int ConfigContentMax = 10;
    public int DayIndex = -1;
    public int RestID = 0;
    public int MealBoxIndex = 0;
    public float otherMoney = 0;
    public sydania.BLL.User user = new sydania.BLL.User();
    sydania.Web.App_Code.OrderCookie orderCookie = new OrderCookie();
    sydania.Web.App_Code.OrderOther oot = new OrderOther();

    string DeliverDate = "";
    bool isToday = true;
    int ResponseTime = 0;
    public string WeekDayStr = "";
    /// <summary>
    /// DayOfWeek.GetHashCode() yields the enum's integer value, 0 for Sunday through 6 for
    /// Saturday, which indexes this seven-character string; on a Wednesday it gives 3 and so "三".
    /// </summary>
    public string todayweknum = "日一二三四五六".Substring(System.DateTime.Now.DayOfWeek.GetHashCode(), 1);
    /// <summary>
    /// Upper bound for a line's quantity: add2Order and add2SOrder reject amounts above it, and the
    /// order tables hide the increase link once a line reaches it.
    /// </summary>
    public int MenuCountMax = 500;
    TimeSpan ts;
    OrderOtherInfo otherInfo = new OrderOtherInfo();
    sydania.BLL.Shop.ShopState shopState = new sydania.BLL.Shop.ShopState();
    int TableNameMaxLength = 12;
    string[] MealBoxColorS = new string[3] { "#FEE7E7", "#EEFDE8", "#D7EDFB" };
    /// <summary>
    /// Cookie name prefix; SaveOrderArea and GetOrderUserInfo append the current user id so each
    /// user gets a separate cookie.
    /// </summary>
    string cookieName = "sydaniaOrderUserInfo";
    #endregion

    /// <summary>
    /// Typed view of the request's profile object, cast from Context.Profile.
    /// </summary>
    protected System.Web.Profile.DefaultProfile Profile
    {
        get { return ((System.Web.Profile.DefaultProfile)(this.Context.Profile)); }
    }
    /// <summary>
    /// Typed view of the running application instance, cast from Context.ApplicationInstance.
    /// </summary>
    protected ASP.global_asax ApplicationInstance
    {
        get { return ((ASP.global_asax)(this.Context.ApplicationInstance)); }
    }
    /****************************************页面加载***************************************/
    #region 页面加载
    protected void Page_Load(object sender, EventArgs e)
    {
        // The validation helper's boolean result decides whether the real order content or the
        // demo block is shown.
        GarnoLix.ValidateHelper vh = new GarnoLix.ValidateHelper();
        vh.Rest_order_QuicklyPlaceOrder_Page_Load<Rest_order_QuicklyPlaceOrder>();
        // False hides divContent and shows divDemo; true does the reverse.
        if (!vh.Rest_order_QuicklyPlaceOrder_Page_Load<Rest_order_QuicklyPlaceOrder>())
        {
            divContent.Visible = false;
            divDemo.Visible = true;
        }
        else
        {
            divContent.Visible = true;
            divDemo.Visible = false;
        }

        // Registration lets client script call the [AjaxPro.AjaxMethod] members below by name.
        AjaxPro.Utility.RegisterTypeForAjax(typeof(Rest_order_QuicklyPlaceOrder));
        du.checkLogin();
        // Restaurant id from the request; the same id later drives rest.GetInfo, lblrestId and
        // bindDate.
        this.RestID = sydania.Utility.Global.RequestInt("restId", 3);
        this.MealBoxIndex = sydania.Web.App_Code.MealBoxColorCookie.GetIndex();
        restInfo = rest.GetInfo(this.RestID);
        MealBox_RestName = restInfo.Name;
        MealBox_RestID = restInfo.RestId;
        MealBox_thistime.Value = DateTime.Now.ToString("HH.mm");
        // ResponseTime is stored as text and must hold an integer, otherwise int.Parse throws and
        // page loading stops here.
        ResponseTime = int.Parse(restInfo.ResponseTime);
        // Delivery date comes from the order cookie and falls back to today as yyyy-MM-dd when the
        // cookie holds an empty string; any exception is swallowed and spDeliverDate keeps its
        // markup value.
        try
        {
            sydania.Web.App_Code.OrderCookie oc2 = new OrderCookie();
            DeliverDate = oc2.GetDeliverDate();
            if (DeliverDate == "") DeliverDate = System.DateTime.Now.ToString("yyyy-MM-dd");
            spDeliverDate.InnerHtml = DeliverDate;
        }
        catch
        {
        }


        MealBox_IsLogin = IsLogin();

        // Day index from the shared utility, exposed for the page.
        DayIndex = sydania.Utility.Global.dayInWeek();
        // Re-fetches the hidden week counter and the two containers that bindDate writes into.
        hdweekcount = (HtmlInputHidden)this.FindControl("hdweekcount");
        order = (HtmlGenericControl)this.FindControl("order");
        week = (HtmlGenericControl)this.FindControl("week");

        // Must come before bindDate, because bindDate and GetdayNum read the restaurant id back by
        // parsing this label's text.
        lblrestId.Text = RestID.ToString();

        // Builds the reservable-days text and the week strip, then shows the service promise.
        bindDate();
        getPromit();
    }
    #endregion

    #region 单个餐馆详细服务承诺
    /// <summary>
    /// 获得本店服务承诺
    /// </summary>
    private void getPromit()
    {
        // Fetches the restaurant again and writes its promise text with a fixed prefix only when
        // Agree is not an empty string; otherwise restPromises is left as it is.
        restInfo = rest.GetInfo(RestID);
        if (restInfo.IntroInfo.Agree != "")
        {
            restPromises.InnerHtml = "本店服务承诺：" + restInfo.IntroInfo.Agree;
        }
    }
    #endregion
    #region 读取当前所有登录订单列表内容
    /// <summary>
    /// 读取当前所有登录订单列表内容
    /// </summary>
    /// <param name="pageSource">来源用户不常使用，1为嵌入式来源</param>
    /// <returns>订餐列表样式</returns>
    [AjaxPro.AjaxMethod]
    public OrderTableReturn GetOrderTable(int pageSource, int userID, int MealBoxColorIndex)
    {
        //餐盒样式标记
        sydania.Web.App_Code.MealBoxColorCookie.SetIndex(MealBoxColorIndex);
        // The incoming pageSource is replaced by 0 before the helpers are configured, so the
        // user-order branch below is taken and both stores are read with source 0.
        pageSource = 0;
        //订单列表内容，标记
        int i = 0;
        //订单总价
        double Total = 0;
        //获得用户订单总积分
        float orderIntegral = 0;
        //用于返回
        string ordertbl = "";
        //获得用户编号
        userID = du.getUserID();

        // Both stores are keyed by user, class and source; these must be set before GetOrder so
        // each helper reads the current user's box.
        smo.tempInfo.UserID = userID;
        smo.tempInfo.ClassID = 0;
        smo.tempInfo.SourceID = pageSource;

        smos.tempInfo.UserID = userID;
        smos.tempInfo.ClassID = 0;
        smos.tempInfo.SourceID = pageSource;

        // Source 0 renders the compact four-column meal box table used beside the menu.
        if (pageSource == 0)        //用户订单 - 体验点击后显示的餐馆订单列表
        {
            // Opens the table with a header row; the name cell spans three columns and the fourth
            // holds quantities.
            ordertbl += "<table class=\"tbl_1\">";
            ordertbl += "<tr><th colspan=\"3\">餐品名称</th><th>份 数</th></tr>";

            //套餐订单
            o = smo.GetOrder();
            //单餐订单
            os = smos.GetOrder();

            // Suite lines take precedence: when the box has any suite item, simple items are not
            // listed, and the simple list is rendered only when no suite lines exist.
            if (o.Count > 0)                 //显示出所有套餐订单列表
            {
                string str = "";
                for (int in1 = 0; in1 < o.Count; in1++, MealBoxColorIndex++)
                {
                    // Builds a deleteMenu(rest, menu, config, e1..e10) call that always carries
                    // ten element ids, padding with 0; a line with elements 5 and 7 in restaurant
                    // 3, menu 10, config 4 gives deleteMenu(3,10,4,5,7,0,0,0,0,0,0,0,0).
                    string deleteStr = "deleteMenu(" + o[in1].RestID;
                    deleteStr += "," + o[in1].MenuID;
                    deleteStr += "," + o[in1].ConfigID;
                    for (int i2 = 0; i2 < ConfigContentMax; i2++)
                        if (o[in1].ElementDetail.Count > i2)
                            deleteStr += "," + o[in1].ElementDetail[i2].ElementID;
                        else
                            deleteStr += ",0";
                    deleteStr += ")";
                    string add = "", sub = "";
                    // add holds the decrease link, shown only above 1 portion, and sub holds the
                    // increase link, shown only below MenuCountMax; both pass the loop index,
                    // which the server uses as the line's position in the order returned by
                    // GetOrder.
                    if (o[in1].Amount > 1)
                        add = "<a class='import' href='javascript:void(0)' onmousedown='ContentAmountSub(" + in1 + ")' >[&nbsp;－]</a>&nbsp;";
                    if (o[in1].Amount < MenuCountMax)
                        sub = "&nbsp;<a class='replace_f14' href='javascript:void(0)' onmousedown='ContentAmountAdd(" + in1 + ")' >[<span style='font-size:14px;'>＋</span>]</a>";
                    // Copies the table so far, appends this line's row with its name, config,
                    // cancel link and quantity, and stores it back.
                    str = ordertbl;
                    str += "<tr><td style=\"text-align:center;\" colspan=\"3\" style=\"background-color:;\">"
                        + o[in1].MenuName + "(" + o[in1].ConfigName + ")<br /><a class=\"normal\" href=\"javascript:void(0);\" onclick=\"" + deleteStr + "\">［取消］</a></td>"
                        + "<td style=\"background-color:;\">" + add + o[in1].Amount + "份" + sub + "</td></tr>";
                    ordertbl = str;

                    // RuleMark 0 earns points from the price: price 12, amount 2 and integral 0.5
                    // add 12. Any other RuleMark earns per portion, so amount 2 and integral 3 add
                    // 6.
                    if (o[in1].RuleMark == 0)//按价格折扣积分
                    {
                        orderIntegral += (float)o[in1].Price * (float)o[in1].Amount * o[in1].Integral;
                    }
                    else//按份数赠送积分
                    {
                        orderIntegral += (float)o[in1].Amount * o[in1].Integral;
                    }
                    // Meal cost applies the line discount: price 15, amount 2 and discount 0.9 add
                    // 27. i counts portions across all lines.
                    Total += o[in1].Price * o[in1].Amount * o[in1].Discount;
                    i += o[in1].Amount;
                }
            }
            else if (os.Count > 0)           //显示出所有单餐订单列表
            {
                string str = "";
                for (int in1 = 0; in1 < os.Count; in1++)
                {
                    // Simple lines are identified by restaurant and menu only, so their cancel
                    // call carries just those two ids.
                    string deleteStr = "deleteSMenu(" + os[in1].RestID;
                    deleteStr += "," + os[in1].MenuID;
                    deleteStr += ")";
                    string add = "", sub = "";
                    // Same decrease and increase rules as suite lines, but bound to onclick
                    // instead of onmousedown.
                    if (os[in1].Amount > 1)
                        add = "<a class='import' href='javascript:void(0)' onclick='ContentAmountSub(" + in1 + ")'>[&nbsp;－]</a>&nbsp;";
                    if (os[in1].Amount < MenuCountMax)
                        sub = "&nbsp;<a class='replace_f14' href='javascript:void(0)' onclick='ContentAmountAdd(" + in1 + ")'>[<span style='font-size:14px;'>＋</span>]</a>";
                    str = ordertbl;
                    str += "<tr><td colspan=\"3\" style=\"background-color:;\">"
                        + os[in1].MenuName + "<br /><a class=\"normal\" href=\"javascript:void(0);\" onclick=\"" + deleteStr + "\">［取消］</a></td>"
                        + "<td style=\"background-color: ;\">" + add + os[in1].Amount + "份" + sub + "</td></tr>";
                    ordertbl = str;

                    // Simple lines add discounted price times amount to the meal cost and their
                    // amount to the portion count, but add no points.
                    Total += os[in1].Price * os[in1].Amount * os[in1].Discount;
                    i += os[in1].Amount;
                }
            }
            else if (o.Count == 0 && os.Count == 0)
            {
                // An empty box gets a single placeholder row spanning all four columns.
                ordertbl += "<tr><td colspan='4' style='height:170px; text-align:center; width:273px;'>您还未订购餐品，请快快订餐吧！</td></tr>";
            }
            sydania.BLL.Order ob3 = new sydania.BLL.Order();
            string integral = "";

            // Logged-in users get no extra text; guests have their points reset to 0 and a login
            // hint appended after the table.
            if (du.IsLogin() > 0)
            {
            }
            else//未登录用户显示提示
            {
                orderIntegral = 0;
                integral = "<br />您还未登录，登录后才有积分赠送哦^_^";
            }

            // Delivery fee comes from the saved order-other record; with a meal cost of 27 and a
            // fee of 3 the footer shows 27, 3 and a total of 30 followed by the portion count.
            info = orderOther.GetInfo();

            ordertbl += "<tr><th style='text-align:right;'>外送费：</th><td class=\"f_01\">" + info.DeliveryMoney + "元</td>"
                + "<th style='text-align:right;'>餐费：</th><td class=\"f_01\">" + Total + "元</td></tr>"
                + "<tr><td style=' font-size:16px; font-weight:bold; text-align:center;' colspan=\"4\" align='right'>合计：<font class=\"f_01\">" + (Total + info.DeliveryMoney) + "元（共" + i.ToString() + "份） </span></td></tr>";
            ordertbl += "</table>" + integral;
            // The HTML and the portion count are returned together so the client can refresh both.
            orderTableReturn.ListStr = ordertbl;
            orderTableReturn.TotalAmount = i;
        }
        else                            //系统与个性化订单
        {

        }
        // Delivery date comes from the order cookie, defaulting to today when the cookie holds an
        // empty string.
        orderTableReturn.DeliverDate = orderCookie.GetDeliverDate();
        if (orderTableReturn.DeliverDate == "")
            orderTableReturn.DeliverDate = System.DateTime.Now.ToString("yyyy-MM-dd");

        // Today is labelled "今天"; any other date is reformatted, and a saved value that
        // DateTime.Parse cannot read throws here.
        if (sydania.Utility.Global.IsToday(orderTableReturn.DeliverDate))
        {
            orderTableReturn.DeliverDateShow = "今天";
        }
        else
        {
            orderTableReturn.DeliverDateShow = System.DateTime.Parse(orderTableReturn.DeliverDate).ToString("yyyy年MM月dd日");
        }
        return orderTableReturn;
    }
    /// <summary>
    /// 读取当前所有登录订单列表内容
    /// </summary>
    /// <param name="pageSource">来源用户不常使用，1为嵌入式来源</param>
    /// <returns>订餐列表样式</returns>
    [AjaxPro.AjaxMethod]
    public OrderTableReturn GetOrderTable2(int pageSource, int userID)
    {
        // Confirmation-style variant: a six-column table with elements, unit price, quantity,
        // subtotal and action; only suite lines are listed here.
        pageSource = 0;
        //订单列表内容，标记
        int i = 0;
        //订单总价
        double Total = 0;
        //获得用户订单总积分
        float orderIntegral = 0;
        //用于返回
        string ordertbl = "";
        //获得用户编号
        userID = du.getUserID();

        // Same store configuration as GetOrderTable so both read the same box.
        smo.tempInfo.UserID = userID;
        smo.tempInfo.ClassID = 0;
        smo.tempInfo.SourceID = pageSource;

        smos.tempInfo.UserID = userID;
        smos.tempInfo.ClassID = 0;
        smos.tempInfo.SourceID = pageSource;

        if (pageSource == 0)        //用户订单 - 体验点击后显示的餐馆订单列表
        {
            //套餐订单
            o = smo.GetOrder();
            //单餐订单
            os = smos.GetOrder();
            if (o.Count > 0)                 //显示出所有套餐订单列表
            {
                ordertbl += "<table class=\"tbl_2\"><tr><th style=\"width: 223px;\">餐品名称</th><th style=\"width: 381px;\">配&nbsp;&nbsp;&nbsp;品</th><th style=\"width: 75px;\">单价（元）</th><th style=\"width: 74px;\">数量（份）</th><th style=\"width: 70px;\">小计（元）</th><th style=\"width: 70px;\">操&nbsp;&nbsp;作</th></tr>";
                // The page's RestID field is taken from the first suite line.
                RestID = o[0].RestID;
                for (int in1 = 0; in1 < o.Count; in1++)
                {
                    // Cancel and quantity links call the "2" variants of the client functions so
                    // they refresh this table rather than the compact one.
                    string deleteStr = "deleteMenu2(" + o[in1].RestID;
                    deleteStr += "," + o[in1].MenuID;
                    deleteStr += "," + o[in1].ConfigID;
                    for (int i2 = 0; i2 < ConfigContentMax; i2++)
                        if (o[in1].ElementDetail.Count > i2)
                            deleteStr += "," + o[in1].ElementDetail[i2].ElementID;
                        else
                            deleteStr += ",0";
                    deleteStr += ")";
                    string add = "", sub = "";
                    if (o[in1].Amount > 1)
                        add = "<a class='import' href='javascript:void(0)' onmousedown='ContentAmountSub2(" + in1 + ")'>[&nbsp;－]</a>&nbsp;";
                    if (o[in1].Amount < MenuCountMax)
                        sub = "&nbsp;<a class='replace_f14' href='javascript:void(0)' onmousedown='ContentAmountAdd2(" + in1 + ")' >[<span style='font-size:14px;'>＋</span>]</a>";
                    // Each row shows name with config, the element text built in add2Order, unit
                    // price, quantity with links, Price times Amount, and the cancel link.
                    ordertbl += "<tr><td style=\"background-color:;\">" + o[in1].MenuName + "(" + o[in1].ConfigName + ")</td><td>" + o[in1].OrderContent + "</td><td>" + o[in1].Price + "</td><td style=\"background-color: ;\">" + add + o[in1].Amount + sub + "</td><td>" + o[in1].Price * o[in1].Amount + "</td><td><a class=\"normal\" href=\"javascript:void(0);\" onclick=\"" + deleteStr + "\">［取消］</a></td></tr>";
                    if (o[in1].RuleMark == 0)//按价格折扣积分
                    {
                        orderIntegral += (float)o[in1].Price * (float)o[in1].Amount * o[in1].Integral;
                    }
                    else//按份数赠送积分
                    {
                        orderIntegral += (float)o[in1].Amount * o[in1].Integral;
                    }
                    Total += o[in1].Price * o[in1].Amount * o[in1].Discount;
                    i += o[in1].Amount;
                }
                if (du.IsLogin() > 0)
                {
                }

                // Delivery fee is read from the order-other record and shown as 0 when it is
                // negative.
                orderOtherInfo = orderOther.GetInfo();

                otherMoney = orderOtherInfo.DeliveryMoney;
                if (otherMoney < 0)
                    otherMoney = 0;
                // Footer row shows the fee, the portion count and the discounted meal cost plus
                // the fee.
                ordertbl += "<tr><th><span class=\"f_00\">外送服务费：</span><span class=\"f_01\">" + otherMoney + "元</span></th><th colspan='2' class=\"f_00\" style=\"text-align: right; font-size:16px; width: 410px;\">合计：</th><th><span style=' font-size:16px; font-weight:bold;' class=\"f_01\">" + i.ToString() + "</span></th><th><span style=' font-size:16px; font-weight:bold;' class=\"f_01\">" + (Total + otherMoney) + "</span></th><th>&nbsp;</th></tr></table>";
            }
            else if (os.Count > 0)           //单餐订单不在此列出
            {
            }
            else if (o.Count == 0 && os.Count == 0)
            {
                // An empty box gets the table header with a single placeholder row.
                ordertbl += "<table class=\"tbl_2\"><tr><th style=\"width: 223px;\">餐品名称</th><th style=\"width: 345px;\">配&nbsp;&nbsp;&nbsp;品</th><th style=\"width: 65px;\">单价（元）</th><th style=\"width: 74px;\">数量（份）</th><th style=\"width: 70px;\">小计（元）</th><th style=\"width: 116px;\">操&nbsp;&nbsp;作</th></tr><tr><td colspan='6'>您还未订购餐品，请快快订餐吧！</td></tr></tr></table>";
            }

            // Points come from the order business layer's rules applied to the meal cost; the cast
            // to int truncates any fraction.
            orderTableReturn.OrderIntegral = (int)orderB.GetIntegralByRules((float)Total);

            orderTableReturn.ListStr = ordertbl;

            orderTableReturn.TotalAmount = i;
        }
        else                            //系统与个性化订单
        {

        }

        return orderTableReturn;
    }
    #endregion
    #region 删除当前登陆用户订餐列表指定记录
    /// <summary>
    /// 删除当前登陆用户订餐列表指定记录
    /// </summary>
    /// <param name="restID">餐馆编号</param>
    /// <param name="menuID">套餐编号</param>
    /// <param name="configID">套餐配置编号</param>
    /// <param name="m1">配置内容1编号</param>
    /// <param name="m2">配置内容2编号</param>
    /// <param name="m3">配置内容3编号</param>
    /// <param name="m4">配置内容4编号</param>
    /// <param name="m5">配置内容5编号</param>
    /// <param name="m6">配置内容6编号</param>
    /// <param name="m7">配置内容7编号</param>
    /// <param name="m8">配置内容8编号</param>
    /// <param name="m9">配置内容9编号</param>
    /// <param name="m10">配置内容10编号</param>
    /// <param name="sourceID">来源用户不常使用，1为嵌入式来源</param>
    /// <returns>成功标示</returns>
    [AjaxPro.AjaxMethod]
    public int deleteMenu(int restID, int menuID, int configID, int m1, int m2, int m3, int m4, int m5, int m6, int m7, int m8, int m9, int m10, int sourceID, int userID)
    {
        // Source is set to 0 and the user comes from the session, whatever the client sent.
        sourceID = 0;
        userID = du.getUserID();
        // Builds a key describing the suite line to remove: restaurant, menu, config and the
        // chosen elements.
        SuiteMenuOrderSubmitInfo rso = new SuiteMenuOrderSubmitInfo();
        rso.ConfigID = configID;
        rso.RestID = restID;
        rso.MenuID = menuID;

        // Loads the config's allowed elements so each posted id can be turned back into an element
        // object; ids that match nothing, including the 0 padding from the client call, add
        // nothing.
        sydania.Model.SuiteMenuConfigDataDetailInfo configDetail = sm.SuiteMenuConfigDataDetailGet(configID);
        IList<sydania.Model.SuiteMenuElementDetailInfo> smedi = new List<sydania.Model.SuiteMenuElementDetailInfo>();
        GetElementDetail(smedi, configDetail.SuiteMenuConfigElement, m1);
        GetElementDetail(smedi, configDetail.SuiteMenuConfigElement, m2);
        GetElementDetail(smedi, configDetail.SuiteMenuConfigElement, m3);
        GetElementDetail(smedi, configDetail.SuiteMenuConfigElement, m4);
        GetElementDetail(smedi, configDetail.SuiteMenuConfigElement, m5);
        GetElementDetail(smedi, configDetail.SuiteMenuConfigElement, m6);
        GetElementDetail(smedi, configDetail.SuiteMenuConfigElement, m7);
        GetElementDetail(smedi, configDetail.SuiteMenuConfigElement, m8);
        GetElementDetail(smedi, configDetail.SuiteMenuConfigElement, m9);
        GetElementDetail(smedi, configDetail.SuiteMenuConfigElement, m10);
        rso.ElementDetail = smedi;

        smo.tempInfo.UserID = userID;
        smo.tempInfo.ClassID = 0;
        smo.tempInfo.SourceID = sourceID;
        // The store's Delete result is passed through to the client unchanged.
        return smo.Delete(rso);
    }

    [AjaxPro.AjaxMethod]
    public int deleteSMenu(int restID, int menuID, int sourceID, int userID)
    {
        // Simple lines are removed by restaurant and menu id only, from the current user's box
        // with source 0.
        userID = du.getUserID();
        sourceID = 0;
        SimpleOrderSubmitInfo sosi = new SimpleOrderSubmitInfo();
        sosi.RestID = restID;
        sosi.MenuID = menuID;

        smos.tempInfo.UserID = userID;
        smos.tempInfo.ClassID = 0;
        smos.tempInfo.SourceID = sourceID;
        return smos.Delete(sosi);
    }


    /// <summary>
    /// Finds the first element in _smedi whose ElementID equals _value and appends it to add2,
    /// returning that same list; a null _smedi or no match leaves add2 unchanged, and the same id
    /// passed twice is appended twice.
    /// </summary>
    private IList<sydania.Model.SuiteMenuElementDetailInfo> GetElementDetail(IList<sydania.Model.SuiteMenuElementDetailInfo> add2, IList<SuiteMenuElementDetailInfo> _smedi, int _value)
    {
        if (_smedi != null)
        {
            for (int i = 0; i < _smedi.Count; i++)
            {
                if (_smedi[i].ElementID == _value)
                {
                    add2.Add(_smedi[i]);
                    break;
                }
            }
        }
        return add2;
    }
    #endregion
    #region 餐盒功能操作
    /// <summary>
    /// 套餐增加
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    [AjaxPro.AjaxMethod]
    public int ContentAmountAdd(int index)
    {
        //套餐订单
        o = smo.GetOrder();
        //单餐订单
        os = smos.GetOrder();
        // Routes by box contents: suite store when it has lines, simple store otherwise, and -2
        // when both are empty. index is the row position used in the rendered links.
        if (o.Count > 0)
            return smo.ContentAmountAdd(index);
        else if (os.Count > 0)
            return smos.ContentAmountAdd(index);
        else
            return -2;
    }
    /// <summary>
    /// 套餐减少
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    [AjaxPro.AjaxMethod]
    public int ContentAmountSub(int index)
    {
        //套餐订单
        o = smo.GetOrder();
        //单餐订单
        os = smos.GetOrder();
        // Same routing as ContentAmountAdd, decreasing the quantity instead; -2 when the box is
        // empty.
        if (o.Count > 0)
            return smo.ContentAmountSub(index);
        else if (os.Count > 0)
            return smos.ContentAmountSub(index);
        else
            return -2;
    }
    /// <summary>
    /// 清空订单列表
    /// </summary>
    [AjaxPro.AjaxMethod]
    public void orderClear(int sourceID, int userID)
    {
        // Empties both stores for the current user, clears the saved delivery date, and resets the
        // meal box colour index to 0.
        userID = du.getUserID();

        smo.tempInfo.UserID = userID;
        smo.tempInfo.ClassID = 0;
        smo.tempInfo.SourceID = 0;

        smos.tempInfo.UserID = userID;
        smos.tempInfo.ClassID = 0;
        smos.tempInfo.SourceID = sourceID;

        sydania.Web.App_Code.OrderCookie orderCookie = new OrderCookie();
        orderCookie.tempInfo.UserID = userID;
        // The order cookie for the delivery date uses class 2, the same class add2Order and
        // CheckDeliverDate use when saving and comparing it.
        orderCookie.tempInfo.ClassID = 2;
        orderCookie.tempInfo.SourceID = sourceID;
        orderCookie.ClearDeliverDate();
        sydania.Web.App_Code.MealBoxColorCookie.SetIndex(0);
        smo.Clear();
        smos.Clear();
    }
    #endregion
    #region 检测是否可以订餐
    /// <summary>
    /// 是否可以立即订餐，主要检查当前开店状态，检查餐馆的接单时间
    /// </summary>
    /// <param name="restID">餐馆编号</param>
    /// <returns>状态，1：允许订餐；-4：您订购的餐馆还没有开店，所以不能订餐</returns>
    [AjaxPro.AjaxMethod]
    public int CheckOrderRest(int restID)
    {
        // Delegates to the shared shop function; the summary describes 1 as ordering allowed and
        // -4 as the shop not open.
        return sydania.Web.App_Code.ShopFunction.CheckOrderRest(restID);
    }

    [AjaxPro.AjaxMethod]
    public float GetDifference(int areaID)
    {
        // Delegates the area difference lookup to the shared shop function.
        return sydania.Web.App_Code.ShopFunction.GetDifference(areaID);
    }

    #endregion
    #region 提交订单内容
    #region 保存收餐人基本信息
    /// <summary>
    /// 保存订单其它信息，包括送餐楼宇/小区、详细地址、送餐时间、用户姓名、用户手机等。
    /// </summary>
    /// <param name="restID">餐馆编号</param>
    /// <param name="deliverDate">送餐日期</param>
    /// <param name="deliverTime">送餐时间</param>
    /// <param name="name">用户姓名</param>
    /// <param name="phone">用户手机</param>
    /// <param name="mobile">用户座机</param>
    /// <param name="addressID">地址簿编号</param>
    /// <param name="areaID">所站楼宇/小区编号</param>
    /// <param name="address">送餐详细地址</param>
    /// <param name="note">订单备注</param>
    /// <returns>订单提交状态，订单提交成功时关联订单表编号返回</returns>
    [AjaxPro.AjaxMethod]
    public OrderSubmitResultInfo SaveOrderOtherInfo(int restID, string deliverDate, string deliverTime, string name, string phone, string mobile, int addressID, int areaID, string address, string note, bool isCheck)
    {
        // Steps in order: the shop state must be "1", the order check must return at least 1, then
        // the recipient fields are saved and the order is submitted; any exception becomes the
        // returned Message.
        OrderSubmitResultInfo ossr = new OrderSubmitResultInfo();
        try
        {
            // Any value other than "1" is a message for the customer and is returned as is.
            string str = ShopFunction.CheckShopState(restID, deliverDate);
            if (str != "1")
            {
                ossr.Message = str;
                return ossr;
            }

            // A result below 1 is reported as an empty order with Result -100.
            int orderCount = ShopFunction.CheckOrderRest(restID);
            if (orderCount < 1)
            {
                ossr.Message = "您的订单里没有餐品，请您重新下订单！";
                ossr.Result = -100;
                return ossr;
            }

            // Starts from the stored record so area and fee fields stay intact, then overwrites
            // the recipient fields from the form and marks OrderMode 1.
            orderOtherInfo = orderOther.GetInfo();
            orderOtherInfo.UserID = du.getUserID();
            orderOtherInfo.Name = name;
            orderOtherInfo.DeliverTime = deliverTime;
            orderOtherInfo.Phone = phone;
            orderOtherInfo.Mobile = mobile;
            orderOtherInfo.AddressID = addressID;
            orderOtherInfo.AreaID = areaID;
            orderOtherInfo.Address = address;
            orderOtherInfo.Note = note;
            orderOtherInfo.OrderMode = 1;



            // Submission goes ahead only when SaveInfo returns exactly 1; deliverDate is used
            // above only for the shop state check, and submitOrderInfo reads the date from the
            // cookie.
            if (orderOther.SaveInfo(orderOtherInfo) == 1)
            {

                // The returned difference is not used here.
                ShopFunction.GetDifference(areaID);

                return submitOrderInfo(restID, isCheck);
            }
            else
            {
                ossr.Message = "提交错误，请刷新页面重试！";
                return ossr;
            }
        }
        catch (Exception ex)
        {
            ossr.Message = ex.Message;
            return ossr;
        }
    }
    #endregion
    #region 提交订单内容
    /// <summary>
    /// 提交整个订单内容
    /// </summary>
    /// <param name="restId1">餐馆编号</param>
    /// <returns>订单提交状态，订单提交成功时关联订单表编号返回</returns>
    [AjaxPro.AjaxMethod]
    public OrderSubmitResultInfo submitOrderInfo(int restId1, bool isCheck)
    {
        // Gathers the submit data: the saved order-other record, the current user, the cookie's
        // delivery date and the restaurant.
        int userid = du.getUserID();
        OrderOtherInfo ooInfo = orderOther.GetInfo();

        ooInfo.UserID = userid;
        ooInfo.DeliverDate = orderCookie.GetDeliverDate();
        ooInfo.RestID = restId1;

        o = smo.GetOrder();
        os = smos.GetOrder();

        OrderSubmitResultInfo result = new OrderSubmitResultInfo();

        sydania.BLL.Shop.DeliverArea deliverArea = new sydania.BLL.Shop.DeliverArea();

        result.Message = "";

        // Checks run in order and stop at the first failure: shop state (Result -100), the minimum
        // order amount, the recipient name, then at least one of the two phone fields. The last
        // three return with Result left at its default.
        string str = ShopFunction.CheckShopState(restId1, ooInfo.DeliverDate);
        if (str != "1")
        {
            result.Message = str;
            result.Result = -100;
            return result;
        }

        if (!ShopFunction.CheckDeliverMoney())
        {
            result.Message = "您的订餐金额还未达到餐馆的最低起送标准！";
            return result;
        }

        if (ooInfo.Name == string.Empty)
        {
            result.Message = "您的订单还没有收餐人姓名，请填写收餐人姓名！";
            return result;
        }

        if (ooInfo.Phone == string.Empty && ooInfo.Mobile == string.Empty)
        {
            result.Message = "您的订单还没有收餐人电话，请填写电话！";
            return result;
        }
        // Records the client IP on the order before it is handed to the store.
        ooInfo.IP = sydania.Utility.Global.IPAddress;
        // A box with any suite lines is submitted through the suite store's SubmitOrderMobile;
        // otherwise the simple store's SubmitOrder is used.
        if (o.Count > 0)
            result = smo.SubmitOrderMobile(ooInfo, isCheck);
        else
            result = smos.SubmitOrder(ooInfo, isCheck);

        // With isCheck true none of the clean-up below runs, and the store's result is returned
        // unchanged.
        if (!isCheck)
        {
            // After a positive result both boxes, the delivery date cookie and the colour index
            // are reset.
            if (result.Result > 0)
            {
                smo.Clear();
                smos.Clear();

                orderCookie.ClearDeliverDate();
                sydania.Web.App_Code.MealBoxColorCookie.SetIndex(0);

                // For members the recipient details are saved as an address entry through the user
                // business layer.
                if (ooInfo.UserID != 0)
                {//已登陆会员，保存订餐地址信息
                    UserAddressInfo ua = new UserAddressInfo();
                    ua.UserId = ooInfo.UserID;
                    ua.AreaId = ooInfo.AreaID;
                    ua.ContactMobile = ooInfo.Mobile;
                    ua.ContactPhone = ooInfo.Phone;
                    ua.Address = ooInfo.Address;
                    ua.ContactPerson = ooInfo.Name;
                    user.AddAddressNotValidCount(ua);
                }
                else
                {//未登陆用户要保存订单编号cookie
                    // Guests keep up to ten recent order numbers in a comma-separated cookie. With
                    // nine stored the new id is appended; with ten the oldest is dropped first, so
                    // the list stays at ten.
                    sydania.Utility.Cookie c = new sydania.Utility.Cookie("orderNo", 14400);
                    string ord = c.GetCookieData("OrderNoArray");
                    if (ord != String.Empty && ord != null)
                    {
                        string[] a = ord.Split(',');
                        if (a.Length < 10)
                        {
                            ord = ord + "," + result.OrderID;
                        }
                        else
                        {
                            ord = ord.Substring(ord.IndexOf(",") + 1) + "," + result.OrderID;
                        }
                    }
                    else
                    {
                        ord = result.OrderID.ToString();
                    }
                    c.SetCookie("OrderNoArray", ord);
                }
                // The note is blanked before the record is saved back, so the next order keeps the
                // recipient and area but starts without the old note.
                ooInfo.Note = "";
                oot.SaveInfo(ooInfo);

                result.Message = "订单已经提交成功！";
            }
        }
        return result;
    }
    /// <summary>
    /// 判断送餐时间是否符合要求
    /// </summary>
    /// <param name="deliverTime">送餐时间yyyy-HH:mm:ss</param>
    /// <returns></returns>
    public bool IsDeliverTime(int restID, string deliverDate, string deliverTime)
    {
        //检查就餐时间是否介于开张时间之间    


        restInfo = rest.GetInfo(restID);


        orderOtherInfo = orderOther.GetInfo();

        // Parses the time on a fixed date and subtracts the area response time: 12:00 with 30
        // minutes becomes 11:30:00, and that time must fall inside the restaurant's delivery
        // window.
        DateTime time = DateTime.Parse("1980-1-1 " + deliverTime);
        time = time.AddMinutes((double)(0 - orderOtherInfo.ResponseTime));
        string otherTime = time.ToString("HH:mm:ss");

        if (!smo.IsRestDeliveTime(restInfo.DeliverTime, otherTime))
        {
            return false;
        }
        else if (sydania.Utility.Global.IsToday(deliverDate))
        {
            time = DateTime.Now;
            time = time.AddMinutes(orderOtherInfo.ResponseTime - 5);

            if (time.CompareTo(DateTime.Parse(DateTime.Now.ToString("yyyy-MM-dd") + " " + deliverTime)) < 0)
            {
                return true;
            }
            else
                return false;
        }
        else
        {
            return true;
        }
    }



    /// <summary>
    /// 判断是否登录
    /// </summary>
    /// <returns>true：登录成功</returns>
    [AjaxPro.AjaxMethod]
    public bool IsLogin()
    {
        // du.IsLogin() returns a positive value for a logged-in member.
        if (du.IsLogin() > 0)//已登录用户
        {
            return true;
        }
        else//访客用户
        {
            return false;
        }
    }
    /// <summary>
    /// 根据当前用户的地址，重新提交送餐时间
    /// </summary>
    /// <returns>成功的数量</returns>
    private int ReloadDeliverTimeCooke(string deliveTime)
    {
        // Overwrites only the delivery time in the saved order-other record and returns SaveInfo's
        // count.
        OrderOtherInfo oi = oot.GetInfo();
        oi.DeliverTime = deliveTime;
        return oot.SaveInfo(oi);
    }
    #endregion
    #endregion
    /// <summary>
    /// 获得订餐时间列表数据
    /// </summary>
    /// <param name="restID"></param>
    /// <param name="deliverDate"></param>
    /// <param name="areaID"></param>
    /// <returns></returns>
    [AjaxPro.AjaxMethod]
    public DataTable GetDeliverTimeList(int restID, string deliverDate, int areaID)
    {
        // Delegates building the time list for the restaurant, date and area.
        sydania.Web.App_Code.RestDeliverDate rdd = new RestDeliverDate();
        return rdd.GetDeliverTimeList(restID, deliverDate, areaID);
    }
    /// <summary>
    /// 获取快捷订餐相关信息
    /// </summary>
    /// <returns></returns>
    [AjaxPro.AjaxMethod]
    public sydania.Model.OrderOtherInfo GetOrderOtherInfo()
    {
        // Returns the saved order-other record, or null when reading it throws.
        try
        {
            return orderOther.GetInfo();
        }
        catch { return null; }
    }
    /// <summary>
    /// 获取楼宇信息
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    [AjaxPro.AjaxMethod]
    public sydania.Model.AddressInfo GetAddressInfo(int id)
    {
        // Looks up one area through the address business layer, returning null on any exception.
        try
        {
            sydania.BLL.Address ab = new sydania.BLL.Address();
            return ab.GetAreaInfo(id, -1);
        }
        catch { return null; }
    }
    /// <summary>
    /// 获取用户常用地址
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    [AjaxPro.AjaxMethod]
    public sydania.Model.UserAddressInfo GetUserAddressInfo(int id)
    {
        // Guests get null; members can only read addresses looked up under their own user id.
        try
        {
            if (du.IsLogin() > 0)
                return user.GetAddressInfo(id, du.getUserID());
            return null;
        }
        catch { return null; }
    }
    /// <summary>
    /// 决定是否提示外送费
    /// </summary>
    /// <returns></returns>
    [AjaxPro.AjaxMethod]
    public string getMsg()
    {
        // With an area chosen, builds the area, region, free-delivery threshold and response time
        // lines; an empty AreaName yields a prompt to choose an area first.
        string otherMsg = string.Empty;
        info = orderOther.GetInfo();
        if (info.AreaName != "")
            otherMsg = "送餐楼宇/小区：<span class=\"f_import\">" + info.AreaName + "（" + info.RegionName + "）</span><br/>免费起送金额：<span class=\"f_01\">" + info.AreaDeliveryMoney + "元</span><br/>送达响应时间：<span class=\"f_01\">" + info.ResponseTime + "分钟</span><br/>以下是您今天订购的餐品清单：";
        else
            otherMsg = "<span class=\"f_import\">订餐前请您选择好送餐楼宇！</span>";
        return otherMsg;
    }

    [AjaxPro.AjaxMethod]
    public checkorderRet getAlert(int areaId, int restId)
    {
        // Returns state -1 when no area is saved or found, 0 when meal cost plus fee is below the
        // area minimum, 1 when a positive fee applies and the customer must confirm it, and 2 when
        // no fee applies.
        checkorderRet cr = new checkorderRet();
        float totalMoney = ShopFunction.GetTotalMoney();
        float AreaDeliveryMoney = ShopFunction.GetAreaDeliveryMoney(restId, areaId);
        string alert = string.Empty;
        float other = 0;
        info = orderOther.GetInfo();
        if (info.AreaID != 0)
        {
            // Example: meal 20, fee 5, minimum 30 gives 25, below 30, so state 0; meal 26 gives
            // 31, so the fee check decides between states 1 and 2.
            if (info.DeliveryMoney + totalMoney < AreaDeliveryMoney)
            {
                cr.state = 0;
                cr.alert = "您的订餐金额没有达到该餐馆送到此楼宇的最低起送标准" + AreaDeliveryMoney + "元！";
            }
            else
            {
                if (info.DeliveryMoney > 0)
                {
                    sydania.BLL.Address ab = new sydania.BLL.Address();
                    AddressInfo ai = ab.GetAreaInfo(areaId, -1);
                    if (ai != null)
                    {
                        cr.state = 1;
                        cr.alert = "本店送达" + ai.AreaName + "（" + ai.RegionName + "）的免费起送标准是" + AreaDeliveryMoney + "元（含" + AreaDeliveryMoney + "元），您的订餐金额不足" + AreaDeliveryMoney + "元，是否愿意支付" + info.DeliveryMoney + "元的外送费继续下单？";
                    }
                    else
                    {
                        cr.state = -1;
                        cr.alert = "订餐前请您选择好送餐楼宇！";
                    }
                }
                else
                {
                    cr.state = 2;
                    cr.alert = "";
                }
            }
        }
        else
        {
            cr.state = -1;
            cr.alert = "订餐前请您选择好送餐楼宇！";
        }
        return cr;
    }

    /// <summary>
    /// 格式化日期
    /// </summary>
    private void bindDate()
    {

        // Reads the restaurant back from the label set in Page_Load, so lblrestId must already
        // hold the id.
        sydania.Model.RestInfo st = rest.GetInfo(int.Parse(lblrestId.Text.Trim()));
        DateTime now = DateTime.Now;
        DateTime today = DateTime.Parse(System.DateTime.Now.ToString("yyyy-MM-dd"));//当前时间
        DateTime lastday = DateTime.Today;
        string weeknumber = string.Empty;
        string weekname = string.Empty;
        int daycount = 0;
        // itemdate lies n days back, where n comes from dayInWeek; WeekDayStr later lists itemdate
        // plus 1 through plus 7.
        int n = sydania.Utility.Global.dayInWeek();
        DateTime itemdate = DateTime.Now.AddDays(-n);
        // The reservable-days text from GetdayNum goes into the order container before the strip
        // is built.
        order.InnerHtml = GetdayNum();

        // Builds today's label in the same form as GetWeek labels, e.g. "周三", so the two can be
        // compared as strings.
        weeknumber = "周" + "日一二三四五六".Substring(System.DateTime.Now.DayOfWeek.GetHashCode(), 1);
        int datecount = 0;
        // On Sunday the strip shows seven plain labels with no links, and WeekDayStr stays empty.
        if (weeknumber == "周日")
        {
            for (int i = 1; i <= 7; i++)
            {
                HtmlGenericControl li = new HtmlGenericControl("li");
                weekname = "周" + GetWeek(i);
                li.InnerHtml = weekname;
                week.Controls.Add(li);
            }
        }
        else
        {
            for (int i = 1; i <= 7; i++)
            {
                HtmlGenericControl li = new HtmlGenericControl("li");
                weekname = "周" + GetWeek(i);
                HtmlGenericControl ar;
                // With reserve days, today gets a btn_14 link and the following days up to
                // ReserveDays ahead get import links; later days are plain text.
                if (st.ReserveDays > 0)
                {
                    if (weeknumber == weekname)
                    {
                        ar = new HtmlGenericControl("a");
                        ar.Attributes.Add("class", "btn_14");
                        ar.Attributes.Add("title", today.ToString("yyyy年M月dd日"));
                        ar.Attributes.Add("href", "javascript:MenuChang(" + i + ",'" + today.Date.ToString("yyyy-MM-dd") + "')");
                        li.Controls.Add(ar);
                        ar.InnerHtml = weekname;

                    }
                    else if (i <= 7 && i > GetNum(todayweknum) && i <= GetNum(todayweknum) + st.ReserveDays)
                    {
                        // datecount advances only for linked days, so each link carries the next
                        // calendar date after today.
                        datecount = datecount + 1;
                        DateTime daytime = today.AddDays(datecount);
                        ar = new HtmlGenericControl("a");
                        ar.Attributes.Add("class", "import");
                        ar.Attributes.Add("title", daytime.ToString("yyyy年M月dd日"));
                        ar.Attributes.Add("href", "javascript:MenuChang(" + i + ",'" + daytime.ToString("yyyy-MM-dd") + "')");
                        li.Controls.Add(ar);
                        ar.InnerHtml = weekname;
                    }
                    else
                    {
                        li.InnerHtml = weekname;
                        daycount++;
                    }
                }
                else
                {
                    // Without reserve days only today is highlighted, and its link does nothing.
                    if (weeknumber == weekname)
                    {
                        ar = new HtmlGenericControl("a");
                        ar.Attributes.Add("title", today.ToString("yyyy年M月dd日"));
                        ar.Attributes.Add("class", "btn_14");
                        ar.Attributes.Add("href", "javascript:void(0);");
                        li.Controls.Add(ar);
                        ar.InnerHtml = weekname;
                    }
                    else
                    {
                        li.InnerHtml = weekname;
                    }
                }
                hdweekcount.Value = sydania.Utility.Global.dayInWeek().ToString();
                week.Controls.Add(li);
                // Appends each quoted date with a comma; the trailing 0 added after the loop
                // closes the list for client use.
                WeekDayStr = WeekDayStr + "'" + itemdate.AddDays(i).ToString("yyyy-MM-dd") + "',";
            }
            WeekDayStr = WeekDayStr + "0";
        }
    }

    //获取餐馆可订餐天数
    private string GetdayNum()
    {
        // Works out how many days ahead the restaurant can take orders within this week, and
        // returns "" when there are none.
        sydania.Model.RestInfo st = rest.GetInfo(int.Parse(lblrestId.Text.Trim()));
        string num = string.Empty;
        int daycount = 0;
        if (st.ReserveDays > 0)
        {
            // a is today's number 1..6, or 0 on Sunday. Tuesday with ReserveDays 3 gives 5
            // remaining, which is capped to 3 and shows "三"; Thursday with ReserveDays 5 keeps 3.
            int a = GetNum(todayweknum);
            daycount = 7 - a;
            if (daycount < st.ReserveDays)
            {
                daycount = 7 - a;
            }
            else if (daycount > st.ReserveDays)
            {
                // When all seven days remain and that exceeds ReserveDays, the count becomes 0 and
                // no text is shown.
                if (daycount == 7)
                {
                    daycount = 0;
                }
                else
                {
                    daycount = st.ReserveDays;
                }
            }
            if (daycount > 0)
            {
                // The count is turned into a Chinese numeral by GetWeek before it is placed in the
                // text.
                num = "本餐馆可预定" + GetWeek(daycount) + "天餐品&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;";
            }
            else
            {
                num = "";
            }
        }
        else
        {
            num = "";
        }
        return num;
    }
    //获取对应汉字的星期
    private string GetWeek(int num)
    {
        // Maps 1..6 to 一..六 and 7 to 日; any other number gives an empty string.
        string weekday = string.Empty;
        switch (num)
        {
            case 1:
                weekday = "一";
                break;
            case 2:
                weekday = "二";
                break;
            case 3:
                weekday = "三";
                break;
            case 4:
                weekday = "四";
                break;
            case 5:
                weekday = "五";
                break;
            case 6:
                weekday = "六";
                break;
            case 7:
                weekday = "日";
                break;
        }
        return weekday;
    }
    //获取数字星期
    private int GetNum(string week)
    {
        // Maps 一..六 to 1..6 and "七" to 7; anything else, including "日", gives 0.
        int num = 0;
        switch (week)
        {
            case "一":
                num = 1;
                break;
            case "二":
                num = 2;
                break;
            case "三":
                num = 3;
                break;
            case "四":
                num = 4;
                break;
            case "五":
                num = 5;
                break;
            case "六":
                num = 6;
                break;
            case "七":
                num = 7;
                break;
        }
        return num;
    }

    [AjaxPro.AjaxMethod]
    public object GetMenuClass(int RestID, string DeliverDayStr)
    {
        // Serves the class list from a cache keyed by restaurant and the weekday of the delivery
        // date, so dates on the same weekday share an entry.
        restInfo = rest.GetInfo(RestID);
        int deliverDay = sydania.Utility.Global.dayInWeek(DeliverDayStr);
        string dayOfWeek = "-1";
        object result = null;
        // A cached entry is returned before the date range check below runs.
        result = sydania.Utility.MyCache.Get(sydania.Model.MyCacheInfo.MenuClassList(RestID, deliverDay));
        if (result == null)
        {
            DateTime now = DateTime.Now;
            DateTime today = DateTime.Parse(now.ToString("yyyy-MM-dd"));
            now = DateTime.Now;
            DateTime deliver = DateTime.Parse(DeliverDayStr);

            // Dates before today or more than ReserveDays ahead return null without caching:
            // ReserveDays 1 and a date two days ahead gives 2 > 1.
            ts = deliver.Subtract(today);
            if (ts.TotalDays > restInfo.ReserveDays || ts.TotalDays < 0)
            {
                return null;
            }
            // Only MenuType 1 builds a list; for other types result stays null and that null is
            // cached.
            if (restInfo.MenuType == 1)
            {

                SuiteMenuClassInfo smci = new SuiteMenuClassInfo();
                smci.RestID = RestID;
                smci.ID = 0;
                smci.MenuID = 0;
                // Today, or any day when ReserveMenuMode is 0, queries by weekday; future days
                // with a positive ReserveMenuMode query the reserve classes.
                if (ts.TotalDays == 0)
                {
                    smci.IsReserve = -1;
                    smci.Days = deliverDay;
                }
                else if (restInfo.ReserveMenuMode > 0)
                {
                    smci.IsReserve = 1;
                }
                else
                {
                    smci.IsReserve = -1;
                    smci.Days = deliverDay;
                }
                IList<SuiteMenuClassInfo> list = null;
                string dw = DeliverDayStr;

                // Weekday queries walk back from the delivery date for up to seven days until a
                // weekday has classes; if Friday has none and Thursday has some, Thursday's list
                // is used.
                if (ts.TotalDays == 0 || restInfo.ReserveMenuMode == 0)
                {
                    DateTime dt = DateTime.Parse(DeliverDayStr);
                    for (int i = 0; i <= 6; i++)
                    {
                        now = dt.AddDays(-i);
                        dw = now.ToString("yyyy-MM-dd");
                        smci.Days = sydania.Utility.Global.dayInWeek(dw);
                        list = sm.SuiteMenuClassGet(smci);
                        if (list.Count > 0)
                            break;
                    }
                }
                else
                {
                    list = sm.SuiteMenuClassGet(smci);
                }
                result = list;
            }
            // The result is cached under the same key it was looked up with.
            sydania.Utility.MyCache.Insert(sydania.Model.MyCacheInfo.MenuClassList(RestID, deliverDay), result, 24, 3);
        }
        return result;
    }
    /// <summary>
    /// Filters menu rows into a copy of the table's schema, returning an empty DataTable for null
    /// input; a non-null table must belong to a DataSet, since its first table's schema is cloned.
    /// </summary>
    public System.Data.DataTable selectData(System.Data.DataTable dta, int dday)
    {
        if (dta != null)
        {
            System.Data.DataSet ds = dta.DataSet.Clone();

            System.Data.DataTable dt = ds.Tables[0];
            // A positive dday keeps rows whose deliverDay bitmask shares a bit with it and whose
            // isDeliver is 1: a mask of 5 with dday 4 gives 4 > 0, so the row is kept. Otherwise
            // only rows with isdeliver 0 are kept.
            if (dday > 0)
            {
                for (int i = 0; i < dta.Rows.Count; i++)
                {
                    if ((int.Parse(dta.Rows[i]["deliverDay"].ToString()) & dday) > 0 && (int.Parse(dta.Rows[i]["isDeliver"].ToString()) == 1))
                        dt.ImportRow(dta.Rows[i]);
                }
            }
            else
            {
                for (int i = 0; i < dta.Rows.Count; i++)
                {
                    if (int.Parse(dta.Rows[i]["isdeliver"].ToString()) == 0)
                        dt.ImportRow(dta.Rows[i]);
                }
            }
            return dt;
        }
        else
            return new System.Data.DataTable();
    }

    #region 去掉没有套餐的分类
    /// <summary>
    /// Keeps only class rows that have at least one menu, probing each with a one-item page query;
    /// null input returns null.
    /// </summary>
    private System.Data.DataTable selectDataHaveMenu(System.Data.DataTable dt, int deliverDay, int restID)
    {
        if (dt != null)
        {
            System.Data.DataTable rest = dt.DataSet.Clone().Tables[0];
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                MenuTableInfo mti = new MenuTableInfo();
                sydania.BLL.MenuTable mtb = new sydania.BLL.MenuTable();
                mti.RestID = restID;
                mti.DeliverDay = deliverDay;
                mti.ClassId = Convert.ToInt32(dt.Rows[i]["ID"]);
                mti.OrderByPrice = 0;
                MenuTableList mtl = mtb.GetList(mti, 1, 1);
                if (mtl != null)
                {
                    if (mtl.List.Count > 0)
                    {
                        rest.ImportRow(dt.Rows[i]);
                    }
                }
            }
            return rest;
        }
        else
        {
            return null;
        }
    }
    /// <summary>
    /// List overload of the same filter for suite classes; null input returns an empty list rather
    /// than null.
    /// </summary>
    private IList<SuiteMenuClassInfo> selectDataHaveMenu(IList<SuiteMenuClassInfo> list, int deliverDay, int restID)
    {
        IList<SuiteMenuClassInfo> rest = new List<SuiteMenuClassInfo>();
        if (list != null)
        {
            for (int i = 0; i < list.Count; i++)
            {
                SuiteMenuTableInfo suiteMenuMI = new SuiteMenuTableInfo();
                sydania.BLL.SuiteMenu smb = new sydania.BLL.SuiteMenu();
                suiteMenuMI.RestID = restID;
                suiteMenuMI.DeliverDay = deliverDay;
                suiteMenuMI.ClassID = list[i].ID;
                suiteMenuMI.OrderByPrice = 0;
                SuiteMenuTableList suiteMenuTableList = smb.SuiteMenuTableGetList(suiteMenuMI, 1, 1);
                if (suiteMenuTableList.List != null)
                {
                    if (suiteMenuTableList.List.Count > 0)
                    {
                        rest.Add(list[i]);
                    }
                }
            }
        }
        return rest;
    }
    #endregion

    /// <summary>
    /// 获取当日某分类下的价格区间列表
    /// </summary>
    /// <param name="RestID"></param>
    /// <param name="DeliverDayStr"></param>
    /// <param name="ClassID"></param>
    /// <returns></returns>
    [AjaxPro.AjaxMethod]
    public PriceListReturn GetSuiteMenuPriceListStr(int RestID, string DeliverDayStr, int ClassID)
    {
        return null;
    }
    /// <summary>
    /// 获取当日某分类下的套餐列表
    /// </summary>
    /// <param name="RestID"></param>
    /// <param name="DeliverDayStr"></param>
    /// <param name="ClassID"></param>
    /// <param name="OrderByPrice"></param>
    /// <param name="PageIndex"></param>
    /// <param name="PageSize"></param>
    /// <returns></returns>
    [AjaxPro.AjaxMethod]
    public MealListReturn GetMealListStr(int RestID, string DeliverDayStr, int ClassID, float OrderByPrice, int PageIndex, int PageSize)
    {
        // Returns the meal list HTML and paging info for one class and price filter, cached per
        // weekday, class, page, restaurant, price and page size.
        restInfo = rest.GetInfo(RestID);
        MealListReturn mlRet = new MealListReturn();
        int deliverDay = sydania.Utility.Global.dayInWeek(DeliverDayStr);

        try
        {
            string key = sydania.Model.MyCacheInfo.MealListReturn(deliverDay, ClassID, PageIndex) + "_" + RestID + "_" + OrderByPrice + "_" + PageSize;
            try
            {
                // A failed cast from the cache is treated as a miss and the list is rebuilt.
                mlRet = (MealListReturn)sydania.Utility.MyCache.Get(key);
            }
            catch (Exception)
            {
                mlRet = null;
            }
            if (mlRet == null)
            {
                mlRet = new MealListReturn();
                string mealListStr = "";
                sydania.Model.PageInfo pi = new sydania.Model.PageInfo();
                string strByPrice = OrderByPrice.ToString().Replace(".00", "");



                // Only MenuType 1 fetches menus, all in one page of int.MaxValue rows; other types
                // cache an empty result object.
                if (restInfo.MenuType == 1)
                {
                    SuiteMenuTableInfo smti = new SuiteMenuTableInfo();
                    sydania.BLL.SuiteMenu smb = new sydania.BLL.SuiteMenu();
                    smti.RestID = RestID;
                    smti.DeliverDay = deliverDay;
                    smti.ClassID = ClassID;
                    smti.OrderByPrice = OrderByPrice;
                    SuiteMenuTableList smtList = new SuiteMenuTableList();
                    smtList = smb.SuiteMenuTableGetList(smti, 1, int.MaxValue);
                    if (smtList.List != null)
                    {
                        mealListStr = GetOtherListStr(ClassID, OrderByPrice, mealListStr, smtList);
                        pi = smtList.PageInfo;
                    }
                    mlRet.ListStr = mealListStr;
                    mlRet.PageInfo = pi;
                }
                sydania.Utility.MyCache.Insert(key, mlRet, 24, 3);
            }
        }
        catch (Exception ex)
        {
            // Any failure is returned to the client as the exception message in ListStr.
            mlRet.ListStr = ex.Message;
        }
        return mlRet;
    }

    #region 获取指定餐馆，指定分类，指定价格区间的非类型类型列表信息
    /// <summary>
    /// 获取指定餐馆，指定分类，指定价格区间的非类型类型列表信息
    /// </summary>
    /// <param name="ClassID"></param>
    /// <param name="OrderByPrice"></param>
    /// <param name="ListStr"></param>
    /// <param name="smtList"></param>
    /// <returns></returns>
    private string GetOtherListStr(int ClassID, float OrderByPrice, string ListStr, SuiteMenuTableList smtList)
    {
        // The ListStr argument is discarded and rebuilt, starting with the first row list ul_0.
        int j = 0;
        ListStr = "<div class=\"MenuBorderStyle1\"><ul id='ul_0'>";
        //每行4个套餐，每行下面跟一个套餐详情行：套餐名称所在的叫做ul，套餐详情叫做ulMenuDetail
        for (int i = 0; i < smtList.List.Count; i++)
        {
            string price = "";
            // Strips ".00" from prices; with a positive OrderByPrice each '/'-separated price
            // equal to it is shown in red bold, so "10/12.5/15" with 12.5 highlights the middle
            // value.
            smtList.List[i].PriceStr = smtList.List[i].PriceStr.Replace(".00", "");
            if (OrderByPrice > 0)
            {
                string[] ss = smtList.List[i].PriceStr.Split('/');
                for (int j2 = 0; j2 < ss.Length; j2++)
                {
                    // Empty segments are skipped, and a '/' is written after every segment except
                    // the last.
                    if (ss[j2] != "")
                    {
                        if (float.Parse(ss[j2]) == OrderByPrice)
                        {
                            price = price + "<span style='color:red; font-size:14px; font-weight:bold;'>" + ss[j2] + "</span>";
                        }
                        else
                        {
                            price = price + ss[j2];
                        }
                        if (j2 < ss.Length - 1)
                            price = price + "/";
                    }
                }
            }
            else
            {
                price = smtList.List[i].PriceStr;
            }
            // Each menu item embeds its full config table from MenuDetailGet, filtered and
            // highlighted by the same price.
            string suiteMenuConfigByMenu2 = MenuDetailGet(smtList.List[i].RestID, smtList.List[i].ID, OrderByPrice);
            ListStr = ListStr + "<li style='width:100%'><div style='color:#000; margin-top:10px; text-align:center; background-image:url(/images/v6top/dg_03.jpg); width:90px; line-height:27px; hight:27px; font-weight:bold;'>" + smtList.List[i].Name + "</div>" + suiteMenuConfigByMenu2 + "</li>";
            // After every fourth item or the last one, the row list closes and a detail row tr_j
            // with divSuiteMenuConfig_j follows. Six items give ul_0 with items 0 to 3, tr_0, then
            // ul_1 with items 4 and 5, and tr_1.
            if ((i > 0 && (i + 1) % 4 == 0) || i == smtList.List.Count - 1)
            {
                ListStr += "</ul><ul id='tr_" + j + "' class='ulMenuDetail1'><li class='LiMenuDetail1' ><div id='divSuiteMenuConfig_" + j + "'></div></li></ul>";
                j++;


                // A new row list is opened only when items remain, so no empty ul is left open
                // before the closing tags.
                if (i < smtList.List.Count - 1)
                    ListStr += "<ul id='ul_" + j + "'>";
            }
        }
        ListStr += "</ul></div>";
        return ListStr;
    }
    #endregion
    /// <summary>
    /// 检测是否有送达楼宇
    /// </summary>
    /// <returns></returns>
    [AjaxPro.AjaxMethod]
    public string CheckIsArea()
    {
        // Returns the saved area name, which is an empty string when no area is chosen, as getMsg
        // assumes.
        otherInfo = orderOther.GetInfo();
        return otherInfo.AreaName;
    }
    /// <summary>
    /// 检查店家状态
    /// </summary>
    /// <param name="shopId">店铺Id</param>
    /// <param name="DeliverDayStr">预订日期</param>
    /// <returns></returns>
    [AjaxPro.AjaxMethod]
    public string CheckShopState(int shopId, string DeliverDayStr)
    {
        // Exposes the shared shop state check; SaveOrderOtherInfo treats "1" as allowed and shows
        // anything else as a message.
        return sydania.Web.App_Code.ShopFunction.CheckShopState(shopId, DeliverDayStr);
    }

    /// <summary>
    /// 获取套餐菜品富文本
    /// </summary>
    /// <param name="RestID"></param>
    /// <param name="MenuID"></param>
    /// <param name="OrderPrice"></param>
    /// <returns></returns>
    [AjaxPro.AjaxMethod]
    public string MenuDetailGet(int RestID, int MenuID, float OrderPrice)
    {
        // Builds the config table for one menu: one row per config with price, element pickers, a
        // quantity box and a link that adds it to the box.
        SuiteMenuConfigInfo smci = new SuiteMenuConfigInfo();
        smci.RestID = RestID;
        smci.ClassID = 0;
        smci.MenuID = MenuID;
        smci.ID = 0;
        smci.OrderByPrice = OrderPrice;
        IList<SuiteMenuConfigInfo> suiteMenuConfigInfoS = sm.SuiteMenuConfigGet(smci);
        string suiteMenuConfigStr = "";
        suiteMenuConfigStr += "<table class=\"tbl_2\" style='width:99.9%;'><tr><th style=\"width: 100px; text-align:center;\">套餐配置</th><th style=\"width: 46px; text-align:center;\">单 价</th><th>配 品</th><th style=\"width:100px; text-align:center;\">数量（份）</th><th style=\"width:80px; text-align:center;\">放入餐盒</th></tr>";
        if (suiteMenuConfigInfoS.Count > 0)
        {
            IList<SuiteMenuContentClassInfo> seriesLists_config2 = sm.SuiteMenuContentClassGet();
            SuiteMenuContentInfo smci2 = new SuiteMenuContentInfo();

            for (int in2 = 0; in2 < suiteMenuConfigInfoS.Count; in2++)
            {
                // Prefix for client element ids, e.g. rest3_menu10_config4_ followed by M1, M2 or
                // txtAmount, which the client reads when adding to the box.
                string CSSName = "rest" + suiteMenuConfigInfoS[in2].RestID + "_menu" + suiteMenuConfigInfoS[in2].MenuID + "_config" + suiteMenuConfigInfoS[in2].ID + "_";
                string suiteMenuConfigStrMeal = "";
                if (seriesLists_config2 != null)
                {
                    //添加非类型类别

                    smci2.RestID = RestID;
                    smci2.ConfigID = suiteMenuConfigInfoS[in2].ID;
                    IList<SuiteMenuContentInfo> suiteMenuContentInfoS = sm.SuiteMenuContentGet(smci2);
                    if (suiteMenuContentInfoS.Count > 0)
                    {
                        int r = 0;
                        // Walks every content class in order, and r advances for each class even
                        // when the config has no element in it, so picker ids follow class
                        // positions.
                        for (int ii = 0; ii < seriesLists_config2.Count; ii++)
                        {
                            int rowsCount = 0;
                            for (int in3 = 0; in3 < suiteMenuContentInfoS.Count; in3++)
                            {
                                if (suiteMenuContentInfoS[in3].ClassID == seriesLists_config2[ii].ID)
                                    rowsCount++;
                            }
                            int classId = seriesLists_config2[ii].ID;
                            r++;
                            // Several elements in a class give a visible select; a single element
                            // is shown as text and also placed in a hidden one-option select, so
                            // the client can read every slot the same way.
                            if (rowsCount > 1)
                            {
                                suiteMenuConfigStrMeal += "<select id=\"" + CSSName + "M" + r + "\" class='ddlClass'>";
                                for (int in3 = 0; in3 < suiteMenuContentInfoS.Count; in3++)
                                {
                                    if (suiteMenuContentInfoS[in3].ClassID == classId)
                                    {
                                        suiteMenuConfigStrMeal += "<option value=\"" + suiteMenuContentInfoS[in3].ElementID + "\">" + suiteMenuContentInfoS[in3].ElementName + "</option>";
                                    }
                                }
                                suiteMenuConfigStrMeal += "</select>";
                            }
                            else if (rowsCount == 1)
                            {
                                for (int in3 = 0; in3 < suiteMenuContentInfoS.Count; in3++)
                                {
                                    if (suiteMenuContentInfoS[in3].ClassID == classId)
                                    {
                                        suiteMenuConfigStrMeal = suiteMenuConfigStrMeal + "<span class='spanShow'>" + suiteMenuContentInfoS[in3].ElementName + "</span>";

                                        suiteMenuConfigStrMeal += "<select id=\"" + CSSName + "M" + r + "\" class='ddlClass' style='display:none;'>";
                                        suiteMenuConfigStrMeal += "<option value=\"" + suiteMenuContentInfoS[in3].ElementID + "\">" + suiteMenuContentInfoS[in3].ElementName + "</option>";
                                        suiteMenuConfigStrMeal += "</select>";
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }

                // The add link passes the config's IntegralCount and RuleMark, which add2Order
                // stores and the order tables later use for points.
                string addMenu2 = "suiteMenuOrderAdd(" + suiteMenuConfigInfoS[in2].RestID + "," + suiteMenuConfigInfoS[in2].MenuID + "," + suiteMenuConfigInfoS[in2].ID + "," + suiteMenuConfigInfoS[in2].IntegralCount + "," + suiteMenuConfigInfoS[in2].RuleMark + ");";
                string price = "";
                // A config whose price equals the requested price is shown in red.
                if (suiteMenuConfigInfoS[in2].Price == OrderPrice)
                {
                    price = "<span style='color:red;'>" + suiteMenuConfigInfoS[in2].Price.ToString() + "元</span>";
                }
                else
                {
                    price = suiteMenuConfigInfoS[in2].Price.ToString() + "元";
                }

                // Odd-indexed rows get a white background so rows alternate.
                if (in2 % 2 > 0)
                    suiteMenuConfigStr += "<tr><td style=\"width: 80px;background-color:#fff\"><span class=\"f_00\">" + suiteMenuConfigInfoS[in2].Name + "</span></td><td style=\"width: 46px;background-color:#fff\">" + price + "</td><td style=\"text-align:left;\">" + suiteMenuConfigStrMeal + "</td><td style=\"width: 100px;background-color:#fff\"><input style=\"width:30px;\" text=\"txt\" id=\"" + CSSName + "txtAmount\" maxLength='3' value=\"1\">&nbsp;份</td><td><a class='normal' href=\"javascript:" + addMenu2 + "\">［放入餐盒］</a></td></tr>";
                else
                    suiteMenuConfigStr += "<tr><td style=\"width: 80px;\"><span class=\"f_00\">" + suiteMenuConfigInfoS[in2].Name + "</span></td><td style=\"width: 46px;\">" + price + "</td><td style=\"text-align:left;\">" + suiteMenuConfigStrMeal + "</td><td style=\"width: 100px;\"><input style=\"width:30px;\" text=\"txt\" id=\"" + CSSName + "txtAmount\" maxLength='3' value=\"1\">&nbsp;份</td><td><a class='normal' href=\"javascript:" + addMenu2 + "\">［放入餐盒］</a></td></tr>";
            }
        }
        suiteMenuConfigStr += "</table>";
        return suiteMenuConfigStr;
    }
    /// <summary>
    /// 套餐加入订单
    /// </summary>
    /// <param name="restID"></param>
    /// <param name="menuID"></param>
    /// <param name="configID"></param>
    /// <param name="amount"></param>
    /// <param name="m1"></param>
    /// <param name="m2"></param>
    /// <param name="m3"></param>
    /// <param name="m4"></param>
    /// <param name="m5"></param>
    /// <param name="m6"></param>
    /// <param name="m7"></param>
    /// <param name="m8"></param>
    /// <param name="m9"></param>
    /// <param name="m10"></param>
    /// <param name="sourceID"></param>
    /// <param name="userID"></param>
    /// <returns></returns>
    [AjaxPro.AjaxMethod]
    public int add2Order(int restID, int menuID, int configID, int amount, int m1, int m2, int m3, int m4, int m5, int m6, int m7, int m8, int m9, int m10
        , int sourceID, int userID, string deliverDate, int IntegralCount, int RuleMark)
    {
        try
        {
            SuiteMenuOrderSubmitInfo oi = new SuiteMenuOrderSubmitInfo();
            // Loads the config with its allowed elements, which supply the price, discount, names
            // and delivery flags checked below.
            sydania.Model.SuiteMenuConfigDataDetailInfo dataConfig = sm.SuiteMenuConfigDataDetailGet(configID);

            sydania.Web.App_Code.OrderCookie oc2 = new OrderCookie();



            int deliveryDay = 0;
            deliveryDay = sydania.Utility.Global.dayInWeek();

            // Return codes: -11 and -18 for IsDeliver 0 and 4, -13 for no delivery day, -14 for an
            // amount outside 1..MenuCountMax, -17 for a date outside the reserve range, -16 for a
            // date differing from the box's date, -1 when the dates cannot be parsed, -15 for no
            // matching element, and -20 for any exception.
            if (dataConfig.IsDeliver == 0) return -11;
            if (dataConfig.IsDeliver == 4) return -18;
            if (dataConfig.MenuDeliverDay == 0) return -13;
            if (amount <= 0 || amount > MenuCountMax) return -14;
            restInfo = rest.GetInfo(restID);

            DateTime now = DateTime.Now;
            DateTime today = DateTime.Parse(now.ToString("yyyy-MM-dd"));
            now = DateTime.Now;
            DateTime deliver = DateTime.Parse(deliverDate);

            ts = deliver.Subtract(today);
            // Dates are compared at day precision against today: ReserveDays 1 accepts today and
            // tomorrow and rejects the day after.
            if (ts.TotalDays > restInfo.ReserveDays || ts.TotalDays < 0)
            {
                return -17;
            }

            oc2.tempInfo.UserID = userID;
            oc2.tempInfo.ClassID = 2;
            oc2.tempInfo.SourceID = sourceID;
            string deliverTimes = oc2.GetDeliverDate();
            // Once the box has a saved date, every later item must be for the same day, so one box
            // holds a single delivery date.
            if (deliverTimes.Length > 0)
            {
                try
                {
                    now = DateTime.Parse(deliverDate);
                    if (!now.Equals(DateTime.Parse(deliverTimes)))
                    {
                        return -16;
                    }
                }
                catch
                {
                    return -1;
                }
            }
            IList<SuiteMenuElementDetailInfo> smedi = new List<SuiteMenuElementDetailInfo>();
            GetElementDetail(smedi, dataConfig.SuiteMenuConfigElement, m1);
            GetElementDetail(smedi, dataConfig.SuiteMenuConfigElement, m2);
            GetElementDetail(smedi, dataConfig.SuiteMenuConfigElement, m3);
            GetElementDetail(smedi, dataConfig.SuiteMenuConfigElement, m4);
            GetElementDetail(smedi, dataConfig.SuiteMenuConfigElement, m5);
            GetElementDetail(smedi, dataConfig.SuiteMenuConfigElement, m6);
            GetElementDetail(smedi, dataConfig.SuiteMenuConfigElement, m7);
            GetElementDetail(smedi, dataConfig.SuiteMenuConfigElement, m8);
            GetElementDetail(smedi, dataConfig.SuiteMenuConfigElement, m9);
            GetElementDetail(smedi, dataConfig.SuiteMenuConfigElement, m10);

            // At least one posted element id must match the config's elements.
            if (smedi.Count == 0) return -15;

            oi.RestID = dataConfig.RestID;
            oi.MenuID = dataConfig.MenuID;
            oi.MenuName = dataConfig.MenuName;
            oi.ConfigID = dataConfig.ConfigID;
            oi.ConfigName = dataConfig.ConfigName;
            oi.Amount = amount;
            oi.ClassID = dataConfig.ClassID;
            oi.Price = dataConfig.Price;
            oi.Discount = dataConfig.Discount;
            oi.ElementDetail = smedi;
            oi.Integral = IntegralCount;
            oi.RuleMark = RuleMark;
            // The element names are joined with '+' into OrderContent, which GetOrderTable2 shows
            // in its element column.
            for (int i = 0; i < smedi.Count; i++)
                oi.OrderContent = oi.OrderContent + smedi[i].Name + "+";
            oi.OrderContent = oi.OrderContent.TrimEnd('+');

            smo.tempInfo.UserID = userID;
            smo.tempInfo.ClassID = 0;
            smo.tempInfo.SourceID = sourceID;
            // A result of 1 or more records the delivery date, which fixes the box's day for later
            // adds.
            int result = smo.Add(0, oi);
            if (result >= 1)
            {
                oc2.SaveDeliverDate(deliverDate);
            }

            return result;
        }
        catch (Exception)
        {
            return -20;
        }
    }

    [AjaxPro.AjaxMethod]
    public int add2SOrder(int restID, int menuID, int amount
         , int sourceID, int userID, string deliverDate)
    {
        try
        {
            // Simple-menu counterpart of add2Order, using the session user and the restaurant's
            // delivery flags, with the same return codes apart from -15.
            userID = du.getUserID();
            SimpleOrderSubmitInfo oi = new SimpleOrderSubmitInfo();
            OrderCookie oc2 = new OrderCookie();

            MenuTableInfo m = new MenuTableInfo();
            m.MenuTableId = menuID;

            MenuTableInfo dataConfig = mt.GetInfo(m);

            int deliveryDay = 0;
            deliveryDay = sydania.Utility.Global.dayInWeek();

            restInfo = rest.GetInfo(restID);

            if (restInfo.IsDeliver == 0) return -11;
            if (restInfo.IsDeliver == 4) return -18;
            if (dataConfig.DeliverDay == 0) return -13;
            if (amount <= 0 || amount > MenuCountMax) return -14;
            restInfo = rest.GetInfo(restID);

            DateTime now = DateTime.Now;
            DateTime today = DateTime.Parse(now.ToString("yyyy-MM-dd"));
            now = DateTime.Now;
            DateTime deliver = DateTime.Parse(deliverDate);

            ts = deliver.Subtract(today);
            if (ts.TotalDays > restInfo.ReserveDays || ts.TotalDays < 0)
            {
                return -17;
            }

            oc2.tempInfo.UserID = userID;
            oc2.tempInfo.ClassID = 2;
            oc2.tempInfo.SourceID = sourceID;
            string deliverTimes = oc2.GetDeliverDate();
            if (deliverTimes.Length > 0)
            {
                try
                {
                    now = DateTime.Parse(deliverDate);
                    if (!now.Equals(DateTime.Parse(deliverTimes)))
                    {
                        return -16;
                    }
                }
                catch
                {
                    return -1;
                }
            }

            oi.RestID = dataConfig.RestID;
            oi.MenuID = dataConfig.MenuTableId;
            oi.MenuName = dataConfig.Name;

            oi.Amount = amount;
            oi.ClassID = dataConfig.ClassId;
            oi.Price = dataConfig.Price;
            // Simple items carry no discount, so a factor of 1 keeps price times amount unchanged
            // in the totals.
            oi.Discount = 1;

            smos.tempInfo.UserID = userID;
            smos.tempInfo.ClassID = 0;
            smos.tempInfo.SourceID = sourceID;
            int result = smos.Add(0, oi);
            // Here the date is saved only on a result of exactly 1, unlike add2Order, which
            // accepts any result of at least 1.
            if (result == 1)
            {
                oc2.SaveDeliverDate(deliverDate);
            }

            return result;
        }
        catch (Exception)
        {
            return -20;
        }
    }

    /// <summary>
    /// 保存订单楼宇
    /// </summary>
    /// <param name="areaID"></param>
    /// <returns></returns>
    [AjaxPro.AjaxMethod]
    public int SaveOrderArea(int areaID)
    {

        // Builds a one-row table whose only meaningful values are the user id and area id, with
        // the other recipient columns blank.
        DataTable dt = new DataTable()
        {
            Columns =
            {
                new DataColumn("UserID",typeof(int)),
                new DataColumn("Name",typeof(string)),
                new DataColumn("Phone",typeof(string)),
                new DataColumn("AddressID",typeof(int)),
                new DataColumn("ProvinceId",typeof(string)),
                new DataColumn("CityId",typeof(string)),
                new DataColumn("RegionId",typeof(string)),
                new DataColumn("ZoneId",typeof(string)),
                new DataColumn("AreaId",typeof(string)),
                new DataColumn("NewAreaName",typeof(string)),
                new DataColumn("Address",typeof(string)),
                new DataColumn("DeliverTime",typeof(string)),
                new DataColumn("Note",typeof(string)),
            }

        };
        DataRow row = dt.NewRow();

        row["UserID"] = du.getUserID().ToString();
        row["Name"] = "";
        row["Phone"] = "";
        row["AddressID"] = 0;
        row["ProvinceId"] = "";
        row["CityId"] = "";
        row["RegionId"] = "";
        row["ZoneId"] = "";
        row["AreaId"] = areaID.ToString();
        row["NewAreaName"] = "";
        row["Address"] = "";
        row["DeliverTime"] = "";
        row["Note"] = "";
        dt.Rows.Add(row);
        string cs = "";
        // The row is serialised to text, compressed and Base64-encoded before being stored, and
        // GetOrderUserInfo reverses these steps in the opposite order.
        cs = sydania.Utility.Global.DataTable2String(dt);
        string csb = "";
        csb = sydania.Compress.Compress.ToBase64String(sydania.Compress.Compress.CompressString(cs));

        // The cookie is named with the prefix plus the current user id and given int.MaxValue as
        // its lifetime argument.
        sydania.Utility.Cookie ck = new sydania.Utility.Cookie(cookieName + du.getUserID(), int.MaxValue);
        ck.SetCookie(cookieName + du.getUserID(), csb);

        return 1;
    }


    #region 获取订餐用户信息
    public DataTable GetOrderUserInfo()
    {
        string csb = "";
        // Reads the cookie written by SaveOrderArea, decodes and decompresses it, and rebuilds the
        // table.
        sydania.Utility.Cookie ck = new sydania.Utility.Cookie(cookieName + du.getUserID(), int.MaxValue);
        csb = ck.GetCookieData(cookieName + du.getUserID());
        string csb2 = "";
        csb2 = sydania.Compress.Compress.DecompressString(sydania.Compress.Compress.FromBase64String(csb));

        DataTable dt2 = sydania.Utility.Global.String2DataTable(csb2);
        return dt2;
    }
    #endregion
    /// <summary>
    /// 检查是重复订餐
    /// </summary>
    /// <param name="userID">用户标识</param>
    /// <param name="deliverDate">订单日期</param>
    /// <returns></returns>
    [AjaxPro.AjaxMethod]
    public int CheckDeliverDate(int sourceID, int userID, string deliverDate)
    {
        // Compares the given date with the box's saved date for the session user: 1 when equal, -1
        // when different, and -2 when either fails to parse, including an empty saved date.
        sydania.Web.App_Code.OrderCookie oc2 = new OrderCookie();
        oc2.tempInfo.UserID = du.getUserID();
        oc2.tempInfo.ClassID = 2;
        oc2.tempInfo.SourceID = 0;
        try
        {
            if (DateTime.Parse(deliverDate).Equals(DateTime.Parse(oc2.GetDeliverDate())))
            {
                return 1;
            }
            else return -1;
        }
        catch
        {
            return -2;
        }
    }

    [AjaxPro.AjaxMethod]
    public string is67()
    {
        // Returns today's English weekday name, such as "Saturday".
        return System.DateTime.Now.DayOfWeek.ToString();
    }
    [AjaxPro.AjaxMethod]
    public string getHour()
    {
        // Returns the current hour, 0 to 23, as text.
        return System.DateTime.Now.Hour.ToString();
    }
    [AjaxPro.AjaxMethod]
    public double checkNow(string t)
    {
        DateTime now = DateTime.Now;
        // Minutes from today's time t to now, negative while t is still ahead: at 11:40 with t
        // "12:00" the result is -20.
        return ((TimeSpan)(now.Subtract(DateTime.Parse(DateTime.Now.ToString("yyyy-MM-dd") + " " + t)))).TotalMinutes;

    }
    [AjaxPro.AjaxMethod]
    public string getTime()
    {
        // Server clock as long date, long time and the utility's weekday text, joined by spaces.
        return System.DateTime.Now.ToLongDateString() + " " + System.DateTime.Now.ToLongTimeString() + " " + sydania.Utility.Global.getWeek();
    }








    /// <summary>
    /// 根据文件编号获取文件路径
    /// </summary>
    /// <param name="id">文件标识</param>
    /// <returns></returns>
    public string GetFilePath(int id)
    {
        // Id 0 maps to the placeholder menu image; other ids are resolved through the upload file
        // provider.
        if (id == 0) return "/upload/system/menuNone.jpg";
        else
        {
            sydania.DataProviders.UserUploadFile uuf = new sydania.DataProviders.UserUploadFile();
            return uuf.GetFilePath((long)id);
        }
    }


    [AjaxPro.AjaxMethod]
    public StandardAreaListInfo GetSuggestAreaList(int ProvinceId, int CityId, int RegionId, string Name, string Letter, int PageIndex, int PageSize, int restid)
    {
        // Copies the search and paging filters into the parameter object for the address business
        // layer.
        sydania.BLL.Address ab = new sydania.BLL.Address();
        StandardAreaParamInfo dot = new StandardAreaParamInfo();
        dot.ProvinceId = ProvinceId;
        dot.CityId = CityId;
        dot.RegionId = RegionId;
        dot.Name = Name;
        dot.Letter = Letter;
        dot.PageIndex = PageIndex;
        dot.PageSize = PageSize;
        dot.RestId = restid;

        // The allowed area count comes from the permission settings for the area system module.
        dot.AllowAreaCount = MelriRixDecrypt.LicenceHelper.PermissionsSettings.AllowAreaCount(MelriRixDecrypt.LicenceHelper.Module.AreaSystem);

        return ab.GetStandardAreaList(dot);
    }

    /// <summary>
    /// 获得订餐人信息
    /// </summary>
    /// <param name="mobile">用户手机</param>
    /// <param name="phone">用户电话</param>
    /// <returns></returns>
    [AjaxPro.AjaxMethod]
    public DataTable GetUserInfo(string mobile, string phone)
    {
        // Guests get null; members can look up saved recipients by mobile and phone.
        if (du.IsLogin() <= 0)
            return null;
        OrderUserInfo oui = new OrderUserInfo();
        oui.Mobile = mobile;
        oui.Phone = phone;
        return orderB.GetOrderUserInfoList(oui);
    }

    /// <summary>
    /// 删除订餐人信息
    /// </summary>
    /// <param name="id">记录编号</param>
    /// <returns></returns>
    [AjaxPro.AjaxMethod]
    public int deleteUserInfo(int id)
    {
        // Guests get 0; members delete the record through the order business layer and get its
        // result.
        if (du.IsLogin() <= 0)
            return 0;
        return orderB.DeleteOrderUserInfo(id);
    }
}
