/*
 * Groups a submitted order into its simple item lines, its suite menu lines and one
 * OrderOtherInfo; the two lists start empty and non-null.
 */
using System.Collections.Generic;
namespace sydania.Model
{
    public class SubmitOrderDataInfo
    {
        private IList<SimpleOrderSubmitInfo> _SimpleOrderInfo = new List<SimpleOrderSubmitInfo>();
        private IList<SuiteMenuOrderSubmitInfo> _SuiteMenuOrderInfo = new List<SuiteMenuOrderSubmitInfo>();
        /// <summary>
        /// OrderOtherInfo has no initializer, so it stays null until a caller sets it.
        /// </summary>
        private OrderOtherInfo _OrderOtherInfo;
        public IList<SimpleOrderSubmitInfo> SimpleOrderInfo { get { return _SimpleOrderInfo; } set { _SimpleOrderInfo = value; } }
        public IList<SuiteMenuOrderSubmitInfo> SuiteMenuOrderInfo { get { return _SuiteMenuOrderInfo; } set { _SuiteMenuOrderInfo = value; } }
        public OrderOtherInfo OrderOtherInfo { get { return _OrderOtherInfo; } set { _OrderOtherInfo = value; } }
    }
}
