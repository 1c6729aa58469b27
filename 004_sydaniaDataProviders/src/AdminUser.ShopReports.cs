/*
 * Admin-side data access for order statistics, restaurant sign-up records, deleted-restaurant
 * recovery, member points rules, gifts and exchange rules, written as members of the partial
 * AdminUser class. Nearly every method follows the same pattern. It stages named parameters with
 * dp.addParamenters, then runs a stored procedure by name with execSPGetDataTable or execSPScalar.
 * The two exceptions build SQL text and pass it to getTableResult or, through GetPageSql, to
 * getDataSetResult. Statistics readers swap an empty result for the table GetNullRecord builds
 * from a fixed column list, list readers map rows into model objects with a one-item default when
 * the table is null, and writers turn the scalar into a bool where only 0 means failure. The
 * execute calls receive only the procedure name, so each method's addParamenters calls all come
 * before its execute call.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using sydania.Utility;
using sydania.Model;
using System.Data.OleDb;
using System.Collections;

namespace sydania.DataProviders
{
    /// <summary>
    /// 管理后台主页面数据操作类
    /// </summary>
    public partial class AdminUser : sydania.IDAL.admin.IAdminUser
    {
        #region 日常订单统计

        /// <summary>
        /// 单餐馆会员订餐统计
        /// </summary>
        /// <param name="restid"></param>
        /// <param name="StartDate"></param>
        /// <param name="EndDate"></param>
        /// <returns></returns>
        public DataTable SingleRestUserRankStatisInfo(int restid, int userid, DateTime StartDate, DateTime EndDate)
        {
            // Member order ranking for one restaurant over a date range. The execute call is given
            // nothing but the procedure name, so these four parameter names have to match the
            // procedure's own parameter names exactly.
            string spname = "sp_SingleRestUserRankStatisInfo";
            dp.addParamenters("@restid", restid);
            dp.addParamenters("@userid", userid);
            dp.addParamenters("@StartDate", StartDate);
            dp.addParamenters("@EndDate", EndDate);
            DataTable dt = dp.execSPGetDataTable(spname);
            // A result with no rows is not returned as is. GetNullRecord is given the five column
            // names below and its table is returned instead, so callers get that table rather than
            // an empty one. Keep this list in step with the columns the procedure returns.
            if (dt.Rows.Count == 0)
            {
                string[] cols ={ "UserName", "orderid", "ordertime", "orderMoney", "restname" };
                return GetNullRecord(cols);
            }
            else
            { 
                return dt;
            }
        }
        /// <summary>
        /// 单餐馆订单分布地区统计
        /// </summary>
        /// <param name="restid"></param>
        /// <param name="ProvinceId"></param>
        /// <param name="CityId"></param>
        /// <param name="RegionId"></param>
        /// <param name="ZoneId"></param>
        /// <param name="StartDateStr"></param>
        /// <param name="EndDateStr"></param>
        /// <returns></returns>
        public DataTable SingleRestOrdersGeograpDistrStatis(int restid, int ProvinceId, int CityId, int RegionId, int ZoneId, DateTime StartDateStr, DateTime EndDateStr, int orderstate,int Sign)
        {
            // Area breakdown of one restaurant's orders. The four area ids narrow the location,
            // orderstate filters by order status, and Sign is forwarded untouched. What each value
            // selects, including zero or negative ids, is decided only inside the procedure.
            string spname = "sp_SingleRestOrdersGeograpDistrStatis";
            dp.addParamenters("@restid", restid);
            dp.addParamenters("@ProvinceId", ProvinceId);
            dp.addParamenters("@CityId", CityId);
            dp.addParamenters("@RegionId", RegionId);
            dp.addParamenters("@ZoneId", ZoneId);
            dp.addParamenters("@StartDateStr", StartDateStr);
            dp.addParamenters("@EndDateStr", EndDateStr);
            dp.addParamenters("@orderstate", orderstate);
            dp.addParamenters("@Sign", Sign);
            DataTable dt = dp.execSPGetDataTable(spname);
            // Empty-case columns for the area summary: one row per area with its id, Name, order
            // count, order money and total money.
            if (dt.Rows.Count == 0)
            {
                string[] cols ={ "id", "Name", "OrderCount", "OrderMoney", "TotalMoney" };
                return GetNullRecord(cols);
            }
            else
            { 
                return dt;
            }
        }
        /// <summary>
        /// 单餐馆订单分布地区统计详细
        /// </summary>
        /// <param name="restid"></param>
        /// <param name="ProvinceId"></param>
        /// <param name="CityId"></param>
        /// <param name="RegionId"></param>
        /// <param name="ZoneId"></param>
        /// <param name="StartDateStr"></param>
        /// <param name="EndDateStr"></param>
        /// <returns></returns>
        public DataTable SingleRestOrdersGeograpDistrStatisInfo(int restid, int ProvinceId, int CityId, int RegionId, int ZoneId, DateTime StartDateStr, DateTime EndDateStr, int orderstate, int Sign, int GeograpId)
        {
            // Detail rows behind the area summary. It sends the same nine parameters as
            // SingleRestOrdersGeograpDistrStatis plus @GeograpId. To get detail matching a summary
            // row, pass the same filters together with that row's id.
            string spname = "sp_SingleRestOrdersGeograpDistrStatisInfo";
            dp.addParamenters("@restid", restid);
            dp.addParamenters("@ProvinceId", ProvinceId);
            dp.addParamenters("@CityId", CityId);
            dp.addParamenters("@RegionId", RegionId);
            dp.addParamenters("@ZoneId", ZoneId);
            dp.addParamenters("@StartDateStr", StartDateStr);
            dp.addParamenters("@EndDateStr", EndDateStr);
            dp.addParamenters("@orderstate", orderstate);
            dp.addParamenters("@Sign", Sign);
            dp.addParamenters("@GeograpId", GeograpId);
            DataTable dt = dp.execSPGetDataTable(spname);
            // The detail columns differ from the summary's: one line per order, with user name,
            // order id, date and money.
            if (dt.Rows.Count == 0)
            {
                string[] cols ={ "username", "OrderId", "OrderDate", "OrderMoney" };
                return GetNullRecord(cols);
            }
            else
            { 
                return dt;
            }
        }
        /// <summary>
        ///  单餐馆订单统计(按照时间)
        /// </summary>
        /// <param name="StartDateStr"></param>
        /// <param name="EndDateStr"></param>
        /// <param name="orderstate"></param>
        /// <returns></returns>
        public DataTable SingleRestOrdersBasisDateStatis(int restid, DateTime StartDateStr, DateTime EndDateStr, int orderstate)
        {
            // Date-based order totals for one restaurant, filtered by order state. It takes fewer
            // inputs than the area version: no location and no Sign.
            string spname = "sp_SingleRestOrdersBasisDateStatis";
            dp.addParamenters("@restid", restid);
            dp.addParamenters("@StartDateStr", StartDateStr);
            dp.addParamenters("@EndDateStr", EndDateStr);
            dp.addParamenters("@orderstate", orderstate);
            DataTable dt = dp.execSPGetDataTable(spname);
            // The empty-case first column is strdate, the date label the procedure groups by,
            // followed by count and money totals.
            if (dt.Rows.Count == 0)
            {
                string[] cols ={ "strdate", "OrderCount", "OrderMoney", "TotalMoney" };
                return GetNullRecord(cols);
            }
            else
            { 
                return dt;
            }
        }
         /// <summary>
        /// 单餐馆订单统计(按照时间)详细
        /// </summary>
        /// <param name="StartDateStr"></param>
        /// <param name="EndDateStr"></param>
        /// <param name="restid"></param>
        /// <returns></returns>
        public DataTable SingleRestOrdersBasisDateStatisInfo(int restid, DateTime StartDateStr, DateTime EndDateStr, int orderstate)
        {
            // Detail companion of SingleRestOrdersBasisDateStatis. It takes the same four
            // arguments in the same order, so a caller can forward its summary filters unchanged.
            string spname = "sp_SingleRestOrdersBasisDateStatisInfo";
            dp.addParamenters("@restid", restid);
            dp.addParamenters("@StartDateStr", StartDateStr);
            dp.addParamenters("@EndDateStr", EndDateStr);
            dp.addParamenters("@orderstate", orderstate);
            DataTable dt = dp.execSPGetDataTable(spname);
            if (dt.Rows.Count == 0)
            {
                string[] cols ={ "OrderId", "restname", "username", "OrderDate", "OrderMoney" };
                return GetNullRecord(cols);
            }
            else
            { 
                return dt;
            }
        }
        /// <summary>
        /// 本平台直营餐馆统计
        /// </summary>
        /// <param name="StartDateStr"></param>
        /// <param name="EndDateStr"></param>
        /// <returns></returns>
        public DataTable OwnManagementRestStatis(DateTime StartDateStr, DateTime EndDateStr, int unionstate, int showstate)
        {
            // Restaurants the platform runs itself, within a date range. unionstate and showstate
            // are forwarded unchanged, and their meaning lives in the procedure.
            string spname = "sp_OwnManagementRestStatis";
            dp.addParamenters("@StartDateStr", StartDateStr);
            dp.addParamenters("@EndDateStr", EndDateStr);
            dp.addParamenters("@unionstate", unionstate);
            dp.addParamenters("@showstate", showstate);
            DataTable dt = dp.execSPGetDataTable(spname);
            if (dt.Rows.Count == 0)
            {
                // This empty-case shape is a restaurant list (id, name, class id, contact, user
                // name, add time), not an order total like the other statistics.
                string[] cols ={ "restid", "restname", "sclassid", "contactman", "username", "addtime" };
                return GetNullRecord(cols);
            }
            else
            { 
                return dt;
            }
        }

        #endregion

        #region 动态统计

        /// <summary>
        /// 全平台订单热卖菜
        /// </summary>
        /// <param name="StartDate"></param>
        /// <param name="EndDate"></param>
        /// <returns></returns>
        public DataTable AllRestHotVegeStatis(DateTime StartDateStr, DateTime EndDateStr)
        {
            // Best-selling dishes across every restaurant for a date range. It has no restaurant
            // filter, unlike SingleRestHotVegeStatis below, which adds @restid and otherwise
            // shares the same empty-case columns.
            string spname = "sp_AllRestHotVegeStatis";
            dp.addParamenters("@StartDateStr", StartDateStr);
            dp.addParamenters("@EndDateStr", EndDateStr);
            DataTable dt = dp.execSPGetDataTable(spname);
            if (dt.Rows.Count == 0)
            {
                string[] cols ={ "MenuName", "OrderCount", "OrderMoney" };
                return GetNullRecord(cols);
            }
            else
            { 
                return dt;
            }
        }
        /// <summary>
        /// 单餐馆订单热卖菜
        /// </summary>
        /// <param name="StartDateStr"></param>
        /// <param name="EndDateStr"></param>
        /// <param name="restid"></param>
        /// <returns></returns>
        public DataTable SingleRestHotVegeStatis(int restid, DateTime StartDateStr, DateTime EndDateStr)
        {
            // Same dish ranking as AllRestHotVegeStatis but limited to one restaurant through
            // @restid.
            string spname = "sp_SingleRestHotVegeStatis";
            dp.addParamenters("@restid", restid);
            dp.addParamenters("@StartDateStr", StartDateStr);
            dp.addParamenters("@EndDateStr", EndDateStr);
            DataTable dt = dp.execSPGetDataTable(spname);
            if (dt.Rows.Count == 0)
            {
                string[] cols ={ "MenuName", "OrderCount", "OrderMoney" };
                return GetNullRecord(cols);
            }
            else
            { 
                return dt;
            }
        }
        /// <summary>
        ///  单个会员订单情况
        /// </summary>
        /// <param name="StartDateStr"></param>
        /// <param name="EndDateStr"></param>
        /// <param name="userid"></param>
        /// <returns></returns>
        public DataTable SingleUserOrderStatis(int restid, DateTime StartDateStr, DateTime EndDateStr, int orderstate, string username)
        {
            // One member's orders summarised over time. The member is identified by user name, a
            // string, not by a numeric id. The C# signature puts orderstate and username after the
            // dates.
            string spname = "sp_SingleUserOrderStatis";
            dp.addParamenters("@restid", restid);
            dp.addParamenters("@StartDateStr", StartDateStr);
            dp.addParamenters("@EndDateStr", EndDateStr);
            dp.addParamenters("@orderstate", orderstate);
            dp.addParamenters("@username", username);
            DataTable dt = dp.execSPGetDataTable(spname);
            if (dt.Rows.Count == 0)
            {
                // Empty case for the per-member summary: a date label with money and count. The
                // column order differs from the other summaries, which put OrderCount before
                // OrderMoney.
                string[] cols ={ "datestr", "OrderMoney", "OrderCount" };
                return GetNullRecord(cols);
            }
            else
            { 
                return dt;
            }
        }
        /// <summary>
        /// 订单详细信息
        /// </summary>
        /// <param name="StartDateStr"></param>
        /// <param name="EndDateStr"></param>
        /// <param name="restid"></param>
        /// <param name="orderstate"></param>
        /// <returns></returns>
        public DataTable SingleUserOrderStatisInfo(int restid, int orderstate, string username, DateTime StartDateStr, DateTime EndDateStr)
        {
            // Detail rows for one member. The C# signature orders its arguments as restid,
            // orderstate, username, then the two dates, unlike SingleUserOrderStatis, so arguments
            // must be reordered when moving between the two calls.
            string spname = "sp_SingleUserOrderStatisInfo";
            dp.addParamenters("@restid", restid);
            dp.addParamenters("@orderstate", orderstate);
            dp.addParamenters("@username", username);
            dp.addParamenters("@StartDateStr", StartDateStr);
            dp.addParamenters("@EndDateStr", EndDateStr);
            DataTable dt = dp.execSPGetDataTable(spname);
            if (dt.Rows.Count == 0)
            {
                string[] cols ={ "orderid", "restname", "ordertype", "orderContent", "total", "date_time" };
                return GetNullRecord(cols);
            }
            else
            { 
                return dt;
            }
        }
        /// <summary>
        /// 订单分布时段统计
        /// </summary>
        /// <param name="ProvinceId"></param>
        /// <param name="CityId"></param>
        /// <param name="RegionId"></param>
        /// <param name="ZoneId"></param>
        /// <param name="StartDateStr"></param>
        /// <param name="EndDateStr"></param>
        /// <returns></returns>
        public DataTable OrdersTimeDistrStatis(int ProvinceId, int CityId, int RegionId, int ZoneId, DateTime StartDateStr, DateTime EndDateStr)
        {
            // Order totals by time slot within an area. Here the procedure parameters are spelled
            // @ProvinceID, @CityID, @RegionID and @ZoneID, and the dates are sent as @StartDate
            // and @EndDate even though the C# arguments are called StartDateStr and EndDateStr.
            // The spelling must follow the procedure, not the argument names.
            string spname = "sp_OrdersTimeDistrStatis";
            dp.addParamenters("@ProvinceID", ProvinceId);
            dp.addParamenters("@CityID", CityId);
            dp.addParamenters("@RegionID", RegionId);
            dp.addParamenters("@ZoneID", ZoneId);
            dp.addParamenters("@StartDate", StartDateStr);
            dp.addParamenters("@EndDate", EndDateStr);
            DataTable dt = dp.execSPGetDataTable(spname);
            if (dt.Rows.Count == 0)
            {
                // Empty-case row: datestr holds the time-slot label, with count and money for that
                // slot.
                string[] cols ={ "datestr", "OrderCount", "OrderMoney" };
                return GetNullRecord(cols);
            }
            else
            { 
                return dt;
            }
        }
        /// <summary>
        /// 联盟订单分布统计
        /// </summary>
        /// <param name="ProvinceId"></param>
        /// <param name="CityId"></param>
        /// <param name="RegionId"></param>
        /// <param name="ZoneId"></param>
        /// <param name="StartDateStr"></param>
        /// <param name="EndDateStr"></param>
        /// <returns></returns>
        public DataTable SingleUnionOrdersStatis(int ProvinceId, int CityId, int RegionId, int ZoneId, int AreaId, DateTime StartDateStr, DateTime EndDateStr)
        {
            // Order totals grouped by order type for an area, using one more location level than
            // OrdersTimeDistrStatis: @AreaID after @ZoneID.
            string spname = "sp_SingleUnionOrdersStatis";
            dp.addParamenters("@ProvinceID", ProvinceId);
            dp.addParamenters("@CityID", CityId);
            dp.addParamenters("@RegionID", RegionId);
            dp.addParamenters("@ZoneID", ZoneId);
            dp.addParamenters("@AreaID", AreaId);
            dp.addParamenters("@StartDate", StartDateStr);
            dp.addParamenters("@EndDate", EndDateStr);
            DataTable dt = dp.execSPGetDataTable(spname);
            if (dt.Rows.Count == 0)
            {
                string[] cols ={ "OrderType", "OrderCount", "OrderMoney" };
                return GetNullRecord(cols);
            }
            else
            {
                return dt;
            }
        }
        /// <summary>
        /// 联盟订单统计单条记录信息
        /// </summary>
        /// <param name="ProvinceId"></param>
        /// <param name="CityId"></param>
        /// <param name="RegionId"></param>
        /// <param name="ZoneId"></param>
        /// <param name="StartDateStr"></param>
        /// <param name="EndDateStr"></param>
        /// <returns></returns>
        public DataTable SingleUnionOrdersStatisInfo(int ProvinceId, int CityId, int RegionId, int ZoneId, int AreaId, DateTime StartDateStr, DateTime EndDateStr, int Sign)//获取联盟订单统计的详细统计信息
        {
            // Detail companion of SingleUnionOrdersStatis. It sends the same seven parameters plus
            // @Sign, which is forwarded without interpretation here.
            string spname = "sp_SingleUnionOrdersStatisInfo";
            dp.addParamenters("@ProvinceID", ProvinceId);
            dp.addParamenters("@CityID", CityId);
            dp.addParamenters("@RegionID", RegionId);
            dp.addParamenters("@ZoneID", ZoneId);
            dp.addParamenters("@AreaID", AreaId);
            dp.addParamenters("@StartDate", StartDateStr);
            dp.addParamenters("@EndDate", EndDateStr);
            dp.addParamenters("@Sign", Sign);
            DataTable dt = dp.execSPGetDataTable(spname);
            if (dt.Rows.Count == 0)
            {
                // Same detail columns as SingleUserOrderStatisInfo, so both detail views share one
                // empty-case shape.
                string[] cols ={ "orderid", "restname", "ordertype", "orderContent", "total", "date_time" };
                return GetNullRecord(cols);
            }
            else
            {
                return dt;
            }
        }
        #endregion
        #region 签约统计
        /// <summary>
        ///  返回餐馆是否有签约信息
        /// </summary>
        /// <param name="restid"></param>
        /// <returns></returns>
        public int RestIsHaveSignUp(int restid)
        {
            // Returns the raw integer from execSPScalar for the restaurant. Unlike the points and
            // gift writers, the value is not turned into a bool, so callers read its meaning from
            // the procedure.
            string spname = "sp_RestIsHaveSignUp";
            dp.addParamenters("@restid", restid);
            return dp.execSPScalar(spname);
        }
        /// <summary>
        /// 查询餐馆签约信息
        /// </summary>
        /// <param name="restid"></param>
        /// <returns></returns>
        public DataTable RestSignUpSelect(int restid)
        {
            // No empty-result substitution here: the table comes back exactly as
            // execSPGetDataTable returns it, so callers handle zero rows themselves.
            string spname = "sp_RestSignUpSelect";
            dp.addParamenters("@restid", restid);
            return dp.execSPGetDataTable(spname);
        }
        /// <summary>
        ///  添加餐馆签约信息
        /// </summary>
        /// <param name="restid"></param>
        /// <param name="userid"></param>
        /// <param name="SignUpTime"></param>
        /// <param name="deduct"></param>
        /// <param name="SignUpContent"></param>
        /// <param name="GMoney"></param>
        /// <param name="adminID"></param>
        /// <param name="fallInDate"></param>
        /// <param name="platFormPayment"></param>
        /// <returns></returns>
        public int RestSignUpAdd(int restid, int userid, DateTime SignUpTime, float deduct, string SignUpContent, float GMoney, int adminID, string fallInDate, float platFormPayment, string startDate)
        {
            // Dates arrive in two forms. SignUpTime is a DateTime, while fallInDate and startDate
            // are strings sent exactly as given, so their format is whatever the caller supplies.
            // The money values deduct, GMoney and platFormPayment are floats.
            string spname = "sp_RestSignUpAdd";
            dp.addParamenters("@restid", restid);
            dp.addParamenters("@userid", userid);
            dp.addParamenters("@SignUpTime", SignUpTime);
            dp.addParamenters("@deduct", deduct);
            dp.addParamenters("@SignUpContent", SignUpContent);
            dp.addParamenters("@GMoney", GMoney);
            dp.addParamenters("@adminID", adminID);
            dp.addParamenters("@fallInDate", fallInDate);
            dp.addParamenters("@platFormPayment", platFormPayment);
            // @content is a fixed description here rather than a caller value, unlike the points
            // and gift writers, which take it from SystemLog.Content. adminID comes in as a plain
            // argument instead of SystemLog.Userid.
            dp.addParamenters("@content", "添加餐馆签约信息");
            dp.addParamenters("@startDate", startDate);
            // The scalar is returned as is; its meaning is set by the procedure.
            return dp.execSPScalar(spname);
        }
        /// <summary>
        /// 更新餐馆签约信息
        /// </summary>
        /// <param name="restid"></param>
        /// <param name="userid"></param>
        /// <param name="SignUpTime"></param>
        /// <param name="deduct"></param>
        /// <param name="SignUpContent"></param>
        /// <param name="GMoney"></param>
        /// <param name="adminID"></param>
        /// <param name="fallInDate"></param>
        /// <param name="platFormPayment"></param>
        /// <returns></returns>
        public int RestSignUpUpdate(int historyId, int restid, int userid, DateTime SignUpTime, float deduct, string SignUpContent, float GMoney, int adminID, string fallInDate, float platFormPayment, string startDate)
        {
            // Same parameters as RestSignUpAdd with @historyId added first to pick the record
            // being changed. The C# signature also puts historyId before restid, so calls copied
            // from the add method need that extra leading argument.
            string spname = "sp_RestSignUpUpdate";
            dp.addParamenters("@historyId", historyId);
            dp.addParamenters("@restid", restid);
            dp.addParamenters("@userid", userid);
            dp.addParamenters("@SignUpTime", SignUpTime);
            dp.addParamenters("@deduct", deduct);
            dp.addParamenters("@SignUpContent", SignUpContent);
            dp.addParamenters("@GMoney", GMoney);
            dp.addParamenters("@adminID", adminID);
            dp.addParamenters("@fallInDate", fallInDate);
            dp.addParamenters("@platFormPayment", platFormPayment);
            // The fixed @content text here is the update description, distinct from the one
            // RestSignUpAdd sends.
            dp.addParamenters("@content", "更新餐馆签约信息");
            dp.addParamenters("@startDate", startDate);
            return dp.execSPScalar(spname);
        }
        #endregion

        #region 餐馆删除信息列表管理
        /// <summary>
        ///  查询单条删除餐馆记录
        /// </summary>
        /// <param name="restid"></param>
        /// <returns></returns>
        public DataTable RestDeletedInfoSelect(int restid)
        {
            // Reads a deleted restaurant's record by id and returns the table unchanged, with no
            // substitution when it is empty.
            string spname = "sp_RestDeletedInfoSelect";
            dp.addParamenters("@restid", restid);
            return dp.execSPGetDataTable(spname);
        }
        /// <summary>
        /// 恢复删除餐馆的基本信息
        /// </summary>
        /// <param name="restid"></param>
        /// <returns></returns>
        public int RestInfoResume(int restid)
        {
            // Restores a deleted restaurant's basic information by id. The raw scalar is returned,
            // so zero is not turned into false here.
            string spname = "sp_RestInfoResume";
            dp.addParamenters("@restid", restid);
            return dp.execSPScalar(spname);
        }
        #endregion

        #region 会员积分比率
        /// <summary>
        /// 选择会员的积分规则
        /// </summary>
        /// <returns></returns>
        public IntegralRateInfo RegUserIntegralRateSelect()   //选择会员的积分规则
        {
            // Reads the member points settings from the first row of the procedure's result into
            // one IntegralRateInfo.
            try
            {
                IntegralRateInfo IRI = new IntegralRateInfo();
                string spName = "sp_RegUserIntegralRateSelect";
                DataTable dt = dp.execSPGetDataTable(spName);
                // Only row 0 is read. A non-null table with no rows makes Rows[0] throw, and the
                // catch below turns that into its generic exception.
                if (dt != null)
                {
                    // Each value goes through ToString and then int.Parse or float.Parse, so a
                    // DBNull column becomes an empty string and fails to parse. The last three
                    // columns map to properties with different names: spreadDepth to Depth,
                    // UserCommendRestaurant to CommendRest, UserCommendArea to CommendArea.
                    IRI.CommendOrderDateAmount = int.Parse(dt.Rows[0]["commendOrderDateAmount"].ToString());
                    IRI.CommendOrderIntegral = float.Parse(dt.Rows[0]["commendOrderIntegral"].ToString());
                    IRI.FalseOrderIntegral = float.Parse(dt.Rows[0]["falseOrderIntegral"].ToString());
                    IRI.OrderRate = float.Parse(dt.Rows[0]["orderRate"].ToString());
                    IRI.RegIntegral = float.Parse(dt.Rows[0]["regIntegral"].ToString());
                    IRI.Depth = int.Parse(dt.Rows[0]["spreadDepth"].ToString());
                    IRI.CommendRest = int.Parse(dt.Rows[0]["UserCommendRestaurant"].ToString());
                    IRI.CommendArea = int.Parse(dt.Rows[0]["UserCommendArea"].ToString());
                    dt.Dispose();
                }
                else
                {
                    // With no table only three fields are set to zero. FalseOrderIntegral,
                    // OrderRate, Depth, CommendRest and CommendArea keep whatever the
                    // IntegralRateInfo constructor gives them.
                    IRI.CommendOrderDateAmount = 0;
                    IRI.CommendOrderIntegral = 0;
                    IRI.RegIntegral = 0;
                }
                return IRI;
            }
            catch
            {
                // Every failure in the try block, parse errors and missing rows included, is
                // replaced by a plain Exception with this fixed message. The original exception
                // type and stack trace are not passed on.
                throw new Exception("The method or operation is not implemented.");
            }
        }
        /// <summary>
        /// 单条修改会员的积分规则
        /// </summary>
        /// <param name="IRI"></param>
        /// <param name="sl"></param>
        /// <returns></returns>
        public bool RegUserIntegralRateUpdate(IntegralRateInfo IRI, SystemLog sl)   //修改会员的积分规则
        {
            // Writes back every field RegUserIntegralRateSelect reads, plus the audit pair from
            // SystemLog: Userid goes out as @adminID and Content as @content.
            string spName = "sp_RegUserIntegralRateUpdate";
            dp.addParamenters("@commendOrderDateAmount", IRI.CommendOrderDateAmount);
            dp.addParamenters("@commendOrderIntegral", IRI.CommendOrderIntegral);
            dp.addParamenters("@falseOrderIntegral", IRI.FalseOrderIntegral);
            dp.addParamenters("@regIntegral", IRI.RegIntegral);
            dp.addParamenters("@orderRate", IRI.OrderRate);
            dp.addParamenters("@depth", IRI.Depth);
            dp.addParamenters("@commendrest", IRI.CommendRest);
            // CommendArea is sent as @commendstor, a name not derived from the property or from
            // the UserCommendArea column it is read from. Renaming either side must keep this
            // pairing.
            dp.addParamenters("@commendstor", IRI.CommendArea);
            dp.addParamenters("@adminID", sl.Userid);
            dp.addParamenters("@content", sl.Content);
            int state = dp.execSPScalar(spName); //0：添加失败，1：添加成功
            // Only a scalar of exactly 0 gives false. Any other value, 1, 2 or -1 alike, counts as
            // success.
            if (state == 0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        #endregion

        #region 会员订单积分比率规则
        /// <summary>
        ///  选择会员订单积分比率规则
        /// </summary>
        /// <param name="id">id标识(用于修改个人库资，标识为0时显示全部，当标识不为0时，只显示一条记录，,这个方法只用于显示整个列表的记录)</param>
        /// <param name="classID">更具菜单分类显示会员订单的积分比率规则</param>
        /// <returns></returns>
        public IList<OrderIntegralRateInfo> OrderIntegralRateInfoSelect(int id, int classID)
        {
            // Per the parameter notes, id 0 asks for every rule and a nonzero id for one rule;
            // classID is forwarded alongside to filter by menu class.
            IList<OrderIntegralRateInfo> iL = new List<OrderIntegralRateInfo>();
            string spName = "sp_OrderIntegralRateInfoSelect";
            dp.addParamenters("@id", id);
            dp.addParamenters("@classID", classID);
            DataTable dt = dp.execSPGetDataTable(spName);
            // A non-null table with no rows gives an empty list. Only a null table produces the
            // single placeholder rule below.
            if (dt != null)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    OrderIntegralRateInfo OIRI = new OrderIntegralRateInfo();
                    // Every column goes through ToString and int.Parse or float.Parse, so an empty
                    // or DBNull value in any of them throws and no list is returned.
                    OIRI.ID = int.Parse(dt.Rows[i]["ID"].ToString());
                    OIRI.ClassID = int.Parse(dt.Rows[i]["classID"].ToString());
                    OIRI.Name = Convert.ToString(dt.Rows[i]["name"].ToString());
                    OIRI.StartMoney = float.Parse(dt.Rows[i]["startMoney"].ToString());
                    OIRI.EndMoney = float.Parse(dt.Rows[i]["endMoney"].ToString());
                    OIRI.Rate = float.Parse(dt.Rows[i]["rate"].ToString());
                    dt.Dispose();
                    iL.Add(OIRI);
                }
            }
            else
            {
                // Placeholder used only when the table is null: ID 0, class 0, a zero money band
                // and a zero rate, with the same fixed name that OrderIntegralRateInfoAdd always
                // stores.
                OrderIntegralRateInfo OIRI = new OrderIntegralRateInfo();
                OIRI.ID = 0;
                OIRI.Name = "订餐";
                OIRI.ClassID = 0;
                OIRI.StartMoney = 0;
                OIRI.EndMoney = 0;
                OIRI.Rate = 0;
                iL.Add(OIRI);
            }
            return iL;
        }
        /// <summary>
        /// 单条添加区域会员订单积分比率规则
        /// </summary>
        /// <param name="OIRI"></param>
        /// <param name="sl"></param>
        /// <returns></returns>
        public bool OrderIntegralRateInfoAdd(OrderIntegralRateInfo OIRI, SystemLog sl)
        {
            // @name is always this fixed literal, whatever OIRI.Name holds, and OIRI.ID is not
            // sent. Only the class, money band and rate come from the object.
            string spName = "sp_OrderIntegralRateInfoAdd";
            dp.addParamenters("@name", "订餐");
            dp.addParamenters("@classID", OIRI.ClassID);
            dp.addParamenters("@startMoney", OIRI.StartMoney);
            dp.addParamenters("@endMoney", OIRI.EndMoney);
            dp.addParamenters("@rate", OIRI.Rate);
            dp.addParamenters("@adminID", sl.Userid);
            dp.addParamenters("@content", sl.Content);
            // Nonzero means success, so false is returned only for a scalar of 0.
            int state = dp.execSPScalar(spName); //0：添加失败，1：添加成功
            if (state == 0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        /// <summary>
        /// 单条修改会员订单积分比率规则
        /// </summary>
        /// <param name="OIRI"></param>
        /// <param name="sl"></param>
        /// <returns></returns>
        public bool OrderIntegralRateInfoUpdate(OrderIntegralRateInfo OIRI, SystemLog sl) //修改会员订单积分比率规则
        {
            // The rule is picked by OIRI.ID, and class, money band and rate are rewritten. Name is
            // not sent, so it cannot be changed through this method.
            string spName = "sp_OrderIntegralRateInfoUpdate";
            dp.addParamenters("@id", OIRI.ID);
            dp.addParamenters("@classID", OIRI.ClassID);
            dp.addParamenters("@startMoney", OIRI.StartMoney);
            dp.addParamenters("@endMoney", OIRI.EndMoney);
            dp.addParamenters("@rate", OIRI.Rate);
            dp.addParamenters("@adminID", sl.Userid);
            dp.addParamenters("@content", sl.Content);
            int state = dp.execSPScalar(spName); //0：添加失败，1：添加成功
            if (state == 0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        /// <summary>
        /// 单条删除会员订单积分比率规则
        /// </summary>
        /// <param name="OIRI"></param>
        /// <param name="sl"></param>
        /// <returns></returns>
        public bool OrderIntegralRateInfoDelete(OrderIntegralRateInfo OIRI, SystemLog sl)
        {
            // Only OIRI.ID is read from the rule, so the other properties may be left unset by the
            // caller; SystemLog supplies the audit pair.
            string spName = "sp_OrderIntegralRateInfoDelete";
            dp.addParamenters("@id", OIRI.ID);
            dp.addParamenters("@adminID", sl.Userid);
            dp.addParamenters("@content", sl.Content);
            int state = dp.execSPScalar(spName); //0：添加失败，1：添加成功
            if (state == 0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        #endregion

        #region 礼品信息

        /// <summary>
        /// 获取所有礼品，礼品总数，换购总数
        /// </summary>
        /// <returns></returns>
        public System.Data.DataRow getGiftTotalCount()
        {
            // One aggregate over tbl_gift with no GROUP BY: total stock, total exchanges, and
            // points spent as the sum of changecount times expendintegral. For example, gifts with
            // 3 exchanges at 100 points and 2 exchanges at 50 give ExpendIntegral 3×100 + 2×50 =
            // 400. isnull turns sums over no rows into 0.
            string strSql = "select isnull(sum(stock),0) as Stock,isnull(sum(ChangeCount),0) as ChangeCount,isnull(sum(changecount*expendintegral),0) as ExpendIntegral from tbl_gift";
            // An aggregate without GROUP BY yields exactly one row even when tbl_gift has no rows,
            // so Rows[0] exists and holds zeros in that case.
            return dp.getTableResult(strSql).Rows[0];
        }

        /// <summary>
        /// 选择礼品信息
        /// </summary>
        /// <param name="id">id标识(用于修改个人库资，标识为0时显示全部，当标识不为0时，只显示一条记录，,这个方法只用于显示整个列表的记录)</param>
        /// <param name="classid">分类标识  0：商品，10：代金券</param>
        /// <returns></returns>
        public IList<GiftInfo> GiftInfoSelect(int id, int classid)
        {
            // List form of the gift query: id 0 means all gifts and a nonzero id one gift. classid
            // 0 selects goods and 10 selects vouchers, per the parameter notes.
            IList<GiftInfo> IG = new List<GiftInfo>();
            string spName = "sp_GiftInfoSelect";
            dp.addParamenters("@id", id);
            dp.addParamenters("@classid", classid);
            DataTable dt = dp.execSPGetDataTable(spName);
            if (dt != null)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    GiftInfo GI = new GiftInfo();
                    GI.ID = int.Parse(dt.Rows[i]["ID"].ToString());
                    GI.Name = Convert.ToString(dt.Rows[i]["name"].ToString());
                    GI.ClassID = int.Parse(dt.Rows[i]["classID"].ToString());
                    GI.Price = float.Parse(dt.Rows[i]["price"].ToString());
                    GI.ExpendIntegral = float.Parse(dt.Rows[i]["expendIntegral"].ToString());
                    GI.SpreadIntegral = float.Parse(dt.Rows[i]["spreadIntegral"].ToString());
                    // The string forms round the float to a whole number with the "0" format:
                    // 149.6 becomes "150" and 149.4 becomes "149". The float properties keep the
                    // full value.
                    GI.StrExpendIntegral = float.Parse(dt.Rows[i]["expendIntegral"].ToString()).ToString("0");
                    GI.StrSpreadIntegral = float.Parse(dt.Rows[i]["spreadIntegral"].ToString()).ToString("0");
                    GI.Worth = float.Parse(dt.Rows[i]["worth"].ToString());
                    GI.PhotoID = int.Parse(dt.Rows[i]["photoID"].ToString());
                    GI.Stock = int.Parse(dt.Rows[i]["stock"].ToString());
                    GI.Note = Convert.ToString(dt.Rows[i]["note"].ToString());
                    GI.Sort = int.Parse(dt.Rows[i]["sort"].ToString());
                    // UserValue, IsCommend, IsNew, IsShow and ChangeCount are parsed with the same
                    // ToString-then-Parse pattern, so a DBNull in any of them throws.
                    GI.UserValue =float.Parse(dt.Rows[i]["UserValue"].ToString());
                    GI.IsCommend =int.Parse(dt.Rows[i]["IsCommend"].ToString());
                    GI.IsNew = int.Parse(dt.Rows[i]["IsNew"].ToString());
                    GI.IsShow = int.Parse(dt.Rows[i]["IsShow"].ToString());
                    GI.ChangeCount=int.Parse(dt.Rows[i]["ChangeCount"].ToString());
                    dt.Dispose();
                    IG.Add(GI);
                }
            }
            else
            {
                // Placeholder used only when the table is null. Worth, Sort, UserValue, the flags,
                // ChangeCount and the two string integral fields are not set and keep the GiftInfo
                // constructor's values.
                GiftInfo GI = new GiftInfo();
                GI.ID = 0;
                GI.Name = "";
                GI.ClassID = 0;
                GI.Price = 0;
                GI.ExpendIntegral = 0;
                GI.SpreadIntegral = 0;
                GI.PhotoID = 0;
                GI.Stock = 0;
                GI.Note = "";
                IG.Add(GI);
            }
            return IG;
        }

        /// <summary>
        /// 选择礼品信息
        /// </summary>
        /// <param name="param">礼品实体类</param>
        /// <returns></returns>
        public System.Data.DataSet GiftInfoSelect(GiftInfoParam param)
        {
            IList<GiftInfo> IG = new List<GiftInfo>();
            
            System.Text.StringBuilder dSql = new System.Text.StringBuilder();
            // Starting with 1=1 lets every optional filter below be appended as " and ..." without
            // tracking whether it is the first condition.
            string strWhere="where 1=1 ";
            // ID and ClassId filter only when positive, so 0 or a negative value means no filter.
            // Both are integers concatenated straight into the SQL text.
            if (param.ID > 0) strWhere += " and id=" + param.ID;
            if (param.ClassId > 0) strWhere += " and classid=" + param.ClassId;
            // {2} is the extra quote GetPageSql adds when it puts this SQL inside a string literal,
            // so every quote here, the name's own doubled ones included, is followed by {2}. A null
            // GiftName passes the != "" test and is treated as an empty string, which matches every name.
            if (param.GiftName != "") strWhere += " and name like '{2}%" + (param.GiftName ?? "").Replace("'", "'{2}'{2}") + "%'{2} ";
            // The stock range is added only when Stock2 is positive, and then Stock is the lower
            // bound. Stock 5 with Stock2 20 gives stock >=5 and stock<=20, while Stock 5 with
            // Stock2 0 adds no stock condition at all.
            if (param.Stock2 > 0)
            {
                strWhere += " and stock >=" + param.Stock + " and stock<=" + param.Stock2;
            }
            // Deleted state is never left open. 1 selects deleted gifts, and any other value, 0 or
            // -1 included, selects gifts not deleted.
            if (param.IsDelete == 1)
                strWhere += " and isdelete=1";
            else
                strWhere += " and isdelete=0";
            // IsShow of -1 or lower skips the filter; 0 and above filter on that exact value.
            if (param.IsShow > -1) strWhere += " and IsShow=" + param.IsShow;
            // {0} and {1} stay in the text as placeholders for GetPageSql, as {2} does in the name
            // filter. GetPageSql also receives the sort, page size and page index; rows are
            // ordered by id, newest id first.
            dSql.Append(dp.GetPageSql("select {0}*{1} from tbl_gift " + strWhere, "id desc", param.PageSize, param.PageIndex));
            // The paged SQL is run as text and its DataSet is returned; no row mapping to GiftInfo
            // happens on this path.
            return dp.getDataSetResult(dSql.ToString());
        }

        /// <summary>
        /// 单条添加礼品信息
        /// </summary>
        /// <param name="GI"></param>
        /// <param name="sl"></param>
        /// <returns></returns>
        public bool GiftInfoAdd(GiftInfo GI, SystemLog sl)
        {
            // Sends every editable gift field plus the SystemLog audit pair. GI.ID, ChangeCount
            // and the two string integral fields are not sent. Stock goes out as @stocks, while
            // the column read back by the selects is stock.
            string spName = "sp_GiftInfoAdd";
            dp.addParamenters("@name", GI.Name);
            dp.addParamenters("@classID", GI.ClassID);
            dp.addParamenters("@price", GI.Price);
            dp.addParamenters("@expendIntegral", GI.ExpendIntegral);
            dp.addParamenters("@spreadIntegral", GI.SpreadIntegral);
            dp.addParamenters("@worth", GI.Worth);
            dp.addParamenters("@photoID", GI.PhotoID);
            dp.addParamenters("@stocks", GI.Stock);
            dp.addParamenters("@note", GI.Note);
            dp.addParamenters("@adminID", sl.Userid);
            dp.addParamenters("@content", sl.Content);
            dp.addParamenters("@sort", GI.Sort);
            dp.addParamenters("@IsNew", GI.IsNew);
            dp.addParamenters("@IsCommend", GI.IsCommend);
            dp.addParamenters("@UserValue",GI.UserValue);
            dp.addParamenters("@IsShow", GI.IsShow);
            // Nonzero is treated as success; only 0 returns false.
            int state = dp.execSPScalar(spName); //0：添加失败，1：添加成功
            if (state == 0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        /// <summary>
        /// 单条修改礼品信息
        /// </summary>
        /// <param name="GI"></param>
        /// <param name="sl"></param>
        /// <returns></returns>
        public bool GiftInfoUpdate(GiftInfo GI, SystemLog sl)
        {
            string spName = "sp_GiftInfoUpdate";
            // Same field set as GiftInfoAdd, with @ID first to pick the row to change. ChangeCount
            // is still not sent, so exchange counts are not written through this method.
            dp.addParamenters("@ID", GI.ID);
            dp.addParamenters("@name", GI.Name);
            dp.addParamenters("@classID", GI.ClassID);
            dp.addParamenters("@price", GI.Price);
            dp.addParamenters("@expendIntegral", GI.ExpendIntegral);
            dp.addParamenters("@spreadIntegral", GI.SpreadIntegral);
            dp.addParamenters("@worth", GI.Worth);
            dp.addParamenters("@photoID", GI.PhotoID);
            dp.addParamenters("@stocks", GI.Stock);
            dp.addParamenters("@note", GI.Note);
            dp.addParamenters("@adminID", sl.Userid);
            dp.addParamenters("@content", sl.Content);
            dp.addParamenters("@sort", GI.Sort);
            dp.addParamenters("@IsNew", GI.IsNew);
            dp.addParamenters("@IsCommend", GI.IsCommend);
            dp.addParamenters("@UserValue", GI.UserValue);
            dp.addParamenters("@IsShow", GI.IsShow);
            int state = dp.execSPScalar(spName); //0：添加失败，1：添加成功
            if (state == 0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        /// <summary>
        /// 修改礼品状态
        /// </summary>
        /// <param name="id"></param>
        /// <param name="state"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public int GiftUpState(int id, int state, string name) //修改礼品状态
        {
            // This procedure name starts with dp_, unlike the sp_ names used everywhere else in
            // this class, so it must be looked up under that prefix. The raw scalar is returned,
            // not a bool, and what State sets is decided in the procedure.
            string spName = "dp_GiftUpState";
            dp.addParamenters("@Id", id);
            dp.addParamenters("@State", state);
            dp.addParamenters("@name", name);
            return dp.execSPScalar(spName);
        }
        /// <summary>
        /// 单条删除礼品信息
        /// </summary>
        /// <param name="GI"></param>
        /// <param name="sl"></param>
        /// <returns></returns>
        public bool GiftInfoDelete(GiftInfo GI, SystemLog sl)
        {
            // Only GI.ID is read from the gift, plus the SystemLog audit pair; 0 from the
            // procedure returns false and anything else true.
            string spName = "sp_GiftInfoDelete";
            dp.addParamenters("@ID", GI.ID);
            dp.addParamenters("@adminID", sl.Userid);
            dp.addParamenters("@content", sl.Content);
            int state = dp.execSPScalar(spName); //0：添加失败，1：添加成功
            if (state == 0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        #endregion

        #region 积分兑换规则

        /// <summary>
        /// 选择兑换说明
        /// </summary>
        /// <param name="id">id标识(用于修改个人库资，标识为0时显示全部，当标识不为0时，只显示一条记录，,这个方法只用于显示整个列表的记录)</param>
        /// <returns></returns>
        public IList<ExchangeRuleInfo> ExchangeRuleSelect(int id) //选择兑换说明
        {
            // id 0 lists every exchange rule and a nonzero id returns one, per the parameter
            // notes. A non-null empty table gives an empty list.
            IList<ExchangeRuleInfo> iL = new List<ExchangeRuleInfo>();
            string spName = "sp_ExchangeRuleSelect";
            dp.addParamenters("@id", id);
            DataTable dt = dp.execSPGetDataTable(spName);
            if (dt != null)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    ExchangeRuleInfo ERI = new ExchangeRuleInfo();
                    ERI.ID = int.Parse(dt.Rows[i]["ID"].ToString());
                    ERI.Name = dt.Rows[i]["name"].ToString();
                    ERI.Note = dt.Rows[i]["note"].ToString();
                    // StartTime and EndTime are kept as the text ToString gives for each column.
                    // ExchangeRuleAdd and ExchangeRuleUpdate parse that text back with
                    // DateTime.Parse, so it has to stay in a form that parse can read.
                    ERI.StartTime = dt.Rows[i]["startTime"].ToString();
                    ERI.EndTime = dt.Rows[i]["endTime"].ToString();
                    dt.Dispose();
                    iL.Add(ERI);
                }
            }
            else
            {
                // Placeholder used only when the table is null. Both times are today's short date
                // string, which DateTime.Parse in the add and update methods can read back under
                // the same culture.
                ExchangeRuleInfo ERI = new ExchangeRuleInfo();
                ERI.ID = 0;
                ERI.Name = "";
                ERI.Note = "";
                ERI.StartTime =DateTime.Now.ToShortDateString();
                ERI.EndTime =DateTime.Now.ToShortDateString();
                iL.Add(ERI);
            }
            return iL;
        }
        /// <summary>
        /// 单条添加兑换说明
        /// </summary>
        /// <param name="ERI"></param>
        /// <param name="sl"></param>
        /// <returns></returns>
        public bool ExchangeRuleAdd(ExchangeRuleInfo ERI, SystemLog sl) //添加兑换说明
        {
            string spName = "sp_ExchangeRuleAdd";
            dp.addParamenters("@name", ERI.Name);
            dp.addParamenters("@note", ERI.Note);
            // DateTime.Parse runs here, before the procedure is executed, and throws
            // FormatException on text it cannot read or ArgumentNullException on null. In either
            // case execSPScalar is not reached.
            dp.addParamenters("@startTime", DateTime.Parse(ERI.StartTime));
            dp.addParamenters("@endTime", DateTime.Parse(ERI.EndTime));
            dp.addParamenters("@adminID", sl.Userid);
            dp.addParamenters("@content", sl.Content);
            // Nonzero means success, so only a scalar of 0 returns false.
            int state = dp.execSPScalar(spName); //0：添加失败，1：添加成功
            if (state == 0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        /// <summary>
        /// 单条修改兑换说明
        /// </summary>
        /// <param name="ERI"></param>
        /// <param name="sl"></param>
        /// <returns></returns>
        public bool ExchangeRuleUpdate(ExchangeRuleInfo ERI, SystemLog sl) //修改兑换说明
        {
            string spName = "sp_ExchangeRuleUpdate";
            // The rule is picked by ERI.ID and rewritten with name, note and both dates. The dates
            // go through the same DateTime.Parse step as in ExchangeRuleAdd, with the same
            // exceptions for unreadable or null text.
            dp.addParamenters("@id", ERI.ID);
            dp.addParamenters("@name", ERI.Name);
            dp.addParamenters("@note", ERI.Note);
            dp.addParamenters("@startTime", DateTime.Parse(ERI.StartTime));
            dp.addParamenters("@endTime", DateTime.Parse(ERI.EndTime));
            dp.addParamenters("@adminID", sl.Userid);
            dp.addParamenters("@content", sl.Content);
            // As with the other writers, any nonzero scalar returns true and only 0 returns false.
            int state = dp.execSPScalar(spName); //0：添加失败，1：添加成功
            if (state == 0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        #endregion     
    }
}
