// Stands in for the SQL Server client (System.Data.SqlClient) and runs the SQL on MariaDB.
// This file holds the T-SQL variables of one batch (DECLAREd ones and the command's
// parameters), with the declared type that an assignment converts to.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace SqlServer
{
    internal enum TSqlType
    {
        Other,
        Integer,
        Decimal,
        Float,
        String,
        DateTime
    }

    internal sealed class TSqlVariable
    {
        public TSqlType Type;
        /// <summary>Declared length of a string type, or 0.</summary>
        public int Length;
        public object Value;

        public bool IsString
        {
            get { return Type == TSqlType.String || (Type == TSqlType.Other && Value is string); }
        }

        public static TSqlType TypeOf(string name)
        {
            switch (name.ToLowerInvariant())
            {
                case "int":
                case "bigint":
                case "smallint":
                case "tinyint":
                case "bit":
                    return TSqlType.Integer;
                case "decimal":
                case "numeric":
                case "money":
                case "smallmoney":
                    return TSqlType.Decimal;
                case "float":
                case "real":
                    return TSqlType.Float;
                case "char":
                case "varchar":
                case "nchar":
                case "nvarchar":
                case "text":
                case "ntext":
                case "sysname":
                    return TSqlType.String;
                case "datetime":
                case "smalldatetime":
                case "date":
                    return TSqlType.DateTime;
            }
            return TSqlType.Other;
        }

        /// <summary>Stores a value the way T-SQL converts it to the declared type.</summary>
        public void Assign(object value)
        {
            if (value == null || value is DBNull)
            {
                Value = null;
                return;
            }
            switch (Type)
            {
                // A decimal string such as '1.5' is truncated to 1 here, while SQL Server fails to
                // convert it to an integer type.
                case TSqlType.Integer:
                    if (value is bool) Value = (bool)value ? 1L : 0L;
                    else if (value is string && ((string)value).Trim().Length == 0) Value = 0L;
                    else Value = (long)decimal.Truncate(Convert.ToDecimal(value, CultureInfo.InvariantCulture));
                    break;
                case TSqlType.Decimal:
                    // An empty or blank string becomes 0, while SQL Server raises a conversion
                    // error for it with decimal and numeric.
                    if (value is string && ((string)value).Trim().Length == 0) Value = 0m;
                    else Value = Convert.ToDecimal(value, CultureInfo.InvariantCulture);
                    break;
                case TSqlType.Float:
                    if (value is string && ((string)value).Trim().Length == 0) Value = 0d;
                    else Value = Convert.ToDouble(value, CultureInfo.InvariantCulture);
                    break;
                case TSqlType.String:
                    // A DateTime becomes text as yyyy-MM-dd HH:mm:ss, not in SQL Server's default
                    // style with a month name and AM/PM.
                    string s = value is DateTime
                        ? ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture)
                        : Convert.ToString(value, CultureInfo.InvariantCulture);
                    Value = Length > 0 && s.Length > Length ? s.Substring(0, Length) : s;
                    break;
                case TSqlType.DateTime:
                    if (value is DateTime) Value = value;
                    else if (value is string && ((string)value).Trim().Length == 0) Value = new DateTime(1900, 1, 1);
                    else if (value is string)
                    {
                        DateTime d;
                        if (!DateTime.TryParse((string)value, CultureInfo.InvariantCulture, DateTimeStyles.None, out d)
                            && !DateTime.TryParse((string)value, CultureInfo.CurrentCulture, DateTimeStyles.None, out d))
                            throw new FormatException("Conversion failed when converting date and/or time from character string.");
                        Value = d;
                    }
                    else Value = Convert.ToDateTime(value, CultureInfo.InvariantCulture);
                    break;
                default:
                    Value = value;
                    break;
            }
        }
    }

    internal sealed class TSqlScope
    {
        private readonly Dictionary<string, TSqlVariable> variables = new Dictionary<string, TSqlVariable>(StringComparer.OrdinalIgnoreCase);
        private readonly TSqlSession session;

        public TSqlScope(TSqlSession session)
        {
            this.session = session;
        }

        public TSqlVariable Find(string name)
        {
            TSqlVariable v;
            return variables.TryGetValue(name, out v) ? v : null;
        }

        public TSqlVariable Declare(string name, string type, int length)
        {
            TSqlVariable v = new TSqlVariable();
            v.Type = TSqlVariable.TypeOf(type);
            v.Length = length;
            variables[name] = v;
            return v;
        }

        /// <summary>A command parameter, typed by its .NET value.</summary>
        public void AddParameter(string name, object value)
        {
            TSqlVariable v = new TSqlVariable();
            v.Type = value is string ? TSqlType.String : TSqlType.Other;
            v.Value = value is DBNull ? null : value;
            variables[name.TrimStart('@')] = v;
        }

        /// <summary>@@IDENTITY, @@ERROR and @@TRANCOUNT; others stay as written.</summary>
        public string SystemVariable(string name, string text)
        {
            switch (name.ToUpperInvariant())
            {
                case "IDENTITY":
                    // LAST_INSERT_ID() gives the first id of a multi-row insert, where @@IDENTITY
                    // on SQL Server gives the last.
                    return "LAST_INSERT_ID()";
                case "ERROR":
                    return TSqlTranslator.Literal(session.LastError);
                case "TRANCOUNT":
                    return TSqlTranslator.Literal(session.Connection.TranCount);
            }
            return text;
        }
    }
}
