namespace dorvaRel.UI.ERP.Kontrahenci
{
    partial class XtraUserControlKontaktList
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
            this.myXtraGridControlKontaktList = new dorvaRel.UI.MyXtraGridControl();
            this.bindingSourceKontaktList = new System.Windows.Forms.BindingSource(this.components);
            this.gridViewKontaktList = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colTypKontaktuId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditTypKontaktuId = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colWartosc = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCzyGlowny = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEditCzyGlowny = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.gridColumnDelete = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEditDelete = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemTitle = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).BeginInit();
            this.layoutControlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.myXtraGridControlKontaktList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceKontaktList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewKontaktList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditTypKontaktuId)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditCzyGlowny)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditDelete)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemTitle)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControlMain
            // 
            this.layoutControlMain.AllowCustomization = false;
            this.layoutControlMain.Controls.Add(this.myXtraGridControlKontaktList);
            this.layoutControlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControlMain.Location = new System.Drawing.Point(0, 0);
            this.layoutControlMain.Name = "layoutControlMain";
            this.layoutControlMain.Root = this.layoutControlGroup1;
            this.layoutControlMain.Size = new System.Drawing.Size(571, 229);
            this.layoutControlMain.TabIndex = 0;
            this.layoutControlMain.Text = "layoutControlMain";
            // 
            // myXtraGridControlKontaktList
            // 
            this.myXtraGridControlKontaktList.AllowCustomization = false;
            this.myXtraGridControlKontaktList.DataSource = this.bindingSourceKontaktList;
            this.myXtraGridControlKontaktList.IMenuStripActionsOwner = null;
            this.myXtraGridControlKontaktList.KeepLookChanges = true;
            this.myXtraGridControlKontaktList.Location = new System.Drawing.Point(16, 16);
            this.myXtraGridControlKontaktList.MainView = this.gridViewKontaktList;
            this.myXtraGridControlKontaktList.Name = "myXtraGridControlKontaktList";
            this.myXtraGridControlKontaktList.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemLookUpEditTypKontaktuId,
            this.repositoryItemCheckEditCzyGlowny,
            this.repositoryItemCheckEditDelete});
            this.myXtraGridControlKontaktList.Size = new System.Drawing.Size(539, 197);
            this.myXtraGridControlKontaktList.TabIndex = 4;
            this.myXtraGridControlKontaktList.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewKontaktList});
            // 
            // bindingSourceKontaktList
            // 
            this.bindingSourceKontaktList.DataSource = typeof(dorvaRel.ORM.Models.Kontrahenci.Kontakt);
            // 
            // gridViewKontaktList
            // 
            this.gridViewKontaktList.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colTypKontaktuId,
            this.colWartosc,
            this.colCzyGlowny,
            this.gridColumnDelete});
            this.gridViewKontaktList.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridViewKontaktList.GridControl = this.myXtraGridControlKontaktList;
            this.gridViewKontaktList.Name = "gridViewKontaktList";
            this.gridViewKontaktList.NewItemRowText = "Dodaj nową pozycję";
            this.gridViewKontaktList.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
            this.gridViewKontaktList.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.True;
            this.gridViewKontaktList.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseUp;
            this.gridViewKontaktList.OptionsMenu.EnableColumnMenu = false;
            this.gridViewKontaktList.OptionsMenu.EnableFooterMenu = false;
            this.gridViewKontaktList.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridViewKontaktList.OptionsView.ColumnAutoWidth = false;
            this.gridViewKontaktList.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Top;
            this.gridViewKontaktList.OptionsView.ShowGroupPanel = false;
            this.gridViewKontaktList.RowCellClick += new DevExpress.XtraGrid.Views.Grid.RowCellClickEventHandler(this.gridViewKontaktList_RowCellClick);
            this.gridViewKontaktList.InvalidRowException += new DevExpress.XtraGrid.Views.Base.InvalidRowExceptionEventHandler(this.gridViewKontaktList_InvalidRowException);
            this.gridViewKontaktList.ValidateRow += new DevExpress.XtraGrid.Views.Base.ValidateRowEventHandler(this.gridViewKontaktList_ValidateRow);
            // 
            // colTypKontaktuId
            // 
            this.colTypKontaktuId.Caption = "Typ kontaktu";
            this.colTypKontaktuId.ColumnEdit = this.repositoryItemLookUpEditTypKontaktuId;
            this.colTypKontaktuId.FieldName = "TypKontaktuId";
            this.colTypKontaktuId.Name = "colTypKontaktuId";
            this.colTypKontaktuId.Visible = true;
            this.colTypKontaktuId.VisibleIndex = 0;
            this.colTypKontaktuId.Width = 150;
            // 
            // repositoryItemLookUpEditTypKontaktuId
            // 
            this.repositoryItemLookUpEditTypKontaktuId.AutoHeight = false;
            this.repositoryItemLookUpEditTypKontaktuId.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemLookUpEditTypKontaktuId.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Wartosc", "Typ kontaktu")});
            this.repositoryItemLookUpEditTypKontaktuId.Name = "repositoryItemLookUpEditTypKontaktuId";
            this.repositoryItemLookUpEditTypKontaktuId.NullText = "Wybierz z listy";
            // 
            // colWartosc
            // 
            this.colWartosc.Caption = "Dane kontaktowe";
            this.colWartosc.FieldName = "Wartosc";
            this.colWartosc.Name = "colWartosc";
            this.colWartosc.Visible = true;
            this.colWartosc.VisibleIndex = 1;
            this.colWartosc.Width = 249;
            // 
            // colCzyGlowny
            // 
            this.colCzyGlowny.Caption = "Czy główny?";
            this.colCzyGlowny.ColumnEdit = this.repositoryItemCheckEditCzyGlowny;
            this.colCzyGlowny.FieldName = "CzyGlowny";
            this.colCzyGlowny.Name = "colCzyGlowny";
            this.colCzyGlowny.Visible = true;
            this.colCzyGlowny.VisibleIndex = 2;
            this.colCzyGlowny.Width = 100;
            // 
            // repositoryItemCheckEditCzyGlowny
            // 
            this.repositoryItemCheckEditCzyGlowny.AutoHeight = false;
            this.repositoryItemCheckEditCzyGlowny.Name = "repositoryItemCheckEditCzyGlowny";
            // 
            // gridColumnDelete
            // 
            this.gridColumnDelete.Caption = " ";
            this.gridColumnDelete.ColumnEdit = this.repositoryItemCheckEditDelete;
            this.gridColumnDelete.FieldName = "gridColumnDelete";
            this.gridColumnDelete.Name = "gridColumnDelete";
            this.gridColumnDelete.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            this.gridColumnDelete.Visible = true;
            this.gridColumnDelete.VisibleIndex = 3;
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
            this.layoutControlItemTitle.Control = this.myXtraGridControlKontaktList;
            this.layoutControlItemTitle.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItemTitle.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemTitle.Name = "layoutControlItemTitle";
            this.layoutControlItemTitle.Size = new System.Drawing.Size(545, 203);
            this.layoutControlItemTitle.Text = "Dane kontaktowe";
            this.layoutControlItemTitle.TextLocation = DevExpress.Utils.Locations.Right;
            this.layoutControlItemTitle.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemTitle.TextVisible = false;
            // 
            // XtraUserControlKontaktList
            // 
            this.Controls.Add(this.layoutControlMain);
            this.Name = "XtraUserControlKontaktList";
            this.Size = new System.Drawing.Size(571, 229);
            this.Load += new System.EventHandler(this.XtraUserControlKontaktList_Load);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).EndInit();
            this.layoutControlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.myXtraGridControlKontaktList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceKontaktList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewKontaktList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditTypKontaktuId)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditCzyGlowny)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditDelete)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemTitle)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private DevExpress.XtraLayout.LayoutControl layoutControlMain;
        private dorvaRel.UI.MyXtraGridControl myXtraGridControlKontaktList;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewKontaktList;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemTitle;
        private System.Windows.Forms.BindingSource bindingSourceKontaktList;
        private DevExpress.XtraGrid.Columns.GridColumn colTypKontaktuId;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditTypKontaktuId;
        private DevExpress.XtraGrid.Columns.GridColumn colWartosc;
        private DevExpress.XtraGrid.Columns.GridColumn colCzyGlowny;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEditCzyGlowny;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnDelete;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEditDelete;
    }
}
