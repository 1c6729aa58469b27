/*
 * Runs SQL text and stored procedures over one SqlConnection, opening it at the start of each call
 * and closing it in a finally block so it is closed between calls. Query methods fill a new
 * DataSet and return the whole set, its first table, its first row or its row count, with null
 * where the first table has no rows. A 50-slot parameter array is filled by addParamenters, read
 * back by getSqlParameters and emptied by DelParamenters. The execSP methods take any such array
 * and skip its null slots. Errors are rethrown as a plain Exception carrying only the message,
 * except that ExeSql reports a failed statement as false.
 */
using System;
using System.Data;
using SqlServer;
using System.Configuration;

namespace Dataport
{
	/// <summary>
	/// 操作数据库（不指定数据源为默认数据源）
	/// </summary>
	public class SqlDataport
	{
		/// <summary>
		/// Shared by every method: each opens it on entry and closes it on exit, so it is closed
		/// between calls. setConnString replaces it with a new connection.
		/// </summary>
		private SqlConnection myConn;
		private SqlDataAdapter myAd;
		/// <summary>
		/// Replaced by a new DataSet on every query; the tables and rows handed back belong to it.
		/// </summary>
		private DataSet myDS;
		/// <summary>
		/// Fixed at 50 slots, where a null slot is free. addParamenters fills it from the front.
		/// </summary>
		private SqlParameter[] sqlParameters;
		/// <summary>
		/// Set only by setConnString or the default constructor. The string constructor leaves it
		/// null, so getConnString then returns null.
		/// </summary>
		private string connstring = null;

		/// <summary>
		/// 指定数据源
		/// </summary>
		public SqlDataport(string connString)
		{
			myConn = new SqlConnection(connString);
			sqlParameters = new SqlParameter[50];
		}
        /// <summary>
        /// 使用默认数据库
        /// </summary>
		public SqlDataport()
		{
			// Reads the DefaultConnectString key from the application's appSettings.
			if (connstring == null) connstring = ConfigurationSettings.AppSettings["DefaultConnectString"];
			myConn = new SqlConnection(connstring);
			sqlParameters = new SqlParameter[50];
		}

		#region 基本属性

		/// <summary>
		/// 关闭连接
		/// </summary>
		private void closeConnection()
		{
			// Closes only an open connection, so the finally blocks can call this even after Open
			// itself failed.
			if (myConn.State == ConnectionState.Open) myConn.Close();
		}

        /// <summary>
        /// 设置连接字符串
        /// </summary>
		public void setConnString(string connString)
		{
			// Stores the string and points myConn at it. The connection is closed between calls.
			this.connstring = connString;
			myConn = new SqlConnection(connString);
		}

        /// <summary>
        /// 获取连接字符串
        /// </summary>
		public string getConnString()
		{
			return this.connstring;
		}

		#endregion

		#region 操作SQL语句

        /// <summary>
        /// 返回一个DataTable 的数据集
        /// </summary>
        /// <param name="Sql_Str">Sql语句</param>
        /// <returns>DataTable结果集</returns>
		public DataTable getTableResult(string Sql_Str)
		{
			try
			{
				myConn.Open();
				myAd = new SqlDataAdapter(Sql_Str, myConn);
				myDS = new DataSet();
				myAd.Fill(myDS);
				// Null, not an empty table, means no rows, so callers must test for null. Only the
				// first result table is read.
				if (myDS.Tables[0].Rows.Count > 0) return myDS.Tables[0];
				else return null;
			}
			catch (Exception e)
			{
				// Only the message is kept, so the caller sees neither the original exception type
				// nor its stack trace.
				throw new Exception(e.Message);
			}
			finally
			{
				this.closeConnection();
			}
		}

        /// <summary>
        /// 返回一个DataSet结果集
        /// </summary>
		public DataSet getDataSetResult(string Sql_Str)
		{
			try
			{
				myConn.Open();
				myAd = new SqlDataAdapter(Sql_Str, myConn);
				myDS = new DataSet();
				myAd.Fill(myDS);
				return myDS;
			}
			catch (Exception e)
			{
				throw new Exception(e.Message);
			}
			finally
			{
				this.closeConnection();
			}
		}

        /// <summary>
        /// 取结果集的第一行数据返回一个DataRow
        /// </summary>
		public DataRow getRowResult(string Sql_Str)
		{
			try
			{
				myConn.Open();
				myAd = new SqlDataAdapter(Sql_Str, myConn);
				myDS = new DataSet();
				myAd.Fill(myDS);
				// The returned row still belongs to myDS.Tables[0], so the rest of the table stays
				// reachable through it.
				if (myDS.Tables[0].Rows.Count > 0) return myDS.Tables[0].Rows[0];
				else return null;
			}
			catch (Exception e)
			{
				throw new Exception(e.Message);
			}
			finally
			{
				this.closeConnection();
			}
		}

        /// <summary>
        /// 对数据库执行指定的SQL语句
        /// </summary>
		public bool ExeSql(string Sql_Str)
		{
			// Open and BeginTransaction run outside the try, so a failure there reaches the caller
			// as an exception rather than as false.
			myConn.Open();
			// The whole of Sql_Str runs in one transaction, so a batch is either committed as a
			// whole or rolled back as a whole.
			SqlTransaction myTran = this.myConn.BeginTransaction();
			SqlCommand myc = new SqlCommand();
			myc.Connection = myConn;
			myc.Transaction = myTran;
			myc.CommandText = Sql_Str;
			try
			{
				myc.ExecuteNonQuery();
				myTran.Commit();
				return true;
			}
			catch (Exception)
			{
				myTran.Rollback();
				// Any execute or commit error becomes false, and its message is not passed on.
				return false;
			}
			finally
			{
				myConn.Close();
			}
		}

		#endregion

		#region 操作存储过程

        /// <summary>
        /// 返回当前参数
        /// </summary>
		public SqlParameter[] getSqlParameters()
		{
			// Returns the field's array itself, not a copy, so a change made through it shows in
			// later calls.
			return this.sqlParameters;
		}

        /// <summary>
        /// 清除所有参数
        /// </summary>
		public void DelParamenters()
		{
			// Sets every slot to null so that addParamenters starts again at slot 0. The array
			// keeps its 50 slots.
			if (this.sqlParameters != null) Array.Clear(this.sqlParameters, 0, this.sqlParameters.Length);
		}

        /// <summary>
        /// 添加所执行的存储过程中的参数
        /// </summary>
        /// <param name="paramenterName">参数名称</param>
        /// <param name="paramenterValue">参数真实值</param>
		public void addParamenters(string paramenterName, string paramenterValue)
		{
			// Scans for the first free slot. Example: after three adds, slots 0 to 2 are taken and
			// the fourth parameter goes to slot 3. With all 50 filled, the loop ends without
			// adding anything. Names are not checked for duplicates, and the value is always
			// stored as a string.
			for (int i = 0; i < sqlParameters.Length; i++)
			{
				if (sqlParameters[i] == null)
				{
					this.sqlParameters[i] = new SqlParameter(paramenterName, paramenterValue);
					break;
				}
			}
		}

        /// <summary>
        /// 执行带有参数的存储过程
        /// </summary>
        /// <param name="SPName">存储过程名</param>
        /// <param name="sqlPara">参数名</param>
		public void execSP(string SPName, SqlParameter[] sqlPara)
		{
			try
			{
				myConn.Open();
				SqlCommand sqlComm = new SqlCommand(SPName, myConn);
				for (int n = 0; n < sqlPara.Length; n++)
				{
					if (sqlPara[n] != null)
					{
						try
						{
							// A parameter that Add rejects stops the call with its error. Null
							// slots are left out, so the fixed 50-slot array can be passed as it
							// is.
							sqlComm.Parameters.Add(sqlPara[n]);
						}
						catch { throw; }
					}
				}
				// The parameters are attached before the command type is set, and the command then
				// runs the procedure named SPName with them.
				sqlComm.CommandType = CommandType.StoredProcedure;
				sqlComm.CommandText = SPName;
				sqlComm.ExecuteNonQuery();
			}
			catch (Exception e)
			{
				throw new Exception(e.Message);
			}
			finally
			{
				this.closeConnection();
			}
		}

        /// <summary>
        /// 执行带有一个返回值的存储过程
        /// </summary>
        /// <param name="SPName">存储过程名</param>
        /// <param name="sqlPara">参数名</param>
        public int execSPScalar(string SPName, SqlParameter[] sqlPara)
        {
            try
            {
                myConn.Open();
                SqlCommand sqlComm = new SqlCommand(SPName, myConn);
                for (int n = 0; n < sqlPara.Length; n++)
                {
                    if (sqlPara[n] != null)
                    {
                        try
                        {
                            sqlComm.Parameters.Add(sqlPara[n]);
                        }
                        catch { throw; }
                    }
                }
                sqlComm.CommandType = CommandType.StoredProcedure;
                sqlComm.CommandText = SPName;
                // The scalar result is turned into text and parsed as an Int32, so it must be
                // integer text. A result of 42 gives 42, while 4.5 or a word fails and comes back
                // through the catch as an Exception.
                return Int32.Parse(sqlComm.ExecuteScalar().ToString());
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
            finally
            {
                this.closeConnection();
            }
        }

        /// <summary>
        /// 执行带有参数的存储过程，并返回一行数据
        /// </summary>
        /// <param name="SPName">存储过程名</param>
        /// <param name="sqlPara">参数名</param>
		public DataRow execSPGetDataRow(string SPName, SqlParameter[] sqlPara)
		{
			try
			{
				myConn.Open();
				SqlCommand sqlComm = new SqlCommand(SPName, myConn);
				// The adapter built from sqlComm uses it as its select command, so Fill runs the
				// procedure.
				sqlComm.CommandType = CommandType.StoredProcedure;
				for (int n = 0; n < sqlPara.Length; n++)
				{
					if (sqlPara[n] != null)
					{
						try
						{
							sqlComm.Parameters.Add(sqlPara[n]);
						}
						catch { throw; }
					}
				}
				SqlDataAdapter da = new SqlDataAdapter(sqlComm);
				myDS = new DataSet();
				da.Fill(myDS);
				// Returns null when the first result table is empty.
				if (myDS.Tables[0].Rows.Count > 0) return myDS.Tables[0].Rows[0];
				else return null;
			}
			catch (Exception e)
			{
				throw new Exception(e.Message);
			}
			finally
			{
				this.closeConnection();
			}
		}

        /// <summary>
        /// 执行带有参数的存储过程，并返回一个Table结果集
        /// </summary>
        /// <param name="SPName">存储过程名</param>
        /// <param name="sqlPara">参数名</param>
		public DataTable execSPGetDataTable(string SPName, SqlParameter[] sqlPara)
		{
			try
			{
				myConn.Open();
				SqlCommand sqlComm = new SqlCommand(SPName, myConn);
				sqlComm.CommandType = CommandType.StoredProcedure;
                sqlComm.Parameters.Clear();
				for (int n = 0; n < sqlPara.Length; n++)
				{
					if (sqlPara[n] != null)
					{
						try
						{
							sqlComm.Parameters.Add(sqlPara[n]);
						}
						catch { throw; }
					}
				}
				SqlDataAdapter da = new SqlDataAdapter(sqlComm);
				myDS = new DataSet();
				da.Fill(myDS);
				if (myDS.Tables[0].Rows.Count > 0) return myDS.Tables[0];
				else return null;
			}
			catch (Exception e)
			{
				throw new Exception(e.Message);
			}
			finally
			{
				this.closeConnection();
			}
		}

        /// <summary>
        /// 执行带有参数的存储过程，并返回DataSet结果集
        /// </summary>
        /// <param name="SPName">存储过程名</param>
        /// <param name="sqlPara">参数名</param>
		public DataSet execSPGetDataSet(string SPName, SqlParameter[] sqlPara)
		{
			try
			{
				myConn.Open();
				SqlCommand sqlComm = new SqlCommand(SPName, myConn);
				sqlComm.CommandType = CommandType.StoredProcedure;
				for (int n = 0; n < sqlPara.Length; n++)
				{
					if (sqlPara[n] != null)
					{
						try
						{
							sqlComm.Parameters.Add(sqlPara[n]);
						}
						catch { throw; }
					}
				}
				SqlDataAdapter da = new SqlDataAdapter(sqlComm);
				myDS = new DataSet();
				da.Fill(myDS);
				// Returns every result table, empty ones included, and never returns null.
				return myDS;
			}
			catch (Exception e)
			{
				throw new Exception(e.Message);
			}
			finally
			{
				this.closeConnection();
			}
		}

        /// <summary>
        /// 执行带有参数的存储过程，并返回结果集的记录数
        /// </summary>
        /// <param name="SPName">存储过程名</param>
        /// <param name="sqlPara">参数名</param>
		public int execSPGetRecordCount(string SPName, SqlParameter[] sqlPara)
		{
			try
			{
				myConn.Open();
				SqlCommand sqlComm = new SqlCommand(SPName, myConn);
				sqlComm.CommandType = CommandType.StoredProcedure;
                sqlComm.Parameters.Clear();
				int i;
				for (i = 0; i < sqlPara.Length; i++)
				{
					if (sqlPara[i] != null)
					{
						try
						{
							sqlComm.Parameters.Add(sqlPara[i]);
						}
						catch { throw; }
					}
				}
				SqlDataAdapter da = new SqlDataAdapter(sqlComm);
				myDS = new DataSet();
				da.Fill(myDS);
				// Counts the rows of the first result table only. A procedure with no result set
				// has no Tables[0], and that error comes back through the catch.
				return myDS.Tables[0].Rows.Count;
			}
			catch (Exception e)
			{
				throw new Exception(e.Message);
			}
			finally
			{
				this.closeConnection();
			}
		}

        /// <summary>
        /// 执行带有参数的存储过程,并返回分页后的结果集
        /// </summary>
        /// <param name="SPName">存储过程名</param>
        /// <param name="sqlPara">参数名</param>
        /// <param name="pageSize">每页显示的记录数</param>
        /// <param name="currentPage">当前页数</param>
		public DataTable execSPGetPageData(string SPName, SqlParameter[] sqlPara, int pageSize, int currentPage)
		{
			try
			{
				myConn.Open();
				SqlCommand sqlComm = new SqlCommand(SPName, myConn);
				sqlComm.CommandType = CommandType.StoredProcedure;
				int i;
				for (i = 0; i < sqlPara.Length; i++)
				{
					if (sqlPara[i] != null)
					{
						try
						{
							sqlComm.Parameters.Add(sqlPara[i]);
						}
						catch { throw; }
					}
				}
				SqlDataAdapter da = new SqlDataAdapter(sqlComm);
				myDS = new DataSet();
				// Skips (currentPage - 1) * pageSize rows and keeps at most pageSize rows in a
				// table named DSTable. Example: pageSize 20 and currentPage 3 give a start of 40,
				// so rows 41 to 60 are returned. currentPage counts from 1.
				da.Fill(myDS, (currentPage - 1) * pageSize, pageSize, "DSTable");
				// A page past the end fills no rows, so the method returns null.
				if (myDS.Tables[0].Rows.Count > 0) return myDS.Tables[0];
				else return null;
			}
			catch (Exception e)
			{
				throw new Exception(e.Message);
			}
			finally
			{
				this.closeConnection();
			}
		}


		#endregion

		#region 操作SQL

        /// <summary>
        /// 执行Sql语句，返回一个记录数
        /// </summary>
		public int getRecordCount(string Sql_Str)
		{
			try
			{
				myConn.Open();
				myAd = new SqlDataAdapter(Sql_Str, myConn);
				myDS = new DataSet();
				myAd.Fill(myDS);
				// The count comes from loading every row of the first result table into memory.
				return myDS.Tables[0].Rows.Count;
			}
			catch (Exception e)
			{
				throw new Exception(e.Message);
			}
			finally
			{
				this.closeConnection();
			}
		}

        /// <summary>
        /// 执行Sql语句,并返回分页后的结果集(结果集只显示指定的行)
        /// </summary>
        /// <param name="Sql_Str">SQL语句</param>
        /// <param name="pageSize">每页显示的记录数</param>
        /// <param name="currentPage">当前页数</param>
		public DataTable getPageData(string Sql_Str, int pageSize, int currentPage)
		{
			try
			{
				myConn.Open();
				myAd = new SqlDataAdapter(Sql_Str, myConn);
				myDS = new DataSet();
				// Uses the same paging arithmetic as execSPGetPageData, applied to plain SQL text.
				myAd.Fill(myDS, (currentPage - 1) * pageSize, pageSize, "DSTable");
				if (myDS.Tables[0].Rows.Count > 0) return myDS.Tables[0];
				else return null;
			}
			catch (Exception e)
			{
				throw new Exception(e.Message);
			}
			finally
			{
				this.closeConnection();
			}
		}

		#endregion

	}
}
