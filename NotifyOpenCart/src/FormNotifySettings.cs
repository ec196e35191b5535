/*
 * Shows and edits the settings held by a NotifyOpenCart instance in a tabbed WinForms dialog. On
 * Load each setting is copied into its control. The OK button and the connection test both copy
 * the controls back into that same settings object, trimming the three API fields. Selecting the
 * order-status tab fetches the shop's order states, which fill the two combo columns of a grid
 * bound to the settings' section mappings; the button on that tab rebuilds those mappings, one per
 * state. The form keeps no separate copy, so every save writes straight to the shared settings
 * object.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using INotify;
using System.Linq;
using IAutoOrderBooking;

namespace dorvaRel
{
    public class FormNotifySettings : Form
    {
        /// <summary>
        /// Gateway whose NotifySettings the form reads and writes, and which supplies the title,
        /// the connectivity test and the order states.
        /// </summary>
        private NotifyOpenCart _notifyOpenCart;
        /// <summary>
        /// Order states last fetched for the status tab, used both as the combo columns' item
        /// source and as the input for rebuilding mappings; it starts empty until the tab is first
        /// selected.
        /// </summary>
        private List<Section> _states = new List<Section>();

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
        private CheckBox checkBoxBookByDeliveryNumber;
        private CheckBox checkBoxLogDebug;
        private Button buttonConnectionTest;
        private TabPage tabPageBookingRulesSections;
        private Button buttonCreateBookingMappings;
        private DataGridView dataGridViewSekcje;
        private TextBox textBoxAPIUrl;
        private Label labelAPIUrl;
        private TextBox textBoxAPIKey;
        private Label labelAPIKey;
        private DataGridViewCheckBoxColumn BookSection;
        private DataGridViewComboBoxColumn IDBefore;
        private DataGridViewComboBoxColumn IDAfter;
        private TextBox textBoxAPIEmployeeID;
        private Label labelAPIEmployeeId;
        private CheckBox checkBoxBookByOrderNumber;
        private Label label3;
        private TextBox textBoxRequiredOrderNumberPrefix;
        private CheckBox checkBoxBookByCustomerEmail;
        private Label labelAssignTransactionStatusName;
        private TextBox textBoxAssignTransactionStatusName;
        private CheckBox checkBoxSendMail;
        private Label labelTransactionProcessedComment;
        private TextBox textBoxTransactionProcessedComment;
        private CheckBox checkBoxIgnoreToleranceWhenPaidOnDelivery;
        private CheckBox checkBoxPaidOnDelivery;
        private Label labelAssignEmszmalCategory;
        private TextBox textBoxAssignTransactionGroupName;
        private Label labelToleranceAbove;
        private NumericUpDown numericUpDownToleranceAbove;
        private Label labelToleranceBelow;
        private NumericUpDown numericUpDownToleranceBelow;
        private Label labelBookingPeriodInDays;
        private ComboBox comboBoxBookingPeriodInDays;
        private CheckBox checkBoxBookByOrderInvoiceNumber;
        private TextBox textBoxBookedOrderPaymentCommentTemplate;
        private Label labelBookedOrderPaymentCommentTemplate;
        private TextBox textBoxBookedOrderExternalNoteTemplate;
        private Label labelBookedOrderExternalNoteTemplate;

        public FormNotifySettings(NotifyOpenCart notifyOpenCart)
            : base()
        {
            // Controls are built first; the Load handler that reads _notifyOpenCart runs only when
            // the form is shown, after this field is set.
            this.InitializeComponent();
            _notifyOpenCart = notifyOpenCart;
        }
        private void FormNotifySettings_Load(object sender, System.EventArgs e)
        {
            Icon = INotify.Resource.dorvaRel;
            // Replaces the designer title with the gateway's name and version, e.g. "Name - wersja
            // 1.2" for version 1.2.
            this.Text = string.Format("{0} - wersja {1}", _notifyOpenCart.GateName, _notifyOpenCart.GateVer);
            LoadNotifySettings();
        }
        private void LoadNotifySettings()
        {
            // Keeps the grid to the three designer columns, which BindStatesData binds to
            // SectionMapping properties by name.
            this.dataGridViewSekcje.AutoGenerateColumns = false;

            this.textBoxAPIUrl.Text = _notifyOpenCart.NotifySettings.ApiSettings.APIUrl;
            this.textBoxAPIKey.Text = _notifyOpenCart.NotifySettings.ApiSettings.APIKey;
            this.textBoxAPIEmployeeID.Text = _notifyOpenCart.NotifySettings.ApiSettings.APIEmployeeID;

            // With NumericUpDown's default 0–100 range, a stored tolerance outside that range
            // throws here, so stored values must fit the control's range.
            this.numericUpDownToleranceBelow.Value = _notifyOpenCart.NotifySettings.ToleranceBelow;
            this.numericUpDownToleranceAbove.Value = _notifyOpenCart.NotifySettings.ToleranceAbove;
            this.comboBoxBookingPeriodInDays.Text = _notifyOpenCart.NotifySettings.BookingPeriodInDays.ToString();
            this.checkBoxPaidOnDelivery.Checked = _notifyOpenCart.NotifySettings.BookPayOnDeliveryOrders;
            this.checkBoxIgnoreToleranceWhenPaidOnDelivery.Checked = _notifyOpenCart.NotifySettings.IgnoreToleranceWhenPaidOnDelivery;

            this.checkBoxBookByCustomer.Checked = _notifyOpenCart.NotifySettings.BookByCustomerNameOrNick;
            this.checkBoxBookByCustomerLastname.Checked = _notifyOpenCart.NotifySettings.BookByCustomerLastname;
            this.checkBoxBookByOrderNumber.Checked = _notifyOpenCart.NotifySettings.BookByOrderNumber;
            this.textBoxRequiredOrderNumberPrefix.Text = _notifyOpenCart.NotifySettings.RequiredOrderNumberPrefix;
            this.checkBoxBookByDeliveryNumber.Checked = _notifyOpenCart.NotifySettings.BookByDeliveryNumber;
            this.checkBoxBookByCustomerEmail.Checked = _notifyOpenCart.NotifySettings.BookByCustomerEmail;
            this.checkBoxBookByOrderInvoiceNumber.Checked = _notifyOpenCart.NotifySettings.BookByOrderInvoiceNumber;
            this.checkBoxBookOnlyIfOrderNumberIsProvided.Checked = _notifyOpenCart.NotifySettings.BookOnlyIfOrderNumberIsProvided;

            this.textBoxBookedOrderPaymentCommentTemplate.Text = _notifyOpenCart.NotifySettings.BookedOrderPaymentCommentTemplate;
            this.textBoxBookedOrderExternalNoteTemplate.Text = _notifyOpenCart.NotifySettings.BookedOrderExternalNoteTemplate;
            this.textBoxAssignTransactionGroupName.Text = _notifyOpenCart.NotifySettings.AssignTransactionGroupName;
            this.textBoxAssignTransactionStatusName.Text = _notifyOpenCart.NotifySettings.AssignTransactionStatusName;
            this.textBoxTransactionProcessedComment.Text = _notifyOpenCart.NotifySettings.TransactionProcessedComment;
            this.checkBoxSendMail.Checked = _notifyOpenCart.NotifySettings.SendMail;

            this.checkBoxLogDebug.Checked = _notifyOpenCart.NotifySettings.LogDebug;
        }

        private void buttonOK_Click(object sender, System.EventArgs e)
        {
            SaveNotifySettings();
            DialogResult = DialogResult.OK;
            Close();
        }
        private void SaveNotifySettings()
        {
            // Only the three API fields are trimmed; the prefix and the template fields below are
            // stored exactly as typed.
            _notifyOpenCart.NotifySettings.ApiSettings.APIUrl = this.textBoxAPIUrl.Text.Trim();
            _notifyOpenCart.NotifySettings.ApiSettings.APIKey = this.textBoxAPIKey.Text.Trim();
            _notifyOpenCart.NotifySettings.ApiSettings.APIEmployeeID = this.textBoxAPIEmployeeID.Text.Trim();

            _notifyOpenCart.NotifySettings.ToleranceBelow = this.numericUpDownToleranceBelow.Value;
            _notifyOpenCart.NotifySettings.ToleranceAbove = this.numericUpDownToleranceAbove.Value;
            // The combo box is a drop-down list filled only with whole numbers, so a loaded value
            // outside that list leaves Text empty and the stored value is then kept if the user
            // saves without picking one.
            int bookingPeriodInDays;
            if (int.TryParse(this.comboBoxBookingPeriodInDays.Text, out bookingPeriodInDays))
                _notifyOpenCart.NotifySettings.BookingPeriodInDays = bookingPeriodInDays;
            _notifyOpenCart.NotifySettings.BookPayOnDeliveryOrders = this.checkBoxPaidOnDelivery.Checked;
            _notifyOpenCart.NotifySettings.IgnoreToleranceWhenPaidOnDelivery = this.checkBoxIgnoreToleranceWhenPaidOnDelivery.Checked;

            _notifyOpenCart.NotifySettings.BookByCustomerNameOrNick = this.checkBoxBookByCustomer.Checked;
            _notifyOpenCart.NotifySettings.BookByCustomerLastname = this.checkBoxBookByCustomerLastname.Checked;
            _notifyOpenCart.NotifySettings.BookByOrderNumber = this.checkBoxBookByOrderNumber.Checked;
            _notifyOpenCart.NotifySettings.RequiredOrderNumberPrefix = this.textBoxRequiredOrderNumberPrefix.Text;
            _notifyOpenCart.NotifySettings.BookByDeliveryNumber = this.checkBoxBookByDeliveryNumber.Checked;
            _notifyOpenCart.NotifySettings.BookByCustomerEmail = this.checkBoxBookByCustomerEmail.Checked;
            _notifyOpenCart.NotifySettings.BookByOrderInvoiceNumber = this.checkBoxBookByOrderInvoiceNumber.Checked;
            _notifyOpenCart.NotifySettings.BookOnlyIfOrderNumberIsProvided = this.checkBoxBookOnlyIfOrderNumberIsProvided.Checked;

            _notifyOpenCart.NotifySettings.BookedOrderPaymentCommentTemplate = this.textBoxBookedOrderPaymentCommentTemplate.Text;
            _notifyOpenCart.NotifySettings.BookedOrderExternalNoteTemplate = this.textBoxBookedOrderExternalNoteTemplate.Text;
            _notifyOpenCart.NotifySettings.AssignTransactionGroupName = this.textBoxAssignTransactionGroupName.Text;
            _notifyOpenCart.NotifySettings.AssignTransactionStatusName = this.textBoxAssignTransactionStatusName.Text;
            _notifyOpenCart.NotifySettings.TransactionProcessedComment = this.textBoxTransactionProcessedComment.Text;
            _notifyOpenCart.NotifySettings.SendMail = this.checkBoxSendMail.Checked;

            this._notifyOpenCart.NotifySettings.LogDebug = this.checkBoxLogDebug.Checked;
        }

        /// <summary>
        /// Saving first lets TestConnectivity use what is typed now, but it also writes these
        /// values to the settings even if the dialog is later closed without OK. A failed test
        /// shows no message from this handler.
        /// </summary>
        private void buttonConnectionTest_Click(object sender, System.EventArgs e)
        {
            SaveNotifySettings();
            if (_notifyOpenCart.TestConnectivity())
                _notifyOpenCart.MsgBox("Połączenie poprawne.");
        }
        private void tabControl1_Selected(object sender, TabControlEventArgs e)
        {
            // The check uses the stored URL, not the text box, so a URL typed but not yet saved by
            // OK or the connection test does not trigger a fetch. States are fetched again on
            // every selection of this tab.
            if (e.TabPage == this.tabPageBookingRulesSections && !string.IsNullOrEmpty(_notifyOpenCart.NotifySettings.ApiSettings.APIUrl))
            {
                // _states is replaced even when the result is empty; the grid is then left as it
                // was, but the mapping button will clear every mapping.
                this._states = _notifyOpenCart.GetOrderStates();
                if (this._states.Count > 0)
                {
                    BindStatesData();
                }
            }
        }

        private void buttonCreateBookingMappings_Click(object sender, EventArgs e)
        {
            // This is the settings' own list, changed in place, so the reset does not wait for the
            // OK button.
            List<SectionMapping> mappings = _notifyOpenCart.NotifySettings.BookingSectionMappings;

            mappings.Clear();
            // One mapping per state, with booking off and the same state before and after; states
            // with Id 1 and 5 give (false, 1, 1) and (false, 5, 5).
            mappings.AddRange(this._states.Select
                (s => new SectionMapping
                {
                    BookTransactionInSection = false,
                    SectionAfterBooking = s.Id,
                    SectionBeforeBooking = s.Id
                }).ToArray());

            // Rebinding is needed because the grid's BindingList holds the old mappings, not this
            // list.
            BindStatesData();
        }

        private void BindStatesData()
        {
            // With no drop-down shown and the column read-only, the before-state looks like plain
            // text and cannot be changed.
            this.IDBefore.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
            // Both combo columns share the one list of states, showing Caption and storing Id; a
            // mapping whose id matches no state in _states cannot be shown by the combo cell, and
            // the grid raises its DataError event.
            IDAfter.DisplayMember = IDBefore.DisplayMember = "Caption";
            IDAfter.ValueMember = IDBefore.ValueMember = "Id";
            IDAfter.DataSource = IDBefore.DataSource = _states;

            // Property names are set here, replacing the designer's "IDAfter", before DataSource
            // is assigned so the columns bind to SectionMapping's members.
            BookSection.DataPropertyName = "BookTransactionInSection";
            IDAfter.DataPropertyName = "SectionAfterBooking";
            IDBefore.DataPropertyName = "SectionBeforeBooking";

            // The BindingList is a separate list holding the same mapping objects, so cell edits
            // change the settings' mappings directly while row changes would not reach the
            // settings list; the grid allows neither adding nor deleting rows.
            BindingList<SectionMapping> binding = new BindingList<SectionMapping>();

            _notifyOpenCart.NotifySettings.BookingSectionMappings.ForEach(b =>
             {
                 binding.Add(b);
             });

            this.dataGridViewSekcje.DataSource = binding;
            this.dataGridViewSekcje.Refresh();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and lays out every control and wires the five handlers: OK, connection test,
        /// mapping button, tab selection and form Load. The booking-period combo is a drop-down
        /// list holding 3, 7, 10, 14, 21 and 30, and both tolerance boxes show two decimal places.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonOK = new Button();
            this.label3 = new Label();
            this.textBoxRequiredOrderNumberPrefix = new TextBox();
            this.checkBoxBookByOrderNumber = new CheckBox();
            this.checkBoxBookByDeliveryNumber = new CheckBox();
            this.checkBoxBookByCustomerLastname = new CheckBox();
            this.checkBoxBookOnlyIfOrderNumberIsProvided = new CheckBox();
            this.checkBoxBookByCustomer = new CheckBox();
            this.groupBoxSelloSettings = new GroupBox();
            this.textBoxAPIEmployeeID = new TextBox();
            this.labelAPIEmployeeId = new Label();
            this.textBoxAPIUrl = new TextBox();
            this.labelAPIUrl = new Label();
            this.textBoxAPIKey = new TextBox();
            this.labelAPIKey = new Label();
            this.tabControlConfig = new TabControl();
            this.tabPageAPI = new TabPage();
            this.buttonConnectionTest = new Button();
            this.tabPageBookingRulesCommon = new TabPage();
            this.textBoxBookedOrderExternalNoteTemplate = new TextBox();
            this.labelBookedOrderExternalNoteTemplate = new Label();
            this.textBoxBookedOrderPaymentCommentTemplate = new TextBox();
            this.labelBookedOrderPaymentCommentTemplate = new Label();
            this.labelBookingPeriodInDays = new Label();
            this.comboBoxBookingPeriodInDays = new ComboBox();
            this.labelAssignTransactionStatusName = new Label();
            this.textBoxAssignTransactionStatusName = new TextBox();
            this.checkBoxSendMail = new CheckBox();
            this.labelTransactionProcessedComment = new Label();
            this.textBoxTransactionProcessedComment = new TextBox();
            this.checkBoxIgnoreToleranceWhenPaidOnDelivery = new CheckBox();
            this.checkBoxPaidOnDelivery = new CheckBox();
            this.labelAssignEmszmalCategory = new Label();
            this.textBoxAssignTransactionGroupName = new TextBox();
            this.labelToleranceAbove = new Label();
            this.numericUpDownToleranceAbove = new NumericUpDown();
            this.labelToleranceBelow = new Label();
            this.numericUpDownToleranceBelow = new NumericUpDown();
            this.tabPageBookingRulesSpecific = new TabPage();
            this.checkBoxBookByOrderInvoiceNumber = new CheckBox();
            this.checkBoxBookByCustomerEmail = new CheckBox();
            this.tabPageBookingRulesSections = new TabPage();
            this.buttonCreateBookingMappings = new Button();
            this.dataGridViewSekcje = new DataGridView();
            this.BookSection = new DataGridViewCheckBoxColumn();
            this.IDBefore = new DataGridViewComboBoxColumn();
            this.IDAfter = new DataGridViewComboBoxColumn();
            this.checkBoxLogDebug = new CheckBox();
            this.groupBoxSelloSettings.SuspendLayout();
            this.tabControlConfig.SuspendLayout();
            this.tabPageAPI.SuspendLayout();
            this.tabPageBookingRulesCommon.SuspendLayout();
            ((ISupportInitialize)(this.numericUpDownToleranceAbove)).BeginInit();
            ((ISupportInitialize)(this.numericUpDownToleranceBelow)).BeginInit();
            this.tabPageBookingRulesSpecific.SuspendLayout();
            this.tabPageBookingRulesSections.SuspendLayout();
            ((ISupportInitialize)(this.dataGridViewSekcje)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.buttonOK.Location = new Point(483, 470);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new Size(75, 23);
            this.buttonOK.TabIndex = 7;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(38, 90);
            this.label3.Name = "label3";
            this.label3.Size = new Size(149, 13);
            this.label3.TabIndex = 15;
            this.label3.Text = "Wymagany prefix zamówienia:";
            // 
            // textBoxRequiredOrderNumberPrefix
            // 
            this.textBoxRequiredOrderNumberPrefix.Location = new Point(193, 86);
            this.textBoxRequiredOrderNumberPrefix.Name = "textBoxRequiredOrderNumberPrefix";
            this.textBoxRequiredOrderNumberPrefix.Size = new Size(100, 20);
            this.textBoxRequiredOrderNumberPrefix.TabIndex = 14;
            // 
            // checkBoxBookByOrderNumber
            // 
            this.checkBoxBookByOrderNumber.AutoSize = true;
            this.checkBoxBookByOrderNumber.Location = new Point(21, 61);
            this.checkBoxBookByOrderNumber.Name = "checkBoxBookByOrderNumber";
            this.checkBoxBookByOrderNumber.Size = new Size(159, 17);
            this.checkBoxBookByOrderNumber.TabIndex = 4;
            this.checkBoxBookByOrderNumber.Text = "Identyfikuj po nr zamówienia";
            this.checkBoxBookByOrderNumber.UseVisualStyleBackColor = true;
            // 
            // checkBoxBookByDeliveryNumber
            // 
            this.checkBoxBookByDeliveryNumber.AutoSize = true;
            this.checkBoxBookByDeliveryNumber.Location = new Point(21, 116);
            this.checkBoxBookByDeliveryNumber.Name = "checkBoxBookByDeliveryNumber";
            this.checkBoxBookByDeliveryNumber.Size = new Size(226, 17);
            this.checkBoxBookByDeliveryNumber.TabIndex = 3;
            this.checkBoxBookByDeliveryNumber.Text = "Identyfikuj po nr nadania (tylko dla pobrań)";
            this.checkBoxBookByDeliveryNumber.UseVisualStyleBackColor = true;
            // 
            // checkBoxBookByCustomerLastname
            // 
            this.checkBoxBookByCustomerLastname.AutoSize = true;
            this.checkBoxBookByCustomerLastname.Location = new Point(21, 38);
            this.checkBoxBookByCustomerLastname.Name = "checkBoxBookByCustomerLastname";
            this.checkBoxBookByCustomerLastname.Size = new Size(136, 17);
            this.checkBoxBookByCustomerLastname.TabIndex = 2;
            this.checkBoxBookByCustomerLastname.Text = "Identyfikuj po nazwisku";
            this.checkBoxBookByCustomerLastname.UseVisualStyleBackColor = true;
            // 
            // checkBoxBookOnlyIfOrderNumberIsProvided
            // 
            this.checkBoxBookOnlyIfOrderNumberIsProvided.AutoSize = true;
            this.checkBoxBookOnlyIfOrderNumberIsProvided.Location = new Point(21, 199);
            this.checkBoxBookOnlyIfOrderNumberIsProvided.Name = "checkBoxBookOnlyIfOrderNumberIsProvided";
            this.checkBoxBookOnlyIfOrderNumberIsProvided.Size = new Size(319, 17);
            this.checkBoxBookOnlyIfOrderNumberIsProvided.TabIndex = 1;
            this.checkBoxBookOnlyIfOrderNumberIsProvided.Text = "Wymagaj podania identyfikatora zamówienia w tytule przelewu";
            this.checkBoxBookOnlyIfOrderNumberIsProvided.UseVisualStyleBackColor = true;
            // 
            // checkBoxBookByCustomer
            // 
            this.checkBoxBookByCustomer.AutoSize = true;
            this.checkBoxBookByCustomer.Location = new Point(21, 19);
            this.checkBoxBookByCustomer.Name = "checkBoxBookByCustomer";
            this.checkBoxBookByCustomer.Size = new Size(159, 17);
            this.checkBoxBookByCustomer.TabIndex = 0;
            this.checkBoxBookByCustomer.Text = "Identyfikuj po nazwie klienta";
            this.checkBoxBookByCustomer.UseVisualStyleBackColor = true;
            // 
            // groupBoxSelloSettings
            // 
            this.groupBoxSelloSettings.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.groupBoxSelloSettings.Controls.Add(this.textBoxAPIEmployeeID);
            this.groupBoxSelloSettings.Controls.Add(this.labelAPIEmployeeId);
            this.groupBoxSelloSettings.Controls.Add(this.textBoxAPIUrl);
            this.groupBoxSelloSettings.Controls.Add(this.labelAPIUrl);
            this.groupBoxSelloSettings.Controls.Add(this.textBoxAPIKey);
            this.groupBoxSelloSettings.Controls.Add(this.labelAPIKey);
            this.groupBoxSelloSettings.Location = new Point(6, 6);
            this.groupBoxSelloSettings.Name = "groupBoxSelloSettings";
            this.groupBoxSelloSettings.Size = new Size(529, 132);
            this.groupBoxSelloSettings.TabIndex = 9;
            this.groupBoxSelloSettings.TabStop = false;
            this.groupBoxSelloSettings.Text = "Ustawienia sklepu";
            // 
            // textBoxAPIEmployeeID
            // 
            this.textBoxAPIEmployeeID.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.textBoxAPIEmployeeID.Location = new Point(103, 92);
            this.textBoxAPIEmployeeID.Name = "textBoxAPIEmployeeID";
            this.textBoxAPIEmployeeID.Size = new Size(410, 20);
            this.textBoxAPIEmployeeID.TabIndex = 5;
            // 
            // labelAPIEmployeeId
            // 
            this.labelAPIEmployeeId.AutoSize = true;
            this.labelAPIEmployeeId.Location = new Point(14, 95);
            this.labelAPIEmployeeId.Name = "labelAPIEmployeeId";
            this.labelAPIEmployeeId.Size = new Size(80, 13);
            this.labelAPIEmployeeId.TabIndex = 4;
            this.labelAPIEmployeeId.Text = "ID użytkownika";
            // 
            // textBoxAPIUrl
            // 
            this.textBoxAPIUrl.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.textBoxAPIUrl.Location = new Point(104, 23);
            this.textBoxAPIUrl.Name = "textBoxAPIUrl";
            this.textBoxAPIUrl.Size = new Size(409, 20);
            this.textBoxAPIUrl.TabIndex = 3;
            // 
            // labelAPIUrl
            // 
            this.labelAPIUrl.AutoSize = true;
            this.labelAPIUrl.Location = new Point(14, 26);
            this.labelAPIUrl.Name = "labelAPIUrl";
            this.labelAPIUrl.Size = new Size(54, 13);
            this.labelAPIUrl.TabIndex = 2;
            this.labelAPIUrl.Text = "Adres API";
            // 
            // textBoxAPIKey
            // 
            this.textBoxAPIKey.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.textBoxAPIKey.Location = new Point(104, 59);
            this.textBoxAPIKey.Name = "textBoxAPIKey";
            this.textBoxAPIKey.Size = new Size(409, 20);
            this.textBoxAPIKey.TabIndex = 1;
            // 
            // labelAPIKey
            // 
            this.labelAPIKey.AutoSize = true;
            this.labelAPIKey.Location = new Point(14, 62);
            this.labelAPIKey.Name = "labelAPIKey";
            this.labelAPIKey.Size = new Size(53, 13);
            this.labelAPIKey.TabIndex = 0;
            this.labelAPIKey.Text = "Klucz API";
            // 
            // tabControlConfig
            // 
            this.tabControlConfig.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.tabControlConfig.Controls.Add(this.tabPageAPI);
            this.tabControlConfig.Controls.Add(this.tabPageBookingRulesCommon);
            this.tabControlConfig.Controls.Add(this.tabPageBookingRulesSpecific);
            this.tabControlConfig.Controls.Add(this.tabPageBookingRulesSections);
            this.tabControlConfig.Location = new Point(12, 12);
            this.tabControlConfig.Name = "tabControlConfig";
            this.tabControlConfig.SelectedIndex = 0;
            this.tabControlConfig.Size = new Size(549, 447);
            this.tabControlConfig.TabIndex = 12;
            this.tabControlConfig.Selected += new TabControlEventHandler(this.tabControl1_Selected);
            // 
            // tabPageAPI
            // 
            this.tabPageAPI.Controls.Add(this.buttonConnectionTest);
            this.tabPageAPI.Controls.Add(this.groupBoxSelloSettings);
            this.tabPageAPI.Location = new Point(4, 22);
            this.tabPageAPI.Name = "tabPageAPI";
            this.tabPageAPI.Padding = new Padding(3);
            this.tabPageAPI.Size = new Size(541, 421);
            this.tabPageAPI.TabIndex = 0;
            this.tabPageAPI.Text = "Ustawienia API";
            this.tabPageAPI.UseVisualStyleBackColor = true;
            // 
            // buttonConnectionTest
            // 
            this.buttonConnectionTest.Location = new Point(6, 157);
            this.buttonConnectionTest.Name = "buttonConnectionTest";
            this.buttonConnectionTest.Size = new Size(126, 23);
            this.buttonConnectionTest.TabIndex = 10;
            this.buttonConnectionTest.Text = "Testuj połączenie";
            this.buttonConnectionTest.UseVisualStyleBackColor = true;
            this.buttonConnectionTest.Click += new EventHandler(this.buttonConnectionTest_Click);
            // 
            // tabPageBookingRulesCommon
            // 
            this.tabPageBookingRulesCommon.Controls.Add(this.textBoxBookedOrderExternalNoteTemplate);
            this.tabPageBookingRulesCommon.Controls.Add(this.labelBookedOrderExternalNoteTemplate);
            this.tabPageBookingRulesCommon.Controls.Add(this.textBoxBookedOrderPaymentCommentTemplate);
            this.tabPageBookingRulesCommon.Controls.Add(this.labelBookedOrderPaymentCommentTemplate);
            this.tabPageBookingRulesCommon.Controls.Add(this.labelBookingPeriodInDays);
            this.tabPageBookingRulesCommon.Controls.Add(this.comboBoxBookingPeriodInDays);
            this.tabPageBookingRulesCommon.Controls.Add(this.labelAssignTransactionStatusName);
            this.tabPageBookingRulesCommon.Controls.Add(this.textBoxAssignTransactionStatusName);
            this.tabPageBookingRulesCommon.Controls.Add(this.checkBoxSendMail);
            this.tabPageBookingRulesCommon.Controls.Add(this.labelTransactionProcessedComment);
            this.tabPageBookingRulesCommon.Controls.Add(this.textBoxTransactionProcessedComment);
            this.tabPageBookingRulesCommon.Controls.Add(this.checkBoxIgnoreToleranceWhenPaidOnDelivery);
            this.tabPageBookingRulesCommon.Controls.Add(this.checkBoxPaidOnDelivery);
            this.tabPageBookingRulesCommon.Controls.Add(this.labelAssignEmszmalCategory);
            this.tabPageBookingRulesCommon.Controls.Add(this.textBoxAssignTransactionGroupName);
            this.tabPageBookingRulesCommon.Controls.Add(this.labelToleranceAbove);
            this.tabPageBookingRulesCommon.Controls.Add(this.numericUpDownToleranceAbove);
            this.tabPageBookingRulesCommon.Controls.Add(this.labelToleranceBelow);
            this.tabPageBookingRulesCommon.Controls.Add(this.numericUpDownToleranceBelow);
            this.tabPageBookingRulesCommon.Location = new Point(4, 22);
            this.tabPageBookingRulesCommon.Name = "tabPageBookingRulesCommon";
            this.tabPageBookingRulesCommon.Padding = new Padding(3);
            this.tabPageBookingRulesCommon.Size = new Size(541, 421);
            this.tabPageBookingRulesCommon.TabIndex = 1;
            this.tabPageBookingRulesCommon.Text = "Ustawienia rozliczeń";
            this.tabPageBookingRulesCommon.UseVisualStyleBackColor = true;
            // 
            // textBoxBookedOrderExternalNoteTemplate
            // 
            this.textBoxBookedOrderExternalNoteTemplate.Location = new Point(39, 216);
            this.textBoxBookedOrderExternalNoteTemplate.Multiline = true;
            this.textBoxBookedOrderExternalNoteTemplate.Name = "textBoxBookedOrderExternalNoteTemplate";
            this.textBoxBookedOrderExternalNoteTemplate.Size = new Size(420, 46);
            this.textBoxBookedOrderExternalNoteTemplate.TabIndex = 87;
            // 
            // labelBookedOrderExternalNoteTemplate
            // 
            this.labelBookedOrderExternalNoteTemplate.AutoSize = true;
            this.labelBookedOrderExternalNoteTemplate.Location = new Point(18, 200);
            this.labelBookedOrderExternalNoteTemplate.Name = "labelBookedOrderExternalNoteTemplate";
            this.labelBookedOrderExternalNoteTemplate.Size = new Size(243, 13);
            this.labelBookedOrderExternalNoteTemplate.TabIndex = 86;
            this.labelBookedOrderExternalNoteTemplate.Text = "Wpis do pola 'uwagi' dla opłaconego zamówienia:";
            // 
            // textBoxBookedOrderPaymentCommentTemplate
            // 
            this.textBoxBookedOrderPaymentCommentTemplate.Location = new Point(39, 153);
            this.textBoxBookedOrderPaymentCommentTemplate.Multiline = true;
            this.textBoxBookedOrderPaymentCommentTemplate.Name = "textBoxBookedOrderPaymentCommentTemplate";
            this.textBoxBookedOrderPaymentCommentTemplate.Size = new Size(421, 44);
            this.textBoxBookedOrderPaymentCommentTemplate.TabIndex = 85;
            // 
            // labelBookedOrderPaymentCommentTemplate
            // 
            this.labelBookedOrderPaymentCommentTemplate.AutoSize = true;
            this.labelBookedOrderPaymentCommentTemplate.Location = new Point(18, 137);
            this.labelBookedOrderPaymentCommentTemplate.Name = "labelBookedOrderPaymentCommentTemplate";
            this.labelBookedOrderPaymentCommentTemplate.Size = new Size(264, 13);
            this.labelBookedOrderPaymentCommentTemplate.TabIndex = 84;
            this.labelBookedOrderPaymentCommentTemplate.Text = "Komentarz do płatności (dla opłaconego zamówienia):";
            // 
            // labelBookingPeriodInDays
            // 
            this.labelBookingPeriodInDays.AutoSize = true;
            this.labelBookingPeriodInDays.Location = new Point(18, 59);
            this.labelBookingPeriodInDays.Name = "labelBookingPeriodInDays";
            this.labelBookingPeriodInDays.Size = new Size(184, 13);
            this.labelBookingPeriodInDays.TabIndex = 71;
            this.labelBookingPeriodInDays.Text = "Rozliczaj zamówienia z ostatnich (dni)";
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
            "30"});
            this.comboBoxBookingPeriodInDays.Location = new Point(214, 56);
            this.comboBoxBookingPeriodInDays.Name = "comboBoxBookingPeriodInDays";
            this.comboBoxBookingPeriodInDays.Size = new Size(143, 21);
            this.comboBoxBookingPeriodInDays.TabIndex = 70;
            // 
            // labelAssignTransactionStatusName
            // 
            this.labelAssignTransactionStatusName.AutoSize = true;
            this.labelAssignTransactionStatusName.Location = new Point(18, 311);
            this.labelAssignTransactionStatusName.Name = "labelAssignTransactionStatusName";
            this.labelAssignTransactionStatusName.Size = new Size(340, 13);
            this.labelAssignTransactionStatusName.TabIndex = 43;
            this.labelAssignTransactionStatusName.Text = "Przypisz w programie emSzmal podany status dla rozliczonych operacji:";
            // 
            // textBoxAssignTransactionStatusName
            // 
            this.textBoxAssignTransactionStatusName.Location = new Point(40, 329);
            this.textBoxAssignTransactionStatusName.MaxLength = 255;
            this.textBoxAssignTransactionStatusName.Name = "textBoxAssignTransactionStatusName";
            this.textBoxAssignTransactionStatusName.Size = new Size(420, 20);
            this.textBoxAssignTransactionStatusName.TabIndex = 42;
            // 
            // checkBoxSendMail
            // 
            this.checkBoxSendMail.AutoSize = true;
            this.checkBoxSendMail.Location = new Point(21, 398);
            this.checkBoxSendMail.Name = "checkBoxSendMail";
            this.checkBoxSendMail.Size = new Size(293, 17);
            this.checkBoxSendMail.TabIndex = 41;
            this.checkBoxSendMail.Text = "Wyślij e-mail informujący klienta o zarejestrowaniu wpłaty";
            this.checkBoxSendMail.UseVisualStyleBackColor = true;
            // 
            // labelTransactionProcessedComment
            // 
            this.labelTransactionProcessedComment.AutoSize = true;
            this.labelTransactionProcessedComment.Location = new Point(18, 352);
            this.labelTransactionProcessedComment.Name = "labelTransactionProcessedComment";
            this.labelTransactionProcessedComment.Size = new Size(365, 13);
            this.labelTransactionProcessedComment.TabIndex = 40;
            this.labelTransactionProcessedComment.Text = "Przypisz w programie emSzmal notatkę dla rozliczonych operacji wg formatu:";
            // 
            // textBoxTransactionProcessedComment
            // 
            this.textBoxTransactionProcessedComment.Location = new Point(40, 368);
            this.textBoxTransactionProcessedComment.MaxLength = 255;
            this.textBoxTransactionProcessedComment.Name = "textBoxTransactionProcessedComment";
            this.textBoxTransactionProcessedComment.Size = new Size(420, 20);
            this.textBoxTransactionProcessedComment.TabIndex = 39;
            // 
            // checkBoxIgnoreToleranceWhenPaidOnDelivery
            // 
            this.checkBoxIgnoreToleranceWhenPaidOnDelivery.AutoSize = true;
            this.checkBoxIgnoreToleranceWhenPaidOnDelivery.Location = new Point(21, 114);
            this.checkBoxIgnoreToleranceWhenPaidOnDelivery.Name = "checkBoxIgnoreToleranceWhenPaidOnDelivery";
            this.checkBoxIgnoreToleranceWhenPaidOnDelivery.Size = new Size(238, 17);
            this.checkBoxIgnoreToleranceWhenPaidOnDelivery.TabIndex = 38;
            this.checkBoxIgnoreToleranceWhenPaidOnDelivery.Text = "Ignoruj tolerancję dla transakcji za pobraniem";
            this.checkBoxIgnoreToleranceWhenPaidOnDelivery.UseVisualStyleBackColor = true;
            // 
            // checkBoxPaidOnDelivery
            // 
            this.checkBoxPaidOnDelivery.AutoSize = true;
            this.checkBoxPaidOnDelivery.Location = new Point(21, 92);
            this.checkBoxPaidOnDelivery.Name = "checkBoxPaidOnDelivery";
            this.checkBoxPaidOnDelivery.Size = new Size(449, 17);
            this.checkBoxPaidOnDelivery.TabIndex = 37;
            this.checkBoxPaidOnDelivery.Text = "Rozliczaj płatności dla transakcji za pobraniem (wymaga specjalnego statusu zamówienia)";
            this.checkBoxPaidOnDelivery.UseVisualStyleBackColor = true;
            // 
            // labelAssignEmszmalCategory
            // 
            this.labelAssignEmszmalCategory.AutoSize = true;
            this.labelAssignEmszmalCategory.Location = new Point(18, 265);
            this.labelAssignEmszmalCategory.Name = "labelAssignEmszmalCategory";
            this.labelAssignEmszmalCategory.Size = new Size(340, 13);
            this.labelAssignEmszmalCategory.TabIndex = 36;
            this.labelAssignEmszmalCategory.Text = "Przypisz w programie emSzmal podaną grupę dla rozliczonych operacji:";
            // 
            // textBoxAssignTransactionGroupName
            // 
            this.textBoxAssignTransactionGroupName.Location = new Point(40, 283);
            this.textBoxAssignTransactionGroupName.MaxLength = 255;
            this.textBoxAssignTransactionGroupName.Name = "textBoxAssignTransactionGroupName";
            this.textBoxAssignTransactionGroupName.Size = new Size(420, 20);
            this.textBoxAssignTransactionGroupName.TabIndex = 35;
            // 
            // labelToleranceAbove
            // 
            this.labelToleranceAbove.AutoSize = true;
            this.labelToleranceAbove.Location = new Point(18, 20);
            this.labelToleranceAbove.Name = "labelToleranceAbove";
            this.labelToleranceAbove.Size = new Size(102, 13);
            this.labelToleranceAbove.TabIndex = 34;
            this.labelToleranceAbove.Text = "Tolerancja nadpłaty";
            // 
            // numericUpDownToleranceAbove
            // 
            this.numericUpDownToleranceAbove.DecimalPlaces = 2;
            this.numericUpDownToleranceAbove.Location = new Point(126, 16);
            this.numericUpDownToleranceAbove.Name = "numericUpDownToleranceAbove";
            this.numericUpDownToleranceAbove.Size = new Size(66, 20);
            this.numericUpDownToleranceAbove.TabIndex = 33;
            // 
            // labelToleranceBelow
            // 
            this.labelToleranceBelow.AutoSize = true;
            this.labelToleranceBelow.Location = new Point(219, 20);
            this.labelToleranceBelow.Name = "labelToleranceBelow";
            this.labelToleranceBelow.Size = new Size(110, 13);
            this.labelToleranceBelow.TabIndex = 32;
            this.labelToleranceBelow.Text = "Tolerancja niedopłaty";
            // 
            // numericUpDownToleranceBelow
            // 
            this.numericUpDownToleranceBelow.DecimalPlaces = 2;
            this.numericUpDownToleranceBelow.Location = new Point(335, 18);
            this.numericUpDownToleranceBelow.Name = "numericUpDownToleranceBelow";
            this.numericUpDownToleranceBelow.Size = new Size(66, 20);
            this.numericUpDownToleranceBelow.TabIndex = 30;
            // 
            // tabPageBookingRulesSpecific
            // 
            this.tabPageBookingRulesSpecific.Controls.Add(this.checkBoxBookByOrderInvoiceNumber);
            this.tabPageBookingRulesSpecific.Controls.Add(this.checkBoxBookByCustomerEmail);
            this.tabPageBookingRulesSpecific.Controls.Add(this.label3);
            this.tabPageBookingRulesSpecific.Controls.Add(this.textBoxRequiredOrderNumberPrefix);
            this.tabPageBookingRulesSpecific.Controls.Add(this.checkBoxBookOnlyIfOrderNumberIsProvided);
            this.tabPageBookingRulesSpecific.Controls.Add(this.checkBoxBookByOrderNumber);
            this.tabPageBookingRulesSpecific.Controls.Add(this.checkBoxBookByCustomer);
            this.tabPageBookingRulesSpecific.Controls.Add(this.checkBoxBookByDeliveryNumber);
            this.tabPageBookingRulesSpecific.Controls.Add(this.checkBoxBookByCustomerLastname);
            this.tabPageBookingRulesSpecific.Location = new Point(4, 22);
            this.tabPageBookingRulesSpecific.Name = "tabPageBookingRulesSpecific";
            this.tabPageBookingRulesSpecific.Padding = new Padding(3);
            this.tabPageBookingRulesSpecific.Size = new Size(541, 421);
            this.tabPageBookingRulesSpecific.TabIndex = 2;
            this.tabPageBookingRulesSpecific.Text = "Identyfikacja płatności";
            this.tabPageBookingRulesSpecific.UseVisualStyleBackColor = true;
            // 
            // checkBoxBookByOrderInvoiceNumber
            // 
            this.checkBoxBookByOrderInvoiceNumber.AutoSize = true;
            this.checkBoxBookByOrderInvoiceNumber.Location = new Point(21, 162);
            this.checkBoxBookByOrderInvoiceNumber.Name = "checkBoxBookByOrderInvoiceNumber";
            this.checkBoxBookByOrderInvoiceNumber.Size = new Size(136, 17);
            this.checkBoxBookByOrderInvoiceNumber.TabIndex = 17;
            this.checkBoxBookByOrderInvoiceNumber.Text = "Identyfikuj po nr faktury";
            this.checkBoxBookByOrderInvoiceNumber.UseVisualStyleBackColor = true;
            // 
            // checkBoxBookByCustomerEmail
            // 
            this.checkBoxBookByCustomerEmail.AutoSize = true;
            this.checkBoxBookByCustomerEmail.Location = new Point(21, 139);
            this.checkBoxBookByCustomerEmail.Name = "checkBoxBookByCustomerEmail";
            this.checkBoxBookByCustomerEmail.Size = new Size(153, 17);
            this.checkBoxBookByCustomerEmail.TabIndex = 16;
            this.checkBoxBookByCustomerEmail.Text = "Identyfikuj po adresie email";
            this.checkBoxBookByCustomerEmail.UseVisualStyleBackColor = true;
            // 
            // tabPageBookingRulesSections
            // 
            this.tabPageBookingRulesSections.Controls.Add(this.buttonCreateBookingMappings);
            this.tabPageBookingRulesSections.Controls.Add(this.dataGridViewSekcje);
            this.tabPageBookingRulesSections.Location = new Point(4, 22);
            this.tabPageBookingRulesSections.Name = "tabPageBookingRulesSections";
            this.tabPageBookingRulesSections.Padding = new Padding(3);
            this.tabPageBookingRulesSections.Size = new Size(541, 421);
            this.tabPageBookingRulesSections.TabIndex = 5;
            this.tabPageBookingRulesSections.Text = "Statusy zamówień";
            this.tabPageBookingRulesSections.UseVisualStyleBackColor = true;
            // 
            // buttonCreateBookingMappings
            // 
            this.buttonCreateBookingMappings.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.buttonCreateBookingMappings.Location = new Point(6, 319);
            this.buttonCreateBookingMappings.Name = "buttonCreateBookingMappings";
            this.buttonCreateBookingMappings.Size = new Size(158, 23);
            this.buttonCreateBookingMappings.TabIndex = 26;
            this.buttonCreateBookingMappings.Text = "Utwórz nowe mapowanie";
            this.buttonCreateBookingMappings.UseVisualStyleBackColor = true;
            this.buttonCreateBookingMappings.Click += new EventHandler(this.buttonCreateBookingMappings_Click);
            // 
            // dataGridViewSekcje
            // 
            this.dataGridViewSekcje.AllowUserToAddRows = false;
            this.dataGridViewSekcje.AllowUserToDeleteRows = false;
            this.dataGridViewSekcje.AllowUserToResizeRows = false;
            this.dataGridViewSekcje.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.dataGridViewSekcje.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewSekcje.Columns.AddRange(new DataGridViewColumn[] {
            this.BookSection,
            this.IDBefore,
            this.IDAfter});
            this.dataGridViewSekcje.Location = new Point(6, 6);
            this.dataGridViewSekcje.MultiSelect = false;
            this.dataGridViewSekcje.Name = "dataGridViewSekcje";
            this.dataGridViewSekcje.Size = new Size(529, 276);
            this.dataGridViewSekcje.TabIndex = 25;
            // 
            // BookSection
            // 
            this.BookSection.HeaderText = "Rozliczaj";
            this.BookSection.Name = "BookSection";
            this.BookSection.Width = 50;
            // 
            // IDBefore
            // 
            this.IDBefore.HeaderText = "Status przed rozliczeniem";
            this.IDBefore.Name = "IDBefore";
            this.IDBefore.ReadOnly = true;
            this.IDBefore.Width = 210;
            // 
            // IDAfter
            // 
            this.IDAfter.DataPropertyName = "IDAfter";
            this.IDAfter.HeaderText = "Status po rozliczeniu";
            this.IDAfter.Name = "IDAfter";
            this.IDAfter.Width = 210;
            // 
            // checkBoxLogDebug
            // 
            this.checkBoxLogDebug.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.checkBoxLogDebug.AutoSize = true;
            this.checkBoxLogDebug.Location = new Point(230, 474);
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
            this.ClientSize = new Size(572, 505);
            this.Controls.Add(this.checkBoxLogDebug);
            this.Controls.Add(this.tabControlConfig);
            this.Controls.Add(this.buttonOK);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormNotifySettings";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Rozliczanie zamówień w OpenCart - Konfiguracja";
            this.Load += new EventHandler(this.FormNotifySettings_Load);
            this.groupBoxSelloSettings.ResumeLayout(false);
            this.groupBoxSelloSettings.PerformLayout();
            this.tabControlConfig.ResumeLayout(false);
            this.tabPageAPI.ResumeLayout(false);
            this.tabPageBookingRulesCommon.ResumeLayout(false);
            this.tabPageBookingRulesCommon.PerformLayout();
            ((ISupportInitialize)(this.numericUpDownToleranceAbove)).EndInit();
            ((ISupportInitialize)(this.numericUpDownToleranceBelow)).EndInit();
            this.tabPageBookingRulesSpecific.ResumeLayout(false);
            this.tabPageBookingRulesSpecific.PerformLayout();
            this.tabPageBookingRulesSections.ResumeLayout(false);
            ((ISupportInitialize)(this.dataGridViewSekcje)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
