/*
 * Links payment booking to the inFakt invoicing API, made up of serializable settings, a plugin
 * host class and a web booking adapter. The host's Init hands the adapter a logger, the account,
 * the settings as booking rules and a mail callback. It then applies the API credentials and
 * starts a background thread that runs the shared booking loop with those settings and that
 * adapter. The adapter pages invoices from invoices.xml into Order objects, keeping only those
 * with allowed number prefixes. It marks an invoice paid through a POST to paid.json, but only
 * when the invoice reports no paid date yet.
 */
using IAccount;
using INotify;
using IAutoOrderBooking;
using IAutoOrderBooking.Interface;
using System.Xml.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using System.Globalization;
using static IAutoOrderBooking.AutoOrderBooking;
using System.Xml.Serialization;

namespace dorvaRel
{
    /// <summary>
    /// Persisted settings for the plugin. The constructor sets the inFakt-specific defaults, and
    /// the explicit IBookingRules members forward to the inherited storage.
    /// </summary>
    [Serializable]
    public class NotifySettings: NotifySettingsBase, IBookingRules
    {
        public NotifySettings()
        {
            // Matching by order number is switched on by default, because GetOrders fills
            // OrderNumber with the invoice number.
            BookByOrderNumber = true;
            // Default value for the processed-transaction comment, kept as a space-separated list
            // of field names.
            TransactionProcessedComment = "IdFaktury DataFaktury NumerFaktury KwotaFaktury IdKlienta NazwaKlienta";
            ApiSettings = new ApiSettings();
            // Credentials start as empty strings rather than null, so SetConnecivity can pass them
            // to the adapter before the user has configured anything.
            ApiSettings.APIEmployeeID = string.Empty;
            ApiSettings.APIKey = string.Empty;
            ApiSettings.APIUrl = "https://api.infakt.pl/v3/";
            Auth = new Auth();
            Auth.Login = string.Empty;
            Auth.Password = string.Empty;
            // Repeating the accounting process is off by default.
            RepeatAccountingProcess = false;
        }

        public ApiSettings ApiSettings { get; set; }
        public Auth Auth { get; set; }

        /// <summary>
        /// Each explicit IBookingRules member reads and writes the property of the same name on
        /// NotifySettingsBase. Code that holds these settings as IBookingRules therefore sees the
        /// same stored values. Any new IBookingRules member needs a matching forwarding line here.
        /// </summary>
        bool IBookingRules.BookByCustomerNameOrNick { get => base.BookByCustomerNameOrNick; set => base.BookByCustomerNameOrNick= value; }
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

    }

    /// <summary>
    /// Endpoint and key values that SetConnecivity passes to the adapter. APIUrl may end with a
    /// slash, because the adapter trims it before adding paths.
    /// </summary>
    [Serializable]
    public class ApiSettings
    {
        public string APIUrl { get; set; }
        public string APIKey { get; set; }
        public string APIEmployeeID { get; set; }
    }

    /// <summary>
    /// Login and password that SetConnecivity passes to the adapter through SetAuth.
    /// </summary>
    [Serializable]
    public class Auth
    {
        public String Login { get; set; }
        public String Password { get; set; }
    }

    /// <summary>
    /// Plugin entry point. It owns the settings object and the inFakt adapter, and it runs the
    /// booking loop on its own background thread.
    /// </summary>
    public class NotifyInFakt : InvoiceBookingNotifyBase, INotify.INotify4, INotify.INotify3, INotify.INotify2, INotify.INotify
    {
        public NotifyInFakt()
        {
            // Both objects are created here, before Init. Init later wires the adapter to this
            // exact settings instance.
            NotifySettings = new NotifySettings();
            // Init casts this field to AutoOrderBooking, so it must keep holding an object of that
            // kind.
            _iAutoOrderBooking = new InFaktAutoOrderBooking();
        }

        public override string GateName
        {
            get
            {
                // Display name shown for the gate.
                return "Rozliczanie faktur w inFakt.pl";
            }
        }

        public override string GateVer
        {
            get { return "2.5"; }
        }

        /// <summary>
        /// The order matters here. Base initialisation comes first, then the adapter wiring, then
        /// the credentials. The worker thread starts last, so it never sees an adapter without its
        /// rules or connection settings.
        /// </summary>
        public override void Init(IAccount.IAccount a, System.Net.Mail.SmtpClient smtpClient)
        {
            base.Init(a, smtpClient);

            // The cast throws InvalidCastException if the adapter is not an AutoOrderBooking.
            var autoOrderBooking = (AutoOrderBooking)_iAutoOrderBooking;
            autoOrderBooking.Logger = this;
            autoOrderBooking.Account = a;
            // The adapter receives a reference to the same NotifySettings object, so values
            // changed later in the settings dialog reach it without rewiring.
            autoOrderBooking.BookingRules = NotifySettings;
            autoOrderBooking.SendMailMethod = SendMail;
            // Credentials and the endpoint have to be set before the worker thread issues its
            // first request.
            SetConnecivity();

            LoggingEnabled = NotifySettings.LogDebug;
            // A background thread does not keep the process alive after the foreground threads
            // end.
            Thread notifyThread = new Thread(PerformSendNotify);
            notifyThread.IsBackground = true;
            notifyThread.Start();
        }

        /// <summary>
        /// Performs the act of configuring the plugin by invoking a FormNotifySettings window for the user.
        /// </summary>
        public override void Configure(object o)
        {
            // The using block disposes the dialog whether or not the user confirms it.
            using (var settings = new FormNotifySettings(this))
            {
                if (settings.ShowDialog() == DialogResult.OK)
                {
                    // Reapplies credentials and the endpoint, because the dialog may have changed
                    // them.
                    SetConnecivity();
                    LoggingEnabled = NotifySettings.LogDebug;

                    //restart thread 
                    _areHaveWorkToDo.Set();
                }
            }
        }

        /// <summary>
        /// Holds the configuration that is shared with the adapter as its BookingRules.
        /// </summary>
        public NotifySettings NotifySettings { get; set; }

        /// <summary>
        /// Pushes the login, the password and the three API values into the adapter. The two empty
        /// strings and the 1000 are passed unchanged to the adapter's SetConnecivity.
        /// </summary>
        public override void SetConnecivity()
        {
            _iAutoOrderBooking.SetAuth(NotifySettings.Auth.Login, NotifySettings.Auth.Password);
            _iAutoOrderBooking.SetConnecivity(NotifySettings.ApiSettings.APIUrl, "", NotifySettings.ApiSettings.APIKey, NotifySettings.ApiSettings.APIEmployeeID, "", 1000);
        }

        /// <summary>
        /// Always returns an empty list.
        /// </summary>
        public List<Section> GetOrderStates()
        {
            return new List<Section>();
        }

        /// <summary>
        /// Thread body. It hands the settings and the adapter to the shared booking loop.
        /// </summary>
        private void PerformSendNotify()
        {
            PerformSendNotifyImplementation(NotifySettings, _iAutoOrderBooking);
        }
    }

    /// <summary>
    /// inFakt adapter. It reads invoices as XML and sends payment updates as JSON, and every
    /// request carries the API key header.
    /// </summary>
    public class InFaktAutoOrderBooking : AutoOrderBookingWeb
    {
        /// <summary>
        /// Page size sent as limit. GetOrders also multiplies it by the page index to build the
        /// offset.
        /// </summary>
        private const int RESULT_LIMIT = 20;

        public override string BookingSystem => "InFakt.pl";

        /// <summary>
        /// Every request gets the X-inFakt-ApiKey header. The content type is set to JSON only when
        /// the URL contains ".json", as the paid.json POST does, and XML GETs keep the base
        /// default.
        /// </summary>
        protected override HttpWebRequest CreateRequest(string url)
        {
            var req = base.CreateRequest(url);
            req.Headers.Add("X-inFakt-ApiKey", _APIKey);
            if (url.Contains(".json"))
            {
                req.ContentType = "application/json";
            }
            return req;
        }

        public override bool TestConnectivity()
        {
            var requestedUrl = _APIUrl.TrimEnd('/') + "/countries.xml";
            // DoGET sits outside the try block, so a failure of the request itself propagates to
            // the caller. Only parsing errors are shown in a message box and turned into false.
            var content = DoGET(requestedUrl);
            try
            {
                var xdoc = XDocument.Parse(content);
                var entities = xdoc.Root.Elements("entities");
                // Success means the response root contains at least one entities element.
                if(entities.Count() > 0)
                {
                    return true;
                }      
            }
            catch (Exception e)
            {
                Logger.MsgBox($"Wystąpił błąd: {e.Message}");
            }

            return false;
        }

        /// <summary>
        /// Collects invoices page by page until the API returns a page with no entities. Each
        /// invoice becomes an Order whose value is the amount still unpaid.
        /// </summary>
        public override List<Order> GetOrders()
        {
            List<Order> retList = new List<Order>();

            bool XOrdersRecieved = false;

            int offset = 0;
            do
            {
                XOrdersRecieved = false;
                // The post-increment sends offsets 0, 20, 40 and so on, one page of RESULT_LIMIT
                // invoices at a time.
                var xInvoices = XGetInvoices(offset++ * RESULT_LIMIT);

                var pageOrders = new List<Order>();

                var entities = xInvoices.Root.Elements("entities").Elements("entity").ToArray<XElement>();

                foreach (var entity in entities)
                {
                    try
                    {
                        // Elements read without ?. (id, invoice-date, number, notes, status,
                        // gross-price, paid-price) throw when they are absent, which lands in the
                        // catch below. The customer is the company name when it is non-empty;
                        // otherwise it is the first and last names trimmed, so a first name of
                        // "Jan" with no last name gives "Jan". OrderValue is (gross minus paid)
                        // divided by 100. For example, gross 12300 and paid 2300 give 100.00.
                        Order order = new Order()
                        {
                            Id = entity.Element("id").Value,
                            CreateDate = DateTime.ParseExact(entity.Element("invoice-date").Value, "yyyy-MM-dd", CultureInfo.InvariantCulture),
                            OrderNumber = entity.Element("number").Value,
                            OrderInvoiceNumber = entity.Element("number").Value,
                            OrderInvoiceKSeFNumber = entity.Element("ksef-number")?.Value ?? "",
                            Customer = !string.IsNullOrEmpty(entity.Element("client-company-name")?.Value ?? "") ? entity.Element("client-company-name")?.Value ?? "" : ((entity.Element("client-first-name")?.Value + " " + entity.Element("client-last-name")?.Value).Trim()),
                            CustomerEmail = "",
                            CustomerLastname = entity.Element("client-last-name")?.Value ?? "",
                            CustomerCompany = entity.Element("client-company-name")?.Value ?? "",
                            OrderComment = entity.Element("notes").Value,
                            OrderItem = "",
                            OrderStatus = entity.Element("status").Value,
                            OrderValue = (Decimal.Parse(entity.Element("gross-price").Value, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture.NumberFormat) -
                                            Decimal.Parse(entity.Element("paid-price").Value, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture.NumberFormat)) / 100.0M,
                            DeliveryNumber = "",
                            PayOnDelivery = false
                        };

                        // Invoices whose number lacks an allowed prefix are dropped. They still
                        // count as received, so paging continues.
                        if (AutoOrderBooking.CheckIfAllowedOrderNumberPrefix(order.OrderNumber, BookingRules.AllowedOrderNumberPrefixes))
                        {
                            pageOrders.Add(order);
                        }
                    }
                    catch (Exception e)
                    {
                        // Wraps the error with the raw entity XML. This aborts the whole GetOrders
                        // call rather than skipping the invoice.
                        throw new Exception($"Wystąpił błąd podczas analizy listy faktur:\r\n{e.Message}\r\nDane:\r\n{entity}");
                    }
                }

                retList.AddRange(pageOrders);

                // The count is taken before prefix filtering, so a page whose invoices were all
                // filtered out still leads to the next request. The loop ends only after one empty
                // page, which costs one extra call.
                if (entities.Count() > 0)
                    XOrdersRecieved = true;

            } while (XOrdersRecieved);

            return retList;
        }

        private XDocument XGetInvoice(string id)
        {
            // Filters invoices.xml by exact id. Callers read the first entity of the result.
            var requestedUrl = _APIUrl.TrimEnd('/') + $"/invoices.xml?q[id_eq]={id}";
            var content = DoGET(requestedUrl);
            return XDocument.Parse(content);
        }

        private XDocument XGetInvoices(int offset = 0)
        {
            // Requests invoices with status printed, draft or sent, dated on or after today minus
            // BookingPeriodInDays, newest first. For example, with 30 days only invoices dated 30
            // or fewer days ago are returned.
            var requestedUrl = _APIUrl.TrimEnd('/') + $@"/invoices.xml?q[status_eq_any][]=printed&q[status_eq_any][]=draft&q[status_eq_any][]=sent&q[invoice_date_gteq]={DateTime.Today.AddDays(-1 * BookingRules.BookingPeriodInDays).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture)}&offset={offset}&limit={RESULT_LIMIT}&order=invoice_date%20desc";
            var content = DoGET(requestedUrl);
            return XDocument.Parse(content);
        }

        private bool JAddInvoicePayment(IOrder order, ITransaction.ITransaction transaction)
        {
            // The transaction's booking date becomes the paid_date sent to the API.
            var payDate = transaction.TransactionBookingDate.ToString("yyyy-MM-dd");

            // The doubled braces escape the interpolation, so the body is
            // {"paid_date":"yyyy-MM-dd"} with the date filled in.
            var requestString = $@"{{""paid_date"":""{payDate}""}}";


            var requestedUrl = _APIUrl.TrimEnd('/') + $@"/invoices/{order.Id}/paid.json";
            var content = DoPOST(requestedUrl, requestString);

            // Success is judged only by the text "error" being absent from the response body.
            if (content.Contains("error"))
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        /// <summary>
        /// Marks the invoice paid only when inFakt reports no paid date for it. This stops an
        /// invoice that was already settled from being paid a second time. Otherwise it returns the
        /// result of the POST.
        /// </summary>
        public override bool UpdateReceivedPaymentData(IOrder order, ITransaction.ITransaction transaction, decimal amount)
        {
            var xInvoice = XGetInvoice(order.Id);
            // Assumes the lookup returned at least one entity that has a paid-date element.
            // Otherwise a NullReferenceException propagates.
            var paidDate = xInvoice.Root.Element("entities").Element("entity").Element("paid-date").Value;
            if (!string.IsNullOrEmpty(paidDate))
            {
                // The log line records the id of the skipped invoice and its existing paid date.
                Logger.LogMsg($"Transakcja nr: {order.Id} - paid_date = {paidDate}", false);
                return false;
            }

            return JAddInvoicePayment(order, transaction);
        }

        public override void UpdateDeliveryCostOverPayment(IOrder order, ITransaction.ITransaction transaction)
        {
            //not used
        }

        public override void AddHistoryLogEntry(IOrder order, ITransaction.ITransaction transaction)
        {
            //not used
        }
    }
}
