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
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxCustomIdentifierFormat = new System.Windows.Forms.TextBox();
            this.checkBoxIdentifyByCustomIdentifier = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxFormatZamowienia = new System.Windows.Forms.TextBox();
            this.textBoxFormatDokumentuHandlowego = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.checkBoxIdentifyByNumerZamowienia = new System.Windows.Forms.CheckBox();
            this.checkBoxIdentifyByEmail = new System.Windows.Forms.CheckBox();
            this.labelIdentifyMaxPeriodInDays = new System.Windows.Forms.Label();
            this.comboBoxIdentifyMaxPeriodInDays = new System.Windows.Forms.ComboBox();
            this.checkBoxIdentifyByCompanyNameShort = new System.Windows.Forms.CheckBox();
            this.checkBoxIdentifyByNIP = new System.Windows.Forms.CheckBox();
            this.checkBoxIdentifyByDokumentHandlowy = new System.Windows.Forms.CheckBox();
            this.checkBoxIdentifyByPersonalData = new System.Windows.Forms.CheckBox();
            this.checkBoxIdentifyByCompanyName = new System.Windows.Forms.CheckBox();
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
            this.tabControlSettings.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tabControlSettings.Name = "tabControlSettings";
            this.tabControlSettings.SelectedIndex = 0;
            this.tabControlSettings.Size = new System.Drawing.Size(821, 514);
            this.tabControlSettings.TabIndex = 0;
            // 
            // tabPageDatabase
            // 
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
            this.tabPageDatabase.Size = new System.Drawing.Size(813, 485);
            this.tabPageDatabase.TabIndex = 0;
            this.tabPageDatabase.Text = "Ustawienia bazy";
            this.tabPageDatabase.UseVisualStyleBackColor = true;
            // 
            // buttonTestConnectivity
            // 
            this.buttonTestConnectivity.Location = new System.Drawing.Point(15, 144);
            this.buttonTestConnectivity.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.buttonTestConnectivity.Name = "buttonTestConnectivity";
            this.buttonTestConnectivity.Size = new System.Drawing.Size(187, 28);
            this.buttonTestConnectivity.TabIndex = 8;
            this.buttonTestConnectivity.Text = "Testuj połączenie";
            this.buttonTestConnectivity.UseVisualStyleBackColor = true;
            this.buttonTestConnectivity.Click += new System.EventHandler(this.buttonTestConnectivity_Click);
            // 
            // textBoxUserLogin
            // 
            this.textBoxUserLogin.Location = new System.Drawing.Point(15, 91);
            this.textBoxUserLogin.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.textBoxUserLogin.Name = "textBoxUserLogin";
            this.textBoxUserLogin.Size = new System.Drawing.Size(267, 22);
            this.textBoxUserLogin.TabIndex = 5;
            // 
            // textBoxUserPassword
            // 
            this.textBoxUserPassword.Location = new System.Drawing.Point(335, 91);
            this.textBoxUserPassword.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.textBoxUserPassword.Name = "textBoxUserPassword";
            this.textBoxUserPassword.PasswordChar = '*';
            this.textBoxUserPassword.Size = new System.Drawing.Size(267, 22);
            this.textBoxUserPassword.TabIndex = 7;
            // 
            // textBoxDatabase
            // 
            this.textBoxDatabase.Location = new System.Drawing.Point(335, 32);
            this.textBoxDatabase.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.textBoxDatabase.Name = "textBoxDatabase";
            this.textBoxDatabase.Size = new System.Drawing.Size(267, 22);
            this.textBoxDatabase.TabIndex = 3;
            // 
            // labelUserLogin
            // 
            this.labelUserLogin.AutoSize = true;
            this.labelUserLogin.Location = new System.Drawing.Point(17, 71);
            this.labelUserLogin.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelUserLogin.Name = "labelUserLogin";
            this.labelUserLogin.Size = new System.Drawing.Size(43, 17);
            this.labelUserLogin.TabIndex = 4;
            this.labelUserLogin.Text = "Login";
            // 
            // labelUserPassword
            // 
            this.labelUserPassword.AutoSize = true;
            this.labelUserPassword.Location = new System.Drawing.Point(331, 71);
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
            this.labelDatabase.Size = new System.Drawing.Size(154, 17);
            this.labelDatabase.TabIndex = 2;
            this.labelDatabase.Text = "Baza danych (podmiot)";
            // 
            // labelHost
            // 
            this.labelHost.AutoSize = true;
            this.labelHost.Location = new System.Drawing.Point(11, 12);
            this.labelHost.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelHost.Name = "labelHost";
            this.labelHost.Size = new System.Drawing.Size(136, 17);
            this.labelHost.TabIndex = 0;
            this.labelHost.Text = "Serwer bazy danych";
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
            this.tabPageImportSettings.Controls.Add(this.labelAssignGroupName);
            this.tabPageImportSettings.Controls.Add(this.textBoxAssignGroupName);
            this.tabPageImportSettings.Controls.Add(this.labelAssignStatusName);
            this.tabPageImportSettings.Controls.Add(this.textBoxAssignStatusName);
            this.tabPageImportSettings.Controls.Add(this.checkBoxImportOnlyPaymentDetails);
            this.tabPageImportSettings.Controls.Add(this.textBoxBankStatementNumber);
            this.tabPageImportSettings.Controls.Add(this.labelBankStatementNumber);
            this.tabPageImportSettings.Controls.Add(this.comboBoxBankStatementType);
            this.tabPageImportSettings.Controls.Add(this.checkBoxCreateBankStatement);
            this.tabPageImportSettings.Controls.Add(this.textBoxImportAccountNo);
            this.tabPageImportSettings.Controls.Add(this.labelImportAccountNo);
            this.tabPageImportSettings.Controls.Add(this.checkBoxImportOnTransactionDate);
            this.tabPageImportSettings.Controls.Add(this.checkBoxImportDebitTransactions);
            this.tabPageImportSettings.Controls.Add(this.checkBoxImportCreditTransactions);
            this.tabPageImportSettings.Location = new System.Drawing.Point(4, 25);
            this.tabPageImportSettings.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tabPageImportSettings.Name = "tabPageImportSettings";
            this.tabPageImportSettings.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tabPageImportSettings.Size = new System.Drawing.Size(813, 484);
            this.tabPageImportSettings.TabIndex = 1;
            this.tabPageImportSettings.Text = "Ustawienia importu";
            this.tabPageImportSettings.UseVisualStyleBackColor = true;
            // 
            // labelAssignGroupName
            // 
            this.labelAssignGroupName.AutoSize = true;
            this.labelAssignGroupName.Location = new System.Drawing.Point(12, 326);
            this.labelAssignGroupName.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelAssignGroupName.Name = "labelAssignGroupName";
            this.labelAssignGroupName.Size = new System.Drawing.Size(348, 17);
            this.labelAssignGroupName.TabIndex = 45;
            this.labelAssignGroupName.Text = "Przypisz podaną grupę po imporcie operacji bankowej";
            // 
            // textBoxAssignGroupName
            // 
            this.textBoxAssignGroupName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxAssignGroupName.Location = new System.Drawing.Point(367, 322);
            this.textBoxAssignGroupName.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.textBoxAssignGroupName.Name = "textBoxAssignGroupName";
            this.textBoxAssignGroupName.Size = new System.Drawing.Size(252, 22);
            this.textBoxAssignGroupName.TabIndex = 44;
            // 
            // labelAssignStatusName
            // 
            this.labelAssignStatusName.AutoSize = true;
            this.labelAssignStatusName.Location = new System.Drawing.Point(12, 299);
            this.labelAssignStatusName.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelAssignStatusName.Name = "labelAssignStatusName";
            this.labelAssignStatusName.Size = new System.Drawing.Size(332, 17);
            this.labelAssignStatusName.TabIndex = 43;
            this.labelAssignStatusName.Text = "Nadaj podany status po imporcie operacji bankowej";
            // 
            // textBoxAssignStatusName
            // 
            this.textBoxAssignStatusName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxAssignStatusName.Location = new System.Drawing.Point(367, 295);
            this.textBoxAssignStatusName.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.textBoxAssignStatusName.Name = "textBoxAssignStatusName";
            this.textBoxAssignStatusName.Size = new System.Drawing.Size(252, 22);
            this.textBoxAssignStatusName.TabIndex = 42;
            // 
            // checkBoxImportOnlyPaymentDetails
            // 
            this.checkBoxImportOnlyPaymentDetails.AutoSize = true;
            this.checkBoxImportOnlyPaymentDetails.Location = new System.Drawing.Point(13, 262);
            this.checkBoxImportOnlyPaymentDetails.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.checkBoxImportOnlyPaymentDetails.Name = "checkBoxImportOnlyPaymentDetails";
            this.checkBoxImportOnlyPaymentDetails.Size = new System.Drawing.Size(361, 21);
            this.checkBoxImportOnlyPaymentDetails.TabIndex = 30;
            this.checkBoxImportOnlyPaymentDetails.Text = "Importuj do pola 'tytułem' jedynie szczegóły płatności";
            this.checkBoxImportOnlyPaymentDetails.UseVisualStyleBackColor = true;
            // 
            // textBoxBankStatementNumber
            // 
            this.textBoxBankStatementNumber.Location = new System.Drawing.Point(237, 193);
            this.textBoxBankStatementNumber.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.textBoxBankStatementNumber.Name = "textBoxBankStatementNumber";
            this.textBoxBankStatementNumber.Size = new System.Drawing.Size(335, 22);
            this.textBoxBankStatementNumber.TabIndex = 21;
            // 
            // labelBankStatementNumber
            // 
            this.labelBankStatementNumber.AutoSize = true;
            this.labelBankStatementNumber.Location = new System.Drawing.Point(8, 197);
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
            this.comboBoxBankStatementType.Location = new System.Drawing.Point(385, 121);
            this.comboBoxBankStatementType.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.comboBoxBankStatementType.Name = "comboBoxBankStatementType";
            this.comboBoxBankStatementType.Size = new System.Drawing.Size(187, 24);
            this.comboBoxBankStatementType.TabIndex = 14;
            this.comboBoxBankStatementType.SelectedIndexChanged += new System.EventHandler(this.comboBoxBankStatementType_SelectedIndexChanged);
            // 
            // checkBoxCreateBankStatement
            // 
            this.checkBoxCreateBankStatement.AutoSize = true;
            this.checkBoxCreateBankStatement.Checked = true;
            this.checkBoxCreateBankStatement.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxCreateBankStatement.Enabled = false;
            this.checkBoxCreateBankStatement.Location = new System.Drawing.Point(11, 126);
            this.checkBoxCreateBankStatement.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.checkBoxCreateBankStatement.Name = "checkBoxCreateBankStatement";
            this.checkBoxCreateBankStatement.Size = new System.Drawing.Size(357, 21);
            this.checkBoxCreateBankStatement.TabIndex = 13;
            this.checkBoxCreateBankStatement.Text = "Utwórz wyciągi bankowe dla importowanych operacji";
            this.checkBoxCreateBankStatement.UseVisualStyleBackColor = true;
            // 
            // textBoxImportAccountNo
            // 
            this.textBoxImportAccountNo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxImportAccountNo.Location = new System.Drawing.Point(11, 37);
            this.textBoxImportAccountNo.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.textBoxImportAccountNo.Name = "textBoxImportAccountNo";
            this.textBoxImportAccountNo.Size = new System.Drawing.Size(527, 22);
            this.textBoxImportAccountNo.TabIndex = 4;
            // 
            // labelImportAccountNo
            // 
            this.labelImportAccountNo.AutoSize = true;
            this.labelImportAccountNo.Location = new System.Drawing.Point(7, 17);
            this.labelImportAccountNo.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelImportAccountNo.Name = "labelImportAccountNo";
            this.labelImportAccountNo.Size = new System.Drawing.Size(192, 17);
            this.labelImportAccountNo.TabIndex = 3;
            this.labelImportAccountNo.Text = "Numer rachunku docelowego";
            // 
            // checkBoxImportOnTransactionDate
            // 
            this.checkBoxImportOnTransactionDate.AutoSize = true;
            this.checkBoxImportOnTransactionDate.Location = new System.Drawing.Point(11, 154);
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
            this.checkBoxImportDebitTransactions.Location = new System.Drawing.Point(11, 97);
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
            this.checkBoxImportCreditTransactions.Location = new System.Drawing.Point(11, 69);
            this.checkBoxImportCreditTransactions.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.checkBoxImportCreditTransactions.Name = "checkBoxImportCreditTransactions";
            this.checkBoxImportCreditTransactions.Size = new System.Drawing.Size(203, 21);
            this.checkBoxImportCreditTransactions.TabIndex = 0;
            this.checkBoxImportCreditTransactions.Text = "Importuj transakcje uznania";
            this.checkBoxImportCreditTransactions.UseVisualStyleBackColor = true;
            // 
            // tabPagePartnerIdentification
            // 
            this.tabPagePartnerIdentification.Controls.Add(this.label1);
            this.tabPagePartnerIdentification.Controls.Add(this.textBoxCustomIdentifierFormat);
            this.tabPagePartnerIdentification.Controls.Add(this.checkBoxIdentifyByCustomIdentifier);
            this.tabPagePartnerIdentification.Controls.Add(this.label2);
            this.tabPagePartnerIdentification.Controls.Add(this.textBoxFormatZamowienia);
            this.tabPagePartnerIdentification.Controls.Add(this.textBoxFormatDokumentuHandlowego);
            this.tabPagePartnerIdentification.Controls.Add(this.label3);
            this.tabPagePartnerIdentification.Controls.Add(this.checkBoxIdentifyByNumerZamowienia);
            this.tabPagePartnerIdentification.Controls.Add(this.checkBoxIdentifyByEmail);
            this.tabPagePartnerIdentification.Controls.Add(this.labelIdentifyMaxPeriodInDays);
            this.tabPagePartnerIdentification.Controls.Add(this.comboBoxIdentifyMaxPeriodInDays);
            this.tabPagePartnerIdentification.Controls.Add(this.checkBoxIdentifyByCompanyNameShort);
            this.tabPagePartnerIdentification.Controls.Add(this.checkBoxIdentifyByNIP);
            this.tabPagePartnerIdentification.Controls.Add(this.checkBoxIdentifyByDokumentHandlowy);
            this.tabPagePartnerIdentification.Controls.Add(this.checkBoxIdentifyByPersonalData);
            this.tabPagePartnerIdentification.Controls.Add(this.checkBoxIdentifyByCompanyName);
            this.tabPagePartnerIdentification.Controls.Add(this.checkBoxIdentifyByAccountNumber);
            this.tabPagePartnerIdentification.Location = new System.Drawing.Point(4, 25);
            this.tabPagePartnerIdentification.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tabPagePartnerIdentification.Name = "tabPagePartnerIdentification";
            this.tabPagePartnerIdentification.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tabPagePartnerIdentification.Size = new System.Drawing.Size(813, 484);
            this.tabPagePartnerIdentification.TabIndex = 2;
            this.tabPagePartnerIdentification.Text = "Identyfikacja kontrahentów";
            this.tabPagePartnerIdentification.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(29, 290);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(354, 17);
            this.label1.TabIndex = 94;
            this.label1.Text = "umieszczonego w polu \"uwagi\" dokumentu handlowego";
            // 
            // textBoxCustomIdentifierFormat
            // 
            this.textBoxCustomIdentifierFormat.Location = new System.Drawing.Point(33, 249);
            this.textBoxCustomIdentifierFormat.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.textBoxCustomIdentifierFormat.Name = "textBoxCustomIdentifierFormat";
            this.textBoxCustomIdentifierFormat.Size = new System.Drawing.Size(484, 22);
            this.textBoxCustomIdentifierFormat.TabIndex = 93;
            // 
            // checkBoxIdentifyByCustomIdentifier
            // 
            this.checkBoxIdentifyByCustomIdentifier.AutoSize = true;
            this.checkBoxIdentifyByCustomIdentifier.Location = new System.Drawing.Point(11, 220);
            this.checkBoxIdentifyByCustomIdentifier.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.checkBoxIdentifyByCustomIdentifier.Name = "checkBoxIdentifyByCustomIdentifier";
            this.checkBoxIdentifyByCustomIdentifier.Size = new System.Drawing.Size(564, 21);
            this.checkBoxIdentifyByCustomIdentifier.TabIndex = 92;
            this.checkBoxIdentifyByCustomIdentifier.Text = "Identyfikacja na podstawie identyfikatora własnego w formacie (wyrażenie regularne):";
            this.checkBoxIdentifyByCustomIdentifier.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(45, 166);
            this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(411, 17);
            this.label2.TabIndex = 85;
            this.label2.Text = "Format numeracji zamówień (wyrażenie regularne) (opcjonalnie)";
            // 
            // textBoxFormatZamowienia
            // 
            this.textBoxFormatZamowienia.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxFormatZamowienia.Location = new System.Drawing.Point(513, 162);
            this.textBoxFormatZamowienia.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.textBoxFormatZamowienia.Name = "textBoxFormatZamowienia";
            this.textBoxFormatZamowienia.Size = new System.Drawing.Size(273, 22);
            this.textBoxFormatZamowienia.TabIndex = 84;
            // 
            // textBoxFormatDokumentuHandlowego
            // 
            this.textBoxFormatDokumentuHandlowego.Location = new System.Drawing.Point(513, 128);
            this.textBoxFormatDokumentuHandlowego.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.textBoxFormatDokumentuHandlowego.Name = "textBoxFormatDokumentuHandlowego";
            this.textBoxFormatDokumentuHandlowego.Size = new System.Drawing.Size(273, 22);
            this.textBoxFormatDokumentuHandlowego.TabIndex = 83;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(45, 132);
            this.label3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(454, 17);
            this.label3.TabIndex = 82;
            this.label3.Text = "Format numeracji dok. handlowych (wyrażenie regularne) (opcjonalnie)";
            // 
            // checkBoxIdentifyByNumerZamowienia
            // 
            this.checkBoxIdentifyByNumerZamowienia.AutoSize = true;
            this.checkBoxIdentifyByNumerZamowienia.Location = new System.Drawing.Point(455, 55);
            this.checkBoxIdentifyByNumerZamowienia.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.checkBoxIdentifyByNumerZamowienia.Name = "checkBoxIdentifyByNumerZamowienia";
            this.checkBoxIdentifyByNumerZamowienia.Size = new System.Drawing.Size(323, 21);
            this.checkBoxIdentifyByNumerZamowienia.TabIndex = 81;
            this.checkBoxIdentifyByNumerZamowienia.Text = "numeru zamówienia od odbiorcy / do dostawcy";
            this.checkBoxIdentifyByNumerZamowienia.UseVisualStyleBackColor = true;
            // 
            // checkBoxIdentifyByEmail
            // 
            this.checkBoxIdentifyByEmail.AutoSize = true;
            this.checkBoxIdentifyByEmail.Location = new System.Drawing.Point(11, 441);
            this.checkBoxIdentifyByEmail.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.checkBoxIdentifyByEmail.Name = "checkBoxIdentifyByEmail";
            this.checkBoxIdentifyByEmail.Size = new System.Drawing.Size(301, 21);
            this.checkBoxIdentifyByEmail.TabIndex = 80;
            this.checkBoxIdentifyByEmail.Text = "Identyfikacja po adresie e-mail kontrahenta";
            this.checkBoxIdentifyByEmail.UseVisualStyleBackColor = true;
            // 
            // labelIdentifyMaxPeriodInDays
            // 
            this.labelIdentifyMaxPeriodInDays.AutoSize = true;
            this.labelIdentifyMaxPeriodInDays.Location = new System.Drawing.Point(45, 94);
            this.labelIdentifyMaxPeriodInDays.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelIdentifyMaxPeriodInDays.Name = "labelIdentifyMaxPeriodInDays";
            this.labelIdentifyMaxPeriodInDays.Size = new System.Drawing.Size(338, 17);
            this.labelIdentifyMaxPeriodInDays.TabIndex = 47;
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
            this.comboBoxIdentifyMaxPeriodInDays.Location = new System.Drawing.Point(395, 90);
            this.comboBoxIdentifyMaxPeriodInDays.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.comboBoxIdentifyMaxPeriodInDays.Name = "comboBoxIdentifyMaxPeriodInDays";
            this.comboBoxIdentifyMaxPeriodInDays.Size = new System.Drawing.Size(160, 24);
            this.comboBoxIdentifyMaxPeriodInDays.TabIndex = 46;
            // 
            // checkBoxIdentifyByCompanyNameShort
            // 
            this.checkBoxIdentifyByCompanyNameShort.AutoSize = true;
            this.checkBoxIdentifyByCompanyNameShort.Location = new System.Drawing.Point(11, 356);
            this.checkBoxIdentifyByCompanyNameShort.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.checkBoxIdentifyByCompanyNameShort.Name = "checkBoxIdentifyByCompanyNameShort";
            this.checkBoxIdentifyByCompanyNameShort.Size = new System.Drawing.Size(209, 21);
            this.checkBoxIdentifyByCompanyNameShort.TabIndex = 44;
            this.checkBoxIdentifyByCompanyNameShort.Text = "Identyfikacja po nazwie firmy";
            this.checkBoxIdentifyByCompanyNameShort.UseVisualStyleBackColor = true;
            // 
            // checkBoxIdentifyByNIP
            // 
            this.checkBoxIdentifyByNIP.AutoSize = true;
            this.checkBoxIdentifyByNIP.Location = new System.Drawing.Point(11, 412);
            this.checkBoxIdentifyByNIP.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.checkBoxIdentifyByNIP.Name = "checkBoxIdentifyByNIP";
            this.checkBoxIdentifyByNIP.Size = new System.Drawing.Size(293, 21);
            this.checkBoxIdentifyByNIP.TabIndex = 43;
            this.checkBoxIdentifyByNIP.Text = "Identyfikacja po numerze NIP kontrahenta";
            this.checkBoxIdentifyByNIP.UseVisualStyleBackColor = true;
            // 
            // checkBoxIdentifyByDokumentHandlowy
            // 
            this.checkBoxIdentifyByDokumentHandlowy.AutoSize = true;
            this.checkBoxIdentifyByDokumentHandlowy.Location = new System.Drawing.Point(11, 55);
            this.checkBoxIdentifyByDokumentHandlowy.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.checkBoxIdentifyByDokumentHandlowy.Name = "checkBoxIdentifyByDokumentHandlowy";
            this.checkBoxIdentifyByDokumentHandlowy.Size = new System.Drawing.Size(401, 21);
            this.checkBoxIdentifyByDokumentHandlowy.TabIndex = 26;
            this.checkBoxIdentifyByDokumentHandlowy.Text = "Identyfikacja na podstawie numeru dokumentu handlowego";
            this.checkBoxIdentifyByDokumentHandlowy.UseVisualStyleBackColor = true;
            // 
            // checkBoxIdentifyByPersonalData
            // 
            this.checkBoxIdentifyByPersonalData.AutoSize = true;
            this.checkBoxIdentifyByPersonalData.Location = new System.Drawing.Point(11, 384);
            this.checkBoxIdentifyByPersonalData.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.checkBoxIdentifyByPersonalData.Name = "checkBoxIdentifyByPersonalData";
            this.checkBoxIdentifyByPersonalData.Size = new System.Drawing.Size(278, 21);
            this.checkBoxIdentifyByPersonalData.TabIndex = 9;
            this.checkBoxIdentifyByPersonalData.Text = "Identyfikacja po danych osoby fizycznej";
            this.checkBoxIdentifyByPersonalData.UseVisualStyleBackColor = true;
            // 
            // checkBoxIdentifyByCompanyName
            // 
            this.checkBoxIdentifyByCompanyName.AutoSize = true;
            this.checkBoxIdentifyByCompanyName.Location = new System.Drawing.Point(11, 330);
            this.checkBoxIdentifyByCompanyName.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.checkBoxIdentifyByCompanyName.Name = "checkBoxIdentifyByCompanyName";
            this.checkBoxIdentifyByCompanyName.Size = new System.Drawing.Size(251, 21);
            this.checkBoxIdentifyByCompanyName.TabIndex = 8;
            this.checkBoxIdentifyByCompanyName.Text = "Identyfikacja po pełnej nazwie firmy";
            this.checkBoxIdentifyByCompanyName.UseVisualStyleBackColor = true;
            // 
            // checkBoxIdentifyByAccountNumber
            // 
            this.checkBoxIdentifyByAccountNumber.AutoSize = true;
            this.checkBoxIdentifyByAccountNumber.Location = new System.Drawing.Point(11, 21);
            this.checkBoxIdentifyByAccountNumber.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.checkBoxIdentifyByAccountNumber.Name = "checkBoxIdentifyByAccountNumber";
            this.checkBoxIdentifyByAccountNumber.Size = new System.Drawing.Size(250, 21);
            this.checkBoxIdentifyByAccountNumber.TabIndex = 3;
            this.checkBoxIdentifyByAccountNumber.Text = "Identyfikacja po numerze rachunku";
            this.checkBoxIdentifyByAccountNumber.UseVisualStyleBackColor = true;
            // 
            // tabPageContractorMapping
            // 
            this.tabPageContractorMapping.Controls.Add(this.ucContractorAccountMapping1);
            this.tabPageContractorMapping.Location = new System.Drawing.Point(4, 25);
            this.tabPageContractorMapping.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tabPageContractorMapping.Name = "tabPageContractorMapping";
            this.tabPageContractorMapping.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tabPageContractorMapping.Size = new System.Drawing.Size(813, 485);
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
            this.ucContractorAccountMapping1.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.ucContractorAccountMapping1.Name = "ucContractorAccountMapping1";
            this.ucContractorAccountMapping1.Size = new System.Drawing.Size(803, 474);
            this.ucContractorAccountMapping1.TabIndex = 1;
            // 
            // panelBottom
            // 
            this.panelBottom.Controls.Add(this.buttonOK);
            this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBottom.Location = new System.Drawing.Point(0, 514);
            this.panelBottom.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new System.Drawing.Size(821, 55);
            this.panelBottom.TabIndex = 1;
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(705, 12);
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
            this.ClientSize = new System.Drawing.Size(821, 569);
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
        private System.Windows.Forms.TextBox textBoxImportAccountNo;
        private System.Windows.Forms.Label labelImportAccountNo;
        private System.Windows.Forms.Button buttonTestConnectivity;
        private System.Windows.Forms.ComboBox comboBoxBankStatementType;
        private System.Windows.Forms.CheckBox checkBoxCreateBankStatement;
        private System.Windows.Forms.TextBox textBoxBankStatementNumber;
        private System.Windows.Forms.Label labelBankStatementNumber;
        private System.Windows.Forms.CheckBox checkBoxImportOnlyPaymentDetails;
        private System.Windows.Forms.Label labelAssignGroupName;
        private System.Windows.Forms.TextBox textBoxAssignGroupName;
        private System.Windows.Forms.Label labelAssignStatusName;
        private System.Windows.Forms.TextBox textBoxAssignStatusName;
        private System.Windows.Forms.TabPage tabPagePartnerIdentification;
        private System.Windows.Forms.CheckBox checkBoxIdentifyByAccountNumber;
        private System.Windows.Forms.TabPage tabPageContractorMapping;
        private INotify.StatementExportNotify.UI.ucContractorAccountMapping ucContractorAccountMapping1;
        private System.Windows.Forms.CheckBox checkBoxIdentifyByPersonalData;
        private System.Windows.Forms.CheckBox checkBoxIdentifyByCompanyName;
        private System.Windows.Forms.CheckBox checkBoxIdentifyByDokumentHandlowy;
        private System.Windows.Forms.CheckBox checkBoxIdentifyByNIP;
        private System.Windows.Forms.CheckBox checkBoxIdentifyByCompanyNameShort;
        private System.Windows.Forms.Label labelIdentifyMaxPeriodInDays;
        private System.Windows.Forms.ComboBox comboBoxIdentifyMaxPeriodInDays;
        private System.Windows.Forms.CheckBox checkBoxIdentifyByEmail;
        private System.Windows.Forms.CheckBox checkBoxIdentifyByNumerZamowienia;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBoxFormatZamowienia;
        private System.Windows.Forms.TextBox textBoxFormatDokumentuHandlowego;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBoxCustomIdentifierFormat;
        private System.Windows.Forms.CheckBox checkBoxIdentifyByCustomIdentifier;
    }
}
