/*
 * Collects search inputs for a listing: five location ids, text filters and three range strings, a
 * menu class and food mode, paging, a sort field and direction, and a DeliverDay. It does no
 * parsing or validation; every value is passed through exactly as set.
 */
namespace sydania.Model
{
    public class OrderNavigationRestParameters
    {
        /// <summary>
        /// Each location id starts at 0, which a consumer has to treat as either unset or a real
        /// id; this class does not say which.
        /// </summary>
        private int _ProvinceId;
        private int _CityId;
        private int _RegionId;
        private int _ZoneId;
        private int _AreaId;
        /// <summary>
        /// DeliverMoneyRange, DeliverDateRange and PriceRange are strings, so their range format is
        /// left to whatever reads them.
        /// </summary>
        private string _DeliverMoneyRange;
        private string _RestName;
        private int _MenuClass;
        private string _MenuName;
        private int _FoodMode;
        private string _DeliverDateRange;
        private string _PriceRange;
        private string _AreaName;
        /// <summary>
        /// PageIndex and PageSize default to 0 and are not checked against negatives.
        /// </summary>
        private int _PageIndex;
        private int _PageSize;
        /// <summary>
        /// OrderByFieldId and OrderByDirectionId are plain ints with no defined set of values here.
        /// </summary>
        private int _OrderByFieldId;
        private int _OrderByDirectionId;
        private int _DeliverDay;
        public int ProvinceId { get { return _ProvinceId; } set { _ProvinceId = value; } }
        public int CityId { get { return _CityId; } set { _CityId = value; } }
        public int RegionId { get { return _RegionId; } set { _RegionId = value; } }
        public int ZoneId { get { return _ZoneId; } set { _ZoneId = value; } }
        public int AreaId { get { return _AreaId; } set { _AreaId = value; } }
        public string DeliverMoneyRange { get { return _DeliverMoneyRange; } set { _DeliverMoneyRange = value; } }
        public string RestName { get { return _RestName; } set { _RestName = value; } }
        public int MenuClass { get { return _MenuClass; } set { _MenuClass = value; } }
        public string MenuName { get { return _MenuName; } set { _MenuName = value; } }
        public int FoodMode { get { return _FoodMode; } set { _FoodMode = value; } }
        public string DeliverDateRange { get { return _DeliverDateRange; } set { _DeliverDateRange = value; } }
        public string PriceRange { get { return _PriceRange; } set { _PriceRange = value; } }
        public string AreaName { get { return _AreaName; } set { _AreaName = value; } }
        public int PageIndex { get { return _PageIndex; } set { _PageIndex = value; } }
        public int PageSize { get { return _PageSize; } set { _PageSize = value; } }
        public int OrderByFieldId { get { return _OrderByFieldId; } set { _OrderByFieldId = value; } }
        public int OrderByDirectionId { get { return _OrderByDirectionId; } set { _OrderByDirectionId = value; } }
        public int DeliverDay { get { return _DeliverDay; } set { _DeliverDay = value; } }
    }
}
