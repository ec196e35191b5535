using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Mail;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using dorvaRel.Configuration;
using IAutoOrderBooking;
using ITransaction;
using Newtonsoft.Json.Linq;
using Xunit;

namespace dorvaRel.Tests.Plugins065
{
    /// <summary>
    /// The BaseLinker plug-in (065) books a payment through its own code against a local listener standing in for the API.
    /// </summary>
    public class Plugins065Tests
    {
        public Plugins065Tests()
        {
            // As the program's start does: the booking engine reads its templates from config\plugins beside the program.
            AppConfiguration.Instance.ApplicationStartupPath = AppDomain.CurrentDomain.BaseDirectory;
        }

        class TestAccount : IAccount.AccountBase
        {
            public TestAccount() : base(IAccount.BankInstitutions.biUnknown, "61109010140000071219812874", "Firmowe") { }
            public override void UpdateTransaction(ITransaction.ITransaction t) { }
        }

        [Fact]
        public void Baselinker_BooksPaymentOnOrderOfItsApi_AndSetsTheMappedStatus()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            // Calls that change an order: method name and its parameters.
            var calls = new List<Tuple<string, JObject>>();
            var tokens = new List<string>();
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
                        string body;
                        using (var r = new StreamReader(ctx.Request.InputStream, Encoding.UTF8)) body = r.ReadToEnd();
                        var form = new Dictionary<string, string>();
                        foreach (string pair in body.Split('&')) form[WebUtility.UrlDecode(pair.Split('=')[0])] = WebUtility.UrlDecode(pair.Substring(pair.IndexOf('=') + 1));
                        string method = form["method"];
                        var parameters = JObject.Parse(form["parameters"]);
                        lock (tokens) tokens.Add(ctx.Request.Headers["X-BLToken"]);
                        string answer = "{\"status\":\"ERROR\",\"error_code\":\"ERROR_UNKNOWN_METHOD\"}";
                        if (method == "getOrderStatusList")
                            answer = "{\"status\":\"SUCCESS\",\"statuses\":[{\"id\":101,\"name\":\"Nowe\"},{\"id\":102,\"name\":\"Opłacone\"}]}";
                        else if (method == "getOrders")
                            answer = "{\"status\":\"SUCCESS\",\"orders\":" + (parameters["status_id"].Value<int>() != 101 ? "[]" :
                                "[{\"order_id\":5001,\"shop_order_id\":0,\"order_status_id\":101,\"date_add\":" + DateTimeOffset.UtcNow.ToUnixTimeSeconds() +
                                ",\"email\":\"jan@example.com\",\"user_login\":\"\",\"payment_method_cod\":\"0\",\"payment_done\":0,\"delivery_price\":30," +
                                "\"delivery_fullname\":\"Jan Kowalski\",\"delivery_company\":\"\",\"invoice_fullname\":\"\",\"invoice_company\":\"\",\"delivery_package_nr\":\"\",\"admin_comments\":\"\"," +
                                "\"products\":[{\"name\":\"Kubek\",\"price_brutto\":60,\"quantity\":2}]}]") + "}";
                        else if (method == "setOrderPayment" || method == "setOrderStatus")
                        {
                            lock (calls) calls.Add(Tuple.Create(method, parameters));
                            answer = "{\"status\":\"SUCCESS\"}";
                        }
                        byte[] bytes = Encoding.UTF8.GetBytes(answer);
                        ctx.Response.ContentType = "application/json";
                        ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                        ctx.Response.Close();
                    }
                }) { IsBackground = true };
                server.Start();

                // Settings as its form sets them: address, token, latency and the status mapping.
                var plugin = new NotifyBaselinker();
                plugin.NotifySettings.ApiSettings.APIUrl = "http://127.0.0.1:" + port + "/connector.php";
                plugin.NotifySettings.ApiSettings.APIKey = "token-testowy";
                plugin.NotifySettings.ApiSettings.APILatency = 0;
                plugin.NotifySettings.BookingSectionMappings.Add(new SectionMapping { BookTransactionInSection = true, SectionBeforeBooking = "101", SectionAfterBooking = "102" });
                plugin.Init(new TestAccount(), new SmtpClient("127.0.0.1") { Credentials = new NetworkCredential("user", "pass", "biuro@example.com") });
                plugin.AddTransaction(new TransactionBase { TransactionAmount = 150m, TransactionDescription = "Jan Kowalski\r\nZapłata za zamówienie 5001", TransactionType = "PRZELEW", TransactionBookingDate = DateTime.Today, TransactionOperationDate = DateTime.Today });

                Assert.True(plugin.SendNotify((ManualResetEvent)null).WaitOne(TimeSpan.FromSeconds(60)));
                api.Stop();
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
