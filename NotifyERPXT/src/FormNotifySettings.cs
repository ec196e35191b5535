/*
 * A settings dialog that edits the NotifySettings of the NotifyERPXT instance passed to its
 * constructor. When the form loads, it copies each setting into its control. Pressing OK writes
 * the controls back and closes with DialogResult.OK. The connection test also writes the controls
 * back before testing, so values saved by a test stay in place even if the dialog is then closed
 * without OK.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace dorvaRel
{
	public class FormNotifySettings : Form
	{
		/// <summary>
		/// Settings owner. Every load, save and connectivity test goes through this reference.
		/// </summary>
		private NotifyERPXT _notifyERPXT;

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

		private CheckBox checkBoxConvertOrderValueIntoPLNCurrency;

		private Label labelAllowedOrderNumberPrefixes;

		private TextBox textBoxAllowedOrderNumberPrefixes;

		public FormNotifySettings(NotifyERPXT notifyERPXT)
		{
			this.InitializeComponent();
			// Stored after the controls are built. This is enough because only the Load and Click
			// handlers read it, and they run after construction.
			this._notifyERPXT = notifyERPXT;
		}

		private void FormNotifySettings_Load(object sender, EventArgs e)
		{
			base.Icon = INotify.Resource.dorvaRel;
			// Replaces the fixed caption set in InitializeComponent, because Load runs after it.
			base.Text = string.Format("{0} - wersja {1}", _notifyERPXT.GateName, _notifyERPXT.GateVer);
			LoadNotifySettings();
		}

		/// <summary>
		/// Each control gets one setting. NumericUpDown.Value throws ArgumentOutOfRangeException
		/// outside Minimum–Maximum, and neither tolerance spinner sets these, so the default range
		/// 0–100 applies. A stored tolerance of 150 or -1 would therefore throw here.
		/// </summary>
		private void LoadNotifySettings()
		{
			textBoxAPIUrl.Text = _notifyERPXT.NotifySettings.ApiSettings.APIUrl;
			textBoxAuthLogin.Text = _notifyERPXT.NotifySettings.Auth.Login;
			textBoxAuthPassword.Text = _notifyERPXT.NotifySettings.Auth.Password;
			numericUpDownToleranceBelow.Value = _notifyERPXT.NotifySettings.ToleranceBelow;
			numericUpDownToleranceAbove.Value = _notifyERPXT.NotifySettings.ToleranceAbove;
			checkBoxConvertOrderValueIntoPLNCurrency.Checked = _notifyERPXT.NotifySettings.ConvertOrderValueIntoPLNCurrency;
			textBoxAllowedOrderNumberPrefixes.Text = _notifyERPXT.NotifySettings.AllowedOrderNumberPrefixes;
			// The combo box keeps the default DropDown style, so any number shows as typed text,
			// including one that is not among the listed items, such as 5.
			comboBoxBookingPeriodInDays.Text = _notifyERPXT.NotifySettings.BookingPeriodInDays.ToString();
			checkBoxBookByCustomer.Checked = _notifyERPXT.NotifySettings.BookByCustomerNameOrNick;
			checkBoxBookByCustomerLastname.Checked = _notifyERPXT.NotifySettings.BookByCustomerLastname;
			checkBoxBookByOrderNumber.Checked = _notifyERPXT.NotifySettings.BookByOrderNumber;
			checkBoxBookOnlyIfOrderNumberIsProvided.Checked = _notifyERPXT.NotifySettings.BookOnlyIfOrderNumberIsProvided;
			textBoxAssignTransactionGroupName.Text = _notifyERPXT.NotifySettings.AssignTransactionGroupName;
			textBoxAssignTransactionStatusName.Text = _notifyERPXT.NotifySettings.AssignTransactionStatusName;
			textBoxTransactionProcessedComment.Text = _notifyERPXT.NotifySettings.TransactionProcessedComment;
			checkBoxLogDebug.Checked = _notifyERPXT.NotifySettings.LogDebug;
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			SaveNotifySettings();
			base.DialogResult = System.Windows.Forms.DialogResult.OK;
			Close();
		}

		/// <summary>
		/// Only the URL, login and password are trimmed. Prefixes, group, status and comment are
		/// stored exactly as typed.
		/// </summary>
		private void SaveNotifySettings()
		{
			_notifyERPXT.NotifySettings.ApiSettings.APIUrl = textBoxAPIUrl.Text.Trim();
			_notifyERPXT.NotifySettings.Auth.Login = textBoxAuthLogin.Text.Trim();
			_notifyERPXT.NotifySettings.Auth.Password = textBoxAuthPassword.Text.Trim();
			_notifyERPXT.NotifySettings.ToleranceBelow = numericUpDownToleranceBelow.Value;
			_notifyERPXT.NotifySettings.ToleranceAbove = numericUpDownToleranceAbove.Value;
			_notifyERPXT.NotifySettings.ConvertOrderValueIntoPLNCurrency = checkBoxConvertOrderValueIntoPLNCurrency.Checked;
			_notifyERPXT.NotifySettings.AllowedOrderNumberPrefixes = textBoxAllowedOrderNumberPrefixes.Text;
			int bookingPeriodInDays;
			// Text that does not parse, such as "" or "abc", leaves the previous period unchanged.
			// "-5" parses and is stored as -5.
			if (int.TryParse(comboBoxBookingPeriodInDays.Text, out bookingPeriodInDays))
			{
				_notifyERPXT.NotifySettings.BookingPeriodInDays = bookingPeriodInDays;
			}
			_notifyERPXT.NotifySettings.AssignTransactionGroupName = textBoxAssignTransactionGroupName.Text;
			_notifyERPXT.NotifySettings.AssignTransactionStatusName = textBoxAssignTransactionStatusName.Text;
			_notifyERPXT.NotifySettings.TransactionProcessedComment = textBoxTransactionProcessedComment.Text;
			_notifyERPXT.NotifySettings.BookByCustomerNameOrNick = checkBoxBookByCustomer.Checked;
			_notifyERPXT.NotifySettings.BookByCustomerLastname = checkBoxBookByCustomerLastname.Checked;
			_notifyERPXT.NotifySettings.BookByOrderNumber = checkBoxBookByOrderNumber.Checked;
			_notifyERPXT.NotifySettings.BookOnlyIfOrderNumberIsProvided = checkBoxBookOnlyIfOrderNumberIsProvided.Checked;
			_notifyERPXT.NotifySettings.LogDebug = checkBoxLogDebug.Checked;
		}

		private void buttonConnectionTest_Click(object sender, EventArgs e)
		{
			// Saving first makes TestConnectivity use the values currently typed rather than the
			// values loaded earlier.
			SaveNotifySettings();
			try
			{
				Cursor.Current = Cursors.WaitCursor;
				// A message appears only on success. What a failed test reports is left to
				// TestConnectivity.
				if (_notifyERPXT.TestConnectivity())
				{
					_notifyERPXT.MsgBox("Połączenie poprawne.");
				}
			}
			finally
			{
				// Runs even if the test throws, so the wait cursor never sticks.
				Cursor.Current = Cursors.Default;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds three tabs: API address and credentials, common booking rules, and payment
		/// identification. The debug checkbox and OK button sit outside the tabs. The Click
		/// handlers and Load are wired here. Layout stays suspended until all children are added,
		/// and the tolerance spinners show two decimal places.
		/// </summary>
		private void InitializeComponent()
		{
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
			this.labelAllowedOrderNumberPrefixes = new System.Windows.Forms.Label();
			this.textBoxAllowedOrderNumberPrefixes = new System.Windows.Forms.TextBox();
			this.checkBoxConvertOrderValueIntoPLNCurrency = new System.Windows.Forms.CheckBox();
			this.labelBookingPeriodInDays = new System.Windows.Forms.Label();
			this.comboBoxBookingPeriodInDays = new System.Windows.Forms.ComboBox();
			this.labelAssignTransactionStatusName = new System.Windows.Forms.Label();
			this.textBoxAssignTransactionStatusName = new System.Windows.Forms.TextBox();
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
			((System.ComponentModel.ISupportInitialize)this.numericUpDownToleranceAbove).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.numericUpDownToleranceBelow).BeginInit();
			this.tabPageBookingRulesSpecific.SuspendLayout();
			base.SuspendLayout();
			this.buttonOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.buttonOK.Location = new System.Drawing.Point(633, 507);
			this.buttonOK.Margin = new System.Windows.Forms.Padding(4);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(100, 28);
			this.buttonOK.TabIndex = 7;
			this.buttonOK.Text = "OK";
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new System.EventHandler(buttonOK_Click);
			this.checkBoxBookByOrderNumber.AutoSize = true;
			this.checkBoxBookByOrderNumber.Location = new System.Drawing.Point(20, 82);
			this.checkBoxBookByOrderNumber.Margin = new System.Windows.Forms.Padding(4);
			this.checkBoxBookByOrderNumber.Name = "checkBoxBookByOrderNumber";
			this.checkBoxBookByOrderNumber.Size = new System.Drawing.Size(219, 21);
			this.checkBoxBookByOrderNumber.TabIndex = 5;
			this.checkBoxBookByOrderNumber.Text = "Identyfikuj po numerze faktury";
			this.checkBoxBookByOrderNumber.UseVisualStyleBackColor = true;
			this.checkBoxBookByCustomerLastname.AutoSize = true;
			this.checkBoxBookByCustomerLastname.Location = new System.Drawing.Point(20, 54);
			this.checkBoxBookByCustomerLastname.Margin = new System.Windows.Forms.Padding(4);
			this.checkBoxBookByCustomerLastname.Name = "checkBoxBookByCustomerLastname";
			this.checkBoxBookByCustomerLastname.Size = new System.Drawing.Size(174, 21);
			this.checkBoxBookByCustomerLastname.TabIndex = 2;
			this.checkBoxBookByCustomerLastname.Text = "Identyfikuj po nazwisku";
			this.checkBoxBookByCustomerLastname.UseVisualStyleBackColor = true;
			this.checkBoxBookOnlyIfOrderNumberIsProvided.AutoSize = true;
			this.checkBoxBookOnlyIfOrderNumberIsProvided.Location = new System.Drawing.Point(20, 146);
			this.checkBoxBookOnlyIfOrderNumberIsProvided.Margin = new System.Windows.Forms.Padding(4);
			this.checkBoxBookOnlyIfOrderNumberIsProvided.Name = "checkBoxBookOnlyIfOrderNumberIsProvided";
			this.checkBoxBookOnlyIfOrderNumberIsProvided.Size = new System.Drawing.Size(353, 21);
			this.checkBoxBookOnlyIfOrderNumberIsProvided.TabIndex = 1;
			this.checkBoxBookOnlyIfOrderNumberIsProvided.Text = "Wymagaj podania numeru faktury w tytule przelewu";
			this.checkBoxBookOnlyIfOrderNumberIsProvided.UseVisualStyleBackColor = true;
			this.checkBoxBookByCustomer.AutoSize = true;
			this.checkBoxBookByCustomer.Location = new System.Drawing.Point(20, 26);
			this.checkBoxBookByCustomer.Margin = new System.Windows.Forms.Padding(4);
			this.checkBoxBookByCustomer.Name = "checkBoxBookByCustomer";
			this.checkBoxBookByCustomer.Size = new System.Drawing.Size(240, 21);
			this.checkBoxBookByCustomer.TabIndex = 0;
			this.checkBoxBookByCustomer.Text = "Identyfikuj po nazwie kontrahenta";
			this.checkBoxBookByCustomer.UseVisualStyleBackColor = true;
			this.groupBoxSelloSettings.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.groupBoxSelloSettings.Controls.Add(this.textBoxAPIUrl);
			this.groupBoxSelloSettings.Controls.Add(this.labelAPIUrl);
			this.groupBoxSelloSettings.Location = new System.Drawing.Point(8, 7);
			this.groupBoxSelloSettings.Margin = new System.Windows.Forms.Padding(4);
			this.groupBoxSelloSettings.Name = "groupBoxSelloSettings";
			this.groupBoxSelloSettings.Padding = new System.Windows.Forms.Padding(4);
			this.groupBoxSelloSettings.Size = new System.Drawing.Size(695, 81);
			this.groupBoxSelloSettings.TabIndex = 9;
			this.groupBoxSelloSettings.TabStop = false;
			this.groupBoxSelloSettings.Text = "Ustawienia API";
			this.textBoxAPIUrl.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.textBoxAPIUrl.Location = new System.Drawing.Point(139, 28);
			this.textBoxAPIUrl.Margin = new System.Windows.Forms.Padding(4);
			this.textBoxAPIUrl.Name = "textBoxAPIUrl";
			this.textBoxAPIUrl.Size = new System.Drawing.Size(533, 22);
			this.textBoxAPIUrl.TabIndex = 3;
			this.labelAPIUrl.AutoSize = true;
			this.labelAPIUrl.Location = new System.Drawing.Point(19, 32);
			this.labelAPIUrl.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.labelAPIUrl.Name = "labelAPIUrl";
			this.labelAPIUrl.Size = new System.Drawing.Size(70, 17);
			this.labelAPIUrl.TabIndex = 2;
			this.labelAPIUrl.Text = "Adres API";
			this.tabControlConfig.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.tabControlConfig.Controls.Add(this.tabPageAPI);
			this.tabControlConfig.Controls.Add(this.tabPageBookingRulesCommon);
			this.tabControlConfig.Controls.Add(this.tabPageBookingRulesSpecific);
			this.tabControlConfig.Location = new System.Drawing.Point(16, 15);
			this.tabControlConfig.Margin = new System.Windows.Forms.Padding(4);
			this.tabControlConfig.Name = "tabControlConfig";
			this.tabControlConfig.SelectedIndex = 0;
			this.tabControlConfig.Size = new System.Drawing.Size(721, 479);
			this.tabControlConfig.TabIndex = 12;
			this.tabPageAPI.Controls.Add(this.groupBoxUwierzytelnianie);
			this.tabPageAPI.Controls.Add(this.buttonConnectionTest);
			this.tabPageAPI.Controls.Add(this.groupBoxSelloSettings);
			this.tabPageAPI.Location = new System.Drawing.Point(4, 25);
			this.tabPageAPI.Margin = new System.Windows.Forms.Padding(4);
			this.tabPageAPI.Name = "tabPageAPI";
			this.tabPageAPI.Padding = new System.Windows.Forms.Padding(4);
			this.tabPageAPI.Size = new System.Drawing.Size(713, 450);
			this.tabPageAPI.TabIndex = 0;
			this.tabPageAPI.Text = "Ustawienia API";
			this.tabPageAPI.UseVisualStyleBackColor = true;
			this.groupBoxUwierzytelnianie.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.groupBoxUwierzytelnianie.Controls.Add(this.labelAuthPassword);
			this.groupBoxUwierzytelnianie.Controls.Add(this.labelAuthLogin);
			this.groupBoxUwierzytelnianie.Controls.Add(this.textBoxAuthPassword);
			this.groupBoxUwierzytelnianie.Controls.Add(this.textBoxAuthLogin);
			this.groupBoxUwierzytelnianie.Location = new System.Drawing.Point(9, 97);
			this.groupBoxUwierzytelnianie.Margin = new System.Windows.Forms.Padding(4);
			this.groupBoxUwierzytelnianie.Name = "groupBoxUwierzytelnianie";
			this.groupBoxUwierzytelnianie.Padding = new System.Windows.Forms.Padding(4);
			this.groupBoxUwierzytelnianie.Size = new System.Drawing.Size(693, 107);
			this.groupBoxUwierzytelnianie.TabIndex = 11;
			this.groupBoxUwierzytelnianie.TabStop = false;
			this.groupBoxUwierzytelnianie.Text = "Uwierzytelnianie";
			this.labelAuthPassword.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.labelAuthPassword.AutoSize = true;
			this.labelAuthPassword.Location = new System.Drawing.Point(21, 71);
			this.labelAuthPassword.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.labelAuthPassword.Name = "labelAuthPassword";
			this.labelAuthPassword.Size = new System.Drawing.Size(44, 17);
			this.labelAuthPassword.TabIndex = 3;
			this.labelAuthPassword.Text = "Hasło";
			this.labelAuthLogin.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.labelAuthLogin.AutoSize = true;
			this.labelAuthLogin.Location = new System.Drawing.Point(21, 32);
			this.labelAuthLogin.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.labelAuthLogin.Name = "labelAuthLogin";
			this.labelAuthLogin.Size = new System.Drawing.Size(43, 17);
			this.labelAuthLogin.TabIndex = 2;
			this.labelAuthLogin.Text = "Login";
			this.textBoxAuthPassword.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.textBoxAuthPassword.Location = new System.Drawing.Point(137, 71);
			this.textBoxAuthPassword.Margin = new System.Windows.Forms.Padding(4);
			this.textBoxAuthPassword.Name = "textBoxAuthPassword";
			this.textBoxAuthPassword.PasswordChar = '*';
			this.textBoxAuthPassword.Size = new System.Drawing.Size(533, 22);
			this.textBoxAuthPassword.TabIndex = 1;
			this.textBoxAuthLogin.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.textBoxAuthLogin.Location = new System.Drawing.Point(137, 25);
			this.textBoxAuthLogin.Margin = new System.Windows.Forms.Padding(4);
			this.textBoxAuthLogin.Name = "textBoxAuthLogin";
			this.textBoxAuthLogin.Size = new System.Drawing.Size(533, 22);
			this.textBoxAuthLogin.TabIndex = 0;
			this.buttonConnectionTest.Location = new System.Drawing.Point(9, 226);
			this.buttonConnectionTest.Margin = new System.Windows.Forms.Padding(4);
			this.buttonConnectionTest.Name = "buttonConnectionTest";
			this.buttonConnectionTest.Size = new System.Drawing.Size(168, 28);
			this.buttonConnectionTest.TabIndex = 10;
			this.buttonConnectionTest.Text = "Testuj połączenie";
			this.buttonConnectionTest.UseVisualStyleBackColor = true;
			this.buttonConnectionTest.Click += new System.EventHandler(buttonConnectionTest_Click);
			this.tabPageBookingRulesCommon.Controls.Add(this.labelAllowedOrderNumberPrefixes);
			this.tabPageBookingRulesCommon.Controls.Add(this.textBoxAllowedOrderNumberPrefixes);
			this.tabPageBookingRulesCommon.Controls.Add(this.checkBoxConvertOrderValueIntoPLNCurrency);
			this.tabPageBookingRulesCommon.Controls.Add(this.labelBookingPeriodInDays);
			this.tabPageBookingRulesCommon.Controls.Add(this.comboBoxBookingPeriodInDays);
			this.tabPageBookingRulesCommon.Controls.Add(this.labelAssignTransactionStatusName);
			this.tabPageBookingRulesCommon.Controls.Add(this.textBoxAssignTransactionStatusName);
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
			this.tabPageBookingRulesCommon.Size = new System.Drawing.Size(713, 450);
			this.tabPageBookingRulesCommon.TabIndex = 1;
			this.tabPageBookingRulesCommon.Text = "Ustawienia rozliczeń";
			this.tabPageBookingRulesCommon.UseVisualStyleBackColor = true;
			this.labelAllowedOrderNumberPrefixes.AutoSize = true;
			this.labelAllowedOrderNumberPrefixes.Location = new System.Drawing.Point(31, 101);
			this.labelAllowedOrderNumberPrefixes.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.labelAllowedOrderNumberPrefixes.Name = "labelAllowedOrderNumberPrefixes";
			this.labelAllowedOrderNumberPrefixes.Size = new System.Drawing.Size(260, 17);
			this.labelAllowedOrderNumberPrefixes.TabIndex = 60;
			this.labelAllowedOrderNumberPrefixes.Text = "Dozwolone prefiksy faktur (opcjonalnie):";
			this.textBoxAllowedOrderNumberPrefixes.Location = new System.Drawing.Point(300, 97);
			this.textBoxAllowedOrderNumberPrefixes.Margin = new System.Windows.Forms.Padding(4);
			this.textBoxAllowedOrderNumberPrefixes.Name = "textBoxAllowedOrderNumberPrefixes";
			this.textBoxAllowedOrderNumberPrefixes.Size = new System.Drawing.Size(316, 22);
			this.textBoxAllowedOrderNumberPrefixes.TabIndex = 59;
			this.checkBoxConvertOrderValueIntoPLNCurrency.AutoSize = true;
			this.checkBoxConvertOrderValueIntoPLNCurrency.Location = new System.Drawing.Point(35, 145);
			this.checkBoxConvertOrderValueIntoPLNCurrency.Margin = new System.Windows.Forms.Padding(4);
			this.checkBoxConvertOrderValueIntoPLNCurrency.Name = "checkBoxConvertOrderValueIntoPLNCurrency";
			this.checkBoxConvertOrderValueIntoPLNCurrency.Size = new System.Drawing.Size(375, 21);
			this.checkBoxConvertOrderValueIntoPLNCurrency.TabIndex = 58;
			this.checkBoxConvertOrderValueIntoPLNCurrency.Text = "Wartość faktury w walucie obcej pobierz w walucie PLN";
			this.checkBoxConvertOrderValueIntoPLNCurrency.UseVisualStyleBackColor = true;
			this.labelBookingPeriodInDays.AutoSize = true;
			this.labelBookingPeriodInDays.Location = new System.Drawing.Point(31, 66);
			this.labelBookingPeriodInDays.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.labelBookingPeriodInDays.Name = "labelBookingPeriodInDays";
			this.labelBookingPeriodInDays.Size = new System.Drawing.Size(216, 17);
			this.labelBookingPeriodInDays.TabIndex = 51;
			this.labelBookingPeriodInDays.Text = "Rozliczaj faktury z ostatnich (dni)";
			this.comboBoxBookingPeriodInDays.FormattingEnabled = true;
			this.comboBoxBookingPeriodInDays.Items.AddRange(new object[8] { "3", "7", "10", "14", "21", "30", "45", "60" });
			this.comboBoxBookingPeriodInDays.Location = new System.Drawing.Point(253, 63);
			this.comboBoxBookingPeriodInDays.Margin = new System.Windows.Forms.Padding(4);
			this.comboBoxBookingPeriodInDays.Name = "comboBoxBookingPeriodInDays";
			this.comboBoxBookingPeriodInDays.Size = new System.Drawing.Size(160, 24);
			this.comboBoxBookingPeriodInDays.TabIndex = 50;
			this.labelAssignTransactionStatusName.AutoSize = true;
			this.labelAssignTransactionStatusName.Location = new System.Drawing.Point(28, 249);
			this.labelAssignTransactionStatusName.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.labelAssignTransactionStatusName.Name = "labelAssignTransactionStatusName";
			this.labelAssignTransactionStatusName.Size = new System.Drawing.Size(459, 17);
			this.labelAssignTransactionStatusName.TabIndex = 49;
			this.labelAssignTransactionStatusName.Text = "Przypisz w programie emSzmal podany status dla rozliczonych operacji:";
			this.textBoxAssignTransactionStatusName.Location = new System.Drawing.Point(57, 271);
			this.textBoxAssignTransactionStatusName.Margin = new System.Windows.Forms.Padding(4);
			this.textBoxAssignTransactionStatusName.MaxLength = 255;
			this.textBoxAssignTransactionStatusName.Name = "textBoxAssignTransactionStatusName";
			this.textBoxAssignTransactionStatusName.Size = new System.Drawing.Size(559, 22);
			this.textBoxAssignTransactionStatusName.TabIndex = 48;
			this.labelTransactionProcessedComment.AutoSize = true;
			this.labelTransactionProcessedComment.Location = new System.Drawing.Point(28, 302);
			this.labelTransactionProcessedComment.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.labelTransactionProcessedComment.Name = "labelTransactionProcessedComment";
			this.labelTransactionProcessedComment.Size = new System.Drawing.Size(490, 17);
			this.labelTransactionProcessedComment.TabIndex = 46;
			this.labelTransactionProcessedComment.Text = "Przypisz w programie emSzmal notatkę dla rozliczonych operacji wg formatu:";
			this.textBoxTransactionProcessedComment.Location = new System.Drawing.Point(53, 321);
			this.textBoxTransactionProcessedComment.Margin = new System.Windows.Forms.Padding(4);
			this.textBoxTransactionProcessedComment.MaxLength = 255;
			this.textBoxTransactionProcessedComment.Name = "textBoxTransactionProcessedComment";
			this.textBoxTransactionProcessedComment.Size = new System.Drawing.Size(563, 22);
			this.textBoxTransactionProcessedComment.TabIndex = 45;
			this.labelAssignEmszmalCategory.AutoSize = true;
			this.labelAssignEmszmalCategory.Location = new System.Drawing.Point(28, 198);
			this.labelAssignEmszmalCategory.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.labelAssignEmszmalCategory.Name = "labelAssignEmszmalCategory";
			this.labelAssignEmszmalCategory.Size = new System.Drawing.Size(459, 17);
			this.labelAssignEmszmalCategory.TabIndex = 44;
			this.labelAssignEmszmalCategory.Text = "Przypisz w programie emSzmal podaną grupę dla rozliczonych operacji:";
			this.textBoxAssignTransactionGroupName.Location = new System.Drawing.Point(57, 220);
			this.textBoxAssignTransactionGroupName.Margin = new System.Windows.Forms.Padding(4);
			this.textBoxAssignTransactionGroupName.MaxLength = 255;
			this.textBoxAssignTransactionGroupName.Name = "textBoxAssignTransactionGroupName";
			this.textBoxAssignTransactionGroupName.Size = new System.Drawing.Size(559, 22);
			this.textBoxAssignTransactionGroupName.TabIndex = 43;
			this.labelToleranceAbove.AutoSize = true;
			this.labelToleranceAbove.Location = new System.Drawing.Point(28, 25);
			this.labelToleranceAbove.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.labelToleranceAbove.Name = "labelToleranceAbove";
			this.labelToleranceAbove.Size = new System.Drawing.Size(133, 17);
			this.labelToleranceAbove.TabIndex = 42;
			this.labelToleranceAbove.Text = "Tolerancja nadpłaty";
			this.numericUpDownToleranceAbove.DecimalPlaces = 2;
			this.numericUpDownToleranceAbove.Location = new System.Drawing.Point(183, 20);
			this.numericUpDownToleranceAbove.Margin = new System.Windows.Forms.Padding(4);
			this.numericUpDownToleranceAbove.Name = "numericUpDownToleranceAbove";
			this.numericUpDownToleranceAbove.Size = new System.Drawing.Size(88, 22);
			this.numericUpDownToleranceAbove.TabIndex = 41;
			this.labelToleranceBelow.AutoSize = true;
			this.labelToleranceBelow.Location = new System.Drawing.Point(296, 25);
			this.labelToleranceBelow.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.labelToleranceBelow.Name = "labelToleranceBelow";
			this.labelToleranceBelow.Size = new System.Drawing.Size(144, 17);
			this.labelToleranceBelow.TabIndex = 40;
			this.labelToleranceBelow.Text = "Tolerancja niedopłaty";
			this.numericUpDownToleranceBelow.DecimalPlaces = 2;
			this.numericUpDownToleranceBelow.Location = new System.Drawing.Point(451, 20);
			this.numericUpDownToleranceBelow.Margin = new System.Windows.Forms.Padding(4);
			this.numericUpDownToleranceBelow.Name = "numericUpDownToleranceBelow";
			this.numericUpDownToleranceBelow.Size = new System.Drawing.Size(88, 22);
			this.numericUpDownToleranceBelow.TabIndex = 38;
			this.tabPageBookingRulesSpecific.Controls.Add(this.checkBoxBookByOrderNumber);
			this.tabPageBookingRulesSpecific.Controls.Add(this.checkBoxBookByCustomerLastname);
			this.tabPageBookingRulesSpecific.Controls.Add(this.checkBoxBookOnlyIfOrderNumberIsProvided);
			this.tabPageBookingRulesSpecific.Controls.Add(this.checkBoxBookByCustomer);
			this.tabPageBookingRulesSpecific.Location = new System.Drawing.Point(4, 25);
			this.tabPageBookingRulesSpecific.Margin = new System.Windows.Forms.Padding(4);
			this.tabPageBookingRulesSpecific.Name = "tabPageBookingRulesSpecific";
			this.tabPageBookingRulesSpecific.Padding = new System.Windows.Forms.Padding(4);
			this.tabPageBookingRulesSpecific.Size = new System.Drawing.Size(713, 450);
			this.tabPageBookingRulesSpecific.TabIndex = 2;
			this.tabPageBookingRulesSpecific.Text = "Identyfikacja płatności";
			this.tabPageBookingRulesSpecific.UseVisualStyleBackColor = true;
			this.checkBoxLogDebug.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.checkBoxLogDebug.AutoSize = true;
			this.checkBoxLogDebug.Location = new System.Drawing.Point(304, 512);
			this.checkBoxLogDebug.Margin = new System.Windows.Forms.Padding(4);
			this.checkBoxLogDebug.Name = "checkBoxLogDebug";
			this.checkBoxLogDebug.Size = new System.Drawing.Size(229, 21);
			this.checkBoxLogDebug.TabIndex = 15;
			this.checkBoxLogDebug.Text = "Loguj informacje diagnostyczne";
			this.checkBoxLogDebug.UseVisualStyleBackColor = true;
			base.AutoScaleDimensions = new System.Drawing.SizeF(8f, 16f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.ClientSize = new System.Drawing.Size(752, 550);
			base.Controls.Add(this.checkBoxLogDebug);
			base.Controls.Add(this.tabControlConfig);
			base.Controls.Add(this.buttonOK);
			base.Margin = new System.Windows.Forms.Padding(4);
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "FormNotifySettings";
			base.ShowInTaskbar = false;
			base.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Rozliczanie faktur w Comarch Betterfly - Konfiguracja";
			base.Load += new System.EventHandler(FormNotifySettings_Load);
			this.groupBoxSelloSettings.ResumeLayout(false);
			this.groupBoxSelloSettings.PerformLayout();
			this.tabControlConfig.ResumeLayout(false);
			this.tabPageAPI.ResumeLayout(false);
			this.groupBoxUwierzytelnianie.ResumeLayout(false);
			this.groupBoxUwierzytelnianie.PerformLayout();
			this.tabPageBookingRulesCommon.ResumeLayout(false);
			this.tabPageBookingRulesCommon.PerformLayout();
			((System.ComponentModel.ISupportInitialize)this.numericUpDownToleranceAbove).EndInit();
			((System.ComponentModel.ISupportInitialize)this.numericUpDownToleranceBelow).EndInit();
			this.tabPageBookingRulesSpecific.ResumeLayout(false);
			this.tabPageBookingRulesSpecific.PerformLayout();
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
