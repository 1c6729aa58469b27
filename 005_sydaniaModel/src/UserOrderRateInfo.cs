/*
 * Carries one rating on an order: ids of the order, the RestId and the user, the RestName, copies
 * of the user's name, email, nickname and contact fields, an int Amount with a text AmountName, a
 * Remark and an IsDelete int. PageIndex and PageSize let the same object also carry a page
 * request. There is no behaviour; every property just stores what it is given, with ints reading 0
 * and strings null until set.
 */
namespace sydania.Model
{
    public class UserOrderRateInfo
    {
        private int _Id;
        private int _OrderId;
        private int _RestId;
        private string _RestName;
        private int _UserId;
        private string _UserName;
        private string _UserEmail;
        private string _UserNickName;
        private string _Address;
        private string _Mobile;
        private string _Phone;
        /// <summary>
        /// Amount and AmountName are stored independently; nothing here keeps the text in step with
        /// the number.
        /// </summary>
        private int _Amount;
        private string _AmountName;
        private string _Remark;
        /// <summary>
        /// UpdateTime is text, not a DateTime, so any formatting or parsing happens outside this
        /// class.
        /// </summary>
        private string _UpdateTime;
        private int _IsDelete;
        private int _PageIndex;
        private int _PageSize;
        public int Id { get { return _Id; } set { _Id = value; } }
        public int OrderId { get { return _OrderId; } set { _OrderId = value; } }
        public int RestId { get { return _RestId; } set { _RestId = value; } }
        public string RestName { get { return _RestName; } set { _RestName = value; } }
        public int UserId { get { return _UserId; } set { _UserId = value; } }
        public string UserName { get { return _UserName; } set { _UserName = value; } }
        public string UserEmail { get { return _UserEmail; } set { _UserEmail = value; } }
        public string UserNickName { get { return _UserNickName; } set { _UserNickName = value; } }
        public string Address { get { return _Address; } set { _Address = value; } }
        public string Mobile { get { return _Mobile; } set { _Mobile = value; } }
        public string Phone { get { return _Phone; } set { _Phone = value; } }
        public int Amount { get { return _Amount; } set { _Amount = value; } }
        public string AmountName { get { return _AmountName; } set { _AmountName = value; } }
        public string Remark { get { return _Remark; } set { _Remark = value; } }
        public string UpdateTime { get { return _UpdateTime; } set { _UpdateTime = value; } }
        public int IsDelete { get { return _IsDelete; } set { _IsDelete = value; } }
        public int PageIndex { get { return _PageIndex; } set { _PageIndex = value; } }
        public int PageSize { get { return _PageSize; } set { _PageSize = value; } }
    }
}
