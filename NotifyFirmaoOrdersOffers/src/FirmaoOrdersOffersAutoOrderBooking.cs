/*
 * Connects an order-booking framework to a remote REST service that holds offers, so that bank
 * transactions can be booked against them. GetOrders pages through offers for each status that the
 * booking rules mark for booking, and maps every JSON record to an Order.
 * UpdateReceivedPaymentData later looks one offer up by id, writes the paid amount, and may move
 * the offer to the mapped after-booking status. Every request passes through CreateRequest, which
 * adds basic authorization and a JSON content type. UpdateReceivedPaymentData needs _orderStatuses
 * to be filled, as GetOrderStates does, or its section lookup throws.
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
    public class FirmaoOrdersOffersAutoOrderBooking : AutoOrderBookingWeb
    {
        /// <summary>
        /// Page size for offer queries. JGetOrdersOffers turns a page number into a start offset of
        /// page * 20, so page 2 asks for records 40 to 59.
        /// </summary>
        private const int RESULT_LIMIT = 20;
        public FirmaoOrdersOffersAutoOrderBooking() : base()
        {
            // Default base address. Each request trims one trailing slash before it appends the
            // /svc/v1 path, so the address works with or without a final slash.
            _APIUrl = "https://system.firmao.pl/twojanazwa/";
        }

        public override string BookingSystem => "Firmao.pl";

        /// <summary>
        /// Every request built by the base class gets basic authorization and a JSON content type
        /// before it is sent.
        /// </summary>
        protected override HttpWebRequest CreateRequest(string url)
        {
            var request = base.CreateRequest(url);
            AddBasicAuthorization(request);
            request.ContentType = "application/json; charset=UTF-8";
            return request;
        }

        public override bool TestConnectivity()
        {
            // Asking for a single contact is enough to prove that the address and credentials
            // work. The GET runs outside the try, so only parsing and the data check are guarded
            // here.
            var result = DoGET($"{_APIUrl.TrimEnd('/')}/svc/v1/contacts?start=0&limit=1&sort=firstName&dir=ASC&dataFormat=MEDIUM");
            try
            {
                var jObject = JObject.Parse(result);
                // A JSON reply without a data property returns false with no message. Unparsable
                // text shows the exception message and also returns false.
                if (jObject["data"] != null)
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                Logger.MsgBox("Wystąpił błąd: " + ex.Message);
            }
            return false;
        }

        public override List<Section> GetOrderStates()
        {
            // The list is built once per instance and later calls return the same list. Its ids
            // are the service's status codes, matched against SectionBeforeBooking and
            // SectionAfterBooking in the mappings.
            if (_orderStatuses.Count == 0)
            {
                _orderStatuses.Add(new Section() { Id = "NEW",                 Caption = "Nowa" });
                _orderStatuses.Add(new Section() { Id = "SENT",                Caption = "Wysłana" });
                _orderStatuses.Add(new Section() { Id = "DURING_NEGOTIATIONS", Caption = "W trakcie negocjacji" });
                _orderStatuses.Add(new Section() { Id = "ACCEPTED",            Caption = "Zaakceptowana" });
                _orderStatuses.Add(new Section() { Id = "IN_PROGRESS",         Caption = "W realizacji" });
                _orderStatuses.Add(new Section() { Id = "EXECUTED",            Caption = "Zrealizowana" });
                _orderStatuses.Add(new Section() { Id = "REJECTED",            Caption = "Odrzucona" });
                _orderStatuses.Add(new Section() { Id = "DURING_CALCULATIONS", Caption = "W trakcie kalkulacji" });
                _orderStatuses.Add(new Section() { Id = "PREPARED",            Caption = "Przygotowane" });
                _orderStatuses.Add(new Section() { Id = "ORDERED",             Caption = "Zamówione" });
                _orderStatuses.Add(new Section() { Id = "INCOMPLETE",          Caption = "Niekompletne" });
                _orderStatuses.Add(new Section() { Id = "WAITING_FOR_PAYMENT", Caption = "Oczekiwanie na wpłatę" });
            }
            return _orderStatuses;
        }

        public override List<Order> GetOrders()
        {
            var result = new List<Order>();
            // Only mapping rows flagged for booking supply statuses. A status listed twice is
            // fetched twice, and its orders then appear twice.
            var statuses = BookingRules.BookingSectionMappings.Where(s => s.BookTransactionInSection == true).Select(s => s.SectionBeforeBooking).ToArray();
            if (statuses.Length == 0)
            {
                Logger.MsgBox("Wybierz przynajmniej jeden ze statusów zamówień do księgowania.");
                return result;
            }
            // Fills _orderStatuses so that UpdateReceivedPaymentData can resolve sections later.
            GetOrderStates();
            foreach (var stateId in statuses)
            {
                var hasMore = false;
                var page = 0;
                var totalSize = 0;
                var fetched = 0;
                do
                {
                    hasMore = false;
                    // page++ passes the current page and then advances it. totalSize is the
                    // server's count of all offers that match this filter.
                    JArray data = JGetOrdersOffers(stateId, page++, out totalSize);
                    try
                    {
                        // The id, creationDate, documentNumber, offerStatus and bruttoPrice fields
                        // are read without null checks. customerName fills both Customer and
                        // CustomerLastname, and FixCustomerLastname adjusts them after all
                        // statuses are read.
                        var tOrders = data.Children<JObject>().Select(e => new Order()
                        {
                            Id = e["id"].ToString(),
                            CreateDate = ((DateTime)e["creationDate"]).Date,
                            OrderNumber = e["documentNumber"].ToString(),
                            OrderInvoiceNumber = "",
                            Customer = e["customerName"] != null ? e["customerName"].ToString() : "",
                            CustomerEmail = "",
                            CustomerLastname = e["customerName"] != null ? e["customerName"].ToString() : "",
                            OrderComment = string.Empty,
                            OrderStatus = e["offerStatus"].Value<string>(),
                            OrderItem = "",
                            OrderValue = (decimal)e["bruttoPrice"],
                            DeliveryNumber = string.Empty,
                            PayOnDelivery = false
                        }).ToList();
                        result.AddRange(tOrders);
                        fetched += tOrders.Count;
                        // Paging stops when fetched reaches totalSize or a page comes back empty,
                        // and the empty-page test ends the loop even if totalSize is too high.
                        // Example: with totalSize 45, the pages hold 20, 20 and 5 records, fetched
                        // reaches 45, and the loop stops.
                        if (totalSize > fetched && tOrders.Count > 0)
                        {
                            hasMore = true;
                        }
                    }
                    catch (FormatException e)
                    {
                        // Only FormatException is wrapped here, and the message carries the whole
                        // raw JSON page for diagnosis.
                        throw new Exception("Wystąpił błąd podczas wczytywania zamówień.\r\n" + e.Message + "\r\n" + e.StackTrace + "\r\nDane:\r\n" + data.ToString());
                    }
                }
                while (hasMore);
            }

            foreach (var order in result)
            {
                FixCustomerLastname(order);
            }
            return result;
        }

        private JObject JGetOrderOfferById(string id)
        {
            // Filtr - operatory: https://system.firmao.pl/vue-frontend/docs/browser/#/filters
            var data = DoGET($"{_APIUrl.TrimEnd('/')}" + $"/svc/v1/offers?id(eq)={id}");
            return JObject.Parse(data);
        }

        private JArray JGetOrdersOffers(string statusId, int start, out int totalSize)
        {
            // Filtr - operatory: https://system.firmao.pl/vue-frontend/docs/browser/#/filters
            totalSize = 0;
            var statuses = $"offerStatus(eq)={statusId}";
            // The cut-off is today minus BookingPeriodInDays, written as midnight UTC and compared
            // with creationDate through the service's nle operator. Sorting by id descending gives
            // a fixed order across pages.
            var startDate = DateTime.Today.AddDays(-1 * BookingRules.BookingPeriodInDays).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
            var data = DoGET($"{_APIUrl.TrimEnd('/')}" + $"/svc/v1/offers?start={start * RESULT_LIMIT}&limit={RESULT_LIMIT}&creationDate(nle)={startDate}T00:00:00Z&{statuses}&sort=id&dir=DESC");
            JObject jData = JObject.Parse(data);
            // Throws if the reply has no totalSize.
            totalSize = int.Parse(jData["totalSize"].ToString());
            return (JArray)jData["data"];
        }

        public override bool UpdateReceivedPaymentData(IOrder order, ITransaction.ITransaction transaction, decimal amount)
        {
            bool bOk = false;

            // Single throws if the order's status has no mapping or has more than one.
            var mapping = BookingRules.BookingSectionMappings.Where(s => s.SectionBeforeBooking == order.OrderStatus).Single();
            var fromSec = _orderStatuses.Where(os => os.Id == mapping.SectionBeforeBooking).FirstOrDefault();
            var toSec = _orderStatuses.Where(os => os.Id == mapping.SectionAfterBooking).FirstOrDefault();

            if (fromSec == null || toSec == null)
            {
                throw new Exception(string.Format("Brak informacji o zmapowanych sekcjach w {0}.", BookingSystem));
            }

            var dOrders = JGetOrderOfferById(order.Id)["data"];
            var data = (JArray)dOrders;
            // If the lookup returns no record or several records, nothing is written and the
            // method returns false.
            if (data.Count == 1)
            {
                // Any nonzero paidValue already on the offer stops the booking. This keeps a
                // payment from being written over an existing one.
                var remaining = (decimal)data[0]["paidValue"];
                if (remaining != 0m)
                {
                    Logger.LogMsg(string.Format("Transakcja nr: {0} - remaining = {1}", order.Id, remaining), false);
                    return false;
                }

                // The status changes only after the payment PUT succeeds, and only when the
                // mapping moves the offer to a different section. The result of the status PUT is
                // not checked.
                bOk = JAddOrderOfferPayment(order, transaction, amount);
                if (bOk)
                {
                    if (toSec.Id != fromSec.Id)
                    {
                        JSetOrderOfferStatus(order, toSec.Id);
                    }
                }
            }
            return bOk;
        }

        private bool JAddOrderOfferPayment(IOrder order, ITransaction.ITransaction transaction, decimal amount)
        {
            // pola obiektu oferty: https://system.firmao.pl/api_docs/OfferModel.html
            var jsonBody = $@"{{
    ""paidValue"": {amount.ToString("0.00", CultureInfo.InvariantCulture)},      
    ""paymentDate"": ""{transaction.TransactionBookingDate.ToString("yyyy-MM-dd")}""
}}";

            var result = DoPUT($"{_APIUrl.TrimEnd('/')}" + $"/svc/v1/offers/{order.Id}", jsonBody);
            // A write counts as successful when the reply text contains "changelog".
            return result.Contains("changelog") ? true : false;
        }

        private bool JSetOrderOfferStatus(IOrder order, string newStatusId)
        {
            var jsonBody = $@"{{
    ""offerStatus"": ""{newStatusId}""    
}}";
            var result = DoPUT($"{_APIUrl.TrimEnd('/')}" + $"/svc/v1/offers/{order.Id}", jsonBody);
            return result.Contains("changelog") ? true : false;
        }

        /// <summary>
        /// Left empty, so no delivery-cost adjustment is sent to the service.
        /// </summary>
        public override void UpdateDeliveryCostOverPayment(IOrder order, ITransaction.ITransaction transaction)
        {
        }

        /// <summary>
        /// Left empty, so no history entry is written for the offer.
        /// </summary>
        public override void AddHistoryLogEntry(IOrder order, ITransaction.ITransaction transaction)
        {
        }
    }
}
