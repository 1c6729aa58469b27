using System.Data;

using sydania.Model;
using sydania.IDAL;
using sydania.DALFactory;

namespace sydania.BLL
{
    public class OrderOperate
    {
        /// <summary>
        /// One data-access instance per OrderOperate object, not shared as in the static classes.
        /// </summary>
        private IOrderOperate dal=DataAccess.CreateOrderOperate();

        /// <summary>
        /// 获取订单操作历史记录
        /// </summary>
        /// <param name="opInfo"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <returns></returns>
        public DataSet GetOrderOperateLog(OrderOperateInfo opInfo, int pageSize, int pageIndex)
        {
            // Returns a DataSet so the data layer can hand back more than one table with the paged
            // log.
            return dal.GetOrderOperateLog(opInfo,pageSize,pageIndex);
        }
        /// <summary>
        /// 新增订单操作历史记录
        /// </summary>
        /// <param name="opInfo"></param>
        /// <returns></returns>
        public int AddOrderOperateLog(OrderOperateInfo opInfo)
        {
            return dal.AddOrderOperateLog(opInfo);
        }
        /// <summary>
        /// 检查订单是否为餐厅管理
        /// </summary>
        /// <param name="orderId"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
        public bool CheckOrderIsRestManage(int orderId,int userId)
        {
            // True only when the data layer links the order to a restaurant the user manages.
            return dal.CheckOrderIsRestManage(orderId,userId);
        }
    }
}
