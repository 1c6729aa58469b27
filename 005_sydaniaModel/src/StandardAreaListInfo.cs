/*
 * Holds one page of StandardAreaInfo items with its PageInfo; both start as new empty objects and
 * stay non-null until reassigned.
 */
using System.Collections.Generic;
namespace sydania.Model
{
    public class StandardAreaListInfo
    {
        private IList<StandardAreaInfo> _Items = new List<StandardAreaInfo>();
        private PageInfo _PageInfo = new PageInfo();
        public IList<StandardAreaInfo> Items { get { return _Items; } set { _Items = value; } }
        public PageInfo PageInfo { get { return _PageInfo; } set { _PageInfo = value; } }
    }
}
