using System.Collections.Generic;
using System.Net.Mail;
using System.Threading;
using IAccount;
using IAutoOrderBooking;
using INotify;
using INotify.Events;

namespace dorvaRel
{
    /// <summary>
    /// Plug-in that books bank payments against invoices in the invoicing service; it implements
    /// every INotify interface version so hosts expecting any of them can load it, and the booking
    /// work runs on a background thread started in Init.
    /// </summary>
    public class NotifyWFirma : InvoiceBookingNotifyBase, INotify.INotify4, INotify.INotify3, INotify.INotify2, INotify.INotify
    {

        public NotifyWFirma()
        {
            // Settings and the booking engine are created here because Init and Configure both
            // dereference them; a host that replaces NotifySettings after construction must do so
            // before Init, or the engine keeps the old instance as its rules.
            NotifySettings = new NotifySettings();
            _iAutoOrderBooking = new WFirmaAutoOrderBooking();
        }

        /// <summary>
        /// Nazwa klasy udostępniającej powiadomienia.
        /// </summary>
        public override string GateName => "Rozliczanie faktur w wFirma.pl";

        /// <summary>
        /// Wersja klasy udostępniającej odbieranie powiadomień,
        /// która pozwala na identyfikację zainstalowanej wersji ewentualnej aktualizacji.
        /// </summary>
        public override string GateVer => "3.3";

        /// <summary>
        /// Metoda inicjująca, wywoływana po załadowaniu wtyczki.
        /// </summary>
        /// <param name="a">
        /// Konto właściciela wtyczki.
        /// </param>
        /// <param name="smtpClient">
        /// Obiekt SmtpClient będący parametrem instancji.
        /// </param>
        public override void Init(IAccount.IAccount a, SmtpClient smtpClient)
        {
            // The base is initialised first so that the logger and mail method handed to the
            // engine below are ready before the engine can use them.
            base.Init(a, smtpClient);
            _iAutoOrderBooking.Logger = this;
            _iAutoOrderBooking.Account = a;
            // The engine reads the rules from this same settings object, so edits made through the
            // dialog reach it without reassignment.
            _iAutoOrderBooking.BookingRules = NotifySettings;
            _iAutoOrderBooking.SendMailMethod = SendMail;
            // Connection parameters must be set before the worker thread starts, or its first pass
            // would run without login or API address.
            SetConnecivity();
            LoggingEnabled = NotifySettings.LogDebug;
            // IsBackground lets the host process exit without waiting for this loop to end.
            var thread = new Thread(PerformSendNotify) {IsBackground = true};
            thread.Start();
        }

        /// <summary>
        /// Uruchamia tryb konfiguracji wtyczki.
        /// Wywoływane po kliknięciu odpowiedniej opcji w
        /// menu kontekstowym ikony wtyczki widocznej w zasobniku systemowym.
        /// </summary>
        /// <param name="o">
        /// Obrazek związany z ikoną widoczną w zasobniku systemowym.
        /// </param>
        public override void Configure(object o)
        {
            using (var form = new FormNotifySettings(this))
            {
                if (form.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // Only an OK result reapplies login, address and logging, then signals the
                    // worker so it runs a pass at once with the new settings instead of waiting.
                    SetConnecivity();
                    LoggingEnabled = NotifySettings.LogDebug;
                    _areHaveWorkToDo.Set();
                }
            }
        }

        /// <summary>
        /// Ustawienia, które posłużą Systemowi do zarządzania tym powiadomieniem.
        /// </summary>
        public NotifySettings NotifySettings { get; set; }

        /// <summary>
        /// Metoda ustawia parametry połączenia z API dostawcy oprogramowania.
        /// </summary>
        public override void SetConnecivity()
        {
            _iAutoOrderBooking.SetAuth(NotifySettings.Auth.Login, NotifySettings.Auth.Password);
            // The empty strings fill connection slots this service does not use; only the API
            // address and the latency are passed through.
            _iAutoOrderBooking.SetConnecivity(
                NotifySettings.ApiSettings.APIUrl,
                "",
                "",
                "",
                "",
                NotifySettings.ApiSettings.APILatency);
        }

        /// <summary>
        /// Metoda zwraca pustą listę stanów zamówień.
        /// </summary>
        /// <returns>
        /// Lista obiektów Section.
        /// </returns>
        public List<Section> GetOrderStates()
        {
            // Always empty, so no order-state list is offered for this plug-in.
            return
                new List<Section>();
        }

        private void PerformSendNotify()
        {
            PerformSendNotifyImplementation(NotifySettings, _iAutoOrderBooking);
        }

        /// <summary>
        /// Explicit event implementations forward to the base events so subscribers attached
        /// through the interface and through the base class share one invocation list.
        /// </summary>
        event ExceptionOccurredEventHandler INotify.INotify.ExceptionOccurred
        {
            add { base.ExceptionOccurred += value; }
            remove { base.ExceptionOccurred -= value; }
        }

        event PostToastNotificationEventHandler INotify.INotify.PostToastNotification
        {
            add { base.PostToastNotification += value; }
            remove { base.PostToastNotification -= value; }
        }
    }
}
