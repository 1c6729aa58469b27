namespace sydania.Model
{
    /// <summary>
    /// Holds a subclass record with its own Id, a Name, a ClassId and a State, each stored without
    /// checks.
    /// </summary>
    public class NewsSubClassInfo
    {
        private int _Id;
        private string _Name;
        private int _ClassId;
        private int _State;
        public int Id { get { return _Id; } set { _Id = value; } }
        public string Name { get { return _Name; } set { _Name = value; } }
        public int ClassId { get { return _ClassId; } set { _ClassId = value; } }
        public int State { get { return _State; } set { _State = value; } }
    }
}
