/*
 * Bundles area search inputs: four location ids, a Name, State and IsDelete, and a PageIndex and
 * PageSize.
 */
namespace sydania.Model.Location
{
    public class AreaParamInfo
    {
        /// <summary>
        /// Every int starts at 0 and Name at null, so this class alone cannot tell an unset filter
        /// from an explicit 0.
        /// </summary>
        private int _ProvinceId;
        private int _CityId;
        private int _RegionId;
        private int _ZoneId;
        private string _Name;
        private int _State;
        private int _IsDelete;
        /// <summary>
        /// PageIndex and PageSize are not checked, so 0 or negative values pass through unchanged.
        /// </summary>
        private int _PageIndex;
        private int _PageSize;
        public int ProvinceId { get { return _ProvinceId; } set { _ProvinceId = value; } }
        public int CityId { get { return _CityId; } set { _CityId = value; } }
        public int RegionId { get { return _RegionId; } set { _RegionId = value; } }
        public int ZoneId { get { return _ZoneId; } set { _ZoneId = value; } }
        public string Name { get { return _Name; } set { _Name = value; } }
        public int State { get { return _State; } set { _State = value; } }
        public int IsDelete { get { return _IsDelete; } set { _IsDelete = value; } }
        public int PageIndex { get { return _PageIndex; } set { _PageIndex = value; } }
        public int PageSize { get { return _PageSize; } set { _PageSize = value; } }
    }
}
