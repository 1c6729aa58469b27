/*
 * Pairs a list of HandbookTopicInfo with a PageInfo; both start as fresh objects, so neither is
 * null unless a caller assigns null.
 */
using System.Collections.Generic;
namespace sydania.Model
{
    public class HandBookTopicListinfo
    {
        private IList<HandbookTopicInfo> _Items = new List<HandbookTopicInfo>();
        private PageInfo _PageInfo = new PageInfo();
        public IList<HandbookTopicInfo> Items { get { return _Items; } set { _Items = value; } }
        public PageInfo PageInfo { get { return _PageInfo; } set { _PageInfo = value; } }
    }
}
