/*
 * Declares order rating data access: a DataSet read, delete by id, add or update in one call, a
 * system-wide update, per-restaurant totals, and a manager recommend state update.
 */
using System.Data;
using sydania.Model;
namespace sydania.IDAL
{
    /// <summary>
    /// Data access for user order ratings.
    /// </summary>
    public interface IUserOrderRate
    {
        DataSet GetUserOrderRateData(UserOrderRateInfo info);
        int DeleteUserOrderRate(int id);
        int AddOrUpdateUserOrderRate(UserOrderRateInfo info);
        int UserOrderRateSysUpdate();
        DataTable GetUserOrderRateTotal(int restId);
        int UpdateRestManagerCommend(int restId, int state, int userId);
    }
}
