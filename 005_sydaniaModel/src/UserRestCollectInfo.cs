/*
 * Holds one record tying a user to a Rest entry: its Name, Phone, Principal, Address, DeliverInfo
 * and LinkInfo text, the user's id, email and nickname, a Feedback string and an int State. Every
 * member is a plain property with no checks or conversions. Unset strings read null and unset ints
 * 0, including State, so a new instance cannot be told apart from one whose State was set to 0.
 */
namespace sydania.Model
{
    public class UserRestCollectInfo
    {
        private int _Id;
        private string _Name;
        private string _Phone;
        private string _Principal;
        private string _Address;
        private string _DeliverInfo;
        private string _LinkInfo;
        private int _UserId;
        private string _UserEmail;
        private string _UserNickName;
        private string _Feedback;
        private int _State;
        public int Id { get { return _Id; } set { _Id = value; } }
        public string Name { get { return _Name; } set { _Name = value; } }
        public string Phone { get { return _Phone; } set { _Phone = value; } }
        public string Principal { get { return _Principal; } set { _Principal = value; } }
        public string Address { get { return _Address; } set { _Address = value; } }
        public string DeliverInfo { get { return _DeliverInfo; } set { _DeliverInfo = value; } }
        public string LinkInfo { get { return _LinkInfo; } set { _LinkInfo = value; } }
        public int UserId { get { return _UserId; } set { _UserId = value; } }
        public string UserEmail { get { return _UserEmail; } set { _UserEmail = value; } }
        public string UserNickName { get { return _UserNickName; } set { _UserNickName = value; } }
        public string Feedback { get { return _Feedback; } set { _Feedback = value; } }
        public int State { get { return _State; } set { _State = value; } }
    }
}
