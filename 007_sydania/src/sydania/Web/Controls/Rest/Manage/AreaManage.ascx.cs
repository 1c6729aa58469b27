/*
 * Lets the current user delete one of their own building areas from client script. Page_Load
 * checks login and registers the class for Ajax calls, and Delete first looks the entry up with
 * the user's ID before removing it.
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
using sydania.Utility;

namespace sydania.Web.Controls.Rest.Manage
{
    public partial class AreaManage : System.Web.UI.UserControl
    {
        sydaniaUser du = new sydaniaUser();
        protected void Page_Load(object sender, EventArgs e)
        {
            du.checkLogin();
            Ajax.Utility.RegisterTypeForAjax(typeof(AreaManage));
        }

        [Ajax.AjaxMethod]
        public string Delete(int id)
        {
            Address adblal = new Address();
            AddressInfo info = new AddressInfo();
            sydaniaUser du = new sydaniaUser();
            info = adblal.GetAreaInfo(id, du.getUserID());
            // Null means the entry does not belong to this user. Otherwise a delete result of 1
            // returns "1", and any other result returns an empty string.
            if (info == null)
            {
                return "你没有管理权限";
            }
            else
            {
                int res = adblal.AreaDelete(id, 0);
                string x = "";
                if (res == 1) x = "1";
                return x;
            }
        }
    }
}
