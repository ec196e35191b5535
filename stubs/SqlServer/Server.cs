// Stand-in for Microsoft SQL Server (stubs/SqlServer): the databases (one SQLite file each under the data folder) and
// the properties the server reports about itself.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Data.Sqlite;
using SqlServerStandIn.Sql;

namespace SqlServerStandIn
{
    /// <summary>
    /// Keeps each database as a SQLite file named after it with a .db extension in the data folder,
    /// looking names up without regard to case, and records which sessions have each database open
    /// so that drop and restore can refuse a database in use. Creating, dropping and restoring run
    /// under one lock, and sessions register and unregister through Acquire and Release.
    /// </summary>
    public sealed class Server
    {
        public const string VersionText = "Microsoft SQL Server 2019 (RTM) - 15.0.2000.5 (X64) - stand-in server keeping its data in SQLite";
        public static readonly string ServerName = Environment.MachineName;
        public readonly string DataDir;
        public readonly string BackupDir;
        readonly Dictionary<string, HashSet<Session>> _open = new Dictionary<string, HashSet<Session>>(StringComparer.OrdinalIgnoreCase);
        readonly object _lock = new object();
        static readonly string[] SystemDbs = { "master", "tempdb", "model", "msdb" };

        public Server(string dataDir)
        {
            DataDir = Path.GetFullPath(dataDir);
            BackupDir = Path.Combine(DataDir, "backup");
            Directory.CreateDirectory(DataDir);
            Directory.CreateDirectory(BackupDir);
            foreach (var f in Directory.GetFiles(DataDir, "tempdb.db*")) File.Delete(f);
            foreach (var s in SystemDbs) if (DatabaseFile(s) == null) CreateFile(Path.Combine(DataDir, s + ".db"));
        }

        static bool ValidName(string name) =>
            !string.IsNullOrWhiteSpace(name) && name.Length <= 128 && name.IndexOfAny(new[] { '/', '\\', ':', '*', '?', '"', '<', '>', '|', '\0' }) < 0 && !name.StartsWith(".");

        public string DatabaseFile(string name)
        {
            if (!ValidName(name)) return null;
            var path = Path.Combine(DataDir, name + ".db");
            if (File.Exists(path)) return path;
            foreach (var f in Directory.GetFiles(DataDir, "*.db"))
                if (Path.GetFileNameWithoutExtension(f).Equals(name, StringComparison.OrdinalIgnoreCase)) return f;
            return null;
        }

        public string CanonicalName(string name)
        {
            var f = DatabaseFile(name);
            return f == null ? name : Path.GetFileNameWithoutExtension(f);
        }

        public IEnumerable<string> DatabaseNames()
        {
            var all = Directory.GetFiles(DataDir, "*.db").Select(Path.GetFileNameWithoutExtension).ToList();
            foreach (var s in SystemDbs) if (all.Contains(s, StringComparer.OrdinalIgnoreCase)) yield return s;
            foreach (var d in all.Where(d => !SystemDbs.Contains(d, StringComparer.OrdinalIgnoreCase)).OrderBy(d => d, StringComparer.OrdinalIgnoreCase)) yield return d;
        }

        /// <summary>
        /// The id is only the database's position in DatabaseNames, which puts master, tempdb,
        /// model and msdb first and then the rest in name order, so with databases Alpha and beta
        /// they get 5 and 6, and a user database's id shifts when another whose name sorts before
        /// it is created or dropped, unlike SQL Server, where database_id is fixed when the
        /// database is created.
        /// </summary>
        public object DatabaseId(string name)
        {
            int i = 1;
            foreach (var d in DatabaseNames()) { if (d.Equals(name, StringComparison.OrdinalIgnoreCase)) return (long)i; i++; }
            return null;
        }

        public object DatabaseNameById(long id) => DatabaseNames().Skip((int)id - 1).FirstOrDefault();

        public SqliteConnection OpenConnection(string file, Session session)
        {
            var c = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = file, Pooling = false, DefaultTimeout = 20 }.ToString());
            c.Open();
            using (var cmd = c.CreateCommand())
            {
                cmd.CommandText = "PRAGMA journal_mode=WAL; PRAGMA synchronous=NORMAL; PRAGMA foreign_keys=ON; PRAGMA trusted_schema=ON; PRAGMA busy_timeout=20000;";
                cmd.ExecuteNonQuery();
            }
            Functions.Register(c, session);
            Catalog.EnsureCatalogTable(c);
            return c;
        }

        void CreateFile(string path)
        {
            using var c = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = path, Pooling = false }.ToString());
            c.Open();
            using var cmd = c.CreateCommand();
            cmd.CommandText = "PRAGMA journal_mode=WAL;";
            cmd.ExecuteNonQuery();
            Catalog.EnsureCatalogTable(c);
        }

        public void CreateDatabase(string name)
        {
            if (!ValidName(name)) throw new SqlError(1801, 16, $"Database name '{name}' is not valid.");
            lock (_lock)
            {
                if (DatabaseFile(name) != null) throw new SqlError(1801, 16, $"Database '{name}' already exists. Choose a different database name.");
                CreateFile(Path.Combine(DataDir, name + ".db"));
            }
        }

        public void DropDatabase(string name, Session caller, bool ifExists)
        {
            lock (_lock)
            {
                var f = DatabaseFile(name);
                if (f == null) { if (ifExists) return; throw new SqlError(3701, 11, $"Cannot drop the database '{name}', because it does not exist or you do not have permission."); }
                if (SystemDbs.Contains(name, StringComparer.OrdinalIgnoreCase)) throw new SqlError(3708, 16, $"Cannot drop the database '{name}' because it is a system database.");
                if (_open.TryGetValue(CanonicalName(name), out var set) && set.Count > 0)
                    throw new SqlError(3702, 16, $"Cannot drop database \"{name}\" because it is currently in use.");
                foreach (var x in new[] { f, f + "-wal", f + "-shm" }) if (File.Exists(x)) File.Delete(x);
            }
        }

        public void RestoreDatabase(string name, string backupPath, bool replace, Session caller)
        {
            if (!ValidName(name) || SystemDbs.Contains(name, StringComparer.OrdinalIgnoreCase)) throw new SqlError(3102, 16, $"RESTORE cannot process database '{name}'.");
            lock (_lock)
            {
                var f = DatabaseFile(name);
                if (f != null)
                {
                    if (_open.TryGetValue(CanonicalName(name), out var set) && set.Count > 0)
                        throw new SqlError(3101, 16, "Exclusive access could not be obtained because the database is in use.");
                    if (!replace)
                    {
                        string origin = null;
                        try
                        {
                            using var bc = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = backupPath, Pooling = false, Mode = SqliteOpenMode.ReadOnly }.ToString());
                            bc.Open();
                            using var cmd = bc.CreateCommand();
                            cmd.CommandText = $"SELECT def FROM {Catalog.CatalogTable} WHERE kind = 'B' AND name = 'database'";
                            origin = cmd.ExecuteScalar() as string;
                        }
                        catch (SqliteException) { }
                        if (origin == null || !origin.Equals(name, StringComparison.OrdinalIgnoreCase))
                            throw new SqlError(3154, 16, $"The backup set holds a backup of a database other than the existing '{name}' database.");
                    }
                }
                var target = f ?? Path.Combine(DataDir, name + ".db");
                foreach (var x in new[] { target + "-wal", target + "-shm" }) if (File.Exists(x)) File.Delete(x);
                File.Copy(backupPath, target, true);
            }
        }

        /// <summary>Marks a backup file with the name of the database it was taken from.</summary>
        public static void MarkBackup(string backupPath, string dbName)
        {
            using var c = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = backupPath, Pooling = false }.ToString());
            c.Open();
            using var cmd = c.CreateCommand();
            cmd.CommandText = $"PRAGMA journal_mode=DELETE; INSERT OR REPLACE INTO {Catalog.CatalogTable} (kind, name, def) VALUES ('B', 'database', $n)";
            cmd.Parameters.AddWithValue("$n", dbName);
            cmd.ExecuteNonQuery();
        }

        public void Acquire(string db, Session s)
        {
            if (db == null) return;
            lock (_lock) { if (!_open.TryGetValue(db, out var set)) _open[db] = set = new HashSet<Session>(); set.Add(s); }
        }

        public void Release(string db, Session s)
        {
            if (db == null) return;
            lock (_lock) { if (_open.TryGetValue(db, out var set)) set.Remove(s); }
        }

        public static object Property(string name)
        {
            switch (name.ToUpperInvariant())
            {
                case "PRODUCTVERSION": return "15.0.2000.5";
                case "PRODUCTLEVEL": return "RTM";
                case "EDITION": return "Developer Edition (64-bit)";
                case "ENGINEEDITION": return 3L;
                case "EDITIONID": return 2104900000L;
                case "SERVERNAME": case "MACHINENAME": return ServerName;
                case "INSTANCENAME": return null;
                case "COLLATION": return "Polish_CI_AS";
                case "ISINTEGRATEDSECURITYONLY": return 0L;
                case "ISCLUSTERED": case "ISFULLTEXTINSTALLED": case "ISHADRENABLED": return 0L;
                case "PRODUCTMAJORVERSION": return "15";
                case "PRODUCTMINORVERSION": return "0";
            }
            return null;
        }

        public static object DatabaseProperty(string prop)
        {
            switch (prop.ToUpperInvariant())
            {
                case "STATUS": return "ONLINE";
                case "COLLATION": return "Polish_CI_AS";
                case "RECOVERY": return "SIMPLE";
                case "UPDATEABILITY": return "READ_WRITE";
                case "USERACCESS": return "MULTI_USER";
                case "VERSION": return 904L;
                case "ISAUTOSHRINK": case "ISAUTOCLOSE": return 0L;
            }
            return null;
        }
    }
}
