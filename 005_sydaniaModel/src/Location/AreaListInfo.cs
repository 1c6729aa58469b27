using System.Collections.Generic;
namespace sydania.Model.Location
{
    /// <summary>
    /// Pairs a list of AreaInfo with a PageInfo; both start non-null, but the setters accept any
    /// value, null included.
    /// </summary>
    public class AreaListInfo
    {
        private IList<AreaInfo> _Items = new List<AreaInfo>();
        private PageInfo _PageInfo = new PageInfo();
        public IList<AreaInfo> Items { get { return _Items; } set { _Items = value; } }
        public PageInfo PageInfo { get { return _PageInfo; } set { _PageInfo = value; } }
    }
}
