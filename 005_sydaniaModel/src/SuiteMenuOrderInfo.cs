/*
 * Holds one order header: user and restaurant IDs, contact name, phone and address, order time,
 * delivery date and fee, state, note, mode and total. Its lines are in DetailInfos. Being
 * Serializable, the whole order, including each detail line, can be serialized together. RoomName
 * and AreaName are public fields rather than properties, so property-based data binding does not
 * see them.
 */
using System;
using System.Collections.Generic;
namespace sydania.Model
{
    [Serializable]
    public class SuiteMenuOrderInfo
    {
        private int _Id;
        private int _UserId;
        private int _RestId;
        private string _RestName;
        private string _OrderContent;
        /// <summary>
        /// Total is a float, as is DeliveryMoney below, while the detail lines use decimal for
        /// Price and MenuSum. Adding the two kinds together needs an explicit conversion.
        /// </summary>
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
        private int _OrderMode;
        /// <summary>
        /// Starts as an empty list so lines can be added right away. Assigning the setter replaces
        /// the list object itself.
        /// </summary>
        private IList<SuiteMenuOrderDetailInfo> _DetailInfos = new List<SuiteMenuOrderDetailInfo>();
        /// <summary>
        /// Defaults to an empty string rather than null, unlike the private string fields above,
        /// which start as null.
        /// </summary>
        public string RoomName = string.Empty;
        public string AreaName = string.Empty;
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
        public float DeliveryMoney { get { return _DeliveryMoney; } set { _DeliveryMoney = value; } }
        public int State { get { return _State; } set { _State = value; } }
        public string Note { get { return _Note; } set { _Note = value; } }
        public int OrderMode { get { return _OrderMode; } set { _OrderMode = value; } }
        public IList<SuiteMenuOrderDetailInfo> DetailInfos { get { return _DetailInfos; } set { _DetailInfos = value; } }
    }
}
