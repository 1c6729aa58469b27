/*
 * Links a float Money value to float Integral, SpreadIntegral and ExpendIntegral values under an
 * ID, and also carries PageIndex and PageSize.
 */
namespace sydania.Model
{
    public class IntegralMoney
    {
        private int _ID;
        /// <summary>
        /// All four amounts are floats stored as given; no conversion between Money and the
        /// integral values is done here.
        /// </summary>
        private float _Money;
        private float _Integral;
        private float _SpreadIntegral;
        private float _ExpendIntegral;
        private int _PageIndex;
        private int _PageSize;
        public int ID { get { return _ID; } set { _ID = value; } }
        public float Money { get { return _Money; } set { _Money = value; } }
        public float Integral { get { return _Integral; } set { _Integral = value; } }
        public float SpreadIntegral { get { return _SpreadIntegral; } set { _SpreadIntegral = value; } }
        public float ExpendIntegral { get { return _ExpendIntegral; } set { _ExpendIntegral = value; } }
        public int PageIndex { get { return _PageIndex; } set { _PageIndex = value; } }
        public int PageSize { get { return _PageSize; } set { _PageSize = value; } }
    }
}
