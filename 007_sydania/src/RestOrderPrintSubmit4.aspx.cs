/*
 * Backs a page whose load sets IsAllow from a GarnoLix.ValidateHelper check and registers the
 * class for Ajax calls from client script. Both Ajax methods run the CheckOrderByUser test on the
 * order id and the current user id from getUserID. They return null when the test fails and
 * otherwise return the common or suite menu order info.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;


public partial class Rest_Manage_RestOrderPrintSubmit4 : System.Web.UI.Page
{
    public bool IsAllow = false;
    protected void Page_Load(object sender, EventArgs e)
    {
        GarnoLix.ValidateHelper helper = new GarnoLix.ValidateHelper();
        this.IsAllow = helper.Rest_Manage_RestOrderPrintSubmit4_Page_Load<Rest_Manage_RestOrderPrintSubmit4>();
        // Registering the page type exposes the methods marked Ajax.AjaxMethod to client script.
        Ajax.Utility.RegisterTypeForAjax(typeof(Rest_Manage_RestOrderPrintSubmit4));
    }
    [Ajax.AjaxMethod]
    public sydania.Model.CommonOrderInfo GetCommonOrderInfo(int OrderId)
    {
        sydania.BLL.Order objOrder = new sydania.BLL.Order();
        if (!objOrder.CheckOrderByUser(OrderId, new sydania.BLL.sydaniaUser().getUserID()))
            return null;
        return objOrder.GetCommonOrderInfo(OrderId);
    }

    [Ajax.AjaxMethod]
    public sydania.Model.SuiteMenuOrderInfo GetSuiteMenuOrderInfo(int OrderId)
    {
        sydania.BLL.Order objOrder = new sydania.BLL.Order();
        // A failed check gives the caller null rather than an exception, so client code has to
        // test for null.
        if (!objOrder.CheckOrderByUser(OrderId, new sydania.BLL.sydaniaUser().getUserID()))
            return null;
        return objOrder.GetSuiteMenuOrderInfo(OrderId);
    }
}
