/*
 * Serves an order's common and set-menu details to Ajax calls, after a print-licence check and a
 * login check on page load. Each Ajax method returns null unless the order belongs to the current
 * user.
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
using LicenceHelper = MelriRixDecrypt.LicenceHelper;
public partial class Rest_Manage_RestOrderInfo : System.Web.UI.Page
{
    sydaniaUser duser = new sydaniaUser();
    Order objOrder = new Order();


    protected void Page_Load(object sender, EventArgs e)
    {
        // Without the print-system licence, the message is written and Response.End stops the
        // request before login is checked or Ajax is registered.
        if (!LicenceHelper.PermissionsSettings.IsAuthorizating(LicenceHelper.Module.PrintSystem))
        {
            Response.Write("您还没有申请打印系统授权！");
            Response.End();
        }

  duser.checkLogin();
      Ajax.Utility.RegisterTypeForAjax(typeof(Rest_Manage_RestOrderInfo));
    }
    [Ajax.AjaxMethod()]
    public CommonOrderInfo GetCommonOrderInfo(int OrderId)
    {
        // Ownership comes first, so another user's order id yields null.
        if (!objOrder.CheckOrderByUser(OrderId, duser.getUserID()))
            return null;
        return objOrder.GetCommonOrderInfo(OrderId);
    }
    [Ajax.AjaxMethod()]
    public SuiteMenuOrderInfo GetSuiteMenuOrderInfo(int OrderId)
    {
        if (!objOrder.CheckOrderByUser(OrderId, duser.getUserID()))
            return null;
        return objOrder.GetSuiteMenuOrderInfo(OrderId);
    }
}
