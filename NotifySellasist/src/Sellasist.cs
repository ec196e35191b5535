/*
 * Settles unpaid Sellasist shop orders against incoming transactions through the order-booking
 * framework. NotifySellasist builds a NotifySettings object and a SellasistAutoOrderBooking
 * engine. Its Init hands the engine the account, rules, logger and mail delegate, applies the API
 * settings, and then starts a background thread that runs the base class's processing loop. The
 * engine loads the shop's status list once and caches it. It pages through unpaid orders for each
 * mapped status and turns each JSON record into an Order. When a payment matches, it sends a PUT
 * that marks the order paid and moves it to the mapped status. UpdateReceivedPaymentData depends
 * on the status cache that GetOrders fills first.
 */
using IAutoOrderBooking;
using IAutoOrderBooking.Interface;
using INotify;
using INotify.Events;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Threading;
using System.Windows.Forms;

namespace dorvaRel
{
    /// <summary>
    /// Gateway entry point: it owns the settings object and the engine, and forwards its interface
    /// events to the base class's handlers.
    /// </summary>
    public class NotifySellasist : OrderBookingNotifyBase, INotify4
    {
        /// <summary>
        /// Both objects are created here, so Configure and Init can use NotifySettings at once.
        /// Defaults come from the NotifySettings constructor.
        /// </summary>
        public NotifySellasist()
        {    
            NotifySettings = new NotifySettings();
            _iAutoOrderBooking = new SellasistAutoOrderBooking();
        }

        public override string GateName => "Rozliczanie zamówień w Sellasist";
        public override string GateVer => "1.5";

        /// <summary>
        /// The engine receives the logger, account, rules and mail delegate before SetConnecivity
        /// pushes the API values, so it is fully set up before the thread starts. The engine keeps
        /// the NotifySettings instance that is current at this point, so assigning a new object to
        /// the property later does not reach it.
        /// </summary>
        public override void Init(IAccount.IAccount a, System.Net.Mail.SmtpClient smtpClient)
        {
            base.Init(a, smtpClient);
            _iAutoOrderBooking.Logger = this;
            _iAutoOrderBooking.Account = a;
            _iAutoOrderBooking.BookingRules = NotifySettings;
            _iAutoOrderBooking.SendMailMethod = this.SendMail;
            SetConnecivity();
            LoggingEnabled = NotifySettings.LogDebug;
            // As a background thread, it does not keep the process alive when the foreground
            // threads end.
            var processThread = new Thread(PerformSendNotify)
            {
                IsBackground = true
            };
            processThread.Start();

        }

        /// <summary>
        /// Shows the settings form modally. Only on OK are the connection and logging flag
        /// re-applied and _areHaveWorkToDo signalled. Cancelling leaves the engine unchanged.
        /// </summary>
        public override void Configure(object o)
        {
            using (var f = new FormNotifySettings(this))
            {
                if (f.ShowDialog() == DialogResult.OK)
                {
                    SetConnecivity();
                    LoggingEnabled = NotifySettings.LogDebug;
                    this._areHaveWorkToDo.Set();
                }
            }
        }

        public NotifySettings NotifySettings { get; set; }

        /// <summary>
        /// Passes URL, key, employee ID and latency to the engine, with empty strings in the second
        /// and fifth positions, and then sets login and password. Configure calls it again after
        /// every accepted edit.
        /// </summary>
        public override void SetConnecivity()
        {
            _iAutoOrderBooking.SetConnecivity(NotifySettings.ApiSettings.APIUrl, "", NotifySettings.ApiSettings.APIKey, NotifySettings.ApiSettings.APIEmployeeID, "", NotifySettings.ApiSettings.APILatency);
            _iAutoOrderBooking.SetAuth(NotifySettings.ApiSettings.Login, NotifySettings.ApiSettings.Password);
        }

        /// <summary>
        /// Thread body: it hands the settings and engine to the base class's loop and runs for as
        /// long as that loop does.
        /// </summary>
        private void PerformSendNotify()
        {
            PerformSendNotifyImplementation(NotifySettings, _iAutoOrderBooking);
        }

        /// <summary>
        /// Callers subscribing through the INotify interface are attached to the same base event as
        /// direct subscribers. Both events follow this pattern.
        /// </summary>
        event ExceptionOccurredEventHandler INotify.INotify.ExceptionOccurred
        {
            add
            {
                base.ExceptionOccurred += value;
            }

            remove
            {
                base.ExceptionOccurred -= value;
            }
        }

        event PostToastNotificationEventHandler INotify.INotify.PostToastNotification
        {
            add
            {
                base.PostToastNotification += value;
            }

            remove
            {
                base.PostToastNotification -= value;
            }
        }
    }

    /// <summary>
    /// Booking rules plus API settings. It is marked serializable, so the nested ApiSettings type
    /// has to be serializable as well.
    /// </summary>
    [Serializable]
    public class NotifySettings : NotifySettingsBase, IBookingRules
    {
        /// <summary>
        /// Defaults: orders are not matched by order number, and matched transactions are marked
        /// paid. The processed-comment template is a space-separated list of placeholder tokens.
        /// Latency starts at 1000 ms, the same as the engine's one-second floor. APIKey, Login and
        /// Password are left null until set.
        /// </summary>
        public NotifySettings()
        {
            base.BookByOrderNumber = false;
            base.BookOnlyIfOrderNumberIsProvided = false;
            base.MarkTransactionAsPaid = true;
            base.TransactionProcessedComment = "IdTransakcji DataTransakcji NumerTransakcji KwotaTransakcji NazwaTowaru IdKlienta NazwaKlienta LogId";
            ApiSettings = new ApiSettings();
            ApiSettings.APIEmployeeID = "";
            ApiSettings.APIUrl = "https://nazwa.sellasist.pl/";
            ApiSettings.APILatency = 1000;
        }

        /// <summary>
        /// Holds connection data that SetConnecivity reads each time it runs, so edits take effect
        /// only when it is called again.
        /// </summary>
        public ApiSettings ApiSettings { get; set; }

        #region Implementation of IBookingRules

        /// <summary>
        /// Each IBookingRules member is implemented explicitly by reading and writing the base
        /// property of the same name. The engine, which sees these rules through the interface,
        /// therefore shares the same storage as the base settings.
        /// </summary>
        bool IBookingRules.BookByCustomerNameOrNick { get => base.BookByCustomerNameOrNick; set => base.BookByCustomerNameOrNick = value; }
        bool IBookingRules.BookByCustomerLastname { get => base.BookByCustomerLastname; set => base.BookByCustomerLastname = value; }
        bool IBookingRules.BookByDeliveryNumber { get => base.BookByDeliveryNumber; set => base.BookByDeliveryNumber = value; }
        bool IBookingRules.BookByCustomerEmail { get => base.BookByCustomerEmail; set => base.BookByCustomerEmail = value; }
        bool IBookingRules.BookOnlyIfOrderNumberIsProvided { get => base.BookOnlyIfOrderNumberIsProvided; set => base.BookOnlyIfOrderNumberIsProvided = value; }
        bool IBookingRules.BookOnlyIfCustomerLastnameIsProvided { get => base.BookOnlyIfCustomerLastnameIsProvided; set => base.BookOnlyIfCustomerLastnameIsProvided = value; }
        bool IBookingRules.BookByOrderNumber { get => base.BookByOrderNumber; set => base.BookByOrderNumber = value; }
        string IBookingRules.RequiredOrderNumberPrefix { get => base.RequiredOrderNumberPrefix; set => base.RequiredOrderNumberPrefix = value; }
        string IBookingRules.AllowedOrderNumberPrefixes { get => base.AllowedOrderNumberPrefixes; set => base.AllowedOrderNumberPrefixes = value; }
        bool IBookingRules.BookByOrderInvoiceNumber { get => base.BookByOrderInvoiceNumber; set => base.BookByOrderInvoiceNumber = value; }
        string IBookingRules.OrderInvoiceNumberFieldName { get => base.OrderInvoiceNumberFieldName; set => base.OrderInvoiceNumberFieldName = value; }
        bool IBookingRules.BookByCustomIdentifier { get => base.BookByCustomIdentifier; set => base.BookByCustomIdentifier = value; }
        string IBookingRules.CustomFieldName { get => base.CustomFieldName; set => base.CustomFieldName = value; }
        string IBookingRules.CustomIdentifierFormat { get => base.CustomIdentifierFormat; set => base.CustomIdentifierFormat = value; }
        bool IBookingRules.BookByCustomerNameOrNick2 { get => base.BookByCustomerNameOrNick2; set => base.BookByCustomerNameOrNick2 = value; }
        bool IBookingRules.BookByCustomerLastname2 { get => base.BookByCustomerLastname2; set => base.BookByCustomerLastname2 = value; }
        bool IBookingRules.BookByDeliveryNumber2 { get => base.BookByDeliveryNumber2; set => base.BookByDeliveryNumber2 = value; }
        int IBookingRules.BookingPeriodInDays { get => base.BookingPeriodInDays; set => base.BookingPeriodInDays = value; }
        decimal IBookingRules.ToleranceBelow { get => base.ToleranceBelow; set => base.ToleranceBelow = value; }
        decimal IBookingRules.ToleranceAbove { get => base.ToleranceAbove; set => base.ToleranceAbove = value; }
        bool IBookingRules.BookOnOrderValue { get => base.BookOnOrderValue; set => base.BookOnOrderValue = value; }
        bool IBookingRules.ConvertOrderValueIntoPLNCurrency { get => base.ConvertOrderValueIntoPLNCurrency; set => base.ConvertOrderValueIntoPLNCurrency = value; }
        bool IBookingRules.BookOnlyConfirmedOrders { get => base.BookOnlyConfirmedOrders; set => base.BookOnlyConfirmedOrders = value; }
        bool IBookingRules.BookPayOnDeliveryOrders { get => base.BookPayOnDeliveryOrders; set => base.BookPayOnDeliveryOrders = value; }
        string IBookingRules.PayOnDeliveryOrderStatus { get => base.PayOnDeliveryOrderStatus; set => base.PayOnDeliveryOrderStatus = value; }
        bool IBookingRules.IgnoreToleranceWhenPaidOnDelivery { get => base.IgnoreToleranceWhenPaidOnDelivery; set => base.IgnoreToleranceWhenPaidOnDelivery = value; }
        bool IBookingRules.IncreaseTransportCost { get => base.IncreaseTransportCost; set => base.IncreaseTransportCost = value; }
        bool IBookingRules.MarkTransactionAsPaid { get => base.MarkTransactionAsPaid; set => base.MarkTransactionAsPaid = value; }
        string IBookingRules.PaidFlagName { get => base.PaidFlagName; set => base.PaidFlagName = value; }
        string IBookingRules.PaidStatusName { get => base.PaidStatusName; set => base.PaidStatusName = value; }
        bool IBookingRules.AutoAcceptPayment { get => base.AutoAcceptPayment; set => base.AutoAcceptPayment = value; }
        string IBookingRules.PaymentMethodName { get => base.PaymentMethodName; set => base.PaymentMethodName = value; }
        string IBookingRules.PaymentDataFormat { get => base.PaymentDataFormat; set => base.PaymentDataFormat = value; }
        bool IBookingRules.BookUnrecognizedPayments { get => base.BookUnrecognizedPayments; set => base.BookUnrecognizedPayments = value; }
        bool IBookingRules.CreateInvoice { get => base.CreateInvoice; set => base.CreateInvoice = value; }
        bool IBookingRules.SendMail { get => base.SendMail; set => base.SendMail = value; }
        string IBookingRules.BookedOrderExternalNoteTemplate { get => base.BookedOrderExternalNoteTemplate; set => base.BookedOrderExternalNoteTemplate = value; }
        string IBookingRules.BookedOrderStatusCommentTemplate { get => base.BookedOrderStatusCommentTemplate; set => base.BookedOrderStatusCommentTemplate = value; }
        string IBookingRules.BookedOrderPaymentCommentTemplate { get => base.BookedOrderPaymentCommentTemplate; set => base.BookedOrderPaymentCommentTemplate = value; }
        string IBookingRules.AssignTransactionGroupName { get => base.AssignTransactionGroupName; set => base.AssignTransactionGroupName = value; }
        string IBookingRules.AssignTransactionStatusName { get => base.AssignTransactionStatusName; set => base.AssignTransactionStatusName = value; }
        string IBookingRules.TransactionProcessedComment { get => base.TransactionProcessedComment; set => base.TransactionProcessedComment = value; }
        bool IBookingRules.CourierCODIgnoreTransferAmount { get => base.CourierCODIgnoreTransferAmount; set => base.CourierCODIgnoreTransferAmount = value; }

        #endregion 
    }

    /// <summary>
    /// Plain serializable settings bag. SetConnecivity copies its values into the engine.
    /// </summary>
    [Serializable]
    public class ApiSettings
    {
        public string APIUrl { get; set; }
        public string APIKey { get; set; }
        public string APIEmployeeID { get; set; }

        /// <summary>
        /// Milliseconds. The engine treats any value below 1000 as 1000 for both the pause between
        /// requests and the request timeout.
        /// </summary>
        public int APILatency { get; set; }

        public string Login { get; set; }

        public string Password { get; set; }
    }

    /// <summary>
    /// Sellasist-specific engine that supplies the web-request details, the order download and the
    /// payment update to the AutoOrderBookingWeb base.
    /// </summary>
    public class SellasistAutoOrderBooking : AutoOrderBookingWeb
    {
        /// <summary>
        /// Page size for order queries. A page returning this many rows is taken as a sign that
        /// another page may follow.
        /// </summary>
        private const int RESULT_LIMIT = 50;
        /// <summary>
        /// Matched against the upper-cased payment method name to detect cash on delivery,
        /// alongside the numeric cod flag.
        /// </summary>
        private const string COD_STRING = "POBR";
        /// <summary>
        /// Key read from the first shipment in an order's details to get the delivery number.
        /// </summary>
        private const string TRACKING_NUMBER_FIELD = "tracking_number";

        public override string BookingSystem => "Sellasist";

        #region AutoOrderBookingWeb impelementation

        /// <summary>
        /// Sleeps for the larger of the configured latency and one second: 500 sleeps 1000 ms, and
        /// 2500 sleeps 2500 ms.
        /// </summary>
        protected override void DoRequestLatency()
        {
            System.Threading.Thread.Sleep(_APILatency > 1000 ? _APILatency : 1000);
        }

        protected override HttpWebRequest CreateRequest(string url)
        {
            // The JSON content type and the apiKey header are added to every request the base
            // builds through this override.
            var req = base.CreateRequest(url);
            req.ContentType = "application/json";
            // The timeout is a hundred times the configured latency in milliseconds, so 1000 gives
            // 100 seconds. The one-second floor of DoRequestLatency applies here too.
            req.Timeout = 100 * (_APILatency > 1000 ? _APILatency : 1000);
            req.Headers["apiKey"] = _APIKey;
            return req;
        }

        /// <summary>
        /// The body is returned unchanged; every caller here parses the JSON or tests for
        /// substrings itself.
        /// </summary>
        protected override string ParseResponseBody(string responseBody)
        {
            return responseBody;
        }

        /// <summary>
        /// A 404 whose details contain "No records found" is how an empty order query reports
        /// itself, so that one case skips the base handling. Every other failure goes on to the
        /// base handler.
        /// </summary>
        protected override void HandleWebException(WebException ex, HttpWebRequest req, string resDetails)
        {
            // wyjatek gdy brak zamowien
            if ((ex.Response as HttpWebResponse) != null
                && (ex.Response as HttpWebResponse).StatusCode == HttpStatusCode.NotFound
                && resDetails.Contains("No records found"))
            {
                return;
            }
            base.HandleWebException(ex, req, resDetails);
        }

        /// <summary>
        /// Requests the status list and judges success only by whether the body contains the text
        /// "id", without parsing JSON. A wrong body or an exception is shown in a message box and
        /// yields false.
        /// </summary>
        public override bool TestConnectivity()
        {
            try
            {
                var token = DoGET(_APIUrl.TrimEnd('/') + "/api/v1/statuses");

                if (token.Contains("id"))
                {
                    return true;
                }
                else
                {
                    Logger.MsgBox("Niepoprawana odpowiedź:\r\n" + token);
                    return false;
                }
            }
            catch (Exception ex)
            {
                Logger.MsgBox("Błąd:\r\n" + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Loads the status list on the first call and then serves the cached list for the life of
        /// this engine. Statuses added in the shop later are not picked up. Every section gets
        /// IsPaid = false. A parse or field error is rethrown with the raw response attached.
        /// </summary>
        public override List<Section> GetOrderStates()
        {
            if (_orderStatuses.Count == 0)
            {
                var result = DoGET(_APIUrl.TrimEnd('/') + "/api/v1/statuses");

                try
                {
                    var _statuses = JArray.Parse(result);
                    _orderStatuses = _statuses.Select(status => new Section
                    {
                        Id = status["id"].Value<string>(),
                        Caption = status["name"].Value<string>(),
                        IsPaid = false
                    }).ToList();
                }
                catch (Exception ex)
                {
                    throw new Exception($"Błąd pobierania informacji o statusach:{Environment.NewLine}{ex.Message}{Environment.NewLine}{result}");
                }

            }
            return _orderStatuses;
        }

        /// <summary>
        /// Fetches one page of unpaid orders for a single status. It returns the orders that were
        /// decoded and reports through hasMorePages whether the page was full.
        /// </summary>
        private List<Order> GetOrders(string statusId, int offset, out bool hasMorePages)
        {
            hasMorePages = false;
            List<Order> _resultOrders = new List<Order>();
            string json = "";

            try
            {
                // With BookingPeriodInDays = 7, the query starts at midnight seven days before
                // today. %20 encodes the space before 00:00:00 in the URL.
                var dateFrom = DateTime.Now.AddDays(-1 * BookingRules.BookingPeriodInDays).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
                var apiRequest = $"/api/v1/orders?status_id={statusId}&payment_status=unpaid&currency={Account.AccountCurrency}&date_from={dateFrom}%2000:00:00&limit={RESULT_LIMIT}&offset={offset}";
                json = DoGET(_APIUrl.TrimEnd('/') + apiRequest);

                // The empty-result text is checked before parsing, so such a body returns an empty
                // list with hasMorePages still false.
                if (json.Contains("No records found"))
                {
                    return _resultOrders;
                }

                var _orders = JArray.Parse(json);

                if (_orders.Count > 0)
                {
                    // For 120 matching orders, pages of 50, 50 and 20 come back, and the third
                    // ends the loop. With exactly 50, one extra request returns nothing.
                    if (_orders.Count >= RESULT_LIMIT)
                    {
                        hasMorePages = true;
                    }

                    foreach (var _order in _orders)
                    {
                        // Each row's payment status is checked again here, so a row the server
                        // returns as anything other than unpaid is skipped.
                        if (_order["payment"]["status"].Value<string>() == "unpaid")
                        {
                            JObject _orderDetails = null;
                            // Order details cost one extra GET per order, so they are fetched only
                            // when delivery-number or invoice-number matching is on.
                            if (BookingRules.BookByDeliveryNumber || BookingRules.BookByOrderInvoiceNumber)
                            {
                                _orderDetails = GetOrder(_order["id"].Value<string>());
                            }

                            try
                            {
                                // Id and OrderNumber both take the shop order id. The order is
                                // pay-on-delivery if the payment name contains POBR in any case or
                                // cod equals 1. The delivery number is the first shipment's
                                // trimmed tracking number, or empty. Customer is name plus
                                // surname, trimmed. A missing email, surname or company becomes an
                                // empty string.
                                var o = new Order()
                                {
                                    Id = _order["id"].Value<string>(),
                                    CreateDate = _order["date"].Value<DateTime>(),
                                    OrderNumber = _order["id"].Value<string>(),
                                    OrderStatus = _order["status"]["id"].Value<string>(),
                                    PayOnDelivery = ((_order["payment"]["name"].Value<string>() ?? "").ToUpper().Contains(COD_STRING) || _order["payment"]["cod"].Value<int>() == 1),
                                    DeliveryNumber = ((_orderDetails != null) && (_orderDetails["shipments"] != null) && (_orderDetails["shipments"].Value<JArray>().Count > 0)) ? (_orderDetails["shipments"].Value<JArray>()[0][TRACKING_NUMBER_FIELD]?.Value<string>() ?? "").Trim() : "",
                                    OrderItem = "Zamówienie ze sklepu " + _order["id"].ToString(),
                                    OrderValue = _order["total"].Value<decimal>(),
                                    Customer = (_order["bill_address"]["name"].Value<string>() + " " + _order["bill_address"]["surname"].Value<string>()).Trim(),
                                    CustomerEmail = _order["email"].Value<string>() ?? "",
                                    CustomerLastname = _order["bill_address"]["surname"].Value<string>() ?? "",
                                    CustomerCompany = _order["bill_address"]["company_name"].Value<string>() ?? "",
                                    OrderInvoiceNumber = ((_orderDetails != null) && (_orderDetails["document_number"] != null)) ? (_orderDetails["document_number"].Value<string>() ?? "").Trim() : ""
                                };
                                _resultOrders.Add(o);
                            }
                            catch (Exception ex)
                            {
                                // The rethrow is caught by the outer handler below and wrapped
                                // again. The final message therefore holds the order's JSON as
                                // well as the whole page.
                                throw new Exception($"{BookingSystem}: Błąd przy dekodowaniu zamówienia: {ex.Message}\r\nDane:\r\n" + _order.ToString());
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The status caption comes from the cache loaded by GetOrderStates. It is blank
                // when the id is not cached. The original exception is kept as the inner
                // exception.
                throw new Exception($"{BookingSystem}: Wystąpił błąd przy pobieraniu zamówień o statusie '" + _orderStatuses.Where(w => w.Id == statusId).Select(s => s.Caption).SingleOrDefault() + $"'.\r\n{ex.Message}\r\nDane:\r\n" + json, ex);
            }
            return _resultOrders;
        }

        /// <summary>
        /// Collects the before-booking statuses of every mapping flagged for booking and pages
        /// through each one in turn. If none are flagged, it shows a message and returns an empty
        /// list. An exception on any page ends the whole download.
        /// </summary>
        public override List<Order> GetOrders()
        {
            var res = new List<Order>();
            var statuses = BookingRules.BookingSectionMappings.Where(s => s.BookTransactionInSection).Select(s => s.SectionBeforeBooking).ToArray();

            if (statuses.Length == 0)
            {
                Logger.MsgBox("Wybierz przynajmniej jeden ze statusów zamówień do księgowania.");
                return res;
            }

            // Called to fill the status cache, which the error messages in the page fetch and the
            // later payment update both read.
            GetOrderStates();
            foreach (string status in statuses)
            {
                int offset = 0;
                bool hasMorePages = false;
                do
                {
                    hasMorePages = false;
                    Logger.LogMsg($"Pobieranie zamówień... {status}/{offset}/{res.Count}", false);
                    var _orders = GetOrders(status, offset, out hasMorePages);
                    res.AddRange(_orders);
                    // The offset moves forward by one page size. The loop stops after the first
                    // page that returned fewer than RESULT_LIMIT rows.
                    offset += RESULT_LIMIT;
                }
                while (hasMorePages);
            }

            return res;
        }

        /// <summary>
        /// Finds the single mapping whose before-booking section equals the order's status; Single
        /// throws if there are none or several. The mapping's before and after statuses must both
        /// be in the status cache, or an exception is thrown. When MarkTransactionAsPaid is off,
        /// the method returns false without contacting the shop.
        /// </summary>
        public override bool UpdateReceivedPaymentData(IOrder order, ITransaction.ITransaction transaction, decimal amount)
        {
            bool result = false;

            var mapping = BookingRules.BookingSectionMappings.Where(s => s.SectionBeforeBooking == order.OrderStatus).Single();
            var oldStatus = _orderStatuses.Where(os => os.Id == mapping.SectionBeforeBooking).FirstOrDefault();
            var newStatus = _orderStatuses.Where(os => os.Id == mapping.SectionAfterBooking).FirstOrDefault();

            if (oldStatus == null || newStatus == null) throw new Exception($"Brak informacji o zmapowanych sekcjach w {BookingSystem}.");

            if (BookingRules.MarkTransactionAsPaid)
            {
                // The status id is parsed as an int for the JSON body, so a non-numeric id throws
                // a FormatException.
                result = AddPaymentInfo(order, transaction, amount, int.Parse(newStatus.Id));
            }

            return result;
        }

        /// <summary>
        /// Fetches one order's full record. A parse failure propagates into the page fetch's catch
        /// block and aborts that page.
        /// </summary>
        private JObject GetOrder(string id)
        {
            return JObject.Parse(DoGET(_APIUrl.TrimEnd('/') + "/api/v1/orders/" + id));
        }

        private bool AddPaymentInfo(IOrder order, ITransaction.ITransaction transaction, decimal amount, int statusId)
        {
            // Starts from a template with id and status. The payment fields are added below, so
            // the body sets the new status, marks the order paid, and records the amount paid.
            var pullRequest = JObject.Parse(@"
{
      ""id"":"""",
      ""status"":0
}
");
            pullRequest["id"] = order.Id.ToString();
            pullRequest["status"] = statusId;
            pullRequest["payment_status"] = "paid";
            pullRequest["paid"] = amount;

            // For order 123, status 5 and amount 99.90, the compact body is
            // {"id":"123","status":5,"payment_status":"paid","paid":99.90}. Success is decided
            // only by whether the response text contains "success" in quotes.
            var result = DoPUT(_APIUrl.TrimEnd('/') + "/api/v1/orders/" + order.Id, pullRequest.ToString(Newtonsoft.Json.Formatting.None));

            if (result.Contains("\"success\""))
                return true;
            else
                return false;
        }

        #endregion

        /// <summary>
        /// Empty override: when the base calls it, no request is sent to Sellasist.
        /// </summary>
        public override void UpdateDeliveryCostOverPayment(IOrder order, ITransaction.ITransaction transaction)
        {
        }

        /// <summary>
        /// Empty override: no history entry is written to the shop.
        /// </summary>
        public override void AddHistoryLogEntry(IOrder order, ITransaction.ITransaction transaction)
        {
        }
    }
}
