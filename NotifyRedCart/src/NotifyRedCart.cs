/*
 * Connects a payment-notification plugin to the RedCart shop API so that incoming payments can be
 * matched to shop orders and the paid orders moved to a new status. NotifySettings holds the
 * booking rules and the API credentials. NotifyRedCart wires those settings, the logger, the
 * account and the mail sender into a RedCartAutoOrderBooking instance during Init, then starts the
 * inherited notify loop on a background thread. RedCartAutoOrderBooking sends every API call as a
 * URL-encoded JSON form field. It caches the shop's order statuses, which GetOrders and
 * UpdateReceivedPaymentData both read, so the statuses must be loaded before those two lookups can
 * succeed.
 */
using System;
using System.Collections.Generic;
using System.Net.Mail;

using INotify;
using IAccount;
using System.Threading;
using System.Windows.Forms;
using System.Web;
using System.Globalization;
using Newtonsoft.Json;
using IAutoOrderBooking;

using System.Net;
using System.Linq;
using Newtonsoft.Json.Linq;
using IAutoOrderBooking.Interface;
using ITransaction;
using System.Web.UI;

namespace dorvaRel
{
    /// <summary>
    /// Serializable settings object. Each IBookingRules member below is an explicit implementation
    /// that reads and writes the inherited base property, so the interface view and the base class
    /// view share one set of values.
    /// </summary>
    [Serializable]
    public class NotifySettings : NotifySettingsBase, IBookingRules
    {
        public NotifySettings()
        {
            base.BookByOrderNumber = true;
            base.TransactionProcessedComment = "IdTransakcji DataTransakcji NumerTransakcji KwotaTransakcji NazwaTowaru IdKlienta NazwaKlienta LogId";
            // ApiSettings must never be left null, because SetConnecivity reads its fields without
            // a null check and would throw NullReferenceException during Init.
            ApiSettings = new ApiSettings();
            ApiSettings.APIEmployeeID = "";
            ApiSettings.APIUrl = "https://api2.redcart.pl/";
        }
		
		// UI bindings
		
		public ApiSettings ApiSettings { get; set; }
		
		#region "IBookingRules - to delegate"
		/// <summary>
		/// Every accessor in this region forwards to base, so any code that holds the settings only
		/// as IBookingRules, such as the booking engine after Init, sees the same values as the
		/// base class.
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
        string IBookingRules.AssignTransactionStatusName { get => base.AssignTransactionStatusName; set => base.AssignTransactionStatusName= value; }
        string IBookingRules.TransactionProcessedComment { get => base.TransactionProcessedComment; set => base.TransactionProcessedComment= value; }
        bool IBookingRules.CourierCODIgnoreTransferAmount { get => base.CourierCODIgnoreTransferAmount; set => base.CourierCODIgnoreTransferAmount= value; }
		#endregion
	}

    /// <summary>
    /// Plain serializable bag of connection values. APIUrl, APIKey and APIEmployeeID go to
    /// SetConnecivity, while Login and Password go to SetAuth. All of them are stored as plain
    /// strings.
    /// </summary>
    [Serializable]
    public class ApiSettings
    {
        // API url
        public string APIUrl { get; set; }

        // API key
        public string APIKey { get; set; }

        // API ID
        public string APIEmployeeID { get; set; }

        // Login
        public string Login { get; set; }

        // Passowrd
        public string Password { get; set; }
	}

    /// <summary>
    /// Plugin entry point. It owns the settings and the RedCart booking engine and ties them to the
    /// host's account, SMTP client and event subscribers.
    /// </summary>
    public class NotifyRedCart : OrderBookingNotifyBase, INotify4
    {
        public NotifyRedCart() : base()
        {
            NotifySettings = new NotifySettings();
            // Init casts this inherited field to AutoOrderBookingWeb. The cast works because
            // RedCartAutoOrderBooking derives from it, and assigning any type outside that
            // hierarchy here would make Init throw InvalidCastException.
            _iAutoOrderBooking = new RedCartAutoOrderBooking();
        }

        // NotifyTemplate configuration
        public override string GateName { get => "Rozliczanie zamówień w RedCart"; }

        public override string GateVer
        {
            get
            {
                return "2.2";
            }
        }

        /// <summary>
        /// The order matters. The base Init runs first, then the engine receives its logger,
        /// account, rules and mail callback, then the connection is configured, and only then does
        /// the worker thread start, so the loop never sees a half-configured engine.
        /// </summary>
        public override void Init(IAccount.IAccount a, SmtpClient smtpClient)
        {
            base.Init(a, smtpClient);
            ((AutoOrderBookingWeb)_iAutoOrderBooking).Logger = this;
            ((AutoOrderBookingWeb)_iAutoOrderBooking).Account = a;
            ((AutoOrderBookingWeb)_iAutoOrderBooking).BookingRules = NotifySettings;
            ((AutoOrderBookingWeb)_iAutoOrderBooking).SendMailMethod = SendMail;

            SetConnecivity();
            LoggingEnabled = NotifySettings.LogDebug;

            // IsBackground lets the process exit without waiting for this loop to finish.
            new Thread(PerformSendNotify) { IsBackground = true }.Start();
        }

        /// <summary>
        /// The form receives this instance. Only when the dialog returns OK are the connection and
        /// the logging flag reapplied and _areHaveWorkToDo signalled. On Cancel nothing is
        /// reapplied.
        /// </summary>
        public override void Configure(object o)
        {
            using (var d = new FormNotifySettings(this))
            {
                if (d.ShowDialog() == DialogResult.OK)
                {
                    SetConnecivity();

                    LoggingEnabled = NotifySettings.LogDebug;
                    // This is signalled after SetConnecivity, so anything that waits on the handle
                    // resumes with the new connection values already in place.
                    _areHaveWorkToDo.Set();
                }
            }
        }

        /// <summary>
        /// Explicit interface events forward subscriptions to the base events. Handlers attached
        /// through INotify.INotify therefore fire whenever the base class raises them.
        /// </summary>
        event INotify.Events.ExceptionOccurredEventHandler INotify.INotify.ExceptionOccurred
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

        event INotify.Events.PostToastNotificationEventHandler INotify.INotify.PostToastNotification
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


        // User API

        public NotifySettings NotifySettings { get; set; }

        // Api access

        private void PerformSendNotify()
        {
            // Runs on the background thread started in Init and hands the shared settings and
            // engine to the inherited loop.
            PerformSendNotifyImplementation(NotifySettings, _iAutoOrderBooking);
        }

        /// <summary>
        /// Called from both Init and Configure so that the engine always uses the current
        /// ApiSettings. The empty strings and 1000 are positional arguments whose meaning is
        /// defined by the engine's SetConnecivity.
        /// </summary>
        public override void SetConnecivity()
        {
            _iAutoOrderBooking.SetConnecivity(NotifySettings.ApiSettings.APIUrl, "", NotifySettings.ApiSettings.APIKey, NotifySettings.ApiSettings.APIEmployeeID, "", 1000);
            _iAutoOrderBooking.SetAuth(NotifySettings.ApiSettings.Login, NotifySettings.ApiSettings.Password);
        }
    }

    /// <summary>
    /// RedCart adapter. Each request is a JSON object carrying the API key, viewType, module,
    /// method and parameters. It is URL-encoded into a form field named json and posted with DoPOST
    /// to _APIUrl.
    /// </summary>
    public class RedCartAutoOrderBooking : AutoOrderBookingWeb
    {
        // Stała - limit zwracanych zamówień
        private const int RESULT_LIMIT = 100;

        public override string BookingSystem => "RedCart";

        protected override HttpWebRequest CreateRequest(string url)
        {
            // The suffix is appended directly, so the caller's url is expected to carry no query
            // string of its own. The content type matches the json=... form bodies built below.
            HttpWebRequest request = base.CreateRequest(url + "?input=json");
            request.ContentType = "application/x-www-form-urlencoded";
            return request;
        }

        /// <summary>
        /// Any body containing the case-sensitive substring "error" anywhere is rejected with
        /// FormatException. Any other body is returned unchanged.
        /// </summary>
        protected override string ParseResponseBody(string responseBody)
        {
            if (responseBody.Contains("error"))
                throw new FormatException("Serwer API zwrócił komunikat błędu.");
            return responseBody;
        }

        public override bool TestConnectivity()
        {
            // Calls the hello method with name "redcart" and treats any response containing
            // "redcart" as success.
            string requestJson = string.Format("{{\"key\":\"{0}\",\"viewType\":\"json\",\"module\":\"hello\",\"method\":\"hello\", \"parameters\" : {{\"name\": \"redcart\"}}}}", this._APIKey);
            // HttpUtility.UrlEncode turns spaces into '+', and this line rewrites them as %20. A
            // literal '+' in the key is already encoded as %2B, so it is unaffected.
            string requestData = "json=" + HttpUtility.UrlEncode(requestJson).Replace("+", "%20");
            if (this.DoPOST(this._APIUrl, requestData).Contains("redcart"))
                return true;
            else
                return false;
        }

        /// <summary>
        /// Requests every order status with an empty parameters array and returns the raw response
        /// text.
        /// </summary>
        private string JGetOrderStatues()
        {
            string requestJson = string.Format("{{\"key\":\"{0}\",\"viewType\":\"json\",\"module\":\"ordersStatus\",\"method\":\"select\", \"parameters\" : []}}", this._APIKey);
            string requestData = "json=" + HttpUtility.UrlEncode(requestJson);
            return DoPOST(_APIUrl, requestData);
        }

        /// <summary>
        /// Lazily fills the _orderStatuses cache and refetches only while the cache is empty, so a
        /// shop that reports no statuses is queried again on every call. For example, an item
        /// {"orders_status_id":"3","orders_status_name":"Wysłane"} becomes a Section with Id "3"
        /// and Caption "Wysłane", and IsPaid is always false.
        /// </summary>
        public override List<Section> GetOrderStates()
        {
            string response;
            if (_orderStatuses.Count == 0)
            {
                // The request runs outside the try block, so transport errors propagate as they
                // are. Only parsing failures are rewrapped with the raw response attached.
                response = JGetOrderStatues();
                try
                {
                    JObject orderStatuses = JObject.Parse(response);
                    // Cast<JArray>() casts the single value of the orders_status property to an
                    // array, and Children() then yields one JObject per status.
                    _orderStatuses = orderStatuses.Property("orders_status").Cast<JArray>().Children().Cast<JObject>().Select(status => new Section() { Id = status.Property("orders_status_id").Value.ToString(), Caption = status.Property("orders_status_name").Value.ToString(), IsPaid = false }).ToList();
                }
                catch (Exception ex)
                {
                    throw new Exception("Błąd pobierania informacji o statusach:" + System.Environment.NewLine + ex.Message + System.Environment.NewLine + response);
                }
            }
            return _orderStatuses;
        }


        /// <summary>
        /// statusId is inserted into the JSON without quotes, so it must be numeric text or the
        /// request body is not valid JSON.
        /// </summary>
        private string JGetOrders(string statusId, int offset)
        {
            string requestFormat = @"{{
""key"":""{0}"",""viewType"":""json"",""module"":""orders"",""method"":""select"",
""parameters"" : [{{""orders_status_id"":{1}}}],
""options"" : {{ ""offset"":{2},""limit"":{3},""fromDate"":""{4}"" }}
}}";
            // fromDate is today's midnight minus BookingPeriodInDays, formatted in the invariant
            // culture. With 7 days it is midnight seven days ago and always ends in 00:00:00.
            string requestJson = string.Format(requestFormat, this._APIKey, statusId, offset, RESULT_LIMIT, DateTime.Today.AddDays(-1 * this.BookingRules.BookingPeriodInDays).ToString("yyyy-MM-dd HH:mm:ss",CultureInfo.InvariantCulture));
            string requestData = "json=" + HttpUtility.UrlEncode(requestJson);
            return DoPOST(_APIUrl, requestData);
        }

        /// <summary>
        /// Gathers the SectionBeforeBooking value of every mapping with BookTransactionInSection
        /// set, then pages through orders for each of those statuses and converts them to Order
        /// objects.
        /// </summary>
        public override List<Order> GetOrders()
        {
            var userCustomOrders = new List<Order>();
            string[] sectionBeforeBooking = BookingRules.BookingSectionMappings.Where(s => s.BookTransactionInSection).Select(s => s.SectionBeforeBooking).ToArray();

            // With no status selected, the user is told so and an empty list is returned without
            // calling the API.
            if (sectionBeforeBooking.Length == 0)
            {
                Logger.MsgBox("Wybierz przynajmniej jeden ze statusów zamówień do księgowania.");
                return userCustomOrders;
            }

            // The return value is ignored. The call only ensures the status cache is filled,
            // because the PayOnDelivery lookup below reads it.
            GetOrderStates();

            int fetched;

            foreach (string status in sectionBeforeBooking)
            {
                // Paging restarts at offset 0 for each status, while userCustomOrders keeps
                // accumulating across all statuses.
                fetched = 0;
                bool needtofetch;
                do
                {
                    needtofetch = false;
                    Logger.LogMsg($"Pobieranie zamówień... {status}/{fetched}/{userCustomOrders.Count}", false);

                    JObject jordersresult = JObject.Parse(JGetOrders(status, fetched));
                    var count = (jordersresult.Property("count").Value).ToString();
                    // count is compared as text. "0" ends the loop, and exactly "100" asks for
                    // another page. For 250 orders the offsets are 0, 100 and 200 with counts 100,
                    // 100 and 50, giving three requests. For exactly 200 orders a third request
                    // returns "0" and ends the loop.
                    if (count != "0")
                    {

                        if (count == RESULT_LIMIT.ToString()) { needtofetch = true; }

                        try
                        {
                            // The orders array lives under the property named "customers". Any
                            // failure inside rethrows, so one bad order aborts the whole call and
                            // no partial list is returned.
                            foreach (JObject jsonorder in jordersresult.Property("customers").Cast<JArray>().Children().Cast<JObject>())
                            {

                                try
                                {

                                    // First and last name are joined and trimmed. The company
                                    // comes from i_customers_firms, with a fallback to
                                    // customers_firms when that is empty.
                                    string customer = (jsonorder.Property("customers_first_name").Value.ToString() + " " + jsonorder.Property("customers_last_name").Value.ToString()).Trim();
                                    string customerCompany = jsonorder.Property("i_customers_firms").Value.ToString().Trim();
                                    if (string.IsNullOrEmpty(customerCompany)) { customerCompany = jsonorder.Property("customers_firms").Value.ToString().Trim(); }

                                    // Id and OrderNumber both hold orders_id. CreateDate must
                                    // match yyyy-MM-dd HH:mm:ss exactly. PayOnDelivery is true
                                    // only when PayOnDeliveryOrderStatus is set and the cached
                                    // caption of the order's status contains it, ignoring case. A
                                    // status id missing from the cache throws. OrderValue adds
                                    // orders_total and shipping_value parsed invariantly, so
                                    // "120.50" plus "15.00" gives 135.50.
                                    var order = new Order
                                    {
                                        Id = jsonorder.Property("orders_id").Value.ToString(),
                                        CreateDate = DateTime.ParseExact(jsonorder.Property("orders_date").Value.ToString(),"yyyy-MM-dd HH:mm:ss",CultureInfo.InvariantCulture),
                                        OrderNumber = jsonorder.Property("orders_id").Value.ToString(),
                                        OrderStatus = jsonorder.Property("orders_status_id").Value.ToString(),
                                        OrderComment = jsonorder.Property("cart_add_info").Value.ToString(),
                                        PayOnDelivery = !string.IsNullOrEmpty(BookingRules.PayOnDeliveryOrderStatus) && _orderStatuses.Where(s => s.Id == jsonorder.Property("orders_status_id").Value.ToString()).SingleOrDefault().Caption.ToLower().Contains(BookingRules.PayOnDeliveryOrderStatus.ToLower()),
                                        DeliveryNumber = jsonorder.Property("couriers_nr").Value.ToString(),
                                        OrderItem = "Zamówienie ze sklepu",
                                        OrderValue = decimal.Parse(jsonorder.Property("orders_total").Value.ToString(), CultureInfo.InvariantCulture.NumberFormat) + decimal.Parse(jsonorder.Property("shipping_value").Value.ToString(), CultureInfo.InvariantCulture.NumberFormat),
                                        Customer = customer,
                                        CustomerEmail = jsonorder.Property("customers_mail").Value.ToString(),
                                        CustomerLastname = jsonorder.Property("customers_last_name").Value.ToString(),
                                        CustomerCompany = customerCompany
                                    };
                                    userCustomOrders.Add(order);
                                }
                                catch (Exception ex)
                                {
                                    // The inner wrap adds the failing order's JSON, and the outer
                                    // catch wraps it again with the whole page, so the final
                                    // message carries both.
                                    throw new Exception("RedCart: Błąd przy dekodowaniu zamówienia: " + ex.Message + "\r\nDane:\r\n" + jsonorder.ToString());
                                }
                            }
                        }
                        catch (Exception e)
                        {
                            throw new Exception("RedCart: Błąd przy pobieraniu zamówień: " + e.Message + "\r\nDane:\r\n" + jordersresult.ToString());
                        }
                        // Advances by one full page. The next iteration uses this offset only when
                        // needtofetch was set.
                        fetched += RESULT_LIMIT;
                    }
                }
                while (needtofetch);
                //End of 1 section page fetch loop
            }
            return userCustomOrders;
        }

        /// <summary>
        /// Moves an order to sectionAfterId. A non-numeric order Id throws FormatException from
        /// int.Parse. The update counts as successful only if the response contains "count":1
        /// written without spaces.
        /// </summary>
        private bool JUpdateOrder(IOrder o, string sectionAfterId)
        {
            string requestJson = string.Format("{{\"key\":\"{0}\",\"viewType\":\"json\",\"module\":\"orders\",\"method\":\"update\", \"parameters\" : [{{\"orders_id\":{1},\"orders_status_id\":{2}}}]}}", this._APIKey, int.Parse(o.Id), sectionAfterId);
            string requestData = "json=" + HttpUtility.UrlEncode(requestJson);
            if (this.DoPOST(this._APIUrl, requestData).Contains("\"count\":1"))
                return true;
            else
                return false;
        }

        /// <summary>
        /// Exactly one mapping must have the order's current status as SectionBeforeBooking,
        /// otherwise Single throws. Both statuses are looked up in the cache filled by
        /// GetOrderStates, so an empty cache leads to the exception below. The result is whatever
        /// JUpdateOrder reports.
        /// </summary>
        public override bool UpdateReceivedPaymentData(IOrder order, ITransaction.ITransaction transaction, decimal amount)
        {
            SectionMapping mapping = BookingRules.BookingSectionMappings.Where(s => s.SectionBeforeBooking == order.OrderStatus).Single();
            Section sourceStatus = _orderStatuses.Where(os => os.Id == mapping.SectionBeforeBooking).FirstOrDefault();
            Section targetStatus = _orderStatuses.Where(os => os.Id == mapping.SectionAfterBooking).FirstOrDefault();

            if (sourceStatus == null || targetStatus == null)
                throw new Exception($"Brak informacji o zmapowanych sekcjach w {BookingSystem}.");

            return JUpdateOrder(order, targetStatus.Id);
        }
        /// <summary>
        /// Returns without contacting the API, so callers proceed with no change made on the
        /// RedCart side.
        /// </summary>
        public override void UpdateDeliveryCostOverPayment(IOrder order, ITransaction.ITransaction transaction)
        {
            // Operacja nieobsługiwana przez system - brak
        }
        /// <summary>
        /// Likewise returns immediately, and no history entry is written to RedCart.
        /// </summary>
        public override void AddHistoryLogEntry(IOrder order, ITransaction.ITransaction transaction)
        {
            // Operacja nieobsługiwana przez system - brak
        }
    }
}
