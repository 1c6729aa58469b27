/*
 * Stores, reads and retires per-user temporary records in the database through stored procedures,
 * keyed by the three values UserID, ClassID and SourceID. Each method resets the parameters of the
 * one SqlDataport held by the instance, binds its values and runs one procedure. GetInfo then maps
 * the returned row into a new model object.
 */
using System.Data;
using sydania.IDAL;

namespace sydania.DataProviders
{
    /// <summary>
    /// 临时信息（订单数据暂存在数据库中，代替Cookie）
    /// </summary>
    public class TempInfo : ITempInfo
    {
        /// <summary>
        /// One data port per provider instance, reused by all three methods, so calls on the same
        /// instance share its parameter list.
        /// </summary>
        private SqlDataport dp = new SqlDataport();

        #region ITempInfo 成员

        /// <summary>
        /// 保存临时信息
        /// </summary>
        public int Add(sydania.Model.TempInfo info)
        {
            dp.ClearSqlPareamters();
            dp.addParamenters("@UserID", info.UserID);
            dp.addParamenters("@ClassID", info.ClassID);
            dp.addParamenters("@SourceID", info.SourceID);
            dp.addParamenters("@Content", info.Content);
            // Returns the procedure's scalar as an int. State is not sent, so any starting state
            // is left to sp_TempInfo_add.
            return dp.execSPScalar("sp_TempInfo_add");
        }

        /// <summary>
        /// 获取临时信息，没有时返回null
        /// </summary>
        public sydania.Model.TempInfo GetInfo(sydania.Model.TempInfo info)
        {
            dp.ClearSqlPareamters();
            dp.addParamenters("@UserID", info.UserID);
            dp.addParamenters("@ClassID", info.ClassID);
            dp.addParamenters("@SourceID", info.SourceID);
            DataRow dr = dp.execSPGetDataRow("sp_TempInfo_getInfo");
            if (dr == null)
                return null;
            sydania.Model.TempInfo objInfo = new sydania.Model.TempInfo();
            // Values go through ToString and then int.Parse, so a DBNull in any of the four int
            // columns becomes an empty string and throws FormatException.
            objInfo.UserID = int.Parse(dr["UserID"].ToString());
            objInfo.ClassID = int.Parse(dr["ClassID"].ToString());
            objInfo.SourceID = int.Parse(dr["SourceID"].ToString());
            objInfo.State = int.Parse(dr["State"].ToString());
            // A DBNull Content becomes an empty string, not null.
            objInfo.Content = dr["Content"].ToString();
            return objInfo;
        }

        /// <summary>
        /// 修改临时信息的状态（1：过期不再使用）
        /// </summary>
        public int updateState(sydania.Model.TempInfo info)
        {
            dp.ClearSqlPareamters();
            dp.addParamenters("@UserID", info.UserID);
            dp.addParamenters("@ClassID", info.ClassID);
            dp.addParamenters("@SourceID", info.SourceID);
            dp.addParamenters("@State", info.State);
            return dp.execSPScalar("sp_TempInfo_updateState");
        }

        #endregion
    }
}
