namespace dorvaRel
{
	partial class NotifySettingsForm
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
			this.dataGridViewPhraseGroupMapping = new System.Windows.Forms.DataGridView();
			this.labelPharseGroupTitle = new System.Windows.Forms.Label();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonImportCSV = new System.Windows.Forms.Button();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.buttonClear = new System.Windows.Forms.Button();
			this.buttonExportCSV = new System.Windows.Forms.Button();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.ColumnTransactionType = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColumnPharse = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColumnGroup = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColumnStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewPhraseGroupMapping)).BeginInit();
			this.SuspendLayout();
			// 
			// dataGridViewPhraseGroupMapping
			// 
			this.dataGridViewPhraseGroupMapping.AllowUserToResizeRows = false;
			this.dataGridViewPhraseGroupMapping.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.dataGridViewPhraseGroupMapping.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridViewPhraseGroupMapping.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.ColumnTransactionType,
			this.ColumnPharse,
			this.ColumnGroup,
			this.ColumnStatus});
			this.dataGridViewPhraseGroupMapping.Location = new System.Drawing.Point(12, 28);
			this.dataGridViewPhraseGroupMapping.MultiSelect = false;
			this.dataGridViewPhraseGroupMapping.Name = "dataGridViewPhraseGroupMapping";
			this.dataGridViewPhraseGroupMapping.Size = new System.Drawing.Size(860, 197);
			this.dataGridViewPhraseGroupMapping.TabIndex = 0;
			// 
			// labelPharseGroupTitle
			// 
			this.labelPharseGroupTitle.AutoSize = true;
			this.labelPharseGroupTitle.Location = new System.Drawing.Point(12, 9);
			this.labelPharseGroupTitle.Name = "labelPharseGroupTitle";
			this.labelPharseGroupTitle.Size = new System.Drawing.Size(390, 13);
			this.labelPharseGroupTitle.TabIndex = 1;
			this.labelPharseGroupTitle.Text = "Reguły przypisywania grup i/lub statusów przetwarzanym przez plugin operacjom:";
			// 
			// buttonOK
			// 
			this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(797, 231);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.TabIndex = 2;
			this.buttonOK.Text = "OK";
			this.buttonOK.UseVisualStyleBackColor = true;
			// 
			// buttonImportCSV
			// 
			this.buttonImportCSV.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.buttonImportCSV.Location = new System.Drawing.Point(12, 231);
			this.buttonImportCSV.Name = "buttonImportCSV";
			this.buttonImportCSV.Size = new System.Drawing.Size(167, 23);
			this.buttonImportCSV.TabIndex = 3;
			this.buttonImportCSV.Text = "Import z pliku CSV...";
			this.buttonImportCSV.UseVisualStyleBackColor = true;
			this.buttonImportCSV.Click += new System.EventHandler(this.buttonImportCSV_Click);
			// 
			// buttonClear
			// 
			this.buttonClear.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.buttonClear.Location = new System.Drawing.Point(358, 231);
			this.buttonClear.Name = "buttonClear";
			this.buttonClear.Size = new System.Drawing.Size(124, 23);
			this.buttonClear.TabIndex = 4;
			this.buttonClear.Text = "Wyczyść wszystko";
			this.buttonClear.UseVisualStyleBackColor = true;
			this.buttonClear.Click += new System.EventHandler(this.buttonClear_Click);
			// 
			// buttonExportCSV
			// 
			this.buttonExportCSV.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.buttonExportCSV.Location = new System.Drawing.Point(185, 231);
			this.buttonExportCSV.Name = "buttonExportCSV";
			this.buttonExportCSV.Size = new System.Drawing.Size(167, 23);
			this.buttonExportCSV.TabIndex = 5;
			this.buttonExportCSV.Text = "Eksport do pliku CSV...";
			this.buttonExportCSV.UseVisualStyleBackColor = true;
			this.buttonExportCSV.Click += new System.EventHandler(this.buttonExportCSV_Click);
			// 
			// ColumnTransactionType
			// 
			this.ColumnTransactionType.DataPropertyName = "TransactionType";
			this.ColumnTransactionType.HeaderText = "Typ operacji zawiera tekst";
			this.ColumnTransactionType.MaxInputLength = 255;
			this.ColumnTransactionType.Name = "ColumnTransactionType";
			this.ColumnTransactionType.Width = 200;
			// 
			// ColumnPharse
			// 
			this.ColumnPharse.DataPropertyName = "Phrase";
			this.ColumnPharse.HeaderText = "Opis operacji zawiera wszystkie wymienione słowa";
			this.ColumnPharse.MaxInputLength = 255;
			this.ColumnPharse.Name = "ColumnPharse";
			this.ColumnPharse.Width = 200;
			// 
			// ColumnGroup
			// 
			this.ColumnGroup.DataPropertyName = "Group";
			this.ColumnGroup.HeaderText = "Przypisz grupę";
			this.ColumnGroup.MaxInputLength = 250;
			this.ColumnGroup.Name = "ColumnGroup";
			this.ColumnGroup.Width = 200;
			// 
			// ColumnStatus
			// 
			this.ColumnStatus.DataPropertyName = "Status";
			this.ColumnStatus.HeaderText = "Przypisz status";
			this.ColumnStatus.MaxInputLength = 255;
			this.ColumnStatus.Name = "ColumnStatus";
			this.ColumnStatus.Width = 200;
			// 
			// NotifySettingsForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(884, 261);
			this.Controls.Add(this.buttonExportCSV);
			this.Controls.Add(this.buttonClear);
			this.Controls.Add(this.buttonImportCSV);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.labelPharseGroupTitle);
			this.Controls.Add(this.dataGridViewPhraseGroupMapping);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(900, 200);
			this.Name = "NotifySettingsForm";
			this.Text = "Ustawienia";
			this.Load += new System.EventHandler(this.NotifySettingsForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewPhraseGroupMapping)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.DataGridView dataGridViewPhraseGroupMapping;
		private System.Windows.Forms.Label labelPharseGroupTitle;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonImportCSV;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.Button buttonClear;
		private System.Windows.Forms.Button buttonExportCSV;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnTransactionType;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnPharse;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColumnGroup;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColumnStatus;
	}
}
