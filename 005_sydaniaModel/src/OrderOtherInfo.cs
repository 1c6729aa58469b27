/*
 * Holds twenty-four properties: UserID and RestID, a contact Name, Phone and Mobile, an AddressID
 * with five location ids, AreaName, RegionName and NewAreaName, an Address, delivery date, time
 * and charges, a Note, OrderMode, an IP string and SourceID. Unlike most models here, its string
 * fields start as empty strings, so a fresh instance returns "" rather than null until a setter
 * stores null.
 */
namespace sydania.Model
{
    public class OrderOtherInfo
    {
        private int _UserID;
        private int _RestID;
        /// <summary>
        /// Starting strings at "" lets callers concatenate or check length without a null test; the
        /// setters still accept null.
        /// </summary>
        private string _Name = "";
        private string _Phone = "";
        private string _Mobile = "";
        private int _AddressID;
        private int _ProvinceID;
        private int _CityID;
        private int _RegionID;
        private int _ZoneID;
        private int _AreaID;
        /// <summary>
        /// AreaName, RegionName and NewAreaName are stored apart from AreaID and RegionID; nothing
        /// keeps a name matching its id.
        /// </summary>
        private string _AreaName = "";
        private string _RegionName = "";
        private string _NewAreaName = "";
        private string _Address = "";
        /// <summary>
        /// DeliverDate and DeliverTime are strings, so an unset value is "" and no date format is
        /// enforced.
        /// </summary>
        private string _DeliverDate = "";
        private string _DeliverTime = "";
        private int _ResponseTime;
        /// <summary>
        /// DeliveryMoney and AreaDeliveryMoney are independent floats; neither is added to or
        /// derived from the other here.
        /// </summary>
        private float _DeliveryMoney;
        private float _AreaDeliveryMoney;
        private string _Note = "";
        /// <summary>
        /// OrderMode and SourceID are ints with no defined values in this class and start at 0.
        /// </summary>
        private int _OrderMode;
        private string _IP = "";
        private int _SourceID;
        public int UserID { get { return _UserID; } set { _UserID = value; } }
        public int RestID { get { return _RestID; } set { _RestID = value; } }
        public string Name { get { return _Name; } set { _Name = value; } }
        public string Phone { get { return _Phone; } set { _Phone = value; } }
        public string Mobile { get { return _Mobile; } set { _Mobile = value; } }
        public int AddressID { get { return _AddressID; } set { _AddressID = value; } }
        public int ProvinceID { get { return _ProvinceID; } set { _ProvinceID = value; } }
        public int CityID { get { return _CityID; } set { _CityID = value; } }
        public int RegionID { get { return _RegionID; } set { _RegionID = value; } }
        public int ZoneID { get { return _ZoneID; } set { _ZoneID = value; } }
        public int AreaID { get { return _AreaID; } set { _AreaID = value; } }
        public string AreaName { get { return _AreaName; } set { _AreaName = value; } }
        public string RegionName { get { return _RegionName; } set { _RegionName = value; } }
        public string NewAreaName { get { return _NewAreaName; } set { _NewAreaName = value; } }
        public string Address { get { return _Address; } set { _Address = value; } }
        public string DeliverDate { get { return _DeliverDate; } set { _DeliverDate = value; } }
        public string DeliverTime { get { return _DeliverTime; } set { _DeliverTime = value; } }
        public int ResponseTime { get { return _ResponseTime; } set { _ResponseTime = value; } }
        public float DeliveryMoney { get { return _DeliveryMoney; } set { _DeliveryMoney = value; } }
        public float AreaDeliveryMoney { get { return _AreaDeliveryMoney; } set { _AreaDeliveryMoney = value; } }
        public string Note { get { return _Note; } set { _Note = value; } }
        public int OrderMode { get { return _OrderMode; } set { _OrderMode = value; } }
        public string IP { get { return _IP; } set { _IP = value; } }
        public int SourceID { get { return _SourceID; } set { _SourceID = value; } }
    }
}
