using System.Data;
using sydania.Model;
namespace sydania.IDAL
{
    /// <summary>
    /// Data access for the order operation log.
    /// </summary>
    public interface IOrderOperate
    {
        DataSet GetOrderOperateLog(OrderOperateInfo opInfo, int pageSize, int pageIndex);
        int AddOrderOperateLog(OrderOperateInfo opInfo);
        bool CheckOrderIsRestManage(int orderId, int userId);
    }
}
