namespace dorvaRel.UI.ERP.Rozrachunki
{
    partial class XtraUserControlRozrachunekRozliczenieList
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
            this.dropDownButtonRozlicz = new DevExpress.XtraEditors.DropDownButton();
            this.popupMenuRozlicz = new DevExpress.XtraBars.PopupMenu(this.components);
            this.barButtonItemRozliczKwotowo = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemRozliczAddSNSZ = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemRozliczPrzezSkojarzenie = new DevExpress.XtraBars.BarButtonItem();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barButtonItemAddNaleznosc = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemAddZobowiazanie = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemAddSplataNaleznosci = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemAddSplataZobowiazania = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemAddSplataNaleznosciZobowiazania = new DevExpress.XtraBars.BarButtonItem();
            this.dateEditFiltrDateTo = new DevExpress.XtraEditors.DateEdit();
            this.dateEditFiltrDateSince = new DevExpress.XtraEditors.DateEdit();
            this.checkEditFiltrByDataPowstania = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditFiltrNierozliczone = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditFiltrCzesciowoRozliczone = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditFiltrRozliczone = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditFiltrByStatusRozliczenia = new DevExpress.XtraEditors.CheckEdit();
            this.simpleButtonClear = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonSearch = new DevExpress.XtraEditors.SimpleButton();
            this.xtraUserControlKontrahentChooser1 = new dorvaRel.UI.ERP.Kontrahenci.XtraUserControlKontrahentChooser();
            this.checkEditFiltrByKontrahent = new DevExpress.XtraEditors.CheckEdit();
            this.simpleButtonDelete = new DevExpress.XtraEditors.SimpleButton();
            this.dropDownButtonAdd = new DevExpress.XtraEditors.DropDownButton();
            this.popupMenuAdd = new DevExpress.XtraBars.PopupMenu(this.components);
            this.simpleButtonShow = new DevExpress.XtraEditors.SimpleButton();
            this.myXtraGridControlRozrachunekRozliczenieList = new MyXtraGridControl();
            this.bindingSourceRozrachunekRozliczenieList = new System.Windows.Forms.BindingSource(this.components);
            this.gridViewRozrachunekRozliczenieList = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colRodzajRozrachunkuRozliczenia = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colKontrahentNazwa = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDataRozrachunkuRozliczenia = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTerminPlatnosciRozrachunku = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNumerDokumentuRozrachunkuRozliczenia = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colKwotaRazem = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colKwota = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colKwotaVAT = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colKwotaPozostala = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colKwotaVATPozostala = new DevExpress.XtraGrid.Columns.GridColumn();
            this.layoutControlGroupMain = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemRozrachunekRozliczenieGrid = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemShow = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItemAdd = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemDelete = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroupFiltr = new DevExpress.XtraLayout.LayoutControlGroup();
            this.tabbedControlGroupFiltr = new DevExpress.XtraLayout.TabbedControlGroup();
            this.layoutControlGroupFiltrTabOgolne = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemFiltrDateSince = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemFiltrDateTo = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroupFiltrTabKontrahent = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemFiltrByKontrahent = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemFilterKontrahent = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroupFiltrTabStatus = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemCommands = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).BeginInit();
            this.layoutControlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuRozlicz)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFiltrDateTo.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFiltrDateTo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFiltrDateSince.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFiltrDateSince.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditFiltrByDataPowstania.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditFiltrNierozliczone.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditFiltrCzesciowoRozliczone.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditFiltrRozliczone.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditFiltrByStatusRozliczenia.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditFiltrByKontrahent.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuAdd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.myXtraGridControlRozrachunekRozliczenieList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceRozrachunekRozliczenieList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewRozrachunekRozliczenieList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemRozrachunekRozliczenieGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemShow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemAdd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDelete)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupFiltr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedControlGroupFiltr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupFiltrTabOgolne)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemFiltrDateSince)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemFiltrDateTo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupFiltrTabKontrahent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemFiltrByKontrahent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemFilterKontrahent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupFiltrTabStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemCommands)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControlMain
            // 
            this.layoutControlMain.AllowCustomization = false;
            this.layoutControlMain.Controls.Add(this.dropDownButtonRozlicz);
            this.layoutControlMain.Controls.Add(this.dateEditFiltrDateTo);
            this.layoutControlMain.Controls.Add(this.dateEditFiltrDateSince);
            this.layoutControlMain.Controls.Add(this.checkEditFiltrByDataPowstania);
            this.layoutControlMain.Controls.Add(this.checkEditFiltrNierozliczone);
            this.layoutControlMain.Controls.Add(this.checkEditFiltrCzesciowoRozliczone);
            this.layoutControlMain.Controls.Add(this.checkEditFiltrRozliczone);
            this.layoutControlMain.Controls.Add(this.checkEditFiltrByStatusRozliczenia);
            this.layoutControlMain.Controls.Add(this.simpleButtonClear);
            this.layoutControlMain.Controls.Add(this.simpleButtonSearch);
            this.layoutControlMain.Controls.Add(this.xtraUserControlKontrahentChooser1);
            this.layoutControlMain.Controls.Add(this.checkEditFiltrByKontrahent);
            this.layoutControlMain.Controls.Add(this.simpleButtonDelete);
            this.layoutControlMain.Controls.Add(this.dropDownButtonAdd);
            this.layoutControlMain.Controls.Add(this.simpleButtonShow);
            this.layoutControlMain.Controls.Add(this.myXtraGridControlRozrachunekRozliczenieList);
            this.layoutControlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControlMain.Location = new System.Drawing.Point(0, 0);
            this.layoutControlMain.Name = "layoutControlMain";
            this.layoutControlMain.Root = this.layoutControlGroupMain;
            this.layoutControlMain.Size = new System.Drawing.Size(700, 339);
            this.layoutControlMain.TabIndex = 0;
            this.layoutControlMain.Text = "layoutControl1";
            // 
            // dropDownButtonRozlicz
            // 
            this.dropDownButtonRozlicz.DropDownControl = this.popupMenuRozlicz;
            this.dropDownButtonRozlicz.Image = global::dorvaRel.UI.ERP.Properties.Resources.status_paid;
            this.dropDownButtonRozlicz.Location = new System.Drawing.Point(221, 179);
            this.dropDownButtonRozlicz.MenuManager = this.barManager1;
            this.dropDownButtonRozlicz.Name = "dropDownButtonRozlicz";
            this.dropDownButtonRozlicz.Size = new System.Drawing.Size(112, 32);
            this.dropDownButtonRozlicz.StyleController = this.layoutControlMain;
            this.dropDownButtonRozlicz.TabIndex = 19;
            this.dropDownButtonRozlicz.Text = "Rozlicz";
            this.dropDownButtonRozlicz.Click += new System.EventHandler(this.dropDownButtonRozlicz_Click);
            // 
            // popupMenuRozlicz
            // 
            this.popupMenuRozlicz.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemRozliczKwotowo),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemRozliczAddSNSZ),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemRozliczPrzezSkojarzenie)});
            this.popupMenuRozlicz.Manager = this.barManager1;
            this.popupMenuRozlicz.Name = "popupMenuRozlicz";
            // 
            // barButtonItemRozliczKwotowo
            // 
            this.barButtonItemRozliczKwotowo.Caption = "Rozlicz całość kwotowo";
            this.barButtonItemRozliczKwotowo.Id = 6;
            this.barButtonItemRozliczKwotowo.Name = "barButtonItemRozliczKwotowo";
            this.barButtonItemRozliczKwotowo.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemRozliczKwotowo_ItemClick);
            // 
            // barButtonItemRozliczAddSNSZ
            // 
            this.barButtonItemRozliczAddSNSZ.Caption = "Rozlicz za pomocą spłaty";
            this.barButtonItemRozliczAddSNSZ.Id = 5;
            this.barButtonItemRozliczAddSNSZ.Name = "barButtonItemRozliczAddSNSZ";
            this.barButtonItemRozliczAddSNSZ.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemRozliczAddSNSZ_ItemClick);
            // 
            // barButtonItemRozliczPrzezSkojarzenie
            // 
            this.barButtonItemRozliczPrzezSkojarzenie.Caption = "Rozlicz przez skojarzenie";
            this.barButtonItemRozliczPrzezSkojarzenie.Id = 7;
            this.barButtonItemRozliczPrzezSkojarzenie.Name = "barButtonItemRozliczPrzezSkojarzenie";
            this.barButtonItemRozliczPrzezSkojarzenie.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemRozliczPrzezSkojarzenie_ItemClick);
            // 
            // barManager1
            // 
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barButtonItemAddNaleznosc,
            this.barButtonItemAddZobowiazanie,
            this.barButtonItemAddSplataNaleznosci,
            this.barButtonItemAddSplataZobowiazania,
            this.barButtonItemAddSplataNaleznosciZobowiazania,
            this.barButtonItemRozliczAddSNSZ,
            this.barButtonItemRozliczKwotowo,
            this.barButtonItemRozliczPrzezSkojarzenie});
            this.barManager1.MaxItemId = 8;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(700, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 339);
            this.barDockControlBottom.Size = new System.Drawing.Size(700, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 339);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(700, 0);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 339);
            // 
            // barButtonItemAddNaleznosc
            // 
            this.barButtonItemAddNaleznosc.Caption = "N - Należność";
            this.barButtonItemAddNaleznosc.Id = 0;
            this.barButtonItemAddNaleznosc.Name = "barButtonItemAddNaleznosc";
            this.barButtonItemAddNaleznosc.Tag = "N";
            this.barButtonItemAddNaleznosc.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemAddRozrachunekRozliczenie_ItemClick);
            // 
            // barButtonItemAddZobowiazanie
            // 
            this.barButtonItemAddZobowiazanie.Caption = "Z - Zobowiązanie";
            this.barButtonItemAddZobowiazanie.Id = 1;
            this.barButtonItemAddZobowiazanie.Name = "barButtonItemAddZobowiazanie";
            this.barButtonItemAddZobowiazanie.Tag = "Z";
            this.barButtonItemAddZobowiazanie.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemAddRozrachunekRozliczenie_ItemClick);
            // 
            // barButtonItemAddSplataNaleznosci
            // 
            this.barButtonItemAddSplataNaleznosci.Caption = "SN - Spłata należności (wolna spłata)";
            this.barButtonItemAddSplataNaleznosci.Id = 2;
            this.barButtonItemAddSplataNaleznosci.Name = "barButtonItemAddSplataNaleznosci";
            this.barButtonItemAddSplataNaleznosci.Tag = "SN";
            this.barButtonItemAddSplataNaleznosci.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemAddRozrachunekRozliczenie_ItemClick);
            // 
            // barButtonItemAddSplataZobowiazania
            // 
            this.barButtonItemAddSplataZobowiazania.Caption = "SZ - Spłata zobowiązania (wolna spłata)";
            this.barButtonItemAddSplataZobowiazania.Id = 3;
            this.barButtonItemAddSplataZobowiazania.Name = "barButtonItemAddSplataZobowiazania";
            this.barButtonItemAddSplataZobowiazania.Tag = "SZ";
            this.barButtonItemAddSplataZobowiazania.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemAddRozrachunekRozliczenie_ItemClick);
            // 
            // barButtonItemAddSplataNaleznosciZobowiazania
            // 
            this.barButtonItemAddSplataNaleznosciZobowiazania.Caption = "SN / SZ - Spłata należności / Spłata zobowiązania";
            this.barButtonItemAddSplataNaleznosciZobowiazania.Id = 4;
            this.barButtonItemAddSplataNaleznosciZobowiazania.Name = "barButtonItemAddSplataNaleznosciZobowiazania";
            this.barButtonItemAddSplataNaleznosciZobowiazania.Tag = "SNSZ";
            this.barButtonItemAddSplataNaleznosciZobowiazania.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemAddRozrachunekRozliczenie_ItemClick);
            // 
            // dateEditFiltrDateTo
            // 
            this.dateEditFiltrDateTo.EditValue = null;
            this.dateEditFiltrDateTo.Location = new System.Drawing.Point(352, 279);
            this.dateEditFiltrDateTo.MenuManager = this.barManager1;
            this.dateEditFiltrDateTo.Name = "dateEditFiltrDateTo";
            this.dateEditFiltrDateTo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEditFiltrDateTo.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEditFiltrDateTo.Size = new System.Drawing.Size(196, 20);
            this.dateEditFiltrDateTo.StyleController = this.layoutControlMain;
            this.dateEditFiltrDateTo.TabIndex = 18;
            // 
            // dateEditFiltrDateSince
            // 
            this.dateEditFiltrDateSince.EditValue = null;
            this.dateEditFiltrDateSince.Location = new System.Drawing.Point(154, 279);
            this.dateEditFiltrDateSince.MenuManager = this.barManager1;
            this.dateEditFiltrDateSince.Name = "dateEditFiltrDateSince";
            this.dateEditFiltrDateSince.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEditFiltrDateSince.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEditFiltrDateSince.Size = new System.Drawing.Size(177, 20);
            this.dateEditFiltrDateSince.StyleController = this.layoutControlMain;
            this.dateEditFiltrDateSince.TabIndex = 17;
            // 
            // checkEditFiltrByDataPowstania
            // 
            this.checkEditFiltrByDataPowstania.Location = new System.Drawing.Point(36, 279);
            this.checkEditFiltrByDataPowstania.MenuManager = this.barManager1;
            this.checkEditFiltrByDataPowstania.Name = "checkEditFiltrByDataPowstania";
            this.checkEditFiltrByDataPowstania.Properties.Caption = "Data powstania";
            this.checkEditFiltrByDataPowstania.Size = new System.Drawing.Size(97, 19);
            this.checkEditFiltrByDataPowstania.StyleController = this.layoutControlMain;
            this.checkEditFiltrByDataPowstania.TabIndex = 16;
            // 
            // checkEditFiltrNierozliczone
            // 
            this.checkEditFiltrNierozliczone.Location = new System.Drawing.Point(464, 279);
            this.checkEditFiltrNierozliczone.MenuManager = this.barManager1;
            this.checkEditFiltrNierozliczone.Name = "checkEditFiltrNierozliczone";
            this.checkEditFiltrNierozliczone.Properties.Caption = "Nierozliczone";
            this.checkEditFiltrNierozliczone.Size = new System.Drawing.Size(84, 19);
            this.checkEditFiltrNierozliczone.StyleController = this.layoutControlMain;
            this.checkEditFiltrNierozliczone.TabIndex = 15;
            // 
            // checkEditFiltrCzesciowoRozliczone
            // 
            this.checkEditFiltrCzesciowoRozliczone.Location = new System.Drawing.Point(338, 279);
            this.checkEditFiltrCzesciowoRozliczone.MenuManager = this.barManager1;
            this.checkEditFiltrCzesciowoRozliczone.Name = "checkEditFiltrCzesciowoRozliczone";
            this.checkEditFiltrCzesciowoRozliczone.Properties.Caption = "Częściowo rozliczone";
            this.checkEditFiltrCzesciowoRozliczone.Size = new System.Drawing.Size(122, 19);
            this.checkEditFiltrCzesciowoRozliczone.StyleController = this.layoutControlMain;
            this.checkEditFiltrCzesciowoRozliczone.TabIndex = 14;
            // 
            // checkEditFiltrRozliczone
            // 
            this.checkEditFiltrRozliczone.Location = new System.Drawing.Point(262, 279);
            this.checkEditFiltrRozliczone.MenuManager = this.barManager1;
            this.checkEditFiltrRozliczone.Name = "checkEditFiltrRozliczone";
            this.checkEditFiltrRozliczone.Properties.Caption = "Rozliczone";
            this.checkEditFiltrRozliczone.Size = new System.Drawing.Size(72, 19);
            this.checkEditFiltrRozliczone.StyleController = this.layoutControlMain;
            this.checkEditFiltrRozliczone.TabIndex = 13;
            // 
            // checkEditFiltrByStatusRozliczenia
            // 
            this.checkEditFiltrByStatusRozliczenia.Location = new System.Drawing.Point(36, 279);
            this.checkEditFiltrByStatusRozliczenia.MenuManager = this.barManager1;
            this.checkEditFiltrByStatusRozliczenia.Name = "checkEditFiltrByStatusRozliczenia";
            this.checkEditFiltrByStatusRozliczenia.Properties.Caption = "Status rozliczenia";
            this.checkEditFiltrByStatusRozliczenia.Size = new System.Drawing.Size(222, 19);
            this.checkEditFiltrByStatusRozliczenia.StyleController = this.layoutControlMain;
            this.checkEditFiltrByStatusRozliczenia.TabIndex = 12;
            // 
            // simpleButtonClear
            // 
            this.simpleButtonClear.Location = new System.Drawing.Point(564, 245);
            this.simpleButtonClear.Name = "simpleButtonClear";
            this.simpleButtonClear.Size = new System.Drawing.Size(112, 22);
            this.simpleButtonClear.StyleController = this.layoutControlMain;
            this.simpleButtonClear.TabIndex = 11;
            this.simpleButtonClear.Text = "Czyść";
            this.simpleButtonClear.Click += new System.EventHandler(this.simpleButtonClear_Click);
            // 
            // simpleButtonSearch
            // 
            this.simpleButtonSearch.Location = new System.Drawing.Point(564, 271);
            this.simpleButtonSearch.Name = "simpleButtonSearch";
            this.simpleButtonSearch.Size = new System.Drawing.Size(112, 22);
            this.simpleButtonSearch.StyleController = this.layoutControlMain;
            this.simpleButtonSearch.TabIndex = 10;
            this.simpleButtonSearch.Text = "Szukaj";
            this.simpleButtonSearch.Click += new System.EventHandler(this.simpleButtonSearch_Click);
            // 
            // xtraUserControlKontrahentChooser1
            // 
            this.xtraUserControlKontrahentChooser1.AddButtonShown = false;
            this.xtraUserControlKontrahentChooser1.ShowButtonShown = true;
            this.xtraUserControlKontrahentChooser1.ItemLabel = "Kontrahent";
            this.xtraUserControlKontrahentChooser1.Location = new System.Drawing.Point(126, 279);
            this.xtraUserControlKontrahentChooser1.Margin = new System.Windows.Forms.Padding(0);
            this.xtraUserControlKontrahentChooser1.Name = "xtraUserControlKontrahentChooser1";
            this.xtraUserControlKontrahentChooser1.SelectedItem = null;
            this.xtraUserControlKontrahentChooser1.Size = new System.Drawing.Size(422, 24);
            this.xtraUserControlKontrahentChooser1.TabIndex = 9;
            // 
            // checkEditFiltrByKontrahent
            // 
            this.checkEditFiltrByKontrahent.Location = new System.Drawing.Point(36, 279);
            this.checkEditFiltrByKontrahent.MenuManager = this.barManager1;
            this.checkEditFiltrByKontrahent.Name = "checkEditFiltrByKontrahent";
            this.checkEditFiltrByKontrahent.Properties.Caption = "Kontrahent";
            this.checkEditFiltrByKontrahent.Size = new System.Drawing.Size(86, 19);
            this.checkEditFiltrByKontrahent.StyleController = this.layoutControlMain;
            this.checkEditFiltrByKontrahent.TabIndex = 8;
            // 
            // simpleButtonDelete
            // 
            this.simpleButtonDelete.Image = global::dorvaRel.UI.ERP.Properties.Resources.btn_delete;
            this.simpleButtonDelete.Location = new System.Drawing.Point(121, 179);
            this.simpleButtonDelete.Name = "simpleButtonDelete";
            this.simpleButtonDelete.Size = new System.Drawing.Size(96, 32);
            this.simpleButtonDelete.StyleController = this.layoutControlMain;
            this.simpleButtonDelete.TabIndex = 7;
            this.simpleButtonDelete.Text = "Usuń";
            this.simpleButtonDelete.Click += new System.EventHandler(this.simpleButtonDelete_Click);
            // 
            // dropDownButtonAdd
            // 
            this.dropDownButtonAdd.DropDownControl = this.popupMenuAdd;
            this.dropDownButtonAdd.Image = global::dorvaRel.UI.ERP.Properties.Resources.btn_add;
            this.dropDownButtonAdd.Location = new System.Drawing.Point(12, 179);
            this.dropDownButtonAdd.Name = "dropDownButtonAdd";
            this.dropDownButtonAdd.Size = new System.Drawing.Size(105, 32);
            this.dropDownButtonAdd.StyleController = this.layoutControlMain;
            this.dropDownButtonAdd.TabIndex = 6;
            this.dropDownButtonAdd.Text = "Dodaj";
            this.dropDownButtonAdd.Click += new System.EventHandler(this.dropDownButtonAdd_Click);
            // 
            // popupMenuAdd
            // 
            this.popupMenuAdd.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemAddNaleznosc),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemAddZobowiazanie),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemAddSplataNaleznosci),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemAddSplataZobowiazania)});
            this.popupMenuAdd.Manager = this.barManager1;
            this.popupMenuAdd.Name = "popupMenuAdd";
            // 
            // simpleButtonShow
            // 
            this.simpleButtonShow.Image = global::dorvaRel.UI.ERP.Properties.Resources.btn_choose;
            this.simpleButtonShow.Location = new System.Drawing.Point(527, 179);
            this.simpleButtonShow.Name = "simpleButtonShow";
            this.simpleButtonShow.Size = new System.Drawing.Size(161, 32);
            this.simpleButtonShow.StyleController = this.layoutControlMain;
            this.simpleButtonShow.TabIndex = 5;
            this.simpleButtonShow.Text = "Pokaż zaznaczony rekord";
            this.simpleButtonShow.Click += new System.EventHandler(this.simpleButtonShow_Click);
            // 
            // myXtraGridControlRozrachunekRozliczenieList
            // 
            this.myXtraGridControlRozrachunekRozliczenieList.AllowCustomization = true;
            this.myXtraGridControlRozrachunekRozliczenieList.DataSource = this.bindingSourceRozrachunekRozliczenieList;
            this.myXtraGridControlRozrachunekRozliczenieList.IMenuStripActionsOwner = null;
            this.myXtraGridControlRozrachunekRozliczenieList.KeepLookChanges = true;
            this.myXtraGridControlRozrachunekRozliczenieList.Location = new System.Drawing.Point(12, 28);
            this.myXtraGridControlRozrachunekRozliczenieList.MainView = this.gridViewRozrachunekRozliczenieList;
            this.myXtraGridControlRozrachunekRozliczenieList.Name = "myXtraGridControlRozrachunekRozliczenieList";
            this.myXtraGridControlRozrachunekRozliczenieList.Size = new System.Drawing.Size(676, 147);
            this.myXtraGridControlRozrachunekRozliczenieList.TabIndex = 4;
            this.myXtraGridControlRozrachunekRozliczenieList.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewRozrachunekRozliczenieList});
            this.myXtraGridControlRozrachunekRozliczenieList.Load += new System.EventHandler(this.myXtraGridControlRozrachunekRozliczenieList_Load);
            // 
            // bindingSourceRozrachunekRozliczenieList
            // 
            this.bindingSourceRozrachunekRozliczenieList.DataSource = typeof(dorvaRel.ORM.Models.Rozrachunki.RozrachunekRozliczenieList);
            // 
            // gridViewRozrachunekRozliczenieList
            // 
            this.gridViewRozrachunekRozliczenieList.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colRodzajRozrachunkuRozliczenia,
            this.colKontrahentNazwa,
            this.colDataRozrachunkuRozliczenia,
            this.colTerminPlatnosciRozrachunku,
            this.colNumerDokumentuRozrachunkuRozliczenia,
            this.colKwotaRazem,
            this.colKwota,
            this.colKwotaVAT,
            this.colKwotaPozostala,
            this.colKwotaVATPozostala});
            this.gridViewRozrachunekRozliczenieList.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridViewRozrachunekRozliczenieList.GridControl = this.myXtraGridControlRozrachunekRozliczenieList;
            this.gridViewRozrachunekRozliczenieList.GroupCount = 1;
            this.gridViewRozrachunekRozliczenieList.GroupFormat = "Kontrahent: [#image]{1} {2}";
            this.gridViewRozrachunekRozliczenieList.GroupSummary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Sum, "KwotaPozostala", this.colKwotaPozostala, "{0:N2}"),
            new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Sum, "KwotaVATPozostala", this.colKwotaVATPozostala, "{0:N2}"),
            new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Sum, "KwotaRazem", this.colKwotaRazem, "{0:N2}")});
            this.gridViewRozrachunekRozliczenieList.Name = "gridViewRozrachunekRozliczenieList";
            this.gridViewRozrachunekRozliczenieList.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewRozrachunekRozliczenieList.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewRozrachunekRozliczenieList.OptionsBehavior.Editable = false;
            this.gridViewRozrachunekRozliczenieList.OptionsBehavior.ReadOnly = true;
            this.gridViewRozrachunekRozliczenieList.OptionsCustomization.AllowRowSizing = true;
            this.gridViewRozrachunekRozliczenieList.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridViewRozrachunekRozliczenieList.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewRozrachunekRozliczenieList.OptionsSelection.MultiSelect = true;
            this.gridViewRozrachunekRozliczenieList.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CheckBoxRowSelect;
            this.gridViewRozrachunekRozliczenieList.OptionsSelection.ShowCheckBoxSelectorInColumnHeader = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewRozrachunekRozliczenieList.OptionsSelection.ShowCheckBoxSelectorInGroupRow = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewRozrachunekRozliczenieList.OptionsSelection.ShowCheckBoxSelectorInPrintExport = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewRozrachunekRozliczenieList.OptionsView.AllowHtmlDrawHeaders = true;
            this.gridViewRozrachunekRozliczenieList.OptionsView.ColumnAutoWidth = false;
            this.gridViewRozrachunekRozliczenieList.OptionsView.RowAutoHeight = true;
            this.gridViewRozrachunekRozliczenieList.OptionsView.ShowFooter = true;
            this.gridViewRozrachunekRozliczenieList.OptionsView.ShowGroupPanel = false;
            this.gridViewRozrachunekRozliczenieList.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colKontrahentNazwa, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.gridViewRozrachunekRozliczenieList.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.gridViewRozrachunekRozliczenieList_RowCellStyle);
            this.gridViewRozrachunekRozliczenieList.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridViewRozrachunekRozliczenieList_FocusedRowChanged);
            // 
            // colRodzajRozrachunkuRozliczenia
            // 
            this.colRodzajRozrachunkuRozliczenia.Caption = "Rodzaj";
            this.colRodzajRozrachunkuRozliczenia.FieldName = "RodzajRozrachunkuRozliczenia";
            this.colRodzajRozrachunkuRozliczenia.Name = "colRodzajRozrachunkuRozliczenia";
            this.colRodzajRozrachunkuRozliczenia.Visible = true;
            this.colRodzajRozrachunkuRozliczenia.VisibleIndex = 1;
            this.colRodzajRozrachunkuRozliczenia.Width = 50;
            // 
            // colKontrahentNazwa
            // 
            this.colKontrahentNazwa.Caption = "Kontrahent";
            this.colKontrahentNazwa.FieldName = "KontrahentNazwa";
            this.colKontrahentNazwa.Name = "colKontrahentNazwa";
            this.colKontrahentNazwa.Visible = true;
            this.colKontrahentNazwa.VisibleIndex = 1;
            this.colKontrahentNazwa.Width = 120;
            // 
            // colDataRozrachunkuRozliczenia
            // 
            this.colDataRozrachunkuRozliczenia.Caption = "Data powstania";
            this.colDataRozrachunkuRozliczenia.FieldName = "DataRozrachunkuRozliczenia";
            this.colDataRozrachunkuRozliczenia.Name = "colDataRozrachunkuRozliczenia";
            this.colDataRozrachunkuRozliczenia.Visible = true;
            this.colDataRozrachunkuRozliczenia.VisibleIndex = 2;
            this.colDataRozrachunkuRozliczenia.Width = 90;
            // 
            // colTerminPlatnosciRozrachunku
            // 
            this.colTerminPlatnosciRozrachunku.Caption = "Termin płatności";
            this.colTerminPlatnosciRozrachunku.FieldName = "TerminPlatnosciRozrachunku";
            this.colTerminPlatnosciRozrachunku.Name = "colTerminPlatnosciRozrachunku";
            this.colTerminPlatnosciRozrachunku.Visible = true;
            this.colTerminPlatnosciRozrachunku.VisibleIndex = 3;
            this.colTerminPlatnosciRozrachunku.Width = 90;
            // 
            // colNumerDokumentuRozrachunkuRozliczenia
            // 
            this.colNumerDokumentuRozrachunkuRozliczenia.Caption = "Numer dokumentu";
            this.colNumerDokumentuRozrachunkuRozliczenia.FieldName = "NumerDokumentuRozrachunkuRozliczenia";
            this.colNumerDokumentuRozrachunkuRozliczenia.Name = "colNumerDokumentuRozrachunkuRozliczenia";
            this.colNumerDokumentuRozrachunkuRozliczenia.Visible = true;
            this.colNumerDokumentuRozrachunkuRozliczenia.VisibleIndex = 4;
            this.colNumerDokumentuRozrachunkuRozliczenia.Width = 120;
            // 
            // colKwotaRazem
            // 
            this.colKwotaRazem.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.colKwotaRazem.AppearanceCell.Options.UseFont = true;
            this.colKwotaRazem.Caption = "Kwota + Kwota VAT";
            this.colKwotaRazem.FieldName = "KwotaRazem";
            this.colKwotaRazem.Name = "colKwotaRazem";
            this.colKwotaRazem.Visible = true;
            this.colKwotaRazem.VisibleIndex = 5;
            this.colKwotaRazem.Width = 105;
            // 
            // colKwota
            // 
            this.colKwota.Caption = "Kwota";
            this.colKwota.FieldName = "Kwota";
            this.colKwota.Name = "colKwota";
            this.colKwota.Visible = true;
            this.colKwota.VisibleIndex = 6;
            this.colKwota.Width = 80;
            // 
            // colKwotaVAT
            // 
            this.colKwotaVAT.Caption = "Kwota VAT";
            this.colKwotaVAT.FieldName = "KwotaVAT";
            this.colKwotaVAT.Name = "colKwotaVAT";
            this.colKwotaVAT.Visible = true;
            this.colKwotaVAT.VisibleIndex = 7;
            this.colKwotaVAT.Width = 80;
            // 
            // colKwotaPozostala
            // 
            this.colKwotaPozostala.Caption = "Kwota (pozostała)";
            this.colKwotaPozostala.FieldName = "KwotaPozostala";
            this.colKwotaPozostala.Name = "colKwotaPozostala";
            this.colKwotaPozostala.Visible = true;
            this.colKwotaPozostala.VisibleIndex = 8;
            this.colKwotaPozostala.Width = 105;
            // 
            // colKwotaVATPozostala
            // 
            this.colKwotaVATPozostala.Caption = "Kwota VAT (pozostała)";
            this.colKwotaVATPozostala.FieldName = "KwotaVATPozostala";
            this.colKwotaVATPozostala.Name = "colKwotaVATPozostala";
            this.colKwotaVATPozostala.Visible = true;
            this.colKwotaVATPozostala.VisibleIndex = 9;
            this.colKwotaVATPozostala.Width = 105;
            // 
            // layoutControlGroupMain
            // 
            this.layoutControlGroupMain.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroupMain.GroupBordersVisible = false;
            this.layoutControlGroupMain.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemRozrachunekRozliczenieGrid,
            this.layoutControlItemShow,
            this.emptySpaceItem1,
            this.layoutControlItemAdd,
            this.layoutControlItemDelete,
            this.layoutControlGroupFiltr,
            this.layoutControlItemCommands});
            this.layoutControlGroupMain.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupMain.Name = "layoutControlGroupMain";
            this.layoutControlGroupMain.Size = new System.Drawing.Size(700, 339);
            this.layoutControlGroupMain.TextVisible = false;
            // 
            // layoutControlItemRozrachunekRozliczenieGrid
            // 
            this.layoutControlItemRozrachunekRozliczenieGrid.Control = this.myXtraGridControlRozrachunekRozliczenieList;
            this.layoutControlItemRozrachunekRozliczenieGrid.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemRozrachunekRozliczenieGrid.Name = "layoutControlItemRozrachunekRozliczenieGrid";
            this.layoutControlItemRozrachunekRozliczenieGrid.Size = new System.Drawing.Size(680, 167);
            this.layoutControlItemRozrachunekRozliczenieGrid.Text = "Lista rozrachunków i rozliczeń";
            this.layoutControlItemRozrachunekRozliczenieGrid.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItemRozrachunekRozliczenieGrid.TextSize = new System.Drawing.Size(141, 13);
            // 
            // layoutControlItemShow
            // 
            this.layoutControlItemShow.Control = this.simpleButtonShow;
            this.layoutControlItemShow.Location = new System.Drawing.Point(515, 167);
            this.layoutControlItemShow.Name = "layoutControlItemShow";
            this.layoutControlItemShow.Size = new System.Drawing.Size(165, 36);
            this.layoutControlItemShow.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemShow.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(325, 167);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(190, 36);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItemAdd
            // 
            this.layoutControlItemAdd.Control = this.dropDownButtonAdd;
            this.layoutControlItemAdd.Location = new System.Drawing.Point(0, 167);
            this.layoutControlItemAdd.Name = "layoutControlItemAdd";
            this.layoutControlItemAdd.Size = new System.Drawing.Size(109, 36);
            this.layoutControlItemAdd.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemAdd.TextVisible = false;
            // 
            // layoutControlItemDelete
            // 
            this.layoutControlItemDelete.Control = this.simpleButtonDelete;
            this.layoutControlItemDelete.Location = new System.Drawing.Point(109, 167);
            this.layoutControlItemDelete.Name = "layoutControlItemDelete";
            this.layoutControlItemDelete.Size = new System.Drawing.Size(100, 36);
            this.layoutControlItemDelete.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemDelete.TextVisible = false;
            // 
            // layoutControlGroupFiltr
            // 
            this.layoutControlGroupFiltr.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.tabbedControlGroupFiltr,
            this.layoutControlItem1,
            this.emptySpaceItem2,
            this.layoutControlItem2});
            this.layoutControlGroupFiltr.Location = new System.Drawing.Point(0, 203);
            this.layoutControlGroupFiltr.Name = "layoutControlGroupFiltr";
            this.layoutControlGroupFiltr.Size = new System.Drawing.Size(680, 116);
            this.layoutControlGroupFiltr.Text = "Filtr";
            // 
            // tabbedControlGroupFiltr
            // 
            this.tabbedControlGroupFiltr.Location = new System.Drawing.Point(0, 0);
            this.tabbedControlGroupFiltr.Name = "tabbedControlGroupFiltr";
            this.tabbedControlGroupFiltr.SelectedTabPage = this.layoutControlGroupFiltrTabOgolne;
            this.tabbedControlGroupFiltr.SelectedTabPageIndex = 0;
            this.tabbedControlGroupFiltr.Size = new System.Drawing.Size(540, 74);
            this.tabbedControlGroupFiltr.TabPages.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroupFiltrTabOgolne,
            this.layoutControlGroupFiltrTabKontrahent,
            this.layoutControlGroupFiltrTabStatus});
            // 
            // layoutControlGroupFiltrTabOgolne
            // 
            this.layoutControlGroupFiltrTabOgolne.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem7,
            this.layoutControlItemFiltrDateSince,
            this.layoutControlItemFiltrDateTo});
            this.layoutControlGroupFiltrTabOgolne.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupFiltrTabOgolne.Name = "layoutControlGroupFiltrTabOgolne";
            this.layoutControlGroupFiltrTabOgolne.Size = new System.Drawing.Size(516, 28);
            this.layoutControlGroupFiltrTabOgolne.Text = "Ogólne";
            // 
            // layoutControlItem7
            // 
            this.layoutControlItem7.Control = this.checkEditFiltrByDataPowstania;
            this.layoutControlItem7.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem7.Name = "layoutControlItem7";
            this.layoutControlItem7.Size = new System.Drawing.Size(101, 28);
            this.layoutControlItem7.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem7.TextVisible = false;
            // 
            // layoutControlItemFiltrDateSince
            // 
            this.layoutControlItemFiltrDateSince.Control = this.dateEditFiltrDateSince;
            this.layoutControlItemFiltrDateSince.Location = new System.Drawing.Point(101, 0);
            this.layoutControlItemFiltrDateSince.Name = "layoutControlItemFiltrDateSince";
            this.layoutControlItemFiltrDateSince.Size = new System.Drawing.Size(198, 28);
            this.layoutControlItemFiltrDateSince.Text = "od";
            this.layoutControlItemFiltrDateSince.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.layoutControlItemFiltrDateSince.TextSize = new System.Drawing.Size(12, 13);
            this.layoutControlItemFiltrDateSince.TextToControlDistance = 5;
            // 
            // layoutControlItemFiltrDateTo
            // 
            this.layoutControlItemFiltrDateTo.Control = this.dateEditFiltrDateTo;
            this.layoutControlItemFiltrDateTo.Location = new System.Drawing.Point(299, 0);
            this.layoutControlItemFiltrDateTo.Name = "layoutControlItemFiltrDateTo";
            this.layoutControlItemFiltrDateTo.Size = new System.Drawing.Size(217, 28);
            this.layoutControlItemFiltrDateTo.Text = "do";
            this.layoutControlItemFiltrDateTo.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.layoutControlItemFiltrDateTo.TextSize = new System.Drawing.Size(12, 13);
            this.layoutControlItemFiltrDateTo.TextToControlDistance = 5;
            // 
            // layoutControlGroupFiltrTabKontrahent
            // 
            this.layoutControlGroupFiltrTabKontrahent.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemFiltrByKontrahent,
            this.layoutControlItemFilterKontrahent});
            this.layoutControlGroupFiltrTabKontrahent.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupFiltrTabKontrahent.Name = "layoutControlGroupFiltrTabKontrahent";
            this.layoutControlGroupFiltrTabKontrahent.Size = new System.Drawing.Size(516, 28);
            this.layoutControlGroupFiltrTabKontrahent.Text = "Kontrahent";
            // 
            // layoutControlItemFiltrByKontrahent
            // 
            this.layoutControlItemFiltrByKontrahent.Control = this.checkEditFiltrByKontrahent;
            this.layoutControlItemFiltrByKontrahent.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemFiltrByKontrahent.Name = "layoutControlItemFiltrByKontrahent";
            this.layoutControlItemFiltrByKontrahent.Size = new System.Drawing.Size(90, 28);
            this.layoutControlItemFiltrByKontrahent.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemFiltrByKontrahent.TextVisible = false;
            // 
            // layoutControlItemFilterKontrahent
            // 
            this.layoutControlItemFilterKontrahent.Control = this.xtraUserControlKontrahentChooser1;
            this.layoutControlItemFilterKontrahent.Location = new System.Drawing.Point(90, 0);
            this.layoutControlItemFilterKontrahent.Name = "layoutControlItemFilterKontrahent";
            this.layoutControlItemFilterKontrahent.Size = new System.Drawing.Size(426, 28);
            this.layoutControlItemFilterKontrahent.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemFilterKontrahent.TextVisible = false;
            // 
            // layoutControlGroupFiltrTabStatus
            // 
            this.layoutControlGroupFiltrTabStatus.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem3,
            this.layoutControlItem4,
            this.layoutControlItem5,
            this.layoutControlItem6});
            this.layoutControlGroupFiltrTabStatus.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupFiltrTabStatus.Name = "layoutControlGroupFiltrTabStatus";
            this.layoutControlGroupFiltrTabStatus.Size = new System.Drawing.Size(516, 28);
            this.layoutControlGroupFiltrTabStatus.Text = "Status";
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.checkEditFiltrByStatusRozliczenia;
            this.layoutControlItem3.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(226, 28);
            this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem3.TextVisible = false;
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.checkEditFiltrRozliczone;
            this.layoutControlItem4.Location = new System.Drawing.Point(226, 0);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(76, 28);
            this.layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem4.TextVisible = false;
            // 
            // layoutControlItem5
            // 
            this.layoutControlItem5.Control = this.checkEditFiltrCzesciowoRozliczone;
            this.layoutControlItem5.Location = new System.Drawing.Point(302, 0);
            this.layoutControlItem5.Name = "layoutControlItem5";
            this.layoutControlItem5.Size = new System.Drawing.Size(126, 28);
            this.layoutControlItem5.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem5.TextVisible = false;
            // 
            // layoutControlItem6
            // 
            this.layoutControlItem6.Control = this.checkEditFiltrNierozliczone;
            this.layoutControlItem6.Location = new System.Drawing.Point(428, 0);
            this.layoutControlItem6.Name = "layoutControlItem6";
            this.layoutControlItem6.Size = new System.Drawing.Size(88, 28);
            this.layoutControlItem6.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem6.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.simpleButtonSearch;
            this.layoutControlItem1.Location = new System.Drawing.Point(540, 26);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(116, 26);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            this.emptySpaceItem2.Location = new System.Drawing.Point(540, 52);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(116, 22);
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.simpleButtonClear;
            this.layoutControlItem2.Location = new System.Drawing.Point(540, 0);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(116, 26);
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextVisible = false;
            // 
            // layoutControlItemCommands
            // 
            this.layoutControlItemCommands.Control = this.dropDownButtonRozlicz;
            this.layoutControlItemCommands.Location = new System.Drawing.Point(209, 167);
            this.layoutControlItemCommands.Name = "layoutControlItemCommands";
            this.layoutControlItemCommands.Size = new System.Drawing.Size(116, 36);
            this.layoutControlItemCommands.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemCommands.TextVisible = false;
            // 
            // XtraUserControlRozrachunekRozliczenieList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControlMain);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "XtraUserControlRozrachunekRozliczenieList";
            this.Size = new System.Drawing.Size(700, 339);
            this.Load += new System.EventHandler(this.XtraUserControlRozrachunekRozliczenieList_Load);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).EndInit();
            this.layoutControlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuRozlicz)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFiltrDateTo.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFiltrDateTo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFiltrDateSince.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFiltrDateSince.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditFiltrByDataPowstania.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditFiltrNierozliczone.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditFiltrCzesciowoRozliczone.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditFiltrRozliczone.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditFiltrByStatusRozliczenia.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditFiltrByKontrahent.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuAdd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.myXtraGridControlRozrachunekRozliczenieList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceRozrachunekRozliczenieList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewRozrachunekRozliczenieList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemRozrachunekRozliczenieGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemShow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemAdd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDelete)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupFiltr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedControlGroupFiltr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupFiltrTabOgolne)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemFiltrDateSince)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemFiltrDateTo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupFiltrTabKontrahent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemFiltrByKontrahent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemFilterKontrahent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupFiltrTabStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemCommands)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraLayout.LayoutControl layoutControlMain;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupMain;
        private System.Windows.Forms.BindingSource bindingSourceRozrachunekRozliczenieList;
        private MyXtraGridControl myXtraGridControlRozrachunekRozliczenieList;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewRozrachunekRozliczenieList;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemRozrachunekRozliczenieGrid;
        private DevExpress.XtraEditors.SimpleButton simpleButtonShow;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemShow;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraEditors.DropDownButton dropDownButtonAdd;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemAdd;
        private DevExpress.XtraBars.PopupMenu popupMenuAdd;
        private DevExpress.XtraBars.BarButtonItem barButtonItemAddNaleznosc;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarButtonItem barButtonItemAddZobowiazanie;
        private DevExpress.XtraBars.BarButtonItem barButtonItemAddSplataNaleznosci;
        private DevExpress.XtraBars.BarButtonItem barButtonItemAddSplataZobowiazania;
        private DevExpress.XtraBars.BarButtonItem barButtonItemAddSplataNaleznosciZobowiazania;
        private DevExpress.XtraEditors.SimpleButton simpleButtonDelete;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemDelete;
        private Kontrahenci.XtraUserControlKontrahentChooser xtraUserControlKontrahentChooser1;
        private DevExpress.XtraEditors.CheckEdit checkEditFiltrByKontrahent;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemFilterKontrahent;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupFiltr;
        private DevExpress.XtraLayout.TabbedControlGroup tabbedControlGroupFiltr;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupFiltrTabKontrahent;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemFiltrByKontrahent;
        private DevExpress.XtraEditors.SimpleButton simpleButtonClear;
        private DevExpress.XtraEditors.SimpleButton simpleButtonSearch;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupFiltrTabStatus;
        private DevExpress.XtraEditors.CheckEdit checkEditFiltrByStatusRozliczenia;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraEditors.CheckEdit checkEditFiltrNierozliczone;
        private DevExpress.XtraEditors.CheckEdit checkEditFiltrCzesciowoRozliczone;
        private DevExpress.XtraEditors.CheckEdit checkEditFiltrRozliczone;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        private DevExpress.XtraGrid.Columns.GridColumn colRodzajRozrachunkuRozliczenia;
        private DevExpress.XtraGrid.Columns.GridColumn colKontrahentNazwa;
        private DevExpress.XtraGrid.Columns.GridColumn colDataRozrachunkuRozliczenia;
        private DevExpress.XtraGrid.Columns.GridColumn colTerminPlatnosciRozrachunku;
        private DevExpress.XtraGrid.Columns.GridColumn colNumerDokumentuRozrachunkuRozliczenia;
        private DevExpress.XtraGrid.Columns.GridColumn colKwota;
        private DevExpress.XtraGrid.Columns.GridColumn colKwotaVAT;
        private DevExpress.XtraGrid.Columns.GridColumn colKwotaPozostala;
        private DevExpress.XtraGrid.Columns.GridColumn colKwotaVATPozostala;
        private DevExpress.XtraGrid.Columns.GridColumn colKwotaRazem;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupFiltrTabOgolne;
        private DevExpress.XtraEditors.CheckEdit checkEditFiltrByDataPowstania;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
        private DevExpress.XtraEditors.DateEdit dateEditFiltrDateTo;
        private DevExpress.XtraEditors.DateEdit dateEditFiltrDateSince;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemFiltrDateSince;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemFiltrDateTo;
        private DevExpress.XtraEditors.DropDownButton dropDownButtonRozlicz;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemCommands;
        private DevExpress.XtraBars.PopupMenu popupMenuRozlicz;
        private DevExpress.XtraBars.BarButtonItem barButtonItemRozliczAddSNSZ;
        private DevExpress.XtraBars.BarButtonItem barButtonItemRozliczKwotowo;
        private DevExpress.XtraBars.BarButtonItem barButtonItemRozliczPrzezSkojarzenie;
    }
}
