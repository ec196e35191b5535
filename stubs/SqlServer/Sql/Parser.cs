// Stand-in for Microsoft SQL Server (stubs/SqlServer): a parser for the T-SQL subset it carries out.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace SqlServerStandIn.Sql
{
    public sealed class Parser
    {
        readonly List<Token> _t;
        readonly string _sql;
        int _i;

        static readonly HashSet<string> Reserved = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "FROM","WHERE","GROUP","ORDER","HAVING","UNION","EXCEPT","INTERSECT","INTO","ON","JOIN","INNER","LEFT","RIGHT","FULL","CROSS","OUTER",
            "WITH","AND","OR","NOT","SELECT","INSERT","UPDATE","DELETE","SET","DECLARE","IF","ELSE","BEGIN","END","EXEC","EXECUTE","RETURN","WHILE",
            "PRINT","RAISERROR","THROW","USE","CREATE","ALTER","DROP","TRUNCATE","GO","OPTION","OFFSET","FETCH","FOR","VALUES","OUTPUT","WHEN","THEN",
            "CASE","AS","BY","ASC","DESC","COLLATE","IS","IN","LIKE","BETWEEN","EXISTS","NULL","TOP","DISTINCT","ALL","APPLY","COMMIT","ROLLBACK",
            "SAVE","BACKUP","RESTORE","MERGE","WAITFOR","GOTO","BREAK","CONTINUE","DEFAULT","PIVOT","UNPIVOT","ESCAPE","PRIMARY","FOREIGN",
            "REFERENCES","CONSTRAINT","CHECK","UNIQUE","ADD","GRANT","DENY","REVOKE","DBCC","CLOSE","OPEN","DEALLOCATE","TRAN","TRANSACTION","REVERT"
        };

        public Parser(string sql) { _sql = sql; _t = Lexer.Tokenize(sql); }

        #region Token helpers
        Token Peek(int k = 0) => _t[Math.Min(_i + k, _t.Count - 1)];
        Token Next() => _t[_i < _t.Count - 1 ? _i++ : _i];
        bool AtEnd => Peek().Kind == TokKind.Eof;
        bool Is(string w, int k = 0) => Peek(k).Is(w);
        bool IsOp(string o, int k = 0) => Peek(k).IsOp(o);
        bool Accept(string w) { if (Is(w)) { _i++; return true; } return false; }
        bool AcceptOp(string o) { if (IsOp(o)) { _i++; return true; } return false; }
        void Expect(string w) { if (!Accept(w)) throw Syntax(); }
        void ExpectOp(string o) { if (!AcceptOp(o)) throw Syntax(); }
        public int LineOf(int pos) { int l = 1; for (int k = 0; k < pos && k < _sql.Length; k++) if (_sql[k] == '\n') l++; return l; }
        SqlError Syntax()
        {
            var t = Peek();
            var e = new SqlError(102, 15, t.Kind == TokKind.Eof ? "Incorrect syntax near the end of the statement." : $"Incorrect syntax near '{t.Text}'.");
            e.LineNumber = LineOf(t.Pos);
            return e;
        }
        string Name()
        {
            var t = Peek();
            if (t.Kind == TokKind.QIdent || (t.Kind == TokKind.Ident)) { _i++; return t.Text; }
            throw Syntax();
        }
        List<string> MultiName()
        {
            var parts = new List<string> { Name() };
            while (IsOp("."))
            {
                _i++;
                if (IsOp(".")) { parts.Add("dbo"); continue; }
                parts.Add(Name());
            }
            return parts;
        }
        string TextBetween(int fromTok, int toTok)
        {
            int a = _t[fromTok].Pos, b = toTok < _t.Count ? _t[toTok].Pos : _sql.Length;
            return _sql.Substring(a, b - a).Trim();
        }
        #endregion

        #region Batch and statements
        public List<Stmt> ParseBatch()
        {
            var list = new List<Stmt>();
            bool first = true;
            while (!AtEnd)
            {
                if (AcceptOp(";")) continue;
                if (Is("GO")) { _i++; continue; }
                var s = ParseStatement(first);
                first = false;
                if (s != null) list.Add(s);
            }
            return list;
        }

        Stmt ParseStatement(bool firstInBatch = false)
        {
            var t = Peek();
            int line = LineOf(t.Pos);
            Stmt s = ParseStatementInner(firstInBatch);
            if (s != null) s.Line = line;
            AcceptOp(";");
            return s;
        }

        Stmt ParseStatementInner(bool firstInBatch)
        {
            var t = Peek();
            if (t.IsOp("(")) return new SelectStmt { Q = ParseQuery() };
            if (t.Kind != TokKind.Ident) throw Syntax();
            switch (t.Text.ToUpperInvariant())
            {
                case "SELECT": case "WITH": return new SelectStmt { Q = ParseQuery() };
                case "INSERT": return ParseInsert();
                case "UPDATE": return ParseUpdate();
                case "DELETE": return ParseDelete();
                case "DECLARE": return ParseDeclare();
                case "SET": return ParseSet();
                case "IF":
                    {
                        _i++;
                        var st = new IfStmt { Cond = ParseExpr() };
                        st.Then = ParseStatement();
                        while (AcceptOp(";")) { }
                        if (Accept("ELSE")) st.Else = ParseStatement();
                        return st;
                    }
                case "WHILE":
                    {
                        _i++;
                        var st = new WhileStmt { Cond = ParseExpr() };
                        st.Body = ParseStatement();
                        return st;
                    }
                case "BEGIN":
                    {
                        if (Is("TRAN", 1) || Is("TRANSACTION", 1))
                        {
                            _i += 2;
                            var ts = new TranStmt { Kind = "BEGIN" };
                            if (Peek().IsName && !Reserved.Contains(Peek().Text) || Peek().Kind == TokKind.Var) ts.Name = Next().Text;
                            return ts;
                        }
                        // BEGIN DISTRIBUTED TRANSACTION is taken as a plain local BEGIN TRAN here.
                        // SQL Server starts a distributed transaction for it and also accepts an
                        // optional transaction name, which this branch skips over.
                        if (Is("DISTRIBUTED", 1)) { _i += 3; return new TranStmt { Kind = "BEGIN" }; }
                        if (Is("TRY", 1))
                        {
                            _i += 2;
                            var tr = new TryStmt { Try = new BlockStmt(), Catch = new BlockStmt() };
                            while (!(Is("END") && Is("TRY", 1))) { if (AtEnd) throw Syntax(); if (AcceptOp(";")) continue; tr.Try.Body.Add(ParseStatement()); }
                            _i += 2; AcceptOp(";");
                            if (!(Is("BEGIN") && Is("CATCH", 1))) throw Syntax();
                            _i += 2;
                            while (!(Is("END") && Is("CATCH", 1))) { if (AtEnd) throw Syntax(); if (AcceptOp(";")) continue; tr.Catch.Body.Add(ParseStatement()); }
                            _i += 2;
                            return tr;
                        }
                        _i++;
                        var b = new BlockStmt();
                        while (!Is("END")) { if (AtEnd) throw Syntax(); if (AcceptOp(";")) continue; b.Body.Add(ParseStatement()); }
                        _i++;
                        return b;
                    }
                case "COMMIT": case "ROLLBACK":
                    {
                        _i++;
                        var ts = new TranStmt { Kind = t.Text.ToUpperInvariant() };
                        if (Accept("TRAN") || Accept("TRANSACTION") || Accept("WORK")) { }
                        if ((Peek().IsName && !Reserved.Contains(Peek().Text)) || Peek().Kind == TokKind.Var) ts.Name = Next().Text;
                        return ts;
                    }
                case "SAVE":
                    {
                        _i++;
                        if (!(Accept("TRAN") || Accept("TRANSACTION"))) throw Syntax();
                        return new TranStmt { Kind = "SAVE", Name = Next().Text };
                    }
                case "BREAK": _i++; return new BreakStmt();
                case "CONTINUE": _i++; return new ContinueStmt();
                case "RETURN":
                    {
                        _i++;
                        var r = new ReturnStmt();
                        if (!AtEnd && !IsOp(";") && !IsStatementStart()) r.Value = ParseExpr();
                        return r;
                    }
                case "RAISERROR":
                    {
                        _i++;
                        var r = new RaiserrorStmt();
                        ExpectOp("(");
                        r.Args.Add(ParseExpr());
                        while (AcceptOp(",")) r.Args.Add(ParseExpr());
                        ExpectOp(")");
                        if (Accept("WITH")) { do r.With.Add(Name().ToUpperInvariant()); while (AcceptOp(",")); }
                        return r;
                    }
                case "THROW":
                    {
                        _i++;
                        var th = new ThrowStmt();
                        if (!AtEnd && !IsOp(";") && !IsStatementStart())
                        {
                            th.Num = ParseExpr(); ExpectOp(","); th.Msg = ParseExpr(); ExpectOp(","); th.State = ParseExpr();
                        }
                        return th;
                    }
                case "PRINT": _i++; return new PrintStmt { E = ParseExpr() };
                case "EXEC": case "EXECUTE":
                    // EXECUTE AS USER/LOGIN = '...' and REVERT: the server checks no users (README), so they change nothing
                    if (Is("AS", 1)) { SkipToStatementEnd(); return new NoopStmt { What = "EXECUTE AS" }; }
                    _i++; return ParseExec();
                case "REVERT": SkipToStatementEnd(); return new NoopStmt { What = "REVERT" };
                case "USE": _i++; return new UseStmt { Db = Name() };
                case "CREATE": return ParseCreate();
                case "ALTER": return ParseAlter();
                case "DROP": return ParseDrop();
                case "TRUNCATE": _i++; Expect("TABLE"); return new TruncateStmt { Table = MultiName() };
                case "BACKUP":
                    {
                        _i++;
                        // Only BACKUP DATABASE is accepted here. SQL Server also supports BACKUP
                        // LOG, and this branch rejects it with error 3013.
                        if (!Accept("DATABASE")) throw new SqlError(3013, 16, "BACKUP LOG is not supported by this server.");
                        var b = new BackupStmt { Db = Name() };
                        Expect("TO"); Expect("DISK"); ExpectOp("=");
                        b.Disk = ParseExpr();
                        // Backup options after WITH, such as INIT or COMPRESSION, are read past
                        // and dropped here, so none of them take effect as they would in SQL
                        // Server.
                        if (Accept("WITH")) SkipOptionList();
                        return b;
                    }
                case "RESTORE":
                    {
                        _i++;
                        Expect("DATABASE");
                        var r = new RestoreStmt { Db = Name() };
                        Expect("FROM"); Expect("DISK"); ExpectOp("=");
                        r.Disk = ParseExpr();
                        // Of the RESTORE options, only REPLACE is kept. SQL Server also acts on
                        // others, such as MOVE and NORECOVERY, and this loop drops them.
                        if (Accept("WITH"))
                        {
                            int depth = 0;
                            while (!AtEnd && !(depth == 0 && (IsOp(";") || IsStatementStart())))
                            {
                                if (IsOp("(")) depth++; else if (IsOp(")")) depth--;
                                if (Is("REPLACE")) r.Replace = true;
                                _i++;
                            }
                        }
                        return r;
                    }
                case "GRANT": case "DENY": case "REVOKE":
                    // GRANT, DENY and REVOKE change no permissions here. SQL Server records and
                    // enforces each of them.
                    SkipToStatementEnd(); return new NoopStmt { What = t.Text.ToUpperInvariant() };
                case "DBCC":
                    {
                        _i++;
                        var d = new DbccStmt { Command = Name().ToUpperInvariant() };
                        if (AcceptOp("("))
                        {
                            if (!IsOp(")")) { do d.Args.Add(ParseExpr()); while (AcceptOp(",")); }
                            ExpectOp(")");
                        }
                        if (Accept("WITH")) SkipOptionList();
                        return d;
                    }
                case "GO": _i++; return null;
            }
            if (firstInBatch && t.Kind == TokKind.Ident && !Reserved.Contains(t.Text)) return ParseExec();
            throw Syntax();
        }

        bool IsStatementStart()
        {
            var t = Peek();
            if (t.Kind != TokKind.Ident) return false;
            switch (t.Text.ToUpperInvariant())
            {
                case "SELECT": case "INSERT": case "UPDATE": case "DELETE": case "DECLARE": case "SET": case "IF": case "WHILE": case "BEGIN": case "END":
                case "COMMIT": case "ROLLBACK": case "SAVE": case "BREAK": case "CONTINUE": case "RETURN": case "RAISERROR": case "THROW": case "PRINT":
                case "EXEC": case "EXECUTE": case "USE": case "CREATE": case "ALTER": case "DROP": case "TRUNCATE": case "BACKUP": case "RESTORE":
                case "GRANT": case "DENY": case "REVOKE": case "DBCC": case "ELSE": case "WITH": case "MERGE": case "GO": case "REVERT":
                    return true;
            }
            return false;
        }

        void SkipToStatementEnd()
        {
            _i++;
            int depth = 0;
            while (!AtEnd)
            {
                if (depth == 0 && (IsOp(";") || (IsStatementStart() && !Is("WITH")))) break;
                if (IsOp("(")) depth++; else if (IsOp(")")) depth--;
                _i++;
            }
        }

        void SkipOptionList()
        {
            int depth = 0;
            while (!AtEnd)
            {
                if (IsOp("(")) depth++;
                else if (IsOp(")")) { if (depth == 0) return; depth--; }
                else if (depth == 0 && (IsOp(";") || IsStatementStart())) return;
                else if (depth == 0 && !IsOp(",") && !IsOp("=") && Peek().Kind == TokKind.Ident && _i > 0 && !_t[_i - 1].IsOp(",") && !_t[_i - 1].IsOp("=") && !_t[_i - 1].Is("WITH") && !_t[_i - 1].IsOp("("))
                {
                    // a bare word after a complete option (e.g. "ON [PRIMARY]") ends the list
                    if (Is("ON")) return;
                }
                _i++;
            }
        }

        Stmt ParseDeclare()
        {
            _i++;
            var d = new DeclareStmt();
            do
            {
                var v = Next();
                if (v.Kind != TokKind.Var) throw Syntax();
                Accept("AS");
                if (Is("TABLE"))
                {
                    _i++;
                    var ct = new CreateTableStmt { Name = new List<string> { v.Text } };
                    ParseTableBody(ct);
                    d.Vars.Add((v.Text.ToLowerInvariant(), null, null, ct));
                    continue;
                }
                // DECLARE ... CURSOR is rejected here, though SQL Server supports cursors.
                if (Is("CURSOR")) throw new SqlError(50000, 16, "Cursors are not supported by this server.");
                var type = ParseType();
                Expr init = null;
                if (AcceptOp("=")) init = ParseExpr();
                d.Vars.Add((v.Text.ToLowerInvariant(), type, init, null));
            } while (AcceptOp(","));
            return d;
        }

        Stmt ParseSet()
        {
            _i++;
            if (Peek().Kind == TokKind.Var)
            {
                var name = Next().Text.ToLowerInvariant();
                var op = Next();
                if (!(op.IsOp("=") || op.IsOp("+=") || op.IsOp("-=") || op.IsOp("*=") || op.IsOp("/="))) throw Syntax();
                return new SetVarStmt { Name = name, Op = op.Text, Value = ParseExpr() };
            }
            var so = new SetOptionStmt();
            while (!AtEnd && !IsOp(";") && !(so.Words.Count > 0 && IsStatementStart() && !Is("ON", 0)))
            {
                var w = Next();
                so.Words.Add(w.Kind == TokKind.Var ? w.Text : w.Text.ToUpperInvariant());
                if (so.Words.Count >= 2 && (so.Words[so.Words.Count - 1] == "ON" || so.Words[so.Words.Count - 1] == "OFF")) break;
                if (so.Words.Count > 12) break;
            }
            return so;
        }

        Stmt ParseExec()
        {
            var e = new ExecStmt();
            if (IsOp("("))
            {
                _i++;
                e.Dynamic = ParseExpr();
                ExpectOp(")");
                return e;
            }
            if (Peek().Kind == TokKind.Var && IsOp("=", 1)) { e.RetVar = Next().Text.ToLowerInvariant(); _i++; }
            if (Peek().Kind == TokKind.Var) { e.Dynamic = new VarExpr { Name = Next().Text.ToLowerInvariant() }; e.Proc = null; }
            else e.Proc = MultiName();
            if (AtEnd || IsOp(";") || IsStatementStart()) return e;
            do
            {
                var a = new ExecArg();
                if (Peek().Kind == TokKind.Var && IsOp("=", 1)) { a.Name = Next().Text.ToLowerInvariant(); _i++; }
                if (Is("DEFAULT")) { _i++; a.Value = new DefaultExpr(); }
                else a.Value = ParseExpr();
                if (Accept("OUTPUT") || Accept("OUT")) a.Output = true;
                e.Args.Add(a);
            } while (AcceptOp(","));
            return e;
        }
        #endregion

        #region DML
        Stmt ParseInsert()
        {
            _i++;
            var s = new InsertStmt();
            if (Accept("TOP")) { ExpectOp("("); s.Top = ParseExpr(); ExpectOp(")"); }
            Accept("INTO");
            s.Table = Peek().Kind == TokKind.Var ? new List<string> { Next().Text.ToLowerInvariant() } : MultiName();
            // Table hints in WITH (...) are dropped here, so hints such as TABLOCK or HOLDLOCK
            // have no effect as they would in SQL Server. The same is done for UPDATE and DELETE.
            if (Accept("WITH")) { ExpectOp("("); while (!AcceptOp(")")) _i++; }
            if (IsOp("(") && !(Is("SELECT", 1) || Is("WITH", 1)))
            {
                _i++;
                s.Cols = new List<string>();
                do { var n = MultiName(); s.Cols.Add(n[n.Count - 1]); } while (AcceptOp(","));
                ExpectOp(")");
            }
            if (Is("OUTPUT")) s.Output = ParseOutput();
            if (Accept("VALUES"))
            {
                s.Rows = new List<List<Expr>>();
                do
                {
                    ExpectOp("(");
                    var row = new List<Expr>();
                    if (!IsOp(")")) { do row.Add(Is("DEFAULT") ? ParseDefault() : ParseExpr()); while (AcceptOp(",")); }
                    ExpectOp(")");
                    s.Rows.Add(row);
                } while (AcceptOp(","));
            }
            else if (Accept("DEFAULT")) { Expect("VALUES"); s.DefaultValues = true; }
            else if (Is("EXEC") || Is("EXECUTE")) { _i++; s.ExecSrc = (ExecStmt)ParseExec(); }
            else s.Src = ParseQuery();
            return s;
        }

        Expr ParseDefault() { _i++; return new DefaultExpr(); }

        OutputClause ParseOutput()
        {
            Expect("OUTPUT");
            var o = new OutputClause { Items = new List<SelectItem>() };
            do o.Items.Add(ParseSelectItem()); while (AcceptOp(","));
            if (Accept("INTO"))
            {
                o.IntoTable = Peek().Kind == TokKind.Var ? new List<string> { Next().Text.ToLowerInvariant() } : MultiName();
                if (IsOp("("))
                {
                    _i++;
                    o.IntoCols = new List<string>();
                    do o.IntoCols.Add(Name()); while (AcceptOp(","));
                    ExpectOp(")");
                }
            }
            return o;
        }

        Stmt ParseUpdate()
        {
            _i++;
            var s = new UpdateStmt();
            if (Accept("TOP")) { ExpectOp("("); s.Top = ParseExpr(); ExpectOp(")"); }
            s.Target = Peek().Kind == TokKind.Var ? new List<string> { Next().Text.ToLowerInvariant() } : MultiName();
            if (Accept("WITH")) { ExpectOp("("); while (!AcceptOp(")")) _i++; }
            Expect("SET");
            do
            {
                if (Peek().Kind == TokKind.Var)
                {
                    var v = Next().Text.ToLowerInvariant();
                    var op = Next();
                    if (Peek().IsName && IsOp("=", 1))
                    {
                        var col = new ColExpr { Parts = MultiName() };
                        _i++;
                        s.Sets.Add((col, v, "=", ParseExpr()));
                    }
                    else s.Sets.Add((null, v, op.Text, ParseExpr()));
                    continue;
                }
                var c = new ColExpr { Parts = MultiName() };
                var o = Next();
                if (!(o.IsOp("=") || o.IsOp("+=") || o.IsOp("-=") || o.IsOp("*=") || o.IsOp("/="))) throw Syntax();
                s.Sets.Add((c, null, o.Text, Is("DEFAULT") ? ParseDefault() : ParseExpr()));
            } while (AcceptOp(","));
            if (Is("OUTPUT")) s.Output = ParseOutput();
            if (Accept("FROM")) s.From = ParseFrom();
            if (Accept("WHERE")) s.Where = ParseExpr();
            // Query hints in OPTION (...) are dropped here and at the other OPTION clauses, so
            // none of them reach the query as they do in SQL Server.
            if (Accept("OPTION")) { ExpectOp("("); while (!AcceptOp(")")) _i++; }
            return s;
        }

        Stmt ParseDelete()
        {
            _i++;
            var s = new DeleteStmt();
            if (Accept("TOP")) { ExpectOp("("); s.Top = ParseExpr(); ExpectOp(")"); }
            Accept("FROM");
            s.Target = Peek().Kind == TokKind.Var ? new List<string> { Next().Text.ToLowerInvariant() } : MultiName();
            if (Accept("WITH")) { ExpectOp("("); while (!AcceptOp(")")) _i++; }
            if (Is("OUTPUT")) s.Output = ParseOutput();
            if (Accept("FROM")) s.From = ParseFrom();
            if (Accept("WHERE")) s.Where = ParseExpr();
            if (Accept("OPTION")) { ExpectOp("("); while (!AcceptOp(")")) _i++; }
            return s;
        }
        #endregion

        #region Queries
        public Query ParseQuery()
        {
            var q = new Query();
            if (Is("WITH"))
            {
                _i++;
                q.With = new List<(string, List<string>, Query)>();
                do
                {
                    var name = Name();
                    List<string> cols = null;
                    if (AcceptOp("(")) { cols = new List<string>(); do cols.Add(Name()); while (AcceptOp(",")); ExpectOp(")"); }
                    Expect("AS");
                    ExpectOp("(");
                    var sub = ParseQuery();
                    ExpectOp(")");
                    q.With.Add((name, cols, sub));
                } while (AcceptOp(","));
            }
            q.Cores.Add(ParseCoreOrParen(q));
            while (Is("UNION") || Is("EXCEPT") || Is("INTERSECT"))
            {
                var op = Next().Text.ToUpperInvariant();
                if (Accept("ALL")) op += " ALL";
                q.SetOps.Add(op);
                q.Cores.Add(ParseCoreOrParen(q));
            }
            if (Accept("ORDER"))
            {
                Expect("BY");
                q.OrderBy = ParseOrderList();
                if (Accept("OFFSET"))
                {
                    q.Offset = ParseExpr();
                    if (!(Accept("ROWS") || Accept("ROW"))) throw Syntax();
                    if (Accept("FETCH"))
                    {
                        if (!(Accept("NEXT") || Accept("FIRST"))) throw Syntax();
                        q.Fetch = ParseExpr();
                        if (!(Accept("ROWS") || Accept("ROW"))) throw Syntax();
                        Expect("ONLY");
                    }
                }
            }
            // Of FOR XML, only the form PATH('') is carried here. SQL Server supports FOR XML RAW,
            // AUTO, EXPLICIT and PATH with any element name, and FOR JSON, and the next check
            // rejects all of those.
            if (Is("FOR") && Is("XML", 1) && Is("PATH", 2) && IsOp("(", 3) && (Peek(4).Kind == TokKind.Str || Peek(4).Kind == TokKind.NStr) && Peek(4).Text.Length == 0 && IsOp(")", 5))
            {
                // FOR XML PATH(''): the values of the one unnamed column joined into one string (see Emitter, SubqueryExpr)
                _i += 6;
                if (AcceptOp(",")) Expect("TYPE");
                q.ForXmlPath = true;
            }
            if (Is("FOR") && (Is("XML", 1) || Is("JSON", 1))) throw new SqlError(50000, 16, "FOR XML/JSON is not supported by this server.");
            if (Accept("OPTION")) { ExpectOp("("); int d = 1; while (d > 0 && !AtEnd) { if (IsOp("(")) d++; else if (IsOp(")")) d--; _i++; } }
            return q;
        }

        SelectCore ParseCoreOrParen(Query owner)
        {
            if (IsOp("("))
            {
                _i++;
                var inner = ParseQuery();
                ExpectOp(")");
                if (inner.Cores.Count == 1 && inner.OrderBy == null && inner.With == null) return inner.Cores[0];
                // wrap as derived table
                return new SelectCore { Items = { new SelectItem { E = new StarExpr() } }, From = new DerivedSource { Q = inner, Alias = "__paren" } };
            }
            return ParseCore();
        }

        SelectCore ParseCore()
        {
            Expect("SELECT");
            var c = new SelectCore();
            if (Accept("DISTINCT")) c.Distinct = true; else Accept("ALL");
            if (Accept("TOP"))
            {
                if (AcceptOp("(")) { c.Top = ParseExpr(); ExpectOp(")"); }
                else { var n = Next(); if (n.Kind == TokKind.Num) c.Top = new LitExpr { Value = long.Parse(n.Text), Type = SqlType.BigInt }; else if (n.Kind == TokKind.Var) c.Top = new VarExpr { Name = n.Text.ToLowerInvariant() }; else throw Syntax(); }
                if (Accept("PERCENT")) c.TopPercent = true;
                // WITH TIES is accepted but not recorded. SQL Server returns the extra rows that
                // tie with the last row kept; this parser keeps no flag for them.
                if (Accept("WITH")) Expect("TIES");
            }
            do c.Items.Add(ParseSelectItem()); while (AcceptOp(","));
            if (Accept("INTO")) c.Into = MultiName();
            if (Accept("FROM")) c.From = ParseFrom();
            if (Accept("WHERE")) c.Where = ParseExpr();
            if (Is("GROUP"))
            {
                _i++; Expect("BY");
                c.GroupBy = new List<Expr>();
                do c.GroupBy.Add(ParseExpr()); while (AcceptOp(","));
            }
            if (Accept("HAVING")) c.Having = ParseExpr();
            return c;
        }

        SelectItem ParseSelectItem()
        {
            if (Peek().Kind == TokKind.Var && (IsOp("=", 1) || IsOp("+=", 1) || IsOp("-=", 1)))
            {
                var v = Next().Text.ToLowerInvariant();
                var op = Next().Text;
                return new SelectItem { AssignVar = v, AssignOp = op, E = ParseExpr() };
            }
            if (IsOp("*")) { _i++; return new SelectItem { E = new StarExpr() }; }
            if (Peek().IsName && IsOp(".", 1) && IsOp("*", 2)) { var q = Next().Text; _i += 2; return new SelectItem { E = new StarExpr { Qualifier = new List<string> { q } } }; }
            if (Peek().IsName && IsOp(".", 1) && Peek(2).IsName && IsOp(".", 3) && IsOp("*", 4)) { var a = Next().Text; _i++; var b = Next().Text; _i += 2; return new SelectItem { E = new StarExpr { Qualifier = new List<string> { a, b } } }; }
            if ((Peek().IsName && !Reserved.Contains(Peek().Text) || Peek().Kind == TokKind.QIdent || Peek().Kind == TokKind.Str) && IsOp("=", 1))
            {
                var alias = Next().Text; _i++;
                return new SelectItem { Alias = alias, E = ParseExpr() };
            }
            var item = new SelectItem { E = ParseExpr() };
            if (Accept("AS")) item.Alias = Next().Text;
            else if (Peek().Kind == TokKind.QIdent || Peek().Kind == TokKind.Str || (Peek().Kind == TokKind.Ident && !Reserved.Contains(Peek().Text))) item.Alias = Next().Text;
            return item;
        }

        List<OrderItem> ParseOrderList()
        {
            var list = new List<OrderItem>();
            do
            {
                var o = new OrderItem { E = ParseExpr() };
                if (Accept("DESC")) o.Desc = true; else Accept("ASC");
                list.Add(o);
            } while (AcceptOp(","));
            return list;
        }

        TableSource ParseFrom()
        {
            var src = ParseJoined();
            while (AcceptOp(",")) src = new JoinSource { L = src, R = ParseJoined(), Kind = "CROSS" };
            return src;
        }

        TableSource ParseJoined()
        {
            var left = ParseTablePrimary();
            while (true)
            {
                string kind = null;
                if (Is("JOIN")) { _i++; kind = "INNER"; }
                else if (Is("INNER") && Is("JOIN", 1)) { _i += 2; kind = "INNER"; }
                else if ((Is("LEFT") || Is("RIGHT") || Is("FULL")) && (Is("JOIN", 1) || (Is("OUTER", 1) && Is("JOIN", 2))))
                {
                    kind = Next().Text.ToUpperInvariant(); Accept("OUTER"); Expect("JOIN");
                }
                else if (Is("CROSS") && Is("JOIN", 1)) { _i += 2; kind = "CROSS"; }
                else if (Is("CROSS") && Is("APPLY", 1)) { _i += 2; kind = "CROSS APPLY"; }
                else if (Is("OUTER") && Is("APPLY", 1)) { _i += 2; kind = "OUTER APPLY"; }
                if (kind == null) return left;
                var right = ParseTablePrimary();
                var j = new JoinSource { L = left, R = right, Kind = kind };
                if (kind == "INNER" || kind == "LEFT" || kind == "RIGHT" || kind == "FULL") { Expect("ON"); j.On = ParseExpr(); }
                left = j;
            }
        }

        TableSource ParseTablePrimary()
        {
            TableSource s;
            if (IsOp("("))
            {
                if (Is("SELECT", 1) || Is("WITH", 1) || (IsOp("(", 1)))
                {
                    int save = _i;
                    _i++;
                    if (Is("VALUES")) throw Syntax();
                    try
                    {
                        var q = ParseQuery();
                        ExpectOp(")");
                        s = new DerivedSource { Q = q };
                    }
                    catch (SqlError) when (IsOp("(", 0) || true)
                    {
                        _i = save + 1;
                        var inner = ParseFrom();
                        ExpectOp(")");
                        s = inner;
                        return s;
                    }
                }
                else if (Is("VALUES", 1))
                {
                    _i += 2;
                    var vs = new ValuesSource { Rows = new List<List<Expr>>() };
                    do { ExpectOp("("); var row = new List<Expr>(); do row.Add(ParseExpr()); while (AcceptOp(",")); ExpectOp(")"); vs.Rows.Add(row); } while (AcceptOp(","));
                    ExpectOp(")");
                    s = vs;
                }
                else
                {
                    _i++;
                    var inner = ParseFrom();
                    ExpectOp(")");
                    return inner;
                }
            }
            else if (Peek().Kind == TokKind.Var)
            {
                s = new NamedSource { Name = new List<string> { Next().Text.ToLowerInvariant() } };
            }
            else
            {
                AcceptOp("::");   // ::fn_listextendedproperty(...), the old call form of system table functions
                var ns = new NamedSource { Name = MultiName() };
                if (IsOp("("))
                {
                    _i++;
                    ns.FuncArgs = new List<Expr>();
                    if (!IsOp(")")) { do ns.FuncArgs.Add(ParseExpr()); while (AcceptOp(",")); }
                    ExpectOp(")");
                }
                s = ns;
            }
            if (Accept("AS")) s.Alias = Name();
            else if (Peek().Kind == TokKind.QIdent || (Peek().Kind == TokKind.Ident && !Reserved.Contains(Peek().Text))) s.Alias = Name();
            if (s is DerivedSource || s is ValuesSource)
            {
                if (IsOp("(") && Peek(1).IsName)
                {
                    _i++;
                    var cols = new List<string>();
                    do cols.Add(Name()); while (AcceptOp(","));
                    ExpectOp(")");
                    if (s is DerivedSource d) d.ColAliases = cols; else ((ValuesSource)s).ColAliases = cols;
                }
            }
            // Table hints after a table source are skipped. SQL Server applies them.
            if (Is("WITH") && IsOp("(", 1)) { _i += 2; int d = 1; while (d > 0 && !AtEnd) { if (IsOp("(")) d++; else if (IsOp(")")) d--; _i++; } }
            // PIVOT, UNPIVOT and TABLESAMPLE are rejected here, though SQL Server supports all
            // three.
            if (Is("PIVOT") || Is("UNPIVOT") || Is("TABLESAMPLE")) throw new SqlError(50000, 16, $"{Peek().Text.ToUpperInvariant()} is not supported by this server.");
            return s;
        }
        #endregion

        #region Expressions
        public Expr ParseExpr() => ParseOr();

        Expr ParseOr()
        {
            var l = ParseAnd();
            while (Is("OR")) { _i++; l = new BinExpr { Op = "OR", L = l, R = ParseAnd() }; }
            return l;
        }

        Expr ParseAnd()
        {
            var l = ParseNot();
            while (Is("AND")) { _i++; l = new BinExpr { Op = "AND", L = l, R = ParseNot() }; }
            return l;
        }

        Expr ParseNot()
        {
            if (Is("NOT")) { _i++; return new UnaryExpr { Op = "NOT", E = ParseNot() }; }
            return ParsePredicate();
        }

        Expr ParsePredicate()
        {
            if (Is("EXISTS")) { _i++; ExpectOp("("); var q = ParseQuery(); ExpectOp(")"); return new ExistsExpr { Sub = q }; }
            var l = ParseAdditive();
            while (true)
            {
                bool not = false;
                int save = _i;
                if (Is("NOT") && (Is("LIKE", 1) || Is("IN", 1) || Is("BETWEEN", 1))) { _i++; not = true; }
                if (Accept("LIKE"))
                {
                    var lk = new LikeExpr { E = l, Pattern = ParseAdditive(), Not = not };
                    if (Accept("ESCAPE")) lk.Escape = ParseAdditive();
                    l = lk; continue;
                }
                if (Accept("IN"))
                {
                    ExpectOp("(");
                    var ie = new InExpr { E = l, Not = not };
                    if (Is("SELECT") || Is("WITH")) ie.Sub = ParseQuery();
                    else { ie.List = new List<Expr>(); do ie.List.Add(ParseExpr()); while (AcceptOp(",")); }
                    ExpectOp(")");
                    l = ie; continue;
                }
                if (Accept("BETWEEN"))
                {
                    var lo = ParseAdditive(); Expect("AND"); var hi = ParseAdditive();
                    l = new BetweenExpr { E = l, Lo = lo, Hi = hi, Not = not }; continue;
                }
                if (not) { _i = save; break; }
                if (Is("IS"))
                {
                    _i++;
                    bool n2 = Accept("NOT");
                    Expect("NULL");
                    l = new IsNullExpr { E = l, Not = n2 }; continue;
                }
                var t = Peek();
                if (t.Kind == TokKind.Op && (t.Text == "=" || t.Text == "<>" || t.Text == "!=" || t.Text == "<" || t.Text == ">" || t.Text == "<=" || t.Text == ">=" || t.Text == "!<" || t.Text == "!>"))
                {
                    _i++;
                    string op = t.Text == "!=" ? "<>" : t.Text == "!<" ? ">=" : t.Text == "!>" ? "<=" : t.Text;
                    // Comparisons with ALL, ANY or SOME over a subquery are rejected here, though
                    // SQL Server supports them.
                    if (Is("ALL") || Is("ANY") || Is("SOME")) throw new SqlError(50000, 16, "ALL/ANY/SOME comparisons are not supported by this server.");
                    l = new BinExpr { Op = op, L = l, R = ParseAdditive() };
                    continue;
                }
                break;
            }
            return l;
        }

        Expr ParseAdditive()
        {
            var l = ParseMul();
            while (true)
            {
                var t = Peek();
                if (t.Kind == TokKind.Op && (t.Text == "+" || t.Text == "-" || t.Text == "&" || t.Text == "|" || t.Text == "^"))
                {
                    _i++;
                    l = new BinExpr { Op = t.Text, L = l, R = ParseMul() };
                }
                else return l;
            }
        }

        Expr ParseMul()
        {
            var l = ParseUnary();
            while (true)
            {
                var t = Peek();
                if (t.Kind == TokKind.Op && (t.Text == "*" || t.Text == "/" || t.Text == "%"))
                {
                    _i++;
                    l = new BinExpr { Op = t.Text, L = l, R = ParseUnary() };
                }
                else return l;
            }
        }

        Expr ParseUnary()
        {
            if (IsOp("-") || IsOp("+") || IsOp("~"))
            {
                var op = Next().Text;
                var e = ParseUnary();
                if (op == "-" && e is LitExpr le && le.Value is long lv) return new LitExpr { Value = -lv, Type = le.Type };
                if (op == "-" && e is LitExpr ld && ld.Value is decimal dv) return new LitExpr { Value = -dv, Type = ld.Type };
                if (op == "-" && e is LitExpr lf && lf.Value is double fv) return new LitExpr { Value = -fv, Type = lf.Type };
                return op == "+" ? e : new UnaryExpr { Op = op, E = e };
            }
            var p = ParsePrimary();
            while (Is("COLLATE")) { _i++; p = new CollateExpr { E = p, Collation = Name() }; }
            return p;
        }

        Expr ParsePrimary()
        {
            var t = Peek();
            switch (t.Kind)
            {
                case TokKind.Num:
                    {
                        _i++;
                        var s = t.Text;
                        if (s.Contains('e') || s.Contains('E')) return new LitExpr { Value = double.Parse(s, CultureInfo.InvariantCulture), Type = SqlType.Float };
                        if (s.Contains('.'))
                        {
                            var d = decimal.Parse(s, CultureInfo.InvariantCulture);
                            int scale = s.Length - s.IndexOf('.') - 1;
                            int prec = Math.Max(s.Replace(".", "").TrimStart('0').Length, scale + 1);
                            return new LitExpr { Value = d, Type = new SqlType("numeric", 0, Math.Min(38, Math.Max(1, prec)), scale) };
                        }
                        if (long.TryParse(s, out var lv))
                            return new LitExpr { Value = lv, Type = lv <= int.MaxValue ? SqlType.Int : s.Length <= 19 ? new SqlType("numeric", 0, s.Length, 0) : SqlType.Numeric38 };
                        return new LitExpr { Value = decimal.Parse(s, CultureInfo.InvariantCulture), Type = new SqlType("numeric", 0, Math.Min(38, s.Length), 0) };
                    }
                case TokKind.Str: _i++; return new LitExpr { Value = t.Text, Type = new SqlType("varchar", Math.Max(1, t.Text.Length)) };
                case TokKind.NStr: _i++; return new LitExpr { Value = t.Text, Type = new SqlType("nvarchar", Math.Max(1, t.Text.Length)) };
                case TokKind.Bin: _i++; return new LitExpr { Value = Convert.FromHexString(t.Text.Length % 2 == 1 ? "0" + t.Text : t.Text), Type = new SqlType("varbinary", Math.Max(1, t.Text.Length / 2)) };
                case TokKind.Var: _i++; return new VarExpr { Name = t.Text.ToLowerInvariant() };
                case TokKind.SysVar: _i++; return new SysVarExpr { Name = t.Text.ToUpperInvariant() };
                case TokKind.Op:
                    if (t.Text == "(")
                    {
                        _i++;
                        if (Is("SELECT") || Is("WITH"))
                        {
                            var q = ParseQuery();
                            ExpectOp(")");
                            return new SubqueryExpr { Sub = q };
                        }
                        var e = ParseExpr();
                        ExpectOp(")");
                        return e;
                    }
                    if (t.Text == "*") { _i++; return new StarExpr(); }
                    throw Syntax();
                case TokKind.Ident:
                case TokKind.QIdent:
                    break;
                default: throw Syntax();
            }
            if (t.Kind == TokKind.Ident)
            {
                string u = t.Text.ToUpperInvariant();
                switch (u)
                {
                    case "NULL": _i++; return new LitExpr { Value = null, Type = SqlType.Int };
                    case "DEFAULT": _i++; return new DefaultExpr();
                    case "CASE": return ParseCase();
                    case "CURRENT_TIMESTAMP": _i++; return new FuncExpr { Name = new List<string> { "GETDATE" } };
                    case "CURRENT_USER": case "SESSION_USER": case "SYSTEM_USER": case "USER":
                        if (!IsOp("(", 1)) { _i++; return new FuncExpr { Name = new List<string> { "USER_NAME" } }; }
                        break;
                    case "CAST": case "TRY_CAST":
                        if (IsOp("(", 1))
                        {
                            _i += 2;
                            var c = new CastExpr { E = ParseExpr(), Try = u == "TRY_CAST" };
                            Expect("AS");
                            c.To = ParseType();
                            ExpectOp(")");
                            return c;
                        }
                        break;
                    case "CONVERT": case "TRY_CONVERT":
                        if (IsOp("(", 1))
                        {
                            _i += 2;
                            var c = new CastExpr { Try = u == "TRY_CONVERT" };
                            c.To = ParseType();
                            ExpectOp(",");
                            c.E = ParseExpr();
                            if (AcceptOp(",")) c.Style = ParseExpr();
                            ExpectOp(")");
                            return c;
                        }
                        break;
                }
            }
            var name = MultiName();
            if (IsOp("("))
            {
                _i++;
                var f = new FuncExpr { Name = name };
                if (AcceptOp(")")) { }
                else
                {
                    if (IsOp("*") && IsOp(")", 1)) { _i++; f.Star = true; }
                    else
                    {
                        if (Accept("DISTINCT")) f.Distinct = true; else Accept("ALL");
                        do f.Args.Add(ParseExpr()); while (AcceptOp(","));
                    }
                    ExpectOp(")");
                }
                // WITHIN GROUP, used for example with STRING_AGG, is rejected here, though SQL
                // Server accepts it.
                if (Is("WITHIN") && Is("GROUP", 1)) throw new SqlError(50000, 16, "WITHIN GROUP is not supported by this server.");
                if (Accept("OVER"))
                {
                    ExpectOp("(");
                    f.Over = new OverClause();
                    if (Accept("PARTITION")) { Expect("BY"); do f.Over.PartitionBy.Add(ParseExpr()); while (AcceptOp(",")); }
                    if (Accept("ORDER")) { Expect("BY"); f.Over.OrderBy = ParseOrderList(); }
                    // ROWS and RANGE window frames are rejected here, though SQL Server supports
                    // them in OVER clauses.
                    if (Is("ROWS") || Is("RANGE")) throw new SqlError(50000, 16, "Window frames are not supported by this server.");
                    ExpectOp(")");
                }
                return f;
            }
            return new ColExpr { Parts = name };
        }

        Expr ParseCase()
        {
            _i++;
            var c = new CaseExpr();
            if (!Is("WHEN")) c.Operand = ParseExpr();
            while (Accept("WHEN"))
            {
                var w = ParseExpr();
                Expect("THEN");
                c.Whens.Add((w, ParseExpr()));
            }
            if (Accept("ELSE")) c.Else = ParseExpr();
            Expect("END");
            return c;
        }

        public SqlType ParseType()
        {
            var parts = MultiName();
            string name = parts[parts.Count - 1];
            if (name.Equals("double", StringComparison.OrdinalIgnoreCase)) Accept("PRECISION");
            if ((name.Equals("char", StringComparison.OrdinalIgnoreCase) || name.Equals("character", StringComparison.OrdinalIgnoreCase)) && Accept("VARYING")) name = "varchar";
            if (name.Equals("national", StringComparison.OrdinalIgnoreCase)) { var n2 = Name(); name = Accept("VARYING") ? "nvarchar" : "nchar"; }
            List<string> args = null;
            if (IsOp("("))
            {
                _i++;
                args = new List<string>();
                do { var a = Next(); if (a.Kind != TokKind.Num && !a.Is("max")) throw Syntax(); args.Add(a.Text); } while (AcceptOp(","));
                ExpectOp(")");
            }
            var t = SqlType.Parse(name, args);
            if (!t.IsKnown) throw new SqlError(2715, 16, $"Column, parameter, or variable: Cannot find data type {name}.");
            return t;
        }
        #endregion

        #region DDL
        Stmt ParseCreate()
        {
            int start = _i;
            _i++;
            bool orAlter = false;
            if (Is("OR") && Is("ALTER", 1)) { _i += 2; orAlter = true; }
            if (Accept("TABLE"))
            {
                var ct = new CreateTableStmt { Name = MultiName() };
                ParseTableBody(ct);
                SkipTableOptions();
                return ct;
            }
            bool unique = false;
            if (Accept("UNIQUE")) unique = true;
            // The CLUSTERED and NONCLUSTERED keywords are dropped here and in table constraints,
            // so no index is treated as clustered the way SQL Server treats one.
            if (Accept("CLUSTERED") || Accept("NONCLUSTERED")) { }
            if (Accept("INDEX"))
            {
                var ci = new CreateIndexStmt { Unique = unique, Name = Name() };
                Expect("ON");
                ci.Table = MultiName();
                ExpectOp("(");
                ci.Cols = ParseOrderList();
                ExpectOp(")");
                // INCLUDE columns are read and dropped. SQL Server stores them in the index leaf
                // level.
                if (Accept("INCLUDE")) { ExpectOp("("); do Name(); while (AcceptOp(",")); ExpectOp(")"); }
                if (Is("WHERE")) { _i++; int ws = _i; ParseExpr(); ci.WhereSql = TextBetween(ws, _i); }
                SkipTableOptions();
                return ci;
            }
            if (unique) throw Syntax();
            if (Accept("VIEW"))
            {
                var cv = new CreateViewStmt { Name = MultiName(), OrAlter = orAlter };
                if (AcceptOp("(")) { cv.Cols = new List<string>(); do cv.Cols.Add(Name()); while (AcceptOp(",")); ExpectOp(")"); }
                // View options such as SCHEMABINDING are read and dropped, so they have no effect
                // as they would in SQL Server.
                if (Accept("WITH")) { do Name(); while (AcceptOp(",")); }
                Expect("AS");
                int qs = _i;
                ParseQuery();
                cv.QueryText = TextBetween(qs, _i);
                // WITH CHECK OPTION is accepted but not recorded, so rows written through the view
                // are not checked against its filter as SQL Server checks them.
                if (Accept("WITH")) { Expect("CHECK"); Expect("OPTION"); }
                return cv;
            }
            if (Accept("PROCEDURE") || Accept("PROC")) return ParseProcBody(new CreateProcStmt { Name = MultiName(), OrAlter = orAlter });
            if (Accept("DATABASE"))
            {
                var cd = new CreateDatabaseStmt { Name = Name() };
                // CREATE DATABASE options, such as file specifications and collation, are skipped.
                SkipToStatementEnd2();
                return cd;
            }
            if (Accept("LOGIN") || Accept("USER") || Accept("ROLE") || Accept("SCHEMA") || Accept("STATISTICS") || Accept("SYNONYM"))
            {
                var what = _t[_i - 1].Text.ToUpperInvariant();
                // CREATE LOGIN, USER, ROLE, STATISTICS and SYNONYM do nothing here, and CREATE
                // SCHEMA is allowed only for dbo. SQL Server creates each of these objects.
                if (what == "SCHEMA") { var sn = Name(); if (!sn.Equals("dbo", StringComparison.OrdinalIgnoreCase)) throw new SqlError(50000, 16, "Schemas other than dbo are not supported by this server."); }
                _i--;
                SkipToStatementEnd();
                return new NoopStmt { What = "CREATE " + what };
            }
            if (Accept("FUNCTION")) return ParseFuncBody(new CreateFuncStmt { Name = MultiName(), OrAlter = orAlter });
            if (Accept("TRIGGER") || Accept("TYPE") || Accept("SEQUENCE") || Accept("FULLTEXT") || Accept("XML"))
                throw new SqlError(50000, 16, $"CREATE {_t[_i - 1].Text.ToUpperInvariant()} is not supported by this server.");
            throw Syntax();
        }

        CreateProcStmt ParseProcBody(CreateProcStmt cp)
        {
            int ps = _i;
            while (!Is("AS") && !AtEnd) { if (Is("WITH") && !IsOp("(", 1)) { _i++; Name(); continue; } _i++; }
            cp.ParamsText = TextBetween(ps, _i).Trim();
            if (cp.ParamsText.StartsWith("(") && cp.ParamsText.EndsWith(")")) cp.ParamsText = cp.ParamsText.Substring(1, cp.ParamsText.Length - 2);
            Expect("AS");
            int bs = _i;
            _i = _t.Count - 1;
            cp.BodyText = TextBetween(bs, _i);
            return cp;
        }

        /// <summary>A scalar function: "(@params) RETURNS type [WITH ...] AS BEGIN ... RETURN expr END"; table-valued ones are not carried.</summary>
        CreateFuncStmt ParseFuncBody(CreateFuncStmt cf)
        {
            ExpectOp("(");
            int ps = _i, depth = 1;
            while (!AtEnd && !(IsOp(")") && --depth == 0)) { if (IsOp("(")) depth++; _i++; }
            cf.ParamsText = TextBetween(ps, _i);
            ExpectOp(")");
            Expect("RETURNS");
            // Table-valued functions, inline or multi-statement, are rejected here, though SQL
            // Server supports both kinds.
            if (Is("TABLE") || Peek().Kind == TokKind.Var) throw new SqlError(50000, 16, "Table-valued functions are not supported by this server.");
            int rs = _i;
            ParseType();
            cf.ReturnsText = TextBetween(rs, _i);
            while (!Is("AS") && !AtEnd) _i++;
            Expect("AS");
            int bs = _i;
            _i = _t.Count - 1;
            cf.BodyText = TextBetween(bs, _i);
            return cf;
        }

        void SkipToStatementEnd2()
        {
            int depth = 0;
            while (!AtEnd)
            {
                if (depth == 0 && (IsOp(";") || IsStatementStart())) break;
                if (IsOp("(")) depth++; else if (IsOp(")")) depth--;
                _i++;
            }
        }

        void SkipTableOptions()
        {
            while (true)
            {
                // Storage placement clauses (WITH options, ON filegroup or partition scheme,
                // TEXTIMAGE_ON, FILESTREAM_ON) are read past and dropped. SQL Server applies them.
                if (Is("WITH") && IsOp("(", 1)) { _i += 2; int d = 1; while (d > 0 && !AtEnd) { if (IsOp("(")) d++; else if (IsOp(")")) d--; _i++; } continue; }
                if (Is("ON") && (Peek(1).IsName)) { _i += 2; if (IsOp("(")) { _i++; while (!AcceptOp(")")) _i++; } continue; }
                if (Is("TEXTIMAGE_ON") || Is("FILESTREAM_ON")) { _i += 2; continue; }
                break;
            }
        }

        public void ParseTableBody(CreateTableStmt ct)
        {
            ExpectOp("(");
            do
            {
                if (IsOp(")")) break;
                if (Is("CONSTRAINT") || Is("PRIMARY") || Is("UNIQUE") || Is("FOREIGN") || Is("CHECK") || (Is("INDEX") && !IsOp(",", 1)))
                {
                    // An inline INDEX clause in a table body is parsed and dropped, so no index is
                    // created, unlike in SQL Server.
                    if (Is("INDEX")) { _i++; Name(); if (Accept("UNIQUE")) { } Accept("CLUSTERED"); Accept("NONCLUSTERED"); ExpectOp("("); ParseOrderList(); ExpectOp(")"); continue; }
                    ct.Constraints.Add(ParseTableConstraint(null));
                }
                else ct.Cols.Add(ParseColumnDef(ct));
            } while (AcceptOp(","));
            ExpectOp(")");
        }

        public ColumnDef ParseColumnDef(CreateTableStmt ct)
        {
            var c = new ColumnDef { Name = Name() };
            if (Is("AS"))
            {
                _i++;
                int s = _i;
                ParseExpr();
                c.ComputedSql = TextBetween(s, _i);
                // PERSISTED is dropped, so the computed column is not marked as stored the way SQL
                // Server marks it.
                Accept("PERSISTED");
                return c;
            }
            c.Type = ParseType();
            while (true)
            {
                if (Accept("NULL")) { c.Nullable = true; continue; }
                if (Is("NOT") && Is("NULL", 1)) { _i += 2; c.Nullable = false; continue; }
                if (Is("NOT") && Is("FOR", 1)) { _i += 4; continue; } // NOT FOR REPLICATION
                if (Accept("IDENTITY"))
                {
                    c.Identity = true;
                    if (AcceptOp("("))
                    {
                        c.Seed = (long)Convert.ToDecimal(((LitExpr)ParseUnary()).Value); ExpectOp(",");
                        c.Incr = (long)Convert.ToDecimal(((LitExpr)ParseUnary()).Value); ExpectOp(")");
                    }
                    continue;
                }
                if (Accept("ROWGUIDCOL")) { c.RowGuid = true; continue; }
                // SPARSE and FILESTREAM column attributes are dropped here. SQL Server applies
                // them.
                if (Accept("SPARSE") || Accept("FILESTREAM")) continue;
                if (Accept("COLLATE")) { c.Collation = Name(); continue; }
                if (Is("CONSTRAINT") || Is("PRIMARY") || Is("UNIQUE") || Is("FOREIGN") || Is("REFERENCES") || Is("CHECK") || Is("DEFAULT"))
                {
                    string cname = null;
                    if (Accept("CONSTRAINT")) cname = Name();
                    if (Accept("DEFAULT"))
                    {
                        int s = _i;
                        ParseExpr();
                        c.DefaultSql = TextBetween(s, _i);
                        c.DefaultName = cname;
                        // WITH VALUES is accepted but not recorded. When a nullable column with a
                        // default is added, SQL Server fills existing rows with that default only
                        // if WITH VALUES is given.
                        if (Accept("WITH")) Accept("VALUES");
                        continue;
                    }
                    var k = ParseTableConstraint(cname, c.Name);
                    if (k.Cols.Count == 0) k.Cols.Add(c.Name);
                    ct?.Constraints.Add(k);
                    continue;
                }
                break;
            }
            return c;
        }

        public ConstraintDef ParseTableConstraint(string name, string columnName = null)
        {
            var k = new ConstraintDef { Name = name };
            if (Accept("CONSTRAINT")) k.Name = Name();
            if (Accept("PRIMARY")) { Expect("KEY"); k.Kind = "PK"; }
            else if (Accept("UNIQUE")) k.Kind = "UNIQUE";
            else if (Accept("FOREIGN")) { Expect("KEY"); k.Kind = "FK"; }
            else if (Is("REFERENCES")) k.Kind = "FK";
            else if (Accept("CHECK"))
            {
                k.Kind = "CHECK";
                if (Accept("NOT")) { Expect("FOR"); Expect("REPLICATION"); }
                ExpectOp("(");
                int s = _i;
                ParseExpr();
                k.CheckSql = TextBetween(s, _i);
                ExpectOp(")");
                return k;
            }
            else if (Accept("DEFAULT"))
            {
                k.Kind = "DEFAULT";
                int s = _i;
                ParseExpr();
                k.DefaultSql = TextBetween(s, _i);
                Expect("FOR");
                k.DefaultFor = Name();
                if (Accept("WITH")) Accept("VALUES");
                return k;
            }
            else throw Syntax();
            Accept("CLUSTERED"); Accept("NONCLUSTERED");
            if (IsOp("("))
            {
                _i++;
                // ASC and DESC in a key's column list are dropped, so key order is not kept as SQL
                // Server keeps it.
                do { k.Cols.Add(Name()); if (!Accept("ASC")) Accept("DESC"); } while (AcceptOp(","));
                ExpectOp(")");
            }
            if (k.Kind == "FK")
            {
                Expect("REFERENCES");
                k.RefTable = MultiName();
                if (AcceptOp("(")) { k.RefCols = new List<string>(); do k.RefCols.Add(Name()); while (AcceptOp(",")); ExpectOp(")"); }
                while (Is("ON") && (Is("DELETE", 1) || Is("UPDATE", 1)))
                {
                    _i++;
                    bool del = Next().Is("DELETE");
                    string action;
                    if (Accept("CASCADE")) action = "CASCADE";
                    else if (Accept("NO")) { Expect("ACTION"); action = "NO ACTION"; }
                    else if (Accept("SET")) { action = Accept("NULL") ? "SET NULL" : Accept("DEFAULT") ? "SET DEFAULT" : throw Syntax(); }
                    else throw Syntax();
                    if (del) k.OnDelete = action; else k.OnUpdate = action;
                }
                if (Is("NOT") && Is("FOR", 1)) _i += 3;
            }
            SkipTableOptions();
            return k;
        }

        Stmt ParseAlter()
        {
            _i++;
            if (Accept("TABLE"))
            {
                var a = new AlterTableStmt { Table = MultiName() };
                if (Accept("WITH")) { if (Accept("NOCHECK")) a.NoCheck = true; else Expect("CHECK"); }
                if (Accept("ADD"))
                {
                    a.Action = "ADD";
                    do
                    {
                        if (Is("CONSTRAINT") || Is("PRIMARY") || Is("UNIQUE") || Is("FOREIGN") || Is("CHECK") || Is("DEFAULT")) a.Cons.Add(ParseTableConstraint(null));
                        else { Accept("COLUMN"); var ct = new CreateTableStmt(); a.Cols.Add(ParseColumnDef(ct)); a.Cons.AddRange(ct.Constraints); }
                    } while (AcceptOp(","));
                    return a;
                }
                if (Accept("DROP"))
                {
                    if (Accept("COLUMN")) a.Action = "DROPCOL";
                    else { Accept("CONSTRAINT"); a.Action = "DROPCONS"; }
                    if (Is("IF") && Is("EXISTS", 1)) { _i += 2; a.IfExists = true; }
                    do { if (Accept("COLUMN")) a.Action = "DROPCOL"; else if (Accept("CONSTRAINT")) a.Action = "DROPCONS"; a.Names.Add(Name()); } while (AcceptOp(","));
                    return a;
                }
                if (Accept("ALTER"))
                {
                    Expect("COLUMN");
                    a.Action = "ALTERCOL";
                    a.Cols.Add(ParseColumnDef(null));
                    return a;
                }
                if (Accept("CHECK") || Accept("NOCHECK"))
                {
                    a.Action = _t[_i - 1].Is("CHECK") ? "CHECKCONS" : "NOCHECKCONS";
                    Expect("CONSTRAINT");
                    if (!Accept("ALL")) { do a.Names.Add(Name()); while (AcceptOp(",")); }
                    return a;
                }
                // ALTER TABLE SET, ENABLE, DISABLE and REBUILD do nothing here. SQL Server acts on
                // each of them, for example enabling or disabling triggers or rebuilding the
                // table.
                if (Accept("SET") || Accept("ENABLE") || Accept("DISABLE") || Accept("REBUILD")) { _i--; SkipToStatementEnd(); a.Action = "NOOP"; return a; }
                throw Syntax();
            }
            if (Accept("DATABASE") || Accept("ROLE") || Accept("LOGIN") || Accept("USER") || Accept("AUTHORIZATION") || Accept("INDEX"))
            {
                var what = _t[_i - 1].Text.ToUpperInvariant();
                _i--;
                SkipToStatementEnd();
                // ALTER DATABASE, ROLE, LOGIN, USER, AUTHORIZATION and INDEX change nothing here.
                // In SQL Server, ALTER INDEX ... DISABLE, for example, makes the index unusable.
                return new NoopStmt { What = "ALTER " + what };
            }
            if (Accept("VIEW"))
            {
                var cv = new CreateViewStmt { Name = MultiName(), Alter = true };
                if (AcceptOp("(")) { cv.Cols = new List<string>(); do cv.Cols.Add(Name()); while (AcceptOp(",")); ExpectOp(")"); }
                if (Accept("WITH")) { do Name(); while (AcceptOp(",")); }
                Expect("AS");
                int qs = _i;
                ParseQuery();
                cv.QueryText = TextBetween(qs, _i);
                return cv;
            }
            if (Accept("PROCEDURE") || Accept("PROC")) return ParseProcBody(new CreateProcStmt { Name = MultiName(), Alter = true });
            if (Accept("FUNCTION")) return ParseFuncBody(new CreateFuncStmt { Name = MultiName(), Alter = true });
            // Any other ALTER form, such as ALTER TRIGGER or ALTER SCHEMA, is rejected, though SQL
            // Server supports it.
            throw new SqlError(50000, 16, $"ALTER {Peek().Text.ToUpperInvariant()} is not supported by this server.");
        }

        Stmt ParseDrop()
        {
            _i++;
            var d = new DropStmt();
            var w = Next();
            if (w.Kind != TokKind.Ident) throw Syntax();
            d.What = w.Text.ToUpperInvariant();
            if (d.What == "PROC") d.What = "PROCEDURE";
            // DROP LOGIN, USER, ROLE, STATISTICS and SCHEMA do nothing here. SQL Server removes
            // each of these objects.
            if (d.What == "LOGIN" || d.What == "USER" || d.What == "ROLE" || d.What == "STATISTICS" || d.What == "SCHEMA") { _i--; SkipToStatementEnd(); return new NoopStmt { What = "DROP " + d.What }; }
            if (Is("IF") && Is("EXISTS", 1)) { _i += 2; d.IfExists = true; }
            if (d.What == "DATABASE")
            {
                var dd = new DropDatabaseStmt { IfExists = d.IfExists };
                do dd.Names.Add(Name()); while (AcceptOp(","));
                return dd;
            }
            do
            {
                var n = MultiName();
                d.Names.Add(n);
                if (d.What == "INDEX" && Accept("ON")) d.OnTables.Add(MultiName());
                else if (d.What == "INDEX") d.OnTables.Add(null);
            } while (AcceptOp(","));
            return d;
        }
        #endregion
    }
}
