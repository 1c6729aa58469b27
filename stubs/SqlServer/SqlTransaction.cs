// Stands in for the SQL Server client (System.Data.SqlClient) and runs the SQL on MariaDB.
using MySqlConnector;

namespace SqlServer
{
    public sealed class SqlTransaction
    {
        private readonly SqlConnection connection;
        private readonly MySqlTransaction inner;

        internal SqlTransaction(SqlConnection connection, MySqlTransaction inner)
        {
            this.connection = connection;
            this.inner = inner;
        }

        public void Commit()
        {
            inner.Commit();
            connection.TranCount = 0;
        }

        public void Rollback()
        {
            inner.Rollback();
            connection.TranCount = 0;
        }
    }
}
