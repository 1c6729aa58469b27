/*
 * Decides, through the validation helper, whether the page shows divContent or divDemo. It then
 * registers sydania.BLL.Rest for AjaxPro calls and runs the login check, which comes after the
 * visibility choice.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using AjaxPro;
using sydania.BLL;
using sydania.BLL.admin;

public partial class Rest_Gift_GiftManage : System.Web.UI.Page
{
   
    sydania.BLL.sydaniaUser du = new sydania.BLL.sydaniaUser();
    protected void Page_Load(object sender, EventArgs e)
    {
        GarnoLix.ValidateHelper validateHelper = new GarnoLix.ValidateHelper();
        validateHelper.Rest_Gift_GiftManage_Page_Load<Rest_Gift_GiftManage>();

        // A false result hides the content block and shows the demo block.
        if (!validateHelper.Rest_Gift_GiftManage_Page_Load<Rest_Gift_GiftManage>())
        {

            this.divContent.Visible = false;
            this.divDemo.Visible = true;

        }
        else
        {
            this.divContent.Visible = true;
            this.divDemo.Visible = false;
        }


        AjaxPro.Utility.RegisterTypeForAjax(typeof(sydania.BLL.Rest));
        du.checkLogin();
    }
}
