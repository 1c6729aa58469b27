/*
 * Describes one zone together with a region, a city and a province, each stored as an int id next
 * to its name string, plus Note and Color text. The names are copies kept beside the ids, so
 * nothing here keeps a name in step with its id. All properties are plain stores without checks.
 */
namespace sydania.Model
{
    public class Zone
    {
        private int _ZoneId;
        private string _ZoneName;
        private int _RegionId;
        private string _RegionName;
        private int _CityID;
        private string _CityName;
        private int _ProvinceID;
        private string _ProvName;
        private string _Note;
        private string _Color;
        public int ZoneId { get { return _ZoneId; } set { _ZoneId = value; } }
        public string ZoneName { get { return _ZoneName; } set { _ZoneName = value; } }
        public int RegionId { get { return _RegionId; } set { _RegionId = value; } }
        public string RegionName { get { return _RegionName; } set { _RegionName = value; } }
        public int CityID { get { return _CityID; } set { _CityID = value; } }
        public string CityName { get { return _CityName; } set { _CityName = value; } }
        public int ProvinceID { get { return _ProvinceID; } set { _ProvinceID = value; } }
        public string ProvName { get { return _ProvName; } set { _ProvName = value; } }
        public string Note { get { return _Note; } set { _Note = value; } }
        public string Color { get { return _Color; } set { _Color = value; } }
    }
}
