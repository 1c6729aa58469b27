// Stands in for the SQL Server client (System.Data.SqlClient) and runs the SQL on MariaDB.
// Fill puts every result set of the command into the DataSet (Table, Table1, ... or the
// given name with 1, 2, ...), paging the first one when asked, as SqlDataAdapter does.
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace SqlServer
{
    public sealed class SqlDataAdapter : DataAdapter
    {
        private readonly SqlCommand command;

        public SqlDataAdapter(SqlCommand selectCommand)
        {
            command = selectCommand;
        }

        public SqlDataAdapter(string selectCommandText, SqlConnection selectConnection)
        {
            command = new SqlCommand(selectCommandText, selectConnection);
        }

        public override int Fill(DataSet dataSet)
        {
            return Fill(dataSet, 0, 0, "Table");
        }

        public int Fill(DataSet dataSet, string srcTable)
        {
            return Fill(dataSet, 0, 0, srcTable);
        }

        public int Fill(DataSet dataSet, int startRecord, int maxRecords, string srcTable)
        {
            // As SqlDataAdapter does, a closed connection is opened for the fill and closed after.
            bool open = command.Connection.State != ConnectionState.Open;
            if (open) command.Connection.Open();
            try
            {
                List<DataTable> results = command.Run().Results;
                if (results.Count == 0) return 0;
                using (DataTableReader reader = new DataTableReader(results.ToArray()))
                    return Fill(dataSet, srcTable, reader, startRecord, maxRecords);
            }
            finally
            {
                if (open) command.Connection.Close();
            }
        }
    }
}
