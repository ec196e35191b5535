/*
 * Holds the gate's settings: connection data in ApiSettings and Auth, plus every booking rule. The
 * IBookingRules members are implemented explicitly, and each reads and writes the base class
 * property of the same name. So there is a single stored value per rule, whether it is changed on
 * this object or through the interface that Notify360Ksiegowosc.Init hands to the booking backend
 * as BookingRules. ApiSettings and Auth are marked serializable as well and are created in the
 * constructor, so neither is null on a newly built object.
 */
using IAutoOrderBooking.Interface;
using INotify;
using System;
using System.Xml.Serialization;

namespace dorvaRel
{
	[Serializable()]
	public class NotifySettings : NotifySettingsBase, IBookingRules
	{
		/// <summary>
		/// Defaults for a new configuration: booking by order number is on, and the
		/// processed-transaction comment gets a field template. The API URL starts at the v1
		/// endpoint, while key, employee ID, login and password start empty. APIID is not assigned
		/// here.
		/// </summary>
		public NotifySettings()
		{
			BookByOrderNumber = true;
			TransactionProcessedComment = "IdFaktury DataFaktury NumerFaktury KwotaFaktury IdKlienta NazwaKlienta";
			ApiSettings = new ApiSettings();
			ApiSettings.APIEmployeeID = string.Empty;
			ApiSettings.APIKey = string.Empty;
			ApiSettings.APIUrl = "https://program.360ksiegowosc.pl/api/v1/";
			Auth = new Auth();
			Auth.Login = string.Empty;
			Auth.Password = string.Empty;
		}

		/// <summary>
		/// Ustawienia API.
		/// </summary>
		public ApiSettings ApiSettings { get; set; }

		/// <summary>
		/// Informacja logowania się dla tej bramki. Za pomocą tych danych bramka jest autoryzowana do przeglądania i porównwania zamówienia.
		/// </summary>
		public Auth Auth { get; set; }


		#region IBookingRules members

		/// <summary>
		/// Forwards to the base class, like every member in this region; no value is kept here.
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
		/// Set to true by the constructor.
		/// </summary>
		bool IBookingRules.BookByOrderNumber
		{
			get { return base.BookByOrderNumber; }
			set { base.BookByOrderNumber = value; }
		}

		string IBookingRules.RequiredOrderNumberPrefix
		{
			get { return base.RequiredOrderNumberPrefix; }
			set { base.RequiredOrderNumberPrefix = value; }
		}

		/// <summary>
		/// The booking backend's GetOrders filters invoice and bill numbers against this value.
		/// </summary>
		string IBookingRules.AllowedOrderNumberPrefixes
		{
			get { return base.AllowedOrderNumberPrefixes; }
			set { base.AllowedOrderNumberPrefixes = value; }
		}

		/// <summary>
		/// GetOrders fills OrderInvoiceNumber with the same invoice or bill number as OrderNumber,
		/// so both ways of matching compare against one value.
		/// </summary>
		bool IBookingRules.BookByOrderInvoiceNumber
		{
			get { return base.BookByOrderInvoiceNumber; }
			set { base.BookByOrderInvoiceNumber = value; }
		}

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
		/// Sets how far back the invoice queries reach: the start date is today minus this many
		/// days, so 0 asks for today only.
		/// </summary>
		int IBookingRules.BookingPeriodInDays
		{
			get { return base.BookingPeriodInDays; }
			set { base.BookingPeriodInDays = value; }
		}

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

		/// <summary>
		/// The value compared for each order is the TotalSum field returned by the API.
		/// </summary>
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

		/// <summary>
		/// The backend marks every order it builds with PayOnDelivery = false.
		/// </summary>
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

		bool IBookingRules.SendMail
		{
			get { return base.SendMail; }
			set { base.SendMail = value; }
		}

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
		/// Defaults to the space-separated field list set in the constructor.
		/// </summary>
		string IBookingRules.TransactionProcessedComment
		{
			get { return base.TransactionProcessedComment; }
			set { base.TransactionProcessedComment = value; }
		}

		bool IBookingRules.CourierCODIgnoreTransferAmount
		{
			get { return base.CourierCODIgnoreTransferAmount; }
			set { base.CourierCODIgnoreTransferAmount = value; }
		}

		#endregion IBookingRules members
	}


	/// <summary>
	/// APIUrl may end with or without '/', because the backend trims a trailing slash before
	/// appending each endpoint name.
	/// </summary>
	[Serializable]
	public class ApiSettings
	{
		/// <summary>
		/// Adres URL API.
		/// </summary>
		public string APIUrl { get; set; }

		/// <summary>
		/// Prepended to the timestamp and payload in the signed message, and sent as the ApiId
		/// query parameter.
		/// </summary>
		public string APIID { get; set; }

		/// <summary>
		/// Used only as the HMAC secret for the request signature; it is never sent itself.
		/// </summary>
		public string APIKey { get; set; }

		/// <summary>
		/// ID pracownika.
		/// </summary>
		public string APIEmployeeID { get; set; }
	}

	/// <summary>
	/// Login and Password are passed to the backend through SetAuth each time connectivity is set.
	/// </summary>
	[Serializable]
	public class Auth
	{
		/// <summary>
		/// Login użytkownika.
		/// </summary>
		public string Login { get; set; }

		/// <summary>
		/// Hasło użytkownika.
		/// </summary>
		public string Password { get; set; }
	}
}
