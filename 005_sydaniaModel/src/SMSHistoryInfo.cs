/*
 * Holds the fields of an SMS history row (ID, OrderID, Mobile, Message, Result, UserID, ClassID)
 * in one flat class with a string time range, a result class, two ordering codes and paging
 * values.
 */
namespace sydania.Model
{
    public class SMSHistoryInfo
    {
        private int _ID;
        private int _OrderID;
        private string _Mobile;
        private string _Message;
        private int _Result;
        private int _UserID;
        private int _ClassID;
        /// <summary>
        /// StartTime and EndTime are plain strings, so any date format or parsing is left to the
        /// code that fills and reads them.
        /// </summary>
        private string _StartTime;
        private string _EndTime;
        private int _ResultClass;
        private int _OrderBy;
        private int _OrderByClass;
        private int _PageSize;
        /// <summary>
        /// Paging here uses CurrentPage rather than PageIndex; it defaults to 0, as does PageSize.
        /// </summary>
        private int _CurrentPage;
        public int ID { get { return _ID; } set { _ID = value; } }
        public int OrderID { get { return _OrderID; } set { _OrderID = value; } }
        public string Mobile { get { return _Mobile; } set { _Mobile = value; } }
        public string Message { get { return _Message; } set { _Message = value; } }
        public int Result { get { return _Result; } set { _Result = value; } }
        public int UserID { get { return _UserID; } set { _UserID = value; } }
        public int ClassID { get { return _ClassID; } set { _ClassID = value; } }
        public string StartTime { get { return _StartTime; } set { _StartTime = value; } }
        public string EndTime { get { return _EndTime; } set { _EndTime = value; } }
        public int ResultClass { get { return _ResultClass; } set { _ResultClass = value; } }
        public int OrderBy { get { return _OrderBy; } set { _OrderBy = value; } }
        public int OrderByClass { get { return _OrderByClass; } set { _OrderByClass = value; } }
        public int PageSize { get { return _PageSize; } set { _PageSize = value; } }
        public int CurrentPage { get { return _CurrentPage; } set { _CurrentPage = value; } }
    }
}
