/*
 * Serves the browser script of a shop's delivery ordering page through AjaxPro methods. It finds
 * the menu classes for a delivery date, caching them per restaurant and weekday, and renders a
 * paged HTML grid of suite menus. For a chosen menu it renders a table of configurations whose
 * element pickers feed back into the order calls. Suite and simple orders are accepted only after
 * checks on the item's status, the amount, the reservation window, and the delivery date already
 * saved in the user's order cookie; each failure returns its own negative code. The fields
 * restInfo and ts are overwritten by each call that reads the restaurant or checks a date, so they
 * carry no state between calls. SaveOrderArea and GetOrderUserInfo form a pair: one writes a
 * compressed one-row table to a per-user cookie, and the other reads it back.
 */
using System;
using System.Data;
using sydania.Utility;
using System.Collections.Generic;
using sydania.Model;
using AjaxPro;
using sydania.Web.App_Code;
using sydania.BLL;
using sydania.DataProviders;
using sydania.BLL.Shop;

namespace sydania.Web.Controls.Shop
{
    using Rest = sydania.BLL.Rest;
    using SuiteMenu = sydania.BLL.SuiteMenu;
    using MenuTable = sydania.BLL.MenuTable;
    public partial class DeliverMenu : System.Web.UI.UserControl
    {
        #region 字段
        
        /// ＜summary＞
        /// 用于单份餐盒限做份数的控制
        /// ＜/summary＞
        public int MenuCountMax = 500;

        /// <summary>
        /// Reassigned from rest.GetInfo by GetMenuClass, GetMealListStr, add2Order and add2SOrder.
        /// Its ReserveDays, MenuType, ReserveMenuMode and IsDeliver values decide the date window
        /// and which branch runs.
        /// </summary>
        private RestInfo restInfo = new RestInfo();
        private Rest rest = new Rest();
        /// <summary>
        /// Shared suite-menu access used for class lists (GetMenuClass), configurations and
        /// contents (MenuDetailGet), and configuration detail (add2Order).
        /// </summary>
        private SuiteMenu sm = new SuiteMenu();
        /// <summary>
        /// smo submits suite-menu orders in add2Order and smos submits simple menu orders in
        /// add2SOrder; each gets its tempInfo user, class and source set just before Add.
        /// </summary>
        private SuiteMenuOrderSubmit smo = new SuiteMenuOrderSubmit();
        private SimpleOrderSubmit smos = new SimpleOrderSubmit();
        private MenuTable mt = new MenuTable();
        /// <summary>
        /// Supplies the current user ID. The order methods overwrite their userID argument with it,
        /// and the order-info cookie name is suffixed with it.
        /// </summary>
        private sydaniaUser du = new sydaniaUser();

        /// <summary>
        /// orderOther and otherInfo are used only by CheckIsArea.
        /// </summary>
        private OrderOther orderOther = new OrderOther();
        private OrderOtherInfo otherInfo = new OrderOtherInfo();

        private ShopState shopState = new ShopState();
        /// <summary>
        /// 餐品名称长度：全角字符个数；半角字符一个字母算半个，两个字母算一个
        /// </summary>
        private int TableNameMaxLength = 12;

        /// ＜summary＞
        /// 每份餐品的配置项不得多于10个
        /// ＜/summary＞
        private int ConfigContentMax = 10;

        /// <summary>
        /// Whole-day gap from today's midnight to the requested delivery date, written by
        /// GetMenuClass, add2Order and add2SOrder. checkNow declares its own local ts instead.
        /// </summary>
        private TimeSpan ts;
        private string[] MealBoxColorS = new string[] { "#FEE7E7", "#EEFDE8", "#D7EDFB", };
        /// <summary>
        /// DayIndex and RestID keep -1 and 0 until Page_Load fills them from the current weekday
        /// and the restId request value.
        /// </summary>
        public int DayIndex = -1;
        public int RestID = 0;

        #endregion
        /// <summary>
        /// 订餐用户信息的Cookie名称前缀
        /// </summary>
        private string cookieName = "sydaniaOrderUserInfo";

        #region 页面处理事件
        /// <summary>
        /// 页处理函数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Registers this control's [AjaxMethod] members so the page's script can call them.
            AjaxPro.Utility.RegisterTypeForAjax(typeof(DeliverMenu));
            // int.Parse throws a FormatException if the string from Global.RequestInt is not an
            // integer.
            RestID = int.Parse(Global.RequestInt("restId"));
            //订购日
            DayIndex = Global.dayInWeek();
        }
        #endregion
        #region 加载基本数据
        /// <summary>
        /// 加载分类
        /// </summary>
        /// <param name="RestID"></param>
        /// <param name="DeliverDayStr"></param>
        [AjaxPro.AjaxMethod]
        public Object GetMenuClass(int RestID, string DeliverDayStr)
        {
            
            //取得餐厅的状态，比如预定几天，是套餐还是混合等
            restInfo = rest.GetInfo(RestID);
            // menuDay is only the weekday of the delivery date, and it forms the cache key with
            // RestID. Two dates that fall on the same weekday, a week apart, therefore share one
            // cached class list.
            int menuDay = Global.dayInWeek(DeliverDayStr);
            Object listclass = null;
            // The cache is read before any date validation, so the reservation-window check below
            // runs only on a cache miss.
            listclass = MyCache.Get(MyCacheInfo.MenuClassList(RestID, menuDay));
            if (listclass == null)
            {
                DateTime now = DateTime.Now;
                // Formatting the clock to yyyy-MM-dd and parsing it back gives today at midnight.
                // ts then counts whole days: at 10:30 today, a delivery date of tomorrow gives
                // TotalDays 1.
                DateTime nowDate = DateTime.Parse(now.ToString("yyyy-MM-dd"));
                now = DateTime.Now;
                DateTime deliverDay = DateTime.Parse(DeliverDayStr);
                ts = deliverDay.Subtract(nowDate);
                // The allowed window is 0..ReserveDays days ahead, inclusive. With ReserveDays 3,
                // today through three days ahead pass and anything else returns null. Nothing is
                // cached on this path.
                if (ts.TotalDays > restInfo.ReserveDays || ts.TotalDays < 0)
                {
                    return null;
                }
                // Only MenuType 1 builds a list. For any other type listclass stays null, and that
                // null is what gets cached and returned.
                if (restInfo.MenuType == 1)
                {
                    SuiteMenuClassInfo smc = new SuiteMenuClassInfo();
                    smc.RestID = RestID;
                    smc.ID = 0;
                    smc.MenuID = 0;
                    // Same-day orders, and orders when ReserveMenuMode is 0, query weekday classes
                    // with IsReserve -1 and Days set. Future dates in reservation mode query with
                    // IsReserve 1 and leave Days unset.
                    if (ts.TotalDays == 0) //当天
                    {
                        smc.IsReserve = -1;
                        smc.Days = menuDay;
                    }
                    else if (restInfo.ReserveMenuMode > 0) //预订
                    {
                        smc.IsReserve = 1;
                    }
                    else   //普通订购
                    {
                        smc.IsReserve = -1;
                        smc.Days = menuDay;
                    }
                    IList<SuiteMenuClassInfo> list = null;
                    string date = DeliverDayStr;
                    // Starting at the delivery date, this walks back one day at a time for up to
                    // seven days (i = 0..6) and recomputes the weekday each time, stopping at the
                    // first weekday that has any class. Every weekday is tried at most once. If
                    // all seven are empty, list holds the last empty result.
                    if (ts.TotalDays == 0 || restInfo.ReserveMenuMode == 0)
                    {
                        DateTime menuDate = DateTime.Parse(DeliverDayStr);
                        for (int i = 0; i <= 6; i++)
                        {
                            now = menuDate.AddDays(-i);
                            date = now.ToString("yyyy-MM-dd");
                            smc.Days = Global.dayInWeek(date);
                            // The loop reads list.Count straight away, so SuiteMenuClassGet is
                            // expected to return a list rather than null.
                            list = sm.SuiteMenuClassGet(smc);
                            if (list.Count > 0)
                            {
                                break;
                            }
                        }
                    }
                    else
                    {
                        list = sm.SuiteMenuClassGet(smc);
                    }
                    listclass = list;
                }
                // The result is stored under the weekday key read at the top, so later calls for
                // that weekday return it without running the date check.
                MyCache.Insert(MyCacheInfo.MenuClassList(RestID, menuDay), listclass, 24, 3);
            }
            return listclass;
        }

        /// <summary>
        /// Filters delivery rows in one of two ways. When dday &gt; 0, a row is kept if its
        /// deliverDay bitmask shares a bit with dday and isDeliver is 1. For example, deliverDay 5
        /// (binary 101) with dday 4 gives 4 and the row is kept, while dday 2 gives 0 and it is
        /// dropped. When dday &lt;= 0, only rows with isdeliver 0 are kept.
        /// </summary>
        public DataTable selectData(DataTable dta, int dday)
        {
            if (dta != null)
            {
                DataSet ds = new DataSet();
                // Cloning the DataSet copies its schema but no rows. The output table is the
                // clone's first table, so dta must belong to a DataSet, and the output takes the
                // schema of that DataSet's first table.
                ds = dta.DataSet.Clone();
                DataTable newDT = ds.Tables[0];
                if (dday > 0)
                {
                    for (int i = 0; i < dta.Rows.Count; i++)
                    {
                        if ((int.Parse(dta.Rows[i]["deliverDay"].ToString()) & dday) > 0
                            && int.Parse(dta.Rows[i]["isDeliver"].ToString()) == 1)
                        {
                            newDT.ImportRow(dta.Rows[i]);
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < dta.Rows.Count; i++)
                    {
                        if (int.Parse(dta.Rows[i]["isdeliver"].ToString()) == 0)
                        {
                            newDT.ImportRow(dta.Rows[i]);
                        }
                    }
                }
                return newDT;
            }
            // A null input gives a new table with no columns at all, not an empty copy of the
            // schema.
            return new DataTable();
        }

        /// <summary>
        /// 有套餐菜单的分类
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="deliverDay"></param>
        /// <param name="restID"></param>
        /// <returns></returns>
        DataTable selectDataHaveMenu(DataTable dt, int deliverDay, int restID)
        {
            if (dt != null)
            {
                // The kept rows are imported into an empty clone of the source DataSet's first
                // table.
                DataTable newDt = dt.DataSet.Clone().Tables[0];
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    MenuTableInfo mti = new MenuTableInfo();
                    MenuTable smt = new MenuTable();
                    mti.RestID = restID;
                    mti.DeliverDay = deliverDay;
                    mti.ClassId = Convert.ToInt32(dt.Rows[i]["ID"]);
                    mti.OrderByPrice = 0;
                    MenuTableList mtl = smt.GetList(mti, 1, 1);

                    if (mtl != null)
                    {
                        if (mtl.List.Count > 0)
                        {
                            newDt.ImportRow(dt.Rows[i]);
                        }
                    }
                }
                return newDt;
            }
            return null;
        }

        /// <summary>
        /// 有套餐菜单的分类
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="deliverDay"></param>
        /// <param name="restID"></param>
        /// <returns></returns>
        IList<SuiteMenuClassInfo> selectDataHaveMenu(IList<SuiteMenuClassInfo> list, int deliverDay, int restID)
        {
            // Unlike the DataTable overload, a null input list gives an empty list instead of
            // null.
            IList<SuiteMenuClassInfo> newList = new List<SuiteMenuClassInfo>();
            if (list != null)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    SuiteMenuTableInfo mti = new SuiteMenuTableInfo();
                    SuiteMenu smt = new SuiteMenu();
                    mti.RestID = restID;
                    mti.DeliverDay = deliverDay;
                    mti.ClassID = list[i].ID;
                    mti.OrderByPrice = 0;
                    // Each class is probed with page 1 and size 1. The returned object itself is
                    // dereferenced without a check, and only its List is tested for null.
                    SuiteMenuTableList mtl = smt.SuiteMenuTableGetList(mti, 1, 1);

                    if (mtl.List != null)
                    {
                        if (mtl.List.Count > 0)
                        {
                            newList.Add(list[i]);
                        }
                    }
                }
            }
            return newList;
        }
        /// <summary>
        /// 价格范围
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

        [AjaxPro.AjaxMethod]
        public MealListReturn GetMealListStr(int RestID, string DeliverDayStr, int ClassID, float OrderByPrice, int PageIndex, int PageSize)
        {
            // The restaurant is read before the cache lookup, so every call reaches rest.GetInfo
            // even when the cache answers.
            restInfo = rest.GetInfo(RestID);
            MealListReturn mlr = new MealListReturn();
            int deliverDay = Global.dayInWeek(DeliverDayStr);
            try
            {
                #region 初始化菜单缓存
                // The key extends MyCacheInfo's weekday/class/page key with the restaurant, price
                // filter and page size. For RestID 12, OrderByPrice 15 and PageSize 8, the suffix
                // is "_12_15_8".
                string key = MyCacheInfo.MealListReturn(deliverDay, ClassID, PageIndex) + "_" + RestID + "_" + OrderByPrice + "_" + PageSize;
                try
                {
                    // A cached object of another type makes the cast throw, and that is treated
                    // the same as a cache miss.
                    mlr = (MealListReturn)MyCache.Get(key);
                }
                catch (Exception)
                {
                    mlr = null;
                }
                if (mlr == null)
                {
                    mlr = new MealListReturn();
                    string ListStr = "";
                    PageInfo pageInfo = new PageInfo();

                    // Only suite restaurants (MenuType 1) fill ListStr. Other types cache a result
                    // with an empty string and a fresh PageInfo.
                    if (restInfo.MenuType == 1)//1为套餐
                    {
                        SuiteMenuTableInfo smt = new SuiteMenuTableInfo();
                        SuiteMenu smenu = new SuiteMenu();
                        smt.RestID = RestID;
                        smt.DeliverDay = deliverDay;
                        smt.ClassID = ClassID;
                        smt.OrderByPrice = OrderByPrice;
                   
                       
                        SuiteMenuTableList attributeInfoList = new SuiteMenuTableList();

                        attributeInfoList = smenu.SuiteMenuTableGetList(smt, PageIndex, PageSize);

                        if (attributeInfoList.List != null)
                        {
                            // The ListStr passed in is overwritten at the start of
                            // GetOtherListStr, so only its return value matters.
                            ListStr = GetOtherListStr(ClassID, OrderByPrice, ListStr, attributeInfoList);
                            pageInfo = attributeInfoList.PageInfo;
                        }

                        mlr.ListStr = ListStr;
                        mlr.PageInfo = pageInfo;
                    }
                    // Results are cached whether or not the list was empty, so an empty page is
                    // served from cache until the entry goes.
                    MyCache.Insert(key, mlr, 24, 3);
                }
                
                #endregion
            }
            catch (Exception e)
            {
                
                // Any exception, including a bad price segment in GetOtherListStr, sends the
                // exception message back in ListStr in place of the menu markup. This result is
                // not cached.
                mlr.ListStr = e.Message;
            }
            return mlr;
        }

        /// <summary>
        /// Renders menus four to a row. After each row it adds a detail row holding an empty div,
        /// divSuiteMenuConfig_{line}. Every item's onclick passes its item index i, its row index
        /// line, the restaurant ID, the menu ID and the JS-escaped name to MenuDetailShow.
        /// </summary>
        string GetOtherListStr(int ClassID, float OrderByPrice, string ListStr, SuiteMenuTableList smtList)
        {
            ListStr = "<div class=\"MenuBorderStyle1\"><ul style='float:left; height:161px; margin-right:-30px;' id='ul_0'>";
            int line = 0;

            for (int i = 0; i < smtList.List.Count; i++)
            {
                string str_price = "";
                //还原.00没在数据库中删除，无法改掉以前的

                smtList.List[i].PriceStr = smtList.List[i].PriceStr.Replace(".00", "");
                // With a price filter, each slash-separated price that equals OrderByPrice is
                // wrapped in a red bold span. For "12/15" and filter 15, the output is 12/
                // followed by the highlighted 15.
                if (OrderByPrice > 0)
                {
                    string[] _priceStr = smtList.List[i].PriceStr.Split('/');
                    for (int j = 0; j < _priceStr.Length; j++)
                    {
                        // Empty segments are skipped, but the slash is decided by position. For
                        // "12/15/" the empty third segment adds nothing, yet a slash still follows
                        // 15, so the output is "12/15/". float.Parse throws on a non-numeric
                        // segment.
                        if (_priceStr[j] != "")
                        {
                            if (float.Parse(_priceStr[j]) == OrderByPrice)
                            {
                                str_price += "<span style='color:red; font-size:14px; font-weight:bold;'>" + _priceStr[j] + "</span>";
                            }
                            else
                            {
                                str_price += _priceStr[j];
                            }
                            if (j < _priceStr.Length - 1)
                                str_price += "/";
                        }
                    }
                }
                else
                {
                    str_price = smtList.List[i].PriceStr;
                }
                // nameAttr is safe for an HTML attribute. nameJs is first escaped for a
                // single-quoted JavaScript string and then attribute-encoded, because it sits
                // inside the onclick attribute.
                string nameAttr = System.Web.HttpUtility.HtmlAttributeEncode(smtList.List[i].Name);
                string nameJs = System.Web.HttpUtility.HtmlAttributeEncode(JsQuote(smtList.List[i].Name));
                String hrefStr = "onclick=\"MenuDetailShow(" + i + "," + line + "," + smtList.List[i].RestID.ToString() + "," +
                    smtList.List[i].ID.ToString() + ",'" + nameJs + "');\"";
                #region 添加详细放到每行的最后

                // The onload goes into hrefStr, which is written on both the img and the name
                // span, so the span carries it too.
                if (smtList.List[i].PhotoID != 0)
                    hrefStr += " onload='javascript:DrawImage(this,128,98)'";

                ListStr += @"<li class='LiMenu1' ><div id='li_Menu_" + i + "' class=\"LiMenuDiv1\" onmouseover='OnmouseOver(this)' onmouseout='OnmouseOut(this)'>" +
                    "<div style='border:1px solid #c3c2c2;width:128px;height:98px;margin-bottom:3px;text-align:center;'><img style=\"cursor:pointer;\" " + hrefStr +
                    " src='" + GetFilePath(smtList.List[i].PhotoID) +
                    "' width='128'height='98'  alt=\"" + nameAttr +
                    "\" /></div>" +
                    "<span " + hrefStr + " title=\"" + nameAttr + "\" style=\"display:block;float:left; cursor:pointer\">" +
                    System.Web.HttpUtility.HtmlEncode(Utility.UserMenu.CutString(smtList.List[i].Name, TableNameMaxLength)) +
                    "</span><span  style=\"display:block; float:right;\"><a class='normal2' " +
                    "onclick=\"MenuDetailShow(" + i + "," + line + "," + smtList.List[i].RestID.ToString() + "," +
                    smtList.List[i].ID.ToString() + ",'" + nameJs + "');\" href=\"javascript:void(0);\"><span class='dinggou'/>" +
                    "</span></a></span>" +
                    "<span style=\"display:block; float:left;  width:130px;clear:both;\">" + str_price + "元" +
                    "</span></div></li>";
                #endregion
                if (((i > 0 && (i + 1) % 4 == 0) || i == (smtList.List.Count - 1)))
                {
                    ListStr += "</ul><ul id='tr_" + line + "' class='ulMenuDetail1'><li class='LiMenuDetail1' ><div id='divSuiteMenuConfig_" + line + "'></div></li></ul>";
                    line++;
                    if (i != (smtList.List.Count - 1))
                        ListStr = ListStr + "<ul style='float: left; height: 161px; margin-right: -30px;' id='ul_" + line + "'>";
                }
            }
            // With an empty list the result is just the wrapper div and an empty ul_0, with no
            // detail row.
            ListStr = ListStr + "</ul></div>";
            return ListStr;
        }
        #endregion
        [AjaxPro.AjaxMethod]
        public string CheckIsArea()
        {
            // Returns the area name from orderOther's current info.
            otherInfo = orderOther.GetInfo();
            return otherInfo.AreaName;
        }
        [AjaxPro.AjaxMethod]
        public string CheckShopState( int shopId,string DeliverDayStr)
        {

            // Passes straight through to ShopFunction.CheckShopState and returns its string
            // unchanged.
            return ShopFunction.CheckShopState(shopId, DeliverDayStr);
        }

        [AjaxPro.AjaxMethod]
        public string MenuDetailGet(int RestID, int MenuID, float OrderPrice)
        {
            // MenuID is set while ClassID and ID are 0, so the query asks for all configurations
            // of one menu; OrderPrice is passed along as the price filter.
            SuiteMenuConfigInfo somdInfo = new SuiteMenuConfigInfo();
            somdInfo.RestID = RestID;
            somdInfo.ClassID = 0;
            somdInfo.MenuID = MenuID;
            somdInfo.ID = 0;
            somdInfo.OrderByPrice = OrderPrice;
            IList<SuiteMenuConfigInfo> sConfig = sm.SuiteMenuConfigGet(somdInfo);
            string result = "";
            result += "<table class=\"tbl_2\" style='width:100%;'><tr><th style=\"width: 80px; text-align:center;\">套餐配置</th><th style=\"width: 46px; text-align:center;\">单 价</th>";
            result += "<th>积 分</th>";
            result += "<th>配 品</th><th style=\"width:60px; text-align:center;\">订 购</th></tr>";
            // With no configurations, only the header row and the closing tag are returned.
            if (sConfig.Count > 0)
            {
                // Content classes are fetched once, outside the loop. Every configuration's
                // pickers follow this same class order.
                IList<SuiteMenuContentClassInfo> contentClassInfo = sm.SuiteMenuContentClassGet();

                //显示所有的配置
                SuiteMenuContentInfo smcInfo = new SuiteMenuContentInfo();
                for (int i = 0; i < sConfig.Count; i++)
                {
                    // Prefix for this configuration's control IDs. Rest 3, menu 7, config 2 gives
                    // "rest3_menu7_config2_", which produces pickers such as
                    // "rest3_menu7_config2_M1" and the amount box "rest3_menu7_config2_txtAmount".
                    string sb = "rest" + sConfig[i].RestID + "_menu" + sConfig[i].MenuID + "_config" + sConfig[i].ID + "_";
                    string s = "";
                    if (contentClassInfo != null)
                    {
                        smcInfo.RestID = RestID;
                        smcInfo.ConfigID = sConfig[i].ID;
                        IList<SuiteMenuContentInfo> contentInfo = sm.SuiteMenuContentGet(smcInfo);

                        if (contentInfo.Count > 0)
                        {
                            int classnumber = 0;
                            for (int j = 0; j < contentClassInfo.Count; j++)
                            {
                                int classnumberplus = 0;
                                for (int k = 0; k < contentInfo.Count; k++)
                                {
                                    //查找classID相等的，如果超过1个，显示下拉菜单 否则直接加名称
                                    if (contentInfo[k].ClassID == contentClassInfo[j].ID)
                                        classnumberplus++;
                                }
                                int m = contentClassInfo[j].ID;

                                // classnumber goes up for every content class, including classes
                                // with no content in this configuration. With classes A, B and C
                                // where only A and C have content, the pickers are M1 and M3.
                                classnumber++;
                                // More than one element in a class gives a visible dropdown.
                                // Exactly one gives a label plus a hidden single-option select, so
                                // the element ID can be read the same way in both cases.
                                if (classnumberplus > 1)
                                {
                                    //显示下拉菜单
                                    s += "<select id=\"" + sb + "M" + classnumber.ToString() + "\" class='ddlClass'>";
                                    for (int k = 0; k < contentInfo.Count; k++)
                                    {

                                        if (contentInfo[k].ClassID == m)
                                        {
                                            s += "<option value=\"" + contentInfo[k].ElementID.ToString() + "\">" + contentInfo[k].ElementName + "</option>";
                                        }
                                    }
                                    s += "</select>";
                                }
                                else if (classnumberplus == 1)
                                {
                                    for (int k = 0; k < contentInfo.Count; k++)
                                    {
                                        //查找classID相等的，如果有一个绑定名称返回，绑定ID 
                                        if (contentInfo[k].ClassID == m)
                                        {
                                            s += "<span class='spanShow'>" + contentInfo[k].ElementName + "</span>";

                                            s += "<select id=\"" + sb + "M" + classnumber.ToString() + "\" class='ddlClass' style='display:none;'>";
                                            s += "<option value=\"" + contentInfo[k].ElementID.ToString() + "\">" + contentInfo[k].ElementName + "</option>";
                                            s += "</select>";

                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // Builds the script call behind the add button from the configuration's
                    // restaurant, menu, ID, integral count and rule mark.
                    String url = "suiteMenuOrderAdd(" + sConfig[i].RestID.ToString() + "," + sConfig[i].MenuID.ToString() + "," + sConfig[i].ID.ToString()
                        + "," + sConfig[i].IntegralCount.ToString() + "," + sConfig[i].RuleMark.ToString() + ");";
                    string str_Price = "";
                    // The configuration price is compared exactly with OrderPrice, and a match is
                    // shown in red.
                    if (sConfig[i].Price == OrderPrice)
                    {
                        str_Price = "<span style='color:red;'>" + sConfig[i].Price.ToString() + "元</span>";
                    }
                    else
                    {
                        str_Price = sConfig[i].Price.ToString() + "元";
                    }

                    // Odd-numbered rows set white backgrounds on their cells. Even rows leave the
                    // cell backgrounds unset, except the points cell, which is white in both
                    // branches.
                    if (i % 2 > 0)
                    {
                        result += @"<tr><td style=""width: 80px;background-color:#fff"">      <span class=""f_00"">" + sConfig[i].Name + "</span></td>" +
          @"  <td style=""width: 46px;background-color:#fff"">      " + str_Price + "</td>";

                        result += "  <td style=\"width: 46px;background-color:#fff\">";
                        // With RuleMark 0, points are price times IntegralCount: a price of 12
                        // with IntegralCount 2 shows 24分. Any other RuleMark shows IntegralCount
                        // itself.
                        if (sConfig[i].RuleMark == 0)
                        {
                            result += @"      "
                                + (sConfig[i].Price * sConfig[i].IntegralCount) + @"分</td>";
                        }
                        else
                        {
                            result += @"      "
                                + (sConfig[i].IntegralCount) + @"分</td>";
                        }
                        result += @"  <td style=""text-align:left;background-color:#fff"">" + s
                                   + "  </td>";
                        // The amount box starts at 1 and accepts at most three characters. Its ID
                        // uses the sb prefix so it matches this configuration.
                        result += @"  <td style=""width: 100px;background-color:#fff"">      <input style=""width:30px;"" text=""txt"" id=""" + sb + @"txtAmount"" maxLength='3' value=""1"">&nbsp;份      <br />      <a class='normal' href=""javascript:" + url + @""">［放入餐盒］</a>  </td></tr>";
                    }
                    else
                    {
                        result += @"<tr><td style=""width: 80px;"">      <span class=""f_00"">" + sConfig[i].Name + "</span></td>" +
         @"  <td style=""width: 46px;"">      " + str_Price + "</td>";

                        result += "  <td style=\"width: 46px;background-color:#fff\">";
                        if (sConfig[i].RuleMark == 0)
                        {
                            result += @"      "
                                + (sConfig[i].Price * sConfig[i].IntegralCount) + @"分</td>";
                        }
                        else
                        {
                            result += @"      "
                                + (sConfig[i].IntegralCount) + @"分</td>";
                        }
                        result += @"  <td style=""text-align:left;"">" + s
                                   + "  </td>";
                        result += @"  <td style=""width: 100px;"">      <input style=""width:30px;"" text=""txt"" id=""" + sb + @"txtAmount"" maxLength='3' value=""1"">&nbsp;份      <br />      <a class='normal' href=""javascript:" + url + @""">［放入餐盒］</a>  </td></tr>";
                    }
                }
            }
            result += @"</table>";
            return result;
        }
        [AjaxPro.AjaxMethod]
        public int add2Order(int restID, int menuID, int configID, int amount, int m1, int m2, int m3, int m4, int m5, int m6, int m7, int m8, int m9, int m10, int sourceID, int userID, string deliverDate,int IntegralCount,int RuleMark)
        {
            try
            {
                SuiteMenuOrderSubmitInfo result = new SuiteMenuOrderSubmitInfo();
                // The configuration detail drives everything that follows. The order's restaurant,
                // menu, class, price and discount all come from it, not from the restID and menuID
                // arguments.
                SuiteMenuConfigDataDetailInfo configVS = sm.SuiteMenuConfigDataDetailGet(configID);
                OrderCookie ur = new OrderCookie();
                // Return codes: -11 not enabled or config not found, -18 off shelf, -13 not
                // operating, -14 bad amount, -17 outside the reservation window, -16 differs from
                // the saved delivery date, -1 unparsable date, -15 no element chosen, -20 any
                // exception. Other values come from smo.Add.
                if (configVS.IsDeliver == 0)//模板表未开通此套餐
                {
                    return -11;
                }
                else if (configVS.IsDeliver == 4)//已下架
                {
                    return -18;
                }
                else if (configVS.MenuDeliverDay == 0)//未营业
                {
                    return -13;
                }
                if (amount <= 0 || amount > (this.MenuCountMax))
                {
                    return -14;
                }
                // The userID argument is replaced with the current user's ID before it is used.
                userID = du.getUserID();
                SuiteMenuConfigInfo configQuery = new SuiteMenuConfigInfo();
                configQuery.RestID = configVS.RestID;
                configQuery.ClassID = 0;
                configQuery.MenuID = configVS.MenuID;
                configQuery.ID = 0;
                configQuery.OrderByPrice = 0;
                // IntegralCount and RuleMark from the caller are replaced with the values of the
                // matching configuration in the server's list for this menu. If no configuration
                // in the list has the same ID, the call returns -11.
                IList<SuiteMenuConfigInfo> configList = sm.SuiteMenuConfigGet(configQuery);
                bool configFound = false;
                if (configList != null)
                {
                    for (int c = 0; c < configList.Count; c++)
                    {
                        if (configList[c].ID == configVS.ConfigID)
                        {
                            IntegralCount = Convert.ToInt32(configList[c].IntegralCount);
                            RuleMark = Convert.ToInt32(configList[c].RuleMark);
                            configFound = true;
                            break;
                        }
                    }
                }
                if (!configFound)
                {
                    return -11;
                }
                // The reservation window is read from the restaurant named by the restID argument,
                // while the order itself uses configVS.RestID.
                restInfo = rest.GetInfo(restID);
                DateTime now = DateTime.Now;
                DateTime nowDate = DateTime.Parse(now.ToString("yyyy-MM-dd"));
                now = DateTime.Now;
                DateTime deliverDay = DateTime.Parse(deliverDate);
                // This is the same midnight-based day count as GetMenuClass, so the delivery date
                // must be 0..ReserveDays days ahead.
                ts = deliverDay.Subtract(nowDate);
                //预定不能大于订餐预定天数最大值
                if (ts.TotalDays > restInfo.ReserveDays || ts.TotalDays < 0)
                {
                    return -17;
                }
                

                ur.tempInfo.UserID = userID;
                ur.tempInfo.ClassID = 2;
                ur.tempInfo.SourceID = sourceID;

                // An empty saved date means nothing has been ordered yet, and any date inside the
                // window is accepted. Otherwise both strings are parsed and must be the same
                // DateTime.
                string date = ur.GetDeliverDate();
                if (date.Length > 0)
                {
                    try
                    {
                        now = DateTime.Parse(deliverDate);
                         if(now.Equals(DateTime.Parse(date)) == false)
                        {
                            return -16;
                        }
                    }
                    catch
                    {
                        return -1;
                    }
                }
                
                // Each m value picks the first configuration element with that ElementID. Values
                // with no match, such as 0 for an unused slot, add nothing, and a value repeated
                // in two slots adds that element twice.
                IList<SuiteMenuElementDetailInfo> result1 = new List<SuiteMenuElementDetailInfo>();
                GetElementDetail(result1, configVS.SuiteMenuConfigElement, m1);
                GetElementDetail(result1, configVS.SuiteMenuConfigElement, m2);
                GetElementDetail(result1, configVS.SuiteMenuConfigElement, m3);
                GetElementDetail(result1, configVS.SuiteMenuConfigElement, m4);
                GetElementDetail(result1, configVS.SuiteMenuConfigElement, m5);
                GetElementDetail(result1, configVS.SuiteMenuConfigElement, m6);
                GetElementDetail(result1, configVS.SuiteMenuConfigElement, m7);
                GetElementDetail(result1, configVS.SuiteMenuConfigElement, m8);
                GetElementDetail(result1, configVS.SuiteMenuConfigElement, m9);
                GetElementDetail(result1, configVS.SuiteMenuConfigElement, m10);
                if (result1.Count == 0)
                    return -15;
                result.RestID = configVS.RestID;
                result.MenuID = configVS.MenuID;
                result.MenuName = configVS.MenuName;
                result.ConfigID = configVS.ConfigID;
                result.ConfigName = configVS.ConfigName;
                result.Amount = amount;
                result.ClassID = configVS.ClassID;
                result.Price = configVS.Price;
                result.Discount = configVS.Discount;
                result.ElementDetail = result1;
                result.Integral = IntegralCount;
                result.RuleMark = RuleMark;
                // Element names are joined with '+', so "Rice" and "Egg" become "Rice+Egg" once
                // TrimEnd removes the final plus.
                for (int i = 0; i < result1.Count; i++)
                    result.OrderContent = result.OrderContent + result1[i].Name + "+";
                result.OrderContent = result.OrderContent.TrimEnd('+');
                smo.tempInfo.UserID = userID;
                smo.tempInfo.ClassID = 0;
                smo.tempInfo.SourceID = sourceID;
                int i2 = smo.Add(0, result);
                // Any result of 1 or more saves the delivery date to the cookie, which fixes the
                // date for later additions.
                if (i2 >= 1)
                {
                    ur.SaveDeliverDate(deliverDate);
                }
                return i2;
            }
            catch (Exception)
            {
                return -20;
            }
        }

        //套餐简单版
        [AjaxPro.AjaxMethod]
        public int add2SOrder(int restID, int menuID, int amount, int sourceID, int userID, string deliverDate)
        {
            try
            {
                // The userID argument is replaced with the current user's ID.
                userID = du.getUserID();
                SimpleOrderSubmitInfo result = new SimpleOrderSubmitInfo();
                OrderCookie ur = new OrderCookie();
                MenuTableInfo mti = new MenuTableInfo();
                mti.MenuTableId = menuID;
                // The menu row is looked up by MenuTableId alone; its restaurant, name, class and
                // price fill the order.
                MenuTableInfo mtiList = mt.GetInfo(mti);
                
                restInfo = rest.GetInfo(restID);
                // For simple orders the enabled and off-shelf checks use the restaurant's
                // IsDeliver, while the operating check uses the menu's DeliverDay. The codes match
                // add2Order.
                if (restInfo.IsDeliver == 0)//模板表未开通此套餐
                {
                    return -11;
                }
                else if (restInfo.IsDeliver == 4)//已下架
                {
                    return -18;
                }
                else if (mtiList.DeliverDay == 0)//未营业
                {
                    return -13;
                }
                if (amount <= 0 || amount > (this.MenuCountMax))
                {
                    return -14;
                }
                // The restaurant is read a second time before the date-window check.
                restInfo = rest.GetInfo(restID);
                DateTime now = DateTime.Now;
                DateTime nowDate = DateTime.Parse(now.ToString("yyyy-MM-dd"));
                now = DateTime.Now;
                DateTime deliverDay = DateTime.Parse(deliverDate);
                ts = deliverDay.Subtract(nowDate);
                //预定不能大于订餐预定天数最大值
                if (ts.TotalDays > restInfo.ReserveDays || ts.TotalDays < 0)
                {
                    return -17;
                }

                ur.tempInfo.UserID = userID;
                ur.tempInfo.ClassID = 2;
                ur.tempInfo.SourceID = sourceID;

                string date = ur.GetDeliverDate();
                if (date.Length > 0)
                {
                    try
                    {
                        now = DateTime.Parse(deliverDate);
                        if (now.Equals(DateTime.Parse(date)) == false)
                        {
                            return -16;
                        }
                    }
                    catch
                    {
                        return -1;
                    }
                }
                result.RestID = mtiList.RestID;
                result.MenuID = mtiList.MenuTableId;
                result.MenuName = mtiList.Name;
                result.Amount = amount;
                result.ClassID = mtiList.ClassId;
                result.Price = mtiList.Price;
                // Simple orders are always submitted with Discount 1.
                result.Discount = 1;
                smos.tempInfo.UserID = userID;
                smos.tempInfo.ClassID = 0;
                smos.tempInfo.SourceID = sourceID;
                int i2 = smos.Add(0, result);
                // Only an exact result of 1 saves the delivery date here, whereas add2Order saves
                // on any result of 1 or more.
                if (i2 == 1)
                {
                    ur.SaveDeliverDate(deliverDate);
                }
                return i2;
            }
            catch (Exception)
            {
                return -20;
            }
        }
        /// <summary>
        /// Appends to add2 the first element in _smedi whose ElementID equals _value, if any. It
        /// returns the same list it was given, so callers can ignore the return value.
        /// </summary>
        IList<SuiteMenuElementDetailInfo> GetElementDetail(IList<SuiteMenuElementDetailInfo> add2, IList<SuiteMenuElementDetailInfo> _smedi, int _value)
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
        /// <summary>
        /// 保存配送区域信息:其它信息暂时设置为空
        /// </summary>
        /// <param name="areaID"></param>
        [AjaxPro.AjaxMethod]
        public int SaveOrderArea(int areaID)
        {
            #region 表的定义
            // A one-row table with the order-info columns. Only UserID and AreaId carry data;
            // every other column is set to an empty string or 0.
            DataTable dtbl = new DataTable();
            dtbl.Columns.Add(new DataColumn("UserID", typeof(int)));

            dtbl.Columns.Add(new DataColumn("Name", typeof(string)));
            dtbl.Columns.Add(new DataColumn("Phone", typeof(string)));
            dtbl.Columns.Add(new DataColumn("AddressID", typeof(int)));
            dtbl.Columns.Add(new DataColumn("ProvinceId", typeof(string)));
            dtbl.Columns.Add(new DataColumn("CityId", typeof(string)));
            dtbl.Columns.Add(new DataColumn("RegionId", typeof(string)));
            dtbl.Columns.Add(new DataColumn("ZoneId", typeof(string)));
            dtbl.Columns.Add(new DataColumn("AreaId", typeof(string)));
            dtbl.Columns.Add(new DataColumn("NewAreaName", typeof(string)));

            dtbl.Columns.Add(new DataColumn("Address", typeof(string)));
            dtbl.Columns.Add(new DataColumn("DeliverTime", typeof(string)));
            dtbl.Columns.Add(new DataColumn("Note", typeof(string)));

            DataRow dr = dtbl.NewRow();
            #endregion
            //建立用户名临时缓存
            dr["UserID"] = du.getUserID().ToString();
            //建立配送区域的cookies和数据库缓存
            dr["Name"] = "";
            dr["Phone"] = "";
            dr["AddressID"] = 0;
            dr["ProvinceId"] = "";
            dr["CityId"] = "";
            dr["RegionId"] = "";
            dr["ZoneId"] = "";
            dr["AreaId"] = areaID.ToString();
            dr["NewAreaName"] = "";
            dr["Address"] = "";
            dr["DeliverTime"] = "";
            dr["Note"] = "";

            // The row is serialized by Global.DataTable2String, compressed, and Base64-encoded,
            // then stored in a cookie named with the prefix and user ID. GetOrderUserInfo reverses
            // each step in the opposite order.
            dtbl.Rows.Add(dr);
            String str = "";
            str = Global.DataTable2String(dtbl);
            string cookieData = "";
            cookieData = Compress.Compress.ToBase64String(Compress.Compress.CompressString(str));
            Cookie cookie = new Cookie(cookieName + du.getUserID(), Int32.MaxValue);
            cookie.SetCookie(cookieName + du.getUserID(), cookieData);
            // Returns 1 whenever no exception is thrown along the way.
            return 1;
        }
         /// <summary>
         /// Reads the per-user cookie written by SaveOrderArea, decodes the Base64, decompresses,
         /// and rebuilds the table with Global.String2DataTable. The name and codec must match the
         /// writer for the table to come back.
         /// </summary>
         public DataTable GetOrderUserInfo()
        {
            string cookieData = "";
            Cookie cookie = new Cookie(cookieName + du.getUserID(), Int32.MaxValue);
            cookieData = cookie.GetCookieData(cookieName + du.getUserID());
            string dataStr = "";
            dataStr = Compress.Compress.DecompressString(Compress.Compress.FromBase64String(cookieData));
            DataTable dt = Global.String2DataTable(dataStr);
            return dt;
        }
         [AjaxPro.AjaxMethod]
         public int CheckDeliverDate(int sourceID,int userID,string deliverDate)
         {
             //判断配送日期是否合理           
           
             OrderCookie ur = new OrderCookie();
             // The sourceID and userID arguments are ignored; the cookie is read for the current
             // user with SourceID 0.
             ur.tempInfo.UserID = du.getUserID();
             
             ur.tempInfo.ClassID = 2;
             ur.tempInfo.SourceID = 0;
             try
             {
                 // Returns 1 when the dates are equal and -1 when they differ. It returns -2 when
                 // either string fails to parse, including when no date is saved yet, because
                 // parsing an empty string throws.
                 if (DateTime.Parse(deliverDate).Equals(DateTime.Parse(ur.GetDeliverDate())))
                 {
                     return 1;
                 }
                 else
                 {
                     return -1;
                 }
             }
             catch
             {
                 return -2;
             }
         }
         [AjaxPro.AjaxMethod]
         public string is67()
         {
             // Returns the English weekday name, such as "Saturday", from the server clock.
             return DateTime.Now.DayOfWeek.ToString();
         }
         [AjaxPro.AjaxMethod]
         public string getHour()
         {
             // The server's current hour as a string, from "0" to "23".
             return DateTime.Now.Hour.ToString();
         }
         [AjaxPro.AjaxMethod]
         public double checkNow(string t)
         {
             DateTime date1 = DateTime.Now;
             // t is appended to today's date. With t "11:30" at 11:45 the result is 15 minutes;
             // before 11:30 it is negative. An unparsable t throws.
             TimeSpan ts = date1.Subtract(DateTime.Parse(DateTime.Now.ToString("yyyy-MM-dd") +" "+t));
             return ts.TotalMinutes;
         }
         [AjaxPro.AjaxMethod]
         public string getTime()
         {
             // Long date and time are formatted in the server's current culture, followed by
             // Global.getWeek().
             return DateTime.Now.ToLongDateString() + " " + DateTime.Now.ToLongTimeString()+" "+Global.getWeek();
         }
       
         #region 基本数据
         private static string JsQuote(string s)
         {
             if (s == null)
                 return "";
             // The backslash is doubled first, so the backslashes added for quotes and line breaks
             // are not doubled again. "Tom's" becomes "Tom\'s". A null input gives an empty
             // string.
             return s.Replace("\\", "\\\\").Replace("'", "\\'").Replace("\r", "\\r").Replace("\n", "\\n");
         }

         /// <summary>
         /// 显示详细菜品的图片,返回的图片为128*98
         /// </summary>
         /// <param name="id"></param>
         /// <returns></returns>
         public string GetFilePath(int id)
         {
             // A photo ID of 0 gives the built-in placeholder image; any other ID is resolved
             // through UserUploadFile.
             if (id == 0)
                 return "/upload/system/menuNone.jpg";
             sydania.DataProviders.UserUploadFile fu = new sydania.DataProviders.UserUploadFile();
             return fu.GetFilePath(id);
         }
         #endregion
    }
}
