/*
 * A serializable settings object for the payment-notification plugin. It adds database connection
 * settings and an operator name to the inherited base settings, and it exposes the booking rules
 * through IBookingRules. Every IBookingRules property is implemented explicitly and only forwards
 * get and set to the same-named property inherited from the base settings class. Code holding the
 * object as IBookingRules and code holding it as NotifySettings therefore read and change the same
 * values. The constructor overrides some base defaults, and because it runs after the base
 * constructor, any value it copies is whatever the base had already set.
 */
using System;
using System.Windows.Forms;
using IAutoOrderBooking.Interface;

namespace dorvaRel
{
    /// <summary>
    /// Notify plugin specific settings
    /// </summary>
    [Serializable]
    public class NotifySettings : INotify.NotifySettingsBase, IBookingRules
    {
        public NotifySettings()
        {
            // Each settings object gets its own DatabaseConnectivity instance, so two settings
            // objects never share connection values unless one is assigned to the other.
            DatabaseConnectivity = new DatabaseConnectivity();
            OperatorNazwa = "Szef Szef";
            // Copies the current external-note template string into the status-comment template
            // once; afterwards they are separate properties, so changing one leaves the other
            // unchanged.
            this.BookedOrderStatusCommentTemplate = this.BookedOrderExternalNoteTemplate;
            
            // The default processed-transaction comment is a space-separated list of field names;
            // this class never replaces those words with values.
            this.TransactionProcessedComment = "IdTransakcji DataTransakcji NumerTransakcji KwotaTransakcji NazwaTowaru IdKlienta NazwaKlienta LogId";
            // Sets the default allowed order-number prefix; RequiredOrderNumberPrefix keeps
            // whatever value the base class set.
            this.AllowedOrderNumberPrefixes = "ZK";
            this.MarkTransactionAsPaid = true;
            // The booking class looks this text up as the flag name within the configured flag
            // group, and writes it into the document remarks instead when the plugin has no paid
            // flag id.
            this.PaidFlagName = "Opłacone";
            // An empty status name makes the booking class skip the document category update.
            this.PaidStatusName = "";
        }

        /// <summary>
        /// The whole object can be replaced; this class does not guard against null being assigned.
        /// </summary>
        public DatabaseConnectivity DatabaseConnectivity { get; set; }

        public string OperatorNazwa { get; set; }

        #region IBookingParameters

        /// <summary>
        /// This is an explicit implementation because the interface member shares its name with an
        /// inherited public property; this.X resolves to that base property, not back to this
        /// interface member, so nothing recurses.
        /// </summary>
        bool IAutoOrderBooking.Interface.IBookingRules.BookByCustomerNameOrNick
        {
            get { return this.BookByCustomerNameOrNick; }
            set { this.BookByCustomerNameOrNick = value; }
        }

        bool IAutoOrderBooking.Interface.IBookingRules.BookByCustomerLastname
        {
            get { return this.BookByCustomerLastname; }
            set { this.BookByCustomerLastname = value; }
        }

        bool IAutoOrderBooking.Interface.IBookingRules.BookByDeliveryNumber
        {
            get { return this.BookByDeliveryNumber; }
            set { this.BookByDeliveryNumber = value; }
        }

        bool IAutoOrderBooking.Interface.IBookingRules.BookByCustomerEmail
        {
            get { return this.BookByCustomerEmail; }
            set { this.BookByCustomerEmail = value; }
        }

        bool IAutoOrderBooking.Interface.IBookingRules.BookOnlyIfOrderNumberIsProvided
        {
            get { return this.BookOnlyIfOrderNumberIsProvided; }
            set { this.BookOnlyIfOrderNumberIsProvided = value; }
        }

        bool IAutoOrderBooking.Interface.IBookingRules.BookOnlyIfCustomerLastnameIsProvided
        {
            get { return this.BookOnlyIfCustomerLastnameIsProvided; }
            set { this.BookOnlyIfCustomerLastnameIsProvided = value; }
        }

        bool IAutoOrderBooking.Interface.IBookingRules.BookByOrderNumber
        {
            get { return this.BookByOrderNumber; }
            set { this.BookByOrderNumber = value; }
        }

        /// <summary>
        /// RequiredOrderNumberPrefix and AllowedOrderNumberPrefixes are separate settings passed
        /// through unchanged; only the latter gets a default in the constructor.
        /// </summary>
        string IAutoOrderBooking.Interface.IBookingRules.RequiredOrderNumberPrefix
        {
            get { return this.RequiredOrderNumberPrefix; }
            set { this.RequiredOrderNumberPrefix = value; }
        }

        string IAutoOrderBooking.Interface.IBookingRules.AllowedOrderNumberPrefixes
        {
            get { return this.AllowedOrderNumberPrefixes; }
            set { this.AllowedOrderNumberPrefixes = value; }
        }

        bool IAutoOrderBooking.Interface.IBookingRules.BookByOrderInvoiceNumber
        {
            get { return this.BookByOrderInvoiceNumber; }
            set { this.BookByOrderInvoiceNumber = value; }
        }

        /// <summary>
        /// Field-name strings like this one are passed through without any check that the named
        /// field exists.
        /// </summary>
        string IAutoOrderBooking.Interface.IBookingRules.OrderInvoiceNumberFieldName
        {
            get { return this.OrderInvoiceNumberFieldName; }
            set { this.OrderInvoiceNumberFieldName = value; }
        }

        bool IAutoOrderBooking.Interface.IBookingRules.BookByCustomIdentifier
        {
            get { return this.BookByCustomIdentifier; }
            set { this.BookByCustomIdentifier = value; }
        }

        string IAutoOrderBooking.Interface.IBookingRules.CustomFieldName
        {
            get { return this.CustomFieldName; }
            set { this.CustomFieldName = value; }
        }

        string IAutoOrderBooking.Interface.IBookingRules.CustomIdentifierFormat
        {
            get { return this.CustomIdentifierFormat; }
            set { this.CustomIdentifierFormat = value; }
        }

        /// <summary>
        /// Each variant ending in 2 forwards to its own inherited property and is independent of
        /// the same rule without the suffix.
        /// </summary>
        bool IAutoOrderBooking.Interface.IBookingRules.BookByCustomerNameOrNick2
        {
            get { return this.BookByCustomerNameOrNick2; }
            set { this.BookByCustomerNameOrNick2 = value; }
        }

        bool IAutoOrderBooking.Interface.IBookingRules.BookByCustomerLastname2
        {
            get { return this.BookByCustomerLastname2; }
            set { this.BookByCustomerLastname2 = value; }
        }

        bool IAutoOrderBooking.Interface.IBookingRules.BookByDeliveryNumber2
        {
            get { return this.BookByDeliveryNumber2; }
            set { this.BookByDeliveryNumber2 = value; }
        }

        /// <summary>
        /// There is no range check, so zero or negative day counts pass through as given.
        /// </summary>
        int IAutoOrderBooking.Interface.IBookingRules.BookingPeriodInDays
        {
            get { return this.BookingPeriodInDays; }
            set { this.BookingPeriodInDays = value; }
        }

        /// <summary>
        /// Tolerances are passed through as raw decimals; their sign and size are not checked here.
        /// </summary>
        decimal IAutoOrderBooking.Interface.IBookingRules.ToleranceBelow
        {
            get { return this.ToleranceBelow; }
            set { this.ToleranceBelow = value; }
        }

        decimal IAutoOrderBooking.Interface.IBookingRules.ToleranceAbove
        {
            get { return this.ToleranceAbove; }
            set { this.ToleranceAbove = value; }
        }

        bool IAutoOrderBooking.Interface.IBookingRules.BookOnOrderValue
        {
            get { return this.BookOnOrderValue; }
            set { this.BookOnOrderValue = value; }
        }

        bool IAutoOrderBooking.Interface.IBookingRules.ConvertOrderValueIntoPLNCurrency
        {
            get { return this.ConvertOrderValueIntoPLNCurrency; }
            set { this.ConvertOrderValueIntoPLNCurrency = value; }
        }

        bool IAutoOrderBooking.Interface.IBookingRules.BookOnlyConfirmedOrders
        {
            get { return this.BookOnlyConfirmedOrders; }
            set { this.BookOnlyConfirmedOrders = value; }
        }

        bool IAutoOrderBooking.Interface.IBookingRules.BookPayOnDeliveryOrders
        {
            get { return this.BookPayOnDeliveryOrders; }
            set { this.BookPayOnDeliveryOrders = value; }
        }

        string IAutoOrderBooking.Interface.IBookingRules.PayOnDeliveryOrderStatus
        {
            get { return this.PayOnDeliveryOrderStatus; }
            set { this.PayOnDeliveryOrderStatus = value; }
        }

        bool IAutoOrderBooking.Interface.IBookingRules.IgnoreToleranceWhenPaidOnDelivery
        {
            get { return this.IgnoreToleranceWhenPaidOnDelivery; }
            set { this.IgnoreToleranceWhenPaidOnDelivery = value; }
        }

        bool IAutoOrderBooking.Interface.IBookingRules.IncreaseTransportCost
        {
            get { return this.IncreaseTransportCost; }
            set { this.IncreaseTransportCost = value; }
        }

        bool IAutoOrderBooking.Interface.IBookingRules.MarkTransactionAsPaid
        {
            get { return this.MarkTransactionAsPaid; }
            set { this.MarkTransactionAsPaid = value; }
        }

        string IAutoOrderBooking.Interface.IBookingRules.PaidFlagName
        {
            get { return this.PaidFlagName; }
            set { this.PaidFlagName = value; }
        }

        /// <summary>
        /// The booking class changes the document category only when this value is non-empty.
        /// </summary>
        string IAutoOrderBooking.Interface.IBookingRules.PaidStatusName
        {
            get { return this.PaidStatusName; }
            set { this.PaidStatusName = value; }
        }

        bool IAutoOrderBooking.Interface.IBookingRules.AutoAcceptPayment
        {
            get { return this.AutoAcceptPayment; }
            set { this.AutoAcceptPayment = value; }
        }

        string IAutoOrderBooking.Interface.IBookingRules.PaymentMethodName
        {
            get { return this.PaymentMethodName; }
            set { this.PaymentMethodName = value; }
        }

        string IAutoOrderBooking.Interface.IBookingRules.PaymentDataFormat
        {
            get { return this.PaymentDataFormat; }
            set { this.PaymentDataFormat = value; }
        }

        bool IAutoOrderBooking.Interface.IBookingRules.BookUnrecognizedPayments
        {
            get { return this.BookUnrecognizedPayments; }
            set { this.BookUnrecognizedPayments = value; }
        }

        bool IAutoOrderBooking.Interface.IBookingRules.CreateInvoice
        {
            get { return this.CreateInvoice; }
            set { this.CreateInvoice = value; }
        }

        bool IAutoOrderBooking.Interface.IBookingRules.SendMail
        {
            get { return this.SendMail; }
            set { this.SendMail = value; }
        }

        /// <summary>
        /// Templates are stored as given, and the booking class renders them through
        /// GetBookedOrderExternalNote. Setting this one does not update
        /// BookedOrderStatusCommentTemplate, even though the constructor copies it once.
        /// </summary>
        string IAutoOrderBooking.Interface.IBookingRules.BookedOrderExternalNoteTemplate
        {
            get { return this.BookedOrderExternalNoteTemplate; }
            set { this.BookedOrderExternalNoteTemplate = value; }
        }

        /// <summary>
        /// The booking class renders this template into the flag comment; if the rendered text
        /// starts with '+', it is appended to the existing flag comment instead of replacing it.
        /// </summary>
        string IAutoOrderBooking.Interface.IBookingRules.BookedOrderStatusCommentTemplate
        {
            get { return this.BookedOrderStatusCommentTemplate; }
            set { this.BookedOrderStatusCommentTemplate = value; }
        }

        string IAutoOrderBooking.Interface.IBookingRules.BookedOrderPaymentCommentTemplate
        {
            get { return this.BookedOrderPaymentCommentTemplate; }
            set { this.BookedOrderPaymentCommentTemplate = value; }
        }

        string IAutoOrderBooking.Interface.IBookingRules.AssignTransactionGroupName
        {
            get { return this.AssignTransactionGroupName; }
            set { this.AssignTransactionGroupName = value; }
        }

        string IAutoOrderBooking.Interface.IBookingRules.AssignTransactionStatusName
        {
            get { return this.AssignTransactionStatusName; }
            set { this.AssignTransactionStatusName = value; }
        }

        string IAutoOrderBooking.Interface.IBookingRules.TransactionProcessedComment
        {
            get { return this.TransactionProcessedComment; }
            set { this.TransactionProcessedComment = value; }
        }

        /// <summary>
        /// This is the last forwarded rule. Any member added to IBookingRules needs a matching
        /// explicit implementation here, or the class no longer compiles.
        /// </summary>
        bool IAutoOrderBooking.Interface.IBookingRules.CourierCODIgnoreTransferAmount
        {
            get { return this.CourierCODIgnoreTransferAmount; }
            set { this.CourierCODIgnoreTransferAmount = value; }
        }


        #endregion

    }
}
