/*
 * Login page that redirects to the site root when ValidateHelper.Member_MemberLogin_Page_Load
 * returns false, and otherwise loads the current template's Member/MemberLogin.ascx control into
 * phMemberLogin.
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
/// 用户登录
/// </summary>
public class Member_MemberLogin : System.Web.UI.Page
{
    protected PlaceHolder phMemberLogin;

    protected void Page_Load(object sender, EventArgs e)
    {

        ValidateHelper vh = new ValidateHelper();
        vh.Member_MemberLogin_Page_Load<Member_MemberLogin>();
        if (!vh.Member_MemberLogin_Page_Load<Member_MemberLogin>())
        {
            // Passing true ends the response here, so the control below is not loaded.
            Response.Redirect("/",true);
        }
        
        phMemberLogin.Controls.Add(LoadControl("~/Template/" + vh.getTemplate() + "/controls/Member/MemberLogin.ascx"));
    }
}
