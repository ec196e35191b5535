/*
 * Holds static connection settings and builds every `dorvaRelEntities` context the repositories
 * use. All `CreateDbContext` overloads end in the one taking `saveAuditLogs`, which applies the
 * command timeout and audit flag. For the dbo schema it uses the normal constructor. For any other
 * schema it builds an `EntityConnection` from the embedded csdl, msl and ssdl resources, with the
 * schema rewritten in the ssdl. That metadata is built once and kept in a static field, so
 * `DefaultDBSchema` and `ConnectionString` must be set before the first context is created. A
 * protected helper deletes `ZapisKsiegowy` rows with batched parameterised SQL.
 */
using dorvaRel.Configuration.Settings;

using System;
using System.Data.Common;
using System.Data.SqlClient;
using System.Reflection;
using System.Data.Entity.SqlServer;
using System.Data.Entity.Infrastructure;
using System.Xml;
using System.Xml.Linq;
using System.Linq;
using System.Data.Entity.Core.EntityClient;
using System.Data.Entity.Core.Metadata.Edm;
using System.Data.Entity.Core.Mapping;
using System.Data.Entity.Core.Objects;

namespace dorvaRel.ORM.Repositories
{
    public class BaseRepository
    {
        /// <summary>
        /// Ustawienie w sekundach maksymalnego czasu oczekiwania na połączenie z serwerem bazy danych. 
        /// </summary>
        public static int ConnectionTimeout { get; set; } = 15;

        /// <summary>
        /// Ustawienie w sekundach maksymalnego czasu oczekiwania na wyniki wykonania zapytania. 
        /// Zmiana tego ustawienia natychmiast obowiązuje dla wszystkich wykonywanych zapytań.
        /// </summary>
        public static int CommandTimeout { get; set; } = 30;

        public static bool SaveAuditLogs { get; set; } = true;

        /// <summary>
        /// Defaults send contexts down the dbo path with an empty connection string until callers
        /// assign the properties.
        /// </summary>
        static BaseRepository()
        {
            _metadataWorkspace = null;
            DefaultDBSchema = BaseRepository.DBO_SCHEMA;
            ConnectionString = String.Empty;
        }

        public static string ConnectionString { get; set; }

        public const string DBO_SCHEMA = "dbo";

        public static string DefaultDBSchema { get; set; }
        
        public static string SQLFolderPath { get; set; }

        public static dorvaRelEntities CreateDbContext()
        {
            // Overload resolution picks the single-bool overload here, so the global flag is
            // passed as `saveAuditLogs` and change detection stays on.
            return CreateDbContext(BaseRepository.SaveAuditLogs);
        }

        /// <summary>
        /// Kontekst z readOnly == true nie wykrywa zmian encji i nie zapisuje dziennika zmian.
        /// </summary>
        public static dorvaRelEntities CreateDbContext(bool readOnly, bool saveAuditLogs = true)
        {
            // Audit logging is on only when the caller asks for it, the context is not read-only
            // and the global flag is set. For example, readOnly=false, saveAuditLogs=true and a
            // global false give false.
            dorvaRelEntities db = CreateDbContext(saveAuditLogs && !readOnly && BaseRepository.SaveAuditLogs);
            db.Configuration.AutoDetectChangesEnabled = !readOnly;
            return db;
        }

        public static dorvaRelEntities CreateDbContext(bool saveAuditLogs)
        {
            var connString = dorvaRelEntities.GetConnectionString(ConnectionString);

            dorvaRelEntities db = null;

            // Any schema other than "dbo" needs a custom `EntityConnection` whose store metadata
            // names that schema.
            if (DefaultDBSchema == BaseRepository.DBO_SCHEMA)
            {
                db = new dorvaRelEntities(connString);
            }
            else
            {
                var schemaConn = CreateEntityConnection(DefaultDBSchema, connString, "dorvaRel");
                var objectContext = new ObjectContext(schemaConn);
                // The context is constructed through reflection with the `ObjectContext` and true
                // as constructor arguments.
                db = Activator.CreateInstance(typeof(dorvaRelEntities), new object[] { objectContext, true }) as dorvaRelEntities;
            }

            // The timeout is read when each context is created, so a later change to
            // `CommandTimeout` affects contexts created after it.
            db.Database.CommandTimeout = BaseRepository.CommandTimeout;
            db.SaveAuditLogs = saveAuditLogs;
            return db;
        }

        private static MetadataWorkspace _metadataWorkspace = null;
        public static EntityConnection CreateEntityConnection(string schema, string connString, string model)
        {
            // The workspace is built on the first call only, with the schema given then; later
            // calls reuse it whatever schema they pass.
            if (_metadataWorkspace == null)
            {
                var csdlReader = new[] { XmlReader.Create(Assembly.GetExecutingAssembly().GetManifestResourceStream(model + ".csdl")) };
                var mslReader = new[] { XmlReader.Create(Assembly.GetExecutingAssembly().GetManifestResourceStream(model + ".msl")) };
                var ssdl = XmlReader.Create(Assembly.GetExecutingAssembly().GetManifestResourceStream(model + ".ssdl"));

                var ns = (XNamespace)"http://schemas.microsoft.com/ado/2009/11/edm/ssdl";
                var xdoc = XElement.Load(ssdl);
                // Rewrites the `Schema` attribute of every `EntitySet` in the store model so
                // generated SQL targets the given schema. Entity sets without that attribute are
                // left as they are.
                foreach (var x in xdoc.Descendants(ns + "EntitySet"))
                {
                    var attr = x.Attributes("Schema").FirstOrDefault();
                    if (attr != null)
                        attr.SetValue(schema);
                }
                xdoc.CreateReader();
                var storageCollection = new StoreItemCollection(new[] { xdoc.CreateReader() });
                var conceptualCollection = new EdmItemCollection(csdlReader);
                var mappingCollection = new StorageMappingItemCollection(conceptualCollection, storageCollection, mslReader);
                _metadataWorkspace = new MetadataWorkspace(() => conceptualCollection, () => storageCollection, () => mappingCollection);
            }
            // A new provider connection is created on each call from the provider name and
            // provider connection string inside the entity connection string, while the metadata
            // is shared.
            var entityConnectionStringBuilder = new EntityConnectionStringBuilder(connString);
            var conn = DbProviderFactories.GetFactory(entityConnectionStringBuilder.Provider).CreateConnection();
            conn.ConnectionString = entityConnectionStringBuilder.ProviderConnectionString;
            return new EntityConnection(_metadataWorkspace, conn);
        }
    

        /// <summary>
        /// Usuwa zapisy księgowe (ZapisKsiegowy) o podanych Id poleceniem SQL z parametrami; ich wiersze KPiR
        /// i ewidencji przychodów usuwa baza (kaskada).
        /// </summary>
        protected static void DeleteZapisyKsiegoweByIdsNative(int[] ids)
        {
            // Returns before opening a context when there is nothing to delete.
            if (ids == null || ids.Length == 0) return;
            // The single-bool overload is chosen, so this context writes no audit logs.
            using (var db = CreateDbContext(false))
            {
                // Ids go in batches of at most 1000, which keeps each command under SQL Server's
                // parameter limit. 2500 ids run three commands, with 1000, 1000 and 500
                // parameters.
                for (int i = 0; i < ids.Length; i += 1000)
                {
                    var part = ids.Skip(i).Take(1000).ToArray();
                    // Parameter names restart at `@p0` in each batch, and each batch is a separate
                    // command.
                    var parameters = part.Select((id, n) => (object)new SqlParameter("@p" + n, id)).ToArray();
                    // Only the schema name is concatenated into the SQL text; every id is passed
                    // as a parameter.
                    db.Database.ExecuteSqlCommand("DELETE FROM [" + DefaultDBSchema + "].[ZapisKsiegowy] WHERE [Id] IN (" + String.Join(", ", part.Select((id, n) => "@p" + n)) + ")", parameters);
                }
            }
        }
}
}
