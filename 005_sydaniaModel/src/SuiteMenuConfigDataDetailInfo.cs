/*
 * Holds one suite menu configuration: record and class ids, a delivery flag, the menu id, name and
 * deliver day, the config id and name, a float price and discount, and its list of
 * SuiteMenuElementDetailInfo elements.
 */
using System.Collections.Generic;
namespace sydania.Model
{
    public class SuiteMenuConfigDataDetailInfo
    {
        private int _RestID;
        private int _IsDeliver;
        private int _ClassID;
        private int _MenuID;
        private int _MenuDeliverDay;
        private string _MenuName;
        private int _ConfigID;
        private string _ConfigName;
        private float _Price;
        private float _Discount;
        /// <summary>
        /// SuiteMenuConfigElement has no initializer, so unlike the list fields in other model
        /// classes it is null until assigned through the constructor or setter.
        /// </summary>
        private IList<SuiteMenuElementDetailInfo> _SuiteMenuConfigElement;
        /// <summary>
        /// The parameterless constructor leaves every field at its default, including a null
        /// element list.
        /// </summary>
        public SuiteMenuConfigDataDetailInfo()
        {
        }
        /// <summary>
        /// Assigns each field from the argument of the same name; the list reference is stored as
        /// given, so later changes to the caller's list show through this object.
        /// </summary>
        public SuiteMenuConfigDataDetailInfo(int restID, int isDeliver, int classID, int classDeliverDay, int menuID, int menuDeliverDay, string menuName, int configID, string configName, float price, float discount, int integral, IList<SuiteMenuElementDetailInfo> suiteMenuConfigElement)
        {
            _RestID = restID;
            _IsDeliver = isDeliver;
            _ClassID = classID;
            _MenuID = menuID;
            _MenuDeliverDay = menuDeliverDay;
            _MenuName = menuName;
            _ConfigID = configID;
            _ConfigName = configName;
            _Price = price;
            _Discount = discount;
            _SuiteMenuConfigElement = suiteMenuConfigElement;
        }
        public int RestID { get { return _RestID; } set { _RestID = value; } }
        public int IsDeliver { get { return _IsDeliver; } set { _IsDeliver = value; } }
        public int ClassID { get { return _ClassID; } set { _ClassID = value; } }
        public int MenuID { get { return _MenuID; } set { _MenuID = value; } }
        public int MenuDeliverDay { get { return _MenuDeliverDay; } set { _MenuDeliverDay = value; } }
        public string MenuName { get { return _MenuName; } set { _MenuName = value; } }
        public int ConfigID { get { return _ConfigID; } set { _ConfigID = value; } }
        public string ConfigName { get { return _ConfigName; } set { _ConfigName = value; } }
        public float Price { get { return _Price; } set { _Price = value; } }
        public float Discount { get { return _Discount; } set { _Discount = value; } }
        public IList<SuiteMenuElementDetailInfo> SuiteMenuConfigElement { get { return _SuiteMenuConfigElement; } set { _SuiteMenuConfigElement = value; } }
    }
}
