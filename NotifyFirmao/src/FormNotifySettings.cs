/*
 * A settings dialog for the NotifySettings object held by the NotifyFirmao it is given. When the
 * form loads, it copies those settings into controls on three tabs. It writes them back into that
 * same object when OK or the connection test button is pressed. InitializeComponent must run
 * first, because it creates every control that the load and save methods touch. Saving changes the
 * shared settings in place, so both the OK path and the connection test alter what the owner works
 * with.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace dorvaRel
{
    public class FormNotifySettings : Form
    {
        /// <summary>
        /// Owner whose NotifySettings is read on load and changed on save; the form only holds this
        /// reference.
        /// </summary>
        private NotifyFirmao _notifyFirmao;

        private IContainer components = null;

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

        private CheckBox checkBoxCreateInvoice;

        private ComboBox comboBoxPaymentMethodName;

        private Label labelPaymentMethodName;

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

        /// <summary>
        /// Values are not copied into the controls here but in the Load handler, so changes to
        /// NotifySettings made before the form is shown are still picked up.
        /// </summary>
        public FormNotifySettings(NotifyFirmao notifyFirmao)
        {
            InitializeComponent();
            _notifyFirmao = notifyFirmao;
        }

        private void FormNotifySettings_Load(object sender, EventArgs e)
        {
            Icon = INotify.Resource.dorvaRel;
            LoadNotifySettings();
        }

        private void LoadNotifySettings()
        {
            // Replaces the designer title with gate name and version, e.g. name "A" and version
            // "2.1" give "A - wersja 2.1".
            Text = string.Format("{0} - wersja {1}", _notifyFirmao.GateName, _notifyFirmao.GateVer);
            textBoxAPIUrl.Text = _notifyFirmao.NotifySettings.ApiSettings.APIUrl;
            textBoxAuthLogin.Text = _notifyFirmao.NotifySettings.Auth.Login;
            textBoxAuthPassword.Text = _notifyFirmao.NotifySettings.Auth.Password;
            // The designer sets no Minimum or Maximum, so both spinners keep the default range of
            // 0 to 100. A stored tolerance outside it makes this assignment throw
            // ArgumentOutOfRangeException.
            numericUpDownToleranceBelow.Value = _notifyFirmao.NotifySettings.ToleranceBelow;
            numericUpDownToleranceAbove.Value = _notifyFirmao.NotifySettings.ToleranceAbove;
            // This combo is a DropDownList whose items are 3 through 60 days, so the stored number
            // appears only when it matches one of them.
            comboBoxBookingPeriodInDays.Text = _notifyFirmao.NotifySettings.BookingPeriodInDays.ToString();
            textBoxAllowedOrderNumberPrefixes.Text = _notifyFirmao.NotifySettings.AllowedOrderNumberPrefixes;
            // Same list-only combo; its one item is "Przelew".
            comboBoxPaymentMethodName.Text = _notifyFirmao.NotifySettings.PaymentMethodName;
            checkBoxCreateInvoice.Checked = _notifyFirmao.NotifySettings.CreateInvoice;
            checkBoxBookByCustomer.Checked = _notifyFirmao.NotifySettings.BookByCustomerNameOrNick;
            checkBoxBookByCustomerLastname.Checked = _notifyFirmao.NotifySettings.BookByCustomerLastname;
            checkBoxBookByOrderNumber.Checked = _notifyFirmao.NotifySettings.BookByOrderNumber;
            checkBoxBookOnlyIfOrderNumberIsProvided.Checked = _notifyFirmao.NotifySettings.BookOnlyIfOrderNumberIsProvided;
            textBoxAssignTransactionGroupName.Text = _notifyFirmao.NotifySettings.AssignTransactionGroupName;
            textBoxAssignTransactionStatusName.Text = _notifyFirmao.NotifySettings.AssignTransactionStatusName;
            textBoxTransactionProcessedComment.Text = _notifyFirmao.NotifySettings.TransactionProcessedComment;
            checkBoxLogDebug.Checked = _notifyFirmao.NotifySettings.LogDebug;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            SaveNotifySettings();
            // Lets a caller using ShowDialog tell that the settings were saved.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void SaveNotifySettings()
        {
            // Only URL, login and password are trimmed; the other text fields are stored exactly
            // as typed.
            _notifyFirmao.NotifySettings.ApiSettings.APIUrl = textBoxAPIUrl.Text.Trim();
            _notifyFirmao.NotifySettings.Auth.Login = textBoxAuthLogin.Text.Trim();
            _notifyFirmao.NotifySettings.Auth.Password = textBoxAuthPassword.Text.Trim();
            _notifyFirmao.NotifySettings.ToleranceBelow = numericUpDownToleranceBelow.Value;
            _notifyFirmao.NotifySettings.ToleranceAbove = numericUpDownToleranceAbove.Value;
            int bookingPeriodInDays;
            // When the combo text is not a whole number, e.g. empty because no item is selected,
            // TryParse fails and the earlier BookingPeriodInDays is kept.
            if (int.TryParse(comboBoxBookingPeriodInDays.Text, out bookingPeriodInDays))
            {
                _notifyFirmao.NotifySettings.BookingPeriodInDays = bookingPeriodInDays;
            }
            _notifyFirmao.NotifySettings.AllowedOrderNumberPrefixes = textBoxAllowedOrderNumberPrefixes.Text;
            _notifyFirmao.NotifySettings.PaymentMethodName = comboBoxPaymentMethodName.Text;
            _notifyFirmao.NotifySettings.CreateInvoice = checkBoxCreateInvoice.Checked;
            _notifyFirmao.NotifySettings.AssignTransactionGroupName = textBoxAssignTransactionGroupName.Text;
            _notifyFirmao.NotifySettings.AssignTransactionStatusName = textBoxAssignTransactionStatusName.Text;
            _notifyFirmao.NotifySettings.TransactionProcessedComment = textBoxTransactionProcessedComment.Text;
            _notifyFirmao.NotifySettings.BookByCustomerNameOrNick = checkBoxBookByCustomer.Checked;
            _notifyFirmao.NotifySettings.BookByCustomerLastname = checkBoxBookByCustomerLastname.Checked;
            _notifyFirmao.NotifySettings.BookByOrderNumber = checkBoxBookByOrderNumber.Checked;
            _notifyFirmao.NotifySettings.BookOnlyIfOrderNumberIsProvided = checkBoxBookOnlyIfOrderNumberIsProvided.Checked;
            _notifyFirmao.NotifySettings.LogDebug = checkBoxLogDebug.Checked;
        }

        private void buttonConnectionTest_Click(object sender, EventArgs e)
        {
            // Writes the on-screen values first so the test uses them. They remain applied to the
            // shared settings even if the dialog is then closed without OK.
            SaveNotifySettings();
            try
            {
                // The finally block puts the default cursor back even if TestConnectivity throws.
                Cursor.Current = Cursors.WaitCursor;
                // Only a successful test shows a message here; a false result adds nothing from
                // this method.
                if (_notifyFirmao.TestConnectivity())
                {
                    _notifyFirmao.MsgBox("Połączenie poprawne.");
                }
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on an explicit dispose and when it exists;
            // base disposal always follows.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds three tabs. The API tab holds the URL, login, masked password and test button.
        /// The settlement tab holds tolerances with two decimals, the day period, prefixes, payment
        /// method, the invoice option, and group, status and comment texts limited to 255
        /// characters. The identification tab holds the check boxes. OK and the debug check box sit
        /// at the bottom, and the Load handler is wired here.
        /// </summary>
        private void InitializeComponent()
        {
            buttonOK = new System.Windows.Forms.Button();
            checkBoxBookByOrderNumber = new System.Windows.Forms.CheckBox();
            checkBoxBookByCustomerLastname = new System.Windows.Forms.CheckBox();
            checkBoxBookOnlyIfOrderNumberIsProvided = new System.Windows.Forms.CheckBox();
            checkBoxBookByCustomer = new System.Windows.Forms.CheckBox();
            groupBoxSelloSettings = new System.Windows.Forms.GroupBox();
            textBoxAPIUrl = new System.Windows.Forms.TextBox();
            labelAPIUrl = new System.Windows.Forms.Label();
            tabControlConfig = new System.Windows.Forms.TabControl();
            tabPageAPI = new System.Windows.Forms.TabPage();
            groupBoxUwierzytelnianie = new System.Windows.Forms.GroupBox();
            labelAuthPassword = new System.Windows.Forms.Label();
            labelAuthLogin = new System.Windows.Forms.Label();
            textBoxAuthPassword = new System.Windows.Forms.TextBox();
            textBoxAuthLogin = new System.Windows.Forms.TextBox();
            buttonConnectionTest = new System.Windows.Forms.Button();
            tabPageBookingRulesCommon = new System.Windows.Forms.TabPage();
            labelAllowedOrderNumberPrefixes = new System.Windows.Forms.Label();
            textBoxAllowedOrderNumberPrefixes = new System.Windows.Forms.TextBox();
            checkBoxCreateInvoice = new System.Windows.Forms.CheckBox();
            comboBoxPaymentMethodName = new System.Windows.Forms.ComboBox();
            labelPaymentMethodName = new System.Windows.Forms.Label();
            labelAssignTransactionStatusName = new System.Windows.Forms.Label();
            textBoxAssignTransactionStatusName = new System.Windows.Forms.TextBox();
            labelBookingPeriodInDays = new System.Windows.Forms.Label();
            comboBoxBookingPeriodInDays = new System.Windows.Forms.ComboBox();
            labelTransactionProcessedComment = new System.Windows.Forms.Label();
            textBoxTransactionProcessedComment = new System.Windows.Forms.TextBox();
            labelAssignEmszmalCategory = new System.Windows.Forms.Label();
            textBoxAssignTransactionGroupName = new System.Windows.Forms.TextBox();
            labelToleranceAbove = new System.Windows.Forms.Label();
            numericUpDownToleranceAbove = new System.Windows.Forms.NumericUpDown();
            labelToleranceBelow = new System.Windows.Forms.Label();
            numericUpDownToleranceBelow = new System.Windows.Forms.NumericUpDown();
            tabPageBookingRulesSpecific = new System.Windows.Forms.TabPage();
            checkBoxLogDebug = new System.Windows.Forms.CheckBox();
            groupBoxSelloSettings.SuspendLayout();
            tabControlConfig.SuspendLayout();
            tabPageAPI.SuspendLayout();
            groupBoxUwierzytelnianie.SuspendLayout();
            tabPageBookingRulesCommon.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)numericUpDownToleranceAbove).BeginInit();
            ((System.ComponentModel.ISupportInitialize)numericUpDownToleranceBelow).BeginInit();
            tabPageBookingRulesSpecific.SuspendLayout();
            SuspendLayout();
            buttonOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            buttonOK.Location = new System.Drawing.Point(475, 450);
            buttonOK.Name = "buttonOK";
            buttonOK.Size = new System.Drawing.Size(75, 23);
            buttonOK.TabIndex = 7;
            buttonOK.Text = "OK";
            buttonOK.UseVisualStyleBackColor = true;
            buttonOK.Click += new System.EventHandler(buttonOK_Click);
            checkBoxBookByOrderNumber.AutoSize = true;
            checkBoxBookByOrderNumber.Location = new System.Drawing.Point(15, 71);
            checkBoxBookByOrderNumber.Name = "checkBoxBookByOrderNumber";
            checkBoxBookByOrderNumber.Size = new System.Drawing.Size(167, 17);
            checkBoxBookByOrderNumber.TabIndex = 5;
            checkBoxBookByOrderNumber.Text = "Identyfikuj po numerze faktury";
            checkBoxBookByOrderNumber.UseVisualStyleBackColor = true;
            checkBoxBookByCustomerLastname.AutoSize = true;
            checkBoxBookByCustomerLastname.Location = new System.Drawing.Point(15, 48);
            checkBoxBookByCustomerLastname.Name = "checkBoxBookByCustomerLastname";
            checkBoxBookByCustomerLastname.Size = new System.Drawing.Size(136, 17);
            checkBoxBookByCustomerLastname.TabIndex = 2;
            checkBoxBookByCustomerLastname.Text = "Identyfikuj po nazwisku";
            checkBoxBookByCustomerLastname.UseVisualStyleBackColor = true;
            checkBoxBookOnlyIfOrderNumberIsProvided.AutoSize = true;
            checkBoxBookOnlyIfOrderNumberIsProvided.Location = new System.Drawing.Point(15, 123);
            checkBoxBookOnlyIfOrderNumberIsProvided.Name = "checkBoxBookOnlyIfOrderNumberIsProvided";
            checkBoxBookOnlyIfOrderNumberIsProvided.Size = new System.Drawing.Size(268, 17);
            checkBoxBookOnlyIfOrderNumberIsProvided.TabIndex = 1;
            checkBoxBookOnlyIfOrderNumberIsProvided.Text = "Wymagaj podania numeru faktury w tytule przelewu";
            checkBoxBookOnlyIfOrderNumberIsProvided.UseVisualStyleBackColor = true;
            checkBoxBookByCustomer.AutoSize = true;
            checkBoxBookByCustomer.Location = new System.Drawing.Point(15, 25);
            checkBoxBookByCustomer.Name = "checkBoxBookByCustomer";
            checkBoxBookByCustomer.Size = new System.Drawing.Size(185, 17);
            checkBoxBookByCustomer.TabIndex = 0;
            checkBoxBookByCustomer.Text = "Identyfikuj po nazwie kontrahenta";
            checkBoxBookByCustomer.UseVisualStyleBackColor = true;
            groupBoxSelloSettings.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            groupBoxSelloSettings.Controls.Add(textBoxAPIUrl);
            groupBoxSelloSettings.Controls.Add(labelAPIUrl);
            groupBoxSelloSettings.Location = new System.Drawing.Point(6, 6);
            groupBoxSelloSettings.Name = "groupBoxSelloSettings";
            groupBoxSelloSettings.Size = new System.Drawing.Size(521, 57);
            groupBoxSelloSettings.TabIndex = 9;
            groupBoxSelloSettings.TabStop = false;
            groupBoxSelloSettings.Text = "Ustawienia API";
            textBoxAPIUrl.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            textBoxAPIUrl.Location = new System.Drawing.Point(104, 23);
            textBoxAPIUrl.Name = "textBoxAPIUrl";
            textBoxAPIUrl.Size = new System.Drawing.Size(401, 20);
            textBoxAPIUrl.TabIndex = 3;
            labelAPIUrl.AutoSize = true;
            labelAPIUrl.Location = new System.Drawing.Point(14, 26);
            labelAPIUrl.Name = "labelAPIUrl";
            labelAPIUrl.Size = new System.Drawing.Size(54, 13);
            labelAPIUrl.TabIndex = 2;
            labelAPIUrl.Text = "Adres API";
            tabControlConfig.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            tabControlConfig.Controls.Add(tabPageAPI);
            tabControlConfig.Controls.Add(tabPageBookingRulesCommon);
            tabControlConfig.Controls.Add(tabPageBookingRulesSpecific);
            tabControlConfig.Location = new System.Drawing.Point(12, 12);
            tabControlConfig.Name = "tabControlConfig";
            tabControlConfig.SelectedIndex = 0;
            tabControlConfig.Size = new System.Drawing.Size(541, 427);
            tabControlConfig.TabIndex = 12;
            tabPageAPI.Controls.Add(groupBoxUwierzytelnianie);
            tabPageAPI.Controls.Add(buttonConnectionTest);
            tabPageAPI.Controls.Add(groupBoxSelloSettings);
            tabPageAPI.Location = new System.Drawing.Point(4, 22);
            tabPageAPI.Name = "tabPageAPI";
            tabPageAPI.Padding = new System.Windows.Forms.Padding(3);
            tabPageAPI.Size = new System.Drawing.Size(533, 401);
            tabPageAPI.TabIndex = 0;
            tabPageAPI.Text = "Ustawienia API";
            tabPageAPI.UseVisualStyleBackColor = true;
            groupBoxUwierzytelnianie.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            groupBoxUwierzytelnianie.Controls.Add(labelAuthPassword);
            groupBoxUwierzytelnianie.Controls.Add(labelAuthLogin);
            groupBoxUwierzytelnianie.Controls.Add(textBoxAuthPassword);
            groupBoxUwierzytelnianie.Controls.Add(textBoxAuthLogin);
            groupBoxUwierzytelnianie.Location = new System.Drawing.Point(7, 79);
            groupBoxUwierzytelnianie.Name = "groupBoxUwierzytelnianie";
            groupBoxUwierzytelnianie.Size = new System.Drawing.Size(520, 88);
            groupBoxUwierzytelnianie.TabIndex = 11;
            groupBoxUwierzytelnianie.TabStop = false;
            groupBoxUwierzytelnianie.Text = "Uwierzytelnianie";
            labelAuthPassword.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            labelAuthPassword.AutoSize = true;
            labelAuthPassword.Location = new System.Drawing.Point(16, 58);
            labelAuthPassword.Name = "labelAuthPassword";
            labelAuthPassword.Size = new System.Drawing.Size(36, 13);
            labelAuthPassword.TabIndex = 3;
            labelAuthPassword.Text = "Hasło";
            labelAuthLogin.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            labelAuthLogin.AutoSize = true;
            labelAuthLogin.Location = new System.Drawing.Point(16, 26);
            labelAuthLogin.Name = "labelAuthLogin";
            labelAuthLogin.Size = new System.Drawing.Size(33, 13);
            labelAuthLogin.TabIndex = 2;
            labelAuthLogin.Text = "Login";
            textBoxAuthPassword.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            textBoxAuthPassword.Location = new System.Drawing.Point(103, 58);
            textBoxAuthPassword.Name = "textBoxAuthPassword";
            textBoxAuthPassword.PasswordChar = '*';
            textBoxAuthPassword.Size = new System.Drawing.Size(401, 20);
            textBoxAuthPassword.TabIndex = 1;
            textBoxAuthLogin.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            textBoxAuthLogin.Location = new System.Drawing.Point(103, 20);
            textBoxAuthLogin.Name = "textBoxAuthLogin";
            textBoxAuthLogin.Size = new System.Drawing.Size(401, 20);
            textBoxAuthLogin.TabIndex = 0;
            buttonConnectionTest.Location = new System.Drawing.Point(7, 184);
            buttonConnectionTest.Name = "buttonConnectionTest";
            buttonConnectionTest.Size = new System.Drawing.Size(126, 23);
            buttonConnectionTest.TabIndex = 10;
            buttonConnectionTest.Text = "Testuj połączenie";
            buttonConnectionTest.UseVisualStyleBackColor = true;
            buttonConnectionTest.Click += new System.EventHandler(buttonConnectionTest_Click);
            tabPageBookingRulesCommon.Controls.Add(labelAllowedOrderNumberPrefixes);
            tabPageBookingRulesCommon.Controls.Add(textBoxAllowedOrderNumberPrefixes);
            tabPageBookingRulesCommon.Controls.Add(checkBoxCreateInvoice);
            tabPageBookingRulesCommon.Controls.Add(comboBoxPaymentMethodName);
            tabPageBookingRulesCommon.Controls.Add(labelPaymentMethodName);
            tabPageBookingRulesCommon.Controls.Add(labelAssignTransactionStatusName);
            tabPageBookingRulesCommon.Controls.Add(textBoxAssignTransactionStatusName);
            tabPageBookingRulesCommon.Controls.Add(labelBookingPeriodInDays);
            tabPageBookingRulesCommon.Controls.Add(comboBoxBookingPeriodInDays);
            tabPageBookingRulesCommon.Controls.Add(labelTransactionProcessedComment);
            tabPageBookingRulesCommon.Controls.Add(textBoxTransactionProcessedComment);
            tabPageBookingRulesCommon.Controls.Add(labelAssignEmszmalCategory);
            tabPageBookingRulesCommon.Controls.Add(textBoxAssignTransactionGroupName);
            tabPageBookingRulesCommon.Controls.Add(labelToleranceAbove);
            tabPageBookingRulesCommon.Controls.Add(numericUpDownToleranceAbove);
            tabPageBookingRulesCommon.Controls.Add(labelToleranceBelow);
            tabPageBookingRulesCommon.Controls.Add(numericUpDownToleranceBelow);
            tabPageBookingRulesCommon.Location = new System.Drawing.Point(4, 22);
            tabPageBookingRulesCommon.Name = "tabPageBookingRulesCommon";
            tabPageBookingRulesCommon.Padding = new System.Windows.Forms.Padding(3);
            tabPageBookingRulesCommon.Size = new System.Drawing.Size(533, 401);
            tabPageBookingRulesCommon.TabIndex = 1;
            tabPageBookingRulesCommon.Text = "Ustawienia rozliczeń";
            tabPageBookingRulesCommon.UseVisualStyleBackColor = true;
            labelAllowedOrderNumberPrefixes.AutoSize = true;
            labelAllowedOrderNumberPrefixes.Location = new System.Drawing.Point(20, 95);
            labelAllowedOrderNumberPrefixes.Name = "labelAllowedOrderNumberPrefixes";
            labelAllowedOrderNumberPrefixes.Size = new System.Drawing.Size(195, 13);
            labelAllowedOrderNumberPrefixes.TabIndex = 62;
            labelAllowedOrderNumberPrefixes.Text = "Dozwolone prefiksy faktur (opcjonalnie):";
            textBoxAllowedOrderNumberPrefixes.Location = new System.Drawing.Point(222, 92);
            textBoxAllowedOrderNumberPrefixes.Name = "textBoxAllowedOrderNumberPrefixes";
            textBoxAllowedOrderNumberPrefixes.Size = new System.Drawing.Size(238, 20);
            textBoxAllowedOrderNumberPrefixes.TabIndex = 61;
            checkBoxCreateInvoice.AutoSize = true;
            checkBoxCreateInvoice.Location = new System.Drawing.Point(21, 164);
            checkBoxCreateInvoice.Name = "checkBoxCreateInvoice";
            checkBoxCreateInvoice.Size = new System.Drawing.Size(206, 17);
            checkBoxCreateInvoice.TabIndex = 56;
            checkBoxCreateInvoice.Text = "Utwórz fakturę dla opłaconej proformy";
            checkBoxCreateInvoice.UseVisualStyleBackColor = true;
            comboBoxPaymentMethodName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            comboBoxPaymentMethodName.FormattingEnabled = true;
            comboBoxPaymentMethodName.Items.AddRange(new object[1] { "Przelew" });
            comboBoxPaymentMethodName.Location = new System.Drawing.Point(114, 127);
            comboBoxPaymentMethodName.Name = "comboBoxPaymentMethodName";
            comboBoxPaymentMethodName.Size = new System.Drawing.Size(184, 21);
            comboBoxPaymentMethodName.TabIndex = 55;
            labelPaymentMethodName.AutoSize = true;
            labelPaymentMethodName.Location = new System.Drawing.Point(18, 130);
            labelPaymentMethodName.Name = "labelPaymentMethodName";
            labelPaymentMethodName.Size = new System.Drawing.Size(90, 13);
            labelPaymentMethodName.TabIndex = 54;
            labelPaymentMethodName.Text = "Metoda płatności";
            labelAssignTransactionStatusName.AutoSize = true;
            labelAssignTransactionStatusName.Location = new System.Drawing.Point(18, 246);
            labelAssignTransactionStatusName.Name = "labelAssignTransactionStatusName";
            labelAssignTransactionStatusName.Size = new System.Drawing.Size(340, 13);
            labelAssignTransactionStatusName.TabIndex = 53;
            labelAssignTransactionStatusName.Text = "Przypisz w programie emSzmal podany status dla rozliczonych operacji:";
            textBoxAssignTransactionStatusName.Location = new System.Drawing.Point(40, 264);
            textBoxAssignTransactionStatusName.MaxLength = 255;
            textBoxAssignTransactionStatusName.Name = "textBoxAssignTransactionStatusName";
            textBoxAssignTransactionStatusName.Size = new System.Drawing.Size(420, 20);
            textBoxAssignTransactionStatusName.TabIndex = 52;
            labelBookingPeriodInDays.AutoSize = true;
            labelBookingPeriodInDays.Location = new System.Drawing.Point(18, 58);
            labelBookingPeriodInDays.Name = "labelBookingPeriodInDays";
            labelBookingPeriodInDays.Size = new System.Drawing.Size(161, 13);
            labelBookingPeriodInDays.TabIndex = 51;
            labelBookingPeriodInDays.Text = "Rozliczaj faktury z ostatnich (dni)";
            comboBoxBookingPeriodInDays.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            comboBoxBookingPeriodInDays.FormattingEnabled = true;
            comboBoxBookingPeriodInDays.Items.AddRange(new object[8] { "3", "7", "10", "14", "21", "30", "45", "60" });
            comboBoxBookingPeriodInDays.Location = new System.Drawing.Point(185, 55);
            comboBoxBookingPeriodInDays.Name = "comboBoxBookingPeriodInDays";
            comboBoxBookingPeriodInDays.Size = new System.Drawing.Size(113, 21);
            comboBoxBookingPeriodInDays.TabIndex = 50;
            labelTransactionProcessedComment.AutoSize = true;
            labelTransactionProcessedComment.Location = new System.Drawing.Point(18, 287);
            labelTransactionProcessedComment.Name = "labelTransactionProcessedComment";
            labelTransactionProcessedComment.Size = new System.Drawing.Size(365, 13);
            labelTransactionProcessedComment.TabIndex = 48;
            labelTransactionProcessedComment.Text = "Przypisz w programie emSzmal notatkę dla rozliczonych operacji wg formatu:";
            textBoxTransactionProcessedComment.Location = new System.Drawing.Point(37, 303);
            textBoxTransactionProcessedComment.MaxLength = 255;
            textBoxTransactionProcessedComment.Name = "textBoxTransactionProcessedComment";
            textBoxTransactionProcessedComment.Size = new System.Drawing.Size(420, 20);
            textBoxTransactionProcessedComment.TabIndex = 47;
            labelAssignEmszmalCategory.AutoSize = true;
            labelAssignEmszmalCategory.Location = new System.Drawing.Point(18, 205);
            labelAssignEmszmalCategory.Name = "labelAssignEmszmalCategory";
            labelAssignEmszmalCategory.Size = new System.Drawing.Size(340, 13);
            labelAssignEmszmalCategory.TabIndex = 46;
            labelAssignEmszmalCategory.Text = "Przypisz w programie emSzmal podaną grupę dla rozliczonych operacji:";
            textBoxAssignTransactionGroupName.Location = new System.Drawing.Point(40, 223);
            textBoxAssignTransactionGroupName.MaxLength = 255;
            textBoxAssignTransactionGroupName.Name = "textBoxAssignTransactionGroupName";
            textBoxAssignTransactionGroupName.Size = new System.Drawing.Size(420, 20);
            textBoxAssignTransactionGroupName.TabIndex = 45;
            labelToleranceAbove.AutoSize = true;
            labelToleranceAbove.Location = new System.Drawing.Point(18, 24);
            labelToleranceAbove.Name = "labelToleranceAbove";
            labelToleranceAbove.Size = new System.Drawing.Size(102, 13);
            labelToleranceAbove.TabIndex = 44;
            labelToleranceAbove.Text = "Tolerancja nadpłaty";
            numericUpDownToleranceAbove.DecimalPlaces = 2;
            numericUpDownToleranceAbove.Location = new System.Drawing.Point(126, 20);
            numericUpDownToleranceAbove.Name = "numericUpDownToleranceAbove";
            numericUpDownToleranceAbove.Size = new System.Drawing.Size(66, 20);
            numericUpDownToleranceAbove.TabIndex = 43;
            labelToleranceBelow.AutoSize = true;
            labelToleranceBelow.Location = new System.Drawing.Point(219, 24);
            labelToleranceBelow.Name = "labelToleranceBelow";
            labelToleranceBelow.Size = new System.Drawing.Size(110, 13);
            labelToleranceBelow.TabIndex = 41;
            labelToleranceBelow.Text = "Tolerancja niedopłaty";
            numericUpDownToleranceBelow.DecimalPlaces = 2;
            numericUpDownToleranceBelow.Location = new System.Drawing.Point(335, 20);
            numericUpDownToleranceBelow.Name = "numericUpDownToleranceBelow";
            numericUpDownToleranceBelow.Size = new System.Drawing.Size(66, 20);
            numericUpDownToleranceBelow.TabIndex = 40;
            tabPageBookingRulesSpecific.Controls.Add(checkBoxBookByOrderNumber);
            tabPageBookingRulesSpecific.Controls.Add(checkBoxBookByCustomerLastname);
            tabPageBookingRulesSpecific.Controls.Add(checkBoxBookOnlyIfOrderNumberIsProvided);
            tabPageBookingRulesSpecific.Controls.Add(checkBoxBookByCustomer);
            tabPageBookingRulesSpecific.Location = new System.Drawing.Point(4, 22);
            tabPageBookingRulesSpecific.Name = "tabPageBookingRulesSpecific";
            tabPageBookingRulesSpecific.Padding = new System.Windows.Forms.Padding(3);
            tabPageBookingRulesSpecific.Size = new System.Drawing.Size(533, 401);
            tabPageBookingRulesSpecific.TabIndex = 2;
            tabPageBookingRulesSpecific.Text = "Identyfikacja płatności";
            tabPageBookingRulesSpecific.UseVisualStyleBackColor = true;
            checkBoxLogDebug.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            checkBoxLogDebug.AutoSize = true;
            checkBoxLogDebug.Location = new System.Drawing.Point(228, 454);
            checkBoxLogDebug.Name = "checkBoxLogDebug";
            checkBoxLogDebug.Size = new System.Drawing.Size(174, 17);
            checkBoxLogDebug.TabIndex = 15;
            checkBoxLogDebug.Text = "Loguj informacje diagnostyczne";
            checkBoxLogDebug.UseVisualStyleBackColor = true;
            AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(564, 485);
            Controls.Add(checkBoxLogDebug);
            Controls.Add(tabControlConfig);
            Controls.Add(buttonOK);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FormNotifySettings";
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "Rozliczanie faktur w Firmao.pl - Konfiguracja";
            Load += new System.EventHandler(FormNotifySettings_Load);
            groupBoxSelloSettings.ResumeLayout(false);
            groupBoxSelloSettings.PerformLayout();
            tabControlConfig.ResumeLayout(false);
            tabPageAPI.ResumeLayout(false);
            groupBoxUwierzytelnianie.ResumeLayout(false);
            groupBoxUwierzytelnianie.PerformLayout();
            tabPageBookingRulesCommon.ResumeLayout(false);
            tabPageBookingRulesCommon.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)numericUpDownToleranceAbove).EndInit();
            ((System.ComponentModel.ISupportInitialize)numericUpDownToleranceBelow).EndInit();
            tabPageBookingRulesSpecific.ResumeLayout(false);
            tabPageBookingRulesSpecific.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
