/*
 * Code-behind for a page that holds a form and the SuiteMenuElementManage user control, declared
 * in its designer partial.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace sydania.Web.SuiteMenu.ManageMain
{
    public partial class SuiteMenuElementManage : System.Web.UI.Page
    {
        /// <summary>
        /// Empty, so the page adds no logic on load.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
