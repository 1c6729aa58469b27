/*
 * Holds one record of ten mutable properties, each a plain get/set over its private field with no
 * validation, so every value a caller assigns is stored as given.
 */
namespace sydania.Model
{
    public class IntegralMoneyOrder
    {
        private int _ID;
        private int _UserID;
        private int _MoneyId;
        /// <summary>
        /// Integral, Money, ExpendIntegral and SpreadIntegral are independent floats with about
        /// seven significant digits; nothing here computes one from another.
        /// </summary>
        private float _Integral;
        private float _Money;
        /// <summary>
        /// PostTime is a string, so no date check happens here and any comparison of it is by text,
        /// not by time.
        /// </summary>
        private string _PostTime;
        private int _State;
        private float _ExpendIntegral;
        private float _SpreadIntegral;
        private string _Remark;
        public int ID { get { return _ID; } set { _ID = value; } }
        public int UserID { get { return _UserID; } set { _UserID = value; } }
        public int MoneyId { get { return _MoneyId; } set { _MoneyId = value; } }
        public float Integral { get { return _Integral; } set { _Integral = value; } }
        public float Money { get { return _Money; } set { _Money = value; } }
        public string PostTime { get { return _PostTime; } set { _PostTime = value; } }
        public int State { get { return _State; } set { _State = value; } }
        public float ExpendIntegral { get { return _ExpendIntegral; } set { _ExpendIntegral = value; } }
        public float SpreadIntegral { get { return _SpreadIntegral; } set { _SpreadIntegral = value; } }
        public string Remark { get { return _Remark; } set { _Remark = value; } }
    }
}
