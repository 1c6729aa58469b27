/*
 * Holds one restaurant record: name, address, contact person and phone, delivery and multiple-shop
 * text, and a remark. It also records the user who posted it (ID, mail, nickname and real name),
 * its post time, State and FeedBack, a Jifen value, a SysCommendRestId, and who audited it and
 * when. UserCommendRestaurantlist carries pages of these records. Every field is an independent
 * read-write value with no validation.
 */
namespace sydania.Model
{
    public class UserCommendRestaurantinfo
    {
        private int _Id;
        private string _RestName;
        private string _Address;
        private string _ContactPerson;
        private string _ContactTel;
        private string _DeliveryInfo;
        private string _MultipleShopInfo;
        private string _Remark;
        /// <summary>
        /// SysCommendRestId is an integer reference held alongside the text fields, and 0 is its
        /// unset default.
        /// </summary>
        private int _SysCommendRestId;
        private int _UserId;
        private string _UserMail;
        private string _UserNickName;
        private string _RealName;
        /// <summary>
        /// PostTime is a string rather than a DateTime, as is AuditingTime below, so no parsing or
        /// ordering check happens here.
        /// </summary>
        private string _PostTime;
        private int _State;
        private string _FeedBack;
        private int _Jifen;
        /// <summary>
        /// AuditingAdminId and AuditingName are stored separately, so setting the ID does not fill
        /// in the name.
        /// </summary>
        private int _AuditingAdminId;
        private string _AuditingName;
        private string _AuditingTime;
        public int Id { get { return _Id; } set { _Id = value; } }
        public string RestName { get { return _RestName; } set { _RestName = value; } }
        public string Address { get { return _Address; } set { _Address = value; } }
        public string ContactPerson { get { return _ContactPerson; } set { _ContactPerson = value; } }
        public string ContactTel { get { return _ContactTel; } set { _ContactTel = value; } }
        public string DeliveryInfo { get { return _DeliveryInfo; } set { _DeliveryInfo = value; } }
        public string MultipleShopInfo { get { return _MultipleShopInfo; } set { _MultipleShopInfo = value; } }
        public string Remark { get { return _Remark; } set { _Remark = value; } }
        public int SysCommendRestId { get { return _SysCommendRestId; } set { _SysCommendRestId = value; } }
        public int UserId { get { return _UserId; } set { _UserId = value; } }
        public string UserMail { get { return _UserMail; } set { _UserMail = value; } }
        public string UserNickName { get { return _UserNickName; } set { _UserNickName = value; } }
        public string RealName { get { return _RealName; } set { _RealName = value; } }
        public string PostTime { get { return _PostTime; } set { _PostTime = value; } }
        public int State { get { return _State; } set { _State = value; } }
        public string FeedBack { get { return _FeedBack; } set { _FeedBack = value; } }
        public int Jifen { get { return _Jifen; } set { _Jifen = value; } }
        public int AuditingAdminId { get { return _AuditingAdminId; } set { _AuditingAdminId = value; } }
        public string AuditingName { get { return _AuditingName; } set { _AuditingName = value; } }
        public string AuditingTime { get { return _AuditingTime; } set { _AuditingTime = value; } }
    }
}
