/*
 * Serves a client-side report of orders spread over buildings. Page_Load checks the caller's
 * authority and registers the class with AjaxPro, after which browser script calls the AjaxMethod
 * members directly. Those members fill cascading province, city, region and zone lists. They also
 * fetch the paged list and the totals from the Address business class, filtered by place, order
 * type, state and date range.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using sydania.Model;
using sydania.BLL;

public partial class adminweb_Building_OrdersBuildingAnalyze : System.Web.UI.Page
{
    /// <summary>
    /// Shared by both report methods; each sets its place ids on it before passing it to Address.
    /// </summary>
    AddressInfo addressInfo = new AddressInfo();

    protected System.Web.Profile.DefaultProfile Profile
    {
        get { return ((System.Web.Profile.DefaultProfile)(this.Context.Profile)); }
    }
    protected ASP.global_asax ApplicationInstance
    {
        get { return ((ASP.global_asax)(this.Context.ApplicationInstance)); }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        sydania.BLL.admin.AdminUser adminInfo = new sydania.BLL.admin.AdminUser();
        adminInfo.Authority("订单楼宇分布表");

         // This registration exposes the AjaxMethod members to the page's script; without it, no
         // client proxy is generated for this type.
         AjaxPro.Utility.RegisterTypeForAjax(typeof(adminweb_Building_OrdersBuildingAnalyze));
    }



    /// <summary>
    /// 得到订单楼宇信息列表
    /// </summary>
    /// <param name="type">户数：1，单量：2</param>
    [AjaxPro.AjaxMethod]
    public DataTableData GetOrderBuildingList(int provinceID, int cityID, int regionID, int zoneID,int parentID, int orderType, int orderState, string startDate, string endDate, int pageSize, int pageIndex, string sortStr, int type)
    {
        // Authority is also checked inside the method itself, so the AJAX entry point carries its
        // own check.
        new sydania.BLL.admin.AdminUser().Authority("订单楼宇分布表");
        addressInfo.ProvinceId = provinceID;
        addressInfo.CityId = cityID;
        addressInfo.RegionId = regionID;
        addressInfo.ZoneId = zoneID;
        addressInfo.ParentID = parentID;
        Address _address = new Address();
        return _address.GetOrderBuildingList(addressInfo, orderType, orderState, startDate, endDate, pageSize, pageIndex, sortStr, type);
    }


    /// <summary>
    /// 排序订单楼宇信息列表
    /// </summary>
    [AjaxPro.AjaxMethod]
    public DataView SortBuildingList(string sortStr, DataTableData dta)
    {
        DataTableData _dta = new DataTableData();
        DataView dv = dta.Data.DefaultView;
        // sortStr is a DataView sort expression, such as a column name followed by ASC or DESC; it
        // is applied to the default view of the table passed in, and that view is returned.
        dv.Sort = sortStr;
        return dv;
    }



    /// <summary>
    /// 得到订单楼宇信息汇总
    /// </summary>
    /// <param name="type">户数：1，单量：2</param>
    [AjaxPro.AjaxMethod]
    public DataRow GetOrderBuildingTotal(int provinceID, int cityID, int regionID, int zoneID, int orderType, int orderState, string startDate, string endDate, int type)
    {
        new sydania.BLL.admin.AdminUser().Authority("订单楼宇分布表");
        // Unlike GetOrderBuildingList, this assigns only the four place ids and not ParentID.
        addressInfo.ProvinceId = provinceID;
        addressInfo.CityId = cityID;
        addressInfo.RegionId = regionID;
        addressInfo.ZoneId = zoneID;
        Address _address = new Address();
        return _address.GetOrderBuildingTotal(addressInfo, orderType, orderState, startDate, endDate, type);
    }


    #region 下拉列表绑定

    [AjaxPro.AjaxMethod]
    public DataTable ddlProvinceDatabind()
    {
        Address _address = new Address();
        return _address.GetProvinceTable();         
    }


    [AjaxPro.AjaxMethod]
    public DataTable cityLoad(int provinceID)
    {
        Address _address = new Address();
        // Each loader builds a fresh AddressInfo holding only the parent level's id, so the lists
        // cascade: province to city, city to region, region to zone.
        AddressInfo _addressInfo = new AddressInfo();
        _addressInfo.ProvinceId = provinceID;      
        return _address.GetCityTable(_addressInfo);
    }

    [AjaxPro.AjaxMethod]
    public DataTable regionLoad(int cityID)
    {
        Address _address = new Address();
        AddressInfo _addressInfo = new AddressInfo();
        _addressInfo.CityId = cityID;
        return _address.GetRegionTable(_addressInfo);
    }

    [AjaxPro.AjaxMethod]
    public DataTable zoneLoad(int regionID)
    {
        Address _address = new Address();
        AddressInfo _addressInfo = new AddressInfo();
        _addressInfo.RegionId = regionID;
        return _address.GetZoneTable(_addressInfo);
    }

    #endregion
}
