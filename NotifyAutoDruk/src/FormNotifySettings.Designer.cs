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
            this.tabControlMain = new System.Windows.Forms.TabControl();
            this.tabPageUstawieniaDrukowania = new System.Windows.Forms.TabPage();
            this.checkBoxNotifyEach = new System.Windows.Forms.CheckBox();
            this.labelPrinterName = new System.Windows.Forms.Label();
            this.comboBoxPrinters = new System.Windows.Forms.ComboBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.checkBoxNotifyPrzychodzaceOnly = new System.Windows.Forms.CheckBox();
            this.groupBoxFormatPowiadomien = new System.Windows.Forms.GroupBox();
            this.checkBoxNotifyFormatNazwaKonta = new System.Windows.Forms.CheckBox();
            this.checkBoxNotifyFormatNrKonta = new System.Windows.Forms.CheckBox();
            this.groupBoxFormatOperacji = new System.Windows.Forms.GroupBox();
            this.checkBoxFormatOperacjiRefNumber = new System.Windows.Forms.CheckBox();
            this.checkBoxFormatOperacjiOpis = new System.Windows.Forms.CheckBox();
            this.checkBoxFormatOperacjiSaldoPoOperacji = new System.Windows.Forms.CheckBox();
            this.checkBoxFormatOperacjiKwota = new System.Windows.Forms.CheckBox();
            this.checkBoxFormatOperacjiDataKsiegowania = new System.Windows.Forms.CheckBox();
            this.checkBoxFormatOperacjiDataOperacji = new System.Windows.Forms.CheckBox();
            this.checkBoxFormatOperacjiId = new System.Windows.Forms.CheckBox();
            this.checkBoxNotifyFormatOstatnieDostepneSrodki = new System.Windows.Forms.CheckBox();
            this.checkBoxNotifyFormatOstatnieSaldo = new System.Windows.Forms.CheckBox();
            this.checkBoxNotifyFormatSaldo = new System.Windows.Forms.CheckBox();
            this.checkBoxNotifyFormatDostepneSrodki = new System.Windows.Forms.CheckBox();
            this.tabPageIgnorowanieOperacji = new System.Windows.Forms.TabPage();
            this.ucIgnoreTransactionList1 = new INotify.UI.ucIgnoreTransactionList();
            this.tabControlMain.SuspendLayout();
            this.tabPageUstawieniaDrukowania.SuspendLayout();
            this.groupBoxFormatPowiadomien.SuspendLayout();
            this.groupBoxFormatOperacji.SuspendLayout();
            this.tabPageIgnorowanieOperacji.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControlMain
            // 
            this.tabControlMain.Controls.Add(this.tabPageUstawieniaDrukowania);
            this.tabControlMain.Controls.Add(this.tabPageIgnorowanieOperacji);
            this.tabControlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlMain.Location = new System.Drawing.Point(0, 0);
            this.tabControlMain.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tabControlMain.Name = "tabControlMain";
            this.tabControlMain.SelectedIndex = 0;
            this.tabControlMain.Size = new System.Drawing.Size(679, 396);
            this.tabControlMain.TabIndex = 0;
            // 
            // tabPageUstawieniaDrukowania
            // 
            this.tabPageUstawieniaDrukowania.Controls.Add(this.checkBoxNotifyEach);
            this.tabPageUstawieniaDrukowania.Controls.Add(this.labelPrinterName);
            this.tabPageUstawieniaDrukowania.Controls.Add(this.comboBoxPrinters);
            this.tabPageUstawieniaDrukowania.Controls.Add(this.buttonOK);
            this.tabPageUstawieniaDrukowania.Controls.Add(this.checkBoxNotifyPrzychodzaceOnly);
            this.tabPageUstawieniaDrukowania.Controls.Add(this.groupBoxFormatPowiadomien);
            this.tabPageUstawieniaDrukowania.Location = new System.Drawing.Point(4, 25);
            this.tabPageUstawieniaDrukowania.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tabPageUstawieniaDrukowania.Name = "tabPageUstawieniaDrukowania";
            this.tabPageUstawieniaDrukowania.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tabPageUstawieniaDrukowania.Size = new System.Drawing.Size(671, 367);
            this.tabPageUstawieniaDrukowania.TabIndex = 0;
            this.tabPageUstawieniaDrukowania.Text = "Ustawienia drukowania";
            this.tabPageUstawieniaDrukowania.UseVisualStyleBackColor = true;
            // 
            // checkBoxNotifyEach
            // 
            this.checkBoxNotifyEach.AutoSize = true;
            this.checkBoxNotifyEach.Location = new System.Drawing.Point(11, 322);
            this.checkBoxNotifyEach.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.checkBoxNotifyEach.Name = "checkBoxNotifyEach";
            this.checkBoxNotifyEach.Size = new System.Drawing.Size(250, 21);
            this.checkBoxNotifyEach.TabIndex = 16;
            this.checkBoxNotifyEach.Text = "Każda operacja na osobnej stronie";
            this.checkBoxNotifyEach.UseVisualStyleBackColor = true;
            // 
            // labelPrinterName
            // 
            this.labelPrinterName.AutoSize = true;
            this.labelPrinterName.Location = new System.Drawing.Point(13, 22);
            this.labelPrinterName.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelPrinterName.Name = "labelPrinterName";
            this.labelPrinterName.Size = new System.Drawing.Size(125, 17);
            this.labelPrinterName.TabIndex = 15;
            this.labelPrinterName.Text = "Wybrana drukarka";
            // 
            // comboBoxPrinters
            // 
            this.comboBoxPrinters.FormattingEnabled = true;
            this.comboBoxPrinters.Location = new System.Drawing.Point(148, 18);
            this.comboBoxPrinters.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.comboBoxPrinters.Name = "comboBoxPrinters";
            this.comboBoxPrinters.Size = new System.Drawing.Size(508, 24);
            this.comboBoxPrinters.TabIndex = 14;
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.Location = new System.Drawing.Point(557, 326);
            this.buttonOK.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(100, 28);
            this.buttonOK.TabIndex = 13;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // checkBoxNotifyPrzychodzaceOnly
            // 
            this.checkBoxNotifyPrzychodzaceOnly.AutoSize = true;
            this.checkBoxNotifyPrzychodzaceOnly.Location = new System.Drawing.Point(11, 294);
            this.checkBoxNotifyPrzychodzaceOnly.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.checkBoxNotifyPrzychodzaceOnly.Name = "checkBoxNotifyPrzychodzaceOnly";
            this.checkBoxNotifyPrzychodzaceOnly.Size = new System.Drawing.Size(215, 21);
            this.checkBoxNotifyPrzychodzaceOnly.TabIndex = 12;
            this.checkBoxNotifyPrzychodzaceOnly.Text = "Tylko przelewy przychodzące";
            this.checkBoxNotifyPrzychodzaceOnly.UseVisualStyleBackColor = true;
            // 
            // groupBoxFormatPowiadomien
            // 
            this.groupBoxFormatPowiadomien.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxFormatPowiadomien.Controls.Add(this.checkBoxNotifyFormatNazwaKonta);
            this.groupBoxFormatPowiadomien.Controls.Add(this.checkBoxNotifyFormatNrKonta);
            this.groupBoxFormatPowiadomien.Controls.Add(this.groupBoxFormatOperacji);
            this.groupBoxFormatPowiadomien.Controls.Add(this.checkBoxNotifyFormatOstatnieDostepneSrodki);
            this.groupBoxFormatPowiadomien.Controls.Add(this.checkBoxNotifyFormatOstatnieSaldo);
            this.groupBoxFormatPowiadomien.Controls.Add(this.checkBoxNotifyFormatSaldo);
            this.groupBoxFormatPowiadomien.Controls.Add(this.checkBoxNotifyFormatDostepneSrodki);
            this.groupBoxFormatPowiadomien.Location = new System.Drawing.Point(11, 63);
            this.groupBoxFormatPowiadomien.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.groupBoxFormatPowiadomien.Name = "groupBoxFormatPowiadomien";
            this.groupBoxFormatPowiadomien.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.groupBoxFormatPowiadomien.Size = new System.Drawing.Size(647, 217);
            this.groupBoxFormatPowiadomien.TabIndex = 11;
            this.groupBoxFormatPowiadomien.TabStop = false;
            this.groupBoxFormatPowiadomien.Text = "Format wydruku";
            // 
            // checkBoxNotifyFormatNazwaKonta
            // 
            this.checkBoxNotifyFormatNazwaKonta.AutoSize = true;
            this.checkBoxNotifyFormatNazwaKonta.Location = new System.Drawing.Point(8, 63);
            this.checkBoxNotifyFormatNazwaKonta.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.checkBoxNotifyFormatNazwaKonta.Name = "checkBoxNotifyFormatNazwaKonta";
            this.checkBoxNotifyFormatNazwaKonta.Size = new System.Drawing.Size(135, 21);
            this.checkBoxNotifyFormatNazwaKonta.TabIndex = 6;
            this.checkBoxNotifyFormatNazwaKonta.Text = "Nazwa rachunku";
            this.checkBoxNotifyFormatNazwaKonta.UseVisualStyleBackColor = true;
            // 
            // checkBoxNotifyFormatNrKonta
            // 
            this.checkBoxNotifyFormatNrKonta.AutoSize = true;
            this.checkBoxNotifyFormatNrKonta.Location = new System.Drawing.Point(8, 34);
            this.checkBoxNotifyFormatNrKonta.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.checkBoxNotifyFormatNrKonta.Name = "checkBoxNotifyFormatNrKonta";
            this.checkBoxNotifyFormatNrKonta.Size = new System.Drawing.Size(135, 21);
            this.checkBoxNotifyFormatNrKonta.TabIndex = 5;
            this.checkBoxNotifyFormatNrKonta.Text = "Numer rachunku";
            this.checkBoxNotifyFormatNrKonta.UseVisualStyleBackColor = true;
            // 
            // groupBoxFormatOperacji
            // 
            this.groupBoxFormatOperacji.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxFormatOperacji.Controls.Add(this.checkBoxFormatOperacjiRefNumber);
            this.groupBoxFormatOperacji.Controls.Add(this.checkBoxFormatOperacjiOpis);
            this.groupBoxFormatOperacji.Controls.Add(this.checkBoxFormatOperacjiSaldoPoOperacji);
            this.groupBoxFormatOperacji.Controls.Add(this.checkBoxFormatOperacjiKwota);
            this.groupBoxFormatOperacji.Controls.Add(this.checkBoxFormatOperacjiDataKsiegowania);
            this.groupBoxFormatOperacji.Controls.Add(this.checkBoxFormatOperacjiDataOperacji);
            this.groupBoxFormatOperacji.Controls.Add(this.checkBoxFormatOperacjiId);
            this.groupBoxFormatOperacji.Location = new System.Drawing.Point(16, 105);
            this.groupBoxFormatOperacji.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.groupBoxFormatOperacji.Name = "groupBoxFormatOperacji";
            this.groupBoxFormatOperacji.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.groupBoxFormatOperacji.Size = new System.Drawing.Size(616, 96);
            this.groupBoxFormatOperacji.TabIndex = 4;
            this.groupBoxFormatOperacji.TabStop = false;
            this.groupBoxFormatOperacji.Text = "Format operacji";
            // 
            // checkBoxFormatOperacjiRefNumber
            // 
            this.checkBoxFormatOperacjiRefNumber.AutoSize = true;
            this.checkBoxFormatOperacjiRefNumber.Location = new System.Drawing.Point(8, 52);
            this.checkBoxFormatOperacjiRefNumber.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.checkBoxFormatOperacjiRefNumber.Name = "checkBoxFormatOperacjiRefNumber";
            this.checkBoxFormatOperacjiRefNumber.Size = new System.Drawing.Size(154, 21);
            this.checkBoxFormatOperacjiRefNumber.TabIndex = 7;
            this.checkBoxFormatOperacjiRefNumber.Text = "Numer referencyjny";
            this.checkBoxFormatOperacjiRefNumber.UseVisualStyleBackColor = true;
            // 
            // checkBoxFormatOperacjiOpis
            // 
            this.checkBoxFormatOperacjiOpis.AutoSize = true;
            this.checkBoxFormatOperacjiOpis.Location = new System.Drawing.Point(545, 23);
            this.checkBoxFormatOperacjiOpis.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.checkBoxFormatOperacjiOpis.Name = "checkBoxFormatOperacjiOpis";
            this.checkBoxFormatOperacjiOpis.Size = new System.Drawing.Size(59, 21);
            this.checkBoxFormatOperacjiOpis.TabIndex = 5;
            this.checkBoxFormatOperacjiOpis.Text = "Opis";
            this.checkBoxFormatOperacjiOpis.UseVisualStyleBackColor = true;
            // 
            // checkBoxFormatOperacjiSaldoPoOperacji
            // 
            this.checkBoxFormatOperacjiSaldoPoOperacji.AutoSize = true;
            this.checkBoxFormatOperacjiSaldoPoOperacji.Location = new System.Drawing.Point(352, 52);
            this.checkBoxFormatOperacjiSaldoPoOperacji.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.checkBoxFormatOperacjiSaldoPoOperacji.Name = "checkBoxFormatOperacjiSaldoPoOperacji";
            this.checkBoxFormatOperacjiSaldoPoOperacji.Size = new System.Drawing.Size(140, 21);
            this.checkBoxFormatOperacjiSaldoPoOperacji.TabIndex = 4;
            this.checkBoxFormatOperacjiSaldoPoOperacji.Text = "Saldo po operacji";
            this.checkBoxFormatOperacjiSaldoPoOperacji.UseVisualStyleBackColor = true;
            // 
            // checkBoxFormatOperacjiKwota
            // 
            this.checkBoxFormatOperacjiKwota.AutoSize = true;
            this.checkBoxFormatOperacjiKwota.Location = new System.Drawing.Point(352, 23);
            this.checkBoxFormatOperacjiKwota.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.checkBoxFormatOperacjiKwota.Name = "checkBoxFormatOperacjiKwota";
            this.checkBoxFormatOperacjiKwota.Size = new System.Drawing.Size(68, 21);
            this.checkBoxFormatOperacjiKwota.TabIndex = 3;
            this.checkBoxFormatOperacjiKwota.Text = "Kwota";
            this.checkBoxFormatOperacjiKwota.UseVisualStyleBackColor = true;
            // 
            // checkBoxFormatOperacjiDataKsiegowania
            // 
            this.checkBoxFormatOperacjiDataKsiegowania.AutoSize = true;
            this.checkBoxFormatOperacjiDataKsiegowania.Location = new System.Drawing.Point(180, 52);
            this.checkBoxFormatOperacjiDataKsiegowania.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.checkBoxFormatOperacjiDataKsiegowania.Name = "checkBoxFormatOperacjiDataKsiegowania";
            this.checkBoxFormatOperacjiDataKsiegowania.Size = new System.Drawing.Size(141, 21);
            this.checkBoxFormatOperacjiDataKsiegowania.TabIndex = 2;
            this.checkBoxFormatOperacjiDataKsiegowania.Text = "Data księgowania";
            this.checkBoxFormatOperacjiDataKsiegowania.UseVisualStyleBackColor = true;
            // 
            // checkBoxFormatOperacjiDataOperacji
            // 
            this.checkBoxFormatOperacjiDataOperacji.AutoSize = true;
            this.checkBoxFormatOperacjiDataOperacji.Location = new System.Drawing.Point(180, 23);
            this.checkBoxFormatOperacjiDataOperacji.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.checkBoxFormatOperacjiDataOperacji.Name = "checkBoxFormatOperacjiDataOperacji";
            this.checkBoxFormatOperacjiDataOperacji.Size = new System.Drawing.Size(114, 21);
            this.checkBoxFormatOperacjiDataOperacji.TabIndex = 1;
            this.checkBoxFormatOperacjiDataOperacji.Text = "Data operacji";
            this.checkBoxFormatOperacjiDataOperacji.UseVisualStyleBackColor = true;
            // 
            // checkBoxFormatOperacjiId
            // 
            this.checkBoxFormatOperacjiId.AutoSize = true;
            this.checkBoxFormatOperacjiId.Location = new System.Drawing.Point(8, 23);
            this.checkBoxFormatOperacjiId.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.checkBoxFormatOperacjiId.Name = "checkBoxFormatOperacjiId";
            this.checkBoxFormatOperacjiId.Size = new System.Drawing.Size(41, 21);
            this.checkBoxFormatOperacjiId.TabIndex = 0;
            this.checkBoxFormatOperacjiId.Text = "Id";
            this.checkBoxFormatOperacjiId.UseVisualStyleBackColor = true;
            // 
            // checkBoxNotifyFormatOstatnieDostepneSrodki
            // 
            this.checkBoxNotifyFormatOstatnieDostepneSrodki.AutoSize = true;
            this.checkBoxNotifyFormatOstatnieDostepneSrodki.Location = new System.Drawing.Point(360, 63);
            this.checkBoxNotifyFormatOstatnieDostepneSrodki.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.checkBoxNotifyFormatOstatnieDostepneSrodki.Name = "checkBoxNotifyFormatOstatnieDostepneSrodki";
            this.checkBoxNotifyFormatOstatnieDostepneSrodki.Size = new System.Drawing.Size(188, 21);
            this.checkBoxNotifyFormatOstatnieDostepneSrodki.TabIndex = 3;
            this.checkBoxNotifyFormatOstatnieDostepneSrodki.Text = "Ostatnie dostępne środki";
            this.checkBoxNotifyFormatOstatnieDostepneSrodki.UseVisualStyleBackColor = true;
            // 
            // checkBoxNotifyFormatOstatnieSaldo
            // 
            this.checkBoxNotifyFormatOstatnieSaldo.AutoSize = true;
            this.checkBoxNotifyFormatOstatnieSaldo.Location = new System.Drawing.Point(360, 34);
            this.checkBoxNotifyFormatOstatnieSaldo.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.checkBoxNotifyFormatOstatnieSaldo.Name = "checkBoxNotifyFormatOstatnieSaldo";
            this.checkBoxNotifyFormatOstatnieSaldo.Size = new System.Drawing.Size(121, 21);
            this.checkBoxNotifyFormatOstatnieSaldo.TabIndex = 2;
            this.checkBoxNotifyFormatOstatnieSaldo.Text = "Ostatnie saldo";
            this.checkBoxNotifyFormatOstatnieSaldo.UseVisualStyleBackColor = true;
            // 
            // checkBoxNotifyFormatSaldo
            // 
            this.checkBoxNotifyFormatSaldo.AutoSize = true;
            this.checkBoxNotifyFormatSaldo.Location = new System.Drawing.Point(188, 34);
            this.checkBoxNotifyFormatSaldo.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.checkBoxNotifyFormatSaldo.Name = "checkBoxNotifyFormatSaldo";
            this.checkBoxNotifyFormatSaldo.Size = new System.Drawing.Size(66, 21);
            this.checkBoxNotifyFormatSaldo.TabIndex = 0;
            this.checkBoxNotifyFormatSaldo.Text = "Saldo";
            this.checkBoxNotifyFormatSaldo.UseVisualStyleBackColor = true;
            // 
            // checkBoxNotifyFormatDostepneSrodki
            // 
            this.checkBoxNotifyFormatDostepneSrodki.AutoSize = true;
            this.checkBoxNotifyFormatDostepneSrodki.Location = new System.Drawing.Point(188, 63);
            this.checkBoxNotifyFormatDostepneSrodki.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.checkBoxNotifyFormatDostepneSrodki.Name = "checkBoxNotifyFormatDostepneSrodki";
            this.checkBoxNotifyFormatDostepneSrodki.Size = new System.Drawing.Size(133, 21);
            this.checkBoxNotifyFormatDostepneSrodki.TabIndex = 1;
            this.checkBoxNotifyFormatDostepneSrodki.Text = "Dostępne środki";
            this.checkBoxNotifyFormatDostepneSrodki.UseVisualStyleBackColor = true;
            // 
            // tabPageIgnorowanieOperacji
            // 
            this.tabPageIgnorowanieOperacji.Controls.Add(this.ucIgnoreTransactionList1);
            this.tabPageIgnorowanieOperacji.Location = new System.Drawing.Point(4, 25);
            this.tabPageIgnorowanieOperacji.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tabPageIgnorowanieOperacji.Name = "tabPageIgnorowanieOperacji";
            this.tabPageIgnorowanieOperacji.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tabPageIgnorowanieOperacji.Size = new System.Drawing.Size(671, 367);
            this.tabPageIgnorowanieOperacji.TabIndex = 1;
            this.tabPageIgnorowanieOperacji.Text = "Ignorowanie operacji";
            this.tabPageIgnorowanieOperacji.UseVisualStyleBackColor = true;
            // 
            // ucIgnoreTransactionList1
            // 
            this.ucIgnoreTransactionList1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.ucIgnoreTransactionList1.Location = new System.Drawing.Point(3, 3);
            this.ucIgnoreTransactionList1.Name = "ucIgnoreTransactionList1";
            this.ucIgnoreTransactionList1.Size = new System.Drawing.Size(665, 361);
            this.ucIgnoreTransactionList1.TabIndex = 0;
            // 
            // FormNotifySettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(679, 396);
            this.Controls.Add(this.tabControlMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormNotifySettings";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Ustawienia";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormNotifySettings_FormClosed);
            this.Load += new System.EventHandler(this.FormNotifySettings_Load);
            this.tabControlMain.ResumeLayout(false);
            this.tabPageUstawieniaDrukowania.ResumeLayout(false);
            this.tabPageUstawieniaDrukowania.PerformLayout();
            this.groupBoxFormatPowiadomien.ResumeLayout(false);
            this.groupBoxFormatPowiadomien.PerformLayout();
            this.groupBoxFormatOperacji.ResumeLayout(false);
            this.groupBoxFormatOperacji.PerformLayout();
            this.tabPageIgnorowanieOperacji.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tabControlMain;
        private System.Windows.Forms.TabPage tabPageUstawieniaDrukowania;
        private System.Windows.Forms.CheckBox checkBoxNotifyEach;
        private System.Windows.Forms.Label labelPrinterName;
        private System.Windows.Forms.ComboBox comboBoxPrinters;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.CheckBox checkBoxNotifyPrzychodzaceOnly;
        private System.Windows.Forms.GroupBox groupBoxFormatPowiadomien;
        private System.Windows.Forms.CheckBox checkBoxNotifyFormatNazwaKonta;
        private System.Windows.Forms.CheckBox checkBoxNotifyFormatNrKonta;
        private System.Windows.Forms.GroupBox groupBoxFormatOperacji;
        private System.Windows.Forms.CheckBox checkBoxFormatOperacjiRefNumber;
        private System.Windows.Forms.CheckBox checkBoxFormatOperacjiOpis;
        private System.Windows.Forms.CheckBox checkBoxFormatOperacjiSaldoPoOperacji;
        private System.Windows.Forms.CheckBox checkBoxFormatOperacjiKwota;
        private System.Windows.Forms.CheckBox checkBoxFormatOperacjiDataKsiegowania;
        private System.Windows.Forms.CheckBox checkBoxFormatOperacjiDataOperacji;
        private System.Windows.Forms.CheckBox checkBoxFormatOperacjiId;
        private System.Windows.Forms.CheckBox checkBoxNotifyFormatOstatnieDostepneSrodki;
        private System.Windows.Forms.CheckBox checkBoxNotifyFormatOstatnieSaldo;
        private System.Windows.Forms.CheckBox checkBoxNotifyFormatSaldo;
        private System.Windows.Forms.CheckBox checkBoxNotifyFormatDostepneSrodki;
        private System.Windows.Forms.TabPage tabPageIgnorowanieOperacji;
        private INotify.UI.ucIgnoreTransactionList ucIgnoreTransactionList1;
    }
}
