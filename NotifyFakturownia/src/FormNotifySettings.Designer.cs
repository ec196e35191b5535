namespace dorvaRel
{
    partial class FormNotifySettings
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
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
            this.checkBoxImportDebitTransactions = new System.Windows.Forms.CheckBox();
            this.checkBoxImportCreditTransactions = new System.Windows.Forms.CheckBox();
            this.labelPaymentDataFormat = new System.Windows.Forms.Label();
            this.textBoxPaymentDataFormat = new System.Windows.Forms.TextBox();
            this.labelAllowedOrderNumberPrefixes = new System.Windows.Forms.Label();
            this.textBoxAllowedOrderNumberPrefixes = new System.Windows.Forms.TextBox();
            this.checkBoxBookUnrecognizedPayments = new System.Windows.Forms.CheckBox();
            this.labelBookingPeriodInDays = new System.Windows.Forms.Label();
            this.comboBoxBookingPeriodInDays = new System.Windows.Forms.ComboBox();
            this.labelAssignTransactionStatusName = new System.Windows.Forms.Label();
            this.textBoxAssignTransactionStatusName = new System.Windows.Forms.TextBox();
            this.checkBoxSendMail = new System.Windows.Forms.CheckBox();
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
            this.buttonOK.Location = new System.Drawing.Point(475, 487);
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
            this.checkBoxBookByOrderNumber.Location = new System.Drawing.Point(18, 72);
            this.checkBoxBookByOrderNumber.Name = "checkBoxBookByOrderNumber";
            this.checkBoxBookByOrderNumber.Size = new System.Drawing.Size(167, 17);
            this.checkBoxBookByOrderNumber.TabIndex = 5;
            this.checkBoxBookByOrderNumber.Text = "Identyfikuj po numerze faktury";
            this.checkBoxBookByOrderNumber.UseVisualStyleBackColor = true;
            // 
            // checkBoxBookByCustomerLastname
            // 
            this.checkBoxBookByCustomerLastname.AutoSize = true;
            this.checkBoxBookByCustomerLastname.Location = new System.Drawing.Point(18, 49);
            this.checkBoxBookByCustomerLastname.Name = "checkBoxBookByCustomerLastname";
            this.checkBoxBookByCustomerLastname.Size = new System.Drawing.Size(136, 17);
            this.checkBoxBookByCustomerLastname.TabIndex = 2;
            this.checkBoxBookByCustomerLastname.Text = "Identyfikuj po nazwisku";
            this.checkBoxBookByCustomerLastname.UseVisualStyleBackColor = true;
            // 
            // checkBoxBookOnlyIfOrderNumberIsProvided
            // 
            this.checkBoxBookOnlyIfOrderNumberIsProvided.AutoSize = true;
            this.checkBoxBookOnlyIfOrderNumberIsProvided.Location = new System.Drawing.Point(18, 124);
            this.checkBoxBookOnlyIfOrderNumberIsProvided.Name = "checkBoxBookOnlyIfOrderNumberIsProvided";
            this.checkBoxBookOnlyIfOrderNumberIsProvided.Size = new System.Drawing.Size(268, 17);
            this.checkBoxBookOnlyIfOrderNumberIsProvided.TabIndex = 1;
            this.checkBoxBookOnlyIfOrderNumberIsProvided.Text = "Wymagaj podania numeru faktury w tytule przelewu";
            this.checkBoxBookOnlyIfOrderNumberIsProvided.UseVisualStyleBackColor = true;
            // 
            // checkBoxBookByCustomer
            // 
            this.checkBoxBookByCustomer.AutoSize = true;
            this.checkBoxBookByCustomer.Location = new System.Drawing.Point(18, 26);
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
            this.groupBoxSelloSettings.Controls.Add(this.textBoxAPIKey);
            this.groupBoxSelloSettings.Controls.Add(this.label1);
            this.groupBoxSelloSettings.Controls.Add(this.textBoxAPIUrl);
            this.groupBoxSelloSettings.Controls.Add(this.labelAPIUrl);
            this.groupBoxSelloSettings.Location = new System.Drawing.Point(6, 6);
            this.groupBoxSelloSettings.Name = "groupBoxSelloSettings";
            this.groupBoxSelloSettings.Size = new System.Drawing.Size(521, 84);
            this.groupBoxSelloSettings.TabIndex = 9;
            this.groupBoxSelloSettings.TabStop = false;
            this.groupBoxSelloSettings.Text = "Ustawienia API";
            // 
            // textBoxAPIKey
            // 
            this.textBoxAPIKey.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxAPIKey.Location = new System.Drawing.Point(104, 49);
            this.textBoxAPIKey.Name = "textBoxAPIKey";
            this.textBoxAPIKey.Size = new System.Drawing.Size(401, 20);
            this.textBoxAPIKey.TabIndex = 5;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(14, 52);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Klucz API";
            // 
            // textBoxAPIUrl
            // 
            this.textBoxAPIUrl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxAPIUrl.Location = new System.Drawing.Point(104, 23);
            this.textBoxAPIUrl.Name = "textBoxAPIUrl";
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
            this.tabControlConfig.Size = new System.Drawing.Size(541, 464);
            this.tabControlConfig.TabIndex = 12;
            // 
            // tabPageAPI
            // 
            this.tabPageAPI.Controls.Add(this.buttonConnectionTest);
            this.tabPageAPI.Controls.Add(this.groupBoxSelloSettings);
            this.tabPageAPI.Location = new System.Drawing.Point(4, 22);
            this.tabPageAPI.Name = "tabPageAPI";
            this.tabPageAPI.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageAPI.Size = new System.Drawing.Size(533, 438);
            this.tabPageAPI.TabIndex = 0;
            this.tabPageAPI.Text = "Ustawienia API";
            this.tabPageAPI.UseVisualStyleBackColor = true;
            // 
            // buttonConnectionTest
            // 
            this.buttonConnectionTest.Location = new System.Drawing.Point(6, 96);
            this.buttonConnectionTest.Name = "buttonConnectionTest";
            this.buttonConnectionTest.Size = new System.Drawing.Size(126, 23);
            this.buttonConnectionTest.TabIndex = 10;
            this.buttonConnectionTest.Text = "Testuj połączenie";
            this.buttonConnectionTest.UseVisualStyleBackColor = true;
            this.buttonConnectionTest.Click += new System.EventHandler(this.buttonConnectionTest_Click);
            // 
            // tabPageBookingRulesCommon
            // 
            this.tabPageBookingRulesCommon.Controls.Add(this.checkBoxImportDebitTransactions);
            this.tabPageBookingRulesCommon.Controls.Add(this.checkBoxImportCreditTransactions);
            this.tabPageBookingRulesCommon.Controls.Add(this.labelPaymentDataFormat);
            this.tabPageBookingRulesCommon.Controls.Add(this.textBoxPaymentDataFormat);
            this.tabPageBookingRulesCommon.Controls.Add(this.labelAllowedOrderNumberPrefixes);
            this.tabPageBookingRulesCommon.Controls.Add(this.textBoxAllowedOrderNumberPrefixes);
            this.tabPageBookingRulesCommon.Controls.Add(this.checkBoxBookUnrecognizedPayments);
            this.tabPageBookingRulesCommon.Controls.Add(this.labelBookingPeriodInDays);
            this.tabPageBookingRulesCommon.Controls.Add(this.comboBoxBookingPeriodInDays);
            this.tabPageBookingRulesCommon.Controls.Add(this.labelAssignTransactionStatusName);
            this.tabPageBookingRulesCommon.Controls.Add(this.textBoxAssignTransactionStatusName);
            this.tabPageBookingRulesCommon.Controls.Add(this.checkBoxSendMail);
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
            this.tabPageBookingRulesCommon.Size = new System.Drawing.Size(533, 438);
            this.tabPageBookingRulesCommon.TabIndex = 1;
            this.tabPageBookingRulesCommon.Text = "Ustawienia rozliczeń";
            this.tabPageBookingRulesCommon.UseVisualStyleBackColor = true;
            // 
            // checkBoxImportDebitTransactions
            // 
            this.checkBoxImportDebitTransactions.AutoSize = true;
            this.checkBoxImportDebitTransactions.Location = new System.Drawing.Point(20, 43);
            this.checkBoxImportDebitTransactions.Name = "checkBoxImportDebitTransactions";
            this.checkBoxImportDebitTransactions.Size = new System.Drawing.Size(175, 17);
            this.checkBoxImportDebitTransactions.TabIndex = 66;
            this.checkBoxImportDebitTransactions.Text = "Importuj operacje obciążeniowe";
            this.checkBoxImportDebitTransactions.UseVisualStyleBackColor = true;
            // 
            // checkBoxImportCreditTransactions
            // 
            this.checkBoxImportCreditTransactions.AutoSize = true;
            this.checkBoxImportCreditTransactions.Location = new System.Drawing.Point(20, 19);
            this.checkBoxImportCreditTransactions.Name = "checkBoxImportCreditTransactions";
            this.checkBoxImportCreditTransactions.Size = new System.Drawing.Size(161, 17);
            this.checkBoxImportCreditTransactions.TabIndex = 65;
            this.checkBoxImportCreditTransactions.Text = "Importuj operacje uznaniowe";
            this.checkBoxImportCreditTransactions.UseVisualStyleBackColor = true;
            // 
            // labelPaymentDataFormat
            // 
            this.labelPaymentDataFormat.AutoSize = true;
            this.labelPaymentDataFormat.Location = new System.Drawing.Point(17, 215);
            this.labelPaymentDataFormat.Name = "labelPaymentDataFormat";
            this.labelPaymentDataFormat.Size = new System.Drawing.Size(189, 13);
            this.labelPaymentDataFormat.TabIndex = 64;
            this.labelPaymentDataFormat.Text = "Format importu płatności (opcjonalnie):";
            // 
            // textBoxPaymentDataFormat
            // 
            this.textBoxPaymentDataFormat.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxPaymentDataFormat.Location = new System.Drawing.Point(219, 212);
            this.textBoxPaymentDataFormat.Name = "textBoxPaymentDataFormat";
            this.textBoxPaymentDataFormat.Size = new System.Drawing.Size(296, 20);
            this.textBoxPaymentDataFormat.TabIndex = 63;
            // 
            // labelAllowedOrderNumberPrefixes
            // 
            this.labelAllowedOrderNumberPrefixes.AutoSize = true;
            this.labelAllowedOrderNumberPrefixes.Location = new System.Drawing.Point(17, 185);
            this.labelAllowedOrderNumberPrefixes.Name = "labelAllowedOrderNumberPrefixes";
            this.labelAllowedOrderNumberPrefixes.Size = new System.Drawing.Size(195, 13);
            this.labelAllowedOrderNumberPrefixes.TabIndex = 62;
            this.labelAllowedOrderNumberPrefixes.Text = "Dozwolone prefiksy faktur (opcjonalnie):";
            // 
            // textBoxAllowedOrderNumberPrefixes
            // 
            this.textBoxAllowedOrderNumberPrefixes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxAllowedOrderNumberPrefixes.Location = new System.Drawing.Point(219, 182);
            this.textBoxAllowedOrderNumberPrefixes.Name = "textBoxAllowedOrderNumberPrefixes";
            this.textBoxAllowedOrderNumberPrefixes.Size = new System.Drawing.Size(296, 20);
            this.textBoxAllowedOrderNumberPrefixes.TabIndex = 61;
            // 
            // checkBoxBookUnrecognizedPayments
            // 
            this.checkBoxBookUnrecognizedPayments.AutoSize = true;
            this.checkBoxBookUnrecognizedPayments.Location = new System.Drawing.Point(20, 76);
            this.checkBoxBookUnrecognizedPayments.Name = "checkBoxBookUnrecognizedPayments";
            this.checkBoxBookUnrecognizedPayments.Size = new System.Drawing.Size(211, 17);
            this.checkBoxBookUnrecognizedPayments.TabIndex = 51;
            this.checkBoxBookUnrecognizedPayments.Text = "Importuj także nierozpoznane płatności";
            this.checkBoxBookUnrecognizedPayments.UseVisualStyleBackColor = true;
            // 
            // labelBookingPeriodInDays
            // 
            this.labelBookingPeriodInDays.AutoSize = true;
            this.labelBookingPeriodInDays.Location = new System.Drawing.Point(18, 149);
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
            "60",
            "90"});
            this.comboBoxBookingPeriodInDays.Location = new System.Drawing.Point(185, 146);
            this.comboBoxBookingPeriodInDays.Name = "comboBoxBookingPeriodInDays";
            this.comboBoxBookingPeriodInDays.Size = new System.Drawing.Size(121, 21);
            this.comboBoxBookingPeriodInDays.TabIndex = 49;
            // 
            // labelAssignTransactionStatusName
            // 
            this.labelAssignTransactionStatusName.AutoSize = true;
            this.labelAssignTransactionStatusName.Location = new System.Drawing.Point(18, 300);
            this.labelAssignTransactionStatusName.Name = "labelAssignTransactionStatusName";
            this.labelAssignTransactionStatusName.Size = new System.Drawing.Size(340, 13);
            this.labelAssignTransactionStatusName.TabIndex = 48;
            this.labelAssignTransactionStatusName.Text = "Przypisz w programie emSzmal podany status dla rozliczonych operacji:";
            // 
            // textBoxAssignTransactionStatusName
            // 
            this.textBoxAssignTransactionStatusName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxAssignTransactionStatusName.Location = new System.Drawing.Point(37, 316);
            this.textBoxAssignTransactionStatusName.MaxLength = 255;
            this.textBoxAssignTransactionStatusName.Name = "textBoxAssignTransactionStatusName";
            this.textBoxAssignTransactionStatusName.Size = new System.Drawing.Size(478, 20);
            this.textBoxAssignTransactionStatusName.TabIndex = 47;
            // 
            // checkBoxSendMail
            // 
            this.checkBoxSendMail.AutoSize = true;
            this.checkBoxSendMail.Location = new System.Drawing.Point(21, 415);
            this.checkBoxSendMail.Name = "checkBoxSendMail";
            this.checkBoxSendMail.Size = new System.Drawing.Size(293, 17);
            this.checkBoxSendMail.TabIndex = 46;
            this.checkBoxSendMail.Text = "Wyślij e-mail informujący klienta o zarejestrowaniu wpłaty";
            this.checkBoxSendMail.UseVisualStyleBackColor = true;
            // 
            // labelTransactionProcessedComment
            // 
            this.labelTransactionProcessedComment.AutoSize = true;
            this.labelTransactionProcessedComment.Location = new System.Drawing.Point(18, 339);
            this.labelTransactionProcessedComment.Name = "labelTransactionProcessedComment";
            this.labelTransactionProcessedComment.Size = new System.Drawing.Size(365, 13);
            this.labelTransactionProcessedComment.TabIndex = 45;
            this.labelTransactionProcessedComment.Text = "Przypisz w programie emSzmal notatkę dla rozliczonych operacji wg formatu:";
            // 
            // textBoxTransactionProcessedComment
            // 
            this.textBoxTransactionProcessedComment.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxTransactionProcessedComment.Location = new System.Drawing.Point(37, 355);
            this.textBoxTransactionProcessedComment.MaxLength = 255;
            this.textBoxTransactionProcessedComment.Name = "textBoxTransactionProcessedComment";
            this.textBoxTransactionProcessedComment.Size = new System.Drawing.Size(478, 20);
            this.textBoxTransactionProcessedComment.TabIndex = 44;
            // 
            // labelAssignEmszmalCategory
            // 
            this.labelAssignEmszmalCategory.AutoSize = true;
            this.labelAssignEmszmalCategory.Location = new System.Drawing.Point(18, 254);
            this.labelAssignEmszmalCategory.Name = "labelAssignEmszmalCategory";
            this.labelAssignEmszmalCategory.Size = new System.Drawing.Size(340, 13);
            this.labelAssignEmszmalCategory.TabIndex = 43;
            this.labelAssignEmszmalCategory.Text = "Przypisz w programie emSzmal podaną grupę dla rozliczonych operacji:";
            // 
            // textBoxAssignTransactionGroupName
            // 
            this.textBoxAssignTransactionGroupName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxAssignTransactionGroupName.Location = new System.Drawing.Point(37, 270);
            this.textBoxAssignTransactionGroupName.MaxLength = 255;
            this.textBoxAssignTransactionGroupName.Name = "textBoxAssignTransactionGroupName";
            this.textBoxAssignTransactionGroupName.Size = new System.Drawing.Size(478, 20);
            this.textBoxAssignTransactionGroupName.TabIndex = 42;
            // 
            // labelToleranceAbove
            // 
            this.labelToleranceAbove.AutoSize = true;
            this.labelToleranceAbove.Location = new System.Drawing.Point(18, 112);
            this.labelToleranceAbove.Name = "labelToleranceAbove";
            this.labelToleranceAbove.Size = new System.Drawing.Size(102, 13);
            this.labelToleranceAbove.TabIndex = 41;
            this.labelToleranceAbove.Text = "Tolerancja nadpłaty";
            // 
            // numericUpDownToleranceAbove
            // 
            this.numericUpDownToleranceAbove.DecimalPlaces = 2;
            this.numericUpDownToleranceAbove.Location = new System.Drawing.Point(126, 110);
            this.numericUpDownToleranceAbove.Name = "numericUpDownToleranceAbove";
            this.numericUpDownToleranceAbove.Size = new System.Drawing.Size(66, 20);
            this.numericUpDownToleranceAbove.TabIndex = 40;
            // 
            // labelToleranceBelow
            // 
            this.labelToleranceBelow.AutoSize = true;
            this.labelToleranceBelow.Location = new System.Drawing.Point(219, 112);
            this.labelToleranceBelow.Name = "labelToleranceBelow";
            this.labelToleranceBelow.Size = new System.Drawing.Size(110, 13);
            this.labelToleranceBelow.TabIndex = 39;
            this.labelToleranceBelow.Text = "Tolerancja niedopłaty";
            // 
            // numericUpDownToleranceBelow
            // 
            this.numericUpDownToleranceBelow.DecimalPlaces = 2;
            this.numericUpDownToleranceBelow.Location = new System.Drawing.Point(335, 110);
            this.numericUpDownToleranceBelow.Name = "numericUpDownToleranceBelow";
            this.numericUpDownToleranceBelow.Size = new System.Drawing.Size(66, 20);
            this.numericUpDownToleranceBelow.TabIndex = 37;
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
            this.tabPageBookingRulesSpecific.Size = new System.Drawing.Size(533, 438);
            this.tabPageBookingRulesSpecific.TabIndex = 2;
            this.tabPageBookingRulesSpecific.Text = "Identyfikacja płatności";
            this.tabPageBookingRulesSpecific.UseVisualStyleBackColor = true;
            // 
            // checkBoxLogDebug
            // 
            this.checkBoxLogDebug.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.checkBoxLogDebug.AutoSize = true;
            this.checkBoxLogDebug.Location = new System.Drawing.Point(228, 491);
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
            this.ClientSize = new System.Drawing.Size(564, 522);
            this.Controls.Add(this.checkBoxLogDebug);
            this.Controls.Add(this.tabControlConfig);
            this.Controls.Add(this.buttonOK);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormNotifySettings";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Rozliczanie faktur w Fakturownia.pl - Konfiguracja";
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
        private System.Windows.Forms.TextBox textBoxAPIKey;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox checkBoxBookUnrecognizedPayments;
        private System.Windows.Forms.Label labelBookingPeriodInDays;
        private System.Windows.Forms.ComboBox comboBoxBookingPeriodInDays;
        private System.Windows.Forms.Label labelAssignTransactionStatusName;
        private System.Windows.Forms.TextBox textBoxAssignTransactionStatusName;
        private System.Windows.Forms.CheckBox checkBoxSendMail;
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
        private System.Windows.Forms.Label labelPaymentDataFormat;
        private System.Windows.Forms.TextBox textBoxPaymentDataFormat;
        private System.Windows.Forms.CheckBox checkBoxImportDebitTransactions;
        private System.Windows.Forms.CheckBox checkBoxImportCreditTransactions;
    }
}
