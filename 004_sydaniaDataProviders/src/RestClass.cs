/*
 * Returns all restaurant categories as a DataTable by running the stored procedure
 * sp_restClass_get with no parameters added by this class.
 */
using System.Data;
using System.Web;
using sydania.IDAL;
using sydania.Model;
using sydania.Utility;
namespace sydania.DataProviders
{
    /// <summary>
    /// 针对表[ restClass]的数据访问类
    /// </summary>
    public class RestClass : IRestClass
    {
        #region sql
        private SqlDataport dp = new SqlDataport();
        string sp;
        #endregion
        public DataTable GetTable()
        {
            sp = "[sp_restClass_get]";
            DataTable dt = dp.execSPGetDataTable(sp);
            return dt;
        }
    }
}
