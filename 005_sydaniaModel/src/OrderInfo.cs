/*
 * Holds a page of GeneralOrderInfo items with a PageInfo and a GeneralOrderSumInfo, all created
 * per instance, and reorders the items in place.
 */
using System.Collections.Generic;
namespace sydania.Model
{
    public class OrderInfo
    {
        private List<GeneralOrderInfo> _GeneralOrderInfos = new List<GeneralOrderInfo>();
        private PageInfo _GeneralOrderPageInfo = new PageInfo();
        private GeneralOrderSumInfo _GeneralOrderSumInfo = new GeneralOrderSumInfo();
        public List<GeneralOrderInfo> GeneralOrderInfos { get { return _GeneralOrderInfos; } set { _GeneralOrderInfos = value; } }
        public PageInfo GeneralOrderPageInfo { get { return _GeneralOrderPageInfo; } set { _GeneralOrderPageInfo = value; } }
        public GeneralOrderSumInfo GeneralOrderSumInfo { get { return _GeneralOrderSumInfo; } set { _GeneralOrderSumInfo = value; } }
        /// <summary>
        /// Latest delivery date first.
        /// </summary>
        public void SortGeneralOrderInfosByDeliverDate()
        {
            // Comparing y to x reverses the usual order: if x is later, y.CompareTo(x) is
            // negative, so x goes first; List.Sort is unstable, so items with equal dates may
            // swap.
            _GeneralOrderInfos.Sort(delegate(GeneralOrderInfo x, GeneralOrderInfo y) { return y.DeliverDate.CompareTo(x.DeliverDate); });
        }
    }
}
