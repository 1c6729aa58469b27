/*
 * Holds a user's integral totals as five ints: the user id, Integral, ExpendIntegral,
 * SpreadIntegral and UsedIntegral.
 */
namespace sydania.Model
{
    public class IntegralInfo
    {
        private int _UserId;
        /// <summary>
        /// Each total is stored as given; nothing here keeps Integral equal to any sum of the other
        /// three.
        /// </summary>
        private int _Integral;
        private int _ExpendIntegral;
        private int _SpreadIntegral;
        private int _UsedIntegral;
        public int UserId { get { return _UserId; } set { _UserId = value; } }
        public int Integral { get { return _Integral; } set { _Integral = value; } }
        public int ExpendIntegral { get { return _ExpendIntegral; } set { _ExpendIntegral = value; } }
        public int SpreadIntegral { get { return _SpreadIntegral; } set { _SpreadIntegral = value; } }
        public int UsedIntegral { get { return _UsedIntegral; } set { _UsedIntegral = value; } }
    }
}
