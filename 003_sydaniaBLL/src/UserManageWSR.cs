/*
 * Login checks and order and review counts for a back-office client, all through one static
 * IUserManageWSR. Every data method first runs userLogin with the supplied UserInfo, stores the
 * returned ID back into its UserId as text, and queries the data layer only when that ID is
 * positive; userLogin logs each failed attempt.
 */
using System.Data;
using sydania.Utility;
using sydania.Model;
using sydania.IDAL;
using sydania.DALFactory;
using System.Web;


namespace sydania.BLL
{
    /// <summary>
    /// 无线点菜后台管理类
    /// </summary>
    public class UserManageWSR
    {
        private static readonly IUserManageWSR dal = DataAccess.CreateUserManageWSR();
        private mySecurity ms = new mySecurity();

        /// <summary>
        /// 用户登陆
        /// 时间: 2009-5-25
        /// </summary>
        /// <param name="userInfo"></param>
        /// <returns>-1：验证失败；其他值：表示验证正确，并返回用户名的ID</returns>
        public int userLogin(UserInfo userInfo)
        {
            int result = -1; //验证失败

            // The caller's object is changed: its Ip is overwritten with the current request's
            // address before the check, so the failure log gets it.
            userInfo.Ip = HttpContext.Current.Request.UserHostAddress; //取得用户IP地址

            // Both name and password need at least 3 characters, e.g. a 2-character password fails
            // here without a database call.
            if (userInfo.UserName.Length > 2 && userInfo.Password.Length > 2)
            {
                //先验证用户名
                DataRow dataRow = dal.userLogin(userInfo);
                // Column 0 holds the user ID and must parse as an integer, otherwise int.Parse
                // throws; column 1 holds the stored password.
                int userId = int.Parse(dataRow[0].ToString());

                if (userId > 0)
                {
                    string password = dataRow[1].ToString();
                    // The supplied password must equal ms.md5 applied to the stored value, not the
                    // stored value itself.
                    if (userInfo.Password == ms.md5(password))
                    {
                        result = userId;    //用户名或密码均验证成功,并返回用户ID
                    }
                    else
                    {
                        result = -1;    //密码验证错误
                    }
                }
                else
                {
                    result = -1;        //用户名验证错误
                }
            }
            else
            {
                result = -1;            //用户名或密码长度少于3个字符
            }

            // Every failure, whatever its cause, adds a log record; a success logs nothing.
            if (result == -1)
            {
                dal.wsrUserLog_add(userInfo);   //记录错误日志
            }
            return result;
        }

        /// <summary>
        /// 取得菜馆订单数量(按订单状态)
        /// 时间: 2009-5-26
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="state">订单状态</param>
        /// <returns></returns>
        public int order_getAmountFromState(UserInfo userInfo, int state)
        {
             // userLogin runs on every call, so each request repeats the password check and a bad
             // password writes one log row per call.
             userInfo.UserId = userLogin(userInfo).ToString();
             if (int.Parse(userInfo.UserId) > 0)
             {
                 int result = dal.order_getAmountFromState(userInfo, state);
                 return result;
             }
             else
             {
                 return -1;
             }
        }

        /// <summary>
        /// 取得点评数量(按状态)
        /// 时间: 2009-6-4
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="auditing">点评状态</param>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        public int ShopComments_getAmountFromAuditing(UserInfo userInfo, int auditing, string startTime, string endTime)
        {
            userInfo.UserId = userLogin(userInfo).ToString();
            if (int.Parse(userInfo.UserId) > 0)
            {
                int result = dal.ShopComments_getAmountFromAuditing(userInfo, auditing, startTime, endTime);
                return result;
            }
            else
            {
                return -1;
            }
        }

        public int userOrderSiteMenuOrder_getCount(UserInfo userInfo, int state)
        {
            return 0;
        }

        /// <summary>
        /// 取得需要处理的菜馆订单
        /// 时间: 2009-5-25
        /// </summary>
        /// <returns>返回该用户的订单列表</returns>
        public DataSet GetData(UserInfo userInfo)
        {
            userInfo.UserId = userLogin(userInfo).ToString();
            if (int.Parse(userInfo.UserId) > 0)
            {
                return dal.GetData(userInfo);
            }
            else
            {
                // null, not an empty DataSet, signals a failed login.
                return null;
            }
        }
    }
}
