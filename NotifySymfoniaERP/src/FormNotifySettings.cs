/*
 * Copies the gate's NotifySettings into the form's controls when it loads and writes them back
 * when it closes, so every edit goes straight into the NotifySymfoniaERP instance given to the
 * constructor. FormNotifySettings_Load and SaveNotifySettings mirror each other field by field,
 * and two combos convert between stored numbers and list positions. The connection test saves the
 * fields first, and the bank statement type combo decides whether the transaction date checkbox
 * can be used.
 */
using INotify;
using System;
using System.Drawing;
using System.Windows.Forms;
using INotify.StatementExportNotify;

namespace dorvaRel
{
    public partial class FormNotifySettings : Form
    {
        /// <summary>
        /// The gate whose NotifySettings this form reads and changes in place; set once in the
        /// constructor and used by every handler.
        /// </summary>
        NotifySymfoniaERP _notifySymfoniaERP;

        public FormNotifySettings(NotifySymfoniaERP notifySymfoniaERP)
        {
            // Builds the controls and wires Load and FormClosed first, so the reference stored
            // below is already set before Load can read it.
            InitializeComponent();

            _notifySymfoniaERP = notifySymfoniaERP;
        }

        private void FormNotifySettings_Load(object sender, EventArgs e)
        {
            this.Icon = INotify.Resource.dorvaRel;

            // The window title shows the gate name and version, e.g. "{GateName} - wersja
            // {GateVer}".
            this.Text = string.Format("{0} - wersja {1}", _notifySymfoniaERP.GateName, _notifySymfoniaERP.GateVer);

            textBoxHost.Text = _notifySymfoniaERP.NotifySettings.DatabaseConnectivity.Host;
            textBoxDatabase.Text = _notifySymfoniaERP.NotifySettings.DatabaseConnectivity.Database;
            textBoxUserLogin.Text = _notifySymfoniaERP.NotifySettings.DatabaseConnectivity.UserLogin;
            textBoxUserPassword.Text = _notifySymfoniaERP.NotifySettings.DatabaseConnectivity.UserPassword;
            textBoxRokKsiegowy.Text = _notifySymfoniaERP.NotifySettings.RokKsiegowy;
            textBoxOperatorNazwa.Text = _notifySymfoniaERP.NotifySettings.OperatorNazwa;
            // The combo is a DropDownList, so this text only selects an item when it equals one of
            // the listed versions.
            comboBoxWersjaBazy.Text = _notifySymfoniaERP.NotifySettings.WersjaBazy;
            textBoxScriptSQLBeforeImportTransaction.Text = _notifySymfoniaERP.NotifySettings.ScriptSQLBeforeImportTransaction;
            checkBoxImportCreditTransactions.Checked = _notifySymfoniaERP.NotifySettings.ImportCreditTransactions;
            checkBoxImportDebitTransactions.Checked = _notifySymfoniaERP.NotifySettings.ImportDebitTransactions;
            checkBoxCreateBankStatement.Checked = _notifySymfoniaERP.NotifySettings.CreateBankStatement;
            // Setting SelectedIndex raises comboBoxBankStatementType_SelectedIndexChanged, so the
            // transaction date checkbox gets enabled or disabled as soon as the form loads. The
            // stored value must be -1, 0 or 1; WinForms throws ArgumentOutOfRangeException for any
            // other index.
            comboBoxBankStatementType.SelectedIndex = _notifySymfoniaERP.NotifySettings.BankStatementType;
            checkBoxImportOnTransactionDate.Checked = _notifySymfoniaERP.NotifySettings.ImportOnTransactionDate;
            checkBoxImportOnlyPaymentDetails.Checked = _notifySymfoniaERP.NotifySettings.ImportOnlyPaymentDetails;
            checkBoxImportWithNoteData.Checked = _notifySymfoniaERP.NotifySettings.ImportWithNoteData;
            comboBoxWrzozecDokumentu.Text = _notifySymfoniaERP.NotifySettings.WzorzecDokumentu;
            textBoxSymbolDokumentu.Text = _notifySymfoniaERP.NotifySettings.SymbolDokumentu;
            textBoxBankStatementNumber.Text = _notifySymfoniaERP.NotifySettings.BankStatementNumber;
            textBoxKontoKontrahentowOdbiorcy.Text = _notifySymfoniaERP.NotifySettings.KontoKontrahentowOdbiorcy;
            textBoxKontoKontrahentowDostawcy.Text = _notifySymfoniaERP.NotifySettings.KontoKontrahentowDostawcow;
            textBoxKontoKontrahentowTechniczne.Text = _notifySymfoniaERP.NotifySettings.KontoKontrahentowTechniczne;
            textBoxKontoKsiegowe.Text = _notifySymfoniaERP.NotifySettings.KontoKsiegowe;
            textBoxKontoPracownikow.Text = _notifySymfoniaERP.NotifySettings.KontoPracownikow;
            // TypKursu is stored 1-based while the list is 0-based: TypKursu 1 selects "Kupna" at
            // index 0, and 3 selects "Średni" at index 2. A stored 0 gives -1, which means no
            // selection; 5 or more would throw.
            comboBoxTypKursu.SelectedIndex = _notifySymfoniaERP.NotifySettings.TypKursu - 1;
            textBoxTabelaKursuSymbol.Text = _notifySymfoniaERP.NotifySettings.TabelaKursuSymbol;
            checkBoxIdentifyByAccountNumber.Checked = _notifySymfoniaERP.NotifySettings.IdentifyByAccountNumber;
            checkBoxIdentifyByDokumentHandlowy.Checked = _notifySymfoniaERP.NotifySettings.IdentifyByDokumentHandlowy;
            // The number is turned into text so it can match one of the list items, e.g. 30
            // selects "30".
            comboBoxIdentifyMaxPeriodInDays.Text = _notifySymfoniaERP.NotifySettings.IdentifyMaxPeriodInDays.ToString();
            textBoxFormatDokumentuHandlowego.Text = _notifySymfoniaERP.NotifySettings.FormatDokumentuHandlowego;
            checkBoxIdentifyByCompanyName.Checked = _notifySymfoniaERP.NotifySettings.IdentifyByCompanyName;
            checkBoxIdentifyByPersonalData.Checked = _notifySymfoniaERP.NotifySettings.IdentifyByPersonalData;
            checkBoxIdentifyByNIP.Checked = _notifySymfoniaERP.NotifySettings.IdentifyByNIP;
            checkBoxIdentifyBySymbol.Checked = _notifySymfoniaERP.NotifySettings.IdentifyBySymbol;
            checkBoxIdentifyByEmail.Checked = _notifySymfoniaERP.NotifySettings.IdentifyByEmail;
            checkBoxRozliczajByDokumentHandlowy.Checked = _notifySymfoniaERP.NotifySettings.RozliczajByDokumentHandlowy;
            checkBoxRozliczajByKwota.Checked = _notifySymfoniaERP.NotifySettings.RozliczajByKwota;
            textBoxAssignStatusName.Text = _notifySymfoniaERP.NotifySettings.AssignStatusNameAfterImport;
            textBoxAssignStatusNameDlaRozliczonych.Text = _notifySymfoniaERP.NotifySettings.AssignStatusNameDlaRozliczonych;
            textBoxAssignGroupName.Text = _notifySymfoniaERP.NotifySettings.AssignGroupNameAfterImport;

            // Enables the direct-to-account mapping option before the data and flag are loaded.
            ucContractorAccountMapping1.EnableMapToKontoKsiegowe(true);
            ucContractorAccountMapping1.LoadData(_notifySymfoniaERP.NotifySettings.ContractorAccountMapping);
            // The flag is set after LoadData. Only this flag is read back from the control in
            // SaveNotifySettings.
            ucContractorAccountMapping1.MapToKontoKsiegowe = _notifySymfoniaERP.NotifySettings.MapujBezposrednioNaKontoKsiegowe;
        }

        /// <summary>
        /// Runs on every close, whether through OK or the window's close box, because neither the
        /// close reason nor DialogResult is checked. Closing the window therefore always keeps the
        /// edits.
        /// </summary>
        private void FormNotifySettings_FormClosed(object sender, FormClosedEventArgs e)
        {
            SaveNotifySettings();
        }

        /// <summary>
        /// Writes each control back into the same NotifySettings property that
        /// FormNotifySettings_Load read it from. A field added to one method needs the matching
        /// line in the other.
        /// </summary>
        private void SaveNotifySettings()
        {
            _notifySymfoniaERP.NotifySettings.DatabaseConnectivity.Host = textBoxHost.Text;
            _notifySymfoniaERP.NotifySettings.DatabaseConnectivity.Database = textBoxDatabase.Text;
            _notifySymfoniaERP.NotifySettings.DatabaseConnectivity.UserLogin = textBoxUserLogin.Text;
            // The masked password box gives back its plain text here, which is what is stored.
            _notifySymfoniaERP.NotifySettings.DatabaseConnectivity.UserPassword = textBoxUserPassword.Text;
            _notifySymfoniaERP.NotifySettings.RokKsiegowy = textBoxRokKsiegowy.Text;
            _notifySymfoniaERP.NotifySettings.OperatorNazwa = textBoxOperatorNazwa.Text;
            _notifySymfoniaERP.NotifySettings.WersjaBazy = comboBoxWersjaBazy.Text;
            _notifySymfoniaERP.NotifySettings.ScriptSQLBeforeImportTransaction = textBoxScriptSQLBeforeImportTransaction.Text;
            _notifySymfoniaERP.NotifySettings.ImportCreditTransactions = checkBoxImportCreditTransactions.Checked;
            _notifySymfoniaERP.NotifySettings.ImportDebitTransactions = checkBoxImportDebitTransactions.Checked;
            // checkBoxCreateBankStatement is disabled in the designer, so this writes back the
            // value loaded from settings unless code elsewhere changes it.
            _notifySymfoniaERP.NotifySettings.CreateBankStatement = checkBoxCreateBankStatement.Checked;
            _notifySymfoniaERP.NotifySettings.BankStatementType = comboBoxBankStatementType.SelectedIndex;
            // The value is stored even while the checkbox is disabled for monthly statements, so
            // it keeps whatever it held before.
            _notifySymfoniaERP.NotifySettings.ImportOnTransactionDate = checkBoxImportOnTransactionDate.Checked;
            _notifySymfoniaERP.NotifySettings.ImportOnlyPaymentDetails = checkBoxImportOnlyPaymentDetails.Checked;
            _notifySymfoniaERP.NotifySettings.ImportWithNoteData = checkBoxImportWithNoteData.Checked;
            _notifySymfoniaERP.NotifySettings.WzorzecDokumentu = comboBoxWrzozecDokumentu.Text;
            _notifySymfoniaERP.NotifySettings.SymbolDokumentu = textBoxSymbolDokumentu.Text;
            _notifySymfoniaERP.NotifySettings.BankStatementNumber = textBoxBankStatementNumber.Text;
            _notifySymfoniaERP.NotifySettings.KontoKontrahentowOdbiorcy = textBoxKontoKontrahentowOdbiorcy.Text;
            _notifySymfoniaERP.NotifySettings.KontoKontrahentowDostawcow = textBoxKontoKontrahentowDostawcy.Text;
            _notifySymfoniaERP.NotifySettings.KontoKontrahentowTechniczne = textBoxKontoKontrahentowTechniczne.Text;
            _notifySymfoniaERP.NotifySettings.KontoKsiegowe = textBoxKontoKsiegowe.Text;
            _notifySymfoniaERP.NotifySettings.KontoPracownikow = textBoxKontoPracownikow.Text;
            // Reverses the shift in Load: index 1 ("Sprzedaży") is stored as 2, and no selection
            // (-1) is stored as 0.
            _notifySymfoniaERP.NotifySettings.TypKursu = comboBoxTypKursu.SelectedIndex + 1;
            _notifySymfoniaERP.NotifySettings.TabelaKursuSymbol = textBoxTabelaKursuSymbol.Text;
            _notifySymfoniaERP.NotifySettings.IdentifyByAccountNumber = checkBoxIdentifyByAccountNumber.Checked;
            _notifySymfoniaERP.NotifySettings.IdentifyByDokumentHandlowy = checkBoxIdentifyByDokumentHandlowy.Checked;
            // The combo is a DropDownList, so its Text is always one of 14, 30, 60 or 90, or empty
            // when nothing matched on load. An empty Text keeps the stored value.
            int identifyMaxPeriodInDays;
            if (int.TryParse(comboBoxIdentifyMaxPeriodInDays.Text, out identifyMaxPeriodInDays))
                _notifySymfoniaERP.NotifySettings.IdentifyMaxPeriodInDays = identifyMaxPeriodInDays;
            _notifySymfoniaERP.NotifySettings.FormatDokumentuHandlowego = textBoxFormatDokumentuHandlowego.Text;
            _notifySymfoniaERP.NotifySettings.IdentifyByCompanyName = checkBoxIdentifyByCompanyName.Checked;
            _notifySymfoniaERP.NotifySettings.IdentifyByPersonalData = checkBoxIdentifyByPersonalData.Checked;
            _notifySymfoniaERP.NotifySettings.IdentifyByNIP = checkBoxIdentifyByNIP.Checked;
            _notifySymfoniaERP.NotifySettings.IdentifyBySymbol = checkBoxIdentifyBySymbol.Checked;
            _notifySymfoniaERP.NotifySettings.IdentifyByEmail = checkBoxIdentifyByEmail.Checked;
            _notifySymfoniaERP.NotifySettings.RozliczajByDokumentHandlowy = checkBoxRozliczajByDokumentHandlowy.Checked;
            _notifySymfoniaERP.NotifySettings.RozliczajByKwota = checkBoxRozliczajByKwota.Checked;
            _notifySymfoniaERP.NotifySettings.AssignStatusNameAfterImport = textBoxAssignStatusName.Text;
            _notifySymfoniaERP.NotifySettings.AssignStatusNameDlaRozliczonych = textBoxAssignStatusNameDlaRozliczonych.Text;
            _notifySymfoniaERP.NotifySettings.AssignGroupNameAfterImport = textBoxAssignGroupName.Text;
            // The mapping control is read last, for its MapToKontoKsiegowe flag only.
            _notifySymfoniaERP.NotifySettings.MapujBezposrednioNaKontoKsiegowe = ucContractorAccountMapping1.MapToKontoKsiegowe;
        }

        private void buttonTestConnectivity_Click(object sender, EventArgs e)
        {
            // Copies the on-screen values into NotifySettings first, so TestConnectivity runs on
            // the same instance now holding what the user typed. This also commits the edits
            // before the form closes.
            SaveNotifySettings();

            try
            {
                // The wait cursor is restored in the finally block, even when TestConnectivity
                // throws.
                Cursor.Current = Cursors.WaitCursor;

                // A message is shown here only on success; a false result shows nothing from this
                // handler.
                if (_notifySymfoniaERP.TestConnectivity())
                {
                    _notifySymfoniaERP.MsgBox("Połączenie poprawne.");
                }
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Index 0 ("dzienne") allows choosing the transaction date option and index 1 disables it.
        /// Index -1 matches neither branch, so the checkbox keeps its current Enabled state.
        /// </summary>
        private void comboBoxBankStatementType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBoxBankStatementType.SelectedIndex == 0)
            {
                checkBoxImportOnTransactionDate.Enabled = true;
            }
            else if (comboBoxBankStatementType.SelectedIndex == 1) // miesiecznie
            {
                checkBoxImportOnTransactionDate.Enabled = false;
            }
        }
    }
}
