using System.Windows.Forms;

namespace dorvaRel
{
    partial class FormNotifySettings : Form
    {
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
        private TextBox textBoxOperatorNazwa;
        private Label label1;
        private ComboBox comboBoxBankStatementType;
        private CheckBox checkBoxCreateBankStatement;
        private TextBox textBoxBankStatementNumber;
        private Label labelBankStatementNumber;
        private CheckBox checkBoxImportOnlyPaymentDetails;
        private Label labelImportProgram;
        private ComboBox comboBoxImportProgram;
        private CheckBox checkBoxSetFlagSplata;
        private Label labelAssignGroupName;
        private TextBox textBoxAssignGroupName;
        private Label labelAssignStatusName;
        private TextBox textBoxAssignStatusName;
        private Label labelOpisKsiegowyWyciagu;
        private ComboBox comboBoxStatusKsiegowyWyciagu;
        private Label labelTrybObslugiKsiegowej;
        private ComboBox comboBoxTrybObslugiKsiegowej;
        private TabPage tabPagePartnerIdentification;
        private CheckBox checkBoxIdentifyByDokumentHandlowy;
        private Label labelIdentificationInfo;
        private TabPage tabPageRozliczanieDokumentow;
        private CheckBox checkBoxRozliczajByDokumentFinansowy;
        private CheckBox checkBoxIdentifyByAccountNumber;
        private TabPage tabPageContractorMapping;
        private INotify.StatementExportNotify.UI.ucContractorAccountMapping ucContractorAccountMapping1;
        private CheckBox checkBoxIdentifyByCompanyName;
        private CheckBox checkBoxIdentifyByPersonalData;
        private CheckBox checkBoxIdentifyBySymbol;
        private Label labelIdentifyMaxPeriodInDays;
        private ComboBox comboBoxIdentifyMaxPeriodInDays;
        private Label labelSetConstantKategoria;
        private TextBox textBoxKategoriaOperacji;
        private CheckBox checkBoxSetKategoria;
        private CheckBox checkBoxRozliczajByKwota;
        private CheckBox checkBoxSetFlagSplataPozostale;
        private TextBox textBoxCustomIdentifierNazwaPolaWlasnego;
        private Label label2;
        private TextBox textBoxCustomIdentifierFormat;
        private CheckBox checkBoxIdentifyByCustomIdentifier;
        private Label labelAssignStatusNameDlaRozliczonych;
        private TextBox textBoxAssignStatusNameDlaRozliczonych;
        private CheckBox checkBoxIdentifyByNIP;
        private Label labelScriptSQLInit;
        private TextBox textBoxScriptSQLInit;
        private TextBox textBoxFormatDokumentuHandlowego;
        private Label label3;
        private Label label4;
        private TextBox textBoxFormatZamowienia;
        private CheckBox checkBoxIdentifyByNumerZamowienia;
        private CheckBox checkBoxIdentifyByEmail;
        private Label labelInfo;
        private Label labelOpisKsiegowyOperacji;
        private ComboBox comboBoxStatusKsiegowyOperacji;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.tabControlSettings = new System.Windows.Forms.TabControl();
            this.tabPageDatabase = new System.Windows.Forms.TabPage();
            this.labelScriptSQLInit = new System.Windows.Forms.Label();
            this.textBoxScriptSQLInit = new System.Windows.Forms.TextBox();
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
            this.labelOpisKsiegowyOperacji = new System.Windows.Forms.Label();
            this.comboBoxStatusKsiegowyOperacji = new System.Windows.Forms.ComboBox();
            this.labelAssignStatusNameDlaRozliczonych = new System.Windows.Forms.Label();
            this.textBoxAssignStatusNameDlaRozliczonych = new System.Windows.Forms.TextBox();
            this.checkBoxSetFlagSplataPozostale = new System.Windows.Forms.CheckBox();
            this.labelSetConstantKategoria = new System.Windows.Forms.Label();
            this.textBoxKategoriaOperacji = new System.Windows.Forms.TextBox();
            this.checkBoxSetKategoria = new System.Windows.Forms.CheckBox();
            this.labelTrybObslugiKsiegowej = new System.Windows.Forms.Label();
            this.comboBoxTrybObslugiKsiegowej = new System.Windows.Forms.ComboBox();
            this.labelOpisKsiegowyWyciagu = new System.Windows.Forms.Label();
            this.comboBoxStatusKsiegowyWyciagu = new System.Windows.Forms.ComboBox();
            this.labelAssignGroupName = new System.Windows.Forms.Label();
            this.textBoxAssignGroupName = new System.Windows.Forms.TextBox();
            this.labelAssignStatusName = new System.Windows.Forms.Label();
            this.textBoxAssignStatusName = new System.Windows.Forms.TextBox();
            this.checkBoxSetFlagSplata = new System.Windows.Forms.CheckBox();
            this.labelImportProgram = new System.Windows.Forms.Label();
            this.comboBoxImportProgram = new System.Windows.Forms.ComboBox();
            this.checkBoxImportOnlyPaymentDetails = new System.Windows.Forms.CheckBox();
            this.textBoxBankStatementNumber = new System.Windows.Forms.TextBox();
            this.labelBankStatementNumber = new System.Windows.Forms.Label();
            this.comboBoxBankStatementType = new System.Windows.Forms.ComboBox();
            this.checkBoxCreateBankStatement = new System.Windows.Forms.CheckBox();
            this.textBoxOperatorNazwa = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxImportAccountNo = new System.Windows.Forms.TextBox();
            this.labelImportAccountNo = new System.Windows.Forms.Label();
            this.checkBoxImportOnTransactionDate = new System.Windows.Forms.CheckBox();
            this.checkBoxImportDebitTransactions = new System.Windows.Forms.CheckBox();
            this.checkBoxImportCreditTransactions = new System.Windows.Forms.CheckBox();
            this.tabPagePartnerIdentification = new System.Windows.Forms.TabPage();
            this.checkBoxIdentifyByEmail = new System.Windows.Forms.CheckBox();
            this.checkBoxIdentifyByNumerZamowienia = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.textBoxFormatZamowienia = new System.Windows.Forms.TextBox();
            this.textBoxFormatDokumentuHandlowego = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.checkBoxIdentifyByNIP = new System.Windows.Forms.CheckBox();
            this.textBoxCustomIdentifierNazwaPolaWlasnego = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxCustomIdentifierFormat = new System.Windows.Forms.TextBox();
            this.checkBoxIdentifyByCustomIdentifier = new System.Windows.Forms.CheckBox();
            this.labelIdentifyMaxPeriodInDays = new System.Windows.Forms.Label();
            this.comboBoxIdentifyMaxPeriodInDays = new System.Windows.Forms.ComboBox();
            this.checkBoxIdentifyBySymbol = new System.Windows.Forms.CheckBox();
            this.checkBoxIdentifyByPersonalData = new System.Windows.Forms.CheckBox();
            this.checkBoxIdentifyByCompanyName = new System.Windows.Forms.CheckBox();
            this.checkBoxIdentifyByAccountNumber = new System.Windows.Forms.CheckBox();
            this.labelIdentificationInfo = new System.Windows.Forms.Label();
            this.checkBoxIdentifyByDokumentHandlowy = new System.Windows.Forms.CheckBox();
            this.tabPageContractorMapping = new System.Windows.Forms.TabPage();
            this.labelInfo = new System.Windows.Forms.Label();
            this.ucContractorAccountMapping1 = new INotify.StatementExportNotify.UI.ucContractorAccountMapping();
            this.tabPageRozliczanieDokumentow = new System.Windows.Forms.TabPage();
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
            this.tabControlSettings.Margin = new System.Windows.Forms.Padding(4);
            this.tabControlSettings.Name = "tabControlSettings";
            this.tabControlSettings.SelectedIndex = 0;
            this.tabControlSettings.Size = new System.Drawing.Size(1165, 644);
            this.tabControlSettings.TabIndex = 0;
            // 
            // tabPageDatabase
            // 
            this.tabPageDatabase.Controls.Add(this.labelScriptSQLInit);
            this.tabPageDatabase.Controls.Add(this.textBoxScriptSQLInit);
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
            this.tabPageDatabase.Size = new System.Drawing.Size(1157, 615);
            this.tabPageDatabase.TabIndex = 0;
            this.tabPageDatabase.Text = "Ustawienia bazy";
            this.tabPageDatabase.UseVisualStyleBackColor = true;
            // 
            // labelScriptSQLInit
            // 
            this.labelScriptSQLInit.AutoSize = true;
            this.labelScriptSQLInit.Location = new System.Drawing.Point(11, 233);
            this.labelScriptSQLInit.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelScriptSQLInit.Name = "labelScriptSQLInit";
            this.labelScriptSQLInit.Size = new System.Drawing.Size(145, 17);
            this.labelScriptSQLInit.TabIndex = 26;
            this.labelScriptSQLInit.Text = "Skrypt SQL inicjujący:";
            // 
            // textBoxScriptSQLInit
            // 
            this.textBoxScriptSQLInit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxScriptSQLInit.Location = new System.Drawing.Point(15, 252);
            this.textBoxScriptSQLInit.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxScriptSQLInit.Multiline = true;
            this.textBoxScriptSQLInit.Name = "textBoxScriptSQLInit";
            this.textBoxScriptSQLInit.Size = new System.Drawing.Size(1130, 125);
            this.textBoxScriptSQLInit.TabIndex = 25;
            // 
            // buttonTestConnectivity
            // 
            this.buttonTestConnectivity.Location = new System.Drawing.Point(15, 144);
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
            this.textBoxHost.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxHost.Name = "textBoxHost";
            this.textBoxHost.Size = new System.Drawing.Size(267, 22);
            this.textBoxHost.TabIndex = 1;
            // 
            // tabPageImportSettings
            // 
            this.tabPageImportSettings.Controls.Add(this.labelOpisKsiegowyOperacji);
            this.tabPageImportSettings.Controls.Add(this.comboBoxStatusKsiegowyOperacji);
            this.tabPageImportSettings.Controls.Add(this.labelAssignStatusNameDlaRozliczonych);
            this.tabPageImportSettings.Controls.Add(this.textBoxAssignStatusNameDlaRozliczonych);
            this.tabPageImportSettings.Controls.Add(this.checkBoxSetFlagSplataPozostale);
            this.tabPageImportSettings.Controls.Add(this.labelSetConstantKategoria);
            this.tabPageImportSettings.Controls.Add(this.textBoxKategoriaOperacji);
            this.tabPageImportSettings.Controls.Add(this.checkBoxSetKategoria);
            this.tabPageImportSettings.Controls.Add(this.labelTrybObslugiKsiegowej);
            this.tabPageImportSettings.Controls.Add(this.comboBoxTrybObslugiKsiegowej);
            this.tabPageImportSettings.Controls.Add(this.labelOpisKsiegowyWyciagu);
            this.tabPageImportSettings.Controls.Add(this.comboBoxStatusKsiegowyWyciagu);
            this.tabPageImportSettings.Controls.Add(this.labelAssignGroupName);
            this.tabPageImportSettings.Controls.Add(this.textBoxAssignGroupName);
            this.tabPageImportSettings.Controls.Add(this.labelAssignStatusName);
            this.tabPageImportSettings.Controls.Add(this.textBoxAssignStatusName);
            this.tabPageImportSettings.Controls.Add(this.checkBoxSetFlagSplata);
            this.tabPageImportSettings.Controls.Add(this.labelImportProgram);
            this.tabPageImportSettings.Controls.Add(this.comboBoxImportProgram);
            this.tabPageImportSettings.Controls.Add(this.checkBoxImportOnlyPaymentDetails);
            this.tabPageImportSettings.Controls.Add(this.textBoxBankStatementNumber);
            this.tabPageImportSettings.Controls.Add(this.labelBankStatementNumber);
            this.tabPageImportSettings.Controls.Add(this.comboBoxBankStatementType);
            this.tabPageImportSettings.Controls.Add(this.checkBoxCreateBankStatement);
            this.tabPageImportSettings.Controls.Add(this.textBoxOperatorNazwa);
            this.tabPageImportSettings.Controls.Add(this.label1);
            this.tabPageImportSettings.Controls.Add(this.textBoxImportAccountNo);
            this.tabPageImportSettings.Controls.Add(this.labelImportAccountNo);
            this.tabPageImportSettings.Controls.Add(this.checkBoxImportOnTransactionDate);
            this.tabPageImportSettings.Controls.Add(this.checkBoxImportDebitTransactions);
            this.tabPageImportSettings.Controls.Add(this.checkBoxImportCreditTransactions);
            this.tabPageImportSettings.Location = new System.Drawing.Point(4, 25);
            this.tabPageImportSettings.Margin = new System.Windows.Forms.Padding(4);
            this.tabPageImportSettings.Name = "tabPageImportSettings";
            this.tabPageImportSettings.Padding = new System.Windows.Forms.Padding(4);
            this.tabPageImportSettings.Size = new System.Drawing.Size(1157, 615);
            this.tabPageImportSettings.TabIndex = 1;
            this.tabPageImportSettings.Text = "Ustawienia importu";
            this.tabPageImportSettings.UseVisualStyleBackColor = true;
            // 
            // labelOpisKsiegowyOperacji
            // 
            this.labelOpisKsiegowyOperacji.AutoSize = true;
            this.labelOpisKsiegowyOperacji.Location = new System.Drawing.Point(445, 263);
            this.labelOpisKsiegowyOperacji.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelOpisKsiegowyOperacji.Name = "labelOpisKsiegowyOperacji";
            this.labelOpisKsiegowyOperacji.Size = new System.Drawing.Size(163, 17);
            this.labelOpisKsiegowyOperacji.TabIndex = 57;
            this.labelOpisKsiegowyOperacji.Text = "Status księgowy operacji";
            // 
            // comboBoxStatusKsiegowyOperacji
            // 
            this.comboBoxStatusKsiegowyOperacji.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxStatusKsiegowyOperacji.FormattingEnabled = true;
            this.comboBoxStatusKsiegowyOperacji.Items.AddRange(new object[] {
            "Brak",
            "Nieopisany",
            "Opisany",
            "Nie podlega księgowaniu"});
            this.comboBoxStatusKsiegowyOperacji.Location = new System.Drawing.Point(624, 260);
            this.comboBoxStatusKsiegowyOperacji.Margin = new System.Windows.Forms.Padding(4);
            this.comboBoxStatusKsiegowyOperacji.Name = "comboBoxStatusKsiegowyOperacji";
            this.comboBoxStatusKsiegowyOperacji.Size = new System.Drawing.Size(219, 24);
            this.comboBoxStatusKsiegowyOperacji.TabIndex = 56;
            // 
            // labelAssignStatusNameDlaRozliczonych
            // 
            this.labelAssignStatusNameDlaRozliczonych.AutoSize = true;
            this.labelAssignStatusNameDlaRozliczonych.Location = new System.Drawing.Point(12, 548);
            this.labelAssignStatusNameDlaRozliczonych.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelAssignStatusNameDlaRozliczonych.Name = "labelAssignStatusNameDlaRozliczonych";
            this.labelAssignStatusNameDlaRozliczonych.Size = new System.Drawing.Size(346, 17);
            this.labelAssignStatusNameDlaRozliczonych.TabIndex = 55;
            this.labelAssignStatusNameDlaRozliczonych.Text = "Nadaj podany status po rozliczeniu operacji bankowej";
            // 
            // textBoxAssignStatusNameDlaRozliczonych
            // 
            this.textBoxAssignStatusNameDlaRozliczonych.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxAssignStatusNameDlaRozliczonych.Location = new System.Drawing.Point(367, 544);
            this.textBoxAssignStatusNameDlaRozliczonych.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxAssignStatusNameDlaRozliczonych.Name = "textBoxAssignStatusNameDlaRozliczonych";
            this.textBoxAssignStatusNameDlaRozliczonych.Size = new System.Drawing.Size(416, 22);
            this.textBoxAssignStatusNameDlaRozliczonych.TabIndex = 54;
            // 
            // checkBoxSetFlagSplataPozostale
            // 
            this.checkBoxSetFlagSplataPozostale.AutoSize = true;
            this.checkBoxSetFlagSplataPozostale.Location = new System.Drawing.Point(12, 415);
            this.checkBoxSetFlagSplataPozostale.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxSetFlagSplataPozostale.Name = "checkBoxSetFlagSplataPozostale";
            this.checkBoxSetFlagSplataPozostale.Size = new System.Drawing.Size(581, 21);
            this.checkBoxSetFlagSplataPozostale.TabIndex = 53;
            this.checkBoxSetFlagSplataPozostale.Text = "Importuj pozostale operacje jako spłatę należności / zobowiązania (tworzy rozrachunek)";
            this.checkBoxSetFlagSplataPozostale.UseVisualStyleBackColor = true;
            // 
            // labelSetConstantKategoria
            // 
            this.labelSetConstantKategoria.AutoSize = true;
            this.labelSetConstantKategoria.Location = new System.Drawing.Point(8, 450);
            this.labelSetConstantKategoria.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelSetConstantKategoria.Name = "labelSetConstantKategoria";
            this.labelSetConstantKategoria.Size = new System.Drawing.Size(353, 17);
            this.labelSetConstantKategoria.TabIndex = 52;
            this.labelSetConstantKategoria.Text = "Przypisz stałą (istniejącą) kategorię dla każdej operacji";
            // 
            // textBoxKategoriaOperacji
            // 
            this.textBoxKategoriaOperacji.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxKategoriaOperacji.Location = new System.Drawing.Point(365, 447);
            this.textBoxKategoriaOperacji.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxKategoriaOperacji.Name = "textBoxKategoriaOperacji";
            this.textBoxKategoriaOperacji.Size = new System.Drawing.Size(417, 22);
            this.textBoxKategoriaOperacji.TabIndex = 51;
            // 
            // checkBoxSetKategoria
            // 
            this.checkBoxSetKategoria.AutoSize = true;
            this.checkBoxSetKategoria.Location = new System.Drawing.Point(11, 476);
            this.checkBoxSetKategoria.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxSetKategoria.Name = "checkBoxSetKategoria";
            this.checkBoxSetKategoria.Size = new System.Drawing.Size(592, 21);
            this.checkBoxSetKategoria.TabIndex = 50;
            this.checkBoxSetKategoria.Text = "Nadaj kategorię operacji bankowej na podstawie przypisanej grupy operacji lub powyższą";
            this.checkBoxSetKategoria.UseVisualStyleBackColor = true;
            // 
            // labelTrybObslugiKsiegowej
            // 
            this.labelTrybObslugiKsiegowej.AutoSize = true;
            this.labelTrybObslugiKsiegowej.Location = new System.Drawing.Point(12, 226);
            this.labelTrybObslugiKsiegowej.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelTrybObslugiKsiegowej.Name = "labelTrybObslugiKsiegowej";
            this.labelTrybObslugiKsiegowej.Size = new System.Drawing.Size(151, 17);
            this.labelTrybObslugiKsiegowej.TabIndex = 49;
            this.labelTrybObslugiKsiegowej.Text = "Tryb obsługi księgowej";
            // 
            // comboBoxTrybObslugiKsiegowej
            // 
            this.comboBoxTrybObslugiKsiegowej.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTrybObslugiKsiegowej.FormattingEnabled = true;
            this.comboBoxTrybObslugiKsiegowej.Items.AddRange(new object[] {
            "Brak",
            "Pełny"});
            this.comboBoxTrybObslugiKsiegowej.Location = new System.Drawing.Point(191, 223);
            this.comboBoxTrybObslugiKsiegowej.Margin = new System.Windows.Forms.Padding(4);
            this.comboBoxTrybObslugiKsiegowej.Name = "comboBoxTrybObslugiKsiegowej";
            this.comboBoxTrybObslugiKsiegowej.Size = new System.Drawing.Size(200, 24);
            this.comboBoxTrybObslugiKsiegowej.TabIndex = 48;
            // 
            // labelOpisKsiegowyWyciagu
            // 
            this.labelOpisKsiegowyWyciagu.AutoSize = true;
            this.labelOpisKsiegowyWyciagu.Location = new System.Drawing.Point(12, 263);
            this.labelOpisKsiegowyWyciagu.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelOpisKsiegowyWyciagu.Name = "labelOpisKsiegowyWyciagu";
            this.labelOpisKsiegowyWyciagu.Size = new System.Drawing.Size(163, 17);
            this.labelOpisKsiegowyWyciagu.TabIndex = 47;
            this.labelOpisKsiegowyWyciagu.Text = "Status księgowy wyciągu";
            // 
            // comboBoxStatusKsiegowyWyciagu
            // 
            this.comboBoxStatusKsiegowyWyciagu.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxStatusKsiegowyWyciagu.FormattingEnabled = true;
            this.comboBoxStatusKsiegowyWyciagu.Items.AddRange(new object[] {
            "Brak",
            "Nieopisany",
            "Opisany",
            "Nie podlega księgowaniu"});
            this.comboBoxStatusKsiegowyWyciagu.Location = new System.Drawing.Point(191, 260);
            this.comboBoxStatusKsiegowyWyciagu.Margin = new System.Windows.Forms.Padding(4);
            this.comboBoxStatusKsiegowyWyciagu.Name = "comboBoxStatusKsiegowyWyciagu";
            this.comboBoxStatusKsiegowyWyciagu.Size = new System.Drawing.Size(219, 24);
            this.comboBoxStatusKsiegowyWyciagu.TabIndex = 46;
            // 
            // labelAssignGroupName
            // 
            this.labelAssignGroupName.AutoSize = true;
            this.labelAssignGroupName.Location = new System.Drawing.Point(12, 580);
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
            this.textBoxAssignGroupName.Location = new System.Drawing.Point(367, 576);
            this.textBoxAssignGroupName.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxAssignGroupName.Name = "textBoxAssignGroupName";
            this.textBoxAssignGroupName.Size = new System.Drawing.Size(416, 22);
            this.textBoxAssignGroupName.TabIndex = 44;
            // 
            // labelAssignStatusName
            // 
            this.labelAssignStatusName.AutoSize = true;
            this.labelAssignStatusName.Location = new System.Drawing.Point(12, 516);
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
            this.textBoxAssignStatusName.Location = new System.Drawing.Point(367, 512);
            this.textBoxAssignStatusName.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxAssignStatusName.Name = "textBoxAssignStatusName";
            this.textBoxAssignStatusName.Size = new System.Drawing.Size(416, 22);
            this.textBoxAssignStatusName.TabIndex = 42;
            // 
            // checkBoxSetFlagSplata
            // 
            this.checkBoxSetFlagSplata.AutoSize = true;
            this.checkBoxSetFlagSplata.Location = new System.Drawing.Point(12, 386);
            this.checkBoxSetFlagSplata.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxSetFlagSplata.Name = "checkBoxSetFlagSplata";
            this.checkBoxSetFlagSplata.Size = new System.Drawing.Size(516, 21);
            this.checkBoxSetFlagSplata.TabIndex = 33;
            this.checkBoxSetFlagSplata.Text = "Importuj przelewy jako spłatę należności / zobowiązania (tworzy rozrachunek)";
            this.checkBoxSetFlagSplata.UseVisualStyleBackColor = true;
            // 
            // labelImportProgram
            // 
            this.labelImportProgram.AutoSize = true;
            this.labelImportProgram.Location = new System.Drawing.Point(12, 191);
            this.labelImportProgram.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelImportProgram.Name = "labelImportProgram";
            this.labelImportProgram.Size = new System.Drawing.Size(143, 17);
            this.labelImportProgram.TabIndex = 32;
            this.labelImportProgram.Text = "Importuj do programu";
            // 
            // comboBoxImportProgram
            // 
            this.comboBoxImportProgram.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxImportProgram.FormattingEnabled = true;
            this.comboBoxImportProgram.Items.AddRange(new object[] {
            "Subiekt",
            "Rachmistrz",
            "Rewizor",
            "Gratyfikant",
            "Gestor",
            "Biuro"});
            this.comboBoxImportProgram.Location = new System.Drawing.Point(191, 187);
            this.comboBoxImportProgram.Margin = new System.Windows.Forms.Padding(4);
            this.comboBoxImportProgram.Name = "comboBoxImportProgram";
            this.comboBoxImportProgram.Size = new System.Drawing.Size(200, 24);
            this.comboBoxImportProgram.TabIndex = 31;
            // 
            // checkBoxImportOnlyPaymentDetails
            // 
            this.checkBoxImportOnlyPaymentDetails.AutoSize = true;
            this.checkBoxImportOnlyPaymentDetails.Location = new System.Drawing.Point(12, 358);
            this.checkBoxImportOnlyPaymentDetails.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxImportOnlyPaymentDetails.Name = "checkBoxImportOnlyPaymentDetails";
            this.checkBoxImportOnlyPaymentDetails.Size = new System.Drawing.Size(361, 21);
            this.checkBoxImportOnlyPaymentDetails.TabIndex = 30;
            this.checkBoxImportOnlyPaymentDetails.Text = "Importuj do pola \'tytułem\' jedynie szczegóły płatności";
            this.checkBoxImportOnlyPaymentDetails.UseVisualStyleBackColor = true;
            // 
            // textBoxBankStatementNumber
            // 
            this.textBoxBankStatementNumber.Location = new System.Drawing.Point(237, 295);
            this.textBoxBankStatementNumber.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxBankStatementNumber.Name = "textBoxBankStatementNumber";
            this.textBoxBankStatementNumber.Size = new System.Drawing.Size(335, 22);
            this.textBoxBankStatementNumber.TabIndex = 21;
            // 
            // labelBankStatementNumber
            // 
            this.labelBankStatementNumber.AutoSize = true;
            this.labelBankStatementNumber.Location = new System.Drawing.Point(11, 299);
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
            this.comboBoxBankStatementType.Margin = new System.Windows.Forms.Padding(4);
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
            this.checkBoxCreateBankStatement.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxCreateBankStatement.Name = "checkBoxCreateBankStatement";
            this.checkBoxCreateBankStatement.Size = new System.Drawing.Size(357, 21);
            this.checkBoxCreateBankStatement.TabIndex = 13;
            this.checkBoxCreateBankStatement.Text = "Utwórz wyciągi bankowe dla importowanych operacji";
            this.checkBoxCreateBankStatement.UseVisualStyleBackColor = true;
            // 
            // textBoxOperatorNazwa
            // 
            this.textBoxOperatorNazwa.Location = new System.Drawing.Point(237, 325);
            this.textBoxOperatorNazwa.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxOperatorNazwa.Name = "textBoxOperatorNazwa";
            this.textBoxOperatorNazwa.Size = new System.Drawing.Size(267, 22);
            this.textBoxOperatorNazwa.TabIndex = 12;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(11, 329);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(196, 17);
            this.label1.TabIndex = 11;
            this.label1.Text = "Użytkownik programu (osoba)";
            // 
            // textBoxImportAccountNo
            // 
            this.textBoxImportAccountNo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxImportAccountNo.Location = new System.Drawing.Point(11, 37);
            this.textBoxImportAccountNo.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxImportAccountNo.Name = "textBoxImportAccountNo";
            this.textBoxImportAccountNo.Size = new System.Drawing.Size(691, 22);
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
            this.checkBoxImportDebitTransactions.Location = new System.Drawing.Point(11, 97);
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
            this.checkBoxImportCreditTransactions.Location = new System.Drawing.Point(11, 69);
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
            this.tabPagePartnerIdentification.Controls.Add(this.checkBoxIdentifyByNumerZamowienia);
            this.tabPagePartnerIdentification.Controls.Add(this.label4);
            this.tabPagePartnerIdentification.Controls.Add(this.textBoxFormatZamowienia);
            this.tabPagePartnerIdentification.Controls.Add(this.textBoxFormatDokumentuHandlowego);
            this.tabPagePartnerIdentification.Controls.Add(this.label3);
            this.tabPagePartnerIdentification.Controls.Add(this.checkBoxIdentifyByNIP);
            this.tabPagePartnerIdentification.Controls.Add(this.textBoxCustomIdentifierNazwaPolaWlasnego);
            this.tabPagePartnerIdentification.Controls.Add(this.label2);
            this.tabPagePartnerIdentification.Controls.Add(this.textBoxCustomIdentifierFormat);
            this.tabPagePartnerIdentification.Controls.Add(this.checkBoxIdentifyByCustomIdentifier);
            this.tabPagePartnerIdentification.Controls.Add(this.labelIdentifyMaxPeriodInDays);
            this.tabPagePartnerIdentification.Controls.Add(this.comboBoxIdentifyMaxPeriodInDays);
            this.tabPagePartnerIdentification.Controls.Add(this.checkBoxIdentifyBySymbol);
            this.tabPagePartnerIdentification.Controls.Add(this.checkBoxIdentifyByPersonalData);
            this.tabPagePartnerIdentification.Controls.Add(this.checkBoxIdentifyByCompanyName);
            this.tabPagePartnerIdentification.Controls.Add(this.checkBoxIdentifyByAccountNumber);
            this.tabPagePartnerIdentification.Controls.Add(this.labelIdentificationInfo);
            this.tabPagePartnerIdentification.Controls.Add(this.checkBoxIdentifyByDokumentHandlowy);
            this.tabPagePartnerIdentification.Location = new System.Drawing.Point(4, 25);
            this.tabPagePartnerIdentification.Margin = new System.Windows.Forms.Padding(4);
            this.tabPagePartnerIdentification.Name = "tabPagePartnerIdentification";
            this.tabPagePartnerIdentification.Padding = new System.Windows.Forms.Padding(4);
            this.tabPagePartnerIdentification.Size = new System.Drawing.Size(1157, 615);
            this.tabPagePartnerIdentification.TabIndex = 2;
            this.tabPagePartnerIdentification.Text = "Identyfikacja kontrahentów";
            this.tabPagePartnerIdentification.UseVisualStyleBackColor = true;
            // 
            // checkBoxIdentifyByEmail
            // 
            this.checkBoxIdentifyByEmail.AutoSize = true;
            this.checkBoxIdentifyByEmail.Location = new System.Drawing.Point(11, 410);
            this.checkBoxIdentifyByEmail.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxIdentifyByEmail.Name = "checkBoxIdentifyByEmail";
            this.checkBoxIdentifyByEmail.Size = new System.Drawing.Size(301, 21);
            this.checkBoxIdentifyByEmail.TabIndex = 85;
            this.checkBoxIdentifyByEmail.Text = "Identyfikacja po adresie e-mail kontrahenta";
            this.checkBoxIdentifyByEmail.UseVisualStyleBackColor = true;
            // 
            // checkBoxIdentifyByNumerZamowienia
            // 
            this.checkBoxIdentifyByNumerZamowienia.AutoSize = true;
            this.checkBoxIdentifyByNumerZamowienia.Location = new System.Drawing.Point(455, 43);
            this.checkBoxIdentifyByNumerZamowienia.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxIdentifyByNumerZamowienia.Name = "checkBoxIdentifyByNumerZamowienia";
            this.checkBoxIdentifyByNumerZamowienia.Size = new System.Drawing.Size(220, 21);
            this.checkBoxIdentifyByNumerZamowienia.TabIndex = 84;
            this.checkBoxIdentifyByNumerZamowienia.Text = "numeru zamówienia od klienta";
            this.checkBoxIdentifyByNumerZamowienia.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(45, 158);
            this.label4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(411, 17);
            this.label4.TabIndex = 83;
            this.label4.Text = "Format numeracji zamówień (wyrażenie regularne) (opcjonalnie)";
            // 
            // textBoxFormatZamowienia
            // 
            this.textBoxFormatZamowienia.Location = new System.Drawing.Point(512, 154);
            this.textBoxFormatZamowienia.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxFormatZamowienia.Name = "textBoxFormatZamowienia";
            this.textBoxFormatZamowienia.Size = new System.Drawing.Size(271, 22);
            this.textBoxFormatZamowienia.TabIndex = 82;
            // 
            // textBoxFormatDokumentuHandlowego
            // 
            this.textBoxFormatDokumentuHandlowego.Location = new System.Drawing.Point(512, 117);
            this.textBoxFormatDokumentuHandlowego.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxFormatDokumentuHandlowego.Name = "textBoxFormatDokumentuHandlowego";
            this.textBoxFormatDokumentuHandlowego.Size = new System.Drawing.Size(271, 22);
            this.textBoxFormatDokumentuHandlowego.TabIndex = 80;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(45, 121);
            this.label3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(454, 17);
            this.label3.TabIndex = 79;
            this.label3.Text = "Format numeracji dok. handlowych (wyrażenie regularne) (opcjonalnie)";
            // 
            // checkBoxIdentifyByNIP
            // 
            this.checkBoxIdentifyByNIP.AutoSize = true;
            this.checkBoxIdentifyByNIP.Location = new System.Drawing.Point(11, 382);
            this.checkBoxIdentifyByNIP.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxIdentifyByNIP.Name = "checkBoxIdentifyByNIP";
            this.checkBoxIdentifyByNIP.Size = new System.Drawing.Size(293, 21);
            this.checkBoxIdentifyByNIP.TabIndex = 46;
            this.checkBoxIdentifyByNIP.Text = "Identyfikacja po numerze NIP kontrahenta";
            this.checkBoxIdentifyByNIP.UseVisualStyleBackColor = true;
            // 
            // textBoxCustomIdentifierNazwaPolaWlasnego
            // 
            this.textBoxCustomIdentifierNazwaPolaWlasnego.Location = new System.Drawing.Point(577, 257);
            this.textBoxCustomIdentifierNazwaPolaWlasnego.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxCustomIdentifierNazwaPolaWlasnego.Name = "textBoxCustomIdentifierNazwaPolaWlasnego";
            this.textBoxCustomIdentifierNazwaPolaWlasnego.Size = new System.Drawing.Size(203, 22);
            this.textBoxCustomIdentifierNazwaPolaWlasnego.TabIndex = 45;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(28, 261);
            this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(534, 17);
            this.label2.TabIndex = 44;
            this.label2.Text = "umieszczonego w polu \"uwagi\" dokumentu handlowego lub atrybutu tekst. o nazwie:";
            // 
            // textBoxCustomIdentifierFormat
            // 
            this.textBoxCustomIdentifierFormat.Location = new System.Drawing.Point(32, 219);
            this.textBoxCustomIdentifierFormat.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxCustomIdentifierFormat.Name = "textBoxCustomIdentifierFormat";
            this.textBoxCustomIdentifierFormat.Size = new System.Drawing.Size(640, 22);
            this.textBoxCustomIdentifierFormat.TabIndex = 43;
            // 
            // checkBoxIdentifyByCustomIdentifier
            // 
            this.checkBoxIdentifyByCustomIdentifier.AutoSize = true;
            this.checkBoxIdentifyByCustomIdentifier.Location = new System.Drawing.Point(11, 191);
            this.checkBoxIdentifyByCustomIdentifier.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxIdentifyByCustomIdentifier.Name = "checkBoxIdentifyByCustomIdentifier";
            this.checkBoxIdentifyByCustomIdentifier.Size = new System.Drawing.Size(564, 21);
            this.checkBoxIdentifyByCustomIdentifier.TabIndex = 42;
            this.checkBoxIdentifyByCustomIdentifier.Text = "Identyfikacja na podstawie identyfikatora własnego w formacie (wyrażenie regularne):";
            this.checkBoxIdentifyByCustomIdentifier.UseVisualStyleBackColor = true;
            // 
            // labelIdentifyMaxPeriodInDays
            // 
            this.labelIdentifyMaxPeriodInDays.AutoSize = true;
            this.labelIdentifyMaxPeriodInDays.Location = new System.Drawing.Point(45, 79);
            this.labelIdentifyMaxPeriodInDays.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelIdentifyMaxPeriodInDays.Name = "labelIdentifyMaxPeriodInDays";
            this.labelIdentifyMaxPeriodInDays.Size = new System.Drawing.Size(338, 17);
            this.labelIdentifyMaxPeriodInDays.TabIndex = 35;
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
            this.comboBoxIdentifyMaxPeriodInDays.Location = new System.Drawing.Point(395, 75);
            this.comboBoxIdentifyMaxPeriodInDays.Margin = new System.Windows.Forms.Padding(4);
            this.comboBoxIdentifyMaxPeriodInDays.Name = "comboBoxIdentifyMaxPeriodInDays";
            this.comboBoxIdentifyMaxPeriodInDays.Size = new System.Drawing.Size(160, 24);
            this.comboBoxIdentifyMaxPeriodInDays.TabIndex = 34;
            // 
            // checkBoxIdentifyBySymbol
            // 
            this.checkBoxIdentifyBySymbol.AutoSize = true;
            this.checkBoxIdentifyBySymbol.Location = new System.Drawing.Point(11, 353);
            this.checkBoxIdentifyBySymbol.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxIdentifyBySymbol.Name = "checkBoxIdentifyBySymbol";
            this.checkBoxIdentifyBySymbol.Size = new System.Drawing.Size(264, 21);
            this.checkBoxIdentifyBySymbol.TabIndex = 29;
            this.checkBoxIdentifyBySymbol.Text = "Identyfikacja po symbolu kontrahenta";
            this.checkBoxIdentifyBySymbol.UseVisualStyleBackColor = true;
            // 
            // checkBoxIdentifyByPersonalData
            // 
            this.checkBoxIdentifyByPersonalData.AutoSize = true;
            this.checkBoxIdentifyByPersonalData.Location = new System.Drawing.Point(11, 325);
            this.checkBoxIdentifyByPersonalData.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxIdentifyByPersonalData.Name = "checkBoxIdentifyByPersonalData";
            this.checkBoxIdentifyByPersonalData.Size = new System.Drawing.Size(278, 21);
            this.checkBoxIdentifyByPersonalData.TabIndex = 28;
            this.checkBoxIdentifyByPersonalData.Text = "Identyfikacja po danych osoby fizycznej";
            this.checkBoxIdentifyByPersonalData.UseVisualStyleBackColor = true;
            // 
            // checkBoxIdentifyByCompanyName
            // 
            this.checkBoxIdentifyByCompanyName.AutoSize = true;
            this.checkBoxIdentifyByCompanyName.Location = new System.Drawing.Point(11, 297);
            this.checkBoxIdentifyByCompanyName.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxIdentifyByCompanyName.Name = "checkBoxIdentifyByCompanyName";
            this.checkBoxIdentifyByCompanyName.Size = new System.Drawing.Size(209, 21);
            this.checkBoxIdentifyByCompanyName.TabIndex = 27;
            this.checkBoxIdentifyByCompanyName.Text = "Identyfikacja po nazwie firmy";
            this.checkBoxIdentifyByCompanyName.UseVisualStyleBackColor = true;
            // 
            // checkBoxIdentifyByAccountNumber
            // 
            this.checkBoxIdentifyByAccountNumber.AutoSize = true;
            this.checkBoxIdentifyByAccountNumber.Location = new System.Drawing.Point(11, 15);
            this.checkBoxIdentifyByAccountNumber.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxIdentifyByAccountNumber.Name = "checkBoxIdentifyByAccountNumber";
            this.checkBoxIdentifyByAccountNumber.Size = new System.Drawing.Size(326, 21);
            this.checkBoxIdentifyByAccountNumber.TabIndex = 26;
            this.checkBoxIdentifyByAccountNumber.Text = "Identyfikacja po numerze rachunku bankowego";
            this.checkBoxIdentifyByAccountNumber.UseVisualStyleBackColor = true;
            // 
            // labelIdentificationInfo
            // 
            this.labelIdentificationInfo.AutoSize = true;
            this.labelIdentificationInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelIdentificationInfo.Location = new System.Drawing.Point(28, 476);
            this.labelIdentificationInfo.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelIdentificationInfo.Name = "labelIdentificationInfo";
            this.labelIdentificationInfo.Size = new System.Drawing.Size(689, 17);
            this.labelIdentificationInfo.TabIndex = 25;
            this.labelIdentificationInfo.Text = "Dodatkowo, po imporcie użyj funkcji \"Bankowość elektroniczna\"->\"Identyfikacja\" w Insert nexo.";
            // 
            // checkBoxIdentifyByDokumentHandlowy
            // 
            this.checkBoxIdentifyByDokumentHandlowy.AutoSize = true;
            this.checkBoxIdentifyByDokumentHandlowy.Location = new System.Drawing.Point(11, 43);
            this.checkBoxIdentifyByDokumentHandlowy.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxIdentifyByDokumentHandlowy.Name = "checkBoxIdentifyByDokumentHandlowy";
            this.checkBoxIdentifyByDokumentHandlowy.Size = new System.Drawing.Size(401, 21);
            this.checkBoxIdentifyByDokumentHandlowy.TabIndex = 24;
            this.checkBoxIdentifyByDokumentHandlowy.Text = "Identyfikacja na podstawie numeru dokumentu handlowego";
            this.checkBoxIdentifyByDokumentHandlowy.UseVisualStyleBackColor = true;
            // 
            // tabPageContractorMapping
            // 
            this.tabPageContractorMapping.Controls.Add(this.labelInfo);
            this.tabPageContractorMapping.Controls.Add(this.ucContractorAccountMapping1);
            this.tabPageContractorMapping.Location = new System.Drawing.Point(4, 25);
            this.tabPageContractorMapping.Margin = new System.Windows.Forms.Padding(4);
            this.tabPageContractorMapping.Name = "tabPageContractorMapping";
            this.tabPageContractorMapping.Padding = new System.Windows.Forms.Padding(4);
            this.tabPageContractorMapping.Size = new System.Drawing.Size(1157, 615);
            this.tabPageContractorMapping.TabIndex = 4;
            this.tabPageContractorMapping.Text = "Mapowanie kontrahentów";
            this.tabPageContractorMapping.UseVisualStyleBackColor = true;
            // 
            // labelInfo
            // 
            this.labelInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelInfo.Location = new System.Drawing.Point(4, 587);
            this.labelInfo.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelInfo.Name = "labelInfo";
            this.labelInfo.Size = new System.Drawing.Size(1149, 28);
            this.labelInfo.TabIndex = 3;
            this.labelInfo.Text = "Kolumna \"Akcja\": M - mapuj typ/opis operacji na kontrahenta o podanym numerze rachunku; Mbr - mapuj bez rozrachunku; P - pomiń operację przy imporcie; X - bez identyfikacji";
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
            this.ucContractorAccountMapping1.Size = new System.Drawing.Size(1147, 578);
            this.ucContractorAccountMapping1.TabIndex = 1;
            // 
            // tabPageRozliczanieDokumentow
            // 
            this.tabPageRozliczanieDokumentow.Controls.Add(this.checkBoxRozliczajByKwota);
            this.tabPageRozliczanieDokumentow.Controls.Add(this.checkBoxRozliczajByDokumentFinansowy);
            this.tabPageRozliczanieDokumentow.Location = new System.Drawing.Point(4, 25);
            this.tabPageRozliczanieDokumentow.Margin = new System.Windows.Forms.Padding(4);
            this.tabPageRozliczanieDokumentow.Name = "tabPageRozliczanieDokumentow";
            this.tabPageRozliczanieDokumentow.Padding = new System.Windows.Forms.Padding(4);
            this.tabPageRozliczanieDokumentow.Size = new System.Drawing.Size(1157, 615);
            this.tabPageRozliczanieDokumentow.TabIndex = 3;
            this.tabPageRozliczanieDokumentow.Text = "Rozliczanie dokumentów";
            this.tabPageRozliczanieDokumentow.UseVisualStyleBackColor = true;
            // 
            // checkBoxRozliczajByKwota
            // 
            this.checkBoxRozliczajByKwota.AutoSize = true;
            this.checkBoxRozliczajByKwota.Location = new System.Drawing.Point(11, 55);
            this.checkBoxRozliczajByKwota.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxRozliczajByKwota.Name = "checkBoxRozliczajByKwota";
            this.checkBoxRozliczajByKwota.Size = new System.Drawing.Size(343, 21);
            this.checkBoxRozliczajByKwota.TabIndex = 28;
            this.checkBoxRozliczajByKwota.Text = "Rozliczaj faktury na podstawie kontrahenta, kwoty";
            this.checkBoxRozliczajByKwota.UseVisualStyleBackColor = true;
            // 
            // checkBoxRozliczajByDokumentFinansowy
            // 
            this.checkBoxRozliczajByDokumentFinansowy.AutoSize = true;
            this.checkBoxRozliczajByDokumentFinansowy.Location = new System.Drawing.Point(11, 27);
            this.checkBoxRozliczajByDokumentFinansowy.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxRozliczajByDokumentFinansowy.Name = "checkBoxRozliczajByDokumentFinansowy";
            this.checkBoxRozliczajByDokumentFinansowy.Size = new System.Drawing.Size(553, 21);
            this.checkBoxRozliczajByDokumentFinansowy.TabIndex = 27;
            this.checkBoxRozliczajByDokumentFinansowy.Text = "Rozliczaj faktury na podstawie kontrahenta, kwoty, numeru dokumentu handlowego";
            this.checkBoxRozliczajByDokumentFinansowy.UseVisualStyleBackColor = true;
            // 
            // panelBottom
            // 
            this.panelBottom.Controls.Add(this.buttonOK);
            this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBottom.Location = new System.Drawing.Point(0, 644);
            this.panelBottom.Margin = new System.Windows.Forms.Padding(4);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new System.Drawing.Size(1165, 55);
            this.panelBottom.TabIndex = 1;
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(1049, 12);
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
            this.ClientSize = new System.Drawing.Size(1165, 699);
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

        #endregion
    }
}
