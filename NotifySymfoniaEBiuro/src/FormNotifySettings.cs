/*
 * A settings dialog for a NotifySymfoniaEBiuro instance. It copies that instance's NotifySettings
 * into tabbed controls when the form loads, and writes the controls back through the same setters.
 * The constructor builds the controls and stores the instance. The Load event sets the icon and
 * caption, then fills the fields. OK validates the latency text, saves the values and closes with
 * DialogResult.OK. The connection-test button runs the same validation and save, then calls
 * TestConnectivity. Because of that save, test-time values are already written even if the dialog
 * is later closed without OK.
 */
using INotify;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace dorvaRel
{
    public class FormNotifySettings : Form
    {
        /// <summary>
        /// Source of the settings being edited, the gate name and version for the caption, the
        /// connectivity check and the success message box.
        /// </summary>
        private NotifySymfoniaEBiuro _notifySymfoniaEBiuro;

        private IContainer components;

        private System.Windows.Forms.Button buttonOK;

        private System.Windows.Forms.CheckBox checkBoxBookByCustomer;

        private System.Windows.Forms.CheckBox checkBoxBookOnlyIfOrderNumberIsProvided;

        private System.Windows.Forms.GroupBox groupBoxSelloSettings;

        private System.Windows.Forms.CheckBox checkBoxBookByCustomerLastname;

        private System.Windows.Forms.TabControl tabControlConfig;

        private System.Windows.Forms.TabPage tabPageAPI;

        private System.Windows.Forms.TabPage tabPageBookingRulesCommon;

        private System.Windows.Forms.TabPage tabPageBookingRulesSpecific;

        private System.Windows.Forms.CheckBox checkBoxLogDebug;

        private System.Windows.Forms.Button buttonConnectionTest;

        private System.Windows.Forms.TextBox textBoxAPIUrl;

        private System.Windows.Forms.Label labelAPIUrl;

        private System.Windows.Forms.CheckBox checkBoxBookByOrderNumber;

        private System.Windows.Forms.GroupBox groupBoxUwierzytelnianie;

        private System.Windows.Forms.Label labelAuthPassword;

        private System.Windows.Forms.Label labelAuthLogin;

        private System.Windows.Forms.TextBox textBoxAuthPassword;

        private System.Windows.Forms.TextBox textBoxAuthLogin;

        private System.Windows.Forms.Label labelBookingPeriodInDays;

        private System.Windows.Forms.ComboBox comboBoxBookingPeriodInDays;

        private System.Windows.Forms.Label labelAssignTransactionStatusName;

        private System.Windows.Forms.TextBox textBoxAssignTransactionStatusName;

        private System.Windows.Forms.CheckBox checkBoxMarkTransactionAsPaid;

        private System.Windows.Forms.Label labelTransactionProcessedComment;

        private System.Windows.Forms.TextBox textBoxTransactionProcessedComment;

        private System.Windows.Forms.Label labelAssignEmszmalCategory;

        private System.Windows.Forms.TextBox textBoxAssignTransactionGroupName;

        private System.Windows.Forms.Label labelToleranceAbove;

        private System.Windows.Forms.NumericUpDown numericUpDownToleranceAbove;

        private System.Windows.Forms.Label labelToleranceBelow;

        private System.Windows.Forms.NumericUpDown numericUpDownToleranceBelow;

        private System.Windows.Forms.Label labelAllowedOrderNumberPrefixes;

        private System.Windows.Forms.TextBox textBoxAllowedOrderNumberPrefixes;
        private System.Windows.Forms.Label labelAPILatency;
        private System.Windows.Forms.TextBox textBoxAPILatency;

        /// <summary>
        /// InitializeComponent must run first so the controls exist before anything touches them.
        /// The settings are not read until the Load event, which InitializeComponent wires up.
        /// </summary>
        public FormNotifySettings(NotifySymfoniaEBiuro notifySymfoniaEBiuro)
        {
            this.InitializeComponent();

            _notifySymfoniaEBiuro = notifySymfoniaEBiuro;
        }

        /// <summary>
        /// The caption is built as "{GateName} - wersja {GateVer}". For example, a name "X" and
        /// version "1.2" give "X - wersja 1.2". It replaces the designer caption set in
        /// InitializeComponent.
        /// </summary>
        private void FormNotifySettings_Load(object sender, EventArgs e)
        {
            base.Icon = INotify.Resource.dorvaRel;
            this.Text = string.Format("{0} - wersja {1}", _notifySymfoniaEBiuro.GateName, _notifySymfoniaEBiuro.GateVer);
            LoadNotifySettings();
        }

        /// <summary>
        /// Copies settings to controls one by one. The latency integer is turned into text for a
        /// free-text box, and the password is shown masked because its box uses '*' as
        /// PasswordChar.
        /// </summary>
        private void LoadNotifySettings()
        {
            textBoxAPIUrl.Text = _notifySymfoniaEBiuro.NotifySettings.ApiSettings.APIUrl;
            textBoxAPILatency.Text = _notifySymfoniaEBiuro.NotifySettings.ApiSettings.APILatency.ToString();
            textBoxAuthLogin.Text = _notifySymfoniaEBiuro.NotifySettings.Auth.Login;
            textBoxAuthPassword.Text = _notifySymfoniaEBiuro.NotifySettings.Auth.Password;

            // BookingRules > Common
            numericUpDownToleranceBelow.Value = _notifySymfoniaEBiuro.NotifySettings.ToleranceBelow;
            // Neither tolerance box sets Minimum or Maximum, so both keep the NumericUpDown
            // default range of 0 to 100 with two decimals. A stored value outside that range makes
            // this assignment throw ArgumentOutOfRangeException.
            numericUpDownToleranceAbove.Value = _notifySymfoniaEBiuro.NotifySettings.ToleranceAbove;
            // The list is a DropDownList, so Text only takes effect when it matches an item (3, 7,
            // 10, 14, 21, 30, 45, 60). Any other stored value leaves the box unselected, and
            // the stored value is then kept on save.
            comboBoxBookingPeriodInDays.Text = _notifySymfoniaEBiuro.NotifySettings.BookingPeriodInDays.ToString();
            textBoxAllowedOrderNumberPrefixes.Text = _notifySymfoniaEBiuro.NotifySettings.AllowedOrderNumberPrefixes;
            // This check box is disabled in InitializeComponent, so the user cannot change it.
            // Load and save just carry the stored value through.
            checkBoxMarkTransactionAsPaid.Checked = _notifySymfoniaEBiuro.NotifySettings.MarkTransactionAsPaid;
            checkBoxBookByCustomer.Checked = _notifySymfoniaEBiuro.NotifySettings.BookByCustomerNameOrNick;
            checkBoxBookByCustomerLastname.Checked = _notifySymfoniaEBiuro.NotifySettings.BookByCustomerLastname;
            checkBoxBookByOrderNumber.Checked = _notifySymfoniaEBiuro.NotifySettings.BookByOrderNumber;
            checkBoxBookOnlyIfOrderNumberIsProvided.Checked = _notifySymfoniaEBiuro.NotifySettings.BookOnlyIfOrderNumberIsProvided;

            textBoxAssignTransactionGroupName.Text = _notifySymfoniaEBiuro.NotifySettings.AssignTransactionGroupName;
            textBoxAssignTransactionStatusName.Text = _notifySymfoniaEBiuro.NotifySettings.AssignTransactionStatusName;
            textBoxTransactionProcessedComment.Text = _notifySymfoniaEBiuro.NotifySettings.TransactionProcessedComment;

            checkBoxLogDebug.Checked = _notifySymfoniaEBiuro.NotifySettings.LogDebug;
        }

        /// <summary>
        /// Validation comes before saving. If the latency text is not an integer, the warning is
        /// shown, nothing is written and the dialog stays open. DialogResult is set before Close so
        /// the caller of ShowDialog sees OK.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            if (!IsAPILatencyValid())
            {
                return;
            }

            SaveNotifySettings();

            base.DialogResult = DialogResult.OK;
            base.Close();
        }

        /// <summary>
        /// Only the URL, login and password are trimmed. The prefixes, group name, status name and
        /// comment text are stored exactly as typed, including leading or trailing spaces.
        /// </summary>
        private void SaveNotifySettings()
        {
            _notifySymfoniaEBiuro.NotifySettings.ApiSettings.APIUrl = textBoxAPIUrl.Text.Trim();
            // The field is free text; both click handlers check that it parses as an int before
            // calling this method.
            _notifySymfoniaEBiuro.NotifySettings.ApiSettings.APILatency = int.Parse(textBoxAPILatency.Text);
            _notifySymfoniaEBiuro.NotifySettings.Auth.Login = textBoxAuthLogin.Text.Trim();
            _notifySymfoniaEBiuro.NotifySettings.Auth.Password = textBoxAuthPassword.Text.Trim();

            // BookingRules > Common
            _notifySymfoniaEBiuro.NotifySettings.ToleranceBelow = numericUpDownToleranceBelow.Value;
            _notifySymfoniaEBiuro.NotifySettings.ToleranceAbove = numericUpDownToleranceAbove.Value;
            int bookingPeriodInDays;
            // An unselected drop-down has empty Text, which fails TryParse and leaves
            // BookingPeriodInDays untouched.
            if (int.TryParse(comboBoxBookingPeriodInDays.Text, out bookingPeriodInDays))
            {
                _notifySymfoniaEBiuro.NotifySettings.BookingPeriodInDays = bookingPeriodInDays;
            }
            _notifySymfoniaEBiuro.NotifySettings.AllowedOrderNumberPrefixes = textBoxAllowedOrderNumberPrefixes.Text;
            _notifySymfoniaEBiuro.NotifySettings.MarkTransactionAsPaid = checkBoxMarkTransactionAsPaid.Checked;
            _notifySymfoniaEBiuro.NotifySettings.BookByCustomerNameOrNick = checkBoxBookByCustomer.Checked;
            _notifySymfoniaEBiuro.NotifySettings.BookByCustomerLastname = checkBoxBookByCustomerLastname.Checked;
            _notifySymfoniaEBiuro.NotifySettings.BookByOrderNumber = checkBoxBookByOrderNumber.Checked;
            _notifySymfoniaEBiuro.NotifySettings.BookOnlyIfOrderNumberIsProvided = checkBoxBookOnlyIfOrderNumberIsProvided.Checked;

            _notifySymfoniaEBiuro.NotifySettings.AssignTransactionGroupName = textBoxAssignTransactionGroupName.Text;
            _notifySymfoniaEBiuro.NotifySettings.AssignTransactionStatusName = textBoxAssignTransactionStatusName.Text;
            _notifySymfoniaEBiuro.NotifySettings.TransactionProcessedComment = textBoxTransactionProcessedComment.Text;

            _notifySymfoniaEBiuro.NotifySettings.LogDebug = checkBoxLogDebug.Checked;
        }

        /// <summary>
        /// Guards the int.Parse in SaveNotifySettings. The text is parsed with the current culture,
        /// so "250" or "-5" passes, while "", "250ms" or "2.5" shows a warning captioned with the
        /// form title and returns false.
        /// </summary>
        private bool IsAPILatencyValid()
        {
            int latency;
            if (int.TryParse(textBoxAPILatency.Text, out latency))
            {
                return true;
            }

            MessageBox.Show(this, "Opóźnienie (ms) musi być liczbą całkowitą.", base.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return false;
        }

        /// <summary>
        /// Saves before testing so the URL, latency and credentials on screen are in NotifySettings
        /// when TestConnectivity runs. Only a true result gets a message here. The finally block
        /// restores the default cursor even if TestConnectivity throws.
        /// </summary>
        private void buttonConnectionTest_Click(object sender, EventArgs e)
        {
            if (!IsAPILatencyValid())
            {
                return;
            }

            SaveNotifySettings();

            try
            {
                Cursor.Current = Cursors.WaitCursor;

                if (_notifySymfoniaEBiuro.TestConnectivity())
                {
                    _notifySymfoniaEBiuro.MsgBox("Połączenie poprawne.");
                }
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Frees the designer component container, when one exists, before the base form disposes
        /// its controls.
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
        /// Builds the three tabs (API with authentication, booking rules, payment identification)
        /// and the OK button and debug-log box below them. It wires the Load and both Click
        /// handlers. The booking-period box is set up as a DropDownList with the fixed day values.
        /// The three emSzmal text boxes are capped at 255 characters. Layout is suspended while
        /// children are added and resumed at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonOK = new System.Windows.Forms.Button();
            this.checkBoxBookByOrderNumber = new System.Windows.Forms.CheckBox();
            this.checkBoxBookByCustomerLastname = new System.Windows.Forms.CheckBox();
            this.checkBoxBookOnlyIfOrderNumberIsProvided = new System.Windows.Forms.CheckBox();
            this.checkBoxBookByCustomer = new System.Windows.Forms.CheckBox();
            this.groupBoxSelloSettings = new System.Windows.Forms.GroupBox();
            this.labelAPILatency = new System.Windows.Forms.Label();
            this.textBoxAPILatency = new System.Windows.Forms.TextBox();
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
            this.labelAllowedOrderNumberPrefixes = new System.Windows.Forms.Label();
            this.textBoxAllowedOrderNumberPrefixes = new System.Windows.Forms.TextBox();
            this.labelBookingPeriodInDays = new System.Windows.Forms.Label();
            this.comboBoxBookingPeriodInDays = new System.Windows.Forms.ComboBox();
            this.labelAssignTransactionStatusName = new System.Windows.Forms.Label();
            this.textBoxAssignTransactionStatusName = new System.Windows.Forms.TextBox();
            this.checkBoxMarkTransactionAsPaid = new System.Windows.Forms.CheckBox();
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
            this.buttonOK.Location = new System.Drawing.Point(633, 522);
            this.buttonOK.Margin = new System.Windows.Forms.Padding(4);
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
            this.checkBoxBookByOrderNumber.Location = new System.Drawing.Point(24, 82);
            this.checkBoxBookByOrderNumber.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxBookByOrderNumber.Name = "checkBoxBookByOrderNumber";
            this.checkBoxBookByOrderNumber.Size = new System.Drawing.Size(219, 21);
            this.checkBoxBookByOrderNumber.TabIndex = 5;
            this.checkBoxBookByOrderNumber.Text = "Identyfikuj po numerze faktury";
            this.checkBoxBookByOrderNumber.UseVisualStyleBackColor = true;
            // 
            // checkBoxBookByCustomerLastname
            // 
            this.checkBoxBookByCustomerLastname.AutoSize = true;
            this.checkBoxBookByCustomerLastname.Location = new System.Drawing.Point(24, 54);
            this.checkBoxBookByCustomerLastname.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxBookByCustomerLastname.Name = "checkBoxBookByCustomerLastname";
            this.checkBoxBookByCustomerLastname.Size = new System.Drawing.Size(174, 21);
            this.checkBoxBookByCustomerLastname.TabIndex = 2;
            this.checkBoxBookByCustomerLastname.Text = "Identyfikuj po nazwisku";
            this.checkBoxBookByCustomerLastname.UseVisualStyleBackColor = true;
            // 
            // checkBoxBookOnlyIfOrderNumberIsProvided
            // 
            this.checkBoxBookOnlyIfOrderNumberIsProvided.AutoSize = true;
            this.checkBoxBookOnlyIfOrderNumberIsProvided.Location = new System.Drawing.Point(24, 146);
            this.checkBoxBookOnlyIfOrderNumberIsProvided.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxBookOnlyIfOrderNumberIsProvided.Name = "checkBoxBookOnlyIfOrderNumberIsProvided";
            this.checkBoxBookOnlyIfOrderNumberIsProvided.Size = new System.Drawing.Size(353, 21);
            this.checkBoxBookOnlyIfOrderNumberIsProvided.TabIndex = 1;
            this.checkBoxBookOnlyIfOrderNumberIsProvided.Text = "Wymagaj podania numeru faktury w tytule przelewu";
            this.checkBoxBookOnlyIfOrderNumberIsProvided.UseVisualStyleBackColor = true;
            // 
            // checkBoxBookByCustomer
            // 
            this.checkBoxBookByCustomer.AutoSize = true;
            this.checkBoxBookByCustomer.Location = new System.Drawing.Point(24, 26);
            this.checkBoxBookByCustomer.Margin = new System.Windows.Forms.Padding(4);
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
            this.groupBoxSelloSettings.Margin = new System.Windows.Forms.Padding(4);
            this.groupBoxSelloSettings.Name = "groupBoxSelloSettings";
            this.groupBoxSelloSettings.Padding = new System.Windows.Forms.Padding(4);
            this.groupBoxSelloSettings.Size = new System.Drawing.Size(695, 118);
            this.groupBoxSelloSettings.TabIndex = 9;
            this.groupBoxSelloSettings.TabStop = false;
            this.groupBoxSelloSettings.Text = "Ustawienia API";
            // 
            // labelAPILatency
            // 
            this.labelAPILatency.AutoSize = true;
            this.labelAPILatency.Location = new System.Drawing.Point(19, 68);
            this.labelAPILatency.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelAPILatency.Name = "labelAPILatency";
            this.labelAPILatency.Size = new System.Drawing.Size(112, 17);
            this.labelAPILatency.TabIndex = 20;
            this.labelAPILatency.Text = "Opóźnienie (ms)";
            // 
            // textBoxAPILatency
            // 
            this.textBoxAPILatency.Location = new System.Drawing.Point(139, 63);
            this.textBoxAPILatency.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxAPILatency.Name = "textBoxAPILatency";
            this.textBoxAPILatency.Size = new System.Drawing.Size(132, 22);
            this.textBoxAPILatency.TabIndex = 19;
            // 
            // textBoxAPIUrl
            // 
            this.textBoxAPIUrl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxAPIUrl.Location = new System.Drawing.Point(139, 28);
            this.textBoxAPIUrl.Margin = new System.Windows.Forms.Padding(4);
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
            this.tabControlConfig.Margin = new System.Windows.Forms.Padding(4);
            this.tabControlConfig.Name = "tabControlConfig";
            this.tabControlConfig.SelectedIndex = 0;
            this.tabControlConfig.Size = new System.Drawing.Size(721, 494);
            this.tabControlConfig.TabIndex = 12;
            // 
            // tabPageAPI
            // 
            this.tabPageAPI.Controls.Add(this.groupBoxUwierzytelnianie);
            this.tabPageAPI.Controls.Add(this.buttonConnectionTest);
            this.tabPageAPI.Controls.Add(this.groupBoxSelloSettings);
            this.tabPageAPI.Location = new System.Drawing.Point(4, 25);
            this.tabPageAPI.Margin = new System.Windows.Forms.Padding(4);
            this.tabPageAPI.Name = "tabPageAPI";
            this.tabPageAPI.Padding = new System.Windows.Forms.Padding(4);
            this.tabPageAPI.Size = new System.Drawing.Size(713, 465);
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
            this.groupBoxUwierzytelnianie.Location = new System.Drawing.Point(8, 133);
            this.groupBoxUwierzytelnianie.Margin = new System.Windows.Forms.Padding(4);
            this.groupBoxUwierzytelnianie.Name = "groupBoxUwierzytelnianie";
            this.groupBoxUwierzytelnianie.Padding = new System.Windows.Forms.Padding(4);
            this.groupBoxUwierzytelnianie.Size = new System.Drawing.Size(693, 105);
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
            this.labelAuthPassword.Size = new System.Drawing.Size(44, 17);
            this.labelAuthPassword.TabIndex = 3;
            this.labelAuthPassword.Text = "Hasło";
            // 
            // labelAuthLogin
            // 
            this.labelAuthLogin.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelAuthLogin.AutoSize = true;
            this.labelAuthLogin.Location = new System.Drawing.Point(21, 32);
            this.labelAuthLogin.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelAuthLogin.Name = "labelAuthLogin";
            this.labelAuthLogin.Size = new System.Drawing.Size(43, 17);
            this.labelAuthLogin.TabIndex = 2;
            this.labelAuthLogin.Text = "Login";
            // 
            // textBoxAuthPassword
            // 
            this.textBoxAuthPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxAuthPassword.Location = new System.Drawing.Point(137, 71);
            this.textBoxAuthPassword.Margin = new System.Windows.Forms.Padding(4);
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
            this.textBoxAuthLogin.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxAuthLogin.Name = "textBoxAuthLogin";
            this.textBoxAuthLogin.Size = new System.Drawing.Size(533, 22);
            this.textBoxAuthLogin.TabIndex = 0;
            // 
            // buttonConnectionTest
            // 
            this.buttonConnectionTest.Location = new System.Drawing.Point(8, 262);
            this.buttonConnectionTest.Margin = new System.Windows.Forms.Padding(4);
            this.buttonConnectionTest.Name = "buttonConnectionTest";
            this.buttonConnectionTest.Size = new System.Drawing.Size(168, 28);
            this.buttonConnectionTest.TabIndex = 10;
            this.buttonConnectionTest.Text = "Testuj połączenie";
            this.buttonConnectionTest.UseVisualStyleBackColor = true;
            this.buttonConnectionTest.Click += new System.EventHandler(this.buttonConnectionTest_Click);
            // 
            // tabPageBookingRulesCommon
            // 
            this.tabPageBookingRulesCommon.Controls.Add(this.labelAllowedOrderNumberPrefixes);
            this.tabPageBookingRulesCommon.Controls.Add(this.textBoxAllowedOrderNumberPrefixes);
            this.tabPageBookingRulesCommon.Controls.Add(this.labelBookingPeriodInDays);
            this.tabPageBookingRulesCommon.Controls.Add(this.comboBoxBookingPeriodInDays);
            this.tabPageBookingRulesCommon.Controls.Add(this.labelAssignTransactionStatusName);
            this.tabPageBookingRulesCommon.Controls.Add(this.textBoxAssignTransactionStatusName);
            this.tabPageBookingRulesCommon.Controls.Add(this.checkBoxMarkTransactionAsPaid);
            this.tabPageBookingRulesCommon.Controls.Add(this.labelTransactionProcessedComment);
            this.tabPageBookingRulesCommon.Controls.Add(this.textBoxTransactionProcessedComment);
            this.tabPageBookingRulesCommon.Controls.Add(this.labelAssignEmszmalCategory);
            this.tabPageBookingRulesCommon.Controls.Add(this.textBoxAssignTransactionGroupName);
            this.tabPageBookingRulesCommon.Controls.Add(this.labelToleranceAbove);
            this.tabPageBookingRulesCommon.Controls.Add(this.numericUpDownToleranceAbove);
            this.tabPageBookingRulesCommon.Controls.Add(this.labelToleranceBelow);
            this.tabPageBookingRulesCommon.Controls.Add(this.numericUpDownToleranceBelow);
            this.tabPageBookingRulesCommon.Location = new System.Drawing.Point(4, 25);
            this.tabPageBookingRulesCommon.Margin = new System.Windows.Forms.Padding(4);
            this.tabPageBookingRulesCommon.Name = "tabPageBookingRulesCommon";
            this.tabPageBookingRulesCommon.Padding = new System.Windows.Forms.Padding(4);
            this.tabPageBookingRulesCommon.Size = new System.Drawing.Size(713, 465);
            this.tabPageBookingRulesCommon.TabIndex = 1;
            this.tabPageBookingRulesCommon.Text = "Ustawienia rozliczeń";
            this.tabPageBookingRulesCommon.UseVisualStyleBackColor = true;
            // 
            // labelAllowedOrderNumberPrefixes
            // 
            this.labelAllowedOrderNumberPrefixes.AutoSize = true;
            this.labelAllowedOrderNumberPrefixes.Location = new System.Drawing.Point(27, 119);
            this.labelAllowedOrderNumberPrefixes.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelAllowedOrderNumberPrefixes.Name = "labelAllowedOrderNumberPrefixes";
            this.labelAllowedOrderNumberPrefixes.Size = new System.Drawing.Size(260, 17);
            this.labelAllowedOrderNumberPrefixes.TabIndex = 62;
            this.labelAllowedOrderNumberPrefixes.Text = "Dozwolone prefiksy faktur (opcjonalnie):";
            // 
            // textBoxAllowedOrderNumberPrefixes
            // 
            this.textBoxAllowedOrderNumberPrefixes.Location = new System.Drawing.Point(296, 116);
            this.textBoxAllowedOrderNumberPrefixes.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxAllowedOrderNumberPrefixes.Name = "textBoxAllowedOrderNumberPrefixes";
            this.textBoxAllowedOrderNumberPrefixes.Size = new System.Drawing.Size(316, 22);
            this.textBoxAllowedOrderNumberPrefixes.TabIndex = 61;
            // 
            // labelBookingPeriodInDays
            // 
            this.labelBookingPeriodInDays.AutoSize = true;
            this.labelBookingPeriodInDays.Location = new System.Drawing.Point(25, 74);
            this.labelBookingPeriodInDays.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelBookingPeriodInDays.Name = "labelBookingPeriodInDays";
            this.labelBookingPeriodInDays.Size = new System.Drawing.Size(216, 17);
            this.labelBookingPeriodInDays.TabIndex = 50;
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
            this.comboBoxBookingPeriodInDays.Location = new System.Drawing.Point(248, 70);
            this.comboBoxBookingPeriodInDays.Margin = new System.Windows.Forms.Padding(4);
            this.comboBoxBookingPeriodInDays.Name = "comboBoxBookingPeriodInDays";
            this.comboBoxBookingPeriodInDays.Size = new System.Drawing.Size(160, 24);
            this.comboBoxBookingPeriodInDays.TabIndex = 49;
            // 
            // labelAssignTransactionStatusName
            // 
            this.labelAssignTransactionStatusName.AutoSize = true;
            this.labelAssignTransactionStatusName.Location = new System.Drawing.Point(23, 271);
            this.labelAssignTransactionStatusName.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelAssignTransactionStatusName.Name = "labelAssignTransactionStatusName";
            this.labelAssignTransactionStatusName.Size = new System.Drawing.Size(459, 17);
            this.labelAssignTransactionStatusName.TabIndex = 48;
            this.labelAssignTransactionStatusName.Text = "Przypisz w programie emSzmal podany status dla rozliczonych operacji:";
            // 
            // textBoxAssignTransactionStatusName
            // 
            this.textBoxAssignTransactionStatusName.Location = new System.Drawing.Point(52, 293);
            this.textBoxAssignTransactionStatusName.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxAssignTransactionStatusName.MaxLength = 255;
            this.textBoxAssignTransactionStatusName.Name = "textBoxAssignTransactionStatusName";
            this.textBoxAssignTransactionStatusName.Size = new System.Drawing.Size(559, 22);
            this.textBoxAssignTransactionStatusName.TabIndex = 47;
            // 
            // checkBoxMarkTransactionAsPaid
            // 
            this.checkBoxMarkTransactionAsPaid.AutoSize = true;
            this.checkBoxMarkTransactionAsPaid.Enabled = false;
            this.checkBoxMarkTransactionAsPaid.Location = new System.Drawing.Point(27, 165);
            this.checkBoxMarkTransactionAsPaid.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxMarkTransactionAsPaid.Name = "checkBoxMarkTransactionAsPaid";
            this.checkBoxMarkTransactionAsPaid.Size = new System.Drawing.Size(387, 21);
            this.checkBoxMarkTransactionAsPaid.TabIndex = 46;
            this.checkBoxMarkTransactionAsPaid.Text = "Oznacz fakturę jako \"opłaconą\" po zaksięgowaniu wpłaty";
            this.checkBoxMarkTransactionAsPaid.UseVisualStyleBackColor = true;
            // 
            // labelTransactionProcessedComment
            // 
            this.labelTransactionProcessedComment.AutoSize = true;
            this.labelTransactionProcessedComment.Location = new System.Drawing.Point(23, 321);
            this.labelTransactionProcessedComment.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelTransactionProcessedComment.Name = "labelTransactionProcessedComment";
            this.labelTransactionProcessedComment.Size = new System.Drawing.Size(490, 17);
            this.labelTransactionProcessedComment.TabIndex = 44;
            this.labelTransactionProcessedComment.Text = "Przypisz w programie emSzmal notatkę dla rozliczonych operacji wg formatu:";
            // 
            // textBoxTransactionProcessedComment
            // 
            this.textBoxTransactionProcessedComment.Location = new System.Drawing.Point(52, 341);
            this.textBoxTransactionProcessedComment.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxTransactionProcessedComment.MaxLength = 255;
            this.textBoxTransactionProcessedComment.Name = "textBoxTransactionProcessedComment";
            this.textBoxTransactionProcessedComment.Size = new System.Drawing.Size(559, 22);
            this.textBoxTransactionProcessedComment.TabIndex = 43;
            // 
            // labelAssignEmszmalCategory
            // 
            this.labelAssignEmszmalCategory.AutoSize = true;
            this.labelAssignEmszmalCategory.Location = new System.Drawing.Point(23, 217);
            this.labelAssignEmszmalCategory.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelAssignEmszmalCategory.Name = "labelAssignEmszmalCategory";
            this.labelAssignEmszmalCategory.Size = new System.Drawing.Size(459, 17);
            this.labelAssignEmszmalCategory.TabIndex = 42;
            this.labelAssignEmszmalCategory.Text = "Przypisz w programie emSzmal podaną grupę dla rozliczonych operacji:";
            // 
            // textBoxAssignTransactionGroupName
            // 
            this.textBoxAssignTransactionGroupName.Location = new System.Drawing.Point(52, 239);
            this.textBoxAssignTransactionGroupName.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxAssignTransactionGroupName.MaxLength = 255;
            this.textBoxAssignTransactionGroupName.Name = "textBoxAssignTransactionGroupName";
            this.textBoxAssignTransactionGroupName.Size = new System.Drawing.Size(559, 22);
            this.textBoxAssignTransactionGroupName.TabIndex = 41;
            // 
            // labelToleranceAbove
            // 
            this.labelToleranceAbove.AutoSize = true;
            this.labelToleranceAbove.Location = new System.Drawing.Point(24, 28);
            this.labelToleranceAbove.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelToleranceAbove.Name = "labelToleranceAbove";
            this.labelToleranceAbove.Size = new System.Drawing.Size(133, 17);
            this.labelToleranceAbove.TabIndex = 40;
            this.labelToleranceAbove.Text = "Tolerancja nadpłaty";
            // 
            // numericUpDownToleranceAbove
            // 
            this.numericUpDownToleranceAbove.DecimalPlaces = 2;
            this.numericUpDownToleranceAbove.Location = new System.Drawing.Point(168, 26);
            this.numericUpDownToleranceAbove.Margin = new System.Windows.Forms.Padding(4);
            this.numericUpDownToleranceAbove.Name = "numericUpDownToleranceAbove";
            this.numericUpDownToleranceAbove.Size = new System.Drawing.Size(88, 22);
            this.numericUpDownToleranceAbove.TabIndex = 39;
            // 
            // labelToleranceBelow
            // 
            this.labelToleranceBelow.AutoSize = true;
            this.labelToleranceBelow.Location = new System.Drawing.Point(292, 28);
            this.labelToleranceBelow.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelToleranceBelow.Name = "labelToleranceBelow";
            this.labelToleranceBelow.Size = new System.Drawing.Size(144, 17);
            this.labelToleranceBelow.TabIndex = 38;
            this.labelToleranceBelow.Text = "Tolerancja niedopłaty";
            // 
            // numericUpDownToleranceBelow
            // 
            this.numericUpDownToleranceBelow.DecimalPlaces = 2;
            this.numericUpDownToleranceBelow.Location = new System.Drawing.Point(447, 26);
            this.numericUpDownToleranceBelow.Margin = new System.Windows.Forms.Padding(4);
            this.numericUpDownToleranceBelow.Name = "numericUpDownToleranceBelow";
            this.numericUpDownToleranceBelow.Size = new System.Drawing.Size(88, 22);
            this.numericUpDownToleranceBelow.TabIndex = 36;
            // 
            // tabPageBookingRulesSpecific
            // 
            this.tabPageBookingRulesSpecific.Controls.Add(this.checkBoxBookByOrderNumber);
            this.tabPageBookingRulesSpecific.Controls.Add(this.checkBoxBookByCustomerLastname);
            this.tabPageBookingRulesSpecific.Controls.Add(this.checkBoxBookOnlyIfOrderNumberIsProvided);
            this.tabPageBookingRulesSpecific.Controls.Add(this.checkBoxBookByCustomer);
            this.tabPageBookingRulesSpecific.Location = new System.Drawing.Point(4, 25);
            this.tabPageBookingRulesSpecific.Margin = new System.Windows.Forms.Padding(4);
            this.tabPageBookingRulesSpecific.Name = "tabPageBookingRulesSpecific";
            this.tabPageBookingRulesSpecific.Padding = new System.Windows.Forms.Padding(4);
            this.tabPageBookingRulesSpecific.Size = new System.Drawing.Size(713, 465);
            this.tabPageBookingRulesSpecific.TabIndex = 2;
            this.tabPageBookingRulesSpecific.Text = "Identyfikacja płatności";
            this.tabPageBookingRulesSpecific.UseVisualStyleBackColor = true;
            // 
            // checkBoxLogDebug
            // 
            this.checkBoxLogDebug.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.checkBoxLogDebug.AutoSize = true;
            this.checkBoxLogDebug.Location = new System.Drawing.Point(304, 527);
            this.checkBoxLogDebug.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxLogDebug.Name = "checkBoxLogDebug";
            this.checkBoxLogDebug.Size = new System.Drawing.Size(229, 21);
            this.checkBoxLogDebug.TabIndex = 15;
            this.checkBoxLogDebug.Text = "Loguj informacje diagnostyczne";
            this.checkBoxLogDebug.UseVisualStyleBackColor = true;
            // 
            // FormNotifySettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(752, 565);
            this.Controls.Add(this.checkBoxLogDebug);
            this.Controls.Add(this.tabControlConfig);
            this.Controls.Add(this.buttonOK);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormNotifySettings";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Rozliczanie faktur w Symfonia eBiuro - Konfiguracja";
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
    }
}
