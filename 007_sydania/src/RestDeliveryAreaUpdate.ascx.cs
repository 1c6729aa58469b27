/*
 * Code-behind for a user control that manages one shop's delivery areas: on first load it counts
 * the shop's delivery areas and renders page 1 of them, sorted by name, into divDeliveryArea. The
 * AjaxPro-registered methods then serve the client for the rest of the work: cascading province,
 * city, region and zone lookups; lists of areas not yet served by the shop; paged, sortable HTML
 * tables of served areas; and add, update and delete calls. Every method hands its work to the
 * DeliverArea or Address business objects held in fields.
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
using System.Collections.Generic;
using sydania.Model.Shop;
using sydania.Utility;
using sydania.Model;
using LicenceHelper = MelriRixDecrypt.LicenceHelper;
using GarnoLix;
using sydania.Web.Controls.Rest.Manage;


public partial class Controls_Rest_Manage_RestDeliveryAreaUpdate : System.Web.UI.UserControl
{
    /// <summary>
    /// Used only by GetSuggestAreaList; the lookup methods use the separate address field below.
    /// </summary>
    Address objAddress = new Address();
    sydania.BLL.Shop.DeliverArea deliver = new sydania.BLL.Shop.DeliverArea();
    /// <summary>
    /// These counters are set only in Page_Load on the first request; postbacks and Ajax calls
    /// leave them at these defaults.
    /// </summary>
    public int TotalCount = 0;
    public int CurrPage = 1;
    public int TotalPage = 0;
    public int AreaCount = 0;
    Address address = new Address();

    protected void Page_Load(object sender, EventArgs e)
    {
        sydaniaUser su = new sydaniaUser();
        // Runs on every request, postbacks included, before any shop data is read.
        su.checkLogin();

        if (!IsPostBack)
        {
            // The shop id comes from the restID query value, defaulting to 0, and is kept in the
            // hidden field, which is parsed back to int for the calls below.
            hidShopId.Value = Global.RequestInt("restID", 0).ToString();
            //绑定已有配送区域
            TotalCount = GetDeliverAreaCount(Convert.ToInt32(hidShopId.Value));
            // The initial view is page 1 of 15 rows, with no name filter and sort -1, the same
            // parameters the client passes to DeliverAreaLoad later.
            DeliverAreaListInfo List = DeliverAreaLoad(Convert.ToInt32(hidShopId.Value), "", 1, 15, -1);
            divDeliveryArea.InnerHtml = List.HtmlStr;
            TotalPage = List.PageInfo.TotalPage;

            ValidateHelper vh = new ValidateHelper();
            // Registration exposes the AjaxPro-marked methods of this control to client script.
            AjaxPro.Utility.RegisterTypeForAjax(typeof(Controls_Rest_Manage_RestDeliveryAreaUpdate));
            AreaCount = vh.Controls_Rest_Manage_RestDeliveryAreaUpdate_Page_Load<Controls_Rest_Manage_RestDeliveryAreaUpdate>();
            // TotalCount is capped at AreaCount: with 20 stored areas and an AreaCount of 15,
            // TotalCount becomes 15; with AreaCount 25 it stays 20.
            if (AreaCount <= TotalCount)
            {
                TotalCount = AreaCount;
            }
        }
    }

    [AjaxPro.AjaxMethod]
    public DataTable ddlProvinceDatabind()
    {
        return address.GetProvinceTable();
    }

    [AjaxPro.AjaxMethod]
    public DataTable cityLoad(int provinceID)
    {
        AddressInfo model = new AddressInfo();
        
        model.ProvinceId = provinceID;
        return address.GetCityTable(model);
    }

    [AjaxPro.AjaxMethod]
    public DataTable regionLoad(int cityId)
    {
        AddressInfo model = new AddressInfo();
        // A cityId of 0 returns null instead of querying, so the client has to handle a missing
        // table.
        if (cityId != 0)
        {
            model.CityId = cityId;
            return address.GetRegionTable(model);
        }
        else
            return null;
        
    }

    [AjaxPro.AjaxMethod]
    public DataTable zoneLoad(int regionID)
    {
        AddressInfo model = new AddressInfo();
        model.RegionId = regionID;
        return address.GetZoneTable(model);
    }

    [AjaxPro.AjaxMethod]
    public DataTable AreaLoad(int shopId, int regionId, int zoneId)
    {
        NotInDeliverAreaParamtersInfo queryParams = new NotInDeliverAreaParamtersInfo();
        queryParams.ShopId = shopId;
        queryParams.RegionId = regionId;
        queryParams.ZoneId = zoneId;

        // Returns the areas in the given region and zone that are not yet delivery areas of this
        // shop.
        return deliver.GetNoInShopDeliverArea(queryParams);
    }

    [AjaxPro.AjaxMethod]
    public DeliverAreaListInfo DeliverAreaLoad(int shopId, string areaName, int pageIndex, int pageSize, int sort)
    {
        string str = "";

        DeliverAreaParamtersInfo queryParams = new DeliverAreaParamtersInfo();
        queryParams.ShopId = shopId;
        queryParams.AreaName = areaName;
        queryParams.PageIndex = pageIndex;
        queryParams.PageSize = pageSize;
        queryParams.sortType = sort;
        // The licence allowance for the AreaSystem module travels with the query, so GetList
        // receives it alongside the paging values.
        queryParams.AllowAreaCount = LicenceHelper.PermissionsSettings.AllowAreaCount(LicenceHelper.Module.AreaSystem);

        DeliverAreaListInfo ListInfo = deliver.GetList(queryParams);

        str = "<table class='table_info'><tr style='background-color:#E1DFE0'><th>序号</th>";

        // Sort codes are signed per column: ±1 name, ±2 delivery money, ±3 response time. In state
        // -1 the name header shows ↑ and links to Sort(1); in state 1 it shows ↓ and links to
        // Sort(-1). Columns 2 and 3 follow the same pattern from their negative states. For any
        // other value, only the number and select-all headers are written.
        if (sort == -1)
        {
            str += "<th><a class='normal' href='javascript:Sort(1)'>楼宇/小区名称↑</a></th>";
            str += "<th><a class='normal' href='javascript:Sort(2)'>起送标准</a></th><th><a class='normal' href='javascript:Sort(3)'>响应时间</a></th>";
        }

        else if(sort == 1)
        {
            str += "<th><a class='normal' href='javascript:Sort(-1)'>楼宇/小区名称↓</a></th>";
            str += "<th><a class='normal' href='javascript:Sort(2)'>起送标准</a></th><th><a class='normal' href='javascript:Sort(3)'>响应时间</a></th>";
        }

        else if (sort == -2)
        {
            str += "<th><a class='normal' href='javascript:Sort(1)'>楼宇/小区名称</a></th>";
            str += "<th><a class='normal' href='javascript:Sort(2)'>起送标准↑</a></th>";
            str += "<th><a class='normal' href='javascript:Sort(3)'>响应时间</a></th>";
        }

        else if (sort == 2)
        {
            str += "<th><a class='normal' href='javascript:Sort(1)'>楼宇/小区名称</a></th>";
            str += "<th><a class='normal' href='javascript:Sort(-2)'>起送标准↓</a></th>";
            str += "<th><a class='normal' href='javascript:Sort(3)'>响应时间</a></th>";
        }

        else if (sort == -3)
        {
            str += "<th><a class='normal' href='javascript:Sort(1)'>楼宇/小区名称</a></th>";
            str += "<th><a class='normal' href='javascript:Sort(2)'>起送标准</a></th>";
            str += "<th><a class='normal' href='javascript:Sort(3)'>响应时间↑</a></th>";
        }

        else if (sort == 3)
        {
            str += "<th><a class='normal' href='javascript:Sort(1)'>楼宇/小区名称</a></th>";
            str += "<th><a class='normal' href='javascript:Sort(2)'>起送标准</a></th>";
            str += "<th><a class='normal' href='javascript:Sort(-3)'>响应时间↓</a></th>";
        }

        str += "<th><input id='cbxAll' type='checkbox' name=all class='no' onclick='alls()'> 全选</th></tr>";


        string AreaName = "";

        // Row numbers run from i + 1 within the returned page, so they restart at 1 on each page.
        for (int i = 0; i < ListInfo.Items.Count; i++)
        {
            AreaName = Global.HtmlEncode(ListInfo.Items[i].AreaName);
            // Rows alternate colours: indexes 0, 2, … are white and 1, 3, … are grey.
            if (i % 2 != 0)
            {
                str += "<tr style='background-color:#F5F5F5'>";
            }
            else
            {
                str += "<tr style='background-color:#fff'>";
            }

            str += "<td>" + (i + 1) + "</td>";

            str += "<td>" + AreaName + "</td><td>" + ListInfo.Items[i].DeliveryMoney + "元</td><td>" + ListInfo.Items[i].ResponseTime + "分钟</td>";

            // Each checkbox carries the area Id as its value, and a hidden input with id "hd" plus
            // that Id holds the encoded name, so script can map a checked Id back to its name.
            str += "<td><input type='checkbox' value=" + ListInfo.Items[i].Id.ToString() + " name=item class='no'><input type=hidden id=hd" + ListInfo.Items[i].Id + " value=\"" + AreaName + "\"></td></tr>";
        }
        str += "</table>";

        ListInfo.HtmlStr = str;

        return ListInfo;
    }

    [AjaxPro.AjaxMethod]
    public int GetAllowDeliverAreaCount(int shopId, int allowAreaCount)
    {
        return deliver.DeliverAreaTotalCount(shopId, allowAreaCount);
    }

    [AjaxPro.AjaxMethod]
    public int GetDeliverAreaCount(int shopId)
    {
        return deliver.DeliverAreaTotalCount(shopId);
    }

    [AjaxPro.AjaxMethod]
    public int DeliverAreaAdd(int shopId, string areaIdArr, int responseTime, int deliverMoney)
    {
         // AreaIdArr is passed as a single string, so one call can cover several areas that share
         // the same response time and delivery money.
         DeliverAreaInfo deliverModel = new DeliverAreaInfo();
        deliverModel.ShopId = shopId;
        deliverModel.AreaIdArr = areaIdArr;
        deliverModel.ResponseTime = responseTime;
        deliverModel.DeliveryMoney = deliverMoney;

        return deliver.DeliverAreaAdd(deliverModel);
    }

    [AjaxPro.AjaxMethod]
    public int DeliverAreaUpdate(string id, int responseTime, int deliverMoney)
    {
        DeliverAreaInfo deliverModel = new DeliverAreaInfo();
        // The update builds a model with strId set, but no ShopId or AreaIdArr, and passes it to
        // the same DeliverAreaAdd business call as the add path.
        deliverModel.strId = id;
        deliverModel.ResponseTime = responseTime;
        deliverModel.DeliveryMoney = deliverMoney;

        return deliver.DeliverAreaAdd(deliverModel);
    }

    [AjaxPro.AjaxMethod]
    public int DeliverAreaDelete(string id)
    {
        // The id is passed through as a string, unparsed.
        return deliver.DeliverAreaDelete(id);
    }

    [AjaxPro.AjaxMethod]
    public string GetAreaList(int provinceId, int cityId, int shopId, int regionId, int zoneId,string areaName)
    {
        NotInDeliverAreaParamtersInfo queryParams = new NotInDeliverAreaParamtersInfo();
        queryParams.ShopId = shopId;
        queryParams.RegionId = regionId;
        queryParams.ZoneId = zoneId;
        queryParams.AreaName = areaName;
        queryParams.ProvinceId = provinceId;
        queryParams.CityId = cityId;

        // The same not-yet-served lookup as AreaLoad, narrowed further by province, city and area
        // name.
        DataTable dt = deliver.GetNoInShopDeliverArea(queryParams);

        string ddlList = "";
        string AreaName = "";
        // This returns ready-made markup for an 18-row multi-select with id ddlAreaList. Option
        // values are the raw Id column and option text is the HTML-encoded Name column.
        ddlList = "<select size=\"18\" style=\"width: 145px;\" multiple=\"multiple\"" +
            " id=\"ddlAreaList\">";
        foreach (DataRow dr in dt.Rows)
        {
            AreaName = Global.HtmlEncode(dr["Name"].ToString());
            ddlList += "<option value='" + dr["Id"].ToString() + "'>" + AreaName + "</option>";
        }
        ddlList += "</select>";

        return ddlList;
    }

    /// <summary>
    /// 输入关键字获取标准区域
    /// </summary>
    /// <param name="ProvinceId">省Id</param>
    /// <param name="CityId">市Id</param>
    /// <param name="RegionId">区Id</param>
    /// <param name="Name">区域名称</param>
    /// <param name="Letter">区域字母索引</param>
    /// <param name="PageIndex">页码</param>
    /// <param name="PageSize">页容量</param>
    [AjaxPro.AjaxMethod]
    public StandardAreaListInfo GetSuggestAreaList(int ProvinceId, int CityId, int RegionId, string Name, string Letter, int PageIndex, int PageSize)
    {
        // The licence allowance is added to the query here as well, so suggestions are built with
        // the same area limit as DeliverAreaLoad.
        StandardAreaParamInfo Params = new StandardAreaParamInfo();
        Params.ProvinceId = ProvinceId;
        Params.CityId = CityId;
        Params.RegionId = RegionId;
        Params.Name = Name;
        Params.Letter = Letter;
        Params.PageIndex = PageIndex;
        Params.PageSize = PageSize;
        Params.AllowAreaCount = LicenceHelper.PermissionsSettings.AllowAreaCount(LicenceHelper.Module.AreaSystem);

        return objAddress.GetStandardAreaList(Params);
    }

   

   
}
