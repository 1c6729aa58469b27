/*
 * Describes one delivery area of a shop: its area and region ids and names, an address, a response
 * time and a delivery charge, with both an int Id and a string strId.
 */
namespace sydania.Model.Shop
{
    public class DeliverAreaInfo
    {
        private int _Id;
        /// <summary>
        /// strId is kept apart from Id and is not derived from it; setting one leaves the other
        /// unchanged.
        /// </summary>
        private string _strId;
        private int _ShopId;
        private int _AreaId;
        /// <summary>
        /// AreaIdArr is a single string beside the int AreaId; any list format inside it is not
        /// parsed here.
        /// </summary>
        private string _AreaIdArr;
        private string _AreaName;
        private int _RegionId;
        private string _RegionName;
        private int _RegionNum;
        private string _Address;
        private int _ResponseTime;
        private int _DeliveryMoney;
        public int Id { get { return _Id; } set { _Id = value; } }
        public string strId { get { return _strId; } set { _strId = value; } }
        public int ShopId { get { return _ShopId; } set { _ShopId = value; } }
        public int AreaId { get { return _AreaId; } set { _AreaId = value; } }
        public string AreaIdArr { get { return _AreaIdArr; } set { _AreaIdArr = value; } }
        public string AreaName { get { return _AreaName; } set { _AreaName = value; } }
        public int RegionId { get { return _RegionId; } set { _RegionId = value; } }
        public string RegionName { get { return _RegionName; } set { _RegionName = value; } }
        public int RegionNum { get { return _RegionNum; } set { _RegionNum = value; } }
        public string Address { get { return _Address; } set { _Address = value; } }
        public int ResponseTime { get { return _ResponseTime; } set { _ResponseTime = value; } }
        public int DeliveryMoney { get { return _DeliveryMoney; } set { _DeliveryMoney = value; } }
    }
}
