/*
 * Holds one set of delivery-time values tied to a RestId, with every time kept as a string; the
 * Serializable mark lets the runtime serializer copy its private int and string fields as one
 * object.
 */
namespace sydania.Model
{
    [System.Serializable]
    public class DeliverTimeInfo
    {
        private int _Id;
        private int _RestId;
        /// <summary>
        /// Stored as text like the four fields after it, so nothing here parses or orders the
        /// values, and a start later than an end is accepted.
        /// </summary>
        private string _DeliverTimeS;
        private string _StartTime;
        private string _EndTime;
        private string _StartClock;
        private string _EndClock;
        public int Id { get { return _Id; } set { _Id = value; } }
        public int RestId { get { return _RestId; } set { _RestId = value; } }
        public string DeliverTimeS { get { return _DeliverTimeS; } set { _DeliverTimeS = value; } }
        public string StartTime { get { return _StartTime; } set { _StartTime = value; } }
        public string EndTime { get { return _EndTime; } set { _EndTime = value; } }
        public string StartClock { get { return _StartClock; } set { _StartClock = value; } }
        public string EndClock { get { return _EndClock; } set { _EndClock = value; } }
    }
}
