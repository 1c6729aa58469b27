/*
 * Holds one integral-rate activity. It stores the id and name, a numeric Rate with a separate
 * display string RateShow, an Integral amount, and start, end and post times. It is a plain holder
 * with no logic.
 */
namespace sydania.Model
{
    public class ActivityIntegralRate
    {
        private int _ID;
        private string _Name;
        private float _Rate;
        private string _RateShow;
        private float _Integral;
        /// <summary>
        /// The times are strings, so their format is set by the code that fills them, and nothing
        /// here parses or compares them.
        /// </summary>
        private string _StartTime;
        private string _EndTime;
        private string _PostTime;
        public int ID { get { return _ID; } set { _ID = value; } }
        public string Name { get { return _Name; } set { _Name = value; } }
        public float Rate { get { return _Rate; } set { _Rate = value; } }
        public string RateShow { get { return _RateShow; } set { _RateShow = value; } }
        public float Integral { get { return _Integral; } set { _Integral = value; } }
        public string StartTime { get { return _StartTime; } set { _StartTime = value; } }
        public string EndTime { get { return _EndTime; } set { _EndTime = value; } }
        public string PostTime { get { return _PostTime; } set { _PostTime = value; } }
    }
}
