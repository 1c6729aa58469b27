/*
 * One recommend zone with its name, an OrderNumber, and the province, city and region it falls in.
 * Only the region has an id beside its name, while the province and city are held as names alone.
 */
namespace sydania.Model
{
    public class CommendZoneInfo
    {
        private int _ZoneId;
        private string _ZoneName;
        /// <summary>
        /// OrderNumber is a plain int that defaults to 0, and nothing here enforces a sort order or
        /// uniqueness.
        /// </summary>
        private int _OrderNumber;
        private string _ProvinceName;
        private string _CityName;
        private int _RegionID;
        private string _RegionName;
        public int ZoneId { get { return _ZoneId; } set { _ZoneId = value; } }
        public string ZoneName { get { return _ZoneName; } set { _ZoneName = value; } }
        public int OrderNumber { get { return _OrderNumber; } set { _OrderNumber = value; } }
        public string ProvinceName { get { return _ProvinceName; } set { _ProvinceName = value; } }
        public string CityName { get { return _CityName; } set { _CityName = value; } }
        public int RegionID { get { return _RegionID; } set { _RegionID = value; } }
        public string RegionName { get { return _RegionName; } set { _RegionName = value; } }
    }
}
