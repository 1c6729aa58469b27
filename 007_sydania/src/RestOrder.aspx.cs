/*
 * Exposes order listing, status updates, order totals and reminder replies to page script as Ajax
 * methods registered when the page loads. Each method reads the current user's ID from the
 * sydaniaUser object and passes it, with the client's arguments, to the Rest or Order business
 * objects. Methods taking a date range return null when either date string does not parse. Methods
 * that read or change a single order first confirm through CheckOrderByUser that the order belongs
 * to the current user.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using sydania.Model;

public partial class Rest_Manage_RestOrder : System.Web.UI.Page
{
    /// <summary>
    /// These business objects are created once per page instance and shared by every Ajax method
    /// called on that instance.
    /// </summary>
    private sydania.BLL.sydaniaUser duser = new sydania.BLL.sydaniaUser();
    private sydania.BLL.Rest objRest = new sydania.BLL.Rest();
    private sydania.BLL.Order objOrder = new sydania.BLL.Order();
    protected void Page_Load(object sender, EventArgs e)
    {
        // Login is checked before the type is registered, so Ajax registration happens only after
        // checkLogin returns.
        duser.checkLogin();
        Ajax.Utility.RegisterTypeForAjax(typeof(Rest_Manage_RestOrder));
    }

    [Ajax.AjaxMethod()]
    public IList<RestInfo> GetRestList()
    {
        // No client argument narrows this list; it depends only on the current user's ID.
        int UserId = duser.getUserID();
        return objRest.GetListByManager(UserId);
    }

    [Ajax.AjaxMethod()]
    public sydania.Model.OrderInfo GetTodayOrderList(int RestId, int State,int OrderId,int PageIndex, int PageSize)
    {
        int UserId = duser.getUserID();

        sydania.Model.GeneralOrderParamsInfo par = new sydania.Model.GeneralOrderParamsInfo();
        par.RestId = RestId;
        par.RestUserId = UserId; 
        par.State = State;
        par.OrderId = OrderId;
        // Both bounds are set to the current server time. The query then differs from
        // GetSearchOrderList only in that its dates are not supplied by the client.
        par.BeginDeliverDate = DateTime.Now;
        par.EndDeliverDate = DateTime.Now;
        par.PageIndex = PageIndex;
        par.PageSize = PageSize;

        return objOrder.GetGeneralList(par);
    }

    [Ajax.AjaxMethod()]
    public sydania.Model.OrderInfo GetReservationOrderList(int RestId, int State, int PageIndex, int PageSize)
    {
        int UserId = duser.getUserID();
        return objOrder.GetReservationGeneralListByRestId(RestId, UserId, State, PageIndex,PageSize);
    }


    [Ajax.AjaxMethod()]
    public sydania.Model.OrderInfo GetSearchOrderList(int RestId, int State,int OrderId, string BeginDeliverDateStr, string EndDeliverDateStr, int PageIndex, int PageSize)
    {
        int UserId = duser.getUserID();

        DateTime BeginDeliverDate;
        // An unparseable date string, including null or empty, yields null instead of an
        // OrderInfo, so the page script must handle a null result.
        if (!DateTime.TryParse(BeginDeliverDateStr, out BeginDeliverDate))
            return null;

        DateTime EndDeliverDate;
        if (!DateTime.TryParse(EndDeliverDateStr, out EndDeliverDate))
            return null;

        sydania.Model.GeneralOrderParamsInfo par = new sydania.Model.GeneralOrderParamsInfo();
        par.RestId = RestId;
        par.RestUserId = UserId;
        par.State = State;
        par.OrderId = OrderId;
        par.BeginDeliverDate = BeginDeliverDate;
        par.EndDeliverDate = EndDeliverDate;
        par.PageIndex = PageIndex;
        par.PageSize = PageSize;

        return objOrder.GetGeneralList(par);
    }

    [Ajax.AjaxMethod()]
    public sydania.Model.OrderInfo GetBuyerOrderList(string Name, int PageIndex, int PageSize)
    {
        int UserId = duser.getUserID();
        // Every single quote is doubled before the name reaches GetBuyerGeneralListByRestId, so
        // a'b becomes a''b.
        Name = Name.Replace("'", "''");

        return objOrder.GetBuyerGeneralListByRestId(UserId, Name, PageIndex, PageSize);
    }

    [Ajax.AjaxMethod()]
    public string UpdateOrderState(int OrderId, int State,int OrderType)
    {
        // Checks run in this order: ownership, then state value, then order type. An order owned
        // by someone else therefore gets the generic failure message even if the other arguments
        // are also invalid.
        if (!objOrder.CheckOrderByUser(OrderId, duser.getUserID()))
            return "更新失败";

        // Only states -2, -1 and 1 are accepted. A state of 0 is rejected, so this method cannot
        // put an order back into the state counted by GetNewOrderCount.
        if (State != -2 && State != -1 && State != 1)
            return "状态值错误";

        if (OrderType != 1 && OrderType != 2)
            return "订单类别错误";

        // Type 1 goes to UpdateCommonOrderState and type 2 to UpdateSuiteMenuOrderState. The
        // string "0" means success; any other returned string is a message for display.
        if (OrderType == 1)
        {
            if (objOrder.UpdateCommonOrderState(OrderId, State))
                return "0";
            else
                return "更新失败";

        }
        else
        {
            if (objOrder.UpdateSuiteMenuOrderState(OrderId, State))
                return "0";
            else
                return "更新失败";
        }
    }

    [Ajax.AjaxMethod()]
    public OrderSumInfo GetOrderSumInfo(int RestId, string BeginDeliverDateStr, string EndDeliverDateStr)
    {
        int UserId = duser.getUserID();

        DateTime BeginDeliverDate;
        if (!DateTime.TryParse(BeginDeliverDateStr, out BeginDeliverDate))
            return null;

        DateTime EndDeliverDate;
        if (!DateTime.TryParse(EndDeliverDateStr, out EndDeliverDate))
            return null;

        return objOrder.GetOrderSumInfo(0, UserId, RestId, BeginDeliverDate, EndDeliverDate);
    }

    [Ajax.AjaxMethod()]
    public int GetNewOrderCount()
    {
        int UserId = duser.getUserID();
        int State = 0;
        // Counts the current user's orders whose state is 0.
        return objOrder.GetCountByState(UserId, State);
    }

    [Ajax.AjaxMethod()]
    public HastenOrderInfo GetFirstHastenOrderInfo()
    {
        int UserId = duser.getUserID();
        
        return objOrder.GetFirstHastenOrderInfo(UserId);
    }

    [Ajax.AjaxMethod()]
    public bool UpdateHastenOrderReply(int HastenOrderId, int Sign)
    {
        // Only the user's first hasten order can receive a reply. If there is no first order, or
        // its ID differs, the method returns false without calling the update. For example, if
        // GetFirstHastenOrderInfo returns Id 7, a call with HastenOrderId 8 returns false.
        HastenOrderInfo first = objOrder.GetFirstHastenOrderInfo(duser.getUserID());
        if (first == null || first.Id != HastenOrderId)
            return false;
        return objOrder.UpdateHastenOrderReply(HastenOrderId, Sign);
    }


    [Ajax.AjaxMethod()]
    public CommonOrderInfo GetCommonOrderInfo(int OrderId)
    {
        // Returns null instead of the details when the order does not belong to the current user;
        // GetSuiteMenuOrderInfo below uses the same check.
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
