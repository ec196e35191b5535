/*
 * Connects the invoice-settlement gate to the host. The constructor pairs a NotifySettings
 * instance with a TaxxoAutoOrderBooking engine. Init wires that engine to the account, the rules,
 * the logger and the mail sender, applies connectivity, and then starts a background worker that
 * runs the shared notify loop. Configure shows the settings form; on OK it reapplies connectivity
 * and logging and wakes the worker.
 */
using System.Collections.Generic;
using System.Net.Mail;
using System.Threading;
using IAccount;
using IAutoOrderBooking;
using IAutoOrderBooking.Interface;
using ITransaction;
using INotify;
using INotify.Events;

namespace dorvaRel
{
    public class NotifyTaxxo : InvoiceBookingNotifyBase, INotify4
    {
        public NotifyTaxxo() : base()
        {
            NotifySettings = new NotifySettings();


            _iAutoOrderBooking = new TaxxoAutoOrderBooking();
        }


        public override string GateName => "Rozliczanie faktur w Taxxo.pl";

        public override string GateVer => "1.1";


        /// <summary>
        /// Explicit interface events forward subscriptions to the base events, so handlers attached
        /// through INotify receive whatever the base class raises.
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

        public override void Init(IAccount.IAccount a, SmtpClient smtpClient)
        {
            base.Init(a, smtpClient);
            // The engine is fully configured before the worker thread starts, so the first pass
            // already sees the account, the rules and the mail sender.
            var iAOB = (AutoOrderBooking)_iAutoOrderBooking;
            iAOB.Logger = this;
            iAOB.Account = a;
            iAOB.BookingRules = NotifySettings;
            iAOB.SendMailMethod = (SendMailDelegate)SendMail;

            SetConnecivity();

            LoggingEnabled = NotifySettings.LogDebug;

            // A background thread does not keep the process alive when the host exits.
            new Thread(PerformSendNotify) { IsBackground = true }.Start();
        }
        public override void Configure(object o)
        {
            using (var configForm = new FormNotifySettings(this))
            {
                if (configForm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    SetConnecivity();

                    LoggingEnabled = NotifySettings.LogDebug;

                    // Wakes the worker so the new settings take effect at once instead of on its
                    // next scheduled pass.
                    _areHaveWorkToDo.Set();
                }
            }
        }


        public NotifySettings NotifySettings { get; set; }


        public override void SetConnecivity()
        {
            // Credentials are pushed before the connection parameters; both are read fresh from
            // NotifySettings each time this runs, at Init and after Configure.
            _iAutoOrderBooking.SetAuth(NotifySettings.Auth.Login, NotifySettings.Auth.Password);

            _iAutoOrderBooking.SetConnecivity(
                APIUrl: NotifySettings.ApiSettings.APIUrl,
                APIID: "",
                APIKey: NotifySettings.ApiSettings.APIKey,
                APIEmployeeID: NotifySettings.ApiSettings.APIEmployeeID,
                APIVersion: "",
                APILatency: 1000);
        }


        /// <summary>
        /// Always returns an empty list, so no order states are offered.
        /// </summary>
        public List<Section> GetOrderStates()
        {
            return new List<Section>();
        }

        private void PerformSendNotify()
        {
            PerformSendNotifyImplementation(NotifySettings, (IAutoOrderBooking.Interface.IAutoOrderBooking)_iAutoOrderBooking);
        }
    }

}
