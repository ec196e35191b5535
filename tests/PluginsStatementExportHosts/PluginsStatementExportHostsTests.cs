using System;
using System.Collections.Generic;
using dorvaRel.Configuration;
using Npgsql;
using Xunit;
using static dorvaRel.Tests.PluginTestKit;

namespace dorvaRel.Tests.PluginsStatementExportHosts
{
    /// <summary>
    /// Statement-export plug-ins that write the bank transactions into the database their accounting program reads,
    /// run through their own code: 080 and 028 against the SQL Server stand-in (DORVAREL_TEST_CONNECTION), 073 against
    /// PostgreSQL (DORVAREL_TEST_PGSQL), 008, 027, 043 and 072 against a Firebird server (DORVAREL_TEST_FIREBIRD); each
    /// in a database of its own holding just the host's tables and columns the plug-in's export path uses.
    /// </summary>
    public class PluginsStatementExportHostsTests
    {
        public PluginsStatementExportHostsTests()
        {
            AppConfiguration.Instance.ApplicationStartupPath = AppDomain.CurrentDomain.BaseDirectory;
        }

        /// <summary>
        /// Exports the statement day's receipt from Jan Kowalski (of the given account) and payment to Telekom SA through the
        /// plug-in as the program does; checks its closing toast and that it marked both transactions as exported.
        /// </summary>
        static void ExportReceiptAndPayment(INotify.NotifyBase2 plugin, string payerAccount, string paymentType = "PRZELEW")
        {
            var account = new TestAccount();
            var wplata = Tr(51, 150.25m, 1150.25m, "Zapłata za fakturę FV/1/2024", "Jan Kowalski", payerAccount);
            var wyplata = Tr(52, -80m, 1070.25m, "Opłata za abonament 05/2024", "Telekom SA", "");
            wyplata.TransactionType = paymentType;
            Assert.Equal(new[] { "Eksport zakończony.\r\nIlość zapisanych operacji: 2.\r\nW kolejce: 0." }, Export(plugin, account, wplata, wyplata));
            Assert.Equal(new[] { 51, 52 }, account.Updated.ConvertAll(t => t.TransactionId).ToArray());
            Assert.Equal("Wyeksportowana", wplata.TransactionStatusName);
        }

        [Fact]
        public void SELTENIXBiznes_WritesTransactionsIntoItsBankImportTable()
        {
            const string database = "dorvaRelExportFSeltenix";
            var server = CreateDatabase(database, @"
CREATE TABLE [sysHistoriaAktualizacji] ([Modul] NVARCHAR(100), [WersjaProduktu] NVARCHAR(50));
CREATE TABLE [wspPodmiot] ([IdPodmiotu] BIGINT NOT NULL, [IdTypuPodmiotu] INT, [CzyUsuniety] BIT);
CREATE TABLE [finRachunekBankowy] ([IdRachunku] BIGINT NOT NULL, [IdPodmiotu] BIGINT, [NumerKonta] NVARCHAR(50));
CREATE TABLE [ediDokumentFinansowy] ([IdDokumentu] BIGINT IDENTITY(1,1) PRIMARY KEY, [Status] INT NULL, [RodzajOperacji] NVARCHAR(50), [DataKsiegowania] DATETIME,
    [DataOperacji] DATETIME, [Uwagi] NVARCHAR(200), [Waluta] NVARCHAR(3), [PodmiotDane] NVARCHAR(200), [PodmiotNIP] NVARCHAR(20), [PodmiotNazwa] NVARCHAR(200),
    [PodmiotUlicaLokal] NVARCHAR(100), [PodmiotMiejscowosc] NVARCHAR(100), [PodmiotKodPocztowy] NVARCHAR(10), [PodmiotKraj] NVARCHAR(50), [PodmiotRachunekBankowy] NVARCHAR(35),
    [Wartosc] DECIMAL(18,2), [DokumentDoRozliczenia] NVARCHAR(50), [Tytulem] NVARCHAR(200), [FormatWyciagu] NVARCHAR(20), [DaneTekstowe] NVARCHAR(MAX), [DataImportu] DATETIME,
    [IdPodmiotu] BIGINT NULL, [IdTypuPodmiotu] INT NULL, [IdUzytkownika] BIGINT NULL, [IdTypuDokumentu] BIGINT NULL, [IdKasy] BIGINT NULL, [IdDokumentuFinansowego] BIGINT NULL,
    [Komunikat] NVARCHAR(200), [IdDefinicji] BIGINT NULL, [NumerWyciagu] NVARCHAR(50), [Kierunek] INT, [RodzajOperacjiSwift] NVARCHAR(10), [KodOperacji] NVARCHAR(10),
    [DataWaluty] DATETIME NULL, [NumerOperacjiBanku] NVARCHAR(50), [NumerOperacjiKlienta] NVARCHAR(50), [WyciagRachunekBankowy] NVARCHAR(50), [Odrzucony] BIT);
INSERT INTO [sysHistoriaAktualizacji] ([Modul], [WersjaProduktu]) VALUES ('SELTENIX.ERP.Sys', '6.5.1020');
INSERT INTO [wspPodmiot] ([IdPodmiotu], [IdTypuPodmiotu], [CzyUsuniety]) VALUES (15, 1, 0);
INSERT INTO [finRachunekBankowy] ([IdRachunku], [IdPodmiotu], [NumerKonta]) VALUES (3, 15, '12-1020-3040-0000-1111-2222-3333');
");
            var plugin = new NotifySELTENIXBiznes();
            ConnectTo(plugin.NotifySettings, server);
            plugin.NotifySettings.ImportAccountNo = AccountNumber;
            plugin.NotifySettings.AssignStatusNameAfterImport = "Wyeksportowana";

            ExportReceiptAndPayment(plugin, "PL12 1020 3040 0000 1111 2222 3333");

            // One row per operation, numbered by the plug-in's default format, its direction, absolute value and the partner found by account number.
            Assert.Equal(new[]
            {
                "WB20240506|1|150.25|PRZELEW|2024-05-06|Zapłata za fakturę FV/1/2024|Jan Kowalski|PL12 1020 3040 0000 1111 2222 3333|15|REF51|61109010140000071219812874",
                "WB20240506|0|80.00|PRZELEW|2024-05-06|Opłata za abonament 05/2024|Telekom SA||NULL|REF52|61109010140000071219812874",
            }, Rows(database, "SELECT [NumerWyciagu], [Kierunek], [Wartosc], [RodzajOperacji], [DataKsiegowania], [Tytulem], [PodmiotNazwa], [PodmiotRachunekBankowy], [IdPodmiotu], [NumerOperacjiBanku], [WyciagRachunekBankowy] FROM [ediDokumentFinansowy] ORDER BY [IdDokumentu]"));
            // The found partner is stored with its subject type (1, a contractor); no partner leaves both empty.
            Assert.Equal(new[] { "15|1", "NULL|NULL" }, Rows(database, "SELECT [IdPodmiotu], [IdTypuPodmiotu] FROM [ediDokumentFinansowy] ORDER BY [IdDokumentu]"));
        }

        [Fact]
        public void QualarexTorlavel_WritesBankStatementAndItsDocumentsIntoItsTables()
        {
            const string database = "dorvaRelExportFTorlavel";
            var server = CreateDatabase(database, @"
CREATE TABLE [FIRMA] ([NR_WERSJI] INT);
CREATE TABLE [KASY] ([SYMBOL_KAS] VARCHAR(3), [NAZWA_KAS] VARCHAR(40), [RODZAJ_KAS] VARCHAR(1), [KOD_KRAJ] VARCHAR(2), [KONTO_BAN] VARCHAR(40), [NR_START_P] INT, [NR_START_W] INT,
    [NR_START_R] INT, [SYMBOL_WAL] VARCHAR(3), [STATUS] INT);
CREATE TABLE [KONTRAH] ([SYMBOL_KTR] VARCHAR(6), [KONTO_BAN] VARCHAR(40), [STATUS] INT);
CREATE TABLE [BANK_KTR] ([SYMBOL_KTR] VARCHAR(6), [KONTO_BAN] VARCHAR(40));
CREATE TABLE [RK_WB] ([ID] INT IDENTITY(1,1) PRIMARY KEY, [NR_DOK] VARCHAR(6), [DATA_DOK] DATETIME, [KLUCZ_DOK] VARCHAR(13), [SYMBOL_KAS] VARCHAR(3), [PRZYCHODY] DECIMAL(18,2),
    [ROZCHODY] DECIMAL(18,2), [SYMBOL_DOK] VARCHAR(2), [SYMBOL_WAL] VARCHAR(3), [NAGL_KURS] DECIMAL(18,4), [NAGL_TK] VARCHAR(20));
CREATE TABLE [NAGL_DOK] ([ID] INT IDENTITY(1,1) PRIMARY KEY, [NR_DOK] VARCHAR(6), [DATA_DOK] DATETIME, [KLUCZ_DOK] VARCHAR(16), [SYMBOL_KTR] VARCHAR(6), [NR_DOK_D] VARCHAR(16),
    [UWAGI] VARCHAR(1000), [WARTOSC] DECIMAL(18,2), [SYMBOL_OPE] VARCHAR(5), [SYMBOL_REJ] VARCHAR(10), [DATA_DOK_D] DATETIME, [SUMA_BRU] DECIMAL(18,2), [WN] DECIMAL(18,2),
    [MA] DECIMAL(18,2), [SYMBOL_MAG] VARCHAR(6), [SYMBOL_KAT] VARCHAR(10), [SYMBOL_KAS] VARCHAR(3), [NR_RK_WB] VARCHAR(13), [KTR_ROZR] VARCHAR(6), [PRZYCHOD_K] DECIMAL(18,2),
    [ROZCHOD_K] DECIMAL(18,2), [GODZINA] VARCHAR(8), [SYMBOL_WAL] VARCHAR(3), [SYMBOL_TK] VARCHAR(20), [KURS_WAL] DECIMAL(18,4), [WART_WAL] DECIMAL(18,2), [SYMBOL_ODZ] VARCHAR(6),
    [DATA_FK] DATETIME, [ID_RABAT] INT, [DATA_KPR] DATETIME, [CZY_ROZL] INT);
INSERT INTO [FIRMA] ([NR_WERSJI]) VALUES (39201);
INSERT INTO [KASY] ([SYMBOL_KAS], [NAZWA_KAS], [RODZAJ_KAS], [KOD_KRAJ], [KONTO_BAN], [SYMBOL_WAL], [STATUS]) VALUES ('B01', 'Kasa', 'K', '', '61 1090 1014 0000 0712 1981 2874', '', 1),
    ('B02', 'Rachunek firmowy', 'B', 'PL', '61 1090 1014 0000 0712 1981 2874', '', 1);
INSERT INTO [KONTRAH] ([SYMBOL_KTR], [KONTO_BAN], [STATUS]) VALUES ('K00001', '', 1), ('K00015', '', 1);
INSERT INTO [BANK_KTR] ([SYMBOL_KTR], [KONTO_BAN]) VALUES ('K00015', '12 1020 3040 0000 1111 2222 3333');
");
            var plugin = new NotifyQualarexTorlavel();
            ConnectTo(plugin.NotifySettings, server);
            plugin.NotifySettings.AssignStatusNameAfterImport = "Wyeksportowana";

            ExportReceiptAndPayment(plugin, "12 1020 3040 0000 1111 2222 3333");

            // The day's statement of the account's bank cash register, numbered by the default format, with its sums after the export.
            Assert.Equal(new[] { "000001|2024-05-06|R01/24/000001|B02|WB|150.25|80.00" },
                Rows(database, "SELECT [NR_DOK], [DATA_DOK], [KLUCZ_DOK], [SYMBOL_KAS], [SYMBOL_DOK], [PRZYCHODY], [ROZCHODY] FROM [RK_WB]"));
            // A receipt and a payment document on it; the payer found by its bank account, the other on the technical contractor.
            Assert.Equal(new[]
            {
                "BP/B02/24/000001|BP/B02|K00015|150.25|150.25|0.00|R01/24/000001| SZEF|M00001|O00001",
                "BW/B02/24/000001|BW/B02|K00001|80.00|0.00|80.00|R01/24/000001| SZEF|M00001|O00001",
            }, Rows(database, "SELECT [KLUCZ_DOK], [SYMBOL_REJ], [SYMBOL_KTR], [WARTOSC], [PRZYCHOD_K], [ROZCHOD_K], [NR_RK_WB], [SYMBOL_OPE], [SYMBOL_MAG], [SYMBOL_ODZ] FROM [NAGL_DOK] ORDER BY [ID]"));
        }

        /// <summary>
        /// The PostgreSQL server (DORVAREL_TEST_PGSQL, an Npgsql connection string of a user that may create databases):
        /// the given database made anew with the host's tables and rows.
        /// </summary>
        static NpgsqlConnectionStringBuilder CreatePgDatabase(string database, string schema)
        {
            string connectionString = Environment.GetEnvironmentVariable("DORVAREL_TEST_PGSQL");
            Assert.False(string.IsNullOrEmpty(connectionString), "DORVAREL_TEST_PGSQL is not set.");
            var server = new NpgsqlConnectionStringBuilder(connectionString) { Database = "postgres", Pooling = false };
            using (var con = new NpgsqlConnection(server.ConnectionString))
            {
                con.Open();
                new NpgsqlCommand("DROP DATABASE IF EXISTS " + database + ";", con).ExecuteNonQuery();
                new NpgsqlCommand("CREATE DATABASE " + database + " ENCODING 'UTF8' TEMPLATE template0;", con).ExecuteNonQuery();
            }
            server.Database = database;
            using (var con = new NpgsqlConnection(server.ConnectionString))
            {
                con.Open();
                new NpgsqlCommand(schema, con).ExecuteNonQuery();
            }
            return server;
        }

        static List<string> PgRows(NpgsqlConnectionStringBuilder server, string sql)
        {
            return Rows(new NpgsqlConnection(server.ConnectionString), sql);
        }

        [Fact]
        public void ValdazaValbeBex_WritesBankStatementIntoItsPostgreSQLTables()
        {
            var server = CreatePgDatabase("dorvarel_exportf_valbe", @"
CREATE TABLE firm (_id INTEGER NOT NULL, snazwa VARCHAR(40), spelnanazwa VARCHAR(200));
CREATE TABLE basewers (_id SERIAL PRIMARY KEY, cprogram INTEGER, swersjabazy VARCHAR(20));
CREATE TABLE ktrh (_id SERIAL PRIMARY KEY, _guid UUID, _sect VARCHAR(10), simnazw VARCHAR(200), sadres VARCHAR(200), sidvat VARCHAR(20), srachunek VARCHAR(50));
CREATE TABLE kont (_id SERIAL PRIMARY KEY, _sect VARCHAR(10), lkontrahent INTEGER, snumer VARCHAR(30), ssyntnumer VARCHAR(30), snazwa VARCHAR(200));
CREATE TABLE wycg (_id SERIAL PRIMARY KEY, _guid UUID, _sect VARCHAR(10), siban VARCHAR(50), snumer VARCHAR(50), rsaldopocz NUMERIC(15,2), rsaldokonc NUMERIC(15,2), bystatus SMALLINT,
    sdataksieg DATE, sdatawyciagu DATE, lidimportu INTEGER, skonto VARCHAR(30), rsaldokoncimp NUMERIC(15,2));
CREATE TABLE wycp (_id SERIAL PRIMARY KEY, _sect VARCHAR(10), lidwyciagu INTEGER, sdata DATE, rkwota NUMERIC(15,2), snazwa VARCHAR(200), sadres VARCHAR(200), sopis VARCHAR(200),
    siban VARCHAR(50), skonto VARCHAR(30), wstatus SMALLINT, snazwaimp VARCHAR(200), ltransakcja INTEGER, snrtrans VARCHAR(50), lwnma SMALLINT);
INSERT INTO firm (_id, snazwa, spelnanazwa) VALUES (3, 'FIRMA', 'Firma Handlowa Sp. z o.o.');
INSERT INTO basewers (cprogram, swersjabazy) VALUES (72, '26.05');
INSERT INTO ktrh (_sect, simnazw, srachunek) VALUES ('0003', 'JAN KOWALSKI', '12 1020 3040 0000 1111 2222 3333');
INSERT INTO kont (_sect, lkontrahent, snumer, ssyntnumer, snazwa) VALUES ('003z', 1, '200-2-1', '200', 'Jan Kowalski dostawca'), ('003z', 1, '200-1-1', '200', 'Jan Kowalski odbiorca');
");
            var plugin = new NotifyValdazaValbeBex();
            ConnectTo(plugin.NotifySettings, server.Host + ":" + server.Port, server.Database, server.Username, server.Password ?? "");
            plugin.NotifySettings.Firma = "Firma Handlowa Sp. z o.o.";
            plugin.NotifySettings.ImportAccountNo = AccountNumber;
            plugin.NotifySettings.AssignStatusNameAfterImport = "Wyeksportowana";

            ExportReceiptAndPayment(plugin, "12 1020 3040 0000 1111 2222 3333");

            // One current statement of the company's section for the day, numbered by the default format, its closing balance summed.
            Assert.Equal(new[] { "003z|61109010140000071219812874|20240506/127|2024-05-06|130|0|70.25" },
                PgRows(server, "SELECT _sect, siban, snumer, sdatawyciagu, skonto, bystatus, rsaldokonc FROM wycg"));
            // Its lines: the payer found by account number is booked on his customer account, the other on the technical account.
            Assert.Equal(new[]
            {
                "003z|2024-05-06|150.25|Jan Kowalski|Zapłata za fakturę FV/1/2024|12 1020 3040 0000 1111 2222 3333|200-1-1",
                "003z|2024-05-06|-80.00|Telekom SA|Opłata za abonament 05/2024||200",
            }, PgRows(server, "SELECT p._sect, p.sdata, p.rkwota, p.snazwa, p.sopis, p.siban, p.skonto FROM wycp p JOIN wycg g ON g._id = p.lidwyciagu ORDER BY p._id"));
        }

        [Fact]
        public void ValdazaValbeBex_InstallScriptGivesItsRoleThePasswordOfTheSettings()
        {
            var server = CreatePgDatabase("dorvarel_exportf_valbe_role", "DROP ROLE IF EXISTS dorvarel;");
            var plugin = new NotifyValdazaValbeBex();
            ConnectTo(plugin.NotifySettings, server.Host + ":" + server.Port, server.Database, server.Username, server.Password ?? "");
            // Its settings window, as Configure opens it (every plug-in names its window FormNotifySettings).
            using (var form = (System.Windows.Forms.Form)Activator.CreateInstance(plugin.GetType().Assembly.GetType("dorvaRel.FormNotifySettings"), plugin))
            {
                ScreenKit.Call(form, "FormNotifySettings_Load", form, EventArgs.Empty);
                ScreenKit.Call(form, "InstallSQLScript");
                try
                {
                    // The role the script made logs in with the password the settings hold.
                    var role = new NpgsqlConnectionStringBuilder(server.ConnectionString) { Username = "dorvarel" };
                    using (var con = new NpgsqlConnection(role.ConnectionString))
                        con.Open();
                }
                finally
                {
                    ScreenKit.Call(form, "UninstallSQLScript");
                }
            }
        }

        /// <summary>Selronix Prestiż Pro's tables the plug-in reads and its import buffer.</summary>
        const string SelronixSchema = @"
CREATE TABLE WERSJA (NRWERSJI INTEGER);
CREATE TABLE WALUTA (ID_WALUTA INTEGER NOT NULL, SKROT VARCHAR(3));
CREATE TABLE DEFKBI (ID_DEFKBI INTEGER NOT NULL, ID_DEFKBISPVAT INTEGER, OZNNRWYDRKBI VARCHAR(10), NAZWA VARCHAR(40), NRODD INTEGER, ID_WODDZIALE INTEGER, ID_DEFDOK INTEGER,
    KONTOBANKOWE VARCHAR(50), TYPKBI SMALLINT, AKTYWNY SMALLINT, ID_WALUTA INTEGER, NRKPBO INTEGER, NRKWBO INTEGER, NRRAPBO INTEGER, NUMERYRAPCIAGLE SMALLINT);
CREATE TABLE NUMERACJA (ID_NUMERACJA INTEGER NOT NULL, ID_TABELI1 INTEGER);
CREATE TABLE DEFDOK (ID_DEFDOK INTEGER NOT NULL, SKROTDEFDOK VARCHAR(10), AKTYWNY SMALLINT);
CREATE TABLE BANKKONTRAH (ID_BANKKONTRAH INTEGER NOT NULL, ID_KONTRAH INTEGER, KONTOBANKOWE VARCHAR(50), AKTYWNY SMALLINT);
CREATE TABLE BUF_RAPORTKBI (ID_BUF_RAPORTKBI INTEGER NOT NULL, ID_DEFKBI INTEGER, ID_RAPORTKBI INTEGER, ODB_DATAOD DATE, ODB_DATADO DATE, ODB_NRWYCIAGU INTEGER,
    ODB_NRDODATKOWY VARCHAR(40), ODB_OPIS VARCHAR(200), ODB_KODBANKU VARCHAR(8), ZREALIZOWANO SMALLINT, POPRAWNY SMALLINT);
CREATE TABLE BUF_KBIDOK (ID_BUF_KBIDOK INTEGER NOT NULL, ID_BUF_RAPORTKBI INTEGER, ID_KBIDOK INTEGER, ID_DEFDOK INTEGER, ID_KONTRAH INTEGER, ODB_SKROTDEFDOK VARCHAR(10),
    ODB_TYPKONTRAH SMALLINT, ODB_OPIS VARCHAR(500), ODB_PRZYCHOD NUMERIC(15,2), ODB_PRZYCHODPLN NUMERIC(15,2), ODB_PRZYCHODVAT NUMERIC(15,2), ODB_ROZCHOD NUMERIC(15,2),
    ODB_ROZCHODPLN NUMERIC(15,2), ODB_ROZCHODVAT NUMERIC(15,2), ODB_KURS NUMERIC(15,4), ODB_DATA DATE, ODB_NR INTEGER, ODB_NAZWAKONTRAH VARCHAR(500), ODB_ADRESKONTRAH VARCHAR(500),
    ODB_NIPKONTRAH VARCHAR(20), ODB_KONTOKONTRAHENTA VARCHAR(40), ODB_KONTOWIRTUALNE VARCHAR(40), ODB_DODATKOWYOPIS VARCHAR(500), ODB_NUMERYDOKSPLACANYCH VARCHAR(500),
    ODB_KWOTYDOKSPLACANYCH VARCHAR(500), POPRAWNYDOKUMENT SMALLINT, POPRAWNEROZLICZENIE SMALLINT, SPOSOBROZLICZENIA SMALLINT, ID_KODOPERBANK INTEGER,
    ODB_NRDOKZEWPOWIAZZAMWZ VARCHAR(40), ODB_NAGLPOWIAZZAMWZ INTEGER, NRDOKSPLAC VARCHAR(500), KWOTYDOKSPLAC VARCHAR(500));
CREATE SEQUENCE GEN_BUF_RAPORTKBI;
CREATE SEQUENCE GEN_BUF_KBIDOK;
INSERT INTO WERSJA (NRWERSJI) VALUES (350);
INSERT INTO WALUTA (ID_WALUTA, SKROT) VALUES (1, 'PLN');
INSERT INTO DEFKBI (ID_DEFKBI, OZNNRWYDRKBI, NAZWA, ID_DEFDOK, KONTOBANKOWE, TYPKBI, AKTYWNY, ID_WALUTA, NRKPBO, NRKWBO, NRRAPBO, NUMERYRAPCIAGLE)
    VALUES (4, 'BANK', 'Rachunek firmowy', 30, '61 1090 1014 0000 0712 1981 2874', 2, 1, 1, 1, 1, 1, 0);
INSERT INTO NUMERACJA (ID_NUMERACJA, ID_TABELI1) VALUES (8, 4);
INSERT INTO DEFDOK (ID_DEFDOK, SKROTDEFDOK, AKTYWNY) VALUES (31, 'BP_KROZ', 1);
INSERT INTO DEFDOK (ID_DEFDOK, SKROTDEFDOK, AKTYWNY) VALUES (32, 'BW_KROZ', 1);
INSERT INTO DEFDOK (ID_DEFDOK, SKROTDEFDOK, AKTYWNY) VALUES (33, 'BP_IN', 1);
INSERT INTO DEFDOK (ID_DEFDOK, SKROTDEFDOK, AKTYWNY) VALUES (34, 'BW_IN', 1);
INSERT INTO BANKKONTRAH (ID_BANKKONTRAH, ID_KONTRAH, KONTOBANKOWE, AKTYWNY) VALUES (5, 15, '12-1020-3040-0000-1111-2222-3333', 1);
";

        [Fact]
        public void SelronixPrestizPro_WritesBankStatementIntoItsImportBuffer()
        {
            var server = CreateFbDatabase("dorvarel_exportf_selronix", SelronixSchema);
            var plugin = new NotifySelronixPrestizProBufor();
            ConnectTo(plugin.NotifySettings, server);
            plugin.NotifySettings.AssignStatusNameAfterImport = "Wyeksportowana";

            ExportReceiptAndPayment(plugin, "12 1020 3040 0000 1111 2222 3333");

            // One buffered statement of the account's bank register for the day, numbered by the default format.
            Assert.Equal(new[] { "1|4|2024-05-06|2024-05-06|1|1/BANK/2024|10901014|0" },
                FbRows(server, "SELECT ID_BUF_RAPORTKBI, ID_DEFKBI, ODB_DATAOD, ODB_DATADO, ODB_NRWYCIAGU, ODB_NRDODATKOWY, ODB_KODBANKU, ZREALIZOWANO FROM BUF_RAPORTKBI"));
            // Its documents: the payer found by account number settles on his receipt document kind, the other is a plain payment.
            Assert.Equal(new[]
            {
                "1|31|15|Zapłata za fakturę FV/1/2024|150.25|150.25|0.00|2024-05-06|Jan Kowalski|12 1020 3040 0000 1111 2222 3333",
                "1|34|NULL|Opłata za abonament 05/2024|0.00|0.00|80.00|2024-05-06|Telekom SA|",
            }, FbRows(server, "SELECT ID_BUF_RAPORTKBI, ID_DEFDOK, ID_KONTRAH, ODB_OPIS, ODB_PRZYCHOD, ODB_PRZYCHODPLN, ODB_ROZCHOD, ODB_DATA, ODB_NAZWAKONTRAH, ODB_KONTOKONTRAHENTA FROM BUF_KBIDOK ORDER BY ID_BUF_KBIDOK"));
        }

        [Fact]
        public void SelronixPrestizPro_WithNoAccountSet_TakesTheStatementsAccountWithoutKeepingItInItsSettings()
        {
            var server = CreateFbDatabase("dorvarel_exportf_selronix_konto", SelronixSchema);
            var plugin = new NotifySelronixPrestizProBufor();
            ConnectTo(plugin.NotifySettings, server);

            var wplata = Tr(53, 99m, 1099m, "Zapłata za fakturę FV/3/2024", "Jan Kowalski", "");
            Assert.Equal(new[] { "Eksport zakończony.\r\nIlość zapisanych operacji: 1.\r\nW kolejce: 0." }, Export(plugin, new TestAccount(), wplata));

            Assert.Equal(new[] { "4" }, FbRows(server, "SELECT ID_DEFKBI FROM BUF_RAPORTKBI"));
            // A later statement of another account must again take its own account.
            Assert.Equal("", plugin.NotifySettings.ImportAccountNo);
        }

        [Fact]
        public void SelronixPrestizPro_FindsThePayerByHisFirstNameAndEitherSurname()
        {
            var server = CreateFbDatabase("dorvarel_exportf_selronix_osoba", SelronixSchema + @"
CREATE TABLE KONTRAH (ID_KONTRAH INTEGER NOT NULL, AKTYWNY SMALLINT);
CREATE TABLE DANEKONTRAH (ID_DANEKONTRAH INTEGER NOT NULL, ID_KONTRAH INTEGER, NAZWADL VARCHAR(200), KODPOCZTOWY VARCHAR(10));
INSERT INTO KONTRAH (ID_KONTRAH, AKTYWNY) VALUES (16, 1);
INSERT INTO DANEKONTRAH (ID_DANEKONTRAH, ID_KONTRAH, NAZWADL, KODPOCZTOWY) VALUES (26, 16, 'Anna Kowalska', '00-950');
");
            var plugin = new NotifySelronixPrestizProBufor();
            ConnectTo(plugin.NotifySettings, server);
            plugin.NotifySettings.IdentifyByPersonalData = true;

            // The payer writes her first name and both surnames; the contractor is kept under the second one.
            var wplata = Tr(53, 99m, 1099m, "Anna Nowak Kowalska, ul. Polna 1, 00-950 Warszawa", "Anna Nowak Kowalska", "");
            Assert.Equal(new[] { "Eksport zakończony.\r\nIlość zapisanych operacji: 1.\r\nW kolejce: 0." }, Export(plugin, new TestAccount(), wplata));

            Assert.Equal(new[] { "31|16" }, FbRows(server, "SELECT ID_DEFDOK, ID_KONTRAH FROM BUF_KBIDOK"));
        }

        /// <summary>The cash and bank document table of 027's host (its history table has the same columns).</summary>
        const string DorsatorDokKas = @"(
    ID INTEGER, IORIGID INTEGER, DMODDATE TIMESTAMP, IUSERID INTEGER, SSRCSYSTEM VARCHAR(150), SSRCDATA VARCHAR(150), ISRCID INTEGER, ISRCORIGID INTEGER,
    IPREVYEARID INTEGER, IPREVYEARORIGID INTEGER, BDELETED VARCHAR(150), BINACTIVE VARCHAR(150), KASKASRODZORIGID INTEGER, KASKASABANK VARCHAR(150),
    KASWPLATA VARCHAR(150), KASMODE VARCHAR(150), KASDATA DATE, KASPRZELEWDATA DATE, KASPRZELEWDRUK VARCHAR(150), KASKLIID INTEGER, KASKLIORIGID INTEGER,
    KASFKORIGID INTEGER, KASKONWNORIGID INTEGER, KASKONMAORIGID INTEGER, KASRAPORIGID INTEGER, KASSUMA NUMERIC(15,2), KASTYT1 VARCHAR(150),
    KASTYT2 VARCHAR(150), KASOSOBA VARCHAR(150), MDNRCLASS VARCHAR(150), MDNRTEXT1 VARCHAR(150), MDNRTEXT2 VARCHAR(150), MDNRSORTKEY VARCHAR(150),
    MDNRNUM INTEGER, MDNRDOK VARCHAR(150), KASPODROK INTEGER, KASPODOKRESRODZ VARCHAR(150), KASPODOKRESNUM INTEGER, KASPODSYMFORM VARCHAR(150),
    KASPODDECYZJA VARCHAR(150), KASPODATNIKID INTEGER, KASPODATNIKORIGID INTEGER, KASUSORIGID INTEGER, KASUSNRRACH VARCHAR(150),
    KASZUSPRZEKAZRODZ VARCHAR(150), KASZUSWPLATATYP VARCHAR(150), KASZUSDEKLARACJANUMER VARCHAR(150), KASZUSDEKLARACJAMC VARCHAR(150),
    KASZUSDEKLARACJAROK VARCHAR(150), KASZUSDECYZJANR VARCHAR(150), KASRELMSTORIGID INTEGER, KASDATAHOMEBANK DATE, KASKLIRACHBANK VARCHAR(150),
    KASKLIBANKKRAJ VARCHAR(150), KASKLIBANKBIC VARCHAR(150), KASROZLRODZ VARCHAR(150), KASWERSTATUS VARCHAR(150), KASVAT NUMERIC(15,2),
    KASNIP VARCHAR(150), KASNRDOKSP VARCHAR(150), KASORGANPODATKOWY VARCHAR(150), KASDEWORIGID INTEGER, KASDEWTABKURSORIGID INTEGER,
    KASDEWKURS NUMERIC(15,2), KASDEWSUMA NUMERIC(15,2), KASDEWVAT NUMERIC(15,2), KASZALACZNIKI VARCHAR(150))";

        [Fact]
        public void DorsatorKPR_WritesBankDocumentsIntoItsCashBookTables()
        {
            var server = CreateFbDatabase("dorvarel_exportf_dorsator", @"
CREATE TABLE FIRWERSJA (TYP_OBIEKTU VARCHAR(20), NAZWA_OBIEKTU VARCHAR(40), NUMER_WERSJI INTEGER);
CREATE TABLE UZYTKOWNICY (IORIGID INTEGER, NAZWA VARCHAR(40), BINACTIVE CHAR(1), BDELETED CHAR(1));
CREATE TABLE SLOWNIKLIST (IORIGID INTEGER, SLRODZ VARCHAR(20), SLKOLUMN1 VARCHAR(10), SLKOLUMN2 VARCHAR(50), SLKOLUMN12 INTEGER, BINACTIVE CHAR(1), BDELETED CHAR(1));
CREATE TABLE KLIENT (ID INTEGER, IORIGID INTEGER, KLINAZ VARCHAR(200), KLIKONTOB VARCHAR(50), BINACTIVE CHAR(1), BDELETED CHAR(1));
CREATE TABLE DOKKAS " + DorsatorDokKas + @";
CREATE TABLE DOKKASHISTORIA " + DorsatorDokKas + @";
CREATE SEQUENCE GENERATORID;
ALTER SEQUENCE GENERATORID RESTART WITH 100;
INSERT INTO FIRWERSJA (TYP_OBIEKTU, NAZWA_OBIEKTU, NUMER_WERSJI) VALUES ('PROGRAM', 'Major', 17);
INSERT INTO FIRWERSJA (TYP_OBIEKTU, NAZWA_OBIEKTU, NUMER_WERSJI) VALUES ('PROGRAM', 'Minor', 5);
INSERT INTO FIRWERSJA (TYP_OBIEKTU, NAZWA_OBIEKTU, NUMER_WERSJI) VALUES ('PROGRAM', 'Release', 2);
INSERT INTO UZYTKOWNICY (IORIGID, NAZWA, BINACTIVE, BDELETED) VALUES (2, 'admin', 'N', 'N');
INSERT INTO SLOWNIKLIST (IORIGID, SLRODZ, SLKOLUMN1, SLKOLUMN2, SLKOLUMN12, BINACTIVE, BDELETED) VALUES (7, 'KASA', 'b', '61 1090 1014 0000 0712 1981 2874', 0, 'N', 'N');
INSERT INTO KLIENT (ID, IORIGID, KLINAZ, KLIKONTOB, BINACTIVE, BDELETED) VALUES (15, 1015, 'Jan Kowalski', '12 1020 3040 0000 1111 2222 3333', 'N', 'N');
");
            var plugin = new NotifyDorsatorKPR();
            ConnectTo(plugin.NotifySettings, server);
            plugin.NotifySettings.AssignStatusNameAfterImport = "Wyeksportowana";

            ExportReceiptAndPayment(plugin, "12 1020 3040 0000 1111 2222 3333");

            // A bank document per operation on the account's bank register, by the operator; the payer found by account number.
            var expected = new[]
            {
                "101|2|7|b|T|2024-05-06|150.25|Zapłata za fakturę FV/1/2024||Jan Kowalski|15|1015",
                "102|2|7|b|N|2024-05-06|80.00|Opłata za abonament 05/2024|Opłata za abonament 05/2024|Telekom SA|0|0",
            };
            const string columns = "ID, IUSERID, KASKASRODZORIGID, KASKASABANK, KASWPLATA, KASDATA, KASSUMA, KASTYT1, KASTYT2, KASOSOBA, KASKLIID, KASKLIORIGID";
            Assert.Equal(expected, FbRows(server, "SELECT " + columns + " FROM DOKKAS ORDER BY ID"));
            Assert.Equal(expected, FbRows(server, "SELECT " + columns + " FROM DOKKASHISTORIA ORDER BY ID"));
        }

        [Fact]
        public void LeftHandFK_WritesBankStatementAndConnectsTheIdentifiedPayer()
        {
            var server = CreateFbDatabase("dorvarel_exportf_lefthand", @"
CREATE TABLE LH_UPDATE_CONTROL (VERSION VARCHAR(20));
CREATE TABLE LH_CURRENCY (ID INTEGER NOT NULL, SYMBOL VARCHAR(3));
CREATE TABLE LH_STATEMENT_ACCOUNTS (ID INTEGER NOT NULL, ID_LH_NEW_BANK_ACCOUNT INTEGER, ID_LH_STATEMENT_BANK INTEGER, ACCOUNT_NUMBER VARCHAR(40), ID_LH_CURRENCY INTEGER);
CREATE TABLE LH_USER (ID INTEGER NOT NULL, LOGIN VARCHAR(40));
CREATE TABLE LH_CONTRACTOR (ID INTEGER NOT NULL, NAME VARCHAR(200), VISIBLE SMALLINT);
CREATE TABLE LH_BANK_ACCOUNT (ID INTEGER NOT NULL, ID_LH_CONTRACTOR INTEGER, NUMBER VARCHAR(60));
CREATE TABLE LH_ACCOUNT_PLAN (ID INTEGER NOT NULL, FULL_SYMBOL VARCHAR(30), CIRCULATING_YEAR_LABEL VARCHAR(10));
CREATE TABLE LH_STATEMENTS (ID INTEGER NOT NULL, ID_LH_STATEMENT_ACCOUNTS INTEGER, STATEMENT_DATE_FROM DATE, STATEMENT_DATE_TO DATE, STATEMENT_TITLE VARCHAR(60),
    ISCONNECTED SMALLINT, ST_STATUS VARCHAR(30) DEFAULT 'Niezaksięgowany', START_AMOUNT NUMERIC(15,2), END_AMOUNT NUMERIC(15,2), POSITIONS_COUNT INTEGER, ID_LH_NEW_BANK INTEGER,
    VERSION NUMERIC(15,2), VERSION_USER INTEGER);
CREATE TABLE LH_STATEMENT_OPERATIONS (ID INTEGER NOT NULL, ID_LH_STATEMENTS INTEGER, CLIENT_REFERENTIONS VARCHAR(60), BANK_REFERENTIONS VARCHAR(60), OPERATION_CODE VARCHAR(10),
    OPERATION_TITLE VARCHAR(600), CON_NAME_AND_ADDRESS VARCHAR(600), CON_ACCOUNT VARCHAR(60), OPERATION_DESCRIPTION VARCHAR(600), OPERATION_SWIFT VARCHAR(10), OPERATION_DATE DATE,
    BOOKING_DATE DATE, CREDIT_AMOUNT NUMERIC(15,2), DEBIT_AMOUNT NUMERIC(15,2), EXCH_RATE NUMERIC(15,4), INCOME_PLN NUMERIC(15,2), OUTCOME_PLN NUMERIC(15,2), ID_LH_CURRENCY INTEGER,
    CURR_SYMBOL VARCHAR(30), STATUS VARCHAR(10) DEFAULT 'Nie', VERSION NUMERIC(15,2), VERSION_USER INTEGER);
CREATE TABLE LH_STATEMENT_CONNECTIONS (ID INTEGER NOT NULL, ID_LH_STATEMENT_OPERATIONS INTEGER, DOC_NUMBER VARCHAR(60), DOC_DATE DATE, ID_LH_ACCOUNT_PLAN INTEGER,
    ACC_SYMBOL VARCHAR(30), LEFTTOPAY NUMERIC(15,2), PAYED NUMERIC(15,2), CON_TYPE VARCHAR(30), VERSION NUMERIC(15,2), VERSION_USER INTEGER);
CREATE SEQUENCE LH_STATEMENTS_GEN;
CREATE SEQUENCE LH_STATEMENT_OPERATIONS_GEN;
CREATE SEQUENCE LH_STATEMENT_CONNECTIONS_GEN;
CREATE TRIGGER LH_STATEMENTS_BI FOR LH_STATEMENTS BEFORE INSERT AS BEGIN IF (NEW.ID = 0) THEN NEW.ID = GEN_ID(LH_STATEMENTS_GEN, 1); END;
CREATE TRIGGER LH_STATEMENT_OPERATIONS_BI FOR LH_STATEMENT_OPERATIONS BEFORE INSERT AS BEGIN IF (NEW.ID = 0) THEN NEW.ID = GEN_ID(LH_STATEMENT_OPERATIONS_GEN, 1); END;
CREATE TRIGGER LH_STATEMENT_CONNECTIONS_BI FOR LH_STATEMENT_CONNECTIONS BEFORE INSERT AS BEGIN IF (NEW.ID = 0) THEN NEW.ID = GEN_ID(LH_STATEMENT_CONNECTIONS_GEN, 1); END;
INSERT INTO LH_UPDATE_CONTROL (VERSION) VALUES ('$VER185');
INSERT INTO LH_CURRENCY (ID, SYMBOL) VALUES (1, 'PLN');
INSERT INTO LH_STATEMENT_ACCOUNTS (ID, ACCOUNT_NUMBER, ID_LH_CURRENCY) VALUES (6, '61109010140000071219812874', 1);
INSERT INTO LH_USER (ID, LOGIN) VALUES (2, 'admin');
INSERT INTO LH_CONTRACTOR (ID, NAME, VISIBLE) VALUES (15, 'Jan Kowalski', 0);
INSERT INTO LH_BANK_ACCOUNT (ID, ID_LH_CONTRACTOR, NUMBER) VALUES (3, 15, '12 1020 3040 0000 1111 2222 3333');
INSERT INTO LH_ACCOUNT_PLAN (ID, FULL_SYMBOL, CIRCULATING_YEAR_LABEL) VALUES (40, '200-15', '2024');
");
            var plugin = new NotifyLeftHandFK();
            ConnectTo(plugin.NotifySettings, server);
            plugin.NotifySettings.BankStatementNumber = "WB {DATA_WYCIAGU}";
            plugin.NotifySettings.RokObrotowy = "2024";
            plugin.NotifySettings.AssignStatusNameAfterImport = "Wyeksportowana";

            ExportReceiptAndPayment(plugin, "12 1020 3040 0000 1111 2222 3333");

            // One statement of the account for the day with its total and count, and its two operations.
            Assert.Equal(new[] { "1|6|2024-05-06|2024-05-06|WB 20240506|70.25|2" },
                FbRows(server, "SELECT ID, ID_LH_STATEMENT_ACCOUNTS, STATEMENT_DATE_FROM, STATEMENT_DATE_TO, STATEMENT_TITLE, END_AMOUNT, POSITIONS_COUNT FROM LH_STATEMENTS"));
            Assert.Equal(new[]
            {
                "1|1|Zapłata za fakturę FV/1/2024|Jan Kowalski|12 1020 3040 0000 1111 2222 3333|PRZELEW|2024-05-06|150.25|0.00|150.25|1|PLN|Tak",
                "2|1|Opłata za abonament 05/2024|Telekom SA||PRZELEW|2024-05-06|0.00|80.00|0.00|1|PLN|Nie",
            }, FbRows(server, "SELECT ID, ID_LH_STATEMENTS, OPERATION_TITLE, CON_NAME_AND_ADDRESS, CON_ACCOUNT, OPERATION_DESCRIPTION, BOOKING_DATE, CREDIT_AMOUNT, DEBIT_AMOUNT, INCOME_PLN, ID_LH_CURRENCY, CURR_SYMBOL, STATUS FROM LH_STATEMENT_OPERATIONS ORDER BY ID"));
            // The payer found by his bank account is connected on his customer account of the fiscal year.
            Assert.Equal(new[] { "1|40|200-15|150.25|Wpłata" },
                FbRows(server, "SELECT ID_LH_STATEMENT_OPERATIONS, ID_LH_ACCOUNT_PLAN, ACC_SYMBOL, PAYED, CON_TYPE FROM LH_STATEMENT_CONNECTIONS"));

            // Set to an account the host does not hold, a later export stops instead of writing into the former account.
            plugin.NotifySettings.ImportAccountNo = "12102030400000111122223333";
            Exception error = null;
            var done = new System.Threading.ManualResetEvent(false);
            plugin.ExceptionOccurred += (s, e) => { if (error == null) error = e.Exception; done.Set(); };
            plugin.PostToastNotification += (s, e) => { if (e.Message.StartsWith("Eksport zakończony")) done.Set(); };
            plugin.AddTransaction(Tr(53, 10m, 1080.25m, "Wpłata", "Jan Kowalski", ""));
            plugin.SendNotify();
            Assert.True(done.WaitOne(TimeSpan.FromSeconds(60)), "no export within 60 s");
            Assert.NotNull(error);
            Assert.StartsWith("Brak pasującej definicji aktywnego rachunku", error.Message);
            Assert.Equal(new[] { "2" }, FbRows(server, "SELECT COUNT(*) FROM LH_STATEMENT_OPERATIONS"));
        }

        [Fact]
        public void RALVENIXSystem_WritesBankStatementIntoItsImportTables()
        {
            var server = CreateFbDatabase("dorvarel_exportf_ralvenix", @"
CREATE TABLE IRST (VV INTEGER);
CREATE TABLE WALUTY (IDWALUTY INTEGER NOT NULL, SYMBOL VARCHAR(3));
CREATE TABLE KONTABANKOWE (IDKONTABANKOWE INTEGER NOT NULL, KONTO VARCHAR(50), IBAN VARCHAR(50), IDWALUTY INTEGER);
CREATE TABLE SIKONTR (IDSIKONTR INTEGER NOT NULL, INDEKSKONTR VARCHAR(30), NAZWAKONTR VARCHAR(255), WIDOCZNY SMALLINT);
CREATE TABLE SIKONTRKONTA (IDSIKONTRKONTA INTEGER NOT NULL, IDSIKONTR INTEGER, KONTO VARCHAR(254));
CREATE TABLE ""@FIK_TYPYOPERACJI"" (SYMBOL VARCHAR(10), NAZWA VARCHAR(60), MODUL INTEGER);
CREATE TABLE ""@WYCIAGI_WYCIAG"" (IDWYCIAG INTEGER NOT NULL, NUMER_RACHUNKU VARCHAR(50), NUMER_WYCIAGU VARCHAR(50), IDKONTO INTEGER, DATA DATE, IMPORTOWANY SMALLINT, IDNAGLOWEK INTEGER);
CREATE TABLE ""@WYCIAGI_WYC_POZ"" (IDPOZYCJE INTEGER NOT NULL, DATA_KSIEGOWANIA DATE, DATA_WALUTY DATE, KWOTA NUMERIC(15,2), WALUTA VARCHAR(3), KURS NUMERIC(15,4),
    NAZWA_KONTRAHENTA VARCHAR(255), KONTO_KONTRAHENTA VARCHAR(50), TYTUL_PLATNOSCI VARCHAR(255), ID_WYCIAG INTEGER, INDEKSKONTR VARCHAR(30), TYPOPERACJI VARCHAR(10),
    NUMERTABWAL VARCHAR(30), IDOPERACJIBANKU VARCHAR(50));
CREATE SEQUENCE ""@WYCIAGI_WY_IDWYCIAG_GEN"";
CREATE SEQUENCE ""@WYCIAGI_WYC_POZ_IDPOZYCJE_GEN"";
CREATE TRIGGER WYCIAGI_WYCIAG_BI FOR ""@WYCIAGI_WYCIAG"" BEFORE INSERT AS BEGIN IF (NEW.IDWYCIAG IS NULL) THEN NEW.IDWYCIAG = GEN_ID(""@WYCIAGI_WY_IDWYCIAG_GEN"", 1); END;
CREATE TRIGGER WYCIAGI_WYC_POZ_BI FOR ""@WYCIAGI_WYC_POZ"" BEFORE INSERT AS BEGIN IF (NEW.IDPOZYCJE IS NULL) THEN NEW.IDPOZYCJE = GEN_ID(""@WYCIAGI_WYC_POZ_IDPOZYCJE_GEN"", 1); END;
INSERT INTO IRST (VV) VALUES (560);
INSERT INTO WALUTY (IDWALUTY, SYMBOL) VALUES (1, 'PLN');
INSERT INTO KONTABANKOWE (IDKONTABANKOWE, KONTO, IBAN, IDWALUTY) VALUES (9, '61109010140000071219812874', 'PL61109010140000071219812874', 1);
INSERT INTO SIKONTR (IDSIKONTR, INDEKSKONTR, NAZWAKONTR, WIDOCZNY) VALUES (15, 'KOWALSKI', 'Jan Kowalski', 1);
INSERT INTO SIKONTRKONTA (IDSIKONTRKONTA, IDSIKONTR, KONTO) VALUES (3, 15, '12 1020 3040 0000 1111 2222 3333');
INSERT INTO ""@FIK_TYPYOPERACJI"" (SYMBOL, NAZWA, MODUL) VALUES ('PRZ', 'PRZELEW', 2);
INSERT INTO ""@FIK_TYPYOPERACJI"" (SYMBOL, NAZWA, MODUL) VALUES ('WSZ', 'Wszystkie', 2);
");
            var plugin = new NotifyRALVENIXSystem();
            ConnectTo(plugin.NotifySettings, server);
            plugin.NotifySettings.AssignStatusNameAfterImport = "Wyeksportowana";

            ExportReceiptAndPayment(plugin, "12 1020 3040 0000 1111 2222 3333", "OPŁATA KARTĄ");

            // One statement of the account for the day, numbered by the default format.
            Assert.Equal(new[] { "1|61109010140000071219812874|20240506/127|9|2024-05-06|0" },
                FbRows(server, "SELECT IDWYCIAG, NUMER_RACHUNKU, NUMER_WYCIAGU, IDKONTO, DATA, IMPORTOWANY FROM \"@WYCIAGI_WYCIAG\""));
            // Its lines: the payer found by account number carries his index; the operation kind by its type, else the catch-all kind.
            Assert.Equal(new[]
            {
                "1|2024-05-06|150.25|PLN|Jan Kowalski|12 1020 3040 0000 1111 2222 3333|Zapłata za fakturę FV/1/2024|KOWALSKI|PRZ",
                "1|2024-05-06|-80.00|PLN|Telekom SA||Opłata za abonament 05/2024||WSZ",
            }, FbRows(server, "SELECT ID_WYCIAG, DATA_KSIEGOWANIA, KWOTA, WALUTA, NAZWA_KONTRAHENTA, KONTO_KONTRAHENTA, TYTUL_PLATNOSCI, INDEKSKONTR, TYPOPERACJI FROM \"@WYCIAGI_WYC_POZ\" ORDER BY IDPOZYCJE"));
        }
    }
}
