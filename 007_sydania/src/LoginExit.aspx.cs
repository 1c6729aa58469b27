/*
 * Logs the current user out through u.logout() and replies "0", the same value the login check
 * page writes when no user is signed in.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using sydania.BLL;

public partial class Member_ajax_LoginExit : System.Web.UI.Page,System.Web.SessionState.IRequiresSessionState
{
    sydaniaUser u = new sydaniaUser();
    protected void Page_Load(object sender, EventArgs e)
    {
        u.logout();
        Response.Write("0");
    }
}
