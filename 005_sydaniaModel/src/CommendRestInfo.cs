/*
 * Describes one recommended restaurant as shown in a list. It holds the id and display Position,
 * name, logo photo id, the user who added it, Color, class name and note, SClassId, DeliverMoney
 * and DeliverArea. It also holds the address, response time, business state text, rate and sign-up
 * date.
 */
namespace sydania.Model
{
    public class CommendRestInfo
    {
        private int _RestId;
        /// <summary>
        /// Position is a plain int, and nothing here keeps positions unique across a list.
        /// </summary>
        private int _Position;
        private string _RestName;
        private int _LogoPhotoId;
        private int _AddUserId;
        private string _Color;
        private string _ClassName;
        private string _Note;
        private int _SClassId;
        /// <summary>
        /// DeliverMoney is an int, so it cannot hold fractional amounts.
        /// </summary>
        private int _DeliverMoney;
        private string _DeliverArea;
        private string _Address;
        private int _ResponseTime;
        /// <summary>
        /// BusinessStateStr and SignUpDate are held as text, not as an enum or a DateTime, so no
        /// parsing happens in this class.
        /// </summary>
        private string _BusinessStateStr;
        private int _Rate;
        private string _SignUpDate;
        public int RestId { get { return _RestId; } set { _RestId = value; } }
        public int Position { get { return _Position; } set { _Position = value; } }
        public string RestName { get { return _RestName; } set { _RestName = value; } }
        public int LogoPhotoId { get { return _LogoPhotoId; } set { _LogoPhotoId = value; } }
        public int AddUserId { get { return _AddUserId; } set { _AddUserId = value; } }
        public string Color { get { return _Color; } set { _Color = value; } }
        public string ClassName { get { return _ClassName; } set { _ClassName = value; } }
        public string Note { get { return _Note; } set { _Note = value; } }
        public int SClassId { get { return _SClassId; } set { _SClassId = value; } }
        public int DeliverMoney { get { return _DeliverMoney; } set { _DeliverMoney = value; } }
        public string DeliverArea { get { return _DeliverArea; } set { _DeliverArea = value; } }
        public string Address { get { return _Address; } set { _Address = value; } }
        public int ResponseTime { get { return _ResponseTime; } set { _ResponseTime = value; } }
        public string BusinessStateStr { get { return _BusinessStateStr; } set { _BusinessStateStr = value; } }
        public int Rate { get { return _Rate; } set { _Rate = value; } }
        public string SignUpDate { get { return _SignUpDate; } set { _SignUpDate = value; } }
    }
}
