namespace dorvaRel.UI.ERP.Archiwum
{
    partial class XtraUserControlArchiwumList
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.XtraEditors.BreadCrumbNode breadCrumbNode1 = new DevExpress.XtraEditors.BreadCrumbNode();
            this.layoutControlMain = new DevExpress.XtraLayout.LayoutControl();
            this.checkButtonEdit = new DevExpress.XtraEditors.CheckButton();
            this.dropDownButtonActions = new DevExpress.XtraEditors.DropDownButton();
            this.popupMenuActions = new DevExpress.XtraBars.PopupMenu(this.components);
            this.barButtonItemWytnij = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemWklej = new DevExpress.XtraBars.BarButtonItem();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.simpleButtonExport = new DevExpress.XtraEditors.SimpleButton();
            this.myXtraGridControlArchiwumList = new MyXtraGridControl();
            this.bindingSourceArchiwumList = new System.Windows.Forms.BindingSource(this.components);
            this.gridViewArchiwumList = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colDataDodania = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFolder = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNazwaPliku = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOpis = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRozmiarPliku = new DevExpress.XtraGrid.Columns.GridColumn();
            this.simpleButtonShow = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonDelete = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonAdd = new DevExpress.XtraEditors.SimpleButton();
            this.breadCrumbEditPath = new DevExpress.XtraEditors.BreadCrumbEdit();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemFolder = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemAdd = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItemDelete = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemGrid = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemExport = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemActions = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).BeginInit();
            this.layoutControlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuActions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.myXtraGridControlArchiwumList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceArchiwumList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewArchiwumList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.breadCrumbEditPath.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemFolder)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemAdd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDelete)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemExport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemActions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControlMain
            // 
            this.layoutControlMain.AllowCustomization = false;
            this.layoutControlMain.Controls.Add(this.checkButtonEdit);
            this.layoutControlMain.Controls.Add(this.dropDownButtonActions);
            this.layoutControlMain.Controls.Add(this.simpleButtonExport);
            this.layoutControlMain.Controls.Add(this.myXtraGridControlArchiwumList);
            this.layoutControlMain.Controls.Add(this.simpleButtonShow);
            this.layoutControlMain.Controls.Add(this.simpleButtonDelete);
            this.layoutControlMain.Controls.Add(this.simpleButtonAdd);
            this.layoutControlMain.Controls.Add(this.breadCrumbEditPath);
            this.layoutControlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControlMain.Location = new System.Drawing.Point(0, 0);
            this.layoutControlMain.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.layoutControlMain.Name = "layoutControlMain";
            this.layoutControlMain.Root = this.layoutControlGroup1;
            this.layoutControlMain.Size = new System.Drawing.Size(786, 471);
            this.layoutControlMain.TabIndex = 0;
            this.layoutControlMain.Text = "Okno";
            // 
            // checkButtonEdit
            // 
            this.checkButtonEdit.ImageOptions.Image = global::dorvaRel.UI.ERP.Properties.Resources.btn_edit;
            this.checkButtonEdit.Location = new System.Drawing.Point(122, 421);
            this.checkButtonEdit.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.checkButtonEdit.Name = "checkButtonEdit";
            this.checkButtonEdit.Size = new System.Drawing.Size(94, 34);
            this.checkButtonEdit.StyleController = this.layoutControlMain;
            this.checkButtonEdit.TabIndex = 12;
            this.checkButtonEdit.Text = "Edytuj";
            this.checkButtonEdit.CheckedChanged += new System.EventHandler(this.checkButtonEdit_CheckedChanged);
            // 
            // dropDownButtonActions
            // 
            this.dropDownButtonActions.DropDownControl = this.popupMenuActions;
            this.dropDownButtonActions.ImageOptions.Image = global::dorvaRel.UI.ERP.Properties.Resources.btn_command;
            this.dropDownButtonActions.Location = new System.Drawing.Point(324, 421);
            this.dropDownButtonActions.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.dropDownButtonActions.Name = "dropDownButtonActions";
            this.dropDownButtonActions.Size = new System.Drawing.Size(114, 34);
            this.dropDownButtonActions.StyleController = this.layoutControlMain;
            this.dropDownButtonActions.TabIndex = 11;
            this.dropDownButtonActions.Text = "Polecenia";
            this.dropDownButtonActions.Click += new System.EventHandler(this.dropDownButtonActions_Click);
            // 
            // popupMenuActions
            // 
            this.popupMenuActions.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemWytnij),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemWklej)});
            this.popupMenuActions.Manager = this.barManager1;
            this.popupMenuActions.Name = "popupMenuActions";
            this.popupMenuActions.BeforePopup += new System.ComponentModel.CancelEventHandler(this.popupMenuActions_BeforePopup);
            // 
            // barButtonItemWytnij
            // 
            this.barButtonItemWytnij.Caption = "Wytnij zaznaczone dokumenty";
            this.barButtonItemWytnij.Id = 0;
            this.barButtonItemWytnij.Name = "barButtonItemWytnij";
            this.barButtonItemWytnij.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemWytnij_ItemClick);
            // 
            // barButtonItemWklej
            // 
            this.barButtonItemWklej.Caption = "Wklej dokumenty tutaj";
            this.barButtonItemWklej.Id = 1;
            this.barButtonItemWklej.Name = "barButtonItemWklej";
            this.barButtonItemWklej.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemWklej_ItemClick);
            // 
            // barManager1
            // 
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barButtonItemWytnij,
            this.barButtonItemWklej});
            this.barManager1.MaxItemId = 2;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManager1;
            this.barDockControlTop.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.barDockControlTop.Size = new System.Drawing.Size(786, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 471);
            this.barDockControlBottom.Manager = this.barManager1;
            this.barDockControlBottom.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.barDockControlBottom.Size = new System.Drawing.Size(786, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Manager = this.barManager1;
            this.barDockControlLeft.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 471);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(786, 0);
            this.barDockControlRight.Manager = this.barManager1;
            this.barDockControlRight.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 471);
            // 
            // simpleButtonExport
            // 
            this.simpleButtonExport.ImageOptions.Image = global::dorvaRel.UI.ERP.Properties.Resources.btn_export;
            this.simpleButtonExport.Location = new System.Drawing.Point(456, 421);
            this.simpleButtonExport.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.simpleButtonExport.Name = "simpleButtonExport";
            this.simpleButtonExport.Size = new System.Drawing.Size(141, 34);
            this.simpleButtonExport.StyleController = this.layoutControlMain;
            this.simpleButtonExport.TabIndex = 10;
            this.simpleButtonExport.Text = "Eksportuj na dysk";
            this.simpleButtonExport.Click += new System.EventHandler(this.simpleButtonExport_Click);
            // 
            // myXtraGridControlArchiwumList
            // 
            this.myXtraGridControlArchiwumList.AllowCustomization = true;
            this.myXtraGridControlArchiwumList.DataSource = this.bindingSourceArchiwumList;
            this.myXtraGridControlArchiwumList.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.myXtraGridControlArchiwumList.IMenuStripActionsOwner = null;
            this.myXtraGridControlArchiwumList.KeepLookChanges = false;
            this.myXtraGridControlArchiwumList.Location = new System.Drawing.Point(16, 48);
            this.myXtraGridControlArchiwumList.MainView = this.gridViewArchiwumList;
            this.myXtraGridControlArchiwumList.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.myXtraGridControlArchiwumList.Name = "myXtraGridControlArchiwumList";
            this.myXtraGridControlArchiwumList.Size = new System.Drawing.Size(754, 367);
            this.myXtraGridControlArchiwumList.TabIndex = 9;
            this.myXtraGridControlArchiwumList.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewArchiwumList});
            this.myXtraGridControlArchiwumList.Validating += new System.ComponentModel.CancelEventHandler(this.myXtraGridControlArchiwumList_Validating);
            // 
            // bindingSourceArchiwumList
            // 
            this.bindingSourceArchiwumList.DataSource = typeof(dorvaRel.ORM.Models.Archiwum.ArchiwumList);
            // 
            // gridViewArchiwumList
            // 
            this.gridViewArchiwumList.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colDataDodania,
            this.colFolder,
            this.colNazwaPliku,
            this.colOpis,
            this.colRozmiarPliku});
            this.gridViewArchiwumList.GridControl = this.myXtraGridControlArchiwumList;
            this.gridViewArchiwumList.Name = "gridViewArchiwumList";
            this.gridViewArchiwumList.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewArchiwumList.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewArchiwumList.OptionsBehavior.Editable = false;
            this.gridViewArchiwumList.OptionsBehavior.ReadOnly = true;
            this.gridViewArchiwumList.OptionsMenu.EnableColumnMenu = false;
            this.gridViewArchiwumList.OptionsMenu.EnableFooterMenu = false;
            this.gridViewArchiwumList.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridViewArchiwumList.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewArchiwumList.OptionsSelection.MultiSelect = true;
            this.gridViewArchiwumList.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CheckBoxRowSelect;
            this.gridViewArchiwumList.OptionsSelection.ShowCheckBoxSelectorInColumnHeader = DevExpress.Utils.DefaultBoolean.True;
            this.gridViewArchiwumList.OptionsView.ShowGroupPanel = false;
            this.gridViewArchiwumList.OptionsView.ShowIndicator = false;
            this.gridViewArchiwumList.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridViewArchiwumList_FocusedRowChanged);
            this.gridViewArchiwumList.InvalidRowException += new DevExpress.XtraGrid.Views.Base.InvalidRowExceptionEventHandler(this.gridViewArchiwumList_InvalidRowException);
            this.gridViewArchiwumList.ValidateRow += new DevExpress.XtraGrid.Views.Base.ValidateRowEventHandler(this.gridViewArchiwumList_ValidateRow);
            this.gridViewArchiwumList.RowUpdated += new DevExpress.XtraGrid.Views.Base.RowObjectEventHandler(this.gridViewArchiwumList_RowUpdated);
            // 
            // colDataDodania
            // 
            this.colDataDodania.Caption = "Data dodania";
            this.colDataDodania.FieldName = "DataDodania";
            this.colDataDodania.Name = "colDataDodania";
            this.colDataDodania.OptionsColumn.AllowEdit = false;
            this.colDataDodania.OptionsColumn.ReadOnly = true;
            this.colDataDodania.Visible = true;
            this.colDataDodania.VisibleIndex = 1;
            this.colDataDodania.Width = 80;
            // 
            // colFolder
            // 
            this.colFolder.Caption = "Folder";
            this.colFolder.FieldName = "Folder";
            this.colFolder.Name = "colFolder";
            this.colFolder.OptionsColumn.AllowEdit = false;
            this.colFolder.OptionsColumn.ReadOnly = true;
            this.colFolder.Visible = true;
            this.colFolder.VisibleIndex = 2;
            this.colFolder.Width = 243;
            // 
            // colNazwaPliku
            // 
            this.colNazwaPliku.Caption = "Nazwa pliku";
            this.colNazwaPliku.FieldName = "NazwaPliku";
            this.colNazwaPliku.Name = "colNazwaPliku";
            this.colNazwaPliku.OptionsColumn.AllowEdit = false;
            this.colNazwaPliku.OptionsColumn.ReadOnly = true;
            this.colNazwaPliku.Visible = true;
            this.colNazwaPliku.VisibleIndex = 3;
            this.colNazwaPliku.Width = 203;
            // 
            // colOpis
            // 
            this.colOpis.Caption = "Opis";
            this.colOpis.FieldName = "Opis";
            this.colOpis.Name = "colOpis";
            this.colOpis.Visible = true;
            this.colOpis.VisibleIndex = 4;
            this.colOpis.Width = 178;
            // 
            // colRozmiarPliku
            // 
            this.colRozmiarPliku.Caption = "Rozmiar";
            this.colRozmiarPliku.FieldName = "RozmiarPliku";
            this.colRozmiarPliku.Name = "colRozmiarPliku";
            this.colRozmiarPliku.OptionsColumn.AllowEdit = false;
            this.colRozmiarPliku.OptionsColumn.ReadOnly = true;
            this.colRozmiarPliku.Visible = true;
            this.colRozmiarPliku.VisibleIndex = 5;
            this.colRozmiarPliku.Width = 80;
            // 
            // simpleButtonShow
            // 
            this.simpleButtonShow.ImageOptions.Image = global::dorvaRel.UI.ERP.Properties.Resources.btn_choose;
            this.simpleButtonShow.Location = new System.Drawing.Point(603, 421);
            this.simpleButtonShow.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.simpleButtonShow.Name = "simpleButtonShow";
            this.simpleButtonShow.Size = new System.Drawing.Size(167, 34);
            this.simpleButtonShow.StyleController = this.layoutControlMain;
            this.simpleButtonShow.TabIndex = 8;
            this.simpleButtonShow.Text = "Pokaż wybrany rekord";
            this.simpleButtonShow.Click += new System.EventHandler(this.simpleButtonShow_Click);
            // 
            // simpleButtonDelete
            // 
            this.simpleButtonDelete.ImageOptions.Image = global::dorvaRel.UI.ERP.Properties.Resources.btn_delete;
            this.simpleButtonDelete.Location = new System.Drawing.Point(222, 421);
            this.simpleButtonDelete.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.simpleButtonDelete.Name = "simpleButtonDelete";
            this.simpleButtonDelete.Size = new System.Drawing.Size(96, 34);
            this.simpleButtonDelete.StyleController = this.layoutControlMain;
            this.simpleButtonDelete.TabIndex = 6;
            this.simpleButtonDelete.Text = "Usuń";
            this.simpleButtonDelete.Click += new System.EventHandler(this.simpleButtonDelete_Click);
            // 
            // simpleButtonAdd
            // 
            this.simpleButtonAdd.ImageOptions.Image = global::dorvaRel.UI.ERP.Properties.Resources.btn_add;
            this.simpleButtonAdd.Location = new System.Drawing.Point(16, 421);
            this.simpleButtonAdd.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.simpleButtonAdd.Name = "simpleButtonAdd";
            this.simpleButtonAdd.Size = new System.Drawing.Size(100, 34);
            this.simpleButtonAdd.StyleController = this.layoutControlMain;
            this.simpleButtonAdd.TabIndex = 5;
            this.simpleButtonAdd.Text = "Dodaj";
            this.simpleButtonAdd.Click += new System.EventHandler(this.simpleButtonAdd_Click);
            // 
            // breadCrumbEditPath
            // 
            this.breadCrumbEditPath.Location = new System.Drawing.Point(55, 16);
            this.breadCrumbEditPath.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.breadCrumbEditPath.Name = "breadCrumbEditPath";
            this.breadCrumbEditPath.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.DropDown)});
            breadCrumbNode1.Caption = ROOT_NODE_CAPTION;
            breadCrumbNode1.Value = ROOT_NODE_CAPTION;
            this.breadCrumbEditPath.Properties.Nodes.AddRange(new DevExpress.XtraEditors.BreadCrumbNode[] {
            breadCrumbNode1});
            this.breadCrumbEditPath.Properties.ValidateOnEnterKey = true;
            this.breadCrumbEditPath.Properties.ValidatePath += new DevExpress.XtraEditors.BreadCrumbValidatePathEventHandler(this.breadCrumbEditPath_Properties_ValidatePath);
            this.breadCrumbEditPath.Properties.NewNodeAdding += new DevExpress.XtraEditors.BreadCrumbNewNodeAddingEventHandler(this.breadCrumbEditPath_Properties_NewNodeAdding);
            this.breadCrumbEditPath.SelectedNode = breadCrumbNode1;
            this.breadCrumbEditPath.Size = new System.Drawing.Size(715, 26);
            this.breadCrumbEditPath.StyleController = this.layoutControlMain;
            this.breadCrumbEditPath.TabIndex = 4;
            this.breadCrumbEditPath.PathChanged += new DevExpress.XtraEditors.BreadCrumbPathChangedEventHandler(this.breadCrumbEditPath_PathChanged);
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemFolder,
            this.layoutControlItemAdd,
            this.emptySpaceItem2,
            this.layoutControlItemDelete,
            this.layoutControlItem1,
            this.layoutControlItemGrid,
            this.layoutControlItemExport,
            this.layoutControlItemActions,
            this.layoutControlItem2});
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new System.Drawing.Size(786, 471);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItemFolder
            // 
            this.layoutControlItemFolder.Control = this.breadCrumbEditPath;
            this.layoutControlItemFolder.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemFolder.Name = "layoutControlItemFolder";
            this.layoutControlItemFolder.Size = new System.Drawing.Size(760, 32);
            this.layoutControlItemFolder.Text = "Folder";
            this.layoutControlItemFolder.TextSize = new System.Drawing.Size(36, 16);
            // 
            // layoutControlItemAdd
            // 
            this.layoutControlItemAdd.Control = this.simpleButtonAdd;
            this.layoutControlItemAdd.Location = new System.Drawing.Point(0, 405);
            this.layoutControlItemAdd.Name = "layoutControlItemAdd";
            this.layoutControlItemAdd.Size = new System.Drawing.Size(106, 40);
            this.layoutControlItemAdd.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemAdd.TextVisible = false;
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            this.emptySpaceItem2.Location = new System.Drawing.Point(428, 405);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(12, 40);
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItemDelete
            // 
            this.layoutControlItemDelete.Control = this.simpleButtonDelete;
            this.layoutControlItemDelete.Location = new System.Drawing.Point(206, 405);
            this.layoutControlItemDelete.Name = "layoutControlItemDelete";
            this.layoutControlItemDelete.Size = new System.Drawing.Size(102, 40);
            this.layoutControlItemDelete.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemDelete.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.simpleButtonShow;
            this.layoutControlItem1.Location = new System.Drawing.Point(587, 405);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(173, 40);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItemGrid
            // 
            this.layoutControlItemGrid.Control = this.myXtraGridControlArchiwumList;
            this.layoutControlItemGrid.Location = new System.Drawing.Point(0, 32);
            this.layoutControlItemGrid.Name = "layoutControlItemGrid";
            this.layoutControlItemGrid.Size = new System.Drawing.Size(760, 373);
            this.layoutControlItemGrid.Text = "Lista dokumentów";
            this.layoutControlItemGrid.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItemGrid.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemGrid.TextVisible = false;
            // 
            // layoutControlItemExport
            // 
            this.layoutControlItemExport.Control = this.simpleButtonExport;
            this.layoutControlItemExport.Location = new System.Drawing.Point(440, 405);
            this.layoutControlItemExport.Name = "layoutControlItemExport";
            this.layoutControlItemExport.Size = new System.Drawing.Size(147, 40);
            this.layoutControlItemExport.Text = "Eksportuj";
            this.layoutControlItemExport.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemExport.TextVisible = false;
            // 
            // layoutControlItemActions
            // 
            this.layoutControlItemActions.Control = this.dropDownButtonActions;
            this.layoutControlItemActions.Location = new System.Drawing.Point(308, 405);
            this.layoutControlItemActions.Name = "layoutControlItemActions";
            this.layoutControlItemActions.Size = new System.Drawing.Size(120, 40);
            this.layoutControlItemActions.Text = "Polecenia";
            this.layoutControlItemActions.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemActions.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.checkButtonEdit;
            this.layoutControlItem2.Location = new System.Drawing.Point(106, 405);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(100, 40);
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextVisible = false;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // XtraUserControlArchiwumList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControlMain);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "XtraUserControlArchiwumList";
            this.Size = new System.Drawing.Size(786, 471);
            this.Load += new System.EventHandler(this.XtraUserControlArchiwumList_Load);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).EndInit();
            this.layoutControlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuActions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.myXtraGridControlArchiwumList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceArchiwumList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewArchiwumList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.breadCrumbEditPath.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemFolder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemAdd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDelete)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemExport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemActions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DevExpress.XtraLayout.LayoutControl layoutControlMain;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraEditors.BreadCrumbEdit breadCrumbEditPath;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemFolder;
        private DevExpress.XtraEditors.SimpleButton simpleButtonAdd;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemAdd;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.XtraEditors.SimpleButton simpleButtonDelete;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemDelete;
        private DevExpress.XtraEditors.SimpleButton simpleButtonShow;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private MyXtraGridControl myXtraGridControlArchiwumList;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewArchiwumList;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemGrid;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.BindingSource bindingSourceArchiwumList;
        private DevExpress.XtraGrid.Columns.GridColumn colDataDodania;
        private DevExpress.XtraGrid.Columns.GridColumn colFolder;
        private DevExpress.XtraGrid.Columns.GridColumn colNazwaPliku;
        private DevExpress.XtraGrid.Columns.GridColumn colRozmiarPliku;
        private DevExpress.XtraGrid.Columns.GridColumn colOpis;
        private DevExpress.XtraEditors.SimpleButton simpleButtonExport;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemExport;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private DevExpress.XtraEditors.DropDownButton dropDownButtonActions;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemActions;
        private DevExpress.XtraBars.PopupMenu popupMenuActions;
        private DevExpress.XtraBars.BarButtonItem barButtonItemWytnij;
        private DevExpress.XtraBars.BarButtonItem barButtonItemWklej;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraEditors.CheckButton checkButtonEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
    }
}
