/*
 * Hands the keyword lookup straight to the data-provider MyFunction, creating a new provider on
 * each call and returning its DataTable unchanged.
 */
using System.Data;

using System.Data.SqlClient;

using sydania.DataProviders;//数据提供层


namespace sydania.BLL
{
    /// <summary>
    /// 系统函数
    /// </summary>
    public class MyFunction
    {
        /// <summary>
        /// 获取关键词
        /// </summary>
        /// <returns></returns>
        public DataTable getKeyWord()
        {
            sydania.DataProviders.MyFunction p = new sydania.DataProviders.MyFunction();
            return p.getKeyWord();
        }
    }
}
