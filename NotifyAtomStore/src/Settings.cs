/*
 * NotifySettings holds the notification and booking configuration: it extends NotifySettingsBase
 * and satisfies IBookingRules entirely through explicit interface properties that read and write
 * the matching base-class members, so the interface and the base share one storage per setting.
 * The constructor overrides a handful of base defaults and attaches a fresh ApiSettings instance.
 * ApiSettings is a plain serializable holder for the API connection values. Both classes carry
 * [Serializable], so they can be persisted or copied by formatter-based serialization with their
 * nested ApiSettings included.
 */
using System;

namespace dorvaRel
{
    /// <summary>
    /// Formatter-based serialization walks every field, including the one behind ApiSettings, which
    /// is why ApiSettings below is also marked [Serializable]; without that, serializing
    /// NotifySettings would throw a SerializationException.
    /// </summary>
    [Serializable]
    public class NotifySettings : INotify.NotifySettingsBase, IAutoOrderBooking.Interface.IBookingRules
    {
        /// <summary>
        /// The base constructor has already run when this body executes, so every assignment here
        /// overrides whatever default NotifySettingsBase set for the same member; settings not
        /// touched here keep the base defaults.
        /// </summary>
        public NotifySettings()
        {
            // Both order-number rules start disabled, so a new instance does not book by order
            // number and does not demand one.
            base.BookByOrderNumber = false;
            base.BookOnlyIfOrderNumberIsProvided = false;
            // Of the booking flags, only this one is switched on by the constructor; the others
            // keep their base values.
            base.MarkTransactionAsPaid = true;
			// The default is one space-separated string of tokens, stored verbatim; it is surfaced
			// again through the explicit TransactionProcessedComment property further down.
			base.TransactionProcessedComment = "IdTransakcji DataTransakcji NumerTransakcji KwotaTransakcji NazwaTowaru IdKlienta NazwaKlienta LogId";
            
            // A new ApiSettings is created per NotifySettings, so two instances never share
            // connection values. Only APIEmployeeID and APIUrl are assigned; APIKey, Login and
            // Password stay null until set.
            ApiSettings = new ApiSettings() { APIEmployeeID = "", APIUrl = "http://demo.atomstore.pl" };
        }

        /// <summary>
        /// The setter is public, so a caller or a deserializer can replace the object or set it to
        /// null; code reading ApiSettings cannot assume the constructor's instance is still there.
        /// </summary>
        public ApiSettings ApiSettings { get; set; }


        /// <summary>
        /// Each IBookingRules member is implemented explicitly, so it is reachable only through a
        /// reference typed as IBookingRules. Every getter and setter forwards to the same-named
        /// base member, so a value written through the interface is the one the base class sees,
        /// and vice versa.
        /// </summary>
        bool IAutoOrderBooking.Interface.IBookingRules.BookByCustomerNameOrNick
        {
            get
            {
                return base.BookByCustomerNameOrNick;
            }
            set
            {
                base.BookByCustomerNameOrNick = value;
            }
        }

        bool IAutoOrderBooking.Interface.IBookingRules.BookByCustomerLastname
        {
            get
            {
                return base.BookByCustomerLastname;
            }
            set
            {
                base.BookByCustomerLastname = value;
            }
        }

        bool IAutoOrderBooking.Interface.IBookingRules.BookByDeliveryNumber
        {
            get
            {
                return base.BookByDeliveryNumber;
            }
            set
            {
                base.BookByDeliveryNumber = value;
            }
        }

        bool IAutoOrderBooking.Interface.IBookingRules.BookByCustomerEmail
        {
            get
            {
                return base.BookByCustomerEmail;
            }
            set
            {
                base.BookByCustomerEmail = value;
            }
        }

        /// <summary>
        /// Returns the base value, which the constructor set to false, until something assigns it.
        /// </summary>
        bool IAutoOrderBooking.Interface.IBookingRules.BookOnlyIfOrderNumberIsProvided
        {
            get
            {
                return base.BookOnlyIfOrderNumberIsProvided;
            }
            set
            {
                base.BookOnlyIfOrderNumberIsProvided = value;
            }
        }

        bool IAutoOrderBooking.Interface.IBookingRules.BookOnlyIfCustomerLastnameIsProvided
        {
            get
            {
                return base.BookOnlyIfCustomerLastnameIsProvided;
            }
            set
            {
                base.BookOnlyIfCustomerLastnameIsProvided = value;
            }
        }

        /// <summary>
        /// Like the other rule flags it is a straight pass-through; the constructor's false is what
        /// an untouched instance reports.
        /// </summary>
        bool IAutoOrderBooking.Interface.IBookingRules.BookByOrderNumber
        {
            get
            {
                return base.BookByOrderNumber;
            }
            set
            {
                base.BookByOrderNumber = value;
            }
        }

        /// <summary>
        /// Strings are forwarded unchanged, with no trimming or validation, so null or empty values
        /// reach the base member exactly as given.
        /// </summary>
        string IAutoOrderBooking.Interface.IBookingRules.RequiredOrderNumberPrefix
        {
            get
            {
                return base.RequiredOrderNumberPrefix;
            }
            set
            {
                base.RequiredOrderNumberPrefix = value;
            }
        }

        /// <summary>
        /// Passed through as one string; any splitting of the prefix list is left to whatever reads
        /// the base member.
        /// </summary>
        string IAutoOrderBooking.Interface.IBookingRules.AllowedOrderNumberPrefixes
        {
            get
            {
                return base.AllowedOrderNumberPrefixes;
            }
            set
            {
                base.AllowedOrderNumberPrefixes = value;
            }
        }

        bool IAutoOrderBooking.Interface.IBookingRules.BookByOrderInvoiceNumber
        {
            get
            {
                return base.BookByOrderInvoiceNumber;
            }
            set
            {
                base.BookByOrderInvoiceNumber = value;
            }
        }

        string IAutoOrderBooking.Interface.IBookingRules.OrderInvoiceNumberFieldName
        {
            get
            {
                return base.OrderInvoiceNumberFieldName;
            }
            set
            {
                base.OrderInvoiceNumberFieldName = value;
            }
        }

        bool IAutoOrderBooking.Interface.IBookingRules.BookByCustomIdentifier
        {
            get
            {
                return base.BookByCustomIdentifier;
            }
            set
            {
                base.BookByCustomIdentifier = value;
            }
        }

        string IAutoOrderBooking.Interface.IBookingRules.CustomFieldName
        {
            get
            {
                return base.CustomFieldName;
            }
            set
            {
                base.CustomFieldName = value;
            }
        }

        string IAutoOrderBooking.Interface.IBookingRules.CustomIdentifierFormat
        {
            get
            {
                return base.CustomIdentifierFormat;
            }
            set
            {
                base.CustomIdentifierFormat = value;
            }
        }

        /// <summary>
        /// The variants ending in 2 forward to their own base members, so they are independent
        /// settings and not aliases of BookByCustomerNameOrNick and the other unnumbered flags.
        /// </summary>
        bool IAutoOrderBooking.Interface.IBookingRules.BookByCustomerNameOrNick2
        {
            get
            {
                return base.BookByCustomerNameOrNick2;
            }
            set
            {
                base.BookByCustomerNameOrNick2 = value;
            }
        }

        bool IAutoOrderBooking.Interface.IBookingRules.BookByCustomerLastname2
        {
            get
            {
                return base.BookByCustomerLastname2;
            }
            set
            {
                base.BookByCustomerLastname2 = value;
            }
        }

        bool IAutoOrderBooking.Interface.IBookingRules.BookByDeliveryNumber2
        {
            get
            {
                return base.BookByDeliveryNumber2;
            }
            set
            {
                base.BookByDeliveryNumber2 = value;
            }
        }

        /// <summary>
        /// No range check is applied here; zero or a negative number is stored in the base member
        /// as given.
        /// </summary>
        int IAutoOrderBooking.Interface.IBookingRules.BookingPeriodInDays
        {
            get
            {
                return base.BookingPeriodInDays;
            }
            set
            {
                base.BookingPeriodInDays = value;
            }
        }

        /// <summary>
        /// Both tolerances are forwarded as plain decimals; nothing here enforces that they are
        /// non-negative or that one relates to the other.
        /// </summary>
        decimal IAutoOrderBooking.Interface.IBookingRules.ToleranceBelow
        {
            get
            {
                return base.ToleranceBelow;
            }
            set
            {
                base.ToleranceBelow = value;
            }
        }

        decimal IAutoOrderBooking.Interface.IBookingRules.ToleranceAbove
        {
            get
            {
                return base.ToleranceAbove;
            }
            set
            {
                base.ToleranceAbove = value;
            }
        }

        /// <summary>
        /// Pure forwarding; any effect of this flag on tolerance or currency handling comes from
        /// whatever reads the base member.
        /// </summary>
        bool IAutoOrderBooking.Interface.IBookingRules.BookOnOrderValue
        {
            get
            {
                return base.BookOnOrderValue;
            }
            set
            {
                base.BookOnOrderValue = value;
            }
        }

        bool IAutoOrderBooking.Interface.IBookingRules.ConvertOrderValueIntoPLNCurrency
        {
            get
            {
                return base.ConvertOrderValueIntoPLNCurrency;
            }
            set
            {
                base.ConvertOrderValueIntoPLNCurrency = value;
            }
        }

        bool IAutoOrderBooking.Interface.IBookingRules.BookOnlyConfirmedOrders
        {
            get
            {
                return base.BookOnlyConfirmedOrders;
            }
            set
            {
                base.BookOnlyConfirmedOrders = value;
            }
        }

        bool IAutoOrderBooking.Interface.IBookingRules.BookPayOnDeliveryOrders
        {
            get
            {
                return base.BookPayOnDeliveryOrders;
            }
            set
            {
                base.BookPayOnDeliveryOrders = value;
            }
        }

        /// <summary>
        /// A free-text status value kept as a string, passed through without checking it against
        /// any list.
        /// </summary>
        string IAutoOrderBooking.Interface.IBookingRules.PayOnDeliveryOrderStatus
        {
            get
            {
                return base.PayOnDeliveryOrderStatus;
            }
            set
            {
                base.PayOnDeliveryOrderStatus = value;
            }
        }

        bool IAutoOrderBooking.Interface.IBookingRules.IgnoreToleranceWhenPaidOnDelivery
        {
            get
            {
                return base.IgnoreToleranceWhenPaidOnDelivery;
            }
            set
            {
                base.IgnoreToleranceWhenPaidOnDelivery = value;
            }
        }

        bool IAutoOrderBooking.Interface.IBookingRules.IncreaseTransportCost
        {
            get
            {
                return base.IncreaseTransportCost;
            }
            set
            {
                base.IncreaseTransportCost = value;
            }
        }

        /// <summary>
        /// Exposes the one flag the constructor turns on, so an untouched instance reports true
        /// here.
        /// </summary>
        bool IAutoOrderBooking.Interface.IBookingRules.MarkTransactionAsPaid
        {
            get
            {
                return base.MarkTransactionAsPaid;
            }
            set
            {
                base.MarkTransactionAsPaid = value;
            }
        }

        /// <summary>
        /// Name strings for the paid flag and status are stored as given; an empty or null name is
        /// not rejected.
        /// </summary>
        string IAutoOrderBooking.Interface.IBookingRules.PaidFlagName
        {
            get
            {
                return base.PaidFlagName;
            }
            set
            {
                base.PaidFlagName = value;
            }
        }

        string IAutoOrderBooking.Interface.IBookingRules.PaidStatusName
        {
            get
            {
                return base.PaidStatusName;
            }
            set
            {
                base.PaidStatusName = value;
            }
        }

        bool IAutoOrderBooking.Interface.IBookingRules.AutoAcceptPayment
        {
            get
            {
                return base.AutoAcceptPayment;
            }
            set
            {
                base.AutoAcceptPayment = value;
            }
        }

        string IAutoOrderBooking.Interface.IBookingRules.PaymentMethodName
        {
            get
            {
                return base.PaymentMethodName;
            }
            set
            {
                base.PaymentMethodName = value;
            }
        }

        string IAutoOrderBooking.Interface.IBookingRules.PaymentDataFormat
        {
            get
            {
                return base.PaymentDataFormat;
            }
            set
            {
                base.PaymentDataFormat = value;
            }
        }

        bool IAutoOrderBooking.Interface.IBookingRules.BookUnrecognizedPayments
        {
            get
            {
                return base.BookUnrecognizedPayments;
            }
            set
            {
                base.BookUnrecognizedPayments = value;
            }
        }

        bool IAutoOrderBooking.Interface.IBookingRules.CreateInvoice
        {
            get
            {
                return base.CreateInvoice;
            }
            set
            {
                base.CreateInvoice = value;
            }
        }

        bool IAutoOrderBooking.Interface.IBookingRules.SendMail
        {
            get
            {
                return base.SendMail;
            }
            set
            {
                base.SendMail = value;
            }
        }

        /// <summary>
        /// The three template strings are stored and returned unchanged; no placeholder expansion
        /// happens in this class.
        /// </summary>
        string IAutoOrderBooking.Interface.IBookingRules.BookedOrderExternalNoteTemplate
        {
            get
            {
                return base.BookedOrderExternalNoteTemplate;
            }
            set
            {
                base.BookedOrderExternalNoteTemplate = value;
            }
        }

        string IAutoOrderBooking.Interface.IBookingRules.BookedOrderStatusCommentTemplate
        {
            get
            {
                return base.BookedOrderStatusCommentTemplate;
            }
            set
            {
                base.BookedOrderStatusCommentTemplate = value;
            }
        }

        string IAutoOrderBooking.Interface.IBookingRules.BookedOrderPaymentCommentTemplate
        {
            get
            {
                return base.BookedOrderPaymentCommentTemplate;
            }
            set
            {
                base.BookedOrderPaymentCommentTemplate = value;
            }
        }

        string IAutoOrderBooking.Interface.IBookingRules.AssignTransactionGroupName
        {
            get
            {
                return base.AssignTransactionGroupName;
            }
            set
            {
                base.AssignTransactionGroupName = value;
            }
        }

        string IAutoOrderBooking.Interface.IBookingRules.AssignTransactionStatusName
        {
            get
            {
                return base.AssignTransactionStatusName;
            }
            set
            {
                base.AssignTransactionStatusName = value;
            }
        }

        /// <summary>
        /// Returns the token string set in the constructor unless it was replaced through this
        /// property or the base member.
        /// </summary>
        string IAutoOrderBooking.Interface.IBookingRules.TransactionProcessedComment
        {
            get
            {
                return base.TransactionProcessedComment;
            }
            set
            {
                base.TransactionProcessedComment = value;
            }
        }

        /// <summary>
        /// Last of the forwarded rules; like the rest it keeps no copy and simply reads or writes
        /// the base member.
        /// </summary>
        bool IAutoOrderBooking.Interface.IBookingRules.CourierCODIgnoreTransferAmount
        {
            get
            {
                return base.CourierCODIgnoreTransferAmount;
            }
            set
            {
                base.CourierCODIgnoreTransferAmount = value;
            }
        }

    }

    /// <summary>
    /// Marked [Serializable] so it can be serialized as part of NotifySettings; it has only
    /// auto-properties and no logic.
    /// </summary>
    [Serializable]
    public class ApiSettings
    {
        public string APIUrl { get; set; }

        /// <summary>
        /// Not given a value by the NotifySettings constructor, so it is null until configured.
        /// </summary>
        public string APIKey { get; set; }

        public string APIEmployeeID { get; set; }


        /// <summary>
        /// Login and Password are plain string properties with no defaults, so they are null on a
        /// new NotifySettings.
        /// </summary>
        public string Login { get; set; }
        public string Password { get; set; }
    }
}
