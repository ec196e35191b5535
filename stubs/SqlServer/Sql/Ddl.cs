// Stand-in for Microsoft SQL Server (stubs/SqlServer): CREATE/ALTER/DROP, TRUNCATE, BACKUP/RESTORE, DBCC and sp_rename on SQLite.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn.Sql
{
    public sealed partial class Session
    {
        static string Q(string s) => Catalog.Q(s);

        TableModel FindTable(List<string> name, bool required = true)
        {
            var n = name[name.Count - 1];
            var t = n.StartsWith("#") ? TempTable(n) : n.StartsWith("@") ? (TableVarName(n) is string p ? TempTable(p) : null) : Cat.Tables.TryGetValue(n, out var tm) ? tm : null;
            if (t == null && required) throw new SqlError(4902, 16, $"Cannot find the object \"{n}\" because it does not exist or you do not have permissions.");
            return t;
        }

        string SchemaExpr(string tsql, TableModel t, ColumnModel storeInto = null)
        {
            var em = new Emitter(this);
            var e = new Parser(tsql).ParseExpr();
            var scope = em.NewScope("", t.Columns.Select(c => new ColInfo(c.Name, c.SqlType() ?? SqlType.NVarCharMax)).ToList());
            var v = em.Expr(e, scope);
            var sql = storeInto != null ? em.CoerceForStore(v, storeInto.SqlType()) : v.Sql;
            if (em.UsedParams.Count > 0) throw new SqlError(128, 15, "Variables are not allowed in this context. Only constants, expressions, or column names are allowed.");
            return sql;
        }

        string CreateSql(TableModel m) => Catalog.CreateTableSql(m, (sql, t) => SchemaExpr(sql, t));

        string DefaultSqlFor(TableModel m, ColumnModel c) => SchemaExpr(c.DefaultSql, m, c);

        void InSavepoint(Action a)
        {
            Exec("SAVEPOINT __ddl");
            try { a(); Exec("RELEASE __ddl"); }
            catch { try { Exec("ROLLBACK TO __ddl"); Exec("RELEASE __ddl"); } catch { } Cat.Version = -1; throw; }
        }

        static string AutoName(string prefix, string table) => $"{prefix}__{table}__{Guid.NewGuid().ToString("N").Substring(0, 16).ToUpperInvariant()}";

        #region CREATE TABLE
        void CreateTable(CreateTableStmt ct, bool tableVar)
        {
            var name = ct.Name[ct.Name.Count - 1];
            bool temp = tableVar || name.StartsWith("#");
            if (temp ? _temp.ContainsKey(name) : (Cat.Tables.ContainsKey(name) || Cat.Views.ContainsKey(name) || Cat.Procs.ContainsKey(name)))
                throw new SqlError(2714, 16, $"There is already an object named '{name}' in the database.");
            // SQL Server has no rule like this; here it keeps user tables from taking names in
            // this server's own __tsql and __tv_ prefixes, which include the __tsql_catalog table.
            if (!temp && (name.StartsWith("__tsql", StringComparison.OrdinalIgnoreCase) || name.StartsWith("__tv_", StringComparison.OrdinalIgnoreCase))) throw new SqlError(50000, 16, "Table names starting with __tsql or __tv_ are kept for this server.");
            var m = new TableModel { Name = name, Temp = temp, SqliteName = temp ? name : null };
            foreach (var c in ct.Cols)
            {
                if (m.Col(c.Name) != null) throw new SqlError(2705, 16, $"Column names in each table must be unique. Column name '{c.Name}' in table '{name}' is specified more than once.");
                m.Columns.Add(new ColumnModel
                {
                    Name = c.Name, Type = c.Type?.ToString(), Nullable = c.Nullable ?? !c.Identity, Identity = c.Identity, Seed = c.Seed, Incr = c.Incr,
                    DefaultName = c.DefaultSql != null ? c.DefaultName ?? AutoName("DF", name) : null, DefaultSql = c.DefaultSql, Collation = c.Collation, ComputedSql = c.ComputedSql
                });
            }
            if (m.Columns.Count(c => c.Identity) > 1) throw new SqlError(2744, 16, $"Multiple identity columns specified for table '{name}'. Only one identity column per table is allowed.");
            var id = m.IdentityCol;
            if (id != null)
            {
                if (!id.SqlType().IsInteger && !(id.SqlType().IsDecimal && id.SqlType().Scale == 0)) throw new SqlError(2749, 16, $"Identity column '{id.Name}' must be of data type int, bigint, smallint, tinyint, or decimal or numeric with a scale of 0, and constrained to be nonnullable.");
                // SQL Server accepts any nonzero IDENTITY increment, but this server rejects every
                // increment except 1, because the column is backed by SQLite AUTOINCREMENT, which
                // only counts up by one.
                if (id.Incr != 1) throw new SqlError(50000, 16, "IDENTITY increments other than 1 are not supported by this server.");
            }
            foreach (var k in ct.Constraints) AddConstraintToModel(m, k, true);
            foreach (var c in m.Columns.Where(c => c.ComputedSql != null))
            {
                var em = new Emitter(this);
                var scope = em.NewScope("", m.Columns.Where(x => x.ComputedSql == null).Select(x => new ColInfo(x.Name, x.SqlType())).ToList());
                c.Type = (em.Expr(new Parser(c.ComputedSql).ParseExpr(), scope).Type ?? SqlType.NVarCharMax).ToString();
            }
            InSavepoint(() =>
            {
                Exec(CreateSql(m));
                foreach (var s in Catalog.KeyIndexStatements(m)) Exec(s);
                foreach (var s in Catalog.TriggerStatements(m)) Exec(s);
                if (id != null && id.Seed != 1)
                    Exec($"INSERT INTO {(temp ? "temp." : "")}sqlite_sequence (name, seq) VALUES ({Emitter.Lit(m.Physical)}, {id.Seed - 1})");
                if (!temp) Catalog.Save(Conn, "T", m.Name, m);
            });
            if (temp) _temp[name] = m;
            else Cat.Load(Conn);
        }

        void AddConstraintToModel(TableModel m, ConstraintDef k, bool creating)
        {
            if (k.Name != null && (Cat.FindConstraint(k.Name) != null || (creating && (m.Pk?.Name == k.Name || m.Fks.Any(f => f.Name == k.Name)))))
                throw new SqlError(2714, 16, $"There is already an object named '{k.Name}' in the database.");
            switch (k.Kind)
            {
                case "PK":
                    if (m.Pk != null) throw new SqlError(1779, 16, $"Table '{m.Name}' already has a primary key defined on it.");
                    foreach (var c in k.Cols)
                    {
                        var cm = m.Col(c) ?? throw new SqlError(1911, 16, $"Column name '{c}' does not exist in the target table or view.");
                        if (!creating && cm.Nullable) throw new SqlError(8111, 16, $"Cannot define PRIMARY KEY constraint on nullable column in table '{m.Name}'.");
                        cm.Nullable = false;
                    }
                    m.Pk = new KeyModel { Name = k.Name ?? AutoName("PK", m.Name), Cols = k.Cols.Select(c => m.Col(c).Name).ToList() };
                    break;
                case "UNIQUE":
                    foreach (var c in k.Cols) if (m.Col(c) == null) throw new SqlError(1911, 16, $"Column name '{c}' does not exist in the target table or view.");
                    m.Uniques.Add(new KeyModel { Name = k.Name ?? AutoName("UQ", m.Name), Cols = k.Cols.Select(c => m.Col(c).Name).ToList() });
                    break;
                case "FK":
                    {
                        // SQL Server also ignores foreign keys on temporary tables but prints an
                        // informational message about it; here the constraint is dropped without
                        // any message.
                        if (m.Temp) return; // SQL Server skips foreign keys on temporary tables
                        var rn = k.RefTable[k.RefTable.Count - 1];
                        TableModel rt = rn.Equals(m.Name, StringComparison.OrdinalIgnoreCase) ? m : Cat.Tables.TryGetValue(rn, out var x) ? x : null;
                        if (rt == null) throw new SqlError(1767, 16, $"Foreign key '{k.Name}' references invalid table '{rn}'.");
                        var refCols = k.RefCols ?? rt.Pk?.Cols ?? throw new SqlError(1773, 16, $"Foreign key '{k.Name}' has implicit reference to object '{rn}' which does not have a primary key defined on it.");
                        foreach (var c in k.Cols) if (m.Col(c) == null) throw new SqlError(1769, 16, $"Foreign key '{k.Name}' references invalid column '{c}' in referencing table '{m.Name}'.");
                        foreach (var c in refCols) if (rt.Col(c) == null) throw new SqlError(1770, 16, $"Foreign key '{k.Name}' references invalid column '{c}' in referenced table '{rn}'.");
                        bool keyed = (rt.Pk != null && rt.Pk.Cols.Count == refCols.Count && rt.Pk.Cols.All(c => refCols.Contains(c, StringComparer.OrdinalIgnoreCase)))
                                     || rt.Uniques.Any(u => u.Cols.Count == refCols.Count && u.Cols.All(c => refCols.Contains(c, StringComparer.OrdinalIgnoreCase)))
                                     || (refCols.Count == 1 && rt.IdentityCol != null && rt.IdentityCol.Name.Equals(refCols[0], StringComparison.OrdinalIgnoreCase) && rt.Pk != null)
                                     || UniqueIndexOn(rt, refCols);
                        if (!keyed) throw new SqlError(1776, 16, $"There are no primary or candidate keys in the referenced table '{rn}' that match the referencing column list in the foreign key '{k.Name}'.");
                        m.Fks.Add(new FkModel { Name = k.Name ?? AutoName("FK", m.Name), Cols = k.Cols.Select(c => m.Col(c).Name).ToList(), RefTable = rt.Name, RefCols = refCols.Select(c => rt.Col(c).Name).ToList(), OnDelete = k.OnDelete, OnUpdate = k.OnUpdate });
                        break;
                    }
                case "CHECK":
                    m.Checks.Add(new CheckModel { Name = k.Name ?? AutoName("CK", m.Name), Sql = k.CheckSql });
                    break;
                case "DEFAULT":
                    {
                        var c = m.Col(k.DefaultFor) ?? throw new SqlError(1752, 16, $"Column '{k.DefaultFor}' in table '{m.Name}' is invalid for creating a default constraint.");
                        if (c.DefaultSql != null) throw new SqlError(1781, 16, "Column already has a DEFAULT bound to it.");
                        c.DefaultSql = k.DefaultSql;
                        c.DefaultName = k.Name ?? AutoName("DF", m.Name);
                        break;
                    }
            }
        }

        bool UniqueIndexOn(TableModel t, List<string> cols)
        {
            using var cmd = Conn.CreateCommand();
            cmd.CommandText = $"SELECT name FROM pragma_index_list({Emitter.Lit(t.Physical)}) WHERE \"unique\" = 1";
            var names = new List<string>();
            using (var r = cmd.ExecuteReader()) while (r.Read()) names.Add(r.GetString(0));
            foreach (var n in names)
            {
                using var c2 = Conn.CreateCommand();
                c2.CommandText = $"SELECT name FROM pragma_index_info({Emitter.Lit(n)})";
                var ic = new List<string>();
                using (var r = c2.ExecuteReader()) while (r.Read()) ic.Add(r.GetString(0));
                if (ic.Count == cols.Count && ic.All(x => cols.Contains(x, StringComparer.OrdinalIgnoreCase))) return true;
            }
            return false;
        }
        #endregion

        #region ALTER TABLE
        /// <summary>Writes a changed table model into the SQLite schema in place (same column layout).</summary>
        void Rewrite(TableModel m)
        {
            var sql = CreateSql(m);
            var master = m.Temp ? "temp.sqlite_master" : "main.sqlite_master";
            var v = (long)Scalar(m.Temp ? "PRAGMA temp.schema_version" : "PRAGMA main.schema_version");
            Exec("PRAGMA writable_schema=ON");
            try
            {
                using (var cmd = Conn.CreateCommand())
                {
                    cmd.CommandText = $"UPDATE {master} SET sql = $sql WHERE type = 'table' AND name = $n";
                    cmd.Parameters.AddWithValue("$sql", sql);
                    cmd.Parameters.AddWithValue("$n", m.Physical);
                    cmd.ExecuteNonQuery();
                }
                Exec($"PRAGMA {(m.Temp ? "temp" : "main")}.schema_version={v + 1}");
            }
            finally { Exec("PRAGMA writable_schema=RESET"); }
            if (!m.Temp) Catalog.Save(Conn, "T", m.Name, m);
        }

        bool HasRows(TableModel m) => Scalar($"SELECT 1 FROM {Q(m.Physical)} LIMIT 1") != null;

        static TableModel Clone(TableModel m) => System.Text.Json.JsonSerializer.Deserialize<TableModel>(System.Text.Json.JsonSerializer.Serialize(m));

        void AlterTable(AlterTableStmt a)
        {
            var orig = FindTable(a.Table);
            var m = Clone(orig);
            InSavepoint(() =>
            {
                switch (a.Action)
                {
                    case "ADD":
                        {
                            bool rows = HasRows(m);
                            var added = new List<ColumnModel>();
                            foreach (var c in a.Cols)
                            {
                                if (m.Col(c.Name) != null) throw new SqlError(2705, 16, $"Column names in each table must be unique. Column name '{c.Name}' in table '{m.Name}' is specified more than once.");
                                // SQL Server can add an IDENTITY column to a table that already
                                // has rows and number those rows; this server rejects that.
                                if (c.Identity) throw new SqlError(50000, 16, "Adding an IDENTITY column to an existing table is not supported by this server.");
                                var cm = new ColumnModel { Name = c.Name, Type = c.Type?.ToString(), Nullable = c.Nullable ?? true, DefaultSql = c.DefaultSql, DefaultName = c.DefaultSql != null ? c.DefaultName ?? AutoName("DF", m.Name) : null, Collation = c.Collation, ComputedSql = c.ComputedSql };
                                // SQL Server allows ALTER TABLE ADD for a computed column; this
                                // server rejects it, because a computed column is built as a
                                // SQLite generated column only when CREATE TABLE runs.
                                if (cm.ComputedSql != null) throw new SqlError(50000, 16, "Adding a computed column to an existing table is not supported by this server.");
                                if (!cm.Nullable && cm.DefaultSql == null && rows && !cm.IsRowVersion)
                                    throw new SqlError(4901, 16, $"ALTER TABLE only allows columns to be added that can contain nulls, or have a DEFAULT definition specified, or the column being added is an identity or timestamp column, or alternatively if none of the previous conditions are satisfied the table must be empty to allow addition of this column. Column '{c.Name}' cannot be added to non-empty table '{m.Name}' because it does not satisfy these conditions.");
                                m.Columns.Add(cm);
                                added.Add(cm);
                            }
                            foreach (var k in a.Cons) { CheckNewConstraint(m, k, a.NoCheck); AddConstraintToModel(m, k, false); }
                            Rewrite(m);
                            foreach (var k in a.Cons.Where(k => k.Kind == "PK" || k.Kind == "UNIQUE"))
                                foreach (var s in Catalog.KeyIndexStatements(m).Where(s => s.Contains(Q(Catalog.KeyIndexName(m, k.Kind == "PK" ? m.Pk.Name : m.Uniques.Last().Name)))))
                                    ExecKeyIndex(s);
                            if (added.Any(c => c.IsRowVersion)) foreach (var s in Catalog.TriggerStatements(m)) Exec(s);
                            if (rows)
                                foreach (var c in added)
                                {
                                    if (c.IsRowVersion) Exec($"UPDATE {Q(m.Physical)} SET {Q(c.Name)} = tsql_rowversion()");
                                    else if (c.DefaultSql != null) Exec($"UPDATE {Q(m.Physical)} SET {Q(c.Name)} = {(c.Nullable ? "NULL" : DefaultSqlFor(m, c))}");
                                    else Exec($"UPDATE {Q(m.Physical)} SET {Q(c.Name)} = NULL");
                                }
                            break;
                        }
                    case "DROPCOL":
                        foreach (var n in a.Names)
                        {
                            var c = m.Col(n);
                            if (c == null) { if (a.IfExists) continue; throw new SqlError(4924, 16, $"ALTER TABLE DROP COLUMN failed because column '{n}' does not exist in table '{m.Name}'."); }
                            string dep = c.DefaultName ?? (m.Pk != null && m.Pk.Cols.Contains(c.Name, StringComparer.OrdinalIgnoreCase) ? m.Pk.Name : null)
                                ?? m.Uniques.FirstOrDefault(u => u.Cols.Contains(c.Name, StringComparer.OrdinalIgnoreCase))?.Name
                                ?? m.Fks.FirstOrDefault(u => u.Cols.Contains(c.Name, StringComparer.OrdinalIgnoreCase))?.Name
                                ?? m.Checks.FirstOrDefault(k => k.Sql.IndexOf(c.Name, StringComparison.OrdinalIgnoreCase) >= 0)?.Name;
                            if (dep != null) throw new SqlError(5074, 16, $"The object '{dep}' is dependent on column '{c.Name}'.");
                            foreach (var t in Cat.Tables.Values.Where(t => t.Fks.Any(f => f.RefTable.Equals(m.Name, StringComparison.OrdinalIgnoreCase) && f.RefCols.Contains(c.Name, StringComparer.OrdinalIgnoreCase))))
                                throw new SqlError(5074, 16, $"The object '{t.Fks.First(f => f.RefTable.Equals(m.Name, StringComparison.OrdinalIgnoreCase)).Name}' is dependent on column '{c.Name}'.");
                            var idx = Scalar($"SELECT name FROM pragma_index_list({Emitter.Lit(m.Physical)}) l WHERE EXISTS (SELECT 1 FROM pragma_index_info(l.name) i WHERE i.name = $c COLLATE NOCASE)", ("$c", c.Name));
                            if (idx != null) throw new SqlError(5074, 16, $"The index '{StripIndexName(m, (string)idx)}' is dependent on column '{c.Name}'.");
                            if (c.IsRowVersion) Exec($"DROP TRIGGER IF EXISTS {Q("__rv_" + m.Physical)}");
                            Exec($"ALTER TABLE {Q(m.Physical)} DROP COLUMN {Q(c.Name)}");
                            m.Columns.Remove(c);
                            if (!m.Temp) Catalog.Save(Conn, "T", m.Name, m);
                        }
                        break;
                    case "DROPCONS":
                        foreach (var n in a.Names) DropConstraint(m, n, a.IfExists);
                        break;
                    case "ALTERCOL":
                        {
                            var nc = a.Cols[0];
                            var c = m.Col(nc.Name) ?? throw new SqlError(4924, 16, $"ALTER TABLE ALTER COLUMN failed because column '{nc.Name}' does not exist in table '{m.Name}'.");
                            if (c.Identity) throw new SqlError(50000, 16, "Altering an IDENTITY column is not supported by this server.");
                            var oldType = c.SqlType();
                            var newType = nc.Type;
                            bool nullable = nc.Nullable ?? true;
                            if (!nullable && Scalar($"SELECT 1 FROM {Q(m.Physical)} WHERE {Q(c.Name)} IS NULL LIMIT 1") != null)
                                throw new SqlError(515, 16, $"Cannot insert the value NULL into column '{c.Name}', table '{DatabaseName}.dbo.{m.Name}'; column does not allow nulls. UPDATE fails.");
                            if (newType.IsString && newType.Length > 0 && Scalar($"SELECT 1 FROM {Q(m.Physical)} WHERE length(rtrim({Q(c.Name)})) > {newType.Length} LIMIT 1") != null)
                                throw new SqlError(8152, 16, "String or binary data would be truncated.");
                            if (nullable && m.Pk != null && m.Pk.Cols.Contains(c.Name, StringComparer.OrdinalIgnoreCase))
                                throw new SqlError(5074, 16, $"The object '{m.Pk.Name}' is dependent on column '{c.Name}'.");
                            c.Type = newType.ToString();
                            c.Nullable = nullable;
                            if (nc.Collation != null) c.Collation = nc.Collation;
                            var fresh = new ColumnModel { Type = c.Type };
                            Rewrite(m);
                            if (Affinity(oldType) != Affinity(newType) || (oldType.IsDate != newType.IsDate))
                            {
                                var em = new Emitter(this);
                                Exec($"UPDATE {Q(m.Physical)} SET {Q(c.Name)} = {em.CoerceForStore((Q(c.Name), oldType), newType)}");
                            }
                            Exec($"REINDEX {Q(m.Physical)}");
                            break;
                        }
                    case "CHECKCONS":
                    case "NOCHECKCONS":
                        {
                            bool enable = a.Action == "CHECKCONS";
                            var names = a.Names.Count == 0 ? m.Fks.Select(f => f.Name).Concat(m.Checks.Select(k => k.Name)).ToList() : a.Names;
                            foreach (var n in names)
                            {
                                var fk = m.Fks.FirstOrDefault(f => f.Name.Equals(n, StringComparison.OrdinalIgnoreCase));
                                var ck = m.Checks.FirstOrDefault(f => f.Name.Equals(n, StringComparison.OrdinalIgnoreCase));
                                if (fk == null && ck == null) throw new SqlError(4917, 16, $"Constraint '{n}' does not exist.");
                                if (enable && !a.NoCheck && a.Names.Count >= 0)
                                {
                                    if (fk != null && fk.Disabled) CheckFkData(m, fk);
                                    if (ck != null && ck.Disabled) CheckCheckData(m, ck);
                                }
                                if (fk != null) fk.Disabled = !enable;
                                if (ck != null) ck.Disabled = !enable;
                            }
                            Rewrite(m);
                            break;
                        }
                    case "NOOP": break;
                }
            });
            Cat.Version = -1;
            if (m.Temp) _temp[m.Name] = m; else RefreshCatalog();
        }

        void ExecKeyIndex(string sql)
        {
            try { Exec(sql); }
            catch (SqliteException ex) when (ex.SqliteErrorCode == 19)
            {
                throw new SqlError(1505, 16, "The CREATE UNIQUE INDEX statement terminated because a duplicate key was found.");
            }
        }

        static string Affinity(SqlType t)
        {
            if (t.IsInteger || t.Name == "bit") return "INTEGER";
            if (t.IsString) return "TEXT";
            if (t.Name == "float" || t.Name == "real") return "REAL";
            return "NUMERIC";
        }

        string StripIndexName(TableModel m, string physical)
        {
            var pre = "__i_" + m.Physical + "_";
            if (physical.StartsWith(pre)) return physical.Substring(pre.Length);
            if (physical.StartsWith("__k_")) return physical.Substring(4);
            return physical;
        }

        void CheckNewConstraint(TableModel m, ConstraintDef k, bool noCheck)
        {
            if (noCheck) return;
            var tmp = Clone(m);
            if (k.Kind == "FK")
            {
                AddConstraintToModel(tmp, k, false);
                CheckFkData(tmp, tmp.Fks.Last());
            }
            else if (k.Kind == "CHECK") CheckCheckData(m, new CheckModel { Name = k.Name, Sql = k.CheckSql });
        }

        void CheckFkData(TableModel m, FkModel fk)
        {
            var notNull = string.Join(" AND ", fk.Cols.Select(c => $"c.{Q(c)} IS NOT NULL"));
            var match = string.Join(" AND ", fk.Cols.Select((c, i) => $"p.{Q(fk.RefCols[i])} = c.{Q(c)}"));
            if (Scalar($"SELECT 1 FROM {Q(m.Physical)} c WHERE {notNull} AND NOT EXISTS (SELECT 1 FROM {Q(fk.RefTable)} p WHERE {match}) LIMIT 1") != null)
                throw new SqlError(547, 16, $"The ALTER TABLE statement conflicted with the FOREIGN KEY constraint \"{fk.Name}\". The conflict occurred in database \"{DatabaseName}\", table \"dbo.{fk.RefTable}\".");
        }

        void CheckCheckData(TableModel m, CheckModel ck)
        {
            if (Scalar($"SELECT 1 FROM {Q(m.Physical)} WHERE NOT ({SchemaExpr(ck.Sql, m)}) LIMIT 1") != null)
                throw new SqlError(547, 16, $"The ALTER TABLE statement conflicted with the CHECK constraint \"{ck.Name}\". The conflict occurred in database \"{DatabaseName}\", table \"dbo.{m.Name}\".");
        }

        void DropConstraint(TableModel m, string n, bool ifExists)
        {
            if (m.Pk != null && m.Pk.Name.Equals(n, StringComparison.OrdinalIgnoreCase))
            {
                foreach (var t in Cat.Tables.Values)
                    foreach (var f in t.Fks.Where(f => f.RefTable.Equals(m.Name, StringComparison.OrdinalIgnoreCase) && f.RefCols.SequenceEqual(m.Pk.Cols, StringComparer.OrdinalIgnoreCase)))
                        throw new SqlError(3725, 16, $"The constraint '{n}' is being referenced by table '{t.Name}', foreign key constraint '{f.Name}'.");
                Exec($"DROP INDEX IF EXISTS {Q(Catalog.KeyIndexName(m, m.Pk.Name))}");
                m.Pk = null;
                Rewrite(m);
                return;
            }
            var u = m.Uniques.FirstOrDefault(x => x.Name.Equals(n, StringComparison.OrdinalIgnoreCase));
            if (u != null) { Exec($"DROP INDEX IF EXISTS {Q(Catalog.KeyIndexName(m, u.Name))}"); m.Uniques.Remove(u); Rewrite(m); return; }
            var fk = m.Fks.FirstOrDefault(x => x.Name.Equals(n, StringComparison.OrdinalIgnoreCase));
            if (fk != null) { m.Fks.Remove(fk); Rewrite(m); return; }
            var ck = m.Checks.FirstOrDefault(x => x.Name.Equals(n, StringComparison.OrdinalIgnoreCase));
            if (ck != null) { m.Checks.Remove(ck); Rewrite(m); return; }
            var dc = m.Columns.FirstOrDefault(x => x.DefaultName != null && x.DefaultName.Equals(n, StringComparison.OrdinalIgnoreCase));
            if (dc != null) { dc.DefaultName = null; dc.DefaultSql = null; Rewrite(m); return; }
            if (ifExists) return;
            throw new SqlError(3728, 16, $"'{n}' is not a constraint.");
        }
        #endregion

        #region DROP, CREATE INDEX/VIEW/PROCEDURE, TRUNCATE
        void Drop(DropStmt d)
        {
            for (int i = 0; i < d.Names.Count; i++)
            {
                var name = d.Names[i];
                var n = name[name.Count - 1];
                switch (d.What)
                {
                    case "TABLE":
                        {
                            var t = FindTable(name, false);
                            if (t == null) { if (d.IfExists) continue; throw new SqlError(3701, 11, $"Cannot drop the table '{string.Join(".", name)}', because it does not exist or you do not have permission."); }
                            if (!t.Temp)
                                foreach (var o in Cat.Tables.Values.Where(o => o != t))
                                    foreach (var f in o.Fks.Where(f => f.RefTable.Equals(t.Name, StringComparison.OrdinalIgnoreCase)))
                                        throw new SqlError(3726, 16, $"Could not drop object '{t.Name}' because it is referenced by a FOREIGN KEY constraint.");
                            InSavepoint(() =>
                            {
                                Exec($"DROP TABLE {(t.Temp ? "temp." : "")}{Q(t.Physical)}");
                                if (!t.Temp) Catalog.Delete(Conn, "T", t.Name);
                            });
                            if (t.Temp) _temp.Remove(t.Name); else Cat.Load(Conn);
                            break;
                        }
                    case "VIEW":
                        if (!Cat.Views.ContainsKey(n)) { if (d.IfExists) continue; throw new SqlError(3701, 11, $"Cannot drop the view '{n}', because it does not exist or you do not have permission."); }
                        InSavepoint(() => { Exec($"DROP VIEW {Q(Cat.Views[n].Name)}"); Catalog.Delete(Conn, "V", n); });
                        Cat.Load(Conn);
                        break;
                    case "PROCEDURE":
                        if (!Cat.Procs.ContainsKey(n)) { if (d.IfExists) continue; throw new SqlError(3701, 11, $"Cannot drop the procedure '{n}', because it does not exist or you do not have permission."); }
                        Catalog.Delete(Conn, "P", n);
                        Cat.Load(Conn);
                        break;
                    case "FUNCTION":
                        if (!Cat.Funcs.ContainsKey(n)) { if (d.IfExists) continue; throw new SqlError(3701, 11, $"Cannot drop the function '{n}', because it does not exist or you do not have permission."); }
                        Catalog.Delete(Conn, "F", n);
                        Cat.Load(Conn);
                        break;
                    case "INDEX":
                        {
                            List<string> table = d.OnTables[i] ?? (name.Count >= 2 ? name.Take(name.Count - 1).ToList() : null);
                            string phys = null;
                            if (table != null)
                            {
                                var t = FindTable(table, false);
                                if (t != null) phys = Scalar("SELECT name FROM sqlite_master WHERE type = 'index' AND name = $n COLLATE NOCASE", ("$n", "__i_" + t.Physical + "_" + n)) as string;
                            }
                            else phys = Scalar("SELECT name FROM sqlite_master WHERE type = 'index' AND name LIKE $n ESCAPE '\\'", ("$n", "\\_\\_i\\_%\\_" + n.Replace("_", "\\_"))) as string;
                            if (phys == null) { if (d.IfExists) continue; throw new SqlError(3701, 11, $"Cannot drop the index '{string.Join(".", name)}', because it does not exist or you do not have permission."); }
                            Exec($"DROP INDEX {Q(phys)}");
                            break;
                        }
                    default:
                        if (d.IfExists) continue;
                        throw new SqlError(3701, 11, $"Cannot drop the {d.What.ToLowerInvariant()} '{n}', because it does not exist or you do not have permission.");
                }
            }
        }

        void CreateIndex(CreateIndexStmt ci)
        {
            var t = FindTable(ci.Table, false) ?? throw new SqlError(1088, 16, $"Cannot find the object \"{string.Join(".", ci.Table)}\" because it does not exist or you do not have permissions.");
            var phys = "__i_" + t.Physical + "_" + ci.Name;
            if (Scalar($"SELECT 1 FROM {(t.Temp ? "temp." : "")}sqlite_master WHERE type = 'index' AND name = $n COLLATE NOCASE", ("$n", phys)) != null)
                throw new SqlError(1913, 16, $"The operation failed because an index or statistics with name '{ci.Name}' already exists on table '{t.Name}'.");
            var cols = new List<string>();
            foreach (var o in ci.Cols)
            {
                var cn = (o.E as ColExpr)?.Name ?? throw new SqlError(102, 15, "Incorrect syntax near '('.");
                var c = t.Col(cn) ?? throw new SqlError(1911, 16, $"Column name '{cn}' does not exist in the target table or view.");
                cols.Add(Q(c.Name) + (o.Desc ? " DESC" : ""));
            }
            var sql = $"CREATE {(ci.Unique ? "UNIQUE " : "")}INDEX {(t.Temp ? "temp." : "")}{Q(phys)} ON {Q(t.Physical)} ({string.Join(", ", cols)})";
            if (ci.WhereSql != null) sql += " WHERE " + SchemaExpr(ci.WhereSql, t);
            try { Exec(sql); }
            catch (SqliteException ex) when (ex.SqliteErrorCode == 19)
            {
                throw new SqlError(1505, 16, $"The CREATE UNIQUE INDEX statement terminated because a duplicate key was found for the object name 'dbo.{t.Name}' and the index name '{ci.Name}'.");
            }
        }

        void CreateView(CreateViewStmt cv)
        {
            var n = cv.Name[cv.Name.Count - 1];
            bool exists = Cat.Views.ContainsKey(n);
            if (cv.Alter && !exists) throw new SqlError(208, 16, $"Invalid object name '{n}'.");
            if (!cv.Alter && !cv.OrAlter && (exists || Cat.Tables.ContainsKey(n))) throw new SqlError(2714, 16, $"There is already an object named '{n}' in the database.");
            var em = new Emitter(this);
            var (sql, cols) = em.Query(new Parser(cv.QueryText).ParseQuery());
            if (em.UsedParams.Count > 0) throw new SqlError(128, 15, "Variables are not allowed in a view definition.");
            InSavepoint(() =>
            {
                if (exists) Exec($"DROP VIEW {Q(Cat.Views[n].Name)}");
                Exec($"CREATE VIEW {Q(n)}{(cv.Cols != null ? " (" + string.Join(", ", cv.Cols.Select(Q)) + ")" : "")} AS {sql}");
                Catalog.Save(Conn, "V", n, new ViewModel { Name = n, QueryText = cv.QueryText, Cols = cv.Cols });
            });
            Cat.Load(Conn);
        }

        void CreateProc(CreateProcStmt cp)
        {
            var n = cp.Name[cp.Name.Count - 1];
            bool exists = Cat.Procs.ContainsKey(n);
            if (cp.Alter && !exists) throw new SqlError(208, 16, $"Invalid object name '{n}'.");
            if (!cp.Alter && !cp.OrAlter && (exists || Cat.Tables.ContainsKey(n))) throw new SqlError(2714, 16, $"There is already an object named '{n}' in the database.");
            new Parser(cp.BodyText).ParseBatch();
            Catalog.Save(Conn, "P", n, new ProcModel { Name = n, ParamsText = cp.ParamsText, BodyText = cp.BodyText });
            Cat.Load(Conn);
        }

        void CreateFunc(CreateFuncStmt cf)
        {
            var n = cf.Name[cf.Name.Count - 1];
            bool exists = Cat.Funcs.ContainsKey(n);
            if (cf.Alter && !exists) throw new SqlError(208, 16, $"Invalid object name '{n}'.");
            if (!cf.Alter && !cf.OrAlter && (exists || Cat.Procs.ContainsKey(n) || Cat.Tables.ContainsKey(n))) throw new SqlError(2714, 16, $"There is already an object named '{n}' in the database.");
            new Parser(cf.BodyText).ParseBatch();
            Catalog.Save(Conn, "F", n, new FuncModel { Name = n, ParamsText = cf.ParamsText, ReturnsText = cf.ReturnsText, BodyText = cf.BodyText });
            Cat.Load(Conn);
        }

        void Truncate(TruncateStmt tr)
        {
            var t = FindTable(tr.Table);
            foreach (var o in Cat.Tables.Values.Where(o => o != t))
                if (o.Fks.Any(f => f.RefTable.Equals(t.Name, StringComparison.OrdinalIgnoreCase)))
                    throw new SqlError(4712, 16, $"Cannot truncate table '{t.Name}' because it is being referenced by a FOREIGN KEY constraint.");
            InSavepoint(() =>
            {
                Exec($"DELETE FROM {Q(t.Physical)}");
                if (t.IdentityCol != null)
                {
                    Exec($"DELETE FROM {(t.Temp ? "temp." : "")}sqlite_sequence WHERE name = {Emitter.Lit(t.Physical)}");
                    if (t.IdentityCol.Seed != 1) Exec($"INSERT INTO {(t.Temp ? "temp." : "")}sqlite_sequence (name, seq) VALUES ({Emitter.Lit(t.Physical)}, {t.IdentityCol.Seed - 1})");
                }
            });
        }
        #endregion

        #region BACKUP / RESTORE / DBCC / sp_rename
        static string LocalPath(string p)
        {
            if (p == null) return null;
            p = p.Replace('\\', '/');
            while (p.Contains("//")) p = p.Replace("//", "/");
            return p;
        }

        void Backup(BackupStmt bk, IResultSink sink)
        {
            var file = Server.DatabaseFile(bk.Db) ?? throw new SqlError(911, 16, $"Database '{bk.Db}' does not exist. Make sure that the name is entered correctly.");
            var path = LocalPath(Values.ToText(Eval(bk.Disk)));
            if (string.IsNullOrEmpty(path)) throw new SqlError(3201, 16, "Cannot open backup device ''. Operating system error 2(The system cannot find the file specified.).");
            // Backslashes have already become slashes, so any path that does not start with "/" is
            // put under Server.BackupDir. That includes a Windows path with a drive letter, such
            // as C:/bak/x.bak, which SQL Server would use just as given.
            if (!path.StartsWith("/")) path = Path.Combine(Server.BackupDir, path);
            var dir = Path.GetDirectoryName(path);
            if (!Directory.Exists(dir)) throw new SqlError(3201, 16, $"Cannot open backup device '{path}'. Operating system error 3(The system cannot find the path specified.).");
            if (File.Exists(path)) File.Delete(path);
            if (string.Equals(Server.CanonicalName(bk.Db), DatabaseName, StringComparison.OrdinalIgnoreCase))
            {
                if (TranCount > 0) throw new SqlError(3021, 16, "Cannot perform a backup or restore operation within a transaction.");
                using var cmd = Conn.CreateCommand();
                cmd.CommandText = "VACUUM INTO $p";
                cmd.Parameters.AddWithValue("$p", path);
                // The backup is a SQLite copy of the database written by VACUUM INTO, not a file
                // in SQL Server's backup format. Only Restore in this server can read it.
                cmd.ExecuteNonQuery();
            }
            else
            {
                using var c = Server.OpenConnection(file, this);
                using var cmd = c.CreateCommand();
                cmd.CommandText = "VACUUM INTO $p";
                cmd.Parameters.AddWithValue("$p", path);
                cmd.ExecuteNonQuery();
            }
            Server.MarkBackup(path, Server.CanonicalName(bk.Db));
            // The page count is the file size divided by 8192, plus one, so a 40960-byte file is
            // reported as 6 pages. The time and rate in the next message are fixed text, not
            // measured values.
            long pages = new FileInfo(path).Length / 8192 + 1;
            sink.Info(4035, 0, $"Processed {pages} pages for database '{Server.CanonicalName(bk.Db)}', file '{Server.CanonicalName(bk.Db)}' on file 1.", bk.Line);
            sink.Info(3014, 0, $"BACKUP DATABASE successfully processed {pages} pages in 0.010 seconds (1.000 MB/sec).", bk.Line);
        }

        void Restore(RestoreStmt rs, IResultSink sink)
        {
            if (TranCount > 0) throw new SqlError(3021, 16, "Cannot perform a backup or restore operation within a transaction.");
            var path = LocalPath(Values.ToText(Eval(rs.Disk)));
            if (path != null && !path.StartsWith("/")) path = Path.Combine(Server.BackupDir, path);
            if (path == null || !File.Exists(path)) throw new SqlError(3201, 16, $"Cannot open backup device '{path}'. Operating system error 2(The system cannot find the file specified.).");
            var head = new byte[16];
            using (var f = File.OpenRead(path)) f.Read(head, 0, 16);
            // A file is accepted only if it starts with the 16-byte SQLite header, so a backup
            // file made by real SQL Server is rejected here with error 3241.
            if (Encoding.ASCII.GetString(head) != "SQLite format 3\0") throw new SqlError(3241, 16, $"The media family on device '{path}' is incorrectly formed. SQL Server cannot process this media family.");
            Server.RestoreDatabase(rs.Db, path, rs.Replace, this);
            // Unlike SQL Server's message, this one gives no page count.
            sink.Info(3014, 0, "RESTORE DATABASE successfully processed pages in 0.010 seconds (1.000 MB/sec).", rs.Line);
        }

        void Dbcc(DbccStmt d, IResultSink sink)
        {
            switch (d.Command)
            {
                case "CHECKIDENT":
                    {
                        var tn = Values.ToText(Eval(d.Args[0]));
                        var t = FindTable(tn.Split('.').Select(x => x.Trim('[', ']')).ToList());
                        if (t.IdentityCol == null) throw new SqlError(7997, 16, $"'{t.Name}' does not contain an identity column.");
                        var cur = Scalar($"SELECT seq FROM {(t.Temp ? "temp." : "")}sqlite_sequence WHERE name = $n", ("$n", t.Physical));
                        // Only the RESEED form with a new value (three arguments) changes
                        // sqlite_sequence. In SQL Server, a plain CHECKIDENT can also correct the
                        // current identity value, but here it only reports that value.
                        if (d.Args.Count >= 3)
                        {
                            var v = Values.ToLong(Eval(d.Args[2]));
                            Exec($"DELETE FROM {(t.Temp ? "temp." : "")}sqlite_sequence WHERE name = {Emitter.Lit(t.Physical)}");
                            Exec($"INSERT INTO {(t.Temp ? "temp." : "")}sqlite_sequence (name, seq) VALUES ({Emitter.Lit(t.Physical)}, {v})");
                        }
                        sink.Info(7998, 10, $"Checking identity information: current identity value '{cur ?? "NULL"}'.", d.Line);
                        break;
                    }
                case "FREEPROCCACHE": case "DROPCLEANBUFFERS": case "FREESYSTEMCACHE": case "SHRINKDATABASE": case "SHRINKFILE": case "UPDATEUSAGE":
                    // SQL Server really does the work for these commands (clearing caches,
                    // shrinking files, updating space usage); this server does nothing and only
                    // prints the completion message.
                    sink.Info(2528, 10, "DBCC execution completed. If DBCC printed error messages, contact your system administrator.", d.Line);
                    break;
                case "CHECKDB":
                    {
                        // Here CHECKDB only runs SQLite's integrity_check on this connection's
                        // database and reports the first text it returns; it does not run SQL
                        // Server's own consistency checks.
                        var r = Scalar("PRAGMA integrity_check") as string;
                        if (r != "ok") throw new SqlError(8928, 16, "DBCC CHECKDB found errors: " + r);
                        sink.Info(2528, 10, "DBCC execution completed. If DBCC printed error messages, contact your system administrator.", d.Line);
                        break;
                    }
                default: throw new SqlError(2526, 16, $"Incorrect DBCC statement. Check the documentation for the correct DBCC syntax and options.");
            }
        }

        void SpRename(ExecStmt ex)
        {
            var obj = Values.ToText(Eval(ex.Args[0].Value));
            var newName = Values.ToText(Eval(ex.Args[1].Value));
            var type = ex.Args.Count > 2 ? Values.ToText(Eval(ex.Args[2].Value))?.ToUpperInvariant() : "OBJECT";
            var parts = obj.Split('.').Select(p => p.Trim().Trim('[', ']')).ToList();
            InSavepoint(() =>
            {
                if (type == "COLUMN")
                {
                    var t = FindTable(parts.Take(parts.Count - 1).ToList());
                    var c = t.Col(parts.Last()) ?? throw new SqlError(15248, 11, $"Either the parameter @objname is ambiguous or the claimed @objtype (COLUMN) is wrong.");
                    Exec($"ALTER TABLE {Q(t.Physical)} RENAME COLUMN {Q(c.Name)} TO {Q(newName)}");
                    string old = c.Name;
                    c.Name = newName;
                    void Ren(List<string> l) { for (int i = 0; i < l.Count; i++) if (l[i].Equals(old, StringComparison.OrdinalIgnoreCase)) l[i] = newName; }
                    if (t.Pk != null) Ren(t.Pk.Cols);
                    foreach (var u in t.Uniques) Ren(u.Cols);
                    foreach (var f in t.Fks) Ren(f.Cols);
                    if (!t.Temp) Catalog.Save(Conn, "T", t.Name, t);
                    foreach (var o in Cat.Tables.Values)
                        foreach (var f in o.Fks.Where(f => f.RefTable.Equals(t.Name, StringComparison.OrdinalIgnoreCase)))
                        {
                            Ren(f.RefCols);
                            if (o != t) Catalog.Save(Conn, "T", o.Name, o);
                        }
                }
                else if (type == "INDEX")
                    throw new SqlError(50000, 16, "Renaming indexes is not supported by this server.");
                else
                {
                    var n = parts.Last();
                    if (Cat.Tables.TryGetValue(n, out var t))
                    {
                        if (Cat.Tables.ContainsKey(newName)) throw new SqlError(15335, 11, $"Error: The new name '{newName}' is already in use as a object name and would cause a duplicate that is not permitted.");
                        Exec($"ALTER TABLE {Q(t.Name)} RENAME TO {Q(newName)}");
                        if (t.Columns.Any(c => c.IsRowVersion))
                        {
                            Exec($"DROP TRIGGER IF EXISTS {Q("__rv_" + t.Name)}");
                            t.Name = newName;
                            foreach (var s in Catalog.TriggerStatements(t)) Exec(s);
                        }
                        Catalog.Delete(Conn, "T", n);
                        t.Name = newName;
                        Catalog.Save(Conn, "T", t.Name, t);
                        foreach (var o in Cat.Tables.Values.Where(o => o != t))
                            foreach (var f in o.Fks.Where(f => f.RefTable.Equals(n, StringComparison.OrdinalIgnoreCase)))
                            { f.RefTable = newName; Catalog.Save(Conn, "T", o.Name, o); }
                    }
                    else if (Cat.FindConstraint(n) is var k && k != null)
                    {
                        var tm = k.Value.Table;
                        if (tm.Pk?.Name == n || tm.Uniques.Any(u => u.Name == n))
                        {
                            var oldIdx = Catalog.KeyIndexName(tm, n);
                            if (tm.Pk?.Name == n) tm.Pk.Name = newName; else tm.Uniques.First(u => u.Name == n).Name = newName;
                            Exec($"DROP INDEX IF EXISTS {Q(oldIdx)}");
                            foreach (var s in Catalog.KeyIndexStatements(tm).Where(s => s.Contains(Q(Catalog.KeyIndexName(tm, newName))))) Exec(s);
                        }
                        foreach (var f in tm.Fks.Where(f => f.Name == n)) f.Name = newName;
                        foreach (var c in tm.Checks.Where(f => f.Name == n)) c.Name = newName;
                        foreach (var c in tm.Columns.Where(f => f.DefaultName == n)) c.DefaultName = newName;
                        Rewrite(tm);
                    }
                    else throw new SqlError(15248, 11, "Either the parameter @objname is ambiguous or the claimed @objtype (OBJECT) is wrong.");
                }
            });
            Cat.Version = -1;
        }
        #endregion
    }
}
