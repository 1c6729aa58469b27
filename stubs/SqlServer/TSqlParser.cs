// Stands in for the SQL Server client (System.Data.SqlClient) and runs the SQL on MariaDB.
// This file splits a T-SQL batch into its statements: DECLARE, SET @v, SELECT @v=,
// IF/ELSE, BEGIN...END, BEGIN TRY...END TRY BEGIN CATCH...END CATCH, BEGIN TRAN/COMMIT/ROLLBACK,
// EXEC and plain SQL statements.
using System;
using System.Collections.Generic;

namespace SqlServer
{
    internal abstract class TSqlStatement
    {
        public List<Token> T;
    }

    internal sealed class BlockStatement : TSqlStatement
    {
        public List<TSqlStatement> Body = new List<TSqlStatement>();
    }

    internal sealed class TryStatement : TSqlStatement
    {
        public List<TSqlStatement> Body;
        public List<TSqlStatement> Catch;
    }

    internal sealed class IfStatement : TSqlStatement
    {
        public int Start;
        public int End;
        public TSqlStatement Then;
        public TSqlStatement Else;
    }

    internal sealed class DeclareItem
    {
        public string Name;
        public string Type;
        public int Length;
        public int Start = -1;
        public int End = -1;
    }

    internal sealed class DeclareStatement : TSqlStatement
    {
        public List<DeclareItem> Items = new List<DeclareItem>();
    }

    internal sealed class SetStatement : TSqlStatement
    {
        public string Name;
        public int Start;
        public int End;
    }

    internal sealed class AssignSelectStatement : TSqlStatement
    {
        public List<string> Names = new List<string>();
        public List<int[]> Values = new List<int[]>();
        public int RestStart;
        public int RestEnd;
    }

    internal sealed class SqlStatement : TSqlStatement
    {
        public int Start;
        public int End;
    }

    internal sealed class ExecArgument
    {
        public string Name;
        public int Start;
        public int End;
        public bool Output;
    }

    internal sealed class ExecStatement : TSqlStatement
    {
        public string Name;
        public List<ExecArgument> Args = new List<ExecArgument>();
    }

    internal sealed class ExecTextStatement : TSqlStatement
    {
        public int Start;
        public int End;
    }

    internal sealed class TranStatement : TSqlStatement
    {
        public string Kind;
    }

    internal sealed class EmptyStatement : TSqlStatement
    {
    }

    internal sealed class TSqlParser
    {
        private static readonly HashSet<string> StatementWords = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "SELECT", "INSERT", "UPDATE", "DELETE", "SET", "DECLARE", "IF", "ELSE", "BEGIN", "END", "EXEC",
            "EXECUTE", "COMMIT", "ROLLBACK", "USE", "WHILE", "RETURN", "PRINT", "TRUNCATE", "CREATE", "DROP", "ALTER"
        };

        // SET options that change nothing on MariaDB.
        private static readonly HashSet<string> IgnoredOptions = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "NOCOUNT", "IDENTITY_INSERT"
        };

        private readonly List<Token> t;
        private readonly int n;
        private int p;

        private TSqlParser(List<Token> tokens)
        {
            t = tokens;
            n = tokens.Count;
        }

        public static List<TSqlStatement> Parse(List<Token> tokens)
        {
            TSqlParser parser = new TSqlParser(tokens);
            List<TSqlStatement> list = new List<TSqlStatement>();
            bool first = true;
            while (true)
            {
                parser.SkipSemicolons();
                if (parser.p >= parser.n) break;
                list.Add(parser.Statement(first));
                first = false;
            }
            return list;
        }

        /// <summary>The name part of a procedure or database name token.</summary>
        public static string NamePart(Token k)
        {
            return k.Kind == TokenKind.QuotedName || k.Kind == TokenKind.Word ? k.Value : k.Text;
        }

        private void SkipSemicolons()
        {
            while (p < n && t[p].IsSymbol(";")) p++;
        }

        private T With<T>(T s) where T : TSqlStatement
        {
            s.T = t;
            return s;
        }

        private TSqlStatement Statement(bool first)
        {
            SkipSemicolons();
            if (p >= n) throw new FormatException("Incorrect syntax near the end of the batch.");
            Token k = t[p];
            if (k.Kind == TokenKind.Word)
            {
                switch (k.Value.ToUpperInvariant())
                {
                    case "BEGIN":
                        return Begin();
                    case "IF":
                        return If();
                    case "DECLARE":
                        return Declare();
                    case "SET":
                        return Set();
                    case "SELECT":
                        return Select();
                    case "EXEC":
                    case "EXECUTE":
                        p++;
                        return Exec();
                    case "COMMIT":
                    case "ROLLBACK":
                        p++;
                        if (p < n && (t[p].Is("TRAN") || t[p].Is("TRANSACTION") || t[p].Is("WORK"))) p++;
                        // Any name after COMMIT or ROLLBACK is skipped, so ROLLBACK TRAN with a
                        // savepoint name rolls back the whole transaction, where SQL Server rolls
                        // back only to that savepoint.
                        SkipName();
                        return With(new TranStatement { Kind = k.Value.ToUpperInvariant() });
                    case "USE":
                        {
                            int s = p;
                            p += 2;
                            // USE master gives an empty statement and the connection stays on its
                            // database, whereas SQL Server switches to master.
                            if (string.Equals(NamePart(t[s + 1]), "master", StringComparison.OrdinalIgnoreCase))
                                return With(new EmptyStatement());
                            return With(new SqlStatement { Start = s, End = p });
                        }
                    case "INSERT":
                    case "UPDATE":
                    case "DELETE":
                    case "TRUNCATE":
                    case "CREATE":
                    case "DROP":
                    case "ALTER":
                        {
                            int s = p;
                            p = ScanEnd(p + 1, k.Value);
                            return With(new SqlStatement { Start = s, End = p });
                        }
                }
                if (first && !StatementWords.Contains(k.Value))
                    return Exec();
            }
            // WHILE, RETURN and PRINT are listed as statement words but have no case above, so
            // they throw here, where SQL Server runs them.
            throw new NotSupportedException("T-SQL statement not supported on MariaDB near '" + k.Text + "'.");
        }

        private void SkipName()
        {
            if (p < n && (t[p].Kind == TokenKind.Word && !StatementWords.Contains(t[p].Value)))
                p++;
        }

        private TSqlStatement Begin()
        {
            p++;
            if (p < n && (t[p].Is("TRAN") || t[p].Is("TRANSACTION")))
            {
                p++;
                SkipName();
                return With(new TranStatement { Kind = "BEGIN" });
            }
            if (p < n && t[p].Is("TRY"))
            {
                p++;
                TryStatement s = With(new TryStatement());
                s.Body = Block("TRY");
                SkipSemicolons();
                if (!(p + 1 < n && t[p].Is("BEGIN") && t[p + 1].Is("CATCH"))) throw new FormatException("END TRY without BEGIN CATCH.");
                p += 2;
                s.Catch = Block("CATCH");
                return s;
            }
            BlockStatement block = With(new BlockStatement());
            block.Body = Block(null);
            return block;
        }

        /// <summary>The statements up to END, or up to END TRY / END CATCH when word is given.</summary>
        private List<TSqlStatement> Block(string word)
        {
            string end = word == null ? "END" : "END " + word;
            int endLength = word == null ? 1 : 2;
            List<TSqlStatement> body = new List<TSqlStatement>();
            while (true)
            {
                SkipSemicolons();
                if (p + endLength > n) throw new FormatException("BEGIN without " + end + ".");
                if (t[p].Is("END") && (word == null || t[p + 1].Is(word)))
                {
                    p += endLength;
                    return body;
                }
                body.Add(Statement(false));
            }
        }

        private TSqlStatement If()
        {
            IfStatement s = With(new IfStatement());
            p++;
            s.Start = p;
            p = ScanEnd(p, null);
            s.End = p;
            s.Then = Statement(false);
            int save = p;
            SkipSemicolons();
            if (p < n && t[p].Is("ELSE"))
            {
                p++;
                s.Else = Statement(false);
            }
            else
            {
                p = save;
            }
            return s;
        }

        private TSqlStatement Declare()
        {
            DeclareStatement s = With(new DeclareStatement());
            int start = p;
            p = ScanEnd(p + 1, "DECLARE");
            foreach (int[] part in TSqlTokenizer.SplitCommas(t, start + 1, p))
            {
                int j = part[0];
                if (t[j].Kind != TokenKind.Variable) throw new NotSupportedException("DECLARE near '" + t[j].Text + "' is not supported on MariaDB.");
                DeclareItem item = new DeclareItem();
                item.Name = t[j].Value;
                j++;
                if (j < part[1] && t[j].Is("AS")) j++;
                item.Type = t[j].Value;
                j++;
                // A string type declared without a length keeps Length 0 and is never cut, where
                // SQL Server's DECLARE @v varchar holds one character.
                if (j < part[1] && t[j].IsSymbol("("))
                {
                    int close = TSqlTokenizer.MatchParen(t, j, part[1]);
                    int length;
                    // Only string types keep a length; the precision and scale of decimal(10,2)
                    // are read past, so assigned values are not rounded to that scale as SQL
                    // Server rounds them.
                    if (int.TryParse(t[j + 1].Text, out length) && (TSqlVariable.TypeOf(item.Type) == TSqlType.String))
                        item.Length = length;
                    j = close + 1;
                }
                if (j < part[1] && t[j].IsSymbol("="))
                {
                    item.Start = j + 1;
                    item.End = part[1];
                }
                s.Items.Add(item);
            }
            return s;
        }

        private TSqlStatement Set()
        {
            int start = p;
            p = ScanEnd(p + 1, "SET");
            if (start + 2 < p && t[start + 1].Kind == TokenKind.Variable && t[start + 2].IsSymbol("="))
                return With(new SetStatement { Name = t[start + 1].Value, Start = start + 3, End = p });
            if (start + 1 < p && IgnoredOptions.Contains(t[start + 1].Value ?? ""))
                return With(new EmptyStatement());
            return With(new SqlStatement { Start = start, End = p });
        }

        private TSqlStatement Select()
        {
            int start = p;
            p = ScanEnd(p + 1, "SELECT");
            if (!(start + 2 < p && t[start + 1].Kind == TokenKind.Variable && t[start + 2].IsSymbol("=")))
                return With(new SqlStatement { Start = start, End = p });

            AssignSelectStatement s = With(new AssignSelectStatement());
            int from = p;
            int depth = 0;
            for (int i = start + 1; i < p; i++)
            {
                if (t[i].IsSymbol("(")) depth++;
                else if (t[i].IsSymbol(")")) depth--;
                else if (depth == 0 && t[i].Is("FROM"))
                {
                    from = i;
                    break;
                }
            }
            foreach (int[] part in TSqlTokenizer.SplitCommas(t, start + 1, from))
            {
                if (t[part[0]].Kind != TokenKind.Variable || !t[part[0] + 1].IsSymbol("="))
                    throw new FormatException("A SELECT that assigns a variable must assign every item.");
                s.Names.Add(t[part[0]].Value);
                s.Values.Add(new int[] { part[0] + 2, part[1] });
            }
            s.RestStart = from;
            s.RestEnd = p;
            return s;
        }

        private TSqlStatement Exec()
        {
            if (p < n && t[p].IsSymbol("("))
            {
                int close = TSqlTokenizer.MatchParen(t, p, n);
                ExecTextStatement text = With(new ExecTextStatement { Start = p + 1, End = close });
                p = close + 1;
                return text;
            }
            ExecStatement s = With(new ExecStatement());
            s.Name = NamePart(t[p]);
            p++;
            // Only the last part of a dotted name is kept, so the database and schema in
            // db.dbo.Proc are dropped, while SQL Server uses them to find the procedure.
            while (p < n && t[p].IsSymbol("."))
            {
                p++;
                if (p < n && !t[p].IsSymbol("."))
                {
                    s.Name = NamePart(t[p]);
                    p++;
                }
            }
            int start = p;
            p = ScanEnd(p, "EXEC");
            foreach (int[] part in TSqlTokenizer.SplitCommas(t, start, p))
            {
                if (part[0] == part[1]) continue;
                ExecArgument a = new ExecArgument();
                a.Start = part[0];
                a.End = part[1];
                if (t[a.Start].Kind == TokenKind.Variable && a.Start + 1 < a.End && t[a.Start + 1].IsSymbol("="))
                {
                    a.Name = t[a.Start].Value;
                    a.Start += 2;
                }
                if (a.End - 1 > a.Start && (t[a.End - 1].Is("OUTPUT") || t[a.End - 1].Is("OUT")))
                {
                    a.Output = true;
                    a.End--;
                }
                s.Args.Add(a);
            }
            return s;
        }

        /// <summary>
        /// Where the statement (or IF condition) that goes on at i ends: at a ";" or at the
        /// word that starts the next statement, outside parentheses and CASE...END.
        /// </summary>
        private int ScanEnd(int i, string kind)
        {
            bool isUpdate = string.Equals(kind, "UPDATE", StringComparison.OrdinalIgnoreCase);
            bool isInsert = string.Equals(kind, "INSERT", StringComparison.OrdinalIgnoreCase);
            bool sawSet = false;
            bool sawValues = false;
            bool sawSelect = false;
            int depth = 0;
            int caseDepth = 0;
            for (; i < n; i++)
            {
                Token k = t[i];
                if (k.IsSymbol("("))
                {
                    depth++;
                    continue;
                }
                if (k.IsSymbol(")"))
                {
                    depth--;
                    continue;
                }
                if (depth > 0) continue;
                if (k.IsSymbol(";")) break;
                if (k.Kind != TokenKind.Word) continue;
                if (k.Is("CASE"))
                {
                    caseDepth++;
                    continue;
                }
                if (k.Is("END") && caseDepth > 0)
                {
                    caseDepth--;
                    continue;
                }
                if (caseDepth > 0) continue;
                if (k.Is("VALUES"))
                {
                    sawValues = true;
                    continue;
                }
                if (!StatementWords.Contains(k.Value)) continue;
                if (k.Is("SELECT"))
                {
                    Token prev = t[i - 1];
                    if (prev.Is("UNION") || prev.Is("ALL") || prev.Is("EXCEPT") || prev.Is("INTERSECT")) continue;
                    if (isInsert && !sawValues && !sawSelect)
                    {
                        sawSelect = true;
                        continue;
                    }
                }
                if (k.Is("SET") && isUpdate && !sawSet)
                {
                    sawSet = true;
                    continue;
                }
                break;
            }
            return i;
        }
    }
}
