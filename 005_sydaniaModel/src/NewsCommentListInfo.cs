using System.Collections.Generic;
namespace sydania.Model
{
    /// <summary>
    /// Pairs a list of NewsCommentInfo with a PageInfo, both created per instance; the setters
    /// allow replacing either, even with null.
    /// </summary>
    public class NewsCommentListInfo
    {
        private IList<NewsCommentInfo> _Items = new List<NewsCommentInfo>();
        private PageInfo _PageInfo = new PageInfo();
        public IList<NewsCommentInfo> Items { get { return _Items; } set { _Items = value; } }
        public PageInfo PageInfo { get { return _PageInfo; } set { _PageInfo = value; } }
    }
}
