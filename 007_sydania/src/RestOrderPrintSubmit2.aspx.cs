/*
 * Serves order details to client script for printing, once per order and only when the order
 * belongs to the current user. Page_Load stores a page check result in IsAllow and registers the
 * page so its Ajax methods can be called.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Ajax;
using sydania.Model;
using sydania.BLL;

public partial class Rest_Manage_RestOrderPrintSubmit2 : System.Web.UI.Page
{

    /// <summary>
    /// 判断该页面是否有过期
    /// </summary>
    public bool IsAllow = false;

    /// <summary>
    /// 页面加载事件
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Page_Load(object sender, EventArgs e)
    {
        GarnoLix.ValidateHelper validHelper = new GarnoLix.ValidateHelper();
        IsAllow = validHelper.Rest_Manage_RestOrderPrintSubmit2_Page_Load<Rest_Manage_RestOrderPrintSubmit2>();

        // Without this registration, the client script cannot call the [AjaxMethod] members below.
        Utility.RegisterTypeForAjax(typeof(Rest_Manage_RestOrderPrintSubmit2));
    }

    [AjaxMethod]
    public CommonOrderInfo GetCommonOrderInfo(int OrderId)
    {
        Order blllOrder = new Order();

        // When the order does not belong to the current user, null is returned instead of the
        // order data.
        if (!blllOrder.CheckOrderByUser(OrderId, new sydania.BLL.sydaniaUser().getUserID()))
            return null;
        return blllOrder.GetCommonOrderInfo(OrderId);
    }

    [AjaxMethod]
    public SuiteMenuOrderInfo GetSuiteMenuOrderInfo(int OrderId)
    {
        Order bllOrder = new Order();

        // Uses the same ownership check as GetCommonOrderInfo.
        if (!bllOrder.CheckOrderByUser(OrderId, new sydania.BLL.sydaniaUser().getUserID()))
            return null;
        return bllOrder.GetSuiteMenuOrderInfo(OrderId);
    }
}
