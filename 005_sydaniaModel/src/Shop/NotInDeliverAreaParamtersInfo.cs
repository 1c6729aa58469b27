/*
 * Carries a shop id, a province, city, region and zone id chain and an area name; AreaName
 * defaults to null, unlike the empty-string default in DeliverAreaParamtersInfo.
 */
namespace sydania.Model.Shop
{
    public class NotInDeliverAreaParamtersInfo
    {
        private int _ShopId;
        private int _ProvinceId;
        private int _CityId;
        private int _RegionId;
        private int _ZoneId;
        private string _AreaName;
        public int ShopId { get { return _ShopId; } set { _ShopId = value; } }
        public int ProvinceId { get { return _ProvinceId; } set { _ProvinceId = value; } }
        public int CityId { get { return _CityId; } set { _CityId = value; } }
        public int RegionId { get { return _RegionId; } set { _RegionId = value; } }
        public int ZoneId { get { return _ZoneId; } set { _ZoneId = value; } }
        public string AreaName { get { return _AreaName; } set { _AreaName = value; } }
    }
}
