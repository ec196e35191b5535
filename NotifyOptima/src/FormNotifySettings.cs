/*
 * Shows and edits the NotifySettings held by a NotifyOptima instance in a five-tab dialog. The
 * Load handler copies each setting into its control, and SaveNotifySettings writes the controls
 * back through _notifyOptima.NotifySettings. Saving runs whenever the form closes, whatever its
 * DialogResult, and also before each connection test. Two combo boxes translate between list
 * positions and stored integers. The statement-type combo enables or disables the transaction-date
 * check box.
 */
using INotify;
using System;
using System.Windows.Forms;

namespace dorvaRel
{
    public partial class FormNotifySettings : Form
    {
        /// <summary>
        /// Every handler reads and writes settings through this instance. It must be non-null by
        /// the time Load runs, since Load reads GateName from it before touching any control.
        /// </summary>
        private NotifyOptima _notifyOptima;

        /// <summary>
        /// InitializeComponent builds the controls and wires the Load, FormClosed, click and
        /// SelectedIndexChanged handlers. None of them fires until the form is shown, so storing
        /// the instance afterwards is still in time for Load.
        /// </summary>
        public FormNotifySettings(NotifyOptima notifyOptima)
        {
            this.InitializeComponent();
            this._notifyOptima = notifyOptima;
        }

        /// <summary>
        /// Order matters here only for the bank statement combo, whose index change updates another
        /// control; the other assignments do not depend on each other.
        /// </summary>
        private void FormNotifySettings_Load(object sender, EventArgs e)
        {
            this.Icon = Resource.dorvaRel;
            // For example, GateName "Gate" and GateVer "1.2" give the title "Gate - wersja 1.2".
            this.Text = string.Format("{0} - wersja {1}", this._notifyOptima.GateName, this._notifyOptima.GateVer);

            //Ustawienia bazy danych
            textBoxHost.Text = _notifyOptima.NotifySettings.DatabaseConnectivity.Host;
            textBoxDatabase.Text = _notifyOptima.NotifySettings.DatabaseConnectivity.Database;
            textBoxConfigDatabase.Text = _notifyOptima.NotifySettings.DatabaseConnectivity.ConfigDatabase;
            textBoxUserLogin.Text = _notifyOptima.NotifySettings.DatabaseConnectivity.UserLogin;
            textBoxUserPassword.Text = _notifyOptima.NotifySettings.DatabaseConnectivity.UserPassword;
            textBoxConnectionTimeout.Text = _notifyOptima.NotifySettings.DatabaseConnectivity.ConnectionTimeout.ToString();
            textBoxCommandTimeout.Text = _notifyOptima.NotifySettings.DatabaseConnectivity.CommandTimeout.ToString();

            // The combo is a DropDownList with the items nowsza, 2013 and 2012, so a stored value
            // matching none of them is shown as empty. SaveNotifySettings then writes that empty
            // text back, because this field has no TryParse guard.
            comboBoxWersjaBazy.Text = _notifyOptima.NotifySettings.WersjaBazy;
            textBoxOperatorNazwa.Text = _notifyOptima.NotifySettings.OperatorNazwa;
            textBoxScriptSQLInit.Text = _notifyOptima.NotifySettings.ScriptSQLInit;
            textBoxScriptSQLBeforeImportTransaction.Text = _notifyOptima.NotifySettings.ScriptSQLBeforeImportTransaction;

            //Ustawienia importu
            checkBoxImportCreditTransactions.Checked = _notifyOptima.NotifySettings.ImportCreditTransactions;
            checkBoxImportDebitTransactions.Checked = _notifyOptima.NotifySettings.ImportDebitTransactions;
            // The designer disables this check box, so the user cannot change it, and its stored
            // value passes through SaveNotifySettings unchanged.
            checkBoxCreateBankStatement.Checked = _notifyOptima.NotifySettings.CreateBankStatement;
            // A stored 0 (dzienne) or 1 (miesięczne) selects that item, -1 clears the selection,
            // and any other number throws ArgumentOutOfRangeException. A change of index raises
            // comboBoxBankStatementType_SelectedIndexChanged here, which sets Enabled on
            // checkBoxImportOnTransactionDate before its Checked value is loaded below.
            comboBoxBankStatementType.SelectedIndex = _notifyOptima.NotifySettings.BankStatementType;
            // Stored values are 1-based and the list is 0-based. RodzajOperacji 2 selects index 1,
            // przelew, and SaveNotifySettings adds 1 back to give 2. A stored 0 becomes -1 (no
            // selection) and is saved as 0 again; a stored value above 3 throws here.
            comboBoxRodzajOperacji.SelectedIndex = _notifyOptima.NotifySettings.RodzajOperacji - 1;
            textBoxImportAccountNo.Text = _notifyOptima.NotifySettings.ImportAccountNo;
            checkBoxImportOnTransactionDate.Checked = _notifyOptima.NotifySettings.ImportOnTransactionDate;
            checkBoxImportOnlyPaymentDetails.Checked = _notifyOptima.NotifySettings.ImportOnlyPaymentDetails;
            textBoxBankStatementNumber.Text = _notifyOptima.NotifySettings.BankStatementNumber;
            textBoxSymbolZapisuKP.Text = _notifyOptima.NotifySettings.SymbolZapisuKP;
            textBoxSymbolZapisuKW.Text = _notifyOptima.NotifySettings.SymbolZapisuKW;
            textBoxTypKursu.Text = _notifyOptima.NotifySettings.TypKursu;

            //Identyfikacja kontrahentów
            checkBoxIdentifyByAccountNumber.Checked = _notifyOptima.NotifySettings.IdentifyByAccountNumber;
            // The check box named for DokumentHandlowy carries the IdentifyByDokumentFinansowy
            // setting, and SaveNotifySettings pairs them the same way.
            checkBoxIdentifyByDokumentHandlowy.Checked = _notifyOptima.NotifySettings.IdentifyByDokumentFinansowy;
            checkBoxIdentifyByNumerZamowienia.Checked = _notifyOptima.NotifySettings.IdentifyByNumerZamowienia;
            // The combo is a DropDownList, so setting Text only selects a matching item (14, 30,
            // 60 or 90). Any other stored number leaves Text empty, and SaveNotifySettings then
            // keeps the stored value.
            comboBoxIdentifyMaxPeriodInDays.Text = _notifyOptima.NotifySettings.IdentifyMaxPeriodInDays.ToString();
            textBoxFormatDokumentuHandlowego.Text = _notifyOptima.NotifySettings.FormatDokumentuHandlowego;
            textBoxFormatZamowienia.Text = _notifyOptima.NotifySettings.FormatZamowienia;

            checkBoxIdentifyByCustomIdentifier.Checked = _notifyOptima.NotifySettings.IdentifyByCustomIdentifier;
            textBoxCustomIdentifierFormat.Text = _notifyOptima.NotifySettings.CustomIdentifierFormat;
            textBoxCustomIdentifierNazwaPolaWlasnego.Text = _notifyOptima.NotifySettings.CustomIdentifierNazwaPolaWlasnego;

            checkBoxIdentifyByCompanyName.Checked = _notifyOptima.NotifySettings.IdentifyByCompanyName;
            checkBoxIdentifyByPersonalData.Checked = _notifyOptima.NotifySettings.IdentifyByPersonalData;
            checkBoxIdentifyByNIP.Checked = _notifyOptima.NotifySettings.IdentifyByNIP;
            checkBoxIdentifyByEmail.Checked = _notifyOptima.NotifySettings.IdentifyByEmail;
            checkBoxIdentifyBySymbol.Checked = _notifyOptima.NotifySettings.IdentifyBySymbol;
            textBoxKodKontrahentaTechnicznego.Text = _notifyOptima.NotifySettings.KodKontrahentaTechnicznego;

            //Rozliczanie dokumentów
            checkBoxRozliczajByDokumentFinansowy.Checked = _notifyOptima.NotifySettings.RozliczajByDokumentFinansowy;
            checkBoxRozliczajByKwota.Checked = _notifyOptima.NotifySettings.RozliczajByKwota;
            checkBoxUstawStatusZaplaconoWRejestrzeVAT.Checked = _notifyOptima.NotifySettings.UstawStatusZaplaconoWRejestrzeVAT;
            checkBoxUstawStatusPlatnosciNaNiePodlega.Checked = _notifyOptima.NotifySettings.UstawStatusPlatnosciNaNiePodlega;

            //Ustaw kategorię
            checkBoxSetKategoria.Checked = _notifyOptima.NotifySettings.SetKategoria;
            textBoxKategoriaOperacji.Text = _notifyOptima.NotifySettings.KategoriaOperacji;

            //Odmienne statusy i grupy
            textBoxAssignStatusName.Text = _notifyOptima.NotifySettings.AssignStatusNameAfterImport;
            textBoxAssignStatusNameDlaRozliczonych.Text = _notifyOptima.NotifySettings.AssignStatusNameDlaRozliczonych;
            textBoxAssignGroupName.Text = _notifyOptima.NotifySettings.AssignGroupNameAfterImport;

            //Mapowanie kontrahentów
            ucContractorAccountMapping1.LoadData(_notifyOptima.NotifySettings.ContractorAccountMapping);
        }

        /// <summary>
        /// Both the OK button and the title-bar close button reach this handler, so every close
        /// saves and no path discards the edits.
        /// </summary>
        private void FormNotifySettings_FormClosed(object sender, FormClosedEventArgs e)
        {
            SaveNotifySettings();
        }

        /// <summary>
        /// Copies every control back into NotifySettings. A numeric field with empty or
        /// non-numeric text keeps its stored value.
        /// </summary>
        private void SaveNotifySettings()
        {
            //Ustawienia bazy danych
            _notifyOptima.NotifySettings.DatabaseConnectivity.Host = textBoxHost.Text;
            _notifyOptima.NotifySettings.DatabaseConnectivity.Database = textBoxDatabase.Text;
            _notifyOptima.NotifySettings.DatabaseConnectivity.ConfigDatabase = textBoxConfigDatabase.Text;
            _notifyOptima.NotifySettings.DatabaseConnectivity.UserLogin = textBoxUserLogin.Text;
            _notifyOptima.NotifySettings.DatabaseConnectivity.UserPassword = textBoxUserPassword.Text;
            // One variable serves all three TryParse calls. Each call overwrites it, and a setting
            // is written only when its own parse succeeds.
            int parsed;
            // int.TryParse accepts surrounding spaces and a sign, so " 15 " stores 15 and "-5"
            // stores -5. Input such as "15s", or an empty box, leaves the stored timeout as it
            // was.
            if (int.TryParse(textBoxConnectionTimeout.Text, out parsed)) _notifyOptima.NotifySettings.DatabaseConnectivity.ConnectionTimeout = parsed;
            if (int.TryParse(textBoxCommandTimeout.Text, out parsed)) _notifyOptima.NotifySettings.DatabaseConnectivity.CommandTimeout = parsed;
            _notifyOptima.NotifySettings.WersjaBazy = comboBoxWersjaBazy.Text;
            _notifyOptima.NotifySettings.OperatorNazwa = textBoxOperatorNazwa.Text;
            _notifyOptima.NotifySettings.ScriptSQLInit = textBoxScriptSQLInit.Text;
            _notifyOptima.NotifySettings.ScriptSQLBeforeImportTransaction = textBoxScriptSQLBeforeImportTransaction.Text;

            //Ustawienia importu
            _notifyOptima.NotifySettings.ImportCreditTransactions = checkBoxImportCreditTransactions.Checked;
            _notifyOptima.NotifySettings.ImportDebitTransactions = checkBoxImportDebitTransactions.Checked;
            _notifyOptima.NotifySettings.CreateBankStatement = checkBoxCreateBankStatement.Checked;
            _notifyOptima.NotifySettings.ImportAccountNo = textBoxImportAccountNo.Text;
            // This line and the next store list positions, which are -1 when nothing is selected.
            // BankStatementType may therefore be saved as -1, and RodzajOperacji as 0.
            _notifyOptima.NotifySettings.BankStatementType = comboBoxBankStatementType.SelectedIndex;
            _notifyOptima.NotifySettings.RodzajOperacji = comboBoxRodzajOperacji.SelectedIndex + 1;
            _notifyOptima.NotifySettings.ImportOnTransactionDate = checkBoxImportOnTransactionDate.Checked;
            _notifyOptima.NotifySettings.ImportOnlyPaymentDetails = checkBoxImportOnlyPaymentDetails.Checked;
            _notifyOptima.NotifySettings.BankStatementNumber = textBoxBankStatementNumber.Text;
            _notifyOptima.NotifySettings.SymbolZapisuKP = textBoxSymbolZapisuKP.Text;
            _notifyOptima.NotifySettings.SymbolZapisuKW = textBoxSymbolZapisuKW.Text;
            _notifyOptima.NotifySettings.TypKursu = textBoxTypKursu.Text;

            //Identyfikacja kontrahentów
            _notifyOptima.NotifySettings.IdentifyByAccountNumber = checkBoxIdentifyByAccountNumber.Checked;
            _notifyOptima.NotifySettings.IdentifyByDokumentFinansowy = checkBoxIdentifyByDokumentHandlowy.Checked;
            _notifyOptima.NotifySettings.IdentifyByNumerZamowienia = checkBoxIdentifyByNumerZamowienia.Checked;
            if (int.TryParse(comboBoxIdentifyMaxPeriodInDays.Text, out parsed)) _notifyOptima.NotifySettings.IdentifyMaxPeriodInDays = parsed;
            _notifyOptima.NotifySettings.FormatDokumentuHandlowego = textBoxFormatDokumentuHandlowego.Text;
            _notifyOptima.NotifySettings.FormatZamowienia = textBoxFormatZamowienia.Text;

            _notifyOptima.NotifySettings.IdentifyByCustomIdentifier = checkBoxIdentifyByCustomIdentifier.Checked;
            _notifyOptima.NotifySettings.CustomIdentifierFormat = textBoxCustomIdentifierFormat.Text;
            _notifyOptima.NotifySettings.CustomIdentifierNazwaPolaWlasnego = textBoxCustomIdentifierNazwaPolaWlasnego.Text;

            _notifyOptima.NotifySettings.IdentifyByCompanyName = checkBoxIdentifyByCompanyName.Checked;
            _notifyOptima.NotifySettings.IdentifyByPersonalData = checkBoxIdentifyByPersonalData.Checked;
            _notifyOptima.NotifySettings.IdentifyByNIP = checkBoxIdentifyByNIP.Checked;
            _notifyOptima.NotifySettings.IdentifyByEmail = checkBoxIdentifyByEmail.Checked;
            _notifyOptima.NotifySettings.IdentifyBySymbol = checkBoxIdentifyBySymbol.Checked;
            _notifyOptima.NotifySettings.KodKontrahentaTechnicznego = textBoxKodKontrahentaTechnicznego.Text;

            //Rozliczanie dokumentów
            _notifyOptima.NotifySettings.RozliczajByDokumentFinansowy = checkBoxRozliczajByDokumentFinansowy.Checked;
            _notifyOptima.NotifySettings.RozliczajByKwota = checkBoxRozliczajByKwota.Checked;
            _notifyOptima.NotifySettings.UstawStatusZaplaconoWRejestrzeVAT = checkBoxUstawStatusZaplaconoWRejestrzeVAT.Checked;
            _notifyOptima.NotifySettings.UstawStatusPlatnosciNaNiePodlega = checkBoxUstawStatusPlatnosciNaNiePodlega.Checked;

            //Ustaw kategorię
            _notifyOptima.NotifySettings.SetKategoria = checkBoxSetKategoria.Checked;
            _notifyOptima.NotifySettings.KategoriaOperacji = textBoxKategoriaOperacji.Text;

            //Odmienne statusy i grupy
            _notifyOptima.NotifySettings.AssignStatusNameAfterImport = textBoxAssignStatusName.Text;
            _notifyOptima.NotifySettings.AssignStatusNameDlaRozliczonych = textBoxAssignStatusNameDlaRozliczonych.Text;
            _notifyOptima.NotifySettings.AssignGroupNameAfterImport = textBoxAssignGroupName.Text;
        }

        private void buttonTestConnectivity_Click(object sender, EventArgs e)
        {
            // Settings are written first so TestConnectivity sees the edited host, login and
            // timeouts. This already changes NotifySettings before the window closes.
            this.SaveNotifySettings();

            try
            {
                // The finally block restores the default cursor even when TestConnectivity throws;
                // the exception then propagates out of this click handler.
                Cursor.Current = Cursors.WaitCursor;

                // Only a true result shows the success message; a false result shows nothing from
                // this handler.
                if (_notifyOptima.TestConnectivity()) _notifyOptima.MsgBox("Połączenie poprawne.");
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Index 0 (dzienne) enables the transaction-date check box and index 1 (miesięczne)
        /// disables it. An index of -1 matches neither branch and leaves Enabled as it was.
        /// </summary>
        private void comboBoxBankStatementType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBoxBankStatementType.SelectedIndex == 0)
            {
                checkBoxImportOnTransactionDate.Enabled = true;
            }
            else if (comboBoxBankStatementType.SelectedIndex == 1)
            {
                // Disabling does not clear Checked, so SaveNotifySettings still stores the box's
                // last checked state.
                checkBoxImportOnTransactionDate.Enabled = false;
            }
        }
    }
}
