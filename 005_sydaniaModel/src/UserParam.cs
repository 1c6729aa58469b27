/*
 * Bundles the filters and paging for a user query: an int ID, Email and Nickname strings, a
 * StartTime and EndTime kept as text, and PageIndex with PageSize. Unset ints read 0 and unset
 * strings read null, since no defaults or checks are applied.
 */
namespace sydania.Model
{
    public class UserParam
    {
        private int _ID;
        private string _Email;
        private string _Nickname;
        private string _StartTime;
        private string _EndTime;
        private int _PageIndex;
        private int _PageSize;
        public int ID { get { return _ID; } set { _ID = value; } }
        public string Email { get { return _Email; } set { _Email = value; } }
        public string Nickname { get { return _Nickname; } set { _Nickname = value; } }
        public string StartTime { get { return _StartTime; } set { _StartTime = value; } }
        public string EndTime { get { return _EndTime; } set { _EndTime = value; } }
        public int PageIndex { get { return _PageIndex; } set { _PageIndex = value; } }
        public int PageSize { get { return _PageSize; } set { _PageSize = value; } }
    }
}
