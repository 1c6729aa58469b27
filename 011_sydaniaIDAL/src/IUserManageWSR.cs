/*
 * Declares back-office data access: login returning a DataRow, a log write, order counts by state,
 * comment counts by auditing value over a string time range, and a DataSet fetch.
 */
using System.Data;
using sydania.Model;
namespace sydania.IDAL
{
    /// <summary>
    /// Data access for the back-office user management.
    /// </summary>
    public interface IUserManageWSR
    {
        DataRow userLogin(UserInfo userInfo);
        void wsrUserLog_add(UserInfo userInfo);
        int order_getAmountFromState(UserInfo userInfo, int state);
        int ShopComments_getAmountFromAuditing(UserInfo userInfo, int auditing, string startTime, string endTime);
        DataSet GetData(UserInfo userInfo);
    }
}
