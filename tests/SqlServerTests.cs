/*
 * Runs the data providers' own SQL against a live MariaDB database and checks the rows they leave
 * behind. SqlServerDatabase is the shared fixture. It picks the connection string, writes the
 * Server.xml the providers read, and runs the setup script's batches before any test starts. Every
 * class marked with the "Database" collection receives that one instance through its constructor.
 * Each test first drops and recreates the tables it touches, then calls a provider, then reads the
 * results back with Query. Tests in one xUnit collection run one at a time, so rebuilding tables
 * that other tests share does not collide.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Text.RegularExpressions;
using sydania.DataProviders;
using sydania.DataProviders.Shop;
using sydania.Model;
using sydania.Model.Shop;
using SqlServer;
using Xunit;

namespace sydania.Tests
{
    /// <summary>
    /// The MariaDB database of the tests (SYDANIA_TEST_DB, or sydania_test on 127.0.0.1), the
    /// Server.xml that SqlDataport reads beside the test binaries, and the pager procedure
    /// UP_GetDataList loaded from App_Data/SetupSql/Setup5.txt as the install loads it.
    /// </summary>
    public sealed class SqlServerDatabase
    {
        /// <summary>
        /// Set once in the constructor and read by Execute, by Query, and by tests that open their
        /// own connections or build a SqlDataport2.
        /// </summary>
        public readonly string ConnectionString;

        public SqlServerDatabase()
        {
            // A non-empty SYDANIA_TEST_DB overrides the local default. An unset or empty variable
            // falls back to the built-in string on 127.0.0.1.
            ConnectionString = Environment.GetEnvironmentVariable("SYDANIA_TEST_DB");
            if (string.IsNullOrEmpty(ConnectionString))
                ConnectionString = "server=127.0.0.1;User Id=sydania;pwd=sydania;database=sydania_test";

            // The file holds a DataSet with one table, Server, whose single row has
            // DefaultConnectString set to the chosen string. Any provider that reads it therefore
            // connects to the test database. It is written here so it exists before any test calls
            // a provider.
            string xmlDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "App_Data", "Xml");
            Directory.CreateDirectory(xmlDir);
            DataSet ds = new DataSet();
            DataTable dt = new DataTable("Server");
            dt.Columns.Add("DefaultConnectString");
            dt.Rows.Add(ConnectionString);
            ds.Tables.Add(dt);
            ds.WriteXml(Path.Combine(xmlDir, "Server.xml"));

            // Walks up from the test binaries one directory at a time until a parent contains
            // 007_sydania. If no ancestor has it, GetDirectoryName eventually returns null and the
            // Path.Combine in the loop condition throws, so the fixture cannot be built.
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(dir, "007_sydania")))
                dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
            string script = File.ReadAllText(Path.Combine(dir, "007_sydania", "web", "App_Data", "SetupSql", "Setup5.txt"));
            // Splits on lines holding only "go" plus optional whitespace, in any case. Multiline
            // makes ^ and $ match at each line. ExplicitCapture keeps the two unnamed groups out
            // of Split's result, so only the batches come back. For "A\ngo\nB", the pieces are
            // "A\n" and "\nB". Blank pieces are skipped and each remaining batch is trimmed and
            // run in script order.
            foreach (string sql in Regex.Split(script, @"^(\s*)go(\s*)$", RegexOptions.IgnoreCase | RegexOptions.Multiline | RegexOptions.ExplicitCapture))
                if (sql.Trim().Length > 0) Execute(sql.Trim());
        }

        /// <summary>Runs SQL through the stand-in, as the install runs Setup*.txt.</summary>
        public int Execute(string sql)
        {
            // A new connection per call, closed by the using block, so no session state carries
            // from one statement to the next. The return value is ExecuteNonQuery's affected-row
            // count.
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                conn.Open();
                return new SqlCommand(sql, conn).ExecuteNonQuery();
            }
        }

        /// <summary>
        /// The adapter opens and closes the connection itself during Fill. Only the first result
        /// set is returned; any later ones are dropped.
        /// </summary>
        public DataTable Query(string sql)
        {
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                DataSet ds = new DataSet();
                new SqlDataAdapter(sql, conn).Fill(ds);
                return ds.Tables[0];
            }
        }
    }

    /// <summary>
    /// Binds the name "Database" to the fixture, so xUnit builds one SqlServerDatabase for the
    /// whole collection instead of one per test class.
    /// </summary>
    [CollectionDefinition("Database")]
    public class DatabaseCollection : ICollectionFixture<SqlServerDatabase>
    {
    }

    // The data providers' own T-SQL (batches, paging, stored procedures) runs on MariaDB
    // through the SQL Server stand-in, on tables each test makes.
    [Collection("Database")]
    public class SqlServerTests
    {
        private readonly SqlServerDatabase db;

        public SqlServerTests(SqlServerDatabase db)
        {
            this.db = db;
        }

        /// <summary>
        /// Rebuilds every object the order batch touches, so each test starts from the same rows
        /// whatever ran before. Seed data: dishes 11 and 12 for shop 5 and dish 13 for shop 6, a
        /// counter row for shop 5, and saved address 3 in area 42.
        /// </summary>
        private void CreateOrderTables()
        {
            db.Execute("DROP VIEW IF EXISTS v_userAddress");
            db.Execute("DROP TABLE IF EXISTS tbl_orderNumber, tbl_order, tbl_runningorder, tbl_orderDetail, tbl_menuTable, tbl_rest_manager, tbl_userAddress, tbl_lastRest");
            db.Execute("CREATE TABLE tbl_orderNumber (id BIGINT AUTO_INCREMENT PRIMARY KEY, date_time DATETIME, sourceID INT)");
            // One column list serves both tables, so tbl_order and tbl_runningorder share their
            // leading columns. The running table adds orderType, Integral and OrderMode.
            string order = "id BIGINT PRIMARY KEY, userID INT, restID INT, name VARCHAR(50), phone VARCHAR(100), addressID INT, areaID INT,"
                + " total DECIMAL(10,2), DeliveryMoney DECIMAL(10,2), address VARCHAR(200), deliverDate DATETIME, deliverTime VARCHAR(50),"
                + " orderContent VARCHAR(1000), ip VARCHAR(50), note VARCHAR(500)";
            db.Execute("CREATE TABLE tbl_order (" + order + ")");
            db.Execute("CREATE TABLE tbl_runningorder (" + order + ", orderType INT, Integral INT, OrderMode INT)");
            db.Execute("CREATE TABLE tbl_orderDetail (id INT AUTO_INCREMENT PRIMARY KEY, orderID BIGINT, menuID INT, menuName VARCHAR(50), amount INT, price DECIMAL(10,2), menuSum DECIMAL(10,2))");
            db.Execute("CREATE TABLE tbl_menuTable (id INT PRIMARY KEY, restID INT, name VARCHAR(50))");
            db.Execute("CREATE TABLE tbl_rest_manager (restid INT PRIMARY KEY, waitOrder INT NOT NULL DEFAULT 0, waitOrderPre INT NOT NULL DEFAULT 0)");
            db.Execute("CREATE TABLE tbl_userAddress (id INT PRIMARY KEY, areaID INT, Address VARCHAR(200))");
            db.Execute("CREATE VIEW v_userAddress AS SELECT id, areaID, Address FROM tbl_userAddress");
            db.Execute("CREATE TABLE tbl_lastRest (userID INT, restID INT, orderID BIGINT)");
            // The procedure only records its three arguments in tbl_lastRest. The first test reads
            // that row to see what the batch passed in.
            db.Execute("CREATE OR REPLACE PROCEDURE sp_lastRest_add(IN userID INT, IN restID INT, IN orderID BIGINT)"
                + " BEGIN INSERT INTO tbl_lastRest VALUES (userID, restID, orderID); END");
            db.Execute("INSERT INTO tbl_menuTable VALUES (11, 5, N'宫保鸡丁'), (12, 5, N'米饭'), (13, 6, N'别家的菜')");
            // Only restid is given, so waitOrder and waitOrderPre both start at their default of
            // 0.
            db.Execute("INSERT INTO tbl_rest_manager (restid) VALUES (5)");
            db.Execute("INSERT INTO tbl_userAddress VALUES (3, 42, N'科技大厦 5F')");
        }

        /// <summary>
        /// Two dishes of shop 5: 10 × 2 = 20 and 5.5 × 1 = 5.5, so 25.5 in all. The free-text
        /// Address differs from saved address 3, so the test can tell which one the batch stored.
        /// The note includes an apostrophe to exercise quoting.
        /// </summary>
        private static SubmitOrderDataInfo SampleOrder()
        {
            SubmitOrderDataInfo order = new SubmitOrderDataInfo();
            OrderOtherInfo other = new OrderOtherInfo();
            other.UserID = 7;
            other.AddressID = 3;
            other.Address = "ignored, the saved address is used";
            other.Name = "张三";
            other.Phone = "010-1234";
            other.Mobile = "139";
            other.DeliverDate = DateTime.Today.AddDays(1).ToString("yyyy-MM-dd");
            other.DeliverTime = "12:00";
            other.Note = "多放辣 it's";
            other.IP = "127.0.0.1";
            other.SourceID = 1;
            other.DeliveryMoney = 2;
            order.OrderOtherInfo = other;
            order.SimpleOrderInfo.Add(new SimpleOrderSubmitInfo { RestID = 5, MenuID = 11, MenuName = "宫保鸡丁", Price = 10, Amount = 2, Discount = 1 });
            order.SimpleOrderInfo.Add(new SimpleOrderSubmitInfo { RestID = 5, MenuID = 12, MenuName = "米饭", Price = 5.5f, Amount = 1, Discount = 1 });
            return order;
        }

        [Fact]
        public void OrderSubmissionBatchWritesTheOrderAndCommits()
        {
            CreateOrderTables();

            OrderSubmitResultInfo result = new OrderSubmit().Submit(SampleOrder());

            Assert.Equal(1, result.Result);
            DataTable number = db.Query("SELECT id FROM tbl_orderNumber");
            Assert.Single(number.Rows);
            // The order id handed back must equal the auto-increment id of the single
            // tbl_orderNumber row.
            Assert.Equal(Convert.ToInt32(number.Rows[0]["id"]), result.OrderID);

            DataTable orders = db.Query("SELECT * FROM tbl_order");
            Assert.Single(orders.Rows);
            DataRow o = orders.Rows[0];
            Assert.Equal(result.OrderID, Convert.ToInt32(o["id"]));
            Assert.Equal(42, Convert.ToInt32(o["areaID"]));
            Assert.Equal("科技大厦 5F", o["address"]);
            Assert.Equal("张三", o["name"]);
            // Phone and Mobile are stored together, joined by a single space.
            Assert.Equal("010-1234 139", o["phone"]);
            // 20 + 5.5 = 25.5. The DeliveryMoney of 2 is not part of the stored total.
            Assert.Equal(25.5m, o["total"]);
            // Each dish appears as name, amount and a unit suffix. Dishes are joined by " + ", and
            // the string ends with a trailing space.
            Assert.Equal("宫保鸡丁2份 + 米饭1份 ", o["orderContent"]);
            Assert.Equal("多放辣 it's", o["note"]);
            Assert.Equal(DateTime.Today.AddDays(1), o["deliverDate"]);

            DataTable running = db.Query("SELECT orderType FROM tbl_runningorder");
            Assert.Equal(1, Convert.ToInt32(running.Rows[0]["orderType"]));

            DataTable details = db.Query("SELECT menuID, menuName, amount, menuSum FROM tbl_orderDetail ORDER BY menuID");
            Assert.Equal(2, details.Rows.Count);
            Assert.Equal("宫保鸡丁", details.Rows[0]["menuName"]);
            Assert.Equal(20m, details.Rows[0]["menuSum"]);
            Assert.Equal("米饭", details.Rows[1]["menuName"]);

            DataTable manager = db.Query("SELECT waitOrder, waitOrderPre FROM tbl_rest_manager WHERE restid = 5");
            Assert.Equal(0, manager.Rows[0]["waitOrder"]);
            Assert.Equal(1, manager.Rows[0]["waitOrderPre"]);

            DataTable last = db.Query("SELECT userID, restID, orderID FROM tbl_lastRest");
            Assert.Equal(7, last.Rows[0]["userID"]);
            Assert.Equal(5, last.Rows[0]["restID"]);
            // The cast is needed because orderID is BIGINT and comes back as Int64. Assert.Equal
            // on objects would not match a boxed Int32 against it.
            Assert.Equal((long)result.OrderID, last.Rows[0]["orderID"]);
        }

        [Fact]
        public void OrderSubmissionBatchRollsBackWhenAnEarlierStatementFails()
        {
            CreateOrderTables();
            // Dropping the detail table after setup makes the detail insert fail partway through
            // the batch.
            db.Execute("DROP TABLE tbl_orderDetail");

            // The failed detail insert sends the batch to its CATCH, which rolls back, though
            // the statements after it succeed.
            Assert.Equal(-1, new OrderSubmit().Submit(SampleOrder()).Result);

            // Even the order-number row, written before the failing insert, must be gone after the
            // rollback.
            Assert.Empty(db.Query("SELECT id FROM tbl_orderNumber").Rows);
            Assert.Empty(db.Query("SELECT id FROM tbl_order").Rows);
        }

        /// <summary>
        /// Gifts get ids 1 to 27. Ids 4 and 20 are marked deleted, leaving 25 live rows.
        /// </summary>
        private void CreateGifts()
        {
            db.Execute("DROP TABLE IF EXISTS tbl_gift");
            db.Execute("CREATE TABLE tbl_gift (id INT AUTO_INCREMENT PRIMARY KEY, name VARCHAR(50), classid INT NOT NULL DEFAULT 0,"
                + " stock INT NOT NULL DEFAULT 0, isdelete INT NOT NULL DEFAULT 0, IsShow INT NOT NULL DEFAULT 1)");
            for (int i = 1; i <= 27; i++)
                db.Execute("INSERT INTO tbl_gift (name, isdelete) VALUES ('gift " + i + "', " + (i == 4 || i == 20 ? 1 : 0) + ")");
        }

        [Fact]
        public void GetPageSqlPagesThroughUpGetDataList()
        {
            CreateGifts();
            GiftInfoParam param = new GiftInfoParam();
            param.GiftName = "";
            param.IsShow = -1;
            param.PageSize = 10;
            param.PageIndex = 2;

            DataSet ds = new AdminUser().GiftInfoSelect(param);

            Assert.Equal(2, ds.Tables.Count);
            List<int> ids = new List<int>();
            foreach (DataRow r in ds.Tables[0].Rows) ids.Add(Convert.ToInt32(r["id"]));
            // Live ids are read in descending order. Page 1 is 27 to 17 without 20; page 2 is 16
            // down to 7.
            Assert.Equal(new[] { 16, 15, 14, 13, 12, 11, 10, 9, 8, 7 }, ids);
            // The row column starts again at 1 on each page, not at 11.
            Assert.Equal(1, Convert.ToInt32(ds.Tables[0].Rows[0]["row"]));
            DataRow page = ds.Tables[1].Rows[0];
            Assert.Equal(2, page["PageIndex"]);
            Assert.Equal(10, page["PageSize"]);
            Assert.Equal(25, page["TotalCount"]);
            // 25 live rows at 10 per page: ceil(25 / 10) = 3 pages.
            Assert.Equal(3, Convert.ToInt32(page["TotalPage"]));

            // A page past the end is moved back to the last page.
            param.PageIndex = 9;
            // PageIndex 9 is past the last page, so it is clamped to 3. That page holds the last
            // five live ids: 6, 5, 3, 2, 1.
            ds = new AdminUser().GiftInfoSelect(param);
            Assert.Equal(3, ds.Tables[1].Rows[0]["PageIndex"]);
            Assert.Equal(5, ds.Tables[0].Rows.Count);
            Assert.Equal(1, Convert.ToInt32(ds.Tables[0].Rows[4]["id"]));
        }

        /// <summary>
        /// Buildings 1 to 5 are standard (id equals parentID), all in region 1, and served by shop
        /// 9 with DeliveryMoney equal to their id. Names are inserted out of order so sorting
        /// shows. Rows 6 to 8 differ as the comment below says; 6 and 7 also go to shop 9 with
        /// DeliveryMoney 0.
        /// </summary>
        private void CreateAreas()
        {
            db.Execute("DROP VIEW IF EXISTS v_Shop_DeliverArea");
            db.Execute("DROP TABLE IF EXISTS tbl_area, tbl_shop2Area, tbl_province, tbl_city, tbl_region, tbl_zone, tbl_buildingClass");
            db.Execute("CREATE TABLE tbl_area (id INT PRIMARY KEY, name VARCHAR(50), PhotoId INT NOT NULL DEFAULT 0, provinceID INT, cityID INT,"
                + " regionID INT, zoneID INT, classID INT, userID INT NOT NULL DEFAULT 0, address VARCHAR(100), note VARCHAR(100) NOT NULL DEFAULT '',"
                + " state INT NOT NULL DEFAULT 1, spy VARCHAR(50), qpy VARCHAR(100), Label VARCHAR(50) NOT NULL DEFAULT '',"
                + " isDelete INT NOT NULL DEFAULT 0, parentID INT)");
            db.Execute("CREATE TABLE tbl_shop2Area (id INT AUTO_INCREMENT PRIMARY KEY, restID INT, areaID INT, ResponseTime INT NOT NULL DEFAULT 30,"
                + " DeliveryMoney INT NOT NULL DEFAULT 0)");
            foreach (string t in new[] { "tbl_province", "tbl_city", "tbl_region", "tbl_zone", "tbl_buildingClass" })
            {
                db.Execute("CREATE TABLE " + t + " (id INT PRIMARY KEY, name VARCHAR(50))");
                // Substring(4) drops the "tbl_" prefix, so region 1 is named "region one", the
                // name asserted for RegionName.
                db.Execute("INSERT INTO " + t + " VALUES (1, '" + t.Substring(4) + " one'), (2, '" + t.Substring(4) + " two')");
            }
            string[] names = { "E座", "A座", "C座", "B座", "D座" };
            string[] spy = { "ez", "az", "cz", "bz", "dz" };
            for (int i = 0; i < names.Length; i++)
            {
                int id = i + 1;
                db.Execute("INSERT INTO tbl_area (id, name, provinceID, cityID, regionID, zoneID, classID, address, spy, qpy, parentID) VALUES ("
                    + id + ", N'" + names[i] + "', 1, 1, 1, 1, 1, N'" + names[i] + " 路', '" + spy[i] + "', '" + spy[i] + "uo', " + id + ")");
                db.Execute("INSERT INTO tbl_shop2Area (restID, areaID, DeliveryMoney) VALUES (9, " + id + ", " + id + ")");
            }
            // Left out: a deleted building, one folded into another, and one in region 2.
            db.Execute("INSERT INTO tbl_area (id, name, provinceID, cityID, regionID, zoneID, classID, address, spy, qpy, parentID, isDelete)"
                + " VALUES (6, N'F座', 1, 1, 1, 1, 1, '', 'fz', 'fzuo', 6, 1), (7, N'G座', 1, 1, 1, 1, 1, '', 'gz', 'gzuo', 1, 0),"
                + " (8, N'H座', 1, 1, 2, 2, 1, '', 'hz', 'hzuo', 8, 0)");
            db.Execute("INSERT INTO tbl_shop2Area (restID, areaID) VALUES (9, 6), (9, 7), (3, 8)");
            // The view renames columns to the names the deliver-area and address providers read,
            // joining shop links to buildings and buildings to regions.
            db.Execute("CREATE VIEW v_Shop_DeliverArea AS SELECT sa.id AS Id, sa.restID AS ShopId, a.id AS AreaId, a.name AS AreaName, a.name AS Name,"
                + " a.regionID AS RegionId, r.name AS RegionName, a.address AS Address, sa.ResponseTime, sa.DeliveryMoney, a.spy AS Spy, a.qpy AS Qpy"
                + " FROM tbl_shop2Area sa JOIN tbl_area a ON a.id = sa.areaID JOIN tbl_region r ON r.id = a.regionID");
        }

        [Fact]
        public void AddressPagingBatchReturnsThePageAndThePageInfo()
        {
            CreateAreas();
            StandardAreaParamInfo param = new StandardAreaParamInfo();
            param.RegionId = 1;
            param.AllowAreaCount = 100;
            param.PageSize = 2;
            param.PageIndex = 2;

            StandardAreaListInfo list = new Address().GetStandardAreaList(param);

            // Sorted by name, the five buildings page as A, B | C, D | E. Page 2 is therefore C
            // and D. D came from names[4], so its id is 5, and there are 3 pages.
            Assert.Equal(2, list.Items.Count);
            Assert.Equal("C座", list.Items[0].Name);
            Assert.Equal("D座", list.Items[1].Name);
            Assert.Equal(5, list.Items[1].Id);
            Assert.Equal("region one", list.Items[0].RegionName);
            Assert.Equal(2, list.PageInfo.PageIndex);
            Assert.Equal(5, list.PageInfo.TotalCount);
            Assert.Equal(3, list.PageInfo.TotalPage);

            // The name and letter filters are spliced into the dynamic SQL.
            param.PageIndex = 1;
            // Of the five buildings, only B matches "b". Only the first page is needed because a
            // single row remains.
            param.Name = "b";
            list = new Address().GetStandardAreaList(param);
            Assert.Single(list.Items);
            Assert.Equal("B座", list.Items[0].Name);
            Assert.Equal(1, list.PageInfo.TotalCount);

            param.Name = "";
            param.Letter = "d";
            list = new Address().GetStandardAreaList(param);
            Assert.Single(list.Items);
            Assert.Equal("D座", list.Items[0].Name);
        }

        [Fact]
        public void DeliverAreaBatchCountsThroughSpExecuteSql()
        {
            CreateAreas();
            DeliverAreaParamtersInfo param = new DeliverAreaParamtersInfo();
            param.ShopId = 9;
            param.sortType = 2;
            param.AllowAreaCount = 100;
            param.PageSize = 3;
            param.PageIndex = 1;

            DeliverAreaListInfo list = new DeliverArea().GetList(param);

            // Shop 9 delivers to seven buildings, five of them standard ones (id = parentID).
            Assert.Equal(7, list.PageInfo.TotalCount);
            Assert.Equal(3, list.PageInfo.TotalPage);
            Assert.Equal(3, list.Items.Count);
            Assert.Equal(new[] { 5, 4, 3 }, new[] { list.Items[0].DeliveryMoney, list.Items[1].DeliveryMoney, list.Items[2].DeliveryMoney });
            Assert.Equal(9, list.Items[0].ShopId);

            // PageSize -1 runs the whole list through EXEC (@Sql).
            param.PageSize = -1;
            // Every building name contains this character, so the filter keeps all seven. PageSize
            // -1 returns them as a single page.
            param.AreaName = "座";
            list = new DeliverArea().GetList(param);
            Assert.Equal(7, list.PageInfo.TotalCount);
            Assert.Equal(1, list.PageInfo.TotalPage);
            Assert.Equal(7, list.Items.Count);
            Assert.Equal("A座", list.Items[0].AreaName);
        }

        [Fact]
        public void StoredProcedureGivesRowsAndCountAsTwoResultSets()
        {
            // Of the three activities, only the one with isDelete = 1 is excluded, giving
            // RecordCount 2. The later postTime comes first. rateShow is the rate times 100 as
            // text: 0.5 becomes "50" and 0.25 becomes "25".
            db.Execute("DROP TABLE IF EXISTS tbl_ActivityIntegralRate");
            db.Execute("CREATE TABLE tbl_ActivityIntegralRate (id INT AUTO_INCREMENT PRIMARY KEY, name VARCHAR(50), startTime DATETIME, endTime DATETIME,"
                + " rate DOUBLE, integral DOUBLE, postTime DATETIME, isDelete INT NOT NULL DEFAULT 0)");
            db.Execute("INSERT INTO tbl_ActivityIntegralRate (name, startTime, endTime, rate, integral, postTime, isDelete) VALUES"
                + " ('spring', '2024-03-01', '2024-03-31', 0.25, 1, '2024-02-01', 0),"
                + " ('summer', '2024-06-01', '2024-06-30', 0.5, 2, '2024-05-01', 0),"
                + " ('gone', '2024-09-01', '2024-09-30', 0.2, 3, '2024-08-01', 1)");

            DataTableData data = new Spread().ActivityIntegralRateInfoSelect(10, 1);

            Assert.Equal(2, data.RecordCount);
            Assert.Equal(2, data.Data.Rows.Count);
            Assert.Equal("summer", data.Data.Rows[0]["name"]);
            Assert.Equal("50", data.Data.Rows[0]["rateShow"]);
            Assert.Equal("spring", data.Data.Rows[1]["name"]);
            Assert.Equal("25", data.Data.Rows[1]["rateShow"]);
        }

        [Fact]
        public void StoredProcedureParametersBindByNameInAnyCase()
        {
            CreateAreas();
            // Inside a MariaDB procedure, an unqualified name resolves to the parameter before the
            // column. That is why every column is qualified with "a". An id of 0 disables the id
            // filter.
            db.Execute("CREATE OR REPLACE PROCEDURE sp_getArea(IN id INT, IN userid INT, IN RegionID INT, IN state VARCHAR(10))"
                + " BEGIN"
                + " SELECT a.id, a.name FROM tbl_area a WHERE (id = 0 OR a.id = id) AND a.regionID = RegionID AND a.state = state AND a.isDelete = 0 ORDER BY a.name;"
                + " SELECT COUNT(*) FROM tbl_area a WHERE (id = 0 OR a.id = id) AND a.regionID = RegionID AND a.state = state AND a.isDelete = 0;"
                + " END");
            AddressInfo address = new AddressInfo();
            address.RegionId = 1;
            address.AreaState = "1";

            DataTableData data = new Address().GetAreaData(address, 3, 2);

            // Region 1, state 1 and not deleted leaves ids 1 to 5 and 7, so 6 rows. Building 6 is
            // deleted and building 8 is in region 2. Sorted by name they run A, B, C, D, E, G, and
            // the second page of three is D, E, G.
            Assert.Equal(6, data.RecordCount);
            Assert.Equal(3, data.Data.Rows.Count);
            Assert.Equal("D座", data.Data.Rows[0]["name"]);
            Assert.Equal("G座", data.Data.Rows[2]["name"]);

            // a parameter list passed again reaches the procedure again
            SqlParameter[] byRegion = { new SqlParameter("@id", 0), new SqlParameter("@userid", 0), new SqlParameter("@RegionID", 1), new SqlParameter("@state", "1") };
            // The same parameter array goes to two calls. The second call must still reach the
            // procedure with all four values bound.
            SqlDataport2 dp = new SqlDataport2(db.ConnectionString);
            Assert.Equal(6, dp.execSPGetDataTable("sp_getArea", byRegion).Rows.Count);
            Assert.Equal(6, dp.execSPGetDataSet("sp_getArea", byRegion).Tables[0].Rows.Count);
        }

        [Fact]
        public void InstallDatabaseCheckFindsTheDatabase()
        {
            // The install wizard's check, as SqlConTest.ExecuteMdfLdf sends it.
            string check = "use [master] \r\nif not exists (select name from master..sysdatabases where name=@DataBaseName) begin select 0 end else begin select 1 END ";
            // The database key is removed so the connection opens with no default database,
            // because the check switches to master itself. The builder's keys are
            // case-insensitive.
            DbConnectionStringBuilder cs = new DbConnectionStringBuilder();
            cs.ConnectionString = db.ConnectionString;
            string database = cs["database"].ToString();
            cs.Remove("database");
            using (SqlConnection conn = new SqlConnection(cs.ConnectionString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = conn;
                cmd.CommandText = check;
                cmd.Parameters.AddWithValue("@DataBaseName", database);
                // The unboxing cast works only if the scalar comes back as Int32 exactly.
                Assert.Equal(1, (int)cmd.ExecuteScalar());

                cmd = new SqlCommand();
                cmd.Connection = conn;
                cmd.CommandText = check;
                cmd.Parameters.AddWithValue("@DataBaseName", "no_such_database");
                Assert.Equal(0, (int)cmd.ExecuteScalar());
            }
        }
    }
}
