/*
 * Describes one element by its ID, rest and class IDs, name, amount and note as plain read-write
 * properties. Nothing is validated, so zero IDs and null strings pass through unchanged.
 */
namespace sydania.Model
{
    public class SuiteMenuElementInfo
    {
        private int _ID;
        private int _RestID;
        private int _ClassID;
        private string _Name;
        private int _Amount;
        private string _Note;
        public SuiteMenuElementInfo()
        {
        }
        /// <summary>
        /// Fills ID, RestID, ClassID, Name, Amount and Note from the matching arguments in one
        /// call.
        /// </summary>
        public SuiteMenuElementInfo(int id, int restID, int classID, string className, string name, int amount, string note)
        {
            _ID = id;
            _RestID = restID;
            _ClassID = classID;
            _Name = name;
            _Amount = amount;
            _Note = note;
        }
        public int ID { get { return _ID; } set { _ID = value; } }
        public int RestID { get { return _RestID; } set { _RestID = value; } }
        public int ClassID { get { return _ClassID; } set { _ClassID = value; } }
        public string Name { get { return _Name; } set { _Name = value; } }
        public int Amount { get { return _Amount; } set { _Amount = value; } }
        public string Note { get { return _Note; } set { _Note = value; } }
    }
}
