/*
 * Menu control. On load it exposes the business-layer Rest type to AjaxPro and then calls
 * checkLogin to require a signed-in user.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using sydania.BLL;

namespace sydania.Web.Controls.Rest.Manage
{
    public partial class RestManage_RestMenu : System.Web.UI.UserControl
    {
        sydaniaUser du = new sydaniaUser();
        protected void Page_Load(object sender, EventArgs e)
        {
            AjaxPro.Utility.RegisterTypeForAjax(typeof(sydania.BLL.Rest));
            du.checkLogin();
        }
    }
}
