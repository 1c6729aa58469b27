/*
 * Loads delivery time slots for one restaurant from tbl_deliverTime by building select text with
 * the restaurant id appended. It returns either the raw DataTable or an array of DeliverTimeInfo
 * ordered by startClock.
 */
using System.Data;
using System.Linq;
using System.Web;
using sydania.IDAL;
using sydania.Model;
using sydania.Utility;
namespace sydania.DataProviders
{
    /// <summary>
    /// 针对表[ tbl_deliverTime]的数据访问类
    /// </summary>
    public class DeliverTime : IDeliverTime
    {
        /// <summary>
        /// Holds the command text of the most recent call; both methods overwrite it.
        /// </summary>
        string sql;
        private SqlDataport dp = new SqlDataport();

        public DataTable GetTable(int restId)
        {
            sql = "select * from tbl_deliverTime where restID=" + restId;
            DataTable dt = dp.getTableResult(sql);
            return dt;
        }
        public DeliverTimeInfo[] GetList(int restId)
        {
            // For restId 7 this becomes "select * from tbl_deliverTime where restID=7 order by
            // startClock".
            sql = "select * from tbl_deliverTime where restID=" + restId + " order by startClock";
            DataTable dt = dp.getTableResult(sql);
            DeliverTimeInfo[] result = null;
            // A null table yields a null array, while a table with no rows yields an empty array.
            if (dt != null)
            {
                result = new DeliverTimeInfo[dt.Rows.Count];
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    result[i] = new DeliverTimeInfo();
                    result[i].DeliverTimeS = dt.Rows[i]["DeliverTimeS"].ToString();
                    result[i].EndClock = dt.Rows[i]["EndClock"].ToString();
                    result[i].EndTime = dt.Rows[i]["EndTime"].ToString();
                    // Id and RestID go through ToString and int.Parse. A DBNull becomes an empty
                    // string there, and int.Parse throws a FormatException on it.
                    result[i].Id = int.Parse(dt.Rows[i]["Id"].ToString());
                    result[i].RestId = int.Parse(dt.Rows[i]["RestID"].ToString());
                    result[i].StartClock = dt.Rows[i]["StartClock"].ToString();
                    result[i].StartTime = dt.Rows[i]["StartTime"].ToString();
                }
            }
            return result;
        }
    }
}
