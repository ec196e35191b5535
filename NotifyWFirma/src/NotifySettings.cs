/*
 * Holds the serializable configuration for the wFirma invoice-booking notifier: the API address
 * and latency value, the login credentials, and the booking rules exposed through IBookingRules.
 * The constructor fills in defaults. Every IBookingRules member is an explicit implementation that
 * reads and writes the inherited member of the same name. Code holding the object as IBookingRules
 * and code holding it as NotifySettings therefore share one set of values. ApiSettings and Auth
 * are nested objects carried with the settings, so they are marked Serializable as well.
 */
using System;
using IAutoOrderBooking.Interface;
using INotify;

namespace dorvaRel
{
    /// <summary>
    /// Klasa ustawień wykorzystywana przez klasę NotifyWFirma.
    /// </summary>
    [Serializable]
    public class NotifySettings : NotifySettingsBase, IBookingRules
    {
        /// <summary>
        /// Sets defaults: booking by order number is on and repeating the accounting process is
        /// off. The nested ApiSettings and Auth objects are created here, so both are non-null on a
        /// fresh instance.
        /// </summary>
        public NotifySettings()
        {
            BookByOrderNumber = true;
            // The default is a space-separated sequence of words; the constructor only stores this
            // string and does not parse it.
            TransactionProcessedComment = "IdFaktury DataFaktury NumerFaktury KwotaFaktury IdKlienta NazwaKlienta";
            ApiSettings = new ApiSettings();
            ApiSettings.APIUrl = "https://api2.wfirma.pl/";
            // APILatency defaults to 1000; the value is stored as given, with no range check in
            // this class.
            ApiSettings.APILatency = 1000;

            Auth = new Auth();
            // Login and Password start as empty strings rather than null, so a new object carries
            // no credentials until they are set.
            Auth.Login = string.Empty;
            Auth.Password = string.Empty;

            RepeatAccountingProcess = false;
        }
        /// <summary>
        /// Replaceable; assigning a different ApiSettings object discards the constructor defaults
        /// for URL and latency along with the old instance.
        /// </summary>
        public ApiSettings ApiSettings { get; set; }

        public Auth Auth { get; set; }

        /// <summary>
        /// Explicit implementation, reachable only through an IBookingRules reference. Inside the
        /// accessor the bare name resolves to the inherited class member, not to this interface
        /// property, so the getter does not call itself; every forwarder below follows the same
        /// pattern.
        /// </summary>
        bool IBookingRules.BookByCustomerNameOrNick
        {
            get => BookByCustomerNameOrNick;
            set => BookByCustomerNameOrNick = value;
        } //BookByCustomerNameOrNick

        bool IBookingRules.BookByCustomerLastname
        {
            get => BookByCustomerLastname;
            set => BookByCustomerLastname = value;
        } // BookByCustomerLastname

        bool IBookingRules.BookByDeliveryNumber
        {
            get => BookByDeliveryNumber;
            set => BookByDeliveryNumber = value;
        } //BookByDeliveryNumber

        bool IBookingRules.BookByCustomerEmail
        {
            get => BookByCustomerEmail;
            set => BookByCustomerEmail = value;
        } //BookByCustomerEmail

        bool IBookingRules.BookOnlyIfOrderNumberIsProvided
        {
            get => BookOnlyIfOrderNumberIsProvided;
            set => BookOnlyIfOrderNumberIsProvided = value;
        } //BookOnlyIfOrderNumberIsProvided

        bool IBookingRules.BookOnlyIfCustomerLastnameIsProvided
        {
            get => BookOnlyIfCustomerLastnameIsProvided;
            set => BookOnlyIfCustomerLastnameIsProvided = value;
        } //BookOnlyIfCustomerLastnameIsProvided

        /// <summary>
        /// BookByOrderNumber is the only forwarded rule this constructor changes; the other rules
        /// are left as the base class sets them.
        /// </summary>
        bool IBookingRules.BookByOrderNumber
        {
            get => BookByOrderNumber;
            set => BookByOrderNumber = value;
        }

        /// <summary>
        /// String rules pass through unchanged, with no trimming or null check, so a null set
        /// through the interface is stored as null.
        /// </summary>
        string IBookingRules.RequiredOrderNumberPrefix
        {
            get => RequiredOrderNumberPrefix;
            set => RequiredOrderNumberPrefix = value;
        } //RequiredOrderNumberPrefix
        string IBookingRules.AllowedOrderNumberPrefixes
        {
            get => AllowedOrderNumberPrefixes;
            set => AllowedOrderNumberPrefixes = value;
        } //AllowedOrderNumberPrefixes

        bool IBookingRules.BookByOrderInvoiceNumber
        {
            get => BookByOrderInvoiceNumber;
            set => BookByOrderInvoiceNumber = value;
        } //BookByOrderInvoiceNumber

        string IBookingRules.OrderInvoiceNumberFieldName
        {
            get => OrderInvoiceNumberFieldName;
            set => OrderInvoiceNumberFieldName = value;
        } //OrderInvoiceNumberFieldName

        bool IBookingRules.BookByCustomIdentifier
        {
            get => BookByCustomIdentifier;
            set => BookByCustomIdentifier = value;
        } //BookByCustomIdentifier

        string IBookingRules.CustomFieldName
        {
            get => CustomFieldName;
            set => CustomFieldName = value;
        } //CustomFieldName

        string IBookingRules.CustomIdentifierFormat
        {
            get => CustomIdentifierFormat;
            set => CustomIdentifierFormat = value;
        } //CustomIdentifierFormat

        bool IBookingRules.BookByCustomerNameOrNick2
        {
            get => BookByCustomerNameOrNick2;
            set => BookByCustomerNameOrNick2 = value;
        } //BookByCustomerNameOrNick2

        bool IBookingRules.BookByCustomerLastname2
        {
            get => BookByCustomerLastname2;
            set => BookByCustomerLastname2 = value;
        } //BookByCustomerLastname2

        bool IBookingRules.BookByDeliveryNumber2
        {
            get => BookByDeliveryNumber2;
            set => BookByDeliveryNumber2 = value;
        } //BookByDeliveryNumber2

        /// <summary>
        /// The int passes straight through; zero or negative values are not rejected here.
        /// </summary>
        int IBookingRules.BookingPeriodInDays
        {
            get => BookingPeriodInDays;
            set => BookingPeriodInDays = value;
        }

        /// <summary>
        /// Both tolerances pass through as decimal values with no sign or range check in this
        /// class.
        /// </summary>
        decimal IBookingRules.ToleranceBelow
        {
            get => ToleranceBelow;
            set => ToleranceBelow = value;
        } //ToleranceBelow

        decimal IBookingRules.ToleranceAbove
        {
            get => ToleranceAbove;
            set => ToleranceAbove = value;
        } //ToleranceAbove

        bool IBookingRules.BookOnOrderValue
        {
            get => BookOnOrderValue;
            set => BookOnOrderValue = value;
        }

        /// <summary>
        /// Like every bool rule here, this only stores the flag; the conversion it names is not
        /// performed in this class.
        /// </summary>
        bool IBookingRules.ConvertOrderValueIntoPLNCurrency
        {
            get => ConvertOrderValueIntoPLNCurrency;
            set => ConvertOrderValueIntoPLNCurrency = value;
        } //ConvertOrderValueIntoPLNCurrency

        bool IBookingRules.BookOnlyConfirmedOrders
        {
            get => BookOnlyConfirmedOrders;
            set => BookOnlyConfirmedOrders = value;
        } //BookOnlyConfirmedOrders

        bool IBookingRules.BookPayOnDeliveryOrders
        {
            get => BookPayOnDeliveryOrders;
            set => BookPayOnDeliveryOrders = value;
        } // BookPayOnDeliveryOrders

        string IBookingRules.PayOnDeliveryOrderStatus
        {
            get => PayOnDeliveryOrderStatus;
            set => PayOnDeliveryOrderStatus = value;
        } //PayOnDeliveryOrderStatus

        bool IBookingRules.IgnoreToleranceWhenPaidOnDelivery
        {
            get => IgnoreToleranceWhenPaidOnDelivery;
            set => IgnoreToleranceWhenPaidOnDelivery = value;
        } //IgnoreToleranceWhenPaidOnDelivery

        bool IBookingRules.IncreaseTransportCost
        {
            get => IncreaseTransportCost;
            set => IncreaseTransportCost = value;
        } //IncreaseTransportCost

        bool IBookingRules.MarkTransactionAsPaid
        {
            get => MarkTransactionAsPaid;
            set => MarkTransactionAsPaid = value;
        } //MarkTransactionAsPaid

        string IBookingRules.PaidFlagName
        {
            get => PaidFlagName;
            set => PaidFlagName = value;
        }

        string IBookingRules.PaidStatusName
        {
            get => PaidStatusName;
            set => PaidStatusName = value;
        } //PaidStatusName

        bool IBookingRules.AutoAcceptPayment
        {
            get => AutoAcceptPayment;
            set => AutoAcceptPayment = value;
        }

        string IBookingRules.PaymentMethodName
        {
            get => PaymentMethodName;
            set => PaymentMethodName = value;
        }

        string IBookingRules.PaymentDataFormat
        {
            get => PaymentDataFormat;
            set => PaymentDataFormat = value;
        } //PaymentDataFormat

        bool IBookingRules.BookUnrecognizedPayments
        {
            get => BookUnrecognizedPayments;
            set => BookUnrecognizedPayments = value;
        } //BookUnrecognizedPayments

        bool IBookingRules.CreateInvoice
        {
            get => CreateInvoice;
            set => CreateInvoice = value;
        } //CreateInvoice

        bool IBookingRules.SendMail
        {
            get => SendMail;
            set => SendMail = value;
        } //SendMail

        /// <summary>
        /// The template strings pass through verbatim; nothing in this class checks their
        /// placeholders.
        /// </summary>
        string IBookingRules.BookedOrderExternalNoteTemplate
        {
            get => BookedOrderExternalNoteTemplate;
            set => BookedOrderExternalNoteTemplate = value;
        } //BookedOrderExternalNoteTemplate

        string IBookingRules.BookedOrderStatusCommentTemplate
        {
            get => BookedOrderStatusCommentTemplate;
            set => BookedOrderStatusCommentTemplate = value;
        } //BookedOrderStatusCommentTemplate

        string IBookingRules.BookedOrderPaymentCommentTemplate
        {
            get => BookedOrderPaymentCommentTemplate;
            set => BookedOrderPaymentCommentTemplate = value;
        } //BookedOrderPaymentCommentTemplate

        string IBookingRules.AssignTransactionGroupName
        {
            get => AssignTransactionGroupName;
            set => AssignTransactionGroupName = value;
        }

        string IBookingRules.AssignTransactionStatusName
        {
            get => AssignTransactionStatusName;
            set => AssignTransactionStatusName = value;
        }

        string IBookingRules.TransactionProcessedComment
        {
            get => TransactionProcessedComment;
            set => TransactionProcessedComment = value;
        }

        bool IBookingRules.CourierCODIgnoreTransferAmount
        {
            get => CourierCODIgnoreTransferAmount;
            set => CourierCODIgnoreTransferAmount = value;
        } //CourierCODIgnoreTransferAmount

    }


    /// <summary>
    /// Marked Serializable so it can be serialized together with the NotifySettings that holds it;
    /// both properties are plain auto-properties without validation.
    /// </summary>
    [Serializable]
    public class ApiSettings
    {
        public string APIUrl { get; set; }
        public int APILatency { get; set; }
    }
    
    /// <summary>
    /// Keeps the login and password as plain strings; they are serialized along with the rest of
    /// the settings.
    /// </summary>
    [Serializable]
    public class Auth
    {
        public string Login { get; set; }
        public string Password { get; set; }
    }
}
