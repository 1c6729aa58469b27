/*
 * Code-behind for a page with a single form; its load handler creates a sydania.BLL.User and asks
 * it for the simple info of user id 1, keeping the result in a local variable.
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
using sydania.Utility;
public class Default2 : System.Web.UI.Page
{
    protected HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
        sydania.BLL.User user = new sydania.BLL.User();
        UserSimpleInfo info = user.GetUserSimpleInfo(1);
    }
}
