/*
 * Connects the order-booking engine to a Shoper shop in one of two modes, chosen by whether
 * _APIKey is empty: a JSON call endpoint that needs a login session (the V1 methods) or REST GET
 * and PUT calls sent with bearer authorization (the V2 methods). Each public override checks
 * _APIKey and hands off to the matching V1 or V2 method. Order statuses are loaded once into the
 * shared _orderStatuses list, and later steps read it to check order statuses, to get captions and
 * to resolve status mappings. V1 calls send _sessionId, so they run between StartSession and
 * CloseSession. Only unpaid orders in the statuses marked for booking are turned into Order
 * objects.
 */
using IAutoOrderBooking;
using IAutoOrderBooking.Interface;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;

namespace dorvaRel
{
    public class ShoperAutoOrderBooking : AutoOrderBookingWeb
    {
        /// <summary>
        /// Page size for every REST list request. GetOrdersV2 also uses it as the test for another
        /// page: a page holding 50 or more orders makes the loop ask for the next page.
        /// </summary>
        const int RESULT_LIMIT = 50;

        /// <summary>
        /// This name appears in the error message thrown when status mappings cannot be resolved.
        /// </summary>
        public override string BookingSystem
        {
            get
            {
                return "Shoper";
            }
        }

        /// <summary>
        /// The bearer header is added only in REST mode, so login-based V1 requests go out with
        /// just the headers set by the base class.
        /// </summary>
        protected override void SetCustomHeaders(HttpWebRequest req)
        {
            base.SetCustomHeaders(req);

            if (!string.IsNullOrEmpty(_APIKey))
            {
                AddBearerAuthorization(req);
            }
        }

        /// <summary>
        /// The session id is cleared first, so a failed or unexpected login leaves it empty, and
        /// TestConnectivityV1 reads that as failure.
        /// </summary>
        protected override void StartSession()
        {
            _sessionId = "";

            JObject param = new JObject(
                new JProperty("method", "login"),
                new JProperty("params", new JArray(_login, _password))
            );

            string response = DoPOST(_APIUrl, param.ToString());

            // A successful login returns a bare JSON string. For example, the body "abc" with its
            // surrounding quotes becomes the session id abc. Any other body, such as an error
            // object, leaves the id empty. Replace removes every quote character, not only the
            // outer pair.
            if (response.StartsWith("\"") && response.EndsWith("\""))
            {
                _sessionId = response.Replace("\"", string.Empty);
            }
        }

        /// <summary>
        /// Only network errors from the logout call are swallowed. The finally block clears the
        /// session id even when some other exception escapes.
        /// </summary>
        protected override void CloseSession()
        {
            try
            {
                JObject param = new JObject(
                    new JProperty("method", "logout"),
                    new JProperty("params", new JArray(_sessionId))
                );

                string response = DoPOST(_APIUrl, param.ToString());
            }
            catch (WebException)
            {
            }
            finally

            {
                _sessionId = "";
            }
        }

        /// <summary>
        /// This is a plain substring test on the raw body, not a JSON parse. Any body that contains
        /// the quoted word error anywhere becomes a FormatException.
        /// </summary>
        protected override string ParseResponseBody(string responseBody)
        {
            if (responseBody.Contains("\"error\""))
            {
                throw new FormatException("Serwer API zwrócił komunikat błędu.");
            }
            return responseBody;
        }

        /// <summary>
        /// An empty API key selects the login-based test, and any other key selects the REST test.
        /// </summary>
        public override bool TestConnectivity()
        {
            if (string.IsNullOrEmpty(_APIKey))
            {
                return TestConnectivityV1();
            }
            else
            {
                return TestConnectivityV2();
            }
        }

        /// <summary>
        /// Connectivity here means only that the login call returned a quoted session id.
        /// </summary>
        bool TestConnectivityV1()
        {
            StartSession();

            if (!string.IsNullOrEmpty(_sessionId)) return true;

            return false;
        }

        bool TestConnectivityV2()
        {
            try
            {
                string response = "";
                // The REST base is derived from the configured URL by removing any /webapi/json or
                // /webapi/rest segment and the trailing slash. For example, host/webapi/json/
                // becomes host, and the request goes to host/webapi/rest/statuses?limit=1.
                response = DoGET(_APIUrl.Replace("/webapi/json", "").Replace("/webapi/rest", "").TrimEnd('/') + string.Format(@"/webapi/rest/statuses?limit={0}", 1));

                // Success is a substring test for status_id in the body. Both a wrong response and
                // an exception are shown in a message box and end in false, not in a thrown
                // exception.
                if (response.Contains("status_id"))
                {
                    return true;
                }
                else
                {
                    Logger.MsgBox("Niepoprawana odpowiedź:\r\n" + response);
                }
            }
            catch (Exception ex)
            {
                Logger.MsgBox("Błąd:\r\n" + ex.Message);
            }

            return false;
        }

        /// <summary>
        /// Returns the cached status list and calls the API only while the cache is empty. Each
        /// status keeps its status_id and, as its caption, the name from the first entry of its
        /// translations object. IsPaid is always false. An empty list, or a status without
        /// translations, ends in an exception whose message names the cause.
        /// </summary>
        public override List<Section> GetOrderStates()
        {
            if (_orderStatuses.Count == 0)
            {
                // The fetch runs outside the try, so network or JSON errors from it reach the
                // caller without the status-specific message.
                JArray list = string.IsNullOrEmpty(_APIKey) ? JAGetOrderStatuesV1() : JAGetOrderStatuesV2();

                try
                {
                    if (list.Count == 0)
                    {
                        throw new Exception("Brak zdefiniowanych statusów zamówień.");
                    }

                    _orderStatuses = list
                    .Cast<JObject>()
                    .Select(status => new Section
                    {
                        Id = status.Property("status_id").Value.ToString(),
                        Caption = status.Property("translations").Children().Cast<JObject>().Properties().FirstOrDefault().Cast<JObject>().Select(t => t.Property("name").Value.ToString()).SingleOrDefault(),
                        IsPaid = false
                    })
                    .ToList();
                }
                catch (Exception ex)
                {
                    throw new Exception("Błąd pobierania informacji o statusach zamówień: " + ex.Message);
                }
            }

            return _orderStatuses;
        }

        /// <summary>
        /// Opens its own session, calls status.list and logs out before parsing, so the caller does
        /// not need a session open.
        /// </summary>
        JArray JAGetOrderStatuesV1()
        {
            StartSession();

            string param = new JObject(
                new JProperty("method", "call"),
                new JProperty("params", new JArray(
                    _sessionId,
                    "status.list",
                    new JArray(
                        true, // mapped
                        true, // _lang
                        null
                        ))
                )
            ).ToString();

            string response = DoPOST(_APIUrl, param);

            CloseSession();

            return JArray.Parse(response);
        }

        JArray JAGetOrderStatuesV2()
        {
            // Only the first page of at most 50 statuses is requested. Orders whose status is not
            // in that page fail later with the unknown-status error.
            string response = DoGET(_APIUrl.Replace("/webapi/json", "").Replace("/webapi/rest", "").TrimEnd('/') + string.Format(@"/webapi/rest/statuses?limit={0}", RESULT_LIMIT));

            return JObject.Parse(response)["list"].Value<JArray>();
        }

        public override List<Order> GetOrders()
        {
            if (string.IsNullOrEmpty(_APIKey))
            {
                return GetOrdersV1();
            }
            else
            {
                return GetOrdersV2();
            }
        }

        /// <summary>
        /// Reads the statuses configured for booking. If none are configured, it shows a message
        /// and returns an empty list. Otherwise it fills the status cache before logging in, and
        /// one session is used for every status.
        /// </summary>
        private List<Order> GetOrdersV1()
        {
            List<Order> ret = new List<Order>();
            var sections = BookingRules.BookingSectionMappings.Where(s => s.BookTransactionInSection)
                .Select(s => s.SectionBeforeBooking).ToArray();

            if (sections.Length == 0)
            {
                Logger.MsgBox("Wybierz przynajmniej jeden ze statusów zamówień do księgowania.");
                return ret;
            }

            GetOrderStates();
            StartSession();

            foreach (var oS in sections)
            {
                int page = 1;
                bool hasMorePages = false;

                do
                {
                    hasMorePages = false;
                    // The progress text shows the status id, the page number and the number of
                    // orders collected so far.
                    Logger.LogMsg(string.Format("Pobieranie zamówień... {0}/{1}/{2}", oS, page, ret.Count), false);

                    // The V1 overload never sets hasMorePages to true, so this loop runs exactly
                    // once for each status.
                    List<Order> currentOrders = GetOrdersV1(oS, page, out hasMorePages);
                    ret.AddRange(currentOrders);

                    page++;
                }
                while (hasMorePages);
            }

            CloseSession();
            return ret;
        }

        /// <summary>
        /// Same flow as the V1 version, but without a session. Each status is read page by page
        /// until a page comes back with fewer than RESULT_LIMIT orders.
        /// </summary>
        private List<Order> GetOrdersV2()
        {
            List<Order> ret = new List<Order>();

            var sections = BookingRules.BookingSectionMappings.Where(s => s.BookTransactionInSection)
                .Select(s => s.SectionBeforeBooking).ToArray();

            if (sections.Length == 0)
            {
                Logger.MsgBox("Wybierz przynajmniej jeden ze statusów zamówień do księgowania.");
                return ret;
            }

            GetOrderStates();

            foreach (var oS in sections)
            {
                int page = 1;
                bool hasMorePages = false;

                do
                {
                    hasMorePages = false;
                    Logger.LogMsg(string.Format("Pobieranie zamówień... {0}/{1}/{2}", oS, page, ret.Count), false);

                    List<Order> currentOrders = GetOrdersV2(oS, page, out hasMorePages);
                    ret.AddRange(currentOrders);

                    page++;
                }
                while (hasMorePages);
            }
            return ret;
        }


        /// <summary>
        /// Gets the ids of unpaid orders in the given status, then fetches and parses each order
        /// with a separate order.info call. The session opened by the caller must still be active.
        /// Orders older than BookingPeriodInDays are dropped here, after their details have already
        /// been downloaded.
        /// </summary>
        private List<Order> GetOrdersV1(string statusId, int page, out bool hasMorePages)
        {
            hasMorePages = false;
            List<Order> ret = new List<Order>();

            try
            {
                //Pobranie identyfikatorów zamówień z podanym statusem
                JArray orderIds = JAGetOrdersV1(statusId);

                //Dla każdego zamówienia - pobranie jego danych i wrzucenie do listy
                int i = 0;
                foreach (var pid in orderIds)
                {
                    string orderJson = "";
                    try
                    {
                        // Each id must parse as an integer. The value -2 is treated as the
                        // server's too-many-results signal, and the whole read is stopped.
                        int orderId = int.Parse(pid.ToString());
                        /*
                         * Z dokumentacji REST:
                         * Jeżeli wyszukiwanie zwróci więcej niż 5000 wyników, przy próbie pobrania pierwszej strony wyników zwrócony zostanie kod 507 oraz dodatkowe szczegóły:
                         * code (integer): Kod błędu (-2) 
                         * message (string): Treść błędu "Server could not gather full results set - too many results (more than 5000). Pleas specify another, more precise search condition."
                         */
                        if (orderId == -2)
                        {
                            throw new Exception("Serwer nie zwrócił kompletu danych - zbyt dużo zamówień do przetworzenia.");
                        }

                        /*
                         * Dane zamówienia
                         */

                        try
                        {
                            // pobranie info
                            if ((i % LOGGER_ORDERS_GET_SET) == 0)
                            {
                                // Progress is logged when the running count of fetched orders is a
                                // multiple of LOGGER_ORDERS_GET_SET.
                                Logger.LogMsg(string.Format("Pobieranie zamówień... {0}/{1}", i, orderIds.Count), false);
                            }

                            orderJson = JGetOrderV1(orderId);
                        }
                        catch (Exception ex)
                        {
                            throw new Exception(string.Format("Błąd podczas odczytu szczegółów zamówienia: {0}.\r\n{1}\r\nDane:\r\n{2}", orderId, ex.Message, orderJson));
                        }

                        i += 1;

                        // Parsing happens outside the inner try, so malformed order JSON is
                        // reported by the outer handler together with the raw data.
                        JObject jsonOrder = JObject.Parse(orderJson);

                        //Wyszukiwanie identyfikatora sekcji Shopera o identyfikatorze podanym w JSONie
                        Section portalSectionShoperId = _orderStatuses.Where(s => s.Id == jsonOrder.Property("status_id").Value.ToString()).SingleOrDefault();

                        if (portalSectionShoperId == null)
                        {
                            string orderStatuesS = "";
                            _orderStatuses.ForEach(s => orderStatuesS += s.Id + ":" + s.Caption + ",");
                            throw new Exception("Wykryto nieznany status zamówienia.\r\nDefinicja:" + orderStatuesS + "\r\nPobierany:" + statusId);
                        }

                        //Sklejenie imienia i nazwiska w jedno
                        string customer = "";
                        string customerCompany = "";

                        // Property(...).Cast<JObject>() enumerates the property's value, which is
                        // the address object. A missing firstname or lastname makes
                        // SingleOrDefault return null, and reading Value then throws.
                        customer = jsonOrder.Property("billingAddress").Cast<JObject>().Properties().Where(p => p.Name == "firstname").SingleOrDefault().Value.ToString()
                            + " " + jsonOrder.Property("billingAddress").Cast<JObject>().Properties().Where(p => p.Name == "lastname").SingleOrDefault().Value.ToString();

                        // company is optional, so when it is absent CustomerCompany stays empty
                        // instead of throwing.
                        var compKeyValue = jsonOrder.Property("billingAddress").Cast<JObject>().Properties().Where(p => p.Name == "company").SingleOrDefault();
                        if (compKeyValue != null)
                        {
                            customerCompany = compKeyValue.Value.ToString();
                        }

                        //Konstrukcja obiektu przechowującego wybrane informacje o zamówieniu - na podstawie tego dokonywane jest księgowanie
                        DateTime createDate = DateTime.ParseExact(jsonOrder.Property("date").Value.ToString(), "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);

                        // The age is measured against the local clock. For example, with a period
                        // of 30 days, an order dated 31 days ago is skipped, and one dated 29 days
                        // ago is kept.
                        if (DateTime.Now.Subtract(createDate).TotalDays > BookingRules.BookingPeriodInDays) continue;

                        // The pay-on-delivery check is a substring test on the caption, ignoring
                        // case; an empty configured text matches no order.
                        bool payOnDelivery = !string.IsNullOrEmpty(BookingRules.PayOnDeliveryOrderStatus) && portalSectionShoperId.Caption.ToLower().Contains(BookingRules.PayOnDeliveryOrderStatus.ToLower());

                        // Both Id and OrderNumber take order_id. Amounts are parsed with the
                        // invariant culture, so "123.45" becomes 123.45 under any regional
                        // setting.
                        Order order = new Order
                        {
                            Id = jsonOrder.Property("order_id").Value.ToString(),
                            CreateDate = createDate,
                            OrderNumber = jsonOrder.Property("order_id").Value.ToString(),
                            OrderStatus = jsonOrder.Property("status_id").Value.ToString(),
                            OrderComment = jsonOrder.Property("notes_priv").Value.ToString(),
                            PayOnDelivery = payOnDelivery,
                            DeliveryNumber = (payOnDelivery ? GetShippingNumberV1(int.Parse(jsonOrder.Property("order_id").Value.ToString())) : ""),
                            OrderItem = "Zamówienie ze sklepu",
                            OrderValue = decimal.Parse(jsonOrder.Property("sum").Value.ToString(), CultureInfo.InvariantCulture.NumberFormat),
                            OrderExchangeRate = decimal.Parse(jsonOrder.Property("currency_rate").Value.ToString(), CultureInfo.InvariantCulture.NumberFormat),
                            Customer = customer,
                            CustomerEmail = jsonOrder.Property("email").Value.ToString(),
                            CustomerLastname = jsonOrder.Property("billingAddress").Cast<JObject>().Properties().Where(p => p.Name == "lastname").SingleOrDefault().Value.ToString(),
                            CustomerCompany = customerCompany
                        };

                        ret.Add(order);
                    }
                    catch (Exception ex)
                    {
                        // The inner messages are joined into a new exception, and the original
                        // exception is not attached as InnerException.
                        throw new Exception("Błąd podczas analizy zamówienia:\r\n" + ex.Message + "\r\nDane:\r\n" + orderJson);
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Błąd podczas odczytu zamówień:\r\n" + ex.Message);
            }

            return ret;
        }

        /// <summary>
        /// Reads one page of unpaid orders in the given status from the REST orders list, using a
        /// server-side filter that also limits the order date. It reports a full page through
        /// hasMorePages, and builds an Order from each list entry with the same field mapping as
        /// the V1 path.
        /// </summary>
        private List<Order> GetOrdersV2(string statusId, int page, out bool hasMorePages)
        {
            hasMorePages = false;

            List<Order> ret = new List<Order>();

            string resp = "";

            try
            {
                /*
                 * https://api.shoparena.pl/webapi/rest/doc#GET/orders(limit,page,fields,time,filters)
                 * 
                 * HTTP 200 
                 * code (integer): Kod błędu (0) message (string): Treść błędu "" 
                 * count (integer, optional): Ilość rekordów na stronie 
                 * pages (integer, optional): Ilość stron zamówień 
                 * page (integer, optional): Identyfikator aktualnej strony 
                 * list (array, optional): Tablica zamówień
                */

                JObject fObj = JObject.Parse(@"{""status_id"":{""="":0},""paid"":{""="":0.00},""date"":{"">="":""""}}");
                // The parsed template only fixes the shape of the filter, and all three values are
                // overwritten. The result looks like
                // {"status_id":{"=":"5"},"paid":{"=":0.00},"date":{">=":"yyyy-MM-dd"}}, where the
                // date is today minus BookingPeriodInDays.
                fObj["status_id"]["="] = statusId;
                fObj["paid"]["="] = 0.00m;
                fObj["date"][">="] = DateTime.Now.AddDays(-1 * BookingRules.BookingPeriodInDays).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);

                // The filter is serialized without whitespace and URL-encoded before it is added
                // to the query string.
                string filters = @"&filters=" + UrlEncode(fObj.ToString(Newtonsoft.Json.Formatting.None));

                resp = DoGET(_APIUrl.Replace("/webapi/json", "").Replace("/webapi/rest", "").TrimEnd('/') + string.Format(@"/webapi/rest/orders?limit={0}&page={1}", RESULT_LIMIT, page) + filters);

                JArray orderList = JObject.Parse(resp)["list"].Value<JArray>();

                if (orderList.Count > 0)
                {
                    // Example: 120 matching orders give pages of 50, 50 and 20, so the loop stops
                    // after page 3. Exactly 100 orders need a third request, which returns an
                    // empty page.
                    if (orderList.Count >= RESULT_LIMIT)
                    {
                        hasMorePages = true;
                    }
                    
                    foreach (JObject jOOrder in orderList)
                    {
                        try
                        {
                            // Every listed order must have a status that is in the cache. An
                            // unknown id throws with the full list of cached statuses.
                            Section portalSectionShoperId = _orderStatuses.Where(s => s.Id == jOOrder.Property("status_id").Value.ToString()).SingleOrDefault();

                            if (portalSectionShoperId == null)
                            {
                                string orderStatuesS = "";
                                _orderStatuses.ForEach(s => orderStatuesS += (s.Id + ":" + s.Caption + ","));
                                throw new Exception("Wykryto nieznany status zamówienia.\r\nDefinicja:" + orderStatuesS + "\r\nPobierany:" + statusId);
                            }

                            //Sklejenie imienia i nazwiska w jedno
                            string customer = "";
                            string customerCompany = "";

                            customer = jOOrder.Property("billing_address").Cast<JObject>().Properties().Where(p => p.Name == "firstname").SingleOrDefault().Value.ToString()
                                + " " + jOOrder.Property("billing_address").Cast<JObject>().Properties().Where(p => p.Name == "lastname").SingleOrDefault().Value.ToString();

                            var compKeyValue = jOOrder.Property("billing_address").Cast<JObject>().Properties().Where(p => p.Name == "company").SingleOrDefault();
                            if (compKeyValue != null)
                            {
                                customerCompany = compKeyValue.Value.ToString();
                            }

                            /*
                             * Konstrukcja obiektu przechowującego wybrane informacje o zamówieniu - na podstawie tego dokonywane jest księgowanie
                             */
                            bool payOnDelivery = !string.IsNullOrEmpty(BookingRules.PayOnDeliveryOrderStatus) && portalSectionShoperId.Caption.ToLower().Contains(BookingRules.PayOnDeliveryOrderStatus.ToLower());

                            // There is no age check here, because the date filter sent to the
                            // server already limits the orders by date.
                            Order order = new Order
                            {
                                Id = jOOrder.Property("order_id").Value.ToString(),
                                CreateDate = DateTime.ParseExact(jOOrder.Property("date").Value.ToString(), "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture),
                                OrderNumber = jOOrder.Property("order_id").Value.ToString(),
                                OrderStatus = jOOrder.Property("status_id").Value.ToString(),
                                OrderComment = jOOrder.Property("notes_priv").Value.ToString(),
                                PayOnDelivery = payOnDelivery,
                                DeliveryNumber = (payOnDelivery ? GetShippingNumberV2(int.Parse(jOOrder.Property("order_id").Value.ToString())) : ""),
                                OrderItem = "Zamówienie ze sklepu",
                                OrderValue = decimal.Parse(jOOrder.Property("sum").Value.ToString(), CultureInfo.InvariantCulture.NumberFormat),
                                OrderExchangeRate = decimal.Parse(jOOrder.Property("currency_rate").Value.ToString(), CultureInfo.InvariantCulture.NumberFormat),
                                Customer = customer,
                                CustomerEmail = jOOrder.Property("email").Value.ToString(),
                                CustomerLastname = jOOrder.Property("billing_address").Cast<JObject>().Properties().Where(p => p.Name == "lastname").SingleOrDefault().Value.ToString(),
                                CustomerCompany = customerCompany
                            };

                            ret.Add(order);
                        } catch (Exception ex)
                        {
                            throw new Exception("Shoper: Błąd przy dekodowaniu zamówienia: " + ex.Message + "\r\nDane:\r\n" + jOOrder.ToString());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The wrapper names the status by its caption, or uses an empty string if it is
                // not cached. It includes the raw response and keeps the original exception as
                // InnerException.
                throw new Exception(string.Format("Shoper: Wystąpił błąd przy pobieraniu zamówień o statusie '{0}'.\r\n"
                    + "{1}\r\n"
                    + "Dane:\r\n"
                    + "{2}",
                    _orderStatuses.Where(w => w.Id == statusId).Select(s => s.Caption).SingleOrDefault() ?? string.Empty,
                    ex.Message,
                    resp
                    ), ex);
            }

            return ret;
        }

        /// <summary>
        /// Sends order.list.filter with the session id, a filter for paid "0.00" and the given
        /// status, and two null arguments. The reply is an array of order ids, and the literal body
        /// null is read as no orders.
        /// </summary>
        private JArray JAGetOrdersV1(string statusId)
        {
            JArray ret = new JArray();

            //Parametry filtrowania zamówień:
            //status_id: Numeryczny identyfikator statusu zamówienia
            //paid: Wskazuje na to, czy zamówienie było opłacone (mianownik jest identyfikator waluty zamówienia)
            JObject filterParam = new JObject();
            filterParam.Add("paid", "0.00");
            filterParam.Add("status_id", statusId);

            string param = new JObject(
                new JProperty("method", "call"),
                new JProperty("params", new JArray(
                    _sessionId, "order.list.filter", new JArray(
                    filterParam,
                    null,
                    null))
                )).ToString();

            string response = DoPOST(_APIUrl, param);

            if (response != "null") // null discovery
            {
                ret = JArray.Parse(response);
            }

            return ret;
        }

        /// <summary>
        /// Returns the raw order.info response text without parsing it. The caller parses it, so
        /// that on failure it can show the raw text.
        /// </summary>
        private string JGetOrderV1(int id)
        {
            string param = new JObject(
                new JProperty("method", "call"),
                new JProperty("params", new JArray(
                    _sessionId,
                    "order.info",
                    new JArray(
                        id,
                        false, // bRecalculate
                        "1", // _lang
                        "1", // _currency
                        "1",
                        true, // desc
                        true // inc_notes
                        ))
                )).ToString();

            string response = DoPOST(_APIUrl, param);

            return response;
        }

        /// <summary>
        /// Collects the shipping codes of every parcel linked to the order and joins them with
        /// single spaces. For example, parcels with codes A1 and B2 give "A1 B2". A parcel whose
        /// lookup returns null adds nothing.
        /// </summary>
        private string GetShippingNumberV1(int orderId)
        {
            string ret = "";

            //Pobierz dane dostawy dla zamówienia
            JArray jaParcels = JAGetParcelsV1(orderId);

            foreach (var pid in jaParcels)
            {
                // The explicit cast requires each element of the parcel list to be an integer
                // token.
                int pId = (int)pid;
                JObject jParcel = JOGetParcelV1(pId);
                if (jParcel != null)
                {
                    ret += jParcel.Property("shipping_code").Value.ToString() + " ";
                }
            }

            return ret.Trim();
        }

        /// <summary>
        /// Uses the same filter call pattern as the order list: the current session id, a filter by
        /// order_id, and a null body read as an empty list.
        /// </summary>
        private JArray JAGetParcelsV1(int orderId)
        {
            JArray ret = new JArray();

            //Parametry filtrowania danych dostawy, których mają dotyczyć:
            //order_id: Numeryczny identyfikator zamówienia.
            JObject filterParam = new JObject();
            filterParam.Add("order_id", orderId);

            string param = new JObject(
                new JProperty("method", "call"),
                new JProperty("params", new JArray(
                    _sessionId, "parcel.list.filter", new JArray(
                    filterParam,
                    null,
                    null))
                )).ToString();

            string response = DoPOST(_APIUrl, param);

            if (response != "null") // null discovery
            {
                ret = JArray.Parse(response);
            }

            return ret;
        }

        /// <summary>
        /// Returns null when the server answers with the literal null, and the caller skips that
        /// parcel.
        /// </summary>
        private JObject JOGetParcelV1(int parcelId)
        {
            JObject ret = null;

            string param = new JObject(
                new JProperty("method", "call"),
                new JProperty("params", new JArray(
                    _sessionId,
                    "parcel.info",
                    new JArray(
                        parcelId,
                        null))
                )).ToString();

            string response = DoPOST(_APIUrl, param);

            if (response != "null") // null discovery
            {
                ret = JObject.Parse(response);
            }

            return ret;
        }


        /// <summary>
        /// Prepending a space to each code and trimming once at the end gives the same
        /// space-separated result as the V1 version.
        /// </summary>
        private string GetShippingNumberV2(int orderId) // Lista numerów przesyłek dla danego zamówienia
        {
            string ret = "";

            //Pobierz dane dostawy dla zamówienia
            JArray jaParcels = JAGetParcels2(orderId);

            foreach (JObject jObj in jaParcels)
            {
                ret += " " + jObj["shipping_code"].Value<string>();
            }

            return ret.Trim();
        }

        private JArray JAGetParcels2(int orderId)
        {
            // The template fixes the filter shape {"order_id":{"=":...}}, and the real order id
            // replaces the 0 before the filter is encoded.
            JObject fObj = JObject.Parse(@"{""order_id"":{""="":0}}");
            fObj["order_id"]["="] = orderId;

            string filters = @"&filters=" + UrlEncode(fObj.ToString(Newtonsoft.Json.Formatting.None));

            // At most RESULT_LIMIT parcels are read for one order, and no further pages are
            // requested.
            string resp = DoGET(_APIUrl.Replace("/webapi/json", "").Replace("/webapi/rest", "").TrimEnd('/') + string.Format(@"/webapi/rest/parcels?limit={0}", RESULT_LIMIT) + filters);

            return JObject.Parse(resp)["list"].Value<JArray>();
        }




        /// <summary>
        /// Sends a partial order update containing only the fields in param. The result is true
        /// only when the server's reply is exactly 1.
        /// </summary>
        private bool JUpdateOrder(IOrder o, JObject param)
        {
            if (string.IsNullOrEmpty(_APIKey))
            {
                return JUpdateOrderV1(o, param);
            }
            else
            {
                return JUpdateOrderV2(o, param);
            }
        }

        /// <summary>
        /// Each update logs in and out around its own order.save call, so an update does not rely
        /// on any session opened earlier. The order id must parse as an integer.
        /// </summary>
        private bool JUpdateOrderV1(IOrder o, JObject param)
        {
            StartSession();

            string command = new JObject(
                new JProperty("method", "call"),
                new JProperty("params", new JArray(
                    _sessionId, "order.save", new JArray(
                    int.Parse(o.Id), // id
                    param,
                    true // bRefreshCoupons
                    ))
            )).ToString();

            string response = DoPOST(_APIUrl, command);

            CloseSession();

            if (response == "1") // success
            {
                return true;
            }

            return false;
        }

        private bool JUpdateOrderV2(IOrder o, JObject param)
        {
            string data = param.ToString(Newtonsoft.Json.Formatting.None);
            // The compact JSON body is sent with PUT to orders/{id} on the same derived REST base
            // as the other calls.
            string response = DoPUT(_APIUrl.Replace("/webapi/json", "").Replace("/webapi/rest", "").TrimEnd('/') + "/webapi/rest/orders/" + o.Id, data);

            // Any reply other than the exact text 1, including a JSON object, counts as failure.
            if (response == "1") // success
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Finds the single booking mapping whose source status equals the order's status. Single
        /// throws when there is no such mapping or more than one. Both statuses of the mapping are
        /// then looked up in the cached list, so GetOrderStates must have filled it earlier, or the
        /// lookups find nothing and an exception is thrown.
        /// </summary>
        public override bool UpdateReceivedPaymentData(IOrder order, ITransaction.ITransaction transaction, decimal amount)
        {
           bool isUpdated = false;
            SectionMapping mapping = BookingRules.BookingSectionMappings.Where(s => s.SectionBeforeBooking == order.OrderStatus).Single();
            Section osBefore = _orderStatuses.Where(os => os.Id == mapping.SectionBeforeBooking).FirstOrDefault();
            Section osAfter = _orderStatuses.Where(os => os.Id == mapping.SectionAfterBooking).FirstOrDefault();

            if (osBefore == null || osAfter == null)
            {
                throw new Exception(string.Format("Brak informacji o zmapowanych sekcjach w {0}.", BookingSystem));
            }
                // When marking as paid, the paid amount is written first. The status is moved only
                // after that write succeeds, and the result of the status write is ignored, so the
                // return value reflects only the payment write.
                if (BookingRules.MarkTransactionAsPaid)
                {
                    JObject param = new JObject();
                    // The amount paid, formatted with a dot for the API.
                    param.Add("paid", amount.ToString(CultureInfo.InvariantCulture.NumberFormat));
                    isUpdated = JUpdateOrder(order, param);

                    if (isUpdated && osAfter.Id != osBefore.Id)
                    {
                        param = new JObject();
                        param.Add("status_id", osAfter.Id);
                        JUpdateOrder(order, param);
                    }
                }
                else if (osAfter.Id != osBefore.Id)
                {
                    JObject param = new JObject();
                    param.Add("status_id", osAfter.Id);
                    isUpdated = JUpdateOrder(order, param);
                }
            return isUpdated;
        }

        /// <summary>
        /// Intentionally left empty: no delivery-cost update is sent to Shoper.
        /// </summary>
        public override void UpdateDeliveryCostOverPayment(IOrder order, ITransaction.ITransaction transaction)
        {
        }

        /// <summary>
        /// Appends the booking note to the order's existing private notes on a new line. Trim
        /// removes the leading line break when there was no previous comment. The success flag of
        /// the update is not checked.
        /// </summary>
        public override void AddHistoryLogEntry(IOrder order, ITransaction.ITransaction transaction)
        {
            JObject param = new JObject();
            param.Add("notes_priv", (order.OrderComment + System.Environment.NewLine + GetBookedOrderExternalNote(order, transaction)).Trim());
            JUpdateOrder(order, param);
        }
    }
}
