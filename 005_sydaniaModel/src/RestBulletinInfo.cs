/*
 * Bulletin record that links a shop (RestId, RestName, RestState) to user and admin names, a
 * class, a title, content and a target URL. PostTime, StartTime and EndTime are strings, so any
 * display window is compared by the code that reads them. State, IsRead and IsOverdue are ints,
 * and ZoneID, AreaID and Position add placement values.
 */
namespace sydania.Model
{
    public class RestBulletinInfo
    {
        /// <summary>
        /// This is the bulletin's own id; RestId is the shop it belongs to.
        /// </summary>
        private int _RestBulletId;
        private int _RestId;
        private string _RestName;
        private int _UserId;
        private string _UserName;
        private string _AdminName;
        private int _ClassID;
        private string _ClassName;
        /// <summary>
        /// String form of class ids, kept apart from the single ClassID. This class does not split
        /// it or check it.
        /// </summary>
        private string _ClassIDsIn;
        private string _Title;
        private string _Content;
        private string _ToUrl;
        private string _PostTime;
        private string _StartTime;
        private string _EndTime;
        private int _State;
        private int _IsRead;
        private int _IsOverdue;
        /// <summary>
        /// Typed as a string, unlike the int flags around it, so a caller testing deletion compares
        /// text rather than a number.
        /// </summary>
        private string _IsDelete;
        private string _Reply;
        private int _Position;
        private int _ZoneID;
        private int _AreaID;
        private int _RestState;
        public int RestBulletId { get { return _RestBulletId; } set { _RestBulletId = value; } }
        public int RestId { get { return _RestId; } set { _RestId = value; } }
        public string RestName { get { return _RestName; } set { _RestName = value; } }
        public int UserId { get { return _UserId; } set { _UserId = value; } }
        public string UserName { get { return _UserName; } set { _UserName = value; } }
        public string AdminName { get { return _AdminName; } set { _AdminName = value; } }
        public int ClassID { get { return _ClassID; } set { _ClassID = value; } }
        public string ClassName { get { return _ClassName; } set { _ClassName = value; } }
        public string ClassIDsIn { get { return _ClassIDsIn; } set { _ClassIDsIn = value; } }
        public string Title { get { return _Title; } set { _Title = value; } }
        public string Content { get { return _Content; } set { _Content = value; } }
        public string ToUrl { get { return _ToUrl; } set { _ToUrl = value; } }
        public string PostTime { get { return _PostTime; } set { _PostTime = value; } }
        public string StartTime { get { return _StartTime; } set { _StartTime = value; } }
        public string EndTime { get { return _EndTime; } set { _EndTime = value; } }
        public int State { get { return _State; } set { _State = value; } }
        public int IsRead { get { return _IsRead; } set { _IsRead = value; } }
        public int IsOverdue { get { return _IsOverdue; } set { _IsOverdue = value; } }
        public string IsDelete { get { return _IsDelete; } set { _IsDelete = value; } }
        public string Reply { get { return _Reply; } set { _Reply = value; } }
        public int Position { get { return _Position; } set { _Position = value; } }
        public int ZoneID { get { return _ZoneID; } set { _ZoneID = value; } }
        public int AreaID { get { return _AreaID; } set { _AreaID = value; } }
        public int RestState { get { return _RestState; } set { _RestState = value; } }
    }
}
