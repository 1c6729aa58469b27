/*
 * Edits one saved address of the logged-in user. On load, after checkLogin and only when IsLogin
 * returns 1, FillForm reads the Id from the query string, loads that address for the current user
 * and copies it into the form controls. The client then saves through SaveAddressEdit, which
 * rebuilds a UserAddressInfo and calls ModifyAddress. The area lookups work the same way as on the
 * add-address page. hdId tells the client whether a real address was loaded: it holds "0" when
 * none was.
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

/// <summary>
/// UserAddressEdit 用户编辑地址
/// </summary>
public class User_UserAddressEdit : System.Web.UI.Page
{
    /// <summary>
    /// Holds the id of the loaded address, or "0" when the query had no Id or no matching address
    /// was found.
    /// </summary>
    protected HtmlInputHidden hdId;
    /// <summary>
    /// Carries the area id of the loaded address, paired with the display text in tbArea.
    /// </summary>
    protected HtmlInputHidden hdAreaId;

    /// <summary>
    /// rdHide and rdHide2 stand for the two fixed address type names, and rdOther for a custom name
    /// typed into tbTypeName.
    /// </summary>
    protected HtmlInputRadioButton rdHide;
    protected HtmlInputRadioButton rdHide2;
    protected HtmlInputRadioButton rdOther;

    protected HtmlInputText tbTypeName;
    protected HtmlGenericControl lblTypeNameMessage;

    protected HtmlInputText tbArea;
    protected HtmlInputText tbAddress;
    protected HtmlInputText tbContactPerson;
    protected HtmlInputText tbContactMobile;
    protected HtmlInputText tbContactPhone;
    protected HtmlInputText tbContactSubPhone;

    sydaniaUser duser = new sydaniaUser();
    User objUser = new User();
    Address objAddress = new Address();
    protected void Page_Load(object sender, EventArgs e)
    {
        AjaxPro.Utility.RegisterTypeForAjax(typeof(User_UserAddressEdit));

        duser.checkLogin();

        // FillForm runs on every request, postbacks included, and only when IsLogin returns
        // exactly 1.
        if (duser.IsLogin() == 1)
            FillForm();
    }

    private void FillForm()
    {
        // A missing Id falls back to 0, which leaves the form empty.
        int Id = Global.RequestInt("Id", 0);
        if (Id == 0)
        {
            hdId.Value = "0";
        }
        else
        {
            // The lookup passes both the address id and the current user id. A null result is
            // handled the same way as no Id.
            UserAddressInfo objUserAddressInfo = objUser.GetAddressInfo(Id, duser.getUserID());

            if (objUserAddressInfo == null)
            {
                hdId.Value = "0";
            }
            else
            {
                hdId.Value = Id.ToString();
                // Each of the two fixed type names checks its radio button and hides the custom
                // text box and its message. Any other name checks rdOther and puts the name into
                // the text box.
                if (objUserAddressInfo.TypeName == "公司地址")
                {
                    rdHide.Checked = true;
                    tbTypeName.Style.Add("display", "none");
                    lblTypeNameMessage.Style.Add("display", "none");
                }
                else if (objUserAddressInfo.TypeName == "家庭地址")
                {
                    rdHide2.Checked = true;
                    tbTypeName.Style.Add("display", "none");
                    lblTypeNameMessage.Style.Add("display", "none");
                }
                else
                {
                    rdOther.Checked = true;
                    tbTypeName.Value = objUserAddressInfo.TypeName;
                }

                tbContactPerson.Value = objUserAddressInfo.ContactPerson;
                string strTemp = objUserAddressInfo.ContactPhone;
                // The stored phone is split on '-'. For example, "1234567-89" fills the main field
                // with 1234567 and the extension with 89. A value with no dash fills only the main
                // field. "1-2-3" gives three parts, so only "1" is used and the extension stays
                // empty.
                string[] strArr = strTemp.Split('-');
                tbContactPhone.Value = strArr[0];
                if (strArr.Length == 2)
                    tbContactSubPhone.Value = strArr[1];
                tbContactMobile.Value = objUserAddressInfo.ContactMobile;
                // The area box shows the area name followed by the region name in full-width
                // parentheses.
                tbArea.Value = objUserAddressInfo.AreaName + "（" + objUserAddressInfo.RegionName + "）";
                hdAreaId.Value = objUserAddressInfo.AreaId.ToString();
                tbAddress.Value = objUserAddressInfo.Address;
            }
        }
    }

    [AjaxMethod]
    public StandardAreaListInfo GetAreaList(int RegionId, string Name, int PageIndex, int PageSize)
    {
        StandardAreaParamInfo objStandardAreaParamInfo = new StandardAreaParamInfo();
        // The same fixed province and city as GetAreaList on the add-address page.
        objStandardAreaParamInfo.ProvinceId = 6;
        objStandardAreaParamInfo.CityId = 6;
        objStandardAreaParamInfo.RegionId = RegionId;
        objStandardAreaParamInfo.Name = Name;
        objStandardAreaParamInfo.PageIndex = PageIndex;
        objStandardAreaParamInfo.PageSize = PageSize;
        return objAddress.GetStandardAreaList(objStandardAreaParamInfo, true);
    }

    [AjaxMethod]
    public bool SaveAddressEdit(int Id, string TypeName, string ContactPerson, string ContactPhone, string ContactMobile, int AreaId, string Address)
    {
        // An IsLogin result of -1 stops the save before anything is written.
        if (duser.IsLogin() == -1)
            return false;

        UserAddressInfo objUserAddressInfo = new UserAddressInfo();
        // The client-supplied Id is sent together with the session user id, so ModifyAddress
        // receives both the address and its claimed owner.
        objUserAddressInfo.Id = Id;
        objUserAddressInfo.UserId = duser.getUserID();
        objUserAddressInfo.TypeName = TypeName;
        objUserAddressInfo.ContactPerson = ContactPerson;
        objUserAddressInfo.ContactPhone = ContactPhone;
        objUserAddressInfo.ContactMobile = ContactMobile;
        objUserAddressInfo.AreaId = AreaId;
        objUserAddressInfo.Address = Address;

        // Only exactly 1 from ModifyAddress counts as success.
        if (objUser.ModifyAddress(objUserAddressInfo) == 1)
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
    [AjaxMethod]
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
        // The allowed area count comes from PermissionsSettings for the AreaSystem module, as on
        // the add-address page.
        objStandardAreaParamInfo.AllowAreaCount = PermissionsSettings.AllowAreaCount(Module.AreaSystem);

        return objAddress.GetStandardAreaList(objStandardAreaParamInfo);
    }


}
