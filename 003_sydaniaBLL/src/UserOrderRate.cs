/*
 * Business layer for user order ratings: data reads and writes are passed to an `IUserOrderRate`
 * created by the factory. This class adds a seven-day date window check and maps a restaurant's
 * score to one of fifteen levels, rendered as an HTML image tag. It also counts the ratings stored
 * for an order with a direct SQL query.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using sydania.IDAL;
using sydania.Model;
using sydania.Utility;

namespace sydania.BLL
{
    public class UserOrderRate
    {
        /// <summary>
        /// Each `UserOrderRate` instance gets its own data access object from the factory.
        /// </summary>
        private IUserOrderRate access = sydania.DALFactory.DataAccess.CreateUserOrderRate();

        public DataSet GetUserOrderRateData(UserOrderRateInfo info)
        {
            return access.GetUserOrderRateData(info);
        }

        public int DeleteUserOrderRate(int id)
        {
            return access.DeleteUserOrderRate(id);
        }

        public int AddOrUpdateUserOrderRate(UserOrderRateInfo info)
        {
            return access.AddOrUpdateUserOrderRate(info);
        }

        /// <summary>
        /// 检查日期是否在7天之内
        /// </summary>
        /// <param name="date">日期</param>
        /// <returns>bool</returns>
        public bool CheckDate(string date)
        {
            DateTime now = DateTime.Now;
            // `Convert.ToDateTime` throws `FormatException` for text it cannot parse. A null
            // string becomes `DateTime.MinValue`, which lies far more than seven days back, so the
            // check returns false.
            DateTime value = Convert.ToDateTime(date);
            // `Days` counts whole days only. Example: 7 days 23 hours ago gives 7 and passes,
            // while 8 days ago fails. Future dates give a negative count and pass.
            if ((now - value).Days > 7)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 更新点评表中重复数据
        /// </summary>
        /// <returns>int</returns>
        public int UserOrderRateSysUpdate()
        {
            return access.UserOrderRateSysUpdate();
        }

        public DataTable GetUserOrderRateTotal(int restId)
        {
            return access.GetUserOrderRateTotal(restId);
        }

        /// <summary>
        /// 根据分数获取餐厅等级
        /// </summary>
        /// <param name="rate">分数</param>
        /// <returns>int</returns>
        private int GetRestRate(int rate)
        {
            // Each upper bound is inclusive. Example: 40 gives level 2 and 41 gives level 3.
            // Negative scores give 0, and anything above 200000 gives 15.
            int level = 1;
            if (rate < 0) level = 0;
            else if (rate <= 10) level = 1;
            else if (rate <= 40) level = 2;
            else if (rate <= 90) level = 3;
            else if (rate <= 150) level = 4;
            else if (rate <= 250) level = 5;
            else if (rate <= 500) level = 6;
            else if (rate <= 1000) level = 7;
            else if (rate <= 2000) level = 8;
            else if (rate <= 5000) level = 9;
            else if (rate <= 10000) level = 10;
            else if (rate <= 20000) level = 11;
            else if (rate <= 50000) level = 12;
            else if (rate <= 100000) level = 13;
            else if (rate <= 200000) level = 14;
            else level = 15;
            return level;
        }

        /// <summary>
        /// 根据分数获取餐厅等级图标
        /// </summary>
        /// <param name="rate">分数</param>
        /// <returns>string</returns>
        public string GetRestRatePath(int rate)
        {
            string path = "/images/shop/rate/rateIco/";
            string[] icons = new string[] {
                "xinxin_1", "xinxin_2", "xinxin_3", "xinxin_4", "xinxin_5",
                "xin1", "xin2", "xin3", "xin4", "xin5",
                "s_cap_1", "s_cap_2", "s_cap_3", "s_cap_4", "s_cap_5" };
            string[] titles = new string[] {
                "0-10分", "11-40分", "41-90分", "91-150分", "151-250分",
                "251-500分", "501-1000分", "1001-2000分", "2001-5000分", "5001-10000分",
                "10001-20000分", "20001-50000分", "50001-100000分", "100001-200000分", "200001-500000分" };
            // Levels 1 to 15 map to indices 0 to 14 of both fifteen-entry arrays, and level 0
            // gives -1. Example: rate 100 gives level 4, index 3, icon "xinxin_4" and title
            // "91-150分".
            int index = GetRestRate(rate) - 1;
            if (index < 0)
            {
                // A negative score produces an empty string, so no image is rendered.
                path = "";
            }
            else
            {
                path = "<img src='" + path + icons[index] + ".gif ' title='" + titles[index] + ",点击查看详情'/>";
            }
            return path;
        }

        /// <summary>
        /// 获取指定订单的点评数
        /// </summary>
        /// <param name="orderId">订单ID</param>
        /// <returns>int</returns>
        public int CheckOrderAmount(int orderId)
        {
            sydania.DataProviders.SqlDataport port = new sydania.DataProviders.SqlDataport();
            // `COUNT` always returns one row, so reading `Rows[0][0]` is valid even when the order
            // has no ratings; in that case it returns 0.
            string sql = "select count(id) from tbl_userOrderRate where orderid =" + orderId;
            DataTable table = port.getTableResult(sql);
            return Convert.ToInt32(table.Rows[0][0]);
        }

        public int UpdateRestManagerCommend(int restId, int state, int userId)
        {
            // Passed straight to the data layer, which sets the managerial commendation state for
            // the restaurant and user.
            return access.UpdateRestManagerCommend(restId, state, userId);
        }

    }
}
