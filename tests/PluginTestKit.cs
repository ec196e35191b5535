using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data.Common;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Mail;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using FirebirdSql.Data.FirebirdClient;
using ITransaction;
using Xunit;

namespace dorvaRel.Tests
{
    /// <summary>
    /// What the plug-in tests share (<c>using static dorvaRel.Tests.PluginTestKit;</c>): the account and mail server the program
    /// hands a plug-in, the transactions of an import, running a plug-in as the program does, a local web service standing in for
    /// a plug-in's API, and host databases made anew on the test servers.
    /// </summary>
    public static class PluginTestKit
    {
        /// <summary>The number of the test account.</summary>
        public const string AccountNumber = "61109010140000071219812874";

        /// <summary>The day of the exported statements.</summary>
        public static readonly DateTime StatementDay = new DateTime(2024, 5, 6);

        /// <summary>An account that records the transactions the plug-ins save.</summary>
        public class TestAccount : IAccount.AccountBase
        {
            public readonly List<ITransaction.ITransaction> Updated = new List<ITransaction.ITransaction>();
            public TestAccount() : base(IAccount.BankInstitutions.biUnknown, PluginTestKit.AccountNumber, "Firmowe") { }
            public override void UpdateTransaction(ITransaction.ITransaction t) { Updated.Add(t); }
        }

        /// <summary>The program's account whose first saving of a transaction's status fails.</summary>
        public class AccountFailingOnce : TestAccount
        {
            bool failed;
            public override void UpdateTransaction(ITransaction.ITransaction t)
            {
                if (!failed) { failed = true; throw new InvalidOperationException("Nie zapisano statusu operacji."); }
                base.UpdateTransaction(t);
            }
        }

        public static SmtpClient Smtp()
        {
            return new SmtpClient("127.0.0.1") { Credentials = new NetworkCredential("user", "pass", "biuro@example.com") };
        }

        #region Transactions

        /// <summary>Today's transfer.</summary>
        public static TransactionBase Tr(decimal amount, string description, string type = "PRZELEW")
        {
            return new TransactionBase { TransactionAmount = amount, TransactionDescription = description, TransactionType = type, TransactionBookingDate = DateTime.Today, TransactionOperationDate = DateTime.Today };
        }

        /// <summary>A transfer of the statement day (or of the given day).</summary>
        public static TransactionBase Tr(int id, decimal amount, string description, string partnerAccount = "", string partner = "", DateTime? day = null)
        {
            var t = Tr(amount, description);
            t.TransactionId = id;
            t.TransactionPartnerAccountNo = partnerAccount;
            t.TransactionPartnerName = partner;
            t.TransactionBookingDate = t.TransactionOperationDate = day ?? StatementDay;
            return t;
        }

        /// <summary>A transfer of a bank statement: with the balance after it and the bank's reference.</summary>
        public static TransactionBase Tr(int id, decimal amount, decimal balance, string description, string partner, string partnerAccount, DateTime? day = null)
        {
            var t = Tr(id, amount, description, partnerAccount, partner, day);
            t.TransactionBalance = balance;
            t.TransactionRefNumber = "REF" + id;
            return t;
        }

        #endregion

        #region Running a plug-in

        /// <summary>
        /// As the program's loading of an account's plug-ins does once the plug-in's licence is granted
        /// (AccountEx.LoadAccountPlugins): Init, then the certificate of the unchanged plug-in.
        /// </summary>
        public static void InitLicensed(INotify.NotifyBase2 plugin, IAccount.IAccount account)
        {
            plugin.Init(account, Smtp());
            plugin.Certificate = INotify.CodeProtection.SECRET_KEY + "plugin";
        }

        /// <summary>
        /// Starts a statement-export plug-in as the program does (<see cref="InitLicensed"/>), queues the transactions, wakes it
        /// and waits for the toast that ends its export, failing on the exception it reports instead; returns the toasts it posted.
        /// </summary>
        public static List<string> Export(INotify.NotifyBase2 plugin, IAccount.IAccount account, params ITransaction.ITransaction[] transactions)
        {
            InitLicensed(plugin, account);
            return SendAndWait(plugin, "Eksport zakończony", transactions);
        }

        /// <summary>
        /// Queues the transactions, wakes the plug-in (SendNotify) and waits for its toast that starts with the given text (any
        /// toast if none), failing on the exception it reports instead; returns the toasts it posted.
        /// </summary>
        public static List<string> SendAndWait(INotify.NotifyBase plugin, string closingToast, params ITransaction.ITransaction[] transactions)
        {
            var done = new ManualResetEvent(false);
            var messages = new List<string>();
            Exception error = null;
            plugin.PostToastNotification += (s, e) => { lock (messages) messages.Add(e.Message); if (closingToast == null || e.Message.StartsWith(closingToast)) done.Set(); };
            plugin.ExceptionOccurred += (s, e) => { error = e.Exception; done.Set(); };
            foreach (var t in transactions)
                plugin.AddTransaction(t);
            plugin.SendNotify();
            Assert.True(done.WaitOne(TimeSpan.FromSeconds(60)), "no export within 60 s");
            Assert.Null(error);
            return messages;
        }

        /// <summary>
        /// Queues the transactions and wakes the plug-in's worker as the program does after an import, waits for its pass and
        /// returns the exceptions it reported meanwhile.
        /// </summary>
        public static List<Exception> RunWorker(INotify.NotifyBase4 plugin, params ITransaction.ITransaction[] transactions)
        {
            var errors = new List<Exception>();
            plugin.ExceptionOccurred += (s, e) => { lock (errors) errors.Add(e.Exception); };
            foreach (var t in transactions)
                plugin.AddTransaction(t);
            Assert.True(plugin.SendNotify((ManualResetEvent)null).WaitOne(TimeSpan.FromSeconds(90)), "no pass of the plug-in's worker within 90 s");
            return errors;
        }

        #endregion

        #region A local web service

        /// <summary>One request the local web service received (query and URL unescaped).</summary>
        public class Call
        {
            public string Method, Path, QueryText, RawUrl, Body;
            public NameValueCollection Query, Headers;
        }

        /// <summary>
        /// A web service on a free loopback port standing in for a plug-in's API: answers each call from the test's data
        /// (as the given content type; null: XML for an answer that starts with '&lt;', else JSON) and records the calls.
        /// </summary>
        public sealed class LocalApi : IDisposable
        {
            readonly HttpListener listener = new HttpListener();
            public readonly List<Call> Calls = new List<Call>();
            public readonly string Url;

            public LocalApi(Func<Call, string> answer, string contentType = "application/json")
            {
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                int port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
                Url = "http://127.0.0.1:" + port + "/";
                listener.Prefixes.Add(Url);
                listener.Start();
                new Thread(() =>
                {
                    while (listener.IsListening)
                    {
                        HttpListenerContext ctx;
                        try { ctx = listener.GetContext(); } catch { return; }
                        var call = new Call
                        {
                            Method = ctx.Request.HttpMethod, Path = ctx.Request.Url.AbsolutePath, QueryText = Uri.UnescapeDataString(ctx.Request.Url.Query),
                            RawUrl = Uri.UnescapeDataString(ctx.Request.RawUrl), Query = ctx.Request.QueryString, Headers = ctx.Request.Headers
                        };
                        using (var r = new StreamReader(ctx.Request.InputStream, Encoding.UTF8)) call.Body = r.ReadToEnd();
                        lock (Calls) Calls.Add(call);
                        string body;
                        try { body = answer(call) ?? ""; } catch { body = ""; }
                        byte[] bytes = Encoding.UTF8.GetBytes(body);
                        ctx.Response.ContentType = contentType ?? (body.StartsWith("<") ? "text/xml; charset=utf-8" : "application/json");
                        ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                        ctx.Response.Close();
                    }
                }) { IsBackground = true }.Start();
            }

            /// <summary>The calls of the given method (and path).</summary>
            public Call[] Sent(string method, string path = null)
            {
                lock (Calls) return Calls.Where(c => c.Method == method && (path == null || c.Path == path)).ToArray();
            }

            public void Dispose() { listener.Stop(); }
        }

        /// <summary>The fields of a form-encoded body.</summary>
        public static Dictionary<string, string> Form(string body)
        {
            var d = new Dictionary<string, string>();
            foreach (var kv in body.Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries).Select(p => p.Split(new[] { '=' }, 2)))
                d[WebUtility.UrlDecode(kv[0])] = kv.Length > 1 ? WebUtility.UrlDecode(kv[1]) : "";
            return d;
        }

        #endregion

        #region Host databases

        /// <summary>The SQL Server stand-in of the tests (DORVAREL_TEST_CONNECTION) with the given database.</summary>
        public static SqlConnectionStringBuilder SqlServer(string database)
        {
            string connectionString = Environment.GetEnvironmentVariable("DORVAREL_TEST_CONNECTION");
            Assert.False(string.IsNullOrEmpty(connectionString), "DORVAREL_TEST_CONNECTION is not set.");
            return new SqlConnectionStringBuilder(connectionString) { InitialCatalog = database };
        }

        /// <summary>
        /// Creates the database anew on the SQL Server stand-in and runs the host's schema (tables, rows, procedures) in it,
        /// batch by batch ("GO" lines), with the given parameters; returns its connection.
        /// </summary>
        public static SqlConnectionStringBuilder CreateDatabase(string database, string schema, params SqlParameter[] parameters)
        {
            using (var con = new SqlConnection(SqlServer("master").ConnectionString))
            {
                con.Open();
                new SqlCommand("IF DB_ID('" + database + "') IS NOT NULL DROP DATABASE [" + database + "]; CREATE DATABASE [" + database + "];", con).ExecuteNonQuery();
            }
            SqlConnection.ClearAllPools();
            var server = SqlServer(database);
            using (var con = new SqlConnection(server.ConnectionString))
            {
                con.Open();
                foreach (string batch in schema.Split(new[] { "\nGO\n" }, StringSplitOptions.RemoveEmptyEntries))
                {
                    var command = new SqlCommand(batch, con);
                    foreach (var parameter in parameters)
                        command.Parameters.Add(((ICloneable)parameter).Clone());
                    command.ExecuteNonQuery();
                }
            }
            return server;
        }

        /// <summary>The rows a query gives in a database of the SQL Server stand-in (see <see cref="Rows(DbConnection, string, string, string)"/>).</summary>
        public static List<string> Rows(string database, string sql, string dateFormat = "yyyy-MM-dd")
        {
            return Rows(new SqlConnection(SqlServer(database).ConnectionString), sql, dateFormat);
        }

        /// <summary>
        /// The rows a query gives, each as its values joined by '|': NULL, dates in the given format, decimals in the given
        /// one (if any), the rest as they come.
        /// </summary>
        public static List<string> Rows(DbConnection connection, string sql, string dateFormat = "yyyy-MM-dd", string decimalFormat = null)
        {
            var rows = new List<string>();
            using (connection)
            {
                connection.Open();
                var command = connection.CreateCommand();
                command.CommandText = sql;
                using (var r = command.ExecuteReader())
                {
                    while (r.Read())
                    {
                        var values = new string[r.FieldCount];
                        for (int i = 0; i < r.FieldCount; i++)
                            values[i] = r.IsDBNull(i) ? "NULL" : r.GetValue(i) is DateTime d ? d.ToString(dateFormat, CultureInfo.InvariantCulture)
                                : r.GetValue(i) is decimal m && decimalFormat != null ? m.ToString(decimalFormat, CultureInfo.InvariantCulture) : Convert.ToString(r.GetValue(i), CultureInfo.InvariantCulture);
                        rows.Add(string.Join("|", values));
                    }
                }
            }
            return rows;
        }

        /// <summary>
        /// The Firebird server (DORVAREL_TEST_FIREBIRD, a FirebirdClient connection string of a user that may create databases):
        /// a database file of the given name made anew in the temporary folder with the host's tables and rows, one statement each.
        /// </summary>
        public static FbConnectionStringBuilder CreateFbDatabase(string name, string schema)
        {
            string connectionString = Environment.GetEnvironmentVariable("DORVAREL_TEST_FIREBIRD");
            Assert.False(string.IsNullOrEmpty(connectionString), "DORVAREL_TEST_FIREBIRD is not set.");
            var server = new FbConnectionStringBuilder(connectionString) { Database = Path.Combine(Path.GetTempPath(), name + ".fdb"), Charset = "UTF8", Pooling = false };
            FbConnection.CreateDatabase(server.ConnectionString, 16384, true, true);
            using (var con = new FbConnection(server.ConnectionString))
            {
                con.Open();
                foreach (string statement in schema.Split(new[] { ";\n", ";\r\n" }, StringSplitOptions.RemoveEmptyEntries))
                    if (statement.Trim().Length > 0)
                        new FbCommand(statement, con).ExecuteNonQuery();
            }
            return server;
        }

        /// <summary>The rows a query gives in a Firebird database, its decimals with two to four places.</summary>
        public static List<string> FbRows(FbConnectionStringBuilder server, string sql)
        {
            return Rows(new FbConnection(server.ConnectionString), sql, decimalFormat: "0.00##");
        }

        /// <summary>
        /// Points a plug-in's settings at its host's database as its settings form does: their DatabaseConnectivity's host,
        /// database, login and password (each plug-in declares its own settings types).
        /// </summary>
        public static void ConnectTo(object settings, string host, string database, string user, string password)
        {
            object connectivity = settings.GetType().GetProperty("DatabaseConnectivity").GetValue(settings);
            foreach (var value in new[] { Tuple.Create("Host", host), Tuple.Create("Database", database), Tuple.Create("UserLogin", user), Tuple.Create("UserPassword", password) })
                connectivity.GetType().GetProperty(value.Item1).SetValue(connectivity, value.Item2);
        }

        /// <summary>Points a plug-in's settings at a database of the SQL Server stand-in (its own, or the one named).</summary>
        public static void ConnectTo(object settings, SqlConnectionStringBuilder server, string database = null)
        {
            ConnectTo(settings, server.DataSource, database ?? server.InitialCatalog, server.UserID, server.Password);
        }

        /// <summary>Points a plug-in's settings at a Firebird database.</summary>
        public static void ConnectTo(object settings, FbConnectionStringBuilder server)
        {
            ConnectTo(settings, server.DataSource + ":" + server.Port, server.Database, server.UserID, server.Password);
        }

        #endregion
    }
}
