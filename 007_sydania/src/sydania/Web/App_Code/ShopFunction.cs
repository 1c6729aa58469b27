/*
 * Static helpers for the shop pages: cart checks, delivery-fee top-ups, shop state messages and
 * page titles. The cart comes from two sources, suite-menu and simple orders read through
 * GetOrder. Whenever suite items exist they alone are counted, and the cart's restaurant is the
 * RestID of its first item. Line totals are Price × Amount × Discount summed as floats.
 * GetDifference stores a shortfall below 5 as DeliveryMoney in the OrderOther cookie, and
 * CheckDeliverMoney later adds that to the cart total when testing the area minimum.
 */
using System;
using System.Collections.Generic;
using System.Web;
using AjaxPro;
using System.Collections;

namespace sydania.Web.App_Code
{
    public static class ShopFunction
    {
        static sydania.BLL.Rest rest = new sydania.BLL.Rest();
        static sydania.BLL.SuiteMenu sm = new sydania.BLL.SuiteMenu();
        static sydania.BLL.SuiteMenuOrderSubmit smo = new sydania.BLL.SuiteMenuOrderSubmit();
        static sydania.BLL.SimpleOrderSubmit smos = new sydania.BLL.SimpleOrderSubmit();
        static sydania.BLL.MenuTable mt = new sydania.BLL.MenuTable();
        /// <summary>
        /// ThreadStatic field initializers run once, on the thread that first touches the class, so
        /// on other threads these lists start null; every method here assigns them from GetOrder
        /// before reading them.
        /// </summary>
        [ThreadStatic]
        static IList<sydania.Model.SuiteMenuOrderSubmitInfo> o = new List<sydania.Model.SuiteMenuOrderSubmitInfo>();
        [ThreadStatic]
        static IList<sydania.Model.SimpleOrderSubmitInfo> os = new List<sydania.Model.SimpleOrderSubmitInfo>();
        /// <summary>
        /// 检测是否允许订某餐厅的餐
        /// </summary>
        /// <param name="restID">餐厅ID</param>
        /// <returns>正数为允许订餐，负数为已有订单餐厅ID的相反数，0为没有订单</returns>
        public static int CheckOrderRest(int restID)
        {
            // Uses local copies instead of the shared fields. Returns 0 for an empty cart, the
            // negated RestID of the cart's restaurant when it differs, and restID itself when it
            // matches: with restID 12 and a cart from restaurant 7 the result is -7.
            sydania.BLL.SuiteMenuOrderSubmit smo = new sydania.BLL.SuiteMenuOrderSubmit();
            sydania.BLL.SimpleOrderSubmit smos = new sydania.BLL.SimpleOrderSubmit();
            IList<sydania.Model.SuiteMenuOrderSubmitInfo> o = new List<sydania.Model.SuiteMenuOrderSubmitInfo>();
            IList<sydania.Model.SimpleOrderSubmitInfo> os = new List<sydania.Model.SimpleOrderSubmitInfo>();
            o = smo.GetOrder();
            os = smos.GetOrder();
            // Suite items take precedence: when any exist, simple orders are not consulted even if
            // they name another restaurant.
            if (o.Count > 0)
            {
                if (o[0].RestID != restID)
                {
                    return -o[0].RestID;
                }
            }
            else if (os.Count > 0)
            {
                if (os[0].RestID != restID)
                {
                    return -os[0].RestID;
                }
            }
            else
            {
                return 0;
            }
            return restID;
        }
        /// <summary>
        /// 检查是否达到最低配送金额
        /// </summary>
        /// <returns></returns>
        public static bool CheckDeliverMoney()
        {
            // An empty cart fails the check. Otherwise the item total plus the saved DeliveryMoney
            // must reach the area minimum: 18 of items plus 2 saved against a minimum of 20
            // passes.
            sydania.Model.OrderOtherInfo info = new sydania.Model.OrderOtherInfo();
            OrderOther orderOther = new OrderOther();
            info = orderOther.GetInfo();
            int restID = 0;
            float money = 0;
            o = smo.GetOrder();
            os = smos.GetOrder();
            if (o.Count > 0)
            {
                restID = o[0].RestID;
                for (int i = 0; i < o.Count; i++)
                {
                    // Discount multiplies each line, so an item priced 10 with Amount 2 and
                    // Discount 0.8 adds 16.
                    money += (o[i].Price * o[i].Amount * o[i].Discount);
                }
            }
            else if (os.Count > 0)
            {
                restID = os[0].RestID;
                for (int i = 0; i < os.Count; i++)
                {
                    money += (os[i].Price * os[i].Amount * os[i].Discount);
                }
            }
            else
            {
                return false;
            }
            // The minimum is looked up fresh for the saved AreaID; a missing area record yields a
            // minimum of 0.
            float areaDelivery = GetAreaDeliveryMoney(restID, info.AreaID);
            if (money + info.DeliveryMoney >= areaDelivery)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 获取差价
        /// </summary>
        /// <returns></returns>
        public static float GetDifference()
        {
            sydania.Model.OrderOtherInfo info = new sydania.Model.OrderOtherInfo();
            OrderOther orderOther = new OrderOther();
            info = orderOther.GetInfo();
            int restID = 0;
            float money = 0;
            float difference = 0;
            // Unlike the overload, this takes the minimum from the AreaDeliveryMoney saved in the
            // cookie instead of looking it up.
            float areaDelivery = info.AreaDeliveryMoney;
            o = smo.GetOrder();
            os = smos.GetOrder();
            if (o.Count > 0)
            {
                restID = o[0].RestID;
                for (int i = 0; i < o.Count; i++)
                {
                    money += (o[i].Price * o[i].Amount * o[i].Discount);
                }
                difference = areaDelivery - money;
                // Only a shortfall strictly between 0 and 5 is kept as DeliveryMoney. With a
                // minimum of 20, a total of 17 stores 3, a total of 10 stores 0, and a total of 22
                // stores 0.
                if (difference > 0 && difference < 5)
                {
                    info.DeliveryMoney = difference;
                }
                else
                {
                    info.DeliveryMoney = 0;
                }
            }
            else if (os.Count > 0)
            {
                restID = os[0].RestID;
                for (int i = 0; i < os.Count; i++)
                {
                    money += (os[i].Price * os[i].Amount * os[i].Discount);
                }
                difference = areaDelivery - money;
                if (difference > 0 && difference < 5)
                {
                    info.DeliveryMoney = difference;
                }
                else
                {
                    info.DeliveryMoney = 0;
                }
            }
            else
            {
                info.DeliveryMoney = 0;
            }
            // The whole OrderOther payload is rewritten from the info read above, so the other
            // saved fields are carried over as GetInfo read them; the returned value is the one
            // saved.
            orderOther.SaveInfo(info);
            return info.DeliveryMoney;
        }
        /// <summary>
        /// Same rule as the parameterless version, but the minimum comes from GetAreaDeliveryMoney
        /// for the given areaID and the cart's restaurant; the saved AreaID is left as it was.
        /// </summary>
        public static float GetDifference(int areaID)
        {
            sydania.Model.OrderOtherInfo info = new sydania.Model.OrderOtherInfo();
            OrderOther orderOther = new OrderOther();
            info = orderOther.GetInfo();
            int restID = 0;
            float money = 0;
            float difference = 0;
            float areaDelivery = 0;
            o = smo.GetOrder();
            os = smos.GetOrder();
            if (o.Count > 0)
            {
                restID = o[0].RestID;
                areaDelivery = GetAreaDeliveryMoney(restID, areaID);
                for (int i = 0; i < o.Count; i++)
                {
                    money += (o[i].Price * o[i].Amount * o[i].Discount);
                }
                difference = areaDelivery - money;
                if (difference > 0 && difference < 5)
                {
                    info.DeliveryMoney = difference;
                }
                else
                {
                    info.DeliveryMoney = 0;
                }
            }
            else if (os.Count > 0)
            {
                restID = os[0].RestID;
                areaDelivery = GetAreaDeliveryMoney(restID, areaID);
                for (int i = 0; i < os.Count; i++)
                {
                    money += (os[i].Price * os[i].Amount * os[i].Discount);
                }
                difference = areaDelivery - money;
                if (difference > 0 && difference < 5)
                {
                    info.DeliveryMoney = difference;
                }
                else
                {
                    info.DeliveryMoney = 0;
                }
            }
            else
            {
                // An empty cart clears DeliveryMoney to 0 and still saves.
                info.DeliveryMoney = 0;
            }
            orderOther.SaveInfo(info);
            return info.DeliveryMoney;
        }
        /// <summary>
        /// 获取餐厅对应地区的最低配送金额
        /// </summary>
        /// <param name="restID"></param>
        /// <param name="areaID"></param>
        /// <returns></returns>
        public static float GetAreaDeliveryMoney(int restID, int areaID)
        {

            // Returns the delivery-area record's DeliveryMoney as the minimum order amount, or 0
            // when the restaurant and area have no record.
            sydania.BLL.Shop.DeliverArea deliverArea = new sydania.BLL.Shop.DeliverArea();
            sydania.Model.Shop.DeliverAreaInfo deliverAreaInfo = new sydania.Model.Shop.DeliverAreaInfo();
            deliverAreaInfo = deliverArea.GetDeliveTimeandMoney(restID, areaID);
            if (deliverAreaInfo != null)
            {
                return Convert.ToSingle(deliverAreaInfo.DeliveryMoney);
            }
            return 0;
        }
        /// <summary>
        /// 计算商品总价钱
        /// </summary>
        /// <returns></returns>
        public static float GetTotalMoney()
        {
            // Item total only; no delivery money is added, and an empty cart gives 0.
            int restID = 0;
            float money = 0;
            o = smo.GetOrder();
            os = smos.GetOrder();
            if (o.Count > 0)
            {
                restID = o[0].RestID;
                for (int i = 0; i < o.Count; i++)
                {
                    money += (o[i].Price * o[i].Amount * o[i].Discount);
                }
            }
            else if (os.Count > 0)
            {
                restID = os[0].RestID;
                for (int i = 0; i < os.Count; i++)
                {
                    money += (os[i].Price * os[i].Amount * os[i].Discount);
                }
            }
            else
            {
                money = 0f;
            }
            return money;
        }
        /// <summary>
        /// 检测是否允许订某餐厅的餐，不允许则跳转至该餐厅页
        /// </summary>
        /// <param name="restID">餐厅ID</param>
        public static void CheckOrderOfRest(int restID)
        {
            // The redirect goes to the page of the requested restID, not of the restaurant already
            // in the cart; Response.Redirect with one argument ends the current response.
            if (CheckOrderRest(restID) < 0)
            {
                HttpContext.Current.Response.Redirect("/Shop/" + restID.ToString() + ".shtml");
            }

        }
        /// <summary>
        /// 检查店铺的状态
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        [AjaxMethod]
        public static string CheckShopState(int shopId, string DeliverDayStr)
        {
            // Exposed to client script through AjaxPro. Returns "1" when ordering may go on,
            // otherwise a message for the user. The paused-business check comes before the date
            // check, so it blocks every date. The resting and sold-out checks apply only when
            // DeliverDayStr equals today in yyyy-MM-dd form.
            string str = string.Empty;
            BLL.Shop.ShopState ShopState = new BLL.Shop.ShopState();
            string str1 = ShopState.GetShopStateStr(shopId);
            if (str1 == "暂停业")
            {
                Model.Shop.ShopBusinessStateInfo info = ShopState.getinfo(shopId);
                str = "很抱歉，本店因{" + info.Content + "}暂停营业，预计恢复日期是{" + Convert.ToDateTime(info.RestroeTime).ToString("yyyy-MM-dd") + "}";
                return str;
            }

            if (DateTime.Now.ToString("yyyy-MM-dd") != DeliverDayStr)
            {
                return "1";
            }
            if (str1 == "休息中")
            {
                str = "很抱歉，现在是本店休息时间，您暂时无法订购当日餐品，但可以预订其它日期餐品，在“外卖说明”中可查看本店营业时间。";
                return str;
            }
            if (str1 == "已售完")
            {
                DateTime dt = DateTime.Now;
                // Encodes the time as hour plus minutes/100, so 16:05 becomes 16.05 and counts as
                // after 16, while 16:00 does not.
                float time1 = dt.Hour + (float)dt.Minute / 100;
                if (time1 > 16)
                {
                    str = "晚餐已售完!";
                    return str;
                }
                Model.Shop.ShopBusinessTimeinfo info = new Model.Shop.ShopBusinessTimeinfo();
                info.ShopId = shopId;
                IList<Model.Shop.ShopBusinessTimeinfo> list = ShopState.GetShopBusinessTimeObjList(info);
                string showStr = "";
                int j = 0;
                string aaa = "";
                foreach (Model.Shop.ShopBusinessTimeinfo businfo in list)
                {
                    // The first business period starting between 16 and 19 inclusive supplies the
                    // opening time for the dinner message. A StartClock of 17 shows as "17 : 00",
                    // and any digits after the point are shown after the colon.
                    if (businfo.StartClock >= 16 && businfo.StartClock <= 19)
                    {
                        aaa = businfo.StartClock.ToString();
                        int n = aaa.IndexOf('.');
                        if (n == -1)
                        {
                            showStr = aaa + " : 00";
                        }
                        else
                        {
                            showStr = aaa.Substring(0, n);
                            showStr = showStr + " : " + aaa.Substring(n + 1);

                        }
                        str = "很抱歉，本店午餐已售完，晚餐开放下单时间将从" + showStr + "开始。";
                        j = 1;
                        break;
                    }
                }
                // With no such period the generic lunch-sold-out message is returned.
                if (j == 0)
                {
                    str = "很抱歉本店午餐已售完，您暂时无法订购当日餐品，但可以预订其他日期的餐品。";
                    return str;
                }
            }
            else
            {
                // Any state other than the three handled above allows ordering.
                str = "1";
            }
            return str;
        }
        /// <summary>
        /// 按不同界面获取title
        /// </summary>
        /// <returns></returns>
        public static string GetFileTitle()
        {
            // Drops the first path segment and lowercases the rest:
            // "/shop/Order/InputOrderInfo.aspx" gives "order/inputorderinfo.aspx". A path with a
            // single slash keeps its leading slash and matches no page.
            string urlStr = HttpContext.Current.Request.Path;
            string thePathUrl = urlStr.Substring(urlStr.IndexOf("/", 1) + 1);
            thePathUrl = thePathUrl.ToLower();
            string title = "";
            //菜单页
            if (thePathUrl == "default.aspx")
            {
                // For the menu, intro and bulletin pages the title is set back to empty, so they
                // return an empty string.
                title = "外卖菜单";
                title = "";
            }
            //店铺简介
            else if (thePathUrl == "intro.aspx")
            {
                title = "本店简介";
                title = "";
            }
            //店铺公告
            else if (thePathUrl == "bulletin.aspx")
            {
                title = "本店公告";
                title = "";
            }
            else if (thePathUrl == "bulletinview.aspx")
            {
                title = "公告内容";
            }
            //送餐范围
            else if (thePathUrl == "deliverarea.aspx")
            {
                title = "送餐范围";
            }
            //用户评价
            else if (thePathUrl == "userrate.aspx")
            {
                title = "用户评价";
            }
            //本店连锁
            else if (thePathUrl == "multipleshop.aspx")
            {
                title = "本店连锁";
            }
            //留言簿
            else if (thePathUrl == "comments.aspx")
            {
                title = "留言薄";
            }
            //餐厅订单
            else if (thePathUrl == "order/inputorderinfo.aspx")
            {
                title = "填写订单信息";
            }
            else if (thePathUrl == "order/confirmorderinfo.aspx")
            {
                title = "确认订单信息";
            }
            else if (thePathUrl == "order/successorderinfo.aspx")
            {
                title = "订单提交成功";
            }
            //样式说明
            else if (thePathUrl == "reststyleshow.aspx")
            {
                title = "样式说明";
            }
            else if (thePathUrl == "oneprice/inputorderinfo.aspx")
            {
                title = "提交订单信息(一元餐)";
            }
            // Paths not listed return an empty string.
            return title;
        }

        
    }
}
