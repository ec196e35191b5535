/*
 * Holds the gate's persisted configuration: booking rules inherited from the base settings plus a
 * block of API connection data. The constructor sets defaults for a new configuration. The
 * explicit IBookingRules members pass every read and write straight through to the matching base
 * property, so the settings form and the booking engine, which receives this object as its rules,
 * see the same values. ApiSettings is a plain serializable container whose values reach the engine
 * when connectivity is set.
 */
using IAutoOrderBooking.Interface;
using INotify;
using System;
using System.Xml.Serialization;
 
namespace dorvaRel
{
    [Serializable]
    public class NotifySettings : NotifySettingsBase, IBookingRules
    {
        public NotifySettings() : base()
        {
            // Order-number matching starts off and payments are marked as paid by default;
            // MarkTransactionAsPaid decides whether a matched payment is written back to the shop
            // at all.
            BookByOrderNumber = false;
            BookOnlyIfOrderNumberIsProvided = false;
            MarkTransactionAsPaid = true;
            // Space-separated placeholder tokens for the processed-transaction comment, kept as
            // one string split across two literals.
            TransactionProcessedComment = "IdTransakcji DataTransakcji NumerTransakcji " +
                                          "KwotaTransakcji NazwaTowaru IdKlienta NazwaKlienta LogId";
            // APIKey, Login and Password stay null until the user fills them in; a latency of 1000
            // equals the minimum delay the engine enforces, so lower values have no effect.
            ApiSettings = new ApiSettings
            {
                APIEmployeeID = "",
                APIUrl = "https://twoja_domena/wc-api/v3/",
                APILatency = 1000
            };
        }
                
        /// <summary>
        /// Read when SetConnecivity runs, so changes here reach the engine only after that method
        /// is called again.
        /// </summary>
        public ApiSettings ApiSettings { get; set; }

        /// <summary>
        /// Each explicit implementation only forwards to the base property, so each rule has a
        /// single store however it is accessed; a member added to IBookingRules needs a matching
        /// forwarding line here.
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
        /// Number of days back from today that order retrieval covers; 0 fetches only orders from
        /// today's midnight onward.
        /// </summary>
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
        /// <summary>
        /// Checked by the engine before any payment status update is sent; when false, no update
        /// request is made.
        /// </summary>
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
    /// Connection data for the shop API; the URL is joined with endpoint paths after its trailing
    /// slashes are trimmed.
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

        /// <summary>
        /// A public parameterless constructor is required for XML serialization.
        /// </summary>
        public ApiSettings()
        {

        }
    }
}
