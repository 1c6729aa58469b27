/*
 * Holds one listing entry with sixteen properties: a RestId, Name and LogoPhotoId, money and class
 * fields, contact strings, the ints ResponseTime, SPoint, FPoint, MapX and MapY, and a
 * DeliverTimes string. Every property passes straight through to its field.
 */
namespace sydania.Model
{
    public class OrderNavigationRestInfo
    {
        private int _RestId;
        private string _Name;
        private int _LogoPhotoId;
        /// <summary>
        /// DeliverMoney and Expenditure are ints, so fractional amounts cannot be held; assigning a
        /// float needs an explicit cast, which truncates 12.9f to 12.
        /// </summary>
        private int _DeliverMoney;
        private int _Expenditure;
        private int _SClassId;
        private string _ClassName;
        private string _Address;
        private string _Phone;
        private string _Note;
        /// <summary>
        /// ResponseTime is an int with no unit stated here.
        /// </summary>
        private int _ResponseTime;
        private int _SPoint;
        private int _FPoint;
        private int _MapX;
        private int _MapY;
        /// <summary>
        /// DeliverTimes is one string, so any list of times it carries is not split here.
        /// </summary>
        private string _DeliverTimes;
        public int RestId { get { return _RestId; } set { _RestId = value; } }
        public string Name { get { return _Name; } set { _Name = value; } }
        public int LogoPhotoId { get { return _LogoPhotoId; } set { _LogoPhotoId = value; } }
        public int DeliverMoney { get { return _DeliverMoney; } set { _DeliverMoney = value; } }
        public int Expenditure { get { return _Expenditure; } set { _Expenditure = value; } }
        public int SClassId { get { return _SClassId; } set { _SClassId = value; } }
        public string ClassName { get { return _ClassName; } set { _ClassName = value; } }
        public string Address { get { return _Address; } set { _Address = value; } }
        public string Phone { get { return _Phone; } set { _Phone = value; } }
        public string Note { get { return _Note; } set { _Note = value; } }
        public int ResponseTime { get { return _ResponseTime; } set { _ResponseTime = value; } }
        public int SPoint { get { return _SPoint; } set { _SPoint = value; } }
        public int FPoint { get { return _FPoint; } set { _FPoint = value; } }
        public int MapX { get { return _MapX; } set { _MapX = value; } }
        public int MapY { get { return _MapY; } set { _MapY = value; } }
        public string DeliverTimes { get { return _DeliverTimes; } set { _DeliverTimes = value; } }
    }
}
