namespace dorvaRel
{
    partial class XtraUserControlSystemRefTables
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
            this.layoutControlMain = new DevExpress.XtraLayout.LayoutControl();
            this.gridControlRefTables = new DevExpress.XtraGrid.GridControl();
            this.gridViewRefTables = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumnKey = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnValue = new DevExpress.XtraGrid.Columns.GridColumn();
            this.comboBoxEditSelectRefTable = new DevExpress.XtraEditors.ComboBoxEdit();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemSelectRefTable = new DevExpress.XtraLayout.LayoutControlItem();
            this.simpleButtonDelete = new DevExpress.XtraEditors.SimpleButton();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).BeginInit();
            this.layoutControlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlRefTables)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewRefTables)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditSelectRefTable.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemSelectRefTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControlMain
            // 
            this.layoutControlMain.AllowCustomization = false;
            this.layoutControlMain.Controls.Add(this.simpleButtonDelete);
            this.layoutControlMain.Controls.Add(this.gridControlRefTables);
            this.layoutControlMain.Controls.Add(this.comboBoxEditSelectRefTable);
            this.layoutControlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControlMain.Location = new System.Drawing.Point(0, 0);
            this.layoutControlMain.Name = "layoutControlMain";
            this.layoutControlMain.Root = this.layoutControlGroup1;
            this.layoutControlMain.Size = new System.Drawing.Size(387, 353);
            this.layoutControlMain.TabIndex = 0;
            this.layoutControlMain.Text = "layoutControl1";
            // 
            // gridControlRefTables
            // 
            this.gridControlRefTables.Location = new System.Drawing.Point(12, 52);
            this.gridControlRefTables.MainView = this.gridViewRefTables;
            this.gridControlRefTables.Name = "gridControlRefTables";
            this.gridControlRefTables.Size = new System.Drawing.Size(363, 263);
            this.gridControlRefTables.TabIndex = 4;
            this.gridControlRefTables.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewRefTables});
            // 
            // gridViewRefTables
            // 
            this.gridViewRefTables.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumnKey,
            this.gridColumnValue});
            this.gridViewRefTables.GridControl = this.gridControlRefTables;
            this.gridViewRefTables.Name = "gridViewRefTables";
            this.gridViewRefTables.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
            this.gridViewRefTables.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewRefTables.OptionsBehavior.AutoPopulateColumns = false;
            this.gridViewRefTables.OptionsCustomization.AllowColumnMoving = false;
            this.gridViewRefTables.OptionsCustomization.AllowColumnResizing = false;
            this.gridViewRefTables.OptionsCustomization.AllowFilter = false;
            this.gridViewRefTables.OptionsCustomization.AllowGroup = false;
            this.gridViewRefTables.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridViewRefTables.OptionsCustomization.AllowSort = false;
            this.gridViewRefTables.OptionsMenu.EnableColumnMenu = false;
            this.gridViewRefTables.OptionsMenu.EnableFooterMenu = false;
            this.gridViewRefTables.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridViewRefTables.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Top;
            this.gridViewRefTables.OptionsView.ShowGroupPanel = false;
            this.gridViewRefTables.OptionsView.ShowIndicator = false;
            this.gridViewRefTables.ValidateRow += new DevExpress.XtraGrid.Views.Base.ValidateRowEventHandler(this.gridViewRefTables_ValidateRow);
            // 
            // gridColumnKey
            // 
            this.gridColumnKey.Caption = "Klucz ID";
            this.gridColumnKey.FieldName = "Key";
            this.gridColumnKey.Name = "gridColumnKey";
            this.gridColumnKey.OptionsColumn.AllowEdit = false;
            // 
            // gridColumnValue
            // 
            this.gridColumnValue.Caption = "Wartość";
            this.gridColumnValue.FieldName = "Value";
            this.gridColumnValue.Name = "gridColumnValue";
            this.gridColumnValue.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            this.gridColumnValue.Visible = true;
            this.gridColumnValue.VisibleIndex = 0;
            // 
            // comboBoxEditSelectRefTable
            // 
            this.comboBoxEditSelectRefTable.EditValue = "";
            this.comboBoxEditSelectRefTable.Location = new System.Drawing.Point(12, 28);
            this.comboBoxEditSelectRefTable.Name = "comboBoxEditSelectRefTable";
            this.comboBoxEditSelectRefTable.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditSelectRefTable.Properties.Items.AddRange(new object[] {
            "Grupa rachunku",
            "Grupa operacji",
            "Status operacji"});
            this.comboBoxEditSelectRefTable.Properties.NullText = "Wybierz słownik";
            this.comboBoxEditSelectRefTable.Properties.NullValuePrompt = "Wybierz słownik";
            this.comboBoxEditSelectRefTable.Properties.NullValuePromptShowForEmptyValue = true;
            this.comboBoxEditSelectRefTable.Properties.PopupSizeable = true;
            this.comboBoxEditSelectRefTable.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditSelectRefTable.Size = new System.Drawing.Size(363, 20);
            this.comboBoxEditSelectRefTable.StyleController = this.layoutControlMain;
            this.comboBoxEditSelectRefTable.TabIndex = 5;
            this.comboBoxEditSelectRefTable.SelectedIndexChanged += new System.EventHandler(this.comboBoxEditSelectRefTable_SelectedIndexChanged);
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.layoutControlItemSelectRefTable,
            this.layoutControlItem2,
            this.emptySpaceItem1});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new System.Drawing.Size(387, 353);
            this.layoutControlGroup1.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup1.Text = "layoutControlGroup1";
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.gridControlRefTables;
            this.layoutControlItem1.CustomizationFormText = "Tablice referencyjne";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 40);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(367, 267);
            this.layoutControlItem1.Text = "Tablice referencyjne";
            this.layoutControlItem1.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextToControlDistance = 0;
            this.layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItemSelectRefTable
            // 
            this.layoutControlItemSelectRefTable.Control = this.comboBoxEditSelectRefTable;
            this.layoutControlItemSelectRefTable.CustomizationFormText = "Tablice referencyjne";
            this.layoutControlItemSelectRefTable.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemSelectRefTable.Name = "layoutControlItemSelectRefTable";
            this.layoutControlItemSelectRefTable.Size = new System.Drawing.Size(367, 40);
            this.layoutControlItemSelectRefTable.Text = "Edycja słowników użytkownika";
            this.layoutControlItemSelectRefTable.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItemSelectRefTable.TextSize = new System.Drawing.Size(146, 13);
            // 
            // simpleButtonDelete
            // 
            this.simpleButtonDelete.Location = new System.Drawing.Point(12, 319);
            this.simpleButtonDelete.Name = "simpleButtonDelete";
            this.simpleButtonDelete.Size = new System.Drawing.Size(130, 22);
            this.simpleButtonDelete.StyleController = this.layoutControlMain;
            this.simpleButtonDelete.TabIndex = 6;
            this.simpleButtonDelete.Text = "Usuń";
            this.simpleButtonDelete.Click += new System.EventHandler(this.simpleButtonDelete_Click);
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.simpleButtonDelete;
            this.layoutControlItem2.CustomizationFormText = "layoutControlItem2";
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 307);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(134, 26);
            this.layoutControlItem2.Text = "layoutControlItem2";
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextToControlDistance = 0;
            this.layoutControlItem2.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            this.emptySpaceItem1.Location = new System.Drawing.Point(134, 307);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(233, 26);
            this.emptySpaceItem1.Text = "emptySpaceItem1";
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // XtraUserControlSystemRefTables
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControlMain);
            this.Name = "XtraUserControlSystemRefTables";
            this.Size = new System.Drawing.Size(387, 353);
            this.Load += new System.EventHandler(this.XtraUserControlSystemRefTables_Load);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).EndInit();
            this.layoutControlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControlRefTables)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewRefTables)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditSelectRefTable.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemSelectRefTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraLayout.LayoutControl layoutControlMain;
        private DevExpress.XtraGrid.GridControl gridControlRefTables;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewRefTables;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemSelectRefTable;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditSelectRefTable;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnKey;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnValue;
        private DevExpress.XtraEditors.SimpleButton simpleButtonDelete;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
    }
}
