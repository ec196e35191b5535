namespace dorvaRel.UI.ERP.Magazyn
{
    partial class XtraUserControlAsortymentList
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
            this.dropDownButtonActions = new DevExpress.XtraEditors.DropDownButton();
            this.popupMenuCommands = new DevExpress.XtraBars.PopupMenu(this.components);
            this.barSubItemWprowadzNaMagazyn = new DevExpress.XtraBars.BarSubItem();
            this.barListItemWprowadzNaMagazynWyborMagazynu = new DevExpress.XtraBars.BarListItem();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.simpleButtonSearchClear = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonShow = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonDelete = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonAdd = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonSearch = new DevExpress.XtraEditors.SimpleButton();
            this.textEditSearchAny = new DevExpress.XtraEditors.TextEdit();
            this.myXtraGridControlAsortymentList = new MyXtraGridControl();
            this.asortymentListBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.gridViewAsortymentList = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colNazwa = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSymbol = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRodzajIdName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colGrupaIdName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemGrid = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroupFiltr = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemSearchButton = new DevExpress.XtraLayout.LayoutControlItem();
            this.tabbedControlGroupSearchAny = new DevExpress.XtraLayout.TabbedControlGroup();
            this.layoutControlGroupSearchAny = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemSearchAny = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemSearchClear = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItemAdd = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemDelete = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItemShow = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemActions = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).BeginInit();
            this.layoutControlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuCommands)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditSearchAny.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.myXtraGridControlAsortymentList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.asortymentListBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewAsortymentList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupFiltr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemSearchButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedControlGroupSearchAny)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupSearchAny)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemSearchAny)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemSearchClear)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemAdd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDelete)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemShow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemActions)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControlMain
            // 
            this.layoutControlMain.AllowCustomization = false;
            this.layoutControlMain.Controls.Add(this.dropDownButtonActions);
            this.layoutControlMain.Controls.Add(this.simpleButtonSearchClear);
            this.layoutControlMain.Controls.Add(this.simpleButtonShow);
            this.layoutControlMain.Controls.Add(this.simpleButtonDelete);
            this.layoutControlMain.Controls.Add(this.simpleButtonAdd);
            this.layoutControlMain.Controls.Add(this.simpleButtonSearch);
            this.layoutControlMain.Controls.Add(this.textEditSearchAny);
            this.layoutControlMain.Controls.Add(this.myXtraGridControlAsortymentList);
            this.layoutControlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControlMain.Location = new System.Drawing.Point(0, 0);
            this.layoutControlMain.Name = "layoutControlMain";
            this.layoutControlMain.Root = this.layoutControlGroup1;
            this.layoutControlMain.Size = new System.Drawing.Size(700, 500);
            this.layoutControlMain.TabIndex = 0;
            this.layoutControlMain.Text = "Okno";
            // 
            // dropDownButtonActions
            // 
            this.dropDownButtonActions.DropDownControl = this.popupMenuCommands;
            this.dropDownButtonActions.ImageOptions.Image = global::dorvaRel.UI.ERP.Properties.Resources.btn_command;
            this.dropDownButtonActions.Location = new System.Drawing.Point(214, 302);
            this.dropDownButtonActions.Name = "dropDownButtonActions";
            this.dropDownButtonActions.Size = new System.Drawing.Size(110, 34);
            this.dropDownButtonActions.StyleController = this.layoutControlMain;
            this.dropDownButtonActions.TabIndex = 11;
            this.dropDownButtonActions.Text = "Polecenia";
            // 
            // popupMenuCommands
            // 
            this.popupMenuCommands.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItemWprowadzNaMagazyn)});
            this.popupMenuCommands.Manager = this.barManager1;
            this.popupMenuCommands.Name = "popupMenuCommands";
            // 
            // barSubItemWprowadzNaMagazyn
            // 
            this.barSubItemWprowadzNaMagazyn.Caption = "Wprowadź na wybrany magazyn z zerowym stanem";
            this.barSubItemWprowadzNaMagazyn.Id = 0;
            this.barSubItemWprowadzNaMagazyn.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barListItemWprowadzNaMagazynWyborMagazynu)});
            this.barSubItemWprowadzNaMagazyn.Name = "barSubItemWprowadzNaMagazyn";
            // 
            // barListItemWprowadzNaMagazynWyborMagazynu
            // 
            this.barListItemWprowadzNaMagazynWyborMagazynu.Caption = "barListItemMagazyny";
            this.barListItemWprowadzNaMagazynWyborMagazynu.Id = 1;
            this.barListItemWprowadzNaMagazynWyborMagazynu.Name = "barListItemWprowadzNaMagazynWyborMagazynu";
            this.barListItemWprowadzNaMagazynWyborMagazynu.ListItemClick += new DevExpress.XtraBars.ListItemClickEventHandler(this.barListItemWprowadzNaMagazynWyborMagazynu_ListItemClick);
            // 
            // barManager1
            // 
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barSubItemWprowadzNaMagazyn,
            this.barListItemWprowadzNaMagazynWyborMagazynu});
            this.barManager1.MaxItemId = 2;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManager1;
            this.barDockControlTop.Size = new System.Drawing.Size(700, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 500);
            this.barDockControlBottom.Manager = this.barManager1;
            this.barDockControlBottom.Size = new System.Drawing.Size(700, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Manager = this.barManager1;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 500);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(700, 0);
            this.barDockControlRight.Manager = this.barManager1;
            this.barDockControlRight.Size = new System.Drawing.Size(0, 500);
            // 
            // simpleButtonSearchClear
            // 
            this.simpleButtonSearchClear.Location = new System.Drawing.Point(528, 380);
            this.simpleButtonSearchClear.Name = "simpleButtonSearchClear";
            this.simpleButtonSearchClear.Size = new System.Drawing.Size(141, 27);
            this.simpleButtonSearchClear.StyleController = this.layoutControlMain;
            this.simpleButtonSearchClear.TabIndex = 10;
            this.simpleButtonSearchClear.Text = "Czyść";
            this.simpleButtonSearchClear.Click += new System.EventHandler(this.simpleButtonSearchClear_Click);
            // 
            // simpleButtonShow
            // 
            this.simpleButtonShow.ImageOptions.Image = global::dorvaRel.UI.ERP.Properties.Resources.btn_choose;
            this.simpleButtonShow.Location = new System.Drawing.Point(518, 302);
            this.simpleButtonShow.Name = "simpleButtonShow";
            this.simpleButtonShow.Size = new System.Drawing.Size(166, 34);
            this.simpleButtonShow.StyleController = this.layoutControlMain;
            this.simpleButtonShow.TabIndex = 9;
            this.simpleButtonShow.Text = "Pokaż wybrany rekord";
            this.simpleButtonShow.Click += new System.EventHandler(this.simpleButtonShow_Click);
            // 
            // simpleButtonDelete
            // 
            this.simpleButtonDelete.ImageOptions.Image = global::dorvaRel.UI.ERP.Properties.Resources.btn_delete;
            this.simpleButtonDelete.Location = new System.Drawing.Point(115, 302);
            this.simpleButtonDelete.Name = "simpleButtonDelete";
            this.simpleButtonDelete.Size = new System.Drawing.Size(93, 34);
            this.simpleButtonDelete.StyleController = this.layoutControlMain;
            this.simpleButtonDelete.TabIndex = 8;
            this.simpleButtonDelete.Text = "Usuń";
            this.simpleButtonDelete.Click += new System.EventHandler(this.simpleButtonDelete_Click);
            // 
            // simpleButtonAdd
            // 
            this.simpleButtonAdd.ImageOptions.Image = global::dorvaRel.UI.ERP.Properties.Resources.btn_add;
            this.simpleButtonAdd.Location = new System.Drawing.Point(16, 302);
            this.simpleButtonAdd.Name = "simpleButtonAdd";
            this.simpleButtonAdd.Size = new System.Drawing.Size(93, 34);
            this.simpleButtonAdd.StyleController = this.layoutControlMain;
            this.simpleButtonAdd.TabIndex = 7;
            this.simpleButtonAdd.Text = "Dodaj";
            this.simpleButtonAdd.Click += new System.EventHandler(this.simpleButtonAdd_Click);
            // 
            // simpleButtonSearch
            // 
            this.simpleButtonSearch.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.simpleButtonSearch.Appearance.Options.UseFont = true;
            this.simpleButtonSearch.Location = new System.Drawing.Point(528, 413);
            this.simpleButtonSearch.Name = "simpleButtonSearch";
            this.simpleButtonSearch.Size = new System.Drawing.Size(141, 27);
            this.simpleButtonSearch.StyleController = this.layoutControlMain;
            this.simpleButtonSearch.TabIndex = 6;
            this.simpleButtonSearch.Text = "Szukaj";
            this.simpleButtonSearch.Click += new System.EventHandler(this.simpleButtonSearch_Click);
            // 
            // textEditSearchAny
            // 
            this.textEditSearchAny.Location = new System.Drawing.Point(46, 422);
            this.textEditSearchAny.Name = "textEditSearchAny";
            this.textEditSearchAny.Size = new System.Drawing.Size(461, 22);
            this.textEditSearchAny.StyleController = this.layoutControlMain;
            this.textEditSearchAny.TabIndex = 5;
            // 
            // myXtraGridControlAsortymentList
            // 
            this.myXtraGridControlAsortymentList.AllowCustomization = true;
            this.myXtraGridControlAsortymentList.DataSource = this.asortymentListBindingSource;
            this.myXtraGridControlAsortymentList.IMenuStripActionsOwner = null;
            this.myXtraGridControlAsortymentList.KeepLookChanges = true;
            this.myXtraGridControlAsortymentList.Location = new System.Drawing.Point(16, 35);
            this.myXtraGridControlAsortymentList.MainView = this.gridViewAsortymentList;
            this.myXtraGridControlAsortymentList.Name = "myXtraGridControlAsortymentList";
            this.myXtraGridControlAsortymentList.Size = new System.Drawing.Size(668, 261);
            this.myXtraGridControlAsortymentList.TabIndex = 4;
            this.myXtraGridControlAsortymentList.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewAsortymentList});
            // 
            // asortymentListBindingSource
            // 
            this.asortymentListBindingSource.DataSource = typeof(dorvaRel.ORM.Models.Asortyment.AsortymentList);
            // 
            // gridViewAsortymentList
            // 
            this.gridViewAsortymentList.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colNazwa,
            this.colSymbol,
            this.colRodzajIdName,
            this.colGrupaIdName});
            this.gridViewAsortymentList.GridControl = this.myXtraGridControlAsortymentList;
            this.gridViewAsortymentList.Name = "gridViewAsortymentList";
            this.gridViewAsortymentList.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewAsortymentList.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewAsortymentList.OptionsBehavior.Editable = false;
            this.gridViewAsortymentList.OptionsBehavior.ReadOnly = true;
            this.gridViewAsortymentList.OptionsMenu.EnableFooterMenu = false;
            this.gridViewAsortymentList.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridViewAsortymentList.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewAsortymentList.OptionsSelection.MultiSelect = true;
            this.gridViewAsortymentList.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CheckBoxRowSelect;
            this.gridViewAsortymentList.OptionsSelection.ShowCheckBoxSelectorInColumnHeader = DevExpress.Utils.DefaultBoolean.True;
            this.gridViewAsortymentList.OptionsView.ShowGroupPanel = false;
            this.gridViewAsortymentList.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridViewAsortymentList_FocusedRowChanged);
            // 
            // colNazwa
            // 
            this.colNazwa.Caption = "Nazwa";
            this.colNazwa.FieldName = "Nazwa";
            this.colNazwa.Name = "colNazwa";
            this.colNazwa.Visible = true;
            this.colNazwa.VisibleIndex = 1;
            // 
            // colSymbol
            // 
            this.colSymbol.Caption = "Symbol";
            this.colSymbol.FieldName = "Symbol";
            this.colSymbol.Name = "colSymbol";
            this.colSymbol.Visible = true;
            this.colSymbol.VisibleIndex = 2;
            // 
            // colRodzajIdName
            // 
            this.colRodzajIdName.Caption = "Rodzaj asortymentu";
            this.colRodzajIdName.FieldName = "RodzajIdName";
            this.colRodzajIdName.Name = "colRodzajIdName";
            this.colRodzajIdName.Visible = true;
            this.colRodzajIdName.VisibleIndex = 3;
            // 
            // colGrupaIdName
            // 
            this.colGrupaIdName.Caption = "Grupa asortymentu";
            this.colGrupaIdName.FieldName = "GrupaIdName";
            this.colGrupaIdName.Name = "colGrupaIdName";
            this.colGrupaIdName.Visible = true;
            this.colGrupaIdName.VisibleIndex = 4;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemGrid,
            this.layoutControlGroupFiltr,
            this.layoutControlItemAdd,
            this.layoutControlItemDelete,
            this.emptySpaceItem1,
            this.layoutControlItemShow,
            this.layoutControlItemActions});
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new System.Drawing.Size(700, 500);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItemGrid
            // 
            this.layoutControlItemGrid.Control = this.myXtraGridControlAsortymentList;
            this.layoutControlItemGrid.CustomizationFormText = "Lista asortymentu";
            this.layoutControlItemGrid.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemGrid.Name = "layoutControlItemGrid";
            this.layoutControlItemGrid.Size = new System.Drawing.Size(674, 286);
            this.layoutControlItemGrid.Text = "Lista asortymentu";
            this.layoutControlItemGrid.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItemGrid.TextSize = new System.Drawing.Size(101, 16);
            // 
            // layoutControlGroupFiltr
            // 
            this.layoutControlGroupFiltr.CustomizationFormText = "Filtr";
            this.layoutControlGroupFiltr.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemSearchButton,
            this.tabbedControlGroupSearchAny,
            this.layoutControlItemSearchClear,
            this.emptySpaceItem2});
            this.layoutControlGroupFiltr.Location = new System.Drawing.Point(0, 326);
            this.layoutControlGroupFiltr.Name = "layoutControlGroupFiltr";
            this.layoutControlGroupFiltr.Size = new System.Drawing.Size(674, 148);
            this.layoutControlGroupFiltr.Text = "Wyszukiwanie";
            // 
            // layoutControlItemSearchButton
            // 
            this.layoutControlItemSearchButton.Control = this.simpleButtonSearch;
            this.layoutControlItemSearchButton.CustomizationFormText = "layoutControlItem2";
            this.layoutControlItemSearchButton.Location = new System.Drawing.Point(497, 33);
            this.layoutControlItemSearchButton.Name = "layoutControlItemSearchButton";
            this.layoutControlItemSearchButton.Size = new System.Drawing.Size(147, 52);
            this.layoutControlItemSearchButton.Text = "Liczba pozycji: 0";
            this.layoutControlItemSearchButton.TextLocation = DevExpress.Utils.Locations.Bottom;
            this.layoutControlItemSearchButton.TextSize = new System.Drawing.Size(101, 16);
            // 
            // tabbedControlGroupSearchAny
            // 
            this.tabbedControlGroupSearchAny.CustomizationFormText = "tabbedControlGroupSearchAny";
            this.tabbedControlGroupSearchAny.Location = new System.Drawing.Point(0, 0);
            this.tabbedControlGroupSearchAny.Name = "tabbedControlGroupSearchAny";
            this.tabbedControlGroupSearchAny.SelectedTabPage = this.layoutControlGroupSearchAny;
            this.tabbedControlGroupSearchAny.SelectedTabPageIndex = 0;
            this.tabbedControlGroupSearchAny.Size = new System.Drawing.Size(497, 95);
            this.tabbedControlGroupSearchAny.TabPages.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroupSearchAny});
            // 
            // layoutControlGroupSearchAny
            // 
            this.layoutControlGroupSearchAny.CustomizationFormText = "Wyszukaj";
            this.layoutControlGroupSearchAny.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemSearchAny});
            this.layoutControlGroupSearchAny.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupSearchAny.Name = "layoutControlGroupSearchAny";
            this.layoutControlGroupSearchAny.Size = new System.Drawing.Size(467, 38);
            this.layoutControlGroupSearchAny.Text = "Wyszukaj";
            // 
            // layoutControlItemSearchAny
            // 
            this.layoutControlItemSearchAny.Control = this.textEditSearchAny;
            this.layoutControlItemSearchAny.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItemSearchAny.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemSearchAny.Name = "layoutControlItemSearchAny";
            this.layoutControlItemSearchAny.Size = new System.Drawing.Size(467, 38);
            this.layoutControlItemSearchAny.Text = "Szukaj";
            this.layoutControlItemSearchAny.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemSearchAny.TextVisible = false;
            // 
            // layoutControlItemSearchClear
            // 
            this.layoutControlItemSearchClear.Control = this.simpleButtonSearchClear;
            this.layoutControlItemSearchClear.CustomizationFormText = "layoutControlItemSearchClear";
            this.layoutControlItemSearchClear.Location = new System.Drawing.Point(497, 0);
            this.layoutControlItemSearchClear.Name = "layoutControlItemSearchClear";
            this.layoutControlItemSearchClear.Size = new System.Drawing.Size(147, 33);
            this.layoutControlItemSearchClear.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemSearchClear.TextVisible = false;
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            this.emptySpaceItem2.CustomizationFormText = "emptySpaceItem2";
            this.emptySpaceItem2.Location = new System.Drawing.Point(497, 85);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(147, 10);
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItemAdd
            // 
            this.layoutControlItemAdd.Control = this.simpleButtonAdd;
            this.layoutControlItemAdd.CustomizationFormText = "layoutControlItemAdd";
            this.layoutControlItemAdd.Location = new System.Drawing.Point(0, 286);
            this.layoutControlItemAdd.Name = "layoutControlItemAdd";
            this.layoutControlItemAdd.Size = new System.Drawing.Size(99, 40);
            this.layoutControlItemAdd.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemAdd.TextVisible = false;
            // 
            // layoutControlItemDelete
            // 
            this.layoutControlItemDelete.Control = this.simpleButtonDelete;
            this.layoutControlItemDelete.CustomizationFormText = "layoutControlItem3";
            this.layoutControlItemDelete.Location = new System.Drawing.Point(99, 286);
            this.layoutControlItemDelete.Name = "layoutControlItemDelete";
            this.layoutControlItemDelete.Size = new System.Drawing.Size(99, 40);
            this.layoutControlItemDelete.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemDelete.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            this.emptySpaceItem1.Location = new System.Drawing.Point(314, 286);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(188, 40);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItemShow
            // 
            this.layoutControlItemShow.Control = this.simpleButtonShow;
            this.layoutControlItemShow.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItemShow.Location = new System.Drawing.Point(502, 286);
            this.layoutControlItemShow.Name = "layoutControlItemShow";
            this.layoutControlItemShow.Size = new System.Drawing.Size(172, 40);
            this.layoutControlItemShow.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemShow.TextVisible = false;
            // 
            // layoutControlItemActions
            // 
            this.layoutControlItemActions.Control = this.dropDownButtonActions;
            this.layoutControlItemActions.Location = new System.Drawing.Point(198, 286);
            this.layoutControlItemActions.Name = "layoutControlItemActions";
            this.layoutControlItemActions.Size = new System.Drawing.Size(116, 40);
            this.layoutControlItemActions.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemActions.TextVisible = false;
            // 
            // XtraUserControlAsortymentList
            // 
            this.Controls.Add(this.layoutControlMain);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "XtraUserControlAsortymentList";
            this.Size = new System.Drawing.Size(700, 500);
            this.Load += new System.EventHandler(this.XtraUserControlAsortymentList_Load);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).EndInit();
            this.layoutControlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuCommands)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditSearchAny.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.myXtraGridControlAsortymentList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.asortymentListBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewAsortymentList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupFiltr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemSearchButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedControlGroupSearchAny)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupSearchAny)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemSearchAny)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemSearchClear)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemAdd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDelete)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemShow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemActions)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraLayout.LayoutControl layoutControlMain;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private MyXtraGridControl myXtraGridControlAsortymentList;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewAsortymentList;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemGrid;
        private DevExpress.XtraEditors.TextEdit textEditSearchAny;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupFiltr;
        private System.Windows.Forms.BindingSource asortymentListBindingSource;
        private DevExpress.XtraGrid.Columns.GridColumn colNazwa;
        private DevExpress.XtraGrid.Columns.GridColumn colSymbol;
        private DevExpress.XtraGrid.Columns.GridColumn colRodzajIdName;
        private DevExpress.XtraGrid.Columns.GridColumn colGrupaIdName;
        private DevExpress.XtraEditors.SimpleButton simpleButtonSearch;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemSearchButton;
        private DevExpress.XtraEditors.SimpleButton simpleButtonDelete;
        private DevExpress.XtraEditors.SimpleButton simpleButtonAdd;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemAdd;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemDelete;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraEditors.SimpleButton simpleButtonShow;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemShow;
        private DevExpress.XtraLayout.TabbedControlGroup tabbedControlGroupSearchAny;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupSearchAny;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemSearchAny;
        private DevExpress.XtraEditors.SimpleButton simpleButtonSearchClear;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemSearchClear;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.XtraEditors.DropDownButton dropDownButtonActions;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemActions;
        private DevExpress.XtraBars.PopupMenu popupMenuCommands;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarSubItem barSubItemWprowadzNaMagazyn;
        private DevExpress.XtraBars.BarListItem barListItemWprowadzNaMagazynWyborMagazynu;
    }
}
