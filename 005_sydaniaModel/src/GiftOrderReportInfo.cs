/*
 * Carries the filter and ordering inputs for a gift order report: a State, a start and end time as
 * strings, and a column name and direction for sorting.
 */
namespace sydania.Model
{
    public class GiftOrderReportInfo
    {
        private int _State;
        private string _StartTime;
        private string _EndTime;
        /// <summary>
        /// Both ordering values are raw strings with no allowed-values check here.
        /// </summary>
        private string _OrderByColumn;
        private string _OrderByDirect;
        public int State { get { return _State; } set { _State = value; } }
        public string StartTime { get { return _StartTime; } set { _StartTime = value; } }
        public string EndTime { get { return _EndTime; } set { _EndTime = value; } }
        public string OrderByColumn { get { return _OrderByColumn; } set { _OrderByColumn = value; } }
        public string OrderByDirect { get { return _OrderByDirect; } set { _OrderByDirect = value; } }
    }
}
