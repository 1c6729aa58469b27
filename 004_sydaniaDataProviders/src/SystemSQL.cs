/*
 * Gives direct database access through one SqlDataport: listing user tables, reading a whole
 * table, running a block of SQL text and calling one manager procedure.
 */
using System;
using System.Linq;
using System.Text;
using sydania.Model;
using System.Data;
using SqlServer;

namespace sydania.DataProviders
{
    public class SystemSQL : sydania.IDAL.ISystemSQL
    {
        private SqlDataport dp = new SqlDataport();
        #region
 
        public DataSet GetSQLTableName()
        {
            // sysobjects rows of type 'u' are user tables, so the DataSet holds one name per user
            // table.
            StringBuilder selectSql = new StringBuilder(@"select name from sysobjects where type = 'u'");
            return dp.getDataSetResult(selectSql.ToString());
        }
        

        public SqlDataReader GetTableData(string TableName)
        {
            // A null name becomes empty, and each ] is doubled so the name stays within one
            // bracket-quoted identifier.
            StringBuilder selectSql = new StringBuilder(@"select * from [" + (TableName ?? "").Replace("]", "]]") + "]");
            return dp.getDataReader(selectSql.ToString());
        }

        #endregion

        /// <summary>
        /// 还原数据
        /// </summary>
        public bool Revertfile(string filedata)
        {
            // The whole text goes to QuerySQL in one call, and its bool result is returned.
            return dp.QuerySQL(filedata);
        }

        public void RestManager()
        {
            dp.execSP("[dp_Rest_Manager]");
        }

    }
}
