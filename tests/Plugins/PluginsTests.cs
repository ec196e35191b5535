using System;
using System.Collections.Generic;
using dorvaRel.Configuration;
using IAutoOrderBooking;
using INotify.Classes;
using Newtonsoft.Json.Linq;
using Xunit;
using static dorvaRel.Tests.PluginTestKit;

namespace dorvaRel.Tests.Plugins
{
    /// <summary>
    /// The booking engine (023), 056's bases and the plug-ins 005, 014, 020 and 022, run through their own code.
    /// </summary>
    public class PluginsTests
    {
        public PluginsTests()
        {
            // As the program's start does: the booking engine and the e-mail plug-in read their
            // templates from config\plugins beside the program.
            AppConfiguration.Instance.ApplicationStartupPath = AppDomain.CurrentDomain.BaseDirectory;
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
        public void Email_AfterAFailedSend_GoesOnWithTheQueueWhenNoTechnicalAddressIsSet()
        {
            // A port nobody listens on: every send fails, as when the mail server is down.
            var free = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            free.Start();
            int port = ((System.Net.IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            var smtp = Smtp();
            smtp.Port = port;

            var plugin = new NotifyEmail();
            plugin.NotifySettings.SendTo = "jan@example.com";
            var failed = new System.Threading.AutoResetEvent(false);
            var passes = new System.Threading.SemaphoreSlim(0);
            var errs = new List<string>(); plugin.ExceptionOccurred += (s, e) => { lock (errs) errs.Add(e.Exception.ToString()); failed.Set(); };
            plugin.PostToastNotification += (s, e) => { if (e.Message.StartsWith("Zakończono")) passes.Release(); };
            plugin.Init(new TestAccount(), smtp);

            plugin.AddTransaction(Tr(1, 100m, 1100m, "Zapłata za fakturę FV/3/2024", "JAN KOWALSKI", AccountNumber));
            plugin.SendNotify();
            Assert.True(passes.Wait(TimeSpan.FromSeconds(30)), "first notification not processed" + string.Join("\n", errs));
            Assert.True(failed.WaitOne(TimeSpan.FromSeconds(30)), "first send did not fail");

            plugin.AddTransaction(Tr(2, 200m, 1300m, "Zapłata za fakturę FV/4/2024", "JAN KOWALSKI", AccountNumber));
            plugin.SendNotify();
            Assert.True(passes.Wait(TimeSpan.FromSeconds(30)), "the queue stopped after the failed send" + string.Join("\n", errs));
        }

        [Fact]
        public void Sellasist_RecordsAsPaidTheAmountTheBookingGivesIt()
        {
            var puts = new List<string>();
            using (var api = new LocalApi(c =>
            {
                if (c.Path == "/api/v1/statuses")
                    return "[{\"id\":\"1\",\"name\":\"Nowe\"},{\"id\":\"2\",\"name\":\"Opłacone\"}]";
                if (c.Method == "PUT")
                {
                    lock (puts) puts.Add(c.Body);
                    return "{\"result\":\"success\"}";
                }
                return "[]";
            }))
            {
                var engine = new SellasistAutoOrderBooking();
                engine.SetConnecivity(api.Url, "", "klucz", "", "", 0);
                var rules = new INotify.NotifySettingsBase { MarkTransactionAsPaid = true };
                rules.BookingSectionMappings.Add(new SectionMapping { BookTransactionInSection = true, SectionBeforeBooking = "1", SectionAfterBooking = "2" });
                engine.BookingRules = rules;
                engine.GetOrderStates();

                // One transfer of 250 of which 100 pays this order.
                Assert.True(engine.UpdateReceivedPaymentData(new Order { Id = "123", OrderStatus = "1" }, Tr(250m, "Jan Kowalski\r\nZapłata za zamówienia 123 i 124"), 100m));
            }

            Assert.Equal(100m, JObject.Parse(Assert.Single(puts))["paid"].Value<decimal>());
        }

        [Fact]
        public void Sellasist_BooksPaymentOnOrderOfItsApi_AndSendsTheStatusChange()
        {
            var puts = new List<Tuple<string, string>>();
            using (var api = new LocalApi(c =>
            {
                if (c.Path == "/api/v1/statuses")
                    return "[{\"id\":\"1\",\"name\":\"Nowe\"},{\"id\":\"2\",\"name\":\"Opłacone\"}]";
                if (c.Path == "/api/v1/orders" && c.Query["status_id"] == "1")
                    return "[{\"id\":\"123\",\"date\":\"2024-05-01 10:00:00\",\"status\":{\"id\":\"1\"},\"payment\":{\"status\":\"unpaid\",\"name\":\"Przelew\",\"cod\":0},\"total\":150.00,\"email\":\"jan@example.com\",\"bill_address\":{\"name\":\"Jan\",\"surname\":\"Kowalski\",\"company_name\":\"\"}}]";
                if (c.Method == "PUT")
                {
                    lock (puts) puts.Add(Tuple.Create(c.Path, c.Body));
                    return "{\"result\":\"success\"}";
                }
                return "[]";
            }))
            {
                var plugin = new NotifySellasist();
                plugin.NotifySettings.ApiSettings.APIUrl = api.Url;
                plugin.NotifySettings.ApiSettings.APIKey = "klucz";
                plugin.NotifySettings.BookByOrderNumber = true;
                plugin.NotifySettings.BookingSectionMappings.Add(new SectionMapping { BookTransactionInSection = true, SectionBeforeBooking = "1", SectionAfterBooking = "2" });
                plugin.Init(new TestAccount(), Smtp());

                RunWorker(plugin, Tr(150m, "Jan Kowalski\r\nZapłata za zamówienie 123"));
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
