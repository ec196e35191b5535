/*
 * Shows and edits the settings object held by a NotifyR2FK instance in a four-tab WinForms dialog.
 * On Load each setting is copied into its control, and the contractor account mapping is handed to
 * the mapping user control. When the form closes, SaveNotifySettings copies the text, checkbox and
 * combo values back into the same settings object. The connectivity test saves first, so the test
 * sees what is on screen. The statement-type combo switches the transaction-date checkbox on or
 * off.
 */
using INotify;
using System;
using System.Windows.Forms;

namespace dorvaRel
{
    public class FormNotifySettings : Form
    {
        /// <summary>
        /// Supplies the gate name and version, the NotifySettings object this form reads and
        /// writes, TestConnectivity and MsgBox; it is assigned in the constructor.
        /// </summary>
        private NotifyR2FK _notifyR2FK;
        /// <summary>
        /// Disposed in Dispose only when non-null.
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
        private INotify.StatementExportNotify.UI.ucContractorAccountMapping ucContractorAccountMapping1;
        private CheckBox checkBoxIdentifyByPersonalData;
        private CheckBox checkBoxIdentifyByCompanyName;
        private TextBox textBoxOperatorNazwa;
        private Label labelOperatorNazwa;
        private CheckBox checkBoxIdentifyByNIP;
        private CheckBox checkBoxIdentifyByCompanyNameShort;
        private TextBox textBoxTabelaKursuSymbol;
        private Label labelTabelaKursuSymbol;
        private CheckBox checkBoxIdentifyByEmail;

        /// <summary>
        /// InitializeComponent runs before the field is set; this is harmless because the Load
        /// handler that reads _notifyR2FK fires only when the form is shown.
        /// </summary>
        public FormNotifySettings(NotifyR2FK notifyR2FK)
        {
            InitializeComponent();
            
            _notifyR2FK = notifyR2FK;
        }

        /// <summary>
        /// Fills every control from NotifySettings; SaveNotifySettings must write back the same
        /// fields, so a new setting needs a line in both methods.
        /// </summary>
        private void FormNotifySettings_Load(object sender, EventArgs e)
        {
            Icon = INotify.Resource.dorvaRel;
            Text = string.Format("{0} - wersja {1}", _notifyR2FK.GateName, _notifyR2FK.GateVer);
            textBoxHost.Text = _notifyR2FK.NotifySettings.DatabaseConnectivity.Host;
            textBoxDatabase.Text = _notifyR2FK.NotifySettings.DatabaseConnectivity.Database;
            textBoxUserLogin.Text = _notifyR2FK.NotifySettings.DatabaseConnectivity.UserLogin;
            textBoxUserPassword.Text = _notifyR2FK.NotifySettings.DatabaseConnectivity.UserPassword;
            textBoxOperatorNazwa.Text = _notifyR2FK.NotifySettings.OperatorNazwa;

            checkBoxImportCreditTransactions.Checked = _notifyR2FK.NotifySettings.ImportCreditTransactions;
            checkBoxImportDebitTransactions.Checked = _notifyR2FK.NotifySettings.ImportDebitTransactions;
            // The designer disables this checkbox, so the user cannot change it; the loaded value
            // is shown and written back unchanged on close.
            checkBoxCreateBankStatement.Checked = _notifyR2FK.NotifySettings.CreateBankStatement;
            // The combo holds two items (0 daily, 1 monthly), so a stored value outside -1..1
            // makes this setter throw ArgumentOutOfRangeException. A change of index raises
            // SelectedIndexChanged, which sets the enabled state of the transaction-date checkbox.
            comboBoxBankStatementType.SelectedIndex = _notifyR2FK.NotifySettings.BankStatementType;
            textBoxTabelaKursuSymbol.Text = _notifyR2FK.NotifySettings.TabelaKursuSymbol;
            checkBoxImportOnTransactionDate.Checked = _notifyR2FK.NotifySettings.ImportOnTransactionDate;
            checkBoxImportOnlyPaymentDetails.Checked = _notifyR2FK.NotifySettings.ImportOnlyPaymentDetails;
            textBoxBankStatementNumber.Text = _notifyR2FK.NotifySettings.BankStatementNumber;
            textBoxImportAccountNo.Text = _notifyR2FK.NotifySettings.ImportAccountNo;
            textBoxAssignStatusName.Text = _notifyR2FK.NotifySettings.AssignStatusNameAfterImport;
            textBoxAssignGroupName.Text = _notifyR2FK.NotifySettings.AssignGroupNameAfterImport;
            checkBoxIdentifyByAccountNumber.Checked = _notifyR2FK.NotifySettings.IdentifyByAccountNumber;
            checkBoxIdentifyByCompanyName.Checked = _notifyR2FK.NotifySettings.IdentifyByCompanyName;
            checkBoxIdentifyByCompanyNameShort.Checked = _notifyR2FK.NotifySettings.IdentifyByCompanyNameShort;
            checkBoxIdentifyByPersonalData.Checked = _notifyR2FK.NotifySettings.IdentifyByPersonalData;
            checkBoxIdentifyByNIP.Checked = _notifyR2FK.NotifySettings.IdentifyByNIP;
            checkBoxIdentifyByEmail.Checked = _notifyR2FK.NotifySettings.IdentifyByEmail;
            
            // The mapping list goes to the user control through LoadData; SaveNotifySettings does
            // not touch it.
            ucContractorAccountMapping1.LoadData(_notifyR2FK.NotifySettings.ContractorAccountMapping);
        }

        /// <summary>
        /// FormClosed fires whether the dialog is closed with OK or with the window's close box, so
        /// edits are written back in every case; the form has no cancel path.
        /// </summary>
        private void FormNotifySettings_FormClosed(object sender, FormClosedEventArgs e)
        {
            SaveNotifySettings();
        }

        /// <summary>
        /// Writes into the settings object shared with _notifyR2FK, so the caller sees the changes
        /// as soon as this returns.
        /// </summary>
        private void SaveNotifySettings()
        {
            _notifyR2FK.NotifySettings.DatabaseConnectivity.Host = textBoxHost.Text;
            _notifyR2FK.NotifySettings.DatabaseConnectivity.Database = textBoxDatabase.Text;
            _notifyR2FK.NotifySettings.DatabaseConnectivity.UserLogin = textBoxUserLogin.Text;
            _notifyR2FK.NotifySettings.DatabaseConnectivity.UserPassword = textBoxUserPassword.Text;
            _notifyR2FK.NotifySettings.OperatorNazwa = textBoxOperatorNazwa.Text;

            _notifyR2FK.NotifySettings.ImportCreditTransactions = checkBoxImportCreditTransactions.Checked;
            _notifyR2FK.NotifySettings.ImportDebitTransactions = checkBoxImportDebitTransactions.Checked;
            _notifyR2FK.NotifySettings.CreateBankStatement = checkBoxCreateBankStatement.Checked;
            // With DropDownList style the index is 0 or 1 once an item is chosen, or -1 if none
            // was ever selected.
            _notifyR2FK.NotifySettings.BankStatementType = comboBoxBankStatementType.SelectedIndex;
            _notifyR2FK.NotifySettings.TabelaKursuSymbol = textBoxTabelaKursuSymbol.Text;
            _notifyR2FK.NotifySettings.ImportOnTransactionDate = checkBoxImportOnTransactionDate.Checked;
            _notifyR2FK.NotifySettings.ImportOnlyPaymentDetails = checkBoxImportOnlyPaymentDetails.Checked;
            _notifyR2FK.NotifySettings.BankStatementNumber = textBoxBankStatementNumber.Text;
            _notifyR2FK.NotifySettings.ImportAccountNo = textBoxImportAccountNo.Text;
            _notifyR2FK.NotifySettings.AssignStatusNameAfterImport = textBoxAssignStatusName.Text;
            _notifyR2FK.NotifySettings.AssignGroupNameAfterImport = textBoxAssignGroupName.Text;
            _notifyR2FK.NotifySettings.IdentifyByAccountNumber = checkBoxIdentifyByAccountNumber.Checked;
            _notifyR2FK.NotifySettings.IdentifyByCompanyName = checkBoxIdentifyByCompanyName.Checked;
            _notifyR2FK.NotifySettings.IdentifyByCompanyNameShort = checkBoxIdentifyByCompanyNameShort.Checked;
            _notifyR2FK.NotifySettings.IdentifyByPersonalData = checkBoxIdentifyByPersonalData.Checked;
            _notifyR2FK.NotifySettings.IdentifyByNIP = checkBoxIdentifyByNIP.Checked;
            _notifyR2FK.NotifySettings.IdentifyByEmail = checkBoxIdentifyByEmail.Checked;
        }

        /// <summary>
        /// Saves before testing so TestConnectivity uses the host, database, login and password now
        /// in the text boxes. The saved values stay in the settings even if the test fails.
        /// </summary>
        private void buttonTestConnectivity_Click(object sender, EventArgs e)
        {
            SaveNotifySettings();
            
            try
            {
                // The finally block puts the default cursor back even if TestConnectivity throws.
                // Only a true result shows a message here; a false result shows nothing from this
                // method.
                Cursor.Current = Cursors.WaitCursor;

                if (_notifyR2FK.TestConnectivity())
                    _notifyR2FK.MsgBox("Połączenie poprawne.");
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Index 0 enables the checkbox and index 1 disables it; -1 leaves it as it is. Disabling
        /// does not clear Checked, so with a monthly type ImportOnTransactionDate is still saved
        /// with its earlier value.
        /// </summary>
        private void comboBoxBankStatementType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBoxBankStatementType.SelectedIndex == 0) //dzienny
            {
                checkBoxImportOnTransactionDate.Enabled = true;
            }
            else if(comboBoxBankStatementType.SelectedIndex == 1) //miesieczny
            {
                checkBoxImportOnTransactionDate.Enabled = false;
            }
        }
        
        /// <summary>
        /// Disposes the designer container when called from Dispose(), then lets the base Form
        /// dispose its child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires four handlers: the test button's Click, the combo's
        /// SelectedIndexChanged, FormClosed and Load. buttonOK has DialogResult.OK, which closes a
        /// modal dialog and so leads to the save in FormClosed.
        /// </summary>
        private void InitializeComponent()
        {
        this.tabControlSettings = new System.Windows.Forms.TabControl();
        this.tabPageDatabase = new System.Windows.Forms.TabPage();
        this.textBoxOperatorNazwa = new System.Windows.Forms.TextBox();
        this.labelOperatorNazwa = new System.Windows.Forms.Label();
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
        this.checkBoxIdentifyByEmail = new System.Windows.Forms.CheckBox();
        this.checkBoxIdentifyByCompanyNameShort = new System.Windows.Forms.CheckBox();
        this.checkBoxIdentifyByNIP = new System.Windows.Forms.CheckBox();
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
        this.tabControlSettings.Margin = new System.Windows.Forms.Padding(4);
        this.tabControlSettings.Name = "tabControlSettings";
        this.tabControlSettings.SelectedIndex = 0;
        this.tabControlSettings.Size = new System.Drawing.Size(765, 430);
        this.tabControlSettings.TabIndex = 0;
        // 
        // tabPageDatabase
        // 
        this.tabPageDatabase.Controls.Add(this.textBoxOperatorNazwa);
        this.tabPageDatabase.Controls.Add(this.labelOperatorNazwa);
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
        this.tabPageDatabase.Size = new System.Drawing.Size(757, 401);
        this.tabPageDatabase.TabIndex = 0;
        this.tabPageDatabase.Text = "Ustawienia bazy";
        this.tabPageDatabase.UseVisualStyleBackColor = true;
        // 
        // textBoxOperatorNazwa
        // 
        this.textBoxOperatorNazwa.Location = new System.Drawing.Point(15, 156);
        this.textBoxOperatorNazwa.Margin = new System.Windows.Forms.Padding(4);
        this.textBoxOperatorNazwa.Name = "textBoxOperatorNazwa";
        this.textBoxOperatorNazwa.Size = new System.Drawing.Size(267, 22);
        this.textBoxOperatorNazwa.TabIndex = 12;
        // 
        // labelOperatorNazwa
        // 
        this.labelOperatorNazwa.AutoSize = true;
        this.labelOperatorNazwa.Location = new System.Drawing.Point(11, 137);
        this.labelOperatorNazwa.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
        this.labelOperatorNazwa.Name = "labelOperatorNazwa";
        this.labelOperatorNazwa.Size = new System.Drawing.Size(116, 17);
        this.labelOperatorNazwa.TabIndex = 11;
        this.labelOperatorNazwa.Text = "Nazwa operatora";
        // 
        // buttonTestConnectivity
        // 
        this.buttonTestConnectivity.Location = new System.Drawing.Point(15, 226);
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
        this.tabPageImportSettings.Controls.Add(this.textBoxTabelaKursuSymbol);
        this.tabPageImportSettings.Controls.Add(this.labelTabelaKursuSymbol);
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
        this.tabPageImportSettings.Margin = new System.Windows.Forms.Padding(4);
        this.tabPageImportSettings.Name = "tabPageImportSettings";
        this.tabPageImportSettings.Padding = new System.Windows.Forms.Padding(4);
        this.tabPageImportSettings.Size = new System.Drawing.Size(757, 401);
        this.tabPageImportSettings.TabIndex = 1;
        this.tabPageImportSettings.Text = "Ustawienia importu";
        this.tabPageImportSettings.UseVisualStyleBackColor = true;
        // 
        // textBoxTabelaKursuSymbol
        // 
        this.textBoxTabelaKursuSymbol.Location = new System.Drawing.Point(237, 240);
        this.textBoxTabelaKursuSymbol.Margin = new System.Windows.Forms.Padding(4);
        this.textBoxTabelaKursuSymbol.Name = "textBoxTabelaKursuSymbol";
        this.textBoxTabelaKursuSymbol.Size = new System.Drawing.Size(335, 22);
        this.textBoxTabelaKursuSymbol.TabIndex = 59;
        // 
        // labelTabelaKursuSymbol
        // 
        this.labelTabelaKursuSymbol.AutoSize = true;
        this.labelTabelaKursuSymbol.Location = new System.Drawing.Point(7, 244);
        this.labelTabelaKursuSymbol.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
        this.labelTabelaKursuSymbol.Name = "labelTabelaKursuSymbol";
        this.labelTabelaKursuSymbol.Size = new System.Drawing.Size(151, 17);
        this.labelTabelaKursuSymbol.TabIndex = 58;
        this.labelTabelaKursuSymbol.Text = "Symbol tabeli kursowej";
        // 
        // labelAssignGroupName
        // 
        this.labelAssignGroupName.AutoSize = true;
        this.labelAssignGroupName.Location = new System.Drawing.Point(11, 354);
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
        this.textBoxAssignGroupName.Location = new System.Drawing.Point(365, 351);
        this.textBoxAssignGroupName.Margin = new System.Windows.Forms.Padding(4);
        this.textBoxAssignGroupName.Name = "textBoxAssignGroupName";
        this.textBoxAssignGroupName.Size = new System.Drawing.Size(376, 22);
        this.textBoxAssignGroupName.TabIndex = 44;
        // 
        // labelAssignStatusName
        // 
        this.labelAssignStatusName.AutoSize = true;
        this.labelAssignStatusName.Location = new System.Drawing.Point(11, 327);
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
        this.textBoxAssignStatusName.Location = new System.Drawing.Point(365, 324);
        this.textBoxAssignStatusName.Margin = new System.Windows.Forms.Padding(4);
        this.textBoxAssignStatusName.Name = "textBoxAssignStatusName";
        this.textBoxAssignStatusName.Size = new System.Drawing.Size(376, 22);
        this.textBoxAssignStatusName.TabIndex = 42;
        // 
        // checkBoxImportOnlyPaymentDetails
        // 
        this.checkBoxImportOnlyPaymentDetails.AutoSize = true;
        this.checkBoxImportOnlyPaymentDetails.Location = new System.Drawing.Point(12, 290);
        this.checkBoxImportOnlyPaymentDetails.Margin = new System.Windows.Forms.Padding(4);
        this.checkBoxImportOnlyPaymentDetails.Name = "checkBoxImportOnlyPaymentDetails";
        this.checkBoxImportOnlyPaymentDetails.Size = new System.Drawing.Size(361, 21);
        this.checkBoxImportOnlyPaymentDetails.TabIndex = 30;
        this.checkBoxImportOnlyPaymentDetails.Text = "Importuj do pola 'tytułem' jedynie szczegóły płatności";
        this.checkBoxImportOnlyPaymentDetails.UseVisualStyleBackColor = true;
        // 
        // textBoxBankStatementNumber
        // 
        this.textBoxBankStatementNumber.Location = new System.Drawing.Point(237, 193);
        this.textBoxBankStatementNumber.Margin = new System.Windows.Forms.Padding(4);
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
        // textBoxImportAccountNo
        // 
        this.textBoxImportAccountNo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
        this.textBoxImportAccountNo.Location = new System.Drawing.Point(11, 37);
        this.textBoxImportAccountNo.Margin = new System.Windows.Forms.Padding(4);
        this.textBoxImportAccountNo.Name = "textBoxImportAccountNo";
        this.textBoxImportAccountNo.Size = new System.Drawing.Size(651, 22);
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
        this.tabPagePartnerIdentification.Controls.Add(this.checkBoxIdentifyByCompanyNameShort);
        this.tabPagePartnerIdentification.Controls.Add(this.checkBoxIdentifyByNIP);
        this.tabPagePartnerIdentification.Controls.Add(this.checkBoxIdentifyByPersonalData);
        this.tabPagePartnerIdentification.Controls.Add(this.checkBoxIdentifyByCompanyName);
        this.tabPagePartnerIdentification.Controls.Add(this.checkBoxIdentifyByAccountNumber);
        this.tabPagePartnerIdentification.Location = new System.Drawing.Point(4, 25);
        this.tabPagePartnerIdentification.Margin = new System.Windows.Forms.Padding(4);
        this.tabPagePartnerIdentification.Name = "tabPagePartnerIdentification";
        this.tabPagePartnerIdentification.Padding = new System.Windows.Forms.Padding(4);
        this.tabPagePartnerIdentification.Size = new System.Drawing.Size(757, 401);
        this.tabPagePartnerIdentification.TabIndex = 2;
        this.tabPagePartnerIdentification.Text = "Identyfikacja kontrahentów";
        this.tabPagePartnerIdentification.UseVisualStyleBackColor = true;
        // 
        // checkBoxIdentifyByEmail
        // 
        this.checkBoxIdentifyByEmail.AutoSize = true;
        this.checkBoxIdentifyByEmail.Location = new System.Drawing.Point(11, 162);
        this.checkBoxIdentifyByEmail.Margin = new System.Windows.Forms.Padding(4);
        this.checkBoxIdentifyByEmail.Name = "checkBoxIdentifyByEmail";
        this.checkBoxIdentifyByEmail.Size = new System.Drawing.Size(301, 21);
        this.checkBoxIdentifyByEmail.TabIndex = 91;
        this.checkBoxIdentifyByEmail.Text = "Identyfikacja po adresie e-mail kontrahenta";
        this.checkBoxIdentifyByEmail.UseVisualStyleBackColor = true;
        // 
        // checkBoxIdentifyByCompanyNameShort
        // 
        this.checkBoxIdentifyByCompanyNameShort.AutoSize = true;
        this.checkBoxIdentifyByCompanyNameShort.Location = new System.Drawing.Point(11, 78);
        this.checkBoxIdentifyByCompanyNameShort.Margin = new System.Windows.Forms.Padding(4);
        this.checkBoxIdentifyByCompanyNameShort.Name = "checkBoxIdentifyByCompanyNameShort";
        this.checkBoxIdentifyByCompanyNameShort.Size = new System.Drawing.Size(209, 21);
        this.checkBoxIdentifyByCompanyNameShort.TabIndex = 45;
        this.checkBoxIdentifyByCompanyNameShort.Text = "Identyfikacja po nazwie firmy";
        this.checkBoxIdentifyByCompanyNameShort.UseVisualStyleBackColor = true;
        // 
        // checkBoxIdentifyByNIP
        // 
        this.checkBoxIdentifyByNIP.AutoSize = true;
        this.checkBoxIdentifyByNIP.Location = new System.Drawing.Point(11, 134);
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
        this.checkBoxIdentifyByPersonalData.Location = new System.Drawing.Point(11, 106);
        this.checkBoxIdentifyByPersonalData.Margin = new System.Windows.Forms.Padding(4);
        this.checkBoxIdentifyByPersonalData.Name = "checkBoxIdentifyByPersonalData";
        this.checkBoxIdentifyByPersonalData.Size = new System.Drawing.Size(278, 21);
        this.checkBoxIdentifyByPersonalData.TabIndex = 9;
        this.checkBoxIdentifyByPersonalData.Text = "Identyfikacja po danych osoby fizycznej";
        this.checkBoxIdentifyByPersonalData.UseVisualStyleBackColor = true;
        // 
        // checkBoxIdentifyByCompanyName
        // 
        this.checkBoxIdentifyByCompanyName.AutoSize = true;
        this.checkBoxIdentifyByCompanyName.Location = new System.Drawing.Point(11, 49);
        this.checkBoxIdentifyByCompanyName.Margin = new System.Windows.Forms.Padding(4);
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
        this.checkBoxIdentifyByAccountNumber.Margin = new System.Windows.Forms.Padding(4);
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
        this.tabPageContractorMapping.Margin = new System.Windows.Forms.Padding(4);
        this.tabPageContractorMapping.Name = "tabPageContractorMapping";
        this.tabPageContractorMapping.Padding = new System.Windows.Forms.Padding(4);
        this.tabPageContractorMapping.Size = new System.Drawing.Size(757, 401);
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
        this.ucContractorAccountMapping1.Size = new System.Drawing.Size(747, 390);
        this.ucContractorAccountMapping1.TabIndex = 1;
        // 
        // panelBottom
        // 
        this.panelBottom.Controls.Add(this.buttonOK);
        this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.panelBottom.Location = new System.Drawing.Point(0, 430);
        this.panelBottom.Margin = new System.Windows.Forms.Padding(4);
        this.panelBottom.Name = "panelBottom";
        this.panelBottom.Size = new System.Drawing.Size(765, 55);
        this.panelBottom.TabIndex = 1;
        // 
        // buttonOK
        // 
        this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
        this.buttonOK.Location = new System.Drawing.Point(649, 12);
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
        this.ClientSize = new System.Drawing.Size(765, 485);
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
