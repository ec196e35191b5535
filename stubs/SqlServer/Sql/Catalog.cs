// Stand-in for Microsoft SQL Server (stubs/SqlServer): the T-SQL view of a database's tables, views, procedures and functions.
// Each SQLite file keeps the T-SQL definitions (types, identity, defaults, constraints) in its table __tsql_catalog,
// so that results carry the declared SQL Server types and ALTER TABLE can rewrite the table definition.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.Json;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn.Sql
{
    public sealed class ColumnModel
    {
        public string Name { get; set; }
        public string Type { get; set; }
        public bool Nullable { get; set; } = true;
        public bool Identity { get; set; }
        public long Seed { get; set; } = 1;
        public long Incr { get; set; } = 1;
        public string DefaultName { get; set; }
        public string DefaultSql { get; set; }
        public string Collation { get; set; }
        public string ComputedSql { get; set; }
        SqlType _t;
        public SqlType SqlType()
        {
            if (_t != null) return _t;
            if (Type == null) return null;
            return _t = new Parser(Type).ParseType();
        }
        public bool IsRowVersion => SqlType()?.Name == "timestamp";
    }

    public sealed class KeyModel { public string Name { get; set; } public List<string> Cols { get; set; } = new List<string>(); }
    public sealed class CheckModel { public string Name { get; set; } public string Sql { get; set; } public bool Disabled { get; set; } }
    public sealed class FkModel
    {
        public string Name { get; set; }
        public List<string> Cols { get; set; } = new List<string>();
        public string RefTable { get; set; }
        public List<string> RefCols { get; set; } = new List<string>();
        public string OnDelete { get; set; }
        public string OnUpdate { get; set; }
        public bool Disabled { get; set; }
    }

    public sealed class TableModel
    {
        public string Name { get; set; }
        public List<ColumnModel> Columns { get; set; } = new List<ColumnModel>();
        public KeyModel Pk { get; set; }
        public List<KeyModel> Uniques { get; set; } = new List<KeyModel>();
        public List<CheckModel> Checks { get; set; } = new List<CheckModel>();
        public List<FkModel> Fks { get; set; } = new List<FkModel>();
        public bool Temp { get; set; }
        public string SqliteName { get; set; }
        public ColumnModel Col(string name) => Columns.FirstOrDefault(c => c.Name.Equals(name, StringComparison.OrdinalIgnoreCase));
        public ColumnModel IdentityCol => Columns.FirstOrDefault(c => c.Identity);
        public string Physical => SqliteName ?? Name;
    }

    public sealed class ViewModel { public string Name { get; set; } public string QueryText { get; set; } public List<string> Cols { get; set; } }
    public sealed class ProcModel { public string Name { get; set; } public string ParamsText { get; set; } public string BodyText { get; set; } }
    public sealed class FuncModel { public string Name { get; set; } public string ParamsText { get; set; } public string ReturnsText { get; set; } public string BodyText { get; set; } }

    public sealed class Catalog
    {
        public readonly Dictionary<string, TableModel> Tables = new Dictionary<string, TableModel>(StringComparer.OrdinalIgnoreCase);
        public readonly Dictionary<string, ViewModel> Views = new Dictionary<string, ViewModel>(StringComparer.OrdinalIgnoreCase);
        public readonly Dictionary<string, ProcModel> Procs = new Dictionary<string, ProcModel>(StringComparer.OrdinalIgnoreCase);
        public readonly Dictionary<string, FuncModel> Funcs = new Dictionary<string, FuncModel>(StringComparer.OrdinalIgnoreCase);
        public long Version = -1;

        public const string CatalogTable = "__tsql_catalog";

        public static void EnsureCatalogTable(SqliteConnection conn)
        {
            using var cmd = conn.CreateCommand();
            cmd.CommandText = $"CREATE TABLE IF NOT EXISTS {CatalogTable} (kind TEXT NOT NULL, name TEXT NOT NULL COLLATE NOCASE, def TEXT NOT NULL, PRIMARY KEY (kind, name))";
            cmd.ExecuteNonQuery();
        }

        /// <param name="schema">an attached database (three-part names), null for the connection's own</param>
        public static long SchemaVersion(SqliteConnection conn, string schema = null)
        {
            using var cmd = conn.CreateCommand();
            cmd.CommandText = schema == null ? "PRAGMA schema_version" : $"PRAGMA {Q(schema)}.schema_version";
            return (long)cmd.ExecuteScalar();
        }

        public void Load(SqliteConnection conn, string schema = null)
        {
            Tables.Clear(); Views.Clear(); Procs.Clear(); Funcs.Clear();
            using (var cmd = conn.CreateCommand())
            {
                cmd.CommandText = $"SELECT kind, def FROM {(schema == null ? "" : Q(schema) + ".")}{CatalogTable}";
                using var r = cmd.ExecuteReader();
                while (r.Read())
                {
                    var kind = r.GetString(0);
                    var def = r.GetString(1);
                    if (kind == "T") { var t = JsonSerializer.Deserialize<TableModel>(def); Tables[t.Name] = t; }
                    else if (kind == "V") { var v = JsonSerializer.Deserialize<ViewModel>(def); Views[v.Name] = v; }
                    else if (kind == "P") { var p = JsonSerializer.Deserialize<ProcModel>(def); Procs[p.Name] = p; }
                    else if (kind == "F") { var f = JsonSerializer.Deserialize<FuncModel>(def); Funcs[f.Name] = f; }
                }
            }
            Version = SchemaVersion(conn, schema);
        }

        public static void Save(SqliteConnection conn, string kind, string name, object def)
        {
            using var cmd = conn.CreateCommand();
            cmd.CommandText = $"INSERT OR REPLACE INTO {CatalogTable} (kind, name, def) VALUES ($k, $n, $d)";
            cmd.Parameters.AddWithValue("$k", kind);
            cmd.Parameters.AddWithValue("$n", name);
            cmd.Parameters.AddWithValue("$d", JsonSerializer.Serialize(def, def.GetType()));
            cmd.ExecuteNonQuery();
        }

        public static void Delete(SqliteConnection conn, string kind, string name)
        {
            using var cmd = conn.CreateCommand();
            cmd.CommandText = $"DELETE FROM {CatalogTable} WHERE kind = $k AND name = $n";
            cmd.Parameters.AddWithValue("$k", kind);
            cmd.Parameters.AddWithValue("$n", name);
            cmd.ExecuteNonQuery();
        }

        /// <summary>Finds a constraint (PK, UQ, FK, CK, DF) by name in any table.</summary>
        public (TableModel Table, string Kind)? FindConstraint(string name)
        {
            foreach (var t in Tables.Values)
            {
                if (t.Pk != null && string.Equals(t.Pk.Name, name, StringComparison.OrdinalIgnoreCase)) return (t, "PK");
                if (t.Uniques.Any(u => string.Equals(u.Name, name, StringComparison.OrdinalIgnoreCase))) return (t, "UQ");
                if (t.Fks.Any(u => string.Equals(u.Name, name, StringComparison.OrdinalIgnoreCase))) return (t, "F");
                if (t.Checks.Any(u => string.Equals(u.Name, name, StringComparison.OrdinalIgnoreCase))) return (t, "C");
                if (t.Columns.Any(u => string.Equals(u.DefaultName, name, StringComparison.OrdinalIgnoreCase))) return (t, "D");
            }
            return null;
        }

        public static string Q(string ident) => "\"" + ident.Replace("\"", "\"\"") + "\"";

        public static string SqliteCollation(string tsqlCollation)
        {
            if (string.IsNullOrEmpty(tsqlCollation)) return "tsql_ci";
            var u = tsqlCollation.ToUpperInvariant();
            if (u.Contains("_BIN")) return "BINARY";
            if (u.Contains("_CS")) return "tsql_cs";
            return "tsql_ci";
        }

        /// <summary>The SQLite CREATE TABLE text for a table model. Keys other than an identity column become unique indexes
        /// (see IndexStatements), so the table text holds only columns, checks and foreign keys and can be rewritten in place.</summary>
        public static string CreateTableSql(TableModel t, Func<string, TableModel, string> emitExpr)
        {
            var sb = new StringBuilder();
            sb.Append(t.Temp ? "CREATE TEMP TABLE " : "CREATE TABLE ").Append(Q(t.Physical)).Append(" (");
            bool first = true;
            foreach (var c in t.Columns)
            {
                if (!first) sb.Append(", ");
                first = false;
                sb.Append(Q(c.Name)).Append(' ');
                var st = c.SqlType();
                if (c.ComputedSql != null)
                {
                    sb.Append("GENERATED ALWAYS AS (").Append(emitExpr(c.ComputedSql, t)).Append(") VIRTUAL");
                    continue;
                }
                // An identity column becomes SQLite's INTEGER PRIMARY KEY AUTOINCREMENT, so its
                // declared T-SQL type appears only in the catalog JSON and not in the SQLite table
                // text. SQL Server keeps the declared type on the column itself.
                if (c.Identity) { sb.Append("INTEGER PRIMARY KEY AUTOINCREMENT"); continue; }
                sb.Append(st.ToString().Replace("(max)", "(2147483647)"));
                // A timestamp column gets its value from the tsql_rowversion() default when a row
                // is inserted, and from the trigger built in TriggerStatements when a row is
                // updated. SQL Server's engine sets rowversion values by itself.
                if (st.Name == "timestamp") { sb.Append(" DEFAULT (tsql_rowversion())"); continue; }
                if (!c.Nullable) sb.Append(" NOT NULL");
                if (c.DefaultSql != null) sb.Append(" DEFAULT (").Append(emitExpr(c.DefaultSql, t)).Append(')');
                if (st.IsString || st.IsGuid) sb.Append(" COLLATE ").Append(SqliteCollation(c.Collation));
            }
            foreach (var k in t.Checks.Where(k => !k.Disabled))
                sb.Append(", CONSTRAINT ").Append(Q(k.Name)).Append(" CHECK (").Append(emitExpr(k.Sql, t)).Append(')');
            if (!t.Temp)
                foreach (var f in t.Fks.Where(f => !f.Disabled))
                {
                    sb.Append(", CONSTRAINT ").Append(Q(f.Name)).Append(" FOREIGN KEY (").Append(string.Join(", ", f.Cols.Select(Q))).Append(") REFERENCES ")
                      .Append(Q(f.RefTable)).Append(" (").Append(string.Join(", ", f.RefCols.Select(Q))).Append(')');
                    if (f.OnDelete != null && f.OnDelete != "NO ACTION") sb.Append(" ON DELETE ").Append(f.OnDelete);
                    if (f.OnUpdate != null && f.OnUpdate != "NO ACTION") sb.Append(" ON UPDATE ").Append(f.OnUpdate);
                }
            sb.Append(')');
            return sb.ToString();
        }

        public static string KeyIndexName(TableModel t, string keyName) => "__k_" + (t.Temp ? t.Physical + "_" : "") + keyName;

        public static IEnumerable<string> KeyIndexStatements(TableModel t)
        {
            var idCol = t.IdentityCol;
            // A primary key made of just the identity column gets no index of its own, because
            // that column is already SQLite's integer primary key and so is unique.
            if (t.Pk != null && !(t.Pk.Cols.Count == 1 && idCol != null && idCol.Name.Equals(t.Pk.Cols[0], StringComparison.OrdinalIgnoreCase)))
                yield return $"CREATE UNIQUE INDEX {(t.Temp ? "temp." : "")}{Q(KeyIndexName(t, t.Pk.Name))} ON {Q(t.Physical)} ({string.Join(", ", t.Pk.Cols.Select(Q))})";
            foreach (var u in t.Uniques)
                yield return $"CREATE UNIQUE INDEX {(t.Temp ? "temp." : "")}{Q(KeyIndexName(t, u.Name))} ON {Q(t.Physical)} ({string.Join(", ", u.Cols.Select(Q))})";
        }

        public static IEnumerable<string> TriggerStatements(TableModel t)
        {
            var rv = t.Columns.FirstOrDefault(c => c.IsRowVersion);
            // The WHEN clause lets the trigger fire only for rows whose rowversion column the
            // UPDATE left unchanged; a row whose rowversion the statement changed keeps that
            // value.
            if (rv != null)
                yield return $"CREATE {(t.Temp ? "TEMP " : "")}TRIGGER {Q("__rv_" + t.Physical)} AFTER UPDATE ON {Q(t.Physical)} FOR EACH ROW WHEN NEW.{Q(rv.Name)} IS OLD.{Q(rv.Name)} " +
                             $"BEGIN UPDATE {Q(t.Physical)} SET {Q(rv.Name)} = tsql_rowversion() WHERE rowid = NEW.rowid; END";
        }
    }
}
