/*
 * Reads and adds a user's favourite restaurants through stored procedures on a SqlDataport kept
 * per instance. getUserFavorite maps each returned row into a RestInfo that holds only RestId and
 * Name. RestToFavorite passes the procedure's status code back unchanged.
 */
using System.Collections.Generic;
using System.Data;
using sydania.Model;
using sydania.IDAL;

namespace sydania.DataProviders
{
    /// <summary>
    /// 收藏餐厅
    /// </summary>
    public class UserFaculty : IUserFaculty
    {
        private SqlDataport dp = new SqlDataport();

        /// <summary>
        /// 获取某个用户收藏的餐厅列表
        /// </summary>
        /// <param name="userID">用户编号</param>
        public IList<RestInfo> getUserFavorite(string userID)
        {
            // Created before the query runs, so a null table yields an empty list rather than
            // null.
            IList<RestInfo> restList = new List<RestInfo>();
            dp.ClearSqlPareamters();
            dp.addParamenters("@UserId", userID);
            DataTable dt = dp.execSPGetDataTable("sp_Member_Favorite_getRestList");
            if (dt != null)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    RestInfo info = new RestInfo();
                    // A DBNull RestId turns into an empty string, and int.Parse then throws
                    // FormatException, which aborts the whole list.
                    info.RestId = int.Parse(dr["RestId"].ToString());
                    info.Name = dr["Name"].ToString();
                    restList.Add(info);
                }
            }
            return restList;
        }

        #region IUserFaculty 成员

        /// <summary>
        /// 将餐厅添加到用户收藏餐厅列表
        /// </summary>
        /// <returns>1:保存成功 0:保存失败 -1:收藏餐厅已达到上限 -3:已经保存过该餐厅</returns>
        public int RestToFavorite(int restId, int userId)
        {
            dp.ClearSqlPareamters();
            dp.addParamenters("@RestId", restId);
            dp.addParamenters("@UserId", userId);
            return dp.execSPScalar("sp_Member_Favorite_addRest");
        }

        #endregion
    }
}
