/*
 * Holds four strings for one message: Mobile, SmsTitle, Content and OrderID. Nothing checks their
 * format or length, and OrderID is text here although UserOrderRateInfo keeps OrderId as an int.
 */
namespace sydania.Model
{
    public class WtsmsInfo
    {
        private string _Mobile;
        private string _SmsTitle;
        private string _Content;
        private string _OrderID;
        public string Mobile { get { return _Mobile; } set { _Mobile = value; } }
        public string SmsTitle { get { return _SmsTitle; } set { _SmsTitle = value; } }
        public string Content { get { return _Content; } set { _Content = value; } }
        public string OrderID { get { return _OrderID; } set { _OrderID = value; } }
    }
}
