/*
 * Declares the friend-list contract: every operation is scoped by the owning UserId and reports
 * success as a bool, except GetInfo, which returns a FriendInfo.
 */
using sydania.Model;
namespace sydania.IDAL
{
    /// <summary>
    /// Data access for friends and friend classes.
    /// </summary>
    public interface IFriend
    {
        bool ClassAppend(int UserId, string Name);
        bool ClassDelete(int UserId, int ClassId);
        bool ClassRename(int UserId, int ClassId, string Name);
        bool ItemAppend(int UserId, int ClassId, int FriendUserId, string CustomName);
        /// <summary>
        /// The friend is identified by FriendUserId alone; no ClassId is passed.
        /// </summary>
        bool ItemDelete(int UserId, int FriendUserId);
        bool ItemUpdateCustomName(int UserId, int FriendUserId, string CustomName);
        bool ItemChangeClass(int UserId, int FriendUserId, int TargetClassId);
        FriendInfo GetInfo(int UserId);
    }
}
