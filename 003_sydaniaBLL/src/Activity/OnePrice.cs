using System;
using sydania.Model.Activity.OnePrice;
using sydania.DALFactory;

namespace sydania.BLL.Activity
{
    /// <summary>
    /// 一口价活动 BLL
    /// </summary>
    public class OnePrice
    {
        private sydania.IDAL.Activity.OnePrice dal = DataAccess.CreateOnePrice();

        /// <summary>
        /// 获取餐厅的一口价活动规则，没有时返回null
        /// </summary>
        /// <param name="restId">餐厅ID</param>
        public RuleInfo GetRuleInfoByRestId(int restId)
        {
            return dal.GetRuleInfoByRestId(restId);
        }

        /// <summary>
        /// 获取一口价订单数量
        /// </summary>
        /// <param name="userId">用户ID，0为全部用户</param>
        /// <param name="restId">餐厅ID</param>
        /// <param name="postDate">下单日期</param>
        public int GetOrderListAmount(int userId, int restId, DateTime? postDate)
        {
            return dal.GetOrderListAmount(userId, restId, postDate);
        }
    }
}
