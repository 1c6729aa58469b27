/*
 * Chooses between the real content panel and a demo panel according to a validation helper's
 * result. It then registers sydania.BLL.Rest for AjaxPro client calls and runs checkLogin.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class Rest_Manage_RestManage_Integral : System.Web.UI.Page
{
    private sydania.BLL.sydaniaUser du = new sydania.BLL.sydaniaUser();
    protected void Page_Load(object sender, EventArgs e)
    {
        GarnoLix.ValidateHelper validHelper = new GarnoLix.ValidateHelper();
        validHelper.Rest_Manage_RestManage_Integral_Page_Load<Rest_Manage_RestManage_Integral>();
        //判断是否有访问权限
        if (!validHelper.Rest_Manage_RestManage_Integral_Page_Load<Rest_Manage_RestManage_Integral>())
        {
            // A false result from the helper hides the content and shows the demo panel instead.
            divContent.Visible = false;
            divDemo.Visible = true;
        }
        else
        {
            divContent.Visible = true;
            divDemo.Visible = false;
        }

        // This registers a business-layer type, not this page, so client script can call Rest's
        // Ajax methods.
        AjaxPro.Utility.RegisterTypeForAjax(typeof(sydania.BLL.Rest));
        du.checkLogin();
    }

}
