/*
 * Carries the inputs for a sales statistics query filtered by place: an IsDay int, StartTime and
 * EndTime as strings, ProvinceId, CityId, RegionId and ZoneId, a State, and PageIndex with
 * PageSize. It matches LocalSalesStatisticsPara except that it has the four place ids where that
 * class has OrderByName and OrderByMark. Every int reads 0 and each string null until set.
 */
namespace sydania.Model.admin
{
    public class SalesStatisticsPara
    {
        private int _IsDay;
        private string _StartTime;
        private string _EndTime;
        private int _ProvinceId;
        private int _CityId;
        private int _RegionId;
        private int _ZoneId;
        private int _State;
        private int _PageIndex;
        private int _PageSize;
        public int IsDay { get { return _IsDay; } set { _IsDay = value; } }
        public string StartTime { get { return _StartTime; } set { _StartTime = value; } }
        public string EndTime { get { return _EndTime; } set { _EndTime = value; } }
        public int ProvinceId { get { return _ProvinceId; } set { _ProvinceId = value; } }
        public int CityId { get { return _CityId; } set { _CityId = value; } }
        public int RegionId { get { return _RegionId; } set { _RegionId = value; } }
        public int ZoneId { get { return _ZoneId; } set { _ZoneId = value; } }
        public int State { get { return _State; } set { _State = value; } }
        public int PageIndex { get { return _PageIndex; } set { _PageIndex = value; } }
        public int PageSize { get { return _PageSize; } set { _PageSize = value; } }
    }
}
