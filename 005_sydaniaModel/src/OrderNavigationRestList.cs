using System.Collections.Generic;
namespace sydania.Model
{
    /// <summary>
    /// Pairs a list of OrderNavigationRestInfo with a PageInfo; both start non-null, though the
    /// setters accept null.
    /// </summary>
    public class OrderNavigationRestList
    {
        private IList<OrderNavigationRestInfo> _Items = new List<OrderNavigationRestInfo>();
        private PageInfo _PageInfo = new PageInfo();
        public IList<OrderNavigationRestInfo> Items { get { return _Items; } set { _Items = value; } }
        public PageInfo PageInfo { get { return _PageInfo; } set { _PageInfo = value; } }
    }
}
