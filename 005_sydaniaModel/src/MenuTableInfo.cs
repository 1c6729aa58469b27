/*
 * Holds one record of nineteen mutable properties: the ids RestID, UserId, MenuTableId and
 * ClassId, descriptive strings, two float prices and int counters. Each property reads and writes
 * its private field directly, so values are neither validated nor derived from each other.
 */
namespace sydania.Model
{
    public class MenuTableInfo
    {
        private int _RestID;
        private int _UserId;
        private int _MenuTableId;
        private int _ClassId;
        private string _Name;
        /// <summary>
        /// Price and OrderByPrice are separate floats; setting one never updates the other, and a
        /// float stores 0.1 only approximately, as about 0.100000001.
        /// </summary>
        private float _Price;
        private string _MainNote;
        /// <summary>
        /// Calorie, Pabulum and Taste are free strings, so no numeric check applies to them.
        /// </summary>
        private string _Calorie;
        private string _Pabulum;
        private string _Taste;
        /// <summary>
        /// Photo (a string) and MenuPhotoID (an int) are both kept; nothing keeps them consistent.
        /// </summary>
        private string _Photo;
        private int _MenuPhotoID;
        private string _Note;
        /// <summary>
        /// DeliverDay, Amount and OrderNumber default to 0 and accept any int, negatives included.
        /// </summary>
        private int _DeliverDay;
        private int _Amount;
        private int _OrderNumber;
        private int _State;
        private string _Url;
        private float _OrderByPrice;
        public int RestID { get { return _RestID; } set { _RestID = value; } }
        public int UserId { get { return _UserId; } set { _UserId = value; } }
        public int MenuTableId { get { return _MenuTableId; } set { _MenuTableId = value; } }
        public int ClassId { get { return _ClassId; } set { _ClassId = value; } }
        public string Name { get { return _Name; } set { _Name = value; } }
        public float Price { get { return _Price; } set { _Price = value; } }
        public string MainNote { get { return _MainNote; } set { _MainNote = value; } }
        public string Calorie { get { return _Calorie; } set { _Calorie = value; } }
        public string Pabulum { get { return _Pabulum; } set { _Pabulum = value; } }
        public string Taste { get { return _Taste; } set { _Taste = value; } }
        public string Photo { get { return _Photo; } set { _Photo = value; } }
        public int MenuPhotoID { get { return _MenuPhotoID; } set { _MenuPhotoID = value; } }
        public string Note { get { return _Note; } set { _Note = value; } }
        public int DeliverDay { get { return _DeliverDay; } set { _DeliverDay = value; } }
        public int Amount { get { return _Amount; } set { _Amount = value; } }
        public int OrderNumber { get { return _OrderNumber; } set { _OrderNumber = value; } }
        public int State { get { return _State; } set { _State = value; } }
        public string Url { get { return _Url; } set { _Url = value; } }
        public float OrderByPrice { get { return _OrderByPrice; } set { _OrderByPrice = value; } }
    }
}
