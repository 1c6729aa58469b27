// Stands in for the SQL Server client (System.Data.SqlClient) and runs the SQL on MariaDB.
// A command is T-SQL text (translated statement by statement, see TSqlSession) or the name
// of a stored procedure (run as CALL of the MariaDB procedure of that name).
using System;
using System.Collections.Generic;
using System.Data;

namespace SqlServer
{
    public sealed class SqlCommand : IDisposable
    {
        private readonly SqlParameterCollection parameters = new SqlParameterCollection();

        public SqlCommand()
        {
            CommandType = CommandType.Text;
        }

        public SqlCommand(string cmdText)
            : this()
        {
            CommandText = cmdText;
        }

        public SqlCommand(string cmdText, SqlConnection connection)
            : this(cmdText)
        {
            Connection = connection;
        }

        public SqlConnection Connection { get; set; }

        public SqlTransaction Transaction { get; set; }

        public string CommandText { get; set; }

        public CommandType CommandType { get; set; }

        public SqlParameterCollection Parameters
        {
            get { return parameters; }
        }

        public int ExecuteNonQuery()
        {
            return Run().RecordsAffected;
        }

        public object ExecuteScalar()
        {
            List<DataTable> results = Run().Results;
            if (results.Count == 0 || results[0].Rows.Count == 0) return null;
            return results[0].Rows[0][0];
        }

        public SqlDataReader ExecuteReader(CommandBehavior behavior)
        {
            return new SqlDataReader(Run().Results);
        }

        /// <summary>Carries the command out on the open connection; every result set is kept.</summary>
        internal TSqlSession Run()
        {
            if (Connection == null || Connection.State != ConnectionState.Open)
                throw new InvalidOperationException("The command requires an open and available Connection.");
            TSqlSession session = new TSqlSession(Connection);
            if (CommandType == CommandType.StoredProcedure)
                session.RunProcedure(CommandText, parameters);
            else
                session.RunText(CommandText, parameters);
            return session;
        }

        public void Dispose()
        {
        }
    }
}
