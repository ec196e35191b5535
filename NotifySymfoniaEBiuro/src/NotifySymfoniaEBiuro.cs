/*
 * Books received payments against unpaid sales invoices held in a remote invoicing API, and keeps
 * the settings for that work. The constructor creates a NotifySettings object and a
 * SymfoniaEBiuroAutoOrderBooking engine. Init gives the engine the logger, account, booking rules,
 * mail callback and connection data, then starts a background thread that runs the base class's
 * processing loop with both objects. The booking rules are the same settings object, which
 * implements IBookingRules. Configure edits the settings through a dialog and, on OK, applies them
 * again before signalling _areHaveWorkToDo. ApiSettings and Auth hold the values that
 * SetConnecivity forwards to the engine.
 */
using System;
using System.Collections.Generic;
using System.Net.Mail;
using System.Threading;
using dorvaRel;
using System.Windows.Forms;
using Newtonsoft.Json;
using IAutoOrderBooking;
using IAutoOrderBooking.Interface;
using ITransaction;
using INotify;
using IAccount;

namespace dorvaRel
{
    public class NotifySymfoniaEBiuro : InvoiceBookingNotifyBase, INotify4
    {
        /// <summary>
        /// Both objects are created here, so Init, Configure and SetConnecivity can use them
        /// without null checks.
        /// </summary>
        public NotifySymfoniaEBiuro()
        {
            NotifySettings = new NotifySettings();
            _iAutoOrderBooking = new SymfoniaEBiuroAutoOrderBooking();
        }
        public override string GateName { get { return "Rozliczanie faktur w Symfonia eBiuro"; } }
        public override string GateVer { get { return "1.2"; } }
        /// <summary>
        /// Init hands this reference to the engine as BookingRules. Changes to its members are
        /// therefore seen by both, but assigning a new NotifySettings after Init leaves the engine
        /// on the old object.
        /// </summary>
        public NotifySettings NotifySettings { get; set; }

        public override void Init(IAccount.IAccount a, SmtpClient smtpClient)
        {
            base.Init(a, smtpClient);

            // The worker thread is started only after this wiring and SetConnecivity, so the loop
            // never runs against an engine that lacks its account, rules, mail callback or
            // connection values.
            _iAutoOrderBooking.Logger = this;
            _iAutoOrderBooking.Account = a;
            _iAutoOrderBooking.BookingRules = NotifySettings;
            _iAutoOrderBooking.SendMailMethod = this.SendMail;
            SetConnecivity();

            // LogDebug is copied here, not bound, so later changes to it only take effect where
            // this assignment is repeated, as in Configure.
            this.LoggingEnabled = this.NotifySettings.LogDebug;

            // A background thread does not keep the process alive on exit. Each Init call starts
            // another such thread.
            Thread t = new Thread(PerformSendNotify);
            t.IsBackground = true;
            t.Start();
        }

        public override void Configure(object o)
        {
            // The form receives this gate, and the using block disposes it whether or not the
            // dialog was confirmed.
            using (var f = new FormNotifySettings(this))
            {
                if (f.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // Nothing is applied when the dialog is cancelled. On OK, credentials and API
                    // values are sent to the engine again and the logging flag is refreshed before
                    // _areHaveWorkToDo is set, so anything waiting on it resumes with the new
                    // values.
                    SetConnecivity();
                    this.LoggingEnabled = this.NotifySettings.LogDebug;
                    _areHaveWorkToDo.Set();
                }
            }
        }

        /// <summary>
        /// Copies the login, password and API values from NotifySettings into the engine. It is
        /// called from Init and after a confirmed Configure, so other edits to these settings reach
        /// the engine only through another call here.
        /// </summary>
        public override void SetConnecivity()
        {
            _iAutoOrderBooking.SetAuth(NotifySettings.Auth.Login, NotifySettings.Auth.Password);
            // The two empty string arguments are passed exactly as written. APILatency goes to the
            // engine unchanged; the engine's DoRequestLatency raises it to at least 1000.
            _iAutoOrderBooking.SetConnecivity(NotifySettings.ApiSettings.APIUrl, "", NotifySettings.ApiSettings.APIKey, NotifySettings.ApiSettings.APIEmployeeID, "", NotifySettings.ApiSettings.APILatency);
        }

        /// <summary>
        /// Always returns a new, empty list.
        /// </summary>
        public List<Section> GetOrderStates()
        {
            return new List<Section>();
        }

        /// <summary>
        /// Thread body: runs the base loop with the settings and engine references current when the
        /// thread starts.
        /// </summary>
        private void PerformSendNotify()
        {
            base.PerformSendNotifyImplementation(NotifySettings, _iAutoOrderBooking);
        }

        /// <summary>
        /// The INotify.INotify events are implemented explicitly and forward to the base class
        /// events. A handler added through the interface is therefore raised wherever the base
        /// raises its own event.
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

    } // class


    /// <summary>
    /// Serializable settings that also act as the engine's booking rules. Defaults: match by order
    /// number, mark transactions as paid, a space-separated token list for the
    /// processed-transaction comment, 1000 ms latency, and empty credentials and keys.
    /// </summary>
    [Serializable]
    public class NotifySettings : NotifySettingsBase, IBookingRules
    {
        public NotifySettings()
        {
            BookByOrderNumber = true;
            MarkTransactionAsPaid = true;
            TransactionProcessedComment = "IdFaktury DataFaktury NumerFaktury KwotaFaktury IdKlienta NazwaKlienta";
            ApiSettings = new ApiSettings();
            // Matches the default URL set in the engine's constructor. The engine appends paths
            // such as /bank-accounts to TrimAPIUrl(), and its login call keeps only the scheme and
            // host.
            ApiSettings.APIUrl = "https://apps.symfonia.pl/v2/company/ID_FIRMY";
            // 1000 is also the floor in DoRequestLatency, so a lower value here does not shorten
            // the pause between requests.
            ApiSettings.APILatency = 1000;
            ApiSettings.APIEmployeeID = "";
            ApiSettings.APIKey = "";
            Auth = new Auth();
            Auth.Login = string.Empty;
            Auth.Password = string.Empty;
            RepeatAccountingProcess = false;
        }
        /// <summary>
        /// Both objects are created in the constructor. SetConnecivity dereferences them directly,
        /// so setting either to null makes that call throw.
        /// </summary>
        public ApiSettings ApiSettings { get; set; }
        public Auth Auth { get; set; }

        #region IBookingRules
        /// <summary>
        /// Each IBookingRules member is implemented explicitly and reads or writes the matching
        /// base property. Code using the interface and code using the base class therefore share
        /// one value per setting.
        /// </summary>
        bool IBookingRules.BookByCustomerNameOrNick { get { return base.BookByCustomerNameOrNick; } set { base.BookByCustomerNameOrNick = value; } }
        bool IBookingRules.BookByCustomerLastname { get { return base.BookByCustomerLastname; } set { base.BookByCustomerLastname = value; } }
        bool IBookingRules.BookByDeliveryNumber { get { return base.BookByDeliveryNumber; } set { base.BookByDeliveryNumber = value; } }
        bool IBookingRules.BookByCustomerEmail { get { return base.BookByCustomerEmail; } set { base.BookByCustomerEmail = value; } }
        bool IBookingRules.BookOnlyIfOrderNumberIsProvided { get { return base.BookOnlyIfOrderNumberIsProvided; } set { base.BookOnlyIfOrderNumberIsProvided = value; } }
        bool IBookingRules.BookOnlyIfCustomerLastnameIsProvided { get { return base.BookOnlyIfCustomerLastnameIsProvided; } set { base.BookOnlyIfCustomerLastnameIsProvided = value; } }
        bool IBookingRules.BookByOrderNumber { get { return base.BookByOrderNumber; } set { base.BookByOrderNumber = value; } }
        string IBookingRules.RequiredOrderNumberPrefix { get { return base.RequiredOrderNumberPrefix; } set { base.RequiredOrderNumberPrefix = value; } }
        /// <summary>
        /// GetOrders passes this value with each invoice number to
        /// AutoOrderBooking.CheckIfAllowedOrderNumberPrefix and keeps only invoices that pass.
        /// </summary>
        string IBookingRules.AllowedOrderNumberPrefixes { get { return base.AllowedOrderNumberPrefixes; } set { base.AllowedOrderNumberPrefixes = value; } }
        bool IBookingRules.BookByOrderInvoiceNumber { get { return base.BookByOrderInvoiceNumber; } set { base.BookByOrderInvoiceNumber = value; } }
        string IBookingRules.OrderInvoiceNumberFieldName { get { return base.OrderInvoiceNumberFieldName; } set { base.OrderInvoiceNumberFieldName = value; } }
        bool IBookingRules.BookByCustomIdentifier { get { return base.BookByCustomIdentifier; } set { base.BookByCustomIdentifier = value; } }
        string IBookingRules.CustomFieldName { get { return base.CustomFieldName; } set { base.CustomFieldName = value; } }
        string IBookingRules.CustomIdentifierFormat { get { return base.CustomIdentifierFormat; } set { base.CustomIdentifierFormat = value; } }
        bool IBookingRules.BookByCustomerNameOrNick2 { get { return base.BookByCustomerNameOrNick2; } set { base.BookByCustomerNameOrNick2 = value; } }
        bool IBookingRules.BookByCustomerLastname2 { get { return base.BookByCustomerLastname2; } set { base.BookByCustomerLastname2 = value; } }
        bool IBookingRules.BookByDeliveryNumber2 { get { return base.BookByDeliveryNumber2; } set { base.BookByDeliveryNumber2 = value; } }
        /// <summary>
        /// JGetInvoices uses this as a look-back window: a value of 30 sets the issue-date search
        /// to start 30 days before today and end today.
        /// </summary>
        int IBookingRules.BookingPeriodInDays { get { return base.BookingPeriodInDays; } set { base.BookingPeriodInDays = value; } }
        decimal IBookingRules.ToleranceBelow { get { return base.ToleranceBelow; } set { base.ToleranceBelow = value; } }
        decimal IBookingRules.ToleranceAbove { get { return base.ToleranceAbove; } set { base.ToleranceAbove = value; } }
        bool IBookingRules.BookOnOrderValue { get { return base.BookOnOrderValue; } set { base.BookOnOrderValue = value; } }
        bool IBookingRules.ConvertOrderValueIntoPLNCurrency { get { return base.ConvertOrderValueIntoPLNCurrency; } set { base.ConvertOrderValueIntoPLNCurrency = value; } }
        bool IBookingRules.BookOnlyConfirmedOrders { get { return base.BookOnlyConfirmedOrders; } set { base.BookOnlyConfirmedOrders = value; } }
        bool IBookingRules.BookPayOnDeliveryOrders { get { return base.BookPayOnDeliveryOrders; } set { base.BookPayOnDeliveryOrders = value; } }
        string IBookingRules.PayOnDeliveryOrderStatus { get { return base.PayOnDeliveryOrderStatus; } set { base.PayOnDeliveryOrderStatus = value; } }
        bool IBookingRules.IgnoreToleranceWhenPaidOnDelivery { get { return base.IgnoreToleranceWhenPaidOnDelivery; } set { base.IgnoreToleranceWhenPaidOnDelivery = value; } }
        bool IBookingRules.IncreaseTransportCost { get { return base.IncreaseTransportCost; } set { base.IncreaseTransportCost = value; } }
        bool IBookingRules.MarkTransactionAsPaid { get { return base.MarkTransactionAsPaid; } set { base.MarkTransactionAsPaid = value; } }
        string IBookingRules.PaidFlagName { get { return base.PaidFlagName; } set { base.PaidFlagName = value; } }
        string IBookingRules.PaidStatusName { get { return base.PaidStatusName; } set { base.PaidStatusName = value; } }
        bool IBookingRules.AutoAcceptPayment { get { return base.AutoAcceptPayment; } set { base.AutoAcceptPayment = value; } }
        string IBookingRules.PaymentMethodName { get { return base.PaymentMethodName; } set { base.PaymentMethodName = value; } }
        string IBookingRules.PaymentDataFormat { get { return base.PaymentDataFormat; } set { base.PaymentDataFormat = value; } }
        bool IBookingRules.BookUnrecognizedPayments { get { return base.BookUnrecognizedPayments; } set { base.BookUnrecognizedPayments = value; } }
        bool IBookingRules.CreateInvoice { get { return base.CreateInvoice; } set { base.CreateInvoice = value; } }
        bool IBookingRules.SendMail { get { return base.SendMail; } set { base.SendMail = value; } }
        string IBookingRules.BookedOrderExternalNoteTemplate { get { return base.BookedOrderExternalNoteTemplate; } set { base.BookedOrderExternalNoteTemplate = value; } }
        string IBookingRules.BookedOrderStatusCommentTemplate { get { return base.BookedOrderStatusCommentTemplate; } set { base.BookedOrderStatusCommentTemplate = value; } }
        string IBookingRules.BookedOrderPaymentCommentTemplate { get { return base.BookedOrderPaymentCommentTemplate; } set { base.BookedOrderPaymentCommentTemplate = value; } }
        string IBookingRules.AssignTransactionGroupName { get { return base.AssignTransactionGroupName; } set { base.AssignTransactionGroupName = value; } }
        string IBookingRules.AssignTransactionStatusName { get { return base.AssignTransactionStatusName; } set { base.AssignTransactionStatusName = value; } }
        string IBookingRules.TransactionProcessedComment { get { return base.TransactionProcessedComment; } set { base.TransactionProcessedComment = value; } }
        bool IBookingRules.CourierCODIgnoreTransferAmount { get { return base.CourierCODIgnoreTransferAmount; } set { base.CourierCODIgnoreTransferAmount = value; } }
        #endregion

    } // class

    /// <summary>
    /// Connection values that SetConnecivity reads; they have no defaults here, and NotifySettings
    /// assigns them in its constructor.
    /// </summary>
    [Serializable]
    public class ApiSettings
    {
        public string APIUrl { get; set; }
        public int APILatency { get; set; }
        public string APIKey { get; set; }
        public string APIEmployeeID { get; set; }
    } // class
    
    /// <summary>
    /// Credentials that SetConnecivity hands to the engine's SetAuth.
    /// </summary>
    [Serializable]
    public class Auth
    {
        public string Login { get; set; }
        public string Password { get; set; }
    } // class

} // namespace
