/*
 * Holds an area's map city and its integer X and Y position, and renders them as one
 * pipe-separated string.
 */
namespace sydania.Model
{
    public class AreaMapInfo
    {
        private int _AreaID;
        private string _MapCity;
        private int _MapX;
        private int _MapY;
        public int AreaID { get { return _AreaID; } set { _AreaID = value; } }
        public string MapCity { get { return _MapCity; } set { _MapCity = value; } }
        public int MapX { get { return _MapX; } set { _MapX = value; } }
        public int MapY { get { return _MapY; } set { _MapY = value; } }

        /// <summary>
        /// 格式：城市|X|Y
        /// </summary>
        public override string ToString()
        {
            // For example, MapCity "A", MapX 12 and MapY 34 give "A|12|34". A null city gives
            // "|12|34", because string concatenation treats null as empty.
            return _MapCity + "|" + _MapX.ToString() + "|" + _MapY.ToString();
        }
    }
}
