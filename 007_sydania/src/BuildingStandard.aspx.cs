/*
 * Backs a building standardisation page whose work runs through AjaxPro calls from client script.
 * Page_Load checks the permission and registers the type. The Ajax methods provide cascading
 * province, city, region and zone lookups, a paged building search, a ParentID update and a list
 * of standard buildings. The search and update methods write their arguments into the shared info
 * field before passing it to Address. AreaStandSelect sets only the location fields, so any AreaId
 * or ParentID already on info in the same page instance goes along with it.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using AjaxPro;
using sydania.BLL;
using sydania.BLL.admin;
using sydania.Model;
using sydania.Utility;

public partial class adminweb_Building_BuildingStandard : System.Web.UI.Page
{
    private AdminUser au = new AdminUser();
    private Address address = new Address();
    /// <summary>
    /// Shared request object that the search and update methods fill in before each Address call.
    /// </summary>
    private AddressInfo info = new AddressInfo();

    protected void Page_Load(object sender, EventArgs e)
    {
        // Passes the permission name to AdminUser.Authority on every page request.
        au.Authority("楼宇标准化管理");
        Utility.RegisterTypeForAjax(typeof(adminweb_Building_BuildingStandard));
    }
    #region 默认绑定,指定条件绑定

    /// <summary>
    /// Each lookup builds its own Address and filter object, so it does not touch the shared info
    /// field.
    /// </summary>
    [AjaxMethod]
    public DataTable ddlProvinceDatabind() 
    {
        Address myItem = new Address();
        return myItem.GetProvinceTable();
    }

    [AjaxMethod]
    public DataTable cityLoad(int provinceID) 
    {
        Address myItem = new Address();
        AddressInfo info = new AddressInfo();
        info.ProvinceId = provinceID;
        return myItem.GetCityTable(info);
    }

    [AjaxMethod]
    public DataTable regionLoad(int cityID) 
    {
        Address myItem = new Address();
        AddressInfo info = new AddressInfo();
        info.CityId = cityID;
        return myItem.GetRegionTable(info);
    }

    [AjaxMethod]
    public DataTable zoneLoad(int regionID)
    {
        Address myItem = new Address();
        AddressInfo info = new AddressInfo();
        info.RegionId = regionID;
        return myItem.GetZoneTable(info);
    }
    #endregion


    /// <summary>
    /// 查询所有的楼宇
    /// </summary>
    /// <param name="ID"></param>
    /// <param name="parentID"></param>
    /// <param name="provinceID"></param>
    /// <param name="cityID"></param>
    /// <param name="regionID"></param>
    /// <param name="zoneID"></param>
    /// <param name="keyWord"></param>
    /// <param name="startTime"></param>
    /// <param name="endTime"></param>
    /// <param name="pageSize"></param>
    /// <param name="currPage"></param>
    /// <param name="stand"></param>
    /// <returns></returns>
    [AjaxMethod]
    public DataTableData AreaParentIDSelect(int ID, int parentID, int provinceID, int cityID, int regionID, int zoneID, string keyWord, string startTime, string endTime, int pageSize, int currPage,int stand)
    {
        // All six ids are copied into info, then paging (pageSize, currPage), the keyword and time
        // range, and the stand flag are passed straight through.
        info.AreaId = ID;
        info.ParentID = parentID;
        info.ProvinceId = provinceID;
        info.CityId = cityID;
        info.RegionId = regionID;
        info.ZoneId = zoneID;
        
        return address.AreaParentIDSelect(info, keyWord, startTime, endTime, pageSize, currPage, stand);
    }
    /// <summary>
    /// 修改楼宇的标准化属性
    /// </summary>
    /// <param name="id"></param>
    /// <param name="parentID"></param>
    /// <returns></returns>
    [AjaxMethod(HttpSessionStateRequirement.Read)]
    public int AreaParentIDUpdate(int id, int parentID)
    {
        // The check is repeated here because Ajax calls are separate requests and the Page_Load
        // check does not guard them.
        au.Authority("楼宇标准化管理");
        info.AreaId = id;
        info.ParentID = parentID;
        // Returns the int result of Address.AreaParentIDUpdate to the client script unchanged.
        return address.AreaParentIDUpdate(info);
            
    }

    /// <summary>
    /// 查询所有标准的楼宇
    /// </summary>
    /// <param name="provinceID"></param>
    /// <param name="cityID"></param>
    /// <param name="regionID"></param>
    /// <param name="zoneID"></param>
    /// <param name="keyWord"></param>
    /// <param name="startTime"></param>
    /// <param name="endTime"></param>
    /// <returns></returns>
    [AjaxMethod]
    public DataTable AreaStandSelect(int provinceID, int cityID, int regionID, int zoneID, string keyWord, string startTime, string endTime)
    {
        // Only location fields are set here. ID, ParentID and paging are not used in this query.
        info.ProvinceId = provinceID;
        info.CityId = cityID;
        info.RegionId = regionID;
        info.ZoneId = zoneID;
        
        return address.AreaStandSelect(info, keyWord, startTime, endTime);
    }
    
}
