/*
 * Links a payment-notification plugin to a SoteShop store over SOAP, so incoming transactions can
 * be matched to shop orders and those orders marked paid. NotifySettings holds the booking rules
 * and API credentials, and exposes the rules through IBookingRules by forwarding each explicit
 * member to the inherited property of the same name. NotifySoteShop creates the settings and a
 * SoteShopAutoOrderBooking, wires them together in Init, pushes connection data to the booking
 * object and starts a background worker. SoteShopAutoOrderBooking logs in before every API call
 * and reads order statuses and candidate orders with their payments. After a match it sets the
 * payment status to "1" and then moves the order to its mapped status.
 */
using IAutoOrderBooking;
using INotify;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;
using dorvaRel.SoteShopAPI.WebAPI;
using dorvaRel.SoteShopAPI.Order;
using System.ServiceModel;
using dorvaRel;
using IAutoOrderBooking.Interface;
using ITransaction;
using Control = System.Windows.Forms.Control;
using System.Security.Policy;
using static IAutoOrderBooking.AutoOrderBooking;

namespace dorvaRel
{
    [Serializable]

    public class NotifySettings : NotifySettingsBase, IBookingRules
    {
        /// <summary>
        /// Defaults for a new configuration: match transactions by order number and mark matched
        /// orders as paid. ApiSettings is created here so that SetConnecivity can read its
        /// properties on a fresh instance without a null check.
        /// </summary>
        public NotifySettings()
        {
            BookByOrderNumber = true;
            MarkTransactionAsPaid = true;
            // Default text for TransactionProcessedComment, passed unchanged to the booking engine
            // through IBookingRules.
            TransactionProcessedComment = "IdTransakcji DataTransakcji NumerTransakcji KwotaTransakcji NazwaTowaru IdKlienta NazwaKlienta LogId";
            ApiSettings = new ApiSettings();
            ApiSettings.APIEmployeeID = "";
        }

        public ApiSettings ApiSettings { get; set; }

        #region IBookingRules
        /// <summary>
        /// Each explicit member reads and writes the same inherited property as direct access. The
        /// settings form and the booking engine therefore share one set of values. A new
        /// IBookingRules member needs its own forwarding line here.
        /// </summary>
        bool IBookingRules.BookByCustomerNameOrNick { get => BookByCustomerNameOrNick; set => BookByCustomerNameOrNick = value; }
        bool IBookingRules.BookByCustomerLastname { get => BookByCustomerLastname; set => BookByCustomerLastname = value; }
        bool IBookingRules.BookByDeliveryNumber { get => BookByDeliveryNumber; set => BookByDeliveryNumber = value; }
        bool IBookingRules.BookByCustomerEmail { get => BookByCustomerEmail; set => BookByCustomerEmail = value; }

        bool IBookingRules.BookOnlyIfOrderNumberIsProvided { get => BookOnlyIfOrderNumberIsProvided; set => BookOnlyIfOrderNumberIsProvided = value; }
        bool IBookingRules.BookOnlyIfCustomerLastnameIsProvided { get => BookOnlyIfCustomerLastnameIsProvided; set => BookOnlyIfCustomerLastnameIsProvided = value; }

        bool IBookingRules.BookByOrderNumber { get => BookByOrderNumber; set => BookByOrderNumber = value; }
        string IBookingRules.RequiredOrderNumberPrefix { get => RequiredOrderNumberPrefix; set => RequiredOrderNumberPrefix = value; }
        string IBookingRules.AllowedOrderNumberPrefixes { get => AllowedOrderNumberPrefixes; set => AllowedOrderNumberPrefixes = value; }

        bool IBookingRules.BookByOrderInvoiceNumber { get => BookByOrderInvoiceNumber; set => BookByOrderInvoiceNumber = value; }
        string IBookingRules.OrderInvoiceNumberFieldName { get => OrderInvoiceNumberFieldName; set => OrderInvoiceNumberFieldName = value; }
        bool IBookingRules.BookByCustomIdentifier { get => BookByCustomIdentifier; set => BookByCustomIdentifier = value; }
        string IBookingRules.CustomFieldName { get => CustomFieldName; set => CustomFieldName = value; }
        string IBookingRules.CustomIdentifierFormat { get => CustomIdentifierFormat; set => CustomIdentifierFormat = value; }

        bool IBookingRules.BookByCustomerNameOrNick2 { get => BookByCustomerNameOrNick2; set => BookByCustomerNameOrNick2 = value; }
        bool IBookingRules.BookByCustomerLastname2 { get => BookByCustomerLastname2; set => BookByCustomerLastname2 = value; }
        bool IBookingRules.BookByDeliveryNumber2 { get => BookByDeliveryNumber2; set => BookByDeliveryNumber2 = value; }

        /// <summary>
        /// GetOrders uses this to compute the start of the order window: today at midnight minus
        /// this many days.
        /// </summary>
        int IBookingRules.BookingPeriodInDays { get => BookingPeriodInDays; set => BookingPeriodInDays = value; }
        Decimal IBookingRules.ToleranceBelow { get => ToleranceBelow; set => ToleranceBelow = value; }
        Decimal IBookingRules.ToleranceAbove { get => ToleranceAbove; set => ToleranceAbove = value; }

        bool IBookingRules.BookOnOrderValue { get => BookOnOrderValue; set => BookOnOrderValue = value; }
        bool IBookingRules.ConvertOrderValueIntoPLNCurrency { get => ConvertOrderValueIntoPLNCurrency; set => ConvertOrderValueIntoPLNCurrency = value; }

        bool IBookingRules.BookOnlyConfirmedOrders { get => BookOnlyConfirmedOrders; set => BookOnlyConfirmedOrders = value; }
        bool IBookingRules.BookPayOnDeliveryOrders { get => BookPayOnDeliveryOrders; set => BookPayOnDeliveryOrders = value; }
        /// <summary>
        /// Not compared with an order status: GetOrders looks for this text as a case-insensitive
        /// substring of the order's delivery name, and an empty value turns PayOnDelivery off for
        /// every order.
        /// </summary>
        string IBookingRules.PayOnDeliveryOrderStatus { get => PayOnDeliveryOrderStatus; set => PayOnDeliveryOrderStatus = value; }
        bool IBookingRules.IgnoreToleranceWhenPaidOnDelivery { get => IgnoreToleranceWhenPaidOnDelivery; set => IgnoreToleranceWhenPaidOnDelivery = value; }

        bool IBookingRules.IncreaseTransportCost { get => IncreaseTransportCost; set => IncreaseTransportCost = value; }
        /// <summary>
        /// Selects the branch in UpdateReceivedPaymentData: when true, the payment status is set
        /// before the order status is changed; when false, only the order status changes.
        /// </summary>
        bool IBookingRules.MarkTransactionAsPaid { get => MarkTransactionAsPaid; set => MarkTransactionAsPaid = value; }
        string IBookingRules.PaidFlagName { get => PaidFlagName; set => PaidFlagName = value; }
        string IBookingRules.PaidStatusName { get => PaidStatusName; set => PaidStatusName = value; }

        bool IBookingRules.AutoAcceptPayment { get => AutoAcceptPayment; set => AutoAcceptPayment = value; }
        string IBookingRules.PaymentMethodName { get => PaymentMethodName; set => PaymentMethodName = value; }
        string IBookingRules.PaymentDataFormat { get => PaymentDataFormat; set => PaymentDataFormat = value; }

        bool IBookingRules.BookUnrecognizedPayments { get => BookUnrecognizedPayments; set => BookUnrecognizedPayments = value; }

        bool IBookingRules.CreateInvoice { get => CreateInvoice; set => CreateInvoice = value; }

        bool IBookingRules.SendMail { get => SendMail; set => SendMail = value; }
        String IBookingRules.BookedOrderExternalNoteTemplate { get => BookedOrderExternalNoteTemplate; set => BookedOrderExternalNoteTemplate = value; }
        String IBookingRules.BookedOrderStatusCommentTemplate { get => BookedOrderStatusCommentTemplate; set => BookedOrderStatusCommentTemplate = value; }
        String IBookingRules.BookedOrderPaymentCommentTemplate { get => BookedOrderPaymentCommentTemplate; set => BookedOrderPaymentCommentTemplate = value; }
        string IBookingRules.AssignTransactionGroupName { get => AssignTransactionGroupName; set => AssignTransactionGroupName = value; }
        string IBookingRules.AssignTransactionStatusName { get => AssignTransactionStatusName; set => AssignTransactionStatusName = value; }
        string IBookingRules.TransactionProcessedComment { get => TransactionProcessedComment; set => TransactionProcessedComment = value; }
        bool IBookingRules.CourierCODIgnoreTransferAmount { get => CourierCODIgnoreTransferAmount; set => CourierCODIgnoreTransferAmount = value; }
        #endregion

    }

    /// <summary>
    /// Plain serializable container. An APIUrl starting with "https" (any case) selects transport
    /// security for every SOAP client; Login and Password feed doLogin; APIKey and APIEmployeeID go
    /// to the base SetConnecivity.
    /// </summary>
    [Serializable]
    public class ApiSettings
    {
        public string APIUrl { get; set; }
        public string APIKey { get; set; }
        public string APIEmployeeID { get; set; }
        public string Login { get; set; }
        public string Password { get; set; }
    }

    /// <summary>
    /// Gate object that owns the settings and the booking engine and runs the notification loop on
    /// its own thread.
    /// </summary>
    public class NotifySoteShop : OrderBookingNotifyBase, INotify4
    {
        /// <summary>
        /// The settings and booking object are created together here and only connected to each
        /// other in Init.
        /// </summary>
        public NotifySoteShop()
        {
            NotifySettings = new NotifySettings();
            _iAutoOrderBooking = new SoteShopAutoOrderBooking();
        }

        public override string GateName
        {
            get
            {
                return "Rozliczanie zamówień w SoteShop";
            }
        }
        public override string GateVer
        {
            get
            {
                return "2.1";
            }
        }

        /// <summary>
        /// The base class is initialised first, then the booking object gets its logger, account,
        /// rules and mail callback. SetConnecivity runs before the worker starts, so the first pass
        /// already has the URL and credentials.
        /// </summary>
        public override void Init(IAccount.IAccount a, System.Net.Mail.SmtpClient smtpClient)
        {
            base.Init(a, smtpClient);

            _iAutoOrderBooking.Logger = this;
            _iAutoOrderBooking.Account = a;
            _iAutoOrderBooking.BookingRules = NotifySettings;
            _iAutoOrderBooking.SendMailMethod = SendMail;         

            SetConnecivity();

            LoggingEnabled = NotifySettings.LogDebug;

            // A background thread does not keep the process alive when the host exits.
            Thread t = new Thread(this.PerformSendNotify) { IsBackground = true };
            t.Start();
        }

        /// <summary>
        /// Shows the settings form modally and applies changes only when the user confirms with OK.
        /// </summary>
        public override void Configure(object o)
        {
            using (FormNotifySettings f = new FormNotifySettings(this))
            {
                if (f.ShowDialog() == DialogResult.OK)
                {
                    SetConnecivity();
                    LoggingEnabled = NotifySettings.LogDebug;
                    // Signals the worker so the new connection and logging settings take effect
                    // without waiting for the next scheduled pass.
                    _areHaveWorkToDo.Set();
                }
            }
        }

        public NotifySettings NotifySettings { get; set; }

        /// <summary>
        /// Runs from Init and after a confirmed Configure, so the booking object always uses the
        /// latest saved URL, key, employee ID and login data.
        /// </summary>
        public override void SetConnecivity()
        {
            _iAutoOrderBooking.SetConnecivity(NotifySettings.ApiSettings.APIUrl, "", NotifySettings.ApiSettings.APIKey, NotifySettings.ApiSettings.APIEmployeeID, "", 1000);
            _iAutoOrderBooking.SetAuth(NotifySettings.ApiSettings.Login, NotifySettings.ApiSettings.Password);
        }

        /// <summary>
        /// Thread entry point: it hands the shared settings and booking object to the base class
        /// loop.
        /// </summary>
        private void PerformSendNotify()
        {
            PerformSendNotifyImplementation(NotifySettings, _iAutoOrderBooking);
        }
    }   

    /// <summary>
    /// SoteShop-specific booking: every public and private operation opens a new session through
    /// StartSession and builds a new SOAP client for that call.
    /// </summary>
    public class SoteShopAutoOrderBooking : AutoOrderBookingWeb
    {
        /// <summary>
        /// Page size for GetOrderList. A page that comes back with 100 or more raw results makes
        /// GetOrders request the next offset.
        /// </summary>
        private const int RESULT_LIMIT = 100;
        /// <summary>
        /// 10 × 1024 × 1024 = 10,485,760 bytes. This raises the WCF BasicHttpBinding limit above
        /// its default of 65,536 bytes, so large order lists are not rejected.
        /// </summary>
        const int _MAX__RECEIVED_MESSAGE_SIZE = 1024 * 1024 * 10;
        public override string BookingSystem { get { return "SoteShop"; } }

        protected override void StartSession()
        {
            stWebApiBackendPortTypeClient client = new dorvaRel.SoteShopAPI.WebAPI.stWebApiBackendPortTypeClient(new BasicHttpBinding(_APIUrl.ToLower().StartsWith("https") ? BasicHttpSecurityMode.Transport : BasicHttpSecurityMode.None) { MaxReceivedMessageSize = _MAX__RECEIVED_MESSAGE_SIZE }, new EndpointAddress(_APIUrl.TrimEnd('/') + "/backend.php/stWebApiBackend/soap"));
            doLogin obj = new doLogin();
            obj.username = _login;
            obj.password = _password;
            try
            {
                doLoginResponse lr = client.doLogin(obj);
                // The hash returned by doLogin is the session token placed into every later
                // request as _session_hash.
                _sessionId = lr.hash;
            }
            catch (Exception)
            {
                // Clearing the hash before rethrowing makes the empty-session checks in the other
                // calls fail instead of reusing an old token.
                _sessionId = "";
                throw;
            }
        }

        /// <summary>
        /// Login errors escape as exceptions; false is returned only when login succeeds but yields
        /// a null or empty hash.
        /// </summary>
        public override bool TestConnectivity()
        {
            StartSession();
            
            if (string.IsNullOrEmpty(_sessionId))
                return false;
            return true;
        }

        /// <summary>
        /// SOAP results arrive as typed objects, so the body is returned unchanged.
        /// </summary>
        protected override string ParseResponseBody(string responseBody)
        {
            return responseBody;
        }


        /// <summary>
        /// Status list is fetched once and cached in _orderStatuses. If the shop returns no
        /// statuses, the cache stays empty and every call fetches again. IsPaid is false for each
        /// entry.
        /// </summary>
        public override List<Section> GetOrderStates()
        {
            if (_orderStatuses.Count == 0)
            {


                try
                {
                    StartSession();
                    stOrderPortTypeClient client = new dorvaRel.SoteShopAPI.Order.stOrderPortTypeClient(new BasicHttpBinding(_APIUrl.ToLower().StartsWith("https") ? BasicHttpSecurityMode.Transport : BasicHttpSecurityMode.None) { MaxReceivedMessageSize = _MAX__RECEIVED_MESSAGE_SIZE }, new EndpointAddress(_APIUrl.TrimEnd('/') + "/backend.php/stOrder/soap"));
                    GetOrderStatusList obj = new dorvaRel.SoteShopAPI.Order.GetOrderStatusList();
                    obj._session_hash = _sessionId;
                    var list = client.GetOrderStatusList(obj);
                    _orderStatuses = list.Select(s => new Section()
                    {
                        Id = s.id,
                        Caption = s.opt_name,
                        IsPaid = false
                    }).ToList();
                }
                catch (Exception ex)
                {
                    // Only the inner message is kept in the wrapped exception, behind a Polish
                    // prefix.
                    throw new Exception("Błąd pobierania informacji o statusach:" + Environment.NewLine + ex.Message);
                }
            }
            return _orderStatuses;
        }

        /// <summary>
        /// Fetches one page of orders modified in the booking window. Status and creation date are
        /// filtered on the client after paging. hasMorePages therefore follows the raw page length,
        /// so a page can yield few matches and still report more pages.
        /// </summary>
        private GetOrderListResponse[] GetOrders(string statusId, int offset, out bool hasMorePages)
        {
            hasMorePages = false;
            try
            {
                StartSession();
                stOrderPortTypeClient client = new dorvaRel.SoteShopAPI.Order.stOrderPortTypeClient(new BasicHttpBinding(_APIUrl.ToLower().StartsWith("https") ? BasicHttpSecurityMode.Transport : BasicHttpSecurityMode.None) { MaxReceivedMessageSize = _MAX__RECEIVED_MESSAGE_SIZE }, new EndpointAddress(_APIUrl.TrimEnd('/') + "/backend.php/stOrder/soap"));
                GetOrderList obj = new dorvaRel.SoteShopAPI.Order.GetOrderList();

                // Example: with BookingPeriodInDays = 7, dateSince is today at midnight minus 7
                // days, and dateTo (tomorrow at midnight) keeps orders changed today inside the
                // range.
                DateTime dateSince = DateTime.Today.AddDays(-1 * (Int32)BookingRules.BookingPeriodInDays);
                DateTime dateTo = DateTime.Today.AddDays(1);
                if (string.IsNullOrEmpty(_sessionId))
                    throw new Exception("Błędny identyfikator sesji.");
                obj._session_hash = _sessionId;
                obj._modified_fromSpecified = true;
                obj._modified_from = dateSince;
                obj._modified_toSpecified = true;
                obj._modified_to = dateTo;
                obj._limit = RESULT_LIMIT.ToString();
                obj._offset = offset.ToString();
                var list = client.GetOrderList(obj);

                if (list.Length >= RESULT_LIMIT) // Jeśli trafi się więcej zamówień niż pozwala jedno zapytanie
                {
                    hasMorePages = true;
                }
                // An order modified recently but created before dateSince is dropped, even though
                // the server returned it.
                return list.Where(w => w.order_status_id == statusId && w.created_at >= dateSince).ToArray();
            }
            catch (Exception ex)
            {
                throw new Exception("Błąd pobierania informacji o zamówieniach:" + Environment.NewLine + ex.Message);
            }
        }

        /// <summary>
        /// Returns every payment record of one order. GetOrders uses them to skip already paid
        /// orders and to sum the order value.
        /// </summary>
        private GetOrderPaymentResponse[] GetOrderPayment(string id)
        {
            try
            {
                StartSession();
                stOrderPortTypeClient client = new dorvaRel.SoteShopAPI.Order.stOrderPortTypeClient(new BasicHttpBinding(_APIUrl.ToLower().StartsWith("https") ? BasicHttpSecurityMode.Transport : BasicHttpSecurityMode.None) { MaxReceivedMessageSize = _MAX__RECEIVED_MESSAGE_SIZE }, new EndpointAddress(_APIUrl.TrimEnd('/') + "/backend.php/stOrder/soap"));
                GetOrderPayment obj = new dorvaRel.SoteShopAPI.Order.GetOrderPayment();

                if (string.IsNullOrEmpty(_sessionId))
                    throw new Exception("Błędny identyfikator sesji.");
                obj._session_hash = _sessionId;
                obj.order_id = id;
                var list = client.GetOrderPayment(obj);

                return list;
            }
            catch (Exception ex)
            {
                throw new Exception("Błąd pobierania informacji o płatności (id=" + id + "):" + Environment.NewLine + ex.Message);
            }
        }

        /// <summary>
        /// Builds the candidate list from all mapped statuses marked for booking. If none is
        /// selected, the user is told and an empty list is returned.
        /// </summary>
        public override List<IAutoOrderBooking.Order> GetOrders()
        {
            var list = new List<IAutoOrderBooking.Order>();
            var statuses = BookingRules.BookingSectionMappings.Where(s => s.BookTransactionInSection).Select(s => s.SectionBeforeBooking).ToArray();
            if (statuses.Length == 0)
            {
                Logger.MsgBox("Wybierz przynajmniej jeden ze statusów zamówień do księgowania.");
                return list;
            }
            // Fills the status cache that UpdateReceivedPaymentData later needs to resolve mapped
            // sections. The return value is not used here.
            GetOrderStates();

            foreach (var status in statuses)
            {
                int offset = 0;
                bool hasMorePages = false;
                // Example: 230 matching modifications give pages at offsets 0, 100 and 200. The
                // third page returns 30 raw results, so the loop ends.
                do
                {
                    hasMorePages = false;
                    Logger.LogMsg($"Pobieranie zamówień... {status}/{offset}/{list.Count}", false);
                    try
                    {
                        foreach (var o in GetOrders(status, offset, out hasMorePages))
                        {
                            try
                            {
                                var payments = GetOrderPayment(o.id);
                                // Any payment with status "1", the value SetOrderPayment writes,
                                // means the order is already settled and is left out.
                                if (payments.Where(w => w.status == "1").Count() > 0)
                                    continue;
                                // OrderValue is the sum of payment amounts that have
                                // amountSpecified set. CustomerEmail is left empty, so email-based
                                // matching cannot hit SoteShop orders. A missing billing company
                                // becomes an empty string.
                                var order = new IAutoOrderBooking.Order()
                                {
                                    Id = o.id,
                                    CreateDate = o.created_at,
                                    OrderNumber = o.number,
                                    OrderStatus = o.order_status_id,
                                    OrderComment = o.merchant_notes,
                                    PayOnDelivery = !string.IsNullOrEmpty(BookingRules.PayOnDeliveryOrderStatus) && o.order_delivery_name.ToLower().Contains(BookingRules.PayOnDeliveryOrderStatus.ToLower()),
                                    DeliveryNumber = o.order_delivery_number,
                                    OrderItem = "Zamówienie ze sklepu",
                                    OrderValue = Convert.ToDecimal(payments.Where(w => w.amountSpecified).Sum(s => s.amount)),
                                    Customer = o.order_user_data_billing_name + " " + o.order_user_data_billing_surname,
                                    CustomerEmail = "",
                                    CustomerLastname = o.order_user_data_billing_surname,
                                    CustomerCompany = (o.order_user_data_billing_company ?? "")
                                };
                                list.Add(order);
                            }
                            catch (Exception ex)
                            {
                                // A failure on one order is wrapped with its number and wrapped
                                // again by the outer handler, so it ends the whole fetch rather
                                // than skipping the order.
                                throw new Exception("Błąd podczas odczytu zamówienia " + o.number + ":\r\n" + ex.Message);
                            }
                        }
                        offset += RESULT_LIMIT; // odpytuję kolejną stronę lub wychodzę z pętli
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("Błąd podczas odczytu zamówień:\r\n" + ex.Message);
                    }
                } while (hasMorePages);
            }
            return list;
        }

        /*
        1. Najpierw ustawić status płatności na: "1" (setOrderPaymentStatus)
        2. Potem zmienić status zamówienia na docelowy (updateOrderStatus)
        Tylko takie kombinacje wywołań działają.
        */
        private bool SetOrderPayment(IOrder o)
        {
            // result becomes true only when the SOAP call returns. Every failure throws, so this
            // method never actually returns false.
            bool result = false;
            try
            {
                StartSession();
                stOrderPortTypeClient client = new dorvaRel.SoteShopAPI.Order.stOrderPortTypeClient(new BasicHttpBinding(_APIUrl.ToLower().StartsWith("https") ? BasicHttpSecurityMode.Transport : BasicHttpSecurityMode.None) { MaxReceivedMessageSize = _MAX__RECEIVED_MESSAGE_SIZE }, new EndpointAddress(_APIUrl.TrimEnd('/') + "/backend.php/stOrder/soap"));
                SetOrderPaymentStatus obj = new dorvaRel.SoteShopAPI.Order.SetOrderPaymentStatus();
                if (string.IsNullOrEmpty(_sessionId))
                    throw new Exception("Błędny identyfikator sesji.");
                obj._session_hash = _sessionId;
                obj.order_id = o.Id;
                obj.status = "1";
                client.SetOrderPaymentStatus(obj);
                result = true;
            }
            catch (Exception ex)
            {
                throw new Exception("Błąd aktualizowania informacji o płatności:" + Environment.NewLine + ex.Message);
            }
            return result;
        }

        /// <summary>
        /// Moves the order to the given status ID. It follows the same session, client and error
        /// pattern as SetOrderPayment: it returns true on success and throws otherwise.
        /// </summary>
        private bool UpdateOrderStatus(IOrder o, string statusId)
        {
            bool result = false;
            try
            {
                StartSession();
                stOrderPortTypeClient client = new dorvaRel.SoteShopAPI.Order.stOrderPortTypeClient(new BasicHttpBinding(_APIUrl.ToLower().StartsWith("https") ? BasicHttpSecurityMode.Transport : BasicHttpSecurityMode.None) { MaxReceivedMessageSize = _MAX__RECEIVED_MESSAGE_SIZE }, new EndpointAddress(_APIUrl.TrimEnd('/') + "/backend.php/stOrder/soap"));
                UpdateOrderStatus obj = new dorvaRel.SoteShopAPI.Order.UpdateOrderStatus();
                if (string.IsNullOrEmpty(_sessionId))
                    throw new Exception("Błędny identyfikator sesji.");
                obj._session_hash = _sessionId;
                obj.id = o.Id;
                obj.order_status_id = statusId;
                client.UpdateOrderStatus(obj);
                result = true;
            }
            catch (Exception ex)
            {
                throw new Exception("Błąd aktualizowania informacji o płatności:" + Environment.NewLine + ex.Message);
            }
            return result;
        }

        /// <summary>
        /// Resolves the mapping by the order's current status with Single. It throws if no mapping
        /// or more than one mapping uses that status. Both mapped sections must be present in the
        /// cache that GetOrderStates filled.
        /// </summary>
        public override bool UpdateReceivedPaymentData(IOrder order, ITransaction.ITransaction transaction, decimal amount)
        {
            bool result = false;
            var mapping = BookingRules.BookingSectionMappings.Where(s => s.SectionBeforeBooking == order.OrderStatus).Single();

            Section section = _orderStatuses.Where(os => os.Id == mapping.SectionBeforeBooking).FirstOrDefault();
            Section newSection = _orderStatuses.Where(os => os.Id == mapping.SectionAfterBooking).FirstOrDefault();

            if (section == null || newSection == null)
                throw new Exception($"Brak informacji o zmapowanych sekcjach w {BookingSystem}.");

            // Example: mapping "1"→"3" marks the payment and then moves the order to "3"; mapping
            // "1"→"1" only marks the payment.
            if (BookingRules.MarkTransactionAsPaid)
            {
                result = SetOrderPayment(order);
                // The status change runs only after the payment call succeeded, and its own result
                // is not used, so the return value reflects the payment update.
                if (result && newSection.Id != section.Id) // Zmieniam wybrany status na docelowy
                {
                    UpdateOrderStatus(order, newSection.Id);
                }
            }
            else
            {
                // When marking as paid is off and both sections are the same, no call is made and
                // false is returned.
                if (newSection.Id != section.Id) // Tylko zmieniam wybrany status na docelowy
                    result = UpdateOrderStatus(order, newSection.Id);
            }

            return result;
        }

        /// <summary>
        /// Does nothing for SoteShop: no API call is made and the delivery cost stays unchanged.
        /// </summary>
        public override void UpdateDeliveryCostOverPayment(IOrder order, ITransaction.ITransaction transaction)
        {
        }

        /// <summary>
        /// Does nothing for SoteShop: no history entry is written for booked orders.
        /// </summary>
        public override void AddHistoryLogEntry(IOrder order, ITransaction.ITransaction transaction)
        {
            // nothing
        }
    }
}
