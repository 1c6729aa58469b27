namespace sydania.Model
{
    /// <summary>
    /// PhotoId is stored as a bare int, and nothing here links it to a photo record.
    /// </summary>
    public class SystemHeadPhotoInfo
    {
        private int _Id;
        private int _ClassId;
        private string _Name;
        private int _PhotoId;
        private string _Note;
        public int Id { get { return _Id; } set { _Id = value; } }
        public int ClassId { get { return _ClassId; } set { _ClassId = value; } }
        public string Name { get { return _Name; } set { _Name = value; } }
        public int PhotoId { get { return _PhotoId; } set { _PhotoId = value; } }
        public string Note { get { return _Note; } set { _Note = value; } }
    }
}
