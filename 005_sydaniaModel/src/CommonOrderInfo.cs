/*
 * A serializable order header. It carries the buyer's contact details, the restaurant, the money
 * totals, a numeric state, the placement and delivery times, and the order's detail lines. The
 * constructor creates an empty detail list, so lines can be added straight away. Total and
 * DeliveryMoney are float while each CommonOrderDetailInfo uses Decimal for its amounts. Any code
 * that sums detail lines into this header therefore has to convert between the two types.
 */
using System;
using System.Collections.Generic;
namespace sydania.Model
{
    /// <summary>
    /// Serializing an order also serializes its detail list and the two public fields. This works
    /// because CommonOrderDetailInfo is itself marked Serializable.
    /// </summary>
    [Serializable]
    public class CommonOrderInfo
    {
        private int _Id;
        private int _UserId;
        private int _RestId;
        private string _RestName;
        private string _OrderContent;
        private float _Total;
        private string _Name;
        private string _Phone;
        private string _Address;
        private DateTime _DateTime;
        private string _Ip;
        private DateTime _DeliverDate;
        private float _DeliveryMoney;
        private int _State;
        private string _Note;
        private IList<CommonOrderDetailInfo> _DetailInfos;
        /// <summary>
        /// These are public fields, not properties. They start as empty strings, while the other
        /// string members default to null.
        /// </summary>
        public string RoomName = string.Empty;
        public string AreaName = string.Empty;
        public CommonOrderInfo()
        {
            // Until a caller replaces the list, DetailInfos is never null, so Add works on a fresh
            // order.
            _DetailInfos = new List<CommonOrderDetailInfo>();
        }
        public int Id { get { return _Id; } set { _Id = value; } }
        public int UserId { get { return _UserId; } set { _UserId = value; } }
        public int RestId { get { return _RestId; } set { _RestId = value; } }
        public string RestName { get { return _RestName; } set { _RestName = value; } }
        
        public string OrderContent { get { return _OrderContent; } set { _OrderContent = value; } }
        public float Total { get { return _Total; } set { _Total = value; } }
        public string Name { get { return _Name; } set { _Name = value; } }
        public string Phone { get { return _Phone; } set { _Phone = value; } }
        public string Address { get { return _Address; } set { _Address = value; } }
        public DateTime DateTime { get { return _DateTime; } set { _DateTime = value; } }
        public string Ip { get { return _Ip; } set { _Ip = value; } }
        public DateTime DeliverDate { get { return _DeliverDate; } set { _DeliverDate = value; } }
        /// <summary>
        /// State is a bare int, and no values for it are defined in this type.
        /// </summary>
        public int State { get { return _State; } set { _State = value; } }
        public string Note { get { return _Note; } set { _Note = value; } }
        public float DeliveryMoney { get { return _DeliveryMoney; } set { _DeliveryMoney = value; } }
        /// <summary>
        /// The setter replaces the whole list and accepts any value, including null.
        /// </summary>
        public IList<CommonOrderDetailInfo> DetailInfos { get { return _DetailInfos; } set { _DetailInfos = value; } }
    }
}
