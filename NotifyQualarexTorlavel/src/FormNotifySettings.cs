/*
 * A settings dialog that edits the NotifySettings object of the NotifyQualarexTorlavel instance it
 * is given, working on that object directly rather than on a copy. When the form loads, the stored
 * values are copied into the controls on the four tabs. When it closes, SaveNotifySettings writes
 * the controls back into the same object, so the caller sees the edits once ShowDialog returns.
 * The connection-test button also saves first, so the test always runs against what is currently
 * typed.
 */
using INotify;
using System;
using System.Windows.Forms;

namespace dorvaRel
{
    public partial class FormNotifySettings : Form
    {
        /// <summary>
        /// The instance whose NotifySettings are read in Load and overwritten in
        /// SaveNotifySettings; the caller keeps the same reference, so every write here is visible
        /// to it.
        /// </summary>
        private NotifyQualarexTorlavel _notifyQualarexTorlavel;

        /// <summary>
        /// Only the reference is stored here; no control is filled until Load runs.
        /// </summary>
        public FormNotifySettings(NotifyQualarexTorlavel notifyQualarexTorlavel)
        {
            InitializeComponent();
            _notifyQualarexTorlavel = notifyQualarexTorlavel;
        }

        /// <summary>
        /// Copies the settings into the controls. The SelectedIndex assignment below also raises
        /// comboBoxBankStatementType_SelectedIndexChanged, which sets whether the transaction-date
        /// checkbox is enabled, so no separate call is needed.
        /// </summary>
        private void FormNotifySettings_Load(object sender, System.EventArgs e)
        {
            this.Icon = INotify.Resource.dorvaRel;

            // Puts the gate name and version in the title bar, e.g. "Name - wersja 1.2".
            this.Text = string.Format("{0} - wersja {1}", _notifyQualarexTorlavel.GateName, _notifyQualarexTorlavel.GateVer);

            // Ustawienia połączenia
            textBoxHost.Text = _notifyQualarexTorlavel.NotifySettings.DatabaseConnectivity.Host;
            textBoxDatabase.Text = _notifyQualarexTorlavel.NotifySettings.DatabaseConnectivity.Database;
            textBoxUserLogin.Text = _notifyQualarexTorlavel.NotifySettings.DatabaseConnectivity.UserLogin;
            textBoxUserPassword.Text = _notifyQualarexTorlavel.NotifySettings.DatabaseConnectivity.UserPassword;
            textBoxOperator.Text = _notifyQualarexTorlavel.NotifySettings.Operator;
            textBoxOddzial.Text = _notifyQualarexTorlavel.NotifySettings.Oddzial;
            textBoxMagazyn.Text = _notifyQualarexTorlavel.NotifySettings.Magazyn;

            // Ustawienia importu
            checkBoxImportCreditTransactions.Checked = _notifyQualarexTorlavel.NotifySettings.ImportCreditTransactions;
            checkBoxImportDebitTransactions.Checked = _notifyQualarexTorlavel.NotifySettings.ImportDebitTransactions;
            checkBoxCreateBankStatement.Checked = _notifyQualarexTorlavel.NotifySettings.CreateBankStatement;
            // The combo starts at -1, so a stored 0 or 1 changes the index and fires the handler.
            // A stored value below -1 or above 1 makes the SelectedIndex setter throw
            // ArgumentOutOfRangeException, and the rest of Load is skipped.
            comboBoxBankStatementType.SelectedIndex = _notifyQualarexTorlavel.NotifySettings.BankStatementType;
            textBoxTabelaKursuSymbol.Text = _notifyQualarexTorlavel.NotifySettings.TabelaKursuSymbol;
            checkBoxImportOnTransactionDate.Checked = _notifyQualarexTorlavel.NotifySettings.ImportOnTransactionDate;
            checkBoxImportOnlyPaymentDetails.Checked = _notifyQualarexTorlavel.NotifySettings.ImportOnlyPaymentDetails;
            textBoxBankStatementNumber.Text = _notifyQualarexTorlavel.NotifySettings.BankStatementNumber;
            textBoxImportAccountNo.Text = _notifyQualarexTorlavel.NotifySettings.ImportAccountNo;
            checkBoxSetKategoria.Checked = _notifyQualarexTorlavel.NotifySettings.SetKategoria;
            textBoxKategoriaOperacji.Text = _notifyQualarexTorlavel.NotifySettings.KategoriaOperacji;
            textBoxAssignStatusName.Text = _notifyQualarexTorlavel.NotifySettings.AssignStatusNameAfterImport;
            textBoxAssignGroupName.Text = _notifyQualarexTorlavel.NotifySettings.AssignGroupNameAfterImport;

            // Kontrahent techniczny
            textBoxKontrahentTechniczny.Text = _notifyQualarexTorlavel.NotifySettings.KontrahentTechniczny;

            // Ustawienia identyfikacji kontrahenta
            checkBoxIdentifyByAccountNumber.Checked = _notifyQualarexTorlavel.NotifySettings.IdentifyByAccountNumber;
            // The checkbox named for DokumentHandlowy is bound to IdentifyByDokumentFinansowy,
            // both here and in SaveNotifySettings; both lines must change together.
            checkBoxIdentifyByDokumentHandlowy.Checked = _notifyQualarexTorlavel.NotifySettings.IdentifyByDokumentFinansowy;
            checkBoxIdentifyByNumerZamowienia.Checked = _notifyQualarexTorlavel.NotifySettings.IdentifyByNumerZamowienia;
            textBoxFormatDokumentuHandlowego.Text = _notifyQualarexTorlavel.NotifySettings.FormatDokumentuHandlowego;
            textBoxFormatZamowienia.Text = _notifyQualarexTorlavel.NotifySettings.FormatZamowienia;
            checkBoxIdentifyByCompanyName.Checked = _notifyQualarexTorlavel.NotifySettings.IdentifyByCompanyName;
            checkBoxIdentifyByPersonalData.Checked = _notifyQualarexTorlavel.NotifySettings.IdentifyByPersonalData;
            checkBoxIdentifyByNIP.Checked = _notifyQualarexTorlavel.NotifySettings.IdentifyByNIP;
            checkBoxIdentifyByEmail.Checked = _notifyQualarexTorlavel.NotifySettings.IdentifyByEmail;
            checkBoxIdentifyBySymbol.Checked = _notifyQualarexTorlavel.NotifySettings.IdentifyBySymbol;
            comboBoxIdentifyMaxPeriodInDays.Text = _notifyQualarexTorlavel.NotifySettings.IdentifyMaxPeriodInDays.ToString();
            checkBoxIdentifyByCustomIdentifier.Checked = _notifyQualarexTorlavel.NotifySettings.IdentifyByCustomIdentifier;
            textBoxCustomIdentifierNazwaPolaWlasnego.Text = _notifyQualarexTorlavel.NotifySettings.CustomIdentifierNazwaPolaWlasnego;
            textBoxCustomIdentifierFormat.Text = _notifyQualarexTorlavel.NotifySettings.CustomIdentifierFormat;

            // Strona: "Mapowanie kontrahentów"
            ucContractorAccountMapping1.LoadData(_notifyQualarexTorlavel.NotifySettings.ContractorAccountMapping);
        }

        /// <summary>
        /// FormClosed fires however the form is closed (the OK button or the title-bar close), and
        /// there is no other exit path, so edits are always kept.
        /// </summary>
        private void FormNotifySettings_FormClosed(object sender, FormClosedEventArgs e)
        {
            SaveNotifySettings();
        }

        /// <summary>
        /// Overwrites the shared settings with the current control values. It can safely run more
        /// than once: a second call writes the same values again. It runs both when the form closes
        /// and before a connection test.
        /// </summary>
        private void SaveNotifySettings()
        {
            // Ustawienia połączenia
            _notifyQualarexTorlavel.NotifySettings.DatabaseConnectivity.Host = textBoxHost.Text;
            _notifyQualarexTorlavel.NotifySettings.DatabaseConnectivity.Database = textBoxDatabase.Text;
            _notifyQualarexTorlavel.NotifySettings.DatabaseConnectivity.UserLogin = textBoxUserLogin.Text;
            _notifyQualarexTorlavel.NotifySettings.DatabaseConnectivity.UserPassword = textBoxUserPassword.Text;
            _notifyQualarexTorlavel.NotifySettings.Operator = textBoxOperator.Text;
            _notifyQualarexTorlavel.NotifySettings.Oddzial = textBoxOddzial.Text;
            _notifyQualarexTorlavel.NotifySettings.Magazyn = textBoxMagazyn.Text;

            // Ustawienia importu
            _notifyQualarexTorlavel.NotifySettings.ImportCreditTransactions = checkBoxImportCreditTransactions.Checked;
            _notifyQualarexTorlavel.NotifySettings.ImportDebitTransactions = checkBoxImportDebitTransactions.Checked;
            _notifyQualarexTorlavel.NotifySettings.CreateBankStatement = checkBoxCreateBankStatement.Checked;
            // 0 means "dzienne" and 1 means "miesięczne"; -1 is stored if nothing is selected.
            // This matches how Load restores the value.
            _notifyQualarexTorlavel.NotifySettings.BankStatementType = comboBoxBankStatementType.SelectedIndex;
            _notifyQualarexTorlavel.NotifySettings.TabelaKursuSymbol = textBoxTabelaKursuSymbol.Text ?? "";
            _notifyQualarexTorlavel.NotifySettings.ImportOnTransactionDate = checkBoxImportOnTransactionDate.Checked;
            _notifyQualarexTorlavel.NotifySettings.ImportOnlyPaymentDetails = checkBoxImportOnlyPaymentDetails.Checked;
            _notifyQualarexTorlavel.NotifySettings.BankStatementNumber = textBoxBankStatementNumber.Text;
            _notifyQualarexTorlavel.NotifySettings.ImportAccountNo = textBoxImportAccountNo.Text;
            _notifyQualarexTorlavel.NotifySettings.SetKategoria = checkBoxSetKategoria.Checked;
            _notifyQualarexTorlavel.NotifySettings.KategoriaOperacji = textBoxKategoriaOperacji.Text;
            _notifyQualarexTorlavel.NotifySettings.AssignStatusNameAfterImport = textBoxAssignStatusName.Text;
            _notifyQualarexTorlavel.NotifySettings.AssignGroupNameAfterImport = textBoxAssignGroupName.Text;

            // Kontrahent techniczny
            _notifyQualarexTorlavel.NotifySettings.KontrahentTechniczny = textBoxKontrahentTechniczny.Text;

            // Ustawienia identyfikacji kontrahenta
            _notifyQualarexTorlavel.NotifySettings.IdentifyByAccountNumber = checkBoxIdentifyByAccountNumber.Checked;
            // The counterpart of the Load line that reads IdentifyByDokumentFinansowy into the
            // DokumentHandlowy checkbox.
            _notifyQualarexTorlavel.NotifySettings.IdentifyByDokumentFinansowy = checkBoxIdentifyByDokumentHandlowy.Checked;
            _notifyQualarexTorlavel.NotifySettings.IdentifyByNumerZamowienia = checkBoxIdentifyByNumerZamowienia.Checked;
            _notifyQualarexTorlavel.NotifySettings.FormatDokumentuHandlowego = textBoxFormatDokumentuHandlowego.Text;
            _notifyQualarexTorlavel.NotifySettings.FormatZamowienia = textBoxFormatZamowienia.Text;
            _notifyQualarexTorlavel.NotifySettings.IdentifyByCompanyName = checkBoxIdentifyByCompanyName.Checked;
            _notifyQualarexTorlavel.NotifySettings.IdentifyByPersonalData = checkBoxIdentifyByPersonalData.Checked;
            _notifyQualarexTorlavel.NotifySettings.IdentifyByNIP = checkBoxIdentifyByNIP.Checked;
            _notifyQualarexTorlavel.NotifySettings.IdentifyByEmail = checkBoxIdentifyByEmail.Checked;
            _notifyQualarexTorlavel.NotifySettings.IdentifyBySymbol = checkBoxIdentifyBySymbol.Checked;
            // The combo is a DropDownList, so the text must be one of 14, 30, 60 or 90. Load
            // assigns Text, which selects the matching item. A stored value outside that list
            // leaves the text empty, and the stored value is then kept as it is.
            int identifyMaxPeriodInDays;
            if (int.TryParse(comboBoxIdentifyMaxPeriodInDays.Text, out identifyMaxPeriodInDays))
                _notifyQualarexTorlavel.NotifySettings.IdentifyMaxPeriodInDays = identifyMaxPeriodInDays;
            _notifyQualarexTorlavel.NotifySettings.IdentifyByCustomIdentifier = checkBoxIdentifyByCustomIdentifier.Checked;
            _notifyQualarexTorlavel.NotifySettings.CustomIdentifierNazwaPolaWlasnego = textBoxCustomIdentifierNazwaPolaWlasnego.Text;
            _notifyQualarexTorlavel.NotifySettings.CustomIdentifierFormat = textBoxCustomIdentifierFormat.Text;
        }

        /// <summary>
        /// Saves first, so TestConnectivity reads the host, database and login as currently typed.
        /// The settings stay updated even if the test fails.
        /// </summary>
        private void buttonTestConnectivity_Click(object sender, System.EventArgs e)
        {
            SaveNotifySettings();

            try
            {
                // TestConnectivity runs on the UI thread, so the wait cursor is the only sign of
                // work. The finally block restores the cursor even when the call throws, and the
                // exception still propagates.
                Cursor.Current = Cursors.WaitCursor;

                // A confirmation appears only on a true result. A false result shows nothing from
                // this method.
                if (_notifyQualarexTorlavel.TestConnectivity())
                {
                    _notifyQualarexTorlavel.MsgBox("Połączenie poprawne.");
                }
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Index 0 (daily statements) enables the option to create a daily statement on the booking
        /// date. Index 1 (monthly) disables it, and -1 leaves it as it is. Disabling does not clear
        /// the checkbox, so a checked value is still saved as true.
        /// </summary>
        private void comboBoxBankStatementType_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (comboBoxBankStatementType.SelectedIndex == 0)
            {
                this.checkBoxImportOnTransactionDate.Enabled = true;
            }
            else if (comboBoxBankStatementType.SelectedIndex == 1)
            {
                this.checkBoxImportOnTransactionDate.Enabled = false;
            }
        }
    }
}
