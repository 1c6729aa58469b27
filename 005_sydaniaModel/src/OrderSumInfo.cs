/*
 * Totals for a set of orders: count and price for all of them, count and price for those that
 * succeeded, and a deducted amount. All five are plain setters, and the class does not enforce any
 * relation among them.
 */
namespace sydania.Model
{
    public class OrderSumInfo
    {
        private int _TotalCount;
        private float _TotalPrice;
        private int _SucceedCount;
        private float _SucceedPrice;
        private float _DeductPrice;
        public int TotalCount { get { return _TotalCount; } set { _TotalCount = value; } }
        public float TotalPrice { get { return _TotalPrice; } set { _TotalPrice = value; } }
        public int SucceedCount { get { return _SucceedCount; } set { _SucceedCount = value; } }
        public float SucceedPrice { get { return _SucceedPrice; } set { _SucceedPrice = value; } }
        public float DeductPrice { get { return _DeductPrice; } set { _DeductPrice = value; } }
    }
}
