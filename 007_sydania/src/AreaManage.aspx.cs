/*
 * Lists buildings and residential areas for admins as paged HTML built on the server. AjaxPro
 * methods let client script reload the list, rename an area, change its state and fill the
 * province-to-zone filters. The first request renders page 1 unfiltered; later pages and filters
 * come back through GetBuildingList. Each rendered row holds JavaScript links to updateName,
 * updateAddress, upPhoto and updateState; renames and state changes call back into UpdateName and
 * UpdateState.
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
using LicenceHelper = MelriRixDecrypt.LicenceHelper;
using System.Data.SqlClient;
using sydania.Utility;
using sydania.DataProviders;
using AjaxPro;
using Address = sydania.BLL.Address;

public partial class adminweb_Building_AreaManage : System.Web.UI.Page
{
    Address ad = new Address();
    sydania.BLL.admin.AdminUser au = new sydania.BLL.admin.AdminUser();
    /// <summary>
    /// Set only on the first GET, from the first page's paging info; Ajax calls return the same
    /// counts inside AddressInfoList.AreaPageInfo.
    /// </summary>
    public int TotalPage;
    public int TotalCount;
    public int CurrPage = 1;
    protected void Page_Load(object sender, EventArgs e)
    {
        Utility.RegisterTypeForAjax(typeof(adminweb_Building_AreaManage));
        if (!Page.IsPostBack)
        {
            // No province, city, region or zone filter (0), state '1', empty name, page size 6,
            // page index 1.
            AddressInfoList info = GetBuildingList(0, 0, 0, 0, "1", "", 6,  1);
            divList.InnerHtml = info.HtmlStr;
            TotalPage = info.AreaPageInfo.TotalPage;
            TotalCount = info.AreaPageInfo.TotalCount;
        }
    }

    /// <summary>
    /// 获取楼宇小区列表
    /// </summary>
    [AjaxMethod]
    public AddressInfoList GetBuildingList(int provinceId, int cityId, int regionID, int zoneId, string state1, string areaName, int pageSize, int pageIndex)
    {
        AddressInfo info = new AddressInfo();
        info.ProvinceId = provinceId;
        info.CityId = cityId;
        info.RegionId = regionID;
        info.ZoneId = zoneId;
        info.AreaState = state1;
        info.AreaName = areaName.Trim();
        // Type is fixed at '1' for every query made here.
        info.Type = "1";
        info.PageIndex = pageIndex;
        info.PageSize = pageSize;
        AddressInfoList list = ad.GetAddressInfoList(info);
        string result = "";
        string stateName = "";
        string revertState = "";
        int limtArea = LicenceHelper.PermissionsSettings.AllowAreaCount(LicenceHelper.Module.AreaSystem);
        if (list != null)
        {
            int len = list.AreaAddressInfoList.Count;
            string bg = "";
            if (len > 0)
            {
                int photoId1 = 0;
                // Each area becomes its own three-row table: a photo cell spanning all rows, name
                // with state, a location line, then the action links.
                for (int i = 0; i < len; i++)
                {
                    // Even rows (0, 2, 4 and so on) get the grey background; odd rows get none.
                    if (i % 2 == 0)
                    {
                        bg = "#f5f5f5";
                    }
                    else
                    {
                        bg = "";
                    }
                    // State '1' shows open with a close action, '0' shows closed with an open
                    // action, and any other value shows not activated with an activate action.
                    if (list.AreaAddressInfoList[i].AreaState == "1")
                    {
                        stateName = "已开放";
                        revertState = "关闭";
                    }
                    else if (list.AreaAddressInfoList[i].AreaState == "0")
                    {
                        stateName = "已关闭";
                        revertState = "开放";
                    }
                    else
                    {
                        stateName = "未激活";
                        revertState = "激活";
                    }
                    // A zero or negative photo id becomes 0, which GetFilePath maps to the default
                    // picture.
                    if (list.AreaAddressInfoList[i].PhotoID > 0)
                    {
                        photoId1 = list.AreaAddressInfoList[i].PhotoID;
                    }
                    else
                    {
                        photoId1 = 0;

                    }
                    int areaID = list.AreaAddressInfoList[i].AreaId;
                    // Name and address are HTML-encoded before they go into the markup.
                    string areaName1 = Global.HtmlEncode(list.AreaAddressInfoList[i].AreaName);
                    string areaAddress = Global.HtmlEncode(list.AreaAddressInfoList[i].AreaAddress);
                    result += "<table style='border:1px solid #ccc;width:100%;background:" + bg + "'>";
                    result += "<tr><td  style='border-right:1px solid #ccc; width:81px; height:81px;'rowSpan='3'><img src='" + GetFilePath(photoId1) + "'  id='imageBuild' width='80' height='80' alt='' onload='javascript:DrawImage(this,80,80)'/></td><td><span style='color:Red; font-size:14px;'>" + areaName1 + "</span><span style='color:#3DA229'>[" + stateName + "]</span></td></tr>";
                    result += "<tr><td>" + list.AreaAddressInfoList[i].RegionName + "," + list.AreaAddressInfoList[i].ZoneName + "," + areaAddress + "</td></tr>";
                    // The name handed to updateName is layered: the already HTML-encoded name is
                    // JavaScript-string-encoded, HTML-encoded again, and '%' becomes '%25', so the
                    // client's HTMLDeCode can restore it. AreaState is written unquoted into the
                    // updateState call.
                    result += "<tr ><td style='border-top:1px solid #ccc;'><a href='javascript:updateName(" + areaID + "," + list.AreaAddressInfoList[i].ZoneId + ",HTMLDeCode(\"" + Global.HtmlEncode(HttpUtility.JavaScriptStringEncode(areaName1)).Replace("%", "%25") + "\"));'>更名</a>&nbsp;<a  href='javascript:updateAddress(" + areaID + ")'>修改地址</a>&nbsp;<a href='javascript:upPhoto(" + areaID + ")'>上传图片</a>&nbsp;<a href='javascript:updateState(" + areaID + "," + list.AreaAddressInfoList[i].AreaState + ")'>"+ revertState +"</a></td></tr>";
                    result += "</table>";
                    result += "<br/>";
                }

            }
            else
            {
                result = "<span>没有您所需的楼宇/小区信息</span>";
            }

        }
        else
        {
            // A null result is replaced by an empty list, so HtmlStr can always be set and
            // returned.
            list = new AddressInfoList();
            result = "<span>没有您所需的楼宇/小区信息</span>";
        }
        list.HtmlStr = result;
        return list;
    }

    /// <summary>
    ///楼宇更名
    /// </summary>
    [AjaxMethod]
    public int UpdateName(int areaId,int zoneId, string newName)
    {
        AddressInfo info = new AddressInfo();
        info.AreaId = areaId;
        info.ZoneId = zoneId;
        info.AreaName = newName;
       // The business layer's result is passed straight back to the client.
       return ad.UpdateBuildingName(info);
    }

    /// <summary>
    /// 修改楼宇的状态
    /// </summary>   
    [AjaxMethod]
    public int UpdateState(int areaId, string state)
    {
        AddressInfo info = new AddressInfo();
        info.AreaId = areaId;
        info.AreaState = state;     
        return ad.UpdateBuildingState(info);
    }        
 
    /// <param name="id">图片ID</param>
    /// <returns>路径</returns>
    public string GetFilePath(int id)
    {
        // Id 0 maps to the fixed default building picture; any other id is resolved through
        // UserUploadFile.GetFilePath.
        if (id == 0) return "/upload/system/BuildingPic.jpg";
        sydania.DataProviders.UserUploadFile upFile = new sydania.DataProviders.UserUploadFile();
        return upFile.GetFilePath(id);
    }
    /// <summary>
    /// These four loaders match the ones in AreaAppend and supply the filter lists to client
    /// script.
    /// </summary>
    [AjaxMethod]
    public DataTable ddlProvinceDatabind()
    {
        Address ad = new Address();

        return ad.GetProvinceTable();

    }
    [AjaxMethod]
    public DataTable cityLoad(int provinceID)
    {
        Address ad = new Address();
        AddressInfo user = new AddressInfo();
        user.ProvinceId = provinceID;
        return ad.GetCityTable(user);
    }
    [AjaxMethod]
    public DataTable regionLoad(int cityID)
    {

        Address ad = new Address();
        AddressInfo user = new AddressInfo();
        user.CityId = cityID;
        return ad.GetRegionTable(user);
    }
    [AjaxMethod]
    public DataTable zoneLoad(int regionID)
    {
        Address ad = new Address();
        AddressInfo user = new AddressInfo();
        user.RegionId = regionID;
        return ad.GetZoneTable(user);
    }
}
