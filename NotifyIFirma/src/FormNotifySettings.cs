/*
 * Shows a modal settings dialog that edits the NotifySettings of one shared NotifyIFirma object in
 * place; no copy is kept. When the form loads, LoadNotifySettings copies every setting into its
 * control. Both the OK button and the connection test call SaveNotifySettings to write the
 * controls back. Edits applied by a connection test stay in the shared settings even if the dialog
 * is later closed without OK. InitializeComponent builds three tabs: API access, booking rules and
 * payment identification.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using INotify;

namespace dorvaRel {
    /// <summary>
    /// Notify settings UI form
    /// </summary>
    public class FormNotifySettings : Form {
        /// <summary>
        /// Target of every read and write in this form; changes go straight into its live
        /// NotifySettings.
        /// </summary>
        private NotifyIFirma _notifyIFirma;

        private IContainer components;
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
        private TextBox textBoxAPIKey;
        private Label labelAPIKey;
        private TextBox textBoxLogin;
        private Label labelLogin;
        private Label labelBookingPeriodInDays;
        private ComboBox comboBoxBookingPeriodInDays;
        private Label labelAssignTransactionStatusName;
        private TextBox textBoxAssignTransactionStatusName;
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

        public FormNotifySettings(NotifyIFirma notifyIFirma) {
            InitializeComponent();
            _notifyIFirma = notifyIFirma;
        }

        private void FormNotifySettings_Load(object sender, EventArgs e) {
            this.Icon = Resource.dorvaRel;
            // The title shows the gate name and version and replaces the fixed caption set in
            // InitializeComponent.
            this.Text = $"{_notifyIFirma.GateName} - wersja {_notifyIFirma.GateVer}";
            LoadNotifySettings();
        }

        /// <summary>
        /// NumericUpDown.Value throws if the stored tolerance is outside Minimum..Maximum. No range
        /// is set here, so the WinForms default of 0 to 100 applies: a stored 150 would throw.
        /// </summary>
        private void LoadNotifySettings() {
            textBoxAPIUrl.Text = _notifyIFirma.NotifySettings.ApiSettings.APIUrl;
            textBoxLogin.Text = _notifyIFirma.NotifySettings.Auth.Login;
            textBoxAPIKey.Text = _notifyIFirma.NotifySettings.ApiSettings.APIKey;

            numericUpDownToleranceBelow.Value = _notifyIFirma.NotifySettings.ToleranceBelow;
            numericUpDownToleranceAbove.Value = _notifyIFirma.NotifySettings.ToleranceAbove;
            comboBoxBookingPeriodInDays.Text = _notifyIFirma.NotifySettings.BookingPeriodInDays.ToString();
            textBoxAllowedOrderNumberPrefixes.Text = _notifyIFirma.NotifySettings.AllowedOrderNumberPrefixes;

            checkBoxBookByCustomer.Checked = _notifyIFirma.NotifySettings.BookByCustomerNameOrNick;
            checkBoxBookByCustomerLastname.Checked = _notifyIFirma.NotifySettings.BookByCustomerLastname;
            checkBoxBookByOrderNumber.Checked = _notifyIFirma.NotifySettings.BookByOrderNumber;
            checkBoxBookOnlyIfOrderNumberIsProvided.Checked = _notifyIFirma.NotifySettings.BookOnlyIfOrderNumberIsProvided;
            textBoxAssignTransactionGroupName.Text = _notifyIFirma.NotifySettings.AssignTransactionGroupName;
            textBoxAssignTransactionStatusName.Text = _notifyIFirma.NotifySettings.AssignTransactionStatusName;
            textBoxTransactionProcessedComment.Text = _notifyIFirma.NotifySettings.TransactionProcessedComment;

            checkBoxLogDebug.Checked = _notifyIFirma.NotifySettings.LogDebug;
        }

        /// <summary>
        /// Saving comes before Close so the caller sees the new values once ShowDialog returns OK.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e) {
            SaveNotifySettings();
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Only the API URL, login and key are trimmed; the other text fields are stored exactly as
        /// typed.
        /// </summary>
        private void SaveNotifySettings() {
            _notifyIFirma.NotifySettings.ApiSettings.APIUrl = textBoxAPIUrl.Text.Trim();
            _notifyIFirma.NotifySettings.Auth.Login = textBoxLogin.Text.Trim();
            _notifyIFirma.NotifySettings.ApiSettings.APIKey = textBoxAPIKey.Text.Trim();

            _notifyIFirma.NotifySettings.ToleranceBelow = numericUpDownToleranceBelow.Value;
            _notifyIFirma.NotifySettings.ToleranceAbove = numericUpDownToleranceAbove.Value;
            // Requires an item chosen from the drop-down list (3 to 60 days). If the text is
            // empty, the stored value is kept.
            int bookingPeriodInDays;
            if (int.TryParse(comboBoxBookingPeriodInDays.Text, out bookingPeriodInDays)) {
                _notifyIFirma.NotifySettings.BookingPeriodInDays = bookingPeriodInDays;
            }
            _notifyIFirma.NotifySettings.AllowedOrderNumberPrefixes = textBoxAllowedOrderNumberPrefixes.Text;

            _notifyIFirma.NotifySettings.BookByCustomerNameOrNick = checkBoxBookByCustomer.Checked;
            _notifyIFirma.NotifySettings.BookByCustomerLastname = checkBoxBookByCustomerLastname.Checked;
            _notifyIFirma.NotifySettings.BookByOrderNumber = checkBoxBookByOrderNumber.Checked;
            _notifyIFirma.NotifySettings.BookOnlyIfOrderNumberIsProvided = checkBoxBookOnlyIfOrderNumberIsProvided.Checked;
            _notifyIFirma.NotifySettings.AssignTransactionGroupName = textBoxAssignTransactionGroupName.Text;
            _notifyIFirma.NotifySettings.AssignTransactionStatusName = textBoxAssignTransactionStatusName.Text;
            _notifyIFirma.NotifySettings.TransactionProcessedComment = textBoxTransactionProcessedComment.Text;

            _notifyIFirma.NotifySettings.LogDebug = checkBoxLogDebug.Checked;
        }

        /// <summary>
        /// Saving first lets TestConnectivity use the values currently on screen, but it also
        /// commits them to the shared settings. Only a true result is reported here; on false this
        /// handler shows nothing.
        /// </summary>
        private void buttonConnectionTest_Click(object sender, EventArgs e) {
            SaveNotifySettings();
            try {
                // The finally block restores the cursor even when TestConnectivity throws.
                Cursor.Current = Cursors.WaitCursor;
                if (_notifyIFirma.TestConnectivity()) {
                    _notifyIFirma.MsgBox("Połączenie poprawne.");
                }
            } finally {
                Cursor.Current = Cursors.Default;
            }
        }

        protected override void Dispose(bool disposing) {
            // The components container is null unless components were registered with it; the
            // form's own controls are disposed through base.Dispose.
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout is suspended and the NumericUpDowns are put in BeginInit before properties are
        /// set, then resumed in reverse at the end, so controls aren't laid out or validated
        /// halfway through. The API URL box is read-only, so saving writes back the loaded URL
        /// trimmed. Both tolerances show two decimal places. The booking period combo is a
        /// DropDownList limited to 3, 7, 10, 14, 21, 30, 45 or 60.
        /// </summary>
        private void InitializeComponent() {
            buttonOK = new Button();
            checkBoxBookByOrderNumber = new CheckBox();
            checkBoxBookByCustomerLastname = new CheckBox();
            checkBoxBookOnlyIfOrderNumberIsProvided = new CheckBox();
            checkBoxBookByCustomer = new CheckBox();
            groupBoxSelloSettings = new GroupBox();
            textBoxLogin = new TextBox();
            labelLogin = new Label();
            textBoxAPIKey = new TextBox();
            labelAPIKey = new Label();
            textBoxAPIUrl = new TextBox();
            labelAPIUrl = new Label();
            tabControlConfig = new TabControl();
            tabPageAPI = new TabPage();
            buttonConnectionTest = new Button();
            tabPageBookingRulesCommon = new TabPage();
            labelAllowedOrderNumberPrefixes = new Label();
            textBoxAllowedOrderNumberPrefixes = new TextBox();
            labelBookingPeriodInDays = new Label();
            comboBoxBookingPeriodInDays = new ComboBox();
            labelAssignTransactionStatusName = new Label();
            textBoxAssignTransactionStatusName = new TextBox();
            labelTransactionProcessedComment = new Label();
            textBoxTransactionProcessedComment = new TextBox();
            labelAssignEmszmalCategory = new Label();
            textBoxAssignTransactionGroupName = new TextBox();
            labelToleranceAbove = new Label();
            numericUpDownToleranceAbove = new NumericUpDown();
            labelToleranceBelow = new Label();
            numericUpDownToleranceBelow = new NumericUpDown();
            tabPageBookingRulesSpecific = new TabPage();
            checkBoxLogDebug = new CheckBox();
            groupBoxSelloSettings.SuspendLayout();
            tabControlConfig.SuspendLayout();
            tabPageAPI.SuspendLayout();
            tabPageBookingRulesCommon.SuspendLayout();
            ((ISupportInitialize)numericUpDownToleranceAbove).BeginInit();
            ((ISupportInitialize)numericUpDownToleranceBelow).BeginInit();
            tabPageBookingRulesSpecific.SuspendLayout();
            SuspendLayout();
            // 
            // buttonOK
            // 
            buttonOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonOK.Location = new Point(475, 399);
            buttonOK.Name = "buttonOK";
            buttonOK.Size = new Size(75, 23);
            buttonOK.TabIndex = 7;
            buttonOK.Text = "OK";
            buttonOK.UseVisualStyleBackColor = true;
            buttonOK.Click += new EventHandler(buttonOK_Click);
            // 
            // checkBoxBookByOrderNumber
            // 
            checkBoxBookByOrderNumber.AutoSize = true;
            checkBoxBookByOrderNumber.Location = new Point(17, 69);
            checkBoxBookByOrderNumber.Name = "checkBoxBookByOrderNumber";
            checkBoxBookByOrderNumber.Size = new Size(167, 17);
            checkBoxBookByOrderNumber.TabIndex = 5;
            checkBoxBookByOrderNumber.Text = "Identyfikuj po numerze faktury";
            checkBoxBookByOrderNumber.UseVisualStyleBackColor = true;
            // 
            // checkBoxBookByCustomerLastname
            // 
            checkBoxBookByCustomerLastname.AutoSize = true;
            checkBoxBookByCustomerLastname.Location = new Point(17, 46);
            checkBoxBookByCustomerLastname.Name = "checkBoxBookByCustomerLastname";
            checkBoxBookByCustomerLastname.Size = new Size(136, 17);
            checkBoxBookByCustomerLastname.TabIndex = 2;
            checkBoxBookByCustomerLastname.Text = "Identyfikuj po nazwisku";
            checkBoxBookByCustomerLastname.UseVisualStyleBackColor = true;
            // 
            // checkBoxBookOnlyIfOrderNumberIsProvided
            // 
            checkBoxBookOnlyIfOrderNumberIsProvided.AutoSize = true;
            checkBoxBookOnlyIfOrderNumberIsProvided.Location = new Point(17, 121);
            checkBoxBookOnlyIfOrderNumberIsProvided.Name = "checkBoxBookOnlyIfOrderNumberIsProvided";
            checkBoxBookOnlyIfOrderNumberIsProvided.Size = new Size(268, 17);
            checkBoxBookOnlyIfOrderNumberIsProvided.TabIndex = 1;
            checkBoxBookOnlyIfOrderNumberIsProvided.Text = "Wymagaj podania numeru faktury w tytule przelewu";
            checkBoxBookOnlyIfOrderNumberIsProvided.UseVisualStyleBackColor = true;
            // 
            // checkBoxBookByCustomer
            // 
            checkBoxBookByCustomer.AutoSize = true;
            checkBoxBookByCustomer.Location = new Point(17, 23);
            checkBoxBookByCustomer.Name = "checkBoxBookByCustomer";
            checkBoxBookByCustomer.Size = new Size(185, 17);
            checkBoxBookByCustomer.TabIndex = 0;
            checkBoxBookByCustomer.Text = "Identyfikuj po nazwie kontrahenta";
            checkBoxBookByCustomer.UseVisualStyleBackColor = true;
            // 
            // groupBoxSelloSettings
            // 
            groupBoxSelloSettings.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            groupBoxSelloSettings.Controls.Add(textBoxLogin);
            groupBoxSelloSettings.Controls.Add(labelLogin);
            groupBoxSelloSettings.Controls.Add(textBoxAPIKey);
            groupBoxSelloSettings.Controls.Add(labelAPIKey);
            groupBoxSelloSettings.Controls.Add(textBoxAPIUrl);
            groupBoxSelloSettings.Controls.Add(labelAPIUrl);
            groupBoxSelloSettings.Location = new Point(6, 6);
            groupBoxSelloSettings.Name = "groupBoxSelloSettings";
            groupBoxSelloSettings.Size = new Size(521, 115);
            groupBoxSelloSettings.TabIndex = 9;
            groupBoxSelloSettings.TabStop = false;
            groupBoxSelloSettings.Text = "Ustawienia API";
            // 
            // textBoxLogin
            // 
            textBoxLogin.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            textBoxLogin.Location = new Point(104, 54);
            textBoxLogin.Name = "textBoxLogin";
            textBoxLogin.Size = new Size(401, 20);
            textBoxLogin.TabIndex = 7;
            // 
            // labelLogin
            // 
            labelLogin.AutoSize = true;
            labelLogin.Location = new Point(14, 57);
            labelLogin.Name = "labelLogin";
            labelLogin.Size = new Size(33, 13);
            labelLogin.TabIndex = 6;
            labelLogin.Text = "Login";
            // 
            // textBoxAPIKey
            // 
            textBoxAPIKey.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            textBoxAPIKey.Location = new Point(104, 80);
            textBoxAPIKey.Name = "textBoxAPIKey";
            textBoxAPIKey.Size = new Size(401, 20);
            textBoxAPIKey.TabIndex = 5;
            // 
            // labelAPIKey
            // 
            labelAPIKey.AutoSize = true;
            labelAPIKey.Location = new Point(14, 83);
            labelAPIKey.Name = "labelAPIKey";
            labelAPIKey.Size = new Size(53, 13);
            labelAPIKey.TabIndex = 4;
            labelAPIKey.Text = "Klucz API";
            // 
            // textBoxAPIUrl
            // 
            textBoxAPIUrl.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            textBoxAPIUrl.Location = new Point(104, 23);
            textBoxAPIUrl.Name = "textBoxAPIUrl";
            textBoxAPIUrl.ReadOnly = true;
            textBoxAPIUrl.Size = new Size(401, 20);
            textBoxAPIUrl.TabIndex = 3;
            // 
            // labelAPIUrl
            // 
            labelAPIUrl.AutoSize = true;
            labelAPIUrl.Location = new Point(14, 26);
            labelAPIUrl.Name = "labelAPIUrl";
            labelAPIUrl.Size = new Size(54, 13);
            labelAPIUrl.TabIndex = 2;
            labelAPIUrl.Text = "Adres API";
            // 
            // tabControlConfig
            // 
            tabControlConfig.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            tabControlConfig.Controls.Add(tabPageAPI);
            tabControlConfig.Controls.Add(tabPageBookingRulesCommon);
            tabControlConfig.Controls.Add(tabPageBookingRulesSpecific);
            tabControlConfig.Location = new Point(12, 12);
            tabControlConfig.Name = "tabControlConfig";
            tabControlConfig.SelectedIndex = 0;
            tabControlConfig.Size = new Size(541, 376);
            tabControlConfig.TabIndex = 12;
            // 
            // tabPageAPI
            // 
            tabPageAPI.Controls.Add(buttonConnectionTest);
            tabPageAPI.Controls.Add(groupBoxSelloSettings);
            tabPageAPI.Location = new Point(4, 22);
            tabPageAPI.Name = "tabPageAPI";
            tabPageAPI.Padding = new Padding(3);
            tabPageAPI.Size = new Size(533, 350);
            tabPageAPI.TabIndex = 0;
            tabPageAPI.Text = "Ustawienia API";
            tabPageAPI.UseVisualStyleBackColor = true;
            // 
            // buttonConnectionTest
            // 
            buttonConnectionTest.Location = new Point(6, 127);
            buttonConnectionTest.Name = "buttonConnectionTest";
            buttonConnectionTest.Size = new Size(126, 23);
            buttonConnectionTest.TabIndex = 10;
            buttonConnectionTest.Text = "Testuj połączenie";
            buttonConnectionTest.UseVisualStyleBackColor = true;
            buttonConnectionTest.Click += new EventHandler(buttonConnectionTest_Click);
            // 
            // tabPageBookingRulesCommon
            // 
            tabPageBookingRulesCommon.Controls.Add(labelAllowedOrderNumberPrefixes);
            tabPageBookingRulesCommon.Controls.Add(textBoxAllowedOrderNumberPrefixes);
            tabPageBookingRulesCommon.Controls.Add(labelBookingPeriodInDays);
            tabPageBookingRulesCommon.Controls.Add(comboBoxBookingPeriodInDays);
            tabPageBookingRulesCommon.Controls.Add(labelAssignTransactionStatusName);
            tabPageBookingRulesCommon.Controls.Add(textBoxAssignTransactionStatusName);
            tabPageBookingRulesCommon.Controls.Add(labelTransactionProcessedComment);
            tabPageBookingRulesCommon.Controls.Add(textBoxTransactionProcessedComment);
            tabPageBookingRulesCommon.Controls.Add(labelAssignEmszmalCategory);
            tabPageBookingRulesCommon.Controls.Add(textBoxAssignTransactionGroupName);
            tabPageBookingRulesCommon.Controls.Add(labelToleranceAbove);
            tabPageBookingRulesCommon.Controls.Add(numericUpDownToleranceAbove);
            tabPageBookingRulesCommon.Controls.Add(labelToleranceBelow);
            tabPageBookingRulesCommon.Controls.Add(numericUpDownToleranceBelow);
            tabPageBookingRulesCommon.Location = new Point(4, 22);
            tabPageBookingRulesCommon.Name = "tabPageBookingRulesCommon";
            tabPageBookingRulesCommon.Padding = new Padding(3);
            tabPageBookingRulesCommon.Size = new Size(533, 350);
            tabPageBookingRulesCommon.TabIndex = 1;
            tabPageBookingRulesCommon.Text = "Ustawienia rozliczeń";
            tabPageBookingRulesCommon.UseVisualStyleBackColor = true;
            // 
            // labelAllowedOrderNumberPrefixes
            // 
            labelAllowedOrderNumberPrefixes.AutoSize = true;
            labelAllowedOrderNumberPrefixes.Location = new Point(8, 94);
            labelAllowedOrderNumberPrefixes.Name = "labelAllowedOrderNumberPrefixes";
            labelAllowedOrderNumberPrefixes.Size = new Size(195, 13);
            labelAllowedOrderNumberPrefixes.TabIndex = 62;
            labelAllowedOrderNumberPrefixes.Text = "Dozwolone prefiksy faktur (opcjonalnie):";
            // 
            // textBoxAllowedOrderNumberPrefixes
            // 
            textBoxAllowedOrderNumberPrefixes.Location = new Point(210, 91);
            textBoxAllowedOrderNumberPrefixes.Name = "textBoxAllowedOrderNumberPrefixes";
            textBoxAllowedOrderNumberPrefixes.Size = new Size(238, 20);
            textBoxAllowedOrderNumberPrefixes.TabIndex = 61;
            // 
            // labelBookingPeriodInDays
            // 
            labelBookingPeriodInDays.AutoSize = true;
            labelBookingPeriodInDays.Location = new Point(8, 56);
            labelBookingPeriodInDays.Name = "labelBookingPeriodInDays";
            labelBookingPeriodInDays.Size = new Size(161, 13);
            labelBookingPeriodInDays.TabIndex = 47;
            labelBookingPeriodInDays.Text = "Rozliczaj faktury z ostatnich (dni)";
            // 
            // comboBoxBookingPeriodInDays
            // 
            comboBoxBookingPeriodInDays.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxBookingPeriodInDays.FormattingEnabled = true;
            comboBoxBookingPeriodInDays.Items.AddRange(new object[] { "3", "7", "10", "14", "21", "30", "45", "60" });
            comboBoxBookingPeriodInDays.Location = new Point(175, 53);
            comboBoxBookingPeriodInDays.Name = "comboBoxBookingPeriodInDays";
            comboBoxBookingPeriodInDays.Size = new Size(121, 21);
            comboBoxBookingPeriodInDays.TabIndex = 46;
            // 
            // labelAssignTransactionStatusName
            // 
            labelAssignTransactionStatusName.AutoSize = true;
            labelAssignTransactionStatusName.Location = new Point(10, 187);
            labelAssignTransactionStatusName.Name = "labelAssignTransactionStatusName";
            labelAssignTransactionStatusName.Size = new Size(340, 13);
            labelAssignTransactionStatusName.TabIndex = 45;
            labelAssignTransactionStatusName.Text = "Przypisz w programie emSzmal podany status dla rozliczonych operacji:";
            // 
            // textBoxAssignTransactionStatusName
            // 
            textBoxAssignTransactionStatusName.Location = new Point(32, 205);
            textBoxAssignTransactionStatusName.MaxLength = 255;
            textBoxAssignTransactionStatusName.Name = "textBoxAssignTransactionStatusName";
            textBoxAssignTransactionStatusName.Size = new Size(420, 20);
            textBoxAssignTransactionStatusName.TabIndex = 44;
            // 
            // labelTransactionProcessedComment
            // 
            labelTransactionProcessedComment.AutoSize = true;
            labelTransactionProcessedComment.Location = new Point(13, 236);
            labelTransactionProcessedComment.Name = "labelTransactionProcessedComment";
            labelTransactionProcessedComment.Size = new Size(365, 13);
            labelTransactionProcessedComment.TabIndex = 42;
            labelTransactionProcessedComment.Text = "Przypisz w programie emSzmal notatkę dla rozliczonych operacji wg formatu:";
            // 
            // textBoxTransactionProcessedComment
            // 
            textBoxTransactionProcessedComment.Location = new Point(32, 252);
            textBoxTransactionProcessedComment.MaxLength = 255;
            textBoxTransactionProcessedComment.Name = "textBoxTransactionProcessedComment";
            textBoxTransactionProcessedComment.Size = new Size(420, 20);
            textBoxTransactionProcessedComment.TabIndex = 41;
            // 
            // labelAssignEmszmalCategory
            // 
            labelAssignEmszmalCategory.AutoSize = true;
            labelAssignEmszmalCategory.Location = new Point(10, 146);
            labelAssignEmszmalCategory.Name = "labelAssignEmszmalCategory";
            labelAssignEmszmalCategory.Size = new Size(340, 13);
            labelAssignEmszmalCategory.TabIndex = 40;
            labelAssignEmszmalCategory.Text = "Przypisz w programie emSzmal podaną grupę dla rozliczonych operacji:";
            // 
            // textBoxAssignTransactionGroupName
            // 
            textBoxAssignTransactionGroupName.Location = new Point(32, 164);
            textBoxAssignTransactionGroupName.MaxLength = 255;
            textBoxAssignTransactionGroupName.Name = "textBoxAssignTransactionGroupName";
            textBoxAssignTransactionGroupName.Size = new Size(420, 20);
            textBoxAssignTransactionGroupName.TabIndex = 39;
            // 
            // labelToleranceAbove
            // 
            labelToleranceAbove.AutoSize = true;
            labelToleranceAbove.Location = new Point(6, 19);
            labelToleranceAbove.Name = "labelToleranceAbove";
            labelToleranceAbove.Size = new Size(102, 13);
            labelToleranceAbove.TabIndex = 38;
            labelToleranceAbove.Text = "Tolerancja nadpłaty";
            // 
            // numericUpDownToleranceAbove
            // 
            numericUpDownToleranceAbove.DecimalPlaces = 2;
            numericUpDownToleranceAbove.Location = new Point(114, 17);
            numericUpDownToleranceAbove.Name = "numericUpDownToleranceAbove";
            numericUpDownToleranceAbove.Size = new Size(66, 20);
            numericUpDownToleranceAbove.TabIndex = 37;
            // 
            // labelToleranceBelow
            // 
            labelToleranceBelow.AutoSize = true;
            labelToleranceBelow.Location = new Point(207, 19);
            labelToleranceBelow.Name = "labelToleranceBelow";
            labelToleranceBelow.Size = new Size(110, 13);
            labelToleranceBelow.TabIndex = 36;
            labelToleranceBelow.Text = "Tolerancja niedopłaty";
            // 
            // numericUpDownToleranceBelow
            // 
            numericUpDownToleranceBelow.DecimalPlaces = 2;
            numericUpDownToleranceBelow.Location = new Point(323, 17);
            numericUpDownToleranceBelow.Name = "numericUpDownToleranceBelow";
            numericUpDownToleranceBelow.Size = new Size(66, 20);
            numericUpDownToleranceBelow.TabIndex = 34;
            // 
            // tabPageBookingRulesSpecific
            // 
            tabPageBookingRulesSpecific.Controls.Add(checkBoxBookByOrderNumber);
            tabPageBookingRulesSpecific.Controls.Add(checkBoxBookByCustomerLastname);
            tabPageBookingRulesSpecific.Controls.Add(checkBoxBookOnlyIfOrderNumberIsProvided);
            tabPageBookingRulesSpecific.Controls.Add(checkBoxBookByCustomer);
            tabPageBookingRulesSpecific.Location = new Point(4, 22);
            tabPageBookingRulesSpecific.Name = "tabPageBookingRulesSpecific";
            tabPageBookingRulesSpecific.Padding = new Padding(3);
            tabPageBookingRulesSpecific.Size = new Size(533, 350);
            tabPageBookingRulesSpecific.TabIndex = 2;
            tabPageBookingRulesSpecific.Text = "Identyfikacja płatności";
            tabPageBookingRulesSpecific.UseVisualStyleBackColor = true;
            // 
            // checkBoxLogDebug
            // 
            checkBoxLogDebug.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            checkBoxLogDebug.AutoSize = true;
            checkBoxLogDebug.Location = new Point(228, 403);
            checkBoxLogDebug.Name = "checkBoxLogDebug";
            checkBoxLogDebug.Size = new Size(174, 17);
            checkBoxLogDebug.TabIndex = 15;
            checkBoxLogDebug.Text = "Loguj informacje diagnostyczne";
            checkBoxLogDebug.UseVisualStyleBackColor = true;
            // 
            // FormNotifySettings
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(564, 434);
            Controls.Add(checkBoxLogDebug);
            Controls.Add(tabControlConfig);
            Controls.Add(buttonOK);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FormNotifySettings";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Rozliczanie faktur w iFirma.pl - Konfiguracja";
            Load += new EventHandler(FormNotifySettings_Load);
            groupBoxSelloSettings.ResumeLayout(false);
            groupBoxSelloSettings.PerformLayout();
            tabControlConfig.ResumeLayout(false);
            tabPageAPI.ResumeLayout(false);
            tabPageBookingRulesCommon.ResumeLayout(false);
            tabPageBookingRulesCommon.PerformLayout();
            ((ISupportInitialize)numericUpDownToleranceAbove).EndInit();
            ((ISupportInitialize)numericUpDownToleranceBelow).EndInit();
            tabPageBookingRulesSpecific.ResumeLayout(false);
            tabPageBookingRulesSpecific.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
