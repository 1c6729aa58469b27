using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using sydania.BLL;
using sydania.BLL.admin;
using sydania.Model;
using sydania.Utility;
using Xunit;
using User = sydania.BLL.User;
using Region = sydania.Model.Region;

namespace sydania.Tests
{
    /// <summary>
    /// Web services and background jobs (W1-W5, B1-B5): the desktop chat and order desk,
    /// the MSN bridge, the admin and shop-owner notifiers, the scheduler's shop-state reset, the
    /// captcha, the image resizer, the shared AJAX of App_Code and the DeliverDate page, through the
    /// site's own classes (service or page -> BLL -> DataProviders -> SQL stand-in -> MariaDB).
    /// </summary>
    [Collection("Site")]
    public class WebServiceTests
    {
        private const string Password = "secret18";
        private readonly SiteFixture site;
        private static Data data;
        private static readonly object gate = new object();

        public WebServiceTests(SiteFixture site)
        {
            this.site = site;
            Assert.True(site.Installed, site.Error);
            lock (gate)
            {
                if (data == null) data = new Data();
            }
        }

        /// <summary>
        /// An owner (店主十八) with a dish shop and a set-meal shop, two dishes, and two customers.
        /// </summary>
        private sealed class Data
        {
            public int OwnerId, Customer1, Customer2, DishShop, MealShop, Dish1, Dish2;

            public Data()
            {
                SiteFixture.Request("http://127.0.0.1/");
                OwnerId = AddUser("owner18@example.com", "店主十八");
                Customer1 = AddUser("customer18a@example.com", "顾客十八甲");
                Customer2 = AddUser("customer18b@example.com", "顾客十八乙");
                DishShop = AddShop(OwnerId, "十八快餐");
                MealShop = AddShop(OwnerId, "十八面馆");
                Dish1 = AddDish(DishShop, "鱼香肉丝饭", 18f);
                Dish2 = AddDish(DishShop, "宫保鸡丁饭", 20f);
            }
        }

        private static int AddUser(string email, string nickName) { return SiteFixture.AddUser(email, nickName, Password); }

        private static int AddShop(int ownerId, string name)
        {
            RestInfo rest = new RestInfo();
            rest.Name = name;
            rest.UserId = ownerId;
            rest.Address = name + "18号";
            rest.LinkMan = "店主十八";
            rest.Phone = "010-18181818";
            rest.IsDeliver = 1;
            rest.LabelString = "";
            rest.Note = "";
            rest.IntroInfo = new RestIntroInfo();
            rest.RestMapInfo = new RestMapInfo();
            int id = new Rest().AddInfo(rest);
            Assert.True(id > 0, "AddInfo " + id);
            return id;
        }

        private static int AddDish(int restId, string name, float price)
        {
            MenuTableInfo dish = new MenuTableInfo();
            dish.RestID = restId;
            dish.Name = name;
            dish.Price = price;
            dish.DeliverDay = 127;
            int id = new MenuTable().AddInfo(dish);
            Assert.True(id > 0, "AddInfo " + id);
            return id;
        }

        /// <summary>Today's order of one dish, delivered at the time given, as the meal box submits it.</summary>
        private static int PlaceOrder(int restId, int menuId, string menuName, float price, int userId, string name, string deliverTime)
        {
            SubmitOrderDataInfo sub = new SubmitOrderDataInfo();
            SimpleOrderSubmitInfo dish = new SimpleOrderSubmitInfo();
            dish.RestID = restId;
            dish.MenuID = menuId;
            dish.MenuName = menuName;
            dish.Price = price;
            dish.Amount = 1;
            dish.Discount = 1;
            sub.SimpleOrderInfo.Add(dish);
            OrderOtherInfo other = new OrderOtherInfo();
            other.UserID = userId;
            other.Name = name;
            other.Phone = "010-1818";
            other.Mobile = "13918181818";
            other.Address = "1801室";
            other.DeliverDate = DateTime.Today.ToString("yyyy-MM-dd");
            other.DeliverTime = deliverTime;
            other.IP = "127.0.0.1";
            other.Note = "";
            sub.OrderOtherInfo = other;
            OrderSubmitResultInfo result = sydania.DALFactory.DataAccess.CreateOrderSubmit().Submit(sub);
            Assert.Equal(1, result.Result);
            return result.OrderID;
        }

        /// <summary>A delivery time already past today, so the order can be hastened.</summary>
        private static string PastTime()
        {
            DateTime t = DateTime.Now.AddMinutes(-30);
            return t < DateTime.Today ? "00:00" : t.ToString("HH:mm");
        }

        private static string Md5(string s) { return new mySecurity().md5(s); }

        // The desktop client's text travels as base64 of the server's default encoding.
        private static string B64(string s) { return Convert.ToBase64String(Encoding.Default.GetBytes(s)); }

        private static string UnB64(string s) { return Encoding.Default.GetString(Convert.FromBase64String(s)); }

        private static string Attr(string xml, string name)
        {
            Match m = Regex.Match(xml, name + "=\"([^\"]*)\"");
            return m.Success ? m.Groups[1].Value : null;
        }

        /// <summary>The desktop client's login: it sends the md5 of the password, and gets a session code.</summary>
        private static string ChatLogin(WsChat ws, string email)
        {
            string xml = ws.Login(email, Md5(Password), "1");
            string code = Attr(xml, "SessionCode");
            Assert.False(string.IsNullOrEmpty(code), xml);
            return code;
        }

        // W1: the shopkeeper logs in to the desktop chat (his shops come with the login), a customer
        // writes to one shop, the shopkeeper sees the count, reads the message (then it is no longer
        // new), answers, and files the customer as a friend; a wrong password, a stale session code
        // and a friend added twice are refused.
        [Fact]
        public void W1_ChatLoginMessagesAndFriends()
        {
            SiteFixture.Request("http://127.0.0.1/WsChat.asmx");
            WsChat ws = new WsChat();
            Assert.Equal("$登陆信息验证失败！", ws.Login("owner18@example.com", Md5("wrong18"), "1"));
            string owner = ws.Login("owner18@example.com", Md5(Password), "1");
            Assert.Contains("Name=\"" + B64("十八快餐") + "\"", owner);
            Assert.Contains("Name=\"" + B64("十八面馆") + "\"", owner);
            string ownerCode = Attr(owner, "SessionCode");
            string customerCode = ChatLogin(ws, "customer18a@example.com");

            Assert.True(int.Parse(ws.MessageAppend(data.Customer1, data.OwnerId, data.DishShop, B64("几点送到？"), customerCode)) > 0);
            string stat = ws.MessageGetNewStatInfo(data.OwnerId, ownerCode);
            Assert.Equal(data.DishShop.ToString(), Attr(stat, "RestId"));
            Assert.Equal("1", Attr(stat, "Amount"));
            string news = ws.MessageGetNewList(data.DishShop, data.OwnerId, data.Customer1, ownerCode);
            Assert.Equal("几点送到？", UnB64(Attr(news, "Content")));
            Assert.Null(Attr(ws.MessageGetNewList(data.DishShop, data.OwnerId, data.Customer1, ownerCode), "Content"));
            Assert.True(int.Parse(ws.MessageAppend(data.OwnerId, data.Customer1, data.DishShop, B64("十二点前"), ownerCode)) > 0);
            Assert.Equal("2", Attr(ws.MessageGetHistory(data.OwnerId, ownerCode, data.Customer1, 1, 10), "PageCount"));

            Assert.Equal("1", ws.FriendClassAppend(data.OwnerId, ownerCode, B64("常客十八")));
            string friends = ws.GetFriendInfo(data.OwnerId, ownerCode);
            int classId = int.Parse(Regex.Match(friends, "Id=\"(\\d+)\" Name=\"" + Regex.Escape(B64("常客十八")) + "\"").Groups[1].Value);
            Assert.Equal("1", ws.FriendItemAppend(data.OwnerId, ownerCode, classId, data.Customer1, B64("甲")));
            Assert.Equal("$添加失败！", ws.FriendItemAppend(data.OwnerId, ownerCode, classId, data.Customer1, B64("甲")));
            friends = ws.GetFriendInfo(data.OwnerId, ownerCode);
            Assert.Equal(data.Customer1.ToString(), Attr(friends, "FriendUserId"));
            Assert.Equal("$0", ws.UserUpdateSign(data.OwnerId, "stale-code", B64("今日特价")));
        }

        // W2: the desktop order desk lists today's new orders, shows one with its dish, finishes it
        // once (a second time is refused), then sees the customer's hasten request first and answers
        // it.
        [Fact]
        public void W2_DesktopOrderDeskFinishesAndAnswersHasten()
        {
            SiteFixture.Request("http://127.0.0.1/WsChat.asmx");
            WsChat ws = new WsChat();
            string code = ChatLogin(ws, "owner18@example.com");
            int order = PlaceOrder(data.DishShop, data.Dish1, "鱼香肉丝饭", 18f, data.Customer2, "顾客十八乙", PastTime());
            string today = ws.OrderGetTodayList(data.OwnerId, 0, code);
            Assert.Contains("Id=\"" + order + "\"", today);
            string info = ws.OrderGetInfo(data.OwnerId, code, order);
            Assert.Equal("鱼香肉丝饭", UnB64(Attr(info, "MenuName")));
            Assert.Equal("18.00", Attr(info, "Total"));

            Assert.Equal("1", ws.UpdateOrderState(data.OwnerId, code, order, 1));
            Assert.Equal("$此订单已被处理完成！", ws.UpdateOrderState(data.OwnerId, code, order, 1));
            Assert.Equal("$订单信息无效！", ws.UpdateOrderState(data.OwnerId, code, 99999999, 1));

            string error = "";
            Assert.True(new Order().AppendHastenOrder(order, data.Customer2, "", ref error), error);
            string first = ws.HastenOrderGetFirstInfo(data.OwnerId, code);
            Assert.Equal(order.ToString(), Attr(first, "OrderId"));
            Assert.Equal("$更新失败！", ws.HastenOrderUpdateReply(data.Customer1, ChatLogin(ws, "customer18a@example.com"), int.Parse(Attr(first, "Id")), 1));
            Assert.Equal("1", ws.HastenOrderUpdateReply(data.OwnerId, code, int.Parse(Attr(first, "Id")), 1));
            Assert.NotEqual(order.ToString(), Attr(ws.HastenOrderGetFirstInfo(data.OwnerId, code), "OrderId"));
        }

        // W3: the MSN robot logs a chat line, lists a customer's finished orders of today by email
        // and hastens one; an unknown email and an order not yet processed are refused.
        [Fact]
        public void W3_MsnBridgeListsAndHastensByEmail()
        {
            SiteFixture.Request("http://127.0.0.1/Msn.asmx");
            global::Msn msn = new global::Msn();
            msn.AppendChatLog("customer18a@example.com", "十八号问候");
            Assert.Single(site.Query("SELECT id FROM tbl_MsnChat WHERE email = 'customer18a@example.com' AND content = '十八号问候'").Rows);

            int shop = AddShop(AddUser("msn18@example.com", "机器人十八"), "十八催餐店");
            int done = PlaceOrder(shop, 0, "盒饭", 20f, data.Customer1, "顾客十八甲", PastTime());
            int waiting = PlaceOrder(shop, 0, "盒饭", 18f, data.Customer1, "顾客十八甲", PastTime());
            Assert.True(new Order().UpdateCommonOrderState(done, 1));
            DataTable list = msn.GetTodayOrderList("customer18a@example.com").Tables[0];
            Assert.Contains(list.Rows.Cast<DataRow>(), r => Convert.ToInt32(r["id"]) == done);
            Assert.DoesNotContain(list.Rows.Cast<DataRow>(), r => Convert.ToInt32(r["id"]) == waiting);
            Assert.Null(msn.GetTodayOrderList("nobody18@example.com"));

            Assert.Equal("1", msn.AppendHastenOrderInfo("customer18a@example.com", done));
            Assert.Equal("此订单还未被处理，不能催餐！", msn.AppendHastenOrderInfo("customer18a@example.com", waiting));
            Assert.Equal("用户不存在", msn.AppendHastenOrderInfo("nobody18@example.com", done));
        }

        // W4: a system user logs in to the admin notifier with the md5 of his stored password; the
        // new-order counter goes up with a new order and the order list finds it by shop name; a
        // wrong password gets -1 and no data, and is logged with the caller's IP.
        [Fact]
        public void W4_AdminNotifierCountsAndLists()
        {
            if (site.Query("SELECT id FROM tbl_SystemUser WHERE name = 'watch18'").Rows.Count == 0)
                site.Query("INSERT INTO tbl_SystemUser (name, password, role, truename) VALUES ('watch18', '" + Md5(Password) + "', 1, '值班十八')");
            SiteFixture.Request("http://127.0.0.1/adminWSR.asmx");
            global::adminWSR.adminWSR ws = new global::adminWSR.adminWSR();
            string pass = Md5(Md5(Password));
            Assert.Equal(1, ws.adminLogin("watch18", pass));
            Assert.Equal(-1, ws.adminLogin("watch18", Md5("wrong18")));
            Assert.Equal("127.0.0.1", site.Query("SELECT ip FROM tbl_SystemUserLog WHERE userName = 'watch18' ORDER BY id DESC LIMIT 1").Rows[0][0]);

            int before = ws.order_getAmountFromState("watch18", pass, 0);
            int order = PlaceOrder(data.MealShop, 0, "十八面", 15f, 0, "路人十八", "12:00");
            Assert.Equal(before + 1, ws.order_getAmountFromState("watch18", pass, 0));
            Assert.Equal(-1, ws.order_getAmountFromState("watch18", Md5("wrong18"), 0));
            string today = DateTime.Today.ToString("yyyy-MM-dd");
            DataTable list = ws.order_get("watch18", pass, today, today, 0, -3, "十八面馆").Tables[0];
            Assert.Contains(list.Rows.Cast<DataRow>(), r => Convert.ToInt32(r["id"]) == order);
            Assert.Null(ws.order_get("watch18", Md5("wrong18"), today, today, 0, -3, "十八面馆"));
        }

        // W5: the shop-owner notifier: its login stays refused without the HintSystem licence, while
        // the counters answer the owner's credentials: two new orders, then one finished; a wrong
        // password gets -1 and the failure is logged with the caller's IP, not the password sent.
        [Fact]
        public void W5_OwnerNotifierCountsBehindTheLicence()
        {
            SiteFixture.Request("http://127.0.0.1/");
            int owner = AddUser("notify18@example.com", "提醒十八");
            int shop = AddShop(owner, "十八提醒店");
            int first = PlaceOrder(shop, 0, "盒饭", 12f, data.Customer1, "顾客十八甲", "12:00");
            PlaceOrder(shop, 0, "盒饭", 12f, data.Customer2, "顾客十八乙", "12:00");

            SiteFixture.Request("http://127.0.0.1/userManageWSR.asmx");
            global::userManageWSR.userManageWSR ws = new global::userManageWSR.userManageWSR();
            string pass = Md5(Md5(Password));
            Assert.Equal(0, ws.userLogin("notify18@example.com", pass));
            Assert.Equal(2, ws.order_getAmountFromState("notify18@example.com", pass, 0));
            Assert.True(new Order().UpdateCommonOrderState(first, 1));
            Assert.Equal(1, ws.order_getAmountFromState("notify18@example.com", pass, 0));
            Assert.Equal(1, ws.order_getAmountFromState("notify18@example.com", pass, 1));
            Assert.Equal(0, ws.ShopComments_getAmountFromAuditing("notify18@example.com", pass, 0));

            Assert.Equal(-1, ws.order_getAmountFromState("notify18@example.com", Md5("wrong18"), 0));
            Assert.Null(ws.GetData("notify18@example.com", Md5("wrong18")));
            Assert.Equal("127.0.0.1", site.Query("SELECT IP FROM tbl_wsrUserLog WHERE userName = 'notify18@example.com' ORDER BY id DESC LIMIT 1").Rows[0][0]);
        }

        // B1: the reset the scheduler runs at start and at midnight: a pause whose restore date has
        // passed ends, one still running stays, and the shop's order counters are counted again.
        [Fact]
        public void B1_RestManagerEndsExpiredPausesAndRecounts()
        {
            HttpContext.Current = null;
            int owner = AddUser("state18@example.com", "状态十八");
            int expired = AddShop(owner, "十八停业已满");
            int running = AddShop(owner, "十八停业未满");
            sydania.BLL.Shop.ShopState state = new sydania.BLL.Shop.ShopState();
            Assert.Equal(1, state.ChangShopState("装修", DateTime.Today.AddDays(-1).ToString("yyyy-MM-dd"), expired, 2, owner));
            Assert.Equal(1, state.ChangShopState("装修", DateTime.Today.AddDays(3).ToString("yyyy-MM-dd"), running, 2, owner));
            PlaceOrder(expired, 0, "盒饭", 12f, 0, "路人十八", "12:00");
            site.Query("UPDATE tbl_rest_manager SET waitOrder = 99 WHERE restid = " + expired);

            new SystemSQL().RestManager();

            Assert.Equal(0, Convert.ToInt32(site.Query("SELECT businessState FROM tbl_restaurant WHERE id = " + expired).Rows[0][0]));
            Assert.Equal(2, Convert.ToInt32(site.Query("SELECT businessState FROM tbl_restaurant WHERE id = " + running).Rows[0][0]));
            Assert.Equal(1, Convert.ToInt32(site.Query("SELECT waitOrder FROM tbl_rest_manager WHERE restid = " + expired).Rows[0][0]));
        }

        // B2: the captcha page draws a GIF and keeps its code in a cookie; the login box refuses a
        // wrong code and takes the one drawn.
        [Fact]
        public void B2_CaptchaCodeIsCheckedAtLogin()
        {
            SiteFixture.Request("http://127.0.0.1/checkCode.aspx");
            new global::checkCode().ProcessRequest(HttpContext.Current);
            Assert.Equal("image/Gif", HttpContext.Current.Response.ContentType);
            HttpCookie cookie = HttpContext.Current.Response.Cookies["sydaniaCheckCode"];
            string code = new myDESEncryptor().DesDecrypt(cookie.Value);
            Assert.Matches("^[A-Z]{4}$", code);

            SiteFixture.Request("http://127.0.0.1/Member/Login.aspx", new HttpCookie("sydaniaCheckCode", cookie.Value));
            sydania.Web.Controls.Member.UserLogin login = new sydania.Web.Controls.Member.UserLogin();
            Assert.Equal("2", login.Login("customer18a@example.com", Password, "0000"));
            Assert.Equal("1", login.Login("customer18a@example.com", Password, code.ToLower()));
        }

        // B3: getImage fits a stored 400x300 photo into 100x100 (a white frame around the scaled
        // picture) and sends it as a JPEG.
        [Fact]
        public void B3_GetImageResizesAStoredPhoto()
        {
            string dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Upload", "RestLogo");
            Directory.CreateDirectory(dir);
            using (Bitmap b = new Bitmap(400, 300))
            {
                using (Graphics g = Graphics.FromImage(b)) g.Clear(Color.Orange);
                b.Save(Path.Combine(dir, "logo18.jpg"), System.Drawing.Imaging.ImageFormat.Jpeg);
            }
            SiteFixture.Request("http://127.0.0.1/getImage.aspx");
            UserUploadFileInfo file = new UserUploadFileInfo();
            file.FileId = "0";
            file.UserId = data.OwnerId.ToString();
            file.FilePath = "/Upload/RestLogo/logo18.jpg";
            file.Domain = "";
            file.FileSize = 1;
            long photoId = long.Parse(sydania.DALFactory.DataAccess.CreateUserUploadFile().Upload(file));
            Assert.True(photoId > 0);

            SiteFixture.Request("http://127.0.0.1/getImage.aspx?photoID=" + photoId + "&width=100&height=100&border=1&photoClass=3");
            MemoryStream output = new MemoryStream();
            HttpContext.Current.Response.Filter = new Capture(output);
            new drawPhoto().getPhoto(photoId, 100, 100, true, false, false, false, "/upload/system/RestNone.jpg");
            HttpContext.Current.Response.Flush();
            Assert.Equal("image/Jpeg", HttpContext.Current.Response.ContentType);
            using (Image image = Image.FromStream(new MemoryStream(output.ToArray())))
            {
                Assert.Equal(100, image.Width);
                Assert.Equal(100, image.Height);
            }
        }

        /// <summary>Keeps what the response sends, for reading back.</summary>
        private sealed class Capture : MemoryStream
        {
            private readonly MemoryStream target;
            public Capture(MemoryStream target) { this.target = target; }
            public override void Write(byte[] buffer, int offset, int count) { target.Write(buffer, offset, count); }
        }

        // B4: the shared cascade lists cities, districts, zones and open buildings of a province, the
        // image check takes a .jpg and refuses an .exe, and the shop check tells a paused shop's
        // reason for today while another day is open.
        [Fact]
        public void B4_SharedCascadeImageCheckAndShopState()
        {
            SiteFixture.Request("http://127.0.0.1/Rest/Manage/RestAdd1.aspx");
            Regional regional = new Regional();
            Province province = new Province();
            province.Name = "十八省";
            Assert.Equal(1, regional.ProvinceAdd(province));
            int provinceId = SiteFixture.IdOf(site.Query("SELECT id, name FROM tbl_province"), "十八省");
            foreach (string name in new[] { "十八甲市", "十八乙市" })
            {
                City city = new City();
                city.Cityname = name;
                city.ProvinceID = provinceId;
                Assert.Equal(1, regional.CityAdd(city));
            }
            sydania.Web.App_Code.Address cascade = new sydania.Web.App_Code.Address();
            DataTable cities = cascade.GetCity(provinceId);
            Assert.Equal(2, cities.Rows.Count);
            int cityId = SiteFixture.IdOf(cities, "十八甲市");
            Region region = new Region();
            region.RegionName = "十八东区";
            region.CityID = cityId;
            region.ProvinceID = provinceId;
            regional.RegionAdd(region);
            int regionId = SiteFixture.IdOf(cascade.GetRegion(cityId), "十八东区");
            Zone zone = new Zone();
            zone.ZoneName = "十八商圈";
            zone.RegionId = regionId;
            zone.CityID = cityId;
            zone.ProvinceID = provinceId;
            regional.ZoneAdd(zone);
            int zoneId = SiteFixture.IdOf(cascade.GetZone(regionId), "十八商圈");
            foreach (string name in new[] { "十八大厦A座", "十八大厦B座" })
            {
                AddressInfo ai = new AddressInfo();
                ai.ProvinceId = provinceId;
                ai.CityId = cityId;
                ai.RegionId = regionId;
                ai.ZoneId = zoneId;
                ai.AreaName = name;
                ai.AreaAddress = name + "1号";
                ai.AreaLabel = "";
                ai.AreaState = "1";
                Assert.Equal(1, new Address().UpdateBuildingAddress(ai));
            }
            Assert.Equal(2, cascade.GetArea(zoneId, 10, 1).Rows.Count);
            Assert.Equal(2, cascade.GetAreaByRegionID(regionId, 10, 1).Rows.Count);
            Assert.Empty(cascade.GetArea(zoneId, 10, 0).Rows.Cast<DataRow>());

            Assert.Equal(1, sydania.Web.App_Code.Common.checkImgExt("logo18.jpg"));
            Assert.Equal(0, sydania.Web.App_Code.Common.checkImgExt("logo18.exe"));

            int owner = AddUser("pause18@example.com", "暂停十八");
            int shop = AddShop(owner, "十八暂停店");
            string back = DateTime.Today.AddDays(3).ToString("yyyy-MM-dd");
            Assert.Equal(1, new sydania.BLL.Shop.ShopState().ChangShopState("内部装修", back, shop, 2, owner));
            Assert.Equal("很抱歉，本店因{内部装修}暂停营业，预计恢复日期是{" + back + "}",
                sydania.Web.App_Code.ShopFunction.CheckShopState(shop, DateTime.Now.ToString("yyyy-MM-dd")));
            Assert.Equal("1", sydania.Web.App_Code.ShopFunction.CheckShopState(data.DishShop, DateTime.Today.AddDays(5).ToString("yyyy-MM-dd")));
        }

        // B5: the DeliverDate test page loads the site owner's short profile.
        [Fact]
        public void B5_DeliverDatePageLoadsTheOwner()
        {
            SiteFixture.Request("http://127.0.0.1/DeliverDate.aspx");
            global::Default2 page = new global::Default2();
            page.GetType().GetMethod("Page_Load", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, new object[] { page, EventArgs.Empty });
            Assert.Equal(SiteFixture.AdminEmail, new User().GetUserSimpleInfo(1).Email);
        }
    }
}
