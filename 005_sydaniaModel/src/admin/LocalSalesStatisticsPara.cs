/*
 * Carries the inputs for a sales statistics query: an IsDay int, a StartTime and EndTime kept as
 * strings, a State filter, OrderByName and OrderByMark strings for ordering, and PageIndex with
 * PageSize. It has no logic; ints read 0 and strings null until set.
 */
namespace sydania.Model.admin
{
    public class LocalSalesStatisticsPara
    {
        private int _IsDay;
        private string _StartTime;
        private string _EndTime;
        private int _State;
        private string _OrderByName;
        private string _OrderByMark;
        private int _PageIndex;
        private int _PageSize;
        public int IsDay { get { return _IsDay; } set { _IsDay = value; } }
        public string StartTime { get { return _StartTime; } set { _StartTime = value; } }
        public string EndTime { get { return _EndTime; } set { _EndTime = value; } }
        public int State { get { return _State; } set { _State = value; } }
        public string OrderByName { get { return _OrderByName; } set { _OrderByName = value; } }
        public string OrderByMark { get { return _OrderByMark; } set { _OrderByMark = value; } }
        public int PageIndex { get { return _PageIndex; } set { _PageIndex = value; } }
        public int PageSize { get { return _PageSize; } set { _PageSize = value; } }
    }
}
