/*
 * Holds one rule's ID, name, note and a start and end time kept as strings; nothing here checks
 * that the window is ordered or parseable, and unset strings are null.
 */
namespace sydania.Model
{
    public class ExchangeRuleInfo
    {
        private int _ID;
        private string _Name;
        private string _Note;
        private string _StartTime;
        private string _EndTime;
        public int ID { get { return _ID; } set { _ID = value; } }
        public string Name { get { return _Name; } set { _Name = value; } }
        public string Note { get { return _Note; } set { _Note = value; } }
        public string StartTime { get { return _StartTime; } set { _StartTime = value; } }
        public string EndTime { get { return _EndTime; } set { _EndTime = value; } }
    }
}
