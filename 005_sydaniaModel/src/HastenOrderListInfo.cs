/*
 * Pairs a list of HastenOrderInfo with a PageInfo, both created on construction, so a new object
 * has an empty list and a non-null page info.
 */
using System.Collections.Generic;
namespace sydania.Model
{
    public class HastenOrderListInfo
    {
        private IList<HastenOrderInfo> _Items = new List<HastenOrderInfo>();
        private PageInfo _PageInfo = new PageInfo();
        public IList<HastenOrderInfo> Items { get { return _Items; } set { _Items = value; } }
        public PageInfo PageInfo { get { return _PageInfo; } set { _PageInfo = value; } }
    }
}
