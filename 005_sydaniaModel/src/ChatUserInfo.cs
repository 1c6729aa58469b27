/*
 * Profile of one chat participant: id, email, nickname, Sex as an int, Sign text, photo id and a
 * SessionCode string. It is a plain holder, so all strings stay null and all ints stay 0 until
 * set.
 */
namespace sydania.Model
{
    public class ChatUserInfo
    {
        private int _UserId;
        private string _Email;
        private string _NickName;
        private int _Sex;
        private string _Sign;
        private int _PhotoId;
        private string _SessionCode;
        public int UserId { get { return _UserId; } set { _UserId = value; } }
        public string Email { get { return _Email; } set { _Email = value; } }
        public string NickName { get { return _NickName; } set { _NickName = value; } }
        public int Sex { get { return _Sex; } set { _Sex = value; } }
        public string Sign { get { return _Sign; } set { _Sign = value; } }
        public int PhotoId { get { return _PhotoId; } set { _PhotoId = value; } }
        public string SessionCode { get { return _SessionCode; } set { _SessionCode = value; } }
    }
}
