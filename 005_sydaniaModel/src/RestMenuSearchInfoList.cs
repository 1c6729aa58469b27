/*
 * One page of menu search rows. Items starts as an empty List and PageInfo as a new PageInfo, so
 * both are usable without any assignment.
 */
using System.Collections.Generic;
namespace sydania.Model
{
    public class RestMenuSearchInfoList
    {
        private IList<RestMenuSearchInfo> _Items = new List<RestMenuSearchInfo>();
        private PageInfo _PageInfo = new PageInfo();
        public IList<RestMenuSearchInfo> Items { get { return _Items; } set { _Items = value; } }
        public PageInfo PageInfo { get { return _PageInfo; } set { _PageInfo = value; } }
    }
}
