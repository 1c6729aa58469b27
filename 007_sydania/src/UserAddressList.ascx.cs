/*
 * Lists the logged-in user's delivery addresses and supports deleting them over AJAX. Page_Load
 * checks the login and rebuilds the list into divAddressList on every load, one "Item" div per
 * address. GetAddressList serves both this rendering and client script. DelAddress deletes only an
 * id found in that same list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Ajax;
using sydania.BLL;
using sydania.Model;
using sydania.Utility;

public partial class Controls_User_UserAddressList : System.Web.UI.UserControl
{
    private sydaniaUser duser = new sydaniaUser();
    private User user = new User();

    protected void Page_Load(object sender, EventArgs e)
    {
        Ajax.Utility.RegisterTypeForAjax(typeof(Controls_User_UserAddressList));
        // The login check runs before any address is read for the current user id.
        duser.checkLogin();
        ShowAddressList();
    }

    private void ShowAddressList()
    {
        IList<UserAddressInfo> list = this.GetAddressList();

        if (list == null) return;

        foreach (UserAddressInfo info in list)
        {
            HtmlGenericControl divItem = new HtmlGenericControl("div");
            divItem.Attributes["class"] = "Item";

            HtmlGenericControl divTitle=new HtmlGenericControl("div");
            divTitle.Attributes["class"]="Title";
            // An empty TypeName falls back to the area name as the heading.
            divTitle.InnerHtml+="<div style='float:left;'>"+(info.TypeName=="" ? info.AreaName : Server.HtmlEncode(info.TypeName))+"</div>";
            // The edit and delete links hand the address id to the client functions editAddress
            // and removeAddress.
            divTitle.InnerHtml += "<div style='float:right;'><a href=\"javascript:editAddress(" + info.Id.ToString() +")\">修改</a>";
            divTitle.InnerHtml += "&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;<a href=\"javascript:removeAddress(" + info.Id.ToString() + ")\">删除</a></div>";
            
            HtmlGenericControl divContent = new HtmlGenericControl("div");
            divContent.Attributes["class"]="Content";
            divContent.InnerHtml="联&nbsp;&nbsp;系&nbsp;&nbsp;人："+Server.HtmlEncode(info.ContactPerson);
            divContent.InnerHtml+="<br />联络电话："+Server.HtmlEncode(info.ContactPhone);
            // The separator comma appears only when a phone is present. Phone "123" with mobile
            // "456" gives "123，456", and an empty phone gives just "456".
            divContent.InnerHtml += (info.ContactPhone==""?"":"，") + Server.HtmlEncode(info.ContactMobile);
            divContent.InnerHtml+="<br />送餐地址："+info.AreaName+"（"+info.RegionName+"）";
            divContent.InnerHtml += "，"+Server.HtmlEncode(info.Address);
            // PostTime is formatted with the year, month, day, hour, minute and second written out
            // with Chinese unit characters.
            divContent.InnerHtml += "<br />更新时间：" + info.PostTime.ToString("yyyy年MM月dd日 HH时mm分ss秒");

            divItem.Controls.Add(divTitle);
            divItem.Controls.Add(divContent);

            divAddressList.Controls.Add(divItem);


        }
    }
    
    [AjaxMethod]
    public IList<UserAddressInfo> GetAddressList()
    {
        int userId = duser.getUserID();

        // Addresses are always fetched for the id of the logged-in user, never for a supplied id.
        return user.GetAddressList(userId);
    }

    [AjaxMethod]
    public string DelAddress(int Id)
    {
        // Deletion is refused unless the id appears in the caller's own address list.
        if (!IsOwnAddress(Id))
            return "无法删除";

        if (user.DelAddress(Id))
            return "0";
        
        // A false result from DelAddress is reported with the message that at least one address
        // must remain.
        return "无法删除，至少存在一个地址";
    }

    /// <summary>
    /// Linear search of the current user's addresses. A null list counts as not owned.
    /// </summary>
    private bool IsOwnAddress(int Id)
    {
        IList<UserAddressInfo> list = this.GetAddressList();
        if (list == null) return false;
        foreach (UserAddressInfo info in list)
        {
            if (info.Id == Id) return true;
        }
        return false;
    }
}
