/*
 * Builds an HTML list of the orders whose IDs are kept in a browser cookie, and exposes AjaxPro
 * methods that the page's script calls to read, cancel and check those orders. Page_Load sends
 * logged-in users to another page, registers the control with AjaxPro, then renders the list. Each
 * order lookup and both cancel methods go through GetGeneralOrderInfo, which returns null for an
 * ID missing from the cookie's comma-separated list. A cancel counts as successful only when the
 * order is cancelled and a cancel record is then saved.
 */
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
using MelriRix.Decrypt;

public partial class Controls_Private_MyOrder : System.Web.UI.UserControl
{
    /// <summary>
    /// Used to detect a login on load and to supply the operator user ID written into cancel
    /// records.
    /// </summary>
    private sydaniaUser duser=new sydaniaUser();
    /// <summary>
    /// Shared by the lookup and both cancel methods for all order reads and updates.
    /// </summary>
    Order objOrder = new Order();
    
    /// <summary>
    /// 页面加载
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Page_Load(object sender, EventArgs e)
    {
        // Passing true ends the response, so logged-in users never reach the AjaxPro registration
        // or the rendering below.
        if (duser.IsLogin() > 0)
            Response.Redirect("/Private/Order.aspx", true);
        // Registration makes the AjaxMethod members callable from the page's script, including the
        // cancelOrder link built below.
        AjaxPro.Utility.RegisterTypeForAjax(typeof(Controls_Private_MyOrder));
        RenderOrderList();
    }
    /// <summary>
    /// 显示订单
    /// </summary>
    private void RenderOrderList()
    {
        Cookie cookie = new Cookie("orderNo", 14400);   //长达10天的订单信息
        string cookieDatastr = cookie.GetCookieData("OrderNoArray");

        // An empty cookie value gives a fixed-height placeholder message in place of a list.
        if (cookieDatastr == string.Empty)
        {
            OrderList.Style.Add("height", "300px");
            OrderList.InnerHtml = "<center><span style='font-size:14px '><br/><br/><br/>您还没有订单！</span></center>";
            return;
        }

        // The value holds comma-separated order IDs, for example "101,102,103".
        string[] cookieData = cookieDatastr.Split(',');
        string orderList = "";
        string state = "";
        string cancelStr = "";

        //从后往前遍历Cookie中的订单号
        for (int i = cookieData.Length; i > 0; i--)
        {
            int orderId;
            // The loop walks the IDs from last to first, so "101,102,103" renders 103, then 102,
            // then 101; a non-numeric entry ends the loop, and every entry before it is left out.
            if (!int.TryParse(cookieData[i - 1], out orderId))
            {
                //如果OrderId不为数字则退出
                break;
            }
            GeneralOrderInfo goi = GetGeneralOrderInfo(orderId);
            // A null result also ends the loop rather than skipping one entry, so earlier IDs are
            // not shown.
            if (goi == null)
            {
                //如果此订单未找到则退出
                break;
            }

            int existOrder = CheckOrderAmount(orderId);
            string canEvaluation = "0";

            if (existOrder > 0) canEvaluation = "1"; else canEvaluation = "0";

            // Maps the numeric order state to its display text; any code other than 0, 1, -1 or -2
            // shows as unknown.
            switch (goi.State)
            {
                case 0:
                    state = "待处理";
                    break;
                case 1:
                    state = "已完成";
                    break;
                case -1:
                    state = "已作废";
                    break;
                case -2:
                    state = "虚假";
                    break;
                default:
                    state = "未知";
                    break;
            }
            orderList += "<div class='OrderInfo'>";
            orderList += "<div class='OrderInfo_Header'><strong>订单号：</strong>&nbsp;" +
                goi.OrderId.ToString() +
                "&nbsp;" + 
                "<strong>状态：</strong>&nbsp;" +
                state;

            //如果未处理过则显示取消按钮
            if( goi.State == 0 )
            { 
                // The link exists only for state 0 and passes both the order ID and order type to
                // the script's cancelOrder function.
                orderList+="&nbsp;&nbsp;[&nbsp;<a href='javascript:cancelOrder(" +
                goi.OrderId.ToString() +
                "," + goi.OrderType.ToString() + ")'>取消此订单</a>&nbsp;]";
            }
            orderList +="&nbsp;&nbsp;[<a href='/Shop/order/SuccessOrderInfo.aspx?orderid=" + goi.OrderId + "&restid="+ goi.RestId +"' target=_blank>查看此订单成功页</a>]";

            orderList += "</div>";
            // For example, a 25.5 food total plus 3 delivery gives 28.50 once formatted with F2.
            float total = goi.Total + goi.DeliveryMoney;
            orderList += "<div class='OrderInfo_Content'><strong>餐馆名称：</strong>&nbsp;<a href='/Rest/" +
                goi.RestId.ToString() +
                ".aspx' target='_blank'>" +
                Server.HtmlEncode(goi.RestName) +
                "</a>&nbsp;&nbsp;" +
                "<strong>订单金额：</strong>&nbsp;餐费：<span style='color:#05AE1D'>" +
                goi.Total.ToString("F2") +
                "元</span>、外送费：<span style='color:#05AE1D'>" +
                goi.DeliveryMoney.ToString("F2") +
                "元</span>、总计：<span style='color:#05AE1D'>" +
                total.ToString("F2") +
                "元</span><br/>" +
                "<strong>下单时间：</strong>&nbsp;" +
                goi.DateTime.ToString("yyyy年MM月dd日 HH时mm分ss秒") +
                "&nbsp;&nbsp;" +
                "<strong>送餐时间：</strong>&nbsp;" +
                goi.DeliverDate.ToString("yyyy年MM月dd日 HH时mm分ss秒") +
                "<br />" +
                "<strong>餐品内容：</strong>&nbsp;" +
                Server.HtmlEncode(goi.OrderContent) + "</div>";
            orderList += "</div>";
        }
        // Assigned once after the loop; if the first entry checked breaks the loop, the list is
        // set to an empty string.
        OrderList.InnerHtml = orderList;
    }
    /// <summary>
    /// 获取订单信息
    /// </summary>
    /// <param name="OrderId"></param>
    /// <returns></returns>
    [AjaxPro.AjaxMethod()]
    public GeneralOrderInfo GetGeneralOrderInfo(int OrderId)
    {
        //只取本机Cookie中记下的订单
        Cookie cookie = new Cookie("orderNo", 14400);
        // Matching is on exact strings, so cookie "101,102" matches ID 102, but an entry stored as
        // " 102" would not.
        if (Array.IndexOf(cookie.GetCookieData("OrderNoArray").Split(','), OrderId.ToString()) < 0)
            return null;
        return objOrder.GetGeneralOrderInfo(OrderId);
    }
    /// <summary>
    /// 取消一个普通的订单
    /// </summary>
    /// <param name="OrderId"></param>
    /// <returns></returns>
    [AjaxPro.AjaxMethod()]
    public bool CancelCommonOrder(int OrderId)
    {
        bool Result = false;
        // The same cookie check gates cancellation, so only IDs listed in this browser's cookie
        // can be cancelled.
        if (GetGeneralOrderInfo(OrderId) == null)
            return false;
        // The order is cancelled first; the cancel record is built and saved only after that
        // succeeds.
        Result = objOrder.CancelCommonOrder(OrderId);
        if (Result)
        {
            OrderCancelInfo OrderCancelModel = new OrderCancelInfo();
            OrderCancelModel.OrderId = OrderId;
            OrderCancelModel.CancelType = 0;
            OrderCancelModel.CancelNote = "";
            OrderCancelModel.OperatorRole = 1;
            OrderCancelModel.OperatorUserId = duser.getUserID();
            OrderCancelModel.UpdateTime = DateTime.Now.ToString();
            int sign = objOrder.SetOrderCancel(OrderCancelModel);
            // Only a return value of exactly 1 counts, so a cancelled order whose record fails to
            // save still reports false.
            if (sign == 1)
            {
                return true;
            }
            else
                return false;
        }
        return false;
    }
    /// <summary>
    /// 取消套餐订单
    /// </summary>
    /// <param name="OrderId"></param>
    /// <returns></returns>
    [AjaxPro.AjaxMethod()]
    public bool CancelSuiteMenuOrder(int OrderId)
    {
        bool Result = false;
        // Follows the same steps as CancelCommonOrder, but cancels through the Order object's
        // suite-menu method.
        if (GetGeneralOrderInfo(OrderId) == null)
            return false;
        Result = objOrder.CancelSuiteMenuOrder(OrderId);
        if (Result)
        {
            OrderCancelInfo OrderCancelModel = new OrderCancelInfo();
            OrderCancelModel.OrderId = OrderId;
            OrderCancelModel.CancelType = 0;
            OrderCancelModel.CancelNote = "";
            OrderCancelModel.OperatorRole = 1;
            OrderCancelModel.OperatorUserId = duser.getUserID();
            OrderCancelModel.UpdateTime = DateTime.Now.ToString();
            int sign = objOrder.SetOrderCancel(OrderCancelModel);
            if (sign == 1)
            {
                return true;
            }
            else
                return false;
        }
        return false;
    }
    /// <summary>
    /// Creates a new UserOrderRate on each call; RenderOrderList calls this once per rendered
    /// order.
    /// </summary>
    [AjaxPro.AjaxMethodAttribute]
    public int CheckOrderAmount(int orderId)
    {
        UserOrderRate objOrderRate = new UserOrderRate();

        return objOrderRate.CheckOrderAmount(orderId);
    }
}
