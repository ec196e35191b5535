using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using dorvaRel.Configuration;
using Newtonsoft.Json.Linq;
using Xunit;
using static dorvaRel.Tests.PluginTestKit;

namespace dorvaRel.Tests.PluginsWebBooking
{
    /// <summary>
    /// The web-service booking plug-ins 003, 006, 007, 011, 021 and the booking library 019, run through
    /// their own code against a local listener that answers from each test's data. (012 books into a Firebird
    /// database, not a web service: it has no test here.)
    /// </summary>
    public class PluginsWebBookingTests
    {
        public PluginsWebBookingTests()
        {
            // As the program's start does: the booking engine reads its templates from config\plugins beside the program.
            AppConfiguration.Instance.ApplicationStartupPath = AppDomain.CurrentDomain.BaseDirectory;
        }

        /// <summary>Init, queue the transaction and wait for the plug-in's worker to finish its pass, as the program does.</summary>
        static void Run(INotify.NotifyBase4 plugin, TestAccount account, ITransaction.ITransaction t)
        {
            plugin.Init(account, Smtp());
            RunWorker(plugin, t);
        }

        /// <summary>
        /// For the booking library whose plug-in class isn't in the tree: one pass as the plug-in bases' worker makes it
        /// (Start, GetOrders, ProcessTransactionsWithOrderNumber), with a plug-in base as the engine's logger.
        /// </summary>
        static bool Book(IAutoOrderBooking.AutoOrderBookingWeb engine, INotify.NotifySettingsBase rules, TestAccount account, ITransaction.ITransaction t)
        {
            engine.Logger = new INotify.BookingNotifyBase();
            engine.Account = account;
            engine.BookingRules = rules;
            engine.Start();
            return engine.ProcessTransactionsWithOrderNumber(t, engine.GetOrders(), new IAutoOrderBooking.MatchDataCollector(), engine.Logger.LogMsg);
        }

        /// <summary>A plug-in base whose worker pass is run by the test.</summary>
        class PassProbe : INotify.NotifyBase4 { public void EndPass() { SetOwnAwaitersReady(); } }

        [Fact]
        public void WorkerPass_ReleasesEveryCallerThatAskedBeforeIt()
        {
            var plugin = new PassProbe();
            var first = plugin.SendNotify((System.Threading.ManualResetEvent)null);
            var second = plugin.SendNotify((System.Threading.ManualResetEvent)null);

            plugin.EndPass();

            Assert.True(first.WaitOne(0));
            Assert.True(second.WaitOne(0));
            Assert.True(plugin.IsWorkDone());
        }

        [Fact]
        public void Systim_BooksPaymentOnTheInvoiceItsApiLists()
        {
            using (var api = new LocalApi(c =>
            {
                switch (c.Query["act"])
                {
                    case "login": return "{\"error\":{\"code\":0},\"result\":{\"token\":\"T0K3N\"}}";
                    case "listSellInvoices": return "{\"error\":{\"code\":0},\"result\":{\"55\":{\"zaplacono\":\"0\",\"data_wystawienia\":\"2024-05-01\",\"pelny_numer\":\"FV/7/2024\",\"numer_faktury\":\"7\",\"kontrahent\":\"Jan Kowalski\",\"kwota_brutto\":\"150.50\"}}}";
                    case "addPayment": return "{\"error\":{\"code\":0}}";
                    default: return "{\"error\":{\"code\":0},\"result\":[]}";
                }
            }))
            {
                var plugin = new NotifySystim();
                plugin.NotifySettings.ApiSettings.APIUrl = api.Url;
                plugin.NotifySettings.Auth.Login = "biuro";
                plugin.NotifySettings.Auth.Password = "haslo";
                var account = new TestAccount();
                var t = Tr(150.50m, "Jan Kowalski\r\nZapłata za fakturę FV/7/2024");

                Run(plugin, account, t);

                var post = Assert.Single(api.Sent("POST"));
                Assert.Equal("addPayment", post.Query["act"]);
                Assert.Equal("T0K3N", post.Query["token"]);
                var sent = Form(post.Body);
                Assert.Equal("55", sent["id_faktury"]);
                Assert.Equal("150,50", sent["kwota"]);
                Assert.Equal("0", sent["dotyczy"]);
                Assert.Equal(new[] { t }, account.Updated);
            }
        }
    
        [Fact]
        public void Systim_BooksOnTheInvoiceTheAmountTheBookingGivesIt()
        {
            using (var api = new LocalApi(c => "{\"error\":{\"code\":0}}"))
            {
                var engine = new SystimAutoOrderBooking();
                engine.SetConnecivity(api.Url, "", "", "", "", 1000);

                // One transfer of 200 of which 150.50 pays this invoice.
                Assert.True(engine.UpdateReceivedPaymentData(new IAutoOrderBooking.Order { Id = "55" }, Tr(200m, "Jan Kowalski\r\nZapłata za faktury FV/7/2024 i FV/8/2024"), 150.50m));

                var sent = Form(Assert.Single(api.Sent("POST")).Body);
                Assert.Equal("55", sent["id_faktury"]);
                Assert.Equal("150,50", sent["kwota"]);
            }
        }

        [Fact]
        public void InFakt_MarksPaidTheInvoiceItsApiLists()
        {
            const string invoice = "<entity><id>901</id><invoice-date>2024-05-02</invoice-date><number>FV/8/2024</number><notes></notes><status>sent</status>"
                + "<client-first-name>Jan</client-first-name><client-last-name>Kowalski</client-last-name><gross-price>24600</gross-price><paid-price>0</paid-price><paid-date></paid-date></entity>";
            using (var api = new LocalApi(c =>
                c.Path.EndsWith("/invoices.xml") && (c.RawUrl.Contains("q[id_eq]=901") || c.Query["offset"] == "0")
                    ? "<invoices><entities>" + invoice + "</entities></invoices>"
                    : c.Path.EndsWith(".xml") ? "<invoices><entities></entities></invoices>" : "{}"))
            {
                var plugin = new NotifyInFakt();
                plugin.NotifySettings.ApiSettings.APIUrl = api.Url + "v3/";
                plugin.NotifySettings.ApiSettings.APIKey = "klucz";
                var account = new TestAccount();
                var t = Tr(246m, "Jan Kowalski\r\nZapłata za fakturę FV/8/2024");

                Run(plugin, account, t);

                var post = Assert.Single(api.Sent("POST"));
                Assert.Equal("/v3/invoices/901/paid.json", post.Path);
                Assert.Equal("klucz", post.Headers["X-inFakt-ApiKey"]);
                Assert.Equal(DateTime.Today.ToString("yyyy-MM-dd"), JObject.Parse(post.Body)["paid_date"].Value<string>());
                Assert.Equal(new[] { t }, account.Updated);
            }
        }
    
        [Fact]
        public void RedCart_MovesThePaidOrderOfItsApiToTheMappedStatus()
        {
            using (var api = new LocalApi(c =>
            {
                var q = JObject.Parse(Form(c.Body)["json"]);
                switch (q["module"] + "." + q["method"])
                {
                    case "ordersStatus.select": return "{\"orders_status\":[{\"orders_status_id\":\"1\",\"orders_status_name\":\"Nowe\"},{\"orders_status_id\":\"2\",\"orders_status_name\":\"Opłacone\"}]}";
                    case "orders.select": return q["parameters"][0]["orders_status_id"].ToString() != "1" ? "{\"count\":0}"
                        : "{\"count\":1,\"customers\":[{\"orders_id\":\"77\",\"orders_date\":\"2024-05-03 12:00:00\",\"orders_status_id\":\"1\",\"cart_add_info\":\"\",\"couriers_nr\":\"\","
                        + "\"orders_total\":\"90.00\",\"shipping_value\":\"12.50\",\"customers_first_name\":\"Jan\",\"customers_last_name\":\"Kowalski\",\"i_customers_firms\":\"\",\"customers_firms\":\"\",\"customers_mail\":\"jan@example.com\"}]}";
                    default: return "{\"count\":1}";
                }
            }))
            {
                var plugin = new NotifyRedCart();
                plugin.NotifySettings.ApiSettings.APIUrl = api.Url + "api/";
                plugin.NotifySettings.ApiSettings.APIKey = "klucz";
                plugin.NotifySettings.BookingSectionMappings.Add(new IAutoOrderBooking.SectionMapping { BookTransactionInSection = true, SectionBeforeBooking = "1", SectionAfterBooking = "2" });
                var account = new TestAccount();
                var t = Tr(102.50m, "Jan Kowalski\r\nZapłata za zamówienie 77");

                Run(plugin, account, t);

                var update = api.Sent("POST").Select(c => JObject.Parse(Form(c.Body)["json"])).Single(q => (string)q["method"] == "update");
                Assert.Equal("klucz", (string)update["key"]);
                Assert.Equal(77, (int)update["parameters"][0]["orders_id"]);
                Assert.Equal(2, (int)update["parameters"][0]["orders_status_id"]);
                Assert.Equal(new[] { t }, account.Updated);
            }
        }
    
        [Fact]
        public void Magento2_SetsTheMappedStatusOnThePaidOrderOfItsApi()
        {
            using (var api = new LocalApi(c =>
            {
                if (c.Path == "/index.php/rest/V1/integration/admin/token") return "\"t0k3n\"";
                if (c.Path == "/index.php/rest/V1/orders" && c.RawUrl.Contains("[value]=pending&"))
                    return "{\"items\":[{\"entity_id\":5,\"increment_id\":\"000000005\",\"status\":\"pending\",\"created_at\":\"2024-05-03 10:00:00\",\"base_grand_total\":210.99,"
                        + "\"billing_address\":{\"firstname\":\"Jan\",\"lastname\":\"Kowalski\",\"email\":\"jan@example.com\"}}]}";
                if (c.Path.EndsWith("/comments")) return "true";
                return "{\"items\":[]}";
            }))
            {
                var plugin = new NotifyMagento2();
                plugin.NotifySettings.ApiSettings.APIUrl = api.Url;
                plugin.NotifySettings.ApiSettings.Login = "admin";
                plugin.NotifySettings.ApiSettings.Password = "haslo";
                plugin.NotifySettings.BookingSectionMappings.Add(new IAutoOrderBooking.SectionMapping { BookTransactionInSection = true, SectionBeforeBooking = "pending", SectionAfterBooking = "paid_dalrira" });
                var account = new TestAccount();
                var t = Tr(210.99m, "Jan Kowalski\r\nZapłata za zamówienie 000000005");

                Run(plugin, account, t);

                var login = JObject.Parse(api.Sent("POST").First().Body);
                Assert.Equal("admin", (string)login["username"]);
                var comment = api.Sent("POST").Single(c => c.Path.EndsWith("/comments"));
                Assert.Equal("/index.php/rest/V1/orders/5/comments", comment.Path);
                Assert.Equal("Bearer t0k3n", comment.Headers["Authorization"]);
                Assert.Equal("paid_dalrira", (string)JObject.Parse(comment.Body)["statusHistory"]["status"]);
                Assert.Equal(new[] { t }, account.Updated);
            }
        }
    
        [Fact]
        public void Ksiegowosc360_SendsSignedPaymentForTheInvoiceItsApiLists()
        {
            // The service answers JSON wrapped in a quoted string.
            Func<string, string> quoted = Newtonsoft.Json.JsonConvert.ToString;
            using (var api = new LocalApi(c =>
                c.Path.EndsWith("/getinvoices") ? quoted("[{\"InvoiceNo\":\"FS/3/2024\",\"DocumentDate\":\"2024-05-04T00:00:00\",\"CustomerName\":\"Jan Kowalski\",\"TotalSum\":99.90,\"PaidAmount\":0,\"SIHId\":\"314\"}]")
                : c.Path.EndsWith("/sendpayment") ? quoted("{\"InvoiceId\":314}") : quoted("[]")))
            {
                var plugin = new Notify360Ksiegowosc();
                plugin.NotifySettings.ApiSettings.APIUrl = api.Url + "api/v1/";
                plugin.NotifySettings.ApiSettings.APIID = "firma1";
                plugin.NotifySettings.ApiSettings.APIKey = "sekret";
                var account = new TestAccount();
                var t = Tr(99.90m, "Jan Kowalski\r\nZapłata za fakturę FS/3/2024");

                Run(plugin, account, t);

                var post = Assert.Single(api.Sent("POST"));
                Assert.Equal("/api/v1/sendpayment", post.Path);
                var sent = JObject.Parse(post.Body);
                Assert.Equal("FS/3/2024", (string)sent["InvoiceNo"]);
                Assert.Equal(99.90m, (decimal)sent["Amount"]);
                Assert.Equal(account.AccountNumber, (string)sent["IBAN"]);
                // Signed with the API key over ApiId + timestamp + body.
                string timestamp = post.Query["timestamp"];
                var hmac = new System.Security.Cryptography.HMACSHA256(Encoding.ASCII.GetBytes("sekret"));
                string signature = Convert.ToBase64String(hmac.ComputeHash(Encoding.ASCII.GetBytes("firma1" + timestamp + post.Body)));
                Assert.EndsWith("&signature=" + signature, post.RawUrl);
                Assert.Equal(new[] { t }, account.Updated);
            }
        }
    
        [Fact]
        public void Ksiegowosc360_SendsAsPaymentTheAmountTheBookingGivesIt()
        {
            Func<string, string> quoted = Newtonsoft.Json.JsonConvert.ToString;
            using (var api = new LocalApi(c => c.Path.EndsWith("/sendpayment") ? quoted("{\"InvoiceId\":314}") : quoted("[]")))
            {
                var engine = new Ksiegowosc360AutoOrderBooking();
                engine.SetConnecivity(api.Url + "api/v1/", "firma1", "sekret", "", "", 1000);
                engine.Account = new TestAccount();
                var invoice = new IAutoOrderBooking.Order { Id = "314", OrderItem = "SIHId:314", OrderNumber = "FS/3/2024", Customer = "Jan Kowalski" };

                // One transfer of 150 of which 99.90 pays this invoice.
                Assert.True(engine.UpdateReceivedPaymentData(invoice, Tr(150m, "Jan Kowalski\r\nZapłata za faktury FS/3/2024 i FS/4/2024"), 99.90m));

                Assert.Equal(99.90m, (decimal)JObject.Parse(Assert.Single(api.Sent("POST")).Body)["Amount"]);
            }
        }

        [Fact]
        public void PrestaShop_AddsPaidStatusToTheOrderItsApiLists()
        {
            var answers = new Dictionary<string, string>
            {
                { "/api/currencies", "<currencies><currency id=\"1\"/></currencies>" },
                { "/api/currencies/1", "<currency><iso_code>PLN</iso_code></currency>" },
                { "/api/order_states", "<order_states><order_state id=\"10\"/><order_state id=\"2\"/></order_states>" },
                { "/api/order_states/10", "<order_state><paid>0</paid><name><language id=\"1\">Oczekiwanie na przelew</language></name></order_state>" },
                { "/api/order_states/2", "<order_state><paid>1</paid><name><language id=\"1\">Płatność zaakceptowana</language></name></order_state>" },
                { "/api/orders", "<orders><order id=\"8\"/></orders>" },
                { "/api/orders/8", "<order><id>8</id><id_customer>3</id_customer><date_add>2024-05-06 09:00:00</date_add><reference>XKBKNABJK</reference><current_state>10</current_state>"
                    + "<shipping_number></shipping_number><total_paid_tax_incl>59.99</total_paid_tax_incl><total_paid_real>0.000000</total_paid_real></order>" },
                { "/api/customers/3", "<customer><firstname>Jan</firstname><lastname>Kowalski</lastname><email>jan@example.com</email></customer>" },
                { "/api/order_histories", "<order_history><id_order_state/><id_order/><id_employee/><date_add/></order_history>" },
            };
            using (var api = new LocalApi(c => "<prestashop>" + (c.Method == "POST" ? "<order_history><id>1</id></order_history>" : answers[c.Path]) + "</prestashop>"))
            {
                var engine = new PrestaShopAutoOrderBooking();
                engine.SetConnecivity(api.Url + "api/", "", "klucz", "1", "1.6", 0);
                var rules = new INotify.NotifySettingsBase { BookByOrderNumber = true, TransactionProcessedComment = "NumerTransakcji" };
                rules.BookingSectionMappings.Add(new IAutoOrderBooking.SectionMapping { BookTransactionInSection = true, SectionBeforeBooking = "10", SectionAfterBooking = "2" });
                var account = new TestAccount();
                var t = Tr(59.99m, "Jan Kowalski\r\nZapłata za zamówienie XKBKNABJK");

                Assert.True(Book(engine, rules, account, t));

                var post = Assert.Single(api.Sent("POST"));
                Assert.Equal("/api/order_histories", post.Path);
                Assert.Equal("Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes("klucz:")), post.Headers["Authorization"]);
                var history = System.Xml.Linq.XDocument.Parse(post.Body).Root.Element("order_history");
                Assert.Equal("8", history.Element("id_order").Value);
                Assert.Equal("2", history.Element("id_order_state").Value);
                Assert.Equal(new[] { t }, account.Updated);
            }
        }
    }
}
