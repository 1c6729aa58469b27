/*
 * Groups UserRestCollectInfo items with their PageInfo; both start as new empty objects, so
 * neither is null until reassigned.
 */
using System.Collections.Generic;
namespace sydania.Model
{
    public class UserRestCollectListInfo
    {
        private IList<UserRestCollectInfo> _Items = new List<UserRestCollectInfo>();
        private PageInfo _PageInfo = new PageInfo();
        public IList<UserRestCollectInfo> Items { get { return _Items; } set { _Items = value; } }
        public PageInfo PageInfo { get { return _PageInfo; } set { _PageInfo = value; } }
    }
}
