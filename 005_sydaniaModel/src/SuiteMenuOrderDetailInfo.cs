/*
 * Records one line of an order: the order and menu it belongs to, the menu's name, content and
 * config, seven integer slots M1 to M7, and the amount, price, integral and MenuSum. It sits in
 * SuiteMenuOrderInfo.DetailInfos, and every field type here is serializable.
 */
using System;
namespace sydania.Model
{
    /// <summary>
    /// Needed for runtime serialization of a SuiteMenuOrderInfo, because every object in the graph
    /// it reaches through DetailInfos must also be marked serializable.
    /// </summary>
    [Serializable]
    public class SuiteMenuOrderDetailInfo
    {
        private int _Id;
        private int _OrderId;
        private int _MenuId;
        private string _MenuName;
        private string _MenuContent;
        private int _ConfigId;
        private int _M1;
        private int _M2;
        private int _M3;
        private int _M4;
        private int _M5;
        private int _M6;
        private int _M7;
        private int _Amount;
        private Decimal _Price;
        private int _Integral;
        /// <summary>
        /// MenuSum is stored as set. Nothing in this class derives it from Amount and Price, for
        /// example 2 × 15.5 = 31.
        /// </summary>
        private Decimal _MenuSum;
        public int Id { get { return _Id; } set { _Id = value; } }
        public int OrderId { get { return _OrderId; } set { _OrderId = value; } }
        public int MenuId { get { return _MenuId; } set { _MenuId = value; } }
        public string MenuName { get { return _MenuName; } set { _MenuName = value; } }
        public string MenuContent { get { return _MenuContent; } set { _MenuContent = value; } }
        public int ConfigId { get { return _ConfigId; } set { _ConfigId = value; } }
        public int M1 { get { return _M1; } set { _M1 = value; } }
        public int M2 { get { return _M2; } set { _M2 = value; } }
        public int M3 { get { return _M3; } set { _M3 = value; } }
        public int M4 { get { return _M4; } set { _M4 = value; } }
        public int M5 { get { return _M5; } set { _M5 = value; } }
        public int M6 { get { return _M6; } set { _M6 = value; } }
        public int M7 { get { return _M7; } set { _M7 = value; } }
        public int Amount { get { return _Amount; } set { _Amount = value; } }
        public Decimal Price { get { return _Price; } set { _Price = value; } }
        public int Integral { get { return _Integral; } set { _Integral = value; } }
        public Decimal MenuSum { get { return _MenuSum; } set { _MenuSum = value; } }
    }
}
