/*
 * Bundles filters for listing a shop's delivery areas: shop and region ids, an area name, a
 * letter, a sort type, an allowed-area count, and a page index and size.
 */
namespace sydania.Model.Shop
{
    public class DeliverAreaParamtersInfo
    {
        private int _ShopId;
        private int _RegionId;
        /// <summary>
        /// AreaName and Letter start as empty strings, not null, so string operations on them work
        /// before they are assigned.
        /// </summary>
        private string _AreaName = string.Empty;
        private string _Letter = string.Empty;
        private int _sortType;
        private int _AllowAreaCount;
        private int _PageIndex;
        private int _PageSize;
        public int ShopId { get { return _ShopId; } set { _ShopId = value; } }
        public int RegionId { get { return _RegionId; } set { _RegionId = value; } }
        public string AreaName { get { return _AreaName; } set { _AreaName = value; } }
        public string Letter { get { return _Letter; } set { _Letter = value; } }
        public int sortType { get { return _sortType; } set { _sortType = value; } }
        public int AllowAreaCount { get { return _AllowAreaCount; } set { _AllowAreaCount = value; } }
        public int PageIndex { get { return _PageIndex; } set { _PageIndex = value; } }
        public int PageSize { get { return _PageSize; } set { _PageSize = value; } }
    }
}
