/*
 * Stores an integer ID with a name and a note as a mutable data object. Each property reads and
 * writes its backing field directly, with no validation, so zero IDs and null strings are kept as
 * given.
 */
namespace sydania.Model
{
    public class SuiteMenuContentClassInfo
    {
        private int _ID;
        private string _Name;
        private string _Note;
        public SuiteMenuContentClassInfo()
        {
        }
        public SuiteMenuContentClassInfo(int id, string name, string note)
        {
            _ID = id;
            _Name = name;
            _Note = note;
        }
        public int ID { get { return _ID; } set { _ID = value; } }
        public string Name { get { return _Name; } set { _Name = value; } }
        public string Note { get { return _Note; } set { _Note = value; } }
    }
}
