/*
 * Adds a new delivery address for the logged-in user, with area lookups for the address form,
 * through AjaxPro. GetAreaList fixes province and city at 6 and uses the GetStandardAreaList
 * overload with the extra true argument. GetSuggestAreaList takes province and city from the
 * caller and adds a restaurant id and an allowed area count from PermissionsSettings.
 * AppendAddress fills a UserAddressInfo for the current user and reports success only when
 * AddAddress returns 1.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using MelriRixDecrypt.LicenceHelper;

using sydania.BLL;
using sydania.Model;
using sydania.Utility;

using AjaxPro;

public class User_UserAddressAppend : System.Web.UI.Page
{
    protected HtmlInputText tbTypeName;

    protected void Page_Load(object sender, EventArgs e)
    {
        AjaxPro.Utility.RegisterTypeForAjax(typeof(User_UserAddressAppend));

        duser.checkLogin();
    }

    [AjaxPro.AjaxMethod]
    public StandardAreaListInfo GetAreaList(int RegionId, string Name, int PageIndex, int PageSize)
    {
        StandardAreaParamInfo objStandardAreaParamInfo = new StandardAreaParamInfo();
        // Province and city are fixed here, whereas GetSuggestAreaList takes them from the caller.
        objStandardAreaParamInfo.ProvinceId = 6;
        objStandardAreaParamInfo.CityId = 6;
        objStandardAreaParamInfo.RegionId = RegionId;
        objStandardAreaParamInfo.Name = Name;
        objStandardAreaParamInfo.PageIndex = PageIndex;
        objStandardAreaParamInfo.PageSize = PageSize;
        return objAddress.GetStandardAreaList(objStandardAreaParamInfo, true);
    }

    [AjaxPro.AjaxMethod]
    public bool AppendAddress(string TypeName, string ContactPerson, string ContactPhone, string ContactMobile, int AreaId, string Address)
    {
        // An IsLogin result of -1 stops the call before anything is written. Any other result goes
        // on to the insert.
        if (duser.IsLogin() == -1)
            return false;

        UserAddressInfo objUserAddressInfo = new UserAddressInfo();
        // The owner always comes from the session user, never from the client arguments.
        objUserAddressInfo.UserId = duser.getUserID();
        objUserAddressInfo.TypeName = TypeName;
        objUserAddressInfo.ContactPerson = ContactPerson;
        objUserAddressInfo.ContactPhone = ContactPhone;
        objUserAddressInfo.ContactMobile = ContactMobile;
        objUserAddressInfo.AreaId = AreaId;
        objUserAddressInfo.Address = Address;

        // Only a return value of exactly 1 counts as success. Any other count gives false.
        if (objUser.AddAddress(objUserAddressInfo) == 1)
            return true;
        else
            return false;
    }

    /// <summary>
    /// 获取区域列表（其它建议区域）
    /// </summary>
    /// <param name="ProvinceId">省ID</param>
    /// <param name="CityId">所在地区ID</param>
    /// <param name="RegionId">行政区ID</param>
    /// <param name="Name">区域名称</param>
    /// <param name="Letter">检索首字母</param>
    /// <param name="PageIndex">起始页索引</param>
    /// <param name="PageSize">每页记录数</param>
    /// <returns>区域列表</returns>
    [AjaxPro.AjaxMethod]
    public StandardAreaListInfo GetSuggestAreaList(int ProvinceId, int CityId, int RegionId, string Name, string Letter, int PageIndex, int PageSize, int restid)
    {
        StandardAreaParamInfo objStandardAreaParamInfo = new StandardAreaParamInfo();
        objStandardAreaParamInfo.ProvinceId = ProvinceId;
        objStandardAreaParamInfo.CityId = CityId;
        objStandardAreaParamInfo.RegionId = RegionId;
        objStandardAreaParamInfo.Name = Name;
        objStandardAreaParamInfo.Letter = Letter;
        objStandardAreaParamInfo.PageIndex = PageIndex;
        objStandardAreaParamInfo.PageSize = PageSize;
        objStandardAreaParamInfo.RestId = restid;
        // The area count limit is read from PermissionsSettings for the AreaSystem module on each
        // call and passed to the Address layer with the search.
        objStandardAreaParamInfo.AllowAreaCount = PermissionsSettings.AllowAreaCount(Module.AreaSystem);

        return objAddress.GetStandardAreaList(objStandardAreaParamInfo);
    }

    /// <summary>
    /// These fields are declared after the methods, but field initializers run when the page object
    /// is built, so they exist before Page_Load or any Ajax method uses them.
    /// </summary>
    private Address objAddress=new Address();
    private sydaniaUser duser = new sydaniaUser();
    private sydania.BLL.User objUser = new sydania.BLL.User();
}
