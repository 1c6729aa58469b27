/*
 * Holds a Sign string and a Note for a user, keyed by a UserId that, as in UserInfo, is a string.
 */
namespace sydania.Model
{
    public class UserSign
    {
        private string _UserId;
        private string _Sign;
        private string _Note;
        public string UserId { get { return _UserId; } set { _UserId = value; } }
        public string Sign { get { return _Sign; } set { _Sign = value; } }
        public string Note { get { return _Note; } set { _Note = value; } }
    }
}
