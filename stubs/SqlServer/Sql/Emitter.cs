// Stand-in for Microsoft SQL Server (stubs/SqlServer): turns parsed T-SQL into SQLite SQL and works out the SQL Server
// type of every result column, so that the client gets int, bit, decimal, datetime, ... as SQL Server would send them.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace SqlServerStandIn.Sql
{
    public sealed class ColInfo
    {
        public string Name; public SqlType Type; public string BaseTable; public string BaseColumn;
        public ColInfo(string name, SqlType type) { Name = name; Type = type; }
    }

    public interface IEmitHost
    {
        Catalog Cat { get; }
        TableModel TempTable(string name);
        SqlType VarType(string name);          // null when not declared
        string TableVarName(string name);       // physical temp table of a table variable, or null
        string DatabaseName { get; }
        string LoginName { get; }
        string AppName { get; }
        IEnumerable<string> DatabaseNames();
        string Schema { get; }                              // the attached database whose procedure runs, null for the own one
        Catalog OtherDatabase(string db, out string schema); // a database of a three-part name, attached; its catalog
    }

    public sealed class SourceInfo { public string Alias; public List<ColInfo> Cols; public bool HasRowid; public Query ApplyQuery; public Scope ApplyScope; }
    public sealed class Scope
    {
        public Scope Parent; public List<SourceInfo> Sources = new List<SourceInfo>(); public List<ColInfo> SelectAliases;
        public Dictionary<string, List<ColInfo>> Ctes;
        public List<ColInfo> FindCte(string name)
        {
            for (var s = this; s != null; s = s.Parent) if (s.Ctes != null && s.Ctes.TryGetValue(name, out var c)) return c;
            return null;
        }
    }

    public sealed class Emitter
    {
        readonly IEmitHost _h;
        public readonly HashSet<string> UsedParams = new HashSet<string>();
        public Emitter(IEmitHost host) { _h = host; }

        static string Q(string s) => Catalog.Q(s);
        public static string Lit(string s) => s == null ? "NULL" : "'" + s.Replace("'", "''") + "'";
        public static string ParamName(string var) => "@v_" + new string(var.TrimStart('@').Select(c => char.IsLetterOrDigit(c) || c == '_' ? c : '_').ToArray()).ToLowerInvariant() + "_" + ((uint)var.ToLowerInvariant().GetHashCode() % 1000);

        #region Queries
        public (string Sql, List<ColInfo> Cols) Query(Query q, Scope outer = null)
        {
            var scope = new Scope { Parent = outer };
            var sb = new StringBuilder();
            if (q.With != null)
            {
                scope.Ctes = new Dictionary<string, List<ColInfo>>(StringComparer.OrdinalIgnoreCase);
                sb.Append("WITH ");
                bool first = true;
                foreach (var (name, cols, cq) in q.With)
                {
                    if (!first) sb.Append(", ");
                    first = false;
                    // a recursive CTE sees itself: give it the anchor's columns first
                    var anchor = Query(new Query { Cores = { cq.Cores[0] } }, scope);
                    var acols = anchor.Cols.Select((c, i) => new ColInfo(cols != null && i < cols.Count ? cols[i] : c.Name, c.Type)).ToList();
                    scope.Ctes[name] = acols;
                    var e = Query(cq, scope);
                    var ccols = e.Cols.Select((c, i) => new ColInfo(cols != null && i < cols.Count ? cols[i] : c.Name, c.Type)).ToList();
                    scope.Ctes[name] = ccols;
                    sb.Append(Q(name));
                    if (cols != null) sb.Append(" (").Append(string.Join(", ", cols.Select(Q))).Append(')');
                    sb.Append(" AS (").Append(e.Sql).Append(')');
                }
                sb.Append(' ');
            }
            List<ColInfo> resultCols = null;
            for (int i = 0; i < q.Cores.Count; i++)
            {
                if (i > 0) sb.Append(' ').Append(q.SetOps[i - 1]).Append(' ');
                var core = q.Cores[i];
                bool single = q.Cores.Count == 1;
                var (sql, cols, coreScope) = Core(core, scope, single ? q.OrderBy : null, single ? q.Offset : null, single ? q.Fetch : null);
                if (!single && (core.Top != null)) sql = "SELECT * FROM (" + sql + ")";
                sb.Append(sql);
                if (resultCols == null) resultCols = cols;
                else
                {
                    for (int k = 0; k < Math.Min(resultCols.Count, cols.Count); k++)
                        resultCols[k] = new ColInfo(resultCols[k].Name, Higher(resultCols[k].Type, cols[k].Type));
                }
            }
            if (q.Cores.Count > 1)
            {
                if (q.OrderBy != null)
                {
                    var os = new Scope { Parent = scope, SelectAliases = resultCols };
                    sb.Append(" ORDER BY ").Append(string.Join(", ", q.OrderBy.Select(o => OrderTerm(o, os, resultCols))));
                }
                AppendLimit(sb, null, q.Offset, q.Fetch, scope);
            }
            return (sb.ToString(), resultCols);
        }

        string OrderTerm(OrderItem o, Scope s, List<ColInfo> resultCols)
        {
            string sql;
            if (o.E is LitExpr l && l.Value is long n && resultCols != null) sql = n.ToString(CultureInfo.InvariantCulture);
            else if (o.E is ColExpr c && c.Parts.Count == 1 && resultCols != null && resultCols.Any(r => r.Name != null && r.Name.Equals(c.Name, StringComparison.OrdinalIgnoreCase))
                     && !s.Sources.Any(src => src.Cols.Any(cc => cc.Name.Equals(c.Name, StringComparison.OrdinalIgnoreCase))))
                sql = Q(c.Name);
            else sql = Expr(o.E, s).Sql;
            return sql + (o.Desc ? " DESC" : "");
        }

        void AppendLimit(StringBuilder sb, Expr top, Expr offset, Expr fetch, Scope s)
        {
            if (top != null && fetch == null && offset == null) sb.Append(" LIMIT ").Append(Expr(top, s).Sql);
            else if (offset != null)
            {
                string lim = fetch != null ? Expr(fetch, s).Sql : "-1";
                if (top != null) lim = $"min({lim}, {Expr(top, s).Sql})";
                sb.Append(" LIMIT ").Append(lim).Append(" OFFSET ").Append(Expr(offset, s).Sql);
            }
        }

        (string Sql, List<ColInfo> Cols, Scope Scope) Core(SelectCore c, Scope outer, List<OrderItem> orderBy, Expr offset, Expr fetch)
        {
            var scope = new Scope { Parent = outer };
            string from = c.From != null ? Source(c.From, scope) : null;
            var sb = new StringBuilder("SELECT ");
            if (c.Distinct) sb.Append("DISTINCT ");
            if (c.TopPercent) throw new SqlError(50000, 16, "TOP ... PERCENT is not supported by this server.");
            var cols = new List<ColInfo>();
            var parts = new List<string>();
            foreach (var it in c.Items)
            {
                if (it.E is StarExpr st)
                {
                    var srcs = st.Qualifier == null ? scope.Sources : scope.Sources.Where(s => s.Alias.Equals(st.Qualifier.Last(), StringComparison.OrdinalIgnoreCase)).ToList();
                    if (st.Qualifier != null && srcs.Count == 0) throw new SqlError(4104, 16, $"The multi-part identifier \"{string.Join(".", st.Qualifier)}\" could not be bound.");
                    if (scope.Sources.Count == 0) throw new SqlError(263, 16, "Must specify table to select from.");
                    foreach (var s in srcs)
                        foreach (var col in s.Cols)
                        {
                            parts.Add(Q(s.Alias) + "." + Q(col.Name));
                            cols.Add(new ColInfo(col.Name, col.Type) { BaseTable = col.BaseTable, BaseColumn = col.BaseColumn });
                        }
                    continue;
                }
                var (sql, type) = Expr(it.E, scope);
                string name = it.AssignVar != null ? it.AssignVar : it.Alias ?? (it.E is ColExpr ce ? ce.Name : "");
                parts.Add(sql + " AS " + Q(name.Length == 0 ? "__c" + parts.Count : name));
                var ci = new ColInfo(name, type);
                if (it.E is ColExpr ce2) { var bc = ResolveCol(ce2, scope); if (bc.Col != null) { ci.BaseTable = bc.Col.BaseTable; ci.BaseColumn = bc.Col.BaseColumn; } }
                cols.Add(ci);
            }
            sb.Append(string.Join(", ", parts));
            if (from != null) sb.Append(" FROM ").Append(from);
            if (c.Where != null) sb.Append(" WHERE ").Append(Cond(c.Where, scope));
            if (c.GroupBy != null) sb.Append(" GROUP BY ").Append(string.Join(", ", c.GroupBy.Select(g => Expr(g, scope).Sql)));
            if (c.Having != null) sb.Append(" HAVING ").Append(Cond(c.Having, scope));
            if (orderBy != null)
            {
                scope.SelectAliases = cols;
                sb.Append(" ORDER BY ").Append(string.Join(", ", orderBy.Select(o => OrderTerm(o, scope, cols))));
            }
            AppendLimit(sb, c.Top, offset, fetch, scope);
            return (sb.ToString(), cols, scope);
        }

        string Source(TableSource src, Scope scope)
        {
            switch (src)
            {
                case JoinSource j:
                    {
                        var l = Source(j.L, scope);
                        if (j.Kind == "CROSS APPLY" || j.Kind == "OUTER APPLY")
                        {
                            // SQLite has no APPLY: a single-row APPLY becomes correlated scalar subqueries, one per column used
                            if (!(j.R is DerivedSource ad) || !SingleRow(ad.Q))
                                throw new SqlError(50000, 16, $"{j.Kind} over a table source that may return more than one row is not supported by this server.");
                            var (asql, acols) = Query(ad.Q, scope);
                            string aalias = ad.Alias ?? "__apply" + scope.Sources.Count;
                            scope.Sources.Add(new SourceInfo { Alias = aalias, Cols = acols, ApplyQuery = ad.Q, ApplyScope = scope });
                            return j.Kind == "CROSS APPLY"
                                ? $"{l} INNER JOIN (SELECT 1 AS __a) AS {Q(aalias)} ON EXISTS ({asql})"
                                : $"{l} LEFT JOIN (SELECT 1 AS __a) AS {Q(aalias)} ON 1";
                        }
                        var r = Source(j.R, scope);
                        switch (j.Kind)
                        {
                            case "CROSS": return $"{l} CROSS JOIN {r}";
                            case "INNER": return $"{l} INNER JOIN {r} ON {Cond(j.On, scope)}";
                            default: return $"{l} {j.Kind} OUTER JOIN {r} ON {Cond(j.On, scope)}";
                        }
                    }
                case DerivedSource d:
                    {
                        var (sql, cols) = Query(d.Q, scope.Parent == null ? null : scope.Parent);
                        string alias = d.Alias ?? "__derived" + scope.Sources.Count;
                        if (d.ColAliases != null) cols = cols.Select((c, i) => new ColInfo(i < d.ColAliases.Count ? d.ColAliases[i] : c.Name, c.Type)).ToList();
                        scope.Sources.Add(new SourceInfo { Alias = alias, Cols = cols });
                        if (d.ColAliases != null)
                            return $"(WITH __ca ({string.Join(", ", d.ColAliases.Select(Q))}) AS ({sql}) SELECT * FROM __ca) AS {Q(alias)}";
                        return $"({sql}) AS {Q(alias)}";
                    }
                case ValuesSource v:
                    {
                        string alias = v.Alias ?? "__values";
                        var rows = v.Rows.Select(r => r.Select(e => Expr(e, scope)).ToList()).ToList();
                        var cols = rows[0].Select((e, i) => new ColInfo(v.ColAliases != null && i < v.ColAliases.Count ? v.ColAliases[i] : "column" + (i + 1), e.Type)).ToList();
                        var sb = new StringBuilder("(");
                        for (int ri = 0; ri < rows.Count; ri++)
                        {
                            if (ri > 0) sb.Append(" UNION ALL ");
                            sb.Append("SELECT ").Append(string.Join(", ", rows[ri].Select((e, i) => e.Sql + " AS " + Q(cols[i].Name))));
                        }
                        sb.Append(") AS ").Append(Q(alias));
                        scope.Sources.Add(new SourceInfo { Alias = alias, Cols = cols });
                        return sb.ToString();
                    }
                case NamedSource n:
                    {
                        if (n.FuncArgs != null && n.Table.Equals("fn_listextendedproperty", StringComparison.OrdinalIgnoreCase) && n.FuncArgs.Count == 7)
                        {
                            // Only database-level properties are kept (Session.ExtendedProperty): a level-0 type asks for none.
                            var a = n.FuncArgs.Select(e => e is DefaultExpr ? "NULL" : Expr(e, scope).Sql).ToList();
                            string fa = n.Alias ?? n.Table, nv = "CAST(NULL AS TEXT)";
                            var fc = new List<ColInfo> { new ColInfo("objtype", SqlType.SysName), new ColInfo("objname", SqlType.SysName), new ColInfo("name", SqlType.SysName), new ColInfo("value", new SqlType("sql_variant")) };
                            scope.Sources.Add(new SourceInfo { Alias = fa, Cols = fc });
                            return $"(SELECT {nv} AS objtype, {nv} AS objname, name COLLATE tsql_ci AS name, json_extract(def, '$') AS value FROM {Catalog.CatalogTable} " +
                                   $"WHERE kind = 'X' AND ({a[0]} IS NULL OR name = {a[0]}) AND {a[1]} IS NULL) AS {Q(fa)}";
                        }
                        if (n.FuncArgs != null) throw new SqlError(208, 16, $"Invalid object name '{string.Join(".", n.Name)}'.");
                        var (sql, cols, alias, rowid) = NamedTable(n.Name, n.Alias, scope);
                        scope.Sources.Add(new SourceInfo { Alias = alias, Cols = cols, HasRowid = rowid });
                        return sql;
                    }
            }
            throw new SqlError(50000, 16, "Unsupported table source.");
        }

        /// <summary>Resolves a table name (table, view, temp table, table variable, CTE or catalog view).</summary>
        (string Sql, List<ColInfo> Cols, string Alias, bool Rowid) NamedTable(List<string> name, string alias, Scope scope)
        {
            string table = name[name.Count - 1];
            string schema = name.Count >= 2 ? name[name.Count - 2] : null;
            string db = name.Count >= 3 ? name[name.Count - 3] : null;
            if (table.StartsWith("@"))
            {
                var phys = _h.TableVarName(table.ToLowerInvariant()) ?? throw new SqlError(1087, 16, $"Must declare the table variable \"{table}\".");
                var tm = _h.TempTable(phys);
                return ($"{Q(phys)} AS {Q(alias ?? table)}", TableCols(tm), alias ?? table, true);
            }
            var cat = _h.Cat;
            string pre = _h.Schema == null ? "" : Q(_h.Schema) + ".";
            bool systemView = schema != null && (schema.Equals("INFORMATION_SCHEMA", StringComparison.OrdinalIgnoreCase) || schema.Equals("sys", StringComparison.OrdinalIgnoreCase))
                || table.Equals("sysobjects", StringComparison.OrdinalIgnoreCase) || table.Equals("sysdatabases", StringComparison.OrdinalIgnoreCase);
            if (db != null && !db.Equals(_h.DatabaseName, StringComparison.OrdinalIgnoreCase) && !(db.Equals("tempdb", StringComparison.OrdinalIgnoreCase) && table.StartsWith("#")))
            {
                if (db.Equals("master", StringComparison.OrdinalIgnoreCase) && schema != null && (schema.Equals("sys", StringComparison.OrdinalIgnoreCase) || schema.Equals("dbo", StringComparison.OrdinalIgnoreCase)) &&
                    (table.Equals("databases", StringComparison.OrdinalIgnoreCase) || table.Equals("sysdatabases", StringComparison.OrdinalIgnoreCase)))
                { }
                else if (systemView || table.StartsWith("#")) throw new SqlError(50000, 16, $"Queries across databases ('{db}') are not supported by this server.");
                else { cat = _h.OtherDatabase(db, out var other); pre = Q(other) + "."; }
            }
            if (systemView)
            {
                var (sql, cols) = SystemView((schema ?? "sys").ToUpperInvariant(), table.ToLowerInvariant());
                var a = alias ?? table;
                return ($"({sql}) AS {Q(a)}", cols, a, false);
            }
            if (schema == null)
            {
                var cte = scope.FindCte(table);
                if (cte != null) return (alias != null ? $"{Q(table)} AS {Q(alias)}" : Q(table), cte, alias ?? table, false);
            }
            if (table.StartsWith("#"))
            {
                var tm = _h.TempTable(table) ?? throw new SqlError(208, 16, $"Invalid object name '{table}'.");
                return (alias != null ? $"{Q(tm.Physical)} AS {Q(alias)}" : Q(tm.Physical), TableCols(tm), alias ?? table, true);
            }
            if (cat.Tables.TryGetValue(table, out var t))
                return (alias != null || pre != "" ? $"{pre}{Q(t.Name)} AS {Q(alias ?? t.Name)}" : Q(t.Name), TableCols(t), alias ?? t.Name, true);
            if (cat == _h.Cat && _h.Cat.Views.TryGetValue(table, out var v))
            {
                var vq = new Parser(v.QueryText).ParseQuery();
                var cols = Query(vq).Cols;
                if (v.Cols != null) cols = cols.Select((c, i) => new ColInfo(i < v.Cols.Count ? v.Cols[i] : c.Name, c.Type)).ToList();
                return (alias != null || pre != "" ? $"{pre}{Q(v.Name)} AS {Q(alias ?? v.Name)}" : Q(v.Name), cols, alias ?? v.Name, false);
            }
            throw new SqlError(208, 16, $"Invalid object name '{string.Join(".", name)}'.");
        }

        static bool SingleRow(Query q)
        {
            if (q.Cores.Count != 1) return false;
            var c = q.Cores[0];
            if (c.Top is LitExpr l && l.Value is long n && n == 1) return true;
            if (q.Fetch is LitExpr f && f.Value is long m && m == 1) return true;
            return c.GroupBy == null && c.Items.Count > 0 && c.Items.All(i => i.E is FuncExpr fe && fe.Over == null && (fe.Fn == "COUNT" || fe.Fn == "COUNT_BIG" || fe.Fn == "SUM" || fe.Fn == "MIN" || fe.Fn == "MAX" || fe.Fn == "AVG"));
        }

        string ApplyColumn(SourceInfo src, ColInfo col)
        {
            var q = src.ApplyQuery;
            var c = q.Cores[0];
            int idx = src.Cols.IndexOf(col);
            var core = new SelectCore { Distinct = c.Distinct, Top = c.Top, Items = { c.Items[idx] }, From = c.From, Where = c.Where, GroupBy = c.GroupBy, Having = c.Having };
            var sub = new Query { With = q.With, Cores = { core }, OrderBy = q.OrderBy, Offset = q.Offset, Fetch = q.Fetch };
            return "(" + Query(sub, src.ApplyScope).Sql + ")";
        }

        static List<ColInfo> TableCols(TableModel t) => t.Columns.Select(c => new ColInfo(c.Name, c.SqlType() ?? SqlType.NVarCharMax) { BaseTable = t.Name, BaseColumn = c.Name }).ToList();

        (string, List<ColInfo>) SystemView(string schema, string name)
        {
            var tables = _h.Cat.Tables.Values.OrderBy(t => t.Name, StringComparer.OrdinalIgnoreCase).ToList();
            var views = _h.Cat.Views.Values.OrderBy(t => t.Name, StringComparer.OrdinalIgnoreCase).ToList();
            var nv = SqlType.SysName;
            string db = _h.DatabaseName;
            var rows = new List<string[]>();
            List<ColInfo> cols;
            // Object ids come from string.GetHashCode, which .NET randomizes per process. The same
            // name therefore gets a different object_id after each restart. SQL Server stores
            // object ids and keeps them stable.
            int ObjId(string n) => 1000 + (int)((uint)n.ToLowerInvariant().GetHashCode() % 1000000000u);
            if (schema == "INFORMATION_SCHEMA" && name == "tables")
            {
                cols = new List<ColInfo> { new ColInfo("TABLE_CATALOG", nv), new ColInfo("TABLE_SCHEMA", nv), new ColInfo("TABLE_NAME", nv), new ColInfo("TABLE_TYPE", new SqlType("varchar", 10)) };
                rows.AddRange(tables.Select(t => new[] { Lit(db), "'dbo'", Lit(t.Name), "'BASE TABLE'" }));
                rows.AddRange(views.Select(t => new[] { Lit(db), "'dbo'", Lit(t.Name), "'VIEW'" }));
            }
            else if (schema == "INFORMATION_SCHEMA" && name == "columns")
            {
                cols = new List<ColInfo> { new ColInfo("TABLE_CATALOG", nv), new ColInfo("TABLE_SCHEMA", nv), new ColInfo("TABLE_NAME", nv), new ColInfo("COLUMN_NAME", nv),
                    new ColInfo("ORDINAL_POSITION", SqlType.Int), new ColInfo("COLUMN_DEFAULT", new SqlType("nvarchar", 4000)), new ColInfo("IS_NULLABLE", new SqlType("varchar", 3)),
                    new ColInfo("DATA_TYPE", nv), new ColInfo("CHARACTER_MAXIMUM_LENGTH", SqlType.Int), new ColInfo("NUMERIC_PRECISION", new SqlType("tinyint")), new ColInfo("NUMERIC_SCALE", SqlType.Int) };
                // Only base tables are listed. SQL Server's INFORMATION_SCHEMA.COLUMNS also lists
                // the columns of views, so views get no rows here.
                foreach (var t in tables)
                    for (int i = 0; i < t.Columns.Count; i++)
                    {
                        var c = t.Columns[i]; var st = c.SqlType() ?? SqlType.NVarCharMax;
                        // Every integer type reports NUMERIC_PRECISION 10 here. SQL Server reports
                        // 19 for bigint, 5 for smallint and 3 for tinyint, and also fills
                        // precision for float, real and money, which get NULL here.
                        rows.Add(new[] { Lit(db), "'dbo'", Lit(t.Name), Lit(c.Name), (i + 1).ToString(), c.DefaultSql == null ? "NULL" : Lit("(" + c.DefaultSql + ")"), c.Nullable ? "'YES'" : "'NO'",
                            Lit(st.Name), st.IsString || st.IsBinary ? (st.Length == -1 ? "-1" : st.Length.ToString()) : "NULL", st.IsDecimal ? st.Precision.ToString() : st.IsInteger ? "10" : "NULL", st.IsDecimal ? st.Scale.ToString() : st.IsInteger ? "0" : "NULL" });
                    }
            }
            else if (name == "tables" || name == "objects" || name == "views" || name == "procedures" || name == "sysobjects")
            {
                cols = new List<ColInfo> { new ColInfo("name", nv), new ColInfo("object_id", SqlType.Int), new ColInfo("schema_id", SqlType.Int), new ColInfo("type", new SqlType("char", 2)),
                    new ColInfo("type_desc", new SqlType("nvarchar", 60)), new ColInfo("id", SqlType.Int), new ColInfo("xtype", new SqlType("char", 2)), new ColInfo("parent_object_id", SqlType.Int) };
                // All five names share the one column list from above. So sys.tables, sys.views
                // and sys.procedures here also carry the id and xtype columns, which SQL Server
                // only has on sysobjects. They also lack columns SQL Server returns, such as
                // create_date and is_ms_shipped, and selecting those fails as an invalid column.
                if (name != "views" && name != "procedures") rows.AddRange(tables.Select(t => new[] { Lit(t.Name), ObjId(t.Name).ToString(), "1", "'U '", "'USER_TABLE'", ObjId(t.Name).ToString(), "'U '", "0" }));
                if (name == "objects" || name == "sysobjects" || name == "views") rows.AddRange(views.Select(t => new[] { Lit(t.Name), ObjId(t.Name).ToString(), "1", "'V '", "'VIEW'", ObjId(t.Name).ToString(), "'V '", "0" }));
                if (name == "objects" || name == "sysobjects" || name == "procedures") rows.AddRange(_h.Cat.Procs.Values.Select(t => new[] { Lit(t.Name), ObjId(t.Name).ToString(), "1", "'P '", "'SQL_STORED_PROCEDURE'", ObjId(t.Name).ToString(), "'P '", "0" }));
                if (name == "objects" || name == "sysobjects")
                    foreach (var t in tables)
                    {
                        if (t.Pk != null) rows.Add(new[] { Lit(t.Pk.Name), ObjId(t.Pk.Name).ToString(), "1", "'PK'", "'PRIMARY_KEY_CONSTRAINT'", ObjId(t.Pk.Name).ToString(), "'PK'", ObjId(t.Name).ToString() });
                        foreach (var f in t.Fks) rows.Add(new[] { Lit(f.Name), ObjId(f.Name).ToString(), "1", "'F '", "'FOREIGN_KEY_CONSTRAINT'", ObjId(f.Name).ToString(), "'F '", ObjId(t.Name).ToString() });
                        foreach (var u in t.Uniques) rows.Add(new[] { Lit(u.Name), ObjId(u.Name).ToString(), "1", "'UQ'", "'UNIQUE_CONSTRAINT'", ObjId(u.Name).ToString(), "'UQ'", ObjId(t.Name).ToString() });
                        foreach (var k in t.Checks) rows.Add(new[] { Lit(k.Name), ObjId(k.Name).ToString(), "1", "'C '", "'CHECK_CONSTRAINT'", ObjId(k.Name).ToString(), "'C '", ObjId(t.Name).ToString() });
                        foreach (var c in t.Columns.Where(c => c.DefaultName != null)) rows.Add(new[] { Lit(c.DefaultName), ObjId(c.DefaultName).ToString(), "1", "'D '", "'DEFAULT_CONSTRAINT'", ObjId(c.DefaultName).ToString(), "'D '", ObjId(t.Name).ToString() });
                    }
            }
            else if (name == "columns")
            {
                cols = new List<ColInfo> { new ColInfo("object_id", SqlType.Int), new ColInfo("name", nv), new ColInfo("column_id", SqlType.Int), new ColInfo("is_nullable", SqlType.Bit), new ColInfo("is_identity", SqlType.Bit), new ColInfo("max_length", new SqlType("smallint")) };
                // Only table columns are listed. SQL Server's sys.columns also holds rows for the
                // columns of views and table-valued functions.
                foreach (var t in tables)
                    for (int i = 0; i < t.Columns.Count; i++)
                    {
                        var c = t.Columns[i];
                        rows.Add(new[] { ObjId(t.Name).ToString(), Lit(c.Name), (i + 1).ToString(), c.Nullable ? "1" : "0", c.Identity ? "1" : "0", (ColLength(c) ?? -1).ToString() });
                    }
            }
            else if (name == "databases" || name == "sysdatabases")
            {
                cols = new List<ColInfo> { new ColInfo("name", nv), new ColInfo("database_id", SqlType.Int), new ColInfo("dbid", new SqlType("smallint")), new ColInfo("state_desc", new SqlType("nvarchar", 60)) };
                int id = 1;
                foreach (var d in _h.DatabaseNames()) { rows.Add(new[] { Lit(d), id.ToString(), id.ToString(), "'ONLINE'" }); id++; }
            }
            else if (name == "schemas")
            {
                cols = new List<ColInfo> { new ColInfo("name", nv), new ColInfo("schema_id", SqlType.Int), new ColInfo("principal_id", SqlType.Int) };
                // Only dbo is returned. SQL Server's sys.schemas also lists guest,
                // INFORMATION_SCHEMA, sys and the fixed database role schemas.
                rows.Add(new[] { "'dbo'", "1", "1" });
            }
            else throw new SqlError(208, 16, $"Invalid object name '{schema}.{name}'.");
            var sb = new StringBuilder();
            var ciCols = cols.Select(c => c.Type.IsString).ToArray();
            if (rows.Count == 0)
                sb.Append("SELECT ").Append(string.Join(", ", cols.Select(c => "NULL AS " + Q(c.Name)))).Append(" WHERE 0");
            else
                for (int r = 0; r < rows.Count; r++)
                {
                    if (r > 0) sb.Append(" UNION ALL ");
                    sb.Append("SELECT ").Append(string.Join(", ", rows[r].Select((v, i) => (ciCols[i] && r == 0 ? v + " COLLATE tsql_ci" : v) + " AS " + Q(cols[i].Name))));
                }
            return (sb.ToString(), cols);
        }

        public static int? ColLength(ColumnModel c)
        {
            var t = c.SqlType();
            if (t == null) return null;
            switch (t.Name)
            {
                case "int": return 4; case "bigint": return 8; case "smallint": return 2; case "tinyint": case "bit": return 1;
                case "money": case "float": case "datetime": case "timestamp": return 8; case "smallmoney": case "real": case "smalldatetime": return 4;
                // datetime2, time and datetimeoffset always give the lengths of their default
                // precision. SQL Server stores fewer bytes at lower fractional precision: for
                // example, datetime2(2) is 6 bytes and time(0) is 3, but here they are 8 and 5.
                case "uniqueidentifier": return 16; case "date": return 3; case "datetime2": return 8; case "time": return 5; case "datetimeoffset": return 10;
                case "decimal": case "numeric": return t.Precision <= 9 ? 5 : t.Precision <= 19 ? 9 : t.Precision <= 28 ? 13 : 17;
                case "nvarchar": case "nchar": return t.Length == -1 ? -1 : t.Length * 2;
                case "varchar": case "char": case "varbinary": case "binary": return t.Length;
                case "text": case "ntext": case "image": return 16;
                // Types not named above give -1, the value SQL Server uses for max types. For some
                // fixed types SQL Server reports a real size, for example 8016 for sql_variant.
                default: return -1;
            }
        }
        #endregion

        #region Columns
        (ColInfo Col, string Alias, SourceInfo Src) ResolveCol(ColExpr c, Scope s)
        {
            string col = c.Name;
            string qual = c.Parts.Count >= 2 ? c.Parts[c.Parts.Count - 2] : null;
            for (var sc = s; sc != null; sc = sc.Parent)
            {
                ColInfo found = null; string alias = null; int hits = 0; SourceInfo fsrc = null;
                foreach (var src in sc.Sources)
                {
                    if (qual != null && !src.Alias.Equals(qual, StringComparison.OrdinalIgnoreCase)) continue;
                    var ci = src.Cols.FirstOrDefault(x => x.Name != null && x.Name.Equals(col, StringComparison.OrdinalIgnoreCase));
                    if (ci != null) { if (found == null) { found = ci; alias = src.Alias; fsrc = src; } hits++; }
                    else if (qual != null && src.HasRowid && (col.Equals("rowid", StringComparison.OrdinalIgnoreCase))) { found = new ColInfo("rowid", SqlType.BigInt); alias = src.Alias; fsrc = src; hits++; }
                }
                if (found != null)
                {
                    if (hits > 1 && qual == null) throw new SqlError(209, 16, $"Ambiguous column name '{col}'.");
                    return (found, alias, fsrc);
                }
                if (qual != null && sc.Sources.Any(src => src.Alias.Equals(qual, StringComparison.OrdinalIgnoreCase)))
                    throw new SqlError(207, 16, $"Invalid column name '{col}'.");
                if (qual == null && sc.SelectAliases != null)
                {
                    var sa = sc.SelectAliases.FirstOrDefault(x => x.Name != null && x.Name.Equals(col, StringComparison.OrdinalIgnoreCase));
                    if (sa != null) return (sa, null, null);
                }
            }
            return (null, null, null);
        }

        string ColSql(ColExpr c, Scope s, out SqlType type)
        {
            var (ci, alias, src) = ResolveCol(c, s);
            if (ci != null && src != null && src.ApplyQuery != null) { type = ci.Type; return ApplyColumn(src, ci); }
            if (ci == null)
            {
                if (c.Parts.Count >= 2) throw new SqlError(4104, 16, $"The multi-part identifier \"{string.Join(".", c.Parts)}\" could not be bound.");
                throw new SqlError(207, 16, $"Invalid column name '{c.Name}'.");
            }
            type = ci.Type;
            return string.IsNullOrEmpty(alias) ? Q(ci.Name) : Q(alias) + "." + Q(ci.Name);
        }
        #endregion

        #region Expressions
        public string Cond(Expr e, Scope s) => Expr(e, s).Sql;

        public (string Sql, SqlType Type) Expr(Expr e, Scope s)
        {
            switch (e)
            {
                case LitExpr l: return (LitSql(l.Value), l.Type);
                case ColExpr c: { var sql = ColSql(c, s, out var t); return (sql, t); }
                case VarExpr v:
                    {
                        var t = _h.VarType(v.Name);
                        if (t == null)
                        {
                            if (_h.TableVarName(v.Name) != null) throw new SqlError(137, 15, $"Must declare the scalar variable \"{v.Name}\".");
                            throw new SqlError(137, 15, $"Must declare the scalar variable \"{v.Name}\".");
                        }
                        var p = ParamName(v.Name);
                        UsedParams.Add(p);
                        return (p, t);
                    }
                case SysVarExpr sv: return SysVar(sv.Name);
                case UnaryExpr u:
                    {
                        var (sql, t) = Expr(u.E, s);
                        if (u.Op == "NOT") return ($"(NOT {sql})", SqlType.Bit);
                        return ($"({u.Op}{sql})", t);
                    }
                case BinExpr b: return Binary(b, s);
                case FuncExpr f: return Func(f, s);
                case CastExpr c: return Cast(c, s);
                case CaseExpr c: return Case(c, s);
                case BetweenExpr b:
                    {
                        var x = Expr(b.E, s); var lo = Expr(b.Lo, s); var hi = Expr(b.Hi, s);
                        return ($"({x.Sql} {(b.Not ? "NOT " : "")}BETWEEN {Coerce(lo, x.Type)} AND {Coerce(hi, x.Type)})", SqlType.Bit);
                    }
                case InExpr ie:
                    {
                        var x = Expr(ie.E, s);
                        string list = ie.Sub != null ? Query(ie.Sub, s).Sql : string.Join(", ", ie.List.Select(i => Coerce(Expr(i, s), x.Type)));
                        return ($"({x.Sql} {(ie.Not ? "NOT " : "")}IN ({list}))", SqlType.Bit);
                    }
                case LikeExpr lk:
                    {
                        var x = Expr(lk.E, s); var p = Expr(lk.Pattern, s);
                        string sql = $"({x.Sql} {(lk.Not ? "NOT " : "")}LIKE {p.Sql}";
                        if (lk.Escape != null) sql += " ESCAPE " + Expr(lk.Escape, s).Sql;
                        return (sql + ")", SqlType.Bit);
                    }
                case IsNullExpr isn: return ($"({Expr(isn.E, s).Sql} IS {(isn.Not ? "NOT " : "")}NULL)", SqlType.Bit);
                case ExistsExpr ex: return ($"(EXISTS ({Query(ex.Sub, s).Sql}))", SqlType.Bit);
                case SubqueryExpr sq when sq.Sub.ForXmlPath:
                    {
                        var item = sq.Sub.Cores.Count == 1 && sq.Sub.Cores[0].Items.Count == 1 ? sq.Sub.Cores[0].Items[0] : null;
                        if (item == null || item.Alias != null || item.E is ColExpr || item.E is StarExpr) throw new SqlError(50000, 16, "FOR XML PATH('') is supported by this server only for one unnamed column.");
                        item.Alias = "__xml";
                        var (sql, _) = Query(sq.Sub, s);
                        return ($"(SELECT group_concat(replace(replace(replace(\"__xml\", '&', '&amp;'), '<', '&lt;'), '>', '&gt;'), '') FROM ({sql}))", SqlType.NVarCharMax);
                    }
                case SubqueryExpr sq:
                    {
                        var (sql, cols) = Query(sq.Sub, s);
                        return ($"({sql})", cols.Count > 0 ? cols[0].Type : SqlType.Int);
                    }
                case CollateExpr ce:
                    {
                        var (sql, t) = Expr(ce.E, s);
                        return ($"({sql} COLLATE {Catalog.SqliteCollation(ce.Collation)})", t);
                    }
                case StarExpr _: throw new SqlError(102, 15, "Incorrect syntax near '*'.");
                case DefaultExpr _: throw new SqlError(156, 15, "Incorrect syntax near the keyword 'DEFAULT'.");
            }
            throw new SqlError(50000, 16, "Unsupported expression.");
        }

        public static string LitSql(object v)
        {
            switch (v)
            {
                case null: return "NULL";
                case string str: return Lit(str);
                case long l: return l.ToString(CultureInfo.InvariantCulture);
                case int i: return i.ToString(CultureInfo.InvariantCulture);
                case decimal d: return d.ToString(CultureInfo.InvariantCulture);
                case double f: return f.ToString("R", CultureInfo.InvariantCulture);
                case byte[] b: return "X'" + Convert.ToHexString(b) + "'";
            }
            return Lit(Convert.ToString(v, CultureInfo.InvariantCulture));
        }

        (string, SqlType) SysVar(string name)
        {
            switch (name)
            {
                case "@@ROWCOUNT": UsedParams.Add("@__rowcount"); return ("@__rowcount", SqlType.Int);
                case "@@IDENTITY": UsedParams.Add("@__identity"); return ("@__identity", SqlType.Numeric38);
                case "@@TRANCOUNT": UsedParams.Add("@__trancount"); return ("@__trancount", SqlType.Int);
                case "@@ERROR": UsedParams.Add("@__error"); return ("@__error", SqlType.Int);
                case "@@SPID": UsedParams.Add("@__spid"); return ("@__spid", new SqlType("smallint"));
                case "@@VERSION": return (Lit(Server.VersionText), new SqlType("nvarchar", 300));
                case "@@SERVERNAME": return (Lit(Server.ServerName), SqlType.SysName);
                case "@@SERVICENAME": return ("'MSSQLSERVER'", SqlType.SysName);
                // The value is fixed here. SQL Server reports the session's language, which SET
                // LANGUAGE changes.
                case "@@LANGUAGE": return ("'us_english'", SqlType.SysName);
                // The value is fixed at 7. SQL Server reports the session's first weekday, which
                // SET DATEFIRST changes.
                case "@@DATEFIRST": return ("7", new SqlType("tinyint"));
                case "@@MAX_PRECISION": return ("38", new SqlType("tinyint"));
                // The value is always 0 here. SQL Server returns the current stored procedure
                // nesting depth, which is at least 1 inside a procedure.
                case "@@NESTLEVEL": return ("0", SqlType.Int);
                // A fixed value that does not follow the session's SET options, unlike SQL Server.
                case "@@OPTIONS": return ("5496", SqlType.Int);
            }
            throw new SqlError(137, 15, $"Must declare the scalar variable \"{name}\".");
        }

        /// <summary>Makes a value comparable with a value of the given type: strings compared with dates become canonical dates.</summary>
        string Coerce((string Sql, SqlType Type) v, SqlType target)
        {
            if (target == null || v.Type == null) return v.Sql;
            if ((target.IsDate) && (v.Type.IsString)) return target.Name == "date" ? $"tsql_todate({v.Sql})" : $"tsql_dt({v.Sql})";
            if (target.IsTime && v.Type.IsString) return $"tsql_totime({v.Sql})";
            if (target.IsGuid && v.Type.IsString) return $"upper({v.Sql})";
            if (target.IsNumeric && v.Type.IsString && !target.IsString) return $"tsql_tonum({v.Sql})";
            return v.Sql;
        }

        public string CoerceForStore((string Sql, SqlType Type) v, SqlType target, string table = null)
        {
            if (target == null) return v.Sql;
            if (v.Type == null) return target.IsDate ? (target.Name == "date" ? $"tsql_todate({v.Sql})" : $"tsql_dt({v.Sql})") : v.Sql;
            if (target.Name == "date" && v.Type.IsDate && v.Type.Name != "date") return $"tsql_todate({v.Sql})";
            if (target.IsDate && !v.Type.IsDate) return target.Name == "date" ? $"tsql_todate({v.Sql})" : $"tsql_dt({v.Sql})";
            if (target.IsTime && !v.Type.IsTime) return $"tsql_totime({v.Sql})";
            if (target.IsGuid && v.Type.IsString) return $"tsql_toguid({v.Sql})";
            if (target.Name == "bit" && !v.Type.IsNumeric) return $"tsql_tobit({v.Sql})";
            if (target.Name == "bit" && v.Type.Name != "bit") return $"tsql_tobit({v.Sql})";
            if (target.IsInteger && v.Type.IsString) return $"tsql_toint({v.Sql})";
            if (target.IsInteger && (v.Type.IsDecimal || v.Type.Name == "float" || v.Type.Name == "real" || v.Type.Name == "money")) return $"tsql_toint({v.Sql})";
            if ((target.IsDecimal || target.Name == "money" || target.Name == "smallmoney") && !v.Type.IsInteger && v.Type.Name != "bit")
                return $"tsql_todec({v.Sql}, {(target.IsDecimal ? target.Scale : 4)})";
            if (target.IsString && !v.Type.IsString && v.Type != null) return ToStr(v, target);
            if (target.IsString && target.Length > 0 && (v.Type.Length == -1 || v.Type.Length > target.Length || v.Type.Name == "text" || v.Type.Name == "ntext"))
                return table != null ? $"tsql_fit({v.Sql}, {target.Length}, {Lit(table)})" : $"tsql_trunc({v.Sql}, {target.Length}, {Lit(target.Name)})";
            if (target.IsBinary && target.Name != "timestamp" && v.Type.IsString) return $"tsql_tobin({v.Sql}, {(v.Type.IsUnicode ? 1 : 0)})";
            return v.Sql;
        }

        (string, SqlType) Binary(BinExpr b, Scope s)
        {
            var l = Expr(b.L, s);
            var r = Expr(b.R, s);
            switch (b.Op)
            {
                case "AND": case "OR": return ($"({l.Sql} {b.Op} {r.Sql})", SqlType.Bit);
                case "=": case "<>": case "<": case ">": case "<=": case ">=":
                    {
                        string ls = l.Sql, rs = r.Sql;
                        if (l.Type != null && r.Type != null)
                        {
                            if ((l.Type.IsDate || l.Type.IsTime || l.Type.IsGuid || (l.Type.IsNumeric && r.Type.IsString)) && !(r.Type.IsDate || r.Type.IsTime)) rs = Coerce(r, l.Type);
                            else if ((r.Type.IsDate || r.Type.IsTime || r.Type.IsGuid || (r.Type.IsNumeric && l.Type.IsString)) && !(l.Type.IsDate || l.Type.IsTime)) ls = Coerce(l, r.Type);
                        }
                        return ($"({ls} {b.Op} {rs})", SqlType.Bit);
                    }
                case "+":
                    {
                        if (l.Type != null && r.Type != null)
                        {
                            if (l.Type.IsString && r.Type.IsString)
                                return ($"({l.Sql} || {r.Sql})", ConcatType(l.Type, r.Type));
                            if (l.Type.IsDate && r.Type.IsNumeric) return ($"tsql_dateadd('day', {r.Sql}, {l.Sql})", l.Type);
                            if (r.Type.IsDate && l.Type.IsNumeric) return ($"tsql_dateadd('day', {l.Sql}, {r.Sql})", r.Type);
                            if (l.Type.IsNumeric && r.Type.IsNumeric) return ($"({l.Sql} + {r.Sql})", ArithType(l.Type, r.Type, "+"));
                            if (l.Type.IsNumeric || r.Type.IsNumeric) return ($"(tsql_tonum({l.Sql}) + tsql_tonum({r.Sql}))", l.Type.IsNumeric ? l.Type : r.Type);
                            if (l.Type.IsBinary && r.Type.IsBinary) return ($"({l.Sql} || {r.Sql})", SqlType.VarBinaryMax);
                        }
                        return ($"tsql_add({l.Sql}, {r.Sql})", l.Type ?? r.Type);
                    }
                case "-":
                    if (l.Type != null && l.Type.IsDate && r.Type != null && r.Type.IsNumeric) return ($"tsql_dateadd('day', -({r.Sql}), {l.Sql})", l.Type);
                    return ($"({l.Sql} - {r.Sql})", ArithType(l.Type, r.Type, "-"));
                case "*": return ($"({l.Sql} * {r.Sql})", ArithType(l.Type, r.Type, "*"));
                case "/":
                    {
                        var t = ArithType(l.Type, r.Type, "/");
                        if (t != null && !t.IsInteger) return ($"(CAST({l.Sql} AS REAL) / {r.Sql})", t);
                        return ($"({l.Sql} / {r.Sql})", t);
                    }
                case "%": return ($"({l.Sql} % {r.Sql})", ArithType(l.Type, r.Type, "%"));
                case "&": return ($"({l.Sql} & {r.Sql})", ArithType(l.Type, r.Type, "&"));
                case "|": return ($"({l.Sql} | {r.Sql})", ArithType(l.Type, r.Type, "|"));
                case "^": return ($"(({l.Sql} | {r.Sql}) - ({l.Sql} & {r.Sql}))", ArithType(l.Type, r.Type, "^"));
            }
            throw new SqlError(50000, 16, $"Operator {b.Op} is not supported by this server.");
        }

        static SqlType ConcatType(SqlType a, SqlType b)
        {
            bool uni = a.IsUnicode || b.IsUnicode;
            int len = (a.Length == -1 || b.Length == -1 || a.Name.EndsWith("text") || b.Name.EndsWith("text")) ? -1 : a.Length + b.Length;
            if (len > (uni ? 4000 : 8000)) len = -1;
            return new SqlType(uni ? "nvarchar" : "varchar", len);
        }

        public static SqlType Higher(SqlType a, SqlType b)
        {
            if (a == null) return b;
            if (b == null) return a;
            if (a.IsDecimal && b.IsDecimal)
            {
                int scale = Math.Max(a.Scale, b.Scale);
                int intDigits = Math.Max(a.Precision - a.Scale, b.Precision - b.Scale);
                return new SqlType("decimal", 0, Math.Min(38, intDigits + scale), scale);
            }
            if (a.IsString && b.IsString)
            {
                bool uni = a.IsUnicode || b.IsUnicode;
                int len = a.Length == -1 || b.Length == -1 ? -1 : Math.Max(a.Length, b.Length);
                return new SqlType(uni ? "nvarchar" : "varchar", len);
            }
            return a.Precedence >= b.Precedence ? a : b;
        }

        static SqlType ArithType(SqlType a, SqlType b, string op)
        {
            if (a == null) return b;
            if (b == null) return a;
            if (a.Name == "bit" && b.Name == "bit") return SqlType.Int;
            var h = a.Precedence >= b.Precedence ? a : b;
            if (h.Name == "bit" || h.Name == "tinyint" || h.Name == "smallint") return SqlType.Int;
            if (h.IsString) return SqlType.Float;
            if (h.IsDecimal)
            {
                var da = a.IsDecimal ? a : a.IsInteger || a.Name == "bit" ? new SqlType("decimal", 0, a.Name == "bigint" ? 19 : 10, 0) : a;
                var db = b.IsDecimal ? b : b.IsInteger || b.Name == "bit" ? new SqlType("decimal", 0, b.Name == "bigint" ? 19 : 10, 0) : b;
                if (!da.IsDecimal || !db.IsDecimal) return h;
                int p, sc;
                switch (op)
                {
                    case "*": p = da.Precision + db.Precision + 1; sc = da.Scale + db.Scale; break;
                    case "/": sc = Math.Max(6, da.Scale + db.Precision + 1); p = da.Precision - da.Scale + db.Scale + sc; break;
                    default: sc = Math.Max(da.Scale, db.Scale); p = Math.Max(da.Precision - da.Scale, db.Precision - db.Scale) + sc + 1; break;
                }
                if (p > 38) { int intDigits = p - sc; sc = Math.Max(Math.Min(sc, 6), 38 - intDigits); if (sc < 0) sc = 0; p = 38; }
                return new SqlType("decimal", 0, p, Math.Min(sc, p));
            }
            return h;
        }

        (string, SqlType) Case(CaseExpr c, Scope s)
        {
            var sb = new StringBuilder("CASE");
            (string Sql, SqlType Type) op = default;
            if (c.Operand != null) { op = Expr(c.Operand, s); sb.Append(' ').Append(op.Sql); }
            SqlType rt = null;
            var results = new List<(string Sql, SqlType Type, bool IsNull)>();
            foreach (var (w, t) in c.Whens)
            {
                var ws = c.Operand != null ? Coerce(Expr(w, s), op.Type) : Expr(w, s).Sql;
                var ts = Expr(t, s);
                bool isNull = t is LitExpr lt && lt.Value == null;
                results.Add((ts.Sql, ts.Type, isNull));
                sb.Append(" WHEN ").Append(ws).Append(" THEN ").Append("{" + (results.Count - 1) + "}");
            }
            if (c.Else != null)
            {
                var es = Expr(c.Else, s);
                bool isNull = c.Else is LitExpr le && le.Value == null;
                results.Add((es.Sql, es.Type, isNull));
                sb.Append(" ELSE ").Append("{" + (results.Count - 1) + "}");
            }
            sb.Append(" END");
            foreach (var r in results) if (!r.IsNull) rt = Higher(rt, r.Type);
            if (rt == null) rt = SqlType.Int;
            var sql = sb.ToString();
            for (int i = 0; i < results.Count; i++)
            {
                var rv = results[i];
                string conv = rv.Type != null && rt.IsDate && rv.Type.IsString ? CoerceForStore((rv.Sql, rv.Type), rt) : rv.Sql;
                sql = sql.Replace("{" + i + "}", conv);
            }
            return ("(" + sql + ")", rt);
        }

        (string, SqlType) Cast(CastExpr c, Scope s)
        {
            var v = Expr(c.E, s);
            var t = c.To;
            if ((t.Name == "varchar" || t.Name == "nvarchar" || t.Name == "char" || t.Name == "nchar") && t.Length == 0 || (t.Length == 1 && c.Style != null && false)) t = new SqlType(t.Name, 30);
            if (c.E is LitExpr l && l.Value == null) return ("NULL", t);
            string style = c.Style != null ? Expr(c.Style, s).Sql : "NULL";
            if (t.IsString)
            {
                var sql = ToStr(v, t, style);
                if (t.Length > 0 && !(v.Type != null && v.Type.IsString && v.Type.Length > 0 && v.Type.Length <= t.Length)) sql = $"tsql_trunc({sql}, {t.Length}, {Lit(t.Name)})";
                return (sql, t);
            }
            if (t.IsDate)
            {
                if (v.Type != null && v.Type.IsString && c.Style != null) return ($"tsql_parsedate({v.Sql}, {style}, {Lit(t.Name)})", t);
                if (t.Name == "date") return ($"tsql_todate({v.Sql})", t);
                if (v.Type != null && v.Type.IsDate && v.Type.Name != "date") return (v.Sql, t);
                return ($"tsql_dt({v.Sql})", t);
            }
            if (t.IsTime) return ($"tsql_totime({v.Sql})", t);
            if (t.Name == "bit")
            {
                if (c.E is LitExpr lb && lb.Value is long lv) return (lv != 0 ? "1" : "0", t);
                return ($"tsql_tobit({v.Sql})", t);
            }
            if (t.IsInteger)
            {
                if (v.Type != null && (v.Type.IsInteger || v.Type.Name == "bit")) return (v.Sql, t);
                return (c.Try ? $"tsql_trytoint({v.Sql})" : $"tsql_toint({v.Sql})", t);
            }
            if (t.IsDecimal || t.Name == "money" || t.Name == "smallmoney")
            {
                if (v.Type != null && (v.Type.IsInteger || v.Type.Name == "bit")) return (v.Sql, t);
                return ($"tsql_todec({v.Sql}, {(t.IsDecimal ? t.Scale : 4)})", t);
            }
            if (t.Name == "float" || t.Name == "real") return ($"tsql_tofloat({v.Sql})", t);
            if (t.IsGuid) return ($"tsql_toguid({v.Sql})", t);
            if (t.IsBinary)
            {
                if (v.Type != null && v.Type.IsString) return ($"tsql_tobin({v.Sql}, {(v.Type.IsUnicode ? 1 : 0)})", t);
                if (v.Type != null && v.Type.IsInteger) return ($"tsql_intbin({v.Sql}, {(t.Length > 0 ? t.Length : v.Type.Name == "bigint" ? 8 : 4)})", t);
                return (v.Sql, t);
            }
            if (t.Name == "xml" || t.Name == "sql_variant") return (v.Sql, t);
            throw new SqlError(529, 16, $"Explicit conversion to data type {t} is not supported by this server.");
        }

        string ToStr((string Sql, SqlType Type) v, SqlType target, string style = "NULL")
        {
            var st = v.Type;
            if (st == null) return $"tsql_str({v.Sql}, NULL, 0, {style})";
            if (st.IsString || st.IsGuid) return v.Sql;
            return $"tsql_str({v.Sql}, {Lit(st.Name)}, {(st.IsDecimal ? st.Scale : st.Name == "money" || st.Name == "smallmoney" ? 2 : st.Scale)}, {style})";
        }

        static readonly Dictionary<string, string> DateParts = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            ["year"] = "year", ["yy"] = "year", ["yyyy"] = "year", ["quarter"] = "quarter", ["qq"] = "quarter", ["q"] = "quarter",
            ["month"] = "month", ["mm"] = "month", ["m"] = "month", ["dayofyear"] = "dayofyear", ["dy"] = "dayofyear", ["y"] = "dayofyear",
            ["day"] = "day", ["dd"] = "day", ["d"] = "day", ["week"] = "week", ["wk"] = "week", ["ww"] = "week", ["weekday"] = "weekday", ["dw"] = "weekday", ["w"] = "weekday",
            ["hour"] = "hour", ["hh"] = "hour", ["minute"] = "minute", ["mi"] = "minute", ["n"] = "minute", ["second"] = "second", ["ss"] = "second", ["s"] = "second",
            ["millisecond"] = "millisecond", ["ms"] = "millisecond", ["microsecond"] = "microsecond", ["mcs"] = "microsecond", ["nanosecond"] = "nanosecond", ["ns"] = "nanosecond",
            ["iso_week"] = "iso_week", ["isowk"] = "iso_week", ["isoww"] = "iso_week", ["tzoffset"] = "tzoffset", ["tz"] = "tzoffset"
        };

        string DatePartArg(Expr e)
        {
            string n = e is ColExpr c && c.Parts.Count == 1 ? c.Name : e is LitExpr l && l.Value is string s ? s : null;
            if (n == null || !DateParts.TryGetValue(n, out var p)) throw new SqlError(155, 15, $"'{n}' is not a recognized datepart option.");
            return Lit(p);
        }

        string DateArg(Expr e, Scope s, out SqlType t)
        {
            var v = Expr(e, s);
            t = v.Type;
            if (v.Type != null && v.Type.IsString) { t = SqlType.DateTime; return $"tsql_dt({v.Sql})"; }
            return v.Sql;
        }

        (string, SqlType) Func(FuncExpr f, Scope s)
        {
            string fn = f.Fn;
            if (f.Name.Count > 1 && _h.Cat.Funcs.TryGetValue(f.Name[f.Name.Count - 1], out var udf))
                return ($"tsql_udf({Lit(udf.Name)}{string.Concat(f.Args.Select(a => ", " + Expr(a, s).Sql))})", new Parser(udf.ReturnsText).ParseType());
            if (f.Name.Count > 1 && !(f.Name.Count == 2 && f.Name[0].Equals("sys", StringComparison.OrdinalIgnoreCase)))
                throw new SqlError(4121, 16, $"Cannot find either column \"{f.Name[0]}\" or the user-defined function or aggregate \"{string.Join(".", f.Name)}\", or the name is ambiguous.");
            List<(string Sql, SqlType Type)> A() => f.Args.Select(a => Expr(a, s)).ToList();
            void N(int min, int max) { if (f.Args.Count < min || f.Args.Count > max) throw new SqlError(174, 15, $"The {fn.ToLowerInvariant()} function requires {min} argument(s)."); }
            string over = f.Over == null ? "" : " OVER (" +
                (f.Over.PartitionBy.Count > 0 ? "PARTITION BY " + string.Join(", ", f.Over.PartitionBy.Select(p => Expr(p, s).Sql)) : "") +
                (f.Over.OrderBy.Count > 0 ? (f.Over.PartitionBy.Count > 0 ? " " : "") + "ORDER BY " + string.Join(", ", f.Over.OrderBy.Select(o => Expr(o.E, s).Sql + (o.Desc ? " DESC" : ""))) : "") + ")";
            string dist = f.Distinct ? "DISTINCT " : "";
            switch (fn)
            {
                case "COUNT": case "COUNT_BIG":
                    return (f.Star ? "count(*)" + over : $"count({dist}{Expr(f.Args[0], s).Sql}){over}", fn == "COUNT" ? SqlType.Int : SqlType.BigInt);
                case "SUM":
                    {
                        N(1, 1); var a = Expr(f.Args[0], s); var t = a.Type;
                        SqlType rt = t == null ? null : t.IsDecimal ? new SqlType("decimal", 0, 38, t.Scale) : (t.Name == "tinyint" || t.Name == "smallint" || t.Name == "bit") ? SqlType.Int : t.Name == "real" ? SqlType.Float : t.Name == "smallmoney" ? SqlType.Money : t;
                        return ($"sum({dist}{a.Sql}){over}", rt);
                    }
                case "AVG":
                    {
                        N(1, 1); var a = Expr(f.Args[0], s); var t = a.Type;
                        if (t != null && (t.IsInteger || t.Name == "bit")) return ($"CAST(avg({dist}{a.Sql}){over} AS INTEGER)", t.Name == "bigint" ? t : SqlType.Int);
                        SqlType rt = t == null ? null : t.IsDecimal ? new SqlType("decimal", 0, 38, Math.Max(6, t.Scale)) : t.Name == "real" ? SqlType.Float : t;
                        return ($"avg({dist}{a.Sql}){over}", rt);
                    }
                case "MIN": case "MAX": { N(1, 1); var a = Expr(f.Args[0], s); return ($"{fn.ToLowerInvariant()}({dist}{a.Sql}){over}", a.Type); }
                case "STRING_AGG": { N(2, 2); var a = A(); return ($"group_concat({a[0].Sql}, {a[1].Sql})", a[0].Type != null && a[0].Type.IsUnicode ? SqlType.NVarCharMax : SqlType.VarCharMax); }
                case "ROW_NUMBER": case "RANK": case "DENSE_RANK": return ($"{fn.ToLowerInvariant()}(){over}", SqlType.BigInt);
                case "NTILE": return ($"ntile({Expr(f.Args[0], s).Sql}){over}", SqlType.BigInt);
                case "LAG": case "LEAD": case "FIRST_VALUE": case "LAST_VALUE": { var a = A(); return ($"{fn.ToLowerInvariant()}({string.Join(", ", a.Select(x => x.Sql))}){over}", a[0].Type); }
                case "ISNULL":
                    {
                        N(2, 2); var a = A();
                        return ($"ifnull({a[0].Sql}, {(a[0].Type != null ? CoerceForStore(a[1], a[0].Type) : a[1].Sql)})", a[0].Type ?? a[1].Type);
                    }
                case "COALESCE":
                    {
                        var a = A(); SqlType rt = null;
                        foreach (var x in a) if (x.Type != null && !(x.Sql == "NULL")) rt = Higher(rt, x.Type);
                        if (a.Count == 1) return (a[0].Sql, rt);
                        return ($"coalesce({string.Join(", ", a.Select(x => rt != null && rt.IsDate ? CoerceForStore(x, rt) : x.Sql))})", rt);
                    }
                case "NULLIF": { N(2, 2); var a = A(); return ($"nullif({a[0].Sql}, {Coerce(a[1], a[0].Type)})", a[0].Type); }
                case "IIF":
                    {
                        N(3, 3); var c = Expr(f.Args[0], s); var a = Expr(f.Args[1], s); var b = Expr(f.Args[2], s);
                        return ($"(CASE WHEN {c.Sql} THEN {a.Sql} ELSE {b.Sql} END)", Higher(f.Args[1] is LitExpr la && la.Value == null ? null : a.Type, f.Args[2] is LitExpr lb && lb.Value == null ? null : b.Type) ?? SqlType.Int);
                    }
                case "CHOOSE":
                    {
                        var a = A(); var sb = new StringBuilder($"(CASE {a[0].Sql}"); SqlType rt = null;
                        for (int i = 1; i < a.Count; i++) { sb.Append($" WHEN {i} THEN {a[i].Sql}"); rt = Higher(rt, a[i].Type); }
                        return (sb.Append(" END)").ToString(), rt);
                    }
                case "LEN": { N(1, 1); var a = Expr(f.Args[0], s); return ($"tsql_len({a.Sql})", a.Type != null && a.Type.Length == -1 ? SqlType.BigInt : SqlType.Int); }
                case "DATALENGTH": { N(1, 1); var a = Expr(f.Args[0], s); return ($"tsql_datalength({a.Sql}, {(a.Type != null && a.Type.IsUnicode ? 1 : 0)})", SqlType.Int); }
                case "SUBSTRING":
                    {
                        N(3, 3); var a = A();
                        var t = a[0].Type == null ? SqlType.NVarCharMax : a[0].Type.IsString || a[0].Type.IsBinary ? (a[0].Type.Name == "ntext" ? SqlType.NVarCharMax : a[0].Type.Name == "text" ? SqlType.VarCharMax : a[0].Type.Name == "image" ? SqlType.VarBinaryMax : a[0].Type) : SqlType.VarCharMax;
                        return ($"tsql_substring({a[0].Sql}, {a[1].Sql}, {a[2].Sql})", t);
                    }
                case "LEFT": case "RIGHT":
                    {
                        N(2, 2); var a = A();
                        return ($"tsql_{fn.ToLowerInvariant()}({a[0].Sql}, {a[1].Sql})", a[0].Type != null && a[0].Type.IsString ? (a[0].Type.IsUnicode ? new SqlType("nvarchar", a[0].Type.Length == 0 ? -1 : a[0].Type.Length) : new SqlType("varchar", a[0].Type.Length == 0 ? -1 : a[0].Type.Length)) : SqlType.VarCharMax);
                    }
                case "LTRIM": case "RTRIM": case "TRIM":
                    {
                        var a = A();
                        string chars = a.Count > 1 ? a[1].Sql : "' '";
                        return ($"{fn.ToLowerInvariant()}({a[0].Sql}, {chars})", StrType(a[0].Type));
                    }
                case "UPPER": case "LOWER": { N(1, 1); var a = Expr(f.Args[0], s); return ($"tsql_{fn.ToLowerInvariant()}({a.Sql})", StrType(a.Type)); }
                case "REPLACE": { N(3, 3); var a = A(); return ($"tsql_replace({a[0].Sql}, {a[1].Sql}, {a[2].Sql})", a[0].Type != null && a[0].Type.IsUnicode || a[2].Type != null && a[2].Type.IsUnicode ? new SqlType("nvarchar", 4000) : new SqlType("varchar", 8000)); }
                case "CHARINDEX": { N(2, 3); var a = A(); return ($"tsql_charindex({a[0].Sql}, {a[1].Sql}, {(a.Count > 2 ? a[2].Sql : "1")})", SqlType.Int); }
                case "PATINDEX": { N(2, 2); var a = A(); return ($"tsql_patindex({a[0].Sql}, {a[1].Sql})", SqlType.Int); }
                case "REPLICATE": { N(2, 2); var a = A(); return ($"tsql_replicate({a[0].Sql}, {a[1].Sql})", StrType(a[0].Type, -1)); }
                case "SPACE": { N(1, 1); var a = A(); return ($"tsql_replicate(' ', {a[0].Sql})", SqlType.VarCharMax); }
                case "REVERSE": { N(1, 1); var a = A(); return ($"tsql_reverse({a[0].Sql})", StrType(a[0].Type)); }
                case "STUFF": { N(4, 4); var a = A(); return ($"tsql_stuff({a[0].Sql}, {a[1].Sql}, {a[2].Sql}, {a[3].Sql})", StrType(a[0].Type, -1)); }
                case "CONCAT": { var a = A(); return ($"tsql_concat({string.Join(", ", a.Select(x => ToStr(x, SqlType.NVarCharMax)))})", a.Any(x => x.Type != null && x.Type.IsUnicode) ? new SqlType("nvarchar", 4000) : new SqlType("varchar", 8000)); }
                case "CONCAT_WS": { var a = A(); return ($"tsql_concat_ws({string.Join(", ", a.Select(x => ToStr(x, SqlType.NVarCharMax)))})", new SqlType("nvarchar", 4000)); }
                case "STR": { var a = A(); return ($"tsql_strfn({a[0].Sql}, {(a.Count > 1 ? a[1].Sql : "10")}, {(a.Count > 2 ? a[2].Sql : "0")})", new SqlType("varchar", 30)); }
                case "FORMAT": { var a = A(); return ($"tsql_format({a[0].Sql}, {a[1].Sql}, {(a.Count > 2 ? a[2].Sql : "NULL")}, {Lit(a[0].Type?.Name)})", new SqlType("nvarchar", 4000)); }
                case "ASCII": case "UNICODE": { N(1, 1); return ($"unicode({Expr(f.Args[0], s).Sql})", SqlType.Int); }
                // The SQLite char() function turns any code point into a character. SQL Server's
                // CHAR gives NULL for values outside 0 to 255.
                case "CHAR": case "NCHAR": { N(1, 1); return ($"char({Expr(f.Args[0], s).Sql})", new SqlType(fn == "CHAR" ? "char" : "nchar", 1)); }
                case "QUOTENAME": { var a = A(); return ($"tsql_quotename({a[0].Sql}, {(a.Count > 1 ? a[1].Sql : "'['")})", new SqlType("nvarchar", 258)); }
                case "ABS": { N(1, 1); var a = Expr(f.Args[0], s); return ($"abs({a.Sql})", a.Type); }
                case "SIGN": { N(1, 1); var a = Expr(f.Args[0], s); return ($"tsql_sign({a.Sql})", a.Type); }
                case "ROUND": { N(2, 3); var a = A(); return ($"tsql_round({a[0].Sql}, {a[1].Sql}, {(a.Count > 2 ? a[2].Sql : "0")})", a[0].Type); }
                case "FLOOR": case "CEILING":
                    {
                        N(1, 1); var a = Expr(f.Args[0], s);
                        return ($"tsql_{fn.ToLowerInvariant()}({a.Sql})", a.Type != null && a.Type.IsDecimal ? new SqlType("decimal", 0, a.Type.Precision, 0) : a.Type);
                    }
                case "POWER": { N(2, 2); var a = A(); return ($"tsql_power({a[0].Sql}, {a[1].Sql})", a[0].Type != null && a[0].Type.IsInteger ? a[0].Type : SqlType.Float); }
                case "SQRT": case "EXP": case "LOG": case "LOG10": case "SIN": case "COS": case "TAN": case "ATAN": case "ASIN": case "ACOS": case "RADIANS": case "DEGREES":
                    { var a = A(); return ($"tsql_math({Lit(fn)}, {a[0].Sql}, {(a.Count > 1 ? a[1].Sql : "NULL")})", SqlType.Float); }
                case "PI": return ("3.141592653589793", SqlType.Float);
                // Any argument is ignored, so RAND(seed) does not give the repeatable sequence SQL
                // Server gives for a seed.
                case "RAND": return ("((random() / 18446744073709551616.0) + 0.5)", SqlType.Float);
                // SYSDATETIMEOFFSET is typed datetime2 here and carries no offset. SQL Server
                // types it datetimeoffset.
                case "GETDATE": case "SYSDATETIME": case "SYSDATETIMEOFFSET":
                    return ("tsql_getdate()", fn == "GETDATE" ? SqlType.DateTime : SqlType.DateTime2);
                case "GETUTCDATE": case "SYSUTCDATETIME": return ("tsql_getutcdate()", fn == "GETUTCDATE" ? SqlType.DateTime : SqlType.DateTime2);
                case "DATEADD":
                    {
                        N(3, 3); var part = DatePartArg(f.Args[0]); var n = Expr(f.Args[1], s); var d = DateArg(f.Args[2], s, out var dt);
                        return ($"tsql_dateadd({part}, {n.Sql}, {d})", dt ?? SqlType.DateTime);
                    }
                case "DATEDIFF": case "DATEDIFF_BIG":
                    {
                        N(3, 3); var part = DatePartArg(f.Args[0]); var a = DateArg(f.Args[1], s, out _); var b = DateArg(f.Args[2], s, out _);
                        return ($"tsql_datediff({part}, {a}, {b})", fn == "DATEDIFF" ? SqlType.Int : SqlType.BigInt);
                    }
                case "DATEPART": { N(2, 2); var part = DatePartArg(f.Args[0]); var d = DateArg(f.Args[1], s, out _); return ($"tsql_datepart({part}, {d})", SqlType.Int); }
                case "DATENAME": { N(2, 2); var part = DatePartArg(f.Args[0]); var d = DateArg(f.Args[1], s, out _); return ($"tsql_datename({part}, {d})", new SqlType("nvarchar", 30)); }
                case "YEAR": case "MONTH": case "DAY": { N(1, 1); var d = DateArg(f.Args[0], s, out _); return ($"tsql_datepart('{fn.ToLowerInvariant()}', {d})", SqlType.Int); }
                case "EOMONTH": { var d = DateArg(f.Args[0], s, out _); return ($"tsql_eomonth({d}, {(f.Args.Count > 1 ? Expr(f.Args[1], s).Sql : "0")})", SqlType.Date); }
                case "DATEFROMPARTS": { N(3, 3); var a = A(); return ($"tsql_datefromparts({a[0].Sql}, {a[1].Sql}, {a[2].Sql})", SqlType.Date); }
                case "ISDATE": { N(1, 1); return ($"tsql_isdate({Expr(f.Args[0], s).Sql})", SqlType.Int); }
                case "ISNUMERIC": { N(1, 1); return ($"tsql_isnumeric({Expr(f.Args[0], s).Sql})", SqlType.Int); }
                // NEWSEQUENTIALID gives the same random value as NEWID. SQL Server only allows it
                // in a DEFAULT constraint and makes each value greater than the ones before on
                // that machine.
                case "NEWID": case "NEWSEQUENTIALID": return ("tsql_newid()", SqlType.Guid);
                case "OBJECT_ID": { var a = A(); return ($"tsql_object_id({a[0].Sql}, {(a.Count > 1 ? a[1].Sql : "NULL")})", SqlType.Int); }
                case "OBJECT_NAME": { var a = A(); return ($"tsql_object_name({a[0].Sql})", SqlType.SysName); }
                case "COL_LENGTH": { N(2, 2); var a = A(); return ($"tsql_col_length({a[0].Sql}, {a[1].Sql})", new SqlType("smallint")); }
                case "COLUMNPROPERTY": { N(3, 3); var a = A(); return ($"tsql_columnproperty({a[0].Sql}, {a[1].Sql}, {a[2].Sql})", SqlType.Int); }
                case "INDEXPROPERTY": throw new SqlError(50000, 16, "INDEXPROPERTY is not supported by this server.");
                case "DB_NAME": return (f.Args.Count == 0 ? Lit(_h.DatabaseName) : $"tsql_db_name({Expr(f.Args[0], s).Sql})", SqlType.SysName);
                case "DB_ID": return (f.Args.Count == 0 ? "tsql_db_id(NULL)" : $"tsql_db_id({Expr(f.Args[0], s).Sql})", new SqlType("smallint"));
                // The argument is ignored. SQL Server's SCHEMA_NAME(id) returns the name of the
                // schema with that id, and NULL for an unknown id.
                case "SCHEMA_NAME": return ("'dbo'", SqlType.SysName);
                // Always 1, whatever name is passed. SQL Server returns the id of the named
                // schema, or NULL if it does not exist.
                case "SCHEMA_ID": return ("1", SqlType.Int);
                case "USER_NAME": case "SUSER_SNAME": case "SUSER_NAME": case "ORIGINAL_LOGIN": case "CURRENT_USER": case "SESSION_USER": case "SYSTEM_USER":
                    return (Lit(fn == "USER_NAME" ? "dbo" : _h.LoginName), SqlType.SysName);
                case "USER_ID": case "SUSER_ID": return ("1", SqlType.Int);
                // Always 1, whatever role or database is passed. SQL Server checks actual
                // membership and access and can return 0 or NULL.
                case "IS_MEMBER": case "IS_SRVROLEMEMBER": case "HAS_DBACCESS": return ("1", SqlType.Int);
                case "HOST_NAME": return (Lit(Environment.MachineName), new SqlType("nvarchar", 128));
                case "APP_NAME": return (Lit(_h.AppName ?? ""), new SqlType("nvarchar", 128));
                case "SERVERPROPERTY": { N(1, 1); return ($"tsql_serverproperty({Expr(f.Args[0], s).Sql})", new SqlType("sql_variant")); }
                case "DATABASEPROPERTYEX": { N(2, 2); var a = A(); return ($"tsql_databaseproperty({a[0].Sql}, {a[1].Sql})", new SqlType("sql_variant")); }
                case "SCOPE_IDENTITY": UsedParams.Add("@__scope_identity"); return ("@__scope_identity", SqlType.Numeric38);
                case "IDENT_CURRENT": { N(1, 1); return ($"tsql_ident_current({Expr(f.Args[0], s).Sql})", SqlType.Numeric38); }
                case "IDENT_SEED": case "IDENT_INCR": { N(1, 1); return ($"tsql_ident_prop({Expr(f.Args[0], s).Sql}, {Lit(fn)})", SqlType.Numeric38); }
                case "ERROR_MESSAGE": UsedParams.Add("@__err_message"); return ("@__err_message", new SqlType("nvarchar", 4000));
                case "ERROR_NUMBER": UsedParams.Add("@__err_number"); return ("@__err_number", SqlType.Int);
                case "ERROR_SEVERITY": UsedParams.Add("@__err_severity"); return ("@__err_severity", SqlType.Int);
                case "ERROR_STATE": UsedParams.Add("@__err_state"); return ("@__err_state", SqlType.Int);
                case "ERROR_LINE": UsedParams.Add("@__err_line"); return ("@__err_line", SqlType.Int);
                // Always NULL. In a CATCH block, SQL Server returns the name of the procedure or
                // trigger where the error occurred.
                case "ERROR_PROCEDURE": return ("NULL", SqlType.SysName);
                // Only 1 or 0 can come out here. SQL Server returns -1 when the open transaction
                // is uncommittable, as after some errors under XACT_ABORT.
                case "XACT_STATE": UsedParams.Add("@__trancount"); return ("(CASE WHEN @__trancount > 0 THEN 1 ELSE 0 END)", new SqlType("smallint"));
                case "HASHBYTES": { N(2, 2); var a = A(); return ($"tsql_hashbytes({a[0].Sql}, {a[1].Sql}, {(a[1].Type != null && a[1].Type.IsUnicode ? 1 : 0)})", new SqlType("varbinary", 8000)); }
            }
            throw new SqlError(195, 15, $"'{fn.ToLowerInvariant()}' is not a recognized built-in function name.");
        }

        static SqlType StrType(SqlType t, int len = 0)
        {
            if (t == null) return new SqlType("nvarchar", 4000);
            if (t.IsString) return t.Name == "ntext" ? SqlType.NVarCharMax : t.Name == "text" ? SqlType.VarCharMax : len != 0 ? new SqlType(t.IsUnicode ? "nvarchar" : "varchar", len) : t;
            return new SqlType("varchar", len != 0 ? len : 8000);
        }
        #endregion

        #region Helpers for statements
        public (string Sql, List<ColInfo> Cols, string Alias) TableForDml(List<string> name, string alias, out TableModel model)
        {
            string table = name[name.Count - 1];
            if (table.StartsWith("@"))
            {
                var phys = _h.TableVarName(table.ToLowerInvariant()) ?? throw new SqlError(1087, 16, $"Must declare the table variable \"{table}\".");
                model = _h.TempTable(phys);
                return (Q(phys), TableCols(model), alias ?? table);
            }
            if (table.StartsWith("#"))
            {
                model = _h.TempTable(table) ?? throw new SqlError(208, 16, $"Invalid object name '{table}'.");
                return (Q(model.Physical), TableCols(model), alias ?? table);
            }
            var cat = _h.Cat;
            string pre = _h.Schema == null ? "" : Q(_h.Schema) + ".";
            if (name.Count >= 3 && !name[name.Count - 3].Equals(_h.DatabaseName, StringComparison.OrdinalIgnoreCase))
            { cat = _h.OtherDatabase(name[name.Count - 3], out var other); pre = Q(other) + "."; }
            if (cat.Tables.TryGetValue(table, out model)) return (pre + Q(model.Name), TableCols(model), alias ?? model.Name);
            // Any view is refused. SQL Server lets INSERT, UPDATE and DELETE through a view whose
            // change touches a single base table, and only raises 4405 when several base tables
            // are affected.
            if (cat.Views.ContainsKey(table)) throw new SqlError(4405, 16, $"View or function '{table}' is not updatable because the modification affects multiple base tables.");
            throw new SqlError(208, 16, $"Invalid object name '{string.Join(".", name)}'.");
        }

        internal Scope NewScope(string alias, List<ColInfo> cols, Scope parent = null)
        {
            var sc = new Scope { Parent = parent };
            sc.Sources.Add(new SourceInfo { Alias = alias, Cols = cols, HasRowid = true });
            return sc;
        }

        internal Scope EmptyScope() => new Scope();

        internal string SourceInto(TableSource src, Scope scope) => Source(src, scope);
        #endregion
    }
}
