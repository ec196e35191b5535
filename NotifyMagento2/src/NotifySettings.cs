/*
 * Holds the booking gate's serializable settings: the inherited notification settings plus a
 * nested ApiSettings with connection data. Each IBookingRules member is implemented explicitly and
 * forwards to the same-named member, so the booking engine reads and changes these values only
 * through the interface. The constructor sets defaults for order-number matching, the
 * pay-on-delivery status text and the processed-transaction comment, and it creates an empty
 * ApiSettings.
 */
using System;
using INotify;
using IAutoOrderBooking.Interface;

namespace dorvaRel
{
  [Serializable]
  public class NotifySettings : NotifySettingsBase, IBookingRules
  {
    /// <summary>
    /// ApiSettings is created here so that SetConnecivity can read its fields on a freshly
    /// constructed instance without a null check. TransactionProcessedComment is set to a
    /// space-separated list of tokens.
    /// </summary>
    public NotifySettings()
      : base()
    {
      BookByOrderNumber = true;
      PayOnDeliveryOrderStatus = "send_cashondelivery";
      TransactionProcessedComment = "IdTransakcji DataTransakcji NumerTransakcji KwotaTransakcji NazwaTowaru IdKlienta NazwaKlienta LogId";
      ApiSettings = new ApiSettings();
    }

    /// <summary>
    /// NotifyMagento2.SetConnecivity passes the URL and token from here to the engine's
    /// SetConnecivity, and the login and password to SetAuth, each time it runs.
    /// </summary>
    public ApiSettings ApiSettings { get; set; }

    /// <summary>
    /// All of these members only forward get and set to the same-named member, with no validation
    /// or conversion. Because they are explicit, callers reach them only through an IBookingRules
    /// reference, such as the engine's BookingRules.
    /// </summary>
    bool IBookingRules.BookByCustomerNameOrNick { get => BookByCustomerNameOrNick; set => BookByCustomerNameOrNick = value; }
    bool IBookingRules.BookByCustomerLastname { get => BookByCustomerLastname; set => BookByCustomerLastname = value; }
    bool IBookingRules.BookByDeliveryNumber { get => BookByDeliveryNumber; set => BookByDeliveryNumber = value; }
    bool IBookingRules.BookByCustomerEmail { get => BookByCustomerEmail; set => BookByCustomerEmail = value; }
    bool IBookingRules.BookOnlyIfOrderNumberIsProvided { get => BookOnlyIfOrderNumberIsProvided; set => BookOnlyIfOrderNumberIsProvided = value; }
    bool IBookingRules.BookOnlyIfCustomerLastnameIsProvided { get => BookOnlyIfCustomerLastnameIsProvided; set => BookOnlyIfCustomerLastnameIsProvided = value; }
    /// <summary>
    /// Defaults to true in the constructor, so order-number matching is on until changed.
    /// </summary>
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
    /// Magento2AutoOrderBooking subtracts this many days from today to set the created_at cutoff
    /// for fetched orders. A value of 0 limits the fetch to orders created after today's midnight.
    /// </summary>
    int IBookingRules.BookingPeriodInDays { get => BookingPeriodInDays; set => BookingPeriodInDays = value; }
    decimal IBookingRules.ToleranceBelow { get => ToleranceBelow; set => ToleranceBelow = value; }
    decimal IBookingRules.ToleranceAbove { get => ToleranceAbove; set => ToleranceAbove = value; }
    bool IBookingRules.BookOnOrderValue { get => BookOnOrderValue; set => BookOnOrderValue = value; }
    bool IBookingRules.ConvertOrderValueIntoPLNCurrency { get => ConvertOrderValueIntoPLNCurrency; set => ConvertOrderValueIntoPLNCurrency = value; }
    bool IBookingRules.BookOnlyConfirmedOrders { get => BookOnlyConfirmedOrders; set => BookOnlyConfirmedOrders = value; }
    bool IBookingRules.BookPayOnDeliveryOrders { get => BookPayOnDeliveryOrders; set => BookPayOnDeliveryOrders = value; }
    /// <summary>
    /// GetOrders tests this text, case-insensitively, as a substring of each order's status. An
    /// empty value turns the pay-on-delivery flag off for every order.
    /// </summary>
    string IBookingRules.PayOnDeliveryOrderStatus { get => PayOnDeliveryOrderStatus; set => PayOnDeliveryOrderStatus = value; }
    bool IBookingRules.IgnoreToleranceWhenPaidOnDelivery { get => IgnoreToleranceWhenPaidOnDelivery; set => IgnoreToleranceWhenPaidOnDelivery = value; }
    bool IBookingRules.IncreaseTransportCost { get => IncreaseTransportCost; set => IncreaseTransportCost = value; }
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
    string IBookingRules.TransactionProcessedComment { get => TransactionProcessedComment; set => TransactionProcessedComment = value; }
    bool IBookingRules.CourierCODIgnoreTransferAmount { get => CourierCODIgnoreTransferAmount; set => CourierCODIgnoreTransferAmount = value; }
  }

  /// <summary>
  /// All four values default to empty strings rather than null, so the string concatenation and
  /// IsNullOrEmpty checks that use them see empty text on a new instance. The class is Serializable
  /// so it can be stored along with its parent settings.
  /// </summary>
  [Serializable]
  public class ApiSettings
  {
    /// <summary>
    /// The base address of the shop. A trailing slash is trimmed before REST paths are appended, so
    /// the address works with or without it.
    /// </summary>
    public string APIUrl { get; set; } = "";
    public string APIToken { get; set; } = "";
    public string Login { get; set; } = "";
    public string Password { get; set; } = "";
  }
}
