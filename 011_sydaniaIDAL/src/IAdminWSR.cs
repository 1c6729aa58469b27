/*
 * Declares the back-office data contract: admin login and logging, counters for orders, comments
 * and questions, order and user listings returned as DataSets, and an IP check.
 */
using System.Data;
using sydania.Model;
namespace sydania.IDAL
{
    /// <summary>
    /// Data access for the back-office work of the site staff.
    /// </summary>
    public interface IAdminWSR
    {
        /// <summary>
        /// Returns a DataRow rather than a model object, so callers read the login result by
        /// column.
        /// </summary>
        DataRow adminLogin(SystemUser userInfo);
        void systemUserLog_add(SystemUser userInfo);
        int order_getAmountFromState(int state);
        /// <summary>
        /// Unlike the counters around it, this one filters by a pair of time strings, not by a
        /// state code.
        /// </summary>
        int shopComments_getFromState(string starTime, string endTime);
        int question_getAmountFromState(int state);
        int shopComments_getAmountFromAuditing(int auditing);
        DataSet order_get(int restID, int userID,string restName, string BeginDeliverDate, string EndDeliverDate, int orderState, int PageIndex, int PageSize);
        int moonCakeOrderArray_getCount(int state);
        int moonCakeOrderT_getCount(int state);
        int siteMenuOrder_getCount(int state);
        DataSet systemGetCount();
        int restBulletinGetAmount(RestBulletinInfo info);
        DataSet GetRegisterUserList1(UserInfo info);
        DataSet GetOrderCancelList(ObjOrderParam param);
        bool ValidateAdminIP(string IP);
        DataSet GetNewCount();
        DataSet GetRestSignUp(string restName,int type);
        DataSet GetRestSignUpCount();
    }
}
