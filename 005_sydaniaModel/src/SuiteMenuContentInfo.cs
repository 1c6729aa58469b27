/*
 * Carries one content row as mutable fields: integer IDs linking it to a rest, menu, config, class
 * and element, plus an element name and an amount. The properties pass values straight through to
 * their fields without checks.
 */
namespace sydania.Model
{
    public class SuiteMenuContentInfo
    {
        private int _ID;
        private int _RestID;
        private int _MenuID;
        private int _ConfigID;
        private int _ClassID;
        private int _ElementID;
        private string _ElementName;
        private int _Amount;
        public SuiteMenuContentInfo()
        {
        }
        /// <summary>
        /// Sets every field except MenuID and Amount, which stay 0 until they are assigned through
        /// their properties. The parameter order puts elementID before classID, so positional
        /// callers must follow that order.
        /// </summary>
        public SuiteMenuContentInfo(int id, int restID, int configID, int elementID, int classID, string elementName)
        {
            _ID = id;
            _RestID = restID;
            _ConfigID = configID;
            _ElementID = elementID;
            _ClassID = classID;
            _ElementName = elementName;
        }
        public int ID { get { return _ID; } set { _ID = value; } }
        public int RestID { get { return _RestID; } set { _RestID = value; } }
        public int MenuID { get { return _MenuID; } set { _MenuID = value; } }
        public int ConfigID { get { return _ConfigID; } set { _ConfigID = value; } }
        public int ClassID { get { return _ClassID; } set { _ClassID = value; } }
        public int ElementID { get { return _ElementID; } set { _ElementID = value; } }
        public string ElementName { get { return _ElementName; } set { _ElementName = value; } }
        public int Amount { get { return _Amount; } set { _Amount = value; } }
    }
}
