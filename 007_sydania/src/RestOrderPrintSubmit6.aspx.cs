/*
 * Runs a page-load validation whose result is kept in IsAllow, then exposes the same two
 * order-detail lookups to Ajax calls. Each lookup builds its own Order and user objects per call
 * and returns null when the order does not belong to the current user.
 */
#region using
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using sydania.BLL;
using sydania.Utility;
using sydania.Model;
using GarnoLix;
#endregion
public partial class Rest_Manage_RestOrderPrintSubmit6 : System.Web.UI.Page
{
    public bool IsAllow = false;
    protected void Page_Load(object sender, EventArgs e)
{
 ValidateHelper validateHelper = new ValidateHelper();
 // IsAllow only records the result; the Ajax registration below runs either way.
 IsAllow = validateHelper.Rest_Manage_RestOrderPrintSubmit6_Page_Load<Rest_Manage_RestOrderPrintSubmit6>();



       Ajax.Utility.RegisterTypeForAjax(typeof(Rest_Manage_RestOrderPrintSubmit6));
    }
    [Ajax.AjaxMethod()]
    public CommonOrderInfo GetCommonOrderInfo(int OrderId)
    {
        Order order = new Order();
        if (!order.CheckOrderByUser(OrderId, new sydania.BLL.sydaniaUser().getUserID()))
            return null;
        return order.GetCommonOrderInfo(OrderId);
   }
    [Ajax.AjaxMethod()]
    public SuiteMenuOrderInfo GetSuiteMenuOrderInfo(int OrderId)
    {
        Order order = new Order();
        if (!order.CheckOrderByUser(OrderId, new sydania.BLL.sydaniaUser().getUserID()))
            return null;
        return order.GetSuiteMenuOrderInfo(OrderId);
   }
}
