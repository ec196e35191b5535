/*
 * Runs an order-booking notifier. The constructor creates the settings and the booking client.
 * Init gives that client the logger, account, rules and base mail sender, applies the connection
 * data, and starts a background thread that runs the base send loop with both objects. Configure
 * shows a settings dialog and, on OK, reapplies connection and logging before signalling
 * _areHaveWorkToDo.
 */
using System.Net.Mail;
using System.Windows.Forms;
using IAccount;
using IAutoOrderBooking;
using IAutoOrderBooking.Interface;
using INotify;
using INotify.Events;

namespace dorvaRel
{
    public class NotifyFirmaoOrdersOffers : OrderBookingNotifyBase, INotify.INotify4, INotify.INotify3, INotify.INotify2, INotify.INotify
    {
        public NotifyFirmaoOrdersOffers()
        {
            NotifySettings = new NotifySettings();

            _iAutoOrderBooking = new FirmaoOrdersOffersAutoOrderBooking();
        }

        public override string GateName => "Rozliczanie zamówień w Firmao.pl";
        public override string GateVer => "1.6";

        public override void Init(IAccount.IAccount a, SmtpClient smtpClient)
        {
            base.Init(a, smtpClient);

            _iAutoOrderBooking.Logger = this;
            _iAutoOrderBooking.Account = a;
            _iAutoOrderBooking.BookingRules = NotifySettings;
            // BookingRules keeps the NotifySettings instance present at this moment; if the
            // property is later replaced with a new object, the client still holds the old one.
            _iAutoOrderBooking.SendMailMethod = base.SendMail;

            // Connection data is applied before the thread starts, so the loop's first use of the
            // client already has it.
            SetConnecivity();

            base.LoggingEnabled = NotifySettings.LogDebug;

            // A background thread does not keep the process alive once all foreground threads have
            // ended.
            var TNotify = new System.Threading.Thread(PerformSendNotify)
            {
                IsBackground = true
            };

            TNotify.Start();
        }

        public override void Configure(object o)
        {
            using (var form = new FormNotifySettings(this))
                if (form.ShowDialog() == DialogResult.OK)
                {
                    SetConnecivity();

                    base.LoggingEnabled = NotifySettings.LogDebug;

                    // This is signalled only after the new connection and logging values are
                    // applied, so whatever waits on it sees them.
                    _areHaveWorkToDo.Set();
                }
        }

        public NotifySettings NotifySettings { get; set; }

        public override void SetConnecivity()
        {
            _iAutoOrderBooking.SetAuth(NotifySettings.Auth.Login, NotifySettings.Auth.Password);

            _iAutoOrderBooking.SetConnecivity(
                NotifySettings.ApiSettings.APIUrl,
                "",
                NotifySettings.ApiSettings.APIKey,
                NotifySettings.ApiSettings.APIEmployeeID,
                "",
                1000);
        }

        private void PerformSendNotify()
        {
            PerformSendNotifyImplementation(NotifySettings, _iAutoOrderBooking);
        }

        #region Explicit interface implementation

        /// <summary>
        /// The explicit INotify events forward to the inherited events, so handlers added through
        /// the interface receive the same raises as direct subscribers.
        /// </summary>
        event ExceptionOccurredEventHandler INotify.INotify.ExceptionOccurred
        {
            add { ExceptionOccurred += value; }
            remove { ExceptionOccurred -= value; }
        }

        event PostToastNotificationEventHandler INotify.INotify.PostToastNotification
        {
            add { PostToastNotification += value; }
            remove { PostToastNotification -= value; }
        }

        #endregion
    }
}
