/*
 * Holds filters and paging for a gift query: id, class, name, two stock values, delete and show
 * flags, and page index and size, all plain fields with no checks.
 */
namespace sydania.Model
{
    public class GiftInfoParam
    {
        private int _ID;
        private int _ClassId;
        private string _GiftName;
        /// <summary>
        /// Stock and Stock2 are separate ints; nothing here orders them or relates one to the
        /// other.
        /// </summary>
        private int _Stock;
        private int _Stock2;
        private int _IsDelete;
        private int _IsShow;
        private int _PageIndex;
        private int _PageSize;
        public int ID { get { return _ID; } set { _ID = value; } }
        public int ClassId { get { return _ClassId; } set { _ClassId = value; } }
        public string GiftName { get { return _GiftName; } set { _GiftName = value; } }
        public int Stock { get { return _Stock; } set { _Stock = value; } }
        public int Stock2 { get { return _Stock2; } set { _Stock2 = value; } }
        public int IsDelete { get { return _IsDelete; } set { _IsDelete = value; } }
        public int IsShow { get { return _IsShow; } set { _IsShow = value; } }
        public int PageIndex { get { return _PageIndex; } set { _PageIndex = value; } }
        public int PageSize { get { return _PageSize; } set { _PageSize = value; } }
    }
}
