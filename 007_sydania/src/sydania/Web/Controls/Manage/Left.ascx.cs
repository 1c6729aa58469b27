/*
 * The page-load handler is empty, so the control carries no code-behind behaviour.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using sydania.BLL;
using sydania.Model;
using sydania.Utility;

namespace sydania.Web.Controls.Manage
{
    public partial class Left : System.Web.UI.UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
