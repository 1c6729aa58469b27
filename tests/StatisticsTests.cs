/*
 * These tests check the admin statistics reports against two fixed orders placed in a province
 * that the tests create for themselves. The first test instance builds a shared Data object, and
 * every test then only reads it. Data makes the places and the member, submits both orders and
 * moves them to state 1. The reports are queried with that same state. Each test calls one BLL
 * report method and checks totals, averages, shares and sort order against sums worked from the
 * two orders.
 */
using System;
using System.Data;
using sydania.BLL;
using sydania.BLL.admin;
using sydania.Model;
using sydania.Model.admin;
using Xunit;

namespace sydania.Tests
{
    /// <summary>
    /// Statistics (T1-T7): the reports that the Rest/statistics pages bind, on a member's
    /// order and a guest's order placed in a province of the test's own, through the site's own
    /// classes (BLL -> DataProviders -> SQL stand-in -> MariaDB).
    /// </summary>
    [Collection("Site")]
    public class StatisticsTests
    {
        private readonly SiteFixture site;
        /// <summary>
        /// Static and built once under the lock. xUnit makes a new instance for each test, but all
        /// seven tests read the same places and orders.
        /// </summary>
        private static Data data;
        private static readonly object gate = new object();

        public StatisticsTests(SiteFixture site)
        {
            this.site = site;
            // The reports read no request: the data layer then finds Server.xml beside the tests.
            System.Web.HttpContext.Current = null;
            // Without the lock, two constructors running at once could both see null and build the
            // province, member and orders twice. That would double every total.
            lock (gate)
            {
                if (data == null) data = new Data();
            }
        }

        /// <summary>
        /// Province 统计省17 with two regions, one zone and one building in each; a member (ordering
        /// 30.00 for today at 12:00) and a guest (45.50 for yesterday at 18:30), both orders done.
        /// </summary>
        private sealed class Data
        {
            public int ProvinceId, CityId, RegionA, RegionB, ZoneA, ZoneB, AreaA, AreaB, UserId;
            public readonly string Email = "stat17@example.com";
            /// <summary>
            /// Both dates are fixed once, when Data is built. The delivery dates of the orders and
            /// the dates the tests query then always agree.
            /// </summary>
            public readonly DateTime Today = DateTime.Today, Yesterday = DateTime.Today.AddDays(-1);

            public Data()
            {
                Address address = new Address();
                ProvinceId = SiteFixture.AddProvince("统计省17");
                CityId = SiteFixture.AddCity(ProvinceId, "统计市17");
                RegionA = SiteFixture.AddRegion(ProvinceId, CityId, "东区17");
                RegionB = SiteFixture.AddRegion(ProvinceId, CityId, "西区17");
                ZoneA = SiteFixture.AddZone(ProvinceId, CityId, RegionA, "东片17");
                ZoneB = SiteFixture.AddZone(ProvinceId, CityId, RegionB, "西片17");
                AreaA = AddArea(address, RegionA, ZoneA, "东楼17");
                AreaB = AddArea(address, RegionB, ZoneB, "西楼17");

                UserId = SiteFixture.AddUser(Email, "统计会员", "secret17", "1", ProvinceId.ToString(), CityId.ToString());

                Order order = new Order();
                // The member's order is one dish at 15 with amount 2 and discount 1, so its total
                // is 30. Moving it to state 1 matters because Sales filters on State = 1.
                Assert.True(order.UpdateCommonOrderState(PlaceOrder(UserId, AreaA, 15f, 2, Today, "12:00"), 1));
                // User id 0 submits the order as a guest. The dish is 45.5 with amount 1, so the
                // total is 45.5, delivered yesterday at 18:30. Together with the member's order,
                // the total is 75.5.
                Assert.True(order.UpdateCommonOrderState(PlaceOrder(0, AreaB, 45.5f, 1, Yesterday, "18:30"), 1));
            }

            /// <summary>
            /// Adds one building under the given region and zone of the test's province and city.
            /// It returns the new id, and a non-positive id fails the test with that id in the
            /// message.
            /// </summary>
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

            /// <summary>The order a shop's cart sends for one dish, as the order pages submit it.</summary>
            private static int PlaceOrder(int userId, int areaId, float price, int amount, DateTime deliverDate, string deliverTime)
            {
                SubmitOrderDataInfo sub = new SubmitOrderDataInfo();
                SimpleOrderSubmitInfo dish = new SimpleOrderSubmitInfo();
                dish.RestID = 1;
                dish.MenuName = "盖浇饭";
                dish.Price = price;
                dish.Amount = amount;
                dish.Discount = 1;
                sub.SimpleOrderInfo.Add(dish);
                OrderOtherInfo other = new OrderOtherInfo();
                other.UserID = userId;
                other.AreaID = areaId;
                other.Name = "顾客";
                other.Phone = "13800000000";
                other.Mobile = "";
                other.Address = "101室";
                other.DeliverDate = deliverDate.ToString("yyyy-MM-dd");
                other.DeliverTime = deliverTime;
                other.IP = "127.0.0.1";
                other.Note = "";
                sub.OrderOtherInfo = other;
                OrderSubmitResultInfo result = sydania.DALFactory.DataAccess.CreateOrderSubmit().Submit(sub);
                Assert.Equal(1, result.Result);
                return result.OrderID;
            }
        }

        /// <summary>
        /// Limiting the report to the test's own province keeps orders from other tests out of
        /// every sum. PageSize 10 leaves room for both days on one page.
        /// </summary>
        private SalesStatisticsPara Sales(int isDay, string start, string end)
        {
            SalesStatisticsPara para = new SalesStatisticsPara();
            para.IsDay = isDay;
            para.ProvinceId = data.ProvinceId;
            para.State = 1;
            para.StartTime = start;
            para.EndTime = end;
            para.PageIndex = 1;
            para.PageSize = 10;
            return para;
        }

        /// <summary>
        /// Compares values as text, so an int id matches a column of any numeric type. It returns
        /// null when nothing matches, and indexing that null then fails the test.
        /// </summary>
        private static DataRow Find(DataTable table, string column, object value)
        {
            foreach (DataRow r in table.Rows)
                if (r[column].ToString() == value.ToString()) return r;
            return null;
        }

        // T1: the daily report lists each delivery day, newest first, one page at a time, and sums
        // every page.
        [Fact]
        public void T1_DailySalesPagesDaysNewestFirst()
        {
            AdminUser admin = new AdminUser();
            SalesStatisticsPara para = Sales(0, data.Yesterday.ToString("yyyy-MM-dd"), data.Today.ToString("yyyy-MM-dd"));
            // One row per page, so the two delivery days must come on two separate pages.
            para.PageSize = 1;

            DataSet first = admin.GetSalesStatisticsList(para);
            Assert.Single(first.Tables[0].Rows);
            // Newest first, so page 1 holds today's day row, whose only order is the member's 30.
            Assert.Equal(data.Today.ToString("yyyy-MM-dd"), first.Tables[0].Rows[0]["date"]);
            Assert.Equal(30m, Convert.ToDecimal(first.Tables[0].Rows[0]["total"]));
            // The count here is 2: two delivery days, each with one order.
            Assert.Equal(2, Convert.ToInt32(first.Tables[1].Rows[0]["TotalCount"]));

            para.PageIndex = 2;
            DataSet second = admin.GetSalesStatisticsList(para);
            Assert.Single(second.Tables[0].Rows);
            Assert.Equal(data.Yesterday.ToString("yyyy-MM-dd"), second.Tables[0].Rows[0]["date"]);
            // Yesterday has only the guest's order, so its average is 45.5 / 1.
            Assert.Equal(45.5m, Convert.ToDecimal(second.Tables[0].Rows[0]["ave"]));

            // The sum covers all pages, not just the current one: 30 + 45.5 = 75.5.
            DataTable sum = admin.GetSalesStatisticsSum(para);
            Assert.Equal(2, Convert.ToInt32(sum.Rows[0]["totalcount"]));
            Assert.Equal(75.5m, Convert.ToDecimal(sum.Rows[0]["total"]));

            // Region A holds only the member's order.
            para.RegionId = data.RegionA;
            Assert.Equal(30m, Convert.ToDecimal(admin.GetSalesStatisticsSum(para).Rows[0]["total"]));
        }

        // T2: the monthly report groups the same orders by month.
        [Fact]
        public void T2_MonthlySalesGroupsByMonth()
        {
            AdminUser admin = new AdminUser();
            // Yesterday and today can fall in different months, for example when today is the
            // first. The rows are therefore added up rather than expecting one row.
            SalesStatisticsPara para = Sales(1, data.Yesterday.ToString("yyyy-MM"), data.Today.ToString("yyyy-MM"));
            DataSet ds = admin.GetSalesStatisticsList(para);
            decimal total = 0;
            int count = 0;
            foreach (DataRow r in ds.Tables[0].Rows)
            {
                total += Convert.ToDecimal(r["total"]);
                count += Convert.ToInt32(r["totalcount"]);
            }
            Assert.Equal(2, count);
            Assert.Equal(75.5m, total);
            // The first row is today's month in either case, since the months come newest first.
            Assert.Equal(data.Today.ToString("yyyy-MM"), ds.Tables[0].Rows[0]["date"]);
            Assert.Equal(75.5m, Convert.ToDecimal(admin.GetSalesStatisticsSum(para).Rows[0]["total"]));
        }

        // T3: the building, district and zone rankings total each place, and sort by the column the
        // page asks for.
        [Fact]
        public void T3_AreaRankingsSortByTheChosenColumn()
        {
            AdminUser admin = new AdminUser();
            LocalSalesStatisticsPara para = new LocalSalesStatisticsPara();
            // No province is set here, so places from other tests can appear too. The checks find
            // this test's own rows by id or name.
            para.IsDay = 2;
            para.State = 1;
            para.PageIndex = 1;
            para.PageSize = 100;
            // The sort column and direction are passed as text and given with a leading space.
            para.OrderByName = " sum(total)";
            para.OrderByMark = " desc";

            DataTable areas = admin.GetAreaSalesStaticsticsList(para).Tables[0];
            DataRow a = Find(areas, "Areaid", data.AreaA), b = Find(areas, "Areaid", data.AreaB);
            Assert.Equal(30m, Convert.ToDecimal(a["total"]));
            Assert.Equal(45.5m, Convert.ToDecimal(b["total"]));
            // Each neighbouring pair is checked, so the check holds whatever other rows the report
            // returns.
            for (int i = 1; i < areas.Rows.Count; i++)
                Assert.True(Convert.ToDecimal(areas.Rows[i - 1]["total"]) >= Convert.ToDecimal(areas.Rows[i]["total"]));

            para.OrderByMark = " asc";
            para.OrderByName = " count(*)";
            DataTable regions = admin.GetLocalSalesStaticsticsList(para).Tables[0];
            // Each region holds one order, so their counts add up to 2.
            Assert.Equal(2, Convert.ToInt32(Find(regions, "name", "东区17")["totalcount"]) + Convert.ToInt32(Find(regions, "name", "西区17")["totalcount"]));
            for (int i = 1; i < regions.Rows.Count; i++)
                Assert.True(Convert.ToInt32(regions.Rows[i - 1]["totalcount"]) <= Convert.ToInt32(regions.Rows[i]["totalcount"]));

            DataTable zones = admin.GetZoneSalesStaticsticsList(para).Tables[0];
            // The west zone holds only the guest's order, so its average is 45.5.
            Assert.Equal(45.5m, Convert.ToDecimal(Find(zones, "name", "西片17")["ave"]));
        }

        // T4: registrations per month, with the orders of the members registered in those months.
        [Fact]
        public void T4_RegistrationsPerMonthCountTheNewMembersOrders()
        {
            SalesStatisticsPara para = Sales(1, data.Today.ToString("yyyy-MM"), data.Today.ToString("yyyy-MM"));
            // This state value is used only by the registration report.
            para.State = -3;
            DataSet ds = new AdminUser().GetUserRegisterSatistics(para);
            DataRow month = Find(ds.Tables[0], "deliverdate", data.Today.ToString("yyyy-MM"));
            // The minimum is 1 because other members may have registered this month. Only the
            // member made here has an order in this province, so the order count is exactly 1.
            Assert.True(Convert.ToInt32(month["usercount"]) >= 1);
            Assert.Equal(1, Convert.ToInt32(month["totalcount"]));
            Assert.Equal(30m, Convert.ToDecimal(ds.Tables[1].Rows[0]["total"]));
        }

        // T5: the spending ranking totals each member's orders and sorts by the chosen column.
        [Fact]
        public void T5_MemberSpendingRanking()
        {
            LocalSalesStatisticsPara para = new LocalSalesStatisticsPara();
            para.IsDay = 2;
            para.State = 1;
            para.PageIndex = 1;
            para.PageSize = 100;
            para.OrderByName = " sum(total)";
            para.OrderByMark = " desc";
            DataSet ds = new AdminUser().GetUserRegisterSalesList(para);
            DataRow me = Find(ds.Tables[0], "email", data.Email);
            Assert.Equal(1, Convert.ToInt32(me["totalcount"]));
            Assert.Equal(30m, Convert.ToDecimal(me["total"]));
            // These are equal only while every ranked member fits on the 100-row page.
            Assert.Equal(ds.Tables[0].Rows.Count, Convert.ToInt32(ds.Tables[1].Rows[0]["TotalCount"]));
            for (int i = 1; i < ds.Tables[0].Rows.Count; i++)
                Assert.True(Convert.ToDecimal(ds.Tables[0].Rows[i - 1]["total"]) >= Convert.ToDecimal(ds.Tables[0].Rows[i]["total"]));
        }

        // T6: member and guest orders side by side, with each one's share of the money.
        [Fact]
        public void T6_MemberVersusGuest()
        {
            // The range is today only, yet the assertions expect both orders, although the guest's
            // delivery day is yesterday. Both orders were placed today, when Data ran.
            SalesStatisticsPara para = Sales(0, data.Today.ToString("yyyy-MM-dd"), data.Today.ToString("yyyy-MM-dd"));
            DataSet ds = new AdminUser().GetIsMemberOrderStatisList(para);
            DataRow guest = Find(ds.Tables[0], "ismember", "非会员"), member = Find(ds.Tables[0], "ismember", "会员");
            Assert.Equal(45.5m, Convert.ToDecimal(guest["total"]));
            Assert.Equal(30m, Convert.ToDecimal(member["total"]));
            // The guest's share is 45.5 / 75.5 = 0.60264…, which gives 60.26 as a percentage to
            // two places.
            Assert.Equal(60.26m, Convert.ToDecimal(guest["per"]));
            Assert.Equal(2, Convert.ToInt32(ds.Tables[1].Rows[0]["totalcount"]));
        }

        // T7: orders by the hour they were placed and by the delivery hour asked for.
        [Fact]
        public void T7_OrderTimes()
        {
            AdminReport report = new AdminReport();
            string p = data.ProvinceId.ToString();
            int placed = 0;
            // Both orders were placed between today and tomorrow, so the counts of all the hour
            // rows add up to 2.
            foreach (DataRow r in report.IssuedOrdersTimeStatis(p, "0", "0", "0", data.Today, data.Today.AddDays(1), 1).Rows)
                placed += Convert.ToInt32(r["OrderCount"]);
            Assert.Equal(2, placed);

            // The range starts yesterday so the guest's delivery day is included.
            DataTable sent = report.SendOrdersTimeStatis(p, "0", "0", "0", data.Yesterday, data.Today.AddDays(1), 1);
            // A 12:00 delivery falls in the 12:00-13:00 row, and 18:30 falls in the 18:00-19:00
            // row.
            Assert.Equal(30m, Convert.ToDecimal(Find(sent, "datestr", "12:00-13:00")["OrderMoney"]));
            Assert.Equal(45.5m, Convert.ToDecimal(Find(sent, "datestr", "18:00-19:00")["OrderMoney"]));
        }
    }
}
