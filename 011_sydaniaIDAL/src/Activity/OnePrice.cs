using System;
using sydania.Model.Activity.OnePrice;
namespace sydania.IDAL.Activity
{
    /// <summary>
    /// Data access for the one-price promotion orders.
    /// </summary>
    public interface OnePrice
    {
        int GetOrderListAmount(int userId, int restId, DateTime? postDate);
        RuleInfo GetRuleInfoByRestId(int restId);
    }
}
