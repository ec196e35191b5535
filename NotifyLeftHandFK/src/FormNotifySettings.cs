/*
 * Lets the user edit the NotifySettings object owned by the NotifyLeftHandFK passed to the
 * constructor. The Load handler copies every setting into its control on the database, import and
 * identification tabs, and gives the contractor mapping to the mapping user control.
 * SaveNotifySettings copies the control values back into the same object. It runs whenever the
 * form closes and before each connectivity test, so edits are written as soon as either happens.
 * Two handlers adjust controls while the form is open: one switches the transaction-date checkbox
 * with the statement type, the other fills the database field from a file dialog.
 */
using System;
using System.Windows.Forms;
using INotify;
using INotify.StatementExportNotify.UI;

namespace dorvaRel {
    public partial class FormNotifySettings : Form {
        /// <summary>
        /// Source and target of all settings; every handler reads or writes through it, so it must
        /// be set before Load or any click runs.
        /// </summary>
        NotifyLeftHandFK _notifyLeftHandFK;

        /// <summary>
        /// InitializeComponent builds the controls and subscribes the Load and FormClosed handlers;
        /// the field is assigned before the form can be shown, so Load finds it set.
        /// </summary>
        public FormNotifySettings(NotifyLeftHandFK notifyLeftHandFK) {
            InitializeComponent();
            _notifyLeftHandFK = notifyLeftHandFK;
        }

        /**
         * 
         * Load and initialize data
         * 
         **/
        private void FormNotifySettings_Load(object sender, EventArgs e) {
            // Loads the settings into the controls before the user sees the form.
            Icon = INotify.Resource.dorvaRel;
            this.Text = string.Format("{0} - wersja {1}", _notifyLeftHandFK.GateName, _notifyLeftHandFK.GateVer);

            textBoxHost.Text = _notifyLeftHandFK.NotifySettings.DatabaseConnectivity.Host;
            textBoxDatabase.Text = _notifyLeftHandFK.NotifySettings.DatabaseConnectivity.Database;
            textBoxUserLogin.Text = _notifyLeftHandFK.NotifySettings.DatabaseConnectivity.UserLogin;
            textBoxUserPassword.Text = _notifyLeftHandFK.NotifySettings.DatabaseConnectivity.UserPassword;

            textBoxOperatorNazwa.Text = _notifyLeftHandFK.NotifySettings.OperatorNazwa;
            checkBoxImportCreditTransactions.Checked = _notifyLeftHandFK.NotifySettings.ImportCreditTransactions;
            checkBoxImportDebitTransactions.Checked = _notifyLeftHandFK.NotifySettings.ImportDebitTransactions;
            checkBoxCreateBankStatement.Checked = _notifyLeftHandFK.NotifySettings.CreateBankStatement;
            // Assigning SelectedIndex raises SelectedIndexChanged when the index changes, so the
            // transaction-date checkbox is enabled or disabled here. The stored value must be -1,
            // 0 or 1, because the list has two items.
            comboBoxBankStatementType.SelectedIndex = _notifyLeftHandFK.NotifySettings.BankStatementType;
            textBoxTabelaKursuSymbol.Text = _notifyLeftHandFK.NotifySettings.TabelaKursuSymbol;
            checkBoxImportOnTransactionDate.Checked = _notifyLeftHandFK.NotifySettings.ImportOnTransactionDate;
            checkBoxImportOnlyPaymentDetails.Checked = _notifyLeftHandFK.NotifySettings.ImportOnlyPaymentDetails;
            textBoxBankStatementNumber.Text = _notifyLeftHandFK.NotifySettings.BankStatementNumber;
            textBoxImportAccountNo.Text = _notifyLeftHandFK.NotifySettings.ImportAccountNo;
            textBoxAssignStatusName.Text = _notifyLeftHandFK.NotifySettings.AssignStatusNameAfterImport;
            textBoxAssignGroupName.Text = _notifyLeftHandFK.NotifySettings.AssignGroupNameAfterImport;
            textBoxRokObrotowy.Text = _notifyLeftHandFK.NotifySettings.RokObrotowy;
            textBoxKontoKontrahentowOdbiorcy.Text = _notifyLeftHandFK.NotifySettings.KontoKontrahentowOdbiorcy;
            textBoxKontoKontrahentowDostawcy.Text = _notifyLeftHandFK.NotifySettings.KontoKontrahentowDostawcow;

            checkBoxIdentifyByAccountNumber.Checked = _notifyLeftHandFK.NotifySettings.IdentifyByAccountNumber;
            checkBoxIdentifyByNumerDokumentu.Checked = _notifyLeftHandFK.NotifySettings.IdentifyByNumerDokumentu;
            checkBoxIdentifyByNumerZamowienia.Checked = _notifyLeftHandFK.NotifySettings.IdentifyByNumerZamowienia;
            // On a DropDownList, setting Text selects the item with that text: a stored 30 selects
            // the second item. A value such as 45 matches none of the four, so nothing is
            // selected.
            comboBoxIdentifyMaxPeriodInDays.Text = _notifyLeftHandFK.NotifySettings.IdentifyMaxPeriodInDays.ToString();
            checkBoxIdentifyByCustomIdentifier.Checked = _notifyLeftHandFK.NotifySettings.IdentifyByCustomIdentifier;
            textBoxCustomIdentifierFormat.Text = _notifyLeftHandFK.NotifySettings.CustomIdentifierFormat;
            checkBoxIdentifyByCompanyName.Checked = _notifyLeftHandFK.NotifySettings.IdentifyByCompanyName;
            checkBoxIdentifyByPersonalData.Checked = _notifyLeftHandFK.NotifySettings.IdentifyByPersonalData;
            checkBoxIdentifyBySymbol.Checked = _notifyLeftHandFK.NotifySettings.IdentifyBySymbol;
            checkBoxIdentifyByNIP.Checked = _notifyLeftHandFK.NotifySettings.IdentifyByNIP;
            checkBoxIdentifyByEmail.Checked = _notifyLeftHandFK.NotifySettings.IdentifyByEmail;

            this.ucContractorAccountMapping1.LoadData(_notifyLeftHandFK.NotifySettings.ContractorAccountMapping);
        }

        /// <summary>
        /// Saves on every close, including the window's close box, because buttonOK only sets
        /// DialogResult. Closing the form has no path that drops the user's edits.
        /// </summary>
        private void FormNotifySettings_FormClosed(object sender, FormClosedEventArgs e) {
            SaveNotifySettings();
        }

        /// <summary>
        /// Mirror of the Load handler: each control's value goes back to the setting it was loaded
        /// from. The password is stored exactly as typed into the masked box.
        /// </summary>
        private void SaveNotifySettings() {
            _notifyLeftHandFK.NotifySettings.DatabaseConnectivity.Host = textBoxHost.Text;
            _notifyLeftHandFK.NotifySettings.DatabaseConnectivity.Database = textBoxDatabase.Text;
            _notifyLeftHandFK.NotifySettings.DatabaseConnectivity.UserLogin = textBoxUserLogin.Text;
            _notifyLeftHandFK.NotifySettings.DatabaseConnectivity.UserPassword = textBoxUserPassword.Text;

            _notifyLeftHandFK.NotifySettings.OperatorNazwa = textBoxOperatorNazwa.Text;
            _notifyLeftHandFK.NotifySettings.ImportCreditTransactions = checkBoxImportCreditTransactions.Checked;
            _notifyLeftHandFK.NotifySettings.ImportDebitTransactions = checkBoxImportDebitTransactions.Checked;
            _notifyLeftHandFK.NotifySettings.CreateBankStatement = checkBoxCreateBankStatement.Checked;
            // 0 is the first item ("dzienne"), 1 the second ("miesięczne"); -1 is stored if
            // nothing is selected.
            _notifyLeftHandFK.NotifySettings.BankStatementType = comboBoxBankStatementType.SelectedIndex;
            _notifyLeftHandFK.NotifySettings.TabelaKursuSymbol = textBoxTabelaKursuSymbol.Text;
            _notifyLeftHandFK.NotifySettings.ImportOnTransactionDate = checkBoxImportOnTransactionDate.Checked;
            _notifyLeftHandFK.NotifySettings.ImportOnlyPaymentDetails = checkBoxImportOnlyPaymentDetails.Checked;
            _notifyLeftHandFK.NotifySettings.BankStatementNumber = textBoxBankStatementNumber.Text;
            _notifyLeftHandFK.NotifySettings.ImportAccountNo = textBoxImportAccountNo.Text;
            _notifyLeftHandFK.NotifySettings.AssignStatusNameAfterImport = textBoxAssignStatusName.Text;
            _notifyLeftHandFK.NotifySettings.AssignGroupNameAfterImport = textBoxAssignGroupName.Text;
            _notifyLeftHandFK.NotifySettings.RokObrotowy = textBoxRokObrotowy.Text;
            _notifyLeftHandFK.NotifySettings.KontoKontrahentowOdbiorcy = textBoxKontoKontrahentowOdbiorcy.Text;
            _notifyLeftHandFK.NotifySettings.KontoKontrahentowDostawcow = textBoxKontoKontrahentowDostawcy.Text;

            _notifyLeftHandFK.NotifySettings.IdentifyByAccountNumber = checkBoxIdentifyByAccountNumber.Checked;
            _notifyLeftHandFK.NotifySettings.IdentifyByNumerDokumentu = checkBoxIdentifyByNumerDokumentu.Checked;
            _notifyLeftHandFK.NotifySettings.IdentifyByNumerZamowienia = checkBoxIdentifyByNumerZamowienia.Checked;
            // comboBoxIdentifyMaxPeriodInDays is a DropDownList, so its Text is one of "14", "30",
            // "60" or "90" once an item is selected. If the stored value matched none of them at
            // load, Text stays empty and the stored value is kept.
            int identifyMaxPeriodInDays;
            if (int.TryParse(comboBoxIdentifyMaxPeriodInDays.Text, out identifyMaxPeriodInDays))
                _notifyLeftHandFK.NotifySettings.IdentifyMaxPeriodInDays = identifyMaxPeriodInDays;
            _notifyLeftHandFK.NotifySettings.IdentifyByCustomIdentifier = checkBoxIdentifyByCustomIdentifier.Checked;
            _notifyLeftHandFK.NotifySettings.CustomIdentifierFormat = textBoxCustomIdentifierFormat.Text;
            _notifyLeftHandFK.NotifySettings.IdentifyByCompanyName = checkBoxIdentifyByCompanyName.Checked;
            _notifyLeftHandFK.NotifySettings.IdentifyByPersonalData = checkBoxIdentifyByPersonalData.Checked;
            _notifyLeftHandFK.NotifySettings.IdentifyBySymbol = checkBoxIdentifyBySymbol.Checked;
            _notifyLeftHandFK.NotifySettings.IdentifyByNIP = checkBoxIdentifyByNIP.Checked;
            _notifyLeftHandFK.NotifySettings.IdentifyByEmail = checkBoxIdentifyByEmail.Checked;
        }

        /// <summary>
        /// Saves first so that TestConnectivity uses the values currently in the boxes, not the
        /// ones loaded earlier; this also writes every other tab's edits.
        /// </summary>
        private void buttonTestConnectivity_Click(object sender, EventArgs e) {
            SaveNotifySettings();
            try {
                // The finally block restores the default cursor even when TestConnectivity throws.
                // When it returns false, this handler shows no message.
                Cursor.Current = Cursors.WaitCursor;
                if (_notifyLeftHandFK.TestConnectivity()) {
                    _notifyLeftHandFK.MsgBox("Połączenie poprawne.");
                }
            }
            finally {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Runs on every selection change, including the one made at load. Index 0 enables the
        /// transaction-date option; index 1 disables it but keeps its Checked value, which is still
        /// saved. Index -1 changes nothing.
        /// </summary>
        private void comboBoxBankStatementType_SelectedIndexChanged(object sender, EventArgs e) {
            if (comboBoxBankStatementType.SelectedIndex == 0) {
                checkBoxImportOnTransactionDate.Enabled = true;
            } else if (comboBoxBankStatementType.SelectedIndex == 1) {
                checkBoxImportOnTransactionDate.Enabled = false;
            }
        }

        /// <summary>
        /// The dialog is created with its defaults and disposed by the using block. Only an OK
        /// result replaces the database text; cancelling leaves it unchanged.
        /// </summary>
        private void buttonChooseDBFile_Click(object sender, EventArgs e) {
            using (OpenFileDialog openFileDialog = new OpenFileDialog()) {
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                    textBoxDatabase.Text = openFileDialog.FileName;
            }
        }

        /// <summary>
        /// Empty handler that InitializeComponent subscribes to the import tab's Click; deleting it
        /// also means removing that subscription.
        /// </summary>
        private void tabPageImportSettings_Click(object sender, EventArgs e) {

        }
    }
}
