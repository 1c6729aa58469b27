/*
 * Describes one suite menu class, settable through properties or a seven-argument constructor.
 */
namespace sydania.Model
{
    public class SuiteMenuClassInfo
    {
        private int _ID;
        private int _RestID;
        private int _MenuID;
        private string _Name;
        private string _Note;
        private int _Days;
        private string _DayStr;
        private int _OrderNumber;
        private int _IsReserve;
        private int _Num;
        /// <summary>
        /// The empty constructor keeps the parameterless form available beside the seven-argument
        /// one, so an instance can be created first and filled through properties.
        /// </summary>
        public SuiteMenuClassInfo()
        {
        }
        /// <summary>
        /// Takes values in the order id, restID, name, days, note, orderNumber, isReserve; MenuID,
        /// DayStr and Num are not parameters and keep their defaults of 0, null and 0.
        /// </summary>
        public SuiteMenuClassInfo(int id, int restID, string name, int days, string note, int orderNumber, int isReserve)
        {
            _ID = id;
            _RestID = restID;
            _Name = name;
            _Days = days;
            _Note = note;
            _OrderNumber = orderNumber;
            _IsReserve = isReserve;
        }
        public int ID { get { return _ID; } set { _ID = value; } }
        public int RestID { get { return _RestID; } set { _RestID = value; } }
        public int MenuID { get { return _MenuID; } set { _MenuID = value; } }
        public string Name { get { return _Name; } set { _Name = value; } }
        public string Note { get { return _Note; } set { _Note = value; } }
        public int Days { get { return _Days; } set { _Days = value; } }
        public string DayStr { get { return _DayStr; } set { _DayStr = value; } }
        public int OrderNumber { get { return _OrderNumber; } set { _OrderNumber = value; } }
        public int IsReserve { get { return _IsReserve; } set { _IsReserve = value; } }
        public int Num { get { return _Num; } set { _Num = value; } }
    }
}
