using System.Net.Mail;
using System.Windows.Forms;
using IAccount;
using INotify;

namespace dorvaRel
{
    /// <summary>
    /// Rozliczanie faktur w Firmao.pl: wtyczka, która księguje wpłaty na fakturach pobranych przez
    /// FirmaoAutoOrderBooking.
    /// </summary>
    public class NotifyFirmao : OrderBookingNotifyBase, INotify.INotify4, INotify.INotify3, INotify.INotify2, INotify.INotify
    {
        public NotifyFirmao()
        {
            NotifySettings = new NotifySettings();
            _iAutoOrderBooking = new FirmaoAutoOrderBooking();
        }

        public override string GateName => "Rozliczanie faktur w Firmao.pl";
        public override string GateVer => "1.0";

        public override void Init(IAccount.IAccount a, SmtpClient smtpClient)
        {
            base.Init(a, smtpClient);

            _iAutoOrderBooking.Logger = this;
            _iAutoOrderBooking.Account = a;
            _iAutoOrderBooking.BookingRules = NotifySettings;
            _iAutoOrderBooking.SendMailMethod = base.SendMail;

            SetConnecivity();

            base.LoggingEnabled = NotifySettings.LogDebug;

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

                    _areHaveWorkToDo.Set();
                }
        }

        public NotifySettings NotifySettings { get; set; }

        public override void SetConnecivity()
        {
            _iAutoOrderBooking.SetAuth(NotifySettings.Auth.Login, NotifySettings.Auth.Password);

            _iAutoOrderBooking.SetConnecivity(NotifySettings.ApiSettings.APIUrl, "", "", "", "", 1000);
        }

        private void PerformSendNotify()
        {
            PerformSendNotifyImplementation(NotifySettings, _iAutoOrderBooking);
        }
    }
}
