/*
 * Connects a CS-Cart store to the order-booking notifier. NotifyCSCart gives a
 * CSCartAutoOrderBooking engine its settings, logger, account and mail callback, then runs the
 * base class notify loop on a background thread that shares that engine and those settings.
 * NotifySettings holds the booking rules, exposed to the engine through IBookingRules, plus the
 * CS-Cart connection data in ApiSettings. The engine talks JSON to the CS-Cart REST API. It caches
 * the store's order statuses, pages through the orders in each status that a mapping marks as
 * bookable, and turns them into Order objects. It then moves a booked order to its mapped target
 * status with a PUT.
 */
using INotify;
using System;
using System.Net.Mail;
using System.Threading;
using IAutoOrderBooking.Interface;
using ITransaction;
using IAccount;
using System.Windows.Forms;
using System.Collections.Generic;
using IAutoOrderBooking;
using System.Net;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace dorvaRel
{
    public class NotifyCSCart : OrderBookingNotifyBase, INotify4
    {
        /// <summary>
        /// Both objects are created here so that Init and Configure can use them without null
        /// checks. NotifySettings starts with the defaults set in its own constructor.
        /// </summary>
        public NotifyCSCart()
        {
            NotifySettings = new NotifySettings();
            _iAutoOrderBooking = new CSCartAutoOrderBooking();
        }

        public override string GateName => "Rozliczanie zamówień w CS-Cart";

        public override string GateVer => "1.1";

        #region Overrides methods
        /// <summary>
        /// The order of steps matters. The engine gets its logger, account, rules and mail callback
        /// before SetConnecivity pushes the connection data. All of this happens before the
        /// background thread starts reading the same engine and settings.
        /// </summary>
        public override void Init(IAccount.IAccount a, SmtpClient smtpClient)
        {
            base.Init(a, smtpClient);
            _iAutoOrderBooking.Logger = this;
            _iAutoOrderBooking.Account = a;
            _iAutoOrderBooking.BookingRules = NotifySettings;
            _iAutoOrderBooking.SendMailMethod = SendMail;

            SetConnecivity();

            LoggingEnabled = NotifySettings.LogDebug;

            // Because the thread is a background thread, it does not keep the process alive.
            // Nothing here keeps a reference to stop or join it.
            Thread notifyThread = new Thread(new ThreadStart(PerformSendNotify));
            notifyThread.IsBackground = true;
            notifyThread.Start();
        }

        public override void Configure(object o)
        {
            using (FormNotifySettings form = new FormNotifySettings(this))
            {
                // The connection, logging and _areHaveWorkToDo are touched again only when the
                // dialog closes with OK. Any other result leaves the running engine as it was.
                if (form.ShowDialog() == DialogResult.OK)
                {
                    SetConnecivity();
                    LoggingEnabled = NotifySettings.LogDebug;
                    _areHaveWorkToDo.Set();
                }
            }
        }
        #endregion

        #region Notification settings
        public NotifySettings NotifySettings { get; set; }
        #endregion

        #region Misc private methods
        /// <summary>
        /// Pushes the API URL, key, employee id and latency into the engine, filling two of its
        /// string parameters with empty strings. Login and password go in separately through
        /// SetAuth. Both Init and Configure call this, so it must be safe to run more than once.
        /// </summary>
        public override void SetConnecivity()
        {
            _iAutoOrderBooking.SetConnecivity(NotifySettings.ApiSettings.APIUrl, "", NotifySettings.ApiSettings.APIKey, NotifySettings.ApiSettings.APIEmployeeID, "", NotifySettings.ApiSettings.APILatency);
            _iAutoOrderBooking.SetAuth(NotifySettings.ApiSettings.Login, NotifySettings.ApiSettings.Password);
        }

        /// <summary>
        /// Entry point of the background thread. It hands the instance's settings and engine to the
        /// base implementation, which therefore works on the same objects that Configure updates.
        /// </summary>
        private void PerformSendNotify()
        {
            PerformSendNotifyImplementation(NotifySettings, _iAutoOrderBooking);
        }
        #endregion

        #region INotify events
        /// <summary>
        /// These explicit interface events forward add and remove to the base class events.
        /// Handlers attached through INotify.INotify are thus raised by the base class code.
        /// </summary>
        event INotify.Events.ExceptionOccurredEventHandler INotify.INotify.ExceptionOccurred
        {
            add { base.ExceptionOccurred += value; }
            remove { base.ExceptionOccurred -= value; }
        }

        event INotify.Events.PostToastNotificationEventHandler INotify.INotify.PostToastNotification
        {
            add { base.PostToastNotification += value; }
            remove { base.PostToastNotification -= value; }
        }
        #endregion
    }

    /// <summary>
    /// Serializable Settings Class
    /// </summary>
    [Serializable]
    public class NotifySettings : NotifySettingsBase, IBookingRules
    {
        #region Constructors
        public NotifySettings()
        {
            //set default values for some of the basic fields
            BookByOrderNumber = false;
            // Along with the line above, these defaults turn off booking by order number and by
            // required order number, while transactions are marked as paid by default. The comment
            // template is a space-separated list of tokens.
            BookOnlyIfOrderNumberIsProvided = false;
            MarkTransactionAsPaid = true;
            TransactionProcessedComment = $"IdTransakcji DataTransakcji NumerTransakcji KwotaTransakcji NazwaTowaru IdKlienta NazwaKlienta LogId";

            // ApiSettings is created here so that SetConnecivity can read its members right after
            // construction. The latency default of 1000 ms equals the floor applied in
            // DoRequestLatency and CreateRequest, so raising it above 1000 slows every request.
            ApiSettings = new ApiSettings();
            ApiSettings.APIEmployeeID = "";
            ApiSettings.APIUrl = "https://twoja_domena/api/2.0";
            ApiSettings.APILatency = 1000;
        }
        #endregion
        #region Custom properties
        /// <summary>
        /// This is read only by NotifyCSCart.SetConnecivity. Changes reach the engine after the
        /// next Init or an OK in Configure.
        /// </summary>
        public ApiSettings ApiSettings { get; set; }
        #endregion
        #region IBookingRules Members

        /// <summary>
        /// Each IBookingRules member is an explicit implementation that reads and writes the base
        /// property of the same name. The engine, which sees these settings only as IBookingRules,
        /// therefore shares one set of values with the base class.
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
        #endregion IBookingRules Members
    }

    /// <summary>
    /// A serializable holder for the CS-Cart connection. APILatency is in milliseconds, because it
    /// ends up in Thread.Sleep and HttpWebRequest.Timeout.
    /// </summary>
    [Serializable]
    public class ApiSettings
    {
        public string APIUrl { get; set; }
        public string APIKey { get; set; }
        public string APIEmployeeID { get; set; }
        public int APILatency { get; set; }

        public string Login { get; set; }
        public string Password { get; set; }
    }

    /// <summary>
    /// Implements the store-specific steps over CS-Cart's REST API. _orderStatuses is filled by
    /// GetOrderStates and read by order parsing and status updates, so it must be loaded before
    /// those run.
    /// </summary>
    public class CSCartAutoOrderBooking : AutoOrderBookingWeb
    {
        #region Global constants and variables
        /// <summary>
        /// The page size for every list request and the factor for the request timeout. A page that
        /// comes back with this many orders makes the caller ask for the next page.
        /// </summary>
        private const int RESULT_LIMIT = 100;
        /// <summary>
        /// Searched for in the upper-cased status caption. Orders whose status caption contains it
        /// are treated as pay-on-delivery.
        /// </summary>
        private const string COD_STRING = "POBR";
        /// <summary>
        /// The JSON key read from the /shipments/{id} response.
        /// </summary>
        private const string TRACKING_NUMBER_FIELD = "tracking_number";
        #endregion Global constants and variables

        #region Overridden properties
        public override string BookingSystem => "CS-Cart";
        #endregion Overridden properties

        #region Overriden methods
        protected override void DoRequestLatency()
        {
            // Waits at least one second between requests. A latency of 500 sleeps 1000 ms, and a
            // latency of 2500 sleeps 2500 ms.
            Thread.Sleep(_APILatency > 1000 ? _APILatency : 1000);
        }


        protected override HttpWebRequest CreateRequest(string url)
        {
            HttpWebRequest request = base.CreateRequest(url);
            request.ContentType = "application/json";
            // The timeout grows with the configured latency. With the default of 1000 ms,
            // RESULT_LIMIT times 1000 gives a 100000 ms timeout, or 100 s. A latency below 1000 ms
            // is raised to that floor here too.
            request.Timeout = RESULT_LIMIT * (_APILatency > 1000 ? _APILatency : 1000);

            // Every request built here carries the basic authorization header together with the
            // JSON content type.
            AddBasicAuthorization(request);

            return request;
        }

        protected override string ParseResponseBody(string responseBody)
        {
            // Returns the body unchanged. The callers parse the JSON themselves with JObject.
            return responseBody;
        }

        //convert .NET DateTime to epoch timestamp format
        private static long ConvertToTimestamp(DateTime value)
        {
            // The epoch is built with Unspecified kind, which ToLocalTime treats as UTC, so it is
            // shifted into local time. Subtracting it from a local value such as DateTime.Now
            // gives seconds since the epoch, and the cast drops any fraction.
            TimeSpan elapsedTime = value - new DateTime(1970, 1, 1, 0, 0, 0, 0).ToLocalTime();
            return (long)elapsedTime.TotalSeconds;
        }

        //convert epoch timestamp into .NET DateTime format
        private static DateTime UnixTimeStampToDateTime(long unixTimeStamp)
        {
            System.DateTime dtDateTime = new DateTime(1970, 1, 1, 0, 0, 0, 0, System.DateTimeKind.Utc);
            // Adds the seconds to the UTC epoch and converts to local time. For example, 86400
            // becomes 2 January 1970 00:00 UTC, shown in local time.
            dtDateTime = dtDateTime.AddSeconds(unixTimeStamp).ToLocalTime();
            return dtDateTime;
        }

        /// <summary>
        /// Tests connectivity
        /// </summary>
        /// <returns>result bool</returns>
        public override bool TestConnectivity()
        {
            // Any reply containing "status_id" counts as success. Any other body, and any
            // exception, is shown in a message box and returns false, so no exception escapes this
            // method.
            try
            {
                string response = DoGET(_APIUrl.TrimEnd('/') + $"/statuses?items_per_page={RESULT_LIMIT}");

                if (response.Contains("status_id"))
                {
                    return true;
                }
                else
                {
                    Logger.MsgBox("Niepoprawana odpowiedź:\r\n" + response);
                }
            }
            catch(Exception e)
            {
                Logger.MsgBox("Błąd:\r\n" + e.Message);
            }

            return false;
        }

        /// <summary>
        /// Pobiera dostępne statusy - na ich podstawie można wyświetlić listę rozwijaną wyboru statusów
        /// </summary>
        /// <returns>lista statusów</returns>
        public override List<Section> GetOrderStates()
        {
            // Statuses are fetched only while the cache is empty, and only the first RESULT_LIMIT
            // are requested. A failed DoGET propagates as is, while a parse error is wrapped
            // together with the raw response.
            if (_orderStatuses.Count == 0)
            {
                string response = DoGET(_APIUrl.TrimEnd('/') + $"/statuses?items_per_page={RESULT_LIMIT}");

                try
                {
                    JObject responseObj = JObject.Parse(response);

                    // Id takes the status code, which order filters and the PUT in
                    // UpdateReceivedPaymentData use. Caption takes the description, which the
                    // pay-on-delivery check searches. IsPaid is always false.
                    _orderStatuses = responseObj["statuses"].Value<JArray>().Select(status => new Section()
                    {
                        Id = status["status"].Value<string>(),
                        Caption = status["description"].Value<string>(),
                        IsPaid = false
                    }).ToList();
                }
                catch (Exception e)
                {
                    throw new Exception("Błąd pobierania informacji o statusach:" + Environment.NewLine + e.Message + Environment.NewLine + response);
                }
            }

            return _orderStatuses;
        }

        /// <summary>
        /// Reads one page of orders in one status, limited to orders updated within
        /// BookingPeriodInDays. hasMorePages is set only when the page is full, so exactly 100
        /// matching orders costs one more request that returns an empty page. Every error is
        /// rethrown wrapped with the status caption and the raw response.
        /// </summary>
        private List<Order> GetOrders(string statusId, int page, out bool hasMorePages)
        {
            hasMorePages = false;

            List<Order> outputOrderList = new List<Order>();

            string response = "";

            try
            {
                //Get earliest date
                DateTime notOlderThan = DateTime.Now.AddDays(-1 * BookingRules.BookingPeriodInDays);
                // For example, with BookingPeriodInDays set to 7, updated_at_from is the epoch
                // second of this moment seven days ago, and page counts from 1.
                string orderPath = $"/orders?status={statusId}&updated_at_from={ConvertToTimestamp(notOlderThan)}&items_per_page={RESULT_LIMIT}&page={page}";
                response = DoGET(_APIUrl.TrimEnd('/') + orderPath);
                JObject jOrders = JObject.Parse(response);
                JArray orders = jOrders["orders"].Value<JArray>();

                if (orders.Count > 0)
                {
                    if (orders.Count >= RESULT_LIMIT)
                    {
                        hasMorePages = true;
                    }

                    foreach (JObject jOrder in orders)
                    {
                        string orderId = jOrder["order_id"].Value<string>();
                        // Single throws unless the order's status code appears exactly once in the
                        // cache. That is why the public GetOrders loads the statuses first.
                        bool orderIsSentPobranie = _orderStatuses.Where(s => s.Id == jOrder["status"].Value<string>()).Single().Caption.ToUpper().Contains(COD_STRING) ? true : false;

                        string trackingNumber = "";

                        // The tracking number is fetched only for pay-on-delivery orders when
                        // booking by delivery number is enabled. Each such order costs two extra
                        // GET requests plus the latency wait.
                        if (BookingRules.BookByDeliveryNumber && orderIsSentPobranie)
                        {
                            JObject jOrderDetails = JObject.Parse(JGetOrder(orderId));
                            string jSingleShipment = "";

                            // Without a shipment_ids key, jSingleShipment stays empty, so no
                            // shipment is requested and DeliveryNumber is left empty.
                            if (jOrderDetails["shipment_ids"] != null)
                            {
                                jSingleShipment = jOrderDetails["shipment_ids"].Value<string>() ?? "";

                                if (jSingleShipment.Contains(",")) //przy więcej niż jednej paczce w zamówieniu numer przesyłki nie jest jednoznaczny
                                {
                                    jSingleShipment = "";
                                }
                            }

                            if (!String.IsNullOrEmpty(jSingleShipment))
                            {
                                string jOrderShipment = "";

                                try
                                {
                                    jOrderShipment = JGetOrderShipment(jSingleShipment);

                                    trackingNumber = JObject.Parse(jOrderShipment)[TRACKING_NUMBER_FIELD].Value<string>() ?? "";
                                }
                                catch (Exception e)
                                {
                                    // This wrapped error is wrapped again by the outer catch, so
                                    // the final message carries the shipment body as well as the
                                    // status and page body.
                                    throw new Exception($"Błąd przetwarzania informacji o szczegółach zamówienia {orderId} (JGetOrderShipment): {e.Message}\r\nDane:\r\n{jOrderShipment}");
                                }
                            }
                        }

                        try
                        {
                            // Any parse error in these fields stops the whole page rather than
                            // skipping the order. CreateDate converts the timestamp from epoch
                            // seconds. If the first or last name is null, it joins as empty and
                            // Trim removes the spare space.
                            Order order = new Order
                            {
                                Id = orderId,
                                CreateDate = UnixTimeStampToDateTime(long.Parse(jOrder["timestamp"].Value<string>())),
                                OrderNumber = jOrder["order_id"].ToString(),
                                OrderNumberAlternative = "#" + jOrder["order_id"].Value<string>(),
                                OrderStatus = jOrder["status"].Value<string>(),
                                PayOnDelivery = orderIsSentPobranie,
                                DeliveryNumber = trackingNumber,
                                OrderItem = "Zamówienie ze sklepu #" + jOrder["order_id"].ToString(),
                                OrderValue = jOrder["total"].Value<decimal>(),
                                Customer = (jOrder["firstname"].Value<string>() + " " + jOrder["lastname"].Value<string>()).Trim(),
                                CustomerEmail = jOrder["email"].Value<string>() ?? "",
                                CustomerLastname = jOrder["lastname"].Value<string>() ?? "",
                                CustomerCompany = "",
                            };

                            outputOrderList.Add(order);
                        }
                        catch (Exception e)
                        {
                            throw new Exception($"CS-Cart: Błąd przy dekodowaniu zamówienia: {e.Message}\r\nDane:\r\n{jOrder.ToString()}");
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // SingleOrDefault gives null for an uncached status id, which becomes an empty
                // caption. The original exception is kept as the inner exception.
                throw new Exception($"CS-Cart: Wystąpił błąd przy pobieraniu zamówień o statusie '{_orderStatuses.Where(w => w.Id == statusId).Select(s => s.Caption).SingleOrDefault() ?? string.Empty}'.\r\n{e.Message}\r\nDane:\r\n{response}", e);
            }

            return outputOrderList;
        }

        /// <summary>
        /// Returns the raw JSON of one order. Only its shipment_ids key is read.
        /// </summary>
        private string JGetOrder(string id)
        {
            return DoGET(_APIUrl.TrimEnd('/') + $"/orders/{id}");
        }

        /// <summary>
        /// Returns the raw JSON of one shipment, from which TRACKING_NUMBER_FIELD is read.
        /// </summary>
        private string JGetOrderShipment(string id)
        {
            return DoGET(_APIUrl.TrimEnd('/') + $"/shipments/{id}"); ;
        }

        /// <summary>
        /// Pobiera zamówienia do zaksięgowania
        /// </summary>
        /// <returns>lista zamówień</returns>
        public override List<Order> GetOrders()
        {
            // Collects the orders from every status whose mapping has BookTransactionInSection,
            // following each status page by page until a page comes back short.
            List<Order> output = new List<Order>();

            string[] orderStatusesWhichCanBeBooked = BookingRules.BookingSectionMappings.Where(s => s.BookTransactionInSection).Select(s => s.SectionBeforeBooking).ToArray(); ;

            // With no bookable status selected, the user is told and an empty list comes back
            // without any request being made.
            if (orderStatusesWhichCanBeBooked.Length == 0)
            {
                Logger.MsgBox("Wybierz przynajmniej jeden ze statusów zamówień do księgowania.");
                return output;
            }

            // Only the cache-filling side effect is needed. The page parser calls Single on
            // _orderStatuses and would throw on an empty cache.
            GetOrderStates(); //cache statuses

            foreach (string statusId in orderStatusesWhichCanBeBooked)
            {
                int currentPage = 1;
                bool hasMorePages = false;

                do
                {
                    hasMorePages = false;
                    // The progress message shows the status code, the page number and the number
                    // of orders collected so far across all statuses.
                    Logger.LogMsg($"Pobieranie zamówień... {statusId}/{currentPage}/{output.Count}", false);

                    List<Order> currentOrders = GetOrders(statusId, currentPage, out hasMorePages);
                    output.AddRange(currentOrders);
                    currentPage++;
                }
                while (hasMorePages);
            }

            return output;
        }

        /// <summary>
        /// Aktualizacja statusu zamówienia
        /// </summary>
        /// <param name="order"></param>
        /// <param name="transaction"></param>
        /// <param name="amount"></param>
        /// <returns></returns>
        public override bool UpdateReceivedPaymentData(IOrder order, ITransaction.ITransaction transaction, decimal amount)
        {
            // Returns false when the mapped target status equals the source, since no request is
            // sent then. Otherwise it returns whatever JUpdateOrder reports.
            bool result = false;
            //sprawdzamy mapowanie dla danej sekcji
            SectionMapping mapping = BookingRules.BookingSectionMappings.Where( s => s.SectionBeforeBooking == order.OrderStatus ).Single();
            Section sourceSection = _orderStatuses.Where(os => os.Id == mapping.SectionBeforeBooking).FirstOrDefault();
            Section targetSection = _orderStatuses.Where(os => os.Id == mapping.SectionAfterBooking).FirstOrDefault();

            // Both statuses must be in the cache filled by GetOrderStates. Otherwise the update
            // stops with an exception instead of sending an unknown status.
            if (sourceSection == null || targetSection == null)
            {
                throw new Exception($"Brak informacji o zmapowanych sekcjach w {BookingSystem}.");
            }

            if (targetSection.Id != sourceSection.Id)
            {
                JObject param = new JObject();
                // The PUT body holds only the status field, for example {"status":"P"} when the
                // target status code is P.
                param.Add("status", targetSection.Id);

                result = JUpdateOrder(order, param);
            }

            return result;
        }

        private bool JUpdateOrder(IOrder o, JObject param)
        {
            string postBody = param.ToString(Newtonsoft.Json.Formatting.None);
            // Success is judged only by whether the response text contains "order_id". An error
            // body without that key returns false.
            string response = DoPUT(_APIUrl.TrimEnd('/') + $"/orders/{o.Id}", postBody);

            if (response.Contains("order_id"))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// An empty override, so no delivery cost change is sent to CS-Cart.
        /// </summary>
        public override void UpdateDeliveryCostOverPayment(IOrder order, ITransaction.ITransaction transaction)
        {
        }

        /// <summary>
        /// An empty override, so no history entry is written to CS-Cart.
        /// </summary>
        public override void AddHistoryLogEntry(IOrder order, ITransaction.ITransaction transaction)
        {
        }
        #endregion Overriden methods
    }
}
