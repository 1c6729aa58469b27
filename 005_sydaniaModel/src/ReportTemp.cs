/*
 * Pairs a prebuilt HTML string with a PageInfo, created empty, for paged report output.
 */
namespace sydania.Model
{
    public class ReportTemp
    {
        private string _HtmlStr;
        private PageInfo _pageInfo = new PageInfo();
        public string HtmlStr { get { return _HtmlStr; } set { _HtmlStr = value; } }
        public PageInfo pageInfo { get { return _pageInfo; } set { _pageInfo = value; } }
    }
}
