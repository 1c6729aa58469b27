/*
 * Describes one handbook class with id, name, delete and public flags and a Position. The flags
 * are ints, not bools, and Position has no range check, so any number is stored.
 */
namespace sydania.Model
{
    public class HandbookClassInfo
    {
        private int _Id;
        private string _Name;
        private int _IsDelete;
        private int _IsPublic;
        private int _Position;
        public int Id { get { return _Id; } set { _Id = value; } }
        public string Name { get { return _Name; } set { _Name = value; } }
        public int IsDelete { get { return _IsDelete; } set { _IsDelete = value; } }
        public int IsPublic { get { return _IsPublic; } set { _IsPublic = value; } }
        public int Position { get { return _Position; } set { _Position = value; } }
    }
}
