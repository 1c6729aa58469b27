/*
 * Runs the meal-box checkout block of a shop page and the AjaxPro calls its client script makes.
 * Page_Load looks up the child controls, registers the class with AjaxPro, loads the restaurant
 * named by the restId request value, fills the delivery-date labels from the order cookie and
 * shows the restaurant's service promise. The AJAX methods work on two carts: smo holds suite-menu
 * lines with configured elements and smos holds simple-menu lines. When both hold lines, suite
 * lines win for listing, quantity changes and submission. Before a cart method that deletes,
 * clears or lists lines, each of these methods sets tempInfo (user from du.getUserID(), ClassID 0,
 * SourceID 0). Checkout runs SaveOrderOtherInfo, which validates and saves contact details and
 * then calls submitOrderInfo to validate again, submit, and on real success clear the carts and
 * cookies.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using AjaxPro;
using sydania.Web.App_Code;
using sydania.Utility;
using sydania.Model;
using sydania.BLL;
using sydania.BLL.Shop;
// purpose: 订餐结算区块

namespace sydania.Web.Controls.Shop
{
    using Rest = sydania.BLL.Rest;
    using SuiteMenu = sydania.BLL.SuiteMenu;
    using Address = sydania.BLL.Address;
    /// <summary>
    /// The user control behind the meal box; instance fields below carry state between steps within
    /// a single call, and several methods overwrite the same shared fields.
    /// </summary>
    public class MealBox : System.Web.UI.UserControl
    {
        #region 网页元素
        /// <summary>
        /// The page element fields are null until Page_Load assigns them with FindControl; only
        /// Page_Load and getPromit read them.
        /// </summary>
        private HtmlInputHidden MealBox_thistime;
        private HtmlInputText tbName;
        private HtmlInputText tbMobile;
        private HtmlInputText tbPhone;
        private HtmlInputText tbExtension;
        private HtmlInputText tbAddress;
        private HtmlGenericControl spDeliverDateShow;
        private HtmlSelect ddlDeliverTime;
        private HtmlGenericControl spDeliverDate;
        private TextBox tbNote;
        private HtmlGenericControl restPromises;
        #endregion

        #region 私有变量
        /// <summary>
        /// Upper bound for the "+" link: a line whose Amount is already 500 or more is rendered
        /// without an increase link. This is a display check only, not enforced on the server.
        /// </summary>
        public int MenuCountMax = 500;
        /// <summary>
        /// Replaced by rest.GetInfo in Page_Load, getPromit and IsDeliverTime, so whichever ran
        /// last decides its content.
        /// </summary>
        private RestInfo restInfo = new RestInfo();
        private Rest rest = new Rest();
        /// <summary>
        /// Used only by deleteMenu to look up a configuration's element list.
        /// </summary>
        private SuiteMenu sm = new SuiteMenu();
        /// <summary>
        /// Suite-menu cart; its tempInfo must be set before GetOrder, Delete or Clear so the cart
        /// targets the current user.
        /// </summary>
        private SuiteMenuOrderSubmit smo = new SuiteMenuOrderSubmit();
        /// <summary>
        /// Simple-menu cart, handled like smo but its lines carry no configuration or elements.
        /// </summary>
        private SimpleOrderSubmit smos = new SimpleOrderSubmit();
        // 客户端使用类
        private MenuTable mt = new MenuTable();
        private sydaniaUser du = new sydaniaUser();
        private OrderOther orderOther = new OrderOther();
        /// <summary>
        /// Shared holder for orderOther.GetInfo() results in GetOrderTable, getMsg and getAlert.
        /// </summary>
        private OrderOtherInfo info = new OrderOtherInfo();   // 获取地址信息
        /// <summary>
        /// Overwritten by GetOrderTable2, SaveOrderOtherInfo and IsDeliverTime; submitOrderInfo
        /// uses its own local of the same name.
        /// </summary>
        private OrderOtherInfo orderOtherInfo = new OrderOtherInfo();
        // 存放订单容器
        private IList<SuiteMenuOrderSubmitInfo> o = new List<SuiteMenuOrderSubmitInfo>();
        /// <summary>
        /// Both lists are reloaded from the carts at the start of every method that reads them.
        /// </summary>
        private IList<SimpleOrderSubmitInfo> os = new List<SimpleOrderSubmitInfo>();

        //存放table返回的实体内容
        private OrderTableReturn orderTableReturn = new OrderTableReturn();
        /// <summary>
        /// Used by GetOrderTable2 for GetIntegralByRules; GetOrderTable declares a local Order with
        /// the same name.
        /// </summary>
        private Order order = new Order();

        // 餐箱缓存
        // 餐箱餐馆名称
        public string MealBox_RestName = "";
        // 餐箱餐馆Id
        public int MealBox_RestID = 0;
        // 是否登录
        public bool MealBox_IsLogin = false;
        /// <summary>
        /// Number of element-id slots in a deleteMenu call (m1..m10); client call strings are
        /// padded to this many values with 0, and elements past the tenth are not passed.
        /// </summary>
        private int ConfigContentMax = 10;

        /// <summary>
        /// Set only by the field initializer; -1 is its starting value.
        /// </summary>
        public int DayIndex = -1;               // 哪个时段
        public int RestID = 0;            // 餐馆ID
        public int MealBoxIndex = 0;     // 餐箱颜色

        /// <summary>
        /// Delivery fee shown by GetOrderTable2, clamped to 0 when the stored value is negative.
        /// </summary>
        public float otherMoney = 0;
        public User user = new User();
        OrderCookie orderCookie = new OrderCookie();
        /// <summary>
        /// A second OrderOther used by submitOrderInfo and ReloadDeliverTimeCooke to save order
        /// details.
        /// </summary>
        OrderOther oot = new OrderOther();
        private string DeliverDate = "";
        /// <summary>
        /// Keeps its initializer value; the date check in Page_Load writes only to the labels.
        /// </summary>
        private bool isToday = true;
        /// <summary>
        /// Parsed from restInfo.ResponseTime in Page_Load; IsDeliverTime uses
        /// orderOtherInfo.ResponseTime instead.
        /// </summary>
        private int ResponseTime = 0;
        #endregion

        #region 页面加载
        /// <summary>
        /// Order matters: controls must be found before the delivery-date labels and promise label
        /// are written, and RestID must be read before rest.GetInfo and getPromit.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            //获取网页元素
            MealBox_thistime = ((HtmlInputHidden)FindControl("MealBox_thistime"));
            tbName = ((HtmlInputText)FindControl("tbName"));
            tbMobile = ((HtmlInputText)FindControl("tbMobile"));
            tbPhone = ((HtmlInputText)FindControl("tbPhone"));
            tbExtension = ((HtmlInputText)FindControl("tbExtension"));
            tbAddress = ((HtmlInputText)FindControl("tbAddress"));
            spDeliverDateShow = ((HtmlGenericControl)FindControl("spDeliverDateShow"));
            ddlDeliverTime = ((HtmlSelect)FindControl("ddlDeliverTime"));
            spDeliverDate = ((HtmlGenericControl)FindControl("spDeliverDate"));
            tbNote = ((TextBox)FindControl("tbNote"));
            restPromises = ((HtmlGenericControl)FindControl("restPromises"));

            //绑定dataTable到javascript里，改方法为ajax.net提供
            AjaxPro.Utility.RegisterTypeForAjax(typeof(MealBox));

            // 获取餐馆ID
            RestID = int.Parse(sydania.Utility.Global.RequestInt("restId"));
            // 获取餐箱颜色
            MealBoxIndex = App_Code.MealBoxColorCookie.GetIndex();
            // 获取餐馆信息
            restInfo = rest.GetInfo(RestID);
            MealBox_RestName = restInfo.Name;
            MealBox_RestID = restInfo.RestId;
            // Stores the server clock in HH.mm form for the client, e.g. 14:05 becomes "14.05".
            MealBox_thistime.Value = DateTime.Now.ToString("HH.mm");
            // Also outside the try block; a non-numeric ResponseTime throws here.
            ResponseTime = int.Parse(restInfo.ResponseTime);

            // 加载送餐日期
            try
            {
                OrderCookie deliverCookie = new OrderCookie();
                DeliverDate = deliverCookie.GetDeliverDate();
                // An empty cookie means no date was chosen, so today's date in yyyy-MM-dd form is
                // used.
                if (DeliverDate == "") DeliverDate = DateTime.Now.ToString("yyyy-MM-dd");
                spDeliverDate.InnerHtml = DeliverDate;
                if (sydania.Utility.Global.IsToday(DeliverDate))
                {
                    spDeliverDateShow.InnerHtml = "今天";
                }
                else
                {
                    // Dates other than today are shown in year-month-day form with Chinese unit
                    // characters.
                    spDeliverDateShow.InnerHtml = DateTime.Parse(DeliverDate).ToString("yyyy年MM月dd日");
                }
            }
            catch
            {
            }

            //是否为登录
            MealBox_IsLogin = IsLogin();
            
            //获取备注内的餐饮承诺
            getPromit();

        }
        #endregion

        #region 获取餐馆服务承诺
        /// <summary>
        /// Fetches the restaurant again by RestID and writes the promise only when IntroInfo.Agree
        /// is non-empty; otherwise the label keeps its markup content.
        /// </summary>
        private void getPromit()
        {
            restInfo = rest.GetInfo(RestID);
            if (restInfo.IntroInfo.Agree != "")
            {
                restPromises.InnerHtml = "本店服务承诺：" + restInfo.IntroInfo.Agree;
            }
        }
        #endregion

        #region 页面事件处理函数

        #region 获取订单列表
        /// <summary>
        /// Builds the compact order table as HTML. It saves the colour index to its cookie first,
        /// ignores the incoming pageSource and userID (forcing 0 and du.getUserID()), and lists
        /// suite lines if any exist, else simple lines, else an empty-cart row. The delivery date
        /// is then attached.
        /// </summary>
        [AjaxPro.AjaxMethod]
        public OrderTableReturn GetOrderTable(int pageSource, int userID,int MealBoxColorIndex)
        {
            App_Code.MealBoxColorCookie.SetIndex(MealBoxColorIndex);
            pageSource = 0;
            userID = du.getUserID();

            double price = 0;           //订单总价
            int amount = 0;             //总数量
            float totalIntegral = 0;
            string strHtml = "";

            smo.tempInfo.UserID = userID;
            smo.tempInfo.ClassID = 0;
            smo.tempInfo.SourceID = pageSource;
            smos.tempInfo.UserID = userID;
            smos.tempInfo.ClassID = 0;
            smos.tempInfo.SourceID = pageSource;

            // Always true because pageSource was set to 0 just above.
            if (pageSource == 0)
            {
                strHtml += "<table class=\"tbl_1\">";
                strHtml += "<tr><th colspan=\"3\">餐品名称</th><th>份 数</th></tr>";
                o = smo.GetOrder();
                os = smos.GetOrder();
                if (o.Count > 0)
                {
                    string onmousedown = "";
                    for (int i = 0; i < o.Count; i++,MealBoxColorIndex ++)
                    {
                        // Builds the client delete call, e.g. RestID 3, MenuID 12, ConfigID 7 with
                        // element ids 5 and 8 gives "deleteMenu(3,12,7,5,8,0,0,0,0,0,0,0,0)"; the
                        // padding keeps the argument count fixed at ten element slots.
                        string v = "deleteMenu(";
                        v += o[i].RestID;
                        v += "," + o[i].MenuID;
                        v += "," + o[i].ConfigID;
                        for (int j = 0; j < ConfigContentMax; j++)
                        {
                            if (o[i].ElementDetail.Count > j)
                                v += "," + o[i].ElementDetail[j].ElementID;
                            else
                                v += ",0";
                        }
                        v += ")";

                        string js="";
                        string js1="";
                        // The "－" link appears only when Amount is above 1 and "+" only below
                        // MenuCountMax. Both pass the row index i, which ContentAmountSub/Add
                        // forward to the cart, so it must match the GetOrder list order.
                        if (o[i].Amount >1)
                            js = "<a class='import' href='javascript:void(0)' onmousedown='ContentAmountSub(" + i.ToString() + ")' >[&nbsp;－]</a>&nbsp;";
                        if (o[i].Amount < MenuCountMax)
                            js1 = "&nbsp;<a class='replace_f14' href='javascript:void(0)' onmousedown='ContentAmountAdd(" + i.ToString() + ")' >[<span style='font-size:14px;'>＋</span>]</a>";
                        
                        
                            strHtml += "<tr><td colspan=\"3\" style=\"background-color:;\">" + o[i].MenuName + "(" + o[i].ConfigName + ")" + "<br /><a class=\"normal\" href=\"javascript:void(0);\" onclick=\"" + v + "\">［取消］</a></td><td style=\"background-color:;\">" + js + o[i].Amount + "份" + js1 + "</td></tr>";
                     
                        

                        
                        
                        // Points rule: with RuleMark 0 points scale with spend, otherwise with
                        // quantity only. E.g. Price 12, Amount 2, Integral 0.5 gives 12 points
                        // when RuleMark is 0 and 1 point otherwise.
                        if (o[i].RuleMark == 0)
                        {
                            totalIntegral += System.Convert.ToSingle(o[i].Price * o[i].Amount * o[i].Integral);
                        }
                         else{
                            totalIntegral += System.Convert.ToSingle( o[i].Amount * o[i].Integral);
                        }
                        


                        // The food total applies Discount, e.g. Price 12, Amount 2, Discount 0.9
                        // adds 21.6.
                        price += o[i].Price * o[i].Amount * o[i].Discount;
                        amount += o[i].Amount;
                    }
                }
                else if (os.Count > 0)
                {
                    for (int i = 0; i < os.Count; i++)
                    {
                       string  v = "deleteSMenu(";
                        v += os[i].RestID;
                        v += "," + os[i].MenuID;
                        v += ")";

                        string js = "";
                        string js1 = "";
                        if (os[i].Amount > 1)
                            js = "<a class='import' href='javascript:void(0)' onclick='ContentAmountSub(" + i.ToString() + ")'>[&nbsp;－]</a>&nbsp;";
                        if (os[i].Amount < MenuCountMax)
                            js1 = "&nbsp;<a class='replace_f14' href='javascript:void(0)' onclick='ContentAmountAdd(" + i.ToString() + ")'>[<span style='font-size:14px;'>＋</span>]</a>";

                        strHtml += "<tr><td colspan=\"3\" style=\"background-color:;\">" + os[i].MenuName + "<br /><a class=\"normal\" href=\"javascript:void(0);\" onclick=\"" + v + "\">［取消］</a></td><td style=\"background-color: ;\">" + js + os[i].Amount + "份" + js1 + "</td></tr>";

                        price += os[i].Price * os[i].Amount * os[i].Discount;
                        amount += os[i].Amount;

                    }
                }
                else if (o.Count == 0 && os.Count == 0)
                {
                    strHtml += "<tr><td colspan='4'>您还未订购餐品，请快快订餐吧！</td></tr>";
                }
                Order order = new Order();
                string divStr = "";



                // Only logged-in users see the points line; for others totalIntegral is zeroed
                // before display.
                if (du.IsLogin() > 0)
                {
                    divStr = "<br />完成交易后可获赠<span class=\"f_01\">" + totalIntegral.ToString() +"分</span>的积分奖励。";
                }
                else
                {
                    totalIntegral = 0;
                    divStr = "<br />您还未登录，登录后才有积分赠送哦^_^";
                }
                // DeliveryMoney is added to the food total for the grand total. E.g. price 21.6
                // with fee 5 shows "5.00", "21.60" and a total of "26.60";
                // float.Parse(...ToString()) turns the double into a float for 0.00 formatting.
                info = orderOther.GetInfo();
                strHtml = strHtml + "<tr><th style='text-align:right;'>外送费：</th><td class=\"f_01\">" + info.DeliveryMoney.ToString("0.00") + "元</td><th style='text-align:right;'>餐费：</th><td class=\"f_01\">" + float.Parse(price.ToString()).ToString("0.00") + "元</td></tr><tr><td colspan=\"4\" align='right'>合计：<font class=\"f_01\">" + float.Parse((price + info.DeliveryMoney).ToString()).ToString("0.00") + "元（共" + amount.ToString() + "份） </span></td></tr></table>" + divStr +"";


                orderTableReturn.ListStr = strHtml;
                orderTableReturn.TotalAmount = amount;
            }
            else
            {
            }

            // 加载送餐日期
            orderTableReturn.DeliverDate = orderCookie.GetDeliverDate();
            if (orderTableReturn.DeliverDate == "") orderTableReturn.DeliverDate = DateTime.Now.ToString("yyyy-MM-dd");
            if (sydania.Utility.Global.IsToday(orderTableReturn.DeliverDate))
            {
                orderTableReturn.DeliverDateShow = "今天";
            }
            else
            {
                orderTableReturn.DeliverDateShow = DateTime.Parse(orderTableReturn.DeliverDate).ToString("yyyy年MM月dd日");
            }
            return orderTableReturn;
        }
        #endregion

        //简洁的版本，改变左上角订单状态时刷新调用该方法
        #region 获取订单列表2
        [AjaxPro.AjaxMethod]
        public OrderTableReturn GetOrderTable2(int pageSource, int userID)
        {
            // Wider version of the table with element content, unit price, row subtotal and
            // per-row points. Like GetOrderTable it ignores the incoming pageSource and userID,
            // but it does not touch the colour cookie or the delivery-date fields and shows points
            // without a login check.
            pageSource = 0;
            userID = du.getUserID();
            double price = 0;           //订单总价
            int amount = 0;             //总数量
            float totalIntegral = 0;
            string strHtml = "";
            smo.tempInfo.UserID = userID;
            smo.tempInfo.ClassID = 0;
            smo.tempInfo.SourceID = pageSource;
            smos.tempInfo.UserID = userID;
            smos.tempInfo.ClassID = 0;
            smos.tempInfo.SourceID = pageSource;
            if (pageSource == 0)
            {
                o = smo.GetOrder();
                os = smos.GetOrder();
                if (o.Count > 0)
                {
                    strHtml += "<table class=\"tbl_2\"><tr><th style=\"width: 223px;\">餐品名称</th><th style=\"width: 381px;\">配&nbsp;&nbsp;&nbsp;品</th><th style=\"width: 75px;\">单价（元）</th><th style=\"width: 74px;\">数量（份）</th><th style=\"width: 70px;\">小计（元）</th><th style=\"width: 70px;\">积分（分）</th><th style=\"width: 70px;\">操&nbsp;&nbsp;作</th></tr>";
                    // RestID is reset to the restaurant of the first suite line.
                    RestID = o[0].RestID;
                    for (int i = 0; i < o.Count; i++)
                    {
                        string v = "deleteMenu2(";
                        v += o[i].RestID;
                        v += "," + o[i].MenuID;
                        v += "," + o[i].ConfigID;
                        for (int j = 0; j < ConfigContentMax; j++)
                        {
                            if (o[i].ElementDetail.Count > j)
                                v += "," + o[i].ElementDetail[j].ElementID;
                            else
                                v += ",0";
                        }
                        v += ")";
                        string js = "";
                        string js1 = "";
                        if (o[i].Amount > 1)
                            js = "<a class='import' href='javascript:void(0)' onmousedown='ContentAmountSub2(" + i.ToString() + ")'>[&nbsp;－]</a>&nbsp;";
                        if (o[i].Amount < MenuCountMax)
                            js1 = "&nbsp;<a class='replace_f14' href='javascript:void(0)' onmousedown='ContentAmountAdd2(" + i.ToString() + ")' >[<span style='font-size:14px;'>＋</span>]</a>";
                        // The row subtotal is Price*Amount without Discount, while the footer
                        // total uses the discounted price. E.g. Price 12, Amount 2, Discount 0.9
                        // shows 24.00 in the row but adds 21.60 to the total.
                        strHtml += "<tr><td style=\"background-color:;\">" + o[i].MenuName + "(" + o[i].ConfigName + ")</td><td>" + o[i].OrderContent + "</td><td>" + o[i].Price.ToString("0.00") + "</td><td style=\"background-color: ;\">" + js + o[i].Amount + js1 + "</td><td>" + float.Parse((o[i].Price * o[i].Amount).ToString()).ToString("0.00") + "</td><td style='font-weight:bold;'>" + (o[i].RuleMark == 0 ? o[i].Price * o[i].Amount * o[i].Integral : o[i].Amount * o[i].Integral) + "</td><td><a class=\"normal\" href=\"javascript:void(0);\" onclick=\"" + v + "\">［取消］</a></td></tr>";
                        if (o[i].RuleMark == 0)
                        {
                            totalIntegral += System.Convert.ToSingle(o[i].Price * o[i].Amount * o[i].Integral);
                        }
                        else
                        {
                            totalIntegral += System.Convert.ToSingle(o[i].Amount * o[i].Integral);
                        }
                        price += o[i].Price * o[i].Amount * o[i].Discount;
                        amount += o[i].Amount;
                    }

                    orderOtherInfo = orderOther.GetInfo();
                    otherMoney = orderOtherInfo.DeliveryMoney;
                    // A negative stored delivery fee is shown and added as 0.
                    if (otherMoney < 0) otherMoney = 0;

                    // The footer total adds otherMoney to the discounted food total.
                    strHtml += "<tr><th><span class=\"f_00\">外送服务费：</span><span class=\"f_01\">" + otherMoney.ToString("0.00") + "元</span></th><th colspan='2' class=\"f_00\" style=\"text-align: right; font-size:16px; width: 410px;\">合计：</th><th><span style=' font-size:16px; font-weight:bold;' class=\"f_01\">" + amount.ToString() + "</span></th><th><span style=' font-size:16px; font-weight:bold;' class=\"f_01\">" + float.Parse((price + otherMoney).ToString()).ToString("0.00") + "</span></th><th><span style='font-weight:bold; font-size:16px;' class=\"f_01\">" + totalIntegral.ToString() + "</span></th><th>&nbsp;</th></tr></table>";
                }
                else if (os.Count > 0)
                {
                    strHtml += "<table class=\"tbl_2\"><tr><th style=\"width: 269px;\">餐品名称</th><th style=\"width: 410px; text-align:center;\">单价（元）</th><th style=\"width: 74px;\">数量（份）</th><th style=\"width: 70px;\">小计（元）</th><th style=\"width: 70px;\">操&nbsp;&nbsp;作</th></tr>";
                    // Simple-menu branch: the delivery fee cell is the literal 0, the total
                    // excludes any fee, and price.ToString("") uses general number formatting
                    // rather than 0.00.
                    RestID = os[0].RestID;
                    for (int i = 0; i < os.Count; i++)
                    {
                        string m = "deleteSMenu2(" + os[i].RestID + "," + os[i].MenuID + ")";
                        string js = "";
                        string js1 = "";

                        if (os[i].Amount > 1)
                            js = "<a class='import' href='javascript:void(0)' onmousedown='ContentAmountSub2(" + i.ToString() + ")' >[&nbsp;－]</a>&nbsp;";
                        if (os[i].Amount < MenuCountMax)
                            js1 = "&nbsp;<a class='replace_f14' href='javascript:void(0)' onmousedown='ContentAmountAdd2(" + i.ToString() + ")' >[<span style='font-size:14px;'>＋</span>]</a>";

                        strHtml += "<tr><td style=\"background-color:;\">" + os[i].MenuName + "</td><td>" + os[i].Price + "</td><td style=\"background-color: ;\">" + js + os[i].Amount + js1 + "</td><td>" + os[i].Price * os[i].Amount + "</td><td><a class=\"normal\" href=\"javascript:void(0);\" onclick=\"" + m + "\">［取消］</a></td></tr>";
                        price += os[i].Price * os[i].Amount * os[i].Discount;
                        amount += os[i].Amount;
                    }

                    strHtml += "<tr><th><span class=\"f_00\">外送服务费：</span><span class=\"f_01\">0元</span></th><th class=\"f_00\" style=\"text-align: right; width: 410px;\">合计：</th><th><span class=\"f_01\">" + amount.ToString() + "</span></th><th><span class=\"f_01\">" + price.ToString("") + "</span></th><th>&nbsp;</th></tr></table>";
                }
                else if (o.Count == 0 && os.Count == 0)
                {
                    strHtml += "<table class=\"tbl_2\"><tr><th style=\"width: 223px;\">餐品名称</th><th style=\"width: 345px;\">配&nbsp;&nbsp;&nbsp;品</th><th style=\"width: 65px;\">单价（元）</th><th style=\"width: 74px;\">数量（份）</th><th style=\"width: 70px;\">小计（元）</th><th style=\"width: 116px;\">操&nbsp;&nbsp;作</th></tr><tr><td colspan='6'>您还未订购餐品，请快快订餐吧！</td></tr></tr></table>";
                }

                // Set on every call, including an empty cart where price is 0; the (int) cast
                // drops any fraction the rules return.
                orderTableReturn.OrderIntegral = (int)(order.GetIntegralByRules((float)price));
                orderTableReturn.ListStr = strHtml;
                orderTableReturn.TotalAmount = amount;
            }
            else
            {
            }



            return orderTableReturn;
        }
        #endregion

        #region 删除配
        /// <summary>
        /// Rebuilds the key of a suite cart line so smo.Delete can match it: restaurant, menu,
        /// config and the element list resolved from m1..m10. The incoming sourceID and userID are
        /// replaced by 0 and du.getUserID().
        /// </summary>
        [AjaxPro.AjaxMethod]
        public int deleteMenu(int restID, int menuID, int configID, int m1, int m2, int m3, int m4, int m5, int m6, int m7, int m8, int m9, int m10, int sourceID,int userID)
        {
            sourceID = 0;
            userID = du.getUserID();

            SuiteMenuOrderSubmitInfo info = new SuiteMenuOrderSubmitInfo();
            info.ConfigID = configID;
            info.RestID = restID;
            info.MenuID = menuID;
            // The element list of this configuration is the lookup source; GetElementDetail
            // tolerates a null list.
            SuiteMenuConfigDataDetailInfo smcdi = sm.SuiteMenuConfigDataDetailGet(configID);
            IList<SuiteMenuElementDetailInfo> elementDetail = new List<SuiteMenuElementDetailInfo>();
            // Slots are resolved in m1..m10 order; values that match no element of the
            // configuration (such as the 0 padding, unless an element has id 0) add nothing, and a
            // repeated id is added once per occurrence.
            GetElementDetail(elementDetail, smcdi.SuiteMenuConfigElement, m1);
            GetElementDetail(elementDetail, smcdi.SuiteMenuConfigElement, m2);
            GetElementDetail(elementDetail, smcdi.SuiteMenuConfigElement, m3);
            GetElementDetail(elementDetail, smcdi.SuiteMenuConfigElement, m4);
            GetElementDetail(elementDetail, smcdi.SuiteMenuConfigElement, m5);
            GetElementDetail(elementDetail, smcdi.SuiteMenuConfigElement, m6);
            GetElementDetail(elementDetail, smcdi.SuiteMenuConfigElement, m7);
            GetElementDetail(elementDetail, smcdi.SuiteMenuConfigElement, m8);
            GetElementDetail(elementDetail, smcdi.SuiteMenuConfigElement, m9);
            GetElementDetail(elementDetail, smcdi.SuiteMenuConfigElement, m10);
            info.ElementDetail = elementDetail;
            
            smo.tempInfo.UserID = userID;
            smo.tempInfo.ClassID = 0;
            smo.tempInfo.SourceID = sourceID;
            return smo.Delete(info);
        }

        /// <summary>
        /// 删除配
        /// </summary>
        [AjaxPro.AjaxMethod]
        public int deleteSMenu(int restID, int menuID, int sourceID,int userID)
        {
            userID = du.getUserID();
            sourceID = 0;
            SimpleOrderSubmitInfo info = new SimpleOrderSubmitInfo();
            info.RestID = restID;
            info.MenuID = menuID;
            smos.tempInfo.UserID = userID;
            smos.tempInfo.ClassID = 0;
            smos.tempInfo.SourceID = sourceID;
            return smos.Delete(info);
        }
        #endregion

        #region 添加菜品数量
        /// <summary>
        /// 添加菜品数量
        /// </summary>
        [AjaxPro.AjaxMethod]
        public int ContentAmountAdd(int index)
        {
            o = smo.GetOrder();
            os = smos.GetOrder();
            if (o.Count > 0)
            {
                return smo.ContentAmountAdd(index);
            }
            else if (os.Count > 0)
            {
                return smos.ContentAmountAdd(index);
            }
            else
            {
                return -2;
            }
        }
        #endregion

        #region 减少菜品数量
        /// <summary>
        /// 减少菜品数量
        /// </summary>
        [AjaxPro.AjaxMethod]
        public int ContentAmountSub(int index)
        {
            o = smo.GetOrder();
            os = smos.GetOrder();
            if (o.Count > 0)
            {
                return smo.ContentAmountSub(index);
            }
            else if (os.Count > 0)
            {
                return smos.ContentAmountSub(index);
            }
            else
            {
                return -2;
            }
        }
        #endregion

        #region 清空订单
        /// <summary>
        /// 清空订单
        /// </summary>
        [AjaxPro.AjaxMethod]
        public void orderClear(int sourceID,int userID)
        {
            userID = du.getUserID();
            smo.tempInfo.UserID = userID;
            smo.tempInfo.ClassID = 0;
            smo.tempInfo.SourceID = 0;
            smos.tempInfo.UserID = userID;
            smos.tempInfo.ClassID = 0;
            smos.tempInfo.SourceID = sourceID;
            App_Code.OrderCookie oc = new App_Code.OrderCookie();
            oc.tempInfo.UserID = userID;
            oc.tempInfo.ClassID = 2;
            oc.tempInfo.SourceID = sourceID;
            oc.ClearDeliverDate();
            App_Code.MealBoxColorCookie.SetIndex(0);
            smo.Clear();
            smos.Clear();
        }

        #endregion

        #region 保存订单内容检测
        [AjaxPro.AjaxMethod]
        public int CheckOrderRest(int restID)
        {
            // Thin wrapper so client script can ask how many ordered items belong to restID;
            // SaveOrderOtherInfo treats a result below 1 as an empty order.
            return App_Code.ShopFunction.CheckOrderRest(restID);
        }
        #endregion

        #region 保存差价
        [AjaxPro.AjaxMethod]
        public float GetDifference(int areaID)
        {
            // Thin wrapper exposing ShopFunction.GetDifference for an area to client script.
            return App_Code.ShopFunction.GetDifference(areaID);
        }
        #endregion

        #region 保存订单相关信息
        /// <summary>
        /// Checks run in order and stop at the first failure: ShopFunction.CheckShopState must
        /// return "1" (any other string becomes the message), the cart must hold items for restID
        /// (else Result -100), and the delivery time must fit. Contact details are then saved and
        /// submitOrderInfo does the submission. Any exception's message is returned instead of
        /// thrown.
        /// </summary>
        [AjaxPro.AjaxMethod]
        public OrderSubmitResultInfo SaveOrderOtherInfo(int restID, string deliverDate, string deliverTime, string name, string phone, string mobile, int addressID, int areaID, string address, string note, bool isCheck)
        {
            OrderSubmitResultInfo oit = new OrderSubmitResultInfo();

            try
            {
                string restMsg = App_Code.ShopFunction.CheckShopState(restID, deliverDate);
                if (restMsg != "1")
                {
                    oit.Message = restMsg;
                    return oit;
                }

                // 订单餐品检测
                int orderMenuNum = App_Code.ShopFunction.CheckOrderRest(restID);
                if (orderMenuNum < 1)
                {
                    oit.Message = "您的订单里没有餐品，请您重新下订单！";
                    oit.Result = -100;
                    return oit;
                }
                if (!IsDeliverTime(restID, deliverDate, deliverTime))
                {
                    oit.Message = "送达时间没有在餐馆送餐时间范围内，请重新选择送达时间！";
                    return oit;
                }

                // Starts from the stored details so fields not set here, such as DeliveryMoney or
                // RestID, are kept. deliverDate is used only for the checks; submitOrderInfo reads
                // the date from the cookie.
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
                orderOtherInfo.OrderMode = 0;
                // SaveInfo returning exactly 1 counts as success; the GetDifference result on the
                // next line is not used.
                if (orderOther.SaveInfo(orderOtherInfo) == 1)
                {
                    App_Code.ShopFunction.GetDifference(areaID);
                    return submitOrderInfo(restID, isCheck);
                }
                else
                {
                    oit.Message = "提交错误，请刷新页面重试！";
                    return oit;
                }
            }
            catch (Exception ex)
            {
                oit.Message = ex.Message;
                return oit;
            }
        }
        #endregion

        #region 提交订单
        /// <summary>
        /// Loads the saved order details, fills user, cookie delivery date and restaurant, then
        /// validates shop state (Result -100), the minimum order, name, phone or mobile, and
        /// delivery area, returning at the first failure. isCheck true only validates and submits
        /// as a check: nothing is cleared on return.
        /// </summary>
        [AjaxPro.AjaxMethod]
        public OrderSubmitResultInfo submitOrderInfo(int restId1, bool isCheck)
        {

            int userID = du.getUserID();
            OrderOtherInfo orderOtherInfo = orderOther.GetInfo();
            orderOtherInfo.UserID = userID;
            orderOtherInfo.DeliverDate = orderCookie.GetDeliverDate();
            orderOtherInfo.RestID = restId1;
            o = smo.GetOrder();
            os = smos.GetOrder();
            OrderSubmitResultInfo ret = new OrderSubmitResultInfo();

            DeliverArea da = new DeliverArea();
            ret.Message = "";
            // 检查餐馆状态
            string restMsg = App_Code.ShopFunction.CheckShopState(restId1, orderOtherInfo.DeliverDate);
            if (restMsg != "1")
            {
                ret.Message = restMsg;
                ret.Result = -100;
                return ret;
            }

            else if (!App_Code.ShopFunction.CheckDeliverMoney())
            {
                ret.Message = "您的订餐金额还未达到餐馆的最低起送标准！";
                return ret;
            }

            else if (orderOtherInfo.Name == string.Empty)
            {
                ret.Message = "您的订单还没有收餐人姓名，请填写收餐人姓名！";
                return ret;
            }

            else if (orderOtherInfo.Phone == string.Empty && orderOtherInfo.Mobile == string.Empty)
            {
                ret.Message = "您的订单还没有收餐人电话，请填写电话！";
                return ret;
            }
            else if (!da.IsInByAreaId(orderOtherInfo.RestID, orderOtherInfo.AreaID))
            {
                ret.Message = "您填写的地址不在餐馆送餐范围内，请修改送餐地址！";
                return ret;
            }

            orderOtherInfo.IP = sydania.Utility.Global.IPAddress;

            // The suite cart is submitted when it has lines, otherwise the simple cart, matching
            // the display priority.
            if (o.Count > 0) ret = smo.SubmitOrder(orderOtherInfo, isCheck);
            else ret = smos.SubmitOrder(orderOtherInfo, isCheck);

            // On -20 the returned time is saved into the stored order details, then reformatted as
            // hours and minutes with a full-width colon for display.
            if (ret.Result == -20)// 修改送餐时间
            {
                ReloadDeliverTimeCooke(ret.DeliveTime);
                ret.DeliveTime = Convert.ToDateTime(ret.DeliveTime).ToString("HH：mm");
            }
            if (!isCheck)                        // 如果不是订单检查操作，就进行闭包操作
            {
                // Only a positive Result counts as success; carts, date cookie and colour index
                // are reset only then.
                if (ret.Result > 0)
                {
                    smo.Clear();
                    smos.Clear();
                    orderCookie.ClearDeliverDate();
                    App_Code.MealBoxColorCookie.SetIndex(0);
                    //保存用户地址信息
                    if (orderOtherInfo.UserID != 0)
                    {

                        UserAddressInfo info = new UserAddressInfo();
                        info.UserId = orderOtherInfo.UserID;
                        info.AreaId = orderOtherInfo.AreaID;
                        info.ContactMobile = orderOtherInfo.Mobile;
                        info.ContactPhone = orderOtherInfo.Phone;
                        info.Address = orderOtherInfo.Address;
                        info.ContactPerson = orderOtherInfo.Name;
                        user.AddAddressNotValidCount(info); ;
                    }
                    else
                    {
                        //第一次下完单记录到Cookie里，时效为4小时
                        Cookie c = new Cookie("orderNo", 14400);
                        string orderID = c.GetCookieData("OrderNoArray");
                        if (orderID != string.Empty && orderID != null)
                        {
                            string[] arr = orderID.Split(new char[] { ',' });
                            // Keeps a comma list of at most 10 order ids: fewer than 10 entries
                            // appends, otherwise the oldest is dropped first. E.g. "1,2,...,10"
                            // plus 11 becomes "2,...,11".
                            if (arr.Length < 10)
                            {
                                orderID = orderID + "," + ret.OrderID;
                            }
                            else
                            {
                                orderID = orderID.Substring(orderID.IndexOf(",") + 1) + "," + ret.OrderID;
                            }

                        }
                        else
                        {
                            orderID = ret.OrderID.ToString();
                        }
                        c.SetCookie("OrderNoArray", orderID);
                    }
                    // The note is cleared and saved so the next order starts without it.
                    orderOtherInfo.Note = "";
                    oot.SaveInfo(orderOtherInfo);
                    ret.Message = "您的订单已经提交成功！";

                }

            }
            return ret;
        }
        #endregion

        #region 判断送达时间
        /// <summary>
        /// 判断送达时间
        /// </summary>
        /// <returns></returns>
        public bool IsDeliverTime(int restID, string deliverDate, string deliverTime)
        {
            restInfo = rest.GetInfo(restID);
            orderOtherInfo = orderOther.GetInfo();
            DateTime dtDest = DateTime.Parse("1980-1-1 " + deliverTime);
            dtDest = dtDest.AddMinutes(-orderOtherInfo.ResponseTime);
            string deliverTime2 = dtDest.ToString("HH:mm:ss");

            if (!smo.IsRestDeliveTime(restInfo.DeliverTime, deliverTime2))
            {
                return false;
            }
            else if (sydania.Utility.Global.IsToday(deliverDate))
            {
                DateTime dt = DateTime.Now;
                dt = dt.AddMinutes(orderOtherInfo.ResponseTime-5);    // 5分钟内容错；
                if (dt.CompareTo(DateTime.Parse(DateTime.Now.ToString("yyyy-MM-dd") + " " + deliverTime)) < 0)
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
        #endregion

        #region 用户登录判断
        /// <summary>
        /// 判断用户是否已经登录
        /// </summary>
        [AjaxPro.AjaxMethod]
        public bool IsLogin()
        {
            // du.IsLogin() returning any value above 0 counts as logged in.
            if (du.IsLogin() > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion

        #region 订单里送达时间更换到Cookie里服务。

        /// <summary>
        /// 订单里送达时间更换到Cookie里服务。
        /// </summary>
        /// <param name="deliveTime"></param>
        /// <returns></returns>
        private int ReloadDeliverTimeCooke(string deliveTime)
        {
            OrderOtherInfo temp = oot.GetInfo();
            temp.DeliverTime = deliveTime;
            return oot.SaveInfo(temp);

        }
        #endregion

        #region 获取送餐时间列表
        [AjaxPro.AjaxMethod]
        public DataTable GetDeliverTimeList(int restID,string deliverDate,int areaID)
        {
            // Delegates entirely to RestDeliverDate; the DataTable goes straight to the client.
            App_Code.RestDeliverDate rdd = new App_Code.RestDeliverDate();
            return rdd.GetDeliverTimeList(restID, deliverDate, areaID);
        }
        #endregion

        #region 获取送餐配送信息
        [AjaxPro.AjaxMethod]
        public OrderOtherInfo GetOrderOtherInfo()
        {
            // Any exception while reading the stored details is turned into a null result for the
            // client.
            try
            {
                return orderOther.GetInfo();
            }
            catch
            {
                return null;
            }
        }
        #endregion

        #region 获取送餐信息
        [AjaxPro.AjaxMethod]
        public AddressInfo GetAddressInfo(int id)
        {
            // Looks up an area by id with -1 as the second argument; any exception returns null.
            try
            {
                Address address = new Address();
                return address.GetAreaInfo(id, -1);
            }
            catch
            {
                return null;
            }
        }
        #endregion

        #region 获取用户地址信息
        [AjaxPro.AjaxMethod]
        public UserAddressInfo GetUserAddressInfo(int id)
        {
            try
            {
                // Returns null without a lookup when not logged in, and passes du.getUserID()
                // rather than a client-supplied user id.
                if (du.IsLogin() < 1) return null;
                return user.GetAddressInfo(id, du.getUserID());
            }
            catch
            {
                return null;
            }
        }
        #endregion

        #region 获取订单提示消息
        /// <summary>
        /// 获取订单提示消息
        /// </summary>
        /// <returns></returns>
        [AjaxPro.AjaxMethod]
        public string getMsg()
        {
            string msg = string.Empty;
            info = orderOther.GetInfo();
            // A non-empty AreaName gets a summary of area, region, free-delivery amount and
            // response time; otherwise a prompt to choose a delivery building.
            if (info.AreaName != "")
            {
                msg = "送餐楼宇/小区：<span class=\"f_import\">" + info.AreaName + "（" + info.RegionName + "）</span><br/>免费起送金额：<span class=\"f_01\">"
                    + info.AreaDeliveryMoney + "元</span><br/>送达响应时间：<span class=\"f_01\">"
                    + info.ResponseTime + "分钟</span><br/>以下是您今天订购的餐品清单：";
            }
            else
            {
                msg = "<span class=\"f_import\">订餐前请您选择好送餐楼宇！</span>";
            }
            return msg;
        }
        #endregion

        #region 下单前对地址做得检测
        /// <summary>
        /// 下单前对地址做得检测
        /// </summary>
        /// <param name="areaId"></param>
        /// <param name="restId"></param>
        [AjaxPro.AjaxMethod]
        public checkorderRet getAlert(int areaId, int restId)
        {
            checkorderRet msg = new checkorderRet();
            float totalMoney = App_Code.ShopFunction.GetTotalMoney();
            float areaDeliverMoney = App_Code.ShopFunction.GetAreaDeliveryMoney(restId, areaId);
            string alert = string.Empty;
            float differenceVal = 0;// 差价
            info = orderOther.GetInfo();
            if (info.AreaID != 0)
            {
                // The comparison adds the stored DeliveryMoney to the food total. E.g. food 18,
                // fee 5, minimum 20 gives 23, which passes and, with a fee above 0, leads to state
                // 1; food 18 with fee 0 gives state 0.
                if (info.DeliveryMoney + totalMoney < areaDeliverMoney)
                {
                    msg.state = 0;
                    msg.alert = "您的订餐金额没有达到该餐馆送到此楼宇的最低起送标准" + areaDeliverMoney + "元！";
                }
                else
                {
                    if (info.DeliveryMoney > 0)
                    {

                        Address address = new Address();
                        AddressInfo aInfo = address.GetAreaInfo(areaId, -1);
                        if(aInfo!=null)
                        {
                        msg.state = 1;
                        msg.alert = "本店送达" + aInfo.AreaName + "（" + aInfo.RegionName + "）的免费起送标准是" + areaDeliverMoney + "元（含" + areaDeliverMoney + "元），您的订餐金额不足" + areaDeliverMoney + "元，是否愿意支付" + info.DeliveryMoney + "元的外送费继续下单？";
                        }else
                        {
                            msg.state = -1;
                            msg.alert = "订餐前请您选择好送餐楼宇！";
                        }
                    }
                    else
                    {
                        msg.state = 2;
                        msg.alert = "";
                    }
                }
            }
            else
            {
                // 提示请先选择好送餐楼宇
                msg.state = -1;
                msg.alert = "订餐前请您选择好送餐楼宇！";
            }
            return msg;
        }
        #endregion

        #region 迭代配配料
        /// <summary>
        /// 检索固定配配料
        /// </summary>
        private IList<SuiteMenuElementDetailInfo> GetElementDetail(IList<SuiteMenuElementDetailInfo> add2, IList<SuiteMenuElementDetailInfo> _smedi,int _value)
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
        #endregion

        /// <summary>
        /// Only the field initializers run here; the page control fields stay null until Page_Load
        /// assigns them.
        /// </summary>
        public MealBox()
        {
        }
    }
}
