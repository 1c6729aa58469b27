/*
 * Serializable map position for a shop: a city name plus integer X and Y coordinates, which
 * ToString joins with '|'.
 */
using System;
namespace sydania.Model
{
    [Serializable]
    public class RestMapInfo
    {
        private int _RestID;
        private string _MapCity;
        private int _MapX;
        private int _MapY;
        public int RestID { get { return _RestID; } set { _RestID = value; } }
        public string MapCity { get { return _MapCity; } set { _MapCity = value; } }
        public int MapX { get { return _MapX; } set { _MapX = value; } }
        public int MapY { get { return _MapY; } set { _MapY = value; } }
        /// <summary>
        /// 格式：城市|X|Y
        /// </summary>
        public override string ToString()
        {
            // City "A" with X 120 and Y 45 gives "A|120|45". A null city gives "|120|45", because
            // concatenation treats null as empty.
            return _MapCity + "|" + _MapX.ToString() + "|" + _MapY.ToString();
        }
    }
}
