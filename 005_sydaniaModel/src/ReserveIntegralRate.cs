/*
 * Rate row tied to a class id, with a float Rate, a display string RateShow, and a StartSpan and
 * EndSpan that bound a range. The class only holds the values; it does not check that the span is
 * ordered or that RateShow matches Rate.
 */
namespace sydania.Model
{
    public class ReserveIntegralRate
    {
        private int _ID;
        private float _Rate;
        private int _ClassID;
        private string _RateShow;
        private float _StartSpan;
        private float _EndSpan;
        public int ID { get { return _ID; } set { _ID = value; } }
        public float Rate { get { return _Rate; } set { _Rate = value; } }
        public int ClassID { get { return _ClassID; } set { _ClassID = value; } }
        public string RateShow { get { return _RateShow; } set { _RateShow = value; } }
        public float StartSpan { get { return _StartSpan; } set { _StartSpan = value; } }
        public float EndSpan { get { return _EndSpan; } set { _EndSpan = value; } }
    }
}
