/*
 * Reads unpaid orders in the configured statuses from a REST orders API, turns each into an Order,
 * and after a transaction is matched to an order posts a payment, may change the order's status,
 * and may add a note. Order statuses, payment methods and sales platforms are fetched once into
 * the fields _orderStatuses, _paymentMethods and _platforms. GetOrders fills all three before its
 * loop, and the payment and status methods later read those fields, so GetOrders must run before
 * UpdateReceivedPaymentData. CreateRequest sets the JSON headers and the authorization header on
 * each request. ParseResponseBody turns any object reply carrying "errors" into an exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using IAutoOrderBooking;
using IAutoOrderBooking.Interface;
using ITransaction;

namespace dorvaRel
{
    public class ApiloOrdersAutoOrderBooking : AutoOrderBookingWeb
    {
        /// <summary>
        /// Page size sent as the limit and used to compute offsets; a page with fewer orders than
        /// this ends paging for a status.
        /// </summary>
        const int RESULT_LIMIT = 2000;

        public override String BookingSystem {
            get {
                return "Apilo Orders";
            }
        }

		/// <summary>
		/// Stores the client credentials with SetAuth, then posts an authorization-code grant to
		/// the token endpoint, which CreateRequest signs with Basic auth; returns an empty string
		/// when the reply has no "accessToken".
		/// </summary>
		public String GenerateAccessToken(String clientID, String clientSecret, String authCode)
		{
            var token = "";

            SetAuth(clientID, clientSecret);

            var O = new JObject();
            O["grantType"] = "authorization_code";
            O["token"] = authCode;
            O["developerId"] = "YOUR_DEVELOPER_ID";
            var s = DoPOST(_APIUrl.TrimEnd('/') + "/rest/auth/token/", (O.ToString(Formatting.None)));

            // Plain substring check before parsing, so a reply without the key yields "" instead
            // of a parse or null error.
            if (s.Contains("accessToken"))
            {
                O = JObject.Parse(s);
                token = O["accessToken"].Value<String>();
            }

            return token;
		}

        protected override HttpWebRequest CreateRequest(String url)
        {
            var r = base.CreateRequest(url);

            r.Accept = "application/json";

            r.ContentType = "application/json";

            // Matched by URL substring: only token calls use Basic auth from the client
            // credentials, every other call uses the Bearer token.
            if (url.Contains("/rest/auth/token"))
            {
                AddBasicAuthorization(r);
            } else
            {
                AddBearerAuthorization(r);
            }

            return r;
		}

        protected override void DoRequestLatency()
        {
            // Enforces at least 250 ms between requests: a configured latency of 100 gives 250,
            // and 400 stays 400.
            System.Threading.Thread.Sleep(_APILatency > 250 ? _APILatency : 250);
        }

        protected override String ParseResponseBody(String responseBody)
        {
            // A body that is not valid JSON makes JToken.Parse throw; arrays pass because only
            // objects are checked, and accepted bodies are returned unchanged.
            var responseObject = JToken.Parse(responseBody);

            if (responseObject.Type == JTokenType.Object && responseObject["errors"] != null)
            {
                throw new FormatException("Serwer API zwrócił komunikat błędu.\r\nDane:\r\n" + responseBody);
            }

            return responseBody;
        }

        public override Boolean TestConnectivity()
        {
            // Success is judged only by whether the reply text contains "content".
            if (DoGET(_APIUrl.TrimEnd('/') + "/rest/api/").Contains("content")) return true;

            return false;
        }

        String JGetOrderStatues()
        {
            return DoGET(_APIUrl.TrimEnd('/') + "/rest/api/orders/status/map/");
        }

        public override List<Section> GetOrderStates()
        {
			// Loaded only while the list is empty, so later calls reuse it; an empty reply leaves
			// it empty and is requested again next time.
			if (_orderStatuses.Count == 0)
			{
				var responseBody = JGetOrderStatues();

				try
				{
                    var Os = JArray.Parse(responseBody);

                    // Each map entry's id and name become a Section with IsPaid false; an element
                    // that is not an object fails the cast and is reported with the raw body.
                    _orderStatuses = Os.Children().Cast<JObject>().Select(status => new Section
                    {
                        Id = status.Property("id").Value.ToString(),
                        Caption = status.Property("name").Value.ToString(),
                        IsPaid = false
                    }).ToList();
                }
                catch (System.Exception ex)
                {
                    throw new System.Exception("Błąd pobierania informacji o statusach:\r\n" + ex.Message + "\r\n" + responseBody);
                }
			}

            return _orderStatuses;
		}

        String JGetPaymentMethods()
        {
            return DoGET(this._APIUrl.TrimEnd('/') + "/rest/api/orders/payment/map/");
        }

        Dictionary<String, int> _paymentMethods = new Dictionary<String, int>();

        Dictionary<String, int> GetPaymentMethods()
        {
            if (_paymentMethods.Count == 0)
            {
                var responseBody = JGetPaymentMethods();

                try
                {
                    var Os = JArray.Parse(responseBody);

                    foreach (JObject O in Os)
                    {
                        // Names are lowercased to serve as keys, so two methods whose names differ
                        // only by case make Add throw, reported as a loading error.
                        _paymentMethods.Add(O["name"].Value<String>().ToLower(), O["id"].Value<int>());
                    }
                }
                catch (System.Exception ex)
                {
                    throw new System.Exception("Błąd pobierania informacji o metodach płatności:\r\n" + ex.Message + "\r\n" + responseBody);
                }
            }

            // Checked on every call, even from cache, so a wrong PaymentMethodName stops GetOrders
            // before any order is read; JAddPaymentInfo later looks up the same trimmed,
            // lowercased key.
            if (!_paymentMethods.ContainsKey(this.BookingRules.PaymentMethodName.Trim().ToLower()))
            {
                throw new System.Exception("Brak metody płatności o nazwie '" + this.BookingRules.PaymentMethodName + "'");
            }

            return _paymentMethods;
        }

		String JGetPlatorms()
		{
			return DoGET(this._APIUrl.TrimEnd('/') + "/rest/api/orders/platform/map/");
		}

		Dictionary<int, String> _platforms = new Dictionary<int, String>();

        Dictionary<int, String> GetPlatforms()
		{
			if (_platforms.Count == 0)
			{
				var responseBody = JGetPlatorms();

				try
				{
					var Os = JArray.Parse(responseBody);

					foreach (JObject O in Os)
					{ 
						// Keyed by platform id as an int, matching how GetOrders looks up
						// platformAccountId; a repeated id makes Add throw.
						_platforms.Add(O["id"].Value<int>(), O["name"].Value<String>());
					}
                }
				catch (System.Exception ex)
				{
                    throw new System.Exception("Błąd pobierania informacji o platformach sprzedaży:\r\n" + ex.Message + "\r\n" + responseBody);
                }
			}

            return _platforms;
		}

        String JGetOrderDocuments(String id)
        {
            return DoGET(_APIUrl.TrimEnd('/') + "/rest/api/orders/" + id + "/documents/");
        }

        String JGetOrderShipmentsList(String id)
        {
            return DoGET(_APIUrl.TrimEnd('/') + "/rest/api/orders/" + id + "/shipment/");
        }

        String JGetOrder(String id)
        {
            return DoGET(_APIUrl.TrimEnd('/') + "/rest/api/orders/" + id + "/");
        }

		/// <summary>
		/// Asks for orders created after midnight of today minus BookingPeriodInDays, with a fixed
		/// +02:00 offset written URL-encoded, in one status, with paymentStatus=0; for example page
		/// 2 gives offset 4000.
		/// </summary>
		String JGetOrders(String statusId, int offset)
		{
			return DoGET(String.Format("{0}/rest/api/orders/?createdAfter={1}T00%3A00%3A00%2B0200&orderStatus={2}&paymentStatus=0&limit={3}&offset={4}",
                _APIUrl.TrimEnd('/'), (System.DateTime.Today.AddDays(-1 * BookingRules.BookingPeriodInDays)).ToString("yyyy-MM-dd"), statusId, RESULT_LIMIT, offset));
		}

        public override List<Order> GetOrders()
        {
            var O = new List<Order>();

            // Only mappings flagged for booking count, and their before-booking status ids are
            // what gets queried.
            var statusIds = BookingRules.BookingSectionMappings.Where(s => s.BookTransactionInSection == true).Select(s => s.SectionBeforeBooking).ToArray();

            if (statusIds.Length == 0)
            {
                Logger.MsgBox("Wybierz przynajmniej jeden ze statusów zamówień do księgowania.");

                return O;
            }

			// Called for their side effect of filling the cached fields; GetPaymentMethods also
			// validates the configured payment method.
			GetOrderStates();
            GetPaymentMethods();
            GetPlatforms();

			foreach (String statusId in statusIds)
            {
                // Starts at zero for each status; the post-increment in the call gives offsets 0,
                // 2000, 4000 and so on.
                int page = 0;
                int requestCounter = 0;
                int totalOrdersCounter = 0;
                int paidOrdersCounter = 0;

                Boolean ordersFound;

                do
                {
                    ordersFound = false;

                    requestCounter++;

                    var responseBody = JGetOrders(statusId, (page++) * RESULT_LIMIT);

                    var responseJSON = JObject.Parse(responseBody);

                    try
                    {
                        var Os = responseJSON["orders"].Value<JArray>();
						var n = Os.Count;

                        totalOrdersCounter += n;

                        // A full page means more may follow: 2000 results fetch another page, 1999
                        // stop; an exact multiple costs one extra, empty request.
                        if (n >= RESULT_LIMIT)
                        {
                            ordersFound = true;
                        }

						foreach (JObject R in Os)
						{
							try
							{
							    var id = R["id"].Value<String>();

                                // The list entry supplies only the id; every field below comes
                                // from this separately fetched full order.
                                var responseOrderBody = JGetOrder(id);

                                var O_ = JObject.Parse(responseOrderBody);

                                try
                                {
                                    // Re-checks payment on the full record and skips orders
                                    // already paid, even though the list was filtered by
                                    // paymentStatus=0.
                                    if (O_["paymentStatus"].Value<int>() != 0)
                                    {
                                        paidOrdersCounter++;

                                        continue;
                                    }

                                    var orderStatusId = O_["status"].Value<int>().ToString();

                                    // The status must be among the cached statuses, since the
                                    // PayOnDelivery check below uses Single on the same match.
                                    if (_orderStatuses.Where(s => s.Id == orderStatusId).Count() == 0)
                                    {
                                        throw new System.Exception("Brak statusu zamówienia o id: " + orderStatusId);
                                    }

                                    var invoiceNumber = "";

                                    if (BookingRules.BookByOrderInvoiceNumber)
                                    {
									    var responseOrderDocumentsBody = "";
                                        
                                        try
                                        {
                                            responseOrderDocumentsBody = JGetOrderDocuments(id);

										    var Ds = JObject.Parse(responseOrderDocumentsBody)["documents"].Value<JArray>();

                                            // Uses the last document in the list; the field name
                                            // is configurable and defaults to "number", and an
                                            // empty list or null value gives "".
                                            invoiceNumber = Ds.Count > 0 ? Ds[Ds.Count - 1][String.IsNullOrEmpty(BookingRules.OrderInvoiceNumberFieldName) ? "number" : BookingRules.OrderInvoiceNumberFieldName].Value<String>() ?? "" : "";
                                        }
                                        catch (System.Exception ex)
                                        {
                                            throw new System.Exception("Błąd przetwarzania informacji o szczegółach zamówienia " + id + " (JGetOrderDocuments): " + ex.Message + "\r\nDane:\r\n" + responseOrderDocumentsBody);
                                        }
                                    }

                                    var deliveryNumber = "";

                                    if (BookingRules.BookByDeliveryNumber)
                                    {
                                        var responseOrderShipmentsBody = "";

                                        try
                                        {
                                            responseOrderShipmentsBody = JGetOrderShipmentsList(id);

                                            var Ss = JObject.Parse(responseOrderShipmentsBody)["list"].Value<JArray>();

                                            // Uses idExternal of the last shipment; no shipments
                                            // gives "".
                                            deliveryNumber = Ss.Count > 0 ? Ss[Ss.Count - 1]["idExternal"].Value<String>() : "";
                                        }
                                        catch (System.Exception ex)
										{
											throw new System.Exception("Błąd przetwarzania informacji o szczegółach zamówienia " + id + " (JGetOrderShipmentsList): " + ex.Message + "\r\nDane:\r\n" + responseOrderShipmentsBody);
										}
									}

                                    // OrderNumber is the order id and the alternative is
                                    // idExternal; Customer and CustomerLastname both start as the
                                    // customer address name before FixCustomerLastname; OrderValue
                                    // falls back to 0.1 when the total is missing or null;
                                    // PayOnDelivery is set when the configured text occurs,
                                    // ignoring case, in the status caption; an unknown platform
                                    // shows "???".
                                    var outputOrder = new Order
                                    {
                                        Id = id,
                                        CreateDate = O_["createdAt"].Value<System.DateTime>().Date,
                                        OrderNumber = O_["id"].Value<String>() ?? "",
                                        OrderNumberAlternative = O_["idExternal"] != null ? O_["idExternal"].Value<String>() ?? "" : "",
                                        OrderInvoiceNumber = invoiceNumber,
                                        OrderStatus = O_["status"].Value<int>().ToString(),
                                        OrderComment = "",
                                        PayOnDelivery = !string.IsNullOrEmpty(BookingRules.PayOnDeliveryOrderStatus) && _orderStatuses.Where(s => s.Id == orderStatusId).Single().Caption.ToLower().Contains(BookingRules.PayOnDeliveryOrderStatus.ToLower()) ? true : false,
										DeliveryNumber = deliveryNumber,
                                        OrderItem = "Zamówienie z platformy: " + (_platforms.ContainsKey(O_["platformAccountId"].Value<int>()) ? _platforms[O_["platformAccountId"].Value<int>()] : "???"),
                                        OrderValue = O_["originalAmountTotalWithTax"] != null ? O_["originalAmountTotalWithTax"].Value<decimal?>() ?? 0.1M : 0.1M,
                                        OrderCustomField = "",
                                        Customer = O_["addressCustomer"] != null && O_["addressCustomer"].Type != JTokenType.Null ? O_["addressCustomer"]["name"].Value<String>() ?? "" : "", 
                                        CustomerCompany = O_["addressInvoice"] != null && O_["addressInvoice"].Type != JTokenType.Null ? O_["addressInvoice"]["name"].Value<String>() ?? "" : "", 
                                        CustomerNick = O_["customerLogin"] != null ? O_["customerLogin"].Value<String>() ?? "" : "", 
                                        CustomerEmail = O_["addressCustomer"] != null && O_["addressCustomer"].Type != JTokenType.Null ? O_["addressCustomer"]["email"].Value<String>() ?? "" : "", 
                                        CustomerLastname = O_["addressCustomer"] != null && O_["addressCustomer"].Type != JTokenType.Null ? O_["addressCustomer"]["name"].Value<String>() ?? "" : "", 
                                    };

                                    FixCustomerLastname(outputOrder);

									// Keeps the first copy of an order id, since overlapping pages
									// or several queried statuses can return the same order.
									if (O.Where(w => w.Id == outputOrder.Id).Any() == false)
									{
										O.Add(outputOrder);
									}
                                }
                                catch (System.Exception ex)
                                {
                                    // Each nesting level wraps the message and adds its own data,
                                    // so one failure yields a chained message and aborts the whole
                                    // GetOrders run with no partial list.
                                    throw new System.Exception("Błąd przetwarzania informacji o szczegółach zamówienia: " + ex.Message + "\r\nDane:\r\n" + O_.ToString());
                                }
							}
							catch (System.Exception ex)
							{
                                throw new System.Exception("Błąd przetwarzania informacji o zamówieniu: " + ex.Message + "\r\nDane:\r\n" + R.ToString());
                            }
						}                        
					}
                    catch (System.Exception ex)
					{
                        throw new System.Exception("Błąd przetwarzania informacji o zamówieniach: " + ex.Message + "\r\nDane:\r\n" + responseBody);
                    }
				}
				while (ordersFound);
            }

            return O;
        }

        /// <summary>
        /// Posts a type 2 note built from the note template; success is judged by the reply
        /// containing "[]".
        /// </summary>
        Boolean JAddOrderNote(IOrder o, ITransaction.ITransaction t)
        {
            var O = new JObject();

            O["type"] = 2;
            O["comment"] = GetBookedOrderExternalNote(BookingRules.BookedOrderExternalNoteTemplate, o, t);

            var result = DoPOST(_APIUrl.TrimEnd('/') + "/rest/api/orders/" + o.Id + "/note/", O.ToString(Formatting.None));

            if (result.Contains("[]"))
            {
                return true;
            }

            return false;
        }

		/// <summary>
		/// The payment date is the transaction's booking date at midnight UTC, and the type id
		/// comes from the cached payment map, which GetPaymentMethods must already have filled or
		/// the lookup throws.
		/// </summary>
		Boolean JAddPaymentInfo(IOrder o, ITransaction.ITransaction t, decimal amount)
		{
            var O = new JObject();

            O["amount"] = amount;
            O["paymentDate"] = t.TransactionBookingDate.ToString("yyyy-MM-dd") + "T00:00:00Z";
            O["type"] = _paymentMethods[BookingRules.PaymentMethodName.Trim().ToLower()];

            // The comment is sent only when a payment comment template is set.
            if (String.IsNullOrEmpty(BookingRules.BookedOrderPaymentCommentTemplate) == false)
            {
                O["comment"] = GetBookedOrderExternalNote(BookingRules.BookedOrderPaymentCommentTemplate, o, t);
            }

            var result = DoPOST(_APIUrl.TrimEnd('/') + "/rest/api/orders/" + o.Id + "/payment/", O.ToString(Formatting.None));

            // Success is judged by the reply containing "updates".
            if (result.Contains("updates"))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Sends the order id and new status id with PUT; success is judged by "updates" in the
        /// reply.
        /// </summary>
        Boolean JSetOrderStatus(IOrder o, int newOrderStatus)
        {
            var O = new JObject();
            O["id"] = o.Id.ToString();
            O["status"] = newOrderStatus;

            var result = DoPUT(_APIUrl.TrimEnd('/') + "/rest/api/orders/" + o.Id + "/status/", O.ToString(Formatting.None));

            if (result.Contains("updates"))
            {
                return true;
            }

            return false;
        }

        public override Boolean UpdateReceivedPaymentData(IOrder order, ITransaction.ITransaction transaction, decimal amount)
		{
			Boolean ret = false;

			// Single throws unless exactly one mapping has the order's status as its
			// before-booking section.
			var mapping = BookingRules.BookingSectionMappings.Where(s => s.SectionBeforeBooking == order.OrderStatus).Single();

			var oldStatus = _orderStatuses.Where(os => os.Id == mapping.SectionBeforeBooking).FirstOrDefault();
			var newStatus = _orderStatuses.Where(os => os.Id == mapping.SectionAfterBooking).FirstOrDefault();

			// Both mapped statuses must exist in the cached list, so GetOrderStates must have run
			// before this.
			if (oldStatus == null || newStatus == null)
			{
				throw new Exception(String.Format("Brak informacji o zmapowanych sekcjach w {0}.", BookingSystem));
			}

            ret = JAddPaymentInfo(order, transaction, amount);

            // The status changes only after the payment was accepted and only when the mapping
            // moves the order to a different status; the result of that call does not affect the
            // return value.
            if (ret && oldStatus.Id != newStatus.Id)
            {
                JSetOrderStatus(order, Int32.Parse(newStatus.Id));
            }

			return ret;
		}

        public override void UpdateDeliveryCostOverPayment(IOrder order, ITransaction.ITransaction transaction)
        {
            // Nie dotyczy
        }

        public override void AddHistoryLogEntry(IOrder order, ITransaction.ITransaction transaction)
		{
            // A note is added only when a note template is set, and whether the post succeeded is
            // not checked.
            if (String.IsNullOrEmpty(BookingRules.BookedOrderExternalNoteTemplate) == false)
            {
                JAddOrderNote(order, transaction);
            }
			
        }
    }
}
