/*
 * A serializable record for one line of an order: a menu item with its quantity, unit price, a
 * line sum and a delivery charge. It holds values only and has no logic.
 */
using System;
namespace sydania.Model
{
    [Serializable]
    public class CommonOrderDetailInfo
    {
        private int _Id;
        private int _OrderId;
        private int _MenuId;
        private string _MenuName;
        private int _Amount;
        private Decimal _Price;
        /// <summary>
        /// The line sum is stored on its own and is not computed from Amount and Price here, so
        /// whoever fills the record must keep the three consistent.
        /// </summary>
        private Decimal _MenuSum;
        /// <summary>
        /// Starts at zero, so a line that never sets a delivery charge adds nothing when charges
        /// are summed.
        /// </summary>
        private Decimal _DeliveryMoney = 0;
        public int Id { get { return _Id; } set { _Id = value; } }
        public int OrderId { get { return _OrderId; } set { _OrderId = value; } }
        public int MenuId { get { return _MenuId; } set { _MenuId = value; } }
        public string MenuName { get { return _MenuName; } set { _MenuName = value; } }
        public int Amount { get { return _Amount; } set { _Amount = value; } }
        public Decimal Price { get { return _Price; } set { _Price = value; } }
        public Decimal MenuSum { get { return _MenuSum; } set { _MenuSum = value; } }
        public Decimal DeliveryMoney { get { return _DeliveryMoney; } set { _DeliveryMoney = value; } }
    }
}
