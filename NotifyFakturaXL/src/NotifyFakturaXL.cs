/*
 * Plugs invoice booking into the host notification framework. NotifyFakturaXL owns one
 * FakturaXLAutoOrderBooking and one NotifySettings, wires them together in Init and starts a
 * background thread that runs the shared booking loop. NotifySettings sets defaults and exposes
 * its inherited rule values through IBookingRules, which the booking object reads as BookingRules.
 * ApiSettings and Auth hold the connection values that SetConnecivity passes to the booking
 * object, both in Init and again after the settings dialog is accepted.
 */
using IAutoOrderBooking;
using INotify;
using INotify.Events;
using System;
using System.Collections.Generic;
using System.Net.Mail;
using System.Windows.Forms;
using IAccount;
using System.Security;
using System.Threading;

namespace dorvaRel
{
    /// <summary>
    /// The constructor creates the settings and booking objects; Init must run before any booking
    /// work, since it supplies the account, logger, rules and mail method.
    /// </summary>
    public class NotifyFakturaXL : InvoiceBookingNotifyBase, INotify4, INotify3, INotify2, INotify.INotify
    {
        /// <summary>
        /// Explicit implementations forward subscriptions to the base class events, so handlers
        /// attached through INotify.INotify are raised by the base class.
        /// </summary>
        event ExceptionOccurredEventHandler INotify.INotify.ExceptionOccurred
        {
            add { base.ExceptionOccurred += value; }
            remove { base.ExceptionOccurred -= value; }
        }
        /// <summary>
        /// Same forwarding as ExceptionOccurred, for toast notifications.
        /// </summary>
        event PostToastNotificationEventHandler INotify.INotify.PostToastNotification
        {
            add { base.PostToastNotification += value; }
            remove { base.PostToastNotification -= value; }
        }

        /// <summary>
        /// Creates NotifySettings before the booking object, so that Init can later pass the
        /// settings as BookingRules.
        /// </summary>
        public NotifyFakturaXL()
        {
            // konfiguracja
            NotifySettings = new NotifySettings();

            // auto order booking
            _iAutoOrderBooking = new FakturaXLAutoOrderBooking();
        }

        public override string GateName => "Rozliczanie faktur w FakturaXL.pl";
        /// <summary>
        /// Reported version of this gate.
        /// </summary>
        public override string GateVer => "1.2";

        /// <summary>
        /// The booking object must receive logger, account, rules and mail method before the worker
        /// thread starts, because that thread runs the booking loop against it.
        /// </summary>
        public override void Init(IAccount.IAccount a, SmtpClient smtpClient)
        {
            // The base Init runs first, using the account and SMTP client passed in.
            base.Init(a, smtpClient);
            _iAutoOrderBooking.Logger = this;
            _iAutoOrderBooking.Account = a;
            _iAutoOrderBooking.BookingRules = NotifySettings;
            // Passes the base SendMail method as a delegate, so mail sent during booking goes
            // through the plugin's mail setup.
            _iAutoOrderBooking.SendMailMethod = base.SendMail;

            // ustaw auth do api
            this.SetConnecivity();

            // logowanie
            LoggingEnabled = NotifySettings.LogDebug;

            // obsługa powiadomień
            Thread thread = new Thread(this.PerformSendNotify);
            // A background thread does not keep the process alive after the host's foreground
            // threads end.
            thread.IsBackground = true;
            thread.Start();
        }

        /// <summary>
        /// Opens the settings form modally. Only when it closes with OK are the connection values,
        /// the logging flag and the wake-up signal reapplied; Cancel leaves the running booking
        /// object untouched.
        /// </summary>
        public override void Configure(Object o)
        {
            using (FormNotifySettings fns = new FormNotifySettings(this))
            {
                if (fns.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // ustaw auth do api
                    SetConnecivity();
                    // logowanie
                    LoggingEnabled = NotifySettings.LogDebug;
                    // zostań poinformowany o zmianie konfiguracji (BookByCustomerEmail2)
                    _areHaveWorkToDo.Set();
                }
            }
        }

        // *** ZWIĄZANE Z PUBLIC INTERFEJSEM WTYCZKI ***

        // konfiguracja
        public NotifySettings NotifySettings { get; set; }

        // ustaw połączenie do serwera rozliczającego
        public override void SetConnecivity()
        {
            _iAutoOrderBooking.SetAuth(NotifySettings.Auth.Login, NotifySettings.Auth.Password);
            // Passes the URL, API key and employee ID from ApiSettings, empty strings in the
            // second and fifth positions, and 1000 as the last argument.
            _iAutoOrderBooking.SetConnecivity(NotifySettings.ApiSettings.APIUrl, "", NotifySettings.ApiSettings.APIKey, NotifySettings.ApiSettings.APIEmployeeID, "", 1000);
        }

        // pobierz dostępne statusy zamówień
        public List<Section> GetOrderStates()
        {
            // Returns a new empty list on every call; this gate offers no order states to choose
            // from.
            return new List<Section>();
        }

        // proces w wątku, który wysyła powiadomienia używając wtyczki
        private void PerformSendNotify()
        {
            // Runs on the worker thread started in Init and uses the same settings and booking
            // objects that Configure updates.
            PerformSendNotifyImplementation(NotifySettings, _iAutoOrderBooking);
        }
    }

    /// <summary>
    /// NotifySettings and its nested ApiSettings and Auth all carry [Serializable], which runtime
    /// binary serialization needs for every object in the graph.
    /// </summary>
    [Serializable]
    public class NotifySettings : NotifySettingsBase, IAutoOrderBooking.Interface.IBookingRules
    {
        /// <summary>
        /// Defaults: booking by order number is on, and the processed-transaction comment is a list
        /// of tokens. The API URL points at the service host, while the key, employee ID, login and
        /// password are empty until configured. RepeatAccountingProcess is off.
        /// </summary>
        public NotifySettings()
        {
            BookByOrderNumber = true;

            // Space-separated tokens naming invoice fields.
            TransactionProcessedComment = "IdFaktury DataFaktury NumerFaktury KwotaFaktury IdKlienta NazwaKlienta";

            ApiSettings = new ApiSettings();
            ApiSettings.APIEmployeeID = String.Empty;
            ApiSettings.APIKey = String.Empty;
            ApiSettings.APIUrl = "https://program.fakturaxl.pl";

            Auth = new Auth();
            Auth.Login = String.Empty;
            Auth.Password = String.Empty;

            RepeatAccountingProcess = false;
        }
        /// <summary>
        /// Read by SetConnecivity for the endpoint address, API key and employee ID.
        /// </summary>
        public ApiSettings ApiSettings { get; set; }
        /// <summary>
        /// Read by SetConnecivity for the SetAuth call.
        /// </summary>
        public Auth Auth { get; set; }
        /// <summary>
        /// Each explicit IBookingRules member forwards to the same-named member inherited from
        /// NotifySettingsBase, so reads and writes through the interface and through the class use
        /// the same value.
        /// </summary>
        bool IAutoOrderBooking.Interface.IBookingRules.BookByCustomerNameOrNick { get => BookByCustomerNameOrNick; set => BookByCustomerNameOrNick = value; }
        bool IAutoOrderBooking.Interface.IBookingRules.BookByCustomerLastname { get => BookByCustomerLastname; set => BookByCustomerLastname = value; }
        bool IAutoOrderBooking.Interface.IBookingRules.BookByDeliveryNumber { get => BookByDeliveryNumber; set => BookByDeliveryNumber = value; }
        bool IAutoOrderBooking.Interface.IBookingRules.BookByCustomerEmail { get => BookByCustomerEmail; set => BookByCustomerEmail = value; }
        bool IAutoOrderBooking.Interface.IBookingRules.BookOnlyIfOrderNumberIsProvided { get => BookOnlyIfOrderNumberIsProvided; set => BookOnlyIfOrderNumberIsProvided = value; }
        bool IAutoOrderBooking.Interface.IBookingRules.BookOnlyIfCustomerLastnameIsProvided { get => BookOnlyIfCustomerLastnameIsProvided; set => BookOnlyIfCustomerLastnameIsProvided = value; }
        bool IAutoOrderBooking.Interface.IBookingRules.BookByOrderNumber { get => BookByOrderNumber; set => BookByOrderNumber = value; }
        string IAutoOrderBooking.Interface.IBookingRules.RequiredOrderNumberPrefix { get => RequiredOrderNumberPrefix; set => RequiredOrderNumberPrefix = value; }
        /// <summary>
        /// GetOrders keeps only invoices whose numbers pass the prefix check against this value.
        /// </summary>
        string IAutoOrderBooking.Interface.IBookingRules.AllowedOrderNumberPrefixes { get => AllowedOrderNumberPrefixes; set => AllowedOrderNumberPrefixes = value; }
        bool IAutoOrderBooking.Interface.IBookingRules.BookByOrderInvoiceNumber { get => BookByOrderInvoiceNumber; set => BookByOrderInvoiceNumber = value; }
        string IAutoOrderBooking.Interface.IBookingRules.OrderInvoiceNumberFieldName { get => OrderInvoiceNumberFieldName; set => OrderInvoiceNumberFieldName = value; }
        bool IAutoOrderBooking.Interface.IBookingRules.BookByCustomIdentifier { get => BookByCustomIdentifier; set => BookByCustomIdentifier = value; }
        string IAutoOrderBooking.Interface.IBookingRules.CustomFieldName { get => CustomFieldName; set => CustomFieldName = value; }
        string IAutoOrderBooking.Interface.IBookingRules.CustomIdentifierFormat { get => CustomIdentifierFormat; set => CustomIdentifierFormat = value; }
        bool IAutoOrderBooking.Interface.IBookingRules.BookByCustomerNameOrNick2 { get => BookByCustomerNameOrNick2; set => BookByCustomerNameOrNick2 = value; }
        bool IAutoOrderBooking.Interface.IBookingRules.BookByCustomerLastname2 { get => BookByCustomerLastname2; set => BookByCustomerLastname2 = value; }
        bool IAutoOrderBooking.Interface.IBookingRules.BookByDeliveryNumber2 { get => BookByDeliveryNumber2; set => BookByDeliveryNumber2 = value; }
        /// <summary>
        /// FakturaXLAutoOrderBooking subtracts this many days from today to build the start date of
        /// the invoice list request.
        /// </summary>
        int IAutoOrderBooking.Interface.IBookingRules.BookingPeriodInDays { get => BookingPeriodInDays; set => BookingPeriodInDays = value; }
        decimal IAutoOrderBooking.Interface.IBookingRules.ToleranceBelow { get => ToleranceBelow; set => ToleranceBelow = value; }
        decimal IAutoOrderBooking.Interface.IBookingRules.ToleranceAbove { get => ToleranceAbove; set => ToleranceAbove = value; }
        bool IAutoOrderBooking.Interface.IBookingRules.BookOnOrderValue { get => BookOnOrderValue; set => BookOnOrderValue = value; }
        bool IAutoOrderBooking.Interface.IBookingRules.ConvertOrderValueIntoPLNCurrency { get => ConvertOrderValueIntoPLNCurrency; set => ConvertOrderValueIntoPLNCurrency = value; }
        bool IAutoOrderBooking.Interface.IBookingRules.BookOnlyConfirmedOrders { get => BookOnlyConfirmedOrders; set => BookOnlyConfirmedOrders = value; }
        bool IAutoOrderBooking.Interface.IBookingRules.BookPayOnDeliveryOrders { get => BookPayOnDeliveryOrders; set => BookPayOnDeliveryOrders = value; }
        string IAutoOrderBooking.Interface.IBookingRules.PayOnDeliveryOrderStatus { get => PayOnDeliveryOrderStatus; set => PayOnDeliveryOrderStatus = value; }
        bool IAutoOrderBooking.Interface.IBookingRules.IgnoreToleranceWhenPaidOnDelivery { get => IgnoreToleranceWhenPaidOnDelivery; set => IgnoreToleranceWhenPaidOnDelivery = value; }
        bool IAutoOrderBooking.Interface.IBookingRules.IncreaseTransportCost { get => IncreaseTransportCost; set => IncreaseTransportCost = value; }
        bool IAutoOrderBooking.Interface.IBookingRules.MarkTransactionAsPaid { get => MarkTransactionAsPaid; set => MarkTransactionAsPaid = value; }
        string IAutoOrderBooking.Interface.IBookingRules.PaidFlagName { get => PaidFlagName; set => PaidFlagName = value; }
        string IAutoOrderBooking.Interface.IBookingRules.PaidStatusName { get => PaidStatusName; set => PaidStatusName = value; }
        bool IAutoOrderBooking.Interface.IBookingRules.AutoAcceptPayment { get => AutoAcceptPayment; set => AutoAcceptPayment = value; }
        string IAutoOrderBooking.Interface.IBookingRules.PaymentMethodName { get => PaymentMethodName; set => PaymentMethodName = value; }
        string IAutoOrderBooking.Interface.IBookingRules.PaymentDataFormat { get => PaymentDataFormat; set => PaymentDataFormat = value; }
        bool IAutoOrderBooking.Interface.IBookingRules.BookUnrecognizedPayments { get => BookUnrecognizedPayments; set => BookUnrecognizedPayments = value; }
        bool IAutoOrderBooking.Interface.IBookingRules.CreateInvoice { get => CreateInvoice; set => CreateInvoice = value; }
        bool IAutoOrderBooking.Interface.IBookingRules.SendMail { get => SendMail; set => SendMail = value; }
        string IAutoOrderBooking.Interface.IBookingRules.BookedOrderExternalNoteTemplate { get => BookedOrderExternalNoteTemplate; set => BookedOrderExternalNoteTemplate = value; }
        string IAutoOrderBooking.Interface.IBookingRules.BookedOrderStatusCommentTemplate { get => BookedOrderStatusCommentTemplate; set => BookedOrderStatusCommentTemplate = value; }
        string IAutoOrderBooking.Interface.IBookingRules.BookedOrderPaymentCommentTemplate { get => BookedOrderPaymentCommentTemplate; set => BookedOrderPaymentCommentTemplate = value; }
        string IAutoOrderBooking.Interface.IBookingRules.AssignTransactionGroupName { get => AssignTransactionGroupName; set => AssignTransactionGroupName = value; }
        string IAutoOrderBooking.Interface.IBookingRules.AssignTransactionStatusName { get => AssignTransactionStatusName; set => AssignTransactionStatusName = value; }
        string IAutoOrderBooking.Interface.IBookingRules.TransactionProcessedComment { get => TransactionProcessedComment; set => TransactionProcessedComment = value; }
        bool IAutoOrderBooking.Interface.IBookingRules.CourierCODIgnoreTransferAmount { get => CourierCODIgnoreTransferAmount; set => CourierCODIgnoreTransferAmount = value; }
    }

    [Serializable]
    public class ApiSettings
    {
        /// <summary>
        /// Trailing slashes are trimmed before the API paths are appended, so a value with or
        /// without a final slash gives the same endpoints.
        /// </summary>
        public string APIUrl { get; set; }

        /// <summary>
        /// Sent as api_token in every request built by FakturaXLAutoOrderBooking.
        /// </summary>
        public string APIKey { get; set; }

        /// <summary>
        /// Passed to the booking object by SetConnecivity along with the URL and key.
        /// </summary>
        public string APIEmployeeID { get; set; }
    }

    [Serializable]
    public class Auth
    {
        /// <summary>
        /// Passed with Password to SetAuth on the booking object.
        /// </summary>
        public string Login { get; set; }

        /// <summary>
        /// Held with the other settings and passed to SetAuth.
        /// </summary>
        public string Password { get; set; }
    }
}
