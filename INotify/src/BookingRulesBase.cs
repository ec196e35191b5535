using IAutoOrderBooking;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace INotify
{
    // Contains general settings for booking engine
    public class BookingRulesBase : IAutoOrderBooking.Interface.IBookingRules
    {
        public BookingRulesBase()
        {
            // Matching
            BookByCustomerNameOrNick = true;
            BookByCustomerLastname = false;
            BookByOrderNumber = false;
            RequiredOrderNumberPrefix = "";
            AllowedOrderNumberPrefixes = "";
            BookByOrderInvoiceNumber = false;
            BookByDeliveryNumber = false;
            BookOnlyIfOrderNumberIsProvided = true;
            BookOnlyIfCustomerLastnameIsProvided = false;

            BookByCustomerNameOrNick2 = true;
            BookByCustomerLastname2 = false;
            BookByDeliveryNumber2 = false;

            BookByCustomerEmail = false;
            BookByCustomIdentifier = false;
            CustomIdentifierFormat = "";

            // Import and Booking
            ImportCreditTransactions = true;
            ImportDebitTransactions = true;

            BookingPeriodInDays = 14;
            ToleranceAbove = 0.0M;
            ToleranceBelow = 0.0M;
            BookOnOrderValue = false;
            IgnoreToleranceWhenPaidOnDelivery = true;

            IncreaseTransportCost = false;
            BookPayOnDeliveryOrders = false;
            
            MarkTransactionAsPaid = false;
            AutoAcceptPayment = false;
            CourierCODIgnoreTransferAmount = false;
            
            AssignTransactionGroupName = "";
            AssignTransactionStatusName = "";
            TransactionProcessedComment = "";

            SendMail = false;
            CustomFieldName = "";
            PaymentMethodName = "";
            PaymentDataFormat = "";

            BookUnrecognizedPayments = false;

            BookingSectionMappings = new List<SectionMapping>();
        }

        #region PropertiesMain

        [XmlElement(ElementName = "PayOnDeliveryOrderStatus")]
        public string PayOnDeliveryOrderStatus { get; set; } = "pobr";

        [XmlElement(ElementName = "BookedOrderExternalNoteTemplate")]
        public string BookedOrderExternalNoteTemplate { get; set; } = "emSzmal (%DateTime%): Wpłata %TransactionRefNumber%, kwota: %TransactionAmount% (%OrderValue%) z dn. %TransactionBookingDate% z rach-ku: %AccountName%";

        #endregion

        #region PropertiesMatching

        [XmlElement(ElementName = "TARequireNick")]
        public bool BookByCustomerNameOrNick { get; set; }

        [XmlElement(ElementName = "TAAllowOnlySurname")]
        public bool BookByCustomerLastname { get; set; }

        [XmlElement(ElementName = "TAAllowOnlyAuctionNo")]
        public bool BookByOrderNumber { get; set; }

        [XmlElement(ElementName = "BookByOrderInvoiceNumber")]
        public bool BookByOrderInvoiceNumber { get; set; }

        [XmlElement(ElementName = "RequiredOrderNumberPrefix")]
        public string RequiredOrderNumberPrefix { get; set; }

        [XmlElement(ElementName = "AllowedOrderNumberPrefixes")]
        public string AllowedOrderNumberPrefixes { get; set; }

        [XmlElement(ElementName = "TaKsiegujPoNrNadania")]
        public bool BookByDeliveryNumber { get; set; }

        [XmlElement(ElementName = "RequireAuctionNo")]
        public bool BookOnlyIfOrderNumberIsProvided { get; set; }

        [XmlElement(ElementName = "BookOnlyIfCustomerLastnameIsProvided")]
        public bool BookOnlyIfCustomerLastnameIsProvided { get; set; }

        [XmlElement(ElementName = "BookByCustomerEmail")]
        public bool BookByCustomerEmail { get; set; }

        [XmlElement(ElementName = "BookByCustomIdentifier")]
        public bool BookByCustomIdentifier { get; set; }

        [XmlElement(ElementName = "CustomIdentifierFormat")]
        public string CustomIdentifierFormat { get; set; }

        // Second group of matching rules

        [XmlElement(ElementName = "TNARequireNick")]
        public bool BookByCustomerNameOrNick2 { get; set; }

        [XmlElement(ElementName = "TNAAllowOnlySurname")]
        public bool BookByCustomerLastname2 { get; set; }

        [XmlElement(ElementName = "TnaKsiegujPoNrNadania")]
        public bool BookByDeliveryNumber2 { get; set; }

        #endregion

        #region PropertiesImportAndBooking

        [XmlElement(ElementName = "BookingPeriodInDays")]
        public int BookingPeriodInDays { get; set; }

        [XmlElement(ElementName = "ImportCreditTransactions")]
        public bool ImportCreditTransactions { get; set; }

        [XmlElement(ElementName = "ImportDebitTransactions")]
        public bool ImportDebitTransactions { get; set; }

        [XmlElement(ElementName = "ToleranceAbove")]
        public decimal ToleranceAbove { get; set; }
        
        [XmlElement(ElementName = "ToleranceBelow")]
        public decimal ToleranceBelow { get; set; }
        
        [XmlElement(ElementName = "BookOnOrderValue")]
        public bool BookOnOrderValue { get; set; }

        [XmlElement(ElementName = "ConvertOrderValueIntoPLNCurrency")]
        public bool ConvertOrderValueIntoPLNCurrency { get; set; }

        [XmlElement(ElementName = "IgnoreToleranceWhenPaidOnDelivery")]
        public bool IgnoreToleranceWhenPaidOnDelivery { get; set; }

        [XmlElement(ElementName = "IncreaseTransportCost")]
        public bool IncreaseTransportCost { get; set; }
        
        [XmlElement(ElementName = "BookOnlyConfirmedOrders")]
        public bool BookOnlyConfirmedOrders { get; set; }
        
        [XmlElement(ElementName = "PaidOnDelivery")]
        public bool BookPayOnDeliveryOrders { get; set; }

        [XmlElement(ElementName = "MarkTransactionAsPaid")]
        public bool MarkTransactionAsPaid { get; set; }

        [XmlElement(ElementName = "AutoAcceptPayment")]
        public bool AutoAcceptPayment { get; set; }

        [XmlElement(ElementName = "CreateInvoice")]
        public bool CreateInvoice { get; set; }

        [XmlElement(ElementName = "PaczkiIgnorujSume")]
        public bool CourierCODIgnoreTransferAmount { get; set; }

        [XmlElement(ElementName = "BookedOrderStatusCommentTemplate")]
        public string BookedOrderStatusCommentTemplate { get; set; }

        [XmlElement(ElementName = "BookedOrderPaymentCommentTemplate")]
        public string BookedOrderPaymentCommentTemplate { get; set; }

        [XmlElement(ElementName = "AssignEmszmalCategory")]
        public string AssignTransactionGroupName { get; set; }
        
        [XmlElement(ElementName = "AssignTransactionStatusName")]
        public string AssignTransactionStatusName { get; set; }

        [XmlElement(ElementName = "TransactionProcessedComment")]
        public string TransactionProcessedComment { get; set; }

        [XmlElement(ElementName = "SendMail")]
        public bool SendMail { get; set; }

        [XmlElement(ElementName = "PaymentMethodName")]
        public string PaymentMethodName { get; set; }

        [XmlElement(ElementName = "PaymentDataFormat")]
        public string PaymentDataFormat { get; set; }

        [XmlElement(ElementName = "PaidFlagName")]
        public string PaidFlagName { get; set; }

        [XmlElement(ElementName = "PaidStatusName")]
        public string PaidStatusName { get; set; }

        [XmlElement(ElementName = "BookUnrecognizedPayments")]
        public bool BookUnrecognizedPayments { get; set; }

        [XmlElement(ElementName = "CustomFieldName")]
        public string CustomFieldName { get; set; }

        [XmlElement(ElementName = "OrderInvoiceNumberFieldName")]
        public string OrderInvoiceNumberFieldName { get; set; }

        #endregion

        #region PropertiesMixin

        [XmlArray("BookingSectionMappings")]
        public virtual List<SectionMapping> BookingSectionMappings { get; set; }

        #endregion
    }
}
