using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using dorvaRel.Configuration;
using IAutoOrderBooking;
using Newtonsoft.Json.Linq;
using Xunit;
using static dorvaRel.Tests.PluginTestKit;

namespace dorvaRel.Tests.PluginsWebOrderBooking
{
    /// <summary>
    /// The order/invoice booking plug-ins 033, 039, 042, 045 and the booking libraries 029, 048, each run through its own
    /// code against a local web service that answers from the test's data.
    /// </summary>
    public class PluginsWebOrderBookingTests
    {
        public PluginsWebOrderBookingTests()
        {
            // As the program's start does: the booking engine reads its templates from config\plugins beside the program.
            AppConfiguration.Instance.ApplicationStartupPath = AppDomain.CurrentDomain.BaseDirectory;
        }

        /// <summary>The log a plug-in's host gives a booking library; errors are kept for the assertion messages.</summary>
        class TestLogger : IAutoOrderBooking.Interface.ILogger
        {
            readonly StringBuilder log = new StringBuilder();
            public string LogMessages { get { lock (log) return log.ToString(); } }
            public void LogMsg(string msg, bool forceLogMsg = false) { lock (log) log.AppendLine(msg); }
            public void LogEx(Exception ex) { LogMsg(ex.ToString()); }
            public void LogEx(Exception ex, string msg) { LogMsg(msg + ": " + ex); }
            public void MsgBox(string msg) { LogMsg(msg); }
        }

        /// <summary>Hands the transaction to the plug-in as the program does, waits for its worker's pass and returns the plug-in's log.</summary>
        static string Run(INotify.BookingNotifyBase plugin, ITransaction.ITransaction t)
        {
            plugin.Init(new TestAccount(), Smtp());
            plugin.LoggingEnabled = true;
            RunWorker(plugin, t);
            return plugin.LogMessages;
        }

        [Fact]
        public void FirmaoOrdersOffers_BooksPaymentOnTheOfferItsApiLists_AndMovesItToTheMappedStatus()
        {
            using (var api = new LocalApi(c =>
            {
                if (c.Method == "GET" && c.Path == "/svc/v1/offers" && c.Query["offerStatus(eq)"] == "WAITING_FOR_PAYMENT")
                    return "{\"totalSize\":2,\"data\":[" +
                           "{\"id\":7,\"creationDate\":\"2024-05-01T10:00:00\",\"documentNumber\":\"OF/7/2024\",\"customerName\":\"Jan Kowalski\",\"offerStatus\":\"WAITING_FOR_PAYMENT\",\"bruttoPrice\":250.00}," +
                           "{\"id\":8,\"creationDate\":\"2024-05-02T10:00:00\",\"documentNumber\":\"OF/8/2024\",\"customerName\":\"Anna Nowak\",\"offerStatus\":\"WAITING_FOR_PAYMENT\",\"bruttoPrice\":250.00}]}";
                if (c.Method == "GET" && c.Path == "/svc/v1/offers" && c.Query["id(eq)"] != null)
                    return "{\"totalSize\":1,\"data\":[{\"id\":" + c.Query["id(eq)"] + ",\"paidValue\":0}]}";
                if (c.Method == "PUT") return "{\"changelog\":[]}";
                return "{\"totalSize\":0,\"data\":[]}";
            }))
            {
                var plugin = new NotifyFirmaoOrdersOffers();
                plugin.NotifySettings.ApiSettings.APIUrl = api.Url;
                plugin.NotifySettings.Auth.Login = "biuro";
                plugin.NotifySettings.Auth.Password = "haslo";
                plugin.NotifySettings.BookingSectionMappings.Add(new SectionMapping { BookTransactionInSection = true, SectionBeforeBooking = "WAITING_FOR_PAYMENT", SectionAfterBooking = "ACCEPTED" });

                string log = Run(plugin, Tr(250m, "Anna Nowak\r\nZapłata za ofertę OF/8/2024"));

                var puts = api.Sent("PUT");
                Assert.True(puts.Length == 2, log);
                Assert.All(puts, p => Assert.Equal("/svc/v1/offers/8", p.Path));
                Assert.Equal(250.00m, JObject.Parse(puts[0].Body)["paidValue"].Value<decimal>());
                Assert.Equal(DateTime.Today.ToString("yyyy-MM-dd"), JObject.Parse(puts[0].Body)["paymentDate"].Value<string>());
                Assert.Equal("ACCEPTED", JObject.Parse(puts[1].Body)["offerStatus"].Value<string>());
            }
        }

        [Fact]
        public void SkyShop_MarksTheListedOrderPaid_AndSetsTheMappedStatus()
        {
            using (var api = new LocalApi(c =>
            {
                if (c.Query["function"] == "getOrders" && c.Query["search"] == "ord_paid=0[AND]ord_status=new")
                    return "{\"0\":{\"ord_id\":\"1234\",\"ord_date\":\"2024-05-01 10:00:00\",\"ord_status\":\"new\",\"ord_note_admin\":null,\"ord_payment_id\":\"2\",\"ord_package_code\":null," +
                           "\"ord_prods_price\":\"180.00\",\"ord_ship_price\":\"15.50\",\"ord_firstname\":\"Jan\",\"ord_lastname\":\"Kowalski\",\"ord_email\":\"jan@example.com\",\"ord_alle_userlogin\":null,\"ord_bill_company\":null}}";
                if (c.Query["function"] == "changeOrderStatus") return "OK";
                return "{}";
            }))
            {
                var plugin = new NotifySkyShop();
                plugin.NotifySettings.ApiSettings.APIUrl = api.Url;
                plugin.NotifySettings.ApiSettings.APIKey = "klucz";
                plugin.NotifySettings.BookingSectionMappings.Add(new SectionMapping { BookTransactionInSection = true, SectionBeforeBooking = "new", SectionAfterBooking = "waiting_for_shipment" });

                string log = Run(plugin, Tr(195.50m, "Jan Kowalski\r\nZamówienie nr 1234"));

                var change = api.Calls.Where(c => c.Query["function"] == "changeOrderStatus").ToArray();
                Assert.True(change.Length == 1, log);
                Assert.Equal("/api/", change[0].Path);
                Assert.Equal("1234", change[0].Query["ord_id"]);
                Assert.Equal("1", change[0].Query["paid"]);
                Assert.Equal("waiting_for_shipment", change[0].Query["status"]);
                Assert.Equal("klucz", change[0].Query["APIkey"]);
            }
        }

        [Fact]
        public void WFirma_AddsThePaymentToTheUnpaidInvoiceItsApiLists_WithItsNote()
        {
            const string invoice = "<invoice><id>501</id><date>2024-05-01</date><fullnumber>FV 12/2024</fullnumber><type>normal</type><remaining>369.00</remaining>" +
                                   "<contractor><email>jan@example.com</email></contractor><contractor_detail><name>Jan Kowalski</name></contractor_detail></invoice>";
            using (var api = new LocalApi(c =>
            {
                if (c.Path == "/invoices/find")
                    return XDocument.Parse(c.Body).Root.Element("invoices").Element("parameters").Element("page").Value == "1"
                        ? "<api><invoices>" + invoice + "</invoices><status><code>OK</code></status></api>"
                        : "<api><invoices></invoices><status><code>OK</code></status></api>";
                if (c.Path == "/expenses/find") return "<api><expenses></expenses><status><code>OK</code></status></api>";
                if (c.Path == "/invoices/get/501") return "<api><invoices>" + invoice + "</invoices><status><code>OK</code></status></api>";
                if (c.Path == "/payments/add")
                    return "<api><payments><payment><id>9001</id></payment></payments><status><code>OK</code></status></api>";
                if (c.Path == "/notes/add") return "<api><notes><note><id>1</id></note></notes><status><code>OK</code></status></api>";
                return "<api><status><code>NOT FOUND</code></status></api>";
            }, "text/xml"))
            {
                var plugin = new NotifyWFirma();
                plugin.NotifySettings.ApiSettings.APIUrl = api.Url + "?company_id=77";
                plugin.NotifySettings.Auth.Login = "klucz-dostepu";
                plugin.NotifySettings.Auth.Password = "klucz-tajny";

                string log = Run(plugin, Tr(369m, "Jan Kowalski\r\nZapłata za fakturę FV 12/2024"));

                var payment = api.Sent("POST", "/payments/add");
                Assert.True(payment.Length == 1, log);
                Assert.Equal("?company_id=77", payment[0].QueryText);
                var p = XDocument.Parse(payment[0].Body).Root.Element("payments").Element("payment");
                Assert.Equal("invoice", p.Element("object_name").Value);
                Assert.Equal("501", p.Element("object_id").Value);
                Assert.Equal(369m, decimal.Parse(p.Element("value").Value, System.Globalization.CultureInfo.InvariantCulture));
                Assert.Equal(DateTime.Today.ToString("yyyy-MM-dd"), p.Element("date").Value);
                var note = Assert.Single(api.Sent("POST", "/notes/add"));
                Assert.Equal("9001", XDocument.Parse(note.Body).Root.Element("notes").Element("note").Element("object_id").Value);
            }
        }

        /// <summary>
        /// Drives a booking library as the booking plug-ins' loop does: hands it the log, account and rules, sets its
        /// connection, lists the orders through it and books the transaction on them.
        /// </summary>
        static bool Book(AutoOrderBookingWeb booking, INotify.NotifySettingsBase rules, string url, ITransaction.ITransaction t, TestLogger log, int latency)
        {
            booking.Logger = log;
            booking.Account = new TestAccount();
            booking.BookingRules = rules;
            booking.SetAuth("sklep", "haslo");
            booking.SetConnecivity(url, "", "", "", "", latency);
            var orders = booking.GetOrders();
            booking.Start();
            return booking.ProcessTransactionsWithOrderNumber(t, orders, new MatchDataCollector(), log.LogMsg);
        }

        [Fact]
        public void ClickShop_BooksPaymentOnTheListedOrder_SetsItsStatus_AndNotesIt()
        {
            var saves = new List<JArray>();
            using (var api = new LocalApi(c =>
            {
                var request = JObject.Parse(c.Body);
                var args = (JArray)request["params"];
                if ((string)request["method"] == "login") return args[0].ToString() == "sklep" && args[1].ToString() == "haslo" ? "\"sesja-1\"" : "false";
                if ((string)request["method"] == "logout") return "true";
                if (args[0].ToString() != "sesja-1") return "{\"error\":\"session\"}";
                switch (args[1].ToString())
                {
                    case "status.list":
                        return "[{\"status_id\":\"1\",\"translations\":{\"pl_PL\":{\"name\":\"Nowe\"}}},{\"status_id\":\"4\",\"translations\":{\"pl_PL\":{\"name\":\"Opłacone\"}}}]";
                    case "order.list.filter":
                        return args[2][0]["status_id"].ToString() == "1" && args[2][0]["paid"].ToString() == "0.00" ? "[101,102]" : "null";
                    case "order.info":
                        string id = args[2][0].ToString();
                        return "{\"order_id\":" + id + ",\"status_id\":\"1\",\"notes_priv\":\"\",\"date\":\"" + DateTime.Now.AddDays(-2).ToString("yyyy-MM-dd HH:mm:ss") + "\",\"sum\":\"149.99\",\"currency_rate\":\"1.0000\"," +
                               "\"email\":\"klient" + id + "@example.com\",\"billingAddress\":{\"firstname\":\"" + (id == "101" ? "Jan" : "Anna") + "\",\"lastname\":\"" + (id == "101" ? "Kowalski" : "Nowak") + "\",\"company\":\"\"}}";
                    case "order.save":
                        lock (saves) saves.Add((JArray)args[2]);
                        return "1";
                }
                return "null";
            }))
            {
                var rules = new INotify.NotifySettingsBase { BookByOrderNumber = true, MarkTransactionAsPaid = true };
                rules.BookingSectionMappings.Add(new SectionMapping { BookTransactionInSection = true, SectionBeforeBooking = "1", SectionAfterBooking = "4" });
                var log = new TestLogger();

                Assert.True(Book(new ClickShopAutoOrderBooking(), rules, api.Url, Tr(149.99m, "Anna Nowak\r\nZapłata za zamówienie nr 102"), log, 0), log.LogMessages);
            }

            Assert.Equal(3, saves.Count);
            Assert.All(saves, s => Assert.Equal(102, s[0].Value<int>()));
            Assert.Equal(149.99m, decimal.Parse(saves[0][1]["paid"].ToString(), System.Globalization.CultureInfo.InvariantCulture));
            Assert.Equal("4", saves[1][1]["status_id"].ToString());
            Assert.Contains("149.99", saves[2][1]["notes_priv"].ToString());
        }

        [Fact]
        public void ClickShop_SavesAsPaidTheAmountTheBookingGivesIt()
        {
            var saves = new List<JArray>();
            using (var api = new LocalApi(c =>
            {
                var request = JObject.Parse(c.Body);
                var args = (JArray)request["params"];
                if ((string)request["method"] == "login") return "\"sesja-1\"";
                if ((string)request["method"] == "logout") return "true";
                switch (args[1].ToString())
                {
                    case "status.list":
                        return "[{\"status_id\":\"1\",\"translations\":{\"pl_PL\":{\"name\":\"Nowe\"}}},{\"status_id\":\"4\",\"translations\":{\"pl_PL\":{\"name\":\"Opłacone\"}}}]";
                    case "order.save":
                        lock (saves) saves.Add((JArray)args[2]);
                        return "1";
                }
                return "null";
            }))
            {
                var engine = new ClickShopAutoOrderBooking();
                engine.Logger = new TestLogger();
                engine.SetAuth("sklep", "haslo");
                engine.SetConnecivity(api.Url, "", "", "", "", 0);
                var rules = new INotify.NotifySettingsBase { MarkTransactionAsPaid = true };
                rules.BookingSectionMappings.Add(new SectionMapping { BookTransactionInSection = true, SectionBeforeBooking = "1", SectionAfterBooking = "4" });
                engine.BookingRules = rules;
                engine.GetOrderStates();

                // One transfer of 300 of which 149.99 pays this order.
                Assert.True(engine.UpdateReceivedPaymentData(new Order { Id = "102", OrderStatus = "1" }, Tr(300m, "Anna Nowak\r\nZapłata za zamówienia 102 i 103"), 149.99m));
            }

            Assert.Equal(149.99m, decimal.Parse(saves[0][1]["paid"].ToString(), System.Globalization.CultureInfo.InvariantCulture));
        }

        [Fact]
        public void WooCommerce_SetsTheListedOrderPaid_MovesItToTheMappedStatus_AndAddsANote()
        {
            using (var api = new LocalApi(c =>
            {
                if (c.Method == "GET" && c.Path == "/wp-json/wc/v3/orders/statuses")
                    return "[{\"slug\":\"on-hold\",\"name\":\"Wstrzymane\"},{\"slug\":\"processing\",\"name\":\"W trakcie realizacji\"}]";
                if (c.Method == "GET" && c.Path == "/wp-json/wc/v3/orders" && c.Query["status"] == "on-hold" && c.Query["offset"] == "0")
                    return "[" + WooOrder(320, "Jan", "Kowalski") + "," + WooOrder(321, "Anna", "Nowak") + "]";
                if (c.Method == "GET") return "[]";
                return "{\"id\":" + c.Path.Split('/')[5] + "}";
            }))
            {
                var rules = new INotify.NotifySettingsBase { BookByOrderNumber = true, MarkTransactionAsPaid = true };
                rules.BookingSectionMappings.Add(new SectionMapping { BookTransactionInSection = true, SectionBeforeBooking = "on-hold", SectionAfterBooking = "processing" });
                var log = new TestLogger();

                Assert.True(Book(new WooCommerceAutoOrderBooking(), rules, api.Url + "wp-json/wc/v3/", Tr(89.90m, "Anna Nowak\r\nZamówienie 321"), log, 1000), log.LogMessages);

                var puts = api.Sent("PUT");
                Assert.Equal(2, puts.Length);
                Assert.All(puts, p => Assert.Equal("/wp-json/wc/v3/orders/321", p.Path));
                Assert.True(JObject.Parse(puts[0].Body)["set_paid"].Value<bool>());
                Assert.Equal("processing", JObject.Parse(puts[1].Body)["status"].Value<string>());
                var note = Assert.Single(api.Sent("POST", "/wp-json/wc/v3/orders/321/notes"));
                Assert.Contains("89.90", JObject.Parse(note.Body)["note"].Value<string>());
            }
        }

        static string WooOrder(int id, string firstName, string lastName)
        {
            return "{\"id\":" + id + ",\"number\":\"" + id + "\",\"status\":\"on-hold\",\"date_created\":\"2024-05-01T10:00:00\",\"needs_payment\":true,\"date_paid\":null," +
                   "\"payment_method_title\":\"Przelew bankowy\",\"total\":\"89.90\",\"meta_data\":[],\"billing\":{\"first_name\":\"" + firstName + "\",\"last_name\":\"" + lastName + "\",\"email\":\"k@example.com\",\"company\":\"\"}}";
        }

        /// <summary>The shop's SOAP reply to an operation. Its part comes in the service's namespace, as Mono's WCF client reads an RPC reply.</summary>
        static string AtomStoreReply(string operation, string inner)
        {
            return "<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body><ns1:" + operation + "Response xmlns:ns1=\"http://schema.example.com\"><ns1:return>" +
                System.Security.SecurityElement.Escape(inner) + "</ns1:return></ns1:" + operation + "Response></s:Body></s:Envelope>";
        }

        /// <summary>The plug-in signed in to the shop's API at api, booking orders of the statuses given into status 2.</summary>
        static NotifyAtomStore AtomStore(LocalApi api, params string[] statuses)
        {
            var plugin = new NotifyAtomStore();
            plugin.NotifySettings.ApiSettings.APIUrl = api.Url;
            plugin.NotifySettings.ApiSettings.Login = "sklep";
            plugin.NotifySettings.ApiSettings.Password = "haslo";
            foreach (string status in statuses)
                plugin.NotifySettings.BookingSectionMappings.Add(new SectionMapping { BookTransactionInSection = true, SectionBeforeBooking = status, SectionAfterBooking = "2" });
            return plugin;
        }

        /// <summary>An unpaid new order of 210.00 by the customer named.</summary>
        static string AtomStoreOrder(int id, string first, string last)
        {
            return "<order><id>" + id + "</id><number>AS/" + id + "</number><paid>0.00</paid><statusID>1</statusID><created>2024-05-01 10:00:00</created><paymentMethod>Przelew</paymentMethod>" +
                "<trackingNumber></trackingNumber><source>sklep</source><order_sum>210.00</order_sum><client><paymentFirstName>" + first + "</paymentFirstName><paymentLastName>" + last +
                "</paymentLastName><email>k@example.com</email><paymentCompany></paymentCompany></client></order>";
        }

        [Fact]
        public void AtomStore_PaysTheOrderItsSoapApiLists_ForTheCustomerNamed_AndSetsTheMappedStatus()
        {
            using (var api = new LocalApi(c =>
            {
                var body = XDocument.Parse(c.Body).Root.Elements().Last().Elements().First();
                string operation = body.Name.LocalName;
                if (operation == "GetOrdersStatuses")
                    return AtomStoreReply(operation, "<orderStatuses><orderStatus><id>1</id><name>Nowe</name></orderStatus><orderStatus><id>2</id><name>Opłacone</name></orderStatus></orderStatuses>");
                if (operation == "GetOrdersSpecified" && body.Element("orderStatusId").Value == "1")
                    return AtomStoreReply(operation, "<orders>" + AtomStoreOrder(55, "Jan", "Kowalski") + AtomStoreOrder(56, "Anna", "Nowak") + "</orders>");
                return AtomStoreReply(operation, "OK");
            }, "text/xml; charset=utf-8"))
            {
                var plugin = AtomStore(api, "1");

                string log = Run(plugin, Tr(210m, "Anna Nowak\r\nZapłata za zakupy"));

                Func<string, XElement> sent = operation => XElement.Parse(api.Calls.Select(c => XDocument.Parse(c.Body).Descendants().FirstOrDefault(e => e.Name.LocalName == operation))
                    .Single(e => e != null).Descendants().First(e => e.Name.LocalName == "xml").Value).Element("order");
                Assert.True(api.Calls.Count(c => c.Body.Contains("UpdateOrders")) == 1, log);
                Assert.Equal("56", sent("UpdateOrders").Element("id").Value);
                Assert.Equal(210m, decimal.Parse(sent("UpdateOrders").Element("paid").Value, System.Globalization.CultureInfo.InvariantCulture));
                Assert.Equal("56", sent("SetOrders").Element("id").Value);
                Assert.Equal("2", sent("SetOrders").Element("statusID").Value);
            }
        }

        [Fact]
        public void AtomStore_StatusWithNoOrders_LeavesTheOrdersOfTheOtherStatusBooked()
        {
            using (var api = new LocalApi(c =>
            {
                var body = XDocument.Parse(c.Body).Root.Elements().Last().Elements().First();
                string operation = body.Name.LocalName;
                if (operation == "GetOrdersStatuses")
                    return AtomStoreReply(operation, "<orderStatuses><orderStatus><id>1</id><name>Nowe</name></orderStatus><orderStatus><id>2</id><name>Opłacone</name></orderStatus><orderStatus><id>3</id><name>Oczekujące</name></orderStatus></orderStatuses>");
                // Status 3 holds no orders: the service answers with an empty list.
                if (operation == "GetOrdersSpecified" && body.Element("orderStatusId").Value == "3")
                    return AtomStoreReply(operation, "");
                if (operation == "GetOrdersSpecified" && body.Element("orderStatusId").Value == "1")
                    return AtomStoreReply(operation, "<orders>" + AtomStoreOrder(56, "Anna", "Nowak") + "</orders>");
                return AtomStoreReply(operation, "OK");
            }, "text/xml; charset=utf-8"))
            {
                var plugin = AtomStore(api, "3", "1");

                string log = Run(plugin, Tr(210m, "Anna Nowak\r\nZapłata za zakupy"));

                Assert.True(api.Calls.Count(c => c.Body.Contains("UpdateOrders")) == 1, log);
                var update = api.Calls.Select(c => XDocument.Parse(c.Body).Descendants().FirstOrDefault(e => e.Name.LocalName == "UpdateOrders")).Single(e => e != null);
                Assert.Equal("56", XElement.Parse(update.Descendants().First(e => e.Name.LocalName == "xml").Value).Element("order").Element("id").Value);
            }
        }
    }
}
