/*
 * Builds the form for adding or editing a building area and saves it through an Ajax call. On
 * first load Page_Load checks login, sends the request to the modify or add page depending on
 * whether an areaId is in the query string, reads optional preselections and calls DataLoad.
 * DataLoad fills the province, city, region and zone lists strictly in that order, because each
 * child list is loaded from its parent's selected value. When the hidden ID is above zero, the
 * current user's stored entry replaces those selections. Add is called from client script, checks
 * the fields and returns either a message or "1".
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using sydania.BLL;
using sydania.Model;
using sydania.Utility;
using AjaxPro;

namespace sydania.Web.Controls.Rest.Manage
{
    public partial class AreaAdd : System.Web.UI.UserControl
    {
        SydaniaClass dc = new SydaniaClass();
        sydaniaUser du = new sydaniaUser();
        /// <summary>
        /// These preselections are read in Page_Load and used only by DataLoad within the same
        /// request.
        /// </summary>
        int privince = 0;
        int city = 0;
        int region = 0;
        int zone = 0;
        int buildingClass = 0;
        protected void Page_Load(object sender, EventArgs e)
        {
            AjaxPro.Utility.RegisterTypeForAjax(typeof(sydania.Web.App_Code.Address));
            AjaxPro.Utility.RegisterTypeForAjax(typeof(AreaAdd));
            if (!IsPostBack)
            {
                sydania.BLL.Rest rest = new sydania.BLL.Rest();
                SydaniaClass dc = new SydaniaClass();
                du.checkLogin();
                if (Request.QueryString["areaId"] != null)
                {
                    // An areaId means editing, so a request that reached another page is
                    // redirected to the modify page; Response.Redirect ends the request by
                    // default, so the lines below run only on the matching page.
                    if (!Request.Path.Equals("/Rest/Manage/AreaModify.aspx"))
                    {
                        Response.Redirect("/Rest/Manage/AreaModify.aspx?areaID="+Request.QueryString["areaID"]);
                    }
                    // hidID carries the entry ID into DataLoad and to the page's script; DataLoad
                    // treats any value above 0 as an edit.
                    hidID.Value = Global.RequestInt("areaID");
                }
                else
                {
                    if (!Request.Path.Equals("/Rest/Manage/AreaAdd.aspx"))
                    {
                        Response.Redirect("/Rest/Manage/AreaAdd.aspx");
                    }
                }
                // -1 is passed as the fallback, and DataLoad treats any negative value as "no
                // preselection" and then uses its own defaults.
                privince = Global.RequestInt("privince", -1);
                city = Global.RequestInt("city", -1);
                region = Global.RequestInt("region", -1);
                zone = Global.RequestInt("zone", -1);
                buildingClass = Global.RequestInt("buildingClass", -1);
                DataLoad();
            }
        }
        private void DataLoad()
        {
            string userID = "";
            userID = du.getUserID().ToString(); ;
            // Each list must be bound and set before its child is loaded, because cityLoad reads
            // ddlProvince.SelectedValue, regionLoad reads ddlCity and zoneLoad reads ddlRegion.
            // Region and zone have no default here, so without a query value they stay on the "0"
            // placeholder.
            ddlProvinceDatabind();
            if (privince >= 0)
                dc.setDdlByValue(ddlProvince, privince.ToString());
            else
                dc.setDdlByValue(ddlProvince, "6");
            cityLoad();
            if (city >= 0)
                dc.setDdlByValue(ddlCity, city.ToString());
            else
                dc.setDdlByValue(ddlCity, "6");
            regionLoad();
            if (region >= 0)
                dc.setDdlByValue(ddlRegion, region.ToString());
            zoneLoad();
            if (zone >= 0)
                dc.setDdlByValue(ddlZone, zone.ToString());
            BuildingClassBind();
            if (buildingClass >= 0)
                dc.setDdlByValue(ddlBuildingClass, buildingClass.ToString());
            else
                dc.setDdlByValue(ddlBuildingClass, "3");
            // An empty hidden ID becomes "0", which marks a new entry and keeps the int.Parse
            // below from failing.
            if (hidID.Value == "") hidID.Value = "0";
            // The lists call these client functions by name when the user changes a selection.
            ddlProvince.Attributes.Add("onchange", "provinceChanged(this)");
            ddlCity.Attributes.Add("onchange", "cityChanged(this)");
            ddlRegion.Attributes.Add("onchange", "regionChanged(this)");
            ddlZone.Attributes.Add("onchange", "zoneChanged(this)");
            // The text boxes mirror the selected IDs so the page's script can read them.
            tbProvinceValue.Text = ddlProvince.SelectedValue;
            tbCityValue.Text = ddlCity.SelectedValue;
            tbRegionValue.Text = ddlRegion.SelectedValue;
            tbZoneValue.Text = ddlZone.SelectedValue;
            if (int.Parse(hidID.Value) > 0)
            {
                Address adblal = new Address();
                AddressInfo info = new AddressInfo();
                // Returns null when the entry does not belong to the current user; the form is
                // then left as a new entry.
                info = adblal.GetAreaInfo(int.Parse(hidID.Value), du.getUserID());
                // A null result resets the form to a new entry, keeping the selections made above.
                if (info == null)
                {
                    hidID.Value = "0";
                    return;
                }
                hidID.Value = info.AreaId.ToString();
                tbName.Text = dc.replaceBadStr(info.AreaName);
                // The cascade is rebuilt from the stored IDs in the same parent-first order, and
                // the mirror boxes are refreshed afterwards so they match the stored values.
                ddlProvinceDatabind();
                dc.setDdlByValue(ddlProvince, info.ProvinceId.ToString());
                cityLoad();
                dc.setDdlByValue(ddlCity, info.CityId.ToString());
                regionLoad();
                dc.setDdlByValue(ddlRegion, info.RegionId.ToString());
                zoneLoad();
                dc.setDdlByValue(ddlZone, info.ZoneId.ToString());
                tbProvinceValue.Text = ddlProvince.SelectedValue;
                tbCityValue.Text = ddlCity.SelectedValue;
                tbRegionValue.Text = ddlRegion.SelectedValue;
                tbZoneValue.Text = ddlZone.SelectedValue;
                BuildingClassBind();
                dc.setDdlByValue(ddlBuildingClass, info.AreaClassId.ToString());
                tbAddress.Text = dc.replaceBadStr(info.AreaAddress);
                tbNote.Text = dc.replaceBadStr(info.AreaNote);
                if (info.AreaMapInfo != null)
                    tbMapInfo.Text = info.AreaMapInfo.ToString();
            }
        }
        private void ddlProvinceDatabind()
        {
            Address adblal = new Address();
            ddlProvince.DataSource = adblal.GetProvinceTable();
            ddlProvince.DataValueField = "id";
            ddlProvince.DataTextField = "name";
            ddlProvince.DataBind();
            // The "0" placeholder goes in after DataBind, so it stays at the top; Add rejects 0 as
            // "not chosen".
            ddlProvince.Items.Insert(0, new ListItem("省", "0"));
        }
        /**
         * 加载城市
         */
        public void cityLoad()
        {
            // If the province list is empty or its selection is 0, nothing is bound and the city
            // list holds only the placeholder. For example, province 0 leaves city at "0", so
            // regionLoad and zoneLoad bind nothing either. A non-numeric selected value would make
            // int.Parse throw.
            if (ddlProvince.Items.Count > 0)
            {
                if (int.Parse(ddlProvince.SelectedValue) > 0)
                {
                    Address adblal = new Address();
                    AddressInfo info = new AddressInfo();
                    info.ProvinceId = int.Parse(ddlProvince.SelectedValue);
                    ddlCity.DataSource = adblal.GetCityTable(info);
                    ddlCity.DataTextField = "name";
                    ddlCity.DataValueField = "id";
                    ddlCity.DataBind();
                }
            }
            ddlCity.Items.Insert(0, new ListItem("城市", "0"));
        }
        /**
         * 加载区域
         */
        public void regionLoad()
        {
            // Same rule as cityLoad: a city selection of 0 leaves the region list with only its
            // placeholder.
            if (ddlCity.Items.Count > 0)
            {
                if (int.Parse(ddlCity.SelectedValue) > 0)
                {
                    Address adblal = new Address();
                    AddressInfo info = new AddressInfo();
                    info.CityId = int.Parse(ddlCity.SelectedValue);
                    ddlRegion.DataSource = adblal.GetRegionTable(info);
                    ddlRegion.DataTextField = "name";
                    ddlRegion.DataValueField = "id";
                    ddlRegion.DataBind();
                }
            }                
            ddlRegion.Items.Insert(0, new ListItem("地区", "0"));
        }
        /**
         * 加载片区
         */
        public void zoneLoad()
        {
            // A region selection of 0 leaves the zone list with only its placeholder.
            if(ddlRegion.Items.Count > 0)
            {
                if (int.Parse(ddlRegion.SelectedValue) > 0)
                {
                    Address adblal = new Address();
                    AddressInfo info = new AddressInfo();
                    info.RegionId = int.Parse(ddlRegion.SelectedValue);
                    ddlZone.DataSource = adblal.GetZoneTable(info);
                    ddlZone.DataTextField = "name";
                    ddlZone.DataValueField = "id";
                    ddlZone.DataBind();
                }
            }
            ddlZone.Items.Insert(0, new ListItem("片区", "0"));
        }
        /*加载物业类型
         */
        public void BuildingClassBind()
        {
            // No placeholder is inserted here, so the first class is selected unless DataLoad sets
            // one.
            BuildingClass adblal = new BuildingClass();
            DataTable dt = adblal.GetTable();
            ddlBuildingClass.DataSource = dt;
            ddlBuildingClass.DataTextField = "name";
            ddlBuildingClass.DataValueField = "id";
            ddlBuildingClass.DataBind();
        }
        /// <summary>
        /// Exposed to client script through AjaxPro. It makes its own user object and checks login
        /// itself. The checks run in order and the first failure returns its message; AreaClassId
        /// and AreaId are passed on without any check.
        /// </summary>
        [AjaxMethod]
        public string Add(int AreaId, string AreaName, int ProvinceId, int CityId, int RegionId, int ZoneId, int AreaClassId, string AreaAddress, string AreaNote, string MapInfoTxt)
        {
            sydaniaUser du = new sydaniaUser();
            //验证用户是否登录
            if (du.IsLogin() <= 0)
                return "请您先登录！";
            //数据合法性验证
            else if (AreaName.Trim().Length == 0)
                return "请填写建筑物名称！";
            else if (ProvinceId == 0)
                return "请选择省！";
            else if (CityId == 0)
                return "请选择城市！";
            else if (RegionId == 0)
                return "请选择地区！";
            else if (ZoneId == 0)
                return "请选择片区！";
            else if (AreaAddress.Trim().Length == 0)
                return "请填写地址！";
            else
            {
                AreaMapInfo maptmo = new AreaMapInfo();
                // Map text must be "city|x|y": for example "A|120|45" gives MapCity "A", MapX 120
                // and MapY 45. Any other number of parts leaves an empty AreaMapInfo, and
                // non-numeric x or y makes Convert.ToInt32 throw.
                string[] s = MapInfoTxt.Split('|');
                if (s.Length == 3)
                {
                    maptmo.MapCity = s[0];
                    maptmo.MapX = Convert.ToInt32(s[1]);
                    maptmo.MapY = Convert.ToInt32(s[2]);
                }
                AddressInfo info = new AddressInfo();
                info.AreaId = AreaId;
                info.AreaName = AreaName.Trim();
                info.UserId = du.getUserID();
                info.ProvinceId = ProvinceId;
                info.CityId = CityId;
                info.RegionId = RegionId;
                info.ZoneId = ZoneId;
                info.AreaClassId = AreaClassId;
                info.AreaAddress = AreaAddress.Trim();
                info.AreaNote = AreaNote.Trim();
                info.AreaMapInfo = maptmo;
                // Every saved entry gets state "0", which the area list shows as unverified.
                info.AreaState = "0";
                Address ad = new Address();
                int res = 0;
                res = ad.AddInfo(info);
                // Only -1 is treated as failure, a name already in use; any other result returns
                // "1", which the caller reads as success.
                if (res == -1)
                {
                    return "提交失败，建筑物名称已经有人填写过了！";
                }
                else
                {
                    return "1";
                }
            }

        }
    }
}
