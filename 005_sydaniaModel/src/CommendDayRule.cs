/*
 * Describes one recommend-day rule: id, name, a start and end time held as strings, a Days count
 * and a note. Nothing here checks the format of the times or that Days is positive.
 */
namespace sydania.Model
{
    public class CommendDayRule
    {
        private int _ID;
        private string _Name;
        private string _StartTime;
        private string _EndTime;
        private int _Days;
        private string _Note;
        public int ID { get { return _ID; } set { _ID = value; } }
        public string Name { get { return _Name; } set { _Name = value; } }
        public string StartTime { get { return _StartTime; } set { _StartTime = value; } }
        public string EndTime { get { return _EndTime; } set { _EndTime = value; } }
        public int Days { get { return _Days; } set { _Days = value; } }
        public string Note { get { return _Note; } set { _Note = value; } }
    }
}
