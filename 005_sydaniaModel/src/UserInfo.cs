/*
 * Describes a member account as a property bag: login fields, nickname, location ids, rating and
 * state ints, registration data, and three nested objects for detail, address and bank data.
 * Besides the account's own data it carries StartTime, EndTime, PageIndex, PageSize and
 * IsGetTotal, so one instance can also hold a time range and a page request next to the record.
 * None of the properties validate or convert their input. The nested UserDetailInfo, AddressInfo
 * and UserBankInfo are built with the instance, so reading their members on a new UserInfo does
 * not hit null unless a caller assigns null.
 */
using System;
namespace sydania.Model
{
    public class UserInfo
    {
        /// <summary>
        /// UserId is a string here, while several other model classes, such as UserFavorite,
        /// UserOrderRateInfo and UserQuestionTopicInfo, keep UserId as an int, so callers moving
        /// values between them must convert.
        /// </summary>
        private string _UserId;
        private string _UserName;
        private string _Password;
        private string _Email;
        private string _NickName;
        private string _Sex;
        private int _Photo;
        private string _ProvinceID;
        private string _CityID;
        private string _CityName;
        private string _RegionID;
        private int _UserClass;
        private int _UserRate;
        private int _IsCs;
        private int _State;
        private int _Pass;
        private DateTime _RegTime;
        private string _Question;
        private string _Key;
        private string _Ip;
        private string _ExtendEmail;
        private int _ExtendUserID;
        private int _IsGetTotal;
        private string _CallNote;
        private int _AdminId;
        private string _AdminName;
        /// <summary>
        /// StartTime and EndTime are plain strings, unlike RegTime; no format, and no ordering
        /// between the two, is enforced here.
        /// </summary>
        private string _StartTime;
        private string _EndTime;
        private int _PageIndex;
        private int _PageSize;
        /// <summary>
        /// Created eagerly, as are UserAddress and UserBank, so a new UserInfo exposes empty nested
        /// objects; setting the property replaces the whole object, and setting null brings back
        /// the null case.
        /// </summary>
        private UserDetailInfo _UserDetail = new UserDetailInfo();
        private AddressInfo _UserAddress = new AddressInfo();
        private UserBankInfo _UserBank = new UserBankInfo();
        public string UserId { get { return _UserId; } set { _UserId = value; } }
        public string UserName { get { return _UserName; } set { _UserName = value; } }
        public string Password { get { return _Password; } set { _Password = value; } }
        public string Email { get { return _Email; } set { _Email = value; } }
        public string NickName { get { return _NickName; } set { _NickName = value; } }
        /// <summary>
        /// Sex is a string here, whereas UserSimpleInfo.Sex is an int.
        /// </summary>
        public string Sex { get { return _Sex; } set { _Sex = value; } }
        public int Photo { get { return _Photo; } set { _Photo = value; } }
        public string ProvinceID { get { return _ProvinceID; } set { _ProvinceID = value; } }
        public string CityID { get { return _CityID; } set { _CityID = value; } }
        public string CityName { get { return _CityName; } set { _CityName = value; } }
        public string RegionID { get { return _RegionID; } set { _RegionID = value; } }
        public int UserClass { get { return _UserClass; } set { _UserClass = value; } }
        public int UserRate { get { return _UserRate; } set { _UserRate = value; } }
        public int IsCs { get { return _IsCs; } set { _IsCs = value; } }
        public int State { get { return _State; } set { _State = value; } }
        public int Pass { get { return _Pass; } set { _Pass = value; } }
        public DateTime RegTime { get { return _RegTime; } set { _RegTime = value; } }
        public string Question { get { return _Question; } set { _Question = value; } }
        public string Key { get { return _Key; } set { _Key = value; } }
        public string Ip { get { return _Ip; } set { _Ip = value; } }
        public string ExtendEmail { get { return _ExtendEmail; } set { _ExtendEmail = value; } }
        public int ExtendUserID { get { return _ExtendUserID; } set { _ExtendUserID = value; } }
        public int IsGetTotal { get { return _IsGetTotal; } set { _IsGetTotal = value; } }
        public string CallNote { get { return _CallNote; } set { _CallNote = value; } }
        public int AdminId { get { return _AdminId; } set { _AdminId = value; } }
        public string AdminName { get { return _AdminName; } set { _AdminName = value; } }
        public string StartTime { get { return _StartTime; } set { _StartTime = value; } }
        public string EndTime { get { return _EndTime; } set { _EndTime = value; } }
        public int PageIndex { get { return _PageIndex; } set { _PageIndex = value; } }
        public int PageSize { get { return _PageSize; } set { _PageSize = value; } }
        public UserDetailInfo UserDetail { get { return _UserDetail; } set { _UserDetail = value; } }
        public AddressInfo UserAddress { get { return _UserAddress; } set { _UserAddress = value; } }
        public UserBankInfo UserBank { get { return _UserBank; } set { _UserBank = value; } }
    }
}
