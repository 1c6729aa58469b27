/*
 * Returns one page of DeliverAreaInfo items with its PageInfo and an HtmlStr string; Items and
 * PageInfo start as new objects, while HtmlStr starts null.
 */
using System.Collections.Generic;
namespace sydania.Model.Shop
{
    public class DeliverAreaListInfo
    {
        private IList<DeliverAreaInfo> _Items = new List<DeliverAreaInfo>();
        private PageInfo _PageInfo = new PageInfo();
        private string _HtmlStr;
        public IList<DeliverAreaInfo> Items { get { return _Items; } set { _Items = value; } }
        public PageInfo PageInfo { get { return _PageInfo; } set { _PageInfo = value; } }
        public string HtmlStr { get { return _HtmlStr; } set { _HtmlStr = value; } }
    }
}
