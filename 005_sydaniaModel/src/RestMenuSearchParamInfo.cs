/*
 * Filter, sort and paging inputs for a menu search. It holds a text name, an area by name and by
 * id, a price range, a delivery day with start and end delivery times, a menu type, an order
 * column and direction, and a PageInfo created with the instance. The ranges are plain floats with
 * no check that start is below end. OrderColumn and OrderDirect are raw strings.
 */
namespace sydania.Model
{
    public class RestMenuSearchParamInfo
    {
        private string _ElementName;
        private string _AreaName;
        private int _AreaID;
        private float _StartPrice;
        private float _EndPrice;
        private int _DeliverDay;
        /// <summary>
        /// Delivery times are floats, not DateTime values or strings, and their unit is set by the
        /// code that fills them.
        /// </summary>
        private float _StartDeliverTime;
        private float _EndDeliverTime;
        private int _MenuType;
        private string _OrderColumn;
        private string _OrderDirect;
        private PageInfo _PageInfo = new PageInfo();
        public string ElementName { get { return _ElementName; } set { _ElementName = value; } }
        public string AreaName { get { return _AreaName; } set { _AreaName = value; } }
        public int AreaID { get { return _AreaID; } set { _AreaID = value; } }
        public float StartPrice { get { return _StartPrice; } set { _StartPrice = value; } }
        public float EndPrice { get { return _EndPrice; } set { _EndPrice = value; } }
        public int DeliverDay { get { return _DeliverDay; } set { _DeliverDay = value; } }
        public float StartDeliverTime { get { return _StartDeliverTime; } set { _StartDeliverTime = value; } }
        public float EndDeliverTime { get { return _EndDeliverTime; } set { _EndDeliverTime = value; } }
        public int MenuType { get { return _MenuType; } set { _MenuType = value; } }
        public string OrderColumn { get { return _OrderColumn; } set { _OrderColumn = value; } }
        public string OrderDirect { get { return _OrderDirect; } set { _OrderDirect = value; } }
        public PageInfo PageInfo { get { return _PageInfo; } set { _PageInfo = value; } }
    }
}
