/*
 * Books payments against unpaid orders of a ClickShop store through its JSON API, building on the
 * AutoOrderBookingWeb base. Every request is a JSON object with "method" and "params" posted to
 * _APIUrl; most are "call" requests whose params hold the session id, the API method name and its
 * argument array, so a session from StartSession must be open first. GetOrders fills the status
 * cache, opens one session, lists unpaid order ids for each status chosen for booking, then
 * fetches each order's details and builds Order objects. Each save opens and closes its own
 * session, writing the paid amount, the mapped status or a private note.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using IAutoOrderBooking;
using IAutoOrderBooking.Interface;
using INotify;
using ITransaction;

namespace dorvaRel
{
    /// <summary>
    /// Moduł do księgowania wpłat na zamówienia wykonane w sklepie internetowym na platformie ClickShop.
    /// </summary>
    public class ClickShopAutoOrderBooking : AutoOrderBookingWeb
    {
        public override string BookingSystem { get { return "ClickShop"; } }
        protected override void StartSession()
        {
            // The id is cleared first so that a login whose reply is not a quoted string leaves it
            // empty, which TestConnectivity reads as failure.
            _sessionId = "";
            JObject jsonDocument = new JObject(
                new JProperty("method", "login"),
                new JProperty("params", new JArray(_login, _password)));
            string responseBody = DoPOST(_APIUrl, jsonDocument.ToString());
            // Login succeeds only when the whole body is a JSON string; removing the quotes gives
            // the session id, so a body of "\"abc123\"" yields abc123.
            if (responseBody.StartsWith("\"") && responseBody.EndsWith("\""))
            {
                _sessionId = responseBody.Replace("\"", String.Empty);
            }
        }
        protected override void CloseSession()
        {
            // Only a WebException from logout is caught, and only then is the session id cleared;
            // after a successful logout _sessionId keeps its old value, and any other exception
            // propagates.
            try
            {
                JObject jsonDocument = new JObject(new JProperty("method", "logout"), new JProperty("params", new JArray(_sessionId)));
                DoPOST(_APIUrl, jsonDocument.ToString());
            }
            catch (WebException)
            {
                _sessionId = "";
            }
        }
        protected override string ParseResponseBody(string responseBody)
        {
            // Any body whose text contains the quoted key "error" anywhere raises FormatException;
            // every other body is returned unchanged.
            if (responseBody.Contains("\"error\""))
            {
                throw new FormatException("Serwer API zwrócił komunikat błędu.");
            }
            else
            {
                return responseBody;
            }
        }
        /// <summary>
        /// Sprawdza połączenie z API w celu weryfikacji poprawności danych dostępowych.
        /// </summary>
        public override bool TestConnectivity()
        {
            // The result depends only on whether login produced a non-empty session id; exceptions
            // thrown by DoPOST are not caught here.
            StartSession();
            if (!String.IsNullOrEmpty(_sessionId))
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Pobiera informacje o statusach zamówień.
        /// </summary>
        public override List<IAutoOrderBooking.Section> GetOrderStates()
        {
            // Statuses are fetched once per instance and cached in _orderStatuses; later calls
            // return the cached list without any request.
            if (_orderStatuses.Count == 0)
            {
                string jsonStatues = JGetOrderStatues();
                try
                {
                    JArray jsonData = JArray.Parse(jsonStatues);
                    if (jsonData.Count == 0)
                    {
                        // Thrown inside the try, so it reaches the caller wrapped by the catch
                        // below together with the raw JSON.
                        throw new Exception("Brak zdefiniowanych statusów.");
                    }

                    // Caption is the "name" of the first entry in the status's "translations"
                    // object: Children gives the object, Properties its entries, FirstOrDefault
                    // the first entry, and the second Cast walks into that entry's value. No
                    // status is marked as paid.
                    _orderStatuses = jsonData.Children().Cast<JObject>().Select(status => new IAutoOrderBooking.Section()
                    {
                        Id = status.Property("status_id").Value.ToString(),
                        Caption = status.Property("translations").Children().Cast<JObject>().Properties().FirstOrDefault().Cast<JObject>().Select(t => t.Property("name").Value.ToString()).SingleOrDefault(),
                        IsPaid = false,
                    }).ToList();
                }
                catch (Exception e)
                {
                    // Any parse or mapping error is rethrown with its message and the raw status
                    // JSON, each on its own line.
                    throw new Exception(String.Format("Błąd pobierania informacji o statusach:{0}{1}{0}{2}", Environment.NewLine, e.Message, jsonStatues));
                }
            }
            return _orderStatuses;
        }
        /// <returns>String z JSONem ze statusami.</returns>
        private string JGetOrderStatues()
        {
            // Fetching statuses opens and closes its own session, which replaces and ends whatever
            // session was open before.
            StartSession();
            string jsonDocumentRequest = new JObject(
                new JProperty("method", "call"),
                new JProperty("params", new JArray(_sessionId, "status.list", new JArray(true, true, null)))).ToString();
            string jsonDocumentResponse = DoPOST(_APIUrl, jsonDocumentRequest);
            CloseSession();
            return jsonDocumentResponse;
        }

        /// <returns>String z JSONem z listą ID zamówień.</returns>
        private String JGetOrders(String statusId)
        {
            // https://documentation.clickshop.eu/reference:order_list
            JObject filter = new JObject();
            // The filter selects orders in the given status whose paid amount equals "0.00", so
            // orders already paid in part or in full are not listed.
            filter.Add("paid", "0.00");
            filter.Add("status_id", statusId);

            String jsonDocument = new JObject(
                new JProperty("method", "call"),
                new JProperty("params", new JArray(_sessionId, "order.list.filter", new JArray(filter, null, null)))).ToString();
            // Uses the session that GetOrders opened; this method does not open one itself.
            return DoPOST(_APIUrl, jsonDocument);
        }
        /// <returns>String z JSONem ze szczegółami zamówienia.</returns>
        private String JGetOrder(int id)
        {
            String jsonDocument = new JObject(
                new JProperty("method", "call"),
                new JProperty("params", new JArray(_sessionId, "order.info", new JArray(id, false, "1", "1", "1", true, true)))).ToString();
            return DoPOST(_APIUrl, jsonDocument);
        }

        public override List<IAutoOrderBooking.Order> GetOrders()
        {
            List<IAutoOrderBooking.Order> orders = new List<IAutoOrderBooking.Order>();
            // Status ids come from the mappings with BookTransactionInSection set; with none
            // selected the user gets a message box and an empty list, and no request is sent.
            string[] selectedBeforeBookingSections = BookingRules.BookingSectionMappings.Where(s => s.BookTransactionInSection).Select(s => s.SectionBeforeBooking).ToArray();
            if (selectedBeforeBookingSections.Length == 0)
            {
                Logger.MsgBox("Wybierz przynajmniej jeden ze statusów zamówień do księgowania.");
                return orders;
            }

            // Runs before StartSession because loading statuses on an empty cache opens and closes
            // its own session, which would otherwise end the session used by the loop below.
            GetOrderStates();
            StartSession();
            foreach (string statusId in selectedBeforeBookingSections)
            {
                string jsonString = JGetOrders(statusId);
                // The API returns the literal null when no order matches the filter, and that
                // status is skipped.
                if (jsonString == "null")
                {
                    continue;
                }
                else
                {
                    // The ids are parsed here once, so reusing jsonString for order details below
                    // does not disturb the enumeration.
                    JArray data = JArray.Parse(jsonString);
                    int orderCounter = 0;
                    foreach (JToken orderId in data)
                    {
                        int order_id = Int32.Parse(orderId.ToString());
                        // An id of -2 in the list aborts the whole run, and the raw list is
                        // included in the message.
                        if (order_id == -2)
                        {
                            throw new Exception($"Serwer nie zwrócił kompletu danych - zbyt dużo zamówień do przetworzenia.{Environment.NewLine}Dane:{Environment.NewLine}{jsonString}");
                        }
                        try
                        {
                            // Progress is logged before the counter grows, so with
                            // LOGGER_ORDERS_GET_SET of 10 messages appear at 0, 10, 20 and so on.
                            if (orderCounter % LOGGER_ORDERS_GET_SET == 0)
                            {
                                Logger.LogMsg($"Pobieranie zamówień... {orderCounter}/{data.Count}", false);
                            }

                            jsonString = JGetOrder(order_id);
                        }
                        catch (Exception e)
                        {
                            throw new Exception($"Błąd podczas odczytu szczegółów zamówienia: {order_id}.{Environment.NewLine}{e.Message}{Environment.NewLine}Dane:{Environment.NewLine}{jsonString}");
                        }
                        orderCounter++;
                        JObject jsonOrder = JObject.Parse(jsonString);
                        // The order's status must be in the cache; an unknown one aborts the run
                        // with every cached id:caption pair, and duplicate ids in the cache make
                        // SingleOrDefault throw.
                        Section status = _orderStatuses.Where(s => s.Id == jsonOrder.Property("status_id").Value.ToString()).SingleOrDefault();
                        if (status == null)
                        {
                            String orderStatuesS = "";
                            _orderStatuses.ForEach(s => { orderStatuesS += s.Id + ":" + s.Caption + ","; });
                            throw new Exception("Wykryto nieznany status zamówienia." + Environment.NewLine + "Definicja:" + orderStatuesS + Environment.NewLine + "Pobierany:" + statusId);
                        }
                        string customerName = "";
                        string customerCompany = "";
                        // The name is firstname, a space and lastname from billingAddress; if
                        // either field is missing SingleOrDefault returns null and reading its
                        // Value throws.
                        customerName = jsonOrder.Property("billingAddress").Cast<JObject>().Properties().Cast<JProperty>().Where(p => p.Name == "firstname").SingleOrDefault().Value.ToString() + " " + jsonOrder.Property("billingAddress").Cast<JObject>().Properties().Cast<JProperty>().Where(p => p.Name == "lastname").SingleOrDefault().Value.ToString();

                        // Company is optional; when it is absent customerCompany stays empty.
                        JProperty company = jsonOrder.Property("billingAddress").Cast<JObject>().Properties().Cast<JProperty>().Where(p => p.Name == "company").SingleOrDefault();
                        if (company != null)
                        {
                            customerCompany = company.Value.ToString();
                        }
                        // The date must match this exact format and is compared with local time;
                        // only orders no older than BookingPeriodInDays are kept, so with 30 days
                        // an order 30.5 days old is skipped.
                        DateTime createDate = DateTime.ParseExact(jsonOrder.Property("date").Value.ToString(), "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
                        if (DateTime.Now.Subtract(createDate).TotalDays <= BookingRules.BookingPeriodInDays)
                        {
                            // The order counts as cash on delivery when the status caption
                            // contains PayOnDeliveryOrderStatus, ignoring case; an empty rule
                            // value matches no order.
                            bool payOnDelivery = !string.IsNullOrEmpty(BookingRules.PayOnDeliveryOrderStatus) && status.Caption.ToLower().Contains(BookingRules.PayOnDeliveryOrderStatus.ToLower()) ? true : false;
                            // Id and OrderNumber both take order_id; only cash on delivery orders
                            // trigger the extra parcel requests, sent in the same session. Sum and
                            // currency_rate are parsed with the invariant culture, so "123.45"
                            // reads the same under any local culture.
                            Order order = new Order()
                            {
                                Id = jsonOrder.Property("order_id").Value.ToString(),
                                CreateDate = createDate,
                                OrderNumber = jsonOrder.Property("order_id").Value.ToString(),
                                OrderStatus = jsonOrder.Property("status_id").Value.ToString(),
                                OrderComment = jsonOrder.Property("notes_priv").Value.ToString(),
                                PayOnDelivery = payOnDelivery,
                                DeliveryNumber = payOnDelivery ? GetShippingNumber(Int32.Parse(jsonOrder.Property("order_id").Value.ToString())) : "",
                                OrderItem = "Zamówienie ze sklepu",
                                OrderValue = decimal.Parse(jsonOrder.Property("sum").Value.ToString(), CultureInfo.InvariantCulture.NumberFormat),
                                OrderExchangeRate = decimal.Parse(jsonOrder.Property("currency_rate").Value.ToString(), CultureInfo.InvariantCulture.NumberFormat),
                                Customer = customerName,
                                CustomerEmail = jsonOrder.Property("email").Value.ToString(),
                                CustomerLastname = jsonOrder.Property("billingAddress").Cast<JObject>().Properties().Cast<JProperty>().Where(p => p.Name == "lastname").SingleOrDefault().Value.ToString(),
                                CustomerCompany = customerCompany
                            };
                            orders.Add(order);
                        }
                    }
                }
            }
            // Ends the session shared by the listing, detail and parcel requests; it is reached
            // only when the loop finishes without throwing.
            CloseSession();
            return orders;
        }
        private bool JUpdateOrder(IOrder o, JObject param)
        {
            // Every save runs in its own session, opened and closed around the single order.save
            // request.
            StartSession();
            String jsonDocument = new JObject(
                new JProperty("method", "call"),
                new JProperty("params", new JArray(_sessionId, "order.save", new JArray(Int32.Parse(o.Id), param, true)))).ToString();
            String jsonDocumentResponse = DoPOST(_APIUrl, jsonDocument);

            CloseSession();
            // Success means the body is exactly "1"; any other reply gives false.
            if (jsonDocumentResponse == "1")
            {
                return true;
            }
            return false;
        }
        /// <returns>Numer nadania dla wkazanego zamówienia.</returns>
        private String GetShippingNumber(int orderId)
        {
            // Shipping codes of all parcels are joined with spaces and the result is trimmed, so
            // codes A1 and B2 give "A1 B2" and an order without parcels gives an empty string.
            String number = "";
            try
            {
                // Runs in the caller's open session; any failure is rethrown with the order
                // context.
                String jsonParcelsDocumentResponse = JGetParcels(orderId);
                if (jsonParcelsDocumentResponse != "null")
                {
                    JArray parcels = JArray.Parse(jsonParcelsDocumentResponse);
                    foreach (JToken parcel_id in parcels)
                    {
                        // https://documentation.clickshop.eu/reference:parcel_info
                        jsonParcelsDocumentResponse = JGetParcel(Int32.Parse(parcel_id.ToString()));
                        if (jsonParcelsDocumentResponse != "null")
                        {
                            JObject jsonResult = JObject.Parse(jsonParcelsDocumentResponse);
                            number += jsonResult.Property("shipping_code").Value.ToString() + " ";
                        }
                    }
                }
            }
            catch (Exception e)
            {
                throw new Exception("Błąd podczas pobierania numeru nadania dla zmówienia:" + Environment.NewLine + e.Message);
            }
            return number.Trim();
        }
        /// <returns>String z JSONem z listą ID powiązanych paczek.</returns>
        private String JGetParcels(int orderId)
        {
            JObject filter = new JObject();
            filter.Add("order_id", orderId);
            String jsonDocument = new JObject(
                new JProperty("method", "call"),
                new JProperty("params", new JArray(_sessionId, "parcel.list.filter", new JArray(filter, null, null)))).ToString();
            return DoPOST(_APIUrl, jsonDocument);
        }
        /// <returns>String z JSONem ze szczegółami paczki.</returns>
        private String JGetParcel(int parcelId)
        {
            String jsonDocument = new JObject(
                new JProperty("method", "call"),
                new JProperty("params", new JArray(_sessionId, "parcel.info", new JArray(parcelId, null)))).ToString();
            return DoPOST(_APIUrl, jsonDocument);
        }

        /// <inheritdoc />
        public override bool UpdateReceivedPaymentData(IOrder order, ITransaction.ITransaction transaction, Decimal amount)
        {
            bool ret = false;
            // Exactly one mapping must have the order's current status as its before-booking
            // section, otherwise Single throws.
            SectionMapping mapping = BookingRules.BookingSectionMappings.Where(s => s.SectionBeforeBooking == order.OrderStatus).Single();
            // Both statuses are looked up in the cache, so GetOrderStates must have filled it
            // earlier, or the check below throws.
            Section oStatus = _orderStatuses.Where(os => os.Id == mapping.SectionBeforeBooking).FirstOrDefault();
            Section nStatus = _orderStatuses.Where(os => os.Id == mapping.SectionAfterBooking).FirstOrDefault();
            if (oStatus == null || nStatus == null)
            {
                throw new Exception($"Brak informacji o zmapowanych sekcjach w {BookingSystem}.");
            }

            // With MarkTransactionAsPaid the paid amount is saved first, and the status moves only
            // if that save returned true and the statuses differ; the result of the status save is
            // not checked.
            if (BookingRules.MarkTransactionAsPaid)
            {
                JObject param = new JObject();
                // The amount is written with the invariant culture, so 49.90m becomes "49.90".
                param.Add("paid", amount.ToString(CultureInfo.InvariantCulture.NumberFormat));
                ret = JUpdateOrder(order, param);
                if (ret == true && nStatus.Id != oStatus.Id)
                {
                    param = new JObject();
                    param.Add("status_id", nStatus.Id);
                    JUpdateOrder(order, param);
                }
            }
            else
            {
                // Without marking as paid only the status changes, and the method returns false
                // when both mapped statuses are the same.
                if (nStatus.Id != oStatus.Id)
                {
                    JObject param = new JObject();
                    param.Add("status_id", nStatus.Id);
                    ret = JUpdateOrder(order, param);
                }
            }
            return ret;
        }
        /// <inheritdoc />
        public override void UpdateDeliveryCostOverPayment(IOrder order, ITransaction.ITransaction transaction)
        {
        }
        /// <inheritdoc />
        public override void AddHistoryLogEntry(IOrder order, ITransaction.ITransaction transaction)
        {
            JObject param = new JObject();
            // The booking note is added on a new line after the order's existing comment; Trim
            // drops the leading line break when that comment is empty, and the save result is not
            // checked.
            param.Add("notes_priv", (order.OrderComment + Environment.NewLine + GetBookedOrderExternalNote(order, transaction)).Trim());
            JUpdateOrder(order, param);
        }
    }
}
