namespace sydania.Model
{
    /// <summary>
    /// Totals of an order list, beside its page info.
    /// </summary>
    public class GeneralOrderSumInfo
    {
        private float _TotalOrderAmount;
        private int _TotalOrderCount;
        public float TotalOrderAmount { get { return _TotalOrderAmount; } set { _TotalOrderAmount = value; } }
        public int TotalOrderCount { get { return _TotalOrderCount; } set { _TotalOrderCount = value; } }
    }
}
