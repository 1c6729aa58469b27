/*
 * Gathers what goes into one SMS about an order: the order id, a name, the mobile number, content,
 * address and delivery time, the message text, and two integer send fields.
 */
using System;
namespace sydania.Model
{
    public class SMSInfo
    {
        private int _OrderID;
        private string _RestName;
        private string _Mobile;
        private int _ColorMobile;
        private string _Content;
        private string _Address;
        /// <summary>
        /// DeliverTime is a DateTime value, so an unset instance holds DateTime.MinValue.
        /// </summary>
        private DateTime _DeliverTime;
        private string _Message;
        /// <summary>
        /// IsSend and SendClass are ints, not bools or enums; this class attaches no meaning to
        /// their values.
        /// </summary>
        private int _IsSend;
        private int _SendClass;
        public int OrderID { get { return _OrderID; } set { _OrderID = value; } }
        public string RestName { get { return _RestName; } set { _RestName = value; } }
        public string Mobile { get { return _Mobile; } set { _Mobile = value; } }
        public int ColorMobile { get { return _ColorMobile; } set { _ColorMobile = value; } }
        public string Content { get { return _Content; } set { _Content = value; } }
        public string Address { get { return _Address; } set { _Address = value; } }
        public DateTime DeliverTime { get { return _DeliverTime; } set { _DeliverTime = value; } }
        public string Message { get { return _Message; } set { _Message = value; } }
        public int IsSend { get { return _IsSend; } set { _IsSend = value; } }
        public int SendClass { get { return _SendClass; } set { _SendClass = value; } }
    }
}
