/*
 * Reads and writes the points and referral settings, exchange orders, reports and member point
 * operations by calling SQL Server stored procedures or queries through one shared SqlDataport
 * field. Each method adds named parameters to that field and then runs one procedure or query. The
 * rows come back in one of three forms: mapped into model objects, handed back as a table or page,
 * or reduced to a scalar that becomes a bool or is returned raw. Only IntegralMoneyReport,
 * IntegralOperat and GetOperate reset the parameter list first, and
 * ActivityIntegralRateInfoSameGet swaps in a fresh SqlDataport.
 */
using System;
using System.Data;
using sydania.IDAL;
using sydania.Model;
using sydania.DataProviders;
using System.Collections.Generic;
using System.Text;
namespace sydania.DataProviders
{
    /// <summary>
    /// ISpread implementation in which every method is a thin wrapper over a single database call,
    /// so the rules about values, overlaps and results live in the named stored procedures rather
    /// than here.
    /// </summary>
    public class Spread : ISpread
    {
        /// <summary>
        /// One SqlDataport shared by every method of this instance, so parameters added by one call
        /// sit on the same object the next call uses; concurrent calls on one Spread share it as
        /// well.
        /// </summary>
        SqlDataport dp = new SqlDataport();
        #region 活跃度积分比率管理
        public IList<ActivityIntegralRate> ActivityIntegralRateInfoSelect(int id)
        {
            // When the procedure returns no rows, the loop is skipped and the caller gets an empty
            // list, never null.
            IList<ActivityIntegralRate> oList = new List<ActivityIntegralRate>();
            ActivityIntegralRate oIR = null;
            // The id is passed straight through, and which rows it selects is decided entirely by
            // sp_ActivityIntegralRateInfoSelect.
            dp.addParamenters("@id", id);
            DataTable dt = dp.execSPGetDataTable("sp_ActivityIntegralRateInfoSelect");
            foreach (DataRow dr in dt.Rows)
            {
                oIR = new ActivityIntegralRate();
                // A NULL column yields DBNull, whose ToString is an empty string, so int.Parse or
                // float.Parse throws a FormatException and the whole call fails with no partial
                // list; every mapped column must therefore be non-null.
                oIR.ID = int.Parse(dr["id"].ToString());
                oIR.Name = dr["name"].ToString();
                // float.Parse uses the current culture, so a text such as "0.05" reads as 0.05
                // only where the decimal separator is a dot.
                oIR.Rate = float.Parse(dr["rate"].ToString());
                oIR.RateShow = dr["rateShow"].ToString();
                oIR.Integral = float.Parse(dr["integral"].ToString());
                // Each date goes text to DateTime and back to text, which drops the time part and
                // formats it in the current culture's short date pattern: a start of 2 March at
                // 08:30 comes back as just the date.
                oIR.StartTime = Convert.ToDateTime(dr["startTime"].ToString()).ToShortDateString();
                oIR.EndTime = Convert.ToDateTime(dr["endTime"].ToString()).ToShortDateString();
                oIR.PostTime = Convert.ToDateTime(dr["postTime"].ToString()).ToShortDateString();
                oList.Add(oIR);
            }
            return oList;
        }

        /// <summary>
        /// Paged listing through the generic procedure UP_GetDataList, which receives the column
        /// list, table, sort and filter as text plus the page index and size, and the result is
        /// returned as DataTableData.
        /// </summary>
        public DataTableData ActivityIntegralRateInfoSelect(int pagesize, int pageindex)
        {
            // The rateShow column is rate multiplied by 100 and cast to text, so a stored rate of
            // 0.05 is listed as a figure of 5, with any decimal places the column type carries.
            StringBuilder strGetFields = new StringBuilder(" id,[name],startTime,endTime,rate,(cast(rate*100 as varchar(8000))) as rateShow   ,integral,postTime");
            StringBuilder tblName = new StringBuilder(" tbl_ActivityIntegralRate");
            StringBuilder strOrder = new StringBuilder("startTime desc ");
            // Only rows with isDelete=0 are listed, the same soft-delete filter the overlap query
            // below applies.
            StringBuilder strWhere = new StringBuilder("isDelete=0");

            dp.addParamenters("@strGetFields", strGetFields.ToString());
            dp.addParamenters("@tblName", tblName.ToString());
            // The sort text "startTime desc" is handed over as @fldName, so the newest activity
            // periods come first.
            dp.addParamenters("@fldName", strOrder.ToString());
            dp.addParamenters("@strWhere", strWhere.ToString());
            dp.addParamenters("@PageIndex", pageindex);
            dp.addParamenters("@PageSize", pagesize);
            return dp.execSPGetPageDataTable("UP_GetDataList");
        }
        public DataRow ActivityIntegralRateInfoSameGet(string start, string end)
        {
            // Builds one T-SQL batch that looks for non-deleted rate rows whose period touches
            // start..end, trying four tests in order and running the first that matches: a row
            // containing start, a row containing end, a row starting inside the range, a row
            // ending inside it. For an existing 1st to 10th row, a range of 5th to 20th hits the
            // first test, 0th to 3rd misses it and hits the second, and 0th to 20th hits only the
            // third.
            StringBuilder strSql = new StringBuilder();
            // A null start or end becomes an empty string before Replace, and every single quote
            // is doubled so the value stays inside the T-SQL string literal it is spliced into.
            strSql.Append(@"
                    declare @startTime datetime
                    set @startTime='"+(start ?? string.Empty).Replace("'", "''")+@"'
                    declare @endTime datetime
                    set @endTime='"+(end ?? string.Empty).Replace("'", "''")+@"'
                    if exists( select * from  tbl_ActivityIntegralRate 
                    where @startTime between startTime and endTime and isDelete=0) 
                    begin  select * from  tbl_ActivityIntegralRate 
                    where @startTime between startTime and endTime and isDelete=0
                    end 
                    else
                    begin
                     if exists( select * from  tbl_ActivityIntegralRate 
	                    where @endTime between startTime and endTime and isDelete=0) 
                    begin select * from  tbl_ActivityIntegralRate 
	                    where @endTime between startTime and endTime and isDelete=0
                    end 
                     else
                    begin
	                    if exists( select * from  tbl_ActivityIntegralRate 
		                    where startTime between @startTime and @endTime and isDelete=0) 
	                    begin select * from  tbl_ActivityIntegralRate 
		                    where startTime between @startTime and @endTime and isDelete=0
	                    end 
	                    ELSE
		                    if exists( select * from  tbl_ActivityIntegralRate 
		                    where endTime between @startTime and @endTime and isDelete=0) 
		                    begin 
		                      select * from  tbl_ActivityIntegralRate 
			                    where endTime between @startTime and @endTime and isDelete=0
		                    end
	                    END
	                    end");
            // The field is replaced with a new SqlDataport before the query, and every later call
            // on this Spread instance keeps using that new object.
            dp = new SqlDataport();
            // The text query runs as is, and the one row getRowResult hands back comes from
            // whichever of the four branches matched first.
            return dp.getRowResult(strSql.ToString());
        }
        public bool ActivityIntegralRateInfoAdd(ActivityIntegralRate OIRI, SystemLog sl)
        {
            bool flag = false;
            dp.addParamenters("@name", OIRI.Name);
            dp.addParamenters("@startTime", OIRI.StartTime);
            dp.addParamenters("@endTime", OIRI.EndTime);
            dp.addParamenters("@rate", OIRI.Rate);
            dp.addParamenters("@integral", OIRI.Integral);
            dp.addParamenters("@adminID", sl.Userid);
            dp.addParamenters("@content", sl.Content);
            // The procedure's scalar is turned into a bool where exactly 1 means success; 0,
            // negative numbers or any other value all give false.
            int r = dp.execSPScalar("sp_ActivityIntegralRateInfoAdd");
            if (r == 1) { flag = true; }
            return flag;
        }

        /// <summary>
        /// 这个方法和ActivityIntegralRateInfoAdd唯一不同的地方就是返回的根本不同。
        /// ActivityIntegralRateInfoAdd返回的是bool，1表示成功，其他表示失败。
        /// ActivityIntegralRateInfoAdd1返回的是int。
        /// </summary>
        public int ActivityIntegralRateInfoAdd1(ActivityIntegralRate OIRI, SystemLog sl)
        {
            // Sends exactly the same parameters to the same procedure as
            // ActivityIntegralRateInfoAdd, including the admin id and log content used for the
            // system log.
            dp.addParamenters("@name", OIRI.Name);
            dp.addParamenters("@startTime", OIRI.StartTime);
            dp.addParamenters("@endTime", OIRI.EndTime);
            dp.addParamenters("@rate", OIRI.Rate);
            dp.addParamenters("@integral", OIRI.Integral);
            dp.addParamenters("@adminID", sl.Userid);
            dp.addParamenters("@content", sl.Content);
            // The scalar is returned unchanged so the caller can tell apart the different codes
            // the procedure may return, which the bool version folds into false.
            int r = dp.execSPScalar("sp_ActivityIntegralRateInfoAdd");
            return r;
        }
        public bool ActivityIntegralRateInfoUpdate(ActivityIntegralRate OIRI, SystemLog sl)
        {
            bool flag = false;
            // The row to change is picked by @Id, and every other field is overwritten with the
            // values on the passed object.
            dp.addParamenters("@Id", OIRI.ID);
            dp.addParamenters("@name", OIRI.Name);
            dp.addParamenters("@startTime", OIRI.StartTime);
            dp.addParamenters("@endTime", OIRI.EndTime);
            dp.addParamenters("@rate", OIRI.Rate);
            dp.addParamenters("@integral", OIRI.Integral);
            dp.addParamenters("@adminID", sl.Userid);
            dp.addParamenters("@content", sl.Content);
            // Success is again an exact scalar of 1 from the procedure.
            int r = dp.execSPScalar("sp_ActivityIntegralRateInfoUpdate");
            if (r == 1) { flag = true; }
            return flag;
        }

        public int  ActivityIntegralRateInfoUpdate1(ActivityIntegralRate OIRI, SystemLog sl)
        {
            bool flag = false;
            // Same parameters and procedure as ActivityIntegralRateInfoUpdate.
            dp.addParamenters("@Id", OIRI.ID);
            dp.addParamenters("@name", OIRI.Name);
            dp.addParamenters("@startTime", OIRI.StartTime);
            dp.addParamenters("@endTime", OIRI.EndTime);
            dp.addParamenters("@rate", OIRI.Rate);
            dp.addParamenters("@integral", OIRI.Integral);
            dp.addParamenters("@adminID", sl.Userid);
            dp.addParamenters("@content", sl.Content);
            int r = dp.execSPScalar("sp_ActivityIntegralRateInfoUpdate");
            // Returns the procedure's raw code rather than a bool.
            return r;
        }
        public bool ActivityIntegralRateInfoDelete(ActivityIntegralRate OIRI, SystemLog sl)
        {
            bool flag = false;
            // Only the id and the admin log fields are sent, and the procedure alone decides
            // whether the delete is physical or sets isDelete.
            dp.addParamenters("@adminID", sl.Userid);
            dp.addParamenters("@content", sl.Content);
            dp.addParamenters("@ID", OIRI.ID);
            int r = dp.execSPScalar("sp_ActivityIntegralRateInfoDelete");
            // true only when the procedure's scalar is 1.
            if (r == 1) { flag = true; }
            return flag;
        }
        #endregion

        #region 订馆积分比率管理
        public IList<ReserveIntegralRate> ReserveIntegralRateInfoSelect(int id, int classID)
        {
            // Booking point rate rows are looked up by both id and classID, and the result is an
            // empty list when nothing matches.
            IList<ReserveIntegralRate> oList = new List<ReserveIntegralRate>();
            ReserveIntegralRate oIR = null;
            dp.addParamenters("@id", id);
            dp.addParamenters("@classID", classID);
            DataTable dt = dp.execSPGetDataTable("sp_ReserveIntegralRateSelect");
            foreach (DataRow dr in dt.Rows)
            {
                oIR = new ReserveIntegralRate();
                oIR.ID = int.Parse(dr["id"].ToString());
                oIR.Rate = float.Parse(dr["rate"].ToString());
                // classID, startSpan and endSpan must all be non-null numeric text or the parse
                // throws and no list is returned.
                oIR.ClassID = int.Parse(dr["classID"].ToString());
                oIR.RateShow = dr["rateShow"].ToString();
                // startSpan and endSpan are read as floats, and how a value is matched against the
                // span is up to the procedures that use these rows.
                oIR.StartSpan = float.Parse(dr["startSpan"].ToString());
                oIR.EndSpan = float.Parse(dr["endSpan"].ToString());
                oList.Add(oIR);
            }
            return oList;
        }

        public bool ReserveIntegralRateInfoAdd(ReserveIntegralRate OIRI, SystemLog sl)
        {
            bool flag = false;
            // Sends the class, both span ends and the rate plus the admin log fields, and treats a
            // scalar of 1 as success.
            dp.addParamenters("@classID", OIRI.ClassID);
            dp.addParamenters("@startSpan", OIRI.StartSpan);
            dp.addParamenters("@endSpan", OIRI.EndSpan);
            dp.addParamenters("@rate", OIRI.Rate);
            dp.addParamenters("@adminID", sl.Userid);
            dp.addParamenters("@content", sl.Content);
            int r = dp.execSPScalar("sp_ReserveIntegralRateInfoAdd");
            if (r == 1) { flag = true; }
            return flag;
        }
        public bool ReserveIntegralRateInfoUpdate(ReserveIntegralRate OIRI, SystemLog sl)
        {
            bool flag = false;
            // The row to update is chosen by @ID, and all other span and rate values are replaced.
            dp.addParamenters("@ID", OIRI.ID);
            dp.addParamenters("@classID", OIRI.ClassID);
            dp.addParamenters("@startSpan", OIRI.StartSpan);
            dp.addParamenters("@endSpan", OIRI.EndSpan);
            dp.addParamenters("@rate", OIRI.Rate);
            dp.addParamenters("@adminID", sl.Userid);
            dp.addParamenters("@content", sl.Content);
            int r = dp.execSPScalar("sp_ReserveIntegralRateInfoUpdate");
            if (r == 1) { flag = true; }
            return flag;
        }
        public bool ReserveIntegralRateInfoDelete(ReserveIntegralRate OIRI, SystemLog sl)
        {
            bool flag = false;
            // Delete is by @ID alone, with the admin id and log content passed along.
            dp.addParamenters("@ID", OIRI.ID);
            dp.addParamenters("@adminID", sl.Userid);
            dp.addParamenters("@content", sl.Content);
            int r = dp.execSPScalar("sp_ReserveIntegralRateInfoDelete");
            if (r == 1) { flag = true; }
            return flag;
        }
        #endregion

        #region 积分兑换券管理
        /// <summary>
        /// 查询
        /// </summary>
        public IList<IntegralMoney> IntegralMoneyRateInfoSelect(int id)
        {
            // Maps each row of sp_IntegralMoneyRateinfoSelect into an IntegralMoney, and any NULL
            // numeric column makes the parse throw.
            IList<IntegralMoney> oList = new List<IntegralMoney>();
            IntegralMoney oIR = null;
            dp.addParamenters("@id", id);
            DataTable dt = dp.execSPGetDataTable("sp_IntegralMoneyRateinfoSelect");
            foreach (DataRow dr in dt.Rows)
            {
                oIR = new IntegralMoney();
                oIR.ID = int.Parse(dr["id"].ToString());
                oIR.Money = float.Parse(dr["money"].ToString());
                oIR.Integral = float.Parse(dr["integral"].ToString());
                // spreadIntegral and expendIntegral are two separate point amounts stored on the
                // same exchange rate row, and both are copied across.
                oIR.SpreadIntegral = float.Parse(dr["spreadIntegral"].ToString());
                oIR.ExpendIntegral = float.Parse(dr["expendIntegral"].ToString());
                oList.Add(oIR);
            }
            return oList;
        }

        /// <summary>
        /// 分页
        /// </summary>
        public DataTableData IntegralMoneyRateInfoSelect(IntegralMoney info)
        {
            // The paged overload calls the same procedure as the list overload but passes the id
            // as text and lets SqlDataport apply PageSize and PageIndex.
            dp.addParamenters("@id", info.ID.ToString());
            return dp.execSPGetPageDataTable("sp_IntegralMoneyRateinfoSelect", info.PageSize, info.PageIndex);
        }

        /// <summary>
        /// 增加
        /// </summary>
        public bool IntegralMoneyRateInfoAdd(IntegralMoney OIRI, SystemLog sl)
        {
            bool flag = false;
            // The money, the integral and the two point amounts are sent together with the admin
            // log fields, and only a scalar of 1 counts as success.
            dp.addParamenters("@money", OIRI.Money);
            dp.addParamenters("@integral", OIRI.Integral);

            dp.addParamenters("@expendIntegral", OIRI.ExpendIntegral);
            dp.addParamenters("@spreadIntegral", OIRI.SpreadIntegral);
            dp.addParamenters("@adminID", sl.Userid);
            dp.addParamenters("@content", sl.Content);
            int r = dp.execSPScalar("sp_IntegralMoneyRateInfoAdd");
            if (r == 1) { flag = true; }
            return flag;
        }

        /// <summary>
        /// 更新
        /// </summary>
        public bool IntegralMoneyInfoUpdate(IntegralMoney OIRI, SystemLog sl)
        {
            bool flag = false;
            // Updates the exchange rate row chosen by @ID with all four amounts.
            dp.addParamenters("@ID", OIRI.ID);
            dp.addParamenters("@money", OIRI.Money);

            dp.addParamenters("@expendIntegral", OIRI.ExpendIntegral);
            dp.addParamenters("@SpreadIntegral", OIRI.SpreadIntegral);
            dp.addParamenters("@integral", OIRI.Integral);
            dp.addParamenters("@adminID", sl.Userid);
            dp.addParamenters("@content", sl.Content);
            int r = dp.execSPScalar("sp_IntegralMoneyRateInfoUpdate");
            if (r == 1) { flag = true; }
            return flag;
        }

        /// <summary>
        /// 删除
        /// </summary>
        public bool IntegralMoneyRateInfoDelete(IntegralMoney OIRI, SystemLog sl)
        {
            bool flag = false;
            // Removes the exchange rate row by @ID and logs the admin and content.
            dp.addParamenters("@ID", OIRI.ID);
            dp.addParamenters("@adminID", sl.Userid);
            dp.addParamenters("@content", sl.Content);
            int r = dp.execSPScalar("sp_IntegralMoneyRateInfoDelete");
            if (r == 1) { flag = true; }
            return flag;
        }
        #endregion

        #region 积分兑换券订单管理

        /// <summary>
        /// Explicit interface implementation, so this method can be called only through an ISpread
        /// reference and not on a variable typed as Spread.
        /// </summary>
        IList<IntegralMoneyOrder> ISpread.IntegralMoneyOrderRateInfoSelect(int id)
        {
            IList<IntegralMoneyOrder> oList = new List<IntegralMoneyOrder>();
            IntegralMoneyOrder oIR = null;
            dp.addParamenters("@id", id);
            DataTable dt = dp.execSPGetDataTable("sp_IntegralMoneyOrderSelect");
            foreach (DataRow dr in dt.Rows)
            {
                oIR = new IntegralMoneyOrder();
                oIR.ID = int.Parse(dr["id"].ToString());
                oIR.UserID = int.Parse(dr["userID"].ToString());
                // The column is read as "MoneyID", which links the order to the exchange rate row
                // it was placed against.
                oIR.MoneyId = int.Parse(dr["MoneyID"].ToString());
                oIR.Integral = float.Parse(dr["integral"].ToString());
                oIR.Money = float.Parse(dr["money"].ToString());
                // postTime is copied as raw text here, without the short date formatting the
                // activity rate list applies.
                oIR.PostTime = dr["postTime"].ToString();
                oIR.State = int.Parse(dr["state"].ToString());
                oIR.ExpendIntegral = float.Parse(dr["expendIntegral"].ToString());
                oIR.SpreadIntegral = float.Parse(dr["spreadIntegral"].ToString());
                oList.Add(oIR);
            }
            return oList;
        }

        /// <summary>
        /// 增加
        /// </summary>
        public bool IntegralMoneyOrderRateInfoAdd(IntegralMoneyOrder OIRI, SystemLog sl)
        {
            bool flag = false;
            // Records the user, the chosen exchange rate id and the amounts on the order, and
            // success is a scalar of exactly 1.
            dp.addParamenters("@userID", OIRI.UserID);
            dp.addParamenters("@moneyID", OIRI.MoneyId);
            dp.addParamenters("@integral", OIRI.Integral);
            dp.addParamenters("@money", OIRI.Money);
            dp.addParamenters("@expendIntegral", OIRI.ExpendIntegral);
            dp.addParamenters("@spreadIntegral", OIRI.SpreadIntegral);
            int r = dp.execSPScalar("sp_IntegralMoneyOrderAdd");
            if (r == 1) { flag = true; }
            return flag;
        }

        /// <summary>
        /// 更新
        /// </summary>
        public bool IntegralMoneyOrderRateInfoUpdate(IntegralMoneyOrder OIRI, SystemLog sl)
        {
            bool flag = false;
            dp.addParamenters("@ID", OIRI.ID);
            // Only the state and a remark are changed on the order picked by @ID, and the admin id
            // and content go along for the log.
            dp.addParamenters("@state", OIRI.State);
            dp.addParamenters("@adminID", sl.Userid);
            dp.addParamenters("@content", sl.Content);
            dp.addParamenters("@remark", OIRI.Remark);
            int r = dp.execSPScalar("sp_IntegralMoneyOrderUpdate");
            if (r == 1) { flag = true; }
            return flag;
        }
        #endregion

        #region 积分兑换券报表统计
        public DataTable IntegralReport()
        {
            // Adds no parameters of its own and returns the whole report table from
            // sp_UserIntegralReport with no paging.
            DataTable dt = dp.execSPGetDataTable("sp_UserIntegralReport");
            return dt;
        }
        #endregion

        #region 积分及现金订单报表管理
        public DataTableData IntegralMoneyReport(int id, string startDate, string endDate, int state, string email, int pageSize, int currPageIndex)
        {
            // Clears whatever parameters an earlier call left on the shared instance, so only the
            // five filters below reach the procedure.
            dp.DelParamenters();
            dp.addParamenters("@id", id);
            dp.addParamenters("@startDate", startDate);
            dp.addParamenters("@endDate", endDate);
            dp.addParamenters("@state", state);
            dp.addParamenters("@email", email);
            // The filters combine with paging done by SqlDataport using pageSize and
            // currPageIndex.
            return dp.execSPGetPageDataTable("sp_IntegralMoneyOrderDetail", pageSize, currPageIndex);
        }
        #endregion

        #region 积分及现金订单查询用户是否有未审核的订单
        public int NoCheckMoneyCount()
        {
            // Plain text query counting exchange orders whose state is 0.
            string sql = "select count(id) from tbl_IntegralMoneyOrder where state = 0";
            DataRow dr = dp.getRowResult(sql);
            // COUNT always yields a single non-null value, so the first column of the returned row
            // converts straight to int, and 0 means no such orders.
            return Convert.ToInt32(dr[0]);
        }
        #endregion

        #region 积分规则分类表管理
        /// <summary>
        /// 查询
        /// </summary>
        public DataTableData IntegralRuleClassSelect(string tableName, int pageSize, int currPageIndex)
        {
            // The table name is a parameter, so the single procedure sp_IntegralRateClassSelect
            // serves several rule-class tables, and the caller decides which one.
            dp.addParamenters("@tableName", tableName);
            return dp.execSPGetPageDataTable("sp_IntegralRateClassSelect", pageSize, currPageIndex);
        }

        /// <summary>
        /// 增加
        /// </summary>
        public int IntegralRuleClassAdd(string tableName, IntegralRuleClass IRC, SystemLog sl)
        {
            // Adds a class row to the named table with its name, period and note; the procedure's
            // scalar is returned raw.
            dp.addParamenters("@tableName", tableName);
            dp.addParamenters("@name", IRC.Name);
            dp.addParamenters("@startTime", IRC.StartTime);
            dp.addParamenters("@endTime", IRC.EndTime);
            dp.addParamenters("@note", IRC.Note);
            dp.addParamenters("@adminID", sl.Userid);
            dp.addParamenters("@content", sl.Content);
            return dp.execSPScalar("sp_IntegralRateClassAdd");
        }

        /// <summary>
        /// 更新
        /// </summary>
        public int IntegralRuleClassUpdate(string tableName, IntegralRuleClass IRC, SystemLog sl)
        {
            dp.addParamenters("@tableName", tableName);
            // The class row to change is chosen by @id inside the table named by @tableName.
            dp.addParamenters("@id", IRC.ID);
            dp.addParamenters("@name", IRC.Name);
            dp.addParamenters("@startTime", IRC.StartTime);
            dp.addParamenters("@endTime", IRC.EndTime);
            dp.addParamenters("@note", IRC.Note);
            dp.addParamenters("@adminID", sl.Userid);
            dp.addParamenters("@content", sl.Content);
            return dp.execSPScalar("sp_IntegralRateClassUpdate");
        }

        /// <summary>
        /// 删除
        /// </summary>
        public int IntegralRuleClassDelete(string tableName,string childTableName, int ID, SystemLog sl)
        {
            dp.addParamenters("@tableName", tableName);
            // The child table name is passed as well, so the procedure can deal with rows that
            // depend on the class being deleted.
            dp.addParamenters("@childTableName", childTableName);
            dp.addParamenters("@ID", ID);
            dp.addParamenters("@adminID", sl.Userid);
            dp.addParamenters("@content", sl.Content);
            return dp.execSPScalar("sp_IntegralRateClassDelete");
        }
        #endregion

        #region 推广查询
        /// <summary>
        /// 推广查询
        /// </summary>
        public DataTableData SpreadSearch(UserInfo info)
        {
            // Referral search filtered by referrer id, email, nickname and time range; the ids are
            // converted to text before they are sent.
            dp.addParamenters("@extendId", info.ExtendUserID.ToString());
            dp.addParamenters("@email", info.Email);
            dp.addParamenters("@nickName", info.NickName);
            dp.addParamenters("@startTime", info.StartTime);
            dp.addParamenters("@endTime", info.EndTime);
            // IsGetTotal is sent as text, and the procedure uses it to choose between returning
            // totals and the detail page.
            dp.addParamenters("@isGetTotal",info.IsGetTotal.ToString());
            return dp.execSPGetPageDataTable("sp_extendRelationSelect", info.PageSize, info.PageIndex);
        }

        /// <summary>
        /// 推广人详情
        /// </summary>
        public DataTableData SpreadSearchDetail(UserInfo info)
        {
            // Detail for one referred user under one referrer, with the same time range and total
            // switch as the search above.
            dp.addParamenters("@extendId", info.ExtendUserID.ToString());
            dp.addParamenters("@userID", info.UserId.ToString());
            dp.addParamenters("@startTime", info.StartTime);
            dp.addParamenters("@endTime", info.EndTime);
            dp.addParamenters("@isGetTotal", info.IsGetTotal.ToString());
            // The procedure name is written with square brackets, which SQL Server accepts as a
            // quoted identifier.
            return dp.execSPGetPageDataTable("[sp_extendRelationSelectDetail]", info.PageSize, info.PageIndex);
        }

        /// <summary>
        /// 验证
        /// </summary>
        /// <param name="extendUserID">推广人</param>
        /// <param name="userID">被推广人</param>
        public int SpreadCheck(int extendUserID, int userID)
        {
            // Both ids are sent as text, and the scalar from sp_extendRelationCheck is handed back
            // unchanged for the caller to interpret.
            dp.addParamenters("@extendUserID", extendUserID.ToString());
            dp.addParamenters("@userID", userID.ToString());
            return dp.execSPScalar("[sp_extendRelationCheck]");
        }
        #endregion

        #region 注册积分规则管理
        /// <summary>
        /// 查询注册积分规则
        /// </summary>
        public DataTableData RegIntegralRuleSelect(int id, int pageSize, int pageIndex)
        {
            // Paged listing of registration point rules filtered by id.
            dp.addParamenters("@id", id);
            return dp.execSPGetPageDataTable("sp_RegIntegralRuleSelect", pageSize, pageIndex);
        }

        /// <summary>
        /// 添加注册积分规则
        /// </summary>
        public int RegIntegralRuleAdd(RegIntegralRule reg, SystemLog sl)
        {
            // A registration rule carries a name, a point amount, a validity period and a note,
            // all passed along with the admin log fields.
            dp.addParamenters("@name", reg.Name);
            dp.addParamenters("@integral", reg.Integral);
            dp.addParamenters("@startTime", reg.StartTime);
            dp.addParamenters("@endTime", reg.EndTime);
            dp.addParamenters("@note", reg.Note);
            dp.addParamenters("@adminID", sl.Userid);
            dp.addParamenters("@content", sl.Content);
            return dp.execSPScalar("sp_regIntegralRuleAdd");
        }

        /// <summary>
        /// 更新注册积分规则
        /// </summary>
        public int RegIntegralRuleUpdate(RegIntegralRule reg, SystemLog sl)
        {
            // Same fields as the add call plus @id to choose the row to update.
            dp.addParamenters("@id", reg.ID);
            dp.addParamenters("@name", reg.Name);
            dp.addParamenters("@integral", reg.Integral);
            dp.addParamenters("@startTime", reg.StartTime);
            dp.addParamenters("@endTime", reg.EndTime);
            dp.addParamenters("@note", reg.Note);
            dp.addParamenters("@adminID", sl.Userid);
            dp.addParamenters("@content", sl.Content);
            return dp.execSPScalar("sp_regIntegralRuleUpdate");
        }

        /// <summary>
        /// 删除注册积分规则
        /// </summary>
        public int RegIntegralRuleDelete(int id, SystemLog sl)
        {
            // Delete by id, with the result code returned raw.
            dp.addParamenters("@id", id);
            dp.addParamenters("@adminID", sl.Userid);
            dp.addParamenters("@content", sl.Content);
            return dp.execSPScalar("sp_regIntegralRuleDelete");
        }
        #endregion

        #region 呼点计算规则管理
        /// <summary>
        /// 呼点计算规则管理查询
        /// </summary>
        public DataTableData OrderBaseIntegralRuleSelect(int id, int pageSize, int pageIndex)
        {
            // Paged listing of the order point rules filtered by id.
            dp.addParamenters("@id", id);
            return dp.execSPGetPageDataTable("sp_OrderBaseIntegralRuleSelect", pageSize, pageIndex);
        }

        /// <summary>
        /// 呼点计算规则添加
        /// </summary>
        public int OrderBaseIntegralRuleAdd(OrderBaseIntegralRule order, SystemLog sl)
        {
            // Each order rule has a name, integral, period and note; the scalar from the procedure
            // is returned raw.
            dp.addParamenters("@name", order.Name);
            dp.addParamenters("@integral", order.Integral);
            dp.addParamenters("@startTime", order.StartTime);
            dp.addParamenters("@endTime", order.EndTime);
            dp.addParamenters("@note", order.Note);
            dp.addParamenters("@adminID", sl.Userid);
            dp.addParamenters("@content", sl.Content);
            return dp.execSPScalar("sp_OrderBaseIntegralRuleAdd");
        }

        /// <summary>
        /// 呼点计算规则更新
        /// </summary>
        public int OrderBaseIntegralRuleUpdate(OrderBaseIntegralRule order, SystemLog sl)
        {
            // Rewrites every field of the rule picked by @id.
            dp.addParamenters("@id", order.ID);
            dp.addParamenters("@name", order.Name);
            dp.addParamenters("@integral", order.Integral);
            dp.addParamenters("@startTime", order.StartTime);
            dp.addParamenters("@endTime", order.EndTime);
            dp.addParamenters("@note", order.Note);
            dp.addParamenters("@adminID", sl.Userid);
            dp.addParamenters("@content", sl.Content);
            return dp.execSPScalar("sp_OrderBaseIntegralRuleUpdate");
        }

        /// <summary>
        /// 呼点计算规则删除
        /// </summary>
        public int OrderBaseIntegralRuleDelete(int id, SystemLog sl)
        {
            // Deletes by id and logs the admin and content.
            dp.addParamenters("@id", id);
            dp.addParamenters("@adminID", sl.Userid);
            dp.addParamenters("@content", sl.Content);
            return dp.execSPScalar("sp_OrderBaseIntegralRuleDelete");
        }
        #endregion

        #region 作废订单呼点计算规则管理
        /// <summary>
        /// 作废订单呼点计算规则管理查询
        /// </summary>
        public DataTableData FalseOrderRuleSelect(int id, int pageSize, int pageIndex)
        {
            // Paged listing of the void-order point rules filtered by id.
            dp.addParamenters("@id", id);
            return dp.execSPGetPageDataTable("sp_FalseOrderRuleSelect", pageSize, pageIndex);
        }

        /// <summary>
        /// 作废订单呼点计算规则添加
        /// </summary>
        public int FalseOrderRuleAdd(FalseOrderRule order, SystemLog sl)
        {
            // Same shape as the order rules (name, integral, period, note), but sent to the
            // sp_FalseOrderRule procedures.
            dp.addParamenters("@name", order.Name);
            dp.addParamenters("@integral", order.Integral);
            dp.addParamenters("@startTime", order.StartTime);
            dp.addParamenters("@endTime", order.EndTime);
            dp.addParamenters("@note", order.Note);
            dp.addParamenters("@adminID", sl.Userid);
            dp.addParamenters("@content", sl.Content);
            return dp.execSPScalar("sp_FalseOrderRuleAdd");
        }

        /// <summary>
        /// 作废订单呼点计算规则更新
        /// </summary>
        public int FalseOrderRuleUpdate(FalseOrderRule order, SystemLog sl)
        {
            // Update by @id with all fields replaced.
            dp.addParamenters("@id", order.ID);
            dp.addParamenters("@name", order.Name);
            dp.addParamenters("@integral", order.Integral);
            dp.addParamenters("@startTime", order.StartTime);
            dp.addParamenters("@endTime", order.EndTime);
            dp.addParamenters("@note", order.Note);
            dp.addParamenters("@adminID", sl.Userid);
            dp.addParamenters("@content", sl.Content);
            return dp.execSPScalar("sp_FalseOrderRuleUpdate");
        }

        /// <summary>
        /// 作废订单呼点计算规则删除
        /// </summary>
        public int FalseOrderRuleDelete(int id, SystemLog sl)
        {
            // Delete by id, returning the procedure's code.
            dp.addParamenters("@id", id);
            dp.addParamenters("@adminID", sl.Userid);
            dp.addParamenters("@content", sl.Content);
            return dp.execSPScalar("sp_FalseOrderRuleDelete");
        }
        #endregion

        #region 呼点被分发人数限制管理
        /// <summary>
        /// 呼点被分发人数限制管理查询
        /// </summary>
        public DataTableData SpreadDepthRuleSelect(int id, int pageSize, int pageIndex)
        {
            // Paged listing of the depth limit rules filtered by id.
            dp.addParamenters("@id", id);
            return dp.execSPGetPageDataTable("sp_SpreadDepthRuleSelect", pageSize, pageIndex);
        }

        /// <summary>
        /// 呼点被分发人数限制添加
        /// </summary>
        public int SpreadDepthRuleAdd(SpreadDepthRule spread, SystemLog sl)
        {
            dp.addParamenters("@name", spread.Name);
            dp.addParamenters("@startTime", spread.StartTime);
            dp.addParamenters("@endTime", spread.EndTime);
            // The depth value is the limit this rule sets, and it applies over the rule's start
            // and end period.
            dp.addParamenters("@depth", spread.Depth);
            dp.addParamenters("@note", spread.Note);
            dp.addParamenters("@adminID", sl.Userid);
            dp.addParamenters("@content", sl.Content);
            return dp.execSPScalar("sp_SpreadDepthRuleAdd");
        }

        /// <summary>
        /// 呼点被分发人数限制更新
        /// </summary>
        public int SpreadDepthRuleUpdate(SpreadDepthRule spread, SystemLog sl)
        {
            // Update by @id, sending the depth along with the name, period and note.
            dp.addParamenters("@id", spread.ID);
            dp.addParamenters("@name", spread.Name);
            dp.addParamenters("@startTime", spread.StartTime);
            dp.addParamenters("@endTime", spread.EndTime);
            dp.addParamenters("@depth", spread.Depth);
            dp.addParamenters("@note", spread.Note);
            dp.addParamenters("@adminID", sl.Userid);
            dp.addParamenters("@content", sl.Content);
            return dp.execSPScalar("sp_SpreadDepthRuleUpdate");
        }

        /// <summary>
        /// 呼点被分发人数限制删除
        /// </summary>
        public int SpreadDepthRuleDelete(int id, SystemLog sl)
        {
            // Delete by id with admin logging.
            dp.addParamenters("@id", id);
            dp.addParamenters("@adminID", sl.Userid);
            dp.addParamenters("@content", sl.Content);
            return dp.execSPScalar("sp_SpreadDepthRuleDelete");
        }
        #endregion

        #region 呼点被分发系数管理
        /// <summary>
        /// 呼点被分发系数管理查询
        /// </summary>
        public DataTableData SpreadDepthIntegralRuleSelect(int id, int classID, int pageSize, int pageIndex)
        {
            // Paged listing of the depth coefficients, filtered by id and by the class they belong
            // to.
            dp.addParamenters("@id", id);
            dp.addParamenters("@classID", classID);
            return dp.execSPGetPageDataTable("sp_SpreadDepthIntegralRuleSelect", pageSize, pageIndex);
        }

        /// <summary>
        /// 呼点被分发系数添加
        /// </summary>
        public int SpreadDepthIntegralRuleAdd(SpreadDepthIntegralRule spread, SystemLog sl)
        {
            dp.addParamenters("@classID", spread.ClassID);
            // Each coefficient row pairs a count (num) with a rate inside a class, and it carries
            // no period of its own.
            dp.addParamenters("@num", spread.Num);
            dp.addParamenters("@rate", spread.Rate);
            dp.addParamenters("@adminID", sl.Userid);
            dp.addParamenters("@content", sl.Content);
            return dp.execSPScalar("sp_SpreadDepthIntegralRuleAdd");
        }

        /// <summary>
        /// 呼点被分发系数更新
        /// </summary>
        public int SpreadDepthIntegralRuleUpdate(SpreadDepthIntegralRule spread, SystemLog sl)
        {
            // Update by @id, replacing the class, count and rate.
            dp.addParamenters("@id", spread.ID);
            dp.addParamenters("@classID", spread.ClassID);
            dp.addParamenters("@num", spread.Num);
            dp.addParamenters("@rate", spread.Rate);
            dp.addParamenters("@adminID", sl.Userid);
            dp.addParamenters("@content", sl.Content);
            return dp.execSPScalar("sp_SpreadDepthIntegralRuleUpdate");
        }

        /// <summary>
        /// 呼点被分发系数删除
        /// </summary>
        public int SpreadDepthIntegralRuleDelete(int id, SystemLog sl)
        {
            // Delete by id, returning the procedure's code.
            dp.addParamenters("@id", id);
            dp.addParamenters("@adminID", sl.Userid);
            dp.addParamenters("@content", sl.Content);
            return dp.execSPScalar("sp_SpreadDepthIntegralRuleDelete");
        }
        #endregion

        #region 推荐规则管理
        /// <summary>
        /// 推荐规则查询
        /// </summary>
        public DataTableData CommendDayRuleSelect(int id, int pageSize, int pageIndex)
        {
            // Paged listing of the recommend-day rules filtered by id.
            dp.addParamenters("@id", id);
            return dp.execSPGetPageDataTable("sp_CommendDayRuleSelect", pageSize, pageIndex);
        }

        /// <summary>
        /// 推荐规则添加
        /// </summary>
        public int CommendDayRuleAdd(CommendDayRule spread, SystemLog sl)
        {
            dp.addParamenters("@name", spread.Name);
            dp.addParamenters("@startTime", spread.StartTime);
            dp.addParamenters("@endTime", spread.EndTime);
            // The days value is the rule's day count, stored with its name, period and note.
            dp.addParamenters("@days", spread.Days);
            dp.addParamenters("@note", spread.Note);
            dp.addParamenters("@adminID", sl.Userid);
            dp.addParamenters("@content", sl.Content);
            return dp.execSPScalar("sp_CommendDayRuleAdd");
        }

        /// <summary>
        /// 推荐规则更新
        /// </summary>
        public int CommendDayRuleUpdate(CommendDayRule spread, SystemLog sl)
        {
            // Update by @id with every field replaced.
            dp.addParamenters("@id", spread.ID);
            dp.addParamenters("@name", spread.Name);
            dp.addParamenters("@startTime", spread.StartTime);
            dp.addParamenters("@endTime", spread.EndTime);
            dp.addParamenters("@days", spread.Days);
            dp.addParamenters("@note", spread.Note);
            dp.addParamenters("@adminID", sl.Userid);
            dp.addParamenters("@content", sl.Content);
            return dp.execSPScalar("sp_CommendDayRuleUpdate");
        }

        /// <summary>
        /// 推荐规则删除
        /// </summary>
        public int CommendDayRuleDelete(int id, SystemLog sl)
        {
            // Delete by id with admin logging.
            dp.addParamenters("@id", id);
            dp.addParamenters("@adminID", sl.Userid);
            dp.addParamenters("@content", sl.Content);
            return dp.execSPScalar("sp_CommendDayRuleDelete");
        }
        #endregion

        #region 推广报表
        /// <summary>
        /// 查询
        /// </summary>
        public DataTable SpreadReport(string startTime,string endTime,string eMail,int state)
        {
            // Unpaged report: the whole table from sp_ExtendReport for the time range, email and
            // state is returned in one go.
            dp.addParamenters("@startTime", startTime);
            dp.addParamenters("@endTime", endTime);
            dp.addParamenters("@eMail", eMail);
            dp.addParamenters("@state", state);
            return dp.execSPGetDataTable("sp_ExtendReport");
        }
        #endregion

        #region 会员积分操作表
        /// <summary>
        /// 创建积分操作条目
        /// </summary>
        public bool IntegralOperat(int userID, int source, float integral, int integralClassID, string note,SystemLog sl)
        {
            // Any exception raised while setting the parameters or running the procedure is caught
            // and turned into false, so the caller gets no detail about the failure.
            try
            {
                // Empties the shared parameter list first so parameters left by an earlier call
                // are not sent to this procedure.
                dp.ClearSqlPareamters();
                dp.addParamenters("@userID", userID);
                dp.addParamenters("@source", source);
                dp.addParamenters("@integral", integral);
                dp.addParamenters("@IntegralClassID", integralClassID);
                // restId and orderID are fixed at 0, so point changes made here are never tied to
                // an order.
                dp.addParamenters("@restId", 0);
                dp.addParamenters("@note", note);
                dp.addParamenters("@orderID", 0);
                dp.addParamenters("@adminID", sl.Userid);
                dp.addParamenters("@content", sl.Content);
                // The procedure's result is not read, so true means only that the call completed
                // without throwing.
                dp.execSP("sp_Member_Integral_UpdateNoReturn");
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 获取积分操作
        /// </summary>
        public DataSet GetOperate(string usermail, int pageindex, int pagesize)
        {
            // Resets the shared parameter list before adding the email and paging values.
            dp.ClearSqlPareamters();
            dp.addParamenters("@mail", usermail);
            dp.addParamenters("@pageindex", pageindex);
            dp.addParamenters("@pagesize", pagesize);
            // Paging is done by the procedure through @pageindex and @pagesize, and the result is
            // returned as a DataSet, which may hold more than one table.
            return dp.execSPGetDataSet("dp_getIntegral_Operate");
        }

        #endregion
    }
}
