/*
 * Runs SQL text over one ODBC connection, opening it at the start of each call and closing it in a
 * finally block. Readers return the first result table or its first row, or null when that table
 * is empty, and rethrow any error as a plain Exception carrying only the message. ExeSql runs a
 * statement inside a transaction and reports the outcome as true or false.
 */
using System;
using System.Data;
using System.Data.Odbc;
using System.Configuration;

namespace Dataport
{
	/// <summary>
	/// 操作数据库（不指定数据源为默认数据源）
	/// </summary>
	public class mySqlDataport
	{
		private OdbcConnection myConn;
		private OdbcDataAdapter myAd;
		private DataSet myDS;
		private string connStr;

		/// <summary>
		/// 使用默认的数据库
		/// </summary>
		public mySqlDataport()
		{
			// Reads the same DefaultConnectString appSettings key as SqlDataport's default
			// constructor.
			if (connStr == null) connStr = ConfigurationSettings.AppSettings["DefaultConnectString"];
			myConn = new OdbcConnection(connStr);
		}

		/// <summary>
		/// 指定数据源
		/// </summary>
		public mySqlDataport(string connString)
		{
			// connStr stays null here, so getConnString returns null until setConnString is
			// called.
			myConn = new OdbcConnection(connString);
		}

        /// <summary>
        /// 设置连接字符串
        /// </summary>
		public void setConnString(string connstring)
		{
			// Stores the string and applies it to the connection used by later queries.
			this.connStr = connstring;
			// OdbcConnection accepts a new ConnectionString only while it is closed. Every method
			// closes it in finally, so the connection is closed between calls.
			myConn.ConnectionString = connstring;
		}

        /// <summary>
        /// 取得连接字符串
        /// </summary>
		public string getConnString()
		{
			return this.connStr;
		}

        /// <summary>
        /// 执行指定的Sql语句返回一个DataTable结果集
        /// </summary>
		public DataTable getTableResult(string Sql_Str)
		{
			try
			{
				myConn.Open();
				myAd = new OdbcDataAdapter(Sql_Str, myConn);
				myDS = new DataSet();
				myAd.Fill(myDS);
				if (myDS.Tables[0].Rows.Count > 0) return myDS.Tables[0];
				else return null;
			}
			catch (Exception e)
			{
				throw new Exception(e.Message);
			}
			finally
			{
				myConn.Close();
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
				myAd = new OdbcDataAdapter(Sql_Str, myConn);
				myDS = new DataSet();
				myAd.Fill(myDS);
				if (myDS.Tables[0].Rows.Count > 0) return myDS.Tables[0].Rows[0];
				else return null;
			}
			catch (Exception e)
			{
				throw new Exception(e.Message);
			}
			finally
			{
				myConn.Close();
			}
		}

        /// <summary>
        /// 对数据库执行指定的SQL语句
        /// </summary>
		public bool ExeSql(string Sql_Str)
		{
			myConn.Open();
			// A failed Open or BeginTransaction throws to the caller. Only errors from executing
			// or committing become false.
			OdbcTransaction myTran = this.myConn.BeginTransaction();
			OdbcCommand myc = new OdbcCommand();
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
				return false;
			}
			finally
			{
				myConn.Close();
			}
		}
	}
}
