/*
 * Connects the booking engine to the wFirma REST API. It lists unpaid invoices and expenses and
 * records bank payments against them. GetOrders pages through two POST "find" queries and maps
 * each XML element to an Order. It tags each order's OrderItem with "invoice-" or "expense-", and
 * UpdateReceivedPaymentData later branches on that tag. Before posting a payment,
 * UpdateReceivedPaymentData re-reads the document to skip ones already settled, then optionally
 * attaches a note to the new payment. Every endpoint URL is the base URL with its trailing slash
 * trimmed, plus a path, plus the query suffix kept in _APIUrlExt. ParseResponseBody turns API
 * error codes into exceptions.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using System.Xml.Linq;

namespace dorvaRel
{
    public class WFirmaAutoOrderBooking : IAutoOrderBooking.AutoOrderBookingWeb
    {
        /// <summary>
        /// Page size for both the invoice and the expense listing loops. It is sent as the limit
        /// parameter and printed in the progress log.
        /// </summary>
        private const int RESULT_LIMIT = 20;
        private const string APP_KEY = @"YOUR_APP_KEY";

        /// <summary>
        /// Query string split off the configured URL, including its leading "?", and appended to
        /// every request URL. It stays empty when the configured URL has no query part.
        /// </summary>
        protected string _APIUrlExt = "";

        public WFirmaAutoOrderBooking()
        {
            // Default base address. Request builders trim the trailing slash before adding a path,
            // so joins never produce a double slash.
            _APIUrl = @"https://api2.wfirma.pl/";
        }

        public override string BookingSystem
        {
            get
            {
                return "wFirma.pl";
            }
        }
        
        /// <summary>
        /// Chooses the authentication scheme from the login value. A login containing "@" is
        /// treated as an account login and sent as Basic authorization. Any other login is used as
        /// the access key and the password as the secret key, next to the fixed application key.
        /// </summary>
        protected override void SetCustomHeaders(HttpWebRequest req)
        {
            base.SetCustomHeaders(req);
            if (_login.Contains("@"))
            { AddBasicAuthorization(req); }
            else
            {
                req.Headers.Add("appKey", APP_KEY);
                req.Headers.Add("accessKey", _login);
                req.Headers.Add("secretKey", _password);
            }
        }

        public override void SetConnecivity(string APIUrl, string APIID, string APIKey, string APIEmployeeID, string APIVersion = "", int APILatency = 1000)
        {
            string[] sUrl = APIUrl.Split(new char[] { '?' }, StringSplitOptions.RemoveEmptyEntries);
            base.SetConnecivity(sUrl[0], APIID, APIKey, APIEmployeeID, APIVersion, APILatency);
            if (sUrl.Length > 1)
            { _APIUrlExt = "?" + sUrl[1]; }
        }

        /// <summary>
        /// Enforces a floor of one second between requests. A configured latency of 500 gives 1000
        /// ms, and 1500 gives 1500 ms.
        /// </summary>
        protected override void DoRequestLatency()
        {
            // Zbyt krótkie interwały powodują błąd: Nieprawidłowe żądanie lub 429 (Too Many Requests)
            System.Threading.Thread.Sleep(_APILatency > 1000 ? _APILatency : 1000);
        }

        /// <summary>
        /// Scans the base-parsed body for known error codes and throws on the first match, carrying
        /// the full response text. The tests match whole &lt;code&gt; tags, so
        /// "&lt;code&gt;ERROR&lt;/code&gt;" does not catch "INPUT ERROR", which is why that code
        /// has its own check. The request-limit code gets a distinct message. Any other body is
        /// returned unchanged.
        /// </summary>
        protected override string ParseResponseBody(string responseBody)
        {
            string s = base.ParseResponseBody(responseBody);
            if (s.Contains("<code>ACCESS DENIED</code>"))
            { throw new Exception("Błąd API.\r\nDane:\r\n" + s); }
            if (s.Contains("<code>ACTION NOT FOUND</code>"))
            { throw new Exception("Błąd API.\r\nDane:\r\n" + s); }
            if (s.Contains("<code>COMPANY ID REQUIRED</code>"))
            { throw new Exception("Błąd API.\r\nDane:\r\n" + s); }
            if (s.Contains("<code>DENIED SCOPE REQUESTED</code>"))
            { throw new Exception("Błąd API.\r\nDane:\r\n" + s); }
            if (s.Contains("<code>ERROR</code>"))
            { throw new Exception("Błąd API.\r\nDane:\r\n" + s); }
            if (s.Contains("<code>FATAL</code>"))
            { throw new Exception("Błąd API.\r\nDane:\r\n" + s); }
            if (s.Contains("<code>INPUT ERROR</code>"))
            { throw new Exception("Błąd API.\r\nDane:\r\n" + s); }
            if (s.Contains("<code>NOT FOUND</code>"))
            { throw new Exception("Błąd API.\r\nDane:\r\n" + s); }
            if (s.Contains("<code>TOTAL EXECUTION TIME LIMIT EXCEEDED</code>"))
            { throw new Exception("Błąd API.\r\nDane:\r\n" + s); }
            if (s.Contains("<code>TOTAL REQUESTS LIMIT EXCEEDED</code>"))
            { throw new Exception("Błąd API - przekroczyny limit zapytań.\r\nDane:\r\n" + s); }
            return s;
        }

        public override bool TestConnectivity()
        {
            // The request sits outside the try block, so exceptions raised while sending it go to
            // the caller instead of becoming a message box.
            string sResult = DoGET(_APIUrl.TrimEnd('/') + @"/user_companies/find" + _APIUrlExt);
            try
            {
                // Checks run in order and the first matching code decides the message shown; each
                // failure returns false. The AUTH code is checked here but not in
                // ParseResponseBody.
                if (sResult.Contains("<code>AUTH</code>"))
                {
                    this.Logger.MsgBox("Niepoprawne logowanie - błędny login lub hasło.\r\nDane:\r\n" + sResult);
                    return false;
                }
                if (sResult.Contains("<code>COMPANY ID REQUIRED</code>"))
                {
                    this.Logger.MsgBox("Wymagany identyfikator firmy.\r\nDane:\r\n" + sResult);
                    return false;
                }
                if (sResult.Contains("<code>ACCESS DENIED</code>"))
                {
                    this.Logger.MsgBox("Brak dostępu.\r\nDane:\r\n" + sResult);
                    return false;
                }
                if (sResult.Contains("<code>DENIED SCOPE REQUESTED</code>"))
                {
                    this.Logger.MsgBox("Próba wywołania zakresu do którego nie ma się dostępu (tylko przy autoryzacji przez OAuth).\r\nDane:\r\n" + _APIUrl + "\r\n" + sResult);
                    return false;
                }
                if (sResult.Contains("<code>TOTAL REQUESTS LIMIT EXCEEDED</code>"))
                {
                    this.Logger.MsgBox("Przekroczono limit liczby zapytań do API.\r\nDane:\r\n" + _APIUrl + "\r\n" + sResult);
                    return false;
                }
                if (sResult.Contains("<code>TOTAL EXECUTION TIME LIMIT EXCEEDED</code>"))
                {
                    this.Logger.MsgBox("Przekroczono limit czasu wykonywania zapytań do API.\r\nDane:\r\n" + _APIUrl + "\r\n" + sResult);
                    return false;
                }
                if (sResult.Contains("<code>ERROR</code>"))
                {
                    this.Logger.MsgBox("Nieoczekiwany błąd.\r\nDane:\r\n" + _APIUrl + "\r\n" + sResult);
                    return false;
                }
                if (sResult.Contains("<code>FATAL</code>"))
                {
                    this.Logger.MsgBox("Wewnętrzny błąd API.\r\nDane:\r\n" + _APIUrl + "\r\n" + sResult);
                    return false;
                }

                // A body that is not valid XML throws here and is reported by the catch below as a
                // generic error with false.
                XDocument xDOC = XDocument.Parse(sResult);
                // Success needs at least one user_companies element directly under the root; an
                // empty list counts as no active accounts.
                if (xDOC.Root.Elements("user_companies").Count() == 0)
                {
                    this.Logger.MsgBox("Brak aktywnych kont.\r\nDane:\r\n" + sResult);
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            { this.Logger.MsgBox("Wystąpił błąd: " + ex.Message); }
            return false;
        }

        /// <summary>
        /// Runs two paging loops, invoices first and then expenses, into one list. Both pass
        /// through the same allowed-prefix filter, and FixCustomerLastname is applied to every
        /// collected order. A malformed element aborts the whole listing with an exception carrying
        /// that element's XML.
        /// </summary>
        public override List<IAutoOrderBooking.Order> GetOrders()
        {
            List<IAutoOrderBooking.Order> orders = new List<IAutoOrderBooking.Order>();

            bool BookingsFound = false; int APIResultPage = 1;
            // Paging stops only after a page comes back with no elements, not when a page is
            // short. For 45 matching invoices the loop fetches pages of 20, 20, 5 and 0, so it
            // makes four requests.
            do
            {
                BookingsFound = false;
                XDocument xDOCInvoices = XGetInvoices(APIResultPage, RESULT_LIMIT);
                List<IAutoOrderBooking.Order> invoices = new List<IAutoOrderBooking.Order>();
                var invoiceXElements = xDOCInvoices.Root.Element("invoices").Elements("invoice").ToArray(); ;
                // Progress line format is days, then page x limit, then elements on this page,
                // then orders collected so far.
                base.Logger.LogMsg(string.Format("Pobieranie faktur z okresu {0} dni: {1}x{2}/{3}/{4}", base.BookingRules.BookingPeriodInDays, APIResultPage, RESULT_LIMIT, invoiceXElements.Length, orders.Count), false);
                foreach (var invoice in invoiceXElements)
                {
                    try
                    {
                        // Customer and CustomerLastname both take the contractor name. A missing
                        // contractor_detail or contractor element makes Element return null and
                        // throws, which the catch rethrows with the element. A missing description
                        // leaves OrderComment null instead of failing.
                        IAutoOrderBooking.Order ord = new IAutoOrderBooking.Order
                        {
                            Id = invoice.Element("id").Value,
                            CreateDate = DateTime.ParseExact(invoice.Element("date").Value, "yyyy-MM-dd", CultureInfo.InvariantCulture),
                            OrderNumber = invoice.Element("fullnumber").Value,
                            OrderInvoiceNumber = invoice.Element("fullnumber").Value,
                            Customer = invoice.Element("contractor_detail").Elements("name").Any() ? invoice.Element("contractor_detail").Element("name").Value : "",
                            CustomerEmail = invoice.Element("contractor").Elements("email").Any() ? invoice.Element("contractor").Element("email").Value : "",
                            CustomerLastname = invoice.Element("contractor_detail").Elements("name").Any() ? invoice.Element("contractor_detail").Element("name").Value : "",
                            OrderComment = invoice.Element("description")?.Value,
                            OrderItem = "invoice-" + invoice.Element("type").Value,
                            OrderStatus = string.Empty,
                            OrderValue = Decimal.Parse(invoice.Element("remaining").Value, NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat),
                            DeliveryNumber = "",
                            PayOnDelivery = false
                        };
                        // Orders whose number fails the allowed-prefix check are dropped silently.
                        // The element still counts toward the non-empty page test below.
                        if (IAutoOrderBooking.AutoOrderBooking.CheckIfAllowedOrderNumberPrefix(ord.OrderNumber, base.BookingRules.AllowedOrderNumberPrefixes))
                            invoices.Add(ord);
                    }
                    catch (Exception ex) { throw new Exception($"Wystąpił błąd podczas analizy listy faktur (invoices):\r\n{ex.Message}\r\nDane:\r\n{invoice}"); }
                }

                orders.AddRange(invoices);
                // The decision uses the raw element count, so a page whose orders were all
                // filtered out still lets paging continue.
                if (invoiceXElements.Length != 0) BookingsFound = true;
                APIResultPage++;
            }
            while (BookingsFound);

            // The counters are reset so the expense listing starts again from page 1 with the same
            // stop rule.
            BookingsFound = false; APIResultPage = 1;
            do
            {
                BookingsFound = false;
                XDocument xDOCExpenses = XGetExpenses(APIResultPage, RESULT_LIMIT);
                List<IAutoOrderBooking.Order> expenses = new List<IAutoOrderBooking.Order>();
                var expenseXElements = xDOCExpenses.Root.Element("expenses").Elements("expense").ToArray();
                base.Logger.LogMsg(string.Format("Pobieranie wydatków z okresu {0} dni: {1}x{2}/{3}/{4}", base.BookingRules.BookingPeriodInDays, APIResultPage, RESULT_LIMIT, expenseXElements.Length, orders.Count), false);
                foreach (var expense in expenseXElements)
                {
                    try
                    {
                        IAutoOrderBooking.Order ord = new IAutoOrderBooking.Order
                        {
                            Id = expense.Element("id").Value,
                            CreateDate = DateTime.ParseExact(expense.Element("date").Value, "yyyy-MM-dd", CultureInfo.InvariantCulture),
                            OrderNumber = expense.Element("fullnumber").Value,
                            OrderInvoiceNumber = expense.Element("fullnumber").Value,
                            Customer = expense.Element("contractor_detail").Elements("name").Any() ? expense.Element("contractor_detail").Element("name").Value : "",
                            CustomerEmail = expense.Element("contractor").Elements("email").Any() ? expense.Element("contractor").Element("email").Value : "",
                            CustomerLastname = expense.Element("contractor_detail").Elements("name").Any() ? expense.Element("contractor_detail").Element("name").Value : "",
                            OrderComment = expense.Element("description")?.Value,
                            OrderItem = "expense-" + expense.Element("type").Value,
                            OrderStatus = string.Empty,
                            OrderValue = Decimal.Parse(expense.Element("remaining").Value, NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat),
                            DeliveryNumber = "",
                            PayOnDelivery = false
                        };
                        if (IAutoOrderBooking.AutoOrderBooking.CheckIfAllowedOrderNumberPrefix(ord.OrderNumber, base.BookingRules.AllowedOrderNumberPrefixes))
                            expenses.Add(ord);
                    }
                    catch (Exception ex) { throw new Exception($"Wystąpił błąd podczas analizy listy faktur (expenses):\r\n{ex.Message}\r\nDane:\r\n{expense}"); }
                }

                orders.AddRange(expenses);
                if (expenseXElements.Length != 0) BookingsFound = true;
                APIResultPage++;
            }
            while (BookingsFound);

            base.Logger.LogMsg(string.Format("Lista faktur/wydatków z okresu {0} dni: {1} pozycji.", base.BookingRules.BookingPeriodInDays, orders.Count), false);

            // Runs once over the combined list, after both loops, so invoices and expenses receive
            // the same treatment.
            foreach (IAutoOrderBooking.Order ord in orders) { IAutoOrderBooking.AutoOrderBooking.FixCustomerLastname(ord); }
            return orders;
        }

        /// <summary>
        /// Fetches one invoice by id. UpdateReceivedPaymentData uses it to re-read the current
        /// remaining amount just before paying.
        /// </summary>
        private XDocument XGetInvoice(string id)
        {
            return XDocument.Parse(DoGET(_APIUrl.TrimEnd('/') + "/invoices/get/" + id + _APIUrlExt));
        }

        private XDocument XGetExpense(string id)
        {
            return XDocument.Parse(DoGET(_APIUrl.TrimEnd('/') + "/expenses/get/" + id + _APIUrlExt));
        }

        /// <summary>
        /// Builds the find query from a text template. {0} is the earliest date, {1} the page
        /// number and {2} the page size. The query asks for unpaid invoices dated on or after that
        /// date, newest first.
        /// </summary>
        private XDocument XGetInvoices(int page, int limit)
        {
            const string tpl = @"<?xml version=""1.0"" encoding=""UTF-8""?>
<api>
    <invoices>
        <parameters>
            <page>{1}</page>
            <limit>{2}</limit>
            <conditions>
                <condition>
                    <field>paymentstate</field>
                    <operator>eq</operator>
                    <value>unpaid</value>
                </condition>
    <condition>
                        <field>date</field>
                        <operator>ge</operator>
                        <value>{0}</value>
                    </condition>
</conditions>
<order><desc>date</desc></order>
        </parameters>
    </invoices>
</api>";
            // The window is counted back from today's date. With BookingPeriodInDays = 30 the
            // filter value is the day 30 days before today, formatted yyyy-MM-dd with the
            // invariant culture.
            string body; string sValue = DateTime.Today.AddDays(-1 * base.BookingRules.BookingPeriodInDays).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
            body = string.Format(tpl, sValue, page, limit);

            return XDocument.Parse(DoPOST(_APIUrl.TrimEnd('/') + "/invoices/find" + _APIUrlExt, body));
        }

        /// <summary>
        /// Same query as XGetInvoices, but under the expenses element and posted to the expenses
        /// endpoint.
        /// </summary>
        private XDocument XGetExpenses(int page, int limit)
        {
            const string tpl = @"<?xml version=""1.0"" encoding=""UTF-8""?>
<api>
    <expenses>
        <parameters>
            <page>{1}</page>
            <limit>{2}</limit>
            <conditions>
                <condition>
                    <field>paymentstate</field>
                    <operator>eq</operator>
                    <value>unpaid</value>
                </condition>
    <condition>
                        <field>date</field>
                        <operator>ge</operator>
                        <value>{0}</value>
                    </condition>
</conditions>
<order><desc>date</desc></order>
        </parameters>
    </expenses>
</api>";
            string body; string sValue = DateTime.Today.AddDays(-1 * base.BookingRules.BookingPeriodInDays).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
            body = string.Format(tpl, sValue, page, limit);

            return XDocument.Parse(DoPOST(_APIUrl.TrimEnd('/') + "/expenses/find" + _APIUrlExt, body));
        }

        /// <summary>
        /// The declaration is prepended by hand because XDocument.ToString omits it. The ref
        /// parameter is replaced with the parsed response, which lets the caller read the id the
        /// API assigned to the new payment. Failure is a plain substring test for "ERROR" anywhere
        /// in the response, which is logged and returns false.
        /// </summary>
        private bool XAddInvoiceExpensePayment(ref XDocument xInvoiceExpensePayment)
        {
            string body = xInvoiceExpensePayment.Declaration.ToString() + xInvoiceExpensePayment.ToString();
            string result = DoPOST(_APIUrl.TrimEnd('/') + "/payments/add" + _APIUrlExt, body);
            xInvoiceExpensePayment = XDocument.Parse(result);
            if (result.Contains("ERROR"))
            {
                Logger.LogMsg("Błąd przy zapisie płatności:\r\n" + body + "\r\n" + result, false);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Posts a note document the same way as a payment, with the declaration prepended. It
        /// returns false and logs when the response text contains "ERROR".
        /// </summary>
        private bool XAddPaymentNote(XDocument xPaymentNote)    // notes/add payment
        {
            string body = xPaymentNote.Declaration.ToString() + xPaymentNote.ToString();
            string result = DoPOST(_APIUrl.TrimEnd('/') + "/notes/add" + _APIUrlExt, body);
            xPaymentNote = XDocument.Parse(result);
            if (result.Contains("ERROR"))
            {
                Logger.LogMsg("Błąd przy zapisie notatki:\r\n" + body + "\r\n" + result, false);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Records a received transfer as a payment on the invoice or expense named by order.Id. It
        /// returns false without posting when the document is already settled. It returns the
        /// outcome of the payment post otherwise. A note is added only after a successful post.
        /// </summary>
        public override bool UpdateReceivedPaymentData(IAutoOrderBooking.Interface.IOrder order, ITransaction.ITransaction transaction, decimal amount)
        {
            bool result = false;

            XDocument xPayment = XDocument.Parse(@"<?xml version=""1.0"" encoding=""UTF-8""?>
<api>
    <payments>
        <payment>
            <object_name></object_name>
            <object_id></object_id>
            <value></value>
            <date></date>
        </payment>
    </payments>
</api>");
            xPayment.Root.Element("payments").Element("payment").Element("object_id").SetValue(order.Id);
            // The amount is always sent as a positive number. With BookOnOrderValue set, the
            // order's stored remaining value is used; otherwise the transfer amount is used. For
            // example, -150.00 is sent as 150.00.
            if (base.BookingRules.BookOnOrderValue)
            { xPayment.Root.Element("payments").Element("payment").Element("value").SetValue(Math.Abs(order.OrderValue.Value)); }
            else
            { xPayment.Root.Element("payments").Element("payment").Element("value").SetValue(Math.Abs(amount)); }
            xPayment.Root.Element("payments").Element("payment").Element("date").SetValue(transaction.TransactionBookingDate.ToString("yyyy-MM-dd"));

            // The branch is chosen by the tag set in GetOrders. An OrderItem matching neither
            // prefix leaves object_name empty and still goes on to post the payment.
            if (order.OrderItem.StartsWith("invoice"))
            {
                xPayment.Root.Element("payments").Element("payment").Element("object_name").SetValue("invoice");
                //Sprawdzić czy należność nie jest już zamknięta
                XDocument xResult = null;
                try
                {
                    xResult = XGetInvoice(order.Id);
                    string sRemaining = xResult.Root.Element("invoices").Element("invoice").Element("remaining").Value.Trim();
                    // Only the exact trimmed text "0.00" counts as settled; any other remaining
                    // text lets the payment go ahead. Lookup or parsing failures are rethrown with
                    // whatever response was received.
                    if (sRemaining == "0.00")
                    {
                        Logger.LogMsg($"Transakcja nr: {order.Id} - remaining = {sRemaining}", false);
                        return false;
                    }
                }
                catch (Exception ex)
                { throw new Exception("Wystąpił błąd przy weryfikacji z XGetInvoice dla " + order.Id + ": " + ex.Message + ".\r\nDane:\r\n" + xResult?.ToString()); }
            }
            else if (order.OrderItem.StartsWith("expense"))
            {
                xPayment.Root.Element("payments").Element("payment").Element("object_name").SetValue("expense");
                //Sprawdzić czy należność nie jest już zamknięta
                XDocument xResult = null;
                try
                {
                    xResult = XGetExpense(order.Id);
                    string sRemaining = xResult.Root.Element("expenses").Element("expense").Element("remaining").Value.Trim();
                    if (sRemaining == "0.00")
                    {
                        Logger.LogMsg($"Transakcja nr: {order.Id} - remaining = {sRemaining}", false);
                        return false;
                    }
                }
                catch (Exception ex)
                { throw new Exception("Wystąpił błąd przy weryfikacji z XGetExpense dla " + order.Id + ": " + ex.Message + ".\r\nDane:\r\n" + xResult?.ToString()); }

            }
            // After this call xPayment holds the API response rather than the request, which the
            // note step reads the new payment id from.
            result = XAddInvoiceExpensePayment(ref xPayment);
            // A note is written only when the payment succeeded and a note template is configured.
            // By this point the payment post has already succeeded, so an exception from the note
            // step leaves that payment recorded.
            if (result && (!string.IsNullOrEmpty(base.BookingRules.BookedOrderExternalNoteTemplate)))
            {
                //Dodanie notatki
                try
                {
                    // Reads the id that the API returned for the payment and uses it as the note's
                    // target object.
                    string sID = xPayment.Root.Element("payments").Element("payment").Element("id").Value;
                    XDocument xNote = XDocument.Parse(@"<?xml version=""1.0"" encoding=""UTF-8""?>
<api>
    <notes>
        <note>
            <object_name>payment</object_name>
            <object_id></object_id>
            <text></text>
        </note>
    </notes>
</api>");
                    xNote.Root.Element("notes").Element("note").Element("object_id").SetValue(sID);
                    xNote.Root.Element("notes").Element("note").Element("text").SetValue(GetBookedOrderExternalNote(order, transaction));
                    XAddPaymentNote(xNote);
                }
                catch (Exception ex)
                { throw new Exception("Wystąpił błąd przy dodawaniu notatki do płatności: " + ex.Message + ".\r\nDane:\r\n" + xPayment.ToString()); }
            }
            return result;
        }

        /// <summary>
        /// Invoices and expenses carry no separate delivery-cost line here, so callers can invoke
        /// this for every order with no effect.
        /// </summary>
        public override void UpdateDeliveryCostOverPayment(IAutoOrderBooking.Interface.IOrder order, ITransaction.ITransaction transaction)
        {/* Operacja nie dotyczy wystawcy faktury */}

        /// <summary>
        /// No history entry is written for this booking system; the call is accepted and does
        /// nothing.
        /// </summary>
        public override void AddHistoryLogEntry(IAutoOrderBooking.Interface.IOrder order, ITransaction.ITransaction transaction)
        {/* Operacja nie dotyczy wystawcy faktury */}
    }
}
