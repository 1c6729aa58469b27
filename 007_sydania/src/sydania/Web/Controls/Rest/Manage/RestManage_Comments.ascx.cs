/*
 * On every request, postbacks included, registers the business-layer Rest type with AjaxPro so
 * client script can call it, then calls checkLogin.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Ajax;
using AjaxPro;
using sydania.BLL;

namespace sydania.Web.Controls.Rest.Manage
{
    public class RestManage_Comments : System.Web.UI.UserControl
    {
        private sydaniaUser du = new sydaniaUser();

        protected void Page_Load(object sender, EventArgs e)
        {
            AjaxPro.Utility.RegisterTypeForAjax(typeof(sydania.BLL.Rest));
            du.checkLogin();
        }
    }
}
