using System;
using System.Globalization;
using dorvaRel.Configuration;
using Xunit;
using static dorvaRel.Tests.PluginTestKit;

namespace dorvaRel.Tests.PluginsSqlServerErp
{
    /// <summary>
    /// The plug-ins that write into their host program's database, run through their own code against the SQL Server
    /// stand-in (DORVAREL_TEST_CONNECTION), each in a database of its own holding just the host's tables, rows and
    /// procedures that the plug-in's statements touch.
    /// </summary>
    public class PluginsSqlServerErpTests
    {
        public PluginsSqlServerErpTests()
        {
            // As the program's start does.
            AppConfiguration.Instance.ApplicationStartupPath = AppDomain.CurrentDomain.BaseDirectory;
        }

        #region 081 WAPRO Mag

        /// <summary>
        /// WAPRO Mag's tables the plug-in reads, and its document procedures, standing in as small ones that keep
        /// the document and its lines they are given.
        /// </summary>
        const string WFMagSchema = @"
CREATE TABLE [WAPRODBSTATE] ([PRGNAZWA] VARCHAR(50), [PRGWER] VARCHAR(20));
CREATE TABLE [RACHUNEK_FIRMY] ([ID_RACHUNKU] NUMERIC(18,0), [ID_FIRMY] NUMERIC(18,0), [SYM_WALUTY] VARCHAR(3), [LK] VARCHAR(2), [NUMER_RACHUNKU] VARCHAR(40), [AKTYWNY] TINYINT);
CREATE TABLE [UZYTKOWNIK] ([ID_UZYTKOWNIKA] NUMERIC(18,0), [NAZWA] VARCHAR(50), [IDENTYFIKATOR] VARCHAR(20));
CREATE TABLE [KONTRAHENT] ([ID_KONTRAHENTA] NUMERIC(18,0), [ID_FIRMY] NUMERIC(18,0), [NAZWA] VARCHAR(100));
CREATE TABLE [RACHUNEK_KONTRAHENTA] ([ID_RACHUNKU] NUMERIC(18,0), [ID_KONTRAHENTA] NUMERIC(18,0), [LK] VARCHAR(2), [NUMER_RACHUNKU] VARCHAR(40), [SYM_WALUTY] VARCHAR(3), [AKTYWNY] TINYINT);
CREATE TABLE [TYP_DOKUMENTU_FINANSOWEGO] ([ID_TYPU] NUMERIC(18,0), [SYGNATURA] VARCHAR(5), [ID_FIRMY] NUMERIC(18,0));
CREATE TABLE [DOKUMENT_FINANSOWY] ([ID_DOK_FIN] NUMERIC(18,0) IDENTITY(1,1), [ID_FIRMY] NUMERIC(18,0), [ID_TYPU] NUMERIC(18,0), [ID_PLAT] NUMERIC(18,0), [TYP_PLAT] CHAR(1),
    [NUMER] VARCHAR(30), [DATA] INT, [KWOTA] DECIMAL(14,2), [ID_RACH_KAS] NUMERIC(18,0), [NR_RACH_PLAT] VARCHAR(40), [NR_WYC] VARCHAR(50), [TYTULEM] VARCHAR(500));
CREATE TABLE [POZYCJA_DOKUMENTU_FINANSOWEGO] ([ID_DOK_FIN] NUMERIC(18,0), [KWOTA] DECIMAL(14,2), [OPIS] VARCHAR(100), [KIERUNEK] CHAR(1), [CZY_ROZRACHUNEK] TINYINT);
INSERT INTO [WAPRODBSTATE] VALUES ('WAPRO MAG', '9.10.1');
INSERT INTO [RACHUNEK_FIRMY] VALUES (3, 1, 'PLN', '61', '1090 1014 0000 0712 1981 2874', 1);
INSERT INTO [UZYTKOWNIK] VALUES (5, 'Administrator', 'ADMIN');
INSERT INTO [KONTRAHENT] VALUES (10, 1, 'Hurtownia Nowak'), (11, 1, 'Płatnik nieznany');
INSERT INTO [RACHUNEK_KONTRAHENTA] VALUES (20, 10, '12', '1020 3040 0000 1111 2222 3333', 'PLN', 1), (21, 11, '', '99999', 'PLN', 1);
INSERT INTO [TYP_DOKUMENTU_FINANSOWEGO] VALUES (31, 'PO', 1), (32, 'BW', 1);
GO
CREATE PROCEDURE [DodajDokumentFinansowy] @idfir NUMERIC(18,0), @idt NUMERIC(18,0), @id_plat NUMERIC(18,0), @typ_plat CHAR(1), @iduzyt NUMERIC(18,0)
AS
BEGIN
    INSERT INTO [DOKUMENT_FINANSOWY] ([ID_FIRMY], [ID_TYPU], [ID_PLAT], [TYP_PLAT]) VALUES (@idfir, @idt, @id_plat, @typ_plat);
    SELECT SCOPE_IDENTITY();
END
GO
CREATE PROCEDURE [AP_DodajPozycjeDlaDokFin] @idf NUMERIC(18,0), @kw DECIMAL(14,2), @kw_wal DECIMAL(14,2), @wal_bazowa TINYINT, @opis VARCHAR(100), @czy_r TINYINT, @kier CHAR(1), @rodzaj CHAR(1)
AS
    INSERT INTO [POZYCJA_DOKUMENTU_FINANSOWEGO] VALUES (@idf, @kw, @opis, @kier, @czy_r);
GO
CREATE PROCEDURE [AP_SumujDokFin] @id_dok_fin NUMERIC(18,0), @rodz CHAR(1), @sym_wal VARCHAR(3), @przelicznik_wal DECIMAL(18,6)
AS
    RETURN 0;
GO
CREATE PROCEDURE [AP_ZatwierdzDokFin] @num_auto INT, @num_niezalezny INT, @id_dok_fin NUMERIC(18,0), @id_typu NUMERIC(18,0), @data INT, @id_plat NUMERIC(18,0), @typ_plat CHAR(1),
    @kw DECIMAL(14,2), @id_firmy NUMERIC(18,0), @id_rach_kas NUMERIC(18,0), @numeracja INT, @maska VARCHAR(30), @nr_rach_plat VARCHAR(40), @nr_dok_fin VARCHAR(30), @nr_wyc VARCHAR(50),
    @tyt VARCHAR(500), @id_prac NUMERIC(18,0), @uwagi VARCHAR(100), @sym_wal VARCHAR(3), @kw_wal DECIMAL(14,2), @przelicznik_wal DECIMAL(18,6), @kod_operacji VARCHAR(10), @poz_wal_bazowe TINYINT
AS
    UPDATE [DOKUMENT_FINANSOWY] SET [NUMER] = @maska, [DATA] = @data, [KWOTA] = @kw, [ID_RACH_KAS] = @id_rach_kas, [NR_RACH_PLAT] = @nr_rach_plat, [NR_WYC] = @nr_wyc, [TYTULEM] = @tyt
    WHERE [ID_DOK_FIN] = @id_dok_fin;
";

        [Fact]
        public void WFMag_WritesBankDocumentsForKnownAndTechnicalPartner()
        {
            const string database = "dorvaRelPluginsSqlServerErp_WFMag";
            var server = CreateDatabase(database, WFMagSchema);

            var account = new TestAccount();
            var plugin = new NotifyWFMag();
            ConnectTo(plugin.NotifySettings, server);
            plugin.NotifySettings.UzytkownikNazwa = "ADMIN";
            plugin.NotifySettings.ImportAccountNumberForUnknownPartner = "99999";
            plugin.NotifySettings.AssignStatusNameAfterImport = "Wyeksportowana";

            var wplata = Tr(61, 150.25m, "Zapłata za fakturę F/12/2024", "12 1020 3040 0000 1111 2222 3333");
            var wyplata = Tr(62, -80m, "Opłata za abonament 05/2024");
            var messages = Export(plugin, account, wplata, wyplata);

            Assert.Equal(new[] { "Eksport zakończony.\r\nIlość zapisanych operacji: 2.\r\nW kolejce: 0." }, messages);
            // A receipt (PO) from the partner its account names, a bank payment (BW) to the technical partner; both on
            // the firm's account, dated as WAPRO counts days (from 1800-12-28: 2024-05-06 = 81579), with the statement's number.
            Assert.Equal(new[]
            {
                "1|31|10|k|PO/######/$$|81579|150.25|3|1020 3040 0000 1111 2222 3333|20240506/127|Zapłata za fakturę F/12/2024",
                "1|32|11|k|BW/######/$$|81579|80.00|3|99999|20240506/127|Opłata za abonament 05/2024"
            }, Rows(database, "SELECT [ID_FIRMY], [ID_TYPU], [ID_PLAT], [TYP_PLAT], [NUMER], [DATA], [KWOTA], [ID_RACH_KAS], [NR_RACH_PLAT], [NR_WYC], [TYTULEM] FROM [DOKUMENT_FINANSOWY] ORDER BY [ID_DOK_FIN]"));
            Assert.Equal(new[] { "1|150.25|w|0", "2|80.00|y|0" },
                Rows(database, "SELECT [ID_DOK_FIN], [KWOTA], [KIERUNEK], [CZY_ROZRACHUNEK] FROM [POZYCJA_DOKUMENTU_FINANSOWEGO] ORDER BY [ID_DOK_FIN]"));
            Assert.Equal(new[] { 61, 62 }, account.Updated.ConvertAll(t => t.TransactionId).ToArray());
            Assert.Equal("Wyeksportowana", wplata.TransactionStatusName);
        }

        #endregion

        #region 068 WAPRO Fakir

        /// <summary>WAPRO Fakir's tables the plug-in reads and writes.</summary>
        const string WFFaKirSchema = @"
CREATE TABLE [WAPRODBSTATE] ([PRGNAZWA] VARCHAR(50), [PRGWER] VARCHAR(20));
CREATE TABLE [FIRMA] ([ID_FIRMY] NUMERIC(18,0), [NAZWA_PELNA] VARCHAR(200));
CREATE TABLE [RACHUNEK_FIRMY] ([ID_RACHUNKU] NUMERIC(18,0), [ID_FIRMY] NUMERIC(18,0), [SYM_WALUTY] VARCHAR(3), [LK] VARCHAR(2), [NUMER_RACHUNKU] VARCHAR(40), [AKTYWNY] TINYINT, [KONTO_FK] VARCHAR(50));
CREATE TABLE [KONTRAHENT] ([ID_KONTRAHENTA] NUMERIC(18,0), [ID_FIRMY] NUMERIC(18,0), [KOD_KONTRAHENTA] INT);
CREATE TABLE [RACHUNEK_KONTRAHENTA] ([ID_RACHUNKU] NUMERIC(18,0), [ID_KONTRAHENTA] NUMERIC(18,0), [LK] VARCHAR(2), [NUMER_RACHUNKU] VARCHAR(40), [AKTYWNY] TINYINT);
CREATE TABLE [PRACOWNIK] ([ID_PRACOWNIKA] NUMERIC(18,0), [ID_FIRMY] NUMERIC(18,0), [KOD_PRACOWNIKA] INT);
CREATE TABLE [RACHUNEK_PRACOWNIKA] ([ID_RACHUNKU] NUMERIC(18,0), [ID_PRACOWNIKA] NUMERIC(18,0), [LK] VARCHAR(2), [NUMER_RACHUNKU] VARCHAR(40), [AKTYWNY] TINYINT);
CREATE TABLE [MK_ZRDANYCH] ([ID_MK_ZRDANYCH] NUMERIC(18,0), [ID_FIRMY] NUMERIC(18,0), [NAZWA] VARCHAR(50));
CREATE TABLE [TRANSAKCJA] ([ID_TRANSAKCJI] NUMERIC(18,0) IDENTITY(1,1), [NAZWA] VARCHAR(50), [DATA] INT, [CZAS] INT, [KONTEKST] INT, [ID_FIRMY] NUMERIC(18,0), [ID_MK_ZRDANYCH] NUMERIC(18,0));
CREATE TABLE [PACZKA] ([ID_PACZKA] NUMERIC(18,0), [ID_LATA_OBROT] NUMERIC(18,0), [KOD_PACZKI] VARCHAR(10), [ID_FIRMY] NUMERIC(18,0));
CREATE TABLE [MK_NAG_DOK] ([ID_NAG_DOK] NUMERIC(18,0) IDENTITY(1,1), [ID_TRANSAKCJI] NUMERIC(18,0), [ID_FIRMY] NUMERIC(18,0), [ID_LATA_OBROT] NUMERIC(18,0), [KOD_TYPU_DOK] VARCHAR(10),
    [ID_PACZKA] NUMERIC(18,0), [KOD_KONTRAHENTA] INT NULL, [NR_DOK_ORG] VARCHAR(30), [DATA_DOK_ORG] INT, [DATA_OKRESU] INT, [DATA_BIEZACA] INT, [TERMIN_PLATNOSCI] INT, [SYM_WALUTY] VARCHAR(3) NULL,
    [KURS_WALUTY] DECIMAL(18,6) NULL, [KOD_PACZKI] VARCHAR(10), [CZY_KOREKTA] TINYINT, [OPIS] VARCHAR(1000), [MNOZNIK] INT NULL, [MP] TINYINT, [DATA_OPER_GOSP] INT, [DATA_WPLYWU] INT);
CREATE TABLE [MK_POZ_DOK] ([ID_POZ_DOK] NUMERIC(18,0) IDENTITY(1,1), [ID_NAG_DOK] NUMERIC(18,0), [KONTO_MA] VARCHAR(50), [KONTO_WN] VARCHAR(50), [KWOTA_MA] DECIMAL(16,2), [KWOTA_WN] DECIMAL(16,2),
    [KWOTA_MA_W] DECIMAL(16,2), [KWOTA_WN_W] DECIMAL(16,2), [SYM_WALUTY_WN] VARCHAR(3), [SYM_WALUTY_MA] VARCHAR(3), [CZY_VAT] TINYINT, [TRESC_POZ_DOK] VARCHAR(1000), [KOD_KONTRAHENTA] INT NULL,
    [KURS_WALUTY_WN] DECIMAL(18,6), [KURS_WALUTY_MA] DECIMAL(18,6), [MNOZNIK_WN] DECIMAL(18,6), [MNOZNIK_MA] DECIMAL(18,6), [INFO_1] VARCHAR(30), [LP] INT, [ID_ROZRACHUNKU_MAG] NUMERIC(18,0));
INSERT INTO [WAPRODBSTATE] VALUES ('WAPRO FAKIR', '9.10.1');
INSERT INTO [FIRMA] VALUES (1, 'Firma Testowa Sp. z o.o.');
INSERT INTO [RACHUNEK_FIRMY] VALUES (3, 1, 'PLN', '61', '1090 1014 0000 0712 1981 2874', 1, '131-1');
INSERT INTO [KONTRAHENT] VALUES (10, 1, 42);
INSERT INTO [RACHUNEK_KONTRAHENTA] VALUES (20, 10, '12', '1020 3040 0000 1111 2222 3333', 1);
INSERT INTO [MK_ZRDANYCH] VALUES (7, 1, 'dalriRa 3');
INSERT INTO [PACZKA] VALUES (4, 2023, 'WB', 1), (5, 2024, 'WB', 1);
";

        [Fact]
        public void WFFaKir_PostsBankStatementLinesToItsLedger()
        {
            const string database = "dorvaRelPluginsSqlServerErp_WFFaKir";
            var server = CreateDatabase(database, WFFaKirSchema);

            var account = new TestAccount();
            var plugin = new NotifyWFFaKir();
            ConnectTo(plugin.NotifySettings, server);
            plugin.NotifySettings.NazwaTransakcji = "Wyciąg {NAZWA_WYCIAGU}";
            plugin.NotifySettings.BankStatementDescription = "Wyciąg bankowy {dd}.{MM}.{yyyy}";
            plugin.NotifySettings.AssignStatusNameAfterImport = "Wyeksportowana";

            var wplata = Tr(71, 150.25m, "Zapłata za fakturę F/12/2024", "12 1020 3040 0000 1111 2222 3333");
            var wyplata = Tr(72, -80m, "Opłata za abonament 05/2024");
            var messages = Export(plugin, account, wplata, wyplata);

            Assert.Equal(new[] { "Eksport zakończony.\r\nIlość zapisanych operacji: 2.\r\nW kolejce: 0." }, messages);
            Assert.Equal(new[] { "1|Wyciąg 20240506/127|7|1" }, Rows(database, "SELECT [ID_TRANSAKCJI], [NAZWA], [ID_MK_ZRDANYCH], [ID_FIRMY] FROM [TRANSAKCJA]"));
            // One statement document of the day (Fakir's day count from 1800-12-28: 2024-05-06 = 81579) in the newest year's journal package.
            Assert.Equal(new[] { "1|1|2024|WB|5|20240506/127|81579|81454|Wyciąg bankowy 06.05.2024" },
                Rows(database, "SELECT [ID_NAG_DOK], [ID_TRANSAKCJI], [ID_LATA_OBROT], [KOD_TYPU_DOK], [ID_PACZKA], [NR_DOK_ORG], [DATA_DOK_ORG], [DATA_OKRESU], [OPIS] FROM [MK_NAG_DOK]"));
            // Its lines: the receipt credits the known contractor's receivables account (201-<its code>) against the
            // bank's ledger account; the payment to an unknown partner debits the technical account.
            Assert.Equal(new[] { "1|1|201-42|131-1|150.25|Zapłata za fakturę F/12/2024", "1|2|131-1|211|80.00|Opłata za abonament 05/2024" },
                Rows(database, "SELECT [ID_NAG_DOK], [LP], [KONTO_MA], [KONTO_WN], [KWOTA_MA], [TRESC_POZ_DOK] FROM [MK_POZ_DOK] ORDER BY [LP]"));
            Assert.Equal(new[] { 71, 72 }, account.Updated.ConvertAll(t => t.TransactionId).ToArray());
            Assert.Equal("Wyeksportowana", wplata.TransactionStatusName);
        }

        [Fact]
        public void WFFaKir_InvoiceNumberOfTwoContractors_PostsToTheTechnicalAccount()
        {
            const string database = "dorvaRelPluginsSqlServerErp_WFFaKir2";
            // Two contractors hold a settlement with the same invoice number that the transfer names.
            var server = CreateDatabase(database, WFFaKirSchema + @"
INSERT INTO [KONTRAHENT] VALUES (11, 1, 43);
CREATE TABLE [rozrachunek_mag_v] ([ID_ROZRACHUNKU] NUMERIC(18,0), [ID_FIRMY] NUMERIC(18,0), [ID_KONTRAHENTA] NUMERIC(18,0), [TYP_KARTOTEKI] VARCHAR(1), [SYMBOL] VARCHAR(10),
    [NR_DOK] VARCHAR(30), [KWOTA] DECIMAL(16,2), [POZOSTALO] DECIMAL(16,2), [SYM_WALUTY] VARCHAR(3), [STRONA] VARCHAR(2), [RODZAJ] VARCHAR(1), [DATA_DOK] INT);
INSERT INTO [rozrachunek_mag_v] VALUES (1, 1, 10, 'k', 'FV', 'F/12/2024', 150.25, 150.25, 'PLN', 'WN', 'N', @DZIS), (2, 1, 11, 'k', 'FV', 'F/12/2024', 99.00, 99.00, 'PLN', 'WN', 'N', @DZIS);
".Replace("@DZIS", (DateTime.Today - new DateTime(1800, 12, 28)).Days.ToString(CultureInfo.InvariantCulture)));

            var plugin = new NotifyWFFaKir();
            ConnectTo(plugin.NotifySettings, server);
            plugin.NotifySettings.IdentifyByDokumentFinansowy = true;
            Export(plugin, new TestAccount(), Tr(73, 150.25m, "Zapłata za fakturę F/12/2024"));

            // Neither contractor is named by the invoice number alone, so the receipt goes to the technical account.
            Assert.Equal(new[] { "211|131-1|150.25" }, Rows(database, "SELECT [KONTO_MA], [KONTO_WN], [KWOTA_MA] FROM [MK_POZ_DOK]"));
        }

        /// <summary>The program's forint account.</summary>
        class HufAccount : IAccount.AccountBase
        {
            public HufAccount() : base(IAccount.BankInstitutions.biUnknown, PluginTestKit.AccountNumber, "Firmowe HUF", 0m, 0m, "HUF") { }
            public override void UpdateTransaction(ITransaction.ITransaction t) { }
        }

        [Fact]
        public void WFFaKir_ForeignCurrencyLine_ConvertsToPlnByTheRateForItsMultiplier()
        {
            const string database = "dorvaRelPluginsSqlServerErp_WFFaKir4";
            // The forint account and NBP's average rate of the statement day (2024-05-06 = 81579), quoted for 100 HUF.
            var server = CreateDatabase(database, WFFaKirSchema + @"
INSERT INTO [RACHUNEK_FIRMY] VALUES (4, 1, 'HUF', '61', '1090 1014 0000 0712 1981 2874', 1, '131-2');
CREATE TABLE [KURSY_WALUT_VIEW] ([SYM_WALUTY] VARCHAR(3), [NAZWA_BANKU] VARCHAR(50), [DATA_NOT] INT, [KURS_SPRZEDAZY] DECIMAL(18,6), [KURS_ZAKUPU] DECIMAL(18,6), [KURS_SREDNI] DECIMAL(18,6), [PRZELICZNIK] INT);
INSERT INTO [KURSY_WALUT_VIEW] VALUES ('HUF', 'NBP', 81579, 1.12, 1.10, 1.11, 100);
");

            var plugin = new NotifyWFFaKir();
            ConnectTo(plugin.NotifySettings, server);
            plugin.NotifySettings.KursWaluty = "{NBP}";
            Export(plugin, new HufAccount(), Tr(74, -5000m, "Opłata za abonament 05/2024"));

            // 5000 HUF at 1.11 PLN per 100 HUF is 55.50 PLN.
            Assert.Equal(new[] { "131-2|55.50|5000.00" }, Rows(database, "SELECT [KONTO_MA], [KWOTA_WN], [KWOTA_WN_W] FROM [MK_POZ_DOK]"));
        }

        [Fact]
        public void WFFaKir_StatusNotSaved_ReportsThatError_AndTheExportedLineLeavesTheQueue()
        {
            const string database = "dorvaRelPluginsSqlServerErp_WFFaKir3";
            var server = CreateDatabase(database, WFFaKirSchema);

            var plugin = new NotifyWFFaKir();
            ConnectTo(plugin.NotifySettings, server);
            plugin.NotifySettings.AssignStatusNameAfterImport = "Wyeksportowana";
            InitLicensed(plugin, new AccountFailingOnce());
            var errors = RunWorker(plugin, Tr(71, 150.25m, "Zapłata za fakturę F/12/2024", "12 1020 3040 0000 1111 2222 3333"));

            // The line was saved in Fakir: the status error is the one reported, and no operation is said to be dropped unsaved.
            Assert.Equal(new[] { "Nie zapisano statusu operacji." }, errors.ConvertAll(e => e.Message).ToArray());
            Assert.Equal(new[] { "1|150.25" }, Rows(database, "SELECT [LP], [KWOTA_MA] FROM [MK_POZ_DOK]"));
        }

        #endregion

        #region 034 WAPRO Mag orders

        /// <summary>
        /// WAPRO Mag's order tables the plug-in reads, and its order status procedure, standing in as a small one that
        /// keeps the status change it is given.
        /// </summary>
        const string WFMagOrdersSchema = @"
CREATE TABLE [RACHUNEK_FIRMY] ([ID_RACHUNKU] NUMERIC(18,0), [ID_FIRMY] NUMERIC(18,0), [SYM_WALUTY] VARCHAR(3), [LK] VARCHAR(2), [NUMER_RACHUNKU] VARCHAR(40), [AKTYWNY] TINYINT);
CREATE TABLE [UZYTKOWNIK] ([ID_UZYTKOWNIKA] NUMERIC(18,0), [NAZWA] VARCHAR(50), [IDENTYFIKATOR] VARCHAR(20));
CREATE TABLE [KONTRAHENT] ([ID_KONTRAHENTA] NUMERIC(18,0), [NAZWA] VARCHAR(100), [NAZWA_PELNA] VARCHAR(200), [LOGIN_ALLEGRO] VARCHAR(50), [ADRES_EMAIL] VARCHAR(100));
CREATE TABLE [ZAMOWIENIE] ([ID_ZAMOWIENIA] NUMERIC(18,0), [ID_FIRMY] NUMERIC(18,0), [ID_KONTRAHENTA] NUMERIC(18,0), [TYP] INT, [NUMER] VARCHAR(30), [NR_ZAMOWIENIA_KLIENTA] VARCHAR(30),
    [DATA] INT, [WARTOSC_BRUTTO] DECIMAL(14,2), [UWAGI] VARCHAR(1000), [NUMER_PRZESYLKI] VARCHAR(50), [STATUS_ZAM] VARCHAR(1));
CREATE TABLE [ZMIANA_STATUSU] ([ID_ZAMOWIENIA] NUMERIC(18,0), [ID_SESJI] NUMERIC(18,0), [STATUS_ZAM] VARCHAR(1), [USTAW_KOMENTARZ] TINYINT, [KOMENTARZ] VARCHAR(1000));
INSERT INTO [RACHUNEK_FIRMY] VALUES (3, 1, 'PLN', '61', '1090 1014 0000 0712 1981 2874', 1);
INSERT INTO [UZYTKOWNIK] VALUES (5, 'Administrator', 'ADMIN');
INSERT INTO [KONTRAHENT] VALUES (10, 'Kowalski', 'Jan Kowalski', '', 'jan@example.com'), (11, 'Nowak', 'Anna Nowak', '', 'anna@example.com');
INSERT INTO [ZAMOWIENIE] VALUES (101, 1, 10, 1, 'ZAM/15/2024', '', @DZIS, 150.00, 'Pilne', '', 'A'), (102, 1, 11, 1, 'ZAM/16/2024', '', @DZIS, 80.00, '', '', 'A');
GO
CREATE PROCEDURE [RM_ZatwierdzStatusZamowienia] @id_zamowienia NUMERIC(18,0), @id_sesji NUMERIC(18,0), @STATUS_ZAM VARCHAR(1), @ustaw_komentarz TINYINT, @komentarz VARCHAR(1000)
AS
BEGIN
    UPDATE [ZAMOWIENIE] SET [STATUS_ZAM] = @STATUS_ZAM WHERE [ID_ZAMOWIENIA] = @id_zamowienia;
    INSERT INTO [ZMIANA_STATUSU] VALUES (@id_zamowienia, @id_sesji, @STATUS_ZAM, @ustaw_komentarz, @komentarz);
END
";

        [Fact]
        public void WFMagOrders_BooksPaymentOnTheOrderItNames()
        {
            const string database = "dorvaRelPluginsSqlServerErp_WFMagOrders";
            // Order dates as WAPRO Mag keeps them: days from 1800-12-28.
            var server = CreateDatabase(database, WFMagOrdersSchema.Replace("@DZIS", ((DateTime.Today - new DateTime(1800, 12, 28)).Days - 2).ToString(CultureInfo.InvariantCulture)));

            var account = new TestAccount();
            var plugin = new NotifyWFMagOrders();
            ConnectTo(plugin.NotifySettings, server);
            plugin.NotifySettings.UzytkownikNazwa = "ADMIN";
            plugin.NotifySettings.BookByOrderNumber = true;
            plugin.NotifySettings.BookedOrderExternalNoteTemplate = "Opłacone";
            plugin.NotifySettings.BookingSectionMappings.Add(new IAutoOrderBooking.SectionMapping { BookTransactionInSection = true, SectionBeforeBooking = "A", SectionAfterBooking = "Z" });
            plugin.Init(account, Smtp());
            var paid = Tr(81, 150m, "Jan Kowalski\r\nZapłata za zamówienie ZAM/15/2024", "", "Jan Kowalski", DateTime.Today);

            RunWorker(plugin, paid);

            // The order the transfer names is moved to the status mapped for it, by the configured operator, with the
            // status comment; its remarks get the note (after a space of its own). The other order stays as it was.
            Assert.Equal(new[] { "101|5|Z|1|" + plugin.NotifySettings.BookedOrderStatusCommentTemplate },
                Rows(database, "SELECT [ID_ZAMOWIENIA], [ID_SESJI], [STATUS_ZAM], [USTAW_KOMENTARZ], [KOMENTARZ] FROM [ZMIANA_STATUSU]"));
            Assert.Equal(new[] { "101|Z|Pilne  Opłacone", "102|A|" }, Rows(database, "SELECT [ID_ZAMOWIENIA], [STATUS_ZAM], [UWAGI] FROM [ZAMOWIENIE] ORDER BY [ID_ZAMOWIENIA]"));
            Assert.Contains(paid, account.Updated);
        }

        #endregion

        #region 001 enova365

        /// <summary>enova365's tables the plug-in reads and writes, and its session procedures (which do nothing here).</summary>
        const string EnovaSchema = @"
CREATE TABLE [SystemInfos] ([Ident] INT, [Value] NVARCHAR(50));
CREATE TABLE [Waluty] ([ID] INT, [Symbol] NVARCHAR(3));
CREATE TABLE [EwidencjeSP] ([Id] INT, [Waluta] INT, [Typ] INT);
CREATE TABLE [RachBankPodmiot] ([Ewidencja] INT NULL, [Podmiot] INT NULL, [PodmiotType] NVARCHAR(50) NULL, [RachunekNumerKraj] NVARCHAR(2), [RachunekNumerCS] NVARCHAR(2),
    [RachunekNumerKierunek] NVARCHAR(8), [RachunekNumerNumer] NVARCHAR(16), [KwotaSymbol] NVARCHAR(3));
CREATE TABLE [SposobyZaplaty] ([ID] INT, [Nazwa] NVARCHAR(50));
CREATE TABLE [Kontrahenci] ([Id] INT, [Blokada] BIT);
CREATE TABLE [RaportyESP] ([ID] INT IDENTITY(1,1), [Guid] UNIQUEIDENTIFIER, [Kasa] INT, [Bufor] INT, [NumerSymbol] NVARCHAR(60), [NumerNumer] INT, [NumerPelny] NVARCHAR(60), [RodzajRaportu] INT,
    [OkresFrom] DATETIME, [OkresTo] DATETIME, [NumerDzienny] INT, [SaldoPoczatkoweValue] DECIMAL(18,2), [SaldoPoczatkoweSymbol] NVARCHAR(3), [WplatyValue] DECIMAL(18,2), [WplatySymbol] NVARCHAR(3),
    [WyplatyValue] DECIMAL(18,2), [WyplatySymbol] NVARCHAR(3), [GotowkaPoczatkoweValue] DECIMAL(18,2), [GotowkaPoczatkoweSymbol] NVARCHAR(3), [GotowkaWplatyValue] DECIMAL(18,2),
    [GotowkaWplatySymbol] NVARCHAR(3), [GotowkaWyplatyValue] DECIMAL(18,2), [GotowkaWyplatySymbol] NVARCHAR(3), [ZaimportowaneFragmenty] NVARCHAR(MAX), [BuforOpisuAnalitycznego] INT);
CREATE TABLE [OperacjeBankowe] ([Id] INT IDENTITY(1,1), [WyciagBankowy] INT, [Lp] INT);
CREATE TABLE [Zaplaty] ([ID] INT IDENTITY(1,1),
    [Guid] UNIQUEIDENTIFIER, [Podmiot] INT NULL, [PodmiotType] NVARCHAR(50) NULL, [Dokument] INT NULL, [DokumentType] NVARCHAR(50) NULL, [EwidencjaSP] INT,
    [Raport] INT, [RaportType] NVARCHAR(50), [Lp] INT, [Stan] INT, [Kierunek] INT, [SposobZaplaty] INT, [BlokadaPrzelewow] INT,
    [NumerDokumentu] NVARCHAR(60), [DataDokumentu] DATETIME, [Czas] INT, [KwotaValue] DECIMAL(18,2), [KwotaSymbol] NVARCHAR(3),
    [KwotaRaportuValue] DECIMAL(18,2), [KwotaRaportuSymbol] NVARCHAR(3), [TabelaKursowa] INT NULL, [Kurs] DECIMAL(18,6),
    [WartoscWgKursuValue] DECIMAL(18,2), [WartoscWgKursuSymbol] NVARCHAR(3), [WartoscWgMagazynuWalutValue] DECIMAL(18,2),
    [WartoscWgMagazynuWalutSymbol] NVARCHAR(3), [ZasobySkopiowaneZ] INT NULL, [KwotaKsiegiValue] DECIMAL(18,2), [KwotaKsiegiSymbol] NVARCHAR(3),
    [KsiegujZbiorczo] INT, [Rozliczana] INT, [MagazynWalut] INT, [Zwrot] INT, [NumeryDokumentow] NVARCHAR(255), [Opis] NVARCHAR(MAX),
    [WindykacjaStan] INT NULL, [WindykacjaData] DATETIME, [WindykacjaTermin] DATETIME, [RachunekBank] INT NULL, [RachunekSWIFT] NVARCHAR(20),
    [RachunekNumerKraj] NVARCHAR(2), [RachunekNumerCS] NVARCHAR(2), [RachunekNumerKierunek] NVARCHAR(8), [RachunekNumerNumer] NVARCHAR(16),
    [KartaNazwa] NVARCHAR(50), [KartaNumer] NVARCHAR(50), [KartaWaznaDoYear] INT, [KartaWaznaDoMonth] INT, [DataRozliczenia] DATETIME,
    [KwotaRozliczonaValue] DECIMAL(18,2), [KwotaRozliczonaSymbol] NVARCHAR(3), [WynagrodzenieMetoda] INT, [Wynagrodzenie] INT, [Handlowa] INT,
    [PreliminarzPoz] INT NULL, [KwotaMPPValue] DECIMAL(18,2) NULL, [KwotaMPPSymbol] NVARCHAR(3) NULL, [OkresVATFrom] DATETIME NULL,
    [OkresVATTo] DATETIME NULL);
CREATE TABLE [DaneKontrahentow] (
    [Host] INT, [HostType] NVARCHAR(50), [Typ] INT, [Nazwa] NVARCHAR(255), [NIP] NVARCHAR(20), [EuVAT] NVARCHAR(20), [AdresKodPocztowy] INT,
    [AdresZagranicznyKodPocztowy] NVARCHAR(20), [AdresPoczta] NVARCHAR(50), [AdresMiejscowosc] NVARCHAR(50), [AdresGmina] NVARCHAR(50),
    [AdresPowiat] NVARCHAR(50), [AdresWojewodztwo] INT, [AdresKraj] NVARCHAR(50), [AdresKodKraju] NVARCHAR(3), [AdresUlica] NVARCHAR(50),
    [AdresNrDomu] NVARCHAR(10), [AdresNrLokalu] NVARCHAR(10), [AdresTelefon] NVARCHAR(20), [AdresFaks] NVARCHAR(20), [RodzajPodmiotu] INT,
    [StatusPodmiotu] INT);
INSERT INTO [SystemInfos] VALUES (1, '250601.3');
INSERT INTO [Waluty] VALUES (1, 'PLN');
INSERT INTO [EwidencjeSP] VALUES (2, 1, 1);
INSERT INTO [RachBankPodmiot] VALUES (2, NULL, NULL, 'PL', '61', '10901014', '0000071219812874', 'PLN'), (NULL, 10, 'Kontrahenci', '', '12', '10203040', '0000111122223333', 'PLN');
INSERT INTO [SposobyZaplaty] VALUES (3, 'gotówka'), (4, 'przelew');
INSERT INTO [Kontrahenci] VALUES (10, 0);
GO
CREATE PROCEDURE [OpenSession] AS RETURN 0;
GO
CREATE PROCEDURE [CloseSession] AS RETURN 0;
";

        [Fact]
        public void Enova365_WritesPaymentsIntoBankReportOfItsRegister()
        {
            const string database = "dorvaRelPluginsSqlServerErp_Enova";
            var server = CreateDatabase(database, EnovaSchema);

            var account = new TestAccount();
            var plugin = new NotifyEnova365();
            ConnectTo(plugin.NotifySettings, server);
            plugin.NotifySettings.AssignStatusNameAfterImport = "Wyeksportowana";

            var wplata = Tr(91, 150.25m, "Zapłata za fakturę FV/12/2024", "12102030400000111122223333", "Hurtownia Nowak");
            var wyplata = Tr(92, -80m, "Opłata za abonament 05/2024");
            var messages = Export(plugin, account, wplata, wyplata);

            Assert.Equal(new[] { "Eksport zakończony.\r\nIlość zapisanych operacji: 2.\r\nW kolejce: 0." }, messages);
            // One report of the day in the register of the account, numbered by the default pattern, with its sums.
            Assert.Equal(new[] { "1|2|WB/BANK/2024/05/*|1|WB/BANK/2024/05/0001|2024-05-06|2024-05-06|150.25|80.00" },
                Rows(database, "SELECT [ID], [Kasa], [NumerSymbol], [NumerNumer], [NumerPelny], [OkresFrom], [OkresTo], [WplatyValue], [WyplatyValue] FROM [RaportyESP]"));
            // Its payments: the receipt of the contractor its account names (with the account split into its parts),
            // the payment without a partner; both by transfer.
            Assert.Equal(new[]
            {
                "10|Kontrahenci|2|1|1|1|4|WB/BANK/2024/05/0001/1|2024-05-06|150.25|PLN|Zapłata za fakturę FV/12/2024|12|10203040|0000111122223333",
                "NULL|NULL|2|1|2|2|4|WB/BANK/2024/05/0001/2|2024-05-06|80.00|PLN|Opłata za abonament 05/2024|||"
            }, Rows(database, "SELECT [Podmiot], [PodmiotType], [EwidencjaSP], [Raport], [Lp], [Kierunek], [SposobZaplaty], [NumerDokumentu], [DataDokumentu], [KwotaValue], [KwotaSymbol], [Opis], [RachunekNumerCS], [RachunekNumerKierunek], [RachunekNumerNumer] FROM [Zaplaty] ORDER BY [ID]"));
            Assert.Equal(new[] { "1|Zaplaty|Hurtownia Nowak", "2|Zaplaty|" }, Rows(database, "SELECT [Host], [HostType], [Nazwa] FROM [DaneKontrahentow] ORDER BY [Host]"));
            Assert.Equal(new[] { 91, 92 }, account.Updated.ConvertAll(t => t.TransactionId).ToArray());
            Assert.Equal("Wyeksportowana", wplata.TransactionStatusName);
        }

        /// <summary>A foreign-currency account of the program.</summary>
        class CurrencyAccount : IAccount.AccountBase
        {
            public CurrencyAccount(string currency) : base(IAccount.BankInstitutions.biUnknown, PluginTestKit.AccountNumber, "Walutowe", 0m, 0m, currency) { }
            public override void UpdateTransaction(ITransaction.ITransaction t) { }
        }

        [Fact]
        public void Enova365_StopsEuroPaymentWhenNoRateTableIsSet()
        {
            const string database = "dorvaRelPluginsSqlServerErp_EnovaEUR";
            var server = CreateDatabase(database, EnovaSchema + @"GO
INSERT INTO [Waluty] VALUES (2, 'EUR');
INSERT INTO [EwidencjeSP] VALUES (5, 2, 1);
INSERT INTO [RachBankPodmiot] VALUES (5, NULL, NULL, 'PL', '61', '10901014', '0000071219812874', 'EUR');
");
            var plugin = new NotifyEnova365();
            ConnectTo(plugin.NotifySettings, server);
            plugin.NotifySettings.TabelaKursuSymbol = "";

            // With no rate the payment is not booked at zero: the export stops and nothing is written.
            InitLicensed(plugin, new CurrencyAccount("EUR"));
            Exception error = null;
            var done = new System.Threading.ManualResetEvent(false);
            plugin.ExceptionOccurred += (s, e) => { if (error == null) error = e.Exception; done.Set(); };
            plugin.PostToastNotification += (s, e) => { if (e.Message.StartsWith("Eksport zakończony")) done.Set(); };
            plugin.AddTransaction(Tr(93, 100m, "Zapłata za fakturę FV/13/2024"));
            plugin.SendNotify();
            Assert.True(done.WaitOne(TimeSpan.FromSeconds(60)), "no export within 60 s");
            Assert.NotNull(error);
            Assert.Contains("Brak definicji kursu waluty EUR", error.Message);
            Assert.Empty(Rows(database, "SELECT [ID] FROM [Zaplaty]"));
        }

        #endregion

        #region 009 Optima

        /// <summary>Optima's configuration database: its version, the workstation, the operator and the rate types.</summary>
        const string OptimaConfigSchema = @"
CREATE TABLE [CDN].[KonfigCDN] ([SYK_ID] INT, [SYK_Wartosc] NVARCHAR(50));
CREATE TABLE [CDN].[StanowiskaKomp] ([Sta_StaID] INT, [Sta_Nazwa] NVARCHAR(50));
CREATE TABLE [CDN].[Operatorzy] ([Ope_OpeID] INT, [Ope_Kod] NVARCHAR(20), [Ope_Nazwisko] NVARCHAR(50));
CREATE TABLE [CDN].[WalKursy] ([WKu_WKuID] INT, [WKu_Symbol] NVARCHAR(20), [WKu_NieAktywny] INT);
INSERT INTO [CDN].[KonfigCDN] VALUES (3, '2024.5.1.1');
INSERT INTO [CDN].[StanowiskaKomp] VALUES (7, 'BIURO-1');
INSERT INTO [CDN].[Operatorzy] VALUES (4, 'ADMIN', 'Administrator');
INSERT INTO [CDN].[WalKursy] VALUES (1, '<NIE>', 0), (2, 'NBP', 0);
";

        /// <summary>Optima's company database: the tables the plug-in reads and writes.</summary>
        const string OptimaSchema = @"
CREATE TABLE [CDN].[PodmiotyView] ([Pod_PodId] INT, [Pod_Kod] NVARCHAR(50), [Pod_PodmiotTyp] INT, [Pod_Nieaktywny] INT);
CREATE TABLE [CDN].[Kontrahenci] ([Knt_KntId] INT, [Knt_PodmiotTyp] INT, [Knt_Nieaktywny] INT, [Knt_NieRozliczac] INT, [Knt_KontoDost] NVARCHAR(50), [Knt_KontoOdb] NVARCHAR(50));
CREATE TABLE [CDN].[SchematPlatnosci] ([SPL_SplId] INT, [SPL_PodmiotID] INT, [SPL_PodmiotTyp] INT, [SPL_BnaId] INT, [SPL_RachunekNr0] NVARCHAR(50));
CREATE TABLE [CDN].[BnkRachunki] ([BRa_BRaID] INT, [BRa_DDfID] INT, [BRa_Akronim] NVARCHAR(20), [BRa_Symbol] NVARCHAR(20), [BRa_Typ] INT, [BRa_RachunekNr] NVARCHAR(50), [BRa_Waluta] NVARCHAR(3), [BRa_Nieaktywny] INT);
CREATE TABLE [CDN].[DokDefinicje] ([DDf_DDfID] INT, [DDf_Klasa] INT, [DDf_Symbol] NVARCHAR(20), [DDf_Nazwa] NVARCHAR(50), [DDf_Numeracja] NVARCHAR(100), [DDf_Nieaktywna] INT);
CREATE TABLE [CDN].[BnkRaporty] ([BRp_BRpID] INT IDENTITY(1,1), [BRp_BRaID] INT, [BRp_DDfID] INT, [BRp_NumerNr] INT, [BRp_NumerString] NVARCHAR(50), [BRp_NumerObcy] NVARCHAR(50),
    [BRp_DataDok] DATETIME, [BRp_DataZam] DATETIME, [BRp_Zamkniety] INT, [BRp_SaldoBO] DECIMAL(18,2), [BRp_Przychody] DECIMAL(18,2), [BRp_Rozchody] DECIMAL(18,2), [BRp_SaldoBOSys] DECIMAL(18,2),
    [BRp_PrzychodySys] DECIMAL(18,2), [BRp_RozchodySys] DECIMAL(18,2), [BRp_RoznicaKursowaSysMW] DECIMAL(18,2), [BRp_CDCWB] INT NULL, [BRp_ImportRowId] NVARCHAR(50),
    [BRp_OpeZalID] INT, [BRp_StaZalId] INT, [BRp_TS_Zal] DATETIME, [BRp_OpeModID] INT, [BRp_StaModId] INT, [BRp_TS_Mod] DATETIME);
CREATE TABLE [CDN].[BnkZapisy] ([BZp_BZpID] INT IDENTITY(1,1),
    [BZp_RelTyp] INT NULL, [BZp_RelID] INT NULL, [BZp_BRpID] INT NULL, [BZp_BRpLP] INT NULL, [BZp_BRaID] INT NULL, [BZp_Typ] INT NULL,
    [BZp_KKrID] INT NULL, [BZp_KartaNr] NVARCHAR(256) NULL, [BZp_KartaDW] DATETIME NULL, [BZp_DDfID] INT NULL, [BZp_NumerNr] INT NULL,
    [BZp_NumerString] NVARCHAR(256) NULL, [BZp_NumerObcy] NVARCHAR(256) NULL, [BZp_PodmiotTyp] INT NULL, [BZp_PodmiotID] INT NULL,
    [BZp_PodmiotRachunekLp] INT NULL, [BZp_BNaID] INT NULL, [BZp_RachunekNr] NVARCHAR(256) NULL, [BZp_IBAN] INT NULL, [BZp_Nazwa1] NVARCHAR(256) NULL,
    [BZp_Nazwa2] NVARCHAR(256) NULL, [BZp_Nazwa3] NVARCHAR(256) NULL, [BZp_Kraj] NVARCHAR(256) NULL, [BZp_Wojewodztwo] NVARCHAR(256) NULL,
    [BZp_Powiat] NVARCHAR(256) NULL, [BZp_Gmina] NVARCHAR(256) NULL, [BZp_Ulica] NVARCHAR(256) NULL, [BZp_NrDomu] NVARCHAR(256) NULL,
    [BZp_NrLokalu] NVARCHAR(256) NULL, [BZp_Miasto] NVARCHAR(256) NULL, [BZp_KodPocztowy] NVARCHAR(256) NULL, [BZp_Poczta] NVARCHAR(256) NULL,
    [BZp_Adres2] NVARCHAR(256) NULL, [BZp_KatID] INT NULL, [BZp_DataDok] DATETIME NULL, [BZp_KwotaSys] DECIMAL(18,2) NULL,
    [BZp_KwotaRozSys] DECIMAL(18,2) NULL, [BZp_KwotaRozSysMW] DECIMAL(18,2) NULL, [BZp_DataRoz] DATETIME NULL, [BZp_DataRozMW] DATETIME NULL,
    [BZp_Kwota] DECIMAL(18,2) NULL, [BZp_KwotaRoz] DECIMAL(18,2) NULL, [BZp_KwotaRozMW] DECIMAL(18,2) NULL, [BZp_Waluta] NVARCHAR(256) NULL,
    [BZp_WalutaDok] NVARCHAR(256) NULL, [BZp_KursNumer] INT NULL, [BZp_KursL] DECIMAL(18,4) NULL, [BZp_KursM] INT NULL, [BZp_Kierunek] INT NULL,
    [BZp_Rozliczono] INT NULL, [BZp_RozliczonoMW] INT NULL, [BZp_Rozliczono2] INT NULL, [BZp_Rozliczono2MW] INT NULL, [BZp_DataKur] DATETIME NULL,
    [BZp_Opis] NVARCHAR(1024) NULL, [BZp_ZapisAutomatyczny] INT NULL, [BZp_Importowany] INT NULL, [BZp_AutoOffLine] INT NULL,
    [BZp_KontoPrzeciwstawne] NVARCHAR(256) NULL, [BZp_MagazynWalut] INT NULL, [BZp_WgKursuMW] INT NULL, [BZp_Wynagrodzenie] INT NULL,
    [BZp_KolumnaKPR] INT NULL, [BZp_KPRID] INT NULL, [BZp_TS_Export] DATETIME NULL, [BZp_ImportAppId] NVARCHAR(256) NULL,
    [BZp_ImportRowId] NVARCHAR(256) NULL, [BZp_CDC] INT NULL, [BZp_CDCOpis] NVARCHAR(256) NULL, [BZp_SplitPay] INT NULL, [BZp_SplitPayZapisVAT] INT NULL,
    [BZp_OpeZalId] INT NULL, [BZp_StaZalId] INT NULL, [BZp_TS_Zal] DATETIME NULL, [BZp_OpeModId] INT NULL, [BZp_StaModId] INT NULL,
    [BZp_TS_Mod] DATETIME NULL);
INSERT INTO [CDN].[PodmiotyView] VALUES (1, '!NIEOKREŚLONY!', 1, 0), (10, 'NOWAK', 1, 0);
INSERT INTO [CDN].[Kontrahenci] VALUES (1, 1, 0, 0, '', ''), (10, 1, 0, 0, '202-1-10', '201-2-10');
INSERT INTO [CDN].[SchematPlatnosci] VALUES (1, 10, 1, NULL, '12 1020 3040 0000 1111 2222 3333');
INSERT INTO [CDN].[BnkRachunki] VALUES (3, 20, 'PKO', 'PKO', 2, '61 1090 1014 0000 0712 1981 2874', '', 0);
INSERT INTO [CDN].[DokDefinicje] VALUES (20, 210, 'RB', 'Raport bankowy', '@symbol/@numer/@rok_kal/@rejestr', 0), (21, 202, 'KP', 'Wpłata', '@symbol/@numer/@miesiac/@rok_kal/@rejestr', 0),
    (22, 201, 'KW', 'Wypłata', '@symbol/@numer/@miesiac/@rok_kal/@rejestr', 0);
";

        [Fact]
        public void Optima_WritesBankReportEntriesForContractorAndTechnicalOne()
        {
            const string database = "dorvaRelPluginsSqlServerErp_Optima";
            CreateDatabase(database + "_Konfiguracja", OptimaConfigSchema);
            var server = CreateDatabase(database, OptimaSchema);

            var account = new TestAccount();
            var plugin = new NotifyOptima();
            ConnectTo(plugin.NotifySettings, server);
            plugin.NotifySettings.DatabaseConnectivity.ConfigDatabase = database + "_Konfiguracja";
            plugin.NotifySettings.OperatorNazwa = "ADMIN@BIURO-1";
            plugin.NotifySettings.AssignStatusNameAfterImport = "Wyeksportowana";

            var wplata = Tr(101, 150.25m, "Zapłata za fakturę FV/12/2024", "12 1020 3040 0000 1111 2222 3333", "Hurtownia Nowak");
            var wyplata = Tr(102, -80m, "Opłata za abonament 05/2024");
            var messages = Export(plugin, account, wplata, wyplata);

            Assert.Equal(new[] { "Eksport zakończony.\r\nIlość zapisanych operacji: 2.\r\nW kolejce: 0." }, messages);
            // One bank report of the day on the account, numbered by its document definition (Optima puts in @numer from NumerNr), by the operator at the workstation.
            Assert.Equal(new[] { "1|3|20|1|RB/@numer/2024/PKO|20240506/127|2024-05-06|2024-05-06|4|7" },
                Rows(database, "SELECT [BRp_BRpID], [BRp_BRaID], [BRp_DDfID], [BRp_NumerNr], [BRp_NumerString], [BRp_NumerObcy], [BRp_DataDok], [BRp_DataZam], [BRp_OpeZalID], [BRp_StaZalId] FROM [CDN].[BnkRaporty]"));
            // Its entries: a KP receipt of the contractor its account names (against its supplier account), a KW payment
            // of the technical contractor; transfers, amounts without sign and a direction instead.
            Assert.Equal(new[]
            {
                "1|1|3|2|21|1|KP/@numer/05/2024/PKO|1|10|12 1020 3040 0000 1111 2222 3333|150.25|1|202-1-10|Zapłata za fakturę FV/12/2024",
                "1|2|3|2|22|1|KW/@numer/05/2024/PKO|1|1||80.00|-1||Opłata za abonament 05/2024"
            }, Rows(database, "SELECT [BZp_BRpID], [BZp_BRpLP], [BZp_BRaID], [BZp_Typ], [BZp_DDfID], [BZp_NumerNr], [BZp_NumerString], [BZp_PodmiotTyp], [BZp_PodmiotID], [BZp_RachunekNr], [BZp_Kwota], [BZp_Kierunek], [BZp_KontoPrzeciwstawne], [BZp_Opis] FROM [CDN].[BnkZapisy] ORDER BY [BZp_BZpID]"));
            Assert.Equal(new[] { 101, 102 }, account.Updated.ConvertAll(t => t.TransactionId).ToArray());
            Assert.Equal("Wyeksportowana", wplata.TransactionStatusName);
        }

        [Fact]
        public void Optima2013_ConvertsForintEntryByTheRateOverItsMultiplier()
        {
            const string database = "dorvaRelPluginsSqlServerErp_OptimaHUF";
            CreateDatabase(database + "_Konfiguracja", OptimaConfigSchema + @"
CREATE TABLE [CDN].[WalNazwy] ([WNa_WNaID] INT, [WNa_Symbol] NVARCHAR(3));
CREATE TABLE [CDN].[WalNotowania] ([WNo_TStamp] DATETIME, [WNo_WKuID] INT, [WNo_WNaID] INT, [WNo_KursL] DECIMAL(18,4), [WNo_KursM] INT);
INSERT INTO [CDN].[WalNazwy] VALUES (7, 'HUF');
INSERT INTO [CDN].[WalNotowania] VALUES ('2024-05-06', 2, 7, 1.0950, 100);
");
            var server = CreateDatabase(database, OptimaSchema + @"
INSERT INTO [CDN].[BnkRachunki] VALUES (4, 20, 'HUF', 'HUF', 2, '61 1090 1014 0000 0712 1981 2874', 'HUF', 0);
");
            var plugin = new NotifyOptima();
            ConnectTo(plugin.NotifySettings, server);
            plugin.NotifySettings.DatabaseConnectivity.ConfigDatabase = database + "_Konfiguracja";
            plugin.NotifySettings.OperatorNazwa = "ADMIN@BIURO-1";
            plugin.NotifySettings.WersjaBazy = "2013";
            plugin.NotifySettings.TypKursu = "NBP";

            InitLicensed(plugin, new CurrencyAccount("HUF"));
            Assert.Equal(new[] { "Eksport zakończony.\r\nIlość zapisanych operacji: 1.\r\nW kolejce: 0." },
                SendAndWait(plugin, "Eksport zakończony", Tr(103, 10000m, "Zapłata za fakturę FV/14/2024")));

            // 10 000 HUF at 1.0950 PLN per 100 HUF.
            Assert.Equal(new[] { "10000.00|109.50|1.0950|100" }, Rows(database, "SELECT [BZp_Kwota], [BZp_KwotaSys], [BZp_KursL], [BZp_KursM] FROM [CDN].[BnkZapisy]"));
        }

        #endregion
    }
}
