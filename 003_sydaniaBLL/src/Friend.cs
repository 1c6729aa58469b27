using sydania.IDAL;
using sydania.DALFactory;
using sydania.Model;

namespace sydania.BLL {
    /// <summary>
    /// 好友业务逻辑
    /// </summary>
    public class Friend {
        /// <summary>
        /// 访问IDAL层接口
        /// </summary>
        private readonly static IFriend DAL = DataAccess.CreateFriend();

        /// <summary>
        /// 添加分组
        /// </summary>
        /// <param name="UserId">操作者Id</param>
        /// <param name="Name">分组名</param>
        /// <returns>成功 or 失败</returns>
        public bool ClassAppend(int UserId, string Name) {
            // The static DAL is created once for the type and shared by every Friend instance. No
            // checks on ids or names are made here, so they reach the data layer exactly as given.
            return DAL.ClassAppend(UserId, Name);
        }

        /// <summary>
        /// 删除分组
        /// </summary>
        /// <param name="UserId">操作者Id</param>
        /// <param name="ClassId">分组Id</param>
        /// <returns>成功 or 失败</returns>
        public bool ClassDelete(int UserId, int ClassId) {
            // The bool comes straight from the data layer. This class checks neither whether
            // ClassId belongs to UserId nor whether the group is empty.
            return DAL.ClassDelete(UserId, ClassId);
        }

        /// <summary>
        /// 更改分组名
        /// </summary>
        /// <param name="UserId">操作者Id</param>
        /// <param name="ClassId">分组Id</param>
        /// <param name="Name">分组名</param>
        /// <returns>成功 or 失败</returns>
        public bool ClassRename(int UserId, int ClassId, string Name) {
            // An empty or null Name is passed on unchanged, since no validation happens at this
            // level.
            return DAL.ClassRename(UserId, ClassId, Name);
        }

        /// <summary>
        /// 添加好友
        /// </summary>
        /// <param name="UserId">操作这Id</param>
        /// <param name="ClassId">分组Id</param>
        /// <param name="FriendUserId">被操作者Id</param>
        /// <param name="CustomName">好友姓名</param>
        /// <returns>成功 or 失败</returns>
        public bool ItemAppend(int UserId, int ClassId, int FriendUserId, string CustomName) {
            // Duplicate or self-referencing FriendUserId values are not filtered here; whatever
            // the data layer returns is the result.
            return DAL.ItemAppend(UserId, ClassId, FriendUserId, CustomName);
        }

        /// <summary>
        /// 删除好友
        /// </summary>
        /// <param name="UserId">操作者Id</param>
        /// <param name="FriendUserId">被操作者Id</param>
        /// <returns>成功 or 失败</returns>
        public bool ItemDelete(int UserId, int FriendUserId) {
            // A friend is identified by the UserId/FriendUserId pair alone, without a group id.
            return DAL.ItemDelete(UserId, FriendUserId);
        }

        /// <summary>
        /// 更改好友昵称
        /// </summary>
        /// <param name="UserId">操作者Id</param>
        /// <param name="FriendUserId">被操作者Id</param>
        /// <param name="CustomName">更改为的好友昵称</param>
        /// <returns>成功 or 失败</returns>
        public bool ItemUpdateCustomName(int UserId, int FriendUserId, string CustomName) {
            return DAL.ItemUpdateCustomName(UserId, FriendUserId, CustomName);
        }

        /// <summary>
        /// 把某好友移动到另一分组
        /// </summary>
        /// <param name="UserId">操作者Id</param>
        /// <param name="FriendUserId">被操作者Id</param>
        /// <param name="TargetClassId">移动到的分组Id</param>
        /// <returns>成功 or 失败</returns>
        public bool ItemChangeClass(int UserId, int FriendUserId, int TargetClassId) {
            // TargetClassId is passed through without checking that the group exists or belongs to
            // UserId.
            return DAL.ItemChangeClass(UserId, FriendUserId, TargetClassId);
        }

        /// <summary>
        /// 取好友信息
        /// </summary>
        /// <returns>好友信息</returns>
        public FriendInfo GetInfo(int UserId) {
            // Returns the data layer's FriendInfo for UserId as is, including null if it returns
            // null.
            return DAL.GetInfo(UserId);
        }
    }
}
