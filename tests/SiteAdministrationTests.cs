using System;
using System.Data;
using System.IO;
using System.Globalization;
using System.Reflection;
using System.Threading;
using System.Web;
using System.Web.Hosting;
using System.Web.UI.WebControls;
using sydania.BLL;
using sydania.BLL.admin;
using sydania.Model;
using Xunit;

namespace sydania.Tests
{
    /// <summary>
    /// Site administration (S1-S6, S12, S13): licence status and record text, licence
    /// key, template, backup and restore, members, the building directory and region lists,
    /// building standardisation and orders per building, through the classes the site's pages and
    /// AJAX calls use (BLL -> DataProviders -> SQL stand-in -> MariaDB), on data of the test's own.
    /// </summary>
    [Collection("Site")]
    public class SiteAdministrationTests
    {
        private readonly SiteFixture site;
        private static Data data;
        private static readonly object gate = new object();

        public SiteAdministrationTests(SiteFixture site)
        {
            this.site = site;
            lock (gate)
            {
                if (data == null) data = new Data();
            }
        }

        /// <summary>
        /// Province 浙江16 / city 杭州16 / region 西湖16 with zones 文三16 and 黄龙16, made on the
        /// region pages' classes; two members; the site owner's login cookie.
        /// </summary>
        private sealed class Data
        {
            public int ProvinceId, CityId, RegionId, ZoneA, ZoneB, MemberA, MemberB;
            public HttpCookie Admin, Member;

            public Data()
            {
                HttpContext.Current = null;
                Regional regional = new Regional();
                Province province = new Province();
                province.Name = "浙江16";
                Assert.Equal(1, regional.ProvinceAdd(province));
                ProvinceId = IdOf(regional.ProvinceSelect(0), p => p.Name == "浙江16", p => p.Id);
                City city = new City();
                city.Cityname = "杭州16";
                city.ProvinceID = ProvinceId;
                Assert.Equal(1, regional.CityAdd(city));
                CityId = IdOf(regional.CitySelect(ProvinceId), c => c.Cityname == "杭州16", c => c.CityId);
                Region region = new Region();
                region.RegionName = "西湖16";
                region.CityID = CityId;
                region.ProvinceID = ProvinceId;
                Assert.Equal(1, regional.RegionAdd(region));
                RegionId = IdOf(regional.RegionSelect(ProvinceId, CityId), r => r.RegionName == "西湖16", r => r.RegionId);
                ZoneA = AddZone(regional, "文三16");
                ZoneB = AddZone(regional, "黄龙16");

                MemberA = AddUser("s6a@example.com", "会员16甲");
                MemberB = AddUser("s6b@example.com", "会员16乙");
                Admin = SiteFixture.Login(SiteFixture.AdminEmail, SiteFixture.AdminPassword);
                Member = SiteFixture.Login("s6a@example.com", "secret16");
            }

            private int AddZone(Regional regional, string name)
            {
                Zone zone = new Zone();
                zone.ZoneName = name;
                zone.RegionId = RegionId;
                zone.CityID = CityId;
                zone.ProvinceID = ProvinceId;
                Assert.Equal(1, regional.ZoneAdd(zone));
                return IdOf(regional.ZoneSelect(ProvinceId, CityId, RegionId), z => z.ZoneName == name, z => z.ZoneId);
            }

            private static int AddUser(string email, string nickName) { return SiteFixture.AddUser(email, nickName, "secret16", "0"); }

            private static int IdOf<T>(System.Collections.Generic.IList<T> list, Func<T, bool> match, Func<T, int> id)
            {
                foreach (T t in list)
                    if (match(t)) return id(t);
                throw new Exception("not found");
            }
        }

        /// <summary>Runs code in the culture the site's requests get (web.config globalization).</summary>
        private static void InSiteCulture(Action action)
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("zh-CN");
            try
            {
                action();
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        /// <summary>A page's control field or handler, as ASP.NET sets and calls them.</summary>
        private static void Set(object page, string field, object control)
        {
            page.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(page, control);
        }

        private static void Call(object page, string method)
        {
            page.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(page, new object[] { page, EventArgs.Empty });
        }

        /// <summary>A page's Page_Load for the member's request, ended by the page or not (an
        /// ended response stops the page, as in the server's request).</summary>
        private static void Load(System.Web.UI.Page page, string url, HttpCookie member)
        {
            SiteFixture.Request(url, member);
            typeof(HttpContext).GetMethod("BeginTimeoutPossible", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(HttpContext.Current, null);
            typeof(System.Web.UI.Page).GetMethod("SetContext", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, new object[] { HttpContext.Current });
            try
            {
                Call(page, "Page_Load");
            }
            catch (ThreadAbortException)
            {
                Thread.ResetAbort();
            }
        }

        /// <summary>Adds a standard building through the directory's add form (AreaAppend).</summary>
        private static int AddStandard(int zoneId, string name, string state)
        {
            AddressInfo info = new AddressInfo();
            info.ProvinceId = data.ProvinceId;
            info.CityId = data.CityId;
            info.RegionId = data.RegionId;
            info.ZoneId = zoneId;
            info.AreaName = name;
            info.AreaAddress = name + "1号";
            info.AreaLabel = "";
            info.AreaState = state;
            Assert.Equal(0, new Address().CheckAreaName(info));
            Assert.Equal(1, new Address().UpdateBuildingAddress(info));
            return AreaId(name);
        }

        private static int AreaId(string name)
        {
            AddressInfo find = new AddressInfo();
            find.AreaName = name;
            find.AreaState = "-1";
            foreach (AddressInfo a in new Address().GetAddressInfoList(find).AreaAddressInfoList)
                if (a.AreaName == name) return a.AreaId;
            throw new Exception(name + " not found");
        }

        // S1: with the licence server refusing, every module shows as unlicensed and the building
        // limit as 0; the record text is refused when empty, then saved and read back.
        [Fact]
        public void S1_InfoShowsLicenceStatusAndKeepsTheRecordText()
        {
            SiteFixture.Request("http://127.0.0.1/Rest/System/Info.aspx", data.Admin);
            Rest_System_Info page = new Rest_System_Info();
            Label msg = new Label();
            TextBox record = new TextBox();
            Set(page, "lblMsg", msg);
            Set(page, "txtRecord", record);
            Directory.CreateDirectory(Path.GetDirectoryName(page.filepath));
            Call(page, "Page_Load");
            Assert.Contains(">0</span>个", page.AreaStr);
            foreach (string module in new[] { page.PrintStr, page.MemberStr, page.ShopTemplateStr, page.StatisticsStr })
                Assert.Contains("未授权", module);

            Call(page, "Button1_Click");
            Assert.Contains("请填写备案信息", msg.Text);
            record.Text = "浙ICP备16000001号";
            Call(page, "Button1_Click");
            Assert.Contains("修改成功", msg.Text);
            record.Text = "";
            Call(page, "Button2_Click");
            Assert.Equal("浙ICP备16000001号", record.Text);
            File.Delete(page.filepath);
        }

        // S2: a key is asked for, and any key is refused by the licence server, so no licence file
        // is written and the page stays.
        [Fact]
        public void S2_RegisterRefusesEmptyAndWrongKeys()
        {
            SiteFixture.Request("http://127.0.0.1/Rest/System/Register.aspx", data.Admin);
            Rest_System_Register page = new Rest_System_Register();
            TextBox key = new TextBox();
            Label msg = new Label();
            Set(page, "txtLicense", key);
            Set(page, "lblicense", msg);
            Call(page, "Button1_Click");
            Assert.Equal("请输入许可证号！", msg.Text);
            key.Text = "SYD-1600-0001";
            Call(page, "Button1_Click");
            Assert.Equal("许可证号错误！", msg.Text);
        }

        // S3: the template page's AJAX method stores the chosen template, and without the
        // ShopTemplate licence the shop pages keep rendering with "default".
        [Fact]
        public void S3_TemplateIsStoredButTheGateKeepsDefault()
        {
            SiteFixture.Request("http://127.0.0.1/Rest/System/Template.aspx", data.Admin);
            Rest_System_Template page = new Rest_System_Template();
            Assert.Equal(1, page.editTemplate("spring16"));
            Assert.Equal("spring16", new Template().GetTemplate().FileName);
            Assert.Equal("default", new GarnoLix.ValidateHelper().getTemplate());
            Assert.Equal(1, page.editTemplate("default"));
            Assert.Equal("default", new Template().GetTemplate().FileName);
        }

        // S4: the backup writes every table as a script: a delete, then one insert per row.
        [Fact]
        public void S4_BackupWritesTheTablesAsAScript()
        {
            SiteFixture.Request("http://127.0.0.1/Rest/System/BackupDatabase.aspx", data.Admin);
            Directory.CreateDirectory(HttpContext.Current.Server.MapPath("/App_Data/Backup/"));
            string file = null;
            InSiteCulture(() => file = new SystemSQL().WriteFile());
            try
            {
                string script = File.ReadAllText(file);
                Assert.Contains("delete from tbl_user", script);
                Assert.Contains("insert into [tbl_user]", script);
                Assert.Contains("'s6a@example.com'", script);
                Assert.Contains("insert into [tbl_zone]", script);
                // A member who never logged in has no last login time, written as NULL.
                Assert.Contains("NULL", Array.Find(script.Split('\n'), l => l.Contains("'s6b@example.com'")));
            }
            finally
            {
                File.Delete(file);
            }
        }

        // S5: the provinces' part of a backup taken before a change puts them back when restored
        // (the part as the backup wrote it: delete, identity on, one insert per row, identity off).
        [Fact]
        public void S5_RestoreBringsBackTheBackedUpRows()
        {
            SiteFixture.Request("http://127.0.0.1/Rest/System/BackupDatabase.aspx", data.Admin);
            Directory.CreateDirectory(HttpContext.Current.Server.MapPath("/App_Data/Backup/"));
            SystemSQL sql = new SystemSQL();
            string file = null;
            InSiteCulture(() => file = sql.WriteFile());
            string script = File.ReadAllText(file);
            // The restore page's delete command: a member's is refused, a path outside the backup
            // folder is taken as a backup's name, and the owner deletes the backup by its path.
            string outside = Path.GetTempFileName();
            string delete = "http://127.0.0.1/Rest/System/Ajax/AjaxDataBase.aspx?cmd=Deletefile&filePath=";
            Load(new Rest_System_Ajax_AjaxDataBase(), delete + HttpUtility.UrlEncode(outside), data.Admin);
            Assert.True(File.Exists(outside));
            File.Delete(outside);
            Load(new Rest_System_Ajax_AjaxDataBase(), delete + HttpUtility.UrlEncode(file), data.Member);
            Assert.True(File.Exists(file));
            Load(new Rest_System_Ajax_AjaxDataBase(), delete + HttpUtility.UrlEncode(file), data.Admin);
            Assert.False(File.Exists(file));
            int start = script.IndexOf("delete from tbl_province");
            string off = "SET IDENTITY_INSERT [tbl_province] OFF";
            string provinces = script.Substring(start, script.IndexOf(off, start) + off.Length - start);
            Assert.Contains("'浙江16'", provinces);

            Province province = new Province();
            province.Name = "备份后16";
            Assert.Equal(1, new Regional().ProvinceAdd(province));
            Assert.True(sql.Revertfile(provinces));
            Assert.Equal(0, Convert.ToInt32(site.Query("SELECT COUNT(*) FROM tbl_province WHERE name = '备份后16'").Rows[0][0]));
            Assert.Equal(data.ProvinceId, Convert.ToInt32(site.Query("SELECT id FROM tbl_province WHERE name = '浙江16'").Rows[0][0]));
        }

        // S6: the member page resets a member's password (the member then logs in with it),
        // refuses to delete the owner's own account and deletes another member from the list.
        [Fact]
        public void S6_MembersArePasswordResetAndDeleted()
        {
            SiteFixture.Request("http://127.0.0.1/Rest/Member/RestManage_Member.aspx", data.Admin);
            Rest_Member_RestManage_Member page = new Rest_Member_RestManage_Member();
            Assert.Equal("1", page.ResetPassword(data.MemberA, "newpass16"));
            Assert.Equal("0", page.ResetPassword(999999, "newpass16"));
            Assert.Equal("不能删除用户本人！", page.DelUser(1));
            Assert.Equal("1", page.DelUser(data.MemberB));

            UserParam param = new UserParam();
            param.Email = "@example.com";
            param.PageSize = 10;
            param.PageIndex = 1;
            UserInfoList list = new sydania.BLL.admin.User().UserInfoGet(param);
            Assert.Contains(list.InfoList, u => u.UserId == data.MemberA.ToString());
            Assert.DoesNotContain(list.InfoList, u => u.UserId == data.MemberB.ToString());

            SiteFixture.Request("http://127.0.0.1/Member/ajax/AjaxLogin.aspx");
            Assert.True(new sydaniaUser().Login("s6a@example.com", "newpass16", false));
        }

        // S12: the directory adds standard buildings (a taken name in the same zone is refused),
        // lists them, renames one (again refusing a taken name), and closes and opens one; the
        // region lists refuse a taken name.
        [Fact]
        public void S12_BuildingDirectoryAddsListsRenamesAndOpens()
        {
            Regional regional = new Regional();
            Zone taken = new Zone();
            taken.ZoneName = "文三16";
            taken.RegionId = data.RegionId;
            Assert.Equal(-1, regional.ZoneAdd(taken));

            int one = AddStandard(data.ZoneA, "西湖一号楼16", "1");
            int two = AddStandard(data.ZoneA, "西湖二号楼16", null);
            AddressInfo again = new AddressInfo();
            again.ZoneId = data.ZoneA;
            again.AreaName = "西湖一号楼16";
            Assert.Equal(1, new Address().CheckAreaName(again));
            again.ProvinceId = data.ProvinceId;
            again.RegionId = data.RegionId;
            Assert.Equal(2, new Address().UpdateBuildingAddress(again));

            SiteFixture.Request("http://127.0.0.1/Building/AreaManage.aspx");
            adminweb_Building_AreaManage page = new adminweb_Building_AreaManage();
            AddressInfoList open = page.GetBuildingList(data.ProvinceId, 0, 0, data.ZoneA, "1", "", 6, 1);
            Assert.Equal(1, open.AreaPageInfo.TotalCount);
            Assert.Contains("西湖一号楼16", open.HtmlStr);
            AddressInfoList all = page.GetBuildingList(0, 0, data.RegionId, data.ZoneA, "-1", "16", 6, 1);
            Assert.Equal(2, all.AreaPageInfo.TotalCount);
            Assert.Contains("[已关闭]", all.HtmlStr);

            Assert.Equal(2, page.UpdateName(two, data.ZoneA, "西湖一号楼16"));
            Assert.Equal(1, page.UpdateName(two, data.ZoneA, "西湖二号大厦16"));
            Assert.Equal(1, page.UpdateState(two, "1"));
            Assert.Equal(1, page.UpdateState(one, "0"));
            AddressInfoList after = page.GetBuildingList(data.ProvinceId, 0, 0, data.ZoneA, "1", "", 6, 1);
            Assert.Equal(1, after.AreaPageInfo.TotalCount);
            Assert.Equal("西湖二号大厦16", after.AreaAddressInfoList[0].AreaName);

            // The province list is the site owner's: a member's request lists nothing.
            foreach (HttpCookie member in new[] { data.Member, data.Admin })
            {
                adminweb_ProvinceManager provinces = new adminweb_ProvinceManager();
                Label count = new Label();
                Set(provinces, "GridView1", new GridView());
                Set(provinces, "Label1", count);
                Load(provinces, "http://127.0.0.1/Building/ProvinceManager.aspx", member);
                Assert.Equal(member == data.Admin, count.Text.StartsWith("省份数共有："));
            }
        }

        // S13: an admin logs in (a wrong password is refused); a building proposed by an owner is
        // merged into a standard one, a merge into a building that is not standard is refused;
        // orders are counted per building, households and orders, with the totals.
        [Fact]
        public void S13_BuildingsAreStandardisedAndOrdersCountedPerBuilding()
        {
            site.Query("INSERT INTO tbl_SystemUser (name, password, role, state) VALUES ('builder16', '" + new sydania.Utility.mySecurity().md5("secret16") + "', 1, 0)");
            AdminUser admin = new AdminUser();
            Assert.Equal(0, admin.loginCheck("builder16", "wrong"));
            Assert.Equal(1, admin.loginCheck("builder16", "secret16"));
            Assert.True(admin.SystemUserInfoGetID("builder16", new sydania.Utility.mySecurity().md5("secret16")) > 0);

            int parent = AddStandard(data.ZoneB, "黄龙公寓16", "1");
            AddressInfo proposed = new AddressInfo();
            proposed.ProvinceId = data.ProvinceId;
            proposed.CityId = data.CityId;
            proposed.RegionId = data.RegionId;
            proposed.ZoneId = data.ZoneB;
            proposed.AreaName = "黄龙公寓二幢16";
            proposed.AreaAddress = "黄龙路2幢";
            proposed.AreaNote = "";
            proposed.AreaState = "1";
            proposed.AreaMapInfo = new AreaMapInfo();
            int child = new Address().AddInfo(proposed);
            Assert.True(child > 0, "AddInfo " + child);

            SiteFixture.Request("http://127.0.0.1/Building/BuildingStandard.aspx");
            adminweb_Building_BuildingStandard standard = new adminweb_Building_BuildingStandard();
            DataTableData loose = standard.AreaParentIDSelect(0, 0, 0, 0, 0, data.ZoneB, "", "", "", 20, 1, 0);
            Assert.Equal(1, loose.RecordCount);
            Assert.Equal(child, Convert.ToInt32(loose.Data.Rows[0]["id"]));
            Assert.Equal(0, standard.AreaParentIDUpdate(parent, child));
            Assert.Equal(1, standard.AreaParentIDUpdate(child, parent));
            Assert.Equal(0, standard.AreaParentIDSelect(0, 0, 0, 0, 0, data.ZoneB, "", "", "", 20, 1, 0).RecordCount);
            DataTable stands = standard.AreaStandSelect(0, 0, data.RegionId, data.ZoneB, "", "", "");
            Assert.Single(stands.Rows);
            Assert.Equal(parent, Convert.ToInt32(stands.Rows[0]["id"]));

            string day = DateTime.Today.ToString("yyyy-MM-dd");
            site.Query("INSERT INTO tbl_order (id, userID, restID, areaID, total, deliverDate, state) VALUES "
                + "(1616000001, " + data.MemberA + ", 0, " + parent + ", 20, '" + day + " 12:00', 1), "
                + "(1616000002, " + data.MemberA + ", 0, " + parent + ", 30, '" + day + " 12:00', 1), "
                + "(1616000003, " + data.MemberB + ", 0, " + child + ", 15, '" + day + " 12:00', 0)");
            adminweb_Building_OrdersBuildingAnalyze orders = new adminweb_Building_OrdersBuildingAnalyze();
            DataTableData list = orders.GetOrderBuildingList(0, 0, data.RegionId, data.ZoneB, 0, 0, -3, day, day, 20, 1, "orderCount desc", 2);
            Assert.Equal(2, list.RecordCount);
            Assert.Equal(parent, Convert.ToInt32(list.Data.Rows[0]["areaID"]));
            Assert.Equal(2, Convert.ToInt32(list.Data.Rows[0]["orderCount"]));
            Assert.Equal(1, Convert.ToInt32(list.Data.Rows[0]["userCount"]));
            DataRow total = orders.GetOrderBuildingTotal(0, 0, data.RegionId, data.ZoneB, 0, 1, day, day, 2);
            Assert.Equal(2, Convert.ToInt32(total["orderCount"]));
            Assert.Equal(50m, Convert.ToDecimal(total["total"]));
        }
    }
}
