/*
 * Describes one area record with its own Id and Name plus ProvinceId/ProvinceName,
 * CityId/CityName, RegionId/RegionName and ZoneId/ZoneName pairs. Ids and names are separate
 * fields, so a caller that changes one must change the other, since nothing here keeps them in
 * agreement.
 */
namespace sydania.Model.Location
{
    public class AreaInfo
    {
        private int _Id;
        private string _Name;
        /// <summary>
        /// PhotoId is just an int; the class holds no image data.
        /// </summary>
        private int _PhotoId;
        private int _ProvinceId;
        private string _ProvinceName;
        private int _CityId;
        private string _CityName;
        private int _RegionId;
        private string _RegionName;
        private int _ZoneId;
        private string _ZoneName;
        private string _Address;
        /// <summary>
        /// State and IsDelete are independent ints; the class defines no allowed values, and a
        /// fresh instance has both at 0.
        /// </summary>
        private int _State;
        private int _IsDelete;
        public int Id { get { return _Id; } set { _Id = value; } }
        public string Name { get { return _Name; } set { _Name = value; } }
        public int PhotoId { get { return _PhotoId; } set { _PhotoId = value; } }
        public int ProvinceId { get { return _ProvinceId; } set { _ProvinceId = value; } }
        public string ProvinceName { get { return _ProvinceName; } set { _ProvinceName = value; } }
        public int CityId { get { return _CityId; } set { _CityId = value; } }
        public string CityName { get { return _CityName; } set { _CityName = value; } }
        public int RegionId { get { return _RegionId; } set { _RegionId = value; } }
        public string RegionName { get { return _RegionName; } set { _RegionName = value; } }
        public int ZoneId { get { return _ZoneId; } set { _ZoneId = value; } }
        public string ZoneName { get { return _ZoneName; } set { _ZoneName = value; } }
        public string Address { get { return _Address; } set { _Address = value; } }
        public int State { get { return _State; } set { _State = value; } }
        public int IsDelete { get { return _IsDelete; } set { _IsDelete = value; } }
    }
}
