/*
 * Holds one page of RestSearchInfo items with its PageInfo; both start as new empty objects, so
 * they stay non-null until reassigned.
 */
using System.Collections.Generic;
namespace sydania.Model
{
    public class RestSearchListInfo
    {
        private IList<RestSearchInfo> _Items = new List<RestSearchInfo>();
        private PageInfo _PageInfo = new PageInfo();
        public IList<RestSearchInfo> Items { get { return _Items; } set { _Items = value; } }
        public PageInfo PageInfo { get { return _PageInfo; } set { _PageInfo = value; } }
    }
}
