/*
 * Checks the repository against a real SQL Server test database. An xUnit class fixture opens the
 * database once and shares it with every test. The fixture creates the database if it is missing,
 * runs the install script when the database is empty, and logs in as the default boss user. The
 * tests then save and read back counterparties, documents, VAT register entries, transaction
 * balances and numbering settings. Nothing is deleted afterwards, so the data of earlier runs
 * stays in the database.
 */
using System;
using System.Data.SqlClient;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Linq;
using dorvaRel.Configuration;
using dorvaRel.Configuration.Settings;
using dorvaRel.ORM;
using dorvaRel.ORM.Models.Dokumenty;
using dorvaRel.ORM.Models.Kontrahenci;
using dorvaRel.ORM.Models.RejestrVAT;
using dorvaRel.ORM.Repositories;
using Xunit;
using DokumentPozycja = dorvaRel.ORM.Models.Dokumenty.DokumentPozycja;
using KontrahentAdres = dorvaRel.ORM.Models.Adresy.KontrahentAdres;
using RejestrVATPozycja = dorvaRel.ORM.Models.RejestrVAT.RejestrVATPozycja;

namespace dorvaRel.Tests.DataLayer
{
    /// <summary>
    /// The program's repository over the test database (DORVAREL_TEST_CONNECTION, the SQL Server stand-in that
    /// .ci/run starts), opened the way the program's start opens it; an empty database gets sql/install.sql.
    /// </summary>
    public class DataLayerDatabase
    {
        /// <summary>
        /// This is the repository every test uses; it is also set as the static
        /// `dorvaRelRepository.Instance`.
        /// </summary>
        public dorvaRelRepository Repo { get; }

        /// <summary>
        /// The steps run in this order: configuration, then schema, then the install script if the
        /// database is empty, then `Init`.
        /// </summary>
        public DataLayerDatabase()
        {
            string connectionString = Environment.GetEnvironmentVariable("DORVAREL_TEST_CONNECTION");
            Assert.False(string.IsNullOrEmpty(connectionString), "DORVAREL_TEST_CONNECTION is not set.");
            string sqlFolder = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sql");

            Repo = dorvaRelRepository.CreateInstance(connectionString, sqlFolder, 30, 120);
            // `SlownikId` and the repository code read the static `Instance`, so it must point at
            // this repository before anything else runs.
            dorvaRelRepository.Instance = Repo;
            Repo.InitDBConfiguration();
            try
            {
                Repo.InitDBSchema();
            }
            catch (SqlException ex) when (ex.Number == 4060)
            {
                // no database yet: created as the program's start does with "create a new database"
                Repo.SystemRep.CreateEmptyDB();
                // Pooled connections opened before the database existed are dropped, so the
                // retried schema load opens fresh ones.
                SqlConnection.ClearAllPools();
                Repo.InitDBSchema();
            }
            // Only an empty database gets the install script, so a database kept from an earlier
            // run is reused as it is.
            if (Repo.SystemRep.IsDatabaseEmpty())
                Repo.SystemRep.RunSQLInstallScript();
            Repo.Init();
            // Saves in the tests are made as the default boss user seeded by the install script.
            Repo.CurrentLoggedSecurityUserId = Repo.DefaultSzefId;
        }

        /// <summary>
        /// Returns the id of the first dictionary entry with the given code. `First` throws when
        /// the code is absent, and `Value` throws on a null id.
        /// </summary>
        public int SlownikId(string slownik, string kod)
        {
            return dorvaRelRepository.Instance.Slowniki.GetSlownik(slownik).First(s => s.Kod == kod).Id.Value;
        }
    }

    /// <summary>
    /// xUnit builds one `DataLayerDatabase` for this class and passes that same instance to every
    /// test.
    /// </summary>
    public class DataLayerTests : IClassFixture<DataLayerDatabase>
    {
        private readonly DataLayerDatabase _db;

        public DataLayerTests(DataLayerDatabase db)
        {
            _db = db;
            // `Instance` is static, so each test sets it back to this fixture's repository.
            dorvaRelRepository.Instance = db.Repo;
        }

        [Fact]
        public void Model_LoadsAndGeneratesSqlForRepositoryQuery()
        {
            using (var ctx = BaseRepository.CreateDbContext())
            {
                Assert.Equal("dorvaRelEntities", ((IObjectContextAdapter)ctx).ObjectContext.DefaultContainerName);
                // `ToString` on the query only produces its SQL without running it. The `Include`
                // must bring in the items table.
                string sql = ctx.Dokument.Include(i => i.DokumentPozycja).Where(w => w.Id == 1).ToString();
                Assert.Contains("[Dokument]", sql);
                Assert.Contains("[DokumentPozycja]", sql);
            }
        }

        [Fact]
        public void InstallScript_SeedsVersionAdminAndDictionaries()
        {
            // The install script is expected to seed system version 3000.
            Assert.Equal(3000, _db.Repo.SystemRep.GetLatestSystemVersionNumerPureSQL());
            Assert.Equal("Szef", _db.Repo.SecurityRep.GetSecurityUserById(_db.Repo.DefaultSzefId).SecurityUserName);
            var typy = _db.Repo.Slowniki.GetSlownik(Slowniki.SLOWNIKI_TYP_DOKUMENTU).Select(s => s.Kod).ToList();
            foreach (var kod in new[] { "FS", "FSK", "FVS", "FVSK", "FZ", "FZK", "FVZ", "FVZK", "PVS", "PRO", "PROV", "NW" })
                Assert.Contains(kod, typy);
        }

        [Fact]
        public void Kontrahent_SavedAndReadBackWithAddressAndContact()
        {
            var kd = new KontrahentDetails { Kod = "DL-K", Nazwa = "Hurtownia Testowa", Nip = "5260001246", CzyOdbiorca = true };
            // "G" and "EMAIL" must exist in the seeded dictionaries, or `SlownikId` throws.
            kd.Adresy.Add(new KontrahentAdres { TypAdresuId = _db.SlownikId(Slowniki.SLOWNIKI_TYP_ADRESU, "G"), Miejscowosc = "Kraków", Ulica = "Długa", NumerDomu = "5", KodPocztowy = "31-001" });
            kd.Kontakty.Add(new Kontakt { TypKontaktuId = _db.SlownikId(Slowniki.SLOWNIKI_TYP_KONTAKTU, "EMAIL"), Wartosc = "biuro@hurtownia.example", CzyGlowny = true });
            // Saving fills in `kd.Id`, which the reads below use.
            _db.Repo.Kontrahenci.AddKontrahent(kd);

            var read = _db.Repo.Kontrahenci.GetKontrahentById(kd.Id);
            Assert.Equal("Hurtownia Testowa", read.Nazwa);
            Assert.Equal("5260001246", read.Nip);
            Assert.Equal("Kraków", read.Adresy.Single().Miejscowosc);
            Assert.Equal("G", read.Adresy.Single().TypAdresuKod);
            // The e-mail is read back from the contact saved as the main one.
            Assert.Equal("biuro@hurtownia.example", _db.Repo.Kontrahenci.GetKontrahentEmail(kd.Id));
        }

        private DokumentDetails NowyDokument()
        {
            int szt = _db.SlownikId(Slowniki.SLOWNIKI_JEDNOSTKI_MIARY, "szt");
            // The number is a prefix, the "@AUTO@" placeholder and the "/RRRR" suffix. The reading
            // test expects "DL/…/2024", with RRRR becoming the year of the 2024 issue date.
            var dd = new DokumentDetails
            {
                TypDokumentuId = _db.SlownikId(Slowniki.SLOWNIKI_TYP_DOKUMENTU, "FVS"),
                TypDokumentuKod = "FVS",
                NumerWewnetrznyPrefix = "DL/",
                NumerWewnetrznyNumer = "@AUTO@",
                NumerWewnetrznySuffix = "/RRRR",
                DataWystawieniaDokumentu = new DateTime(2024, 5, 10),
                KontrahentNazwa = "Odbiorca"
            };
            // Two pieces at 100 net make 200 net and 246 gross at the 23 rate. The 8-rate item
            // adds 54, so the document's gross total is 246 + 54 = 300.
            dd.Pozycje.Add(new DokumentPozycja { Nazwa = "Usługa", Ilosc = 2, CenaNetto = 100, WartoscNetto = 200, CenaBrutto = 123, WartoscBrutto = 246, JednostkaMiaryId = szt, StawkaVatId = _db.SlownikId(Slowniki.SLOWNIKI_STAWKI_VAT, "23") });
            dd.Pozycje.Add(new DokumentPozycja { Nazwa = "Towar", Ilosc = 1, CenaNetto = 50, WartoscNetto = 50, CenaBrutto = 54, WartoscBrutto = 54, JednostkaMiaryId = szt, StawkaVatId = _db.SlownikId(Slowniki.SLOWNIKI_STAWKI_VAT, "8") });
            _db.Repo.Dokumenty.AddDokument(dd);
            return dd;
        }

        [Fact]
        public void Dokument_WithItems_SavedAndReadBack()
        {
            var dd = NowyDokument();

            var read = _db.Repo.Dokumenty.GetDokumentById(dd.Id);
            Assert.StartsWith("DL/", read.NumerWewnetrzny);
            Assert.EndsWith("/2024", read.NumerWewnetrzny);
            Assert.Equal(300m, read.WartoscBrutto);
            Assert.Equal(new[] { "Usługa", "Towar" }, read.Pozycje.Select(p => p.Nazwa).ToArray());
            // Items come back in the order they were added, each with its VAT code.
            Assert.Equal(new[] { "23", "8" }, read.Pozycje.Select(p => p.StawkaVatKod).ToArray());
            Assert.Equal(23m, read.Pozycje[0].StawkaVat);
        }

        [Fact]
        public void Dokument_Delete_RemovesItsItems()
        {
            var dd = NowyDokument();

            _db.Repo.Dokumenty.DeleteDokument(dd.Id);

            Assert.Null(_db.Repo.Dokumenty.GetDokumentById(dd.Id));
            // A new context counts the items in the database itself, so none may be left for the
            // deleted document.
            using (var ctx = BaseRepository.CreateDbContext())
                Assert.Equal(0, ctx.DokumentPozycja.Count(p => p.DokumentId == dd.Id));
        }

        [Fact]
        public void RejestrVAT_EntrySavedAndReadBack()
        {
            // "@AUTO_R@" leaves the entry's ordinal to the repository. The single item is 100 net
            // plus 23 VAT, which gives 123 gross.
            var rv = new RejestrVATDetails { Lp = "@AUTO_R@", TypRejestru = SlownikTypRejestruVAT.Sprzedaz, NumerDokumentu = "DL-VAT/1", KontrahentNazwa = "Odbiorca", DataZapisu = new DateTime(2024, 6, 3) };
            rv.Pozycje.Add(new RejestrVATPozycja { StawkaVatId = _db.SlownikId(Slowniki.SLOWNIKI_STAWKI_VAT, "23"), KwotaNetto = 100m, PodatekVat = 23m, KwotaBrutto = 123m });
            _db.Repo.RejestrVAT.AddRejestrVAT(rv);

            var read = _db.Repo.RejestrVAT.GetRejestrVATById(rv.Id);
            Assert.Equal("DL-VAT/1", read.NumerDokumentu);
            Assert.Equal(23m, read.Pozycje.Single().StawkaVat);
            Assert.Equal(123m, read.Pozycje.Single().KwotaBrutto);
            // The row for this entry in the register list must carry the 23 of VAT in its 23-rate
            // column.
            var row = _db.Repo.RejestrVAT.GetRejestrVATListByParams(true, false, false, null, null, false, null, false, null).Single(s => s.Id == rv.Id);
            Assert.Equal(23m, row.NaleznyVat23SumaPodatek);
        }

        [Fact]
        public void Transaction_ComputedBalanceTakesTheEarlierDayWhenFirstOnItsDay()
        {
            // The random suffixes give each run its own account, so transactions from earlier runs
            // never enter the balance.
            var konto = new ORM.Models.MojeRachunki.Account { AccountName = "DL-Saldo " + Guid.NewGuid().ToString("N").Substring(0, 6), AccountNumber = "DL" + Guid.NewGuid().ToString("N").Substring(0, 8), AccountProviderId = 1, AccountCurrency = "PLN" };
            _db.Repo.AccountRep.AddAccount(konto);
            // Each transaction gets a random hash, so repeated runs never save two identical
            // hashes.
            Func<DateTime, decimal, decimal, ORM.Models.HistoriaOperacji.Transaction> dodaj = (data, kwota, saldo) => _db.Repo.TransactionRep.AddTransaction(new ORM.Models.HistoriaOperacji.Transaction
            {
                TransactionAccountId = konto.AccountId, TransactionBookingDate = data, TransactionOperationDate = data, TransactionAmount = kwota, TransactionBalance = saldo,
                TransactionType = "PRZELEW", TransactionDescription = "Operacja", TransactionRefNumber = "", TransactionHash = Guid.NewGuid().ToString("N")
            });
            // The 4 March operations are stored with a balance of 0, so the expected 70 can come
            // only from 1 March's 100.
            dodaj(new DateTime(2024, 3, 1), 100m, 100m);
            var pierwsza = dodaj(new DateTime(2024, 3, 4), -30m, 0m);
            dodaj(new DateTime(2024, 3, 4), 10m, 0m);

            // the first operation of 4 March, edited with "compute the balance" ticked: 100 from 1 March less 30
            Assert.Equal(70m, _db.Repo.TransactionRep.ComputeBalanceForTransaction(konto.AccountId, pierwsza.TransactionId, pierwsza.TransactionBookingDate, pierwsza.TransactionSortOrder, -30m));
        }

        [Fact]
        public void Settings_SavedAndLoadedThroughConfigurationManager()
        {
            var cm = ConfigurationManager.Instance;
            cm.LoadConfiguration();
            var numeracje = cm.NumeracjeDokumentowSettings;
            // This changes the shared database's FVS numbering and does not restore it afterwards.
            numeracje.FVS = "DL/@AUTO_M@/MM/RRRR";
            cm.SaveSettings(NumeracjeDokumentowSettings.SettingsId, numeracje);

            // A fresh settings instance, built apart from the loaded configuration, must already
            // see the saved pattern.
            var read = (NumeracjeDokumentowSettings)ConfigurationManager.CreateInstance(NumeracjeDokumentowSettings.SettingsId);
            Assert.Equal("DL/@AUTO_M@/MM/RRRR", read.FVS);
            cm.LoadConfiguration();
            Assert.Equal("DL/@AUTO_M@/MM/RRRR", cm.NumeracjeDokumentowSettings.FVS);
            // After reloading, the repository's numbering follows the saved settings.
            Assert.Equal("DL/@AUTO_M@/MM/RRRR", _db.Repo.Dokumenty.NumeracjaFVS);
        }
    }
}
