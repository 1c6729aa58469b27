/*
 * Describes one suite-menu entry: its restaurant and class IDs, name, URL, descriptive texts,
 * photo reference, sort number, delivery day, and a StartTime and EndTime stored as floats. No
 * constructor sets PhotoAddr, IsSystemImg, OrderByPrice or PriceStr, so they start as null or 0
 * and are filled only through their properties. SuiteMenuTableList pages lists of these objects.
 */
namespace sydania.Model
{
    public class SuiteMenuTableInfo
    {
        private int _ID;
        private int _RestID;
        private int _ClassID;
        private string _Name;
        private string _Url;
        private string _MainNote;
        /// <summary>
        /// PhotoID and PhotoAddr are independent fields, so setting one does not update the other.
        /// </summary>
        private int _PhotoID;
        private string _PhotoAddr;
        private int _IsSystemImg;
        private int _OrderNumber;
        private string _Note;
        private string _Calorie;
        private string _Pabulum;
        private string _Taste;
        private int _DeliverDay;
        /// <summary>
        /// No check here keeps StartTime at or below EndTime. Both are floats and are stored
        /// exactly as assigned.
        /// </summary>
        private float _StartTime;
        private float _EndTime;
        /// <summary>
        /// OrderByPrice is a float and PriceStr a string, held side by side. This class does not
        /// derive either one from the other.
        /// </summary>
        private float _OrderByPrice;
        private string _PriceStr;
        public SuiteMenuTableInfo()
        {
        }
        /// <summary>
        /// Sets fields from the arguments in declaration order. Positional callers must follow this
        /// exact sequence, for example restID before classID and startTime before endTime.
        /// </summary>
        public SuiteMenuTableInfo(int id, int restID, int classID, string name, string url, string mainNote, int photoID, int orderNumber, string note, string calorie, string pabulum, string taste, int deliverDay, float startTime, float endTime, int isDelete, int row)
        {
            _ID = id;
            _RestID = restID;
            _ClassID = classID;
            _Name = name;
            _Url = url;
            _MainNote = mainNote;
            _PhotoID = photoID;
            _OrderNumber = orderNumber;
            _Note = note;
            _Calorie = calorie;
            _Pabulum = pabulum;
            _Taste = taste;
            _DeliverDay = deliverDay;
            _StartTime = startTime;
            _EndTime = endTime;
        }
        public int ID { get { return _ID; } set { _ID = value; } }
        public int RestID { get { return _RestID; } set { _RestID = value; } }
        public int ClassID { get { return _ClassID; } set { _ClassID = value; } }
        public string Name { get { return _Name; } set { _Name = value; } }
        public string Url { get { return _Url; } set { _Url = value; } }
        public string MainNote { get { return _MainNote; } set { _MainNote = value; } }
        public int PhotoID { get { return _PhotoID; } set { _PhotoID = value; } }
        public string PhotoAddr { get { return _PhotoAddr; } set { _PhotoAddr = value; } }
        public int IsSystemImg { get { return _IsSystemImg; } set { _IsSystemImg = value; } }
        public int OrderNumber { get { return _OrderNumber; } set { _OrderNumber = value; } }
        public string Note { get { return _Note; } set { _Note = value; } }
        public string Calorie { get { return _Calorie; } set { _Calorie = value; } }
        public string Pabulum { get { return _Pabulum; } set { _Pabulum = value; } }
        public string Taste { get { return _Taste; } set { _Taste = value; } }
        public int DeliverDay { get { return _DeliverDay; } set { _DeliverDay = value; } }
        public float StartTime { get { return _StartTime; } set { _StartTime = value; } }
        public float EndTime { get { return _EndTime; } set { _EndTime = value; } }
        public float OrderByPrice { get { return _OrderByPrice; } set { _OrderByPrice = value; } }
        public string PriceStr { get { return _PriceStr; } set { _PriceStr = value; } }
    }
}
