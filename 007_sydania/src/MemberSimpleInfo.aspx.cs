/*
 * Renders a member's contact details as an HTML table in divInfo, for the id read from the
 * request's IDs parameter. Page_Load reads that id, registers the page with AjaxPro, then calls
 * getUserInfo, which leaves divInfo untouched for an id of 0 or less.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using sydania.BLL;
using sydania.Utility;
using AjaxPro;

public partial class Rest_Member_MemberSimpleInfo : System.Web.UI.Page
{
    public int id = 0;
    User user = new User();

    protected void Page_Load(object sender, EventArgs e)
    {
        id = sydania.Utility.Global.RequestInt("IDs", 28);
        AjaxPro.Utility.RegisterTypeForAjax(typeof(Rest_Member_MemberSimpleInfo));
        getUserInfo();
    }

    public void getUserInfo()
    {
        try
        {
            if (id > 0)
            {
                // If GetUserInfo returns null, the next member access throws, and the catch shows
                // the error text instead.
                sydania.Model.UserInfo info = user.GetUserInfo(id.ToString()); 
                string html = "";
                string sex = "男";
                // Sex '1' shows female; any other value, including empty, shows male.
                if (info.Sex == "1") sex = "女";
                // Each stored text field is HTML-encoded before insertion; the sex cell holds one
                // of two fixed strings.
                html = "<table class='NewTable'>" +
                    "<tr><td>邮箱：</td><td>" + HttpUtility.HtmlEncode(info.Email) + "</td></tr>" +
                    "<tr><td>昵称：</td><td>" + HttpUtility.HtmlEncode(info.NickName) + "</td></tr>" +
                    "<tr><td>真实姓名：</td><td>" + HttpUtility.HtmlEncode(info.UserDetail.TrueName) + "</td></tr>" +
                    "<tr><td>性别：</td><td>" + sex + "</td></tr>" +
                    "<tr><td>手机：</td><td>" + HttpUtility.HtmlEncode(info.UserDetail.Mobile) + "</td></tr>" +
                    "<tr><td>固定电话：</td><td>" + HttpUtility.HtmlEncode(info.UserDetail.Phone) + "</td></tr>" +
                    "<tr><td>QQ：</td><td>" + HttpUtility.HtmlEncode(info.UserDetail.Qq) + "</td></tr>" +
                    "<tr><td>MSN：</td><td>" + HttpUtility.HtmlEncode(info.UserDetail.Msn) + "</td></tr>" +
                    "</table>";
                divInfo.InnerHtml = html;
            }
        }
        catch (Exception)
        {
            divInfo.InnerHtml = "获取数据出错！";
        }
    }
}
