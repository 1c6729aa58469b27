/*
 * Reads and updates gift-exchange records and builds statistics tables for admin screens, almost
 * entirely through stored procedures run on the class's dp data port; one order search builds its
 * own SELECT text instead. Each method queues its named parameters on dp, runs one command, and
 * then does one of three things: maps the rows into model objects, turns a scalar into a bool or
 * int, or returns the DataTable or DataSet as it came back. Many methods first assign a new
 * SqlDataport to dp, while the others run on whatever instance dp already holds. When a query
 * returns nothing, the list readers return one placeholder object and the table readers return
 * GetNullRecord's table built from the column names they expect.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using sydania.IDAL;
using System.Data;
using sydania.IDAL.admin;
using System.Collections;
using sydania.Model;

namespace sydania.DataProviders
{
    public partial class AdminUser : IAdminUser
    {
        #region "KPI_更改状态表"
        /// <summary>
        /// 兑换规则表
        /// </summary>
        /// <param name="ERI"></param>
        /// <param name="sl"></param>
        /// <returns></returns>
        public bool ExchangeRuleDelete(ExchangeRuleInfo ERI, SystemLog sl)
        {
            // Sends the rule id together with the admin id and log content, so the procedure gets
            // the log data in the same call as the delete.
            string sql = "sp_ExchangeRuleDelete";
            dp.addParamenters("@id", ERI.ID);
            dp.addParamenters("@adminID", sl.Userid);
            dp.addParamenters("@content", sl.Content);
            // Any non-zero scalar counts as success and only 0 maps to false, so whatever the
            // procedure returns on failure must be 0 for callers to see it.
            if (dp.execSPScalar(sql) == 0)
            { return false; }
            else { return true; }
        }
        # endregion

        #region "礼品表"
        /// <summary>
        /// Lists the gifts for one rule id and gift class by mapping each row of sp_GiftInfo_Selete
        /// into a GiftInfo; it uses dp as it stands and does not create a new SqlDataport first.
        /// </summary>
        public IList<GiftInfo> GiftInfo_Selete(int Ruleid, int Gfclass)
        {

            IList<GiftInfo> ILKPI = new List<GiftInfo>();

            string sql = "sp_GiftInfo_Selete";
            dp.addParamenters("@Ruleid", Ruleid);
            dp.addParamenters("@Gfclass", Gfclass);

            DataTable d = dp.execSPGetDataTable(sql);

            GiftInfo KPI;
            if (d != null)
            {
                for (int i = 0; i < d.Rows.Count; i++)
                {
                    KPI = new GiftInfo();
                    // Every field is read through ToString and then parsed, so a DBNull column
                    // becomes "" and int.Parse or float.Parse throws FormatException; these
                    // columns must be non-null. The float parses use the current culture's decimal
                    // separator.
                    KPI.ID = int.Parse(d.Rows[i]["ID"].ToString());
                    KPI.Name = Convert.ToString(d.Rows[i]["name"].ToString());
                    KPI.Price = float.Parse(d.Rows[i]["price"].ToString());
                    KPI.ExpendIntegral = float.Parse(d.Rows[i]["expendIntegral"].ToString());
                    KPI.SpreadIntegral = float.Parse(d.Rows[i]["spreadIntegral"].ToString());
                    // The integral values are also kept as whole-number strings for display, so
                    // 12.6 gives "13" while the float fields keep the fraction.
                    KPI.StrSpreadIntegral = float.Parse(d.Rows[i]["spreadIntegral"].ToString()).ToString("0");
                    KPI.StrExpendIntegral = float.Parse(d.Rows[i]["expendIntegral"].ToString()).ToString("0");
                    KPI.Stock = int.Parse(d.Rows[i]["stock"].ToString());
                    KPI.Sort = int.Parse(d.Rows[i]["sort"].ToString());
                    d.Dispose();
                    ILKPI.Add(KPI);
                }
            }
            else
            {
                // This branch runs only when the data port returns no table at all. The caller
                // then gets a one-element list whose gift has ID 0 and an empty name. A table with
                // zero rows instead gives an empty list, so callers must handle both shapes.
                KPI = new GiftInfo();
                KPI.ID = 0;
                KPI.Name = "";
                KPI.Price = 0;
                KPI.Stock = 0;
                ILKPI.Add(KPI);
            }
            return ILKPI;
        }

        //已选礼品
        public IList<GiftInfo> GiftHaveInfo_Selete(int Ruleid)
        {
            // Same row mapping as GiftInfo_Selete, but it filters only by rule id and calls
            // sp_GiftHaveInfo_Selete.
            IList<GiftInfo> ILKPI = new List<GiftInfo>();
            string sql = "sp_GiftHaveInfo_Selete";
            dp.addParamenters("@Ruleid", Ruleid);

            DataTable d = dp.execSPGetDataTable(sql);

            GiftInfo KPI;
            if (d != null)
            {
                for (int i = 0; i < d.Rows.Count; i++)
                {
                    KPI = new GiftInfo();
                    KPI.ID = int.Parse(d.Rows[i]["ID"].ToString());
                    KPI.Name = Convert.ToString(d.Rows[i]["name"].ToString());
                    KPI.Price = float.Parse(d.Rows[i]["price"].ToString());
                    KPI.ExpendIntegral = float.Parse(d.Rows[i]["expendIntegral"].ToString());
                    KPI.SpreadIntegral = float.Parse(d.Rows[i]["spreadIntegral"].ToString());
                    KPI.StrSpreadIntegral = float.Parse(d.Rows[i]["spreadIntegral"].ToString()).ToString("0");
                    KPI.StrExpendIntegral = float.Parse(d.Rows[i]["expendIntegral"].ToString()).ToString("0");
                    KPI.Stock = int.Parse(d.Rows[i]["stock"].ToString());
                    KPI.Sort = int.Parse(d.Rows[i]["sort"].ToString());
                    d.Dispose();
                    ILKPI.Add(KPI);
                }
            }
            else
            {
                KPI = new GiftInfo();
                KPI.ID = 0;
                KPI.Name = "";
                KPI.Price = 0;
                KPI.Stock = 0;
                // Unlike the GiftInfo_Selete placeholder, this one also sets Sort to 0.
                KPI.Sort = 0;
                ILKPI.Add(KPI);
            }
            return ILKPI;
        }

        #endregion
        # region "兑换配置表"
        /// <summary>
        /// Links one gift to one rule: the RuleID/GiftID pair and the log fields go to
        /// sp_ExchangeConfigInfoAdd, and any non-zero scalar is reported as true.
        /// </summary>
        public bool ExchangeConfigInfoAdd(ExchangeConfigInfo ECI, SystemLog sl)
        {
            string sql = "sp_ExchangeConfigInfoAdd";
            dp.addParamenters("@ruleID", ECI.RuleID);
            dp.addParamenters("@giftID", ECI.GiftID);
            dp.addParamenters("@adminID", sl.Userid);
            dp.addParamenters("@content", sl.Content);
            if (dp.execSPScalar(sql) == 0)
            { return false; }
            else { return true; }
        }
        /// <summary>
        /// Mirror of ExchangeConfigInfoAdd. It sends the same four parameters to the delete
        /// procedure, so a link is identified only by its rule and gift ids.
        /// </summary>
        public bool ExchangeConfigInfoDelete(ExchangeConfigInfo ECI, SystemLog sl)
        {
            string sql = "sp_ExchangeConfigInfoDelete";
            dp.addParamenters("@ruleID", ECI.RuleID);
            dp.addParamenters("@giftID", ECI.GiftID);
            dp.addParamenters("@adminID", sl.Userid);
            dp.addParamenters("@content", sl.Content);
            if (dp.execSPScalar(sql) == 0)
            { return false; }
            else { return true; }
        }

        #endregion


        # region "礼品订单表"
        //根据状态查询礼品订单信息
        public IList<GiftOrderInfo> GiftOrderInfoSelete(int ID, DateTime StartTime, DateTime EndTime, int giftstate)
        {
            // Mirror of the other overload's mapping, but the filtering is left to
            // sp_GiftOrderInfoSelete.
            IList<GiftOrderInfo> ILKPI = new List<GiftOrderInfo>();

            string sql = "sp_GiftOrderInfoSelete";
            // The order id, time window and state go through unchanged; the procedure alone
            // decides how a 0 id or a given state narrows the result.
            dp.addParamenters("@ID", ID);
            dp.addParamenters("@StartTime", StartTime);
            dp.addParamenters("@EndTime", EndTime);
            dp.addParamenters("@giftstate", giftstate);

            DataTable d = dp.execSPGetDataTable(sql);

            GiftOrderInfo KPI;
            if (d != null)
            {
                for (int i = 0; i < d.Rows.Count; i++)
                {
                    KPI = new GiftOrderInfo();
                    KPI.ID = int.Parse(d.Rows[i]["ID"].ToString());
                    KPI.UserID = int.Parse(d.Rows[i]["userID"].ToString());
                    KPI.TrueName = d.Rows[i]["trueName"].ToString();
                    KPI.Phone = d.Rows[i]["phone"].ToString();
                    KPI.Address = d.Rows[i]["address"].ToString();
                    KPI.PostCode = d.Rows[i]["postCode"].ToString();
                    KPI.PostTime = d.Rows[i]["postTime"].ToString();
                    KPI.Note = d.Rows[i]["note"].ToString();
                    // Sum and TotalExpend go through float.Parse of the text form, so they must be
                    // non-null numbers in the current culture's format.
                    KPI.Sum = float.Parse(d.Rows[i]["sum"].ToString());
                    KPI.State = int.Parse(d.Rows[i]["state"].ToString());
                    KPI.UpdateTime = d.Rows[i]["updatetime"].ToString();
                    // Convert.ToInt32 on a DBNull value throws InvalidCastException, so every row
                    // must carry an adminId.
                    KPI.AdminId = Convert.ToInt32(d.Rows[i]["adminId"]);
                    KPI.AdminName = d.Rows[i]["adminName"].ToString();
                    KPI.Remark = d.Rows[i]["remark"].ToString();
                    KPI.TotalExpend = float.Parse(d.Rows[i]["totalExpend"].ToString());
                    KPI.Email = d.Rows[i]["email"].ToString();
                    // GiftName comes from the joined gift's "name" column, and the amount is kept
                    // as text in AmountS rather than parsed.
                    KPI.GiftName = d.Rows[i]["name"].ToString();
                    KPI.AmountS = d.Rows[i]["amount"].ToString();
                    d.Dispose();
                    ILKPI.Add(KPI);
                }
            }
            else
            {
                KPI = new GiftOrderInfo();
                KPI.ID = 0;
                KPI.UserID = 0;
                KPI.TrueName = "";
                KPI.Phone = "";
                KPI.Address = "";
                KPI.PostCode = "";
                // The placeholder's PostTime is today's date in short-date form for the current
                // culture, not an empty string like the other text fields.
                KPI.PostTime = DateTime.Now.ToShortDateString();
                KPI.Note = "";
                KPI.Sum = 0;
                KPI.State = 0;
                KPI.Remark = "";
                KPI.UpdateTime = "";
                KPI.AdminId = 0;
                KPI.AdminName = "";
                KPI.Remark = "";
                KPI.TotalExpend = 0;
                KPI.Email = "";
                KPI.GiftName = "";
                ILKPI.Add(KPI);

            }
            return ILKPI;
        }
        //根据条件查询礼品订单信息
        public IList<GiftOrderInfo> GiftOrderInfoSelete(giftOrderInfoParam param)
        {
            // Builds the SQL text by hand from the filter object and returns one GiftOrderInfo per
            // result row, newest order id first.
            IList<GiftOrderInfo> ILKPI = new List<GiftOrderInfo>();

            // The base condition always drops rows whose isdelete flag is set. Each supplied
            // criterion then adds one more AND clause.
            string wherestr = " where gift.isdelete=0";
            if (param.Email != "")
            {
                // Text criteria are passed through EscapeSqlLiteral before they are placed inside
                // quotes. An empty string means "no filter" for Email, Phone and TrueName.
                wherestr = wherestr + " and u.email='" + EscapeSqlLiteral(param.Email) + "'";
            }
            // An ID of zero or less adds no id filter. A positive id is appended as a bare number,
            // e.g. 42 gives " and gift.id=42".
            if (param.ID > 0)
                wherestr += " and gift.id=" + param.ID;
            if (param.Phone != "")
                wherestr += " and gift.phone='" + EscapeSqlLiteral(param.Phone) + "'";
            // The name matches anywhere in the stored value: "Li" becomes " like '%Li%'".
            if (param.TrueName != "")
                wherestr += " and gift.truename like '%" + EscapeSqlLiteral(param.TrueName) + "%'";
            // A state of 3 means every state. Any other value filters on that exact state, e.g. 1
            // gives " and gift.state=1".
            if (param.State != 3)
                wherestr += " and gift.state=" + param.State;

            // The left joins add the handling admin's nickname, the buyer's email and the order's
            // detail lines joined to their gifts. As a result an order with two detail lines
            // yields two rows, and so two objects. An order with no detail lines still appears
            // once, with empty gift name and amount.
            StringBuilder strsql = new StringBuilder(@"
							select gift.*,T.*,users.nickName as adminName,u.email as email,T.amount as amount from tbl_giftOrder as gift 
							left join tbl_user as users on gift.adminid=users.id
                            left join tbl_user as u on gift.userid=u.id
							left join (select k.giftorderid as orderid,k.amount as amount,g.* from tbl_giftOrderDetail k left join tbl_gift g on k.giftid=g.id) as T
							on gift.id=T.orderid " + wherestr + @" order by gift.id desc
				            ");


            // The text is run with getTableResult, not as a stored procedure, so the parameters
            // queued on dp are not what filters this query.
            DataTable d = dp.getTableResult(strsql.ToString());

            GiftOrderInfo KPI;
            if (d != null)
            {
                for (int i = 0; i < d.Rows.Count; i++)
                {
                    KPI = new GiftOrderInfo();
                    KPI.ID = int.Parse(d.Rows[i]["ID"].ToString());
                    KPI.UserID = int.Parse(d.Rows[i]["userID"].ToString());
                    KPI.TrueName = d.Rows[i]["trueName"].ToString();
                    KPI.Phone = d.Rows[i]["phone"].ToString();
                    KPI.Address = d.Rows[i]["address"].ToString();
                    KPI.PostCode = d.Rows[i]["postCode"].ToString();
                    KPI.PostTime = d.Rows[i]["postTime"].ToString();
                    KPI.Note = d.Rows[i]["note"].ToString();
                    KPI.Sum = float.Parse(d.Rows[i]["sum"].ToString());
                    KPI.State = int.Parse(d.Rows[i]["state"].ToString());
                    KPI.UpdateTime = d.Rows[i]["updatetime"].ToString();
                    KPI.AdminId = Convert.ToInt32(d.Rows[i]["adminId"]);
                    KPI.AdminName = d.Rows[i]["adminName"].ToString();
                    KPI.Remark = d.Rows[i]["remark"].ToString();
                    KPI.TotalExpend = float.Parse(d.Rows[i]["totalExpend"].ToString());
                    KPI.Email = d.Rows[i]["email"].ToString();
                    KPI.GiftName = d.Rows[i]["name"].ToString();
                    KPI.AmountS = d.Rows[i]["amount"].ToString();
                    d.Dispose();
                    ILKPI.Add(KPI);
                }
            }
            else
            {
                // Same placeholder as the other overload, except AmountS is also set to "".
                KPI = new GiftOrderInfo();
                KPI.ID = 0;
                KPI.UserID = 0;
                KPI.TrueName = "";
                KPI.Phone = "";
                KPI.Address = "";
                KPI.PostCode = "";
                KPI.PostTime = DateTime.Now.ToShortDateString();
                KPI.Note = "";
                KPI.Sum = 0;
                KPI.State = 0;
                KPI.Remark = "";
                KPI.UpdateTime = "";
                KPI.AdminId = 0;
                KPI.AdminName = "";
                KPI.Remark = "";
                KPI.TotalExpend = 0;
                KPI.Email = "";
                KPI.GiftName = "";
                KPI.AmountS = "";
                ILKPI.Add(KPI);

            }
            return ILKPI;
        }

        /// <summary>
        /// Doubles every single quote so the value can sit inside a '...' SQL literal: O'Neil
        /// becomes O''Neil. A null input is returned as null.
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 积分兑换订单补充信息统计报表
        /// </summary>
        /// <returns></returns>
        public DataSet GiftOrderReport(GiftOrderReportInfo info)
        {
            // Assigns a fresh SqlDataport, then sends the state, the date range, and the sort
            // column and direction. The DataSet goes back exactly as the procedure produced it,
            // possibly with several tables.
            dp = new SqlDataport();
            string sql = "[sp_giftOrder_report]";
            dp.addParamenters("@state", info.State);
            dp.addParamenters("@startTime",info.StartTime);
            dp.addParamenters("@endTime",info.EndTime);
            dp.addParamenters("@orderByColumn", info.OrderByColumn);
            dp.addParamenters("@orderByDirect", info.OrderByDirect);
            DataSet ds = dp.execSPGetDataSet(sql);
            return ds;
        }
        //根据订单号条件查询订单明细
        public IList<GiftOrderDetailInfo> GiftOrderDetailInfoSelete(int giftOrderID)
        {
            // Starts on a fresh SqlDataport and maps each detail row of one order into a
            // GiftOrderDetailInfo.
            dp = new SqlDataport();
            IList<GiftOrderDetailInfo> ILKPI = new List<GiftOrderDetailInfo>();

            string sql = "sp_GiftOrderDetailInfoSelete";
            dp.addParamenters("@giftOrderID", giftOrderID);

            DataTable d = dp.execSPGetDataTable(sql);

            GiftOrderDetailInfo KPI;
            if (d != null)
            {
                for (int i = 0; i < d.Rows.Count; i++)
                {
                    KPI = new GiftOrderDetailInfo();
                    // GiftOrderID is never read from the rows, so mapped details keep the type's
                    // default value for it; only the placeholder sets it, to 0.
                    KPI.GiftID = int.Parse(d.Rows[i]["giftID"].ToString());
                    KPI.Amount = int.Parse(d.Rows[i]["amount"].ToString());
                    KPI.Price = float.Parse(d.Rows[i]["price"].ToString());
                    KPI.ExpendIntegral = float.Parse(d.Rows[i]["expendIntegral"].ToString());
                    KPI.SpreadIntegral = float.Parse(d.Rows[i]["spreadIntegral"].ToString());
                    // As in the gift lists, the integral values are also stored rounded to
                    // whole-number strings for display.
                    KPI.StrExpendIntegral = float.Parse(d.Rows[i]["expendIntegral"].ToString()).ToString("0");
                    KPI.StrSpreadIntegral = float.Parse(d.Rows[i]["spreadIntegral"].ToString()).ToString("0");
                    // photoID and Worth are parsed like the other fields, so a null in either
                    // column throws.
                    KPI.GiftPhotoID = int.Parse(d.Rows[i]["photoID"].ToString());
                    KPI.GiftName = d.Rows[i]["name"].ToString();
                    KPI.Worth = float.Parse(d.Rows[i]["Worth"].ToString());

                    d.Dispose();
                    ILKPI.Add(KPI);
                }
            }
            else
            {
                // Placeholder for a missing table, with every id and amount set to 0 and no name.
                KPI = new GiftOrderDetailInfo();
                KPI.GiftOrderID = 0;
                KPI.GiftID = 0;
                KPI.Amount = 0;
                KPI.Price = 0;
                KPI.ExpendIntegral = 0;
                KPI.SpreadIntegral = 0;
                ILKPI.Add(KPI);
            }
            return ILKPI;
        }
        /// <summary>
        /// Sends the order's new state and remark along with its user id and the log fields; a
        /// non-zero scalar is reported as true.
        /// </summary>
        public bool GiftOrderInfoUpdate(GiftOrderInfo GOI, SystemLog sl)
        {
            dp = new SqlDataport();
            string sql = "sp_GiftOrderInfoUpdate";
            dp.addParamenters("@id", GOI.ID);
            dp.addParamenters("@state", GOI.State);
            dp.addParamenters("@userid", GOI.UserID);
            dp.addParamenters("@adminID", sl.Userid);
            dp.addParamenters("@content", sl.Content);
            dp.addParamenters("@Remark", GOI.Remark);
            if (dp.execSPScalar(sql) == 0)
            { return false; }
            else { return true; }
        }
        #endregion

        #region "WindowsForm..."
        /// <summary>
        /// Unlike the other report methods, this one runs on the existing dp instance. When the
        /// table has rows it is returned unchanged.
        /// </summary>
        public DataTable IntegralExchangeReportStatis(DateTime StartDate, DateTime EndDate)
        {

            string sql = "sp_IntegralExchangeReportStatis";
            dp.addParamenters("@StartDate", StartDate);
            dp.addParamenters("@EndDate", EndDate);

            DataTable dt = dp.execSPGetDataTable(sql);
            // Zero rows swaps the empty result for GetNullRecord's table, built from the column
            // names this report expects.
            if (dt.Rows.Count == 0)
            {
                // These names must match the columns the procedure returns, because callers read
                // the same columns from either table.
                string[] columnNames = new string[] { "postTime", "c1", "c2", "c3", "c4", "c5" };
                return GetNullRecord(columnNames);
            }
            else
            {
                return dt;
            }
        }
        public DataTable IntegralExchangeDetailReportStatis(DateTime StartDate, DateTime EndDate)
        {
            // Detail counterpart of the exchange summary, run on a new SqlDataport, with the same
            // two-date window and the same empty-result substitution.
            dp = new SqlDataport();
            string sql = "sp_IntegralExchangeDetailReportStatis";
            dp.addParamenters("@StartDate", StartDate);
            dp.addParamenters("@EndDate", EndDate);

            DataTable dt = dp.execSPGetDataTable(sql);
            if (dt.Rows.Count == 0)
            {
                // Expected detail columns per exchanged item: buyer contact, gift name, amount,
                // price and the integral values.
                string[] columnNames = new string[] { "email", "phone", "name", "amount", "price", "expendIntegral", "spreadIntegral", "userValue" };
                return GetNullRecord(columnNames);
            }
            else
            {
                return dt;
            }
        }
        /// <summary>
        /// Per-gift quantity report for the window, with the same empty-result substitution.
        /// </summary>
        public DataTable IntegralExchangeQuantityReportStatis(DateTime StartDate, DateTime EndDate)
        {
            dp = new SqlDataport();
            string sql = "sp_IntegralExchangeQuantityReportStatis";
            dp.addParamenters("@StartDate", StartDate);
            dp.addParamenters("@EndDate", EndDate);

            DataTable dt = dp.execSPGetDataTable(sql);
            if (dt.Rows.Count == 0)
            {
                string[] columnNames = new string[] { "postTime", "name", "amount", "stock" };
                return GetNullRecord(columnNames);
            }
            else
            {
                return dt;
            }
        }
        #endregion

        #region  WEB统计SQL

        /// <summary>
        /// Returns the procedure's scalar as-is rather than as a bool. Sign, the date window and
        /// the email are passed through without checks.
        /// </summary>
        public int GetUntreatedrecordCount(int Sign, DateTime StartDate, DateTime EndDate, string email)
        {
            dp = new SqlDataport();
            string sql = "sp_GetUntreatedrecordCount";
            dp.addParamenters("@Sign", Sign);
            dp.addParamenters("@StartDate", StartDate);
            dp.addParamenters("@EndDate", EndDate);
            dp.addParamenters("@email", email);
            return dp.execSPScalar(sql);
        }

        /// <summary>
        /// Rank report selected by Sign; zero rows are replaced by GetNullRecord's table with the
        /// restaurant id, name, money and count columns.
        /// </summary>
        public DataTable RestOrderMoneyCountRankStatis(int Sign)
        {
            dp = new SqlDataport();
            
            string sql = "sp_RestOrderMoneyCountRankStatis";
            dp.addParamenters("@Sign", Sign);
            DataTable dt = dp.execSPGetDataTable(sql);
            if (dt.Rows.Count == 0)
            {
                string[] columnNames = new string[] { "restid", "restname", "OrderMoney", "OrderCount" };
                return GetNullRecord(columnNames);
            }
            else
            {
                return dt;
            }
        }

        /// <summary>
        /// Per-user money rank for the given Sign, with the usual empty-result substitution.
        /// </summary>
        public DataTable UsersOrderMoneyRankStatis(int Sign)
        {
            dp = new SqlDataport();
            string sql = "sp_UsersOrderMoneyRankStatis";
            dp.addParamenters("@Sign", Sign);
            DataTable dt = dp.execSPGetDataTable(sql);
            if (dt.Rows.Count == 0)
            {
                string[] columnNames = new string[] { "useremail", "summoney" };
                return GetNullRecord(columnNames);
            }
            else
            {
                return dt;
            }
        }

        /// <summary>
        /// Per-user integral rank for the given Sign, with the usual empty-result substitution.
        /// </summary>
        public DataTable UserIntegralRankStatis(int Sign)
        {
            dp = new SqlDataport();
            string sql = "sp_userintegralRankStatis";
            dp.addParamenters("@Sign", Sign);
            DataTable dt = dp.execSPGetDataTable(sql);
            if (dt.Rows.Count == 0)
            {
                string[] columnNames = new string[] { "useremail", "integral" };
                return GetNullRecord(columnNames);
            }
            else
            {
                return dt;
            }
        }

        /// <summary>
        /// Order distribution by zone for the given Sign. It returns the same three columns as the
        /// building report below.
        /// </summary>
        public DataTable OrdersZoneDistrStatis(int Sign)
        {
            dp = new SqlDataport();
            string sql = "sp_OrdersZoneDistrStatis";
            dp.addParamenters("@Sign", Sign);
            DataTable dt = dp.execSPGetDataTable(sql);
            if (dt.Rows.Count == 0)
            {
                string[] columnNames = new string[] { "Name", "OrderMoney", "OrderCount" };
                return GetNullRecord(columnNames);
            }
            else
            {
                return dt;
            }
        }

        public DataTable OrdersBuildingDistrStatis(int Sign)
        {
            dp = new SqlDataport();
            // Runs sp_OrdersBuildingDistrStatis1. The empty-result columns match
            // OrdersZoneDistrStatis, so both reports share one table shape.
            string sql = "sp_OrdersBuildingDistrStatis1";
            dp.addParamenters("@Sign", Sign);
            DataTable dt = dp.execSPGetDataTable(sql);
            if (dt.Rows.Count == 0)
            {
                string[] columnNames = new string[] { "Name", "OrderMoney", "OrderCount" };
                return GetNullRecord(columnNames);
            }
            else
            {
                return dt;
            }
        }

        /// <summary>
        /// Takes no parameters. Its empty-result column list carries a total and several period
        /// counts.
        /// </summary>
        public DataTable RegUserMonitorStatis()
        {
            dp = new SqlDataport();
            string sql = "sp_RegUserMonitorStatis";
            DataTable dt = dp.execSPGetDataTable(sql);
            if (dt.Rows.Count == 0)
            {
                string[] columnNames = new string[] { "Total", "lastMonthC", "CurMonthC", "lastWeekC", "YesRegC", "TodRegC" };
                return GetNullRecord(columnNames);
            }
            else
            {
                return dt;
            }
        }

        /// <summary>
        /// Same shape of period columns as the registration monitor, but over order money and
        /// selected by Sign.
        /// </summary>
        public DataTable OrderMonitorStatis(int Sign)
        {
            dp = new SqlDataport();
            string sql = "sp_OrderMonitorStatis";
            dp.addParamenters("@Sign", Sign);
            DataTable dt = dp.execSPGetDataTable(sql);
            if (dt.Rows.Count == 0)
            {
                string[] columnNames = new string[] { "Total", "lastOrderM", "CurOrderM", "lastWeekM", "YesOrderM", "TodOrderM" };
                return GetNullRecord(columnNames);
            }
            else
            {
                return dt;
            }
        }

        /// <summary>
        /// Takes no parameters; the empty-result table uses period columns for restaurant counts.
        /// </summary>
        public DataTable RestCountMonitorStatis()
        {
            dp = new SqlDataport();
            string sql = "sp_RestCountMonitorStatis";
            DataTable dt = dp.execSPGetDataTable(sql);
            if (dt.Rows.Count == 0)
            {
                string[] columnNames = new string[] { "Total", "lastRestC", "CurRestC", "lastWeekC", "YesRestC", "TodRestC" };
                return GetNullRecord(columnNames);
            }
            else
            {
                return dt;
            }
        }

        /// <summary>
        /// Takes no parameters; the empty-result table has the single "Total" column.
        /// </summary>
        public DataTable BuildingCountMonitorStatis()
        {
            dp = new SqlDataport();
            string sql = "sp_BuildingCountMonitorStatis";
            DataTable dt = dp.execSPGetDataTable(sql);
            if (dt.Rows.Count == 0)
            {
                string[] columnNames = new string[] { "Total" };
                return GetNullRecord(columnNames);
            }
            else
            {
                return dt;
            }
        }

        /// <summary>
        /// Takes no parameters; the empty-result table uses period columns for active-user counts.
        /// </summary>
        public DataTable UserActiveMonitorStatis()
        {
            dp = new SqlDataport();
            string sql = "sp_UserActiveMonitorStatis";
            DataTable dt = dp.execSPGetDataTable(sql);
            if (dt.Rows.Count == 0)
            {
                string[] columnNames = new string[] { "Total", "lastOuserC", "CurOuserC", "lastWeekC", "YesOuserC", "TodOuserC" };
                return GetNullRecord(columnNames);
            }
            else
            {
                return dt;
            }
        }

        /// <summary>
        /// Takes no parameters; the empty-result table carries exchange totals and stock/worth
        /// totals.
        /// </summary>
        public DataTable GiftMonitorStatis()
        {
            dp = new SqlDataport();
            string sql = "sp_GiftMonitorStatis";
            DataTable dt = dp.execSPGetDataTable(sql);
            if (dt.Rows.Count == 0)
            {
                string[] columnNames = new string[] { "changeTCount", "changeTWorth", "changeTIntegral", "Tstock", "Tworth", "CurrchangeTCount" };
                return GetNullRecord(columnNames);
            }
            else
            {
                return dt;
            }
        }

        /// <summary>
        /// Takes no parameters; the empty-result table lists gift name, worth and price.
        /// </summary>
        public DataTable GiftMonitorInfoStatis()
        {
            dp = new SqlDataport();
            string sql = "sp_GiftMonitorInfoStatis";
            DataTable dt = dp.execSPGetDataTable(sql);
            if (dt.Rows.Count == 0)
            {
                string[] columnNames = new string[] { "giftname", "worth", "price" };
                return GetNullRecord(columnNames);
            }
            else
            {
                return dt;
            }
        }

        /// <summary>
        /// Takes no parameters; the empty-result table has total, last and current integral
        /// columns.
        /// </summary>
        public DataTable IntegralMonitorStatis()
        {
            dp = new SqlDataport();
            string sql = "sp_IntegralMonitorStatis";
            DataTable dt = dp.execSPGetDataTable(sql);
            if (dt.Rows.Count == 0)
            {
                string[] columnNames = new string[] { "Total", "lastIntegral", "CurIntegral" };
                return GetNullRecord(columnNames);
            }
            else
            {
                return dt;
            }
        }

        public DataTable OrdersBasisWeekStatis(int ProvinceID, int CityID, int RegionID, int ZoneID, int AreaID, DateTime StartDate, DateTime EndDate, int orderState)/////orderState==1有效订单
        {
            // Sends the five region ids, the date window and the order state as an int.
            dp = new SqlDataport();
            string sql = "sp_OrdersBasisWeekStatis";
            dp.addParamenters("@ProvinceID", ProvinceID);
            dp.addParamenters("@CityID", CityID);
            dp.addParamenters("@RegionID", RegionID);
            dp.addParamenters("@ZoneID", ZoneID);
            dp.addParamenters("@AreaID", AreaID);
            dp.addParamenters("@StartDate", StartDate);
            dp.addParamenters("@EndDate", EndDate);
            dp.addParamenters("@orderstate", orderState);
            DataTable dt = dp.execSPGetDataTable(sql);
            // Unlike most reports here, a null table is also sent to GetNullRecord, so this method
            // never reads Rows from a missing table.
            if (dt == null || dt.Rows.Count == 0)
            {
                string[] columnNames = new string[] { "dateStr", "OrderMoney" };
                return GetNullRecord(columnNames);
            }
            else
            {
                return dt;
            }
        }

        public DataTable OrdersBasisYearStatis(int ProvinceID, int CityID, int RegionID, int ZoneID, int AreaID, DateTime StartDate, DateTime EndDate, string orderState)
        {
            dp = new SqlDataport();
            string sql = "sp_OrdersBasisYearStatis";
            dp.addParamenters("@ProvinceID", ProvinceID);
            dp.addParamenters("@CityID", CityID);
            dp.addParamenters("@RegionID", RegionID);
            dp.addParamenters("@ZoneID", ZoneID);
            dp.addParamenters("@AreaID", AreaID);
            dp.addParamenters("@StartDate", StartDate);
            dp.addParamenters("@EndDate", EndDate);
            dp.addParamenters("@OrderState", orderState);
            DataTable dt = dp.execSPGetDataTable(sql);
            // Same null-or-empty handling as the weekly report, with the same dateStr/OrderMoney
            // columns.
            if (dt == null || dt.Rows.Count == 0)
            {
                string[] columnNames = new string[] { "dateStr", "OrderMoney" };
                return GetNullRecord(columnNames);
            }
            else
            {
                return dt;
            }
        }

        /// <summary>
        /// Sends four region ids (no area id), the window and a state value. Zero rows give a table
        /// of date, count and money columns.
        /// </summary>
        public DataTable IssuedOrdersTimeStatis(int ProvinceId, int CityId, int RegionId, int ZoneId, DateTime StartDateStr, DateTime EndDateStr, int state)/////state==1有效订单
        {
            dp = new SqlDataport();
            string sql = "sp_IssuedOrdersTimeStatis";
            dp.addParamenters("@ProvinceID", ProvinceId);
            dp.addParamenters("@CityID", CityId);
            dp.addParamenters("@RegionID", RegionId);
            dp.addParamenters("@ZoneID", ZoneId);
            dp.addParamenters("@StartDate", StartDateStr);
            dp.addParamenters("@EndDate", EndDateStr);
            dp.addParamenters("@State", state);
            DataTable dt = dp.execSPGetDataTable(sql);
            if (dt.Rows.Count == 0)
            {
                string[] columnNames = new string[] { "datestr", "OrderCount", "OrderMoney" };
                return GetNullRecord(columnNames);
            }
            else
            {
                return dt;
            }
        }

        /// <summary>
        /// Same parameter set and empty-result columns as IssuedOrdersTimeStatis, but it calls a
        /// different procedure.
        /// </summary>
        public DataTable SendOrdersTimeStatis(int ProvinceId, int CityId, int RegionId, int ZoneId, DateTime StartDateStr, DateTime EndDateStr, int state)////state==2已发送订单
        {
            dp = new SqlDataport();
            string sql = "sp_SendOrdersTimeStatis";
            dp.addParamenters("@ProvinceID", ProvinceId);
            dp.addParamenters("@CityID", CityId);
            dp.addParamenters("@RegionID", RegionId);
            dp.addParamenters("@ZoneID", ZoneId);
            dp.addParamenters("@StartDate", StartDateStr);
            dp.addParamenters("@EndDate", EndDateStr);
            dp.addParamenters("@State", state);
            DataTable dt = dp.execSPGetDataTable(sql);
            if (dt.Rows.Count == 0)
            {
                string[] columnNames = new string[] { "datestr", "OrderCount", "OrderMoney" };
                return GetNullRecord(columnNames);
            }
            else
            {
                return dt;
            }
        }

        /// <summary>
        /// Groups orders by amount for the window; zero rows give a table of amount-label, count
        /// and money columns.
        /// </summary>
        public DataTable UserSingleAmountStatis(DateTime StartDate, DateTime EndDate)
        {
            dp = new SqlDataport();
            string sql = "sp_UserSingleAmountStatis";
            dp.addParamenters("@StartDate", StartDate);
            dp.addParamenters("@EndDate", EndDate);
            DataTable dt = dp.execSPGetDataTable(sql);
            if (dt.Rows.Count == 0)
            {
                string[] columnNames = new string[] { "moneyStr", "OrderCount", "OrderMoney" };
                return GetNullRecord(columnNames);
            }
            else
            {
                return dt;
            }
        }

        /// <summary>
        /// Sends the restaurant id and its new rank, and returns the procedure's scalar as an int
        /// with no bool conversion.
        /// </summary>
        public int RestRankUpdate(RestInfo RI)
        {
            dp = new SqlDataport();
            string sql = "sp_RestRankUpdate";
            dp.addParamenters("@RestId", RI.RestId);
            dp.addParamenters("@Rank", RI.Rank);
            return dp.execSPScalar(sql);
        }
        #endregion
    }
}
