/*
 * Provides a Windows Forms settings dialog that edits the NotifySettings of a NotifyEnova365
 * instance across five tabs built in InitializeComponent. On Load every setting is copied into its
 * control, and on FormClosed every control except the contractor mapping grid is copied back.
 * Settings are therefore written back however the form closes. The connectivity test saves first,
 * so the test runs against what is typed. The bank statement type combo switches whether the
 * transaction-date option can be edited.
 */
using System;
using System.Windows.Forms;
using INotify;

namespace dorvaRel
{
	public class FormNotifySettings : Form
	{
		/// <summary>
		/// Reference to the gateway object. The form reads and writes the object returned by its
		/// NotifySettings directly, and it must be set before the form is shown because Load
		/// dereferences it.
		/// </summary>
		NotifyEnova365 _notifyEnova365;

        /// <summary>
        /// Disposed in Dispose when not null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private TabControl tabControlSettings;
        private TabPage tabPageDatabase;
        private TextBox textBoxUserLogin;
        private TextBox textBoxUserPassword;
        private TextBox textBoxDatabase;
        private Label labelUserLogin;
        private Label labelUserPassword;
        private Label labelDatabase;
        private Label labelHost;
        private TextBox textBoxHost;
        private TabPage tabPageImportSettings;
        private Panel panelBottom;
        private Button buttonOK;
        private CheckBox checkBoxImportCreditTransactions;
        private CheckBox checkBoxImportDebitTransactions;
        private CheckBox checkBoxImportOnTransactionDate;
        private TextBox textBoxImportAccountNo;
        private Label labelImportAccountNo;
        private Button buttonTestConnectivity;
        /// <summary>
        /// Its SelectedIndex is stored as an integer setting, so the item order (daily at 0,
        /// monthly at 1) is part of the stored format; reordering items changes the meaning of
        /// saved values.
        /// </summary>
        private ComboBox comboBoxBankStatementType;
        private CheckBox checkBoxCreateBankStatement;
        private TextBox textBoxBankStatementNumber;
        private Label labelBankStatementNumber;
        private CheckBox checkBoxImportOnlyPaymentDetails;
        private Label labelAssignGroupName;
        private TextBox textBoxAssignGroupName;
        private Label labelAssignStatusName;
        private TextBox textBoxAssignStatusName;
        private TabPage tabPagePartnerIdentification;
        private CheckBox checkBoxIdentifyByAccountNumber;
        private TabPage tabPageContractorMapping;
        /// <summary>
        /// Receives ContractorAccountMapping on load; nothing in SaveNotifySettings reads it back.
        /// </summary>
        private INotify.StatementExportNotify.UI.ucContractorAccountMapping ucContractorAccountMapping1;
        private CheckBox checkBoxIdentifyByPersonalData;
        private CheckBox checkBoxIdentifyByCompanyName;
        private CheckBox checkBoxIdentifyBySymbol;
        private TextBox textBoxTabelaKursuSymbol;
        private Label labelTabelaKursuSymbol;
        private CheckBox checkBoxIdentifyByDokumentHandlowy;
        private CheckBox checkBoxImportujDoOperacjiBankowych;
        private Label labelIdentifyMaxPeriodInDays;
        private ComboBox comboBoxIdentifyMaxPeriodInDays;
        private CheckBox checkBoxSetRozliczanaFlag;
        private CheckBox checkBoxSetRozliczanaFlagForAny;
		/// <summary>
		/// Both the label and the combo are hidden in InitializeComponent, so the user cannot
		/// change the version here.
		/// </summary>
		private Label labelWersjaBazy;
		private ComboBox comboBoxWersjaBazy;
        private CheckBox checkBoxIdentifyByNIP;
        private CheckBox checkBoxIdentifyByEmail;
        private CheckBox checkBoxIdentifyByNumerZamowienia;
        private Label label4;
        private TextBox textBoxFormatZamowienia;
        private TextBox textBoxFormatDokumentuHandlowego;
        private Label label3;
		private Label label2;
        private TextBox textBoxCustomIdentifierFormat;
        private CheckBox checkBoxIdentifyByCustomIdentifier;
        private Label labelSQLScriptBeforeImportTransaction;
        private TextBox textBoxScriptSQLBeforeImportTransaction;
        private Label labelInfo;
        private TabPage tabPageRozliczanieDokumentow;
        private CheckBox checkBoxRozliczajByKwota;
        private CheckBox checkBoxRozliczajByDokumentHandlowy;
        private Label labelAssignStatusNameDlaRozliczonych;
        private TextBox textBoxAssignStatusNameDlaRozliczonych;
        private Label labelInfoTypPodmiotu;

		/// <summary>
		/// The constructor only builds controls and keeps the reference; no settings are read until
		/// the Load event.
		/// </summary>
		public FormNotifySettings( NotifyEnova365 notifyEnova365 )
		{
			InitializeComponent();

            _notifyEnova365 = notifyEnova365;
		}

        private void FormNotifySettings_Load( object sender, EventArgs e )
        {
            this.Icon = INotify.Resource.dorvaRel;
            // Replaces the placeholder title set in InitializeComponent with the gateway name and
            // version.
            this.Text = String.Format( "{0} - wersja {1}", _notifyEnova365.GateName, _notifyEnova365.GateVer );

            LoadNotifySettings();
        }

        /// <summary>
        /// Copies each setting into its control, and SaveNotifySettings mirrors it field by field;
        /// a setting added to one method needs its counterpart in the other.
        /// </summary>
        private void LoadNotifySettings()
        {
            textBoxHost.Text = _notifyEnova365.NotifySettings.DatabaseConnectivity.Host;
            textBoxDatabase.Text = _notifyEnova365.NotifySettings.DatabaseConnectivity.Database;
            textBoxUserLogin.Text = _notifyEnova365.NotifySettings.DatabaseConnectivity.UserLogin;
            textBoxUserPassword.Text = _notifyEnova365.NotifySettings.DatabaseConnectivity.UserPassword;

			// The combo is a DropDownList with items "nowsza", "23", "19" and "11"; a stored value
			// matching none of them leaves the text empty, and that empty text is what
			// SaveNotifySettings writes back.
			comboBoxWersjaBazy.Text = _notifyEnova365.NotifySettings.WersjaBazy;

            textBoxScriptSQLBeforeImportTransaction.Text = _notifyEnova365.NotifySettings.ScriptSQLBeforeImportTransaction;

            checkBoxImportCreditTransactions.Checked = _notifyEnova365.NotifySettings.ImportCreditTransactions;
            checkBoxImportDebitTransactions.Checked = _notifyEnova365.NotifySettings.ImportDebitTransactions;
            // Overrides the designer default, which shows this disabled box as checked.
            checkBoxCreateBankStatement.Checked = _notifyEnova365.NotifySettings.CreateBankStatement;
            // Assigning SelectedIndex raises SelectedIndexChanged, which enables or disables the
            // transaction-date box; a stored value other than -1, 0 or 1 throws
            // ArgumentOutOfRangeException.
            comboBoxBankStatementType.SelectedIndex = _notifyEnova365.NotifySettings.BankStatementType;
            checkBoxImportOnTransactionDate.Checked = _notifyEnova365.NotifySettings.ImportOnTransactionDate;
            checkBoxImportOnlyPaymentDetails.Checked = _notifyEnova365.NotifySettings.ImportOnlyPaymentDetails;

            checkBoxImportujDoOperacjiBankowych.Checked = _notifyEnova365.NotifySettings.ImportujDoOperacjiBankowych;
            checkBoxSetRozliczanaFlag.Checked = _notifyEnova365.NotifySettings.SetRozliczanaFlag;
            checkBoxSetRozliczanaFlagForAny.Checked = _notifyEnova365.NotifySettings.SetRozliczanaFlagForAny;

            textBoxBankStatementNumber.Text = _notifyEnova365.NotifySettings.BankStatementNumber;
            textBoxImportAccountNo.Text = _notifyEnova365.NotifySettings.ImportAccountNo;
            textBoxTabelaKursuSymbol.Text = _notifyEnova365.NotifySettings.TabelaKursuSymbol;
            textBoxAssignStatusName.Text = _notifyEnova365.NotifySettings.AssignStatusNameAfterImport;
            textBoxAssignStatusNameDlaRozliczonych.Text = _notifyEnova365.NotifySettings.AssignStatusNameDlaRozliczonych;
            textBoxAssignGroupName.Text = _notifyEnova365.NotifySettings.AssignGroupNameAfterImport;
            
            checkBoxIdentifyByAccountNumber.Checked = _notifyEnova365.NotifySettings.IdentifyByAccountNumber;
            // The checkbox named for the trade document is paired with the
            // IdentifyByDokumentFinansowy setting; the save side pairs them the same way.
            checkBoxIdentifyByDokumentHandlowy.Checked = _notifyEnova365.NotifySettings.IdentifyByDokumentFinansowy;
             checkBoxIdentifyByNumerZamowienia.Checked = _notifyEnova365.NotifySettings.IdentifyByNumerZamowienia;
            textBoxFormatDokumentuHandlowego.Text = _notifyEnova365.NotifySettings.FormatDokumentuHandlowego;
            textBoxFormatZamowienia.Text = _notifyEnova365.NotifySettings.FormatZamowienia;
            // The combo is a DropDownList, so the number shows only if it is one of its items: 30
            // selects "30", while 45 selects nothing.
            comboBoxIdentifyMaxPeriodInDays.Text = _notifyEnova365.NotifySettings.IdentifyMaxPeriodInDays.ToString();
            checkBoxIdentifyByCustomIdentifier.Checked = _notifyEnova365.NotifySettings.IdentifyByCustomIdentifier;
            textBoxCustomIdentifierFormat.Text = _notifyEnova365.NotifySettings.CustomIdentifierFormat;

            checkBoxIdentifyByCompanyName.Checked = _notifyEnova365.NotifySettings.IdentifyByCompanyName;
            checkBoxIdentifyByPersonalData.Checked = _notifyEnova365.NotifySettings.IdentifyByPersonalData;
            checkBoxIdentifyByNIP.Checked = _notifyEnova365.NotifySettings.IdentifyByNIP;
            checkBoxIdentifyByEmail.Checked = _notifyEnova365.NotifySettings.IdentifyByEmail;
            checkBoxIdentifyBySymbol.Checked = _notifyEnova365.NotifySettings.IdentifyBySymbol;

            checkBoxRozliczajByDokumentHandlowy.Checked = _notifyEnova365.NotifySettings.RozliczajByDokumentHandlowy;
            checkBoxRozliczajByKwota.Checked = _notifyEnova365.NotifySettings.RozliczajByKwota;

            // mapowanie kontrahentów
            ucContractorAccountMapping1.LoadData( _notifyEnova365.NotifySettings.ContractorAccountMapping );
        }

        /// <summary>
        /// Saving happens on every close, including the window's close box; no path discards edits.
        /// </summary>
        private void FormNotifySettings_FormClosed( object sender, FormClosedEventArgs e )
        {
            SaveNotifySettings();
        }

        /// <summary>
        /// Writes each control value straight into the shared settings object with no validation;
        /// the mapping grid is not read here.
        /// </summary>
        private void SaveNotifySettings()
        {
            _notifyEnova365.NotifySettings.DatabaseConnectivity.Host = textBoxHost.Text;
            _notifyEnova365.NotifySettings.DatabaseConnectivity.Database = textBoxDatabase.Text;
            _notifyEnova365.NotifySettings.DatabaseConnectivity.UserLogin = textBoxUserLogin.Text;
            _notifyEnova365.NotifySettings.DatabaseConnectivity.UserPassword = textBoxUserPassword.Text;

			_notifyEnova365.NotifySettings.WersjaBazy = comboBoxWersjaBazy.Text;

            _notifyEnova365.NotifySettings.ScriptSQLBeforeImportTransaction = textBoxScriptSQLBeforeImportTransaction.Text;

            _notifyEnova365.NotifySettings.ImportCreditTransactions = checkBoxImportCreditTransactions.Checked;
            _notifyEnova365.NotifySettings.ImportDebitTransactions = checkBoxImportDebitTransactions.Checked;
            _notifyEnova365.NotifySettings.CreateBankStatement = checkBoxCreateBankStatement.Checked;
            // Stores the index rather than the text, so -1 is written only when nothing was
            // selected.
            _notifyEnova365.NotifySettings.BankStatementType = comboBoxBankStatementType.SelectedIndex;
            _notifyEnova365.NotifySettings.ImportOnTransactionDate = checkBoxImportOnTransactionDate.Checked;
            _notifyEnova365.NotifySettings.ImportOnlyPaymentDetails = checkBoxImportOnlyPaymentDetails.Checked;

            _notifyEnova365.NotifySettings.ImportujDoOperacjiBankowych = checkBoxImportujDoOperacjiBankowych.Checked;
            _notifyEnova365.NotifySettings.SetRozliczanaFlag = checkBoxSetRozliczanaFlag.Checked;
            _notifyEnova365.NotifySettings.SetRozliczanaFlagForAny = checkBoxSetRozliczanaFlagForAny.Checked;

            _notifyEnova365.NotifySettings.BankStatementNumber = textBoxBankStatementNumber.Text;
            _notifyEnova365.NotifySettings.ImportAccountNo = textBoxImportAccountNo.Text;
            _notifyEnova365.NotifySettings.TabelaKursuSymbol = textBoxTabelaKursuSymbol.Text;
            _notifyEnova365.NotifySettings.AssignStatusNameAfterImport = textBoxAssignStatusName.Text;
            _notifyEnova365.NotifySettings.AssignStatusNameDlaRozliczonych = textBoxAssignStatusNameDlaRozliczonych.Text;
            _notifyEnova365.NotifySettings.AssignGroupNameAfterImport = textBoxAssignGroupName.Text;

            _notifyEnova365.NotifySettings.IdentifyByAccountNumber = checkBoxIdentifyByAccountNumber.Checked;
            _notifyEnova365.NotifySettings.IdentifyByDokumentFinansowy = checkBoxIdentifyByDokumentHandlowy.Checked;
            _notifyEnova365.NotifySettings.IdentifyByNumerZamowienia = checkBoxIdentifyByNumerZamowienia.Checked;
            _notifyEnova365.NotifySettings.FormatDokumentuHandlowego = textBoxFormatDokumentuHandlowego.Text;
            // The number is read back by parsing the combo text, so the combo items must stay
            // plain integers. A stored value outside the list leaves the text empty and is kept.
            int identifyMaxPeriodInDays;
            if (Int32.TryParse( comboBoxIdentifyMaxPeriodInDays.Text, out identifyMaxPeriodInDays ))
                _notifyEnova365.NotifySettings.IdentifyMaxPeriodInDays = identifyMaxPeriodInDays;
            _notifyEnova365.NotifySettings.FormatZamowienia = textBoxFormatZamowienia.Text;
            _notifyEnova365.NotifySettings.IdentifyByCustomIdentifier = checkBoxIdentifyByCustomIdentifier.Checked;
            _notifyEnova365.NotifySettings.CustomIdentifierFormat = textBoxCustomIdentifierFormat.Text;

            _notifyEnova365.NotifySettings.IdentifyByCompanyName = checkBoxIdentifyByCompanyName.Checked;
            _notifyEnova365.NotifySettings.IdentifyByPersonalData = checkBoxIdentifyByPersonalData.Checked;
            _notifyEnova365.NotifySettings.IdentifyByNIP = checkBoxIdentifyByNIP.Checked;
            _notifyEnova365.NotifySettings.IdentifyByEmail = checkBoxIdentifyByEmail.Checked;
            _notifyEnova365.NotifySettings.IdentifyBySymbol = checkBoxIdentifyBySymbol.Checked;

            _notifyEnova365.NotifySettings.RozliczajByDokumentHandlowy = checkBoxRozliczajByDokumentHandlowy.Checked;
            _notifyEnova365.NotifySettings.RozliczajByKwota = checkBoxRozliczajByKwota.Checked;
        }

        /// <summary>
        /// Saving before the test makes TestConnectivity use the values currently in the text
        /// boxes, which also commits them to the settings even if the test fails.
        /// </summary>
        private void buttonTestConnectivity_Click( object sender, EventArgs e )
        {
            SaveNotifySettings();

            try
            {
                // The finally block restores the cursor even if TestConnectivity throws.
                Cursor.Current = Cursors.WaitCursor;

                // Only success is reported here; nothing is shown on a false result.
                if( _notifyEnova365.TestConnectivity() )
                {
                    _notifyEnova365.MsgBox( "Połączenie poprawne." );
                }
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Index 0 (daily) enables the transaction-date option and index 1 (monthly) disables it;
        /// any other index, such as -1, leaves it as it was. Disabling does not clear the check, so
        /// the saved value keeps its last state.
        /// </summary>
        private void comboBoxBankStatementType_SelectedIndexChanged( object sender, EventArgs e )
        {
            if( comboBoxBankStatementType.SelectedIndex == 0 )
            { 
                checkBoxImportOnTransactionDate.Enabled = true;
                return;
            }

            if( comboBoxBankStatementType.SelectedIndex == 1 )
            {
                checkBoxImportOnTransactionDate.Enabled = false;
            }
        }

        /// <summary>
        /// Releases the component container, if one exists, before the base form disposes its
        /// controls.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Builds the five tabs (database, import, partner identification, contractor mapping,
        /// settlement) and the bottom panel with the OK button. OK carries DialogResult.OK, so in a
        /// form shown with ShowDialog clicking it closes the form and triggers the FormClosed save.
        /// Load and FormClosed are wired only at the end, after all controls exist.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabControlSettings = new System.Windows.Forms.TabControl();
            this.tabPageDatabase = new System.Windows.Forms.TabPage();
            this.labelSQLScriptBeforeImportTransaction = new System.Windows.Forms.Label();
            this.textBoxScriptSQLBeforeImportTransaction = new System.Windows.Forms.TextBox();
            this.labelWersjaBazy = new System.Windows.Forms.Label();
            this.comboBoxWersjaBazy = new System.Windows.Forms.ComboBox();
            this.buttonTestConnectivity = new System.Windows.Forms.Button();
            this.textBoxUserLogin = new System.Windows.Forms.TextBox();
            this.textBoxUserPassword = new System.Windows.Forms.TextBox();
            this.textBoxDatabase = new System.Windows.Forms.TextBox();
            this.labelUserLogin = new System.Windows.Forms.Label();
            this.labelUserPassword = new System.Windows.Forms.Label();
            this.labelDatabase = new System.Windows.Forms.Label();
            this.labelHost = new System.Windows.Forms.Label();
            this.textBoxHost = new System.Windows.Forms.TextBox();
            this.tabPageImportSettings = new System.Windows.Forms.TabPage();
            this.labelAssignStatusNameDlaRozliczonych = new System.Windows.Forms.Label();
            this.textBoxAssignStatusNameDlaRozliczonych = new System.Windows.Forms.TextBox();
            this.checkBoxSetRozliczanaFlagForAny = new System.Windows.Forms.CheckBox();
            this.checkBoxSetRozliczanaFlag = new System.Windows.Forms.CheckBox();
            this.checkBoxImportujDoOperacjiBankowych = new System.Windows.Forms.CheckBox();
            this.textBoxTabelaKursuSymbol = new System.Windows.Forms.TextBox();
            this.labelTabelaKursuSymbol = new System.Windows.Forms.Label();
            this.labelAssignGroupName = new System.Windows.Forms.Label();
            this.textBoxAssignGroupName = new System.Windows.Forms.TextBox();
            this.labelAssignStatusName = new System.Windows.Forms.Label();
            this.textBoxAssignStatusName = new System.Windows.Forms.TextBox();
            this.checkBoxImportOnlyPaymentDetails = new System.Windows.Forms.CheckBox();
            this.textBoxBankStatementNumber = new System.Windows.Forms.TextBox();
            this.labelBankStatementNumber = new System.Windows.Forms.Label();
            this.comboBoxBankStatementType = new System.Windows.Forms.ComboBox();
            this.checkBoxCreateBankStatement = new System.Windows.Forms.CheckBox();
            this.textBoxImportAccountNo = new System.Windows.Forms.TextBox();
            this.labelImportAccountNo = new System.Windows.Forms.Label();
            this.checkBoxImportOnTransactionDate = new System.Windows.Forms.CheckBox();
            this.checkBoxImportDebitTransactions = new System.Windows.Forms.CheckBox();
            this.checkBoxImportCreditTransactions = new System.Windows.Forms.CheckBox();
            this.tabPagePartnerIdentification = new System.Windows.Forms.TabPage();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxCustomIdentifierFormat = new System.Windows.Forms.TextBox();
            this.checkBoxIdentifyByCustomIdentifier = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.textBoxFormatZamowienia = new System.Windows.Forms.TextBox();
            this.textBoxFormatDokumentuHandlowego = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.checkBoxIdentifyByNumerZamowienia = new System.Windows.Forms.CheckBox();
            this.checkBoxIdentifyByEmail = new System.Windows.Forms.CheckBox();
            this.checkBoxIdentifyByNIP = new System.Windows.Forms.CheckBox();
            this.labelIdentifyMaxPeriodInDays = new System.Windows.Forms.Label();
            this.comboBoxIdentifyMaxPeriodInDays = new System.Windows.Forms.ComboBox();
            this.checkBoxIdentifyByDokumentHandlowy = new System.Windows.Forms.CheckBox();
            this.checkBoxIdentifyByPersonalData = new System.Windows.Forms.CheckBox();
            this.checkBoxIdentifyByCompanyName = new System.Windows.Forms.CheckBox();
            this.checkBoxIdentifyBySymbol = new System.Windows.Forms.CheckBox();
            this.checkBoxIdentifyByAccountNumber = new System.Windows.Forms.CheckBox();
            this.tabPageContractorMapping = new System.Windows.Forms.TabPage();
            this.labelInfoTypPodmiotu = new System.Windows.Forms.Label();
            this.labelInfo = new System.Windows.Forms.Label();
            this.ucContractorAccountMapping1 = new INotify.StatementExportNotify.UI.ucContractorAccountMapping();
            this.tabPageRozliczanieDokumentow = new System.Windows.Forms.TabPage();
            this.checkBoxRozliczajByKwota = new System.Windows.Forms.CheckBox();
            this.checkBoxRozliczajByDokumentHandlowy = new System.Windows.Forms.CheckBox();
            this.panelBottom = new System.Windows.Forms.Panel();
            this.buttonOK = new System.Windows.Forms.Button();
            this.tabControlSettings.SuspendLayout();
            this.tabPageDatabase.SuspendLayout();
            this.tabPageImportSettings.SuspendLayout();
            this.tabPagePartnerIdentification.SuspendLayout();
            this.tabPageContractorMapping.SuspendLayout();
            this.tabPageRozliczanieDokumentow.SuspendLayout();
            this.panelBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControlSettings
            // 
            this.tabControlSettings.Controls.Add( this.tabPageDatabase );
            this.tabControlSettings.Controls.Add( this.tabPageImportSettings );
            this.tabControlSettings.Controls.Add( this.tabPagePartnerIdentification );
            this.tabControlSettings.Controls.Add( this.tabPageContractorMapping );
            this.tabControlSettings.Controls.Add( this.tabPageRozliczanieDokumentow );
            this.tabControlSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlSettings.Location = new System.Drawing.Point( 0, 0 );
            this.tabControlSettings.Margin = new System.Windows.Forms.Padding( 4 );
            this.tabControlSettings.Name = "tabControlSettings";
            this.tabControlSettings.SelectedIndex = 0;
            this.tabControlSettings.Size = new System.Drawing.Size( 1048, 568 );
            this.tabControlSettings.TabIndex = 0;
            // 
            // tabPageDatabase
            // 
            this.tabPageDatabase.Controls.Add( this.labelSQLScriptBeforeImportTransaction );
            this.tabPageDatabase.Controls.Add( this.textBoxScriptSQLBeforeImportTransaction );
            this.tabPageDatabase.Controls.Add( this.labelWersjaBazy );
            this.tabPageDatabase.Controls.Add( this.comboBoxWersjaBazy );
            this.tabPageDatabase.Controls.Add( this.buttonTestConnectivity );
            this.tabPageDatabase.Controls.Add( this.textBoxUserLogin );
            this.tabPageDatabase.Controls.Add( this.textBoxUserPassword );
            this.tabPageDatabase.Controls.Add( this.textBoxDatabase );
            this.tabPageDatabase.Controls.Add( this.labelUserLogin );
            this.tabPageDatabase.Controls.Add( this.labelUserPassword );
            this.tabPageDatabase.Controls.Add( this.labelDatabase );
            this.tabPageDatabase.Controls.Add( this.labelHost );
            this.tabPageDatabase.Controls.Add( this.textBoxHost );
            this.tabPageDatabase.Location = new System.Drawing.Point( 4, 25 );
            this.tabPageDatabase.Margin = new System.Windows.Forms.Padding( 4 );
            this.tabPageDatabase.Name = "tabPageDatabase";
            this.tabPageDatabase.Padding = new System.Windows.Forms.Padding( 4 );
            this.tabPageDatabase.Size = new System.Drawing.Size( 1040, 539 );
            this.tabPageDatabase.TabIndex = 0;
            this.tabPageDatabase.Text = "Ustawienia bazy";
            this.tabPageDatabase.UseVisualStyleBackColor = true;
            // 
            // labelSQLScriptBeforeImportTransaction
            // 
            this.labelSQLScriptBeforeImportTransaction.AutoSize = true;
            this.labelSQLScriptBeforeImportTransaction.Location = new System.Drawing.Point( 8, 369 );
            this.labelSQLScriptBeforeImportTransaction.Margin = new System.Windows.Forms.Padding( 4, 0, 4, 0 );
            this.labelSQLScriptBeforeImportTransaction.Name = "labelSQLScriptBeforeImportTransaction";
            this.labelSQLScriptBeforeImportTransaction.Size = new System.Drawing.Size( 240, 17 );
            this.labelSQLScriptBeforeImportTransaction.TabIndex = 26;
            this.labelSQLScriptBeforeImportTransaction.Text = "Skrypt SQL przed importem operacji:";
            // 
            // textBoxScriptSQLBeforeImportTransaction
            // 
            this.textBoxScriptSQLBeforeImportTransaction.AcceptsReturn = true;
            this.textBoxScriptSQLBeforeImportTransaction.AcceptsTab = true;
            this.textBoxScriptSQLBeforeImportTransaction.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxScriptSQLBeforeImportTransaction.Location = new System.Drawing.Point( 8, 393 );
            this.textBoxScriptSQLBeforeImportTransaction.Margin = new System.Windows.Forms.Padding( 4 );
            this.textBoxScriptSQLBeforeImportTransaction.Multiline = true;
            this.textBoxScriptSQLBeforeImportTransaction.Name = "textBoxScriptSQLBeforeImportTransaction";
            this.textBoxScriptSQLBeforeImportTransaction.Size = new System.Drawing.Size( 803, 58 );
            this.textBoxScriptSQLBeforeImportTransaction.TabIndex = 25;
            // 
            // labelWersjaBazy
            // 
            this.labelWersjaBazy.AutoSize = true;
            this.labelWersjaBazy.Location = new System.Drawing.Point( 15, 142 );
            this.labelWersjaBazy.Margin = new System.Windows.Forms.Padding( 4, 0, 4, 0 );
            this.labelWersjaBazy.Name = "labelWersjaBazy";
            this.labelWersjaBazy.Size = new System.Drawing.Size( 86, 17 );
            this.labelWersjaBazy.TabIndex = 14;
            this.labelWersjaBazy.Text = "Wersja bazy";
            this.labelWersjaBazy.Visible = false;
            // 
            // comboBoxWersjaBazy
            // 
            this.comboBoxWersjaBazy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxWersjaBazy.FormattingEnabled = true;
            this.comboBoxWersjaBazy.Items.AddRange( new object[] {
            "nowsza",
            "23",
            "19",
            "11"} );
            this.comboBoxWersjaBazy.Location = new System.Drawing.Point( 15, 160 );
            this.comboBoxWersjaBazy.Margin = new System.Windows.Forms.Padding( 4 );
            this.comboBoxWersjaBazy.Name = "comboBoxWersjaBazy";
            this.comboBoxWersjaBazy.Size = new System.Drawing.Size( 267, 24 );
            this.comboBoxWersjaBazy.TabIndex = 13;
            this.comboBoxWersjaBazy.Visible = false;
            // 
            // buttonTestConnectivity
            // 
            this.buttonTestConnectivity.Location = new System.Drawing.Point( 15, 210 );
            this.buttonTestConnectivity.Margin = new System.Windows.Forms.Padding( 4 );
            this.buttonTestConnectivity.Name = "buttonTestConnectivity";
            this.buttonTestConnectivity.Size = new System.Drawing.Size( 187, 28 );
            this.buttonTestConnectivity.TabIndex = 8;
            this.buttonTestConnectivity.Text = "Testuj połączenie";
            this.buttonTestConnectivity.UseVisualStyleBackColor = true;
            this.buttonTestConnectivity.Click += new System.EventHandler( this.buttonTestConnectivity_Click );
            // 
            // textBoxUserLogin
            // 
            this.textBoxUserLogin.Location = new System.Drawing.Point( 15, 91 );
            this.textBoxUserLogin.Margin = new System.Windows.Forms.Padding( 4 );
            this.textBoxUserLogin.Name = "textBoxUserLogin";
            this.textBoxUserLogin.Size = new System.Drawing.Size( 267, 22 );
            this.textBoxUserLogin.TabIndex = 5;
            // 
            // textBoxUserPassword
            // 
            this.textBoxUserPassword.Location = new System.Drawing.Point( 335, 91 );
            this.textBoxUserPassword.Margin = new System.Windows.Forms.Padding( 4 );
            this.textBoxUserPassword.Name = "textBoxUserPassword";
            this.textBoxUserPassword.PasswordChar = '*';
            this.textBoxUserPassword.Size = new System.Drawing.Size( 267, 22 );
            this.textBoxUserPassword.TabIndex = 7;
            // 
            // textBoxDatabase
            // 
            this.textBoxDatabase.Location = new System.Drawing.Point( 335, 32 );
            this.textBoxDatabase.Margin = new System.Windows.Forms.Padding( 4 );
            this.textBoxDatabase.Name = "textBoxDatabase";
            this.textBoxDatabase.Size = new System.Drawing.Size( 267, 22 );
            this.textBoxDatabase.TabIndex = 3;
            // 
            // labelUserLogin
            // 
            this.labelUserLogin.AutoSize = true;
            this.labelUserLogin.Location = new System.Drawing.Point( 17, 71 );
            this.labelUserLogin.Margin = new System.Windows.Forms.Padding( 4, 0, 4, 0 );
            this.labelUserLogin.Name = "labelUserLogin";
            this.labelUserLogin.Size = new System.Drawing.Size( 43, 17 );
            this.labelUserLogin.TabIndex = 4;
            this.labelUserLogin.Text = "Login";
            // 
            // labelUserPassword
            // 
            this.labelUserPassword.AutoSize = true;
            this.labelUserPassword.Location = new System.Drawing.Point( 331, 71 );
            this.labelUserPassword.Margin = new System.Windows.Forms.Padding( 4, 0, 4, 0 );
            this.labelUserPassword.Name = "labelUserPassword";
            this.labelUserPassword.Size = new System.Drawing.Size( 44, 17 );
            this.labelUserPassword.TabIndex = 6;
            this.labelUserPassword.Text = "Hasło";
            // 
            // labelDatabase
            // 
            this.labelDatabase.AutoSize = true;
            this.labelDatabase.Location = new System.Drawing.Point( 331, 12 );
            this.labelDatabase.Margin = new System.Windows.Forms.Padding( 4, 0, 4, 0 );
            this.labelDatabase.Name = "labelDatabase";
            this.labelDatabase.Size = new System.Drawing.Size( 154, 17 );
            this.labelDatabase.TabIndex = 2;
            this.labelDatabase.Text = "Baza danych (podmiot)";
            // 
            // labelHost
            // 
            this.labelHost.AutoSize = true;
            this.labelHost.Location = new System.Drawing.Point( 11, 12 );
            this.labelHost.Margin = new System.Windows.Forms.Padding( 4, 0, 4, 0 );
            this.labelHost.Name = "labelHost";
            this.labelHost.Size = new System.Drawing.Size( 136, 17 );
            this.labelHost.TabIndex = 0;
            this.labelHost.Text = "Serwer bazy danych";
            // 
            // textBoxHost
            // 
            this.textBoxHost.Location = new System.Drawing.Point( 15, 32 );
            this.textBoxHost.Margin = new System.Windows.Forms.Padding( 4 );
            this.textBoxHost.Name = "textBoxHost";
            this.textBoxHost.Size = new System.Drawing.Size( 267, 22 );
            this.textBoxHost.TabIndex = 1;
            // 
            // tabPageImportSettings
            // 
            this.tabPageImportSettings.Controls.Add( this.labelAssignStatusNameDlaRozliczonych );
            this.tabPageImportSettings.Controls.Add( this.textBoxAssignStatusNameDlaRozliczonych );
            this.tabPageImportSettings.Controls.Add( this.checkBoxSetRozliczanaFlagForAny );
            this.tabPageImportSettings.Controls.Add( this.checkBoxSetRozliczanaFlag );
            this.tabPageImportSettings.Controls.Add( this.checkBoxImportujDoOperacjiBankowych );
            this.tabPageImportSettings.Controls.Add( this.textBoxTabelaKursuSymbol );
            this.tabPageImportSettings.Controls.Add( this.labelTabelaKursuSymbol );
            this.tabPageImportSettings.Controls.Add( this.labelAssignGroupName );
            this.tabPageImportSettings.Controls.Add( this.textBoxAssignGroupName );
            this.tabPageImportSettings.Controls.Add( this.labelAssignStatusName );
            this.tabPageImportSettings.Controls.Add( this.textBoxAssignStatusName );
            this.tabPageImportSettings.Controls.Add( this.checkBoxImportOnlyPaymentDetails );
            this.tabPageImportSettings.Controls.Add( this.textBoxBankStatementNumber );
            this.tabPageImportSettings.Controls.Add( this.labelBankStatementNumber );
            this.tabPageImportSettings.Controls.Add( this.comboBoxBankStatementType );
            this.tabPageImportSettings.Controls.Add( this.checkBoxCreateBankStatement );
            this.tabPageImportSettings.Controls.Add( this.textBoxImportAccountNo );
            this.tabPageImportSettings.Controls.Add( this.labelImportAccountNo );
            this.tabPageImportSettings.Controls.Add( this.checkBoxImportOnTransactionDate );
            this.tabPageImportSettings.Controls.Add( this.checkBoxImportDebitTransactions );
            this.tabPageImportSettings.Controls.Add( this.checkBoxImportCreditTransactions );
            this.tabPageImportSettings.Location = new System.Drawing.Point( 4, 25 );
            this.tabPageImportSettings.Margin = new System.Windows.Forms.Padding( 4 );
            this.tabPageImportSettings.Name = "tabPageImportSettings";
            this.tabPageImportSettings.Padding = new System.Windows.Forms.Padding( 4 );
            this.tabPageImportSettings.Size = new System.Drawing.Size( 1040, 538 );
            this.tabPageImportSettings.TabIndex = 1;
            this.tabPageImportSettings.Text = "Ustawienia importu";
            this.tabPageImportSettings.UseVisualStyleBackColor = true;
            // 
            // labelAssignStatusNameDlaRozliczonych
            // 
            this.labelAssignStatusNameDlaRozliczonych.AutoSize = true;
            this.labelAssignStatusNameDlaRozliczonych.Location = new System.Drawing.Point( 12, 434 );
            this.labelAssignStatusNameDlaRozliczonych.Margin = new System.Windows.Forms.Padding( 4, 0, 4, 0 );
            this.labelAssignStatusNameDlaRozliczonych.Name = "labelAssignStatusNameDlaRozliczonych";
            this.labelAssignStatusNameDlaRozliczonych.Size = new System.Drawing.Size( 346, 17 );
            this.labelAssignStatusNameDlaRozliczonych.TabIndex = 52;
            this.labelAssignStatusNameDlaRozliczonych.Text = "Nadaj podany status po rozliczeniu operacji bankowej";
            // 
            // textBoxAssignStatusNameDlaRozliczonych
            // 
            this.textBoxAssignStatusNameDlaRozliczonych.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxAssignStatusNameDlaRozliczonych.Location = new System.Drawing.Point( 367, 431 );
            this.textBoxAssignStatusNameDlaRozliczonych.Margin = new System.Windows.Forms.Padding( 4 );
            this.textBoxAssignStatusNameDlaRozliczonych.Name = "textBoxAssignStatusNameDlaRozliczonych";
            this.textBoxAssignStatusNameDlaRozliczonych.Size = new System.Drawing.Size( 252, 22 );
            this.textBoxAssignStatusNameDlaRozliczonych.TabIndex = 51;
            // 
            // checkBoxSetRozliczanaFlagForAny
            // 
            this.checkBoxSetRozliczanaFlagForAny.AutoSize = true;
            this.checkBoxSetRozliczanaFlagForAny.Location = new System.Drawing.Point( 11, 357 );
            this.checkBoxSetRozliczanaFlagForAny.Margin = new System.Windows.Forms.Padding( 4 );
            this.checkBoxSetRozliczanaFlagForAny.Name = "checkBoxSetRozliczanaFlagForAny";
            this.checkBoxSetRozliczanaFlagForAny.Size = new System.Drawing.Size( 367, 21 );
            this.checkBoxSetRozliczanaFlagForAny.TabIndex = 50;
            this.checkBoxSetRozliczanaFlagForAny.Text = "Ustaw flagę \'Rozliczana\' dla każdej operacji bankowej";
            this.checkBoxSetRozliczanaFlagForAny.UseVisualStyleBackColor = true;
            // 
            // checkBoxSetRozliczanaFlag
            // 
            this.checkBoxSetRozliczanaFlag.AutoSize = true;
            this.checkBoxSetRozliczanaFlag.Location = new System.Drawing.Point( 11, 329 );
            this.checkBoxSetRozliczanaFlag.Margin = new System.Windows.Forms.Padding( 4 );
            this.checkBoxSetRozliczanaFlag.Name = "checkBoxSetRozliczanaFlag";
            this.checkBoxSetRozliczanaFlag.Size = new System.Drawing.Size( 512, 21 );
            this.checkBoxSetRozliczanaFlag.TabIndex = 49;
            this.checkBoxSetRozliczanaFlag.Text = "Ustaw flagę \'Rozliczana\' dla operacji bankowej, gdy rozpoznano kontrahenta";
            this.checkBoxSetRozliczanaFlag.UseVisualStyleBackColor = true;
            // 
            // checkBoxImportujDoOperacjiBankowych
            // 
            this.checkBoxImportujDoOperacjiBankowych.AutoSize = true;
            this.checkBoxImportujDoOperacjiBankowych.Location = new System.Drawing.Point( 11, 182 );
            this.checkBoxImportujDoOperacjiBankowych.Margin = new System.Windows.Forms.Padding( 4 );
            this.checkBoxImportujDoOperacjiBankowych.Name = "checkBoxImportujDoOperacjiBankowych";
            this.checkBoxImportujDoOperacjiBankowych.Size = new System.Drawing.Size( 375, 21 );
            this.checkBoxImportujDoOperacjiBankowych.TabIndex = 48;
            this.checkBoxImportujDoOperacjiBankowych.Text = "Importuj operacje także do modułu \'Operacje bankowe\'";
            this.checkBoxImportujDoOperacjiBankowych.UseVisualStyleBackColor = true;
            // 
            // textBoxTabelaKursuSymbol
            // 
            this.textBoxTabelaKursuSymbol.Location = new System.Drawing.Point( 236, 263 );
            this.textBoxTabelaKursuSymbol.Margin = new System.Windows.Forms.Padding( 4 );
            this.textBoxTabelaKursuSymbol.Name = "textBoxTabelaKursuSymbol";
            this.textBoxTabelaKursuSymbol.Size = new System.Drawing.Size( 335, 22 );
            this.textBoxTabelaKursuSymbol.TabIndex = 47;
            // 
            // labelTabelaKursuSymbol
            // 
            this.labelTabelaKursuSymbol.AutoSize = true;
            this.labelTabelaKursuSymbol.Location = new System.Drawing.Point( 7, 267 );
            this.labelTabelaKursuSymbol.Margin = new System.Windows.Forms.Padding( 4, 0, 4, 0 );
            this.labelTabelaKursuSymbol.Name = "labelTabelaKursuSymbol";
            this.labelTabelaKursuSymbol.Size = new System.Drawing.Size( 151, 17 );
            this.labelTabelaKursuSymbol.TabIndex = 46;
            this.labelTabelaKursuSymbol.Text = "Symbol tabeli kursowej";
            // 
            // labelAssignGroupName
            // 
            this.labelAssignGroupName.AutoSize = true;
            this.labelAssignGroupName.Location = new System.Drawing.Point( 12, 479 );
            this.labelAssignGroupName.Margin = new System.Windows.Forms.Padding( 4, 0, 4, 0 );
            this.labelAssignGroupName.Name = "labelAssignGroupName";
            this.labelAssignGroupName.Size = new System.Drawing.Size( 348, 17 );
            this.labelAssignGroupName.TabIndex = 45;
            this.labelAssignGroupName.Text = "Przypisz podaną grupę po imporcie operacji bankowej";
            // 
            // textBoxAssignGroupName
            // 
            this.textBoxAssignGroupName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxAssignGroupName.Location = new System.Drawing.Point( 367, 475 );
            this.textBoxAssignGroupName.Margin = new System.Windows.Forms.Padding( 4 );
            this.textBoxAssignGroupName.Name = "textBoxAssignGroupName";
            this.textBoxAssignGroupName.Size = new System.Drawing.Size( 252, 22 );
            this.textBoxAssignGroupName.TabIndex = 44;
            // 
            // labelAssignStatusName
            // 
            this.labelAssignStatusName.AutoSize = true;
            this.labelAssignStatusName.Location = new System.Drawing.Point( 12, 402 );
            this.labelAssignStatusName.Margin = new System.Windows.Forms.Padding( 4, 0, 4, 0 );
            this.labelAssignStatusName.Name = "labelAssignStatusName";
            this.labelAssignStatusName.Size = new System.Drawing.Size( 332, 17 );
            this.labelAssignStatusName.TabIndex = 43;
            this.labelAssignStatusName.Text = "Nadaj podany status po imporcie operacji bankowej";
            // 
            // textBoxAssignStatusName
            // 
            this.textBoxAssignStatusName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxAssignStatusName.Location = new System.Drawing.Point( 367, 399 );
            this.textBoxAssignStatusName.Margin = new System.Windows.Forms.Padding( 4 );
            this.textBoxAssignStatusName.Name = "textBoxAssignStatusName";
            this.textBoxAssignStatusName.Size = new System.Drawing.Size( 252, 22 );
            this.textBoxAssignStatusName.TabIndex = 42;
            // 
            // checkBoxImportOnlyPaymentDetails
            // 
            this.checkBoxImportOnlyPaymentDetails.AutoSize = true;
            this.checkBoxImportOnlyPaymentDetails.Location = new System.Drawing.Point( 11, 300 );
            this.checkBoxImportOnlyPaymentDetails.Margin = new System.Windows.Forms.Padding( 4 );
            this.checkBoxImportOnlyPaymentDetails.Name = "checkBoxImportOnlyPaymentDetails";
            this.checkBoxImportOnlyPaymentDetails.Size = new System.Drawing.Size( 361, 21 );
            this.checkBoxImportOnlyPaymentDetails.TabIndex = 30;
            this.checkBoxImportOnlyPaymentDetails.Text = "Importuj do pola \'tytułem\' jedynie szczegóły płatności";
            this.checkBoxImportOnlyPaymentDetails.UseVisualStyleBackColor = true;
            // 
            // textBoxBankStatementNumber
            // 
            this.textBoxBankStatementNumber.Location = new System.Drawing.Point( 236, 231 );
            this.textBoxBankStatementNumber.Margin = new System.Windows.Forms.Padding( 4 );
            this.textBoxBankStatementNumber.Name = "textBoxBankStatementNumber";
            this.textBoxBankStatementNumber.Size = new System.Drawing.Size( 335, 22 );
            this.textBoxBankStatementNumber.TabIndex = 21;
            // 
            // labelBankStatementNumber
            // 
            this.labelBankStatementNumber.AutoSize = true;
            this.labelBankStatementNumber.Location = new System.Drawing.Point( 7, 235 );
            this.labelBankStatementNumber.Margin = new System.Windows.Forms.Padding( 4, 0, 4, 0 );
            this.labelBankStatementNumber.Name = "labelBankStatementNumber";
            this.labelBankStatementNumber.Size = new System.Drawing.Size( 202, 17 );
            this.labelBankStatementNumber.TabIndex = 20;
            this.labelBankStatementNumber.Text = "Nazwa generowanego wyciągu";
            // 
            // comboBoxBankStatementType
            // 
            this.comboBoxBankStatementType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxBankStatementType.FormattingEnabled = true;
            this.comboBoxBankStatementType.Items.AddRange( new object[] {
            "dzienne",
            "miesięczne"} );
            this.comboBoxBankStatementType.Location = new System.Drawing.Point( 385, 121 );
            this.comboBoxBankStatementType.Margin = new System.Windows.Forms.Padding( 4 );
            this.comboBoxBankStatementType.Name = "comboBoxBankStatementType";
            this.comboBoxBankStatementType.Size = new System.Drawing.Size( 187, 24 );
            this.comboBoxBankStatementType.TabIndex = 14;
            this.comboBoxBankStatementType.SelectedIndexChanged += new System.EventHandler( this.comboBoxBankStatementType_SelectedIndexChanged );
            // 
            // checkBoxCreateBankStatement
            // 
            this.checkBoxCreateBankStatement.AutoSize = true;
            this.checkBoxCreateBankStatement.Checked = true;
            this.checkBoxCreateBankStatement.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxCreateBankStatement.Enabled = false;
            this.checkBoxCreateBankStatement.Location = new System.Drawing.Point( 11, 126 );
            this.checkBoxCreateBankStatement.Margin = new System.Windows.Forms.Padding( 4 );
            this.checkBoxCreateBankStatement.Name = "checkBoxCreateBankStatement";
            this.checkBoxCreateBankStatement.Size = new System.Drawing.Size( 357, 21 );
            this.checkBoxCreateBankStatement.TabIndex = 13;
            this.checkBoxCreateBankStatement.Text = "Utwórz wyciągi bankowe dla importowanych operacji";
            this.checkBoxCreateBankStatement.UseVisualStyleBackColor = true;
            // 
            // textBoxImportAccountNo
            // 
            this.textBoxImportAccountNo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxImportAccountNo.Location = new System.Drawing.Point( 11, 37 );
            this.textBoxImportAccountNo.Margin = new System.Windows.Forms.Padding( 4 );
            this.textBoxImportAccountNo.Name = "textBoxImportAccountNo";
            this.textBoxImportAccountNo.Size = new System.Drawing.Size( 527, 22 );
            this.textBoxImportAccountNo.TabIndex = 4;
            // 
            // labelImportAccountNo
            // 
            this.labelImportAccountNo.AutoSize = true;
            this.labelImportAccountNo.Location = new System.Drawing.Point( 7, 17 );
            this.labelImportAccountNo.Margin = new System.Windows.Forms.Padding( 4, 0, 4, 0 );
            this.labelImportAccountNo.Name = "labelImportAccountNo";
            this.labelImportAccountNo.Size = new System.Drawing.Size( 192, 17 );
            this.labelImportAccountNo.TabIndex = 3;
            this.labelImportAccountNo.Text = "Numer rachunku docelowego";
            // 
            // checkBoxImportOnTransactionDate
            // 
            this.checkBoxImportOnTransactionDate.AutoSize = true;
            this.checkBoxImportOnTransactionDate.Location = new System.Drawing.Point( 11, 154 );
            this.checkBoxImportOnTransactionDate.Margin = new System.Windows.Forms.Padding( 4 );
            this.checkBoxImportOnTransactionDate.Name = "checkBoxImportOnTransactionDate";
            this.checkBoxImportOnTransactionDate.Size = new System.Drawing.Size( 552, 21 );
            this.checkBoxImportOnTransactionDate.TabIndex = 2;
            this.checkBoxImportOnTransactionDate.Text = "Utwórz dzienny wyciąg bankowy na datę księgowania operacji bankowej (zalecane)";
            this.checkBoxImportOnTransactionDate.UseVisualStyleBackColor = true;
            // 
            // checkBoxImportDebitTransactions
            // 
            this.checkBoxImportDebitTransactions.AutoSize = true;
            this.checkBoxImportDebitTransactions.Location = new System.Drawing.Point( 11, 97 );
            this.checkBoxImportDebitTransactions.Margin = new System.Windows.Forms.Padding( 4 );
            this.checkBoxImportDebitTransactions.Name = "checkBoxImportDebitTransactions";
            this.checkBoxImportDebitTransactions.Size = new System.Drawing.Size( 221, 21 );
            this.checkBoxImportDebitTransactions.TabIndex = 1;
            this.checkBoxImportDebitTransactions.Text = "Importuj transakcje obciążenia";
            this.checkBoxImportDebitTransactions.UseVisualStyleBackColor = true;
            // 
            // checkBoxImportCreditTransactions
            // 
            this.checkBoxImportCreditTransactions.AutoSize = true;
            this.checkBoxImportCreditTransactions.Location = new System.Drawing.Point( 11, 69 );
            this.checkBoxImportCreditTransactions.Margin = new System.Windows.Forms.Padding( 4 );
            this.checkBoxImportCreditTransactions.Name = "checkBoxImportCreditTransactions";
            this.checkBoxImportCreditTransactions.Size = new System.Drawing.Size( 203, 21 );
            this.checkBoxImportCreditTransactions.TabIndex = 0;
            this.checkBoxImportCreditTransactions.Text = "Importuj transakcje uznania";
            this.checkBoxImportCreditTransactions.UseVisualStyleBackColor = true;
            // 
            // tabPagePartnerIdentification
            // 
            this.tabPagePartnerIdentification.Controls.Add( this.label2 );
            this.tabPagePartnerIdentification.Controls.Add( this.textBoxCustomIdentifierFormat );
            this.tabPagePartnerIdentification.Controls.Add( this.checkBoxIdentifyByCustomIdentifier );
            this.tabPagePartnerIdentification.Controls.Add( this.label4 );
            this.tabPagePartnerIdentification.Controls.Add( this.textBoxFormatZamowienia );
            this.tabPagePartnerIdentification.Controls.Add( this.textBoxFormatDokumentuHandlowego );
            this.tabPagePartnerIdentification.Controls.Add( this.label3 );
            this.tabPagePartnerIdentification.Controls.Add( this.checkBoxIdentifyByNumerZamowienia );
            this.tabPagePartnerIdentification.Controls.Add( this.checkBoxIdentifyByEmail );
            this.tabPagePartnerIdentification.Controls.Add( this.checkBoxIdentifyByNIP );
            this.tabPagePartnerIdentification.Controls.Add( this.labelIdentifyMaxPeriodInDays );
            this.tabPagePartnerIdentification.Controls.Add( this.comboBoxIdentifyMaxPeriodInDays );
            this.tabPagePartnerIdentification.Controls.Add( this.checkBoxIdentifyByDokumentHandlowy );
            this.tabPagePartnerIdentification.Controls.Add( this.checkBoxIdentifyByPersonalData );
            this.tabPagePartnerIdentification.Controls.Add( this.checkBoxIdentifyByCompanyName );
            this.tabPagePartnerIdentification.Controls.Add( this.checkBoxIdentifyBySymbol );
            this.tabPagePartnerIdentification.Controls.Add( this.checkBoxIdentifyByAccountNumber );
            this.tabPagePartnerIdentification.Location = new System.Drawing.Point( 4, 25 );
            this.tabPagePartnerIdentification.Margin = new System.Windows.Forms.Padding( 4 );
            this.tabPagePartnerIdentification.Name = "tabPagePartnerIdentification";
            this.tabPagePartnerIdentification.Padding = new System.Windows.Forms.Padding( 4 );
            this.tabPagePartnerIdentification.Size = new System.Drawing.Size( 1040, 538 );
            this.tabPagePartnerIdentification.TabIndex = 2;
            this.tabPagePartnerIdentification.Text = "Identyfikacja kontrahentów";
            this.tabPagePartnerIdentification.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point( 29, 288 );
            this.label2.Margin = new System.Windows.Forms.Padding( 4, 0, 4, 0 );
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size( 344, 17 );
            this.label2.TabIndex = 92;
            this.label2.Text = "umieszczonego w polu \"opis\" dokumentu handlowego";
            // 
            // textBoxCustomIdentifierFormat
            // 
            this.textBoxCustomIdentifierFormat.Location = new System.Drawing.Point( 33, 246 );
            this.textBoxCustomIdentifierFormat.Margin = new System.Windows.Forms.Padding( 4 );
            this.textBoxCustomIdentifierFormat.Name = "textBoxCustomIdentifierFormat";
            this.textBoxCustomIdentifierFormat.Size = new System.Drawing.Size( 484, 22 );
            this.textBoxCustomIdentifierFormat.TabIndex = 91;
            // 
            // checkBoxIdentifyByCustomIdentifier
            // 
            this.checkBoxIdentifyByCustomIdentifier.AutoSize = true;
            this.checkBoxIdentifyByCustomIdentifier.Location = new System.Drawing.Point( 11, 218 );
            this.checkBoxIdentifyByCustomIdentifier.Margin = new System.Windows.Forms.Padding( 4 );
            this.checkBoxIdentifyByCustomIdentifier.Name = "checkBoxIdentifyByCustomIdentifier";
            this.checkBoxIdentifyByCustomIdentifier.Size = new System.Drawing.Size( 564, 21 );
            this.checkBoxIdentifyByCustomIdentifier.TabIndex = 90;
            this.checkBoxIdentifyByCustomIdentifier.Text = "Identyfikacja na podstawie identyfikatora własnego w formacie (wyrażenie regularne" +
    "):";
            this.checkBoxIdentifyByCustomIdentifier.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point( 41, 174 );
            this.label4.Margin = new System.Windows.Forms.Padding( 4, 0, 4, 0 );
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size( 411, 17 );
            this.label4.TabIndex = 89;
            this.label4.Text = "Format numeracji zamówień (wyrażenie regularne) (opcjonalnie)";
            // 
            // textBoxFormatZamowienia
            // 
            this.textBoxFormatZamowienia.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxFormatZamowienia.Location = new System.Drawing.Point( 509, 170 );
            this.textBoxFormatZamowienia.Margin = new System.Windows.Forms.Padding( 4 );
            this.textBoxFormatZamowienia.Name = "textBoxFormatZamowienia";
            this.textBoxFormatZamowienia.Size = new System.Drawing.Size( 241, 22 );
            this.textBoxFormatZamowienia.TabIndex = 88;
            // 
            // textBoxFormatDokumentuHandlowego
            // 
            this.textBoxFormatDokumentuHandlowego.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxFormatDokumentuHandlowego.Location = new System.Drawing.Point( 509, 133 );
            this.textBoxFormatDokumentuHandlowego.Margin = new System.Windows.Forms.Padding( 4 );
            this.textBoxFormatDokumentuHandlowego.Name = "textBoxFormatDokumentuHandlowego";
            this.textBoxFormatDokumentuHandlowego.Size = new System.Drawing.Size( 241, 22 );
            this.textBoxFormatDokumentuHandlowego.TabIndex = 87;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point( 41, 137 );
            this.label3.Margin = new System.Windows.Forms.Padding( 4, 0, 4, 0 );
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size( 454, 17 );
            this.label3.TabIndex = 86;
            this.label3.Text = "Format numeracji dok. handlowych (wyrażenie regularne) (opcjonalnie)";
            // 
            // checkBoxIdentifyByNumerZamowienia
            // 
            this.checkBoxIdentifyByNumerZamowienia.AutoSize = true;
            this.checkBoxIdentifyByNumerZamowienia.Location = new System.Drawing.Point( 451, 57 );
            this.checkBoxIdentifyByNumerZamowienia.Margin = new System.Windows.Forms.Padding( 4 );
            this.checkBoxIdentifyByNumerZamowienia.Name = "checkBoxIdentifyByNumerZamowienia";
            this.checkBoxIdentifyByNumerZamowienia.Size = new System.Drawing.Size( 323, 21 );
            this.checkBoxIdentifyByNumerZamowienia.TabIndex = 85;
            this.checkBoxIdentifyByNumerZamowienia.Text = "numeru zamówienia od odbiorcy / do dostawcy";
            this.checkBoxIdentifyByNumerZamowienia.UseVisualStyleBackColor = true;
            // 
            // checkBoxIdentifyByEmail
            // 
            this.checkBoxIdentifyByEmail.AutoSize = true;
            this.checkBoxIdentifyByEmail.Location = new System.Drawing.Point( 11, 443 );
            this.checkBoxIdentifyByEmail.Margin = new System.Windows.Forms.Padding( 4 );
            this.checkBoxIdentifyByEmail.Name = "checkBoxIdentifyByEmail";
            this.checkBoxIdentifyByEmail.Size = new System.Drawing.Size( 301, 21 );
            this.checkBoxIdentifyByEmail.TabIndex = 75;
            this.checkBoxIdentifyByEmail.Text = "Identyfikacja po adresie e-mail kontrahenta";
            this.checkBoxIdentifyByEmail.UseVisualStyleBackColor = true;
            // 
            // checkBoxIdentifyByNIP
            // 
            this.checkBoxIdentifyByNIP.AutoSize = true;
            this.checkBoxIdentifyByNIP.Location = new System.Drawing.Point( 11, 386 );
            this.checkBoxIdentifyByNIP.Margin = new System.Windows.Forms.Padding( 4 );
            this.checkBoxIdentifyByNIP.Name = "checkBoxIdentifyByNIP";
            this.checkBoxIdentifyByNIP.Size = new System.Drawing.Size( 293, 21 );
            this.checkBoxIdentifyByNIP.TabIndex = 51;
            this.checkBoxIdentifyByNIP.Text = "Identyfikacja po numerze NIP kontrahenta";
            this.checkBoxIdentifyByNIP.UseVisualStyleBackColor = true;
            // 
            // labelIdentifyMaxPeriodInDays
            // 
            this.labelIdentifyMaxPeriodInDays.AutoSize = true;
            this.labelIdentifyMaxPeriodInDays.Location = new System.Drawing.Point( 41, 97 );
            this.labelIdentifyMaxPeriodInDays.Margin = new System.Windows.Forms.Padding( 4, 0, 4, 0 );
            this.labelIdentifyMaxPeriodInDays.Name = "labelIdentifyMaxPeriodInDays";
            this.labelIdentifyMaxPeriodInDays.Size = new System.Drawing.Size( 338, 17 );
            this.labelIdentifyMaxPeriodInDays.TabIndex = 43;
            this.labelIdentifyMaxPeriodInDays.Text = "Uwzględnij dokumenty / zamówienia z ostatnich (dni)";
            // 
            // comboBoxIdentifyMaxPeriodInDays
            // 
            this.comboBoxIdentifyMaxPeriodInDays.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxIdentifyMaxPeriodInDays.FormattingEnabled = true;
            this.comboBoxIdentifyMaxPeriodInDays.Items.AddRange( new object[] {
            "14",
            "30",
            "60",
            "90"} );
            this.comboBoxIdentifyMaxPeriodInDays.Location = new System.Drawing.Point( 391, 94 );
            this.comboBoxIdentifyMaxPeriodInDays.Margin = new System.Windows.Forms.Padding( 4 );
            this.comboBoxIdentifyMaxPeriodInDays.Name = "comboBoxIdentifyMaxPeriodInDays";
            this.comboBoxIdentifyMaxPeriodInDays.Size = new System.Drawing.Size( 160, 24 );
            this.comboBoxIdentifyMaxPeriodInDays.TabIndex = 42;
            // 
            // checkBoxIdentifyByDokumentHandlowy
            // 
            this.checkBoxIdentifyByDokumentHandlowy.AutoSize = true;
            this.checkBoxIdentifyByDokumentHandlowy.Location = new System.Drawing.Point( 11, 57 );
            this.checkBoxIdentifyByDokumentHandlowy.Margin = new System.Windows.Forms.Padding( 4 );
            this.checkBoxIdentifyByDokumentHandlowy.Name = "checkBoxIdentifyByDokumentHandlowy";
            this.checkBoxIdentifyByDokumentHandlowy.Size = new System.Drawing.Size( 401, 21 );
            this.checkBoxIdentifyByDokumentHandlowy.TabIndex = 25;
            this.checkBoxIdentifyByDokumentHandlowy.Text = "Identyfikacja na podstawie numeru dokumentu handlowego";
            this.checkBoxIdentifyByDokumentHandlowy.UseVisualStyleBackColor = true;
            // 
            // checkBoxIdentifyByPersonalData
            // 
            this.checkBoxIdentifyByPersonalData.AutoSize = true;
            this.checkBoxIdentifyByPersonalData.Location = new System.Drawing.Point( 11, 358 );
            this.checkBoxIdentifyByPersonalData.Margin = new System.Windows.Forms.Padding( 4 );
            this.checkBoxIdentifyByPersonalData.Name = "checkBoxIdentifyByPersonalData";
            this.checkBoxIdentifyByPersonalData.Size = new System.Drawing.Size( 278, 21 );
            this.checkBoxIdentifyByPersonalData.TabIndex = 9;
            this.checkBoxIdentifyByPersonalData.Text = "Identyfikacja po danych osoby fizycznej";
            this.checkBoxIdentifyByPersonalData.UseVisualStyleBackColor = true;
            // 
            // checkBoxIdentifyByCompanyName
            // 
            this.checkBoxIdentifyByCompanyName.AutoSize = true;
            this.checkBoxIdentifyByCompanyName.Location = new System.Drawing.Point( 11, 332 );
            this.checkBoxIdentifyByCompanyName.Margin = new System.Windows.Forms.Padding( 4 );
            this.checkBoxIdentifyByCompanyName.Name = "checkBoxIdentifyByCompanyName";
            this.checkBoxIdentifyByCompanyName.Size = new System.Drawing.Size( 209, 21 );
            this.checkBoxIdentifyByCompanyName.TabIndex = 8;
            this.checkBoxIdentifyByCompanyName.Text = "Identyfikacja po nazwie firmy";
            this.checkBoxIdentifyByCompanyName.UseVisualStyleBackColor = true;
            // 
            // checkBoxIdentifyBySymbol
            // 
            this.checkBoxIdentifyBySymbol.AutoSize = true;
            this.checkBoxIdentifyBySymbol.Location = new System.Drawing.Point( 11, 415 );
            this.checkBoxIdentifyBySymbol.Margin = new System.Windows.Forms.Padding( 4 );
            this.checkBoxIdentifyBySymbol.Name = "checkBoxIdentifyBySymbol";
            this.checkBoxIdentifyBySymbol.Size = new System.Drawing.Size( 264, 21 );
            this.checkBoxIdentifyBySymbol.TabIndex = 7;
            this.checkBoxIdentifyBySymbol.Text = "Identyfikacja po symbolu kontrahenta";
            this.checkBoxIdentifyBySymbol.UseVisualStyleBackColor = true;
            // 
            // checkBoxIdentifyByAccountNumber
            // 
            this.checkBoxIdentifyByAccountNumber.AutoSize = true;
            this.checkBoxIdentifyByAccountNumber.Location = new System.Drawing.Point( 11, 22 );
            this.checkBoxIdentifyByAccountNumber.Margin = new System.Windows.Forms.Padding( 4 );
            this.checkBoxIdentifyByAccountNumber.Name = "checkBoxIdentifyByAccountNumber";
            this.checkBoxIdentifyByAccountNumber.Size = new System.Drawing.Size( 250, 21 );
            this.checkBoxIdentifyByAccountNumber.TabIndex = 3;
            this.checkBoxIdentifyByAccountNumber.Text = "Identyfikacja po numerze rachunku";
            this.checkBoxIdentifyByAccountNumber.UseVisualStyleBackColor = true;
            // 
            // tabPageContractorMapping
            // 
            this.tabPageContractorMapping.Controls.Add( this.labelInfoTypPodmiotu );
            this.tabPageContractorMapping.Controls.Add( this.labelInfo );
            this.tabPageContractorMapping.Controls.Add( this.ucContractorAccountMapping1 );
            this.tabPageContractorMapping.Location = new System.Drawing.Point( 4, 25 );
            this.tabPageContractorMapping.Margin = new System.Windows.Forms.Padding( 4 );
            this.tabPageContractorMapping.Name = "tabPageContractorMapping";
            this.tabPageContractorMapping.Padding = new System.Windows.Forms.Padding( 4 );
            this.tabPageContractorMapping.Size = new System.Drawing.Size( 1040, 539 );
            this.tabPageContractorMapping.TabIndex = 3;
            this.tabPageContractorMapping.Text = "Mapowanie kontrahentów";
            this.tabPageContractorMapping.UseVisualStyleBackColor = true;
            // 
            // labelInfoTypPodmiotu
            // 
            this.labelInfoTypPodmiotu.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelInfoTypPodmiotu.AutoSize = true;
            this.labelInfoTypPodmiotu.Location = new System.Drawing.Point( 8, 476 );
            this.labelInfoTypPodmiotu.Margin = new System.Windows.Forms.Padding( 4, 0, 4, 0 );
            this.labelInfoTypPodmiotu.Name = "labelInfoTypPodmiotu";
            this.labelInfoTypPodmiotu.Size = new System.Drawing.Size( 435, 17 );
            this.labelInfoTypPodmiotu.TabIndex = 7;
            this.labelInfoTypPodmiotu.Text = "Kolumna \"Typ podmiotu\": K - kontrahent (domyślnie); P - pracownik;";
            // 
            // labelInfo
            // 
            this.labelInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelInfo.AutoSize = true;
            this.labelInfo.Location = new System.Drawing.Point( 8, 442 );
            this.labelInfo.Margin = new System.Windows.Forms.Padding( 4, 0, 4, 0 );
            this.labelInfo.Name = "labelInfo";
            this.labelInfo.Size = new System.Drawing.Size( 929, 17 );
            this.labelInfo.TabIndex = 2;
            this.labelInfo.Text = "Kolumna \"Akcja\": M - mapuj typ/opis operacji na kontrahenta o podanym numerze rach" +
    "unku; P - pomiń operację przy imporcie; X - bez identyfikacji";
            // 
            // ucContractorAccountMapping1
            // 
            this.ucContractorAccountMapping1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ucContractorAccountMapping1.BackColor = System.Drawing.SystemColors.Control;
            this.ucContractorAccountMapping1.Location = new System.Drawing.Point( 4, 4 );
            this.ucContractorAccountMapping1.MapToKontoKsiegowe = false;
            this.ucContractorAccountMapping1.Margin = new System.Windows.Forms.Padding( 5 );
            this.ucContractorAccountMapping1.Name = "ucContractorAccountMapping1";
            this.ucContractorAccountMapping1.Size = new System.Drawing.Size( 1029, 423 );
            this.ucContractorAccountMapping1.TabIndex = 1;
            // 
            // tabPageRozliczanieDokumentow
            // 
            this.tabPageRozliczanieDokumentow.Controls.Add( this.checkBoxRozliczajByKwota );
            this.tabPageRozliczanieDokumentow.Controls.Add( this.checkBoxRozliczajByDokumentHandlowy );
            this.tabPageRozliczanieDokumentow.Location = new System.Drawing.Point( 4, 25 );
            this.tabPageRozliczanieDokumentow.Margin = new System.Windows.Forms.Padding( 4 );
            this.tabPageRozliczanieDokumentow.Name = "tabPageRozliczanieDokumentow";
            this.tabPageRozliczanieDokumentow.Padding = new System.Windows.Forms.Padding( 4 );
            this.tabPageRozliczanieDokumentow.Size = new System.Drawing.Size( 1040, 538 );
            this.tabPageRozliczanieDokumentow.TabIndex = 4;
            this.tabPageRozliczanieDokumentow.Text = "Rozliczanie dokumentów";
            this.tabPageRozliczanieDokumentow.UseVisualStyleBackColor = true;
            // 
            // checkBoxRozliczajByKwota
            // 
            this.checkBoxRozliczajByKwota.AutoSize = true;
            this.checkBoxRozliczajByKwota.Location = new System.Drawing.Point( 11, 48 );
            this.checkBoxRozliczajByKwota.Margin = new System.Windows.Forms.Padding( 4 );
            this.checkBoxRozliczajByKwota.Name = "checkBoxRozliczajByKwota";
            this.checkBoxRozliczajByKwota.Size = new System.Drawing.Size( 343, 21 );
            this.checkBoxRozliczajByKwota.TabIndex = 30;
            this.checkBoxRozliczajByKwota.Text = "Rozliczaj faktury na podstawie kontrahenta, kwoty";
            this.checkBoxRozliczajByKwota.UseVisualStyleBackColor = true;
            // 
            // checkBoxRozliczajByDokumentHandlowy
            // 
            this.checkBoxRozliczajByDokumentHandlowy.AutoSize = true;
            this.checkBoxRozliczajByDokumentHandlowy.Location = new System.Drawing.Point( 11, 20 );
            this.checkBoxRozliczajByDokumentHandlowy.Margin = new System.Windows.Forms.Padding( 4 );
            this.checkBoxRozliczajByDokumentHandlowy.Name = "checkBoxRozliczajByDokumentHandlowy";
            this.checkBoxRozliczajByDokumentHandlowy.Size = new System.Drawing.Size( 553, 21 );
            this.checkBoxRozliczajByDokumentHandlowy.TabIndex = 29;
            this.checkBoxRozliczajByDokumentHandlowy.Text = "Rozliczaj faktury na podstawie kontrahenta, kwoty, numeru dokumentu handlowego";
            this.checkBoxRozliczajByDokumentHandlowy.UseVisualStyleBackColor = true;
            // 
            // panelBottom
            // 
            this.panelBottom.Controls.Add( this.buttonOK );
            this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBottom.Location = new System.Drawing.Point( 0, 568 );
            this.panelBottom.Margin = new System.Windows.Forms.Padding( 4 );
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new System.Drawing.Size( 1048, 55 );
            this.panelBottom.TabIndex = 1;
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point( 932, 12 );
            this.buttonOK.Margin = new System.Windows.Forms.Padding( 4 );
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size( 100, 28 );
            this.buttonOK.TabIndex = 0;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            // 
            // FormNotifySettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 8F, 16F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size( 1048, 623 );
            this.Controls.Add( this.tabControlSettings );
            this.Controls.Add( this.panelBottom );
            this.Margin = new System.Windows.Forms.Padding( 4 );
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormNotifySettings";
            this.Text = "Ustawienia";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler( this.FormNotifySettings_FormClosed );
            this.Load += new System.EventHandler( this.FormNotifySettings_Load );
            this.tabControlSettings.ResumeLayout( false );
            this.tabPageDatabase.ResumeLayout( false );
            this.tabPageDatabase.PerformLayout();
            this.tabPageImportSettings.ResumeLayout( false );
            this.tabPageImportSettings.PerformLayout();
            this.tabPagePartnerIdentification.ResumeLayout( false );
            this.tabPagePartnerIdentification.PerformLayout();
            this.tabPageContractorMapping.ResumeLayout( false );
            this.tabPageContractorMapping.PerformLayout();
            this.tabPageRozliczanieDokumentow.ResumeLayout( false );
            this.tabPageRozliczanieDokumentow.PerformLayout();
            this.panelBottom.ResumeLayout( false );
            this.ResumeLayout( false );
        }
	}
}
