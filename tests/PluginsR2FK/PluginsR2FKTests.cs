using System;
using System.Collections.Generic;
using dorvaRel.Configuration;
using Xunit;
using static dorvaRel.Tests.PluginTestKit;

namespace dorvaRel.Tests.PluginsR2FK
{
    /// <summary>
    /// The R2FK plug-in (004), run through its own code against the SQL Server stand-in (DORVAREL_TEST_CONNECTION):
    /// R2FK keeps its common data (firms, accounts, users, numbering) in the database &lt;name&gt;_bin and a firm's books
    /// in &lt;name&gt;_&lt;firm's folder&gt;; the plug-in writes into the firm's database and, on the same connection and
    /// transaction, draws numbers from the common database ([..._bin]..[GetNextI], [..._bin]..REFS, [..._bin]..[FORMA]).
    /// </summary>
    public class PluginsR2FKTests
    {
        public PluginsR2FKTests()
        {
            // As the program's start does.
            AppConfiguration.Instance.ApplicationStartupPath = AppDomain.CurrentDomain.BaseDirectory;
        }

        /// <summary>The rows a query gives in R2FK's database, with the times of its dates.</summary>
        static List<string> Rows(string database, string sql)
        {
            return PluginTestKit.Rows(database, sql, "yyyy-MM-dd HH:mm");
        }

        #region 004 R2FK

        /// <summary>
        /// R2FK's common database: its version, the operator, the firm with its folder, the currency, the firm's bank
        /// account (its register, its ledger account), the technical contractor, the payment forms and the numbering,
        /// with its numbering procedure standing in as a small one that gives the number after the last one.
        /// </summary>
        const string BinSchema = @"
CREATE TABLE [VERSION] ([X_I] INT, [VER_MAJOR] INT, [VER_MINOR] INT, [VER_COMPILE] INT);
CREATE TABLE [USERS] ([X_I] INT, [NAZWA] VARCHAR(50));
CREATE TABLE [FIRM] ([X_I] INT, [Katalog] VARCHAR(50));
CREATE TABLE [KODY] ([VALUE] INT, [TEXT] VARCHAR(10));
CREATE TABLE [WALUTY] ([X_I] INT, [NAZWA_NUM] INT, [Nazwa] VARCHAR(20));
CREATE TABLE [BANKACC] ([X_I] INT, [X_IFirma] INT, [Konto] VARCHAR(50), [X_IWaluta] INT, [Aktywny] BIT, [X_IRejestru] INT, [X_IKonta] INT, [Prefix] VARCHAR(10), [Uklad] VARCHAR(30), [X_IKontaFK] INT);
CREATE TABLE [DBASEINIT] ([SECTION] VARCHAR(50), [KEY] VARCHAR(50), [VALUE] VARCHAR(255));
CREATE TABLE [FORMA] ([X_I] INT, [Forma] VARCHAR(20));
CREATE TABLE [REFS] ([X_TABLENAME] VARCHAR(30), [X_FIRMIDE] INT, [X_LASTREF] INT);
INSERT INTO [VERSION] VALUES (1, 10, 38, 2);
INSERT INTO [USERS] VALUES (4, 'SZEF');
INSERT INTO [FIRM] VALUES (2, 'FIRMA1');
INSERT INTO [KODY] VALUES (985, 'PLN');
INSERT INTO [WALUTY] VALUES (1, 985, 'złoty');
INSERT INTO [BANKACC] VALUES (7, 2, '61 1090 1014 0000 0712 1981 2874', 1, 1, 5, 130, '', 'RB/RR/#', 131);
INSERT INTO [DBASEINIT] VALUES ('Firma_2', 'IKontrahImpKasa', '11');
INSERT INTO [FORMA] VALUES (1, 'GOTÓWKA'), (3, 'PRZELEW');
INSERT INTO [REFS] VALUES ('Kasa', 2, 100), ('KP', 2, 500), ('PLATNOSC', 2, 0), ('OBROTY', 2, 0);
GO
CREATE PROCEDURE [GetNextI] @X_TableName VARCHAR(30), @X_FirmIde INT, @LastI INT, @UserIde INT, @X_Ide INT OUTPUT
AS
    SELECT @X_Ide = [X_LASTREF] + 1 FROM [REFS] WHERE [X_TABLENAME] = @X_TableName AND [X_FIRMIDE] = @X_FirmIde;
";

        /// <summary>The firm's database: the register, the contractors, the bank reports and their entries.</summary>
        const string FirmSchema = @"
CREATE TABLE [REJESTR] ([X_I] INT, [UKLAD_NUMERU] VARCHAR(30));
CREATE TABLE [KONTRAH] ([X_I] INT, [Nazwa] VARCHAR(100), [Skrot] VARCHAR(30), [BankKonto] VARCHAR(50), [BankKonto1] VARCHAR(50), [X_IKontoOdbiorcy] INT, [X_IKontoDostawcy] INT);
CREATE TABLE [KONTAB] ([X_IKontr] INT, [BankKonto] VARCHAR(50), [BankKonto1] VARCHAR(50));
CREATE TABLE [KONTRADR] ([X_I] INT, [X_IKontr] INT, [DataOd] DATETIME, [DataDo] DATETIME);
CREATE TABLE [Kasa] ([X_I] INT, [X_F7] INT, [X_F7DataCzas] DATETIME, [Rodzaj] INT, [X_IKasa] INT, [X_IBankAcc] INT, [Obrot_WN] MONEY, [Obrot_MA] MONEY, [Saldo] MONEY, [Stan] MONEY,
    [X_Nr] INT, [X_Uklad] VARCHAR(30), [X_AutoUklad] BIT, [Numer] VARCHAR(30), [Od] DATETIME, [Do] DATETIME, [Sporzadzil] VARCHAR(50), [Obrot_MA_wal] MONEY, [Obrot_WN_wal] MONEY,
    [X_IWaluta] INT, [SaldoWaluta] MONEY, [StanWaluta] MONEY, [DivideIntoUsers] BIT, [F7Faktury] BIT, [X_IKonto] INT, [KontoMoznaZmieniac] BIT, [KontoStatus] INT, [X_IRejestr] INT,
    [Closed] DATETIME NULL, [Ile_kp] INT, [Ile_kw] INT, [Ile_inny] INT, [KpOd] VARCHAR(30), [KpDo] VARCHAR(30), [KwOd] VARCHAR(30), [KwDo] VARCHAR(30));
CREATE TABLE [PLATNOSC] ([X_I] INT IDENTITY(1,1), [X_F7] INT, [X_F7DataCzas] DATETIME, [X_IKp] INT, [X_IForma] INT, [X_IWaluta] INT, [X_IKontrah] INT, [Rodzaj] INT, [PaidWaluta] MONEY,
    [Kurs] DECIMAL(18,4), [Paid] MONEY, [Data] DATETIME, [KP] VARCHAR(30), [Typ] INT, [Kompensata] INT, [X_Nr_faktury] VARCHAR(30), [X_IKonta] INT, [X_IKontaKB] INT, [X_IKontoDoc] INT);
CREATE TABLE [OBROTY] ([X_I] INT IDENTITY(1,1), [X_IKonto] INT, [X_IKp] INT, [DATA] DATETIME, [WN] MONEY, [MA] MONEY, [TRESC] VARCHAR(100), [NRDOW] VARCHAR(30), [X_IRejestr] INT,
    [NRDEK] INT, [WN_WAL] MONEY, [MA_WAL] MONEY, [X_UkladDek] VARCHAR(30), [NumerDek] VARCHAR(30), [X_IWaluta] INT);
CREATE TABLE [KP] ([X_I] INT, [X_F6] INT, [X_F6DataCzas] DATETIME, [X_F7] INT, [X_F7DataCzas] DATETIME, [Rodzaj] INT, [X_IKB] INT, [X_IKontrah] INT, [Data] DATETIME, [X_IOpis1] INT,
    [Opis2] VARCHAR(255), [Obrot_WN] MONEY, [Obrot_MA] MONEY, [X_AutoUklad] BIT, [X_Nr] INT, [Numer] VARCHAR(30), [X_IDoc] INT, [Osoba] VARCHAR(50), [Liczba_pozycji] INT,
    [Notatki] VARCHAR(1000), [Kurs] DECIMAL(18,4), [Obrot_WN_waluta] MONEY, [X_IRejestr] INT, [NRDEK] INT, [NumerDek] VARCHAR(30), [Obrot_MA_waluta] MONEY, [X_IKontrAdr] INT,
    [RodzajKonta] INT, [KasaRodzaj] INT, [X_IWalutaR] INT, [KorektaDekretu] BIT, [X_UkladDek] VARCHAR(30), [DivideIntoUsers] BIT, [Nip] VARCHAR(20), [KontoBankowe] VARCHAR(50),
    [DekretSumaWn] MONEY, [DekretSumaMa] MONEY);
INSERT INTO [REJESTR] VALUES (5, 'WB/MM/RRRR/000#');
INSERT INTO [KONTRAH] VALUES (10, 'Hurtownia Nowak', 'NOWAK', '12 1020 3040 0000 1111 2222 3333', NULL, 201, 202), (11, 'Kontrahent techniczny', 'TECH', NULL, NULL, 203, 204);
";

        [Fact]
        public void R2FK_WritesBankReportWithEntriesNumberedFromCommonDatabase()
        {
            const string database = "dorvaRelR2FK";
            CreateDatabase(database + "_bin", BinSchema);
            var server = CreateDatabase(database + "_FIRMA1", FirmSchema);

            var account = new TestAccount();
            var plugin = new NotifyR2FK();
            ConnectTo(plugin.NotifySettings, server, database);
            plugin.NotifySettings.AssignStatusNameAfterImport = "Wyeksportowana";

            var wplata = Tr(41, 150.25m, "Zapłata za fakturę FV/12/2024", "12 1020 3040 0000 1111 2222 3333", "Hurtownia Nowak");
            var wyplata = Tr(42, -80m, "Opłata za abonament 05/2024");
            var messages = Export(plugin, account, wplata, wyplata);

            Assert.Equal(new[] { "Eksport zakończony.\r\nIlość zapisanych operacji: 2.\r\nW kolejce: 0." }, messages);
            // One bank report of the day on the firm's account and its register, numbered by the plug-in's pattern,
            // its number drawn from the common database, with the sums of its entries.
            Assert.Equal(new[] { "101|1|7|5|131|1|\"RB1/24/00000\"#|RB1/24/000001|2024-05-06 00:00|2024-05-06 23:59|150.2500|80.0000|70.2500|1|1" },
                Rows(database + "_FIRMA1", "SELECT [X_I], [Rodzaj], [X_IBankAcc], [X_IRejestr], [X_IKonto], [X_Nr], [X_Uklad], [Numer], [Od], [Do], [Obrot_WN], [Obrot_MA], [Saldo], [Ile_kp], [Ile_kw] FROM [Kasa]"));
            // Its entries, numbered from the common database and in the register's pattern: the receipt of the contractor
            // its account names, the payment of the technical contractor.
            Assert.Equal(new[]
            {
                "501|101|0|10|1|WB/05/2024/0001|150.2500|0.0000|12 1020 3040 0000 1111 2222 3333",
                "502|101|1|11|2|WB/05/2024/0002|0.0000|80.0000|"
            }, Rows(database + "_FIRMA1", "SELECT [X_I], [X_IKB], [Rodzaj], [X_IKontrah], [NRDEK], [NumerDek], [Obrot_WN], [Obrot_MA], [KontoBankowe] FROM [KP] ORDER BY [X_I]"));
            // Their payments by transfer (the form of payment the common database names) on the contractor's receivables or payables account.
            Assert.Equal(new[] { "501|3|10|0|201|150.2500", "502|3|11|1|204|80.0000" },
                Rows(database + "_FIRMA1", "SELECT [X_IKp], [X_IForma], [X_IKontrah], [Rodzaj], [X_IKonta], [Paid] FROM [PLATNOSC] ORDER BY [X_I]"));
            // Their postings: the contractor's account against the bank's ledger account.
            Assert.Equal(new[] { "501|201|0.0000|150.2500", "501|131|150.2500|0.0000", "502|204|80.0000|0.0000", "502|131|0.0000|80.0000" },
                Rows(database + "_FIRMA1", "SELECT [X_IKp], [X_IKonto], [WN], [MA] FROM [OBROTY] ORDER BY [X_I]"));
            // The common database's numbering moved on by what was written.
            Assert.Equal(new[] { "Kasa|103", "KP|502", "OBROTY|4", "PLATNOSC|2" },
                Rows(database + "_bin", "SELECT [X_TABLENAME], [X_LASTREF] FROM [REFS] ORDER BY [X_TABLENAME]"));
            Assert.Equal(new[] { 41, 42 }, account.Updated.ConvertAll(t => t.TransactionId).ToArray());
            Assert.Equal("Wyeksportowana", wplata.TransactionStatusName);
        }

        [Fact]
        public void R2FK_LinksTheEntryToTheContractorsAddressValidOnItsDay()
        {
            const string database = "dorvaRelR2FKAdr";
            CreateDatabase(database + "_bin", BinSchema);
            // The contractor's address since 2020 and the one he moves to in 2030.
            var server = CreateDatabase(database + "_FIRMA1", FirmSchema + "INSERT INTO [KONTRADR] VALUES (70, 10, '2020-01-01', NULL), (71, 10, '2030-01-01', NULL);\n");

            var plugin = new NotifyR2FK();
            ConnectTo(plugin.NotifySettings, server, database);
            Export(plugin, new TestAccount(), Tr(43, 150.25m, "Zapłata za fakturę FV/12/2024", "12 1020 3040 0000 1111 2222 3333", "Hurtownia Nowak"));

            Assert.Equal(new[] { "10|70" }, Rows(database + "_FIRMA1", "SELECT [X_IKontrah], [X_IKontrAdr] FROM [KP]"));
        }

        #endregion
    }
}
