/*
 * Holds two contact numbers, Phone and Mobile, as plain settable strings with no checks.
 */
namespace sydania.Model
{
    public class OrderUserInfo
    {
        private string _Phone;
        private string _Mobile;
        public string Phone { get { return _Phone; } set { _Phone = value; } }
        public string Mobile { get { return _Mobile; } set { _Mobile = value; } }
    }
}
