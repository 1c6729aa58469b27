using sydania.DALFactory;
using sydania.Model;
using sydania.IDAL;

namespace sydania.BLL
{
    /// <summary>
    /// 订座网站导航 BLL
    /// </summary>
    public class OrderNavigation
    {
        /// <summary>
        /// 释放或设置用于 OrderNavigation 的实例 <see cref="IOrderNavigation"/>
        /// </summary>
        private IOrderNavigation _DAL = DataAccess.CreateOrderNavigation();

        /// <summary>
        /// 获取订座网站列表
        /// </summary>
        /// <param name="objParam">订座网站查询参数类</param>
        /// <returns>订座网站列表</returns>
        public OrderNavigationRestList GetList(OrderNavigationRestParameters objParam)
        {
            // Each OrderNavigation object creates its own data-access instance, and this call
            // returns its result unchanged.
            return _DAL.GetList(objParam);
        }
    }
}
