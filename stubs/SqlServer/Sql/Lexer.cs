// Stand-in for Microsoft SQL Server (stubs/SqlServer): the T-SQL tokenizer.
using System;
using System.Collections.Generic;
using System.Text;

namespace SqlServerStandIn.Sql
{
    public enum TokKind { Ident, QIdent, Var, SysVar, Str, NStr, Num, Bin, Op, Eof }

    public sealed class Token
    {
        public TokKind Kind;
        public string Text;   // identifier without brackets, string without quotes, operator text
        public int Pos;
        public override string ToString() => Kind + ":" + Text;
        public bool Is(string word) => Kind == TokKind.Ident && string.Equals(Text, word, StringComparison.OrdinalIgnoreCase);
        public bool IsOp(string op) => Kind == TokKind.Op && Text == op;
        public bool IsName => Kind == TokKind.Ident || Kind == TokKind.QIdent;
    }

    public static class Lexer
    {
        public static List<Token> Tokenize(string sql)
        {
            var list = new List<Token>();
            int i = 0, n = sql.Length;
            while (i < n)
            {
                char c = sql[i];
                if (char.IsWhiteSpace(c)) { i++; continue; }
                if (c == '-' && i + 1 < n && sql[i + 1] == '-') { while (i < n && sql[i] != '\n') i++; continue; }
                if (c == '/' && i + 1 < n && sql[i + 1] == '*')
                {
                    int depth = 0;
                    while (i < n)
                    {
                        if (sql[i] == '/' && i + 1 < n && sql[i + 1] == '*') { depth++; i += 2; }
                        else if (sql[i] == '*' && i + 1 < n && sql[i + 1] == '/') { depth--; i += 2; if (depth == 0) break; }
                        else i++;
                    }
                    continue;
                }
                int start = i;
                if ((c == 'N' || c == 'n') && i + 1 < n && sql[i + 1] == '\'')
                {
                    i++;
                    list.Add(new Token { Kind = TokKind.NStr, Text = ReadQuoted(sql, ref i, '\'', '\''), Pos = start });
                    continue;
                }
                if (c == '\'') { list.Add(new Token { Kind = TokKind.Str, Text = ReadQuoted(sql, ref i, '\'', '\''), Pos = start }); continue; }
                if (c == '[') { list.Add(new Token { Kind = TokKind.QIdent, Text = ReadQuoted(sql, ref i, '[', ']'), Pos = start }); continue; }
                // Double-quoted text is always read as an identifier here, but SQL Server reads it
                // as a string literal while QUOTED_IDENTIFIER is OFF, and this lexer never checks
                // that setting.
                if (c == '"') { list.Add(new Token { Kind = TokKind.QIdent, Text = ReadQuoted(sql, ref i, '"', '"'), Pos = start }); continue; }
                if (c == '0' && i + 1 < n && (sql[i + 1] == 'x' || sql[i + 1] == 'X'))
                {
                    i += 2;
                    while (i < n && Uri.IsHexDigit(sql[i])) i++;
                    list.Add(new Token { Kind = TokKind.Bin, Text = sql.Substring(start + 2, i - start - 2), Pos = start });
                    continue;
                }
                if (char.IsDigit(c) || (c == '.' && i + 1 < n && char.IsDigit(sql[i + 1])))
                {
                    while (i < n && (char.IsDigit(sql[i]) || sql[i] == '.')) i++;
                    if (i < n && (sql[i] == 'e' || sql[i] == 'E') && i + 1 < n && (char.IsDigit(sql[i + 1]) || ((sql[i + 1] == '-' || sql[i + 1] == '+') && i + 2 < n && char.IsDigit(sql[i + 2]))))
                    {
                        i += 2;
                        while (i < n && char.IsDigit(sql[i])) i++;
                    }
                    list.Add(new Token { Kind = TokKind.Num, Text = sql.Substring(start, i - start), Pos = start });
                    continue;
                }
                if (c == '@')
                {
                    bool sys = i + 1 < n && sql[i + 1] == '@';
                    i += sys ? 2 : 1;
                    while (i < n && IsIdentChar(sql[i])) i++;
                    list.Add(new Token { Kind = sys ? TokKind.SysVar : TokKind.Var, Text = sql.Substring(start, i - start), Pos = start });
                    continue;
                }
                // A leading $ always starts an identifier here, so SQL Server's money constants
                // such as $12.50 are split into a name and a number instead of read as one value.
                if (char.IsLetter(c) || c == '_' || c == '#' || c == '$')
                {
                    while (i < n && IsIdentChar(sql[i])) i++;
                    list.Add(new Token { Kind = TokKind.Ident, Text = sql.Substring(start, i - start), Pos = start });
                    continue;
                }
                string two = i + 1 < n ? sql.Substring(i, 2) : null;
                if (two == "<>" || two == "!=" || two == "<=" || two == ">=" || two == "!<" || two == "!>" || two == "+=" || two == "-=" || two == "*=" || two == "/=" || two == "::")
                {
                    list.Add(new Token { Kind = TokKind.Op, Text = two, Pos = start });
                    i += 2;
                    continue;
                }
                list.Add(new Token { Kind = TokKind.Op, Text = c.ToString(), Pos = start });
                i++;
            }
            list.Add(new Token { Kind = TokKind.Eof, Text = "", Pos = n });
            return list;
        }

        static bool IsIdentChar(char c) => char.IsLetterOrDigit(c) || c == '_' || c == '#' || c == '$' || c == '@';

        static string ReadQuoted(string sql, ref int i, char open, char close)
        {
            var sb = new StringBuilder();
            i++; // opening
            while (true)
            {
                if (i >= sql.Length) throw new SqlError(105, 15, $"Unclosed quotation mark after the character string '{sb}'.");
                char c = sql[i];
                if (c == close)
                {
                    if (i + 1 < sql.Length && sql[i + 1] == close) { sb.Append(close); i += 2; continue; }
                    i++;
                    return sb.ToString();
                }
                sb.Append(c);
                i++;
            }
        }
    }

    /// <summary>An error answered to the client as an ERROR token (number, class, state, message).</summary>
    public class SqlError : Exception
    {
        public int Number;
        public byte Class;
        public byte State = 1;
        public bool AbortsBatch = true;
        public int LineNumber = 1;
        public SqlError(int number, byte cls, string message, byte state = 1) : base(message) { Number = number; Class = cls; State = state; }
    }
}
