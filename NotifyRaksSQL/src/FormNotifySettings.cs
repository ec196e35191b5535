/*
 * Copies the settings held by the NotifyRaksSQL instance into the controls on Load and writes them
 * back from the controls in SaveNotifySettings. SaveNotifySettings runs when the form closes and
 * before a connection test, so the settings object changes only at those points. The
 * bank-statement-type combo box enables or disables the transaction-date option, and the two
 * browse buttons put a chosen file path into a database text box.
 */
using INotify;
using System;
using System.Windows.Forms;

namespace dorvaRel
{
    public partial class FormNotifySettings : Form
    {
        /// <summary>
        /// Settings owner passed in by the caller; every load and save reads or writes its
        /// NotifySettings object.
        /// </summary>
        private NotifyRaksSQL _notifyRaksSQL;
        public FormNotifySettings(NotifyRaksSQL notifyRaksSQL)
        {
            // The controls must exist before the reference is stored, and Load runs after the
            // constructor, so the field is always set when Load reads it.
            InitializeComponent();
            _notifyRaksSQL = notifyRaksSQL;
        }

        private void FormNotifySettings_Load(object sender, EventArgs e)
        {
            Icon = Resource.dorvaRel;
            // The window title is built from the owner's gate name and version and replaces the
            // designer's "Ustawienia".
            this.Text = $"{_notifyRaksSQL.GateName} - wersja {_notifyRaksSQL.GateVer}";
            textBoxHost.Text = _notifyRaksSQL.NotifySettings.DatabaseConnectivity.Host;
            textBoxConfigDatabase.Text = _notifyRaksSQL.NotifySettings.DatabaseConnectivity.ConfigDatabase;
            textBoxDatabase.Text = _notifyRaksSQL.NotifySettings.DatabaseConnectivity.Database;
            textBoxUserLogin.Text = _notifyRaksSQL.NotifySettings.DatabaseConnectivity.UserLogin;
            textBoxUserPassword.Text = _notifyRaksSQL.NotifySettings.DatabaseConnectivity.UserPassword;
            textBoxOperatorNazwa.Text = _notifyRaksSQL.NotifySettings.OperatorNazwa;
            checkBoxImportCreditTransactions.Checked = _notifyRaksSQL.NotifySettings.ImportCreditTransactions;
            checkBoxImportDebitTransactions.Checked = _notifyRaksSQL.NotifySettings.ImportDebitTransactions;
            // The designer disables this box and nothing in this form enables it, so the loaded
            // value is written back unchanged.
            checkBoxCreateBankStatement.Checked = _notifyRaksSQL.NotifySettings.CreateBankStatement;
            // Assigning SelectedIndex raises SelectedIndexChanged, which sets whether the
            // transaction-date box is enabled before its Checked value is loaded on the next
            // lines. The list has two items, 0 for daily and 1 for monthly, and any stored value
            // other than -1, 0 or 1 throws ArgumentOutOfRangeException.
            comboBoxBankStatementType.SelectedIndex = _notifyRaksSQL.NotifySettings.BankStatementType;
            textBoxTabelaKursuSymbol.Text = _notifyRaksSQL.NotifySettings.TabelaKursuSymbol;
            checkBoxImportOnTransactionDate.Checked = _notifyRaksSQL.NotifySettings.ImportOnTransactionDate;
            checkBoxImportOnlyPaymentDetails.Checked = _notifyRaksSQL.NotifySettings.ImportOnlyPaymentDetails;
            textBoxSymbolDokumentu.Text = _notifyRaksSQL.NotifySettings.SymbolDokumentu;
            textBoxBankStatementNumber.Text = _notifyRaksSQL.NotifySettings.BankStatementNumber;
            textBoxImportAccountNo.Text = _notifyRaksSQL.NotifySettings.ImportAccountNo;
            checkBoxSetFlagRozrachunekPrzelewy.Checked = _notifyRaksSQL.NotifySettings.SetFlagRozrachunekPrzelewy;
            checkBoxSetFlagRozrachunekPozostale.Checked = _notifyRaksSQL.NotifySettings.SetFlagRozrachunekPozostale;
            checkBoxSetKategoria.Checked = _notifyRaksSQL.NotifySettings.SetKategoria;
            textBoxKategoriaOperacji.Text = _notifyRaksSQL.NotifySettings.KategoriaOperacji;
            textBoxAssignStatusName.Text = _notifyRaksSQL.NotifySettings.AssignStatusNameAfterImport;
            textBoxAssignGroupName.Text = _notifyRaksSQL.NotifySettings.AssignGroupNameAfterImport;
            checkBoxIdentifyByAccountNumber.Checked = _notifyRaksSQL.NotifySettings.IdentifyByAccountNumber;
            checkBoxIdentifyByDokumentHandlowy.Checked = _notifyRaksSQL.NotifySettings.IdentifyByDokumentFinansowy;
            checkBoxIdentifyByNumerZamowienia.Checked = _notifyRaksSQL.NotifySettings.IdentifyByNumerZamowienia;
            // The number is matched through Text, not an index: a stored 30 selects the item "30",
            // because the items are the strings 14, 30, 60 and 90.
            comboBoxIdentifyMaxPeriodInDays.Text = _notifyRaksSQL.NotifySettings.IdentifyMaxPeriodInDays.ToString();
            checkBoxIdentifyByCustomIdentifier.Checked = _notifyRaksSQL.NotifySettings.IdentifyByCustomIdentifier;
            textBoxCustomIdentifierFormat.Text = _notifyRaksSQL.NotifySettings.CustomIdentifierFormat;
            checkBoxIdentifyByCompanyName.Checked = _notifyRaksSQL.NotifySettings.IdentifyByCompanyName;
            checkBoxIdentifyByCompanyNameShort.Checked = _notifyRaksSQL.NotifySettings.IdentifyByCompanyNameShort;
            checkBoxIdentifyByPersonalData.Checked = _notifyRaksSQL.NotifySettings.IdentifyByPersonalData;
            checkBoxIdentifyByNIP.Checked = _notifyRaksSQL.NotifySettings.IdentifyByNIP;
            checkBoxIdentifyByEmail.Checked = _notifyRaksSQL.NotifySettings.IdentifyByEmail;
            // The mapping grid gets its rows from the settings' ContractorAccountMapping through
            // the user control's own LoadData.
            ucContractorAccountMapping1.LoadData(_notifyRaksSQL.NotifySettings.ContractorAccountMapping);
        }

        /// <summary>
        /// FormClosed fires on every close, whether from OK or from the window's close box, so both
        /// paths save the current control values.
        /// </summary>
        private void FormNotifySettings_FormClosed(object sender, FormClosedEventArgs e)
        {
            SaveNotifySettings();
        }

        /// <summary>
        /// This is the reverse of the Load mapping, control by control. Because the values go
        /// straight into the shared settings object, the connection test and anything else reading
        /// NotifySettings sees them right away.
        /// </summary>
        private void SaveNotifySettings()
        {
            _notifyRaksSQL.NotifySettings.DatabaseConnectivity.Host = textBoxHost.Text;
            _notifyRaksSQL.NotifySettings.DatabaseConnectivity.ConfigDatabase = textBoxConfigDatabase.Text;
            _notifyRaksSQL.NotifySettings.DatabaseConnectivity.Database = textBoxDatabase.Text;
            _notifyRaksSQL.NotifySettings.DatabaseConnectivity.UserLogin = textBoxUserLogin.Text;
            _notifyRaksSQL.NotifySettings.DatabaseConnectivity.UserPassword = textBoxUserPassword.Text;
            _notifyRaksSQL.NotifySettings.OperatorNazwa = textBoxOperatorNazwa.Text;
            _notifyRaksSQL.NotifySettings.ImportCreditTransactions = checkBoxImportCreditTransactions.Checked;
            _notifyRaksSQL.NotifySettings.ImportDebitTransactions = checkBoxImportDebitTransactions.Checked;
            _notifyRaksSQL.NotifySettings.CreateBankStatement = checkBoxCreateBankStatement.Checked;
            // A SelectedIndex of -1, meaning nothing is selected, would be stored as is; after a
            // load of 0 or 1 the DropDownList keeps a selection.
            _notifyRaksSQL.NotifySettings.BankStatementType = comboBoxBankStatementType.SelectedIndex;
            _notifyRaksSQL.NotifySettings.ImportOnTransactionDate = checkBoxImportOnTransactionDate.Checked;
            _notifyRaksSQL.NotifySettings.ImportOnlyPaymentDetails = checkBoxImportOnlyPaymentDetails.Checked;
            _notifyRaksSQL.NotifySettings.SymbolDokumentu = textBoxSymbolDokumentu.Text;
            _notifyRaksSQL.NotifySettings.BankStatementNumber = textBoxBankStatementNumber.Text;
            _notifyRaksSQL.NotifySettings.TabelaKursuSymbol = textBoxTabelaKursuSymbol.Text;
            _notifyRaksSQL.NotifySettings.ImportAccountNo = textBoxImportAccountNo.Text;
            _notifyRaksSQL.NotifySettings.SetFlagRozrachunekPrzelewy = checkBoxSetFlagRozrachunekPrzelewy.Checked;
            _notifyRaksSQL.NotifySettings.SetFlagRozrachunekPozostale = checkBoxSetFlagRozrachunekPozostale.Checked;
            _notifyRaksSQL.NotifySettings.SetKategoria = checkBoxSetKategoria.Checked;
            _notifyRaksSQL.NotifySettings.KategoriaOperacji = textBoxKategoriaOperacji.Text;
            _notifyRaksSQL.NotifySettings.AssignStatusNameAfterImport = textBoxAssignStatusName.Text;
            _notifyRaksSQL.NotifySettings.AssignGroupNameAfterImport = textBoxAssignGroupName.Text;
            _notifyRaksSQL.NotifySettings.IdentifyByAccountNumber = checkBoxIdentifyByAccountNumber.Checked;
            _notifyRaksSQL.NotifySettings.IdentifyByDokumentFinansowy = checkBoxIdentifyByDokumentHandlowy.Checked;
            _notifyRaksSQL.NotifySettings.IdentifyByNumerZamowienia = checkBoxIdentifyByNumerZamowienia.Checked;
            // The combo box is a DropDownList, so Text is one of 14, 30, 60 or 90, or empty if the
            // stored value matched no item at load; an empty Text keeps the stored value as it is.
            int identifyMaxPeriodInDays;
            if (int.TryParse(comboBoxIdentifyMaxPeriodInDays.Text, out identifyMaxPeriodInDays))
                _notifyRaksSQL.NotifySettings.IdentifyMaxPeriodInDays = identifyMaxPeriodInDays;
            _notifyRaksSQL.NotifySettings.IdentifyByCustomIdentifier = checkBoxIdentifyByCustomIdentifier.Checked;
            _notifyRaksSQL.NotifySettings.CustomIdentifierFormat = textBoxCustomIdentifierFormat.Text;
            _notifyRaksSQL.NotifySettings.IdentifyByCompanyName = checkBoxIdentifyByCompanyName.Checked;
            _notifyRaksSQL.NotifySettings.IdentifyByCompanyNameShort = checkBoxIdentifyByCompanyNameShort.Checked;
            _notifyRaksSQL.NotifySettings.IdentifyByPersonalData = checkBoxIdentifyByPersonalData.Checked;
            _notifyRaksSQL.NotifySettings.IdentifyByNIP = checkBoxIdentifyByNIP.Checked;
            _notifyRaksSQL.NotifySettings.IdentifyByEmail = checkBoxIdentifyByEmail.Checked;
        }

        private void buttonTestConnectivity_Click(object sender, EventArgs e)
        {
            // Saving first makes TestConnectivity use the host, databases and login now in the
            // text boxes rather than the values loaded when the form opened.
            SaveNotifySettings();
            try
            {
                // The finally block puts the default cursor back even if TestConnectivity throws.
                Cursor.Current = Cursors.WaitCursor;
                // Only a true result shows a message here; a false result shows nothing from this
                // method.
                if (_notifyRaksSQL.TestConnectivity())
                {
                    _notifyRaksSQL.MsgBox("Połączenie poprawne.");
                }
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Daily statements (index 0) allow dating each statement by the posting date, while
        /// monthly statements (index 1) disable that box. Disabling does not clear Checked, so the
        /// saved flag keeps whatever state the box had. Index -1 leaves the box as it is.
        /// </summary>
        private void comboBoxBankStatementType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBoxBankStatementType.SelectedIndex == 0)
            {
                checkBoxImportOnTransactionDate.Enabled = true;
                return;
            }
            if (comboBoxBankStatementType.SelectedIndex == 1)
            {
                checkBoxImportOnTransactionDate.Enabled = false;
            }
        }

        private void buttonChooseDBFile_Click(object sender, EventArgs e)
        {
            // The using block disposes the dialog after it closes. No filter or start folder is
            // set, so any file can be picked.
            using (OpenFileDialog openFileDialog = new OpenFileDialog())
            {
                // Cancelling leaves the company database path unchanged.
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    textBoxDatabase.Text = openFileDialog.FileName;
                }
            }
        }

        private void buttonChooseConfigDBFile_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog openFileDialog = new OpenFileDialog())
            {
                // The same pattern as the company database button, but the path goes into the
                // global configuration database field.
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    textBoxConfigDatabase.Text = openFileDialog.FileName;
                }
            }
        }
    }
}
