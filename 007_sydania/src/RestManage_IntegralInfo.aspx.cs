/*
 * Page that shows either its content panel or its demo panel, depending on a validation helper's
 * result. It then registers sydania.BLL.Rest for AjaxPro calls and checks the login.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class Rest_Manage_RestManage_IntegralInfo : System.Web.UI.Page
{ 
    sydania.BLL.sydaniaUser du = new sydania.BLL.sydaniaUser();
    protected void Page_Load(object sender, EventArgs e)
    { 
            GarnoLix.ValidateHelper helper = new GarnoLix.ValidateHelper();
             helper.Rest_Manage_RestManage_IntegralInfo_Page_Load<Rest_Manage_RestManage_IntegralInfo>();
             // A false result hides divContent and shows divDemo, and true does the opposite, so
             // exactly one of the two panels is visible.
             if (!helper.Rest_Manage_RestManage_IntegralInfo_Page_Load<Rest_Manage_RestManage_IntegralInfo>())
             {
                 this.divContent.Visible = false;
                 this.divDemo.Visible = true;
             }
             else
             {
                 this.divContent.Visible = true;
                 this.divDemo.Visible = false;
             }
             // The registered type is the BLL Rest class, not this page, so client scripts call
             // methods declared on sydania.BLL.Rest.
             AjaxPro.Utility.RegisterTypeForAjax(typeof(sydania.BLL.Rest));
             du.checkLogin();
              
    }
}
