using System.Collections.Generic;
using sydania.Model.Activity.IntegralSale;
namespace sydania.IDAL.Activity
{
    /// <summary>
    /// Data access for the points auction (bids).
    /// </summary>
    public interface IIntegralSale
    {
        IList<BidInfo> GetList(int groupId, int limit);
        bool Append(int groupId, int userId, int integral);
    }
}
