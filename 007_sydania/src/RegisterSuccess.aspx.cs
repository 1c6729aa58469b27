/*
 * Registration success page that loads the current template's Member/RegisterSuccess.ascx control
 * into phRegisterSuccess and sets the title through Header, which needs a server-side head element
 * in the markup.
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
/// 注册成功
/// </summary>
public class Member_UserInfoUpdate : System.Web.UI.Page
{
    protected PlaceHolder phRegisterSuccess;

    protected void Page_Load(object sender, EventArgs e)
    {
        ValidateHelper vh = new ValidateHelper();
        //1,获取模板类型
        phRegisterSuccess.Controls.Add(LoadControl("~/Template/" + vh.getTemplate() + "/controls/Member/RegisterSuccess.ascx"));
        Header.Title = "注册成功";
       
    }
}
