/*
 * Holds one member's extended profile as plain get/set properties over private backing fields,
 * with no validation or logic, so whatever a caller assigns is returned unchanged. Every field is
 * a string except PrivacyClass, which is an int. BirthDay is kept as text rather than a DateTime,
 * so parsing and format checks fall to whoever fills or reads it. A fresh instance has every
 * string null and PrivacyClass 0.
 */
namespace sydania.Model
{
    /// <summary>
    /// 会员详细资料（UserInfo.UserDetail）
    /// </summary>
    public class UserDetailInfo
    {
        private string _TrueName;
        /// <summary>
        /// Stored as a string, so an empty or malformed date passes through as given.
        /// </summary>
        private string _BirthDay;
        private string _Mobile;
        private string _Phone;
        private string _Msn;
        private string _Qq;
        private string _Fax;
        private string _Address;
        private string _ToAddress;
        private string _PostCode;
        private string _CardId;
        private string _NetContact;
        private string _FriendTarget;
        private string _Interest;
        private string _Smoking;
        private string _Drinking;
        private string _Faith;
        private string _Note;
        /// <summary>
        /// The only non-string field; it reads 0 until set, and its allowed values are not checked
        /// here.
        /// </summary>
        private int _PrivacyClass;
        private string _IP;
        public string TrueName { get { return _TrueName; } set { _TrueName = value; } }
        public string BirthDay { get { return _BirthDay; } set { _BirthDay = value; } }
        public string Mobile { get { return _Mobile; } set { _Mobile = value; } }
        public string Phone { get { return _Phone; } set { _Phone = value; } }
        public string Msn { get { return _Msn; } set { _Msn = value; } }
        public string Qq { get { return _Qq; } set { _Qq = value; } }
        public string Fax { get { return _Fax; } set { _Fax = value; } }
        public string Address { get { return _Address; } set { _Address = value; } }
        public string ToAddress { get { return _ToAddress; } set { _ToAddress = value; } }
        public string PostCode { get { return _PostCode; } set { _PostCode = value; } }
        public string CardId { get { return _CardId; } set { _CardId = value; } }
        public string NetContact { get { return _NetContact; } set { _NetContact = value; } }
        public string FriendTarget { get { return _FriendTarget; } set { _FriendTarget = value; } }
        public string Interest { get { return _Interest; } set { _Interest = value; } }
        public string Smoking { get { return _Smoking; } set { _Smoking = value; } }
        public string Drinking { get { return _Drinking; } set { _Drinking = value; } }
        public string Faith { get { return _Faith; } set { _Faith = value; } }
        public string Note { get { return _Note; } set { _Note = value; } }
        public int PrivacyClass { get { return _PrivacyClass; } set { _PrivacyClass = value; } }
        public string IP { get { return _IP; } set { _IP = value; } }
    }
}
