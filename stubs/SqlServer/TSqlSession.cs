// Stands in for the SQL Server client (System.Data.SqlClient) and runs the SQL on MariaDB.
// This file carries out one command: a T-SQL batch statement by statement (variables and
// IF/ELSE kept here, each SQL statement translated and sent to MariaDB), or a stored
// procedure as CALL. Every result set is kept, in order, for the reader and the adapter.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Text.RegularExpressions;
using MySqlConnector;

namespace SqlServer
{
    internal sealed class ProcedureArgument
    {
        public string Name;
        public object Value;
        public TSqlVariable Output;
    }

    internal sealed class ProcedureParameter
    {
        public string Name;
        public string Mode;
        public string DataType;
    }

    internal sealed class TSqlSession
    {
        // Procedure parameters as MariaDB lists them, by connection, database and procedure.
        private static readonly ConcurrentDictionary<string, List<ProcedureParameter>> ProcedureCache =
            new ConcurrentDictionary<string, List<ProcedureParameter>>(StringComparer.OrdinalIgnoreCase);

        // UP_GetDataList takes SQL text in these parameters; the text is T-SQL and is translated.
        private static readonly HashSet<string> PagerFragments = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "strGetFields", "tblName", "fldName", "strWhere"
        };

        // CREATE, ALTER or DROP first, after any comments.
        private static readonly Regex SchemaText = new Regex(@"^(\s|--[^\n]*|/\*.*?\*/)*(CREATE|ALTER|DROP)\b",
            RegexOptions.IgnoreCase | RegexOptions.Singleline);

        public readonly SqlConnection Connection;
        public readonly List<DataTable> Results = new List<DataTable>();
        public int RecordsAffected = -1;
        public int LastError;
        private Exception firstError;
        // Inside BEGIN TRY an error ends the block and goes to its CATCH.
        private int tryDepth;

        public TSqlSession(SqlConnection connection)
        {
            Connection = connection;
        }

        public static void ClearCache()
        {
            ProcedureCache.Clear();
        }

        /// <summary>Runs CommandType.Text: a T-SQL batch, or DDL passed through as written.</summary>
        public void RunText(string text, IEnumerable<SqlParameter> parameters)
        {
            if (SchemaText.IsMatch(text ?? ""))
            {
                // Schema text (Setup*.txt) is MariaDB's own and goes through unchanged.
                using (MySqlCommand cmd = new MySqlCommand(text, Connection.Inner))
                    RecordsAffected = cmd.ExecuteNonQuery();
                return;
            }
            List<Token> tokens = TSqlTokenizer.Tokenize(text ?? "");
            if (tokens.Count == 0) return;
            TSqlScope scope = new TSqlScope(this);
            foreach (SqlParameter p in parameters)
                scope.AddParameter(p.ParameterName, p.Value);
            RunStatements(TSqlParser.Parse(tokens), scope);
            if (firstError != null) throw firstError;
        }

        /// <summary>Runs CommandType.StoredProcedure: parameters bound by name.</summary>
        public void RunProcedure(string name, IEnumerable<SqlParameter> parameters)
        {
            List<Token> tokens = TSqlTokenizer.Tokenize(name);
            // Only the last part of the name is kept, so a database or schema prefix is dropped
            // and the procedure is looked up in the connection's current database. SQL Server
            // would use the named database and schema.
            string procedure = TSqlParser.NamePart(tokens[tokens.Count - 1]);
            List<ProcedureArgument> args = new List<ProcedureArgument>();
            foreach (SqlParameter p in parameters)
                args.Add(new ProcedureArgument { Name = p.ParameterName.TrimStart('@'), Value = p.Value });
            CallProcedure(procedure, args);
        }

        private void RunStatements(List<TSqlStatement> statements, TSqlScope scope)
        {
            foreach (TSqlStatement s in statements)
                Run(s, scope);
        }

        private void Run(TSqlStatement s, TSqlScope scope)
        {
            TSqlTranslator tr = new TSqlTranslator(scope);
            if (s is BlockStatement)
            {
                RunStatements(((BlockStatement)s).Body, scope);
            }
            else if (s is TryStatement)
            {
                TryStatement x = (TryStatement)s;
                tryDepth++;
                // Only a MySqlException leads to the CATCH block. The other exceptions this stub
                // throws skip the CATCH and end the batch, such as the ArgumentException for an
                // unknown procedure parameter. SQL Server's TRY...CATCH does catch that parameter
                // error.
                try
                {
                    RunStatements(x.Body, scope);
                    tryDepth--;
                }
                catch (MySqlException)
                {
                    tryDepth--;
                    RunStatements(x.Catch, scope);
                }
            }
            else if (s is IfStatement)
            {
                IfStatement f = (IfStatement)s;
                bool yes = false;
                Guard(() => yes = Convert.ToInt32(Scalar("SELECT CASE WHEN " + tr.Translate(f.T, f.Start, f.End) + " THEN 1 ELSE 0 END")) == 1);
                if (yes) Run(f.Then, scope);
                else if (f.Else != null) Run(f.Else, scope);
            }
            else if (s is DeclareStatement)
            {
                foreach (DeclareItem item in ((DeclareStatement)s).Items)
                {
                    TSqlVariable v = scope.Declare(item.Name, item.Type, item.Length);
                    if (item.Start >= 0) Guard(() => v.Assign(Evaluate(s.T, item.Start, item.End, scope)));
                }
            }
            else if (s is SetStatement)
            {
                SetStatement set = (SetStatement)s;
                TSqlVariable v = Variable(scope, set.Name);
                Guard(() => v.Assign(Evaluate(s.T, set.Start, set.End, scope)));
            }
            else if (s is AssignSelectStatement)
            {
                AssignSelectStatement a = (AssignSelectStatement)s;
                List<TSqlVariable> targets = a.Names.ConvertAll(x => Variable(scope, x));
                List<string> items = a.Values.ConvertAll(x => tr.Translate(s.T, x[0], x[1]));
                string sql = "SELECT " + string.Join(", ", items.ToArray());
                if (a.RestEnd > a.RestStart) sql += " " + tr.Translate(s.T, a.RestStart, a.RestEnd);
                Guard(() =>
                {
                    using (MySqlCommand cmd = new MySqlCommand(sql, Connection.Inner))
                    using (MySqlDataReader r = cmd.ExecuteReader())
                    {
                        // As in T-SQL: no row leaves the variables as they were, several rows
                        // leave the last row's values.
                        while (r.Read())
                            for (int i = 0; i < targets.Count; i++)
                                targets[i].Assign(r.GetValue(i));
                    }
                });
            }
            else if (s is SqlStatement)
            {
                SqlStatement q = (SqlStatement)s;
                string sql = tr.Translate(s.T, q.Start, q.End);
                Guard(() => Query(sql));
            }
            else if (s is ExecStatement)
            {
                Exec((ExecStatement)s, scope);
            }
            else if (s is ExecTextStatement)
            {
                ExecTextStatement e = (ExecTextStatement)s;
                string sql = Convert.ToString(Evaluate(s.T, e.Start, e.End, scope), CultureInfo.InvariantCulture);
                RunStatements(TSqlParser.Parse(TSqlTokenizer.Tokenize(sql)), new TSqlScope(this));
            }
            else if (s is TranStatement)
            {
                string kind = ((TranStatement)s).Kind;
                Guard(() =>
                {
                    if (kind == "BEGIN")
                    {
                        if (Connection.TranCount == 0) NonQuery("START TRANSACTION");
                        Connection.TranCount++;
                    }
                    else if (kind == "COMMIT")
                    {
                        // A COMMIT with no open transaction is ignored here, while SQL Server
                        // raises error 3902 for a COMMIT that has no BEGIN TRANSACTION.
                        if (Connection.TranCount > 0 && --Connection.TranCount == 0) NonQuery("COMMIT");
                    }
                    else
                    {
                        // ROLLBACK is sent even when no transaction is open, and nothing is raised
                        // here. SQL Server raises error 3903 for a ROLLBACK that has no BEGIN
                        // TRANSACTION.
                        NonQuery("ROLLBACK");
                        Connection.TranCount = 0;
                    }
                });
            }
        }

        private static TSqlVariable Variable(TSqlScope scope, string name)
        {
            TSqlVariable v = scope.Find(name);
            // This error comes as an InvalidOperationException, which Guard does not catch, so it
            // ends the batch at once. SqlClient reports SQL Server's error 137 as a SqlException.
            if (v == null) throw new InvalidOperationException("Must declare the scalar variable \"@" + name + "\".");
            return v;
        }

        /// <summary>
        /// As on SQL Server, an error ends the statement and not the batch: @@ERROR tells the
        /// next statement, and the first error is thrown once the batch is done.
        /// </summary>
        private void Guard(Action action)
        {
            try
            {
                action();
                LastError = 0;
            }
            catch (MySqlException ex)
            {
                LastError = ex.Number > 0 ? ex.Number : 1;
                if (tryDepth > 0) throw;
                if (firstError == null) firstError = ex;
            }
        }

        /// <summary>The value of an expression: literals and variables here, the rest on MariaDB.</summary>
        private object Evaluate(List<Token> t, int start, int end, TSqlScope scope)
        {
            if (end - start == 1)
            {
                Token k = t[start];
                if (k.Kind == TokenKind.String) return k.Value;
                if (k.Kind == TokenKind.Number) return Number(k.Text);
                if (k.Is("NULL")) return null;
                if (k.Kind == TokenKind.Variable && scope.Find(k.Value) != null) return scope.Find(k.Value).Value;
            }
            if (end - start == 2 && t[start].IsSymbol("-") && t[start + 1].Kind == TokenKind.Number)
            {
                object v = Number(t[start + 1].Text);
                return v is long ? (object)(-(long)v) : -(decimal)v;
            }
            object r = Scalar("SELECT " + new TSqlTranslator(scope).Translate(t, start, end));
            return r is DBNull ? null : r;
        }

        private static object Number(string text)
        {
            long l;
            if (long.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out l)) return l;
            return decimal.Parse(text, NumberStyles.Float, CultureInfo.InvariantCulture);
        }

        private object Scalar(string sql)
        {
            using (MySqlCommand cmd = new MySqlCommand(sql, Connection.Inner))
                return cmd.ExecuteScalar();
        }

        private void NonQuery(string sql)
        {
            using (MySqlCommand cmd = new MySqlCommand(sql, Connection.Inner))
                cmd.ExecuteNonQuery();
        }

        /// <summary>Runs one statement and keeps its result sets.</summary>
        private void Query(string sql)
        {
            using (MySqlCommand cmd = new MySqlCommand(sql, Connection.Inner))
            using (MySqlDataReader r = cmd.ExecuteReader())
            {
                do
                {
                    if (r.FieldCount > 0) Results.Add(ReadTable(r));
                } while (r.NextResult());
                if (r.RecordsAffected >= 0)
                    RecordsAffected = (RecordsAffected < 0 ? 0 : RecordsAffected) + r.RecordsAffected;
            }
        }

        /// <summary>
        /// One result set as a table. A BIGINT that MariaDB computes (COUNT(*), for one) comes
        /// back as Int32, as SQL Server's int does, when every value fits.
        /// </summary>
        private static DataTable ReadTable(MySqlDataReader r)
        {
            int count = r.FieldCount;
            DataTable schema = r.GetSchemaTable();
            List<object[]> rows = new List<object[]>();
            while (r.Read())
            {
                object[] values = new object[count];
                r.GetValues(values);
                rows.Add(values);
            }
            DataTable table = new DataTable();
            for (int i = 0; i < count; i++)
            {
                Type type = r.GetFieldType(i);
                if (type == typeof(long) && string.IsNullOrEmpty(schema.Rows[i]["BaseTableName"] as string)
                    && rows.TrueForAll(x => x[i] is DBNull || ((long)x[i] >= int.MinValue && (long)x[i] <= int.MaxValue)))
                {
                    type = typeof(int);
                    foreach (object[] row in rows)
                        if (!(row[i] is DBNull)) row[i] = (int)(long)row[i];
                }
                string name = r.GetName(i);
                if (name.Length == 0) name = "Column" + (i + 1);
                string unique = name;
                for (int k = 1; table.Columns.Contains(unique); k++) unique = name + k;
                table.Columns.Add(unique, type);
            }
            foreach (object[] row in rows)
                table.Rows.Add(row);
            table.AcceptChanges();
            return table;
        }

        private void Exec(ExecStatement s, TSqlScope scope)
        {
            if (string.Equals(s.Name, "sp_executesql", StringComparison.OrdinalIgnoreCase))
            {
                ExecuteSql(s, scope);
                return;
            }
            List<ProcedureArgument> args = new List<ProcedureArgument>();
            foreach (ExecArgument a in s.Args)
            {
                ProcedureArgument arg = new ProcedureArgument();
                arg.Name = a.Name;
                arg.Value = Evaluate(s.T, a.Start, a.End, scope);
                if (a.Output && s.T[a.Start].Kind == TokenKind.Variable)
                    arg.Output = Variable(scope, s.T[a.Start].Value);
                args.Add(arg);
            }
            Guard(() => CallProcedure(s.Name, args));
        }

        /// <summary>EXEC sp_executesql @sql, N'@p type [OUTPUT], ...', @p = value [OUTPUT], ...</summary>
        private void ExecuteSql(ExecStatement s, TSqlScope scope)
        {
            string sql = Convert.ToString(Evaluate(s.T, s.Args[0].Start, s.Args[0].End, scope), CultureInfo.InvariantCulture);
            TSqlScope inner = new TSqlScope(this);
            List<string> declared = new List<string>();
            if (s.Args.Count > 1)
            {
                string decl = Convert.ToString(Evaluate(s.T, s.Args[1].Start, s.Args[1].End, scope), CultureInfo.InvariantCulture);
                List<Token> d = TSqlTokenizer.Tokenize(decl);
                foreach (int[] part in TSqlTokenizer.SplitCommas(d, 0, d.Count))
                {
                    int length = 0;
                    if (part[0] + 3 < part[1] && d[part[0] + 2].IsSymbol("(")) int.TryParse(d[part[0] + 3].Text, out length);
                    inner.Declare(d[part[0]].Value, d[part[0] + 1].Value, length);
                    declared.Add(d[part[0]].Value);
                }
            }
            List<KeyValuePair<TSqlVariable, string>> outputs = new List<KeyValuePair<TSqlVariable, string>>();
            for (int i = 2; i < s.Args.Count; i++)
            {
                ExecArgument a = s.Args[i];
                string name = a.Name ?? declared[i - 2];
                TSqlVariable target = inner.Find(name);
                if (target == null) throw new InvalidOperationException("@" + name + " is not a parameter for procedure sp_executesql.");
                target.Assign(Evaluate(s.T, a.Start, a.End, scope));
                if (a.Output && s.T[a.Start].Kind == TokenKind.Variable)
                    outputs.Add(new KeyValuePair<TSqlVariable, string>(Variable(scope, s.T[a.Start].Value), name));
            }
            RunStatements(TSqlParser.Parse(TSqlTokenizer.Tokenize(sql)), inner);
            foreach (KeyValuePair<TSqlVariable, string> o in outputs)
                o.Key.Assign(inner.Find(o.Value).Value);
        }

        /// <summary>
        /// CALL of the MariaDB procedure. Arguments go by name (without @, any case) or by
        /// position; a parameter not given is NULL. OUT parameters are read back.
        /// </summary>
        private void CallProcedure(string name, List<ProcedureArgument> args)
        {
            List<ProcedureParameter> parameters = Parameters(name);
            if (parameters == null)
            {
                // No such procedure here: MariaDB says so.
                List<string> given = args.ConvertAll(a => TSqlTranslator.Literal(a.Value));
                Query("CALL " + TSqlTranslator.QuoteName(name) + "(" + string.Join(", ", given.ToArray()) + ")");
                return;
            }
            string[] values = new string[parameters.Count];
            ProcedureArgument[] bound = new ProcedureArgument[parameters.Count];
            // A parameter that is not given goes to MariaDB as NULL. SQL Server raises an error
            // for a missing parameter that has no default, and this stub does not read parameter
            // defaults.
            for (int i = 0; i < values.Length; i++) values[i] = "NULL";
            int position = 0;
            foreach (ProcedureArgument a in args)
            {
                int index = a.Name == null ? position++ : parameters.FindIndex(x => string.Equals(x.Name, a.Name, StringComparison.OrdinalIgnoreCase));
                // SqlClient reports both of these server errors as a SqlException, but this stub
                // throws an ArgumentException, which Guard does not catch.
                if (index < 0 || index >= parameters.Count)
                    throw new ArgumentException(a.Name == null
                        ? "Procedure or function " + name + " has too many arguments specified."
                        : "@" + a.Name + " is not a parameter for procedure " + name + ".");
                object value = Coerce(a.Value, parameters[index].DataType);
                if (value is string && PagerFragments.Contains(parameters[index].Name) && string.Equals(name, "UP_GetDataList", StringComparison.OrdinalIgnoreCase))
                    value = new TSqlTranslator(null).Translate((string)value);
                values[index] = TSqlTranslator.Literal(value);
                bound[index] = a;
            }
            List<int> outs = new List<int>();
            for (int i = 0; i < parameters.Count; i++)
            {
                if (parameters[i].Mode == "IN") continue;
                string user = "@_sqlserver_out" + i;
                if (parameters[i].Mode == "INOUT") NonQuery("SET " + user + " = " + values[i]);
                values[i] = user;
                outs.Add(i);
            }
            Query("CALL " + TSqlTranslator.QuoteName(name) + "(" + string.Join(", ", values) + ")");
            if (outs.Count == 0) return;
            using (MySqlCommand cmd = new MySqlCommand("SELECT " + string.Join(", ", outs.ConvertAll(i => values[i]).ToArray()), Connection.Inner))
            using (MySqlDataReader r = cmd.ExecuteReader())
            {
                if (!r.Read()) return;
                for (int k = 0; k < outs.Count; k++)
                {
                    ProcedureArgument a = bound[outs[k]];
                    if (a != null && a.Output != null) a.Output.Assign(r.GetValue(k));
                }
            }
        }

        /// <summary>Converts a value the way SQL Server would for a parameter of this type.</summary>
        private static object Coerce(object value, string dataType)
        {
            string s = value as string;
            if (s == null || dataType == null) return value;
            switch (dataType.ToLowerInvariant())
            {
                case "int":
                case "bigint":
                case "smallint":
                case "mediumint":
                case "tinyint":
                case "bit":
                    {
                        long l;
                        if (s.Trim().Length == 0) return 0L;
                        if (long.TryParse(s.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out l)) return l;
                        // Here and in the two cases below, a string that does not parse is passed
                        // on unchanged for MariaDB to convert. SQL Server rejects such a value
                        // with a conversion error.
                        return value;
                    }
                case "decimal":
                case "double":
                case "float":
                    {
                        decimal d;
                        if (s.Trim().Length == 0) return 0m;
                        if (decimal.TryParse(s.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out d)) return d;
                        if (decimal.TryParse(s.Trim(), NumberStyles.Float, CultureInfo.CurrentCulture, out d)) return d;
                        return value;
                    }
                case "datetime":
                case "date":
                case "timestamp":
                    {
                        DateTime d;
                        if (s.Trim().Length == 0) return new DateTime(1900, 1, 1);
                        if (DateTime.TryParse(s, CultureInfo.CurrentCulture, DateTimeStyles.None, out d)) return d;
                        if (DateTime.TryParse(s, CultureInfo.InvariantCulture, DateTimeStyles.None, out d)) return d;
                        return value;
                    }
            }
            return value;
        }

        /// <summary>The procedure's parameters in order, or null when there is no such procedure.</summary>
        private List<ProcedureParameter> Parameters(string name)
        {
            string key = Connection.Inner.ConnectionString + "|" + Connection.Inner.Database + "|" + name;
            List<ProcedureParameter> list;
            if (ProcedureCache.TryGetValue(key, out list)) return list;
            string sql = "SELECT r.ROUTINE_NAME, p.PARAMETER_NAME, p.PARAMETER_MODE, p.DATA_TYPE"
                + " FROM information_schema.ROUTINES r LEFT JOIN information_schema.PARAMETERS p"
                + " ON p.SPECIFIC_SCHEMA = r.ROUTINE_SCHEMA AND p.SPECIFIC_NAME = r.ROUTINE_NAME AND p.ROUTINE_TYPE = 'PROCEDURE'"
                + " WHERE r.ROUTINE_SCHEMA = DATABASE() AND r.ROUTINE_TYPE = 'PROCEDURE' AND r.ROUTINE_NAME = " + TSqlTranslator.Literal(name)
                + " ORDER BY p.ORDINAL_POSITION";
            bool found = false;
            list = new List<ProcedureParameter>();
            using (MySqlCommand cmd = new MySqlCommand(sql, Connection.Inner))
            using (MySqlDataReader r = cmd.ExecuteReader())
            {
                while (r.Read())
                {
                    found = true;
                    if (r.IsDBNull(1)) continue;
                    list.Add(new ProcedureParameter
                    {
                        Name = r.GetString(1),
                        Mode = r.IsDBNull(2) ? "IN" : r.GetString(2).ToUpperInvariant(),
                        DataType = r.IsDBNull(3) ? null : r.GetString(3)
                    });
                }
            }
            if (!found) return null;
            ProcedureCache[key] = list;
            return list;
        }
    }
}
