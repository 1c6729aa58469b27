/*
 * Page that titles itself with the site map's current node title followed by
 * SydaniaClass.getTitle().
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace sydania.Web.Rest.Manage
{
    public partial class RestMenuAdd : System.Web.UI.Page
    {

        protected void Page_Load(object sender, EventArgs e)
        {
            sydania.BLL.SydaniaClass dc = new BLL.SydaniaClass();
            // CurrentNode is null when the page is missing from the site map, which would throw
            // here.
            this.Title = System.Web.SiteMap.CurrentNode.Title + dc.getTitle();

        }
    }
}
