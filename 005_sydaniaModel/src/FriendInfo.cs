/*
 * Bundles FriendClassInfo groups with FriendItemInfo entries in two lists that start empty, so
 * callers can add or enumerate at once; a setter can still put null there.
 */
using System.Collections.Generic;
namespace sydania.Model
{
    public class FriendInfo
    {
        private IList<FriendClassInfo> _Class = new List<FriendClassInfo>();
        private IList<FriendItemInfo> _Items = new List<FriendItemInfo>();
        public IList<FriendClassInfo> Class { get { return _Class; } set { _Class = value; } }
        public IList<FriendItemInfo> Items { get { return _Items; } set { _Items = value; } }
    }
}
