/*
 * Wires a BaselinkerAutoOrderBooking engine to its settings object and runs the base class's
 * notify loop on a background thread. The constructor creates the settings and the engine. Init
 * then gives the engine the account, this object as logger, the settings as booking rules and the
 * mail callback, pushes connection data, and only then starts the thread. Configure shows a
 * dialog; on OK it reapplies connection and logging and signals _areHaveWorkToDo. NotifySettings
 * forwards every IBookingRules member to the matching NotifySettingsBase member, and ApiSettings
 * holds the connection values that SetConnecivity sends to the engine.
 */
using System;
using IAutoOrderBooking;
using INotify;
using System.Net.Mail;
using IAccount;
using Newtonsoft.Json;
using System.Threading;
using Newtonsoft.Json.Linq;
using IAutoOrderBooking.Interface;
using System.Windows.Forms;
using INotify.Events;

namespace dorvaRel
{
    /// <summary>
    /// The explicit INotify.INotify events at the end of the class route subscriptions to the base
    /// class's events, so handlers added through the interface and through the base reach one list.
    /// </summary>
    public class NotifyBaselinker : OrderBookingNotifyBase, INotify.INotify, INotify.INotify2, INotify.INotify3, INotify.INotify4
    {
        public override string GateName { get { return "Rozliczanie zamówień w BaseLinker"; } }
        public override string GateVer { get { return "3.7"; } }

        /// <summary>
        /// Settings are created before the engine, and both exist before Init, which reads them
        /// without null checks.
        /// </summary>
        public NotifyBaselinker()
        {
            this.NotifySettings = new NotifySettings();
            _iAutoOrderBooking = new BaselinkerAutoOrderBooking();
        }
        /// <summary>
        /// Each step depends on the one before it: base.Init runs first, then the engine is given
        /// its dependencies, then connection data is pushed, and the worker thread starts last.
        /// This way the loop never sees a half-configured engine. Calling Init again starts one
        /// more thread.
        /// </summary>
        public override void Init(IAccount.IAccount a, SmtpClient smtpClient)
        {
            base.Init(a, smtpClient);
            _iAutoOrderBooking.Logger = this;
            _iAutoOrderBooking.Account = a;
            // The cast always succeeds, because NotifySettings implements IBookingRules. The
            // engine keeps a reference to this object, so edits to its fields are visible to the
            // engine. Assigning a new object to the NotifySettings property after Init is not,
            // because the engine still holds the old one.
            _iAutoOrderBooking.BookingRules = (IBookingRules)NotifySettings;
            _iAutoOrderBooking.SendMailMethod = this.SendMail;
            SetConnecivity();
            base.LoggingEnabled = NotifySettings.LogDebug;
            // IsBackground means this thread does not keep the process alive on shutdown.
            new Thread(PerformSendNotify) { IsBackground = true }.Start();
        }
        /// <summary>
        /// The argument is ignored. The dialog receives this object and works on its settings. If
        /// the dialog is cancelled, nothing is reapplied.
        /// </summary>
        public override void Configure(object o)
        {
            using (FormNotifySettings f = new FormNotifySettings(this))
            {
                if (f.ShowDialog() == DialogResult.OK)
                {
                    SetConnecivity();
                    base.LoggingEnabled = NotifySettings.LogDebug;
                    // Signals the wait handle after the new settings are in place, so a waiting
                    // loop can continue with them.
                    _areHaveWorkToDo.Set();
                }
            }
        }

        public NotifySettings NotifySettings { get; set; }

        /// <summary>
        /// Sends URL, key, employee ID and latency from ApiSettings, with empty strings in the
        /// second and fifth slots. It then sets login and password through SetAuth. It is called
        /// from both Init and Configure, so it must stay safe to repeat.
        /// </summary>
        public override void SetConnecivity()
        {
            _iAutoOrderBooking.SetConnecivity(NotifySettings.ApiSettings.APIUrl, "",
                NotifySettings.ApiSettings.APIKey, NotifySettings.ApiSettings.APIEmployeeID, "", NotifySettings.ApiSettings.APILatency);
            _iAutoOrderBooking.SetAuth(NotifySettings.ApiSettings.Login, NotifySettings.ApiSettings.Password);
        }
        /// <summary>
        /// Thread entry point. It runs the base loop with the current settings and engine, and the
        /// thread ends when that call returns.
        /// </summary>
        private void PerformSendNotify()
        {
            base.PerformSendNotifyImplementation(NotifySettings, _iAutoOrderBooking);
        }

        /// <summary>
        /// Explicit interface implementation: adding or removing through INotify.INotify changes
        /// the base event's handler list.
        /// </summary>
        event ExceptionOccurredEventHandler INotify.INotify.ExceptionOccurred
        {
            add { base.ExceptionOccurred += value; }
            remove { base.ExceptionOccurred -= value; }
        }

        event PostToastNotificationEventHandler INotify.INotify.PostToastNotification
        {
            add { base.PostToastNotification += value; }
            remove { base.PostToastNotification -= value; }
        }



    }

    /// <summary>
    /// Serializable, so the nested ApiSettings must be serializable as well. The constructor sets
    /// the defaults that a fresh instance starts with.
    /// </summary>
    [Serializable]
    public class NotifySettings : NotifySettingsBase, IBookingRules
    {
        public NotifySettings()
        {
            BookByOrderNumber = true;
            // Space-separated list of tokens stored as the default processed-transaction comment.
            TransactionProcessedComment = "IdTransakcji DataTransakcji NumerTransakcji KwotaTransakcji NazwaTowaru IdKlienta NazwaKlienta LogId";
            BookOnlyConfirmedOrders = true;
            // These string options start empty rather than null.
            PaymentMethodName = "";
            OrderInvoiceNumberFieldName = "";
            CustomFieldName = "";
            // Default payment comment template containing the %AccountNumber% placeholder.
            BookedOrderPaymentCommentTemplate = "%AccountNumber%";
            // Created here so SetConnecivity can read ApiSettings without a null check. APIKey,
            // Login and Password stay null until they are set.
            ApiSettings = new ApiSettings();
            ApiSettings.APIEmployeeID = "";
            ApiSettings.APIUrl = "https://api.baselinker.com/connector.php";
            // Passed as the last argument of SetConnecivity.
            ApiSettings.APILatency = 1000;
        }

        public ApiSettings ApiSettings { get; set; }

        #region IBookingRules

        /// <summary>
        /// Each explicit IBookingRules member reads and writes the same-named base member. Values
        /// set through the interface and through the base share one storage, so there is a single
        /// value to serialize or edit. A new IBookingRules member needs a matching line here.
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
        /// <summary>
        /// Integer day count read by the engine as a booking rule.
        /// </summary>
        int IBookingRules.BookingPeriodInDays { get => base.BookingPeriodInDays; set => base.BookingPeriodInDays = value; }
        /// <summary>
        /// With ToleranceAbove, a decimal pair handed through unchanged to the engine.
        /// </summary>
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
    /// Plain connection data, read by SetConnecivity each time it runs.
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

}
