/*
 * Backs an order print page. Page load stores a flag from ValidateHelper in IsAllow and registers
 * the class for Ajax. Two Ajax methods return a common or suite-menu order only after confirming
 * it belongs to the current user.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using sydania.Model;

public partial class Rest_Manage_RestOrderPrintSubmit5 : System.Web.UI.Page
{
    public bool IsAllow = false;

    protected HtmlHead Head1;
    protected HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
        GarnoLix.ValidateHelper dvh = new GarnoLix.ValidateHelper();
        // IsAllow starts false and holds whatever this call returns.
        IsAllow = dvh.Rest_Manage_RestOrderPrintSubmit5_Page_Load<Rest_Manage_RestOrderPrintSubmit5>();
        Ajax.Utility.RegisterTypeForAjax(typeof(Rest_Manage_RestOrderPrintSubmit5));
    }

    [Ajax.AjaxMethod()]
    public CommonOrderInfo GetCommonOrderInfo(int OrderId)
    {
        // New business and user objects are created on each call because this page keeps no fields
        // for them. A null result means the ownership check failed.
        sydania.BLL.Order bll = new sydania.BLL.Order();
        if (!bll.CheckOrderByUser(OrderId, new sydania.BLL.sydaniaUser().getUserID()))
            return null;
        return bll.GetCommonOrderInfo(OrderId);
    }

    [Ajax.AjaxMethod()]
    public SuiteMenuOrderInfo GetSuiteMenuOrderInfo(int OrderId)
    {
        sydania.BLL.Order bll = new sydania.BLL.Order();
        if (!bll.CheckOrderByUser(OrderId, new sydania.BLL.sydaniaUser().getUserID()))
            return null;
        return bll.GetSuiteMenuOrderInfo(OrderId);
    }


}
