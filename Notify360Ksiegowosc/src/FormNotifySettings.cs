/*
 * A settings dialog for the NotifySettings held by a Notify360Ksiegowosc object. On load it copies
 * those settings into controls spread over three tabs, and it writes them back into the same
 * object when OK or the connection test button is pressed. The constructor only builds the
 * controls, and the Load event fills them, so the object passed in must be set before the form is
 * shown. Saving writes straight into the shared object and keeps no separate copy, so values
 * written by a connection test stay in place even if the dialog is then closed without OK.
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
        /// Every load and save goes through this object's NotifySettings. The object also supplies
        /// the window title, the connectivity test and the message box.
        /// </summary>
        private Notify360Ksiegowosc _notify360Ksiegowosc;

        private IContainer components;
        private Button buttonOK;
        private CheckBox checkBoxBookByCustomer;
        private CheckBox checkBoxBookOnlyIfOrderNumberIsProvided;
        private CheckBox checkBoxBookByCustomerLastname;
        private TabControl tabControlConfig;
        private TabPage tabPageAPI;
        private TabPage tabPageBookingRulesCommon;
        private TabPage tabPageBookingRulesSpecific;
        private CheckBox checkBoxLogDebug;
        private Button buttonConnectionTest;
        private CheckBox checkBoxBookByOrderNumber;
        private Label labelBookingPeriodInDays;
        private ComboBox comboBoxBookingPeriodInDays;
        private Label labelAssignTransactionStatusName;
        private TextBox textBoxAssignTransactionStatusName;
        private Label labelTransactionProcessedComment;
        private TextBox textBoxTransactionProcessedComment;
        private Label labelAssignDalriraCategory;
        private TextBox textBoxAssignTransactionGroupName;
        private Label labelToleranceAbove;
        private NumericUpDown numericUpDownToleranceAbove;
        private Label labelToleranceBelow;
        private NumericUpDown numericUpDownToleranceBelow;
        private TextBox textBoxAPIID;
        private Label labelAPIID;
        private TextBox textBoxAPIKey;
        private Label labelAPIKey;
        private TextBox textBoxAPIUrl;
        private Label labelAPIUrl;
        private Label labelAllowedOrderNumberPrefixes;
        private TextBox textBoxAllowedOrderNumberPrefixes;

        /// <summary>
        /// The argument is only stored here and is first dereferenced in the Load handler, so a
        /// null argument fails when the form loads, not when it is constructed.
        /// </summary>
        public FormNotifySettings(Notify360Ksiegowosc notify360Ksiegowosc)
        {
            InitializeComponent();

            _notify360Ksiegowosc = notify360Ksiegowosc;
        }

        /// <summary>
        /// Runs when the form is first shown, after the constructor. It replaces the designer title
        /// with one built from GateName and GateVer before filling the controls.
        /// </summary>
        private void FormNotifySettings_Load(object sender, EventArgs e)
        {
            Icon = Resource.dorvaRel;
            Text = String.Format("{0} - wersja {1}", _notify360Ksiegowosc.GateName, _notify360Ksiegowosc.GateVer);

            LoadNotifySettings();
        }

        private void LoadNotifySettings()
        {
            textBoxAPIUrl.Text = _notify360Ksiegowosc.NotifySettings.ApiSettings.APIUrl;
            textBoxAPIID.Text = _notify360Ksiegowosc.NotifySettings.ApiSettings.APIID;
            textBoxAPIKey.Text = _notify360Ksiegowosc.NotifySettings.ApiSettings.APIKey;

            // Both tolerance controls keep the NumericUpDown default range of 0 to 100 with two
            // decimals. A stored tolerance outside that range makes the Value setter throw
            // ArgumentOutOfRangeException, and the form fails to load.
            numericUpDownToleranceBelow.Value = _notify360Ksiegowosc.NotifySettings.ToleranceBelow;
            numericUpDownToleranceAbove.Value = _notify360Ksiegowosc.NotifySettings.ToleranceAbove;
            // The combo box is a drop-down list, so setting Text selects a matching item only if
            // the stored day count is one of 3, 7, 10, 14, 21, 30, 45 or 60. Any other value
            // leaves nothing selected, and saving then keeps the stored day count.
            comboBoxBookingPeriodInDays.Text = _notify360Ksiegowosc.NotifySettings.BookingPeriodInDays.ToString();
            textBoxAllowedOrderNumberPrefixes.Text = _notify360Ksiegowosc.NotifySettings.AllowedOrderNumberPrefixes;
            checkBoxBookByCustomer.Checked = _notify360Ksiegowosc.NotifySettings.BookByCustomerNameOrNick;
            checkBoxBookByCustomerLastname.Checked = _notify360Ksiegowosc.NotifySettings.BookByCustomerLastname;
            checkBoxBookByOrderNumber.Checked = _notify360Ksiegowosc.NotifySettings.BookByOrderNumber;

            checkBoxBookOnlyIfOrderNumberIsProvided.Checked = _notify360Ksiegowosc.NotifySettings.BookOnlyIfOrderNumberIsProvided;

            textBoxAssignTransactionGroupName.Text = _notify360Ksiegowosc.NotifySettings.AssignTransactionGroupName;
            textBoxAssignTransactionStatusName.Text = _notify360Ksiegowosc.NotifySettings.AssignTransactionStatusName;
            textBoxTransactionProcessedComment.Text = _notify360Ksiegowosc.NotifySettings.TransactionProcessedComment;

            checkBoxLogDebug.Checked = _notify360Ksiegowosc.NotifySettings.LogDebug;
        }

        /// <summary>
        /// Saves first, then closes with OK, so a caller using ShowDialog can tell confirmation
        /// apart from closing the window by other means. Those other means write nothing beyond
        /// what a connection test already wrote.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            SaveNotifySettings();

            DialogResult = System.Windows.Forms.DialogResult.OK;

            Close();
        }

        private void SaveNotifySettings()
        {
            // Only the three API fields are trimmed. The prefix, group, status and note texts are
            // stored exactly as typed, surrounding spaces included.
            _notify360Ksiegowosc.NotifySettings.ApiSettings.APIUrl = textBoxAPIUrl.Text.Trim();
            _notify360Ksiegowosc.NotifySettings.ApiSettings.APIID = textBoxAPIID.Text.Trim();
            _notify360Ksiegowosc.NotifySettings.ApiSettings.APIKey = textBoxAPIKey.Text.Trim();

            _notify360Ksiegowosc.NotifySettings.ToleranceBelow = numericUpDownToleranceBelow.Value;
            _notify360Ksiegowosc.NotifySettings.ToleranceAbove = numericUpDownToleranceAbove.Value;
            // When nothing is selected in the day list, the stored day count is kept.
            if (comboBoxBookingPeriodInDays.SelectedIndex >= 0)
                _notify360Ksiegowosc.NotifySettings.BookingPeriodInDays = int.Parse(comboBoxBookingPeriodInDays.Text);
            _notify360Ksiegowosc.NotifySettings.AllowedOrderNumberPrefixes = textBoxAllowedOrderNumberPrefixes.Text;
            _notify360Ksiegowosc.NotifySettings.BookByCustomerNameOrNick = checkBoxBookByCustomer.Checked;
            _notify360Ksiegowosc.NotifySettings.BookByCustomerLastname = checkBoxBookByCustomerLastname.Checked;
            _notify360Ksiegowosc.NotifySettings.BookByOrderNumber = checkBoxBookByOrderNumber.Checked;
            _notify360Ksiegowosc.NotifySettings.BookOnlyIfOrderNumberIsProvided = checkBoxBookOnlyIfOrderNumberIsProvided.Checked;

            _notify360Ksiegowosc.NotifySettings.AssignTransactionGroupName = textBoxAssignTransactionGroupName.Text;
            _notify360Ksiegowosc.NotifySettings.AssignTransactionStatusName = textBoxAssignTransactionStatusName.Text;
            _notify360Ksiegowosc.NotifySettings.TransactionProcessedComment = textBoxTransactionProcessedComment.Text;

            _notify360Ksiegowosc.NotifySettings.LogDebug = checkBoxLogDebug.Checked;
        }

        /// <summary>
        /// Saves before testing so that TestConnectivity sees the values currently typed rather
        /// than the ones loaded, at the cost of committing them to the shared settings.
        /// </summary>
        private void buttonConnectionTest_Click(object sender, EventArgs e)
        {
            SaveNotifySettings();

            // The finally block restores the default cursor even when TestConnectivity throws. A
            // false result shows no message from this method.
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                if (_notify360Ksiegowosc.TestConnectivity())
                {
                    _notify360Ksiegowosc.MsgBox("Połączenie poprawne.");
                }
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// The designer container is disposed only on an explicit Dispose call, not during
        /// finalization. The base Form handles its own child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds three tabs. The first holds the API address, ID and key with the connection test,
        /// and the second holds the tolerances, booking period, invoice prefixes and the group,
        /// status and note texts. The third holds the four identification check boxes. The debug
        /// log check box and OK button sit outside the tabs, anchored to the bottom edge. Layout
        /// stays suspended, and the numeric controls stay in BeginInit, until every property is
        /// set.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonOK = new Button();
            this.checkBoxBookByOrderNumber = new CheckBox();
            this.checkBoxBookByCustomerLastname = new CheckBox();
            this.checkBoxBookOnlyIfOrderNumberIsProvided = new CheckBox();
            this.checkBoxBookByCustomer = new CheckBox();
            this.tabControlConfig = new TabControl();
            this.tabPageAPI = new TabPage();
            this.textBoxAPIID = new TextBox();
            this.labelAPIID = new Label();
            this.textBoxAPIKey = new TextBox();
            this.labelAPIKey = new Label();
            this.textBoxAPIUrl = new TextBox();
            this.labelAPIUrl = new Label();
            this.buttonConnectionTest = new Button();
            this.tabPageBookingRulesCommon = new TabPage();
            this.labelAllowedOrderNumberPrefixes = new Label();
            this.textBoxAllowedOrderNumberPrefixes = new TextBox();
            this.labelBookingPeriodInDays = new Label();
            this.comboBoxBookingPeriodInDays = new ComboBox();
            this.labelAssignTransactionStatusName = new Label();
            this.textBoxAssignTransactionStatusName = new TextBox();
            this.labelTransactionProcessedComment = new Label();
            this.textBoxTransactionProcessedComment = new TextBox();
            this.labelAssignDalriraCategory = new Label();
            this.textBoxAssignTransactionGroupName = new TextBox();
            this.labelToleranceAbove = new Label();
            this.numericUpDownToleranceAbove = new NumericUpDown();
            this.labelToleranceBelow = new Label();
            this.numericUpDownToleranceBelow = new NumericUpDown();
            this.tabPageBookingRulesSpecific = new TabPage();
            this.checkBoxLogDebug = new CheckBox();
            this.tabControlConfig.SuspendLayout();
            this.tabPageAPI.SuspendLayout();
            this.tabPageBookingRulesCommon.SuspendLayout();
            ((ISupportInitialize)(this.numericUpDownToleranceAbove)).BeginInit();
            ((ISupportInitialize)(this.numericUpDownToleranceBelow)).BeginInit();
            this.tabPageBookingRulesSpecific.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonOK.Location = new Point(475, 386);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new Size(75, 23);
            this.buttonOK.TabIndex = 7;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            // 
            // checkBoxBookByOrderNumber
            // 
            this.checkBoxBookByOrderNumber.AutoSize = true;
            this.checkBoxBookByOrderNumber.Location = new Point(20, 65);
            this.checkBoxBookByOrderNumber.Name = "checkBoxBookByOrderNumber";
            this.checkBoxBookByOrderNumber.Size = new Size(167, 17);
            this.checkBoxBookByOrderNumber.TabIndex = 5;
            this.checkBoxBookByOrderNumber.Text = "Identyfikuj po numerze faktury";
            this.checkBoxBookByOrderNumber.UseVisualStyleBackColor = true;
            // 
            // checkBoxBookByCustomerLastname
            // 
            this.checkBoxBookByCustomerLastname.AutoSize = true;
            this.checkBoxBookByCustomerLastname.Location = new Point(20, 42);
            this.checkBoxBookByCustomerLastname.Name = "checkBoxBookByCustomerLastname";
            this.checkBoxBookByCustomerLastname.Size = new Size(136, 17);
            this.checkBoxBookByCustomerLastname.TabIndex = 2;
            this.checkBoxBookByCustomerLastname.Text = "Identyfikuj po nazwisku";
            this.checkBoxBookByCustomerLastname.UseVisualStyleBackColor = true;
            // 
            // checkBoxBookOnlyIfOrderNumberIsProvided
            // 
            this.checkBoxBookOnlyIfOrderNumberIsProvided.AutoSize = true;
            this.checkBoxBookOnlyIfOrderNumberIsProvided.Location = new Point(20, 117);
            this.checkBoxBookOnlyIfOrderNumberIsProvided.Name = "checkBoxBookOnlyIfOrderNumberIsProvided";
            this.checkBoxBookOnlyIfOrderNumberIsProvided.Size = new Size(268, 17);
            this.checkBoxBookOnlyIfOrderNumberIsProvided.TabIndex = 1;
            this.checkBoxBookOnlyIfOrderNumberIsProvided.Text = "Wymagaj podania numeru faktury w tytule przelewu";
            this.checkBoxBookOnlyIfOrderNumberIsProvided.UseVisualStyleBackColor = true;
            // 
            // checkBoxBookByCustomer
            // 
            this.checkBoxBookByCustomer.AutoSize = true;
            this.checkBoxBookByCustomer.Location = new Point(20, 19);
            this.checkBoxBookByCustomer.Name = "checkBoxBookByCustomer";
            this.checkBoxBookByCustomer.Size = new Size(185, 17);
            this.checkBoxBookByCustomer.TabIndex = 0;
            this.checkBoxBookByCustomer.Text = "Identyfikuj po nazwie kontrahenta";
            this.checkBoxBookByCustomer.UseVisualStyleBackColor = true;
            // 
            // tabControlConfig
            // 
            this.tabControlConfig.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.tabControlConfig.Controls.Add(this.tabPageAPI);
            this.tabControlConfig.Controls.Add(this.tabPageBookingRulesCommon);
            this.tabControlConfig.Controls.Add(this.tabPageBookingRulesSpecific);
            this.tabControlConfig.Location = new Point(12, 12);
            this.tabControlConfig.Name = "tabControlConfig";
            this.tabControlConfig.SelectedIndex = 0;
            this.tabControlConfig.Size = new Size(541, 363);
            this.tabControlConfig.TabIndex = 12;
            // 
            // tabPageAPI
            // 
            this.tabPageAPI.Controls.Add(this.textBoxAPIID);
            this.tabPageAPI.Controls.Add(this.labelAPIID);
            this.tabPageAPI.Controls.Add(this.textBoxAPIKey);
            this.tabPageAPI.Controls.Add(this.labelAPIKey);
            this.tabPageAPI.Controls.Add(this.textBoxAPIUrl);
            this.tabPageAPI.Controls.Add(this.labelAPIUrl);
            this.tabPageAPI.Controls.Add(this.buttonConnectionTest);
            this.tabPageAPI.Location = new Point(4, 22);
            this.tabPageAPI.Name = "tabPageAPI";
            this.tabPageAPI.Padding = new Padding(3);
            this.tabPageAPI.Size = new Size(533, 337);
            this.tabPageAPI.TabIndex = 0;
            this.tabPageAPI.Text = "Ustawienia API";
            this.tabPageAPI.UseVisualStyleBackColor = true;
            // 
            // textBoxAPIID
            // 
            this.textBoxAPIID.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.textBoxAPIID.Location = new Point(92, 46);
            this.textBoxAPIID.Name = "textBoxAPIID";
            this.textBoxAPIID.Size = new Size(401, 20);
            this.textBoxAPIID.TabIndex = 16;
            // 
            // labelAPIID
            // 
            this.labelAPIID.AutoSize = true;
            this.labelAPIID.Location = new Point(18, 49);
            this.labelAPIID.Name = "labelAPIID";
            this.labelAPIID.Size = new Size(38, 13);
            this.labelAPIID.TabIndex = 15;
            this.labelAPIID.Text = "API ID";
            // 
            // textBoxAPIKey
            // 
            this.textBoxAPIKey.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.textBoxAPIKey.Location = new Point(92, 83);
            this.textBoxAPIKey.Name = "textBoxAPIKey";
            this.textBoxAPIKey.Size = new Size(401, 20);
            this.textBoxAPIKey.TabIndex = 14;
            // 
            // labelAPIKey
            // 
            this.labelAPIKey.AutoSize = true;
            this.labelAPIKey.Location = new Point(17, 86);
            this.labelAPIKey.Name = "labelAPIKey";
            this.labelAPIKey.Size = new Size(53, 13);
            this.labelAPIKey.TabIndex = 13;
            this.labelAPIKey.Text = "Klucz API";
            // 
            // textBoxAPIUrl
            // 
            this.textBoxAPIUrl.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.textBoxAPIUrl.Location = new Point(92, 15);
            this.textBoxAPIUrl.Name = "textBoxAPIUrl";
            this.textBoxAPIUrl.Size = new Size(401, 20);
            this.textBoxAPIUrl.TabIndex = 12;
            // 
            // labelAPIUrl
            // 
            this.labelAPIUrl.AutoSize = true;
            this.labelAPIUrl.Location = new Point(18, 18);
            this.labelAPIUrl.Name = "labelAPIUrl";
            this.labelAPIUrl.Size = new Size(54, 13);
            this.labelAPIUrl.TabIndex = 11;
            this.labelAPIUrl.Text = "Adres API";
            // 
            // buttonConnectionTest
            // 
            this.buttonConnectionTest.Location = new Point(20, 127);
            this.buttonConnectionTest.Name = "buttonConnectionTest";
            this.buttonConnectionTest.Size = new Size(126, 23);
            this.buttonConnectionTest.TabIndex = 10;
            this.buttonConnectionTest.Text = "Testuj połączenie";
            this.buttonConnectionTest.UseVisualStyleBackColor = true;
            this.buttonConnectionTest.Click += new EventHandler(this.buttonConnectionTest_Click);
            // 
            // tabPageBookingRulesCommon
            // 
            this.tabPageBookingRulesCommon.Controls.Add(this.labelAllowedOrderNumberPrefixes);
            this.tabPageBookingRulesCommon.Controls.Add(this.textBoxAllowedOrderNumberPrefixes);
            this.tabPageBookingRulesCommon.Controls.Add(this.labelBookingPeriodInDays);
            this.tabPageBookingRulesCommon.Controls.Add(this.comboBoxBookingPeriodInDays);
            this.tabPageBookingRulesCommon.Controls.Add(this.labelAssignTransactionStatusName);
            this.tabPageBookingRulesCommon.Controls.Add(this.textBoxAssignTransactionStatusName);
            this.tabPageBookingRulesCommon.Controls.Add(this.labelTransactionProcessedComment);
            this.tabPageBookingRulesCommon.Controls.Add(this.textBoxTransactionProcessedComment);
            this.tabPageBookingRulesCommon.Controls.Add(this.labelAssignDalriraCategory);
            this.tabPageBookingRulesCommon.Controls.Add(this.textBoxAssignTransactionGroupName);
            this.tabPageBookingRulesCommon.Controls.Add(this.labelToleranceAbove);
            this.tabPageBookingRulesCommon.Controls.Add(this.numericUpDownToleranceAbove);
            this.tabPageBookingRulesCommon.Controls.Add(this.labelToleranceBelow);
            this.tabPageBookingRulesCommon.Controls.Add(this.numericUpDownToleranceBelow);
            this.tabPageBookingRulesCommon.Location = new Point(4, 22);
            this.tabPageBookingRulesCommon.Name = "tabPageBookingRulesCommon";
            this.tabPageBookingRulesCommon.Padding = new Padding(3);
            this.tabPageBookingRulesCommon.Size = new Size(533, 337);
            this.tabPageBookingRulesCommon.TabIndex = 1;
            this.tabPageBookingRulesCommon.Text = "Ustawienia rozliczeń";
            this.tabPageBookingRulesCommon.UseVisualStyleBackColor = true;
            // 
            // labelAllowedOrderNumberPrefixes
            // 
            this.labelAllowedOrderNumberPrefixes.AutoSize = true;
            this.labelAllowedOrderNumberPrefixes.Location = new Point(21, 98);
            this.labelAllowedOrderNumberPrefixes.Name = "labelAllowedOrderNumberPrefixes";
            this.labelAllowedOrderNumberPrefixes.Size = new Size(195, 13);
            this.labelAllowedOrderNumberPrefixes.TabIndex = 62;
            this.labelAllowedOrderNumberPrefixes.Text = "Dozwolone prefiksy faktur (opcjonalnie):";
            // 
            // textBoxAllowedOrderNumberPrefixes
            // 
            this.textBoxAllowedOrderNumberPrefixes.Location = new Point(223, 95);
            this.textBoxAllowedOrderNumberPrefixes.Name = "textBoxAllowedOrderNumberPrefixes";
            this.textBoxAllowedOrderNumberPrefixes.Size = new Size(238, 20);
            this.textBoxAllowedOrderNumberPrefixes.TabIndex = 61;
            // 
            // labelBookingPeriodInDays
            // 
            this.labelBookingPeriodInDays.AutoSize = true;
            this.labelBookingPeriodInDays.Location = new Point(21, 61);
            this.labelBookingPeriodInDays.Name = "labelBookingPeriodInDays";
            this.labelBookingPeriodInDays.Size = new Size(161, 13);
            this.labelBookingPeriodInDays.TabIndex = 47;
            this.labelBookingPeriodInDays.Text = "Rozliczaj faktury z ostatnich (dni)";
            // 
            // comboBoxBookingPeriodInDays
            // 
            this.comboBoxBookingPeriodInDays.DropDownStyle = ComboBoxStyle.DropDownList;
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
            this.comboBoxBookingPeriodInDays.Location = new Point(188, 58);
            this.comboBoxBookingPeriodInDays.Name = "comboBoxBookingPeriodInDays";
            this.comboBoxBookingPeriodInDays.Size = new Size(121, 21);
            this.comboBoxBookingPeriodInDays.TabIndex = 46;
            // 
            // labelAssignTransactionStatusName
            // 
            this.labelAssignTransactionStatusName.AutoSize = true;
            this.labelAssignTransactionStatusName.Location = new Point(17, 177);
            this.labelAssignTransactionStatusName.Name = "labelAssignTransactionStatusName";
            this.labelAssignTransactionStatusName.Size = new Size(340, 13);
            this.labelAssignTransactionStatusName.TabIndex = 45;
            this.labelAssignTransactionStatusName.Text = "Przypisz w programie dalriRa podany status dla rozliczonych operacji:";
            // 
            // textBoxAssignTransactionStatusName
            // 
            this.textBoxAssignTransactionStatusName.Location = new Point(39, 195);
            this.textBoxAssignTransactionStatusName.MaxLength = 255;
            this.textBoxAssignTransactionStatusName.Name = "textBoxAssignTransactionStatusName";
            this.textBoxAssignTransactionStatusName.Size = new Size(420, 20);
            this.textBoxAssignTransactionStatusName.TabIndex = 44;
            // 
            // labelTransactionProcessedComment
            // 
            this.labelTransactionProcessedComment.AutoSize = true;
            this.labelTransactionProcessedComment.Location = new Point(17, 226);
            this.labelTransactionProcessedComment.Name = "labelTransactionProcessedComment";
            this.labelTransactionProcessedComment.Size = new Size(365, 13);
            this.labelTransactionProcessedComment.TabIndex = 42;
            this.labelTransactionProcessedComment.Text = "Przypisz w programie dalriRa notatkę dla rozliczonych operacji wg formatu:";
            // 
            // textBoxTransactionProcessedComment
            // 
            this.textBoxTransactionProcessedComment.Location = new Point(39, 242);
            this.textBoxTransactionProcessedComment.MaxLength = 255;
            this.textBoxTransactionProcessedComment.Name = "textBoxTransactionProcessedComment";
            this.textBoxTransactionProcessedComment.Size = new Size(420, 20);
            this.textBoxTransactionProcessedComment.TabIndex = 41;
            // 
            // labelAssignDalriraCategory
            // 
            this.labelAssignDalriraCategory.AutoSize = true;
            this.labelAssignDalriraCategory.Location = new Point(17, 136);
            this.labelAssignDalriraCategory.Name = "labelAssignDalriraCategory";
            this.labelAssignDalriraCategory.Size = new Size(340, 13);
            this.labelAssignDalriraCategory.TabIndex = 40;
            this.labelAssignDalriraCategory.Text = "Przypisz w programie dalriRa podaną grupę dla rozliczonych operacji:";
            // 
            // textBoxAssignTransactionGroupName
            // 
            this.textBoxAssignTransactionGroupName.Location = new Point(39, 154);
            this.textBoxAssignTransactionGroupName.MaxLength = 255;
            this.textBoxAssignTransactionGroupName.Name = "textBoxAssignTransactionGroupName";
            this.textBoxAssignTransactionGroupName.Size = new Size(420, 20);
            this.textBoxAssignTransactionGroupName.TabIndex = 39;
            // 
            // labelToleranceAbove
            // 
            this.labelToleranceAbove.AutoSize = true;
            this.labelToleranceAbove.Location = new Point(19, 24);
            this.labelToleranceAbove.Name = "labelToleranceAbove";
            this.labelToleranceAbove.Size = new Size(102, 13);
            this.labelToleranceAbove.TabIndex = 38;
            this.labelToleranceAbove.Text = "Tolerancja nadpłaty";
            // 
            // numericUpDownToleranceAbove
            // 
            this.numericUpDownToleranceAbove.DecimalPlaces = 2;
            this.numericUpDownToleranceAbove.Location = new Point(135, 20);
            this.numericUpDownToleranceAbove.Name = "numericUpDownToleranceAbove";
            this.numericUpDownToleranceAbove.Size = new Size(66, 20);
            this.numericUpDownToleranceAbove.TabIndex = 37;
            // 
            // labelToleranceBelow
            // 
            this.labelToleranceBelow.AutoSize = true;
            this.labelToleranceBelow.Location = new Point(220, 24);
            this.labelToleranceBelow.Name = "labelToleranceBelow";
            this.labelToleranceBelow.Size = new Size(110, 13);
            this.labelToleranceBelow.TabIndex = 36;
            this.labelToleranceBelow.Text = "Tolerancja niedopłaty";
            // 
            // numericUpDownToleranceBelow
            // 
            this.numericUpDownToleranceBelow.DecimalPlaces = 2;
            this.numericUpDownToleranceBelow.Location = new Point(336, 20);
            this.numericUpDownToleranceBelow.Name = "numericUpDownToleranceBelow";
            this.numericUpDownToleranceBelow.Size = new Size(66, 20);
            this.numericUpDownToleranceBelow.TabIndex = 34;
            // 
            // tabPageBookingRulesSpecific
            // 
            this.tabPageBookingRulesSpecific.Controls.Add(this.checkBoxBookByOrderNumber);
            this.tabPageBookingRulesSpecific.Controls.Add(this.checkBoxBookByCustomerLastname);
            this.tabPageBookingRulesSpecific.Controls.Add(this.checkBoxBookOnlyIfOrderNumberIsProvided);
            this.tabPageBookingRulesSpecific.Controls.Add(this.checkBoxBookByCustomer);
            this.tabPageBookingRulesSpecific.Location = new Point(4, 22);
            this.tabPageBookingRulesSpecific.Name = "tabPageBookingRulesSpecific";
            this.tabPageBookingRulesSpecific.Padding = new Padding(3);
            this.tabPageBookingRulesSpecific.Size = new Size(533, 337);
            this.tabPageBookingRulesSpecific.TabIndex = 2;
            this.tabPageBookingRulesSpecific.Text = "Identyfikacja płatności";
            this.tabPageBookingRulesSpecific.UseVisualStyleBackColor = true;
            // 
            // checkBoxLogDebug
            // 
            this.checkBoxLogDebug.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.checkBoxLogDebug.AutoSize = true;
            this.checkBoxLogDebug.Location = new Point(228, 390);
            this.checkBoxLogDebug.Name = "checkBoxLogDebug";
            this.checkBoxLogDebug.Size = new Size(174, 17);
            this.checkBoxLogDebug.TabIndex = 15;
            this.checkBoxLogDebug.Text = "Loguj informacje diagnostyczne";
            this.checkBoxLogDebug.UseVisualStyleBackColor = true;
            // 
            // FormNotifySettings
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(564, 421);
            this.Controls.Add(this.checkBoxLogDebug);
            this.Controls.Add(this.tabControlConfig);
            this.Controls.Add(this.buttonOK);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormNotifySettings";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Rozliczanie faktur w 360ksiegowosc.pl - Konfiguracja";
            this.Load += new EventHandler(this.FormNotifySettings_Load);
            this.tabControlConfig.ResumeLayout(false);
            this.tabPageAPI.ResumeLayout(false);
            this.tabPageAPI.PerformLayout();
            this.tabPageBookingRulesCommon.ResumeLayout(false);
            this.tabPageBookingRulesCommon.PerformLayout();
            ((ISupportInitialize)(this.numericUpDownToleranceAbove)).EndInit();
            ((ISupportInitialize)(this.numericUpDownToleranceBelow)).EndInit();
            this.tabPageBookingRulesSpecific.ResumeLayout(false);
            this.tabPageBookingRulesSpecific.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
