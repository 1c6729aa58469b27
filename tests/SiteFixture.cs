using System;
using System.Data;
using System.IO;
using System.Reflection;
using System.Web;
using sydania.Web.App_Code;
using SqlServer;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace sydania.Tests
{
    /// <summary>
    /// A site installed as the install wizard does it: SqlConTest writes Server.xml beside the test
    /// binaries and runs App_Data/SetupSql/Setup1-5.txt in the empty database sydania_site
    /// (SYDANIA_SITE_DB names another), then sets the admin's email and password.
    /// </summary>
    public sealed class SiteFixture
    {
        public const string AdminEmail = "admin@example.com";
        public const string AdminPassword = "secret";
        public readonly string Server, DataBase, XmlPath;
        public readonly bool Installed;
        public readonly string Error;

        public SiteFixture()
        {
            UseTestSettings();
            Server = "server=127.0.0.1;User Id=sydania;pwd=sydania";
            DataBase = Environment.GetEnvironmentVariable("SYDANIA_SITE_DB") ?? "sydania_site";
            using (SqlConnection conn = new SqlConnection(Server))
            {
                conn.Open();
                new SqlCommand("DROP DATABASE IF EXISTS " + DataBase, conn).ExecuteNonQuery();
                new SqlCommand("CREATE DATABASE " + DataBase + " CHARACTER SET utf8mb4", conn).ExecuteNonQuery();
            }
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(dir, "007_sydania")))
                dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
            string setup = Path.Combine(dir, "007_sydania", "web", "App_Data", "SetupSql");
            string xmlDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "App_Data", "Xml");
            Directory.CreateDirectory(xmlDir);
            XmlPath = Path.Combine(xmlDir, "Server.xml");

            SqlConTest contest = new SqlConTest();
            contest.SetXmlServer("127.0.0.1", "sydania", "sydania", "", XmlPath);
            string[] files = new string[5];
            for (int i = 0; i < 5; i++) files[i] = Path.Combine(setup, "Setup" + (i + 1) + ".txt");
            string error;
            Installed = contest.ExecuteMdfLdf(XmlPath, files, DataBase, AdminEmail, AdminPassword, out error);
            Error = error;
        }

        /// <summary>Runs SQL on the site's database.</summary>
        public DataTable Query(string sql)
        {
            using (SqlConnection conn = new SqlConnection(Server + ";database=" + DataBase))
            {
                DataSet ds = new DataSet();
                new SqlDataAdapter(sql, conn).Fill(ds);
                return ds.Tables.Count > 0 ? ds.Tables[0] : null;
            }
        }

        /// <summary>
        /// A request to the site, as the pages get it, with the cookies given, rooted beside the
        /// test binaries (where Server.xml is).
        /// </summary>
        public static void Request(string url, params HttpCookie[] cookies)
        {
            AppDomain.CurrentDomain.SetData(".appPath", AppDomain.CurrentDomain.BaseDirectory);
            AppDomain.CurrentDomain.SetData(".appVPath", "/");
            Uri uri = new Uri(url);
            HttpContext context = new HttpContext(new System.Web.Hosting.SimpleWorkerRequest(uri.AbsolutePath.TrimStart('/'), uri.Query.TrimStart('?'), new StringWriter()));
            foreach (HttpCookie c in cookies) context.Request.Cookies.Add(c);
            HttpContext.Current = context;
            UseTestSettings();
        }

        /// <summary>A member added as the register form adds one, with the md5 password the site stores.</summary>
        public static int AddUser(string email, string nickName, string password, string sex = "1", string provinceId = "0", string cityId = "0")
        {
            sydania.Model.UserInfo user = new sydania.Model.UserInfo();
            user.Email = email;
            user.NickName = nickName;
            user.Password = new sydania.Utility.mySecurity().md5(password);
            user.Sex = sex;
            user.ProvinceID = provinceId;
            user.CityID = cityId;
            user.Ip = "127.0.0.1";
            int id = new sydania.BLL.User().addUser(user);
            Assert.True(id > 0, "addUser " + id);
            return id;
        }

        /// <summary>The member cookie the login box writes.</summary>
        public static HttpCookie Login(string email, string password)
        {
            Request("http://127.0.0.1/Member/ajax/AjaxLogin.aspx");
            sydania.BLL.sydaniaUser user = new sydania.BLL.sydaniaUser();
            Assert.True(user.Login(email, password, false), user.ErrorMessage);
            return HttpContext.Current.Response.Cookies.Get("sydaniaMember");
        }

        /// <summary>A province, city, region or zone added as the region managers add one; its id.</summary>
        public static int AddProvince(string name)
        {
            sydania.Model.Province province = new sydania.Model.Province();
            province.Name = name;
            new sydania.BLL.admin.Regional().ProvinceAdd(province);
            return IdOf(new sydania.BLL.Address().GetProvinceTable(), name);
        }

        public static int AddCity(int provinceId, string name)
        {
            sydania.Model.City city = new sydania.Model.City();
            city.Cityname = name;
            city.ProvinceID = provinceId;
            new sydania.BLL.admin.Regional().CityAdd(city);
            sydania.Model.AddressInfo ai = new sydania.Model.AddressInfo();
            ai.ProvinceId = provinceId;
            return IdOf(new sydania.BLL.Address().GetCityTable(ai), name);
        }

        public static int AddRegion(int provinceId, int cityId, string name)
        {
            sydania.Model.Region region = new sydania.Model.Region();
            region.RegionName = name;
            region.CityID = cityId;
            region.ProvinceID = provinceId;
            new sydania.BLL.admin.Regional().RegionAdd(region);
            sydania.Model.AddressInfo ai = new sydania.Model.AddressInfo();
            ai.CityId = cityId;
            return IdOf(new sydania.BLL.Address().GetRegionTable(ai), name);
        }

        public static int AddZone(int provinceId, int cityId, int regionId, string name)
        {
            sydania.Model.Zone zone = new sydania.Model.Zone();
            zone.ZoneName = name;
            zone.RegionId = regionId;
            zone.CityID = cityId;
            zone.ProvinceID = provinceId;
            new sydania.BLL.admin.Regional().ZoneAdd(zone);
            sydania.Model.AddressInfo ai = new sydania.Model.AddressInfo();
            ai.RegionId = regionId;
            return IdOf(new sydania.BLL.Address().GetZoneTable(ai), name);
        }

        /// <summary>The id of the row with that name in a list the site returns.</summary>
        public static int IdOf(DataTable table, string name)
        {
            foreach (DataRow r in table.Rows)
                if (r["name"].ToString() == name) return Convert.ToInt32(r["id"]);
            throw new Exception(name + " not found");
        }

        /// <summary>
        /// Mono's System.Web turns the app settings over to web.config lookups when it starts;
        /// outside a web host those find nothing, so the tests' own settings are put back.
        /// </summary>
        public static void UseTestSettings()
        {
            typeof(System.Configuration.ConfigurationManager).GetMethod("ChangeConfigurationSystem", BindingFlags.NonPublic | BindingFlags.Static)
                .Invoke(null, new object[] { Activator.CreateInstance(Type.GetType("System.Configuration.ClientConfigurationSystem, System.Configuration"), true) });
        }
    }

    [CollectionDefinition("Site")]
    public class SiteCollection : ICollectionFixture<SiteFixture>
    {
    }

    [Collection("Site")]
    public class InstallTests
    {
        private readonly SiteFixture site;
        public InstallTests(SiteFixture site) { this.site = site; }

        // I1: the wizard's SqlConTest makes the tables and gives the one admin row its email and
        // md5 password; Server.xml then names the database.
        [Fact]
        public void InstallCreatesSchemaAndAdmin()
        {
            Assert.True(site.Installed, site.Error);
            // The install's own member is user 1; other tests' members may already follow it.
            DataTable users = site.Query("SELECT id, email, password FROM tbl_user WHERE id = 1");
            Assert.Single(users.Rows);
            Assert.Equal(SiteFixture.AdminEmail, users.Rows[0]["email"]);
            Assert.Equal(new sydania.Utility.mySecurity().md5(SiteFixture.AdminPassword), users.Rows[0]["password"]);
            Assert.True(new SqlConTest().isInstall(site.XmlPath));
        }

        // I2: with Setup6.txt in App_Data/SetupSql, the upgrade command runs it on the site's
        // database and deletes it.
        [Fact]
        public void UpgradeRunsSetup6AndDeletesIt()
        {
            string setup6 = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "App_Data", "SetupSql", "Setup6.txt");
            Directory.CreateDirectory(Path.GetDirectoryName(setup6));
            File.WriteAllText(setup6, "CREATE TABLE tbl_upgrade_try (id INT)\r\nGO\r\n");
            SiteFixture.Request("http://127.0.0.1/Install/Ajax/AjaxInstall.aspx?cmd=Upgrade");
            new sydania.Web.Install.Ajax.AjaxInstall().ProcessRequest(HttpContext.Current);
            Assert.False(File.Exists(setup6));
            Assert.Equal(0, Convert.ToInt32(site.Query("SELECT COUNT(*) FROM tbl_upgrade_try").Rows[0][0]));
        }

        [Fact]
        public void InstallReportsMissingDatabase()
        {
            string xml = Path.Combine(Path.GetTempPath(), "sydania-install-" + Guid.NewGuid().ToString("N") + ".xml");
            SqlConTest contest = new SqlConTest();
            contest.SetXmlServer("127.0.0.1", "sydania", "sydania", "", xml);
            string error;
            Assert.False(contest.ExecuteMdfLdf(xml, new string[0], "no_such_database", "a@b.c", "x", out error));
            Assert.Contains("no_such_database", error);
            Assert.False(contest.isInstall(xml));

            // a setup script that fails leaves the site uninstalled
            string script = Path.Combine(Path.GetTempPath(), "sydania-setup-" + Guid.NewGuid().ToString("N") + ".txt");
            File.WriteAllText(script, "SELECT * FROM no_such_table\r\nGO\r\n");
            Assert.False(contest.ExecuteMdfLdf(xml, new[] { script }, site.DataBase, "a@b.c", "x", out error));
            Assert.Contains("no_such_table", error);
            Assert.False(contest.isInstall(xml));
            File.Delete(script);
            File.Delete(xml);
        }
    }
}
