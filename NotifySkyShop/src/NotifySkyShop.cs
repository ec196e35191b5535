/*
 * Connects a SkyShop order-booking engine to the notification framework. The constructor creates
 * default settings and a SkyShopAutoOrderBooking engine. Init gives that engine the account, a
 * logger, the booking rules and a mail callback, applies the API connection values and starts a
 * background thread that runs the base class's booking routine. Configure shows a settings dialog
 * and, on OK, reapplies the connection and logging values and signals _areHaveWorkToDo.
 * NotifySettings carries the booking rules and exposes its base-class values through
 * IBookingRules, while ApiSettings holds the connection values that SetConnecivity passes to the
 * engine.
 */
using System;
using System.Threading;
using IAccount;
using ITransaction;
using INotify;
using IAutoOrderBooking;
using System.Net.Mail;
using IAutoOrderBooking.Interface;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace dorvaRel
{
    /// <summary>
    /// The gate keeps no booking logic of its own. It wires the engine held in _iAutoOrderBooking
    /// to the account and settings, then hands control to the base class's booking routine on a
    /// worker thread.
    /// </summary>
    public class NotifySkyShop : OrderBookingNotifyBase, INotify4
    {
        /// <summary>
        /// Both objects created here must exist before Init runs. Init reads NotifySettings and
        /// casts _iAutoOrderBooking to AutoOrderBooking, so an engine of another type there would
        /// make Init throw InvalidCastException.
        /// </summary>
        public NotifySkyShop()
        {
            this.NotifySettings = new NotifySettings();
            _iAutoOrderBooking = new SkyShopAutoOrderBooking();
        }

        /// <summary>
        /// The explicit interface event forwards to the class's own ExceptionOccurred event.
        /// Handlers attached through INotify.INotify and handlers attached directly therefore share
        /// one invocation list.
        /// </summary>
        event INotify.Events.ExceptionOccurredEventHandler INotify.INotify.ExceptionOccurred
        {
            add
            {
                this.ExceptionOccurred += value;
            }

            remove
            {
                this.ExceptionOccurred -= value;
            }
        }

        /// <summary>
        /// Same forwarding as for ExceptionOccurred, so toast handlers attached through the
        /// interface reach the class's PostToastNotification event.
        /// </summary>
        event INotify.Events.PostToastNotificationEventHandler INotify.INotify.PostToastNotification
        {
            add
            {
                this.PostToastNotification += value;
            }

            remove
            {
                this.PostToastNotification -= value;
            }
        }



        /// <summary>
        /// Fixed display name of this gate, returned unchanged on every call.
        /// </summary>
        public override string GateName
        {
            get
            {
                return "Rozliczanie zamówień w SkyShop";
            }
        }

        /// <summary>
        /// Fixed version string reported by the gate.
        /// </summary>
        public override string GateVer
        {
            get
            {
                return "2.1";
            }
        }

        /// <summary>
        /// The order of steps matters. The base is initialised first, then the engine receives its
        /// logger, account, rules and mail callback, then connectivity is applied, and only then is
        /// the worker started, so the booking routine never runs with an unwired engine. Each call
        /// starts one more worker thread.
        /// </summary>
        public override void Init(IAccount.IAccount a, SmtpClient smtpClient)
        {
            base.Init(a, smtpClient);
            ((AutoOrderBooking)this._iAutoOrderBooking).Logger = this;
            ((AutoOrderBooking)this._iAutoOrderBooking).Account = a;
            ((AutoOrderBooking)this._iAutoOrderBooking).BookingRules = this.NotifySettings;
            ((AutoOrderBooking)this._iAutoOrderBooking).SendMailMethod = SendMail;

            // SetConnecivity reads NotifySettings.ApiSettings, so it must run after the settings
            // exist and before the worker begins booking.
            this.SetConnecivity();
            this.LoggingEnabled = this.NotifySettings.LogDebug;
            // IsBackground is true, so this worker does not keep the process alive once the
            // foreground threads exit.
            new Thread(this.PerformSendNotify) { IsBackground = true }.Start();
        }

        /// <summary>
        /// The form receives this instance so it can edit its settings. Only a DialogResult.OK
        /// result reapplies connectivity and logging and signals the handle. Any other result skips
        /// all three steps.
        /// </summary>
        public override void Configure(object o)
        {
            using (FormNotifySettings frm = new FormNotifySettings(this))
            {
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    // Reapplies the API values so a URL, key or employee ID edited in the dialog
                    // reaches the engine without calling Init again.
                    this.SetConnecivity();
                    this.LoggingEnabled = this.NotifySettings.LogDebug;

                    // Signalled only after the new connectivity and logging values are in place,
                    // so whatever waits on _areHaveWorkToDo sees the updated state.
                    this._areHaveWorkToDo.Set();
                }
            }
        }


        /// <summary>
        /// Init hands the current object to the engine as BookingRules. Assigning a new object here
        /// afterwards does not pass through that engine assignment again.
        /// </summary>
        public NotifySettings NotifySettings
        {
            get;
            set;
        }


        /// <summary>
        /// Only APIUrl, APIKey and APIEmployeeID come from ApiSettings. The second and fifth
        /// arguments are empty strings and the last is the literal 1000. Login and Password are not
        /// read here. If ApiSettings is null, this throws NullReferenceException.
        /// </summary>
        public override void SetConnecivity()
        {
            this._iAutoOrderBooking.SetConnecivity(this.NotifySettings.ApiSettings.APIUrl, "", this.NotifySettings.ApiSettings.APIKey, this.NotifySettings.ApiSettings.APIEmployeeID, "", 1000);
        }

        /// <summary>
        /// Thread entry point. It reads the NotifySettings property once, when the thread starts,
        /// and passes that object and the engine to the base class's booking routine.
        /// </summary>
        private void PerformSendNotify()
        {
            PerformSendNotifyImplementation(NotifySettings, this._iAutoOrderBooking);
        }
    }

    /// <summary>
    /// Marked Serializable, so every member it holds, including the nested ApiSettings, has to be
    /// serializable as well.
    /// </summary>
    [Serializable()]
    public class NotifySettings : NotifySettingsBase, IBookingRules
    {
        /// <summary>
        /// Only two switches are turned on by default: booking by order number and marking the
        /// transaction as paid. TransactionProcessedComment starts as a space-separated list of
        /// tokens. ApiSettings is created so SetConnecivity has an object to read, and only its
        /// APIEmployeeID is set, leaving the other fields null.
        /// </summary>
        public NotifySettings()
            : base()
        {
            this.BookByOrderNumber = true;
            this.MarkTransactionAsPaid = true;
            this.TransactionProcessedComment = "IdTransakcji DataTransakcji NumerTransakcji KwotaTransakcji NazwaTowaru IdKlienta NazwaKlienta LogId";
            this.ApiSettings = new ApiSettings();
            this.ApiSettings.APIEmployeeID = "";
        }
        
        /// <summary>
        /// Must not be null when SetConnecivity runs. The constructor supplies a default instance
        /// for this reason.
        /// </summary>
        public ApiSettings ApiSettings
        {
            get;
            set;
        }

        /// <summary>
        /// Each explicit IBookingRules member forwards to the same-named member through this. An
        /// explicit implementation cannot be reached that way without a cast, so the call lands on
        /// the class member rather than recursing into itself.
        /// </summary>
        bool IBookingRules.BookByCustomerNameOrNick
        {
            get
            {
                return BookByCustomerNameOrNick;
            }

            set
            {
                this.BookByCustomerNameOrNick = value;
            }
        }

        bool IBookingRules.BookByCustomerLastname
        {
            get
            {
                return this.BookByCustomerLastname;
            }

            set
            {
                this.BookByCustomerLastname = value;
            }
        }

        bool IBookingRules.BookByDeliveryNumber
        {
            get
            {
                return this.BookByDeliveryNumber;
            }

            set
            {
                this.BookByDeliveryNumber = value;
            }
        }

        bool IBookingRules.BookByCustomerEmail
        {
            get
            {
                return this.BookByCustomerEmail;
            }

            set
            {
                this.BookByCustomerEmail = value;
            }
        }

        bool IBookingRules.BookOnlyIfOrderNumberIsProvided
        {
            get
            {
                return this.BookOnlyIfOrderNumberIsProvided;
            }

            set
            {
                this.BookOnlyIfOrderNumberIsProvided = value;
            }
        }

        bool IBookingRules.BookOnlyIfCustomerLastnameIsProvided
        {
            get
            {
                return this.BookOnlyIfCustomerLastnameIsProvided;
            }

            set
            {
                this.BookOnlyIfCustomerLastnameIsProvided = value;
            }
        }

        /// <summary>
        /// Defaults to true through the constructor, so the engine sees order-number booking
        /// enabled unless the settings change it.
        /// </summary>
        bool IBookingRules.BookByOrderNumber
        {
            get
            {
                return this.BookByOrderNumber;
            }

            set
            {
                this.BookByOrderNumber = value;
            }
        }
        
        /// <summary>
        /// String rules such as this one are passed through unchanged. How a prefix is matched is
        /// decided by the code that reads IBookingRules.
        /// </summary>
        string IBookingRules.RequiredOrderNumberPrefix
        {
            get
            {
                return this.RequiredOrderNumberPrefix;
            }

            set
            {
                this.RequiredOrderNumberPrefix = value;
            }
        }

        string IBookingRules.AllowedOrderNumberPrefixes
        {
            get
            {
                return this.AllowedOrderNumberPrefixes;
            }

            set
            {
                this.AllowedOrderNumberPrefixes = value;
            }
        }

        bool IBookingRules.BookByOrderInvoiceNumber
        {
            get
            {
                return this.BookByOrderInvoiceNumber;
            }

            set
            {
                this.BookByOrderInvoiceNumber = value;
            }
        }

        string IBookingRules.OrderInvoiceNumberFieldName
        {
            get
            {
                return this.OrderInvoiceNumberFieldName;
            }

            set
            {
                this.OrderInvoiceNumberFieldName = value;
            }
        }

        bool IBookingRules.BookByCustomIdentifier
        {
            get
            {
                return this.BookByCustomIdentifier;
            }

            set
            {
                this.BookByCustomIdentifier = value;
            }
        }

        string IBookingRules.CustomFieldName
        {
            get
            {
                return this.CustomFieldName;
            }

            set
            {
                this.CustomFieldName = value;
            }
        }

        string IBookingRules.CustomIdentifierFormat
        {
            get
            {
                return this.CustomIdentifierFormat;
            }

            set
            {
                this.CustomIdentifierFormat = value;
            }
        }

        /// <summary>
        /// The members ending in 2 forward to separate base members, independent of
        /// BookByCustomerNameOrNick, BookByCustomerLastname and BookByDeliveryNumber.
        /// </summary>
        bool IBookingRules.BookByCustomerNameOrNick2
        {
            get
            {
                return BookByCustomerNameOrNick2;
            }

            set
            {
                this.BookByCustomerNameOrNick2 = value;
            }
        }

        bool IBookingRules.BookByCustomerLastname2
        {
            get
            {
                return this.BookByCustomerLastname2;
            }

            set
            {
                this.BookByCustomerLastname2 = value;
            }
        }

        bool IBookingRules.BookByDeliveryNumber2
        {
            get
            {
                return this.BookByDeliveryNumber2;
            }

            set
            {
                this.BookByDeliveryNumber2 = value;
            }
        }

        /// <summary>
        /// An integer passed through as is. The property adds no range check.
        /// </summary>
        int IBookingRules.BookingPeriodInDays
        {
            get
            {
                return this.BookingPeriodInDays;
            }

            set
            {
                this.BookingPeriodInDays = value;
            }
        }

        /// <summary>
        /// ToleranceBelow and ToleranceAbove are separate decimal values. Neither accessor
        /// validates the sign or limits of the value.
        /// </summary>
        decimal IBookingRules.ToleranceBelow
        {
            get
            {
                return this.ToleranceBelow;
            }

            set
            {
                this.ToleranceBelow = value;
            }
        }

        decimal IBookingRules.ToleranceAbove
        {
            get
            {
                return this.ToleranceAbove;
            }

            set
            {
                this.ToleranceAbove = value;
            }
        }

        bool IBookingRules.BookOnOrderValue
        {
            get
            {
                return BookOnOrderValue;
            }

            set
            {
                this.BookOnOrderValue = value;
            }
        }

        bool IBookingRules.ConvertOrderValueIntoPLNCurrency
        {
            get
            {
                return ConvertOrderValueIntoPLNCurrency;
            }

            set
            {
                this.ConvertOrderValueIntoPLNCurrency = value;
            }
        }

        bool IBookingRules.BookOnlyConfirmedOrders
        {
            get
            {
                return BookOnlyConfirmedOrders;
            }

            set
            {
                this.BookOnlyConfirmedOrders = value;
            }
        }

        bool IBookingRules.BookPayOnDeliveryOrders
        {
            get
            {
                return this.BookPayOnDeliveryOrders;
            }

            set
            {
                this.BookPayOnDeliveryOrders = value;
            }
        }

        string IBookingRules.PayOnDeliveryOrderStatus
        {
            get
            {
                return this.PayOnDeliveryOrderStatus;
            }

            set
            {
                this.PayOnDeliveryOrderStatus = value;
            }
        }

        bool IBookingRules.IgnoreToleranceWhenPaidOnDelivery
        {
            get
            {
                return this.IgnoreToleranceWhenPaidOnDelivery;
            }

            set
            {
                this.IgnoreToleranceWhenPaidOnDelivery = value;
            }
        }

        bool IBookingRules.IncreaseTransportCost
        {
            get
            {
                return this.IncreaseTransportCost;
            }

            set
            {
                this.IncreaseTransportCost = value;
            }
        }

        /// <summary>
        /// Defaults to true through the constructor, like BookByOrderNumber.
        /// </summary>
        bool IBookingRules.MarkTransactionAsPaid
        {
            get
            {
                return MarkTransactionAsPaid;
            }

            set
            {
                this.MarkTransactionAsPaid = value;
            }
        }

        string IBookingRules.PaidFlagName
        {
            get
            {
                return this.PaidFlagName;
            }

            set
            {
                this.PaidFlagName = value;
            }
        }

        string IBookingRules.PaidStatusName
        {
            get
            {
                return this.PaidStatusName;
            }

            set
            {
                this.PaidStatusName = value;
            }
        }

        bool IBookingRules.AutoAcceptPayment
        {
            get
            {
                return this.AutoAcceptPayment;
            }

            set
            {
                this.AutoAcceptPayment = value;
            }
        }

        string IBookingRules.PaymentMethodName
        {
            get
            {
                return this.PaymentMethodName;
            }

            set
            {
                this.PaymentMethodName = value;
            }
        }

        string IBookingRules.PaymentDataFormat
        {
            get
            {
                return this.PaymentDataFormat;
            }

            set
            {
                this.PaymentDataFormat = value;
            }
        }

        bool IBookingRules.BookUnrecognizedPayments
        {
            get
            {
                return this.BookUnrecognizedPayments;
            }

            set
            {
                this.BookUnrecognizedPayments = value;
            }
        }

        bool IBookingRules.CreateInvoice
        {
            get
            {
                return this.CreateInvoice;
            }

            set
            {
                this.CreateInvoice = value;
            }
        }

        /// <summary>
        /// This boolean rule is distinct from the SendMail method that Init assigns to the engine's
        /// SendMailMethod, even though both share the name.
        /// </summary>
        bool IBookingRules.SendMail
        {
            get
            {
                return this.SendMail;
            }

            set
            {
                this.SendMail = value;
            }
        }

        string IBookingRules.BookedOrderExternalNoteTemplate
        {
            get
            {
                return this.BookedOrderExternalNoteTemplate;
            }

            set
            {
                this.BookedOrderExternalNoteTemplate = value;
            }
        }

        string IBookingRules.BookedOrderStatusCommentTemplate
        {
            get
            {
                return this.BookedOrderStatusCommentTemplate;
            }

            set
            {
                this.BookedOrderStatusCommentTemplate = value;
            }
        }

        string IBookingRules.BookedOrderPaymentCommentTemplate
        {
            get
            {
                return this.BookedOrderPaymentCommentTemplate;
            }

            set
            {
                this.BookedOrderPaymentCommentTemplate = value;
            }
        }

        string IBookingRules.AssignTransactionGroupName
        {
            get
            {
                return this.AssignTransactionGroupName;
            }

            set
            {
                this.AssignTransactionGroupName = value;
            }
        }

        string IBookingRules.AssignTransactionStatusName
        {
            get
            {
                return this.AssignTransactionStatusName;
            }

            set
            {
                this.AssignTransactionStatusName = value;
            }
        }

        /// <summary>
        /// Unless changed, returns the token list assigned in the NotifySettings constructor.
        /// </summary>
        string IBookingRules.TransactionProcessedComment
        {
            get
            {
                return this.TransactionProcessedComment;
            }

            set
            {
                this.TransactionProcessedComment = value;
            }
        }

        /// <summary>
        /// Last member of IBookingRules implemented here. It forwards to the base member like the
        /// others.
        /// </summary>
        bool IBookingRules.CourierCODIgnoreTransferAmount
        {
            get
            {
                return this.CourierCODIgnoreTransferAmount;
            }

            set
            {
                this.CourierCODIgnoreTransferAmount = value;
            }
        }
        
        
    }

    /// <summary>
    /// Plain holder of connection values. Serializable so it can be stored as part of
    /// NotifySettings.
    /// </summary>
    [Serializable()]
    public class ApiSettings 
    {
        /// <summary>
        /// Sent to the engine as the first argument of SetConnecivity.
        /// </summary>
        public string APIUrl
        {
            get;
            set;

        }

        /// <summary>
        /// Sent to the engine as the third argument of SetConnecivity.
        /// </summary>
        public string APIKey
        {
            get;
            set;
        }

        /// <summary>
        /// The only ApiSettings field the NotifySettings constructor initialises, to an empty
        /// string. It is sent as the fourth argument of SetConnecivity.
        /// </summary>
        public string APIEmployeeID
        {
            get;
            set;
        }

        /// <summary>
        /// Login and Password are stored with the settings but are not passed to the engine by
        /// SetConnecivity.
        /// </summary>
        public string Login
        {
            get;
            set;
        }

        public string Password
        {
            get;
            set;
        }
    }
}
