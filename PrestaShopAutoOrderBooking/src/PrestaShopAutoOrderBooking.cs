/*
 * Connects an order-booking workflow to a PrestaShop webservice that speaks XML. Every request
 * built through CreateRequest gets Basic authorization, and ParseResponseBody rejects any body
 * whose root holds an errors element. GetOrders first fills two caches: currency ids keyed by ISO
 * code and the order-state list. It then lists order ids for each mapped state within a date
 * window and loads each order with its customer. UpdateReceivedPaymentData reads both caches, so
 * GetOrders must have run earlier on the same instance. Depending on whether the target state is
 * marked paid, it either posts a payment and updates the order, or adds an order-history entry.
 */
using IAutoOrderBooking;
using IAutoOrderBooking.Interface;
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using System.Net;

namespace dorvaRel
{
    public class PrestaShopAutoOrderBooking : AutoOrderBookingWeb
    {
        /// <summary>
        /// Currency id keyed by ISO code, filled once by GetCurrencies and reused afterwards; a
        /// repeated ISO code would make Dictionary.Add throw, which GetCurrencies rewraps.
        /// </summary>
        private Dictionary<string, int> _currencies = new Dictionary<string, int>();

        public override string BookingSystem => "PrestaShop";

        #region TestConnectivity
        /// <summary>
        /// Testuje połączenie z serwerem API.
        /// </summary>
        public override bool TestConnectivity()
        {
            // The request sits outside the try, so failures raised while fetching are not turned
            // into the message box here; only parsing and missing-element failures are.
            var response = this.DoGET(this.TrimAPIUrl() + "/shops");
            try
            {
                // Succeeds only when the listing holds at least one shop element; a missing shops
                // element throws NullReferenceException, which lands in the catch and yields
                // false.
                if (XDocument.Parse(response).Root.Element("shops").Elements("shop").Count() > 0)
                    return true;
            }
            catch (Exception ex)
            {
                this.Logger.MsgBox("Wystąpił błąd: " + ex.Message);
            }

            return false;
        }
        #endregion TestConnectivity

        #region Client external functions.
        /// <summary>
        /// The API key is sent as the user name with an empty password, both as NetworkCredential
        /// and as an explicit header; for a key ABC the header is "Basic QUJDOg==", the Base64 of
        /// "ABC:".
        /// </summary>
        protected override void AddBasicAuthorization(HttpWebRequest req)
        {
            req.Credentials = new NetworkCredential(_APIKey, "");
            var input = _APIKey + ":" ?? "";
            var authorization = Convert.ToBase64String(Encoding.Default.GetBytes(input));
            req.Headers[HttpRequestHeader.Authorization] = "Basic " + authorization;
        }

        protected override HttpWebRequest CreateRequest(string url)
        {
            // Authorization is added after the base class builds the request, so every request
            // made through this override carries it.
            var req = base.CreateRequest(url);
            this.AddBasicAuthorization(req);

            return req;
        }

        protected override string ParseResponseBody(string responseBody)
        {
            // Trimming comes first because XDocument.Parse rejects whitespace before an XML
            // declaration; a body that is not XML throws XmlException here, and callers parse the
            // returned trimmed text again.
            responseBody = responseBody.Trim();

            if (XDocument.Parse(responseBody).Root.Elements("errors").Count() > 0)
                throw new Exception("Serwer API zwrócił komunikat błędu.");

            return responseBody;
        }

        protected override string TranslateWebExceptionResponse(string resDetails)
        {
            // Only this one server message is replaced with a localized hint about updating the
            // shop; any other detail text passes through unchanged.
            if (resDetails.Contains("The field \"current_state\" is dynamic"))
            {
                resDetails = "PrestaShop: wersja sklepu, z której korzystasz obarczona jest błędem (PSCSX-4684) zaktualizuj go do wersji >= v1.6.1.1.";
            }

            return resDetails;
        }
        #endregion Client external functions.

        #region GetOrders
        private XDocument XGetOrders(params string[] states)
        {
            // Window runs from today minus BookingPeriodInDays to tomorrow, e.g. a period of 7
            // gives [today-7, today+1]; the invariant culture keeps the date digits independent of
            // the machine locale.
            string dateFrom = DateTime.Today.AddDays((-1 * BookingRules.BookingPeriodInDays)).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
            string dateTo = DateTime.Today.AddDays(1).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);

            string intervalFilter = "";
            intervalFilter = "&filter[date_add]=[" + dateFrom + "," + dateTo + "]&date=1";

            // States are joined with "|" inside the brackets of filter[current_state]; GetOrders
            // passes a single state per call, so there the list has one entry.
            var statusFilter = String.Join("|", states.ToArray().Select(s => { return s.ToString(); }));

            var response = this.DoGET(this.TrimAPIUrl() + "/orders?filter[current_state]=[" + statusFilter + "]" + intervalFilter);
            return XDocument.Parse(response);
        }

        public override List<Order> GetOrders()
        {
            var orders = new List<Order>();

            // Only mappings flagged BookTransactionInSection contribute their before-booking
            // state; with none, the user is told and an empty list is returned without any
            // request.
            var states = BookingRules.BookingSectionMappings.Where(s => s.BookTransactionInSection).Select(s => s.SectionBeforeBooking).ToArray();

            if (states.Length == 0)
            {
                this.Logger.MsgBox("Wybierz przynajmniej jeden ze statusów zamówień do księgowania.");
                return orders;
            }

            // Both caches are filled before any order is read, and UpdateReceivedPaymentData later
            // depends on them.
            GetCurrencies();
            GetOrderStates();

            foreach (var state in states)
            {
                Logger.LogMsg($"Pobieranie zamówień... {state}/.../...");

                // Each order id attribute is parsed as an int; a state listed by two mappings is
                // queried twice and its orders are added twice.
                var oids = XGetOrders(state).Root.Elements("orders").Elements("order").Select(e => { return Int32.Parse(e.Attribute("id").Value); }).ToList();

                int orderCount = 0;
                foreach (var id in oids)
                {
                    // Progress is logged at the first order and then every LOGGER_ORDERS_GET_SET
                    // orders, e.g. at 0, 50 and 100 if that constant were 50.
                    if (orderCount % LOGGER_ORDERS_GET_SET == 0)
                        this.Logger.LogMsg($"Pobieranie zamówień... {orderCount}/{oids.Count}");

                    var order = GetOrderDetails(id.ToString());
                    orders.Add(order);

                    orderCount++;
                }

                // orders.Count is cumulative over all states processed so far, not the count for
                // this state.
                Logger.LogMsg($"Pobieranie zamówień... {state}/.../{orders.Count}");
            }

            return orders;
        }
        #endregion GetOrders

        #region GetOrderStates
        /// <summary>
        /// Returns the inherited list once it is non-empty; otherwise it makes one request for the
        /// state list plus one request per state.
        /// </summary>
        public override List<Section> GetOrderStates()
        {
            if (_orderStatuses.Count > 0)
                return _orderStatuses;

            var xStates = XGetOrderStatuses();
            var ids = xStates.Root.Element("order_states").Elements("order_state").Select(e => { return e.Attribute("id").Value; }).ToList();

            foreach (var id in ids)
            {
                var xState = XGetOrderState(id);
                // Caption comes from the first language element of the name; IsPaid is true only
                // when paid trims to "1".
                _orderStatuses.Add(new Section { Id = id, Caption = xState.Root.Element("order_state").Element("name").Elements("language").FirstOrDefault().Value ?? "", IsPaid = xState.Root.Element("order_state").Element("paid").Value.Trim() == "1" ? true : false });
            }

            return _orderStatuses;
        }
        #endregion GetOrderStates

        #region BookTransactions Specific Functions
        #region Client invoke functions.
        /// <summary>
        /// Each order costs three requests: the order, its customer, and its current state for
        /// PayOnDelivery. PayOnDelivery is true when PayOnDeliveryOrderStatus is non-empty and any
        /// language variant of the state name contains it, ignoring case, e.g. "cash" matches "Cash
        /// on delivery". A date_add not in yyyy-MM-dd HH:mm:ss throws, and total_paid_tax_incl is
        /// read with a dot decimal separator, so "123.45" gives 123.45.
        /// </summary>
        private Order GetOrderDetails(string id)
        {
            var xOrder = XGetOrder(id).Root.Element("order");
            var xCustomer = XGetCustomer(Int32.Parse(xOrder.Element("id_customer").Value));

            return new Order
            {
                Id = xOrder.Element("id").Value,
                CreateDate = DateTime.ParseExact(xOrder.Element("date_add").Value.Trim(), "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture),
                OrderNumber = xOrder.Element("reference").Value,
                OrderStatus = xOrder.Element("current_state").Value,
                PayOnDelivery = (XGetOrderState(xOrder.Element("current_state").Value).Root.Element("order_state").Element("name").Elements("language").Where(e => !string.IsNullOrEmpty(BookingRules.PayOnDeliveryOrderStatus) && e.Value.ToLower().Contains(BookingRules.PayOnDeliveryOrderStatus.ToLower())).Count() > 0),
                DeliveryNumber = xOrder.Element("shipping_number").Value,
                OrderItem = "Zamówienie #" + xOrder.Element("id").Value,
                OrderValue = Decimal.Parse(xOrder.Element("total_paid_tax_incl").Value, CultureInfo.InvariantCulture.NumberFormat),
                Customer = xCustomer.Root.Element("customer").Element("firstname").Value + " " + xCustomer.Root.Element("customer").Element("lastname").Value,
                CustomerEmail = xCustomer.Root.Element("customer").Element("email").Value,
                CustomerLastname = xCustomer.Root.Element("customer").Element("lastname").Value,
                OrderComment = "ID #" + xOrder.Element("id").Value
            };
        }
        #endregion

        #region Client external functions.
        private XDocument XGetOrderStatuses()
        {
            var response = this.DoGET(this.TrimAPIUrl() + "/order_states");
            return XDocument.Parse(response);
        }

        private XDocument XGetOrderState(string id)
        {
            var response = this.DoGET(this.TrimAPIUrl() + "/order_states/" + id);
            return XDocument.Parse(response);
        }

        /// <summary>
        /// A body that is not valid XML is rethrown with the raw response text appended and the
        /// original exception kept as inner.
        /// </summary>
        private XDocument XGetOrder(string id)
        {
            var response = this.DoGET(this.TrimAPIUrl() + "/orders/" + id);

            try
            {
                return XDocument.Parse(response);
            }
            catch (XmlException ex)
            {
                throw new XmlException("Wystąpił błąd podczas odczytywania danych XML zamówienia.\r\nDane:\r\n" + response, ex);
            }
        }

        /// <summary>
        /// Like XGetOrder, the raw customer response is included in the rethrown XmlException.
        /// </summary>
        private XDocument XGetCustomer(int id)
        {
            var response = this.DoGET(this.TrimAPIUrl() + string.Format("/customers/{0}", id));

            try
            {
                return XDocument.Parse(response);
            }
            catch (XmlException ex)
            {
                throw new XmlException("Wystąpił błąd podczas odczytywania danych XML klienta.\r\nDane:\r\n" + response, ex);
            }
        }

        /// <summary>
        /// Lists currency ids, then fetches each currency to learn its iso_code. Any failure
        /// becomes a plain Exception carrying the message and the raw list response, so the
        /// original exception type is lost.
        /// </summary>
        private void GetCurrencies()
        {
            if (_currencies.Count > 0)
                return;

            var response = this.DoGET(this.TrimAPIUrl() + "/currencies");

            try
            {
                var ids = XDocument.Parse(response).Root.Element("currencies").Elements("currency").Select(el => { return Int32.Parse(el.Attribute("id").Value); }).ToList();

                foreach (var id in ids)
                {
                    var xCurrency = XGetCurrency(id);
                    _currencies.Add(xCurrency.Root.Element("currency").Element("iso_code").Value, id);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Wystąpił błąd podczas pobierania listy walut: " + ex.Message + ".\r\nDane:\r\n" + response);
            }
        }

        private XDocument XGetCurrency(int id)
        {
            var response = this.DoGET(this.TrimAPIUrl() + string.Format("/currencies/{0}", id));

            return XDocument.Parse(response);
        }

        /// <summary>
        /// Success is judged only by the response text containing "order_payment" anywhere.
        /// </summary>
        private bool XAddOrderPayment(XDocument xOrderPayment)
        {
            var response = DoPOST(this.TrimAPIUrl() + "/order_payments", xOrderPayment.ToString());

            if (response.Contains("order_payment"))
                return true;

            return false;
        }

        /// <summary>
        /// The PUT target id is read from the document itself, so the document passed in must keep
        /// the id element it was fetched with.
        /// </summary>
        private void XUpdateOrder(XDocument xorder)
        {
            var orderId = xorder.Root.Element("order").Element("id").Value;
            this.DoPUT(this.TrimAPIUrl() + "/orders/" + orderId, xorder.ToString());
        }

        private bool XAddOrderHistory(XDocument xorderHistory)
        {
            // sendemail=1 is appended unless the API version setting contains NOMAIL, in any case,
            // or the API URL contains one of two specific hosts.
            var response = DoPOST(this.TrimAPIUrl() + "/order_histories" + (this._APIVersion.ToUpper().Contains("NOMAIL") || this._APIUrl.Contains("shop-one.example") || this._APIUrl.Contains("shop-two.example") ? "" : "?sendemail=1"), xorderHistory.ToString());

            if (response.Contains("order_history"))
                return true;

            // A failed history post is logged as an exception only when the version setting
            // contains RAISERROR; otherwise the caller just gets false.
            if (this._APIVersion.ToUpper().Contains("RAISERROR"))
                this.Logger.LogEx(new Exception("Błąd zmiany statusu zamówienia.\r\nDane:\r\n" + response));

            return false;
        }
        #endregion Client external functions.

        /// <summary>
        /// Reads the order fresh from the API rather than trusting the passed IOrder, then applies
        /// the payment according to the section mapping for the order's current status.
        /// </summary>
        public override bool UpdateReceivedPaymentData(IOrder order, ITransaction.ITransaction transaction, Decimal amount)
        {
            var success = false;

            var xorder = XGetOrder(order.Id);

            // total_paid_real sprawdzam tutaj, a nie w warunku jako że PS potrafi zaimplementować jakieś wpłaty nieokreślone (inte faktura pro formę) i wpłata nie oznacza wtedy opłaconego zamówienia.
            var amountPaid = xorder.Root.Element("order").Element("total_paid_real").Value.Trim();
            // Values such as "0.00" or "0.000000" pass; "12.50" stops processing, so an order that
            // already shows a paid amount is not paid again.
            if (!amountPaid.StartsWith("0.00"))
            {
                Logger.LogMsg($"Transakcja nr: {order.Id} - BŁĄD! Wartość total_paid_real = {amountPaid}");
                return false;
            }

            // wyszukaj status "przed" - zapamiętaj; wyszukaj status "opłacone" - zapamiętaj.
            var mapping = BookingRules.BookingSectionMappings.Where(s => s.SectionBeforeBooking == order.OrderStatus).Single();
            // The preceding Single throws when no mapping, or more than one, has the order's
            // status. Both lookups search the cached _orderStatuses, so an empty cache makes both
            // null and raises the exception below.
            var sectionBefore = _orderStatuses.Where(os => os.Id == mapping.SectionBeforeBooking).FirstOrDefault();
            var sectionAfter = _orderStatuses.Where(os => os.Id == mapping.SectionAfterBooking).FirstOrDefault();
            if (sectionBefore == null || sectionAfter == null)
                throw new Exception(String.Format("Brak informacji o zmapowanych sekcjach w {0}.", this.BookingSystem));

            // The two conditions exclude each other and cover every case, so exactly one branch
            // runs: a direct payment plus an order update, or only a history entry for a paid
            // target state.
            if (sectionAfter.Id == sectionBefore.Id || (sectionAfter.Id != sectionBefore.Id && !sectionAfter.IsPaid))
            {
                // pobierz strukturę wpłaty. dodaj wpłatę do zamówienia.
                var xOrderPayment = XDocument.Parse(DoGET(this.TrimAPIUrl() + "/order_payments?schema=blank"));
                
                // The blank schema supplies the element skeleton; each SetValue assumes that
                // element exists in it.
                xOrderPayment.Root.Element("order_payment").Element("order_reference").SetValue(order.OrderNumber);
                xOrderPayment.Root.Element("order_payment").Element("amount").SetValue(amount.ToString(CultureInfo.InvariantCulture.NumberFormat));
                xOrderPayment.Root.Element("order_payment").Element("payment_method").SetValue(BookingRules.PaymentMethodName);
                // The currency is always the cached PLN id with a fixed rate of 1; a missing PLN
                // entry or an empty cache throws KeyNotFoundException.
                xOrderPayment.Root.Element("order_payment").Element("id_currency").SetValue(this._currencies["PLN"]);
                xOrderPayment.Root.Element("order_payment").Element("conversion_rate").SetValue((1.00m).ToString(CultureInfo.InvariantCulture.NumberFormat));
                xOrderPayment.Root.Element("order_payment").Element("transaction_id").SetValue(GetBookedOrderExternalNote(order, transaction));
                xOrderPayment.Root.Element("order_payment").Element("date_add").SetValue(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));

                // A failed payment POST is logged and stops the order update below. After a
                // successful one, success may later be overwritten by the history step.
                success = XAddOrderPayment(xOrderPayment);

                Logger.LogMsg($"Transakcja nr: {order.Id} - DODANO WPŁATĘ ({success})");

                if (!success)
                    return false;

                // uaktualnij zamówienie.
                xorder.Root.Element("order").Element("total_paid_real").SetValue(amount.ToString(CultureInfo.InvariantCulture.NumberFormat));
                // The new state is written into the fetched order, which is then sent back whole
                // by PUT.
                xorder.Root.Element("order").Element("current_state").SetValue(sectionAfter.Id);

                XUpdateOrder(xorder);

                // PS v1.5
                if (_APIVersion.StartsWith("1.5"))
                    success = AddOrderHistoryStatus(order, sectionAfter);

                // Logged once the update has been sent, whether or not the history step reported
                // success.
                Logger.LogMsg($"Transakcja nr: {order.Id} - OPŁACONO");
            }

            if (sectionAfter.Id != sectionBefore.Id && sectionAfter.IsPaid)
            {
                // On this path the result is solely that of the history post.
                success = AddOrderHistoryStatus(order, sectionAfter);
            }

            return success;
        }

        /// <summary>
        /// Builds an order_history from the blank schema using the target state id, the order id
        /// and the configured employee id, stamped with local time.
        /// </summary>
        private bool AddOrderHistoryStatus(IOrder order, Section sectionAfter)
        {
            var xorderHistory = XDocument.Parse(DoGET(this.TrimAPIUrl() + "/order_histories?schema=blank"));
            
            xorderHistory.Root.Element("order_history").Element("id_order_state").SetValue(sectionAfter.Id);
            xorderHistory.Root.Element("order_history").Element("id_order").SetValue(order.Id);
            xorderHistory.Root.Element("order_history").Element("id_employee").SetValue(this._APIEmployeeID);
            xorderHistory.Root.Element("order_history").Element("date_add").SetValue(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));

            var success = XAddOrderHistory(xorderHistory);

            Logger.LogMsg($"Transakcja nr: {order.Id} - ZMIENIONO STATUS (OPŁACONO) ({success})");

            return success;
        }

        public override void UpdateDeliveryCostOverPayment(IOrder order, ITransaction.ITransaction transaction)
        {
            // do nothing, feature not implemented in PS
        }

        public override void AddHistoryLogEntry(IOrder order, ITransaction.ITransaction transaction)
        {
            //do nothing, feature not implemented
        }
        #endregion BookTransactions Specific Functions
    }
}
