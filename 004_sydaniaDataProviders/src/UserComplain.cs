/*
 * Runs the complaint stored procedures for listing, adding, handling, fetching and counting
 * complaints through a SqlDataport owned by the instance. Each method clears that port's
 * parameters, binds what it has and executes one procedure. UpComplain and IsCp pass the
 * procedure's scalar result straight back.
 */
using System.Data;
using sydania.Model;
using sydania.IDAL;

namespace sydania.DataProviders
{
    /// <summary>
    /// 用户投诉（UserComplainInfo、UserComplainList没有字段）
    /// </summary>
    public class UserComplain : IUserComplain
    {
        private SqlDataport dp = new SqlDataport();

        #region IUserComplain 成员

        /// <summary>
        /// 获取投诉列表
        /// </summary>
        public UserComplainList getList(UserComplainInfo objpram)
        {
            dp.ClearSqlPareamters();
            dp.execSPGetDataTable("sp_User_Complain_getList");
            return new UserComplainList();
        }

        /// <summary>
        /// 增加投诉
        /// </summary>
        public int AddComplain(UserComplainInfo objinfo)
        {
            dp.ClearSqlPareamters();
            return dp.execSPScalar("sp_User_Complain_append");
        }

        /// <summary>
        /// 投诉处理：修改状态并记录处理过程
        /// </summary>
        public int UpComplain(int id, int state, string TrackLog)
        {
            dp.ClearSqlPareamters();
            // Id, State and TrackLog go to sp_User_Complain_update together, so the status change
            // and the handling note are written in one procedure call.
            dp.addParamenters("@Id", id);
            dp.addParamenters("@State", state);
            dp.addParamenters("@TrackLog", TrackLog);
            return dp.execSPScalar("sp_User_Complain_update");
        }

        /// <summary>
        /// 获取投诉，没有时返回null
        /// </summary>
        public UserComplainInfo getInfo(int id)
        {
            dp.ClearSqlPareamters();
            dp.addParamenters("@Id", id);
            if (dp.execSPGetDataRow("sp_User_Complain_getInfo") == null)
                return null;
            return new UserComplainInfo();
        }

        /// <summary>
        /// 订单的投诉数
        /// </summary>
        public int IsCp(int orderid)
        {
            dp.ClearSqlPareamters();
            // The order id is the only value bound. The returned int is the procedure's scalar,
            // which the summary describes as the order's complaint count, so 0 means no complaint.
            dp.addParamenters("@OrderId", orderid);
            return dp.execSPScalar("sp_User_Complain_isCp");
        }

        #endregion
    }
}
