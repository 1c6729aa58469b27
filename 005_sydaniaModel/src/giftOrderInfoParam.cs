/*
 * Holds filters for a gift order query: an ID, Email, Phone, TrueName and a State. The strings
 * start as string.Empty, not null, so an unset filter reads as "" and string methods can be called
 * on it directly.
 */
namespace sydania.Model
{
    public class giftOrderInfoParam
    {
        private int _ID;
        private string _Email = string.Empty;
        private string _Phone = string.Empty;
        private string _TrueName = string.Empty;
        private int _State;
        public int ID { get { return _ID; } set { _ID = value; } }
        public string Email { get { return _Email; } set { _Email = value; } }
        public string Phone { get { return _Phone; } set { _Phone = value; } }
        public string TrueName { get { return _TrueName; } set { _TrueName = value; } }
        public int State { get { return _State; } set { _State = value; } }
    }
}
