/*
 * A user control that, on each load, registers sydania.BLL.Rest with AjaxPro so client script can
 * call that class's Ajax methods, and then checks the visitor's login.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using sydania.Utility;
using sydania.DataProviders;
using sydania.BLL;
using sydania.Model;

namespace sydania.Web.Controls.Rest.Manage
{
    public partial class RestManage_Recruitment : System.Web.UI.UserControl
    {
        private sydaniaUser du = new sydaniaUser();

        protected void Page_Load(object sender, System.EventArgs e)
        {
            AjaxPro.Utility.RegisterTypeForAjax(typeof(sydania.BLL.Rest));

            du.checkLogin();
        }
    }
}
