using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using sydania.BLL;
using sydania.BLL.admin;
using sydania.Model;
using sydania.Model.admin;
using sydania.Model.Shop;
using Xunit;
using AreaAdd = sydania.Web.Controls.Rest.Manage.AreaAdd;
using AreaManage = sydania.Web.Controls.Rest.Manage.AreaManage;
using ChainRelation = sydania.Web.Controls.Rest.Manage.RestChainRelationManage;
using RestAdd2 = sydania.Web.Controls.Rest.Manage.RestAdd2;
using RestAdd3 = sydania.Web.Controls.Rest.Manage.RestAdd3;
using RestUpdate3 = sydania.Web.Controls.Rest.Manage.RestUpdate3;

namespace sydania.Tests
{
    /// <summary>
    /// Shop owner jobs I (O1-O5, O12-O14): the dashboard, registering and editing a
    /// restaurant, the buildings it delivers to, its business state, chain branches, proposed
    /// buildings and the display style, through the classes the pages and their AJAX calls use
    /// (BLL -> DataProviders -> SQL stand-in -> MariaDB), on shops of the test's own.
    /// </summary>
    [Collection("Site")]
    public class ShopOwnerTests
    {
        private readonly SiteFixture site;
        private static Data data;
        private static readonly object gate = new object();

        public ShopOwnerTests(SiteFixture site)
        {
            this.site = site;
            lock (gate)
            {
                if (data == null) data = new Data();
            }
        }

        /// <summary>
        /// Zone 店主片12 with the standard buildings 店主楼12甲/乙 (verified); an owner who registered the shops
        /// 店主快餐12 and 店主面馆12 there as RestAdd1-3 do, and a member who manages none.
        /// </summary>
        private sealed class Data
        {
            public int ProvinceId, CityId, RegionId, ZoneId, AreaA, AreaB, OwnerId, OtherId, RestA, RestB;
            public HttpCookie Owner, Other;

            public Data()
            {
                HttpContext.Current = null;
                ProvinceId = SiteFixture.AddProvince("店主省12");
                CityId = SiteFixture.AddCity(ProvinceId, "店主市12");
                RegionId = SiteFixture.AddRegion(ProvinceId, CityId, "店主区12");
                ZoneId = SiteFixture.AddZone(ProvinceId, CityId, RegionId, "店主片12");
                AreaA = AddArea("店主楼12甲");
                AreaB = AddArea("店主楼12乙");

                OwnerId = AddUser("owner12@example.com", "店主12");
                OtherId = AddUser("other12@example.com", "路人12");
                Owner = Login("owner12@example.com");
                Other = Login("other12@example.com");
                RestA = Register("店主快餐12");
                RestB = Register("店主面馆12");
            }

            private int AddArea(string name)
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
                int id = new Address().AddInfo(ai);
                Assert.True(id > 0, "AddInfo " + id);
                // The site owner marks it a standard building (Building/BuildingStandard), which
                // the shops' building lists offer.
                ai.AreaId = id;
                ai.ParentID = id;
                new Address().AreaParentIDUpdate(ai);
                return id;
            }

            /// <summary>A new shop as RestAdd1 saves it: basic info, two ways of serving, no chain.</summary>
            public int Register(string name)
            {
                SiteFixture.Request("http://127.0.0.1/Rest/Manage/RestAdd1.aspx", Owner);
                int id = new Rest().AddInfo(NewRest(0, name));
                Assert.True(id > 0, "AddInfo " + id);
                return id;
            }

            public RestInfo NewRest(int restId, string name)
            {
                RestInfo info = new RestInfo();
                info.RestId = restId;
                info.Name = name;
                info.UserId = OwnerId;
                info.ProvinceId = ProvinceId;
                info.CityId = CityId;
                info.RegionId = RegionId;
                info.ZoneId = ZoneId;
                info.ClassId = 1;
                info.Address = name + "店址";
                info.Phone = "010-12121212";
                info.IsDeliver = 1;
                info.IntroInfo.Mobile = "13900000012";
                info.FoodModeInfo = new List<FoodModeInfo>();
                foreach (int mode in new[] { 1, 3 })
                {
                    FoodModeInfo fm = new FoodModeInfo();
                    fm.RestId = restId;
                    fm.FoodModeId = mode;
                    info.FoodModeInfo.Add(fm);
                }
                info.RestMapInfo = new RestMapInfo();
                return info;
            }

            private static int AddUser(string email, string nickName) { return SiteFixture.AddUser(email, nickName, "secret12"); }

            private static HttpCookie Login(string email) { return SiteFixture.Login(email, "secret12"); }
        }

        // O1: the dashboard lists the owner's shops and counts their business states; a member who
        // manages no shop has none (the page then sends him to /User/Default1.aspx).
        [Fact]
        public void O1_DashboardCountsMyShops()
        {
            SiteFixture.Request("http://127.0.0.1/Rest/Manage/ServiceMain.aspx", data.Owner);
            Rest_Manage_ServiceMain page = new Rest_Manage_ServiceMain();
            DataTable shops = page.GetRestList(data.OwnerId, 0);
            Assert.Contains(shops.Rows.Cast<DataRow>(), r => Convert.ToInt32(r["restid"]) == data.RestA);
            Assert.Contains(shops.Rows.Cast<DataRow>(), r => Convert.ToInt32(r["restid"]) == data.RestB);
            temp counts = page.getNum(data.OwnerId);
            Assert.Contains("待处理订单", counts.orderStr);
            Assert.True(page.TheServceRest > 0);

            SiteFixture.Request("http://127.0.0.1/Rest/Manage/ServiceMain.aspx", data.Other);
            Rest_Manage_ServiceMain other = new Rest_Manage_ServiceMain();
            other.getNum(data.OtherId);
            Assert.Equal(0, other.TheServceRest);
            Assert.Empty(other.GetRestList(data.OtherId, 0).Rows);
        }

        /// <summary>
        /// A manage control's submit button clicked on a posted form (or another of its handlers
        /// run): the fields named take these values, the other controls are empty; the redirect
        /// or script that ends the response ends the call.
        /// </summary>
        private static void Submit(UserControl control, Dictionary<string, string> form, string handler = "btnSubmit_Click")
        {
            foreach (FieldInfo f in control.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
            {
                if (!typeof(Control).IsAssignableFrom(f.FieldType)) continue;
                Control c = (Control)Activator.CreateInstance(f.FieldType);
                string value;
                if (form.TryGetValue(f.Name, out value))
                {
                    if (c is ListControl) ((ListControl)c).Items.Add(new ListItem(value) { Selected = true });
                    else if (c is CheckBox) ((CheckBox)c).Checked = value == "1";
                    else if (c is ITextControl) ((ITextControl)c).Text = value;
                    else c.GetType().GetProperty("Value").SetValue(c, value);
                }
                f.SetValue(control, c);
            }
            control.Page = new Page();
            typeof(Page).GetMethod("SetContext", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control.Page, new object[] { HttpContext.Current });
            try
            {
                MethodInfo method = control.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic);
                method.Invoke(control, method.GetParameters().Length == 0 ? null : new object[] { control, EventArgs.Empty });
            }
            catch (TargetInvocationException e) when (e.InnerException is ThreadAbortException)
            {
                Thread.ResetAbort();
            }
        }

        /// <summary>The third step's form (RestAdd3, RestUpdate3): contacts, amounts, discount.</summary>
        private static Dictionary<string, string> OtherInfo(int restId, string email)
        {
            return new Dictionary<string, string> { { "lblID", restId.ToString() }, { "tbEmail", email },
                { "tbStallAmount", "10" }, { "tbPAmount", "2" }, { "tbBAmount", "1" }, { "tbDiscount", "0.9" } };
        }

        // O2: the wizard's three saves (RestAdd1 basic info, RestAdd2 hours and buildings, RestAdd3
        // other info) make a shop its owner manages, whose details show each save at once, and
        // RestAdd2 opens again on the saved hours; the same name in the same zone is refused.
        [Fact]
        public void O2_RegisterRestaurantInThreeSteps()
        {
            SiteFixture.Request("http://127.0.0.1/Rest/Manage/RestAdd2.aspx?restId=" + data.RestA, data.Owner);
            Rest rest = new Rest();
            Assert.Equal("店主快餐12", rest.GetInfo(data.RestA).Name);
            Submit(new RestAdd2(), new Dictionary<string, string> { { "lblID", data.RestA.ToString() }, { "tbUpdateCyc", "7" },
                { "tbDeliverTime", "11.00-13.00|" }, { "tbBusinessTime_row", "9.00-21.00|" }, { "tbRestArea", data.AreaA + "|" },
                { "ddlReserveDays", "2" }, { "rdbReserveMenuMode0", "1" }, { "tbResponseTime", "30" }, { "tbDeliverMoney", "20" },
                { "tbSenderAmount", "40" }, { "tbDeliverArea", "店主片12" }, { "tbDeliverNote", "" } });
            RestInfo saved = rest.GetInfo(data.RestA);
            Assert.Equal("30", saved.ResponseTime);
            Assert.Equal("11.00-13.00", saved.DeliverTime.Single().DeliverTimeS);
            Assert.Equal(2, saved.ReserveDays);
            RestAdd2 again = new RestAdd2();
            Submit(again, new Dictionary<string, string> { { "lblID", data.RestA.ToString() } }, "initLoad");
            Assert.Equal("9.00-21.00|", ((TextBox)typeof(RestAdd2).GetField("tbBusinessTime_row", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(again)).Text);

            SiteFixture.Request("http://127.0.0.1/Rest/Manage/RestAdd3.aspx?restId=" + data.RestA, data.Owner);
            Submit(new RestAdd3(), OtherInfo(data.RestA, "shop12@example.com"));
            saved = rest.GetInfo(data.RestA);
            Assert.Equal("shop12@example.com", saved.IntroInfo.Email);
            Assert.Equal(2, saved.FoodModeInfo.Count);
            Assert.Contains(rest.GetRestAreaByRestId(data.RestA).Rows.Cast<DataRow>(), r => Convert.ToInt32(r["id"]) == data.AreaA);
            Assert.True(rest.IsManager(data.RestA));
            Assert.False(rest.IsManager(data.RestA, data.OtherId));

            Assert.Equal(-1, rest.AddInfo(data.NewRest(0, "店主快餐12")));
        }

        // O3: RestUpdate1 saves the basic info under the shop's id and clears the cached copy, and
        // the third tab's save shows at once too; a name another shop of the zone has is refused.
        [Fact]
        public void O3_EditRestaurantProfile()
        {
            int restId = data.Register("店主茶馆12");
            SiteFixture.Request("http://127.0.0.1/Rest/Manage/RestUpdate1.aspx?restId=" + restId, data.Owner);
            Rest rest = new Rest();
            Assert.Equal("店主茶馆12", rest.GetInfo(restId).Name);
            RestInfo edit = data.NewRest(restId, "店主茶楼12");
            edit.LinkMan = "王店主";
            Assert.Equal(restId, rest.AddInfo(edit));
            rest.ClearCacheForGetInfo(restId);
            RestInfo saved = rest.GetInfo(restId);
            Assert.Equal("店主茶楼12", saved.Name);
            Assert.Equal("王店主", saved.LinkMan);

            SiteFixture.Request("http://127.0.0.1/Rest/Manage/RestUpdate3.aspx?restId=" + restId, data.Owner);
            Submit(new RestUpdate3(), OtherInfo(restId, "tea12@example.com"));
            Assert.Equal("tea12@example.com", rest.GetInfo(restId).IntroInfo.Email);

            Assert.Equal(-1, rest.AddInfo(data.NewRest(restId, "店主面馆12")));
            Assert.True(rest.isRestNameExistAjax(restId, data.ZoneId, "店主面馆12") > 0);
        }

        // O4: the delivery-area control adds buildings with fee and time, changes them and takes
        // them off; the list stays capped by the AreaSystem licence (none here).
        [Fact]
        public void O4_DeliveryBuildingsWithFeeAndTime()
        {
            SiteFixture.Request("http://127.0.0.1/Rest/Manage/RestDeliveryAreaUpdate.aspx?restId=" + data.RestB, data.Owner);
            Controls_Rest_Manage_RestDeliveryAreaUpdate control = new Controls_Rest_Manage_RestDeliveryAreaUpdate();
            Assert.Equal(2, control.AreaLoad(data.RestB, data.RegionId, data.ZoneId).Rows.Count);
            Assert.True(control.DeliverAreaAdd(data.RestB, data.AreaA + "," + data.AreaB, 25, 15) > 0);
            Assert.Equal(2, control.GetDeliverAreaCount(data.RestB));
            Assert.Empty(control.AreaLoad(data.RestB, data.RegionId, data.ZoneId).Rows);

            DataTable rows = site.Query("SELECT id, ResponseTime, DeliveryMoney FROM tbl_shop2Area WHERE restID = " + data.RestB + " ORDER BY areaID");
            string ids = rows.Rows[0]["id"] + "," + rows.Rows[1]["id"];
            Assert.True(control.DeliverAreaUpdate(ids, 40, 18) > 0);
            Assert.Equal(18, Convert.ToInt32(site.Query("SELECT DeliveryMoney FROM tbl_shop2Area WHERE id = " + rows.Rows[0]["id"]).Rows[0][0]));

            DeliverAreaListInfo list = control.DeliverAreaLoad(data.RestB, "", 1, 15, -1);
            Assert.Equal(2, list.PageInfo.TotalCount);
            Assert.Empty(list.Items);

            Assert.Equal(2, control.DeliverAreaDelete(ids));
            Assert.Equal(0, control.DeliverAreaDelete(ids));
            Assert.Equal(0, control.GetDeliverAreaCount(data.RestB));
        }

        // O5: the owner pauses a shop with a notice and a restore date and reads it back; a member
        // who does not manage the shop is refused.
        [Fact]
        public void O5_BusinessState()
        {
            SiteFixture.Request("http://127.0.0.1/Rest/Manage/RestBusinessState.aspx?state=-1", data.Owner);
            Controls_Rest_Manage_RestBusinessState control = new Controls_Rest_Manage_RestBusinessState();
            Assert.Equal("0", control.islogin());
            Assert.Equal(1, control.changshopstate("装修暂停", "2030-01-05", data.RestB, 2));
            ShopBusinessStateInfo info = control.getinfo(data.RestB);
            Assert.Equal(2, info.State);
            Assert.Equal("装修暂停", info.Content);
            Assert.Equal(new DateTime(2030, 1, 5).ToShortDateString(), info.RestroeTime);

            ShopBusinessStateInfo query = new ShopBusinessStateInfo();
            query.UserId = data.OwnerId;
            query.State = 2;
            query.ShopName = "";
            DataTableData paused = new sydania.BLL.Shop.ShopState().GetShopStateList(query, 10, 1);
            Assert.Equal(1, paused.RecordCount);

            Assert.Equal(1, control.changshopstate("", "", data.RestB, 0));
            SiteFixture.Request("http://127.0.0.1/Rest/Manage/RestBusinessState.aspx", data.Other);
            Assert.Equal(-1, new Controls_Rest_Manage_RestBusinessState().changshopstate("", "", data.RestB, 1));
        }

        // O12: the chain control links a branch to a main shop, refuses a branch that already has
        // a main shop, lists and deletes the link; a member who manages neither shop can do neither.
        [Fact]
        public void O12_ChainBranches()
        {
            int branch = data.Register("店主分店12");
            SiteFixture.Request("http://127.0.0.1/Rest/Manage/RestChainRelationManage.aspx", data.Owner);
            ChainRelation chain = new ChainRelation();
            Assert.Equal("请选择不同的总店和分店！", chain.setRelation(data.RestA, data.RestA));
            Assert.True(int.Parse(chain.setRelation(data.RestA, branch)) > 0);
            Assert.Contains("选定的分店已经存在连锁关系", chain.setRelation(data.RestB, branch));
            Assert.Contains("选定的总店已经是其他店的分店", chain.setRelation(branch, data.RestB));
            Assert.Contains(chain.getMyRelationList().Rows.Cast<DataRow>(), r => Convert.ToInt32(r["subRestID"]) == branch);
            SiteFixture.Request("http://127.0.0.1/Rest/Manage/RestChainRelationManage.aspx", data.Other);
            Assert.Equal("您没有管理权限！", new ChainRelation().setRelation(data.RestB, data.RestA));
            Assert.Equal(-1, new ChainRelation().deleteRelation(data.RestA, branch));
            SiteFixture.Request("http://127.0.0.1/Rest/Manage/RestChainRelationManage.aspx", data.Owner);
            Assert.Equal(1, chain.deleteRelation(data.RestA, branch));
            Assert.DoesNotContain(chain.getMyRelationList().Rows.Cast<DataRow>(), r => Convert.ToInt32(r["subRestID"]) == branch);
        }

        // O13: an owner proposes a building (unverified), sees it in his list, saves it again with
        // its map and deletes it; a taken name, a missing address, another member's delete and a
        // verified building are refused.
        [Fact]
        public void O13_ProposeBuildings()
        {
            SiteFixture.Request("http://127.0.0.1/Rest/Manage/AreaAdd.aspx", data.Owner);
            AreaAdd add = new AreaAdd();
            Assert.Equal("请填写地址！", add.Add(0, "店主新楼12", data.ProvinceId, data.CityId, data.RegionId, data.ZoneId, 1, " ", "", ""));
            Assert.Equal("1", add.Add(0, "店主新楼12", data.ProvinceId, data.CityId, data.RegionId, data.ZoneId, 1, "新楼路12号", "", "北京|10|20"));
            Assert.Equal("提交失败，建筑物名称已经有人填写过了！", add.Add(0, "店主新楼12", data.ProvinceId, data.CityId, data.RegionId, data.ZoneId, 1, "新楼路12号", "", ""));

            AddressInfo mine = new AddressInfo();
            mine.UserId = data.OwnerId;
            mine.AreaState = "0";
            DataTableData list = new Address().GetAreaData(mine, 10, 1);
            Assert.Equal(1, list.RecordCount);
            int areaId = Convert.ToInt32(list.Data.Rows[0]["id"]);
            Assert.Equal("新楼路12号", list.Data.Rows[0]["address"]);
            // the edit form shows the stored map as its text, and saving it unchanged keeps it
            string mapText = new Address().GetAreaInfo(areaId, data.OwnerId).AreaMapInfo.ToString();
            Assert.Equal("北京|10|20", mapText);
            Assert.Equal("1", add.Add(areaId, "店主新楼12", data.ProvinceId, data.CityId, data.RegionId, data.ZoneId, 1, "新楼路12号", "", mapText));
            Assert.Equal(mapText, new Address().GetAreaInfo(areaId, data.OwnerId).AreaMapInfo.ToString());

            SiteFixture.Request("http://127.0.0.1/Rest/Manage/AreaAdd.aspx", data.Other);
            Assert.Equal("你没有管理权限", new AreaManage().Delete(areaId));
            SiteFixture.Request("http://127.0.0.1/Rest/Manage/AreaAdd.aspx", data.Owner);
            site.Query("UPDATE tbl_area SET state = 1 WHERE id = " + areaId);
            Assert.Equal("", new AreaManage().Delete(areaId));
            site.Query("UPDATE tbl_area SET state = 0 WHERE id = " + areaId);
            Assert.Equal("1", new AreaManage().Delete(areaId));
            Assert.Equal(0, new Address().GetAreaData(mine, 10, 1).RecordCount);
        }

        // O14: the owner picks one of the site's styles for his shop, which the shop then loads;
        // a member who does not manage it is refused.
        [Fact]
        public void O14_DisplayStyle()
        {
            RestStyle styles = new RestStyle();
            RestStyleInfo style = new RestStyleInfo();
            style.Name = "店主样式12";
            style.CssPath = "/Template/default/css/Style12.css";
            style.CssHeadPath = "";
            style.Note = "样式说明12";
            style.State = 1;
            Assert.True(styles.RestStyleCollectionsAdd(style) > 0);

            SiteFixture.Request("http://127.0.0.1/Shop/Default.aspx?restID=" + data.RestA, data.Owner);
            Assert.Equal(1, new Controls_Shop_RestStyle().RestStyleUpdate(data.RestA, "店主样式12"));
            RestStyleInfo query = new RestStyleInfo();
            query.RestID = data.RestA;
            query.State = 1;
            Assert.Equal("/Template/default/css/Style12.css", styles.GetInfo(query).CssPath);

            SiteFixture.Request("http://127.0.0.1/Shop/Default.aspx?restID=" + data.RestA, data.Other);
            Assert.Equal(-3, new Controls_Shop_RestStyle().RestStyleUpdate(data.RestA, "店主样式12"));
        }
    }
}
