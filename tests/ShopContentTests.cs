/*
 * Drives the shop owner's content jobs through the manage pages' AJAX methods and the BLL, on two
 * shops shared by every test in the class. One static Data object, built once under a lock,
 * registers an owner and a second member, keeps their login cookies and registers two shops as the
 * owner. Before each page method a test calls SiteFixture.Request with the address and a cookie,
 * so the method's permission check sees that user as logged in; a request with no cookie stands
 * for a visitor. Controls whose code needs child controls or a page are driven by reflection:
 * WithControls gives them fresh children and a Page bound to the current request, Field reads
 * their private fields, and private methods such as Page_Load are invoked directly.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using sydania.BLL;
using sydania.Model;
using Xunit;
using RestMenuAdd = sydania.Web.Controls.Rest.Manage.RestMenuAdd;
using RestMenuManage = sydania.Web.Controls.Rest.Manage.RestMenuManage;
using RestBulletinAdd = sydania.Web.Controls.Rest.Manage.RestBulletinAdd;
using RestBulletinManage = sydania.Web.Controls.Rest.Manage.RestBulletinManage;
using RestNewsAdd = sydania.Web.Controls.Rest.Manage.RestNewsAdd;
using RestNewsManage = sydania.Web.Controls.Rest.Manage.RestNewsManage;
using RestRecruitmentAdd = sydania.Web.Controls.Rest.Manage.RestRecruitmentAdd;
using RestRecruitmentManage = sydania.Web.Controls.Rest.Manage.RestRecruitmentManage;
using ShopCommentsAdd = sydania.Web.Controls.Rest.Manage.ShopCommentsAdd;
using ShopCommentsManage = sydania.Web.Controls.Rest.Manage.ShopCommentsManage;
using ShopCommentsManageTemplate = sydania.Web.Controls.Rest.Manage.ShopCommentsManageTemplate;
using SM = sydania.Web.Controls.SuiteMenu.ManageMain;

namespace sydania.Tests
{
    /// <summary>
    /// Shop owner jobs II (O6-O11): dishes and their categories, set meals, announcements,
    /// news, job postings and the guestbook, through the AJAX methods and BLL calls the manage pages
    /// use (BLL -> DataProviders -> SQL stand-in -> MariaDB), on shops of the test's own.
    /// </summary>
    [Collection("Site")]
    public class ShopContentTests
    {
        private readonly SiteFixture site;
        /// <summary>
        /// Static, so the users and shops are created once and reused by every test of the class;
        /// xUnit makes a new instance of the class for each test.
        /// </summary>
        private static Data data;
        /// <summary>
        /// Guards the lazy creation of data.
        /// </summary>
        private static readonly object gate = new object();

        public ShopContentTests(SiteFixture site)
        {
            this.site = site;
            // The null check sits inside the lock, so even constructors that run at once build
            // only one Data and never register the users or shops twice.
            lock (gate)
            {
                if (data == null) data = new Data();
            }
        }

        /// <summary>An owner with the shops 十三号菜馆 and 十三号套餐馆, and a member who manages none.</summary>
        private sealed class Data
        {
            /// <summary>
            /// The owner's user id and the ids of the two shops: RestA takes dishes, announcements,
            /// news, job postings and the guestbook; RestB takes set meals.
            /// </summary>
            public int OwnerId, RestA, RestB;
            /// <summary>
            /// Login cookies, handed to SiteFixture.Request so page methods run as the owner or as
            /// the member who manages no shop.
            /// </summary>
            public HttpCookie Owner, Other;

            public Data()
            {
                // Starts from no current request, so the accounts are not created under a request
                // left over from an earlier test.
                HttpContext.Current = null;
                OwnerId = AddUser("owner13@example.com", "店主13");
                AddUser("other13@example.com", "路人13");
                Owner = Login("owner13@example.com");
                Other = Login("other13@example.com");
                // The shops come last because Register makes its request with the Owner cookie,
                // which must be set by then.
                RestA = Register("十三号菜馆");
                RestB = Register("十三号套餐馆");
            }

            private int Register(string name)
            {
                // AddInfo runs under a request from the owner on the shop add page, as it would
                // from that page.
                SiteFixture.Request("http://127.0.0.1/Rest/Manage/RestAdd1.aspx", Owner);
                RestInfo info = new RestInfo();
                info.Name = name;
                info.UserId = OwnerId;
                info.ClassId = 1;
                info.Address = name + "店址";
                info.Phone = "010-13131313";
                info.IsDeliver = 1;
                // An empty food-mode list and a blank map, so the shop is saved without either.
                info.FoodModeInfo = new List<FoodModeInfo>();
                info.RestMapInfo = new RestMapInfo();
                int id = new Rest().AddInfo(info);
                // Any id of zero or below counts as failure, and the message carries the value
                // returned.
                Assert.True(id > 0, "AddInfo " + id);
                return id;
            }

            private static int AddUser(string email, string nickName) { return SiteFixture.AddUser(email, nickName, "secret13"); }

            private static HttpCookie Login(string email) { return SiteFixture.Login(email, "secret13"); }
        }

        /// <summary>
        /// Scans the rows in order and returns the "id" of the first whose column text equals name;
        /// if none matches it throws with the name, so a missing row fails the test at once.
        /// </summary>
        private static int IdOf(DataTable table, string column, string name)
        {
            foreach (DataRow r in table.Rows)
                if (r[column].ToString() == name) return Convert.ToInt32(r["id"]);
            throw new Exception(name + " not found");
        }

        /// <summary>A dish as RestMenuAdd's submit button saves it.</summary>
        private static int AddDish(int restId, int classId, string name, float price)
        {
            MenuTableInfo info = new MenuTableInfo();
            info.RestID = restId;
            info.ClassId = classId;
            info.Name = name;
            info.Price = price;
            // The chained assignment leaves all five text fields empty.
            info.MainNote = info.Calorie = info.Pabulum = info.Taste = info.Photo = "";
            info.Note = name + "，本店招牌。";
            // O6 reads this back from the deliverDay column of the dish list.
            info.DeliverDay = 17;
            info.Amount = 20;
            int id = new MenuTable().AddInfo(info);
            Assert.True(id > 0, "AddInfo " + id);
            return id;
        }

        // O6: a delivery category and two dishes in it; the second moves up, a category that still
        // has dishes can't be deleted, a dish is deleted, and a member who manages no shop is refused.
        [Fact]
        public void O6_DishesAndCategories()
        {
            SiteFixture.Request("http://127.0.0.1/Rest/Manage/RestMenuAdd.aspx?restID=" + data.RestA, data.Owner);
            RestMenuAdd add = new RestMenuAdd();
            // A name of only a space is refused like an empty one.
            Assert.Equal("请您输入类别名称！", add.MenuClassAdd(data.RestA, 0, " ", "", 1, 0));
            Assert.Equal("0", add.MenuClassAdd(data.RestA, 0, "热菜13", "每日供应", 1, 0));
            DataTable classes = RestMenuAdd.GetMenuClass(data.RestA);
            // The category list shows the name with two suffixes added, so the lookup has to use
            // that full display text.
            int classId = IdOf(classes, "name", "热菜13(外卖菜单)(不可提前预订)");

            int fish = AddDish(data.RestA, classId, "水煮鱼13", 38f);
            int pork = AddDish(data.RestA, classId, "回锅肉13", 26f);
            // Operation 3 on the second dish puts it ahead of the first: the list that follows
            // starts with 回锅肉13.
            Assert.Equal("1", RestMenuManage.Manage(pork, 3));
            DataTable dishes = new MenuTable().GetPageData(data.RestA, classId, "", 0, 10, 1).Data;
            Assert.Equal(new[] { "回锅肉13", "水煮鱼13" }, dishes.Rows.Cast<DataRow>().Select(r => r["name"].ToString()).ToArray());
            Assert.Equal(17, Convert.ToInt32(dishes.Rows[1]["deliverDay"]));

            // Deleting (operation 1) the category is refused while it still holds dishes.
            Assert.Equal("有菜单存在，不能删除此菜单分类！", RestMenuAdd.MenuClassManage(classId, 1));
            Assert.Equal("1", RestMenuManage.Manage(fish, 1));
            Assert.Single(new MenuTable().GetPageData(data.RestA, classId, "", 0, 10, 1).Data.Rows);

            // Same shop, same page, but the request now carries the other member's cookie, so the
            // next call is refused.
            SiteFixture.Request("http://127.0.0.1/Rest/Manage/RestMenuManage.aspx?restId=" + data.RestA, data.Other);
            Assert.Equal("你没有管理权限！", RestMenuManage.Manage(pork, 1));
        }

        // O7: the shop switches to set meals, which its details show at once; a category, two meals
        // (a third of the same name is refused), a configuration with a dish element in it, the
        // first meal also filed under a second category, and the content page's meals of one day.
        [Fact]
        public void O7_SetMeals()
        {
            SiteFixture.Request("http://127.0.0.1/SuiteMenu/ManageMain/SuiteMenuManage.aspx?restId=" + data.RestB, data.Owner);
            Rest rest = new Rest();
            // The shop starts at menu type 0; SetMenuType returns 1 and the change shows in a
            // fresh GetInfo at once.
            Assert.Equal(0, rest.GetInfo(data.RestB).MenuType);
            Assert.Equal(1, rest.SetMenuType(data.RestB, 1));
            Assert.Equal(1, rest.GetInfo(data.RestB).MenuType);
            SM.SuiteMenuClassAdd classAdd = new SM.SuiteMenuClassAdd();
            Assert.Equal("请填写类别名称", classAdd.SMClassAdd(data.RestB, 0, "", 0, "", "1111111", 0));
            // SMClassAdd returns the new class id as text, or a message when the name is empty, as
            // the line above shows.
            int lunch = int.Parse(classAdd.SMClassAdd(data.RestB, 0, "午市13", 0, "", "0011111", 0));
            int dinner = int.Parse(classAdd.SMClassAdd(data.RestB, 0, "晚市13", 0, "", "1111111", 1));
            Assert.True(lunch > 0 && dinner > 0);
            Assert.Equal("0011111", classAdd.SuiteMenuClassGetInfo(lunch).DayStr);

            SuiteMenu sm = new SuiteMenu();
            int mealA = sm.SuiteMenuTableAdd(Meal(lunch, "套餐A13"));
            int mealB = sm.SuiteMenuTableAdd(Meal(lunch, "套餐B13"));
            Assert.True(mealA > 0 && mealB > 0);
            Assert.True(new SM.SuiteMenuTableAdd().isTableNameExist(data.RestB, 0, "套餐A13") > 0);
            // A second meal named 套餐A13 in the same shop is refused with 0.
            Assert.Equal(0, sm.SuiteMenuTableAdd(Meal(lunch, "套餐A13")));
            Assert.Equal("1", new SM.SuiteMenuManage().TableManage(mealB, 3));

            SM.SuiteMenuConfigAdd configAdd = new SM.SuiteMenuConfigAdd();
            // An empty configuration name gives "数据错误" and nothing is added.
            Assert.Equal("数据错误", configAdd.Add(data.RestB, 0, mealA, "", "25", 0, 0, 0, 0));
            int config = int.Parse(configAdd.Add(data.RestB, 0, mealA, "标准份13", "25", 0, 0, 0, 0));
            Assert.True(config > 0);

            Assert.True(int.Parse(new SM.SuiteMenuElementManage().SuiteMenuElementAdd(data.RestB, 0, "红烧肉13", 1, 50, "")) > 0);
            // The element's id is taken from the shop's element list by its name.
            int element = sm.SuiteMenuElementGet(data.RestB, 1, 0, 0).Single(e => e.Name == "红烧肉13").ID;
            Assert.True(new SM.SuiteMenuContentManage().ContentAdd(0, data.RestB, config, 1, element) > 0);
            // ListTxt is text holding the configuration's name, its element and its price written
            // with two decimals ("25.00").
            string configs = new SM.SuiteMenuManage().SMConfigGetListTxt(data.RestB, lunch, mealA).ListTxt;
            Assert.Contains("标准份13", configs);
            Assert.Contains("红烧肉13", configs);
            Assert.Contains("25.00", configs);

            SM.SuiteMenuTable2Class toClass = new SM.SuiteMenuTable2Class();
            // Files mealA under the dinner class as well; dinner then lists that one meal and no
            // other.
            Assert.True(int.Parse(toClass.SuiteMenuListAdd(dinner, mealA.ToString())) > 0);
            Assert.Equal(new[] { "套餐A13" }, toClass.SuiteMenuTableGet(data.RestB, dinner).Select(m => m.Name).ToArray());

            // This meal keeps lunch's class but overrides Meal's DeliverDay of 127 with 4: the
            // listing for day 4 includes it and the one for day 2 does not.
            SuiteMenuTableInfo wednesday = Meal(lunch, "周三套餐13");
            wednesday.DeliverDay = 4;
            Assert.True(sm.SuiteMenuTableAdd(wednesday) > 0);
            SM.SuiteMenuContentManage content = new SM.SuiteMenuContentManage();
            Assert.DoesNotContain("周三套餐13", content.SuiteMenuTableGet(data.RestB, lunch, 2).Select(m => m.Name));
            Assert.Contains("周三套餐13", content.SuiteMenuTableGet(data.RestB, lunch, 4).Select(m => m.Name));
        }

        /// <summary>The rows the guestbook list template shows the member for a shop; a refused
        /// member's response ends before the list is bound.</summary>
        private static int ListComments(int restId, HttpCookie member)
        {
            // auditing=-2 and restID are in the query string, as the guestbook manage page asks
            // for the template.
            SiteFixture.Request("http://127.0.0.1/Rest/Manage/ShopCommentsManageTemplate.aspx?auditing=-2&restID=" + restId, member);
            // Marks the context as in its cancellable period, so a Response.End inside Page_Load
            // aborts the thread there, as in a live request, instead of letting the method run on.
            typeof(HttpContext).GetMethod("BeginTimeoutPossible", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(HttpContext.Current, null);
            ShopCommentsManageTemplate template = WithControls(new ShopCommentsManageTemplate());
            try
            {
                // Page_Load is private, so it is found and invoked by reflection with the template
                // as the sender.
                typeof(ShopCommentsManageTemplate).GetMethod("Page_Load", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(template, new object[] { template, EventArgs.Empty });
            }
            catch (ThreadAbortException)
            {
                // Cancels the pending abort; without it the ThreadAbortException would be raised
                // again at the end of the catch and end the test.
                Thread.ResetAbort();
            }
            // A refused member's Page_Load stopped before the repeater was bound, so it has no
            // items.
            return ((Repeater)Field(template, "rptComments")).Items.Count;
        }

        /// <summary>The control on a page of the current request, its child controls new and empty.</summary>
        private static T WithControls<T>(T control) where T : UserControl
        {
            // Each private control field declared on T gets a new, empty instance in place of the
            // one the page markup would create, so code that uses those fields finds them set.
            foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
                if (typeof(Control).IsAssignableFrom(f.FieldType)) f.SetValue(control, Activator.CreateInstance(f.FieldType));
            // SetContext is not public; it binds the new Page to the request made by
            // SiteFixture.Request, so the control's Request and Response are that request's.
            control.Page = new Page();
            typeof(Page).GetMethod("SetContext", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control.Page, new object[] { HttpContext.Current });
            return control;
        }

        private static object Field(object control, string name)
        {
            // Reads a private instance field by name; a wrong name makes GetField return null and
            // the call throw.
            return control.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(control);
        }

        /// <summary>
        /// Every meal built here belongs to RestB.
        /// </summary>
        private SuiteMenuTableInfo Meal(int classId, string name)
        {
            SuiteMenuTableInfo info = new SuiteMenuTableInfo();
            info.RestID = data.RestB;
            info.ClassID = classId;
            info.Name = name;
            info.MainNote = "米饭、两荤一素";
            info.Calorie = info.Pabulum = info.Taste = info.PhotoAddr = "";
            info.DeliverDay = 127;
            return info;
        }

        /// <summary>The bulletins of one class list that a manage page shows for a shop.</summary>
        private static DataTable Bulletins(int restId, int classId)
        {
            RestBulletinInfo info = new RestBulletinInfo();
            info.RestId = restId;
            info.ClassID = classId;
            // With these State, IsDelete and IsOverdue values the list still returns an
            // announcement after it is deleted, with isDelete 1, as O8's last check shows.
            info.State = -100;
            info.IsDelete = "-100";
            info.IsOverdue = -1;
            return new RestBulletin().Get(info, 10, 1, null, null).Data;
        }

        // O8: an announcement needs a title; two are published and scroll in the simple top bar,
        // one is taken off and deleted; a member who manages no shop can't change them.
        [Fact]
        public void O8_Announcements()
        {
            SiteFixture.Request("http://127.0.0.1/Rest/Manage/RestBulletinAdd.aspx?restID=" + data.RestA, data.Owner);
            RestBulletinAdd add = new RestBulletinAdd();
            // A title of only a space is refused before anything is saved.
            Assert.Equal("标题不能为空", add.Add(data.RestA, 0, " ", 2, "周末满减", "2026-12-01", "2027-01-31"));
            Assert.Equal("0", add.Add(data.RestA, 0, "周末满减13", 2, "周末订餐满50减10。", "2026-12-01", "2027-01-31"));
            Assert.Equal("0", add.Add(data.RestA, 0, "新品上市13", 2, "本周推出麻婆豆腐。", "2026-12-01", "2027-01-31"));
            // Announcements are listed under class 2, the class passed to Add.
            DataTable list = Bulletins(data.RestA, 2);
            Assert.Equal(2, list.Rows.Count);
            int id = IdOf(list, "title", "周末满减13");

            // the simple top bar scrolls the shop's published announcements
            SiteFixture.Request("http://127.0.0.1/Shop/SimpleOrder.aspx?restId=" + data.RestA);
            // The top bar control, its labels filled as its markup would fill them: shop id, a
            // count of 3, a title length of 20 and 7 new days.
            Controls_Shop_SimpleTop top = WithControls(new Controls_Shop_SimpleTop());
            ((Label)Field(top, "lblRestID")).Text = data.RestA.ToString();
            ((Label)Field(top, "Limit")).Text = "3";
            ((Label)Field(top, "titleLimit")).Text = "20";
            ((HtmlInputHidden)Field(top, "hidNewDays")).Value = "7";
            // GetTopBulletin is private; it writes the announcements into TopNotice's InnerHtml,
            // which the next line searches.
            typeof(Controls_Shop_SimpleTop).GetMethod("GetTopBulletin", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(top, null);
            Assert.Contains("新品上市13", ((HtmlGenericControl)Field(top, "TopNotice")).InnerHtml);

            SiteFixture.Request("http://127.0.0.1/Rest/Manage/RestBulletinManage.aspx?restId=" + data.RestA, data.Other);
            Assert.Equal("你没有管理权限", new RestBulletinManage().Delete(id));

            SiteFixture.Request("http://127.0.0.1/Rest/Manage/RestBulletinManage.aspx?restId=" + data.RestA, data.Owner);
            RestBulletinManage manage = new RestBulletinManage();
            // UpdateState returns "1" and the announcement's State reads back as 0.
            Assert.Equal("1", manage.UpdateState(id, 0));
            Assert.Equal(0, new RestBulletin().GetInfo(id).State);
            Assert.Equal("1", manage.Delete(id));
            // The deleted announcement is still found, marked isDelete 1, so Delete marks the row
            // rather than removing it.
            Assert.Equal(1, Convert.ToInt32(Bulletins(data.RestA, 2).Rows.Cast<DataRow>().Single(r => Convert.ToInt32(r["id"]) == id)["isDelete"]));
        }

        // O9: news is filed under class 4 whatever the page sends, and can be deleted.
        [Fact]
        public void O9_News()
        {
            SiteFixture.Request("http://127.0.0.1/Rest/Manage/RestNewsAdd.aspx?restID=" + data.RestA, data.Owner);
            RestNewsAdd add = new RestNewsAdd();
            // Content of only a space is refused.
            Assert.Equal("内容不能为空", add.Add(data.RestA, 0, "开业大吉13", 0, " ", "", ""));
            // The page sends class 0, yet the news is found in the class 4 list below.
            Assert.Equal("0", add.Add(data.RestA, 0, "开业大吉13", 0, "今日开业，全场八折。", "", ""));
            Assert.Equal("0", add.Add(data.RestA, 0, "春节营业13", 0, "春节照常营业。", "", ""));
            DataTable news = Bulletins(data.RestA, 4);
            Assert.Equal(2, news.Rows.Count);
            Assert.Equal("1", new RestNewsManage().Delete(IdOf(news, "title", "开业大吉13")));
        }

        // O10: job postings are filed under class 5 and can be taken off.
        [Fact]
        public void O10_JobPostings()
        {
            SiteFixture.Request("http://127.0.0.1/Rest/Manage/RestRecruitmentAdd.aspx?restID=" + data.RestA, data.Owner);
            RestRecruitmentAdd add = new RestRecruitmentAdd();
            Assert.Equal("标题不能为空", add.Add(data.RestA, 0, "", 0, "招聘厨师两名。", "", ""));
            // The page sends class 0, yet the posting is found in the class 5 list below.
            Assert.Equal("0", add.Add(data.RestA, 0, "诚聘厨师13", 0, "招聘厨师两名。", "", ""));
            Assert.Equal("0", add.Add(data.RestA, 0, "诚聘送餐员13", 0, "招聘送餐员三名。", "", ""));
            DataTable jobs = Bulletins(data.RestA, 5);
            Assert.Equal(2, jobs.Rows.Count);
            int id = IdOf(jobs, "title", "诚聘厨师13");
            Assert.Equal("1", new RestRecruitmentManage().UpdateState(id, 0));
            Assert.Equal(0, new RestBulletin().GetInfo(id).State);
        }

        // O11: the owner adds two guestbook entries (a title is needed), lists them, approves and
        // answers one, voids and deletes the other; a wrong audit value, another shop's id, a
        // member's listing and a visitor who is not logged in are refused.
        [Fact]
        public void O11_Guestbook()
        {
            SiteFixture.Request("http://127.0.0.1/Rest/Manage/ShopCommentsAdd.aspx?restID=" + data.RestA, data.Owner);
            ShopCommentsAdd add = new ShopCommentsAdd();
            // The time text in the form the add page passes on.
            string now = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            // An empty title is refused; success here returns "1", where the bulletin pages return
            // "0".
            Assert.Equal("请填写标题", add.Add(data.RestA, 0, "", 5, 0, 3, 0, 0, "", "", "", "味道好", now));
            Assert.Equal("1", add.Add(data.RestA, 0, "水煮鱼好吃13", 9, 0, 3, 0, 0, "水煮鱼", "", "", "分量足，味道正。", now));
            Assert.Equal("1", add.Add(data.RestA, 0, "送餐慢13", 2, 0, 1, 0, 0, "", "", "", "等了一个小时。", now));
            ShopCommentsInfo query = new ShopCommentsInfo();
            query.ShopId = data.RestA;
            query.Auditing = -2;
            DataTable list = new ShopComments().GetTable(query, 10, 1, 1).Data;
            Assert.Equal(2, list.Rows.Count);
            int good = IdOf(list, "title", "水煮鱼好吃13"), slow = IdOf(list, "title", "送餐慢13");
            // The entry added with 9 in the score position reads back with KPoint 5.
            Assert.Equal(5, Convert.ToInt32(list.Rows.Cast<DataRow>().Single(r => Convert.ToInt32(r["Id"]) == good)["KPoint"]));
            Assert.Equal(2, ListComments(data.RestA, data.Owner));
            // The other member's listing is cut short before binding, so no rows show.
            Assert.Equal(0, ListComments(data.RestA, data.Other));

            SiteFixture.Request("http://127.0.0.1/Rest/Manage/ShopCommentsManage.aspx?restID=" + data.RestA, data.Owner);
            ShopCommentsManage manage = new ShopCommentsManage();
            // An audit value of 2 is refused; 1 approves and -1 voids in the lines below.
            Assert.Equal("审核参数错误", manage.Auditing(good, data.RestA, 2));
            Assert.Equal("1", manage.Auditing(good, data.RestA, 1));
            Assert.Equal("1", manage.ReplySave(good, "谢谢惠顾13"));
            Assert.Equal("1", manage.Auditing(slow, data.RestA, -1));
            // The same query, now for auditing 1, finds only the approved entry, with its reply.
            query.Auditing = 1;
            DataRow approved = new ShopComments().GetTable(query, 10, 1, 1).Data.Rows.Cast<DataRow>().Single();
            Assert.Equal(good, Convert.ToInt32(approved["Id"]));
            Assert.Equal("谢谢惠顾13", approved["reply"]);

            // The owner manages RestB too, but the entry belongs to RestA, so passing RestB's id
            // is refused.
            Assert.Equal("您没有管理权限", manage.Delete(slow, data.RestB));
            Assert.Equal("1", manage.Delete(slow, data.RestA));
            // A request with no cookie, as from a visitor who is not logged in.
            SiteFixture.Request("http://127.0.0.1/Rest/Manage/ShopCommentsManage.aspx?restID=" + data.RestA);
            Assert.Equal("请您先登陆", new ShopCommentsManage().Delete(good, data.RestA));
        }
    }
}
