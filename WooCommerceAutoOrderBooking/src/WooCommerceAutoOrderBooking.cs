/*
 * Connects an order booking framework to a WooCommerce shop over HTTP and JSON, working with both
 * the legacy /wc-api/ endpoints and the newer REST API, chosen by the configured URL. GetOrders
 * reads the statuses selected in the booking rules and pages through each one, turning every JSON
 * order into an Order. UpdateReceivedPaymentData then marks an order paid, moves it to its mapped
 * status, or does both, and AddHistoryLogEntry posts a note to it. The cached _orderStatuses list
 * is filled by GetOrderStates and read by UpdateReceivedPaymentData and by error messages, so
 * GetOrderStates must run first; GetOrders calls it. Every request goes through CreateRequest,
 * which adds the credentials.
 */
using Newtonsoft.Json.Linq;
using IAutoOrderBooking;
using IAutoOrderBooking.Interface;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Globalization;
using System.Threading;

namespace dorvaRel
{
    public class WooCommerceAutoOrderBooking : AutoOrderBookingWeb
    {
        /// <summary>
        /// Page size for both API variants. A page that returns this many orders is taken to mean
        /// another page may follow, so a full last page costs one extra request that comes back
        /// empty.
        /// </summary>
        private const int RESULT_LIMIT = 50;
        /// <summary>
        /// Matched with Contains against the uppercased payment method title, so the title
        /// containing this text in any letter case sets PayOnDelivery.
        /// </summary>
        private const string COD_STRING = "POBR";
        /// <summary>
        /// Meta key read into DeliveryNumber. The legacy API looks it up as a property of
        /// order_meta, while the newer API searches the meta_data array for an entry with this key.
        /// </summary>
        private const string TRACKING_NUMBER_FIELD = "NumerPrzesylki";

        public override string BookingSystem
        {
            get { return "WooCommerce"; }
        }
        
        protected override void DoRequestLatency()
        {
            // Waits at least one second between requests. For example, an _APILatency of 500 gives
            // 1000 ms, and 2500 is used as is.
            System.Threading.Thread.Sleep(this._APILatency > 1000 ? this._APILatency : 1000);
        }

        /// <summary>
        /// Decides if use old WooCommerce REST API
        /// Autodetects based on "Adres API" in settings 
        /// </summary>
        protected bool UseLegacyAPI
        {
            get
            {
                // A plain substring test on the configured URL. Any URL containing /wc-api/
                // switches every method below to legacy paths and payloads.
                return _APIUrl.Contains("/wc-api/");
            }
        }

        protected override HttpWebRequest CreateRequest(string url)
        {
            string authHeaderParams = "";

            if (this.UseLegacyAPI)
            {
                // Legacy credentials go in the query string, joined with & when the URL already
                // has a query and with ? otherwise. For example, ".../orders?status=x" gets
                // "&consumer_key=...". Both values are URL-encoded.
                authHeaderParams = (url.Contains("?") ? "&" : "?") + "consumer_key=" + this.UrlEncode(this._login) + "&consumer_secret=" + this.UrlEncode(this._password);
            }

            HttpWebRequest request = base.CreateRequest(url + authHeaderParams);
            request.ContentType = "application/json";
            // Basic authorization is added for both variants, so legacy requests carry the
            // credentials twice.
            this.AddBasicAuthorization(request);
            // The timeout is 100 times the wait used by DoRequestLatency. With the 1000 ms floor
            // this gives 100000 ms, which is 100 seconds.
            request.Timeout = 100 * (this._APILatency > 1000 ? this._APILatency : 1000);
            return request;
        }

        protected override string ParseResponseBody(string responseBody)
        {
            // The body is returned unchanged, and each caller parses the JSON itself.
            return responseBody;
        }

        public override bool TestConnectivity()
        {
            try
            { 
                // The statuses endpoint answers in two shapes: legacy wraps them in an
                // order_statuses object, while the newer API returns objects with a slug. The
                // check is a substring test, not a parse.
                string testContains = "";

                if (this.UseLegacyAPI)
                {
                    testContains = "order_statuses";
                } else
                {
                    testContains = "slug";
                }

                string result = this.DoGET(this._APIUrl.TrimEnd('/')+"/orders/statuses");
                if (result.Contains(testContains))
                {
                    return true;
                } else
                {
                    // Problems are shown to the user rather than thrown, so the caller only sees
                    // false.
                    this.Logger.MsgBox("Niepoprawana odpowiedź:\r\n" + result);
                }
            } catch (Exception ex)
            {
                this.Logger.MsgBox("Błąd:\r\n" + ex.Message);
            }

            return false;
        }

        public override List<Section> GetOrderStates()
        {
            // Fetched once per instance. If the server returns no statuses, the list stays empty
            // and is fetched again on every call.
            if (this._orderStatuses.Count == 0)
            {
                string result = this.DoGET(this._APIUrl.TrimEnd('/') + "/orders/statuses");

                try
                {
                    if (this.UseLegacyAPI)
                    {
                        JObject jstatuses = JObject.Parse(result);

                        // In the legacy response, each property name of order_statuses becomes the
                        // Id and its value becomes the Caption.
                        this._orderStatuses = (from status in jstatuses["order_statuses"].Value<JObject>().Properties()
                                           select new Section()
                                           {
                                               Id = status.Name,
                                               Caption = status.Value.ToString(),
                                               IsPaid = false
                                           }).ToList();
                    } else
                    {
                        JArray jstatuses = JArray.Parse(result);

                        this._orderStatuses = (from status in jstatuses
                                               select new Section()
                                               {
                                                   // In the newer response, slug becomes the Id and
                                                   // name becomes the Caption. IsPaid is false for
                                                   // every status.
                                                   Id = status["slug"].Value<string>(),
                                                   Caption = status["name"].Value<string>(),
                                                   IsPaid = false
                                               }).ToList();
                    }
                }
                catch (Exception ex)
                {
                    // Any parse failure is rethrown with the raw response attached, to help
                    // diagnose it.
                    throw new Exception("Błąd pobierania informacji o statusach:" + Environment.NewLine + ex.Message + Environment.NewLine + result);
                }
            }

            return this._orderStatuses;
        }


        private List<Order> GetOrders(string statusId, int offset, out bool hasMorePages)
        {
            hasMorePages = false;
            List<Order> result = new List<Order>();
            string queryResult = "";

            try
            {
                // The start is today's local date minus BookingPeriodInDays, with the date only.
                // For example, a period of 7 gives the date seven days ago as yyyy-MM-dd. The
                // newer query adds T00:00:00 with dates_are_gmt=true, so that local date is read
                // as GMT midnight.
                string startDate = DateTime.Now.AddDays(-1 * this.BookingRules.BookingPeriodInDays).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
                if (this.UseLegacyAPI)
                {
                    // Uses the legacy filter[...] syntax. filter[meta]=true is needed so that
                    // order_meta, and with it the delivery number, is returned.
                    string query = $"/orders?status={statusId}&filter[created_at_min]={startDate}&filter[meta]=true&filter[limit]={RESULT_LIMIT}&filter[offset]={offset}&order=DESC";
                    queryResult = this.DoGET(this._APIUrl.TrimEnd('/') + query);
                } else
                {
                    // Results are newest first, and offset steps through them in pages of
                    // RESULT_LIMIT.
                    string query = $"/orders?status={statusId}&after={startDate}T00:00:00&dates_are_gmt=true&per_page={RESULT_LIMIT}&offset={offset}&orderby=date&order=desc";
                    queryResult = this.DoGET(this._APIUrl.TrimEnd('/') + query);
                }
                JArray jorders = new JArray();
                if (UseLegacyAPI)
                {
                    
                    jorders = JObject.Parse(queryResult)["orders"].Value<JArray>();
                } else
                {
                    jorders = JArray.Parse(queryResult);
                }

                if (jorders.Count > 0)
                {
                    // Paging is based on the raw page count, before any order is skipped below, so
                    // skipped orders do not stop the paging.
                    if (jorders.Count >= RESULT_LIMIT) { hasMorePages = true; }

                    foreach (JObject jorder in jorders)
                    {
                        try
                        {
                            if (this.UseLegacyAPI)
                            {
                                Order morder = new Order()
                                {

                                    Id = jorder["id"].Value<int>().ToString(),
                                    CreateDate = jorder["created_at"].Value<DateTime>(),
                                    OrderNumber = jorder["order_number"].ToString(),
                                    OrderStatus = jorder["status"].Value<string>()
                                };

                                // The COD test reads payment_details.method_title. Any missing
                                // field throws and is wrapped by the catch below.
                                morder.PayOnDelivery = jorder["payment_details"]["method_title"].Value<string>().ToUpper().Contains(WooCommerceAutoOrderBooking.COD_STRING);
                                // A missing order_meta or a missing key gives an empty
                                // DeliveryNumber.
                                morder.DeliveryNumber = jorder["order_meta"] == null ? "" : jorder["order_meta"][WooCommerceAutoOrderBooking.TRACKING_NUMBER_FIELD] == null ? "" : jorder["order_meta"][WooCommerceAutoOrderBooking.TRACKING_NUMBER_FIELD].Value<string>();
                                morder.OrderItem = "Zamówienie ze sklepu " + jorder["order_number"].ToString();
                                // The total is parsed with the invariant culture, so "123.45"
                                // becomes 123.45 whatever the machine culture is.
                                morder.OrderValue = decimal.Parse(jorder["total"].Value<string>(), CultureInfo.InvariantCulture.NumberFormat);

                                // First and last name are joined and trimmed, so an empty first
                                // name leaves only the last name with no leading space.
                                morder.Customer = (jorder["customer"]["first_name"].Value<string>() + " " + jorder["customer"]["last_name"].Value<string>()).Trim();
                                morder.CustomerEmail = jorder["customer"]["email"].Value<string>() ?? "";
                                morder.CustomerLastname = jorder["customer"]["last_name"].Value<string>() ?? "";
                                morder.CustomerCompany = jorder["customer"]["billing_address"] == null ? "" : jorder["customer"]["billing_address"]["company"].Value<string>() ?? "";

                                result.Add(morder);
                            }
                            else
                            {
                                //skip orders which have "needs_payment" set to false
                                //or which already have "date_paid" set
                                if (!jorder["needs_payment"].Value<bool>()
                                    || (jorder["date_paid"] != null
                                    && jorder["date_paid"].Type != JTokenType.Null))
                                {
                                    continue;
                                }

                                Order morder = new Order()
                                {

                                    Id = jorder["id"].Value<int>().ToString(),
                                    CreateDate = jorder["date_created"].Value<DateTime>(),
                                    OrderNumber = jorder["number"].ToString(),
                                    OrderStatus = jorder["status"].Value<string>()
                                };
                                morder.PayOnDelivery = jorder["payment_method_title"].Value<string>().ToUpper().Contains(WooCommerceAutoOrderBooking.COD_STRING);

                                // Takes the value of the first meta_data entry with the tracking
                                // key. A null value, no matching entry, or no meta_data at all
                                // gives "".
                                morder.DeliveryNumber = jorder["meta_data"] != null ? jorder["meta_data"].Value<JArray>()
                                .Where(w => w["key"]?.Value<string>() == WooCommerceAutoOrderBooking.TRACKING_NUMBER_FIELD)
                                .Select(s => s["value"]?.Value<string>() ?? "")
                                .FirstOrDefault() ?? "" : "";

                                morder.OrderItem = "Zamówienie ze sklepu " + jorder["number"].ToString();
                                morder.OrderValue = decimal.Parse(jorder["total"].Value<string>(), CultureInfo.InvariantCulture.NumberFormat);

                                // Billing fields use ?. so a missing name part adds nothing and
                                // the trimmed result stays clean.
                                morder.Customer = (jorder["billing"]["first_name"]?.Value<string>() + " " + jorder["billing"]["last_name"]?.Value<string>()).Trim();

                                morder.CustomerEmail = jorder["billing"]["email"]?.Value<string>() ?? "";
                                morder.CustomerLastname = jorder["billing"]["last_name"]?.Value<string>() ?? "";
                                morder.CustomerCompany = jorder["billing"] == null ? "" : jorder["billing"]["company"]?.Value<string>() ?? "";


                                result.Add(morder);
                            }

                        } catch (Exception ex)
                        {
                            // A single order that fails to decode aborts the whole fetch. Its JSON
                            // is included, and the outer catch wraps the error again.
                            throw new Exception("WooCommerce: Błąd przy dekodowaniu zamówienia: " + ex.Message + "\r\nDane:\r\n" + jorder.ToString());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Adds the status caption from the cache, or an empty string if it is not found,
                // along with the raw page response. The original exception is kept as the inner
                // exception.
                throw new Exception(String.Format("WooCommerce: Wystąpił błąd przy pobieraniu zamówień o statusie '{0}'.\r\n{1}\r\nDane:\r\n{2}", this._orderStatuses.Where(w => w.Id == statusId).Select(s => s.Caption).SingleOrDefault() ?? String.Empty, ex.Message, queryResult), ex);
            }


            return result;
        }

        public override List<Order> GetOrders()
        {
            List<Order> orders = new List<Order>();
            // Only statuses whose mapping has BookTransactionInSection set are fetched, identified
            // by their before-booking status id.
            string[] orderStates = this.BookingRules.BookingSectionMappings.Where(s => s.BookTransactionInSection).Select(s => s.SectionBeforeBooking).ToArray();
            if (orderStates.Length == 0)
            {
                Logger.MsgBox("Wybierz przynajmniej jeden ze statusów zamówień do księgowania.");
                return orders;
            }

            // Fills the status cache, which the error messages and UpdateReceivedPaymentData
            // depend on.
            this.GetOrderStates();

            foreach (string orderState in orderStates)
            {
                // The offset restarts at 0 for each status and grows by RESULT_LIMIT per page: 0,
                // 50, 100, and so on.
                int offset = 0;
                bool hasMoreResults = false;
                do
                {
                    hasMoreResults = false;
                    this.Logger.LogMsg(String.Format("Pobieranie zamówień... {0}/{1}/{2}", orderState, offset, orders.Count), false);
                    List<Order> so = this.GetOrders(orderState, offset, out hasMoreResults);
                    // Orders from all statuses are appended in turn. The log line shows the
                    // status, the offset and the running total.
                    orders.AddRange((IEnumerable<Order>)so);
                    offset += RESULT_LIMIT;
                } while (hasMoreResults);
            }

            return orders;
        }

     public override bool UpdateReceivedPaymentData(IOrder order, ITransaction.ITransaction transaction, decimal amount)
        {
            bool result = false;
            // Single throws unless exactly one mapping has a before-booking status equal to the
            // order's status.
            SectionMapping mapping = this.BookingRules.BookingSectionMappings.Where(s => s.SectionBeforeBooking == order.OrderStatus).Single();

            Section sectionBeforeBooking = _orderStatuses.Where(os => os.Id == mapping.SectionBeforeBooking).FirstOrDefault();
            Section sectionAfterBooking = _orderStatuses.Where(os => os.Id == mapping.SectionAfterBooking).FirstOrDefault();

            // Both mapped statuses must be in the cache, which is filled by GetOrderStates earlier
            // on this instance.
            if (sectionBeforeBooking == null || sectionAfterBooking == null) throw new Exception(String.Format("Brak informacji o zmapowanych sekcjach w {0}.", this.BookingSystem));

            // The status changes only if marking as paid succeeded and the target status differs.
            // The result reflects the payment call alone, not the status change.
            if (this.BookingRules.MarkTransactionAsPaid)
            {
                result = AddPaymentInfo(order, transaction);

                if (result && sectionAfterBooking.Id != sectionBeforeBooking.Id)
                {
                    this.SetOrderStatus(order, sectionAfterBooking.Id);
                }

            } else if (sectionAfterBooking.Id != sectionBeforeBooking.Id)
            {
                //no payment: just set new status
                result = this.SetOrderStatus(order, sectionAfterBooking.Id);
            }

            return result;
        }
           
        private bool AddPaymentInfo(IOrder order, ITransaction.ITransaction transaction)
        {
            if (this.UseLegacyAPI)
            {
                string urlSuffix = $"/orders/{order.Id}";
                // The legacy body is hand-written JSON, with the fields nested under "order".
                string result = this.DoPUT(this._APIUrl.TrimEnd('/') + urlSuffix, $"{{\r\n\"order\": {{    \r\n    \"payment_details\":{{\"paid\":true}}\r\n}}\r\n}}");
                // Success means the response text contains the order id somewhere.
                if (result.Contains(order.Id))
                {
                    return true;
                }

            } else
            {
                JObject requestText = new JObject();
                // The newer API marks an order paid through the single set_paid flag.
                requestText["set_paid"] = true;
                string result = this.DoPUT(this._APIUrl.TrimEnd('/') + $"/orders/{order.Id}", requestText.ToString(Newtonsoft.Json.Formatting.None));
                if (result.Contains(order.Id)) { return true; }

            }

         

            return false;
        }

        private bool SetOrderStatus(IOrder order, string newStatusId)
        {

            if (this.UseLegacyAPI)
            {
                string urlSuffix = $"/orders/{order.Id}";
                // The status id is inserted into the hand-written legacy JSON exactly as given.
                string result = this.DoPUT(this._APIUrl.TrimEnd('/') + urlSuffix, $"{{\r\n\"order\": {{\r\n    \"status\": \"{newStatusId}\"    \r\n}}\r\n}}");
                if (result.Contains(order.Id)) { return true; }
            } else
            {
                JObject requestText = new JObject();
                requestText["status"] = newStatusId;

                string result = this.DoPUT(this._APIUrl.TrimEnd('/') + $"/orders/{order.Id}", requestText.ToString(Newtonsoft.Json.Formatting.None));
                // As with payment, success is judged by the order id appearing in the response
                // text.
                if (result.Contains(order.Id)) { return true; }
            }


            return false;
        }
        #region IOrder Members

        /// <summary>
        /// Intentionally does nothing for this shop.
        /// </summary>
        public override void UpdateDeliveryCostOverPayment(IOrder order, ITransaction.ITransaction transaction)
        {
            // Not implemented
        }

        public override void AddHistoryLogEntry(IOrder order, ITransaction.ITransaction transaction)
        {
            if (this.UseLegacyAPI)
            {
                string addSuffix = $"/orders/{order.Id}/notes";
                // Double quotes in the note become single quotes, because the note is placed
                // inside a hand-written JSON string where a double quote would end it.
                string requestText = $"{{\r\n\"order_note\": {{    \r\n    \"note\":\"{base.GetBookedOrderExternalNote(order, transaction).Replace("\"", "'")}\"\r\n}}\r\n}}";
                // The response from the note request is not checked.
                this.DoPOST(this._APIUrl.TrimEnd('/') + addSuffix, requestText);
            }
            else
            {
                JObject requestText = new JObject();
                // Serializing through JObject escapes the note, so it is sent unchanged.
                requestText["note"] = base.GetBookedOrderExternalNote(order, transaction);
                this.DoPOST(this._APIUrl.TrimEnd('/') + $"/orders/{order.Id}/notes", requestText.ToString(Newtonsoft.Json.Formatting.None));
            }
        }

        #endregion
    }
}
