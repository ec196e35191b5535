namespace dorvaRel.UI.ERP.WykazSrodkowTrwalych
{
    partial class XtraUserControlWykazSrodkowTrwalychList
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
            this.simpleButtonExport = new DevExpress.XtraEditors.SimpleButton();
            this.radioGroupTyp = new DevExpress.XtraEditors.RadioGroup();
            this.textEditSearchAny = new DevExpress.XtraEditors.TextEdit();
            this.simpleButtonClear = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonSearch = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonShow = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonDelete = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonAdd = new DevExpress.XtraEditors.SimpleButton();
            this.gridControlWykazSrodkowTrwalychList = new dorvaRel.UI.MyXtraGridControl();
            this.bindingSourceWykazSrodkowTrwalychList = new System.Windows.Forms.BindingSource(this.components);
            this.gridViewWykazSrodkowTrwalychList = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colLp = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNazwa = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNrInwentarzowy = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTyp = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditTyp = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colStan = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditStan = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colSymbolKST = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colWartoscNabycia = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDataRozpoczeciaUzytkowania = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colWartoscPoczatkowa = new DevExpress.XtraGrid.Columns.GridColumn();
            this.layoutControlGroupMain = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemGrid = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroupFiltr = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            this.tabbedControlGroup1 = new DevExpress.XtraLayout.TabbedControlGroup();
            this.layoutControlGroupFiltrNazwa = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemFiltrSearchAny = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItemFiltrTyp = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).BeginInit();
            this.layoutControlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupTyp.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditSearchAny.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlWykazSrodkowTrwalychList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceWykazSrodkowTrwalychList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewWykazSrodkowTrwalychList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditTyp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditStan)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupFiltr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupFiltrNazwa)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemFiltrSearchAny)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemFiltrTyp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControlMain
            // 
            this.layoutControlMain.AllowCustomization = false;
            this.layoutControlMain.Controls.Add(this.simpleButtonExport);
            this.layoutControlMain.Controls.Add(this.radioGroupTyp);
            this.layoutControlMain.Controls.Add(this.textEditSearchAny);
            this.layoutControlMain.Controls.Add(this.simpleButtonClear);
            this.layoutControlMain.Controls.Add(this.simpleButtonSearch);
            this.layoutControlMain.Controls.Add(this.simpleButtonShow);
            this.layoutControlMain.Controls.Add(this.simpleButtonDelete);
            this.layoutControlMain.Controls.Add(this.simpleButtonAdd);
            this.layoutControlMain.Controls.Add(this.gridControlWykazSrodkowTrwalychList);
            this.layoutControlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControlMain.Location = new System.Drawing.Point(0, 0);
            this.layoutControlMain.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.layoutControlMain.Name = "layoutControlMain";
            this.layoutControlMain.Root = this.layoutControlGroupMain;
            this.layoutControlMain.Size = new System.Drawing.Size(710, 501);
            this.layoutControlMain.TabIndex = 0;
            this.layoutControlMain.Text = "layoutControl1";
            // 
            // simpleButtonExport
            // 
            this.simpleButtonExport.ImageOptions.Image = global::dorvaRel.UI.Properties.ResourcesERP.btn_export;
            this.simpleButtonExport.Location = new System.Drawing.Point(405, 286);
            this.simpleButtonExport.Name = "simpleButtonExport";
            this.simpleButtonExport.Size = new System.Drawing.Size(82, 34);
            this.simpleButtonExport.StyleController = this.layoutControlMain;
            this.simpleButtonExport.TabIndex = 15;
            this.simpleButtonExport.Text = "Eksport";
            this.simpleButtonExport.Click += new System.EventHandler(this.simpleButtonExport_Click);
            // 
            // radioGroupTyp
            // 
            this.radioGroupTyp.Location = new System.Drawing.Point(406, 364);
            this.radioGroupTyp.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.radioGroupTyp.Name = "radioGroupTyp";
            this.radioGroupTyp.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.radioGroupTyp.Properties.Appearance.Options.UseBackColor = true;
            this.radioGroupTyp.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.radioGroupTyp.Properties.Columns = 2;
            this.radioGroupTyp.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem("ST", "Środki trwałe oraz WNiP"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem("WYP", "Wyposażenie")});
            this.radioGroupTyp.Size = new System.Drawing.Size(273, 21);
            this.radioGroupTyp.StyleController = this.layoutControlMain;
            this.radioGroupTyp.TabIndex = 11;
            // 
            // textEditSearchAny
            // 
            this.textEditSearchAny.Location = new System.Drawing.Point(46, 433);
            this.textEditSearchAny.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.textEditSearchAny.Name = "textEditSearchAny";
            this.textEditSearchAny.Size = new System.Drawing.Size(474, 22);
            this.textEditSearchAny.StyleController = this.layoutControlMain;
            this.textEditSearchAny.TabIndex = 10;
            // 
            // simpleButtonClear
            // 
            this.simpleButtonClear.Location = new System.Drawing.Point(541, 410);
            this.simpleButtonClear.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.simpleButtonClear.Name = "simpleButtonClear";
            this.simpleButtonClear.Size = new System.Drawing.Size(138, 27);
            this.simpleButtonClear.StyleController = this.layoutControlMain;
            this.simpleButtonClear.TabIndex = 9;
            this.simpleButtonClear.Text = "Czyść";
            this.simpleButtonClear.Click += new System.EventHandler(this.simpleButtonClear_Click);
            // 
            // simpleButtonSearch
            // 
            this.simpleButtonSearch.Location = new System.Drawing.Point(541, 443);
            this.simpleButtonSearch.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.simpleButtonSearch.Name = "simpleButtonSearch";
            this.simpleButtonSearch.Size = new System.Drawing.Size(138, 27);
            this.simpleButtonSearch.StyleController = this.layoutControlMain;
            this.simpleButtonSearch.TabIndex = 8;
            this.simpleButtonSearch.Text = "Szukaj";
            this.simpleButtonSearch.Click += new System.EventHandler(this.simpleButtonSearch_Click);
            // 
            // simpleButtonShow
            // 
            this.simpleButtonShow.ImageOptions.Image = global::dorvaRel.UI.Properties.ResourcesERP.btn_choose;
            this.simpleButtonShow.Location = new System.Drawing.Point(493, 286);
            this.simpleButtonShow.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.simpleButtonShow.Name = "simpleButtonShow";
            this.simpleButtonShow.Size = new System.Drawing.Size(201, 34);
            this.simpleButtonShow.StyleController = this.layoutControlMain;
            this.simpleButtonShow.TabIndex = 7;
            this.simpleButtonShow.Text = "Pokaż wybrany rekord";
            this.simpleButtonShow.Click += new System.EventHandler(this.simpleButtonShow_Click);
            // 
            // simpleButtonDelete
            // 
            this.simpleButtonDelete.ImageOptions.Image = global::dorvaRel.UI.Properties.ResourcesERP.btn_delete;
            this.simpleButtonDelete.Location = new System.Drawing.Point(167, 286);
            this.simpleButtonDelete.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.simpleButtonDelete.Name = "simpleButtonDelete";
            this.simpleButtonDelete.Size = new System.Drawing.Size(147, 34);
            this.simpleButtonDelete.StyleController = this.layoutControlMain;
            this.simpleButtonDelete.TabIndex = 6;
            this.simpleButtonDelete.Text = "Usuń";
            this.simpleButtonDelete.Click += new System.EventHandler(this.simpleButtonDelete_Click);
            // 
            // simpleButtonAdd
            // 
            this.simpleButtonAdd.ImageOptions.Image = global::dorvaRel.UI.Properties.ResourcesERP.btn_add;
            this.simpleButtonAdd.Location = new System.Drawing.Point(16, 286);
            this.simpleButtonAdd.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.simpleButtonAdd.Name = "simpleButtonAdd";
            this.simpleButtonAdd.Size = new System.Drawing.Size(145, 34);
            this.simpleButtonAdd.StyleController = this.layoutControlMain;
            this.simpleButtonAdd.TabIndex = 5;
            this.simpleButtonAdd.Text = "Dodaj";
            this.simpleButtonAdd.Click += new System.EventHandler(this.simpleButtonAdd_Click);
            // 
            // gridControlWykazSrodkowTrwalychList
            // 
            this.gridControlWykazSrodkowTrwalychList.AllowCustomization = true;
            this.gridControlWykazSrodkowTrwalychList.Cursor = System.Windows.Forms.Cursors.Default;
            this.gridControlWykazSrodkowTrwalychList.DataSource = this.bindingSourceWykazSrodkowTrwalychList;
            this.gridControlWykazSrodkowTrwalychList.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.gridControlWykazSrodkowTrwalychList.IMenuStripActionsOwner = null;
            this.gridControlWykazSrodkowTrwalychList.KeepLookChanges = true;
            this.gridControlWykazSrodkowTrwalychList.Location = new System.Drawing.Point(16, 35);
            this.gridControlWykazSrodkowTrwalychList.MainView = this.gridViewWykazSrodkowTrwalychList;
            this.gridControlWykazSrodkowTrwalychList.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.gridControlWykazSrodkowTrwalychList.Name = "gridControlWykazSrodkowTrwalychList";
            this.gridControlWykazSrodkowTrwalychList.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemLookUpEditTyp,
            this.repositoryItemLookUpEditStan});
            this.gridControlWykazSrodkowTrwalychList.Size = new System.Drawing.Size(678, 245);
            this.gridControlWykazSrodkowTrwalychList.TabIndex = 4;
            this.gridControlWykazSrodkowTrwalychList.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewWykazSrodkowTrwalychList});
            // 
            // bindingSourceWykazSrodkowTrwalychList
            // 
            this.bindingSourceWykazSrodkowTrwalychList.DataSource = typeof(dorvaRel.ORM.Models.WykazSrodkowTrwalych.WykazSrodkowTrwalychList);
            // 
            // gridViewWykazSrodkowTrwalychList
            // 
            this.gridViewWykazSrodkowTrwalychList.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colLp,
            this.colNazwa,
            this.colNrInwentarzowy,
            this.colTyp,
            this.colStan,
            this.colSymbolKST,
            this.colWartoscNabycia,
            this.colDataRozpoczeciaUzytkowania,
            this.colWartoscPoczatkowa});
            this.gridViewWykazSrodkowTrwalychList.GridControl = this.gridControlWykazSrodkowTrwalychList;
            this.gridViewWykazSrodkowTrwalychList.Name = "gridViewWykazSrodkowTrwalychList";
            this.gridViewWykazSrodkowTrwalychList.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewWykazSrodkowTrwalychList.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewWykazSrodkowTrwalychList.OptionsBehavior.Editable = false;
            this.gridViewWykazSrodkowTrwalychList.OptionsBehavior.ReadOnly = true;
            this.gridViewWykazSrodkowTrwalychList.OptionsMenu.EnableColumnMenu = false;
            this.gridViewWykazSrodkowTrwalychList.OptionsMenu.EnableFooterMenu = false;
            this.gridViewWykazSrodkowTrwalychList.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridViewWykazSrodkowTrwalychList.OptionsView.ShowGroupPanel = false;
            this.gridViewWykazSrodkowTrwalychList.OptionsView.ShowIndicator = false;
            this.gridViewWykazSrodkowTrwalychList.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridViewWykazSrodkowTrwalychList_FocusedRowChanged);
            // 
            // colLp
            // 
            this.colLp.Caption = "Lp.";
            this.colLp.FieldName = "Lp";
            this.colLp.Name = "colLp";
            this.colLp.Visible = true;
            this.colLp.VisibleIndex = 0;
            // 
            // colNazwa
            // 
            this.colNazwa.Caption = "Nazwa";
            this.colNazwa.FieldName = "Nazwa";
            this.colNazwa.Name = "colNazwa";
            this.colNazwa.Visible = true;
            this.colNazwa.VisibleIndex = 1;
            // 
            // colNrInwentarzowy
            // 
            this.colNrInwentarzowy.Caption = "Nr inwentarzowy";
            this.colNrInwentarzowy.FieldName = "NrInwentarzowy";
            this.colNrInwentarzowy.Name = "colNrInwentarzowy";
            this.colNrInwentarzowy.Visible = true;
            this.colNrInwentarzowy.VisibleIndex = 2;
            // 
            // colTyp
            // 
            this.colTyp.Caption = "Typ";
            this.colTyp.ColumnEdit = this.repositoryItemLookUpEditTyp;
            this.colTyp.FieldName = "Typ";
            this.colTyp.Name = "colTyp";
            this.colTyp.Visible = true;
            this.colTyp.VisibleIndex = 3;
            // 
            // repositoryItemLookUpEditTyp
            // 
            this.repositoryItemLookUpEditTyp.AutoHeight = false;
            this.repositoryItemLookUpEditTyp.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemLookUpEditTyp.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Wartosc", "Typ")});
            this.repositoryItemLookUpEditTyp.Name = "repositoryItemLookUpEditTyp";
            // 
            // colStan
            // 
            this.colStan.Caption = "Stan";
            this.colStan.ColumnEdit = this.repositoryItemLookUpEditStan;
            this.colStan.FieldName = "Stan";
            this.colStan.Name = "colStan";
            this.colStan.Visible = true;
            this.colStan.VisibleIndex = 4;
            // 
            // repositoryItemLookUpEditStan
            // 
            this.repositoryItemLookUpEditStan.AutoHeight = false;
            this.repositoryItemLookUpEditStan.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemLookUpEditStan.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Wartosc", "Stan")});
            this.repositoryItemLookUpEditStan.Name = "repositoryItemLookUpEditStan";
            // 
            // colSymbolKST
            // 
            this.colSymbolKST.Caption = "Symbol KŚT";
            this.colSymbolKST.FieldName = "SymbolKST";
            this.colSymbolKST.Name = "colSymbolKST";
            this.colSymbolKST.Visible = true;
            this.colSymbolKST.VisibleIndex = 5;
            // 
            // colWartoscNabycia
            // 
            this.colWartoscNabycia.Caption = "Wartość nabycia";
            this.colWartoscNabycia.FieldName = "WartoscNabycia";
            this.colWartoscNabycia.Name = "colWartoscNabycia";
            this.colWartoscNabycia.Visible = true;
            this.colWartoscNabycia.VisibleIndex = 6;
            // 
            // colDataRozpoczeciaUzytkowania
            // 
            this.colDataRozpoczeciaUzytkowania.Caption = "Data rozpoczęcia użytkowania";
            this.colDataRozpoczeciaUzytkowania.FieldName = "DataRozpoczeciaUzytkowania";
            this.colDataRozpoczeciaUzytkowania.Name = "colDataRozpoczeciaUzytkowania";
            this.colDataRozpoczeciaUzytkowania.Visible = true;
            this.colDataRozpoczeciaUzytkowania.VisibleIndex = 7;
            // 
            // colWartoscPoczatkowa
            // 
            this.colWartoscPoczatkowa.Caption = "Wartość początkowa";
            this.colWartoscPoczatkowa.FieldName = "WartoscPoczatkowa";
            this.colWartoscPoczatkowa.Name = "colWartoscPoczatkowa";
            this.colWartoscPoczatkowa.Visible = true;
            this.colWartoscPoczatkowa.VisibleIndex = 8;
            // 
            // layoutControlGroupMain
            // 
            this.layoutControlGroupMain.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroupMain.GroupBordersVisible = false;
            this.layoutControlGroupMain.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemGrid,
            this.layoutControlItem1,
            this.layoutControlItem2,
            this.layoutControlItem3,
            this.layoutControlGroupFiltr,
            this.emptySpaceItem2,
            this.layoutControlItem6});
            this.layoutControlGroupMain.Name = "layoutControlGroupMain";
            this.layoutControlGroupMain.Size = new System.Drawing.Size(710, 501);
            // 
            // layoutControlItemGrid
            // 
            this.layoutControlItemGrid.Control = this.gridControlWykazSrodkowTrwalychList;
            this.layoutControlItemGrid.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemGrid.Name = "layoutControlItemGrid";
            this.layoutControlItemGrid.Size = new System.Drawing.Size(684, 270);
            this.layoutControlItemGrid.Text = "Lista środków trwałych oraz wartości niematerialnych i prawnych";
            this.layoutControlItemGrid.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItemGrid.TextSize = new System.Drawing.Size(372, 16);
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.simpleButtonAdd;
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 270);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(151, 40);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.simpleButtonDelete;
            this.layoutControlItem2.Location = new System.Drawing.Point(151, 270);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(153, 40);
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextVisible = false;
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.simpleButtonShow;
            this.layoutControlItem3.Location = new System.Drawing.Point(477, 270);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(207, 40);
            this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem3.TextVisible = false;
            // 
            // layoutControlGroupFiltr
            // 
            this.layoutControlGroupFiltr.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem4,
            this.layoutControlItem5,
            this.tabbedControlGroup1,
            this.emptySpaceItem1,
            this.layoutControlItemFiltrTyp});
            this.layoutControlGroupFiltr.Location = new System.Drawing.Point(0, 310);
            this.layoutControlGroupFiltr.Name = "layoutControlGroupFiltr";
            this.layoutControlGroupFiltr.Size = new System.Drawing.Size(684, 165);
            this.layoutControlGroupFiltr.Text = "Filtr";
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.simpleButtonSearch;
            this.layoutControlItem4.Location = new System.Drawing.Point(510, 79);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(144, 33);
            this.layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem4.TextVisible = false;
            // 
            // layoutControlItem5
            // 
            this.layoutControlItem5.Control = this.simpleButtonClear;
            this.layoutControlItem5.Location = new System.Drawing.Point(510, 46);
            this.layoutControlItem5.Name = "layoutControlItem5";
            this.layoutControlItem5.Size = new System.Drawing.Size(144, 33);
            this.layoutControlItem5.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem5.TextVisible = false;
            // 
            // tabbedControlGroup1
            // 
            this.tabbedControlGroup1.Location = new System.Drawing.Point(0, 27);
            this.tabbedControlGroup1.Name = "tabbedControlGroup1";
            this.tabbedControlGroup1.SelectedTabPage = this.layoutControlGroupFiltrNazwa;
            this.tabbedControlGroup1.SelectedTabPageIndex = 0;
            this.tabbedControlGroup1.Size = new System.Drawing.Size(510, 85);
            this.tabbedControlGroup1.TabPages.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroupFiltrNazwa});
            // 
            // layoutControlGroupFiltrNazwa
            // 
            this.layoutControlGroupFiltrNazwa.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemFiltrSearchAny});
            this.layoutControlGroupFiltrNazwa.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupFiltrNazwa.Name = "layoutControlGroupFiltrNazwa";
            this.layoutControlGroupFiltrNazwa.Size = new System.Drawing.Size(480, 28);
            this.layoutControlGroupFiltrNazwa.Text = "Wyszukaj";
            // 
            // layoutControlItemFiltrSearchAny
            // 
            this.layoutControlItemFiltrSearchAny.Control = this.textEditSearchAny;
            this.layoutControlItemFiltrSearchAny.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemFiltrSearchAny.Name = "layoutControlItemFiltrSearchAny";
            this.layoutControlItemFiltrSearchAny.Size = new System.Drawing.Size(480, 28);
            this.layoutControlItemFiltrSearchAny.Text = "Nazwa / Nr inwentarzowy";
            this.layoutControlItemFiltrSearchAny.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItemFiltrSearchAny.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemFiltrSearchAny.TextToControlDistance = 0;
            this.layoutControlItemFiltrSearchAny.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(510, 27);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(144, 19);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItemFiltrTyp
            // 
            this.layoutControlItemFiltrTyp.Control = this.radioGroupTyp;
            this.layoutControlItemFiltrTyp.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemFiltrTyp.MaxSize = new System.Drawing.Size(0, 27);
            this.layoutControlItemFiltrTyp.MinSize = new System.Drawing.Size(367, 27);
            this.layoutControlItemFiltrTyp.Name = "layoutControlItemFiltrTyp";
            this.layoutControlItemFiltrTyp.Size = new System.Drawing.Size(654, 27);
            this.layoutControlItemFiltrTyp.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItemFiltrTyp.Text = "Rodzaj ewidencji";
            this.layoutControlItemFiltrTyp.TextSize = new System.Drawing.Size(372, 16);
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            this.emptySpaceItem2.Location = new System.Drawing.Point(304, 270);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(85, 40);
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem6
            // 
            this.layoutControlItem6.Control = this.simpleButtonExport;
            this.layoutControlItem6.Location = new System.Drawing.Point(389, 270);
            this.layoutControlItem6.Name = "layoutControlItem6";
            this.layoutControlItem6.Size = new System.Drawing.Size(88, 40);
            this.layoutControlItem6.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem6.TextVisible = false;
            // 
            // XtraUserControlWykazSrodkowTrwalychList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControlMain);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "XtraUserControlWykazSrodkowTrwalychList";
            this.Size = new System.Drawing.Size(710, 501);
            this.Load += new System.EventHandler(this.XtraUserControlWykazSrodkowTrwalychList_Load);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).EndInit();
            this.layoutControlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupTyp.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditSearchAny.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlWykazSrodkowTrwalychList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceWykazSrodkowTrwalychList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewWykazSrodkowTrwalychList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditTyp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditStan)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupFiltr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupFiltrNazwa)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemFiltrSearchAny)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemFiltrTyp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraLayout.LayoutControl layoutControlMain;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupMain;
        private System.Windows.Forms.BindingSource bindingSourceWykazSrodkowTrwalychList;
        private UI.MyXtraGridControl gridControlWykazSrodkowTrwalychList;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewWykazSrodkowTrwalychList;
        private DevExpress.XtraEditors.SimpleButton simpleButtonShow;
        private DevExpress.XtraEditors.SimpleButton simpleButtonDelete;
        private DevExpress.XtraEditors.SimpleButton simpleButtonAdd;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraEditors.SimpleButton simpleButtonSearch;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupFiltr;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraEditors.SimpleButton simpleButtonClear;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.XtraEditors.TextEdit textEditSearchAny;
        private DevExpress.XtraLayout.TabbedControlGroup tabbedControlGroup1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupFiltrNazwa;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemFiltrSearchAny;
        private DevExpress.XtraGrid.Columns.GridColumn colDataRozpoczeciaUzytkowania;
        private DevExpress.XtraGrid.Columns.GridColumn colLp;
        private DevExpress.XtraGrid.Columns.GridColumn colWartoscPoczatkowa;
        private DevExpress.XtraGrid.Columns.GridColumn colSymbolKST;
        private DevExpress.XtraGrid.Columns.GridColumn colNazwa;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditTyp;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditStan;
        private DevExpress.XtraGrid.Columns.GridColumn colNrInwentarzowy;
        private DevExpress.XtraGrid.Columns.GridColumn colTyp;
        private DevExpress.XtraGrid.Columns.GridColumn colStan;
        private DevExpress.XtraGrid.Columns.GridColumn colWartoscNabycia;
        private DevExpress.XtraEditors.RadioGroup radioGroupTyp;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemFiltrTyp;
        private DevExpress.XtraEditors.SimpleButton simpleButtonExport;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
    }
}
