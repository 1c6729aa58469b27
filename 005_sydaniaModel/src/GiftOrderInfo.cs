/*
 * Holds one gift order: ids, contact and postal fields, times kept as strings, money and integral
 * totals, a state, the admin who handled it and a remark, plus GiftName and AmountS strings. All
 * members are plain get/set pairs, so no total is computed and no state change is checked here.
 */
namespace sydania.Model
{
    public class GiftOrderInfo
    {
        private int _ID;
        /// <summary>
        /// IDS is a string beside the int ID and is set independently of it.
        /// </summary>
        private string _IDS;
        private int _UserID;
        private string _Email;
        private string _TrueName;
        private string _Phone;
        private string _Address;
        private string _PostCode;
        /// <summary>
        /// PostTime and UpdateTime are strings, unlike the DateTime times on other classes, so no
        /// date parsing or ordering happens in this class.
        /// </summary>
        private string _PostTime;
        private string _Note;
        /// <summary>
        /// Sum, TotalExpend, TotalSpread and UserValue are floats stored as given; nothing here
        /// adds up GiftOrderDetailInfo lines to fill them.
        /// </summary>
        private float _Sum;
        private float _TotalExpend;
        private float _TotalSpread;
        private float _UserValue;
        private int _State;
        private string _UpdateTime;
        /// <summary>
        /// AdminId and AdminName are set separately, so the name is not looked up from the id here.
        /// </summary>
        private int _AdminId;
        private string _AdminName;
        private string _Remark;
        /// <summary>
        /// GiftName and AmountS are single strings; this class holds no list of detail lines.
        /// </summary>
        private string _GiftName;
        private string _AmountS;
        public int ID { get { return _ID; } set { _ID = value; } }
        public string IDS { get { return _IDS; } set { _IDS = value; } }
        public int UserID { get { return _UserID; } set { _UserID = value; } }
        public string Email { get { return _Email; } set { _Email = value; } }
        public string TrueName { get { return _TrueName; } set { _TrueName = value; } }
        public string Phone { get { return _Phone; } set { _Phone = value; } }
        public string Address { get { return _Address; } set { _Address = value; } }
        public string PostCode { get { return _PostCode; } set { _PostCode = value; } }
        public string PostTime { get { return _PostTime; } set { _PostTime = value; } }
        public string Note { get { return _Note; } set { _Note = value; } }
        public float Sum { get { return _Sum; } set { _Sum = value; } }
        public float TotalExpend { get { return _TotalExpend; } set { _TotalExpend = value; } }
        public float TotalSpread { get { return _TotalSpread; } set { _TotalSpread = value; } }
        public float UserValue { get { return _UserValue; } set { _UserValue = value; } }
        public int State { get { return _State; } set { _State = value; } }
        public string UpdateTime { get { return _UpdateTime; } set { _UpdateTime = value; } }
        public int AdminId { get { return _AdminId; } set { _AdminId = value; } }
        public string AdminName { get { return _AdminName; } set { _AdminName = value; } }
        public string Remark { get { return _Remark; } set { _Remark = value; } }
        public string GiftName { get { return _GiftName; } set { _GiftName = value; } }
        public string AmountS { get { return _AmountS; } set { _AmountS = value; } }
    }
}
