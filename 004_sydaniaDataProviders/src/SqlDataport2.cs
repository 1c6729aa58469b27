/*
 * Wraps one SQL Server connection and a fixed 50-slot parameter list to run raw SQL text or stored
 * procedures and return a DataTable, DataRow, DataSet, scalar, row count or paged result. Callers
 * queue parameters with addParamenters, which fills the first empty slot, and then call an exec
 * method without a parameter array. That overload passes the internal list, and its leading
 * non-null slots are attached to the command. Each method opens the shared connection, reassigns
 * the adapter or DataSet fields and closes the connection in a finally block, so calls on one
 * instance must not overlap. Every caught failure except in ExeSql clears the slots and rethrows a
 * plain Exception carrying only the message.
 */
using System;
using System.Data;
using SqlServer;
using sydania.Model;

namespace sydania.DataProviders
{
	/// <summary>
    /// 数据库访问类
	/// </summary>
	public class SqlDataport2
	{        
        /// <summary>
        /// 数据库连接
        /// </summary>
        private SqlConnection myConn;
        /// <summary>
        /// The raw SQL methods replace myAd on each call. The stored procedure methods declare a
        /// local adapter of the same name instead, so this field keeps whatever the last raw SQL
        /// call left.
        /// </summary>
        private SqlDataAdapter myAd;
        /// <summary>
        /// Every query method assigns a new DataSet here. Tables and rows returned to a caller
        /// belong to that DataSet, and the next call replaces only the field, not the caller's
        /// reference.
        /// </summary>
        private DataSet myDS;
        /// <summary>
        /// Pending parameter list. Slots are filled from index 0 by addParamenters and read only up
        /// to the first null, so a filled slot after a null gap is never sent.
        /// </summary>
        private SqlParameter[] sqlParameters;

		//数据库链接字符串
        private static string connstring;


        /// <summary>
        /// 初始化数据库连接
        /// </summary>
        public SqlDataport2()
        {
            // The static string is shared by all instances. It is reloaded from the
            // "DefaultConnectString" setting through Utility.Global.GetApp only while it is null
            // or shorter than 10 characters; otherwise the value left by an earlier instance or by
            // setConnString is reused.
            if (connstring == null)
            {
                connstring = Utility.Global.GetApp("DefaultConnectString");
            }
            else if (connstring.Length < 10)
            {
                connstring = Utility.Global.GetApp("DefaultConnectString");
            }  
            myConn = new SqlConnection(connstring);
            //参数最大为50
            sqlParameters = new SqlParameter[50];     
        }

        /// <summary>
        /// 初始化数据聊解连接
        /// </summary>
        /// <param name="connString">数据连接字符串</param>
        public SqlDataport2(string connString)
        {
            // Only this connection uses the given string. The static connstring stays as it is, so
            // getConnString can return a different string from the one this instance connects
            // with.
            myConn = new SqlConnection(connString);
            sqlParameters = new SqlParameter[50];
        }

        /// <summary>
        /// 关闭数据库连接
        /// </summary>
        private void closeConnection()
        {
            // Checking the state first lets every finally block call this whether Open succeeded,
            // failed, or the connection was already closed earlier in the method.
            if (myConn.State == ConnectionState.Open)
            {
                myConn.Close();
            }  
        }

        /// <summary>
        /// 设置数据库连接字符串
        /// </summary>
        /// <param name="connString"></param>
        public void setConnString(string connString)
        {
            // This changes the shared static string for every later instance built with the
            // default constructor, and points this instance's connection at it.
            connstring = connString;
            myConn = new SqlConnection(connString);
        }

        /// <summary>
        /// 获取数据库连接字符串
        /// </summary>
        /// <returns></returns>
        public string getConnString()
        {
            return connstring;
        }

        /// <summary>
        /// 返回一个 DataTable 结果集
        /// </summary>
        /// <param name="Sql_Str">SQL语句</param>
        /// <returns>DataTable 结果集</returns>
        public DataTable getTableResult(string Sql_Str)
        {
            try
            {
                // Returns the first table only when it has rows. An empty result gives null, so
                // callers must test for null rather than for zero rows.
                myConn.Open();
                myAd = new SqlDataAdapter(Sql_Str, myConn);
                myDS = new DataSet();
                myAd.Fill(myDS); 
                if (myDS.Tables[0].Rows.Count > 0)
                    return myDS.Tables[0];
                return null;
            }
            catch (Exception error)
            {
                // The pending slots are cleared even though this raw SQL path never reads them, so
                // a failure here also discards parameters queued for a later procedure call.
                DelParamenters();
                throw new Exception(error.Message);
            }
            finally
            {
                //强制关闭数据库连接
                closeConnection();
            }
        }

        /// <summary>
        /// 执行一个存储过程，并返回受影响行数
        /// </summary>
        /// <param name="SPName">存储过程名称</param>
        /// <param name="param">参数集</param>
        /// <returns></returns>
        public int execSPGetUpdateRowNumber(string SPName, SqlParameter[] param) //带参数的Insert存储过程和可以不返回结果集
        {
            try
            {
                myConn.Open();
                SqlCommand selectS = new SqlCommand();
                selectS.Connection = myConn;
                selectS.CommandType = System.Data.CommandType.StoredProcedure;
                selectS.CommandText = SPName;
                // Parameters come from the caller's array, not the internal list, and the loop
                // stops at its first null. The method returns the count ExecuteNonQuery reports
                // and, unlike execSP, leaves the internal slots untouched on success.
                foreach (SqlParameter para in param)
                {
                    if (para != null)
                        selectS.Parameters.Add(para);
                    else
                        break;
                }
                int rows = selectS.ExecuteNonQuery();
                selectS.Parameters.Clear();
                return rows;
            }
            catch (Exception w1)
            {
                DelParamenters();

                throw new Exception(w1.Message);
            }
            finally
            {
                myConn.Close();
            }
        }

        /// <summary>
        /// 返回一个 DataSet 结果集
        /// </summary>
        /// <param name="Sql_Str">SQL语句</param>
        /// <returns>DataSet 结果集</returns>
        public DataSet getDataSetResult(string Sql_Str)
        {
            try
            {
                // Unlike getTableResult, this returns the whole DataSet even when it has no rows,
                // so there is no null result on success.
                myConn.Open();
                myAd = new SqlDataAdapter(Sql_Str, myConn); 
                myDS = new DataSet();
                myAd.Fill(myDS);
                myAd.Dispose();
                return myDS;
            }
            catch (Exception ex)
            {
                DelParamenters();
                throw new Exception(ex.Message);
            }
            finally
            {
                //强制关闭数据库连接
                closeConnection();
            }
        }

        /// <summary>
        /// 执行一段SQL语句并将结果集的第一行返回
        /// </summary>
        /// <param name="Sql_Str">SQL语句</param>
        /// <returns>将结果集的第一行</returns>
        public DataRow getRowResult(string Sql_Str)
        {
            try
            {
                myConn.Open();
                myAd = new SqlDataAdapter(Sql_Str, myConn);
                myDS = new DataSet();
                myAd.Fill(myDS);
                myAd.Dispose();
                // Only the first row of the first table is returned, or null when that table is
                // empty; any further rows are discarded.
                if (myDS.Tables[0].Rows.Count > 0)
                    return myDS.Tables[0].Rows[0];
                return null;
            }
            catch (Exception error)
            {
                DelParamenters();
                throw new Exception(error.Message);
            }
            finally
            {
                //强制关闭数据库连接
                closeConnection();
            }
        }

        /// <summary>
        /// 执行SQL语句
        /// </summary>
        /// <param name="Sql_Str">SQL语句</param>
        /// <returns>执行是否成功 bool类型</returns>
        public bool ExeSql(string Sql_Str)
        {
            // Open and BeginTransaction sit outside the try, so a failure there propagates
            // unchanged and neither rollback nor close runs. Only a failure of the statement
            // itself is rolled back and turned into false, with the exception discarded and the
            // parameter slots left as they were.
            myConn.Open();
            SqlTransaction trans = myConn.BeginTransaction();
            SqlCommand sqlComm = new SqlCommand();
            sqlComm.Connection = myConn;
            sqlComm.Transaction = trans;
            sqlComm.CommandText = Sql_Str;	
            try
            {
                sqlComm.ExecuteNonQuery();
                trans.Commit();
                return true;
            }
            catch (Exception)
            {
                trans.Rollback();
                return false;
            }
            finally
            {
                myConn.Close();
            }
        }

        /// <summary>
        /// 获取参数链表
        /// </summary>
        /// <returns></returns>
        public SqlParameter[] getSqlParameters() 
        {
            return this.sqlParameters;
        }

        /// <summary>
        /// 删除参数链表区里的所有参数
        /// </summary>
        public void DelParamenters()
        {
            // Both constructors make the array 50 long, so this check always passes. Clearing
            // stops at the first null slot, which relies on addParamenters filling slots
            // contiguously from 0: with slots 0 to 2 set, three are cleared and the loop ends at
            // index 3.
            if (this.sqlParameters.Length > 0)
            {
                for (int i = 0; i < this.sqlParameters.Length; i++)
                {
                    if (this.sqlParameters[i] != null)
                    {
                        this.sqlParameters[i] = null;
                    }
                    else
                    {
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// 添加参数到参数链表
        /// </summary>
        /// <param name="paramenterName">参数名</param>
        /// <param name="paramenterValue">参数值</param>
        public void addParamenters(string paramenterName, DateTime paramenterValue) 
        {
            // The DateTime is turned into text by ToString, which uses the current culture's
            // format, so the value reaches the procedure as a string in that format rather than as
            // a date.
            addParamenters(paramenterName, paramenterValue.ToString());
        }

        /// <summary>
        /// 添加参数到参数链表
        /// </summary>
        /// <param name="paramenterName">参数名</param>
        /// <param name="paramenterValue">参数值</param>
        public void addParamenters(string paramenterName, float paramenterValue)
        {
            // Stored as text in the same way; a float such as 1.5 is passed as its ToString form.
            addParamenters(paramenterName, paramenterValue.ToString());
        }

        /// <summary>
        /// 添加参数到参数链表
        /// </summary>
        /// <param name="paramenterName">参数名</param>
        /// <param name="paramenterValue">参数值</param>
        public void addParamenters(string paramenterName, int paramenterValue)
        {
            // Also stored as text: an int 42 becomes the string "42".
            addParamenters(paramenterName, paramenterValue.ToString());
        }

        /// <summary>
        /// 添加参数到参数链表
        /// </summary>
        /// <param name="paramenterName">参数名</param>
        /// <param name="paramenterValue">参数值</param>
        public void addParamenters(string paramenterName, string paramenterValue)
        {
            // Takes the first empty slot and returns. When all 50 slots are filled, the loop ends
            // without adding, so a 51st parameter is dropped with no error.
            for (int i = 0; i < this.sqlParameters.Length; i++)
            {
                if (this.sqlParameters[i] == null)
                {
                    this.sqlParameters[i] = new SqlParameter(paramenterName, paramenterValue);
                    return;
                }
            }
        }

        /// <summary>
        /// 执行一个无参数的存储过程
        /// </summary>
        /// <param name="SPName">存储过程名</param>
        public void execSP(string SPName) 
        {
            // Passes the internal list itself, so everything queued by addParamenters since the
            // last reset is sent with this procedure.
            execSP(SPName, getSqlParameters());
        }

        /// <summary>
        /// 执行一个带参数的存储过程
        /// </summary>
        /// <param name="SPName">存储过程名</param>
        /// <param name="sqlPara">参数集</param>
        public void execSP(string SPName, SqlParameter[] sqlPara)
        {
            try
            {
                myConn.Open();
                SqlCommand myCmd = new SqlCommand(SPName, myConn);
                for (int i = 0; i < sqlPara.Length; i++)
                {
                    if (sqlPara[i] != null)
                    {
                        try //重复参数不添加
                        {
                            // A SqlParameter can belong to only one collection. Each call releases
                            // its parameters after the run, so a list can be passed again; a
                            // duplicate in the list throws here, and that throw is swallowed.
                            myCmd.Parameters.Add(sqlPara[i]);
                        }
                        catch { }
                    }
                    else
                    {
                        break;
                    }
                }
                myCmd.CommandType = System.Data.CommandType.StoredProcedure;
				myCmd.CommandText = SPName;
                myCmd.ExecuteNonQuery();
                // After the run, both the command's collection and the pending slots are cleared,
                // so the next call starts with no queued parameters.
                myCmd.Parameters.Clear();
                DelParamenters();
            }
            catch (Exception ex)
            {
                // Clearing on failure too means parameters queued for a failed call are never
                // carried into the next one.
                DelParamenters();
                throw new Exception(ex.Message);
            }
            finally
            {
                closeConnection();
            }
        }

        /// <summary>
        /// 执行一个无参数的存储过程并返回结果集第一行第一列的整数值
        /// </summary>
        /// <param name="SPName">存储过程名</param>
        /// <returns>返回第一行第一列的整数值</returns>
        public int execSPScalar(string SPName)
        {
            return execSPScalar(SPName, getSqlParameters());
        }

        /// <summary>
        /// 执行一个带参数的存储过程并返回结果集第一行第一列的整数值
        /// </summary>
        /// <param name="SPName">存储过程名</param>
        /// <param name="sqlPara">参数集</param>
        /// <returns>返回第一行第一列的整数值</returns>
        public int execSPScalar(string SPName, SqlParameter[] sqlPara)
        {
            try
            {
                myConn.Open();
                SqlCommand myCmd = new SqlCommand(SPName, myConn);
                for (int i = 0; i < sqlPara.Length; i++)
                {
                    if (sqlPara[i] != null)
                    {
                        try //重复参数不添加
                        {
                            myCmd.Parameters.Add(sqlPara[i]);
                        }
                        catch { }
                    }
                    else
                    {
                        break;
                    }
                }
                myCmd.CommandType = System.Data.CommandType.StoredProcedure;
				myCmd.CommandText = SPName;
                // The slots are emptied before ExecuteScalar runs. The command has already been
                // given the parameter objects, so the run still receives them.
                DelParamenters();
                // The first column of the first row is converted through text: a value of 7 gives
                // "7" and then 7. A null result throws on ToString, and text such as "3.5" throws
                // in int.Parse; both reach the catch below.
                int result = int.Parse(myCmd.ExecuteScalar().ToString());
                myCmd.Parameters.Clear();
                return result;
            }
            catch (Exception ex)
            {
                DelParamenters();
                throw new Exception(ex.Message);
            }
            finally
            {
                //强制关校链接
                closeConnection();
            }
        }

        /// <summary>
        /// 执行一个无参数的存储过程，返回一个 DataRow 结果集
        /// </summary>
        /// <param name="SPName">存储过程名称</param>
        /// <returns>DataRow 结果集</returns>
        public DataRow execSPGetDataRow(string SPName)
        {
            return execSPGetDataRow(SPName, getSqlParameters());
        }

        /// <summary>
        /// 带参数的执行存储过程
        /// </summary>
        /// <param name="SPName">存储过程名</param>
        /// <param name="sqlPara">存储过程参数集</param>
        /// <returns>存储过程的执行结果</returns>
        public DataRow execSPGetDataRow(string SPName, SqlParameter[] sqlPara) //带参数的SELECT存储过程
        {
            try
            {
                myConn.Open();
                SqlCommand myCmd = new SqlCommand(SPName, myConn);
                // Returns the first row of the first result set, or null when that set is empty.
                // The adapter here is a local, not the myAd field.
                myCmd.CommandType = System.Data.CommandType.StoredProcedure;
                for (int i = 0; i < sqlPara.Length; i++)
                {
                    if (sqlPara[i] != null)
                    {
                        try //重复参数不添加
                        {
                            myCmd.Parameters.Add(sqlPara[i]);
                        }
                        catch { }
                    }
                    else
                    {
                        break;
                    }//end if
                }//end for
                SqlDataAdapter myAd = new SqlDataAdapter(myCmd);
                myDS = new DataSet();
                myAd.Fill(myDS); 
                myCmd.Parameters.Clear();
                DelParamenters();
                myAd.Dispose();
                if (myDS.Tables[0].Rows.Count > 0)
                    return myDS.Tables[0].Rows[0];
                return null;
            }
            catch (Exception ex)
            {
                DelParamenters();
                throw new Exception(ex.Message);
            }
            finally
            {
                //强制关闭数据库连接
                closeConnection();
            }
        }

        /// <summary>
        /// 执行一个无参数的存储过程，返回一个 DataTable 结果集
        /// </summary>
        /// <param name="SPName">存储过程名称</param>
        /// <returns>DataTable 结果集</returns>
        public DataTable execSPGetDataTable(string SPName)
        {
            return execSPGetDataTable(SPName, getSqlParameters());
        }

        /// <summary>
        /// 带参数的执行存储过程
        /// </summary>
        /// <param name="SPName">存储过程名</param>
        /// <param name="sqlPara">存储过程参数集</param>
        /// <returns>存储过程的执行结果</returns>
        public DataTable execSPGetDataTable(string SPName, SqlParameter[] sqlPara) //带参数的SELECT存储过程
        {
            try
            {
                myConn.Open();
                SqlCommand myCmd = new SqlCommand(SPName, myConn);
                myCmd.CommandType = System.Data.CommandType.StoredProcedure;

                SqlParameterCollection cc = myCmd.Parameters;
                myCmd.Parameters.Clear();
                // This loop has no inner try. An exception from Add is not swallowed as in the
                // other procedure methods but goes to the catch, which clears the slots and
                // rethrows it.
                foreach (SqlParameter sp in sqlPara)
                {
                    if (sp != null)
                        myCmd.Parameters.Add(sp);
                    else
                        break;
                }
                SqlDataAdapter myAd = new SqlDataAdapter(myCmd);
                myDS = new DataSet();
                myDS.Clear();
                myAd.Fill(myDS);
                myCmd.Parameters.Clear();
                myCmd.Dispose();
                DelParamenters();
                myAd.Dispose();
                // An empty first result set gives null, not an empty table.
                if (myDS.Tables[0].Rows.Count > 0)
                    return myDS.Tables[0];
                return null;
            }
            catch (Exception ex)
            {
                DelParamenters();
                throw new Exception(ex.Message);
            }
             finally 
            { 
                myDS.Dispose();
                closeConnection();
            } 
        }

        /// <summary>
        /// 执行一个存储过程无参数的存储过程
        /// </summary>
        /// <param name="SPName">存储过程名称</param>
        /// <returns>DataSet 结果集</returns>
        public DataSet execSPGetDataSet(string SPName)
        {
            return execSPGetDataSet(SPName, getSqlParameters());
        }

        /// <summary>
        /// 执行一个带参数的存储过程
        /// </summary>
        /// <param name="SPName">存储过程名称</param>
        /// <param name="sqlPara">参数集合</param>
        /// <returns>DataSet 结果集</returns>
        public DataSet execSPGetDataSet(string SPName, SqlParameter[] sqlPara) //带参数的SELECT存储过程
        {
            try
            {
                myConn.Open();
                SqlCommand myCmd = new SqlCommand(SPName, myConn);

                myCmd.CommandType = System.Data.CommandType.StoredProcedure;

                for (int i = 0; i < sqlPara.Length; i++)
                {
                    if (sqlPara[i] != null)
                    {
                        try   //重复参数不添加
                        {
                            myCmd.Parameters.Add(sqlPara[i]);
                        }
                        catch { }
                    }
                    else
                    {
                        break;
                    }//end if
                }//end for

                SqlDataAdapter myAd = new SqlDataAdapter(myCmd);
                
                myDS = new DataSet();
                // The DataSet is returned without any row check, so an empty result gives an empty
                // set rather than null.
                myAd.Fill(myDS);
                myCmd.Parameters.Clear();
                DelParamenters();
                return myDS;
            }
            catch (Exception ex)
            {
                DelParamenters();
                throw new Exception(ex.Message);
            }
            finally
            {
                //强制关闭数据库连接
                closeConnection();
            }
        }

        /// <summary>
        /// 执行一个无参数的存储过程获取总记录数
        /// </summary>
        /// <param name="SPName">存储过程名称</param>
        /// <returns>SQL语句所返回的总记录数</returns>
        public int execSPGetRecordCount(string SPName)
        {
            return execSPGetRecordCount(SPName, getSqlParameters());
        }  

        /// <summary>
        /// 执行一个有参数的存储过程获取总记录数
        /// </summary>
        /// <param name="SPName">存储过程名称</param>
        /// <param name="sqlPara">参数集</param>
        /// <returns>SQL语句所返回的总记录数</returns>
        public int execSPGetRecordCount(string SPName, SqlParameter[] sqlPara)
        {
            try
            {
                myConn.Open();
                SqlCommand myCmd = new SqlCommand(SPName, myConn);
                myCmd.CommandType = System.Data.CommandType.StoredProcedure;

                SqlParameterCollection cc = myCmd.Parameters;
                myCmd.Parameters.Clear();
                foreach (SqlParameter sp in sqlPara)
                { 
                    if (sp != null)
                    { 
                        myCmd.Parameters.Add(sp);
                    }
                    else
                    {
                        break;
                    }
                }
                SqlDataAdapter myAd = new SqlDataAdapter(myCmd);
                myDS = new DataSet();
                myAd.Fill(myDS);
                myCmd.Parameters.Clear();
                myCmd.Dispose();
                // The connection is closed here and again in finally; closeConnection skips the
                // second close because the state is no longer Open.
                closeConnection();
                DelParamenters();
                // The count is the number of rows in the procedure's first result set, not a value
                // the procedure selects: a procedure returning 12 rows gives 12, and one returning
                // a single row holding 500 gives 1.
                return myDS.Tables[0].Rows.Count;
            }
            catch (Exception ex)
            {
                DelParamenters();
                throw new Exception(ex.Message);
            }
            finally
            {
                //强制关闭数据库连接
                closeConnection();
            }
        }  

        /// <summary>
        /// 执行一个无参数的存储过程获取分页记录
        /// </summary>
        /// <param name="SPName">存储过程名</param>
        /// <param name="pageSize">每一页大小</param>
        /// <param name="currentPage">当前页面</param>
        /// <returns>获得的分页结果</returns>
        public DataTable execSPGetPageData(string SPName, int pageSize, int currentPage)
        {
            return execSPGetPageData(SPName, getSqlParameters(), pageSize, currentPage);
        }

        /// <summary>
        /// 执行一个带参的存储过程获取分页记录
        /// </summary>
        /// <param name="SPName">存储过程名</param>
        /// <param name="sqlPara">参数集合</param>
        /// <param name="pageSize">每一页大小</param>
        /// <param name="currentPage">当前页面</param>
        /// <returns>获得的分页结果</returns>
        public DataTable execSPGetPageData(string SPName, SqlParameter[] sqlPara, int pageSize, int currentPage) 
        {
            try
            {
                myConn.Open();
                SqlCommand myCmd = new SqlCommand(SPName, myConn);
                myCmd.CommandType = System.Data.CommandType.StoredProcedure;
                for (int i = 0; i < sqlPara.Length; i++)
                {
                    if (sqlPara[i] != null)
                    {
                        try //重复参数不添加
                        {
                            myCmd.Parameters.Add(sqlPara[i]);
                        }
                        catch { }
                    }
                    else
                    {
                        break;
                    }//end if
                }//end for
                SqlDataAdapter myAd = new SqlDataAdapter(myCmd);
                myDS = new DataSet();

                // Paging is passed to Fill as a start record and a maximum count, with currentPage
                // counting from 1. Page 3 with pageSize 20 starts at record 40 and takes at most
                // 20 rows into a table named "DSTable".
                myAd.Fill(myDS, (currentPage - 1) * pageSize, pageSize, "DSTable");
                myCmd.Parameters.Clear();

                DelParamenters();
                // An empty page yields null rather than an empty table.
                if (myDS.Tables[0].Rows.Count > 0)
                    return myDS.Tables[0];
                return null;
            }
            catch (Exception ex)
            {
                DelParamenters();
                throw new Exception(ex.Message);
            }
            finally
            {
                //强制关闭数据库连接
                closeConnection();
            }
        }

        /// <summary>
        /// 执行一个无参数的存储过程获取分页记录
        /// </summary>
        /// <param name="SPName">存储过程名</param>
        /// <param name="pageSize">每一页大小</param>
        /// <param name="currentPage">当前页面</param>
        /// <returns>获得的分页结果</returns>
        public DataTableData execSPGetPageDataTable(string SPName, int pageSize, int currentPage) 
        {
            return execSPGetPageDataTable(SPName, getSqlParameters(), pageSize, currentPage);
        }

        /// <summary>
        /// 执行一个带参的存储过程获取分页记录
        /// </summary>
        /// <param name="SPName">存储过程名</param>
        /// <param name="sqlPara">参数集合</param>
        /// <param name="pageSize">每一页大小</param>
        /// <param name="currentPage">当前页面</param>
        /// <returns>获得的分页结果</returns>
        public DataTableData execSPGetPageDataTable(string SPName, SqlParameter[] sqlPara, int pageSize, int currentPage) 
        {
            DataTableData dtd = new DataTableData();
            try
            {
                myConn.Open();
                SqlCommand myCmd = new SqlCommand(SPName, myConn);
                myCmd.CommandType = System.Data.CommandType.StoredProcedure;
                for (int i = 0; i < sqlPara.Length; i++)
                {
                    if (sqlPara[i] != null)
                    {
                        try //重复参数不添加
                        {
                            myCmd.Parameters.Add(sqlPara[i]);
                        }
                        catch { }
                    }
                    else
                    {
                        break;
                    }//end if
                }//end for
                SqlDataAdapter myAd = new SqlDataAdapter(myCmd);
                myDS = new DataSet();
                // Same paging arithmetic as execSPGetPageData, so page 1 starts at record 0.
                myAd.Fill(myDS, (currentPage - 1) * pageSize, pageSize, "DSTable");
                myCmd.Parameters.Clear();
                // Tables[0] is the requested page. Tables[1] must be a second result set whose
                // first cell holds the total record count as an integer; if it is absent or not
                // numeric, the read throws and the catch rethrows it.
                dtd.Data = myDS.Tables[0];
                dtd.RecordCount = Int32.Parse(myDS.Tables[1].Rows[0][0].ToString());
                DelParamenters();
                return dtd;
            }
            catch (Exception ex)
            {
                DelParamenters();
                throw new Exception(ex.Message);
            }
            finally
            {
                //强制关闭数据库连接
                closeConnection();
            }
        }

        /// <summary>
        /// 执行一段SQL语句获取记录总数
        /// </summary>
        /// <param name="Sql_Str">SQL语句</param>
        /// <returns>SQL语句所返回的总记录数</returns>
        public int getRecordCount(string Sql_Str)
        {
            try
            {
                myConn.Open();
                myAd = new SqlDataAdapter(Sql_Str, myConn);
                myDS = new DataSet();
                myAd.Fill(myDS);  
                myAd.Dispose();
                // Counts the rows the SQL text returns, as execSPGetRecordCount does for
                // procedures, so a query that selects COUNT(*) gives 1.
                return myDS.Tables[0].Rows.Count;
            }
            catch (Exception ex)
            {
                DelParamenters();
                throw new Exception(ex.Message);
            }
            finally
            {
                //强制关闭数据库连接
                closeConnection();
            }
        }

        /// <summary>
        /// 执行一段SQL语句获取分页记录
        /// </summary>
        /// <param name="Sql_Str">SQL语句</param>
        /// <param name="pageSize">每一页大小</param>
        /// <param name="currentPage">当前页面</param>
        /// <returns>获得的分页结果</returns>
        public DataTable getPageData(string Sql_Str, int pageSize, int currentPage)
        {
            try
            {
                myConn.Open();
                myAd = new SqlDataAdapter(Sql_Str, myConn);
                myDS = new DataSet();

                // currentPage is 1-based: with pageSize 10, page 1 starts at record 0 and page 2
                // at record 10.
                myAd.Fill(myDS, (currentPage - 1) * pageSize, pageSize, "DSTable");

                myAd.Dispose();
                if (myDS.Tables[0].Rows.Count > 0)
                    return myDS.Tables[0];
                return null;
            }
            catch (Exception ex)
            {
                DelParamenters();
                throw new Exception(ex.Message);
            }
            finally
            {
                //强制关闭数据库连接
                closeConnection();
            }
        }

        /// <summary>
        /// 执行一段SQL语句获取分页记录
        /// </summary>
        /// <param name="Sql_Str">SQL语句</param>
        /// <param name="pageSize">每一页大小</param>
        /// <param name="currentPage">当前页面</param>
        /// <returns>获得的分页结果</returns>
        public DataTableData getPageDataTable(string Sql_Str, int pageSize, int currentPage)
        {
            DataTableData dtd = new DataTableData();
            try
            {
                myConn.Open();
                myAd = new SqlDataAdapter(Sql_Str, myConn);
                myDS = new DataSet();
                myAd.Fill(myDS, (currentPage - 1) * pageSize, pageSize, "DSTable");
                dtd.Data = myDS.Tables[0];
                // The SQL text must also produce a second result set whose first cell is the total
                // count, read from Tables[1] in the same way as execSPGetPageDataTable.
                dtd.RecordCount = Int32.Parse(myDS.Tables[1].Rows[0][0].ToString());
                myAd.Dispose();
                return dtd;
            }
            catch (Exception ex)
            {
                DelParamenters();
                throw new Exception(ex.Message);
            }
            finally
            {
                //强制关闭数据库连接
                closeConnection();
            }
        }   
	}
}
