/*
 * Shows how many orders were placed today in the OrderCount label. Logged-in users get the total
 * from an order query starting at today's midnight, and guests get a count of the order IDs in a
 * cookie whose order date is today.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using sydania.Model;

public partial class Controls_MyDelivery_Top : System.Web.UI.UserControl
{
    sydania.BLL.sydaniaUser GetUser = new sydania.BLL.sydaniaUser();
    sydania.BLL.Order _orderCount = new sydania.BLL.Order();

    protected void Page_Load(object sender, EventArgs e)
    {
        GetTodayOrder();

    }

    /// <summary>
    /// 获取当天订单数量
    /// </summary>
    private void GetTodayOrder()
    {
        GeneralOrderParamsInfo info = new GeneralOrderParamsInfo();
        
        int userID = GetUser.getUserID();
        
        if (userID > 0)
        {//如果登录了，则从数据库读取
            info.UserId = userID;
            // Converting through the short date string drops the time and gives the start of the
            // current day.
            info.BeginDateTime = Convert.ToDateTime(DateTime.Now.ToShortDateString());
            OrderInfo orderinfo = _orderCount.GetGeneralList(info);

            OrderCount.Text = orderinfo.GeneralOrderSumInfo.TotalOrderCount.ToString();
        }
        else
        {//如果没登陆则从Cookie读取
            //将cookieArray中的orderId取出，并判断当订单时间为当天的时间，如果为当天的时间，则统计这个数量。

            sydania.Utility.Cookie cookie = new sydania.Utility.Cookie("orderNo", 14400);
            string s = cookie.GetCookieData("OrderNoArray");
            string[] array = s.Split(',');
        
            int i = 0;
            // Walks the cookie list from its last entry backwards and stops at the first value
            // that is not an integer. An empty cookie splits into one empty string, so the count
            // is 0.
            for (int j = array.Length; j > 0; j--)
            {
                int orderId = 0;
                if (!int.TryParse(array[j - 1], out orderId))
                {
                    break;
                }
                GeneralOrderInfo order = _orderCount.GetGeneralOrderInfo(orderId);
                // Each ID costs one order lookup, and the dates are compared as short date
                // strings.
                if (order.DateTime.ToShortDateString() == DateTime.Now.ToShortDateString())
                {
                    i++;
                }
            }
            OrderCount.Text = i.ToString();
        }
    }
    
}
