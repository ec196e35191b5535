/*
 * Holds the notifier's serializable settings. Rule values live in NotifySettingsBase. This class
 * adds connection and login objects and implements IBookingRules explicitly: each member reads or
 * writes the base member of the same name, so the booking client sees through the interface
 * exactly the values stored in the base. The constructor sets defaults and creates the nested
 * ApiSettings and Auth objects that the notifier's SetConnecivity reads. Those two classes carry
 * [Serializable] as well, because attribute-based serialization fails on a field whose type lacks
 * it.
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
        {
            // Order-number matching is on by default; the other rule flags keep whatever
            // NotifySettingsBase gives them.
            BookByOrderNumber = true;
            // This default text is stored as TransactionProcessedComment, a space-separated list
            // of tokens that is readable through IBookingRules.
            TransactionProcessedComment =
                "IdTransakcji DataTransakcji NumerTransakcji KwotaTransakcji NazwaTowaru IdKlienta NazwaKlienta LogId";

            // The key and employee ID start empty and the URL gets a default; all three go
            // unchanged to the client's SetConnecivity.
            ApiSettings = new ApiSettings();
            ApiSettings.APIEmployeeID = "";
            ApiSettings.APIKey = "";
            ApiSettings.APIUrl = "https://system.firmao.pl/twojanazwa/";
            // Creating Auth here keeps NotifySettings.Auth non-null, so SetAuth can read Login and
            // Password on a freshly built instance.
            Auth = new Auth { Login = string.Empty, Password = string.Empty };
        }

        /// <summary>
        /// This must not be set to null, since the notifier's SetConnecivity reads APIUrl, APIKey
        /// and APIEmployeeID from it without a check.
        /// </summary>
        public ApiSettings ApiSettings { get; set; }
        public Auth Auth { get; set; }

        /// <summary>
        /// Explicit implementation makes this member reachable only through an IBookingRules
        /// reference. The value itself is stored in the base, so writing it through either path
        /// changes the same state.
        /// </summary>
        bool IBookingRules.BookByCustomerNameOrNick
        {
            get { return base.BookByCustomerNameOrNick; }
            set { base.BookByCustomerNameOrNick = value; }
        }

        bool IBookingRules.BookByCustomerLastname
        {
            get { return base.BookByCustomerLastname; }
            set { base.BookByCustomerLastname = value; }
        }

        bool IBookingRules.BookByDeliveryNumber
        {
            get { return base.BookByDeliveryNumber; }
            set { base.BookByDeliveryNumber = value; }
        }

        bool IBookingRules.BookByCustomerEmail
        {
            get { return base.BookByCustomerEmail; }
            set { base.BookByCustomerEmail = value; }
        }

        bool IBookingRules.BookOnlyIfOrderNumberIsProvided
        {
            get { return base.BookOnlyIfOrderNumberIsProvided; }
            set { base.BookOnlyIfOrderNumberIsProvided = value; }
        }

        bool IBookingRules.BookOnlyIfCustomerLastnameIsProvided
        {
            get { return base.BookOnlyIfCustomerLastnameIsProvided; }
            set { base.BookOnlyIfCustomerLastnameIsProvided = value; }
        }

        /// <summary>
        /// This returns the value the constructor set to true, unless it has been changed since.
        /// </summary>
        bool IBookingRules.BookByOrderNumber
        {
            get { return base.BookByOrderNumber; }
            set { base.BookByOrderNumber = value; }
        }

        /// <summary>
        /// Prefix rules are kept as plain strings; any splitting or matching of them is left to
        /// whoever reads IBookingRules.
        /// </summary>
        string IBookingRules.RequiredOrderNumberPrefix
        {
            get { return base.RequiredOrderNumberPrefix; }
            set { base.RequiredOrderNumberPrefix = value; }
        }

        string IBookingRules.AllowedOrderNumberPrefixes
        {
            get { return base.AllowedOrderNumberPrefixes; }
            set { base.AllowedOrderNumberPrefixes = value; }
        }

        bool IBookingRules.BookByOrderInvoiceNumber
        {
            get { return base.BookByOrderInvoiceNumber; }
            set { base.BookByOrderInvoiceNumber = value; }
        }

        /// <summary>
        /// Like CustomFieldName below, this holds a field name as text; the getter and setter pass
        /// it through without validation.
        /// </summary>
        string IBookingRules.OrderInvoiceNumberFieldName
        {
            get { return base.OrderInvoiceNumberFieldName; }
            set { base.OrderInvoiceNumberFieldName = value; }
        }

        bool IBookingRules.BookByCustomIdentifier
        {
            get { return base.BookByCustomIdentifier; }
            set { base.BookByCustomIdentifier = value; }
        }

        string IBookingRules.CustomFieldName
        {
            get { return base.CustomFieldName; }
            set { base.CustomFieldName = value; }
        }

        string IBookingRules.CustomIdentifierFormat
        {
            get { return base.CustomIdentifierFormat; }
            set { base.CustomIdentifierFormat = value; }
        }

        /// <summary>
        /// The members ending in 2 are separate stored values, not aliases of the similarly named
        /// members above.
        /// </summary>
        bool IBookingRules.BookByCustomerNameOrNick2
        {
            get { return base.BookByCustomerNameOrNick2; }
            set { base.BookByCustomerNameOrNick2 = value; }
        }

        bool IBookingRules.BookByCustomerLastname2
        {
            get { return base.BookByCustomerLastname2; }
            set { base.BookByCustomerLastname2 = value; }
        }

        bool IBookingRules.BookByDeliveryNumber2
        {
            get { return base.BookByDeliveryNumber2; }
            set { base.BookByDeliveryNumber2 = value; }
        }

        /// <summary>
        /// The value is passed through as an int with no range check, so zero or negative values
        /// reach the client as given.
        /// </summary>
        int IBookingRules.BookingPeriodInDays
        {
            get { return base.BookingPeriodInDays; }
            set { base.BookingPeriodInDays = value; }
        }

        /// <summary>
        /// The two tolerances are stored separately as decimal values and passed on unchanged.
        /// </summary>
        decimal IBookingRules.ToleranceBelow
        {
            get { return base.ToleranceBelow; }
            set { base.ToleranceBelow = value; }
        }

        decimal IBookingRules.ToleranceAbove
        {
            get { return base.ToleranceAbove; }
            set { base.ToleranceAbove = value; }
        }

        bool IBookingRules.BookOnOrderValue
        {
            get { return base.BookOnOrderValue; }
            set { base.BookOnOrderValue = value; }
        }

        bool IBookingRules.ConvertOrderValueIntoPLNCurrency
        {
            get { return base.ConvertOrderValueIntoPLNCurrency; }
            set { base.ConvertOrderValueIntoPLNCurrency = value; }
        }

        bool IBookingRules.BookOnlyConfirmedOrders
        {
            get { return base.BookOnlyConfirmedOrders; }
            set { base.BookOnlyConfirmedOrders = value; }
        }

        bool IBookingRules.BookPayOnDeliveryOrders
        {
            get { return base.BookPayOnDeliveryOrders; }
            set { base.BookPayOnDeliveryOrders = value; }
        }

        string IBookingRules.PayOnDeliveryOrderStatus
        {
            get { return base.PayOnDeliveryOrderStatus; }
            set { base.PayOnDeliveryOrderStatus = value; }
        }

        bool IBookingRules.IgnoreToleranceWhenPaidOnDelivery
        {
            get { return base.IgnoreToleranceWhenPaidOnDelivery; }
            set { base.IgnoreToleranceWhenPaidOnDelivery = value; }
        }

        bool IBookingRules.IncreaseTransportCost
        {
            get { return base.IncreaseTransportCost; }
            set { base.IncreaseTransportCost = value; }
        }

        /// <summary>
        /// MarkTransactionAsPaid is a flag, while PaidFlagName and PaidStatusName below hold the
        /// names as strings; all three come from separate base members.
        /// </summary>
        bool IBookingRules.MarkTransactionAsPaid
        {
            get { return base.MarkTransactionAsPaid; }
            set { base.MarkTransactionAsPaid = value; }
        }

        string IBookingRules.PaidFlagName
        {
            get { return base.PaidFlagName; }
            set { base.PaidFlagName = value; }
        }

        string IBookingRules.PaidStatusName
        {
            get { return base.PaidStatusName; }
            set { base.PaidStatusName = value; }
        }

        bool IBookingRules.AutoAcceptPayment
        {
            get { return base.AutoAcceptPayment; }
            set { base.AutoAcceptPayment = value; }
        }

        string IBookingRules.PaymentMethodName
        {
            get { return base.PaymentMethodName; }
            set { base.PaymentMethodName = value; }
        }

        string IBookingRules.PaymentDataFormat
        {
            get { return base.PaymentDataFormat; }
            set { base.PaymentDataFormat = value; }
        }

        bool IBookingRules.BookUnrecognizedPayments
        {
            get { return base.BookUnrecognizedPayments; }
            set { base.BookUnrecognizedPayments = value; }
        }

        bool IBookingRules.CreateInvoice
        {
            get { return base.CreateInvoice; }
            set { base.CreateInvoice = value; }
        }

        /// <summary>
        /// This SendMail is a settings value from NotifySettingsBase. It is distinct from the
        /// notifier's base.SendMail method, which Init assigns to SendMailMethod.
        /// </summary>
        bool IBookingRules.SendMail
        {
            get { return base.SendMail; }
            set { base.SendMail = value; }
        }

        /// <summary>
        /// The three template strings get no default here, so they hold whatever NotifySettingsBase
        /// gives them.
        /// </summary>
        string IBookingRules.BookedOrderExternalNoteTemplate
        {
            get { return base.BookedOrderExternalNoteTemplate; }
            set { base.BookedOrderExternalNoteTemplate = value; }
        }

        string IBookingRules.BookedOrderStatusCommentTemplate
        {
            get { return base.BookedOrderStatusCommentTemplate; }
            set { base.BookedOrderStatusCommentTemplate = value; }
        }

        string IBookingRules.BookedOrderPaymentCommentTemplate
        {
            get { return base.BookedOrderPaymentCommentTemplate; }
            set { base.BookedOrderPaymentCommentTemplate = value; }
        }

        string IBookingRules.AssignTransactionGroupName
        {
            get { return base.AssignTransactionGroupName; }
            set { base.AssignTransactionGroupName = value; }
        }

        string IBookingRules.AssignTransactionStatusName
        {
            get { return base.AssignTransactionStatusName; }
            set { base.AssignTransactionStatusName = value; }
        }

        /// <summary>
        /// This returns the default written in the constructor unless it has been replaced.
        /// </summary>
        string IBookingRules.TransactionProcessedComment
        {
            get { return base.TransactionProcessedComment; }
            set { base.TransactionProcessedComment = value; }
        }

        /// <summary>
        /// Like the others, this forwards straight to the base member with no conversion.
        /// </summary>
        bool IBookingRules.CourierCODIgnoreTransferAmount
        {
            get { return base.CourierCODIgnoreTransferAmount; }
            set { base.CourierCODIgnoreTransferAmount = value; }
        }
    }

    /// <summary>
    /// Groups the three values that SetConnecivity passes to the client: the URL, the key and the
    /// employee ID.
    /// </summary>
    [Serializable]
    public class ApiSettings
    {
        public string APIUrl { get; set; }
        public string APIKey { get; set; }
        public string APIEmployeeID { get; set; }
    }

    /// <summary>
    /// Login and Password are handed to the client's SetAuth before the connection settings are
    /// applied.
    /// </summary>
    [Serializable]
    public class Auth
    {
        public string Login { get; set; }
        public string Password { get; set; }
    }
}
