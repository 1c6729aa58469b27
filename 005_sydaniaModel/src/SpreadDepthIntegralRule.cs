/*
 * Stores one rule row: an ID, a ClassID, an integer Num and a float Rate, with plain get/set
 * properties and zero defaults.
 */
namespace sydania.Model
{
    public class SpreadDepthIntegralRule
    {
        private int _ID;
        private int _ClassID;
        private int _Num;
        private float _Rate;
        public int ID { get { return _ID; } set { _ID = value; } }
        public int ClassID { get { return _ClassID; } set { _ClassID = value; } }
        public int Num { get { return _Num; } set { _Num = value; } }
        public float Rate { get { return _Rate; } set { _Rate = value; } }
    }
}
