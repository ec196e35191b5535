/*
 * Connects the IdoSell order-settlement engine to the host's notification framework. The
 * constructor creates the settings and the engine. Init wires the engine to the account, logger,
 * rules and mail sender, pushes the connection settings, and only then starts the background
 * worker. Configure reapplies the settings after an accepted dialog and sets the inherited event.
 * Events requested through INotify are forwarded to the base class.
 */
using System.Threading;
using System.Windows.Forms;
using IAutoOrderBooking;
using IAutoOrderBooking.Interface;
using INotify;

namespace dorvaRel
{
    /// <summary>
    /// Rozliczanie zamowień za pomocą API sklepow IdoSell
    /// </summary>
    public class NotifyIAIShop : OrderBookingNotifyBase, INotify.INotify4, INotify.INotify3, INotify.INotify2, INotify.INotify
    {
        public override string GateName { get { return "Rozliczanie zamówień w IdoSell"; } }
        public override string GateVer { get { return "3.7"; } }
        
        /// <summary>
        /// Both objects must exist before Init runs, because Init dereferences them without null
        /// checks.
        /// </summary>
        public NotifyIAIShop()
        {
            NotifySettings = new NotifySettings();
            _iAutoOrderBooking = new IAIShopAutoOrderBooking();
        }

        public override void Init(IAccount.IAccount a, System.Net.Mail.SmtpClient smtpClient)
        {
            base.Init(a, smtpClient);

            _iAutoOrderBooking.Logger = this;
            _iAutoOrderBooking.Account = a;
            _iAutoOrderBooking.BookingRules = NotifySettings;
            _iAutoOrderBooking.SendMailMethod = SendMail;

            SetConnecivity();
            LoggingEnabled = NotifySettings.LogDebug;

            // Started last so the worker sees a fully wired and connected engine; IsBackground
            // lets the process exit without waiting for this thread.
            Thread performSendThread = new Thread(PerformSendNotify) { IsBackground = true };
            performSendThread.Start();
        }

        public override void Configure(object o)
        {
            using (FormNotifySettings f = new FormNotifySettings(this))
                if (f.ShowDialog() == DialogResult.OK)
                {
                    SetConnecivity();
                    LoggingEnabled = NotifySettings.LogDebug;
                    
                    // Set only after connectivity and logging are updated, so whatever waits on it
                    // runs with the new values.
                    _areHaveWorkToDo.Set();
                }
        }

        public NotifySettings NotifySettings { get; set; }

        /// <summary>
        /// Called from Init and again after an accepted settings dialog, so edited credentials
        /// reach the engine without creating a new one.
        /// </summary>
        public override void SetConnecivity()
        {
            _iAutoOrderBooking.SetConnecivity(NotifySettings.ApiSettings.APIUrl, NotifySettings.ApiSettings.APIKey, NotifySettings.ApiSettings.APIKey, NotifySettings.ApiSettings.APIEmployeeID, "", 1000);
            _iAutoOrderBooking.SetAuth(NotifySettings.ApiSettings.Login, NotifySettings.ApiSettings.Password);
        }

        void PerformSendNotify()
        {
            PerformSendNotifyImplementation(NotifySettings, _iAutoOrderBooking);
        }

        /// <summary>
        /// These explicit INotify event implementations forward add and remove to the base events,
        /// so handlers attached through the interface end up on the base class's events.
        /// </summary>
        event INotify.Events.ExceptionOccurredEventHandler INotify.INotify.ExceptionOccurred
        {
            add { base.ExceptionOccurred += value; }
            remove { base.ExceptionOccurred -= value; }
        }

        event INotify.Events.PostToastNotificationEventHandler INotify.INotify.PostToastNotification
        {
            add { base.PostToastNotification += value; }
            remove { base.PostToastNotification -= value; }
        }
    }
}
