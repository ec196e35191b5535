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
            this.labelOutputFile = new System.Windows.Forms.Label();
            this.textBoxOutputFile = new System.Windows.Forms.TextBox();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.buttonChooseOutputFile = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.labelParams = new System.Windows.Forms.Label();
            this.checkBoxDopisujOperacjeDoPliku = new System.Windows.Forms.CheckBox();
            this.buttonChooseXSLTFile = new System.Windows.Forms.Button();
            this.textBoxXSLTFile = new System.Windows.Forms.TextBox();
            this.labelXSLTFile = new System.Windows.Forms.Label();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.comboBoxFormatZapisu = new System.Windows.Forms.ComboBox();
            this.labelFormatZapisu = new System.Windows.Forms.Label();
            this.labelTransformataXSLTTip = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // labelOutputFile
            // 
            this.labelOutputFile.AutoSize = true;
            this.labelOutputFile.Location = new System.Drawing.Point(10, 72);
            this.labelOutputFile.Name = "labelOutputFile";
            this.labelOutputFile.Size = new System.Drawing.Size(128, 13);
            this.labelOutputFile.TabIndex = 0;
            this.labelOutputFile.Text = "Zapisuj operacje do pliku:";
            // 
            // textBoxOutputFile
            // 
            this.textBoxOutputFile.Location = new System.Drawing.Point(13, 88);
            this.textBoxOutputFile.Name = "textBoxOutputFile";
            this.textBoxOutputFile.Size = new System.Drawing.Size(364, 20);
            this.textBoxOutputFile.TabIndex = 1;
            // 
            // buttonChooseOutputFile
            // 
            this.buttonChooseOutputFile.Location = new System.Drawing.Point(378, 88);
            this.buttonChooseOutputFile.Name = "buttonChooseOutputFile";
            this.buttonChooseOutputFile.Size = new System.Drawing.Size(34, 20);
            this.buttonChooseOutputFile.TabIndex = 2;
            this.buttonChooseOutputFile.Text = "...";
            this.buttonChooseOutputFile.UseVisualStyleBackColor = true;
            this.buttonChooseOutputFile.Click += new System.EventHandler(this.buttonChooseFile_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.Location = new System.Drawing.Point(506, 261);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 3;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // labelParams
            // 
            this.labelParams.AutoSize = true;
            this.labelParams.Location = new System.Drawing.Point(13, 115);
            this.labelParams.Name = "labelParams";
            this.labelParams.Size = new System.Drawing.Size(534, 13);
            this.labelParams.TabIndex = 4;
            this.labelParams.Text = "Nazwa pliku - parametry: {yyyy} - rok, {MM} - miesiąc, {dd} - dzień, {HH} - godzina, {mm} - minuta, {ss} - sekunda";
            // 
            // checkBoxDopisujOperacjeDoPliku
            // 
            this.checkBoxDopisujOperacjeDoPliku.AutoSize = true;
            this.checkBoxDopisujOperacjeDoPliku.Location = new System.Drawing.Point(12, 146);
            this.checkBoxDopisujOperacjeDoPliku.Name = "checkBoxDopisujOperacjeDoPliku";
            this.checkBoxDopisujOperacjeDoPliku.Size = new System.Drawing.Size(204, 17);
            this.checkBoxDopisujOperacjeDoPliku.TabIndex = 5;
            this.checkBoxDopisujOperacjeDoPliku.Text = "Dopisuj operacje do istniejącego pliku";
            this.checkBoxDopisujOperacjeDoPliku.UseVisualStyleBackColor = true;
            // 
            // buttonChooseXSLTFile
            // 
            this.buttonChooseXSLTFile.Location = new System.Drawing.Point(377, 196);
            this.buttonChooseXSLTFile.Name = "buttonChooseXSLTFile";
            this.buttonChooseXSLTFile.Size = new System.Drawing.Size(34, 20);
            this.buttonChooseXSLTFile.TabIndex = 8;
            this.buttonChooseXSLTFile.Text = "...";
            this.buttonChooseXSLTFile.UseVisualStyleBackColor = true;
            this.buttonChooseXSLTFile.Click += new System.EventHandler(this.buttonChooseXSLTFile_Click);
            // 
            // textBoxXSLTFile
            // 
            this.textBoxXSLTFile.Location = new System.Drawing.Point(12, 196);
            this.textBoxXSLTFile.Name = "textBoxXSLTFile";
            this.textBoxXSLTFile.Size = new System.Drawing.Size(364, 20);
            this.textBoxXSLTFile.TabIndex = 7;
            this.textBoxXSLTFile.TextChanged += new System.EventHandler(this.textBoxXSLTFile_TextChanged);
            // 
            // labelXSLTFile
            // 
            this.labelXSLTFile.AutoSize = true;
            this.labelXSLTFile.Location = new System.Drawing.Point(9, 180);
            this.labelXSLTFile.Name = "labelXSLTFile";
            this.labelXSLTFile.Size = new System.Drawing.Size(165, 13);
            this.labelXSLTFile.TabIndex = 6;
            this.labelXSLTFile.Text = "Transformata XSLT (opcjonalnie):";
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // comboBoxFormatZapisu
            // 
            this.comboBoxFormatZapisu.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxFormatZapisu.FormattingEnabled = true;
            this.comboBoxFormatZapisu.Items.AddRange(new object[] {
            "Lista operacji",
            "Wyciąg bankowy"});
            this.comboBoxFormatZapisu.Location = new System.Drawing.Point(13, 35);
            this.comboBoxFormatZapisu.Name = "comboBoxFormatZapisu";
            this.comboBoxFormatZapisu.Size = new System.Drawing.Size(161, 21);
            this.comboBoxFormatZapisu.TabIndex = 9;
            // 
            // labelFormatZapisu
            // 
            this.labelFormatZapisu.AutoSize = true;
            this.labelFormatZapisu.Location = new System.Drawing.Point(10, 19);
            this.labelFormatZapisu.Name = "labelFormatZapisu";
            this.labelFormatZapisu.Size = new System.Drawing.Size(151, 13);
            this.labelFormatZapisu.TabIndex = 10;
            this.labelFormatZapisu.Text = "Format eksportu do pliku XML:";
            // 
            // labelTransformataXSLTTip
            // 
            this.labelTransformataXSLTTip.AutoSize = true;
            this.labelTransformataXSLTTip.Location = new System.Drawing.Point(16, 223);
            this.labelTransformataXSLTTip.Name = "labelTransformataXSLTTip";
            this.labelTransformataXSLTTip.Size = new System.Drawing.Size(528, 13);
            this.labelTransformataXSLTTip.TabIndex = 11;
            this.labelTransformataXSLTTip.Text = "Transformaty XSLT dla formatu eksportu \"wyciąg bankowy\" znajdziesz w katalogu aplikacji - ścieżka 'Xslt\\WB'";
            // 
            // FormNotifySettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(593, 296);
            this.Controls.Add(this.labelTransformataXSLTTip);
            this.Controls.Add(this.labelFormatZapisu);
            this.Controls.Add(this.comboBoxFormatZapisu);
            this.Controls.Add(this.buttonChooseXSLTFile);
            this.Controls.Add(this.textBoxXSLTFile);
            this.Controls.Add(this.labelXSLTFile);
            this.Controls.Add(this.checkBoxDopisujOperacjeDoPliku);
            this.Controls.Add(this.labelParams);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonChooseOutputFile);
            this.Controls.Add(this.textBoxOutputFile);
            this.Controls.Add(this.labelOutputFile);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormNotifySettings";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Automatyczny eksport operacji do pliku XML";
            this.Load += new System.EventHandler(this.FormNotifySettings_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label labelOutputFile;
        private System.Windows.Forms.TextBox textBoxOutputFile;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.Button buttonChooseOutputFile;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Label labelParams;
        private System.Windows.Forms.CheckBox checkBoxDopisujOperacjeDoPliku;
        private System.Windows.Forms.Button buttonChooseXSLTFile;
        private System.Windows.Forms.TextBox textBoxXSLTFile;
        private System.Windows.Forms.Label labelXSLTFile;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.ComboBox comboBoxFormatZapisu;
        private System.Windows.Forms.Label labelFormatZapisu;
        private System.Windows.Forms.Label labelTransformataXSLTTip;
    }
}
