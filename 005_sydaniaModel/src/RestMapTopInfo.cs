/*
 * Map entry record with a SortId, the shop's RestId and RestName, the adding user's id, an
 * AddTime, integer MapX and MapY, a Color string and an int Sign. AddTime is a DateTime struct
 * rather than a string as in most records here, so an unset entry holds DateTime.MinValue instead
 * of null.
 */
using System;
namespace sydania.Model
{
    public class RestMapTopInfo
    {
        private int _SortId;
        private int _RestId;
        private string _RestName;
        private int _AddUserId;
        private DateTime _AddTime;
        private int _MapX;
        private int _MapY;
        private string _Color;
        private int _Sign;
        public int SortId { get { return _SortId; } set { _SortId = value; } }
        public int RestId { get { return _RestId; } set { _RestId = value; } }
        public string RestName { get { return _RestName; } set { _RestName = value; } }
        public int AddUserId { get { return _AddUserId; } set { _AddUserId = value; } }
        public DateTime AddTime { get { return _AddTime; } set { _AddTime = value; } }
        public int MapX { get { return _MapX; } set { _MapX = value; } }
        public int MapY { get { return _MapY; } set { _MapY = value; } }
        public string Color { get { return _Color; } set { _Color = value; } }
        public int Sign { get { return _Sign; } set { _Sign = value; } }
    }
}
