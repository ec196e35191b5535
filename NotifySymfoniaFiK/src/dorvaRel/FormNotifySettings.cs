/*
 * Shows and edits the import settings held by a NotifySymfoniaFiK instance. Its Load handler
 * copies every value from the NotifySettings object into the tab controls. Its FormClosed handler
 * copies them back, whichever way the form is closed. The connection test writes the current field
 * values into the same object before it calls TestConnectivity, so the test always runs against
 * what is on screen. The form changes the shared settings object in place and holds no copy of its
 * own, so values written back are visible to the owner at once.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using INotify.StatementExportNotify;

namespace dorvaRel
{
    /// <summary>
    /// Formularz ustawień importu.
    /// </summary>
    public partial class FormNotifySettings : Form
    {
        /// <summary>
        /// Referencja do NotifySymfoniaFiK.
        /// </summary>
        private NotifySymfoniaFiK _notifySymfoniaFiK;

        /// <summary>
        /// Kontruktor formularza.
        /// </summary>
        /// <param name="notifySymfoniaFiK">Referencja do <see cref="NotifySymfoniaFiK"/>.</param>
        public FormNotifySettings(NotifySymfoniaFiK notifySymfoniaFiK)
        {
            // Creates the designer controls. The reference stored next is used only from the Load
            // and later handlers, so it is set before any of them can run.
            InitializeComponent();
            _notifySymfoniaFiK = notifySymfoniaFiK;
        }

        #region FormNotifySettings_Load
        private void FormNotifySettings_Load(object sender, EventArgs e)
        {
            this.Icon = INotify.Resource.dorvaRel;
            // The title is built from the gate's name and version, for example "Gate - wersja
            // 1.2".
            this.Text = String.Format("{0} - wersja {1}", _notifySymfoniaFiK.GateName, _notifySymfoniaFiK.GateVer);

            // Filling the fields from Load rather than the constructor means the form already has
            // its handles and its event wiring when the values arrive.
            LoadPluginSettings();
        }

        /// <summary>
        /// Wczytuje ustawienia wtyczki.
        /// </summary>
        private void LoadPluginSettings()
        {
            textBoxDatabase.Text = _notifySymfoniaFiK.NotifySettings.DatabaseConnectivity.Database;
            textBoxUserLogin.Text = _notifySymfoniaFiK.NotifySettings.DatabaseConnectivity.UserLogin;
            textBoxUserPassword.Text = _notifySymfoniaFiK.NotifySettings.DatabaseConnectivity.UserPassword;
            textBoxRokKsiegowy.Text = _notifySymfoniaFiK.NotifySettings.RokKsiegowy;

            checkBoxImportCreditTransactions.Checked = _notifySymfoniaFiK.NotifySettings.ImportCreditTransactions;
            checkBoxImportDebitTransactions.Checked = _notifySymfoniaFiK.NotifySettings.ImportDebitTransactions;
            checkBoxCreateBankStatement.Checked = _notifySymfoniaFiK.NotifySettings.CreateBankStatement;
            // Assigning SelectedIndex raises comboBoxBankStatementType_SelectedIndexChanged, which
            // enables or disables the transaction-date checkbox. The stored value must be -1, 0 or
            // 1, because the list holds two items and any other index makes the ComboBox throw.
            comboBoxBankStatementType.SelectedIndex = _notifySymfoniaFiK.NotifySettings.BankStatementType;            
            checkBoxImportOnTransactionDate.Checked = _notifySymfoniaFiK.NotifySettings.ImportOnTransactionDate;
            checkBoxImportNewAccountNumbers.Checked = _notifySymfoniaFiK.NotifySettings.ImportNewAccountNumbers;
            checkBoxImportOnlyPaymentDetails.Checked = _notifySymfoniaFiK.NotifySettings.ImportOnlyPaymentDetails;
            checkBoxImportWithoutAccountNo.Checked = _notifySymfoniaFiK.NotifySettings.ImportWithoutAccountNo;
            checkBoxImportWithNoteData.Checked = _notifySymfoniaFiK.NotifySettings.ImportWithNoteData;

            // The combo box is a drop-down list, so this sets Text to pick the matching item, "WB"
            // or "WBW", instead of setting an index.
            comboBoxWrzozecDokumentu.Text = _notifySymfoniaFiK.NotifySettings.WzorzecDokumentu;
            textBoxSymbolDokumentu.Text = _notifySymfoniaFiK.NotifySettings.SymbolDokumentu;

            textBoxBankStatementNumber.Text = _notifySymfoniaFiK.NotifySettings.BankStatementNumber;
            textBoxKontoKontrahentowOdbiorcy.Text = _notifySymfoniaFiK.NotifySettings.KontoKontrahentowOdbiorcy;
            textBoxKontoKontrahentowDostawcy.Text = _notifySymfoniaFiK.NotifySettings.KontoKontrahentowDostawcow;
            textBoxKontoKontrahentowTechniczne.Text = _notifySymfoniaFiK.NotifySettings.KontoKontrahentowTechniczne;
            textBoxKontoKsiegowe.Text = _notifySymfoniaFiK.NotifySettings.KontoKsiegowe;
            
            // TypKursu is stored starting at 1, while the combo index starts at 0. For example,
            // TypKursu 3 selects index 2, "Średni". A stored 0 gives index -1, which means no
            // selection. SaveNotifySettings adds the 1 back, so the value makes the round trip
            // unchanged.
            comboBoxTypKursu.SelectedIndex = _notifySymfoniaFiK.NotifySettings.TypKursu - 1;
            textBoxTabelaKursuSymbol.Text = _notifySymfoniaFiK.NotifySettings.TabelaKursuSymbol;

            checkBoxIdentifyByAccountNumber.Checked = _notifySymfoniaFiK.NotifySettings.IdentifyByAccountNumber;
            checkBoxIdentifyByCompanyName.Checked = _notifySymfoniaFiK.NotifySettings.IdentifyByCompanyName;
            checkBoxIdentifyByPersonalData.Checked = _notifySymfoniaFiK.NotifySettings.IdentifyByPersonalData;
            textBoxAssignStatusName.Text = _notifySymfoniaFiK.NotifySettings.AssignStatusNameAfterImport;
            textBoxAssignGroupName.Text = _notifySymfoniaFiK.NotifySettings.AssignGroupNameAfterImport;

            // The mapping control is switched into its account-mapping mode before its data and
            // flag are loaded.
            ucContractorAccountMapping1.EnableMapToKontoKsiegowe(true);
            // The control receives the ContractorAccountMapping object itself. SaveNotifySettings
            // never reassigns this property and copies back only the MapToKontoKsiegowe flag.
            ucContractorAccountMapping1.LoadData(_notifySymfoniaFiK.NotifySettings.ContractorAccountMapping);
            ucContractorAccountMapping1.MapToKontoKsiegowe = _notifySymfoniaFiK.NotifySettings.MapujBezposrednioNaKontoKsiegowe;
        }
        #endregion // FormNotifySettings_Load

        #region FormNotifySettings_FormClosed
        private void FormNotifySettings_FormClosed(object sender, FormClosedEventArgs e)
        {
            // FormClosed fires both for the OK button and for the window's close box, so the edits
            // are written back in either case.
            SaveNotifySettings();
        }
        
        /// <summary>
        /// Mirrors LoadPluginSettings field by field. A new setting needs a line in both methods,
        /// or it will either not appear on screen or not be kept.
        /// </summary>
        private void SaveNotifySettings()
        {
            _notifySymfoniaFiK.NotifySettings.DatabaseConnectivity.Database = textBoxDatabase.Text;
            _notifySymfoniaFiK.NotifySettings.DatabaseConnectivity.UserLogin = textBoxUserLogin.Text;
            _notifySymfoniaFiK.NotifySettings.DatabaseConnectivity.UserPassword = textBoxUserPassword.Text;
            _notifySymfoniaFiK.NotifySettings.RokKsiegowy = textBoxRokKsiegowy.Text;

            _notifySymfoniaFiK.NotifySettings.ImportCreditTransactions = checkBoxImportCreditTransactions.Checked;
            _notifySymfoniaFiK.NotifySettings.ImportDebitTransactions = checkBoxImportDebitTransactions.Checked;
            _notifySymfoniaFiK.NotifySettings.CreateBankStatement = checkBoxCreateBankStatement.Checked;
            // A SelectedIndex of -1, meaning nothing selected, is stored as is and is valid when
            // read back on the next load.
            _notifySymfoniaFiK.NotifySettings.BankStatementType = comboBoxBankStatementType.SelectedIndex;
            _notifySymfoniaFiK.NotifySettings.ImportOnTransactionDate = checkBoxImportOnTransactionDate.Checked;
            _notifySymfoniaFiK.NotifySettings.ImportNewAccountNumbers = checkBoxImportNewAccountNumbers.Checked;
            _notifySymfoniaFiK.NotifySettings.ImportOnlyPaymentDetails = checkBoxImportOnlyPaymentDetails.Checked;
            _notifySymfoniaFiK.NotifySettings.ImportWithoutAccountNo = checkBoxImportWithoutAccountNo.Checked;
            _notifySymfoniaFiK.NotifySettings.ImportWithNoteData = checkBoxImportWithNoteData.Checked;

            // Text on a drop-down list returns the selected item, or an empty string when nothing
            // is selected.
            _notifySymfoniaFiK.NotifySettings.WzorzecDokumentu = comboBoxWrzozecDokumentu.Text;
            _notifySymfoniaFiK.NotifySettings.SymbolDokumentu = textBoxSymbolDokumentu.Text;
            _notifySymfoniaFiK.NotifySettings.BankStatementNumber = textBoxBankStatementNumber.Text;
            _notifySymfoniaFiK.NotifySettings.KontoKontrahentowOdbiorcy = textBoxKontoKontrahentowOdbiorcy.Text;
            _notifySymfoniaFiK.NotifySettings.KontoKontrahentowDostawcow = textBoxKontoKontrahentowDostawcy.Text;
            _notifySymfoniaFiK.NotifySettings.KontoKontrahentowTechniczne = textBoxKontoKontrahentowTechniczne.Text;
            _notifySymfoniaFiK.NotifySettings.KontoKsiegowe = textBoxKontoKsiegowe.Text;

            // Converts the index starting at 0 back to the value starting at 1: index 0, "Kupna",
            // becomes 1.
            _notifySymfoniaFiK.NotifySettings.TypKursu = comboBoxTypKursu.SelectedIndex + 1;
            _notifySymfoniaFiK.NotifySettings.TabelaKursuSymbol = textBoxTabelaKursuSymbol.Text;

            _notifySymfoniaFiK.NotifySettings.IdentifyByAccountNumber = checkBoxIdentifyByAccountNumber.Checked;
            _notifySymfoniaFiK.NotifySettings.IdentifyByCompanyName = checkBoxIdentifyByCompanyName.Checked;
            _notifySymfoniaFiK.NotifySettings.IdentifyByPersonalData = checkBoxIdentifyByPersonalData.Checked;
            _notifySymfoniaFiK.NotifySettings.AssignStatusNameAfterImport = textBoxAssignStatusName.Text;
            _notifySymfoniaFiK.NotifySettings.AssignGroupNameAfterImport = textBoxAssignGroupName.Text;
            _notifySymfoniaFiK.NotifySettings.MapujBezposrednioNaKontoKsiegowe = ucContractorAccountMapping1.MapToKontoKsiegowe;
        }
        #endregion // FormNotifySettings_FormClosed

        #region buttonTestConnectivity_Click
        private void buttonTestConnectivity_Click(object sender, EventArgs e)
        {
            // Writes the on-screen values into the settings first, so the test uses the database
            // path and the login typed by the user. This also means the settings are changed even
            // if the form is later closed some other way.
            SaveNotifySettings();

            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // A success message appears only when the test returns true. A false result shows
                // nothing from this handler.
                if (_notifySymfoniaFiK.TestConnectivity()) 
                    _notifySymfoniaFiK.MsgBox("Połączenie poprawne.");
            }
            finally
            {
                // The finally block restores the cursor even when TestConnectivity throws.
                Cursor.Current = Cursors.Default;
            }
        }
        #endregion // buttonTestConnectivity_Click

        private void buttonChooseDbFolder_Click(object sender, EventArgs e)
        {
            // The dialog is disposed by the using block. When the user cancels, the current
            // database path stays as it was.
            using (FolderBrowserDialog fbdlg = new FolderBrowserDialog())
            {
                if (fbdlg.ShowDialog() == DialogResult.OK)
                {
                    textBoxDatabase.Text = fbdlg.SelectedPath;
                }
            }
        }

        private void linkLabelIGT_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Marks the link as visited, then opens the target in the system's default handler.
            linkLabelIGT.LinkVisited = true;
            Process.Start("http://www.sage.com.pl/informacje-dla-uzytkownikow/aktualne-wersje/dodatkowe-oprogramowanie");
        }

        private void comboBoxBankStatementType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 stands for daily statements, so the transaction-date option applies. Index 1
            // stands for monthly statements, so it is disabled. Disabling it keeps its Checked
            // state, and that state is still saved. An index of -1 leaves the checkbox as it is.
            if (comboBoxBankStatementType.SelectedIndex == 0) checkBoxImportOnTransactionDate.Enabled = true;
            if (comboBoxBankStatementType.SelectedIndex == 1) checkBoxImportOnTransactionDate.Enabled = false;
        }
    }
}
