using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using dorvaRel.Configuration;
using IAutoOrderBooking;
using Newtonsoft.Json.Linq;
using Xunit;
using static dorvaRel.Tests.PluginTestKit;

namespace dorvaRel.Tests.PluginsWebApiBooking
{
    /// <summary>
    /// The web-service booking plug-ins 051, 053, 059, 061, 071, 074, 079 and the booking libraries 066, 086,
    /// run through their own code against a local stand-in of their service's API.
    /// </summary>
    public class PluginsWebApiBookingTests
    {
        public PluginsWebApiBookingTests()
        {
            // As the program's start does: the booking engine reads its templates from config\plugins beside the program.
            AppConfiguration.Instance.ApplicationStartupPath = AppDomain.CurrentDomain.BaseDirectory;
        }

        /// <summary>Today's transfer, as the import numbers it.</summary>
        static ITransaction.TransactionBase Tr(decimal amount, string description)
        {
            var t = PluginTestKit.Tr(amount, description);
            t.TransactionId = 1;
            return t;
        }

        /// <summary>A SOAP 1.1 answer of a document/wrapped operation: its response element in the service's namespace around the given result.</summary>
        static string Soap(string ns, string operation, string result)
        {
            return "<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body><" + operation + "Response xmlns=\"" + ns + "\">" + result + "</" + operation + "Response></s:Body></s:Envelope>";
        }

        /// <summary>The value of the one element of the given name in a SOAP call.</summary>
        static string Field(string soap, string name)
        {
            return System.Xml.Linq.XElement.Parse(soap).Descendants().Single(e => e.Name.LocalName == name).Value;
        }

        /// <summary>
        /// The items of a SOAP array result: .NET's client reads them as unqualified "item" elements (the reference's
        /// XmlArrayItem), Mono's as elements named after the item type, so each item is given in both forms.
        /// </summary>
        static string SoapItems(string typeName, params string[] items)
        {
            return string.Concat(items.Select(i => "<item xmlns=\"\">" + i + "</item><" + typeName + ">" + Regex.Replace(i, "<(\\w+)>", "<$1 xmlns=\"\">") + "</" + typeName + ">"));
        }

        /// <summary>The booking engine's log, as a plug-in gives it; keeps the errors it is told of.</summary>
        class Log : IAutoOrderBooking.Interface.ILogger
        {
            public readonly List<string> Errors = new List<string>();
            public string LogMessages { get { return ""; } }
            public void LogMsg(string msg, bool forceLogMsg = false) { }
            public void LogEx(Exception ex) { LogEx(ex, ex.Message); }
            public void LogEx(Exception ex, string msg) { lock (Errors) Errors.Add(msg); }
            public void MsgBox(string msg) { lock (Errors) Errors.Add(msg); }
        }

        /// <summary>
        /// Runs a booking library as the plug-in loop of 056 does: the orders its API lists, then the transaction matched
        /// by order number and booked; returns whether it was booked.
        /// </summary>
        static bool BookWithLibrary(IAutoOrderBooking.AutoOrderBookingWeb booking, INotify.NotifySettingsBase rules, string url, string key, ITransaction.ITransaction t)
        {
            var log = new Log();
            booking.Logger = log;
            booking.Account = new TestAccount();
            booking.BookingRules = rules;
            booking.SetConnecivity(url, "", key, "");
            var orders = booking.GetOrders();
            booking.Start();
            bool booked = booking.ProcessTransactionsWithOrderNumber(t, orders, new MatchDataCollector(), (m, f) => { });
            Assert.Empty(log.Errors);
            return booked;
        }

        [Fact]
        public void CSCart_BooksPaymentOnOrderOfItsApi_AndSetsTheMappedStatus()
        {
            using (var api = new LocalApi(c =>
                c.Path == "/statuses" ? "{\"statuses\":[{\"status\":\"O\",\"description\":\"Otwarte\"},{\"status\":\"P\",\"description\":\"Opłacone\"}]}"
                : c.Path == "/orders" && c.QueryText.Contains("status=O&") ? "{\"orders\":[{\"order_id\":\"1234\",\"status\":\"O\",\"timestamp\":\"" + DateTimeOffset.UtcNow.ToUnixTimeSeconds() + "\",\"total\":\"150.00\",\"firstname\":\"Jan\",\"lastname\":\"Kowalski\",\"email\":\"jan@example.com\"}]}"
                : c.Path == "/orders" ? "{\"orders\":[]}"
                : c.Method == "PUT" ? "{\"order_id\":1234}" : "{}", null))
            {
                var plugin = new NotifyCSCart();
                plugin.NotifySettings.ApiSettings.APIUrl = api.Url;
                plugin.NotifySettings.BookByOrderNumber = true;
                plugin.NotifySettings.BookingSectionMappings.Add(new SectionMapping { BookTransactionInSection = true, SectionBeforeBooking = "O", SectionAfterBooking = "P" });
                plugin.Init(new TestAccount(), Smtp());

                Assert.Empty(RunWorker(plugin, Tr(150m, "Jan Kowalski\r\nZapłata za zamówienie 1234")));

                var put = Assert.Single(api.Sent("PUT"));
                Assert.Equal("/orders/1234", put.Path);
                Assert.Equal("P", JObject.Parse(put.Body)["status"].Value<string>());
            }
        }

        [Fact]
        public void Taxxo_MarksTheUnpaidInvoiceItsApiListsAsPaid()
        {
            string today = DateTime.Today.ToString("yyyy-MM-dd");
            using (var api = new LocalApi(c =>
                c.Path == "/api/public/authenticate" ? "{\"Data\":\"token-1\"}"
                : c.Path == "/api/public/invoices/unpaid" ? "{\"Data\":[{\"InvoiceId\":17,\"General\":{\"SellingDate\":\"" + today + "\",\"Number\":\"FV/5/2024\"},\"Summary\":{\"TotalGross\":246.00},\"PaymentDetails\":{\"PaidAmount\":0,\"PaidAmountForNow\":0},\"CurrencyDetails\":{\"Currency\":\"PLN\"},\"BuyerDetails\":{\"BuyerName\":\"Jan Kowalski\",\"BuyerEmail\":\"jan@example.com\"},\"KSeFDetails\":{\"KSeFNumber\":null}}]}"
                : c.Method == "PUT" ? "{\"Status\":0}" : "{}", null))
            {
                var plugin = new NotifyTaxxo();
                plugin.NotifySettings.ApiSettings.APIUrl = api.Url;
                plugin.NotifySettings.ApiSettings.APIKey = "klucz";
                plugin.Init(new TestAccount(), Smtp());

                Assert.Empty(RunWorker(plugin, Tr(246m, "Jan Kowalski\r\nZapłata za fakturę FV/5/2024")));

                Assert.Equal("\"klucz\"", api.Calls.First(c => c.Path == "/api/public/authenticate").Body);
                var put = Assert.Single(api.Sent("PUT"));
                Assert.Equal("/api/public/invoice/17/setAsPaid", put.Path);
                Assert.Equal("token-1", put.Headers["Authorization"]);
                Assert.Equal("?lastSettlementDate=" + today, put.QueryText);
            }
        }

        [Fact]
        public void Selly_BooksPaymentOnOrderOfItsApi_AndSendsThePaidStatus()
        {
            using (var api = new LocalApi(c =>
                c.Path == "/api/auth/access_token" ? "{\"access_token\":\"token-1\"}"
                : c.Path == "/api/order_statuses" ? "{\"data\":[{\"status_id\":1,\"name\":\"Nowe\"},{\"status_id\":2,\"name\":\"Opłacone\"}]}"
                : c.Path == "/api/orders" && c.QueryText.Contains("status_id=1&") ? "{\"data\":[{\"order_id\":321,\"order_number\":\"S-321\",\"date\":\"" + DateTime.Today.ToString("yyyy-MM-dd") + " 10:00:00\",\"status_id\":1,\"paid_price\":0,\"payment_name\":\"Przelew\","
                    + "\"products\":[{\"price_total\":100.00},{\"price_total\":20.00}],\"payment_price\":0,\"delivery_price\":15.00,\"discount_price\":5.00,\"invoice_first_name\":\"Jan\",\"invoice_last_name\":\"Kowalski\",\"invoice_company\":\"\",\"email\":\"jan@example.com\"}]}"
                : c.Path == "/api/orders" ? "{\"data\":[]}"
                : c.Method == "PUT" ? "{\"success\":true}" : "{}", null))
            {
                var plugin = new NotifySelly();
                plugin.NotifySettings.ApiSettings.APIUrl = api.Url;
                plugin.NotifySettings.ApiSettings.Login = "klient";
                plugin.NotifySettings.ApiSettings.Password = "sekret";
                plugin.NotifySettings.BookByOrderNumber = true;
                plugin.NotifySettings.BookingSectionMappings.Add(new SectionMapping { BookTransactionInSection = true, SectionBeforeBooking = "1", SectionAfterBooking = "2" });
                plugin.Init(new TestAccount(), Smtp());

                Assert.Empty(RunWorker(plugin, Tr(130m, "Jan Kowalski\r\nZapłata za zamówienie S-321")));

                Assert.Equal("klient", JObject.Parse(api.Calls.First(c => c.Path == "/api/auth/access_token").Body)["client_id"].Value<string>());
                var put = Assert.Single(api.Sent("PUT"));
                Assert.Equal("/api/orders/helper/change_paid_status", put.Path);
                var sent = JObject.Parse(put.Body)["orders"][0];
                Assert.Equal(321, sent["order_id"].Value<int>());
                Assert.Equal(2, sent["status_id"].Value<int>());
                Assert.Equal(130m, sent["paid_price"].Value<decimal>());
            }
        }

        [Fact]
        public void Selly_SendsAsPaidPriceTheAmountTheBookingGivesIt()
        {
            using (var api = new LocalApi(c =>
                c.Path == "/api/auth/access_token" ? "{\"access_token\":\"token-1\"}"
                : c.Path == "/api/order_statuses" ? "{\"data\":[{\"status_id\":1,\"name\":\"Nowe\"},{\"status_id\":2,\"name\":\"Opłacone\"}]}"
                : c.Method == "PUT" ? "{\"success\":true}" : "{}", null))
            {
                var engine = new SellyAutoOrderBooking();
                engine.SetConnecivity(api.Url, "", "", "", "", 0);
                engine.SetAuth("klient", "sekret");
                var rules = new INotify.NotifySettingsBase { MarkTransactionAsPaid = true };
                rules.BookingSectionMappings.Add(new SectionMapping { BookTransactionInSection = true, SectionBeforeBooking = "1", SectionAfterBooking = "2" });
                engine.BookingRules = rules;
                engine.GetOrderStates();

                // One transfer of 200 of which 130 pays this order.
                Assert.True(engine.UpdateReceivedPaymentData(new Order { Id = "321", OrderStatus = "1" }, Tr(200m, "Jan Kowalski\r\nZapłata za zamówienia S-321 i S-322"), 130m));

                Assert.Equal(130m, JObject.Parse(Assert.Single(api.Sent("PUT")).Body)["orders"][0]["paid_price"].Value<decimal>());
            }
        }

        [Fact]
        public void FakturaXL_AddsThePaymentToTheInvoiceItsApiLists()
        {
            string today = DateTime.Today.ToString("yyyy-MM-dd");
            using (var api = new LocalApi(c =>
                c.Path == "/api/lista_dokumentow.php" ? "<dokumenty><paginacja><wszystkie_strony>1</wszystkie_strony></paginacja><dokument><id>55</id><numer_faktury>FV 12/2024</numer_faktury>"
                    + "<data_wystawienia>" + today + "</data_wystawienia><wartosc_brutto>369.00</wartosc_brutto><kwota_oplacona>0.00</kwota_oplacona><status>0</status><typ_faktury>0</typ_faktury>"
                    + "<nazwa_skrocona_odbiorcy>Jan Kowalski</nazwa_skrocona_odbiorcy></dokument></dokumenty>"
                : c.Path == "/api/dokument_odczytaj.php" ? "<dokument><id>55</id><status>0</status><kwota_oplacona>0.00</kwota_oplacona></dokument>"
                : c.Path == "/api/dokument_edycja.php" ? "<dokument><dokument_id>55</dokument_id><kwota_oplacona>369.00</kwota_oplacona></dokument>" : "<dokument/>", null))
            {
                var plugin = new NotifyFakturaXL();
                plugin.NotifySettings.ApiSettings.APIUrl = api.Url;
                plugin.NotifySettings.ApiSettings.APIKey = "token-api";
                plugin.Init(new TestAccount(), Smtp());

                Assert.Empty(RunWorker(plugin, Tr(369m, "Jan Kowalski\r\nZapłata za fakturę FV 12/2024")));

                var sent = System.Xml.Linq.XElement.Parse(Assert.Single(api.Calls, c => c.Path == "/api/dokument_edycja.php").Body);
                Assert.Equal("token-api", sent.Element("api_token").Value);
                Assert.Equal("55", sent.Element("dokument_id").Value);
                Assert.Equal("369.00", sent.Element("dodaj_wplate").Element("kwota_oplacona").Value);
                Assert.Equal(today, sent.Element("dodaj_wplate").Element("data_oplacenia").Value);
            }
        }

        [Fact]
        public void SymfoniaEBiuro_PaysTheSettlementOfTheInvoiceItsApiLists()
        {
            string today = DateTime.Today.ToString("yyyy-MM-dd");
            using (var api = new LocalApi(c =>
                c.Path == "/v2/auth/login" ? "{\"token\":\"token-1\"}"
                : c.Path == "/v2/company/17/document-advance-search" && c.QueryText.Contains("page=1&") ? "{\"data\":[{\"id\":901,\"header\":{\"issueDate\":\"" + today + "\"},\"numbering\":{\"invoiceNumber\":\"FV/7/2024\"},"
                    + "\"buyer\":{\"name\":\"Jan Kowalski\",\"email\":\"jan@example.com\"},\"comments\":null,\"summary\":{\"gross\":500.00},\"settlements\":{\"state\":\"NOTPAID\"}}]}"
                : c.Path == "/v2/company/17/document-advance-search" ? "{\"data\":[]}"
                : c.Path == "/v2/company/17/document/901/settlements" ? "[{\"id\":44,\"state\":\"NOTPAID\",\"currency\":{\"id\":1,\"name\":\"PLN\"},\"remained\":500.00,\"value\":500.00,\"valuePaid\":0,\"accountNumber\":\"61 1090 1014 0000 0712 1981 2874\"}]"
                : "{}", null))
            {
                var plugin = new NotifySymfoniaEBiuro();
                plugin.NotifySettings.ApiSettings.APIUrl = api.Url + "v2/company/17";
                plugin.NotifySettings.Auth.Login = "biuro@example.com";
                plugin.NotifySettings.Auth.Password = "haslo";
                plugin.Init(new TestAccount(), Smtp());

                Assert.Empty(RunWorker(plugin, Tr(500m, "Jan Kowalski\r\nZapłata za fakturę FV/7/2024")));

                Assert.Equal("biuro@example.com", JObject.Parse(api.Calls.First(c => c.Path == "/v2/auth/login").Body)["email"].Value<string>());
                var payment = JObject.Parse(Assert.Single(api.Calls, c => c.Path == "/v2/company/17/settlements/multi-payments").Body)["payments"][0];
                Assert.Equal(44, payment["settlementId"].Value<int>());
                Assert.Equal(500m, payment["amount"].Value<decimal>());
                Assert.Equal(today, payment["operationDate"].Value<string>());
                Assert.Equal("61109010140000071219812874", payment["accountNumberCompany"].Value<string>());
            }
        }

        [Fact]
        public void SoteShop_SetsThePaymentAndTheMappedStatusOfTheOrderItsApiLists()
        {
            string now = DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss");
            using (var api = new LocalApi(c =>
                c.Body.Contains("<doLogin") ? Soap("urn:stWebApiBackend", "doLogin", "<doLoginResponse><hash xmlns=\"\">sesja-1</hash></doLoginResponse>")
                : c.Body.Contains("<GetOrderStatusList") ? Soap("urn:stOrder", "GetOrderStatusList", "<GetOrderStatusListResult>" + SoapItems("GetOrderStatusListResponse", "<id>1</id><opt_name>Nowe</opt_name>", "<id>3</id><opt_name>Opłacone</opt_name>") + "</GetOrderStatusListResult>")
                : c.Body.Contains("<GetOrderList") ? Soap("urn:stOrder", "GetOrderList", "<GetOrderListResult>" + SoapItems("GetOrderListResponse", "<id>77</id><number>2024/77</number><created_at>" + now + "</created_at><order_status_id>1</order_status_id>"
                    + "<order_delivery_name>Kurier</order_delivery_name><order_user_data_billing_name>Jan</order_user_data_billing_name><order_user_data_billing_surname>Kowalski</order_user_data_billing_surname>") + "</GetOrderListResult>")
                : c.Body.Contains("<GetOrderPayment") ? Soap("urn:stOrder", "GetOrderPayment", "<GetOrderPaymentResult>" + SoapItems("GetOrderPaymentResponse", "<status>0</status><amount>199.99</amount>") + "</GetOrderPaymentResult>")
                : c.Body.Contains("<SetOrderPaymentStatus") ? Soap("urn:stOrder", "SetOrderPaymentStatus", "")
                : c.Body.Contains("<UpdateOrderStatus") ? Soap("urn:stOrder", "UpdateOrderStatus", "") : "", null))
            {
                var plugin = new NotifySoteShop();
                plugin.NotifySettings.ApiSettings.APIUrl = api.Url;
                plugin.NotifySettings.ApiSettings.Login = "webapi";
                plugin.NotifySettings.ApiSettings.Password = "haslo";
                plugin.NotifySettings.BookingSectionMappings.Add(new SectionMapping { BookTransactionInSection = true, SectionBeforeBooking = "1", SectionAfterBooking = "3" });
                plugin.Init(new TestAccount(), Smtp());

                Assert.Empty(RunWorker(plugin, Tr(199.99m, "Jan Kowalski\r\nZapłata za zamówienie 2024/77")));

                var paid = Assert.Single(api.Calls, c => c.Body.Contains("<SetOrderPaymentStatus")).Body;
                Assert.Equal("77", Field(paid, "order_id"));
                Assert.Equal("1", Field(paid, "status"));
                var status = Assert.Single(api.Calls, c => c.Body.Contains("<UpdateOrderStatus")).Body;
                Assert.Equal("77", Field(status, "id"));
                Assert.Equal("3", Field(status, "order_status_id"));
            }
        }

        /// <summary>The shop's REST API: one new order of 80 + 12.50 shipping, its payment forms, and the given answer to the payment.</summary>
        static string IdoSellAnswer(Call c, int order, string paymentAnswer)
        {
            return c.Path == "/api/admin/v8/orders/orders/search" ? "{\"resultsNumberPage\":1,\"Results\":[{\"orderSerialNumber\":" + order + ",\"orderDetails\":{\"orderAddDate\":\"" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\",\"orderStatus\":\"new\","
                    + "\"clientNoteToOrder\":\"\",\"prepaids\":[],\"dispatch\":{\"deliveryPackageId\":\"\"},\"payments\":{\"orderPaymentType\":\"transfer\",\"orderBaseCurrency\":{\"billingCurrency\":\"PLN\","
                    + "\"orderProductsCost\":80.00,\"orderDeliveryCost\":12.50,\"orderPayformCost\":0,\"orderInsuranceCost\":0}}},"
                    + "\"clientResult\":{\"clientBillingAddress\":{\"clientFirstName\":\"Jan\",\"clientLastName\":\"Kowalski\",\"clientFirm\":\"\"},\"clientAccount\":{\"clientEmail\":\"jan@example.com\",\"clientLogin\":\"jank\"}}}]}"
                : c.Path == "/api/admin/v8/payments/forms" ? "{\"result\":{\"payment_forms\":[{\"id\":2,\"name\":\"Pobranie\"},{\"id\":3,\"name\":\"Przelew\"}]}}"
                : c.Path == "/api/admin/v8/payments/payments" ? paymentAnswer
                : c.Path == "/api/admin/v8/orders/orders" ? "{\"results\":{\"ordersResults\":[{\"faultCode\":0}]}}" : "{}";
        }

        [Fact]
        public void IdoSell_AddsThePaymentToTheOrderItsRestApiLists_AndSetsTheMappedStatus()
        {
            using (var api = new LocalApi(c => IdoSellAnswer(c, 555, "{\"result\":{\"paymentId\":\"555-1\"}}"), null))
            {
                var plugin = new NotifyIAIShop();
                plugin.NotifySettings.ApiSettings.APIUrl = api.Url;
                plugin.NotifySettings.ApiSettings.APIKey = "klucz-api";
                plugin.NotifySettings.BookingSectionMappings.Add(new SectionMapping { BookTransactionInSection = true, SectionBeforeBooking = "new", SectionAfterBooking = "on_order" });
                plugin.Init(new TestAccount(), Smtp());

                Assert.Empty(RunWorker(plugin, Tr(92.50m, "Jan Kowalski\r\nZapłata za zamówienie 555")));

                var paymentCall = Assert.Single(api.Calls, c => c.Path == "/api/admin/v8/payments/payments");
                Assert.Equal("application/json", paymentCall.Headers["Content-Type"]);
                var payment = JObject.Parse(paymentCall.Body)["params"];
                Assert.Equal(555, payment["sourceId"].Value<int>());
                Assert.Equal(92.50m, payment["value"].Value<decimal>());
                Assert.Equal(3, payment["paymentFormId"].Value<int>());
                Assert.Equal("61109010140000071219812874", payment["account"].Value<string>());
                var status = JObject.Parse(Assert.Single(api.Sent("PUT")).Body)["params"]["orders"][0];
                Assert.Equal(555, status["orderSerialNumber"].Value<int>());
                Assert.Equal("on_order", status["orderStatus"].Value<string>());
            }
        }

        [Fact]
        public void IdoSell_PaymentTheApiRefuses_IsNotConfirmedAndLeavesTheOrderStatus()
        {
            using (var api = new LocalApi(c => IdoSellAnswer(c, 556, "{\"errors\":{\"faultCode\":2,\"faultString\":\"Płatność odrzucona\"}}"), null))
            {
                var plugin = new NotifyIAIShop();
                plugin.NotifySettings.ApiSettings.APIUrl = api.Url;
                plugin.NotifySettings.ApiSettings.APIKey = "klucz-api";
                plugin.NotifySettings.AutoAcceptPayment = true;
                plugin.NotifySettings.BookingSectionMappings.Add(new SectionMapping { BookTransactionInSection = true, SectionBeforeBooking = "new", SectionAfterBooking = "on_order" });
                plugin.Init(new TestAccount(), Smtp());

                RunWorker(plugin, Tr(92.50m, "Jan Kowalski\r\nZapłata za zamówienie 556"));

                Assert.Single(api.Calls, c => c.Path == "/api/admin/v8/payments/payments");
                // Neither a confirmation of the refused payment nor the paid status is sent.
                Assert.Empty(api.Sent("PUT"));
            }
        }

        [Fact]
        public void IdoSell_AddsAsPaymentTheAmountTheBookingGivesIt()
        {
            using (var api = new LocalApi(c => IdoSellAnswer(c, 555, "{\"result\":{\"paymentId\":\"555-1\"}}"), null))
            {
                var engine = new IAIShopAutoOrderBooking();
                engine.SetConnecivity(api.Url, "klucz-api", "klucz-api", "", "", 1000);
                engine.Account = new TestAccount();
                var rules = new INotify.NotifySettingsBase();
                rules.BookingSectionMappings.Add(new SectionMapping { BookTransactionInSection = true, SectionBeforeBooking = "new", SectionAfterBooking = "on_order" });
                engine.BookingRules = rules;
                engine.GetOrderStates();

                // One transfer of 150 of which 92.50 pays this order.
                Assert.True(engine.UpdateReceivedPaymentData(new Order { Id = "555", OrderStatus = "new", PayOnDelivery = false }, Tr(150m, "Jan Kowalski\r\nZapłata za zamówienia 555 i 556"), 92.50m));

                Assert.Equal(92.50m, JObject.Parse(Assert.Single(api.Calls, c => c.Path == "/api/admin/v8/payments/payments").Body)["params"]["value"].Value<decimal>());
            }
        }

        [Fact]
        public void Shoper_BooksPaymentOnOrderOfItsRestApi_AndSetsTheMappedStatus()
        {
            using (var api = new LocalApi(c =>
                c.Path == "/webapi/rest/statuses" ? "{\"list\":[{\"status_id\":\"1\",\"translations\":{\"pl_PL\":{\"name\":\"Złożone\"}}},{\"status_id\":\"2\",\"translations\":{\"pl_PL\":{\"name\":\"Opłacone\"}}}]}"
                : c.Path == "/webapi/rest/orders" && c.Method == "GET" ? "{\"list\":[{\"order_id\":\"88\",\"status_id\":\"1\",\"date\":\"" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\",\"notes_priv\":\"\",\"sum\":\"250.00\","
                    + "\"currency_rate\":\"1.0000\",\"email\":\"jan@example.com\",\"billing_address\":{\"firstname\":\"Jan\",\"lastname\":\"Kowalski\",\"company\":\"\"}}]}"
                : c.Method == "PUT" ? "1" : "{}", null))
            {
                var rules = new INotify.NotifySettingsBase { BookByOrderNumber = true, MarkTransactionAsPaid = true };
                rules.BookingSectionMappings.Add(new SectionMapping { BookTransactionInSection = true, SectionBeforeBooking = "1", SectionAfterBooking = "2" });

                Assert.True(BookWithLibrary(new ShoperAutoOrderBooking(), rules, api.Url + "webapi/rest", "klucz", Tr(250m, "Jan Kowalski\r\nZapłata za zamówienie 88")));

                Assert.Equal("Bearer klucz", api.Calls.First().Headers["Authorization"]);
                var puts = api.Sent("PUT");
                Assert.All(puts, p => Assert.Equal("/webapi/rest/orders/88", p.Path));
                Assert.Equal("250", JObject.Parse(puts[0].Body)["paid"].Value<string>());
                Assert.Equal("2", JObject.Parse(puts[1].Body)["status_id"].Value<string>());
            }
        }

        [Fact]
        public void Shoper_SendsAsPaidTheAmountTheBookingGivesIt()
        {
            using (var api = new LocalApi(c =>
                c.Path == "/webapi/rest/statuses" ? "{\"list\":[{\"status_id\":\"1\",\"translations\":{\"pl_PL\":{\"name\":\"Złożone\"}}},{\"status_id\":\"2\",\"translations\":{\"pl_PL\":{\"name\":\"Opłacone\"}}}]}"
                : c.Method == "PUT" ? "1" : "{}", null))
            {
                var engine = new ShoperAutoOrderBooking();
                engine.Logger = new Log();
                engine.SetConnecivity(api.Url + "webapi/rest", "", "klucz", "");
                var rules = new INotify.NotifySettingsBase { MarkTransactionAsPaid = true };
                rules.BookingSectionMappings.Add(new SectionMapping { BookTransactionInSection = true, SectionBeforeBooking = "1", SectionAfterBooking = "2" });
                engine.BookingRules = rules;
                engine.GetOrderStates();

                // One transfer of 400 of which 250 pays this order.
                Assert.True(engine.UpdateReceivedPaymentData(new Order { Id = "88", OrderStatus = "1" }, Tr(400m, "Jan Kowalski\r\nZapłata za zamówienia 88 i 89"), 250m));

                Assert.Equal("250", JObject.Parse(api.Sent("PUT")[0].Body)["paid"].Value<string>());
            }
        }

        [Fact]
        public void Shoper_WithAnEmptyPayOnDeliveryStatus_StillBooksTheOrder()
        {
            // An emptied "pay on delivery" status text flags no order as pay-on-delivery.
            using (var api = new LocalApi(c =>
                c.Path == "/webapi/rest/statuses" ? "{\"list\":[{\"status_id\":\"1\",\"translations\":{\"pl_PL\":{\"name\":\"Złożone\"}}},{\"status_id\":\"2\",\"translations\":{\"pl_PL\":{\"name\":\"Opłacone\"}}}]}"
                : c.Path == "/webapi/rest/orders" && c.Method == "GET" ? "{\"list\":[{\"order_id\":\"88\",\"status_id\":\"1\",\"date\":\"" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\",\"notes_priv\":\"\",\"sum\":\"250.00\","
                    + "\"currency_rate\":\"1.0000\",\"email\":\"jan@example.com\",\"billing_address\":{\"firstname\":\"Jan\",\"lastname\":\"Kowalski\",\"company\":\"\"}}]}"
                : c.Method == "PUT" ? "1" : "{}", null))
            {
                var rules = new INotify.NotifySettingsBase { BookByOrderNumber = true, MarkTransactionAsPaid = true, PayOnDeliveryOrderStatus = "" };
                rules.BookingSectionMappings.Add(new SectionMapping { BookTransactionInSection = true, SectionBeforeBooking = "1", SectionAfterBooking = "2" });

                Assert.True(BookWithLibrary(new ShoperAutoOrderBooking(), rules, api.Url + "webapi/rest", "klucz", Tr(250m, "Jan Kowalski\r\nZapłata za zamówienie 88")));
            }
        }

        [Fact]
        public void Apilo_AddsThePaymentToTheOrderItsApiLists_AndSetsTheMappedStatus()
        {
            using (var api = new LocalApi(c =>
                c.Path == "/rest/api/orders/status/map/" ? "[{\"id\":4,\"name\":\"Nowe\"},{\"id\":7,\"name\":\"Opłacone\"}]"
                : c.Path == "/rest/api/orders/payment/map/" ? "[{\"id\":1,\"name\":\"Przelew\"},{\"id\":2,\"name\":\"Pobranie\"}]"
                : c.Path == "/rest/api/orders/platform/map/" ? "[{\"id\":3,\"name\":\"Sklep\"}]"
                : c.Path == "/rest/api/orders/" ? "{\"orders\":[{\"id\":\"AL0000123\"}]}"
                : c.Path == "/rest/api/orders/AL0000123/" ? "{\"id\":\"AL0000123\",\"paymentStatus\":0,\"status\":4,\"createdAt\":\"" + DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ssK") + "\",\"platformAccountId\":3,"
                    + "\"originalAmountTotalWithTax\":75.90,\"addressCustomer\":{\"name\":\"Jan Kowalski\",\"email\":\"jan@example.com\"},\"addressInvoice\":null}"
                : c.Path.EndsWith("/payment/") || c.Path.EndsWith("/status/") ? "{\"updates\":1}" : "[]", null))
            {
                var rules = new INotify.NotifySettingsBase { BookByOrderNumber = true, PaymentMethodName = "Przelew", BookedOrderExternalNoteTemplate = "" };
                rules.BookingSectionMappings.Add(new SectionMapping { BookTransactionInSection = true, SectionBeforeBooking = "4", SectionAfterBooking = "7" });

                Assert.True(BookWithLibrary(new ApiloOrdersAutoOrderBooking(), rules, api.Url, "token-1", Tr(75.90m, "Jan Kowalski\r\nZapłata za zamówienie AL0000123")));

                Assert.Equal("Bearer token-1", api.Calls.First().Headers["Authorization"]);
                var sent = Assert.Single(api.Calls, c => c.Path == "/rest/api/orders/AL0000123/payment/").Body;
                var payment = JObject.Parse(sent);
                Assert.Equal(75.90m, payment["amount"].Value<decimal>());
                Assert.Equal(1, payment["type"].Value<int>());
                Assert.Contains("\"paymentDate\":\"" + DateTime.Today.ToString("yyyy-MM-dd") + "T00:00:00Z\"", sent);
                Assert.Equal(7, JObject.Parse(Assert.Single(api.Sent("PUT")).Body)["status"].Value<int>());
            }
        }
    }
}
