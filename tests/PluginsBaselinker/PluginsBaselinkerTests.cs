using System;
using System.Collections.Generic;
using dorvaRel.Configuration;
using IAutoOrderBooking;
using Newtonsoft.Json.Linq;
using Xunit;
using static dorvaRel.Tests.PluginTestKit;

namespace dorvaRel.Tests.PluginsBaselinker
{
    /// <summary>
    /// The BaseLinker plug-in (065) books a payment through its own code against a local listener standing in for the API.
    /// </summary>
    public class PluginsBaselinkerTests
    {
        public PluginsBaselinkerTests()
        {
            // As the program's start does: the booking engine reads its templates from config\plugins beside the program.
            AppConfiguration.Instance.ApplicationStartupPath = AppDomain.CurrentDomain.BaseDirectory;
        }

        [Fact]
        public void Baselinker_BooksPaymentOnOrderOfItsApi_AndSetsTheMappedStatus()
        {
            // Calls that change an order: method name and its parameters.
            var calls = new List<Tuple<string, JObject>>();
            var tokens = new List<string>();
            using (var api = new LocalApi(c =>
            {
                var form = Form(c.Body);
                string method = form["method"];
                var parameters = JObject.Parse(form["parameters"]);
                lock (tokens) tokens.Add(c.Headers["X-BLToken"]);
                if (method == "getOrderStatusList")
                    return "{\"status\":\"SUCCESS\",\"statuses\":[{\"id\":101,\"name\":\"Nowe\"},{\"id\":102,\"name\":\"Opłacone\"}]}";
                if (method == "getOrders")
                    return "{\"status\":\"SUCCESS\",\"orders\":" + (parameters["status_id"].Value<int>() != 101 ? "[]" :
                        "[{\"order_id\":5001,\"shop_order_id\":0,\"order_status_id\":101,\"date_add\":" + DateTimeOffset.UtcNow.ToUnixTimeSeconds() +
                        ",\"email\":\"jan@example.com\",\"user_login\":\"\",\"payment_method_cod\":\"0\",\"payment_done\":0,\"delivery_price\":30," +
                        "\"delivery_fullname\":\"Jan Kowalski\",\"delivery_company\":\"\",\"invoice_fullname\":\"\",\"invoice_company\":\"\",\"delivery_package_nr\":\"\",\"admin_comments\":\"\"," +
                        "\"products\":[{\"name\":\"Kubek\",\"price_brutto\":60,\"quantity\":2}]}]") + "}";
                if (method == "setOrderPayment" || method == "setOrderStatus")
                {
                    lock (calls) calls.Add(Tuple.Create(method, parameters));
                    return "{\"status\":\"SUCCESS\"}";
                }
                return "{\"status\":\"ERROR\",\"error_code\":\"ERROR_UNKNOWN_METHOD\"}";
            }))
            {
                // Settings as its form sets them: address, token, latency and the status mapping.
                var plugin = new NotifyBaselinker();
                plugin.NotifySettings.ApiSettings.APIUrl = api.Url + "connector.php";
                plugin.NotifySettings.ApiSettings.APIKey = "token-testowy";
                plugin.NotifySettings.ApiSettings.APILatency = 0;
                plugin.NotifySettings.BookingSectionMappings.Add(new SectionMapping { BookTransactionInSection = true, SectionBeforeBooking = "101", SectionAfterBooking = "102" });
                plugin.Init(new TestAccount(), Smtp());

                RunWorker(plugin, Tr(150m, "Jan Kowalski\r\nZapłata za zamówienie 5001"));
            }

            Assert.All(tokens, t => Assert.Equal("token-testowy", t));
            Assert.Equal(new[] { "setOrderPayment", "setOrderStatus" }, calls.ConvertAll(c => c.Item1));
            var payment = calls[0].Item2;
            Assert.Equal(5001, payment["order_id"].Value<int>());
            Assert.Equal(150m, payment["payment_done"].Value<decimal>());
            Assert.Equal(new DateTimeOffset(DateTime.Today).ToUnixTimeSeconds(), payment["payment_date"].Value<long>());
            Assert.Equal("61109010140000071219812874", payment["payment_comment"].Value<string>());
            Assert.Equal(5001, calls[1].Item2["order_id"].Value<int>());
            Assert.Equal(102, calls[1].Item2["status_id"].Value<int>());
        }
    }
}
