/*
 * Provides SQL Server access with the same per-instance parameter queue as SqlDataport. Queued
 * values are turned into SqlParameter objects and cleared once a stored-procedure call succeeds.
 * The constructor reads the connection string through the current request's Server.MapPath and
 * never redirects. Database errors in fills and scalars propagate to the caller instead of being
 * written to the response. Scalars use ExecuteScalar with a direct int cast, and paging always
 * skips rows on the client side.
 */
namespace sydania.DataProviders
{
    using System.Collections.Generic;
    using System.Data;
    using SqlServer;
    using System.Web;
    public class SqlDataportBackup
    {
        /// <summary>
        /// Shared pending-parameter queue; each successful stored-procedure call consumes and
        /// clears it. A failed call leaves it filled for the next call.
        /// </summary>
        private IList<ParamterInfo> Parameters = new List<ParamterInfo>();
        private string _ConnStr = string.Empty;
        /// <summary>
        /// 数据库操作访问类
        /// </summary>
        public SqlDataportBackup()
        {

            DataSet ds = new DataSet();
            // Needs a live request: HttpContext.Current must be non-null, so this class cannot be
            // constructed outside an HTTP request.
            ds.ReadXml(HttpContext.Current.Server.MapPath("/App_Data/Xml/Server.xml"));

            // The config must yield a "Server" table with a DefaultConnectString column, or
            // construction throws. An empty value is stored as is.
            _ConnStr = ds.Tables["Server"].Rows[0]["DefaultConnectString"].ToString();

        }

        /// <summary>
        /// 清空SqlParameter,准备下一次使用
        /// </summary>
        public void ClearSqlPareamters()
        {
            Parameters.Clear();
        }

        /// <summary>
        /// 删除参数，清空全部参数
        /// </summary>
        public void DelParamenters()
        {
            this.ClearSqlPareamters();
        }

        /// <summary>
        /// Entries are appended in order with no duplicate check; the same name added twice becomes
        /// two parameters.
        /// </summary>
        public void addParamenters(string ParamName, object ParamValue)
        {
            ParamterInfo pInfo = new ParamterInfo();
            pInfo.Name = ParamName;
            pInfo.Value = ParamValue;
            Parameters.Add(pInfo);

        }

        /// <summary>
        /// 获取SqlParameter参数集
        /// </summary>
        public SqlParameter[] getSqlParameters()
        {
            // There is no try/catch here, so any error from building a SqlParameter reaches the
            // caller.
            SqlParameter[] Sp = new SqlParameter[Parameters.Count];
            for (int i = 0; i < Parameters.Count; i++)
            {
                Sp[i] = new SqlParameter(Parameters[i].Name, Parameters[i].Value);
            }
            return Sp;
        }

        /// <summary>
        /// 无参数无返回存储过程执行
        /// </summary>
        public void execSP(string SPName)
        {
            // Runs the procedure with the queued parameters and discards its result. The clear
            // steps are skipped if ExecuteNonQuery throws.
            using (SqlConnection SqlConn = new SqlConnection(_ConnStr))
            {
                SqlConn.Open();
                using (SqlCommand SqlCmd = new SqlCommand())
                {
                    SqlCmd.Connection = SqlConn;
                    SqlCmd.CommandType = CommandType.StoredProcedure;
                    SqlCmd.CommandText = SPName;
                    SqlParameter[] SqlParams = getSqlParameters();
                    //赋值过程和参数
                    foreach (SqlParameter param in SqlParams) { SqlCmd.Parameters.Add(param); }
                    SqlCmd.ExecuteNonQuery();
                    SqlCmd.Parameters.Clear(); //清除参数
                    ClearSqlPareamters();
                }
            }
        }


        /// <summary>
        /// 执行语句，有事务
        /// </summary>
        public bool ExeSql(string Sql)
        {
            // Runs text SQL in one transaction without the parameter queue. Execution errors roll
            // back and return false, while open or begin-transaction errors throw.
            bool tempBool;
            using (SqlConnection SqlConn = new SqlConnection(_ConnStr))
            {
                SqlConn.Open();
                SqlTransaction SqlTran = SqlConn.BeginTransaction();
                using (SqlCommand SqlCmd = new SqlCommand())
                {
                    SqlCmd.Connection = SqlConn;
                    SqlCmd.Transaction = SqlTran;
                    SqlCmd.CommandText = Sql;
                    try
                    {
                        SqlCmd.ExecuteNonQuery();
                        SqlTran.Commit();
                        tempBool = true;
                    }
                    catch
                    {
                        SqlTran.Rollback();
                        tempBool = false;
                    }
                }
            }
            return tempBool;


        }

        /// <summary>
        /// 无参无返回DataSet 
        /// </summary>
        public DataSet execSPGetDataSet(string SPName)
        {
            return execSPGetDataSet(SPName, getSqlParameters());

        }
        /// <summary>
        /// 带参无返回DataSet
        /// </summary>
        public DataSet execSPGetDataSet(string SPName, params SqlParameter[] SqlParams)
        {
            // The command's parameters and the queue are cleared only after Fill succeeds. This
            // differs from SqlDataport, which clears the queue before filling.
            using (SqlConnection SqlConn = new SqlConnection(_ConnStr))
            {
                SqlConn.Open();
                using (SqlCommand SqlCmd = new SqlCommand())
                {
                    SqlCmd.Connection = SqlConn;

                    SqlCmd.CommandType = CommandType.StoredProcedure;
                    SqlCmd.CommandText = SPName;

                    //赋值过程和参数
                    foreach (SqlParameter param in SqlParams) { SqlCmd.Parameters.Add(param); }

                    using (SqlDataAdapter SqlAdap = new SqlDataAdapter(SqlCmd))
                    {
                        DataSet ds = new DataSet();
                        SqlAdap.Fill(ds);
                        SqlCmd.Parameters.Clear(); //清除参数

                        ClearSqlPareamters();
                        return ds;
                    }
                }
            }
        }

        /// <summary>
        /// 执行语句，返回DataSet
        /// </summary>
        public DataSet getDataSetResult(string Sql)
        {
            // No catch: a failing query propagates its SqlException to the caller.
            using (SqlConnection SqlConn = new SqlConnection(_ConnStr))
            {
                using (SqlDataAdapter SqlAdap = new SqlDataAdapter(Sql, SqlConn))
                {
                    DataSet ds = new DataSet();
                    SqlAdap.Fill(ds);
                    return ds;
                }
            }

        }

        /// <summary>
        /// 无参无返回DataTable 
        /// </summary>
        public DataTable execSPGetDataTable(string SPName)
        {
            return execSPGetDataTable(SPName, getSqlParameters());
        }

        /// <summary>
        /// Yields null when the procedure returns no result set; otherwise the first table, which
        /// outlives the disposed DataSet.
        /// </summary>
        public DataTable execSPGetDataTable(string SPName, params SqlParameter[] SqlParams)
        {
            DataTable dt = null;
            DataSet ds = execSPGetDataSet(SPName, SqlParams);
            if (ds.Tables.Count > 0) dt = ds.Tables[0];
            ds.Dispose();
            return dt;
        }

        /// <summary>
        /// 执行Sql查询语句返回一个DataTable
        /// </summary>
        public DataTable getTableResult(string Sql)
        {
            // Throws if the query returns no result set, because Tables[0] does not exist.
            return getDataSetResult(Sql).Tables[0];
        }



        /// <summary>
        /// 无参无返回DataRow
        /// </summary>
        public DataRow execSPGetDataRow(string SPName)
        {

            return execSPGetDataRow(SPName, getSqlParameters());

        }

        /// <summary>
        /// 带参无返回DataRow
        /// </summary>
        public DataRow execSPGetDataRow(string SPName, params SqlParameter[] SqlParams)
        {
            // Tables[0] is indexed without a count check; null is returned only for an empty first
            // table.
            DataRow dr = null;
            DataSet ds = execSPGetDataSet(SPName, SqlParams);
            if (ds.Tables[0].Rows.Count > 0)
                dr = ds.Tables[0].Rows[0];
            ds.Dispose();
            return dr;
        }
        /// <summary>
        /// 执行SQL语句返回一行数据
        /// </summary>
        public DataRow getRowResult(string Sql)
        {
            DataRow dr = null;
            DataSet ds = getDataSetResult(Sql);
            if (ds.Tables[0].Rows.Count > 0)
                dr = ds.Tables[0].Rows[0];
            ds.Dispose();
            return dr;
        }


        /// <summary>
        /// 无参返回int值
        /// </summary>
        public int execSPScalar(string SPName)
        {
            return execSPScalar(SPName, getSqlParameters());

        }

        /// <summary>
        /// 有参返回int值
        /// </summary>
        public int execSPScalar(string SPName, params SqlParameter[] SqlParams)
        {
            // Uses ExecuteScalar, which reads the first column of the first row of the first
            // result set.
            using (SqlConnection SqlConn = new SqlConnection(_ConnStr))
            {
                SqlConn.Open();
                using (SqlCommand SqlCmd = new SqlCommand())
                {
                    SqlCmd.Connection = SqlConn;
                    SqlCmd.CommandType = CommandType.StoredProcedure;
                    SqlCmd.CommandText = SPName;

                    //赋值参数
                    foreach (SqlParameter param in SqlParams) { SqlCmd.Parameters.Add(param); }

                    // The unboxing cast needs an Int32 value. No rows gives null, and unboxing
                    // null throws NullReferenceException; DBNull or a bigint throws
                    // InvalidCastException. In both cases the queue is not cleared.
                    int DBCount = (int)SqlCmd.ExecuteScalar();
                    SqlCmd.Parameters.Clear(); //清除参数
                    ClearSqlPareamters();
                    return DBCount;
                }
            }
        }



        /// <summary>
        /// 无参分页存储过程，创建存储过程，第一个参数必须为SQL语句
        /// </summary>
        public DataSet execSPGetPageDataSet(string SPName, int PageSize, int PageIndex)
        {
            // Always pages on the client with no -1 branch: PageSize 10 and PageIndex 2 skip 10
            // rows and keep up to 10. Negative computed values go straight to Fill, which rejects
            // them.
            using (SqlConnection SqlConn = new SqlConnection(_ConnStr))
            {
                using (SqlCommand SqlCmd = new SqlCommand())
                {
                    SqlCmd.Connection = SqlConn;

                    SqlCmd.CommandType = CommandType.StoredProcedure;
                    SqlCmd.CommandText = SPName;

                    SqlParameter[] SqlParams = getSqlParameters();
                    //赋值过程和参数
                    foreach (SqlParameter param in SqlParams) { SqlCmd.Parameters.Add(param); }
                    using (SqlDataAdapter SqlAdap = new SqlDataAdapter(SqlCmd))
                    {
                        DataSet ds = new DataSet();

                        SqlAdap.Fill(ds, (PageIndex - 1) * PageSize, PageSize, "DSTable");
                        //执行过程
                        SqlCmd.Parameters.Clear(); //清除参数

                        ClearSqlPareamters();
                        return ds;
                    }
                }
            }

        }


        /// <summary>
        /// 无参返回DataTable分页存储过程，第一个参数必须为SQL语句
        /// </summary>
        public DataTable execSPGetPageData(string SPName, int PageSize, int PageIndex)
        {
            DataSet dataSetPage = execSPGetPageDataSet(SPName, PageSize, PageIndex);
            return dataSetPage.Tables[0];

        }

        /// <summary>
        ///  无参返回DataTableData分页存储过程，第一个参数必须为SQL语句
        /// </summary>
        public Model.DataTableData execSPGetPageDataTable(string SPName, int PageSize, int PageIndex)
        {
            Model.DataTableData totleData = new Model.DataTableData();
            DataSet dataSetPage = execSPGetPageDataSet(SPName, PageSize, PageIndex);

            totleData.Data = dataSetPage.Tables[0];
            // Assumes a second result set whose first cell parses as an int; that value becomes
            // the total record count.
            totleData.RecordCount = int.Parse(dataSetPage.Tables[1].Rows[0][0].ToString());
            ClearSqlPareamters();
            return totleData;
        }

    }
}
