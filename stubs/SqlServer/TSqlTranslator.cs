// Stands in for the SQL Server client (System.Data.SqlClient) and runs the SQL on MariaDB.
// This file rewrites one T-SQL statement, expression or fragment into MariaDB text: [names],
// dbo., N'...', WITH(NOLOCK), TOP, ISNULL, CONVERT, CAST, DATEADD, GETDATE, + on strings,
// @@IDENTITY, DELETE without FROM, a * after other select items, and the catalog tables
// sysobjects and master..sysdatabases. Variables are written in as literal values.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace SqlServer
{
    internal sealed class TSqlTranslator
    {
        private sealed class Unit
        {
            public string Text;
            public Token Tok;
            public bool Space;
            public bool IsString;

            public string Word
            {
                get { return Tok != null && Tok.Kind == TokenKind.Word ? Tok.Value : null; }
            }

            public bool IsWord(string w)
            {
                return Word != null && string.Equals(Word, w, StringComparison.OrdinalIgnoreCase);
            }

            public bool IsSymbol(string s)
            {
                return Tok != null && Tok.Kind == TokenKind.Symbol && Tok.Text == s;
            }
        }

        // Words that end an operand of + (and so never belong to a string concatenation).
        private static readonly HashSet<string> OperandStops = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "SELECT", "FROM", "WHERE", "AND", "OR", "NOT", "THEN", "ELSE", "WHEN", "CASE", "END", "AS", "SET",
            "ON", "LIKE", "IN", "BETWEEN", "IS", "BY", "VALUES", "HAVING", "UNION", "ALL", "DISTINCT", "TOP",
            "ORDER", "GROUP", "JOIN", "INNER", "OUTER", "CROSS", "INTO", "INSERT", "UPDATE", "DELETE", "EXISTS",
            "ASC", "DESC", "LIMIT", "ESCAPE"
        };

        // Words that may stand before "(" without being a function name.
        private static readonly HashSet<string> NotFunctions = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "SELECT", "FROM", "WHERE", "AND", "OR", "NOT", "THEN", "ELSE", "WHEN", "CASE", "AS", "SET", "ON",
            "LIKE", "IN", "BETWEEN", "IS", "BY", "VALUES", "HAVING", "UNION", "ALL", "ANY", "SOME", "EXISTS",
            "JOIN", "INTO", "WITH", "TOP", "RETURN", "IF", "OVER"
        };

        // Words that end a table reference (and so are no alias).
        private static readonly HashSet<string> AliasStops = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "ON", "WHERE", "INNER", "LEFT", "RIGHT", "FULL", "CROSS", "OUTER", "JOIN", "GROUP", "ORDER", "HAVING",
            "UNION", "WITH", "LIMIT"
        };

        // Functions that give a string.
        private static readonly HashSet<string> StringFunctions = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "REPLACE", "LEFT", "RIGHT", "SUBSTRING", "LTRIM", "RTRIM", "UPPER", "LOWER"
        };

        private readonly TSqlScope scope;
        private int aliasCount;

        public TSqlTranslator(TSqlScope scope)
        {
            this.scope = scope;
        }

        /// <summary>Translates a whole statement, expression or fragment.</summary>
        public string Translate(List<Token> t, int start, int end)
        {
            bool isString;
            bool hasLimit;
            return TranslateRange(t, start, end, out isString, out hasLimit);
        }

        public string Translate(string sql)
        {
            List<Token> t = TSqlTokenizer.Tokenize(sql);
            return Translate(t, 0, t.Count);
        }

        /// <summary>The text of a value as a MariaDB literal.</summary>
        public static string Literal(object value)
        {
            if (value == null || value is DBNull) return "NULL";
            if (value is string) return Quote((string)value);
            if (value is bool) return (bool)value ? "1" : "0";
            if (value is DateTime) return Quote(((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss.ffffff", CultureInfo.InvariantCulture));
            if (value is double || value is float)
            {
                double d = Convert.ToDouble(value, CultureInfo.InvariantCulture);
                if (double.IsNaN(d) || double.IsInfinity(d)) return "NULL";
                // The exponent keeps the value a DOUBLE on MariaDB, as T-SQL float stays float.
                string r = d.ToString("R", CultureInfo.InvariantCulture);
                return Signed(r.IndexOf('E') < 0 ? r + "E0" : r);
            }
            if (value is decimal || value is int || value is long || value is short || value is byte || value is sbyte
                || value is uint || value is ulong || value is ushort)
                return Signed(Convert.ToString(value, CultureInfo.InvariantCulture));
            if (value is byte[])
            {
                byte[] bytes = (byte[])value;
                if (bytes.Length == 0) return "''";
                StringBuilder sb = new StringBuilder("X'");
                foreach (byte b in bytes) sb.Append(b.ToString("X2"));
                return sb.Append('\'').ToString();
            }
            return Quote(Convert.ToString(value, CultureInfo.InvariantCulture));
        }

        private static string Signed(string number)
        {
            return number.StartsWith("-", StringComparison.Ordinal) ? "(" + number + ")" : number;
        }

        /// <summary>A MariaDB string literal: quotes doubled, backslashes doubled.</summary>
        public static string Quote(string s)
        {
            return "'" + s.Replace("\\", "\\\\").Replace("'", "''") + "'";
        }

        public static string QuoteName(string name)
        {
            return "`" + name.Replace("`", "``") + "`";
        }

        private string TranslateRange(List<Token> t, int start, int end, out bool isString, out bool hasLimit)
        {
            List<Unit> u = new List<Unit>();
            bool pendingSpace = false;
            for (int i = start; i < end; i++)
            {
                Token k = t[i];
                Unit unit = new Unit();
                unit.Tok = k;
                unit.Space = k.SpaceBefore || pendingSpace;
                pendingSpace = false;
                switch (k.Kind)
                {
                    case TokenKind.Symbol:
                        if (k.Text == "(")
                        {
                            int close = TSqlTokenizer.MatchParen(t, i, end);
                            Unit prev = u.Count > 0 ? u[u.Count - 1] : null;
                            if (prev != null && prev.Word != null && prev.Tok == t[i - 1] && !NotFunctions.Contains(prev.Word))
                            {
                                Unit call = TranslateCall(prev.Word, t, i + 1, close);
                                if (call != null)
                                {
                                    prev.Text = call.Text;
                                    prev.IsString = call.IsString;
                                }
                                else
                                {
                                    bool innerString;
                                    bool innerLimit;
                                    string inner = TranslateRange(t, i + 1, close, out innerString, out innerLimit);
                                    prev.Text += (unit.Space ? " (" : "(") + inner + ")";
                                    prev.IsString = StringFunctions.Contains(prev.Word);
                                }
                                prev.Tok = null;
                            }
                            else
                            {
                                bool innerString;
                                bool innerLimit;
                                string inner = TranslateRange(t, i + 1, close, out innerString, out innerLimit);
                                if (innerLimit && prev != null && (prev.IsWord("IN") || prev.IsWord("ANY") || prev.IsWord("ALL") || prev.IsWord("SOME")))
                                    inner = "SELECT * FROM (" + inner + ") AS _tsql_in" + (++aliasCount);
                                unit.Text = "(" + inner + ")";
                                unit.Tok = null;
                                unit.IsString = innerString;
                                u.Add(unit);
                            }
                            i = close;
                            continue;
                        }
                        unit.Text = k.Text;
                        break;
                    case TokenKind.Word:
                        if (k.Is("WITH") && i + 3 < end && t[i + 1].IsSymbol("(") && t[i + 2].Is("NOLOCK") && t[i + 3].IsSymbol(")"))
                        {
                            pendingSpace = unit.Space;
                            i += 3;
                            continue;
                        }
                        if (k.Is("dbo") && i + 1 < end && t[i + 1].IsSymbol("."))
                        {
                            pendingSpace = unit.Space;
                            i++;
                            continue;
                        }
                        if (k.Is("master") && i + 3 < end && t[i + 1].IsSymbol(".") && t[i + 2].IsSymbol(".") && t[i + 3].Is("sysdatabases"))
                        {
                            i += 3;
                            unit.Text = "(SELECT SCHEMA_NAME AS name FROM information_schema.SCHEMATA) AS sysdatabases";
                            unit.Tok = null;
                            break;
                        }
                        if (k.Is("sysdatabases"))
                        {
                            // Only a name column is given, while SQL Server's sysdatabases has
                            // more columns, such as dbid.
                            unit.Text = "(SELECT SCHEMA_NAME AS name FROM information_schema.SCHEMATA) AS sysdatabases";
                            unit.Tok = null;
                            break;
                        }
                        if (k.Is("sysobjects"))
                        {
                            // Only the current database's base tables appear, each with type 'U'
                            // and just name and type columns. SQL Server's sysobjects also lists
                            // views, procedures, constraints and other objects, and it has more
                            // columns, such as id.
                            unit.Text = "(SELECT TABLE_NAME AS name, 'U' AS type FROM information_schema.TABLES"
                                + " WHERE TABLE_SCHEMA = DATABASE() AND TABLE_TYPE = 'BASE TABLE') AS sysobjects";
                            unit.Tok = null;
                            break;
                        }
                        unit.Text = k.Text;
                        break;
                    case TokenKind.QuotedName:
                        if (string.Equals(k.Value, "dbo", StringComparison.OrdinalIgnoreCase) && i + 1 < end && t[i + 1].IsSymbol("."))
                        {
                            pendingSpace = unit.Space;
                            i++;
                            continue;
                        }
                        unit.Text = QuoteName(k.Value);
                        break;
                    case TokenKind.String:
                        unit.Text = Quote(k.Value);
                        unit.IsString = true;
                        break;
                    case TokenKind.Variable:
                        TSqlVariable v = scope == null ? null : scope.Find(k.Value);
                        if (v == null)
                        {
                            unit.Text = k.Text;
                        }
                        else
                        {
                            unit.Text = Literal(v.Value);
                            unit.IsString = v.IsString;
                        }
                        break;
                    case TokenKind.SystemVariable:
                        unit.Text = scope == null ? k.Text : scope.SystemVariable(k.Value, k.Text);
                        break;
                    default:
                        unit.Text = k.Text;
                        break;
                }
                u.Add(unit);
            }

            AddDeleteFrom(u);
            hasLimit = MoveTop(u);
            ExpandStar(u);
            isString = JoinStrings(u);
            return Join(u);
        }

        private static string Join(List<Unit> u)
        {
            StringBuilder sb = new StringBuilder();
            foreach (Unit x in u)
            {
                if (sb.Length > 0 && x.Space) sb.Append(' ');
                sb.Append(x.Text);
            }
            return sb.ToString();
        }

        /// <summary>T-SQL allows DELETE t WHERE ...; MariaDB wants DELETE FROM t.</summary>
        private static void AddDeleteFrom(List<Unit> u)
        {
            if (u.Count > 1 && u[0].IsWord("DELETE") && !u[1].IsWord("FROM"))
            {
                Unit from = new Unit();
                from.Text = "FROM";
                from.Space = true;
                u.Insert(1, from);
            }
        }

        /// <summary>SELECT [DISTINCT] TOP n ... becomes SELECT [DISTINCT] ... LIMIT n.</summary>
        private static bool MoveTop(List<Unit> u)
        {
            bool moved = false;
            for (int i = 0; i < u.Count; i++)
            {
                if (!u[i].IsWord("SELECT")) continue;
                int j = i + 1;
                if (j < u.Count && (u[j].IsWord("DISTINCT") || u[j].IsWord("ALL"))) j++;
                if (j + 1 >= u.Count || !u[j].IsWord("TOP")) continue;
                if (j + 2 < u.Count && u[j + 2].IsWord("PERCENT"))
                    throw new NotSupportedException("TOP ... PERCENT is not supported on MariaDB.");
                string count = u[j + 1].Text;
                if (count.StartsWith("(", StringComparison.Ordinal) && count.EndsWith(")", StringComparison.Ordinal))
                    count = count.Substring(1, count.Length - 2).Trim();
                bool space = u[j].Space;
                u.RemoveRange(j, 2);
                if (j < u.Count) u[j].Space = u[j].Space || space;
                int end = j;
                while (end < u.Count && !u[end].IsWord("UNION")) end++;
                Unit limit = new Unit();
                limit.Text = "LIMIT " + count;
                limit.Space = true;
                u.Insert(end, limit);
                moved = true;
            }
            return moved;
        }

        /// <summary>
        /// MariaDB takes a bare * only as the first select item. A later one, as in
        /// "select 1 as row,* from t", becomes the tables of the FROM clause, each with .*.
        /// </summary>
        private static void ExpandStar(List<Unit> u)
        {
            for (int i = 0; i < u.Count; i++)
            {
                if (!u[i].IsWord("SELECT")) continue;
                int from = i + 1;
                while (from < u.Count && !u[from].IsWord("FROM") && !u[from].IsWord("SELECT")) from++;
                if (from >= u.Count || !u[from].IsWord("FROM")) continue;
                for (int s = i + 2; s < from; s++)
                {
                    if (!u[s].IsSymbol("*") || !u[s - 1].IsSymbol(",")) continue;
                    List<string> tables = FromTables(u, from + 1);
                    if (tables.Count == 0) continue;
                    u[s].Text = string.Join(", ", tables.ConvertAll(x => x + ".*").ToArray());
                    u[s].Tok = null;
                }
            }
        }

        private static List<string> FromTables(List<Unit> u, int k)
        {
            List<string> tables = new List<string>();
            bool expectTable = true;
            while (k < u.Count)
            {
                Unit x = u[k];
                if (x.IsWord("WHERE") || x.IsWord("GROUP") || x.IsWord("ORDER") || x.IsWord("HAVING") || x.IsWord("UNION") || x.IsWord("LIMIT"))
                    break;
                if (expectTable)
                {
                    string name = x.Text;
                    k++;
                    while (k + 1 < u.Count && u[k].IsSymbol("."))
                    {
                        name = u[k + 1].Text;
                        k += 2;
                    }
                    if (k < u.Count && u[k].IsWord("AS")) k++;
                    if (k < u.Count && u[k].Tok != null && (u[k].Tok.Kind == TokenKind.Word || u[k].Tok.Kind == TokenKind.QuotedName)
                        && !AliasStops.Contains(u[k].Tok.Value))
                    {
                        name = u[k].Text;
                        k++;
                    }
                    tables.Add(name);
                    expectTable = false;
                    continue;
                }
                if (x.IsSymbol(",") || x.IsWord("JOIN")) expectTable = true;
                k++;
            }
            return tables;
        }

        private static bool StopsOperand(Unit x)
        {
            if (x.Tok == null) return false;
            if (x.Tok.Kind == TokenKind.Symbol)
            {
                string s = x.Tok.Text;
                return s == "," || s == "=" || s == "<" || s == ">" || s == "<=" || s == ">=" || s == "<>"
                    || s == "!=" || s == "!<" || s == "!>" || s == ";";
            }
            return x.Tok.Kind == TokenKind.Word && OperandStops.Contains(x.Tok.Value);
        }

        /// <summary>
        /// a + b + c, where one operand is a string, becomes CONCAT(a, b, c). Returns whether the
        /// range as a whole is one string expression.
        /// </summary>
        private static bool JoinStrings(List<Unit> u)
        {
            // A + becomes CONCAT only when an operand is marked as a string. That means a string
            // literal, a string variable, a listed string function, or an ISNULL, CAST or CONVERT
            // that gives a string. Two string columns joined by + stay as +, which MariaDB reads
            // as numeric addition, while SQL Server concatenates them.
            for (int i = 0; i < u.Count; i++)
            {
                if (!u[i].IsSymbol("+")) continue;
                int a = i - 1;
                while (a >= 0 && !StopsOperand(u[a]) && !u[a].IsSymbol("+")) a--;
                a++;
                if (a == i) continue;
                List<int[]> operands = new List<int[]>();
                int cur = a;
                int k;
                while (true)
                {
                    k = cur;
                    while (k < u.Count && !StopsOperand(u[k]) && !u[k].IsSymbol("+")) k++;
                    operands.Add(new int[] { cur, k });
                    if (k < u.Count && u[k].IsSymbol("+"))
                    {
                        cur = k + 1;
                        continue;
                    }
                    break;
                }
                bool anyString = false;
                bool empty = false;
                foreach (int[] op in operands)
                {
                    if (op[0] == op[1]) empty = true;
                    for (int x = op[0]; x < op[1]; x++)
                        if (u[x].IsString) anyString = true;
                }
                if (!anyString || empty)
                {
                    i = k;
                    continue;
                }
                List<string> parts = new List<string>();
                foreach (int[] op in operands)
                    parts.Add(Join(u.GetRange(op[0], op[1] - op[0])).Trim());
                Unit concat = new Unit();
                concat.Text = "CONCAT(" + string.Join(", ", parts.ToArray()) + ")";
                concat.Space = u[a].Space;
                concat.IsString = true;
                u.RemoveRange(a, k - a);
                u.Insert(a, concat);
                i = a;
            }
            return u.Count == 1 && u[0].IsString;
        }

        /// <summary>The T-SQL functions that MariaDB spells differently.</summary>
        private Unit TranslateCall(string name, List<Token> t, int start, int end)
        {
            string upper = name.ToUpperInvariant();
            if (upper != "GETDATE" && upper != "ISNULL" && upper != "CONVERT" && upper != "CAST" && upper != "DATEADD")
                return null;
            Unit r = new Unit();
            List<int[]> args = TSqlTokenizer.SplitCommas(t, start, end);
            bool s1;
            bool s2;
            bool lim;
            switch (upper)
            {
                case "GETDATE":
                    // NOW() with no precision gives whole seconds, while SQL Server's GETDATE
                    // keeps fractions of a second.
                    r.Text = "NOW()";
                    return r;
                case "ISNULL":
                    if (args.Count != 2) return null;
                    string a = TranslateRange(t, args[0][0], args[0][1], out s1, out lim);
                    string b = TranslateRange(t, args[1][0], args[1][1], out s2, out lim);
                    // SQL Server's ISNULL gives the type of its first argument, so a longer
                    // replacement is cut to fit. MariaDB's IFNULL takes a type that fits both
                    // arguments, so that cut does not happen here.
                    r.Text = "IFNULL(" + a + ", " + b + ")";
                    r.IsString = s1 || s2;
                    return r;
                case "CONVERT":
                    {
                        if (args.Count < 2) return null;
                        int length;
                        string type = MapType(t, args[0][0], args[0][1], out s1, out length);
                        string expr = TranslateRange(t, args[1][0], args[1][1], out s2, out lim);
                        if (args.Count == 3)
                        {
                            string style = t[args[2][0]].Text;
                            // On SQL Server, styles 120 and 20 both give yyyy-mm-dd hh:mi:ss on a
                            // 24-hour clock, which the DATE_FORMAT below writes. SQL Server's many
                            // other styles, and these two with a non-string target type, throw
                            // here.
                            if (!s1 || (style != "120" && style != "20"))
                                throw new NotSupportedException("CONVERT style " + style + " is not supported on MariaDB.");
                            expr = "DATE_FORMAT(" + expr + ", '%Y-%m-%d %H:%i:%s')";
                            r.Text = length > 0 ? "LEFT(" + expr + ", " + length + ")" : expr;
                        }
                        else
                        {
                            r.Text = "CAST(" + expr + " AS " + type + ")";
                        }
                        r.IsString = s1;
                        return r;
                    }
                case "CAST":
                    {
                        int asAt = -1;
                        int depth = 0;
                        for (int i = start; i < end; i++)
                        {
                            if (t[i].IsSymbol("(")) depth++;
                            else if (t[i].IsSymbol(")")) depth--;
                            else if (depth == 0 && t[i].Is("AS")) asAt = i;
                        }
                        if (asAt < 0) return null;
                        int length;
                        string expr = TranslateRange(t, start, asAt, out s2, out lim);
                        string type = MapType(t, asAt + 1, end, out s1, out length);
                        r.Text = "CAST(" + expr + " AS " + type + ")";
                        r.IsString = s1;
                        return r;
                    }
                case "DATEADD":
                    {
                        if (args.Count != 3) return null;
                        string unit = DatePart(t[args[0][0]].Value ?? t[args[0][0]].Text);
                        string n = TranslateRange(t, args[1][0], args[1][1], out s1, out lim);
                        string d = TranslateRange(t, args[2][0], args[2][1], out s2, out lim);
                        r.Text = "TIMESTAMPADD(" + unit + ", " + n + ", " + d + ")";
                        return r;
                    }
            }
            return null;
        }

        private static string DatePart(string part)
        {
            // SQL Server's DATEADD also takes weekday (dw, w), millisecond (ms), microsecond,
            // nanosecond and other parts, all of which throw here.
            switch (part.ToLowerInvariant())
            {
                case "yy": case "yyyy": case "year": return "YEAR";
                case "qq": case "q": case "quarter": return "QUARTER";
                case "mm": case "m": case "month": return "MONTH";
                case "dd": case "d": case "day": case "dy": case "y": case "dayofyear": return "DAY";
                case "wk": case "ww": case "week": return "WEEK";
                case "hh": case "hour": return "HOUR";
                case "mi": case "n": case "minute": return "MINUTE";
                case "ss": case "s": case "second": return "SECOND";
            }
            throw new NotSupportedException("DATEADD part " + part + " is not supported on MariaDB.");
        }

        /// <summary>A T-SQL type name, as in CAST and CONVERT, in MariaDB's CAST words.</summary>
        private static string MapType(List<Token> t, int start, int end, out bool isString, out int length)
        {
            string name = t[start].Value.ToLowerInvariant();
            List<string> args = new List<string>();
            if (start + 1 < end && t[start + 1].IsSymbol("("))
            {
                for (int i = start + 2; i < end && !t[i].IsSymbol(")"); i++)
                    if (!t[i].IsSymbol(",")) args.Add(t[i].Text);
            }
            isString = false;
            length = 0;
            switch (name)
            {
                case "varchar":
                case "nvarchar":
                case "char":
                case "nchar":
                    isString = true;
                    if (args.Count == 0) length = 30;
                    else if (!int.TryParse(args[0], out length)) length = 0;
                    return length > 0 ? "CHAR(" + length + ")" : "CHAR";
                case "decimal":
                case "numeric":
                    return "DECIMAL(" + (args.Count > 0 ? args[0] : "18") + "," + (args.Count > 1 ? args[1] : "0") + ")";
                case "money":
                    return "DECIMAL(19,4)";
                case "int":
                case "bigint":
                case "smallint":
                case "tinyint":
                    // All four types become SIGNED, a 64-bit integer on MariaDB. A value beyond
                    // the int, smallint or tinyint range therefore passes here, where SQL Server
                    // raises an arithmetic overflow error.
                    return "SIGNED";
                case "float":
                case "real":
                    return "DOUBLE";
                case "datetime":
                case "smalldatetime":
                    return "DATETIME";
            }
            throw new NotSupportedException("Type " + name + " in CAST/CONVERT is not supported on MariaDB.");
        }
    }
}
