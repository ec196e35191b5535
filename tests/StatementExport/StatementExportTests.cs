using System;
using System.Data.SqlClient;
using ITransaction;
using Xunit;
using static dorvaRel.Tests.PluginTestKit;

namespace dorvaRel.Tests.StatementExport
{
    /// <summary>
    /// The statement-export plug-in 063 (NotifySubiektNexo) writes a bank statement into its tables through the
    /// SQL Server stand-in (DORVAREL_TEST_CONNECTION, the server .ci/run starts), in a database of its own that holds
    /// just the tables and columns the plug-in's statement path uses.
    /// </summary>
    public class StatementExportTests
    {
        const string Database = "dorvaRelStatementExportNexo";

        static readonly Guid Instancja = new Guid("0f1d5a64-2f55-4d1c-9e8b-000000000001");
        static readonly Guid Pln = new Guid("0f1d5a64-2f55-4d1c-9e8b-000000000002");
        static readonly Guid Szef = new Guid("0f1d5a64-2f55-4d1c-9e8b-000000000003");

        /// <summary>The plug-in's tables (schema names as the plug-in writes them) with the rows it looks up.</summary>
        const string Schema = @"
CREATE TABLE [ModelDanychContainer].[InstancjeBazDanych] ([Id] UNIQUEIDENTIFIER NOT NULL, [Nazwa] NVARCHAR(100));
CREATE TABLE [DatabaseManagement].[InstallationStatus] ([ArtifactIdentity] NVARCHAR(200), [UpdateTag] NVARCHAR(50));
CREATE TABLE [ModelDanychContainer].[Podmioty] ([Id] INT NOT NULL, [Podtyp] INT);
CREATE TABLE [ModelDanychContainer].[Waluty] ([Id] UNIQUEIDENTIFIER NOT NULL, [Symbol] NVARCHAR(3));
CREATE TABLE [ModelDanychContainer].[CentraGromadzeniaFinansow_RachunekBankowy] ([Id] INT NOT NULL, [NumerBezSeparatorow] NVARCHAR(64), [Wlasciciel_Id] INT, [Waluta_Id] UNIQUEIDENTIFIER, [Aktywny] BIT);
CREATE TABLE [ModelDanychContainer].[Uzytkownicy] ([Id] UNIQUEIDENTIFIER NOT NULL, [Nazwa] NVARCHAR(100));
CREATE TABLE [ModelDanychContainer].[TypyDokumentowDoKsiegowania] ([Id] UNIQUEIDENTIFIER NOT NULL, [Konfiguracja_Id] INT NULL, [RodzajDokumentuDoKsiegowania] INT, [RodzajRozliczeniaWlascicielskiego_Id] INT NULL);
CREATE TABLE [ModelDanychContainer].[NaglowkiEncji] ([Id] INT IDENTITY(1,1) PRIMARY KEY,
    [Usunieto] DATETIMEOFFSET NULL, [UsunietoOperatorId] UNIQUEIDENTIFIER NULL, [UsunietoOperatorNazwa] NVARCHAR(100) NULL, [UsunietoSupervisorId] UNIQUEIDENTIFIER NULL, [UsunietoSupervisorNazwa] NVARCHAR(100) NULL,
    [Utworzono] DATETIMEOFFSET NULL, [UtworzonoOperatorId] UNIQUEIDENTIFIER NULL, [UtworzonoOperatorNazwa] NVARCHAR(100) NULL, [UtworzonoSupervisorId] UNIQUEIDENTIFIER NULL, [UtworzonoSupervisorNazwa] NVARCHAR(100) NULL,
    [WlascicielId] UNIQUEIDENTIFIER NULL, [WlascicielNazwa] NVARCHAR(100) NULL,
    [Zmieniono] DATETIMEOFFSET NULL, [ZmienionoOperatorId] UNIQUEIDENTIFIER NULL, [ZmienionoOperatorNazwa] NVARCHAR(100) NULL, [ZmienionoSupervisorId] UNIQUEIDENTIFIER NULL, [ZmienionoSupervisorNazwa] NVARCHAR(100) NULL);
CREATE TABLE [ModelDanychContainer].[DokumentyDoKsiegowania] ([Nr] INT IDENTITY(1,1) PRIMARY KEY, [Id] UNIQUEIDENTIFIER, [Data] DATETIME, [Wartosc] DECIMAL(18,2),
    [StatusWysylki] INT, [StatusKsiegowy] INT, [NumerDokumentu] NVARCHAR(100), [Wersja] INT, [StatusWysylkiStatusuKsiegowego] INT, [WyslanoDoBiuraRachunkowego] BIT,
    [UsunietoDokumentZrodlowy] BIT, [WersjaDlaKtorejStatusKsiegowy] INT, [WersjaOpisuKsiegowego] INT, [Nieaktualny] BIT, [ZdalneZrodloOffline] BIT NULL, [TrybObslugiKsiegowej] INT,
    [DataUtworzenia] DATETIMEOFFSET, [DataAktualizacjiTresci] DATETIMEOFFSET, [ImportNiezgodnyZeZrodlem] BIT, [Niedostepny] BIT, [TypWynikowegoDokumentuKsiegowego] INT,
    [IdentyfikatorZewnetrzny] NVARCHAR(100) NULL, [OczekujaceAkcjeNaprawcze] INT, [NumerDokumentuSortowalny] NVARCHAR(100), [ProgramZrodlowy] INT, [TypDokumentuDoKsiegowania_Id] UNIQUEIDENTIFIER,
    [StanowiskoKasoweId] INT NULL, [RachunekBankowyId] INT NULL, [MagazynId] INT NULL, [DowodWewnetrzny_Id] INT NULL, [OdbiorSprzedazy_Id] INT NULL,
    [KorektaKUPNiezaplaconegoDokumentu_Id] INT NULL, [PonowneNaliczenieKUPNiezaplaconegoDokumentu_Id] INT NULL, [KorektaVATNiezaplaconegoDokumentu_Id] INT NULL,
    [PonowneNaliczenieVATNiezaplaconegoDokumentu_Id] INT NULL, [PozycjaRozliczenia_Id] INT NULL, [Kompensata_Id] INT NULL, [Waluta_Id] UNIQUEIDENTIFIER,
    [AdresHistoria_Id] INT NULL, [PodmiotHistoria_Id] INT NULL, [ZdalneZrodlo_Id] INT NULL, [Obslugujacy_Id] INT, [RaportKasowy_Id] INT NULL,
    [DokumentDoKsiegowaniaGlowny_Nr] INT NULL, [DokumentDoKsiegowaniaPowiazanePrzyjecie_Nr] INT NULL, [SchematImportu_Id] INT NULL, [ZapisWEP_Id] INT NULL, [ZapisWZPiK_Id] INT NULL,
    [NaliczenieKosztuEksploatacjiPojazdu_Id] INT NULL, [Naglowek_Id] INT, [FlagaWlasna_Id] INT NULL, [FlagHeader_Id] INT NULL,
    [Tytulem] NVARCHAR(4000) NULL, [TytulemZRozrachunku] NVARCHAR(4000) NULL, [BrakTresciDokumentu] BIT);
CREATE TABLE [ModelDanychContainer].[UzyciaWDokumencieDoKsiegowania] ([Id] INT IDENTITY(1,1) PRIMARY KEY, [IdWInstancjiInt32] INT NULL, [IdWInstancjiGuid] UNIQUEIDENTIFIER NULL,
    [StanowiskoKasowe_Id] INT NULL, [FormaPlatnosci_Id] INT NULL, [AdresHistoria_Id] INT NULL, [PodmiotHistoria_Id] INT NULL, [Waluta_Id] UNIQUEIDENTIFIER NULL, [Magazyn_Id] INT NULL,
    [Instancja_Id] UNIQUEIDENTIFIER NULL, [StawkaVat_Id] INT NULL, [Kasa_Id] INT NULL, [RodzajOperacjiKasowej_Id] INT NULL, [MiejsceSprzedazy_Id] INT NULL, [RachunekBankowy_Id] INT NULL,
    [KategoriaDokumentu_Id] INT NULL, [FunduszPromocji_Id] INT NULL, [JednostkaOrganizacyjna_Id] INT NULL, [PodtypRozrachunku_Id] UNIQUEIDENTIFIER NULL, [RodzajOperacjiBankowej_Id] INT NULL,
    [GrupaAsortymentu_Id] INT NULL);
CREATE TABLE [ModelDanychContainer].[DokumentDoKsiegowaniaUzycieWDokumencieDoKsiegowania] ([DokumentyDoKsiegowania_Nr] INT, [UzyciaKartotek_Id] INT);
CREATE TABLE [ModelDanychContainer].[DokumentyDoKsiegowaniaXML] ([Id] INT, [XML] NVARCHAR(MAX), [XMLSkompresowany] VARBINARY(MAX) NULL, [StatusKompresji] INT);
CREATE TABLE [ModelDanychContainer].[Wyciagi] ([Id] INT IDENTITY(1,1) PRIMARY KEY, [Numer] NVARCHAR(50), [SaldoPoczatkowe] DECIMAL(18,2) NULL, [SaldoKoncowe] DECIMAL(18,2) NULL,
    [Data] DATETIME, [Status] INT, [SumaUznan] DECIMAL(18,2), [SumaObciazen] DECIMAL(18,2), [ProgramZrodlowy] INT, [Okres_DataPoczatkowa] DATETIME, [Okres_DataKoncowa] DATETIME,
    [Rachunek_Id] INT, [DokumentDoKsiegowania_Nr] INT, [OpisKsiegowy_Id] INT NULL, [Naglowek_Id] INT, [FlagaWlasna_Id] INT NULL, [FlagHeader_Id] INT NULL);
CREATE TABLE [ModelDanychContainer].[PrzeplywyFinansowe] ([Id] INT IDENTITY(1,1) PRIMARY KEY, [Data] DATETIME, [Kwota] DECIMAL(18,2), [Wplyw] BIT, [TypCGFTransferu] INT NULL,
    [ProgramZrodlowy] INT, [Tytul] NVARCHAR(512), [PozycjaZdarzeniaSesjiKasowejDlaKtorejTransfer_Id] INT NULL, [CentrumGromadzeniaFinansow_Id] INT, [Waluta_Id] UNIQUEIDENTIFIER,
    [Naglowek_Id] INT, [FlagaWlasna_Id] INT NULL, [FlagHeader_Id] INT NULL);
CREATE TABLE [ModelDanychContainer].[PrzeplywyFinansowe_OperacjaBankowa] ([Id] INT NOT NULL, [DataEfektywna] DATETIME, [Status] INT, [TrescZaimportowana] NVARCHAR(512), [TNR] NVARCHAR(50),
    [NumerRachunkuKontrahenta] NVARCHAR(64), [RodzajOperacji_Id] INT, [Dyspozycja_Id] INT NULL, [RachunekKontrahenta_Id] INT NULL, [Kontrahent_Id] INT NULL, [Rachunek_Id] INT,
    [FormaPlatnosci_Id] INT NULL, [DokumentDoKsiegowania_Nr] INT, [OpisKsiegowy_Id] INT NULL, [OperacjaBankowaWNaliczeniuRoznicKursowych_Id] INT NULL);
CREATE TABLE [ModelDanychContainer].[PozycjeWyciagu] ([Id] INT IDENTITY(1,1) PRIMARY KEY, [LiczbaPorzadkowa] INT, [SaldoPoOperacji] DECIMAL(18,2), [Wyciag_Id] INT, [Operacja_Id] INT, [OpisKsiegowy_Id] INT NULL);

INSERT INTO [ModelDanychContainer].[InstancjeBazDanych] ([Id], [Nazwa]) VALUES (@Instancja, 'Instancja lokalna');
INSERT INTO [DatabaseManagement].[InstallationStatus] ([ArtifactIdentity], [UpdateTag]) VALUES ('InsERT.Moria.DaneDomyslne', '62.0.1');
INSERT INTO [ModelDanychContainer].[Podmioty] ([Id], [Podtyp]) VALUES (1, 11);
INSERT INTO [ModelDanychContainer].[Waluty] ([Id], [Symbol]) VALUES (@Pln, 'PLN');
INSERT INTO [ModelDanychContainer].[CentraGromadzeniaFinansow_RachunekBankowy] ([Id], [NumerBezSeparatorow], [Wlasciciel_Id], [Waluta_Id], [Aktywny]) VALUES (7, '61109010140000071219812874', 1, @Pln, 1);
INSERT INTO [ModelDanychContainer].[Uzytkownicy] ([Id], [Nazwa]) VALUES (@Szef, 'Szef firmy');
INSERT INTO [ModelDanychContainer].[TypyDokumentowDoKsiegowania] ([Id], [RodzajDokumentuDoKsiegowania]) VALUES (NEWID(), 11), (NEWID(), 12), (NEWID(), 13);
";

        static TransactionBase Tr(int id, decimal amount, decimal balance, string description, string partnerAccount)
        {
            return new TransactionBase
            {
                TransactionId = id, TransactionAmount = amount, TransactionBalance = balance, TransactionDescription = description, TransactionType = "PRZELEW",
                TransactionPartnerAccountNo = partnerAccount, TransactionBookingDate = new DateTime(2024, 5, 6), TransactionOperationDate = new DateTime(2024, 5, 6)
            };
        }

        [Fact]
        public void SubiektNexo_WithNoAccountSet_WritesEachStatementToItsOwnAccount()
        {
            const string database = Database + "NoAccountSet";
            var server = CreateDatabase(database, Schema + @"
INSERT INTO [ModelDanychContainer].[CentraGromadzeniaFinansow_RachunekBankowy] ([Id], [NumerBezSeparatorow], [Wlasciciel_Id], [Waluta_Id], [Aktywny]) VALUES (8, '27114020040000300201355387', 1, @Pln, 1);
", new SqlParameter("@Instancja", Instancja), new SqlParameter("@Pln", Pln), new SqlParameter("@Szef", Szef));

            var plugin = new NotifySubiektNexo();
            ConnectTo(plugin.NotifySettings, server);
            Export(plugin, new TestAccount(), Tr(51, 150.25m, 1150.25m, "Zapłata za fakturę FV/1/2024", "12 1020 3040 0000 1111 2222 3333"));
            Export(plugin, new IAccount.AccountBase(IAccount.BankInstitutions.biUnknown, "27114020040000300201355387", "Drugie"), Tr(61, 40m, 540m, "Zapłata za fakturę FV/2/2024", "12 1020 3040 0000 1111 2222 3333"));

            Assert.Equal(new[] { "7|150.25", "8|40.00" }, Rows(database, "SELECT [Rachunek_Id], [SumaUznan] FROM [ModelDanychContainer].[Wyciagi] ORDER BY [Id]"));
            Assert.Equal("", plugin.NotifySettings.ImportAccountNo);
        }

        [Fact]
        public void SubiektNexo_WritesBankStatementIntoItsTables()
        {
            var server = CreateDatabase(Database, Schema, new SqlParameter("@Instancja", Instancja), new SqlParameter("@Pln", Pln), new SqlParameter("@Szef", Szef));

            var account = new TestAccount();
            var plugin = new NotifySubiektNexo();
            ConnectTo(plugin.NotifySettings, server);
            plugin.NotifySettings.AssignStatusNameAfterImport = "Wyeksportowana";

            var wplata = Tr(51, 150.25m, 1150.25m, "Zapłata za fakturę FV/1/2024", "12 1020 3040 0000 1111 2222 3333");
            var wyplata = Tr(52, -80m, 1070.25m, "Opłata za abonament 05/2024", "");
            var messages = Export(plugin, account, wplata, wyplata);

            Assert.Equal(new[] { "Eksport zakończony.\r\nIlość zapisanych operacji: 2.\r\nW kolejce: 0." }, messages);

            // One statement for the day, numbered by the plug-in's default format, with its sums and balances.
            Assert.Equal(new[] { "WB 20240506/127|2024-05-06|7|1000.00|1070.25|150.25|80.00" },
                Rows(Database, "SELECT [Numer], [Data], [Rachunek_Id], [SaldoPoczatkowe], [SaldoKoncowe], [SumaUznan], [SumaObciazen] FROM [ModelDanychContainer].[Wyciagi]"));
            // Its two operations: the flows, the bank operations and the statement lines.
            Assert.Equal(new[] { "150.25|True|Zapłata za fakturę FV/1/2024|7", "80.00|False|Opłata za abonament 05/2024|7" },
                Rows(Database, "SELECT [Kwota], [Wplyw], [Tytul], [CentrumGromadzeniaFinansow_Id] FROM [ModelDanychContainer].[PrzeplywyFinansowe] ORDER BY [Id]"));
            Assert.Equal(new[] { "12 1020 3040 0000 1111 2222 3333|3", "|6" },
                Rows(Database, "SELECT ob.[NumerRachunkuKontrahenta], ob.[RodzajOperacji_Id] FROM [ModelDanychContainer].[PrzeplywyFinansowe_OperacjaBankowa] ob JOIN [ModelDanychContainer].[PrzeplywyFinansowe] pf ON pf.[Id] = ob.[Id] ORDER BY pf.[Id]"));
            Assert.Equal(new[] { "1|1150.25", "2|1070.25" },
                Rows(Database, "SELECT pw.[LiczbaPorzadkowa], pw.[SaldoPoOperacji] FROM [ModelDanychContainer].[PozycjeWyciagu] pw JOIN [ModelDanychContainer].[Wyciagi] w ON w.[Id] = pw.[Wyciag_Id] ORDER BY pw.[LiczbaPorzadkowa]"));

            Assert.Equal(new[] { 51, 52 }, account.Updated.ConvertAll(t => t.TransactionId).ToArray());
            Assert.Equal("Wyeksportowana", wplata.TransactionStatusName);
        }
    }
}
