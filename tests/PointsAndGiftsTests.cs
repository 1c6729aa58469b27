using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using sydania.BLL;
using sydania.BLL.admin;
using sydania.Model;
using Xunit;
using User = sydania.BLL.User;

namespace sydania.Tests
{
    /// <summary>
    /// Points and gifts (M10-M12, S7-S11): balances and ledgers, the gift catalogue, gift
    /// exchanges and their processing, points operations and the points rules, through the site's
    /// own classes (BLL -> DataProviders -> SQL stand-in -> MariaDB), on members and gifts each test
    /// makes for itself.
    /// </summary>
    [Collection("Site")]
    public class PointsAndGiftsTests
    {
        private readonly SiteFixture site;
        private readonly AdminIntegral ai = new AdminIntegral();

        public PointsAndGiftsTests(SiteFixture site)
        {
            this.site = site;
            // No request: the data layer finds Server.xml beside the tests.
            System.Web.HttpContext.Current = null;
        }

        private static SystemLog Log(string content)
        {
            SystemLog sl = new SystemLog();
            sl.Userid = 1;
            sl.Content = content;
            return sl;
        }

        /// <summary>A member, registered as the sign-up page saves one, given points by the S9 page.</summary>
        private static int Member(string email, float points)
        {
            UserInfo user = new UserInfo();
            user.Email = email;
            user.NickName = email.Substring(0, email.IndexOf('@'));
            user.Password = new sydania.Utility.mySecurity().md5("secret15");
            user.Sex = "1";
            user.ProvinceID = "0";
            user.CityID = "0";
            user.Ip = "127.0.0.1";
            int id = new User().addUser(user);
            Assert.True(id > 0, "addUser " + id);
            if (points != 0)
                Assert.True(new Spread().IntegralOperat(id, 0, points, 0, "活动奖励", Log("会员积分操作：活动奖励")));
            return id;
        }

        /// <summary>A gift class and a gift in it, added as the AddGiftClass and AddGift pages do.</summary>
        private int Gift(string className, string name, float expend, int stock)
        {
            GiftClass gc = new GiftClass();
            gc.AddGiftClass(className, 0);
            int classId = gc.GetClass(0).Rows.Cast<DataRow>().Where(r => r["ClassName"].ToString() == className).Select(r => Convert.ToInt32(r["id"])).Single();
            GiftInfo info = new GiftInfo();
            info.Name = name;
            info.ClassID = classId;
            info.ExpendIntegral = expend;
            info.Worth = 10;
            info.PhotoID = 7;
            info.Stock = stock;
            info.Note = "";
            info.IsShow = 1;
            Assert.True(ai.GiftInfoAdd(info, Log("添加礼品")));
            return ai.GiftInfoSelect(0, classId).Single(g => g.Name == name).ID;
        }

        private static int Exchange(int userId, int giftId, int amount, float expend)
        {
            GiftOrderInfo order = new GiftOrderInfo();
            order.IDS = giftId + ",";
            order.AmountS = amount + ",";
            order.TrueName = "收件人";
            order.Phone = "13900000015";
            order.Address = "十五号路1号";
            order.PostCode = "200030";
            order.Note = "";
            order.TotalExpend = expend;
            order.Sum = expend;
            order.UserID = userId;
            return new Gift().GiftOrderAdd(order);
        }

        /// <summary>A date as the ledger pages pass it on: DateTime.ToString() under the site's zh-CN culture.</summary>
        private static string Day(int days)
        {
            return DateTime.Today.AddDays(days).ToString(new CultureInfo("zh-CN"));
        }

        private static DataTable Ledger(int userId, string start, string end)
        {
            IntegralDetailInfo q = new IntegralDetailInfo();
            q.UserId = userId;
            q.Source = 1000;
            q.StartDate = start;
            q.EndDate = end;
            return new Integral().GetIntegralDetailPageData(q, 10, 1).Data;
        }

        // M10: the balance and the ledger lines of the member, the ledger cut by dates.
        [Fact]
        public void M10_BalanceAndLedger()
        {
            int uid = Member("m10pts15@example.com", 120);
            IntegralInfo info = new Integral().GetIntegralAll(uid);
            Assert.Equal(120, info.ExpendIntegral);
            Assert.Equal(0, info.UsedIntegral);
            DataTable rows = Ledger(uid, "", "");
            Assert.Single(rows.Rows);
            Assert.Equal("活动奖励", rows.Rows[0]["note"]);
            Assert.Equal(120, Convert.ToInt32(rows.Rows[0]["amount"]));
            Assert.Empty(Ledger(uid, Day(-10), Day(-5)).Rows);
            Assert.Single(Ledger(uid, Day(0), Day(0)).Rows);
        }

        // M11: the mall lists the shown gifts of a class; the mall's check and the exchange take the
        // points and the stock, and are refused when the points, the gold beans or the stock are short.
        [Fact]
        public void M11_BrowseAndExchange()
        {
            int gift = Gift("生活十五", "保温杯十五", 300, 3);
            int uid = Member("m11pts15@example.com", 1000);
            GiftInfo q = new GiftInfo();
            q.ClassID = ai.GiftInfoSelect(gift, 0)[0].ClassID;
            q.PageIndex = 1;
            q.PageSize = 8;
            DataTableData page = new Gift().GetGiftDataPage(q);
            Assert.Equal(1, page.RecordCount);
            Assert.Equal("保温杯十五", page.Data.Rows[0]["name"]);

            int beans = Gift("生活十五", "金豆杯十五", 0, 3);
            site.Query("UPDATE tbl_gift SET spreadIntegral = 50 WHERE id = " + beans);
            SiteFixture.Request("http://127.0.0.1/User/Gift/GiftList.aspx", SiteFixture.Login("m11pts15@example.com", "secret15"));
            Assert.Equal("1", new User_Gift_GiftList().checkSel(gift, 2));
            Assert.Equal("您的金豆不足，请重新选择！", new User_Gift_GiftList().checkSel(beans, 1));
            System.Web.HttpContext.Current = null;

            int orderId = Exchange(uid, gift, 2, 600);
            Assert.True(orderId > 0, "GiftOrderAdd " + orderId);
            IntegralInfo info = new Integral().GetIntegralAll(uid);
            Assert.Equal(400, info.ExpendIntegral);
            Assert.Equal(600, info.UsedIntegral);
            Assert.Equal(1, ai.GiftInfoSelect(gift, 0)[0].Stock);

            Assert.Equal(-1, Exchange(Member("m11none15@example.com", 0), gift, 1, 300));
            Assert.Equal(-2, Exchange(uid, gift, 5, 1500));
        }

        // M12: a member's exchange orders, found by the member's email, and the count still untreated.
        [Fact]
        public void M12_MyExchangeOrders()
        {
            int gift = Gift("数码十五", "U盘十五", 100, 10);
            int mine = Member("m12pts15@example.com", 500), other = Member("m12other15@example.com", 500);
            int a = Exchange(mine, gift, 1, 100), b = Exchange(mine, gift, 2, 200);
            Exchange(other, gift, 1, 100);
            giftOrderInfoParam p = new giftOrderInfoParam();
            p.Email = "m12pts15@example.com";
            p.State = 3;
            IList<GiftOrderInfo> orders = ai.GiftOrderInfoSelete(p);
            Assert.Equal(new[] { b, a }, orders.Select(o => o.ID).ToArray());
            Assert.Equal("U盘十五", orders[0].GiftName);
            Assert.Equal("2", orders[0].AmountS);
            Assert.Equal(2, ai.GetUntreatedrecordCount(0, DateTime.Parse("1990-1-1"), DateTime.Now, "m12pts15@example.com"));
        }

        // S7: class names are unique; the list page searches by name (quotes too) and shelf state;
        // editing without a new photo keeps the photo; a gift taken off the shelf leaves the mall.
        [Fact]
        public void S7_GiftCatalogue()
        {
            int gift = Gift("礼品十五", "雨伞'十五", 200, 4);
            // A member's calls on the catalogue pages change nothing.
            Member("gift15@example.com", 0);
            SiteFixture.Request("http://127.0.0.1/Rest/Gift/GiftList.aspx", SiteFixture.Login("gift15@example.com", "secret15"));
            Assert.Equal(0, new Rest_Gift_AddGiftClass().addClass("礼品十五乙", 0));
            Assert.Equal(0, new Rest_Gift_GiftList().del(gift.ToString()));
            GiftClass gc = new GiftClass();
            Assert.Equal(-1, gc.AddGiftClass("礼品十五", 0));
            Assert.Equal(0, gc.AddGiftClass("", 0));

            GiftInfoParam p = new GiftInfoParam();
            p.GiftName = "伞'十";
            p.IsShow = 1;
            p.PageIndex = 1;
            p.PageSize = 10;
            DataSet ds = ai.GiftInfoSelect(p);
            Assert.Equal(gift, Convert.ToInt32(ds.Tables[0].Rows.Cast<DataRow>().Single()["id"]));
            Assert.Equal(1, Convert.ToInt32(ds.Tables[1].Rows[0]["TotalCount"]));

            GiftInfo g = ai.GiftInfoSelect(gift, 0)[0];
            g.Stock = 9;
            g.PhotoID = -1;
            Assert.True(ai.GiftInfoUpdate(g, Log("礼品更新")));
            g = ai.GiftInfoSelect(gift, 0)[0];
            Assert.Equal(9, g.Stock);
            Assert.Equal(7, g.PhotoID);

            SiteFixture.Request("http://127.0.0.1/Rest/Gift/GiftList.aspx", SiteFixture.Login(SiteFixture.AdminEmail, SiteFixture.AdminPassword));
            Assert.Equal(1, new Rest_Gift_GiftList().isShowIDs(gift.ToString(), 0));
            GiftInfo q = new GiftInfo();
            q.ID = gift;
            q.ClassID = -1;
            Assert.Empty(new Gift().GetGiftTable(q).Rows);
            p.IsShow = 0;
            Assert.Single(ai.GiftInfoSelect(p).Tables[0].Rows);
        }

        // S8: processing an exchange order changes its state; voiding it gives back the points
        // and the stock.
        [Fact]
        public void S8_ProcessAndVoidExchangeOrders()
        {
            int gift = Gift("处理十五", "茶杯十五", 150, 5);
            int uid = Member("s8pts15@example.com", 400);
            int orderId = Exchange(uid, gift, 2, 300);
            GiftOrderInfo o = new GiftOrderInfo();
            o.ID = orderId;
            o.UserID = uid;
            o.State = 1;
            o.Remark = "";
            Assert.True(ai.GiftOrderInfoUpdate(o, Log("处理兑换礼品")));
            giftOrderInfoParam p = new giftOrderInfoParam();
            p.ID = orderId;
            p.State = 3;
            Assert.Equal(1, ai.GiftOrderInfoSelete(p).Single().State);

            o.State = -1;
            o.Remark = "缺货";
            Assert.True(ai.GiftOrderInfoUpdate(o, Log("作废兑换礼品")));
            GiftOrderInfo voided = ai.GiftOrderInfoSelete(p).Single();
            Assert.Equal(-1, voided.State);
            Assert.Equal("缺货", voided.Remark);
            Assert.Equal(400, new Integral().GetIntegralAll(uid).ExpendIntegral);
            Assert.Equal(5, ai.GiftInfoSelect(gift, 0)[0].Stock);
        }

        // S9: an operation adds or takes points (gold beans kept apart); a transfer moves them and
        // is refused beyond the giver's balance.
        [Fact]
        public void S9_AdjustAndTransferPoints()
        {
            int a = Member("s9a15@example.com", 300), b = Member("s9b15@example.com", 0);
            Spread spread = new Spread();
            Assert.True(spread.IntegralOperat(a, 0, -50, 0, "扣除积分", Log("会员积分操作：扣除积分")));
            Assert.True(spread.IntegralOperat(a, 2, 30, 0, "赠送金豆", Log("会员积分操作：赠送金豆")));
            IntegralInfo ia = new Integral().GetIntegralAll(a);
            Assert.Equal(250, ia.ExpendIntegral);
            Assert.Equal(30, ia.SpreadIntegral);

            Assert.True(new Integral().MoveIntegral(a, b, 100, 1, Log("积分转移")));
            Assert.False(new Integral().MoveIntegral(a, b, 1000, 1, Log("积分转移")));
            Assert.Equal(150, new Integral().GetIntegralAll(a).ExpendIntegral);
            Assert.Equal(100, new Integral().GetIntegralAll(b).ExpendIntegral);
            Assert.Equal(-100, Convert.ToInt32(Ledger(a, "", "").Rows[0]["amount"]));
        }

        // S10: a rule saved alone leaves the others (-1); dated activities may not overlap, and the
        // list page pages them newest first.
        [Fact]
        public void S10_PointsRulesAndActivities()
        {
            IntegralRateInfo r = new IntegralRateInfo();
            r.RegIntegral = 50;
            r.FalseOrderIntegral = -1;
            r.OrderRate = -1;
            Assert.True(ai.RegUserIntegralRateUpdate(r, Log("修改用户注册积分规则")));
            r = new IntegralRateInfo();
            r.RegIntegral = -1;
            r.FalseOrderIntegral = 20;
            r.OrderRate = -1;
            Assert.True(ai.RegUserIntegralRateUpdate(r, Log("修改用户虚假订单扣除积分")));
            IntegralRateInfo saved = ai.RegUserIntegralRateSelect();
            Assert.Equal(50, saved.RegIntegral);
            Assert.Equal(20, saved.FalseOrderIntegral);
            Assert.Equal(50, new Integral().GetRegIntegral());
            r.RegIntegral = 0;
            r.FalseOrderIntegral = 0;
            ai.RegUserIntegralRateUpdate(r, Log("还原"));

            Spread spread = new Spread();
            ActivityIntegralRate act = new ActivityIntegralRate();
            act.Name = "国庆十五";
            act.StartTime = "2031-10-01";
            act.EndTime = "2031-10-07";
            act.Rate = 0.1f;
            Assert.Equal(1, spread.ActivityIntegralRateInfoAdd1(act, Log("添加活动积分规则")));
            act.Name = "元旦十五";
            act.StartTime = "2032-01-01";
            act.EndTime = "2032-01-03";
            act.Rate = 0;
            act.Integral = 20;
            Assert.Equal(1, spread.ActivityIntegralRateInfoAdd1(act, Log("添加活动积分规则")));
            act.Name = "冲突十五";
            act.StartTime = "2031-10-05";
            act.EndTime = "2031-10-10";
            Assert.Equal(2, spread.ActivityIntegralRateInfoAdd1(act, Log("添加活动积分规则")));
            Assert.Equal("国庆十五", spread.ActivityIntegralRateInfoSameGet("2031-10-05", "2031-10-10")["name"]);

            DataTableData list = spread.ActivityIntegralRateInfoSelect(10, 1);
            DataRow[] mine = list.Data.Rows.Cast<DataRow>().Where(d => d["name"].ToString().EndsWith("十五")).ToArray();
            Assert.Equal(new[] { "元旦十五", "国庆十五" }, mine.Select(d => d["name"].ToString()).ToArray());
            Assert.Equal(10, Convert.ToDouble(mine[1]["rateShow"]), 3);
        }

        // S11: any member's ledger, found by email; an unknown email finds nobody.
        [Fact]
        public void S11_LedgerByEmail()
        {
            int uid = Member("s11pts15@example.com", 80);
            UserSimpleInfo u = new User().GetUserSimpleInfoByEmail("s11pts15@example.com");
            Assert.Equal(uid, u.Id);
            Assert.Equal(80, new Integral().GetIntegralAll(u.Id).ExpendIntegral);
            Assert.Single(Ledger(u.Id, Day(-1), Day(1)).Rows);
            Assert.Null(new User().GetUserSimpleInfoByEmail("nobody15@example.com"));
            Assert.True(Ledger(0, "", "").Rows.Count >= 1);
        }
    }
}
