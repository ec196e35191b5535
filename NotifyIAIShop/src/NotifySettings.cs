/*
 * Holds the booking rules and IdoSell API connection details for NotifyIAIShop, which passes an
 * instance to the engine as its IBookingRules. Rule values live in NotifySettingsBase. The
 * IBookingRules region only forwards each interface member to the same-named base property, so
 * both views share one storage. The constructor sets a few IdoSell-specific defaults and creates
 * the nested ApiSettings that SetConnecivity reads.
 */
using System;
using IAutoOrderBooking.Interface;
using INotify;

namespace dorvaRel
{
    /// <summary>
    /// Marked serializable together with ApiSettings so the nested connection settings can be
    /// serialized along with the rules; a serializer that skips constructors restores the values
    /// from stored data instead of the defaults set below.
    /// </summary>
    [Serializable()]
    public class NotifySettings : NotifySettingsBase, IBookingRules
    {
        public NotifySettings()
        { 
            // This is the only boolean rule set here; every other flag keeps the value
            // NotifySettingsBase gives it.
            BookByOrderNumber = true;
            // The default is a space-separated list of placeholder names; how they are filled in
            // is up to whatever reads TransactionProcessedComment, not this class.
            TransactionProcessedComment = "IdTransakcji DataTransakcji NumerTransakcji KwotaTransakcji NazwaTowaru IdKlienta NazwaKlienta LogId";

            // This default is read through IBookingRules.OrderInvoiceNumberFieldName;
            // BookByOrderInvoiceNumber is left at its base default.
            OrderInvoiceNumberFieldName = "vat_invoice";

            // Created here because SetConnecivity reads NotifySettings.ApiSettings members without
            // a null check; assigning null to ApiSettings later makes that call throw
            // NullReferenceException.
            ApiSettings = new ApiSettings();
            // The empty employee id and the URL below are passed on unchanged by SetConnecivity
            // until they are edited.
            ApiSettings.APIEmployeeID = "";
            ApiSettings.APIUrl = "http://demo-pl.iai-shop.com";
        }

        public ApiSettings ApiSettings { get; set; }

        #region IBookingRules

        /// <summary>
        /// Explicit implementations are reachable only through an IBookingRules reference; code
        /// holding a NotifySettings uses the base properties directly, and both paths read and
        /// write the same values.
        /// </summary>
        bool IBookingRules.BookByCustomerNameOrNick { get { return base.BookByCustomerNameOrNick; } set { base.BookByCustomerNameOrNick = value; } }
        bool IBookingRules.BookByCustomerLastname { get { return base.BookByCustomerLastname; } set { base.BookByCustomerLastname = value; } }
        bool IBookingRules.BookByDeliveryNumber { get { return base.BookByDeliveryNumber; } set { base.BookByDeliveryNumber = value; } }
        bool IBookingRules.BookByCustomerEmail { get { return base.BookByCustomerEmail; } set { base.BookByCustomerEmail = value; } }
        bool IBookingRules.BookOnlyIfOrderNumberIsProvided { get { return base.BookOnlyIfOrderNumberIsProvided; } set { base.BookOnlyIfOrderNumberIsProvided = value; } }
        bool IBookingRules.BookOnlyIfCustomerLastnameIsProvided { get { return base.BookOnlyIfCustomerLastnameIsProvided; } set { base.BookOnlyIfCustomerLastnameIsProvided = value; } }
        bool IBookingRules.BookByOrderNumber { get { return base.BookByOrderNumber; } set { base.BookByOrderNumber = value; } }
        /// <summary>
        /// The prefix rules are plain strings handed on as stored; no parsing or validation happens
        /// in this class.
        /// </summary>
        string IBookingRules.RequiredOrderNumberPrefix { get { return base.RequiredOrderNumberPrefix; } set { base.RequiredOrderNumberPrefix = value; } }
        string IBookingRules.AllowedOrderNumberPrefixes { get { return base.AllowedOrderNumberPrefixes; } set { base.AllowedOrderNumberPrefixes = value; } }
        bool IBookingRules.BookByOrderInvoiceNumber { get { return base.BookByOrderInvoiceNumber; } set { base.BookByOrderInvoiceNumber = value; } }
        string IBookingRules.OrderInvoiceNumberFieldName { get { return base.OrderInvoiceNumberFieldName; } set { base.OrderInvoiceNumberFieldName = value; } }
        bool IBookingRules.BookByCustomIdentifier { get { return base.BookByCustomIdentifier; } set { base.BookByCustomIdentifier = value; } }
        string IBookingRules.CustomFieldName { get { return base.CustomFieldName; } set { base.CustomFieldName = value; } }
        string IBookingRules.CustomIdentifierFormat { get { return base.CustomIdentifierFormat; } set { base.CustomIdentifierFormat = value; } }
        /// <summary>
        /// The numbered variants forward to their own base properties, separate from the unnumbered
        /// ones above.
        /// </summary>
        bool IBookingRules.BookByCustomerNameOrNick2 { get { return base.BookByCustomerNameOrNick2; } set { base.BookByCustomerNameOrNick2 = value; } }
        bool IBookingRules.BookByCustomerLastname2 { get { return base.BookByCustomerLastname2; } set { base.BookByCustomerLastname2 = value; } }
        bool IBookingRules.BookByDeliveryNumber2 { get { return base.BookByDeliveryNumber2; } set { base.BookByDeliveryNumber2 = value; } }
        /// <summary>
        /// Numeric rules are forwarded without range checks, so zero, negative or very large values
        /// pass through unchanged.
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
        /// <summary>
        /// This flag is separate from the SendMail method that NotifyIAIShop assigns to the
        /// engine's SendMailMethod.
        /// </summary>
        bool IBookingRules.SendMail { get { return base.SendMail; } set { base.SendMail = value; } }
        string IBookingRules.BookedOrderExternalNoteTemplate { get { return base.BookedOrderExternalNoteTemplate; } set { base.BookedOrderExternalNoteTemplate = value; } }
        string IBookingRules.BookedOrderStatusCommentTemplate { get { return base.BookedOrderStatusCommentTemplate; } set { base.BookedOrderStatusCommentTemplate = value; } }
        string IBookingRules.BookedOrderPaymentCommentTemplate { get { return base.BookedOrderPaymentCommentTemplate; } set { base.BookedOrderPaymentCommentTemplate = value; } }
        string IBookingRules.AssignTransactionGroupName { get { return base.AssignTransactionGroupName; } set { base.AssignTransactionGroupName = value; } }
        string IBookingRules.AssignTransactionStatusName { get { return base.AssignTransactionStatusName; } set { base.AssignTransactionStatusName = value; } }
        /// <summary>
        /// Returns the token list set in the constructor unless it has since been changed.
        /// </summary>
        string IBookingRules.TransactionProcessedComment { get { return base.TransactionProcessedComment; } set { base.TransactionProcessedComment = value; } }
        /// <summary>
        /// As with every member in this region, a new IBookingRules member needs a matching
        /// forwarder here unless NotifySettingsBase already provides a public member that
        /// implements it.
        /// </summary>
        bool IBookingRules.CourierCODIgnoreTransferAmount { get { return base.CourierCODIgnoreTransferAmount; } set { base.CourierCODIgnoreTransferAmount = value; } }

        #endregion
    }
}
