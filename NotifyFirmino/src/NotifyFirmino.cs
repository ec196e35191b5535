/*
 * Hosts the invoice-booking job, owning one settings object and one booking client. Init links the
 * client to its logger, account, rules and mail sender, then starts the booking loop on a
 * background thread. That order matters, because the loop uses the client through
 * PerformSendNotifyImplementation. Configure reapplies connection data after the settings dialog
 * closes with OK and wakes the worker through _areHaveWorkToDo. The explicit event accessors
 * forward subscriptions to the base class events.
 */
using INotify;
using INotify.Events;
using System.Collections.Generic;
using System.Net.Mail;
using System.Threading;
using System.Windows.Forms;
using IAutoOrderBooking;
using IAutoOrderBooking.Interface;

namespace dorvaRel
{
	public class NotifyFirmino : InvoiceBookingNotifyBase, INotify4
    {
        public NotifyFirmino()
        {
            // Settings are created before Init, which reads them for credentials and logging.
            NotifySettings = new NotifySettings();
            _iAutoOrderBooking = new FirminoAutoOrderBooking();
        }

        public override string GateName
        {
            get { return "Rozliczanie faktur w Firmino.pl"; }
        }

        public override string GateVer
        {
            get { return "1.3"; }
        }

        public override void Init(IAccount.IAccount a, SmtpClient smtpClient)
        {
            base.Init(a, smtpClient);

            _iAutoOrderBooking.Logger = this;
			_iAutoOrderBooking.Account = a;
            // The client holds a reference to this object, so edits to it are visible there.
            // Assigning a new object to NotifySettings later does not reach the client.
            _iAutoOrderBooking.BookingRules = NotifySettings;
            _iAutoOrderBooking.SendMailMethod = SendMail;

            SetConnecivity();
            LoggingEnabled = NotifySettings.LogDebug;

            // It is a background thread, so it does not keep the process alive. It starts last,
            // once the client is fully set up.
            var processThread = new Thread(PerformSendNotify);
            processThread.IsBackground = true;
            processThread.Start();
        }

        public override void Configure(object o)
        {
            using (FormNotifySettings dialog = new FormNotifySettings(this))
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    SetConnecivity();
                    LoggingEnabled = NotifySettings.LogDebug;
                    // Wakes the worker waiting on this event so that it runs with the new
                    // settings.
                    _areHaveWorkToDo.Set();
                }
            }
        }

        event ExceptionOccurredEventHandler INotify.INotify.ExceptionOccurred
        {
            add
            {
                base.ExceptionOccurred += value;
            }
            remove
            {
                base.ExceptionOccurred -= value;
            }
        }

        event PostToastNotificationEventHandler INotify.INotify.PostToastNotification
        {
            add
            {
                base.PostToastNotification += value;
            }
            remove
            {
                base.PostToastNotification -= value;
            }
        }

        public NotifySettings NotifySettings { get; set; }

        public override void SetConnecivity()
        {
            // Credentials are set first, then the URL, key and employee ID from ApiSettings.
            _iAutoOrderBooking.SetAuth(NotifySettings.Auth.Login, NotifySettings.Auth.Password);
            _iAutoOrderBooking.SetConnecivity(NotifySettings.ApiSettings.APIUrl,
                                              "", 
                                              NotifySettings.ApiSettings.APIKey, 
                                              NotifySettings.ApiSettings.APIEmployeeID, 
                                              "", 
                                              1000);
        }

        public List<Section> GetOrderStates()
        {
            // No order states are offered; callers get an empty list.
            return new List<Section>();
        }

        private void PerformSendNotify()
        {
            PerformSendNotifyImplementation(NotifySettings, _iAutoOrderBooking);
        }
   }
}
