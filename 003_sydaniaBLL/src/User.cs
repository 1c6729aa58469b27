/*
 * Business layer for members: login, registration, profile, password and security question,
 * avatars, delivery addresses, credit rating and favourites. Most methods forward to the IUser
 * object from DataAccess.CreateUser and return its result unchanged. The others add a little logic
 * on top: they turn data-layer booleans into 1/0 codes, check the old password through GetUserInfo
 * before writing, join avatar ids into one string, or build the markup for the rating icon.
 * GetUserId alone skips the data layer and reads the current login through sydaniaUser.
 */
using System.Data;
using System.Collections.Generic;
using sydania.Model;
using sydania.IDAL;
using sydania.DALFactory;

namespace sydania.BLL
{
    /// <summary>
    /// 会员
    /// </summary>
    public class User
    {
        /// <summary>
        /// Created once per User instance; every member method except GetUserId goes through it.
        /// </summary>
        private IUser dal = DataAccess.CreateUser();

        /// <summary>
        /// 会员登陆，返回登陆结果行（第一列：1成功，其它失败）
        /// </summary>
        public DataRow Login(UserInfo userinfo, string loginModel)
        {
            return dal.Login(userinfo, loginModel);
        }

        /// <summary>
        /// 会员注册
        /// </summary>
        /// <returns>-3 数据库错误，-1 用户名已存在，其它为注册成功</returns>
        public int addUser(UserInfo userinfo)
        {
            // The registration codes in the summary come from dal.Insert and are returned without
            // translation.
            return dal.Insert(userinfo);
        }

        /// <summary>
        /// 当前登录会员的Id，未登录时为0
        /// </summary>
        public int GetUserId()
        {
            // A new sydaniaUser is built on every call, so nothing about the login is cached in
            // this class.
            return new sydaniaUser().getUserID();
        }

        public UserInfo GetUserInfo(string userId)
        {
            return dal.GetUserInfo(userId);
        }

        public UserSimpleInfo GetUserSimpleInfo(int UserId)
        {
            return dal.GetUserSimpleInfo(UserId);
        }

        /// <summary>
        /// 按电子邮箱（完全匹配）获取会员简要信息
        /// </summary>
        public UserSimpleInfo GetUserSimpleInfoByEmail(string Email)
        {
            // The data layer takes a second argument, which is always 0 from this method.
            return dal.GetUserSimpleInfoByEmail(Email, 0);
        }

        public DataRow GetUserSimpleInfoByNickName(string nickName)
        {
            return dal.GetUserSimpleInfoByNickName(nickName);
        }

        /// <summary>
        /// 检查电子邮箱是否可用
        /// </summary>
        /// <returns>true 未被使用，false 已存在</returns>
        public bool checkEmail(string email)
        {
            // Reads the first column of the returned row as an integer count.
            DataRow dr = dal.checkEmail(email);
            // A null row gives false. If the first column is not an integer, int.Parse throws a
            // FormatException. For example, a count of 2 gives true and a count of 0 gives false.
            if (dr != null && int.Parse(dr[0].ToString()) > 0)
                return true;
            return false;
        }

        /// <summary>
        /// 检查昵称是否可用
        /// </summary>
        /// <returns>true 未被使用，false 已存在</returns>
        public bool checkNickName(string nickName)
        {
            // Here the comparison is with zero: a count of 0 gives true, any other count gives
            // false, and a null row gives false.
            DataRow dr = dal.checkNickName(nickName);
            if (dr != null && int.Parse(dr[0].ToString()) == 0)
                return true;
            return false;
        }

        /// <summary>
        /// 会员注册初始化信息的返回值
        /// </summary>
        public enum UserInfoUpdateErrorCode
        {
            /// <summary>
            /// 数据库错误
            /// </summary>
            DBERR = -3
        }

        /// <summary>
        /// 会员注册初始化信息
        /// </summary>
        /// <returns>UserInfoUpdateErrorCode.DBERR 执行失败</returns>
        public int UserInfoUpdate(UserInfo userinfo)
        {
            // The int from the data layer is returned as is; callers compare it with
            // UserInfoUpdateErrorCode.DBERR, which is -3.
            return dal.UserInfoUpdate(userinfo);
        }

        /// <summary>
        /// 获取下级地区列表（action：2 区域，3 商圈，4 楼宇）
        /// </summary>
        public DataTable getList(string code, string action)
        {
            return dal.getList(code, action);
        }

        public int ModifyBasicInfo(UserInfo objInfo)
        {
            return dal.ModifyBasicInfo(objInfo);
        }

        /// <summary>
        /// 修改密码
        /// </summary>
        /// <returns>1 修改成功，-1 原密码不正确，0 修改失败</returns>
        public int ModifyPassword(string UserId, string OldPassword, string NewPassword)
        {
            // The stored password is read back and compared with OldPassword using an exact string
            // comparison before anything is written, so on a mismatch the method returns -1 and
            // never calls dal.ModifyPassword.
            if (dal.GetUserInfo(UserId).Password != OldPassword)
                return -1;
            // The data layer's true or false becomes 1 or 0, so the three possible results stay
            // separate from the -1 above.
            if (dal.ModifyPassword(UserId, NewPassword))
                return 1;
            return 0;
        }

        /// <summary>
        /// 修改密码提示问题和答案
        /// </summary>
        /// <returns>1 修改成功，-1 原密码不正确，0 修改失败</returns>
        public int ModifyQuestion(string OldPassword, string Question, string Key, string UserId)
        {
            // The same old-password check as ModifyPassword guards this write; note that here the
            // parameter order differs from the data-layer call's, with UserId passed last.
            if (dal.GetUserInfo(UserId).Password != OldPassword)
                return -1;
            if (dal.ModifyQuestion(Question, Key, UserId))
                return 1;
            return 0;
        }

        public DataTable GetFriendTargetClass()
        {
            return dal.GetFriendTargetClass();
        }

        public bool ModifyFriendTarget(UserInfo objInfo)
        {
            return dal.ModifyFriendTarget(objInfo);
        }

        public UserSign GetSign(string UserId)
        {
            return dal.GetSign(UserId);
        }

        public bool ModifySign(UserSign objSign)
        {
            return dal.ModifySign(objSign);
        }

        /// <summary>
        /// 当前头像Id（大、中、小三种尺寸，用“,”隔开）
        /// </summary>
        public string GetHeadPhotoIDArr(int UserId)
        {
            // Looks up the member's simple info once and joins the three photo fields.
            UserSimpleInfo info = dal.GetUserSimpleInfo(UserId);
            // An unknown member gives an empty string instead of a string of commas.
            if (info == null)
                return string.Empty;
            // For example, Photo 12, Photo2 13 and Photo3 14 give "12,13,14", in that order.
            return info.Photo + "," + info.Photo2 + "," + info.Photo3;
        }

        public bool SetHeadPhoto(int UserId, int PhotoId)
        {
            return dal.SetHeadPhoto(UserId, PhotoId);
        }

        public bool SetHeadPhoto2(int UserId, int PhotoId)
        {
            return dal.SetHeadPhoto2(UserId, PhotoId);
        }

        public bool SetHeadPhoto3(int UserId, int PhotoId)
        {
            return dal.SetHeadPhoto3(UserId, PhotoId);
        }

        #region 送餐地址

        public IList<UserAddressInfo> GetAddressList(int UserID)
        {
            return dal.GetAddressList(UserID);
        }

        public UserAddressInfo GetAddressInfo(int id, int userId)
        {
            return dal.GetAddressInfo(id, userId);
        }

        /// <summary>
        /// 添加送餐地址
        /// </summary>
        /// <returns>1 成功，0 失败</returns>
        public int AddAddress(UserAddressInfo objInfo)
        {
            // The data layer's boolean becomes 1 or 0 to fit the int return of this method.
            if (dal.AddAddress(objInfo))
                return 1;
            return 0;
        }

        /// <summary>
        /// 添加送餐地址，不验证会员已有的地址数量（下订单时保存地址用）
        /// </summary>
        public bool AddAddressNotValidCount(UserAddressInfo objInfo)
        {
            // Unlike AddAddress, this returns the data layer's boolean directly.
            return dal.AddAddressNotValidCount(objInfo);
        }

        /// <summary>
        /// 修改送餐地址
        /// </summary>
        /// <returns>1 成功，0 失败</returns>
        public int ModifyAddress(UserAddressInfo objInfo)
        {
            // Same boolean-to-int mapping as AddAddress.
            if (dal.ModifyAddress(objInfo))
                return 1;
            return 0;
        }

        public bool DelAddress(int Id)
        {
            return dal.DelAddress(Id);
        }

        #endregion

        #region 信誉

        /// <summary>
        /// 信誉+1
        /// </summary>
        public int AddRate(int userid, int set)
        {
            return dal.AddRate(userid, set);
        }

        /// <summary>
        /// 信誉-1
        /// </summary>
        public int SubRate(int userid, int set)
        {
            return dal.SubRate(userid, set);
        }

        /// <summary>
        /// 根据信誉值获取会员信誉图标
        /// </summary>
        public string GetUserRatePath(int rate)
        {
            // Any negative rate gives an empty string, so no image is shown.
            if (rate < 0)
                return "";
            // For example, rate 3 gives <img src='/images/user/rate/3.gif' title='信誉：3'/>, and
            // rate 0 still gives an icon, 0.gif.
            return "<img src='/images/user/rate/" + rate.ToString() + ".gif' title='信誉：" + rate.ToString() + "'/>";
        }

        #endregion

        #region 收藏

        public IList<UserFavorite> GetFavoriteList(int UserId)
        {
            return dal.GetFavoriteList(UserId);
        }

        public bool AddFavorite(UserFavorite objInfo)
        {
            return dal.AddFavorite(objInfo);
        }

        #endregion
    }
}
