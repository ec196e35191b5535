/*
 * Holds the configuration for a notification module that books payment transactions against
 * orders, together with the details for connecting to its database. NotifySettings gives a few
 * settings values other than those its base class gives them, then exposes its inherited settings
 * through IBookingRules. Code that only knows the interface can therefore read and change the same
 * stored values. DatabaseConnectivity is a separate settings object that the settings constructor
 * creates, with defaults for the server, login and the two timeouts.
 */
using System;
using IAutoOrderBooking.Interface;
using INotify;

namespace dorvaRel
{
    /// <summary>
    /// Marked serializable so the settings object can be persisted as a whole; nearly every
    /// booking-rule member it exposes is declared on NotifySettingsBase rather than here.
    /// </summary>
    [Serializable]
    public class NotifySettings : NotifySettingsBase, IBookingRules
    {
        /// <summary>
        /// The base constructor runs before this body, so these assignments replace the base
        /// defaults for the listed members and leave all other inherited values as the base set
        /// them.
        /// </summary>
        public NotifySettings()
        {
            // Created here so DatabaseConnectivity is not null on a newly built settings object; a
            // setter can still replace it later.
            DatabaseConnectivity = new DatabaseConnectivity();

            // Default operator name; the string is stored as given.
            this.OperatorNazwa = "Szef firmy";
           
            // Copies the note template's current value, which at this point is whatever the base
            // constructor left there. A later change to BookedOrderExternalNoteTemplate does not
            // change BookedOrderStatusCommentTemplate, because the two properties then hold
            // separate references.
            this.BookedOrderStatusCommentTemplate = this.BookedOrderExternalNoteTemplate;

            // Default text made of space-separated field tokens; the code that reads this value
            // decides how the tokens are used.
            this.TransactionProcessedComment = "IdTransakcji DataTransakcji NumerTransakcji KwotaTransakcji NazwaTowaru IdKlienta NazwaKlienta LogId";

            // A single prefix by default; the plural name allows a list, but the separator is
            // defined by the code that parses it.
            this.AllowedOrderNumberPrefixes = "ZK"; 
            // Together with the next line, this turns marking on by default and names the flag to
            // use, so the flag name is never left to the base default when marking is on.
            this.MarkTransactionAsPaid = true;
            this.PaidFlagName = "Opłacone";
        }
      
        public DatabaseConnectivity DatabaseConnectivity { get; set; }
        public string OperatorNazwa { get; set; }

        #region IBookingRules

        /// <summary>
        /// Each member below implements the interface explicitly and forwards to the inherited
        /// property of the same name. The two views share one storage, so a write through either
        /// view is visible through the other. Explicit members are reachable only through an
        /// IBookingRules reference.
        /// </summary>
        bool IBookingRules.BookByCustomerNameOrNick
        {
            get => BookByCustomerNameOrNick;
            set => BookByCustomerNameOrNick = value;
        }

        bool IBookingRules.BookByCustomerLastname
        {
            get => BookByCustomerLastname;
            set => BookByCustomerLastname = value;
        }

        bool IBookingRules.BookByDeliveryNumber
        {
            get => BookByDeliveryNumber;
            set => BookByDeliveryNumber = value;
        }

        bool IBookingRules.BookByCustomerEmail
        {
            get => BookByCustomerEmail;
            set => BookByCustomerEmail = value;
        }

        bool IBookingRules.BookOnlyIfOrderNumberIsProvided
        {
            get => BookOnlyIfOrderNumberIsProvided;
            set => BookOnlyIfOrderNumberIsProvided = value;
        }

        bool IBookingRules.BookOnlyIfCustomerLastnameIsProvided
        {
            get => BookOnlyIfCustomerLastnameIsProvided;
            set => BookOnlyIfCustomerLastnameIsProvided = value;
        }

        bool IBookingRules.BookByOrderNumber
        {
            get => BookByOrderNumber;
            set => BookByOrderNumber = value;
        }

        /// <summary>
        /// The required prefix and the allowed prefixes are separate stored values; nothing here
        /// checks that they agree.
        /// </summary>
        string IBookingRules.RequiredOrderNumberPrefix
        {
            get => RequiredOrderNumberPrefix;
            set => RequiredOrderNumberPrefix = value;
        }

        string IBookingRules.AllowedOrderNumberPrefixes
        {
            get => AllowedOrderNumberPrefixes;
            set => AllowedOrderNumberPrefixes = value;
        }

        bool IBookingRules.BookByOrderInvoiceNumber
        {
            get => BookByOrderInvoiceNumber;
            set => BookByOrderInvoiceNumber = value;
        }

        string IBookingRules.OrderInvoiceNumberFieldName
        {
            get => OrderInvoiceNumberFieldName;
            set => OrderInvoiceNumberFieldName = value;
        }

        bool IBookingRules.BookByCustomIdentifier
        {
            get => BookByCustomIdentifier;
            set => BookByCustomIdentifier = value;
        }

        string IBookingRules.CustomFieldName
        {
            get => CustomFieldName;
            set => CustomFieldName = value;
        }

        string IBookingRules.CustomIdentifierFormat
        {
            get => CustomIdentifierFormat;
            set => CustomIdentifierFormat = value;
        }

        bool IBookingRules.BookByCustomerNameOrNick2
        {
            get => BookByCustomerNameOrNick2;
            set => BookByCustomerNameOrNick2 = value;
        }

        bool IBookingRules.BookByCustomerLastname2
        {
            get => BookByCustomerLastname2;
            set => BookByCustomerLastname2 = value;
        }

        bool IBookingRules.BookByDeliveryNumber2
        {
            get => BookByDeliveryNumber2;
            set => BookByDeliveryNumber2 = value;
        }

        /// <summary>
        /// Stored as a plain int; this class neither checks its range nor treats zero or a negative
        /// value specially.
        /// </summary>
        int IBookingRules.BookingPeriodInDays
        {
            get => BookingPeriodInDays;
            set => BookingPeriodInDays = value;
        }

        /// <summary>
        /// The lower and upper tolerances are stored independently, as decimal values, with no
        /// checks here on sign or size.
        /// </summary>
        decimal IBookingRules.ToleranceBelow
        {
            get => ToleranceBelow;
            set => ToleranceBelow = value;
        }

        decimal IBookingRules.ToleranceAbove
        {
            get => ToleranceAbove;
            set => ToleranceAbove = value;
        }

        bool IBookingRules.BookOnOrderValue
        {
            get => BookOnOrderValue;
            set => BookOnOrderValue = value;
        }

        bool IBookingRules.ConvertOrderValueIntoPLNCurrency
        {
            get => ConvertOrderValueIntoPLNCurrency;
            set => ConvertOrderValueIntoPLNCurrency = value;
        }

        bool IBookingRules.BookOnlyConfirmedOrders
        {
            get => BookOnlyConfirmedOrders;
            set => BookOnlyConfirmedOrders = value;
        }

        bool IBookingRules.BookPayOnDeliveryOrders
        {
            get => BookPayOnDeliveryOrders;
            set => BookPayOnDeliveryOrders = value;
        }

        string IBookingRules.PayOnDeliveryOrderStatus
        {
            get => PayOnDeliveryOrderStatus;
            set => PayOnDeliveryOrderStatus = value;
        }

        bool IBookingRules.IgnoreToleranceWhenPaidOnDelivery
        {
            get => IgnoreToleranceWhenPaidOnDelivery;
            set => IgnoreToleranceWhenPaidOnDelivery = value;
        }

        bool IBookingRules.IncreaseTransportCost
        {
            get => IncreaseTransportCost;
            set => IncreaseTransportCost = value;
        }

        bool IBookingRules.MarkTransactionAsPaid
        {
            get => MarkTransactionAsPaid;
            set => MarkTransactionAsPaid = value;
        }

        string IBookingRules.PaidFlagName
        {
            get => PaidFlagName;
            set => PaidFlagName = value;
        }

        string IBookingRules.PaidStatusName
        {
            get => PaidStatusName;
            set => PaidStatusName = value;
        }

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
        }

        bool IBookingRules.BookUnrecognizedPayments
        {
            get => BookUnrecognizedPayments;
            set => BookUnrecognizedPayments = value;
        }

        bool IBookingRules.CreateInvoice
        {
            get => CreateInvoice;
            set => CreateInvoice = value;
        }

        bool IBookingRules.SendMail
        {
            get => SendMail;
            set => SendMail = value;
        }

        string IBookingRules.BookedOrderExternalNoteTemplate
        {
            get => BookedOrderExternalNoteTemplate;
            set => BookedOrderExternalNoteTemplate = value;
        }

        string IBookingRules.BookedOrderStatusCommentTemplate
        {
            get => BookedOrderStatusCommentTemplate;
            set => BookedOrderStatusCommentTemplate = value;
        }

        string IBookingRules.BookedOrderPaymentCommentTemplate
        {
            get => BookedOrderPaymentCommentTemplate;
            set => BookedOrderPaymentCommentTemplate = value;
        }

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

        /// <summary>
        /// This is the last forwarded member; any new IBookingRules member needs a matching
        /// forwarder added in this region, or the class will not compile.
        /// </summary>
        bool IBookingRules.CourierCODIgnoreTransferAmount
        {
            get => CourierCODIgnoreTransferAmount;
            set => CourierCODIgnoreTransferAmount = value;
        }
        #endregion


    }

    
    /// <summary>
    /// Holds plain connection settings with defaults; the class does not open or validate a
    /// connection itself.
    /// </summary>
    public class DatabaseConnectivity
    {
        /// <summary>
        /// The property initializers for the two timeouts run before this body, so a new instance
        /// starts with 60 and 30 for them.
        /// </summary>
        public DatabaseConnectivity()
        {
            // The verbatim literal keeps the backslash as written, which separates the server part
            // from the instance name.
            Host = @"(local)\InsertGT";
            Database = string.Empty;
            UserLogin = "sa";
            // The database name and the password start empty rather than null, so string checks on
            // them do not meet null on a new instance.
            UserPassword = string.Empty;
        }

        public string Host { get; set; }
        public string Database { get; set; }
        public string UserLogin { get; set; }
        public string UserPassword { get; set; }
        /// <summary>
        /// The units of both timeouts are fixed by whichever code passes them to the connection and
        /// commands.
        /// </summary>
        public int TimeoutCmd { get; set; } = 60;
        public int TimeoutConn { get; set; } = 30;
    }
    
}
