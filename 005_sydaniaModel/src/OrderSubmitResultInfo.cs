/*
 * Holds the outcome of submitting one order: the order id, an integer result code, a message, and
 * a delivery time string. Each constructor sets only the fields it takes, so the others stay at 0
 * or null until a setter fills them.
 */
namespace sydania.Model
{
    public class OrderSubmitResultInfo
    {
        private int _OrderID;
        private int _Result;
        private string _Message;
        private string _DeliveTime;
        public OrderSubmitResultInfo()
        {
        }
        /// <summary>
        /// Message and DeliveTime stay null with this constructor.
        /// </summary>
        public OrderSubmitResultInfo(int orderID, int result)
        {
            _OrderID = orderID;
            _Result = result;
        }
        public OrderSubmitResultInfo(int orderID, int result, string message)
        {
            _OrderID = orderID;
            _Result = result;
            _Message = message;
        }
        /// <summary>
        /// Carries the later delivery time the shop can still meet.
        /// </summary>
        public OrderSubmitResultInfo(int orderID, string deliveTime, int result, string message)
        {
            // The delivery time comes before result in this constructor, while the other
            // constructors put result second, so check the argument order when calling it.
            _OrderID = orderID;
            _DeliveTime = deliveTime;
            _Result = result;
            _Message = message;
        }
        public int OrderID { get { return _OrderID; } set { _OrderID = value; } }
        public int Result { get { return _Result; } set { _Result = value; } }
        public string Message { get { return _Message; } set { _Message = value; } }
        public string DeliveTime { get { return _DeliveTime; } set { _DeliveTime = value; } }
    }
}
