/*
 * A page that requires login and registers itself with AjaxPro so client script can call
 * getIntegral. getIntegral returns the current user's IntegralInfo from Integral.GetIntegralAll,
 * or null when the user is not logged in.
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

public partial class User_UserIntegral : System.Web.UI.Page
{
    sydaniaUser du = new sydaniaUser();
    Integral integral = new Integral();
    User user = new User();
    UserSimpleInfo userInfo = new UserSimpleInfo();

    protected void Page_Load(object sender, EventArgs e)
    {
        AjaxPro.Utility.RegisterTypeForAjax(typeof(User_UserIntegral));
        du.checkLogin();

        if (!Page.IsPostBack)
        {
            userInfo = user.GetUserSimpleInfo(du.getUserID());
        }
    }
    [AjaxPro.AjaxMethod()]
    public IntegralInfo getIntegral()
    {
        // The method builds its own sydaniaUser and Integral instead of using the page fields, so
        // it does not depend on anything Page_Load sets.
        sydaniaUser du = new sydaniaUser();
        // A negative IsLogin result sends null back to the client in place of an IntegralInfo.
        if (du.IsLogin() < 0)
        {
            return null;
        }
        else
        {
            Integral integral = new Integral();
            IntegralInfo info = integral.GetIntegralAll(du.getUserID());
            return info;
        }
    }
}
