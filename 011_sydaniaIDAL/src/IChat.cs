/*
 * Declares the chat data contract: user state and signature updates, message storage and history
 * reports, with paged queries taking a ChatMessageInfo as the filter and returning DataTableData.
 */
using System.Data;
using sydania.Model;
namespace sydania.IDAL
{
    /// <summary>
    /// Data access for the on-site chat between users and shops.
    /// </summary>
    public interface IChat
    {
        ChatUserInfo UserGetInfo(int UserId);
        /// <summary>
        /// State and SessionCode are written together in one call.
        /// </summary>
        bool UserUpdateState(int UserId, int State, string SessionCode);
        bool UserUpdateSign(int UserId, string Sign);
        int ChatMessageAdd(ChatMessageInfo info);
        DataTable ChatMessageGetStatInfo(int UserId);
        DataTable ChatMessageGet(ChatMessageInfo info);
        DataTableData ChatMessageGetPage(ChatMessageInfo info);
        DataTable GetOnlineUserList(int restID, int state);
        DataTableData GetLastUser(ChatMessageInfo info);
        DataTableData ChatHistoryReport(ChatMessageInfo info);
        DataTableData ChatRestHistoryReport(ChatMessageInfo info);
    }
}
