/*
 * Reads Email and Password from the request, passes them to a user login call with true as the
 * third argument, and writes a plain-text reply for an AJAX caller: "1" on success, otherwise an
 * error message.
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
public partial class Member_ajax_AjaxLogin : System.Web.UI.Page,System.Web.SessionState.IRequiresSessionState
{
    protected void Page_Load(object sender, EventArgs e)
    {
        string email = Global.Request("Email", "");
        string password = Global.Request("Password", "");
        sydaniaUser u = new sydaniaUser();
        // The response body is the whole reply, so the client has to compare it with the literal
        // "1" to detect success.
        if (u.Login(email,password,true))
            Response.Write("1");
        else
            Response.Write("邮箱或密码不正确！");
    }
}
