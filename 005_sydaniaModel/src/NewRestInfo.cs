namespace sydania.Model
{
    /// <summary>
    /// Holds one entry with an Id, a RestID and RestName, a StyleName and an int Sign, all set and
    /// read without checks.
    /// </summary>
    public class NewRestInfo
    {
        private int _Id;
        private int _RestID;
        private string _RestName;
        private string _StyleName;
        private int _Sign;
        public int Id { get { return _Id; } set { _Id = value; } }
        public int RestID { get { return _RestID; } set { _RestID = value; } }
        public string RestName { get { return _RestName; } set { _RestName = value; } }
        public string StyleName { get { return _StyleName; } set { _StyleName = value; } }
        public int Sign { get { return _Sign; } set { _Sign = value; } }
    }
}
