// Stands in for the SQL Server client (System.Data.SqlClient) and runs the SQL on MariaDB.
// This file splits T-SQL text into tokens: strings, [names], @variables, words and symbols.
using System;
using System.Collections.Generic;
using System.Text;

namespace SqlServer
{
    internal enum TokenKind
    {
        Word,
        QuotedName,
        String,
        Variable,
        SystemVariable,
        Number,
        Symbol
    }

    internal sealed class Token
    {
        public TokenKind Kind;
        /// <summary>The text as written.</summary>
        public string Text;
        /// <summary>String contents, name without quotes, or variable name without @.</summary>
        public string Value;
        /// <summary>Whitespace or a comment stands before this token.</summary>
        public bool SpaceBefore;

        public bool Is(string word)
        {
            return Kind == TokenKind.Word && string.Equals(Value, word, StringComparison.OrdinalIgnoreCase);
        }

        public bool IsSymbol(string symbol)
        {
            return Kind == TokenKind.Symbol && Text == symbol;
        }

        public override string ToString()
        {
            return Text;
        }
    }

    internal static class TSqlTokenizer
    {
        /// <summary>
        /// Reads T-SQL text into tokens. Comments and whitespace are dropped and only mark the
        /// next token's SpaceBefore. Strings follow T-SQL: '' is a quote, a backslash is itself.
        /// </summary>
        public static List<Token> Tokenize(string sql)
        {
            List<Token> list = new List<Token>();
            int i = 0;
            int n = sql.Length;
            bool space = false;
            while (i < n)
            {
                char c = sql[i];
                if (char.IsWhiteSpace(c))
                {
                    space = true;
                    i++;
                    continue;
                }
                if (c == '-' && i + 1 < n && sql[i + 1] == '-')
                {
                    while (i < n && sql[i] != '\n') i++;
                    space = true;
                    continue;
                }
                if (c == '/' && i + 1 < n && sql[i + 1] == '*')
                {
                    int end = sql.IndexOf("*/", i + 2, StringComparison.Ordinal);
                    i = end < 0 ? n : end + 2;
                    space = true;
                    continue;
                }

                Token t = new Token();
                t.SpaceBefore = space;
                space = false;
                int start = i;
                if ((c == 'N' || c == 'n') && i + 1 < n && sql[i + 1] == '\'')
                {
                    t.Kind = TokenKind.String;
                    t.Value = ReadQuoted(sql, ref i, i + 1, '\'');
                }
                else if (c == '\'')
                {
                    t.Kind = TokenKind.String;
                    t.Value = ReadQuoted(sql, ref i, i, '\'');
                }
                else if (c == '[')
                {
                    t.Kind = TokenKind.QuotedName;
                    t.Value = ReadQuoted(sql, ref i, i, ']');
                }
                else if (c == '"' || c == '`')
                {
                    // Double quotes always make a name here. SQL Server reads them as a string
                    // when QUOTED_IDENTIFIER is OFF.
                    t.Kind = TokenKind.QuotedName;
                    t.Value = ReadQuoted(sql, ref i, i, c);
                }
                else if (c == '@')
                {
                    bool system = i + 1 < n && sql[i + 1] == '@';
                    i += system ? 2 : 1;
                    int nameStart = i;
                    while (i < n && IsNameChar(sql[i])) i++;
                    t.Kind = system ? TokenKind.SystemVariable : TokenKind.Variable;
                    t.Value = sql.Substring(nameStart, i - nameStart);
                }
                else if (char.IsDigit(c) || (c == '.' && i + 1 < n && char.IsDigit(sql[i + 1])))
                {
                    if (c == '0' && i + 1 < n && (sql[i + 1] == 'x' || sql[i + 1] == 'X'))
                    {
                        i += 2;
                        while (i < n && Uri.IsHexDigit(sql[i])) i++;
                    }
                    else
                    {
                        while (i < n && (char.IsDigit(sql[i]) || sql[i] == '.')) i++;
                        if (i < n && (sql[i] == 'e' || sql[i] == 'E') && i + 1 < n
                            && (char.IsDigit(sql[i + 1]) || ((sql[i + 1] == '-' || sql[i + 1] == '+') && i + 2 < n && char.IsDigit(sql[i + 2]))))
                        {
                            i += 2;
                            while (i < n && char.IsDigit(sql[i])) i++;
                        }
                    }
                    t.Kind = TokenKind.Number;
                    t.Value = sql.Substring(start, i - start);
                }
                else if (char.IsLetter(c) || c == '_' || c == '#')
                {
                    while (i < n && IsNameChar(sql[i])) i++;
                    t.Kind = TokenKind.Word;
                    t.Value = sql.Substring(start, i - start);
                    // T-SQL reads "1and" as 1 AND; MariaDB would read one name.
                    if (list.Count > 0 && list[list.Count - 1].Kind == TokenKind.Number) t.SpaceBefore = true;
                }
                else
                {
                    t.Kind = TokenKind.Symbol;
                    string two = i + 1 < n ? sql.Substring(i, 2) : null;
                    if (two == "<=" || two == ">=" || two == "<>" || two == "!=" || two == "!<" || two == "!>")
                        i += 2;
                    else
                        i += 1;
                    t.Value = sql.Substring(start, i - start);
                }
                t.Text = sql.Substring(start, i - start);
                list.Add(t);
            }
            return list;
        }

        private static bool IsNameChar(char c)
        {
            return char.IsLetterOrDigit(c) || c == '_' || c == '#' || c == '$' || c == '@';
        }

        /// <summary>Reads a quoted run starting at the quote at open; a doubled closing quote stands for itself.</summary>
        private static string ReadQuoted(string sql, ref int i, int open, char close)
        {
            StringBuilder sb = new StringBuilder();
            int j = open + 1;
            while (j < sql.Length)
            {
                if (sql[j] == close)
                {
                    if (j + 1 < sql.Length && sql[j + 1] == close)
                    {
                        sb.Append(close);
                        j += 2;
                        continue;
                    }
                    j++;
                    i = j;
                    return sb.ToString();
                }
                sb.Append(sql[j]);
                j++;
            }
            throw new FormatException("Unclosed quotation mark in SQL text.");
        }

        /// <summary>Index of the ")" that closes the "(" at open.</summary>
        public static int MatchParen(List<Token> t, int open, int end)
        {
            int depth = 0;
            for (int i = open; i < end; i++)
            {
                if (t[i].IsSymbol("(")) depth++;
                else if (t[i].IsSymbol(")"))
                {
                    depth--;
                    if (depth == 0) return i;
                }
            }
            throw new FormatException("Unbalanced parentheses in SQL text.");
        }

        /// <summary>Splits t[start..end) at the commas outside parentheses.</summary>
        public static List<int[]> SplitCommas(List<Token> t, int start, int end)
        {
            List<int[]> parts = new List<int[]>();
            int depth = 0;
            int from = start;
            for (int i = start; i < end; i++)
            {
                if (t[i].IsSymbol("(")) depth++;
                else if (t[i].IsSymbol(")")) depth--;
                else if (depth == 0 && t[i].IsSymbol(","))
                {
                    parts.Add(new int[] { from, i });
                    from = i + 1;
                }
            }
            if (end > start) parts.Add(new int[] { from, end });
            return parts;
        }
    }
}
