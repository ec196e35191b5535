/*
 * Shows and edits the settings held in NotifySettings of the NotifySELTENIXBiznes object passed to
 * the constructor. On Load, each setting is copied into its control on the database, import and
 * partner-identification tabs, and the contractor mapping is handed to the mapping control.
 * SaveNotifySettings copies the controls back into the same object. It runs when the form closes,
 * whatever way it is closed, and before a connection test, so the test uses the values on screen.
 * Selecting a bank statement type turns the transaction-date checkbox on or off.
 */
using INotify;
using System;
using System.Data.SqlClient;
using System.Windows.Forms;


namespace dorvaRel
{
    public partial class FormNotifySettings : Form
    {
        /// <summary>
        /// The settings object is written to directly; no working copy is kept, so each save
        /// changes it at once.
        /// </summary>
        private NotifySELTENIXBiznes _notifySELTENIXBiznes;

        public FormNotifySettings(NotifySELTENIXBiznes notifySELTENIXBiznes)
        {
            // The designer wires Load and FormClosed here, but Load runs only when the form is
            // shown, after the field below has been set.
            InitializeComponent();
            _notifySELTENIXBiznes = notifySELTENIXBiznes;
        }

        private void FormNotifySettings_Load(object sender, EventArgs e)
        {
            this.Icon = INotify.Resource.dorvaRel;
            // Replaces the designer title "Ustawienia" with the gate name and version, e.g. "Name
            // - wersja 1.2".
            this.Text = string.Format("{0} - wersja {1}", _notifySELTENIXBiznes.GateName, _notifySELTENIXBiznes.GateVer);

            // ustawienia bazy
            textBoxHost.Text = _notifySELTENIXBiznes.NotifySettings.DatabaseConnectivity.Host;
            textBoxDatabase.Text = _notifySELTENIXBiznes.NotifySettings.DatabaseConnectivity.Database;
            textBoxUserLogin.Text = _notifySELTENIXBiznes.NotifySettings.DatabaseConnectivity.UserLogin;
            textBoxUserPassword.Text = _notifySELTENIXBiznes.NotifySettings.DatabaseConnectivity.UserPassword;

            // ustawienia importu
            checkBoxImportCreditTransactions.Checked = _notifySELTENIXBiznes.NotifySettings.ImportCreditTransactions;
            checkBoxImportDebitTransactions.Checked = _notifySELTENIXBiznes.NotifySettings.ImportDebitTransactions;

            // The designer disables this checkbox, so the user cannot change it; load and save
            // only carry the stored value through.
            checkBoxCreateBankStatement.Checked = _notifySELTENIXBiznes.NotifySettings.CreateBankStatement;
            // Setting SelectedIndex raises comboBoxBankStatementType_SelectedIndexChanged, so the
            // transaction-date checkbox becomes enabled or disabled to match the loaded type. A
            // stored value other than -1, 0 or 1 makes WinForms throw ArgumentOutOfRangeException.
            comboBoxBankStatementType.SelectedIndex = _notifySELTENIXBiznes.NotifySettings.BankStatementType;
            checkBoxImportOnTransactionDate.Checked = _notifySELTENIXBiznes.NotifySettings.ImportOnTransactionDate;
            checkBoxImportOnlyPaymentDetails.Checked = _notifySELTENIXBiznes.NotifySettings.ImportOnlyPaymentDetails;

            textBoxBankStatementNumber.Text = _notifySELTENIXBiznes.NotifySettings.BankStatementNumber;
            textBoxImportAccountNo.Text = _notifySELTENIXBiznes.NotifySettings.ImportAccountNo;

            textBoxAssignStatusName.Text = _notifySELTENIXBiznes.NotifySettings.AssignStatusNameAfterImport;
            textBoxAssignGroupName.Text = _notifySELTENIXBiznes.NotifySettings.AssignGroupNameAfterImport;

            // ustawienia identyfikacji partnera
            checkBoxIdentifyByAccountNumber.Checked = _notifySELTENIXBiznes.NotifySettings.IdentifyByAccountNumber;
            // This checkbox reads and writes the IdentifyByDokumentFinansowy property, both here
            // and in SaveNotifySettings.
            checkBoxIdentifyByDokumentHandlowy.Checked = _notifySELTENIXBiznes.NotifySettings.IdentifyByDokumentFinansowy;
            checkBoxIdentifyByNumerZamowienia.Checked = _notifySELTENIXBiznes.NotifySettings.IdentifyByNumerZamowienia;
            textBoxFormatDokumentuHandlowego.Text = _notifySELTENIXBiznes.NotifySettings.FormatDokumentuHandlowego;
            textBoxFormatZamowienia.Text = _notifySELTENIXBiznes.NotifySettings.FormatZamowienia;
            // The number is turned into text and matched against the combo items. In a
            // DropDownList combo, only 14, 30, 60 or 90 selects an item.
            comboBoxIdentifyMaxPeriodInDays.Text = _notifySELTENIXBiznes.NotifySettings.IdentifyMaxPeriodInDays.ToString();
            checkBoxIdentifyByCustomIdentifier.Checked = _notifySELTENIXBiznes.NotifySettings.IdentifyByCustomIdentifier;
            textBoxCustomIdentifierFormat.Text = _notifySELTENIXBiznes.NotifySettings.CustomIdentifierFormat;
            checkBoxIdentifyByCompanyName.Checked = _notifySELTENIXBiznes.NotifySettings.IdentifyByCompanyName;
            checkBoxIdentifyByCompanyNameShort.Checked = _notifySELTENIXBiznes.NotifySettings.IdentifyByCompanyNameShort;
            checkBoxIdentifyByPersonalData.Checked = _notifySELTENIXBiznes.NotifySettings.IdentifyByPersonalData;
            checkBoxIdentifyByNIP.Checked = _notifySELTENIXBiznes.NotifySettings.IdentifyByNIP;
            checkBoxIdentifyByEmail.Checked = _notifySELTENIXBiznes.NotifySettings.IdentifyByEmail;

            // ustawienia mapowania kontrahentów
            ucContractorAccountMapping1.LoadData(_notifySELTENIXBiznes.NotifySettings.ContractorAccountMapping);
        }

        /// <summary>
        /// Saving happens on every close, because DialogResult is not checked. Closing with the
        /// title-bar button also keeps the edits.
        /// </summary>
        private void FormNotifySettings_FormClosed(object sender, FormClosedEventArgs e)
        {
            SaveNotifySettings();
        }

        /// <summary>
        /// Mirrors the load steps control by control. Any new setting must be added to both
        /// methods, or it will show but never be saved, or be saved without ever being shown.
        /// </summary>
        private void SaveNotifySettings()
        {
            // do ustawień dodaj wartości określone na formularzu
            // ustawienia bazy
            _notifySELTENIXBiznes.NotifySettings.DatabaseConnectivity.Host = textBoxHost.Text;
            _notifySELTENIXBiznes.NotifySettings.DatabaseConnectivity.Database = textBoxDatabase.Text;
            _notifySELTENIXBiznes.NotifySettings.DatabaseConnectivity.UserLogin = textBoxUserLogin.Text;
            _notifySELTENIXBiznes.NotifySettings.DatabaseConnectivity.UserPassword = textBoxUserPassword.Text;

            // ustawienia importu
            _notifySELTENIXBiznes.NotifySettings.ImportCreditTransactions = checkBoxImportCreditTransactions.Checked;
            _notifySELTENIXBiznes.NotifySettings.ImportDebitTransactions = checkBoxImportDebitTransactions.Checked;

            _notifySELTENIXBiznes.NotifySettings.CreateBankStatement = checkBoxCreateBankStatement.Checked;
            // Stored as the raw index: 0 for "dzienne", 1 for "miesięczne", or -1 when nothing is
            // selected.
            _notifySELTENIXBiznes.NotifySettings.BankStatementType = comboBoxBankStatementType.SelectedIndex;
            _notifySELTENIXBiznes.NotifySettings.ImportOnTransactionDate = checkBoxImportOnTransactionDate.Checked;
            _notifySELTENIXBiznes.NotifySettings.ImportOnlyPaymentDetails = checkBoxImportOnlyPaymentDetails.Checked;

            _notifySELTENIXBiznes.NotifySettings.BankStatementNumber = textBoxBankStatementNumber.Text;
            _notifySELTENIXBiznes.NotifySettings.ImportAccountNo = textBoxImportAccountNo.Text;

            _notifySELTENIXBiznes.NotifySettings.AssignStatusNameAfterImport = textBoxAssignStatusName.Text;
            _notifySELTENIXBiznes.NotifySettings.AssignGroupNameAfterImport = textBoxAssignGroupName.Text;

            // ustawienia identyfikacji partnera
            _notifySELTENIXBiznes.NotifySettings.IdentifyByAccountNumber = checkBoxIdentifyByAccountNumber.Checked;
            _notifySELTENIXBiznes.NotifySettings.IdentifyByDokumentFinansowy = checkBoxIdentifyByDokumentHandlowy.Checked;
            _notifySELTENIXBiznes.NotifySettings.IdentifyByNumerZamowienia = checkBoxIdentifyByNumerZamowienia.Checked;
            _notifySELTENIXBiznes.NotifySettings.FormatDokumentuHandlowego = textBoxFormatDokumentuHandlowego.Text;
            _notifySELTENIXBiznes.NotifySettings.FormatZamowienia = textBoxFormatZamowienia.Text;
            // The list offers only 14, 30, 60 and 90. Its text is parsed back to the day count; a
            // stored value outside the list leaves it empty, and the stored value is then kept.
            int identifyMaxPeriodInDays;
            if (int.TryParse(comboBoxIdentifyMaxPeriodInDays.Text, out identifyMaxPeriodInDays))
                _notifySELTENIXBiznes.NotifySettings.IdentifyMaxPeriodInDays = identifyMaxPeriodInDays;
            _notifySELTENIXBiznes.NotifySettings.IdentifyByCustomIdentifier = checkBoxIdentifyByCustomIdentifier.Checked;
            _notifySELTENIXBiznes.NotifySettings.CustomIdentifierFormat = textBoxCustomIdentifierFormat.Text;
            _notifySELTENIXBiznes.NotifySettings.IdentifyByCompanyName = checkBoxIdentifyByCompanyName.Checked;
            _notifySELTENIXBiznes.NotifySettings.IdentifyByCompanyNameShort = checkBoxIdentifyByCompanyNameShort.Checked;
            _notifySELTENIXBiznes.NotifySettings.IdentifyByPersonalData = checkBoxIdentifyByPersonalData.Checked;
            _notifySELTENIXBiznes.NotifySettings.IdentifyByNIP = checkBoxIdentifyByNIP.Checked;
            _notifySELTENIXBiznes.NotifySettings.IdentifyByEmail = checkBoxIdentifyByEmail.Checked;

            // ustawienia mapowania kontrahentów - bez zmian
        }

        private void buttonTestConnectivity_Click(object sender, EventArgs e)
        {
            // The on-screen values are saved before the test, so TestConnectivity works with what
            // was just typed. This also puts every other tab's edits into the settings object.
            SaveNotifySettings();

            try
            {
                // The finally block restores the default cursor even if TestConnectivity throws.
                Cursor.Current = Cursors.WaitCursor;
                // Only success is reported here; a false result shows nothing from this method.
                if (_notifySELTENIXBiznes.TestConnectivity() == true)
                {
                    _notifySELTENIXBiznes.MsgBox("Połączenie poprawne.");
                }
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        private void comboBoxBankStatementType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The combo index is compared with the enum's numeric value. The item order "dzienne",
            // "miesięczne" must therefore stay in step with the order of Dzienny and Miesieczny in
            // BankStatementType.
            if (comboBoxBankStatementType.SelectedIndex == Convert.ToInt32(INotify.StatementExportNotify.StatementExportNotifyBase.BankStatementType.Dzienny))
            {
                checkBoxImportOnTransactionDate.Enabled = true;
            }
            else
            {
                // When the index is -1, neither branch runs and the checkbox keeps its previous
                // Enabled state.
                if(comboBoxBankStatementType.SelectedIndex == Convert.ToInt32(INotify.StatementExportNotify.StatementExportNotifyBase.BankStatementType.Miesieczny))
                    checkBoxImportOnTransactionDate.Enabled = false;
            }
        }
    }
}
