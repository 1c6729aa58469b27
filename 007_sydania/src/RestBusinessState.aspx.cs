/*
 * Page whose load handler only runs the shared login check on each request.
 */
using System;
using System.Web.UI;

public partial class Rest_Manage_RestBusinessState : System.Web.UI.Page
{
    sydania.BLL.sydaniaUser du = new sydania.BLL.sydaniaUser();
    protected void Page_Load(object sender, EventArgs e)
    {
        du.checkLogin();
    }
}
