/*
 * Groups eight settings into one mutable object, four float values and four int values, each
 * stored and returned unchanged with no range check.
 */
namespace sydania.Model
{
    public class IntegralRateInfo
    {
        private float _RegIntegral;
        /// <summary>
        /// OrderRate is a float like the other amounts; nothing here ties it to RegIntegral or to
        /// the Commend values.
        /// </summary>
        private float _OrderRate;
        private float _FalseOrderIntegral;
        private float _CommendOrderIntegral;
        private int _CommendOrderDateAmount;
        /// <summary>
        /// Depth is a plain int; a fresh instance leaves it and every other field at 0.
        /// </summary>
        private int _Depth;
        private int _CommendRest;
        private int _CommendArea;
        public float RegIntegral { get { return _RegIntegral; } set { _RegIntegral = value; } }
        public float OrderRate { get { return _OrderRate; } set { _OrderRate = value; } }
        public float FalseOrderIntegral { get { return _FalseOrderIntegral; } set { _FalseOrderIntegral = value; } }
        public float CommendOrderIntegral { get { return _CommendOrderIntegral; } set { _CommendOrderIntegral = value; } }
        public int CommendOrderDateAmount { get { return _CommendOrderDateAmount; } set { _CommendOrderDateAmount = value; } }
        public int Depth { get { return _Depth; } set { _Depth = value; } }
        public int CommendRest { get { return _CommendRest; } set { _CommendRest = value; } }
        public int CommendArea { get { return _CommendArea; } set { _CommendArea = value; } }
    }
}
