/*
 * Describes one address area and where it sits in the province, city, region and zone hierarchy.
 * It also holds the area's class, map position, state and owner, plus the paging values used when
 * it serves as a query argument. Each field has a plain get/set pair with no checks, so ids
 * default to 0 and strings to null until filled. The same object therefore travels both as a
 * search parameter and as a result row.
 */
namespace sydania.Model
{
    public class AddressInfo
    {
        /// <summary>
        /// AreaId identifies the area itself. The province, city, region, zone and class ids that
        /// follow each keep their name in a separate field beside them.
        /// </summary>
        private int _AreaId;
        private int _ProvinceId;
        private string _ProvinceName;
        private int _CityId;
        private string _CityName;
        private int _RegionId;
        private string _RegionName;
        private int _ZoneId;
        private string _ZoneName;
        private string _AreaName;
        private string _AreaAddress;
        /// <summary>
        /// AreaFullAddress is kept apart from AreaAddress, and nothing here builds one from the
        /// other.
        /// </summary>
        private string _AreaFullAddress;
        private string _AreaNote;
        private string _AreaLabel;
        private int _AreaClassId;
        private string _AreaClassName;
        private string _AreaClassNote;
        /// <summary>
        /// This reference has no default instance, so AreaMapInfo is null until set, and callers
        /// must check it before reading MapX or MapY.
        /// </summary>
        private AreaMapInfo _AreaMapInfo;
        /// <summary>
        /// AreaState and Type are strings, while IsDelete is an int.
        /// </summary>
        private string _AreaState;
        private int _PhotoID;
        private int _ParentID;
        private int _UserId;
        private string _UserName;
        private string _Type;
        private int _IsDelete;
        private string _PostTime;
        /// <summary>
        /// PageSize and PageIndex only matter when the object is passed to a list query, and both
        /// start at 0.
        /// </summary>
        private int _PageSize;
        private int _PageIndex;
        public int AreaId { get { return _AreaId; } set { _AreaId = value; } }
        public int ProvinceId { get { return _ProvinceId; } set { _ProvinceId = value; } }
        public string ProvinceName { get { return _ProvinceName; } set { _ProvinceName = value; } }
        public int CityId { get { return _CityId; } set { _CityId = value; } }
        public string CityName { get { return _CityName; } set { _CityName = value; } }
        public int RegionId { get { return _RegionId; } set { _RegionId = value; } }
        public string RegionName { get { return _RegionName; } set { _RegionName = value; } }
        public int ZoneId { get { return _ZoneId; } set { _ZoneId = value; } }
        public string ZoneName { get { return _ZoneName; } set { _ZoneName = value; } }
        public string AreaName { get { return _AreaName; } set { _AreaName = value; } }
        public string AreaAddress { get { return _AreaAddress; } set { _AreaAddress = value; } }
        public string AreaFullAddress { get { return _AreaFullAddress; } set { _AreaFullAddress = value; } }
        public string AreaNote { get { return _AreaNote; } set { _AreaNote = value; } }
        public string AreaLabel { get { return _AreaLabel; } set { _AreaLabel = value; } }
        public int AreaClassId { get { return _AreaClassId; } set { _AreaClassId = value; } }
        public string AreaClassName { get { return _AreaClassName; } set { _AreaClassName = value; } }
        public string AreaClassNote { get { return _AreaClassNote; } set { _AreaClassNote = value; } }
        public AreaMapInfo AreaMapInfo { get { return _AreaMapInfo; } set { _AreaMapInfo = value; } }
        public string AreaState { get { return _AreaState; } set { _AreaState = value; } }
        public int PhotoID { get { return _PhotoID; } set { _PhotoID = value; } }
        public int ParentID { get { return _ParentID; } set { _ParentID = value; } }
        public int UserId { get { return _UserId; } set { _UserId = value; } }
        public string UserName { get { return _UserName; } set { _UserName = value; } }
        public string Type { get { return _Type; } set { _Type = value; } }
        public int IsDelete { get { return _IsDelete; } set { _IsDelete = value; } }
        public string PostTime { get { return _PostTime; } set { _PostTime = value; } }
        public int PageSize { get { return _PageSize; } set { _PageSize = value; } }
        public int PageIndex { get { return _PageIndex; } set { _PageIndex = value; } }
    }
}
