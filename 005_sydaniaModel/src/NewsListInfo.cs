using System.Collections.Generic;
namespace sydania.Model
{
    /// <summary>
    /// Pairs a NewsInfo list with a PageInfo; a new instance starts with an empty list and a new
    /// PageInfo.
    /// </summary>
    public class NewsListInfo
    {
        private IList<NewsInfo> _Items = new List<NewsInfo>();
        private PageInfo _PageInfo = new PageInfo();
        public IList<NewsInfo> Items { get { return _Items; } set { _Items = value; } }
        public PageInfo PageInfo { get { return _PageInfo; } set { _PageInfo = value; } }
    }
}
