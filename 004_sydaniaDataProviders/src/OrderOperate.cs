/*
 * Data access for an order's operation history: a paged log read, a log append, and a check that
 * an order belongs to a restaurant the user manages. Each method clears the shared SqlDataport's
 * parameters before adding its own and running one stored procedure.
 */
using System.Data;
using sydania.Model;
using sydania.IDAL;

namespace sydania.DataProviders
{
    /// <summary>
    /// 订单操作历史记录
    /// </summary>
    public class OrderOperate : IOrderOperate
    {
        private SqlDataport dp = new SqlDataport();

        #region IOrderOperate 成员

        /// <summary>
        /// 获取订单操作历史记录（OrderOperateInfo没有查询字段，只按页取）
        /// </summary>
        public DataSet GetOrderOperateLog(OrderOperateInfo opInfo, int pageSize, int pageIndex)
        {
            dp.ClearSqlPareamters();
            // Paging is sent as named procedure parameters and the result comes back as a DataSet,
            // unlike the execSPGetPageDataTable helper used elsewhere.
            dp.addParamenters("@PageSize", pageSize);
            dp.addParamenters("@PageIndex", pageIndex);
            return dp.execSPGetDataSet("sp_OrderOperate_Log_getList");
        }

        /// <summary>
        /// 新增订单操作历史记录（OrderOperateInfo没有字段，不带参数）
        /// </summary>
        public int AddOrderOperateLog(OrderOperateInfo opInfo)
        {
            dp.ClearSqlPareamters();
            // No parameters are added, so the procedure runs with only what it does by itself; its
            // scalar result is returned unchanged.
            return dp.execSPScalar("sp_OrderOperate_Log_append");
        }

        /// <summary>
        /// 检查订单是否属于该用户管理的餐厅
        /// </summary>
        public bool CheckOrderIsRestManage(int orderId, int userId)
        {
            dp.ClearSqlPareamters();
            dp.addParamenters("@OrderId", orderId);
            dp.addParamenters("@UserId", userId);
            // true only when the scalar is above zero; zero or a negative value both give false.
            if (dp.execSPScalar("sp_OrderOperate_checkOrderIsRestManage") > 0)
                return true;
            return false;
        }

        #endregion
    }
}
