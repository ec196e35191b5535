/*
 * Gathers the program's repositories behind one object. CreateInstance stores connection settings
 * in static BaseRepository fields and builds one instance of each repository; the other methods
 * read through those repositories or that static state, so they need CreateInstance to run first.
 * InitDBSchema and Init fill the schema and the admin id through SystemRep, InitDBConfiguration
 * registers the Entity Framework configuration, and LoadDBContextViewsIntoAppDomain runs a
 * throwaway query.
 */
using dorvaRel.ORM.Repositories;
using dorvaRel.Services;
using System;
using System.Data.Entity;
using System.Data.Entity.Infrastructure.Interception;
using System.Linq;
using dorvaRel.ORM.Audit;

namespace dorvaRel.ORM
{
    public class dorvaRelRepository
    {
        /// <summary>
        /// Each field is null on an object built with the plain constructor; only CreateInstance
        /// assigns them.
        /// </summary>
        public dorvaRel.ORM.Repositories.DictionaryRep DictionaryRep;
        public dorvaRel.ORM.Repositories.Kontrahenci Kontrahenci;
        public dorvaRel.ORM.Repositories.Slowniki Slowniki;
        public dorvaRel.ORM.Repositories.KsiegaPodatkowa KsiegaPodatkowa;
        public dorvaRel.ORM.Repositories.RejestrVAT RejestrVAT;
        public dorvaRel.ORM.Repositories.Asortyment Asortyment;
        public dorvaRel.ORM.Repositories.Dokumenty Dokumenty;
        public dorvaRel.ORM.Repositories.Cennik Cenniki;
        public dorvaRel.ORM.Repositories.TransactionRep TransactionRep;
        public dorvaRel.ORM.Repositories.AccountRep AccountRep;
        public dorvaRel.ORM.Repositories.SecurityRep SecurityRep;
        public dorvaRel.ORM.Repositories.SystemRep SystemRep;
        public dorvaRel.ORM.Repositories.EwidencjaPrzychodow EwidencjaPrzychodow;
        public dorvaRel.ORM.Repositories.Magazyn Magazyn;
        public dorvaRel.ORM.Repositories.Rozrachunki Rozrachunki;
        public dorvaRel.ORM.Repositories.OperacjeFinansowe OperacjeFinansowe;
        public dorvaRel.ORM.Repositories.Archiwum Archiwum;
        public dorvaRel.ORM.Repositories.WykazSrodkowTrwalych WykazSrodkowTrwalych;

        public dorvaRelRepository()
        {
            // Stays 1 unless Init replaces it with the id read by SystemRep.
            this.DefaultSzefId = 1;
        }

        public static dorvaRelRepository CreateInstance(string connectionString, string sqlFolderPath, int connectionTimeout, int commandTimeout)
        {
            // These static settings are written before the repositories below are built, so
            // anything their constructors read from BaseRepository is already in place; they are
            // shared by every repository instance, including ones from earlier calls.
            BaseRepository.ConnectionString = connectionString;
            BaseRepository.ConnectionTimeout = connectionTimeout;
            BaseRepository.CommandTimeout = commandTimeout;
            BaseRepository.SQLFolderPath = sqlFolderPath;
            return new dorvaRelRepository()
            {
                AccountRep = new AccountRep(),
                TransactionRep = new TransactionRep(),
                SecurityRep = new SecurityRep(),
                SystemRep = new SystemRep(),
                DictionaryRep = new DictionaryRep(),
                Kontrahenci = new Kontrahenci(),
                Slowniki = new Slowniki(),
                KsiegaPodatkowa = new KsiegaPodatkowa(),
                RejestrVAT = new Repositories.RejestrVAT(),
                Asortyment = new Repositories.Asortyment(),
                Dokumenty = new Dokumenty(),
                Cenniki = new Repositories.Cennik(),
                EwidencjaPrzychodow = new EwidencjaPrzychodow(),
                Magazyn = new Magazyn(),
                Rozrachunki = new Rozrachunki(),
                OperacjeFinansowe = new OperacjeFinansowe(),
                Archiwum = new Repositories.Archiwum(),
                WykazSrodkowTrwalych = new Repositories.WykazSrodkowTrwalych(),
            };
        }

        public static dorvaRelRepository Instance { get; set; }

        public void InitDBSchema()
        {
            // Uses SystemRep, so it throws on an object not made by CreateInstance; the value it
            // reads becomes the shared schema that DefaultDBSchema returns.
            BaseRepository.DefaultDBSchema = SystemRep.GetDefaultDBSchemaPureSQL();

        }

        public void InitDBConfiguration()
        {
            // Detects Azure SQL by the host text "database.windows.net" in the lowercased
            // connection string; it throws if no connection string has been set.
            IsAzureDatabase = BaseRepository.ConnectionString.ToLower().Contains("database.windows.net");
            // Entity Framework 6 accepts a code-based configuration only before its configuration
            // is first used, so this must run before any DbContext is created, including the one
            // in LoadDBContextViewsIntoAppDomain.
            DbConfiguration.SetConfiguration(new ORM.dorvaRelDbConfiguration());
        }

        public void Init()
        {
            this.DefaultSzefId = SystemRep.GetAdminSecurityUserIdPureSQL();
        }

        public string DefaultDBSchema
        {
            get
            {
                return BaseRepository.DefaultDBSchema;
            }
        }

        /// <summary>
        /// To pole jest potrzebne podczas uruchamiania programu w celu załadowania do AppDomain obiektów Entity Framekorku
        /// is wymaganych do poprawnego funkcjonowania wszystkich klas w programie
        /// </summary>
        public static void LoadDBContextViewsIntoAppDomain()
        {
            try
            {
                // Runs only when DefaultDBSchema is "dbo", as InitDBSchema may set it; for any
                // other schema the method does nothing.
                if (BaseRepository.DefaultDBSchema == "dbo")
                {
                    using (var dbContext = BaseRepository.CreateDbContext())
                    {
                        // The count is discarded, since the query only makes the context build and
                        // execute once; any exception is swallowed by the empty catch, so a
                        // failure here does not stop the program.
                        var z = dbContext.SystemVersion.Select(sv => sv.systemVersionId).Count();
                    }
                }
            }
            catch { }
        }

        public static string SecurityUserName { get; set; }
        public static string DBName { get; set; }
        /// <summary>
        /// Static, though it is set by the instance method InitDBConfiguration; it stays false
        /// until that method runs.
        /// </summary>
        public static bool IsAzureDatabase { get; set; }

        public int DefaultSzefId { get; set; }
        public int CurrentLoggedSecurityUserId { get; set; }
    }
}
