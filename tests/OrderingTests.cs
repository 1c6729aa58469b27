using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Web;
using System.Web.Hosting;
using sydania.BLL;
using sydania.BLL.admin;
using sydania.Model;
using sydania.Model.admin;
using Common = sydania.Web.App_Code.Common;
using sydania.Web.Controls.Shop;
using Xunit;

namespace sydania.Tests
{
    /// <summary>
    /// Ordering (P4-P6, P11, M8, M9): the meal box, the order confirmation, the one-price
    /// check, hastening, my orders and rating, through the classes the site's pages and AJAX calls
    /// use (BLL -> DataProviders -> SQL stand-in -> MariaDB), on a shop of the test's own that
    /// delivers to one of two buildings.
    /// </summary>
    [Collection("Site")]
    public class OrderingTests
    {
        private readonly SiteFixture site;
        private static Data data;
        private static readonly object gate = new object();

        public OrderingTests(SiteFixture site)
        {
            this.site = site;
            lock (gate)
            {
                if (data == null) data = new Data();
            }
        }

        /// <summary>
        /// Region 订餐区11 with buildings 送达楼11 (delivered to: 30 minutes, free from 20 yuan) and
        /// 不送楼11; shop 订餐店11 delivering 00:00-22:00 and taking orders three days ahead, with
        /// two dishes (12 and 15 yuan); an owner and two members.
        /// </summary>
        private sealed class Data
        {
            public int ProvinceId, CityId, AreaIn, AreaOut, RestId, DishA, DishB, MemberId, OtherId;
            public HttpCookie Member, Other;
            public readonly string Tomorrow = DateTime.Today.AddDays(1).ToString("yyyy-MM-dd");

            public Data()
            {
                HttpContext.Current = null;
                Address address = new Address();
                ProvinceId = SiteFixture.AddProvince("订餐省11");
                CityId = SiteFixture.AddCity(ProvinceId, "订餐市11");
                int regionId = SiteFixture.AddRegion(ProvinceId, CityId, "订餐区11");
                int zoneId = SiteFixture.AddZone(ProvinceId, CityId, regionId, "订餐片11");
                AreaIn = AddArea(address, regionId, zoneId, "送达楼11");
                AreaOut = AddArea(address, regionId, zoneId, "不送楼11");

                int ownerId = AddUser("owner11@example.com", "店主11");
                MemberId = AddUser("member11@example.com", "会员11");
                OtherId = AddUser("other11@example.com", "会员11乙");

                Rest rest = new Rest();
                RestInfo info = new RestInfo();
                info.Name = "订餐店11";
                info.UserId = ownerId;
                info.ProvinceId = ProvinceId;
                info.CityId = CityId;
                info.RegionId = regionId;
                info.ZoneId = zoneId;
                info.Phone = "010-11111111";
                info.IsDeliver = 1;
                info.IntroInfo.Mobile = "13900000011";
                info.RestMapInfo = new RestMapInfo();
                RestId = rest.AddInfo(info);
                Assert.True(RestId > 0, "AddInfo " + RestId);
                info.RestId = RestId;
                info.ReserveDays = 3;
                info.ResponseTime = "30";
                info.IntroInfo.DeliverMoney = "20";
                DeliverTimeInfo time = new DeliverTimeInfo();
                time.DeliverTimeS = "00:00-22:00";
                info.DeliverTime = new DeliverTimeInfo[] { time };
                AreaInfo area = new AreaInfo();
                area.AreaId = AreaIn.ToString();
                info.AreaInfo = new List<AreaInfo> { area };
                Assert.Equal(1, rest.UpdateMainInfo(info));

                DishA = AddDish("鱼香肉丝饭11", 12f);
                DishB = AddDish("宫保鸡丁饭11", 15f);
                Member = Login("member11@example.com");
                Other = Login("other11@example.com");
            }

            private int AddArea(Address address, int regionId, int zoneId, string name)
            {
                AddressInfo ai = new AddressInfo();
                ai.ProvinceId = ProvinceId;
                ai.CityId = CityId;
                ai.RegionId = regionId;
                ai.ZoneId = zoneId;
                ai.AreaName = name;
                ai.AreaAddress = name + "1号";
                ai.AreaNote = "";
                ai.AreaClassId = 1;
                ai.AreaState = "1";
                ai.AreaMapInfo = new AreaMapInfo();
                int id = address.AddInfo(ai);
                Assert.True(id > 0, "AddInfo " + id);
                return id;
            }

            private int AddDish(string name, float price)
            {
                MenuTableInfo dish = new MenuTableInfo();
                dish.RestID = RestId;
                dish.Name = name;
                dish.Price = price;
                dish.DeliverDay = 127;
                int id = new MenuTable().AddInfo(dish);
                Assert.True(id > 0, "AddInfo " + id);
                return id;
            }

            private static int AddUser(string email, string nickName) { return SiteFixture.AddUser(email, nickName, "secret11"); }

            private static HttpCookie Login(string email) { return SiteFixture.Login(email, "secret11"); }
        }

        /// <summary>
        /// A visitor on the shop page: picks the building, puts dishes in the meal box and submits
        /// (P4); the request keeps the cookies the calls write, as the browser would.
        /// </summary>
        private static int OrderDishes(HttpCookie member, int dish, int amount, string name)
        {
            SiteFixture.Request("http://127.0.0.1/Shop/Default.aspx?RestId=" + data.RestId, member == null ? new HttpCookie[0] : new[] { member });
            new Controls_Shop_DeliverAddress().GetAreaStateHtml(data.RestId, data.AreaIn, "");
            Assert.Equal(1, new DeliverMenu().add2SOrder(data.RestId, dish, amount, 0, 0, data.Tomorrow));
            OrderSubmitResultInfo done = new MealBox().SaveOrderOtherInfo(data.RestId, data.Tomorrow, "12:00", name, "", "13800000011", 0, data.AreaIn, "1101室", "", false);
            Assert.Equal(1, done.Result);
            return done.OrderID;
        }

        // P4: the meal box takes two dishes, refuses an order without a name and one for a building
        // the shop doesn't reach, then submits; the guest's order id goes into the orderNo cookie
        // and the box is emptied.
        [Fact]
        public void P4_GuestSubmitsTheMealBox()
        {
            SiteFixture.Request("http://127.0.0.1/Shop/Default.aspx?RestId=" + data.RestId);
            string area = new Controls_Shop_DeliverAddress().GetAreaStateHtml(data.RestId, data.AreaIn, "");
            Assert.Contains("20元以上", area);
            DeliverMenu menu = new DeliverMenu();
            Assert.Equal(1, menu.add2SOrder(data.RestId, data.DishA, 2, 0, 0, data.Tomorrow));
            Assert.Equal(1, menu.add2SOrder(data.RestId, data.DishB, 1, 0, 0, data.Tomorrow));
            MealBox box = new MealBox();
            OrderTableReturn table = box.GetOrderTable(0, 0, 0);
            Assert.Equal(3, table.TotalAmount);
            Assert.Contains("39.00元", table.ListStr);

            OrderSubmitResultInfo noName = box.SaveOrderOtherInfo(data.RestId, data.Tomorrow, "12:00", "", "", "13800000011", 0, data.AreaIn, "1101室", "", false);
            Assert.Equal("您的订单还没有收餐人姓名，请填写收餐人姓名！", noName.Message);
            OrderSubmitResultInfo farAway = box.SaveOrderOtherInfo(data.RestId, data.Tomorrow, "12:00", "张三", "", "13800000011", 0, data.AreaOut, "1101室", "", false);
            Assert.Equal("您填写的地址不在餐馆送餐范围内，请修改送餐地址！", farAway.Message);
            OrderSubmitResultInfo done = box.SaveOrderOtherInfo(data.RestId, data.Tomorrow, "12:00", "张三", "", "13800000011", 0, data.AreaIn, "1101室", "少放辣", false);
            Assert.Equal(1, done.Result);

            Assert.Equal(done.OrderID.ToString(), new sydania.Utility.Cookie("orderNo", 14400).GetCookieData("OrderNoArray"));
            Assert.Equal(0, box.GetOrderTable(0, 0, 0).TotalAmount);
            DataTable details = site.Query("SELECT menuID, amount, menuSum FROM tbl_orderDetail WHERE orderID = " + done.OrderID + " ORDER BY menuID");
            Assert.Equal(2, details.Rows.Count);
            Assert.Equal(24m, Convert.ToDecimal(details.Rows[0]["menuSum"]));
            Assert.Equal(39m, Convert.ToDecimal(site.Query("SELECT total FROM tbl_order WHERE id = " + done.OrderID).Rows[0][0]));
        }

        // P5: the confirmation reads the order back with its delivery time (date and time are
        // written apart) and shows it pending and not yet rated.
        [Fact]
        public void P5_ConfirmationShowsTheOrder()
        {
            int orderId = OrderDishes(data.Member, data.DishA, 2, "李四");
            GeneralOrderInfo order = new Order().GetGeneralOrderInfo(orderId);
            Assert.Equal(DateTime.Parse(data.Tomorrow + " 12:00"), order.DeliverDate);
            Assert.Equal(data.MemberId, order.UserId);
            Assert.Equal(24f, order.Total);
            Assert.Equal("待处理", new Template_Default_Controls_Shop_SuccessOrderInfo().GetState(orderId));
            Assert.Equal(0, new UserOrderRate().CheckOrderAmount(orderId));
        }

        // P6: a one-price meal needs a login, the shop's rule and the day's window; then one a day
        // for each member and no more than the day's count for the shop.
        [Fact]
        public void P6_OnePriceChecksLoginWindowAndDailyCounts()
        {
            site.Query("INSERT INTO tbl_ActivityOnePriceRule (restID, menuName, count, beginTime, endTime) VALUES ("
                + data.RestId + ", '一口价饭11', 2, NOW() - INTERVAL 1 DAY, NOW() + INTERVAL 1 DAY)");
            SiteFixture.Request("http://127.0.0.1/Shop/Default.aspx?RestId=" + data.RestId);
            Assert.Equal("-1", new Controls_Shop_OnePrice().CheckOnePrice(data.RestId, "00:00", "23:59"));
            SiteFixture.Request("http://127.0.0.1/Shop/Default.aspx?RestId=" + data.RestId, data.Member);
            Controls_Shop_OnePrice onePrice = new Controls_Shop_OnePrice();
            Assert.Equal("1", onePrice.CheckOnePrice(data.RestId, "00:00", "23:59"));
            Assert.Equal("-2", onePrice.CheckOnePrice(data.RestId + 1000, "00:00", "23:59"));
            Assert.Equal("-3", onePrice.CheckOnePrice(data.RestId, "00:00", "00:00"));

            site.Query("INSERT INTO tbl_ActivityOnePriceOrder (userID, restID, menuName, postTime) VALUES (" + data.MemberId + ", " + data.RestId + ", '一口价饭11', NOW())");
            Assert.Equal("-4", onePrice.CheckOnePrice(data.RestId, "00:00", "23:59"));
            SiteFixture.Request("http://127.0.0.1/Shop/Default.aspx?RestId=" + data.RestId, data.Other);
            Assert.Equal("1", new Controls_Shop_OnePrice().CheckOnePrice(data.RestId, "00:00", "23:59"));
            site.Query("INSERT INTO tbl_ActivityOnePriceOrder (userID, restID, menuName, postTime) VALUES (1, " + data.RestId + ", '一口价饭11', NOW())");
            Assert.Equal("-5", new Controls_Shop_OnePrice().CheckOnePrice(data.RestId, "00:00", "23:59"));
        }

        // P11: a member may hasten today's order only once the shop has taken it and its time has
        // passed, and not twice within ten minutes; today's orders list it.
        [Fact]
        public void P11_HastenTodaysTakenOrder()
        {
            DateTime due = DateTime.Now.AddMinutes(-5);
            SubmitOrderDataInfo sub = new SubmitOrderDataInfo();
            SimpleOrderSubmitInfo dish = new SimpleOrderSubmitInfo();
            dish.RestID = data.RestId;
            dish.MenuID = data.DishB;
            dish.MenuName = "宫保鸡丁饭11";
            dish.Price = 15f;
            dish.Amount = 2;
            dish.Discount = 1;
            sub.SimpleOrderInfo.Add(dish);
            OrderOtherInfo other = new OrderOtherInfo();
            other.UserID = data.MemberId;
            other.AreaID = data.AreaIn;
            other.Name = "李四";
            other.Mobile = "13800000011";
            other.DeliverDate = due.ToString("yyyy-MM-dd");
            other.DeliverTime = due.ToString("HH:mm");
            sub.OrderOtherInfo = other;
            HttpContext.Current = null;
            int orderId = sydania.DALFactory.DataAccess.CreateOrderSubmit().Submit(sub).OrderID;

            SiteFixture.Request("http://127.0.0.1/Private/order.aspx", data.Member);
            Assert.Equal("此订单还未被处理，不能催餐！", Common.AppendHastenOrder(orderId, "快点"));
            Assert.True(new Order().UpdateCommonOrderState(orderId, 1));
            Assert.Equal("", Common.AppendHastenOrder(orderId, "快点"));
            Assert.Equal("订单的两次催餐时间间隔为10分钟，请您稍后再试！", Common.AppendHastenOrder(orderId, "再快点"));
            Assert.Equal(1, Convert.ToInt32(site.Query("SELECT COUNT(*) FROM tbl_HastenOrder WHERE orderID = " + orderId).Rows[0][0]));
            Assert.Contains(Common.GetMyTodayOrder().GeneralOrderInfos, o => o.OrderId == orderId);
        }

        // M8: my orders lists the member's own orders, refuses a date it can't read, and cancels a
        // pending order once, recording the customer as the one who cancelled.
        [Fact]
        public void M8_ListAndCancelMyOrder()
        {
            int orderId = OrderDishes(data.Member, data.DishB, 2, "李四");
            SiteFixture.Request("http://127.0.0.1/Private/order.aspx", data.Member);
            Controls_Private_Order page = new Controls_Private_Order();
            OrderInfo list = page.SearchOrderList(data.Tomorrow, data.Tomorrow, 1, 100);
            Assert.Contains(list.GeneralOrderInfos, o => o.OrderId == orderId);
            Assert.All(list.GeneralOrderInfos, o => Assert.Equal(data.MemberId, o.UserId));
            Assert.Null(page.SearchOrderList("明天", "", 1, 10));

            // The guests' order page reads and cancels only the orders its cookie holds.
            SiteFixture.Request("http://127.0.0.1/Private/MyOrder.aspx");
            Assert.False(new Controls_Private_MyOrder().CancelCommonOrder(orderId));
            HttpCookie orderNo = new HttpCookie("orderNo");
            orderNo.Values["OrderNoArray"] = orderId.ToString();
            SiteFixture.Request("http://127.0.0.1/Private/MyOrder.aspx", orderNo);
            Assert.Equal(orderId, new Controls_Private_MyOrder().GetGeneralOrderInfo(orderId).OrderId);

            SiteFixture.Request("http://127.0.0.1/Private/order.aspx", data.Member);
            Assert.True(page.CancelOrder(orderId, 1));
            Assert.False(page.CancelOrder(orderId, 1));
            GeneralOrderInfo order = new Order().GetGeneralOrderInfo(orderId);
            Assert.Equal(-1, order.State);
            Assert.Equal(1, order.OperatorRole);
            Assert.Equal(data.MemberId, order.OperatorUserId);
        }

        // M9: a member rates an order once (a choice outside good, neutral and bad is refused), may
        // change the rating, and the shop's score follows; a guest rates his order too.
        [Fact]
        public void M9_RateAnOrderAndChangeIt()
        {
            int orderId = OrderDishes(data.Member, data.DishB, 2, "李四");
            int rate = new Rest().GetInfo(data.RestId, "").Rate;
            SiteFixture.Request("http://127.0.0.1/UserRate/UserRate.aspx?orderId=" + orderId, data.Member);
            UserRate_UserRate page = new UserRate_UserRate();
            Assert.Equal(-4, page.AddOrUpdate(0, orderId, 2, "", ""));
            Assert.Equal(1, page.AddOrUpdate(0, orderId, 1, "member11@example.com", "好吃"));
            Assert.Equal(-2, page.AddOrUpdate(0, orderId, 1, "member11@example.com", "再评"));
            UserOrderRateInfo mine = page.GetUserOrderList(orderId);
            Assert.Equal("好评（加1分）", mine.AmountName);
            Assert.True(page.CheckOrderInDay(mine.UpdateTime));
            Assert.Equal(1, page.AddOrUpdate(mine.Id, orderId, -1, "member11@example.com", "凉了"));
            Assert.Equal("差评（减1分）", page.GetUserOrderList(orderId).AmountName);
            Assert.Equal(rate - 1, new Rest().GetInfo(data.RestId, "").Rate);

            // A guest rates his own order (its id in his orderNo cookie) with his email and no nickname.
            int guestOrder = OrderDishes(null, data.DishB, 2, "王五");
            SiteFixture.Request("http://127.0.0.1/UserRate/UserRate.aspx?orderId=" + guestOrder, HttpContext.Current.Response.Cookies.Get("orderNo"));
            Assert.Equal(1, new UserRate_UserRate().AddOrUpdate(0, guestOrder, 0, "guest11@example.com", "还行"));
            DataTable rows = site.Query("SELECT orderID, userEmail, userNickName FROM tbl_userOrderRate WHERE orderID IN (" + orderId + "," + guestOrder + ") ORDER BY id");
            Assert.Equal("会员11|guest11@example.com|", rows.Rows[0]["userNickName"] + "|" + rows.Rows[1]["userEmail"] + "|" + rows.Rows[1]["userNickName"]);
        }
    }
}
