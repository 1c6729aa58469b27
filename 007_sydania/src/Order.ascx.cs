/*
 * Lets a logged-in user search and cancel their own orders from browser script through AjaxPro.
 * Page_Load registers this control and the shared Common type for Ajax calls, calls checkLogin,
 * and writes today's and tomorrow's dates into two hidden fields. SearchOrderList turns date
 * strings and paging values into a parameter object tied to the current user id and passes it to
 * the Order business object. CancelOrder chooses the cancel routine by order type and, only if
 * that succeeds, writes a cancellation record through the same Order object. Two more Ajax methods
 * pass their arguments straight to Chat and UserOrderRate and return what those return.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using sydania.BLL;
using sydania.Model;
using sydania.Utility;

using AjaxPro;
/// <summary>
/// Order 用户订单
/// </summary>
public class Controls_Private_Order : System.Web.UI.UserControl
{
    /// <summary>
    /// Both hidden fields are rewritten on every load, postbacks included, in the server's short
    /// date format.
    /// </summary>
    protected HtmlInputHidden hidToday;
    protected HtmlInputHidden hidTomorrow;

    /// <summary>
    /// Shared by Page_Load and every Ajax method, so all of them read the same current user.
    /// </summary>
    sydaniaUser duser = new sydaniaUser();
    Order objOrder = new Order();

    protected void Page_Load(object sender, EventArgs e)
    {
        // Without these registrations the client script gets no proxy for the AjaxMethod members
        // below.
        AjaxPro.Utility.RegisterTypeForAjax(typeof(Controls_Private_Order));
        AjaxPro.Utility.RegisterTypeForAjax(typeof(sydania.Web.App_Code.Common));

        duser.checkLogin();

        hidToday.Value = System.DateTime.Now.ToShortDateString();
        hidTomorrow.Value = System.DateTime.Now.AddDays(1).ToShortDateString();
    }

    /// <summary>
    /// 查询用户订单列表
    /// </summary>
    /// <param name="BeginDeliverDateStr">开始送货日期</param>
    /// <param name="EndDeliverDateStr">结束送货日期</param>
    /// <param name="PageIndex">起始页索引</param>
    /// <param name="PageSize">每页记录数</param>
    /// <returns>用户订单列表</returns>
    [AjaxPro.AjaxMethod]
    public OrderInfo SearchOrderList(string BeginDeliverDateStr, string EndDeliverDateStr, int PageIndex, int PageSize)
    {
        GeneralOrderParamsInfo objParams = new GeneralOrderParamsInfo();
        int userId = duser.getUserID();
        // A user id of 0 or less makes the search return null instead of a list.
        if (userId <= 0)
            return null;

        DateTime temp;
        
        // An empty string means no lower bound. A string that fails to parse makes the whole
        // search return null rather than skipping the bound. A null string is not equal to
        // string.Empty, so it reaches TryParse, which fails, and the method returns null.
        if (BeginDeliverDateStr!=string.Empty)
        {
            if (!DateTime.TryParse(BeginDeliverDateStr,out temp))
                return null;                   
            objParams.BeginDeliverDate = temp;
        }
        
        if (EndDeliverDateStr != string.Empty)
        {
            if (!DateTime.TryParse(EndDeliverDateStr, out temp))
                return null;
            objParams.EndDeliverDate = temp;
        }

        objParams.UserId = userId;
        objParams.PageIndex = PageIndex;
        objParams.PageSize = PageSize;

        return objOrder.GetGeneralList(objParams);
    }

    /// <summary>
    /// 用户取消订单      
    /// </summary>
    /// <param name="OrderId">订单ID</param>
    /// <returns>true-成功；false-失败</returns>
    [AjaxPro.AjaxMethod]
    public bool CancelOrder(int OrderId, int OrderType)
    {        
        bool ok = false;
        // Type 1 and type 2 pick the two cancel routines. Any other value leaves ok false, so the
        // method returns false and writes no cancellation record.
        if (OrderType == 1)
        {
            ok = CancelCommonOrder(OrderId);
        }
        if (OrderType == 2)
        {
            ok = CancelSuiteMenuOrder(OrderId);            
        }

        if (ok)
        {
            // The cancellation record is written only after the order itself was cancelled. The
            // method reports true only when SetOrderCancel returns exactly 1.
            OrderCancelInfo objOrderCancelInfo = new OrderCancelInfo();
            objOrderCancelInfo.OrderId = OrderId;
            objOrderCancelInfo.CancelType = 0;
            objOrderCancelInfo.CancelNote = "";
            objOrderCancelInfo.OperatorRole = 1;
            objOrderCancelInfo.OperatorUserId = duser.getUserID();
            // The time is stored as text in the server's culture format.
            objOrderCancelInfo.UpdateTime = DateTime.Now.ToString();
            if (objOrder.SetOrderCancel(objOrderCancelInfo) == 1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        else
            return false;
    }

    /// <summary>
    /// 取消普通订单
    /// </summary>
    /// <param name="OrderId">订单ID</param>
    /// <returns>true-成功；false-失败</returns>
    private bool CancelCommonOrder(int OrderId)
    {
        return objOrder.CancelCommonOrder(OrderId);                 
    }

    /// <summary>
    /// 取消套餐订单
    /// </summary>
    /// <param name="OrderId">订单ID</param>
    /// <returns>true-成功；false-失败</returns>
    private bool CancelSuiteMenuOrder(int OrderId)
    {
        return objOrder.CancelSuiteMenuOrder(OrderId);                       
    }


    [AjaxPro.AjaxMethod]
    public System.Data.DataTable GetOnlineUserList(int restID,int state)
    {
        Chat chat = new Chat();
        return chat.GetOnlineUserList(restID, state);
    }

    /// <summary>
    /// Returns the value from UserOrderRate.CheckOrderAmount for the order id, unchanged.
    /// </summary>
    [AjaxPro.AjaxMethod]
    public int CheckOrderAmount(int orderId)
    {
        UserOrderRate Order_Rate = new UserOrderRate();

      return   Order_Rate.CheckOrderAmount(orderId);
        
    }
}
