/*
 * Represents one city with its province id and name. Because the constructor seeds the name
 * fields, Cityname and ProvName can be concatenated or compared on a fresh instance without a null
 * check. The setters can still assign null.
 */
namespace sydania.Model
{
    public class City
    {
        private int _CityId;
        private string _Cityname;
        private int _ProvinceID;
        private string _ProvName;
        /// <summary>
        /// Same defaults as Region and Province: ids 0 and empty names.
        /// </summary>
        public City()
        {
            _CityId = _ProvinceID = 0;
            _Cityname = _ProvName = string.Empty;
        }
        public int CityId { get { return _CityId; } set { _CityId = value; } }
        public string Cityname { get { return _Cityname; } set { _Cityname = value; } }
        public int ProvinceID { get { return _ProvinceID; } set { _ProvinceID = value; } }
        public string ProvName { get { return _ProvName; } set { _ProvName = value; } }
    }
}
