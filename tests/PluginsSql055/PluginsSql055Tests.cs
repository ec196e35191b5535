using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Globalization;
using System.Net;
using System.Net.Mail;
using System.Threading;
using dorvaRel.Configuration;
using ITransaction;
using Xunit;

namespace dorvaRel.Tests.PluginsSql055
{
    /// <summary>
    /// 055 Symfonia ERP Handel, run through its own code against the SQL Server stand-in (DORVAREL_TEST_CONNECTION), in a
    /// database of its own holding just the host's tables, rows, scalar function and procedure that its statements touch.
    /// </summary>
    public class PluginsSql055Tests
    {
        public PluginsSql055Tests()
        {
            // As the program's start does.
            AppConfiguration.Instance.ApplicationStartupPath = AppDomain.CurrentDomain.BaseDirectory;
        }

        /// <summary>An account that records the transactions the plug-in saves.</summary>
        class TestAccount : IAccount.AccountBase
        {
            public readonly List<ITransaction.ITransaction> Updated = new List<ITransaction.ITransaction>();
            public TestAccount() : base(IAccount.BankInstitutions.biUnknown, "61109010140000071219812874", "Firmowe") { }
            public override void UpdateTransaction(ITransaction.ITransaction t) { Updated.Add(t); }
        }

        static TransactionBase Tr(int id, decimal amount, string description, string partnerAccount = "", string partner = "")
        {
            return new TransactionBase
            {
                TransactionId = id, TransactionAmount = amount, TransactionDescription = description, TransactionType = "PRZELEW",
                TransactionPartnerName = partner, TransactionPartnerAccountNo = partnerAccount,
                TransactionBookingDate = new DateTime(2024, 5, 6), TransactionOperationDate = new DateTime(2024, 5, 6)
            };
        }

        static string Connection(string database)
        {
            string connectionString = Environment.GetEnvironmentVariable("DORVAREL_TEST_CONNECTION");
            Assert.False(string.IsNullOrEmpty(connectionString), "DORVAREL_TEST_CONNECTION is not set.");
            return new SqlConnectionStringBuilder(connectionString) { InitialCatalog = database }.ConnectionString;
        }

        /// <summary>Creates the database anew and runs the host's schema in it, batch by batch ("GO" lines).</summary>
        static SqlConnectionStringBuilder CreateDatabase(string database, string schema)
        {
            using (var con = new SqlConnection(Connection("master")))
            {
                con.Open();
                new SqlCommand("IF DB_ID('" + database + "') IS NOT NULL DROP DATABASE [" + database + "]; CREATE DATABASE [" + database + "];", con).ExecuteNonQuery();
            }
            SqlConnection.ClearAllPools();
            using (var con = new SqlConnection(Connection(database)))
            {
                con.Open();
                foreach (string batch in schema.Split(new[] { "\nGO\n" }, StringSplitOptions.RemoveEmptyEntries))
                    new SqlCommand(batch, con).ExecuteNonQuery();
            }
            return new SqlConnectionStringBuilder(Connection(database));
        }

        static List<string> Rows(string database, string sql)
        {
            var rows = new List<string>();
            using (var con = new SqlConnection(Connection(database)))
            {
                con.Open();
                using (var r = new SqlCommand(sql, con).ExecuteReader())
                {
                    while (r.Read())
                    {
                        var values = new string[r.FieldCount];
                        for (int i = 0; i < r.FieldCount; i++)
                            values[i] = r.IsDBNull(i) ? "NULL" : r.GetValue(i) is DateTime d ? d.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) : Convert.ToString(r.GetValue(i), CultureInfo.InvariantCulture);
                        rows.Add(string.Join("|", values));
                    }
                }
            }
            return rows;
        }

        /// <summary>
        /// Starts the plug-in as the program's loading of an account's plug-ins does once its licence is granted
        /// (Init, then the certificate of the unchanged plug-in), queues the transactions, wakes its worker and
        /// waits for the toast that ends its export, failing on the exception it reports instead.
        /// </summary>
        static List<string> Export(INotify.NotifyBase2 plugin, TestAccount account, params ITransaction.ITransaction[] transactions)
        {
            plugin.Init(account, new SmtpClient("127.0.0.1") { Credentials = new NetworkCredential("user", "pass", "biuro@example.com") });
            plugin.Certificate = INotify.CodeProtection.SECRET_KEY + "plugin";
            var done = new ManualResetEvent(false);
            var messages = new List<string>();
            Exception error = null;
            plugin.PostToastNotification += (s, e) => { lock (messages) messages.Add(e.Message); if (e.Message.StartsWith("Eksport zakończony")) done.Set(); };
            plugin.ExceptionOccurred += (s, e) => { error = e.Exception; done.Set(); };
            foreach (var t in transactions)
                plugin.AddTransaction(t);
            plugin.SendNotify();
            Assert.True(done.WaitOne(TimeSpan.FromSeconds(60)), "no export within 60 s");
            Assert.Null(error);
            return messages;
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
            const string database = "dorvaRelPluginsSql055";
            var server = CreateDatabase(database, SymfoniaHandelSchema);

            var account = new TestAccount();
            var plugin = new NotifySymfoniaHandelERP();
            plugin.NotifySettings.DatabaseConnectivity.Host = server.DataSource;
            plugin.NotifySettings.DatabaseConnectivity.Database = database;
            plugin.NotifySettings.DatabaseConnectivity.UserLogin = server.UserID;
            plugin.NotifySettings.DatabaseConnectivity.UserPassword = server.Password;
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

        #endregion
    }
}
