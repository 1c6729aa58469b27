/*
 * Business layer for online chat that forwards each call to one IChat data object from DataAccess,
 * passing arguments and results through unchanged. The only added logic is in
 * ChatMessageGetAmount, which reruns the ChatMessageGet query in count mode and reads the count
 * from the first cell of the returned table.
 */
using System;
using System.Data;
using sydania.DALFactory;
using sydania.Model;
using sydania.IDAL;


namespace sydania.BLL
{
    /// <summary>
    /// 在线聊天管理
    /// </summary>
    public class Chat
    {
        /// <summary>
        /// Static, so every Chat instance shares the one data object created when the class is
        /// first used.
        /// </summary>
        private static readonly IChat dal = DataAccess.CreateChat();

        public Chat() { }

        public ChatUserInfo UserGetInfo(int UserId)
        {
            return dal.UserGetInfo(UserId);
        }

        public bool UserUpdateState(int UserId, int State, string SessionCode)
        {
            return dal.UserUpdateState(UserId, State, SessionCode);
        }

        public bool UserUpdateSign(int UserId, string Sign)
        {
            return dal.UserUpdateSign(UserId, Sign);
        }

        public int ChatMessageAdd(ChatMessageInfo info)
        {
            return dal.ChatMessageAdd(info);
        }

        public DataTable ChatMessageGetStatInfo(int UserId)
        {
            return dal.ChatMessageGetStatInfo(UserId);
        }

        public DataTable ChatMessageGet(ChatMessageInfo info)
        {
            return dal.ChatMessageGet(info);
        }

        public int ChatMessageGetAmount(ChatMessageInfo info)
        {
            int Amount = 0;
            // Sets the count flag on the caller's own object before querying, so the same info
            // passed later to ChatMessageGet still has IsGetAmount set to 1.
            info.IsGetAmount = 1;
            DataTable dt = dal.ChatMessageGet(info);
            // A table with no rows makes Rows[0] throw, and a non-numeric cell makes Convert
            // throw. Both are swallowed and 0 is returned, as it is for a null table.
            try
            {
                if (dt != null)
                    Amount = Convert.ToInt32(dt.Rows[0][0]);
            }
            catch
            {
            }
            return Amount;
        }
        /// <summary>
        /// 获取聊天信息
        /// </summary>
        /// <param name="info">存储查询所需信息的实体类</param>
        /// <returns>返回聊天信息</returns>
        public DataTableData ChatMessageGetPage(ChatMessageInfo info)
        {
            return dal.ChatMessageGetPage(info);
        }
        /// <summary>
        /// 获取得在线用户列表
        /// </summary>
        /// <param name="restID">餐厅ID</param>
        /// <param name="state">在线状态</param>
        /// <returns>返回在线用户列表</returns>
        public DataTable GetOnlineUserList(int restID, int state)
        {
            return dal.GetOnlineUserList(restID, state);
        }

        public DataTableData GetLastUser(ChatMessageInfo info)
        {
            return dal.GetLastUser(info);
        }

        public DataTableData ChatHistoryReport(ChatMessageInfo info)
        {
            return dal.ChatHistoryReport(info);
        }

        /// <summary>
        /// 饭店数据（显示饭店名字，来自用户，发给用户，消息内容）
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public DataTableData ChatRestHistoryReport(ChatMessageInfo info)
        {
            return dal.ChatRestHistoryReport(info);
        }

    }
}
