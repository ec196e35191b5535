// Stand-in for Microsoft SQL Server (stubs/SqlServer): one client connection's state (database, variables, transaction,
// temp tables) and the SQLite connection that carries its statements.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn.Sql
{
    /// <summary>Where a session's answers go (the TDS layer turns them into tokens).</summary>
    public interface IResultSink
    {
        /// <summary>
        /// Keeps one client's database, catalog, variable frame, transaction count and temp tables,
        /// and runs its statements on a SQLite connection. Open swaps that connection and reloads
        /// the catalog, OtherDatabase attaches further files for three-part names, RunOtherProc
        /// switches the current database and catalog for a foreign procedure and restores them
        /// afterwards, and MapError turns SQLite failures into SQL Server error numbers.
        /// </summary>
        void Result(List<ColInfo> cols, List<object[]> rows);
        void Done(long? count, bool error, ushort curCmd = 0);
        void Info(int number, byte cls, string msg, int line);
        void Error(SqlError e);
        void EnvDatabase(string newDb, string oldDb);
        void EnvTran(string kind, long newDesc, long oldDesc);
        void ReturnValue(string name, SqlType type, object value);
        void ReturnStatus(int status);
    }

    public sealed class Var { public SqlType Type; public object Value; }

    public sealed class Frame
    {
        public readonly Dictionary<string, Var> Vars = new Dictionary<string, Var>(StringComparer.OrdinalIgnoreCase);
        public readonly Dictionary<string, string> TableVars = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        public int? ReturnStatus;
        public SqlType Returns; public object ReturnValue;   // a scalar function's declared type and the value of its RETURN
    }

    sealed class BreakSignal : Exception { }
    sealed class ContinueSignal : Exception { }
    sealed class ReturnSignal : Exception { }

    public sealed partial class Session : IEmitHost, IDisposable
    {
        public readonly Server Server;
        public readonly int Spid;
        public string DatabaseName { get; private set; }
        public string LoginDatabase;
        public string LoginName { get; set; } = "sa";
        public string AppName { get; set; }
        public SqliteConnection Conn;
        public Catalog Cat { get; private set; } = new Catalog();
        readonly Dictionary<string, TableModel> _temp = new Dictionary<string, TableModel>(StringComparer.OrdinalIgnoreCase);
        public int TranCount;
        public long TranDescriptor;
        long _nextDescriptor = 1;
        public long RowCount;
        public object ScopeIdentity, Identity;
        public int LastError;
        public bool NoCount, XactAbort;
        readonly HashSet<string> _identityInsert = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        Frame _frame = new Frame();
        int _tableVarSeq;
        SqlError _currentCatchError;
        int _tryDepth;

        public Session(Server server, int spid) { Server = server; Spid = spid; }

        #region Database
        public void Open(string db)
        {
            var file = Server.DatabaseFile(db) ?? throw new SqlError(4060, 11, $"Cannot open database \"{db}\" requested by the login. The login failed.");
            var conn = Server.OpenConnection(file, this);
            var old = Conn;
            Conn = conn;
            Server.Release(DatabaseName, this);
            DatabaseName = Server.CanonicalName(db);
            Server.Acquire(DatabaseName, this);
            old?.Dispose();
            _temp.Clear();
            _attached.Clear();
            Cat = new Catalog();
            Cat.Load(Conn);
        }

        public void Dispose()
        {
            try { if (TranCount > 0) Exec("ROLLBACK"); } catch { }
            Server.Release(DatabaseName, this);
            Conn?.Dispose();
            Conn = null;
        }

        void RefreshCatalog()
        {
            var v = Catalog.SchemaVersion(Conn, Schema);
            if (v != Cat.Version) Cat.Load(Conn, Schema);
        }

        internal int Exec(string sql)
        {
            using var cmd = Conn.CreateCommand();
            cmd.CommandText = sql;
            return cmd.ExecuteNonQuery();
        }

        internal object Scalar(string sql, params (string, object)[] ps)
        {
            using var cmd = Conn.CreateCommand();
            cmd.CommandText = sql;
            foreach (var (n, v) in ps) cmd.Parameters.AddWithValue(n, v ?? DBNull.Value);
            var r = cmd.ExecuteScalar();
            return r is DBNull ? null : r;
        }

        /// <summary>Puts the connection back in its state after login (a pooled connection taken again).</summary>
        public void Reset(IResultSink sink)
        {
            if (TranCount > 0)
            {
                try { Exec("ROLLBACK"); } catch { }
                TranCount = 0; TranDescriptor = 0;
            }
            _identityInsert.Clear();
            NoCount = false; XactAbort = false;
            if (!string.Equals(DatabaseName, LoginDatabase, StringComparison.OrdinalIgnoreCase))
            {
                var old = DatabaseName;
                Open(LoginDatabase);
                sink?.EnvDatabase(DatabaseName, old);
            }
            foreach (var t in _temp.Values.ToList()) { try { Exec($"DROP TABLE IF EXISTS temp.{Catalog.Q(t.Physical)}"); } catch { } }
            _temp.Clear();
            foreach (var d in _attached.Keys.ToList()) { try { Exec($"DETACH DATABASE {Catalog.Q(d)}"); } catch { } }
            _attached.Clear();
        }
        #endregion

        #region Other databases (three-part names)
        readonly Dictionary<string, Catalog> _attached = new Dictionary<string, Catalog>(StringComparer.OrdinalIgnoreCase);
        (string Name, Catalog Cat) _home;   // the session's own database while a procedure of another one runs

        /// <summary>The attached database whose procedure runs now (EXEC [db]..[proc]), null for the session's own.</summary>
        public string Schema { get; private set; }

        /// <summary>A database named in a three-part name: attached to the session's connection under its own name (until the
        /// connection is reset), so that its tables take part in the statement and the transaction; answers its catalog.</summary>
        public Catalog OtherDatabase(string db, out string schema)
        {
            if (Schema != null && db.Equals(_home.Name, StringComparison.OrdinalIgnoreCase)) { schema = "main"; return _home.Cat; }
            var file = Server.DatabaseFile(db) ?? throw new SqlError(911, 16, $"Database '{db}' does not exist. Make sure that the name is entered correctly.");
            schema = Server.CanonicalName(db);
            if (!_attached.TryGetValue(schema, out var cat))
            {
                using (var cmd = Conn.CreateCommand())
                {
                    cmd.CommandText = $"ATTACH DATABASE $f AS {Catalog.Q(schema)}";
                    cmd.Parameters.AddWithValue("$f", file);
                    cmd.ExecuteNonQuery();
                }
                _attached[schema] = cat = new Catalog();
            }
            if (Catalog.SchemaVersion(Conn, schema) != cat.Version) cat.Load(Conn, schema);
            return cat;
        }

        /// <summary>Runs a procedure of another database (EXEC [db]..[proc]) as that database's: its own names are that database's tables.</summary>
        int RunOtherProc(string db, ExecStmt ex, IResultSink sink)
        {
            var cat = OtherDatabase(db, out var schema);
            if (!cat.Procs.TryGetValue(ex.Proc.Last(), out var proc)) throw new SqlError(2812, 16, $"Could not find stored procedure '{string.Join(".", ex.Proc)}'.");
            var saved = (DatabaseName, Cat, Schema, _home);
            if (Schema == null) _home = (DatabaseName, Cat);
            bool home = schema == "main";
            DatabaseName = home ? _home.Name : schema; Cat = cat; Schema = home ? null : schema;
            try { return RunProc(proc, ex, sink); }
            finally { (DatabaseName, Cat, Schema, _home) = saved; }
        }
        #endregion

        #region IEmitHost
        public TableModel TempTable(string name) => _temp.TryGetValue(name, out var t) ? t : null;
        public SqlType VarType(string name) => _frame.Vars.TryGetValue(name, out var v) ? v.Type : null;
        public string TableVarName(string name) => _frame.TableVars.TryGetValue(name, out var p) ? p : null;
        public IEnumerable<string> DatabaseNames() => Server.DatabaseNames();
        #endregion

        #region Catalog helpers used by functions
        static string BareName(string name)
        {
            var parts = name.Split('.').Select(p => p.Trim().Trim('[', ']', '"')).ToList();
            return parts[parts.Count - 1];
        }

        /// <summary>
        /// Object ids here are a hash of the lowercased name rather than ids stored by a catalog,
        /// so two names can share an id. .NET randomizes string hashes per process, so an id also
        /// changes between runs, unlike SQL Server's object_id.
        /// </summary>
        static int ObjId(string n) => 1000 + (int)((uint)n.ToLowerInvariant().GetHashCode() % 1000000000u);

        public object ObjectId(string name, string type)
        {
            var n = BareName(name);
            type = type?.Trim().ToUpperInvariant();
            // A bare '#t' is found here as well as 'tempdb..#t', because the name is reduced to
            // its last part. SQL Server finds a bare temp name only when tempdb is the current
            // database.
            if (n.StartsWith("#")) return _temp.ContainsKey(n) && (type == null || type == "U") ? (object)(long)ObjId(n) : null;
            if (name.Split('.').Length >= 3)
            {
                var db = name.Split('.')[0].Trim('[', ']');
                if (!db.Equals(DatabaseName, StringComparison.OrdinalIgnoreCase)) return null;
            }
            if (Cat.Tables.ContainsKey(n) && (type == null || type == "U")) return (long)ObjId(n);
            if (Cat.Views.ContainsKey(n) && (type == null || type == "V")) return (long)ObjId(n);
            if (Cat.Procs.ContainsKey(n) && (type == null || type == "P")) return (long)ObjId(n);
            if (Cat.Funcs.ContainsKey(n) && (type == null || type == "FN")) return (long)ObjId(n);
            var k = Cat.FindConstraint(n);
            if (k != null && (type == null || type == k.Value.Kind)) return (long)ObjId(n);
            return null;
        }

        public object ObjectName(long id)
        {
            // Only tables, views and procedures are searched, so OBJECT_NAME gives null for the
            // ids of functions and constraints that ObjectId hands out. SQL Server names those
            // objects.
            foreach (var n in Cat.Tables.Keys.Concat(Cat.Views.Keys).Concat(Cat.Procs.Keys)) if (ObjId(n) == id) return n;
            return null;
        }

        public object ColLength(string table, string col)
        {
            var n = BareName(table);
            var t = n.StartsWith("#") ? TempTable(n) : Cat.Tables.TryGetValue(n, out var tt) ? tt : null;
            var c = t?.Col(col);
            if (c == null) return null;
            return (long?)Emitter.ColLength(c);
        }

        public object ColumnProperty(long id, string col, string prop)
        {
            // Only the current database's permanent tables are searched, so temp tables and views
            // give null here. SQL Server's COLUMNPROPERTY answers for them too.
            var t = Cat.Tables.Values.FirstOrDefault(x => ObjId(x.Name) == id);
            var c = t?.Col(col);
            if (c == null) return null;
            // Only three properties are answered, and any other name gives null. SQL Server's
            // COLUMNPROPERTY also knows properties such as Precision.
            switch (prop.ToUpperInvariant())
            {
                case "ALLOWSNULL": return c.Nullable ? 1L : 0L;
                case "ISIDENTITY": return c.Identity ? 1L : 0L;
                case "ISCOMPUTED": return c.ComputedSql != null ? 1L : 0L;
            }
            return null;
        }

        public object IdentCurrent(string table)
        {
            var n = BareName(table);
            if (!Cat.Tables.TryGetValue(n, out var t) || t.IdentityCol == null) return null;
            var v = Scalar("SELECT seq FROM sqlite_sequence WHERE name = $n", ("$n", t.Name));
            return v ?? t.IdentityCol.Seed;
        }

        public object IdentProp(string table, string prop)
        {
            var n = BareName(table);
            if (!Cat.Tables.TryGetValue(n, out var t) || t.IdentityCol == null) return null;
            return prop == "IDENT_SEED" ? t.IdentityCol.Seed : t.IdentityCol.Incr;
        }
        #endregion

        #region Errors
        public static SqlError MapError(SqliteException ex)
        {
            var m = ex.Message;
            int i = m.IndexOf("tsqlerr:", StringComparison.Ordinal);
            if (i >= 0)
            {
                var rest = m.Substring(i + 8);
                int c = rest.IndexOf(':');
                var msg = rest.Substring(c + 1).TrimEnd('.', '\'', ' ') + (rest.EndsWith(".") ? "." : "");
                int end = msg.IndexOf("'.", StringComparison.Ordinal);
                return new SqlError(int.Parse(rest.Substring(0, c)), 16, rest.Substring(c + 1).Replace("SQLite Error 1: ", "")) { AbortsBatch = true };
            }
            string detail = m;
            int p = m.IndexOf(": '", StringComparison.Ordinal);
            if (p >= 0) detail = m.Substring(p + 3).TrimEnd('.', '\'');
            if (ex.SqliteErrorCode == 19) // constraint
            {
                if (detail.StartsWith("UNIQUE constraint failed"))
                    return new SqlError(2627, 14, $"Violation of UNIQUE KEY constraint. Cannot insert duplicate key ({detail.Substring(detail.IndexOf(':') + 1).Trim()}).") { AbortsBatch = false };
                if (detail.StartsWith("NOT NULL constraint failed"))
                {
                    var col = detail.Substring(detail.IndexOf(':') + 1).Trim();
                    var parts = col.Split('.');
                    return new SqlError(515, 16, $"Cannot insert the value NULL into column '{parts.Last()}', table '{parts.First()}'; column does not allow nulls. INSERT fails.") { AbortsBatch = false };
                }
                if (detail.StartsWith("FOREIGN KEY constraint failed"))
                    return new SqlError(547, 16, "The statement conflicted with a FOREIGN KEY constraint.") { AbortsBatch = false };
                if (detail.StartsWith("CHECK constraint failed"))
                    return new SqlError(547, 16, $"The statement conflicted with the CHECK constraint \"{detail.Substring(detail.IndexOf(':') + 1).Trim()}\".") { AbortsBatch = false };
                return new SqlError(547, 16, "The statement conflicted with a constraint: " + detail) { AbortsBatch = false };
            }
            if (ex.SqliteErrorCode == 5 || ex.SqliteErrorCode == 6)
                return new SqlError(1222, 16, "Lock request time out period exceeded.") { AbortsBatch = false };
            if (detail.StartsWith("no such table:")) return new SqlError(208, 16, $"Invalid object name '{detail.Substring(14).Trim()}'.");
            if (detail.StartsWith("no such column:")) return new SqlError(207, 16, $"Invalid column name '{detail.Substring(15).Trim()}'.");
            if (detail.Contains("syntax error")) return new SqlError(102, 15, "Incorrect syntax (stand-in server: " + detail + ").");
            if (detail.Contains("integer overflow")) return new SqlError(8115, 16, "Arithmetic overflow error converting expression to data type int.");
            return new SqlError(50000, 16, "Stand-in SQL Server could not carry out the statement: " + detail);
        }
        #endregion
    }
}
