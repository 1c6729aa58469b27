/*
 * Runs raw SQL text over an ODBC connection and returns the first table, the first row, or a
 * success flag for a statement run inside a transaction. Each method opens the one connection held
 * by the instance, fills or executes, and closes it in a finally block, so calls on an instance
 * must not overlap. There is no parameter list; every query is passed as one complete SQL string.
 */
using System;
using System.Data;
using System.Data.Odbc;
using System.Configuration;

namespace sydania.DataProviders
{
	/// <summary>
	/// ODBC 数据库访问类
	/// </summary>
	public class mySqlDataport
	{   
		//数据库链接字符串
        private string connStr;

		//数据库链接
        private OdbcConnection myConn;
        private OdbcDataAdapter myAd;
        private DataSet myDS;

		//构造函数
        public mySqlDataport()
        {
            // connStr is an instance field, so it is always null here, and every instance built
            // this way reads the "DefaultConnectString" app setting through ConfigurationManager.
            if (connStr == null)
            {
                connStr = ConfigurationManager.AppSettings["DefaultConnectString"];
            }
            myConn = new OdbcConnection(connStr);
        }

        /// <summary>
        /// This constructor leaves connStr null, so getConnString returns null until setConnString
        /// is called.
        /// </summary>
        public mySqlDataport(string connString)
		{
			myConn = new OdbcConnection(connString);
		}

		public void setConnString(string connstring)
		{
			connStr=connstring;
			// OdbcConnection lets the connection string change only while closed. The query
			// methods close it in finally, so this can be called between queries.
			myConn.ConnectionString = connstring;
		}

		public string getConnString()
		{
			return connStr;
		}

		/// <summary>
		/// 返回一个DataTable结果集
		/// </summary>
		/// <param name="Sql_Str">SQL语句</param>
		/// <returns>dataset table</returns>
		public DataTable getTableResult(string Sql_Str)
		{
			try
			{
				myConn.Open();
				myAd = new OdbcDataAdapter(Sql_Str,myConn);
				myDS = new DataSet();
				myAd.Fill(myDS);  

				// Returns null instead of an empty table when the first result has no rows;
				// getRowResult below does the same for its single row.
				if (myDS.Tables[0].Rows.Count > 0 )
					return myDS.Tables[0];
				return null;
			}
			catch(Exception error)
			{
				
				// Callers receive a plain Exception carrying only the message text; the original
				// exception type is not passed on.
				throw new Exception(error.Message);
			}
			finally
			{
				myConn.Close() ;
			}
		}


        /// <summary>
        /// 返回一个DataRow结果集 
        /// </summary>
        /// <param name="Sql_Str">SQL语句</param>
        /// <returns>dataset table</returns>
        public DataRow getRowResult(string Sql_Str) //返回一个DataRow结果集
        {
            try
            {
                myConn.Open();
                myAd = new OdbcDataAdapter(Sql_Str, myConn);
                myDS = new DataSet();
                myAd.Fill(myDS);

                if(myDS.Tables[0].Rows.Count > 0 )
                    return myDS.Tables[0].Rows[0];
                return null;
            }
            catch(Exception error)
            {
                throw new Exception(error.Message);
            }
			finally
			{
				myConn.Close() ;
			}
        }

        /// <summary>
        /// 在事务中执行SQL语句
        /// </summary>
        /// <param name="Sql_Str">SQL语句</param>
        /// <returns>执行是否成功</returns>
        public bool ExeSql(string Sql_Str)
        {
            OdbcTransaction trans;
            // Open and BeginTransaction run before the try, so their failures propagate as they
            // are. A failing statement is rolled back and reported only as false, with the
            // exception discarded.
            myConn.Open();
            trans = myConn.BeginTransaction();
            OdbcCommand sqlComm = new OdbcCommand();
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
	}
}
