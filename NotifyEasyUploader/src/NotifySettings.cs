/*
 * Holds the configuration for one notify job: Firebird connection values, a flag for grouping
 * transactions, a typed table of section pairs, and the booking rules exposed through
 * IBookingRules. The section table is the source for BookingSectionMappings, which rebuilds a
 * SectionMapping list from the table's rows on every read. Every IBookingRules member is
 * implemented explicitly and only forwards to the same-named member on this object. Code holding
 * the interface therefore reads and writes the same values as code holding the class.
 */
using FirebirdSql.Data.FirebirdClient;
using IAutoOrderBooking;
using IAutoOrderBooking.Interface;
using INotify;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net.Mail;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace dorvaRel
{
	/// <summary>
	/// Marked serializable. The XmlArray attribute below shows that the public read-write
	/// properties are also meant for XmlSerializer.
	/// </summary>
	[Serializable]
	public class NotifySettings : NotifySettingsBase, IBookingRules
	{
		/// <summary>
		/// Connection values start as empty strings rather than null, so string operations on them
		/// before configuration do not throw.
		/// </summary>
		public string Host { get; set; } = string.Empty;
		public string Database { get; set; } = string.Empty;
		public string Login { get; set; } = string.Empty;
		public string Password { get; set; } = string.Empty;
		/// <summary>
		/// Default timeouts are 60 for commands and 30 for connecting. An instance keeps these
		/// until other values are assigned.
		/// </summary>
		public int TimeoutCmd { get; set; } = 60;
		public int TimeoutConn { get; set; } = 30;
		public NotifySettings()
			: base()
		{
			// The base constructor runs first, so this replaces whatever default it set. The new
			// value is a list of eight tokens separated by spaces.
			base.TransactionProcessedComment = "IdTransakcji DataTransakcji NumerTransakcji KwotaTransakcji NazwaTowaru IdKlienta NazwaKlienta LogId";
			// A bool property already defaults to false, so this line only makes the starting
			// value explicit.
			ProcessGroupOfTransactions = false;
		}
		public bool ProcessGroupOfTransactions { get; set; }
		/// <summary>
		/// Backing table for EUSekcje, created up front so BookingSectionMappings has rows to
		/// enumerate on a fresh instance. Assigning a new table through EUSekcje also changes what
		/// BookingSectionMappings returns.
		/// </summary>
		DataSetStore.SekcjePaidMappingDataTable _EUSekcje = new DataSetStore.SekcjePaidMappingDataTable();
		public DataSetStore.SekcjePaidMappingDataTable EUSekcje
		{
			get { return _EUSekcje; }
			set { _EUSekcje = value; }
		}
		/// <summary>
		/// Serialized as an XML array element named BookingSectionMappings. The list is derived
		/// rather than stored, so its content follows the current EUSekcje rows.
		/// </summary>
		[XmlArray("BookingSectionMappings")]
		public override List<SectionMapping> BookingSectionMappings
		{
			get
			{
				// Builds a new list on each read, with one SectionMapping per table row in row
				// order. An empty table gives an empty list. Changing the returned list does not
				// change the table.
				return _EUSekcje
					.AsEnumerable()
					.Select(row =>
					{
						// Every mapping gets BookTransactionInSection set to true. For example, a
						// row with IDBefore 3 and IDAfter 7 yields SectionBeforeBooking 3 and
						// SectionAfterBooking 7.
						return new SectionMapping()
						{
							BookTransactionInSection = true,
							SectionBeforeBooking = row.IDBefore,
							SectionAfterBooking = row.IDAfter
						};
					})
					.ToList();
			}
			set { _BookingSectionMappings = value; }
		}
		List<SectionMapping> _BookingSectionMappings = new List<SectionMapping>();
		/// <summary>
		/// These are explicit implementations, so they are reachable only through an IBookingRules
		/// reference. Each getter and setter passes straight through to the same-named property of
		/// this object, so both views share one stored value.
		/// </summary>
		bool IBookingRules.BookByCustomerNameOrNick { get { return BookByCustomerNameOrNick; } set { BookByCustomerNameOrNick = value; } }
		bool IBookingRules.BookByCustomerLastname { get { return BookByCustomerLastname; } set { BookByCustomerLastname = value; } }
		bool IBookingRules.BookByDeliveryNumber { get { return BookByDeliveryNumber; } set { BookByDeliveryNumber = value; } }
		bool IBookingRules.BookByCustomerEmail { get { return BookByCustomerEmail; } set { BookByCustomerEmail = value; } }
		bool IBookingRules.BookOnlyIfOrderNumberIsProvided { get { return BookOnlyIfOrderNumberIsProvided; } set { BookOnlyIfOrderNumberIsProvided = value; } }
		bool IBookingRules.BookOnlyIfCustomerLastnameIsProvided { get { return BookOnlyIfCustomerLastnameIsProvided; } set { BookOnlyIfCustomerLastnameIsProvided = value; } }
		bool IBookingRules.BookByOrderNumber { get { return BookByOrderNumber; } set { BookByOrderNumber = value; } }
		string IBookingRules.RequiredOrderNumberPrefix { get { return RequiredOrderNumberPrefix; } set { RequiredOrderNumberPrefix = value; } }
		string IBookingRules.AllowedOrderNumberPrefixes { get { return AllowedOrderNumberPrefixes; } set { AllowedOrderNumberPrefixes = value; } }
		bool IBookingRules.BookByOrderInvoiceNumber { get { return BookByOrderInvoiceNumber; } set { BookByOrderInvoiceNumber = value; } }
		string IBookingRules.OrderInvoiceNumberFieldName { get { return OrderInvoiceNumberFieldName; } set { OrderInvoiceNumberFieldName = value; } }
		bool IBookingRules.BookByCustomIdentifier { get { return BookByCustomIdentifier; } set { BookByCustomIdentifier = value; } }
		string IBookingRules.CustomFieldName { get { return CustomFieldName; } set { CustomFieldName = value; } }
		string IBookingRules.CustomIdentifierFormat { get { return CustomIdentifierFormat; } set { CustomIdentifierFormat = value; } }
		bool IBookingRules.BookByCustomerNameOrNick2 { get { return BookByCustomerNameOrNick2; } set { BookByCustomerNameOrNick2 = value; } }
		bool IBookingRules.BookByCustomerLastname2 { get { return BookByCustomerLastname2; } set { BookByCustomerLastname2 = value; } }
		bool IBookingRules.BookByDeliveryNumber2 { get { return BookByDeliveryNumber2; } set { BookByDeliveryNumber2 = value; } }
		/// <summary>
		/// The numeric rules also pass through unchanged. No range check on the days or tolerance
		/// values happens here.
		/// </summary>
		int IBookingRules.BookingPeriodInDays { get { return BookingPeriodInDays; } set { BookingPeriodInDays = value; } }
		decimal IBookingRules.ToleranceBelow { get { return ToleranceBelow; } set { ToleranceBelow = value; } }
		decimal IBookingRules.ToleranceAbove { get { return ToleranceAbove; } set { ToleranceAbove = value; } }
		bool IBookingRules.BookOnOrderValue { get { return BookOnOrderValue; } set { BookOnOrderValue = value; } }
		bool IBookingRules.ConvertOrderValueIntoPLNCurrency { get { return ConvertOrderValueIntoPLNCurrency; } set { ConvertOrderValueIntoPLNCurrency = value; } }
		bool IBookingRules.BookOnlyConfirmedOrders { get { return BookOnlyConfirmedOrders; } set { BookOnlyConfirmedOrders = value; } }
		bool IBookingRules.BookPayOnDeliveryOrders { get { return BookPayOnDeliveryOrders; } set { BookPayOnDeliveryOrders = value; } }
		string IBookingRules.PayOnDeliveryOrderStatus { get { return PayOnDeliveryOrderStatus; } set { PayOnDeliveryOrderStatus = value; } }
		bool IBookingRules.IgnoreToleranceWhenPaidOnDelivery { get { return IgnoreToleranceWhenPaidOnDelivery; } set { IgnoreToleranceWhenPaidOnDelivery = value; } }
		bool IBookingRules.IncreaseTransportCost { get { return IncreaseTransportCost; } set { IncreaseTransportCost = value; } }
		bool IBookingRules.MarkTransactionAsPaid { get { return MarkTransactionAsPaid; } set { MarkTransactionAsPaid = value; } }
		string IBookingRules.PaidFlagName { get { return PaidFlagName; } set { PaidFlagName = value; } }
		string IBookingRules.PaidStatusName { get { return PaidStatusName; } set { PaidStatusName = value; } }
		bool IBookingRules.AutoAcceptPayment { get { return AutoAcceptPayment; } set { AutoAcceptPayment = value; } }
		string IBookingRules.PaymentMethodName { get { return PaymentMethodName; } set { PaymentMethodName = value; } }
		string IBookingRules.PaymentDataFormat { get { return PaymentDataFormat; } set { PaymentDataFormat = value; } }
		bool IBookingRules.BookUnrecognizedPayments { get { return BookUnrecognizedPayments; } set { BookUnrecognizedPayments = value; } }
		bool IBookingRules.CreateInvoice { get { return CreateInvoice; } set { CreateInvoice = value; } }
		bool IBookingRules.SendMail { get { return SendMail; } set { SendMail = value; } }
		string IBookingRules.BookedOrderExternalNoteTemplate { get { return BookedOrderExternalNoteTemplate; } set { BookedOrderExternalNoteTemplate = value; } }
		string IBookingRules.BookedOrderStatusCommentTemplate { get { return BookedOrderStatusCommentTemplate; } set { BookedOrderStatusCommentTemplate = value; } }
		string IBookingRules.BookedOrderPaymentCommentTemplate { get { return BookedOrderPaymentCommentTemplate; } set { BookedOrderPaymentCommentTemplate = value; } }
		string IBookingRules.AssignTransactionGroupName { get { return AssignTransactionGroupName; } set { AssignTransactionGroupName = value; } }
		string IBookingRules.AssignTransactionStatusName { get { return AssignTransactionStatusName; } set { AssignTransactionStatusName = value; } }
		/// <summary>
		/// Through the interface, this returns the token list set in the constructor unless the
		/// value has been changed since.
		/// </summary>
		string IBookingRules.TransactionProcessedComment { get { return TransactionProcessedComment; } set { TransactionProcessedComment = value; } }
		bool IBookingRules.CourierCODIgnoreTransferAmount { get { return CourierCODIgnoreTransferAmount; } set { CourierCODIgnoreTransferAmount = value; } }
	}
}
