/*
 * Holds one page of AreaManagerSetInfo items and its PageInfo. Both start as new instances, so
 * readers can use them without a null check unless a setter clears them.
 */
using System.Collections.Generic;
namespace sydania.Model
{
    public class AreaManagerSetList
    {
        private IList<AreaManagerSetInfo> _Items = new List<AreaManagerSetInfo>();
        private PageInfo _PageInfo = new PageInfo();
        public IList<AreaManagerSetInfo> Items { get { return _Items; } set { _Items = value; } }
        public PageInfo PageInfo { get { return _PageInfo; } set { _PageInfo = value; } }
    }
}
