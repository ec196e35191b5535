namespace dorvaRel.UI.ERP.Ogolne
{
    partial class XtraUserControlAtrybutyEncjiList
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
            this.components = new System.ComponentModel.Container();
            this.layoutControlMain = new DevExpress.XtraLayout.LayoutControl();
            this.myXtraGridControlAtrybutyEncjiList = new dorvaRel.UI.MyXtraGridControl();
            this.bindingSourceAtrybutyEncjiList = new System.Windows.Forms.BindingSource(this.components);
            this.gridViewAtrybutyEncjiList = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colTypAtrybutuId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditTypAtrybutuId = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colWartosc = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnDelete = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEditDelete = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemTitle = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).BeginInit();
            this.layoutControlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.myXtraGridControlAtrybutyEncjiList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceAtrybutyEncjiList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewAtrybutyEncjiList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditTypAtrybutuId)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditDelete)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemTitle)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControlMain
            // 
            this.layoutControlMain.AllowCustomization = false;
            this.layoutControlMain.Controls.Add(this.myXtraGridControlAtrybutyEncjiList);
            this.layoutControlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControlMain.Location = new System.Drawing.Point(0, 0);
            this.layoutControlMain.Name = "layoutControlMain";
            this.layoutControlMain.Root = this.layoutControlGroup1;
            this.layoutControlMain.Size = new System.Drawing.Size(571, 229);
            this.layoutControlMain.TabIndex = 0;
            this.layoutControlMain.Text = "layoutControlMain";
            // 
            // myXtraGridControlAtrybutyEncjiList
            // 
            this.myXtraGridControlAtrybutyEncjiList.AllowCustomization = false;
            this.myXtraGridControlAtrybutyEncjiList.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom;
            this.myXtraGridControlAtrybutyEncjiList.DataSource = this.bindingSourceAtrybutyEncjiList;
            this.myXtraGridControlAtrybutyEncjiList.IMenuStripActionsOwner = null;
            this.myXtraGridControlAtrybutyEncjiList.KeepLookChanges = true;
            this.myXtraGridControlAtrybutyEncjiList.Location = new System.Drawing.Point(16, 16);
            this.myXtraGridControlAtrybutyEncjiList.MainView = this.gridViewAtrybutyEncjiList;
            this.myXtraGridControlAtrybutyEncjiList.Name = "myXtraGridControlAtrybutyEncjiList";
            this.myXtraGridControlAtrybutyEncjiList.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemLookUpEditTypAtrybutuId,
            this.repositoryItemCheckEditDelete});
            this.myXtraGridControlAtrybutyEncjiList.Size = new System.Drawing.Size(539, 197);
            this.myXtraGridControlAtrybutyEncjiList.TabIndex = 4;
            this.myXtraGridControlAtrybutyEncjiList.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewAtrybutyEncjiList});
            // 
            // bindingSourceAtrybutyEncjiList
            // 
            this.bindingSourceAtrybutyEncjiList.DataSource = typeof(dorvaRel.ORM.Models.Ogolne.AtrybutEncji);
            // 
            // gridViewAtrybutyEncjiList
            // 
            this.gridViewAtrybutyEncjiList.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colTypAtrybutuId,
            this.colWartosc,
            this.gridColumnDelete});
            this.gridViewAtrybutyEncjiList.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.CellFocus;
            this.gridViewAtrybutyEncjiList.GridControl = this.myXtraGridControlAtrybutyEncjiList;
            this.gridViewAtrybutyEncjiList.Name = "gridViewAtrybutyEncjiList";
            this.gridViewAtrybutyEncjiList.NewItemRowText = "Dodaj nową pozycję";
            this.gridViewAtrybutyEncjiList.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
            this.gridViewAtrybutyEncjiList.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.True;
            this.gridViewAtrybutyEncjiList.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseUp;
            this.gridViewAtrybutyEncjiList.OptionsMenu.EnableColumnMenu = false;
            this.gridViewAtrybutyEncjiList.OptionsMenu.EnableFooterMenu = false;
            this.gridViewAtrybutyEncjiList.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridViewAtrybutyEncjiList.OptionsView.ColumnAutoWidth = false;
            this.gridViewAtrybutyEncjiList.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Top;
            this.gridViewAtrybutyEncjiList.OptionsView.ShowGroupPanel = false;
            this.gridViewAtrybutyEncjiList.RowCellClick += new DevExpress.XtraGrid.Views.Grid.RowCellClickEventHandler(this.gridViewAtrybutyEncjiList_RowCellClick);
            this.gridViewAtrybutyEncjiList.InvalidRowException += new DevExpress.XtraGrid.Views.Base.InvalidRowExceptionEventHandler(this.gridViewAtrybutyEncjiList_InvalidRowException);
            this.gridViewAtrybutyEncjiList.ValidateRow += new DevExpress.XtraGrid.Views.Base.ValidateRowEventHandler(this.gridViewKontaktList_ValidateRow);
            // 
            // colTypAtrybutuId
            // 
            this.colTypAtrybutuId.Caption = "Atrybut";
            this.colTypAtrybutuId.ColumnEdit = this.repositoryItemLookUpEditTypAtrybutuId;
            this.colTypAtrybutuId.FieldName = "TypAtrybutuId";
            this.colTypAtrybutuId.Name = "colTypAtrybutuId";
            this.colTypAtrybutuId.Visible = true;
            this.colTypAtrybutuId.VisibleIndex = 0;
            this.colTypAtrybutuId.Width = 150;
            // 
            // repositoryItemLookUpEditTypAtrybutuId
            // 
            this.repositoryItemLookUpEditTypAtrybutuId.AutoHeight = false;
            this.repositoryItemLookUpEditTypAtrybutuId.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemLookUpEditTypAtrybutuId.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Wartosc", "Typ atrybutu")});
            this.repositoryItemLookUpEditTypAtrybutuId.Name = "repositoryItemLookUpEditTypAtrybutuId";
            this.repositoryItemLookUpEditTypAtrybutuId.NullText = "Wybierz z listy";
            // 
            // colWartosc
            // 
            this.colWartosc.Caption = "Wartość";
            this.colWartosc.FieldName = "Wartosc";
            this.colWartosc.Name = "colWartosc";
            this.colWartosc.Visible = true;
            this.colWartosc.VisibleIndex = 1;
            this.colWartosc.Width = 249;
            // 
            // gridColumnDelete
            // 
            this.gridColumnDelete.Caption = " ";
            this.gridColumnDelete.ColumnEdit = this.repositoryItemCheckEditDelete;
            this.gridColumnDelete.FieldName = "gridColumnDelete";
            this.gridColumnDelete.Name = "gridColumnDelete";
            this.gridColumnDelete.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            this.gridColumnDelete.Visible = true;
            this.gridColumnDelete.VisibleIndex = 2;
            // 
            // repositoryItemCheckEditDelete
            // 
            this.repositoryItemCheckEditDelete.AutoHeight = false;
            this.repositoryItemCheckEditDelete.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UserDefined;
            this.repositoryItemCheckEditDelete.ImageOptions.ImageChecked = global::dorvaRel.UI.ERP.Properties.Resources.delete_20x20;
            this.repositoryItemCheckEditDelete.ImageOptions.ImageGrayed = global::dorvaRel.UI.ERP.Properties.Resources.delete_20x20;
            this.repositoryItemCheckEditDelete.ImageOptions.ImageUnchecked = global::dorvaRel.UI.ERP.Properties.Resources.delete_20x20;
            this.repositoryItemCheckEditDelete.Name = "repositoryItemCheckEditDelete";
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemTitle});
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new System.Drawing.Size(571, 229);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItemTitle
            // 
            this.layoutControlItemTitle.Control = this.myXtraGridControlAtrybutyEncjiList;
            this.layoutControlItemTitle.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItemTitle.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemTitle.Name = "layoutControlItemTitle";
            this.layoutControlItemTitle.Size = new System.Drawing.Size(545, 203);
            this.layoutControlItemTitle.Text = "Dane kontaktowe";
            this.layoutControlItemTitle.TextLocation = DevExpress.Utils.Locations.Right;
            this.layoutControlItemTitle.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemTitle.TextVisible = false;
            // 
            // XtraUserControlAtrybutyEncjiList
            // 
            this.Controls.Add(this.layoutControlMain);
            this.Name = "XtraUserControlAtrybutyEncjiList";
            this.Size = new System.Drawing.Size(571, 229);
            this.Load += new System.EventHandler(this.XtraUserControlAtrybutyEncjiList_Load);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).EndInit();
            this.layoutControlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.myXtraGridControlAtrybutyEncjiList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceAtrybutyEncjiList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewAtrybutyEncjiList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditTypAtrybutuId)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditDelete)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemTitle)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private DevExpress.XtraLayout.LayoutControl layoutControlMain;
        private MyXtraGridControl myXtraGridControlAtrybutyEncjiList;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewAtrybutyEncjiList;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemTitle;
        private System.Windows.Forms.BindingSource bindingSourceAtrybutyEncjiList;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditTypAtrybutuId;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEditDelete;
        private DevExpress.XtraGrid.Columns.GridColumn colTypAtrybutuId;
        private DevExpress.XtraGrid.Columns.GridColumn colWartosc;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnDelete;


    }
}
