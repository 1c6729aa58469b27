/*
 * Pairs a page of SuiteMenuTableInfo items with a PageInfo. Both start as fresh, empty objects, so
 * neither is null unless a setter assigns null.
 */
using System.Collections.Generic;
namespace sydania.Model
{
    public class SuiteMenuTableList
    {
        private IList<SuiteMenuTableInfo> _List = new List<SuiteMenuTableInfo>();
        private PageInfo _PageInfo = new PageInfo();
        public IList<SuiteMenuTableInfo> List { get { return _List; } set { _List = value; } }
        public PageInfo PageInfo { get { return _PageInfo; } set { _PageInfo = value; } }
    }
}
