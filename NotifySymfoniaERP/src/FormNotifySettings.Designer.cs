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
            this.labelWersjaBazy = new System.Windows.Forms.Label();
            this.comboBoxWersjaBazy = new System.Windows.Forms.ComboBox();
            this.textBoxOperatorNazwa = new System.Windows.Forms.TextBox();
            this.labelOperatorNazwa = new System.Windows.Forms.Label();
            this.textBoxHost = new System.Windows.Forms.TextBox();
            this.labelHost = new System.Windows.Forms.Label();
            this.textBoxRokKsiegowy = new System.Windows.Forms.TextBox();
            this.labelRokKsiegowy = new System.Windows.Forms.Label();
            this.buttonTestConnectivity = new System.Windows.Forms.Button();
            this.textBoxUserLogin = new System.Windows.Forms.TextBox();
            this.textBoxUserPassword = new System.Windows.Forms.TextBox();
            this.textBoxDatabase = new System.Windows.Forms.TextBox();
            this.labelUserLogin = new System.Windows.Forms.Label();
            this.labelUserPassword = new System.Windows.Forms.Label();
            this.labelDatabase = new System.Windows.Forms.Label();
            this.tabPageImportSettings = new System.Windows.Forms.TabPage();
            this.labelAssignStatusNameDlaRozliczonych = new System.Windows.Forms.Label();
            this.textBoxAssignStatusNameDlaRozliczonych = new System.Windows.Forms.TextBox();
            this.labelWrzozecDokumenty = new System.Windows.Forms.Label();
            this.comboBoxWrzozecDokumentu = new System.Windows.Forms.ComboBox();
            this.textBoxSymbolDokumentu = new System.Windows.Forms.TextBox();
            this.labelSymbolDokumentu = new System.Windows.Forms.Label();
            this.labelAssignGroupName = new System.Windows.Forms.Label();
            this.textBoxAssignGroupName = new System.Windows.Forms.TextBox();
            this.labelAssignStatusName = new System.Windows.Forms.Label();
            this.textBoxAssignStatusName = new System.Windows.Forms.TextBox();
            this.textBoxTabelaKursuSymbol = new System.Windows.Forms.TextBox();
            this.labelTabelaKursuSymbol = new System.Windows.Forms.Label();
            this.labelTypKursu = new System.Windows.Forms.Label();
            this.comboBoxTypKursu = new System.Windows.Forms.ComboBox();
            this.checkBoxImportOnlyPaymentDetails = new System.Windows.Forms.CheckBox();
            this.textBoxBankStatementNumber = new System.Windows.Forms.TextBox();
            this.labelBankStatementNumber = new System.Windows.Forms.Label();
            this.comboBoxBankStatementType = new System.Windows.Forms.ComboBox();
            this.checkBoxCreateBankStatement = new System.Windows.Forms.CheckBox();
            this.checkBoxImportWithNoteData = new System.Windows.Forms.CheckBox();
            this.textBoxKontoKsiegowe = new System.Windows.Forms.TextBox();
            this.labelKontoKsiegowe = new System.Windows.Forms.Label();
            this.textBoxKontoKontrahentowTechniczne = new System.Windows.Forms.TextBox();
            this.labelKontoKontrahentowTechniczne = new System.Windows.Forms.Label();
            this.textBoxKontoKontrahentowDostawcy = new System.Windows.Forms.TextBox();
            this.labelKontoKontrahentowDostawcy = new System.Windows.Forms.Label();
            this.textBoxKontoKontrahentowOdbiorcy = new System.Windows.Forms.TextBox();
            this.labelKontoKontrahentowOdbiorcy = new System.Windows.Forms.Label();
            this.checkBoxImportOnTransactionDate = new System.Windows.Forms.CheckBox();
            this.checkBoxImportDebitTransactions = new System.Windows.Forms.CheckBox();
            this.checkBoxImportCreditTransactions = new System.Windows.Forms.CheckBox();
            this.tabPagePartnerIdentification = new System.Windows.Forms.TabPage();
            this.textBoxFormatDokumentuHandlowego = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.labelIdentifyMaxPeriodInDays = new System.Windows.Forms.Label();
            this.comboBoxIdentifyMaxPeriodInDays = new System.Windows.Forms.ComboBox();
            this.checkBoxIdentifyByDokumentHandlowy = new System.Windows.Forms.CheckBox();
            this.checkBoxIdentifyBySymbol = new System.Windows.Forms.CheckBox();
            this.checkBoxIdentifyByEmail = new System.Windows.Forms.CheckBox();
            this.checkBoxIdentifyByNIP = new System.Windows.Forms.CheckBox();
            this.checkBoxIdentifyByPersonalData = new System.Windows.Forms.CheckBox();
            this.checkBoxIdentifyByCompanyName = new System.Windows.Forms.CheckBox();
            this.checkBoxIdentifyByAccountNumber = new System.Windows.Forms.CheckBox();
            this.tabPageContractorMapping = new System.Windows.Forms.TabPage();
            this.ucContractorAccountMapping1 = new INotify.StatementExportNotify.UI.ucContractorAccountMapping();
            this.tabPageRozliczanieDokumentow = new System.Windows.Forms.TabPage();
            this.checkBoxRozliczajByKwota = new System.Windows.Forms.CheckBox();
            this.checkBoxRozliczajByDokumentHandlowy = new System.Windows.Forms.CheckBox();
            this.panelBottom = new System.Windows.Forms.Panel();
            this.buttonOK = new System.Windows.Forms.Button();
            this.textBoxKontoPracownikow = new System.Windows.Forms.TextBox();
            this.labelKontoPracownikow = new System.Windows.Forms.Label();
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
            this.tabControlSettings.Margin = new System.Windows.Forms.Padding(4);
            this.tabControlSettings.Name = "tabControlSettings";
            this.tabControlSettings.SelectedIndex = 0;
            this.tabControlSettings.Size = new System.Drawing.Size(820, 605);
            this.tabControlSettings.TabIndex = 0;
            // 
            // tabPageDatabase
            // 
            this.tabPageDatabase.Controls.Add(this.labelSQLScriptBeforeImportTransaction);
            this.tabPageDatabase.Controls.Add(this.textBoxScriptSQLBeforeImportTransaction);
            this.tabPageDatabase.Controls.Add(this.labelWersjaBazy);
            this.tabPageDatabase.Controls.Add(this.comboBoxWersjaBazy);
            this.tabPageDatabase.Controls.Add(this.textBoxOperatorNazwa);
            this.tabPageDatabase.Controls.Add(this.labelOperatorNazwa);
            this.tabPageDatabase.Controls.Add(this.textBoxHost);
            this.tabPageDatabase.Controls.Add(this.labelHost);
            this.tabPageDatabase.Controls.Add(this.textBoxRokKsiegowy);
            this.tabPageDatabase.Controls.Add(this.labelRokKsiegowy);
            this.tabPageDatabase.Controls.Add(this.buttonTestConnectivity);
            this.tabPageDatabase.Controls.Add(this.textBoxUserLogin);
            this.tabPageDatabase.Controls.Add(this.textBoxUserPassword);
            this.tabPageDatabase.Controls.Add(this.textBoxDatabase);
            this.tabPageDatabase.Controls.Add(this.labelUserLogin);
            this.tabPageDatabase.Controls.Add(this.labelUserPassword);
            this.tabPageDatabase.Controls.Add(this.labelDatabase);
            this.tabPageDatabase.Location = new System.Drawing.Point(4, 25);
            this.tabPageDatabase.Margin = new System.Windows.Forms.Padding(4);
            this.tabPageDatabase.Name = "tabPageDatabase";
            this.tabPageDatabase.Padding = new System.Windows.Forms.Padding(4);
            this.tabPageDatabase.Size = new System.Drawing.Size(812, 576);
            this.tabPageDatabase.TabIndex = 0;
            this.tabPageDatabase.Text = "Ustawienia bazy";
            this.tabPageDatabase.UseVisualStyleBackColor = true;
            // 
            // labelSQLScriptBeforeImportTransaction
            // 
            this.labelSQLScriptBeforeImportTransaction.AutoSize = true;
            this.labelSQLScriptBeforeImportTransaction.Location = new System.Drawing.Point(17, 379);
            this.labelSQLScriptBeforeImportTransaction.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelSQLScriptBeforeImportTransaction.Name = "labelSQLScriptBeforeImportTransaction";
            this.labelSQLScriptBeforeImportTransaction.Size = new System.Drawing.Size(240, 17);
            this.labelSQLScriptBeforeImportTransaction.TabIndex = 30;
            this.labelSQLScriptBeforeImportTransaction.Text = "Skrypt SQL przed importem operacji:";
            // 
            // textBoxScriptSQLBeforeImportTransaction
            // 
            this.textBoxScriptSQLBeforeImportTransaction.AcceptsReturn = true;
            this.textBoxScriptSQLBeforeImportTransaction.AcceptsTab = true;
            this.textBoxScriptSQLBeforeImportTransaction.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxScriptSQLBeforeImportTransaction.Location = new System.Drawing.Point(21, 399);
            this.textBoxScriptSQLBeforeImportTransaction.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxScriptSQLBeforeImportTransaction.Multiline = true;
            this.textBoxScriptSQLBeforeImportTransaction.Name = "textBoxScriptSQLBeforeImportTransaction";
            this.textBoxScriptSQLBeforeImportTransaction.Size = new System.Drawing.Size(763, 165);
            this.textBoxScriptSQLBeforeImportTransaction.TabIndex = 29;
            // 
            // labelWersjaBazy
            // 
            this.labelWersjaBazy.AutoSize = true;
            this.labelWersjaBazy.Location = new System.Drawing.Point(335, 219);
            this.labelWersjaBazy.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelWersjaBazy.Name = "labelWersjaBazy";
            this.labelWersjaBazy.Size = new System.Drawing.Size(86, 17);
            this.labelWersjaBazy.TabIndex = 18;
            this.labelWersjaBazy.Text = "Wersja bazy";
            // 
            // comboBoxWersjaBazy
            // 
            this.comboBoxWersjaBazy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxWersjaBazy.FormattingEnabled = true;
            this.comboBoxWersjaBazy.Items.AddRange(new object[] {
            "nowsza",
            "<2020.1",
            "2018",
            "2017"});
            this.comboBoxWersjaBazy.Location = new System.Drawing.Point(335, 238);
            this.comboBoxWersjaBazy.Margin = new System.Windows.Forms.Padding(4);
            this.comboBoxWersjaBazy.Name = "comboBoxWersjaBazy";
            this.comboBoxWersjaBazy.Size = new System.Drawing.Size(267, 24);
            this.comboBoxWersjaBazy.TabIndex = 17;
            // 
            // textBoxOperatorNazwa
            // 
            this.textBoxOperatorNazwa.Location = new System.Drawing.Point(21, 239);
            this.textBoxOperatorNazwa.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxOperatorNazwa.Name = "textBoxOperatorNazwa";
            this.textBoxOperatorNazwa.Size = new System.Drawing.Size(263, 22);
            this.textBoxOperatorNazwa.TabIndex = 16;
            // 
            // labelOperatorNazwa
            // 
            this.labelOperatorNazwa.AutoSize = true;
            this.labelOperatorNazwa.Location = new System.Drawing.Point(21, 219);
            this.labelOperatorNazwa.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelOperatorNazwa.Name = "labelOperatorNazwa";
            this.labelOperatorNazwa.Size = new System.Drawing.Size(160, 17);
            this.labelOperatorNazwa.TabIndex = 15;
            this.labelOperatorNazwa.Text = "Nazwa operatora (login)";
            // 
            // textBoxHost
            // 
            this.textBoxHost.Location = new System.Drawing.Point(21, 36);
            this.textBoxHost.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxHost.Name = "textBoxHost";
            this.textBoxHost.Size = new System.Drawing.Size(267, 22);
            this.textBoxHost.TabIndex = 14;
            // 
            // labelHost
            // 
            this.labelHost.AutoSize = true;
            this.labelHost.Location = new System.Drawing.Point(21, 10);
            this.labelHost.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelHost.Name = "labelHost";
            this.labelHost.Size = new System.Drawing.Size(37, 17);
            this.labelHost.TabIndex = 13;
            this.labelHost.Text = "Host";
            // 
            // textBoxRokKsiegowy
            // 
            this.textBoxRokKsiegowy.Location = new System.Drawing.Point(21, 167);
            this.textBoxRokKsiegowy.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxRokKsiegowy.Name = "textBoxRokKsiegowy";
            this.textBoxRokKsiegowy.Size = new System.Drawing.Size(93, 22);
            this.textBoxRokKsiegowy.TabIndex = 12;
            // 
            // labelRokKsiegowy
            // 
            this.labelRokKsiegowy.AutoSize = true;
            this.labelRokKsiegowy.Location = new System.Drawing.Point(21, 148);
            this.labelRokKsiegowy.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelRokKsiegowy.Name = "labelRokKsiegowy";
            this.labelRokKsiegowy.Size = new System.Drawing.Size(94, 17);
            this.labelRokKsiegowy.TabIndex = 11;
            this.labelRokKsiegowy.Text = "Rok księgowy";
            // 
            // buttonTestConnectivity
            // 
            this.buttonTestConnectivity.Location = new System.Drawing.Point(21, 294);
            this.buttonTestConnectivity.Margin = new System.Windows.Forms.Padding(4);
            this.buttonTestConnectivity.Name = "buttonTestConnectivity";
            this.buttonTestConnectivity.Size = new System.Drawing.Size(187, 28);
            this.buttonTestConnectivity.TabIndex = 8;
            this.buttonTestConnectivity.Text = "Testuj połączenie";
            this.buttonTestConnectivity.UseVisualStyleBackColor = true;
            this.buttonTestConnectivity.Click += new System.EventHandler(this.buttonTestConnectivity_Click);
            // 
            // textBoxUserLogin
            // 
            this.textBoxUserLogin.Location = new System.Drawing.Point(21, 96);
            this.textBoxUserLogin.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxUserLogin.Name = "textBoxUserLogin";
            this.textBoxUserLogin.Size = new System.Drawing.Size(267, 22);
            this.textBoxUserLogin.TabIndex = 5;
            // 
            // textBoxUserPassword
            // 
            this.textBoxUserPassword.Location = new System.Drawing.Point(335, 96);
            this.textBoxUserPassword.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxUserPassword.Name = "textBoxUserPassword";
            this.textBoxUserPassword.PasswordChar = '*';
            this.textBoxUserPassword.Size = new System.Drawing.Size(267, 22);
            this.textBoxUserPassword.TabIndex = 7;
            // 
            // textBoxDatabase
            // 
            this.textBoxDatabase.Location = new System.Drawing.Point(335, 36);
            this.textBoxDatabase.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxDatabase.Name = "textBoxDatabase";
            this.textBoxDatabase.Size = new System.Drawing.Size(267, 22);
            this.textBoxDatabase.TabIndex = 3;
            // 
            // labelUserLogin
            // 
            this.labelUserLogin.AutoSize = true;
            this.labelUserLogin.Location = new System.Drawing.Point(21, 76);
            this.labelUserLogin.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelUserLogin.Name = "labelUserLogin";
            this.labelUserLogin.Size = new System.Drawing.Size(43, 17);
            this.labelUserLogin.TabIndex = 4;
            this.labelUserLogin.Text = "Login";
            // 
            // labelUserPassword
            // 
            this.labelUserPassword.AutoSize = true;
            this.labelUserPassword.Location = new System.Drawing.Point(335, 76);
            this.labelUserPassword.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelUserPassword.Name = "labelUserPassword";
            this.labelUserPassword.Size = new System.Drawing.Size(44, 17);
            this.labelUserPassword.TabIndex = 6;
            this.labelUserPassword.Text = "Hasło";
            // 
            // labelDatabase
            // 
            this.labelDatabase.AutoSize = true;
            this.labelDatabase.Location = new System.Drawing.Point(335, 10);
            this.labelDatabase.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelDatabase.Name = "labelDatabase";
            this.labelDatabase.Size = new System.Drawing.Size(90, 17);
            this.labelDatabase.TabIndex = 2;
            this.labelDatabase.Text = "Baza danych";
            // 
            // tabPageImportSettings
            // 
            this.tabPageImportSettings.Controls.Add(this.textBoxKontoPracownikow);
            this.tabPageImportSettings.Controls.Add(this.labelKontoPracownikow);
            this.tabPageImportSettings.Controls.Add(this.labelAssignStatusNameDlaRozliczonych);
            this.tabPageImportSettings.Controls.Add(this.textBoxAssignStatusNameDlaRozliczonych);
            this.tabPageImportSettings.Controls.Add(this.labelWrzozecDokumenty);
            this.tabPageImportSettings.Controls.Add(this.comboBoxWrzozecDokumentu);
            this.tabPageImportSettings.Controls.Add(this.textBoxSymbolDokumentu);
            this.tabPageImportSettings.Controls.Add(this.labelSymbolDokumentu);
            this.tabPageImportSettings.Controls.Add(this.labelAssignGroupName);
            this.tabPageImportSettings.Controls.Add(this.textBoxAssignGroupName);
            this.tabPageImportSettings.Controls.Add(this.labelAssignStatusName);
            this.tabPageImportSettings.Controls.Add(this.textBoxAssignStatusName);
            this.tabPageImportSettings.Controls.Add(this.textBoxTabelaKursuSymbol);
            this.tabPageImportSettings.Controls.Add(this.labelTabelaKursuSymbol);
            this.tabPageImportSettings.Controls.Add(this.labelTypKursu);
            this.tabPageImportSettings.Controls.Add(this.comboBoxTypKursu);
            this.tabPageImportSettings.Controls.Add(this.checkBoxImportOnlyPaymentDetails);
            this.tabPageImportSettings.Controls.Add(this.textBoxBankStatementNumber);
            this.tabPageImportSettings.Controls.Add(this.labelBankStatementNumber);
            this.tabPageImportSettings.Controls.Add(this.comboBoxBankStatementType);
            this.tabPageImportSettings.Controls.Add(this.checkBoxCreateBankStatement);
            this.tabPageImportSettings.Controls.Add(this.checkBoxImportWithNoteData);
            this.tabPageImportSettings.Controls.Add(this.textBoxKontoKsiegowe);
            this.tabPageImportSettings.Controls.Add(this.labelKontoKsiegowe);
            this.tabPageImportSettings.Controls.Add(this.textBoxKontoKontrahentowTechniczne);
            this.tabPageImportSettings.Controls.Add(this.labelKontoKontrahentowTechniczne);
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
            this.tabPageImportSettings.Size = new System.Drawing.Size(812, 576);
            this.tabPageImportSettings.TabIndex = 1;
            this.tabPageImportSettings.Text = "Ustawienia importu";
            this.tabPageImportSettings.UseVisualStyleBackColor = true;
            // 
            // labelAssignStatusNameDlaRozliczonych
            // 
            this.labelAssignStatusNameDlaRozliczonych.AutoSize = true;
            this.labelAssignStatusNameDlaRozliczonych.Location = new System.Drawing.Point(11, 498);
            this.labelAssignStatusNameDlaRozliczonych.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelAssignStatusNameDlaRozliczonych.Name = "labelAssignStatusNameDlaRozliczonych";
            this.labelAssignStatusNameDlaRozliczonych.Size = new System.Drawing.Size(346, 17);
            this.labelAssignStatusNameDlaRozliczonych.TabIndex = 59;
            this.labelAssignStatusNameDlaRozliczonych.Text = "Nadaj podany status po rozliczeniu operacji bankowej";
            // 
            // textBoxAssignStatusNameDlaRozliczonych
            // 
            this.textBoxAssignStatusNameDlaRozliczonych.Location = new System.Drawing.Point(363, 495);
            this.textBoxAssignStatusNameDlaRozliczonych.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxAssignStatusNameDlaRozliczonych.Name = "textBoxAssignStatusNameDlaRozliczonych";
            this.textBoxAssignStatusNameDlaRozliczonych.Size = new System.Drawing.Size(425, 22);
            this.textBoxAssignStatusNameDlaRozliczonych.TabIndex = 58;
            // 
            // labelWrzozecDokumenty
            // 
            this.labelWrzozecDokumenty.AutoSize = true;
            this.labelWrzozecDokumenty.Location = new System.Drawing.Point(11, 196);
            this.labelWrzozecDokumenty.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelWrzozecDokumenty.Name = "labelWrzozecDokumenty";
            this.labelWrzozecDokumenty.Size = new System.Drawing.Size(197, 17);
            this.labelWrzozecDokumenty.TabIndex = 57;
            this.labelWrzozecDokumenty.Text = "Charakter (rodzaj) dokumentu";
            // 
            // comboBoxWrzozecDokumentu
            // 
            this.comboBoxWrzozecDokumentu.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxWrzozecDokumentu.FormattingEnabled = true;
            this.comboBoxWrzozecDokumentu.Items.AddRange(new object[] {
            "WB",
            "WBW",
            "RK",
            "RKW"});
            this.comboBoxWrzozecDokumentu.Location = new System.Drawing.Point(239, 192);
            this.comboBoxWrzozecDokumentu.Margin = new System.Windows.Forms.Padding(4);
            this.comboBoxWrzozecDokumentu.Name = "comboBoxWrzozecDokumentu";
            this.comboBoxWrzozecDokumentu.Size = new System.Drawing.Size(103, 24);
            this.comboBoxWrzozecDokumentu.TabIndex = 56;
            // 
            // textBoxSymbolDokumentu
            // 
            this.textBoxSymbolDokumentu.Location = new System.Drawing.Point(540, 192);
            this.textBoxSymbolDokumentu.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxSymbolDokumentu.Name = "textBoxSymbolDokumentu";
            this.textBoxSymbolDokumentu.Size = new System.Drawing.Size(249, 22);
            this.textBoxSymbolDokumentu.TabIndex = 51;
            // 
            // labelSymbolDokumentu
            // 
            this.labelSymbolDokumentu.AutoSize = true;
            this.labelSymbolDokumentu.Location = new System.Drawing.Point(360, 196);
            this.labelSymbolDokumentu.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelSymbolDokumentu.Name = "labelSymbolDokumentu";
            this.labelSymbolDokumentu.Size = new System.Drawing.Size(173, 17);
            this.labelSymbolDokumentu.TabIndex = 50;
            this.labelSymbolDokumentu.Text = "Symbol (skrót) dokumentu";
            // 
            // labelAssignGroupName
            // 
            this.labelAssignGroupName.AutoSize = true;
            this.labelAssignGroupName.Location = new System.Drawing.Point(11, 530);
            this.labelAssignGroupName.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelAssignGroupName.Name = "labelAssignGroupName";
            this.labelAssignGroupName.Size = new System.Drawing.Size(348, 17);
            this.labelAssignGroupName.TabIndex = 49;
            this.labelAssignGroupName.Text = "Przypisz podaną grupę po imporcie operacji bankowej";
            // 
            // textBoxAssignGroupName
            // 
            this.textBoxAssignGroupName.Location = new System.Drawing.Point(363, 527);
            this.textBoxAssignGroupName.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxAssignGroupName.Name = "textBoxAssignGroupName";
            this.textBoxAssignGroupName.Size = new System.Drawing.Size(425, 22);
            this.textBoxAssignGroupName.TabIndex = 48;
            // 
            // labelAssignStatusName
            // 
            this.labelAssignStatusName.AutoSize = true;
            this.labelAssignStatusName.Location = new System.Drawing.Point(11, 463);
            this.labelAssignStatusName.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelAssignStatusName.Name = "labelAssignStatusName";
            this.labelAssignStatusName.Size = new System.Drawing.Size(332, 17);
            this.labelAssignStatusName.TabIndex = 47;
            this.labelAssignStatusName.Text = "Nadaj podany status po imporcie operacji bankowej";
            // 
            // textBoxAssignStatusName
            // 
            this.textBoxAssignStatusName.Location = new System.Drawing.Point(363, 459);
            this.textBoxAssignStatusName.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxAssignStatusName.Name = "textBoxAssignStatusName";
            this.textBoxAssignStatusName.Size = new System.Drawing.Size(425, 22);
            this.textBoxAssignStatusName.TabIndex = 46;
            // 
            // textBoxTabelaKursuSymbol
            // 
            this.textBoxTabelaKursuSymbol.Location = new System.Drawing.Point(239, 261);
            this.textBoxTabelaKursuSymbol.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxTabelaKursuSymbol.Name = "textBoxTabelaKursuSymbol";
            this.textBoxTabelaKursuSymbol.Size = new System.Drawing.Size(292, 22);
            this.textBoxTabelaKursuSymbol.TabIndex = 35;
            // 
            // labelTabelaKursuSymbol
            // 
            this.labelTabelaKursuSymbol.AutoSize = true;
            this.labelTabelaKursuSymbol.Location = new System.Drawing.Point(9, 265);
            this.labelTabelaKursuSymbol.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelTabelaKursuSymbol.Name = "labelTabelaKursuSymbol";
            this.labelTabelaKursuSymbol.Size = new System.Drawing.Size(151, 17);
            this.labelTabelaKursuSymbol.TabIndex = 34;
            this.labelTabelaKursuSymbol.Text = "Symbol tabeli kursowej";
            // 
            // labelTypKursu
            // 
            this.labelTypKursu.AutoSize = true;
            this.labelTypKursu.Location = new System.Drawing.Point(9, 231);
            this.labelTypKursu.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelTypKursu.Name = "labelTypKursu";
            this.labelTypKursu.Size = new System.Drawing.Size(220, 17);
            this.labelTypKursu.TabIndex = 33;
            this.labelTypKursu.Text = "Typ kursu dla operacji w walutach";
            // 
            // comboBoxTypKursu
            // 
            this.comboBoxTypKursu.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTypKursu.FormattingEnabled = true;
            this.comboBoxTypKursu.Items.AddRange(new object[] {
            "Kupna",
            "Sprzedaży",
            "Średni"});
            this.comboBoxTypKursu.Location = new System.Drawing.Point(239, 228);
            this.comboBoxTypKursu.Margin = new System.Windows.Forms.Padding(4);
            this.comboBoxTypKursu.Name = "comboBoxTypKursu";
            this.comboBoxTypKursu.Size = new System.Drawing.Size(219, 24);
            this.comboBoxTypKursu.TabIndex = 32;
            // 
            // checkBoxImportOnlyPaymentDetails
            // 
            this.checkBoxImportOnlyPaymentDetails.AutoSize = true;
            this.checkBoxImportOnlyPaymentDetails.Location = new System.Drawing.Point(12, 396);
            this.checkBoxImportOnlyPaymentDetails.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxImportOnlyPaymentDetails.Name = "checkBoxImportOnlyPaymentDetails";
            this.checkBoxImportOnlyPaymentDetails.Size = new System.Drawing.Size(361, 21);
            this.checkBoxImportOnlyPaymentDetails.TabIndex = 27;
            this.checkBoxImportOnlyPaymentDetails.Text = "Importuj do pola 'tytułem' jedynie szczegóły płatności";
            this.checkBoxImportOnlyPaymentDetails.UseVisualStyleBackColor = true;
            // 
            // textBoxBankStatementNumber
            // 
            this.textBoxBankStatementNumber.Location = new System.Drawing.Point(431, 144);
            this.textBoxBankStatementNumber.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxBankStatementNumber.Name = "textBoxBankStatementNumber";
            this.textBoxBankStatementNumber.Size = new System.Drawing.Size(357, 22);
            this.textBoxBankStatementNumber.TabIndex = 26;
            // 
            // labelBankStatementNumber
            // 
            this.labelBankStatementNumber.AutoSize = true;
            this.labelBankStatementNumber.Location = new System.Drawing.Point(8, 148);
            this.labelBankStatementNumber.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelBankStatementNumber.Name = "labelBankStatementNumber";
            this.labelBankStatementNumber.Size = new System.Drawing.Size(403, 17);
            this.labelBankStatementNumber.TabIndex = 25;
            this.labelBankStatementNumber.Text = "Nazwa generowanego wyciągu bankowego / raportu kasowego";
            // 
            // comboBoxBankStatementType
            // 
            this.comboBoxBankStatementType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxBankStatementType.FormattingEnabled = true;
            this.comboBoxBankStatementType.Items.AddRange(new object[] {
            "dzienne",
            "miesięczne"});
            this.comboBoxBankStatementType.Location = new System.Drawing.Point(496, 85);
            this.comboBoxBankStatementType.Margin = new System.Windows.Forms.Padding(4);
            this.comboBoxBankStatementType.Name = "comboBoxBankStatementType";
            this.comboBoxBankStatementType.Size = new System.Drawing.Size(292, 24);
            this.comboBoxBankStatementType.TabIndex = 24;
            this.comboBoxBankStatementType.SelectedIndexChanged += new System.EventHandler(this.comboBoxBankStatementType_SelectedIndexChanged);
            // 
            // checkBoxCreateBankStatement
            // 
            this.checkBoxCreateBankStatement.AutoSize = true;
            this.checkBoxCreateBankStatement.Checked = true;
            this.checkBoxCreateBankStatement.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxCreateBankStatement.Enabled = false;
            this.checkBoxCreateBankStatement.Location = new System.Drawing.Point(11, 87);
            this.checkBoxCreateBankStatement.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxCreateBankStatement.Name = "checkBoxCreateBankStatement";
            this.checkBoxCreateBankStatement.Size = new System.Drawing.Size(465, 21);
            this.checkBoxCreateBankStatement.TabIndex = 23;
            this.checkBoxCreateBankStatement.Text = "Utwórz wyciągi bankowe / raporty kasowe dla importowanych operacji";
            this.checkBoxCreateBankStatement.UseVisualStyleBackColor = true;
            // 
            // checkBoxImportWithNoteData
            // 
            this.checkBoxImportWithNoteData.AutoSize = true;
            this.checkBoxImportWithNoteData.Location = new System.Drawing.Point(12, 425);
            this.checkBoxImportWithNoteData.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxImportWithNoteData.Name = "checkBoxImportWithNoteData";
            this.checkBoxImportWithNoteData.Size = new System.Drawing.Size(569, 21);
            this.checkBoxImportWithNoteData.TabIndex = 22;
            this.checkBoxImportWithNoteData.Text = "Importuj opisy i konta rozliczeniowe dla pozycji wyciągu z notatek (tylko import ręczny)";
            this.checkBoxImportWithNoteData.UseVisualStyleBackColor = true;
            // 
            // textBoxKontoKsiegowe
            // 
            this.textBoxKontoKsiegowe.Location = new System.Drawing.Point(236, 362);
            this.textBoxKontoKsiegowe.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxKontoKsiegowe.Name = "textBoxKontoKsiegowe";
            this.textBoxKontoKsiegowe.Size = new System.Drawing.Size(132, 22);
            this.textBoxKontoKsiegowe.TabIndex = 21;
            // 
            // labelKontoKsiegowe
            // 
            this.labelKontoKsiegowe.AutoSize = true;
            this.labelKontoKsiegowe.Location = new System.Drawing.Point(9, 366);
            this.labelKontoKsiegowe.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelKontoKsiegowe.Name = "labelKontoKsiegowe";
            this.labelKontoKsiegowe.Size = new System.Drawing.Size(149, 17);
            this.labelKontoKsiegowe.TabIndex = 20;
            this.labelKontoKsiegowe.Text = "Konto rachunku / kasy";
            // 
            // textBoxKontoKontrahentowTechniczne
            // 
            this.textBoxKontoKontrahentowTechniczne.Location = new System.Drawing.Point(237, 326);
            this.textBoxKontoKontrahentowTechniczne.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxKontoKontrahentowTechniczne.Name = "textBoxKontoKontrahentowTechniczne";
            this.textBoxKontoKontrahentowTechniczne.Size = new System.Drawing.Size(132, 22);
            this.textBoxKontoKontrahentowTechniczne.TabIndex = 19;
            // 
            // labelKontoKontrahentowTechniczne
            // 
            this.labelKontoKontrahentowTechniczne.AutoSize = true;
            this.labelKontoKontrahentowTechniczne.Location = new System.Drawing.Point(11, 330);
            this.labelKontoKontrahentowTechniczne.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelKontoKontrahentowTechniczne.Name = "labelKontoKontrahentowTechniczne";
            this.labelKontoKontrahentowTechniczne.Size = new System.Drawing.Size(206, 17);
            this.labelKontoKontrahentowTechniczne.TabIndex = 18;
            this.labelKontoKontrahentowTechniczne.Text = "Konto techniczne kontrahentów";
            // 
            // textBoxKontoKontrahentowDostawcy
            // 
            this.textBoxKontoKontrahentowDostawcy.Location = new System.Drawing.Point(655, 293);
            this.textBoxKontoKontrahentowDostawcy.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxKontoKontrahentowDostawcy.Name = "textBoxKontoKontrahentowDostawcy";
            this.textBoxKontoKontrahentowDostawcy.Size = new System.Drawing.Size(132, 22);
            this.textBoxKontoKontrahentowDostawcy.TabIndex = 17;
            // 
            // labelKontoKontrahentowDostawcy
            // 
            this.labelKontoKontrahentowDostawcy.AutoSize = true;
            this.labelKontoKontrahentowDostawcy.Location = new System.Drawing.Point(428, 297);
            this.labelKontoKontrahentowDostawcy.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelKontoKontrahentowDostawcy.Name = "labelKontoKontrahentowDostawcy";
            this.labelKontoKontrahentowDostawcy.Size = new System.Drawing.Size(206, 17);
            this.labelKontoKontrahentowDostawcy.TabIndex = 16;
            this.labelKontoKontrahentowDostawcy.Text = "Konto kontrahentów (dostawcy)";
            // 
            // textBoxKontoKontrahentowOdbiorcy
            // 
            this.textBoxKontoKontrahentowOdbiorcy.Location = new System.Drawing.Point(237, 293);
            this.textBoxKontoKontrahentowOdbiorcy.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxKontoKontrahentowOdbiorcy.Name = "textBoxKontoKontrahentowOdbiorcy";
            this.textBoxKontoKontrahentowOdbiorcy.Size = new System.Drawing.Size(132, 22);
            this.textBoxKontoKontrahentowOdbiorcy.TabIndex = 15;
            // 
            // labelKontoKontrahentowOdbiorcy
            // 
            this.labelKontoKontrahentowOdbiorcy.AutoSize = true;
            this.labelKontoKontrahentowOdbiorcy.Location = new System.Drawing.Point(11, 297);
            this.labelKontoKontrahentowOdbiorcy.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelKontoKontrahentowOdbiorcy.Name = "labelKontoKontrahentowOdbiorcy";
            this.labelKontoKontrahentowOdbiorcy.Size = new System.Drawing.Size(202, 17);
            this.labelKontoKontrahentowOdbiorcy.TabIndex = 14;
            this.labelKontoKontrahentowOdbiorcy.Text = "Konto kontrahentów (odbiorcy)";
            // 
            // checkBoxImportOnTransactionDate
            // 
            this.checkBoxImportOnTransactionDate.AutoSize = true;
            this.checkBoxImportOnTransactionDate.Location = new System.Drawing.Point(11, 116);
            this.checkBoxImportOnTransactionDate.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxImportOnTransactionDate.Name = "checkBoxImportOnTransactionDate";
            this.checkBoxImportOnTransactionDate.Size = new System.Drawing.Size(659, 21);
            this.checkBoxImportOnTransactionDate.TabIndex = 2;
            this.checkBoxImportOnTransactionDate.Text = "Utwórz dzienny wyciąg bankowy / raport kasowy na datę księgowania operacji finansowej (zalecane)";
            this.checkBoxImportOnTransactionDate.UseVisualStyleBackColor = true;
            // 
            // checkBoxImportDebitTransactions
            // 
            this.checkBoxImportDebitTransactions.AutoSize = true;
            this.checkBoxImportDebitTransactions.Location = new System.Drawing.Point(11, 48);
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
            this.checkBoxImportCreditTransactions.Location = new System.Drawing.Point(11, 21);
            this.checkBoxImportCreditTransactions.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxImportCreditTransactions.Name = "checkBoxImportCreditTransactions";
            this.checkBoxImportCreditTransactions.Size = new System.Drawing.Size(203, 21);
            this.checkBoxImportCreditTransactions.TabIndex = 0;
            this.checkBoxImportCreditTransactions.Text = "Importuj transakcje uznania";
            this.checkBoxImportCreditTransactions.UseVisualStyleBackColor = true;
            // 
            // tabPagePartnerIdentification
            // 
            this.tabPagePartnerIdentification.Controls.Add(this.textBoxFormatDokumentuHandlowego);
            this.tabPagePartnerIdentification.Controls.Add(this.label3);
            this.tabPagePartnerIdentification.Controls.Add(this.labelIdentifyMaxPeriodInDays);
            this.tabPagePartnerIdentification.Controls.Add(this.comboBoxIdentifyMaxPeriodInDays);
            this.tabPagePartnerIdentification.Controls.Add(this.checkBoxIdentifyByDokumentHandlowy);
            this.tabPagePartnerIdentification.Controls.Add(this.checkBoxIdentifyBySymbol);
            this.tabPagePartnerIdentification.Controls.Add(this.checkBoxIdentifyByEmail);
            this.tabPagePartnerIdentification.Controls.Add(this.checkBoxIdentifyByNIP);
            this.tabPagePartnerIdentification.Controls.Add(this.checkBoxIdentifyByPersonalData);
            this.tabPagePartnerIdentification.Controls.Add(this.checkBoxIdentifyByCompanyName);
            this.tabPagePartnerIdentification.Controls.Add(this.checkBoxIdentifyByAccountNumber);
            this.tabPagePartnerIdentification.Location = new System.Drawing.Point(4, 25);
            this.tabPagePartnerIdentification.Margin = new System.Windows.Forms.Padding(4);
            this.tabPagePartnerIdentification.Name = "tabPagePartnerIdentification";
            this.tabPagePartnerIdentification.Padding = new System.Windows.Forms.Padding(4);
            this.tabPagePartnerIdentification.Size = new System.Drawing.Size(812, 576);
            this.tabPagePartnerIdentification.TabIndex = 3;
            this.tabPagePartnerIdentification.Text = "Identyfikacja kontrahentów";
            this.tabPagePartnerIdentification.UseVisualStyleBackColor = true;
            // 
            // textBoxFormatDokumentuHandlowego
            // 
            this.textBoxFormatDokumentuHandlowego.Location = new System.Drawing.Point(497, 118);
            this.textBoxFormatDokumentuHandlowego.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxFormatDokumentuHandlowego.Name = "textBoxFormatDokumentuHandlowego";
            this.textBoxFormatDokumentuHandlowego.Size = new System.Drawing.Size(241, 22);
            this.textBoxFormatDokumentuHandlowego.TabIndex = 81;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(29, 122);
            this.label3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(454, 17);
            this.label3.TabIndex = 80;
            this.label3.Text = "Format numeracji dok. handlowych (wyrażenie regularne) (opcjonalnie)";
            // 
            // labelIdentifyMaxPeriodInDays
            // 
            this.labelIdentifyMaxPeriodInDays.AutoSize = true;
            this.labelIdentifyMaxPeriodInDays.Location = new System.Drawing.Point(29, 85);
            this.labelIdentifyMaxPeriodInDays.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelIdentifyMaxPeriodInDays.Name = "labelIdentifyMaxPeriodInDays";
            this.labelIdentifyMaxPeriodInDays.Size = new System.Drawing.Size(253, 17);
            this.labelIdentifyMaxPeriodInDays.TabIndex = 79;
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
            this.comboBoxIdentifyMaxPeriodInDays.Location = new System.Drawing.Point(317, 81);
            this.comboBoxIdentifyMaxPeriodInDays.Margin = new System.Windows.Forms.Padding(4);
            this.comboBoxIdentifyMaxPeriodInDays.Name = "comboBoxIdentifyMaxPeriodInDays";
            this.comboBoxIdentifyMaxPeriodInDays.Size = new System.Drawing.Size(160, 24);
            this.comboBoxIdentifyMaxPeriodInDays.TabIndex = 78;
            // 
            // checkBoxIdentifyByDokumentHandlowy
            // 
            this.checkBoxIdentifyByDokumentHandlowy.AutoSize = true;
            this.checkBoxIdentifyByDokumentHandlowy.Location = new System.Drawing.Point(11, 47);
            this.checkBoxIdentifyByDokumentHandlowy.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxIdentifyByDokumentHandlowy.Name = "checkBoxIdentifyByDokumentHandlowy";
            this.checkBoxIdentifyByDokumentHandlowy.Size = new System.Drawing.Size(401, 21);
            this.checkBoxIdentifyByDokumentHandlowy.TabIndex = 77;
            this.checkBoxIdentifyByDokumentHandlowy.Text = "Identyfikacja na podstawie numeru dokumentu handlowego";
            this.checkBoxIdentifyByDokumentHandlowy.UseVisualStyleBackColor = true;
            // 
            // checkBoxIdentifyBySymbol
            // 
            this.checkBoxIdentifyBySymbol.AutoSize = true;
            this.checkBoxIdentifyBySymbol.Location = new System.Drawing.Point(11, 252);
            this.checkBoxIdentifyBySymbol.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxIdentifyBySymbol.Name = "checkBoxIdentifyBySymbol";
            this.checkBoxIdentifyBySymbol.Size = new System.Drawing.Size(319, 21);
            this.checkBoxIdentifyBySymbol.TabIndex = 76;
            this.checkBoxIdentifyBySymbol.Text = "Identyfikacja po symbolu (kodzie) kontrahenta";
            this.checkBoxIdentifyBySymbol.UseVisualStyleBackColor = true;
            // 
            // checkBoxIdentifyByEmail
            // 
            this.checkBoxIdentifyByEmail.AutoSize = true;
            this.checkBoxIdentifyByEmail.Location = new System.Drawing.Point(11, 281);
            this.checkBoxIdentifyByEmail.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxIdentifyByEmail.Name = "checkBoxIdentifyByEmail";
            this.checkBoxIdentifyByEmail.Size = new System.Drawing.Size(301, 21);
            this.checkBoxIdentifyByEmail.TabIndex = 75;
            this.checkBoxIdentifyByEmail.Text = "Identyfikacja po adresie e-mail kontrahenta";
            this.checkBoxIdentifyByEmail.UseVisualStyleBackColor = true;
            // 
            // checkBoxIdentifyByNIP
            // 
            this.checkBoxIdentifyByNIP.AutoSize = true;
            this.checkBoxIdentifyByNIP.Location = new System.Drawing.Point(11, 224);
            this.checkBoxIdentifyByNIP.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxIdentifyByNIP.Name = "checkBoxIdentifyByNIP";
            this.checkBoxIdentifyByNIP.Size = new System.Drawing.Size(293, 21);
            this.checkBoxIdentifyByNIP.TabIndex = 43;
            this.checkBoxIdentifyByNIP.Text = "Identyfikacja po numerze NIP kontrahenta";
            this.checkBoxIdentifyByNIP.UseVisualStyleBackColor = true;
            // 
            // checkBoxIdentifyByPersonalData
            // 
            this.checkBoxIdentifyByPersonalData.AutoSize = true;
            this.checkBoxIdentifyByPersonalData.Location = new System.Drawing.Point(11, 196);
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
            this.checkBoxIdentifyByCompanyName.Location = new System.Drawing.Point(11, 167);
            this.checkBoxIdentifyByCompanyName.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxIdentifyByCompanyName.Name = "checkBoxIdentifyByCompanyName";
            this.checkBoxIdentifyByCompanyName.Size = new System.Drawing.Size(209, 21);
            this.checkBoxIdentifyByCompanyName.TabIndex = 6;
            this.checkBoxIdentifyByCompanyName.Text = "Identyfikacja po nazwie firmy";
            this.checkBoxIdentifyByCompanyName.UseVisualStyleBackColor = true;
            // 
            // checkBoxIdentifyByAccountNumber
            // 
            this.checkBoxIdentifyByAccountNumber.AutoSize = true;
            this.checkBoxIdentifyByAccountNumber.Location = new System.Drawing.Point(11, 18);
            this.checkBoxIdentifyByAccountNumber.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxIdentifyByAccountNumber.Name = "checkBoxIdentifyByAccountNumber";
            this.checkBoxIdentifyByAccountNumber.Size = new System.Drawing.Size(250, 21);
            this.checkBoxIdentifyByAccountNumber.TabIndex = 4;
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
            this.tabPageContractorMapping.Size = new System.Drawing.Size(812, 576);
            this.tabPageContractorMapping.TabIndex = 2;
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
            this.ucContractorAccountMapping1.Size = new System.Drawing.Size(801, 565);
            this.ucContractorAccountMapping1.TabIndex = 0;
            // 
            // tabPageRozliczanieDokumentow
            // 
            this.tabPageRozliczanieDokumentow.Controls.Add(this.checkBoxRozliczajByKwota);
            this.tabPageRozliczanieDokumentow.Controls.Add(this.checkBoxRozliczajByDokumentHandlowy);
            this.tabPageRozliczanieDokumentow.Location = new System.Drawing.Point(4, 25);
            this.tabPageRozliczanieDokumentow.Margin = new System.Windows.Forms.Padding(4);
            this.tabPageRozliczanieDokumentow.Name = "tabPageRozliczanieDokumentow";
            this.tabPageRozliczanieDokumentow.Padding = new System.Windows.Forms.Padding(4);
            this.tabPageRozliczanieDokumentow.Size = new System.Drawing.Size(812, 576);
            this.tabPageRozliczanieDokumentow.TabIndex = 4;
            this.tabPageRozliczanieDokumentow.Text = "Rozliczanie dokumentów";
            this.tabPageRozliczanieDokumentow.UseVisualStyleBackColor = true;
            // 
            // checkBoxRozliczajByKwota
            // 
            this.checkBoxRozliczajByKwota.AutoSize = true;
            this.checkBoxRozliczajByKwota.Location = new System.Drawing.Point(11, 50);
            this.checkBoxRozliczajByKwota.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxRozliczajByKwota.Name = "checkBoxRozliczajByKwota";
            this.checkBoxRozliczajByKwota.Size = new System.Drawing.Size(343, 21);
            this.checkBoxRozliczajByKwota.TabIndex = 28;
            this.checkBoxRozliczajByKwota.Text = "Rozliczaj faktury na podstawie kontrahenta, kwoty";
            this.checkBoxRozliczajByKwota.UseVisualStyleBackColor = true;
            // 
            // checkBoxRozliczajByDokumentHandlowy
            // 
            this.checkBoxRozliczajByDokumentHandlowy.AutoSize = true;
            this.checkBoxRozliczajByDokumentHandlowy.Location = new System.Drawing.Point(11, 22);
            this.checkBoxRozliczajByDokumentHandlowy.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxRozliczajByDokumentHandlowy.Name = "checkBoxRozliczajByDokumentHandlowy";
            this.checkBoxRozliczajByDokumentHandlowy.Size = new System.Drawing.Size(553, 21);
            this.checkBoxRozliczajByDokumentHandlowy.TabIndex = 27;
            this.checkBoxRozliczajByDokumentHandlowy.Text = "Rozliczaj faktury na podstawie kontrahenta, kwoty, numeru dokumentu handlowego";
            this.checkBoxRozliczajByDokumentHandlowy.UseVisualStyleBackColor = true;
            // 
            // panelBottom
            // 
            this.panelBottom.Controls.Add(this.buttonOK);
            this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBottom.Location = new System.Drawing.Point(0, 605);
            this.panelBottom.Margin = new System.Windows.Forms.Padding(4);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new System.Drawing.Size(820, 55);
            this.panelBottom.TabIndex = 1;
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(704, 12);
            this.buttonOK.Margin = new System.Windows.Forms.Padding(4);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(100, 28);
            this.buttonOK.TabIndex = 0;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            // 
            // textBoxKontoPracownikow
            // 
            this.textBoxKontoPracownikow.Location = new System.Drawing.Point(654, 327);
            this.textBoxKontoPracownikow.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxKontoPracownikow.Name = "textBoxKontoPracownikow";
            this.textBoxKontoPracownikow.Size = new System.Drawing.Size(132, 22);
            this.textBoxKontoPracownikow.TabIndex = 61;
            // 
            // labelKontoPracownikow
            // 
            this.labelKontoPracownikow.AutoSize = true;
            this.labelKontoPracownikow.Location = new System.Drawing.Point(428, 331);
            this.labelKontoPracownikow.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelKontoPracownikow.Name = "labelKontoPracownikow";
            this.labelKontoPracownikow.Size = new System.Drawing.Size(129, 17);
            this.labelKontoPracownikow.TabIndex = 60;
            this.labelKontoPracownikow.Text = "Konto pracowników";
            // 
            // FormNotifySettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(820, 660);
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
        private System.Windows.Forms.TabPage tabPageImportSettings;
        private System.Windows.Forms.Panel panelBottom;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.CheckBox checkBoxImportCreditTransactions;
        private System.Windows.Forms.CheckBox checkBoxImportDebitTransactions;
        private System.Windows.Forms.CheckBox checkBoxImportOnTransactionDate;
        private System.Windows.Forms.Button buttonTestConnectivity;
        private System.Windows.Forms.TextBox textBoxKontoKontrahentowTechniczne;
        private System.Windows.Forms.Label labelKontoKontrahentowTechniczne;
        private System.Windows.Forms.TextBox textBoxKontoKontrahentowDostawcy;
        private System.Windows.Forms.Label labelKontoKontrahentowDostawcy;
        private System.Windows.Forms.TextBox textBoxKontoKontrahentowOdbiorcy;
        private System.Windows.Forms.Label labelKontoKontrahentowOdbiorcy;
        private System.Windows.Forms.TextBox textBoxKontoKsiegowe;
        private System.Windows.Forms.Label labelKontoKsiegowe;
        private System.Windows.Forms.CheckBox checkBoxImportWithNoteData;
        private System.Windows.Forms.TextBox textBoxRokKsiegowy;
        private System.Windows.Forms.Label labelRokKsiegowy;
        private System.Windows.Forms.ComboBox comboBoxBankStatementType;
        private System.Windows.Forms.CheckBox checkBoxCreateBankStatement;
        private System.Windows.Forms.TextBox textBoxBankStatementNumber;
        private System.Windows.Forms.Label labelBankStatementNumber;
        private System.Windows.Forms.CheckBox checkBoxImportOnlyPaymentDetails;
        private System.Windows.Forms.Label labelTypKursu;
        private System.Windows.Forms.ComboBox comboBoxTypKursu;
        private System.Windows.Forms.TextBox textBoxTabelaKursuSymbol;
        private System.Windows.Forms.Label labelTabelaKursuSymbol;
        private System.Windows.Forms.Label labelAssignGroupName;
        private System.Windows.Forms.TextBox textBoxAssignGroupName;
        private System.Windows.Forms.Label labelAssignStatusName;
        private System.Windows.Forms.TextBox textBoxAssignStatusName;
        private System.Windows.Forms.TabPage tabPageContractorMapping;
        private INotify.StatementExportNotify.UI.ucContractorAccountMapping ucContractorAccountMapping1;
        private System.Windows.Forms.TextBox textBoxSymbolDokumentu;
        private System.Windows.Forms.Label labelSymbolDokumentu;
        private System.Windows.Forms.TabPage tabPagePartnerIdentification;
        private System.Windows.Forms.CheckBox checkBoxIdentifyByAccountNumber;
        private System.Windows.Forms.TextBox textBoxHost;
        private System.Windows.Forms.Label labelHost;
        private System.Windows.Forms.TextBox textBoxOperatorNazwa;
        private System.Windows.Forms.Label labelOperatorNazwa;
        private System.Windows.Forms.CheckBox checkBoxIdentifyByCompanyName;
        private System.Windows.Forms.CheckBox checkBoxIdentifyByPersonalData;
        private System.Windows.Forms.Label labelWersjaBazy;
        private System.Windows.Forms.ComboBox comboBoxWersjaBazy;
        private System.Windows.Forms.Label labelWrzozecDokumenty;
        private System.Windows.Forms.ComboBox comboBoxWrzozecDokumentu;
        private System.Windows.Forms.CheckBox checkBoxIdentifyByNIP;
        private System.Windows.Forms.CheckBox checkBoxIdentifyByEmail;
        private System.Windows.Forms.CheckBox checkBoxIdentifyBySymbol;
        private System.Windows.Forms.Label labelSQLScriptBeforeImportTransaction;
        private System.Windows.Forms.TextBox textBoxScriptSQLBeforeImportTransaction;
        private System.Windows.Forms.TextBox textBoxFormatDokumentuHandlowego;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label labelIdentifyMaxPeriodInDays;
        private System.Windows.Forms.ComboBox comboBoxIdentifyMaxPeriodInDays;
        private System.Windows.Forms.CheckBox checkBoxIdentifyByDokumentHandlowy;
        private System.Windows.Forms.TabPage tabPageRozliczanieDokumentow;
        private System.Windows.Forms.CheckBox checkBoxRozliczajByKwota;
        private System.Windows.Forms.CheckBox checkBoxRozliczajByDokumentHandlowy;
        private System.Windows.Forms.Label labelAssignStatusNameDlaRozliczonych;
        private System.Windows.Forms.TextBox textBoxAssignStatusNameDlaRozliczonych;
        private System.Windows.Forms.TextBox textBoxKontoPracownikow;
        private System.Windows.Forms.Label labelKontoPracownikow;
    }
}
