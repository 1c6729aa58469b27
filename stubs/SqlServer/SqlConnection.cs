// Stands in for the SQL Server client (System.Data.SqlClient) and runs the SQL on MariaDB.
// SqlConnection opens a MariaDB connection (MySqlConnector) from a SQL Server style
// connection string such as "server=...;User Id=...;pwd=...;database=...".
using System;
using System.Collections.Concurrent;
using System.Data;
using System.Data.Common;
using MySqlConnector;

namespace SqlServer
{
    public sealed class SqlConnection : IDisposable
    {
        private static readonly ConcurrentDictionary<string, string> ConnectionStrings = new ConcurrentDictionary<string, string>();

        internal readonly MySqlConnection Inner;
        /// <summary>Open transactions, as @@TRANCOUNT counts them.</summary>
        internal int TranCount;

        public SqlConnection(string connectionString)
        {
            Inner = new MySqlConnection(ConnectionStrings.GetOrAdd(connectionString ?? "", ToMariaDb));
        }

        public ConnectionState State
        {
            get { return Inner.State; }
        }

        public void Open()
        {
            Inner.Open();
            TranCount = 0;
        }

        public void Close()
        {
            Inner.Close();
            TranCount = 0;
        }

        public SqlTransaction BeginTransaction()
        {
            SqlTransaction tran = new SqlTransaction(this, Inner.BeginTransaction());
            TranCount = 1;
            return tran;
        }

        public static void ClearAllPools()
        {
            MySqlConnection.ClearAllPools();
            // Beyond clearing the pools, as SqlClient's ClearAllPools does, this also empties the
            // TSqlSession cache.
            TSqlSession.ClearCache();
        }

        public void Dispose()
        {
            Inner.Dispose();
        }

        /// <summary>
        /// The same server, user, password and database for MySqlConnector, with the options
        /// this code needs: user variables in SQL text, utf8mb4, zero dates as DateTime.MinValue,
        /// and commands that run inside a transaction without naming it.
        /// </summary>
        private static string ToMariaDb(string connectionString)
        {
            DbConnectionStringBuilder given = new DbConnectionStringBuilder();
            given.ConnectionString = connectionString;
            MySqlConnectionStringBuilder b = new MySqlConnectionStringBuilder();
            foreach (string key in given.Keys)
            {
                string value = Convert.ToString(given[key]);
                // Keywords not listed here, such as Integrated Security, are dropped without
                // error, whereas SqlClient throws ArgumentException for a keyword it does not
                // support.
                switch (key.ToLowerInvariant())
                {
                    case "server":
                    case "data source":
                    case "address":
                    case "addr":
                    case "network address":
                        int comma = value.IndexOf(',');
                        if (comma >= 0)
                        {
                            b.Port = uint.Parse(value.Substring(comma + 1).Trim());
                            value = value.Substring(0, comma);
                        }
                        // A named instance after the backslash is cut off and only the host is
                        // kept, while SqlClient looks up the named instance.
                        int slash = value.IndexOf('\\');
                        if (slash >= 0) value = value.Substring(0, slash);
                        value = value.Trim();
                        if (value == "." || value == "(local)" || value.Length == 0) value = "localhost";
                        b.Server = value;
                        break;
                    case "user id":
                    case "uid":
                    case "user":
                        b.UserID = value;
                        break;
                    case "pwd":
                    case "password":
                        b.Password = value;
                        break;
                    case "database":
                    case "initial catalog":
                        b.Database = value;
                        break;
                    case "connect timeout":
                    case "connection timeout":
                    case "timeout":
                        b.ConnectionTimeout = uint.Parse(value);
                        break;
                    case "pooling":
                        b.Pooling = bool.Parse(value);
                        break;
                    case "max pool size":
                        b.MaximumPoolSize = uint.Parse(value);
                        break;
                    case "min pool size":
                        b.MinimumPoolSize = uint.Parse(value);
                        break;
                }
            }
            b.AllowUserVariables = true;
            b.CharacterSet = "utf8mb4";
            b.ConvertZeroDateTime = true;
            b.IgnoreCommandTransaction = true;
            return b.ConnectionString;
        }
    }
}
