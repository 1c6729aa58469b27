/*
 * Exposes the user recommend-area stored procedures through one SqlDataport held per instance.
 * Each method resets that port's parameters and runs a single procedure. The model arguments
 * appear in the interface signatures, but none of their values are bound to the procedures.
 */
using System.Data;
using sydania.Model;
using sydania.IDAL;

namespace sydania.DataProviders
{
    /// <summary>
    /// 用户推荐区域（UserCommendAreaInfo、UserCommendAreaPram、UserCommendAreaList没有字段，过程不带参数）
    /// </summary>
    public class UserCommendArea : IUserCommendArea
    {
        private SqlDataport dp = new SqlDataport();

        #region IUserCommendArea 成员

        public UserCommendAreaList GetUserCommendArea(UserCommendAreaPram param)
        {
            dp.ClearSqlPareamters();
            dp.execSPGetDataTable("sp_User_Commend_Area_getList");
            return new UserCommendAreaList();
        }

        public int UserCommendAreaAppend(UserCommendAreaInfo info)
        {
            dp.ClearSqlPareamters();
            return dp.execSPScalar("sp_User_Commend_Area_append");
        }

        public int UserCommendAreaAuiting(UserCommendAreaInfo info)
        {
            dp.ClearSqlPareamters();
            return dp.execSPScalar("sp_User_Commend_Area_auditing");
        }

        /// <summary>
        /// Hands back the DataRow from execSPGetDataRow without mapping it, so callers read its
        /// columns by name themselves.
        /// </summary>
        public DataRow GetUserCommendInfo(UserCommendAreaInfo info)
        {
            dp.ClearSqlPareamters();
            return dp.execSPGetDataRow("sp_User_Commend_Area_getInfo");
        }

        /// <summary>
        /// Same shape as GetUserCommendInfo: the row is returned as is.
        /// </summary>
        public DataRow GetUserCommendTotal(UserCommendAreaInfo info)
        {
            dp.ClearSqlPareamters();
            return dp.execSPGetDataRow("sp_User_Commend_Area_getTotal");
        }

        #endregion
    }
}
