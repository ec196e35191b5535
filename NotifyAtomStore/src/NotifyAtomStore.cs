/*
 * Plugs the AtomStore order booking into the notification gate. The constructor creates the
 * settings and an AtomStoreAutoOrderBooking instance. Init wires the logger, account, rules and
 * mail callback into it, applies the connection settings and starts a background worker running
 * the shared booking loop. Configure reapplies the settings once the dialog is confirmed.
 */
using System.Net.Mail;
using System.ServiceModel;
using System.Threading;
using IAccount;
using INotify;

namespace dorvaRel
{
    public class NotifyAtomStore : OrderBookingNotifyBase, INotify4, INotify3, INotify2, INotify.INotify
    {
        public NotifyAtomStore() : base()
        {
            // Both objects exist before Init and Configure, which wire and update them.
            NotifySettings = new NotifySettings();
            _iAutoOrderBooking = new AtomStoreAutoOrderBooking();
        }

        public override string GateName => "Rozliczanie zamówień w AtomStore";
        public override string GateVer => "2.8";

        public override void Init(IAccount.IAccount a, SmtpClient smtpClient)
        {
            base.Init(a, smtpClient);

            _iAutoOrderBooking.Logger = this;
            _iAutoOrderBooking.Account = a;
            _iAutoOrderBooking.BookingRules = NotifySettings;
            _iAutoOrderBooking.SendMailMethod = SendMail;

            // Connection and credentials are applied before the worker starts, so its first pass
            // uses the current settings.
            SetConnecivity();

            LoggingEnabled = NotifySettings.LogDebug;

            // As a background thread, it does not keep the process alive on exit.
            new Thread(PerformSendNotify) { IsBackground = true }.Start();
        }

        public override void Configure(object o)
        {
            using (FormNotifySettings afns = new FormNotifySettings(this))
            {
                if (afns.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    SetConnecivity();
                    LoggingEnabled = NotifySettings.LogDebug;
                    // Signals _areHaveWorkToDo so the worker can proceed with the new settings.
                    _areHaveWorkToDo.Set();
                }
            }
        }

        public NotifySettings NotifySettings { get; set; }

        public override void SetConnecivity()
        {
            _iAutoOrderBooking.SetConnecivity(NotifySettings.ApiSettings.APIUrl, "", NotifySettings.ApiSettings.APIKey, NotifySettings.ApiSettings.APIEmployeeID, "", 1000);
            _iAutoOrderBooking.SetAuth(NotifySettings.ApiSettings.Login, NotifySettings.ApiSettings.Password);
        }

        private void PerformSendNotify()
        {
            base.PerformSendNotifyImplementation(NotifySettings, _iAutoOrderBooking);
        }
    }
}
