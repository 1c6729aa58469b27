/*
 * Loads the full region list from the regionAll table, ordered by code.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data;
using System.Data.SqlClient;
using sydania.Model;
using sydania.Utility;
/// <summary>
/// myLocation 的摘要说明
/// </summary>
namespace sydania.DataProviders
{
    /// <summary>
    /// dp is not created with the object; getRegionAll assigns a fresh SqlDataport to it on each
    /// call.
    /// </summary>
    public class myLocation
    {
        private SqlDataport dp;
        /// <summary>
        /// 取得地区集合
        /// </summary>
        /// <returns></returns>
        public DataTable getRegionAll()
        {    //取得表中数据
            dp = new SqlDataport();
            string str = "select * from regionAll order by code";
            try
            {

                DataTable dt = dp.getTableResult(str);
                if (dt != null)
                    return dt;
                else
                    return null;
            }
            catch
            {

                // Any exception is swallowed and turned into null, so callers get null both for a
                // missing table and for a failed query.
                return null;
            }
        }
    }
}
