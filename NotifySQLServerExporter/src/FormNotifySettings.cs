/*
 * Modal dialog that shows and edits the exporter's shared NotifySettings object. On Load it copies
 * each setting into its control and binds the column-mapping grid straight to the settings'
 * DataTable. Clicking OK copies the text boxes and check boxes back. Mapping edits therefore reach
 * the settings through the data binding, while the other fields change only through the OK path.
 */
using System;
using System.Windows.Forms;
using INotify;

namespace dorvaRel
{
    public class FormNotifySettings : Form
    {
        /// <summary>
        /// Exporter whose NotifySettings object is read on Load and written on OK; the form keeps
        /// no copy of the settings of its own.
        /// </summary>
        private readonly NotifySQLServerExporter _notifySQLServerExporter;

        private System.ComponentModel.IContainer components;

        private DataGridView dataGridViewColumnMapping;
        private TextBox textBoxHost;
        private Label labelHost;
        private Label labelPort;
        private TextBox textBoxPort;
        private Label labelDatabase;
        private TextBox textBoxDatabase;
        private Button buttonOK;
        private CheckBox checkBoxExportIncomingPayments;
        /// <summary>
        /// Bound read-only to the mapping table's Source column, because each Source value becomes
        /// the SQL parameter name "@"+Source that the exporter fills; only Destination is edited in
        /// the grid.
        /// </summary>
        private DataGridViewTextBoxColumn ColumnSource;
        private DataGridViewTextBoxColumn ColumnDestination;
        private CheckBox checkBoxExportOutgoingPayments;
        private Label labelUserLogin;
        private TextBox textBoxUserLogin;
        private TextBox textBoxUserPassword;
        private Label labelUserPassword;
        private Label labelDatabaseTable;
        private TextBox textBoxDatabaseTable;
        private Label labelAssignGroupName;
        private TextBox textBoxAssignGroupName;
        private Label labelAssignStatusName;
        private TextBox textBoxAssignStatusName;

        #region Constructors

        /// <summary>
        /// The exporter must be non-null, since Load and OK dereference it without checks.
        /// </summary>
        public FormNotifySettings(NotifySQLServerExporter notifySQLServerExporter)
        {
            InitializeComponent();

            _notifySQLServerExporter = notifySQLServerExporter;
        }

        #endregion Constructors

        #region Event Handlers

        private void FormNotifySettings_Load(object sender, EventArgs e)
        {
            Icon = Resource.dorvaRel;
            // Replaces the designer's default title with the exporter's name and version, e.g.
            // "Eksport operacji do bazy SQL Server - wersja 1.5".
            Text = string.Format("{0} - wersja {1}", _notifySQLServerExporter.GateName, _notifySQLServerExporter.GateVer);

            LoadNotifySettings();
        }

        #endregion Event Handlers

        #region Methods

        /// <summary>
        /// Runs on every Load, so the controls show whatever the exporter holds at the moment the
        /// dialog opens.
        /// </summary>
        private void LoadNotifySettings()
        {
            textBoxHost.Text = _notifySQLServerExporter.NotifySettings.Host;
            textBoxPort.Text = _notifySQLServerExporter.NotifySettings.Port;
            textBoxDatabase.Text = _notifySQLServerExporter.NotifySettings.Database;
            textBoxDatabaseTable.Text = _notifySQLServerExporter.NotifySettings.DatabaseTable;
            textBoxUserLogin.Text = _notifySQLServerExporter.NotifySettings.UserLogin;
            textBoxUserPassword.Text = _notifySQLServerExporter.NotifySettings.UserPassword;

            checkBoxExportIncomingPayments.Checked = _notifySQLServerExporter.NotifySettings.ExportIncomingPayments;
            checkBoxExportOutgoingPayments.Checked = _notifySQLServerExporter.NotifySettings.ExportOutgoingPayments;

            textBoxAssignStatusName.Text = _notifySQLServerExporter.NotifySettings.AssignStatusNameAfterImport;
            textBoxAssignGroupName.Text = _notifySQLServerExporter.NotifySettings.AssignGroupNameAfterImport;

            // Binds the DataTable itself, not a copy, so edits committed in the grid write into
            // NotifySettings.ColumnMapping directly rather than through SaveNotifySettings; the
            // exporter reads that same table when it builds its INSERT.
            dataGridViewColumnMapping.DataSource = _notifySQLServerExporter.NotifySettings.ColumnMapping;
        }

        #endregion Methods

        #region Event Handlers

        /// <summary>
        /// buttonOK also carries DialogResult.OK, so the modal dialog closes after this click;
        /// closing it any other way leaves the text and check-box settings as they were.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            SaveNotifySettings();
        }

        /// <summary>
        /// Copies values without validation. Port stays a string, and an empty Port makes the
        /// exporter connect to Host alone.
        /// </summary>
        private void SaveNotifySettings()
        {
            _notifySQLServerExporter.NotifySettings.Host = textBoxHost.Text;
            _notifySQLServerExporter.NotifySettings.Port = textBoxPort.Text;
            _notifySQLServerExporter.NotifySettings.Database = textBoxDatabase.Text;
            _notifySQLServerExporter.NotifySettings.DatabaseTable = textBoxDatabaseTable.Text;
            _notifySQLServerExporter.NotifySettings.UserLogin = textBoxUserLogin.Text;
            _notifySQLServerExporter.NotifySettings.UserPassword = textBoxUserPassword.Text;

            _notifySQLServerExporter.NotifySettings.ExportIncomingPayments = checkBoxExportIncomingPayments.Checked;
            _notifySQLServerExporter.NotifySettings.ExportOutgoingPayments = checkBoxExportOutgoingPayments.Checked;

            _notifySQLServerExporter.NotifySettings.AssignStatusNameAfterImport = textBoxAssignStatusName.Text;
            _notifySQLServerExporter.NotifySettings.AssignGroupNameAfterImport = textBoxAssignGroupName.Text;
        }

        #endregion Event Handlers

        #region Windows Form Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.dataGridViewColumnMapping = new System.Windows.Forms.DataGridView();
            this.ColumnSource = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnDestination = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.textBoxHost = new System.Windows.Forms.TextBox();
            this.labelHost = new System.Windows.Forms.Label();
            this.labelPort = new System.Windows.Forms.Label();
            this.textBoxPort = new System.Windows.Forms.TextBox();
            this.labelDatabase = new System.Windows.Forms.Label();
            this.textBoxDatabase = new System.Windows.Forms.TextBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.checkBoxExportIncomingPayments = new System.Windows.Forms.CheckBox();
            this.checkBoxExportOutgoingPayments = new System.Windows.Forms.CheckBox();
            this.labelUserLogin = new System.Windows.Forms.Label();
            this.textBoxUserLogin = new System.Windows.Forms.TextBox();
            this.textBoxUserPassword = new System.Windows.Forms.TextBox();
            this.labelUserPassword = new System.Windows.Forms.Label();
            this.labelDatabaseTable = new System.Windows.Forms.Label();
            this.textBoxDatabaseTable = new System.Windows.Forms.TextBox();
            this.labelAssignGroupName = new System.Windows.Forms.Label();
            this.textBoxAssignGroupName = new System.Windows.Forms.TextBox();
            this.labelAssignStatusName = new System.Windows.Forms.Label();
            this.textBoxAssignStatusName = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewColumnMapping)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridViewColumnMapping
            // 
            this.dataGridViewColumnMapping.AllowUserToAddRows = false;
            this.dataGridViewColumnMapping.AllowUserToDeleteRows = false;
            this.dataGridViewColumnMapping.AllowUserToResizeRows = false;
            this.dataGridViewColumnMapping.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewColumnMapping.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewColumnMapping.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnSource,
            this.ColumnDestination});
            this.dataGridViewColumnMapping.Location = new System.Drawing.Point(12, 107);
            this.dataGridViewColumnMapping.Name = "dataGridViewColumnMapping";
            this.dataGridViewColumnMapping.RowHeadersVisible = false;
            this.dataGridViewColumnMapping.Size = new System.Drawing.Size(600, 207);
            this.dataGridViewColumnMapping.TabIndex = 0;
            // 
            // ColumnSource
            // 
            this.ColumnSource.DataPropertyName = "Source";
            this.ColumnSource.Frozen = true;
            this.ColumnSource.HeaderText = "Kolumna źródłowa";
            this.ColumnSource.MinimumWidth = 100;
            this.ColumnSource.Name = "ColumnSource";
            this.ColumnSource.ReadOnly = true;
            this.ColumnSource.Width = 150;
            // 
            // ColumnDestination
            // 
            this.ColumnDestination.DataPropertyName = "Destination";
            this.ColumnDestination.HeaderText = "Kolumna docelowa";
            this.ColumnDestination.MinimumWidth = 100;
            this.ColumnDestination.Name = "ColumnDestination";
            this.ColumnDestination.Width = 150;
            // 
            // textBoxHost
            // 
            this.textBoxHost.Location = new System.Drawing.Point(163, 12);
            this.textBoxHost.Name = "textBoxHost";
            this.textBoxHost.Size = new System.Drawing.Size(162, 20);
            this.textBoxHost.TabIndex = 1;
            // 
            // labelHost
            // 
            this.labelHost.AutoSize = true;
            this.labelHost.Location = new System.Drawing.Point(12, 15);
            this.labelHost.Name = "labelHost";
            this.labelHost.Size = new System.Drawing.Size(145, 13);
            this.labelHost.TabIndex = 2;
            this.labelHost.Text = "Nazwa serwera (lub adres IP)";
            // 
            // labelPort
            // 
            this.labelPort.AutoSize = true;
            this.labelPort.Location = new System.Drawing.Point(12, 41);
            this.labelPort.Name = "labelPort";
            this.labelPort.Size = new System.Drawing.Size(148, 13);
            this.labelPort.TabIndex = 4;
            this.labelPort.Text = "Port serwera (domyślny: 1433)";
            // 
            // textBoxPort
            // 
            this.textBoxPort.Location = new System.Drawing.Point(163, 38);
            this.textBoxPort.Name = "textBoxPort";
            this.textBoxPort.Size = new System.Drawing.Size(162, 20);
            this.textBoxPort.TabIndex = 3;
            // 
            // labelDatabase
            // 
            this.labelDatabase.AutoSize = true;
            this.labelDatabase.Location = new System.Drawing.Point(12, 67);
            this.labelDatabase.Name = "labelDatabase";
            this.labelDatabase.Size = new System.Drawing.Size(121, 13);
            this.labelDatabase.TabIndex = 6;
            this.labelDatabase.Text = "Baza danych do importu";
            // 
            // textBoxDatabase
            // 
            this.textBoxDatabase.Location = new System.Drawing.Point(163, 64);
            this.textBoxDatabase.Name = "textBoxDatabase";
            this.textBoxDatabase.Size = new System.Drawing.Size(162, 20);
            this.textBoxDatabase.TabIndex = 5;
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(537, 427);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 7;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // checkBoxExportIncomingPayments
            // 
            this.checkBoxExportIncomingPayments.AutoSize = true;
            this.checkBoxExportIncomingPayments.Location = new System.Drawing.Point(15, 320);
            this.checkBoxExportIncomingPayments.Name = "checkBoxExportIncomingPayments";
            this.checkBoxExportIncomingPayments.Size = new System.Drawing.Size(154, 17);
            this.checkBoxExportIncomingPayments.TabIndex = 8;
            this.checkBoxExportIncomingPayments.Text = "Eksportuj operacje uznania";
            this.checkBoxExportIncomingPayments.UseVisualStyleBackColor = true;
            // 
            // checkBoxExportOutgoingPayments
            // 
            this.checkBoxExportOutgoingPayments.AutoSize = true;
            this.checkBoxExportOutgoingPayments.Location = new System.Drawing.Point(15, 343);
            this.checkBoxExportOutgoingPayments.Name = "checkBoxExportOutgoingPayments";
            this.checkBoxExportOutgoingPayments.Size = new System.Drawing.Size(168, 17);
            this.checkBoxExportOutgoingPayments.TabIndex = 9;
            this.checkBoxExportOutgoingPayments.Text = "Eksportuj operacje obciążenia";
            this.checkBoxExportOutgoingPayments.UseVisualStyleBackColor = true;
            // 
            // labelUserLogin
            // 
            this.labelUserLogin.AutoSize = true;
            this.labelUserLogin.Location = new System.Drawing.Point(343, 15);
            this.labelUserLogin.Name = "labelUserLogin";
            this.labelUserLogin.Size = new System.Drawing.Size(95, 13);
            this.labelUserLogin.TabIndex = 10;
            this.labelUserLogin.Text = "Login użytkownika";
            // 
            // textBoxUserLogin
            // 
            this.textBoxUserLogin.Location = new System.Drawing.Point(449, 12);
            this.textBoxUserLogin.Name = "textBoxUserLogin";
            this.textBoxUserLogin.Size = new System.Drawing.Size(162, 20);
            this.textBoxUserLogin.TabIndex = 11;
            // 
            // textBoxUserPassword
            // 
            this.textBoxUserPassword.Location = new System.Drawing.Point(449, 41);
            this.textBoxUserPassword.Name = "textBoxUserPassword";
            this.textBoxUserPassword.PasswordChar = '*';
            this.textBoxUserPassword.Size = new System.Drawing.Size(162, 20);
            this.textBoxUserPassword.TabIndex = 13;
            // 
            // labelUserPassword
            // 
            this.labelUserPassword.AutoSize = true;
            this.labelUserPassword.Location = new System.Drawing.Point(343, 44);
            this.labelUserPassword.Name = "labelUserPassword";
            this.labelUserPassword.Size = new System.Drawing.Size(98, 13);
            this.labelUserPassword.TabIndex = 12;
            this.labelUserPassword.Text = "Hasło użytkownika";
            // 
            // labelDatabaseTable
            // 
            this.labelDatabaseTable.AutoSize = true;
            this.labelDatabaseTable.Location = new System.Drawing.Point(343, 70);
            this.labelDatabaseTable.Name = "labelDatabaseTable";
            this.labelDatabaseTable.Size = new System.Drawing.Size(77, 13);
            this.labelDatabaseTable.TabIndex = 15;
            this.labelDatabaseTable.Text = "Tabela importu";
            // 
            // textBoxDatabaseTable
            // 
            this.textBoxDatabaseTable.Location = new System.Drawing.Point(449, 67);
            this.textBoxDatabaseTable.Name = "textBoxDatabaseTable";
            this.textBoxDatabaseTable.Size = new System.Drawing.Size(162, 20);
            this.textBoxDatabaseTable.TabIndex = 14;
            // 
            // labelAssignGroupName
            // 
            this.labelAssignGroupName.AutoSize = true;
            this.labelAssignGroupName.Location = new System.Drawing.Point(12, 390);
            this.labelAssignGroupName.Name = "labelAssignGroupName";
            this.labelAssignGroupName.Size = new System.Drawing.Size(260, 13);
            this.labelAssignGroupName.TabIndex = 53;
            this.labelAssignGroupName.Text = "Przypisz podaną grupę po imporcie operacji bankowej";
            // 
            // textBoxAssignGroupName
            // 
            this.textBoxAssignGroupName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxAssignGroupName.Location = new System.Drawing.Point(278, 387);
            this.textBoxAssignGroupName.Name = "textBoxAssignGroupName";
            this.textBoxAssignGroupName.Size = new System.Drawing.Size(280, 20);
            this.textBoxAssignGroupName.TabIndex = 52;
            // 
            // labelAssignStatusName
            // 
            this.labelAssignStatusName.AutoSize = true;
            this.labelAssignStatusName.Location = new System.Drawing.Point(12, 368);
            this.labelAssignStatusName.Name = "labelAssignStatusName";
            this.labelAssignStatusName.Size = new System.Drawing.Size(250, 13);
            this.labelAssignStatusName.TabIndex = 51;
            this.labelAssignStatusName.Text = "Nadaj podany status po imporcie operacji bankowej";
            // 
            // textBoxAssignStatusName
            // 
            this.textBoxAssignStatusName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxAssignStatusName.Location = new System.Drawing.Point(278, 365);
            this.textBoxAssignStatusName.Name = "textBoxAssignStatusName";
            this.textBoxAssignStatusName.Size = new System.Drawing.Size(280, 20);
            this.textBoxAssignStatusName.TabIndex = 50;
            // 
            // FormNotifySettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(624, 462);
            this.Controls.Add(this.labelAssignGroupName);
            this.Controls.Add(this.textBoxAssignGroupName);
            this.Controls.Add(this.labelAssignStatusName);
            this.Controls.Add(this.textBoxAssignStatusName);
            this.Controls.Add(this.labelDatabaseTable);
            this.Controls.Add(this.textBoxDatabaseTable);
            this.Controls.Add(this.textBoxUserPassword);
            this.Controls.Add(this.labelUserPassword);
            this.Controls.Add(this.textBoxUserLogin);
            this.Controls.Add(this.labelUserLogin);
            this.Controls.Add(this.checkBoxExportOutgoingPayments);
            this.Controls.Add(this.checkBoxExportIncomingPayments);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.labelDatabase);
            this.Controls.Add(this.textBoxDatabase);
            this.Controls.Add(this.labelPort);
            this.Controls.Add(this.textBoxPort);
            this.Controls.Add(this.labelHost);
            this.Controls.Add(this.textBoxHost);
            this.Controls.Add(this.dataGridViewColumnMapping);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormNotifySettings";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "SQLServer Exporter";
            this.Load += new System.EventHandler(this.FormNotifySettings_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewColumnMapping)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion Windows Form Designer generated code
    }
}
