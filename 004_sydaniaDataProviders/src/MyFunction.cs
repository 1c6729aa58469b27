/*
 * Reads the keyword list through one stored procedure with no parameters, after clearing the
 * shared parameter list.
 */
using System.Data;

namespace sydania.DataProviders
{
    /// <summary>
    /// 系统函数
    /// </summary>
    public class MyFunction
    {
        private SqlDataport dp = new SqlDataport();

        /// <summary>
        /// 获取关键词
        /// </summary>
        public DataTable getKeyWord()
        {
            dp.ClearSqlPareamters();
            return dp.execSPGetDataTable("sp_KeyWord_getList");
        }
    }
}
