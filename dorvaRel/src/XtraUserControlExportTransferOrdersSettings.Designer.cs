namespace dorvaRel
{
    partial class XtraUserControlExportTransferOrdersSettings
    {
        private System.ComponentModel.IContainer components;

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.layoutControlMain = new DevExpress.XtraLayout.LayoutControl();
            this.textEditImportName = new DevExpress.XtraEditors.TextEdit();
            this.labelConnectionStatus = new System.Windows.Forms.Label();
            this.comboBoxEditImportEncoding = new DevExpress.XtraEditors.ComboBoxEdit();
            this.memoEditNotes = new DevExpress.XtraEditors.MemoEdit();
            this.buttonEditInputFile = new DevExpress.XtraEditors.ButtonEdit();
            this.comboBoxEditImportFormat = new DevExpress.XtraEditors.ComboBoxEdit();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemFormat = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemInputFile = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemNotes = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemImportEncoding = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemConnectionStatus = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemImportName = new DevExpress.XtraLayout.LayoutControlItem();
            this.dxErrorProvider1 = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).BeginInit();
            this.layoutControlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditImportName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditImportEncoding.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditNotes.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditInputFile.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditImportFormat.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemFormat)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemInputFile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemNotes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemImportEncoding)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemConnectionStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemImportName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControlMain
            // 
            this.layoutControlMain.AllowCustomization = false;
            this.layoutControlMain.Controls.Add(this.textEditImportName);
            this.layoutControlMain.Controls.Add(this.labelConnectionStatus);
            this.layoutControlMain.Controls.Add(this.comboBoxEditImportEncoding);
            this.layoutControlMain.Controls.Add(this.memoEditNotes);
            this.layoutControlMain.Controls.Add(this.buttonEditInputFile);
            this.layoutControlMain.Controls.Add(this.comboBoxEditImportFormat);
            this.layoutControlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControlMain.Location = new System.Drawing.Point(0, 0);
            this.layoutControlMain.Name = "layoutControlMain";
            this.layoutControlMain.Root = this.layoutControlGroup1;
            this.layoutControlMain.Size = new System.Drawing.Size(480, 294);
            this.layoutControlMain.TabIndex = 0;
            this.layoutControlMain.Text = "layoutControl1";
            // 
            // textEditImportName
            // 
            this.textEditImportName.Location = new System.Drawing.Point(12, 28);
            this.textEditImportName.Name = "textEditImportName";
            this.textEditImportName.Size = new System.Drawing.Size(456, 20);
            this.textEditImportName.StyleController = this.layoutControlMain;
            this.textEditImportName.TabIndex = 11;
            // 
            // labelConnectionStatus
            // 
            this.labelConnectionStatus.Location = new System.Drawing.Point(118, 262);
            this.labelConnectionStatus.Name = "labelConnectionStatus";
            this.labelConnectionStatus.Size = new System.Drawing.Size(350, 20);
            this.labelConnectionStatus.TabIndex = 10;
            this.labelConnectionStatus.Text = "Gotowy.";
            this.labelConnectionStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // comboBoxEditImportEncoding
            // 
            this.comboBoxEditImportEncoding.Location = new System.Drawing.Point(12, 108);
            this.comboBoxEditImportEncoding.Name = "comboBoxEditImportEncoding";
            this.comboBoxEditImportEncoding.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditImportEncoding.Properties.NullText = "Wybierz kodowanie znaków w pliku importu";
            this.comboBoxEditImportEncoding.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditImportEncoding.Size = new System.Drawing.Size(456, 20);
            this.comboBoxEditImportEncoding.StyleController = this.layoutControlMain;
            this.comboBoxEditImportEncoding.TabIndex = 9;
            // 
            // memoEditNotes
            // 
            this.memoEditNotes.Location = new System.Drawing.Point(12, 188);
            this.memoEditNotes.Name = "memoEditNotes";
            this.memoEditNotes.Properties.ReadOnly = true;
            this.memoEditNotes.Size = new System.Drawing.Size(456, 70);
            this.memoEditNotes.StyleController = this.layoutControlMain;
            this.memoEditNotes.TabIndex = 8;
            // 
            // buttonEditInputFile
            // 
            this.buttonEditInputFile.Location = new System.Drawing.Point(12, 148);
            this.buttonEditInputFile.Name = "buttonEditInputFile";
            this.buttonEditInputFile.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.buttonEditInputFile.Properties.ReadOnly = true;
            this.buttonEditInputFile.Size = new System.Drawing.Size(456, 20);
            this.buttonEditInputFile.StyleController = this.layoutControlMain;
            this.buttonEditInputFile.TabIndex = 5;
            this.buttonEditInputFile.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.buttonEditInputFile_ButtonClick);
            // 
            // comboBoxEditImportFormat
            // 
            this.comboBoxEditImportFormat.Location = new System.Drawing.Point(12, 68);
            this.comboBoxEditImportFormat.Name = "comboBoxEditImportFormat";
            this.comboBoxEditImportFormat.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditImportFormat.Properties.NullText = "Wybierz format importowanych zleceń przelewów";
            this.comboBoxEditImportFormat.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditImportFormat.Size = new System.Drawing.Size(456, 20);
            this.comboBoxEditImportFormat.StyleController = this.layoutControlMain;
            this.comboBoxEditImportFormat.TabIndex = 4;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemFormat,
            this.layoutControlItemInputFile,
            this.layoutControlItemNotes,
            this.layoutControlItemImportEncoding,
            this.layoutControlItemConnectionStatus,
            this.layoutControlItemImportName});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new System.Drawing.Size(480, 294);
            this.layoutControlGroup1.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup1.Text = "layoutControlGroup1";
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItemFormat
            // 
            this.layoutControlItemFormat.Control = this.comboBoxEditImportFormat;
            this.layoutControlItemFormat.CustomizationFormText = "Format";
            this.layoutControlItemFormat.Location = new System.Drawing.Point(0, 40);
            this.layoutControlItemFormat.Name = "layoutControlItemFormat";
            this.layoutControlItemFormat.Size = new System.Drawing.Size(460, 40);
            this.layoutControlItemFormat.Text = "Format pliku";
            this.layoutControlItemFormat.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItemFormat.TextSize = new System.Drawing.Size(103, 13);
            // 
            // layoutControlItemInputFile
            // 
            this.layoutControlItemInputFile.Control = this.buttonEditInputFile;
            this.layoutControlItemInputFile.CustomizationFormText = "Wskaż plik importu";
            this.layoutControlItemInputFile.Location = new System.Drawing.Point(0, 120);
            this.layoutControlItemInputFile.Name = "layoutControlItemInputFile";
            this.layoutControlItemInputFile.Size = new System.Drawing.Size(460, 40);
            this.layoutControlItemInputFile.Text = "Wskaż plik do importu";
            this.layoutControlItemInputFile.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItemInputFile.TextSize = new System.Drawing.Size(103, 13);
            // 
            // layoutControlItemNotes
            // 
            this.layoutControlItemNotes.Control = this.memoEditNotes;
            this.layoutControlItemNotes.CustomizationFormText = "Informacje o imporcie";
            this.layoutControlItemNotes.Location = new System.Drawing.Point(0, 160);
            this.layoutControlItemNotes.Name = "layoutControlItemNotes";
            this.layoutControlItemNotes.Size = new System.Drawing.Size(460, 90);
            this.layoutControlItemNotes.Text = "Informacje o imporcie";
            this.layoutControlItemNotes.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItemNotes.TextSize = new System.Drawing.Size(103, 13);
            // 
            // layoutControlItemImportEncoding
            // 
            this.layoutControlItemImportEncoding.Control = this.comboBoxEditImportEncoding;
            this.layoutControlItemImportEncoding.CustomizationFormText = "Kodowanie znaków";
            this.layoutControlItemImportEncoding.Location = new System.Drawing.Point(0, 80);
            this.layoutControlItemImportEncoding.Name = "layoutControlItemImportEncoding";
            this.layoutControlItemImportEncoding.Size = new System.Drawing.Size(460, 40);
            this.layoutControlItemImportEncoding.Text = "Kodowanie znaków";
            this.layoutControlItemImportEncoding.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItemImportEncoding.TextSize = new System.Drawing.Size(103, 13);
            // 
            // layoutControlItemConnectionStatus
            // 
            this.layoutControlItemConnectionStatus.Control = this.labelConnectionStatus;
            this.layoutControlItemConnectionStatus.ControlAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.layoutControlItemConnectionStatus.CustomizationFormText = "Status połączenia";
            this.layoutControlItemConnectionStatus.Location = new System.Drawing.Point(0, 250);
            this.layoutControlItemConnectionStatus.Name = "layoutControlItemConnectionStatus";
            this.layoutControlItemConnectionStatus.Size = new System.Drawing.Size(460, 24);
            this.layoutControlItemConnectionStatus.Text = "Status połączenia:";
            this.layoutControlItemConnectionStatus.TextSize = new System.Drawing.Size(103, 13);
            // 
            // layoutControlItemImportName
            // 
            this.layoutControlItemImportName.Control = this.textEditImportName;
            this.layoutControlItemImportName.CustomizationFormText = "Nazwa importu";
            this.layoutControlItemImportName.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemImportName.Name = "layoutControlItemImportName";
            this.layoutControlItemImportName.Size = new System.Drawing.Size(460, 40);
            this.layoutControlItemImportName.Text = "Nazwa importu";
            this.layoutControlItemImportName.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItemImportName.TextSize = new System.Drawing.Size(103, 13);
            // 
            // dxErrorProvider1
            // 
            this.dxErrorProvider1.ContainerControl = this;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Filter = "Pliki importu (*.csv,*.xml,*.txt)|*.csv;*.xml;*.txt|Wszystkie pliki (*.*)|*.*";
            // 
            // XtraUserControlExportTransferOrdersSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControlMain);
            this.Name = "XtraUserControlExportTransferOrdersSettings";
            this.Size = new System.Drawing.Size(480, 294);
            this.Load += new System.EventHandler(this.XtraUserControlExportTransferOrdersSettings_Load);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).EndInit();
            this.layoutControlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.textEditImportName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditImportEncoding.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditNotes.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditInputFile.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditImportFormat.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemFormat)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemInputFile)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemNotes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemImportEncoding)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemConnectionStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemImportName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraLayout.LayoutControl layoutControlMain;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraEditors.ButtonEdit buttonEditInputFile;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditImportFormat;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemFormat;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemInputFile;
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider dxErrorProvider1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private DevExpress.XtraEditors.MemoEdit memoEditNotes;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemNotes;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditImportEncoding;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemImportEncoding;
        private System.Windows.Forms.Label labelConnectionStatus;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemConnectionStatus;
        private DevExpress.XtraEditors.TextEdit textEditImportName;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemImportName;
    }
}
