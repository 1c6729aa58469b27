namespace sydania.Model
{
    /// <summary>
    /// Holds a news class record: an int Id, a Name and an int State, each stored as given.
    /// </summary>
    public class NewsClassInfo
    {
        private int _Id;
        private string _Name;
        private int _State;
        public int Id { get { return _Id; } set { _Id = value; } }
        public string Name { get { return _Name; } set { _Name = value; } }
        public int State { get { return _State; } set { _State = value; } }
    }
}
