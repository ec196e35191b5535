namespace dorvaRel
{
    partial class FormNotifySettings
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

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
            this.labelBookingPeriodInDays = new System.Windows.Forms.Label();
            this.comboBoxBookingPeriodInDays = new System.Windows.Forms.ComboBox();
            this.labelAssignTransactionStatusName = new System.Windows.Forms.Label();
            this.textBoxAssignTransactionStatusName = new System.Windows.Forms.TextBox();
            this.checkBoxBookUnrecognizedPayments = new System.Windows.Forms.CheckBox();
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
            this.buttonOK.Location = new System.Drawing.Point(633, 539);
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
            this.checkBoxBookByOrderNumber.Location = new System.Drawing.Point(20, 80);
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
            this.checkBoxBookByCustomerLastname.Location = new System.Drawing.Point(20, 52);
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
            this.checkBoxBookOnlyIfOrderNumberIsProvided.Location = new System.Drawing.Point(20, 148);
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
            this.checkBoxBookByCustomer.Location = new System.Drawing.Point(20, 27);
            this.checkBoxBookByCustomer.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.checkBoxBookByCustomer.Name = "checkBoxBookByCustomer";
            this.checkBoxBookByCustomer.Size = new System.Drawing.Size(240, 21);
            this.checkBoxBookByCustomer.TabIndex = 0;
            this.checkBoxBookByCustomer.Text = "Identyfikuj po nazwie kontrahenta";
            this.checkBoxBookByCustomer.UseVisualStyleBackColor = true;
            // 
            // groupBoxSelloSettings
            // 
            this.groupBoxSelloSettings.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxSelloSettings.Controls.Add(this.textBoxAPIUrl);
            this.groupBoxSelloSettings.Controls.Add(this.labelAPIUrl);
            this.groupBoxSelloSettings.Location = new System.Drawing.Point(8, 7);
            this.groupBoxSelloSettings.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.groupBoxSelloSettings.Name = "groupBoxSelloSettings";
            this.groupBoxSelloSettings.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.groupBoxSelloSettings.Size = new System.Drawing.Size(695, 70);
            this.groupBoxSelloSettings.TabIndex = 9;
            this.groupBoxSelloSettings.TabStop = false;
            this.groupBoxSelloSettings.Text = "Ustawienia API";
            // 
            // textBoxAPIUrl
            // 
            this.textBoxAPIUrl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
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
            this.tabControlConfig.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControlConfig.Controls.Add(this.tabPageAPI);
            this.tabControlConfig.Controls.Add(this.tabPageBookingRulesCommon);
            this.tabControlConfig.Controls.Add(this.tabPageBookingRulesSpecific);
            this.tabControlConfig.Location = new System.Drawing.Point(16, 15);
            this.tabControlConfig.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tabControlConfig.Name = "tabControlConfig";
            this.tabControlConfig.SelectedIndex = 0;
            this.tabControlConfig.Size = new System.Drawing.Size(721, 511);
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
            this.tabPageAPI.Size = new System.Drawing.Size(713, 482);
            this.tabPageAPI.TabIndex = 0;
            this.tabPageAPI.Text = "Ustawienia API";
            this.tabPageAPI.UseVisualStyleBackColor = true;
            // 
            // groupBoxUwierzytelnianie
            // 
            this.groupBoxUwierzytelnianie.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxUwierzytelnianie.Controls.Add(this.labelAuthPassword);
            this.groupBoxUwierzytelnianie.Controls.Add(this.labelAuthLogin);
            this.groupBoxUwierzytelnianie.Controls.Add(this.textBoxAuthPassword);
            this.groupBoxUwierzytelnianie.Controls.Add(this.textBoxAuthLogin);
            this.groupBoxUwierzytelnianie.Location = new System.Drawing.Point(9, 97);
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
            this.labelAuthPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.labelAuthPassword.AutoSize = true;
            this.labelAuthPassword.Location = new System.Drawing.Point(21, 71);
            this.labelAuthPassword.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelAuthPassword.Name = "labelAuthPassword";
            this.labelAuthPassword.Size = new System.Drawing.Size(89, 17);
            this.labelAuthPassword.TabIndex = 3;
            this.labelAuthPassword.Text = "Hasło do API";
            // 
            // labelAuthLogin
            // 
            this.labelAuthLogin.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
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
            this.textBoxAuthPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxAuthPassword.Location = new System.Drawing.Point(137, 71);
            this.textBoxAuthPassword.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.textBoxAuthPassword.Name = "textBoxAuthPassword";
            this.textBoxAuthPassword.PasswordChar = '*';
            this.textBoxAuthPassword.Size = new System.Drawing.Size(533, 22);
            this.textBoxAuthPassword.TabIndex = 1;
            // 
            // textBoxAuthLogin
            // 
            this.textBoxAuthLogin.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxAuthLogin.Location = new System.Drawing.Point(137, 25);
            this.textBoxAuthLogin.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.textBoxAuthLogin.Name = "textBoxAuthLogin";
            this.textBoxAuthLogin.Size = new System.Drawing.Size(533, 22);
            this.textBoxAuthLogin.TabIndex = 0;
            // 
            // buttonConnectionTest
            // 
            this.buttonConnectionTest.Location = new System.Drawing.Point(9, 226);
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
            this.tabPageBookingRulesCommon.Controls.Add(this.labelAllowedOrderNumberPrefixes);
            this.tabPageBookingRulesCommon.Controls.Add(this.textBoxAllowedOrderNumberPrefixes);
            this.tabPageBookingRulesCommon.Controls.Add(this.labelBookingPeriodInDays);
            this.tabPageBookingRulesCommon.Controls.Add(this.comboBoxBookingPeriodInDays);
            this.tabPageBookingRulesCommon.Controls.Add(this.labelAssignTransactionStatusName);
            this.tabPageBookingRulesCommon.Controls.Add(this.textBoxAssignTransactionStatusName);
            this.tabPageBookingRulesCommon.Controls.Add(this.checkBoxBookUnrecognizedPayments);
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
            this.tabPageBookingRulesCommon.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tabPageBookingRulesCommon.Name = "tabPageBookingRulesCommon";
            this.tabPageBookingRulesCommon.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tabPageBookingRulesCommon.Size = new System.Drawing.Size(713, 482);
            this.tabPageBookingRulesCommon.TabIndex = 1;
            this.tabPageBookingRulesCommon.Text = "Ustawienia rozliczeń";
            this.tabPageBookingRulesCommon.UseVisualStyleBackColor = true;
            // 
            // labelAllowedOrderNumberPrefixes
            // 
            this.labelAllowedOrderNumberPrefixes.AutoSize = true;
            this.labelAllowedOrderNumberPrefixes.Location = new System.Drawing.Point(35, 121);
            this.labelAllowedOrderNumberPrefixes.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelAllowedOrderNumberPrefixes.Name = "labelAllowedOrderNumberPrefixes";
            this.labelAllowedOrderNumberPrefixes.Size = new System.Drawing.Size(260, 17);
            this.labelAllowedOrderNumberPrefixes.TabIndex = 80;
            this.labelAllowedOrderNumberPrefixes.Text = "Dozwolone prefiksy faktur (opcjonalnie):";
            // 
            // textBoxAllowedOrderNumberPrefixes
            // 
            this.textBoxAllowedOrderNumberPrefixes.Location = new System.Drawing.Point(307, 117);
            this.textBoxAllowedOrderNumberPrefixes.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.textBoxAllowedOrderNumberPrefixes.Name = "textBoxAllowedOrderNumberPrefixes";
            this.textBoxAllowedOrderNumberPrefixes.Size = new System.Drawing.Size(316, 22);
            this.textBoxAllowedOrderNumberPrefixes.TabIndex = 79;
            // 
            // labelBookingPeriodInDays
            // 
            this.labelBookingPeriodInDays.AutoSize = true;
            this.labelBookingPeriodInDays.Location = new System.Drawing.Point(35, 75);
            this.labelBookingPeriodInDays.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelBookingPeriodInDays.Name = "labelBookingPeriodInDays";
            this.labelBookingPeriodInDays.Size = new System.Drawing.Size(216, 17);
            this.labelBookingPeriodInDays.TabIndex = 78;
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
            this.comboBoxBookingPeriodInDays.Location = new System.Drawing.Point(251, 71);
            this.comboBoxBookingPeriodInDays.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.comboBoxBookingPeriodInDays.Name = "comboBoxBookingPeriodInDays";
            this.comboBoxBookingPeriodInDays.Size = new System.Drawing.Size(160, 24);
            this.comboBoxBookingPeriodInDays.TabIndex = 77;
            // 
            // labelAssignTransactionStatusName
            // 
            this.labelAssignTransactionStatusName.AutoSize = true;
            this.labelAssignTransactionStatusName.Location = new System.Drawing.Point(35, 281);
            this.labelAssignTransactionStatusName.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelAssignTransactionStatusName.Name = "labelAssignTransactionStatusName";
            this.labelAssignTransactionStatusName.Size = new System.Drawing.Size(459, 17);
            this.labelAssignTransactionStatusName.TabIndex = 76;
            this.labelAssignTransactionStatusName.Text = "Przypisz w programie emSzmal podany status dla rozliczonych operacji:";
            // 
            // textBoxAssignTransactionStatusName
            // 
            this.textBoxAssignTransactionStatusName.Location = new System.Drawing.Point(64, 303);
            this.textBoxAssignTransactionStatusName.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.textBoxAssignTransactionStatusName.MaxLength = 255;
            this.textBoxAssignTransactionStatusName.Name = "textBoxAssignTransactionStatusName";
            this.textBoxAssignTransactionStatusName.Size = new System.Drawing.Size(559, 22);
            this.textBoxAssignTransactionStatusName.TabIndex = 75;
            // 
            // checkBoxBookUnrecognizedPayments
            // 
            this.checkBoxBookUnrecognizedPayments.AutoSize = true;
            this.checkBoxBookUnrecognizedPayments.Location = new System.Drawing.Point(39, 191);
            this.checkBoxBookUnrecognizedPayments.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.checkBoxBookUnrecognizedPayments.Name = "checkBoxBookUnrecognizedPayments";
            this.checkBoxBookUnrecognizedPayments.Size = new System.Drawing.Size(276, 21);
            this.checkBoxBookUnrecognizedPayments.TabIndex = 74;
            this.checkBoxBookUnrecognizedPayments.Text = "Importuj także nierozpoznane płatności";
            this.checkBoxBookUnrecognizedPayments.UseVisualStyleBackColor = true;
            // 
            // checkBoxMarkTransactionAsPaid
            // 
            this.checkBoxMarkTransactionAsPaid.AutoSize = true;
            this.checkBoxMarkTransactionAsPaid.Enabled = false;
            this.checkBoxMarkTransactionAsPaid.Location = new System.Drawing.Point(39, 162);
            this.checkBoxMarkTransactionAsPaid.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.checkBoxMarkTransactionAsPaid.Name = "checkBoxMarkTransactionAsPaid";
            this.checkBoxMarkTransactionAsPaid.Size = new System.Drawing.Size(387, 21);
            this.checkBoxMarkTransactionAsPaid.TabIndex = 73;
            this.checkBoxMarkTransactionAsPaid.Text = "Oznacz fakturę jako \"opłaconą\" po zaksięgowaniu wpłaty";
            this.checkBoxMarkTransactionAsPaid.UseVisualStyleBackColor = true;
            // 
            // labelTransactionProcessedComment
            // 
            this.labelTransactionProcessedComment.AutoSize = true;
            this.labelTransactionProcessedComment.Location = new System.Drawing.Point(35, 331);
            this.labelTransactionProcessedComment.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelTransactionProcessedComment.Name = "labelTransactionProcessedComment";
            this.labelTransactionProcessedComment.Size = new System.Drawing.Size(490, 17);
            this.labelTransactionProcessedComment.TabIndex = 71;
            this.labelTransactionProcessedComment.Text = "Przypisz w programie emSzmal notatkę dla rozliczonych operacji wg formatu:";
            // 
            // textBoxTransactionProcessedComment
            // 
            this.textBoxTransactionProcessedComment.Location = new System.Drawing.Point(64, 351);
            this.textBoxTransactionProcessedComment.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.textBoxTransactionProcessedComment.MaxLength = 255;
            this.textBoxTransactionProcessedComment.Name = "textBoxTransactionProcessedComment";
            this.textBoxTransactionProcessedComment.Size = new System.Drawing.Size(559, 22);
            this.textBoxTransactionProcessedComment.TabIndex = 70;
            // 
            // labelAssignEmszmalCategory
            // 
            this.labelAssignEmszmalCategory.AutoSize = true;
            this.labelAssignEmszmalCategory.Location = new System.Drawing.Point(35, 225);
            this.labelAssignEmszmalCategory.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelAssignEmszmalCategory.Name = "labelAssignEmszmalCategory";
            this.labelAssignEmszmalCategory.Size = new System.Drawing.Size(459, 17);
            this.labelAssignEmszmalCategory.TabIndex = 69;
            this.labelAssignEmszmalCategory.Text = "Przypisz w programie emSzmal podaną grupę dla rozliczonych operacji:";
            // 
            // textBoxAssignTransactionGroupName
            // 
            this.textBoxAssignTransactionGroupName.Location = new System.Drawing.Point(64, 247);
            this.textBoxAssignTransactionGroupName.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.textBoxAssignTransactionGroupName.MaxLength = 255;
            this.textBoxAssignTransactionGroupName.Name = "textBoxAssignTransactionGroupName";
            this.textBoxAssignTransactionGroupName.Size = new System.Drawing.Size(559, 22);
            this.textBoxAssignTransactionGroupName.TabIndex = 68;
            // 
            // labelToleranceAbove
            // 
            this.labelToleranceAbove.AutoSize = true;
            this.labelToleranceAbove.Location = new System.Drawing.Point(35, 37);
            this.labelToleranceAbove.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelToleranceAbove.Name = "labelToleranceAbove";
            this.labelToleranceAbove.Size = new System.Drawing.Size(133, 17);
            this.labelToleranceAbove.TabIndex = 67;
            this.labelToleranceAbove.Text = "Tolerancja nadpłaty";
            // 
            // numericUpDownToleranceAbove
            // 
            this.numericUpDownToleranceAbove.DecimalPlaces = 2;
            this.numericUpDownToleranceAbove.Location = new System.Drawing.Point(189, 32);
            this.numericUpDownToleranceAbove.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.numericUpDownToleranceAbove.Name = "numericUpDownToleranceAbove";
            this.numericUpDownToleranceAbove.Size = new System.Drawing.Size(88, 22);
            this.numericUpDownToleranceAbove.TabIndex = 66;
            // 
            // labelToleranceBelow
            // 
            this.labelToleranceBelow.AutoSize = true;
            this.labelToleranceBelow.Location = new System.Drawing.Point(303, 37);
            this.labelToleranceBelow.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelToleranceBelow.Name = "labelToleranceBelow";
            this.labelToleranceBelow.Size = new System.Drawing.Size(144, 17);
            this.labelToleranceBelow.TabIndex = 65;
            this.labelToleranceBelow.Text = "Tolerancja niedopłaty";
            // 
            // numericUpDownToleranceBelow
            // 
            this.numericUpDownToleranceBelow.DecimalPlaces = 2;
            this.numericUpDownToleranceBelow.Location = new System.Drawing.Point(457, 32);
            this.numericUpDownToleranceBelow.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.numericUpDownToleranceBelow.Name = "numericUpDownToleranceBelow";
            this.numericUpDownToleranceBelow.Size = new System.Drawing.Size(88, 22);
            this.numericUpDownToleranceBelow.TabIndex = 63;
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
            this.tabPageBookingRulesSpecific.Size = new System.Drawing.Size(713, 482);
            this.tabPageBookingRulesSpecific.TabIndex = 2;
            this.tabPageBookingRulesSpecific.Text = "Identyfikacja płatności";
            this.tabPageBookingRulesSpecific.UseVisualStyleBackColor = true;
            // 
            // checkBoxLogDebug
            // 
            this.checkBoxLogDebug.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.checkBoxLogDebug.AutoSize = true;
            this.checkBoxLogDebug.Location = new System.Drawing.Point(304, 544);
            this.checkBoxLogDebug.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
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
            this.ClientSize = new System.Drawing.Size(752, 582);
            this.Controls.Add(this.checkBoxLogDebug);
            this.Controls.Add(this.tabControlConfig);
            this.Controls.Add(this.buttonOK);
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormNotifySettings";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Rozliczanie faktur w Systim.pl - Konfiguracja";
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
        private System.Windows.Forms.Label labelAllowedOrderNumberPrefixes;
        private System.Windows.Forms.TextBox textBoxAllowedOrderNumberPrefixes;
        private System.Windows.Forms.Label labelBookingPeriodInDays;
        private System.Windows.Forms.ComboBox comboBoxBookingPeriodInDays;
        private System.Windows.Forms.Label labelAssignTransactionStatusName;
        private System.Windows.Forms.TextBox textBoxAssignTransactionStatusName;
        private System.Windows.Forms.CheckBox checkBoxBookUnrecognizedPayments;
        private System.Windows.Forms.CheckBox checkBoxMarkTransactionAsPaid;
        private System.Windows.Forms.Label labelTransactionProcessedComment;
        private System.Windows.Forms.TextBox textBoxTransactionProcessedComment;
        private System.Windows.Forms.Label labelAssignEmszmalCategory;
        private System.Windows.Forms.TextBox textBoxAssignTransactionGroupName;
        private System.Windows.Forms.Label labelToleranceAbove;
        private System.Windows.Forms.NumericUpDown numericUpDownToleranceAbove;
        private System.Windows.Forms.Label labelToleranceBelow;
        private System.Windows.Forms.NumericUpDown numericUpDownToleranceBelow;
    }
}
