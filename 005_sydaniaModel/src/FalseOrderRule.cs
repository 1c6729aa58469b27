/*
 * Carries one rule with an ID, name, note, a float Integral and a time window held as strings,
 * with no validation; unset strings stay null and numbers 0.
 */
namespace sydania.Model
{
    public class FalseOrderRule
    {
        private int _ID;
        private string _Name;
        /// <summary>
        /// A float, unlike the int Integral on GeneralOrderInfo and IntegralInfo, so fractional
        /// values pass through unchanged.
        /// </summary>
        private float _Integral;
        private string _StartTime;
        private string _EndTime;
        private string _Note;
        public int ID { get { return _ID; } set { _ID = value; } }
        public string Name { get { return _Name; } set { _Name = value; } }
        public float Integral { get { return _Integral; } set { _Integral = value; } }
        public string StartTime { get { return _StartTime; } set { _StartTime = value; } }
        public string EndTime { get { return _EndTime; } set { _EndTime = value; } }
        public string Note { get { return _Note; } set { _Note = value; } }
    }
}
