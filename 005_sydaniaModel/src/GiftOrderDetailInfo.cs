/*
 * Describes one gift line within a gift order, keyed by GiftOrderID and GiftID, and repeats the
 * gift's name, photo id, price, integral values and worth alongside an Amount. Nothing here
 * combines Amount with Price or the integral fields, so any totals are computed outside this
 * class.
 */
namespace sydania.Model
{
    public class GiftOrderDetailInfo
    {
        private int _GiftOrderID;
        private int _GiftID;
        private string _GiftName;
        private int _GiftPhotoID;
        private int _Amount;
        private float _Price;
        /// <summary>
        /// The float integral values and their Str string forms are independent fields, as on
        /// GiftInfo, so setting one leaves the other unchanged.
        /// </summary>
        private float _ExpendIntegral;
        private float _SpreadIntegral;
        private string _StrExpendIntegral;
        private string _StrSpreadIntegral;
        private float _Worth;
        public int GiftOrderID { get { return _GiftOrderID; } set { _GiftOrderID = value; } }
        public int GiftID { get { return _GiftID; } set { _GiftID = value; } }
        public string GiftName { get { return _GiftName; } set { _GiftName = value; } }
        public int GiftPhotoID { get { return _GiftPhotoID; } set { _GiftPhotoID = value; } }
        public int Amount { get { return _Amount; } set { _Amount = value; } }
        public float Price { get { return _Price; } set { _Price = value; } }
        public float ExpendIntegral { get { return _ExpendIntegral; } set { _ExpendIntegral = value; } }
        public float SpreadIntegral { get { return _SpreadIntegral; } set { _SpreadIntegral = value; } }
        public string StrExpendIntegral { get { return _StrExpendIntegral; } set { _StrExpendIntegral = value; } }
        public string StrSpreadIntegral { get { return _StrSpreadIntegral; } set { _StrSpreadIntegral = value; } }
        public float Worth { get { return _Worth; } set { _Worth = value; } }
    }
}
