/*
 * Carries what is submitted for one suite-menu order line: restaurant, class, menu and config IDs
 * with their names, price, discount, amount, integral, RuleMark, order content and user ID, plus
 * the chosen element details. Unlike the list fields in the other models, ElementDetail has no
 * initializer, so it is null until a caller assigns a list.
 */
using System.Collections.Generic;
namespace sydania.Model
{
    public class SuiteMenuOrderSubmitInfo
    {
        private int _RestID;
        private int _ClassID;
        private int _MenuID;
        private string _MenuName;
        private int _ConfigID;
        private string _ConfigName;
        /// <summary>
        /// Price and Discount are floats. Nothing here applies Discount to Price, so any
        /// combination of the two happens in the code that reads this object.
        /// </summary>
        private float _Price;
        private float _Discount;
        private int _Amount;
        private int _Integral;
        private int _RuleMark;
        private string _OrderContent;
        private int _UserID;
        private IList<SuiteMenuElementDetailInfo> _ElementDetail;
        public int RestID { get { return _RestID; } set { _RestID = value; } }
        public int ClassID { get { return _ClassID; } set { _ClassID = value; } }
        public int MenuID { get { return _MenuID; } set { _MenuID = value; } }
        public string MenuName { get { return _MenuName; } set { _MenuName = value; } }
        public int ConfigID { get { return _ConfigID; } set { _ConfigID = value; } }
        public string ConfigName { get { return _ConfigName; } set { _ConfigName = value; } }
        public float Price { get { return _Price; } set { _Price = value; } }
        public float Discount { get { return _Discount; } set { _Discount = value; } }
        public int Amount { get { return _Amount; } set { _Amount = value; } }
        public int Integral { get { return _Integral; } set { _Integral = value; } }
        public int RuleMark { get { return _RuleMark; } set { _RuleMark = value; } }
        public string OrderContent { get { return _OrderContent; } set { _OrderContent = value; } }
        public int UserID { get { return _UserID; } set { _UserID = value; } }
        public IList<SuiteMenuElementDetailInfo> ElementDetail { get { return _ElementDetail; } set { _ElementDetail = value; } }
    }
}
