/*
 * Lets the user edit the settings held by a NotifySubiektNexo instance. On Load the form sets its
 * icon and title, then LoadSettings copies each setting into the controls. On FormClosed,
 * SaveNotifySettings copies the controls back into the same NotifySettings object, so every close
 * saves, whichever way the form is closed. The test-connection button saves before testing, so the
 * test uses what is typed. Choosing a bank statement type switches the transaction-date checkbox
 * on or off.
 */
using System;
using System.Windows.Forms;
using INotify;
using INotify.StatementExportNotify.UI;

namespace dorvaRel
{
    public partial class FormNotifySettings : Form
    {
        /// <summary>
        /// Shared with the caller: reads and writes go straight to its NotifySettings, and the form
        /// keeps no copy to roll back to.
        /// </summary>
        private NotifySubiektNexo _notifySubiektNexo;

        /// <summary>
        /// The reference is first dereferenced in the Load handler, so it must be non-null by the
        /// time the form is shown.
        /// </summary>
        public FormNotifySettings(NotifySubiektNexo notifySubiektNexo)
        {
            InitializeComponent();

            _notifySubiektNexo = notifySubiektNexo;
        }

        private void FormNotifySettings_Load(object sender, EventArgs e)
        {
            Icon = INotify.Resource.dorvaRel;
            // The title is built as "<GateName> - wersja <GateVer>" from the gate object.
            Text = string.Format("{0} - wersja {1}", _notifySubiektNexo.GateName, _notifySubiektNexo.GateVer);

            // Runs in Load, after InitializeComponent has created every control that LoadSettings
            // fills.
            LoadSettings();
        }

        private void LoadSettings()
        {
            textBoxHost.Text = _notifySubiektNexo.NotifySettings.DatabaseConnectivity.Host;
            textBoxDatabase.Text = _notifySubiektNexo.NotifySettings.DatabaseConnectivity.Database;
            textBoxUserLogin.Text = _notifySubiektNexo.NotifySettings.DatabaseConnectivity.UserLogin;
            textBoxUserPassword.Text = _notifySubiektNexo.NotifySettings.DatabaseConnectivity.UserPassword;
            textBoxOperatorNazwa.Text = _notifySubiektNexo.NotifySettings.OperatorNazwa;
            textBoxScriptSQLInit.Text = _notifySubiektNexo.NotifySettings.ScriptSQLInit;
            checkBoxImportCreditTransactions.Checked = _notifySubiektNexo.NotifySettings.ImportCreditTransactions;
            checkBoxImportDebitTransactions.Checked = _notifySubiektNexo.NotifySettings.ImportDebitTransactions;
            checkBoxCreateBankStatement.Checked = _notifySubiektNexo.NotifySettings.CreateBankStatement;
            // Setting SelectedIndex raises SelectedIndexChanged, which enables or disables
            // checkBoxImportOnTransactionDate for the stored type. The combo has two items, so the
            // stored value must be -1, 0 or 1; for example, 2 throws ArgumentOutOfRangeException.
            // ImportProgram below has six items, so its valid range is -1 to 5.
            comboBoxBankStatementType.SelectedIndex = _notifySubiektNexo.NotifySettings.BankStatementType;
            comboBoxImportProgram.SelectedIndex = _notifySubiektNexo.NotifySettings.ImportProgram;
            // On these DropDownList combos, Text selects only an item with exactly matching text,
            // such as "Pełny". A stored value that matches no item leaves no selection and an
            // empty Text, and SaveNotifySettings later writes that Text back.
            comboBoxTrybObslugiKsiegowej.Text = _notifySubiektNexo.NotifySettings.TrybObslugiKsiegowej;
            comboBoxStatusKsiegowyWyciagu.Text = _notifySubiektNexo.NotifySettings.StatusKsiegowyWyciagu;
            comboBoxStatusKsiegowyOperacji.Text = _notifySubiektNexo.NotifySettings.StatusKsiegowyOperacji;
            checkBoxImportOnTransactionDate.Checked = _notifySubiektNexo.NotifySettings.ImportOnTransactionDate;
            checkBoxImportOnlyPaymentDetails.Checked = _notifySubiektNexo.NotifySettings.ImportOnlyPaymentDetails;
            textBoxBankStatementNumber.Text = _notifySubiektNexo.NotifySettings.BankStatementNumber;
            textBoxImportAccountNo.Text = _notifySubiektNexo.NotifySettings.ImportAccountNo;

            checkBoxSetFlagSplata.Checked = _notifySubiektNexo.NotifySettings.SetFlagSplataPrzelew;
            checkBoxSetFlagSplataPozostale.Checked = _notifySubiektNexo.NotifySettings.SetFlagSplataPozostale;

            checkBoxIdentifyByAccountNumber.Checked = _notifySubiektNexo.NotifySettings.IdentifyByAccountNumber;
            checkBoxIdentifyByCompanyName.Checked = _notifySubiektNexo.NotifySettings.IdentifyByCompanyName;
            checkBoxIdentifyByPersonalData.Checked = _notifySubiektNexo.NotifySettings.IdentifyByPersonalData;
            checkBoxIdentifyByNIP.Checked = _notifySubiektNexo.NotifySettings.IdentifyByNIP;
            checkBoxIdentifyByEmail.Checked = _notifySubiektNexo.NotifySettings.IdentifyByEmail;
            checkBoxIdentifyBySymbol.Checked = _notifySubiektNexo.NotifySettings.IdentifyBySymbol;
            // The checkbox named DokumentHandlowy is paired with the IdentifyByDokumentFinansowy
            // setting. The same pairing is repeated in SaveNotifySettings and must stay consistent
            // there.
            checkBoxIdentifyByDokumentHandlowy.Checked = _notifySubiektNexo.NotifySettings.IdentifyByDokumentFinansowy;
            checkBoxIdentifyByNumerZamowienia.Checked = _notifySubiektNexo.NotifySettings.IdentifyByNumerZamowienia;
            textBoxFormatDokumentuHandlowego.Text = _notifySubiektNexo.NotifySettings.FormatDokumentuHandlowego;
            textBoxFormatZamowienia.Text = _notifySubiektNexo.NotifySettings.FormatZamowienia;
            checkBoxIdentifyByCustomIdentifier.Checked = _notifySubiektNexo.NotifySettings.IdentifyByCustomIdentifier;
            textBoxCustomIdentifierFormat.Text = _notifySubiektNexo.NotifySettings.CustomIdentifierFormat;
            textBoxCustomIdentifierNazwaPolaWlasnego.Text = _notifySubiektNexo.NotifySettings.CustomIdentifierNazwaPolaWlasnego;
            // The integer is turned into text to match one of the items "14", "30", "60" or "90".
            // A stored 45 selects nothing, and the existing comment in SaveNotifySettings covers
            // that case.
            comboBoxIdentifyMaxPeriodInDays.Text = _notifySubiektNexo.NotifySettings.IdentifyMaxPeriodInDays.ToString();

            checkBoxRozliczajByDokumentFinansowy.Checked = _notifySubiektNexo.NotifySettings.RozliczajByDokumentFinansowy;
            checkBoxRozliczajByKwota.Checked = _notifySubiektNexo.NotifySettings.RozliczajByKwota;

            checkBoxSetKategoria.Checked = _notifySubiektNexo.NotifySettings.SetKategoria;
            textBoxKategoriaOperacji.Text = _notifySubiektNexo.NotifySettings.KategoriaOperacji;

            textBoxAssignStatusName.Text = _notifySubiektNexo.NotifySettings.AssignStatusNameAfterImport;
            textBoxAssignStatusNameDlaRozliczonych.Text = _notifySubiektNexo.NotifySettings.AssignStatusNameDlaRozliczonych;
            textBoxAssignGroupName.Text = _notifySubiektNexo.NotifySettings.AssignGroupNameAfterImport;

            // SaveNotifySettings has no matching line, so the mapping reaches the settings only
            // through the object passed here and what the control does with it.
            ucContractorAccountMapping1.LoadData(_notifySubiektNexo.NotifySettings.ContractorAccountMapping);
        }

        private void FormNotifySettings_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Saves unconditionally, whether the form closes through OK or the title bar, so no
            // way to discard edits exists on this form.
            SaveNotifySettings();
        }

        /// <summary>
        /// Mirrors LoadSettings line for line, and a new setting needs an entry in both methods.
        /// Checkbox values are stored as shown even if the control is disabled.
        /// </summary>
        private void SaveNotifySettings()
        {
            _notifySubiektNexo.NotifySettings.DatabaseConnectivity.Host = textBoxHost.Text;
            _notifySubiektNexo.NotifySettings.DatabaseConnectivity.Database = textBoxDatabase.Text;
            _notifySubiektNexo.NotifySettings.DatabaseConnectivity.UserLogin = textBoxUserLogin.Text;
            _notifySubiektNexo.NotifySettings.DatabaseConnectivity.UserPassword = textBoxUserPassword.Text;
            _notifySubiektNexo.NotifySettings.OperatorNazwa = textBoxOperatorNazwa.Text;
            _notifySubiektNexo.NotifySettings.ScriptSQLInit = textBoxScriptSQLInit.Text;
            _notifySubiektNexo.NotifySettings.ImportCreditTransactions = checkBoxImportCreditTransactions.Checked;
            _notifySubiektNexo.NotifySettings.ImportDebitTransactions = checkBoxImportDebitTransactions.Checked;
            _notifySubiektNexo.NotifySettings.CreateBankStatement = checkBoxCreateBankStatement.Checked;
            // Both statement combos are DropDownList, so SelectedIndex is either an item index or
            // -1 when LoadSettings selected nothing.
            _notifySubiektNexo.NotifySettings.BankStatementType = comboBoxBankStatementType.SelectedIndex;
            _notifySubiektNexo.NotifySettings.ImportProgram = comboBoxImportProgram.SelectedIndex;
            _notifySubiektNexo.NotifySettings.TrybObslugiKsiegowej = comboBoxTrybObslugiKsiegowej.Text;
            _notifySubiektNexo.NotifySettings.StatusKsiegowyWyciagu = comboBoxStatusKsiegowyWyciagu.Text;
            _notifySubiektNexo.NotifySettings.StatusKsiegowyOperacji = comboBoxStatusKsiegowyOperacji.Text;
            _notifySubiektNexo.NotifySettings.ImportOnTransactionDate = checkBoxImportOnTransactionDate.Checked;
            _notifySubiektNexo.NotifySettings.ImportOnlyPaymentDetails = checkBoxImportOnlyPaymentDetails.Checked;
            _notifySubiektNexo.NotifySettings.BankStatementNumber = textBoxBankStatementNumber.Text;
            _notifySubiektNexo.NotifySettings.ImportAccountNo = textBoxImportAccountNo.Text;

            _notifySubiektNexo.NotifySettings.SetFlagSplataPrzelew = checkBoxSetFlagSplata.Checked;
            _notifySubiektNexo.NotifySettings.SetFlagSplataPozostale = checkBoxSetFlagSplataPozostale.Checked;

            _notifySubiektNexo.NotifySettings.IdentifyByAccountNumber = checkBoxIdentifyByAccountNumber.Checked;
            _notifySubiektNexo.NotifySettings.IdentifyByCompanyName = checkBoxIdentifyByCompanyName.Checked;
            _notifySubiektNexo.NotifySettings.IdentifyByPersonalData = checkBoxIdentifyByPersonalData.Checked;
            _notifySubiektNexo.NotifySettings.IdentifyByNIP = checkBoxIdentifyByNIP.Checked;
            _notifySubiektNexo.NotifySettings.IdentifyByEmail = checkBoxIdentifyByEmail.Checked;
            _notifySubiektNexo.NotifySettings.IdentifyBySymbol = checkBoxIdentifyBySymbol.Checked;
            _notifySubiektNexo.NotifySettings.IdentifyByDokumentFinansowy = checkBoxIdentifyByDokumentHandlowy.Checked;
            _notifySubiektNexo.NotifySettings.IdentifyByNumerZamowienia = checkBoxIdentifyByNumerZamowienia.Checked;
            _notifySubiektNexo.NotifySettings.FormatDokumentuHandlowego = textBoxFormatDokumentuHandlowego.Text;
            _notifySubiektNexo.NotifySettings.FormatZamowienia = textBoxFormatZamowienia.Text;
            _notifySubiektNexo.NotifySettings.IdentifyByCustomIdentifier = checkBoxIdentifyByCustomIdentifier.Checked;
            _notifySubiektNexo.NotifySettings.CustomIdentifierFormat = textBoxCustomIdentifierFormat.Text;
            _notifySubiektNexo.NotifySettings.CustomIdentifierNazwaPolaWlasnego = textBoxCustomIdentifierNazwaPolaWlasnego.Text;
            // The combo's Text is empty when LoadSettings found no matching item; in that case the
            // stored value is kept as it was.
            int identifyMaxPeriodInDays;
            if (int.TryParse(comboBoxIdentifyMaxPeriodInDays.Text, out identifyMaxPeriodInDays))
                _notifySubiektNexo.NotifySettings.IdentifyMaxPeriodInDays = identifyMaxPeriodInDays;

            _notifySubiektNexo.NotifySettings.RozliczajByDokumentFinansowy = checkBoxRozliczajByDokumentFinansowy.Checked;
            _notifySubiektNexo.NotifySettings.RozliczajByKwota = checkBoxRozliczajByKwota.Checked;

            _notifySubiektNexo.NotifySettings.SetKategoria = checkBoxSetKategoria.Checked;
            _notifySubiektNexo.NotifySettings.KategoriaOperacji = textBoxKategoriaOperacji.Text;

            _notifySubiektNexo.NotifySettings.AssignStatusNameAfterImport = textBoxAssignStatusName.Text;
            _notifySubiektNexo.NotifySettings.AssignStatusNameDlaRozliczonych = textBoxAssignStatusNameDlaRozliczonych.Text;
            _notifySubiektNexo.NotifySettings.AssignGroupNameAfterImport = textBoxAssignGroupName.Text;
        }

        private void buttonTestConnectivity_Click(object sender, EventArgs e)
        {
            // Writes every control back first, so TestConnectivity sees the host, database, login
            // and password currently typed. As a side effect, all other pending edits are also
            // committed to NotifySettings.
            SaveNotifySettings();

            try
            {
                // The wait cursor is reset in finally, even when TestConnectivity throws; the
                // exception itself still propagates to the caller.
                Cursor.Current = Cursors.WaitCursor;
                // Only success produces a message here; a false result shows nothing from this
                // method.
                if (_notifySubiektNexo.TestConnectivity())
                {
                    _notifySubiektNexo.MsgBox("Połączenie poprawne.");
                }
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        private void comboBoxBankStatementType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 ("dzienne") enables the daily-statement-on-transaction-date checkbox, and
            // index 1 ("miesięczne") disables it. Disabling does not uncheck it, so its Checked
            // value is still saved. With index -1, Enabled is left as it was.
            if (comboBoxBankStatementType.SelectedIndex == 0)
            {
                checkBoxImportOnTransactionDate.Enabled = true;
            }
            else if (comboBoxBankStatementType.SelectedIndex == 1)
            {
                checkBoxImportOnTransactionDate.Enabled = false;
            }
        }

    }
}
