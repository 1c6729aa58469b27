/*
 * Pairs one RuleID with one GiftID, with no logic; both read 0 until assigned.
 */
namespace sydania.Model
{
    public class ExchangeConfigInfo
    {
        private int _RuleID;
        private int _GiftID;
        public int RuleID { get { return _RuleID; } set { _RuleID = value; } }
        public int GiftID { get { return _GiftID; } set { _GiftID = value; } }
    }
}
