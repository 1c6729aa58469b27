/*
 * On every load, registers BLL.Rest with AjaxPro so the management page's script can call it, then
 * calls du.checkLogin.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using sydania.DataProviders;

namespace sydania.Web.Controls.Rest.Manage
{
    public partial class RestManage : System.Web.UI.UserControl
    {
        sydania.BLL.sydaniaUser du = new sydania.BLL.sydaniaUser();

        protected void Page_Load(object sender, EventArgs e)
        {
            AjaxPro.Utility.RegisterTypeForAjax(typeof(sydania.BLL.Rest));
            du.checkLogin();
        }
    }
}
