using System;
using System.Text;
using System.Threading;
using dorvaRel.Configuration;
using Newtonsoft.Json.Linq;
using Xunit;
using static dorvaRel.Tests.PluginTestKit;

namespace dorvaRel.Tests.PluginsFirmao
{
    /// <summary>
    /// 018 NotifyFirmao run as the program runs it (Init, AddTransaction, SendNotify) against a local listener
    /// standing in for Firmao.pl.
    /// </summary>
    public class PluginsFirmaoTests
    {
        public PluginsFirmaoTests()
        {
            // As the program's start does: the booking engine reads its templates from config\plugins beside the program.
            AppConfiguration.Instance.ApplicationStartupPath = AppDomain.CurrentDomain.BaseDirectory;
        }

        [Fact]
        public void Firmao_BooksOnTheInvoiceTheAmountTheBookingGivesIt()
        {
            const string invoice = "{\"id\":41,\"type\":\"INVOICE\",\"creationDate\":\"2024-05-05T10:00:00\",\"documentNumber\":\"FV 5/2024\",\"customerName\":\"Jan Kowalski\",\"transactionBruttoPrice\":320.00,\"paidValue\":0,\"paid\":false}";
            using (var api = new LocalApi(c => c.Method == "PUT" ? "{\"changelog\":[]}" : "{\"totalSize\":1,\"data\":[" + invoice + "]}"))
            {
                var engine = new FirmaoAutoOrderBooking();
                engine.SetAuth("biuro", "haslo");
                engine.SetConnecivity(api.Url + "firma/", "", "", "", "", 1000);
                engine.BookingRules = new INotify.NotifySettingsBase { PaymentMethodName = "Przelew" };

                // One transfer of 500 of which 320 pays this invoice.
                Assert.True(engine.UpdateReceivedPaymentData(new IAutoOrderBooking.Order { Id = "41", OrderValue = 320m }, Tr(500m, "Jan Kowalski\r\nZapłata za faktury FV 5/2024 i FV 6/2024"), 320m));

                Assert.Equal(320m, (decimal)JObject.Parse(Assert.Single(api.Sent("PUT")).Body)["paidValue"]);
            }
        }

        [Fact]
        public void NotifyFirmao_BooksPaymentOnTheInvoiceItsApiLists()
        {
            const string invoice = "{\"id\":41,\"type\":\"INVOICE\",\"creationDate\":\"2024-05-05T10:00:00\",\"documentNumber\":\"FV 5/2024\",\"customerName\":\"Jan Kowalski\",\"transactionBruttoPrice\":320.00,\"paidValue\":0,\"paid\":false}";
            using (var api = new LocalApi(c =>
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
                var t = Tr(320m, "Jan Kowalski\r\nZapłata za fakturę FV 5/2024");

                plugin.Init(account, Smtp());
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
