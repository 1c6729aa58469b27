/*
 * Wraps SQL Server access for the web application. The constructor reads the connection string
 * from an XML config file and may redirect the current HTTP response to the install or upgrade
 * page. Callers queue named values with addParamenters. The stored-procedure methods turn that
 * queue into fresh SqlParameter objects through getSqlParameters and clear it as part of the call,
 * so the queue is per-instance state that each call consumes. Text-SQL methods open their own
 * connection per call, and the DataSet helpers narrow a result to one table, row or integer.
 * GetPageSql builds a T-SQL batch from a template with {0}/{1}/{2} markers; the batch counts rows,
 * clamps the page index, selects the page and ends with a paging-info result set.
 */
namespace sydania.DataProviders
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using SqlServer;
    using System.Web;
    using System.Collections;
    using System.Configuration;
    using System.IO;

    public class SqlDataport
    {
        /// <summary>
        /// Pending parameters shared by every stored-procedure call on this instance. Entries
        /// accumulate until a call reads and clears them, so values added before one call are sent
        /// with the next call that reads the queue.
        /// </summary>
        private IList<ParamterInfo> Parameters = new List<ParamterInfo>();
        /// <summary>
        /// Set once by the constructor; each method that talks to the database builds a new
        /// SqlConnection from it.
        /// </summary>
        private string _ConnStr = string.Empty;
        /// <summary>
        /// 数据库操作访问类
        /// </summary>
        public SqlDataport()
        {
            // ReadXml infers tables from element names. The file must yield a "Server" table whose
            // first row has a DefaultConnectString column; otherwise the indexers below throw
            // before any redirect check runs.
            DataSet ds = new DataSet();

            // The helper's MapPath result is used both as the XML file to read and as the file
            // checked for the upgrade redirect.
            sydania.Utility.MapPathHelper MapPath = new sydania.Utility.MapPathHelper();
            
            ds.ReadXml(MapPath.MapPath("/App_Data/Xml/Server.xml"));
            _ConnStr = ds.Tables["Server"].Rows[0]["DefaultConnectString"].ToString();

            // Response.Redirect with only a URL ends the response, so the checks and code below
            // run only when a connection string was found.
            if (_ConnStr == "") {

                HttpContext.Current.Response.Redirect("/Install/Index.aspx");
            }
            // This check runs on every construction. When the CurrentVersion app setting equals
            // this exact value and the setup script file exists, the request goes to the upgrade
            // page instead.
            if (ConfigurationManager.AppSettings.Get("CurrentVersion") == "1.8.6")
            {
                if (File.Exists(MapPath.MapPath("/App_Data/SetupSql/Setup6.txt")))
                {
                    HttpContext.Current.Response.Redirect("/Install/upgrade.aspx");
                }
            }

        }

        /// <summary>
        /// 清空SqlParameter,准备下一次使用
        /// </summary>
        public void ClearSqlPareamters()
        {
            // Only the queue is emptied; SqlParameter arrays already returned by getSqlParameters
            // keep their values.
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
        /// No duplicate check: adding the same name twice queues two entries, and both become
        /// parameters on the next call.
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
            // Builds a new SqlParameter for each queued entry, in insertion order. Fresh objects
            // matter because an ADO.NET parameter can belong to only one command's collection at a
            // time.
            try
            {
                SqlParameter[] Sp = new SqlParameter[Parameters.Count];
                for (int i = 0; i < Parameters.Count; i++)
                {
                    Sp[i] = new SqlParameter(Parameters[i].Name, Parameters[i].Value);
                }
                return Sp;
            }
            catch (Exception ex)
            {
                // Logs the parameter count, message, stack trace and target site under "data",
                // then returns null instead of rethrowing.
                errorCatchLog.Record("ParaCount:" + Parameters.Count.ToString() + "。Message:" + ex.Message.ToString() + "。StackTrace:" + ex.StackTrace + ",TargetSite:" + ex.TargetSite.ToString(), "data");
                return null;
            } 

        }

        /// <summary>
        /// 无参数无返回存储过程执行
        /// </summary>
        public void execSP(string SPName)
        {
            // Opens a connection, runs the procedure with the queued parameters and discards any
            // result. The two clear steps run only after ExecuteNonQuery succeeds; if it throws,
            // the queue keeps its entries.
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
            // Runs the text inside one transaction and never uses the parameter queue.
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
                    // Any execution error rolls back and yields false instead of propagating.
                    // Opening the connection and beginning the transaction sit outside this try,
                    // so failures there still throw.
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
        /// 执行语句，无事务
        /// </summary>
        public bool QuerySQL(string Sql)
        {

            // No transaction and no catch: success returns true and any SQL error propagates, so
            // false is never returned.
            using (SqlConnection SqlConn = new SqlConnection(_ConnStr))
            {
                SqlConn.Open();
                SqlCommand SqlCmd = new SqlCommand(Sql, SqlConn);
                SqlCmd.ExecuteNonQuery();

                return true;
            }
        }


        /// <summary>
        /// 无参无返回DataSet 
        /// </summary>
        public DataSet execSPGetDataSet(string SPName)
        {
            // Consumes the queue: parameters are built from it here, and the overload clears it
            // before executing.
            return execSPGetDataSet(SPName, getSqlParameters());
        }

        /// <summary>
        /// 带参无返回DataSet
        /// </summary>
        public DataSet execSPGetDataSet(string SPName, params SqlParameter[] SqlParams)
        {
            // The queue is cleared before the fill, so it is emptied even when the procedure
            // fails. The array passed in already holds the values.
            ClearSqlPareamters();
            return fillSPDataSet(SPName, SqlParams);
        }

        /// <summary>
        /// 以参数方式执行存储过程，返回DataSet
        /// </summary>
        private DataSet fillSPDataSet(string SPName, SqlParameter[] SqlParams)
        {
            // The connection is not opened here; SqlDataAdapter.Fill opens a closed connection
            // itself and closes it again afterwards.
            using (SqlConnection SqlConn = new SqlConnection(_ConnStr))
            {
                using (SqlCommand SqlCmd = new SqlCommand(SPName, SqlConn))
                {
                    SqlCmd.CommandType = CommandType.StoredProcedure;
                    foreach (SqlParameter param in SqlParams) { SqlCmd.Parameters.Add(param); }
                    using (SqlDataAdapter SqlAdap = new SqlDataAdapter(SqlCmd))
                    {
                        try
                        {
                            DataSet ds = new DataSet();
                            SqlAdap.Fill(ds);
                            return ds;
                        }
                        catch (Exception exception)
                        {
                            // On failure the procedure name, message and stack trace are written
                            // into the HTTP response and the response is ended. Response.End
                            // throws to stop the request, so the null return is normally not
                            // reached.
                            HttpContext.Current.Response.Write(SPName + exception.Message + exception.StackTrace);
                            HttpContext.Current.Response.End();
                            return null;
                        }
                        finally
                        {
                            // Detaching the parameters in finally, on both success and failure,
                            // lets the same SqlParameter objects be added to another command
                            // later.
                            SqlCmd.Parameters.Clear();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 执行语句，返回DataSet
        /// </summary>
        public DataSet getDataSetResult(string Sql)
        {
            // Runs text SQL with no parameters and uses the same failure handling as
            // fillSPDataSet: the error goes to the response and the response ends.
            using (SqlConnection SqlConn = new SqlConnection(_ConnStr))
            {
                using (SqlDataAdapter SqlAdap = new SqlDataAdapter(Sql, SqlConn))
                {
                    try
                    {
                        DataSet ds = new DataSet();
                        SqlAdap.Fill(ds);
                        return ds;
                    }
                    catch (Exception exception)
                    {
                        HttpContext.Current.Response.Write(Sql + exception.Message + exception.StackTrace);
                        HttpContext.Current.Response.End();
                        return null;
                    }

                }
            }

        }

        /// <summary>
        /// 根据SQL查询语句获取DataReader
        /// </summary>
        /// <param name="Sql">SQL查询语句</param>
        public SqlDataReader getDataReader(string Sql)
        {
            SqlConnection SqlConn = new SqlConnection(_ConnStr);
            
            // A newly constructed connection is always Closed, so this branch runs on every call.
            if (SqlConn.State == System.Data.ConnectionState.Closed)
            {
                // ClearAllPools empties every connection pool in the process, not just this
                // connection string's, before the new connection opens.
                SqlConnection.ClearAllPools();
                SqlConn.Open();
            }
                

            SqlCommand Cmd = new SqlCommand(Sql, SqlConn);
            // Disposing the command does not close the returned reader or its connection; the
            // caller reads rows from the reader after this method returns.
            using (Cmd)
            {
                SqlDataReader reader = Cmd.ExecuteReader(CommandBehavior.Default);
                return reader;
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
        /// Returns the procedure's first result set, or null when it returns no result set.
        /// Disposing the DataSet does not clear its tables, so the returned table is still usable.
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
            // Returns the first result set of the text query; a query that returns no result set
            // makes the Tables[0] indexer throw.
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
            // Unlike execSPGetDataTable, this indexes Tables[0] without checking the table count.
            // Null is returned only when that first table has zero rows.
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
        /// 有参执行存储过程，返回第一行第一列的int值
        /// </summary>
        public int execSPScalar(string SPName, params SqlParameter[] SqlParams)
        {
            // A null Value is replaced by an empty string before the call. This changes the
            // caller's SqlParameter objects in place.
            foreach (SqlParameter param in SqlParams)
            {
                if (param.Value == null)
                    param.Value = string.Empty;
            }
            ClearSqlPareamters();

            // Reads the first cell of the first result set through its string form. For example, a
            // cell holding 42 gives "42" and then 42. A DBNull gives "" and int.Parse throws
            // FormatException, and an empty result throws on the Rows[0] index.
            return int.Parse(this.fillSPDataSet(SPName, SqlParams).Tables[0].Rows[0][0].ToString());

        }

        /// <summary>
        /// 执行SQL语句返回第一行第一列
        /// </summary>
        public int getScalarResult(string Sql)
        {
            try
            {
                // The direct cast needs a boxed Int32. SELECT COUNT(*) gives Int32 and works,
                // while a bigint result such as COUNT_BIG throws InvalidCastException and returns
                // 0. Empty results and DBNull also return 0 through the catch.
                return (int)getDataSetResult(Sql).Tables[0].Rows[0][0];
            }
            catch
            {
                return 0;
            }

        }




        /// <summary>
        /// 无参分页存储过程，创建存储过程，第一个参数必须为SQL语句
        /// </summary>
        public DataSet execSPGetPageDataSet(string SPName, int PageSize, int PageIndex)
        {



            // Runs the procedure with the queued parameters and pages on the client side. With
            // PageSize -1 every row is loaded into "DSTable". Otherwise, for example, PageSize 20
            // and PageIndex 3 skip (3-1)*20 = 40 rows and keep up to 20. PageIndex 0 gives a
            // negative start row, which Fill rejects. If Fill throws, the queue is not cleared.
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
                        if (PageSize == -1)
                            SqlAdap.Fill(ds, "DSTable");
                        else
                            SqlAdap.Fill(ds, (PageIndex - 1) * PageSize, PageSize, "DSTable");
                        //执行过程
                        SqlCmd.Parameters.Clear(); //清除参数

                        this.ClearSqlPareamters();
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
            // Returns only the paged table; any further result sets the procedure produced are
            // dropped.
            return dataSetPage.Tables[0];
        }

        /// <summary>
        ///  无参返回DataTableData分页存储过程，第一个参数必须为SQL语句
        /// </summary>
        public Model.DataTableData execSPGetPageDataTable(string SPName, int PageSize, int PageIndex)
        {
            Model.DataTableData totleData = new Model.DataTableData();
            DataSet dataSetPage = execSPGetPageDataSet(SPName, PageSize, PageIndex);

            // Tables[1] must exist: the procedure has to return a second result set whose first
            // cell is the total row count. That value goes through ToString and int.Parse, so a
            // DBNull there throws.
            totleData.Data = dataSetPage.Tables[0];
            totleData.RecordCount = int.Parse(dataSetPage.Tables[1].Rows[0][0].ToString());
            ClearSqlPareamters();
            return totleData;
        }

        /// <summary>
        ///  无参返回DataTableData存储过程，不分页，第一个参数必须为SQL语句
        /// </summary>
        public Model.DataTableData execSPGetPageDataTable(string SPName)
        {
            Model.DataTableData totleData = new Model.DataTableData();
            // PageSize -1 selects the unpaged fill branch, so the index 1 passed here has no
            // effect. RecordCount still comes from the second result set.
            DataSet dataSetPage = execSPGetPageDataSet(SPName, -1, 1);

            totleData.Data = dataSetPage.Tables[0];
            totleData.RecordCount = int.Parse(dataSetPage.Tables[1].Rows[0][0].ToString());
            ClearSqlPareamters();
            return totleData;
        }


        /// <summary>
        /// 将原始SQL组合成可以用于分页的SQL
        /// </summary>
        /// <param name="Sql">原始Sql，规范为:select some fields|[orderby field] as countid from tableName where some condition|[order by]</param>
        public string GetPageSql(string Sql, string OrderBy, int PageSize, int PageIndex)
        {
            //取出Count的SQL语
            string strCountSql = Sql.Substring(0, Sql.IndexOf("{0}") - 1) + " @TotalCount=count(*) " + Sql.Substring(Sql.IndexOf("{1}") + 3).Replace("{2}", "");
            //构造获取总页数，更改页码等逻辑
            string strUpPageSql = "declare @PageIndex int,@PageSize int,@TotalCount int,@TotalPage int,@startRow int,@endRow int;" + strCountSql +
                                ";set @PageIndex=" + PageIndex.ToString() + ";set @PageSize=" + PageSize.ToString() +
                                " set @TotalPage=ceiLing((@TotalCount+0.0)/@PageSize);if @pageIndex<1 set @pageIndex=1;if (@pageIndex>@totalPage and @totalPage!=0)set @pageIndex=@totalPage;set @startRow = (@PageIndex-1)*@PageSize+1;set @endRow = @PageIndex*@PageSize;";
            //取值SQL的构造
            string strPageSql = "exec UP_GetDataList @strGetFields='*',@doCount=1,@tblName='(" + Sql.Replace("{0}", "1 as row,").Replace("{1}", "").Replace("{2}", "'") + ") as ttt',@fldName='" + OrderBy.Replace("'", "''") + "', @PageSize=@PageSize,@PageIndex=@PageIndex,@strWhere=''";
            // The count query keeps the template text before {0} minus one character, adds
            // "@TotalCount=count(*)", then keeps the text after {1} with {2} removed. For "select
            // {0}id{1} from T where a=1{2}" this gives "select @TotalCount=count(*)  from T where
            // a=1". The page rows come from UP_GetDataList, with the rewritten template as its
            // table expression and OrderBy as the field name, single quotes doubled. Paging math
            // example: 45 rows at 20 per page gives TotalPage 3, and a requested page 5 becomes 3.
            // With 0 rows the upper clamp is skipped and the page stays 1.
            return strUpPageSql + strPageSql + "select @PageIndex as PageIndex,@PageSize as PageSize,@TotalCount as TotalCount,@TotalPage as TotalPage ";
        }



        /// <summary>
        /// The total comes from the caller's SqlCount subquery instead of being derived from the
        /// template. The upper clamp here has no zero check. With 0 rows and PageSize 20, PageIndex
        /// becomes 0, startRow (0-1)*20+1 = -19 and endRow 0, so no rows match and PageIndex 0 is
        /// reported. PageSize 0 makes the ceiling division fail in SQL.
        /// </summary>
        public string GetPageSql(string Sql, string SqlCount, string OrderBy, int PageSize, int PageIndex)
        {
            //取出Count的SQL语
            string strCountSql = "set @TotalCount=(" + SqlCount + ")";
            //构造获取总页数，更改页码等逻辑
            string strUpPageSql = "declare @PageIndex int,@PageSize int,@TotalCount int,@TotalPage int,@startRow int,@endRow int;" + strCountSql +
                                ";set @PageIndex=" + PageIndex.ToString() + ";set @PageSize=" + PageSize.ToString() +
                                " set @TotalPage=ceiLing((@TotalCount+0.0)/@PageSize);if @pageIndex<1 set @pageIndex=1;if @pageIndex>@totalPage set @pageIndex=@totalPage;set @startRow = (@PageIndex-1)*@PageSize+1;set @endRow = @PageIndex*@PageSize;";
            //取值SQL的构造
            //按 OrderBy 给行编号，取出当前页的行
            string strPageSql = "select * from(" + Sql.Replace("{0}", "row_number() over(order by " + OrderBy + ") as row,").Replace("{1}", "") + ") as ttt where ttt.row between @startRow and @endRow order by ttt.row;";
            // row_number numbers the rows 1..n in OrderBy order, and the between filter keeps
            // startRow..endRow; page 3 at 20 per page keeps rows 41–60. {2} is not replaced in
            // this overload, so it would pass through literally.
            return strUpPageSql + strPageSql + "select @PageIndex as PageIndex,@PageSize as PageSize,@TotalCount as TotalCount,@TotalPage as TotalPage ";
        }


    }
}
