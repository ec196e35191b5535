/*
 * Settings dialog that edits the NotifySettings of the NotifyAutoDruk object passed to its
 * constructor. On Load it copies each flag into its checkbox, puts the stored printer name in the
 * combo box, fills the ignored-transactions control, then lists the installed printers. When the
 * form closes, SaveSettings writes the checkbox states and the combo box text back into the same
 * NotifySettings object. Nothing is copied, so the caller sees the changes as soon as the form has
 * closed.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using INotify;

namespace dorvaRel
{
    public partial class FormNotifySettings : Form
    {
        /// <summary>
        /// Shared with the caller; the form reads and writes its NotifySettings in place and never
        /// replaces or disposes it.
        /// </summary>
        NotifyAutoDruk _notifyAutoDruk;
        public FormNotifySettings(NotifyAutoDruk notifyAutoDruk)
        {
            InitializeComponent();
            _notifyAutoDruk = notifyAutoDruk;
        }

        private void FormNotifySettings_Load(object sender, EventArgs e)
        {
            this.Icon = Resource.dorvaRel;
            // The window title becomes e.g. "GateName - wersja GateVer", overwriting the
            // designer's "Ustawienia".
            this.Text = String.Format("{0} - wersja {1}", _notifyAutoDruk.GateName, _notifyAutoDruk.GateVer);
            // Runs before the printers are listed, so comboBoxPrinters.Text is set while the list
            // is still empty; LoadAvailablePrinters then selects the matching entry if there is
            // one.
            LoadPluginSettings();
            LoadAvailablePrinters();
        }
        private void LoadAvailablePrinters()
        {
            foreach (string printer in PrinterSettings.InstalledPrinters)
            {
                comboBoxPrinters.Items.Add(printer);
                // Plain string equality, so the name must match exactly, including case; if no
                // installed printer matches, no item is selected.
                if (printer == _notifyAutoDruk.NotifySettings.NazwaDrukarki)
                {
                    comboBoxPrinters.SelectedIndex = comboBoxPrinters.Items.IndexOf(printer);
                }
            }
        }
        private void LoadPluginSettings()
        {
            checkBoxNotifyFormatNrKonta.Checked = _notifyAutoDruk.NotifySettings.NrKonta;
            checkBoxNotifyFormatNazwaKonta.Checked = _notifyAutoDruk.NotifySettings.NazwaKonta;
            checkBoxNotifyFormatSaldo.Checked = _notifyAutoDruk.NotifySettings.Saldo;
            checkBoxNotifyFormatOstatnieSaldo.Checked = _notifyAutoDruk.NotifySettings.OstatnieSaldo;
            checkBoxNotifyFormatDostepneSrodki.Checked = _notifyAutoDruk.NotifySettings.DostepneSrodki;
            checkBoxNotifyFormatOstatnieDostepneSrodki.Checked = _notifyAutoDruk.NotifySettings.OstatnieDostepneSrodki;

            checkBoxFormatOperacjiId.Checked = _notifyAutoDruk.NotifySettings.Id;
            checkBoxFormatOperacjiRefNumber.Checked = _notifyAutoDruk.NotifySettings.RefNumber;
            checkBoxFormatOperacjiDataOperacji.Checked = _notifyAutoDruk.NotifySettings.DataOperacji;
            checkBoxFormatOperacjiDataKsiegowania.Checked = _notifyAutoDruk.NotifySettings.DataKsiegowania;
            checkBoxFormatOperacjiKwota.Checked = _notifyAutoDruk.NotifySettings.Kwota;
            checkBoxFormatOperacjiSaldoPoOperacji.Checked = _notifyAutoDruk.NotifySettings.SaldoPoOperacji;
            checkBoxFormatOperacjiOpis.Checked = _notifyAutoDruk.NotifySettings.Opis;
            // PrzychodzaceOnly and NotifyEach sit on the main tab, outside the format group boxes,
            // but are stored in the same NotifySettings object.
            checkBoxNotifyPrzychodzaceOnly.Checked = _notifyAutoDruk.NotifySettings.PrzychodzaceOnly;
            checkBoxNotifyEach.Checked = _notifyAutoDruk.NotifySettings.NotifyEach;
            
            comboBoxPrinters.Text = _notifyAutoDruk.NotifySettings.NazwaDrukarki;
            // tabela ignorowanych operacji
            ucIgnoreTransactionList1.LoadData(_notifyAutoDruk.NotifySettings.IgnoredTransactions);
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Saving happens in the FormClosed handler, not here.
            this.Close();
        }

        /// <summary>
        /// FormClosed fires however the form is closed, including the title-bar close button, so
        /// every close saves and there is no cancel path.
        /// </summary>
        private void FormNotifySettings_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Save to settings
            SaveSettings();
        }
        private void SaveSettings()
        {
            _notifyAutoDruk.NotifySettings.NrKonta = checkBoxNotifyFormatNrKonta.Checked;
            _notifyAutoDruk.NotifySettings.NazwaKonta = checkBoxNotifyFormatNazwaKonta.Checked;
            _notifyAutoDruk.NotifySettings.Saldo = checkBoxNotifyFormatSaldo.Checked;
            _notifyAutoDruk.NotifySettings.OstatnieSaldo = checkBoxNotifyFormatOstatnieSaldo.Checked;
            _notifyAutoDruk.NotifySettings.DostepneSrodki = checkBoxNotifyFormatDostepneSrodki.Checked;
            _notifyAutoDruk.NotifySettings.OstatnieDostepneSrodki = checkBoxNotifyFormatOstatnieDostepneSrodki.Checked;

            _notifyAutoDruk.NotifySettings.Id = checkBoxFormatOperacjiId.Checked;
            _notifyAutoDruk.NotifySettings.RefNumber = checkBoxFormatOperacjiRefNumber.Checked;
            _notifyAutoDruk.NotifySettings.DataOperacji = checkBoxFormatOperacjiDataOperacji.Checked;
            _notifyAutoDruk.NotifySettings.DataKsiegowania = checkBoxFormatOperacjiDataKsiegowania.Checked;
            _notifyAutoDruk.NotifySettings.Kwota = checkBoxFormatOperacjiKwota.Checked;
            _notifyAutoDruk.NotifySettings.SaldoPoOperacji = checkBoxFormatOperacjiSaldoPoOperacji.Checked;
            _notifyAutoDruk.NotifySettings.Opis = checkBoxFormatOperacjiOpis.Checked;
            _notifyAutoDruk.NotifySettings.PrzychodzaceOnly = checkBoxNotifyPrzychodzaceOnly.Checked;
            _notifyAutoDruk.NotifySettings.NotifyEach = checkBoxNotifyEach.Checked;
            // Text holds whatever the combo box shows, so a name typed by hand is stored as it
            // stands even if no such printer is installed.
            _notifyAutoDruk.NotifySettings.NazwaDrukarki = comboBoxPrinters.Text;
        }
    }
}
