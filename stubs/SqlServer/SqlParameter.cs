// Stands in for the SQL Server client (System.Data.SqlClient) and runs the SQL on MariaDB.
// A parameter is a name ("@X") and a value; a stored procedure takes it by name, T-SQL text
// reads it as the variable @X.
using System;
using System.Collections;
using System.Collections.Generic;

namespace SqlServer
{
    public sealed class SqlParameter
    {
        internal SqlParameterCollection Owner;

        public SqlParameter(string parameterName, object value)
        {
            ParameterName = parameterName;
            Value = value;
        }

        public string ParameterName { get; set; }

        public object Value { get; set; }
    }

    public sealed class SqlParameterCollection : IEnumerable<SqlParameter>
    {
        private readonly List<SqlParameter> items = new List<SqlParameter>();

        internal SqlParameterCollection()
        {
        }

        /// <summary>As in SqlClient, a parameter belongs to one collection at a time.</summary>
        public SqlParameter Add(SqlParameter value)
        {
            if (value == null) throw new ArgumentNullException("value");
            if (value.Owner != null)
                throw new ArgumentException("The SqlParameter is already contained by another SqlParameterCollection.");
            value.Owner = this;
            items.Add(value);
            return value;
        }

        public SqlParameter AddWithValue(string parameterName, object value)
        {
            return Add(new SqlParameter(parameterName, value));
        }

        public void Clear()
        {
            foreach (SqlParameter p in items) p.Owner = null;
            items.Clear();
        }

        public IEnumerator<SqlParameter> GetEnumerator()
        {
            return items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return items.GetEnumerator();
        }
    }
}
