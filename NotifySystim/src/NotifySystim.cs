/*
 * Connects a Systim.pl invoice booking back end to the shared notifier base. The constructor
 * creates the settings and the SystimAutoOrderBooking. Init gives that booking object the logger,
 * account, booking rules and mail sender, applies the login and API settings, and then starts a
 * background thread that runs the base send loop with both objects. Configure shows the settings
 * dialog and, on OK, reapplies connectivity and logging and wakes the loop.
 */
using IAutoOrderBooking;
using INotify;

namespace dorvaRel
{
    public class NotifySystim:InvoiceBookingNotifyBase, INotify4
    {
        public NotifySystim() : base()
        {
            NotifySettings = new NotifySettings();
            _iAutoOrderBooking = new SystimAutoOrderBooking();
        }

        public override string GateName => "Rozliczanie faktur w Systim.pl";

        public override string GateVer => "2.1";

        public override void Init(IAccount.IAccount a, System.Net.Mail.SmtpClient smtpClient)
        {
            // The base is initialised before the booking object is wired up, and the worker thread
            // starts only after connectivity is set, so the loop never runs against an
            // unconfigured booking object.
            base.Init(a, smtpClient);
            _iAutoOrderBooking.Logger = this;
            _iAutoOrderBooking.Account = a;
            _iAutoOrderBooking.BookingRules = NotifySettings;
            _iAutoOrderBooking.SendMailMethod = this.SendMail;

            SetConnecivity();
            LoggingEnabled = NotifySettings.LogDebug;

            // A background thread does not keep the process alive at shutdown.
            new System.Threading.Thread(PerformSendNotify) { IsBackground = true }.Start();
        }

        public override void Configure(object o)
        {
            using (FormNotifySettings f = new FormNotifySettings(this))
            {
                if (f.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    SetConnecivity();                    
                    LoggingEnabled = NotifySettings.LogDebug;
                    // Signals the worker's wait handle so it picks up the new settings.
                    _areHaveWorkToDo.Set();
                }
            }

        }

        public NotifySettings NotifySettings { get; set; }

        public override void SetConnecivity()
        {
            _iAutoOrderBooking.SetAuth(NotifySettings.Auth.Login, NotifySettings.Auth.Password);
            _iAutoOrderBooking.SetConnecivity(NotifySettings.ApiSettings.APIUrl, "", NotifySettings.ApiSettings.APIKey ,NotifySettings.ApiSettings.APIEmployeeID, "", 1000);
        }

        /// <summary>
        /// Always returns an empty list, so no order states are offered for this back end.
        /// </summary>
        public System.Collections.Generic.List<IAutoOrderBooking.Section> GetOrderStates()
        {
            System.Collections.Generic.List<IAutoOrderBooking.Section> res = new System.Collections.Generic.List<IAutoOrderBooking.Section>();
            return res;
        }

        private void PerformSendNotify()
        {
            base.PerformSendNotifyImplementation(this.NotifySettings, this._iAutoOrderBooking);
        }

        /// <summary>
        /// Subscriptions made through the INotify interface land on this class's own event, so both
        /// routes share one handler list.
        /// </summary>
        event INotify.Events.ExceptionOccurredEventHandler INotify.INotify.ExceptionOccurred
        {
            add => this.ExceptionOccurred += value;
            remove => this.ExceptionOccurred -= value;
        }

        event INotify.Events.PostToastNotificationEventHandler INotify.INotify.PostToastNotification
        {
            add => this.PostToastNotification += value;
            remove => this.PostToastNotification -= value;
        }
    }
}
