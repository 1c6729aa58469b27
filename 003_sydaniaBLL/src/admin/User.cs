/*
 * Administrative user operations. It checks string formats with regular expressions, and it lists,
 * updates, resets passwords and changes states of users by forwarding to an IAdminUser data object
 * from DataAccess.
 */
using System;
using System.Text.RegularExpressions;
using sydania.Utility;
using sydania.DALFactory;
using sydania.IDAL.admin;
using sydania.Model;
using System.Collections.Generic;

namespace sydania.BLL.admin
{
    /// <summary>
    /// 用户系统相关类
    /// </summary>
    public class User
    {

        private mySecurity ms = new mySecurity();
        private IAdminUser dal = DataAccess.CreateAdminUser();
        public User()
        {
        }

        /// <summary>
        /// 判断是否为数字
        /// </summary>
        /// <param name="strNumber"></param>
        /// <returns></returns>
        public bool IsNumber(string strNumber)
        {
            // Rejects any character other than digits, '.' and '-', and any string with two dots
            // or two minus signs. It then requires the whole string to match the real-number or
            // integer pattern. "-1.5" passes, "1.2.3" fails on twoPoint, and "5-" fails because
            // the real pattern must end in a digit.
            Regex notNumberic = new Regex("[^0-9.-]");
            Regex twoPoint = new Regex(@"[0-9]*[.][0-9]*[.][0-9]*");
            Regex twoMoinus = new Regex(@"[0-9]*[-][0-9]*[-][0-9]*");
            string realNumberString = @"^([-]|[.]|[-.]|[0-9])[0-9]*[.]*[0-9]+$";
            string intString = @"^([-]|[0-9])[0-9]*$";
            Regex r = new Regex("(" + realNumberString + ")|(" + intString + ")");
            return !notNumberic.IsMatch(strNumber) && !twoPoint.IsMatch(strNumber) && !twoMoinus.IsMatch(strNumber) && r.IsMatch(strNumber);
        }

        public bool IsNumeric(string value)
        {
            // Allows an optional sign, then digits with an optional point and fraction, or a point
            // followed by digits. "+3." and ".5" match; "." does not.
            return System.Text.RegularExpressions.Regex.IsMatch(value, @"^[+-]?(\d+[.]?\d*|[.]\d+)$");
        }

        public bool IsInt(string value)
        {
            // An optional sign followed by at least one digit, with nothing else.
            return System.Text.RegularExpressions.Regex.IsMatch(value, @"^[+-]?\d+$");
        }

        public bool IsUnsign(string value)
        {
            // The same shape as IsNumeric, but with no sign allowed.
            return System.Text.RegularExpressions.Regex.IsMatch(value, @"^(\d+[.]?\d*|[.]\d+)$");
        }

        /// <summary>
        /// 取得注册用户数据列表(List)
        /// </summary>
        /// <param name="ID">用户ID</param>
        /// <param name="Name">用户名</param>
        /// <param name="Email">邮箱名</param>
        /// <param name="StartTime">开始时间</param>
        /// <param name="EndTime">结束时间</param>
        /// <param name="userclass">用户类型(0:正常用户/1:商家用户/2:餐厅用户)</param>
        /// <returns>用户列表数据集</returns>
        public IList<UserInfo> UserInfoGet(int ID, string Name, string Email, DateTime StartTime, DateTime EndTime, int userclass)
        {
            return dal.UserInfoGet(ID, Name, Email, StartTime, EndTime, userclass);
        }

        /// <summary>
        /// 取得注册用户数据列表
        /// </summary>
        /// <param name="userParam">查询条件</param>
        /// <returns>用户列表数据集</returns>
        public UserInfoList UserInfoGet(UserParam userParam)
        {
            return dal.UserInfoGet(userParam);
        }

        /// <summary>
        /// 修改用户信息
        /// </summary>
        /// <param name="Uifo">用户信息实体类</param>
        /// <returns>返回受影响的行数</returns>
        public int UserInfoUpdate(UserInfo Uifo)
        {
            return dal.UserInfoUpdate(Uifo);
        }

        /// <summary>
        /// Forwards to the data object's password reset and returns its integer result unchanged.
        /// </summary>
        public int UserPasswordInit(UserInfo Uifo)
        {
            return dal.UserPasswordInit(Uifo);
        }

        /// <summary>
        /// 修改用户状态
        /// </summary>
        /// <param name="Uifo">用户信息实体类</param>
        /// <returns>返回修改用户状态</returns>
        public int UserStateChange(UserInfo Uifo)
        {
            return dal.UserStateChange(Uifo);
        }
    }
}
