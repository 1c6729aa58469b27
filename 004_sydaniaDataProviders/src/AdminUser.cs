/*
 * Maps admin management, user, permission and region operations onto SQL Server stored procedures
 * and turns their result sets into model objects. Most methods follow one pattern on the shared dp
 * field: stage named parameters with addParamenters, then run a single procedure through
 * execSPScalar, execSPGetDataTable or execSPGetDataSet. The add calls and the exec call of a
 * method therefore belong together. Readers copy DataRow columns by name or by position and
 * convert them with int.Parse or DateTime.Parse, so they depend on each procedure's column names
 * and order. The paged user list instead builds a dynamic EXEC statement, doubling quotes through
 * EscapeSqlValue, and reads the page rows and a total count from two result tables.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using sydania.IDAL;
using sydania.Model;
using sydania.IDAL.admin;
using sydania.Utility;

namespace sydania.DataProviders
{
    public partial class AdminUser:IAdminUser
    {
        /// <summary>
        /// Data port shared by every method of this instance. Each method stages its parameters
        /// here and the exec call that follows consumes them, so a method's staging and its
        /// execution must stay together.
        /// </summary>
        SqlDataport dp = new SqlDataport();

        /// <summary>
        /// Supplies the md5 hashing that SystemUserInfoUpdate and UserPasswordInit apply to a
        /// password before sending it to the database.
        /// </summary>
        mySecurity ms = new mySecurity();

        public AdminUser()
        {
        }
        #region [管理员操作日志]
        /// <summary>
        /// Returns one page of admin log entries. Table 0 of the returned data set holds the log
        /// rows, and table 1 holds a single row with PageIndex, PageSize and TotalPage.
        /// </summary>
        public SystemLogList GetLogList(SystemLogParamInfo objParam)
        {
            SystemLogList sll = new SystemLogList();
            // All eight filter values are sent on every call, empty or not; how an empty filter
            // narrows the result is decided inside sp_systemlog_list.
            dp.addParamenters("@PageIndex", objParam.PageIndex);
            dp.addParamenters("@PageSize", objParam.PageSize);
            dp.addParamenters("@UserName", objParam.UserName);
            dp.addParamenters("@RealName", objParam.RealName);
            dp.addParamenters("@Log", objParam.Log);
            dp.addParamenters("@Purview", objParam.Purview);
            dp.addParamenters("@Statime", objParam.Statime);
            dp.addParamenters("@Endtime", objParam.Endtime);
            DataSet ds = dp.execSPGetDataSet("sp_systemlog_list");
            if (ds != null)
            {
                // Each row becomes a SystemUserLog. id, errorClass and userID go through int.Parse
                // and loginTime through Convert.ToDateTime, so a DBNull in any of these columns
                // throws instead of yielding a default.
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    SystemUserLog sysUserLog = new SystemUserLog();
                    sysUserLog.Id =int.Parse(dr["id"].ToString());
                    sysUserLog.IP = dr["ip"].ToString();
                    sysUserLog.LoginTime = Convert.ToDateTime(dr["loginTime"].ToString());
                    sysUserLog.ErrorClass =int.Parse(dr["errorClass"].ToString());
                    sysUserLog.ErrorMessage = dr["errorMessage"].ToString();
                    sysUserLog.UserId =int.Parse(dr["userID"].ToString());
                    sysUserLog.RealName = dr["Truename"].ToString();
                    sysUserLog.UserName = dr["Name"].ToString();
                    sll.Items.Add(sysUserLog);
                }
                // The paging values are read from the first row of the second table, so the
                // procedure must return that second table whenever it returns a data set.
                DataRow dr1 = ds.Tables[1].Rows[0];
                sll.PageInfo.PageIndex = int.Parse(dr1["PageIndex"].ToString());
                sll.PageInfo.PageSize = int.Parse(dr1["PageSize"].ToString());
                sll.PageInfo.TotalPage = int.Parse(dr1["TotalPage"].ToString());
            }
            ds.Dispose();
            return sll;
        }
        #endregion
        /// <summary>
        /// 获取管理员IP列表
        /// </summary>
        /// <param name="beginDateTime"></param>
        /// <param name="endDateTime"></param>
        /// <returns></returns>
        public DataTable GetAdminIPList(DateTime BeginDateTime, DateTime EndDateTime, string IP)
        {
            // The time window and IP are passed straight to sp_Admin_IP_getList; how the window is
            // matched against stored entries is decided by the procedure.
            dp.addParamenters("@BeginDateTime", BeginDateTime);
            dp.addParamenters("@EndDateTime", EndDateTime);
            dp.addParamenters("@IP", IP);
            return dp.execSPGetDataTable("sp_Admin_IP_getList");
        }
        /// <summary>
        /// 验证管理员IP是否合法
        /// </summary>
        /// <returns></returns>
        public bool ValidateAdminIP(string IP)
        {
            // Passes the same instant as both bounds, so only entries the procedure treats as
            // valid right now for this IP come back. Any returned row counts as an allowed IP.
            DataTable dt = GetAdminIPList(DateTime.Now, DateTime.Now, IP);
            if (dt != null)
            {
                if (dt.Rows.Count > 0)
                    return true;
                else
                    return false;
            }
            else
            {
                // A null table from the data port is reported as not allowed rather than raised as
                // an error.
                return false;
            }
        }
        /// <summary>
        /// 添加管理员IP
        /// </summary>
        /// <param name="IP"></param>
        /// <returns></returns>
        public bool AppendAdminIP(string IP)
        {
            dp.addParamenters("@IP", IP);
            // True only when the procedure's scalar result is positive; zero or a negative result
            // yields false.
            if (dp.execSPScalar("sp_Admin_IP_append") > 0)
                return true;
            else
                return false;
        }
        /// <summary>
        /// 登陆验证
        /// </summary>
        /// <param name="si">带有用户名和密码的管理员信息</param>
        /// <returns></returns>
        public int loginCheck(SystemUser si)
        {
            // The name, password and IP are sent as given, with no hashing in this method. The
            // integer from sp_validateAdminUser is returned unchanged, so its meaning is set by
            // that procedure.
            string storedProcName = "sp_validateAdminUser";
            dp.addParamenters("@userName", si.Name);
            dp.addParamenters("@Password", si.Password);
            dp.addParamenters("@ip", si.Ip);

            return dp.execSPScalar(storedProcName);
        }
        /// <summary>
        /// 判断是否有对某栏目的操作权限
        /// </summary>
        /// <param name="si">管理员id 及栏目名称</param>
        /// <returns></returns>
        public int Authority(SystemUser si)
        {
            string storedProcName = "sp_checkAdminLevel";
            dp.addParamenters("@adminUserID", si.Id);
            // The module is identified by its CNName, so si.SystemPowerModuleInfo must be set; a
            // null there throws before the procedure runs.
            dp.addParamenters("@levelName", si.SystemPowerModuleInfo.CNName);
            return dp.execSPScalar(storedProcName);
        }
        /// <summary>
        /// 更改用户登录口令
        /// </summary>
        /// <param name="si">带有用户名原登陆口令的管理员信息</param>
        /// <param name="newPassword">新管理员登陆口令</param>
        /// <returns></returns>
        public int changeUserPassword(SystemUser si, string newPassword)
        {
            string storedProcName = "sp_SystemUserPasswordChange";
            dp.addParamenters("@userID", si.Id);
            // Old and new passwords go to the procedure exactly as received. No md5 is applied
            // here, unlike in SystemUserInfoUpdate.
            dp.addParamenters("@oldPassword", si.Password);
            dp.addParamenters("@newPassword", newPassword);
            return dp.execSPScalar(storedProcName);
        }
        /// <summary>
        /// 获取带有用户权限列表的管理员列表
        /// </summary>
        /// <param name="id">用户id,默认为0</param>
        /// <param name="name">用户名，默认为空字符""</param>
        /// <param name="pass">密码，默认为空字符串""</param>
        /// <returns></returns>
        public IList<SystemUser> SystemUserInfoGet(int id, string name, string pass)
        {
            IList<SystemUser> sys = new List<SystemUser>();
            string storedProcName = "sp_SystemUserInfoSelect";
            // An id of 0 and an empty name and password are the defaults described above; the
            // procedure decides which rows match them.
            dp.addParamenters("@id", id);
            dp.addParamenters("@name", name);
            dp.addParamenters("@password", pass);
            DataTable dt = dp.execSPGetDataTable(storedProcName);
            if (dt != null)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Columns are read by name in the order the SystemUser constructor takes them.
                    // role and state go through int.Parse and addtime through DateTime.Parse, so a
                    // DBNull in any of these throws.
                    SystemUser si = new SystemUser(int.Parse(dt.Rows[i]["id"].ToString()), dt.Rows[i]["name"].ToString(), dt.Rows[i]["password"].ToString(), int.Parse(dt.Rows[i]["role"].ToString()), dt.Rows[i]["truename"].ToString(), dt.Rows[i]["deptname"].ToString(), dt.Rows[i]["nposition"].ToString(), dt.Rows[i]["contact"].ToString(), DateTime.Parse(dt.Rows[i]["addtime"].ToString()), dt.Rows[i]["note"].ToString(), int.Parse(dt.Rows[i]["state"].ToString()),dt.Rows[i]["nickName"].ToString());
                    sys.Add(si);
                }
            }
            dt.Dispose();
            return sys;
        }
        /// <summary>
        /// 删除管理员信息和相应的权限
        /// </summary>
        /// <param name="si">管理员id</param>
        /// <returns></returns>
        public int SystemUserInfoDelete(SystemUser si)
        {
            string storedProcName = "sp_SystemUserInfoDelete";
            dp.addParamenters("@id", si.Id);
            return dp.execSPScalar(storedProcName);
        }
        /// <summary>
        /// 获取权限列表
        /// </summary>
        /// <param name="id">权限id,id为0时显示全部</param>
        /// <returns></returns>
        public IList<SystemPower> SystemPowerInfoGet(int id)
        {
            // A parse or data failure inside reaches the caller as a plain Exception with the
            // fixed message below, not as the original exception.
            try
            {
                IList<SystemPower> sys = new List<SystemPower>();
                string storedProcName = "sp_SystemPowerSelect";
                dp.addParamenters("@id", id);
                DataTable dt = dp.execSPGetDataTable(storedProcName);
                // A null table from the data port gives an empty list.
                if (dt != null)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // Columns 0, 1 and 2 feed the constructor by position while Code is read
                        // by name, so the procedure's first three columns must keep that order.
                        SystemPower spow = new SystemPower(int.Parse(dt.Rows[i][0].ToString()), dt.Rows[i][1].ToString(), dt.Rows[i][2].ToString());
                        spow.Code = dt.Rows[i]["Code"].ToString();
                        sys.Add(spow);
                    }
                }
                return sys;
            }
            catch
            {
                throw new Exception("The method or operation is not implemented.");
            }
        }
        /// <summary>
        /// 删除权限项目
        /// </summary>
        /// <param name="spow">权限id</param>
        /// <returns></returns>
        public int SystemPowerInfoDelete(SystemPower spow)
        {
            string storedProcName = "sp_SystemPowerDelete";
            dp.addParamenters("@id", spow.Id);
            return dp.execSPScalar(storedProcName);
        }
        /// <summary>
        /// 更新权限项目， 修改权限名
        /// </summary>
        /// <param name="spow">权限id, 权限code, 权限name</param>
        /// <returns></returns>
        public int SystemPowerInfoUpdate(SystemPower spow)
        {
            string storedProcName = "sp_SystemPowerUpdate";
            dp.addParamenters("@id", spow.Id);
            dp.addParamenters("@code", spow.Code);
            dp.addParamenters("@name", spow.Name);
            dp.addParamenters("@note", spow.Note);
            return dp.execSPScalar(storedProcName);
        }
        /// <summary>
        /// 更新管理员权限
        /// </summary>
        /// <param name="spdl">权限id, 栏目id</param>
        /// <returns></returns>
        public int SystemPowerDetailInfoUpdate(SystemPowerDetail spdl)
        {
            string storedProcName = "sp_SystemPowerDetailUpdate";
            // A detail is identified by the pair of power id and module id;
            // SystemPowerDetailInfoDelete below uses the same pair.
            dp.addParamenters("@powerID", spdl.PowerID);
            dp.addParamenters("@moduleID", spdl.ModuleID);
            return dp.execSPScalar(storedProcName);
        }
        /// <summary>
        /// 删除某个管理员的特定权限
        /// </summary>
        /// <param name="spdl">权限id, 栏目id </param>
        /// <returns></returns>
        public int SystemPowerDetailInfoDelete(SystemPowerDetail spdl)
        {
            string storedProcName = "sp_SystemPowerDetailDelete";
            dp.addParamenters("@powerID", spdl.PowerID);
            dp.addParamenters("@moduleID", spdl.ModuleID);
            return dp.execSPScalar(storedProcName);
        }
        /// <summary>
        /// 查询管理员列表
        /// </summary>
        /// <param name="id">管理员id; 若id为0则查询管理员列表</param>
        /// <param name="powerID">权限id;查询管理员可以管理的栏目列表</param>
        /// <returns></returns>
        public IList<SystemPowerModule> SystemPowerModuleInfoSelete(int id, int powerID)
        {
            try
            {
                IList<SystemPowerModule> sys = new List<SystemPowerModule>();
                string storedProcName = "sp_SystemPowerModuleSelect";
                dp.addParamenters("@id", id);
                dp.addParamenters("@powerID", powerID);
                DataTable dt = dp.execSPGetDataTable(storedProcName);
                if (dt != null)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // Five columns are read by position. The first is parsed as an int and the
                        // other four are passed as strings, in the order the SystemPowerModule
                        // constructor takes them.
                        SystemPowerModule spm = new SystemPowerModule(int.Parse(dt.Rows[i][0].ToString()), dt.Rows[i][1].ToString(), dt.Rows[i][2].ToString(), dt.Rows[i][3].ToString(), dt.Rows[i][4].ToString());
                        sys.Add(spm);
                    }
                    // Disposed only after every row has been copied into the list.
                    dt.Dispose();
                }
                return sys;
            }
            catch
            {
                throw new Exception("The method or operation is not implemented.");
            }

        }
        /// <summary>
        /// 查询管理员管理的栏目列表
        /// </summary>
        /// <param name="id">管理员id</param>
        /// <returns></returns>
        public IList<SystemPowerDetail> SystemPowerDetailInfoSelete(int id)
        {
            try
            {
                IList<SystemPowerDetail> sys = new List<SystemPowerDetail>();
                string storedProcName = "sp_SystemPowerDetailSelect";
                dp.addParamenters("@id", id);
                DataTable dt = dp.execSPGetDataTable(storedProcName);
                if (dt != null)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // Positions 0 to 2 are parsed as ints and position 3 as a date, matching
                        // the SystemPowerDetail constructor's argument order.
                        SystemPowerDetail spmd = new SystemPowerDetail(int.Parse(dt.Rows[i][0].ToString()), int.Parse(dt.Rows[i][1].ToString()), int.Parse(dt.Rows[i][2].ToString()), DateTime.Parse(dt.Rows[i][3].ToString()));
                        sys.Add(spmd);
                    }
                }
                return sys;
            }
            catch
            {
                throw new Exception("The method or operation is not implemented.");
            }
        }
        /// <summary>
        /// 管理员账户设定
        /// </summary>
        /// <param name="si">管理员id</param>
        /// <param name="sign">参数,启用&才用
        /// 1: 换管理员是否已启用,2: 更换管理员名称,3: 更改联系方式</param>
        /// <returns></returns>
        public int SystemUserSet(SystemUser si, string sign)
        {
            // Only the id and the set kind are sent; the procedure uses sign to choose which
            // change it makes.
            string storedProcName = "sp_adminUser_set";
            dp.addParamenters("@id", si.Id);
            dp.addParamenters("@set_kind", sign);
            return dp.execSPScalar(storedProcName);
        }
        /// <summary>
        /// 查询管理员列表及权限列表
        /// </summary>
        /// <param name="id">管理员id</param>
        /// <returns></returns>
        public DataTable SystemUserPowerUnionSelect(int id)
        {
            // Calls the same procedure as SystemUserInfoGet but sends only @id and returns the raw
            // table instead of mapped SystemUser objects.
            string storedProcName = "sp_SystemUserInfoSelect";
            dp.addParamenters("@id", id);
            return dp.execSPGetDataTable(storedProcName);

        }
        /// <summary>
        /// 用户资料更新（增加，修改）
        /// </summary>
        /// <param name="si">用户id,用户帐号,密码,权限,真实姓名,部门,职位,联系方式</param>
        /// <returns></returns>
        public int SystemUserInfoUpdate(SystemUser si)
        {
            string storedProcName = "sp_SystemUserInfoUpdate";
            dp.addParamenters("@id", si.Id);
            dp.addParamenters("@name", si.Name);
            // The password is hashed here, so callers pass the plain value. Passing a value that
            // is already hashed would store the hash of that hash.
            dp.addParamenters("@password", ms.md5(si.Password));
            dp.addParamenters("@role", si.Role);
            dp.addParamenters("@truename", si.TrueName);
            dp.addParamenters("@deptname", si.DeptName);
            dp.addParamenters("@nposition", si.NPosition);
            dp.addParamenters("@contact", si.Contact);
            dp.addParamenters("@note", si.Note);
            dp.addParamenters("@nickName", si.NickName);
            return dp.execSPScalar(storedProcName);
        }
        /// <summary>
        /// 删除权限项目下所涉及的栏目 
        /// </summary>
        /// <param name="spm">栏目id</param>
        /// <returns></returns>
        public int SystemPowerModuleInfoDelete(SystemPowerModule spm)
        {
            string storedProcName = "sp_SystemPowerModuleInfoDelete";
            dp.addParamenters("@id", spm.Id);
            return dp.execSPScalar(storedProcName);
        }/// <summary>
        /// 更新权限项目下所涉及的栏目 ,增/改 栏目
        /// </summary>
        /// <param name="spm">栏目id</param>
        /// <returns></returns>
        public int SystemPowerModuleInfoUpdate(SystemPowerModule spm)
        {
            string storedProcName = "sp_SystemPowerModuleInfoUpdate";
            dp.addParamenters("@id", spm.Id);
            dp.addParamenters("@CNName", spm.CNName);
            dp.addParamenters("@path", spm.Path);
            dp.addParamenters("@note", spm.Note);
            return dp.execSPScalar(storedProcName);
        }
        /// <summary>
        /// 权限项目下所涉及的栏目
        /// </summary>
        /// <param name="spm">栏目id，名称，路径，备注</param>
        /// <returns></returns>
        public DataTable SystemPowerModuleInfoSelect(SystemPowerModule spm)
        {
            string storedProcName = "sp_SystemPowerModuleInfoSelect";
            // Every field of the module is sent; the procedure decides how each one narrows the
            // result.
            dp.addParamenters("@id", spm.Id);
            dp.addParamenters("@CNName", spm.CNName);
            dp.addParamenters("@path", spm.Path);
            dp.addParamenters("@note", spm.Note);
            return dp.execSPGetDataTable(storedProcName);
        }
        /// <summary>
        /// 获取管理员编号
        /// </summary>
        /// <param name="name">用户名</param>
        /// <param name="pass">用户密码</param>
        /// <returns></returns>
        public int SystemUserInfoGetID(string name, string pass)
        {
            // Reuses the select procedure of SystemUserInfoGet with id 0, but through
            // execSPScalar. Only the integer scalar result comes back, and it is returned as the
            // admin number.
            string storedProcName = "sp_SystemUserInfoSelect";
            dp.addParamenters("@id", 0);
            dp.addParamenters("@name", name);
            dp.addParamenters("@password", pass);
            return dp.execSPScalar(storedProcName);
        }
        /// <summary>
        /// 查询手机用户详细信息
        /// </summary>
        /// <param name="id">手机用户id,id为0时显示所有信息</param>
        /// <param name="name">真实姓名</param>
        /// <param name="email">邮箱地址</param>
        /// <param name="StartTime">注册时间</param>
        /// <param name="endtime"></param>
        /// <param name="uerclass">用户类型</param>
        /// <returns></returns>
        public IList<UserInfo> UserInfoGet(int ID, string Name, string Email, DateTime StartTime, DateTime EndTime, int userclass)
        {
            try
            {
                IList<UserInfo> uif = new List<UserInfo>();
                string storedProcName = "sp_getAllUserInfo";
                dp.addParamenters("@id", ID);
                dp.addParamenters("@name", Name);
                dp.addParamenters("@email", Email);
                // Both dates are sent as strings from ToShortDateString. That format follows the
                // current culture and drops the time of day, so the procedure receives whole days
                // only.
                dp.addParamenters("@starttime", StartTime.ToShortDateString());
                dp.addParamenters("@endtime", EndTime.ToShortDateString());
                dp.addParamenters("@UserClass", userclass);
                DataTable dt = dp.execSPGetDataTable(storedProcName);
                // A null table gives an empty list.
                if (dt != null)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        DataRow dr = dt.Rows[i];
                        UserInfo ui = new UserInfo();
                        // Each row is copied field by field into UserInfo and its nested
                        // UserDetail and UserBank objects. Iscs, UserRate, photo and privacyClass
                        // go through int.Parse and regTime through DateTime.Parse, so those
                        // columns must not be DBNull.
                        ui.UserId = dr["id"].ToString();
                        ui.UserName = dr["Name"].ToString();
                        ui.Password = dr["password"].ToString();
                        ui.Sex = dr["sex"].ToString();
                        ui.Email = dr["email"].ToString();
                        ui.RegTime = DateTime.Parse(dr["regTime"].ToString());
                        ui.ProvinceID = dr["provinceID"].ToString();
                        ui.CityID = dr["cityID"].ToString();
                        ui.NickName = dr["nickName"].ToString();
                        ui.Ip = dr["ip"].ToString();
                        ui.IsCs = int.Parse(dr["Iscs"].ToString());
                        ui.UserRate = int.Parse(dr["UserRate"].ToString());
                        ui.Photo = int.Parse(dr["photo"].ToString());
                        ui.UserDetail.TrueName = dr["trueName"].ToString();
                        ui.UserDetail.BirthDay = dr["birthDay"].ToString();
                        ui.UserDetail.Mobile = dr["mobile"].ToString();
                        ui.UserDetail.Phone = dr["phone"].ToString();
                        ui.UserDetail.Msn = dr["msn"].ToString();
                        ui.UserDetail.Qq = dr["qq"].ToString();
                        ui.UserDetail.Note = dr["note"].ToString();
                        ui.UserDetail.FriendTarget = dr["frieldTarget"].ToString();
                        ui.UserDetail.Interest = dr["interest"].ToString();
                        ui.UserDetail.PrivacyClass = int.Parse(dr["privacyClass"].ToString());
                        ui.UserDetail.Smoking = dr["smoking"].ToString();
                        ui.UserDetail.Drinking = dr["drinking"].ToString();
                        ui.UserDetail.Faith = dr["faith"].ToString();
                        ui.UserDetail.CardId = dr["cardID"].ToString();
                        ui.UserDetail.Fax = dr["fax"].ToString();
                        ui.UserDetail.NetContact = dr["NetContact"].ToString();
                        ui.UserDetail.Address = dr["Address"].ToString();
                        ui.UserDetail.ToAddress = dr["toAddress"].ToString();
                        ui.UserDetail.PostCode = dr["PostCode"].ToString();
                        ui.UserDetail.Note = dr["Note"].ToString();
                        ui.UserBank.Account = dr["account"].ToString();
                        ui.UserBank.AccountName = dr["accountName"].ToString();
                        ui.UserBank.BankName = dr["bankName"].ToString();
                        uif.Add(ui);
                    }
                }
                return uif;
            }
            catch
            {
                throw new Exception("The method or operation is not implemented.");
            }
        }
        /// <summary>
        /// 查询手机用户详细信息
        /// </summary>
        public UserInfoList UserInfoGet(UserParam userParam)
        {
            // Declared outside the try so that the catch can put the generated SQL text into its
            // message.
            StringBuilder sbSql = new StringBuilder();
            try
            {
                //获取列表
                string strGetFields = @"Data.*,Detail.trueName, Detail.birthDay, Detail.mobile, Detail.phone,
			    Detail.qq, Detail.msn, Detail.note as note1, Detail.frieldTarget,
			    Detail.interest, Detail.privacyClass, Detail.smoking,
			    Detail.drinking, Detail.faith,Detail.cardID,
			    Detail.account,Detail.accountName,Detail.bankName,
			    Detail.fax,Detail.NetContact,Detail.Address,Detail.PostCode,Detail.Note,'''' as toAddress ";
                // The two tables are joined through the where clause below rather than a JOIN. The
                // field list renames Detail.note to note1 and adds toAddress as a constant column,
                // so the row mapping below finds every column it reads.
                string strTblName = "tbl_user AS Data, tbl_userDetail AS Detail";

                // Rows come back newest registration first.
                string strFldName = " Data.regtime desc ";
                // Base filter: the join condition plus Data.state=0. Every optional condition
                // below is appended with a leading and.
                string strWhere = " Data.id=Detail.id and Data.state=0 ";
                // String values in strWhere are wrapped in doubled quotes because the whole where
                // text is later placed inside a quoted literal of the EXEC statement. Once that
                // outer literal is read, each doubled quote becomes a single quote in the dynamic
                // SQL.
                if (!string.IsNullOrEmpty(userParam.StartTime))
                    strWhere += " and Data.regTime>''" + EscapeSqlValue(userParam.StartTime) + "'' ";
                // The end bound covers the whole end day: regTime must be below EndTime plus one
                // day, so a date-only EndTime includes every registration on that day.
                if (!string.IsNullOrEmpty(userParam.EndTime))
                    strWhere += " and Data.regTime<DATEADD(d,1,''" + EscapeSqlValue(userParam.EndTime) + "'') ";
                // An ID of zero or less adds no id filter. ID is an int, so its text holds only
                // digits and a sign and needs no escaping.
                if (userParam.ID > 0)
                    strWhere += " and Data.id=" + userParam.ID.ToString();
                // Nickname and Email match anywhere in the column through like with % on both
                // sides. Only quotes are escaped, so a % or _ in the input keeps its like meaning.
                if (!string.IsNullOrEmpty(userParam.Nickname))
                    strWhere += " and Data.nickName like ''%" + EscapeSqlValue(userParam.Nickname.ToString()) + "%''";
                if (!string.IsNullOrEmpty(userParam.Email))
                    strWhere += " and Data.Email like ''%" + EscapeSqlValue(userParam.Email.ToString()) + "%''";
                // The EXEC text hands the field list, tables, sort order, page size, page index
                // and where clause to UP_GetDataList. PageSize and PageIndex are ints and go in
                // unquoted.
                sbSql.AppendLine(@"
                    EXEC  UP_GetDataList @strGetFields='" + strGetFields + @"'
                    ,@tblName='" + strTblName + @"'
                    ,@fldName='" + strFldName + @"'
                    , @PageSize=" + userParam.PageSize.ToString() + @"
                    , @PageIndex=" + userParam.PageIndex.ToString() + @"
                    ,@strWhere='" + strWhere + @"'
                ");
                // Expected to carry the page rows in table 0 and a row with a Total column in
                // table 1.
                DataSet ds = dp.getDataSetResult(sbSql.ToString());

                //获取列表
                DataTable dt = ds.Tables[0];
                IList<UserInfo> uif = new List<UserInfo>();
                if (dt != null)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        DataRow dr = dt.Rows[i];
                        UserInfo ui = new UserInfo();
                        // The mapping matches the stored-procedure overload above column for
                        // column, with toAddress coming from the constant column in the field
                        // list.
                        ui.UserId = dr["id"].ToString();
                        ui.UserName = dr["Name"].ToString();
                        ui.Password = dr["password"].ToString();
                        ui.Sex = dr["sex"].ToString();
                        ui.Email = dr["email"].ToString();
                        ui.RegTime = DateTime.Parse(dr["regTime"].ToString());
                        ui.ProvinceID = dr["provinceID"].ToString();
                        ui.CityID = dr["cityID"].ToString();
                        ui.NickName = dr["nickName"].ToString();
                        ui.Ip = dr["ip"].ToString();
                        ui.IsCs = int.Parse(dr["Iscs"].ToString());
                        ui.UserRate = int.Parse(dr["UserRate"].ToString());
                        ui.Photo = int.Parse(dr["photo"].ToString());
                        ui.UserDetail.TrueName = dr["trueName"].ToString();
                        ui.UserDetail.BirthDay = dr["birthDay"].ToString();
                        ui.UserDetail.Mobile = dr["mobile"].ToString();
                        ui.UserDetail.Phone = dr["phone"].ToString();
                        ui.UserDetail.Msn = dr["msn"].ToString();
                        ui.UserDetail.Qq = dr["qq"].ToString();
                        ui.UserDetail.Note = dr["note"].ToString();
                        ui.UserDetail.FriendTarget = dr["frieldTarget"].ToString();
                        ui.UserDetail.Interest = dr["interest"].ToString();
                        ui.UserDetail.PrivacyClass = int.Parse(dr["privacyClass"].ToString());
                        ui.UserDetail.Smoking = dr["smoking"].ToString();
                        ui.UserDetail.Drinking = dr["drinking"].ToString();
                        ui.UserDetail.Faith = dr["faith"].ToString();
                        ui.UserDetail.CardId = dr["cardID"].ToString();
                        ui.UserDetail.Fax = dr["fax"].ToString();
                        ui.UserDetail.NetContact = dr["NetContact"].ToString();
                        ui.UserDetail.Address = dr["Address"].ToString();
                        ui.UserDetail.ToAddress = dr["toAddress"].ToString();
                        ui.UserDetail.PostCode = dr["PostCode"].ToString();
                        ui.UserDetail.Note = dr["Note"].ToString();
                        ui.UserBank.Account = dr["account"].ToString();
                        ui.UserBank.AccountName = dr["accountName"].ToString();
                        ui.UserBank.BankName = dr["bankName"].ToString();
                        uif.Add(ui);
                    }
                }
                UserInfoList uifoList = new UserInfoList();
                // Paging starts from the requested index and size. The total row count is read
                // from the Total column of the first row of table 1 and set before CalcTotalPage
                // runs.
                uifoList.Page = new PageInfo(userParam.PageIndex, userParam.PageSize);
                uifoList.Page.TotalCount = int.Parse(ds.Tables[1].Rows[0]["Total"].ToString());
                uifoList.Page.CalcTotalPage();
                uifoList.InfoList = uif;
                return uifoList;
            }
            catch (Exception ex)
            {
                // The new message carries the full generated EXEC text followed by the original
                // message and stack trace, so the exact SQL sent can be seen when the call fails.
                throw new Exception(sbSql.ToString() + ex.Message + ex.StackTrace);
            }
        }
        /// <summary>
        /// 转义嵌入动态SQL字符串中的单引号
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            // Null is returned unchanged; the callers in this class only pass values that passed
            // an IsNullOrEmpty check.
            if (value == null)
                return value;
            // Each quote becomes four because the value sits two quoting levels deep. For example,
            // a'b becomes a''''b; the outer EXEC literal reads that as a''b, and the dynamic SQL
            // inside UP_GetDataList reads that as a'b.
            return value.Replace("'", "''''");
        }
        /// <summary>
        /// 更新用户基础数据: email,nickname,地区，ip,regTime
        /// </summary>
        /// <param name="si">用户id,email,name,地区,ip,regtime,
        /// trueName 真实姓名 ,cardID 身份证,phone 电话,mobile 手机
        /// ,fax 传真,
        /// msn msn ,qq qq,netcontact 网络联系方式,
        /// address 地址,postcode  邮政编码,note 备注</param>
        /// <returns></returns>
        public int UserInfoUpdate(UserInfo Uifo)
        {
            string storedProcName = "sp_UserBasicInfoChange";
            // int.Parse runs before this method stages anything, so a non-numeric UserId throws
            // without leaving any of this method's parameters on dp.
            dp.addParamenters("@Id", int.Parse(Uifo.UserId));
            dp.addParamenters("@email", Uifo.Email);
            dp.addParamenters("@nickName", Uifo.NickName);
            dp.addParamenters("@provinceID", Uifo.ProvinceID);
            dp.addParamenters("@cityID", Uifo.CityID);
            dp.addParamenters("@ip", Uifo.Ip);
            // Province and city are sent as the string ids held on UserInfo, and regTime as its
            // DateTime value.
            dp.addParamenters("@regTime", Uifo.RegTime);


            // The detail fields come from Uifo.UserDetail, so that object must not be null.
            dp.addParamenters("@trueName", Uifo.UserDetail.TrueName);

            dp.addParamenters("@cardID", Uifo.UserDetail.CardId);
            dp.addParamenters("@phone", Uifo.UserDetail.Phone);
            dp.addParamenters("@mobile", Uifo.UserDetail.Mobile);
            dp.addParamenters("@fax", Uifo.UserDetail.Fax);            
            dp.addParamenters("@msn", Uifo.UserDetail.Msn);
            dp.addParamenters("@qq", Uifo.UserDetail.Qq);
            dp.addParamenters("@netContact", Uifo.UserDetail.NetContact);
            dp.addParamenters("@address", Uifo.UserDetail.Address);
            dp.addParamenters("@postcode", Uifo.UserDetail.PostCode);
            dp.addParamenters("@note", Uifo.UserDetail.Note);
            return dp.execSPScalar(storedProcName);
        }



        /// <summary>
        /// 用户密码初始化，若手机用户忘记密码，将密码以原来加密的方式进行加密后存储，用户通过此密码登陆后可重新设置自己的新密码
        /// </summary>
        /// <param name="si">用户id,密码</param>
        /// <returns></returns>
        public int UserPasswordInit(UserInfo Uifo)
        {
            string storedProcName = "sp_UserPasswordInit";
            dp.addParamenters("@Id", int.Parse(Uifo.UserId));
            // The new password is hashed with ms.md5 before it is stored, the same hashing that
            // SystemUserInfoUpdate applies.
            dp.addParamenters("@password", ms.md5(Uifo.Password));
            return dp.execSPScalar(storedProcName);
        }
        /// <summary>
        /// 对手机用户执行禁言或解禁操作
        /// </summary>
        /// <param name="si">用户id,状态字符串 0为解禁，1为禁言</param>
        /// <returns></returns>
        public int UserStateChange(UserInfo Uifo)
        {
            string storedProcName = "sp_UserStateChange";
            dp.addParamenters("@Id", int.Parse(Uifo.UserId));
            // State is passed exactly as it is held on UserInfo; its values are described above.
            dp.addParamenters("@state", Uifo.State);
            return dp.execSPScalar(storedProcName);
        }
        /// <summary>
        /// 获取活跃用户列表
        /// </summary>
        /// <param name="UserEmail">用户e-mail</param>
        /// <param name="BeginRegTime">起始注冊時間</param>
        /// <param name="EndRegTime">終止注冊時間</param>
        /// <returns></returns>
        public DataTable GetValidUserList(string UserEmail, DateTime? BeginRegTime, DateTime? EndRegTime)
        {
            // Each filter is added only when present: the email when it differs from string.Empty,
            // and each date when it has a value. A null email still differs from string.Empty, so
            // it is added as well.
            if (UserEmail != string.Empty)
                dp.addParamenters("@UserEmail", UserEmail);
            if (BeginRegTime != null)//非空判断
                dp.addParamenters("@BeginRegTime", BeginRegTime);
            if (EndRegTime != null)//非空判断
                dp.addParamenters("@EndRegTime", EndRegTime);
            return dp.execSPGetDataTable("sp_Report_ValidUser");
        }
        /// <summary>
        /// 当天活跃用户列表
        /// </summary>
        /// <param name="BeginRegTime"></param>
        /// <param name="EndRegTime">当天活跃用户</param>
        /// <param name="areaManagerId">区域经理id</param>
        /// <returns></returns>
        public DataSet GetValidUserTodayList(DateTime BeginRegTime, DateTime EndRegTime, int areaManagerId, int pageSize, int pageIndex)
        {
            // Returns the whole data set; how its tables divide rows and paging is set by
            // sp_Report_ValidUserToday.
            dp.addParamenters("@BeginRegTime", BeginRegTime);
            dp.addParamenters("@EndRegTime", EndRegTime);
            dp.addParamenters("@areaManagerId", areaManagerId);
            dp.addParamenters("@pageSize", pageSize);
            dp.addParamenters("@pageIndex", pageIndex);
            return dp.execSPGetDataSet("sp_Report_ValidUserToday");
        }
        /// <summary>
        /// 老用户最近订车提醒
        /// </summary>
        /// <param name="DateDiff">默认15，两次订车时间时间间隔（天）</param>
        /// <param name="OrderByField">排序字段=1根据两次订车时间间隔排序=0默认，按ID排序</param>
        /// <param name="OrderByDirection">排序方向=0 降序=1 升序</param>
        /// <returns></returns>
        public DataTable GetOldUserOrderRemindList(int DateDiff, int OrderByField, int OrderByDirection)
        {
            // The three values pass through unchanged. The default of 15 and the meaning of the
            // flags described above must be supplied by the caller; nothing here enforces them.
            dp.addParamenters("@DateDiff", DateDiff);
            dp.addParamenters("@OrderByField", OrderByField);
            dp.addParamenters("@OrderByDirection", OrderByDirection);
            return dp.execSPGetDataTable("sp_Report_OldUserOrderRemind");
        }
        /// <summary>
        /// 省份查询
        /// </summary>
        /// <param name="id">省份id</param>
        /// <returns>省份列表</returns>
        public IList<Province> ProvinceSelect(int id)
        {
            try
            {
                IList<Province> li = new List<Province>();
                string storedProcName = "sp_ProvinceSelect";
                dp.addParamenters("@ID", id);
                DataTable dt = dp.execSPGetDataTable(storedProcName);
                if (dt != null)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        Province pv = new Province();
                        // Column 0 is parsed as the id and column 1 is taken as the name, so the
                        // procedure's column order matters.
                        pv.Id = int.Parse(dt.Rows[i][0].ToString());
                        pv.Name = dt.Rows[i][1].ToString();
                        li.Add(pv);
                    }
                    dt.Dispose();
                }
                return li;
            }
            catch
            {
                throw new Exception("The method or operation is not implemented.");
            }
        }
        /// <summary>
        /// 添加省份
        /// </summary>
        /// <param name="pv">省份id</param>
        /// <returns></returns>
        public int ProvinceAdd(Province pv)
        {
            string storedProcName = "sp_ProvinceAdd";
            // Calling ToString on Name throws if Name is null, before the procedure runs.
            dp.addParamenters("@name", pv.Name.ToString());
            return dp.execSPScalar(storedProcName);
        }
        /// <summary>
        /// 修改省份
        /// </summary>
        /// <param name="pv">省份id</param>
        /// <returns></returns>
        public int ProvinceUpdate(Province pv)
        {
            string storedProcName = "sp_ProvinceUpdate";
            dp.addParamenters("@id", pv.Id);
            dp.addParamenters("@name", pv.Name.ToString());
            return dp.execSPScalar(storedProcName);
        }
        /// <summary>
        /// 删除省份
        /// </summary>
        /// <param name="pv">省份id</param>
        /// <returns></returns>
        public int ProvinceDelete(Province pv)
        {
            string storedProcName = "sp_ProvinceDelete";
            dp.addParamenters("@id", pv.Id);
            return dp.execSPScalar(storedProcName);
        }
        /// <summary>
        /// 城市查询
        /// </summary>
        /// <param name="provinceID">省份id</param>
        /// <returns>城市列表</returns>
        public IList<City> CitySelect(int provinceID)
        {
            try
            {
                IList<City> li = new List<City>();
                string storedProcName = "sp_CitySelect";
                dp.addParamenters("@provinceID", provinceID);
                DataTable dt = dp.execSPGetDataTable(storedProcName);
                if (dt != null)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        City cy = new City();
                        // Four positional columns in this order: city id, city name, province id
                        // and province name.
                        cy.CityId = int.Parse(dt.Rows[i][0].ToString());
                        cy.Cityname = dt.Rows[i][1].ToString();
                        cy.ProvinceID = int.Parse(dt.Rows[i][2].ToString());
                        cy.ProvName = dt.Rows[i][3].ToString();
                        li.Add(cy);
                    }
                    dt.Dispose();
                }
                return li;
            }
            catch
            {
                throw new Exception("The method or operation is not implemented.");
            }
        }
        /// <summary>
        /// 添加城市
        /// </summary>
        /// <param name="cy">省份id,城市名称</param>
        /// <returns></returns>
        public int CityAdd(City cy)
        {
            string storedProcName = "sp_CityAdd";
            dp.addParamenters("@provinceID", cy.ProvinceID);
            // Both the province id and the name are required; calling ToString on a null Cityname
            // throws before the procedure runs.
            dp.addParamenters("@name", cy.Cityname.ToString());
            return dp.execSPScalar(storedProcName);
        }
        /// <summary>
        /// 修改城市
        /// </summary>
        /// <param name="cy">城市id,城市名称</param>
        /// <returns></returns>
        public int CityUpdate(City cy)
        {
            string storedProcName = "sp_CityUpdate";
            dp.addParamenters("@id", cy.CityId);
            dp.addParamenters("@name", cy.Cityname.ToString());
            return dp.execSPScalar(storedProcName);
        }
        /// <summary>
        /// 删除城市
        /// </summary>
        /// <param name="cy">城市id</param>
        /// <returns></returns>
        public int CityDelete(City cy)
        {
            string storedProcName = "sp_CityDelete";
            dp.addParamenters("@id", cy.CityId);
            return dp.execSPScalar(storedProcName);
        }
        /// <summary>
        /// 区域查询
        /// </summary>
        /// <param name="provinceID">省份id</param>
        /// <param name="cityID">城市id</param>
        /// <returns>区域列表</returns>
        public IList<Region> RegionSelect(int provinceID, int cityID)
        {
            try
            {
                IList<Region> li = new List<Region>();
                string storedProcName = "sp_RegionSelect";
                dp.addParamenters("@provinceID", provinceID);
                dp.addParamenters("@cityID", cityID);
                DataTable dt = dp.execSPGetDataTable(storedProcName);
                if (dt != null)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        Region rg = new Region();
                        // Six positional columns in region, city, province order, each id followed
                        // by its name; the ids go through int.Parse.
                        rg.RegionId = int.Parse(dt.Rows[i][0].ToString());
                        rg.RegionName = dt.Rows[i][1].ToString();
                        rg.CityID = int.Parse(dt.Rows[i][2].ToString());
                        rg.CityName = dt.Rows[i][3].ToString();
                        rg.ProvinceID = int.Parse(dt.Rows[i][4].ToString());
                        rg.ProvName = dt.Rows[i][5].ToString();
                        li.Add(rg);
                    }
                    dt.Dispose();
                }
                return li;
            }
            catch
            {
                throw new Exception("The method or operation is not implemented.");
            }
        }
        /// <summary>
        /// 添加区域
        /// </summary>
        /// <param name="rg">区域名称,城市id,省份id</param>
        /// <returns></returns>
        public int RegionAdd(Region rg)
        {
            string storedProcName = "sp_RegionAdd";
            // Adding a region sends its city and province ids along with its name, while update
            // and delete below identify it by RegionId alone.
            dp.addParamenters("@RegionName", rg.RegionName);
            dp.addParamenters("@CityID", rg.CityID);
            dp.addParamenters("@ProvinceID", rg.ProvinceID);
            return dp.execSPScalar(storedProcName);
        }
        /// <summary>
        /// 修改区域
        /// </summary>
        /// <param name="rg">区域id,区域名称</param>
        /// <returns></returns>
        public int RegionUpdate(Region rg)
        {
            string storedProcName = "sp_RegionUpdate";
            dp.addParamenters("@RegionID", rg.RegionId);
            dp.addParamenters("@RegionName", rg.RegionName);
            return dp.execSPScalar(storedProcName);
        }
        /// <summary>
        /// 删除区域
        /// </summary>
        /// <param name="rg">区域id</param>
        /// <returns></returns>
        public int RegionDelete(Region rg)
        {
            string storedProcName = "sp_RegionDelete";
            dp.addParamenters("@RegionID", rg.RegionId);
            return dp.execSPScalar(storedProcName);
        }

    }
}
