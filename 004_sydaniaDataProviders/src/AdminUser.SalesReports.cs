/*
 * Builds SQL text and runs it through SqlDataport for an admin back office. It reads a user record
 * along with the shops linked to it, links and unlinks shops for a user, and sets a shop's
 * management mode. It also produces order statistics from v_Order_GeneralList by day or month and
 * by region, zone or area, plus user-registration figures. Every public method assigns a new
 * SqlDataport to the dp member before doing anything. Most statistics come as a List/Sum pair over
 * the same filter: the List method passes a grouped query and a matching count query to GetPageSql
 * for one page, and the Sum method returns one row of totals. Three private helpers at the end
 * check id lists, double quotes in date text and turn a requested sort into a column and
 * direction.
 */
using System;
using System.Data;
using System.Text;
using System.Text.RegularExpressions;

using sydania.IDAL.admin;
using sydania.Model.admin;

namespace sydania.DataProviders
{
    /// <summary>
    /// 后台用户
    /// </summary>
    public partial class AdminUser : IAdminUser
    {
        /// <summary>
        /// Reads the v_qyjl rows whose code matches, then gives each row a ShopIDStr value listing
        /// that user's linked shops as "shopID|manageMode" pairs joined by commas. For example,
        /// shops 5 (mode 1) and 8 (mode 2) give "5|1,8|2", and a user with no links gets "".
        /// </summary>
        public DataSet SystemUserGet(string code)
        {
            dp = new SqlDataport();
            // Single quotes are removed outright rather than doubled, so a code containing a quote
            // is looked up without it; a null code throws here.
            code = code.Replace("'", "");
            string strSql = "select * from v_qyjl where code='" + code + "'";
            DataSet objDs = dp.getDataSetResult(strSql);
            // The column has to exist before the loop below writes into it, otherwise the row
            // assignment fails.
            objDs.Tables[0].Columns.Add("ShopIDStr", typeof(string));

            // Runs one extra query per returned row, so the cost grows with the number of matching
            // users.
            for (int i = 0; i < objDs.Tables[0].Rows.Count; i++)
            {
                string ID = objDs.Tables[0].Rows[i]["ID"].ToString();

                // The left join keeps links whose shop has no tbl_restIntro row; their manageMode
                // reads as an empty string in the pair.
                string strSql1 = "select ssu.shopID,ri.manageMode from tbl_ShopSystemUser ssu left join tbl_restIntro ri on ri.restID=ssu.shopID where ssu.userID=" + ID.ToString();
                DataTable dt1 = dp.getTableResult(strSql1);


                string shopids = "";
                for (int j = 0; j < dt1.Rows.Count; j++)
                {
                    // The comma goes only between pairs, so the last pair has no trailing
                    // separator and splitting on ',' gives exactly one entry per shop.
                    if (j < dt1.Rows.Count - 1)
                        shopids += dt1.Rows[j]["shopID"].ToString() + "|" + dt1.Rows[j]["manageMode"].ToString() + ",";
                    else
                        shopids += dt1.Rows[j]["shopID"].ToString() + "|" + dt1.Rows[j]["manageMode"].ToString();

                }
                objDs.Tables[0].Rows[i]["ShopIDStr"] = shopids;

            }



            return objDs;
        }

        #region 获取企业的所有已分配的店铺
        /// <summary>
        /// 获取企业的所有已分配的店铺
        /// </summary>
        /// <param name="userID"></param>
        /// <returns></returns>
        public DataTable GetRestInUserManage(int userID)
        {
            dp = new SqlDataport();

            string strSql = "";
            // Lists only shops with sclassId 3, isDelete 0 and state 1 that have a
            // tbl_ShopSystemUser link to userID; manageMode comes through a left join and may be
            // null.
            strSql += " select r.id ,r.name,ri.manageMode from tbl_restaurant r left join tbl_restIntro ri  on ri.restID=r.id where sclassId = 3  and r.isDelete = 0 and r.state = 1 and r.id in(select shopID from tbl_ShopSystemUser where userid = " + userID.ToString() + ")";
           
            return dp.getTableResult(strSql);
        }
        #endregion

        #region 获取企业的所有未分配的店铺
        /// <summary>
        /// 获取企业的所有未分配的店铺
        /// </summary>
        /// <param name="userID"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public DataTable GetRestNotInUserManage(int userID,string name)
        {
            dp = new SqlDataport();

            string strWhere = "";
            // An empty name adds no name filter; otherwise the name becomes a contains-match, so
            // "abc" is turned into '%abc%' with any single quotes doubled. A % or _ typed in the
            // name still acts as a LIKE wildcard.
            if (name != string.Empty)
            {
                name = "%" + name.Replace("'", "''") + "%";
                strWhere = " and r.name like '" + name + "'";
            }

            string strSql  = "";
            // Uses the same shop filter as GetRestInUserManage but with NOT IN, so for one user
            // every eligible shop appears in exactly one of the two lists.
            strSql += " select r.id ,r.name,ri.manageMode from tbl_restaurant r left join tbl_restIntro ri  on ri.restID=r.id  where r.sclassId = 3  and r.isDelete = 0 and r.state = 1 and r.id not in(select shopID from tbl_ShopSystemUser where userid =" + userID.ToString() + ")"+strWhere;
           
            return dp.getTableResult(strSql);
        }
        #endregion

        #region 店铺系统删除
        /// <summary>
        /// 店铺系统删除
        /// </summary>
        /// <param name="userID"></param>
        /// <param name="restIdStr"></param>
        /// <returns></returns>
        public bool ShopSystemUserDelete(int userID, string restIdStr)
        {
            dp = new SqlDataport();


            try
            {
                // Non-positive user ids and empty lists return false before any SQL is built.
                if (userID <= 0) return false;

                if (restIdStr.Length == 0) return false;
                // Quotes are stripped and IsIdList must then accept every comma-separated part, so
                // "3,7,12" goes through while "3,,7" or "3;7" returns false.
                restIdStr = restIdStr.Replace("'", "");
                if (!IsIdList(restIdStr)) return false;

                string strSql = "";
                strSql = "delete from tbl_ShopSystemUser where userid=" + userID.ToString() + " and shopID in ( " + restIdStr + " )";

                // Only the given user's links are removed; the shops themselves are untouched. Any
                // exception, including a database error, is turned into false by the catch.
                return dp.ExeSql(strSql);
            }
            catch
            {
                return false;
            }
        }
        #endregion

        #region 店铺系统增加
        /// <summary>
        /// 店铺系统增加
        /// </summary>
        /// <param name="userID"></param>
        /// <param name="restIdStr"></param>
        /// <returns></returns>
        public bool ShopSystemUserAdd(int userID,string restIdStr )
        {
            dp = new SqlDataport();

            try
            {
                // Uses the same guards as ShopSystemUserDelete: positive user id, non-empty list,
                // every part an integer.
                if (userID <= 0) return false;

                if (restIdStr.Length == 0) return false;
                restIdStr = restIdStr.Replace("'", "");
                if (!IsIdList(restIdStr)) return false;

                string strSql = "";

                // Insert-select rather than plain inserts: only ids that match an eligible
                // tbl_restaurant row (sclassId 3, not deleted, state 1) and are not already linked
                // to this user are inserted. An id repeated in the list or already linked adds no
                // second row, and unknown ids are skipped silently.
                strSql += "insert into tbl_ShopSystemUser(userId,shopID) ";
                strSql += " select "+userID.ToString()+",id from tbl_restaurant where id in(" + restIdStr + ") ";
                strSql += " and  id not in(select shopID from tbl_ShopSystemUser where userid=" + userID.ToString() + ") and sclassId = 3 and isDelete = 0 and state = 1 ";

                return dp.ExeSql(strSql);
            }
            catch
            {
                return false;
            }
        }
        #endregion

        #region 店铺管理方式设置
        /// <summary>
        /// 店铺管理方式设置
        /// </summary>
        /// <param name="restIdStr"></param>
        /// <param name="ManageMode"></param>
        /// <returns></returns>
        public bool RestManageModeSet(string restIdStr, int ManageMode)
        {
            dp = new SqlDataport();


            try
            {

                // ManageMode is written as given with no range check, and the update is not
                // limited to any user's shops. Only shops that already have a tbl_restIntro row
                // change.
                if (restIdStr.Length == 0) return false;
                restIdStr = restIdStr.Replace("'", "");
                if (!IsIdList(restIdStr)) return false;


                string strSql = "";
                strSql = "update tbl_restIntro set ManageMode=" + ManageMode.ToString() + " where restID in (" + restIdStr + ")";

                // ExeSql's result is returned as is; exceptions become false.
                return dp.ExeSql(strSql);
            }
            catch
            {
                return false;
            }
        }
        #endregion


        #region 销售统计

        /// <summary>
        /// 销售统计
        /// </summary>
        /// <param name="para"></param>
        /// <returns></returns>
        public DataSet GetSalesStatisticsList(SalesStatisticsPara para)
        {
            // Returns one page of per-period order counts, totals and averages; the matching
            // single-row totals come from GetSalesStatisticsSum.
            dp = new SqlDataport();
            DataSet ds = new DataSet();
            
            StringBuilder sb = new StringBuilder();
            
            StringBuilder strWhere = new StringBuilder();

            // The always-true start lets every optional filter below begin with " and".
            strWhere.Append(" where 1=1");

            // IsDay 0 groups by day; any other value groups by month.
            if (para.IsDay == 0)//按日
            {
                // Style 120 renders deliverDate as "yyyy-mm-dd…", so varchar(10) keeps the day and
                // varchar(7) keeps "yyyy-mm". The {0} and {1} markers stay in the text handed to
                // GetPageSql, while the count query is written without them. The ave column is the
                // group total divided by its order count, so 3 orders totalling 100 give 33.33.
                sb.Append("select {0} convert(varchar(10),deliverDate,120) as date,\r\n\t\t        count(*) as totalcount,sum(total) as total,convert(decimal(10,2),(sum(total)/count(*))) as ave {1} \r\n\t\t        from v_Order_GeneralList");

                // Dates are compared as text with an inclusive BETWEEN, so StartTime and EndTime
                // must use the same "yyyy-mm-dd" shape as the converted column (or "yyyy-mm" in
                // the month branch).
                strWhere.Append(" and convert(varchar(10),deliverDate,120) between '" + SqlEscape(para.StartTime) + "' and '" + SqlEscape(para.EndTime) + "'");
            }
            else
            {
                sb.Append("select {0} convert(varchar(7),deliverDate,120) as date ,\r\n\t\t        count(*) as totalcount,sum(total) as total,convert(decimal(10,2),(sum(total)/count(*))) as ave {1} \r\n\t\t        from v_Order_GeneralList");

                strWhere.Append(" and convert(varchar(7),deliverDate,120) between '" + SqlEscape(para.StartTime) + "' and '" + SqlEscape(para.EndTime) + "'");
            }
            // A location filter is applied only for ids above zero; zero or negative means all.
            if(para.ProvinceId>0)
                strWhere.Append(" and provinceid=" + para.ProvinceId);
            if (para.CityId > 0)
                strWhere.Append(" and cityid=" + para.CityId);
            if (para.RegionId > 0)
                strWhere.Append("and regionid=" + para.RegionId);
            if (para.ZoneId > 0)
                strWhere.Append(" and zoneid=" + para.ZoneId);
            // -3 means any state; every other value, including other negatives, filters for that
            // exact state.
            if (para.State != -3)
                strWhere.Append(" and state=" + para.State);

            string strSql;
            
            string groupBy;
            if (para.IsDay == 0)//按日
            {
                groupBy = " group by convert(varchar(10),deliverDate,120)";
                // The count query wraps the grouped query, so it counts periods (one row per day),
                // not orders. Pages are ordered newest period first.
                strSql  = dp.GetPageSql(sb.ToString() + strWhere.ToString() + groupBy, "select count(row) as totalcount from (select count(*) as row from v_Order_GeneralList" + strWhere.ToString() + groupBy + ") a", " convert(varchar(10),deliverDate,120) desc", para.PageSize, para.PageIndex);
            }
            else
            {
                groupBy = " group by convert(varchar(7),deliverDate,120)";
                strSql = dp.GetPageSql(sb.ToString() + strWhere.ToString() + groupBy, "select count(row) as totalcount from (select count(*) as row from v_Order_GeneralList" + strWhere.ToString() + groupBy + ") a", " convert(varchar(7),deliverDate,120) desc", para.PageSize, para.PageIndex);
            }

            ds = dp.getDataSetResult(strSql);
            return ds;
        }


        /// <summary>
        /// 销售统计
        /// </summary>
        /// <param name="para"></param>
        /// <returns></returns>
        public DataTable GetSalesStatisticsSum(SalesStatisticsPara para)
        {
            // Returns a single row over the same filters as GetSalesStatisticsList, so its totals
            // cover all pages of that list. isnull makes the sum 0 when no order matches.
            dp = new SqlDataport();
            
            StringBuilder sb = new StringBuilder();
            sb.Append("select isnull(count(*),0) as totalcount,isnull(sum(total),0) as total from v_Order_GeneralList ");

            StringBuilder strWhere = new StringBuilder();

            strWhere.Append(" where 1=1");

            if (para.ProvinceId > 0)
                strWhere.Append(" and provinceid=" + para.ProvinceId);
            if (para.CityId > 0)
                strWhere.Append(" and cityid=" + para.CityId);
            if (para.RegionId > 0)
                strWhere.Append("and regionid=" + para.RegionId);
            if (para.ZoneId > 0)
                strWhere.Append(" and zoneid=" + para.ZoneId);

            // The date condition uses the same day/month split as the list, so a month-shaped
            // StartTime only matches when IsDay is non-zero.
            if (para.IsDay == 0)//按日
            {
                strWhere.Append(" and convert(varchar(10),deliverDate,120) between '" + SqlEscape(para.StartTime) + "' and '" + SqlEscape(para.EndTime) + "'");
            }
            else
            {
                strWhere.Append(" and convert(varchar(7),deliverDate,120) between '" + SqlEscape(para.StartTime) + "' and '" + SqlEscape(para.EndTime) + "'");
            }

            if (para.State != -3)
                strWhere.Append(" and state=" + para.State);
            
            return dp.getTableResult(sb.ToString() + strWhere.ToString());
        }

        #endregion sales statistics

        #region local sales statistics

        /// <summary>
        /// 本地化销售统计
        /// </summary>
        /// <param name="para"></param>
        /// <returns></returns>
        public DataSet GetLocalSalesStaticsticsList(LocalSalesStatisticsPara para)
        {
            // Two-level query: the inner select groups orders by region, region name and
            // (depending on IsDay) the day or month, and the outer select regroups by region and
            // name. The result is one row per region for the chosen period.
            dp = new SqlDataport();
            DataSet ds = new DataSet();

            StringBuilder sb = new StringBuilder();
            string search = "";
            // Orders with no region (regionid 0 or less) are left out of every mode.
            string strWhere = " where 1=1 and ttt.regionid>0";
            string orderBy = "";
            string groupBy = "";
            
            
            // IsDay 0 matches one day equal to StartTime, 1 one month, 2 adds no date filter (all
            // time), and 3 an inclusive day range. A value outside 0 to 3 adds neither a date
            // filter nor an inner group by.
            if (para.IsDay == 0)//按日
            {
                strWhere = strWhere + " and  convert(varchar(10),deliverDate,120)='" + SqlEscape(para.StartTime) + "'";
                groupBy = " group by regionid,convert(varchar(10),deliverDate,120),rrr.name";
                search = ",convert(varchar(10),deliverDate,120) as deliverDate";
            }
            else if (para.IsDay == 1)//按月
            {
                strWhere = strWhere + " and  convert(varchar(7),deliverDate,120)='" + SqlEscape(para.StartTime) + "'";
                groupBy = " group by regionid,convert(varchar(7),deliverDate,120),rrr.name";
                search = ",convert(varchar(7),deliverDate,120) as deliverDate";
            }
            else if (para.IsDay == 2)//累计
            {
                groupBy = " group by regionid,rrr.name";
            }
            else if (para.IsDay == 3)//按时间段
            {
                strWhere = strWhere + " and  convert(varchar(10),deliverDate,120) between'" + SqlEscape(para.StartTime) + "' and '" + SqlEscape(para.EndTime) + "'";
                groupBy = " group by regionid,convert(varchar(10),deliverDate,120),rrr.name";
                search = ",convert(varchar(10),deliverDate,120) as deliverDate";
            }

            if (para.State != -3)
                strWhere = strWhere + " and state=" + para.State;

            sb.Append("select count(*) as totalcount,sum(total) as total\r\n                ,regionid" + search + "\r\n                ,rrr.name\r\n                from v_Order_GeneralList as ttt\r\n                left join tbl_region  rrr on ttt.regionid=rrr.id");

            // The sort is checked and rewritten by OrderByClause, falling back to regionid.
            orderBy = orderBy + OrderByClause(para.OrderByName, para.OrderByMark, "regionid");

            // The average is taken over the outer sums, not averaged from the inner rows. For
            // example, days with 2 orders worth 50 and 3 orders worth 100 give 150/5 = 30.00.
            // Inner totalcount is at least 1 per row, so a group sum is never zero.
            string strSql = "select {0} sum(totalcount) as totalcount,sum(total) as total,convert(decimal(10,2),(sum(total)/sum(totalcount))) as ave ,regionid,name {1} from ("
                + sb + strWhere + groupBy
                + ") as b group by regionid,name";

            // The count query strips the page markers and counts outer rows, giving the number of
            // regions on all pages.
            string counts = "select count(totalcount) as totalcount from (" + strSql.Replace("{0}", "").Replace("{1}", "") + ") a";

            string newSql = dp.GetPageSql(
                strSql
                ,counts
                , orderBy
                , para.PageSize
                , para.PageIndex
                );

            ds = dp.getDataSetResult(newSql);
            return ds;

        }

        /// <summary>
        /// 本地化销售统计
        /// </summary>
        /// <param name="para"></param>
        /// <returns></returns>
        public DataTable GetLocalSalesStaticsticsSum(LocalSalesStatisticsPara para)
        {
            // Returns one row totalling the orders that GetLocalSalesStaticsticsList would show
            // over all pages, using the same IsDay and state rules.
            dp = new SqlDataport();


            string search = "";
            string strWhere = " where 1=1 and ttt.regionid>0";
            string groupBy = "";


            if (para.IsDay == 0)//按日
            {
                strWhere = strWhere + " and  convert(varchar(10),deliverDate,120)='" + SqlEscape(para.StartTime) + "'";
                groupBy = " group by regionid,convert(varchar(10),deliverDate,120),rrr.name";
                search = ",convert(varchar(10),deliverDate,120) as deliverDate";
            }
            else if (para.IsDay == 1)//按月
            {
                strWhere = strWhere + " and  convert(varchar(7),deliverDate,120)='" + SqlEscape(para.StartTime) + "'";
                groupBy = " group by regionid,convert(varchar(7),deliverDate,120),rrr.name";
                search = ",convert(varchar(7),deliverDate,120) as deliverDate";
            }
            else if (para.IsDay == 2)//累计
            {
                groupBy = " group by regionid,rrr.name";
            }
            else if (para.IsDay == 3)//按时间段
            {
                strWhere = strWhere + " and  convert(varchar(10),deliverDate,120) between'" + SqlEscape(para.StartTime) + "' and '" + SqlEscape(para.EndTime) + "'";
                groupBy = " group by regionid,convert(varchar(10),deliverDate,120),rrr.name";
                search = ",convert(varchar(10),deliverDate,120) as deliverDate";
            }




            if (para.State != -3)
                strWhere = strWhere + " and state=" + para.State;



            // The inner ave column is computed but the outer select reads only totalcount and
            // total.
            string newsearch = "select count(*) as totalcount,sum(total) as total\r\n                ,regionid" + search + "\r\n                ,rrr.name,convert(decimal(10,2),(sum(total)/count(*))) as ave \r\n                from v_Order_GeneralList as ttt\r\n                left join tbl_region  rrr on ttt.regionid=rrr.id";

            // Summing the grouped counts and totals gives the same figures as summing the orders
            // directly; isnull yields 0 when no group exists.
            string strSql = "select isnull(sum(totalcount),0) as totalcount,isnull(sum(total),0) as total from ("
                + newsearch + strWhere + groupBy

                + ") a";

            return dp.getTableResult(strSql);

        }


        #region 城区销售统计
        /// <summary>
        /// 本地化销售统计
        /// </summary>
        /// <param name="para"></param>
        /// <returns></returns>
        public DataSet GetZoneSalesStaticsticsList(LocalSalesStatisticsPara para)
        {
            // Same two-level scheme as the region list, keyed on Zoneid and named from tbl_Zone;
            // orders with Zoneid 0 or less are excluded.
            dp = new SqlDataport();
            DataSet ds = new DataSet();

            StringBuilder sb = new StringBuilder();
            string search = "";
            string strWhere = " where 1=1 and ttt.Zoneid>0";
            string orderBy = "";
            string groupBy = "";


            if (para.IsDay == 0)//按日
            {
                strWhere = strWhere + " and  convert(varchar(10),deliverDate,120)='" + SqlEscape(para.StartTime) + "'";
                groupBy = " group by Zoneid,convert(varchar(10),deliverDate,120),rrr.name";
                search = ",convert(varchar(10),deliverDate,120) as deliverDate";
            }
            else if (para.IsDay == 1)//按月
            {
                strWhere = strWhere + " and  convert(varchar(7),deliverDate,120)='" + SqlEscape(para.StartTime) + "'";
                groupBy = " group by Zoneid,convert(varchar(7),deliverDate,120),rrr.name";
                search = ",convert(varchar(7),deliverDate,120) as deliverDate";
            }
            else if (para.IsDay == 2)//累计
            {
                groupBy = " group by Zoneid,rrr.name";
            }
            else if (para.IsDay == 3)//按时间段
            {
                strWhere = strWhere + " and  convert(varchar(10),deliverDate,120) between'" + SqlEscape(para.StartTime) + "' and '" + SqlEscape(para.EndTime) + "'";
                groupBy = " group by Zoneid,convert(varchar(10),deliverDate,120),rrr.name";
                search = ",convert(varchar(10),deliverDate,120) as deliverDate";
            }



            if (para.State != -3)
                strWhere = strWhere + " and state=" + para.State;


            sb.Append("select count(*) as totalcount,sum(total) as total\r\n                ,Zoneid" + search + "\r\n                ,rrr.name\r\n                from v_Order_GeneralList as ttt\r\n                left join tbl_Zone  rrr on ttt.Zoneid=rrr.id");

            // Default sort column is Zoneid when the requested one is rejected.
            orderBy = orderBy + OrderByClause(para.OrderByName, para.OrderByMark, "Zoneid");

            string strSql = "select {0} sum(totalcount) as totalcount,sum(total) as total,convert(decimal(10,2),(sum(total)/sum(totalcount))) as ave ,Zoneid,name {1} from ("
                + sb + strWhere + groupBy
                + ") as b group by Zoneid,name";

            // Counts outer rows, that is, the number of zones across all pages.
            string counts = "select count(totalcount) as totalcount from (" + strSql.Replace("{0}", "").Replace("{1}", "") + ") a";

            string newSql = dp.GetPageSql(
                strSql
                , counts
                , orderBy
                , para.PageSize
                , para.PageIndex
                );

            ds = dp.getDataSetResult(newSql);
            return ds;

        }

        /// <summary>
        /// 本地化销售统计
        /// </summary>
        /// <param name="para"></param>
        /// <returns></returns>
        public DataTable GetZoneSalesStaticsticsSum(LocalSalesStatisticsPara para)
        {
            // Single-row totals matching GetZoneSalesStaticsticsList over all pages.
            dp = new SqlDataport();


            string search = "";
            string strWhere = " where 1=1 and ttt.Zoneid>0";
            string groupBy = "";


            if (para.IsDay == 0)//按日
            {
                strWhere = strWhere + " and  convert(varchar(10),deliverDate,120)='" + SqlEscape(para.StartTime) + "'";
                groupBy = " group by Zoneid,convert(varchar(10),deliverDate,120),rrr.name";
                search = ",convert(varchar(10),deliverDate,120) as deliverDate";
            }
            else if (para.IsDay == 1)//按月
            {
                strWhere = strWhere + " and  convert(varchar(7),deliverDate,120)='" + SqlEscape(para.StartTime) + "'";
                groupBy = " group by Zoneid,convert(varchar(7),deliverDate,120),rrr.name";
                search = ",convert(varchar(7),deliverDate,120) as deliverDate";
            }
            else if (para.IsDay == 2)//累计
            {
                groupBy = " group by Zoneid,rrr.name";
            }
            else if (para.IsDay == 3)//按时间段
            {
                strWhere = strWhere + " and  convert(varchar(10),deliverDate,120) between'" + SqlEscape(para.StartTime) + "' and '" + SqlEscape(para.EndTime) + "'";
                groupBy = " group by Zoneid,convert(varchar(10),deliverDate,120),rrr.name";
                search = ",convert(varchar(10),deliverDate,120) as deliverDate";
            }




            if (para.State != -3)
                strWhere = strWhere + " and state=" + para.State;



            // Only totalcount and total of these inner rows reach the outer select.
            string newsearch = "select count(*) as totalcount,sum(total) as total\r\n                ,Zoneid" + search + "\r\n                ,rrr.name,convert(decimal(10,2),(sum(total)/count(*))) as ave \r\n                from v_Order_GeneralList as ttt\r\n                left join tbl_Zone  rrr on ttt.Zoneid=rrr.id";

            string strSql = "select isnull(sum(totalcount),0) as totalcount,isnull(sum(total),0) as total from ("
                + newsearch + strWhere + groupBy

                + ") a";

            return dp.getTableResult(strSql);

        }

        #endregion


        #region 区县销售统计
        /// <summary>
        /// 本地化销售统计
        /// </summary>
        /// <param name="para"></param>
        /// <returns></returns>
        public DataSet GetAreaSalesStaticsticsList(LocalSalesStatisticsPara para)
        {
            // Same two-level scheme keyed on Areaid and named from tbl_Area; unlike the region and
            // zone versions, the state filter names ttt.state explicitly.
            dp = new SqlDataport();
            DataSet ds = new DataSet();

            StringBuilder sb = new StringBuilder();
            string search = "";
            string strWhere = " where 1=1 and ttt.Areaid>0";
            string orderBy = "";
            string groupBy = "";


            if (para.IsDay == 0)//按日
            {
                strWhere = strWhere + " and  convert(varchar(10),deliverDate,120)='" + SqlEscape(para.StartTime) + "'";
                groupBy = " group by Areaid,convert(varchar(10),deliverDate,120),rrr.name";
                search = ",convert(varchar(10),deliverDate,120) as deliverDate";
            }
            else if (para.IsDay == 1)//按月
            {
                strWhere = strWhere + " and  convert(varchar(7),deliverDate,120)='" + SqlEscape(para.StartTime) + "'";
                groupBy = " group by Areaid,convert(varchar(7),deliverDate,120),rrr.name";
                search = ",convert(varchar(7),deliverDate,120) as deliverDate";
            }
            else if (para.IsDay == 2)//累计
            {
                groupBy = " group by Areaid,rrr.name";
            }
            else if (para.IsDay == 3)//按时间段
            {
                strWhere = strWhere + " and  convert(varchar(10),deliverDate,120) between'" + SqlEscape(para.StartTime) + "' and '" + SqlEscape(para.EndTime) + "'";
                groupBy = " group by Areaid,convert(varchar(10),deliverDate,120),rrr.name";
                search = ",convert(varchar(10),deliverDate,120) as deliverDate";
            }



            if (para.State != -3)
                strWhere = strWhere + " and ttt.state=" + para.State;


            sb.Append("select count(*) as totalcount,sum(total) as total\r\n                ,Areaid" + search + "\r\n                ,rrr.name\r\n                from v_Order_GeneralList as ttt\r\n                left join tbl_Area  rrr on ttt.Areaid=rrr.id");

            // Default sort column is Areaid when the requested one is rejected.
            orderBy = orderBy + OrderByClause(para.OrderByName, para.OrderByMark, "Areaid");

            string strSql = "select {0} sum(totalcount) as totalcount,sum(total) as total,convert(decimal(10,2),(sum(total)/sum(totalcount))) as ave ,Areaid,name {1} from ("
                + sb + strWhere + groupBy
                + ") as b group by Areaid,name";

            // Counts outer rows, that is, the number of areas across all pages.
            string counts = "select count(totalcount) as totalcount from (" + strSql.Replace("{0}", "").Replace("{1}", "") + ") a";

            string newSql = dp.GetPageSql(
                strSql
                , counts
                , orderBy
                , para.PageSize
                , para.PageIndex
                );

            ds = dp.getDataSetResult(newSql);
            return ds;

        }

        /// <summary>
        /// 本地化销售统计
        /// </summary>
        /// <param name="para"></param>
        /// <returns></returns>
        public DataTable GetAreaSalesStaticsticsSum(LocalSalesStatisticsPara para)
        {
            // Single-row totals matching GetAreaSalesStaticsticsList over all pages.
            dp = new SqlDataport();


            string search = "";
            string strWhere = " where 1=1 and ttt.Areaid>0";
            string groupBy = "";


            if (para.IsDay == 0)//按日
            {
                strWhere = strWhere + " and  convert(varchar(10),deliverDate,120)='" + SqlEscape(para.StartTime) + "'";
                groupBy = " group by Areaid,convert(varchar(10),deliverDate,120),rrr.name";
                search = ",convert(varchar(10),deliverDate,120) as deliverDate";
            }
            else if (para.IsDay == 1)//按月
            {
                strWhere = strWhere + " and  convert(varchar(7),deliverDate,120)='" + SqlEscape(para.StartTime) + "'";
                groupBy = " group by Areaid,convert(varchar(7),deliverDate,120),rrr.name";
                search = ",convert(varchar(7),deliverDate,120) as deliverDate";
            }
            else if (para.IsDay == 2)//累计
            {
                groupBy = " group by Areaid,rrr.name";
            }
            else if (para.IsDay == 3)//按时间段
            {
                strWhere = strWhere + " and  convert(varchar(10),deliverDate,120) between'" + SqlEscape(para.StartTime) + "' and '" + SqlEscape(para.EndTime) + "'";
                groupBy = " group by Areaid,convert(varchar(10),deliverDate,120),rrr.name";
                search = ",convert(varchar(10),deliverDate,120) as deliverDate";
            }



            if (para.State != -3)
                strWhere = strWhere + " and ttt.state=" + para.State;


            // The inner ave column is unused by the outer select.
            string newsearch = "select count(*) as totalcount,sum(total) as total\r\n                ,Areaid" + search + "\r\n                ,rrr.name,convert(decimal(10,2),(sum(total)/count(*))) as ave \r\n                from v_Order_GeneralList as ttt\r\n                left join tbl_Area  rrr on ttt.Areaid=rrr.id";

            string strSql = "select isnull(sum(totalcount),0) as totalcount,isnull(sum(total),0) as total from ("
                + newsearch + strWhere + groupBy

                + ") a";

            return dp.getTableResult(strSql);

        }
        #endregion

        #endregion local 


        #region 用户注册统计,不受条件判断，只作友情比较使用
        /// <summary>
        /// 用户注册统计
        /// </summary>
        /// <param name="para"></param>
        /// <returns></returns>
        public DataSet GetUserRegisterSatistics(SalesStatisticsPara para)
        {
            // Filters go to sp_UserRegisterMonthStatis as named parameters, and paging is passed
            // separately to execSPGetPageDataSet.
            dp = new SqlDataport();
            DataSet ds = new DataSet();
            // The parameter list is cleared first so only the seven values below go with the call.
            dp.DelParamenters();
            dp.addParamenters("@ProvinceID", para.ProvinceId);
            dp.addParamenters("@CityID", para.CityId);
            dp.addParamenters("@RegionID", para.RegionId);
            dp.addParamenters("@ZoneID", para.ZoneId);

            dp.addParamenters("@StartDate", para.StartTime);
            dp.addParamenters("@EndDate", para.EndTime);
            dp.addParamenters("@State", para.State);

            ds = dp.execSPGetPageDataSet("sp_UserRegisterMonthStatis", para.PageSize, para.PageIndex);
            return ds;
        }


        /// <summary>
        /// 销售统计总和
        /// </summary>
        /// <param name="para"></param>
        /// <returns></returns>
        public DataTable GetUserRegisterSatisticsSum(SalesStatisticsPara para)
        {
            // Returns one row for users who registered in the month range: their order count and
            // total, and the number of users registered in that range.
            dp = new SqlDataport();

            // Month comparisons use varchar(7), so StartTime and EndTime are expected as
            // "yyyy-mm". Only orders of users registered in the range and delivered in the same
            // month range are counted. usercount counts every user registered in the range,
            // whether or not they ordered and regardless of the location and state filters added
            // below.
            StringBuilder sb = new StringBuilder("select \r\n                count(*) as totalcount,\r\n                sum(total) as total,\r\n                convert(varchar(7),deliverdate,120) as deliverdate,\r\n                convert(decimal(10,2),(sum(total)/(\r\n                select count(*) from tbl_user where convert(varchar(7),regtime,120) between '" + SqlEscape(para.StartTime) + "' and '" + SqlEscape(para.EndTime) + "'\r\n                ))) as ave\r\n                ,(\r\n                select count(*) from tbl_user where convert(varchar(7),regtime,120) between '" + SqlEscape(para.StartTime) + "' and '" + SqlEscape(para.EndTime) + "'\r\n                ) as usercount \r\n                from tbl_user as users left join v_Order_GeneralList as orders on users.id=orders.userid\r\n                where userid in(\r\n                select id from tbl_user \r\n                where convert(varchar(7),regtime,120) between '" + SqlEscape(para.StartTime) + "' and '" + SqlEscape(para.EndTime) + "'\r\n                ) \r\n                and convert(varchar(7),deliverdate,120) between  '" + SqlEscape(para.StartTime) + "' and '" + SqlEscape(para.EndTime) + "'");

            if (para.ProvinceId > 0)
                sb.Append(" and provinceid=" + para.ProvinceId);
            if (para.CityId > 0)
                sb.Append(" and cityid=" + para.CityId);
            if (para.RegionId > 0)
                sb.Append(" and regionid=" + para.RegionId);
            if (para.ZoneId > 0)
                sb.Append(" and zoneid=" + para.ZoneId);
            if (para.State != -3)
                sb.Append(" and orders.state=" + para.State);

            // Grouping by delivery month makes each inner row one month. The outer select then
            // adds up the order figures into a single row and takes usercount once.
            sb.Append(" group by convert(varchar(7),deliverdate,120)");

            // usercount is the same value on every monthly row, so max picks it once instead of
            // adding it per month. isnull gives 0 for all three when no row matches.
            string strSql = "select isnull(max(usercount),0) as usercount,isnull(sum(totalcount),0) as totalcount,isnull(sum(total),0) as total from (" + sb.ToString() + ") a";

            return dp.getTableResult(strSql);
        }

        #endregion


        #region 用户注册本地化统计,不受条件判断，只作友情比较使用
        /// <summary>
        /// 用户注册统计
        /// </summary>
        /// <param name="para"></param>
        /// <returns></returns>
        public DataSet GetUserRegisterSalesList(LocalSalesStatisticsPara para)
        {
            // Passes period mode, dates, sort and state to sp_UserRegisterSalesStatis with paging;
            // no location filters are sent.
            dp = new SqlDataport();
            DataSet ds = new DataSet();
            dp.DelParamenters();
            dp.addParamenters("@IsDay", para.IsDay);
            dp.addParamenters("@StartTime", para.StartTime);
            dp.addParamenters("@EndTime", para.EndTime);
            dp.addParamenters("@OrderByMark", para.OrderByMark);
            dp.addParamenters("@OrderByName", para.OrderByName);
            dp.addParamenters("@State", para.State);

            ds = dp.execSPGetPageDataSet("sp_UserRegisterSalesStatis", para.PageSize, para.PageIndex);
            return ds;
        }

        #endregion

        /// <summary>
        /// Returns true only if every comma-separated part parses as an int. "3,7" passes, an empty
        /// string fails because Split yields one empty part, and "-1" or " 4" pass because TryParse
        /// accepts a sign and surrounding spaces.
        /// </summary>
        private static bool IsIdList(string idStr)
        {
            foreach (string part in idStr.Split(','))
            {
                int id;
                if (!int.TryParse(part, out id)) return false;
            }
            return true;
        }

        /// <summary>
        /// Doubles single quotes so the value can sit inside a quoted SQL literal, for example
        /// O'Neil becomes O''Neil. A null stays null, and concatenating it produces an empty
        /// literal ''.
        /// </summary>
        private static string SqlEscape(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Returns "column direction" for GetPageSql; the direction is kept only when it is asc or
        /// desc in any letter case, otherwise it is left empty.
        /// </summary>
        private static string OrderByClause(string name, string mark, string defaultColumn)
        {
            name = name == null ? "" : name.Trim();
            //页面按 count(*)、sum(total)、(sum(total)/count(*)) 排序；外层查询把按天汇总的行再汇总，故换成汇总后的笔数和金额
            string sum = name == "count(*)" ? "sum(totalcount)" : name == "sum(total)" ? "sum(total)" : name == "(sum(total)/count(*))" ? "sum(total)/sum(totalcount)" : null;
            // The identifier check runs before the aggregate substitution, so the three aggregate
            // strings, which fail the pattern, first fall back to the default and are then
            // replaced. For example, ("(sum(total)/count(*))", "DESC", "regionid") yields
            // "sum(total)/sum(totalcount) DESC".
            if (!Regex.IsMatch(name, @"^[A-Za-z_][A-Za-z0-9_]*(\.[A-Za-z_][A-Za-z0-9_]*)?$"))
                name = defaultColumn;
            if (sum != null)
                name = sum;

            // A null or unrecognized mark leaves only the column, so (null, null, "Areaid")
            // returns "Areaid " with a trailing space.
            mark = mark == null ? "" : mark.Trim();
            if (!mark.Equals("asc", StringComparison.OrdinalIgnoreCase) && !mark.Equals("desc", StringComparison.OrdinalIgnoreCase))
                mark = "";

            return name + " " + mark;
        }

    }
}
