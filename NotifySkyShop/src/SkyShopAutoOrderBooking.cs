/*
 * Connects an order-booking framework to the SkyShop web API. GetOrders fetches unpaid orders in
 * each status chosen for booking, 100 per page, and converts each JSON entry into an Order. After
 * a payment is booked, UpdateReceivedPaymentData uses the section mappings to mark the order paid
 * and/or move it to another status. Order statuses are a fixed list, added to the shared
 * _orderStatuses collection the first time GetOrderStates finds it empty.
 * UpdateReceivedPaymentData reads that collection directly, so GetOrderStates must have filled it
 * first.
 */
using IAutoOrderBooking;
using IAutoOrderBooking.Interface;
using ITransaction;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Windows.Forms;

namespace dorvaRel
{
    public class SkyShopAutoOrderBooking : AutoOrderBookingWeb
    {
        /// <summary>
        /// Page size sent as the API limit. It is also the step added to the offset, and it decides
        /// when another page is requested.
        /// </summary>
        const int RESULT_LIMIT = 100;
        /// <summary>
        /// Compared as text with the order's payment id. A missing payment id becomes "-1", so it
        /// never matches.
        /// </summary>
        const string PLATNOSC_PRZY_ODBIORZE = "1";

        public override string BookingSystem
        {
            get
            {
                return "SkyShop";
            }
        }

        protected override HttpWebRequest CreateRequest(string url)
        {
            // Callers pass a query starting with "?function=...", so the key and format can be
            // appended with "&". For example, "?function=getUsers" becomes
            // "<base>/api/?function=getUsers&APIkey=...&format=json", with any trailing slash
            // removed from the base URL first.
            return base.CreateRequest(_APIUrl.TrimEnd('/') + "/api/" + url + String.Format("&APIkey={0}&format={1}", _APIKey, "json"));
        }
        protected override string ParseResponseBody(string responseBody)
        {
            // Any body containing an "error" key is rejected as a whole. Every other body is
            // returned unchanged.
            if (responseBody.Contains("\"error\":"))
            {
                throw new FormatException("Serwer API zwrócił komunikat błędu.");
            }

            return responseBody;
        }

        public override bool TestConnectivity()
        {
            var response = DoGET("?function=getUsers");

            // Connectivity is judged only by whether the user list text contains a user_id field.
            if (response.Contains("user_id"))
            {
                return true;
            }

            return false;
        }

        public override List<Section> GetOrderStates()
        {
            // Only fills the list when it is empty, so repeated calls do not add duplicate
            // statuses. IsPaid is false for every status.
            if (_orderStatuses.Count == 0)
            {
                _orderStatuses.Add(new Section { Id = "new", Caption = "Nowe", IsPaid = false });
                _orderStatuses.Add(new Section { Id = "canceled", Caption = "Anulowane", IsPaid = false });
                _orderStatuses.Add(new Section { Id = "waiting_for_shipment", Caption = "Oczekuje na realizację", IsPaid = false });
                _orderStatuses.Add(new Section { Id = "waiting_for_send", Caption = "Spakowane", IsPaid = false });
                _orderStatuses.Add(new Section { Id = "send", Caption = "Wysłane", IsPaid = false });
                _orderStatuses.Add(new Section { Id = "ready", Caption = "Gotowe do odbioru", IsPaid = false });
                _orderStatuses.Add(new Section { Id = "canceled_by_admin", Caption = "Anulowane przez obsługę", IsPaid = false });
                _orderStatuses.Add(new Section { Id = "not_received", Caption = "Nieodebrane", IsPaid = false });
                _orderStatuses.Add(new Section { Id = "returned", Caption = "Zwrócone", IsPaid = false });
            }

            return _orderStatuses;
        }

        public override List<Order> GetOrders()
        {
            var ret = new List<Order>();

            // Only mappings flagged for booking are queried, using the status the order must have
            // before booking.
            var sectionsIds = BookingRules.BookingSectionMappings
                                    .Where(s => s.BookTransactionInSection)
                                    .Select(s => s.SectionBeforeBooking)
                                    .ToArray();
            if (sectionsIds.Length == 0)
            {
                // With no status selected, the user is told and an empty list is returned without
                // calling the API.
                Logger.MsgBox("Wybierz przynajmniej jeden ze statusów zamówień do księgowania.");
                return ret;
            }

            var statuses = GetOrderStates();
            foreach (var statusId in sectionsIds)
            {
                int offset = 0;
                bool dataLeft = false;
                do
                {
                    dataLeft = false;
                    Logger.LogMsg($"Pobieranie zamówień... {statusId}/{offset}/{ret.Count}", false);
                    var items = JObject.Parse(JGetOrders(statusId, offset));

                    int i = 0; // SkyShop niestety nie zwraca tablicy
                    while (true)
                    {
                        // Entries are keyed "0", "1", "2" and so on. Reading stops at the first
                        // missing key.
                        var item = items[i.ToString()];
                        if (item == null)
                            break;

                        // If the entry at index 99 (the 100th) exists, the page was full and
                        // another page is requested. For example, a page with 100 entries moves
                        // the offset from 0 to 100, while a page with 40 entries ends this status.
                        if (i >= RESULT_LIMIT - 1 && item != null)
                        {
                            dataLeft = true;
                        }

                        try
                        {
                            // Id and OrderNumber both come from ord_id. OrderValue is products
                            // plus shipping, so 100.00 + 15.00 gives 115.00. Missing text fields
                            // become empty strings.
                            var order = new Order
                            {
                                Id = item["ord_id"].Value<int>().ToString(),
                                CreateDate = DateTime.ParseExact(item["ord_date"].ToString(), "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture),
                                OrderNumber = item["ord_id"].Value<int>().ToString(),
                                OrderStatus = item["ord_status"].Value<string>(),
                                OrderComment = item["ord_note_admin"].Value<string>() ?? "",
                                PayOnDelivery = (item["ord_payment_id"].Value<int?>() ?? -1).ToString() == PLATNOSC_PRZY_ODBIORZE,
                                DeliveryNumber = item["ord_package_code"].Value<string>() ?? "",

                                OrderItem = "Zamówienie ze sklepu",
                                OrderValue = item["ord_prods_price"].Value<decimal>() + item["ord_ship_price"].Value<decimal>(),

                                Customer = (item["ord_firstname"].Value<string>() ?? "") + " " + (item["ord_lastname"].Value<string>() ?? ""),
                                CustomerEmail = item["ord_email"].Value<string>() ?? "",
                                CustomerNick = item["ord_alle_userlogin"].Value<string>() ?? "",

                                CustomerLastname = item["ord_lastname"].Value<string>() ?? "",
                                CustomerCompany = item["ord_bill_company"].Value<string>() ?? "",
                            };
                            ret.Add(order);
                        }
                        catch(Exception e)
                        {
                            // One bad entry stops the whole fetch. The exception includes the
                            // entry's JSON, indented, for diagnosis.
                            throw new Exception("Wystąpił błąd odczytu zamówienia: " + e.Message + "\r\nDane:\r\n" + item.ToString(Newtonsoft.Json.Formatting.Indented));
                        }
                        i++;
                    }

                    offset += RESULT_LIMIT;
                } while (dataLeft);
            }

            return ret;
        }

        private string JGetOrders(string statusId, int offset = 0)
        {
            // Asks only for unpaid orders (ord_paid=0) in one status, newest first. The start date
            // is today minus BookingPeriodInDays; with 7, orders from seven days before today
            // onward are included.
            string search = "?function=getOrders&search=ord_paid=0[AND]ord_status={0}&dateStart={1}&start={2}&limit={3}&sort=ord_date&sort_dir=DESC";
            return DoGET(string.Format(search,
                                statusId,
                                DateTime.Today.AddDays(-1 * BookingRules.BookingPeriodInDays).ToString("yyyy-MM-dd"),
                                offset,
                                RESULT_LIMIT));
        }

        public override bool UpdateReceivedPaymentData(IOrder order, ITransaction.ITransaction transaction, decimal amount)
        {
            // Single throws unless exactly one mapping has the order's current status as its
            // before-booking section.
            var mapping = BookingRules.BookingSectionMappings.Where(s => s.SectionBeforeBooking == order.OrderStatus).Single();
            var statusBefore = _orderStatuses.Where(os => os.Id == mapping.SectionBeforeBooking).FirstOrDefault();
            var statusAfter = _orderStatuses.Where(os => os.Id == mapping.SectionAfterBooking).FirstOrDefault();
            // The lookups return null when _orderStatuses was never filled or does not contain a
            // mapped id.
            if (statusBefore == null || statusAfter == null)
            {
                throw new Exception($"Brak informacji o zmapowanych sekcjach w {BookingSystem}.");
            }

            // Builds extra query parameters. For example, with MarkTransactionAsPaid set and a
            // mapping from "new" to "send", data becomes "&paid=1&status=send". If neither
            // applies, data stays empty but the request is still sent.
            var data = "";
            if (BookingRules.MarkTransactionAsPaid)
            {
                data += $"&paid=1";
            }

            if (statusAfter.Id != statusBefore.Id)
            {
                data += $"&status={statusAfter.Id}";
            }

            return JUpdateOrder(order, data);
        }

        private bool JUpdateOrder(IOrder o, string data)
        {
            // The update counts as successful when the response text contains "OK".
            if (DoGET($"?function=changeOrderStatus&ord_id={o.Id}" + data).Contains("OK"))
            {
                return true;
            }

            return false;
        }

        public override void UpdateDeliveryCostOverPayment(IOrder order, ITransaction.ITransaction transaction)
        {
        }

        public override void AddHistoryLogEntry(IOrder order, ITransaction.ITransaction transaction)
        {
        }
    }
}
