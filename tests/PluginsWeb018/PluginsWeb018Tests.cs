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
using ITransaction;
using Newtonsoft.Json.Linq;
using Xunit;

namespace dorvaRel.Tests.PluginsWeb018
{
    /// <summary>
    /// 018 NotifyFirmao run as the program runs it (Init, AddTransaction, SendNotify) against a local listener
    /// standing in for Firmao.pl.
    /// </summary>
    public class PluginsWeb018Tests
    {
        public PluginsWeb018Tests()
        {
            // As the program's start does: the booking engine reads its templates from config\plugins beside the program.
            AppConfiguration.Instance.ApplicationStartupPath = AppDomain.CurrentDomain.BaseDirectory;
        }

        /// <summary>An account that records the transactions the plug-in saves.</summary>
        class TestAccount : IAccount.AccountBase
        {
            public readonly List<ITransaction.ITransaction> Updated = new List<ITransaction.ITransaction>();
            public TestAccount() : base(IAccount.BankInstitutions.biUnknown, "61109010140000071219812874", "Firmowe") { }
            public override void UpdateTransaction(ITransaction.ITransaction t) { Updated.Add(t); }
        }

        /// <summary>One request the service received.</summary>
        class Call
        {
            public string Method, Path, Body;
            public System.Collections.Specialized.NameValueCollection Query, Headers;
        }

        /// <summary>A web service on a free loopback port; answer(call) gives the reply body.</summary>
        sealed class FakeApi : IDisposable
        {
            readonly HttpListener _listener = new HttpListener();
            public readonly List<Call> Calls = new List<Call>();
            public readonly string Url;

            public FakeApi(Func<Call, string> answer)
            {
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                int port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
                Url = "http://127.0.0.1:" + port + "/";
                _listener.Prefixes.Add(Url);
                _listener.Start();
                new Thread(() =>
                {
                    while (_listener.IsListening)
                    {
                        HttpListenerContext ctx;
                        try { ctx = _listener.GetContext(); } catch { return; }
                        var call = new Call { Method = ctx.Request.HttpMethod, Path = ctx.Request.Url.AbsolutePath, Query = ctx.Request.QueryString, Headers = ctx.Request.Headers };
                        using (var r = new StreamReader(ctx.Request.InputStream, Encoding.UTF8)) call.Body = r.ReadToEnd();
                        lock (Calls) Calls.Add(call);
                        byte[] bytes = Encoding.UTF8.GetBytes(answer(call) ?? "[]");
                        ctx.Response.ContentType = "application/json";
                        ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                        ctx.Response.Close();
                    }
                }) { IsBackground = true }.Start();
            }

            public Call[] Sent(string method) { lock (Calls) return Calls.Where(c => c.Method == method).ToArray(); }

            public void Dispose() { _listener.Stop(); }
        }

        [Fact]
        public void NotifyFirmao_BooksPaymentOnTheInvoiceItsApiLists()
        {
            const string invoice = "{\"id\":41,\"type\":\"INVOICE\",\"creationDate\":\"2024-05-05T10:00:00\",\"documentNumber\":\"FV 5/2024\",\"customerName\":\"Jan Kowalski\",\"transactionBruttoPrice\":320.00,\"paidValue\":0,\"paid\":false}";
            using (var api = new FakeApi(c =>
                c.Method == "PUT" ? "{\"changelog\":[]}"
                : c.Query["id(eq)"] == "41" || c.Query["start"] == "0" ? "{\"totalSize\":1,\"data\":[" + invoice + "]}"
                : "{\"totalSize\":1,\"data\":[]}"))
            {
                // The settings as the plug-in's form sets them.
                var plugin = new NotifyFirmao();
                plugin.NotifySettings.ApiSettings.APIUrl = api.Url + "firma/";
                plugin.NotifySettings.Auth.Login = "biuro";
                plugin.NotifySettings.Auth.Password = "haslo";
                plugin.NotifySettings.PaymentMethodName = "Przelew";
                var account = new TestAccount();
                var t = new TransactionBase { TransactionAmount = 320m, TransactionDescription = "Jan Kowalski\r\nZapłata za fakturę FV 5/2024", TransactionType = "PRZELEW", TransactionBookingDate = DateTime.Today, TransactionOperationDate = DateTime.Today };

                plugin.Init(account, new SmtpClient("127.0.0.1") { Credentials = new NetworkCredential("user", "pass", "biuro@example.com") });
                plugin.AddTransaction(t);
                Assert.True(plugin.SendNotify((ManualResetEvent)null).WaitOne(TimeSpan.FromSeconds(60)));

                var put = Assert.Single(api.Sent("PUT"));
                Assert.Equal("/firma/svc/v1/transactions/41", put.Path);
                Assert.Equal("Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes("biuro:haslo")), put.Headers["Authorization"]);
                var sent = JObject.Parse(put.Body);
                Assert.Equal(320m, (decimal)sent["paidValue"]);
                Assert.Equal("TRANSFER", (string)sent["actualPaymentType"]);
                Assert.Equal(new[] { t }, account.Updated);
            }
        }
    }
}
