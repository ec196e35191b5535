using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using dorvaRel.Base.Classes;
using dorvaRel.Imports;
using dorvaRel.SessionManager;
using dorvaRel.SessionManager.Events;
using dorvaRel.SessionManager.Interfaces;
using IAccount;
using Xunit;
using ServicePoint = dorvaRel.Base.ServicePoint.ServicePoint;

namespace dorvaRel.Tests.SessionManager
{
    /// <summary>
    /// The session-manager providers (075) started through SessionManagerFactory, as the program starts them:
    /// FakeProvider (id 0) and the automatic file import (id 900) reading an 084 CSV importer's file.
    /// Shares ImporterTools.MyServicePoint with the importer tests, hence one collection with them.
    /// </summary>
    [Collection("ImporterTools.MyServicePoint")]
    public class SessionManagerTests : IDisposable
    {
        const string MBANK_HEADER =
            "mBank S.A. Bankowość Detaliczna;\r\n" +
            "#Data operacji;#Opis operacji;#Rachunek;#Kategoria;#Kwota;#Saldo po operacji;\r\n";
        const string ROW1 = "2023-01-05;\"PRZELEW ZEWNĘTRZNY ŻÓŁW SP. Z O.O.\";\"eKonto\";\"Bez kategorii\";-150,00 PLN;850,00 PLN;\r\n";
        const string ROW2 = "2023-01-06;\"WYNAGRODZENIE\";\"eKonto\";\"Wpływy\";2 500,50 PLN;3 350,50 PLN;\r\n";
        const string IMPORTER = "dorvaRel.Imports.Banks.ImportCSVmBankListaOperacji, dorvaRel.Imports.CSV";

        readonly string _folder = Path.Combine(Path.GetTempPath(), "smtest-" + Guid.NewGuid().ToString("N"));
        readonly string _accountNo = "900" + DateTime.Now.Ticks;
        readonly List<string> _events = new List<string>();
        readonly List<ITransaction.ITransaction> _transactions = new List<ITransaction.ITransaction>();
        readonly List<Exception> _errors = new List<Exception>();
        readonly List<IAccount.IAccount> _accounts = new List<IAccount.IAccount>();

        public SessionManagerTests()
        {
            // What dorvaRelApp.InitExternalServicePoints does at the program's start.
            ImporterTools.MyServicePoint = ServicePoint.ABCD_1234 + new string(ServicePoint.SERVICE_POINT_DATA);
            SessionManagerConfigurationService.LoadFromJsonString("{\"Providers\":{}}");
            Directory.CreateDirectory(_folder);
        }

        public void Dispose()
        {
            Directory.Delete(_folder, true);
            File.Delete(ImportPlikowyKonfiguracja.GetConfigFileFullPath(_accountNo));
        }

        IAccount.IAccount Account => new AccountBase(BankInstitutions.biAutomatycznyImportPlikowy, _accountNo, "Rachunek testowy", 0m, 0m, "PLN");

        ISessionManagerAccounts Provider(int id)
        {
            var sm = (ISessionManagerAccounts)SessionManagerFactory.GetSessionManagerForAccountProvider(id);
            sm.ChangeUser("*", "*", "", true, "");
            sm.BeginGetAccountHistory += (s, e) => _events.Add("Begin");
            sm.TransactionProcessed += (s, e) => { _events.Add("Transaction"); _transactions.Add(e.Transaction); };
            sm.TransactionListCompleted += (s, e) => _events.Add("Completed");
            sm.EndGetAccountHistory += (s, e) => _events.Add("End");
            sm.AccountProcessed += (s, e) => { _events.Add("Account"); _accounts.Add(e.Account); };
            sm.ExceptionOccurred += (s, e) => _errors.Add(e.Exception);
            return sm;
        }

        void Configure(string protocol, string uri, bool deleteAfterImport = false, bool moveAfterImport = false, bool multiFileImport = false)
        {
            string path = ImportPlikowyKonfiguracja.GetConfigFileFullPath(_accountNo);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            ImportPlikowyKonfiguracja.CreateConfiguration(path, protocol, uri, IMPORTER, "utf-8", false, "", deleteAfterImport, moveAfterImport, multiFileImport);
        }

        [Fact]
        public void FakeProvider_GivesAccountAndHistoryWithEvents()
        {
            var sm = Provider(0);
            sm.GetAccountDetails(Account);
            sm.GetAccountHistory(Account, DateTime.Today.AddDays(-7), DateTime.Today);

            Assert.Equal(new[] { "Account", "Begin", "Transaction", "Completed", "End" }, _events);
            Assert.Equal("13101010100070702221000000", _accounts[0].AccountNumber);
            Assert.Equal(52.0m, _accounts[0].AccountBalance);
            Assert.Equal(123.0m, _transactions[0].TransactionAmount);
            Assert.Equal("ref001", _transactions[0].TransactionRefNumber);
        }

        [Fact]
        public void FileImport_ReadsCsvFromFolderThroughImporter()
        {
            string file = Path.Combine(_folder, "wyciag.csv");
            File.WriteAllText(file, MBANK_HEADER + ROW1 + ROW2, Encoding.UTF8);
            Configure("FOLDER", _folder, deleteAfterImport: true);

            Provider(900).GetAccountHistory(Account, new DateTime(2023, 1, 1), new DateTime(2023, 1, 31));

            Assert.Empty(_errors);
            Assert.Equal(new[] { "Begin", "Transaction", "Transaction", "Completed", "End" }, _events);
            Assert.Equal(new[] { -150.00m, 2500.50m }, new[] { _transactions[0].TransactionAmount, _transactions[1].TransactionAmount });
            Assert.Equal(new DateTime(2023, 1, 6), _transactions[1].TransactionBookingDate);
            Assert.False(File.Exists(file));
        }

        [Fact]
        public void FileImport_MultiFileFolderWithBackupOnlyImportsOnceAndEnds()
        {
            // "Importuj wiele plików" with "Utwórz kopię pliku" but without "Usuń plik": the file stays, so one pass.
            string file = Path.Combine(_folder, "wyciag.csv");
            File.WriteAllText(file, MBANK_HEADER + ROW1 + ROW2, Encoding.UTF8);
            Configure("FOLDER", _folder, moveAfterImport: true, multiFileImport: true);

            var sm = Provider(900);
            var run = new Thread(() => sm.GetAccountHistory(Account, new DateTime(2023, 1, 1), new DateTime(2023, 1, 31))) { IsBackground = true };
            run.Start();
            Assert.True(run.Join(20000), "Import wielu plików z folderu nie zakończył się.");

            Assert.Empty(_errors);
            Assert.Equal(new[] { "Begin", "Transaction", "Transaction", "Completed", "End" }, _events);
            Assert.True(File.Exists(file));
            Assert.True(File.Exists(file + ".imported"));
        }

        [Fact]
        public void FileImport_DuplicateStopsSelfManagedImportUnlessSkipped()
        {
            File.WriteAllText(Path.Combine(_folder, "wyciag.csv"), MBANK_HEADER + ROW1 + ROW1 + ROW2, Encoding.UTF8);
            Configure("FOLDER", _folder);

            var sm = Provider(900);
            sm.SelfManaged = true;
            sm.GetAccountHistory(Account, new DateTime(2023, 1, 1), new DateTime(2023, 1, 31));
            Assert.Contains("duplikat", Assert.Single(_errors).Message);
            Assert.DoesNotContain("Completed", _events);

            _errors.Clear(); _transactions.Clear();
            SessionManagerConfigurationService.SetSessionManagerProviderConfigValue(900, "SkipNotUniqueTransaction", true);
            sm = Provider(900);
            sm.SelfManaged = true;
            sm.GetAccountHistory(Account, new DateTime(2023, 1, 1), new DateTime(2023, 1, 31));
            Assert.Empty(_errors);
            Assert.Equal(2, _transactions.Count);
        }

        [Fact]
        public void FileImport_DateRangeRules()
        {
            Configure("FOLDER", _folder);
            Provider(900).GetAccountHistory(Account, new DateTime(2023, 2, 1), new DateTime(2023, 1, 1));
            Provider(900).GetAccountHistory(Account, new DateTime(1999, 12, 31), new DateTime(2000, 1, 31));
            Assert.Contains("nie może być późniejsza", _errors[0].Message);
            Assert.Contains("nie może być wcześniejsza niż 01-01-2000", _errors[1].Message);

            // Over HTTP the provider puts the dates into the URL: 'Data do' is cut to today and the range to 365 days.
            string requested = null;
            int port;
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start(); port = ((IPEndPoint)probe.LocalEndpoint).Port; probe.Stop();
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            var server = new Thread(() =>
            {
                var ctx = listener.GetContext();
                requested = ctx.Request.Url.PathAndQuery;
                byte[] body = Encoding.UTF8.GetBytes(MBANK_HEADER + ROW2);
                ctx.Response.OutputStream.Write(body, 0, body.Length);
                ctx.Response.Close();
            });
            server.Start();
            Configure("HTTP", "http://127.0.0.1:" + port + "/wyciag?od=%DateSince%&do=%DateTo%");
            Provider(900).GetAccountHistory(Account, DateTime.Today.AddDays(-500), DateTime.Today.AddDays(10));
            server.Join(10000);
            listener.Stop();

            Assert.Equal("/wyciag?od=" + DateTime.Today.AddDays(-365).ToString("yyyyMMdd") + "&do=" + DateTime.Today.ToString("yyyyMMdd"), requested);
            Assert.Equal(2500.50m, Assert.Single(_transactions).TransactionAmount);
        }

        /// <summary>One row of the PKO BP Biznes (iPKO biznes) history, as ParseTransaction reads it.</summary>
        static ITransaction.TransactionBase PkoBiznesRow(string details)
        {
            var sm = SessionManagerFactory.GetSessionManagerForAccountProvider(69);
            var row = Newtonsoft.Json.Linq.JObject.Parse("{\"cells\":[{\"value\":{\"order_date\":\"2024-03-04\",\"exec_date\":\"2024-03-05\"}}," +
                "{\"value\":{\"operation_id\":\"OP1\"," + details + "}},{\"value\":{\"code\":\"X\"}}," +
                "{\"value\":{\"money\":{\"amount\":-150.25},\"ending_balance\":{\"amount\":1000.00}}}]}");
            return (ITransaction.TransactionBase)dorvaRel.Tests.ScreenKit.Call(sm, "ParseTransaction", row);
        }

        [Fact]
        public void PkoBiznes_SplitPaymentVatKeepsItsDecimalsInPolishCulture()
        {
            var culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("pl-PL");
            try
            {
                var t = PkoBiznesRow("\"title\":\"Zaplata\",\"beneficiary_id\":\"5260250274\",\"invoice_number\":\"FV/1\",\"vat_money\":{\"amount\":23.5,\"currency\":\"PLN\"}");

                Assert.Equal("/VAT/23,5/IDC/5260250274/INV/FV/1/TXT/ZAPLATA", t.TransactionPaymentDetails);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void PkoBiznes_RowWithNullBeneficiaryIsRead()
        {
            var t = PkoBiznesRow("\"beneficiary_address\":null,\"beneficiary_account_number\":null,\"title\":\"Karta 1234\",\"beneficiary_id\":null,\"invoice_number\":null");

            Assert.Equal(-150.25m, t.TransactionAmount);
            Assert.Equal("KARTA 1234", t.TransactionPaymentDetails);
        }

        /// <summary>What a provider's refresh hands on: the service's answer read into accounts.</summary>
        static void ReadAccounts(object sm, IAccount.IAccount account, string response)
        {
            sm.GetType().GetMethod("PerformGetAccountDetails", BindingFlags.NonPublic | BindingFlags.Instance, null,
                new[] { typeof(IAccount.IAccount), typeof(string), typeof(bool) }, null).Invoke(sm, new object[] { account, response, false });
        }

        [Fact]
        public void Stripe_PendingBalanceIsTakenInTheAccountsCurrency()
        {
            var sm = Provider(83);
            ReadAccounts(sm, new AccountBase(BankInstitutions.biStripe, "acct_1", "Stripe EUR", 0m, 0m, "EUR"),
                "{\"available\":[{\"amount\":10000,\"currency\":\"pln\"},{\"amount\":2500,\"currency\":\"eur\"}]," +
                "\"pending\":[{\"amount\":700,\"currency\":\"eur\"},{\"amount\":300,\"currency\":\"pln\"}]}");

            Assert.Empty(_errors);
            Assert.Equal(25.00m, Assert.Single(_accounts).AccountBalance);
            Assert.Equal(7.00m, _accounts[0].AccountAvailableFunds);
        }

        [Fact]
        public void TPay_AvailableFundsLeaveOutTheBlockedAmount()
        {
            var sm = Provider(48);
            ReadAccounts(sm, new AccountBase(BankInstitutions.biTPay, "12345", "TPay", 0m, 0m, "PLN"),
                "{\"html\":\"<div class=nazwa>Stan konta<\\/div><div class=kwota>1234,56 PLN<\\/div>" +
                "<div class=nazwa>Kwota zablokowana<\\/div><div class=kwota>200,00 PLN<\\/div><div>Ostatnie logowanie<\\/div>\"}");

            Assert.Empty(_errors);
            Assert.Equal(1234.56m, Assert.Single(_accounts).AccountBalance);
            Assert.Equal(1034.56m, _accounts[0].AccountAvailableFunds);
        }

        /// <summary>
        /// Sends the requests that a provider makes to its service's own address (the provider names it itself) to the
        /// local web service instead, path and query as they are.
        /// </summary>
        sealed class ToLocalApi : IWebRequestCreate
        {
            static readonly Dictionary<string, string> Routes = new Dictionary<string, string>();

            public static void Route(string site, PluginTestKit.LocalApi api)
            {
                lock (Routes)
                {
                    if (!Routes.ContainsKey(site)) WebRequest.RegisterPrefix(site, new ToLocalApi());
                    Routes[site] = api.Url;
                }
            }

            public WebRequest Create(Uri uri)
            {
                lock (Routes)
                {
                    foreach (var route in Routes)
                        if (uri.AbsoluteUri.StartsWith(route.Key)) return WebRequest.CreateDefault(new Uri(route.Value + uri.AbsoluteUri.Substring(route.Key.Length)));
                }
                throw new NotSupportedException(uri.AbsoluteUri);
            }
        }

        /// <summary>A provider started as the program starts it, its session already open.</summary>
        ISessionManagerAccounts Connected(int id)
        {
            var sm = Provider(id);
            sm.ConnectionStatus = ConnectionStatusEnum.csConnected;
            return sm;
        }

        [Fact]
        public void BOSiBOSS_RefreshRenewsTheSessionAndReadsTheAccounts()
        {
            using (var api = new PluginTestKit.LocalApi(c =>
                c.Path == "/corpo_web/start.do" && c.Query["action"] == "renewSession" ? "SUCCESS" :
                c.Path == "/corpo_web/menu.do" ? "Nazwa produktu<table><tr><td><input type=\"radio\" value=\"7\" />11 1020 1026 0000 0402 0000 0001</td>" +
                    "<td class=\"currency\">&#160;PLN</td><td><a href=\"rachunek_akcja.do\">1234,56</a></td></tr></table>footer" : null, "text/html"))
            {
                ToLocalApi.Route("https://iboss24.pl/", api);
                Connected(40).GetAccountDetails(new AccountBase(BankInstitutions.biBOSiBOSS, "11102010260000040200000001", "BOŚ", 0m, 0m, "PLN"));
            }

            Assert.Empty(_errors);
            Assert.Equal(1234.56m, Assert.Single(_accounts).AccountBalance);
        }

        static string RevolutTransaction(int id, DateTime created) =>
            "{\"id\":\"t" + id + "\",\"type\":\"transfer\",\"state\":\"completed\",\"created_at\":\"" + created.ToString("yyyy-MM-dd'T'HH:mm:ss'Z'") +
            "\",\"completed_at\":\"" + created.ToString("yyyy-MM-dd'T'HH:mm:ss'Z'") + "\",\"legs\":[{\"amount\":-1.5,\"currency\":\"PLN\",\"balance\":100}]}";

        [Fact]
        public void RevolutBusiness_HistoryOfMoreThanOnePageIsReadWhole()
        {
            // Newest first, at most 1000 a call: the next call ends at the oldest one read (which it gives again).
            var newest = new DateTime(2024, 3, 20, 12, 0, 0);
            var firstPage = new List<string>();
            for (int i = 0; i < 1000; i++) firstPage.Add(RevolutTransaction(i, newest.AddMinutes(-i)));
            using (var api = new PluginTestKit.LocalApi(c =>
                c.Path == "/api/1.0/accounts" ? "[{\"id\":\"acc1\",\"name\":\"Revolut PLN\",\"balance\":100,\"currency\":\"PLN\"}]" :
                c.Path != "/api/1.0/transactions" ? "[]" :
                c.Query["to"].Length == 10 ? "[" + string.Join(",", firstPage) + "]" :
                "[" + firstPage[999] + "," + RevolutTransaction(1000, newest.AddDays(-2)) + "]"))
            {
                ToLocalApi.Route("https://merchant.revolut.com/", api);
                Connected(93).GetAccountHistory(new AccountBase(BankInstitutions.biRevolutBusinessAPI, "Revolut PLN", "Revolut PLN", 0m, 0m, "PLN"), new DateTime(2024, 3, 1), new DateTime(2024, 3, 21));
            }

            Assert.Empty(_errors);
            Assert.Equal(1001, _transactions.Count);
            Assert.Equal("T1000", _transactions[1000].TransactionRefNumber);
        }

        [Fact]
        public void Factory_RefusesUnknownProviderId()
        {
            var ex = Assert.Throws<Exception>(() => SessionManagerFactory.GetSessionManagerForAccountProvider(12345));
            Assert.Contains("Brak obsługi serwisu internetowego", ex.Message);
        }
    }
}
