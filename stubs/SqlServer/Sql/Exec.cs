// Stand-in for Microsoft SQL Server (stubs/SqlServer): carries out T-SQL batches statement by statement on SQLite.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn.Sql
{
    public sealed partial class Session
    {
        #region Batches
        /// <summary>Runs a SQL batch (or an sp_executesql statement with its parameters).</summary>
        public void RunBatch(string sql, IResultSink sink, IList<(string Name, SqlType Type, object Value, bool Output)> parameters = null)
        {
            var frame = new Frame();
            if (parameters != null)
                foreach (var p in parameters) frame.Vars[p.Name.ToLowerInvariant()] = new Var { Type = p.Type, Value = Values.ToStorage(p.Value, p.Type) };
            var saved = _frame;
            _frame = frame;
            try
            {
                List<Stmt> stmts;
                try { stmts = new Parser(sql).ParseBatch(); }
                catch (SqlError e) { sink.Error(e); sink.Done(null, true); return; }
                try { ExecList(stmts, sink); }
                catch (ReturnSignal) { }
                catch (BreakSignal) { }
                catch (ContinueSignal) { }
                catch (SqlError e)
                {
                    sink.Error(e);
                    sink.Done(null, true);
                    if (XactAbort && TranCount > 0) RollbackAll(sink);
                }
                if (parameters != null)
                    foreach (var p in parameters.Where(p => p.Output))
                        sink.ReturnValue(p.Name, p.Type, frame.Vars[p.Name.ToLowerInvariant()].Value);
            }
            finally
            {
                foreach (var tv in frame.TableVars.Values) { try { Exec($"DROP TABLE IF EXISTS temp.{Catalog.Q(tv)}"); } catch { } _temp.Remove(tv); }
                _frame = saved;
            }
        }

        void ExecList(List<Stmt> stmts, IResultSink sink)
        {
            foreach (var s in stmts)
            {
                try { ExecStmt(s, sink); }
                catch (SqlError e) when (!e.AbortsBatch && _tryDepth == 0 && !XactAbort)
                {
                    e.LineNumber = s.Line;
                    LastError = e.Number;
                    sink.Error(e);
                    sink.Done(null, true);
                }
            }
        }

        void ExecStmt(Stmt s, IResultSink sink)
        {
            try
            {
                if (Conn != null) RefreshCatalog();
                ExecInner(s, sink);
                if (!(s is IfStmt || s is WhileStmt || s is BlockStmt || s is TryStmt)) LastError = 0;
            }
            catch (SqliteException ex)
            {
                var e = MapError(ex);
                e.LineNumber = s.Line;
                throw e;
            }
            catch (SqlError e) when (e.LineNumber <= 1) { e.LineNumber = s.Line; throw; }
        }

        void ExecInner(Stmt s, IResultSink sink)
        {
            switch (s)
            {
                case SelectStmt sel: ExecSelect(sel.Q, sink); break;
                case InsertStmt ins: ExecInsert(ins, sink); break;
                case UpdateStmt upd: ExecUpdate(upd, sink); break;
                case DeleteStmt del: ExecDelete(del, sink); break;
                case DeclareStmt d:
                    foreach (var v in d.Vars)
                    {
                        if (_frame.Vars.ContainsKey(v.Name) || _frame.TableVars.ContainsKey(v.Name))
                            throw new SqlError(134, 15, $"The variable name '{v.Name}' has already been declared. Variable names must be unique within a query batch or stored procedure.");
                        if (v.Table != null)
                        {
                            var phys = "__tv_" + v.Name.TrimStart('@') + "_" + (++_tableVarSeq);
                            v.Table.Name = new List<string> { phys };
                            CreateTable(v.Table, true);
                            _frame.TableVars[v.Name] = phys;
                            continue;
                        }
                        var nv = new Var { Type = v.Type };
                        _frame.Vars[v.Name] = nv;
                        if (v.Init != null) nv.Value = Values.ToStorage(Eval(v.Init), v.Type);
                    }
                    break;
                case SetVarStmt sv:
                    {
                        if (!_frame.Vars.TryGetValue(sv.Name, out var v)) throw new SqlError(137, 15, $"Must declare the scalar variable \"{sv.Name}\".");
                        Expr e = sv.Value;
                        if (sv.Op != "=") e = new BinExpr { Op = sv.Op.Substring(0, 1), L = new VarExpr { Name = sv.Name }, R = sv.Value };
                        v.Value = Values.ToStorage(Eval(e, v.Type), v.Type);
                        RowCount = 1;
                        break;
                    }
                case SetOptionStmt so: SetOption(so); break;
                case IfStmt iff:
                    if (EvalCond(iff.Cond)) ExecStmt(iff.Then, sink);
                    else if (iff.Else != null) ExecStmt(iff.Else, sink);
                    break;
                case WhileStmt w:
                    while (EvalCond(w.Cond))
                    {
                        try { ExecStmt(w.Body, sink); }
                        catch (BreakSignal) { break; }
                        catch (ContinueSignal) { }
                    }
                    break;
                case BlockStmt b: ExecList(b.Body, sink); break;
                case TryStmt t:
                    {
                        _tryDepth++;
                        SqlError caught = null;
                        try { ExecList(t.Try.Body, sink); }
                        catch (SqlError e) { caught = e; }
                        finally { _tryDepth--; }
                        if (caught != null)
                        {
                            var prev = _currentCatchError;
                            _currentCatchError = caught;
                            try { ExecList(t.Catch.Body, sink); }
                            finally { _currentCatchError = prev; }
                        }
                        break;
                    }
                case BreakStmt _: throw new BreakSignal();
                case ContinueStmt _: throw new ContinueSignal();
                case ReturnStmt r:
                    if (r.Value != null && _frame.Returns != null) _frame.ReturnValue = Values.ToStorage(Eval(r.Value, _frame.Returns), _frame.Returns);
                    else if (r.Value != null) _frame.ReturnStatus = (int)Values.ToLong(Eval(r.Value));
                    throw new ReturnSignal();
                case RaiserrorStmt re: Raiserror(re, sink); break;
                case ThrowStmt th:
                    {
                        if (th.Num == null)
                        {
                            if (_currentCatchError == null) throw new SqlError(10704, 16, "To rethrow an error, a THROW statement must be used inside a CATCH block.");
                            throw new SqlError(_currentCatchError.Number, _currentCatchError.Class, _currentCatchError.Message, _currentCatchError.State) { AbortsBatch = true };
                        }
                        throw new SqlError((int)Values.ToLong(Eval(th.Num)), 16, Values.ToText(Eval(th.Msg)), (byte)Values.ToLong(Eval(th.State))) { AbortsBatch = true };
                    }
                case PrintStmt p: sink.Info(0, 0, Values.ToText(Eval(p.E)) ?? "", s.Line); break;
                case ExecStmt ex: ExecProc(ex, sink); break;
                case UseStmt u:
                    {
                        // This stub refuses USE to another database while a transaction is open,
                        // while SQL Server allows switching database context inside a transaction.
                        if (TranCount > 0 && !u.Db.Equals(DatabaseName, StringComparison.OrdinalIgnoreCase))
                            throw new SqlError(50000, 16, "Changing the database inside a transaction is not supported by this server.");
                        if (Server.DatabaseFile(u.Db) == null) throw new SqlError(911, 16, $"Database '{u.Db}' does not exist. Make sure that the name is entered correctly.");
                        var old = DatabaseName;
                        Open(u.Db);
                        sink.EnvDatabase(DatabaseName, old);
                        sink.Info(5701, 0, $"Changed database context to '{DatabaseName}'.", s.Line);
                        break;
                    }
                case CreateDatabaseStmt cd:
                    Server.CreateDatabase(cd.Name);
                    break;
                case DropDatabaseStmt dd:
                    foreach (var n in dd.Names) Server.DropDatabase(n, this, dd.IfExists);
                    break;
                case TranStmt ts: Tran(ts, sink); break;
                case CreateTableStmt ct: CreateTable(ct, false); break;
                case AlterTableStmt at: AlterTable(at); break;
                case DropStmt dr: Drop(dr); break;
                case CreateIndexStmt ci: CreateIndex(ci); break;
                case CreateViewStmt cv: CreateView(cv); break;
                case CreateProcStmt cp: CreateProc(cp); break;
                case CreateFuncStmt cf: CreateFunc(cf); break;
                case TruncateStmt tr: Truncate(tr); break;
                case BackupStmt bk: Backup(bk, sink); break;
                case RestoreStmt rs: Restore(rs, sink); break;
                case NoopStmt _: break;
                case DbccStmt db: Dbcc(db, sink); break;
                default: throw new SqlError(50000, 16, "Statement not supported by this server.");
            }
        }
        #endregion

        #region Evaluation
        void Bind(SqliteCommand cmd, Emitter em)
        {
            foreach (var kv in _frame.Vars)
            {
                var pn = Emitter.ParamName(kv.Key);
                if (em.UsedParams.Contains(pn)) cmd.Parameters.AddWithValue(pn, kv.Value.Value ?? DBNull.Value);
            }
            void Sys(string n, object v) { if (em.UsedParams.Contains(n)) cmd.Parameters.AddWithValue(n, v ?? DBNull.Value); }
            Sys("@__rowcount", RowCount);
            Sys("@__identity", Identity);
            Sys("@__scope_identity", ScopeIdentity);
            Sys("@__trancount", (long)TranCount);
            Sys("@__error", (long)LastError);
            Sys("@__spid", (long)Spid);
            Sys("@__err_message", _currentCatchError?.Message);
            Sys("@__err_number", _currentCatchError == null ? null : (object)(long)_currentCatchError.Number);
            Sys("@__err_severity", _currentCatchError == null ? null : (object)(long)_currentCatchError.Class);
            Sys("@__err_state", _currentCatchError == null ? null : (object)(long)_currentCatchError.State);
            Sys("@__err_line", _currentCatchError == null ? null : (object)(long)_currentCatchError.LineNumber);
        }

        SqliteCommand Command(string sql, Emitter em)
        {
            var cmd = Conn.CreateCommand();
            cmd.CommandText = sql;
            cmd.CommandTimeout = 0;
            Bind(cmd, em);
            return cmd;
        }

        object Eval(Expr e, SqlType target = null)
        {
            var em = new Emitter(this);
            var (sql, t) = em.Expr(e, em.EmptyScope());
            if (target != null) sql = em.CoerceForStore((sql, t), target);
            using var cmd = Command("SELECT " + sql, em);
            var r = cmd.ExecuteScalar();
            return r is DBNull ? null : r;
        }

        bool EvalCond(Expr e)
        {
            var em = new Emitter(this);
            var (sql, _) = em.Expr(e, em.EmptyScope());
            using var cmd = Command($"SELECT CASE WHEN {sql} THEN 1 ELSE 0 END", em);
            return Convert.ToInt64(cmd.ExecuteScalar()) == 1;
        }

        List<object[]> ReadAll(SqliteCommand cmd, out int fieldCount)
        {
            var rows = new List<object[]>();
            using var r = cmd.ExecuteReader();
            fieldCount = r.FieldCount;
            while (r.Read())
            {
                var row = new object[r.FieldCount];
                for (int i = 0; i < row.Length; i++) { var v = r.GetValue(i); row[i] = v is DBNull ? null : v; }
                rows.Add(row);
            }
            return rows;
        }

        static void FixTypes(List<ColInfo> cols, List<object[]> rows)
        {
            for (int i = 0; i < cols.Count; i++)
                if (cols[i].Type == null || cols[i].Type.Name == "sql_variant")
                    cols[i].Type = Values.InferType(rows.Select(r => r[i]));
        }

        void Done(IResultSink sink, long count, ushort curCmd) { RowCount = count; sink.Done(NoCount ? (long?)null : count, false, curCmd); }
        #endregion

        #region SELECT
        void ExecSelect(Query q, IResultSink sink)
        {
            var first = q.Cores[0];
            bool assign = first.Items.Any(i => i.AssignVar != null);
            if (assign)
            {
                if (first.Items.Any(i => i.AssignVar == null)) throw new SqlError(141, 15, "A SELECT statement that assigns a value to a variable must not be combined with data-retrieval operations.");
                var em = new Emitter(this);
                var (sql, cols) = em.Query(q);
                using var cmd = Command(sql, em);
                var rows = ReadAll(cmd, out _);
                foreach (var row in rows)
                    for (int i = 0; i < first.Items.Count; i++)
                    {
                        var it = first.Items[i];
                        if (!_frame.Vars.TryGetValue(it.AssignVar, out var v)) throw new SqlError(137, 15, $"Must declare the scalar variable \"{it.AssignVar}\".");
                        object val = row[i];
                        if (it.AssignOp != "=") val = Values.ToStorage(Combine(it.AssignOp, v.Value, val), v.Type);
                        v.Value = Values.ToStorage(val, v.Type);
                    }
                RowCount = rows.Count;
                return;
            }
            if (first.Into != null)
            {
                SelectInto(q, sink);
                return;
            }
            {
                var em = new Emitter(this);
                var (sql, cols) = em.Query(q);
                using var cmd = Command(sql, em);
                var rows = ReadAll(cmd, out _);
                FixTypes(cols, rows);
                sink.Result(cols, rows);
                Done(sink, rows.Count, 0xC1);
            }
        }

        static object Combine(string op, object a, object b)
        {
            if (a == null || b == null) return null;
            switch (op)
            {
                case "+=": return a is string || b is string ? Values.ToText(a) + Values.ToText(b) : a is long la && b is long lb ? la + lb : (object)(Values.ToDouble(a) + Values.ToDouble(b));
                case "-=": return a is long la2 && b is long lb2 ? la2 - lb2 : (object)(Values.ToDouble(a) - Values.ToDouble(b));
            }
            return b;
        }

        void SelectInto(Query q, IResultSink sink)
        {
            var core = q.Cores[0];
            var into = core.Into;
            core.Into = null;
            var em = new Emitter(this);
            var (sql, cols) = em.Query(q);
            var ct = new CreateTableStmt { Name = into };
            var used = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (var c in cols)
            {
                if (string.IsNullOrEmpty(c.Name) || !used.Add(c.Name)) throw new SqlError(1038, 15, "An object or column name is missing or empty. For SELECT INTO statements, verify each column has a name.");
                bool identity = false;
                if (c.BaseTable != null && Cat.Tables.TryGetValue(c.BaseTable, out var bt)) identity = bt.Col(c.BaseColumn)?.Identity == true && core.From is NamedSource;
                ct.Cols.Add(new ColumnDef { Name = c.Name, Type = c.Type ?? SqlType.NVarCharMax, Nullable = !identity, Identity = identity });
            }
            CreateTable(ct, false);
            var name = into[into.Count - 1];
            var tm = name.StartsWith("#") ? TempTable(name) : Cat.Tables[name];
            using var cmd = Command($"INSERT INTO {Catalog.Q(tm.Physical)} ({string.Join(", ", tm.Columns.Select(c => Catalog.Q(c.Name)))}) {sql}", em);
            Done(sink, cmd.ExecuteNonQuery(), 0xC3);
        }
        #endregion

        #region INSERT / UPDATE / DELETE
        void ExecInsert(InsertStmt ins, IResultSink sink)
        {
            var em = new Emitter(this);
            var (tsql, tcols, _) = em.TableForDml(ins.Table, null, out var model);
            // INSERT ... EXEC always fails here with error 50000, while SQL Server runs the
            // procedure or batch and inserts its result set into the target table.
            if (ins.ExecSrc != null) throw new SqlError(50000, 16, "INSERT ... EXEC is not supported by this server.");
            List<ColumnModel> targets;
            if (ins.Cols != null)
            {
                targets = new List<ColumnModel>();
                foreach (var c in ins.Cols)
                {
                    var cm = model.Col(c) ?? throw new SqlError(207, 16, $"Invalid column name '{c}'.");
                    if (cm.Identity && !_identityInsert.Contains(model.Name))
                        throw new SqlError(544, 16, $"Cannot insert explicit value for identity column in table '{model.Name}' when IDENTITY_INSERT is set to OFF.");
                    if (cm.IsRowVersion) throw new SqlError(273, 16, "Cannot insert an explicit value into a timestamp column.");
                    targets.Add(cm);
                }
            }
            else
            {
                targets = model.Columns.Where(c => !c.Identity && c.ComputedSql == null && !c.IsRowVersion).ToList();
                if (_identityInsert.Contains(model.Name)) throw new SqlError(545, 16, $"Explicit value must be specified for identity column in table '{model.Name}' either when IDENTITY_INSERT is set to ON or when a replication user is inserting into a NOT FOR REPLICATION identity column.");
            }
            string returning = null;
            List<ColInfo> outCols = null;
            if (ins.Output != null) (returning, outCols) = OutputReturning(ins.Output, model, em, "inserted");
            var statements = new List<string>();
            if (ins.DefaultValues) statements.Add($"INSERT INTO {tsql} DEFAULT VALUES");
            else if (ins.Rows != null)
            {
                var groups = new List<(List<int> Cols, List<string> Vals)>();
                foreach (var row in ins.Rows)
                {
                    if (row.Count != targets.Count)
                        throw new SqlError(row.Count > targets.Count ? 110 : 109, 15, row.Count > targets.Count
                            ? "There are fewer columns in the INSERT statement than values specified in the VALUES clause. The number of values in the VALUES clause must match the number of columns specified in the INSERT statement."
                            : "There are more columns in the INSERT statement than values specified in the VALUES clause. The number of values in the VALUES clause must match the number of columns specified in the INSERT statement.");
                    var cols = new List<int>(); var vals = new List<string>();
                    for (int i = 0; i < row.Count; i++)
                    {
                        if (row[i] is DefaultExpr) continue;
                        cols.Add(i);
                        vals.Add(StoreValue(em, row[i], em.EmptyScope(), targets[i], model));
                    }
                    groups.Add((cols, vals));
                }
                // rows with the same columns go together
                int gi = 0;
                while (gi < groups.Count)
                {
                    var cols = groups[gi].Cols;
                    var sb = new StringBuilder();
                    if (cols.Count == 0) { statements.Add($"INSERT INTO {tsql} DEFAULT VALUES"); gi++; continue; }
                    sb.Append($"INSERT INTO {tsql} ({string.Join(", ", cols.Select(i => Catalog.Q(targets[i].Name)))}) VALUES ");
                    bool firstRow = true;
                    while (gi < groups.Count && groups[gi].Cols.SequenceEqual(cols))
                    {
                        if (!firstRow) sb.Append(", ");
                        firstRow = false;
                        sb.Append('(').Append(string.Join(", ", groups[gi].Vals)).Append(')');
                        gi++;
                    }
                    statements.Add(sb.ToString());
                }
            }
            else
            {
                var (qsql, qcols) = em.Query(ins.Src);
                if (qcols.Count != targets.Count) throw new SqlError(120, 15, "The select list for the INSERT statement contains fewer or more items than the insert list. The number of SELECT values must match the number of INSERT columns.");
                var names = Enumerable.Range(0, qcols.Count).Select(i => "__s" + i).ToList();
                var vals = targets.Select((t, i) => em.CoerceForStore((Catalog.Q(names[i]), qcols[i].Type), t.SqlType(), model.Name)).ToList();
                statements.Add($"WITH __src ({string.Join(", ", names.Select(Catalog.Q))}) AS ({qsql}) INSERT INTO {tsql} ({string.Join(", ", targets.Select(t => Catalog.Q(t.Name)))}) SELECT {string.Join(", ", vals)} FROM __src WHERE true");
            }
            long total = 0;
            var outRows = new List<object[]>();
            foreach (var st in statements)
            {
                var sqlText = returning != null ? st + " RETURNING " + returning : st;
                using var cmd = Command(sqlText, em);
                if (returning != null) { var rr = ReadAll(cmd, out _); outRows.AddRange(rr); total += rr.Count; }
                else total += cmd.ExecuteNonQuery();
            }
            if (total > 0 && model.IdentityCol != null)
            {
                var id = Scalar("SELECT last_insert_rowid()");
                ScopeIdentity = Identity = id;
            }
            if (ins.Output != null) DeliverOutput(ins.Output, outCols, outRows, sink, em);
            Done(sink, total, 0xC3);
        }

        string StoreValue(Emitter em, Expr e, Scope scope, ColumnModel target, TableModel model)
        {
            var v = em.Expr(e, scope);
            if (e is LitExpr l && l.Value == null) return "NULL";
            return em.CoerceForStore(v, target.SqlType(), model.Name);
        }

        (string, List<ColInfo>) OutputReturning(OutputClause o, TableModel model, Emitter em, string allowed)
        {
            var parts = new List<string>();
            var cols = new List<ColInfo>();
            foreach (var it in o.Items)
            {
                if (it.E is StarExpr st)
                {
                    foreach (var c in model.Columns) { parts.Add(Catalog.Q(c.Name)); cols.Add(new ColInfo(c.Name, c.SqlType())); }
                    continue;
                }
                if (it.E is ColExpr ce && ce.Parts.Count == 2)
                {
                    var q = ce.Parts[0];
                    if (!q.Equals(allowed, StringComparison.OrdinalIgnoreCase))
                        throw new SqlError(50000, 16, $"OUTPUT {q}.* is not supported by this server for this statement.");
                    var c = model.Col(ce.Name) ?? throw new SqlError(207, 16, $"Invalid column name '{ce.Name}'.");
                    parts.Add(Catalog.Q(c.Name));
                    cols.Add(new ColInfo(it.Alias ?? c.Name, c.SqlType()));
                    continue;
                }
                // In an OUTPUT clause this stub accepts only *, inserted.<column> and
                // deleted.<column> and fails on anything else, while SQL Server also allows
                // expressions, constants and columns of other tables in the FROM clause.
                throw new SqlError(50000, 16, "Only inserted.<column> / deleted.<column> items are supported in OUTPUT by this server.");
            }
            return (string.Join(", ", parts), cols);
        }

        void DeliverOutput(OutputClause o, List<ColInfo> cols, List<object[]> rows, IResultSink sink, Emitter em)
        {
            if (o.IntoTable == null) { FixTypes(cols, rows); sink.Result(cols, rows); return; }
            var (tsql, _, _) = em.TableForDml(o.IntoTable, null, out var model);
            var targets = o.IntoCols != null ? o.IntoCols.Select(c => model.Col(c) ?? throw new SqlError(207, 16, $"Invalid column name '{c}'.")).ToList()
                                             : model.Columns.Where(c => !c.Identity && !c.IsRowVersion && c.ComputedSql == null).ToList();
            foreach (var row in rows)
            {
                using var cmd = Conn.CreateCommand();
                cmd.CommandText = $"INSERT INTO {tsql} ({string.Join(", ", targets.Select(t => Catalog.Q(t.Name)))}) VALUES ({string.Join(", ", targets.Select((t, i) => "$p" + i))})";
                for (int i = 0; i < targets.Count; i++) cmd.Parameters.AddWithValue("$p" + i, Values.ToStorage(row[i], targets[i].SqlType()) ?? DBNull.Value);
                cmd.ExecuteNonQuery();
            }
        }

        void ExecUpdate(UpdateStmt u, IResultSink sink)
        {
            var em = new Emitter(this);
            string targetName = u.Target[u.Target.Count - 1];
            string sql;
            TableModel model;
            string returning = null; List<ColInfo> outCols = null;
            if (u.From == null)
            {
                var (tsql, tcols, alias) = em.TableForDml(u.Target, null, out model);
                var scope = em.NewScope(alias, tcols);
                if (model.Temp && alias != targetName) scope = em.NewScope(targetName, tcols);
                var sets = SetList(u, em, scope, model, null);
                sql = $"UPDATE {tsql} SET {sets}";
                string where = u.Where != null ? em.Cond(u.Where, scope) : null;
                if (u.Top != null) sql += $" WHERE rowid IN (SELECT rowid FROM {tsql}{(where != null ? " WHERE " + where : "")} LIMIT {em.Expr(u.Top, em.EmptyScope()).Sql})";
                else if (where != null) sql += " WHERE " + where;
            }
            else
            {
                var scope = em.EmptyScope();
                var from = em.SourceInto(u.From, scope);
                var ns = FindSource(u.From, targetName) ?? throw new SqlError(4104, 16, $"The multi-part identifier \"{targetName}\" could not be bound.");
                var (tsql, tcols, _) = em.TableForDml(ns.Name, null, out model);
                string alias = ns.Alias ?? ns.Table;
                string where = u.Where != null ? em.Cond(u.Where, scope) : "1";
                string corr = $"{Catalog.Q(alias)}.rowid = \"__upd\".rowid";
                var sets = SetList(u, em, scope, model, $"FROM {from} WHERE ({where}) AND {corr}");
                sql = $"UPDATE {tsql} AS \"__upd\" SET {sets} WHERE \"__upd\".rowid IN (SELECT {Catalog.Q(alias)}.rowid FROM {from} WHERE {where}{(u.Top != null ? " LIMIT " + em.Expr(u.Top, em.EmptyScope()).Sql : "")})";
            }
            // Here an UPDATE's OUTPUT may name only inserted columns, and a deleted.<column> item
            // fails; SQL Server also lets UPDATE return deleted.<column>, the values from before
            // the change.
            if (u.Output != null) (returning, outCols) = OutputReturning(u.Output, model, em, "inserted");
            using var cmd = Command(returning != null ? sql + " RETURNING " + returning : sql, em);
            long n;
            if (returning != null) { var rows = ReadAll(cmd, out _); n = rows.Count; DeliverOutput(u.Output, outCols, rows, sink, em); }
            else n = cmd.ExecuteNonQuery();
            Done(sink, n, 0xC5);
        }

        static NamedSource FindSource(TableSource s, string name)
        {
            switch (s)
            {
                case NamedSource n:
                    if ((n.Alias != null && n.Alias.Equals(name, StringComparison.OrdinalIgnoreCase)) || (n.Alias == null && n.Table.Equals(name, StringComparison.OrdinalIgnoreCase))) return n;
                    if (n.Table.Equals(name, StringComparison.OrdinalIgnoreCase)) return n;
                    return null;
                case JoinSource j: return FindSource(j.L, name) ?? FindSource(j.R, name);
            }
            return null;
        }

        string SetList(UpdateStmt u, Emitter em, Scope scope, TableModel model, string correlatedFrom)
        {
            var parts = new List<string>();
            foreach (var (col, var, op, val) in u.Sets)
            {
                // Assigning a variable in the SET list of an UPDATE fails here, while SQL Server
                // accepts SET @var = expression and SET @var = column = expression there.
                if (var != null) throw new SqlError(50000, 16, "Assigning variables in UPDATE ... SET is not supported by this server.");
                var cm = model.Col(col.Name) ?? throw new SqlError(207, 16, $"Invalid column name '{col.Name}'.");
                if (cm.Identity) throw new SqlError(8102, 16, $"Cannot update identity column '{cm.Name}'.");
                if (cm.IsRowVersion) throw new SqlError(272, 16, "Cannot update a timestamp column.");
                string v;
                if (val is DefaultExpr) v = cm.DefaultSql != null ? em.Expr(new Parser(cm.DefaultSql).ParseExpr(), em.EmptyScope()).Sql : "NULL";
                else
                {
                    Expr e = val;
                    if (op != "=") e = new BinExpr { Op = op.Substring(0, 1), L = col, R = val };
                    v = StoreValue(em, e, scope, cm, model);
                }
                if (correlatedFrom != null) v = $"(SELECT {v} {correlatedFrom} LIMIT 1)";
                parts.Add($"{Catalog.Q(cm.Name)} = {v}");
            }
            return string.Join(", ", parts);
        }

        void ExecDelete(DeleteStmt d, IResultSink sink)
        {
            var em = new Emitter(this);
            string targetName = d.Target[d.Target.Count - 1];
            string sql;
            TableModel model;
            if (d.From == null)
            {
                var (tsql, tcols, alias) = em.TableForDml(d.Target, null, out model);
                var scope = em.NewScope(alias, tcols);
                string where = d.Where != null ? em.Cond(d.Where, scope) : null;
                sql = $"DELETE FROM {tsql}";
                if (d.Top != null) sql += $" WHERE rowid IN (SELECT rowid FROM {tsql}{(where != null ? " WHERE " + where : "")} LIMIT {em.Expr(d.Top, em.EmptyScope()).Sql})";
                else if (where != null) sql += " WHERE " + where;
            }
            else
            {
                var scope = em.EmptyScope();
                var from = em.SourceInto(d.From, scope);
                var ns = FindSource(d.From, targetName) ?? throw new SqlError(4104, 16, $"The multi-part identifier \"{targetName}\" could not be bound.");
                var (tsql, _, _) = em.TableForDml(ns.Name, null, out model);
                string alias = ns.Alias ?? ns.Table;
                string where = d.Where != null ? em.Cond(d.Where, scope) : "1";
                sql = $"DELETE FROM {tsql} WHERE rowid IN (SELECT {Catalog.Q(alias)}.rowid FROM {from} WHERE {where}{(d.Top != null ? " LIMIT " + em.Expr(d.Top, em.EmptyScope()).Sql : "")})";
            }
            string returning = null; List<ColInfo> outCols = null;
            if (d.Output != null) (returning, outCols) = OutputReturning(d.Output, model, em, "deleted");
            using var cmd = Command(returning != null ? sql + " RETURNING " + returning : sql, em);
            long n;
            if (returning != null) { var rows = ReadAll(cmd, out _); n = rows.Count; DeliverOutput(d.Output, outCols, rows, sink, em); }
            else n = cmd.ExecuteNonQuery();
            Done(sink, n, 0xC4);
        }
        #endregion

        #region SET, RAISERROR, transactions
        void SetOption(SetOptionStmt so)
        {
            var w = so.Words;
            if (w.Count == 0) throw new SqlError(102, 15, "Incorrect syntax near 'SET'.");
            bool on = w[w.Count - 1] == "ON";
            switch (w[0])
            {
                case "NOCOUNT": NoCount = on; break;
                case "XACT_ABORT": XactAbort = on; break;
                case "IDENTITY_INSERT":
                    {
                        var name = w[w.Count - 2];
                        var t = Cat.Tables.TryGetValue(name, out var tm) ? tm : TempTable(name);
                        if (t == null) throw new SqlError(208, 16, $"Invalid object name '{name}'.");
                        if (t.IdentityCol == null) throw new SqlError(8106, 16, $"Table '{name}' does not have the identity property. Cannot perform SET operation.");
                        if (on) _identityInsert.Add(t.Name); else _identityInsert.Remove(t.Name);
                        break;
                    }
                // This stub rejects IMPLICIT_TRANSACTIONS ON, FMTONLY ON, a nonzero SET ROWCOUNT
                // and the SHOWPLAN options with error 50000, while SQL Server accepts them and
                // changes its behaviour. OFF, and ROWCOUNT 0, are accepted and have no effect.
                case "IMPLICIT_TRANSACTIONS": if (on) throw new SqlError(50000, 16, "IMPLICIT_TRANSACTIONS ON is not supported by this server."); break;
                case "FMTONLY": if (on) throw new SqlError(50000, 16, "FMTONLY ON is not supported by this server."); break;
                case "ROWCOUNT": if (w.Count > 1 && w[1] != "0") throw new SqlError(50000, 16, "SET ROWCOUNT is not supported by this server."); break;
                case "SHOWPLAN_ALL": case "SHOWPLAN_TEXT": case "SHOWPLAN_XML": if (on) throw new SqlError(50000, 16, "SHOWPLAN is not supported by this server."); break;
                default: break; // ANSI_*, QUOTED_IDENTIFIER, ARITHABORT, DATEFORMAT, LANGUAGE, TRANSACTION ISOLATION LEVEL, ...: the server behaves as with the defaults
            }
        }

        void Raiserror(RaiserrorStmt re, IResultSink sink)
        {
            var a = re.Args.Select(x => Eval(x)).ToList();
            string msg;
            int number = 50000;
            if (a[0] is long id) { number = (int)id; msg = $"Error {id}, severity, state was raised, but no message with that error number was found in sys.messages."; }
            else msg = FormatMessage(Values.ToText(a[0]) ?? "", a.Skip(3).ToList());
            int severity = a.Count > 1 ? (int)Values.ToLong(a[1]) : 16;
            int state = a.Count > 2 ? (int)Values.ToLong(a[2]) : 1;
            if (severity <= 10) { sink.Info(number, (byte)severity, msg, re.Line); return; }
            throw new SqlError(number, (byte)Math.Min(severity, 25), msg, (byte)Math.Max(0, state)) { AbortsBatch = false };
        }

        static string FormatMessage(string fmt, List<object> args)
        {
            var sb = new StringBuilder();
            int ai = 0;
            for (int i = 0; i < fmt.Length; i++)
            {
                if (fmt[i] != '%' || i + 1 >= fmt.Length) { sb.Append(fmt[i]); continue; }
                if (fmt[i + 1] == '%') { sb.Append('%'); i++; continue; }
                int j = i + 1;
                while (j < fmt.Length && "-+ #0123456789.*lhI64".IndexOf(fmt[j]) >= 0) j++;
                if (j >= fmt.Length) { sb.Append(fmt.Substring(i)); break; }
                char conv = fmt[j];
                object arg = ai < args.Count ? args[ai++] : null;
                switch (conv)
                {
                    case 'd': case 'i': case 'u': sb.Append(arg == null ? "(null)" : Values.ToLong(arg).ToString(CultureInfo.InvariantCulture)); break;
                    case 'x': sb.Append(arg == null ? "(null)" : Values.ToLong(arg).ToString("x")); break;
                    case 'X': sb.Append(arg == null ? "(null)" : Values.ToLong(arg).ToString("X")); break;
                    case 'o': sb.Append(arg == null ? "(null)" : Convert.ToString(Values.ToLong(arg), 8)); break;
                    default: sb.Append(arg == null ? "(null)" : Values.ToText(arg)); break;
                }
                i = j;
            }
            return sb.ToString();
        }

        public void BeginTran(IResultSink sink, bool readUncommitted = false)
        {
            if (TranCount == 0)
            {
                // A READ UNCOMMITTED transaction only takes the write lock once it writes, so it reads beside another one's writes.
                Exec(readUncommitted ? "BEGIN DEFERRED" : "BEGIN IMMEDIATE");
                var old = TranDescriptor;
                TranDescriptor = ((long)Spid << 32) | _nextDescriptor++;
                sink.EnvTran("begin", TranDescriptor, old);
            }
            TranCount++;
        }

        public void CommitTran(IResultSink sink)
        {
            if (TranCount == 0) throw new SqlError(3902, 16, "The COMMIT TRANSACTION request has no corresponding BEGIN TRANSACTION.");
            TranCount--;
            if (TranCount == 0)
            {
                Exec("COMMIT");
                var old = TranDescriptor;
                TranDescriptor = 0;
                sink.EnvTran("commit", 0, old);
            }
        }

        public void RollbackAll(IResultSink sink)
        {
            if (TranCount == 0) throw new SqlError(3903, 16, "The ROLLBACK TRANSACTION request has no corresponding BEGIN TRANSACTION.");
            try { Exec("ROLLBACK"); } catch (SqliteException) { }
            TranCount = 0;
            var old = TranDescriptor;
            TranDescriptor = 0;
            Cat.Version = -1;
            sink.EnvTran("rollback", 0, old);
        }

        readonly List<string> _savepoints = new List<string>();

        void Tran(TranStmt ts, IResultSink sink)
        {
            switch (ts.Kind)
            {
                case "BEGIN": BeginTran(sink); break;
                case "COMMIT": CommitTran(sink); break;
                case "SAVE":
                    if (TranCount == 0) throw new SqlError(628, 16, "Cannot issue SAVE TRANSACTION when there is no active transaction.");
                    Exec($"SAVEPOINT {Catalog.Q(ts.Name)}");
                    _savepoints.Add(ts.Name);
                    break;
                case "ROLLBACK":
                    // In this stub, a ROLLBACK whose name is not a saved savepoint rolls back the
                    // whole transaction. In SQL Server that happens only for the name given on the
                    // outermost BEGIN TRANSACTION, and any other unknown name raises an error
                    // instead.
                    if (ts.Name != null && _savepoints.Contains(ts.Name, StringComparer.OrdinalIgnoreCase))
                    {
                        Exec($"ROLLBACK TO {Catalog.Q(ts.Name)}");
                        Cat.Version = -1;
                        break;
                    }
                    _savepoints.Clear();
                    RollbackAll(sink);
                    break;
            }
        }
        #endregion

        #region EXEC
        void ExecProc(ExecStmt ex, IResultSink sink)
        {
            if (ex.Proc == null)
            {
                var text = Values.ToText(Eval(ex.Dynamic));
                if (ex.Args.Count > 0 || ex.RetVar != null)
                {
                    // EXEC @procName args
                    ex.Proc = new List<string> { text };
                    ex.Dynamic = null;
                    ExecProc(ex, sink);
                    return;
                }
                var saved = _frame;
                _frame = new Frame();
                try { ExecList(new Parser(text ?? "").ParseBatch(), sink); }
                catch (ReturnSignal) { }
                finally { _frame = saved; }
                return;
            }
            string name = ex.Proc[ex.Proc.Count - 1];
            string lname = name.ToLowerInvariant();
            int status = 0;
            switch (lname)
            {
                case "sp_executesql":
                    {
                        if (ex.Args.Count == 0) throw new SqlError(201, 16, "Procedure or function 'sp_executesql' expects parameter '@statement', which was not supplied.");
                        var stmt = Values.ToText(Eval(ex.Args[0].Value));
                        var ps = new List<(string, SqlType, object, bool)>();
                        var binds = new List<(string Caller, string Param)>();
                        if (ex.Args.Count > 1)
                        {
                            var decls = ParseParamDecls(Values.ToText(Eval(ex.Args[1].Value)) ?? "");
                            for (int i = 2; i < ex.Args.Count; i++)
                            {
                                var a = ex.Args[i];
                                var d = a.Name != null ? decls.FirstOrDefault(x => x.Name.Equals(a.Name, StringComparison.OrdinalIgnoreCase)) : i - 2 < decls.Count ? decls[i - 2] : default;
                                if (d.Name == null) throw new SqlError(8145, 16, $"{a.Name} is not a parameter for procedure sp_executesql.");
                                ps.Add((d.Name, d.Type, Eval(a.Value), d.Output));
                                if (a.Output && a.Value is VarExpr ve) binds.Add((ve.Name, d.Name));
                            }
                            foreach (var d in decls.Where(d => !ps.Any(p => p.Item1.Equals(d.Name, StringComparison.OrdinalIgnoreCase))))
                                ps.Add((d.Name, d.Type, null, d.Output));
                        }
                        var saved = _frame;
                        var frame = new Frame();
                        foreach (var p in ps) frame.Vars[p.Item1.ToLowerInvariant()] = new Var { Type = p.Item2, Value = Values.ToStorage(p.Item3, p.Item2) };
                        _frame = frame;
                        try { ExecList(new Parser(stmt ?? "").ParseBatch(), sink); }
                        catch (ReturnSignal) { }
                        finally { _frame = saved; }
                        foreach (var (caller, param) in binds)
                            if (_frame.Vars.TryGetValue(caller, out var cv)) cv.Value = Values.ToStorage(frame.Vars[param.ToLowerInvariant()].Value, cv.Type);
                        break;
                    }
                case "xp_instance_regread":
                case "xp_regread":
                    {
                        var valueName = ex.Args.Count > 2 ? Values.ToText(Eval(ex.Args[2].Value)) : null;
                        object result = null;
                        if (valueName != null)
                        {
                            if (valueName.Equals("BackupDirectory", StringComparison.OrdinalIgnoreCase)) result = Server.BackupDir;
                            else if (valueName.Equals("DefaultData", StringComparison.OrdinalIgnoreCase) || valueName.Equals("DefaultLog", StringComparison.OrdinalIgnoreCase)) result = Server.DataDir;
                        }
                        var outArg = ex.Args.Skip(3).FirstOrDefault(a => a.Output && a.Value is VarExpr);
                        if (outArg != null && _frame.Vars.TryGetValue(((VarExpr)outArg.Value).Name, out var v)) v.Value = Values.ToStorage(result, v.Type);
                        else if (outArg == null) { sink.Result(new List<ColInfo> { new ColInfo("Value", new SqlType("nvarchar", 4000)), new ColInfo("Data", new SqlType("nvarchar", 4000)) }, new List<object[]> { new object[] { valueName, result } }); }
                        break;
                    }
                case "sp_rename": SpRename(ex); break;
                case "sp_addextendedproperty": case "sp_updateextendedproperty": case "sp_dropextendedproperty": ExtendedProperty(ex, lname); break;
                // In SQL Server these are working system procedures; in this stub each one fails
                // with error 50000 instead of running.
                case "sp_refreshview": case "sp_recompile": case "sp_updatestats":
                case "sp_configure": case "sp_who": case "sp_who2": case "sp_lock":
                    throw new SqlError(50000, 16, $"{name} is not supported by this server.");
                default:
                    {
                        if (ex.Proc.Count >= 3 && !ex.Proc[ex.Proc.Count - 3].Equals(DatabaseName, StringComparison.OrdinalIgnoreCase)) { status = RunOtherProc(ex.Proc[ex.Proc.Count - 3], ex, sink); break; }
                        if (!Cat.Procs.TryGetValue(name, out var proc)) throw new SqlError(2812, 16, $"Could not find stored procedure '{name}'.");
                        status = RunProc(proc, ex, sink);
                        break;
                    }
            }
            if (ex.RetVar != null && _frame.Vars.TryGetValue(ex.RetVar, out var rv)) rv.Value = (long)status;
        }

        /// <summary>sp_add/update/dropextendedproperty at database level: each property is a row of the catalog table
        /// (kind 'X', its value as JSON), which ::fn_listextendedproperty reads.</summary>
        void ExtendedProperty(ExecStmt ex, string proc)
        {
            var names = proc == "sp_dropextendedproperty" ? new[] { "@name", "@level0type" } : new[] { "@name", "@value", "@level0type" };
            object Arg(string p)
            {
                int i = Array.IndexOf(names, p);
                var a = ex.Args.FirstOrDefault(x => p.Equals(x.Name, StringComparison.OrdinalIgnoreCase)) ?? (i < ex.Args.Count && ex.Args[i].Name == null ? ex.Args[i] : null);
                return a == null || a.Value is DefaultExpr ? null : Eval(a.Value);
            }
            var name = Values.ToText(Arg("@name"));
            // This stub attaches extended properties to the database only, and any level0 type
            // makes the call fail. SQL Server's procedures also take level0 to level2 types and
            // names, which attach a property to a schema, table, column and so on.
            if (Arg("@level0type") != null) throw new SqlError(50000, 16, $"{proc} is supported by this server at database level only.");
            bool exists = Scalar($"SELECT 1 FROM {Catalog.CatalogTable} WHERE kind = 'X' AND name = $n", ("$n", name)) != null;
            if (proc == "sp_addextendedproperty" && exists) throw new SqlError(15233, 16, $"Property cannot be added. Property '{name}' already exists for 'database'.");
            if (proc != "sp_addextendedproperty" && !exists) throw new SqlError(15217, 16, $"Property cannot be updated or deleted. Property '{name}' does not exist for 'database'.");
            if (proc == "sp_dropextendedproperty") Catalog.Delete(Conn, "X", name);
            else Scalar($"INSERT OR REPLACE INTO {Catalog.CatalogTable} (kind, name, def) VALUES ('X', $n, $d)", ("$n", name), ("$d", System.Text.Json.JsonSerializer.Serialize(Arg("@value"))));
        }

        List<(string Name, SqlType Type, bool Output, Expr Default)> ParseParamDecls(string text)
        {
            var list = new List<(string, SqlType, bool, Expr)>();
            if (string.IsNullOrWhiteSpace(text)) return list;
            // parse "@a int, @b nvarchar(10) = N'x' OUTPUT" with the statement parser
            var p = new Parser("DECLARE " + System.Text.RegularExpressions.Regex.Replace(text, @"\b(OUTPUT|OUT|READONLY)\b", "", System.Text.RegularExpressions.RegexOptions.IgnoreCase));
            var decl = (DeclareStmt)p.ParseBatch()[0];
            var outputs = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (System.Text.RegularExpressions.Match m in System.Text.RegularExpressions.Regex.Matches(text, @"(@[\w@#$]+)[^,]*?\b(OUTPUT|OUT)\b", System.Text.RegularExpressions.RegexOptions.IgnoreCase))
                outputs.Add(m.Groups[1].Value);
            foreach (var v in decl.Vars) list.Add((v.Name, v.Type, outputs.Contains(v.Name), v.Init));
            return list;
        }

        int RunProc(ProcModel proc, ExecStmt ex, IResultSink sink)
        {
            var decls = ParseParamDecls(proc.ParamsText);
            var frame = new Frame();
            var binds = new List<(string Caller, string Param)>();
            for (int i = 0; i < decls.Count; i++)
            {
                var d = decls[i];
                var arg = ex.Args.FirstOrDefault(a => a.Name != null && a.Name.Equals(d.Name, StringComparison.OrdinalIgnoreCase)) ?? (i < ex.Args.Count && ex.Args[i].Name == null ? ex.Args[i] : null);
                object val;
                if (arg == null || arg.Value is DefaultExpr)
                {
                    if (d.Default == null && arg == null) throw new SqlError(201, 16, $"Procedure or function '{proc.Name}' expects parameter '{d.Name}', which was not supplied.");
                    val = d.Default == null ? null : Eval(d.Default);
                }
                else val = Eval(arg.Value);
                frame.Vars[d.Name.ToLowerInvariant()] = new Var { Type = d.Type, Value = Values.ToStorage(val, d.Type) };
                if (arg != null && arg.Output && d.Output && arg.Value is VarExpr ve) binds.Add((ve.Name, d.Name));
            }
            var saved = _frame;
            _frame = frame;
            try { ExecList(new Parser(proc.BodyText).ParseBatch(), sink); }
            catch (ReturnSignal) { }
            finally { _frame = saved; }
            foreach (var (caller, param) in binds)
                if (_frame.Vars.TryGetValue(caller, out var cv)) cv.Value = Values.ToStorage(frame.Vars[param.ToLowerInvariant()].Value, cv.Type);
            return frame.ReturnStatus ?? 0;
        }

        /// <summary>Runs a user-defined scalar function (called from SQLite as tsql_udf, see Functions.Register): its body in a
        /// frame of its own, where an error ends the statement that calls it; answers the value of its RETURN.</summary>
        public object CallFunction(string name, object[] args)
        {
            if (!Cat.Funcs.TryGetValue(name, out var fn)) throw new SqlError(4121, 16, $"Cannot find either column or the user-defined function \"{name}\".");
            var decls = ParseParamDecls(fn.ParamsText);
            if (args.Length != decls.Count) throw new SqlError(313, 16, $"An insufficient number of arguments were supplied for the procedure or function {name}.");
            var frame = new Frame { Returns = new Parser(fn.ReturnsText).ParseType() };
            for (int i = 0; i < decls.Count; i++) frame.Vars[decls[i].Name.ToLowerInvariant()] = new Var { Type = decls[i].Type, Value = Values.ToStorage(args[i], decls[i].Type) };
            var saved = _frame;
            _frame = frame;
            _tryDepth++;
            try { ExecList(new Parser(fn.BodyText).ParseBatch(), null); }
            catch (ReturnSignal) { }
            finally { _frame = saved; _tryDepth--; }
            return frame.ReturnValue;
        }

        /// <summary>Runs a stored procedure called by RPC (by name) with typed parameters.</summary>
        public void RunRpcProc(string name, IList<(string Name, SqlType Type, object Value, bool Output)> ps, IResultSink sink)
        {
            var ex = new ExecStmt { Proc = name.Split('.').Select(x => x.Trim('[', ']')).ToList() };
            var frame = new Frame();
            int i = 0;
            foreach (var p in ps)
            {
                var vn = "@__rpc" + (i++);
                frame.Vars[vn] = new Var { Type = p.Type, Value = Values.ToStorage(p.Value, p.Type) };
                ex.Args.Add(new ExecArg { Name = string.IsNullOrEmpty(p.Name) ? null : p.Name.ToLowerInvariant(), Value = new VarExpr { Name = vn }, Output = p.Output });
            }
            var saved = _frame;
            _frame = frame;
            int status = 0;
            try
            {
                string lname = ex.Proc[ex.Proc.Count - 1].ToLowerInvariant();
                if (Cat.Procs.TryGetValue(ex.Proc.Last(), out var proc)) status = RunProc(proc, ex, sink);
                else ExecProc(ex, sink);
            }
            catch (SqlError e) { sink.Error(e); sink.Done(null, true); }
            finally { _frame = saved; }
            sink.ReturnStatus(status);
            i = 0;
            foreach (var p in ps)
            {
                var vn = "@__rpc" + (i++);
                if (p.Output) sink.ReturnValue(p.Name, p.Type, frame.Vars[vn].Value);
            }
        }
        #endregion
    }
}
