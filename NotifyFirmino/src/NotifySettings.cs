/*
 * Holds the stored configuration for the invoice-booking job: booking-rule defaults, the API
 * address, key and employee ID, and the login credentials. The class and its two holder classes
 * are marked serializable, so an instance can be stored and reloaded whole. Booking code reads it
 * through IBookingRules, which is implemented explicitly. Each interface member reads and writes
 * the member of the same name on this object, so the interface view and the class view always
 * agree. The host passes the object to the booking client as its rules and reads ApiSettings and
 * Auth when setting up the connection.
 */
using System;
using IAutoOrderBooking.Interface;
using INotify;

namespace dorvaRel
{
    [Serializable]
    public class NotifySettings : NotifySettingsBase, IBookingRules
    {
        public NotifySettings()
            : base()
        {
            // Only these flags and texts change here; every other rule keeps the value set by
            // base().
            BookByOrderNumber = true;
            MarkTransactionAsPaid = true;
            // Default text for TransactionProcessedComment, a space-separated list of words stored
            // as given.
            TransactionProcessedComment = "IdFaktury DataFaktury NumerFaktury KwotaFaktury IdKlienta NazwaKlienta";
            // ApiSettings and Auth are created here so the host's SetConnecivity can read their
            // fields straight away. Key, employee ID, login and password stay empty until
            // configured.
            ApiSettings = new ApiSettings();
            ApiSettings.APIEmployeeID = "";
            ApiSettings.APIKey = "";
            // Same base address that the booking client sets in its own constructor, ending in a
            // slash.
            ApiSettings.APIUrl = "https://app.firmino.pl/app/services/rest/api/";
            Auth = new Auth();
            Auth.Login = "";
            Auth.Password = "";
            // Repeating the accounting process is off by default.
            RepeatAccountingProcess = false;
        }

        /// <summary>
        /// The host passes the URL, key and employee ID from here to the client's SetConnecivity.
        /// </summary>
        public ApiSettings ApiSettings { get; set; }
        /// <summary>
        /// The host passes Login and Password from here to the client's SetAuth.
        /// </summary>
        public Auth Auth { get; set; }

        /// <summary>
        /// These members are explicit, so they are visible only through an IBookingRules reference.
        /// Each one forwards to the member of the same name, so a value set through the interface
        /// lands in the same storage that serialization keeps.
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
        /// The invoice search uses this as the length of its date window: 7 means from seven days
        /// before today up to today.
        /// </summary>
        int IBookingRules.BookingPeriodInDays { get => BookingPeriodInDays; set => BookingPeriodInDays = value; }
        decimal IBookingRules.ToleranceBelow { get => ToleranceBelow; set => ToleranceBelow = value; }
        decimal IBookingRules.ToleranceAbove { get => ToleranceAbove; set => ToleranceAbove = value; }
        bool IBookingRules.BookOnOrderValue { get => BookOnOrderValue; set => BookOnOrderValue = value; }
        bool IBookingRules.ConvertOrderValueIntoPLNCurrency { get => ConvertOrderValueIntoPLNCurrency; set => ConvertOrderValueIntoPLNCurrency = value; }
        bool IBookingRules.BookOnlyConfirmedOrders { get => BookOnlyConfirmedOrders; set => BookOnlyConfirmedOrders = value; }
        bool IBookingRules.BookPayOnDeliveryOrders { get => BookPayOnDeliveryOrders; set => BookPayOnDeliveryOrders = value; }
        string IBookingRules.PayOnDeliveryOrderStatus { get => PayOnDeliveryOrderStatus; set => PayOnDeliveryOrderStatus = value; }
        bool IBookingRules.IgnoreToleranceWhenPaidOnDelivery { get => IgnoreToleranceWhenPaidOnDelivery; set => IgnoreToleranceWhenPaidOnDelivery = value; }
        bool IBookingRules.IncreaseTransportCost { get => IncreaseTransportCost; set => IncreaseTransportCost = value; }
        /// <summary>
        /// True by default from the constructor.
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
        string IBookingRules.BookedOrderExternalNoteTemplate { get => BookedOrderExternalNoteTemplate; set => BookedOrderExternalNoteTemplate = value; }
        string IBookingRules.BookedOrderStatusCommentTemplate { get => BookedOrderStatusCommentTemplate; set => BookedOrderStatusCommentTemplate = value; }
        string IBookingRules.BookedOrderPaymentCommentTemplate { get => BookedOrderPaymentCommentTemplate; set => BookedOrderPaymentCommentTemplate = value; }
        string IBookingRules.AssignTransactionGroupName { get => AssignTransactionGroupName; set => AssignTransactionGroupName = value; }
        string IBookingRules.AssignTransactionStatusName { get => AssignTransactionStatusName; set => AssignTransactionStatusName = value; }
        /// <summary>
        /// Defaults to the word list set in the constructor.
        /// </summary>
        string IBookingRules.TransactionProcessedComment { get => TransactionProcessedComment; set => TransactionProcessedComment = value; }
        bool IBookingRules.CourierCODIgnoreTransferAmount { get => CourierCODIgnoreTransferAmount; set => CourierCODIgnoreTransferAmount = value; }
    }

    /// <summary>
    /// Serializable so it can be stored inside NotifySettings; it has no defaults of its own.
    /// </summary>
    [Serializable]
    public class ApiSettings
    {
        public string APIUrl { get; set; }
        public string APIKey { get; set; }
        public string APIEmployeeID { get; set; }
    }

    /// <summary>
    /// Serializable for the same reason; it holds the credentials used for basic authorization.
    /// </summary>
    [Serializable]
    public class Auth
    {
        public string Login { get; set; }
        public string Password { get; set; }
    }
}
