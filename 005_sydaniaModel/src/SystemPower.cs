/*
 * Describes one entry by ID, code, name and note. The only constructor takes id, name and note, so
 * Code stays null until it is assigned through its property.
 */
namespace sydania.Model
{
    public class SystemPower
    {
        private int _Id;
        private string _Code;
        private string _Name;
        private string _Note;
        public SystemPower(int id, string name, string note)
        {
            _Id = id;
            _Name = name;
            _Note = note;
        }
        public int Id { get { return _Id; } set { _Id = value; } }
        public string Code { get { return _Code; } set { _Code = value; } }
        public string Name { get { return _Name; } set { _Name = value; } }
        public string Note { get { return _Note; } set { _Note = value; } }
    }
}
