/*
 * A modal WinForms dialog that edits the settings object reached through the NotifyWFirma instance
 * it is given. On Load it copies each setting into a control. The OK and connection-test buttons
 * both validate the latency text first, then write every control back into that same object. The
 * form keeps no snapshot to restore. Edits saved by a connection test therefore stay in
 * NotifySettings even if the dialog is then closed without OK.
 */
using System;
using System.Windows.Forms;

namespace dorvaRel {
    public class FormNotifySettings : Form {
        /// <summary>
        /// Source of the settings, the gate name and version, MsgBox and TestConnectivity. Every
        /// handler dereferences it, so it must be non-null from construction on.
        /// </summary>
        private NotifyWFirma _notifyWFirma;
        private System.ComponentModel.IContainer components;
        private Button buttonOK;
        private CheckBox checkBoxBookByCustomer;
        private CheckBox checkBoxBookOnlyIfOrderNumberIsProvided;
        private GroupBox groupBoxSelloSettings;
        private CheckBox checkBoxBookByCustomerLastname;
        private TabControl tabControlConfig;
        private TabPage tabPageAPI;
        private TabPage tabPageBookingRulesCommon;
        private TabPage tabPageBookingRulesSpecific;
        private CheckBox checkBoxLogDebug;
        private Button buttonConnectionTest;
        private TextBox textBoxAPIUrl;
        private Label labelAPIUrl;
        private CheckBox checkBoxBookByOrderNumber;
        private GroupBox groupBoxUwierzytelnianie;
        private Label labelAuthPassword;
        private Label labelAuthLogin;
        private TextBox textBoxAuthPassword;
        private TextBox textBoxAuthLogin;

        private Label labelAssignTransactionStatusName;
        private TextBox textBoxAssignTransactionStatusName;
        private Label labelBookingPeriodInDays;
        private ComboBox comboBoxBookingPeriodInDays;
        private Label labelTransactionProcessedComment;
        private TextBox textBoxTransactionProcessedComment;
        private Label labelAssignEmszmalCategory;
        private TextBox textBoxAssignTransactionGroupName;
        private Label labelToleranceAbove;
        private NumericUpDown numericUpDownToleranceAbove;
        private Label labelToleranceBelow;
        private NumericUpDown numericUpDownToleranceBelow;
        private Label labelAllowedOrderNumberPrefixes;
        private TextBox textBoxAllowedOrderNumberPrefixes;
        private TextBox textBoxBookedOrderExternalNoteTemplate;
        private Label labelBookedOrderExternalNoteTemplate;
        private CheckBox checkBoxSendMail;
        private CheckBox checkBoxBookOnOrderValue;
        private Label labelAPILatency;
        private TextBox textBoxAPILatency;

        /// <summary>
        /// InitializeComponent must run first so the controls exist. Values are not copied here but
        /// in the Load handler, so until the form is shown the controls hold designer defaults.
        /// </summary>
        public FormNotifySettings(NotifyWFirma notifyWFirma) {
            this.InitializeComponent();
            this._notifyWFirma = notifyWFirma;
        }

        private void FormNotifySettings_Load(object sender, EventArgs e) {
            this.Icon = INotify.Resource.dorvaRel;
            // Replaces the designer title at load time with the gate name and version from the
            // NotifyWFirma instance.
            this.Text = $"{this._notifyWFirma.GateName} - wersja {this._notifyWFirma.GateVer}";
            this.LoadNotifySettings();
        }

        private void LoadNotifySettings() {
            this.textBoxAPIUrl.Text = this._notifyWFirma.NotifySettings.ApiSettings.APIUrl;
            // The integer is shown as plain text, so it must round-trip through IsAPILatencyValid
            // and int.Parse when saved.
            this.textBoxAPILatency.Text = this._notifyWFirma.NotifySettings.ApiSettings.APILatency.ToString();
            this.textBoxAuthLogin.Text = this._notifyWFirma.NotifySettings.Auth.Login;
            this.textBoxAuthPassword.Text = this._notifyWFirma.NotifySettings.Auth.Password;
            // The combo is a DropDownList holding 3, 7, 10, 14, 21, 30, 45 and 60. A stored value
            // outside that list, such as 5, leaves nothing selected.
            this.comboBoxBookingPeriodInDays.Text = this._notifyWFirma.NotifySettings.BookingPeriodInDays.ToString();
            // NumericUpDown.Value throws ArgumentOutOfRangeException outside Minimum..Maximum. The
            // designer leaves these at their defaults of 0 and 100, so a stored tolerance of 150
            // or -1 makes Load throw. DecimalPlaces 2 only affects display.
            this.numericUpDownToleranceBelow.Value = this._notifyWFirma.NotifySettings.ToleranceBelow;
            this.numericUpDownToleranceAbove.Value = this._notifyWFirma.NotifySettings.ToleranceAbove;
            this.checkBoxBookOnOrderValue.Checked = this._notifyWFirma.NotifySettings.BookOnOrderValue;
            this.textBoxAllowedOrderNumberPrefixes.Text = this._notifyWFirma.NotifySettings.AllowedOrderNumberPrefixes;
            this.checkBoxBookByCustomer.Checked = this._notifyWFirma.NotifySettings.BookByCustomerNameOrNick;
            this.checkBoxBookByCustomerLastname.Checked = this._notifyWFirma.NotifySettings.BookByCustomerLastname;
            this.checkBoxBookByOrderNumber.Checked = this._notifyWFirma.NotifySettings.BookByOrderNumber;
            this.checkBoxBookOnlyIfOrderNumberIsProvided.Checked = this._notifyWFirma.NotifySettings.BookOnlyIfOrderNumberIsProvided;
            this.textBoxBookedOrderExternalNoteTemplate.Text = this._notifyWFirma.NotifySettings.BookedOrderExternalNoteTemplate;
            this.textBoxAssignTransactionGroupName.Text = this._notifyWFirma.NotifySettings.AssignTransactionGroupName;
            this.textBoxAssignTransactionStatusName.Text = this._notifyWFirma.NotifySettings.AssignTransactionStatusName;
            this.textBoxTransactionProcessedComment.Text = this._notifyWFirma.NotifySettings.TransactionProcessedComment;
            this.checkBoxSendMail.Checked = this._notifyWFirma.NotifySettings.SendMail;
            this.checkBoxLogDebug.Checked = this._notifyWFirma.NotifySettings.LogDebug;
        }

        private void buttonOK_Click(object sender, EventArgs e) {
            // Checking first stops int.Parse in SaveNotifySettings from throwing on text such as
            // "12a" or an empty box.
            if (!this.IsAPILatencyValid()) {
                return;
            }

            this.SaveNotifySettings();
            // Setting DialogResult lets a ShowDialog caller see OK. Closing without this button
            // leaves the default result.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Both click handlers check the latency text first, so bad latency text stops before any
        /// field is written and the message asks for a whole number.
        /// </summary>
        private bool IsAPILatencyValid() {
            int latency;
            // TryParse uses the current culture and allows surrounding whitespace and a sign, so "
            // -5 " passes and is saved as -5.
            if (!int.TryParse(this.textBoxAPILatency.Text, out latency)) {
                this._notifyWFirma.MsgBox("Opóźnienie (ms) musi być liczbą całkowitą.");
                // Focus puts the caret back in the latency box so the user can correct it right
                // away.
                this.textBoxAPILatency.Focus();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Writes fields in this order. If a parse throws, the fields before it are already stored
        /// and the ones after it are not.
        /// </summary>
        private void SaveNotifySettings() {
            this._notifyWFirma.NotifySettings.ApiSettings.APIUrl = this.textBoxAPIUrl.Text.Trim();
            // When reached through either click handler this cannot throw. The same text has just
            // passed int.TryParse, which uses the same rules.
            this._notifyWFirma.NotifySettings.ApiSettings.APILatency = int.Parse(this.textBoxAPILatency.Text);
            this._notifyWFirma.NotifySettings.Auth.Login = this.textBoxAuthLogin.Text.Trim();
            // Only the URL, login and password are trimmed. The other text fields are stored
            // exactly as typed, including line breaks in the multiline note template.
            this._notifyWFirma.NotifySettings.Auth.Password = this.textBoxAuthPassword.Text.Trim();
            // This reads the text of the selected item. With no item selected the text is empty
            // and the stored value is kept.
            int bookingPeriodInDays;
            if (int.TryParse(this.comboBoxBookingPeriodInDays.Text, out bookingPeriodInDays)) {
                this._notifyWFirma.NotifySettings.BookingPeriodInDays = bookingPeriodInDays;
            }
            // Both tolerances are stored as decimals straight from the spinners, already limited
            // to the controls' range.
            this._notifyWFirma.NotifySettings.ToleranceBelow = numericUpDownToleranceBelow.Value;
            this._notifyWFirma.NotifySettings.ToleranceAbove = numericUpDownToleranceAbove.Value;
            this._notifyWFirma.NotifySettings.BookOnOrderValue = checkBoxBookOnOrderValue.Checked;
            this._notifyWFirma.NotifySettings.AllowedOrderNumberPrefixes = textBoxAllowedOrderNumberPrefixes.Text;
            this._notifyWFirma.NotifySettings.BookByCustomerNameOrNick = checkBoxBookByCustomer.Checked;
            this._notifyWFirma.NotifySettings.BookByCustomerLastname = checkBoxBookByCustomerLastname.Checked;
            this._notifyWFirma.NotifySettings.BookByOrderNumber = checkBoxBookByOrderNumber.Checked;
            this._notifyWFirma.NotifySettings.BookOnlyIfOrderNumberIsProvided = checkBoxBookOnlyIfOrderNumberIsProvided.Checked;
            this._notifyWFirma.NotifySettings.BookedOrderExternalNoteTemplate = textBoxBookedOrderExternalNoteTemplate.Text;
            this._notifyWFirma.NotifySettings.AssignTransactionGroupName = textBoxAssignTransactionGroupName.Text;
            this._notifyWFirma.NotifySettings.AssignTransactionStatusName = textBoxAssignTransactionStatusName.Text;
            this._notifyWFirma.NotifySettings.TransactionProcessedComment = textBoxTransactionProcessedComment.Text;
            this._notifyWFirma.NotifySettings.SendMail = checkBoxSendMail.Checked;
            this._notifyWFirma.NotifySettings.LogDebug = checkBoxLogDebug.Checked;
        }

        private void buttonConnectionTest_Click(object sender, EventArgs e) {
            if (!this.IsAPILatencyValid()) {
                return;
            }

            // Saving first makes TestConnectivity use the URL, latency and keys currently on
            // screen rather than the previously stored ones.
            this.SaveNotifySettings();

            try {
                // The test blocks the UI thread, so the wait cursor shows while it runs. The
                // finally block restores the cursor even if TestConnectivity throws.
                Cursor.Current = Cursors.WaitCursor;

                // Only success is reported here. A false result produces no message from this
                // handler.
                if (_notifyWFirma.TestConnectivity()) {
                    _notifyWFirma.MsgBox("Połączenie poprawne.");
                }
            } finally {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
            if (disposing && this.components != null) {
                this.components.Dispose();
            }

            // The base call disposes the form and its child controls, including every control
            // created in InitializeComponent.
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.buttonOK = new System.Windows.Forms.Button();
            this.checkBoxBookByOrderNumber = new System.Windows.Forms.CheckBox();
            this.checkBoxBookByCustomerLastname = new System.Windows.Forms.CheckBox();
            this.checkBoxBookOnlyIfOrderNumberIsProvided = new System.Windows.Forms.CheckBox();
            this.checkBoxBookByCustomer = new System.Windows.Forms.CheckBox();
            this.groupBoxSelloSettings = new System.Windows.Forms.GroupBox();
            this.textBoxAPIUrl = new System.Windows.Forms.TextBox();
            this.labelAPIUrl = new System.Windows.Forms.Label();
            this.tabControlConfig = new System.Windows.Forms.TabControl();
            this.tabPageAPI = new System.Windows.Forms.TabPage();
            this.groupBoxUwierzytelnianie = new System.Windows.Forms.GroupBox();
            this.labelAuthPassword = new System.Windows.Forms.Label();
            this.labelAuthLogin = new System.Windows.Forms.Label();
            this.textBoxAuthPassword = new System.Windows.Forms.TextBox();
            this.textBoxAuthLogin = new System.Windows.Forms.TextBox();
            this.buttonConnectionTest = new System.Windows.Forms.Button();
            this.tabPageBookingRulesCommon = new System.Windows.Forms.TabPage();
            this.checkBoxBookOnOrderValue = new System.Windows.Forms.CheckBox();
            this.checkBoxSendMail = new System.Windows.Forms.CheckBox();
            this.textBoxBookedOrderExternalNoteTemplate = new System.Windows.Forms.TextBox();
            this.labelBookedOrderExternalNoteTemplate = new System.Windows.Forms.Label();
            this.labelAllowedOrderNumberPrefixes = new System.Windows.Forms.Label();
            this.textBoxAllowedOrderNumberPrefixes = new System.Windows.Forms.TextBox();
            this.labelAssignTransactionStatusName = new System.Windows.Forms.Label();
            this.textBoxAssignTransactionStatusName = new System.Windows.Forms.TextBox();
            this.labelBookingPeriodInDays = new System.Windows.Forms.Label();
            this.comboBoxBookingPeriodInDays = new System.Windows.Forms.ComboBox();
            this.labelTransactionProcessedComment = new System.Windows.Forms.Label();
            this.textBoxTransactionProcessedComment = new System.Windows.Forms.TextBox();
            this.labelAssignEmszmalCategory = new System.Windows.Forms.Label();
            this.textBoxAssignTransactionGroupName = new System.Windows.Forms.TextBox();
            this.labelToleranceAbove = new System.Windows.Forms.Label();
            this.numericUpDownToleranceAbove = new System.Windows.Forms.NumericUpDown();
            this.labelToleranceBelow = new System.Windows.Forms.Label();
            this.numericUpDownToleranceBelow = new System.Windows.Forms.NumericUpDown();
            this.tabPageBookingRulesSpecific = new System.Windows.Forms.TabPage();
            this.checkBoxLogDebug = new System.Windows.Forms.CheckBox();
            this.labelAPILatency = new System.Windows.Forms.Label();
            this.textBoxAPILatency = new System.Windows.Forms.TextBox();
            this.groupBoxSelloSettings.SuspendLayout();
            this.tabControlConfig.SuspendLayout();
            this.tabPageAPI.SuspendLayout();
            this.groupBoxUwierzytelnianie.SuspendLayout();
            this.tabPageBookingRulesCommon.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownToleranceAbove)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownToleranceBelow)).BeginInit();
            this.tabPageBookingRulesSpecific.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.Location = new System.Drawing.Point(633, 559);
            this.buttonOK.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(100, 28);
            this.buttonOK.TabIndex = 7;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // checkBoxBookByOrderNumber
            // 
            this.checkBoxBookByOrderNumber.AutoSize = true;
            this.checkBoxBookByOrderNumber.Location = new System.Drawing.Point(20, 79);
            this.checkBoxBookByOrderNumber.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.checkBoxBookByOrderNumber.Name = "checkBoxBookByOrderNumber";
            this.checkBoxBookByOrderNumber.Size = new System.Drawing.Size(219, 21);
            this.checkBoxBookByOrderNumber.TabIndex = 5;
            this.checkBoxBookByOrderNumber.Text = "Identyfikuj po numerze faktury";
            this.checkBoxBookByOrderNumber.UseVisualStyleBackColor = true;
            // 
            // checkBoxBookByCustomerLastname
            // 
            this.checkBoxBookByCustomerLastname.AutoSize = true;
            this.checkBoxBookByCustomerLastname.Location = new System.Drawing.Point(20, 50);
            this.checkBoxBookByCustomerLastname.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.checkBoxBookByCustomerLastname.Name = "checkBoxBookByCustomerLastname";
            this.checkBoxBookByCustomerLastname.Size = new System.Drawing.Size(174, 21);
            this.checkBoxBookByCustomerLastname.TabIndex = 2;
            this.checkBoxBookByCustomerLastname.Text = "Identyfikuj po nazwisku";
            this.checkBoxBookByCustomerLastname.UseVisualStyleBackColor = true;
            // 
            // checkBoxBookOnlyIfOrderNumberIsProvided
            // 
            this.checkBoxBookOnlyIfOrderNumberIsProvided.AutoSize = true;
            this.checkBoxBookOnlyIfOrderNumberIsProvided.Location = new System.Drawing.Point(20, 143);
            this.checkBoxBookOnlyIfOrderNumberIsProvided.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.checkBoxBookOnlyIfOrderNumberIsProvided.Name = "checkBoxBookOnlyIfOrderNumberIsProvided";
            this.checkBoxBookOnlyIfOrderNumberIsProvided.Size = new System.Drawing.Size(353, 21);
            this.checkBoxBookOnlyIfOrderNumberIsProvided.TabIndex = 1;
            this.checkBoxBookOnlyIfOrderNumberIsProvided.Text = "Wymagaj podania numeru faktury w tytule przelewu";
            this.checkBoxBookOnlyIfOrderNumberIsProvided.UseVisualStyleBackColor = true;
            // 
            // checkBoxBookByCustomer
            // 
            this.checkBoxBookByCustomer.AutoSize = true;
            this.checkBoxBookByCustomer.Location = new System.Drawing.Point(20, 22);
            this.checkBoxBookByCustomer.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.checkBoxBookByCustomer.Name = "checkBoxBookByCustomer";
            this.checkBoxBookByCustomer.Size = new System.Drawing.Size(240, 21);
            this.checkBoxBookByCustomer.TabIndex = 0;
            this.checkBoxBookByCustomer.Text = "Identyfikuj po nazwie kontrahenta";
            this.checkBoxBookByCustomer.UseVisualStyleBackColor = true;
            // 
            // groupBoxSelloSettings
            // 
            this.groupBoxSelloSettings.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxSelloSettings.Controls.Add(this.labelAPILatency);
            this.groupBoxSelloSettings.Controls.Add(this.textBoxAPILatency);
            this.groupBoxSelloSettings.Controls.Add(this.textBoxAPIUrl);
            this.groupBoxSelloSettings.Controls.Add(this.labelAPIUrl);
            this.groupBoxSelloSettings.Location = new System.Drawing.Point(8, 7);
            this.groupBoxSelloSettings.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.groupBoxSelloSettings.Name = "groupBoxSelloSettings";
            this.groupBoxSelloSettings.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.groupBoxSelloSettings.Size = new System.Drawing.Size(695, 105);
            this.groupBoxSelloSettings.TabIndex = 9;
            this.groupBoxSelloSettings.TabStop = false;
            this.groupBoxSelloSettings.Text = "Ustawienia API";
            // 
            // textBoxAPIUrl
            // 
            this.textBoxAPIUrl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxAPIUrl.Location = new System.Drawing.Point(139, 28);
            this.textBoxAPIUrl.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.textBoxAPIUrl.Name = "textBoxAPIUrl";
            this.textBoxAPIUrl.Size = new System.Drawing.Size(533, 22);
            this.textBoxAPIUrl.TabIndex = 3;
            // 
            // labelAPIUrl
            // 
            this.labelAPIUrl.AutoSize = true;
            this.labelAPIUrl.Location = new System.Drawing.Point(19, 32);
            this.labelAPIUrl.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelAPIUrl.Name = "labelAPIUrl";
            this.labelAPIUrl.Size = new System.Drawing.Size(70, 17);
            this.labelAPIUrl.TabIndex = 2;
            this.labelAPIUrl.Text = "Adres API";
            // 
            // tabControlConfig
            // 
            this.tabControlConfig.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControlConfig.Controls.Add(this.tabPageAPI);
            this.tabControlConfig.Controls.Add(this.tabPageBookingRulesCommon);
            this.tabControlConfig.Controls.Add(this.tabPageBookingRulesSpecific);
            this.tabControlConfig.Location = new System.Drawing.Point(16, 15);
            this.tabControlConfig.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tabControlConfig.Name = "tabControlConfig";
            this.tabControlConfig.SelectedIndex = 0;
            this.tabControlConfig.Size = new System.Drawing.Size(721, 530);
            this.tabControlConfig.TabIndex = 12;
            // 
            // tabPageAPI
            // 
            this.tabPageAPI.Controls.Add(this.groupBoxUwierzytelnianie);
            this.tabPageAPI.Controls.Add(this.buttonConnectionTest);
            this.tabPageAPI.Controls.Add(this.groupBoxSelloSettings);
            this.tabPageAPI.Location = new System.Drawing.Point(4, 25);
            this.tabPageAPI.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tabPageAPI.Name = "tabPageAPI";
            this.tabPageAPI.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tabPageAPI.Size = new System.Drawing.Size(713, 501);
            this.tabPageAPI.TabIndex = 0;
            this.tabPageAPI.Text = "Ustawienia API";
            this.tabPageAPI.UseVisualStyleBackColor = true;
            // 
            // groupBoxUwierzytelnianie
            // 
            this.groupBoxUwierzytelnianie.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxUwierzytelnianie.Controls.Add(this.labelAuthPassword);
            this.groupBoxUwierzytelnianie.Controls.Add(this.labelAuthLogin);
            this.groupBoxUwierzytelnianie.Controls.Add(this.textBoxAuthPassword);
            this.groupBoxUwierzytelnianie.Controls.Add(this.textBoxAuthLogin);
            this.groupBoxUwierzytelnianie.Location = new System.Drawing.Point(8, 148);
            this.groupBoxUwierzytelnianie.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.groupBoxUwierzytelnianie.Name = "groupBoxUwierzytelnianie";
            this.groupBoxUwierzytelnianie.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.groupBoxUwierzytelnianie.Size = new System.Drawing.Size(693, 108);
            this.groupBoxUwierzytelnianie.TabIndex = 11;
            this.groupBoxUwierzytelnianie.TabStop = false;
            this.groupBoxUwierzytelnianie.Text = "Uwierzytelnianie";
            // 
            // labelAuthPassword
            // 
            this.labelAuthPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelAuthPassword.AutoSize = true;
            this.labelAuthPassword.Location = new System.Drawing.Point(21, 71);
            this.labelAuthPassword.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelAuthPassword.Name = "labelAuthPassword";
            this.labelAuthPassword.Size = new System.Drawing.Size(75, 17);
            this.labelAuthPassword.TabIndex = 3;
            this.labelAuthPassword.Text = "Secret key";
            // 
            // labelAuthLogin
            // 
            this.labelAuthLogin.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelAuthLogin.AutoSize = true;
            this.labelAuthLogin.Location = new System.Drawing.Point(21, 32);
            this.labelAuthLogin.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelAuthLogin.Name = "labelAuthLogin";
            this.labelAuthLogin.Size = new System.Drawing.Size(79, 17);
            this.labelAuthLogin.TabIndex = 2;
            this.labelAuthLogin.Text = "Access key";
            // 
            // textBoxAuthPassword
            // 
            this.textBoxAuthPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxAuthPassword.Location = new System.Drawing.Point(137, 71);
            this.textBoxAuthPassword.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.textBoxAuthPassword.Name = "textBoxAuthPassword";
            this.textBoxAuthPassword.PasswordChar = '*';
            this.textBoxAuthPassword.Size = new System.Drawing.Size(533, 22);
            this.textBoxAuthPassword.TabIndex = 1;
            // 
            // textBoxAuthLogin
            // 
            this.textBoxAuthLogin.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxAuthLogin.Location = new System.Drawing.Point(137, 25);
            this.textBoxAuthLogin.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.textBoxAuthLogin.Name = "textBoxAuthLogin";
            this.textBoxAuthLogin.Size = new System.Drawing.Size(533, 22);
            this.textBoxAuthLogin.TabIndex = 0;
            // 
            // buttonConnectionTest
            // 
            this.buttonConnectionTest.Location = new System.Drawing.Point(8, 277);
            this.buttonConnectionTest.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.buttonConnectionTest.Name = "buttonConnectionTest";
            this.buttonConnectionTest.Size = new System.Drawing.Size(168, 28);
            this.buttonConnectionTest.TabIndex = 10;
            this.buttonConnectionTest.Text = "Testuj połączenie";
            this.buttonConnectionTest.UseVisualStyleBackColor = true;
            this.buttonConnectionTest.Click += new System.EventHandler(this.buttonConnectionTest_Click);
            // 
            // tabPageBookingRulesCommon
            // 
            this.tabPageBookingRulesCommon.Controls.Add(this.checkBoxBookOnOrderValue);
            this.tabPageBookingRulesCommon.Controls.Add(this.checkBoxSendMail);
            this.tabPageBookingRulesCommon.Controls.Add(this.textBoxBookedOrderExternalNoteTemplate);
            this.tabPageBookingRulesCommon.Controls.Add(this.labelBookedOrderExternalNoteTemplate);
            this.tabPageBookingRulesCommon.Controls.Add(this.labelAllowedOrderNumberPrefixes);
            this.tabPageBookingRulesCommon.Controls.Add(this.textBoxAllowedOrderNumberPrefixes);
            this.tabPageBookingRulesCommon.Controls.Add(this.labelAssignTransactionStatusName);
            this.tabPageBookingRulesCommon.Controls.Add(this.textBoxAssignTransactionStatusName);
            this.tabPageBookingRulesCommon.Controls.Add(this.labelBookingPeriodInDays);
            this.tabPageBookingRulesCommon.Controls.Add(this.comboBoxBookingPeriodInDays);
            this.tabPageBookingRulesCommon.Controls.Add(this.labelTransactionProcessedComment);
            this.tabPageBookingRulesCommon.Controls.Add(this.textBoxTransactionProcessedComment);
            this.tabPageBookingRulesCommon.Controls.Add(this.labelAssignEmszmalCategory);
            this.tabPageBookingRulesCommon.Controls.Add(this.textBoxAssignTransactionGroupName);
            this.tabPageBookingRulesCommon.Controls.Add(this.labelToleranceAbove);
            this.tabPageBookingRulesCommon.Controls.Add(this.numericUpDownToleranceAbove);
            this.tabPageBookingRulesCommon.Controls.Add(this.labelToleranceBelow);
            this.tabPageBookingRulesCommon.Controls.Add(this.numericUpDownToleranceBelow);
            this.tabPageBookingRulesCommon.Location = new System.Drawing.Point(4, 25);
            this.tabPageBookingRulesCommon.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tabPageBookingRulesCommon.Name = "tabPageBookingRulesCommon";
            this.tabPageBookingRulesCommon.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tabPageBookingRulesCommon.Size = new System.Drawing.Size(713, 501);
            this.tabPageBookingRulesCommon.TabIndex = 1;
            this.tabPageBookingRulesCommon.Text = "Ustawienia rozliczeń";
            this.tabPageBookingRulesCommon.UseVisualStyleBackColor = true;
            // 
            // checkBoxBookOnOrderValue
            // 
            this.checkBoxBookOnOrderValue.AutoSize = true;
            this.checkBoxBookOnOrderValue.Location = new System.Drawing.Point(25, 103);
            this.checkBoxBookOnOrderValue.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.checkBoxBookOnOrderValue.Name = "checkBoxBookOnOrderValue";
            this.checkBoxBookOnOrderValue.Size = new System.Drawing.Size(512, 21);
            this.checkBoxBookOnOrderValue.TabIndex = 85;
            this.checkBoxBookOnOrderValue.Text = "Rozlicz na kwotę z pasującej faktury (zamiast na kwotę otrzymanej płatności)";
            this.checkBoxBookOnOrderValue.UseVisualStyleBackColor = true;
            // 
            // checkBoxSendMail
            // 
            this.checkBoxSendMail.AutoSize = true;
            this.checkBoxSendMail.Location = new System.Drawing.Point(25, 454);
            this.checkBoxSendMail.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.checkBoxSendMail.Name = "checkBoxSendMail";
            this.checkBoxSendMail.Size = new System.Drawing.Size(387, 21);
            this.checkBoxSendMail.TabIndex = 84;
            this.checkBoxSendMail.Text = "Wyślij e-mail informujący klienta o zarejestrowaniu wpłaty";
            this.checkBoxSendMail.UseVisualStyleBackColor = true;
            // 
            // textBoxBookedOrderExternalNoteTemplate
            // 
            this.textBoxBookedOrderExternalNoteTemplate.Location = new System.Drawing.Point(49, 212);
            this.textBoxBookedOrderExternalNoteTemplate.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.textBoxBookedOrderExternalNoteTemplate.Multiline = true;
            this.textBoxBookedOrderExternalNoteTemplate.Name = "textBoxBookedOrderExternalNoteTemplate";
            this.textBoxBookedOrderExternalNoteTemplate.Size = new System.Drawing.Size(560, 78);
            this.textBoxBookedOrderExternalNoteTemplate.TabIndex = 83;
            // 
            // labelBookedOrderExternalNoteTemplate
            // 
            this.labelBookedOrderExternalNoteTemplate.AutoSize = true;
            this.labelBookedOrderExternalNoteTemplate.Location = new System.Drawing.Point(21, 192);
            this.labelBookedOrderExternalNoteTemplate.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelBookedOrderExternalNoteTemplate.Name = "labelBookedOrderExternalNoteTemplate";
            this.labelBookedOrderExternalNoteTemplate.Size = new System.Drawing.Size(467, 17);
            this.labelBookedOrderExternalNoteTemplate.TabIndex = 82;
            this.labelBookedOrderExternalNoteTemplate.Text = "Utwórz opcjonalną notatkę do płatności dla opłaconej faktury wg formatu:";
            // 
            // labelAllowedOrderNumberPrefixes
            // 
            this.labelAllowedOrderNumberPrefixes.AutoSize = true;
            this.labelAllowedOrderNumberPrefixes.Location = new System.Drawing.Point(21, 149);
            this.labelAllowedOrderNumberPrefixes.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelAllowedOrderNumberPrefixes.Name = "labelAllowedOrderNumberPrefixes";
            this.labelAllowedOrderNumberPrefixes.Size = new System.Drawing.Size(260, 17);
            this.labelAllowedOrderNumberPrefixes.TabIndex = 62;
            this.labelAllowedOrderNumberPrefixes.Text = "Dozwolone prefiksy faktur (opcjonalnie):";
            // 
            // textBoxAllowedOrderNumberPrefixes
            // 
            this.textBoxAllowedOrderNumberPrefixes.Location = new System.Drawing.Point(293, 145);
            this.textBoxAllowedOrderNumberPrefixes.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.textBoxAllowedOrderNumberPrefixes.Name = "textBoxAllowedOrderNumberPrefixes";
            this.textBoxAllowedOrderNumberPrefixes.Size = new System.Drawing.Size(316, 22);
            this.textBoxAllowedOrderNumberPrefixes.TabIndex = 61;
            // 
            // labelAssignTransactionStatusName
            // 
            this.labelAssignTransactionStatusName.AutoSize = true;
            this.labelAssignTransactionStatusName.Location = new System.Drawing.Point(21, 345);
            this.labelAssignTransactionStatusName.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelAssignTransactionStatusName.Name = "labelAssignTransactionStatusName";
            this.labelAssignTransactionStatusName.Size = new System.Drawing.Size(459, 17);
            this.labelAssignTransactionStatusName.TabIndex = 47;
            this.labelAssignTransactionStatusName.Text = "Przypisz w programie emSzmal podany status dla rozliczonych operacji:";
            // 
            // textBoxAssignTransactionStatusName
            // 
            this.textBoxAssignTransactionStatusName.Location = new System.Drawing.Point(49, 367);
            this.textBoxAssignTransactionStatusName.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.textBoxAssignTransactionStatusName.MaxLength = 255;
            this.textBoxAssignTransactionStatusName.Name = "textBoxAssignTransactionStatusName";
            this.textBoxAssignTransactionStatusName.Size = new System.Drawing.Size(559, 22);
            this.textBoxAssignTransactionStatusName.TabIndex = 46;
            // 
            // labelBookingPeriodInDays
            // 
            this.labelBookingPeriodInDays.AutoSize = true;
            this.labelBookingPeriodInDays.Location = new System.Drawing.Point(21, 22);
            this.labelBookingPeriodInDays.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelBookingPeriodInDays.Name = "labelBookingPeriodInDays";
            this.labelBookingPeriodInDays.Size = new System.Drawing.Size(216, 17);
            this.labelBookingPeriodInDays.TabIndex = 45;
            this.labelBookingPeriodInDays.Text = "Rozliczaj faktury z ostatnich (dni)";
            // 
            // comboBoxBookingPeriodInDays
            // 
            this.comboBoxBookingPeriodInDays.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxBookingPeriodInDays.FormattingEnabled = true;
            this.comboBoxBookingPeriodInDays.Items.AddRange(new object[] {
            "3",
            "7",
            "10",
            "14",
            "21",
            "30",
            "45",
            "60"});
            this.comboBoxBookingPeriodInDays.Location = new System.Drawing.Point(244, 18);
            this.comboBoxBookingPeriodInDays.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.comboBoxBookingPeriodInDays.Name = "comboBoxBookingPeriodInDays";
            this.comboBoxBookingPeriodInDays.Size = new System.Drawing.Size(160, 24);
            this.comboBoxBookingPeriodInDays.TabIndex = 44;
            // 
            // labelTransactionProcessedComment
            // 
            this.labelTransactionProcessedComment.AutoSize = true;
            this.labelTransactionProcessedComment.Location = new System.Drawing.Point(21, 395);
            this.labelTransactionProcessedComment.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelTransactionProcessedComment.Name = "labelTransactionProcessedComment";
            this.labelTransactionProcessedComment.Size = new System.Drawing.Size(490, 17);
            this.labelTransactionProcessedComment.TabIndex = 42;
            this.labelTransactionProcessedComment.Text = "Przypisz w programie emSzmal notatkę dla rozliczonych operacji wg formatu:";
            // 
            // textBoxTransactionProcessedComment
            // 
            this.textBoxTransactionProcessedComment.Location = new System.Drawing.Point(49, 415);
            this.textBoxTransactionProcessedComment.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.textBoxTransactionProcessedComment.MaxLength = 255;
            this.textBoxTransactionProcessedComment.Name = "textBoxTransactionProcessedComment";
            this.textBoxTransactionProcessedComment.Size = new System.Drawing.Size(559, 22);
            this.textBoxTransactionProcessedComment.TabIndex = 41;
            // 
            // labelAssignEmszmalCategory
            // 
            this.labelAssignEmszmalCategory.AutoSize = true;
            this.labelAssignEmszmalCategory.Location = new System.Drawing.Point(21, 294);
            this.labelAssignEmszmalCategory.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelAssignEmszmalCategory.Name = "labelAssignEmszmalCategory";
            this.labelAssignEmszmalCategory.Size = new System.Drawing.Size(459, 17);
            this.labelAssignEmszmalCategory.TabIndex = 40;
            this.labelAssignEmszmalCategory.Text = "Przypisz w programie emSzmal podaną grupę dla rozliczonych operacji:";
            // 
            // textBoxAssignTransactionGroupName
            // 
            this.textBoxAssignTransactionGroupName.Location = new System.Drawing.Point(51, 316);
            this.textBoxAssignTransactionGroupName.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.textBoxAssignTransactionGroupName.MaxLength = 255;
            this.textBoxAssignTransactionGroupName.Name = "textBoxAssignTransactionGroupName";
            this.textBoxAssignTransactionGroupName.Size = new System.Drawing.Size(559, 22);
            this.textBoxAssignTransactionGroupName.TabIndex = 39;
            // 
            // labelToleranceAbove
            // 
            this.labelToleranceAbove.AutoSize = true;
            this.labelToleranceAbove.Location = new System.Drawing.Point(21, 64);
            this.labelToleranceAbove.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelToleranceAbove.Name = "labelToleranceAbove";
            this.labelToleranceAbove.Size = new System.Drawing.Size(133, 17);
            this.labelToleranceAbove.TabIndex = 38;
            this.labelToleranceAbove.Text = "Tolerancja nadpłaty";
            // 
            // numericUpDownToleranceAbove
            // 
            this.numericUpDownToleranceAbove.DecimalPlaces = 2;
            this.numericUpDownToleranceAbove.Location = new System.Drawing.Point(165, 62);
            this.numericUpDownToleranceAbove.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.numericUpDownToleranceAbove.Name = "numericUpDownToleranceAbove";
            this.numericUpDownToleranceAbove.Size = new System.Drawing.Size(88, 22);
            this.numericUpDownToleranceAbove.TabIndex = 37;
            // 
            // labelToleranceBelow
            // 
            this.labelToleranceBelow.AutoSize = true;
            this.labelToleranceBelow.Location = new System.Drawing.Point(289, 64);
            this.labelToleranceBelow.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelToleranceBelow.Name = "labelToleranceBelow";
            this.labelToleranceBelow.Size = new System.Drawing.Size(144, 17);
            this.labelToleranceBelow.TabIndex = 36;
            this.labelToleranceBelow.Text = "Tolerancja niedopłaty";
            // 
            // numericUpDownToleranceBelow
            // 
            this.numericUpDownToleranceBelow.DecimalPlaces = 2;
            this.numericUpDownToleranceBelow.Location = new System.Drawing.Point(444, 62);
            this.numericUpDownToleranceBelow.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.numericUpDownToleranceBelow.Name = "numericUpDownToleranceBelow";
            this.numericUpDownToleranceBelow.Size = new System.Drawing.Size(88, 22);
            this.numericUpDownToleranceBelow.TabIndex = 34;
            // 
            // tabPageBookingRulesSpecific
            // 
            this.tabPageBookingRulesSpecific.Controls.Add(this.checkBoxBookByOrderNumber);
            this.tabPageBookingRulesSpecific.Controls.Add(this.checkBoxBookByCustomerLastname);
            this.tabPageBookingRulesSpecific.Controls.Add(this.checkBoxBookOnlyIfOrderNumberIsProvided);
            this.tabPageBookingRulesSpecific.Controls.Add(this.checkBoxBookByCustomer);
            this.tabPageBookingRulesSpecific.Location = new System.Drawing.Point(4, 25);
            this.tabPageBookingRulesSpecific.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tabPageBookingRulesSpecific.Name = "tabPageBookingRulesSpecific";
            this.tabPageBookingRulesSpecific.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tabPageBookingRulesSpecific.Size = new System.Drawing.Size(713, 501);
            this.tabPageBookingRulesSpecific.TabIndex = 2;
            this.tabPageBookingRulesSpecific.Text = "Identyfikacja płatności";
            this.tabPageBookingRulesSpecific.UseVisualStyleBackColor = true;
            // 
            // checkBoxLogDebug
            // 
            this.checkBoxLogDebug.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.checkBoxLogDebug.AutoSize = true;
            this.checkBoxLogDebug.Location = new System.Drawing.Point(304, 564);
            this.checkBoxLogDebug.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.checkBoxLogDebug.Name = "checkBoxLogDebug";
            this.checkBoxLogDebug.Size = new System.Drawing.Size(229, 21);
            this.checkBoxLogDebug.TabIndex = 15;
            this.checkBoxLogDebug.Text = "Loguj informacje diagnostyczne";
            this.checkBoxLogDebug.UseVisualStyleBackColor = true;
            // 
            // labelAPILatency
            // 
            this.labelAPILatency.AutoSize = true;
            this.labelAPILatency.Location = new System.Drawing.Point(19, 64);
            this.labelAPILatency.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelAPILatency.Name = "labelAPILatency";
            this.labelAPILatency.Size = new System.Drawing.Size(112, 17);
            this.labelAPILatency.TabIndex = 18;
            this.labelAPILatency.Text = "Opóźnienie (ms)";
            // 
            // textBoxAPILatency
            // 
            this.textBoxAPILatency.Location = new System.Drawing.Point(139, 61);
            this.textBoxAPILatency.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxAPILatency.Name = "textBoxAPILatency";
            this.textBoxAPILatency.Size = new System.Drawing.Size(132, 22);
            this.textBoxAPILatency.TabIndex = 17;
            // 
            // FormNotifySettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(752, 602);
            this.Controls.Add(this.checkBoxLogDebug);
            this.Controls.Add(this.tabControlConfig);
            this.Controls.Add(this.buttonOK);
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormNotifySettings";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Rozliczanie faktur w wFirma.pl - Konfiguracja";
            this.Load += new System.EventHandler(this.FormNotifySettings_Load);
            this.groupBoxSelloSettings.ResumeLayout(false);
            this.groupBoxSelloSettings.PerformLayout();
            this.tabControlConfig.ResumeLayout(false);
            this.tabPageAPI.ResumeLayout(false);
            this.groupBoxUwierzytelnianie.ResumeLayout(false);
            this.groupBoxUwierzytelnianie.PerformLayout();
            this.tabPageBookingRulesCommon.ResumeLayout(false);
            this.tabPageBookingRulesCommon.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownToleranceAbove)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownToleranceBelow)).EndInit();
            this.tabPageBookingRulesSpecific.ResumeLayout(false);
            this.tabPageBookingRulesSpecific.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
