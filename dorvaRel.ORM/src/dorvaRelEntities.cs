/*
 * An Entity Framework 6 database-first context for the whole accounting model, with one DbSet per
 * table and a SaveChanges override that adds column-level change history. SaveChanges first
 * collects audit entries from the change tracker through GetAuditLogData, then saves the real
 * changes. Only after that does it call SaveAuditLogData, which turns the entries into
 * SystemHistoriaEncji rows and saves again through the same override. Setting SaveAuditLogs to
 * false turns the audit step off. Validation and SQL update errors are rethrown with readable
 * Polish messages, and GetConnectionString builds the entity connection string that the model
 * metadata requires.
 */
using System;
using System.Data.Entity;
using System.Data.Entity.Core.EntityClient;
using System.Data.Entity.Infrastructure;
using System.Data.Entity.SqlServer;
using System.Data.SqlClient;
using System.Linq;
using dorvaRel.ORM.Audit;
using System.Data.Entity.Core.Objects;
using System.Collections.Generic;
using System.Data.Common;

namespace dorvaRel.ORM
{
    public class dorvaRelEntities : DbContext
    {
        // this property is required for when data is being deleted and obviously not required for the audit logs
        public bool SaveAuditLogs { get; set; } = true;

        /// <summary>
        /// Reads the connection named dorvaRelEntities from the application configuration.
        /// </summary>
        public dorvaRelEntities()
            : base("name=dorvaRelEntities")
        {



        }

        /// <summary>
        /// The model comes from embedded EDMX metadata, not from code. Throwing here stops the
        /// context from being used with a plain connection string, which would make Entity
        /// Framework build a model by convention.
        /// </summary>
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            throw new UnintentionalCodeFirstException();
        }

        public virtual DbSet<Kontrahent> Kontrahent { get; set; }

        public virtual DbSet<Adres> Adres { get; set; }

        public virtual DbSet<KontrahentAdres> KontrahentAdres { get; set; }

        public virtual DbSet<Slownik> Slownik { get; set; }

        public virtual DbSet<ZapisKsiegowy> ZapisKsiegowy { get; set; }

        public virtual DbSet<ZapisKsiegowyKPiR> ZapisKsiegowyKPiR { get; set; }

        public virtual DbSet<AccountGroup> AccountGroup { get; set; }

        public virtual DbSet<TransactionGroup> TransactionGroup { get; set; }

        public virtual DbSet<TransactionStatus> TransactionStatus { get; set; }

        public virtual DbSet<SlownikNaglowek> SlownikNaglowek { get; set; }

        /// <summary>
        /// SaveAuditLogData writes the audit history rows into this set.
        /// </summary>
        public virtual DbSet<SystemHistoriaEncji> SystemHistoriaEncji { get; set; }

        public virtual DbSet<SystemVersion> SystemVersion { get; set; }

        public virtual DbSet<Asortyment> Asortyment { get; set; }

        public virtual DbSet<Dokument> Dokument { get; set; }

        public virtual DbSet<DokumentPozycja> DokumentPozycja { get; set; }

        public virtual DbSet<KontrahentKontakt> KontrahentKontakt { get; set; }

        public virtual DbSet<Cennik> Cennik { get; set; }

        public virtual DbSet<Transaction> Transaction { get; set; }

        public virtual DbSet<Account> Account { get; set; }

        public virtual DbSet<TransactionFilter> TransactionFilter { get; set; }

        public virtual DbSet<AccountProvider> AccountProvider { get; set; }

        public virtual DbSet<AccountSettings> AccountSettings { get; set; }

        public virtual DbSet<SecurityUserAccount> SecurityUserAccount { get; set; }

        public virtual DbSet<SecurityPrivilege> SecurityPrivilege { get; set; }

        public virtual DbSet<SecurityUser> SecurityUser { get; set; }

        public virtual DbSet<SecurityUserPrivilege> SecurityUserPrivilege { get; set; }

        public virtual DbSet<SystemSetting> SystemSetting { get; set; }

        public virtual DbSet<AccountPlugin> AccountPlugin { get; set; }

        public virtual DbSet<TransactionPluginExportHistory> TransactionPluginExportHistory { get; set; }
        public virtual DbSet<RejestrVAT> RejestrVAT { get; set; }
        public virtual DbSet<RejestrVATPozycja> RejestrVATPozycja { get; set; }
        public virtual DbSet<ZapisKsiegowyEwPrzychodow> ZapisKsiegowyEwPrzychodow { get; set; }
        public virtual DbSet<StanMagazynowy> StanMagazynowy { get; set; }

        public virtual DbSet<AtrybutEncji> AtrybutEncji { get; set; }

        public virtual DbSet<Rozrachunek> Rozrachunek { get; set; }

        public virtual DbSet<Rozliczenie> Rozliczenie { get; set; }

        public virtual DbSet<OperacjaFinansowa> OperacjaFinansowa { get; set; }

        public virtual DbSet<OperacjaFinansowaBankowa> OperacjaFinansowaBankowa { get; set; }

        public virtual DbSet<OperacjaFinansowaKasowa> OperacjaFinansowaKasowa { get; set; }

        public virtual DbSet<RejestrFinansowy> RejestrFinansowy { get; set; }

        public virtual DbSet<DaneFirmy> DaneFirmy { get; set; }

        public virtual DbSet<Archiwum> Archiwum { get; set; }
        public virtual DbSet<WykazSrodkowTrwalych> WykazSrodkowTrwalych { get; set; }

        /// <summary>
        /// Touching SqlProviderServices.Instance gives this assembly a compile-time reference to
        /// System.Data.Entity.SqlServer, so the SQL Server provider assembly is deployed and loaded
        /// along with it.
        /// </summary>
        static dorvaRelEntities()
        {
            var instance = SqlProviderServices.Instance;
            if (typeof(SqlProviderServices) == null)
            {
                throw new System.Exception("Do not remove, ensures static reference to System.Data.Entity.SqlServer");
            }
        }

        /// <summary>
        /// Accepts a connection name or a full connection string. For this database-first model the
        /// string has to be an entity connection string, such as the one GetConnectionString
        /// returns.
        /// </summary>
        public dorvaRelEntities(string connStr) : base(connStr)
        {

        }


        /// <summary>
        /// Wraps an existing ObjectContext. When dbContextOwnObjectContext is true, disposing this
        /// context also disposes that ObjectContext.
        /// </summary>
        public dorvaRelEntities(ObjectContext objectContext, bool dbContextOwnObjectContext) : base(objectContext, dbContextOwnObjectContext)
        {
        }

        public bool IsAzureDatabase { get; }

        /// <summary>
        /// Returns only the count from the first base save; the history rows written afterwards are
        /// not included.
        /// </summary>
        public override int SaveChanges()
        {
            int response = 0;
            List<AuditLog> auditListToSave = new List<AuditLog>();

            // Audit data has to be read before base.SaveChanges. A successful save resets the
            // entries to Unchanged and makes the original values equal to the current ones, after
            // which the old values and the kind of operation can no longer be read.
            if (SaveAuditLogs == true)
            {
                // audit logs
                auditListToSave = GetAuditLogData(this);

            }
            try
            {
                response = base.SaveChanges();
            }
            catch (System.Data.Entity.Validation.DbEntityValidationException ex)
            {
                // Replaces the validation exception with one whose message is the first error of
                // the first failing entity, with the original as its inner exception. When there
                // is no such error, the original is thrown again.
                if (ex.EntityValidationErrors.Count() > 0 && ex.EntityValidationErrors.ElementAt(0).ValidationErrors.Count() > 0)
                {
                    throw new System.Data.Entity.Validation.DbEntityValidationException(ex.EntityValidationErrors.ElementAt(0).ValidationErrors.ElementAt(0).ErrorMessage, ex as Exception);
                }
                else
                    // Throw original
                    throw ex;
            }
            catch (DbUpdateException ex)
            {
                // HandleDbUpdateException throws its own exception for the SQL error numbers it
                // recognizes and returns false for anything else, so this branch rethrows the
                // original for every other update failure.
                if (!HandleDbUpdateException(ex))
                {
                    // Throw original
                    throw ex;
                }
            }

            // History is written only after the main save has succeeded, so a failed save leaves
            // no history. With SaveAuditLogs off, the list is empty and this step is skipped.
            if (auditListToSave.Count > 0)
                SaveAuditLogData(this, auditListToSave);

            return response;
        }

        /// <summary>
        /// Unwraps DbUpdateException, then UpdateException, down to the SqlException and switches
        /// on its error number. Any other exception shape, or any other number, falls through to
        /// return false.
        /// </summary>
        private bool HandleDbUpdateException(DbUpdateException ex)
        {
            bool handled = false;

            var updateException = ex.InnerException as System.Data.Entity.Core.UpdateException;
            if (updateException != null)
            {
                var serr = updateException.InnerException as System.Data.SqlClient.SqlException;
                if (serr != null)
                {
                    // Case 547 is the foreign key violation, reported as a reference to a missing
                    // or still-used object; 2601 and 2627 share the key-already-exists message.
                    // Each case throws a new plain Exception that carries the server message as
                    // text but has no inner exception.
                    switch (serr.Number)
                    {
                        // 1)	Foreign Key violation
                        case 547:
                            handled = true;
                            throw new Exception($"Nie można usunąć/dodać/edytować wybranego elementu, gdyż odwołuje się on do innego istniejącego/nieistniejącego/nieistniejącego obiektu.\r\nSzczegóły błędu:\r\n{serr.Message}");
                        case 2601:
                        case 2627:
                            handled = true;
                            throw new Exception($"Nie można wykonać aktualizacji rekordu, gdyż dany klucz już istnieje w bazie.\r\nSzczegóły błędu:\r\n{serr.Message}");
                    }
                }
            }
            return handled;
        }

        //neededfor deployment
        public static string GetConnectionString(string connStr)
        {
            // Wraps a plain SQL Server connection string in an Entity Framework connection string.
            // It names the SqlClient provider and the csdl, ssdl and msl model parts, which are
            // looked up as resources in any loaded assembly. The result can be passed to the
            // string constructor.
            var builder = new EntityConnectionStringBuilder()
            {
                ProviderConnectionString = connStr,
                Provider = "System.Data.SqlClient",
                Metadata = "res://*/dorvaRel.csdl|res://*/dorvaRel.ssdl|res://*/dorvaRel.msl"
            };

            return builder.ConnectionString;

        }

        /// <summary>
        /// Static, so it can inspect any DbContext. It reads the change tracker without saving and
        /// returns one AuditLog per column, covering only entities that implement IAuditedEntity.
        /// It returns an empty list when nothing is tracked as added, deleted or modified.
        /// </summary>
        public static List<AuditLog> GetAuditLogData(DbContext context)
        {
            var auditlist = new List<AuditLog>();

            // HasChanges runs change detection first, so edits to the properties of tracked
            // entities already show up as Modified in the query below.
            if (context.ChangeTracker.HasChanges())
            {
                // check if any of the Entites for State property.
                var elist = from p in context.ChangeTracker.Entries()
                            where p.State == EntityState.Added
                            || p.State == EntityState.Deleted
                            || p.State == EntityState.Modified
                            select p;

                // loop through each entity in the entity list		
                // audit the changes
                foreach (DbEntityEntry dbEntry in elist)
                {
                    if (dbEntry.Entity is IAuditedEntity)
                    {
                        string tableName = string.Empty;
                        string opName = string.Empty;
                        // GetObjectType maps an Entity Framework proxy type back to its entity
                        // class, so the logged table name is, for example, Kontrahent and not the
                        // generated proxy type name.
                        tableName = ObjectContext.GetObjectType(dbEntry.Entity.GetType()).Name;

                        // Taken once per entity, so every column of the same change carries the
                        // same timestamp.
                        var _now = DateTime.Now;

                        opName = dbEntry.State.ToString();

                        // An insert logs every property, with a null previous value and the
                        // creation time.
                        if (dbEntry.State == EntityState.Added)
                        {
                            foreach (string prop in dbEntry.CurrentValues.PropertyNames)
                            {

                                auditlist.Add(new AuditLog
                                {
                                    EncjaId = (dbEntry.Entity as IAuditedEntity).Id,
                                    Tabela = tableName,
                                    State = opName,
                                    Kolumna = prop,
                                    WartoscPoprzednia = null,
                                    WartoscAktualna = Convert.ToString(dbEntry.CurrentValues[prop]),
                                    DataModyfikacjiWpisu = null,
                                    DataUtworzeniaWpisu = _now,
                                });
                            }
                        }
                        else if (dbEntry.State == EntityState.Deleted)
                        {
                            // A delete logs every original value with a null current value and no
                            // timestamps. The only time on such a row is DataSystemowa, which is
                            // set when the row is saved.
                            foreach (string prop in dbEntry.OriginalValues.PropertyNames)
                            {
                                auditlist.Add(new AuditLog
                                {
                                    EncjaId = (dbEntry.Entity as IAuditedEntity).Id,
                                    Tabela = tableName,
                                    State = opName,
                                    Kolumna = prop,
                                    WartoscPoprzednia = Convert.ToString(dbEntry.OriginalValues[prop]),
                                    WartoscAktualna = null,
                                    DataModyfikacjiWpisu = null,
                                    DataUtworzeniaWpisu = null
                                });
                            }
                        }
                        else if (dbEntry.State == EntityState.Modified)
                        {
                            // An update logs only the columns whose value changed. The boxed
                            // values are compared by reference first, and that test fails even for
                            // equal values, so Equals makes the real decision. For example, an
                            // original 5 and a current 5 boxed separately pass the first test and
                            // are then dropped by Equals, while a change from 5 to 7 is logged.
                            foreach (string prop in dbEntry.OriginalValues.PropertyNames)
                            {
                                var currentValues = dbEntry.CurrentValues[prop];
                                var originalValues = dbEntry.OriginalValues[prop];

                                //To save performance audit values only of they do not match
                                if (currentValues != originalValues)
                                {
                                    // Equals cannot be called on null, so a value cleared to null
                                    // is logged directly. Null to null is equal by reference and
                                    // never gets this far, and a change from null to a value is
                                    // caught when Equals returns false.
                                    if (currentValues != null)
                                    {
                                        if (!currentValues.Equals(originalValues))
                                        {
                                            auditlist.Add(new AuditLog
                                            {
                                                EncjaId = (dbEntry.Entity as IAuditedEntity).Id,
                                                Tabela = tableName,
                                                State = opName,
                                                Kolumna = prop,
                                                WartoscPoprzednia = Convert.ToString(originalValues),
                                                WartoscAktualna = Convert.ToString(currentValues),
                                                DataModyfikacjiWpisu = _now,
                                                DataUtworzeniaWpisu = null
                                            });
                                        }
                                    }
                                    else //cant call .equals method on null
                                    {
                                        auditlist.Add(new AuditLog
                                        {
                                            EncjaId = (dbEntry.Entity as IAuditedEntity).Id,
                                            Tabela = tableName,
                                            State = opName,
                                            Kolumna = prop,
                                            WartoscPoprzednia = Convert.ToString(originalValues),
                                            WartoscAktualna = Convert.ToString((string)null),
                                            DataModyfikacjiWpisu = _now,
                                            DataUtworzeniaWpisu = null,
                                        });
                                    }

                                }

                            }
                        }
                    }

                }
            }

            return auditlist;
        }

        /// <summary>
        /// Turns each AuditLog into a SystemHistoriaEncji row stamped with
        /// dorvaRelRepository.SecurityUserName and the current time, then saves all of them in one
        /// call.
        /// </summary>
        public static void SaveAuditLogData(dorvaRelEntities ctx, List<AuditLog> list)
        {

            foreach (AuditLog x in list)
            {
                // Values longer than 4000 characters are cut to their first 4000, so a
                // 5000-character text keeps characters 0 to 3999. A null value stays null, because
                // the ?? only guards the length test.
                ctx.SystemHistoriaEncji.Add(new SystemHistoriaEncji()
                {
                    Tabela = x.Tabela,
                    EncjaId = x.EncjaId,
                    Kolumna = x.Kolumna,
                    WartoscAktualna = (x.WartoscAktualna ?? "").Length > 4000 ? x.WartoscAktualna.Substring(0, 4000) : x.WartoscAktualna,
                    WartoscPoprzednia = (x.WartoscPoprzednia ?? "").Length > 4000 ? x.WartoscPoprzednia.Substring(0, 4000) : x.WartoscPoprzednia,
                    DataUtworzeniaWpisu = x.DataUtworzeniaWpisu,
                    DataModyfikacjiWpisu = x.DataModyfikacjiWpisu,
                    Uzytkownik = dorvaRelRepository.SecurityUserName,
                    DataSystemowa = DateTime.Now,
                });
            }
            // This call goes through the overriding SaveChanges again and audits whatever is
            // pending at that point. The recursion stops once a pass produces no audit entries.
            ctx.SaveChanges();
        }
    }


}
