/*
 * Describes one suite menu configuration: ids for itself, its record, class and menu, a name, a
 * float price and discount, integral values, an order number, a rule mark and an OrderByPrice
 * float.
 */
namespace sydania.Model
{
    public class SuiteMenuConfigInfo
    {
        private int _ID;
        private int _RestID;
        private int _ClassID;
        private int _MenuID;
        private string _Name;
        private float _Price;
        private float _Discount;
        /// <summary>
        /// Integral and IntegralCount are separate ints; neither is derived from the other here.
        /// </summary>
        private int _Integral;
        private int _OrderNumber;
        private int _RuleMark;
        private int _IntegralCount;
        /// <summary>
        /// OrderByPrice is not a constructor parameter, so it stays 0 unless set through its
        /// property.
        /// </summary>
        private float _OrderByPrice;
        /// <summary>
        /// The empty constructor leaves every field at its default, with Name null.
        /// </summary>
        public SuiteMenuConfigInfo()
        {
        }
        /// <summary>
        /// Assigns each field that has a matching parameter, in declaration order from id through
        /// integralCount.
        /// </summary>
        public SuiteMenuConfigInfo(int id, int restID, int classID, int menuID, string name, float price, float discount, int integral, int orderNumber, int isDelete, int ruleMark, int integralCount, int row)
        {
            _ID = id;
            _RestID = restID;
            _ClassID = classID;
            _MenuID = menuID;
            _Name = name;
            _Price = price;
            _Discount = discount;
            _Integral = integral;
            _OrderNumber = orderNumber;
            _RuleMark = ruleMark;
            _IntegralCount = integralCount;
        }
        public int ID { get { return _ID; } set { _ID = value; } }
        public int RestID { get { return _RestID; } set { _RestID = value; } }
        public int ClassID { get { return _ClassID; } set { _ClassID = value; } }
        public int MenuID { get { return _MenuID; } set { _MenuID = value; } }
        public string Name { get { return _Name; } set { _Name = value; } }
        public float Price { get { return _Price; } set { _Price = value; } }
        public float Discount { get { return _Discount; } set { _Discount = value; } }
        public int Integral { get { return _Integral; } set { _Integral = value; } }
        public int OrderNumber { get { return _OrderNumber; } set { _OrderNumber = value; } }
        public int RuleMark { get { return _RuleMark; } set { _RuleMark = value; } }
        public int IntegralCount { get { return _IntegralCount; } set { _IntegralCount = value; } }
        public float OrderByPrice { get { return _OrderByPrice; } set { _OrderByPrice = value; } }
    }
}
