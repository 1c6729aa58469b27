/*
 * Holds one element line: its IDs, a name, a class ID and two counts, Amount and ExpendAmount. An
 * instance is built either empty or fully filled by the eight-argument constructor.
 * SuiteMenuOrderSubmitInfo.ElementDetail carries lists of these objects.
 */
namespace sydania.Model
{
    public class SuiteMenuElementDetailInfo
    {
        private int _ID;
        private int _RestID;
        private int _ConfigID;
        private int _ElementID;
        private string _Name;
        private int _ClassID;
        private int _Amount;
        private int _ExpendAmount;
        public SuiteMenuElementDetailInfo()
        {
        }
        /// <summary>
        /// Copies all eight arguments into their fields in the same order as the properties below,
        /// so no member is left at its default.
        /// </summary>
        public SuiteMenuElementDetailInfo(int id, int restID, int configID, int elementID, string name, int classID, int amount, int expendAmount)
        {
            _ID = id;
            _RestID = restID;
            _ConfigID = configID;
            _ElementID = elementID;
            _Name = name;
            _ClassID = classID;
            _Amount = amount;
            _ExpendAmount = expendAmount;
        }
        public int ID { get { return _ID; } set { _ID = value; } }
        public int RestID { get { return _RestID; } set { _RestID = value; } }
        public int ConfigID { get { return _ConfigID; } set { _ConfigID = value; } }
        public int ElementID { get { return _ElementID; } set { _ElementID = value; } }
        public string Name { get { return _Name; } set { _Name = value; } }
        public int ClassID { get { return _ClassID; } set { _ClassID = value; } }
        public int Amount { get { return _Amount; } set { _Amount = value; } }
        public int ExpendAmount { get { return _ExpendAmount; } set { _ExpendAmount = value; } }
    }
}
