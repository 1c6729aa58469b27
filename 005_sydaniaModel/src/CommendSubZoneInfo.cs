/*
 * One sub zone under a recommend zone: its own ID, the parent ZoneID and ZoneName, the SubZoneName
 * and a Num count. It holds no logic, and every value defaults until set.
 */
namespace sydania.Model
{
    public class CommendSubZoneInfo
    {
        private int _ID;
        private int _ZoneID;
        private string _ZoneName;
        private string _SubZoneName;
        private int _Num;
        public int ID { get { return _ID; } set { _ID = value; } }
        public int ZoneID { get { return _ZoneID; } set { _ZoneID = value; } }
        public string ZoneName { get { return _ZoneName; } set { _ZoneName = value; } }
        public string SubZoneName { get { return _SubZoneName; } set { _SubZoneName = value; } }
        public int Num { get { return _Num; } set { _Num = value; } }
    }
}
