/*
 * User control that shows either the logged-in member's nickname or a login form, and offers an
 * Ajax Login method to client script. A positive IsLogin result hides the UserLogout panel and
 * fills the HTML-encoded nickname; otherwise the UserLogin panel is shown.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using sydania.Utility;
using sydania.BLL;
using Ajax;

public partial class Controls_Member_DefaultUserLogin : System.Web.UI.UserControl
{
    sydaniaUser duser = new sydaniaUser();
    User objUser = new User();

    protected void Page_Load(object sender, EventArgs e)
    {
        Utility.RegisterTypeForAjax(typeof(Controls_Member_DefaultUserLogin));
        if (duser.IsLogin() > 0)
        {
            UserLogout.Visible = false;
            sydania.Model.UserInfo userInfo = objUser.GetUserInfo(duser.getUserID().ToString());
            if (userInfo != null) lblNickName.InnerHtml = HttpUtility.HtmlEncode(userInfo.NickName);
        }
        else
        {
            UserLogin.Visible = true;
        }
    }
    [Ajax.AjaxMethod]
    public string Login(string Email, string Password)
    {
        sydaniaUser duser = new sydaniaUser();
        // Passes true for the persistent-login flag; returns '1' on success, otherwise the error
        // text from sydaniaUser.
        if (duser.Login(Email, Password,true))
        {
            return "1";
        }
        else
        {
            return duser.ErrorMessage;
        }
    }
}
