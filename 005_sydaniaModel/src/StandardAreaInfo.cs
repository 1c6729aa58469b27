/*
 * Describes one standard area: its id, name and address, a photo id, and a four-level location of
 * province, city, region and zone, each stored as both an id and a name.
 */
namespace sydania.Model
{
    public class StandardAreaInfo
    {
        private int _Id;
        private string _Name;
        private int _ProvinceId;
        private int _CityId;
        private int _RegionId;
        private int _ZoneId;
        /// <summary>
        /// Each name field is set independently of its id, so nothing here keeps, say, CityName in
        /// step with CityId.
        /// </summary>
        private string _ProvinceName;
        private string _CityName;
        private string _RegionName;
        private string _ZoneName;
        private string _Address;
        /// <summary>
        /// PhotoId is an int reference; it reads 0 when unset.
        /// </summary>
        private int _PhotoId;
        public int Id { get { return _Id; } set { _Id = value; } }
        public string Name { get { return _Name; } set { _Name = value; } }
        public int ProvinceId { get { return _ProvinceId; } set { _ProvinceId = value; } }
        public int CityId { get { return _CityId; } set { _CityId = value; } }
        public int RegionId { get { return _RegionId; } set { _RegionId = value; } }
        public int ZoneId { get { return _ZoneId; } set { _ZoneId = value; } }
        public string ProvinceName { get { return _ProvinceName; } set { _ProvinceName = value; } }
        public string CityName { get { return _CityName; } set { _CityName = value; } }
        public string RegionName { get { return _RegionName; } set { _RegionName = value; } }
        public string ZoneName { get { return _ZoneName; } set { _ZoneName = value; } }
        public string Address { get { return _Address; } set { _Address = value; } }
        public int PhotoId { get { return _PhotoId; } set { _PhotoId = value; } }
    }
}
