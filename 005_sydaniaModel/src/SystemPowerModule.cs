/*
 * Describes a module by ID, CNName, Path and Note, with two constructors. One sets only CNName,
 * leaving Id at 0 and the other strings null. The other sets all four fields.
 */
namespace sydania.Model
{
    public class SystemPowerModule
    {
        private int _Id;
        private string _CNName;
        private string _Path;
        private string _Note;
        public SystemPowerModule(string cnName)
        {
            _CNName = cnName;
        }
        public SystemPowerModule(int id, string cnName, string path, string note, string powerName)
        {
            _Id = id;
            _CNName = cnName;
            _Path = path;
            _Note = note;
        }
        public int Id { get { return _Id; } set { _Id = value; } }
        public string CNName { get { return _CNName; } set { _CNName = value; } }
        public string Path { get { return _Path; } set { _Path = value; } }
        public string Note { get { return _Note; } set { _Note = value; } }
    }
}
