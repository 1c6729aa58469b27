/*
 * Groups a list of UserOrderRateInfo items with their PageInfo and an HtmlStr string; the list and
 * PageInfo start as new empty objects, HtmlStr starts null.
 */
using System.Collections.Generic;
namespace sydania.Model
{
    public class UserOrderRateList
    {
        private IList<UserOrderRateInfo> _Items = new List<UserOrderRateInfo>();
        private PageInfo _PageInfo = new PageInfo();
        private string _HtmlStr;
        public IList<UserOrderRateInfo> Items { get { return _Items; } set { _Items = value; } }
        public PageInfo PageInfo { get { return _PageInfo; } set { _PageInfo = value; } }
        public string HtmlStr { get { return _HtmlStr; } set { _HtmlStr = value; } }
    }
}
