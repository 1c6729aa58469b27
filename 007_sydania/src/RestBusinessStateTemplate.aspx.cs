/*
 * Page whose load handler only calls the user object's checkLogin, on every request including
 * postbacks, and does nothing else.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class Rest_Manage_RestBusinessStateTemplate : System.Web.UI.Page
{
    private sydania.BLL.sydaniaUser du = new sydania.BLL.sydaniaUser();
    protected void Page_Load(object sender, EventArgs e)
    {
        du.checkLogin();
    }
}
