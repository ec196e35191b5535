using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using dorvaRel.Configuration;
using ITransaction;
using MySql.Data.MySqlClient;
using Newtonsoft.Json.Linq;
using Xunit;
using static dorvaRel.Tests.PluginTestKit;

namespace dorvaRel.Tests.PluginsMySqlFileIntaxo
{
    /// <summary>
    /// These plug-ins run through their own code: 057 into MariaDB, 049 into an XML file, 040 against a local
    /// stand-in of its invoicing API.
    /// </summary>
    public class PluginsMySqlFileIntaxoTests
    {
        public PluginsMySqlFileIntaxoTests()
        {
            // As the program's start does: the booking engine reads its templates from config\plugins beside the program.
            AppConfiguration.Instance.ApplicationStartupPath = AppDomain.CurrentDomain.BaseDirectory;
        }

        static TransactionBase Tr(int id, decimal amount, string description, string partner = "")
        {
            return new TransactionBase
            {
                TransactionId = id, TransactionAmount = amount, TransactionDescription = description, TransactionType = "PRZELEW",
                TransactionPartnerName = partner, TransactionBookingDate = new DateTime(2024, 5, 6), TransactionOperationDate = new DateTime(2024, 5, 5)
            };
        }

        [Fact]
        public void MySQLExporter_InsertsMappedTransactionsIntoMariaDBTable()
        {
            // MariaDB as .ci/run prepares it: database dorvarel_plugins2, user dorvarel/dorvarel.
            const string cs = "Server=127.0.0.1;Port=3306;Database=dorvarel_plugins2;User Id=dorvarel;Password=dorvarel;SslMode=None;CharSet=utf8";
            string table = "wyciag_" + Guid.NewGuid().ToString("N").Substring(0, 8);
            using (var con = new MySqlConnection(cs))
            {
                con.Open();
                new MySqlCommand("CREATE TABLE " + table + " (nr INT, data_ksiegowania DATETIME, kwota DECIMAL(12,2), opis VARCHAR(200), rachunek VARCHAR(40))", con).ExecuteNonQuery();
            }

            var account = new TestAccount();
            var plugin = new NotifyMySQLExporter();
            plugin.NotifySettings.Host = "127.0.0.1";
            plugin.NotifySettings.Port = "3306 nossl";
            plugin.NotifySettings.Database = "dorvarel_plugins2";
            plugin.NotifySettings.UserLogin = "dorvarel";
            plugin.NotifySettings.UserPassword = "dorvarel";
            plugin.NotifySettings.DatabaseTable = table;
            plugin.NotifySettings.ExportIncomingPayments = true;
            plugin.NotifySettings.AssignStatusNameAfterImport = "Wyeksportowana";
            foreach (System.Data.DataRow row in plugin.NotifySettings.ColumnMapping.Rows)
            {
                switch ((string)row["Source"])
                {
                    case "Id": row["Destination"] = "nr"; break;
                    case "DataKsiegowania": row["Destination"] = "data_ksiegowania"; break;
                    case "Kwota": row["Destination"] = "kwota"; break;
                    case "OpisOperacji": row["Destination"] = "opis"; break;
                    case "NrRachunkuWAplikacji": row["Destination"] = "rachunek"; break;
                }
            }
            plugin.Init(account, Smtp());
            var paid = Tr(11, 150.25m, "Zapłata za fakturę FV/1/2024");
            plugin.AddTransaction(paid);
            plugin.AddTransaction(Tr(12, -80m, "Opłata abonamentowa"));   // outgoing ones are not exported

            SendAndWait(plugin, null);

            var rows = new List<string>();
            using (var con = new MySqlConnection(cs))
            {
                con.Open();
                using (var r = new MySqlCommand("SELECT nr, data_ksiegowania, kwota, opis, rachunek FROM " + table + " ORDER BY nr", con).ExecuteReader())
                {
                    while (r.Read())
                        rows.Add(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}|{1:yyyy-MM-dd}|{2}|{3}|{4}", r.GetInt32(0), r.GetDateTime(1), r.GetDecimal(2), r.GetString(3), r.GetString(4)));
                }
            }
            Assert.Equal(new[] { "11|2024-05-06|150.25|Zapłata za fakturę FV/1/2024|61109010140000071219812874" }, rows);
            Assert.Equal("Wyeksportowana", paid.TransactionStatusName);
        }

        [Fact]
        public void SQLServerExporter_InsertsMappedTransactionsIntoItsTable()
        {
            // The SQL Server stand-in of the database tests (DORVAREL_TEST_CONNECTION); a database of this test's own.
            string database = "dorvaRelPlugins002_" + Guid.NewGuid().ToString("N").Substring(0, 8);
            var server = CreateDatabase(database, "CREATE TABLE [dbo].[Wyciag] (nr INT, kwota DECIMAL(12,2), opis NVARCHAR(200), rachunek NVARCHAR(40))");

            string[] hostPort = server.DataSource.Split(',');
            var plugin = new NotifySQLServerExporter();
            plugin.NotifySettings.Host = hostPort[0];
            plugin.NotifySettings.Port = hostPort.Length > 1 ? hostPort[1] : "";
            plugin.NotifySettings.Database = database;
            plugin.NotifySettings.UserLogin = server.UserID;
            plugin.NotifySettings.UserPassword = server.Password;
            plugin.NotifySettings.DatabaseTable = "dbo.Wyciag";
            plugin.NotifySettings.ExportIncomingPayments = true;
            plugin.NotifySettings.AssignStatusNameAfterImport = "Wyeksportowana";
            foreach (System.Data.DataRow row in plugin.NotifySettings.ColumnMapping.Rows)
            {
                switch ((string)row["Source"])
                {
                    case "Id": row["Destination"] = "nr"; break;
                    case "Kwota": row["Destination"] = "kwota"; break;
                    case "OpisOperacji": row["Destination"] = "opis"; break;
                    case "NrRachunkuWAplikacji": row["Destination"] = "rachunek"; break;
                }
            }
            plugin.Init(new TestAccount(), Smtp());
            var paid = Tr(31, 150.25m, "Zapłata za fakturę FV/3/2024");
            plugin.AddTransaction(paid);
            plugin.AddTransaction(Tr(32, 20m, "Zwrot"));
            plugin.AddTransaction(Tr(33, -80m, "Opłata abonamentowa"));   // outgoing ones are not exported

            SendAndWait(plugin, null);

            Assert.Equal(new[] { "31|150.25|Zapłata za fakturę FV/3/2024|61109010140000071219812874", "32|20.00|Zwrot|61109010140000071219812874" },
                Rows(database, "SELECT nr, kwota, opis, rachunek FROM [dbo].[Wyciag] ORDER BY nr"));
            Assert.Equal("Wyeksportowana", paid.TransactionStatusName);
        }

        [Fact]
        public void FileExport_WritesTransactionsToXmlFile_AndThroughXslt()
        {
            string dir = Path.Combine(Path.GetTempPath(), "dorvaRel-049-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                // Plain XML.
                var plugin = new NotifyFileExport();
                plugin.NotifySettings.NazwaPliku = Path.Combine(dir, "operacje.xml");
                plugin.NotifySettings.DopisujOperacjeDoPliku = false;
                plugin.Init(new TestAccount(), Smtp());
                plugin.AddTransaction(Tr(21, 99.5m, "Zapłata za fakturę FV/2/2024"));
                plugin.AddTransaction(Tr(22, -10m, "Prowizja"));
                SendAndWait(plugin, null);

                var doc = XDocument.Load(plugin.NotifySettings.NazwaPliku);
                Assert.Equal("transactions", doc.Root.Name.LocalName);
                Assert.Equal(new[] { "21", "22" }, Array.ConvertAll(new List<XElement>(doc.Root.Elements("transaction")).ToArray(), e => (string)e.Element("transactionId")));
                Assert.Equal("Zapłata za fakturę FV/2/2024", (string)doc.Root.Element("transaction").Element("transactionDescription"));

                // The same through an XSLT chosen in the settings.
                string xslt = Path.Combine(dir, "kwoty.xslt");
                File.WriteAllText(xslt,
                    "<xsl:stylesheet version=\"1.0\" xmlns:xsl=\"http://www.w3.org/1999/XSL/Transform\">" +
                    "<xsl:template match=\"/transactions\"><kwoty><xsl:for-each select=\"transaction\"><kwota nr=\"{transactionId}\"><xsl:value-of select=\"transactionAmount\"/></kwota></xsl:for-each></kwoty></xsl:template>" +
                    "</xsl:stylesheet>");
                var withXslt = new NotifyFileExport();
                withXslt.NotifySettings.NazwaPliku = Path.Combine(dir, "kwoty-{yyyy}.xml");
                withXslt.NotifySettings.TransformataXSLT = xslt;
                withXslt.Init(new TestAccount(), Smtp());
                withXslt.AddTransaction(Tr(31, 12.34m, "Wpłata"));
                SendAndWait(withXslt, null);

                var kwoty = XDocument.Load(Path.Combine(dir, "kwoty-" + DateTime.Now.Year + ".xml"));
                var kwota = Assert.Single(kwoty.Root.Elements("kwota"));
                Assert.Equal("31", (string)kwota.Attribute("nr"));
                Assert.Equal("12.34", kwota.Value);

                // With appending on (the default), a later export through the XSLT goes after the first.
                withXslt.AddTransaction(Tr(32, 5m, "Wpłata"));
                SendAndWait(withXslt, null);
                Assert.Equal(2, Regex.Matches(File.ReadAllText(Path.Combine(dir, "kwoty-" + DateTime.Now.Year + ".xml")), "<kwota ").Count);
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void Intaxo_MarksInvoicePaidOnItsApi()
        {
            var calls = new List<JObject>();
            string authorization = null;
            using (var api = new LocalApi(c =>
            {
                authorization = c.Headers["Authorization"];
                // r=<resource>&q=<json>
                var q = JObject.Parse(c.Body.Substring(c.Body.IndexOf("&q=") + 3));
                if ((string)q["action"] == "list")
                    return (int)q["page"] == 1
                        ? "{\"rows\":[{\"c1\":\"501\",\"c2\":\"2024-05-02\",\"c3\":\"FV/12/2024\",\"c4\":\"Hurtownia Nowak Sp. z o.o.\",\"c5\":\"\",\"c6\":\"615.00\",\"c7\":\"0\",\"c8\":\"1\",\"c9\":\"\"}," +
                          "{\"c1\":\"502\",\"c2\":\"2024-05-03\",\"c3\":\"FV/13/2024\",\"c4\":\"Jan Kowalski\",\"c5\":\"\",\"c6\":\"80.00\",\"c7\":\"0\",\"c8\":\"1\",\"c9\":\"\"}]}"
                        : "{\"rows\":[]}";
                lock (calls) calls.Add(q);
                return (string)q["action"] == "edit" ? "{\"errors\":[]}" : "{\"ok\":\"1\"}";
            }))
            {
                var plugin = new NotifyIntaxo();
                plugin.NotifySettings.ApiSettings.APIUrl = api.Url + "api.json";
                plugin.NotifySettings.Auth.Login = "biuro";
                plugin.NotifySettings.Auth.Password = "haslo";
                plugin.NotifySettings.BookingPeriodInDays = 3650;
                plugin.Init(new TestAccount(), Smtp());

                RunWorker(plugin, Tr(41, 615m, "HURTOWNIA NOWAK SP Z O O\r\nZapłata za FV/12/2024", "HURTOWNIA NOWAK SP Z O O"));
            }

            Assert.Equal("Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes("biuro:haslo")), authorization);
            Assert.Equal(2, calls.Count);
            Assert.Equal("edit", (string)calls[0]["action"]);
            Assert.Equal(501, (int)calls[0]["id"]);
            Assert.Equal(615m, (decimal)calls[0]["paid"]);
            Assert.Equal("2024-05-06", (string)calls[0]["pdate"]);
            Assert.Equal("status", (string)calls[1]["action"]);
            Assert.Equal(501, (int)calls[1]["id"]);
            Assert.Equal(3, (int)calls[1]["value"]);
        }
    }
}
