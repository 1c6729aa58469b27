/*
 * Holds a user's bank details keyed by UserID: bank name, account name, account and opening bank.
 * The account is kept as a string, so leading zeros survive.
 */
namespace sydania.Model
{
    public class UserBankInfo
    {
        private int _UserID;
        private string _BankName;
        private string _AccountName;
        private string _Account;
        private string _OpenBank;
        public int UserID { get { return _UserID; } set { _UserID = value; } }
        public string BankName { get { return _BankName; } set { _BankName = value; } }
        public string AccountName { get { return _AccountName; } set { _AccountName = value; } }
        public string Account { get { return _Account; } set { _Account = value; } }
        public string OpenBank { get { return _OpenBank; } set { _OpenBank = value; } }
    }
}
