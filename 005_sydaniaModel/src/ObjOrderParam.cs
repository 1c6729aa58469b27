/*
 * Bundles a date range, an embedded order filter and paging values for a list query.
 */
namespace sydania.Model
{
    /// <summary>
    /// Filter of the cancelled-order list; the order state goes in OrderInfo.State.
    /// </summary>
    public class ObjOrderParam
    {
        /// <summary>
        /// StartDate and EndDate are strings; no parsing or ordering check happens here.
        /// </summary>
        private string _StartDate;
        private string _EndDate;
        /// <summary>
        /// Created per instance, so callers can set fields on OrderInfo at once without a null
        /// check.
        /// </summary>
        private GeneralOrderInfo _OrderInfo = new GeneralOrderInfo();
        private int _PageSize;
        private int _PageIndex;
        public string StartDate { get { return _StartDate; } set { _StartDate = value; } }
        public string EndDate { get { return _EndDate; } set { _EndDate = value; } }
        public GeneralOrderInfo OrderInfo { get { return _OrderInfo; } set { _OrderInfo = value; } }
        public int PageSize { get { return _PageSize; } set { _PageSize = value; } }
        public int PageIndex { get { return _PageIndex; } set { _PageIndex = value; } }
    }
}
