/*
 * Password recovery page that gets the site template through ValidateHelper.getTemplate, loads
 * that template's Member/ForgetPassword.ascx control into the phForgetPassword placeholder, and
 * sets the page title.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using GarnoLix;

/// <summary>
/// 找回密码
/// </summary>
public class User_ForgetPassword : System.Web.UI.Page
{
    protected PlaceHolder phForgetPassword;

    protected void Page_Load(object sender, EventArgs e)
    {
        ValidateHelper vh = new ValidateHelper();
        //1,获取模板类型
        phForgetPassword.Controls.Add(LoadControl("~/Template/" + vh.getTemplate() + "/controls/Member/ForgetPassword.ascx"));
        this.Page.Title = "找回密码";
    }
}
