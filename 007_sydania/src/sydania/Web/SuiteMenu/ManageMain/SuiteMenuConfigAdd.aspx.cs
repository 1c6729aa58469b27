/*
 * Code-behind for a page that holds a form and the SuiteMenuConfigAdd user control, both declared
 * in its designer partial.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using sydania.Model;
using sydania.BLL;
namespace sydania.Web.SuiteMenu.ManageMain
{
    public partial class SuiteMenuConfigAdd : System.Web.UI.Page
    {
        /// <summary>
        /// Left empty, so page loads and postbacks run no page-level code.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
