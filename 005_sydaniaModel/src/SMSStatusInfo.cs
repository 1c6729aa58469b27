/*
 * Holds an SMS status entry keyed by ID and MsgID, with its class, mobile, SubSn, a status string
 * and an integer State, plus a string time range and a page index and size.
 */
namespace sydania.Model
{
    public class SMSStatusInfo
    {
        private int _ID;
        private int _ClassID;
        private string _MsgID;
        private string _Mobile;
        private string _SubSn;
        /// <summary>
        /// Status is text while State is an int; both are stored as given, with no mapping between
        /// them.
        /// </summary>
        private string _Status;
        private int _State;
        /// <summary>
        /// The time bounds are strings; no format is enforced.
        /// </summary>
        private string _StartTime;
        private string _EndTime;
        private int _PageIndex;
        private int _PageSize;
        public int ID { get { return _ID; } set { _ID = value; } }
        public int ClassID { get { return _ClassID; } set { _ClassID = value; } }
        public string MsgID { get { return _MsgID; } set { _MsgID = value; } }
        public string Mobile { get { return _Mobile; } set { _Mobile = value; } }
        public string SubSn { get { return _SubSn; } set { _SubSn = value; } }
        public string Status { get { return _Status; } set { _Status = value; } }
        public int State { get { return _State; } set { _State = value; } }
        public string StartTime { get { return _StartTime; } set { _StartTime = value; } }
        public string EndTime { get { return _EndTime; } set { _EndTime = value; } }
        public int PageIndex { get { return _PageIndex; } set { _PageIndex = value; } }
        public int PageSize { get { return _PageSize; } set { _PageSize = value; } }
    }
}
