using System.Collections.Generic;

namespace IAutoOrderBooking.Interface
{
    /// <summary>
    /// Reguły księgowania płatności (ustawienia wtyczki).
    /// </summary>
    public interface IBookingRules
    {
        #region Dopasowanie
        bool BookByCustomerNameOrNick { get; set; }
        bool BookByCustomerLastname { get; set; }
        bool BookByDeliveryNumber { get; set; }
        bool BookByCustomerEmail { get; set; }
        bool BookOnlyIfOrderNumberIsProvided { get; set; }
        bool BookOnlyIfCustomerLastnameIsProvided { get; set; }
        bool BookByOrderNumber { get; set; }
        string RequiredOrderNumberPrefix { get; set; }
        string AllowedOrderNumberPrefixes { get; set; }
        bool BookByOrderInvoiceNumber { get; set; }
        string OrderInvoiceNumberFieldName { get; set; }
        bool BookByCustomIdentifier { get; set; }
        string CustomFieldName { get; set; }
        string CustomIdentifierFormat { get; set; }
        bool BookByCustomerNameOrNick2 { get; set; }
        bool BookByCustomerLastname2 { get; set; }
        bool BookByDeliveryNumber2 { get; set; }
        #endregion

        #region Import i księgowanie
        int BookingPeriodInDays { get; set; }
        decimal ToleranceBelow { get; set; }
        decimal ToleranceAbove { get; set; }
        bool BookOnOrderValue { get; set; }
        bool ConvertOrderValueIntoPLNCurrency { get; set; }
        bool BookOnlyConfirmedOrders { get; set; }
        bool BookPayOnDeliveryOrders { get; set; }
        string PayOnDeliveryOrderStatus { get; set; }
        bool IgnoreToleranceWhenPaidOnDelivery { get; set; }
        bool IncreaseTransportCost { get; set; }
        bool MarkTransactionAsPaid { get; set; }
        string PaidFlagName { get; set; }
        string PaidStatusName { get; set; }
        bool AutoAcceptPayment { get; set; }
        string PaymentMethodName { get; set; }
        string PaymentDataFormat { get; set; }
        bool BookUnrecognizedPayments { get; set; }
        bool CreateInvoice { get; set; }
        bool SendMail { get; set; }
        string BookedOrderExternalNoteTemplate { get; set; }
        string BookedOrderStatusCommentTemplate { get; set; }
        string BookedOrderPaymentCommentTemplate { get; set; }
        string AssignTransactionGroupName { get; set; }
        string AssignTransactionStatusName { get; set; }
        string TransactionProcessedComment { get; set; }
        bool CourierCODIgnoreTransferAmount { get; set; }
        List<SectionMapping> BookingSectionMappings { get; set; }
        #endregion
    }
}
