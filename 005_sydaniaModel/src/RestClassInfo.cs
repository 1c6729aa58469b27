/*
 * Shop category record with an id, a name and a note, each settable with no checks.
 */
namespace sydania.Model
{
    public class RestClassInfo
    {
        private int _RestClassId;
        private string _Name;
        private string _Note;
        public int RestClassId { get { return _RestClassId; } set { _RestClassId = value; } }
        public string Name { get { return _Name; } set { _Name = value; } }
        public string Note { get { return _Note; } set { _Note = value; } }
    }
}
