/*
 * Forwards admin report requests to the data layer. Every public method except the ToPercent and
 * ToP formatters passes its inputs to one IAdminUser object and returns that object's DataTable or
 * DataSet unchanged. Region, type, state, sign and id filters mostly arrive as strings and are
 * turned into int with int.Parse before the call. A blank, null or non-numeric value therefore
 * throws before any query runs, and nothing here catches it. Calls share no state besides the dal
 * field, so they can be made in any order.
 */
using System;
using sydania.IDAL.admin;
using sydania.DALFactory;
using System.Data;

namespace sydania.BLL.admin
{
    /// <summary>
    /// 报表管理
    /// </summary>  
    public class AdminReport
    {
        /// <summary>
        /// Created per AdminReport instance by DataAccess.CreateAdminUser. The same IAdminUser
        /// interface type also serves Regional.
        /// </summary>
        private readonly IAdminUser dal = DataAccess.CreateAdminUser();

        #region Dodii扣款统计报表

        #region SydaniaDeductsReportStatis
        /// <summary>
        /// Dodii扣款统计报表
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable SydaniaDeductsReportStatis(string ProvinceID,string CityID,string RegionID,string ZoneID,DateTime StartDate,DateTime EndDate,string restName)
        {
            // The four region ids are parsed in order province, city, region, zone, while restName
            // and the two dates pass as given. Example: "12" becomes 12, " 7 " becomes 7 since
            // int.Parse allows surrounding spaces, and "" throws FormatException.
            return dal.SydaniaDeductsReportStatis(int.Parse(ProvinceID), int.Parse(CityID), int.Parse(RegionID), int.Parse(ZoneID),StartDate, EndDate, restName);
        }
        #endregion SydaniaDeductsReportStatis

        #region SydaniaDeductsReportStatisByRestId
        /// <summary>
        /// Dodii扣款统计报表
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable SydaniaDeductsReportStatisByRestId(DateTime StartDate, DateTime EndDate,int restId)
        {
            // restId already arrives as int, so unlike the string-based report above this call
            // cannot fail on text conversion.
            return dal.SydaniaDeductsReportStatisByRestId(StartDate, EndDate,restId);
        }
        #endregion SydaniaDeductsReportStatisByRestId

        #region RestOrdersDeductsReportStatis
        /// <summary>
        /// Dodii扣款统计报表
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable RestOrdersDeductsReportStatis(int RestId, DateTime StartDate,DateTime EndDate)
        {
            // RestId comes first here, ahead of the dates, the reverse of
            // SydaniaDeductsReportStatisByRestId. Keep the order in mind when switching between
            // them.
            return dal.RestOrdersDeductsReportStatis(RestId,StartDate, EndDate);
        }
        #endregion RestOrdersDeductsReportStatis

        #region AllSignsDeductsReportStatis
        /// <summary>
        /// Dodii扣款统计报表
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable AllSignsDeductsReportStatis(string ProvinceID, string CityID, string RegionID, string ZoneID,DateTime StartDate,DateTime EndDate)
        {
            // Same four-id parse as SydaniaDeductsReportStatis, but with no restaurant-name
            // argument.
            return dal.AllSignsDeductsReportStatis(int.Parse(ProvinceID), int.Parse(CityID), int.Parse(RegionID), int.Parse(ZoneID),StartDate, EndDate);
        }
        #endregion AllSignsDeductsReportStatis

        #region SingleSignsDeductsReportStatis
        /// <summary>
        /// Dodii扣款统计报表
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable SingleSignsDeductsReportStatis(string SignsUserName,DateTime StartDate,DateTime EndDate)
        {
            // SignsUserName is handed on as text with no conversion. Only the date window goes
            // alongside it.
            return dal.SingleSignsDeductsReportStatis(SignsUserName,StartDate, EndDate);
        }
        #endregion SingleSignsDeductsReportStatis

        #region AllOrdersDeductsReportStatis
        /// <summary>
        /// Dodii扣款统计报表
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable AllOrdersDeductsReportStatis(string ProvinceID, string CityID, string RegionID, string ZoneID,DateTime StartDate,DateTime EndDate)
        {
            // Takes the same region and date inputs as AllSignsDeductsReportStatis but forwards to
            // the order-based query.
            return dal.AllOrdersDeductsReportStatis(int.Parse(ProvinceID), int.Parse(CityID), int.Parse(RegionID), int.Parse(ZoneID), StartDate, EndDate);
        }
        #endregion AllOrdersDeductsReportStatis

        #region SingleOrdersDeductsReportStatis
        /// <summary>
        /// Dodii扣款统计报表
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable SingleOrdersDeductsReportStatis(string SignsUser, DateTime StartDate, DateTime EndDate)
        {
            // Single-user counterpart of AllOrdersDeductsReportStatis: the user name takes the
            // place of the four region ids.
            return dal.SingleOrdersDeductsReportStatis(SignsUser, StartDate, EndDate);
        }
        #endregion SingleOrdersDeductsReportStatis

        #region DisplayOrdersDeductsInfo
        /// <summary>
        /// Dodii扣款统计报表
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable DisplayOrdersDeductsInfo(int RestId, DateTime StartTime, DateTime EndTime, string UserName)
        {
            // Every argument is already typed, so nothing is converted. The time values are named
            // StartTime and EndTime here and follow RestId.
            return dal.DisplayOrdersDeductsInfo(RestId, StartTime,EndTime, UserName);
        }
        #endregion DisplayOrdersDeductsInfo

        #region GetNullRecord

        /// <summary>
        /// 获取统计报表的空记录占位
        /// </summary>
        /// <param name="ColumnArr">统计报表的列arr</param>
        /// <returns>DataTable</returns>
        public DataTable GetNullRecord(string[] ColumnArr)
        {
            // The column array is passed untouched, with no check for null or an empty array at
            // this level.
            return dal.GetNullRecord(ColumnArr);
        }
        #endregion GetNullRecord

        #endregion Dodii扣款统计报表

        #region 基于时间段的订单统计

        #region OrdersBasisDateStatis
        /// <summary>
        /// 基于时间段的订单统计
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable OrdersBasisDateStatis(string ProvinceID, string CityID, string RegionID, string ZoneID, DateTime StartDate, DateTime EndDate, string datetype,string ordertype,string orderstate)
        {
            // Seven strings are parsed: the four region ids, then datetype, ordertype and
            // orderstate. Arguments are evaluated left to right, so the first bad one throws; a
            // datetype of "" stops the call even when the ids are valid.
            return dal.OrdersBasisDateStatis(int.Parse(ProvinceID), int.Parse(CityID), int.Parse(RegionID), int.Parse(ZoneID), StartDate, EndDate, int.Parse(datetype), int.Parse(ordertype), int.Parse(orderstate));
        }
        #endregion OrdersBasisDateStatis

        #region OrdersBasisDateStatisInfo

        /// <summary>
        /// 基于时间段的订单统计信息
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable OrdersBasisDateStatisInfo(string ProvinceID, string CityID, string RegionID, string ZoneID, DateTime StartDate, DateTime EndDate, string ordertype, string orderstate)
        {
            // Same filters as OrdersBasisDateStatis minus datetype. When a filter is added to one,
            // check whether the other needs it too.
            return dal.OrdersBasisDateStatisInfo(int.Parse(ProvinceID), int.Parse(CityID), int.Parse(RegionID), int.Parse(ZoneID), StartDate, EndDate, int.Parse(ordertype), int.Parse(orderstate));
        }
        #endregion OrdersBasisDateStatisInfo

        #endregion 基于时间段的订单统计
          
        #region 订单地域分布图统计
          
        #region OrdersGeograpDistrStatis
        /// <summary>
        /// 订单地域分布图统计
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable OrdersGeograpDistrStatis(string ProvinceID, string CityID, string RegionID, string ZoneID, string Sign, DateTime StartDate, DateTime EndDate, string ordertype, string orderstate)
        {
            // Sign is parsed between ZoneID and the dates, so the data layer gets nine arguments
            // in the order province, city, region, zone, sign, start, end, ordertype, orderstate.
            return dal.OrdersGeograpDistrStatis(int.Parse(ProvinceID), int.Parse(CityID), int.Parse(RegionID), int.Parse(ZoneID), int.Parse(Sign), StartDate, EndDate, int.Parse(ordertype), int.Parse(orderstate));
        }
        #endregion OrdersGeograpDistrStatis

        #endregion 订单地域分布图统计
          
        #region 用户注册量对比统计

        #region UserRegContrastStatis
        /// <summary>
        /// 用户注册量对比统计
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable UserRegContrastStatis(DateTime StartDate, DateTime EndDate, string Sign)
        {
            // Only Sign is parsed; the two dates pass straight through.
            return dal.UserRegContrastStatis(StartDate, EndDate,int.Parse(Sign));
        }
        #endregion UserRegContrastStatis

        #region RegContrastStatisInfo

        /// <summary>
        /// 用户注册量对比统计info
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable RegContrastStatisInfo(DateTime StartDate, DateTime EndDate)
        {
            // Fully typed pass-through with no Sign argument, unlike UserRegContrastStatis.
            return dal.RegContrastStatisInfo(StartDate, EndDate);
        }
        #endregion RegContrastStatisInfo

        #endregion 用户注册量对比统计

        #region 用户活跃度统计

        #region UserActivedegreesStatis
        /// <summary>
        /// 用户活跃度统计
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable UserActivedegreesStatis(string ProvinceID, string CityID, string RegionID, string ZoneID, DateTime StartDate, DateTime EndDate)
        {
            // The four region ids are parsed, and the date window is forwarded unchanged.
            return dal.UserActivedegreesStatis(int.Parse(ProvinceID), int.Parse(CityID), int.Parse(RegionID), int.Parse(ZoneID), StartDate, EndDate);
        }
        #endregion UserActivedegreesStatis

        #region UserActivedegreesStatisInfo
        /// <summary>
        /// 用户活跃度统计
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable UserActivedegreesStatisInfo(string ProvinceID, string CityID, string RegionID, string ZoneID, DateTime StartDate, DateTime EndDate,string UserId)
        {
            // UserId is parsed and appended after the dates to the argument list of
            // UserActivedegreesStatis.
            return dal.UserActivedegreesStatisInfo(int.Parse(ProvinceID), int.Parse(CityID), int.Parse(RegionID), int.Parse(ZoneID), StartDate, EndDate,int.Parse(UserId));
        }
        #endregion UserActivedegreesStatisInfo

        #endregion 用户活跃度统计

        #region 用户订单量统计
        #region UsersOrderVolumeStatis
        /// <summary>
        /// 用户订单量统计
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable UsersOrderVolumeStatis(string ProvinceID, string CityID,DateTime StartDate, DateTime EndDate, string Ordertype)
        {
            // Only province and city are taken here, with no region or zone. Ordertype is parsed
            // and placed after the dates.
            return dal.UsersOrderVolumeStatis(int.Parse(ProvinceID), int.Parse(CityID), StartDate, EndDate,int.Parse(Ordertype));
        }
        #endregion UsersOrderVolumeStatis

        #region UsersOrderVolumeStatisInfo
        /// <summary>
        /// 用户订单量统计Info
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable UsersOrderVolumeStatisInfo(string ProvinceID, string CityID, DateTime StartDate, DateTime EndDate, string Ordertype,string UserId)
        {
            // Adds a parsed UserId after Ordertype to the same argument list as
            // UsersOrderVolumeStatis.
            return dal.UsersOrderVolumeStatisInfo(int.Parse(ProvinceID), int.Parse(CityID), StartDate, EndDate, int.Parse(Ordertype),int.Parse(UserId));
        }
        #endregion UsersOrderVolumeStatisInfo
        #endregion 用户订单量统计

        #region 用户订餐情况统计

        #region UserOrderStatis
        /// <summary>
        /// 用户订餐情况统计
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable UserOrderStatis(DateTime StartDate, DateTime EndDate, string ordertype, string UserName)
        {
            // ordertype is parsed, while UserName stays text and goes last.
            return dal.UserOrderStatis(StartDate, EndDate, int.Parse(ordertype), UserName);
        }
        #endregion UserOrderStatis

        #region UserOrderStatisInfo
        /// <summary>
        /// 用户订餐情况统计
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable UserOrderStatisInfo(DateTime StartDate, DateTime EndDate,  string ordertype, string UserID)
        {
            // Here the user is given as a parsed numeric UserID rather than the UserName text
            // taken by UserOrderStatis.
            return dal.UserOrderStatisInfo(StartDate, EndDate, int.Parse(ordertype),int.Parse(UserID));
        }
        #endregion UserOrderStatisInfo

        #endregion 用户订餐情况统计

        #region 订单提醒测试(新添)

        #region GetValidUserListByEmail
        /// <summary>
        /// 订单提醒测试(新添)
        /// </summary>
        /// <param name="UserEmail">用户的email</param>
        /// <returns>DataTable</returns>
        public DataTable GetValidUserListByEmail(string UserEmail)
        {
            // Both date arguments are null, so the data layer's date parameters must be of a type
            // that accepts null.
            return dal.GetValidUserList(UserEmail, null, null);
        }
        #endregion GetValidUserListByEmail
        #region GetValidUserListByRegTime
        /// <summary>
        /// 按累计注册时间查询用户
        /// </summary>
        /// <param name="BeginRegTime">注册开始时间</param>
        /// <param name="EndRegTime">注册结束时间</param>
        /// <returns>DataTable</returns>
        public DataTable GetValidUserListByRegTime(DateTime BeginRegTime, DateTime EndRegTime)
        {
            // The email argument is string.Empty while both registration dates are given.
            return dal.GetValidUserList(string.Empty, BeginRegTime, EndRegTime);
        }
        #endregion GetValidUserListByRegTime
        #region GetValidUserTodayList
        /// <summary>
        /// 按注册结束日期
        /// </summary>
        /// <param name="BeginRegTime">注册开始时间</param>
        /// <param name="EndRegTime">注册结束时间</param>
        /// <returns>DataSet</returns>
        public DataSet GetValidUserTodayList(DateTime BeginRegTime, DateTime EndRegTime, int areaManagerId, int pageSize, int pageIndex)
        {
            // Returns a DataSet, not a DataTable. areaManagerId, pageSize and pageIndex pass
            // unchanged with no range check, so values such as 0 or a negative index reach the
            // data layer as given.
            return dal.GetValidUserTodayList(BeginRegTime, EndRegTime, areaManagerId, pageSize, pageIndex);
        }
        #endregion GetValidUserTodayList

        #endregion 订单提醒测试(新添)
        #region 追订单
        /// <summary>
        /// 获取追订单
        /// </summary>
        /// <param name="DateDiff">参与日期的时间天数</param>
        /// <param name="OrderByField">排列字段：1-参与日期2-用户id</param>
        /// <param name="OrderByDirection">排序方向：1-desc；2-asc</param>
        /// <returns>DataTable</returns>
        public DataTable GetOldUserOrderRemindList(int DateDiff, int OrderByField, int OrderByDirection)
        {
            // All three ints pass unchanged. Codes outside the 1 and 2 listed above are not
            // rejected at this level.
            return dal.GetOldUserOrderRemindList(DateDiff, OrderByField, OrderByDirection);
        }
        #endregion 追订单

        #region 新增餐厅

        #region RestCommentBasisDateStatis
        /// <summary>
        /// 新增餐厅统计
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable RestCommentBasisDateStatis(DateTime StartDate, DateTime EndDate, string resttype)
        {
            // resttype is parsed, and the dates pass through.
            return dal.RestCommentBasisDateStatis(StartDate, EndDate, int.Parse(resttype));
        }
        #endregion RestCommentBasisDateStatis

        #region RestCommentBasisDateStatisInfo

        /// <summary>
        /// 新增餐厅统计Info
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable RestCommentBasisDateStatisInfo(DateTime StartDate, DateTime EndDate, string resttype, string restid)
        {
            // restid is parsed after resttype, so both must be numeric text.
            return dal.RestCommentBasisDateStatisInfo(StartDate, EndDate, int.Parse(resttype), int.Parse(restid));
        }
        #endregion RestCommentBasisDateStatisInfo

        #region ToPercent
        /// <summary>
        /// 保留4位小数并转成百分数且只保留2位小数
        /// </summary>
        /// <param name="f"></param>
        /// <returns></returns>
        public string ToPercent(float f)
        {
            // f is widened to double, rounded to four places with midpoints away from zero, then
            // multiplied by 100. Example: 0.125f stays 0.125, becomes 12.5, and returns "12.5%".
            // Trailing zeros are not padded, and ToString follows the current culture's decimal
            // separator.
            return (Math.Round(f, 4, MidpointRounding.AwayFromZero)*100).ToString() + "%";
        }

        public string ToPercent(string fs)
        {
            // Works like the float overload after float.Parse, which also reads with the current
            // culture. Null or non-numeric text throws.
            return (Math.Round(float.Parse(fs), 4, MidpointRounding.AwayFromZero) * 100).ToString() + "%";
        }

        public string ToP(float f)
        {
            // Rounds to two places with no scaling and no percent sign. Example: 0.125f is an
            // exact binary midpoint and gives "0.13" with AwayFromZero, where banker's rounding
            // would give 0.12.
            return Math.Round(f, 2, MidpointRounding.AwayFromZero).ToString();
        }
        public string ToP(string fs)
        {
            // String form of ToP; the parsing rules match ToPercent(string).
            return Math.Round(float.Parse(fs), 2, MidpointRounding.AwayFromZero).ToString();
        }

        #endregion ToPercent

        #region NewAddRestBasisMonthStatis
        /// <summary>
        /// 新增餐厅按月统计
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable NewAddRestBasisMonthStatis(DateTime StartDate, DateTime EndDate)
        {
            // Fully typed pass-through; only the date window is given.
            return dal.NewAddRestBasisMonthStatis(StartDate, EndDate);
        }
        #endregion NewAddRestBasisMonthStatis

        #region NewAddRestBasisMonthStatisInfo

        /// <summary>
        /// 新增餐厅按月统计Info
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable NewAddRestBasisMonthStatisInfo(DateTime StartDate,DateTime EndDate)
        {
            // Same inputs as NewAddRestBasisMonthStatis, sent to the Info query.
            return dal.NewAddRestBasisMonthStatisInfo(StartDate, EndDate);
        }
        #endregion NewAddRestBasisMonthStatisInfo

        #endregion 新增餐厅
          
        #region 餐厅数地域分布统计

        #region RestCountGeograpDistrStatis
        /// <summary>
        /// 餐厅数地域分布图统计
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable RestCountGeograpDistrStatis(string ProvinceID, string CityID, string RegionID, DateTime StartDate, DateTime EndDate, string resttype,string GeograpSign)
        {
            // Takes three region levels only, with no zone. resttype and GeograpSign are parsed
            // after the dates.
            return dal.RestCountGeograpDistrStatis(int.Parse(ProvinceID), int.Parse(CityID), int.Parse(RegionID), StartDate, EndDate, int.Parse(resttype), int.Parse(GeograpSign));
        }
        #endregion RestCountGeograpDistrStatis

        #region RestCountGeograpDistrStatisInfo
        /// <summary>
        /// 餐厅数地域分布统计Info
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable RestCountGeograpDistrStatisInfo(string ProvinceID, string CityID, string RegionID, DateTime StartDate, DateTime EndDate, string resttype,string GeograpId, string GeograpSign)
        {
            // Adds a parsed GeograpId between resttype and GeograpSign compared with
            // RestCountGeograpDistrStatis.
            return dal.RestCountGeograpDistrStatisInfo(int.Parse(ProvinceID), int.Parse(CityID), int.Parse(RegionID), StartDate, EndDate, int.Parse(resttype), int.Parse(GeograpId),int.Parse(GeograpSign));
        }
        #endregion RestCountGeograpDistrStatisInfo
        #endregion 餐厅数地域分布统计
          
        #region 餐厅数增长统计

        #region RestCountGrowthStatis
        /// <summary>
        /// 餐厅数增长统计
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable RestCountGrowthStatis(string ProvinceID, string CityID, string RegionID, string ZoneID, DateTime StartDate, DateTime EndDate,string resttype)
        {
            // The four region ids and resttype are parsed; the dates sit between them.
            return dal.RestCountGrowthStatis(int.Parse(ProvinceID), int.Parse(CityID), int.Parse(RegionID), int.Parse(ZoneID), StartDate, EndDate, int.Parse(resttype));
        }
        #endregion RestCountGrowthStatis

        #region RestCountGrowthStatisInfo
        /// <summary>
        /// 餐厅数增长统计Info
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable RestCountGrowthStatisInfo(string ProvinceID, string CityID, string RegionID, string ZoneID, DateTime StartDate, DateTime EndDate, string resttype)
        {
            // Identical inputs to RestCountGrowthStatis, sent to the Info query.
            return dal.RestCountGrowthStatisInfo(int.Parse(ProvinceID), int.Parse(CityID), int.Parse(RegionID), int.Parse(ZoneID), StartDate, EndDate, int.Parse(resttype));
        }
        #endregion RestCountGrowthStatisInfo

        #endregion 餐厅数增长统计
          
        #region 餐厅订单排行统计

        #region RestOrderRankStatis
        /// <summary>
        /// 餐厅订单排行统计
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable RestOrderRankStatis(DateTime StartDate, DateTime EndDate,string orderstate)
        {
            // Only orderstate is parsed.
            return dal.RestOrderRankStatis(StartDate, EndDate, int.Parse(orderstate));
        }
        #endregion RestOrderRankStatis

        #region RestOrderRankStatisInfo
        /// <summary>
        /// 餐厅订单排行统计Info
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable RestOrderRankStatisInfo(DateTime StartDate , DateTime EndDate,string orderstate,string RestID)
        {
            // RestID is parsed and placed after orderstate.
            return dal.RestOrderRankStatisInfo(StartDate, EndDate, int.Parse(orderstate),int.Parse(RestID));
        }
        #endregion RestOrderRankStatisInfo

        #endregion 餐厅订单排行统计

        #region 用户地域分布统计

        #region UserGeograpDistrStatis
        /// <summary>
        /// 用户地域分布统计
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable UserGeograpDistrStatis(string ProvinceID, string CityID, string RegionID, string ZoneID, string AreaID, DateTime StartDate, DateTime EndDate, string usertype)
        {
            // Five location ids, including AreaID, are parsed before the dates, and usertype is
            // parsed last.
            return dal.UserGeograpDistrStatis(int.Parse(ProvinceID), int.Parse(CityID), int.Parse(RegionID), int.Parse(ZoneID),int.Parse(AreaID),StartDate, EndDate, int.Parse(usertype));
        }
        #endregion UserGeograpDistrStatis
        #endregion 用户地域分布统计

        #region 用户数地域分布统计

        #region UserCountGeograpDistrStatis
        /// <summary>
        /// 用户数地域分布图统计
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable UserCountGeograpDistrStatis(string ProvinceID, string CityID, string RegionID, string ZoneID, DateTime StartDate, DateTime EndDate,string usertype, string Sign)
        {
            // The four region ids are parsed first, then usertype and Sign after the dates.
            return dal.UserCountGeograpDistrStatis(int.Parse(ProvinceID), int.Parse(CityID), int.Parse(RegionID), int.Parse(ZoneID), StartDate, EndDate, int.Parse(usertype), int.Parse(Sign));
        }
        #endregion UserCountGeograpDistrStatis

        #region UserCountGeograpDistrStatisInfo
        /// <summary>
        /// 用户数地域分布统计Info
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable UserCountGeograpDistrStatisInfo(string ProvinceID, string CityID, string RegionID, string ZoneID, DateTime StartDate, DateTime EndDate, string usertype, string Sign,string Id)
        {
            // Id is parsed last, after usertype and Sign, extending the argument list of
            // UserCountGeograpDistrStatis.
            return dal.UserCountGeograpDistrStatisInfo(int.Parse(ProvinceID), int.Parse(CityID), int.Parse(RegionID), int.Parse(ZoneID), StartDate, EndDate, int.Parse(usertype), int.Parse(Sign), int.Parse(Id));
        }
        #endregion UserCountGeograpDistrStatisInfo

        #endregion 用户数地域分布统计

        #region 用户订餐统计

        #region UserOrderFoodStatis
        /// <summary>
        /// 用户订餐统计
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable UserOrderFoodStatis(DateTime StartDate, DateTime EndDate, string UserName)
        {
            // No conversion: UserName is passed as text.
            return dal.UserOrderFoodStatis(StartDate, EndDate, UserName);
        }
        #endregion UserOrderFoodStatis

        #region UserOrderFoodStatisInfo
        /// <summary>
        /// 用户订餐统计
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable UserOrderFoodStatisInfo(DateTime StartDate, DateTime EndDate, string userid,string restid)
        {
            // userid and restid are both parsed, so this call needs numeric ids where
            // UserOrderFoodStatis takes a name.
            return dal.UserOrderFoodStatisInfo(StartDate, EndDate, int.Parse(userid), int.Parse(restid));
        }
        #endregion UserOrderFoodStatisInfo
        #endregion 用户订餐统计

        #region 单个餐厅订单统计

        #region SingleRestOrdersStatis
        /// <summary>
        /// 单个餐厅订单统计
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable SingleRestOrdersStatis(string restid, DateTime StartDate, DateTime EndDate, string ordertype, string uniontype)
        {
            // restid comes first, then the dates, then the parsed ordertype and uniontype.
            return dal.SingleRestOrdersStatis(int.Parse(restid), StartDate, EndDate, int.Parse(ordertype), int.Parse(uniontype));
        }
        #endregion SingleRestOrdersStatis

        #region UnionRestOrdersStatis
        /// <summary>
        /// 联盟餐厅订单统计
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable UnionRestOrdersStatis(DateTime StartDate,DateTime EndDate)
        {
            // Only the date window; no restaurant id is passed.
            return dal.UnionRestOrdersStatis(StartDate, EndDate);
        }
        #endregion UnionRestOrdersStatis

        #endregion 单个餐厅订单统计

        #region 单个餐厅用户排行统计

        #region SingleRestUserRankStatis
        /// <summary>
        /// 单个餐厅用户排行统计
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable SingleRestUserRankStatis(string restid,DateTime StartDate, DateTime EndDate)
        {
            // restid is parsed, and the dates are forwarded.
            return dal.SingleRestUserRankStatis(int.Parse(restid), StartDate, EndDate);
        }
        #endregion SingleRestUserRankStatis

        #region SingleRestUserRankStatisInfo
        /// <summary>
        /// 单个餐厅用户排行统计Info
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable SingleRestUserRankStatisInfo(string restid,string userid, DateTime StartDate, DateTime EndDate)
        {
            // restid and then userid are parsed, both ahead of the dates.
            return dal.SingleRestUserRankStatisInfo(int.Parse(restid), int.Parse(userid), StartDate, EndDate);
        }
        #endregion SingleRestUserRankStatisInfo

        #endregion 单个餐厅用户排行统计

        #region 单个餐厅订单地域分布统计

        #region SingleRestOrdersGeograpDistrStatis
        /// <summary>
        /// 单个餐厅订单地域分布统计
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable SingleRestOrdersGeograpDistrStatis(string restid, string ProvinceId, string CityId,string RegionId, string ZoneId, DateTime StartDateStr, DateTime EndDateStr, string orderstate,string Sign)
        {
            // Ten arguments reach the data layer: parsed restid, four parsed region ids, the two
            // dates, then parsed orderstate and Sign.
            return dal.SingleRestOrdersGeograpDistrStatis(int.Parse(restid), int.Parse(ProvinceId), int.Parse(CityId), int.Parse(RegionId), int.Parse(ZoneId), StartDateStr, EndDateStr, int.Parse(orderstate), int.Parse(Sign));
        }
        #endregion SingleRestOrdersGeograpDistrStatis

        #region SingleRestOrdersGeograpDistrStatisInfo
        /// <summary>
        /// 单个餐厅订单地域分布统计Info
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable SingleRestOrdersGeograpDistrStatisInfo(string restid, string ProvinceId, string CityId, string RegionId, string ZoneId, DateTime StartDateStr, DateTime EndDateStr, string orderstate, string Sign,string GeograpId)
        {
            // GeograpId is parsed and appended last to the same list as
            // SingleRestOrdersGeograpDistrStatis.
            return dal.SingleRestOrdersGeograpDistrStatisInfo(int.Parse(restid), int.Parse(ProvinceId), int.Parse(CityId), int.Parse(RegionId), int.Parse(ZoneId), StartDateStr, EndDateStr, int.Parse(orderstate), int.Parse(Sign), int.Parse(GeograpId));
        }
        #endregion SingleRestOrdersGeograpDistrStatisInfo

        #endregion 单个餐厅订单地域分布统计

        #region 单个餐厅订单按时间段统计

        #region SingleRestOrdersBasisDateStatis
        /// <summary>
        /// 单个餐厅订单按时间段统计
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable SingleRestOrdersBasisDateStatis(string restid,DateTime StartDateStr, DateTime EndDateStr, string orderstate)
        {
            // restid and orderstate are parsed. StartDateStr and EndDateStr are DateTime values
            // and pass unchanged.
            return dal.SingleRestOrdersBasisDateStatis(int.Parse(restid), StartDateStr, EndDateStr, int.Parse(orderstate));
        }
        #endregion SingleRestOrdersBasisDateStatis

        #region SingleRestOrdersBasisDateStatisInfo
        /// <summary>
        /// 单个餐厅订单按时间段统计Info
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable SingleRestOrdersBasisDateStatisInfo(string restid, DateTime StartDateStr, DateTime EndDateStr, string orderstate)
        {
            // Same inputs as SingleRestOrdersBasisDateStatis, sent to the Info query.
            return dal.SingleRestOrdersBasisDateStatisInfo(int.Parse(restid), StartDateStr, EndDateStr, int.Parse(orderstate));
        }
        #endregion SingleRestOrdersBasisDateStatisInfo
        #endregion 单个餐厅订单按时间段统计

        #region 自营联盟餐厅统计

        #region OwnManagementRestStatis
        /// <summary>
        /// 自营联盟餐厅统计
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable OwnManagementRestStatis(DateTime StartDateStr, DateTime EndDateStr, string unionstate,string showstate)
        {
            // unionstate and showstate are parsed and placed after the dates.
            return dal.OwnManagementRestStatis(StartDateStr, EndDateStr, int.Parse(unionstate), int.Parse(showstate));
        }
        #endregion OwnManagementRestStatis

        #endregion 自营联盟餐厅统计

        #region 餐厅的热销菜统计

        #region AllRestHotVegeStatis
        /// <summary>
        /// 所有餐厅的热销菜统计
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable AllRestHotVegeStatis(DateTime StartDateStr, DateTime EndDateStr)
        {
            // Only the date window is passed.
            return dal.AllRestHotVegeStatis(StartDateStr, EndDateStr);
        }
        #endregion AllRestHotVegeStatis

        #region SingleRestHotVegeStatis
        /// <summary>
        /// 单个餐厅的热销菜统计
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable SingleRestHotVegeStatis(string restid, DateTime StartDateStr, DateTime EndDateStr)
        {
            // restid is parsed and placed ahead of the dates.
            return dal.SingleRestHotVegeStatis(int.Parse(restid), StartDateStr, EndDateStr);
        }
        #endregion SingleRestHotVegeStatis
        #endregion 餐厅的热销菜统计

        #region 单个餐厅用户订单统计

        #region SingleUserOrderStatis
        /// <summary>
        /// 单个餐厅订单统计
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable SingleUserOrderStatis(string restid, DateTime StartDateStr, DateTime EndDateStr, string orderstate, string username)
        {
            // restid and orderstate are parsed, and username stays text and goes last.
            return dal.SingleUserOrderStatis(int.Parse(restid), StartDateStr, EndDateStr, int.Parse(orderstate), username);
        }
        #endregion SingleUserOrderStatis

        #region SingleUserOrderStatisInfo
        /// <summary>
        /// 单个餐厅用户订单统计
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable SingleUserOrderStatisInfo(string restid, string orderstate, string username, DateTime StartDateStr, DateTime EndDateStr)
        {
            // Argument order differs from SingleUserOrderStatis: here restid, orderstate and
            // username come before the two dates, following this method's own parameter order.
            return dal.SingleUserOrderStatisInfo(int.Parse(restid), int.Parse(orderstate), username, StartDateStr, EndDateStr);
        }
        #endregion SingleUserOrderStatisInfo
        #endregion 单个餐厅用户订单统计

        #region 单天各时间段订单量统计

        #region OrdersTimeDistrStatis
        /// <summary>
        /// 单天各时间段订单量统计
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable OrdersTimeDistrStatis(string ProvinceId, string CityId,string RegionId, string ZoneId, DateTime StartDateStr,DateTime EndDateStr)
        {
            // The four region ids are parsed, then the date window follows.
            return dal.OrdersTimeDistrStatis(int.Parse(ProvinceId), int.Parse(CityId), int.Parse(RegionId), int.Parse(ZoneId), StartDateStr, EndDateStr);
        }
        #endregion OrdersTimeDistrStatis

        #endregion 单天各时间段订单量统计

        #region 单个联盟订单统计

        #region SingleUnionOrdersStatis
        /// <summary>
        /// 单个联盟订单统计
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable SingleUnionOrdersStatis(string ProvinceId, string CityId, string RegionId, string ZoneId, string AreaId,DateTime StartDateStr, DateTime EndDateStr)
        {
            // Five location ids, including AreaId, are parsed before the dates.
            return dal.SingleUnionOrdersStatis(int.Parse(ProvinceId), int.Parse(CityId), int.Parse(RegionId), int.Parse(ZoneId), int.Parse(AreaId), StartDateStr, EndDateStr);
        }
        #endregion SingleUnionOrdersStatis

        #region SingleUnionOrdersStatisInfo
        /// <summary>
        /// 单个联盟订单统计Info
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable SingleUnionOrdersStatisInfo(string ProvinceId, string CityId, string RegionId, string ZoneId, string AreaId, DateTime StartDateStr, DateTime EndDateStr,string Sign)
        {
            // Sign is parsed and appended after the dates to the list of SingleUnionOrdersStatis.
            return dal.SingleUnionOrdersStatisInfo(int.Parse(ProvinceId), int.Parse(CityId), int.Parse(RegionId), int.Parse(ZoneId), int.Parse(AreaId), StartDateStr, EndDateStr, int.Parse(Sign));
        }
        #endregion SingleUnionOrdersStatisInfo

        #endregion 单个联盟订单统计

        #region 积分兑换量统计

        #region IntegralExchangeReportStatis
        /// <summary>
        /// 积分兑换量统计
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable IntegralExchangeReportStatis(DateTime StartDate, DateTime EndDate)
        {
            // Only the date window; the three integral exchange reports share this signature.
            return dal.IntegralExchangeReportStatis(StartDate, EndDate);
        }
        #endregion IntegralExchangeReportStatis

        #region IntegralExchangeDetailReportStatis
        /// <summary>
        /// 积分兑换量统计
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable IntegralExchangeDetailReportStatis(DateTime StartDate, DateTime EndDate)
        {
            // Same inputs as IntegralExchangeReportStatis, sent to the detail query.
            return dal.IntegralExchangeDetailReportStatis(StartDate, EndDate);
        }
        #endregion IntegralExchangeDetailReportStatis

        #region IntegralExchangeQuantityReportStatis
        /// <summary>
        /// 积分兑换量统计
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable IntegralExchangeQuantityReportStatis(DateTime StartDate,DateTime EndDate)
        {
            // Same inputs again, sent to the quantity query.
            return dal.IntegralExchangeQuantityReportStatis(StartDate,EndDate);
        }
        #endregion IntegralExchangeQuantityReportStatis

        #endregion 积分兑换量统计

        #region 统计后台首页排行报表

        #region RestOrderMoneyCountRankStatis
        /// <summary>
        /// 统计后台首页排行报表
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable RestOrderMoneyCountRankStatis(int Sign)
        {
            // Sign is already an int and passes unchanged; the two ranking reports below take the
            // same single argument.
            return dal.RestOrderMoneyCountRankStatis(Sign);
        }
        #endregion RestOrderMoneyCountRankStatis

        #region UsersOrderMoneyRankStatis
        /// <summary>
        /// 统计后台首页排行报表
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable UsersOrderMoneyRankStatis(int Sign)
        {
            // Same single int argument as RestOrderMoneyCountRankStatis.
            return dal.UsersOrderMoneyRankStatis(Sign);
        }
        #endregion UsersOrderMoneyRankStatis

        #region UserIntegralRankStatis
        /// <summary>
        /// 统计后台首页排行报表
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable UserIntegralRankStatis(int Sign)
        {
            // Same single int argument, forwarded unchanged.
            return dal.UserIntegralRankStatis(Sign);
        }
        #endregion UserIntegralRankStatis

        #endregion 统计后台首页排行报表


        #region OrdersZoneDistrStatis
        /// <summary>
        /// 各商圈的订单情况统计
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable OrdersZoneDistrStatis(int Sign)
        {
            // Sign passes unchanged with no range check.
            return dal.OrdersZoneDistrStatis(Sign);
        }
        #endregion OrdersZoneDistrStatis

        #region OrdersBuildingDistrStatis
        /// <summary>
        /// 各楼宇的订单情况统计
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable OrdersBuildingDistrStatis(int Sign)
        {
            // Same single Sign argument as OrdersZoneDistrStatis.
            return dal.OrdersBuildingDistrStatis(Sign);
        }
        #endregion OrdersBuildingDistrStatis


        #region 监控列表统计

        #region RegUserMonitorStatis
        /// <summary>
        /// 新增注册用最近7，30天统计
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable RegUserMonitorStatis()
        {
            // No arguments are passed, so the caller does not choose the time window.
            return dal.RegUserMonitorStatis();
        }
        #endregion RegUserMonitorStatis

        #region OrderMonitorStatis
        /// <summary>
        /// 活跃用户订单最近7，30天统计
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable OrderMonitorStatis(int Sign)
        {
            // Sign is the only input, unlike the other monitor reports here, which take none.
            return dal.OrderMonitorStatis(Sign);
        }
        #endregion OrderMonitorStatis

        #region RestCountMonitorStatis
        /// <summary>
        /// 新增餐厅最近7，30天统计
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable RestCountMonitorStatis()
        {
            // No arguments; the result comes straight from the data layer.
            return dal.RestCountMonitorStatis();
        }
        #endregion RestCountMonitorStatis

        #region BuildingCountMonitorStatis
        /// <summary>
        /// 开通楼宇最近7，30天统计
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable BuildingCountMonitorStatis()
        {
            // No arguments; the result comes straight from the data layer.
            return dal.BuildingCountMonitorStatis();
        }
        #endregion BuildingCountMonitorStatis

        #region UserActiveMonitorStatis
        /// <summary>
        /// 活跃用户最近7，30天统计
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable UserActiveMonitorStatis()
        {
            // No arguments; the result comes straight from the data layer.
            return dal.UserActiveMonitorStatis();
        }
        #endregion UserActiveMonitorStatis

        #region GiftMonitorStatis
        /// <summary>
        /// 最近三天积分礼品换购的统计
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable GiftMonitorStatis()
        {
            // No arguments; the caller does not choose the period.
            return dal.GiftMonitorStatis();
        }
        #endregion GiftMonitorStatis

        #region GiftMonitorInfoStatis
        /// <summary>
        /// 积分礼品换购记录的统计
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable GiftMonitorInfoStatis()
        {
            // No arguments, the same as GiftMonitorStatis, but sent to the record query.
            return dal.GiftMonitorInfoStatis();
        }
        #endregion GiftMonitorInfoStatis

        #region IntegralMonitorStatis
        /// <summary>
        /// 最近三天用户积分的统计
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable IntegralMonitorStatis()
        {
            // No arguments; the caller does not choose the period.
            return dal.IntegralMonitorStatis();
        }
        #endregion IntegralMonitorStatis
        #endregion 监控列表统计

        #region 基于周的订单统计

        #region OrdersBasisWeekStatis
        /// <summary>
        /// 基于周的订单统计
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable OrdersBasisWeekStatis(string ProvinceID, string CityID, string RegionID, string ZoneID, string AreaID, DateTime StartDate, DateTime EndDate,int orderState)
        {
            // AreaID is parsed along with the four region ids, while orderState already arrives as
            // int.
            return dal.OrdersBasisWeekStatis(int.Parse(ProvinceID), int.Parse(CityID), int.Parse(RegionID), int.Parse(ZoneID), int.Parse(AreaID), StartDate, EndDate,orderState);
        }
        #endregion OrdersBasisWeekStatis
        #endregion 基于周的订单统计
           
        #region 基于年的订单统计

        #region OrdersBasisYearStatis
        /// <summary>
        /// 基于年的订单统计
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable OrdersBasisYearStatis(string ProvinceID, string CityID, string RegionID, string ZoneID, string AreaID, DateTime StartDate, DateTime EndDate, string orderState)
        {
            // orderState is passed as text without parsing, unlike the week report, which takes an
            // int.
            return dal.OrdersBasisYearStatis(int.Parse(ProvinceID), int.Parse(CityID), int.Parse(RegionID), int.Parse(ZoneID), int.Parse(AreaID), StartDate, EndDate, orderState);
        }
        #endregion OrdersBasisYearStatis
        #endregion 基于年的订单统计

        #region 各个时间段的订单发出情况的统计

        #region IssuedOrdersTimeStatis
        /// <summary>
        /// 各个时间段的订单发出情况的统计
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable IssuedOrdersTimeStatis(string ProvinceId,string CityId,string RegionId 
            ,string ZoneId,DateTime StartDateStr,DateTime EndDateStr,int state)
        {
            // state arrives as int and passes unchanged; only the four region ids are parsed.
            return dal.IssuedOrdersTimeStatis(int.Parse(ProvinceId), int.Parse(CityId), int.Parse(RegionId), int.Parse(ZoneId), StartDateStr, EndDateStr, state);
        }
        #endregion IssuedOrdersTimeStatis

        #region SendOrdersTimeStatis

        /// <summary>
        /// 各个时间段的订单发出情况的统计
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable SendOrdersTimeStatis(string ProvinceId, string CityId, string RegionId
            , string ZoneId, DateTime StartDateStr, DateTime EndDateStr,int state)
        {
            // Same inputs as IssuedOrdersTimeStatis, sent to the send-time query.
            return dal.SendOrdersTimeStatis(int.Parse(ProvinceId), int.Parse(CityId), int.Parse(RegionId), int.Parse(ZoneId), StartDateStr, EndDateStr, state);
        }
        #endregion SendOrdersTimeStatis

        #endregion 各个时间段的订单发出情况的统计

        #region UserSingleAmountStatis
        /// <summary>
        /// 用户消费统计
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable UserSingleAmountStatis(DateTime StartDate, DateTime EndDate)
        {
            // Only the date window is passed.
            return dal.UserSingleAmountStatis(StartDate, EndDate);
        }
        #endregion UserSingleAmountStatis
    }
}
