/*
 * One page of CommendRestInfo items with its PageInfo. Both are created up front, so a new list is
 * empty rather than null.
 */
using System.Collections.Generic;
namespace sydania.Model
{
    public class CommendRestList
    {
        private IList<CommendRestInfo> _Items = new List<CommendRestInfo>();
        private PageInfo _PageInfo = new PageInfo();
        public IList<CommendRestInfo> Items { get { return _Items; } set { _Items = value; } }
        public PageInfo PageInfo { get { return _PageInfo; } set { _PageInfo = value; } }
    }
}
