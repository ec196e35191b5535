namespace dorvaRel
{
    partial class FormNotifySettings
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Label labelToleranceBelow;
        private System.Windows.Forms.NumericUpDown numericUpDownToleranceBelow;
        private System.Windows.Forms.NumericUpDown numericUpDownToleranceAbove;
        private System.Windows.Forms.Label labelToleranceAbove;
        private System.Windows.Forms.Label labelAssignEmszmalCategory;
        private System.Windows.Forms.TextBox textBoxAssignTransactionGroupName;
        private System.Windows.Forms.CheckBox checkBoxBookByOrderNumber;
        private System.Windows.Forms.CheckBox checkBoxBookOnlyIfOrderNumberIsProvided;
        private System.Windows.Forms.CheckBox checkBoxBookByCustomer;
        private System.Windows.Forms.GroupBox groupBoxSelloSettings;
        private System.Windows.Forms.Label labelTransactionProcessedComment;
        private System.Windows.Forms.TextBox textBoxTransactionProcessedComment;
        private System.Windows.Forms.CheckBox checkBoxBookByCustomerLastname;
        private System.Windows.Forms.TabControl tabControlConfig;
        private System.Windows.Forms.TabPage tabPageAPI;
        private System.Windows.Forms.TabPage tabPageBookingRulesCommon;
        private System.Windows.Forms.TabPage tabPageBookingRulesSpecific;
        private System.Windows.Forms.CheckBox checkBoxLogDebug;
        private System.Windows.Forms.Label labelAssignTransactionStatusName;
        private System.Windows.Forms.TextBox textBoxAssignTransactionStatusName;
        private System.Windows.Forms.Button buttonConnectionTest;
        private System.Windows.Forms.TextBox textBoxAPIUrl;
        private System.Windows.Forms.Label labelAPIUrl;
        private System.Windows.Forms.Label labelBookingPeriodInDays;
        private System.Windows.Forms.ComboBox comboBoxBookingPeriodInDays;
        private System.Windows.Forms.TextBox textBoxAPIKey;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label labelAllowedOrderNumberPrefixes;
        private System.Windows.Forms.TextBox textBoxAllowedOrderNumberPrefixes;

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
            this.textBoxAPIKey = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxAPIUrl = new System.Windows.Forms.TextBox();
            this.labelAPIUrl = new System.Windows.Forms.Label();
            this.tabControlConfig = new System.Windows.Forms.TabControl();
            this.tabPageAPI = new System.Windows.Forms.TabPage();
            this.buttonConnectionTest = new System.Windows.Forms.Button();
            this.tabPageBookingRulesCommon = new System.Windows.Forms.TabPage();
            this.labelAllowedOrderNumberPrefixes = new System.Windows.Forms.Label();
            this.textBoxAllowedOrderNumberPrefixes = new System.Windows.Forms.TextBox();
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
            this.tabPageBookingRulesCommon.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownToleranceAbove)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownToleranceBelow)).BeginInit();
            this.tabPageBookingRulesSpecific.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.Location = new System.Drawing.Point(633, 478);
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
            this.checkBoxBookByOrderNumber.Location = new System.Drawing.Point(20, 85);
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
            this.checkBoxBookByCustomerLastname.Location = new System.Drawing.Point(20, 57);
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
            this.checkBoxBookOnlyIfOrderNumberIsProvided.Location = new System.Drawing.Point(20, 149);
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
            this.checkBoxBookByCustomer.Location = new System.Drawing.Point(20, 28);
            this.checkBoxBookByCustomer.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxBookByCustomer.Name = "checkBoxBookByCustomer";
            this.checkBoxBookByCustomer.Size = new System.Drawing.Size(240, 21);
            this.checkBoxBookByCustomer.TabIndex = 0;
            this.checkBoxBookByCustomer.Text = "Identyfikuj po nazwie kontrahenta";
            this.checkBoxBookByCustomer.UseVisualStyleBackColor = true;
            // 
            // groupBoxSelloSettings
            // 
            this.groupBoxSelloSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxSelloSettings.Controls.Add(this.textBoxAPIKey);
            this.groupBoxSelloSettings.Controls.Add(this.label1);
            this.groupBoxSelloSettings.Controls.Add(this.textBoxAPIUrl);
            this.groupBoxSelloSettings.Controls.Add(this.labelAPIUrl);
            this.groupBoxSelloSettings.Location = new System.Drawing.Point(8, 7);
            this.groupBoxSelloSettings.Margin = new System.Windows.Forms.Padding(4);
            this.groupBoxSelloSettings.Name = "groupBoxSelloSettings";
            this.groupBoxSelloSettings.Padding = new System.Windows.Forms.Padding(4);
            this.groupBoxSelloSettings.Size = new System.Drawing.Size(695, 111);
            this.groupBoxSelloSettings.TabIndex = 9;
            this.groupBoxSelloSettings.TabStop = false;
            this.groupBoxSelloSettings.Text = "Ustawienia API";
            // 
            // textBoxAPIKey
            // 
            this.textBoxAPIKey.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxAPIKey.Location = new System.Drawing.Point(139, 60);
            this.textBoxAPIKey.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxAPIKey.Name = "textBoxAPIKey";
            this.textBoxAPIKey.Size = new System.Drawing.Size(533, 22);
            this.textBoxAPIKey.TabIndex = 5;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(19, 64);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(67, 17);
            this.label1.TabIndex = 4;
            this.label1.Text = "Klucz API";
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
            this.tabControlConfig.Size = new System.Drawing.Size(721, 449);
            this.tabControlConfig.TabIndex = 12;
            // 
            // tabPageAPI
            // 
            this.tabPageAPI.Controls.Add(this.buttonConnectionTest);
            this.tabPageAPI.Controls.Add(this.groupBoxSelloSettings);
            this.tabPageAPI.Location = new System.Drawing.Point(4, 25);
            this.tabPageAPI.Margin = new System.Windows.Forms.Padding(4);
            this.tabPageAPI.Name = "tabPageAPI";
            this.tabPageAPI.Padding = new System.Windows.Forms.Padding(4);
            this.tabPageAPI.Size = new System.Drawing.Size(713, 420);
            this.tabPageAPI.TabIndex = 0;
            this.tabPageAPI.Text = "Ustawienia API";
            this.tabPageAPI.UseVisualStyleBackColor = true;
            // 
            // buttonConnectionTest
            // 
            this.buttonConnectionTest.Location = new System.Drawing.Point(8, 138);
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
            this.tabPageBookingRulesCommon.Size = new System.Drawing.Size(713, 420);
            this.tabPageBookingRulesCommon.TabIndex = 1;
            this.tabPageBookingRulesCommon.Text = "Ustawienia rozliczeń";
            this.tabPageBookingRulesCommon.UseVisualStyleBackColor = true;
            // 
            // labelAllowedOrderNumberPrefixes
            // 
            this.labelAllowedOrderNumberPrefixes.AutoSize = true;
            this.labelAllowedOrderNumberPrefixes.Location = new System.Drawing.Point(27, 117);
            this.labelAllowedOrderNumberPrefixes.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelAllowedOrderNumberPrefixes.Name = "labelAllowedOrderNumberPrefixes";
            this.labelAllowedOrderNumberPrefixes.Size = new System.Drawing.Size(260, 17);
            this.labelAllowedOrderNumberPrefixes.TabIndex = 62;
            this.labelAllowedOrderNumberPrefixes.Text = "Dozwolone prefiksy faktur (opcjonalnie):";
            // 
            // textBoxAllowedOrderNumberPrefixes
            // 
            this.textBoxAllowedOrderNumberPrefixes.Location = new System.Drawing.Point(296, 113);
            this.textBoxAllowedOrderNumberPrefixes.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxAllowedOrderNumberPrefixes.Name = "textBoxAllowedOrderNumberPrefixes";
            this.textBoxAllowedOrderNumberPrefixes.Size = new System.Drawing.Size(316, 22);
            this.textBoxAllowedOrderNumberPrefixes.TabIndex = 61;
            // 
            // labelBookingPeriodInDays
            // 
            this.labelBookingPeriodInDays.AutoSize = true;
            this.labelBookingPeriodInDays.Location = new System.Drawing.Point(25, 73);
            this.labelBookingPeriodInDays.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelBookingPeriodInDays.Name = "labelBookingPeriodInDays";
            this.labelBookingPeriodInDays.Size = new System.Drawing.Size(216, 17);
            this.labelBookingPeriodInDays.TabIndex = 51;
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
            "60",
            "90"});
            this.comboBoxBookingPeriodInDays.Location = new System.Drawing.Point(248, 69);
            this.comboBoxBookingPeriodInDays.Margin = new System.Windows.Forms.Padding(4);
            this.comboBoxBookingPeriodInDays.Name = "comboBoxBookingPeriodInDays";
            this.comboBoxBookingPeriodInDays.Size = new System.Drawing.Size(160, 24);
            this.comboBoxBookingPeriodInDays.TabIndex = 50;
            // 
            // labelAssignTransactionStatusName
            // 
            this.labelAssignTransactionStatusName.AutoSize = true;
            this.labelAssignTransactionStatusName.Location = new System.Drawing.Point(24, 209);
            this.labelAssignTransactionStatusName.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelAssignTransactionStatusName.Name = "labelAssignTransactionStatusName";
            this.labelAssignTransactionStatusName.Size = new System.Drawing.Size(459, 17);
            this.labelAssignTransactionStatusName.TabIndex = 49;
            this.labelAssignTransactionStatusName.Text = "Przypisz w programie emSzmal podany status dla rozliczonych operacji:";
            // 
            // textBoxAssignTransactionStatusName
            // 
            this.textBoxAssignTransactionStatusName.Location = new System.Drawing.Point(53, 231);
            this.textBoxAssignTransactionStatusName.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxAssignTransactionStatusName.MaxLength = 255;
            this.textBoxAssignTransactionStatusName.Name = "textBoxAssignTransactionStatusName";
            this.textBoxAssignTransactionStatusName.Size = new System.Drawing.Size(559, 22);
            this.textBoxAssignTransactionStatusName.TabIndex = 48;
            // 
            // labelTransactionProcessedComment
            // 
            this.labelTransactionProcessedComment.AutoSize = true;
            this.labelTransactionProcessedComment.Location = new System.Drawing.Point(24, 270);
            this.labelTransactionProcessedComment.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelTransactionProcessedComment.Name = "labelTransactionProcessedComment";
            this.labelTransactionProcessedComment.Size = new System.Drawing.Size(490, 17);
            this.labelTransactionProcessedComment.TabIndex = 46;
            this.labelTransactionProcessedComment.Text = "Przypisz w programie emSzmal notatkę dla rozliczonych operacji wg formatu:";
            // 
            // textBoxTransactionProcessedComment
            // 
            this.textBoxTransactionProcessedComment.Location = new System.Drawing.Point(53, 289);
            this.textBoxTransactionProcessedComment.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxTransactionProcessedComment.MaxLength = 255;
            this.textBoxTransactionProcessedComment.Name = "textBoxTransactionProcessedComment";
            this.textBoxTransactionProcessedComment.Size = new System.Drawing.Size(559, 22);
            this.textBoxTransactionProcessedComment.TabIndex = 45;
            // 
            // labelAssignEmszmalCategory
            // 
            this.labelAssignEmszmalCategory.AutoSize = true;
            this.labelAssignEmszmalCategory.Location = new System.Drawing.Point(24, 159);
            this.labelAssignEmszmalCategory.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelAssignEmszmalCategory.Name = "labelAssignEmszmalCategory";
            this.labelAssignEmszmalCategory.Size = new System.Drawing.Size(459, 17);
            this.labelAssignEmszmalCategory.TabIndex = 44;
            this.labelAssignEmszmalCategory.Text = "Przypisz w programie emSzmal podaną grupę dla rozliczonych operacji:";
            // 
            // textBoxAssignTransactionGroupName
            // 
            this.textBoxAssignTransactionGroupName.Location = new System.Drawing.Point(53, 181);
            this.textBoxAssignTransactionGroupName.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxAssignTransactionGroupName.MaxLength = 255;
            this.textBoxAssignTransactionGroupName.Name = "textBoxAssignTransactionGroupName";
            this.textBoxAssignTransactionGroupName.Size = new System.Drawing.Size(559, 22);
            this.textBoxAssignTransactionGroupName.TabIndex = 43;
            // 
            // labelToleranceAbove
            // 
            this.labelToleranceAbove.AutoSize = true;
            this.labelToleranceAbove.Location = new System.Drawing.Point(24, 30);
            this.labelToleranceAbove.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelToleranceAbove.Name = "labelToleranceAbove";
            this.labelToleranceAbove.Size = new System.Drawing.Size(133, 17);
            this.labelToleranceAbove.TabIndex = 42;
            this.labelToleranceAbove.Text = "Tolerancja nadpłaty";
            // 
            // numericUpDownToleranceAbove
            // 
            this.numericUpDownToleranceAbove.DecimalPlaces = 2;
            this.numericUpDownToleranceAbove.Location = new System.Drawing.Point(168, 27);
            this.numericUpDownToleranceAbove.Margin = new System.Windows.Forms.Padding(4);
            this.numericUpDownToleranceAbove.Name = "numericUpDownToleranceAbove";
            this.numericUpDownToleranceAbove.Size = new System.Drawing.Size(88, 22);
            this.numericUpDownToleranceAbove.TabIndex = 41;
            // 
            // labelToleranceBelow
            // 
            this.labelToleranceBelow.AutoSize = true;
            this.labelToleranceBelow.Location = new System.Drawing.Point(292, 30);
            this.labelToleranceBelow.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelToleranceBelow.Name = "labelToleranceBelow";
            this.labelToleranceBelow.Size = new System.Drawing.Size(144, 17);
            this.labelToleranceBelow.TabIndex = 40;
            this.labelToleranceBelow.Text = "Tolerancja niedopłaty";
            // 
            // numericUpDownToleranceBelow
            // 
            this.numericUpDownToleranceBelow.DecimalPlaces = 2;
            this.numericUpDownToleranceBelow.Location = new System.Drawing.Point(447, 27);
            this.numericUpDownToleranceBelow.Margin = new System.Windows.Forms.Padding(4);
            this.numericUpDownToleranceBelow.Name = "numericUpDownToleranceBelow";
            this.numericUpDownToleranceBelow.Size = new System.Drawing.Size(88, 22);
            this.numericUpDownToleranceBelow.TabIndex = 38;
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
            this.tabPageBookingRulesSpecific.Size = new System.Drawing.Size(713, 420);
            this.tabPageBookingRulesSpecific.TabIndex = 2;
            this.tabPageBookingRulesSpecific.Text = "Identyfikacja płatności";
            this.tabPageBookingRulesSpecific.UseVisualStyleBackColor = true;
            // 
            // checkBoxLogDebug
            // 
            this.checkBoxLogDebug.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.checkBoxLogDebug.AutoSize = true;
            this.checkBoxLogDebug.Location = new System.Drawing.Point(304, 482);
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
            this.ClientSize = new System.Drawing.Size(752, 521);
            this.Controls.Add(this.checkBoxLogDebug);
            this.Controls.Add(this.tabControlConfig);
            this.Controls.Add(this.buttonOK);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormNotifySettings";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Rozliczanie faktur w InFakt.pl - Konfiguracja";
            this.Load += new System.EventHandler(this.FormNotifySettings_Load);
            this.groupBoxSelloSettings.ResumeLayout(false);
            this.groupBoxSelloSettings.PerformLayout();
            this.tabControlConfig.ResumeLayout(false);
            this.tabPageAPI.ResumeLayout(false);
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
