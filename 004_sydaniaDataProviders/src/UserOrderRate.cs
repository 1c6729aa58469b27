/*
 * Wraps the order-rating stored procedures for listing, deleting, saving, deduplicating, totalling
 * per restaurant and setting a restaurant manager's recommend state. Every method resets the
 * shared SqlDataport's parameters, binds its arguments by name and runs one procedure. It returns
 * a DataSet, a DataTable or the procedure's int scalar, to match the shape of that procedure's
 * result.
 */
using System.Data;
using sydania.Model;
using sydania.IDAL;

namespace sydania.DataProviders
{
    /// <summary>
    /// 用户订单评价
    /// </summary>
    public class UserOrderRate : IUserOrderRate
    {
        private SqlDataport dp = new SqlDataport();

        #region IUserOrderRate 成员

        /// <summary>
        /// 获取评价列表：第一张表为评价，第二张表为分页信息（pageIndex,pageSize,totalCount,totalPage）
        /// </summary>
        public DataSet GetUserOrderRateData(UserOrderRateInfo info)
        {
            dp.ClearSqlPareamters();
            // OrderId, RestId, Amount and IsDelete are sent as filters together with the paging
            // values. How the procedure treats a filter left at its default of 0 is decided inside
            // sp_UserOrderRate_getList.
            dp.addParamenters("@OrderId", info.OrderId);
            dp.addParamenters("@RestId", info.RestId);
            dp.addParamenters("@Amount", info.Amount);
            dp.addParamenters("@IsDelete", info.IsDelete);
            dp.addParamenters("@PageSize", info.PageSize);
            dp.addParamenters("@PageIndex", info.PageIndex);
            return dp.execSPGetDataSet("sp_UserOrderRate_getList");
        }

        /// <summary>
        /// 删除评价
        /// </summary>
        public int DeleteUserOrderRate(int id)
        {
            dp.ClearSqlPareamters();
            dp.addParamenters("@Id", id);
            return dp.execSPScalar("sp_UserOrderRate_delete");
        }

        /// <summary>
        /// 添加或修改评价
        /// </summary>
        public int AddOrUpdateUserOrderRate(UserOrderRateInfo info)
        {
            dp.ClearSqlPareamters();
            // Id is sent along with the other fields. Whether the call inserts or updates is
            // decided by sp_UserOrderRate_addOrUpdate, not here.
            dp.addParamenters("@Id", info.Id);
            dp.addParamenters("@OrderId", info.OrderId);
            dp.addParamenters("@UserId", info.UserId);
            dp.addParamenters("@Amount", info.Amount);
            dp.addParamenters("@UserEmail", info.UserEmail);
            dp.addParamenters("@Remark", info.Remark);
            dp.addParamenters("@UserNickName", info.UserNickName);
            return dp.execSPScalar("sp_UserOrderRate_addOrUpdate");
        }

        /// <summary>
        /// 更新点评表中重复数据
        /// </summary>
        public int UserOrderRateSysUpdate()
        {
            // Cleared even though no parameters follow, so none left from an earlier call on this
            // dp are sent.
            dp.ClearSqlPareamters();
            return dp.execSPScalar("sp_UserOrderRate_sysUpdate");
        }

        /// <summary>
        /// 获取餐厅的评价统计
        /// </summary>
        public DataTable GetUserOrderRateTotal(int restId)
        {
            dp.ClearSqlPareamters();
            dp.addParamenters("@RestId", restId);
            // Returns the table as the procedure shapes it, with no column mapping done here.
            return dp.execSPGetDataTable("sp_UserOrderRate_getTotal");
        }

        /// <summary>
        /// 餐厅管理员推荐商家
        /// </summary>
        public int UpdateRestManagerCommend(int restId, int state, int userId)
        {
            dp.ClearSqlPareamters();
            dp.addParamenters("@RestId", restId);
            dp.addParamenters("@State", state);
            dp.addParamenters("@UserId", userId);
            return dp.execSPScalar("sp_UserOrderRate_updateRestManagerCommend");
        }

        #endregion
    }
}
