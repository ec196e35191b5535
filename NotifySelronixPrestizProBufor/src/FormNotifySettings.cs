/*
 * Shows and edits the settings held by the NotifySelronixPrestizProBufor instance passed to the
 * constructor. On Load, each value from its NotifySettings object is copied into a control, and
 * the contractor mapping is handed to the mapping user control. SaveNotifySettings copies the
 * controls back onto that same object in place, on close and before a connection test. The
 * instance must not be null, since Load and Save dereference it without checks. Most combo boxes
 * are stored by item index, but the identification period is stored by its text.
 */
using INotify;
using INotify.StatementExportNotify.UI;
using System;
using System.Windows.Forms;

namespace dorvaRel
{
    public partial class FormNotifySettings : Form
    {
        /// <summary>
        /// The instance whose NotifySettings every load, save and test goes through; it is null
        /// until the constructor assigns it.
        /// </summary>
        private NotifySelronixPrestizProBufor _notifySelronixPrestizProBufor = null;

        public FormNotifySettings(NotifySelronixPrestizProBufor notifySelronixPrestizProBufor)
        {
            // Builds the controls and wires their events, including Load, before the instance is
            // stored; Load only fires once the form is shown, so the field is set by then.
            InitializeComponent();

            _notifySelronixPrestizProBufor = notifySelronixPrestizProBufor;
        }

        private void FormNotifySettings_Load(object sender, EventArgs e)
        {
            Icon = Resource.dorvaRel;
            // The title reads "<GateName> - wersja <GateVer>".
            Text = string.Format("{0} - wersja {1}", _notifySelronixPrestizProBufor.GateName, _notifySelronixPrestizProBufor.GateVer);

            textBoxHost.Text = _notifySelronixPrestizProBufor.NotifySettings.DatabaseConnectivity.Host;
            textBoxDatabase.Text = _notifySelronixPrestizProBufor.NotifySettings.DatabaseConnectivity.Database;
            textBoxUserLogin.Text = _notifySelronixPrestizProBufor.NotifySettings.DatabaseConnectivity.UserLogin;
            // The password is put into a text box masked with '*', but it is held and copied back
            // as plain text.
            textBoxUserPassword.Text = _notifySelronixPrestizProBufor.NotifySettings.DatabaseConnectivity.UserPassword;

            //Operator nazwa
            textBoxOperatorNazwa.Text = _notifySelronixPrestizProBufor.NotifySettings.OperatorNazwa;

            textBoxImportAccountNo.Text = _notifySelronixPrestizProBufor.NotifySettings.ImportAccountNo;

            checkBoxIdentyfikacjaPlatnosciPodzielonej.Checked = _notifySelronixPrestizProBufor.NotifySettings.IdentyfikacjaPlatnosciPodzielonej;
            checkBoxImportCreditTransactions.Checked = _notifySelronixPrestizProBufor.NotifySettings.ImportCreditTransactions;
            checkBoxImportDebitTransactions.Checked = _notifySelronixPrestizProBufor.NotifySettings.ImportDebitTransactions;
            // This check box is disabled in the designer, so the user cannot change it and the
            // loaded value is written back unchanged.
            checkBoxCreateBankStatement.Checked = _notifySelronixPrestizProBufor.NotifySettings.CreateBankStatement;
            // Index 0 is "dzienne" and 1 is "miesięczne". Setting it raises SelectedIndexChanged,
            // so the transaction-date check box is enabled or disabled to match the loaded value.
            // Values other than -1, 0 or 1 make ComboBox throw ArgumentOutOfRangeException.
            comboBoxBankStatementType.SelectedIndex = _notifySelronixPrestizProBufor.NotifySettings.BankStatementType;
            textBoxTabelaKursuSymbol.Text = _notifySelronixPrestizProBufor.NotifySettings.TabelaKursuSymbol;
            // Index 0 is "Kupna", 1 is "Średni" and 2 is "Sprzedaży". As above, only -1 to 2 are
            // accepted.
            comboBoxTypKursu.SelectedIndex = _notifySelronixPrestizProBufor.NotifySettings.TypKursu;
            checkBoxImportOnTransactionDate.Checked = _notifySelronixPrestizProBufor.NotifySettings.ImportOnTransactionDate;
            checkBoxImportOnlyPaymentDetails.Checked = _notifySelronixPrestizProBufor.NotifySettings.ImportOnlyPaymentDetails;
            textBoxBankStatementNumber.Text = _notifySelronixPrestizProBufor.NotifySettings.BankStatementNumber;

            textBoxDokumentKodBPRozliczenieKontrahent.Text = _notifySelronixPrestizProBufor.NotifySettings.DokumentKodBPRozliczenieKontrahent;
            textBoxDokumentKodBWRozliczenieKontrahent.Text = _notifySelronixPrestizProBufor.NotifySettings.DokumentKodBWRozliczenieKontrahent;
            textBoxDokumentKodBPInne.Text = _notifySelronixPrestizProBufor.NotifySettings.DokumentKodBPInne;
            textBoxDokumentKodBWInne.Text = _notifySelronixPrestizProBufor.NotifySettings.DokumentKodBWInne;
            textBoxAssignStatusName.Text = _notifySelronixPrestizProBufor.NotifySettings.AssignStatusNameAfterImport;
            textBoxAssignGroupName.Text = _notifySelronixPrestizProBufor.NotifySettings.AssignGroupNameAfterImport;

            // Identyfikacja kontrahentów
            checkBoxIdentifyByAccountNumber.Checked = _notifySelronixPrestizProBufor.NotifySettings.IdentifyByAccountNumber;
            checkBoxIdentifyByDokumentHandlowy.Checked = _notifySelronixPrestizProBufor.NotifySettings.IdentifyByDokumentFinansowy;
            checkBoxIdentifyByNumerZamowienia.Checked = _notifySelronixPrestizProBufor.NotifySettings.IdentifyByNumerZamowienia;
            // With a DropDownList, assigning Text selects the item with that text. For example, 30
            // selects "30", while a value such as 45 matches nothing and leaves no selection.
            comboBoxIdentifyMaxPeriodInDays.Text = _notifySelronixPrestizProBufor.NotifySettings.IdentifyMaxPeriodInDays.ToString();
            checkBoxIdentifyByCustomIdentifier.Checked = _notifySelronixPrestizProBufor.NotifySettings.IdentifyByCustomIdentifier;
            textBoxCustomIdentifierFormat.Text = _notifySelronixPrestizProBufor.NotifySettings.CustomIdentifierFormat;
            checkBoxIdentifyByCompanyName.Checked = _notifySelronixPrestizProBufor.NotifySettings.IdentifyByCompanyName;
            checkBoxIdentifyByPersonalData.Checked = _notifySelronixPrestizProBufor.NotifySettings.IdentifyByPersonalData;
            checkBoxIdentifyBySymbol.Checked = _notifySelronixPrestizProBufor.NotifySettings.IdentifyBySymbol;
            checkBoxIdentifyByNIP.Checked = _notifySelronixPrestizProBufor.NotifySettings.IdentifyByNIP;
            checkBoxIdentifyByEmail.Checked = _notifySelronixPrestizProBufor.NotifySettings.IdentifyByEmail;

            //Parowanie kontrahentów
            ucContractorAccountMapping1.LoadData(_notifySelronixPrestizProBufor.NotifySettings.ContractorAccountMapping);
        }

        /// <summary>
        /// The form saves however it is closed, whether by the OK button or by the window's close
        /// box. No path discards the edits.
        /// </summary>
        private void FormNotifySettings_FormClosed(object sender, FormClosedEventArgs e)
        {
            SaveNotifySettings();
        }

        /// <summary>
        /// Overwrites every field it touches on the shared settings object; nothing is validated
        /// here. Empty text boxes store empty strings, and the contractor mapping is not touched by
        /// this method.
        /// </summary>
        private void SaveNotifySettings()
        {
            _notifySelronixPrestizProBufor.NotifySettings.DatabaseConnectivity.Host = textBoxHost.Text;
            _notifySelronixPrestizProBufor.NotifySettings.DatabaseConnectivity.Database = textBoxDatabase.Text;
            _notifySelronixPrestizProBufor.NotifySettings.DatabaseConnectivity.UserLogin = textBoxUserLogin.Text;
            _notifySelronixPrestizProBufor.NotifySettings.DatabaseConnectivity.UserPassword = textBoxUserPassword.Text;
            _notifySelronixPrestizProBufor.NotifySettings.OperatorNazwa = textBoxOperatorNazwa.Text;

            _notifySelronixPrestizProBufor.NotifySettings.ImportAccountNo = textBoxImportAccountNo.Text;
            _notifySelronixPrestizProBufor.NotifySettings.IdentyfikacjaPlatnosciPodzielonej = checkBoxIdentyfikacjaPlatnosciPodzielonej.Checked;
            _notifySelronixPrestizProBufor.NotifySettings.ImportCreditTransactions = checkBoxImportCreditTransactions.Checked;
            _notifySelronixPrestizProBufor.NotifySettings.ImportDebitTransactions = checkBoxImportDebitTransactions.Checked;
            _notifySelronixPrestizProBufor.NotifySettings.CreateBankStatement = checkBoxCreateBankStatement.Checked;
            // Stores the raw index, so -1 is stored if nothing is selected. The same holds for
            // TypKursu below.
            _notifySelronixPrestizProBufor.NotifySettings.BankStatementType = comboBoxBankStatementType.SelectedIndex;
            _notifySelronixPrestizProBufor.NotifySettings.TabelaKursuSymbol = textBoxTabelaKursuSymbol.Text;
            _notifySelronixPrestizProBufor.NotifySettings.TypKursu = comboBoxTypKursu.SelectedIndex;
            _notifySelronixPrestizProBufor.NotifySettings.ImportOnTransactionDate = checkBoxImportOnTransactionDate.Checked;
            _notifySelronixPrestizProBufor.NotifySettings.ImportOnlyPaymentDetails = checkBoxImportOnlyPaymentDetails.Checked;
            _notifySelronixPrestizProBufor.NotifySettings.BankStatementNumber = textBoxBankStatementNumber.Text;

            _notifySelronixPrestizProBufor.NotifySettings.DokumentKodBPRozliczenieKontrahent = textBoxDokumentKodBPRozliczenieKontrahent.Text;
            _notifySelronixPrestizProBufor.NotifySettings.DokumentKodBWRozliczenieKontrahent = textBoxDokumentKodBWRozliczenieKontrahent.Text;
            _notifySelronixPrestizProBufor.NotifySettings.DokumentKodBPInne = textBoxDokumentKodBPInne.Text;
            _notifySelronixPrestizProBufor.NotifySettings.DokumentKodBWInne = textBoxDokumentKodBWInne.Text;
            _notifySelronixPrestizProBufor.NotifySettings.AssignStatusNameAfterImport = textBoxAssignStatusName.Text;
            _notifySelronixPrestizProBufor.NotifySettings.AssignGroupNameAfterImport = textBoxAssignGroupName.Text;

            // Identyfikacja kontrahentów
            _notifySelronixPrestizProBufor.NotifySettings.IdentifyByAccountNumber = checkBoxIdentifyByAccountNumber.Checked;
            _notifySelronixPrestizProBufor.NotifySettings.IdentifyByDokumentFinansowy = checkBoxIdentifyByDokumentHandlowy.Checked;
            _notifySelronixPrestizProBufor.NotifySettings.IdentifyByNumerZamowienia = checkBoxIdentifyByNumerZamowienia.Checked;
            // The combo box is a DropDownList, so its Text holds one of "14", "30", "60" or "90"
            // when the stored value matches an item on load. A stored value outside that list
            // selects nothing, and the stored value is then kept.
            int identifyMaxPeriodInDays;
            if (int.TryParse(comboBoxIdentifyMaxPeriodInDays.Text, out identifyMaxPeriodInDays))
                _notifySelronixPrestizProBufor.NotifySettings.IdentifyMaxPeriodInDays = identifyMaxPeriodInDays;
            _notifySelronixPrestizProBufor.NotifySettings.IdentifyByCustomIdentifier = checkBoxIdentifyByCustomIdentifier.Checked;
            _notifySelronixPrestizProBufor.NotifySettings.CustomIdentifierFormat = textBoxCustomIdentifierFormat.Text;
            _notifySelronixPrestizProBufor.NotifySettings.IdentifyByCompanyName = checkBoxIdentifyByCompanyName.Checked;
            _notifySelronixPrestizProBufor.NotifySettings.IdentifyByPersonalData = checkBoxIdentifyByPersonalData.Checked;
            _notifySelronixPrestizProBufor.NotifySettings.IdentifyBySymbol = checkBoxIdentifyBySymbol.Checked;
            _notifySelronixPrestizProBufor.NotifySettings.IdentifyByNIP = checkBoxIdentifyByNIP.Checked;
            _notifySelronixPrestizProBufor.NotifySettings.IdentifyByEmail = checkBoxIdentifyByEmail.Checked;
        }

        private void buttonTestConnectivity_Click(object sender, EventArgs e)
        {
            // Saves first so that TestConnectivity uses the values currently typed, not those read
            // at load. This changes the settings object even before the form closes.
            SaveNotifySettings();

            try
            {
                // The wait cursor is restored in the finally block even when TestConnectivity
                // throws; the exception still leaves this handler. A success message is shown only
                // when the test returns true, and nothing is shown here for false.
                Cursor.Current = Cursors.WaitCursor;

                if (_notifySelronixPrestizProBufor.TestConnectivity())
                {
                    _notifySelronixPrestizProBufor.MsgBox("Połączenie poprawne.");
                }
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Fires both for user changes and for the assignment in Load.
        /// </summary>
        private void comboBoxBankStatementType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Daily (0) enables the transaction-date option and monthly (1) disables it; -1 leaves
            // it as it was. Disabling does not clear the check mark, so the checked value is still
            // saved.
            if (comboBoxBankStatementType.SelectedIndex == 0)
            {
                // Dzienny:
                checkBoxImportOnTransactionDate.Enabled = true;
            }
            else if (comboBoxBankStatementType.SelectedIndex == 1)
            {
                // Miesięczny:
                checkBoxImportOnTransactionDate.Enabled = false;
            }
        }

        private void buttonChooseDBFile_Click(object sender, EventArgs e)
        {
            // The dialog is disposed when the using block ends, whatever the result.
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    // Only OK replaces the database field, with the full path of the chosen file;
                    // Cancel keeps the typed value. The same field thus holds either a database
                    // name or a file path.
                    textBoxDatabase.Text = dialog.FileName;
                }
            }
        }

        /// <summary>
        /// Subscribed to the tab page's Click event in InitializeComponent; removing this method
        /// also requires removing that subscription, or the form will not compile.
        /// </summary>
        private void tabPageImportSettings_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Subscribed to CheckedChanged in InitializeComponent, so it runs on every check change,
        /// including the assignment in Load. The same holds for the two handlers below.
        /// </summary>
        private void checkBoxIdentifyByAccountNumber_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void checkBoxIdentifyByCompanyName_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void checkBoxIdentifyByPersonalData_CheckedChanged(object sender, EventArgs e)
        {
        }
    }
}
