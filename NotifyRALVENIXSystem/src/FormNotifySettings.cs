/*
 * Lets a user view and edit the NotifySettings of the NotifyRALVENIXSystem handed to the
 * constructor, across tabs for database connection, import options, contractor identification and
 * contractor mapping. On Load each setting is copied into its control, and SaveNotifySettings
 * copies the control values back onto the same settings object. That write-back runs whenever the
 * form closes and also before a connection test, so the test uses what is on screen. The statement
 * type combo decides whether the transaction-date option can be changed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using dorvaRel;
using INotify;
using INotify.StatementExportNotify;

namespace dorvaRel
{
    public partial class FormNotifySettings : Form
    {
        /// <summary>
        /// Shared with the caller; every read and write in this form goes through its
        /// NotifySettings.
        /// </summary>
        private NotifyRALVENIXSystem _notifyRALVENIXSystem;

        /// <summary>
        /// InitializeComponent must run first so the controls exist before Load fills them.
        /// </summary>
        public FormNotifySettings(NotifyRALVENIXSystem notifyRALVENIXSystem)
        {
            InitializeComponent();

            this._notifyRALVENIXSystem = notifyRALVENIXSystem;
        }

        private void FormNotifySettings_Load(object sender, EventArgs e)
        {
            this.Icon = INotify.Resource.dorvaRel;
            // The caption shows the gate name and version instead of the designer's fixed title.
            this.Text = string.Format("{0} - wersja {1}", this._notifyRALVENIXSystem.GateName, this._notifyRALVENIXSystem.GateVer);

            // The password is copied into a masked box, so it is shown only as asterisks.
            textBoxHost.Text = _notifyRALVENIXSystem.NotifySettings.DatabaseConnectivity.Host;
            textBoxDatabase.Text = _notifyRALVENIXSystem.NotifySettings.DatabaseConnectivity.Database;
            textBoxUserLogin.Text = _notifyRALVENIXSystem.NotifySettings.DatabaseConnectivity.UserLogin;
            textBoxUserPassword.Text = _notifyRALVENIXSystem.NotifySettings.DatabaseConnectivity.UserPassword;

            checkBoxImportCreditTransactions.Checked = _notifyRALVENIXSystem.NotifySettings.ImportCreditTransactions;
            checkBoxImportDebitTransactions.Checked = _notifyRALVENIXSystem.NotifySettings.ImportDebitTransactions;
            checkBoxCreateBankStatement.Checked = _notifyRALVENIXSystem.NotifySettings.CreateBankStatement;
            // The stored type is the combo index: 0 is daily, 1 is monthly. The combo starts at
            // -1, so this assignment raises SelectedIndexChanged and sets whether the
            // transaction-date box is enabled. A value outside 0..1 makes the assignment throw.
            comboBoxBankStatementType.SelectedIndex = _notifyRALVENIXSystem.NotifySettings.BankStatementType;
            textBoxTabelaKursuSymbol.Text = _notifyRALVENIXSystem.NotifySettings.TabelaKursuSymbol;

            checkBoxImportOnTransactionDate.Checked = _notifyRALVENIXSystem.NotifySettings.ImportOnTransactionDate;
            checkBoxImportOnlyPaymentDetails.Checked = _notifyRALVENIXSystem.NotifySettings.ImportOnlyPaymentDetails;
            textBoxBankStatementNumber.Text = _notifyRALVENIXSystem.NotifySettings.BankStatementNumber;
            textBoxImportAccountNo.Text = _notifyRALVENIXSystem.NotifySettings.ImportAccountNo;

            checkBoxIdentifyByAccountNumber.Checked = _notifyRALVENIXSystem.NotifySettings.IdentifyByAccountNumber;
            checkBoxIdentifyByDokumentHandlowy.Checked = _notifyRALVENIXSystem.NotifySettings.IdentifyByDokumentHandlowy;
            checkBoxIdentifyByNumerZamowienia.Checked = _notifyRALVENIXSystem.NotifySettings.IdentifyByNumerZamowienia;
            // Matching is by item text, so a stored 30 selects the "30" entry; the list offers
            // only 14, 30, 60 and 90.
            comboBoxIdentifyMaxPeriodInDays.Text = _notifyRALVENIXSystem.NotifySettings.IdentifyMaxPeriodInDays.ToString();
            checkBoxIdentifyByCustomIdentifier.Checked = _notifyRALVENIXSystem.NotifySettings.IdentifyByCustomIdentifier;
            textBoxCustomIdentifierFormat.Text = _notifyRALVENIXSystem.NotifySettings.CustomIdentifierFormat;
            checkBoxIdentifyByCompanyName.Checked = _notifyRALVENIXSystem.NotifySettings.IdentifyByCompanyName;
            checkBoxIdentifyByCompanyNameShort.Checked = _notifyRALVENIXSystem.NotifySettings.IdentifyByCompanyNameShort;
            checkBoxIdentifyByPersonalData.Checked = _notifyRALVENIXSystem.NotifySettings.IdentifyByPersonalData;
            checkBoxIdentifyByNIP.Checked = _notifyRALVENIXSystem.NotifySettings.IdentifyByNIP;
            checkBoxIdentifyByEmail.Checked = _notifyRALVENIXSystem.NotifySettings.IdentifyByEmail;

            textBoxAssignStatusName.Text = _notifyRALVENIXSystem.NotifySettings.AssignStatusNameAfterImport;
            textBoxAssignGroupName.Text = _notifyRALVENIXSystem.NotifySettings.AssignGroupNameAfterImport;

            // The mapping list is handed to the user control, which handles it on the last tab.
            ucContractorAccountMapping1.LoadData(_notifyRALVENIXSystem.NotifySettings.ContractorAccountMapping);
        }

        /// <summary>
        /// FormClosed runs however the dialog is closed, by OK or by the window's close box, so
        /// edits are written back in both cases.
        /// </summary>
        private void FormNotifySettings_FormClosed(object sender, FormClosedEventArgs e)
        {
            this.SaveNotifySettings();
        }

        /// <summary>
        /// Mirrors the Load handler field by field for the database, import and identification
        /// settings, writing the current control values straight onto the shared settings object.
        /// </summary>
        private void SaveNotifySettings()
        {
            _notifyRALVENIXSystem.NotifySettings.DatabaseConnectivity.Host = this.textBoxHost.Text;
            _notifyRALVENIXSystem.NotifySettings.DatabaseConnectivity.Database = this.textBoxDatabase.Text;
            _notifyRALVENIXSystem.NotifySettings.DatabaseConnectivity.UserLogin = this.textBoxUserLogin.Text;
            _notifyRALVENIXSystem.NotifySettings.DatabaseConnectivity.UserPassword = this.textBoxUserPassword.Text;
                                                           
            _notifyRALVENIXSystem.NotifySettings.ImportCreditTransactions = this.checkBoxImportCreditTransactions.Checked;
            _notifyRALVENIXSystem.NotifySettings.ImportDebitTransactions = this.checkBoxImportDebitTransactions.Checked;
            _notifyRALVENIXSystem.NotifySettings.CreateBankStatement = this.checkBoxCreateBankStatement.Checked;
            // Saved as an index, so the order of the combo items must match the meaning of
            // BankStatementType; -1 is stored if nothing is selected.
            _notifyRALVENIXSystem.NotifySettings.BankStatementType = this.comboBoxBankStatementType.SelectedIndex;
            _notifyRALVENIXSystem.NotifySettings.TabelaKursuSymbol = this.textBoxTabelaKursuSymbol.Text;
            _notifyRALVENIXSystem.NotifySettings.ImportOnTransactionDate = this.checkBoxImportOnTransactionDate.Checked;
            _notifyRALVENIXSystem.NotifySettings.ImportOnlyPaymentDetails = this.checkBoxImportOnlyPaymentDetails.Checked;
            _notifyRALVENIXSystem.NotifySettings.BankStatementNumber = this.textBoxBankStatementNumber.Text;
            _notifyRALVENIXSystem.NotifySettings.ImportAccountNo = this.textBoxImportAccountNo.Text;

            _notifyRALVENIXSystem.NotifySettings.IdentifyByAccountNumber = this.checkBoxIdentifyByAccountNumber.Checked;
            _notifyRALVENIXSystem.NotifySettings.IdentifyByDokumentHandlowy = this.checkBoxIdentifyByDokumentHandlowy.Checked;
            _notifyRALVENIXSystem.NotifySettings.IdentifyByNumerZamowienia = this.checkBoxIdentifyByNumerZamowienia.Checked;
            // The combo is a DropDownList holding 14, 30, 60 and 90, so Text is expected to be one
            // of those. If no item is selected and Text is empty, the stored value is kept.
            int identifyMaxPeriodInDays;
            if (int.TryParse(this.comboBoxIdentifyMaxPeriodInDays.Text, out identifyMaxPeriodInDays))
                _notifyRALVENIXSystem.NotifySettings.IdentifyMaxPeriodInDays = identifyMaxPeriodInDays;
            _notifyRALVENIXSystem.NotifySettings.IdentifyByCustomIdentifier = this.checkBoxIdentifyByCustomIdentifier.Checked;
            _notifyRALVENIXSystem.NotifySettings.CustomIdentifierFormat = this.textBoxCustomIdentifierFormat.Text;
            _notifyRALVENIXSystem.NotifySettings.IdentifyByCompanyName = this.checkBoxIdentifyByCompanyName.Checked;
            _notifyRALVENIXSystem.NotifySettings.IdentifyByCompanyNameShort = this.checkBoxIdentifyByCompanyNameShort.Checked;
            _notifyRALVENIXSystem.NotifySettings.IdentifyByPersonalData = this.checkBoxIdentifyByPersonalData.Checked;
            _notifyRALVENIXSystem.NotifySettings.IdentifyByNIP = this.checkBoxIdentifyByNIP.Checked;
            _notifyRALVENIXSystem.NotifySettings.IdentifyByEmail = this.checkBoxIdentifyByEmail.Checked;

            _notifyRALVENIXSystem.NotifySettings.AssignStatusNameAfterImport = this.textBoxAssignStatusName.Text;
            _notifyRALVENIXSystem.NotifySettings.AssignGroupNameAfterImport = this.textBoxAssignGroupName.Text;
        }

        private void buttonTestConnectivity_Click(object sender, EventArgs e)
        {
            // Saving first means TestConnectivity reads the host, database and credentials as they
            // are typed now, not the values from when the form opened.
            this.SaveNotifySettings();
            
            try
            {
                // The wait cursor is reset in the finally block, so it is restored even if the
                // test throws.
                Cursor.Current = Cursors.WaitCursor;

                // Only a successful test shows a message here; a false result leaves the form
                // silent.
                if (_notifyRALVENIXSystem.TestConnectivity())
                {
                    _notifyRALVENIXSystem.MsgBox("Połączenie poprawne.");
                }

            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Only indexes 0 and 1 change anything; index -1 leaves the checkbox state as it was.
        /// </summary>
        private void comboBoxBankStatementType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // jezeli wyciag dzienny to nie przenoimy na okres nizszy niz 1 dzien
            if (this.comboBoxBankStatementType.SelectedIndex == 0)
            {
                // With daily statements, each statement can follow the transaction's booking date.
                this.checkBoxImportOnTransactionDate.Enabled = true;
            }
            // jezeli wyciagi miesieczne to przenosimy na rozny okres
            else if (this.comboBoxBankStatementType.SelectedIndex == 1)
            {
                // With monthly statements, the per-day booking date option does not apply, so it
                // is locked; its Checked value is still saved.
                this.checkBoxImportOnTransactionDate.Enabled = false;
            }
        }

        /// <summary>
        /// The dialog is disposed by the using block whether or not a file was chosen.
        /// </summary>
        private void buttonChooseDBFile_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog openFileDlg = new OpenFileDialog())
            {
                if (openFileDlg.ShowDialog() == DialogResult.OK)
                {
                    // The full chosen path replaces the database field; cancelling leaves the
                    // field unchanged.
                    this.textBoxDatabase.Text = openFileDlg.FileName;
                }
            }
        }

        private void tabPageImportSettings_Click(object sender, EventArgs e)
        {

        }
    }
}
