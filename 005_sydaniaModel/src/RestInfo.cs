/*
 * Serializable shop record. It holds identity, owner and submitter names, location ids from
 * province down to area, category ids, contact and logo data, and delivery, rating and status
 * fields. Nested objects hang off it: an intro record created with the instance, a map record,
 * arrays of delivery and business time spans, and lists of food modes and areas. All of the nested
 * objects except the intro are null until set. Four helper methods flatten those collections into
 * delimited strings: '|' joins the time arrays and ',' joins the id lists. Each helper returns an
 * empty string when its collection is null or empty.
 */
using System;
using System.Collections.Generic;
namespace sydania.Model
{
    [Serializable]
    public class RestInfo
    {
        private int _RestId;
        private string _Name;
        private int _UserId;
        private string _UserName;
        private string _MUserName;
        private int _MuserID;
        private string _SubmitUserName;
        private int _AdminId;
        private string _Content;
        private int _ProvinceId;
        private int _CityId;
        private int _RegionId;
        private int _ZoneId;
        private int _AreaId;
        private int _ClassId;
        private int _SClassId;
        /// <summary>
        /// String form of class ids, held beside the single ClassId and SClassId. It is not derived
        /// from them.
        /// </summary>
        private string _ClassIDsIn;
        private string _Address;
        private string _AddrPhoto;
        private string _LinkMan;
        private string _Phone;
        private string _Logo;
        private int _LogoPhotoId;
        private string _LabelString;
        private string _Note;
        private string _AddTime;
        private int _ChainRelationId;
        private int _IsDeliver;
        private int _MenuType;
        private int _ReserveDays;
        private int _ReserveMenuMode;
        /// <summary>
        /// Stored as a string here, while RestSearchInfo keeps ResponseTime as an int, so copying
        /// between the two needs a conversion.
        /// </summary>
        private string _ResponseTime;
        private float _PointAverage;
        private int _Rate;
        private int _Rank;
        private int _Integral;
        private int _State;
        private int _IsDelete;
        private int _IsPost;
        private string _SortStr;
        private string _StartDate;
        private string _EndDate;
        /// <summary>
        /// Created together with the instance, unlike the nested members below, so IntroInfo is
        /// non-null unless a caller sets it to null.
        /// </summary>
        private RestIntroInfo _IntroInfo = new RestIntroInfo();
        /// <summary>
        /// Null until assigned. When set, RestMapInfo.ToString gives the city|X|Y text.
        /// </summary>
        private RestMapInfo _RestMapInfo;
        /// <summary>
        /// Joined by DeliverTimeToString. A null array is treated the same as an empty one.
        /// </summary>
        private DeliverTimeInfo[] _DeliverTime;
        private Shop.ShopBusinessTimeinfo[] _BusinessTimes;
        private IList<FoodModeInfo> _FoodModeInfo;
        private IList<AreaInfo> _AreaInfo;
        public int RestId { get { return _RestId; } set { _RestId = value; } }
        public string Name { get { return _Name; } set { _Name = value; } }
        public int UserId { get { return _UserId; } set { _UserId = value; } }
        public string UserName { get { return _UserName; } set { _UserName = value; } }
        public string MUserName { get { return _MUserName; } set { _MUserName = value; } }
        public int MuserID { get { return _MuserID; } set { _MuserID = value; } }
        public string SubmitUserName { get { return _SubmitUserName; } set { _SubmitUserName = value; } }
        public int AdminId { get { return _AdminId; } set { _AdminId = value; } }
        public string Content { get { return _Content; } set { _Content = value; } }
        public int ProvinceId { get { return _ProvinceId; } set { _ProvinceId = value; } }
        public int CityId { get { return _CityId; } set { _CityId = value; } }
        public int RegionId { get { return _RegionId; } set { _RegionId = value; } }
        public int ZoneId { get { return _ZoneId; } set { _ZoneId = value; } }
        public int AreaId { get { return _AreaId; } set { _AreaId = value; } }
        public int ClassId { get { return _ClassId; } set { _ClassId = value; } }
        public int SClassId { get { return _SClassId; } set { _SClassId = value; } }
        public string ClassIDsIn { get { return _ClassIDsIn; } set { _ClassIDsIn = value; } }
        public string Address { get { return _Address; } set { _Address = value; } }
        public string AddrPhoto { get { return _AddrPhoto; } set { _AddrPhoto = value; } }
        public string LinkMan { get { return _LinkMan; } set { _LinkMan = value; } }
        public string Phone { get { return _Phone; } set { _Phone = value; } }
        public string Logo { get { return _Logo; } set { _Logo = value; } }
        public int LogoPhotoId { get { return _LogoPhotoId; } set { _LogoPhotoId = value; } }
        public string LabelString { get { return _LabelString; } set { _LabelString = value; } }
        public string Note { get { return _Note; } set { _Note = value; } }
        public string AddTime { get { return _AddTime; } set { _AddTime = value; } }
        public int ChainRelationId { get { return _ChainRelationId; } set { _ChainRelationId = value; } }
        public int IsDeliver { get { return _IsDeliver; } set { _IsDeliver = value; } }
        public int MenuType { get { return _MenuType; } set { _MenuType = value; } }
        public int ReserveDays { get { return _ReserveDays; } set { _ReserveDays = value; } }
        public int ReserveMenuMode { get { return _ReserveMenuMode; } set { _ReserveMenuMode = value; } }
        public string ResponseTime { get { return _ResponseTime; } set { _ResponseTime = value; } }
        public float PointAverage { get { return _PointAverage; } set { _PointAverage = value; } }
        public int Rate { get { return _Rate; } set { _Rate = value; } }
        public int Rank { get { return _Rank; } set { _Rank = value; } }
        public int Integral { get { return _Integral; } set { _Integral = value; } }
        public int State { get { return _State; } set { _State = value; } }
        public int IsDelete { get { return _IsDelete; } set { _IsDelete = value; } }
        public int IsPost { get { return _IsPost; } set { _IsPost = value; } }
        public string SortStr { get { return _SortStr; } set { _SortStr = value; } }
        public string StartDate { get { return _StartDate; } set { _StartDate = value; } }
        public string EndDate { get { return _EndDate; } set { _EndDate = value; } }
        public RestIntroInfo IntroInfo { get { return _IntroInfo; } set { _IntroInfo = value; } }
        public RestMapInfo RestMapInfo { get { return _RestMapInfo; } set { _RestMapInfo = value; } }
        public DeliverTimeInfo[] DeliverTime { get { return _DeliverTime; } set { _DeliverTime = value; } }
        public Shop.ShopBusinessTimeinfo[] BusinessTimes { get { return _BusinessTimes; } set { _BusinessTimes = value; } }
        public IList<FoodModeInfo> FoodModeInfo { get { return _FoodModeInfo; } set { _FoodModeInfo = value; } }
        public IList<AreaInfo> AreaInfo { get { return _AreaInfo; } set { _AreaInfo = value; } }
        /// <summary>
        /// 送餐时间段以“|”连接
        /// </summary>
        public string DeliverTimeToString()
        {
            // Joins each element's DeliverTimeS with '|'. For elements "A" and "B" the result is
            // "A|B".
            string result = string.Empty;
            // A null array returns the empty string. An empty array does too, because the loop
            // never runs.
            if (_DeliverTime != null)
            {
                foreach (DeliverTimeInfo item in _DeliverTime)
                {
                    // The test is on the length of result, not on the loop position. A leading
                    // element whose text is empty therefore adds no separator: "", "A", "B" gives
                    // "A|B".
                    if (result.Length > 0) result += "|";
                    result += item.DeliverTimeS;
                }
            }
            return result;
        }
        /// <summary>
        /// 营业时段以“|”连接
        /// </summary>
        public string BusinessTimesTostring()
        {
            // Same pattern as DeliverTimeToString, but it reads each element's Businesstimes and
            // returns the empty string for a null or empty array.
            string result = string.Empty;
            if (_BusinessTimes != null)
            {
                foreach (Shop.ShopBusinessTimeinfo item in _BusinessTimes)
                {
                    if (result.Length > 0) result += "|";
                    result += item.Businesstimes;
                }
            }
            return result;
        }
        /// <summary>
        /// 餐饮方式ID以“,”连接
        /// </summary>
        public string FoodModeInfoIdToString()
        {
            // Joins food mode ids with ','. Ids 3 and 7 give "3,7", and a null or empty list gives
            // the empty string.
            string result = string.Empty;
            if (_FoodModeInfo != null)
            {
                foreach (FoodModeInfo item in _FoodModeInfo)
                {
                    if (result.Length > 0) result += ",";
                    result += item.FoodModeId.ToString();
                }
            }
            return result;
        }
        /// <summary>
        /// 配送楼宇ID以“,”连接
        /// </summary>
        public string AreaInfoAreaIdToString()
        {
            // Joins area ids with ','. Areas 12 and 15 give "12,15", and a null or empty list
            // gives the empty string.
            string result = string.Empty;
            if (_AreaInfo != null)
            {
                foreach (AreaInfo item in _AreaInfo)
                {
                    if (result.Length > 0) result += ",";
                    // Here AreaId is appended through string concatenation, which converts the
                    // value, while FoodModeInfoIdToString calls ToString explicitly.
                    result += item.AreaId;
                }
            }
            return result;
        }
    }
}
