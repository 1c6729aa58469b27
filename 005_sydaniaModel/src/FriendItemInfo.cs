/*
 * Describes one friend entry: the friend's user id, email and nickname, a custom name, the ClassId
 * and ClassName it sits under, and when it was added.
 */
using System;
namespace sydania.Model
{
    public class FriendItemInfo
    {
        private int _Id;
        private int _FriendUserId;
        private string _FriendUserEmail;
        private string _FriendUserNickName;
        /// <summary>
        /// ClassId and ClassName are set independently, so nothing here keeps the name consistent
        /// with the id.
        /// </summary>
        private int _ClassId;
        private string _ClassName;
        private string _CustomName;
        /// <summary>
        /// Reads DateTime.MinValue until assigned, since DateTime is a struct and cannot be null.
        /// </summary>
        private DateTime _AddTime;
        public int Id { get { return _Id; } set { _Id = value; } }
        public int FriendUserId { get { return _FriendUserId; } set { _FriendUserId = value; } }
        public string FriendUserEmail { get { return _FriendUserEmail; } set { _FriendUserEmail = value; } }
        public string FriendUserNickName { get { return _FriendUserNickName; } set { _FriendUserNickName = value; } }
        public int ClassId { get { return _ClassId; } set { _ClassId = value; } }
        public string ClassName { get { return _ClassName; } set { _ClassName = value; } }
        public string CustomName { get { return _CustomName; } set { _CustomName = value; } }
        public DateTime AddTime { get { return _AddTime; } set { _AddTime = value; } }
    }
}
