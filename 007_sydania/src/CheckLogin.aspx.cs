/*
 * Answers an AJAX login check in plain text: when du.IsLogin() is positive and a simple user
 * record exists for du.getUserID(), it writes that user's NickName; in every other case it writes
 * "0".
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using sydania.BLL;
using sydania.Model;

public partial class Member_ajax_CheckLogin : System.Web.UI.Page,System.Web.SessionState.IRequiresSessionState
{
    /// <summary>
    /// ASP.NET builds a new page instance for each request, so this field is created fresh on every
    /// call.
    /// </summary>
    sydaniaUser du = new sydaniaUser();
    protected void Page_Load(object sender, EventArgs e)
    {
        // IsLogin returns an int, and only values above zero count as logged in.
        if (du.IsLogin()>0)
        {
            sydania.BLL.User u = new User();
            UserSimpleInfo info = u.GetUserSimpleInfo(du.getUserID());
            if (info != null)
            {
                Integral ig = new Integral();
                IntegralInfo igf = ig.GetIntegralAll(du.getUserID());
                Response.Write(info.NickName );
            }
            else
                Response.Write("0");
        }
        else
            Response.Write("0");
    }
}
