/*
 * Connects the order-booking framework to a shop's order API. It uses a JSON REST interface when
 * an API key is configured, and otherwise SOAP services authenticated by login plus a daily SHA-1
 * key. The public GetOrders reads the mapped statuses, pages through matching orders per status,
 * drops foreign-currency orders and orders with a confirmed prepaid, and can attach each order's
 * newest invoice document id. When a bank transaction is matched, UpdateReceivedPaymentData reuses
 * or adds a payment, optionally confirms it, and then moves the order to its mapped status. That
 * step reads the status list filled by GetOrderStates, so GetOrderStates must have run first;
 * GetOrders calls it before fetching.
 */
using IAutoOrderBooking;
using IAutoOrderBooking.Interface;
using ITransaction;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.ServiceModel;
using System.Text;

namespace dorvaRel
{
    /// <summary>
    /// Every remote operation below has a REST branch and a SOAP branch, chosen by UseRESTAPI. A
    /// change to the data one branch sends or reads usually needs the same change in the other
    /// branch.
    /// </summary>
    public class IAIShopAutoOrderBooking : AutoOrderBookingWeb
    {
        #region Const
        /// <summary>
        /// Page size for order searches. The paging check compares page + 1 with the page count the
        /// server returns. The value also appears in progress log lines and error texts.
        /// </summary>
        private const int RESULT_LIMIT = 100;
        /// <summary>
        /// Equals int.MaxValue. It lifts the WCF default limit on received message size so that a
        /// large order page fits in one response. The getOrders binding also uses it for
        /// MaxBufferSize.
        /// </summary>
        private const int _MAX__RECEIVED_MESSAGE_SIZE_AND_BUFFER = 2147483647;
        #endregion

        #region Properties
        /// <summary>
        /// Also used in the error text thrown by UpdateReceivedPaymentData when mapped sections are
        /// missing.
        /// </summary>
        public override string BookingSystem => "IdoSell";
        #endregion

        #region Private methods

        /// <summary>
        /// Builds the SOAP authentication key: the lowercase hex SHA-1 of today's local date as
        /// eight digits (yyyyMMdd) followed by the already hashed password. The key changes at
        /// local midnight, so every SOAP request recomputes it instead of caching it. The result is
        /// always 40 characters, because 20 hash bytes give two hex digits each.
        /// </summary>
        private static string GenerateKey(string hashedPassword)
        {
            SHA1 sha1 = SHA1.Create();
            string strDateAndHashedPassword = string.Format("{0:yyyyMMdd}", DateTime.Now) + hashedPassword;
            byte[] uniCode = Encoding.UTF8.GetBytes(strDateAndHashedPassword);
            byte[] hashedValue = sha1.ComputeHash(uniCode);
            string key = string.Empty;
            foreach (var hashedByte in hashedValue)
            {
                // The x2 format keeps a leading zero, so a byte of 10 becomes "0a" and every byte
                // adds exactly two characters.
                key += $"{hashedByte:x2}";
            }
            return key;
        }

        /// <summary>
        /// Hex SHA-1 of the UTF-8 password. Every caller passes the result straight into
        /// GenerateKey, so within this class the password reaches a request only in this hashed and
        /// date-salted form.
        /// </summary>
        private static string HashPassword(string password)
        {
            SHA1 sha1 = SHA1.Create();
            byte[] passcode = Encoding.UTF8.GetBytes(password);
            byte[] hashedValue = sha1.ComputeHash(passcode);
            string hashedPassword = string.Empty;
            foreach (var hashedByte in hashedValue)
            {
                hashedPassword += $"{hashedByte:x2}";
            }
            return hashedPassword;
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Adds the REST headers only when an API key is set: JSON Accept, the X-API-KEY header,
        /// and a JSON content type. The content type is added only if the request method is already
        /// POST or PUT when the base request comes back. In SOAP mode the request is returned
        /// unchanged, which the raw SOAP fallback in the private GetOrders relies on.
        /// </summary>
        protected override HttpWebRequest CreateRequest(string url)
        {
            HttpWebRequest res = base.CreateRequest(url);
            if (!string.IsNullOrEmpty(_APIKey))
            {
                res.Accept = "application/json";
                res.Headers.Add("X-API-KEY", _APIKey);
                if (res.Method == "POST" || res.Method == "PUT")
                {
                    res.ContentType = "application/json";
                }
            }
            return res;
        }

        /// <summary>
        /// The mode depends only on whether an API key is present. In REST mode the login and
        /// password are not used by the calls in this class.
        /// </summary>
        protected bool UseRESTAPI => !string.IsNullOrEmpty(_APIKey);

        /// <summary>
        /// Returns true only when the shop reports at least one shop. API faults and exceptions are
        /// shown in a message box, and the method then returns false.
        /// </summary>
        public override bool TestConnectivity()
        {
            try
            {
                if (UseRESTAPI)
                {
                    JObject obj = null;
                    // If the config response has no "shops" key, the method falls through to
                    // return false without a message.
                    obj = JObject.Parse(DoGET(_APIUrl.TrimEnd('/') + "/api/admin/v8/system/config"));
                    if (obj["shops"] != null)
                        return obj["shops"].Value<JArray>().Count > 0;
                }
                else
                {
                    // The URL scheme picks the binding security: a URL starting with https (in any
                    // case, because of ToLower) gets Transport security, and any other URL gets
                    // none. Every SOAP client in this class uses this same rule.
                    dorvaRel.IAIShopApi.ShopsDataService.getShopsDataPortTypeClient client = new dorvaRel.IAIShopApi.ShopsDataService.getShopsDataPortTypeClient(new BasicHttpBinding(TrimAPIUrl().ToLower().StartsWith("https") ? BasicHttpSecurityMode.Transport : BasicHttpSecurityMode.None)
                    {
                        MaxReceivedMessageSize = _MAX__RECEIVED_MESSAGE_SIZE_AND_BUFFER
                    },
                        new EndpointAddress(TrimAPIUrl() + "/edi/api-getshopsdata.php"));
                    dorvaRel.IAIShopApi.ShopsDataService.requestType request = new dorvaRel.IAIShopApi.ShopsDataService.requestType();
                    request.authenticate = new dorvaRel.IAIShopApi.ShopsDataService.authenticateType();
                    request.authenticate.system_login = _login;
                    request.authenticate.system_key = GenerateKey(HashPassword(_password));
                    dorvaRel.IAIShopApi.ShopsDataService.responseType response;
                    response = client.getShopsData(request);
                    // A missing errors element and a fault code of 0 both count as success.
                    if (response.errors == null || response.errors.faultCode == 0)
                    {
                        return (response.shops.Count() > 0);
                    }
                    else
                    {
                        Logger.MsgBox("IdoSell: " + response.errors.faultString);
                    }
                }
            }
            catch (Exception e)
            {
                // Network, parsing and SOAP exceptions all end here and turn into a message plus a
                // false result.
                Logger.MsgBox("Wystąpił błąd: " + e.Message);
            }
            return false;
        }

        protected override string ParseResponseBody(string responseBody)
        {
            return responseBody;
        }

        /// <summary>
        /// Fills the shared status list only when it is empty, so repeated calls do not add
        /// duplicates. The Id values are the status codes sent to the API and compared with the
        /// mapping's section ids. All seventeen default entries have IsPaid set to false.
        /// </summary>
        public override List<Section> GetOrderStates()
        {
            if (_orderStatuses.Count == 0)
            { //uzupelnia tylko domyslnymi statusami
                _orderStatuses.Add(new Section() { Id = "new", Caption = "nieobsłużone", IsPaid = false });
                _orderStatuses.Add(new Section() { Id = "finished", Caption = "wykonane / wysłane", IsPaid = false });
                _orderStatuses.Add(new Section() { Id = "false", Caption = "fałszywe", IsPaid = false });
                _orderStatuses.Add(new Section() { Id = "lost", Caption = "stracone", IsPaid = false });
                _orderStatuses.Add(new Section() { Id = "on_order", Caption = "realizowane", IsPaid = false });
                _orderStatuses.Add(new Section() { Id = "packed", Caption = "pakowane", IsPaid = false });
                _orderStatuses.Add(new Section() { Id = "ready", Caption = "gotowe", IsPaid = false });
                _orderStatuses.Add(new Section() { Id = "returned", Caption = "zwrot", IsPaid = false });
                _orderStatuses.Add(new Section() { Id = "canceled", Caption = "klient anulował", IsPaid = false });
                _orderStatuses.Add(new Section() { Id = "complainted", Caption = "skarga", IsPaid = false });
                _orderStatuses.Add(new Section() { Id = "payment_waiting", Caption = "oczekuje na wpłatę", IsPaid = false });
                _orderStatuses.Add(new Section() { Id = "delivery_waiting", Caption = "oczekuje na dostawę", IsPaid = false });
                _orderStatuses.Add(new Section() { Id = "suspended", Caption = "wstrzymane", IsPaid = false });
                _orderStatuses.Add(new Section() { Id = "joined", Caption = "połączone", IsPaid = false });
                _orderStatuses.Add(new Section() { Id = "finished_ext", Caption = "realizowane w programie F/K", IsPaid = false });
                _orderStatuses.Add(new Section() { Id = "packed_ready", Caption = "spakowane", IsPaid = false });
                _orderStatuses.Add(new Section() { Id = "wait_for_dispatch", Caption = "oczekuje na termin wysłania", IsPaid = false });

            }
            return _orderStatuses;
        }

        /// <summary>
        /// Fetches one zero-based page of orders in one status. hasMorePages is reset to false
        /// first, so it stays false on any path that does not set it. The method returns an empty
        /// list when the REST response has no Results or the SOAP response has no orders. It throws
        /// when a SOAP call fails.
        /// </summary>
        private List<Order> GetOrders(string statusId, int page, out bool hasMorePages)
        {
            hasMorePages = false;
            if (UseRESTAPI)
            {
                JObject obj = null;
                string postData = "";
                // The template only fixes the JSON shape. Every field in it is overwritten below
                // before sending.
                obj = JObject.Parse(@"
{
  ""params"": {
    ""ordersStatuses"": [
      """"
    ],
    ""ordersRange"": {
      ""ordersDateRange"": {
        ""ordersDateType"": ""add"",
        ""ordersDateBegin"": ""2000-01-01 00:00:00"",
        ""ordersDateEnd"": ""2000-01-01 00:00:00""
      }
    },
    ""resultsPage"": 0,
    ""resultsLimit"": 100,
    ""ordersBy"": [
      {
        ""elementName"": ""sn"",
        ""sortDirection"": ""DESC""
      }
    ]
  }
}
");
                obj["params"]["ordersStatuses"] = new JArray(statusId);
                obj["params"]["ordersRange"]["ordersDateRange"]["ordersDateType"] = "add";
                // The window runs from BookingPeriodInDays before now to now, in local time, by
                // order add date. For example, a period of 14 gives orders added in the last 14
                // days up to this moment.
                obj["params"]["ordersRange"]["ordersDateRange"]["ordersDateBegin"] = DateTime.Now.AddDays(-1 * BookingRules.BookingPeriodInDays).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
                obj["params"]["ordersRange"]["ordersDateRange"]["ordersDateEnd"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
                obj["params"]["resultsPage"] = page;
                obj["params"]["resultsLimit"] = RESULT_LIMIT;
                obj["params"]["ordersBy"][0]["elementName"] = "sn";
                obj["params"]["ordersBy"][0]["sortDirection"] = "DESC";
                postData = obj.ToString(Formatting.None);
                obj = JObject.Parse(DoPOST(_APIUrl.TrimEnd('/') + "/api/admin/v8/orders/orders/search", postData));
                if (obj["Results"] != null)
                {
                    // If the server reports resultsNumberPage = 3, pages 0 and 1 set hasMorePages,
                    // and page 2 stops the loop in the public GetOrders.
                    if (page + 1 < obj["resultsNumberPage"].Value<int>())
                    {
                        hasMorePages = true;
                    }
                    JArray orders = obj["Results"].Value<JArray>();
                    List<Order> result = new List<Order>();
                    foreach (JToken o in orders)
                    {
                        if (o["orderDetails"]["payments"]["orderBaseCurrency"]["billingCurrency"].Value<string>().ToUpper() != Account.AccountCurrency.ToUpper())//dla zamówień w obcej walucie nie wystawiamy faktury. Dokument w wersji oryginalnej nie może pasować do zdarzenia
                            continue;
                        // A prepaid with paymentStatus "y" on any of the order's prepaids excludes
                        // the whole order.
                        if (o["orderDetails"]["prepaids"].Value<JArray>().Any(w => w["paymentStatus"].Value<string>() == "y"))//oplaty przedplatami nie sa uwalane z systemu, wiec musza byc sprawdzane wszystkie wplaty - czy nie ma juz wplaty potwierdzonej
                            continue;
                        // The serial number becomes both Id and OrderNumber. Payment and status
                        // calls later convert Id back with int.Parse, so it must stay numeric.
                        int serialNo = o["orderSerialNumber"].Value<int>();
                        // OrderValue is the sum of products, delivery, payform and insurance costs
                        // in base currency, rounded to 2 decimals with decimal.Round's default
                        // to-even rule; for example 10.125 becomes 10.12. The invoice lookup costs
                        // one extra API call per order and runs only when BookByOrderInvoiceNumber
                        // is on and clientRequestInvoice is not "n", so a missing flag counts as a
                        // request. The customer name is trimmed, so a missing first name leaves no
                        // leading space.
                        result.Add(new Order()
                        {
                            Id = serialNo.ToString(),
                            CreateDate = DateTime.ParseExact(o["orderDetails"]["orderAddDate"].Value<string>(), "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture),
                            OrderNumber = serialNo.ToString(),
                            OrderStatus = o["orderDetails"]["orderStatus"].Value<string>(),
                            OrderComment = o["orderDetails"]["clientNoteToOrder"].Value<string>() ?? "",
                            PayOnDelivery = (o["orderDetails"]["payments"]["orderPaymentType"].Value<string>() == "cash_on_delivery"),
                            DeliveryNumber = o["orderDetails"]["dispatch"]["deliveryPackageId"].Value<string>() ?? "",
                            OrderInvoiceNumber = BookingRules.BookByOrderInvoiceNumber && (o["orderDetails"]["clientRequestInvoice"].Value<string>() ?? "")!="n" ? GetOrderInvoice(serialNo, BookingRules.OrderInvoiceNumberFieldName) : "",
                            OrderItem = "Zamówienie ze sklepu",
                            Customer = (o["clientResult"]["clientBillingAddress"]["clientFirstName"].Value<string>() + " " + o["clientResult"]["clientBillingAddress"]["clientLastName"].Value<string>()).Trim(),
                            CustomerCompany = o["clientResult"]["clientBillingAddress"]["clientFirm"].Value<string>() ?? "",
                            CustomerEmail = o["clientResult"]["clientAccount"]["clientEmail"].Value<string>() ?? "",
                            CustomerLastname = o["clientResult"]["clientBillingAddress"]["clientLastName"].Value<string>() ?? "",
                            CustomerNick = o["clientResult"]["clientAccount"]["clientLogin"].Value<string>() ?? "",
                            OrderValue = decimal.Round(Convert.ToDecimal(o["orderDetails"]["payments"]["orderBaseCurrency"]["orderProductsCost"].Value<decimal>() +
                                                            o["orderDetails"]["payments"]["orderBaseCurrency"]["orderDeliveryCost"].Value<decimal>() +
                                                            o["orderDetails"]["payments"]["orderBaseCurrency"]["orderPayformCost"].Value<decimal>() +
                                                            o["orderDetails"]["payments"]["orderBaseCurrency"]["orderInsuranceCost"].Value<decimal>()), 2)
                        });
                    }
                    return result;
                }
            }
            else
            {
                // Unlike the other SOAP clients, this binding also raises MaxBufferSize, so a full
                // page of orders can be buffered.
                dorvaRel.IAIShopApi.OrdersService.getOrdersPortTypeClient client = new dorvaRel.IAIShopApi.OrdersService.getOrdersPortTypeClient(new BasicHttpBinding(TrimAPIUrl().ToLower().StartsWith("https") ? BasicHttpSecurityMode.Transport : BasicHttpSecurityMode.None)
                {
                    MaxReceivedMessageSize = _MAX__RECEIVED_MESSAGE_SIZE_AND_BUFFER,
                    MaxBufferSize = _MAX__RECEIVED_MESSAGE_SIZE_AND_BUFFER
                },
                        new EndpointAddress(TrimAPIUrl() + "/edi/api-getorders.php"));
                dorvaRel.IAIShopApi.OrdersService.requestType request = new dorvaRel.IAIShopApi.OrdersService.requestType();
                request.authenticate = new dorvaRel.IAIShopApi.OrdersService.authenticateType();
                request.authenticate.system_login = _login;
                request.authenticate.system_key = GenerateKey(HashPassword(_password));
                request.@params = new dorvaRel.IAIShopApi.OrdersService.paramsType();
                // The SOAP call takes one status per request, which matches the
                // one-status-per-call loop in the public GetOrders.
                request.@params.orders_status = new string[] { statusId };
                request.@params.results_page = page;
                // The generated serializer writes a value only when its Specified flag is true.
                // Without these flags the page and limit would not be sent.
                request.@params.results_pageSpecified = true;
                request.@params.results_limit = RESULT_LIMIT;
                request.@params.results_limitSpecified = true;
                request.@params.range = new dorvaRel.IAIShopApi.OrdersService.rangeType();
                request.@params.range.date = new dorvaRel.IAIShopApi.OrdersService.dateType();
                request.@params.range.date.type = dorvaRel.IAIShopApi.OrdersService.dateTypeType.add;
                request.@params.range.date.typeSpecified = true;
                // Uses the same local-time window and text format as the REST branch, so both
                // modes select the same period.
                request.@params.range.date.date_begin = DateTime.Now.AddDays(-1 * BookingRules.BookingPeriodInDays).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
                request.@params.range.date.date_end = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
                request.@params.order_by = new dorvaRel.IAIShopApi.OrdersService.orderByType[1];
                request.@params.order_by[0] = new dorvaRel.IAIShopApi.OrdersService.orderByType();
                request.@params.order_by[0].element_name = "sn";
                // The SOAP service receives lowercase "desc", while the REST request sends "DESC".
                request.@params.order_by[0].sort_direction = "desc";
                try
                {
                    dorvaRel.IAIShopApi.OrdersService.responseType response = client.getOrders(request);
                    // Uses the same paging rule as the REST branch: more pages exist while page +
                    // 1 is less than the reported page count.
                    if (page + 1 < response.results_number_page)
                    {
                        hasMorePages = true;
                    }
                    if (response.orders != null)
                    {
                        // Applies the same two filters as the REST branch: the base currency must
                        // match the account currency (compared case-insensitively), and no prepaid
                        // may have status "y". Unlike the REST branch, Customer is not trimmed,
                        // and the comment, delivery number, email and last name are taken as
                        // returned, without a fallback to an empty string.
                        return (from o in response.orders
                                where (o.order_details.payments.base_currency.currency.ToUpper() == Account.AccountCurrency.ToUpper()
                                        && o.order_details.prepaids.All(all => all.status != "y"))
                                select new Order()
                                {
                                    Id = o.sn.ToString(),
                                    CreateDate = DateTime.ParseExact(o.order_details.order_time, "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture),
                                    OrderNumber = o.sn.ToString(),
                                    OrderStatus = o.order_details.status,
                                    OrderComment = o.order_details.client_note,
                                    PayOnDelivery = (o.order_details.payments.payment_type == "cash_on_delivery"),
                                    DeliveryNumber = o.order_details.dispatch.delivery_identifier,
                                    OrderInvoiceNumber = BookingRules.BookByOrderInvoiceNumber && o.order_details.invoice_requested ? GetOrderInvoice(o.sn, BookingRules.OrderInvoiceNumberFieldName) : "",
                                    OrderItem = "Zamówienie ze sklepu",
                                    OrderValue = decimal.Round(Convert.ToDecimal(o.order_details.payments.base_currency.products_cost +
                                                                               o.order_details.payments.base_currency.delivery_cost +
                                                                               o.order_details.payments.base_currency.payform_cost +
                                                                               o.order_details.payments.base_currency.insurance_cost), 2),
                                    Customer = o.client.billing_address.firstname + " " + o.client.billing_address.lastname,
                                    CustomerCompany = o.client.billing_address.firm ?? "",
                                    CustomerEmail = o.client.account.email,
                                    CustomerLastname = o.client.billing_address.lastname,
                                    CustomerNick = o.client.account.login ?? ""
                                }).ToList();
                    }
                }
                catch (Exception ex)
                {
                    // Runs only when the generated client failed to deserialize a response. It
                    // rebuilds the same request by hand as a SOAP-encoded envelope, posts it with
                    // a TestMode header, and collects the envelope and the raw reply for the error
                    // text. Any failure inside is swallowed so the original error is still the one
                    // thrown.
                    string xmlData = "";
                    if (ex.Message.Contains("Error in deserializing"))
                    {
                        //pusty SOAP request
#region RAW SOAP REQUEST
                        try
                        {
                            // Placeholders 0 to 8 are filled from the request already built above,
                            // with statusId at position 4. The manual envelope therefore carries
                            // the same key, page, limit, status, date range and sort as the failed
                            // call.
                            string raw = string.Format("<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body s:encodingStyle=\"http://schemas.xmlsoap.org/soap/encoding/\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\"><q1:getOrders xmlns:q1=\"getOrders\"><getOrders href=\"#id1\"/></q1:getOrders><q2:requestType id=\"id1\" xsi:type=\"q2:requestType\" xmlns:q2=\"getOrders\"><authenticate href=\"#id2\"/><params href=\"#id3\"/></q2:requestType><q3:authenticateType id=\"id2\" xsi:type=\"q3:authenticateType\" xmlns:q3=\"getOrders\"><system_key xsi:type=\"xsd:string\">{0}</system_key><system_login xsi:type=\"xsd:string\">{1}</system_login></q3:authenticateType><q4:paramsType id=\"id3\" xsi:type=\"q4:paramsType\" xmlns:q4=\"getOrders\"><orders_status href=\"#id4\"/><range href=\"#id5\"/><results_page xsi:type=\"xsd:int\">{2}</results_page><results_limit xsi:type=\"xsd:int\">{3}</results_limit><order_by href=\"#id6\"/></q4:paramsType><q5:Array id=\"id4\" q5:arrayType=\"xsd:string[1]\" xmlns:q5=\"http://schemas.xmlsoap.org/soap/encoding/\"><Item>{4}</Item></q5:Array><q6:rangeType id=\"id5\" xsi:type=\"q6:rangeType\" xmlns:q6=\"getOrders\"><date href=\"#id7\"/></q6:rangeType><q7:Array id=\"id6\" q7:arrayType=\"q8:orderByType[1]\" xmlns:q7=\"http://schemas.xmlsoap.org/soap/encoding/\" xmlns:q8=\"getOrders\"><Item href=\"#id8\"/></q7:Array><q9:dateType id=\"id7\" xsi:type=\"q9:dateType\" xmlns:q9=\"getOrders\"><type xsi:type=\"q9:dateTypeType\">add</type><date_begin xsi:type=\"xsd:string\">{5}</date_begin><date_end xsi:type=\"xsd:string\">{6}</date_end></q9:dateType><q10:orderByType id=\"id8\" xsi:type=\"q10:orderByType\" xmlns:q10=\"getOrders\"><element_name xsi:type=\"xsd:string\">{7}</element_name><sort_direction xsi:type=\"xsd:string\">{8}</sort_direction></q10:orderByType></s:Body></s:Envelope>",
                                request.authenticate.system_key, request.authenticate.system_login, request.@params.results_page, request.@params.results_limit, statusId, request.@params.range.date.date_begin, request.@params.range.date.date_end,request.@params.order_by[0].element_name, request.@params.order_by[0].sort_direction);
                            // The logged copy replaces the key with ***, while the copy actually
                            // posted keeps it. The empty check matters because string.Replace
                            // throws when the text to replace is empty.
                            xmlData += (string.IsNullOrEmpty(request.authenticate.system_key) ? raw : raw.Replace(request.authenticate.system_key, "***")) + "\r\n\r\n";
                            // In SOAP mode there is no API key, so CreateRequest adds no JSON
                            // headers, and the XML content type and SOAPAction are set here
                            // instead.
                            HttpWebRequest httpWebRequest = CreateRequest(client.Endpoint.Address.Uri.AbsoluteUri);
                            httpWebRequest.ContentType = "text/xml; charset=utf-8";
                            httpWebRequest.Headers.Add("SOAPAction", "#getOrders");
                            httpWebRequest.Headers.Add("TestMode", "true");
                            xmlData += DoPOST(httpWebRequest, raw);
                        }
                        catch { }
#endregion
                    }
                    // Rethrows with the URI, date range, status, page, limit and any raw dump.
                    // Only the messages of the original exception and its inner exception are
                    // kept, not the exception objects.
                    throw new Exception($"Wystąpił błąd podczas pobierania listy zamówień: {ex.Message}\r\n{ex.InnerException?.Message ?? "InnerException is null"}.\r\nURI:\r\n{client.Endpoint.Address.Uri}\r\nOkres:\r\n{request.@params.range.date.date_begin} - {request.@params.range.date.date_end}\r\n(statusId: {statusId}, strona: {page}, limit: {RESULT_LIMIT})\r\nRAW:\r\n{xmlData}");
                }
            }
            // Reached when the REST response has no Results or the SOAP response has null orders.
            // Paging then stops, because hasMorePages was either left false or set only from the
            // page count.
            return new List<Order>();
        }

        /// <summary>
        /// Collects the SectionBeforeBooking of every mapping marked BookTransactionInSection and
        /// fetches all pages for each status in turn. If two mappings share a before-status, that
        /// status is fetched twice and its orders appear twice in the result.
        /// </summary>
        public override List<Order> GetOrders()
        {
            List<Order> result = new List<Order>();
            string[] orderStatuses = BookingRules.BookingSectionMappings.Where(s => s.BookTransactionInSection).Select(s => s.SectionBeforeBooking).ToArray();
            // With no status selected, the method shows a message and returns an empty list
            // without calling the API.
            if (orderStatuses.Length == 0)
            {
                Logger.MsgBox("Wybierz przynajmniej jeden ze statusów zamówień do księgowania.");
                return result;
            }
            // Ensures the shared status list is filled before UpdateReceivedPaymentData looks up
            // sections in it.
            GetOrderStates();
            foreach (string status in orderStatuses)
            {
                int page = 0;
                bool hasMorePages = false;
                do
                {
                    Logger.LogMsg($"Pobieranie zamówień... {status}/{page}x{RESULT_LIMIT}/{result.Count}", false);
                    // page++ passes the current page and then advances, so pages are requested as
                    // 0, 1, 2, and so on, until the callee reports no more pages.
                    List<Order> ordersFromPage = GetOrders(status, page++, out hasMorePages);
                    result.AddRange(ordersFromPage);
                } while (hasMorePages);
            }
            return result;
        }

        /// <summary>
        /// documentType1 is a comma-separated, case-insensitive list of document types, and empty
        /// entries are dropped. A list that is empty after splitting throws. The REST branch
        /// accepts exactly one type, while the SOAP branch accepts several. The result is the
        /// documentId of the most recently issued matching document, or an empty string when none
        /// matches.
        /// </summary>
        public string GetOrderInvoice(int orderSerialNumber, string documentType1)
        {
            string[] selectedDocTypes = documentType1.ToLower().Split(new string[] { "," }, System.StringSplitOptions.RemoveEmptyEntries);
            if (selectedDocTypes.Length == 0)
            {
                throw new Exception("Nie określono typu dokumentu wystawionego do zamówienia, a włączono identyfikację po numerze dokumentu (faktury).");
            }
            if (UseRESTAPI)
            {
                if (string.IsNullOrEmpty(documentType1))
                {
                    throw new Exception("Nie podano typu dokumentu wystawionego do zamówienia, a włączono identyfikację po numerze dokumentu (faktury).");
                }
                if (selectedDocTypes.Length > 1)
                {
                    throw new Exception("Podano więcej niż 1 typ dokumentu wystawionego do zamówienia.");
                }
                JObject obj = null;
                // The server filters by the trimmed type as given, and the filter below checks the
                // type again case-insensitively.
                obj= JObject.Parse(DoGET($"{_APIUrl.TrimEnd('/')}/api/admin/v8/orders/documents?orderSerialNumber={orderSerialNumber}&documentType={documentType1.Trim()}"));
                if (obj["documents"] != null)
                {
                    // When several documents match, the newest documentIssuedDate wins. A missing
                    // documentType counts as an empty string and so never matches.
                    return obj["documents"].Value<JArray>().Where(w => selectedDocTypes.Contains((w["documentType"].Value<string>() ?? "").ToLower()))
                                                 .OrderByDescending(o => o["documentIssuedDate"].Value<System.DateTime>())
                                                 .Select(s => s["documentId"].Value<string>()).FirstOrDefault() ?? "";
                }
                else
                {
                    return "";
                }
            }
            else
            {
                try
                {
                    // This client uses a different gateway path and authentication field names
                    // (userLogin, authenticateKey) from the other SOAP services, but the same
                    // generated key.
                    dorvaRel.IdoSellShopApi.ApiOrdersService.ApiOrdersPortTypeClient client = new dorvaRel.IdoSellShopApi.ApiOrdersService.ApiOrdersPortTypeClient(
                        new BasicHttpBinding(TrimAPIUrl().ToLower().StartsWith("https") ? BasicHttpSecurityMode.Transport : BasicHttpSecurityMode.None)
                        {
                            MaxReceivedMessageSize = _MAX__RECEIVED_MESSAGE_SIZE_AND_BUFFER
                        },
                        new EndpointAddress(TrimAPIUrl() + "/api/?gate=orders/getDocuments/103/soap"));
                    dorvaRel.IdoSellShopApi.ApiOrdersService.getDocumentsRequestType request = new dorvaRel.IdoSellShopApi.ApiOrdersService.getDocumentsRequestType();
                    request.authenticate = new dorvaRel.IdoSellShopApi.ApiOrdersService.authenticateType();
                    request.authenticate.userLogin = _login;
                    request.authenticate.authenticateKey = GenerateKey(HashPassword(_password));
                    request.@params = new dorvaRel.IdoSellShopApi.ApiOrdersService.paramsType();
                    request.@params.orderSerialNumberSpecified = true;
                    request.@params.orderSerialNumber = orderSerialNumber;

                    dorvaRel.IdoSellShopApi.ApiOrdersService.getDocumentsResponseType response;
                    response = client.getDocuments(request);
                    if (response.errors == null || response.errors.faultCode == 0)
                    {
                        // Documents whose type flag is not Specified are ignored. The enum value's
                        // name is lowercased before it is compared with the selected types.
                        return response.documents.Where(w => w.documentType1Specified && selectedDocTypes.Contains(w.documentType1.ToString().ToLower()))
                                                     .OrderByDescending(o => o.documentIssuedDate)
                                                     .Select(s => s.documentId).FirstOrDefault() ?? "";
                    }
                    else
                    {
                        throw new Exception("IdoSell: " + response.errors.faultString);
                    }
                }
                catch (Exception ex)
                {
                    // Wraps every failure, including the API fault thrown just above, in a message
                    // that names the order number. The original exception type is not kept.
                    throw new Exception($"IdoSell: Wystąpił błąd podczas pobierania informacji o fakturach (zamówienie #{orderSerialNumber}):\r\n{ex.Message}");
                }
            }
        }

        /// <summary>
        /// Looks for a waiting prepaid (status "n") on the order whose payform is transfer, cash on
        /// delivery or merchant credit, or the cash-on-delivery-only payform when the order is pay
        /// on delivery. Its amount must equal the transaction amount exactly. The number of the
        /// first such prepaid is returned, or an empty string if there is none. For example, a
        /// waiting transfer prepaid of 120.00 matches a transaction of 120.00 but not one of
        /// 119.99.
        /// </summary>
        private string GetAwaitingPrePaidForOrder(IOrder order, ITransaction.ITransaction transaction)
        {
            string result = "";

            if (UseRESTAPI)
            {
                JObject obj = null;
                obj = JObject.Parse(DoGET($"{_APIUrl.TrimEnd('/')}/api/admin/v8/orders/orders?ordersSerialNumbers=" + order.Id));
                // The lookup must return exactly one order. Zero or several results leave the
                // result empty, and a new payment is then added.
                if (obj["Results"] != null && obj["Results"].Value<JArray>().Count == 1)
                {
                    JObject orderInfo = obj["Results"][0].Value<JObject>();
                    if (orderInfo["orderDetails"]["prepaids"] != null)
                    {
                        foreach (var prepaid in orderInfo["orderDetails"]["prepaids"].Value<JArray>())
                        {
                            string payformName = prepaid["payformName"].Value<string>().ToLower();
                            if (prepaid["paymentStatus"].Value<string>() == "n" && //oczekuje - nie przeksiegowana
                                (payformName == "przelew" || payformName == "pobranie" || payformName == "kredyt kupiecki" ||
                                    (order.PayOnDelivery.Value && payformName == "inpost pay")))//pobranie i inpostpay powinny sie pojawic dopiero po dostarczeniu
                            {
                                if (prepaid["paymentValue"].Value<decimal>() == transaction.TransactionAmount)
                                {
                                    result = prepaid["paymentNumber"].Value<string>();
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                dorvaRel.IAIShopApi.OrdersService.getOrdersPortTypeClient client = new dorvaRel.IAIShopApi.OrdersService.getOrdersPortTypeClient(new BasicHttpBinding(TrimAPIUrl().ToLower().StartsWith("https") ? BasicHttpSecurityMode.Transport : BasicHttpSecurityMode.None)
                {
                    MaxReceivedMessageSize = _MAX__RECEIVED_MESSAGE_SIZE_AND_BUFFER
                },
                        new EndpointAddress(TrimAPIUrl() + "/edi/api-getorders.php"));
                dorvaRel.IAIShopApi.OrdersService.requestType request = new dorvaRel.IAIShopApi.OrdersService.requestType();
                request.authenticate = new dorvaRel.IAIShopApi.OrdersService.authenticateType();
                request.authenticate.system_login = _login;
                request.authenticate.system_key = GenerateKey(HashPassword(_password));
                request.@params = new dorvaRel.IAIShopApi.OrdersService.paramsType();
                // The order Id must be numeric, because it is parsed into the SOAP serial-number
                // filter.
                request.@params.orders_sn = new int[] { int.Parse(order.Id) };
                dorvaRel.IAIShopApi.OrdersService.responseType response = client.getOrders(request);
                if (response.orders != null && response.orders.Length == 1 && response.orders[0].order_details.prepaids != null)
                {
                    foreach (var prepaid in response.orders[0].order_details.prepaids)
                    {
                        string payformName = prepaid.payform_name.ToLower();
                        if (prepaid.status == "n" && //oczekuje - nie przeksiegowana
                                (payformName == "przelew" || payformName == "pobranie" || payformName == "kredyt kupiecki" ||
                                    (order.PayOnDelivery.Value && payformName == "inpost pay")))//pobranie i inpostpay powinny sie pojawic dopiero po dostarczeniu
                        {
                            // The SOAP prepaid value is converted to decimal before the exact
                            // comparison with the transaction amount.
                            if (Convert.ToDecimal(prepaid.value) == transaction.TransactionAmount)
                            {
                                result = prepaid.prepaid_number;
                                break;
                            }
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// When AutoAcceptPayment is on, the method first tries to reuse a matching waiting
        /// prepaid. If none is found, or auto-accept is off, it adds a new payment of the given
        /// amount, using the "pobranie" payform for pay-on-delivery orders and "przelew" otherwise.
        /// It then confirms the payment when auto-accept is on. The returned flag is the outcome of
        /// the last step performed.
        /// </summary>
        private bool AddPaymentInfo(IOrder order, ITransaction.ITransaction transaction, decimal amount)
        {
            bool success = false;
            string paymentId = "";
            bool isPaymentAccepted = false;

            if (BookingRules.AutoAcceptPayment)
            {
                paymentId = GetAwaitingPrePaidForOrder(order, transaction);
                if (!string.IsNullOrEmpty(paymentId))
                {
                    isPaymentAccepted = true;
                }
            }

            // The SOAP payments client is created in both modes, but only the SOAP branches below
            // call it.
            dorvaRel.IAIShopApi.PaymentsService.ApiPaymentsPortTypeClient client = new dorvaRel.IAIShopApi.PaymentsService.ApiPaymentsPortTypeClient(new BasicHttpBinding(TrimAPIUrl().ToLower().StartsWith("https") ? BasicHttpSecurityMode.Transport : BasicHttpSecurityMode.None)
            {
                MaxReceivedMessageSize = _MAX__RECEIVED_MESSAGE_SIZE_AND_BUFFER
            },
                new EndpointAddress(TrimAPIUrl() + "/edi/api-payments.php"));

            if (!isPaymentAccepted)
            {
                //pobieramy metode płatności: przelew pobranie
                int formId = 0;
                if (UseRESTAPI)
                {
                    JObject obj = null;
                    obj = JObject.Parse(DoGET($"{_APIUrl.TrimEnd('/')}/api/admin/v8/payments/forms?activeOnly=yes"));
                    // formId stays 0 when no active payform has the wanted name.
                    if (obj["result"] != null && obj["result"]["payment_forms"].Value<JArray>().Count > 0)
                    {
                        formId = obj["result"]["payment_forms"]
                                        .Value<JArray>()
                                        .Where(w => w["name"].Value<string>().ToLower().Equals(order.PayOnDelivery.GetValueOrDefault() ? "pobranie" : "przelew"))
                                        .Select(s=>s["id"].Value<int>())
                                        .FirstOrDefault();
                    }
                }
                else
                {
                    dorvaRel.IAIShopApi.PaymentsService.getPaymentFormsRequestType formRequest = new dorvaRel.IAIShopApi.PaymentsService.getPaymentFormsRequestType();
                    formRequest.authenticate = new dorvaRel.IAIShopApi.PaymentsService.authenticateType();
                    formRequest.authenticate.system_login = _login;
                    formRequest.authenticate.system_key = GenerateKey(HashPassword(_password));
                    // Uses the same name rule as the REST branch. GetValueOrDefault treats an
                    // unknown PayOnDelivery as false, which selects "przelew".
                    formId = client.getPaymentForms(formRequest).result.payment_forms
                                    .Where(w => w.name.ToLower().Equals(order.PayOnDelivery.GetValueOrDefault() ? "pobranie" : "przelew"))
                                    .Select(s => s.id)
                                    .FirstOrDefault();
                }

                if (UseRESTAPI)
                {
                    JObject obj = null;
                    string postData = "";
                    obj = JObject.Parse(@"{
  ""params"": {
    ""sourceId"": 0,
    ""sourceType"": ""order"",
    ""value"": 0.0,
    ""account"": """",
    ""type"": ""payment"",
    ""paymentFormId"": 0
  }
}");
                    // The payment is attached to the order by its numeric serial number, with the
                    // amount passed in by the caller rather than the transaction amount.
                    obj["params"]["sourceId"] = int.Parse(order.Id);
                    obj["params"]["sourceType"] = "order";
                    obj["params"]["value"] = amount;
                    obj["params"]["account"] = Account.AccountNumber; //different accounts can be used to distinguish eCommerce from other payments
                    obj["params"]["type"] = "payment";
                    obj["params"]["paymentFormId"] = formId;
                    postData = obj.ToString(Formatting.None);
                    obj = JObject.Parse(DoPOST($"{_APIUrl.TrimEnd('/')}/api/admin/v8/payments/payments", postData));
                    // A REST add counts as successful only with no errors and a returned
                    // paymentId. That id is then the payment that gets confirmed.
                    success = (obj["errors"] == null && obj["result"] != null && obj["result"]["paymentId"] != null);
                    if (success)
                    {
                        paymentId = obj["result"]["paymentId"].Value<string>();
                    }
                }
                else
                {
                    dorvaRel.IAIShopApi.PaymentsService.addPaymentRequestType request = new dorvaRel.IAIShopApi.PaymentsService.addPaymentRequestType();
                    request.authenticate = new dorvaRel.IAIShopApi.PaymentsService.authenticateType();
                    request.authenticate.system_login = _login;
                    request.authenticate.system_key = GenerateKey(HashPassword(_password));
                    request.@params = new dorvaRel.IAIShopApi.PaymentsService.addPaymentParamsType();
                    request.@params.account = Account.AccountNumber; //different accounts can be used to distinguish eCommerce from other payments
                    request.@params.order_numberSpecified = true;
                    request.@params.order_number = int.Parse(order.Id);
                    request.@params.payment_form_idSpecified = true;
                    request.@params.payment_form_id = formId;
                    request.@params.source_idSpecified = false;
                    request.@params.source_typeSpecified = false;
                    request.@params.typeSpecified = true;
                    request.@params.type = dorvaRel.IAIShopApi.PaymentsService.paymentType.payment;
                    request.@params.valueSpecified = true;
                    // The SOAP service takes the amount as a float, so the decimal amount is
                    // converted here.
                    request.@params.value = Convert.ToSingle(amount);

                    dorvaRel.IAIShopApi.PaymentsService.addPaymentResponseType response = client.addPayment(request);
                    success = (response.errors == null || response.errors.faultCode == 0);
                    if (success)
                    {
                        paymentId = response.result.payment_id;
                    }
                }
            }
            // Confirmation runs only for a found awaiting prepaid or a successfully added payment,
            // and the success of the add is then overwritten by the result of the confirmation.
            if (BookingRules.AutoAcceptPayment && (isPaymentAccepted || success))
            {
                if (UseRESTAPI)
                {
                    string postData = "";
                    JObject obj = JObject.Parse(@"{
  ""params"": {
    ""sourceType"": ""order"",
    ""paymentNumber"": """"
  }
}");
                    obj["params"]["sourceType"] = "order";
                    obj["params"]["paymentNumber"] = paymentId;
                    // The accounting date is the transaction's booking date at midnight, written
                    // in the same text format as the order search dates.
                    obj["params"]["accountingDate"] = transaction.TransactionBookingDate.Date.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
                    postData = obj.ToString(Formatting.None);
                    JToken result = JToken.Parse(DoPUT($"{_APIUrl.TrimEnd('/')}/api/admin/v8/payments/confirm", postData));
                    // A JSON array response is treated as a successful confirmation and returns at
                    // once.
                    if (result.Type == JTokenType.Array)
                    {
                        return true;
                    }
                    // An errors object whose faultCode is 0 also counts as success.
                    success = (result["errors"] == null || result["errors"]["faultCode"].Value<int>() == 0);
                }
                else
                {
                    dorvaRel.IAIShopApi.PaymentsService.confirmPaymentRequestType request2 = new dorvaRel.IAIShopApi.PaymentsService.confirmPaymentRequestType();
                    request2.authenticate = new dorvaRel.IAIShopApi.PaymentsService.authenticateType();
                    request2.authenticate.system_login = _login;
                    request2.authenticate.system_key = GenerateKey(HashPassword(_password));
                    request2.@params = new dorvaRel.IAIShopApi.PaymentsService.confirmPaymentParamsType();
                    request2.@params.payment_number = paymentId;
                    dorvaRel.IAIShopApi.PaymentsService.confirmPaymentResponseType response2 = client.confirmPayment(request2);
                    success = (response2.errors == null || response2.errors.faultCode == 0);
                }
            }

            return success;
        }

        /// <summary>
        /// Sends a single-order status update and reports success when there are no errors or when
        /// the first order result's faultCode is 0.
        /// </summary>
        private bool SetOrderStatus(IOrder order, string newStatusId)
        {
            if (UseRESTAPI)
            {
                JObject obj = null;
                string postData = "";
                obj = JObject.Parse(@"{
  ""params"": {
    ""orders"": [
      {
        ""orderSerialNumber"": 0,
        ""orderStatus"": """"
      }
    ]
  }
        }");
                obj["params"]["orders"][0]["orderSerialNumber"] = int.Parse(order.Id);
                obj["params"]["orders"][0]["orderStatus"] = newStatusId;
                postData = obj.ToString(Formatting.None);
                obj= JObject.Parse(DoPUT($"{_APIUrl.TrimEnd('/')}/api/admin/v8/orders/orders", postData));
                return (obj["errors"] == null || obj["results"]["ordersResults"][0]["faultCode"].Value<int>() == 0);
            }
            else
            {
                dorvaRel.IAIShopApi.SetOrdersService.setOrdersPortTypeClient client = new dorvaRel.IAIShopApi.SetOrdersService.setOrdersPortTypeClient(new BasicHttpBinding(TrimAPIUrl().ToLower().StartsWith("https") ? BasicHttpSecurityMode.Transport : BasicHttpSecurityMode.None)
                {
                    MaxReceivedMessageSize = _MAX__RECEIVED_MESSAGE_SIZE_AND_BUFFER
                },
                        new EndpointAddress(TrimAPIUrl() + "/edi/api-setorders.php"));
                dorvaRel.IAIShopApi.SetOrdersService.requestType request = new dorvaRel.IAIShopApi.SetOrdersService.requestType();
                request.authenticate = new dorvaRel.IAIShopApi.SetOrdersService.authenticateType();
                request.authenticate.system_login = _login;
                request.authenticate.system_key = GenerateKey(HashPassword(_password));
                request.@params = new dorvaRel.IAIShopApi.SetOrdersService.paramsType();
                request.@params.orders = new dorvaRel.IAIShopApi.SetOrdersService.orderType[1];
                request.@params.orders[0] = new dorvaRel.IAIShopApi.SetOrdersService.orderType();
                request.@params.orders[0].order_snSpecified = true;
                request.@params.orders[0].order_sn = int.Parse(order.Id);
                request.@params.orders[0].order_status = newStatusId;
                dorvaRel.IAIShopApi.SetOrdersService.responseType response = client.setOrders(request);
                return (response.errors == null || response.errors.faultCode == 0);
            }
        }

        /// <summary>
        /// Exactly one mapping must have the order's current status as its before-section; Single
        /// throws when there are none or several. Both mapped sections must exist in the shared
        /// status list, or the method throws; an empty list means GetOrderStates has not run. The
        /// status changes only after a successful payment and only when the target section differs.
        /// The return value reflects AddPaymentInfo alone, not the status update.
        /// </summary>
        public override bool UpdateReceivedPaymentData(IOrder order, ITransaction.ITransaction transaction, decimal amount)
        {
            SectionMapping map = BookingRules.BookingSectionMappings
                                             .Where(s => s.SectionBeforeBooking == order.OrderStatus)
                                             .Single();
            Section sectionBeforeBooking = _orderStatuses.Where(os => os.Id == map.SectionBeforeBooking).FirstOrDefault();
            Section sectionAfterBooking = _orderStatuses.Where(os => os.Id == map.SectionAfterBooking).FirstOrDefault();
            if (sectionBeforeBooking == null || sectionAfterBooking == null)
            {
                throw new Exception($"Brak informacji o zmapowanych sekcjach w {BookingSystem}.");
            }

            bool success = AddPaymentInfo(order, transaction, amount);
            if (success && sectionAfterBooking.Id != sectionBeforeBooking.Id)
            {
                SetOrderStatus(order, sectionAfterBooking.Id);
            }
            return success;
        }

        public override void UpdateDeliveryCostOverPayment(IOrder order, ITransaction.ITransaction transaction)
        {
            //nie jest zubzgo, ponieważ platnosci ecommerce zawsze walidowane są na zgodność kwotową (w GetAwaitingPrePaidForOrder)
        }


        public override void AddHistoryLogEntry(IOrder order, ITransaction.ITransaction transaction)
        {
            //nie ma potrzeby
        }
#endregion
    }
}
