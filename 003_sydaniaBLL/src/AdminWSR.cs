/*
 * Exposes admin-only queries (order, question, comment, mooncake and menu counts, order and
 * cancellation lists, user follow-up lists, restaurant sign-ups) behind a credential check. Every
 * public method other than adminLogin and ValidateAdminIP first calls adminLogin with the caller's
 * SystemUser. Credentials are therefore re-checked, and any failure logged, on each call. Only on
 * success does the method forward to the shared IAdminWSR data layer. On failure the methods
 * return -1, 0 or null, depending on the method. The two list builders reshape the data layer's
 * DataSets into new tables, adding a running row number and display text.
 */
using System;
using System.Web;
using sydania.IDAL;
using sydania.Utility;
using sydania.DALFactory;
using sydania.Model;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;

namespace sydania.BLL
{
    /// <summary>
    /// system_user 的摘要说明
    /// </summary>
    public class AdminWSR
    {
        /// <summary>
        /// One data-access object, built by DataAccess.CreateAdminWSR when the class is first used
        /// and shared by all instances; every query in this class goes through it.
        /// </summary>
        private static readonly IAdminWSR dal = DataAccess.CreateAdminWSR();
        /// <summary>
        /// Per-instance helper; adminLogin uses only its md5 method when comparing passwords.
        /// </summary>
        private mySecurity ms = new mySecurity();
        public AdminWSR()
        {
        }

        /// <summary>
        /// Returns 1 when the credentials match and -1 otherwise; no other value is produced. It
        /// stamps the request IP onto userInfo, asks the data layer for the account row, and
        /// compares the submitted password with the stored value passed through ms.md5. Every -1
        /// outcome is written to the log through systemUserLog_add, whatever the cause. The other
        /// methods here treat anything but 1 as a refusal.
        /// </summary>
        public int adminLogin(SystemUser userInfo)
        {
            int result = -1;
            // Overwrites any caller-supplied Ip with the request's address before the log entry is
            // written; needs a live HTTP request, since HttpContext.Current is null outside one.
            userInfo.Ip = HttpContext.Current.Request.UserHostAddress;
            // Name and Password must not be null, because Length would throw, and each needs at
            // least three characters. A two-character name is refused without touching the
            // database but is still logged below.
            if (userInfo.Name.Length > 2 && userInfo.Password.Length > 2)
            {
                // The data layer returns one row. Column 0 is parsed as an integer and must be
                // positive for the account to count as found; column 1 holds the stored password
                // value.
                DataRow dr = dal.adminLogin(userInfo);
                //dal 层检查用户名与密码
                int i = int.Parse(dr[0].ToString());
                if (i > 0)
                {
                    //登录成功
                    string password = dr[1].ToString();
                    // The submitted Password is compared by exact string equality with the result
                    // of ms.md5 applied to the stored value, not the other way round.
                    if (userInfo.Password == ms.md5(password))
                    { result = 1; }
                    else
                    { result = -1; }
                }
                else
                {
                    //登录失败
                    result = -1;
                }
            }
            else
            {
                //用户名或者密码为空
                result = -1;
            }
            // All three failure kinds (short input, unknown account, wrong password) are logged,
            // each carrying the Ip set above.
            if (result == -1)//密码或账户错误
            { dal.systemUserLog_add(userInfo); }
            return result;
        }

        /// <summary>
        /// 根据订单状态得到订单量
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="state"></param>
        /// <returns></returns>
        public int order_getAmountFromState(SystemUser userInfo, int state)
        {
            // A failed login returns -1 here, so the caller receives -1 in place of a count.
            int result = adminLogin(userInfo);
            if (result == 1)
            {
                int savedAmount = dal.order_getAmountFromState(state);
                return savedAmount;
            }
            else
            {
                return result;
            }
        }

        /// <summary>
        /// 根据时间范围输出状态
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="hours"></param>
        /// <returns></returns>
        public int shopComments_getFromState(SystemUser userInfo, int hours)
        {
            int result = adminLogin(userInfo);
            if (result == 1)
            {
                DateTime nowTime = DateTime.Now;
                // hours is added to the current time, and the result is passed as the first bound
                // with the current time as the second. Example: at 10:00 with hours = -24 the
                // range runs from 10:00 the day before to 10:00 now; a positive value puts the
                // first bound after the second. Both bounds are formatted with DateTime.ToString,
                // so the text follows the server's current culture.
                DateTime newTime = nowTime.AddHours(hours);
                int savedAmount = dal.shopComments_getFromState(newTime.ToString(), nowTime.ToString());
                return savedAmount;
            }
            else
            {
                return result;
            }
        }


        /// <summary>
        /// 根据状态获取问题数量
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="state"></param>
        /// <returns></returns>
        public int question_getAmountFromState(SystemUser userInfo, int state)
        {
            // Same pattern: -1 on a failed login, otherwise the data layer's count for the given
            // state.
            int result = adminLogin(userInfo);
            if (result == 1)
            {
                int savedAmount = dal.question_getAmountFromState(state);
                return savedAmount;
            }
            else
            {
                return result;
            }
        }

        public int shopComments_getAmountFromAuditing(SystemUser userInfo, int auditing)
        {
            // -1 on a failed login; otherwise auditing is passed through unchanged.
            int result = adminLogin(userInfo);
            if (result == 1)
            {
                int savedAmount = dal.shopComments_getAmountFromAuditing(auditing);
                return savedAmount;
            }
            else
            {
                return result;
            }
        }

        public DataSet order_get(SystemUser userInfo, int restID, int userID, string restName, string BeginDeliverDate, string EndDeliverDate, int orderState, int PageIndex, int PageSize)
        {
            int result = adminLogin(userInfo);
            // The empty DataSet created here is replaced either by the data layer's result or by
            // null, so callers must check for null after a failed login.
            DataSet order_dataSet = new DataSet();
            if (result == 1)
            {
                // Filter and paging values are forwarded unchanged, with no validation in this
                // method.
                order_dataSet = dal.order_get(restID, userID, restName, BeginDeliverDate, EndDeliverDate, orderState, PageIndex, PageSize);
            }
            else
            {
                order_dataSet = null;
            }
            return order_dataSet;
        }

        //得到未处理的月饼订单
        public int moonCakeOrderArray_getCount(SystemUser userInfo, int state)
        {
            int result = adminLogin(userInfo);
            DataSet resultDatas = new DataSet();
            int count = 0;
            if (result == 1)
            {
                count = dal.moonCakeOrderArray_getCount(state);
            }
            else
            {
                // Unlike the count methods above, a failed login yields 0 here, the same value as
                // an empty result.
                count = 0;
            }
            return count;
        }

        //获取需处理的月饼订单量
        public int moonCakeOrderT_getCount(SystemUser userInfo, int state)
        {
            // Same rule: 0 on a failed login, otherwise the data layer's count.
            int result = adminLogin(userInfo);
            int count = 0;
            if (result == 1)
            {
                count = dal.moonCakeOrderT_getCount(state);
            }
            else
            {
                count = 0;
            }
            return count;
        }

        public int siteMenuOrder_getCount(SystemUser userInfo, int state)
        {
            // 0 on a failed login, as in the mooncake counts.
            int result = adminLogin(userInfo);
            int count = 0;
            if (result == 1)
            {
                count = dal.siteMenuOrder_getCount(state);
            }
            else
            {
                count = 0;
            }
            return count;
        }
        public DataSet systemGetCount(SystemUser userInfo)
        {
            int result = adminLogin(userInfo);
            DataSet countDatas = new DataSet();
            if (result == 1)
            {
                countDatas = dal.systemGetCount();
            }
            else
            {
                // Callers must handle null on a failed login.
                countDatas = null;
            }
            return countDatas;
        }
        public int restBulletinGetAmount(SystemUser userInfo, RestBulletinInfo info)
        {
            // info is passed through unchanged; 0 on a failed login.
            int result = adminLogin(userInfo);
            int count = 0;
            if (result == 1)
            {
                count = dal.restBulletinGetAmount(info);
            }
            else
            {
                count = 0;
            }
            return count;
        }

        /// <summary>
        /// 用户回访
        /// </summary>
        /// <returns></returns>
        public DataSet GetRegisterUserList1(SystemUser userInfo, UserInfo info)
        {
            // Returns null on a failed login. Otherwise it returns a new DataSet with two tables:
            // the user rows reshaped for display, then a one-row paging table.
            int result = adminLogin(userInfo);
            DataSet ld = new DataSet();
            DataTable dt = new DataTable();
            // One User business object serves the address lookup for every row.
            User userBLL = new User();
            // Columns added by name alone are string columns, so every value copied in is stored
            // as text.
            dt.Columns.Add("num");
            dt.Columns.Add("id");
            dt.Columns.Add("email");
            dt.Columns.Add("nickName");
            dt.Columns.Add("regTime");
            dt.Columns.Add("address");
            dt.Columns.Add("pass");
            dt.Columns.Add("passName");
            dt.Columns.Add("adminName");
            dt.Columns.Add("adminId");
            dt.Columns.Add("callNote");
            if (result == 1)
            {
                string pwdStr = string.Empty;
                int pass = 0;
                // The data layer must return at least two tables: Tables[0] with the user rows and
                // Tables[1] with the paging row.
                DataSet ds = dal.GetRegisterUserList1(info);
                DataTable dtUser = ds.Tables[0];
                IList<UserAddressInfo> userAddressList = null;
                for (int i = 0; i < dtUser.Rows.Count; i++)
                {
                    DataRow dr1 = dtUser.Rows[i];
                    // pass maps 0, 1 and 2 to status labels, and a DBNull pass makes
                    // Convert.ToInt32 throw. pwdStr lives outside the loop, so any other value
                    // keeps the previous row's label, or the empty string on the first row.
                    pass = Convert.ToInt32(dr1["pass"]);
                    if (pass == 0)
                    { pwdStr = "未处理"; }
                    else if (pass == 1)
                    { pwdStr = "已阅读"; }
                    else if (pass == 2)
                    { pwdStr = "已回访"; }
                    int id1 = Convert.ToInt32(dr1["id"]);
                    // One address lookup per user row, so a page of N users costs N extra calls.
                    userAddressList = userBLL.GetAddressList(id1);
                    int j = 0;
                    string address = "";
                    for (j = 0; j < userAddressList.Count; j++)
                    {
                        // Addresses are numbered from 1 and each ends with \r\n, so two addresses
                        // become two lines prefixed 1. and 2.; a user with none gets an empty
                        // string.
                        address = address + string.Format("{0}", (j + 1) + ".联系人：" + userAddressList[j].ContactPerson + "  联系电话:" + userAddressList[j].ContactPhone + "  " + userAddressList[j].ContactMobile + "地址：" + userAddressList[j].AreaName + " " + userAddressList[j].Address + "\r\n");
                    }
                    DataRow dr = dt.NewRow();
                    // num restarts at 1 for each result; it is the position within this page, not
                    // a global index.
                    dr["num"] = i + 1;
                    dr["id"] = dr1["id"];
                    dr["email"] = dr1["email"];
                    dr["nickName"] = dr1["nickName"];
                    dr["regTime"] = dr1["regTime"];
                    dr["address"] = address;
                    dr["pass"] = dr1["pass"];
                    dr["passName"] = pwdStr;
                    dr["adminName"] = dr1["adminName"];
                    dr["adminId"] = dr1["adminId"];
                    dr["callNote"] = dr1["callNote"];
                    dt.Rows.Add(dr);
                }

                DataTable dtPage = ds.Tables[1];
                DataTable dtP = new DataTable();
                dtP.Columns.Add("totalPage");
                dtP.Columns.Add("totalCount");
                dtP.Columns.Add("pageSize");
                dtP.Columns.Add("pageIndex");
                DataRow dr2 = dtP.NewRow();

                // Only the first row of the paging table is read; an empty paging table makes the
                // indexer throw.
                dr2["totalPage"] = dtPage.Rows[0]["totalPage"];
                dr2["totalCount"] = dtPage.Rows[0]["totalCount"];
                dr2["pageSize"] = dtPage.Rows[0]["pageSize"];
                dr2["pageIndex"] = dtPage.Rows[0]["pageIndex"];

                dtP.Rows.Add(dr2);
                // Callers depend on the table order: user rows first, paging second.
                ld.Tables.Add(dt);
                ld.Tables.Add(dtP);
                return ld;
            }
            else
            {
                return null;
            }
        }
        #region 订单取消列表

        /// <summary>
        /// 订单取消列表
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        public DataSet GetOrderCancelList(SystemUser userInfo, ObjOrderParam param)
        {
            // Returns null on a failed login; otherwise a DataSet with a single display table and
            // no paging table.
            int result = adminLogin(userInfo);
            int num = 0;
            if (result != 1)
            { return null; }
            // Only Tables[0] of the data layer's result is used.
            DataSet ds = dal.GetOrderCancelList(param);
            DataSet resultData = new DataSet();
            {
                DataTable dt = ds.Tables[0];

                DataTable dtData = new DataTable();

                dtData.Columns.Add("num");
                dtData.Columns.Add("id");
                dtData.Columns.Add("userEmail");
                dtData.Columns.Add("restName");
                dtData.Columns.Add("total");
                dtData.Columns.Add("name");
                dtData.Columns.Add("phone");
                dtData.Columns.Add("date_time");
                dtData.Columns.Add("regionName");
                dtData.Columns.Add("zoneName");
                dtData.Columns.Add("areaName");
                dtData.Columns.Add("address");
                dtData.Columns.Add("operatorRoleName");
                dtData.Columns.Add("operatorUserName");
                dtData.Columns.Add("cancelTypeName");
                dtData.Columns.Add("cancelNote");

                // These holders are reused across iterations, but every one is reassigned on each
                // row, so no value carries over.
                string id = "0";
                string userEmail = string.Empty;
                string restName = string.Empty;
                float total = 0;
                string name = string.Empty;
                string phone = string.Empty;
                string date_time = string.Empty;
                string regionName = string.Empty;
                string zoneName = string.Empty;
                string areaName = string.Empty;
                string address = string.Empty;
                string operatorRoleName = string.Empty;
                string operatorUserName = string.Empty;
                string cancelTypeName = string.Empty;
                string cancelNote = string.Empty;

                foreach (DataRow r in dt.Rows)
                {
                    // num counts from 1 in the order the data layer returned the rows.
                    num++;
                    id = r["id"].ToString();
                    userEmail = r["userEmail"].ToString();
                    // Free-text fields (restaurant, contact name, address, operator, cancel type
                    // and note) pass through Global.HtmlEncode; email, phone, date and region
                    // names are copied as plain text.
                    restName = Global.HtmlEncode(r["restName"].ToString());
                    // A null total becomes an empty string, and float.Parse throws on it, as it
                    // does on any non-numeric text; parsing follows the server's current culture.
                    total = float.Parse(r["total"].ToString());
                    name = Global.HtmlEncode(r["name"].ToString());
                    phone = r["phone"].ToString();
                    date_time = r["date_time"].ToString();
                    regionName = r["regionName"].ToString();
                    zoneName = r["zoneName"].ToString();
                    areaName = r["areaName"].ToString();
                    address = Global.HtmlEncode(r["address"].ToString());
                    operatorRoleName = Global.HtmlEncode(r["operatorRoleName"].ToString());
                    operatorUserName = Global.HtmlEncode(r["operatorUserName"].ToString());
                    cancelTypeName = Global.HtmlEncode(r["cancelTypeName"].ToString());
                    cancelNote = Global.HtmlEncode(r["cancelNote"].ToString());

                    DataRow dr = dtData.NewRow();

                    dr["num"] = num;
                    dr["id"] = id;
                    dr["userEmail"] = userEmail;
                    dr["restName"] = restName;
                    // The target is a string column, so the float is stored in its text form.
                    dr["total"] = total;
                    dr["name"] = name;
                    dr["phone"] = phone;
                    dr["date_time"] = date_time;
                    dr["regionName"] = regionName;
                    dr["zoneName"] = zoneName;
                    dr["areaName"] = areaName;
                    dr["address"] = address;
                    dr["operatorRoleName"] = operatorRoleName;
                    dr["operatorUserName"] = operatorUserName;
                    dr["cancelTypeName"] = cancelTypeName;
                    dr["cancelNote"] = cancelNote;

                    dtData.Rows.Add(dr);
                }

                resultData.Tables.Add(dtData);
            }

            return resultData;
        }

        #endregion
        /// <summary>
        /// No credential check here: the IP string goes straight to the data layer, and its bool is
        /// returned as is.
        /// </summary>
        public bool ValidateAdminIP(string IP)
        {
            return dal.ValidateAdminIP(IP);
        }
        public DataSet GetRestSignUp(SystemUser userInfo, string restName, int type)
        {
            // Returns null unless the login succeeds; restName and type pass through unchanged.
            int val = adminLogin(userInfo);
            if (val != 1)
            { return null; }
            return dal.GetRestSignUp(restName, type);
        }
        public DataSet GetRestSignUpCount(SystemUser userInfo)
        {
            // Returns null unless the login succeeds.
            int val = adminLogin(userInfo);
            if (val != 1)
            { return null; }
            return dal.GetRestSignUpCount();
        }
    }
}
