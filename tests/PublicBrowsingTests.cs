/*
 * Runs a visitor's pages and their AJAX methods against one shared data set: two buildings, two
 * shops with different delivery ranges, an owner, a diner and a set-meal menu for the first shop.
 * That data is built once per process, by the first constructor, inside the nested Data class, and
 * every test reads its ids and cookies. Before it calls a page or control method, each test sets
 * the current request with SiteFixture.Request, giving a URL and, when a member is needed, a login
 * cookie. Sending a new request with another cookie changes who the page sees, so the order of the
 * requests inside a test matters. Helpers add notices, orders and rows, and read ids back from the
 * tables.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using System.Web;
using System.Web.Hosting;
using sydania.BLL;
using sydania.BLL.admin;
using sydania.BLL.Shop;
using sydania.Model;
using sydania.Model.admin;
using sydania.Model.Shop;
using Xunit;

namespace sydania.Tests
{
    /// <summary>
    /// Public browsing (P1-P3, P7-P10, P12, P13): what a visitor's pages and their AJAX
    /// methods do with two shops, two buildings and two members of the test's own, through the
    /// site's own classes (page or control -> BLL -> DataProviders -> SQL stand-in -> MariaDB).
    /// </summary>
    [Collection("Site")]
    public class PublicBrowsingTests
    {
        private readonly SiteFixture site;
        /// <summary>
        /// Static, because xUnit makes a new instance of the class for each test; all tests
        /// therefore share one set of shops, buildings and members, and the rows each test adds
        /// stay visible to the others.
        /// </summary>
        private static Data data;
        /// <summary>
        /// Lock object for the lazy build below, so at most one Data is created even if
        /// constructors overlap.
        /// </summary>
        private static readonly object gate = new object();

        public PublicBrowsingTests(SiteFixture site)
        {
            this.site = site;
            lock (gate)
            {
                // Only the first constructor to get here builds the data; every later one reuses
                // it.
                if (data == null) data = new Data();
            }
        }

        /// <summary>
        /// Buildings 浏览大厦10 (A) and 浏览公寓10 (B); shop 川菜馆10 delivers to A and B, shop
        /// 粥铺10 to A only; the owner runs both, the diner is an ordinary member. 川菜馆10 sells
        /// set meals: class 川味10, meal 宫保鸡丁饭10 with a 25-yuan standard portion.
        /// </summary>
        private sealed class Data
        {
            /// <summary>
            /// Filled in the order the constructor runs, because each later insert needs the ids
            /// from earlier ones (region chain, then buildings, members, shops, menu).
            /// </summary>
            public int ProvinceId, CityId, RegionId, ZoneId, AreaA, AreaB, OwnerId, DinerId, ShopA, ShopB;
            public int ClassId, MenuId, ConfigId;
            /// <summary>
            /// Login cookies that a test passes to SiteFixture.Request to act as the owner or the
            /// diner; a request without them is a guest.
            /// </summary>
            public HttpCookie Owner, Diner;

            public Data()
            {
                // Makes a plain guest request current before any data is written, so the calls
                // below run with a request in place.
                SiteFixture.Request("http://127.0.0.1/");
                Address address = new Address();
                // The region chain is built top-down, because each level needs the ids of the
                // levels above it.
                ProvinceId = SiteFixture.AddProvince("浏览省10");
                CityId = SiteFixture.AddCity(ProvinceId, "浏览市10");
                RegionId = SiteFixture.AddRegion(ProvinceId, CityId, "浏览区10");
                ZoneId = SiteFixture.AddZone(ProvinceId, CityId, RegionId, "浏览片10");
                AreaA = AddArea(address, "浏览大厦10");
                AreaB = AddArea(address, "浏览公寓10");

                // Members come before their logins, because Login signs in with the email and the
                // "secret10" password that AddUser stores.
                OwnerId = AddUser("owner10@example.com", "店主10");
                DinerId = AddUser("diner10@example.com", "食客10");
                Owner = Login("owner10@example.com");
                Diner = Login("diner10@example.com");

                // The shops are added under the owner's request on the add-shop page; AddShop also
                // sets each shop's UserId to OwnerId, which is why the owner later counts as
                // manager of both shops.
                SiteFixture.Request("http://127.0.0.1/Rest/Manage/RestAdd1.aspx", Owner);
                ShopA = AddShop("川菜馆10");
                ShopB = AddShop("粥铺10");
                DeliverArea deliverArea = new DeliverArea();
                // Shop A delivers to both buildings and shop B only to A. So a search on building
                // B finds one shop, and shop B's money of 15 is the "15" that P1 and P3 expect to
                // see.
                AddDelivery(deliverArea, ShopA, AreaA, 30, 20);
                AddDelivery(deliverArea, ShopA, AreaB, 45, 30);
                AddDelivery(deliverArea, ShopB, AreaA, 20, 15);
                // Sets shop A's menu type to 1 before its set meals are added; the call must
                // report 1.
                Assert.Equal(1, new Rest().SetMenuType(ShopA, 1));

                SuiteMenu menu = new SuiteMenu();
                SuiteMenuClassInfo smc = new SuiteMenuClassInfo();
                smc.RestID = ShopA;
                smc.Name = "川味10";
                smc.Days = 127;
                smc.Note = "";
                ClassId = menu.SuiteMenuClassAdd(smc);
                Assert.True(ClassId > 0, "SuiteMenuClassAdd " + ClassId);
                SuiteMenuTableInfo smt = new SuiteMenuTableInfo();
                smt.RestID = ShopA;
                smt.ClassID = ClassId;
                smt.Name = "宫保鸡丁饭10";
                smt.DeliverDay = 127;
                smt.EndTime = 23.59f;
                // The meal is tied to the class just added through ClassID, and its id returned
                // here is what the menu links in P3 carry.
                MenuId = menu.SuiteMenuTableAdd(smt);
                Assert.True(MenuId > 0, "SuiteMenuTableAdd " + MenuId);
                SuiteMenuConfigInfo config = new SuiteMenuConfigInfo();
                config.RestID = ShopA;
                config.ClassID = ClassId;
                config.MenuID = MenuId;
                config.Name = "标准份10";
                config.Price = 25;
                config.Discount = 1;
                config.IntegralCount = 1;
                // The portion's id is the ConfigId that P3 expects in the detail's
                // suiteMenuOrderAdd call, next to ShopA and MenuId.
                ConfigId = menu.SuiteMenuConfigAdd(config);
                Assert.True(ConfigId > 0, "SuiteMenuConfigAdd " + ConfigId);
                SuiteMenuElementInfo element = new SuiteMenuElementInfo();
                element.RestID = ShopA;
                element.ClassID = 1;
                element.Name = "宫保鸡丁10";
                element.Amount = 100;
                element.Note = "";
                int elementId = menu.SuiteMenuElementAdd(element);
                Assert.True(elementId > 0, "SuiteMenuElementAdd " + elementId);
                SuiteMenuContentInfo content = new SuiteMenuContentInfo();
                content.RestID = ShopA;
                content.ClassID = 1;
                content.ConfigID = ConfigId;
                content.ElementID = elementId;
                // The content row links the dish element to the portion, so the meal detail in P3
                // lists 宫保鸡丁10 under 标准份10.
                Assert.True(menu.SuiteMenuContentAdd(content) > 0);
            }

            /// <summary>
            /// Adds a building in the test zone, named as given, and asserts a positive id before
            /// returning it.
            /// </summary>
            private int AddArea(Address address, string name)
            {
                AddressInfo ai = new AddressInfo();
                ai.ProvinceId = ProvinceId;
                ai.CityId = CityId;
                ai.RegionId = RegionId;
                ai.ZoneId = ZoneId;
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

            /// <summary>
            /// Gives each member the test province and city, and the password that Login uses.
            /// </summary>
            private int AddUser(string email, string nickName) { return SiteFixture.AddUser(email, nickName, "secret10", "1", ProvinceId.ToString(), CityId.ToString()); }

            /// <summary>
            /// Adds a shop in the test zone, owned by OwnerId, with a note P7 reads back as name +
            /// "的简介".
            /// </summary>
            private int AddShop(string name)
            {
                RestInfo rest = new RestInfo();
                rest.Name = name;
                rest.UserId = OwnerId;
                rest.ProvinceId = ProvinceId;
                rest.CityId = CityId;
                rest.RegionId = RegionId;
                rest.ZoneId = ZoneId;
                rest.ClassId = 1;
                rest.Address = name + "路1号";
                rest.LinkMan = "张师傅";
                rest.Phone = "010-10101010";
                rest.IsDeliver = 1;
                rest.LabelString = "";
                rest.Note = name + "的简介";
                rest.RestMapInfo = new RestMapInfo();
                int id = new Rest().AddInfo(rest);
                Assert.True(id > 0, "AddInfo " + id);
                return id;
            }

            /// <summary>
            /// Adds one building to a shop's delivery range. strId and AreaIdArr are left empty, so
            /// only AreaId is supplied; the call must return 1.
            /// </summary>
            private static void AddDelivery(DeliverArea deliverArea, int shopId, int areaId, int minutes, int money)
            {
                DeliverAreaInfo info = new DeliverAreaInfo();
                info.strId = "";
                info.ShopId = shopId;
                info.AreaId = areaId;
                info.AreaIdArr = "";
                info.ResponseTime = minutes;
                info.DeliveryMoney = money;
                Assert.Equal(1, deliverArea.DeliverAreaAdd(info));
            }
        }

        private static HttpCookie Login(string email) { return SiteFixture.Login(email, "secret10"); }

        /// <summary>
        /// Second-precision timestamp, used for the posting times of notices and messages.
        /// </summary>
        private static string Now()
        {
            return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        }

        /// <summary>
        /// Adds a notice shown from today until `days` days later, posted by the owner. With days =
        /// 10, P7 expects the end date to come back as today + 10.
        /// </summary>
        private static int AddBulletin(int restId, int classId, string title, int days)
        {
            RestBulletinInfo info = new RestBulletinInfo();
            info.RestId = restId;
            info.ClassID = classId;
            info.Title = title;
            info.Content = title + "的内容";
            info.ToUrl = "";
            info.PostTime = Now();
            info.StartTime = DateTime.Today.ToString("yyyy-MM-dd");
            info.EndTime = DateTime.Today.AddDays(days).ToString("yyyy-MM-dd");
            info.UserId = data.OwnerId;
            int id = new RestBulletin().Add(info);
            Assert.True(id > 0, "RestBulletin.Add " + id);
            return id;
        }

        // P1: the home page's search lists the shops that deliver to the chosen building, with
        // their delivery money, filters by name, records the name and building searched, shows the
        // new shops nearby, and keeps a member's favourites once each (a guest is asked to log in).
        [Fact]
        public void P1_SearchFindsShopsForTheBuildingAndFavouritesThemOnce()
        {
            // The query string carries the searched building; the shop links in the result repeat
            // it as ?SearchAreaId=AreaA.
            SiteFixture.Request("http://127.0.0.1/index.aspx?SearchAreaId=" + data.AreaA);
            Controls_MyDelivery_SearchShop search = new Controls_MyDelivery_SearchShop();
            // An empty first argument means no name filter; the second is the building searched.
            RestListInfo both = search.GetSearchServiceList("", data.AreaA, 0, 0, 0, 1, 2, 1, 10);
            Assert.Equal(2, both.PageInfo.TotalCount);
            Assert.Contains("川菜馆10", both.Text);
            Assert.Contains("粥铺10", both.Text);
            Assert.Contains("/Rest/" + data.ShopB + ".shtml?SearchAreaId=" + data.AreaA, both.Text);
            Assert.Contains("<span class='f_01'>15</span>元", both.Text);

            // On building B only shop A is in range, so the total is 1 and shop B's name is
            // absent.
            RestListInfo onlyB = search.GetSearchServiceList("", data.AreaB, 0, 0, 0, 1, 2, 1, 10);
            Assert.Equal(1, onlyB.PageInfo.TotalCount);
            Assert.Contains("川菜馆10", onlyB.Text);
            // The name filter "粥铺" matches shop B only, among the shops delivering to A.
            Assert.Equal(1, search.GetSearchServiceList("粥铺", data.AreaA, 0, 0, 0, 1, 2, 1, 10).PageInfo.TotalCount);
            // The shop name and the building searched come back in the top's recent searches.
            SiteFixture.Request("http://127.0.0.1/index.aspx", HttpContext.Current.Response.Cookies.Get("RestSearchHistory"), HttpContext.Current.Response.Cookies.Get("AreaSearchHistory"));
            sydania.Web.Controls.NewTop top = new sydania.Web.Controls.NewTop();
            Assert.Equal(new[] { "粥铺" }, top.GetEatHistory());
            Assert.Equal(new[] { "浏览大厦10" }, top.GetAreaHistory());
            // A member's search from his saved address links the shops with that address.
            Assert.Contains("/Rest/" + data.ShopA + ".shtml?UserAddressId=7", search.GetSearchServiceList("", data.AreaB, 7, 0, 0, 1, 2, 1, 10).Text);

            string fresh = new Controls_MyDelivery_TopInfo().GetNewAreaShop(data.AreaA, 5, 0);
            // Shop B was added after shop A and is listed before it.
            Assert.True(fresh.IndexOf("粥铺10") < fresh.IndexOf("川菜馆10"), fresh);

            // The current request still has no cookie, so the guest is asked to log in; the
            // diner's cookie is sent next.
            Assert.Equal("请您先登录！", search.AddUserFavorite(data.ShopA, "川菜馆10"));
            SiteFixture.Request("http://127.0.0.1/index.aspx", data.Diner);
            Assert.Equal("0", search.AddUserFavorite(data.ShopA, "川菜馆10"));
            Assert.Equal("0", search.AddUserFavorite(data.ShopB, "粥铺10"));
            // "0" means saved; the second favourite of the same shop is refused, and the member
            // ends with exactly two favourites.
            Assert.Equal("该餐馆您已经收藏过了！", search.AddUserFavorite(data.ShopA, "川菜馆10"));
            Assert.Equal(2, new sydania.BLL.User().GetFavoriteList(data.DinerId).Count);
        }

        // P2: the home page's promotions list the published, current notices of the shops that
        // deliver to the building, each with its shop's business state (the list reads shopstate).
        [Fact]
        public void P2_PromotionsAcrossShopsCarryTheShopState()
        {
            SiteFixture.Request("http://127.0.0.1/index.aspx");
            AddBulletin(data.ShopA, 2, "川菜馆10八折", 30);
            AddBulletin(data.ShopB, 2, "粥铺10买一送一", 30);
            // The draft is added as published and then hidden with state 0; UpdateState must
            // report one changed row.
            int draft = AddBulletin(data.ShopB, 2, "粥铺10草稿", 30);
            RestBulletinInfo hide = new RestBulletinInfo();
            hide.RestBulletId = draft;
            hide.State = 0;
            Assert.Equal(1, new RestBulletin().UpdateState(hide));

            // Published (State 1), not past its end (IsOverdue 0), open shops only (RestState 1)
            // and not deleted.
            RestBulletinInfo query = new RestBulletinInfo();
            query.AreaID = data.AreaB;
            query.State = 1;
            query.IsOverdue = 0;
            query.RestState = 1;
            query.IsDelete = "0";
            DataTable inB = new RestBulletin().Get(query, 10, 1, "", "").Data;
            // Only shop A delivers to building B, so only its promotion appears, carrying
            // shopstate 0.
            Assert.Single(inB.Rows);
            Assert.Equal("川菜馆10八折", inB.Rows[0]["title"]);
            Assert.Equal(0, Convert.ToInt32(inB.Rows[0]["shopstate"]));

            query.AreaID = data.AreaA;
            DataTable inA = new RestBulletin().Get(query, 10, 1, "", "").Data;
            List<string> titles = new List<string>();
            // Title and shop name are paired, so each notice is checked against its own shop.
            foreach (DataRow r in inA.Rows) titles.Add(r["title"] + "@" + r["restName"]);
            Assert.Contains("川菜馆10八折@川菜馆10", titles);
            Assert.Contains("粥铺10买一送一@粥铺10", titles);
            Assert.DoesNotContain("粥铺10草稿@粥铺10", titles);
        }

        // P3: the storefront's building check tells a visitor whether the shop delivers there and
        // at what minimum, and its menu lists the set-meal class, the meal and its portions for
        // today.
        [Fact]
        public void P3_StorefrontChecksTheBuildingAndListsTodaysSetMeals()
        {
            SiteFixture.Request("http://127.0.0.1/Shop/Default.aspx?RestId=" + data.ShopB);
            Controls_Shop_DeliverAddress address = new Controls_Shop_DeliverAddress();
            // "1" means shop B delivers to building A; for B the reply names the building and says
            // the shop can't deliver there.
            Assert.Equal("1", address.IsCanDelive(data.ShopB, data.AreaA));
            Assert.Contains("浏览公寓10</span>，本店无法送达", address.IsCanDelive(data.ShopB, data.AreaB));
            // The 15 comes from shop B's delivery money to building A, set in AddDelivery.
            Assert.Contains("15元以上", address.GetAreaStateHtml(data.ShopB, data.AreaA, ""));
            Assert.Equal(1, address.JudgeArea(data.AreaA));

            string today = DateTime.Today.ToString("yyyy-MM-dd");
            sydania.Web.Controls.Shop.DeliverMenu menu = new sydania.Web.Controls.Shop.DeliverMenu();
            IList<SuiteMenuClassInfo> classes = (IList<SuiteMenuClassInfo>)menu.GetMenuClass(data.ShopA, today);
            Assert.Single(classes);
            Assert.Equal("川味10", classes[0].Name);
            // Three days on, no class is served, so the call returns null instead of an empty
            // list.
            Assert.Null(menu.GetMenuClass(data.ShopA, DateTime.Today.AddDays(3).ToString("yyyy-MM-dd")));
            MealListReturn meals = menu.GetMealListStr(data.ShopA, today, data.ClassId, 0, 1, 12);
            // The meal list markup opens the detail with the shop id, the meal id and the meal
            // name.
            Assert.Contains("MenuDetailShow(0,0," + data.ShopA + "," + data.MenuId + ",'宫保鸡丁饭10')", meals.ListStr);
            string detail = menu.MenuDetailGet(data.ShopA, data.MenuId, 0);
            Assert.Contains("标准份10", detail);
            Assert.Contains("宫保鸡丁10", detail);
            Assert.Contains("suiteMenuOrderAdd(" + data.ShopA + "," + data.MenuId + "," + data.ConfigId + ",", detail);
        }

        // P7: the shop's notice page lists only classes 1-3, news is class 4 and jobs class 5; an
        // unpublished notice is the manager's only.
        [Fact]
        public void P7_ShopPagesSortNoticesNewsAndJobsByClass()
        {
            SiteFixture.Request("http://127.0.0.1/Shop/Bulletin.aspx?RestId=" + data.ShopB);
            // Class 1 is a notice, 4 news and 5 a job, so each of the three lists below gets one.
            int notice = AddBulletin(data.ShopB, 1, "粥铺10公告", 10);
            int news = AddBulletin(data.ShopB, 4, "粥铺10新闻", 10);
            int job = AddBulletin(data.ShopB, 5, "粥铺10招聘", 10);
            RestBulletin bulletins = new RestBulletin();

            // The classes 1-3 list can also hold P2's class-2 notices of shop B, so only
            // containment is checked here; classes 4 and 5 are checked exactly.
            Assert.DoesNotContain(news, Ids(ShopList(data.ShopB, 0, "1,2,3")));
            Assert.Contains(notice, Ids(ShopList(data.ShopB, 0, "1,2,3")));
            Assert.Equal(new[] { news }, Ids(ShopList(data.ShopB, 4, "4")));
            Assert.Equal(new[] { job }, Ids(ShopList(data.ShopB, 5, "5")));

            RestBulletinInfo view = bulletins.GetInfo(job);
            Assert.Equal("粥铺10招聘", view.Title);
            Assert.Equal("招聘信息", view.ClassName);
            // Only the date part is compared, so any time in the stored end value doesn't matter.
            Assert.Equal(DateTime.Today.AddDays(10), DateTime.Parse(view.EndTime).Date);

            RestBulletinInfo hide = new RestBulletinInfo();
            hide.RestBulletId = notice;
            hide.State = 0;
            bulletins.UpdateState(hide);
            Assert.Equal(0, bulletins.GetInfo(notice).State);
            // Under the guest request made at the start of this test, nobody is manager; the
            // owner's cookie makes IsManager true.
            Assert.False(new Rest().IsManager(data.ShopB));
            SiteFixture.Request("http://127.0.0.1/Shop/BulletinView.aspx", data.Owner);
            Assert.True(new Rest().IsManager(data.ShopB));
            Assert.Equal("粥铺10的简介", new Rest().GetInfo(data.ShopB).Note);
        }

        /// <summary>
        /// Lists a shop's published, undeleted notices of the given class or classes, with no
        /// end-date cut, first page of 10.
        /// </summary>
        private static DataTable ShopList(int restId, int classId, string classIds)
        {
            RestBulletinInfo info = new RestBulletinInfo();
            info.RestId = restId;
            info.ClassID = classId;
            info.ClassIDsIn = classIds;
            info.State = 1;
            info.IsOverdue = -1;
            info.RestState = 1;
            info.IsDelete = "0";
            return new RestBulletin().Get(info, 10, 1, "", "").Data;
        }

        /// <summary>
        /// Turns a notice table's "id" column into an array, in row order, for the Equal and
        /// Contains checks.
        /// </summary>
        private static int[] Ids(DataTable table)
        {
            List<int> ids = new List<int>();
            foreach (DataRow r in table.Rows) ids.Add(Convert.ToInt32(r["id"]));
            return ids.ToArray();
        }

        // P8: a guestbook message needs a login; only the shop's manager may reply, approval needs
        // the message's own shop, and the public list then shows the message with the reply.
        [Fact]
        public void P8_GuestbookMessageGetsTheManagersReply()
        {
            SiteFixture.Request("http://127.0.0.1/Shop/Comments.aspx?restID=" + data.ShopA);
            sydania.Web.Controls.Rest.ShopCommentsAdd add = new sydania.Web.Controls.Rest.ShopCommentsAdd();
            // No cookie on this request, so the control refuses before it stores anything.
            Assert.Equal("请您先登陆！", add.Add(data.ShopA, 0, "好吃", 5, 0, 5, 0, 0, "", "", "", "很好吃", Now()));
            // Logged in, Add clamps the points to the KPoint/SPoint settings and stores the message
            // as the member's (the settings are web.config's, which the tests' request can't read).
            SiteFixture.Request("http://127.0.0.1/Shop/Comments.aspx?restID=" + data.ShopA, data.Diner);
            ShopCommentsInfo message = new ShopCommentsInfo();
            message.ShopId = data.ShopA;
            // Reads the diner's id from the cookie of the current request.
            message.UserId = new sydaniaUser().getUserID();
            message.Title = "宫保鸡丁好吃10";
            message.KPoint = 5;
            message.SPoint = 3;
            message.FMenu = "宫保鸡丁";
            message.ClassLabel = "";
            message.CarStation = "";
            message.Content = "分量足。";
            message.IP = "127.0.0.1";
            message.PostTime = Now();
            Assert.True(new ShopComments().Add(message) > 0);

            ShopComments comments = new ShopComments();
            ShopCommentsInfo query = new ShopCommentsInfo();
            query.ShopId = data.ShopA;
            query.Auditing = -2;
            // With the extra argument the list includes unapproved messages; without it, as the
            // next line shows, the count stays 0 until the message is approved.
            DataTable all = comments.GetTable(query, 5, 1, 1).Data;
            Assert.Single(all.Rows);
            int id = Convert.ToInt32(all.Rows[0]["Id"]);
            Assert.Equal(5, Convert.ToInt32(all.Rows[0]["KPoint"]));
            Assert.Equal("食客10", all.Rows[0]["nickName"]);
            Assert.Equal(0, comments.GetTable(query, 5, 1).RecordCount);

            sydania.Web.Controls.Rest.ShopCommentsManage manage = new sydania.Web.Controls.Rest.ShopCommentsManage();
            // Under the diner's request, both the reply and the approval are refused.
            Assert.Equal("您没有管理权限！", manage.ReplySave(id, "谢谢"));
            Assert.Equal("您没有管理权限", manage.Auditing(id, data.ShopB, 1));
            SiteFixture.Request("http://127.0.0.1/Shop/Comments.aspx?restID=" + data.ShopA, data.Owner);
            Assert.Equal("1", manage.ReplySave(id, "谢谢光临"));
            // As the owner, replying returns "1", and approval with the message's own shop A
            // succeeds where shop B was refused above.
            Assert.Equal("1", manage.Auditing(id, data.ShopA, 1));

            DataTable shown = comments.GetTable(query, 5, 1).Data;
            Assert.Single(shown.Rows);
            Assert.Equal("谢谢光临", shown.Rows[0]["reply"]);
            // Once approved, the public list shows the reply with the owner's nickname as the
            // replier.
            Assert.Equal("店主10", shown.Rows[0]["ReplyUserName"]);
        }

        // P9: the ratings page counts good, neutral and bad ratings, lists them by kind, and lets
        // only the shop's manager recommend it.
        [Fact]
        public void P9_RatingsAreCountedAndListedByKind()
        {
            SiteFixture.Request("http://127.0.0.1/Shop/UserRate.aspx?restId=" + data.ShopB);
            UserOrderRate rate = new UserOrderRate();
            // Three orders on shop B, each rated once: two good (1) and one bad (-1).
            foreach (int amount in new[] { 1, 1, -1 })
            {
                UserOrderRateInfo info = new UserOrderRateInfo();
                info.OrderId = PlaceOrder(data.ShopB);
                info.UserId = data.DinerId;
                info.Amount = amount;
                info.UserEmail = "diner10@example.com";
                info.UserNickName = "食客10";
                info.Remark = amount > 0 ? "粥很香" : "送晚了";
                Assert.Equal(1, rate.AddOrUpdateUserOrderRate(info));
            }

            Shop_UserRate page = new Shop_UserRate();
            // The totals follow from that loop: 2 fine, 1 bad, 3 in all.
            DataRow total = page.GetUserRateData(data.ShopB).Rows[0];
            Assert.Equal(2, Convert.ToInt32(total["FineAmount"]));
            Assert.Equal(1, Convert.ToInt32(total["BadAmount"]));
            Assert.Equal(3, Convert.ToInt32(total["TotalAmount"]));
            // Kind 2 lists all three ratings, -1 only the bad one, and 0 finds none and shows the
            // empty-list text.
            Assert.Equal(3, page.GetUserRateList(data.ShopB, 2, 10, 1).PageInfo.TotalCount);
            UserOrderRateList bad = page.GetUserRateList(data.ShopB, -1, 10, 1);
            Assert.Single(bad.Items);
            Assert.Contains("<td>差评</td><td style='width:246px;'>送晚了</td>", bad.HtmlStr);
            Assert.Contains("暂时没有数据", page.GetUserRateList(data.ShopB, 0, 10, 1).HtmlStr);

            // Under the guest request the recommendation is refused with 0; the owner's cookie
            // makes it succeed, and UserRateCommend then reads 1.
            Assert.Equal(0, page.UpdateRestManager(data.ShopB, 1));
            SiteFixture.Request("http://127.0.0.1/Shop/UserRate.aspx?restId=" + data.ShopB, data.Owner);
            Assert.Equal(1, page.UpdateRestManager(data.ShopB, 1));
            Assert.Equal(1, Convert.ToInt32(page.GetUserRateData(data.ShopB).Rows[0]["UserRateCommend"]));
        }

        /// <summary>A guest's order of one dish from the shop, as the meal box submits it.</summary>
        private static int PlaceOrder(int restId)
        {
            // Sends a one-dish order for building A straight to the order submitter; Result must
            // be 1, and the new order id is returned.
            SubmitOrderDataInfo sub = new SubmitOrderDataInfo();
            SimpleOrderSubmitInfo dish = new SimpleOrderSubmitInfo();
            dish.RestID = restId;
            dish.MenuName = "皮蛋粥";
            dish.Price = 15;
            dish.Amount = 1;
            dish.Discount = 1;
            sub.SimpleOrderInfo.Add(dish);
            OrderOtherInfo other = new OrderOtherInfo();
            other.AreaID = data.AreaA;
            other.Name = "顾客";
            other.Phone = "13800000010";
            other.Mobile = "";
            other.Address = "101室";
            other.DeliverDate = DateTime.Today.ToString("yyyy-MM-dd");
            other.DeliverTime = "12:00";
            other.IP = "127.0.0.1";
            other.Note = "";
            sub.OrderOtherInfo = other;
            OrderSubmitResultInfo result = sydania.DALFactory.DataAccess.CreateOrderSubmit().Submit(sub);
            Assert.Equal(1, result.Result);
            return result.OrderID;
        }

        // P10: the service terms name the shop the visitor came from.
        [Fact]
        public void P10_ServiceTermsNameTheShop()
        {
            SiteFixture.Request("http://127.0.0.1/Member/ServiceTerms.aspx?restID=" + data.ShopA);
            Template_Default_Controls_Member_ServiceTerms terms = new Template_Default_Controls_Member_ServiceTerms();
            // Page_Load is non-public, so it is called by reflection with the control as sender;
            // it reads restID from the query string and sets RestName.
            terms.GetType().GetMethod("Page_Load", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(terms, new object[] { terms, EventArgs.Empty });
            Assert.Equal("川菜馆10", terms.RestName);
        }

        // P12: a suggestion needs a name and an address; the member's list then shows it with the
        // delivery and chain choices in words.
        [Fact]
        public void P12_SuggestedShopNeedsNameAndAddress()
        {
            SiteFixture.Request("http://127.0.0.1/User/RestAddCollect.aspx", data.Diner);
            User_RestAddCollect page = new User_RestAddCollect();
            // A name of only a space counts as missing; an empty address is refused next.
            Assert.Equal("请填写餐馆名称", page.AddRestCollect(" ", "", "", "中关村1号", 0, 0));
            Assert.Equal("请填写餐馆地址", page.AddRestCollect("烧烤10", "", "", "", 0, 0));
            Assert.Equal("0", page.AddRestCollect("烧烤10", "010-1", "王老板", "中关村1号", 0, 1));

            // Single assumes this is the only suggestion in the database, since P12 is the only
            // test here that adds one.
            UserRestCollectListInfo list = new Rest_Manage_RestCollectList().GetList(-1, 1, 10);
            Assert.Single(list.Items);
            Assert.Equal("烧烤10", list.Items[0].Name);
            Assert.Equal("外卖", list.Items[0].DeliverInfo);
            Assert.Equal("不连锁", list.Items[0].LinkInfo);
            Assert.Equal(data.DinerId, list.Items[0].UserId);
        }

        /// <summary>The footer control, with its record file read as the markup reads it.</summary>
        private sealed class Footer : Controls_BottomNo51la
        {
            /// <summary>
            /// Exposes getRecord, which is not public, so the test can call it directly.
            /// </summary>
            public string Record() { return getRecord(); }
        }

        // P13: the footer shows the record text of App_Data/Records.txt, and makes an empty file
        // when there is none.
        [Fact]
        public void P13_FooterShowsTheRecordText()
        {
            SiteFixture.Request("http://127.0.0.1/index.aspx");
            Footer footer = new Footer();
            // A new temp path each run, so the file never exists before the first read, which
            // returns "" and creates it.
            footer.filepath = Path.Combine(Path.GetTempPath(), "sydania-records-" + Guid.NewGuid().ToString("N") + ".txt");
            Assert.Equal("", footer.Record());
            Assert.True(File.Exists(footer.filepath));
            File.WriteAllText(footer.filepath, "京ICP备10101010号\n");
            // The trailing newline written to the file is not part of the returned record text.
            Assert.Equal("京ICP备10101010号", footer.Record());
            File.Delete(footer.filepath);
        }
    }
}
