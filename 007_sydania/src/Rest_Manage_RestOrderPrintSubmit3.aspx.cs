/*
 * Returns order details for a print page through Ajax calls. Page_Load stores the result of a page
 * check in IsAllow and registers the class for Ajax. Each Ajax method checks the order against the
 * current user's ID before loading details.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using sydania.BLL;
using sydania.Model;
using GarnoLix;
using Ajax;

public partial class Rest_Manage_RestOrderPrintSubmit3 : System.Web.UI.Page
{
    public bool IsAllow = false;

    protected void Page_Load(object sender, EventArgs e)
    {
        ValidateHelper _ValidateHelper = new ValidateHelper();
        IsAllow = _ValidateHelper.Rest_Manage_RestOrderPrintSubmit3_Page_Load<Rest_Manage_RestOrderPrintSubmit3>();
        // Registration lets client script call the AjaxMethod members below.
        Ajax.Utility.RegisterTypeForAjax(typeof(Rest_Manage_RestOrderPrintSubmit3));
    }
    
    [AjaxMethod]
    public CommonOrderInfo GetCommonOrderInfo(int OrderId)
    {
        Order par = new Order();
        // Null signals a failed user check, so no order details leave the server.
        if (!par.CheckOrderByUser(OrderId, new sydania.BLL.sydaniaUser().getUserID()))
            return null;
        return par.GetCommonOrderInfo(OrderId);
    } 
    
    [AjaxMethod]
    public SuiteMenuOrderInfo GetSuiteMenuOrderInfo(int OrderId)
    {
        Order par = new Order();
        // Same user check as GetCommonOrderInfo, for suite menu orders.
        if (!par.CheckOrderByUser(OrderId, new sydania.BLL.sydaniaUser().getUserID()))
            return null;
        return par.GetSuiteMenuOrderInfo(OrderId);
    } 
}
