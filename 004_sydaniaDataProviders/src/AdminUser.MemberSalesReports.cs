/*
 * Builds two admin sales reports as T-SQL text and runs each one on a SqlDataport created for that
 * call. The first is a one-row summary of orders by users, filtered by registration period. The
 * second is a member versus non-member order breakdown with grand totals. Both splice filter
 * values straight into the SQL: text values are quoted through EscapeSqlText and numbers are
 * written as-is. In both, a State of -3 means no state filter.
 */
using System;
using System.Data;
using System.Text;
using sydania.IDAL.admin;
using sydania.Model;
using sydania.Model.admin;
using System.Web;
using sydania.Utility;
using sydania.DataProviders;

namespace sydania.DataProviders
{
    public partial class AdminUser : IAdminUser
    {
        #region IAdminUser 成员

        /// <summary>
        /// 注册时间-订单统计
        /// </summary>
        /// <param name="para">相关参数</param>
        /// <returns>返回数据</returns>
        public DataTable GetUserRegisterSalesSum(LocalSalesStatisticsPara para)
        {
            
            dp = new SqlDataport();

            string selectstr = "";
            // Starting with 1=1 lets every later filter be appended the same way, with a leading
            // "and".
            string wherestr = " where 1=1";
            string orderby = "";
            string term = "";
            // IsDay picks the registration period. 0 matches one day, with StartTime as
            // 'yyyy-mm-dd'. 1 matches one month, because style 120 cut to 7 characters gives
            // 'yyyy-mm'. 2 adds no date filter and groups by email alone. 3 matches days from
            // StartTime to EndTime inclusive, compared as 'yyyy-mm-dd' strings.
            if (para.IsDay == 0)
            {
                wherestr = wherestr + " and  convert(varchar(10),rrr.regtime,120)='" + EscapeSqlText(para.StartTime) + "'";
                term = " group by convert(varchar(10),rrr.regtime,120),rrr.email";
                selectstr = ",convert(varchar(10),rrr.regtime,120) as regtime";
            }
            else if (para.IsDay == 1)
            {
                wherestr = wherestr + " and  convert(varchar(7),rrr.regtime,120)='" + EscapeSqlText(para.StartTime) + "'";
                term = " group by convert(varchar(7),rrr.regtime,120),rrr.email";
                selectstr = ",convert(varchar(7),rrr.regtime,120) as regtime";
            }
            else if (para.IsDay == 2)
            {
                
                term = " group by rrr.email";
                
            }
            else if (para.IsDay == 3)//时间段
            {
                wherestr = wherestr + " and  convert(varchar(10),rrr.regtime,120) between'" + EscapeSqlText(para.StartTime) + "' and '" + EscapeSqlText(para.EndTime) + "'";
                term = " group by convert(varchar(10),rrr.regtime,120),rrr.email";
                selectstr = ",convert(varchar(10),rrr.regtime,120) as regtime";
            }
            
            // This filter sits in the WHERE clause and applies to the left-joined order view.
            // Users with no orders have a null state there, so they drop out whenever a specific
            // state is asked for.
            if (para.State != -3)
                wherestr = wherestr + " and ttt.state=" + para.State;

            

            orderby = orderby + para.OrderByName + " " + para.OrderByMark; 

            // The inner query yields one row per email, or per email and registration period when
            // one is selected. count(ttt.id) skips the null rows of the left join, so a user
            // without orders gets totalcount 0 and total 0.
            string gl_sql = "select rrr.email,count(ttt.id) as totalcount,\r\n                isnull(sum(ttt.total),0)as total,\r\n                isnull(convert(decimal(10,2),(sum(ttt.total)/count(ttt.id))),0.00) as ave\r\n                " + selectstr + " \r\n                from tbl_user rrr\r\n                left join v_Order_GeneralList ttt on rrr.id=ttt.userid" + wherestr + term;


            // Rolls the inner rows into one row: usercount is the number of inner rows, and the
            // order counts and amounts are summed. Example: one user with 3 orders totalling 90
            // and one with no orders give usercount 2, totalcount 3, total 90.
            string sumSql = "select count(*) as usercount,isnull(sum(totalcount),0) as totalcount,isnull(sum(total),0) as total from (" + gl_sql + ") a";
            return dp.getTableResult(sumSql);

        }
        /// <summary>
        /// 获取会员和非会员订单统计列表
        /// </summary>
        /// <param name="para">查询参数&nbsp;&nbsp; 省份,城市，区域，时段，是否会员，用户id，开始时间，结束时间，搜索，orderby，是否全部数据，第一条，最后一条</param>
        /// <returns>DataSet：非会员和会员的统计及合计</returns>
        public DataSet GetIsMemberOrderStatisList(SalesStatisticsPara para)
        {
            dp = new SqlDataport();
            DataSet gl_set = new DataSet();
            StringBuilder selectSql = new StringBuilder();
            StringBuilder wherestr = new StringBuilder();
            
            if (para.ProvinceId > 0)
                wherestr.Append(" and provinceid=" + para.ProvinceId);
            if (para.CityId > 0)
                wherestr.Append(" and cityid=" + para.CityId);
            if (para.RegionId > 0)
                wherestr.Append(" and regionid=" + para.RegionId);
            if (para.ZoneId > 0)
                wherestr.Append(" and zoneid=" + para.ZoneId);
            if (para.State != -3)
                wherestr.Append(" and state=" + para.State);
            // The date range is applied only when both ends are non-empty. It compares the
            // yyyy-mm-dd text of date_time, so both end days are included whole.
            if (para.StartTime != "" && para.EndTime != "")
            {
                wherestr.Append(" and convert(varchar(10),date_time,120) between '" + EscapeSqlText(para.StartTime) + "' and '" + EscapeSqlText(para.EndTime) + "'");
            }

            // One batch. @membertotal holds the amount of all orders that match the filters.
            // Non-members (userid=0, row 1) and members (userid>0, row 2) then each get a count,
            // an average and a percentage share of that amount. Example: 1000 in all with 250 from
            // non-members gives per 25.00 on row 1. The variable assignment returns no result set.
            selectSql = new StringBuilder("\r\n                declare @membertotal float\r\n                select @membertotal=isnull(sum(total),0.00) from v_Order_GeneralList where 1=1 " + wherestr.ToString() + @"
                select 1 as row,'非会员' as ismember
                ,isnull(count(*),0) as totalcount,isnull(sum(total),0) as total
                ,isnull(convert(decimal(10,2),(sum(total)/count(*))),0.00) as ave
                ,isnull(convert(decimal(10,2),(sum(total)/@membertotal*100)),0.00) as per
                 from v_Order_GeneralList 
                where userid=0 " + wherestr.ToString() + @"
                union
                select 2 as row,'会员' as ismember
                ,isnull(count(*),0) as totalcount,isnull(sum(total),0) as total
                ,isnull(convert(decimal(10,2),(sum(total)/count(*))),0.00) as ave
                ,isnull(convert(decimal(10,2),(sum(total)/@membertotal*100)),0.00) as per
                 from v_Order_GeneralList 
                where userid>0 " + wherestr.ToString());
            

            StringBuilder countsql = new StringBuilder(selectSql.ToString());
            // The overall count and total are appended as a third statement. The returned DataSet
            // then holds the two-row breakdown as its first table and the grand totals as its
            // second.
            countsql.Append(" select count(*) as totalcount,isnull(sum(total),0) as total from v_Order_GeneralList where 1=1 " + wherestr.ToString());

            //执行sql
            gl_set = dp.getDataSetResult(countsql.ToString());

            return gl_set;
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside a quoted SQL literal; for example
        /// it's becomes it''s. A null passes through as null.
        /// </summary>
        private static string EscapeSqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
        #endregion
    }
}
