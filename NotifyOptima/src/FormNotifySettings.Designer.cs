namespace dorvaRel
{
    partial class FormNotifySettings
    {
        private System.ComponentModel.IContainer components = null;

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
            this.labelSQLScriptBeforeImportTransaction = new System.Windows.Forms.Label();
            this.textBoxScriptSQLBeforeImportTransaction = new System.Windows.Forms.TextBox();
            this.labelScriptSQLInit = new System.Windows.Forms.Label();
            this.textBoxScriptSQLInit = new System.Windows.Forms.TextBox();
            this.textBoxCommandTimeout = new System.Windows.Forms.TextBox();
            this.labelCommandTimeout = new System.Windows.Forms.Label();
            this.textBoxConnectionTimeout = new System.Windows.Forms.TextBox();
            this.labelConnectionTimeout = new System.Windows.Forms.Label();
            this.textBoxOperatorNazwa = new System.Windows.Forms.TextBox();
            this.labelOperatorNazwa = new System.Windows.Forms.Label();
            this.labelWersjaBazy = new System.Windows.Forms.Label();
            this.comboBoxWersjaBazy = new System.Windows.Forms.ComboBox();
            this.textBoxConfigDatabase = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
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
            this.checkBoxSetKategoria = new System.Windows.Forms.CheckBox();
            this.labelSetConstantKategoria = new System.Windows.Forms.Label();
            this.textBoxKategoriaOperacji = new System.Windows.Forms.TextBox();
            this.comboBoxRodzajOperacji = new System.Windows.Forms.ComboBox();
            this.labelRodzajOperacji = new System.Windows.Forms.Label();
            this.labelAssignStatusNameDlaRozliczonych = new System.Windows.Forms.Label();
            this.textBoxAssignStatusNameDlaRozliczonych = new System.Windows.Forms.TextBox();
            this.checkBoxUstawStatusPlatnosciNaNiePodlega = new System.Windows.Forms.CheckBox();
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
            this.checkBoxIdentifyByNumerZamowienia = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.textBoxFormatZamowienia = new System.Windows.Forms.TextBox();
            this.textBoxFormatDokumentuHandlowego = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.checkBoxIdentifyByEmail = new System.Windows.Forms.CheckBox();
            this.textBoxKodKontrahentaTechnicznego = new System.Windows.Forms.TextBox();
            this.labelImportAccountNumberForUnknownPartner = new System.Windows.Forms.Label();
            this.checkBoxIdentifyByNIP = new System.Windows.Forms.CheckBox();
            this.textBoxCustomIdentifierNazwaPolaWlasnego = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxCustomIdentifierFormat = new System.Windows.Forms.TextBox();
            this.checkBoxIdentifyByCustomIdentifier = new System.Windows.Forms.CheckBox();
            this.labelIdentifyMaxPeriodInDays = new System.Windows.Forms.Label();
            this.comboBoxIdentifyMaxPeriodInDays = new System.Windows.Forms.ComboBox();
            this.checkBoxIdentifyByDokumentHandlowy = new System.Windows.Forms.CheckBox();
            this.checkBoxIdentifyByPersonalData = new System.Windows.Forms.CheckBox();
            this.checkBoxIdentifyByCompanyName = new System.Windows.Forms.CheckBox();
            this.checkBoxIdentifyBySymbol = new System.Windows.Forms.CheckBox();
            this.checkBoxIdentifyByAccountNumber = new System.Windows.Forms.CheckBox();
            this.tabPageContractorMapping = new System.Windows.Forms.TabPage();
            this.labelInfoTypPodmiotu = new System.Windows.Forms.Label();
            this.labelInfoAkcja = new System.Windows.Forms.Label();
            this.ucContractorAccountMapping1 = new INotify.StatementExportNotify.UI.ucContractorAccountMapping();
            this.tabPageRozliczanieDokumentow = new System.Windows.Forms.TabPage();
            this.checkBoxUstawStatusZaplaconoWRejestrzeVAT = new System.Windows.Forms.CheckBox();
            this.checkBoxRozliczajByKwota = new System.Windows.Forms.CheckBox();
            this.checkBoxRozliczajByDokumentFinansowy = new System.Windows.Forms.CheckBox();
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
            this.tabControlSettings.Controls.Add(this.tabPageDatabase);
            this.tabControlSettings.Controls.Add(this.tabPageImportSettings);
            this.tabControlSettings.Controls.Add(this.tabPagePartnerIdentification);
            this.tabControlSettings.Controls.Add(this.tabPageContractorMapping);
            this.tabControlSettings.Controls.Add(this.tabPageRozliczanieDokumentow);
            this.tabControlSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlSettings.Location = new System.Drawing.Point(0, 0);
            this.tabControlSettings.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tabControlSettings.Name = "tabControlSettings";
            this.tabControlSettings.SelectedIndex = 0;
            this.tabControlSettings.Size = new System.Drawing.Size(1012, 611);
            this.tabControlSettings.TabIndex = 0;
            // 
            // tabPageDatabase
            // 
            this.tabPageDatabase.Controls.Add(this.labelSQLScriptBeforeImportTransaction);
            this.tabPageDatabase.Controls.Add(this.textBoxScriptSQLBeforeImportTransaction);
            this.tabPageDatabase.Controls.Add(this.labelScriptSQLInit);
            this.tabPageDatabase.Controls.Add(this.textBoxScriptSQLInit);
            this.tabPageDatabase.Controls.Add(this.textBoxCommandTimeout);
            this.tabPageDatabase.Controls.Add(this.labelCommandTimeout);
            this.tabPageDatabase.Controls.Add(this.textBoxConnectionTimeout);
            this.tabPageDatabase.Controls.Add(this.labelConnectionTimeout);
            this.tabPageDatabase.Controls.Add(this.textBoxOperatorNazwa);
            this.tabPageDatabase.Controls.Add(this.labelOperatorNazwa);
            this.tabPageDatabase.Controls.Add(this.labelWersjaBazy);
            this.tabPageDatabase.Controls.Add(this.comboBoxWersjaBazy);
            this.tabPageDatabase.Controls.Add(this.textBoxConfigDatabase);
            this.tabPageDatabase.Controls.Add(this.label1);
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
            this.tabPageDatabase.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tabPageDatabase.Name = "tabPageDatabase";
            this.tabPageDatabase.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tabPageDatabase.Size = new System.Drawing.Size(1004, 582);
            this.tabPageDatabase.TabIndex = 0;
            this.tabPageDatabase.Text = "Ustawienia bazy danych";
            this.tabPageDatabase.UseVisualStyleBackColor = true;
            // 
            // labelSQLScriptBeforeImportTransaction
            // 
            this.labelSQLScriptBeforeImportTransaction.AutoSize = true;
            this.labelSQLScriptBeforeImportTransaction.Location = new System.Drawing.Point(15, 489);
            this.labelSQLScriptBeforeImportTransaction.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelSQLScriptBeforeImportTransaction.Name = "labelSQLScriptBeforeImportTransaction";
            this.labelSQLScriptBeforeImportTransaction.Size = new System.Drawing.Size(240, 17);
            this.labelSQLScriptBeforeImportTransaction.TabIndex = 24;
            this.labelSQLScriptBeforeImportTransaction.Text = "Skrypt SQL przed importem operacji:";
            // 
            // textBoxScriptSQLBeforeImportTransaction
            // 
            this.textBoxScriptSQLBeforeImportTransaction.AcceptsReturn = true;
            this.textBoxScriptSQLBeforeImportTransaction.AcceptsTab = true;
            this.textBoxScriptSQLBeforeImportTransaction.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxScriptSQLBeforeImportTransaction.Location = new System.Drawing.Point(15, 512);
            this.textBoxScriptSQLBeforeImportTransaction.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.textBoxScriptSQLBeforeImportTransaction.Multiline = true;
            this.textBoxScriptSQLBeforeImportTransaction.Name = "textBoxScriptSQLBeforeImportTransaction";
            this.textBoxScriptSQLBeforeImportTransaction.Size = new System.Drawing.Size(803, 58);
            this.textBoxScriptSQLBeforeImportTransaction.TabIndex = 23;
            // 
            // labelScriptSQLInit
            // 
            this.labelScriptSQLInit.AutoSize = true;
            this.labelScriptSQLInit.Location = new System.Drawing.Point(15, 394);
            this.labelScriptSQLInit.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelScriptSQLInit.Name = "labelScriptSQLInit";
            this.labelScriptSQLInit.Size = new System.Drawing.Size(145, 17);
            this.labelScriptSQLInit.TabIndex = 22;
            this.labelScriptSQLInit.Text = "Skrypt SQL inicjujący:";
            // 
            // textBoxScriptSQLInit
            // 
            this.textBoxScriptSQLInit.AcceptsReturn = true;
            this.textBoxScriptSQLInit.AcceptsTab = true;
            this.textBoxScriptSQLInit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxScriptSQLInit.Location = new System.Drawing.Point(15, 417);
            this.textBoxScriptSQLInit.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.textBoxScriptSQLInit.Multiline = true;
            this.textBoxScriptSQLInit.Name = "textBoxScriptSQLInit";
            this.textBoxScriptSQLInit.Size = new System.Drawing.Size(803, 58);
            this.textBoxScriptSQLInit.TabIndex = 21;
            // 
            // textBoxCommandTimeout
            // 
            this.textBoxCommandTimeout.Location = new System.Drawing.Point(335, 286);
            this.textBoxCommandTimeout.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.textBoxCommandTimeout.Name = "textBoxCommandTimeout";
            this.textBoxCommandTimeout.Size = new System.Drawing.Size(267, 22);
            this.textBoxCommandTimeout.TabIndex = 19;
            // 
            // labelCommandTimeout
            // 
            this.labelCommandTimeout.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.labelCommandTimeout.AutoSize = true;
            this.labelCommandTimeout.Location = new System.Drawing.Point(331, 266);
            this.labelCommandTimeout.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelCommandTimeout.Name = "labelCommandTimeout";
            this.labelCommandTimeout.Size = new System.Drawing.Size(145, 17);
            this.labelCommandTimeout.TabIndex = 20;
            this.labelCommandTimeout.Text = "Timeout zapytania (s)";
            // 
            // textBoxConnectionTimeout
            // 
            this.textBoxConnectionTimeout.Location = new System.Drawing.Point(15, 286);
            this.textBoxConnectionTimeout.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.textBoxConnectionTimeout.Name = "textBoxConnectionTimeout";
            this.textBoxConnectionTimeout.Size = new System.Drawing.Size(267, 22);
            this.textBoxConnectionTimeout.TabIndex = 17;
            // 
            // labelConnectionTimeout
            // 
            this.labelConnectionTimeout.AutoSize = true;
            this.labelConnectionTimeout.Location = new System.Drawing.Point(13, 266);
            this.labelConnectionTimeout.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelConnectionTimeout.Name = "labelConnectionTimeout";
            this.labelConnectionTimeout.Size = new System.Drawing.Size(152, 17);
            this.labelConnectionTimeout.TabIndex = 18;
            this.labelConnectionTimeout.Text = "Timeout połączenia (s)";
            // 
            // textBoxOperatorNazwa
            // 
            this.textBoxOperatorNazwa.Location = new System.Drawing.Point(335, 213);
            this.textBoxOperatorNazwa.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.textBoxOperatorNazwa.Name = "textBoxOperatorNazwa";
            this.textBoxOperatorNazwa.Size = new System.Drawing.Size(267, 22);
            this.textBoxOperatorNazwa.TabIndex = 16;
            // 
            // labelOperatorNazwa
            // 
            this.labelOperatorNazwa.AutoSize = true;
            this.labelOperatorNazwa.Location = new System.Drawing.Point(331, 193);
            this.labelOperatorNazwa.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelOperatorNazwa.Name = "labelOperatorNazwa";
            this.labelOperatorNazwa.Size = new System.Drawing.Size(116, 17);
            this.labelOperatorNazwa.TabIndex = 15;
            this.labelOperatorNazwa.Text = "Nazwa operatora";
            // 
            // labelWersjaBazy
            // 
            this.labelWersjaBazy.AutoSize = true;
            this.labelWersjaBazy.Location = new System.Drawing.Point(15, 193);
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
            "nowsza",
            "2013",
            "2012"});
            this.comboBoxWersjaBazy.Location = new System.Drawing.Point(15, 212);
            this.comboBoxWersjaBazy.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.comboBoxWersjaBazy.Name = "comboBoxWersjaBazy";
            this.comboBoxWersjaBazy.Size = new System.Drawing.Size(267, 24);
            this.comboBoxWersjaBazy.TabIndex = 13;
            // 
            // textBoxConfigDatabase
            // 
            this.textBoxConfigDatabase.Location = new System.Drawing.Point(335, 91);
            this.textBoxConfigDatabase.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.textBoxConfigDatabase.Name = "textBoxConfigDatabase";
            this.textBoxConfigDatabase.Size = new System.Drawing.Size(267, 22);
            this.textBoxConfigDatabase.TabIndex = 11;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(331, 71);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(196, 17);
            this.label1.TabIndex = 10;
            this.label1.Text = "Baza danych (konfiguracyjna)";
            // 
            // buttonTestConnectivity
            // 
            this.buttonTestConnectivity.Location = new System.Drawing.Point(15, 332);
            this.buttonTestConnectivity.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.buttonTestConnectivity.Name = "buttonTestConnectivity";
            this.buttonTestConnectivity.Size = new System.Drawing.Size(187, 28);
            this.buttonTestConnectivity.TabIndex = 9;
            this.buttonTestConnectivity.Text = "Testuj połączenie";
            this.buttonTestConnectivity.UseVisualStyleBackColor = true;
            this.buttonTestConnectivity.Click += new System.EventHandler(this.buttonTestConnectivity_Click);
            // 
            // textBoxUserLogin
            // 
            this.textBoxUserLogin.Location = new System.Drawing.Point(15, 151);
            this.textBoxUserLogin.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.textBoxUserLogin.Name = "textBoxUserLogin";
            this.textBoxUserLogin.Size = new System.Drawing.Size(267, 22);
            this.textBoxUserLogin.TabIndex = 5;
            // 
            // textBoxUserPassword
            // 
            this.textBoxUserPassword.Location = new System.Drawing.Point(335, 151);
            this.textBoxUserPassword.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.textBoxUserPassword.Name = "textBoxUserPassword";
            this.textBoxUserPassword.PasswordChar = '*';
            this.textBoxUserPassword.Size = new System.Drawing.Size(267, 22);
            this.textBoxUserPassword.TabIndex = 7;
            // 
            // textBoxDatabase
            // 
            this.textBoxDatabase.Location = new System.Drawing.Point(15, 91);
            this.textBoxDatabase.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.textBoxDatabase.Name = "textBoxDatabase";
            this.textBoxDatabase.Size = new System.Drawing.Size(267, 22);
            this.textBoxDatabase.TabIndex = 3;
            // 
            // labelUserLogin
            // 
            this.labelUserLogin.AutoSize = true;
            this.labelUserLogin.Location = new System.Drawing.Point(11, 121);
            this.labelUserLogin.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelUserLogin.Name = "labelUserLogin";
            this.labelUserLogin.Size = new System.Drawing.Size(43, 17);
            this.labelUserLogin.TabIndex = 4;
            this.labelUserLogin.Text = "Login";
            // 
            // labelUserPassword
            // 
            this.labelUserPassword.AutoSize = true;
            this.labelUserPassword.Location = new System.Drawing.Point(331, 132);
            this.labelUserPassword.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelUserPassword.Name = "labelUserPassword";
            this.labelUserPassword.Size = new System.Drawing.Size(44, 17);
            this.labelUserPassword.TabIndex = 6;
            this.labelUserPassword.Text = "Hasło";
            // 
            // labelDatabase
            // 
            this.labelDatabase.AutoSize = true;
            this.labelDatabase.Location = new System.Drawing.Point(11, 71);
            this.labelDatabase.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelDatabase.Name = "labelDatabase";
            this.labelDatabase.Size = new System.Drawing.Size(162, 17);
            this.labelDatabase.TabIndex = 2;
            this.labelDatabase.Text = "Baza danych (podmiotu)";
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
            this.textBoxHost.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.textBoxHost.Name = "textBoxHost";
            this.textBoxHost.Size = new System.Drawing.Size(267, 22);
            this.textBoxHost.TabIndex = 1;
            // 
            // tabPageImportSettings
            // 
            this.tabPageImportSettings.Controls.Add(this.checkBoxSetKategoria);
            this.tabPageImportSettings.Controls.Add(this.labelSetConstantKategoria);
            this.tabPageImportSettings.Controls.Add(this.textBoxKategoriaOperacji);
            this.tabPageImportSettings.Controls.Add(this.comboBoxRodzajOperacji);
            this.tabPageImportSettings.Controls.Add(this.labelRodzajOperacji);
            this.tabPageImportSettings.Controls.Add(this.labelAssignStatusNameDlaRozliczonych);
            this.tabPageImportSettings.Controls.Add(this.textBoxAssignStatusNameDlaRozliczonych);
            this.tabPageImportSettings.Controls.Add(this.checkBoxUstawStatusPlatnosciNaNiePodlega);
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
            this.tabPageImportSettings.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tabPageImportSettings.Name = "tabPageImportSettings";
            this.tabPageImportSettings.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tabPageImportSettings.Size = new System.Drawing.Size(1004, 581);
            this.tabPageImportSettings.TabIndex = 1;
            this.tabPageImportSettings.Text = "Ustawienia importu";
            this.tabPageImportSettings.UseVisualStyleBackColor = true;
            // 
            // checkBoxSetKategoria
            // 
            this.checkBoxSetKategoria.AutoSize = true;
            this.checkBoxSetKategoria.Location = new System.Drawing.Point(12, 430);
            this.checkBoxSetKategoria.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.checkBoxSetKategoria.Name = "checkBoxSetKategoria";
            this.checkBoxSetKategoria.Size = new System.Drawing.Size(599, 21);
            this.checkBoxSetKategoria.TabIndex = 56;
            this.checkBoxSetKategoria.Text = "Nadaj kategorię operacji finansowej na podstawie przypisanej grupy operacji lub powyższą";
            this.checkBoxSetKategoria.UseVisualStyleBackColor = true;
            // 
            // labelSetConstantKategoria
            // 
            this.labelSetConstantKategoria.AutoSize = true;
            this.labelSetConstantKategoria.Location = new System.Drawing.Point(7, 401);
            this.labelSetConstantKategoria.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelSetConstantKategoria.Name = "labelSetConstantKategoria";
            this.labelSetConstantKategoria.Size = new System.Drawing.Size(423, 17);
            this.labelSetConstantKategoria.TabIndex = 55;
            this.labelSetConstantKategoria.Text = "Przypisz stałą (istniejącą) kategorię dla każdej operacji finansowej";
            // 
            // textBoxKategoriaOperacji
            // 
            this.textBoxKategoriaOperacji.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxKategoriaOperacji.Location = new System.Drawing.Point(433, 398);
            this.textBoxKategoriaOperacji.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.textBoxKategoriaOperacji.Name = "textBoxKategoriaOperacji";
            this.textBoxKategoriaOperacji.Size = new System.Drawing.Size(345, 22);
            this.textBoxKategoriaOperacji.TabIndex = 54;
            // 
            // comboBoxRodzajOperacji
            // 
            this.comboBoxRodzajOperacji.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxRodzajOperacji.FormattingEnabled = true;
            this.comboBoxRodzajOperacji.Items.AddRange(new object[] {
            "gotówka",
            "przelew",
            "karta"});
            this.comboBoxRodzajOperacji.Location = new System.Drawing.Point(301, 260);
            this.comboBoxRodzajOperacji.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.comboBoxRodzajOperacji.Name = "comboBoxRodzajOperacji";
            this.comboBoxRodzajOperacji.Size = new System.Drawing.Size(272, 24);
            this.comboBoxRodzajOperacji.TabIndex = 52;
            // 
            // labelRodzajOperacji
            // 
            this.labelRodzajOperacji.AutoSize = true;
            this.labelRodzajOperacji.Location = new System.Drawing.Point(8, 263);
            this.labelRodzajOperacji.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelRodzajOperacji.Name = "labelRodzajOperacji";
            this.labelRodzajOperacji.Size = new System.Drawing.Size(279, 17);
            this.labelRodzajOperacji.TabIndex = 51;
            this.labelRodzajOperacji.Text = "Określenie rodzaju importowanych operacji";
            // 
            // labelAssignStatusNameDlaRozliczonych
            // 
            this.labelAssignStatusNameDlaRozliczonych.AutoSize = true;
            this.labelAssignStatusNameDlaRozliczonych.Location = new System.Drawing.Point(7, 512);
            this.labelAssignStatusNameDlaRozliczonych.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelAssignStatusNameDlaRozliczonych.Name = "labelAssignStatusNameDlaRozliczonych";
            this.labelAssignStatusNameDlaRozliczonych.Size = new System.Drawing.Size(346, 17);
            this.labelAssignStatusNameDlaRozliczonych.TabIndex = 50;
            this.labelAssignStatusNameDlaRozliczonych.Text = "Nadaj podany status po rozliczeniu operacji bankowej";
            // 
            // textBoxAssignStatusNameDlaRozliczonych
            // 
            this.textBoxAssignStatusNameDlaRozliczonych.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxAssignStatusNameDlaRozliczonych.Location = new System.Drawing.Point(367, 508);
            this.textBoxAssignStatusNameDlaRozliczonych.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.textBoxAssignStatusNameDlaRozliczonych.Name = "textBoxAssignStatusNameDlaRozliczonych";
            this.textBoxAssignStatusNameDlaRozliczonych.Size = new System.Drawing.Size(469, 22);
            this.textBoxAssignStatusNameDlaRozliczonych.TabIndex = 49;
            // 
            // checkBoxUstawStatusPlatnosciNaNiePodlega
            // 
            this.checkBoxUstawStatusPlatnosciNaNiePodlega.AutoSize = true;
            this.checkBoxUstawStatusPlatnosciNaNiePodlega.Location = new System.Drawing.Point(12, 337);
            this.checkBoxUstawStatusPlatnosciNaNiePodlega.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.checkBoxUstawStatusPlatnosciNaNiePodlega.Name = "checkBoxUstawStatusPlatnosciNaNiePodlega";
            this.checkBoxUstawStatusPlatnosciNaNiePodlega.Size = new System.Drawing.Size(539, 21);
            this.checkBoxUstawStatusPlatnosciNaNiePodlega.TabIndex = 48;
            this.checkBoxUstawStatusPlatnosciNaNiePodlega.Text = "Ustawiaj status płatności na \'Nie podlega\' (powoduje brak rozliczeń dokumentów)";
            this.checkBoxUstawStatusPlatnosciNaNiePodlega.UseVisualStyleBackColor = true;
            // 
            // textBoxSymbolZapisuKW
            // 
            this.textBoxSymbolZapisuKW.Location = new System.Drawing.Point(432, 224);
            this.textBoxSymbolZapisuKW.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.textBoxSymbolZapisuKW.Name = "textBoxSymbolZapisuKW";
            this.textBoxSymbolZapisuKW.Size = new System.Drawing.Size(141, 22);
            this.textBoxSymbolZapisuKW.TabIndex = 47;
            // 
            // labelSymbolZapisuKW
            // 
            this.labelSymbolZapisuKW.AutoSize = true;
            this.labelSymbolZapisuKW.Location = new System.Drawing.Point(297, 228);
            this.labelSymbolZapisuKW.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelSymbolZapisuKW.Name = "labelSymbolZapisuKW";
            this.labelSymbolZapisuKW.Size = new System.Drawing.Size(125, 17);
            this.labelSymbolZapisuKW.TabIndex = 46;
            this.labelSymbolZapisuKW.Text = "Symbol zapisu KW";
            // 
            // textBoxSymbolZapisuKP
            // 
            this.textBoxSymbolZapisuKP.Location = new System.Drawing.Point(137, 224);
            this.textBoxSymbolZapisuKP.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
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
            this.labelSymbolZapisuKP.Size = new System.Drawing.Size(121, 17);
            this.labelSymbolZapisuKP.TabIndex = 44;
            this.labelSymbolZapisuKP.Text = "Symbol zapisu KP";
            // 
            // textBoxTypKursu
            // 
            this.textBoxTypKursu.Location = new System.Drawing.Point(237, 302);
            this.textBoxTypKursu.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.textBoxTypKursu.Name = "textBoxTypKursu";
            this.textBoxTypKursu.Size = new System.Drawing.Size(335, 22);
            this.textBoxTypKursu.TabIndex = 43;
            // 
            // labelTabelaKursuSymbol
            // 
            this.labelTabelaKursuSymbol.AutoSize = true;
            this.labelTabelaKursuSymbol.Location = new System.Drawing.Point(8, 305);
            this.labelTabelaKursuSymbol.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelTabelaKursuSymbol.Name = "labelTabelaKursuSymbol";
            this.labelTabelaKursuSymbol.Size = new System.Drawing.Size(223, 17);
            this.labelTabelaKursuSymbol.TabIndex = 42;
            this.labelTabelaKursuSymbol.Text = "Typ kursu dla operacji walutowych";
            // 
            // labelAssignGroupName
            // 
            this.labelAssignGroupName.AutoSize = true;
            this.labelAssignGroupName.Location = new System.Drawing.Point(7, 544);
            this.labelAssignGroupName.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelAssignGroupName.Name = "labelAssignGroupName";
            this.labelAssignGroupName.Size = new System.Drawing.Size(348, 17);
            this.labelAssignGroupName.TabIndex = 41;
            this.labelAssignGroupName.Text = "Przypisz podaną grupę po imporcie operacji bankowej";
            // 
            // textBoxAssignGroupName
            // 
            this.textBoxAssignGroupName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxAssignGroupName.Location = new System.Drawing.Point(367, 540);
            this.textBoxAssignGroupName.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.textBoxAssignGroupName.Name = "textBoxAssignGroupName";
            this.textBoxAssignGroupName.Size = new System.Drawing.Size(469, 22);
            this.textBoxAssignGroupName.TabIndex = 40;
            // 
            // labelAssignStatusName
            // 
            this.labelAssignStatusName.AutoSize = true;
            this.labelAssignStatusName.Location = new System.Drawing.Point(7, 478);
            this.labelAssignStatusName.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelAssignStatusName.Name = "labelAssignStatusName";
            this.labelAssignStatusName.Size = new System.Drawing.Size(332, 17);
            this.labelAssignStatusName.TabIndex = 39;
            this.labelAssignStatusName.Text = "Nadaj podany status po imporcie operacji bankowej";
            // 
            // textBoxAssignStatusName
            // 
            this.textBoxAssignStatusName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxAssignStatusName.Location = new System.Drawing.Point(367, 474);
            this.textBoxAssignStatusName.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.textBoxAssignStatusName.Name = "textBoxAssignStatusName";
            this.textBoxAssignStatusName.Size = new System.Drawing.Size(469, 22);
            this.textBoxAssignStatusName.TabIndex = 38;
            // 
            // textBoxImportAccountNo
            // 
            this.textBoxImportAccountNo.Location = new System.Drawing.Point(12, 41);
            this.textBoxImportAccountNo.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.textBoxImportAccountNo.Name = "textBoxImportAccountNo";
            this.textBoxImportAccountNo.Size = new System.Drawing.Size(561, 22);
            this.textBoxImportAccountNo.TabIndex = 24;
            // 
            // labelImportAccountNo
            // 
            this.labelImportAccountNo.AutoSize = true;
            this.labelImportAccountNo.Location = new System.Drawing.Point(8, 21);
            this.labelImportAccountNo.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelImportAccountNo.Name = "labelImportAccountNo";
            this.labelImportAccountNo.Size = new System.Drawing.Size(254, 17);
            this.labelImportAccountNo.TabIndex = 23;
            this.labelImportAccountNo.Text = "Numer rachunku (rejestru) docelowego";
            // 
            // checkBoxImportOnlyPaymentDetails
            // 
            this.checkBoxImportOnlyPaymentDetails.AutoSize = true;
            this.checkBoxImportOnlyPaymentDetails.Location = new System.Drawing.Point(12, 366);
            this.checkBoxImportOnlyPaymentDetails.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.checkBoxImportOnlyPaymentDetails.Name = "checkBoxImportOnlyPaymentDetails";
            this.checkBoxImportOnlyPaymentDetails.Size = new System.Drawing.Size(361, 21);
            this.checkBoxImportOnlyPaymentDetails.TabIndex = 22;
            this.checkBoxImportOnlyPaymentDetails.Text = "Importuj do pola \'tytułem\' jedynie szczegóły płatności";
            this.checkBoxImportOnlyPaymentDetails.UseVisualStyleBackColor = true;
            // 
            // textBoxBankStatementNumber
            // 
            this.textBoxBankStatementNumber.Location = new System.Drawing.Point(237, 192);
            this.textBoxBankStatementNumber.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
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
            this.comboBoxBankStatementType.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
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
            this.checkBoxCreateBankStatement.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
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
            this.checkBoxImportOnTransactionDate.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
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
            this.checkBoxImportDebitTransactions.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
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
            this.checkBoxImportCreditTransactions.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.checkBoxImportCreditTransactions.Name = "checkBoxImportCreditTransactions";
            this.checkBoxImportCreditTransactions.Size = new System.Drawing.Size(203, 21);
            this.checkBoxImportCreditTransactions.TabIndex = 0;
            this.checkBoxImportCreditTransactions.Text = "Importuj transakcje uznania";
            this.checkBoxImportCreditTransactions.UseVisualStyleBackColor = true;
            // 
            // tabPagePartnerIdentification
            // 
            this.tabPagePartnerIdentification.Controls.Add(this.checkBoxIdentifyByNumerZamowienia);
            this.tabPagePartnerIdentification.Controls.Add(this.label4);
            this.tabPagePartnerIdentification.Controls.Add(this.textBoxFormatZamowienia);
            this.tabPagePartnerIdentification.Controls.Add(this.textBoxFormatDokumentuHandlowego);
            this.tabPagePartnerIdentification.Controls.Add(this.label3);
            this.tabPagePartnerIdentification.Controls.Add(this.checkBoxIdentifyByEmail);
            this.tabPagePartnerIdentification.Controls.Add(this.textBoxKodKontrahentaTechnicznego);
            this.tabPagePartnerIdentification.Controls.Add(this.labelImportAccountNumberForUnknownPartner);
            this.tabPagePartnerIdentification.Controls.Add(this.checkBoxIdentifyByNIP);
            this.tabPagePartnerIdentification.Controls.Add(this.textBoxCustomIdentifierNazwaPolaWlasnego);
            this.tabPagePartnerIdentification.Controls.Add(this.label2);
            this.tabPagePartnerIdentification.Controls.Add(this.textBoxCustomIdentifierFormat);
            this.tabPagePartnerIdentification.Controls.Add(this.checkBoxIdentifyByCustomIdentifier);
            this.tabPagePartnerIdentification.Controls.Add(this.labelIdentifyMaxPeriodInDays);
            this.tabPagePartnerIdentification.Controls.Add(this.comboBoxIdentifyMaxPeriodInDays);
            this.tabPagePartnerIdentification.Controls.Add(this.checkBoxIdentifyByDokumentHandlowy);
            this.tabPagePartnerIdentification.Controls.Add(this.checkBoxIdentifyByPersonalData);
            this.tabPagePartnerIdentification.Controls.Add(this.checkBoxIdentifyByCompanyName);
            this.tabPagePartnerIdentification.Controls.Add(this.checkBoxIdentifyBySymbol);
            this.tabPagePartnerIdentification.Controls.Add(this.checkBoxIdentifyByAccountNumber);
            this.tabPagePartnerIdentification.Location = new System.Drawing.Point(4, 25);
            this.tabPagePartnerIdentification.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tabPagePartnerIdentification.Name = "tabPagePartnerIdentification";
            this.tabPagePartnerIdentification.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tabPagePartnerIdentification.Size = new System.Drawing.Size(1004, 581);
            this.tabPagePartnerIdentification.TabIndex = 2;
            this.tabPagePartnerIdentification.Text = "Identyfikacja kontrahentów";
            this.tabPagePartnerIdentification.UseVisualStyleBackColor = true;
            // 
            // checkBoxIdentifyByNumerZamowienia
            // 
            this.checkBoxIdentifyByNumerZamowienia.AutoSize = true;
            this.checkBoxIdentifyByNumerZamowienia.Location = new System.Drawing.Point(452, 49);
            this.checkBoxIdentifyByNumerZamowienia.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.checkBoxIdentifyByNumerZamowienia.Name = "checkBoxIdentifyByNumerZamowienia";
            this.checkBoxIdentifyByNumerZamowienia.Size = new System.Drawing.Size(320, 21);
            this.checkBoxIdentifyByNumerZamowienia.TabIndex = 84;
            this.checkBoxIdentifyByNumerZamowienia.Text = "numeru zamówienia od klienta / do dostawców";
            this.checkBoxIdentifyByNumerZamowienia.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(29, 161);
            this.label4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(411, 17);
            this.label4.TabIndex = 83;
            this.label4.Text = "Format numeracji zamówień (wyrażenie regularne) (opcjonalnie)";
            // 
            // textBoxFormatZamowienia
            // 
            this.textBoxFormatZamowienia.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxFormatZamowienia.Location = new System.Drawing.Point(497, 158);
            this.textBoxFormatZamowienia.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.textBoxFormatZamowienia.Name = "textBoxFormatZamowienia";
            this.textBoxFormatZamowienia.Size = new System.Drawing.Size(241, 22);
            this.textBoxFormatZamowienia.TabIndex = 82;
            // 
            // textBoxFormatDokumentuHandlowego
            // 
            this.textBoxFormatDokumentuHandlowego.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxFormatDokumentuHandlowego.Location = new System.Drawing.Point(497, 121);
            this.textBoxFormatDokumentuHandlowego.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.textBoxFormatDokumentuHandlowego.Name = "textBoxFormatDokumentuHandlowego";
            this.textBoxFormatDokumentuHandlowego.Size = new System.Drawing.Size(241, 22);
            this.textBoxFormatDokumentuHandlowego.TabIndex = 76;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(29, 124);
            this.label3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(454, 17);
            this.label3.TabIndex = 75;
            this.label3.Text = "Format numeracji dok. handlowych (wyrażenie regularne) (opcjonalnie)";
            // 
            // checkBoxIdentifyByEmail
            // 
            this.checkBoxIdentifyByEmail.AutoSize = true;
            this.checkBoxIdentifyByEmail.Location = new System.Drawing.Point(11, 422);
            this.checkBoxIdentifyByEmail.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.checkBoxIdentifyByEmail.Name = "checkBoxIdentifyByEmail";
            this.checkBoxIdentifyByEmail.Size = new System.Drawing.Size(301, 21);
            this.checkBoxIdentifyByEmail.TabIndex = 74;
            this.checkBoxIdentifyByEmail.Text = "Identyfikacja po adresie e-mail kontrahenta";
            this.checkBoxIdentifyByEmail.UseVisualStyleBackColor = true;
            // 
            // textBoxKodKontrahentaTechnicznego
            // 
            this.textBoxKodKontrahentaTechnicznego.Location = new System.Drawing.Point(11, 503);
            this.textBoxKodKontrahentaTechnicznego.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.textBoxKodKontrahentaTechnicznego.Name = "textBoxKodKontrahentaTechnicznego";
            this.textBoxKodKontrahentaTechnicznego.Size = new System.Drawing.Size(479, 22);
            this.textBoxKodKontrahentaTechnicznego.TabIndex = 52;
            // 
            // labelImportAccountNumberForUnknownPartner
            // 
            this.labelImportAccountNumberForUnknownPartner.AutoSize = true;
            this.labelImportAccountNumberForUnknownPartner.Location = new System.Drawing.Point(7, 484);
            this.labelImportAccountNumberForUnknownPartner.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelImportAccountNumberForUnknownPartner.Name = "labelImportAccountNumberForUnknownPartner";
            this.labelImportAccountNumberForUnknownPartner.Size = new System.Drawing.Size(501, 17);
            this.labelImportAccountNumberForUnknownPartner.TabIndex = 51;
            this.labelImportAccountNumberForUnknownPartner.Text = "Kod kontrahenta technicznego dla niezidentyfikowanych płatności (wymagany)";
            // 
            // checkBoxIdentifyByNIP
            // 
            this.checkBoxIdentifyByNIP.AutoSize = true;
            this.checkBoxIdentifyByNIP.Location = new System.Drawing.Point(11, 368);
            this.checkBoxIdentifyByNIP.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.checkBoxIdentifyByNIP.Name = "checkBoxIdentifyByNIP";
            this.checkBoxIdentifyByNIP.Size = new System.Drawing.Size(293, 21);
            this.checkBoxIdentifyByNIP.TabIndex = 50;
            this.checkBoxIdentifyByNIP.Text = "Identyfikacja po numerze NIP kontrahenta";
            this.checkBoxIdentifyByNIP.UseVisualStyleBackColor = true;
            // 
            // textBoxCustomIdentifierNazwaPolaWlasnego
            // 
            this.textBoxCustomIdentifierNazwaPolaWlasnego.Location = new System.Drawing.Point(536, 265);
            this.textBoxCustomIdentifierNazwaPolaWlasnego.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.textBoxCustomIdentifierNazwaPolaWlasnego.Name = "textBoxCustomIdentifierNazwaPolaWlasnego";
            this.textBoxCustomIdentifierNazwaPolaWlasnego.Size = new System.Drawing.Size(203, 22);
            this.textBoxCustomIdentifierNazwaPolaWlasnego.TabIndex = 49;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(29, 268);
            this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(492, 17);
            this.label2.TabIndex = 48;
            this.label2.Text = "umieszczonego w polu \"opis\" dokumentu handlowego lub atrybucie o nazwie:";
            // 
            // textBoxCustomIdentifierFormat
            // 
            this.textBoxCustomIdentifierFormat.Location = new System.Drawing.Point(33, 226);
            this.textBoxCustomIdentifierFormat.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.textBoxCustomIdentifierFormat.Name = "textBoxCustomIdentifierFormat";
            this.textBoxCustomIdentifierFormat.Size = new System.Drawing.Size(484, 22);
            this.textBoxCustomIdentifierFormat.TabIndex = 47;
            // 
            // checkBoxIdentifyByCustomIdentifier
            // 
            this.checkBoxIdentifyByCustomIdentifier.AutoSize = true;
            this.checkBoxIdentifyByCustomIdentifier.Location = new System.Drawing.Point(11, 198);
            this.checkBoxIdentifyByCustomIdentifier.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.checkBoxIdentifyByCustomIdentifier.Name = "checkBoxIdentifyByCustomIdentifier";
            this.checkBoxIdentifyByCustomIdentifier.Size = new System.Drawing.Size(564, 21);
            this.checkBoxIdentifyByCustomIdentifier.TabIndex = 46;
            this.checkBoxIdentifyByCustomIdentifier.Text = "Identyfikacja na podstawie identyfikatora własnego w formacie (wyrażenie regularne):";
            this.checkBoxIdentifyByCustomIdentifier.UseVisualStyleBackColor = true;
            // 
            // labelIdentifyMaxPeriodInDays
            // 
            this.labelIdentifyMaxPeriodInDays.AutoSize = true;
            this.labelIdentifyMaxPeriodInDays.Location = new System.Drawing.Point(29, 87);
            this.labelIdentifyMaxPeriodInDays.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelIdentifyMaxPeriodInDays.Name = "labelIdentifyMaxPeriodInDays";
            this.labelIdentifyMaxPeriodInDays.Size = new System.Drawing.Size(338, 17);
            this.labelIdentifyMaxPeriodInDays.TabIndex = 41;
            this.labelIdentifyMaxPeriodInDays.Text = "Uwzględnij dokumenty / zamówienia z ostatnich (dni)";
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
            this.comboBoxIdentifyMaxPeriodInDays.Location = new System.Drawing.Point(400, 84);
            this.comboBoxIdentifyMaxPeriodInDays.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.comboBoxIdentifyMaxPeriodInDays.Name = "comboBoxIdentifyMaxPeriodInDays";
            this.comboBoxIdentifyMaxPeriodInDays.Size = new System.Drawing.Size(160, 24);
            this.comboBoxIdentifyMaxPeriodInDays.TabIndex = 40;
            // 
            // checkBoxIdentifyByDokumentHandlowy
            // 
            this.checkBoxIdentifyByDokumentHandlowy.AutoSize = true;
            this.checkBoxIdentifyByDokumentHandlowy.Location = new System.Drawing.Point(11, 49);
            this.checkBoxIdentifyByDokumentHandlowy.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.checkBoxIdentifyByDokumentHandlowy.Name = "checkBoxIdentifyByDokumentHandlowy";
            this.checkBoxIdentifyByDokumentHandlowy.Size = new System.Drawing.Size(401, 21);
            this.checkBoxIdentifyByDokumentHandlowy.TabIndex = 24;
            this.checkBoxIdentifyByDokumentHandlowy.Text = "Identyfikacja na podstawie numeru dokumentu handlowego";
            this.checkBoxIdentifyByDokumentHandlowy.UseVisualStyleBackColor = true;
            // 
            // checkBoxIdentifyByPersonalData
            // 
            this.checkBoxIdentifyByPersonalData.AutoSize = true;
            this.checkBoxIdentifyByPersonalData.Location = new System.Drawing.Point(11, 340);
            this.checkBoxIdentifyByPersonalData.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.checkBoxIdentifyByPersonalData.Name = "checkBoxIdentifyByPersonalData";
            this.checkBoxIdentifyByPersonalData.Size = new System.Drawing.Size(278, 21);
            this.checkBoxIdentifyByPersonalData.TabIndex = 6;
            this.checkBoxIdentifyByPersonalData.Text = "Identyfikacja po danych osoby fizycznej";
            this.checkBoxIdentifyByPersonalData.UseVisualStyleBackColor = true;
            // 
            // checkBoxIdentifyByCompanyName
            // 
            this.checkBoxIdentifyByCompanyName.AutoSize = true;
            this.checkBoxIdentifyByCompanyName.Location = new System.Drawing.Point(11, 314);
            this.checkBoxIdentifyByCompanyName.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.checkBoxIdentifyByCompanyName.Name = "checkBoxIdentifyByCompanyName";
            this.checkBoxIdentifyByCompanyName.Size = new System.Drawing.Size(209, 21);
            this.checkBoxIdentifyByCompanyName.TabIndex = 5;
            this.checkBoxIdentifyByCompanyName.Text = "Identyfikacja po nazwie firmy";
            this.checkBoxIdentifyByCompanyName.UseVisualStyleBackColor = true;
            // 
            // checkBoxIdentifyBySymbol
            // 
            this.checkBoxIdentifyBySymbol.AutoSize = true;
            this.checkBoxIdentifyBySymbol.Location = new System.Drawing.Point(11, 394);
            this.checkBoxIdentifyBySymbol.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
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
            this.checkBoxIdentifyByAccountNumber.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.checkBoxIdentifyByAccountNumber.Name = "checkBoxIdentifyByAccountNumber";
            this.checkBoxIdentifyByAccountNumber.Size = new System.Drawing.Size(250, 21);
            this.checkBoxIdentifyByAccountNumber.TabIndex = 2;
            this.checkBoxIdentifyByAccountNumber.Text = "Identyfikacja po numerze rachunku";
            this.checkBoxIdentifyByAccountNumber.UseVisualStyleBackColor = true;
            // 
            // tabPageContractorMapping
            // 
            this.tabPageContractorMapping.Controls.Add(this.labelInfoTypPodmiotu);
            this.tabPageContractorMapping.Controls.Add(this.labelInfoAkcja);
            this.tabPageContractorMapping.Controls.Add(this.ucContractorAccountMapping1);
            this.tabPageContractorMapping.Location = new System.Drawing.Point(4, 25);
            this.tabPageContractorMapping.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tabPageContractorMapping.Name = "tabPageContractorMapping";
            this.tabPageContractorMapping.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tabPageContractorMapping.Size = new System.Drawing.Size(1004, 582);
            this.tabPageContractorMapping.TabIndex = 3;
            this.tabPageContractorMapping.Text = "Mapowanie kontrahentów";
            this.tabPageContractorMapping.UseVisualStyleBackColor = true;
            // 
            // labelInfoTypPodmiotu
            // 
            this.labelInfoTypPodmiotu.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelInfoTypPodmiotu.AutoSize = true;
            this.labelInfoTypPodmiotu.Location = new System.Drawing.Point(4, 535);
            this.labelInfoTypPodmiotu.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelInfoTypPodmiotu.Name = "labelInfoTypPodmiotu";
            this.labelInfoTypPodmiotu.Size = new System.Drawing.Size(852, 17);
            this.labelInfoTypPodmiotu.TabIndex = 6;
            this.labelInfoTypPodmiotu.Text = "Kolumna \"Typ podmiotu\": K - kontrahent (domyślnie); W - wspólnik; P - pracownik; U - urząd (ZUS lub US); B - bank (nr rozlicz. banku)";
            // 
            // labelInfoAkcja
            // 
            this.labelInfoAkcja.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelInfoAkcja.AutoSize = true;
            this.labelInfoAkcja.Location = new System.Drawing.Point(4, 503);
            this.labelInfoAkcja.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelInfoAkcja.Name = "labelInfoAkcja";
            this.labelInfoAkcja.Size = new System.Drawing.Size(929, 17);
            this.labelInfoAkcja.TabIndex = 2;
            this.labelInfoAkcja.Text = "Kolumna \"Akcja\": M - mapuj typ/opis operacji na kontrahenta o podanym numerze rachunku; P - pomiń operację przy imporcie; X - bez identyfikacji";
            // 
            // ucContractorAccountMapping1
            // 
            this.ucContractorAccountMapping1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ucContractorAccountMapping1.BackColor = System.Drawing.SystemColors.Control;
            this.ucContractorAccountMapping1.Location = new System.Drawing.Point(4, 4);
            this.ucContractorAccountMapping1.MapToKontoKsiegowe = false;
            this.ucContractorAccountMapping1.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.ucContractorAccountMapping1.Name = "ucContractorAccountMapping1";
            this.ucContractorAccountMapping1.Size = new System.Drawing.Size(993, 496);
            this.ucContractorAccountMapping1.TabIndex = 0;
            // 
            // tabPageRozliczanieDokumentow
            // 
            this.tabPageRozliczanieDokumentow.Controls.Add(this.checkBoxUstawStatusZaplaconoWRejestrzeVAT);
            this.tabPageRozliczanieDokumentow.Controls.Add(this.checkBoxRozliczajByKwota);
            this.tabPageRozliczanieDokumentow.Controls.Add(this.checkBoxRozliczajByDokumentFinansowy);
            this.tabPageRozliczanieDokumentow.Location = new System.Drawing.Point(4, 25);
            this.tabPageRozliczanieDokumentow.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tabPageRozliczanieDokumentow.Name = "tabPageRozliczanieDokumentow";
            this.tabPageRozliczanieDokumentow.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tabPageRozliczanieDokumentow.Size = new System.Drawing.Size(1004, 581);
            this.tabPageRozliczanieDokumentow.TabIndex = 4;
            this.tabPageRozliczanieDokumentow.Text = "Rozliczanie dokumentów";
            this.tabPageRozliczanieDokumentow.UseVisualStyleBackColor = true;
            // 
            // checkBoxUstawStatusZaplaconoWRejestrzeVAT
            // 
            this.checkBoxUstawStatusZaplaconoWRejestrzeVAT.AutoSize = true;
            this.checkBoxUstawStatusZaplaconoWRejestrzeVAT.Location = new System.Drawing.Point(11, 106);
            this.checkBoxUstawStatusZaplaconoWRejestrzeVAT.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.checkBoxUstawStatusZaplaconoWRejestrzeVAT.Name = "checkBoxUstawStatusZaplaconoWRejestrzeVAT";
            this.checkBoxUstawStatusZaplaconoWRejestrzeVAT.Size = new System.Drawing.Size(428, 21);
            this.checkBoxUstawStatusZaplaconoWRejestrzeVAT.TabIndex = 49;
            this.checkBoxUstawStatusZaplaconoWRejestrzeVAT.Text = "Ustaw status \'Zapłacono\' w rejestrze VAT po rozliczeniu faktury";
            this.checkBoxUstawStatusZaplaconoWRejestrzeVAT.UseVisualStyleBackColor = true;
            // 
            // checkBoxRozliczajByKwota
            // 
            this.checkBoxRozliczajByKwota.AutoSize = true;
            this.checkBoxRozliczajByKwota.Location = new System.Drawing.Point(11, 49);
            this.checkBoxRozliczajByKwota.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.checkBoxRozliczajByKwota.Name = "checkBoxRozliczajByKwota";
            this.checkBoxRozliczajByKwota.Size = new System.Drawing.Size(343, 21);
            this.checkBoxRozliczajByKwota.TabIndex = 26;
            this.checkBoxRozliczajByKwota.Text = "Rozliczaj faktury na podstawie kontrahenta, kwoty";
            this.checkBoxRozliczajByKwota.UseVisualStyleBackColor = true;
            // 
            // checkBoxRozliczajByDokumentFinansowy
            // 
            this.checkBoxRozliczajByDokumentFinansowy.AutoSize = true;
            this.checkBoxRozliczajByDokumentFinansowy.Location = new System.Drawing.Point(11, 21);
            this.checkBoxRozliczajByDokumentFinansowy.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.checkBoxRozliczajByDokumentFinansowy.Name = "checkBoxRozliczajByDokumentFinansowy";
            this.checkBoxRozliczajByDokumentFinansowy.Size = new System.Drawing.Size(553, 21);
            this.checkBoxRozliczajByDokumentFinansowy.TabIndex = 25;
            this.checkBoxRozliczajByDokumentFinansowy.Text = "Rozliczaj faktury na podstawie kontrahenta, kwoty, numeru dokumentu handlowego";
            this.checkBoxRozliczajByDokumentFinansowy.UseVisualStyleBackColor = true;
            // 
            // panelBottom
            // 
            this.panelBottom.Controls.Add(this.buttonOK);
            this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBottom.Location = new System.Drawing.Point(0, 611);
            this.panelBottom.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new System.Drawing.Size(1012, 55);
            this.panelBottom.TabIndex = 1;
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(896, 12);
            this.buttonOK.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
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
            this.ClientSize = new System.Drawing.Size(1012, 666);
            this.Controls.Add(this.tabControlSettings);
            this.Controls.Add(this.panelBottom);
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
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
            this.tabPageContractorMapping.PerformLayout();
            this.tabPageRozliczanieDokumentow.ResumeLayout(false);
            this.tabPageRozliczanieDokumentow.PerformLayout();
            this.panelBottom.ResumeLayout(false);
            this.ResumeLayout(false);
        }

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
        private System.Windows.Forms.TextBox textBoxConfigDatabase;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBoxTypKursu;
        private System.Windows.Forms.Label labelTabelaKursuSymbol;
        private System.Windows.Forms.Label labelWersjaBazy;
        private System.Windows.Forms.ComboBox comboBoxWersjaBazy;
        private System.Windows.Forms.TextBox textBoxSymbolZapisuKW;
        private System.Windows.Forms.Label labelSymbolZapisuKW;
        private System.Windows.Forms.TextBox textBoxSymbolZapisuKP;
        private System.Windows.Forms.Label labelSymbolZapisuKP;
        private System.Windows.Forms.CheckBox checkBoxIdentifyByDokumentHandlowy;
        private System.Windows.Forms.CheckBox checkBoxUstawStatusPlatnosciNaNiePodlega;
        private System.Windows.Forms.TabPage tabPageRozliczanieDokumentow;
        private System.Windows.Forms.CheckBox checkBoxRozliczajByDokumentFinansowy;
        private System.Windows.Forms.TextBox textBoxOperatorNazwa;
        private System.Windows.Forms.Label labelOperatorNazwa;
        private System.Windows.Forms.TextBox textBoxCommandTimeout;
        private System.Windows.Forms.Label labelCommandTimeout;
        private System.Windows.Forms.TextBox textBoxConnectionTimeout;
        private System.Windows.Forms.Label labelConnectionTimeout;
        private System.Windows.Forms.Label labelIdentifyMaxPeriodInDays;
        private System.Windows.Forms.ComboBox comboBoxIdentifyMaxPeriodInDays;
        private System.Windows.Forms.CheckBox checkBoxRozliczajByKwota;
        private System.Windows.Forms.CheckBox checkBoxUstawStatusZaplaconoWRejestrzeVAT;
        private System.Windows.Forms.TextBox textBoxCustomIdentifierNazwaPolaWlasnego;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBoxCustomIdentifierFormat;
        private System.Windows.Forms.CheckBox checkBoxIdentifyByCustomIdentifier;
        private System.Windows.Forms.Label labelAssignStatusNameDlaRozliczonych;
        private System.Windows.Forms.TextBox textBoxAssignStatusNameDlaRozliczonych;
        private System.Windows.Forms.CheckBox checkBoxIdentifyByNIP;
        private System.Windows.Forms.TextBox textBoxKodKontrahentaTechnicznego;
        private System.Windows.Forms.Label labelImportAccountNumberForUnknownPartner;
        private System.Windows.Forms.Label labelRodzajOperacji;
        private System.Windows.Forms.ComboBox comboBoxRodzajOperacji;
        private System.Windows.Forms.Label labelSetConstantKategoria;
        private System.Windows.Forms.TextBox textBoxKategoriaOperacji;
        private System.Windows.Forms.CheckBox checkBoxSetKategoria;
        private System.Windows.Forms.Label labelScriptSQLInit;
        private System.Windows.Forms.TextBox textBoxScriptSQLInit;
        private System.Windows.Forms.Label labelSQLScriptBeforeImportTransaction;
        private System.Windows.Forms.TextBox textBoxScriptSQLBeforeImportTransaction;
        private System.Windows.Forms.CheckBox checkBoxIdentifyByEmail;
        private System.Windows.Forms.TextBox textBoxFormatDokumentuHandlowego;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox textBoxFormatZamowienia;
        private System.Windows.Forms.CheckBox checkBoxIdentifyByNumerZamowienia;
        private System.Windows.Forms.Label labelInfoAkcja;
        private System.Windows.Forms.Label labelInfoTypPodmiotu;
    }
}
