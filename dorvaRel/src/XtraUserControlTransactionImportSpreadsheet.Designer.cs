namespace dorvaRel
{
    partial class XtraUserControlTransactionImportSpreadsheet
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(XtraUserControlTransactionImportSpreadsheet));
            this.layoutControlMain = new DevExpress.XtraLayout.LayoutControl();
            this.comboBoxEditDateFormat = new DevExpress.XtraEditors.ComboBoxEdit();
            this.comboBoxEditEncoding = new DevExpress.XtraEditors.ComboBoxEdit();
            this.simpleButtonPromptArea = new DevExpress.XtraEditors.SimpleButton();
            this.checkEditImportInReverseOrder = new DevExpress.XtraEditors.CheckEdit();
            this.simpleButtonClearArea = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonSetArea = new DevExpress.XtraEditors.SimpleButton();
            this.comboBoxEditTransactionColumnName = new DevExpress.XtraEditors.ComboBoxEdit();
            this.spreadsheetControlGrid = new DevExpress.XtraSpreadsheet.SpreadsheetControl();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemGrid = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemTransactionColumnName = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItemEncoding = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemReverseOrder = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemDateFormat = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).BeginInit();
            this.layoutControlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditDateFormat.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditEncoding.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditImportInReverseOrder.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditTransactionColumnName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemTransactionColumnName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemEncoding)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemReverseOrder)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDateFormat)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControlMain
            // 
            this.layoutControlMain.AllowCustomization = false;
            this.layoutControlMain.Controls.Add(this.comboBoxEditDateFormat);
            this.layoutControlMain.Controls.Add(this.comboBoxEditEncoding);
            this.layoutControlMain.Controls.Add(this.simpleButtonPromptArea);
            this.layoutControlMain.Controls.Add(this.checkEditImportInReverseOrder);
            this.layoutControlMain.Controls.Add(this.simpleButtonClearArea);
            this.layoutControlMain.Controls.Add(this.simpleButtonSetArea);
            this.layoutControlMain.Controls.Add(this.comboBoxEditTransactionColumnName);
            this.layoutControlMain.Controls.Add(this.spreadsheetControlGrid);
            this.layoutControlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControlMain.Location = new System.Drawing.Point(0, 0);
            this.layoutControlMain.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.layoutControlMain.Name = "layoutControlMain";
            this.layoutControlMain.Root = this.layoutControlGroup1;
            this.layoutControlMain.Size = new System.Drawing.Size(817, 492);
            this.layoutControlMain.TabIndex = 0;
            this.layoutControlMain.Text = "layoutControl1";
            // 
            // comboBoxEditDateFormat
            // 
            this.comboBoxEditDateFormat.Location = new System.Drawing.Point(439, 454);
            this.comboBoxEditDateFormat.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.comboBoxEditDateFormat.Name = "comboBoxEditDateFormat";
            this.comboBoxEditDateFormat.Properties.AutoComplete = false;
            this.comboBoxEditDateFormat.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditDateFormat.Properties.Items.AddRange(new object[] {
            "yyyy-MM-dd",
            "dd-MM-yyyy",
            "yyyyMMdd",
            "ddMMyyyy",
            "d-MM-yyyy",
            "dd-MMM-yyyy",
            "dd MMM yyyy",
            "d MM yyyy",
            "d MMM yyyy"});
            this.comboBoxEditDateFormat.Size = new System.Drawing.Size(125, 22);
            this.comboBoxEditDateFormat.StyleController = this.layoutControlMain;
            this.comboBoxEditDateFormat.TabIndex = 11;
            this.comboBoxEditDateFormat.EditValueChanged += new System.EventHandler(this.comboBoxEditDateFormat_EditValueChanged);
            // 
            // comboBoxEditEncoding
            // 
            this.comboBoxEditEncoding.Location = new System.Drawing.Point(130, 454);
            this.comboBoxEditEncoding.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.comboBoxEditEncoding.Name = "comboBoxEditEncoding";
            this.comboBoxEditEncoding.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditEncoding.Properties.Items.AddRange(new object[] {
            "(auto)",
            "ibm852",
            "iso-8859-1",
            "iso-8859-2",
            "utf-8",
            "windows-1250",
            "mazovia"});
            this.comboBoxEditEncoding.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditEncoding.Size = new System.Drawing.Size(150, 22);
            this.comboBoxEditEncoding.StyleController = this.layoutControlMain;
            this.comboBoxEditEncoding.TabIndex = 10;
            this.comboBoxEditEncoding.SelectedIndexChanged += new System.EventHandler(this.comboBoxEditEncoding_SelectedIndexChanged);
            // 
            // simpleButtonPromptArea
            // 
            this.simpleButtonPromptArea.Location = new System.Drawing.Point(16, 63);
            this.simpleButtonPromptArea.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.simpleButtonPromptArea.Name = "simpleButtonPromptArea";
            this.simpleButtonPromptArea.Size = new System.Drawing.Size(181, 27);
            this.simpleButtonPromptArea.StyleController = this.layoutControlMain;
            this.simpleButtonPromptArea.TabIndex = 9;
            this.simpleButtonPromptArea.Text = "Podpowiedź obszar danych";
            this.simpleButtonPromptArea.Click += new System.EventHandler(this.simpleButtonPromptArea_Click);
            // 
            // checkEditImportInReverseOrder
            // 
            this.checkEditImportInReverseOrder.Location = new System.Drawing.Point(580, 454);
            this.checkEditImportInReverseOrder.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.checkEditImportInReverseOrder.Name = "checkEditImportInReverseOrder";
            this.checkEditImportInReverseOrder.Properties.Caption = "Odwróć kolejność importu operacji";
            this.checkEditImportInReverseOrder.Size = new System.Drawing.Size(221, 20);
            this.checkEditImportInReverseOrder.StyleController = this.layoutControlMain;
            this.checkEditImportInReverseOrder.TabIndex = 8;
            // 
            // simpleButtonClearArea
            // 
            this.simpleButtonClearArea.Location = new System.Drawing.Point(411, 63);
            this.simpleButtonClearArea.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.simpleButtonClearArea.Name = "simpleButtonClearArea";
            this.simpleButtonClearArea.Size = new System.Drawing.Size(206, 27);
            this.simpleButtonClearArea.StyleController = this.layoutControlMain;
            this.simpleButtonClearArea.TabIndex = 7;
            this.simpleButtonClearArea.Text = "Usuń wybór obszaru";
            this.simpleButtonClearArea.Click += new System.EventHandler(this.simpleButtonClearArea_Click);
            // 
            // simpleButtonSetArea
            // 
            this.simpleButtonSetArea.Location = new System.Drawing.Point(203, 63);
            this.simpleButtonSetArea.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.simpleButtonSetArea.Name = "simpleButtonSetArea";
            this.simpleButtonSetArea.Size = new System.Drawing.Size(202, 27);
            this.simpleButtonSetArea.StyleController = this.layoutControlMain;
            this.simpleButtonSetArea.TabIndex = 6;
            this.simpleButtonSetArea.Text = "Ustaw obszar danych";
            this.simpleButtonSetArea.Click += new System.EventHandler(this.simpleButtonSetArea_Click);
            // 
            // comboBoxEditTransactionColumnName
            // 
            this.comboBoxEditTransactionColumnName.Location = new System.Drawing.Point(16, 35);
            this.comboBoxEditTransactionColumnName.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.comboBoxEditTransactionColumnName.Name = "comboBoxEditTransactionColumnName";
            this.comboBoxEditTransactionColumnName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditTransactionColumnName.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditTransactionColumnName.Size = new System.Drawing.Size(390, 22);
            this.comboBoxEditTransactionColumnName.StyleController = this.layoutControlMain;
            this.comboBoxEditTransactionColumnName.TabIndex = 5;
            this.comboBoxEditTransactionColumnName.SelectedIndexChanged += new System.EventHandler(this.comboBoxEditTransactionColumnName_SelectedIndexChanged);
            // 
            // spreadsheetControlGrid
            // 
            this.spreadsheetControlGrid.Location = new System.Drawing.Point(16, 96);
            this.spreadsheetControlGrid.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.spreadsheetControlGrid.Name = "spreadsheetControlGrid";            
            this.spreadsheetControlGrid.Options.Import.Csv.Encoding = ((System.Text.Encoding)(resources.GetObject("spreadsheetControlGrid.Options.Import.Csv.Encoding")));
            this.spreadsheetControlGrid.Options.Import.Txt.Encoding = ((System.Text.Encoding)(resources.GetObject("spreadsheetControlGrid.Options.Import.Txt.Encoding")));
            this.spreadsheetControlGrid.Size = new System.Drawing.Size(785, 352);
            this.spreadsheetControlGrid.TabIndex = 4;
            this.spreadsheetControlGrid.Text = "spreadsheetControl1";
            this.spreadsheetControlGrid.BeforeImport += new DevExpress.Spreadsheet.BeforeImportEventHandler(this.spreadsheetControlGrid_BeforeImport);
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemGrid,
            this.layoutControlItemTransactionColumnName,
            this.emptySpaceItem3,
            this.emptySpaceItem1,
            this.layoutControlItem2,
            this.layoutControlItem1,
            this.layoutControlItem3,
            this.emptySpaceItem2,
            this.layoutControlItemEncoding,
            this.layoutControlItemReverseOrder,
            this.layoutControlItemDateFormat});
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new System.Drawing.Size(817, 492);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItemGrid
            // 
            this.layoutControlItemGrid.Control = this.spreadsheetControlGrid;
            this.layoutControlItemGrid.Location = new System.Drawing.Point(0, 80);
            this.layoutControlItemGrid.Name = "layoutControlItemGrid";
            this.layoutControlItemGrid.Size = new System.Drawing.Size(791, 358);
            this.layoutControlItemGrid.Text = "Arkusz";
            this.layoutControlItemGrid.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItemGrid.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemGrid.TextVisible = false;
            // 
            // layoutControlItemTransactionColumnName
            // 
            this.layoutControlItemTransactionColumnName.Control = this.comboBoxEditTransactionColumnName;
            this.layoutControlItemTransactionColumnName.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemTransactionColumnName.Name = "layoutControlItemTransactionColumnName";
            this.layoutControlItemTransactionColumnName.Size = new System.Drawing.Size(396, 47);
            this.layoutControlItemTransactionColumnName.Text = "Wskaż obszar danych dla wybranej kolumny";
            this.layoutControlItemTransactionColumnName.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItemTransactionColumnName.TextSize = new System.Drawing.Size(252, 16);
            // 
            // emptySpaceItem3
            // 
            this.emptySpaceItem3.AllowHotTrack = false;
            this.emptySpaceItem3.Location = new System.Drawing.Point(554, 438);
            this.emptySpaceItem3.Name = "emptySpaceItem3";
            this.emptySpaceItem3.Size = new System.Drawing.Size(10, 28);
            this.emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(396, 0);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(395, 47);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.simpleButtonClearArea;
            this.layoutControlItem2.Location = new System.Drawing.Point(395, 47);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(212, 33);
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.simpleButtonSetArea;
            this.layoutControlItem1.Location = new System.Drawing.Point(187, 47);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(208, 33);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.simpleButtonPromptArea;
            this.layoutControlItem3.Location = new System.Drawing.Point(0, 47);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(187, 33);
            this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem3.TextVisible = false;
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            this.emptySpaceItem2.Location = new System.Drawing.Point(607, 47);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(184, 33);
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItemEncoding
            // 
            this.layoutControlItemEncoding.Control = this.comboBoxEditEncoding;
            this.layoutControlItemEncoding.Location = new System.Drawing.Point(0, 438);
            this.layoutControlItemEncoding.Name = "layoutControlItemEncoding";
            this.layoutControlItemEncoding.Size = new System.Drawing.Size(270, 28);
            this.layoutControlItemEncoding.Text = "Kodowanie znaków";
            this.layoutControlItemEncoding.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItemEncoding.TextSize = new System.Drawing.Size(109, 16);
            this.layoutControlItemEncoding.TextToControlDistance = 5;
            // 
            // layoutControlItemReverseOrder
            // 
            this.layoutControlItemReverseOrder.Control = this.checkEditImportInReverseOrder;
            this.layoutControlItemReverseOrder.Location = new System.Drawing.Point(564, 438);
            this.layoutControlItemReverseOrder.Name = "layoutControlItemReverseOrder";
            this.layoutControlItemReverseOrder.Size = new System.Drawing.Size(227, 28);
            this.layoutControlItemReverseOrder.Text = "Odwróć kolejność importu operacji";
            this.layoutControlItemReverseOrder.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItemReverseOrder.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemReverseOrder.TextToControlDistance = 0;
            this.layoutControlItemReverseOrder.TextVisible = false;
            // 
            // layoutControlItemDateFormat
            // 
            this.layoutControlItemDateFormat.Control = this.comboBoxEditDateFormat;
            this.layoutControlItemDateFormat.Location = new System.Drawing.Point(270, 438);
            this.layoutControlItemDateFormat.Name = "layoutControlItemDateFormat";
            this.layoutControlItemDateFormat.Size = new System.Drawing.Size(284, 28);
            this.layoutControlItemDateFormat.Text = "Format daty (opcjonalnie)";
            this.layoutControlItemDateFormat.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItemDateFormat.TextSize = new System.Drawing.Size(148, 16);
            this.layoutControlItemDateFormat.TextToControlDistance = 5;
            // 
            // XtraUserControlTransactionImportSpreadsheet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControlMain);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "XtraUserControlTransactionImportSpreadsheet";
            this.Size = new System.Drawing.Size(817, 492);
            this.Load += new System.EventHandler(this.XtraUserControlTransactionImportSpreadsheet_Load);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).EndInit();
            this.layoutControlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditDateFormat.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditEncoding.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditImportInReverseOrder.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditTransactionColumnName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemTransactionColumnName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemEncoding)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemReverseOrder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDateFormat)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraLayout.LayoutControl layoutControlMain;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditTransactionColumnName;
        private DevExpress.XtraSpreadsheet.SpreadsheetControl spreadsheetControlGrid;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemGrid;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemTransactionColumnName;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraEditors.SimpleButton simpleButtonSetArea;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraEditors.SimpleButton simpleButtonClearArea;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraEditors.CheckEdit checkEditImportInReverseOrder;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemReverseOrder;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;
        private DevExpress.XtraEditors.SimpleButton simpleButtonPromptArea;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditEncoding;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemEncoding;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditDateFormat;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemDateFormat;
    }
}
