/*
 * Connects the order-booking framework to the shop's REST API. Before it reads data, it obtains a
 * bearer token with the client-credentials grant. Order statuses are fetched once and cached, and
 * unpaid orders in the statuses chosen for booking are read page by page and turned into Order
 * objects. When a payment is matched, the order's paid amount and its mapped after-booking status
 * are written back in one PUT. Request pacing and timeouts both derive from the configured
 * latency, which has a floor of one second. The status cache must be filled by GetOrderStates
 * before UpdateReceivedPaymentData is called.
 */
using IAutoOrderBooking;
using IAutoOrderBooking.Interface;
using ITransaction;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Threading;

namespace dorvaRel
{
    public class SellyAutoOrderBooking : AutoOrderBookingWeb
    {
        /// <summary>
        /// Page size: a page that returns this many rows is taken to mean that more may follow.
        /// </summary>
        private const int RESULT_LIMIT = 50;
        /// <summary>
        /// A payment name that contains this text, compared in upper case, marks the order as cash
        /// on delivery.
        /// </summary>
        private const string COD_STRING = "POBR";
        private const string TRACKING_NUMBER_FIELD = "tracking_code";

        /// <summary>
        /// Empty until CreateAccessToken succeeds; while it is empty, requests go out without an
        /// Authorization header.
        /// </summary>
        private string _accessToken = "";

        public override string BookingSystem
        {
            get { return "Selly"; }
        }

        protected override void DoRequestLatency()
        {
            // Waits at least one second between requests: a latency of 500 waits 1000 ms, and a
            // latency of 2500 waits 2500 ms.
            Thread.Sleep(_APILatency > 1000 ? _APILatency : 1000);
        }

        protected override HttpWebRequest CreateRequest(string url)
        {
            var req = base.CreateRequest(url);
            req.ContentType = "application/json";
            // The timeout is one hundred times the effective latency, so the default of 1000 ms
            // gives 100000 ms, which is 100 seconds.
            req.Timeout = 100 * (_APILatency > 1000 ? _APILatency : 1000);
            if (!string.IsNullOrEmpty(_accessToken))
            {
                req.Headers[HttpRequestHeader.Authorization] = "Bearer " + _accessToken;
            }
            return req;
        }

        protected override string ParseResponseBody(string responseBody)
        {
            // Responses are passed through unchanged, and callers parse the JSON themselves.
            return responseBody;
        }

        private void CreateAccessToken()
        {
            var requestBody = JObject.Parse(@"
{
  ""grant_type"":""client_credentials"",
  ""scope"":""READWRITE"",
  ""client_id"":"""",
  ""client_secret"":""""
}
");
            // _login and _password become the client id and secret; the returned token is stored
            // and attached by CreateRequest to every later request.
            requestBody["client_id"] = _login;
            requestBody["client_secret"] = _password;
            var responseBody = JObject.Parse(DoPOST(_APIUrl.TrimEnd('/') + "/api/auth/access_token", requestBody.ToString(Formatting.None)));
            _accessToken = responseBody["access_token"].Value<string>();
        }

        public override bool TestConnectivity()
        {
            try
            {
                CreateAccessToken();
                var responseBody = DoGET(_APIUrl.TrimEnd('/') + "/api/order_statuses");
                // Success is judged only by the field name appearing in the raw body; errors are
                // shown in a message box and the method returns false instead of throwing.
                if (responseBody.Contains("status_id"))
                {
                    return true;
                }
                else
                {
                    Logger.MsgBox("Niepoprawana odpowiedź:\r\n" + responseBody);
                }
            }
            catch (Exception e)
            {
                Logger.MsgBox("Błąd:\r\n" + e.Message);
            }
            return false;
        }

        public override List<Section> GetOrderStates()
        {
            // Statuses load only while the cache is empty, so a list fetched once is reused
            // afterwards.
            if (_orderStatuses.Count == 0)
            {
                CreateAccessToken();
                var responseBody = DoGET(_APIUrl.TrimEnd('/') + "/api/order_statuses");
                try
                {
                    var obj = JObject.Parse(responseBody);
                    // Numeric status ids are stored as strings, which is the form that mappings
                    // and orders are compared against.
                    _orderStatuses = obj["data"].Value<JArray>().Select(status => new Section()
                    {
                        Id = status["status_id"].Value<int>().ToString(),
                        Caption = status["name"].Value<string>(),
                        IsPaid = false // now this property always false
                    }).ToList();
                }
                catch (Exception e)
                {
                    // Parse failures are rethrown with the raw response body appended.
                    throw new Exception("Błąd pobierania informacji o statusach:" 
                        + Environment.NewLine + e.Message + Environment.NewLine + responseBody);
                }
            }

            return _orderStatuses;
        }

        private List<Order> GetOrders(string statusId, int page, out bool hasMorePages)
        {
            hasMorePages = false;

            var orders = new List<Order>();

            var responseResult = "";
            try
            {
                // The start date is midnight of the day BookingPeriodInDays back: with 7 days on
                // the 10th of a month, date_from is the 3rd at 00:00:00, with the space encoded as
                // %20.
                var dateFrom = DateTime.Now.AddDays(-1 * BookingRules.BookingPeriodInDays).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
                var url = string.Format("/api/orders?status_id={0}&date_from={1}%2000:00:00&limit={2}&page={3}",
                    statusId, dateFrom, RESULT_LIMIT, page);
                responseResult = DoGET(_APIUrl.TrimEnd('/') + url);
                var data = JObject.Parse(responseResult);
                var orderArray = data["data"].Value<JArray>();
                if (orderArray.Count > 0)
                {
                    // Paging is decided on the raw row count before filtering, so exactly 50 rows
                    // causes one more request, which returns an empty page and ends the loop.
                    if (orderArray.Count >= RESULT_LIMIT)
                    {
                        hasMorePages = true;
                    }
                    
                    foreach (JObject sellyOrder in orderArray)
                    {
                        // Only orders with no paid amount are candidates; orders that already have
                        // a paid amount are skipped.
                        if (sellyOrder["paid_price"].Value<decimal>() <= 0)
                        {
                            try
                            {
                                // Order value is products plus payment fee plus delivery minus
                                // discount: products of 100 and 50, a fee of 5, delivery of 15 and
                                // a discount of 10 give 160. The customer is the invoice first and
                                // last name, trimmed, so an empty first name leaves only the last
                                // name.
                                var order = new Order
                                {
                                    Id = sellyOrder["order_id"].Value<int>().ToString(),
                                    CreateDate = sellyOrder["date"].Value<DateTime>(),
                                    OrderNumber = sellyOrder["order_number"].ToString(),
                                    OrderStatus = sellyOrder["status_id"].Value<int>().ToString(),
                                    PayOnDelivery = sellyOrder["payment_name"].Value<string>().ToUpper().Contains(COD_STRING),
                                    DeliveryNumber = sellyOrder[TRACKING_NUMBER_FIELD] == null ? "" : sellyOrder[TRACKING_NUMBER_FIELD].Value<string>(),
                                    OrderItem = "Zamówienie ze sklepu " + sellyOrder["order_number"].ToString(),
                                    OrderValue = sellyOrder["products"].Value<JArray>().Sum(s => s["price_total"].Value<decimal>())
                                        + sellyOrder["payment_price"].Value<decimal>() + sellyOrder["delivery_price"].Value<decimal>()
                                        - 1 * sellyOrder["discount_price"].Value<decimal>(),
                                    Customer = (sellyOrder["invoice_first_name"].Value<string>() + " " + sellyOrder["invoice_last_name"].Value<string>()).Trim(),
                                    CustomerEmail = sellyOrder["email"].Value<string>() ?? "",
                                    CustomerLastname = sellyOrder["invoice_last_name"].Value<string>() ?? "",
                                    CustomerCompany = sellyOrder["invoice_company"].Value<string>() ?? ""
                                };
                                orders.Add(order);
                            }
                            catch (Exception e)
                            {
                                // Decoding errors carry the order's JSON; the outer catch wraps
                                // them again with the status caption and the whole response.
                                throw new Exception("Selly: Błąd przy dekodowaniu zamówienia: " + e.Message + "\r\n" + "Dane:\r\n" + sellyOrder.ToString());
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // The caption lookup relies on the status cache; an unknown id gives an empty
                // caption rather than an error.
                throw new Exception(string.Format("Selly: Wystąpił błąd przy pobieraniu zamówień o statusie '{0}'.\r\n{1}\r\nDane:\r\n{2}",
                    _orderStatuses.Where(w => w.Id == statusId).Select(s => s.Caption).SingleOrDefault() ?? string.Empty,
                    e.Message, 
                    responseResult), e);
            }

            return orders;
        }

        public override List<Order> GetOrders()
        {
            var orders = new List<Order>();

            // Only mappings flagged for booking contribute their before-booking status ids.
            var sectionIds = BookingRules.BookingSectionMappings
                .Where(s => s.BookTransactionInSection).Select(s => s.SectionBeforeBooking).ToArray();
            if (sectionIds.Length == 0)
            {
                Logger.MsgBox("Wybierz przynajmniej jeden ze statusów zamówień do księgowania.");
                return orders;
            }

            GetOrderStates();
            // A token is requested again even when the statuses came from the cache, so paging
            // starts with a fresh token.
            CreateAccessToken();

            foreach (var status in sectionIds)
            {
                var page = 1;
                bool hasMorePages;
                // Each status is paged from 1 until a short page; the status, page and running
                // order count are logged on each pass.
                do
                {
                    hasMorePages = false;
                    Logger.LogMsg(string.Format("Pobieranie zamówień... {0}/{1}/{2}", status, page, orders.Count), 
                        false);
                    var ordersByStatus = GetOrders(status, page, out hasMorePages);
                    orders.AddRange(ordersByStatus);
                    page++;
                } while (hasMorePages);
            }
            return orders;
        }

        public override bool UpdateReceivedPaymentData(IOrder order, ITransaction.ITransaction transaction, decimal amount)
        {
            var isBooked = false;

            // Retrieve both IDs of source and target statuses
            var mapping = BookingRules.BookingSectionMappings
                .Where(s => s.SectionBeforeBooking == order.OrderStatus).Single();
            // The mapping lookup above throws unless exactly one mapping has this order's status
            // as its before-booking status; both statuses must then be in the cache that
            // GetOrderStates loads.
            var sourceStatus = _orderStatuses.Where(os => os.Id == mapping.SectionBeforeBooking).FirstOrDefault();
            var targetStatus = _orderStatuses.Where(os => os.Id == mapping.SectionAfterBooking).FirstOrDefault();
            if (sourceStatus == null || targetStatus == null)
            {
                throw new Exception(string.Format("Brak informacji o zmapowanych sekcjach w {0}.", BookingSystem));
            }

            // When MarkTransactionAsPaid is off, no request is sent and false is returned.
            if (BookingRules.MarkTransactionAsPaid)
            {
                // Parsing does not fail for cached ids, because they were produced from integers.
                isBooked = AddPaymentInfo(order, transaction, amount, int.Parse(targetStatus.Id));
            }

            return isBooked;
        }

        private bool AddPaymentInfo(IOrder order, ITransaction.ITransaction transaction, decimal amount, int statusId)
        {
            var requestBody = JObject.Parse(@"
{
  ""orders"": [
    {
      ""order_id"":0,
      ""status_id"":0,
      ""paid_price"":0
    }
  ]
}
");
            // The template gives the shape of a one-order batch, and its zeros are overwritten
            // here.
            requestBody["orders"][0]["order_id"] = int.Parse(order.Id);
            requestBody["orders"][0]["status_id"] = statusId;
            requestBody["orders"][0]["paid_price"] = amount;

            var responseBody = DoPUT(_APIUrl.TrimEnd('/') + "/api/orders/helper/change_paid_status", requestBody.ToString(Formatting.None));

            // Success means the response has no message_detail field; any body that contains it
            // counts as not booked.
            return responseBody.Contains("message_detail") ? false : true;
        }

        /// <summary>
        /// Sends no request, so no delivery-cost adjustment reaches the shop.
        /// </summary>
        public override void UpdateDeliveryCostOverPayment(IOrder order, ITransaction.ITransaction transaction)
        {
        }

        /// <summary>
        /// Sends no request, so no history entry is written to the shop.
        /// </summary>
        public override void AddHistoryLogEntry(IOrder order, ITransaction.ITransaction transaction)
        {
        }
    }
}
