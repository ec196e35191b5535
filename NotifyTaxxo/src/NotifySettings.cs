/*
 * Holds the serializable configuration for the invoice-settlement gate: booking rules inherited
 * from NotifySettingsBase plus the API endpoint and login credentials. The constructor sets the
 * defaults. The explicit IBookingRules implementation forwards every rule to the base-class
 * property of the same name, so the interface and the base class always read and write one stored
 * value. NotifyTaxxo hands this object to the booking engine as BookingRules and reads ApiSettings
 * and Auth whenever it sets up connectivity.
 */
using System;
using INotify;
using IAutoOrderBooking.Interface;

namespace dorvaRel
{
    /// <summary>
    /// Marked serializable, as are the ApiSettings and Auth types it holds, so the whole object
    /// graph can pass through a serializer that requires the attribute.
    /// </summary>
    [Serializable]
    public class NotifySettings: NotifySettingsBase, IBookingRules
    {
        public NotifySettings()
        {
            // Order-number matching is on by default; GetOrders fills OrderNumber with the invoice
            // number, so transactions are matched against invoice numbers.
            BookByOrderNumber = true;
            // The default is a space-separated list of tokens stored in the base property that
            // IBookingRules.TransactionProcessedComment exposes below.
            TransactionProcessedComment = "IdFaktury DataFaktury NumerFaktury KwotaFaktury IdKlienta NazwaKlienta";

            // SetConnecivity dereferences NotifySettings.ApiSettings and NotifySettings.Auth
            // without null checks, so both objects must exist before Init or Configure runs.
            ApiSettings = new ApiSettings();
            // Empty strings rather than null, so string operations on these values, such as the
            // Trim on the key when a session starts, do not hit a null.
            ApiSettings.APIEmployeeID = string.Empty;
            ApiSettings.APIKey = string.Empty;
            // Request paths in TaxxoAutoOrderBooking trim a trailing slash from the configured URL
            // before appending, so the URL works with or without one.
            ApiSettings.APIUrl = "https://platforma2.taxxo.pl";

            Auth = new Auth();
            Auth.Login = string.Empty;
            Auth.Password = string.Empty;

            RepeatAccountingProcess = false;
        }


        #region CLASS PROPERTIES

        /// <summary>
        /// Supplies the URL, key and employee id that SetConnecivity passes to the booking engine.
        /// </summary>
        public ApiSettings ApiSettings { get; set; }
        /// <summary>
        /// Login and password passed to SetAuth on every SetConnecivity call.
        /// </summary>
        public Auth Auth { get; set; }

        #endregion

        #region ABSTRACT METHODS IMPLEMENTATIONS

        /// <summary>
        /// These are explicit interface members with no storage of their own. A write through an
        /// IBookingRules reference changes the base property, which is the value the settings
        /// object carries when it is serialized.
        /// </summary>
        bool IBookingRules.BookByCustomerNameOrNick { get => base.BookByCustomerNameOrNick; set { base.BookByCustomerNameOrNick = value; } }
        bool IBookingRules.BookByCustomerLastname { get => base.BookByCustomerLastname; set { base.BookByCustomerLastname = value; } }
        bool IBookingRules.BookByDeliveryNumber { get => base.BookByDeliveryNumber; set { base.BookByDeliveryNumber = value; } }
        bool IBookingRules.BookByCustomerEmail { get => base.BookByCustomerEmail; set { base.BookByCustomerEmail = value; } }
        bool IBookingRules.BookOnlyIfOrderNumberIsProvided { get => base.BookOnlyIfOrderNumberIsProvided; set { base.BookOnlyIfOrderNumberIsProvided = value; } }
        bool IBookingRules.BookOnlyIfCustomerLastnameIsProvided { get => base.BookOnlyIfCustomerLastnameIsProvided; set { base.BookOnlyIfCustomerLastnameIsProvided = value; } }

        bool IBookingRules.BookByOrderNumber { get => base.BookByOrderNumber; set { base.BookByOrderNumber = value; } }
        string IBookingRules.RequiredOrderNumberPrefix { get => base.RequiredOrderNumberPrefix; set { base.RequiredOrderNumberPrefix = value; } }
        /// <summary>
        /// GetOrders passes this string to AutoOrderBooking.CheckIfAllowedOrderNumberPrefix and
        /// keeps only invoices whose number passes that check.
        /// </summary>
        string IBookingRules.AllowedOrderNumberPrefixes { get => base.AllowedOrderNumberPrefixes; set { base.AllowedOrderNumberPrefixes = value; } }

        bool IBookingRules.BookByOrderInvoiceNumber { get => base.BookByOrderInvoiceNumber; set { base.BookByOrderInvoiceNumber = value; } }
        string IBookingRules.OrderInvoiceNumberFieldName { get => base.OrderInvoiceNumberFieldName; set { base.OrderInvoiceNumberFieldName = value; } }

        bool IBookingRules.BookByCustomIdentifier { get => base.BookByCustomIdentifier; set { base.BookByCustomIdentifier = value; } }
        string IBookingRules.CustomFieldName { get => base.CustomFieldName; set { base.CustomFieldName = value; } }
        string IBookingRules.CustomIdentifierFormat { get => base.CustomIdentifierFormat; set { base.CustomIdentifierFormat = value; } }

        bool IBookingRules.BookByCustomerNameOrNick2 { get => base.BookByCustomerNameOrNick2; set { base.BookByCustomerNameOrNick2 = value; } }
        bool IBookingRules.BookByCustomerLastname2 { get => base.BookByCustomerLastname2; set { base.BookByCustomerLastname2 = value; } }
        bool IBookingRules.BookByDeliveryNumber2 { get => base.BookByDeliveryNumber2; set { base.BookByDeliveryNumber2 = value; } }
        /// <summary>
        /// GetOrders drops invoices whose selling date is before today minus this many days. For
        /// example, with a value of 7 an invoice dated exactly seven days ago is kept, while one
        /// dated eight days ago is skipped.
        /// </summary>
        int IBookingRules.BookingPeriodInDays { get => base.BookingPeriodInDays; set { base.BookingPeriodInDays = value; } }

        /// <summary>
        /// Decimal bounds on how far a payment may fall below or above the order value, which
        /// GetOrders sets to the outstanding invoice amount.
        /// </summary>
        decimal IBookingRules.ToleranceBelow { get => base.ToleranceBelow; set { base.ToleranceBelow = value; } }
        decimal IBookingRules.ToleranceAbove { get => base.ToleranceAbove; set { base.ToleranceAbove = value; } }
        bool IBookingRules.BookOnOrderValue { get => base.BookOnOrderValue; set { base.BookOnOrderValue = value; } }
        /// <summary>
        /// GetOrders already skips every invoice whose currency is not PLN, so orders from this
        /// gate are always in PLN.
        /// </summary>
        bool IBookingRules.ConvertOrderValueIntoPLNCurrency { get => base.ConvertOrderValueIntoPLNCurrency; set { base.ConvertOrderValueIntoPLNCurrency = value; } }

        bool IBookingRules.BookOnlyConfirmedOrders { get => base.BookOnlyConfirmedOrders; set { base.BookOnlyConfirmedOrders = value; } }

        bool IBookingRules.BookPayOnDeliveryOrders { get => base.BookPayOnDeliveryOrders; set { base.BookPayOnDeliveryOrders = value; } }
        /// <summary>
        /// Stored as-is; GetOrders sets PayOnDelivery to false on every order it builds.
        /// </summary>
        string IBookingRules.PayOnDeliveryOrderStatus { get => base.PayOnDeliveryOrderStatus; set { base.PayOnDeliveryOrderStatus = value; } }
        bool IBookingRules.IgnoreToleranceWhenPaidOnDelivery { get => base.IgnoreToleranceWhenPaidOnDelivery; set { base.IgnoreToleranceWhenPaidOnDelivery = value; } }
        bool IBookingRules.CourierCODIgnoreTransferAmount { get => base.CourierCODIgnoreTransferAmount; set { base.CourierCODIgnoreTransferAmount = value; } }
        bool IBookingRules.IncreaseTransportCost { get => base.IncreaseTransportCost; set { base.IncreaseTransportCost = value; } }

        /// <summary>
        /// A successful booking leads to UpdateReceivedPaymentData, which marks the invoice paid on
        /// the server.
        /// </summary>
        bool IBookingRules.MarkTransactionAsPaid { get => base.MarkTransactionAsPaid; set { base.MarkTransactionAsPaid = value; } }
        string IBookingRules.PaidFlagName { get => base.PaidFlagName; set { base.PaidFlagName = value; } }
        string IBookingRules.PaidStatusName { get => base.PaidStatusName; set { base.PaidStatusName = value; } }

        bool IBookingRules.AutoAcceptPayment { get => base.AutoAcceptPayment; set { base.AutoAcceptPayment = value; } }

        string IBookingRules.PaymentMethodName { get => base.PaymentMethodName; set { base.PaymentMethodName = value; } }
        string IBookingRules.PaymentDataFormat { get => base.PaymentDataFormat; set { base.PaymentDataFormat = value; } }
        bool IBookingRules.BookUnrecognizedPayments { get => base.BookUnrecognizedPayments; set { base.BookUnrecognizedPayments = value; } }

        bool IBookingRules.CreateInvoice { get => base.CreateInvoice; set { base.CreateInvoice = value; } }
        bool IBookingRules.SendMail { get => base.SendMail; set { base.SendMail = value; } }

        string IBookingRules.BookedOrderExternalNoteTemplate { get => base.BookedOrderExternalNoteTemplate; set { base.BookedOrderExternalNoteTemplate = value; } }
        string IBookingRules.BookedOrderStatusCommentTemplate { get => base.BookedOrderStatusCommentTemplate; set { base.BookedOrderStatusCommentTemplate = value; } }
        string IBookingRules.BookedOrderPaymentCommentTemplate { get => base.BookedOrderPaymentCommentTemplate; set { base.BookedOrderPaymentCommentTemplate = value; } }

        string IBookingRules.AssignTransactionGroupName { get => base.AssignTransactionGroupName; set { base.AssignTransactionGroupName = value; } }
        string IBookingRules.AssignTransactionStatusName { get => base.AssignTransactionStatusName; set { base.AssignTransactionStatusName = value; } }
        string IBookingRules.TransactionProcessedComment { get => base.TransactionProcessedComment; set { base.TransactionProcessedComment = value; } }

        #endregion
    }

    /// <summary>
    /// Plain holder with no defaults of its own; the NotifySettings constructor fills in its
    /// values.
    /// </summary>
    [Serializable]
    public class ApiSettings
    {
        public string APIUrl { get; set; }
        public string APIKey { get; set; }
        public string APIEmployeeID { get; set; }
    }

    /// <summary>
    /// Credentials holder; its values are handed to SetAuth on every SetConnecivity call.
    /// </summary>
    [Serializable]
    public class Auth
    {
        public string Login { get; set; }
        public string Password { get; set; }

    }
}
