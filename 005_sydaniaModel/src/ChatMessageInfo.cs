/*
 * Carries a chat message together with the options for fetching messages. It holds the sender and
 * receiver ids, a UserID, a restaurant id, the content and state, the IsGetAmount and IsGetHistory
 * ints, and Limit plus paging values.
 */
namespace sydania.Model
{
    public class ChatMessageInfo
    {
        /// <summary>
        /// UserID is kept apart from FromUserId and ToUserId, and nothing here requires it to equal
        /// either one.
        /// </summary>
        private int _UserID;
        private int _FromUserId;
        private int _ToUserId;
        private int _RestId;
        private string _Content;
        private int _State;
        /// <summary>
        /// IsGetAmount and IsGetHistory are ints rather than bools, and they default to 0.
        /// </summary>
        private int _IsGetAmount;
        private int _IsGetHistory;
        private int _Limit;
        private int _PageIndex;
        private int _PageSize;
        public int UserID { get { return _UserID; } set { _UserID = value; } }
        public int FromUserId { get { return _FromUserId; } set { _FromUserId = value; } }
        public int ToUserId { get { return _ToUserId; } set { _ToUserId = value; } }
        public int RestId { get { return _RestId; } set { _RestId = value; } }
        public string Content { get { return _Content; } set { _Content = value; } }
        public int State { get { return _State; } set { _State = value; } }
        public int IsGetAmount { get { return _IsGetAmount; } set { _IsGetAmount = value; } }
        public int IsGetHistory { get { return _IsGetHistory; } set { _IsGetHistory = value; } }
        public int Limit { get { return _Limit; } set { _Limit = value; } }
        public int PageIndex { get { return _PageIndex; } set { _PageIndex = value; } }
        public int PageSize { get { return _PageSize; } set { _PageSize = value; } }
    }
}
