/*
 * Admin-side business logic. An administrator is checked by MD5-hashing the password and sending
 * the name, the hash and the client IP to the IAdminUser data layer. The admin identity is kept in
 * the ASP.NET session under adminUserID and adminUserName: setCookieSessionData fills those keys,
 * getUserID, getUserName, isLogin and Authority read them, and logout clears them. Most other
 * methods pass their arguments straight to the same data-access object for users, permissions,
 * restaurant assignments and sales statistics.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Web;
using sydania.IDAL.admin;

namespace sydania.BLL.admin
{
    public class AdminUser
    {
        /// <summary>
        /// The client address is read once, in the constructor. loginCheck and setCookieSessionData
        /// put this stored value into SystemUser, so it reflects the request that was current when
        /// the object was built.
        /// </summary>
        string ip;
        IAdminUser dal = sydania.DALFactory.DataAccess.CreateAdminUser();
        sydania.Utility.mySecurity ms = new sydania.Utility.mySecurity();

        public AdminUser()
        {
            ip = sydania.Utility.Global.IPAddress;
        }

        /// <summary>
        /// 获取系统日志
        /// </summary>
        public sydania.Model.SystemLogList GetLogList(sydania.Model.SystemLogParamInfo objParams)
        {
            // Single quotes in both filter fields become spaces before the query, so a'b is sent
            // as a b. A null UserName or RealName throws here.
            objParams.UserName = objParams.UserName.Replace("'", " ");
            objParams.RealName = objParams.RealName.Replace("'", " ");

            return dal.GetLogList(objParams);
        }



        public bool ValidateAdminIP()
        {
            string userHostAddress = sydania.Utility.Global.IPAddress;
            if (string.IsNullOrEmpty(userHostAddress))
                userHostAddress = "0.0.0.0";
            return dal.ValidateAdminIP(userHostAddress);
        }

        public bool AppendAdminIP()
        {
            string userHostAddress = sydania.Utility.Global.IPAddress;
            return dal.AppendAdminIP(userHostAddress);
        }
        public int getUserID()
        {
            // A missing key (ToString on null throws), a missing session or a non-integer value
            // all return 0. isLogin and Authority treat 0 as no logged-in admin.
            try
            {
                return int.Parse(HttpContext.Current.Session["adminUserID"].ToString());
            }
            catch
            {
                return 0;
            }
        }
        public string getUserName()
        {
            try
            {
                // A missing key or a missing session yields an empty string, which isLogin rejects
                // because its length is not above 2.
                return HttpContext.Current.Session["adminUserName"].ToString();
            }
            catch
            {
                return string.Empty;
            }
        }
        public void setCookieSessionData(string name, string pass)
        {
            
            // This method writes only to Session, not to a cookie. The name is trimmed and its
            // single quotes become double quotes, the same change loginCheck makes. The id comes
            // from SystemUserInfoGetID, which gets that name and the MD5 hash.
            sydania.Model.SystemUser si = new sydania.Model.SystemUser(name.Trim().Replace("'", "\""), ms.md5(pass), ip);
            int userid = SystemUserInfoGetID(name.Trim().Replace("'", "\""), ms.md5(pass));
            //Session对象里存储
            HttpContext.Current.Session.Add("adminUserID", userid.ToString());
            HttpContext.Current.Session.Add("adminUserName", si.Name);
        }

        //修改用户密码
        // 0:修改成功
        // 1:原始密码不正确
        // 2:修改失败
        // 3:不合法的密码格式
        public int changeUserPassword(int userID, string oldPassword, string newPassword)
        {
            // Both passwords must be 6 to 16 characters long, since each length must be strictly
            // between 5 and 17. For example, a 5-character old password or a 17-character new one
            // returns 3 without reaching the data layer. A null password throws. Both passwords
            // are MD5-hashed, and the data layer's code is returned unchanged.
            if (oldPassword.Length > 5 && oldPassword.Length < 17 && newPassword.Length > 5 &&newPassword.Length <17)
            {
                sydania.Model.SystemUser si = new sydania.Model.SystemUser(userID, ms.md5(oldPassword));
                return dal.changeUserPassword(si, ms.md5(newPassword));
            }
            else
                return 3;
        }

        public int loginCheck(string name, string pass)
        {
            // The name gets the same trim and quote change as in setCookieSessionData. The stored
            // constructor ip travels with the hash, and the integer result comes straight from the
            // data layer.
            sydania.Model.SystemUser si = new sydania.Model.SystemUser(name.Trim().Replace("'","\""), ms.md5(pass),ip);

            return dal.loginCheck(si);
        }

        public void Authority(string s)
        {
            string userid;
            try
            {
                // Here only the presence of the session key is checked. A missing key redirects to
                // the error page with a re-login message and returns. Below, the id is read again
                // through getUserID, which yields 0 for a non-numeric value.
                userid = HttpContext.Current.Session["adminUserID"].ToString();
            }
            catch
            {
                HttpContext.Current.Response.Redirect("/adminweb/errorDetail.aspx?message=请重新登录！");
                return;
            }

            sydania.Model.SystemPowerModule spm = new sydania.Model.SystemPowerModule(s);
            sydania.Model.SystemUser si = new sydania.Model.SystemUser(getUserID(), spm);
            // A result of 0 or less means no permission for module s and redirects to the error
            // page. A positive result lets the caller continue.
            int result = dal.Authority(si);
            if (!(result > 0))
            {
                HttpContext.Current.Response.Redirect("/adminweb/errorDetail.aspx?message=权限不足!");
            }
        }
        public void logout()
        {
            // Every session key is removed, not only the two admin keys, so any other data in the
            // same session is lost too.
            HttpContext.Current.Session.RemoveAll();
        }

        public int isLogin()
        {
            // Both checks must pass. For example, id 5 with the user name "ab" returns -1, because
            // the name must be longer than two characters.
            if (getUserID() > 0 && getUserName().Length > 2)
            {
                return 1;
            }
            else
            {
                return -1;
            }
        }
        //根据权限查询管理员
        public IList<sydania.Model.SystemUser> SystemUserInfoGet(int id, string name, string pass)
        {
            return dal.SystemUserInfoGet(id, name, pass);
        }
        //权限查询
        public IList<sydania.Model.SystemPower> SystemPowerInfoGet(int id)
        {
            return dal.SystemPowerInfoGet(id);
        }
        //删除权限
        public int SystemPowerInfoDelete(sydania.Model.SystemPower spow)
        {
            return dal.SystemPowerInfoDelete(spow);
        }
        //修改权限
        public int SystemPowerInfoUpdate(sydania.Model.SystemPower spow)
        {
            return dal.SystemPowerInfoUpdate(spow);
        }
        //修改权限明细权限和动作
        public int SystemPowerDetailInfoUpdate(sydania.Model.SystemPowerDetail spdl)
        {
            return dal.SystemPowerDetailInfoUpdate(spdl);
        }
        //删除权限的权限明细
        public int SystemPowerDetailInfoDelete(sydania.Model.SystemPowerDetail spdl)
        {
            return dal.SystemPowerDetailInfoDelete(spdl);
        }
        //根据权限查询权限模块信息
        public IList<sydania.Model.SystemPowerModule> SystemPowerModuleInfoSelete(int id, int powerID)
        {
            return dal.SystemPowerModuleInfoSelete(id, powerID);
        }
        //根据权限查询权限明细信息
        public IList<sydania.Model.SystemPowerDetail> SystemPowerDetailInfoSelete(int id)
        {
            return dal.SystemPowerDetailInfoSelete(id);
        }
        //对管理员操作
        public int SystemUserSet(sydania.Model.SystemUser si, string sign)
        {
            return dal.SystemUserSet(si, sign);
        }
        //查询权限
        public DataTable SystemUserPowerUnionSelect(int id)
        {
            return dal.SystemUserPowerUnionSelect(id);
        }
        //修改管理员
        public int SystemUserInfoUpdate(sydania.Model.SystemUser si)
        {
            return dal.SystemUserInfoUpdate(si);
        }
        //删除权限模块
        public int SystemPowerModuleInfoDelete(sydania.Model.SystemPowerModule spm)
        {
            return dal.SystemPowerModuleInfoDelete(spm);
        }
        //修改权限模块
        public int SystemPowerModuleInfoUpdate(sydania.Model.SystemPowerModule spm)
        {
            return dal.SystemPowerModuleInfoUpdate(spm);
        }
        //根据Power查询权限模块信息
        public DataTable SystemPowerModuleInfoSelect(sydania.Model.SystemPowerModule spm)
        {
            return dal.SystemPowerModuleInfoSelect(spm);
        }
        //根据name查询id
        public int SystemUserInfoGetID(string name, string pass)
        {
            return dal.SystemUserInfoGetID(name, pass);
        }
        //删除SystemUserInfoDelete
        public int SystemUserInfoDelete(sydania.Model.SystemUser si)
        {
            return dal.SystemUserInfoDelete(si);
        }
        //执行语句，返回值为DataSet
        public DataSet ExecSqlRetDS(string sql)
        {
            return dal.ExecSqlRetDS(sql);
        }
        //执行语句，返回值为bool
        public bool ExecSqlRetBool(string sql)
        {
            return dal.ExecSqlRetBool(sql);
        }
        /// <summary>
        /// // 检查日期的范围
        /// 1753年－9999年  最小：1753年1月1日，最大：9999年12月31日
        /// </summary>
        public bool CertiDateScope(string datestr)
        {
            // Only the first four characters are read, as a year: text starting with 1800 passes,
            // and text starting with 1700 fails the 1753 lower bound. Blank or whitespace-only
            // input counts as valid. Input shorter than four characters, or with non-digits in
            // those places, makes Substring or Parse throw and returns false. A null string throws
            // at Trim, outside the try.
            string dateTemp = datestr.Trim();
            if (dateTemp.Length == 0)
            {
                return true;
            }
            else
            {
                try
                {
                    if (int.Parse(dateTemp.Substring(0, 4)) < 1753 || int.Parse(dateTemp.Substring(0, 4)) > 9999)
                    {
                        return false;
                    }
                    return true;

                }
                catch
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Java界面权限验证
        /// </summary>
        public DataSet SystemUserGet(string code)
        {
            return dal.SystemUserGet(code);
        }

        /// <summary>
        /// 获取某管理员下管理的平台
        /// </summary>
        public DataTable GetRestInUserManage(int userID)
        {
            return dal.GetRestInUserManage(userID);
        }


        /// <summary>
        /// 获取某管理员未管理的平台
        /// </summary>
        public DataTable GetRestNotInUserManage(int userID, string name)
        {
            return dal.GetRestNotInUserManage(userID, name);
        }
        /// <summary>
        /// 删除商城用户所管理的商家
        /// </summary>
        public bool ShopSystemUserDelete(int userID, string restIdStr)
        {
            return dal.ShopSystemUserDelete(userID, restIdStr);
        }
        /// <summary>
        /// 添加商城用户所管理的商家
        /// </summary>
        public bool ShopSystemUserAdd(int userID, string restIdStr)
        {
            return dal.ShopSystemUserAdd(userID, restIdStr);
        }



        /// <summary>
        /// 设置商家的管理员类型
        /// </summary>
        /// <param name="restIDStr">商家ID列表</param>
        /// <param name="ManageMode">管理站点类型[fans:现金站 booking:预订站 shop:商城 join:加盟]</param>
        public bool RestManageModeSet(string restIDStr, int ManageMode)
        {
            return dal.RestManageModeSet(restIDStr, ManageMode);
        }

        /// <summary>
        /// 获取平台销售量
        /// </summary>
        public DataSet GetSalesStatisticsList(sydania.Model.admin.SalesStatisticsPara para)
        {
            // This takes the same parameter type as GetSalesStatisticsSum, so one parameter object
            // can drive both the list and its total.
            return dal.GetSalesStatisticsList(para);
        }
        public DataTable GetSalesStatisticsSum(sydania.Model.admin.SalesStatisticsPara para)
        {
            return dal.GetSalesStatisticsSum(para);
        }
        /// <summary>
        /// 获取当地销售量
        /// </summary>
        public DataSet GetLocalSalesStaticsticsList(sydania.Model.admin.LocalSalesStatisticsPara para)
        {
            // This pairs with GetLocalSalesStaticsticsSum on the same LocalSalesStatisticsPara
            // type. The zone and area queries below also use that type.
            return dal.GetLocalSalesStaticsticsList(para);
        }
        public DataTable GetLocalSalesStaticsticsSum(sydania.Model.admin.LocalSalesStatisticsPara para)
        {
            return dal.GetLocalSalesStaticsticsSum(para);
        }
        /// <summary>
        /// 获取区域销售量
        /// </summary>
        public DataSet GetZoneSalesStaticsticsList(sydania.Model.admin.LocalSalesStatisticsPara para)
        {
            // The list and its Sum counterpart take the same parameter type, so one parameter
            // object serves both.
            return dal.GetZoneSalesStaticsticsList(para);
        }
        public DataTable GetZoneSalesStaticsticsSum(sydania.Model.admin.LocalSalesStatisticsPara para)
        {
            return dal.GetZoneSalesStaticsticsSum(para);
        }
        /// <summary>
        /// 获取不同区域销售量
        /// </summary>
        public DataSet GetAreaSalesStaticsticsList(sydania.Model.admin.LocalSalesStatisticsPara para)
        {
            // This follows the same list-and-Sum pairing as the local and zone statistics above.
            return dal.GetAreaSalesStaticsticsList(para);
        }
        public DataTable GetAreaSalesStaticsticsSum(sydania.Model.admin.LocalSalesStatisticsPara para)
        {
            return dal.GetAreaSalesStaticsticsSum(para);
        }

        /// <summary>
        /// 用户注册量查询
        /// </summary>
        public DataSet GetUserRegisterSatistics(sydania.Model.admin.SalesStatisticsPara para)
        {
            // This pairs with GetUserRegisterSatisticsSum, which takes the same
            // SalesStatisticsPara type.
            return dal.GetUserRegisterSatistics(para);
        }

        /// <summary>
        /// 用户注册量查询
        /// </summary>
        public DataTable GetUserRegisterSatisticsSum(sydania.Model.admin.SalesStatisticsPara para)
        {
            return dal.GetUserRegisterSatisticsSum(para);
        }

        /// <summary>
        /// 用户注册后的销售情况
        /// </summary>
        public DataSet GetUserRegisterSalesList(sydania.Model.admin.LocalSalesStatisticsPara para)
        {
            // This pairs with GetUserRegisterSalesSum, which takes the same
            // LocalSalesStatisticsPara type.
            return dal.GetUserRegisterSalesList(para);
        }
        /// <summary>
        /// 用户注册后的销售情况
        /// </summary>
        public DataTable GetUserRegisterSalesSum(sydania.Model.admin.LocalSalesStatisticsPara para)
        {
            return dal.GetUserRegisterSalesSum(para);
        }
        /// <summary>
        /// 会员／非会员消费统计
        /// </summary>
        public DataSet GetIsMemberOrderStatisList(sydania.Model.admin.SalesStatisticsPara para)
        {
            return dal.GetIsMemberOrderStatisList(para);
        }
    }
}
