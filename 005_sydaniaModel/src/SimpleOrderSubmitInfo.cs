/*
 * Represents one ordered menu item in a submitted order: record, class and menu ids, the menu
 * name, a float price and discount, an integer amount and the user id.
 */
namespace sydania.Model
{
    public class SimpleOrderSubmitInfo
    {
        private int _RestID;
        private int _ClassID;
        private int _MenuID;
        private string _MenuName;
        private float _Price;
        /// <summary>
        /// No line total is computed here; Price, Discount and Amount are stored as given.
        /// </summary>
        private float _Discount;
        private int _Amount;
        private int _UserID;
        public int RestID { get { return _RestID; } set { _RestID = value; } }
        public int ClassID { get { return _ClassID; } set { _ClassID = value; } }
        public int MenuID { get { return _MenuID; } set { _MenuID = value; } }
        public string MenuName { get { return _MenuName; } set { _MenuName = value; } }
        public float Price { get { return _Price; } set { _Price = value; } }
        public float Discount { get { return _Discount; } set { _Discount = value; } }
        public int Amount { get { return _Amount; } set { _Amount = value; } }
        public int UserID { get { return _UserID; } set { _UserID = value; } }
    }
}
