/*
 * Lets the user edit the settings object held by a NotifyWFFaKir instance. On Load the form copies
 * each setting into its control. When the form closes, whichever way it closes, the values are
 * copied back into the same object. The connectivity test also copies them back first, so the test
 * runs against what is currently typed. The form keeps no copy of its own and has no cancel path,
 * so every close writes the current control values into the shared settings. The
 * bank-statement-type handler only switches whether the transaction-date checkbox can be used.
 */
using System;
using System.Windows.Forms;

namespace dorvaRel
{
    public partial class FormNotifySettings : Form
    {
        /// <summary>
        /// Owner of the NotifySettings object that this form reads from and writes into directly,
        /// and the source of the title, the connectivity test and the message box.
        /// </summary>
        private NotifyWFFaKir _notifyWFFaKir;

        /// <summary>
        /// Controls are created here but filled only in the Load handler, so the instance passed in
        /// must be usable by the time the form is shown.
        /// </summary>
        public FormNotifySettings(NotifyWFFaKir notifyWFFaKir)
        {
            InitializeComponent();

            _notifyWFFaKir = notifyWFFaKir;
        }

        /// <summary>
        /// Sets the window title from the owner's name and version, for example name "Gate" and
        /// version "2.1" give "Gate - wersja 2.1", then fills the controls from the settings.
        /// </summary>
        private void FormNotifySettings_Load(object sender, EventArgs e)
        {
            Icon = INotify.Resource.dorvaRel;
            Text = $"{_notifyWFFaKir.GateName} - wersja {_notifyWFFaKir.GateVer}";

            LoadSettings();
        }

        /// <summary>
        /// Copies every setting into its control, in the same groups and order that
        /// SaveNotifySettings writes them back, so a field added here needs its matching line
        /// there.
        /// </summary>
        private void LoadSettings()
        {
            textBoxHost.Text = _notifyWFFaKir.NotifySettings.DatabaseConnectivity.Host;
            textBoxDatabase.Text = _notifyWFFaKir.NotifySettings.DatabaseConnectivity.Database;
            textBoxUserLogin.Text = _notifyWFFaKir.NotifySettings.DatabaseConnectivity.UserLogin;
            textBoxUserPassword.Text = _notifyWFFaKir.NotifySettings.DatabaseConnectivity.UserPassword;
            textBoxScriptSQLBeforeImportTransaction.Text = _notifyWFFaKir.NotifySettings.ScriptSQLBeforeImportTransaction;

            textBoxImportAccountNo.Text = _notifyWFFaKir.NotifySettings.ImportAccountNo;
            checkBoxImportCreditTransactions.Checked = _notifyWFFaKir.NotifySettings.ImportCreditTransactions;
            checkBoxImportDebitTransactions.Checked = _notifyWFFaKir.NotifySettings.ImportDebitTransactions;
            checkBoxCreateBankStatement.Checked = _notifyWFFaKir.NotifySettings.CreateBankStatement;
            // Assigning SelectedIndex raises comboBoxBankStatementType_SelectedIndexChanged, so a
            // stored 1 disables the transaction-date checkbox before its value is loaded on the
            // next line. The combo has two items, so the stored value must be -1, 0 or 1, or
            // WinForms throws.
            comboBoxBankStatementType.SelectedIndex = _notifyWFFaKir.NotifySettings.BankStatementType;
            checkBoxImportOnTransactionDate.Checked = _notifyWFFaKir.NotifySettings.ImportOnTransactionDate;
            checkBoxImportOnlyPaymentDetails.Checked = _notifyWFFaKir.NotifySettings.ImportOnlyPaymentDetails;
            checkBoxImportWithoutAccountNo.Checked = _notifyWFFaKir.NotifySettings.ImportWithoutAccountNo;
            textBoxDziennik.Text = _notifyWFFaKir.NotifySettings.Dziennik;
            textBoxTypDokumentu.Text = _notifyWFFaKir.NotifySettings.TypDokumentu;
            textBoxNazwaTransakcji.Text = _notifyWFFaKir.NotifySettings.NazwaTransakcji;
            textBoxBankStatementNumber.Text = _notifyWFFaKir.NotifySettings.BankStatementNumber;
            textBoxBankStatementDescription.Text = _notifyWFFaKir.NotifySettings.BankStatementDescription;

            // The index is stored as a number that matches the order of the four designer items
            // "Brak", "Kupna", "Sprzedaży" and "Średni", so reordering those items changes the
            // meaning of values already saved.
            comboBoxTypKursu.SelectedIndex = _notifyWFFaKir.NotifySettings.TypKursu;
            textBoxTabelaKursuSymbol.Text = _notifyWFFaKir.NotifySettings.KursWaluty;
            textBoxKontoKsiegoweRachunkuBankowego.Text = _notifyWFFaKir.NotifySettings.KontoKsiegoweRachunkuBankowego;

            textBoxKontoPracownikow.Text = _notifyWFFaKir.NotifySettings.KontoPracownikow;
            textBoxKontoKontrahentowOdbiorcy.Text = _notifyWFFaKir.NotifySettings.KontoKontrahentowOdbiorcy;
            textBoxKontoKontrahentowDostawcy.Text = _notifyWFFaKir.NotifySettings.KontoKontrahentowDostawcow;
            textBoxKontoKontrahentowTechniczne.Text = _notifyWFFaKir.NotifySettings.KontoKontrahentowTechniczne;
            checkBoxIdentifyByAccountNumber.Checked = _notifyWFFaKir.NotifySettings.IdentifyByAccountNumber;
            checkBoxIdentifyByDokumentHandlowy.Checked = _notifyWFFaKir.NotifySettings.IdentifyByDokumentFinansowy;
            checkBoxIdentifyByZamowienie.Checked = _notifyWFFaKir.NotifySettings.IdentifyByZamowienie;
            checkBoxIdentifyByPersonalData.Checked = _notifyWFFaKir.NotifySettings.IdentifyByPersonalData;
            checkBoxIdentifyByCompanyName.Checked = _notifyWFFaKir.NotifySettings.IdentifyByCompanyName;
            checkBoxIdentifyByCompanyNameShort.Checked = _notifyWFFaKir.NotifySettings.IdentifyByCompanyNameShort;
            checkBoxIdentifyByNIP.Checked = _notifyWFFaKir.NotifySettings.IdentifyByNIP;
            checkBoxIdentifyByEmail.Checked = _notifyWFFaKir.NotifySettings.IdentifyByEmail;
            checkBoxIdentifyByCustomIdentifier.Checked = _notifyWFFaKir.NotifySettings.IdentifyByCustomIdentifier;
            textBoxCustomIdentifierFormat.Text = _notifyWFFaKir.NotifySettings.CustomIdentifierFormat;
            // This combo is editable rather than a drop-down list, so a stored value that is not
            // among the offered items still shows as its own text. For example, 45 appears as
            // "45".
            comboBoxIdentifyMaxPeriodInDays.Text = _notifyWFFaKir.NotifySettings.IdentifyMaxPeriodInDays.ToString();
            textBoxFormatDokumentuHandlowego.Text = _notifyWFFaKir.NotifySettings.FormatDokumentuHandlowego;
            textBoxFormatZamowienia.Text = _notifyWFFaKir.NotifySettings.FormatZamowienia;

            textBoxAssignStatusName.Text = _notifyWFFaKir.NotifySettings.AssignStatusNameAfterImport;
            textBoxAssignGroupName.Text = _notifyWFFaKir.NotifySettings.AssignGroupNameAfterImport;

            // The mapping control is enabled for ledger-account mapping and loaded with the
            // mapping data before its MapToKontoKsiegowe flag is set from the settings.
            ucContractorAccountMapping1.EnableMapToKontoKsiegowe(true);
            ucContractorAccountMapping1.LoadData(_notifyWFFaKir.NotifySettings.ContractorAccountMapping);
            ucContractorAccountMapping1.MapToKontoKsiegowe = _notifyWFFaKir.NotifySettings.MapujBezposrednioNaKontoKsiegowe;
        }

        /// <summary>
        /// Runs on every close, whether by OK or by the window's close box, so edits are always
        /// written back into the shared settings object.
        /// </summary>
        private void FormNotifySettings_FormClosed(object sender, FormClosedEventArgs e)
        {
            SaveNotifySettings();
        }

        /// <summary>
        /// Writes each control back to the property it was loaded from. Combo selections are saved
        /// as their index, so a combo with nothing selected stores -1.
        /// </summary>
        private void SaveNotifySettings()
        {
            _notifyWFFaKir.NotifySettings.DatabaseConnectivity.Host = textBoxHost.Text;
            _notifyWFFaKir.NotifySettings.DatabaseConnectivity.Database = textBoxDatabase.Text;
            _notifyWFFaKir.NotifySettings.DatabaseConnectivity.UserLogin = textBoxUserLogin.Text;
            _notifyWFFaKir.NotifySettings.DatabaseConnectivity.UserPassword = textBoxUserPassword.Text;
            _notifyWFFaKir.NotifySettings.ScriptSQLBeforeImportTransaction = textBoxScriptSQLBeforeImportTransaction.Text;

            _notifyWFFaKir.NotifySettings.ImportAccountNo = textBoxImportAccountNo.Text;
            _notifyWFFaKir.NotifySettings.ImportCreditTransactions = checkBoxImportCreditTransactions.Checked;
            _notifyWFFaKir.NotifySettings.ImportDebitTransactions = checkBoxImportDebitTransactions.Checked;
            _notifyWFFaKir.NotifySettings.CreateBankStatement = checkBoxCreateBankStatement.Checked;
            _notifyWFFaKir.NotifySettings.BankStatementType = comboBoxBankStatementType.SelectedIndex;
            _notifyWFFaKir.NotifySettings.ImportOnTransactionDate = checkBoxImportOnTransactionDate.Checked;
            _notifyWFFaKir.NotifySettings.ImportOnlyPaymentDetails = checkBoxImportOnlyPaymentDetails.Checked;
            _notifyWFFaKir.NotifySettings.ImportWithoutAccountNo = checkBoxImportWithoutAccountNo.Checked;
            _notifyWFFaKir.NotifySettings.Dziennik = textBoxDziennik.Text;
            _notifyWFFaKir.NotifySettings.TypDokumentu = textBoxTypDokumentu.Text;
            _notifyWFFaKir.NotifySettings.NazwaTransakcji = textBoxNazwaTransakcji.Text;
            _notifyWFFaKir.NotifySettings.BankStatementNumber = textBoxBankStatementNumber.Text;
            _notifyWFFaKir.NotifySettings.BankStatementDescription = textBoxBankStatementDescription.Text;

            _notifyWFFaKir.NotifySettings.TypKursu = comboBoxTypKursu.SelectedIndex;
            _notifyWFFaKir.NotifySettings.KursWaluty = textBoxTabelaKursuSymbol.Text;
            _notifyWFFaKir.NotifySettings.KontoKsiegoweRachunkuBankowego = textBoxKontoKsiegoweRachunkuBankowego.Text;
            _notifyWFFaKir.NotifySettings.KontoPracownikow = textBoxKontoPracownikow.Text;
            _notifyWFFaKir.NotifySettings.KontoKontrahentowOdbiorcy = textBoxKontoKontrahentowOdbiorcy.Text;
            _notifyWFFaKir.NotifySettings.KontoKontrahentowDostawcow = textBoxKontoKontrahentowDostawcy.Text;
            _notifyWFFaKir.NotifySettings.KontoKontrahentowTechniczne = textBoxKontoKontrahentowTechniczne.Text;
            _notifyWFFaKir.NotifySettings.IdentifyByAccountNumber = checkBoxIdentifyByAccountNumber.Checked;
            _notifyWFFaKir.NotifySettings.IdentifyByDokumentFinansowy = checkBoxIdentifyByDokumentHandlowy.Checked;
            _notifyWFFaKir.NotifySettings.IdentifyByZamowienie = checkBoxIdentifyByZamowienie.Checked;
            _notifyWFFaKir.NotifySettings.IdentifyByPersonalData = checkBoxIdentifyByPersonalData.Checked;
            _notifyWFFaKir.NotifySettings.IdentifyByCompanyName = checkBoxIdentifyByCompanyName.Checked;
            _notifyWFFaKir.NotifySettings.IdentifyByCompanyNameShort = checkBoxIdentifyByCompanyNameShort.Checked;
            _notifyWFFaKir.NotifySettings.IdentifyByNIP = checkBoxIdentifyByNIP.Checked;
            _notifyWFFaKir.NotifySettings.IdentifyByEmail = checkBoxIdentifyByEmail.Checked;
            _notifyWFFaKir.NotifySettings.IdentifyByCustomIdentifier = checkBoxIdentifyByCustomIdentifier.Checked;
            _notifyWFFaKir.NotifySettings.CustomIdentifierFormat = textBoxCustomIdentifierFormat.Text;
            // Only numeric text replaces the stored period. Text such as "abc" or an empty box
            // keeps the previous value, while "60" stores 60 and "-5" stores -5, since no range is
            // checked.
            if (int.TryParse(comboBoxIdentifyMaxPeriodInDays.Text, out int identifyMaxPeriodInDays))
            {
                _notifyWFFaKir.NotifySettings.IdentifyMaxPeriodInDays = identifyMaxPeriodInDays;
            }
            _notifyWFFaKir.NotifySettings.FormatDokumentuHandlowego = textBoxFormatDokumentuHandlowego.Text;
            _notifyWFFaKir.NotifySettings.FormatZamowienia = textBoxFormatZamowienia.Text;

            _notifyWFFaKir.NotifySettings.AssignStatusNameAfterImport = textBoxAssignStatusName.Text;
            _notifyWFFaKir.NotifySettings.AssignGroupNameAfterImport = textBoxAssignGroupName.Text;

            // From the mapping control, only its MapToKontoKsiegowe flag is written back here.
            _notifyWFFaKir.NotifySettings.MapujBezposrednioNaKontoKsiegowe = ucContractorAccountMapping1.MapToKontoKsiegowe;
        }

        /// <summary>
        /// Writes the current control values into the settings before testing, so the test uses
        /// unsaved edits and those edits stay in the settings even if the form is later closed.
        /// </summary>
        private void buttonTestConnectivity_Click(object sender, EventArgs e)
        {
            SaveNotifySettings();

            try
            {
                // The wait cursor is set inside try so that the finally block restores the default
                // cursor even if TestConnectivity throws.
                Cursor.Current = Cursors.WaitCursor;

                // A success message appears only when the test returns true; a false result shows
                // nothing from this method.
                if (_notifyWFFaKir.TestConnectivity())
                {
                    _notifyWFFaKir.MsgBox("Połączenie poprawne.");
                }
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Index 0 (daily statements) enables the transaction-date option and index 1 (monthly)
        /// disables it. Index -1 leaves it unchanged. The checkbox's Checked state is never
        /// altered, so a disabled box still has its value saved on close.
        /// </summary>
        private void comboBoxBankStatementType_SelectedIndexChanged(object sender, EventArgs e)
        {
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
