/*
 * Provides a tabbed settings window that edits the NotifySettings object of a
 * NotifySubiektGThomebanking instance in place. The Load handler copies each setting into its
 * control. Closing the form, whether with OK or the window's close box, runs SaveNotifySettings,
 * which copies the controls back onto the same object. The connectivity test button saves first,
 * so the shared object holds the on-screen values when TestConnectivity is called. The bank
 * statement type list decides whether the transaction-date checkbox can be edited.
 */
using INotify;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;
using INotify.StatementExportNotify.UI;

namespace dorvaRel
{
    public class FormNotifySettings : Form
    {
        /// <summary>
        /// Owner of the settings: read in Load, written in SaveNotifySettings, and asked to test
        /// the connection and show messages. It must be non-null before the form loads, since every
        /// handler dereferences it.
        /// </summary>
        private NotifySubiektGThomebanking _notifySubiektGThomebanking;
        /// <summary>
        /// Stays null because InitializeComponent never creates a container, so Dispose only
        /// reaches base.Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panelBottom;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.TabPage tabPageContractorMapping;
        private System.Windows.Forms.Label labelInfoAkcja;
        /// <summary>
        /// Grid for per-contractor account mapping. It is filled through LoadData at load and is
        /// configured in the designer with MapToKontoKsiegowe false.
        /// </summary>
        private INotify.StatementExportNotify.UI.ucContractorAccountMapping ucContractorAccountMapping1;
        private System.Windows.Forms.TabPage tabPagePartnerIdentyfication;
        private System.Windows.Forms.Label labelCustomAccountNumberFormat;
        private System.Windows.Forms.TextBox textBoxCustomAccountNumberFormat;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBoxFormatZamowienia;
        private System.Windows.Forms.TextBox textBoxFormatDokumentuHandlowego;
        private System.Windows.Forms.TextBox textBoxCustomIdentifierNazwaPolaWlasnego;
        private System.Windows.Forms.TextBox textBoxCustomIdentifierFormat;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox checkBoxIdentifyByEmail;
        private System.Windows.Forms.CheckBox checkBoxIdentifyByNumerZamowienia;
        private System.Windows.Forms.CheckBox checkBoxIdentifyByNIP;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox checkBoxIdentifyByCustomIdentifier;
        private System.Windows.Forms.Label labelIdentifyMaxPeriodInDays;
        /// <summary>
        /// Drop-down list limited to 14, 30, 60 and 90. The settings value is an int that
        /// round-trips through the selected item's text.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBoxIdentifyMaxPeriodInDays;
        private System.Windows.Forms.CheckBox checkBoxIdentifyByDokumentHandlowy;
        private System.Windows.Forms.CheckBox checkBoxIdentifyByCompanyName;
        private System.Windows.Forms.CheckBox checkBoxIdentifyBySymbol;
        private System.Windows.Forms.CheckBox checkBoxIdentifyByPersonalData;
        private System.Windows.Forms.CheckBox checkBoxIdentifyByAccountNumber;
        private System.Windows.Forms.TabPage tabPageImportSettings;
        private System.Windows.Forms.CheckBox checkBoxIdentyfikacjaPlatnosciPodzielonej;
        private System.Windows.Forms.TextBox textBoxAssignGroupName;
        private System.Windows.Forms.TextBox textBoxAssignStatusName;
        private System.Windows.Forms.TextBox textBoxBankStatementNumber;
        private System.Windows.Forms.TextBox textBoxImportAccountNo;
        private System.Windows.Forms.Label labelAssignGroupName;
        private System.Windows.Forms.Label labelAssignStatusName;
        private System.Windows.Forms.CheckBox checkBoxImportOnlyPaymentDetails;
        private System.Windows.Forms.Label labelBankStatementNumber;
        /// <summary>
        /// Index 0 is the daily item and index 1 the monthly one, and the index itself is what gets
        /// stored.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBoxBankStatementType;
        /// <summary>
        /// Disabled and pre-checked in the designer, so the value it saves is whatever Load put
        /// into it.
        /// </summary>
        private System.Windows.Forms.CheckBox checkBoxCreateBankStatement;
        private System.Windows.Forms.Label labelImportAccountNo;
        private System.Windows.Forms.CheckBox checkBoxImportOnTransactionDate;
        private System.Windows.Forms.CheckBox checkBoxImportDebitTransactions;
        private System.Windows.Forms.CheckBox checkBoxImportCreditTransactions;
        private System.Windows.Forms.TabPage tabPageDatabase;
        private System.Windows.Forms.Label labelSQLScriptBeforeImportTransaction;
        private System.Windows.Forms.TextBox textBoxScriptSQLBeforeImportTransaction;
        private System.Windows.Forms.TextBox textBoxScriptSQLInit;
        private System.Windows.Forms.TextBox textBoxUserLogin;
        private System.Windows.Forms.TextBox textBoxUserPassword;
        private System.Windows.Forms.TextBox textBoxDatabase;
        private System.Windows.Forms.TextBox textBoxHost;
        private System.Windows.Forms.Label labelScriptSQLInit;
        private System.Windows.Forms.Label labelWersjaBazy;
        /// <summary>
        /// Fixed three-entry list, and the selected item's text is stored as WersjaBazy.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBoxWersjaBazy;
        private System.Windows.Forms.Button buttonTestConnectivity;
        private System.Windows.Forms.Label labelUserLogin;
        private System.Windows.Forms.Label labelUserPassword;
        private System.Windows.Forms.Label labelDatabase;
        private System.Windows.Forms.Label labelHost;
        private System.Windows.Forms.TabControl tabControlSettings;
        private CheckBox checkBoxImportNewAccountNumbers;
        private Label labelInfoTypPodmiotu;

        /// <summary>
        /// Only builds the controls and keeps the owner. NotifySettings is not read until the Load
        /// event fires.
        /// </summary>
        public FormNotifySettings(NotifySubiektGThomebanking notifySubiektGThomebanking)
        {
            InitializeComponent();

            _notifySubiektGThomebanking = notifySubiektGThomebanking;
        }

        private void FormNotifySettings_Load(object sender, EventArgs e)
        {
            this.Icon = INotify.Resource.dorvaRel;
            // Replaces the designer caption "Ustawienia" with the owner's GateName and GateVer
            // placed into the two format slots.
            this.Text = String.Format("{0} - wersja {1}", _notifySubiektGThomebanking.GateName, _notifySubiektGThomebanking.GateVer);

            this.textBoxHost.Text = _notifySubiektGThomebanking.NotifySettings.DatabaseConnectivity.Host;
            this.textBoxDatabase.Text = _notifySubiektGThomebanking.NotifySettings.DatabaseConnectivity.Database;
            this.textBoxUserLogin.Text = _notifySubiektGThomebanking.NotifySettings.DatabaseConnectivity.UserLogin;
            this.textBoxUserPassword.Text = _notifySubiektGThomebanking.NotifySettings.DatabaseConnectivity.UserPassword;
            // For a drop-down list, assigning Text selects the item whose text matches exactly.
            this.comboBoxWersjaBazy.Text = _notifySubiektGThomebanking.NotifySettings.WersjaBazy;
            this.textBoxScriptSQLInit.Text = _notifySubiektGThomebanking.NotifySettings.ScriptSQLInit;
            this.textBoxScriptSQLBeforeImportTransaction.Text = _notifySubiektGThomebanking.NotifySettings.ScriptSQLBeforeImportTransaction;

            // Credit and debit imports are independent flags, so both, either or neither can be
            // set.
            this.checkBoxImportCreditTransactions.Checked = _notifySubiektGThomebanking.NotifySettings.ImportCreditTransactions;
            this.checkBoxImportDebitTransactions.Checked = _notifySubiektGThomebanking.NotifySettings.ImportDebitTransactions;

            this.checkBoxCreateBankStatement.Checked = _notifySubiektGThomebanking.NotifySettings.CreateBankStatement;
            // Assigning SelectedIndex raises SelectedIndexChanged when the index changes, so this
            // line also sets whether the transaction-date checkbox is enabled. A stored value
            // below -1 or above 1 makes the ComboBox throw ArgumentOutOfRangeException, and the
            // rest of Load does not run.
            this.comboBoxBankStatementType.SelectedIndex = _notifySubiektGThomebanking.NotifySettings.BankStatementType;
            this.checkBoxImportOnTransactionDate.Checked = _notifySubiektGThomebanking.NotifySettings.ImportOnTransactionDate;
            this.checkBoxImportOnlyPaymentDetails.Checked = _notifySubiektGThomebanking.NotifySettings.ImportOnlyPaymentDetails;
            this.textBoxBankStatementNumber.Text = _notifySubiektGThomebanking.NotifySettings.BankStatementNumber;
            this.textBoxImportAccountNo.Text = _notifySubiektGThomebanking.NotifySettings.ImportAccountNo;
            this.checkBoxIdentyfikacjaPlatnosciPodzielonej.Checked = _notifySubiektGThomebanking.NotifySettings.IdentyfikacjaPlatnosciPodzielonej;

            this.checkBoxIdentifyByAccountNumber.Checked = _notifySubiektGThomebanking.NotifySettings.IdentifyByAccountNumber;
            // The setting named IdentifyByDokumentFinansowy is shown by the checkbox named for
            // commercial documents, and the same pairing is used when saving.
            this.checkBoxIdentifyByDokumentHandlowy.Checked = _notifySubiektGThomebanking.NotifySettings.IdentifyByDokumentFinansowy;
            this.checkBoxIdentifyByNumerZamowienia.Checked = _notifySubiektGThomebanking.NotifySettings.IdentifyByNumerZamowienia;
            this.textBoxFormatDokumentuHandlowego.Text = _notifySubiektGThomebanking.NotifySettings.FormatDokumentuHandlowego;
            this.textBoxFormatZamowienia.Text = _notifySubiektGThomebanking.NotifySettings.FormatZamowienia;
            this.checkBoxIdentifyByCustomIdentifier.Checked = _notifySubiektGThomebanking.NotifySettings.IdentifyByCustomIdentifier;
            this.textBoxCustomIdentifierFormat.Text = _notifySubiektGThomebanking.NotifySettings.CustomIdentifierFormat;
            this.textBoxCustomIdentifierNazwaPolaWlasnego.Text = _notifySubiektGThomebanking.NotifySettings.CustomIdentifierNazwaPolaWlasnego;
            this.checkBoxIdentifyByCompanyName.Checked = _notifySubiektGThomebanking.NotifySettings.IdentifyByCompanyName;
            this.checkBoxIdentifyByPersonalData.Checked = _notifySubiektGThomebanking.NotifySettings.IdentifyByPersonalData;
            this.checkBoxIdentifyByNIP.Checked = _notifySubiektGThomebanking.NotifySettings.IdentifyByNIP;
            this.checkBoxIdentifyByEmail.Checked = _notifySubiektGThomebanking.NotifySettings.IdentifyByEmail;
            this.checkBoxIdentifyBySymbol.Checked = _notifySubiektGThomebanking.NotifySettings.IdentifyBySymbol;
            // Converted to text so the drop-down can select the matching item; for example, 30
            // selects "30".
            this.comboBoxIdentifyMaxPeriodInDays.Text = _notifySubiektGThomebanking.NotifySettings.IdentifyMaxPeriodInDays.ToString();
            this.textBoxCustomAccountNumberFormat.Text = _notifySubiektGThomebanking.NotifySettings.CustomAccountNumberFormat;

            // Stored alongside the other settings although the checkbox sits on the identification
            // tab.
            this.checkBoxImportNewAccountNumbers.Checked = _notifySubiektGThomebanking.NotifySettings.ImportNewAccountNumbers;
            this.textBoxAssignStatusName.Text = _notifySubiektGThomebanking.NotifySettings.AssignStatusNameAfterImport;
            this.textBoxAssignGroupName.Text = _notifySubiektGThomebanking.NotifySettings.AssignGroupNameAfterImport;

            // Passed straight to the user control. SaveNotifySettings does not copy it, so any
            // change reaches the settings only through what that control does with the passed
            // object.
            this.ucContractorAccountMapping1.LoadData(_notifySubiektGThomebanking.NotifySettings.ContractorAccountMapping);
        }
        /// <summary>
        /// Runs after every close, whether through OK or the close box, so the current control
        /// values are always written back.
        /// </summary>
        private void FormNotifySettings_FormClosed(object sender, FormClosedEventArgs e)
        {
            SaveNotifySettings();
        }

        /// <summary>
        /// Copies each control into the owner's NotifySettings in the same order Load reads them.
        /// It is called on close and before a connectivity test, and calling it again just rewrites
        /// the same values.
        /// </summary>
        private void SaveNotifySettings()
        {
            _notifySubiektGThomebanking.NotifySettings.DatabaseConnectivity.Host = this.textBoxHost.Text;
            _notifySubiektGThomebanking.NotifySettings.DatabaseConnectivity.Database = this.textBoxDatabase.Text;
            _notifySubiektGThomebanking.NotifySettings.DatabaseConnectivity.UserLogin = this.textBoxUserLogin.Text;
            // Stored as typed. The textbox only masks it on screen with asterisks.
            _notifySubiektGThomebanking.NotifySettings.DatabaseConnectivity.UserPassword = this.textBoxUserPassword.Text;
            _notifySubiektGThomebanking.NotifySettings.WersjaBazy = this.comboBoxWersjaBazy.Text;
            _notifySubiektGThomebanking.NotifySettings.ScriptSQLInit = this.textBoxScriptSQLInit.Text;
            _notifySubiektGThomebanking.NotifySettings.ScriptSQLBeforeImportTransaction = this.textBoxScriptSQLBeforeImportTransaction.Text;

            _notifySubiektGThomebanking.NotifySettings.ImportCreditTransactions = this.checkBoxImportCreditTransactions.Checked;
            _notifySubiektGThomebanking.NotifySettings.ImportDebitTransactions = this.checkBoxImportDebitTransactions.Checked;

            _notifySubiektGThomebanking.NotifySettings.CreateBankStatement = this.checkBoxCreateBankStatement.Checked;
            // Stores 0 or 1 for the two list items, or -1 if nothing is selected.
            _notifySubiektGThomebanking.NotifySettings.BankStatementType = this.comboBoxBankStatementType.SelectedIndex;
            _notifySubiektGThomebanking.NotifySettings.ImportOnTransactionDate = this.checkBoxImportOnTransactionDate.Checked;
            _notifySubiektGThomebanking.NotifySettings.ImportOnlyPaymentDetails = this.checkBoxImportOnlyPaymentDetails.Checked;
            _notifySubiektGThomebanking.NotifySettings.BankStatementNumber = this.textBoxBankStatementNumber.Text;
            _notifySubiektGThomebanking.NotifySettings.ImportAccountNo = this.textBoxImportAccountNo.Text;
            _notifySubiektGThomebanking.NotifySettings.IdentyfikacjaPlatnosciPodzielonej = this.checkBoxIdentyfikacjaPlatnosciPodzielonej.Checked;

            _notifySubiektGThomebanking.NotifySettings.IdentifyByAccountNumber = this.checkBoxIdentifyByAccountNumber.Checked;
            _notifySubiektGThomebanking.NotifySettings.IdentifyByDokumentFinansowy = this.checkBoxIdentifyByDokumentHandlowy.Checked;
            _notifySubiektGThomebanking.NotifySettings.IdentifyByNumerZamowienia = this.checkBoxIdentifyByNumerZamowienia.Checked;
            _notifySubiektGThomebanking.NotifySettings.FormatDokumentuHandlowego = this.textBoxFormatDokumentuHandlowego.Text;
            _notifySubiektGThomebanking.NotifySettings.FormatZamowienia = this.textBoxFormatZamowienia.Text;
            _notifySubiektGThomebanking.NotifySettings.IdentifyByCustomIdentifier = this.checkBoxIdentifyByCustomIdentifier.Checked;
            _notifySubiektGThomebanking.NotifySettings.CustomIdentifierFormat = this.textBoxCustomIdentifierFormat.Text;
            _notifySubiektGThomebanking.NotifySettings.CustomIdentifierNazwaPolaWlasnego = this.textBoxCustomIdentifierNazwaPolaWlasnego.Text;
            _notifySubiektGThomebanking.NotifySettings.IdentifyByCompanyName = this.checkBoxIdentifyByCompanyName.Checked;
            _notifySubiektGThomebanking.NotifySettings.IdentifyByPersonalData = this.checkBoxIdentifyByPersonalData.Checked;
            _notifySubiektGThomebanking.NotifySettings.IdentifyByNIP = this.checkBoxIdentifyByNIP.Checked;
            _notifySubiektGThomebanking.NotifySettings.IdentifyByEmail = this.checkBoxIdentifyByEmail.Checked;
            _notifySubiektGThomebanking.NotifySettings.IdentifyBySymbol = this.checkBoxIdentifyBySymbol.Checked;
            // The text parses as an int when one of the four fixed items is selected, for example
            // "30" becomes 30. A stored value outside the list leaves it empty and is then kept.
            int identifyMaxPeriodInDays;
            if (int.TryParse(this.comboBoxIdentifyMaxPeriodInDays.Text, out identifyMaxPeriodInDays))
                _notifySubiektGThomebanking.NotifySettings.IdentifyMaxPeriodInDays = identifyMaxPeriodInDays;
            _notifySubiektGThomebanking.NotifySettings.CustomAccountNumberFormat = this.textBoxCustomAccountNumberFormat.Text;

            _notifySubiektGThomebanking.NotifySettings.ImportNewAccountNumbers = this.checkBoxImportNewAccountNumbers.Checked;
            _notifySubiektGThomebanking.NotifySettings.AssignStatusNameAfterImport = this.textBoxAssignStatusName.Text;
            _notifySubiektGThomebanking.NotifySettings.AssignGroupNameAfterImport = this.textBoxAssignGroupName.Text;
        }

        /// <summary>
        /// Saves first so that the owner's settings already hold the host, database and login
        /// entered on screen when TestConnectivity runs.
        /// </summary>
        private void buttonTestConnectivity_Click(object sender, EventArgs e)
        {
            SaveNotifySettings();

            try
            {
                // Shows the wait cursor while the test runs on the UI thread. The finally block
                // restores the default cursor even if the test throws.
                Cursor.Current = Cursors.WaitCursor;

                // Only a true result produces a message here. A false result shows nothing from
                // this method, and exceptions are not caught.
                if (_notifySubiektGThomebanking.TestConnectivity())
                {
                    _notifySubiektGThomebanking.MsgBox("Połączenie poprawne.");
                }
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Daily statements (index 0) allow the transaction-date option, and monthly ones (index 1)
        /// disable it. Any other index, such as -1 with no selection, leaves the enabled state
        /// unchanged. The checkbox keeps its value while disabled, and that value is still saved.
        /// </summary>
        private void comboBoxBankStatementType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.comboBoxBankStatementType.SelectedIndex == 0)
            {
                this.checkBoxImportOnTransactionDate.Enabled = true;
            }
            else if (this.comboBoxBankStatementType.SelectedIndex == 1)
            {
                this.checkBoxImportOnTransactionDate.Enabled = false;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the four tabs (database, import, contractor identification and contractor
        /// mapping) and wires up Load, FormClosed, the statement-type change and the test button
        /// click. Layout is suspended while controls are added and resumed at the end. buttonOK
        /// carries DialogResult.OK, so on a form shown with ShowDialog it closes the window, which
        /// raises FormClosed and triggers a save.
        /// </summary>
        private void InitializeComponent()
        {
            panelBottom = new Panel();
            buttonOK = new Button();
            tabPageContractorMapping = new TabPage();
            labelInfoTypPodmiotu = new Label();
            labelInfoAkcja = new Label();
            ucContractorAccountMapping1 = new ucContractorAccountMapping();
            tabPagePartnerIdentyfication = new TabPage();
            checkBoxImportNewAccountNumbers = new CheckBox();
            labelCustomAccountNumberFormat = new Label();
            textBoxCustomAccountNumberFormat = new TextBox();
            label2 = new Label();
            textBoxFormatZamowienia = new TextBox();
            textBoxFormatDokumentuHandlowego = new TextBox();
            textBoxCustomIdentifierNazwaPolaWlasnego = new TextBox();
            textBoxCustomIdentifierFormat = new TextBox();
            label3 = new Label();
            checkBoxIdentifyByEmail = new CheckBox();
            checkBoxIdentifyByNumerZamowienia = new CheckBox();
            checkBoxIdentifyByNIP = new CheckBox();
            label1 = new Label();
            checkBoxIdentifyByCustomIdentifier = new CheckBox();
            labelIdentifyMaxPeriodInDays = new Label();
            comboBoxIdentifyMaxPeriodInDays = new ComboBox();
            checkBoxIdentifyByDokumentHandlowy = new CheckBox();
            checkBoxIdentifyByCompanyName = new CheckBox();
            checkBoxIdentifyBySymbol = new CheckBox();
            checkBoxIdentifyByPersonalData = new CheckBox();
            checkBoxIdentifyByAccountNumber = new CheckBox();
            tabPageImportSettings = new TabPage();
            checkBoxIdentyfikacjaPlatnosciPodzielonej = new CheckBox();
            textBoxAssignGroupName = new TextBox();
            textBoxAssignStatusName = new TextBox();
            textBoxBankStatementNumber = new TextBox();
            textBoxImportAccountNo = new TextBox();
            labelAssignGroupName = new Label();
            labelAssignStatusName = new Label();
            checkBoxImportOnlyPaymentDetails = new CheckBox();
            labelBankStatementNumber = new Label();
            comboBoxBankStatementType = new ComboBox();
            checkBoxCreateBankStatement = new CheckBox();
            labelImportAccountNo = new Label();
            checkBoxImportOnTransactionDate = new CheckBox();
            checkBoxImportDebitTransactions = new CheckBox();
            checkBoxImportCreditTransactions = new CheckBox();
            tabPageDatabase = new TabPage();
            labelSQLScriptBeforeImportTransaction = new Label();
            textBoxScriptSQLBeforeImportTransaction = new TextBox();
            textBoxScriptSQLInit = new TextBox();
            textBoxUserLogin = new TextBox();
            textBoxUserPassword = new TextBox();
            textBoxDatabase = new TextBox();
            textBoxHost = new TextBox();
            labelScriptSQLInit = new Label();
            labelWersjaBazy = new Label();
            comboBoxWersjaBazy = new ComboBox();
            buttonTestConnectivity = new Button();
            labelUserLogin = new Label();
            labelUserPassword = new Label();
            labelDatabase = new Label();
            labelHost = new Label();
            tabControlSettings = new TabControl();
            panelBottom.SuspendLayout();
            tabPageContractorMapping.SuspendLayout();
            tabPagePartnerIdentyfication.SuspendLayout();
            tabPageImportSettings.SuspendLayout();
            tabPageDatabase.SuspendLayout();
            tabControlSettings.SuspendLayout();
            SuspendLayout();
            // 
            // panelBottom
            // 
            panelBottom.Controls.Add(buttonOK);
            panelBottom.Dock = DockStyle.Bottom;
            panelBottom.Location = new System.Drawing.Point(0, 562);
            panelBottom.Margin = new Padding(4);
            panelBottom.Name = "panelBottom";
            panelBottom.Size = new System.Drawing.Size(1020, 55);
            panelBottom.TabIndex = 1;
            // 
            // buttonOK
            // 
            buttonOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonOK.DialogResult = DialogResult.OK;
            buttonOK.Location = new System.Drawing.Point(904, 12);
            buttonOK.Margin = new Padding(4);
            buttonOK.Name = "buttonOK";
            buttonOK.Size = new System.Drawing.Size(100, 28);
            buttonOK.TabIndex = 0;
            buttonOK.Text = "OK";
            buttonOK.UseVisualStyleBackColor = true;
            // 
            // tabPageContractorMapping
            // 
            tabPageContractorMapping.Controls.Add(labelInfoTypPodmiotu);
            tabPageContractorMapping.Controls.Add(labelInfoAkcja);
            tabPageContractorMapping.Controls.Add(ucContractorAccountMapping1);
            tabPageContractorMapping.Location = new System.Drawing.Point(4, 25);
            tabPageContractorMapping.Margin = new Padding(4);
            tabPageContractorMapping.Name = "tabPageContractorMapping";
            tabPageContractorMapping.Padding = new Padding(4);
            tabPageContractorMapping.Size = new System.Drawing.Size(1012, 533);
            tabPageContractorMapping.TabIndex = 3;
            tabPageContractorMapping.Text = "Mapowanie kontrahentów";
            tabPageContractorMapping.UseVisualStyleBackColor = true;
            // 
            // labelInfoTypPodmiotu
            // 
            labelInfoTypPodmiotu.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            labelInfoTypPodmiotu.AutoSize = true;
            labelInfoTypPodmiotu.Location = new System.Drawing.Point(4, 497);
            labelInfoTypPodmiotu.Margin = new Padding(4, 0, 4, 0);
            labelInfoTypPodmiotu.Name = "labelInfoTypPodmiotu";
            labelInfoTypPodmiotu.Size = new System.Drawing.Size(601, 17);
            labelInfoTypPodmiotu.TabIndex = 6;
            labelInfoTypPodmiotu.Text = "Kolumna \"Typ podmiotu\": K - kontrahent (domyślnie); W - wspólnik; P - pracownik; I - instytucja";
            // 
            // labelInfoAkcja
            // 
            labelInfoAkcja.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            labelInfoAkcja.AutoSize = true;
            labelInfoAkcja.Location = new System.Drawing.Point(4, 460);
            labelInfoAkcja.Margin = new Padding(4, 0, 4, 0);
            labelInfoAkcja.Name = "labelInfoAkcja";
            labelInfoAkcja.Size = new System.Drawing.Size(929, 17);
            labelInfoAkcja.TabIndex = 1;
            labelInfoAkcja.Text = "Kolumna \"Akcja\": M - mapuj typ/opis operacji na kontrahenta o podanym numerze rachunku; P - pomiń operację przy imporcie; X - bez identyfikacji";
            // 
            // ucContractorAccountMapping1
            // 
            ucContractorAccountMapping1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            ucContractorAccountMapping1.BackColor = System.Drawing.SystemColors.Control;
            ucContractorAccountMapping1.Location = new System.Drawing.Point(4, 4);
            ucContractorAccountMapping1.MapToKontoKsiegowe = false;
            ucContractorAccountMapping1.Margin = new Padding(5);
            ucContractorAccountMapping1.Name = "ucContractorAccountMapping1";
            ucContractorAccountMapping1.Size = new System.Drawing.Size(997, 453);
            ucContractorAccountMapping1.TabIndex = 0;
            // 
            // tabPagePartnerIdentyfication
            // 
            tabPagePartnerIdentyfication.Controls.Add(checkBoxImportNewAccountNumbers);
            tabPagePartnerIdentyfication.Controls.Add(labelCustomAccountNumberFormat);
            tabPagePartnerIdentyfication.Controls.Add(textBoxCustomAccountNumberFormat);
            tabPagePartnerIdentyfication.Controls.Add(label2);
            tabPagePartnerIdentyfication.Controls.Add(textBoxFormatZamowienia);
            tabPagePartnerIdentyfication.Controls.Add(textBoxFormatDokumentuHandlowego);
            tabPagePartnerIdentyfication.Controls.Add(textBoxCustomIdentifierNazwaPolaWlasnego);
            tabPagePartnerIdentyfication.Controls.Add(textBoxCustomIdentifierFormat);
            tabPagePartnerIdentyfication.Controls.Add(label3);
            tabPagePartnerIdentyfication.Controls.Add(checkBoxIdentifyByEmail);
            tabPagePartnerIdentyfication.Controls.Add(checkBoxIdentifyByNumerZamowienia);
            tabPagePartnerIdentyfication.Controls.Add(checkBoxIdentifyByNIP);
            tabPagePartnerIdentyfication.Controls.Add(label1);
            tabPagePartnerIdentyfication.Controls.Add(checkBoxIdentifyByCustomIdentifier);
            tabPagePartnerIdentyfication.Controls.Add(labelIdentifyMaxPeriodInDays);
            tabPagePartnerIdentyfication.Controls.Add(comboBoxIdentifyMaxPeriodInDays);
            tabPagePartnerIdentyfication.Controls.Add(checkBoxIdentifyByDokumentHandlowy);
            tabPagePartnerIdentyfication.Controls.Add(checkBoxIdentifyByCompanyName);
            tabPagePartnerIdentyfication.Controls.Add(checkBoxIdentifyBySymbol);
            tabPagePartnerIdentyfication.Controls.Add(checkBoxIdentifyByPersonalData);
            tabPagePartnerIdentyfication.Controls.Add(checkBoxIdentifyByAccountNumber);
            tabPagePartnerIdentyfication.Location = new System.Drawing.Point(4, 25);
            tabPagePartnerIdentyfication.Margin = new Padding(4);
            tabPagePartnerIdentyfication.Name = "tabPagePartnerIdentyfication";
            tabPagePartnerIdentyfication.Padding = new Padding(4);
            tabPagePartnerIdentyfication.Size = new System.Drawing.Size(1012, 533);
            tabPagePartnerIdentyfication.TabIndex = 2;
            tabPagePartnerIdentyfication.Text = "Identyfikacja kontrahentów";
            tabPagePartnerIdentyfication.UseVisualStyleBackColor = true;
            // 
            // checkBoxImportNewAccountNumbers
            // 
            checkBoxImportNewAccountNumbers.AutoSize = true;
            checkBoxImportNewAccountNumbers.Location = new System.Drawing.Point(11, 501);
            checkBoxImportNewAccountNumbers.Margin = new Padding(4);
            checkBoxImportNewAccountNumbers.Name = "checkBoxImportNewAccountNumbers";
            checkBoxImportNewAccountNumbers.Size = new System.Drawing.Size(343, 21);
            checkBoxImportNewAccountNumbers.TabIndex = 88;
            checkBoxImportNewAccountNumbers.Text = "Importuj rachunki dla rozpoznanych kontrahentów";
            checkBoxImportNewAccountNumbers.UseVisualStyleBackColor = true;
            // 
            // labelCustomAccountNumberFormat
            // 
            labelCustomAccountNumberFormat.AutoSize = true;
            labelCustomAccountNumberFormat.Location = new System.Drawing.Point(41, 52);
            labelCustomAccountNumberFormat.Margin = new Padding(4, 0, 4, 0);
            labelCustomAccountNumberFormat.Name = "labelCustomAccountNumberFormat";
            labelCustomAccountNumberFormat.Size = new System.Drawing.Size(577, 17);
            labelCustomAccountNumberFormat.TabIndex = 87;
            labelCustomAccountNumberFormat.Text = "Identyfikator własny określający rachunek kontrahenta (wyrażenie regularne) (opcjonalnie)";
            // 
            // textBoxCustomAccountNumberFormat
            // 
            textBoxCustomAccountNumberFormat.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            textBoxCustomAccountNumberFormat.Location = new System.Drawing.Point(625, 48);
            textBoxCustomAccountNumberFormat.Margin = new Padding(4);
            textBoxCustomAccountNumberFormat.Name = "textBoxCustomAccountNumberFormat";
            textBoxCustomAccountNumberFormat.Size = new System.Drawing.Size(229, 22);
            textBoxCustomAccountNumberFormat.TabIndex = 86;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(41, 201);
            label2.Margin = new Padding(4, 0, 4, 0);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(411, 17);
            label2.TabIndex = 85;
            label2.Text = "Format numeracji zamówień (wyrażenie regularne) (opcjonalnie)";
            // 
            // textBoxFormatZamowienia
            // 
            textBoxFormatZamowienia.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            textBoxFormatZamowienia.Location = new System.Drawing.Point(509, 197);
            textBoxFormatZamowienia.Margin = new Padding(4);
            textBoxFormatZamowienia.Name = "textBoxFormatZamowienia";
            textBoxFormatZamowienia.Size = new System.Drawing.Size(347, 22);
            textBoxFormatZamowienia.TabIndex = 84;
            // 
            // textBoxFormatDokumentuHandlowego
            // 
            textBoxFormatDokumentuHandlowego.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            textBoxFormatDokumentuHandlowego.Location = new System.Drawing.Point(509, 162);
            textBoxFormatDokumentuHandlowego.Margin = new Padding(4);
            textBoxFormatDokumentuHandlowego.Name = "textBoxFormatDokumentuHandlowego";
            textBoxFormatDokumentuHandlowego.Size = new System.Drawing.Size(345, 22);
            textBoxFormatDokumentuHandlowego.TabIndex = 83;
            // 
            // textBoxCustomIdentifierNazwaPolaWlasnego
            // 
            textBoxCustomIdentifierNazwaPolaWlasnego.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            textBoxCustomIdentifierNazwaPolaWlasnego.Location = new System.Drawing.Point(589, 299);
            textBoxCustomIdentifierNazwaPolaWlasnego.Margin = new Padding(4);
            textBoxCustomIdentifierNazwaPolaWlasnego.Name = "textBoxCustomIdentifierNazwaPolaWlasnego";
            textBoxCustomIdentifierNazwaPolaWlasnego.Size = new System.Drawing.Size(263, 22);
            textBoxCustomIdentifierNazwaPolaWlasnego.TabIndex = 45;
            // 
            // textBoxCustomIdentifierFormat
            // 
            textBoxCustomIdentifierFormat.Location = new System.Drawing.Point(33, 261);
            textBoxCustomIdentifierFormat.Margin = new Padding(4);
            textBoxCustomIdentifierFormat.Name = "textBoxCustomIdentifierFormat";
            textBoxCustomIdentifierFormat.Size = new System.Drawing.Size(640, 22);
            textBoxCustomIdentifierFormat.TabIndex = 43;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(41, 166);
            label3.Margin = new Padding(4, 0, 4, 0);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(454, 17);
            label3.TabIndex = 82;
            label3.Text = "Format numeracji dok. handlowych (wyrażenie regularne) (opcjonalnie)";
            // 
            // checkBoxIdentifyByEmail
            // 
            checkBoxIdentifyByEmail.AutoSize = true;
            checkBoxIdentifyByEmail.Location = new System.Drawing.Point(11, 448);
            checkBoxIdentifyByEmail.Margin = new Padding(4);
            checkBoxIdentifyByEmail.Name = "checkBoxIdentifyByEmail";
            checkBoxIdentifyByEmail.Size = new System.Drawing.Size(301, 21);
            checkBoxIdentifyByEmail.TabIndex = 80;
            checkBoxIdentifyByEmail.Text = "Identyfikacja po adresie e-mail kontrahenta";
            checkBoxIdentifyByEmail.UseVisualStyleBackColor = true;
            // 
            // checkBoxIdentifyByNumerZamowienia
            // 
            checkBoxIdentifyByNumerZamowienia.AutoSize = true;
            checkBoxIdentifyByNumerZamowienia.Location = new System.Drawing.Point(436, 86);
            checkBoxIdentifyByNumerZamowienia.Margin = new Padding(4);
            checkBoxIdentifyByNumerZamowienia.Name = "checkBoxIdentifyByNumerZamowienia";
            checkBoxIdentifyByNumerZamowienia.Size = new System.Drawing.Size(220, 21);
            checkBoxIdentifyByNumerZamowienia.TabIndex = 47;
            checkBoxIdentifyByNumerZamowienia.Text = "numeru zamówienia od klienta";
            checkBoxIdentifyByNumerZamowienia.UseVisualStyleBackColor = true;
            // 
            // checkBoxIdentifyByNIP
            // 
            checkBoxIdentifyByNIP.AutoSize = true;
            checkBoxIdentifyByNIP.Location = new System.Drawing.Point(11, 391);
            checkBoxIdentifyByNIP.Margin = new Padding(4);
            checkBoxIdentifyByNIP.Name = "checkBoxIdentifyByNIP";
            checkBoxIdentifyByNIP.Size = new System.Drawing.Size(293, 21);
            checkBoxIdentifyByNIP.TabIndex = 46;
            checkBoxIdentifyByNIP.Text = "Identyfikacja po numerze NIP kontrahenta";
            checkBoxIdentifyByNIP.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(41, 303);
            label1.Margin = new Padding(4, 0, 4, 0);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(528, 17);
            label1.TabIndex = 44;
            label1.Text = "umieszczonego w polu \"uwagi\" dokumentu handlowego lub polu własnym o nazwie:";
            // 
            // checkBoxIdentifyByCustomIdentifier
            // 
            checkBoxIdentifyByCustomIdentifier.AutoSize = true;
            checkBoxIdentifyByCustomIdentifier.Location = new System.Drawing.Point(11, 233);
            checkBoxIdentifyByCustomIdentifier.Margin = new Padding(4);
            checkBoxIdentifyByCustomIdentifier.Name = "checkBoxIdentifyByCustomIdentifier";
            checkBoxIdentifyByCustomIdentifier.Size = new System.Drawing.Size(564, 21);
            checkBoxIdentifyByCustomIdentifier.TabIndex = 42;
            checkBoxIdentifyByCustomIdentifier.Text = "Identyfikacja na podstawie identyfikatora własnego w formacie (wyrażenie regularne):";
            checkBoxIdentifyByCustomIdentifier.UseVisualStyleBackColor = true;
            // 
            // labelIdentifyMaxPeriodInDays
            // 
            labelIdentifyMaxPeriodInDays.AutoSize = true;
            labelIdentifyMaxPeriodInDays.Location = new System.Drawing.Point(41, 129);
            labelIdentifyMaxPeriodInDays.Margin = new Padding(4, 0, 4, 0);
            labelIdentifyMaxPeriodInDays.Name = "labelIdentifyMaxPeriodInDays";
            labelIdentifyMaxPeriodInDays.Size = new System.Drawing.Size(338, 17);
            labelIdentifyMaxPeriodInDays.TabIndex = 39;
            labelIdentifyMaxPeriodInDays.Text = "Uwzględnij dokumenty / zamówienia z ostatnich (dni)";
            // 
            // comboBoxIdentifyMaxPeriodInDays
            // 
            comboBoxIdentifyMaxPeriodInDays.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxIdentifyMaxPeriodInDays.FormattingEnabled = true;
            comboBoxIdentifyMaxPeriodInDays.Items.AddRange(new object[] { "14", "30", "60", "90" });
            comboBoxIdentifyMaxPeriodInDays.Location = new System.Drawing.Point(391, 126);
            comboBoxIdentifyMaxPeriodInDays.Margin = new Padding(4);
            comboBoxIdentifyMaxPeriodInDays.Name = "comboBoxIdentifyMaxPeriodInDays";
            comboBoxIdentifyMaxPeriodInDays.Size = new System.Drawing.Size(160, 24);
            comboBoxIdentifyMaxPeriodInDays.TabIndex = 38;
            // 
            // checkBoxIdentifyByDokumentHandlowy
            // 
            checkBoxIdentifyByDokumentHandlowy.AutoSize = true;
            checkBoxIdentifyByDokumentHandlowy.Location = new System.Drawing.Point(11, 86);
            checkBoxIdentifyByDokumentHandlowy.Margin = new Padding(4);
            checkBoxIdentifyByDokumentHandlowy.Name = "checkBoxIdentifyByDokumentHandlowy";
            checkBoxIdentifyByDokumentHandlowy.Size = new System.Drawing.Size(401, 21);
            checkBoxIdentifyByDokumentHandlowy.TabIndex = 24;
            checkBoxIdentifyByDokumentHandlowy.Text = "Identyfikacja na podstawie numeru dokumentu handlowego";
            checkBoxIdentifyByDokumentHandlowy.UseVisualStyleBackColor = true;
            // 
            // checkBoxIdentifyByCompanyName
            // 
            checkBoxIdentifyByCompanyName.AutoSize = true;
            checkBoxIdentifyByCompanyName.Location = new System.Drawing.Point(11, 337);
            checkBoxIdentifyByCompanyName.Margin = new Padding(4);
            checkBoxIdentifyByCompanyName.Name = "checkBoxIdentifyByCompanyName";
            checkBoxIdentifyByCompanyName.Size = new System.Drawing.Size(209, 21);
            checkBoxIdentifyByCompanyName.TabIndex = 7;
            checkBoxIdentifyByCompanyName.Text = "Identyfikacja po nazwie firmy";
            checkBoxIdentifyByCompanyName.UseVisualStyleBackColor = true;
            // 
            // checkBoxIdentifyBySymbol
            // 
            checkBoxIdentifyBySymbol.AutoSize = true;
            checkBoxIdentifyBySymbol.Location = new System.Drawing.Point(11, 420);
            checkBoxIdentifyBySymbol.Margin = new Padding(4);
            checkBoxIdentifyBySymbol.Name = "checkBoxIdentifyBySymbol";
            checkBoxIdentifyBySymbol.Size = new System.Drawing.Size(264, 21);
            checkBoxIdentifyBySymbol.TabIndex = 6;
            checkBoxIdentifyBySymbol.Text = "Identyfikacja po symbolu kontrahenta";
            checkBoxIdentifyBySymbol.UseVisualStyleBackColor = true;
            // 
            // checkBoxIdentifyByPersonalData
            // 
            checkBoxIdentifyByPersonalData.AutoSize = true;
            checkBoxIdentifyByPersonalData.Location = new System.Drawing.Point(11, 363);
            checkBoxIdentifyByPersonalData.Margin = new Padding(4);
            checkBoxIdentifyByPersonalData.Name = "checkBoxIdentifyByPersonalData";
            checkBoxIdentifyByPersonalData.Size = new System.Drawing.Size(278, 21);
            checkBoxIdentifyByPersonalData.TabIndex = 5;
            checkBoxIdentifyByPersonalData.Text = "Identyfikacja po danych osoby fizycznej";
            checkBoxIdentifyByPersonalData.UseVisualStyleBackColor = true;
            // 
            // checkBoxIdentifyByAccountNumber
            // 
            checkBoxIdentifyByAccountNumber.AutoSize = true;
            checkBoxIdentifyByAccountNumber.Location = new System.Drawing.Point(11, 22);
            checkBoxIdentifyByAccountNumber.Margin = new Padding(4);
            checkBoxIdentifyByAccountNumber.Name = "checkBoxIdentifyByAccountNumber";
            checkBoxIdentifyByAccountNumber.Size = new System.Drawing.Size(326, 21);
            checkBoxIdentifyByAccountNumber.TabIndex = 4;
            checkBoxIdentifyByAccountNumber.Text = "Identyfikacja po numerze rachunku bankowego";
            checkBoxIdentifyByAccountNumber.UseVisualStyleBackColor = true;
            // 
            // tabPageImportSettings
            // 
            tabPageImportSettings.Controls.Add(checkBoxIdentyfikacjaPlatnosciPodzielonej);
            tabPageImportSettings.Controls.Add(textBoxAssignGroupName);
            tabPageImportSettings.Controls.Add(textBoxAssignStatusName);
            tabPageImportSettings.Controls.Add(textBoxBankStatementNumber);
            tabPageImportSettings.Controls.Add(textBoxImportAccountNo);
            tabPageImportSettings.Controls.Add(labelAssignGroupName);
            tabPageImportSettings.Controls.Add(labelAssignStatusName);
            tabPageImportSettings.Controls.Add(checkBoxImportOnlyPaymentDetails);
            tabPageImportSettings.Controls.Add(labelBankStatementNumber);
            tabPageImportSettings.Controls.Add(comboBoxBankStatementType);
            tabPageImportSettings.Controls.Add(checkBoxCreateBankStatement);
            tabPageImportSettings.Controls.Add(labelImportAccountNo);
            tabPageImportSettings.Controls.Add(checkBoxImportOnTransactionDate);
            tabPageImportSettings.Controls.Add(checkBoxImportDebitTransactions);
            tabPageImportSettings.Controls.Add(checkBoxImportCreditTransactions);
            tabPageImportSettings.Location = new System.Drawing.Point(4, 25);
            tabPageImportSettings.Margin = new Padding(4);
            tabPageImportSettings.Name = "tabPageImportSettings";
            tabPageImportSettings.Padding = new Padding(4);
            tabPageImportSettings.Size = new System.Drawing.Size(1012, 533);
            tabPageImportSettings.TabIndex = 1;
            tabPageImportSettings.Text = "Ustawienia importu";
            tabPageImportSettings.UseVisualStyleBackColor = true;
            // 
            // checkBoxIdentyfikacjaPlatnosciPodzielonej
            // 
            checkBoxIdentyfikacjaPlatnosciPodzielonej.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            checkBoxIdentyfikacjaPlatnosciPodzielonej.AutoSize = true;
            checkBoxIdentyfikacjaPlatnosciPodzielonej.Location = new System.Drawing.Point(477, 36);
            checkBoxIdentyfikacjaPlatnosciPodzielonej.Margin = new Padding(4);
            checkBoxIdentyfikacjaPlatnosciPodzielonej.Name = "checkBoxIdentyfikacjaPlatnosciPodzielonej";
            checkBoxIdentyfikacjaPlatnosciPodzielonej.Size = new System.Drawing.Size(170, 21);
            checkBoxIdentyfikacjaPlatnosciPodzielonej.TabIndex = 48;
            checkBoxIdentyfikacjaPlatnosciPodzielonej.Text = "Obsługa split payment";
            checkBoxIdentyfikacjaPlatnosciPodzielonej.UseVisualStyleBackColor = true;
            // 
            // textBoxAssignGroupName
            // 
            textBoxAssignGroupName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            textBoxAssignGroupName.Location = new System.Drawing.Point(372, 331);
            textBoxAssignGroupName.Margin = new Padding(4);
            textBoxAssignGroupName.Name = "textBoxAssignGroupName";
            textBoxAssignGroupName.Size = new System.Drawing.Size(316, 22);
            textBoxAssignGroupName.TabIndex = 40;
            // 
            // textBoxAssignStatusName
            // 
            textBoxAssignStatusName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            textBoxAssignStatusName.Location = new System.Drawing.Point(372, 304);
            textBoxAssignStatusName.Margin = new Padding(4);
            textBoxAssignStatusName.Name = "textBoxAssignStatusName";
            textBoxAssignStatusName.Size = new System.Drawing.Size(316, 22);
            textBoxAssignStatusName.TabIndex = 38;
            // 
            // textBoxBankStatementNumber
            // 
            textBoxBankStatementNumber.Location = new System.Drawing.Point(233, 183);
            textBoxBankStatementNumber.Margin = new Padding(4);
            textBoxBankStatementNumber.Name = "textBoxBankStatementNumber";
            textBoxBankStatementNumber.Size = new System.Drawing.Size(335, 22);
            textBoxBankStatementNumber.TabIndex = 17;
            // 
            // textBoxImportAccountNo
            // 
            textBoxImportAccountNo.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            textBoxImportAccountNo.Location = new System.Drawing.Point(11, 33);
            textBoxImportAccountNo.Margin = new Padding(4);
            textBoxImportAccountNo.Name = "textBoxImportAccountNo";
            textBoxImportAccountNo.Size = new System.Drawing.Size(439, 22);
            textBoxImportAccountNo.TabIndex = 4;
            // 
            // labelAssignGroupName
            // 
            labelAssignGroupName.AutoSize = true;
            labelAssignGroupName.Location = new System.Drawing.Point(8, 335);
            labelAssignGroupName.Margin = new Padding(4, 0, 4, 0);
            labelAssignGroupName.Name = "labelAssignGroupName";
            labelAssignGroupName.Size = new System.Drawing.Size(348, 17);
            labelAssignGroupName.TabIndex = 41;
            labelAssignGroupName.Text = "Przypisz podaną grupę po imporcie operacji bankowej";
            // 
            // labelAssignStatusName
            // 
            labelAssignStatusName.AutoSize = true;
            labelAssignStatusName.Location = new System.Drawing.Point(8, 308);
            labelAssignStatusName.Margin = new Padding(4, 0, 4, 0);
            labelAssignStatusName.Name = "labelAssignStatusName";
            labelAssignStatusName.Size = new System.Drawing.Size(332, 17);
            labelAssignStatusName.TabIndex = 39;
            labelAssignStatusName.Text = "Nadaj podany status po imporcie operacji bankowej";
            // 
            // checkBoxImportOnlyPaymentDetails
            // 
            checkBoxImportOnlyPaymentDetails.AutoSize = true;
            checkBoxImportOnlyPaymentDetails.Location = new System.Drawing.Point(11, 230);
            checkBoxImportOnlyPaymentDetails.Margin = new Padding(4);
            checkBoxImportOnlyPaymentDetails.Name = "checkBoxImportOnlyPaymentDetails";
            checkBoxImportOnlyPaymentDetails.Size = new System.Drawing.Size(361, 21);
            checkBoxImportOnlyPaymentDetails.TabIndex = 29;
            checkBoxImportOnlyPaymentDetails.Text = "Importuj do pola 'tytułem' jedynie szczegóły płatności";
            checkBoxImportOnlyPaymentDetails.UseVisualStyleBackColor = true;
            // 
            // labelBankStatementNumber
            // 
            labelBankStatementNumber.AutoSize = true;
            labelBankStatementNumber.Location = new System.Drawing.Point(7, 187);
            labelBankStatementNumber.Margin = new Padding(4, 0, 4, 0);
            labelBankStatementNumber.Name = "labelBankStatementNumber";
            labelBankStatementNumber.Size = new System.Drawing.Size(202, 17);
            labelBankStatementNumber.TabIndex = 16;
            labelBankStatementNumber.Text = "Nazwa generowanego wyciągu";
            // 
            // comboBoxBankStatementType
            // 
            comboBoxBankStatementType.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxBankStatementType.FormattingEnabled = true;
            comboBoxBankStatementType.Items.AddRange(new object[] { "dzienne", "miesięczne" });
            comboBoxBankStatementType.Location = new System.Drawing.Point(385, 119);
            comboBoxBankStatementType.Margin = new Padding(4);
            comboBoxBankStatementType.Name = "comboBoxBankStatementType";
            comboBoxBankStatementType.Size = new System.Drawing.Size(187, 24);
            comboBoxBankStatementType.TabIndex = 11;
            comboBoxBankStatementType.SelectedIndexChanged += comboBoxBankStatementType_SelectedIndexChanged;
            // 
            // checkBoxCreateBankStatement
            // 
            checkBoxCreateBankStatement.AutoSize = true;
            checkBoxCreateBankStatement.Checked = true;
            checkBoxCreateBankStatement.CheckState = CheckState.Checked;
            checkBoxCreateBankStatement.Enabled = false;
            checkBoxCreateBankStatement.Location = new System.Drawing.Point(11, 122);
            checkBoxCreateBankStatement.Margin = new Padding(4);
            checkBoxCreateBankStatement.Name = "checkBoxCreateBankStatement";
            checkBoxCreateBankStatement.Size = new System.Drawing.Size(357, 21);
            checkBoxCreateBankStatement.TabIndex = 6;
            checkBoxCreateBankStatement.Text = "Utwórz wyciągi bankowe dla importowanych operacji";
            checkBoxCreateBankStatement.UseVisualStyleBackColor = true;
            // 
            // labelImportAccountNo
            // 
            labelImportAccountNo.AutoSize = true;
            labelImportAccountNo.Location = new System.Drawing.Point(7, 14);
            labelImportAccountNo.Margin = new Padding(4, 0, 4, 0);
            labelImportAccountNo.Name = "labelImportAccountNo";
            labelImportAccountNo.Size = new System.Drawing.Size(192, 17);
            labelImportAccountNo.TabIndex = 3;
            labelImportAccountNo.Text = "Numer rachunku docelowego";
            // 
            // checkBoxImportOnTransactionDate
            // 
            checkBoxImportOnTransactionDate.AutoSize = true;
            checkBoxImportOnTransactionDate.Location = new System.Drawing.Point(11, 150);
            checkBoxImportOnTransactionDate.Margin = new Padding(4);
            checkBoxImportOnTransactionDate.Name = "checkBoxImportOnTransactionDate";
            checkBoxImportOnTransactionDate.Size = new System.Drawing.Size(552, 21);
            checkBoxImportOnTransactionDate.TabIndex = 2;
            checkBoxImportOnTransactionDate.Text = "Utwórz dzienny wyciąg bankowy na datę księgowania operacji bankowej (zalecane)";
            checkBoxImportOnTransactionDate.UseVisualStyleBackColor = true;
            // 
            // checkBoxImportDebitTransactions
            // 
            checkBoxImportDebitTransactions.AutoSize = true;
            checkBoxImportDebitTransactions.Location = new System.Drawing.Point(11, 94);
            checkBoxImportDebitTransactions.Margin = new Padding(4);
            checkBoxImportDebitTransactions.Name = "checkBoxImportDebitTransactions";
            checkBoxImportDebitTransactions.Size = new System.Drawing.Size(221, 21);
            checkBoxImportDebitTransactions.TabIndex = 1;
            checkBoxImportDebitTransactions.Text = "Importuj transakcje obciążenia";
            checkBoxImportDebitTransactions.UseVisualStyleBackColor = true;
            // 
            // checkBoxImportCreditTransactions
            // 
            checkBoxImportCreditTransactions.AutoSize = true;
            checkBoxImportCreditTransactions.Location = new System.Drawing.Point(11, 65);
            checkBoxImportCreditTransactions.Margin = new Padding(4);
            checkBoxImportCreditTransactions.Name = "checkBoxImportCreditTransactions";
            checkBoxImportCreditTransactions.Size = new System.Drawing.Size(203, 21);
            checkBoxImportCreditTransactions.TabIndex = 0;
            checkBoxImportCreditTransactions.Text = "Importuj transakcje uznania";
            checkBoxImportCreditTransactions.UseVisualStyleBackColor = true;
            // 
            // tabPageDatabase
            // 
            tabPageDatabase.Controls.Add(labelSQLScriptBeforeImportTransaction);
            tabPageDatabase.Controls.Add(textBoxScriptSQLBeforeImportTransaction);
            tabPageDatabase.Controls.Add(textBoxScriptSQLInit);
            tabPageDatabase.Controls.Add(textBoxUserLogin);
            tabPageDatabase.Controls.Add(textBoxUserPassword);
            tabPageDatabase.Controls.Add(textBoxDatabase);
            tabPageDatabase.Controls.Add(textBoxHost);
            tabPageDatabase.Controls.Add(labelScriptSQLInit);
            tabPageDatabase.Controls.Add(labelWersjaBazy);
            tabPageDatabase.Controls.Add(comboBoxWersjaBazy);
            tabPageDatabase.Controls.Add(buttonTestConnectivity);
            tabPageDatabase.Controls.Add(labelUserLogin);
            tabPageDatabase.Controls.Add(labelUserPassword);
            tabPageDatabase.Controls.Add(labelDatabase);
            tabPageDatabase.Controls.Add(labelHost);
            tabPageDatabase.Location = new System.Drawing.Point(4, 25);
            tabPageDatabase.Margin = new Padding(4);
            tabPageDatabase.Name = "tabPageDatabase";
            tabPageDatabase.Padding = new Padding(4);
            tabPageDatabase.Size = new System.Drawing.Size(1012, 533);
            tabPageDatabase.TabIndex = 0;
            tabPageDatabase.Text = "Ustawienia bazy";
            tabPageDatabase.UseVisualStyleBackColor = true;
            // 
            // labelSQLScriptBeforeImportTransaction
            // 
            labelSQLScriptBeforeImportTransaction.AutoSize = true;
            labelSQLScriptBeforeImportTransaction.Location = new System.Drawing.Point(11, 325);
            labelSQLScriptBeforeImportTransaction.Margin = new Padding(4, 0, 4, 0);
            labelSQLScriptBeforeImportTransaction.Name = "labelSQLScriptBeforeImportTransaction";
            labelSQLScriptBeforeImportTransaction.Size = new System.Drawing.Size(240, 17);
            labelSQLScriptBeforeImportTransaction.TabIndex = 28;
            labelSQLScriptBeforeImportTransaction.Text = "Skrypt SQL przed importem operacji:";
            // 
            // textBoxScriptSQLBeforeImportTransaction
            // 
            textBoxScriptSQLBeforeImportTransaction.AcceptsReturn = true;
            textBoxScriptSQLBeforeImportTransaction.AcceptsTab = true;
            textBoxScriptSQLBeforeImportTransaction.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            textBoxScriptSQLBeforeImportTransaction.Location = new System.Drawing.Point(15, 345);
            textBoxScriptSQLBeforeImportTransaction.Margin = new Padding(4);
            textBoxScriptSQLBeforeImportTransaction.Multiline = true;
            textBoxScriptSQLBeforeImportTransaction.Name = "textBoxScriptSQLBeforeImportTransaction";
            textBoxScriptSQLBeforeImportTransaction.Size = new System.Drawing.Size(780, 78);
            textBoxScriptSQLBeforeImportTransaction.TabIndex = 27;
            // 
            // textBoxScriptSQLInit
            // 
            textBoxScriptSQLInit.AcceptsReturn = true;
            textBoxScriptSQLInit.AcceptsTab = true;
            textBoxScriptSQLInit.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            textBoxScriptSQLInit.Location = new System.Drawing.Point(15, 238);
            textBoxScriptSQLInit.Margin = new Padding(4);
            textBoxScriptSQLInit.Multiline = true;
            textBoxScriptSQLInit.Name = "textBoxScriptSQLInit";
            textBoxScriptSQLInit.Size = new System.Drawing.Size(780, 72);
            textBoxScriptSQLInit.TabIndex = 23;
            // 
            // textBoxUserLogin
            // 
            textBoxUserLogin.Location = new System.Drawing.Point(15, 91);
            textBoxUserLogin.Margin = new Padding(4);
            textBoxUserLogin.Name = "textBoxUserLogin";
            textBoxUserLogin.Size = new System.Drawing.Size(267, 22);
            textBoxUserLogin.TabIndex = 5;
            // 
            // textBoxUserPassword
            // 
            textBoxUserPassword.Location = new System.Drawing.Point(335, 91);
            textBoxUserPassword.Margin = new Padding(4);
            textBoxUserPassword.Name = "textBoxUserPassword";
            textBoxUserPassword.PasswordChar = '*';
            textBoxUserPassword.Size = new System.Drawing.Size(267, 22);
            textBoxUserPassword.TabIndex = 7;
            // 
            // textBoxDatabase
            // 
            textBoxDatabase.Location = new System.Drawing.Point(335, 32);
            textBoxDatabase.Margin = new Padding(4);
            textBoxDatabase.Name = "textBoxDatabase";
            textBoxDatabase.Size = new System.Drawing.Size(267, 22);
            textBoxDatabase.TabIndex = 3;
            // 
            // textBoxHost
            // 
            textBoxHost.Location = new System.Drawing.Point(15, 32);
            textBoxHost.Margin = new Padding(4);
            textBoxHost.Name = "textBoxHost";
            textBoxHost.Size = new System.Drawing.Size(267, 22);
            textBoxHost.TabIndex = 1;
            // 
            // labelScriptSQLInit
            // 
            labelScriptSQLInit.AutoSize = true;
            labelScriptSQLInit.Location = new System.Drawing.Point(11, 218);
            labelScriptSQLInit.Margin = new Padding(4, 0, 4, 0);
            labelScriptSQLInit.Name = "labelScriptSQLInit";
            labelScriptSQLInit.Size = new System.Drawing.Size(145, 17);
            labelScriptSQLInit.TabIndex = 24;
            labelScriptSQLInit.Text = "Skrypt SQL inicjujący:";
            // 
            // labelWersjaBazy
            // 
            labelWersjaBazy.AutoSize = true;
            labelWersjaBazy.Location = new System.Drawing.Point(335, 126);
            labelWersjaBazy.Margin = new Padding(4, 0, 4, 0);
            labelWersjaBazy.Name = "labelWersjaBazy";
            labelWersjaBazy.Size = new System.Drawing.Size(86, 17);
            labelWersjaBazy.TabIndex = 14;
            labelWersjaBazy.Text = "Wersja bazy";
            // 
            // comboBoxWersjaBazy
            // 
            comboBoxWersjaBazy.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxWersjaBazy.FormattingEnabled = true;
            comboBoxWersjaBazy.Items.AddRange(new object[] { "nowsza", "<1.53", "1.25" });
            comboBoxWersjaBazy.Location = new System.Drawing.Point(335, 144);
            comboBoxWersjaBazy.Margin = new Padding(4);
            comboBoxWersjaBazy.Name = "comboBoxWersjaBazy";
            comboBoxWersjaBazy.Size = new System.Drawing.Size(267, 24);
            comboBoxWersjaBazy.TabIndex = 13;
            // 
            // buttonTestConnectivity
            // 
            buttonTestConnectivity.Location = new System.Drawing.Point(15, 144);
            buttonTestConnectivity.Margin = new Padding(4);
            buttonTestConnectivity.Name = "buttonTestConnectivity";
            buttonTestConnectivity.Size = new System.Drawing.Size(187, 28);
            buttonTestConnectivity.TabIndex = 8;
            buttonTestConnectivity.Text = "Testuj połączenie";
            buttonTestConnectivity.UseVisualStyleBackColor = true;
            buttonTestConnectivity.Click += buttonTestConnectivity_Click;
            // 
            // labelUserLogin
            // 
            labelUserLogin.AutoSize = true;
            labelUserLogin.Location = new System.Drawing.Point(11, 71);
            labelUserLogin.Margin = new Padding(4, 0, 4, 0);
            labelUserLogin.Name = "labelUserLogin";
            labelUserLogin.Size = new System.Drawing.Size(43, 17);
            labelUserLogin.TabIndex = 4;
            labelUserLogin.Text = "Login";
            // 
            // labelUserPassword
            // 
            labelUserPassword.AutoSize = true;
            labelUserPassword.Location = new System.Drawing.Point(331, 71);
            labelUserPassword.Margin = new Padding(4, 0, 4, 0);
            labelUserPassword.Name = "labelUserPassword";
            labelUserPassword.Size = new System.Drawing.Size(44, 17);
            labelUserPassword.TabIndex = 6;
            labelUserPassword.Text = "Hasło";
            // 
            // labelDatabase
            // 
            labelDatabase.AutoSize = true;
            labelDatabase.Location = new System.Drawing.Point(331, 12);
            labelDatabase.Margin = new Padding(4, 0, 4, 0);
            labelDatabase.Name = "labelDatabase";
            labelDatabase.Size = new System.Drawing.Size(162, 17);
            labelDatabase.TabIndex = 2;
            labelDatabase.Text = "Baza danych (podmiotu)";
            // 
            // labelHost
            // 
            labelHost.AutoSize = true;
            labelHost.Location = new System.Drawing.Point(11, 12);
            labelHost.Margin = new Padding(4, 0, 4, 0);
            labelHost.Name = "labelHost";
            labelHost.Size = new System.Drawing.Size(52, 17);
            labelHost.TabIndex = 0;
            labelHost.Text = "Serwer";
            // 
            // tabControlSettings
            // 
            tabControlSettings.Controls.Add(tabPageDatabase);
            tabControlSettings.Controls.Add(tabPageImportSettings);
            tabControlSettings.Controls.Add(tabPagePartnerIdentyfication);
            tabControlSettings.Controls.Add(tabPageContractorMapping);
            tabControlSettings.Dock = DockStyle.Fill;
            tabControlSettings.Location = new System.Drawing.Point(0, 0);
            tabControlSettings.Margin = new Padding(4);
            tabControlSettings.Name = "tabControlSettings";
            tabControlSettings.SelectedIndex = 0;
            tabControlSettings.Size = new System.Drawing.Size(1020, 562);
            tabControlSettings.TabIndex = 0;
            // 
            // FormNotifySettings
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(1020, 617);
            Controls.Add(tabControlSettings);
            Controls.Add(panelBottom);
            Margin = new Padding(4);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FormNotifySettings";
            Text = "Ustawienia";
            FormClosed += FormNotifySettings_FormClosed;
            Load += FormNotifySettings_Load;
            panelBottom.ResumeLayout(false);
            tabPageContractorMapping.ResumeLayout(false);
            tabPageContractorMapping.PerformLayout();
            tabPagePartnerIdentyfication.ResumeLayout(false);
            tabPagePartnerIdentyfication.PerformLayout();
            tabPageImportSettings.ResumeLayout(false);
            tabPageImportSettings.PerformLayout();
            tabPageDatabase.ResumeLayout(false);
            tabPageDatabase.PerformLayout();
            tabControlSettings.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
