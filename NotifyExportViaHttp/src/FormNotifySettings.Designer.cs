namespace dorvaRel
{
    partial class FormNotifySettings
    {
        /// <summary>
        /// Zasoby używane przez aktywne komponenty.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Wyczyszczenie wszystkich używanych zasobów.
        /// </summary>
        /// <param name="disposing">prawda, jeżeli zarządzane zasoby powinny zostać zrzucone; Fałsz w przeciwnym wypadku.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Kod generowany przez Projektanta formularzy systemu Windows

        /// <summary>
        /// Metoda wymagana do obsługi projektanta — nie należy modyfikować
        /// jej zawartości przy użyciu edytora kodu.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabControlMain = new System.Windows.Forms.TabControl();
            this.tabPageUstawienia = new System.Windows.Forms.TabPage();
            this.labelAssignGroupName = new System.Windows.Forms.Label();
            this.textBoxAssignGroupName = new System.Windows.Forms.TextBox();
            this.labelAssignStatusName = new System.Windows.Forms.Label();
            this.textBoxAssignStatusName = new System.Windows.Forms.TextBox();
            this.checkBoxUpdateTransactionAfterExport = new System.Windows.Forms.CheckBox();
            this.labelAdditionalFields = new System.Windows.Forms.Label();
            this.textBoxAdditionalFields = new System.Windows.Forms.TextBox();
            this.groupBoxUwierzytelnianieBasicAuth = new System.Windows.Forms.GroupBox();
            this.labelAuthPassword = new System.Windows.Forms.Label();
            this.labelAuthLogin = new System.Windows.Forms.Label();
            this.textBoxAuthPassword = new System.Windows.Forms.TextBox();
            this.textBoxAuthLogin = new System.Windows.Forms.TextBox();
            this.labelExportFormat = new System.Windows.Forms.Label();
            this.comboBoxExportFormat = new System.Windows.Forms.ComboBox();
            this.labelAPIKey = new System.Windows.Forms.Label();
            this.labelAPIUrl = new System.Windows.Forms.Label();
            this.textBoxAPIUrl = new System.Windows.Forms.TextBox();
            this.textBoxAPIKey = new System.Windows.Forms.TextBox();
            this.checkBoxExportOutgoingPayments = new System.Windows.Forms.CheckBox();
            this.checkBoxExportIncomingPayments = new System.Windows.Forms.CheckBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.tabPageIgnorowanieOperacji = new System.Windows.Forms.TabPage();
            this.ucIgnoreTransactionList1 = new INotify.UI.ucIgnoreTransactionList();
            this.comboBoxCharEncoding = new System.Windows.Forms.ComboBox();
            this.labelCharEncoding = new System.Windows.Forms.Label();
            this.tabControlMain.SuspendLayout();
            this.tabPageUstawienia.SuspendLayout();
            this.groupBoxUwierzytelnianieBasicAuth.SuspendLayout();
            this.tabPageIgnorowanieOperacji.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControlMain
            // 
            this.tabControlMain.Controls.Add(this.tabPageUstawienia);
            this.tabControlMain.Controls.Add(this.tabPageIgnorowanieOperacji);
            this.tabControlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlMain.Location = new System.Drawing.Point(0, 0);
            this.tabControlMain.Name = "tabControlMain";
            this.tabControlMain.SelectedIndex = 0;
            this.tabControlMain.Size = new System.Drawing.Size(683, 573);
            this.tabControlMain.TabIndex = 8;
            // 
            // tabPageUstawienia
            // 
            this.tabPageUstawienia.Controls.Add(this.labelCharEncoding);
            this.tabPageUstawienia.Controls.Add(this.comboBoxCharEncoding);
            this.tabPageUstawienia.Controls.Add(this.labelAssignGroupName);
            this.tabPageUstawienia.Controls.Add(this.textBoxAssignGroupName);
            this.tabPageUstawienia.Controls.Add(this.labelAssignStatusName);
            this.tabPageUstawienia.Controls.Add(this.textBoxAssignStatusName);
            this.tabPageUstawienia.Controls.Add(this.checkBoxUpdateTransactionAfterExport);
            this.tabPageUstawienia.Controls.Add(this.labelAdditionalFields);
            this.tabPageUstawienia.Controls.Add(this.textBoxAdditionalFields);
            this.tabPageUstawienia.Controls.Add(this.groupBoxUwierzytelnianieBasicAuth);
            this.tabPageUstawienia.Controls.Add(this.labelExportFormat);
            this.tabPageUstawienia.Controls.Add(this.comboBoxExportFormat);
            this.tabPageUstawienia.Controls.Add(this.labelAPIKey);
            this.tabPageUstawienia.Controls.Add(this.labelAPIUrl);
            this.tabPageUstawienia.Controls.Add(this.textBoxAPIUrl);
            this.tabPageUstawienia.Controls.Add(this.textBoxAPIKey);
            this.tabPageUstawienia.Controls.Add(this.checkBoxExportOutgoingPayments);
            this.tabPageUstawienia.Controls.Add(this.checkBoxExportIncomingPayments);
            this.tabPageUstawienia.Controls.Add(this.buttonOK);
            this.tabPageUstawienia.Location = new System.Drawing.Point(4, 25);
            this.tabPageUstawienia.Name = "tabPageUstawienia";
            this.tabPageUstawienia.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageUstawienia.Size = new System.Drawing.Size(675, 544);
            this.tabPageUstawienia.TabIndex = 0;
            this.tabPageUstawienia.Text = "Ustawienia";
            this.tabPageUstawienia.UseVisualStyleBackColor = true;
            // 
            // labelAssignGroupName
            // 
            this.labelAssignGroupName.AutoSize = true;
            this.labelAssignGroupName.Location = new System.Drawing.Point(15, 405);
            this.labelAssignGroupName.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelAssignGroupName.Name = "labelAssignGroupName";
            this.labelAssignGroupName.Size = new System.Drawing.Size(278, 17);
            this.labelAssignGroupName.TabIndex = 82;
            this.labelAssignGroupName.Text = "Ustaw podaną grupę po eksporcie operacji";
            // 
            // textBoxAssignGroupName
            // 
            this.textBoxAssignGroupName.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxAssignGroupName.Location = new System.Drawing.Point(318, 401);
            this.textBoxAssignGroupName.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxAssignGroupName.Name = "textBoxAssignGroupName";
            this.textBoxAssignGroupName.Size = new System.Drawing.Size(332, 22);
            this.textBoxAssignGroupName.TabIndex = 81;
            // 
            // labelAssignStatusName
            // 
            this.labelAssignStatusName.AutoSize = true;
            this.labelAssignStatusName.Location = new System.Drawing.Point(15, 378);
            this.labelAssignStatusName.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelAssignStatusName.Name = "labelAssignStatusName";
            this.labelAssignStatusName.Size = new System.Drawing.Size(278, 17);
            this.labelAssignStatusName.TabIndex = 80;
            this.labelAssignStatusName.Text = "Ustaw podany status po eksporcie operacji";
            // 
            // textBoxAssignStatusName
            // 
            this.textBoxAssignStatusName.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxAssignStatusName.Location = new System.Drawing.Point(318, 374);
            this.textBoxAssignStatusName.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxAssignStatusName.Name = "textBoxAssignStatusName";
            this.textBoxAssignStatusName.Size = new System.Drawing.Size(332, 22);
            this.textBoxAssignStatusName.TabIndex = 79;
            // 
            // checkBoxUpdateTransactionAfterExport
            // 
            this.checkBoxUpdateTransactionAfterExport.AutoSize = true;
            this.checkBoxUpdateTransactionAfterExport.Location = new System.Drawing.Point(19, 444);
            this.checkBoxUpdateTransactionAfterExport.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxUpdateTransactionAfterExport.Name = "checkBoxUpdateTransactionAfterExport";
            this.checkBoxUpdateTransactionAfterExport.Size = new System.Drawing.Size(563, 21);
            this.checkBoxUpdateTransactionAfterExport.TabIndex = 78;
            this.checkBoxUpdateTransactionAfterExport.Text = "Ustaw status, grupę, notatkę nadaną przez system zewnętrzny po eksporcie operacji";
            this.checkBoxUpdateTransactionAfterExport.UseVisualStyleBackColor = true;
            // 
            // labelAdditionalFields
            // 
            this.labelAdditionalFields.AutoSize = true;
            this.labelAdditionalFields.Location = new System.Drawing.Point(15, 283);
            this.labelAdditionalFields.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelAdditionalFields.Name = "labelAdditionalFields";
            this.labelAdditionalFields.Size = new System.Drawing.Size(159, 17);
            this.labelAdditionalFields.TabIndex = 77;
            this.labelAdditionalFields.Text = "Dodatkowe pola danych";
            // 
            // textBoxAdditionalFields
            // 
            this.textBoxAdditionalFields.Location = new System.Drawing.Point(218, 279);
            this.textBoxAdditionalFields.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxAdditionalFields.Name = "textBoxAdditionalFields";
            this.textBoxAdditionalFields.Size = new System.Drawing.Size(427, 22);
            this.textBoxAdditionalFields.TabIndex = 76;
            // 
            // groupBoxUwierzytelnianieBasicAuth
            // 
            this.groupBoxUwierzytelnianieBasicAuth.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxUwierzytelnianieBasicAuth.Controls.Add(this.labelAuthPassword);
            this.groupBoxUwierzytelnianieBasicAuth.Controls.Add(this.labelAuthLogin);
            this.groupBoxUwierzytelnianieBasicAuth.Controls.Add(this.textBoxAuthPassword);
            this.groupBoxUwierzytelnianieBasicAuth.Controls.Add(this.textBoxAuthLogin);
            this.groupBoxUwierzytelnianieBasicAuth.Location = new System.Drawing.Point(20, 88);
            this.groupBoxUwierzytelnianieBasicAuth.Margin = new System.Windows.Forms.Padding(4);
            this.groupBoxUwierzytelnianieBasicAuth.Name = "groupBoxUwierzytelnianieBasicAuth";
            this.groupBoxUwierzytelnianieBasicAuth.Padding = new System.Windows.Forms.Padding(4);
            this.groupBoxUwierzytelnianieBasicAuth.Size = new System.Drawing.Size(632, 105);
            this.groupBoxUwierzytelnianieBasicAuth.TabIndex = 75;
            this.groupBoxUwierzytelnianieBasicAuth.TabStop = false;
            this.groupBoxUwierzytelnianieBasicAuth.Text = "Uwierzytelnianie Basic Auth (opcjonalnie)";
            // 
            // labelAuthPassword
            // 
            this.labelAuthPassword.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelAuthPassword.AutoSize = true;
            this.labelAuthPassword.Location = new System.Drawing.Point(13, 63);
            this.labelAuthPassword.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelAuthPassword.Name = "labelAuthPassword";
            this.labelAuthPassword.Size = new System.Drawing.Size(44, 17);
            this.labelAuthPassword.TabIndex = 3;
            this.labelAuthPassword.Text = "Hasło";
            // 
            // labelAuthLogin
            // 
            this.labelAuthLogin.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelAuthLogin.AutoSize = true;
            this.labelAuthLogin.Location = new System.Drawing.Point(13, 31);
            this.labelAuthLogin.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelAuthLogin.Name = "labelAuthLogin";
            this.labelAuthLogin.Size = new System.Drawing.Size(43, 17);
            this.labelAuthLogin.TabIndex = 2;
            this.labelAuthLogin.Text = "Login";
            // 
            // textBoxAuthPassword
            // 
            this.textBoxAuthPassword.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxAuthPassword.Location = new System.Drawing.Point(107, 59);
            this.textBoxAuthPassword.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxAuthPassword.Name = "textBoxAuthPassword";
            this.textBoxAuthPassword.PasswordChar = '*';
            this.textBoxAuthPassword.Size = new System.Drawing.Size(264, 22);
            this.textBoxAuthPassword.TabIndex = 1;
            // 
            // textBoxAuthLogin
            // 
            this.textBoxAuthLogin.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxAuthLogin.Location = new System.Drawing.Point(107, 27);
            this.textBoxAuthLogin.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxAuthLogin.Name = "textBoxAuthLogin";
            this.textBoxAuthLogin.Size = new System.Drawing.Size(264, 22);
            this.textBoxAuthLogin.TabIndex = 0;
            // 
            // labelExportFormat
            // 
            this.labelExportFormat.AutoSize = true;
            this.labelExportFormat.Location = new System.Drawing.Point(16, 210);
            this.labelExportFormat.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelExportFormat.Name = "labelExportFormat";
            this.labelExportFormat.Size = new System.Drawing.Size(189, 17);
            this.labelExportFormat.TabIndex = 74;
            this.labelExportFormat.Text = "Format przesyłanych danych";
            // 
            // comboBoxExportFormat
            // 
            this.comboBoxExportFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxExportFormat.FormattingEnabled = true;
            this.comboBoxExportFormat.Items.AddRange(new object[] {
            "json",
            "xml"});
            this.comboBoxExportFormat.Location = new System.Drawing.Point(219, 206);
            this.comboBoxExportFormat.Margin = new System.Windows.Forms.Padding(4);
            this.comboBoxExportFormat.Name = "comboBoxExportFormat";
            this.comboBoxExportFormat.Size = new System.Drawing.Size(427, 24);
            this.comboBoxExportFormat.TabIndex = 73;
            // 
            // labelAPIKey
            // 
            this.labelAPIKey.AutoSize = true;
            this.labelAPIKey.Location = new System.Drawing.Point(20, 59);
            this.labelAPIKey.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelAPIKey.Name = "labelAPIKey";
            this.labelAPIKey.Size = new System.Drawing.Size(153, 17);
            this.labelAPIKey.TabIndex = 72;
            this.labelAPIKey.Text = "Klucz API (opcjonalnie)";
            // 
            // labelAPIUrl
            // 
            this.labelAPIUrl.AutoSize = true;
            this.labelAPIUrl.Location = new System.Drawing.Point(20, 27);
            this.labelAPIUrl.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelAPIUrl.Name = "labelAPIUrl";
            this.labelAPIUrl.Size = new System.Drawing.Size(77, 17);
            this.labelAPIUrl.TabIndex = 70;
            this.labelAPIUrl.Text = "Adres URL";
            // 
            // textBoxAPIUrl
            // 
            this.textBoxAPIUrl.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxAPIUrl.Location = new System.Drawing.Point(127, 24);
            this.textBoxAPIUrl.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxAPIUrl.Name = "textBoxAPIUrl";
            this.textBoxAPIUrl.Size = new System.Drawing.Size(524, 22);
            this.textBoxAPIUrl.TabIndex = 69;
            // 
            // textBoxAPIKey
            // 
            this.textBoxAPIKey.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxAPIKey.Location = new System.Drawing.Point(195, 56);
            this.textBoxAPIKey.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxAPIKey.Name = "textBoxAPIKey";
            this.textBoxAPIKey.Size = new System.Drawing.Size(456, 22);
            this.textBoxAPIKey.TabIndex = 71;
            // 
            // checkBoxExportOutgoingPayments
            // 
            this.checkBoxExportOutgoingPayments.AutoSize = true;
            this.checkBoxExportOutgoingPayments.Location = new System.Drawing.Point(19, 343);
            this.checkBoxExportOutgoingPayments.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxExportOutgoingPayments.Name = "checkBoxExportOutgoingPayments";
            this.checkBoxExportOutgoingPayments.Size = new System.Drawing.Size(229, 21);
            this.checkBoxExportOutgoingPayments.TabIndex = 68;
            this.checkBoxExportOutgoingPayments.Text = "Eksportuj przelewy wychodzące";
            this.checkBoxExportOutgoingPayments.UseVisualStyleBackColor = true;
            // 
            // checkBoxExportIncomingPayments
            // 
            this.checkBoxExportIncomingPayments.AutoSize = true;
            this.checkBoxExportIncomingPayments.Location = new System.Drawing.Point(19, 315);
            this.checkBoxExportIncomingPayments.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxExportIncomingPayments.Name = "checkBoxExportIncomingPayments";
            this.checkBoxExportIncomingPayments.Size = new System.Drawing.Size(240, 21);
            this.checkBoxExportIncomingPayments.TabIndex = 67;
            this.checkBoxExportIncomingPayments.Text = "Eksportuj przelewy przychodzące";
            this.checkBoxExportIncomingPayments.UseVisualStyleBackColor = true;
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(554, 500);
            this.buttonOK.Margin = new System.Windows.Forms.Padding(4);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(100, 28);
            this.buttonOK.TabIndex = 66;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // tabPageIgnorowanieOperacji
            // 
            this.tabPageIgnorowanieOperacji.Controls.Add(this.ucIgnoreTransactionList1);
            this.tabPageIgnorowanieOperacji.Location = new System.Drawing.Point(4, 25);
            this.tabPageIgnorowanieOperacji.Name = "tabPageIgnorowanieOperacji";
            this.tabPageIgnorowanieOperacji.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageIgnorowanieOperacji.Size = new System.Drawing.Size(675, 544);
            this.tabPageIgnorowanieOperacji.TabIndex = 1;
            this.tabPageIgnorowanieOperacji.Text = "Ignorowanie operacji";
            this.tabPageIgnorowanieOperacji.UseVisualStyleBackColor = true;
            // 
            // ucIgnoreTransactionList1
            // 
            this.ucIgnoreTransactionList1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucIgnoreTransactionList1.Location = new System.Drawing.Point(3, 3);
            this.ucIgnoreTransactionList1.Name = "ucIgnoreTransactionList1";
            this.ucIgnoreTransactionList1.Size = new System.Drawing.Size(669, 538);
            this.ucIgnoreTransactionList1.TabIndex = 0;
            // 
            // comboBoxCharEncoding
            // 
            this.comboBoxCharEncoding.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCharEncoding.FormattingEnabled = true;
            this.comboBoxCharEncoding.Items.AddRange(new object[] {
            "UTF-8",
            "UTF-8 bez BOM"});
            this.comboBoxCharEncoding.Location = new System.Drawing.Point(218, 237);
            this.comboBoxCharEncoding.Name = "comboBoxCharEncoding";
            this.comboBoxCharEncoding.Size = new System.Drawing.Size(427, 24);
            this.comboBoxCharEncoding.TabIndex = 83;
            // 
            // labelCharEncoding
            // 
            this.labelCharEncoding.AutoSize = true;
            this.labelCharEncoding.Location = new System.Drawing.Point(17, 244);
            this.labelCharEncoding.Name = "labelCharEncoding";
            this.labelCharEncoding.Size = new System.Drawing.Size(128, 17);
            this.labelCharEncoding.TabIndex = 84;
            this.labelCharEncoding.Text = "Kodowanie znaków";
            // 
            // FormNotifySettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(683, 573);
            this.Controls.Add(this.tabControlMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormNotifySettings";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Export via HTTP(s)";
            this.Load += new System.EventHandler(this.FormNotifySettings_Load);
            this.tabControlMain.ResumeLayout(false);
            this.tabPageUstawienia.ResumeLayout(false);
            this.tabPageUstawienia.PerformLayout();
            this.groupBoxUwierzytelnianieBasicAuth.ResumeLayout(false);
            this.groupBoxUwierzytelnianieBasicAuth.PerformLayout();
            this.tabPageIgnorowanieOperacji.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private NotifyExportViaHttp _notifyExportViaHttp;
        private System.Windows.Forms.TabControl tabControlMain;
        private System.Windows.Forms.TabPage tabPageUstawienia;
        private System.Windows.Forms.TabPage tabPageIgnorowanieOperacji;
        private System.Windows.Forms.Button buttonOK;
        private INotify.UI.ucIgnoreTransactionList ucIgnoreTransactionList1;
        private System.Windows.Forms.Label labelAssignGroupName;
        private System.Windows.Forms.TextBox textBoxAssignGroupName;
        private System.Windows.Forms.Label labelAssignStatusName;
        private System.Windows.Forms.TextBox textBoxAssignStatusName;
        private System.Windows.Forms.CheckBox checkBoxUpdateTransactionAfterExport;
        private System.Windows.Forms.Label labelAdditionalFields;
        private System.Windows.Forms.TextBox textBoxAdditionalFields;
        private System.Windows.Forms.GroupBox groupBoxUwierzytelnianieBasicAuth;
        private System.Windows.Forms.Label labelAuthPassword;
        private System.Windows.Forms.Label labelAuthLogin;
        private System.Windows.Forms.TextBox textBoxAuthPassword;
        private System.Windows.Forms.TextBox textBoxAuthLogin;
        private System.Windows.Forms.Label labelExportFormat;
        private System.Windows.Forms.ComboBox comboBoxExportFormat;
        private System.Windows.Forms.Label labelAPIKey;
        private System.Windows.Forms.Label labelAPIUrl;
        private System.Windows.Forms.TextBox textBoxAPIUrl;
        private System.Windows.Forms.TextBox textBoxAPIKey;
        private System.Windows.Forms.CheckBox checkBoxExportOutgoingPayments;
        private System.Windows.Forms.CheckBox checkBoxExportIncomingPayments;
        private System.Windows.Forms.ComboBox comboBoxCharEncoding;
        private System.Windows.Forms.Label labelCharEncoding;
    }
}
