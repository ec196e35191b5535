using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Mail;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using dorvaRel.Configuration;
using IAutoOrderBooking;
using INotify.Classes;
using ITransaction;
using Newtonsoft.Json.Linq;
using Xunit;

namespace dorvaRel.Tests.Plugins
{
    /// <summary>
    /// The booking engine (023), 056's bases and the plug-ins 005, 014, 020 and 022, run through their own code.
    /// </summary>
    public class Plugins1Tests
    {
        public Plugins1Tests()
        {
            // As the program's start does: the booking engine and the e-mail plug-in read their
            // templates from config\plugins beside the program.
            AppConfiguration.Instance.ApplicationStartupPath = AppDomain.CurrentDomain.BaseDirectory;
        }

        /// <summary>An account that records the transactions the plug-ins save.</summary>
        class TestAccount : IAccount.AccountBase
        {
            public readonly List<ITransaction.ITransaction> Updated = new List<ITransaction.ITransaction>();
            public TestAccount() : base(IAccount.BankInstitutions.biUnknown, "61109010140000071219812874", "Firmowe") { }
            public override void UpdateTransaction(ITransaction.ITransaction t) { Updated.Add(t); }
        }

        static SmtpClient Smtp()
        {
            return new SmtpClient("127.0.0.1") { Credentials = new NetworkCredential("user", "pass", "biuro@example.com") };
        }

        static TransactionBase Tr(decimal amount, string description, string type = "PRZELEW")
        {
            return new TransactionBase { TransactionAmount = amount, TransactionDescription = description, TransactionType = type, TransactionBookingDate = DateTime.Today, TransactionOperationDate = DateTime.Today };
        }

        class AutoDrukProbe : NotifyAutoDruk { public int Queued { get { return queue.Count; } } }
        class EmailProbe : NotifyEmail { public int Queued { get { return queue.Count; } } }

        [Fact]
        public void BookingRule_MatchesTransactionToOrderByItsNumber()
        {
            var rules = new INotify.NotifySettingsBase { BookByOrderNumber = true, BookByCustomerNameOrNick = false };
            var order = new Order { Id = "7", OrderNumber = "ZAM/15/2024", OrderValue = 100m };

            Assert.True(AutoOrderBooking.IsMatchingTransactionWithOrderNumber(Tr(100m, "Jan Kowalski\r\nPłatność za zamówienie ZAM/15/2024"), order, rules, new MatchDataCollector()));
            Assert.False(AutoOrderBooking.IsMatchingTransactionWithOrderNumber(Tr(100m, "Jan Kowalski\r\nPłatność za zamówienie ZAM/16/2024"), order, rules, new MatchDataCollector()));
        }

        [Fact]
        public void OrderNumber_WithDisallowedPrefix_IsRefused()
        {
            Assert.False(AutoOrderBooking.CheckIfAllowedOrderNumberPrefix("PRO/3/2024", "FV, ZAM"));
            Assert.True(AutoOrderBooking.CheckIfAllowedOrderNumberPrefix("zam/3/2024", "FV, ZAM"));
        }

        [Fact]
        public void AutoGrupowanie_GroupsTransactionsByItsPhrases()
        {
            var account = new TestAccount();
            var plugin = new NotifyAutoGrupowanie();
            plugin.NotifySettings.PhraseGroupMappings.Add(new PhraseGroupMapping { TransactionType = "-", Phrase = "energa prąd", Group = "Media", Status = "Do zapłaty" });
            plugin.Init(account, Smtp());
            var bill = Tr(-120m, "ENERGA OBROT SA\r\nRachunek za prąd 05/2024");
            var income = Tr(120m, "ENERGA OBROT SA\r\nZwrot nadpłaty za prąd");
            plugin.AddTransaction(bill);
            plugin.AddTransaction(income);

            plugin.SendNotify();

            Assert.Equal("Media", bill.TransactionGroupName);
            Assert.Equal("Do zapłaty", bill.TransactionStatusName);
            Assert.Null(income.TransactionGroupName);
            Assert.Equal(new[] { bill }, account.Updated);
        }

        [Fact]
        public void AutoDruk_QueuesOnlyTheTransactionsItsRulesLetThrough()
        {
            var plugin = new AutoDrukProbe();
            plugin.NotifySettings.PrzychodzaceOnly = true;
            plugin.NotifySettings.IgnoredTransactions.Add(new IgnoredTransactionKeywords { TransactionDescription = "prowizja przelew" });

            plugin.AddTransaction(Tr(-50m, "Zakup materiałów"));
            plugin.AddTransaction(Tr(5m, "Zwrot: prowizja za przelew"));
            plugin.AddTransaction(Tr(250m, "Zapłata za fakturę FV/1/2024"));

            Assert.Equal(1, plugin.Queued);
        }

        [Fact]
        public void Email_QueuesOnlyTheTransactionsItsRulesLetThrough()
        {
            var plugin = new EmailProbe();
            plugin.NotifySettings.IgnoredTransactions.Add(new IgnoredTransactionKeywords { TransactionType = "kapitalizacja odsetek" });

            plugin.AddTransaction(Tr(0.12m, "Odsetki", "KAPITALIZACJA ODSETEK"));
            plugin.AddTransaction(Tr(-80m, "Opłata abonamentowa"));
            Assert.Equal(1, plugin.Queued);

            plugin.NotifySettings.PrzychodzaceOnly = true;
            plugin.AddTransaction(Tr(-80m, "Opłata abonamentowa"));
            plugin.AddTransaction(Tr(300m, "Zapłata za fakturę FV/2/2024"));
            Assert.Equal(2, plugin.Queued);
        }

        [Fact]
        public void Sellasist_BooksPaymentOnOrderOfItsApi_AndSendsTheStatusChange()
        {
            int port;
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            var puts = new List<Tuple<string, string>>();
            using (var api = new HttpListener())
            {
                api.Prefixes.Add("http://127.0.0.1:" + port + "/");
                api.Start();
                var server = new Thread(() =>
                {
                    while (api.IsListening)
                    {
                        HttpListenerContext ctx;
                        try { ctx = api.GetContext(); } catch { return; }
                        string path = ctx.Request.Url.AbsolutePath, body;
                        using (var r = new StreamReader(ctx.Request.InputStream, Encoding.UTF8)) body = r.ReadToEnd();
                        string answer = "[]";
                        if (path == "/api/v1/statuses")
                            answer = "[{\"id\":\"1\",\"name\":\"Nowe\"},{\"id\":\"2\",\"name\":\"Opłacone\"}]";
                        else if (path == "/api/v1/orders" && ctx.Request.QueryString["status_id"] == "1")
                            answer = "[{\"id\":\"123\",\"date\":\"2024-05-01 10:00:00\",\"status\":{\"id\":\"1\"},\"payment\":{\"status\":\"unpaid\",\"name\":\"Przelew\",\"cod\":0},\"total\":150.00,\"email\":\"jan@example.com\",\"bill_address\":{\"name\":\"Jan\",\"surname\":\"Kowalski\",\"company_name\":\"\"}}]";
                        else if (ctx.Request.HttpMethod == "PUT")
                        {
                            lock (puts) puts.Add(Tuple.Create(path, body));
                            answer = "{\"result\":\"success\"}";
                        }
                        byte[] bytes = Encoding.UTF8.GetBytes(answer);
                        ctx.Response.ContentType = "application/json";
                        ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                        ctx.Response.Close();
                    }
                }) { IsBackground = true };
                server.Start();

                var plugin = new NotifySellasist();
                plugin.NotifySettings.ApiSettings.APIUrl = "http://127.0.0.1:" + port + "/";
                plugin.NotifySettings.ApiSettings.APIKey = "klucz";
                plugin.NotifySettings.BookByOrderNumber = true;
                plugin.NotifySettings.BookingSectionMappings.Add(new SectionMapping { BookTransactionInSection = true, SectionBeforeBooking = "1", SectionAfterBooking = "2" });
                plugin.Init(new TestAccount(), Smtp());
                plugin.AddTransaction(Tr(150m, "Jan Kowalski\r\nZapłata za zamówienie 123"));

                Assert.True(plugin.SendNotify((ManualResetEvent)null).WaitOne(TimeSpan.FromSeconds(60)));
                api.Stop();
            }

            var put = Assert.Single(puts);
            Assert.Equal("/api/v1/orders/123", put.Item1);
            var sent = JObject.Parse(put.Item2);
            Assert.Equal(2, sent["status"].Value<int>());
            Assert.Equal("paid", sent["payment_status"].Value<string>());
            Assert.Equal(150m, sent["paid"].Value<decimal>());
        }
    }
}
