namespace dorvaRel.UI.ERP.Magazyn
{
    partial class XtraUserControlStanMagazynowy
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

        #region Kod generowany przez Projektanta składników

        /// <summary> 
        /// Metoda wymagana do obsługi projektanta — nie należy modyfikować 
        /// jej zawartości w edytorze kodu.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.layoutControlMain = new DevExpress.XtraLayout.LayoutControl();
            this.checkButtonEdit = new DevExpress.XtraEditors.CheckButton();
            this.spinEditStan = new DevExpress.XtraEditors.SpinEdit();
            this.simpleButtonDelete = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonAdd = new DevExpress.XtraEditors.SimpleButton();
            this.xtraUserControlAsortymentChooser1 = new dorvaRel.UI.ERP.Magazyn.XtraUserControlAsortymentChooser();
            this.lookUpEditMagazyn = new DevExpress.XtraEditors.LookUpEdit();
            this.myXtraGridControlStanMagazynowyList = new dorvaRel.UI.MyXtraGridControl();
            this.bindingSourceStanMagazynowy = new System.Windows.Forms.BindingSource(this.components);
            this.gridViewStanMagazynowyList = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colAsortyment = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colStan = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditJednostkaMiary = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.layoutControlGroupMain = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemCennikLista = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemMagazyn = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroupWprowadzNaMagazyn = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemAsortyment = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemAdd = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemStan = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItemDelete = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).BeginInit();
            this.layoutControlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditStan.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditMagazyn.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.myXtraGridControlStanMagazynowyList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceStanMagazynowy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewStanMagazynowyList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditJednostkaMiary)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemCennikLista)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemMagazyn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupWprowadzNaMagazyn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemAsortyment)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemAdd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemStan)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDelete)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControlMain
            // 
            this.layoutControlMain.AllowCustomization = false;
            this.layoutControlMain.Controls.Add(this.checkButtonEdit);
            this.layoutControlMain.Controls.Add(this.spinEditStan);
            this.layoutControlMain.Controls.Add(this.simpleButtonDelete);
            this.layoutControlMain.Controls.Add(this.simpleButtonAdd);
            this.layoutControlMain.Controls.Add(this.xtraUserControlAsortymentChooser1);
            this.layoutControlMain.Controls.Add(this.lookUpEditMagazyn);
            this.layoutControlMain.Controls.Add(this.myXtraGridControlStanMagazynowyList);
            this.layoutControlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControlMain.Location = new System.Drawing.Point(0, 0);
            this.layoutControlMain.Name = "layoutControlMain";
            this.layoutControlMain.Root = this.layoutControlGroupMain;
            this.layoutControlMain.Size = new System.Drawing.Size(800, 334);
            this.layoutControlMain.TabIndex = 0;
            this.layoutControlMain.Text = "layoutControl1";
            // 
            // checkButtonEdit
            // 
            this.checkButtonEdit.ImageOptions.Image = global::dorvaRel.UI.ERP.Properties.Resources.btn_edit;
            this.checkButtonEdit.Location = new System.Drawing.Point(16, 181);
            this.checkButtonEdit.Name = "checkButtonEdit";
            this.checkButtonEdit.Size = new System.Drawing.Size(121, 34);
            this.checkButtonEdit.StyleController = this.layoutControlMain;
            this.checkButtonEdit.TabIndex = 11;
            this.checkButtonEdit.Text = "Edytuj";
            this.checkButtonEdit.CheckedChanged += new System.EventHandler(this.checkButtonEdit_CheckedChanged);
            // 
            // spinEditStan
            // 
            this.spinEditStan.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinEditStan.Location = new System.Drawing.Point(422, 278);
            this.spinEditStan.Name = "spinEditStan";
            this.spinEditStan.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinEditStan.Properties.DisplayFormat.FormatString = "N2";
            this.spinEditStan.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinEditStan.Properties.EditFormat.FormatString = "N2";
            this.spinEditStan.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinEditStan.Properties.Mask.EditMask = "N2";
            this.spinEditStan.Size = new System.Drawing.Size(188, 22);
            this.spinEditStan.StyleController = this.layoutControlMain;
            this.spinEditStan.TabIndex = 10;
            // 
            // simpleButtonDelete
            // 
            this.simpleButtonDelete.CausesValidation = false;
            this.simpleButtonDelete.ImageOptions.Image = global::dorvaRel.UI.ERP.Properties.Resources.btn_delete;
            this.simpleButtonDelete.Location = new System.Drawing.Point(694, 181);
            this.simpleButtonDelete.Name = "simpleButtonDelete";
            this.simpleButtonDelete.Size = new System.Drawing.Size(90, 30);
            this.simpleButtonDelete.StyleController = this.layoutControlMain;
            this.simpleButtonDelete.TabIndex = 9;
            this.simpleButtonDelete.Text = "Usuń";
            this.simpleButtonDelete.Click += new System.EventHandler(this.simpleButtonDelete_Click);
            // 
            // simpleButtonAdd
            // 
            this.simpleButtonAdd.ImageOptions.Image = global::dorvaRel.UI.ERP.Properties.Resources.btn_add;
            this.simpleButtonAdd.Location = new System.Drawing.Point(616, 269);
            this.simpleButtonAdd.Name = "simpleButtonAdd";
            this.simpleButtonAdd.Size = new System.Drawing.Size(153, 34);
            this.simpleButtonAdd.StyleController = this.layoutControlMain;
            this.simpleButtonAdd.TabIndex = 8;
            this.simpleButtonAdd.Text = "Dodaj do magazynu";
            this.simpleButtonAdd.Click += new System.EventHandler(this.simpleButtonAdd_Click);
            // 
            // xtraUserControlAsortymentChooser1
            // 
            this.xtraUserControlAsortymentChooser1.Asortyment = null;
            this.xtraUserControlAsortymentChooser1.Location = new System.Drawing.Point(31, 278);
            this.xtraUserControlAsortymentChooser1.Name = "xtraUserControlAsortymentChooser1";
            this.xtraUserControlAsortymentChooser1.ShowAddButton = true;
            this.xtraUserControlAsortymentChooser1.Size = new System.Drawing.Size(385, 25);
            this.xtraUserControlAsortymentChooser1.TabIndex = 7;
            // 
            // lookUpEditMagazyn
            // 
            this.lookUpEditMagazyn.Location = new System.Drawing.Point(16, 35);
            this.lookUpEditMagazyn.Name = "lookUpEditMagazyn";
            this.lookUpEditMagazyn.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookUpEditMagazyn.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Wartosc", "Nazwa cennika")});
            this.lookUpEditMagazyn.Properties.NullText = "";
            this.lookUpEditMagazyn.Properties.NullValuePrompt = "Wybierz cennik";
            this.lookUpEditMagazyn.Size = new System.Drawing.Size(768, 22);
            this.lookUpEditMagazyn.StyleController = this.layoutControlMain;
            this.lookUpEditMagazyn.TabIndex = 6;
            this.lookUpEditMagazyn.EditValueChanged += new System.EventHandler(this.lookUpEditMagazyn_EditValueChanged);
            this.lookUpEditMagazyn.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.lookUpEditMagazyn_EditValueChanging);
            // 
            // myXtraGridControlStanMagazynowyList
            // 
            this.myXtraGridControlStanMagazynowyList.AllowCustomization = false;
            this.myXtraGridControlStanMagazynowyList.DataSource = this.bindingSourceStanMagazynowy;
            this.myXtraGridControlStanMagazynowyList.IMenuStripActionsOwner = null;
            this.myXtraGridControlStanMagazynowyList.KeepLookChanges = true;
            this.myXtraGridControlStanMagazynowyList.Location = new System.Drawing.Point(16, 63);
            this.myXtraGridControlStanMagazynowyList.MainView = this.gridViewStanMagazynowyList;
            this.myXtraGridControlStanMagazynowyList.Name = "myXtraGridControlStanMagazynowyList";
            this.myXtraGridControlStanMagazynowyList.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemLookUpEditJednostkaMiary});
            this.myXtraGridControlStanMagazynowyList.Size = new System.Drawing.Size(768, 112);
            this.myXtraGridControlStanMagazynowyList.TabIndex = 4;
            this.myXtraGridControlStanMagazynowyList.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewStanMagazynowyList});
            this.myXtraGridControlStanMagazynowyList.Validating += new System.ComponentModel.CancelEventHandler(this.myXtraGridControlStanMagazynowyList_Validating);
            // 
            // bindingSourceStanMagazynowy
            // 
            this.bindingSourceStanMagazynowy.DataSource = typeof(ORM.Models.Magazyn.StanMagazynowyList);
            // 
            // gridViewStanMagazynowyList
            // 
            this.gridViewStanMagazynowyList.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colAsortyment,
            this.colStan});
            this.gridViewStanMagazynowyList.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridViewStanMagazynowyList.GridControl = this.myXtraGridControlStanMagazynowyList;
            this.gridViewStanMagazynowyList.Name = "gridViewStanMagazynowyList";
            this.gridViewStanMagazynowyList.OptionsBehavior.Editable = false;
            this.gridViewStanMagazynowyList.OptionsBehavior.ReadOnly = true;
            this.gridViewStanMagazynowyList.OptionsMenu.EnableColumnMenu = false;
            this.gridViewStanMagazynowyList.OptionsMenu.EnableFooterMenu = false;
            this.gridViewStanMagazynowyList.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridViewStanMagazynowyList.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewStanMagazynowyList.OptionsView.ShowGroupPanel = false;
            this.gridViewStanMagazynowyList.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridViewStanMagazynowyList_FocusedRowChanged);
            this.gridViewStanMagazynowyList.ValidateRow += new DevExpress.XtraGrid.Views.Base.ValidateRowEventHandler(this.gridViewStanMagazynowyList_ValidateRow);
            this.gridViewStanMagazynowyList.RowUpdated += new DevExpress.XtraGrid.Views.Base.RowObjectEventHandler(this.gridViewStanyMagazynoweList_RowUpdated);
            // 
            // colAsortyment
            // 
            this.colAsortyment.Caption = "Asortyment";
            this.colAsortyment.FieldName = "Asortyment";
            this.colAsortyment.Name = "colAsortyment";
            this.colAsortyment.OptionsColumn.AllowEdit = false;
            this.colAsortyment.OptionsColumn.ReadOnly = true;
            this.colAsortyment.Visible = true;
            this.colAsortyment.VisibleIndex = 0;
            // 
            // colStan
            // 
            this.colStan.Caption = "Stan";
            this.colStan.FieldName = "Stan";
            this.colStan.Name = "colStan";
            this.colStan.Visible = true;
            this.colStan.VisibleIndex = 1;
            // 
            // repositoryItemLookUpEditJednostkaMiary
            // 
            this.repositoryItemLookUpEditJednostkaMiary.AutoHeight = false;
            this.repositoryItemLookUpEditJednostkaMiary.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemLookUpEditJednostkaMiary.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Wartosc", "Jm")});
            this.repositoryItemLookUpEditJednostkaMiary.Name = "repositoryItemLookUpEditJednostkaMiary";
            this.repositoryItemLookUpEditJednostkaMiary.NullText = "";
            // 
            // layoutControlGroupMain
            // 
            this.layoutControlGroupMain.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroupMain.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroupMain.GroupBordersVisible = false;
            this.layoutControlGroupMain.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemCennikLista,
            this.layoutControlItemMagazyn,
            this.layoutControlGroupWprowadzNaMagazyn,
            this.emptySpaceItem1,
            this.layoutControlItemDelete,
            this.layoutControlItem1});
            this.layoutControlGroupMain.Name = "layoutControlGroupMain";
            this.layoutControlGroupMain.Size = new System.Drawing.Size(800, 334);
            this.layoutControlGroupMain.TextVisible = false;
            // 
            // layoutControlItemCennikLista
            // 
            this.layoutControlItemCennikLista.Control = this.myXtraGridControlStanMagazynowyList;
            this.layoutControlItemCennikLista.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItemCennikLista.Location = new System.Drawing.Point(0, 47);
            this.layoutControlItemCennikLista.Name = "layoutControlItemCennikLista";
            this.layoutControlItemCennikLista.Size = new System.Drawing.Size(774, 118);
            this.layoutControlItemCennikLista.Text = "Cennik lista";
            this.layoutControlItemCennikLista.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItemCennikLista.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemCennikLista.TextVisible = false;
            // 
            // layoutControlItemMagazyn
            // 
            this.layoutControlItemMagazyn.Control = this.lookUpEditMagazyn;
            this.layoutControlItemMagazyn.CustomizationFormText = "Magazyn";
            this.layoutControlItemMagazyn.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemMagazyn.Name = "layoutControlItemMagazyn";
            this.layoutControlItemMagazyn.Size = new System.Drawing.Size(774, 47);
            this.layoutControlItemMagazyn.Text = "Magazyn";
            this.layoutControlItemMagazyn.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItemMagazyn.TextSize = new System.Drawing.Size(96, 16);
            // 
            // layoutControlGroupWprowadzNaMagazyn
            // 
            this.layoutControlGroupWprowadzNaMagazyn.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemAsortyment,
            this.layoutControlItemAdd,
            this.layoutControlItemStan,
            this.emptySpaceItem2});
            this.layoutControlGroupWprowadzNaMagazyn.Location = new System.Drawing.Point(0, 205);
            this.layoutControlGroupWprowadzNaMagazyn.Name = "layoutControlGroupWprowadzNaMagazyn";
            this.layoutControlGroupWprowadzNaMagazyn.Size = new System.Drawing.Size(774, 103);
            this.layoutControlGroupWprowadzNaMagazyn.Text = "Wprowadź na magazyn";
            // 
            // layoutControlItemAsortyment
            // 
            this.layoutControlItemAsortyment.Control = this.xtraUserControlAsortymentChooser1;
            this.layoutControlItemAsortyment.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemAsortyment.Name = "layoutControlItemAsortyment";
            this.layoutControlItemAsortyment.Size = new System.Drawing.Size(391, 50);
            this.layoutControlItemAsortyment.Text = "Asortyment";
            this.layoutControlItemAsortyment.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItemAsortyment.TextSize = new System.Drawing.Size(96, 16);
            // 
            // layoutControlItemAdd
            // 
            this.layoutControlItemAdd.Control = this.simpleButtonAdd;
            this.layoutControlItemAdd.Location = new System.Drawing.Point(585, 10);
            this.layoutControlItemAdd.Name = "layoutControlItemAdd";
            this.layoutControlItemAdd.Size = new System.Drawing.Size(159, 40);
            this.layoutControlItemAdd.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemAdd.TextVisible = false;
            // 
            // layoutControlItemStan
            // 
            this.layoutControlItemStan.Control = this.spinEditStan;
            this.layoutControlItemStan.Location = new System.Drawing.Point(391, 0);
            this.layoutControlItemStan.Name = "layoutControlItemStan";
            this.layoutControlItemStan.Size = new System.Drawing.Size(194, 50);
            this.layoutControlItemStan.Text = "Stan początkowy";
            this.layoutControlItemStan.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItemStan.TextSize = new System.Drawing.Size(96, 16);
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            this.emptySpaceItem2.Location = new System.Drawing.Point(585, 0);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(159, 10);
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(127, 165);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(551, 40);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItemDelete
            // 
            this.layoutControlItemDelete.Control = this.simpleButtonDelete;
            this.layoutControlItemDelete.Location = new System.Drawing.Point(678, 165);
            this.layoutControlItemDelete.MaxSize = new System.Drawing.Size(96, 36);
            this.layoutControlItemDelete.MinSize = new System.Drawing.Size(96, 36);
            this.layoutControlItemDelete.Name = "layoutControlItemDelete";
            this.layoutControlItemDelete.Size = new System.Drawing.Size(96, 40);
            this.layoutControlItemDelete.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItemDelete.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemDelete.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.checkButtonEdit;
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 165);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(127, 40);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // XtraUserControlStanMagazynowy
            // 
            this.Controls.Add(this.layoutControlMain);
            this.Name = "XtraUserControlStanMagazynowy";
            this.Size = new System.Drawing.Size(800, 334);
            this.Load += new System.EventHandler(this.XtraUserControlStanMagazynowy_Load);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).EndInit();
            this.layoutControlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spinEditStan.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditMagazyn.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.myXtraGridControlStanMagazynowyList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceStanMagazynowy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewStanMagazynowyList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditJednostkaMiary)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemCennikLista)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemMagazyn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupWprowadzNaMagazyn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemAsortyment)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemAdd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemStan)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDelete)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private DevExpress.XtraLayout.LayoutControl layoutControlMain;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupMain;
        private MyXtraGridControl myXtraGridControlStanMagazynowyList;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewStanMagazynowyList;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemCennikLista;
        private System.Windows.Forms.BindingSource bindingSourceStanMagazynowy;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditJednostkaMiary;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditMagazyn;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemMagazyn;
        private DevExpress.XtraGrid.Columns.GridColumn colAsortyment;
        private DevExpress.XtraGrid.Columns.GridColumn colStan;
        private XtraUserControlAsortymentChooser xtraUserControlAsortymentChooser1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupWprowadzNaMagazyn;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemAsortyment;
        private DevExpress.XtraEditors.SimpleButton simpleButtonAdd;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemAdd;
        private DevExpress.XtraEditors.SimpleButton simpleButtonDelete;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemDelete;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraEditors.SpinEdit spinEditStan;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemStan;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.XtraEditors.CheckButton checkButtonEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
    }
}
