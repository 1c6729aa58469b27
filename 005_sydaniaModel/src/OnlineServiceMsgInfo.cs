/*
 * Holds one message with a SessionID string, AdminID and UserID ints, a UserName, Content, an IP
 * string and two int state fields.
 */
namespace sydania.Model
{
    public class OnlineServiceMsgInfo
    {
        private int _ID;
        private string _SessionID;
        private int _AdminID;
        private int _UserID;
        private string _UserName;
        private string _Content;
        private string _IP;
        /// <summary>
        /// State and IsUpdateState are separate ints; changing one leaves the other as it was, and
        /// both start at 0.
        /// </summary>
        private int _State;
        private int _IsUpdateState;
        public int ID { get { return _ID; } set { _ID = value; } }
        public string SessionID { get { return _SessionID; } set { _SessionID = value; } }
        public int AdminID { get { return _AdminID; } set { _AdminID = value; } }
        public int UserID { get { return _UserID; } set { _UserID = value; } }
        public string UserName { get { return _UserName; } set { _UserName = value; } }
        public string Content { get { return _Content; } set { _Content = value; } }
        public string IP { get { return _IP; } set { _IP = value; } }
        public int State { get { return _State; } set { _State = value; } }
        public int IsUpdateState { get { return _IsUpdateState; } set { _IsUpdateState = value; } }
    }
}
