using System;
using System.Data;
using sydania.BLL;
using sydania.Model;
using Xunit;

namespace sydania.Tests
{
    /// <summary>
    /// Order desk (D1-D5): a shop owner's orders processed, hastened, reported, printed and
    /// taken by phone, through the site's own classes (page and control methods -> BLL ->
    /// DataProviders -> SQL stand-in -> MariaDB).
    /// </summary>
    [Collection("Site")]
    public class OrderDeskTests
    {
        private readonly SiteFixture site;
        private static Data data;
        private static readonly object gate = new object();

        public OrderDeskTests(SiteFixture site)
        {
            this.site = site;
            Assert.True(site.Installed, site.Error);
            // The order desk's data layer finds Server.xml beside the tests when there is no request.
            System.Web.HttpContext.Current = null;
            lock (gate)
            {
                if (data == null) data = new Data();
            }
        }

        /// <summary>
        /// An owner with two shops (十四快餐 for dishes, 十四面馆 for set meals) and a customer; each
        /// job places its own orders for today.
        /// </summary>
        private sealed class Data
        {
            public int OwnerId, CustomerId, DishShop, MealShop;

            public Data()
            {
                OwnerId = AddUser("owner14@example.com", "店主十四");
                CustomerId = AddUser("customer14@example.com", "顾客十四");
                DishShop = AddShop("十四快餐");
                MealShop = AddShop("十四面馆");
            }

            private static int AddUser(string email, string nickName) { return SiteFixture.AddUser(email, nickName, "secret14"); }

            private int AddShop(string name)
            {
                RestInfo rest = new RestInfo();
                rest.Name = name;
                rest.UserId = OwnerId;
                rest.Address = name + "1号";
                rest.LinkMan = "店主十四";
                rest.Phone = "010-14141414";
                rest.IsDeliver = 1;
                rest.LabelString = "";
                rest.Note = "";
                rest.IntroInfo = new RestIntroInfo();
                rest.RestMapInfo = new RestMapInfo();
                int id = new Rest().AddInfo(rest);
                Assert.True(id > 0, "AddInfo " + id);
                return id;
            }
        }

        /// <summary>The owner's request: the desks answer only a signed-in member.</summary>
        private static void SignInOwner()
        {
            SiteFixture.Request("http://127.0.0.1/Rest/Manage/RestOrderSimple.aspx", SiteFixture.Login("owner14@example.com", "secret14"));
        }

        /// <summary>A request of another member, who runs no shop.</summary>
        private static void SignInCustomer()
        {
            SiteFixture.Request("http://127.0.0.1/Rest/Manage/RestOrderSimple.aspx", SiteFixture.Login("customer14@example.com", "secret14"));
        }

        /// <summary>Today's order for one dish, as the shop's cart sends it.</summary>
        private static int PlaceDishOrder(int userId, string name, float price, string deliverTime)
        {
            SubmitOrderDataInfo sub = new SubmitOrderDataInfo();
            SimpleOrderSubmitInfo dish = new SimpleOrderSubmitInfo();
            dish.RestID = data.DishShop;
            dish.MenuName = "宫保鸡丁饭";
            dish.Price = price;
            dish.Amount = 1;
            dish.Discount = 1;
            sub.SimpleOrderInfo.Add(dish);
            sub.OrderOtherInfo = Other(userId, name, "010-1414", "13914141414", deliverTime);
            OrderSubmitResultInfo result = sydania.DALFactory.DataAccess.CreateOrderSubmit().Submit(sub);
            Assert.Equal(1, result.Result);
            return result.OrderID;
        }

        /// <summary>Today's set-meal order; order mode 1 is a phone order.</summary>
        private static int PlaceMealOrder(int userId, string name, string phone, string mobile, int orderMode)
        {
            SubmitOrderDataInfo sub = new SubmitOrderDataInfo();
            SuiteMenuOrderSubmitInfo meal = new SuiteMenuOrderSubmitInfo();
            meal.RestID = data.MealShop;
            meal.MenuName = "面条套餐";
            meal.ConfigName = "大碗";
            meal.OrderContent = "牛肉面+拍黄瓜";
            meal.Price = 20;
            meal.Amount = 2;
            meal.Discount = 1;
            meal.ElementDetail = new System.Collections.Generic.List<SuiteMenuElementDetailInfo>();
            sub.SuiteMenuOrderInfo.Add(meal);
            sub.OrderOtherInfo = Other(userId, name, phone, mobile, "12:00");
            sub.OrderOtherInfo.OrderMode = orderMode;
            OrderSubmitResultInfo result = sydania.DALFactory.DataAccess.CreateOrderSubmit().Submit(sub);
            Assert.Equal(1, result.Result);
            return result.OrderID;
        }

        private static OrderOtherInfo Other(int userId, string name, string phone, string mobile, string deliverTime)
        {
            OrderOtherInfo other = new OrderOtherInfo();
            other.UserID = userId;
            other.Name = name;
            other.Phone = phone;
            other.Mobile = mobile;
            other.Address = "1401室";
            other.DeliverDate = DateTime.Today.ToString("yyyy-MM-dd");
            other.DeliverTime = deliverTime;
            other.IP = "127.0.0.1";
            other.Note = "";
            return other;
        }

        private static GeneralOrderInfo Find(OrderInfo list, int orderId)
        {
            foreach (GeneralOrderInfo o in list.GeneralOrderInfos)
                if (o.OrderId == orderId) return o;
            return null;
        }

        private static OrderInfo DeskList(int state)
        {
            GeneralOrderParamsInfo param = new GeneralOrderParamsInfo();
            param.RestUserId = data.OwnerId;
            param.State = state;
            param.BeginDeliverDate = DateTime.Today;
            param.EndDeliverDate = DateTime.Today;
            param.PageIndex = 1;
            param.PageSize = 50;
            return new Order().GetGeneralList(param);
        }

        // D1: the desk finishes a guest's dish order, cancels a member's with a reason (the member
        // loses a credit point), marks a set meal fake, refuses a state it does not know, and totals
        // the day.
        [Fact]
        public void D1_OrderDeskFinishesCancelsMarksFakeAndTotals()
        {
            int guest = PlaceDishOrder(0, "路人甲", 18f, "11:00");
            int member = PlaceDishOrder(data.CustomerId, "顾客十四", 25f, "11:30");
            int meal = PlaceMealOrder(data.CustomerId, "顾客十四", "010-1414", "13914141414", 0);
            Assert.NotNull(Find(DeskList(0), guest));

            Controls_Rest_Manage_RestOrderSimple desk = new Controls_Rest_Manage_RestOrderSimple();
            // A member who doesn't run the shop neither changes nor reads its orders, on either desk.
            SignInCustomer();
            Assert.Equal("更新失败", desk.UpdateOrderState(guest, 1, 1));
            Assert.Null(desk.GetCommonOrderInfo(guest));
            Assert.Equal("更新失败", new Rest_Manage_RestOrder().UpdateOrderState(guest, 1, 1));
            Assert.Null(new Rest_Manage_RestOrder().GetCommonOrderInfo(guest));
            SignInOwner();
            Assert.Equal("0", desk.UpdateOrderState(guest, 1, 1));
            Assert.Equal("状态值错误", desk.UpdateOrderState(guest, 5, 1));
            // Cancelling with a reason: the state, the reason and the customer's credit, as the desk's
            // SetOrderCancel does them for the signed-in owner.
            Order order = new Order();
            Assert.True(order.UpdateCommonOrderState(member, -1));
            OrderCancelInfo cancel = new OrderCancelInfo();
            cancel.OrderId = member;
            cancel.CancelType = 2;
            cancel.CancelNote = "超出配送范围";
            cancel.OperatorRole = 2;
            cancel.OperatorUserId = data.OwnerId;
            cancel.UpdateTime = DateTime.Now.ToString();
            Assert.Equal(1, order.SetOrderCancel(cancel));
            Assert.Equal(-1, new User().SubRate(data.CustomerId, 0));
            Assert.Equal("0", desk.UpdateOrderState(meal, -2, 2));

            OrderInfo all = DeskList(-3);
            Assert.Equal(1, Find(all, guest).State);
            GeneralOrderInfo cancelled = Find(all, member);
            Assert.Equal(-1, cancelled.State);
            Assert.Equal("超出配送范围", cancelled.CancelNote);
            Assert.Equal(-1, cancelled.UserRate);
            Assert.Equal(-2, Find(all, meal).State);
            Assert.Null(Find(DeskList(0), guest));

            OrderSumInfo sum = order.GetOrderSumInfo(0, data.OwnerId, data.DishShop, DateTime.Today, DateTime.Today, 0, "", "", 0);
            Assert.True(sum.SucceedCount >= 1);
            Assert.True(sum.TotalCount >= 2);
            Assert.True(sum.TotalPrice >= 43f);
        }

        // D2: a customer hastens a finished order once (a second try within ten minutes is
        // refused); the owner sees it first and answers it, and then it is gone.
        [Fact]
        public void D2_HastenRequestIsAnsweredOnce()
        {
            Order order = new Order();
            int id = PlaceDishOrder(data.CustomerId, "顾客十四", 12f, "00:00");
            Assert.True(order.UpdateCommonOrderState(id, 1));

            string error = "";
            Assert.True(order.AppendHastenOrder(id, data.CustomerId, "请快点送", ref error), error);
            Assert.False(order.AppendHastenOrder(id, data.CustomerId, "再催一次", ref error));
            Assert.Contains("10分钟", error);

            HastenOrderInfo first = order.GetFirstHastenOrderInfo(data.OwnerId);
            Assert.NotNull(first);
            Assert.Equal(id, first.OrderId);
            Assert.Equal("请快点送", first.UserContent);
            Rest_Manage_RestOrder desk = new Rest_Manage_RestOrder();
            SignInCustomer();
            Assert.False(desk.UpdateHastenOrderReply(first.Id, 1));
            SignInOwner();
            Assert.True(desk.UpdateHastenOrderReply(first.Id, 1));
            HastenOrderInfo next = order.GetFirstHastenOrderInfo(data.OwnerId);
            Assert.True(next == null || next.Id != first.Id);
            Assert.False(order.UpdateHastenOrderReply(int.MaxValue, 1));
        }

        // D3: the report lists a shop's orders of the day and of the month through the given SQL,
        // filters by state and refuses a date that is not one.
        [Fact]
        public void D3_ReportListsAShopsOrdersByDayAndMonth()
        {
            Order order = new Order();
            int open = PlaceDishOrder(data.CustomerId, "报表甲", 31f, "12:00");
            int done = PlaceDishOrder(data.CustomerId, "报表乙", 32f, "12:00");
            Assert.True(order.UpdateCommonOrderState(done, 1));

            Controls_Rest_Manage_RestOrderQuery report = new Controls_Rest_Manage_RestOrderQuery();
            string today = DateTime.Today.ToString("yyyy-MM-dd");
            ReportTemp day = report.GetDataList("0", today, "-3", data.DishShop, 1, "desc", 100, 1);
            Assert.Contains("<td>" + open + "</td>", day.HtmlStr);
            Assert.Contains("<td>" + done + "</td>", day.HtmlStr);
            Assert.True(day.pageInfo.TotalCount >= 2);

            ReportTemp month = report.GetDataList("1", DateTime.Today.ToString("yyyy-M-1"), "1", data.DishShop, 4, "", 100, 1);
            Assert.Contains("<td>" + done + "</td>", month.HtmlStr);
            Assert.DoesNotContain("<td>" + open + "</td>", month.HtmlStr);
            Assert.Contains("已完成", month.HtmlStr);

            Assert.Equal("1", report.GetDataList("0", "not a date", "-3", data.DishShop, 1, "", 10, 1).HtmlStr);
        }

        // D4: the receipt pages read a dish order and a set-meal order with their lines, and the
        // print control counts the day's orders per building.
        [Fact]
        public void D4_PrintPagesReadTheChosenOrders()
        {
            int dish = PlaceDishOrder(data.CustomerId, "打印甲", 22f, "12:00");
            int meal = PlaceMealOrder(data.CustomerId, "打印乙", "010-1414", "", 0);
            // Another member's receipts stay empty.
            SignInCustomer();
            Assert.Null(new Rest_Manage_RestOrderPrintSubmit1().GetCommonOrderInfo(dish));
            Assert.Null(new Rest_Manage_RestOrderPrintSubmit2().GetSuiteMenuOrderInfo(meal));

            SignInOwner();
            Rest_Manage_RestOrderPrintSubmit1 receipt = new Rest_Manage_RestOrderPrintSubmit1();
            CommonOrderInfo d = receipt.GetCommonOrderInfo(dish);
            Assert.Equal(dish, d.Id);
            Assert.Equal("打印甲", d.Name);
            Assert.Contains("宫保鸡丁饭", d.OrderContent);
            Assert.Equal(22m, d.DetailInfos[0].MenuSum);
            SuiteMenuOrderInfo m = new Rest_Manage_RestOrderPrintSubmit6().GetSuiteMenuOrderInfo(meal);
            Assert.Equal(meal, m.Id);
            Assert.Equal(2, m.DetailInfos[0].Amount);
            Assert.Equal("牛肉面+拍黄瓜", m.DetailInfos[0].MenuContent);
            Assert.Null(receipt.GetCommonOrderInfo(meal));

            GeneralOrderParamsInfo param = new GeneralOrderParamsInfo();
            param.UserId = data.OwnerId;
            param.RestId = data.MealShop;
            param.State = -3;
            param.BeginDeliverDate = DateTime.Today;
            param.EndDeliverDate = DateTime.Today;
            param.AreaName = "";
            DataTable areas = new Address().GetOrderAreaList(param);
            int count = 0;
            foreach (DataRow r in areas.Rows) count += Convert.ToInt32(r["orderCount"]);
            Assert.True(count >= 1);
        }

        // D5: a phone order remembers its caller, found again by mobile or by phone, one entry per
        // number; the desk can delete the entry.
        [Fact]
        public void D5_PhoneOrderRemembersTheCaller()
        {
            int first = PlaceMealOrder(data.OwnerId, "来电乙", "010-5555", "13955555555", 1);
            int second = PlaceMealOrder(data.OwnerId, "来电乙", "010-5555", "13955555555", 1);
            PlaceMealOrder(data.OwnerId, "网上丙", "", "13955555555", 0);

            SignInOwner();
            Rest_order_QuicklyPlaceOrder phoneDesk = new Rest_order_QuicklyPlaceOrder();
            DataTable byMobile = phoneDesk.GetUserInfo("13955555555", "");
            Assert.Single(byMobile.Rows);
            Assert.Equal("来电乙", byMobile.Rows[0]["name"]);
            Assert.Equal((long)second, Convert.ToInt64(byMobile.Rows[0]["orderID"]));
            Assert.NotEqual((long)first, Convert.ToInt64(byMobile.Rows[0]["orderID"]));
            DataTable byPhone = phoneDesk.GetUserInfo("", "010-5555");
            Assert.Single(byPhone.Rows);

            phoneDesk.deleteUserInfo(Convert.ToInt32(byPhone.Rows[0]["id"]));
            Assert.Empty(phoneDesk.GetUserInfo("13955555555", "010-5555").Rows);
        }
    }
}
