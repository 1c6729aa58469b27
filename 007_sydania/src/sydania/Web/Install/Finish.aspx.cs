/*
 * Install-finished page that, on its first load only, posts an empty body to the stats endpoint
 * with model=1 through MyUrl.PostDataToShop.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using sydania.Utility;

namespace sydania.Web.Install
{
    public partial class Finish : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
                MyUrl.PostDataToShop("/API/Stat.ashx?model=1", "");
        }
    }
}
