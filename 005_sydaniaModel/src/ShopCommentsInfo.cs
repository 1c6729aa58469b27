/*
 * Represents one shop comment: the author's id, nickname and email, title and content, four
 * integer point scores, menu and average spend data, labels, posting time and IP, an audit value,
 * reply details, and a string StartTime and EndTime pair.
 */
namespace sydania.Model
{
    public class ShopCommentsInfo
    {
        private int _ShopCommentsID;
        private int _ShopId;
        private string _RestName;
        private int _UserId;
        private string _NickName;
        private string _Email;
        private string _Title;
        private string _Content;
        /// <summary>
        /// KPoint, HPoint, SPoint and FPoint are separate ints with no range check; this class
        /// computes no total or average from them.
        /// </summary>
        private int _KPoint;
        private int _HPoint;
        private int _SPoint;
        private int _FPoint;
        private string _FMenu;
        /// <summary>
        /// PersonAvg is a stored float, not computed from other fields here.
        /// </summary>
        private float _PersonAvg;
        private string _ClassLabel;
        private string _CarStation;
        /// <summary>
        /// PostTime is a string, unlike the DateTime PostTime in ShopCommentsTopInfo, so converting
        /// between the two needs parsing.
        /// </summary>
        private string _PostTime;
        private string _IP;
        /// <summary>
        /// Auditing is an int code; its values are not interpreted in this class.
        /// </summary>
        private int _Auditing;
        /// <summary>
        /// The reply fields hold the reply text, its source as both an int and a name, and the
        /// replying user's id and name; the pairs are set independently and can disagree.
        /// </summary>
        private string _Reply;
        private int _ReplySource;
        private string _ReplySourceName;
        private int _ReplyUserId;
        private string _ReplyUserName;
        private string _StartTime;
        private string _EndTime;
        public int ShopCommentsID { get { return _ShopCommentsID; } set { _ShopCommentsID = value; } }
        public int ShopId { get { return _ShopId; } set { _ShopId = value; } }
        public string RestName { get { return _RestName; } set { _RestName = value; } }
        public int UserId { get { return _UserId; } set { _UserId = value; } }
        public string NickName { get { return _NickName; } set { _NickName = value; } }
        public string Email { get { return _Email; } set { _Email = value; } }
        public string Title { get { return _Title; } set { _Title = value; } }
        public string Content { get { return _Content; } set { _Content = value; } }
        public int KPoint { get { return _KPoint; } set { _KPoint = value; } }
        public int HPoint { get { return _HPoint; } set { _HPoint = value; } }
        public int SPoint { get { return _SPoint; } set { _SPoint = value; } }
        public int FPoint { get { return _FPoint; } set { _FPoint = value; } }
        public string FMenu { get { return _FMenu; } set { _FMenu = value; } }
        public float PersonAvg { get { return _PersonAvg; } set { _PersonAvg = value; } }
        public string ClassLabel { get { return _ClassLabel; } set { _ClassLabel = value; } }
        public string CarStation { get { return _CarStation; } set { _CarStation = value; } }
        public string PostTime { get { return _PostTime; } set { _PostTime = value; } }
        public string IP { get { return _IP; } set { _IP = value; } }
        public int Auditing { get { return _Auditing; } set { _Auditing = value; } }
        public string Reply { get { return _Reply; } set { _Reply = value; } }
        public int ReplySource { get { return _ReplySource; } set { _ReplySource = value; } }
        public string ReplySourceName { get { return _ReplySourceName; } set { _ReplySourceName = value; } }
        public int ReplyUserId { get { return _ReplyUserId; } set { _ReplyUserId = value; } }
        public string ReplyUserName { get { return _ReplyUserName; } set { _ReplyUserName = value; } }
        public string StartTime { get { return _StartTime; } set { _StartTime = value; } }
        public string EndTime { get { return _EndTime; } set { _EndTime = value; } }
    }
}
