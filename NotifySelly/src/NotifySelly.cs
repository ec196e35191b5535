/*
 * Runs the shop-API order booking as a notification gate. The constructor creates the settings and
 * the booking engine. Init gives the engine its logger, account, rules and mail delegate, applies
 * the API connection data and starts a background worker that runs the base class's booking loop.
 * Configure lets the user edit the settings in a dialog and, on OK, reapplies the connection data
 * and the logging flag, then signals the worker. The two interface events are forwarded to the
 * base class's events.
 */
using IAutoOrderBooking;
using IAutoOrderBooking.Interface;
using INotify;
using INotify.Events;
using System.Threading;
using System.Windows.Forms;

namespace dorvaRel
{
    public class NotifySelly : OrderBookingNotifyBase, INotify.INotify4, INotify.INotify3, INotify.INotify2, INotify.INotify
    {
        public override string GateName
        {
            get { return "Rozliczanie zamówień w Selly"; }
        }

        public override string GateVer
        {
            get { return "1.1"; }
        }

        public NotifySelly()
        {
            NotifySettings = new NotifySettings();
            _iAutoOrderBooking = new SellyAutoOrderBooking();
        }

        public override void Init(IAccount.IAccount a, System.Net.Mail.SmtpClient smtpClient)
        {
            // The base initialisation runs first, and the engine wiring below must be complete
            // before the worker thread starts, because the worker uses the engine and its rules.
            base.Init(a, smtpClient);
            
            _iAutoOrderBooking.Logger = this;
            _iAutoOrderBooking.Account = a;
            _iAutoOrderBooking.BookingRules = NotifySettings;
            _iAutoOrderBooking.SendMailMethod = new SendMailDelegate(SendMail);
    
            SetConnecivity();
            LoggingEnabled = NotifySettings.LogDebug;

            // This is a background thread, so it does not keep the process alive when the host
            // exits.
            Thread t = new Thread(PerformSendNotify);
            t.IsBackground = true;
            t.Start();
        }

        public override void Configure(object o)
        {
            using (FormNotifySettings frm = new FormNotifySettings(this))
            {
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    SetConnecivity();
                    LoggingEnabled = NotifySettings.LogDebug;
                    // Signals the wait handle the worker waits on, so it can proceed with the
                    // settings just saved.
                    _areHaveWorkToDo.Set();
                }
            }
        }

        public NotifySettings NotifySettings { get; set; }

        public override void SetConnecivity()
        {
            // The two empty strings fill connection parameters this gate does not use; the latency
            // passed here is later raised to at least 1000 ms by the engine.
            _iAutoOrderBooking.SetConnecivity(NotifySettings.ApiSettings.APIUrl, "", NotifySettings.ApiSettings.APIKey, NotifySettings.ApiSettings.APIEmployeeID, "", NotifySettings.ApiSettings.APILatency);
            _iAutoOrderBooking.SetAuth(NotifySettings.ApiSettings.Login, NotifySettings.ApiSettings.Password);
        }

        private void PerformSendNotify()
        {
            PerformSendNotifyImplementation(NotifySettings, _iAutoOrderBooking);
        }

        /// <summary>
        /// These explicit interface events forward subscriptions to the base class's events, so
        /// handlers added through INotify are raised by the base.
        /// </summary>
        event ExceptionOccurredEventHandler INotify.INotify.ExceptionOccurred
        {
            add => base.ExceptionOccurred += value;
            remove => base.ExceptionOccurred -= value;
        }

        event PostToastNotificationEventHandler INotify.INotify.PostToastNotification
        {
            add => base.PostToastNotification += value;
            remove => base.PostToastNotification -= value;
        }
    }
}
