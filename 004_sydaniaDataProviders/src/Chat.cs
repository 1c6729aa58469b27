/*
 * Data access for online chat, covering chat users, messages, the online list, recent contacts and
 * history reports. Every method follows the same order on the shared SqlDataport: it clears the
 * parameter list, adds its own parameters, then runs one stored procedure. Results come back as
 * scalars, tables or paged DataTableData. UserGetInfo alone maps a row into a model object, and
 * GetLastUser alone builds a DataTableData by hand.
 */
using System.Data;
using sydania.Model;
using sydania.IDAL;

namespace sydania.DataProviders
{
    /// <summary>
    /// 在线聊天
    /// </summary>
    public class Chat : IChat
    {
        /// <summary>
        /// One SqlDataport per Chat instance, reused by every method. Its parameter list is shared
        /// state, which is why each method begins by clearing it.
        /// </summary>
        private SqlDataport dp = new SqlDataport();

        #region IChat 成员

        /// <summary>
        /// 获取聊天用户信息，没有时返回null
        /// </summary>
        public ChatUserInfo UserGetInfo(int UserId)
        {
            // Clearing first means parameters left by an earlier call on this instance are not
            // sent with this stored procedure.
            dp.ClearSqlPareamters();
            dp.addParamenters("@UserId", UserId);
            DataRow dr = dp.execSPGetDataRow("sp_Chat_User_getInfo");
            // No row gives null instead of an empty ChatUserInfo.
            if (dr == null)
                return null;
            ChatUserInfo info = new ChatUserInfo();
            // DBNull.ToString() returns an empty string, so a null UserId, Sex or PhotoId makes
            // int.Parse throw; the string fields get an empty string instead.
            info.UserId = int.Parse(dr["UserId"].ToString());
            info.Email = dr["Email"].ToString();
            info.NickName = dr["NickName"].ToString();
            info.Sex = int.Parse(dr["Sex"].ToString());
            info.PhotoId = int.Parse(dr["PhotoId"].ToString());
            info.Sign = dr["Sign"].ToString();
            info.SessionCode = dr["SessionCode"].ToString();
            return info;
        }

        /// <summary>
        /// 更新用户在线状态和会话标识
        /// </summary>
        public bool UserUpdateState(int UserId, int State, string SessionCode)
        {
            dp.ClearSqlPareamters();
            dp.addParamenters("@UserId", UserId);
            dp.addParamenters("@State", State);
            dp.addParamenters("@SessionCode", SessionCode);
            // Only a scalar above zero counts as success; zero or a negative value gives false.
            if (dp.execSPScalar("sp_Chat_User_updateState") > 0)
                return true;
            return false;
        }

        /// <summary>
        /// 修改签名
        /// </summary>
        public bool UserUpdateSign(int UserId, string Sign)
        {
            dp.ClearSqlPareamters();
            dp.addParamenters("@UserId", UserId);
            dp.addParamenters("@Sign", Sign);
            // Same rule as UserUpdateState: true only for a scalar above zero.
            if (dp.execSPScalar("sp_Chat_User_updateSign") > 0)
                return true;
            return false;
        }

        /// <summary>
        /// 发送消息
        /// </summary>
        public int ChatMessageAdd(ChatMessageInfo info)
        {
            dp.ClearSqlPareamters();
            dp.addParamenters("@FromUserId", info.FromUserId);
            dp.addParamenters("@ToUserId", info.ToUserId);
            dp.addParamenters("@RestId", info.RestId);
            dp.addParamenters("@Content", info.Content);
            // The scalar from the procedure is returned unchanged, without the above-zero test the
            // update methods use.
            return dp.execSPScalar("sp_Chat_Message_append");
        }

        /// <summary>
        /// 获取新消息统计
        /// </summary>
        public DataTable ChatMessageGetStatInfo(int UserId)
        {
            dp.ClearSqlPareamters();
            dp.addParamenters("@UserId", UserId);
            return dp.execSPGetDataTable("sp_Chat_Message_getStatInfo");
        }

        /// <summary>
        /// 获取消息（IsGetAmount为1时只返回条数）
        /// </summary>
        public DataTable ChatMessageGet(ChatMessageInfo info)
        {
            dp.ClearSqlPareamters();
            dp.addParamenters("@RestId", info.RestId);
            dp.addParamenters("@FromUserId", info.FromUserId);
            dp.addParamenters("@ToUserId", info.ToUserId);
            dp.addParamenters("@State", info.State);
            dp.addParamenters("@IsGetAmount", info.IsGetAmount);
            return dp.execSPGetDataTable("sp_Chat_Message_get");
        }

        /// <summary>
        /// 分页获取聊天记录
        /// </summary>
        public DataTableData ChatMessageGetPage(ChatMessageInfo info)
        {
            dp.ClearSqlPareamters();
            dp.addParamenters("@FromUserId", info.FromUserId);
            dp.addParamenters("@ToUserId", info.ToUserId);
            dp.addParamenters("@IsGetHistory", info.IsGetHistory);
            dp.addParamenters("@State", info.State);
            // Page size and index go to execSPGetPageDataTable and are not added as named
            // parameters.
            return dp.execSPGetPageDataTable("sp_Chat_Message_getPage", info.PageSize, info.PageIndex);
        }

        /// <summary>
        /// 获取餐厅的在线掌柜列表
        /// </summary>
        public DataTable GetOnlineUserList(int restID, int state)
        {
            dp.ClearSqlPareamters();
            dp.addParamenters("@RestId", restID);
            dp.addParamenters("@State", state);
            return dp.execSPGetDataTable("sp_Chat_User_getOnlineList");
        }

        /// <summary>
        /// 获取最近聊天的人
        /// </summary>
        public DataTableData GetLastUser(ChatMessageInfo info)
        {
            dp.ClearSqlPareamters();
            dp.addParamenters("@UserId", info.UserID);
            // Limit is sent to the procedure; this method does no trimming of its own.
            dp.addParamenters("@Limit", info.Limit);
            DataTableData data = new DataTableData();
            data.Data = dp.execSPGetDataTable("sp_Chat_User_getLastList");
            // The result is not paged, so RecordCount is simply the row count: 5 rows give 5, and
            // a null table gives 0 with Data left null.
            data.RecordCount = data.Data == null ? 0 : data.Data.Rows.Count;
            return data;
        }

        /// <summary>
        /// 聊天记录报表
        /// </summary>
        public DataTableData ChatHistoryReport(ChatMessageInfo info)
        {
            dp.ClearSqlPareamters();
            dp.addParamenters("@UserId", info.UserID);
            dp.addParamenters("@RestId", info.RestId);
            // Both report methods take UserID and RestId from the same ChatMessageInfo and differ
            // only in the procedure they call.
            return dp.execSPGetPageDataTable("sp_Chat_Message_getHistoryReport", info.PageSize, info.PageIndex);
        }

        /// <summary>
        /// 饭店聊天记录报表（饭店名字，来自用户，发给用户，消息内容）
        /// </summary>
        public DataTableData ChatRestHistoryReport(ChatMessageInfo info)
        {
            dp.ClearSqlPareamters();
            dp.addParamenters("@UserId", info.UserID);
            dp.addParamenters("@RestId", info.RestId);
            return dp.execSPGetPageDataTable("sp_Chat_Message_getRestHistoryReport", info.PageSize, info.PageIndex);
        }

        #endregion
    }
}
