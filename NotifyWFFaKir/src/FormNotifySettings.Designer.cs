namespace dorvaRel
{
    partial class FormNotifySettings 
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabControlSettings = new System.Windows.Forms.TabControl();
            this.tabPageDatabase = new System.Windows.Forms.TabPage();
            this.labelSQLScriptBeforeImportTransaction = new System.Windows.Forms.Label();
            this.textBoxScriptSQLBeforeImportTransaction = new System.Windows.Forms.TextBox();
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
            this.textBoxKontoPracownikow = new System.Windows.Forms.TextBox();
            this.labelKontoPracownikow = new System.Windows.Forms.Label();
            this.checkBoxImportWithoutAccountNo = new System.Windows.Forms.CheckBox();
            this.textBoxBankStatementDescription = new System.Windows.Forms.TextBox();
            this.labelBankStatementDescription = new System.Windows.Forms.Label();
            this.textBoxNazwaTransakcji = new System.Windows.Forms.TextBox();
            this.labelNazwaTransakcji = new System.Windows.Forms.Label();
            this.textBoxImportAccountNo = new System.Windows.Forms.TextBox();
            this.labelImportAccountNo = new System.Windows.Forms.Label();
            this.textBoxKontoKsiegoweRachunkuBankowego = new System.Windows.Forms.TextBox();
            this.labelKontoKsiegoweRachunkuBankowego = new System.Windows.Forms.Label();
            this.textBoxTabelaKursuSymbol = new System.Windows.Forms.TextBox();
            this.labelTabelaKursuSymbol = new System.Windows.Forms.Label();
            this.labelTypKursu = new System.Windows.Forms.Label();
            this.comboBoxTypKursu = new System.Windows.Forms.ComboBox();
            this.textBoxTypDokumentu = new System.Windows.Forms.TextBox();
            this.labelTypDokumentu = new System.Windows.Forms.Label();
            this.textBoxDziennik = new System.Windows.Forms.TextBox();
            this.labelDziennik = new System.Windows.Forms.Label();
            this.labelAssignGroupName = new System.Windows.Forms.Label();
            this.textBoxAssignGroupName = new System.Windows.Forms.TextBox();
            this.labelAssignStatusName = new System.Windows.Forms.Label();
            this.textBoxAssignStatusName = new System.Windows.Forms.TextBox();
            this.checkBoxImportOnlyPaymentDetails = new System.Windows.Forms.CheckBox();
            this.textBoxBankStatementNumber = new System.Windows.Forms.TextBox();
            this.labelBankStatementNumber = new System.Windows.Forms.Label();
            this.comboBoxBankStatementType = new System.Windows.Forms.ComboBox();
            this.checkBoxCreateBankStatement = new System.Windows.Forms.CheckBox();
            this.textBoxKontoKontrahentowTechniczne = new System.Windows.Forms.TextBox();
            this.labelKontoKontrachentowTechniczne = new System.Windows.Forms.Label();
            this.textBoxKontoKontrahentowDostawcy = new System.Windows.Forms.TextBox();
            this.labelKontoKontrahentowDostawcy = new System.Windows.Forms.Label();
            this.textBoxKontoKontrahentowOdbiorcy = new System.Windows.Forms.TextBox();
            this.labelKontoKontrahentowOdbiorcy = new System.Windows.Forms.Label();
            this.checkBoxImportOnTransactionDate = new System.Windows.Forms.CheckBox();
            this.checkBoxImportDebitTransactions = new System.Windows.Forms.CheckBox();
            this.checkBoxImportCreditTransactions = new System.Windows.Forms.CheckBox();
            this.tabPagePartnerIdentification = new System.Windows.Forms.TabPage();
            this.checkBoxIdentifyByEmail = new System.Windows.Forms.CheckBox();
            this.checkBoxIdentifyByCompanyNameShort = new System.Windows.Forms.CheckBox();
            this.checkBoxIdentifyByNIP = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxFormatZamowienia = new System.Windows.Forms.TextBox();
            this.checkBoxIdentifyByZamowienie = new System.Windows.Forms.CheckBox();
            this.textBoxCustomIdentifierFormat = new System.Windows.Forms.TextBox();
            this.checkBoxIdentifyByCustomIdentifier = new System.Windows.Forms.CheckBox();
            this.labelFormatDokumentuHandlowego = new System.Windows.Forms.Label();
            this.textBoxFormatDokumentuHandlowego = new System.Windows.Forms.TextBox();
            this.labelIdentifyMaxPeriodInDays = new System.Windows.Forms.Label();
            this.comboBoxIdentifyMaxPeriodInDays = new System.Windows.Forms.ComboBox();
            this.checkBoxIdentifyByDokumentHandlowy = new System.Windows.Forms.CheckBox();
            this.checkBoxIdentifyByPersonalData = new System.Windows.Forms.CheckBox();
            this.checkBoxIdentifyByCompanyName = new System.Windows.Forms.CheckBox();
            this.checkBoxIdentifyByAccountNumber = new System.Windows.Forms.CheckBox();
            this.tabPageContractorMapping = new System.Windows.Forms.TabPage();
            this.ucContractorAccountMapping1 = new INotify.StatementExportNotify.UI.ucContractorAccountMapping();
            this.panelBottom = new System.Windows.Forms.Panel();
            this.buttonOK = new System.Windows.Forms.Button();
            this.labelInfoTypPodmiotu = new System.Windows.Forms.Label();
            this.labelInfoAkcja = new System.Windows.Forms.Label();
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
            this.tabControlSettings.Size = new System.Drawing.Size(879, 685);
            this.tabControlSettings.TabIndex = 0;
            // 
            // tabPageDatabase
            // 
            this.tabPageDatabase.Controls.Add(this.labelSQLScriptBeforeImportTransaction);
            this.tabPageDatabase.Controls.Add(this.textBoxScriptSQLBeforeImportTransaction);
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
            this.tabPageDatabase.Size = new System.Drawing.Size(773, 656);
            this.tabPageDatabase.TabIndex = 0;
            this.tabPageDatabase.Text = "Ustawienia bazy";
            this.tabPageDatabase.UseVisualStyleBackColor = true;
            // 
            // labelSQLScriptBeforeImportTransaction
            // 
            this.labelSQLScriptBeforeImportTransaction.AutoSize = true;
            this.labelSQLScriptBeforeImportTransaction.Location = new System.Drawing.Point(11, 284);
            this.labelSQLScriptBeforeImportTransaction.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelSQLScriptBeforeImportTransaction.Name = "labelSQLScriptBeforeImportTransaction";
            this.labelSQLScriptBeforeImportTransaction.Size = new System.Drawing.Size(240, 17);
            this.labelSQLScriptBeforeImportTransaction.TabIndex = 28;
            this.labelSQLScriptBeforeImportTransaction.Text = "Skrypt SQL przed importem operacji:";
            // 
            // textBoxScriptSQLBeforeImportTransaction
            // 
            this.textBoxScriptSQLBeforeImportTransaction.AcceptsReturn = true;
            this.textBoxScriptSQLBeforeImportTransaction.AcceptsTab = true;
            this.textBoxScriptSQLBeforeImportTransaction.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxScriptSQLBeforeImportTransaction.Location = new System.Drawing.Point(11, 308);
            this.textBoxScriptSQLBeforeImportTransaction.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxScriptSQLBeforeImportTransaction.Multiline = true;
            this.textBoxScriptSQLBeforeImportTransaction.Name = "textBoxScriptSQLBeforeImportTransaction";
            this.textBoxScriptSQLBeforeImportTransaction.Size = new System.Drawing.Size(750, 316);
            this.textBoxScriptSQLBeforeImportTransaction.TabIndex = 27;
            // 
            // buttonTestConnectivity
            // 
            this.buttonTestConnectivity.Location = new System.Drawing.Point(15, 155);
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
            this.textBoxUserLogin.Location = new System.Drawing.Point(15, 91);
            this.textBoxUserLogin.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxUserLogin.Name = "textBoxUserLogin";
            this.textBoxUserLogin.Size = new System.Drawing.Size(267, 22);
            this.textBoxUserLogin.TabIndex = 5;
            // 
            // textBoxUserPassword
            // 
            this.textBoxUserPassword.Location = new System.Drawing.Point(335, 91);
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
            this.labelUserLogin.Location = new System.Drawing.Point(11, 71);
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
            this.textBoxHost.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxHost.Name = "textBoxHost";
            this.textBoxHost.Size = new System.Drawing.Size(267, 22);
            this.textBoxHost.TabIndex = 1;
            // 
            // tabPageImportSettings
            // 
            this.tabPageImportSettings.Controls.Add(this.textBoxKontoPracownikow);
            this.tabPageImportSettings.Controls.Add(this.labelKontoPracownikow);
            this.tabPageImportSettings.Controls.Add(this.checkBoxImportWithoutAccountNo);
            this.tabPageImportSettings.Controls.Add(this.textBoxBankStatementDescription);
            this.tabPageImportSettings.Controls.Add(this.labelBankStatementDescription);
            this.tabPageImportSettings.Controls.Add(this.textBoxNazwaTransakcji);
            this.tabPageImportSettings.Controls.Add(this.labelNazwaTransakcji);
            this.tabPageImportSettings.Controls.Add(this.textBoxImportAccountNo);
            this.tabPageImportSettings.Controls.Add(this.labelImportAccountNo);
            this.tabPageImportSettings.Controls.Add(this.textBoxKontoKsiegoweRachunkuBankowego);
            this.tabPageImportSettings.Controls.Add(this.labelKontoKsiegoweRachunkuBankowego);
            this.tabPageImportSettings.Controls.Add(this.textBoxTabelaKursuSymbol);
            this.tabPageImportSettings.Controls.Add(this.labelTabelaKursuSymbol);
            this.tabPageImportSettings.Controls.Add(this.labelTypKursu);
            this.tabPageImportSettings.Controls.Add(this.comboBoxTypKursu);
            this.tabPageImportSettings.Controls.Add(this.textBoxTypDokumentu);
            this.tabPageImportSettings.Controls.Add(this.labelTypDokumentu);
            this.tabPageImportSettings.Controls.Add(this.textBoxDziennik);
            this.tabPageImportSettings.Controls.Add(this.labelDziennik);
            this.tabPageImportSettings.Controls.Add(this.labelAssignGroupName);
            this.tabPageImportSettings.Controls.Add(this.textBoxAssignGroupName);
            this.tabPageImportSettings.Controls.Add(this.labelAssignStatusName);
            this.tabPageImportSettings.Controls.Add(this.textBoxAssignStatusName);
            this.tabPageImportSettings.Controls.Add(this.checkBoxImportOnlyPaymentDetails);
            this.tabPageImportSettings.Controls.Add(this.textBoxBankStatementNumber);
            this.tabPageImportSettings.Controls.Add(this.labelBankStatementNumber);
            this.tabPageImportSettings.Controls.Add(this.comboBoxBankStatementType);
            this.tabPageImportSettings.Controls.Add(this.checkBoxCreateBankStatement);
            this.tabPageImportSettings.Controls.Add(this.textBoxKontoKontrahentowTechniczne);
            this.tabPageImportSettings.Controls.Add(this.labelKontoKontrachentowTechniczne);
            this.tabPageImportSettings.Controls.Add(this.textBoxKontoKontrahentowDostawcy);
            this.tabPageImportSettings.Controls.Add(this.labelKontoKontrahentowDostawcy);
            this.tabPageImportSettings.Controls.Add(this.textBoxKontoKontrahentowOdbiorcy);
            this.tabPageImportSettings.Controls.Add(this.labelKontoKontrahentowOdbiorcy);
            this.tabPageImportSettings.Controls.Add(this.checkBoxImportOnTransactionDate);
            this.tabPageImportSettings.Controls.Add(this.checkBoxImportDebitTransactions);
            this.tabPageImportSettings.Controls.Add(this.checkBoxImportCreditTransactions);
            this.tabPageImportSettings.Location = new System.Drawing.Point(4, 25);
            this.tabPageImportSettings.Margin = new System.Windows.Forms.Padding(4);
            this.tabPageImportSettings.Name = "tabPageImportSettings";
            this.tabPageImportSettings.Padding = new System.Windows.Forms.Padding(4);
            this.tabPageImportSettings.Size = new System.Drawing.Size(773, 656);
            this.tabPageImportSettings.TabIndex = 1;
            this.tabPageImportSettings.Text = "Ustawienia importu";
            this.tabPageImportSettings.UseVisualStyleBackColor = true;
            // 
            // textBoxKontoPracownikow
            // 
            this.textBoxKontoPracownikow.Location = new System.Drawing.Point(572, 439);
            this.textBoxKontoPracownikow.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxKontoPracownikow.Name = "textBoxKontoPracownikow";
            this.textBoxKontoPracownikow.Size = new System.Drawing.Size(132, 22);
            this.textBoxKontoPracownikow.TabIndex = 64;
            // 
            // labelKontoPracownikow
            // 
            this.labelKontoPracownikow.AutoSize = true;
            this.labelKontoPracownikow.Location = new System.Drawing.Point(407, 443);
            this.labelKontoPracownikow.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelKontoPracownikow.Name = "labelKontoPracownikow";
            this.labelKontoPracownikow.Size = new System.Drawing.Size(129, 17);
            this.labelKontoPracownikow.TabIndex = 63;
            this.labelKontoPracownikow.Text = "Konto pracowników";
            // 
            // checkBoxImportWithoutAccountNo
            // 
            this.checkBoxImportWithoutAccountNo.AutoSize = true;
            this.checkBoxImportWithoutAccountNo.Location = new System.Drawing.Point(411, 543);
            this.checkBoxImportWithoutAccountNo.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxImportWithoutAccountNo.Name = "checkBoxImportWithoutAccountNo";
            this.checkBoxImportWithoutAccountNo.Size = new System.Drawing.Size(326, 21);
            this.checkBoxImportWithoutAccountNo.TabIndex = 62;
            this.checkBoxImportWithoutAccountNo.Text = "Nie importuj numeru rachunku do pola \'tytułem\'";
            this.checkBoxImportWithoutAccountNo.UseVisualStyleBackColor = true;
            // 
            // textBoxBankStatementDescription
            // 
            this.textBoxBankStatementDescription.Location = new System.Drawing.Point(235, 289);
            this.textBoxBankStatementDescription.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxBankStatementDescription.Name = "textBoxBankStatementDescription";
            this.textBoxBankStatementDescription.Size = new System.Drawing.Size(521, 22);
            this.textBoxBankStatementDescription.TabIndex = 61;
            // 
            // labelBankStatementDescription
            // 
            this.labelBankStatementDescription.AutoSize = true;
            this.labelBankStatementDescription.Location = new System.Drawing.Point(8, 293);
            this.labelBankStatementDescription.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelBankStatementDescription.Name = "labelBankStatementDescription";
            this.labelBankStatementDescription.Size = new System.Drawing.Size(189, 17);
            this.labelBankStatementDescription.TabIndex = 60;
            this.labelBankStatementDescription.Text = "Opis generowanego wyciągu";
            // 
            // textBoxNazwaTransakcji
            // 
            this.textBoxNazwaTransakcji.Location = new System.Drawing.Point(235, 223);
            this.textBoxNazwaTransakcji.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxNazwaTransakcji.Name = "textBoxNazwaTransakcji";
            this.textBoxNazwaTransakcji.Size = new System.Drawing.Size(521, 22);
            this.textBoxNazwaTransakcji.TabIndex = 59;
            // 
            // labelNazwaTransakcji
            // 
            this.labelNazwaTransakcji.AutoSize = true;
            this.labelNazwaTransakcji.Location = new System.Drawing.Point(8, 226);
            this.labelNazwaTransakcji.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelNazwaTransakcji.Name = "labelNazwaTransakcji";
            this.labelNazwaTransakcji.Size = new System.Drawing.Size(199, 17);
            this.labelNazwaTransakcji.TabIndex = 58;
            this.labelNazwaTransakcji.Text = "Nazwa generowanej transakcji";
            // 
            // textBoxImportAccountNo
            // 
            this.textBoxImportAccountNo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxImportAccountNo.Location = new System.Drawing.Point(9, 41);
            this.textBoxImportAccountNo.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxImportAccountNo.Name = "textBoxImportAccountNo";
            this.textBoxImportAccountNo.Size = new System.Drawing.Size(561, 22);
            this.textBoxImportAccountNo.TabIndex = 57;
            // 
            // labelImportAccountNo
            // 
            this.labelImportAccountNo.AutoSize = true;
            this.labelImportAccountNo.Location = new System.Drawing.Point(5, 21);
            this.labelImportAccountNo.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelImportAccountNo.Name = "labelImportAccountNo";
            this.labelImportAccountNo.Size = new System.Drawing.Size(192, 17);
            this.labelImportAccountNo.TabIndex = 56;
            this.labelImportAccountNo.Text = "Numer rachunku docelowego";
            // 
            // textBoxKontoKsiegoweRachunkuBankowego
            // 
            this.textBoxKontoKsiegoweRachunkuBankowego.Location = new System.Drawing.Point(236, 407);
            this.textBoxKontoKsiegoweRachunkuBankowego.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxKontoKsiegoweRachunkuBankowego.Name = "textBoxKontoKsiegoweRachunkuBankowego";
            this.textBoxKontoKsiegoweRachunkuBankowego.Size = new System.Drawing.Size(132, 22);
            this.textBoxKontoKsiegoweRachunkuBankowego.TabIndex = 55;
            // 
            // labelKontoKsiegoweRachunkuBankowego
            // 
            this.labelKontoKsiegoweRachunkuBankowego.AutoSize = true;
            this.labelKontoKsiegoweRachunkuBankowego.Location = new System.Drawing.Point(5, 411);
            this.labelKontoKsiegoweRachunkuBankowego.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelKontoKsiegoweRachunkuBankowego.Name = "labelKontoKsiegoweRachunkuBankowego";
            this.labelKontoKsiegoweRachunkuBankowego.Size = new System.Drawing.Size(170, 17);
            this.labelKontoKsiegoweRachunkuBankowego.TabIndex = 54;
            this.labelKontoKsiegoweRachunkuBankowego.Text = "Konto księgowe rachunku";
            // 
            // textBoxTabelaKursuSymbol
            // 
            this.textBoxTabelaKursuSymbol.Location = new System.Drawing.Point(236, 372);
            this.textBoxTabelaKursuSymbol.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxTabelaKursuSymbol.Name = "textBoxTabelaKursuSymbol";
            this.textBoxTabelaKursuSymbol.Size = new System.Drawing.Size(335, 22);
            this.textBoxTabelaKursuSymbol.TabIndex = 53;
            // 
            // labelTabelaKursuSymbol
            // 
            this.labelTabelaKursuSymbol.AutoSize = true;
            this.labelTabelaKursuSymbol.Location = new System.Drawing.Point(5, 375);
            this.labelTabelaKursuSymbol.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelTabelaKursuSymbol.Name = "labelTabelaKursuSymbol";
            this.labelTabelaKursuSymbol.Size = new System.Drawing.Size(80, 17);
            this.labelTabelaKursuSymbol.TabIndex = 52;
            this.labelTabelaKursuSymbol.Text = "Kurs waluty";
            // 
            // labelTypKursu
            // 
            this.labelTypKursu.AutoSize = true;
            this.labelTypKursu.Location = new System.Drawing.Point(5, 337);
            this.labelTypKursu.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelTypKursu.Name = "labelTypKursu";
            this.labelTypKursu.Size = new System.Drawing.Size(220, 17);
            this.labelTypKursu.TabIndex = 51;
            this.labelTypKursu.Text = "Typ kursu dla operacji w walutach";
            // 
            // comboBoxTypKursu
            // 
            this.comboBoxTypKursu.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTypKursu.FormattingEnabled = true;
            this.comboBoxTypKursu.Items.AddRange(new object[] {
            "Brak",
            "Kupna",
            "Sprzedaży",
            "Średni"});
            this.comboBoxTypKursu.Location = new System.Drawing.Point(236, 334);
            this.comboBoxTypKursu.Margin = new System.Windows.Forms.Padding(4);
            this.comboBoxTypKursu.Name = "comboBoxTypKursu";
            this.comboBoxTypKursu.Size = new System.Drawing.Size(219, 24);
            this.comboBoxTypKursu.TabIndex = 50;
            // 
            // textBoxTypDokumentu
            // 
            this.textBoxTypDokumentu.Location = new System.Drawing.Point(293, 191);
            this.textBoxTypDokumentu.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxTypDokumentu.Name = "textBoxTypDokumentu";
            this.textBoxTypDokumentu.Size = new System.Drawing.Size(83, 22);
            this.textBoxTypDokumentu.TabIndex = 49;
            // 
            // labelTypDokumentu
            // 
            this.labelTypDokumentu.AutoSize = true;
            this.labelTypDokumentu.Location = new System.Drawing.Point(177, 194);
            this.labelTypDokumentu.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelTypDokumentu.Name = "labelTypDokumentu";
            this.labelTypDokumentu.Size = new System.Drawing.Size(106, 17);
            this.labelTypDokumentu.TabIndex = 48;
            this.labelTypDokumentu.Text = "Typ dokumentu";
            // 
            // textBoxDziennik
            // 
            this.textBoxDziennik.Location = new System.Drawing.Point(77, 191);
            this.textBoxDziennik.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxDziennik.Name = "textBoxDziennik";
            this.textBoxDziennik.Size = new System.Drawing.Size(81, 22);
            this.textBoxDziennik.TabIndex = 47;
            // 
            // labelDziennik
            // 
            this.labelDziennik.AutoSize = true;
            this.labelDziennik.Location = new System.Drawing.Point(5, 194);
            this.labelDziennik.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelDziennik.Name = "labelDziennik";
            this.labelDziennik.Size = new System.Drawing.Size(62, 17);
            this.labelDziennik.TabIndex = 46;
            this.labelDziennik.Text = "Dziennik";
            // 
            // labelAssignGroupName
            // 
            this.labelAssignGroupName.AutoSize = true;
            this.labelAssignGroupName.Location = new System.Drawing.Point(5, 615);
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
            this.textBoxAssignGroupName.Location = new System.Drawing.Point(365, 612);
            this.textBoxAssignGroupName.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxAssignGroupName.Name = "textBoxAssignGroupName";
            this.textBoxAssignGroupName.Size = new System.Drawing.Size(392, 22);
            this.textBoxAssignGroupName.TabIndex = 44;
            // 
            // labelAssignStatusName
            // 
            this.labelAssignStatusName.AutoSize = true;
            this.labelAssignStatusName.Location = new System.Drawing.Point(5, 576);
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
            this.textBoxAssignStatusName.Location = new System.Drawing.Point(365, 572);
            this.textBoxAssignStatusName.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxAssignStatusName.Name = "textBoxAssignStatusName";
            this.textBoxAssignStatusName.Size = new System.Drawing.Size(392, 22);
            this.textBoxAssignStatusName.TabIndex = 42;
            // 
            // checkBoxImportOnlyPaymentDetails
            // 
            this.checkBoxImportOnlyPaymentDetails.AutoSize = true;
            this.checkBoxImportOnlyPaymentDetails.Location = new System.Drawing.Point(9, 543);
            this.checkBoxImportOnlyPaymentDetails.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxImportOnlyPaymentDetails.Name = "checkBoxImportOnlyPaymentDetails";
            this.checkBoxImportOnlyPaymentDetails.Size = new System.Drawing.Size(361, 21);
            this.checkBoxImportOnlyPaymentDetails.TabIndex = 23;
            this.checkBoxImportOnlyPaymentDetails.Text = "Importuj do pola \'tytułem\' jedynie szczegóły płatności";
            this.checkBoxImportOnlyPaymentDetails.UseVisualStyleBackColor = true;
            // 
            // textBoxBankStatementNumber
            // 
            this.textBoxBankStatementNumber.Location = new System.Drawing.Point(235, 255);
            this.textBoxBankStatementNumber.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxBankStatementNumber.Name = "textBoxBankStatementNumber";
            this.textBoxBankStatementNumber.Size = new System.Drawing.Size(521, 22);
            this.textBoxBankStatementNumber.TabIndex = 15;
            // 
            // labelBankStatementNumber
            // 
            this.labelBankStatementNumber.AutoSize = true;
            this.labelBankStatementNumber.Location = new System.Drawing.Point(8, 258);
            this.labelBankStatementNumber.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelBankStatementNumber.Name = "labelBankStatementNumber";
            this.labelBankStatementNumber.Size = new System.Drawing.Size(202, 17);
            this.labelBankStatementNumber.TabIndex = 14;
            this.labelBankStatementNumber.Text = "Nazwa generowanego wyciągu";
            // 
            // comboBoxBankStatementType
            // 
            this.comboBoxBankStatementType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxBankStatementType.FormattingEnabled = true;
            this.comboBoxBankStatementType.Items.AddRange(new object[] {
            "dzienne",
            "miesięczne"});
            this.comboBoxBankStatementType.Location = new System.Drawing.Point(383, 129);
            this.comboBoxBankStatementType.Margin = new System.Windows.Forms.Padding(4);
            this.comboBoxBankStatementType.Name = "comboBoxBankStatementType";
            this.comboBoxBankStatementType.Size = new System.Drawing.Size(187, 24);
            this.comboBoxBankStatementType.TabIndex = 13;
            this.comboBoxBankStatementType.SelectedIndexChanged += new System.EventHandler(this.comboBoxBankStatementType_SelectedIndexChanged);
            // 
            // checkBoxCreateBankStatement
            // 
            this.checkBoxCreateBankStatement.AutoSize = true;
            this.checkBoxCreateBankStatement.Checked = true;
            this.checkBoxCreateBankStatement.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxCreateBankStatement.Enabled = false;
            this.checkBoxCreateBankStatement.Location = new System.Drawing.Point(8, 134);
            this.checkBoxCreateBankStatement.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxCreateBankStatement.Name = "checkBoxCreateBankStatement";
            this.checkBoxCreateBankStatement.Size = new System.Drawing.Size(357, 21);
            this.checkBoxCreateBankStatement.TabIndex = 12;
            this.checkBoxCreateBankStatement.Text = "Utwórz wyciągi bankowe dla importowanych operacji";
            this.checkBoxCreateBankStatement.UseVisualStyleBackColor = true;
            // 
            // textBoxKontoKontrahentowTechniczne
            // 
            this.textBoxKontoKontrahentowTechniczne.Location = new System.Drawing.Point(236, 506);
            this.textBoxKontoKontrahentowTechniczne.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxKontoKontrahentowTechniczne.Name = "textBoxKontoKontrahentowTechniczne";
            this.textBoxKontoKontrahentowTechniczne.Size = new System.Drawing.Size(132, 22);
            this.textBoxKontoKontrahentowTechniczne.TabIndex = 8;
            // 
            // labelKontoKontrachentowTechniczne
            // 
            this.labelKontoKontrachentowTechniczne.AutoSize = true;
            this.labelKontoKontrachentowTechniczne.Location = new System.Drawing.Point(5, 510);
            this.labelKontoKontrachentowTechniczne.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelKontoKontrachentowTechniczne.Name = "labelKontoKontrachentowTechniczne";
            this.labelKontoKontrachentowTechniczne.Size = new System.Drawing.Size(206, 17);
            this.labelKontoKontrachentowTechniczne.TabIndex = 7;
            this.labelKontoKontrachentowTechniczne.Text = "Konto techniczne kontrahentów";
            // 
            // textBoxKontoKontrahentowDostawcy
            // 
            this.textBoxKontoKontrahentowDostawcy.Location = new System.Drawing.Point(236, 471);
            this.textBoxKontoKontrahentowDostawcy.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxKontoKontrahentowDostawcy.Name = "textBoxKontoKontrahentowDostawcy";
            this.textBoxKontoKontrahentowDostawcy.Size = new System.Drawing.Size(132, 22);
            this.textBoxKontoKontrahentowDostawcy.TabIndex = 6;
            // 
            // labelKontoKontrahentowDostawcy
            // 
            this.labelKontoKontrahentowDostawcy.AutoSize = true;
            this.labelKontoKontrahentowDostawcy.Location = new System.Drawing.Point(5, 475);
            this.labelKontoKontrahentowDostawcy.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelKontoKontrahentowDostawcy.Name = "labelKontoKontrahentowDostawcy";
            this.labelKontoKontrahentowDostawcy.Size = new System.Drawing.Size(206, 17);
            this.labelKontoKontrahentowDostawcy.TabIndex = 5;
            this.labelKontoKontrahentowDostawcy.Text = "Konto kontrahentów (dostawcy)";
            // 
            // textBoxKontoKontrahentowOdbiorcy
            // 
            this.textBoxKontoKontrahentowOdbiorcy.Location = new System.Drawing.Point(236, 439);
            this.textBoxKontoKontrahentowOdbiorcy.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxKontoKontrahentowOdbiorcy.Name = "textBoxKontoKontrahentowOdbiorcy";
            this.textBoxKontoKontrahentowOdbiorcy.Size = new System.Drawing.Size(132, 22);
            this.textBoxKontoKontrahentowOdbiorcy.TabIndex = 4;
            // 
            // labelKontoKontrahentowOdbiorcy
            // 
            this.labelKontoKontrahentowOdbiorcy.AutoSize = true;
            this.labelKontoKontrahentowOdbiorcy.Location = new System.Drawing.Point(5, 443);
            this.labelKontoKontrahentowOdbiorcy.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelKontoKontrahentowOdbiorcy.Name = "labelKontoKontrahentowOdbiorcy";
            this.labelKontoKontrahentowOdbiorcy.Size = new System.Drawing.Size(202, 17);
            this.labelKontoKontrahentowOdbiorcy.TabIndex = 3;
            this.labelKontoKontrahentowOdbiorcy.Text = "Konto kontrahentów (odbiorcy)";
            // 
            // checkBoxImportOnTransactionDate
            // 
            this.checkBoxImportOnTransactionDate.AutoSize = true;
            this.checkBoxImportOnTransactionDate.Location = new System.Drawing.Point(8, 162);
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
            this.checkBoxImportDebitTransactions.Location = new System.Drawing.Point(8, 106);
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
            this.checkBoxImportCreditTransactions.Location = new System.Drawing.Point(8, 78);
            this.checkBoxImportCreditTransactions.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxImportCreditTransactions.Name = "checkBoxImportCreditTransactions";
            this.checkBoxImportCreditTransactions.Size = new System.Drawing.Size(203, 21);
            this.checkBoxImportCreditTransactions.TabIndex = 0;
            this.checkBoxImportCreditTransactions.Text = "Importuj transakcje uznania";
            this.checkBoxImportCreditTransactions.UseVisualStyleBackColor = true;
            // 
            // tabPagePartnerIdentification
            // 
            this.tabPagePartnerIdentification.Controls.Add(this.checkBoxIdentifyByEmail);
            this.tabPagePartnerIdentification.Controls.Add(this.checkBoxIdentifyByCompanyNameShort);
            this.tabPagePartnerIdentification.Controls.Add(this.checkBoxIdentifyByNIP);
            this.tabPagePartnerIdentification.Controls.Add(this.label1);
            this.tabPagePartnerIdentification.Controls.Add(this.textBoxFormatZamowienia);
            this.tabPagePartnerIdentification.Controls.Add(this.checkBoxIdentifyByZamowienie);
            this.tabPagePartnerIdentification.Controls.Add(this.textBoxCustomIdentifierFormat);
            this.tabPagePartnerIdentification.Controls.Add(this.checkBoxIdentifyByCustomIdentifier);
            this.tabPagePartnerIdentification.Controls.Add(this.labelFormatDokumentuHandlowego);
            this.tabPagePartnerIdentification.Controls.Add(this.textBoxFormatDokumentuHandlowego);
            this.tabPagePartnerIdentification.Controls.Add(this.labelIdentifyMaxPeriodInDays);
            this.tabPagePartnerIdentification.Controls.Add(this.comboBoxIdentifyMaxPeriodInDays);
            this.tabPagePartnerIdentification.Controls.Add(this.checkBoxIdentifyByDokumentHandlowy);
            this.tabPagePartnerIdentification.Controls.Add(this.checkBoxIdentifyByPersonalData);
            this.tabPagePartnerIdentification.Controls.Add(this.checkBoxIdentifyByCompanyName);
            this.tabPagePartnerIdentification.Controls.Add(this.checkBoxIdentifyByAccountNumber);
            this.tabPagePartnerIdentification.Location = new System.Drawing.Point(4, 25);
            this.tabPagePartnerIdentification.Margin = new System.Windows.Forms.Padding(4);
            this.tabPagePartnerIdentification.Name = "tabPagePartnerIdentification";
            this.tabPagePartnerIdentification.Padding = new System.Windows.Forms.Padding(4);
            this.tabPagePartnerIdentification.Size = new System.Drawing.Size(773, 656);
            this.tabPagePartnerIdentification.TabIndex = 2;
            this.tabPagePartnerIdentification.Text = "Identyfikacja kontrahentów";
            this.tabPagePartnerIdentification.UseVisualStyleBackColor = true;
            // 
            // checkBoxIdentifyByEmail
            // 
            this.checkBoxIdentifyByEmail.AutoSize = true;
            this.checkBoxIdentifyByEmail.Location = new System.Drawing.Point(11, 384);
            this.checkBoxIdentifyByEmail.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxIdentifyByEmail.Name = "checkBoxIdentifyByEmail";
            this.checkBoxIdentifyByEmail.Size = new System.Drawing.Size(221, 21);
            this.checkBoxIdentifyByEmail.TabIndex = 75;
            this.checkBoxIdentifyByEmail.Text = "Identyfikacja po adresie e-mail";
            this.checkBoxIdentifyByEmail.UseVisualStyleBackColor = true;
            // 
            // checkBoxIdentifyByCompanyNameShort
            // 
            this.checkBoxIdentifyByCompanyNameShort.AutoSize = true;
            this.checkBoxIdentifyByCompanyNameShort.Location = new System.Drawing.Point(11, 299);
            this.checkBoxIdentifyByCompanyNameShort.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxIdentifyByCompanyNameShort.Name = "checkBoxIdentifyByCompanyNameShort";
            this.checkBoxIdentifyByCompanyNameShort.Size = new System.Drawing.Size(209, 21);
            this.checkBoxIdentifyByCompanyNameShort.TabIndex = 74;
            this.checkBoxIdentifyByCompanyNameShort.Text = "Identyfikacja po nazwie firmy";
            this.checkBoxIdentifyByCompanyNameShort.UseVisualStyleBackColor = true;
            // 
            // checkBoxIdentifyByNIP
            // 
            this.checkBoxIdentifyByNIP.AutoSize = true;
            this.checkBoxIdentifyByNIP.Location = new System.Drawing.Point(11, 356);
            this.checkBoxIdentifyByNIP.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxIdentifyByNIP.Name = "checkBoxIdentifyByNIP";
            this.checkBoxIdentifyByNIP.Size = new System.Drawing.Size(293, 21);
            this.checkBoxIdentifyByNIP.TabIndex = 73;
            this.checkBoxIdentifyByNIP.Text = "Identyfikacja po numerze NIP kontrahenta";
            this.checkBoxIdentifyByNIP.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(39, 153);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(325, 17);
            this.label1.TabIndex = 66;
            this.label1.Text = "Format numeracji zamówień (wyrażenie regularne)";
            // 
            // textBoxFormatZamowienia
            // 
            this.textBoxFormatZamowienia.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxFormatZamowienia.Location = new System.Drawing.Point(413, 149);
            this.textBoxFormatZamowienia.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxFormatZamowienia.Name = "textBoxFormatZamowienia";
            this.textBoxFormatZamowienia.Size = new System.Drawing.Size(299, 22);
            this.textBoxFormatZamowienia.TabIndex = 65;
            // 
            // checkBoxIdentifyByZamowienie
            // 
            this.checkBoxIdentifyByZamowienie.AutoSize = true;
            this.checkBoxIdentifyByZamowienie.Location = new System.Drawing.Point(428, 47);
            this.checkBoxIdentifyByZamowienie.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxIdentifyByZamowienie.Name = "checkBoxIdentifyByZamowienie";
            this.checkBoxIdentifyByZamowienie.Size = new System.Drawing.Size(285, 21);
            this.checkBoxIdentifyByZamowienie.TabIndex = 64;
            this.checkBoxIdentifyByZamowienie.Text = "numeru zamówienia / zamówienia klienta";
            this.checkBoxIdentifyByZamowienie.UseVisualStyleBackColor = true;
            // 
            // textBoxCustomIdentifierFormat
            // 
            this.textBoxCustomIdentifierFormat.Location = new System.Drawing.Point(43, 226);
            this.textBoxCustomIdentifierFormat.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxCustomIdentifierFormat.Name = "textBoxCustomIdentifierFormat";
            this.textBoxCustomIdentifierFormat.Size = new System.Drawing.Size(321, 22);
            this.textBoxCustomIdentifierFormat.TabIndex = 63;
            // 
            // checkBoxIdentifyByCustomIdentifier
            // 
            this.checkBoxIdentifyByCustomIdentifier.AutoSize = true;
            this.checkBoxIdentifyByCustomIdentifier.Location = new System.Drawing.Point(11, 198);
            this.checkBoxIdentifyByCustomIdentifier.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxIdentifyByCustomIdentifier.Name = "checkBoxIdentifyByCustomIdentifier";
            this.checkBoxIdentifyByCustomIdentifier.Size = new System.Drawing.Size(600, 21);
            this.checkBoxIdentifyByCustomIdentifier.TabIndex = 62;
            this.checkBoxIdentifyByCustomIdentifier.Text = "Identyfikacja po identyfikatorze własnym z pola \'uwagi\' dokumentu handlowego wg fo" +
    "rmatu:";
            this.checkBoxIdentifyByCustomIdentifier.UseVisualStyleBackColor = true;
            // 
            // labelFormatDokumentuHandlowego
            // 
            this.labelFormatDokumentuHandlowego.AutoSize = true;
            this.labelFormatDokumentuHandlowego.Location = new System.Drawing.Point(39, 121);
            this.labelFormatDokumentuHandlowego.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelFormatDokumentuHandlowego.Name = "labelFormatDokumentuHandlowego";
            this.labelFormatDokumentuHandlowego.Size = new System.Drawing.Size(368, 17);
            this.labelFormatDokumentuHandlowego.TabIndex = 61;
            this.labelFormatDokumentuHandlowego.Text = "Format numeracji dok. handlowych (wyrażenie regularne)";
            // 
            // textBoxFormatDokumentuHandlowego
            // 
            this.textBoxFormatDokumentuHandlowego.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxFormatDokumentuHandlowego.Location = new System.Drawing.Point(413, 117);
            this.textBoxFormatDokumentuHandlowego.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxFormatDokumentuHandlowego.Name = "textBoxFormatDokumentuHandlowego";
            this.textBoxFormatDokumentuHandlowego.Size = new System.Drawing.Size(299, 22);
            this.textBoxFormatDokumentuHandlowego.TabIndex = 60;
            // 
            // labelIdentifyMaxPeriodInDays
            // 
            this.labelIdentifyMaxPeriodInDays.AutoSize = true;
            this.labelIdentifyMaxPeriodInDays.Location = new System.Drawing.Point(39, 87);
            this.labelIdentifyMaxPeriodInDays.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelIdentifyMaxPeriodInDays.Name = "labelIdentifyMaxPeriodInDays";
            this.labelIdentifyMaxPeriodInDays.Size = new System.Drawing.Size(338, 17);
            this.labelIdentifyMaxPeriodInDays.TabIndex = 35;
            this.labelIdentifyMaxPeriodInDays.Text = "Uwzględnij dokumenty / zamówienia z ostatnich (dni)";
            // 
            // comboBoxIdentifyMaxPeriodInDays
            // 
            this.comboBoxIdentifyMaxPeriodInDays.FormattingEnabled = true;
            this.comboBoxIdentifyMaxPeriodInDays.Items.AddRange(new object[] {
            "14",
            "30",
            "60",
            "90"});
            this.comboBoxIdentifyMaxPeriodInDays.Location = new System.Drawing.Point(413, 84);
            this.comboBoxIdentifyMaxPeriodInDays.Margin = new System.Windows.Forms.Padding(4);
            this.comboBoxIdentifyMaxPeriodInDays.Name = "comboBoxIdentifyMaxPeriodInDays";
            this.comboBoxIdentifyMaxPeriodInDays.Size = new System.Drawing.Size(160, 24);
            this.comboBoxIdentifyMaxPeriodInDays.TabIndex = 34;
            // 
            // checkBoxIdentifyByDokumentHandlowy
            // 
            this.checkBoxIdentifyByDokumentHandlowy.AutoSize = true;
            this.checkBoxIdentifyByDokumentHandlowy.Location = new System.Drawing.Point(11, 47);
            this.checkBoxIdentifyByDokumentHandlowy.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxIdentifyByDokumentHandlowy.Name = "checkBoxIdentifyByDokumentHandlowy";
            this.checkBoxIdentifyByDokumentHandlowy.Size = new System.Drawing.Size(401, 21);
            this.checkBoxIdentifyByDokumentHandlowy.TabIndex = 23;
            this.checkBoxIdentifyByDokumentHandlowy.Text = "Identyfikacja na podstawie numeru dokumentu handlowego";
            this.checkBoxIdentifyByDokumentHandlowy.UseVisualStyleBackColor = true;
            // 
            // checkBoxIdentifyByPersonalData
            // 
            this.checkBoxIdentifyByPersonalData.AutoSize = true;
            this.checkBoxIdentifyByPersonalData.Location = new System.Drawing.Point(11, 327);
            this.checkBoxIdentifyByPersonalData.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxIdentifyByPersonalData.Name = "checkBoxIdentifyByPersonalData";
            this.checkBoxIdentifyByPersonalData.Size = new System.Drawing.Size(278, 21);
            this.checkBoxIdentifyByPersonalData.TabIndex = 7;
            this.checkBoxIdentifyByPersonalData.Text = "Identyfikacja po danych osoby fizycznej";
            this.checkBoxIdentifyByPersonalData.UseVisualStyleBackColor = true;
            // 
            // checkBoxIdentifyByCompanyName
            // 
            this.checkBoxIdentifyByCompanyName.AutoSize = true;
            this.checkBoxIdentifyByCompanyName.Location = new System.Drawing.Point(11, 272);
            this.checkBoxIdentifyByCompanyName.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxIdentifyByCompanyName.Name = "checkBoxIdentifyByCompanyName";
            this.checkBoxIdentifyByCompanyName.Size = new System.Drawing.Size(251, 21);
            this.checkBoxIdentifyByCompanyName.TabIndex = 6;
            this.checkBoxIdentifyByCompanyName.Text = "Identyfikacja po pełnej nazwie firmy";
            this.checkBoxIdentifyByCompanyName.UseVisualStyleBackColor = true;
            // 
            // checkBoxIdentifyByAccountNumber
            // 
            this.checkBoxIdentifyByAccountNumber.AutoSize = true;
            this.checkBoxIdentifyByAccountNumber.Location = new System.Drawing.Point(11, 20);
            this.checkBoxIdentifyByAccountNumber.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxIdentifyByAccountNumber.Name = "checkBoxIdentifyByAccountNumber";
            this.checkBoxIdentifyByAccountNumber.Size = new System.Drawing.Size(326, 21);
            this.checkBoxIdentifyByAccountNumber.TabIndex = 3;
            this.checkBoxIdentifyByAccountNumber.Text = "Identyfikacja po numerze rachunku bankowego";
            this.checkBoxIdentifyByAccountNumber.UseVisualStyleBackColor = true;
            // 
            // tabPageContractorMapping
            // 
            this.tabPageContractorMapping.Controls.Add(this.labelInfoAkcja);
            this.tabPageContractorMapping.Controls.Add(this.labelInfoTypPodmiotu);
            this.tabPageContractorMapping.Controls.Add(this.ucContractorAccountMapping1);
            this.tabPageContractorMapping.Location = new System.Drawing.Point(4, 25);
            this.tabPageContractorMapping.Margin = new System.Windows.Forms.Padding(4);
            this.tabPageContractorMapping.Name = "tabPageContractorMapping";
            this.tabPageContractorMapping.Padding = new System.Windows.Forms.Padding(4);
            this.tabPageContractorMapping.Size = new System.Drawing.Size(871, 656);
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
            this.ucContractorAccountMapping1.Size = new System.Drawing.Size(862, 565);
            this.ucContractorAccountMapping1.TabIndex = 0;
            // 
            // panelBottom
            // 
            this.panelBottom.Controls.Add(this.buttonOK);
            this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBottom.Location = new System.Drawing.Point(0, 685);
            this.panelBottom.Margin = new System.Windows.Forms.Padding(4);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new System.Drawing.Size(879, 55);
            this.panelBottom.TabIndex = 1;
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(763, 12);
            this.buttonOK.Margin = new System.Windows.Forms.Padding(4);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(100, 28);
            this.buttonOK.TabIndex = 0;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            // 
            // labelInfoTypPodmiotu
            // 
            this.labelInfoTypPodmiotu.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelInfoTypPodmiotu.AutoSize = true;
            this.labelInfoTypPodmiotu.Location = new System.Drawing.Point(8, 626);
            this.labelInfoTypPodmiotu.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelInfoTypPodmiotu.Name = "labelInfoTypPodmiotu";
            this.labelInfoTypPodmiotu.Size = new System.Drawing.Size(435, 17);
            this.labelInfoTypPodmiotu.TabIndex = 5;
            this.labelInfoTypPodmiotu.Text = "Kolumna \"Typ podmiotu\": K - kontrahent (domyślnie); P - pracownik;";
            // 
            // labelInfoAkcja
            // 
            this.labelInfoAkcja.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelInfoAkcja.AutoSize = true;
            this.labelInfoAkcja.Location = new System.Drawing.Point(9, 587);
            this.labelInfoAkcja.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelInfoAkcja.Name = "labelInfoAkcja";
            this.labelInfoAkcja.Size = new System.Drawing.Size(787, 17);
            this.labelInfoAkcja.TabIndex = 6;
            this.labelInfoAkcja.Text = "Kolumna \"Akcja\": M - mapuj typ/opis operacji na kontrahenta z numerem konta / rac" +
    "hunku; P - pomiń operację przy imporcie";
            // 
            // FormNotifySettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(879, 740);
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
            this.tabPageContractorMapping.PerformLayout();
            this.panelBottom.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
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
        private System.Windows.Forms.TextBox textBoxKontoKontrahentowTechniczne;
        private System.Windows.Forms.Label labelKontoKontrachentowTechniczne;
        private System.Windows.Forms.TextBox textBoxKontoKontrahentowDostawcy;
        private System.Windows.Forms.Label labelKontoKontrahentowDostawcy;
        private System.Windows.Forms.TextBox textBoxKontoKontrahentowOdbiorcy;
        private System.Windows.Forms.Label labelKontoKontrahentowOdbiorcy;
        private System.Windows.Forms.Button buttonTestConnectivity;
        private System.Windows.Forms.ComboBox comboBoxBankStatementType;
        private System.Windows.Forms.CheckBox checkBoxCreateBankStatement;
        private System.Windows.Forms.TextBox textBoxBankStatementNumber;
        private System.Windows.Forms.Label labelBankStatementNumber;
        private System.Windows.Forms.CheckBox checkBoxImportOnlyPaymentDetails;
        private System.Windows.Forms.TabPage tabPagePartnerIdentification;
        private System.Windows.Forms.CheckBox checkBoxIdentifyByAccountNumber;
        private System.Windows.Forms.CheckBox checkBoxIdentifyByCompanyName;
        private System.Windows.Forms.CheckBox checkBoxIdentifyByPersonalData;
        private System.Windows.Forms.Label labelAssignGroupName;
        private System.Windows.Forms.TextBox textBoxAssignGroupName;
        private System.Windows.Forms.Label labelAssignStatusName;
        private System.Windows.Forms.TextBox textBoxAssignStatusName;
        private System.Windows.Forms.TabPage tabPageContractorMapping;
        private INotify.StatementExportNotify.UI.ucContractorAccountMapping ucContractorAccountMapping1;
        private System.Windows.Forms.TextBox textBoxTypDokumentu;
        private System.Windows.Forms.Label labelTypDokumentu;
        private System.Windows.Forms.TextBox textBoxDziennik;
        private System.Windows.Forms.Label labelDziennik;
        private System.Windows.Forms.TextBox textBoxTabelaKursuSymbol;
        private System.Windows.Forms.Label labelTabelaKursuSymbol;
        private System.Windows.Forms.Label labelTypKursu;
        private System.Windows.Forms.ComboBox comboBoxTypKursu;
        private System.Windows.Forms.TextBox textBoxKontoKsiegoweRachunkuBankowego;
        private System.Windows.Forms.Label labelKontoKsiegoweRachunkuBankowego;
        private System.Windows.Forms.TextBox textBoxImportAccountNo;
        private System.Windows.Forms.Label labelImportAccountNo;
        private System.Windows.Forms.TextBox textBoxNazwaTransakcji;
        private System.Windows.Forms.Label labelNazwaTransakcji;
        private System.Windows.Forms.TextBox textBoxBankStatementDescription;
        private System.Windows.Forms.Label labelBankStatementDescription;
        private System.Windows.Forms.CheckBox checkBoxImportWithoutAccountNo;
        private System.Windows.Forms.CheckBox checkBoxIdentifyByDokumentHandlowy;
        private System.Windows.Forms.Label labelIdentifyMaxPeriodInDays;
        private System.Windows.Forms.ComboBox comboBoxIdentifyMaxPeriodInDays;
        private System.Windows.Forms.Label labelFormatDokumentuHandlowego;
        private System.Windows.Forms.TextBox textBoxFormatDokumentuHandlowego;
        private System.Windows.Forms.TextBox textBoxCustomIdentifierFormat;
        private System.Windows.Forms.CheckBox checkBoxIdentifyByCustomIdentifier;
        private System.Windows.Forms.CheckBox checkBoxIdentifyByZamowienie;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBoxFormatZamowienia;
        private System.Windows.Forms.CheckBox checkBoxIdentifyByNIP;
        private System.Windows.Forms.CheckBox checkBoxIdentifyByCompanyNameShort;
        private System.Windows.Forms.CheckBox checkBoxIdentifyByEmail;
        private System.Windows.Forms.TextBox textBoxKontoPracownikow;
        private System.Windows.Forms.Label labelKontoPracownikow;
        private System.Windows.Forms.Label labelSQLScriptBeforeImportTransaction;
        private System.Windows.Forms.TextBox textBoxScriptSQLBeforeImportTransaction;
        private System.Windows.Forms.Label labelInfoTypPodmiotu;
        private System.Windows.Forms.Label labelInfoAkcja;
    }
}
