/*
 * Holds one rate band: a ClassID, a Name, and the floats StartMoney, EndMoney and Rate.
 */
namespace sydania.Model
{
    public class OrderIntegralRateInfo
    {
        private int _ID;
        private int _ClassID;
        private string _Name;
        /// <summary>
        /// Nothing here checks that StartMoney is below EndMoney or says whether the bounds are
        /// inclusive.
        /// </summary>
        private float _StartMoney;
        private float _EndMoney;
        private float _Rate;
        public int ID { get { return _ID; } set { _ID = value; } }
        public int ClassID { get { return _ClassID; } set { _ClassID = value; } }
        public string Name { get { return _Name; } set { _Name = value; } }
        public float StartMoney { get { return _StartMoney; } set { _StartMoney = value; } }
        public float EndMoney { get { return _EndMoney; } set { _EndMoney = value; } }
        public float Rate { get { return _Rate; } set { _Rate = value; } }
    }
}
