/*
 * Query arguments for listing recommended restaurants: a parent zone and a sub zone, a Type, a
 * sort string, a Limit and paging values. All ints start at 0 and SortStr starts at null, and the
 * class passes every value through unchecked.
 */
namespace sydania.Model
{
    public class CommendRestParamters
    {
        private int _ParentZoneId;
        private int _SubZoneID;
        private int _Type;
        private string _SortStr;
        private int _Limit;
        private int _PageIndex;
        private int _PageSize;
        public int ParentZoneId { get { return _ParentZoneId; } set { _ParentZoneId = value; } }
        public int SubZoneID { get { return _SubZoneID; } set { _SubZoneID = value; } }
        public int Type { get { return _Type; } set { _Type = value; } }
        public string SortStr { get { return _SortStr; } set { _SortStr = value; } }
        public int Limit { get { return _Limit; } set { _Limit = value; } }
        public int PageIndex { get { return _PageIndex; } set { _PageIndex = value; } }
        public int PageSize { get { return _PageSize; } set { _PageSize = value; } }
    }
}
