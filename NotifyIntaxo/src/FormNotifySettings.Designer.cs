namespace dorvaRel
{
    partial class FormNotifySettings
    {
        /// <summary>
        /// Wymagana zmienna projektanta.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Wyczyść wszystkie używane zasoby.
        /// </summary>
        /// <param name="disposing">prawda, jeżeli zarządzane zasoby powinny zostać zlikwidowane; Fałsz w przeciwnym wypadku.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Kod generowany przez Projektanta składników

        /// <summary>
        /// Metoda wymagana do obsługi projektanta — nie należy modyfikować 
        /// jej zawartości w edytorze kodu.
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
            this.buttonOK.Location = new System.Drawing.Point(475, 424);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 7;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // checkBoxBookByOrderNumber
            // 
            this.checkBoxBookByOrderNumber.AutoSize = true;
            this.checkBoxBookByOrderNumber.Location = new System.Drawing.Point(18, 67);
            this.checkBoxBookByOrderNumber.Name = "checkBoxBookByOrderNumber";
            this.checkBoxBookByOrderNumber.Size = new System.Drawing.Size(167, 17);
            this.checkBoxBookByOrderNumber.TabIndex = 5;
            this.checkBoxBookByOrderNumber.Text = "Identyfikuj po numerze faktury";
            this.checkBoxBookByOrderNumber.UseVisualStyleBackColor = true;
            // 
            // checkBoxBookByCustomerLastname
            // 
            this.checkBoxBookByCustomerLastname.AutoSize = true;
            this.checkBoxBookByCustomerLastname.Location = new System.Drawing.Point(18, 44);
            this.checkBoxBookByCustomerLastname.Name = "checkBoxBookByCustomerLastname";
            this.checkBoxBookByCustomerLastname.Size = new System.Drawing.Size(136, 17);
            this.checkBoxBookByCustomerLastname.TabIndex = 2;
            this.checkBoxBookByCustomerLastname.Text = "Identyfikuj po nazwisku";
            this.checkBoxBookByCustomerLastname.UseVisualStyleBackColor = true;
            // 
            // checkBoxBookOnlyIfOrderNumberIsProvided
            // 
            this.checkBoxBookOnlyIfOrderNumberIsProvided.AutoSize = true;
            this.checkBoxBookOnlyIfOrderNumberIsProvided.Location = new System.Drawing.Point(18, 119);
            this.checkBoxBookOnlyIfOrderNumberIsProvided.Name = "checkBoxBookOnlyIfOrderNumberIsProvided";
            this.checkBoxBookOnlyIfOrderNumberIsProvided.Size = new System.Drawing.Size(268, 17);
            this.checkBoxBookOnlyIfOrderNumberIsProvided.TabIndex = 1;
            this.checkBoxBookOnlyIfOrderNumberIsProvided.Text = "Wymagaj podania numeru faktury w tytule przelewu";
            this.checkBoxBookOnlyIfOrderNumberIsProvided.UseVisualStyleBackColor = true;
            // 
            // checkBoxBookByCustomer
            // 
            this.checkBoxBookByCustomer.AutoSize = true;
            this.checkBoxBookByCustomer.Location = new System.Drawing.Point(18, 21);
            this.checkBoxBookByCustomer.Name = "checkBoxBookByCustomer";
            this.checkBoxBookByCustomer.Size = new System.Drawing.Size(185, 17);
            this.checkBoxBookByCustomer.TabIndex = 0;
            this.checkBoxBookByCustomer.Text = "Identyfikuj po nazwie kontrahenta";
            this.checkBoxBookByCustomer.UseVisualStyleBackColor = true;
            // 
            // groupBoxSelloSettings
            // 
            this.groupBoxSelloSettings.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxSelloSettings.Controls.Add(this.textBoxAPIUrl);
            this.groupBoxSelloSettings.Controls.Add(this.labelAPIUrl);
            this.groupBoxSelloSettings.Location = new System.Drawing.Point(6, 6);
            this.groupBoxSelloSettings.Name = "groupBoxSelloSettings";
            this.groupBoxSelloSettings.Size = new System.Drawing.Size(521, 56);
            this.groupBoxSelloSettings.TabIndex = 9;
            this.groupBoxSelloSettings.TabStop = false;
            this.groupBoxSelloSettings.Text = "Ustawienia API";
            // 
            // textBoxAPIUrl
            // 
            this.textBoxAPIUrl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxAPIUrl.Location = new System.Drawing.Point(104, 23);
            this.textBoxAPIUrl.Name = "textBoxAPIUrl";
            this.textBoxAPIUrl.ReadOnly = true;
            this.textBoxAPIUrl.Size = new System.Drawing.Size(401, 20);
            this.textBoxAPIUrl.TabIndex = 3;
            // 
            // labelAPIUrl
            // 
            this.labelAPIUrl.AutoSize = true;
            this.labelAPIUrl.Location = new System.Drawing.Point(14, 26);
            this.labelAPIUrl.Name = "labelAPIUrl";
            this.labelAPIUrl.Size = new System.Drawing.Size(54, 13);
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
            this.tabControlConfig.Location = new System.Drawing.Point(12, 12);
            this.tabControlConfig.Name = "tabControlConfig";
            this.tabControlConfig.SelectedIndex = 0;
            this.tabControlConfig.Size = new System.Drawing.Size(541, 401);
            this.tabControlConfig.TabIndex = 12;
            // 
            // tabPageAPI
            // 
            this.tabPageAPI.Controls.Add(this.groupBoxUwierzytelnianie);
            this.tabPageAPI.Controls.Add(this.buttonConnectionTest);
            this.tabPageAPI.Controls.Add(this.groupBoxSelloSettings);
            this.tabPageAPI.Location = new System.Drawing.Point(4, 22);
            this.tabPageAPI.Name = "tabPageAPI";
            this.tabPageAPI.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageAPI.Size = new System.Drawing.Size(533, 375);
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
            this.groupBoxUwierzytelnianie.Location = new System.Drawing.Point(7, 79);
            this.groupBoxUwierzytelnianie.Name = "groupBoxUwierzytelnianie";
            this.groupBoxUwierzytelnianie.Size = new System.Drawing.Size(520, 85);
            this.groupBoxUwierzytelnianie.TabIndex = 11;
            this.groupBoxUwierzytelnianie.TabStop = false;
            this.groupBoxUwierzytelnianie.Text = "Uwierzytelnianie";
            // 
            // labelAuthPassword
            // 
            this.labelAuthPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelAuthPassword.AutoSize = true;
            this.labelAuthPassword.Location = new System.Drawing.Point(16, 58);
            this.labelAuthPassword.Name = "labelAuthPassword";
            this.labelAuthPassword.Size = new System.Drawing.Size(36, 13);
            this.labelAuthPassword.TabIndex = 3;
            this.labelAuthPassword.Text = "Hasło";
            // 
            // labelAuthLogin
            // 
            this.labelAuthLogin.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelAuthLogin.AutoSize = true;
            this.labelAuthLogin.Location = new System.Drawing.Point(16, 26);
            this.labelAuthLogin.Name = "labelAuthLogin";
            this.labelAuthLogin.Size = new System.Drawing.Size(33, 13);
            this.labelAuthLogin.TabIndex = 2;
            this.labelAuthLogin.Text = "Login";
            // 
            // textBoxAuthPassword
            // 
            this.textBoxAuthPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxAuthPassword.Location = new System.Drawing.Point(103, 58);
            this.textBoxAuthPassword.Name = "textBoxAuthPassword";
            this.textBoxAuthPassword.PasswordChar = '*';
            this.textBoxAuthPassword.Size = new System.Drawing.Size(401, 20);
            this.textBoxAuthPassword.TabIndex = 1;
            // 
            // textBoxAuthLogin
            // 
            this.textBoxAuthLogin.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxAuthLogin.Location = new System.Drawing.Point(103, 20);
            this.textBoxAuthLogin.Name = "textBoxAuthLogin";
            this.textBoxAuthLogin.Size = new System.Drawing.Size(401, 20);
            this.textBoxAuthLogin.TabIndex = 0;
            // 
            // buttonConnectionTest
            // 
            this.buttonConnectionTest.Location = new System.Drawing.Point(7, 184);
            this.buttonConnectionTest.Name = "buttonConnectionTest";
            this.buttonConnectionTest.Size = new System.Drawing.Size(126, 23);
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
            this.tabPageBookingRulesCommon.Location = new System.Drawing.Point(4, 22);
            this.tabPageBookingRulesCommon.Name = "tabPageBookingRulesCommon";
            this.tabPageBookingRulesCommon.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageBookingRulesCommon.Size = new System.Drawing.Size(533, 375);
            this.tabPageBookingRulesCommon.TabIndex = 1;
            this.tabPageBookingRulesCommon.Text = "Ustawienia rozliczeń";
            this.tabPageBookingRulesCommon.UseVisualStyleBackColor = true;
            // 
            // labelAllowedOrderNumberPrefixes
            // 
            this.labelAllowedOrderNumberPrefixes.AutoSize = true;
            this.labelAllowedOrderNumberPrefixes.Location = new System.Drawing.Point(20, 97);
            this.labelAllowedOrderNumberPrefixes.Name = "labelAllowedOrderNumberPrefixes";
            this.labelAllowedOrderNumberPrefixes.Size = new System.Drawing.Size(195, 13);
            this.labelAllowedOrderNumberPrefixes.TabIndex = 62;
            this.labelAllowedOrderNumberPrefixes.Text = "Dozwolone prefiksy faktur (opcjonalnie):";
            // 
            // textBoxAllowedOrderNumberPrefixes
            // 
            this.textBoxAllowedOrderNumberPrefixes.Location = new System.Drawing.Point(222, 94);
            this.textBoxAllowedOrderNumberPrefixes.Name = "textBoxAllowedOrderNumberPrefixes";
            this.textBoxAllowedOrderNumberPrefixes.Size = new System.Drawing.Size(238, 20);
            this.textBoxAllowedOrderNumberPrefixes.TabIndex = 61;
            // 
            // labelBookingPeriodInDays
            // 
            this.labelBookingPeriodInDays.AutoSize = true;
            this.labelBookingPeriodInDays.Location = new System.Drawing.Point(19, 60);
            this.labelBookingPeriodInDays.Name = "labelBookingPeriodInDays";
            this.labelBookingPeriodInDays.Size = new System.Drawing.Size(161, 13);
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
            this.comboBoxBookingPeriodInDays.Location = new System.Drawing.Point(186, 57);
            this.comboBoxBookingPeriodInDays.Name = "comboBoxBookingPeriodInDays";
            this.comboBoxBookingPeriodInDays.Size = new System.Drawing.Size(121, 21);
            this.comboBoxBookingPeriodInDays.TabIndex = 49;
            // 
            // labelAssignTransactionStatusName
            // 
            this.labelAssignTransactionStatusName.AutoSize = true;
            this.labelAssignTransactionStatusName.Location = new System.Drawing.Point(17, 220);
            this.labelAssignTransactionStatusName.Name = "labelAssignTransactionStatusName";
            this.labelAssignTransactionStatusName.Size = new System.Drawing.Size(340, 13);
            this.labelAssignTransactionStatusName.TabIndex = 48;
            this.labelAssignTransactionStatusName.Text = "Przypisz w programie emSzmal podany status dla rozliczonych operacji:";
            // 
            // textBoxAssignTransactionStatusName
            // 
            this.textBoxAssignTransactionStatusName.Location = new System.Drawing.Point(39, 238);
            this.textBoxAssignTransactionStatusName.MaxLength = 255;
            this.textBoxAssignTransactionStatusName.Name = "textBoxAssignTransactionStatusName";
            this.textBoxAssignTransactionStatusName.Size = new System.Drawing.Size(420, 20);
            this.textBoxAssignTransactionStatusName.TabIndex = 47;
            // 
            // checkBoxMarkTransactionAsPaid
            // 
            this.checkBoxMarkTransactionAsPaid.AutoSize = true;
            this.checkBoxMarkTransactionAsPaid.Location = new System.Drawing.Point(20, 134);
            this.checkBoxMarkTransactionAsPaid.Name = "checkBoxMarkTransactionAsPaid";
            this.checkBoxMarkTransactionAsPaid.Size = new System.Drawing.Size(303, 17);
            this.checkBoxMarkTransactionAsPaid.TabIndex = 46;
            this.checkBoxMarkTransactionAsPaid.Text = "Oznacz fakturę jako \"opłaconą\" po zaksięgowaniu wpłaty";
            this.checkBoxMarkTransactionAsPaid.UseVisualStyleBackColor = true;
            // 
            // labelTransactionProcessedComment
            // 
            this.labelTransactionProcessedComment.AutoSize = true;
            this.labelTransactionProcessedComment.Location = new System.Drawing.Point(17, 261);
            this.labelTransactionProcessedComment.Name = "labelTransactionProcessedComment";
            this.labelTransactionProcessedComment.Size = new System.Drawing.Size(365, 13);
            this.labelTransactionProcessedComment.TabIndex = 44;
            this.labelTransactionProcessedComment.Text = "Przypisz w programie emSzmal notatkę dla rozliczonych operacji wg formatu:";
            // 
            // textBoxTransactionProcessedComment
            // 
            this.textBoxTransactionProcessedComment.Location = new System.Drawing.Point(39, 277);
            this.textBoxTransactionProcessedComment.MaxLength = 255;
            this.textBoxTransactionProcessedComment.Name = "textBoxTransactionProcessedComment";
            this.textBoxTransactionProcessedComment.Size = new System.Drawing.Size(420, 20);
            this.textBoxTransactionProcessedComment.TabIndex = 43;
            // 
            // labelAssignEmszmalCategory
            // 
            this.labelAssignEmszmalCategory.AutoSize = true;
            this.labelAssignEmszmalCategory.Location = new System.Drawing.Point(17, 176);
            this.labelAssignEmszmalCategory.Name = "labelAssignEmszmalCategory";
            this.labelAssignEmszmalCategory.Size = new System.Drawing.Size(340, 13);
            this.labelAssignEmszmalCategory.TabIndex = 42;
            this.labelAssignEmszmalCategory.Text = "Przypisz w programie emSzmal podaną grupę dla rozliczonych operacji:";
            // 
            // textBoxAssignTransactionGroupName
            // 
            this.textBoxAssignTransactionGroupName.Location = new System.Drawing.Point(39, 194);
            this.textBoxAssignTransactionGroupName.MaxLength = 255;
            this.textBoxAssignTransactionGroupName.Name = "textBoxAssignTransactionGroupName";
            this.textBoxAssignTransactionGroupName.Size = new System.Drawing.Size(420, 20);
            this.textBoxAssignTransactionGroupName.TabIndex = 41;
            // 
            // labelToleranceAbove
            // 
            this.labelToleranceAbove.AutoSize = true;
            this.labelToleranceAbove.Location = new System.Drawing.Point(18, 23);
            this.labelToleranceAbove.Name = "labelToleranceAbove";
            this.labelToleranceAbove.Size = new System.Drawing.Size(102, 13);
            this.labelToleranceAbove.TabIndex = 40;
            this.labelToleranceAbove.Text = "Tolerancja nadpłaty";
            // 
            // numericUpDownToleranceAbove
            // 
            this.numericUpDownToleranceAbove.DecimalPlaces = 2;
            this.numericUpDownToleranceAbove.Location = new System.Drawing.Point(126, 21);
            this.numericUpDownToleranceAbove.Name = "numericUpDownToleranceAbove";
            this.numericUpDownToleranceAbove.Size = new System.Drawing.Size(66, 20);
            this.numericUpDownToleranceAbove.TabIndex = 39;
            // 
            // labelToleranceBelow
            // 
            this.labelToleranceBelow.AutoSize = true;
            this.labelToleranceBelow.Location = new System.Drawing.Point(219, 23);
            this.labelToleranceBelow.Name = "labelToleranceBelow";
            this.labelToleranceBelow.Size = new System.Drawing.Size(110, 13);
            this.labelToleranceBelow.TabIndex = 38;
            this.labelToleranceBelow.Text = "Tolerancja niedopłaty";
            // 
            // numericUpDownToleranceBelow
            // 
            this.numericUpDownToleranceBelow.DecimalPlaces = 2;
            this.numericUpDownToleranceBelow.Location = new System.Drawing.Point(335, 21);
            this.numericUpDownToleranceBelow.Name = "numericUpDownToleranceBelow";
            this.numericUpDownToleranceBelow.Size = new System.Drawing.Size(66, 20);
            this.numericUpDownToleranceBelow.TabIndex = 36;
            // 
            // tabPageBookingRulesSpecific
            // 
            this.tabPageBookingRulesSpecific.Controls.Add(this.checkBoxBookByOrderNumber);
            this.tabPageBookingRulesSpecific.Controls.Add(this.checkBoxBookByCustomerLastname);
            this.tabPageBookingRulesSpecific.Controls.Add(this.checkBoxBookOnlyIfOrderNumberIsProvided);
            this.tabPageBookingRulesSpecific.Controls.Add(this.checkBoxBookByCustomer);
            this.tabPageBookingRulesSpecific.Location = new System.Drawing.Point(4, 22);
            this.tabPageBookingRulesSpecific.Name = "tabPageBookingRulesSpecific";
            this.tabPageBookingRulesSpecific.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageBookingRulesSpecific.Size = new System.Drawing.Size(533, 375);
            this.tabPageBookingRulesSpecific.TabIndex = 2;
            this.tabPageBookingRulesSpecific.Text = "Identyfikacja płatności";
            this.tabPageBookingRulesSpecific.UseVisualStyleBackColor = true;
            // 
            // checkBoxLogDebug
            // 
            this.checkBoxLogDebug.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.checkBoxLogDebug.AutoSize = true;
            this.checkBoxLogDebug.Location = new System.Drawing.Point(228, 428);
            this.checkBoxLogDebug.Name = "checkBoxLogDebug";
            this.checkBoxLogDebug.Size = new System.Drawing.Size(174, 17);
            this.checkBoxLogDebug.TabIndex = 15;
            this.checkBoxLogDebug.Text = "Loguj informacje diagnostyczne";
            this.checkBoxLogDebug.UseVisualStyleBackColor = true;
            // 
            // FormNotifySettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(564, 459);
            this.Controls.Add(this.checkBoxLogDebug);
            this.Controls.Add(this.tabControlConfig);
            this.Controls.Add(this.buttonOK);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormNotifySettings";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Rozliczanie faktur w Intaxo.pl - Konfiguracja";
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
    }
}
