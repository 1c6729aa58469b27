/*
 * Carries one area-manager setting: the manager's UserId, a zone, and the area, region and zone
 * names. It also holds paging values for list queries.
 */
namespace sydania.Model
{
    public class AreaManagerSetInfo
    {
        private int _Id;
        private int _UserId;
        /// <summary>
        /// StrId is a string kept alongside the int Id and ZoneId, and nothing here converts
        /// between them.
        /// </summary>
        private string _StrId;
        private int _ZoneId;
        private string _AreaName;
        private string _RegionName;
        private string _ZoneName;
        /// <summary>
        /// The paging fields start at 0, so callers set them before using the object as a list
        /// query argument.
        /// </summary>
        private int _PageIndex;
        private int _PageSize;
        public int Id { get { return _Id; } set { _Id = value; } }
        public int UserId { get { return _UserId; } set { _UserId = value; } }
        public string StrId { get { return _StrId; } set { _StrId = value; } }
        public int ZoneId { get { return _ZoneId; } set { _ZoneId = value; } }
        public string AreaName { get { return _AreaName; } set { _AreaName = value; } }
        public string RegionName { get { return _RegionName; } set { _RegionName = value; } }
        public string ZoneName { get { return _ZoneName; } set { _ZoneName = value; } }
        public int PageIndex { get { return _PageIndex; } set { _PageIndex = value; } }
        public int PageSize { get { return _PageSize; } set { _PageSize = value; } }
    }
}
