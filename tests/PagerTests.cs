using PageInfoControl;
using Xunit;

namespace sydania.Tests
{
    // The list pages page through their rows by rewriting the page number in the address.
    public class PagerTests
    {
        [Fact]
        public void PageParameterIsReadAndReplaced()
        {
            var p = new ParameterStru("/Rest/Manage/RestOrderQuery.aspx?RestId=5&page=3&x=1", "page");
            Assert.Equal("3", p.ParameterValue);
            Assert.Equal("/rest/manage/restorderquery.aspx?restid=5&page=4&x=1", p.replaceParameter("page", "4"));

            var last = new ParameterStru("/list.aspx?x=1&page=12", "page");
            Assert.Equal("12", last.ParameterValue);

            // the page-number links (SendPageNo) rewrite the PageNo the pager added to the
            // address, and the lower-case one its own links carry
            Assert.Equal("/index.aspx?areaID=3&pageno=2", p.replaceParameter("/index.aspx?areaID=3&PageNo=1", "PageNo", "2"));
            Assert.Equal("/index.aspx?areaID=3&pageno=3", p.replaceParameter("/index.aspx?areaID=3&pageno=2", "PageNo", "3"));

            // another parameter whose name ends in the page's name is left alone, and an
            // address without the parameter gets it
            var other = new ParameterStru("/list.aspx?restpage=2&page=3", "page");
            Assert.Equal("3", other.ParameterValue);
            Assert.Equal("/list.aspx?restpage=2&page=4", other.replaceParameter("page", "4"));
            Assert.Equal("/list.aspx?x=1&page=2", new ParameterStru("/list.aspx?x=1", "page").replaceParameter("page", "2"));
        }
    }
}
