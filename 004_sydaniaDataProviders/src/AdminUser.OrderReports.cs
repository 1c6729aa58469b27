/*
 * Runs the admin reporting queries for AdminUser. Each report method registers its arguments on dp
 * under @-prefixed names, runs a named stored procedure through dp.execSPGetDataTable, and returns
 * the resulting DataTable. Every report method except DisplayOrdersDeductsInfo checks the row
 * count. When it is zero, the method returns the table GetNullRecord builds from a fixed list of
 * column names: a FROM-less select of empty strings. The remaining members pass raw SQL through,
 * map the map-ranking procedure's rows into RestMapTopInfo objects, or run procedures whose result
 * comes back as an int or nothing. All members share dp, and in each method every addParamenters
 * call comes before the call that runs the procedure.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Data;
using sydania.IDAL;
namespace sydania.DataProviders
{
    public partial class AdminUser : sydania.IDAL.admin.IAdminUser
    {
        #region "超签签到报表"
        /// <summary>
        /// Sends the user name string and the date range to sp_SingleSignsDeductsReportStatis. On
        /// an empty result the caller gets a two-column placeholder with restname and Deducts
        /// instead.
        /// </summary>
        public DataTable SingleSignsDeductsReportStatis(string SignsUserName,DateTime StartDate,DateTime EndDate)
        {
            string sp = "sp_SingleSignsDeductsReportStatis";
            dp.addParamenters("@SignsUserName", SignsUserName);
            dp.addParamenters("@StartDate", StartDate);
            dp.addParamenters("@EndDate", EndDate);
            DataTable dr = dp.execSPGetDataTable(sp);
            // A zero-row result is not returned as is. GetNullRecord's select of empty strings
            // takes its place, so the caller still gets a table carrying the column names listed
            // below.
            if (dr.Rows.Count == 0)
            {
                string[] Column;
                Column = new string[2] { "restname", "Deducts" };
                return GetNullRecord(Column);
            }
            else
            {
                return dr;
            }
        }
        #endregion
        #region "所有订单扣单统计"
        /// <summary>
        /// The region filter goes as four integer ids (province, city, region, zone) plus the date
        /// range. The empty-result placeholder has five columns, from name to TotalDeduct.
        /// </summary>
        public DataTable AllOrdersDeductsReportStatis(int ProvinceID, int CityID, int RegionID, int ZoneID, DateTime StartDate, DateTime EndDate)
        {
            string sp = "sp_AllOrdersDeductsReportStatis";
            dp.addParamenters("@ProvinceID", ProvinceID);
            dp.addParamenters("@CityID", CityID);
            dp.addParamenters("@RegionID", RegionID);
            dp.addParamenters("@ZoneID", ZoneID);
            dp.addParamenters("@StartDate", StartDate);
            dp.addParamenters("@EndDate", EndDate);
            DataTable dr = dp.execSPGetDataTable(sp);
            // Same zero-row substitution as the other report methods, using the five aggregate
            // column names that follow.
            if (dr.Rows.Count == 0)
            {
                string[] Column;
                Column = new string[5] { "name", "TotalRestCount", "TotalOrderCount", "TotalMoney", "TotalDeduct" };
                return GetNullRecord(Column);
            }
            else
            {
                return dr;
            }
        }
        #endregion
        #region "签到订单扣单统计"
        public DataTable SingleOrdersDeductsReportStatis(string SignsUser, DateTime StartDate, DateTime EndDate)
        {
            string sp = "sp_SingleOrdersDeductsReportStatis";
            dp.addParamenters("@SignsUser", SignsUser);
            dp.addParamenters("@StartDate", StartDate);
            dp.addParamenters("@EndDate", EndDate);
            DataTable dr = dp.execSPGetDataTable(sp);
            if (dr.Rows.Count == 0)
            {
                string[] Column;
                Column = new string[5] { "restid", "restname", "ordercount", "ordermoney", "orderdeduct" };
                return GetNullRecord(Column);
            }
            else
            {
                return dr;
            }
        }
        #endregion
        #region "订单扣单明细显示"
        public DataTable DisplayOrdersDeductsInfo(int RestId, DateTime StartTime, DateTime EndTime, string UserName)
        {
            string sp = "sp_DisplayOrdersDeductsInfo";
            dp.addParamenters("@RestId", RestId);
            dp.addParamenters("@StartTime", StartTime);
            dp.addParamenters("@EndTime", EndTime);
            dp.addParamenters("@UserName", UserName);
            DataTable dr = dp.execSPGetDataTable(sp);
            return dr;
        }
        #endregion
        /// <summary>
        /// Builds a FROM-less select that aliases an empty string literal to each given name, then
        /// runs it through dp.getTableResult. For { "restname", "Deducts" } the loop produces
        /// "select    '' as restname,   '' as Deducts, ": two spaces after select, two more before
        /// each item, and a comma plus space after each. Names are pasted into the SQL text
        /// unquoted, so each must be usable as a bare alias. The callers in this file pass fixed
        /// literal arrays.
        /// </summary>
        public DataTable GetNullRecord(string[] ColumnArr)
        {
            string sql = "select  ";
            for (int i = 0; i < ColumnArr.Length; i++)
            {
                // Every item ends with ", ", so after the loop the text always ends in a comma and
                // a space that the next two steps strip.
                sql = sql + "  '' as " + ColumnArr[i] + ", ";
            }
            // Trim removes the trailing space so that the last character is the final comma.
            // Without it, Substring would cut only the space and leave the comma in the select
            // list.
            sql = sql.Trim();
            // Dropping the last character turns the example into "select    '' as restname,   ''
            // as Deducts", a single row of two empty-string columns.
            sql = sql.Substring(0, sql.Length - 1);
            return dp.getTableResult(sql);
        }
        /// <summary>
        /// Hands the caller's SQL text unchanged to dp.getDataSetResult and returns its DataSet. No
        /// parameters are added here.
        /// </summary>
        public DataSet ExecSqlRetDS(string sql)
        {
            return dp.getDataSetResult(sql);
        }
        /// <summary>
        /// Same pass-through as ExecSqlRetDS, returning whatever bool dp.ExeSql gives for the
        /// statement text.
        /// </summary>
        public bool ExecSqlRetBool(string sql)
        {
            return dp.ExeSql(sql);
        }
        #region "新订单按时间统计"
        /// <summary>
        /// Beyond the four region ids and the date range, three more integers go to the procedure:
        /// datetype, ordertype and orderstate. An empty result becomes a dateStr, OrderCount and
        /// OrderMoney placeholder.
        /// </summary>
        public DataTable OrdersBasisDateStatis(int ProvinceID, int CityID, int RegionID, int ZoneID, DateTime StartDate, DateTime EndDate, int datetype, int ordertype, int orderstate)
        {
            string sp = "sp_OrdersBasisDateStatis";
            dp.addParamenters("@ProvinceID", ProvinceID);
            dp.addParamenters("@CityID", CityID);
            dp.addParamenters("@RegionID", RegionID);
            dp.addParamenters("@ZoneID", ZoneID);
            dp.addParamenters("@StartDate", StartDate);
            dp.addParamenters("@EndDate", EndDate);
            dp.addParamenters("@datetype", datetype);
            dp.addParamenters("@ordertype", ordertype);
            dp.addParamenters("@orderstate", orderstate);
            DataTable dr = dp.execSPGetDataTable(sp);
            if (dr.Rows.Count == 0)
            {
                string[] Column;
                Column = new string[3] { "dateStr", "OrderCount", "OrderMoney" };
                return GetNullRecord(Column);
            }
            else
            {
                return dr;
            }
        }
        #endregion
        #region "更新周月新订单数"
        /// <summary>
        /// Runs sp_UpdateWeekMonthNewOrder with the single Sign value through dp.execSP. It returns
        /// nothing, so the caller gets no row count or status from this call.
        /// </summary>
        public void UpdateWeekMonthNewOrder(int Sign)
        {
            string sp = "sp_UpdateWeekMonthNewOrder";
            dp.addParamenters("@Sign", Sign);
            dp.execSP(sp);
        }
        #endregion
        #region "新订单按时间统计具体信息"
        /// <summary>
        /// Takes the same filters as OrdersBasisDateStatis minus datetype and calls the Info
        /// procedure instead. Its six-column placeholder begins with orderid and ends with
        /// date_time.
        /// </summary>
        public DataTable OrdersBasisDateStatisInfo(int ProvinceID, int CityID, int RegionID, int ZoneID, DateTime StartDate, DateTime EndDate, int ordertype, int orderstate)
        {
            string sp = "sp_OrdersBasisDateStatisInfo";
            dp.addParamenters("@ProvinceID", ProvinceID);
            dp.addParamenters("@CityID", CityID);
            dp.addParamenters("@RegionID", RegionID);
            dp.addParamenters("@ZoneID", ZoneID);
            dp.addParamenters("@StartDate", StartDate);
            dp.addParamenters("@EndDate", EndDate);
            dp.addParamenters("@ordertype", ordertype);
            dp.addParamenters("@orderstate", orderstate);
            DataTable dr = dp.execSPGetDataTable(sp);
            if (dr.Rows.Count == 0)
            {
                string[] Column;
                Column = new string[6] { "orderid", "restname", "ordertype", "orderContent", "total", "date_time" };
                return GetNullRecord(Column);
            }
            else
            {
                return dr;
            }
        }
        #endregion
        #region "新订单分地区统计"
        /// <summary>
        /// Sign sits between the region ids and the dates, followed by ordertype and orderstate. An
        /// empty result is replaced by a Name, OrderCount and OrderMoney placeholder.
        /// </summary>
        public DataTable OrdersGeograpDistrStatis(int ProvinceID, int CityID, int RegionID, int ZoneID, int Sign, DateTime StartDate, DateTime EndDate, int ordertype, int orderstate)
        {
            string sp = "sp_OrdersGeograpDistrStatis";
            dp.addParamenters("@ProvinceID", ProvinceID);
            dp.addParamenters("@CityID", CityID);
            dp.addParamenters("@RegionID", RegionID);
            dp.addParamenters("@ZoneID", ZoneID);
            dp.addParamenters("@Sign", Sign);
            dp.addParamenters("@StartDate", StartDate);
            dp.addParamenters("@EndDate", EndDate);
            dp.addParamenters("@ordertype", ordertype);
            dp.addParamenters("@orderstate", orderstate);
            DataTable dr = dp.execSPGetDataTable(sp);
            if (dr.Rows.Count == 0)
            {
                string[] Column;
                Column = new string[3] { "Name", "OrderCount", "OrderMoney" };
                return GetNullRecord(Column);
            }
            else
            {
                return dr;
            }
        }
        #endregion
        #region "用户注册按时间统计"
        /// <summary>
        /// Only the date range and Sign reach the procedure; there is no region filter. An empty
        /// result becomes a two-column datestr and registration placeholder.
        /// </summary>
        public DataTable UserRegContrastStatis(DateTime StartDate, DateTime EndDate, int Sign)
        {
            string sp = "sp_UserRegContrastStatis";
            dp.addParamenters("@StartDate", StartDate);
            dp.addParamenters("@EndDate", EndDate);
            dp.addParamenters("@Sign", Sign);
            DataTable dr = dp.execSPGetDataTable(sp);
            if (dr.Rows.Count == 0)
            {
                string[] Column;
                Column = new string[2] { "datestr", "registration" };
                return GetNullRecord(Column);
            }
            else
            {
                return dr;
            }
        }
        #endregion
        #region "用户注册统计具体信息"
        /// <summary>
        /// Takes just the date range. On zero rows it returns a placeholder with email, nickname
        /// and regtime columns.
        /// </summary>
        public DataTable RegContrastStatisInfo(DateTime StartDate, DateTime EndDate)
        {
            string sp = "sp_RegContrastStatisInfo";
            dp.addParamenters("@StartDate", StartDate);
            dp.addParamenters("@EndDate", EndDate);
            DataTable dr = dp.execSPGetDataTable(sp);
            if (dr.Rows.Count == 0)
            {
                string[] Column;
                Column = new string[3] { "email", "nickname", "regtime" };
                return GetNullRecord(Column);
            }
            else
            {
                return dr;
            }
        }
        #endregion
        #region "用户活跃度统计"
        /// <summary>
        /// Sends the four region ids and the date range. An empty result becomes a four-column
        /// placeholder of userid, username, nickname and SumMoney.
        /// </summary>
        public DataTable UserActivedegreesStatis(int ProvinceID, int CityID, int RegionID, int ZoneID, DateTime StartDate, DateTime EndDate)
        {
            string sp = "sp_UserActivedegreesStatis";
            dp.addParamenters("@ProvinceID", ProvinceID);
            dp.addParamenters("@CityID", CityID);
            dp.addParamenters("@RegionID", RegionID);
            dp.addParamenters("@ZoneID", ZoneID);
            dp.addParamenters("@StartDate", StartDate);
            dp.addParamenters("@EndDate", EndDate);
            DataTable dr = dp.execSPGetDataTable(sp);
            if (dr.Rows.Count == 0)
            {
                string[] Column;
                Column = new string[4] { "userid", "username", "nickname", "SumMoney" };
                return GetNullRecord(Column);
            }
            else
            {
                return dr;
            }
        }
        #endregion
        #region "用户活跃度统计具体信息"
        /// <summary>
        /// Same filters as UserActivedegreesStatis plus an integer UserId, sent last. The
        /// placeholder swaps userid and SumMoney for ordertime and orderMoney.
        /// </summary>
        public DataTable UserActivedegreesStatisInfo(int ProvinceID, int CityID, int RegionID, int ZoneID, DateTime StartDate, DateTime EndDate, int UserId)
        {
            string sp = "sp_UserActivedegreesStatisInfo";
            dp.addParamenters("@ProvinceID", ProvinceID);
            dp.addParamenters("@CityID", CityID);
            dp.addParamenters("@RegionID", RegionID);
            dp.addParamenters("@ZoneID", ZoneID);
            dp.addParamenters("@StartDate", StartDate);
            dp.addParamenters("@EndDate", EndDate);
            dp.addParamenters("@UserId", UserId);
            DataTable dr = dp.execSPGetDataTable(sp);
            if (dr.Rows.Count == 0)
            {
                string[] Column;
                Column = new string[4] { "ordertime", "username", "nickname", "orderMoney" };
                return GetNullRecord(Column);
            }
            else
            {
                return dr;
            }
        }
        #endregion
        #region "新用户订单量统计"
        /// <summary>
        /// Filters by province and city only, without RegionID or ZoneID, plus the dates and
        /// Ordertype. The placeholder has five columns, from userid to summoney.
        /// </summary>
        public DataTable UsersOrderVolumeStatis(int ProvinceID, int CityID, DateTime StartDate, DateTime EndDate, int Ordertype)
        {
            string sp = "sp_UsersOrderVolumeStatis";
            dp.addParamenters("@ProvinceID", ProvinceID);
            dp.addParamenters("@CityID", CityID);
            dp.addParamenters("@StartDate", StartDate);
            dp.addParamenters("@EndDate", EndDate);
            dp.addParamenters("@Ordertype", Ordertype);
            DataTable dr = dp.execSPGetDataTable(sp);
            if (dr.Rows.Count == 0)
            {
                string[] Column;
                Column = new string[5] { "userid", "username", "nickname", "ordercount", "summoney" };
                return GetNullRecord(Column);
            }
            else
            {
                return dr;
            }
        }
        #endregion
        #region "新用户订单量统计具体信息"
        /// <summary>
        /// Adds UserId after the same five arguments as UsersOrderVolumeStatis. Zero rows give an
        /// orderid, userid, ordertime and orderMoney placeholder.
        /// </summary>
        public DataTable UsersOrderVolumeStatisInfo(int ProvinceID, int CityID, DateTime StartDate, DateTime EndDate, int Ordertype, int UserId)
        {
            string sp = "sp_UsersOrderVolumeStatisInfo";
            dp.addParamenters("@ProvinceID", ProvinceID);
            dp.addParamenters("@CityID", CityID);
            dp.addParamenters("@StartDate", StartDate);
            dp.addParamenters("@EndDate", EndDate);
            dp.addParamenters("@Ordertype", Ordertype);
            dp.addParamenters("@UserId", UserId);
            DataTable dr = dp.execSPGetDataTable(sp);
            if (dr.Rows.Count == 0)
            {
                string[] Column;
                Column = new string[4] { "orderid", "userid", "ordertime", "orderMoney" };
                return GetNullRecord(Column);
            }
            else
            {
                return dr;
            }
        }
        #endregion
        #region "用户订单统计"
        public DataTable UserOrderStatis(DateTime StartDate, DateTime EndDate, int ordertype, string UserName)
        {
            string sp = "sp_UserOrderStatis";
            dp.addParamenters("@StartDate", StartDate);
            dp.addParamenters("@EndDate", EndDate);
            dp.addParamenters("@ordertype", ordertype);
            dp.addParamenters("@UserName", UserName);
            DataTable dr = dp.execSPGetDataTable(sp);
            if (dr.Rows.Count == 0)
            {
                string[] Column;
                Column = new string[4] { "UserID", "UserName", "OrderMoney", "OrderCount" };
                return GetNullRecord(Column);
            }
            else
            {
                return dr;
            }
        }
        #endregion
        #region "用户订单统计具体信息"
        /// <summary>
        /// Sends the dates, ordertype and integer UserID. The five-column placeholder runs from
        /// UserName to restname.
        /// </summary>
        public DataTable UserOrderStatisInfo(DateTime StartDate, DateTime EndDate, int ordertype, int UserID)
        {
            string sp = "sp_UserOrderStatisInfo";
            dp.addParamenters("@StartDate", StartDate);
            dp.addParamenters("@EndDate", EndDate);
            dp.addParamenters("@ordertype", ordertype);
            dp.addParamenters("@UserID", UserID);
            DataTable dr = dp.execSPGetDataTable(sp);
            if (dr.Rows.Count == 0)
            {
                string[] Column;
                Column = new string[5] { "UserName", "orderid", "ordertime", "orderMoney", "restname" };
                return GetNullRecord(Column);
            }
            else
            {
                return dr;
            }
        }
        #endregion
        #region "长评总数按时间统计"
        /// <summary>
        /// Sends the date range and the integer resttype. An empty result becomes a restid,
        /// restname and CommentsCount placeholder.
        /// </summary>
        public DataTable RestCommentBasisDateStatis(DateTime StartDate, DateTime EndDate, int resttype)
        {
            string sp = "sp_RestCommentBasisDateStatis";
            dp.addParamenters("@StartDate", StartDate);
            dp.addParamenters("@EndDate", EndDate);
            dp.addParamenters("@resttype", resttype);
            DataTable dr = dp.execSPGetDataTable(sp);
            if (dr.Rows.Count == 0)
            {
                string[] Column;
                Column = new string[3] { "restid", "restname", "CommentsCount" };
                return GetNullRecord(Column);
            }
            else
            {
                return dr;
            }
        }
        #endregion
        #region "长评总数按时间统计具体信息"
        /// <summary>
        /// Same three arguments as RestCommentBasisDateStatis plus restid, sent last. The
        /// placeholder has five columns, from CommentsId to CommentsContent.
        /// </summary>
        public DataTable RestCommentBasisDateStatisInfo(DateTime StartDate, DateTime EndDate, int resttype, int restid)
        {
            string sp = "sp_RestCommentBasisDateStatisInfo";
            dp.addParamenters("@StartDate", StartDate);
            dp.addParamenters("@EndDate", EndDate);
            dp.addParamenters("@resttype", resttype);
            dp.addParamenters("@restid", restid);
            DataTable dr = dp.execSPGetDataTable(sp);
            if (dr.Rows.Count == 0)
            {
                string[] Column;
                Column = new string[5] { "CommentsId", "restname", "userName", "CommentsDate", "CommentsContent" };
                return GetNullRecord(Column);
            }
            else
            {
                return dr;
            }
        }
        #endregion
        #region "新增餐厅按月统计"
        /// <summary>
        /// Takes only the date range. The placeholder on zero rows is dateStr, RestCount and
        /// unionRestCount.
        /// </summary>
        public DataTable NewAddRestBasisMonthStatis(DateTime StartDate, DateTime EndDate)
        {
            string sp = "sp_NewAddRestBasisMonthStatis";
            dp.addParamenters("@StartDate", StartDate);
            dp.addParamenters("@EndDate", EndDate);
            DataTable dr = dp.execSPGetDataTable(sp);
            if (dr.Rows.Count == 0)
            {
                string[] Column;
                Column = new string[3] { "dateStr", "RestCount", "unionRestCount" };
                return GetNullRecord(Column);
            }
            else
            {
                return dr;
            }
        }
        #endregion
        #region "新增餐厅按月统计具体信息"
        /// <summary>
        /// Same two arguments as NewAddRestBasisMonthStatis. It differs only in the procedure name
        /// and in the placeholder columns restname, resttype and addtime.
        /// </summary>
        public DataTable NewAddRestBasisMonthStatisInfo(DateTime StartDate, DateTime EndDate)
        {
            string sp = "sp_NewAddRestBasisMonthStatisInfo";
            dp.addParamenters("@StartDate", StartDate);
            dp.addParamenters("@EndDate", EndDate);
            DataTable dr = dp.execSPGetDataTable(sp);
            if (dr.Rows.Count == 0)
            {
                string[] Column;
                Column = new string[3] { "restname", "resttype", "addtime" };
                return GetNullRecord(Column);
            }
            else
            {
                return dr;
            }
        }
        #endregion
        #region "订单餐厅数按地区统计"
        /// <summary>
        /// Sends province, city and region ids but no zone id, then the dates, resttype and
        /// GeograpSign. The four-column placeholder is id, Name, RestCount and TotalRestCount.
        /// </summary>
        public DataTable RestCountGeograpDistrStatis(int ProvinceID, int CityID, int RegionID, DateTime StartDate, DateTime EndDate, int resttype, int GeograpSign)
        {
            string sp = "sp_RestCountGeograpDistrStatis";
            dp.addParamenters("@ProvinceID", ProvinceID);
            dp.addParamenters("@CityID", CityID);
            dp.addParamenters("@RegionID", RegionID);
            dp.addParamenters("@StartDate", StartDate);
            dp.addParamenters("@EndDate", EndDate);
            dp.addParamenters("@resttype", resttype);
            dp.addParamenters("@GeograpSign", GeograpSign);
            DataTable dr = dp.execSPGetDataTable(sp);
            if (dr.Rows.Count == 0)
            {
                string[] Column;
                Column = new string[4] { "id", "Name", "RestCount", "TotalRestCount" };
                return GetNullRecord(Column);
            }
            else
            {
                return dr;
            }
        }
        #endregion
        #region "订单餐厅数按地区统计具体信息"
        /// <summary>
        /// Same arguments as RestCountGeograpDistrStatis with GeograpId added just before
        /// GeograpSign. An empty result gives a restname and addtime placeholder.
        /// </summary>
        public DataTable RestCountGeograpDistrStatisInfo(int ProvinceID, int CityID, int RegionID, DateTime StartDate, DateTime EndDate, int resttype, int GeograpId, int GeograpSign)
        {
            string sp = "sp_RestCountGeograpDistrStatisInfo";
            dp.addParamenters("@ProvinceID", ProvinceID);
            dp.addParamenters("@CityID", CityID);
            dp.addParamenters("@RegionID", RegionID);
            dp.addParamenters("@StartDate", StartDate);
            dp.addParamenters("@EndDate", EndDate);
            dp.addParamenters("@resttype", resttype);
            dp.addParamenters("@GeograpId", GeograpId);
            dp.addParamenters("@GeograpSign", GeograpSign);
            DataTable dr = dp.execSPGetDataTable(sp);
            if (dr.Rows.Count == 0)
            {
                string[] Column;
                Column = new string[2] { "restname", "addtime" };
                return GetNullRecord(Column);
            }
            else
            {
                return dr;
            }
        }
        #endregion
        #region "餐厅增长统计"
        /// <summary>
        /// Sends the four region ids, the date range and resttype. Zero rows become a datestr and
        /// RestCount placeholder.
        /// </summary>
        public DataTable RestCountGrowthStatis(int ProvinceID, int CityID, int RegionID, int ZoneID, DateTime StartDate, DateTime EndDate, int resttype)
        {
            string sp = "sp_RestCountGrowthStatis";
            dp.addParamenters("@ProvinceID", ProvinceID);
            dp.addParamenters("@CityID", CityID);
            dp.addParamenters("@RegionID", RegionID);
            dp.addParamenters("@ZoneID", ZoneID);
            dp.addParamenters("@StartDate", StartDate);
            dp.addParamenters("@EndDate", EndDate);
            dp.addParamenters("@resttype", resttype);
            DataTable dr = dp.execSPGetDataTable(sp);
            if (dr.Rows.Count == 0)
            {
                string[] Column;
                Column = new string[2] { "datestr", "RestCount" };
                return GetNullRecord(Column);
            }
            else
            {
                return dr;
            }
        }
        #endregion
        #region "餐厅增长统计具体信息"
        /// <summary>
        /// Takes exactly the same seven arguments as RestCountGrowthStatis. It differs only in the
        /// procedure name and in the placeholder, which is restname and addtime rather than datestr
        /// and RestCount.
        /// </summary>
        public DataTable RestCountGrowthStatisInfo(int ProvinceID, int CityID, int RegionID, int ZoneID, DateTime StartDate, DateTime EndDate, int resttype)
        {
            string sp = "sp_RestCountGrowthStatisInfo";
            dp.addParamenters("@ProvinceID", ProvinceID);
            dp.addParamenters("@CityID", CityID);
            dp.addParamenters("@RegionID", RegionID);
            dp.addParamenters("@ZoneID", ZoneID);
            dp.addParamenters("@StartDate", StartDate);
            dp.addParamenters("@EndDate", EndDate);
            dp.addParamenters("@resttype", resttype);
            DataTable dr = dp.execSPGetDataTable(sp);
            if (dr.Rows.Count == 0)
            {
                string[] Column;
                Column = new string[2] { "restname", "addtime" };
                return GetNullRecord(Column);
            }
            else
            {
                return dr;
            }
        }
        #endregion
        #region "餐厅订单排行榜统计"
        /// <summary>
        /// Sends only the date range and orderstate. The placeholder has restid, restname,
        /// OrderMoney and OrderCount.
        /// </summary>
        public DataTable RestOrderRankStatis(DateTime StartDate, DateTime EndDate, int orderstate)
        {
            string sp = "sp_RestOrderRankStatis";
            dp.addParamenters("@StartDate", StartDate);
            dp.addParamenters("@EndDate", EndDate);
            dp.addParamenters("@orderstate", orderstate);
            DataTable dr = dp.execSPGetDataTable(sp);
            if (dr.Rows.Count == 0)
            {
                string[] Column;
                Column = new string[4] { "restid", "restname", "OrderMoney", "OrderCount" };
                return GetNullRecord(Column);
            }
            else
            {
                return dr;
            }
        }
        #endregion
        #region "餐厅寄订单排行榜统计具体信息"
        /// <summary>
        /// Adds RestID to the arguments of RestOrderRankStatis. The five-column placeholder runs
        /// from restname to ordermoney.
        /// </summary>
        public DataTable RestOrderRankStatisInfo(DateTime StartDate, DateTime EndDate, int orderstate, int RestID)
        {
            string sp = "sp_RestOrderRankStatisInfo";
            dp.addParamenters("@StartDate", StartDate);
            dp.addParamenters("@EndDate", EndDate);
            dp.addParamenters("@orderstate", orderstate);
            dp.addParamenters("@RestID", RestID);
            DataTable dr = dp.execSPGetDataTable(sp);
            if (dr.Rows.Count == 0)
            {
                string[] Column;
                Column = new string[5] { "restname", "orderid", "ordertime", "orderstate", "ordermoney" };
                return GetNullRecord(Column);
            }
            else
            {
                return dr;
            }
        }
        #endregion
        #region "用户增长统计"
        /// <summary>
        /// Besides the four region ids, this method also sends AreaID, then the dates and usertype.
        /// Zero rows give a dateStr and UserCount placeholder.
        /// </summary>
        public DataTable UserGeograpDistrStatis(int ProvinceID, int CityID, int RegionID, int ZoneID, int AreaID, DateTime StartDate, DateTime EndDate, int usertype)
        {
            string sp = "sp_UserGeograpDistrStatis";
            dp.addParamenters("@ProvinceID", ProvinceID);
            dp.addParamenters("@CityID", CityID);
            dp.addParamenters("@RegionID", RegionID);
            dp.addParamenters("@ZoneID", ZoneID);
            dp.addParamenters("@AreaID", AreaID);
            dp.addParamenters("@StartDate", StartDate);
            dp.addParamenters("@EndDate", EndDate);
            dp.addParamenters("@usertype", usertype);
            DataTable dr = dp.execSPGetDataTable(sp);
            if (dr.Rows.Count == 0)
            {
                string[] Column;
                Column = new string[2] { "dateStr", "UserCount" };
                return GetNullRecord(Column);
            }
            else
            {
                return dr;
            }
        }
        #endregion
        #region "地区用户分布统计"
        /// <summary>
        /// Sends the four region ids, the dates, usertype and finally Sign. The placeholder mirrors
        /// RestCountGeograpDistrStatis with id, Name, UserCount and TotalUserCount.
        /// </summary>
        public DataTable UserCountGeograpDistrStatis(int ProvinceID, int CityID, int RegionID, int ZoneID, DateTime StartDate, DateTime EndDate, int usertype, int Sign)
        {
            string sp = "sp_UserCountGeograpDistrStatis";
            dp.addParamenters("@ProvinceID", ProvinceID);
            dp.addParamenters("@CityID", CityID);
            dp.addParamenters("@RegionID", RegionID);
            dp.addParamenters("@ZoneID", ZoneID);
            dp.addParamenters("@StartDate", StartDate);
            dp.addParamenters("@EndDate", EndDate);
            dp.addParamenters("@usertype", usertype);
            dp.addParamenters("@Sign", Sign);
            DataTable dr = dp.execSPGetDataTable(sp);
            if (dr.Rows.Count == 0)
            {
                string[] Column;
                Column = new string[4] { "id", "Name", "UserCount", "TotalUserCount" };
                return GetNullRecord(Column);
            }
            else
            {
                return dr;
            }
        }
        #endregion
        #region "地区用户分布统计具体信息"
        /// <summary>
        /// Same arguments as UserCountGeograpDistrStatis plus Id, sent last.
        /// </summary>
        public DataTable UserCountGeograpDistrStatisInfo(int ProvinceID, int CityID, int RegionID, int ZoneID, DateTime StartDate, DateTime EndDate, int usertype, int Sign, int Id)
        {
            string sp = "sp_UserCountGeograpDistrStatisInfo";
            dp.addParamenters("@ProvinceID", ProvinceID);
            dp.addParamenters("@CityID", CityID);
            dp.addParamenters("@RegionID", RegionID);
            dp.addParamenters("@ZoneID", ZoneID);
            dp.addParamenters("@StartDate", StartDate);
            dp.addParamenters("@EndDate", EndDate);
            dp.addParamenters("@usertype", usertype);
            dp.addParamenters("@Sign", Sign);
            dp.addParamenters("@Id", Id);
            DataTable dr = dp.execSPGetDataTable(sp);
            if (dr.Rows.Count == 0)
            {
                string[] Column;
                // With a one-element array, GetNullRecord builds "select    '' as username, " and
                // then cuts it to "select    '' as username", so the placeholder has a single
                // column.
                Column = new string[1] { "username" };
                return GetNullRecord(Column);
            }
            else
            {
                return dr;
            }
        }
        #endregion
        #region "用户领取餐厅具优惠券统计"
        /// <summary>
        /// The user filter goes as a name string after the date range. An empty result becomes a
        /// five-column placeholder from UserID to OrderCount.
        /// </summary>
        public DataTable UserOrderFoodStatis(DateTime StartDate, DateTime EndDate, string UserName)
        {
            string sp = "sp_UserOrderFoodStatis";
            dp.addParamenters("@StartDate", StartDate);
            dp.addParamenters("@EndDate", EndDate);
            dp.addParamenters("@UserName", UserName);
            DataTable dr = dp.execSPGetDataTable(sp);
            if (dr.Rows.Count == 0)
            {
                string[] Column;
                Column = new string[5] { "UserID", "RestID", "RestName", "OrderMoney", "OrderCount" };
                return GetNullRecord(Column);
            }
            else
            {
                return dr;
            }
        }
        #endregion
        #region "用户领取餐厅具优惠券统计具体信息"
        /// <summary>
        /// Takes integer userid and restid instead of a name. The placeholder runs from RestName to
        /// OrderMoney.
        /// </summary>
        public DataTable UserOrderFoodStatisInfo(DateTime StartDate, DateTime EndDate, int userid, int restid)
        {
            string sp = "sp_UserOrderFoodStatisInfo";
            dp.addParamenters("@StartDate", StartDate);
            dp.addParamenters("@EndDate", EndDate);
            dp.addParamenters("@userid", userid);
            dp.addParamenters("@restid", restid);
            DataTable dr = dp.execSPGetDataTable(sp);
            if (dr.Rows.Count == 0)
            {
                string[] Column;
                Column = new string[5] { "RestName", "UserName", "OrderID", "OrderDate", "OrderMoney" };
                return GetNullRecord(Column);
            }
            else
            {
                return dr;
            }
        }
        #endregion
        #region "单家注册餐厅订单统计"
        /// <summary>
        /// Sends restid first, then the date range, ordertype and uniontype. Zero rows give a
        /// datestr, OrderCount and OrderMoney placeholder.
        /// </summary>
        public DataTable SingleRestOrdersStatis(int restid, DateTime StartDate, DateTime EndDate, int ordertype, int uniontype)
        {
            string sp = "sp_SingleRestOrdersStatis";
            dp.addParamenters("@restid", restid);
            dp.addParamenters("@StartDate", StartDate);
            dp.addParamenters("@EndDate", EndDate);
            dp.addParamenters("@ordertype", ordertype);
            dp.addParamenters("@uniontype", uniontype);
            DataTable dr = dp.execSPGetDataTable(sp);
            if (dr.Rows.Count == 0)
            {
                string[] Column;
                Column = new string[3] { "datestr", "OrderCount", "OrderMoney" };
                return GetNullRecord(Column);
            }
            else
            {
                return dr;
            }
        }
        #endregion
        #region "联盟餐厅订单统计"
        /// <summary>
        /// Takes only the date range and uses the same three placeholder columns as
        /// SingleRestOrdersStatis.
        /// </summary>
        public DataTable UnionRestOrdersStatis(DateTime StartDate, DateTime EndDate)
        {
            string sp = "sp_UnionRestOrdersStatis";
            dp.addParamenters("@StartDate", StartDate);
            dp.addParamenters("@EndDate", EndDate);
            DataTable dr = dp.execSPGetDataTable(sp);
            if (dr.Rows.Count == 0)
            {
                string[] Column;
                Column = new string[3] { "datestr", "OrderCount", "OrderMoney" };
                return GetNullRecord(Column);
            }
            else
            {
                return dr;
            }
        }
        #endregion
        #region "获取地图餐厅列表"
        public IList<Model.RestMapTopInfo> RestMapTopSelect(int RestID)
        {
            try
            {
                IList<Model.RestMapTopInfo> RMTIList = new List<Model.RestMapTopInfo>();
                string sp = "sp_RestMapTopSelect";
                dp.addParamenters("@restID", RestID);
                DataTable DT_Rest = dp.execSPGetDataTable(sp);

                // The null check guards only the loop and Dispose; the list created above is
                // returned either way.
                if (DT_Rest != null)
                {
                    for (int i = 0; i < DT_Rest.Rows.Count; i++)
                    {
                        Model.RestMapTopInfo RMTI = new Model.RestMapTopInfo();
                        // int.Parse runs on the cell's ToString. A non-numeric cell, including
                        // DBNull whose ToString is empty, throws FormatException, which the catch
                        // below replaces.
                        RMTI.SortId = int.Parse(DT_Rest.Rows[i].ItemArray[0].ToString());
                        RMTI.RestId = int.Parse(DT_Rest.Rows[i].ItemArray[1].ToString());
                        RMTI.RestName = (DT_Rest.Rows[i].ItemArray[2].ToString());

                        RMTIList.Add(RMTI);
                    }
                    // Dispose runs only after the loop has finished. By then each row's values
                    // have been copied into a RestMapTopInfo, so the list no longer depends on the
                    // table.
                    DT_Rest.Dispose();
                }
                return RMTIList;
            }
            catch
            {
                // Any exception from the try block, whether from dp or from parsing, is replaced
                // by a new Exception with this fixed message and no inner exception. Callers
                // therefore see neither the original type nor its stack trace.
                throw new Exception("The method or operation is not implemented.");
            }
        }

        #endregion

        #region 地图餐厅排序修改

        public int RestMapTopUpdate(sydania.Model.RestMapTopInfo RMTI)
        {
            string sp = "sp_RestMapTopUpdate";
            dp.addParamenters("@restID", RMTI.RestId);
            dp.addParamenters("@sign", RMTI.Sign);
            return dp.execSPScalar(sp);
        }

        #endregion

        #region 删除地图餐厅

        /// <summary>
        /// Only RestId is sent; Sign, SortId and RestName of the object are ignored. The
        /// procedure's scalar result is returned as an int.
        /// </summary>
        public int RestMapTopDelete(sydania.Model.RestMapTopInfo RMTI)
        {
            string sp = "sp_RestMapTopDelete";
            dp.addParamenters("@restID", RMTI.RestId);
            return dp.execSPScalar(sp);
        }

        /// <summary>
        /// Sends the RestId and UserId of the RestInfo to sp_RestToRestCommend. The int result
        /// comes straight from execSPScalar.
        /// </summary>
        public int RestToRestCommend(Model.RestInfo RI)
        {
            string sp = "sp_RestToRestCommend";
            dp.addParamenters("@RestId", RI.RestId);
            dp.addParamenters("@UserId", RI.UserId);
            return dp.execSPScalar(sp);
        }

        /// <summary>
        /// Uses the same two RestInfo fields as RestToRestCommend, but calls sp_RestToRestMapTop.
        /// </summary>
        public int RestToRestMapTop(Model.RestInfo RI)
        {
            string sp = "sp_RestToRestMapTop";
            dp.addParamenters("@RestId", RI.RestId);
            dp.addParamenters("@UserId", RI.UserId);
            return dp.execSPScalar(sp);
        }
        #endregion

        #region "单家注册餐厅用户统计"
        /// <summary>
        /// Sends restid and the date range. An empty result becomes a five-column placeholder from
        /// userid to OrderCount, the last report method to use the zero-row substitution.
        /// </summary>
        public DataTable SingleRestUserRankStatis(int restid, DateTime StartDate, DateTime EndDate)
        {
            string sp = "sp_SingleRestUserRankStatis";
            dp.addParamenters("@restid", restid);
            dp.addParamenters("@StartDate", StartDate);
            dp.addParamenters("@EndDate", EndDate);
            DataTable dr = dp.execSPGetDataTable(sp);
            if (dr.Rows.Count == 0)
            {
                string[] Column;
                Column = new string[5] { "userid", "username", "nickname", "OrderMoney", "OrderCount" };
                return GetNullRecord(Column);
            }
            else
            {
                return dr;
            }
        }
        #endregion 
    }
}
