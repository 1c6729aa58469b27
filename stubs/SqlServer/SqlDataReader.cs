// Stands in for the SQL Server client (System.Data.SqlClient) and runs the SQL on MariaDB.
// The reader goes over the rows that the command read from MariaDB.
using System;
using System.Collections.Generic;
using System.Data;

namespace SqlServer
{
    public sealed class SqlDataReader : IDisposable
    {
        private readonly DataTableReader inner;
        private readonly bool hasRows;

        internal SqlDataReader(List<DataTable> results)
        {
            DataTable first = results.Count > 0 ? results[0] : new DataTable();
            inner = new DataTableReader(first);
            hasRows = first.Rows.Count > 0;
        }

        public bool HasRows
        {
            get { return hasRows; }
        }

        public int FieldCount
        {
            get { return inner.FieldCount; }
        }

        public object this[int i]
        {
            get { return inner[i]; }
        }

        public bool Read()
        {
            return inner.Read();
        }

        public string GetName(int i)
        {
            return inner.GetName(i);
        }

        public Type GetFieldType(int i)
        {
            return inner.GetFieldType(i);
        }

        public void Close()
        {
            inner.Close();
        }

        public void Dispose()
        {
            inner.Dispose();
        }
    }
}
