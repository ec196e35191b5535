/*
 * Holds the stored settings for the WF-Mag gateway: connection details, the WF-Mag user name and
 * the booking rules. NotifySettings keeps the rule values in its base class and exposes them again
 * through IBookingRules by forwarding each explicit member to the base member of the same name. As
 * a result, the booking component and the settings base read and write one set of values.
 * DatabaseConnectivity supplies the server, database, login and timeouts that the connection
 * string is built from.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;

using INotify;
using IAutoOrderBooking.Interface;

namespace dorvaRel
{
    [Serializable]
    public class NotifySettings : NotifySettingsBase, IBookingRules
    {
        /// <summary>
        /// Sets the defaults for a new instance: an empty user name until one is configured, the
        /// default status-comment and processed-transaction texts, and MarkTransactionAsPaid
        /// switched on.
        /// </summary>
        public NotifySettings()
        {
            // Created here so the connection code can read host and timeouts without null checks.
            DatabaseConnectivity = new DatabaseConnectivity();
            UzytkownikNazwa = "";

			BookedOrderStatusCommentTemplate = "emSzmal 3: przyjęcie płatności";
			TransactionProcessedComment = "IdTransakcji DataTransakcji NumerTransakcji KwotaTransakcji NazwaTowaru IdKlienta NazwaKlienta LogId";
			MarkTransactionAsPaid = true;
        }

        public DatabaseConnectivity DatabaseConnectivity { get; set; }
        /// <summary>
        /// Matched against both the name and the identifier column of the WF-Mag user table, and
        /// passed to the booking component with the connection data.
        /// </summary>
        public string UzytkownikNazwa { get; set; }

        /// <summary>
        /// Each explicit IBookingRules member reads and writes the base property of the same name,
        /// so a value set through the interface and one set through the base class are always the
        /// same. Adding a rule to the interface needs a matching forwarder here.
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
        /// Besides being a booking rule, this sets the order date window in LoadOrders: only orders
        /// dated after today minus this many days are read.
        /// </summary>
        int IBookingRules.BookingPeriodInDays { get => base.BookingPeriodInDays; set => base.BookingPeriodInDays = value; }
        /// <summary>
        /// The tolerances are forwarded unchanged; how they widen the amount match is left to the
        /// booking component.
        /// </summary>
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
        /// Starts as true because the constructor assigns it through the base property.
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

		/// <summary>
		/// Templates are forwarded too, so the interface returns the status-comment default set in
		/// the constructor until it is edited.
		/// </summary>
		string IBookingRules.BookedOrderExternalNoteTemplate
		{
			get => base.BookedOrderExternalNoteTemplate;
			set => base.BookedOrderExternalNoteTemplate = value;
		}
        string IBookingRules.BookedOrderStatusCommentTemplate
        {
            get => base.BookedOrderStatusCommentTemplate;
            set => base.BookedOrderStatusCommentTemplate = value;
        }
        string IBookingRules.BookedOrderPaymentCommentTemplate
        {
            get => base.BookedOrderPaymentCommentTemplate;
            set => base.BookedOrderPaymentCommentTemplate = value;
        }

        string IBookingRules.AssignTransactionGroupName { get => base.AssignTransactionGroupName; set => base.AssignTransactionGroupName = value; }
        string IBookingRules.AssignTransactionStatusName { get => base.AssignTransactionStatusName; set => base.AssignTransactionStatusName = value; }

        string IBookingRules.TransactionProcessedComment { get => base.TransactionProcessedComment; set => base.TransactionProcessedComment = value; }

        bool IBookingRules.CourierCODIgnoreTransferAmount { get => base.CourierCODIgnoreTransferAmount; set => base.CourierCODIgnoreTransferAmount = value; }
    }

    /// <summary>
    /// Connection parameters read by GetConnectionString; an empty UserLogin selects Windows
    /// authentication.
    /// </summary>
    public class DatabaseConnectivity
    {
        /// <summary>
        /// Seconds allowed per command. It is applied to the test, order and status queries and
        /// passed to the booking component.
        /// </summary>
        public int TimeoutCmd { get; set; } = 60;
        /// <summary>
        /// Seconds allowed to open a connection, written into the connection string as
        /// ConnectTimeout.
        /// </summary>
        public int TimeoutConn { get; set; } = 30;

        public DatabaseConnectivity()
        {
            // Defaults to a named instance on the local machine. Database starts empty, which
            // makes LoadTransactionsAndOrders skip its work until a name is set.
            Host = @"(local)\SQLSERVER2014";
            Database = string.Empty;
            UserLogin = string.Empty;
            UserPassword = string.Empty;
        }

        public string Host { get; set; }
        public string Database { get; set; }
        public string UserLogin { get; set; }
        /// <summary>
        /// Used together with UserLogin; when the login is empty, integrated security applies
        /// instead.
        /// </summary>
        public string UserPassword { get; set; }
    }

}
