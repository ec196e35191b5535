using System;
using dorvaRel.Configuration;
using IAutoOrderBooking;
using Xunit;
using static dorvaRel.Tests.PluginTestKit;

namespace dorvaRel.Tests.PluginsSqlServerSales
{
    /// <summary>
    /// The plug-ins that work on a host program's SQL Server database (025, 046, 076, 036, 052), run through their own code
    /// against the SQL Server stand-in (DORVAREL_TEST_CONNECTION), each in a database of its own that holds just the host
    /// tables and rows the plug-in's SQL touches.
    /// </summary>
    public class PluginsSqlServerSalesTests
    {
        public PluginsSqlServerSalesTests()
        {
            // As the program's start does: the booking engine reads its templates from config\plugins beside the program.
            AppConfiguration.Instance.ApplicationStartupPath = AppDomain.CurrentDomain.BaseDirectory;
        }

        [Fact]
        public void Sello_BooksPaymentOnAuctionTransactionOfItsDatabase()
        {
            const string db = "dorvaRelPluginsSqlServerSales025";
            CreateDatabase(db, @"
EXEC sp_addextendedproperty @name = N'wer', @value = '1.44';
CREATE TABLE cs__Customer (cs_Id INT NOT NULL PRIMARY KEY, cs_Nick NVARCHAR(50), cs_Name NVARCHAR(100), cs_Company NVARCHAR(100));
CREATE TABLE cs_CustEmail (ce_CustomerId INT, ce_email NVARCHAR(100), ce_default BIT);
CREATE TABLE au__Auction (au_Id INT NOT NULL PRIMARY KEY, au_Number NVARCHAR(50));
CREATE TABLE pc__Package (pc_TransId INT, pc_Document NVARCHAR(50));
CREATE TABLE tr__Transaction (tr_Id INT NOT NULL PRIMARY KEY, tr_CustomerId INT, tr_AuctionId INT, tr_Payment MONEY, tr_PayOnDelivery BIT, tr_CreationDate DATETIME,
    tr_Source NVARCHAR(100), tr_Complete INT, tr_Paid BIT, tr_Grouped BIT, tr_Group BIT, tr_Remittance MONEY NULL, tr_RemittanceDate DATETIME NULL, tr_LastModified DATETIME NULL, tr_DeliveryCost MONEY);
CREATE TABLE tr_History (th_Id INT NOT NULL PRIMARY KEY, th_TransId INT, th_Time DATETIME, th_Entry NVARCHAR(500));
INSERT INTO cs__Customer VALUES (1, 'janek77', 'Jan Kowalski', ''), (2, 'ewa_n', 'Ewa Nowak', '');
INSERT INTO cs_CustEmail VALUES (1, 'jan@example.com', 1), (2, 'ewa@example.com', 1);
INSERT INTO au__Auction VALUES (10, '9876543210'), (11, '9876543211');
INSERT INTO tr__Transaction VALUES (101, 1, 10, 150.00, 0, GETDATE(), 'Lampa biurkowa', 0, 0, 0, 0, NULL, NULL, NULL, 15.00),
    (102, 2, 11, 80.00, 0, GETDATE(), 'Kubek', 0, 0, 0, 0, NULL, NULL, NULL, 10.00);
GO
CREATE PROCEDURE spIdentyfikator @nazwa VARCHAR(50), @liczba INT, @wynik INT OUTPUT AS
BEGIN
    SET @wynik = 500 + @liczba
END");
            var server = SqlServer(db);
            var plugin = new NotifySello();
            plugin.NotifySettings.Host = server.DataSource;
            plugin.NotifySettings.Database = db;
            plugin.NotifySettings.Login = server.UserID;
            plugin.NotifySettings.Password = server.Password;
            plugin.NotifySettings.BookByOrderNumber = true;
            plugin.NotifySettings.BookingSectionMappings.Add(new SectionMapping { BookTransactionInSection = true, SectionBeforeBooking = "0", SectionAfterBooking = "1" });
            plugin.Init(new TestAccount(), Smtp());
            var paid = Tr(1, 150m, "Jan Kowalski\r\nZapłata za aukcję 9876543210", day: DateTime.Today);
            paid.TransactionRefNumber = "P2405061";
            plugin.AddTransaction(paid);

            Assert.Empty(RunWorker(plugin));

            Assert.Equal(new[] { $"101|150.0000|{DateTime.Today:yyyy-MM-dd}|True|1", "102|NULL|NULL|False|0" },
                Rows(db, "SELECT tr_Id, tr_Remittance, tr_RemittanceDate, tr_Paid, tr_Complete FROM tr__Transaction ORDER BY tr_Id"));
            var history = Assert.Single(Rows(db, "SELECT th_Id, th_TransId, th_Entry FROM tr_History"));
            Assert.StartsWith("501|101|", history);
            Assert.EndsWith(": Zaksięgowano transakcję nr P2405061", history);
        }

        [Fact]
        public void SubiektGTOrders_FlagsTheCustomerOrderItsPaymentPays()
        {
            const string db = "dorvaRelPluginsSqlServerSales036";
            CreateDatabase(db, @"
CREATE TABLE pd_Uzytkownik (uz_Id INT NOT NULL PRIMARY KEY, uz_Imie NVARCHAR(50), uz_Nazwisko NVARCHAR(50));
CREATE TABLE fl_Grupy (flp_Id INT NOT NULL PRIMARY KEY, flp_Nazwa NVARCHAR(50));
CREATE TABLE fl__Flagi (flg_Id INT NOT NULL PRIMARY KEY, flg_Text NVARCHAR(50), flg_IdGrupy INT);
CREATE TABLE fl_Wartosc (flw_Id INT IDENTITY(1,1) PRIMARY KEY, flw_IdGrupyFlag INT, flw_IdFlagi INT, flw_IdObiektu INT, flw_TypObiektu INT, flw_Komentarz VARCHAR(1000), flw_IdUzytkownika INT);
CREATE TABLE sl_Kategoria (kat_Id INT NOT NULL PRIMARY KEY, kat_Nazwa NVARCHAR(50), kat_Typ INT);
CREATE TABLE kh__Kontrahent (kh_Id INT NOT NULL PRIMARY KEY, kh_Nazwisko NVARCHAR(50), kh_EMail NVARCHAR(100));
CREATE TABLE adr_Historia (adrh_Id INT NOT NULL PRIMARY KEY, adrh_NazwaPelna NVARCHAR(100), adrh_Symbol NVARCHAR(20));
CREATE TABLE dok__Dokument (dok_Id INT NOT NULL PRIMARY KEY, dok_Typ INT, dok_Podtyp INT, dok_NrPelny NVARCHAR(30), dok_NrPelnyOryg NVARCHAR(30), dok_DataWyst DATETIME,
    dok_PlatnikId INT, dok_PlatnikAdreshId INT, dok_WartBrutto MONEY, dok_KwDoZaplaty MONEY, dok_KwReszta MONEY, dok_Waluta CHAR(3), dok_KwGotowka MONEY, dok_KwKarta MONEY,
    dok_KwKredyt MONEY, dok_KwPrzelew MONEY, dok_WalutaKurs MONEY, dok_WalutaLiczbaJednostek INT, dok_Uwagi VARCHAR(500), dok_Tytul NVARCHAR(50), dok_Podtytul NVARCHAR(50),
    dok_Status INT, dok_KatId INT NULL);
INSERT INTO pd_Uzytkownik VALUES (3, 'Szef', 'Szef');
INSERT INTO fl_Grupy VALUES (7, 'Zamówienia od klientów');
INSERT INTO fl__Flagi VALUES (70, 'Nowe', 7), (71, 'Opłacone', 7);
INSERT INTO sl_Kategoria VALUES (5, 'Sprzedaż', 2), (6, 'Opłacone', 2);
INSERT INTO kh__Kontrahent VALUES (20, 'Kowalski', 'jan@example.com'), (21, 'Nowak', 'ewa@example.com');
INSERT INTO adr_Historia VALUES (200, 'Jan Kowalski', 'KOWALSKI'), (210, 'Ewa Nowak', 'NOWAK');
INSERT INTO dok__Dokument VALUES (1, 16, 0, 'ZK 15/2024', '', GETDATE(), 20, 200, 150.00, 0, 0, 'PLN', 0, 0, 0, 0, 1, 1, '', 'Zamówienie od klienta', '', 6, 5),
    (2, 16, 0, 'ZK 16/2024', '', GETDATE(), 21, 210, 80.00, 0, 0, 'PLN', 0, 0, 0, 0, 1, 1, '', 'Zamówienie od klienta', '', 6, 5);
GO
CREATE PROCEDURE spFlaguj @IdGrupyFlag INT, @TypObiektu INT, @IdObiektu INT, @IdFlagi INT, @Komentarz VARCHAR(1000), @IdUzytkownika INT AS
BEGIN
    DELETE FROM fl_Wartosc WHERE flw_IdGrupyFlag = @IdGrupyFlag AND flw_TypObiektu = @TypObiektu AND flw_IdObiektu = @IdObiektu
    INSERT INTO fl_Wartosc (flw_IdGrupyFlag, flw_IdFlagi, flw_IdObiektu, flw_TypObiektu, flw_Komentarz, flw_IdUzytkownika) VALUES (@IdGrupyFlag, @IdFlagi, @IdObiektu, @TypObiektu, @Komentarz, @IdUzytkownika)
    RETURN 0
END");
            var server = SqlServer(db);
            var plugin = new NotifySubiektGTOrders();
            ConnectTo(plugin.NotifySettings, server);
            plugin.NotifySettings.BookByOrderNumber = true;
            plugin.NotifySettings.PaidStatusName = "Opłacone";
            plugin.NotifySettings.BookedOrderStatusCommentTemplate = "Wpłata %TransactionRefNumber%";
            plugin.NotifySettings.BookedOrderExternalNoteTemplate = "";
            plugin.Init(new TestAccount(), Smtp());
            var paid = Tr(1, 150m, "Jan Kowalski\r\nZapłata za zamówienie ZK 15/2024", day: DateTime.Today);
            paid.TransactionRefNumber = "P2405062";
            plugin.AddTransaction(paid);

            Assert.Empty(RunWorker(plugin));

            Assert.Equal(new[] { "7|71|1|0|Wpłata P2405062|3" },
                Rows(db, "SELECT flw_IdGrupyFlag, flw_IdFlagi, flw_IdObiektu, flw_TypObiektu, flw_Komentarz, flw_IdUzytkownika FROM fl_Wartosc"));
            Assert.Equal(new[] { "1|6", "2|5" }, Rows(db, "SELECT dok_Id, dok_KatId FROM dok__Dokument ORDER BY dok_Id"));
        }

        /// <summary>The tables of the sales program's database that the orders plug-in reads and writes.</summary>
        const string SubiektNexoOrdersSchema = @"
CREATE TABLE [ModelDanychContainer].[Uzytkownicy] ([Id] UNIQUEIDENTIFIER NOT NULL, [Sygnatura] NVARCHAR(20), [Login] NVARCHAR(50), [LoginWindows] NVARCHAR(50), [Nazwa] NVARCHAR(100), [Osoba_Id] INT NULL);
CREATE TABLE [ModelDanychContainer].[FlagiWlasne] ([Id] INT NOT NULL PRIMARY KEY, [Nazwa] NVARCHAR(50), [Domena] INT);
CREATE TABLE [ModelDanychContainer].[FlagHeaders] ([Id] INT IDENTITY(1,1) PRIMARY KEY, [Added] DATETIME, [AddedBy] UNIQUEIDENTIFIER, [AddedByName] NVARCHAR(100), [Description] NVARCHAR(512));
CREATE TABLE [ModelDanychContainer].[Podmioty] ([Id] INT NOT NULL PRIMARY KEY, [NazwaSkrocona] NVARCHAR(100), [Sygnatura_PelnaSygnatura] NVARCHAR(50));
CREATE TABLE [ModelDanychContainer].[RodzajeKontaktu] ([Id] INT NOT NULL PRIMARY KEY, [Nazwa] NVARCHAR(50));
CREATE TABLE [ModelDanychContainer].[Kontakty] ([Id] INT NOT NULL PRIMARY KEY, [Podmiot_Id] INT, [Podstawowy] BIT, [Rodzaj_Id] INT, [Wartosc] NVARCHAR(100));
CREATE TABLE [ModelDanychContainer].[StatusyDokumentow] ([Id] INT NOT NULL PRIMARY KEY, [TypyDokumentow] INT, [Nazwa] NVARCHAR(50));
CREATE TABLE [ModelDanychContainer].[Dokumenty] ([Id] INT NOT NULL PRIMARY KEY, [__MdmDiscriminator__] NVARCHAR(50), [KategoriaDokumentuId] INT, [Symbol] NVARCHAR(10),
    [NumerWewnetrzny_PelnaSygnatura] NVARCHAR(50), [NumerZewnetrzny] NVARCHAR(50), [DataWprowadzenia] DATETIME, [PodmiotId] INT, [PodmiotWybranyId] INT, [AdresKontrahentaId] INT,
    [Wartosc_BruttoPrzedRabatem] DECIMAL(18,2), [Wartosc_BruttoPoRabacie] DECIMAL(18,2), [KwotaDoZaplaty] DECIMAL(18,2), [Tytul] NVARCHAR(100), [Podtytul] NVARCHAR(100),
    [Uwagi] NVARCHAR(4000), [StatusDokumentuId] INT, [Dokument_FlagaWlasna_Id] INT NULL, [Dokument_FlagHeader_Id] INT NULL);";

        [Fact]
        public void SubiektNexoOrders_FlagsTheCustomerOrderItsPaymentPays()
        {
            const string db = "dorvaRelPluginsSqlServerSales052";
            CreateDatabase(db, SubiektNexoOrdersSchema + @"
INSERT INTO [ModelDanychContainer].[Uzytkownicy] VALUES ('0f1d5a64-2f55-4d1c-9e8b-000000000003', 'SZEF', 'szef', '', 'Szef firmy', NULL);
INSERT INTO [ModelDanychContainer].[FlagiWlasne] VALUES (40, 'Opłacone', 62), (41, 'Opłacone', 61);
INSERT INTO [ModelDanychContainer].[Podmioty] VALUES (20, 'Jan Kowalski', 'KOWALSKI'), (21, 'Ewa Nowak', 'NOWAK');
INSERT INTO [ModelDanychContainer].[RodzajeKontaktu] VALUES (1, 'e-mail');
INSERT INTO [ModelDanychContainer].[Kontakty] VALUES (1, 20, 1, 1, 'jan@example.com');
INSERT INTO [ModelDanychContainer].[StatusyDokumentow] VALUES (3, 1, 'Bez rezerwacji'), (4, 1, 'Zrealizowane');
INSERT INTO [ModelDanychContainer].[Dokumenty] VALUES (1, 'DokumentZK', 1, 'ZK', 'ZK 15/2024', '', GETDATE(), 20, 20, 1, 150.00, 150.00, 150.00, 'Zamówienie od klienta', '', '', 3, NULL, NULL),
    (2, 'DokumentZK', 1, 'ZK', 'ZK 16/2024', '', GETDATE(), 21, 21, 1, 80.00, 80.00, 80.00, 'Zamówienie od klienta', '', '', 3, NULL, NULL);");
            var server = SqlServer(db);
            var plugin = new NotifySubiektNexoOrders();
            ConnectTo(plugin.NotifySettings, server);
            plugin.NotifySettings.BookByOrderNumber = true;
            plugin.NotifySettings.BookedOrderStatusCommentTemplate = "Wpłata %TransactionRefNumber%";
            plugin.NotifySettings.BookedOrderExternalNoteTemplate = "";
            plugin.Init(new TestAccount(), Smtp());
            var paid = Tr(1, 150m, "Jan Kowalski\r\nZapłata za zamówienie ZK 15/2024", day: DateTime.Today);
            paid.TransactionRefNumber = "P2405063";
            plugin.AddTransaction(paid);

            Assert.Empty(RunWorker(plugin));

            Assert.Equal(new[] { "1|0f1d5a64-2f55-4d1c-9e8b-000000000003|Szef firmy|Wpłata P2405063" },
                Rows(db, "SELECT [Id], [AddedBy], [AddedByName], [Description] FROM [ModelDanychContainer].[FlagHeaders]"));
            Assert.Equal(new[] { "1|40|1", "2|NULL|NULL" },
                Rows(db, "SELECT [Id], [Dokument_FlagaWlasna_Id], [Dokument_FlagHeader_Id] FROM [ModelDanychContainer].[Dokumenty] ORDER BY [Id]"));
        }

        [Fact]
        public void SubiektNexoOrders_WritesPaidNoteIntoOrderWithoutRemarks()
        {
            const string db = "dorvaRelPluginsSqlServerSales052b";
            CreateDatabase(db, SubiektNexoOrdersSchema + @"
INSERT INTO [ModelDanychContainer].[Uzytkownicy] VALUES ('0f1d5a64-2f55-4d1c-9e8b-000000000003', 'SZEF', 'szef', '', 'Szef firmy', NULL);
INSERT INTO [ModelDanychContainer].[Podmioty] VALUES (20, 'Jan Kowalski', 'KOWALSKI');
INSERT INTO [ModelDanychContainer].[StatusyDokumentow] VALUES (3, 1, 'Bez rezerwacji');
INSERT INTO [ModelDanychContainer].[Dokumenty] VALUES (1, 'DokumentZK', 1, 'ZK', 'ZK 15/2024', '', GETDATE(), 20, 20, 1, 150.00, 150.00, 150.00, 'Zamówienie od klienta', '', NULL, 3, NULL, NULL);");
            var server = SqlServer(db);
            var plugin = new NotifySubiektNexoOrders();
            ConnectTo(plugin.NotifySettings, server);
            plugin.NotifySettings.BookByOrderNumber = true;
            plugin.NotifySettings.BookedOrderExternalNoteTemplate = "";
            plugin.Init(new TestAccount(), Smtp());
            var paid = Tr(1, 150m, "Jan Kowalski\r\nZapłata za zamówienie ZK 15/2024", day: DateTime.Today);
            plugin.AddTransaction(paid);

            Assert.Empty(RunWorker(plugin));

            // No "Opłacone" flag in the database: the order with no remarks gets the flag's name as its remarks.
            Assert.Equal(new[] { "1|Opłacone" }, Rows(db, "SELECT [Id], [Uwagi] FROM [ModelDanychContainer].[Dokumenty]"));
        }

        [Fact]
        public void SubiektGT_WritesBankOperationOntoDailyStatementInItsTables()
        {
            const string db = "dorvaRelPluginsSqlServerSales076";
            CreateDatabase(db, @"
EXEC sp_addextendedproperty @name = N'wer', @value = '1.74';
CREATE TABLE ins_ident (ido_nazwa VARCHAR(50) NOT NULL PRIMARY KEY, ido_wartosc INT);
CREATE TABLE pd_Uzytkownik (uz_Id INT NOT NULL PRIMARY KEY, uz_Imie NVARCHAR(50), uz_Nazwisko NVARCHAR(50));
CREATE TABLE rb__RachBankowy (rb_Id INT NOT NULL PRIMARY KEY, rb_IdObiektu INT, rb_TypObiektu INT, rb_Numer VARCHAR(50), rb_Nazwa VARCHAR(50), rb_IdWaluty CHAR(3), rb_Status CHAR(1), rb_IdPowiazanyRachunekVAT INT NULL);
CREATE TABLE rb_RachBankowyHistoria (rbh_Id INT NOT NULL PRIMARY KEY, rbh_IdRachunku INT);
CREATE TABLE dks_Kasa (ks_Id INT NOT NULL PRIMARY KEY, ks_Symbol VARCHAR(20), ks_Waluta CHAR(3) NULL, ks_Wielowalutowa BIT);
CREATE TABLE adr__Ewid (adr_Id INT NOT NULL PRIMARY KEY, adr_TypAdresu INT, adr_IdObiektu INT);
CREATE TABLE adr_Historia (adrh_Id INT NOT NULL PRIMARY KEY, adrh_IdAdresu INT);
CREATE TABLE sl_Kategoria (kat_Id INT NOT NULL PRIMARY KEY, kat_Nazwa NVARCHAR(50), kat_Typ INT);
CREATE TABLE nz_WyciagBankowy (wb_Id INT NOT NULL PRIMARY KEY, wb_IdRachunku INT, wb_Program INT, wb_IdUtworzyl INT, wb_Nr VARCHAR(30), wb_Zatwierdzony BIT, wb_StatusKsiegowy INT,
    wb_Data DATETIME, wb_OkresOd DATETIME, wb_OkresDo DATETIME, wb_IdKategorii INT NULL, wb_Uwagi VARCHAR(500), wb_SaldoPoczatkowe MONEY, wb_SaldoKoncowe MONEY);
CREATE TABLE nz_WyciagBankowyOperacjaBankowa (wbo_Id INT NOT NULL PRIMARY KEY, wbo_IdWB INT, wbo_IdOB INT, wbo_Tytulem VARCHAR(144));
CREATE TABLE nz__Finanse (nzf_Id INT NOT NULL PRIMARY KEY, nzf_Data DATETIME, nzf_Typ INT, nzf_WartoscPierwotna MONEY, nzf_WartoscPierwotnaWaluta MONEY, nzf_Wartosc MONEY, nzf_WartoscWaluta MONEY,
    nzf_Splata MONEY, nzf_SplataWaluta MONEY, nzf_IdWaluty CHAR(3), nzf_Kurs MONEY, nzf_RodzajKursu INT, nzf_Tytulem VARCHAR(144), nzf_StopaOdsetek MONEY, nzf_IdAdresu INT NULL,
    nzf_IdHistoriiAdresu INT NULL, nzf_IdObiektu INT NULL, nzf_TypObiektu INT, nzf_Status INT, nzf_IdKategorii INT NULL, nzf_IdWystawil INT, nzf_Wystawil VARCHAR(50), nzf_Przeniesiony BIT,
    nzf_Nota BIT, nzf_Zrodlo INT, nzf_Program INT, nzf_Powiazanie INT, nzf_Korekta BIT, nzf_IdKasy INT NULL, nzf_Numer INT NULL, nzf_NumerPelny VARCHAR(30) NULL, nzf_Import INT,
    nzf_Opis VARCHAR(255), nzf_GenerujTytulem BIT, nzf_Zaliczka BIT, nzf_DlaNieznany BIT, nzf_IdRachunku INT NULL, nzf_IdRachunkuHist INT NULL, nzf_NumerWyciagu VARCHAR(30) NULL,
    nzf_WyslanaHB BIT, nzf_Wydrukowana BIT, nzf_ObslugaRachunku BIT, nzf_Gotowkowa BIT, nzf_IdRachObiekt INT NULL, nzf_IdRachObiektHist INT NULL, nzf_TypPrzelewu CHAR(1), nzf_Transfer BIT,
    nzf_DataKursu DATETIME NULL, nzf_IdBanku INT NULL, nzf_LiczbaJednostek INT, nzf_MetodaKasowa BIT, nzf_IdTransakcjiVat INT, nzf_IzbaCelna BIT NULL, nzf_PodtypPP INT, nzf_VATPierwotnyWaluta MONEY,
    nzf_VATPierwotny MONEY, nzf_VATPozostaloWaluta MONEY, nzf_VATPozostalo MONEY, nzf_KwotaRachunkuVAT MONEY, nzf_NrFaktury VARCHAR(35) NULL);
INSERT INTO ins_ident VALUES ('nz__Finanse', 100), ('nz_WyciagBankowy', 10), ('nz_WyciagBankowyOperacjaBankowa', 1000);
INSERT INTO pd_Uzytkownik VALUES (1, 'Szef', 'Szef');
INSERT INTO rb__RachBankowy VALUES (5, 1, 0, '61 1090 1014 0000 0712 1981 2874', 'Firmowe', 'PLN', 'A', NULL);
INSERT INTO rb_RachBankowyHistoria VALUES (50, 5), (51, 5);
GO
CREATE PROCEDURE spIdentyfikator @nazwa VARCHAR(50), @liczba INT, @wynik INT OUTPUT AS
BEGIN
    UPDATE ins_ident SET ido_wartosc = ido_wartosc + @liczba WHERE ido_nazwa = @nazwa
    SELECT @wynik = ido_wartosc FROM ins_ident WHERE ido_nazwa = @nazwa
END");
            var server = SqlServer(db);
            var account = new TestAccount();
            var plugin = new NotifySubiektGT();
            ConnectTo(plugin.NotifySettings, server);
            plugin.NotifySettings.AssignStatusNameAfterImport = "Wyeksportowana";
            InitLicensed(plugin, account);
            var wplata = Tr(61, 150.25m, "Zapłata za fakturę FV/1/2024", day: DateTime.Today);
            wplata.TransactionBookingDate = new DateTime(2024, 5, 6);
            wplata.TransactionBalance = 1150.25m;
            plugin.AddTransaction(wplata);

            Assert.Empty(RunWorker(plugin));

            Assert.Equal(new[] { "11|5|2024-05-06|1000.0000|1150.2500" },
                Rows(db, "SELECT wb_Id, wb_IdRachunku, wb_Data, wb_SaldoPoczatkowe, wb_SaldoKoncowe FROM nz_WyciagBankowy"));
            Assert.Equal(new[] { "101|2024-05-06|150.2500|Zapłata za fakturę FV/1/2024|5|51|True" },
                Rows(db, "SELECT nzf_Id, nzf_Data, nzf_Wartosc, nzf_Tytulem, nzf_IdRachunku, nzf_IdRachunkuHist, nzf_DlaNieznany FROM nz__Finanse"));
            Assert.Equal(new[] { "1001|11|101" }, Rows(db, "SELECT wbo_Id, wbo_IdWB, wbo_IdOB FROM nz_WyciagBankowyOperacjaBankowa"));
            Assert.Equal(new[] { wplata }, account.Updated);
            Assert.Equal("Wyeksportowana", wplata.TransactionStatusName);
        }

        /// <summary>The payment table of the shipping-order host, as both of its tests create it.</summary>
        const string PlatnosciDokumentowTable = @"
CREATE TABLE [ModelDanychContainer].[PlatnosciDokumentow] ([Id] INT IDENTITY(1,1) PRIMARY KEY, [NotaKsiegowaId] INT NULL, [ZamowienieWysylkoweId] INT, [KwotaDokumentu] DECIMAL(18,2),
    [KwotaPlatnosci] DECIMAL(18,2), [RodzajPlatnosci] INT, [Termin] DATETIME NULL, [TerminDni] INT NULL, [RodzajZaplaty] INT NULL, [Data] DATETIME, [Czas] TIME, [DokumentId] INT NULL,
    [NadplataDokumentu] DECIMAL(18,2), [NadplataPlatnosci] DECIMAL(18,2), [LP] INT NULL, [OdbiorSprzedazyId] INT NULL, [Procent] DECIMAL(18,2), [IdentyfikatorPlatnosci] NVARCHAR(100),
    [IdentyfikatorStatusuPlatnosci] NVARCHAR(100), [Przepisana] BIT, [DanePlatnosciZSerwisu_Id] INT NULL, [PozycjaHarmonogramuRozrachunku_Id] INT NULL, [FormaPlatnosci_Id] INT,
    [CentrumGromadzeniaFinansow_Id] INT NULL, [PodmiotCesjiPracownika_Id] INT NULL);";

        [Fact]
        public void SelloNX_BooksOnTheShippingOrderTheAmountTheBookingGivesIt()
        {
            const string db = "dorvaRelPluginsSqlServerSales046Amount";
            CreateDatabase(db, @"
CREATE TABLE [ModelDanychContainer].[NaglowkiEncji] ([Id] INT IDENTITY(1,1) PRIMARY KEY, [Zmieniono] DATETIMEOFFSET NULL, [ZmienionoOperatorId] UNIQUEIDENTIFIER NULL, [ZmienionoOperatorNazwa] NVARCHAR(100) NULL);
CREATE TABLE [ModelDanychContainer].[ZamowieniaWysylkowe] ([Id] INT NOT NULL PRIMARY KEY, [Status_Id] INT, [PozostaloDoZaplaty] DECIMAL(18,2), [Naglowek_Id] INT);
CREATE TABLE [ModelDanychContainer].[FormyPlatnosci] ([Id] INT NOT NULL PRIMARY KEY, [Nazwa] NVARCHAR(50), [Aktywna] BIT);
" + PlatnosciDokumentowTable + @"
INSERT INTO [ModelDanychContainer].[NaglowkiEncji] ([Zmieniono]) VALUES (NULL);
INSERT INTO [ModelDanychContainer].[ZamowieniaWysylkowe] VALUES (1, 1, 150.00, 1);
INSERT INTO [ModelDanychContainer].[FormyPlatnosci] VALUES (2, 'Przelew bankowy', 1);");
            var plugin = new NotifySelloNX();
            var engine = new SelloNXAutoOrderBooking(plugin);
            engine.BookingRules = plugin.NotifySettings;
            engine.SetConnectivityData(SqlServer(db).ConnectionString, 30, "Szef firmy", null, new Guid("0f1d5a64-2f55-4d1c-9e8b-000000000003"));

            // One transfer of 200 of which 150 pays this order.
            Assert.True(engine.UpdateReceivedPaymentData(new Order { Id = "1", OrderStatus = "1", OrderValue = 150m }, Tr(1, 200m, "Jan Kowalski\r\nZapłata za zamówienia ZW 15/2024 i ZW 16/2024", day: DateTime.Today), 150m));

            Assert.Equal(new[] { "1|0.00" }, Rows(db, "SELECT [Id], [PozostaloDoZaplaty] FROM [ModelDanychContainer].[ZamowieniaWysylkowe]"));
            Assert.Equal(new[] { "150.00|150.00|100.00" }, Rows(db, "SELECT [KwotaDokumentu], [KwotaPlatnosci], [Procent] FROM [ModelDanychContainer].[PlatnosciDokumentow]"));
        }

        [Fact]
        public void SelloNX_BooksPaymentOnShippingOrderOfItsDatabase()
        {
            const string db = "dorvaRelPluginsSqlServerSales046";
            CreateDatabase(db, @"
CREATE TABLE [DatabaseManagement].[InstallationStatus] ([ArtifactIdentity] NVARCHAR(200), [UpdateTag] NVARCHAR(50));
CREATE TABLE [ModelDanychContainer].[Uzytkownicy] ([Id] UNIQUEIDENTIFIER NOT NULL, [Nazwa] NVARCHAR(100));
CREATE TABLE [ModelDanychContainer].[Waluty] ([Id] UNIQUEIDENTIFIER NOT NULL, [Symbol] NVARCHAR(3));
CREATE TABLE [ModelDanychContainer].[SposobyDostawyPaczek] ([Id] INT NOT NULL PRIMARY KEY, [Pobranie] BIT);
CREATE TABLE [ModelDanychContainer].[PaczkiWysylkowe] ([Id] INT NOT NULL PRIMARY KEY, [Zamowienie_Id] INT, [NrNadania] NVARCHAR(50));
CREATE TABLE [ModelDanychContainer].[NaglowkiEncji] ([Id] INT IDENTITY(1,1) PRIMARY KEY, [Zmieniono] DATETIMEOFFSET NULL, [ZmienionoOperatorId] UNIQUEIDENTIFIER NULL, [ZmienionoOperatorNazwa] NVARCHAR(100) NULL);
CREATE TABLE [ModelDanychContainer].[ZamowieniaWysylkowe] ([Id] INT NOT NULL PRIMARY KEY, [Tytul] NVARCHAR(200), [Email] NVARCHAR(100), [DataZakupu] DATETIME, [ImieOdbiorcy] NVARCHAR(50),
    [NazwiskoOdbiorcy] NVARCHAR(50), [FirmaOdbiorcy] NVARCHAR(100), [NazwaUzytkownikaWSerwisie] NVARCHAR(50), [Sygnatura_PelnaSygnatura] NVARCHAR(50), [Wartosc] DECIMAL(18,2),
    [WartoscTransportu] DECIMAL(18,2), [SposobDostawy_Id] INT NULL, [Pobranie] BIT, [Status_Id] INT, [PozostaloDoZaplaty] DECIMAL(18,2), [Waluta_Id] UNIQUEIDENTIFIER, [Naglowek_Id] INT);
CREATE TABLE [ModelDanychContainer].[FormyPlatnosci] ([Id] INT NOT NULL PRIMARY KEY, [Nazwa] NVARCHAR(50), [Aktywna] BIT);
" + PlatnosciDokumentowTable + @"
INSERT INTO [DatabaseManagement].[InstallationStatus] VALUES ('InsERT.Moria.DaneDomyslne', '62.0.1');
INSERT INTO [ModelDanychContainer].[Uzytkownicy] VALUES ('0f1d5a64-2f55-4d1c-9e8b-000000000003', 'Szef firmy');
INSERT INTO [ModelDanychContainer].[Waluty] VALUES ('0f1d5a64-2f55-4d1c-9e8b-000000000002', 'PLN');
INSERT INTO [ModelDanychContainer].[SposobyDostawyPaczek] VALUES (1, 0);
INSERT INTO [ModelDanychContainer].[PaczkiWysylkowe] VALUES (1, 1, '6090 1234'), (2, 1, '6090 1235');
INSERT INTO [ModelDanychContainer].[NaglowkiEncji] ([Zmieniono]) VALUES (NULL), (NULL);
INSERT INTO [ModelDanychContainer].[ZamowieniaWysylkowe] VALUES
    (1, 'Lampa biurkowa', 'jan@example.com', GETDATE(), 'Jan', 'Kowalski', '', 'janek77', 'ZW 15/2024', 140.00, 10.00, 1, 0, 1, 150.00, '0f1d5a64-2f55-4d1c-9e8b-000000000002', 1),
    (2, 'Kubek', 'ewa@example.com', GETDATE(), 'Ewa', 'Nowak', '', 'ewa_n', 'ZW 16/2024', 80.00, 0.00, NULL, 0, 1, 80.00, '0f1d5a64-2f55-4d1c-9e8b-000000000002', 2);
INSERT INTO [ModelDanychContainer].[FormyPlatnosci] VALUES (1, 'Gotówka', 1), (2, 'Przelew bankowy', 1);");
            var server = SqlServer(db);
            var plugin = new NotifySelloNX();
            ConnectTo(plugin.NotifySettings, server);
            plugin.NotifySettings.UzytkownikNazwa = "Szef firmy";
            plugin.NotifySettings.BookByOrderNumber = true;
            plugin.NotifySettings.BookedOrderExternalNoteTemplate = "";
            plugin.NotifySettings.BookingSectionMappings.Add(new SectionMapping { BookTransactionInSection = true, SectionBeforeBooking = "1", SectionAfterBooking = "2" });
            plugin.Init(new TestAccount(), Smtp());
            plugin.AddTransaction(Tr(1, 150m, "Jan Kowalski\r\nZapłata za zamówienie ZW 15/2024", day: DateTime.Today));

            Assert.Empty(RunWorker(plugin));

            Assert.Equal(new[] { "1|2|0.00", "2|1|80.00" },
                Rows(db, "SELECT [Id], [Status_Id], [PozostaloDoZaplaty] FROM [ModelDanychContainer].[ZamowieniaWysylkowe] ORDER BY [Id]"));
            Assert.Equal(new[] { $"1|150.00|150.00|2|{DateTime.Today:yyyy-MM-dd}|100.00|2" },
                Rows(db, "SELECT [ZamowienieWysylkoweId], [KwotaDokumentu], [KwotaPlatnosci], [RodzajPlatnosci], [Data], [Procent], [FormaPlatnosci_Id] FROM [ModelDanychContainer].[PlatnosciDokumentow]"));
            Assert.Equal(new[] { "1|Szef firmy", "2|NULL" }, Rows(db, "SELECT [Id], [ZmienionoOperatorNazwa] FROM [ModelDanychContainer].[NaglowkiEncji] ORDER BY [Id]"));
        }
    }
}
