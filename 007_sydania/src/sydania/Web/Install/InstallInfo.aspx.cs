/*
 * Install information page that, on its first load, hands the physical path of
 * App_Data/Xml/Server.xml to SqlConTest.returnIndex and does nothing on postbacks.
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
    public partial class InstallInfo : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.Page.IsPostBack)
            {
                sydania.Web.App_Code.SqlConTest provider = new sydania.Web.App_Code.SqlConTest();
                provider.returnIndex(Server.MapPath("/App_Data/Xml/Server.xml"));
            }
        }
    }
}
