/*
 * Declares member data access: login, lookups by id, nickname or email, profile, password,
 * question and sign updates, addresses, head photos, favourites, registration checks and insert,
 * and a rate counter.
 */
using System.Data;
namespace sydania.IDAL
{
    /// <summary>
    /// Data access for members.
    /// </summary>
    public interface IUser
    {
        /// <summary>
        /// Takes a UserInfo and a loginModel string and returns a DataRow.
        /// </summary>
        DataRow Login(sydania.Model.UserInfo userinfo, string loginModel);
        sydania.Model.UserSimpleInfo GetUserSimpleInfo(int UserId);
        DataRow GetUserSimpleInfoByNickName(string nickName);
        /// <summary>
        /// IsLike is an int passed along with the email.
        /// </summary>
        sydania.Model.UserSimpleInfo GetUserSimpleInfoByEmail(string Email, int IsLike);
        sydania.Model.UserInfo GetUserInfo(string userId);
        DataTable GetFriendTargetClass();
        bool ModifyFriendTarget(sydania.Model.UserInfo objInfo);
        int ModifyBasicInfo(sydania.Model.UserInfo objInfo);
        bool ModifyPassword(string UserId, string Password);
        bool ModifyQuestion(string Question, string Key, string UserId);
        sydania.Model.UserSign GetSign(string UserId);
        bool ModifySign(sydania.Model.UserSign objSign);
        System.Collections.Generic.IList<sydania.Model.UserAddressInfo> GetAddressList(int UserID);
        sydania.Model.UserAddressInfo GetAddressInfo(int id, int userId);
        bool AddAddress(sydania.Model.UserAddressInfo objInfo);
        bool AddAddressNotValidCount(sydania.Model.UserAddressInfo objInfo);
        bool ModifyAddress(sydania.Model.UserAddressInfo objInfo);
        bool DelAddress(int Id);
        /// <summary>
        /// The three head-photo setters share one signature of user id and photo id.
        /// </summary>
        bool SetHeadPhoto(int UserId, int PhotoId);
        bool SetHeadPhoto2(int UserId, int PhotoId);
        bool SetHeadPhoto3(int UserId, int PhotoId);
        System.Collections.Generic.IList<sydania.Model.UserFavorite> GetFavoriteList(int UserId);
        bool AddFavorite(sydania.Model.UserFavorite objInfo);
        DataRow checkEmail(string email);
        DataRow checkNickName(string nickName);
        int Insert(sydania.Model.UserInfo userinfo);
        /// <summary>
        /// AddRate and SubRate take a user id and a set value and return an int.
        /// </summary>
        int AddRate(int userid, int set);
        int SubRate(int userid, int set);
        int UserInfoUpdate(sydania.Model.UserInfo userinfo);
        DataTable getList(string code, string action);
    }
}
