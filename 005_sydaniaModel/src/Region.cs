/*
 * Plain location records. Region places one region inside its city and province and keeps both the
 * id and the display name of each level. Province holds an id and a name. Region only copies a
 * province's id and name as values and holds no reference to a Province object. Both constructors
 * reset every id to 0 and every name to an empty string. As a result, a new object has no null
 * strings until a caller assigns one.
 */
namespace sydania.Model
{
    public class Region
    {
        private int _regionid;
        private string _regionname;
        private int _cityID;
        private string _cityName;
        private int _provinceID;
        private string _provName;
        public int RegionId
        {
            get
            {
                return _regionid;
            }
            set
            {
                _regionid = value;
            }
        }
        public string RegionName
        {
            get
            {
                return _regionname;
            }
            set
            {
                _regionname = value;
            }
        }
        public int CityID
        {
            get
            {
                return _cityID;
            }
            set
            {
                _cityID = value;
            }
        }
        public string CityName
        {
            get
            {
                return _cityName;
            }
            set
            {
                _cityName = value;
            }
        }
        public int ProvinceID
        {
            get
            {
                return _provinceID;
            }
            set
            {
                _provinceID = value;
            }
        }
        public string ProvName
        {
            get
            {
                return _provName;
            }
            set
            {
                _provName = value;
            }
        }
        public Region()
        {
            // This chained assignment sets all three ids to 0, which is also what the ints default
            // to.
            _regionid = _provinceID = _cityID = 0;
            // Names start as empty strings, so reading them before they are set gives "" rather
            // than null.
            _regionname = _cityName = _provName = string.Empty;
        }
    }

    public class Province
    {
        private int _id;
        private string _name;

        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// Same defaults as Region: an id of 0 and an empty name.
        /// </summary>
        public Province()
        {
            _id = 0;
            _name = string.Empty;
        }
    }
}
