/*
 * Lets the user edit the NotifySettings object held by a NotifyEmail instance. On Load each
 * setting is copied into its checkbox or text box, and the ignored transactions list is handed to
 * the embedded list control. When the form closes, the control values are written back into the
 * same settings object. Because saving runs from FormClosed, every way of closing the form commits
 * the edits.
 */
using System;
using System.Windows.Forms;

namespace dorvaRel
{
    public partial class FormNotifySettings : Form
    {
        /// <summary>
        /// Shared with the caller: the window title comes from it, and its NotifySettings
        /// properties are both read on load and overwritten on close.
        /// </summary>
        private NotifyEmail _notifyEmail;

        public FormNotifySettings(NotifyEmail notifyEmail)
        {
            InitializeComponent();

            _notifyEmail = notifyEmail;
        }

        private void FormNotifySettings_Load(object sender, EventArgs e)
        {
            this.Icon = INotify.Resource.dorvaRel;
            // Title example: GateName "X" and GateVer "1.0" give "X - wersja 1.0".
            this.Text = string.Format("{0} - wersja {1}", _notifyEmail.GateName, _notifyEmail.GateVer);

            LoadPluginSettings();
        }

        /// <summary>
        /// Each line pairs with an assignment in SaveSettings, so a new setting needs a line in
        /// both methods to survive a round trip.
        /// </summary>
        private void LoadPluginSettings()
        {
            checkBoxNotifyFormatNrKonta.Checked = _notifyEmail.NotifySettings.NrKonta;
            checkBoxNotifyFormatNazwaKonta.Checked = _notifyEmail.NotifySettings.NazwaKonta;
            checkBoxNotifyFormatSaldo.Checked = _notifyEmail.NotifySettings.Saldo;
            checkBoxNotifyFormatOstatnieSaldo.Checked = _notifyEmail.NotifySettings.OstatnieSaldo;
            checkBoxNotifyFormatDostepneSrodki.Checked = _notifyEmail.NotifySettings.DostepneSrodki;
            checkBoxNotifyFormatOstatnieDostepneSrodki.Checked = _notifyEmail.NotifySettings.OstatnieDostepneSrodki;
            checkBoxFormatOperacjiId.Checked = _notifyEmail.NotifySettings.Id;
            checkBoxFormatOperacjiRefNumber.Checked = _notifyEmail.NotifySettings.RefNumber;
            checkBoxFormatOperacjiDataOperacji.Checked = _notifyEmail.NotifySettings.DataOperacji;
            checkBoxFormatOperacjiDataKsiegowania.Checked = _notifyEmail.NotifySettings.DataKsiegowania;
            checkBoxFormatOperacjiKwota.Checked = _notifyEmail.NotifySettings.Kwota;
            checkBoxFormatOperacjiSaldoPoOperacji.Checked = _notifyEmail.NotifySettings.SaldoPoOperacji;
            checkBoxFormatOperacjiOpis.Checked = _notifyEmail.NotifySettings.Opis;
            checkBoxNotifyPrzychodzaceOnly.Checked = _notifyEmail.NotifySettings.PrzychodzaceOnly;
            checkBoxNotifyEach.Checked = _notifyEmail.NotifySettings.NotifyEach;
            textBoxMailSubject.Text = _notifyEmail.NotifySettings.EmailSubject;
            textBoxSendTo.Text = _notifyEmail.NotifySettings.SendTo;
            textBoxTechnicalSendTo.Text = _notifyEmail.NotifySettings.TechnicalSendTo;
            // The list goes to the user control through its LoadData method.
            ucIgnoreTransactionList1.LoadData(_notifyEmail.NotifySettings.IgnoredTransactions);
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Close raises FormClosed, which runs SaveSettings, so this button needs no saving of
            // its own.
            this.Close();
        }

        private void FormNotifySettings_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Saving here, not in the OK handler, means closing the window from the title bar also
            // keeps the edits, and the form has no cancel path.
            SaveSettings();
        }

        private void SaveSettings()
        {
            _notifyEmail.NotifySettings.NrKonta = checkBoxNotifyFormatNrKonta.Checked;
            _notifyEmail.NotifySettings.NazwaKonta = checkBoxNotifyFormatNazwaKonta.Checked;
            _notifyEmail.NotifySettings.Saldo = checkBoxNotifyFormatSaldo.Checked;
            _notifyEmail.NotifySettings.OstatnieSaldo = checkBoxNotifyFormatOstatnieSaldo.Checked;
            _notifyEmail.NotifySettings.DostepneSrodki = checkBoxNotifyFormatDostepneSrodki.Checked;
            _notifyEmail.NotifySettings.OstatnieDostepneSrodki = checkBoxNotifyFormatOstatnieDostepneSrodki.Checked;
            _notifyEmail.NotifySettings.Id = checkBoxFormatOperacjiId.Checked;
            _notifyEmail.NotifySettings.RefNumber = checkBoxFormatOperacjiRefNumber.Checked;
            _notifyEmail.NotifySettings.DataOperacji = checkBoxFormatOperacjiDataOperacji.Checked;
            _notifyEmail.NotifySettings.DataKsiegowania = checkBoxFormatOperacjiDataKsiegowania.Checked;
            _notifyEmail.NotifySettings.Kwota = checkBoxFormatOperacjiKwota.Checked;
            _notifyEmail.NotifySettings.SaldoPoOperacji = checkBoxFormatOperacjiSaldoPoOperacji.Checked;
            _notifyEmail.NotifySettings.Opis = checkBoxFormatOperacjiOpis.Checked;
            _notifyEmail.NotifySettings.PrzychodzaceOnly = checkBoxNotifyPrzychodzaceOnly.Checked;
            _notifyEmail.NotifySettings.NotifyEach = checkBoxNotifyEach.Checked;
            // The text boxes are stored exactly as typed, with no trimming or address checks in
            // this form.
            _notifyEmail.NotifySettings.EmailSubject = textBoxMailSubject.Text;
            _notifyEmail.NotifySettings.SendTo = textBoxSendTo.Text;
            _notifyEmail.NotifySettings.TechnicalSendTo = textBoxTechnicalSendTo.Text;
        }
    }
}
