using System.Collections.Generic;
using sydania.Model.Activity.IntegralSale;
using sydania.IDAL.Activity;
using sydania.DALFactory;

namespace sydania.BLL.Activity
{
    /// <summary>
    /// 积分换酒水 BLL
    /// </summary>
    public class IntegralSale
    {
        /// <summary>
        /// 释放或设置用于 IIntegralSale 的实例 <see cref="IIntegralSale"/>
        /// </summary>
        private static readonly IIntegralSale dal = DataAccess.CreateActivityIntegralSale();

        /// <summary>
        /// 获得最新的参与活动的用户列表
        /// </summary>
        /// <param name="groupId">活动ID</param>
        /// <param name="limit">取前几条记录</param>
        /// <returns>列表项
        /// BidInfo.Id: user id
        /// BidInfo.LastTime: 参加活动的时间
        /// BidInfo.Bid: 参加活动的积分
        /// BidInfo.IsNewer: 是否最新的出价
        /// </returns>
        public IList<BidInfo> GetList(int groupId, int limit)
        {
            // Passes groupId and limit to the data layer unchanged. No range check is made here,
            // so any rule on limit belongs to the data layer.
            return dal.GetList(groupId, limit);
        }

        /// <summary>
        /// 添加新的参与活动记录
        /// </summary>
        /// <param name="groupId">活动ID</param>
        /// <param name="userId">用户ID</param>
        /// <param name="integral">参与活动积分数</param>
        /// <returns>true插入新参与记录，false为重复提交</returns>
        public bool Append(int groupId, int userId, int integral)
        {
            // False means the same submission was already recorded, not that the call failed, so
            // callers should treat it as a duplicate.
            return dal.Append(groupId, userId, integral);
        }
    }
}
