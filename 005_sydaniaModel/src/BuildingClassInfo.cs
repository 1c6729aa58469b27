/*
 * Plain record for one building class: an int id, a name and a note, all settable with no checks.
 */
namespace sydania.Model
{
    public class BuildingClassInfo
    {
        private int _Id;
        private string _Name;
        private string _Note;
        public int Id { get { return _Id; } set { _Id = value; } }
        public string Name { get { return _Name; } set { _Name = value; } }
        public string Note { get { return _Note; } set { _Note = value; } }
    }
}
