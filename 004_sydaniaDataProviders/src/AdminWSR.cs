/*
 * Reads and writes the back-office data used by the admin pages through stored procedures, plus
 * one inline SQL count. Every method follows the same pattern: it adds named parameters to one
 * shared SqlDataport, runs a procedure and returns its scalar, DataRow, DataTable or DataSet
 * without further processing. The covered areas are admin login and login logging, counts of
 * orders, comments, questions and mooncake orders by state, paged order, user and cancelled-order
 * lists, admin IP checks, customer-service counts and restaurant sign-up applications.
 */
using System;
using System.Data;
using sydania.Model;
using sydania.IDAL;
using sydania.Utility;

namespace sydania.DataProviders
{
    /// <summary>
    /// 后台工作WSR
    /// </summary>
    public class AdminWSR : IAdminWSR
    {
        /// <summary>
        /// One SqlDataport per AdminWSR instance, shared by all its methods; each method adds its
        /// parameters to this object before running its procedure.
        /// </summary>
        private SqlDataport dp = new SqlDataport();
        /// <summary>
        /// Procedure name used by adminLogin, systemUserLog_add, systemGetCount and
        /// restBulletinGetAmount; the other methods declare a local sp that shadows this field and
        /// leave it unchanged.
        /// </summary>
        private string sp = "";

        /// <summary>
        /// 返回管理员用户密码
        /// </summary>
        /// <param name="userInfo"></param>
        /// <returns></returns>
        public DataRow adminLogin(SystemUser userInfo)
        {
            // The lookup uses only the user name, and the row is returned as the procedure yields
            // it; no password comparison happens in this method.
            this.sp = "sp_wsrSystemUser_getPassword";
            this.dp.addParamenters("@userName", userInfo.Name);
            DataRow dr = dp.execSPGetDataRow(sp, dp.getSqlParameters());

            return dr;
        }

        /// <summary>
        /// 添加系统日记
        /// </summary>
        /// <param name="userInfo"></param>
        public void systemUserLog_add(SystemUser userInfo)
        {
            this.sp = "sp_wsrSystemUserLog_add";
            this.dp.addParamenters("@userName", userInfo.Name);
            this.dp.addParamenters("@IP", userInfo.Ip);
            // Writes the user name and IP as a log entry; the scalar result is discarded.
            dp.execSPScalar(sp, dp.getSqlParameters());
        }

        /// <summary>
        /// 取未处理订单数
        /// </summary>
        /// <param name="state">订单状态</param>
        /// <returns></returns>
        public int order_getAmountFromState(int state)
        {
            // A local sp that shadows the field, so the shared procedure name is not overwritten.
            string sp = "sp_wsrOrder_getAmountFromState";
            this.dp.addParamenters("@state", state);
            // The procedure's scalar is returned directly as the count for the given state.
            int amount = dp.execSPScalar(sp, dp.getSqlParameters());

            return amount;
        }

        /// <summary>
        /// 取得点评总数
        /// </summary>
        /// <param name="starTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        public int shopComments_getFromState(string starTime, string endTime)
        {
            string sp = "sp_wsrShopComments_getFromState";
            // Both time bounds are passed as strings without parsing, so their format must be one
            // the procedure accepts.
            this.dp.addParamenters("@startTime", starTime);
            this.dp.addParamenters("@endTime", endTime);
            int amount = dp.execSPScalar(sp, dp.getSqlParameters());

            return amount;
        }

        /// <summary>
        /// 取得提问总数
        /// </summary>
        /// <param name="state"></param>
        /// <returns></returns>
        public int question_getAmountFromState(int state)
        {
            string sp = "sp_wsrQuestion_getAmountFromState";
            this.dp.addParamenters("@state", state);
            int amount = dp.execSPScalar(sp, dp.getSqlParameters());

            return amount;
        }

        /// <summary>
        ///  得到相应审核状态的点评数
        /// </summary>
        /// <param name="auditing"></param>
        /// <returns></returns>
        public int shopComments_getAmountFromAuditing(int auditing)
        {
            string sp = "sp_wsrShopComments_getFromAuditing";
            this.dp.addParamenters("@auditing", auditing);
            int amount = dp.execSPScalar(sp, dp.getSqlParameters());

            return amount;
        }

        /// <summary>
        /// 取需要管理员修改的订单列表
        /// </summary>
        /// <param name="restName">餐厅名称</param>
        /// <param name="orderState">订单状态</param>
        /// <returns></returns>
        public DataSet order_get(int restID, int userID,string restName, string BeginDeliverDate, string EndDeliverDate, int orderState, int PageIndex, int PageSize)
        {
            // The square brackets are T-SQL identifier delimiters around the procedure name.
            string sp = "[sp_Order_General_getListByRestId]";
            DataSet ds = new DataSet();
            dp.addParamenters("@RestId", restID);
            dp.addParamenters("@UserId", userID);
            dp.addParamenters("@Name", restName);
            dp.addParamenters("@BeginDeliverDate", BeginDeliverDate);
            dp.addParamenters("@EndDeliverDate", EndDeliverDate);
            dp.addParamenters("@State", orderState);
            // The paging values are passed through without checks; zero or negative values reach
            // the procedure unchanged.
            dp.addParamenters("@PageIndex", PageIndex);
            dp.addParamenters("@PageSize", PageSize);
            ds = dp.execSPGetDataSet(sp, this.dp.getSqlParameters());

            return ds;
        }

        /// <summary>
        /// 取得月饼订单数
        /// </summary>
        /// <returns></returns>
        public int moonCakeOrderArray_getCount(int state)
        {
            string sp = "sp_wsr815OrderArray_getCount";
            dp.addParamenters("@state", state);
            int count = dp.execSPScalar(sp, dp.getSqlParameters());

            return count;
        }
        /// <summary>
        /// 取得月饼单篇订单数
        /// </summary>
        /// <returns></returns>
        public int moonCakeOrderT_getCount(int state)
        {
            int count=0;
            string sp = "sp_wsr815OrderT_getCount";
            dp.addParamenters("@state", state);
            count = dp.execSPScalar(sp, this.dp.getSqlParameters());

            return count;
        }

        /// <summary>
        /// 取得工作室未处理订单
        /// </summary>
        /// <param name="state"></param>
        /// <returns></returns>
        public int siteMenuOrder_getCount(int state)
        {
            int count = 0;

            return count;
        }

        /// <summary>
        /// 系统必要统计
        /// </summary>
        /// <returns></returns>
        public DataSet systemGetCount()
        {
            // No parameters are added here; the overload that takes only the procedure name is
            // used.
            this.sp = "[sp_wsrSystem_getCount]";

            DataSet ds = this.dp.execSPGetDataSet(this.sp);

            return ds;
        }

        /// <summary>
        /// 餐厅相关信件的总数
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public int restBulletinGetAmount(RestBulletinInfo info)
        {
            this.sp = "[sp_wsrSystemRestBulletin_getAmount]";
            int count = 0;
            // State and IsRead are converted to strings before binding, while IsDelete is bound
            // with its own type.
            dp.addParamenters("@state", info.State.ToString());
            dp.addParamenters("@isRead", info.IsRead.ToString());
            dp.addParamenters("@isDelete", info.IsDelete);
            count = dp.execSPScalar(this.sp);

            return count;
        }

        /// <summary>
        /// 获取注册用户列表
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public DataSet GetRegisterUserList1(UserInfo info)
        {
            string sp = "dp_UserSelect";    //存储过程
            //参数初始化
            dp.addParamenters("@id", info.UserId);
            dp.addParamenters("@email", info.Email);
            // The start and end times come straight from UserInfo, alongside email, id, paging and
            // pass filters.
            dp.addParamenters("@startDate", info.StartTime);
            dp.addParamenters("@endDate", info.EndTime);
            dp.addParamenters("@pageSize", info.PageSize);
            dp.addParamenters("@pageIndex", info.PageIndex);
            dp.addParamenters("@pass", info.Pass);

            return dp.execSPGetDataSet(sp);
        }

        /// <summary>
        /// 获取取消订单列表
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public DataSet GetOrderCancelList(ObjOrderParam param)
        {
            //参数初始化
            dp.addParamenters("@startDate", param.StartDate);
            dp.addParamenters("@EndDate", param.EndDate);
            dp.addParamenters("@state", param.OrderInfo.State);
            dp.addParamenters("@pageSize", param.PageSize);
            dp.addParamenters("@pageIndex", param.PageIndex);

            return dp.execSPGetDataSet("dp_GetCacelOrder");
        }

        /// <summary>
        /// 获取IP列表
        /// </summary>
        /// <param name="IP"></param>
        /// <returns></returns>
        public DataTable GetAdminIPList(DateTime BeginDateTime, DateTime EndDateTime,string IP)
        {
            dp.addParamenters("@BeginDateTime", BeginDateTime);
            dp.addParamenters("@EndDateTime", EndDateTime);
            dp.addParamenters("@IP", IP);
            return dp.execSPGetDataTable("sp_Admin_IP_getList");
        }

        /// <summary>
        /// 获取是否已检验自已IP
        /// </summary>
        /// <param name="IP"></param>
        /// <returns></returns>
        public bool ValidateAdminIP(string IP)
        {
            // The same current instant is used as both bounds, so the result depends on how the
            // procedure treats that range for the given IP.
            DataTable dt = GetAdminIPList(DateTime.Now, DateTime.Now, IP);
            // A null table gives false, an empty table gives false, and any table with at least
            // one row gives true.
            if (dt != null)
            {
                if (dt.Rows.Count > 0)
                    return true;
                else
                    return false;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 客服新信件总数
        /// </summary>
        /// <returns></returns>
        public DataSet GetNewCount()
        {
            return dp.execSPGetDataSet("[dp_CSS_getNewCount]");
        }

        #region 餐厅入驻申请
        /// <summary>
        /// 新加入餐厅入驻申请
        /// </summary>
        /// <param name="restName"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public DataSet GetRestSignUp(string restName,int type)
        {
            // The parameter list is cleared before new parameters are added, so only restName and
            // type are bound for this call.
            dp.ClearSqlPareamters();
            dp.addParamenters("@restName", restName);
            dp.addParamenters("@type", type);
            return dp.execSPGetDataSet("dp_restSignUpList");
        }
        /// <summary>
        /// 新加入餐厅入驻申请数
        /// </summary>
        /// <returns></returns>
        public DataSet GetRestSignUpCount()
        {
            dp.ClearSqlPareamters();
            // Convert style 120 gives yyyy-mm-dd hh:mi:ss, and varchar(10) keeps only the date, so
            // the lower bound is today at midnight. The upper bound adds one month and then one
            // day. Run on day 10 of a month, the range runs from day 10 to day 11 of the next
            // month.
            string SqlStr = "select count(id) from tbl_restSignUp where fallInDate between Convert(varchar(10),getdate(),120) and "
                            +" Convert(varchar(10),dateadd(d,1,dateadd(M,1,getdate())),120)";
            // Sent as plain SQL text rather than a stored procedure; the result is a single row
            // with a single count column.
            return dp.getDataSetResult(SqlStr);
        }
        #endregion 餐厅入驻申请
    }
}
