/*
 * Holds a compact record of an id, a name, integer MapX and MapY coordinates and a state code,
 * through plain unvalidated get/set properties; Name defaults to null.
 */
namespace sydania.Model
{
    public class RestSimpleInfo
    {
        private int _Id;
        private string _Name;
        private int _MapX;
        private int _MapY;
        private int _State;
        public int Id { get { return _Id; } set { _Id = value; } }
        public string Name { get { return _Name; } set { _Name = value; } }
        public int MapX { get { return _MapX; } set { _MapX = value; } }
        public int MapY { get { return _MapY; } set { _MapY = value; } }
        public int State { get { return _State; } set { _State = value; } }
    }
}
