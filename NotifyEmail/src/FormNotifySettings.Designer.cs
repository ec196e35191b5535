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

        #region Kod generowany przez Projektanta formularzy systemu Windows

        /// <summary>
        /// Metoda wymagana do obsługi projektanta — nie należy modyfikować
        /// jej zawartości w edytorze kodu.
        /// </summary>
        private void InitializeComponent()
        {
            this.checkBoxNotifyFormatSaldo = new System.Windows.Forms.CheckBox();
            this.checkBoxNotifyFormatDostepneSrodki = new System.Windows.Forms.CheckBox();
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
            this.checkBoxNotifyPrzychodzaceOnly = new System.Windows.Forms.CheckBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.groupBoxEmailSettings = new System.Windows.Forms.GroupBox();
            this.textBoxTechnicalSendTo = new System.Windows.Forms.TextBox();
            this.labelTechnicalSendTo = new System.Windows.Forms.Label();
            this.labelMailSubject = new System.Windows.Forms.Label();
            this.textBoxMailSubject = new System.Windows.Forms.TextBox();
            this.textBoxSendTo = new System.Windows.Forms.TextBox();
            this.labelSendTo = new System.Windows.Forms.Label();
            this.checkBoxNotifyEach = new System.Windows.Forms.CheckBox();
            this.tabControlMain = new System.Windows.Forms.TabControl();
            this.tabPageUstawieniaPowiadomien = new System.Windows.Forms.TabPage();
            this.tabPageIgnorowaneOperacje = new System.Windows.Forms.TabPage();
            this.ucIgnoreTransactionList1 = new INotify.UI.ucIgnoreTransactionList();
            this.groupBoxFormatPowiadomien.SuspendLayout();
            this.groupBoxFormatOperacji.SuspendLayout();
            this.groupBoxEmailSettings.SuspendLayout();
            this.tabControlMain.SuspendLayout();
            this.tabPageUstawieniaPowiadomien.SuspendLayout();
            this.tabPageIgnorowaneOperacje.SuspendLayout();
            this.SuspendLayout();
            // 
            // checkBoxNotifyFormatSaldo
            // 
            this.checkBoxNotifyFormatSaldo.AutoSize = true;
            this.checkBoxNotifyFormatSaldo.Location = new System.Drawing.Point(208, 21);
            this.checkBoxNotifyFormatSaldo.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxNotifyFormatSaldo.Name = "checkBoxNotifyFormatSaldo";
            this.checkBoxNotifyFormatSaldo.Size = new System.Drawing.Size(66, 21);
            this.checkBoxNotifyFormatSaldo.TabIndex = 0;
            this.checkBoxNotifyFormatSaldo.Text = "Saldo";
            this.checkBoxNotifyFormatSaldo.UseVisualStyleBackColor = true;
            // 
            // checkBoxNotifyFormatDostepneSrodki
            // 
            this.checkBoxNotifyFormatDostepneSrodki.AutoSize = true;
            this.checkBoxNotifyFormatDostepneSrodki.Location = new System.Drawing.Point(208, 52);
            this.checkBoxNotifyFormatDostepneSrodki.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxNotifyFormatDostepneSrodki.Name = "checkBoxNotifyFormatDostepneSrodki";
            this.checkBoxNotifyFormatDostepneSrodki.Size = new System.Drawing.Size(133, 21);
            this.checkBoxNotifyFormatDostepneSrodki.TabIndex = 1;
            this.checkBoxNotifyFormatDostepneSrodki.Text = "Dostępne środki";
            this.checkBoxNotifyFormatDostepneSrodki.UseVisualStyleBackColor = true;
            // 
            // groupBoxFormatPowiadomien
            // 
            this.groupBoxFormatPowiadomien.Controls.Add(this.checkBoxNotifyFormatNazwaKonta);
            this.groupBoxFormatPowiadomien.Controls.Add(this.checkBoxNotifyFormatNrKonta);
            this.groupBoxFormatPowiadomien.Controls.Add(this.groupBoxFormatOperacji);
            this.groupBoxFormatPowiadomien.Controls.Add(this.checkBoxNotifyFormatOstatnieDostepneSrodki);
            this.groupBoxFormatPowiadomien.Controls.Add(this.checkBoxNotifyFormatOstatnieSaldo);
            this.groupBoxFormatPowiadomien.Controls.Add(this.checkBoxNotifyFormatSaldo);
            this.groupBoxFormatPowiadomien.Controls.Add(this.checkBoxNotifyFormatDostepneSrodki);
            this.groupBoxFormatPowiadomien.Location = new System.Drawing.Point(8, 158);
            this.groupBoxFormatPowiadomien.Margin = new System.Windows.Forms.Padding(4);
            this.groupBoxFormatPowiadomien.Name = "groupBoxFormatPowiadomien";
            this.groupBoxFormatPowiadomien.Padding = new System.Windows.Forms.Padding(4);
            this.groupBoxFormatPowiadomien.Size = new System.Drawing.Size(711, 180);
            this.groupBoxFormatPowiadomien.TabIndex = 2;
            this.groupBoxFormatPowiadomien.TabStop = false;
            this.groupBoxFormatPowiadomien.Text = "Format powiadomień";
            // 
            // checkBoxNotifyFormatNazwaKonta
            // 
            this.checkBoxNotifyFormatNazwaKonta.AutoSize = true;
            this.checkBoxNotifyFormatNazwaKonta.Location = new System.Drawing.Point(8, 52);
            this.checkBoxNotifyFormatNazwaKonta.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxNotifyFormatNazwaKonta.Name = "checkBoxNotifyFormatNazwaKonta";
            this.checkBoxNotifyFormatNazwaKonta.Size = new System.Drawing.Size(135, 21);
            this.checkBoxNotifyFormatNazwaKonta.TabIndex = 6;
            this.checkBoxNotifyFormatNazwaKonta.Text = "Nazwa rachunku";
            this.checkBoxNotifyFormatNazwaKonta.UseVisualStyleBackColor = true;
            // 
            // checkBoxNotifyFormatNrKonta
            // 
            this.checkBoxNotifyFormatNrKonta.AutoSize = true;
            this.checkBoxNotifyFormatNrKonta.Location = new System.Drawing.Point(8, 23);
            this.checkBoxNotifyFormatNrKonta.Margin = new System.Windows.Forms.Padding(4);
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
            this.groupBoxFormatOperacji.Location = new System.Drawing.Point(8, 80);
            this.groupBoxFormatOperacji.Margin = new System.Windows.Forms.Padding(4);
            this.groupBoxFormatOperacji.Name = "groupBoxFormatOperacji";
            this.groupBoxFormatOperacji.Padding = new System.Windows.Forms.Padding(4);
            this.groupBoxFormatOperacji.Size = new System.Drawing.Size(695, 91);
            this.groupBoxFormatOperacji.TabIndex = 4;
            this.groupBoxFormatOperacji.TabStop = false;
            this.groupBoxFormatOperacji.Text = "Format operacji";
            // 
            // checkBoxFormatOperacjiRefNumber
            // 
            this.checkBoxFormatOperacjiRefNumber.AutoSize = true;
            this.checkBoxFormatOperacjiRefNumber.Location = new System.Drawing.Point(8, 48);
            this.checkBoxFormatOperacjiRefNumber.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxFormatOperacjiRefNumber.Name = "checkBoxFormatOperacjiRefNumber";
            this.checkBoxFormatOperacjiRefNumber.Size = new System.Drawing.Size(154, 21);
            this.checkBoxFormatOperacjiRefNumber.TabIndex = 6;
            this.checkBoxFormatOperacjiRefNumber.Text = "Numer referencyjny";
            this.checkBoxFormatOperacjiRefNumber.UseVisualStyleBackColor = true;
            // 
            // checkBoxFormatOperacjiOpis
            // 
            this.checkBoxFormatOperacjiOpis.AutoSize = true;
            this.checkBoxFormatOperacjiOpis.Location = new System.Drawing.Point(600, 20);
            this.checkBoxFormatOperacjiOpis.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxFormatOperacjiOpis.Name = "checkBoxFormatOperacjiOpis";
            this.checkBoxFormatOperacjiOpis.Size = new System.Drawing.Size(59, 21);
            this.checkBoxFormatOperacjiOpis.TabIndex = 5;
            this.checkBoxFormatOperacjiOpis.Text = "Opis";
            this.checkBoxFormatOperacjiOpis.UseVisualStyleBackColor = true;
            // 
            // checkBoxFormatOperacjiSaldoPoOperacji
            // 
            this.checkBoxFormatOperacjiSaldoPoOperacji.AutoSize = true;
            this.checkBoxFormatOperacjiSaldoPoOperacji.Location = new System.Drawing.Point(409, 48);
            this.checkBoxFormatOperacjiSaldoPoOperacji.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxFormatOperacjiSaldoPoOperacji.Name = "checkBoxFormatOperacjiSaldoPoOperacji";
            this.checkBoxFormatOperacjiSaldoPoOperacji.Size = new System.Drawing.Size(140, 21);
            this.checkBoxFormatOperacjiSaldoPoOperacji.TabIndex = 4;
            this.checkBoxFormatOperacjiSaldoPoOperacji.Text = "Saldo po operacji";
            this.checkBoxFormatOperacjiSaldoPoOperacji.UseVisualStyleBackColor = true;
            // 
            // checkBoxFormatOperacjiKwota
            // 
            this.checkBoxFormatOperacjiKwota.AutoSize = true;
            this.checkBoxFormatOperacjiKwota.Location = new System.Drawing.Point(409, 20);
            this.checkBoxFormatOperacjiKwota.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxFormatOperacjiKwota.Name = "checkBoxFormatOperacjiKwota";
            this.checkBoxFormatOperacjiKwota.Size = new System.Drawing.Size(68, 21);
            this.checkBoxFormatOperacjiKwota.TabIndex = 3;
            this.checkBoxFormatOperacjiKwota.Text = "Kwota";
            this.checkBoxFormatOperacjiKwota.UseVisualStyleBackColor = true;
            // 
            // checkBoxFormatOperacjiDataKsiegowania
            // 
            this.checkBoxFormatOperacjiDataKsiegowania.AutoSize = true;
            this.checkBoxFormatOperacjiDataKsiegowania.Location = new System.Drawing.Point(200, 52);
            this.checkBoxFormatOperacjiDataKsiegowania.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxFormatOperacjiDataKsiegowania.Name = "checkBoxFormatOperacjiDataKsiegowania";
            this.checkBoxFormatOperacjiDataKsiegowania.Size = new System.Drawing.Size(141, 21);
            this.checkBoxFormatOperacjiDataKsiegowania.TabIndex = 2;
            this.checkBoxFormatOperacjiDataKsiegowania.Text = "Data księgowania";
            this.checkBoxFormatOperacjiDataKsiegowania.UseVisualStyleBackColor = true;
            // 
            // checkBoxFormatOperacjiDataOperacji
            // 
            this.checkBoxFormatOperacjiDataOperacji.AutoSize = true;
            this.checkBoxFormatOperacjiDataOperacji.Location = new System.Drawing.Point(200, 23);
            this.checkBoxFormatOperacjiDataOperacji.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxFormatOperacjiDataOperacji.Name = "checkBoxFormatOperacjiDataOperacji";
            this.checkBoxFormatOperacjiDataOperacji.Size = new System.Drawing.Size(114, 21);
            this.checkBoxFormatOperacjiDataOperacji.TabIndex = 1;
            this.checkBoxFormatOperacjiDataOperacji.Text = "Data operacji";
            this.checkBoxFormatOperacjiDataOperacji.UseVisualStyleBackColor = true;
            // 
            // checkBoxFormatOperacjiId
            // 
            this.checkBoxFormatOperacjiId.AutoSize = true;
            this.checkBoxFormatOperacjiId.Location = new System.Drawing.Point(8, 20);
            this.checkBoxFormatOperacjiId.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxFormatOperacjiId.Name = "checkBoxFormatOperacjiId";
            this.checkBoxFormatOperacjiId.Size = new System.Drawing.Size(41, 21);
            this.checkBoxFormatOperacjiId.TabIndex = 0;
            this.checkBoxFormatOperacjiId.Text = "Id";
            this.checkBoxFormatOperacjiId.UseVisualStyleBackColor = true;
            // 
            // checkBoxNotifyFormatOstatnieDostepneSrodki
            // 
            this.checkBoxNotifyFormatOstatnieDostepneSrodki.AutoSize = true;
            this.checkBoxNotifyFormatOstatnieDostepneSrodki.Location = new System.Drawing.Point(419, 52);
            this.checkBoxNotifyFormatOstatnieDostepneSrodki.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxNotifyFormatOstatnieDostepneSrodki.Name = "checkBoxNotifyFormatOstatnieDostepneSrodki";
            this.checkBoxNotifyFormatOstatnieDostepneSrodki.Size = new System.Drawing.Size(188, 21);
            this.checkBoxNotifyFormatOstatnieDostepneSrodki.TabIndex = 3;
            this.checkBoxNotifyFormatOstatnieDostepneSrodki.Text = "Ostatnie dostępne środki";
            this.checkBoxNotifyFormatOstatnieDostepneSrodki.UseVisualStyleBackColor = true;
            // 
            // checkBoxNotifyFormatOstatnieSaldo
            // 
            this.checkBoxNotifyFormatOstatnieSaldo.AutoSize = true;
            this.checkBoxNotifyFormatOstatnieSaldo.Location = new System.Drawing.Point(417, 21);
            this.checkBoxNotifyFormatOstatnieSaldo.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxNotifyFormatOstatnieSaldo.Name = "checkBoxNotifyFormatOstatnieSaldo";
            this.checkBoxNotifyFormatOstatnieSaldo.Size = new System.Drawing.Size(121, 21);
            this.checkBoxNotifyFormatOstatnieSaldo.TabIndex = 2;
            this.checkBoxNotifyFormatOstatnieSaldo.Text = "Ostatnie saldo";
            this.checkBoxNotifyFormatOstatnieSaldo.UseVisualStyleBackColor = true;
            // 
            // checkBoxNotifyPrzychodzaceOnly
            // 
            this.checkBoxNotifyPrzychodzaceOnly.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.checkBoxNotifyPrzychodzaceOnly.AutoSize = true;
            this.checkBoxNotifyPrzychodzaceOnly.Location = new System.Drawing.Point(16, 345);
            this.checkBoxNotifyPrzychodzaceOnly.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxNotifyPrzychodzaceOnly.Name = "checkBoxNotifyPrzychodzaceOnly";
            this.checkBoxNotifyPrzychodzaceOnly.Size = new System.Drawing.Size(253, 21);
            this.checkBoxNotifyPrzychodzaceOnly.TabIndex = 6;
            this.checkBoxNotifyPrzychodzaceOnly.Text = "Informuj tylko o operacjach uznania";
            this.checkBoxNotifyPrzychodzaceOnly.UseVisualStyleBackColor = true;
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom)));
            this.buttonOK.Location = new System.Drawing.Point(616, 406);
            this.buttonOK.Margin = new System.Windows.Forms.Padding(4);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(103, 28);
            this.buttonOK.TabIndex = 7;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // groupBoxEmailSettings
            // 
            this.groupBoxEmailSettings.Controls.Add(this.textBoxTechnicalSendTo);
            this.groupBoxEmailSettings.Controls.Add(this.labelTechnicalSendTo);
            this.groupBoxEmailSettings.Controls.Add(this.labelMailSubject);
            this.groupBoxEmailSettings.Controls.Add(this.textBoxMailSubject);
            this.groupBoxEmailSettings.Controls.Add(this.textBoxSendTo);
            this.groupBoxEmailSettings.Controls.Add(this.labelSendTo);
            this.groupBoxEmailSettings.Location = new System.Drawing.Point(8, 7);
            this.groupBoxEmailSettings.Margin = new System.Windows.Forms.Padding(4);
            this.groupBoxEmailSettings.Name = "groupBoxEmailSettings";
            this.groupBoxEmailSettings.Padding = new System.Windows.Forms.Padding(4);
            this.groupBoxEmailSettings.Size = new System.Drawing.Size(711, 127);
            this.groupBoxEmailSettings.TabIndex = 8;
            this.groupBoxEmailSettings.TabStop = false;
            this.groupBoxEmailSettings.Text = "Odbiorca";
            // 
            // textBoxTechnicalSendTo
            // 
            this.textBoxTechnicalSendTo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxTechnicalSendTo.Location = new System.Drawing.Point(269, 89);
            this.textBoxTechnicalSendTo.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxTechnicalSendTo.Name = "textBoxTechnicalSendTo";
            this.textBoxTechnicalSendTo.Size = new System.Drawing.Size(428, 22);
            this.textBoxTechnicalSendTo.TabIndex = 4;
            // 
            // labelTechnicalSendTo
            // 
            this.labelTechnicalSendTo.AutoSize = true;
            this.labelTechnicalSendTo.Location = new System.Drawing.Point(12, 92);
            this.labelTechnicalSendTo.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelTechnicalSendTo.Name = "labelTechnicalSendTo";
            this.labelTechnicalSendTo.Size = new System.Drawing.Size(162, 17);
            this.labelTechnicalSendTo.TabIndex = 5;
            this.labelTechnicalSendTo.Text = "Techniczny adres e-mail";
            // 
            // labelMailSubject
            // 
            this.labelMailSubject.AutoSize = true;
            this.labelMailSubject.Location = new System.Drawing.Point(12, 27);
            this.labelMailSubject.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelMailSubject.Name = "labelMailSubject";
            this.labelMailSubject.Size = new System.Drawing.Size(157, 17);
            this.labelMailSubject.TabIndex = 3;
            this.labelMailSubject.Text = "Tytuł wiadomości e-mail";
            // 
            // textBoxMailSubject
            // 
            this.textBoxMailSubject.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxMailSubject.Location = new System.Drawing.Point(269, 23);
            this.textBoxMailSubject.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxMailSubject.Name = "textBoxMailSubject";
            this.textBoxMailSubject.Size = new System.Drawing.Size(428, 22);
            this.textBoxMailSubject.TabIndex = 2;
            // 
            // textBoxSendTo
            // 
            this.textBoxSendTo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxSendTo.Location = new System.Drawing.Point(269, 57);
            this.textBoxSendTo.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxSendTo.Name = "textBoxSendTo";
            this.textBoxSendTo.Size = new System.Drawing.Size(428, 22);
            this.textBoxSendTo.TabIndex = 0;
            // 
            // labelSendTo
            // 
            this.labelSendTo.AutoSize = true;
            this.labelSendTo.Location = new System.Drawing.Point(12, 60);
            this.labelSendTo.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelSendTo.Name = "labelSendTo";
            this.labelSendTo.Size = new System.Drawing.Size(236, 17);
            this.labelSendTo.TabIndex = 1;
            this.labelSendTo.Text = "Adres(-y) e-mail odbiorcy / odbiorów";
            // 
            // checkBoxNotifyEach
            // 
            this.checkBoxNotifyEach.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.checkBoxNotifyEach.AutoSize = true;
            this.checkBoxNotifyEach.Location = new System.Drawing.Point(16, 374);
            this.checkBoxNotifyEach.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxNotifyEach.Name = "checkBoxNotifyEach";
            this.checkBoxNotifyEach.Size = new System.Drawing.Size(324, 21);
            this.checkBoxNotifyEach.TabIndex = 9;
            this.checkBoxNotifyEach.Text = "Informuj o każdej z operacji osobnym e-mailem";
            this.checkBoxNotifyEach.UseVisualStyleBackColor = true;
            // 
            // tabControlMain
            // 
            this.tabControlMain.Controls.Add(this.tabPageUstawieniaPowiadomien);
            this.tabControlMain.Controls.Add(this.tabPageIgnorowaneOperacje);
            this.tabControlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlMain.Location = new System.Drawing.Point(0, 0);
            this.tabControlMain.Margin = new System.Windows.Forms.Padding(4);
            this.tabControlMain.Name = "tabControlMain";
            this.tabControlMain.SelectedIndex = 0;
            this.tabControlMain.Size = new System.Drawing.Size(744, 474);
            this.tabControlMain.TabIndex = 10;
            // 
            // tabPageUstawieniaPowiadomien
            // 
            this.tabPageUstawieniaPowiadomien.Controls.Add(this.groupBoxEmailSettings);
            this.tabPageUstawieniaPowiadomien.Controls.Add(this.buttonOK);
            this.tabPageUstawieniaPowiadomien.Controls.Add(this.checkBoxNotifyEach);
            this.tabPageUstawieniaPowiadomien.Controls.Add(this.groupBoxFormatPowiadomien);
            this.tabPageUstawieniaPowiadomien.Controls.Add(this.checkBoxNotifyPrzychodzaceOnly);
            this.tabPageUstawieniaPowiadomien.Location = new System.Drawing.Point(4, 25);
            this.tabPageUstawieniaPowiadomien.Margin = new System.Windows.Forms.Padding(4);
            this.tabPageUstawieniaPowiadomien.Name = "tabPageUstawieniaPowiadomien";
            this.tabPageUstawieniaPowiadomien.Padding = new System.Windows.Forms.Padding(4);
            this.tabPageUstawieniaPowiadomien.Size = new System.Drawing.Size(736, 445);
            this.tabPageUstawieniaPowiadomien.TabIndex = 0;
            this.tabPageUstawieniaPowiadomien.Text = "Ustawienia powiadomień";
            this.tabPageUstawieniaPowiadomien.UseVisualStyleBackColor = true;
            // 
            // tabPageIgnorowaneOperacje
            // 
            this.tabPageIgnorowaneOperacje.Controls.Add(this.ucIgnoreTransactionList1);
            this.tabPageIgnorowaneOperacje.Location = new System.Drawing.Point(4, 25);
            this.tabPageIgnorowaneOperacje.Margin = new System.Windows.Forms.Padding(4);
            this.tabPageIgnorowaneOperacje.Name = "tabPageIgnorowaneOperacje";
            this.tabPageIgnorowaneOperacje.Padding = new System.Windows.Forms.Padding(4);
            this.tabPageIgnorowaneOperacje.Size = new System.Drawing.Size(736, 445);
            this.tabPageIgnorowaneOperacje.TabIndex = 1;
            this.tabPageIgnorowaneOperacje.Text = "Ignorowanie operacji";
            this.tabPageIgnorowaneOperacje.UseVisualStyleBackColor = true;
            // 
            // ucIgnoreTransactionList1
            // 
            this.ucIgnoreTransactionList1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucIgnoreTransactionList1.Location = new System.Drawing.Point(4, 4);
            this.ucIgnoreTransactionList1.Name = "ucIgnoreTransactionList1";
            this.ucIgnoreTransactionList1.Size = new System.Drawing.Size(728, 437);
            this.ucIgnoreTransactionList1.TabIndex = 0;
            // 
            // FormNotifySettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(744, 474);
            this.Controls.Add(this.tabControlMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormNotifySettings";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Ustawienia";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormNotifySettings_FormClosed);
            this.Load += new System.EventHandler(this.FormNotifySettings_Load);
            this.groupBoxFormatPowiadomien.ResumeLayout(false);
            this.groupBoxFormatPowiadomien.PerformLayout();
            this.groupBoxFormatOperacji.ResumeLayout(false);
            this.groupBoxFormatOperacji.PerformLayout();
            this.groupBoxEmailSettings.ResumeLayout(false);
            this.groupBoxEmailSettings.PerformLayout();
            this.tabControlMain.ResumeLayout(false);
            this.tabPageUstawieniaPowiadomien.ResumeLayout(false);
            this.tabPageUstawieniaPowiadomien.PerformLayout();
            this.tabPageIgnorowaneOperacje.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.CheckBox checkBoxNotifyFormatSaldo;
        private System.Windows.Forms.CheckBox checkBoxNotifyFormatDostepneSrodki;
        private System.Windows.Forms.GroupBox groupBoxFormatPowiadomien;
        private System.Windows.Forms.CheckBox checkBoxNotifyFormatOstatnieDostepneSrodki;
        private System.Windows.Forms.CheckBox checkBoxNotifyFormatOstatnieSaldo;
        private System.Windows.Forms.GroupBox groupBoxFormatOperacji;
        private System.Windows.Forms.CheckBox checkBoxFormatOperacjiDataKsiegowania;
        private System.Windows.Forms.CheckBox checkBoxFormatOperacjiDataOperacji;
        private System.Windows.Forms.CheckBox checkBoxFormatOperacjiId;
        private System.Windows.Forms.CheckBox checkBoxFormatOperacjiOpis;
        private System.Windows.Forms.CheckBox checkBoxFormatOperacjiSaldoPoOperacji;
        private System.Windows.Forms.CheckBox checkBoxFormatOperacjiKwota;
        private System.Windows.Forms.CheckBox checkBoxNotifyPrzychodzaceOnly;
        private System.Windows.Forms.CheckBox checkBoxNotifyFormatNazwaKonta;
        private System.Windows.Forms.CheckBox checkBoxNotifyFormatNrKonta;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.GroupBox groupBoxEmailSettings;
        private System.Windows.Forms.TextBox textBoxSendTo;
        private System.Windows.Forms.CheckBox checkBoxNotifyEach;
        private System.Windows.Forms.Label labelSendTo;
        private System.Windows.Forms.Label labelMailSubject;
        private System.Windows.Forms.TextBox textBoxMailSubject;
        private System.Windows.Forms.TabControl tabControlMain;
        private System.Windows.Forms.TabPage tabPageUstawieniaPowiadomien;
        private System.Windows.Forms.TabPage tabPageIgnorowaneOperacje;
        private System.Windows.Forms.TextBox textBoxTechnicalSendTo;
        private System.Windows.Forms.Label labelTechnicalSendTo;
        private System.Windows.Forms.CheckBox checkBoxFormatOperacjiRefNumber;
        private INotify.UI.ucIgnoreTransactionList ucIgnoreTransactionList1;
    }
}
