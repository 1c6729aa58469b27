/*
 * Runs sydaniaUser.checkLogin on every load of the upgrade page and does no other server-side work
 * in this class.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using sydania.BLL;

public partial class Rest_System_Upgrade : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        //验证用户权限
        sydaniaUser user = new sydaniaUser();
        user.checkLogin();
    }
}
