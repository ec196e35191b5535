using System;
using dorvaRel.Configuration;
using Xunit;
using static dorvaRel.Tests.PluginTestKit;

namespace dorvaRel.Tests.PluginsSymfoniaHandelERP
{
    /// <summary>
    /// 055 Symfonia ERP Handel, run through its own code against the SQL Server stand-in (DORVAREL_TEST_CONNECTION), in a
    /// database of its own holding just the host's tables, rows, scalar function and procedure that its statements touch.
    /// </summary>
    public class PluginsSymfoniaHandelERPTests
    {
        public PluginsSymfoniaHandelERPTests()
        {
            // As the program's start does.
            AppConfiguration.Instance.ApplicationStartupPath = AppDomain.CurrentDomain.BaseDirectory;
        }

        #region 055 Symfonia ERP Handel

        /// <summary>
        /// Symfonia ERP Handel's tables the plug-in reads, its period function (monthly numbering: the month of the date)
        /// and its payment-document procedure, standing in as a small one that keeps the parameters it is given.
        /// </summary>
        const string SymfoniaHandelSchema = @"
CREATE TABLE [SSCommon].[STModulesVersions] ([Code] NVARCHAR(10), [Version] NVARCHAR(20));
CREATE TABLE [SSCommon].[STUsers] ([Id] INT, [LoginName] NVARCHAR(50));
CREATE TABLE [SSCommon].[STContractors] ([Id] INT, [Name] NVARCHAR(150), [MainElement] UNIQUEIDENTIFIER, [BankingInfoGuid] UNIQUEIDENTIFIER);
CREATE TABLE [SSCommon].[STElements] ([Guid] UNIQUEIDENTIFIER, [Position] INT, [Active] BIT);
CREATE TABLE [SSCommon].[STBankingInfos] ([Guid] UNIQUEIDENTIFIER);
CREATE TABLE [SSCommon].[STAccounts] ([BankingInfosGuid] UNIQUEIDENTIFIER, [AccountNo] NVARCHAR(50));
CREATE TABLE [HM].[KH] ([id] INT, [kod] NVARCHAR(20), [typ] INT);
CREATE TABLE [HM].[TD] ([id] INT, [typ] INT, [charakter] INT, [kod] NVARCHAR(10), [aktywny] INT);
CREATE TABLE [HM].[SD] ([id] INT, [idTypDok] INT, [kod] NVARCHAR(10), [numeracja] INT);
CREATE TABLE [HM].[PN] ([id] INT IDENTITY(1,1), [subtyp] INT, [rejestr] INT, [wystawil] INT, [typdk] NVARCHAR(5), [seria] NVARCHAR(10), [okres] SMALLINT,
    [data] DATETIME, [opis] NVARCHAR(80), [khid] INT NULL, [kwota] FLOAT, [wyplata] INT, [waluta] NVARCHAR(3), [schemat] NVARCHAR(10), [Adnazwa] NVARCHAR(150));
INSERT INTO [SSCommon].[STModulesVersions] VALUES ('HMF', '24.10.2');
INSERT INTO [SSCommon].[STUsers] VALUES (7, 'Admin');
INSERT INTO [SSCommon].[STContractors] VALUES (10, 'Hurtownia Nowak', 'A0000000-0000-0000-0000-000000000010', 'B0000000-0000-0000-0000-000000000010');
INSERT INTO [SSCommon].[STElements] VALUES ('A0000000-0000-0000-0000-000000000010', 1, 1);
INSERT INTO [SSCommon].[STBankingInfos] VALUES ('B0000000-0000-0000-0000-000000000010');
INSERT INTO [SSCommon].[STAccounts] VALUES ('B0000000-0000-0000-0000-000000000010', 'PL12 1020 3040 0000 1111 2222 3333');
INSERT INTO [HM].[KH] VALUES (3, 'BANK', 104);
INSERT INTO [HM].[TD] VALUES (21, 3, 62, 'BP', 1), (22, 3, 63, 'BW', 1);
INSERT INTO [HM].[SD] VALUES (31, 21, 'sBP', 1), (32, 22, 'sBW', 1);
GO
CREATE FUNCTION [HM].[hm_GetCurrPer] (@numeracja INT, @data DATETIME, @przesuniecie INT)
RETURNS SMALLINT
AS
BEGIN
    RETURN CASE WHEN @numeracja = 1 THEN MONTH(@data) + @przesuniecie ELSE 0 END;
END
GO
CREATE PROCEDURE [HM].[hm_PN_insert] @id INT OUTPUT, @subtyp INT, @rejestr INT, @wystawil INT, @typdk NVARCHAR(5), @seria NVARCHAR(10), @okres SMALLINT,
    @data DATETIME, @opis NVARCHAR(80), @khid INT, @kwota FLOAT, @wyplata INT, @waluta NVARCHAR(3), @schemat NVARCHAR(10), @Adnazwa NVARCHAR(150)
AS
BEGIN
    INSERT INTO [HM].[PN] ([subtyp], [rejestr], [wystawil], [typdk], [seria], [okres], [data], [opis], [khid], [kwota], [wyplata], [waluta], [schemat], [Adnazwa])
    VALUES (@subtyp, @rejestr, @wystawil, @typdk, @seria, @okres, @data, @opis, @khid, @kwota, @wyplata, @waluta, @schemat, @Adnazwa);
    SET @id = SCOPE_IDENTITY();
END
";

        [Fact]
        public void SymfoniaHandel_WritesBankPaymentDocumentsInItsRegister()
        {
            const string database = "dorvaRelPluginsSymfoniaHandelERP";
            var server = CreateDatabase(database, SymfoniaHandelSchema);

            var account = new TestAccount();
            var plugin = new NotifySymfoniaHandelERP();
            ConnectTo(plugin.NotifySettings, server);
            plugin.NotifySettings.OperatorNazwa = "Admin";
            plugin.NotifySettings.AssignStatusNameAfterImport = "Wyeksportowana";

            var wplata = Tr(111, 150.25m, "Zapłata za fakturę FV/12/2024", "12102030400000111122223333", "Hurtownia Nowak");
            var wyplata = Tr(112, -80m, "Opłata za abonament 05/2024");
            var messages = Export(plugin, account, wplata, wyplata);

            Assert.Equal(new[] { "Eksport zakończony.\r\nIlość zapisanych operacji: 2.\r\nW kolejce: 0." }, messages);
            // A BP receipt of the contractor its account names (PL and spaces aside) and a BW payment without one, in the BANK
            // register, by the operator, in the period the host's function gives for the series' monthly numbering (May: 5).
            Assert.Equal(new[]
            {
                "62|3|7|BP|sBP|5|2024-05-06|Zapłata za fakturę FV/12/2024|10|150.25|0||WPL|Hurtownia Nowak",
                "63|3|7|BW|sBW|5|2024-05-06|Opłata za abonament 05/2024|NULL|-80|1||WYPL|"
            }, Rows(database, "SELECT [subtyp], [rejestr], [wystawil], [typdk], [seria], [okres], [data], [opis], [khid], [kwota], [wyplata], [waluta], [schemat], [Adnazwa] FROM [HM].[PN] ORDER BY [id]"));
            Assert.Equal(new[] { 111, 112 }, account.Updated.ConvertAll(t => t.TransactionId).ToArray());
            Assert.Equal("Wyeksportowana", wplata.TransactionStatusName);
        }

        [Fact]
        public void SymfoniaHandel_StatusNotSaved_ReportsThatError_AndTheSavedDocumentLeavesTheQueue()
        {
            const string database = "dorvaRelPluginsSymfoniaHandelERPStatus";
            var server = CreateDatabase(database, SymfoniaHandelSchema);

            var plugin = new NotifySymfoniaHandelERP();
            ConnectTo(plugin.NotifySettings, server);
            plugin.NotifySettings.OperatorNazwa = "Admin";
            plugin.NotifySettings.AssignStatusNameAfterImport = "Wyeksportowana";
            InitLicensed(plugin, new AccountFailingOnce());
            var errors = RunWorker(plugin, Tr(111, 150.25m, "Zapłata za fakturę FV/12/2024", "12102030400000111122223333", "Hurtownia Nowak"));

            // The document was saved in Symfonia: the status error is the one reported, and no operation is said to be dropped
            // unsaved (which the user would export again).
            Assert.Equal(new[] { "Nie zapisano statusu operacji." }, errors.ConvertAll(e => e.Message).ToArray());
            Assert.Equal(new[] { "150.25" }, Rows(database, "SELECT [kwota] FROM [HM].[PN]"));
        }

        #endregion
    }
}
