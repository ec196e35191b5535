namespace dorvaRel
{
    public partial class FormNotifySettings
    {
        /// <summary>
        /// Wymagana zmienna projektanta.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Wyczyść wszystkie używane zasoby.
        /// </summary>
        /// <param name="disposing">prawda, jeżeli zarządzane zasoby powinny zostać zwolnione; Fałsz w przeciwnym wypadku.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Kod generowany przez Projektanta formularzy systemu Windows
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
        private System.Windows.Forms.Label labelKontoKontrachentowTechniczne;
        private System.Windows.Forms.TextBox textBoxKontoKontrahentowDostawcy;
        private System.Windows.Forms.Label labelKontoKontrahentowDostawcy;
        private System.Windows.Forms.TextBox textBoxKontoKontrahentowOdbiorcy;
        private System.Windows.Forms.Label labelKontoKontrahentowOdbiorcy;
        private System.Windows.Forms.Button buttonChooseDbFolder;
        private System.Windows.Forms.TextBox textBoxKontoKsiegowe;
        private System.Windows.Forms.Label labelKontoKsiegowe;
        private System.Windows.Forms.LinkLabel linkLabelIGT;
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
        private System.Windows.Forms.CheckBox checkBoxImportWithoutAccountNo;
        private System.Windows.Forms.CheckBox checkBoxIdentifyByCompanyName;
        private System.Windows.Forms.CheckBox checkBoxIdentifyByPersonalData;
        private System.Windows.Forms.CheckBox checkBoxImportNewAccountNumbers;
        private System.Windows.Forms.Label labelWrzozecDokumenty;
        private System.Windows.Forms.ComboBox comboBoxWrzozecDokumentu;

        /// <summary>
        /// Wymagana metoda obsługi projektanta — nie należy modyfikować 
        /// zawartość tej metody z edytorem kodu.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabControlSettings = new System.Windows.Forms.TabControl();
            this.tabPageDatabase = new System.Windows.Forms.TabPage();
            this.textBoxRokKsiegowy = new System.Windows.Forms.TextBox();
            this.labelRokKsiegowy = new System.Windows.Forms.Label();
            this.linkLabelIGT = new System.Windows.Forms.LinkLabel();
            this.buttonChooseDbFolder = new System.Windows.Forms.Button();
            this.buttonTestConnectivity = new System.Windows.Forms.Button();
            this.textBoxUserLogin = new System.Windows.Forms.TextBox();
            this.textBoxUserPassword = new System.Windows.Forms.TextBox();
            this.textBoxDatabase = new System.Windows.Forms.TextBox();
            this.labelUserLogin = new System.Windows.Forms.Label();
            this.labelUserPassword = new System.Windows.Forms.Label();
            this.labelDatabase = new System.Windows.Forms.Label();
            this.tabPageImportSettings = new System.Windows.Forms.TabPage();
            this.labelWrzozecDokumenty = new System.Windows.Forms.Label();
            this.comboBoxWrzozecDokumentu = new System.Windows.Forms.ComboBox();
            this.checkBoxImportNewAccountNumbers = new System.Windows.Forms.CheckBox();
            this.checkBoxImportWithoutAccountNo = new System.Windows.Forms.CheckBox();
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
            this.labelKontoKontrachentowTechniczne = new System.Windows.Forms.Label();
            this.textBoxKontoKontrahentowDostawcy = new System.Windows.Forms.TextBox();
            this.labelKontoKontrahentowDostawcy = new System.Windows.Forms.Label();
            this.textBoxKontoKontrahentowOdbiorcy = new System.Windows.Forms.TextBox();
            this.labelKontoKontrahentowOdbiorcy = new System.Windows.Forms.Label();
            this.checkBoxImportOnTransactionDate = new System.Windows.Forms.CheckBox();
            this.checkBoxImportDebitTransactions = new System.Windows.Forms.CheckBox();
            this.checkBoxImportCreditTransactions = new System.Windows.Forms.CheckBox();
            this.tabPagePartnerIdentification = new System.Windows.Forms.TabPage();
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
            this.tabControlSettings.Name = "tabControlSettings";
            this.tabControlSettings.SelectedIndex = 0;
            this.tabControlSettings.Size = new System.Drawing.Size(575, 431);
            this.tabControlSettings.TabIndex = 0;
            // 
            // tabPageDatabase
            // 
            this.tabPageDatabase.Controls.Add(this.textBoxRokKsiegowy);
            this.tabPageDatabase.Controls.Add(this.labelRokKsiegowy);
            this.tabPageDatabase.Controls.Add(this.linkLabelIGT);
            this.tabPageDatabase.Controls.Add(this.buttonChooseDbFolder);
            this.tabPageDatabase.Controls.Add(this.buttonTestConnectivity);
            this.tabPageDatabase.Controls.Add(this.textBoxUserLogin);
            this.tabPageDatabase.Controls.Add(this.textBoxUserPassword);
            this.tabPageDatabase.Controls.Add(this.textBoxDatabase);
            this.tabPageDatabase.Controls.Add(this.labelUserLogin);
            this.tabPageDatabase.Controls.Add(this.labelUserPassword);
            this.tabPageDatabase.Controls.Add(this.labelDatabase);
            this.tabPageDatabase.Location = new System.Drawing.Point(4, 22);
            this.tabPageDatabase.Name = "tabPageDatabase";
            this.tabPageDatabase.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageDatabase.Size = new System.Drawing.Size(567, 405);
            this.tabPageDatabase.TabIndex = 0;
            this.tabPageDatabase.Text = "Ustawienia bazy";
            this.tabPageDatabase.UseVisualStyleBackColor = true;
            // 
            // textBoxRokKsiegowy
            // 
            this.textBoxRokKsiegowy.Location = new System.Drawing.Point(13, 78);
            this.textBoxRokKsiegowy.Name = "textBoxRokKsiegowy";
            this.textBoxRokKsiegowy.Size = new System.Drawing.Size(71, 20);
            this.textBoxRokKsiegowy.TabIndex = 12;
            // 
            // labelRokKsiegowy
            // 
            this.labelRokKsiegowy.AutoSize = true;
            this.labelRokKsiegowy.Location = new System.Drawing.Point(10, 62);
            this.labelRokKsiegowy.Name = "labelRokKsiegowy";
            this.labelRokKsiegowy.Size = new System.Drawing.Size(211, 13);
            this.labelRokKsiegowy.TabIndex = 11;
            this.labelRokKsiegowy.Text = "Rok księgowy (dla importowanych operacji)";
            // 
            // linkLabelIGT
            // 
            this.linkLabelIGT.AutoSize = true;
            this.linkLabelIGT.Location = new System.Drawing.Point(10, 206);
            this.linkLabelIGT.Name = "linkLabelIGT";
            this.linkLabelIGT.Size = new System.Drawing.Size(443, 13);
            this.linkLabelIGT.TabIndex = 10;
            this.linkLabelIGT.TabStop = true;
            this.linkLabelIGT.Text = "Pamietaj: plugin wymagana dodatku \"Mechanizm Integracji\" w wersji zgodnej z Symfoni" +
    "ą FK.";
            this.linkLabelIGT.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelIGT_LinkClicked);
            // 
            // buttonChooseDbFolder
            // 
            this.buttonChooseDbFolder.Location = new System.Drawing.Point(402, 31);
            this.buttonChooseDbFolder.Name = "buttonChooseDbFolder";
            this.buttonChooseDbFolder.Size = new System.Drawing.Size(50, 20);
            this.buttonChooseDbFolder.TabIndex = 9;
            this.buttonChooseDbFolder.Text = "...";
            this.buttonChooseDbFolder.UseVisualStyleBackColor = true;
            this.buttonChooseDbFolder.Click += new System.EventHandler(this.buttonChooseDbFolder_Click);
            // 
            // buttonTestConnectivity
            // 
            this.buttonTestConnectivity.Location = new System.Drawing.Point(13, 169);
            this.buttonTestConnectivity.Name = "buttonTestConnectivity";
            this.buttonTestConnectivity.Size = new System.Drawing.Size(140, 23);
            this.buttonTestConnectivity.TabIndex = 8;
            this.buttonTestConnectivity.Text = "Testuj połączenie";
            this.buttonTestConnectivity.UseVisualStyleBackColor = true;
            this.buttonTestConnectivity.Click += new System.EventHandler(this.buttonTestConnectivity_Click);
            // 
            // textBoxUserLogin
            // 
            this.textBoxUserLogin.Location = new System.Drawing.Point(13, 134);
            this.textBoxUserLogin.Name = "textBoxUserLogin";
            this.textBoxUserLogin.Size = new System.Drawing.Size(201, 20);
            this.textBoxUserLogin.TabIndex = 5;
            // 
            // textBoxUserPassword
            // 
            this.textBoxUserPassword.Location = new System.Drawing.Point(251, 134);
            this.textBoxUserPassword.Name = "textBoxUserPassword";
            this.textBoxUserPassword.PasswordChar = '*';
            this.textBoxUserPassword.Size = new System.Drawing.Size(201, 20);
            this.textBoxUserPassword.TabIndex = 7;
            // 
            // textBoxDatabase
            // 
            this.textBoxDatabase.Location = new System.Drawing.Point(13, 31);
            this.textBoxDatabase.Name = "textBoxDatabase";
            this.textBoxDatabase.Size = new System.Drawing.Size(382, 20);
            this.textBoxDatabase.TabIndex = 3;
            // 
            // labelUserLogin
            // 
            this.labelUserLogin.AutoSize = true;
            this.labelUserLogin.Location = new System.Drawing.Point(10, 118);
            this.labelUserLogin.Name = "labelUserLogin";
            this.labelUserLogin.Size = new System.Drawing.Size(33, 13);
            this.labelUserLogin.TabIndex = 4;
            this.labelUserLogin.Text = "Login";
            // 
            // labelUserPassword
            // 
            this.labelUserPassword.AutoSize = true;
            this.labelUserPassword.Location = new System.Drawing.Point(248, 118);
            this.labelUserPassword.Name = "labelUserPassword";
            this.labelUserPassword.Size = new System.Drawing.Size(36, 13);
            this.labelUserPassword.TabIndex = 6;
            this.labelUserPassword.Text = "Hasło";
            // 
            // labelDatabase
            // 
            this.labelDatabase.AutoSize = true;
            this.labelDatabase.Location = new System.Drawing.Point(10, 15);
            this.labelDatabase.Name = "labelDatabase";
            this.labelDatabase.Size = new System.Drawing.Size(175, 13);
            this.labelDatabase.TabIndex = 2;
            this.labelDatabase.Text = "Baza danych (ścieżka do podmiotu)";
            // 
            // tabPageImportSettings
            // 
            this.tabPageImportSettings.Controls.Add(this.labelWrzozecDokumenty);
            this.tabPageImportSettings.Controls.Add(this.comboBoxWrzozecDokumentu);
            this.tabPageImportSettings.Controls.Add(this.checkBoxImportNewAccountNumbers);
            this.tabPageImportSettings.Controls.Add(this.checkBoxImportWithoutAccountNo);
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
            this.tabPageImportSettings.Controls.Add(this.labelKontoKontrachentowTechniczne);
            this.tabPageImportSettings.Controls.Add(this.textBoxKontoKontrahentowDostawcy);
            this.tabPageImportSettings.Controls.Add(this.labelKontoKontrahentowDostawcy);
            this.tabPageImportSettings.Controls.Add(this.textBoxKontoKontrahentowOdbiorcy);
            this.tabPageImportSettings.Controls.Add(this.labelKontoKontrahentowOdbiorcy);
            this.tabPageImportSettings.Controls.Add(this.checkBoxImportOnTransactionDate);
            this.tabPageImportSettings.Controls.Add(this.checkBoxImportDebitTransactions);
            this.tabPageImportSettings.Controls.Add(this.checkBoxImportCreditTransactions);
            this.tabPageImportSettings.Location = new System.Drawing.Point(4, 22);
            this.tabPageImportSettings.Name = "tabPageImportSettings";
            this.tabPageImportSettings.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageImportSettings.Size = new System.Drawing.Size(567, 405);
            this.tabPageImportSettings.TabIndex = 1;
            this.tabPageImportSettings.Text = "Ustawienia importu";
            this.tabPageImportSettings.UseVisualStyleBackColor = true;
            // 
            // labelWrzozecDokumenty
            // 
            this.labelWrzozecDokumenty.AutoSize = true;
            this.labelWrzozecDokumenty.Location = new System.Drawing.Point(7, 137);
            this.labelWrzozecDokumenty.Name = "labelWrzozecDokumenty";
            this.labelWrzozecDokumenty.Size = new System.Drawing.Size(146, 13);
            this.labelWrzozecDokumenty.TabIndex = 55;
            this.labelWrzozecDokumenty.Text = "Charakter (rodzaj) dokumentu";
            // 
            // comboBoxWrzozecDokumentu
            // 
            this.comboBoxWrzozecDokumentu.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxWrzozecDokumentu.FormattingEnabled = true;
            this.comboBoxWrzozecDokumentu.Items.AddRange(new object[] {
            "WB",
            "WBW"});
            this.comboBoxWrzozecDokumentu.Location = new System.Drawing.Point(178, 134);
            this.comboBoxWrzozecDokumentu.Name = "comboBoxWrzozecDokumentu";
            this.comboBoxWrzozecDokumentu.Size = new System.Drawing.Size(78, 21);
            this.comboBoxWrzozecDokumentu.TabIndex = 54;
            // 
            // checkBoxImportNewAccountNumbers
            // 
            this.checkBoxImportNewAccountNumbers.AutoSize = true;
            this.checkBoxImportNewAccountNumbers.Location = new System.Drawing.Point(10, 282);
            this.checkBoxImportNewAccountNumbers.Name = "checkBoxImportNewAccountNumbers";
            this.checkBoxImportNewAccountNumbers.Size = new System.Drawing.Size(261, 17);
            this.checkBoxImportNewAccountNumbers.TabIndex = 53;
            this.checkBoxImportNewAccountNumbers.Text = "Importuj rachunki dla rozpoznanych kontrahentów";
            this.checkBoxImportNewAccountNumbers.UseVisualStyleBackColor = true;
            // 
            // checkBoxImportWithoutAccountNo
            // 
            this.checkBoxImportWithoutAccountNo.AutoSize = true;
            this.checkBoxImportWithoutAccountNo.Location = new System.Drawing.Point(289, 305);
            this.checkBoxImportWithoutAccountNo.Name = "checkBoxImportWithoutAccountNo";
            this.checkBoxImportWithoutAccountNo.Size = new System.Drawing.Size(247, 17);
            this.checkBoxImportWithoutAccountNo.TabIndex = 52;
            this.checkBoxImportWithoutAccountNo.Text = "Nie importuj numeru rachunku do pola \'tytułem\'";
            this.checkBoxImportWithoutAccountNo.UseVisualStyleBackColor = true;
            // 
            // textBoxSymbolDokumentu
            // 
            this.textBoxSymbolDokumentu.Location = new System.Drawing.Point(421, 134);
            this.textBoxSymbolDokumentu.Name = "textBoxSymbolDokumentu";
            this.textBoxSymbolDokumentu.Size = new System.Drawing.Size(99, 20);
            this.textBoxSymbolDokumentu.TabIndex = 51;
            // 
            // labelSymbolDokumentu
            // 
            this.labelSymbolDokumentu.AutoSize = true;
            this.labelSymbolDokumentu.Location = new System.Drawing.Point(286, 137);
            this.labelSymbolDokumentu.Name = "labelSymbolDokumentu";
            this.labelSymbolDokumentu.Size = new System.Drawing.Size(129, 13);
            this.labelSymbolDokumentu.TabIndex = 50;
            this.labelSymbolDokumentu.Text = "Symbol (skrót) dokumentu";
            // 
            // labelAssignGroupName
            // 
            this.labelAssignGroupName.AutoSize = true;
            this.labelAssignGroupName.Location = new System.Drawing.Point(6, 381);
            this.labelAssignGroupName.Name = "labelAssignGroupName";
            this.labelAssignGroupName.Size = new System.Drawing.Size(260, 13);
            this.labelAssignGroupName.TabIndex = 49;
            this.labelAssignGroupName.Text = "Przypisz podaną grupę po imporcie operacji bankowej";
            // 
            // textBoxAssignGroupName
            // 
            this.textBoxAssignGroupName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxAssignGroupName.Location = new System.Drawing.Point(272, 378);
            this.textBoxAssignGroupName.Name = "textBoxAssignGroupName";
            this.textBoxAssignGroupName.Size = new System.Drawing.Size(280, 20);
            this.textBoxAssignGroupName.TabIndex = 48;
            // 
            // labelAssignStatusName
            // 
            this.labelAssignStatusName.AutoSize = true;
            this.labelAssignStatusName.Location = new System.Drawing.Point(6, 359);
            this.labelAssignStatusName.Name = "labelAssignStatusName";
            this.labelAssignStatusName.Size = new System.Drawing.Size(250, 13);
            this.labelAssignStatusName.TabIndex = 47;
            this.labelAssignStatusName.Text = "Nadaj podany status po imporcie operacji bankowej";
            // 
            // textBoxAssignStatusName
            // 
            this.textBoxAssignStatusName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxAssignStatusName.Location = new System.Drawing.Point(272, 356);
            this.textBoxAssignStatusName.Name = "textBoxAssignStatusName";
            this.textBoxAssignStatusName.Size = new System.Drawing.Size(280, 20);
            this.textBoxAssignStatusName.TabIndex = 46;
            // 
            // textBoxTabelaKursuSymbol
            // 
            this.textBoxTabelaKursuSymbol.Location = new System.Drawing.Point(178, 191);
            this.textBoxTabelaKursuSymbol.Name = "textBoxTabelaKursuSymbol";
            this.textBoxTabelaKursuSymbol.Size = new System.Drawing.Size(252, 20);
            this.textBoxTabelaKursuSymbol.TabIndex = 35;
            // 
            // labelTabelaKursuSymbol
            // 
            this.labelTabelaKursuSymbol.AutoSize = true;
            this.labelTabelaKursuSymbol.Location = new System.Drawing.Point(6, 194);
            this.labelTabelaKursuSymbol.Name = "labelTabelaKursuSymbol";
            this.labelTabelaKursuSymbol.Size = new System.Drawing.Size(114, 13);
            this.labelTabelaKursuSymbol.TabIndex = 34;
            this.labelTabelaKursuSymbol.Text = "Symbol tabeli kursowej";
            // 
            // labelTypKursu
            // 
            this.labelTypKursu.AutoSize = true;
            this.labelTypKursu.Location = new System.Drawing.Point(6, 167);
            this.labelTypKursu.Name = "labelTypKursu";
            this.labelTypKursu.Size = new System.Drawing.Size(168, 13);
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
            this.comboBoxTypKursu.Location = new System.Drawing.Point(178, 164);
            this.comboBoxTypKursu.Name = "comboBoxTypKursu";
            this.comboBoxTypKursu.Size = new System.Drawing.Size(165, 21);
            this.comboBoxTypKursu.TabIndex = 32;
            // 
            // checkBoxImportOnlyPaymentDetails
            // 
            this.checkBoxImportOnlyPaymentDetails.AutoSize = true;
            this.checkBoxImportOnlyPaymentDetails.Location = new System.Drawing.Point(10, 305);
            this.checkBoxImportOnlyPaymentDetails.Name = "checkBoxImportOnlyPaymentDetails";
            this.checkBoxImportOnlyPaymentDetails.Size = new System.Drawing.Size(277, 17);
            this.checkBoxImportOnlyPaymentDetails.TabIndex = 27;
            this.checkBoxImportOnlyPaymentDetails.Text = "Importuj do pola \'tytułem\' jedynie szczegóły płatności";
            this.checkBoxImportOnlyPaymentDetails.UseVisualStyleBackColor = true;
            // 
            // textBoxBankStatementNumber
            // 
            this.textBoxBankStatementNumber.Location = new System.Drawing.Point(178, 105);
            this.textBoxBankStatementNumber.Name = "textBoxBankStatementNumber";
            this.textBoxBankStatementNumber.Size = new System.Drawing.Size(252, 20);
            this.textBoxBankStatementNumber.TabIndex = 26;
            // 
            // labelBankStatementNumber
            // 
            this.labelBankStatementNumber.AutoSize = true;
            this.labelBankStatementNumber.Location = new System.Drawing.Point(6, 108);
            this.labelBankStatementNumber.Name = "labelBankStatementNumber";
            this.labelBankStatementNumber.Size = new System.Drawing.Size(156, 13);
            this.labelBankStatementNumber.TabIndex = 25;
            this.labelBankStatementNumber.Text = "Nazwa generowanego wyciągu";
            // 
            // comboBoxBankStatementType
            // 
            this.comboBoxBankStatementType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxBankStatementType.FormattingEnabled = true;
            this.comboBoxBankStatementType.Items.AddRange(new object[] {
            "dzienne",
            "miesięczne"});
            this.comboBoxBankStatementType.Location = new System.Drawing.Point(289, 59);
            this.comboBoxBankStatementType.Name = "comboBoxBankStatementType";
            this.comboBoxBankStatementType.Size = new System.Drawing.Size(141, 21);
            this.comboBoxBankStatementType.TabIndex = 24;
            this.comboBoxBankStatementType.SelectedIndexChanged += new System.EventHandler(this.comboBoxBankStatementType_SelectedIndexChanged);
            // 
            // checkBoxCreateBankStatement
            // 
            this.checkBoxCreateBankStatement.AutoSize = true;
            this.checkBoxCreateBankStatement.Checked = true;
            this.checkBoxCreateBankStatement.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxCreateBankStatement.Enabled = false;
            this.checkBoxCreateBankStatement.Location = new System.Drawing.Point(8, 59);
            this.checkBoxCreateBankStatement.Name = "checkBoxCreateBankStatement";
            this.checkBoxCreateBankStatement.Size = new System.Drawing.Size(275, 17);
            this.checkBoxCreateBankStatement.TabIndex = 23;
            this.checkBoxCreateBankStatement.Text = "Utwórz wyciągi bankowe dla importowanych operacji";
            this.checkBoxCreateBankStatement.UseVisualStyleBackColor = true;
            // 
            // checkBoxImportWithNoteData
            // 
            this.checkBoxImportWithNoteData.AutoSize = true;
            this.checkBoxImportWithNoteData.Location = new System.Drawing.Point(10, 328);
            this.checkBoxImportWithNoteData.Name = "checkBoxImportWithNoteData";
            this.checkBoxImportWithNoteData.Size = new System.Drawing.Size(428, 17);
            this.checkBoxImportWithNoteData.TabIndex = 22;
            this.checkBoxImportWithNoteData.Text = "Importuj opisy i konta rozliczeniowe dla pozycji wyciągu z notatek (tylko import ręc" +
    "zny)";
            this.checkBoxImportWithNoteData.UseVisualStyleBackColor = true;
            // 
            // textBoxKontoKsiegowe
            // 
            this.textBoxKontoKsiegowe.Location = new System.Drawing.Point(452, 241);
            this.textBoxKontoKsiegowe.Name = "textBoxKontoKsiegowe";
            this.textBoxKontoKsiegowe.Size = new System.Drawing.Size(100, 20);
            this.textBoxKontoKsiegowe.TabIndex = 21;
            // 
            // labelKontoKsiegowe
            // 
            this.labelKontoKsiegowe.AutoSize = true;
            this.labelKontoKsiegowe.Location = new System.Drawing.Point(286, 248);
            this.labelKontoKsiegowe.Name = "labelKontoKsiegowe";
            this.labelKontoKsiegowe.Size = new System.Drawing.Size(131, 13);
            this.labelKontoKsiegowe.TabIndex = 20;
            this.labelKontoKsiegowe.Text = "Konto księgowe rachunku";
            // 
            // textBoxKontoKontrahentowTechniczne
            // 
            this.textBoxKontoKontrahentowTechniczne.Location = new System.Drawing.Point(178, 245);
            this.textBoxKontoKontrahentowTechniczne.Name = "textBoxKontoKontrahentowTechniczne";
            this.textBoxKontoKontrahentowTechniczne.Size = new System.Drawing.Size(100, 20);
            this.textBoxKontoKontrahentowTechniczne.TabIndex = 19;
            // 
            // labelKontoKontrachentowTechniczne
            // 
            this.labelKontoKontrachentowTechniczne.AutoSize = true;
            this.labelKontoKontrachentowTechniczne.Location = new System.Drawing.Point(7, 248);
            this.labelKontoKontrachentowTechniczne.Name = "labelKontoKontrachentowTechniczne";
            this.labelKontoKontrachentowTechniczne.Size = new System.Drawing.Size(158, 13);
            this.labelKontoKontrachentowTechniczne.TabIndex = 18;
            this.labelKontoKontrachentowTechniczne.Text = "Konto techniczne kontrahentów";
            // 
            // textBoxKontoKontrahentowDostawcy
            // 
            this.textBoxKontoKontrahentowDostawcy.Location = new System.Drawing.Point(452, 217);
            this.textBoxKontoKontrahentowDostawcy.Name = "textBoxKontoKontrahentowDostawcy";
            this.textBoxKontoKontrahentowDostawcy.Size = new System.Drawing.Size(100, 20);
            this.textBoxKontoKontrahentowDostawcy.TabIndex = 17;
            // 
            // labelKontoKontrahentowDostawcy
            // 
            this.labelKontoKontrahentowDostawcy.AutoSize = true;
            this.labelKontoKontrahentowDostawcy.Location = new System.Drawing.Point(286, 220);
            this.labelKontoKontrahentowDostawcy.Name = "labelKontoKontrahentowDostawcy";
            this.labelKontoKontrahentowDostawcy.Size = new System.Drawing.Size(157, 13);
            this.labelKontoKontrahentowDostawcy.TabIndex = 16;
            this.labelKontoKontrahentowDostawcy.Text = "Konto kontrahentów (dostawcy)";
            // 
            // textBoxKontoKontrahentowOdbiorcy
            // 
            this.textBoxKontoKontrahentowOdbiorcy.Location = new System.Drawing.Point(177, 217);
            this.textBoxKontoKontrahentowOdbiorcy.Name = "textBoxKontoKontrahentowOdbiorcy";
            this.textBoxKontoKontrahentowOdbiorcy.Size = new System.Drawing.Size(100, 20);
            this.textBoxKontoKontrahentowOdbiorcy.TabIndex = 15;
            // 
            // labelKontoKontrahentowOdbiorcy
            // 
            this.labelKontoKontrahentowOdbiorcy.AutoSize = true;
            this.labelKontoKontrahentowOdbiorcy.Location = new System.Drawing.Point(7, 220);
            this.labelKontoKontrahentowOdbiorcy.Name = "labelKontoKontrahentowOdbiorcy";
            this.labelKontoKontrahentowOdbiorcy.Size = new System.Drawing.Size(152, 13);
            this.labelKontoKontrahentowOdbiorcy.TabIndex = 14;
            this.labelKontoKontrahentowOdbiorcy.Text = "Konto kontrahentów (odbiorcy)";
            // 
            // checkBoxImportOnTransactionDate
            // 
            this.checkBoxImportOnTransactionDate.AutoSize = true;
            this.checkBoxImportOnTransactionDate.Location = new System.Drawing.Point(8, 82);
            this.checkBoxImportOnTransactionDate.Name = "checkBoxImportOnTransactionDate";
            this.checkBoxImportOnTransactionDate.Size = new System.Drawing.Size(422, 17);
            this.checkBoxImportOnTransactionDate.TabIndex = 2;
            this.checkBoxImportOnTransactionDate.Text = "Utwórz dzienny wyciąg bankowy na datę księgowania operacji bankowej (zalecane)";
            this.checkBoxImportOnTransactionDate.UseVisualStyleBackColor = true;
            // 
            // checkBoxImportDebitTransactions
            // 
            this.checkBoxImportDebitTransactions.AutoSize = true;
            this.checkBoxImportDebitTransactions.Location = new System.Drawing.Point(8, 39);
            this.checkBoxImportDebitTransactions.Name = "checkBoxImportDebitTransactions";
            this.checkBoxImportDebitTransactions.Size = new System.Drawing.Size(169, 17);
            this.checkBoxImportDebitTransactions.TabIndex = 1;
            this.checkBoxImportDebitTransactions.Text = "Importuj transakcje obciążenia";
            this.checkBoxImportDebitTransactions.UseVisualStyleBackColor = true;
            // 
            // checkBoxImportCreditTransactions
            // 
            this.checkBoxImportCreditTransactions.AutoSize = true;
            this.checkBoxImportCreditTransactions.Location = new System.Drawing.Point(8, 17);
            this.checkBoxImportCreditTransactions.Name = "checkBoxImportCreditTransactions";
            this.checkBoxImportCreditTransactions.Size = new System.Drawing.Size(155, 17);
            this.checkBoxImportCreditTransactions.TabIndex = 0;
            this.checkBoxImportCreditTransactions.Text = "Importuj transakcje uznania";
            this.checkBoxImportCreditTransactions.UseVisualStyleBackColor = true;
            // 
            // tabPagePartnerIdentification
            // 
            this.tabPagePartnerIdentification.Controls.Add(this.checkBoxIdentifyByPersonalData);
            this.tabPagePartnerIdentification.Controls.Add(this.checkBoxIdentifyByCompanyName);
            this.tabPagePartnerIdentification.Controls.Add(this.checkBoxIdentifyByAccountNumber);
            this.tabPagePartnerIdentification.Location = new System.Drawing.Point(4, 22);
            this.tabPagePartnerIdentification.Name = "tabPagePartnerIdentification";
            this.tabPagePartnerIdentification.Padding = new System.Windows.Forms.Padding(3);
            this.tabPagePartnerIdentification.Size = new System.Drawing.Size(567, 405);
            this.tabPagePartnerIdentification.TabIndex = 3;
            this.tabPagePartnerIdentification.Text = "Identyfikacja kontrahentów";
            this.tabPagePartnerIdentification.UseVisualStyleBackColor = true;
            // 
            // checkBoxIdentifyByPersonalData
            // 
            this.checkBoxIdentifyByPersonalData.AutoSize = true;
            this.checkBoxIdentifyByPersonalData.Location = new System.Drawing.Point(8, 61);
            this.checkBoxIdentifyByPersonalData.Name = "checkBoxIdentifyByPersonalData";
            this.checkBoxIdentifyByPersonalData.Size = new System.Drawing.Size(213, 17);
            this.checkBoxIdentifyByPersonalData.TabIndex = 7;
            this.checkBoxIdentifyByPersonalData.Text = "Identyfikacja po danych osoby fizycznej";
            this.checkBoxIdentifyByPersonalData.UseVisualStyleBackColor = true;
            // 
            // checkBoxIdentifyByCompanyName
            // 
            this.checkBoxIdentifyByCompanyName.AutoSize = true;
            this.checkBoxIdentifyByCompanyName.Location = new System.Drawing.Point(8, 38);
            this.checkBoxIdentifyByCompanyName.Name = "checkBoxIdentifyByCompanyName";
            this.checkBoxIdentifyByCompanyName.Size = new System.Drawing.Size(161, 17);
            this.checkBoxIdentifyByCompanyName.TabIndex = 6;
            this.checkBoxIdentifyByCompanyName.Text = "Identyfikacja po nazwie firmy";
            this.checkBoxIdentifyByCompanyName.UseVisualStyleBackColor = true;
            // 
            // checkBoxIdentifyByAccountNumber
            // 
            this.checkBoxIdentifyByAccountNumber.AutoSize = true;
            this.checkBoxIdentifyByAccountNumber.Location = new System.Drawing.Point(8, 15);
            this.checkBoxIdentifyByAccountNumber.Name = "checkBoxIdentifyByAccountNumber";
            this.checkBoxIdentifyByAccountNumber.Size = new System.Drawing.Size(192, 17);
            this.checkBoxIdentifyByAccountNumber.TabIndex = 4;
            this.checkBoxIdentifyByAccountNumber.Text = "Identyfikacja po numerze rachunku";
            this.checkBoxIdentifyByAccountNumber.UseVisualStyleBackColor = true;
            // 
            // tabPageContractorMapping
            // 
            this.tabPageContractorMapping.Controls.Add(this.ucContractorAccountMapping1);
            this.tabPageContractorMapping.Location = new System.Drawing.Point(4, 22);
            this.tabPageContractorMapping.Name = "tabPageContractorMapping";
            this.tabPageContractorMapping.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageContractorMapping.Size = new System.Drawing.Size(567, 405);
            this.tabPageContractorMapping.TabIndex = 2;
            this.tabPageContractorMapping.Text = "Mapowanie kontrahentów";
            this.tabPageContractorMapping.UseVisualStyleBackColor = true;
            // 
            // ucContractorAccountMapping1
            // 
            this.ucContractorAccountMapping1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucContractorAccountMapping1.Location = new System.Drawing.Point(3, 3);
            this.ucContractorAccountMapping1.MapToKontoKsiegowe = false;
            this.ucContractorAccountMapping1.Name = "ucContractorAccountMapping1";
            this.ucContractorAccountMapping1.Size = new System.Drawing.Size(561, 399);
            this.ucContractorAccountMapping1.TabIndex = 0;
            // 
            // panelBottom
            // 
            this.panelBottom.Controls.Add(this.buttonOK);
            this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBottom.Location = new System.Drawing.Point(0, 431);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new System.Drawing.Size(575, 45);
            this.panelBottom.TabIndex = 1;
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(488, 10);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 0;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            // 
            // FormNotifySettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(575, 476);
            this.Controls.Add(this.tabControlSettings);
            this.Controls.Add(this.panelBottom);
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

        #endregion
    }
}
