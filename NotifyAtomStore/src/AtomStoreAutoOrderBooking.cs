/*
 * Talks to the AtomStore SOAP API to book payments against shop orders. Order statuses are fetched
 * once and cached in _orderStatuses. GetOrders reads the before-booking statuses marked in
 * BookingRules, fills that cache, then fetches unpaid orders for each status through a hand-built
 * SOAP envelope and maps them to Order objects. UpdateReceivedPaymentData later uses the same
 * cache and mappings to record a payment and move the order to its after-booking status. The other
 * calls each build a fresh AtomApiServicePortTypeClient whose transport security depends on
 * whether the API URL starts with https.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using IAutoOrderBooking;
using Interface = IAutoOrderBooking.Interface;
using Trx = ITransaction;
using dorvaRel.AtomStore;

namespace dorvaRel
{
    public class AtomStoreAutoOrderBooking : AutoOrderBookingWeb
    {
        #region constants

        /// <summary>
        /// Matched as a substring of the upper-cased paymentMethod to set PayOnDelivery.
        /// </summary>
        private const string COD_STRING = "POBR";
        /// <summary>
        /// Applied as MaxReceivedMessageSize, in bytes, on every binding built here.
        /// </summary>
        private const int _MAX__RECEIVED_MESSAGE_SIZE = 10485760;
        private const string WEBAPI_URL = "/atom_api/call/atom_api";

        #endregion

        public override string BookingSystem => "AtomStore";
        #region Public methods

        public override bool TestConnectivity()
        {
            try
            {
                // The https check ignores case because of ToLower; any other scheme gets a binding
                // without transport security.
                var service = new AtomApiServicePortTypeClient(
                    new System.ServiceModel.BasicHttpBinding((_APIUrl.ToLower().StartsWith("https"))
                        ? System.ServiceModel.BasicHttpSecurityMode.Transport
                        : System.ServiceModel.BasicHttpSecurityMode.None)
                    { MaxReceivedMessageSize = _MAX__RECEIVED_MESSAGE_SIZE },
                    new System.ServiceModel.EndpointAddress($"{_APIUrl.TrimEnd('/')}" + WEBAPI_URL));

                var auth = new auth() { login = _login, password = _password };
                var resp = service.CheckConnection(auth);

                // Only the exact reply "OK" counts as success; anything else is shown to the user
                // together with the raw reply.
                if (resp == "OK")
                    return true;
                else
                    Logger.MsgBox("Niepoprawna odpowiedź z serwera.\r\nDane:\r\n" + resp);
            }
            catch (Exception ex)
            {
                // Exceptions from building the client or from the call are shown rather than
                // rethrown, so failure is reported only through the false result.
                Logger.MsgBox("Wystąpił błąd: " + ex.Message);
            }
            return false;
        }

        public override List<Section> GetOrderStates()
        {
            // The API is called only while the cache is empty, so a failed parse leaves it empty
            // and the next call retries.
            if (_orderStatuses.Count == 0)
            {
                var service = new AtomApiServicePortTypeClient(
                   new System.ServiceModel.BasicHttpBinding((_APIUrl.ToLower().StartsWith("https"))
                   ? System.ServiceModel.BasicHttpSecurityMode.Transport
                   : System.ServiceModel.BasicHttpSecurityMode.None)
                   {MaxReceivedMessageSize = _MAX__RECEIVED_MESSAGE_SIZE },
                   new System.ServiceModel.EndpointAddress($"{_APIUrl.TrimEnd('/')}" + WEBAPI_URL));

                auth auth = new auth() { login = _login, password = _password };
                // This call sits outside the try, so transport errors propagate to the caller
                // instead of being logged.
                var resp = service.GetOrdersStatuses(auth);
                try
                {
                    var status = XDocument.Parse(resp);
                    // Each orderStatus element must have id and name children, or this throws and
                    // is logged below; IsPaid is always false.
                    _orderStatuses = status.Root.Elements("orderStatus").Select(e => new Section()
                    {
                        Id = e.Element("id").Value,
                        Caption = e.Element("name").Value,
                        IsPaid = false
                    }).ToList();
                }
                catch (Exception ex)
                {
                    var exc = new Exception($"Błąd podczas odczytu statusów zamówień:\r\n{ex.Message}\r\nDane:\r\n{resp}", ex);
                    Logger.LogEx(exc);
                }
            }
            return _orderStatuses;
        }

        protected override string ParseResponseBody(string responseBody)
        {
            // Parsing throws on a body that is not well-formed XML; otherwise the body is returned
            // unchanged.
            var doc = XDocument.Parse(responseBody);
            return responseBody;
        }

        private List<Order> GetOrders(string statusId)
        {
            List<Order> result = new List<Order>();
            var binding = new System.ServiceModel.BasicHttpBinding((_APIUrl.ToLower().StartsWith("https"))
                        ? System.ServiceModel.BasicHttpSecurityMode.Transport
                        : System.ServiceModel.BasicHttpSecurityMode.None)
            { MaxReceivedMessageSize = _MAX__RECEIVED_MESSAGE_SIZE };

            // Orders are requested back to this point in time: with BookingPeriodInDays = 30, the
            // timestamp is the current time minus 30 days, formatted as yyyy-MM-dd HH:mm:ss with
            // invariant culture.
            string timestamp = DateTime.Now.AddDays(BookingRules.BookingPeriodInDays * -1).ToString("yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);

            auth auth = new auth() { login = _login, password = _password };
            var url = CreateRequest(_APIUrl.TrimEnd('/') + WEBAPI_URL);
            url.Method = "POST";
            // The SOAPAction header carries the request URI with the method name appended as a
            // query-style suffix.
            url.Headers.Add("SOAPAction", $"{url.RequestUri}&method=GetOrdersSpecified");

            // Login and password are XML-escaped because they are spliced directly into the
            // envelope text below.
            string safeLogin = System.Security.SecurityElement.Escape(_login);
            string safePassword = System.Security.SecurityElement.Escape(_password);
            // The {0} in this interpolated string evaluates to the literal 0, so limit is sent as
            // 0, like fromOrderId and receipt.
            string xmlOutgoing = $@"<s:Envelope xmlns:s=""http://schemas.xmlsoap.org/soap/envelope/""><s:Body xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance"" xmlns:xsd=""http://www.w3.org/2001/XMLSchema""><GetOrdersSpecified xmlns=""http://schema.example.com""><authenticate xmlns=""""><login>{safeLogin}</login><password>{safePassword}</password></authenticate><orderStatusId xmlns="""">{statusId}</orderStatusId><fromOrderId xmlns="""">0</fromOrderId><limit xmlns="""">{0}</limit><receipt xmlns="""">0</receipt><timestamp xmlns="""">{timestamp}</timestamp></GetOrdersSpecified></s:Body></s:Envelope>";

            string responseHeader = "";
            string responseBody = DoRequest(url, xmlOutgoing, ref responseHeader);
            string p = string.Empty;
            try
            {
                // The order list arrives as XML text inside the SOAP reply. This walks from the
                // root to its first child, that child's first child and then its first child,
                // takes its text and parses it again below. An empty or malformed reply throws and
                // is reported through the catch.
                p = XDocument.Parse(responseBody).Root.Descendants()
                                .First().Descendants()
                                .First().Descendants()
                                .First().Value;

                // An empty inner payload yields an empty list rather than an error.
                if (!string.IsNullOrEmpty(p))
                {
                    // Orders are kept only if their paid value starts with "0" and their statusID
                    // equals the requested status. The id fills both Id and OrderNumber. The
                    // number and invoices elements are optional and become empty strings, but
                    // every other element read here must exist or the mapping throws. The created
                    // value must match yyyy-MM-dd HH:mm:ss after trimming, and order_sum uses a
                    // dot separator, so "149.90" gives 149.90m.
                    result = XDocument.Parse(p).Root.Elements("order")
                        .Where(e =>
                                e.Element("paid").Value.StartsWith("0") &&
                                e.Element("statusID").Value == statusId.ToString())
                        .Select(e => new Order
                        {
                            Id = e.Element("id").Value,
                            CreateDate = DateTime.ParseExact(e.Element("created").Value.Trim(), "yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture),
                            OrderNumber = e.Element("id").Value,
                            OrderNumberAlternative = (e.Element("number") != null) ? e.Element("number").Value : "",
                            OrderStatus = e.Element("statusID").Value,
                            PayOnDelivery = e.Element("paymentMethod").Value.ToUpper().Contains(COD_STRING),
                            DeliveryNumber = e.Element("trackingNumber").Value,
                            OrderItem = "Zamówienie (" + e.Element("source").Value + ")",
                            OrderValue = decimal.Parse(e.Element("order_sum").Value, System.Globalization.CultureInfo.InvariantCulture.NumberFormat),
                            Customer = e.Element("client").Element("paymentFirstName").Value + " " + e.Element("client").Element("paymentLastName").Value,
                            CustomerEmail = e.Element("client").Element("email").Value,
                            CustomerLastname = e.Element("client").Element("paymentLastName").Value,
                            CustomerCompany = e.Element("client").Element("paymentCompany").Value,
                            OrderInvoiceNumber = e.Element("invoices")!=null ? e.Element("invoices").Value : ""
                        }).ToList();
                }
            }
            catch (Exception ex)
            {
                // Failures are rethrown with the cached caption of the status (empty if unknown)
                // and the inner payload p, so captions appear only after GetOrderStates has filled
                // _orderStatuses.
                throw new Exception(string.Format("AtomStore: Wystąpił błąd przy pobieraniu zamówień o statusie '{0}'.\r\n{1}" + "\r\nDane:\r\n{2}",
                    _orderStatuses.Where(w => w.Id == statusId).Select(s => s.Caption).SingleOrDefault() ?? string.Empty,
                    ex.Message, p), ex);
            }
            return result;
        }

        public override List<Order> GetOrders()
        {
            List<Order> result = new List<Order>();
            // Each mapping marked for booking contributes its before-booking status id, and
            // statuses are fetched in that order.
            var items = BookingRules.BookingSectionMappings.Where(s => s.BookTransactionInSection).Select(s => s.SectionBeforeBooking).ToArray();
            if (items.Length == 0)
            {
                Logger.MsgBox("Wybierz przynajmniej jeden ze statusów zamówień do księgowania.");
                return result;
            }
            // Fills the status cache used for error captions here and for the status lookups in
            // UpdateReceivedPaymentData.
            GetOrderStates();

            foreach (string s in items)
            {
                // Progress messages show the status id, the orders found for it and the running
                // total, e.g. "5/3/7" when status 5 yields three orders after four earlier ones.
                Logger.LogMsg($"Pobieranie zamówień... {s}/.../...", false);
                // An exception for one status propagates, abandoning the remaining statuses and
                // the orders collected so far.
                var statuses = GetOrders(s);

                Logger.LogMsg($"Pobieranie zamówień... {s}/{statuses.Count}/...", false);
                result.AddRange(statuses);

                Logger.LogMsg($"Pobieranie zamówień... {s}/{statuses.Count}/{result.Count}", false);
            }

            return result;
        }

        private bool AddPaymentInfo(Interface.IOrder order, Trx.ITransaction transaction, decimal amount)
        {
            var service = new AtomApiServicePortTypeClient(
                new System.ServiceModel.BasicHttpBinding((_APIUrl.ToLower().StartsWith("https"))
                    ? System.ServiceModel.BasicHttpSecurityMode.Transport
                    : System.ServiceModel.BasicHttpSecurityMode.None)
                { MaxReceivedMessageSize = _MAX__RECEIVED_MESSAGE_SIZE },
                new System.ServiceModel.EndpointAddress($"{_APIUrl.TrimEnd('/')}" + WEBAPI_URL));

            auth auth = new auth() { login = _login, password = _password };

            // The amount is formatted with invariant culture, so 149.9m becomes "149.9" whatever
            // the system locale.
            var xml = new message() { xml = $"<orders><order><id>{order.Id}</id><paid>{amount.ToString(System.Globalization.CultureInfo.InvariantCulture)}</paid></order></orders>" };
            var resp = service.UpdateOrders(auth, xml);

            // Returns true only for an exact "OK" reply.
            return (resp != null && resp == "OK");
        }

        private bool SetOrderStatus(Interface.IOrder order, string newStatusId)
        {
            var service = new AtomApiServicePortTypeClient(
                new System.ServiceModel.BasicHttpBinding((_APIUrl.ToLower().StartsWith("https"))
                    ? System.ServiceModel.BasicHttpSecurityMode.Transport
                    : System.ServiceModel.BasicHttpSecurityMode.None)
                { MaxReceivedMessageSize = _MAX__RECEIVED_MESSAGE_SIZE },
                new System.ServiceModel.EndpointAddress($"{_APIUrl.TrimEnd('/')}" + WEBAPI_URL));

            auth auth = new auth() { login = _login, password = _password };

            // The order id and target status id are sent as an orders XML fragment.
            var xml = new message() { xml = $"<orders><order><id>{order.Id}</id><statusID>{newStatusId}</statusID></order></orders>" };
            var resp = service.SetOrders(auth, xml, 0);

            return (resp != null && resp == "OK");
        }

        public override bool UpdateReceivedPaymentData(Interface.IOrder order, Trx.ITransaction transaction, decimal amount)
        {
            bool operationResult = false;

            // Single throws unless exactly one mapping has the order's current status as its
            // before-booking status.
            var mapping = BookingRules.BookingSectionMappings.Where(s => s.SectionBeforeBooking == order.OrderStatus).Single();
            var statusBefore = _orderStatuses.Where(os => os.Id == mapping.SectionBeforeBooking).FirstOrDefault();
            var statusAfter = _orderStatuses.Where(os => os.Id == mapping.SectionAfterBooking).FirstOrDefault();

            // Both statuses must be in the cache, so GetOrderStates must have succeeded before
            // booking; otherwise this throws.
            if (statusBefore == null || statusAfter == null)
                throw new Exception($"Brak informacji o zmapowanych sekcjach w {BookingSystem}.");

            // When payments are marked, the status change runs only after the payment was accepted
            // and only if the status actually differs, and its result does not affect the return
            // value.
            if (BookingRules.MarkTransactionAsPaid)
            {
                operationResult = AddPaymentInfo(order, transaction, amount);
                if (operationResult && statusAfter.Id != statusBefore.Id)
                    SetOrderStatus(order, statusAfter.Id);
            }
            else
            {
                // Without payment marking, a mapping whose before and after statuses are equal
                // changes nothing and returns false.
                if (statusAfter.Id != statusBefore.Id)
                    operationResult = SetOrderStatus(order, statusAfter.Id);
            }

            return operationResult;
        }

        /// <summary>
        /// Does nothing for this booking system.
        /// </summary>
        public override void UpdateDeliveryCostOverPayment(Interface.IOrder order, Trx.ITransaction transaction)
        {
        }

        /// <summary>
        /// Does nothing; no history entry is written.
        /// </summary>
        public override void AddHistoryLogEntry(Interface.IOrder order, Trx.ITransaction transaction)
        {
        }

        #endregion
    }
}
