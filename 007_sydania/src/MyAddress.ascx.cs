/*
 * Backs an address-picking user control: on load it picks which saved address to preselect, and it
 * offers two AjaxPro methods that list the current user's addresses and delete one of them. The
 * preselected id goes into a hidden field, taken from the AddressId request value or else from the
 * stored OrderOther record.
 */
using System;
using System.Collections.Generic;

//数据库的用户类和本地的用户地址类再加上用户本人的类
using sydania.Model;
using sydania.BLL;
using sydania.Web.App_Code;

public partial class Controls_MyDelivery_MyAddress : System.Web.UI.UserControl
{
    sydaniaUser duser = new sydaniaUser();
    User user = new User();
    OrderOther objOrderOther = new OrderOther();//地址历史记录

    public int AddressId = 0;

    protected void Page_Load(object sender, EventArgs e)
    {
        AjaxPro.Utility.RegisterTypeForAjax(typeof(Controls_MyDelivery_MyAddress));
        AddressId = sydania.Utility.Global.RequestInt("AddressId", 0);
        // Only a positive request id is used; otherwise the stored record's AddressID is used if
        // positive, and if both are 0 the hidden field is left as the markup set it.
        if (AddressId > 0)
        {
            hdHistoryUserAddressId.Value = AddressId.ToString();
        }
        else
        {
            OrderOtherInfo orderInfo = objOrderOther.GetInfo();
            if (orderInfo.AddressID > 0)
            {
                hdHistoryUserAddressId.Value = orderInfo.AddressID.ToString();
            }

        }
    }

    /// <summary>
    /// 获取地址列表
    /// </summary>
    [AjaxPro.AjaxMethod]
    public IList<UserAddressInfo> GetAddressList()
    {
        int UserId = duser.getUserID();
        return user.GetAddressList(UserId);
    }

    /// <summary>
    /// 删除地址
    /// </summary>
    [AjaxPro.AjaxMethod]
    public string DelAddress(int Id)
    {
        // The caller gets "-1" when not logged in, "0" after a successful delete, and the failure
        // text in every other case.
        if (duser.IsLogin() <= 0)
        {
            return "-1";
        }
        else
        {
            // The delete is tried only for an Id found in the current user's own list; because of
            // the && short-circuit, DelAddress runs for the matching entry alone.
            foreach (UserAddressInfo info in GetAddressList())
            {
                if (info.Id == Id && user.DelAddress(Id))
                    return "0";
            }
            return "更新失败";
        }
    }
}
