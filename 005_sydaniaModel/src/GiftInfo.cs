/*
 * Describes one gift with its id, class, name, price, integral costs, value, photo, stock, display
 * flags and counts, and also carries PageIndex and PageSize so the same object can hold paging
 * values. Every property is a plain get/set with no logic, so nothing links the numeric fields to
 * their string forms or checks stock and flags.
 */
namespace sydania.Model
{
    public class GiftInfo
    {
        private int _ID;
        /// <summary>
        /// IDS is a string kept beside the int ID; the two are set separately, and nothing here
        /// parses or checks one against the other.
        /// </summary>
        private string _IDS;
        private int _ClassID;
        private string _Name;
        private float _Price;
        /// <summary>
        /// ExpendIntegral and SpreadIntegral are floats with string twins StrExpendIntegral and
        /// StrSpreadIntegral; assigning one side does not update the other.
        /// </summary>
        private float _ExpendIntegral;
        private float _SpreadIntegral;
        private string _StrExpendIntegral;
        private string _StrSpreadIntegral;
        private float _Worth;
        private float _UserValue;
        private int _PhotoID;
        /// <summary>
        /// An int with no lower bound here, so a negative stock is stored as given.
        /// </summary>
        private int _Stock;
        private string _Note;
        private int _Sort;
        /// <summary>
        /// IsCommend, IsNew and IsShow are ints rather than bools, as is MyGift below, so any
        /// number fits and a new object holds 0 in each.
        /// </summary>
        private int _IsCommend;
        private int _IsNew;
        private int _IsShow;
        private int _ChangeCount;
        private int _MyGift;
        /// <summary>
        /// Paging values on an entity object: 0 until set, with no range check.
        /// </summary>
        private int _PageIndex;
        private int _PageSize;
        public int ID { get { return _ID; } set { _ID = value; } }
        public string IDS { get { return _IDS; } set { _IDS = value; } }
        public int ClassID { get { return _ClassID; } set { _ClassID = value; } }
        public string Name { get { return _Name; } set { _Name = value; } }
        public float Price { get { return _Price; } set { _Price = value; } }
        public float ExpendIntegral { get { return _ExpendIntegral; } set { _ExpendIntegral = value; } }
        public float SpreadIntegral { get { return _SpreadIntegral; } set { _SpreadIntegral = value; } }
        public string StrExpendIntegral { get { return _StrExpendIntegral; } set { _StrExpendIntegral = value; } }
        public string StrSpreadIntegral { get { return _StrSpreadIntegral; } set { _StrSpreadIntegral = value; } }
        public float Worth { get { return _Worth; } set { _Worth = value; } }
        public float UserValue { get { return _UserValue; } set { _UserValue = value; } }
        public int PhotoID { get { return _PhotoID; } set { _PhotoID = value; } }
        public int Stock { get { return _Stock; } set { _Stock = value; } }
        public string Note { get { return _Note; } set { _Note = value; } }
        public int Sort { get { return _Sort; } set { _Sort = value; } }
        public int IsCommend { get { return _IsCommend; } set { _IsCommend = value; } }
        public int IsNew { get { return _IsNew; } set { _IsNew = value; } }
        public int IsShow { get { return _IsShow; } set { _IsShow = value; } }
        public int ChangeCount { get { return _ChangeCount; } set { _ChangeCount = value; } }
        public int MyGift { get { return _MyGift; } set { _MyGift = value; } }
        public int PageIndex { get { return _PageIndex; } set { _PageIndex = value; } }
        public int PageSize { get { return _PageSize; } set { _PageSize = value; } }
    }
}
