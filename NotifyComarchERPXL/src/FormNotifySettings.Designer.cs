namespace dorvaRel
{
    public class FormNotifySettings : System.Windows.Forms.Form
    {
        private NotifyComarchERPXL _notifyComarchERPXL;

        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.TabControl tabControlSettings;
        private System.Windows.Forms.TabPage tabPageDatabase;
        private System.Windows.Forms.TextBox textBoxUserLogin;
        private System.Windows.Forms.TextBox textBoxUserPassword;
        private System.Windows.Forms.TextBox textBoxDatabase;
        private System.Windows.Forms.Label labelUserLogin;
        private System.Windows.Forms.Label labelUserPassword;
        private System.Windows.Forms.Label labelDatabase;
        private System.Windows.Forms.Label labelHost;
        private System.Windows.Forms.TextBox textBoxHost;
        private System.Windows.Forms.TabPage tabPageImportSettings;
        private System.Windows.Forms.Panel panelBottom;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.CheckBox checkBoxImportCreditTransactions;
        private System.Windows.Forms.CheckBox checkBoxImportDebitTransactions;
        private System.Windows.Forms.CheckBox checkBoxImportOnTransactionDate;
        private System.Windows.Forms.Button buttonTestConnectivity;
        private System.Windows.Forms.ComboBox comboBoxBankStatementType;
        private System.Windows.Forms.CheckBox checkBoxCreateBankStatement;
        private System.Windows.Forms.TextBox textBoxBankStatementNumber;
        private System.Windows.Forms.Label labelBankStatementNumber;
        private System.Windows.Forms.CheckBox checkBoxImportOnlyPaymentDetails;
        private System.Windows.Forms.TabPage tabPagePartnerIdentification;
        private System.Windows.Forms.CheckBox checkBoxIdentifyByAccountNumber;
        private System.Windows.Forms.CheckBox checkBoxIdentifyBySymbol;
        private System.Windows.Forms.TextBox textBoxImportAccountNo;
        private System.Windows.Forms.Label labelImportAccountNo;
        private System.Windows.Forms.CheckBox checkBoxIdentifyByCompanyName;
        private System.Windows.Forms.CheckBox checkBoxIdentifyByPersonalData;
        private System.Windows.Forms.Label labelAssignGroupName;
        private System.Windows.Forms.TextBox textBoxAssignGroupName;
        private System.Windows.Forms.Label labelAssignStatusName;
        private System.Windows.Forms.TextBox textBoxAssignStatusName;
        private System.Windows.Forms.TabPage tabPageContractorMapping;
        private INotify.StatementExportNotify.UI.ucContractorAccountMapping ucContractorAccountMapping1;
        private System.Windows.Forms.TextBox textBoxTypKursu;
        private System.Windows.Forms.Label labelTabelaKursuSymbol;
        private System.Windows.Forms.Label labelWersjaBazy;
        private System.Windows.Forms.ComboBox comboBoxWersjaBazy;
        private System.Windows.Forms.TextBox textBoxSymbolZapisuKW;
        private System.Windows.Forms.Label labelSymbolZapisuKW;
        private System.Windows.Forms.TextBox textBoxSymbolZapisuKP;
        private System.Windows.Forms.Label labelSymbolZapisuKP;
        private System.Windows.Forms.CheckBox checkBoxIdentifyByDokumentHandlowy;
        private System.Windows.Forms.TextBox textBoxOperatorNazwa;
        private System.Windows.Forms.Label labelOperatorNazwa;
        private System.Windows.Forms.TextBox textBoxTabelaKursuSymbol;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label labelIdentifyMaxPeriodInDays;
        private System.Windows.Forms.ComboBox comboBoxIdentifyMaxPeriodInDays;
        private System.Windows.Forms.CheckBox checkBoxIdentifyByNIP;

        public FormNotifySettings(NotifyComarchERPXL notifyComarchERPXL)
        {
            InitializeComponent();
            _notifyComarchERPXL = notifyComarchERPXL;
        }

        private void FormNotifySettings_Load(object sender, System.EventArgs e)
        {
            this.Icon = INotify.Resource.dorvaRel;
            this.Text = string.Format("{0} - wersja {1}",_notifyComarchERPXL.GateName,_notifyComarchERPXL.GateVer);

            this.textBoxHost.Text = _notifyComarchERPXL.NotifySettings.DatabaseConnectivity.Host;
            this.textBoxDatabase.Text = _notifyComarchERPXL.NotifySettings.DatabaseConnectivity.Database;
            this.textBoxUserLogin.Text = _notifyComarchERPXL.NotifySettings.DatabaseConnectivity.UserLogin;
            this.textBoxUserPassword.Text = _notifyComarchERPXL.NotifySettings.DatabaseConnectivity.UserPassword;
            this.textBoxOperatorNazwa.Text = _notifyComarchERPXL.NotifySettings.OperatorNazwa;

            this.comboBoxWersjaBazy.Text = _notifyComarchERPXL.NotifySettings.WersjaBazy;

            checkBoxImportCreditTransactions.Checked = _notifyComarchERPXL.NotifySettings.ImportCreditTransactions;
            checkBoxImportDebitTransactions.Checked = _notifyComarchERPXL.NotifySettings.ImportDebitTransactions;
            checkBoxCreateBankStatement.Checked = _notifyComarchERPXL.NotifySettings.CreateBankStatement;
            comboBoxBankStatementType.SelectedIndex = _notifyComarchERPXL.NotifySettings.BankStatementType;
            textBoxImportAccountNo.Text = _notifyComarchERPXL.NotifySettings.ImportAccountNo;
            checkBoxImportOnTransactionDate.Checked = _notifyComarchERPXL.NotifySettings.ImportOnTransactionDate;
            checkBoxImportOnlyPaymentDetails.Checked = _notifyComarchERPXL.NotifySettings.ImportOnlyPaymentDetails;
            textBoxBankStatementNumber.Text = _notifyComarchERPXL.NotifySettings.BankStatementNumber;

            this.textBoxSymbolZapisuKP.Text = _notifyComarchERPXL.NotifySettings.SymbolZapisuUK;
            this.textBoxSymbolZapisuKW.Text = _notifyComarchERPXL.NotifySettings.SymbolZapisuOK;
            this.textBoxTypKursu.Text = _notifyComarchERPXL.NotifySettings.TypKursu;
            this.textBoxTabelaKursuSymbol.Text = _notifyComarchERPXL.NotifySettings.TabelaKursuSymbol;

            checkBoxIdentifyByAccountNumber.Checked = _notifyComarchERPXL.NotifySettings.IdentifyByAccountNumber;
            this.checkBoxIdentifyByDokumentHandlowy.Checked = _notifyComarchERPXL.NotifySettings.IdentifyByDokumentFinansowy;
            checkBoxIdentifyByCompanyName.Checked = _notifyComarchERPXL.NotifySettings.IdentifyByCompanyName;
            checkBoxIdentifyByPersonalData.Checked = _notifyComarchERPXL.NotifySettings.IdentifyByPersonalData;
            this.checkBoxIdentifyByNIP.Checked = _notifyComarchERPXL.NotifySettings.IdentifyByNIP;
            checkBoxIdentifyBySymbol.Checked = _notifyComarchERPXL.NotifySettings.IdentifyBySymbol;
            this.comboBoxIdentifyMaxPeriodInDays.Text = _notifyComarchERPXL.NotifySettings.IdentifyMaxPeriodInDays.ToString();
            textBoxAssignStatusName.Text = _notifyComarchERPXL.NotifySettings.AssignStatusNameAfterImport;
            textBoxAssignGroupName.Text = _notifyComarchERPXL.NotifySettings.AssignGroupNameAfterImport;

            ucContractorAccountMapping1.LoadData(_notifyComarchERPXL.NotifySettings.ContractorAccountMapping);
        }

        private void FormNotifySettings_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            SaveNotifySettings();
        }

        private void SaveNotifySettings()
        {
            _notifyComarchERPXL.NotifySettings.DatabaseConnectivity.Host = textBoxHost.Text;
            _notifyComarchERPXL.NotifySettings.DatabaseConnectivity.Database = textBoxDatabase.Text;
            _notifyComarchERPXL.NotifySettings.DatabaseConnectivity.UserLogin = textBoxUserLogin.Text;
            _notifyComarchERPXL.NotifySettings.DatabaseConnectivity.UserPassword = textBoxUserPassword.Text;
            _notifyComarchERPXL.NotifySettings.OperatorNazwa = textBoxOperatorNazwa.Text;
 
            _notifyComarchERPXL.NotifySettings.WersjaBazy = this.comboBoxWersjaBazy.Text;


            _notifyComarchERPXL.NotifySettings.ImportCreditTransactions = checkBoxImportCreditTransactions.Checked;
            _notifyComarchERPXL.NotifySettings.ImportDebitTransactions = checkBoxImportDebitTransactions.Checked;
            _notifyComarchERPXL.NotifySettings.CreateBankStatement = checkBoxCreateBankStatement.Checked;
            _notifyComarchERPXL.NotifySettings.ImportAccountNo = textBoxImportAccountNo.Text;
            _notifyComarchERPXL.NotifySettings.BankStatementType = comboBoxBankStatementType.SelectedIndex;
            _notifyComarchERPXL.NotifySettings.ImportOnTransactionDate = checkBoxImportOnTransactionDate.Checked;
            _notifyComarchERPXL.NotifySettings.ImportOnlyPaymentDetails = checkBoxImportOnlyPaymentDetails.Checked;
            _notifyComarchERPXL.NotifySettings.BankStatementNumber = textBoxBankStatementNumber.Text;

            this._notifyComarchERPXL.NotifySettings.SymbolZapisuUK = this.textBoxSymbolZapisuKP.Text;
            this._notifyComarchERPXL.NotifySettings.SymbolZapisuOK = this.textBoxSymbolZapisuKW.Text;
            this._notifyComarchERPXL.NotifySettings.TypKursu = this.textBoxTypKursu.Text;
            this._notifyComarchERPXL.NotifySettings.TabelaKursuSymbol = this.textBoxTabelaKursuSymbol.Text;
            

            _notifyComarchERPXL.NotifySettings.IdentifyByAccountNumber = checkBoxIdentifyByAccountNumber.Checked;
            this._notifyComarchERPXL.NotifySettings.IdentifyByDokumentFinansowy = this.checkBoxIdentifyByDokumentHandlowy.Checked;
            _notifyComarchERPXL.NotifySettings.IdentifyByCompanyName = checkBoxIdentifyByCompanyName.Checked;
            _notifyComarchERPXL.NotifySettings.IdentifyByPersonalData = checkBoxIdentifyByPersonalData.Checked;
            this._notifyComarchERPXL.NotifySettings.IdentifyByNIP = this.checkBoxIdentifyByNIP.Checked;
            _notifyComarchERPXL.NotifySettings.IdentifyBySymbol = checkBoxIdentifyBySymbol.Checked;
            // A stored period outside the DropDownList's items leaves its text empty; the stored value is then kept.
            int identifyMaxPeriodInDays;
            if (int.TryParse(this.comboBoxIdentifyMaxPeriodInDays.Text, out identifyMaxPeriodInDays))
                this._notifyComarchERPXL.NotifySettings.IdentifyMaxPeriodInDays = identifyMaxPeriodInDays;
            _notifyComarchERPXL.NotifySettings.AssignStatusNameAfterImport = textBoxAssignStatusName.Text;
            _notifyComarchERPXL.NotifySettings.AssignGroupNameAfterImport = textBoxAssignGroupName.Text;
        }

        private void buttonTestConnectivity_Click(object sender, System.EventArgs e)
        {
            SaveNotifySettings();
            try
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                if (_notifyComarchERPXL.TestConnectivity() == true)
                {
                    _notifyComarchERPXL.MsgBox("Połączenie poprawne.");
                }
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
        }

        private void comboBoxBankStatementType_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if(this.comboBoxBankStatementType.SelectedIndex == 0)
            {
                checkBoxImportOnTransactionDate.Enabled = true;
            }
            else
            {
                if(this.comboBoxBankStatementType.SelectedIndex == 1)
                {
                    checkBoxImportOnTransactionDate.Enabled = false;

                }
            }

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.tabControlSettings = new System.Windows.Forms.TabControl();
            this.tabPageDatabase = new System.Windows.Forms.TabPage();
            this.textBoxOperatorNazwa = new System.Windows.Forms.TextBox();
            this.labelOperatorNazwa = new System.Windows.Forms.Label();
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
            this.textBoxTabelaKursuSymbol = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxSymbolZapisuKW = new System.Windows.Forms.TextBox();
            this.labelSymbolZapisuKW = new System.Windows.Forms.Label();
            this.textBoxSymbolZapisuKP = new System.Windows.Forms.TextBox();
            this.labelSymbolZapisuKP = new System.Windows.Forms.Label();
            this.textBoxTypKursu = new System.Windows.Forms.TextBox();
            this.labelTabelaKursuSymbol = new System.Windows.Forms.Label();
            this.labelAssignGroupName = new System.Windows.Forms.Label();
            this.textBoxAssignGroupName = new System.Windows.Forms.TextBox();
            this.labelAssignStatusName = new System.Windows.Forms.Label();
            this.textBoxAssignStatusName = new System.Windows.Forms.TextBox();
            this.textBoxImportAccountNo = new System.Windows.Forms.TextBox();
            this.labelImportAccountNo = new System.Windows.Forms.Label();
            this.checkBoxImportOnlyPaymentDetails = new System.Windows.Forms.CheckBox();
            this.textBoxBankStatementNumber = new System.Windows.Forms.TextBox();
            this.labelBankStatementNumber = new System.Windows.Forms.Label();
            this.comboBoxBankStatementType = new System.Windows.Forms.ComboBox();
            this.checkBoxCreateBankStatement = new System.Windows.Forms.CheckBox();
            this.checkBoxImportOnTransactionDate = new System.Windows.Forms.CheckBox();
            this.checkBoxImportDebitTransactions = new System.Windows.Forms.CheckBox();
            this.checkBoxImportCreditTransactions = new System.Windows.Forms.CheckBox();
            this.tabPagePartnerIdentification = new System.Windows.Forms.TabPage();
            this.checkBoxIdentifyByNIP = new System.Windows.Forms.CheckBox();
            this.labelIdentifyMaxPeriodInDays = new System.Windows.Forms.Label();
            this.comboBoxIdentifyMaxPeriodInDays = new System.Windows.Forms.ComboBox();
            this.checkBoxIdentifyByDokumentHandlowy = new System.Windows.Forms.CheckBox();
            this.checkBoxIdentifyByPersonalData = new System.Windows.Forms.CheckBox();
            this.checkBoxIdentifyByCompanyName = new System.Windows.Forms.CheckBox();
            this.checkBoxIdentifyBySymbol = new System.Windows.Forms.CheckBox();
            this.checkBoxIdentifyByAccountNumber = new System.Windows.Forms.CheckBox();
            this.tabPageContractorMapping = new System.Windows.Forms.TabPage();
            this.ucContractorAccountMapping1 = new INotify.StatementExportNotify.UI.ucContractorAccountMapping();
            this.panelBottom = new System.Windows.Forms.Panel();
            this.buttonOK = new System.Windows.Forms.Button();
            this.tabControlSettings.SuspendLayout();
            this.tabPageDatabase.SuspendLayout();
            this.tabPageImportSettings.SuspendLayout();
            this.tabPagePartnerIdentification.SuspendLayout();
            this.tabPageContractorMapping.SuspendLayout();
            this.panelBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControlSettings
            // 
            this.tabControlSettings.Controls.Add(this.tabPageDatabase);
            this.tabControlSettings.Controls.Add(this.tabPageImportSettings);
            this.tabControlSettings.Controls.Add(this.tabPagePartnerIdentification);
            this.tabControlSettings.Controls.Add(this.tabPageContractorMapping);
            this.tabControlSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlSettings.Location = new System.Drawing.Point(0, 0);
            this.tabControlSettings.Margin = new System.Windows.Forms.Padding(4);
            this.tabControlSettings.Name = "tabControlSettings";
            this.tabControlSettings.SelectedIndex = 0;
            this.tabControlSettings.Size = new System.Drawing.Size(684, 489);
            this.tabControlSettings.TabIndex = 0;
            // 
            // tabPageDatabase
            // 
            this.tabPageDatabase.Controls.Add(this.textBoxOperatorNazwa);
            this.tabPageDatabase.Controls.Add(this.labelOperatorNazwa);
            this.tabPageDatabase.Controls.Add(this.labelWersjaBazy);
            this.tabPageDatabase.Controls.Add(this.comboBoxWersjaBazy);
            this.tabPageDatabase.Controls.Add(this.buttonTestConnectivity);
            this.tabPageDatabase.Controls.Add(this.textBoxUserLogin);
            this.tabPageDatabase.Controls.Add(this.textBoxUserPassword);
            this.tabPageDatabase.Controls.Add(this.textBoxDatabase);
            this.tabPageDatabase.Controls.Add(this.labelUserLogin);
            this.tabPageDatabase.Controls.Add(this.labelUserPassword);
            this.tabPageDatabase.Controls.Add(this.labelDatabase);
            this.tabPageDatabase.Controls.Add(this.labelHost);
            this.tabPageDatabase.Controls.Add(this.textBoxHost);
            this.tabPageDatabase.Location = new System.Drawing.Point(4, 25);
            this.tabPageDatabase.Margin = new System.Windows.Forms.Padding(4);
            this.tabPageDatabase.Name = "tabPageDatabase";
            this.tabPageDatabase.Padding = new System.Windows.Forms.Padding(4);
            this.tabPageDatabase.Size = new System.Drawing.Size(676, 460);
            this.tabPageDatabase.TabIndex = 0;
            this.tabPageDatabase.Text = "Ustawienia bazy danych";
            this.tabPageDatabase.UseVisualStyleBackColor = true;
            // 
            // textBoxOperatorNazwa
            // 
            this.textBoxOperatorNazwa.Location = new System.Drawing.Point(15, 169);
            this.textBoxOperatorNazwa.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxOperatorNazwa.Name = "textBoxOperatorNazwa";
            this.textBoxOperatorNazwa.Size = new System.Drawing.Size(267, 22);
            this.textBoxOperatorNazwa.TabIndex = 16;
            // 
            // labelOperatorNazwa
            // 
            this.labelOperatorNazwa.AutoSize = true;
            this.labelOperatorNazwa.Location = new System.Drawing.Point(11, 149);
            this.labelOperatorNazwa.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelOperatorNazwa.Name = "labelOperatorNazwa";
            this.labelOperatorNazwa.Size = new System.Drawing.Size(125, 17);
            this.labelOperatorNazwa.TabIndex = 15;
            this.labelOperatorNazwa.Text = "Akronim operatora";
            // 
            // labelWersjaBazy
            // 
            this.labelWersjaBazy.AutoSize = true;
            this.labelWersjaBazy.Location = new System.Drawing.Point(331, 149);
            this.labelWersjaBazy.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelWersjaBazy.Name = "labelWersjaBazy";
            this.labelWersjaBazy.Size = new System.Drawing.Size(86, 17);
            this.labelWersjaBazy.TabIndex = 14;
            this.labelWersjaBazy.Text = "Wersja bazy";
            // 
            // comboBoxWersjaBazy
            // 
            this.comboBoxWersjaBazy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxWersjaBazy.FormattingEnabled = true;
            this.comboBoxWersjaBazy.Items.AddRange(new object[] {
            "自動"});
            this.comboBoxWersjaBazy.Location = new System.Drawing.Point(335, 167);
            this.comboBoxWersjaBazy.Margin = new System.Windows.Forms.Padding(4);
            this.comboBoxWersjaBazy.Name = "comboBoxWersjaBazy";
            this.comboBoxWersjaBazy.Size = new System.Drawing.Size(267, 24);
            this.comboBoxWersjaBazy.TabIndex = 13;
            // 
            // buttonTestConnectivity
            // 
            this.buttonTestConnectivity.Location = new System.Drawing.Point(15, 219);
            this.buttonTestConnectivity.Margin = new System.Windows.Forms.Padding(4);
            this.buttonTestConnectivity.Name = "buttonTestConnectivity";
            this.buttonTestConnectivity.Size = new System.Drawing.Size(187, 28);
            this.buttonTestConnectivity.TabIndex = 9;
            this.buttonTestConnectivity.Text = "Testuj połączenie";
            this.buttonTestConnectivity.UseVisualStyleBackColor = true;
            this.buttonTestConnectivity.Click += new System.EventHandler(this.buttonTestConnectivity_Click);
            // 
            // textBoxUserLogin
            // 
            this.textBoxUserLogin.Location = new System.Drawing.Point(15, 97);
            this.textBoxUserLogin.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxUserLogin.Name = "textBoxUserLogin";
            this.textBoxUserLogin.Size = new System.Drawing.Size(267, 22);
            this.textBoxUserLogin.TabIndex = 5;
            // 
            // textBoxUserPassword
            // 
            this.textBoxUserPassword.Location = new System.Drawing.Point(335, 97);
            this.textBoxUserPassword.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxUserPassword.Name = "textBoxUserPassword";
            this.textBoxUserPassword.PasswordChar = '*';
            this.textBoxUserPassword.Size = new System.Drawing.Size(267, 22);
            this.textBoxUserPassword.TabIndex = 7;
            // 
            // textBoxDatabase
            // 
            this.textBoxDatabase.Location = new System.Drawing.Point(335, 32);
            this.textBoxDatabase.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxDatabase.Name = "textBoxDatabase";
            this.textBoxDatabase.Size = new System.Drawing.Size(267, 22);
            this.textBoxDatabase.TabIndex = 3;
            // 
            // labelUserLogin
            // 
            this.labelUserLogin.AutoSize = true;
            this.labelUserLogin.Location = new System.Drawing.Point(11, 78);
            this.labelUserLogin.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelUserLogin.Name = "labelUserLogin";
            this.labelUserLogin.Size = new System.Drawing.Size(43, 17);
            this.labelUserLogin.TabIndex = 4;
            this.labelUserLogin.Text = "Login";
            // 
            // labelUserPassword
            // 
            this.labelUserPassword.AutoSize = true;
            this.labelUserPassword.Location = new System.Drawing.Point(331, 78);
            this.labelUserPassword.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelUserPassword.Name = "labelUserPassword";
            this.labelUserPassword.Size = new System.Drawing.Size(44, 17);
            this.labelUserPassword.TabIndex = 6;
            this.labelUserPassword.Text = "Hasło";
            // 
            // labelDatabase
            // 
            this.labelDatabase.AutoSize = true;
            this.labelDatabase.Location = new System.Drawing.Point(331, 12);
            this.labelDatabase.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelDatabase.Name = "labelDatabase";
            this.labelDatabase.Size = new System.Drawing.Size(90, 17);
            this.labelDatabase.TabIndex = 2;
            this.labelDatabase.Text = "Baza danych";
            // 
            // labelHost
            // 
            this.labelHost.AutoSize = true;
            this.labelHost.Location = new System.Drawing.Point(11, 12);
            this.labelHost.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelHost.Name = "labelHost";
            this.labelHost.Size = new System.Drawing.Size(52, 17);
            this.labelHost.TabIndex = 0;
            this.labelHost.Text = "Serwer";
            // 
            // textBoxHost
            // 
            this.textBoxHost.Location = new System.Drawing.Point(15, 32);
            this.textBoxHost.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxHost.Name = "textBoxHost";
            this.textBoxHost.Size = new System.Drawing.Size(267, 22);
            this.textBoxHost.TabIndex = 1;
            // 
            // tabPageImportSettings
            // 
            this.tabPageImportSettings.Controls.Add(this.textBoxTabelaKursuSymbol);
            this.tabPageImportSettings.Controls.Add(this.label1);
            this.tabPageImportSettings.Controls.Add(this.textBoxSymbolZapisuKW);
            this.tabPageImportSettings.Controls.Add(this.labelSymbolZapisuKW);
            this.tabPageImportSettings.Controls.Add(this.textBoxSymbolZapisuKP);
            this.tabPageImportSettings.Controls.Add(this.labelSymbolZapisuKP);
            this.tabPageImportSettings.Controls.Add(this.textBoxTypKursu);
            this.tabPageImportSettings.Controls.Add(this.labelTabelaKursuSymbol);
            this.tabPageImportSettings.Controls.Add(this.labelAssignGroupName);
            this.tabPageImportSettings.Controls.Add(this.textBoxAssignGroupName);
            this.tabPageImportSettings.Controls.Add(this.labelAssignStatusName);
            this.tabPageImportSettings.Controls.Add(this.textBoxAssignStatusName);
            this.tabPageImportSettings.Controls.Add(this.textBoxImportAccountNo);
            this.tabPageImportSettings.Controls.Add(this.labelImportAccountNo);
            this.tabPageImportSettings.Controls.Add(this.checkBoxImportOnlyPaymentDetails);
            this.tabPageImportSettings.Controls.Add(this.textBoxBankStatementNumber);
            this.tabPageImportSettings.Controls.Add(this.labelBankStatementNumber);
            this.tabPageImportSettings.Controls.Add(this.comboBoxBankStatementType);
            this.tabPageImportSettings.Controls.Add(this.checkBoxCreateBankStatement);
            this.tabPageImportSettings.Controls.Add(this.checkBoxImportOnTransactionDate);
            this.tabPageImportSettings.Controls.Add(this.checkBoxImportDebitTransactions);
            this.tabPageImportSettings.Controls.Add(this.checkBoxImportCreditTransactions);
            this.tabPageImportSettings.Location = new System.Drawing.Point(4, 25);
            this.tabPageImportSettings.Margin = new System.Windows.Forms.Padding(4);
            this.tabPageImportSettings.Name = "tabPageImportSettings";
            this.tabPageImportSettings.Padding = new System.Windows.Forms.Padding(4);
            this.tabPageImportSettings.Size = new System.Drawing.Size(676, 460);
            this.tabPageImportSettings.TabIndex = 1;
            this.tabPageImportSettings.Text = "Ustawienia importu";
            this.tabPageImportSettings.UseVisualStyleBackColor = true;
            // 
            // textBoxTabelaKursuSymbol
            // 
            this.textBoxTabelaKursuSymbol.Location = new System.Drawing.Point(237, 320);
            this.textBoxTabelaKursuSymbol.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxTabelaKursuSymbol.Name = "textBoxTabelaKursuSymbol";
            this.textBoxTabelaKursuSymbol.Size = new System.Drawing.Size(232, 22);
            this.textBoxTabelaKursuSymbol.TabIndex = 49;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 324);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(151, 17);
            this.label1.TabIndex = 48;
            this.label1.Text = "Symbol tabeli kursowej";
            // 
            // textBoxSymbolZapisuKW
            // 
            this.textBoxSymbolZapisuKW.Location = new System.Drawing.Point(237, 256);
            this.textBoxSymbolZapisuKW.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxSymbolZapisuKW.Name = "textBoxSymbolZapisuKW";
            this.textBoxSymbolZapisuKW.Size = new System.Drawing.Size(141, 22);
            this.textBoxSymbolZapisuKW.TabIndex = 47;
            // 
            // labelSymbolZapisuKW
            // 
            this.labelSymbolZapisuKW.AutoSize = true;
            this.labelSymbolZapisuKW.Location = new System.Drawing.Point(8, 260);
            this.labelSymbolZapisuKW.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelSymbolZapisuKW.Name = "labelSymbolZapisuKW";
            this.labelSymbolZapisuKW.Size = new System.Drawing.Size(123, 17);
            this.labelSymbolZapisuKW.TabIndex = 46;
            this.labelSymbolZapisuKW.Text = "Symbol zapisu OK";
            // 
            // textBoxSymbolZapisuKP
            // 
            this.textBoxSymbolZapisuKP.Location = new System.Drawing.Point(237, 224);
            this.textBoxSymbolZapisuKP.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxSymbolZapisuKP.Name = "textBoxSymbolZapisuKP";
            this.textBoxSymbolZapisuKP.Size = new System.Drawing.Size(141, 22);
            this.textBoxSymbolZapisuKP.TabIndex = 45;
            // 
            // labelSymbolZapisuKP
            // 
            this.labelSymbolZapisuKP.AutoSize = true;
            this.labelSymbolZapisuKP.Location = new System.Drawing.Point(8, 228);
            this.labelSymbolZapisuKP.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelSymbolZapisuKP.Name = "labelSymbolZapisuKP";
            this.labelSymbolZapisuKP.Size = new System.Drawing.Size(122, 17);
            this.labelSymbolZapisuKP.TabIndex = 44;
            this.labelSymbolZapisuKP.Text = "Symbol zapisu UK";
            // 
            // textBoxTypKursu
            // 
            this.textBoxTypKursu.Location = new System.Drawing.Point(237, 288);
            this.textBoxTypKursu.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxTypKursu.Name = "textBoxTypKursu";
            this.textBoxTypKursu.Size = new System.Drawing.Size(232, 22);
            this.textBoxTypKursu.TabIndex = 43;
            // 
            // labelTabelaKursuSymbol
            // 
            this.labelTabelaKursuSymbol.AutoSize = true;
            this.labelTabelaKursuSymbol.Location = new System.Drawing.Point(8, 292);
            this.labelTabelaKursuSymbol.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelTabelaKursuSymbol.Name = "labelTabelaKursuSymbol";
            this.labelTabelaKursuSymbol.Size = new System.Drawing.Size(223, 17);
            this.labelTabelaKursuSymbol.TabIndex = 42;
            this.labelTabelaKursuSymbol.Text = "Typ kursu dla operacji walutowych";
            // 
            // labelAssignGroupName
            // 
            this.labelAssignGroupName.AutoSize = true;
            this.labelAssignGroupName.Location = new System.Drawing.Point(7, 411);
            this.labelAssignGroupName.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelAssignGroupName.Name = "labelAssignGroupName";
            this.labelAssignGroupName.Size = new System.Drawing.Size(348, 17);
            this.labelAssignGroupName.TabIndex = 41;
            this.labelAssignGroupName.Text = "Przypisz podaną grupę po imporcie operacji bankowej";
            // 
            // textBoxAssignGroupName
            // 
            this.textBoxAssignGroupName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.textBoxAssignGroupName.Location = new System.Drawing.Point(367, 407);
            this.textBoxAssignGroupName.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxAssignGroupName.Name = "textBoxAssignGroupName";
            this.textBoxAssignGroupName.Size = new System.Drawing.Size(295, 22);
            this.textBoxAssignGroupName.TabIndex = 40;
            // 
            // labelAssignStatusName
            // 
            this.labelAssignStatusName.AutoSize = true;
            this.labelAssignStatusName.Location = new System.Drawing.Point(7, 384);
            this.labelAssignStatusName.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelAssignStatusName.Name = "labelAssignStatusName";
            this.labelAssignStatusName.Size = new System.Drawing.Size(332, 17);
            this.labelAssignStatusName.TabIndex = 39;
            this.labelAssignStatusName.Text = "Nadaj podany status po imporcie operacji bankowej";
            // 
            // textBoxAssignStatusName
            // 
            this.textBoxAssignStatusName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.textBoxAssignStatusName.Location = new System.Drawing.Point(367, 380);
            this.textBoxAssignStatusName.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxAssignStatusName.Name = "textBoxAssignStatusName";
            this.textBoxAssignStatusName.Size = new System.Drawing.Size(295, 22);
            this.textBoxAssignStatusName.TabIndex = 38;
            // 
            // textBoxImportAccountNo
            // 
            this.textBoxImportAccountNo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.textBoxImportAccountNo.Location = new System.Drawing.Point(12, 41);
            this.textBoxImportAccountNo.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxImportAccountNo.Name = "textBoxImportAccountNo";
            this.textBoxImportAccountNo.Size = new System.Drawing.Size(604, 22);
            this.textBoxImportAccountNo.TabIndex = 24;
            // 
            // labelImportAccountNo
            // 
            this.labelImportAccountNo.AutoSize = true;
            this.labelImportAccountNo.Location = new System.Drawing.Point(8, 21);
            this.labelImportAccountNo.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelImportAccountNo.Name = "labelImportAccountNo";
            this.labelImportAccountNo.Size = new System.Drawing.Size(192, 17);
            this.labelImportAccountNo.TabIndex = 23;
            this.labelImportAccountNo.Text = "Numer rachunku docelowego";
            // 
            // checkBoxImportOnlyPaymentDetails
            // 
            this.checkBoxImportOnlyPaymentDetails.AutoSize = true;
            this.checkBoxImportOnlyPaymentDetails.Location = new System.Drawing.Point(12, 352);
            this.checkBoxImportOnlyPaymentDetails.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxImportOnlyPaymentDetails.Name = "checkBoxImportOnlyPaymentDetails";
            this.checkBoxImportOnlyPaymentDetails.Size = new System.Drawing.Size(361, 21);
            this.checkBoxImportOnlyPaymentDetails.TabIndex = 22;
            this.checkBoxImportOnlyPaymentDetails.Text = "Importuj do pola \'tytułem\' jedynie szczegóły płatności";
            this.checkBoxImportOnlyPaymentDetails.UseVisualStyleBackColor = true;
            // 
            // textBoxBankStatementNumber
            // 
            this.textBoxBankStatementNumber.Location = new System.Drawing.Point(237, 192);
            this.textBoxBankStatementNumber.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxBankStatementNumber.Name = "textBoxBankStatementNumber";
            this.textBoxBankStatementNumber.Size = new System.Drawing.Size(335, 22);
            this.textBoxBankStatementNumber.TabIndex = 21;
            // 
            // labelBankStatementNumber
            // 
            this.labelBankStatementNumber.AutoSize = true;
            this.labelBankStatementNumber.Location = new System.Drawing.Point(8, 196);
            this.labelBankStatementNumber.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelBankStatementNumber.Name = "labelBankStatementNumber";
            this.labelBankStatementNumber.Size = new System.Drawing.Size(202, 17);
            this.labelBankStatementNumber.TabIndex = 20;
            this.labelBankStatementNumber.Text = "Nazwa generowanego wyciągu";
            // 
            // comboBoxBankStatementType
            // 
            this.comboBoxBankStatementType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxBankStatementType.FormattingEnabled = true;
            this.comboBoxBankStatementType.Items.AddRange(new object[] {
            "dzienne",
            "miesięczne"});
            this.comboBoxBankStatementType.Location = new System.Drawing.Point(387, 130);
            this.comboBoxBankStatementType.Margin = new System.Windows.Forms.Padding(4);
            this.comboBoxBankStatementType.Name = "comboBoxBankStatementType";
            this.comboBoxBankStatementType.Size = new System.Drawing.Size(187, 24);
            this.comboBoxBankStatementType.TabIndex = 12;
            this.comboBoxBankStatementType.SelectedIndexChanged += new System.EventHandler(this.comboBoxBankStatementType_SelectedIndexChanged);
            // 
            // checkBoxCreateBankStatement
            // 
            this.checkBoxCreateBankStatement.AutoSize = true;
            this.checkBoxCreateBankStatement.Enabled = false;
            this.checkBoxCreateBankStatement.Location = new System.Drawing.Point(11, 135);
            this.checkBoxCreateBankStatement.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxCreateBankStatement.Name = "checkBoxCreateBankStatement";
            this.checkBoxCreateBankStatement.Size = new System.Drawing.Size(357, 21);
            this.checkBoxCreateBankStatement.TabIndex = 11;
            this.checkBoxCreateBankStatement.Text = "Utwórz wyciągi bankowe dla importowanych operacji";
            this.checkBoxCreateBankStatement.UseVisualStyleBackColor = true;
            // 
            // checkBoxImportOnTransactionDate
            // 
            this.checkBoxImportOnTransactionDate.AutoSize = true;
            this.checkBoxImportOnTransactionDate.Location = new System.Drawing.Point(11, 164);
            this.checkBoxImportOnTransactionDate.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxImportOnTransactionDate.Name = "checkBoxImportOnTransactionDate";
            this.checkBoxImportOnTransactionDate.Size = new System.Drawing.Size(552, 21);
            this.checkBoxImportOnTransactionDate.TabIndex = 2;
            this.checkBoxImportOnTransactionDate.Text = "Utwórz dzienny wyciąg bankowy na datę księgowania operacji bankowej (zalecane)";
            this.checkBoxImportOnTransactionDate.UseVisualStyleBackColor = true;
            // 
            // checkBoxImportDebitTransactions
            // 
            this.checkBoxImportDebitTransactions.AutoSize = true;
            this.checkBoxImportDebitTransactions.Location = new System.Drawing.Point(11, 107);
            this.checkBoxImportDebitTransactions.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxImportDebitTransactions.Name = "checkBoxImportDebitTransactions";
            this.checkBoxImportDebitTransactions.Size = new System.Drawing.Size(221, 21);
            this.checkBoxImportDebitTransactions.TabIndex = 1;
            this.checkBoxImportDebitTransactions.Text = "Importuj transakcje obciążenia";
            this.checkBoxImportDebitTransactions.UseVisualStyleBackColor = true;
            // 
            // checkBoxImportCreditTransactions
            // 
            this.checkBoxImportCreditTransactions.AutoSize = true;
            this.checkBoxImportCreditTransactions.Location = new System.Drawing.Point(11, 79);
            this.checkBoxImportCreditTransactions.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxImportCreditTransactions.Name = "checkBoxImportCreditTransactions";
            this.checkBoxImportCreditTransactions.Size = new System.Drawing.Size(203, 21);
            this.checkBoxImportCreditTransactions.TabIndex = 0;
            this.checkBoxImportCreditTransactions.Text = "Importuj transakcje uznania";
            this.checkBoxImportCreditTransactions.UseVisualStyleBackColor = true;
            // 
            // tabPagePartnerIdentification
            // 
            this.tabPagePartnerIdentification.Controls.Add(this.checkBoxIdentifyByNIP);
            this.tabPagePartnerIdentification.Controls.Add(this.labelIdentifyMaxPeriodInDays);
            this.tabPagePartnerIdentification.Controls.Add(this.comboBoxIdentifyMaxPeriodInDays);
            this.tabPagePartnerIdentification.Controls.Add(this.checkBoxIdentifyByDokumentHandlowy);
            this.tabPagePartnerIdentification.Controls.Add(this.checkBoxIdentifyByPersonalData);
            this.tabPagePartnerIdentification.Controls.Add(this.checkBoxIdentifyByCompanyName);
            this.tabPagePartnerIdentification.Controls.Add(this.checkBoxIdentifyBySymbol);
            this.tabPagePartnerIdentification.Controls.Add(this.checkBoxIdentifyByAccountNumber);
            this.tabPagePartnerIdentification.Location = new System.Drawing.Point(4, 25);
            this.tabPagePartnerIdentification.Margin = new System.Windows.Forms.Padding(4);
            this.tabPagePartnerIdentification.Name = "tabPagePartnerIdentification";
            this.tabPagePartnerIdentification.Padding = new System.Windows.Forms.Padding(4);
            this.tabPagePartnerIdentification.Size = new System.Drawing.Size(676, 460);
            this.tabPagePartnerIdentification.TabIndex = 2;
            this.tabPagePartnerIdentification.Text = "Identyfikacja kontrahentów";
            this.tabPagePartnerIdentification.UseVisualStyleBackColor = true;
            // 
            // checkBoxIdentifyByNIP
            // 
            this.checkBoxIdentifyByNIP.AutoSize = true;
            this.checkBoxIdentifyByNIP.Location = new System.Drawing.Point(11, 159);
            this.checkBoxIdentifyByNIP.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxIdentifyByNIP.Name = "checkBoxIdentifyByNIP";
            this.checkBoxIdentifyByNIP.Size = new System.Drawing.Size(293, 21);
            this.checkBoxIdentifyByNIP.TabIndex = 51;
            this.checkBoxIdentifyByNIP.Text = "Identyfikacja po numerze NIP kontrahenta";
            this.checkBoxIdentifyByNIP.UseVisualStyleBackColor = true;
            // 
            // labelIdentifyMaxPeriodInDays
            // 
            this.labelIdentifyMaxPeriodInDays.AutoSize = true;
            this.labelIdentifyMaxPeriodInDays.Location = new System.Drawing.Point(35, 76);
            this.labelIdentifyMaxPeriodInDays.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelIdentifyMaxPeriodInDays.Name = "labelIdentifyMaxPeriodInDays";
            this.labelIdentifyMaxPeriodInDays.Size = new System.Drawing.Size(253, 17);
            this.labelIdentifyMaxPeriodInDays.TabIndex = 43;
            this.labelIdentifyMaxPeriodInDays.Text = "Uwzględnij dokumenty z ostatnich (dni)";
            // 
            // comboBoxIdentifyMaxPeriodInDays
            // 
            this.comboBoxIdentifyMaxPeriodInDays.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxIdentifyMaxPeriodInDays.FormattingEnabled = true;
            this.comboBoxIdentifyMaxPeriodInDays.Items.AddRange(new object[] {
            "14",
            "30",
            "60",
            "90"});
            this.comboBoxIdentifyMaxPeriodInDays.Location = new System.Drawing.Point(304, 73);
            this.comboBoxIdentifyMaxPeriodInDays.Margin = new System.Windows.Forms.Padding(4);
            this.comboBoxIdentifyMaxPeriodInDays.Name = "comboBoxIdentifyMaxPeriodInDays";
            this.comboBoxIdentifyMaxPeriodInDays.Size = new System.Drawing.Size(160, 24);
            this.comboBoxIdentifyMaxPeriodInDays.TabIndex = 42;
            // 
            // checkBoxIdentifyByDokumentHandlowy
            // 
            this.checkBoxIdentifyByDokumentHandlowy.AutoSize = true;
            this.checkBoxIdentifyByDokumentHandlowy.Location = new System.Drawing.Point(11, 44);
            this.checkBoxIdentifyByDokumentHandlowy.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxIdentifyByDokumentHandlowy.Name = "checkBoxIdentifyByDokumentHandlowy";
            this.checkBoxIdentifyByDokumentHandlowy.Size = new System.Drawing.Size(401, 21);
            this.checkBoxIdentifyByDokumentHandlowy.TabIndex = 24;
            this.checkBoxIdentifyByDokumentHandlowy.Text = "Identyfikacja na podstawie numeru dokumentu handlowego";
            this.checkBoxIdentifyByDokumentHandlowy.UseVisualStyleBackColor = true;
            // 
            // checkBoxIdentifyByPersonalData
            // 
            this.checkBoxIdentifyByPersonalData.AutoSize = true;
            this.checkBoxIdentifyByPersonalData.Location = new System.Drawing.Point(11, 133);
            this.checkBoxIdentifyByPersonalData.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxIdentifyByPersonalData.Name = "checkBoxIdentifyByPersonalData";
            this.checkBoxIdentifyByPersonalData.Size = new System.Drawing.Size(278, 21);
            this.checkBoxIdentifyByPersonalData.TabIndex = 6;
            this.checkBoxIdentifyByPersonalData.Text = "Identyfikacja po danych osoby fizycznej";
            this.checkBoxIdentifyByPersonalData.UseVisualStyleBackColor = true;
            // 
            // checkBoxIdentifyByCompanyName
            // 
            this.checkBoxIdentifyByCompanyName.AutoSize = true;
            this.checkBoxIdentifyByCompanyName.Location = new System.Drawing.Point(11, 107);
            this.checkBoxIdentifyByCompanyName.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxIdentifyByCompanyName.Name = "checkBoxIdentifyByCompanyName";
            this.checkBoxIdentifyByCompanyName.Size = new System.Drawing.Size(209, 21);
            this.checkBoxIdentifyByCompanyName.TabIndex = 5;
            this.checkBoxIdentifyByCompanyName.Text = "Identyfikacja po nazwie firmy";
            this.checkBoxIdentifyByCompanyName.UseVisualStyleBackColor = true;
            // 
            // checkBoxIdentifyBySymbol
            // 
            this.checkBoxIdentifyBySymbol.AutoSize = true;
            this.checkBoxIdentifyBySymbol.Location = new System.Drawing.Point(11, 185);
            this.checkBoxIdentifyBySymbol.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxIdentifyBySymbol.Name = "checkBoxIdentifyBySymbol";
            this.checkBoxIdentifyBySymbol.Size = new System.Drawing.Size(264, 21);
            this.checkBoxIdentifyBySymbol.TabIndex = 4;
            this.checkBoxIdentifyBySymbol.Text = "Identyfikacja po symbolu kontrahenta";
            this.checkBoxIdentifyBySymbol.UseVisualStyleBackColor = true;
            // 
            // checkBoxIdentifyByAccountNumber
            // 
            this.checkBoxIdentifyByAccountNumber.AutoSize = true;
            this.checkBoxIdentifyByAccountNumber.Location = new System.Drawing.Point(11, 18);
            this.checkBoxIdentifyByAccountNumber.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxIdentifyByAccountNumber.Name = "checkBoxIdentifyByAccountNumber";
            this.checkBoxIdentifyByAccountNumber.Size = new System.Drawing.Size(250, 21);
            this.checkBoxIdentifyByAccountNumber.TabIndex = 2;
            this.checkBoxIdentifyByAccountNumber.Text = "Identyfikacja po numerze rachunku";
            this.checkBoxIdentifyByAccountNumber.UseVisualStyleBackColor = true;
            // 
            // tabPageContractorMapping
            // 
            this.tabPageContractorMapping.Controls.Add(this.ucContractorAccountMapping1);
            this.tabPageContractorMapping.Location = new System.Drawing.Point(4, 25);
            this.tabPageContractorMapping.Margin = new System.Windows.Forms.Padding(4);
            this.tabPageContractorMapping.Name = "tabPageContractorMapping";
            this.tabPageContractorMapping.Padding = new System.Windows.Forms.Padding(4);
            this.tabPageContractorMapping.Size = new System.Drawing.Size(676, 460);
            this.tabPageContractorMapping.TabIndex = 3;
            this.tabPageContractorMapping.Text = "Mapowanie kontrahentów";
            this.tabPageContractorMapping.UseVisualStyleBackColor = true;
            // 
            // ucContractorAccountMapping1
            // 
            this.ucContractorAccountMapping1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
             | System.Windows.Forms.AnchorStyles.Left)
             | System.Windows.Forms.AnchorStyles.Right)));
            this.ucContractorAccountMapping1.BackColor = System.Drawing.SystemColors.Control;
            this.ucContractorAccountMapping1.Location = new System.Drawing.Point(4, 4);
            this.ucContractorAccountMapping1.MapToKontoKsiegowe = false;
            this.ucContractorAccountMapping1.Margin = new System.Windows.Forms.Padding(5);
            this.ucContractorAccountMapping1.Name = "ucContractorAccountMapping1";
            this.ucContractorAccountMapping1.Size = new System.Drawing.Size(665, 449);
            this.ucContractorAccountMapping1.TabIndex = 0;
            // 
            // panelBottom
            // 
            this.panelBottom.Controls.Add(this.buttonOK);
            this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBottom.Location = new System.Drawing.Point(0, 489);
            this.panelBottom.Margin = new System.Windows.Forms.Padding(4);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new System.Drawing.Size(684, 55);
            this.panelBottom.TabIndex = 1;
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(568, 12);
            this.buttonOK.Margin = new System.Windows.Forms.Padding(4);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(100, 28);
            this.buttonOK.TabIndex = 0;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            // 
            // FormNotifySettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(684, 544);
            this.Controls.Add(this.tabControlSettings);
            this.Controls.Add(this.panelBottom);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormNotifySettings";
            this.Text = "Ustawienia";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormNotifySettings_FormClosed);
            this.Load += new System.EventHandler(this.FormNotifySettings_Load);
            this.tabControlSettings.ResumeLayout(false);
            this.tabPageDatabase.ResumeLayout(false);
            this.tabPageDatabase.PerformLayout();
            this.tabPageImportSettings.ResumeLayout(false);
            this.tabPageImportSettings.PerformLayout();
            this.tabPagePartnerIdentification.ResumeLayout(false);
            this.tabPagePartnerIdentification.PerformLayout();
            this.tabPageContractorMapping.ResumeLayout(false);
            this.panelBottom.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
