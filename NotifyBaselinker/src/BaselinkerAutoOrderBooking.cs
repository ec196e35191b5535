using IAutoOrderBooking;
using IAutoOrderBooking.Interface;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;

namespace dorvaRel
{
    /// <summary>
    /// Księgowanie wpłat na zamówieniach w BaseLinker: każde wywołanie API to POST na adres
    /// connector.php z polami method i parameters (JSON) oraz tokenem w nagłówku X-BLToken.
    /// </summary>
    public class BaselinkerAutoOrderBooking : AutoOrderBookingWeb
    {
        const int RESULT_LIMIT = 100;

        /// <summary>
        /// Kwota już wpłacona na zamówieniu (payment_done); setOrderPayment ustawia kwotę łączną, nie dopisuje wpłaty.
        /// </summary>
        private readonly Dictionary<string, decimal> _paymentsDone = new Dictionary<string, decimal>();

        public override string BookingSystem
        {
            get
            {
                return "BaseLinker";
            }
        }

        #region Komunikacja z API

        protected override HttpWebRequest CreateRequest(string url)
        {
            var req = base.CreateRequest(url);
            req.ContentType = "application/x-www-form-urlencoded";
            req.Headers["X-BLToken"] = _APIKey;
            return req;
        }

        protected override string ParseResponseBody(string responseBody)
        {
            // Błąd zwracany jest w zwykłej odpowiedzi: status "ERROR" z kodem i opisem.
            var response = JObject.Parse(responseBody);
            if (response["status"] == null || response["status"].Value<string>() != "SUCCESS")
            {
                throw new FormatException("Serwer API zwrócił komunikat błędu: " + response["error_code"] + " " + response["error_message"] + "\r\nDane:\r\n" + responseBody);
            }

            return responseBody;
        }

        /// <summary>
        /// Wywołuje metodę API z parametrami i zwraca odpowiedź.
        /// </summary>
        private JObject JCall(string method, JObject parameters)
        {
            return JObject.Parse(DoPOST(_APIUrl, "method=" + UrlEncode(method) + "&parameters=" + UrlEncode(parameters.ToString(Formatting.None))));
        }

        private static long ToUnixTime(DateTime date)
        {
            return new DateTimeOffset(date).ToUnixTimeSeconds();
        }

        public override bool TestConnectivity()
        {
            return JCall("getOrderStatusList", new JObject())["statuses"] != null;
        }

        public override List<Section> GetOrderStates()
        {
            if (_orderStatuses.Count == 0)
            {
                var response = JCall("getOrderStatusList", new JObject());
                try
                {
                    _orderStatuses = response["statuses"].Value<JArray>().Select(status => new Section
                    {
                        Id = status["id"].Value<string>(),
                        Caption = status["name"].Value<string>(),
                        IsPaid = false
                    }).ToList();
                }
                catch (Exception ex)
                {
                    throw new Exception("Błąd pobierania informacji o statusach:\r\n" + ex.Message + "\r\n" + response.ToString());
                }
            }

            return _orderStatuses;
        }

        private string JGetInvoiceNumber(string orderId)
        {
            var invoices = JCall("getInvoices", new JObject { ["order_id"] = int.Parse(orderId) })["invoices"].Value<JArray>();
            // Ostatnia faktura zamówienia; pole "number", chyba że ustawiono inne.
            return invoices.Count > 0 ? invoices[invoices.Count - 1][String.IsNullOrEmpty(BookingRules.OrderInvoiceNumberFieldName) ? "number" : BookingRules.OrderInvoiceNumberFieldName].Value<string>() ?? "" : "";
        }

        private static string Field(JToken o, string name)
        {
            return o[name] != null && o[name].Type != JTokenType.Null ? o[name].Value<string>() ?? "" : "";
        }

        public override List<Order> GetOrders()
        {
            var ret = new List<Order>();

            var statusIds = BookingRules.BookingSectionMappings.Where(s => s.BookTransactionInSection).Select(s => s.SectionBeforeBooking).ToArray();
            if (statusIds.Length == 0)
            {
                Logger.MsgBox("Wybierz przynajmniej jeden ze statusów zamówień do księgowania.");
                return ret;
            }

            GetOrderStates();
            _paymentsDone.Clear();
            long dateFrom = ToUnixTime(DateTime.Today.AddDays(-1 * BookingRules.BookingPeriodInDays));

            foreach (string statusId in statusIds)
            {
                int idFrom = 0;
                bool dataLeft;
                do
                {
                    dataLeft = false;
                    Logger.LogMsg($"Pobieranie zamówień... {statusId}/{idFrom}/{ret.Count}", false);
                    var parameters = new JObject
                    {
                        ["status_id"] = int.Parse(statusId),
                        ["date_from"] = dateFrom,
                        ["get_unconfirmed_orders"] = !BookingRules.BookOnlyConfirmedOrders
                    };
                    // Kolejna strona (po 100 zamówień) od następnego numeru zamówienia.
                    if (idFrom > 0) parameters["id_from"] = idFrom;
                    var orders = JCall("getOrders", parameters)["orders"].Value<JArray>();
                    dataLeft = orders.Count >= RESULT_LIMIT;

                    foreach (JToken item in orders)
                    {
                        try
                        {
                            string id = item["order_id"].Value<string>();
                            idFrom = Math.Max(idFrom, item["order_id"].Value<int>() + 1);

                            var products = item["products"] != null ? item["products"].Value<JArray>() : new JArray();
                            decimal value = products.Sum(p => p["price_brutto"].Value<decimal>() * p["quantity"].Value<decimal>()) + (item["delivery_price"] != null ? item["delivery_price"].Value<decimal>() : 0m);
                            decimal paymentDone = item["payment_done"] != null ? item["payment_done"].Value<decimal>() : 0m;
                            // Zamówienia opłacone w całości są pomijane.
                            if (paymentDone >= value) continue;

                            string customer = Field(item, "invoice_fullname") != "" ? Field(item, "invoice_fullname") : Field(item, "delivery_fullname");
                            var order = new Order
                            {
                                Id = id,
                                CreateDate = DateTimeOffset.FromUnixTimeSeconds(item["date_add"].Value<long>()).LocalDateTime,
                                OrderNumber = id,
                                OrderNumberAlternative = Field(item, "shop_order_id"),
                                OrderInvoiceNumber = BookingRules.BookByOrderInvoiceNumber ? JGetInvoiceNumber(id) : "",
                                OrderCustomField = String.IsNullOrEmpty(BookingRules.CustomFieldName) ? "" : Field(item, BookingRules.CustomFieldName),
                                OrderStatus = item["order_status_id"].Value<string>(),
                                OrderComment = Field(item, "admin_comments"),
                                PayOnDelivery = Field(item, "payment_method_cod") == "1",
                                DeliveryNumber = Field(item, "delivery_package_nr"),
                                OrderItem = String.Join(", ", products.Select(p => Field(p, "name"))),
                                OrderValue = value,
                                Customer = customer,
                                CustomerCompany = Field(item, "invoice_company") != "" ? Field(item, "invoice_company") : Field(item, "delivery_company"),
                                CustomerNick = Field(item, "user_login"),
                                CustomerEmail = Field(item, "email"),
                                CustomerLastname = customer
                            };
                            FixCustomerLastname(order);

                            // To samo zamówienie może wrócić pod kilkoma statusami; liczy się pierwsze.
                            if (!ret.Any(w => w.Id == order.Id))
                            {
                                ret.Add(order);
                                _paymentsDone[order.Id] = paymentDone;
                            }
                        }
                        catch (Exception ex)
                        {
                            throw new Exception($"{BookingSystem}: Błąd przy dekodowaniu zamówienia: {ex.Message}\r\nDane:\r\n" + item.ToString());
                        }
                    }
                }
                while (dataLeft);
            }

            return ret;
        }

        public override bool UpdateReceivedPaymentData(IOrder order, ITransaction.ITransaction transaction, decimal amount)
        {
            var mapping = BookingRules.BookingSectionMappings.Where(s => s.SectionBeforeBooking == order.OrderStatus).Single();
            var oldStatus = _orderStatuses.Where(os => os.Id == mapping.SectionBeforeBooking).FirstOrDefault();
            var newStatus = _orderStatuses.Where(os => os.Id == mapping.SectionAfterBooking).FirstOrDefault();

            if (oldStatus == null || newStatus == null) throw new Exception($"Brak informacji o zmapowanych sekcjach w {BookingSystem}.");

            decimal paymentDone;
            _paymentsDone.TryGetValue(order.Id, out paymentDone);
            var parameters = new JObject
            {
                ["order_id"] = int.Parse(order.Id),
                ["payment_done"] = paymentDone + amount,
                ["payment_date"] = ToUnixTime(transaction.TransactionBookingDate),
                ["payment_comment"] = String.IsNullOrEmpty(BookingRules.BookedOrderPaymentCommentTemplate) ? "" : GetBookedOrderExternalNote(BookingRules.BookedOrderPaymentCommentTemplate, order, transaction)
            };
            // Odpowiedź inna niż SUCCESS rzuca wyjątek w ParseResponseBody.
            JCall("setOrderPayment", parameters);

            // Status zmieniany dopiero po zapisaniu wpłaty i tylko, gdy mapowanie wskazuje inny.
            if (oldStatus.Id != newStatus.Id)
            {
                JCall("setOrderStatus", new JObject { ["order_id"] = int.Parse(order.Id), ["status_id"] = int.Parse(newStatus.Id) });
            }

            return true;
        }

        #endregion
    }
}
