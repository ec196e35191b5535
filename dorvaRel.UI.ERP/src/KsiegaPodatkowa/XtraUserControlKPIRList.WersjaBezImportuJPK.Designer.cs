namespace dorvaRel.UI.ERP.KsiegaPodatkowa
{
    partial class XtraUserControlKPIRList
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
            this.layoutControlMain = new DevExpress.XtraLayout.LayoutControl();
            this.dropDownButtonActions = new DevExpress.XtraEditors.DropDownButton();
            this.popupMenuActions = new DevExpress.XtraBars.PopupMenu(this.components);
            this.barSubItemKSeF = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItemKSeFUzupelnijNumeryKSeF = new DevExpress.XtraBars.BarButtonItem();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barButtonItemPrintKPIR = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemPrintKPIR2017 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemPrintKPIR2026 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.checkEditByKontrahentNazwa = new DevExpress.XtraEditors.CheckEdit();
            this.textEditKontrahentNazwa = new DevExpress.XtraEditors.TextEdit();
            this.dropDownButtonPrint = new DevExpress.XtraEditors.DropDownButton();
            this.popupMenuPrint = new DevExpress.XtraBars.PopupMenu(this.components);
            this.checkEditByKontrahent = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditByDate = new DevExpress.XtraEditors.CheckEdit();
            this.simpleButtonExport = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonClear = new DevExpress.XtraEditors.SimpleButton();
            this.xtraUserControlKontrahentChooser1 = new dorvaRel.UI.ERP.Kontrahenci.XtraUserControlKontrahentChooser();
            this.simpleButtonSearch = new DevExpress.XtraEditors.SimpleButton();
            this.dateEditFilterDateTo = new DevExpress.XtraEditors.DateEdit();
            this.dateEditFilterDateSince = new DevExpress.XtraEditors.DateEdit();
            this.simpleButtonShow = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonAdd = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonDelete = new DevExpress.XtraEditors.SimpleButton();
            this.myXtraGridControlKPIRList = new MyXtraGridControl();
            this.zapisKsiegowyKPiRListBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.gridViewKPIRList = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colLp = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDataZdarzenia = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDataZapisu = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNumerDowoduKsiegowego = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colKontrahentNazwa = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemMemoEditMultiline = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            this.colKontrahentAdres = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOpis = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPrzychodRazem = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colZakupyRazem = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colWydatkiRazem = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colInne = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colKosztyDzialalnosciBR = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colUwagi = new DevExpress.XtraGrid.Columns.GridColumn();
            this.layoutControlGroupMain = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemGrid = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemDelete = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemAdd = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItemShowRecord = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroupFiltr = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemDateSince = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemSearchButton = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItemDateTo = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemKontrahent = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemByOkres = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemByKontrahent = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemByKontrahentNazwa = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItemExport = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemWydruk = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemActions = new DevExpress.XtraLayout.LayoutControlItem();
            this.colNumerKSeF = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).BeginInit();
            this.layoutControlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuActions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditByKontrahentNazwa.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditKontrahentNazwa.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuPrint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditByKontrahent.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditByDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFilterDateTo.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFilterDateTo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFilterDateSince.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFilterDateSince.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.myXtraGridControlKPIRList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.zapisKsiegowyKPiRListBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewKPIRList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEditMultiline)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDelete)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemAdd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemShowRecord)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupFiltr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDateSince)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemSearchButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDateTo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemKontrahent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemByOkres)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemByKontrahent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemByKontrahentNazwa)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemExport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemWydruk)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemActions)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControlMain
            // 
            this.layoutControlMain.AllowCustomization = false;
            this.layoutControlMain.Controls.Add(this.dropDownButtonActions);
            this.layoutControlMain.Controls.Add(this.checkEditByKontrahentNazwa);
            this.layoutControlMain.Controls.Add(this.textEditKontrahentNazwa);
            this.layoutControlMain.Controls.Add(this.dropDownButtonPrint);
            this.layoutControlMain.Controls.Add(this.checkEditByKontrahent);
            this.layoutControlMain.Controls.Add(this.checkEditByDate);
            this.layoutControlMain.Controls.Add(this.simpleButtonExport);
            this.layoutControlMain.Controls.Add(this.simpleButtonClear);
            this.layoutControlMain.Controls.Add(this.xtraUserControlKontrahentChooser1);
            this.layoutControlMain.Controls.Add(this.simpleButtonSearch);
            this.layoutControlMain.Controls.Add(this.dateEditFilterDateTo);
            this.layoutControlMain.Controls.Add(this.dateEditFilterDateSince);
            this.layoutControlMain.Controls.Add(this.simpleButtonShow);
            this.layoutControlMain.Controls.Add(this.simpleButtonAdd);
            this.layoutControlMain.Controls.Add(this.simpleButtonDelete);
            this.layoutControlMain.Controls.Add(this.myXtraGridControlKPIRList);
            this.layoutControlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControlMain.Location = new System.Drawing.Point(0, 0);
            this.layoutControlMain.Name = "layoutControlMain";
            this.layoutControlMain.Root = this.layoutControlGroupMain;
            this.layoutControlMain.Size = new System.Drawing.Size(1000, 700);
            this.layoutControlMain.TabIndex = 0;
            this.layoutControlMain.Text = "Okno";
            // 
            // dropDownButtonActions
            // 
            this.dropDownButtonActions.DropDownControl = this.popupMenuActions;
            this.dropDownButtonActions.ImageOptions.Image = global::dorvaRel.UI.ERP.Properties.Resources.btn_command;
            this.dropDownButtonActions.Location = new System.Drawing.Point(396, 502);
            this.dropDownButtonActions.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.dropDownButtonActions.Name = "dropDownButtonActions";
            this.dropDownButtonActions.Size = new System.Drawing.Size(155, 34);
            this.dropDownButtonActions.StyleController = this.layoutControlMain;
            this.dropDownButtonActions.TabIndex = 21;
            this.dropDownButtonActions.Text = "Polecenia";
            this.dropDownButtonActions.Click += new System.EventHandler(this.dropDownButtonActions_Click);
            // 
            // popupMenuActions
            // 
            this.popupMenuActions.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItemKSeF)});
            this.popupMenuActions.Manager = this.barManager1;
            this.popupMenuActions.Name = "popupMenuActions";
            // 
            // barSubItemKSeF
            // 
            this.barSubItemKSeF.Caption = "KSeF";
            this.barSubItemKSeF.Id = 3;
            this.barSubItemKSeF.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemKSeFUzupelnijNumeryKSeF)});
            this.barSubItemKSeF.Name = "barSubItemKSeF";
            // 
            // barButtonItemKSeFUzupelnijNumeryKSeF
            // 
            this.barButtonItemKSeFUzupelnijNumeryKSeF.Caption = "Uzupełnij numery KSeF na podstawie powiązanego dokumentu";
            this.barButtonItemKSeFUzupelnijNumeryKSeF.Id = 5;
            this.barButtonItemKSeFUzupelnijNumeryKSeF.Name = "barButtonItemKSeFUzupelnijNumeryKSeF";
            this.barButtonItemKSeFUzupelnijNumeryKSeF.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemKSeFUzupelnijNumeryKSeF_ItemClick);
            // 
            // barManager1
            // 
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barButtonItemPrintKPIR,
            this.barButtonItemPrintKPIR2017,
            this.barButtonItemPrintKPIR2026,
            this.barSubItemKSeF,
            this.barButtonItem1,
            this.barButtonItemKSeFUzupelnijNumeryKSeF});
            this.barManager1.MaxItemId = 6;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManager1;
            this.barDockControlTop.Size = new System.Drawing.Size(1000, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 700);
            this.barDockControlBottom.Manager = this.barManager1;
            this.barDockControlBottom.Size = new System.Drawing.Size(1000, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Manager = this.barManager1;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 700);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(1000, 0);
            this.barDockControlRight.Manager = this.barManager1;
            this.barDockControlRight.Size = new System.Drawing.Size(0, 700);
            // 
            // barButtonItemPrintKPIR
            // 
            this.barButtonItemPrintKPIR.Caption = "Księga przychodów i rozchodów";
            this.barButtonItemPrintKPIR.Id = 0;
            this.barButtonItemPrintKPIR.Name = "barButtonItemPrintKPIR";
            this.barButtonItemPrintKPIR.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.barButtonItemPrintKPIR.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemPrintKPIR_ItemClick);
            // 
            // barButtonItemPrintKPIR2017
            // 
            this.barButtonItemPrintKPIR2017.Caption = "Księga przychodów i rozchodów (2017)";
            this.barButtonItemPrintKPIR2017.Id = 1;
            this.barButtonItemPrintKPIR2017.Name = "barButtonItemPrintKPIR2017";
            this.barButtonItemPrintKPIR2017.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemPrintKPIR2017_ItemClick);
            // 
            // barButtonItemPrintKPIR2026
            // 
            this.barButtonItemPrintKPIR2026.Caption = "Księga przychodów i rozchodów (2026)";
            this.barButtonItemPrintKPIR2026.Id = 2;
            this.barButtonItemPrintKPIR2026.Name = "barButtonItemPrintKPIR2026";
            this.barButtonItemPrintKPIR2026.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemPrintKPIR2026_ItemClick);
            // 
            // barButtonItem1
            // 
            this.barButtonItem1.Caption = "barButtonItem1";
            this.barButtonItem1.Id = 4;
            this.barButtonItem1.Name = "barButtonItem1";
            // 
            // checkEditByKontrahentNazwa
            // 
            this.checkEditByKontrahentNazwa.Location = new System.Drawing.Point(31, 632);
            this.checkEditByKontrahentNazwa.MenuManager = this.barManager1;
            this.checkEditByKontrahentNazwa.Name = "checkEditByKontrahentNazwa";
            this.checkEditByKontrahentNazwa.Properties.Caption = "Kontrahent (nazwa)";
            this.checkEditByKontrahentNazwa.Size = new System.Drawing.Size(135, 20);
            this.checkEditByKontrahentNazwa.StyleController = this.layoutControlMain;
            this.checkEditByKontrahentNazwa.TabIndex = 19;
            // 
            // textEditKontrahentNazwa
            // 
            this.textEditKontrahentNazwa.Location = new System.Drawing.Point(172, 647);
            this.textEditKontrahentNazwa.MenuManager = this.barManager1;
            this.textEditKontrahentNazwa.Name = "textEditKontrahentNazwa";
            this.textEditKontrahentNazwa.Size = new System.Drawing.Size(603, 22);
            this.textEditKontrahentNazwa.StyleController = this.layoutControlMain;
            this.textEditKontrahentNazwa.TabIndex = 18;
            // 
            // dropDownButtonPrint
            // 
            this.dropDownButtonPrint.DropDownControl = this.popupMenuPrint;
            this.dropDownButtonPrint.ImageOptions.Image = global::dorvaRel.UI.ERP.Properties.Resources.btn_print;
            this.dropDownButtonPrint.Location = new System.Drawing.Point(673, 502);
            this.dropDownButtonPrint.Name = "dropDownButtonPrint";
            this.dropDownButtonPrint.Size = new System.Drawing.Size(113, 34);
            this.dropDownButtonPrint.StyleController = this.layoutControlMain;
            this.dropDownButtonPrint.TabIndex = 17;
            this.dropDownButtonPrint.Text = "Wydruk";
            this.dropDownButtonPrint.Click += new System.EventHandler(this.dropDownButtonPrint_Click);
            // 
            // popupMenuPrint
            // 
            this.popupMenuPrint.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemPrintKPIR),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemPrintKPIR2017),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemPrintKPIR2026)});
            this.popupMenuPrint.Manager = this.barManager1;
            this.popupMenuPrint.Name = "popupMenuPrint";
            // 
            // checkEditByKontrahent
            // 
            this.checkEditByKontrahent.EditValue = true;
            this.checkEditByKontrahent.Location = new System.Drawing.Point(31, 606);
            this.checkEditByKontrahent.Name = "checkEditByKontrahent";
            this.checkEditByKontrahent.Properties.Caption = "Kontrahent";
            this.checkEditByKontrahent.Size = new System.Drawing.Size(135, 20);
            this.checkEditByKontrahent.StyleController = this.layoutControlMain;
            this.checkEditByKontrahent.TabIndex = 16;
            // 
            // checkEditByDate
            // 
            this.checkEditByDate.EditValue = true;
            this.checkEditByDate.Location = new System.Drawing.Point(31, 580);
            this.checkEditByDate.Name = "checkEditByDate";
            this.checkEditByDate.Properties.Caption = "Okres";
            this.checkEditByDate.Size = new System.Drawing.Size(135, 20);
            this.checkEditByDate.StyleController = this.layoutControlMain;
            this.checkEditByDate.TabIndex = 15;
            // 
            // simpleButtonExport
            // 
            this.simpleButtonExport.ImageOptions.Image = global::dorvaRel.UI.ERP.Properties.Resources.btn_export;
            this.simpleButtonExport.Location = new System.Drawing.Point(557, 502);
            this.simpleButtonExport.Name = "simpleButtonExport";
            this.simpleButtonExport.Size = new System.Drawing.Size(110, 34);
            this.simpleButtonExport.StyleController = this.layoutControlMain;
            this.simpleButtonExport.TabIndex = 14;
            this.simpleButtonExport.Text = "Eksport";
            this.simpleButtonExport.Click += new System.EventHandler(this.simpleButtonExport_Click);
            // 
            // simpleButtonClear
            // 
            this.simpleButtonClear.Location = new System.Drawing.Point(824, 580);
            this.simpleButtonClear.Name = "simpleButtonClear";
            this.simpleButtonClear.Size = new System.Drawing.Size(145, 27);
            this.simpleButtonClear.StyleController = this.layoutControlMain;
            this.simpleButtonClear.TabIndex = 12;
            this.simpleButtonClear.Text = "Czyść";
            this.simpleButtonClear.Click += new System.EventHandler(this.simpleButtonClear_Click);
            // 
            // xtraUserControlKontrahentChooser1
            // 
            this.xtraUserControlKontrahentChooser1.AddButtonShown = false;
            this.xtraUserControlKontrahentChooser1.ItemLabel = "Kontrahent";
            this.xtraUserControlKontrahentChooser1.Location = new System.Drawing.Point(172, 608);
            this.xtraUserControlKontrahentChooser1.Margin = new System.Windows.Forms.Padding(0);
            this.xtraUserControlKontrahentChooser1.Name = "xtraUserControlKontrahentChooser1";
            this.xtraUserControlKontrahentChooser1.SelectedItem = null;
            this.xtraUserControlKontrahentChooser1.ShowButtonShown = true;
            this.xtraUserControlKontrahentChooser1.Size = new System.Drawing.Size(603, 33);
            this.xtraUserControlKontrahentChooser1.TabIndex = 11;
            // 
            // simpleButtonSearch
            // 
            this.simpleButtonSearch.Location = new System.Drawing.Point(824, 613);
            this.simpleButtonSearch.Name = "simpleButtonSearch";
            this.simpleButtonSearch.Size = new System.Drawing.Size(145, 27);
            this.simpleButtonSearch.StyleController = this.layoutControlMain;
            this.simpleButtonSearch.TabIndex = 10;
            this.simpleButtonSearch.Text = "Szukaj";
            this.simpleButtonSearch.Click += new System.EventHandler(this.simpleButtonSearch_Click);
            // 
            // dateEditFilterDateTo
            // 
            this.dateEditFilterDateTo.EditValue = null;
            this.dateEditFilterDateTo.Location = new System.Drawing.Point(474, 580);
            this.dateEditFilterDateTo.Name = "dateEditFilterDateTo";
            this.dateEditFilterDateTo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEditFilterDateTo.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dateEditFilterDateTo.Size = new System.Drawing.Size(301, 22);
            this.dateEditFilterDateTo.StyleController = this.layoutControlMain;
            this.dateEditFilterDateTo.TabIndex = 9;
            // 
            // dateEditFilterDateSince
            // 
            this.dateEditFilterDateSince.EditValue = null;
            this.dateEditFilterDateSince.Location = new System.Drawing.Point(193, 580);
            this.dateEditFilterDateSince.Name = "dateEditFilterDateSince";
            this.dateEditFilterDateSince.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEditFilterDateSince.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dateEditFilterDateSince.Size = new System.Drawing.Size(255, 22);
            this.dateEditFilterDateSince.StyleController = this.layoutControlMain;
            this.dateEditFilterDateSince.TabIndex = 8;
            // 
            // simpleButtonShow
            // 
            this.simpleButtonShow.ImageOptions.Image = global::dorvaRel.UI.ERP.Properties.Resources.btn_choose;
            this.simpleButtonShow.Location = new System.Drawing.Point(792, 502);
            this.simpleButtonShow.Name = "simpleButtonShow";
            this.simpleButtonShow.Size = new System.Drawing.Size(192, 34);
            this.simpleButtonShow.StyleController = this.layoutControlMain;
            this.simpleButtonShow.TabIndex = 7;
            this.simpleButtonShow.Text = "Pokaż zaznaczony rekord";
            this.simpleButtonShow.Click += new System.EventHandler(this.simpleButtonShow_Click);
            // 
            // simpleButtonAdd
            // 
            this.simpleButtonAdd.ImageOptions.Image = global::dorvaRel.UI.ERP.Properties.Resources.btn_add;
            this.simpleButtonAdd.Location = new System.Drawing.Point(16, 502);
            this.simpleButtonAdd.Name = "simpleButtonAdd";
            this.simpleButtonAdd.Size = new System.Drawing.Size(104, 34);
            this.simpleButtonAdd.StyleController = this.layoutControlMain;
            this.simpleButtonAdd.TabIndex = 6;
            this.simpleButtonAdd.Text = "Dodaj";
            this.simpleButtonAdd.Click += new System.EventHandler(this.simpleButtonAdd_Click);
            // 
            // simpleButtonDelete
            // 
            this.simpleButtonDelete.ImageOptions.Image = global::dorvaRel.UI.ERP.Properties.Resources.btn_delete;
            this.simpleButtonDelete.Location = new System.Drawing.Point(126, 502);
            this.simpleButtonDelete.Name = "simpleButtonDelete";
            this.simpleButtonDelete.Size = new System.Drawing.Size(104, 34);
            this.simpleButtonDelete.StyleController = this.layoutControlMain;
            this.simpleButtonDelete.TabIndex = 5;
            this.simpleButtonDelete.Text = "Usuń";
            this.simpleButtonDelete.Click += new System.EventHandler(this.simpleButtonDelete_Click);
            // 
            // myXtraGridControlKPIRList
            // 
            this.myXtraGridControlKPIRList.AllowCustomization = true;
            this.myXtraGridControlKPIRList.DataSource = this.zapisKsiegowyKPiRListBindingSource;
            this.myXtraGridControlKPIRList.IMenuStripActionsOwner = null;
            this.myXtraGridControlKPIRList.KeepLookChanges = true;
            this.myXtraGridControlKPIRList.Location = new System.Drawing.Point(16, 35);
            this.myXtraGridControlKPIRList.MainView = this.gridViewKPIRList;
            this.myXtraGridControlKPIRList.Name = "myXtraGridControlKPIRList";
            this.myXtraGridControlKPIRList.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemMemoEditMultiline});
            this.myXtraGridControlKPIRList.Size = new System.Drawing.Size(968, 461);
            this.myXtraGridControlKPIRList.TabIndex = 4;
            this.myXtraGridControlKPIRList.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewKPIRList});
            this.myXtraGridControlKPIRList.Load += new System.EventHandler(this.myXtraGridControlKPIRList_Load);
            // 
            // zapisKsiegowyKPiRListBindingSource
            // 
            this.zapisKsiegowyKPiRListBindingSource.DataSource = typeof(global::dorvaRel.ORM.Models.KsiegaPodatkowa.ZapisKsiegowyKPiRList);
            // 
            // gridViewKPIRList
            // 
            this.gridViewKPIRList.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colLp,
            this.colDataZdarzenia,
            this.colDataZapisu,
            this.colNumerDowoduKsiegowego,
            this.colNumerKSeF,
            this.colKontrahentNazwa,
            this.colKontrahentAdres,
            this.colOpis,
            this.colPrzychodRazem,
            this.colZakupyRazem,
            this.colWydatkiRazem,
            this.colInne,
            this.colKosztyDzialalnosciBR,
            this.colUwagi});
            this.gridViewKPIRList.GridControl = this.myXtraGridControlKPIRList;
            this.gridViewKPIRList.Name = "gridViewKPIRList";
            this.gridViewKPIRList.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewKPIRList.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewKPIRList.OptionsBehavior.AutoPopulateColumns = false;
            this.gridViewKPIRList.OptionsBehavior.Editable = false;
            this.gridViewKPIRList.OptionsBehavior.ReadOnly = true;
            this.gridViewKPIRList.OptionsCustomization.AllowRowSizing = true;
            this.gridViewKPIRList.OptionsMenu.EnableFooterMenu = false;
            this.gridViewKPIRList.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridViewKPIRList.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewKPIRList.OptionsSelection.MultiSelect = true;
            this.gridViewKPIRList.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CheckBoxRowSelect;
            this.gridViewKPIRList.OptionsView.ColumnAutoWidth = false;
            this.gridViewKPIRList.OptionsView.RowAutoHeight = true;
            this.gridViewKPIRList.OptionsView.ShowFooter = true;
            this.gridViewKPIRList.OptionsView.ShowGroupPanel = false;
            this.gridViewKPIRList.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colLp, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.gridViewKPIRList.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridViewKPIRList_FocusedRowChanged);
            // 
            // colLp
            // 
            this.colLp.AppearanceCell.Options.UseTextOptions = true;
            this.colLp.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.colLp.Caption = "Lp";
            this.colLp.FieldName = "Lp";
            this.colLp.Name = "colLp";
            this.colLp.SortMode = DevExpress.XtraGrid.ColumnSortMode.Value;
            this.colLp.Visible = true;
            this.colLp.VisibleIndex = 1;
            this.colLp.Width = 45;
            // 
            // colDataZdarzenia
            // 
            this.colDataZdarzenia.AppearanceCell.Options.UseTextOptions = true;
            this.colDataZdarzenia.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.colDataZdarzenia.Caption = "Data zdarzenia";
            this.colDataZdarzenia.FieldName = "DataZdarzenia";
            this.colDataZdarzenia.Name = "colDataZdarzenia";
            this.colDataZdarzenia.Visible = true;
            this.colDataZdarzenia.VisibleIndex = 2;
            this.colDataZdarzenia.Width = 80;
            // 
            // colDataZapisu
            // 
            this.colDataZapisu.AppearanceCell.Options.UseTextOptions = true;
            this.colDataZapisu.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.colDataZapisu.Caption = "Data zapisu";
            this.colDataZapisu.FieldName = "DataZapisu";
            this.colDataZapisu.Name = "colDataZapisu";
            this.colDataZapisu.Visible = true;
            this.colDataZapisu.VisibleIndex = 3;
            this.colDataZapisu.Width = 80;
            // 
            // colNumerDowoduKsiegowego
            // 
            this.colNumerDowoduKsiegowego.Caption = "Numer dowodu";
            this.colNumerDowoduKsiegowego.FieldName = "NumerDowoduKsiegowego";
            this.colNumerDowoduKsiegowego.Name = "colNumerDowoduKsiegowego";
            this.colNumerDowoduKsiegowego.Visible = true;
            this.colNumerDowoduKsiegowego.VisibleIndex = 5;
            this.colNumerDowoduKsiegowego.Width = 85;
            // 
            // colKontrahentNazwa
            // 
            this.colKontrahentNazwa.Caption = "Kontrahent";
            this.colKontrahentNazwa.ColumnEdit = this.repositoryItemMemoEditMultiline;
            this.colKontrahentNazwa.FieldName = "KontrahentNazwa";
            this.colKontrahentNazwa.Name = "colKontrahentNazwa";
            this.colKontrahentNazwa.Visible = true;
            this.colKontrahentNazwa.VisibleIndex = 6;
            this.colKontrahentNazwa.Width = 115;
            // 
            // repositoryItemMemoEditMultiline
            // 
            this.repositoryItemMemoEditMultiline.Name = "repositoryItemMemoEditMultiline";
            // 
            // colKontrahentAdres
            // 
            this.colKontrahentAdres.Caption = "Adres";
            this.colKontrahentAdres.ColumnEdit = this.repositoryItemMemoEditMultiline;
            this.colKontrahentAdres.FieldName = "KontrahentAdresFull";
            this.colKontrahentAdres.Name = "colKontrahentAdres";
            this.colKontrahentAdres.Visible = true;
            this.colKontrahentAdres.VisibleIndex = 7;
            this.colKontrahentAdres.Width = 115;
            // 
            // colOpis
            // 
            this.colOpis.Caption = "Opis zdarzenia";
            this.colOpis.ColumnEdit = this.repositoryItemMemoEditMultiline;
            this.colOpis.FieldName = "Opis";
            this.colOpis.Name = "colOpis";
            this.colOpis.Visible = true;
            this.colOpis.VisibleIndex = 8;
            this.colOpis.Width = 150;
            // 
            // colPrzychodRazem
            // 
            this.colPrzychodRazem.AppearanceCell.Options.UseTextOptions = true;
            this.colPrzychodRazem.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.colPrzychodRazem.Caption = "Przychody (razem)";
            this.colPrzychodRazem.FieldName = "PrzychodRazem";
            this.colPrzychodRazem.Name = "colPrzychodRazem";
            this.colPrzychodRazem.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "PrzychodRazem", "{0:N2}")});
            this.colPrzychodRazem.Visible = true;
            this.colPrzychodRazem.VisibleIndex = 9;
            this.colPrzychodRazem.Width = 85;
            // 
            // colZakupyRazem
            // 
            this.colZakupyRazem.AppearanceCell.Options.UseTextOptions = true;
            this.colZakupyRazem.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.colZakupyRazem.Caption = "Zakupy (razem)";
            this.colZakupyRazem.FieldName = "ZakupyRazem";
            this.colZakupyRazem.Name = "colZakupyRazem";
            this.colZakupyRazem.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "ZakupyRazem", "{0:N2}")});
            this.colZakupyRazem.Visible = true;
            this.colZakupyRazem.VisibleIndex = 10;
            // 
            // colWydatkiRazem
            // 
            this.colWydatkiRazem.AppearanceCell.Options.UseTextOptions = true;
            this.colWydatkiRazem.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.colWydatkiRazem.Caption = "Wydatki (razem)";
            this.colWydatkiRazem.FieldName = "WydatkiRazem";
            this.colWydatkiRazem.Name = "colWydatkiRazem";
            this.colWydatkiRazem.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "WydatkiRazem", "{0:N2}")});
            this.colWydatkiRazem.Visible = true;
            this.colWydatkiRazem.VisibleIndex = 11;
            // 
            // colInne
            // 
            this.colInne.FieldName = "Inne";
            this.colInne.Name = "colInne";
            this.colInne.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "Inne", "{0:N2}")});
            this.colInne.Visible = true;
            this.colInne.VisibleIndex = 12;
            // 
            // colKosztyDzialalnosciBR
            // 
            this.colKosztyDzialalnosciBR.Caption = "Koszty BR";
            this.colKosztyDzialalnosciBR.FieldName = "KosztyDzialalnosciBR";
            this.colKosztyDzialalnosciBR.Name = "colKosztyDzialalnosciBR";
            this.colKosztyDzialalnosciBR.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "KosztyDzialalnosciBR", "{0:N2}")});
            this.colKosztyDzialalnosciBR.Visible = true;
            this.colKosztyDzialalnosciBR.VisibleIndex = 13;
            // 
            // colUwagi
            // 
            this.colUwagi.AppearanceCell.Options.UseTextOptions = true;
            this.colUwagi.AppearanceCell.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.colUwagi.Caption = "Uwagi";
            this.colUwagi.ColumnEdit = this.repositoryItemMemoEditMultiline;
            this.colUwagi.FieldName = "Uwagi";
            this.colUwagi.Name = "colUwagi";
            this.colUwagi.Visible = true;
            this.colUwagi.VisibleIndex = 14;
            this.colUwagi.Width = 115;
            // 
            // layoutControlGroupMain
            // 
            this.layoutControlGroupMain.CustomizationFormText = "Okno";
            this.layoutControlGroupMain.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroupMain.GroupBordersVisible = false;
            this.layoutControlGroupMain.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemGrid,
            this.layoutControlItemDelete,
            this.layoutControlItemAdd,
            this.emptySpaceItem1,
            this.layoutControlItemShowRecord,
            this.layoutControlGroupFiltr,
            this.layoutControlItemExport,
            this.layoutControlItemWydruk,
            this.layoutControlItemActions});
            this.layoutControlGroupMain.Name = "layoutControlGroupMain";
            this.layoutControlGroupMain.Size = new System.Drawing.Size(1000, 700);
            this.layoutControlGroupMain.Text = "Okno";
            this.layoutControlGroupMain.TextVisible = false;
            // 
            // layoutControlItemGrid
            // 
            this.layoutControlItemGrid.Control = this.myXtraGridControlKPIRList;
            this.layoutControlItemGrid.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItemGrid.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemGrid.Name = "layoutControlItemGrid";
            this.layoutControlItemGrid.Size = new System.Drawing.Size(974, 486);
            this.layoutControlItemGrid.Text = "Lista zapisów księgowych";
            this.layoutControlItemGrid.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItemGrid.TextSize = new System.Drawing.Size(145, 16);
            // 
            // layoutControlItemDelete
            // 
            this.layoutControlItemDelete.Control = this.simpleButtonDelete;
            this.layoutControlItemDelete.CustomizationFormText = "Usuń";
            this.layoutControlItemDelete.Location = new System.Drawing.Point(110, 486);
            this.layoutControlItemDelete.Name = "layoutControlItemDelete";
            this.layoutControlItemDelete.Size = new System.Drawing.Size(110, 40);
            this.layoutControlItemDelete.Text = "Usuń";
            this.layoutControlItemDelete.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemDelete.TextVisible = false;
            // 
            // layoutControlItemAdd
            // 
            this.layoutControlItemAdd.Control = this.simpleButtonAdd;
            this.layoutControlItemAdd.CustomizationFormText = "layoutControlItem3";
            this.layoutControlItemAdd.Location = new System.Drawing.Point(0, 486);
            this.layoutControlItemAdd.Name = "layoutControlItemAdd";
            this.layoutControlItemAdd.Size = new System.Drawing.Size(110, 40);
            this.layoutControlItemAdd.Text = "Dodaj";
            this.layoutControlItemAdd.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemAdd.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            this.emptySpaceItem1.Location = new System.Drawing.Point(220, 486);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(160, 40);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItemShowRecord
            // 
            this.layoutControlItemShowRecord.Control = this.simpleButtonShow;
            this.layoutControlItemShowRecord.CustomizationFormText = "layoutControlItem4";
            this.layoutControlItemShowRecord.Location = new System.Drawing.Point(776, 486);
            this.layoutControlItemShowRecord.Name = "layoutControlItemShowRecord";
            this.layoutControlItemShowRecord.Size = new System.Drawing.Size(198, 40);
            this.layoutControlItemShowRecord.Text = "Pokaż";
            this.layoutControlItemShowRecord.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemShowRecord.TextVisible = false;
            // 
            // layoutControlGroupFiltr
            // 
            this.layoutControlGroupFiltr.CustomizationFormText = "Filtr";
            this.layoutControlGroupFiltr.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemDateSince,
            this.layoutControlItemSearchButton,
            this.emptySpaceItem2,
            this.layoutControlItemDateTo,
            this.layoutControlItem2,
            this.layoutControlItemKontrahent,
            this.layoutControlItemByOkres,
            this.layoutControlItemByKontrahent,
            this.layoutControlItemByKontrahentNazwa,
            this.layoutControlItem1,
            this.emptySpaceItem3});
            this.layoutControlGroupFiltr.Location = new System.Drawing.Point(0, 526);
            this.layoutControlGroupFiltr.Name = "layoutControlGroupFiltr";
            this.layoutControlGroupFiltr.Size = new System.Drawing.Size(974, 148);
            this.layoutControlGroupFiltr.Text = "Filtr";
            // 
            // layoutControlItemDateSince
            // 
            this.layoutControlItemDateSince.Control = this.dateEditFilterDateSince;
            this.layoutControlItemDateSince.CustomizationFormText = "Data początkowa";
            this.layoutControlItemDateSince.Location = new System.Drawing.Point(141, 0);
            this.layoutControlItemDateSince.Name = "layoutControlItemDateSince";
            this.layoutControlItemDateSince.Size = new System.Drawing.Size(282, 28);
            this.layoutControlItemDateSince.Text = "Od";
            this.layoutControlItemDateSince.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.layoutControlItemDateSince.TextSize = new System.Drawing.Size(16, 16);
            this.layoutControlItemDateSince.TextToControlDistance = 5;
            // 
            // layoutControlItemSearchButton
            // 
            this.layoutControlItemSearchButton.Control = this.simpleButtonSearch;
            this.layoutControlItemSearchButton.CustomizationFormText = "layoutControlItem4";
            this.layoutControlItemSearchButton.Location = new System.Drawing.Point(793, 33);
            this.layoutControlItemSearchButton.Name = "layoutControlItemSearchButton";
            this.layoutControlItemSearchButton.Size = new System.Drawing.Size(151, 52);
            this.layoutControlItemSearchButton.Text = "Liczba pozycji: 0";
            this.layoutControlItemSearchButton.TextLocation = DevExpress.Utils.Locations.Bottom;
            this.layoutControlItemSearchButton.TextSize = new System.Drawing.Size(145, 16);
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            this.emptySpaceItem2.CustomizationFormText = "emptySpaceItem2";
            this.emptySpaceItem2.Location = new System.Drawing.Point(750, 0);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(43, 95);
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItemDateTo
            // 
            this.layoutControlItemDateTo.Control = this.dateEditFilterDateTo;
            this.layoutControlItemDateTo.CustomizationFormText = "Data końcowa";
            this.layoutControlItemDateTo.Location = new System.Drawing.Point(423, 0);
            this.layoutControlItemDateTo.Name = "layoutControlItemDateTo";
            this.layoutControlItemDateTo.Size = new System.Drawing.Size(327, 28);
            this.layoutControlItemDateTo.Text = "Do";
            this.layoutControlItemDateTo.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.layoutControlItemDateTo.TextSize = new System.Drawing.Size(15, 16);
            this.layoutControlItemDateTo.TextToControlDistance = 5;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.simpleButtonClear;
            this.layoutControlItem2.CustomizationFormText = "layoutControlItem2";
            this.layoutControlItem2.Location = new System.Drawing.Point(793, 0);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(151, 33);
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextVisible = false;
            // 
            // layoutControlItemKontrahent
            // 
            this.layoutControlItemKontrahent.Control = this.xtraUserControlKontrahentChooser1;
            this.layoutControlItemKontrahent.CustomizationFormText = "layoutControlItem2";
            this.layoutControlItemKontrahent.Location = new System.Drawing.Point(141, 28);
            this.layoutControlItemKontrahent.Name = "layoutControlItemKontrahent";
            this.layoutControlItemKontrahent.Size = new System.Drawing.Size(609, 39);
            this.layoutControlItemKontrahent.Text = "Kontrahent";
            this.layoutControlItemKontrahent.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemKontrahent.TextVisible = false;
            // 
            // layoutControlItemByOkres
            // 
            this.layoutControlItemByOkres.Control = this.checkEditByDate;
            this.layoutControlItemByOkres.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemByOkres.Name = "layoutControlItemByOkres";
            this.layoutControlItemByOkres.Size = new System.Drawing.Size(141, 26);
            this.layoutControlItemByOkres.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemByOkres.TextVisible = false;
            // 
            // layoutControlItemByKontrahent
            // 
            this.layoutControlItemByKontrahent.Control = this.checkEditByKontrahent;
            this.layoutControlItemByKontrahent.Location = new System.Drawing.Point(0, 26);
            this.layoutControlItemByKontrahent.Name = "layoutControlItemByKontrahent";
            this.layoutControlItemByKontrahent.Size = new System.Drawing.Size(141, 26);
            this.layoutControlItemByKontrahent.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemByKontrahent.TextVisible = false;
            // 
            // layoutControlItemByKontrahentNazwa
            // 
            this.layoutControlItemByKontrahentNazwa.Control = this.textEditKontrahentNazwa;
            this.layoutControlItemByKontrahentNazwa.Location = new System.Drawing.Point(141, 67);
            this.layoutControlItemByKontrahentNazwa.Name = "layoutControlItemByKontrahentNazwa";
            this.layoutControlItemByKontrahentNazwa.Size = new System.Drawing.Size(609, 28);
            this.layoutControlItemByKontrahentNazwa.Text = "Kontrahent (nazwa)";
            this.layoutControlItemByKontrahentNazwa.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemByKontrahentNazwa.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.checkEditByKontrahentNazwa;
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 52);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(141, 43);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // emptySpaceItem3
            // 
            this.emptySpaceItem3.AllowHotTrack = false;
            this.emptySpaceItem3.Location = new System.Drawing.Point(793, 85);
            this.emptySpaceItem3.Name = "emptySpaceItem3";
            this.emptySpaceItem3.Size = new System.Drawing.Size(151, 10);
            this.emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItemExport
            // 
            this.layoutControlItemExport.Control = this.simpleButtonExport;
            this.layoutControlItemExport.Location = new System.Drawing.Point(541, 486);
            this.layoutControlItemExport.Name = "layoutControlItemExport";
            this.layoutControlItemExport.Size = new System.Drawing.Size(116, 40);
            this.layoutControlItemExport.Text = "Eksport";
            this.layoutControlItemExport.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemExport.TextVisible = false;
            // 
            // layoutControlItemWydruk
            // 
            this.layoutControlItemWydruk.Control = this.dropDownButtonPrint;
            this.layoutControlItemWydruk.Location = new System.Drawing.Point(657, 486);
            this.layoutControlItemWydruk.Name = "layoutControlItemWydruk";
            this.layoutControlItemWydruk.Size = new System.Drawing.Size(119, 40);
            this.layoutControlItemWydruk.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemWydruk.TextVisible = false;
            // 
            // layoutControlItemActions
            // 
            this.layoutControlItemActions.Control = this.dropDownButtonActions;
            this.layoutControlItemActions.Location = new System.Drawing.Point(380, 486);
            this.layoutControlItemActions.Name = "layoutControlItemActions";
            this.layoutControlItemActions.Size = new System.Drawing.Size(161, 40);
            this.layoutControlItemActions.Text = "Polecenia";
            this.layoutControlItemActions.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemActions.TextVisible = false;
            // 
            // colNumerKSeF
            // 
            this.colNumerKSeF.Caption = "Numer KSeF";
            this.colNumerKSeF.FieldName = "NumerKSeF";
            this.colNumerKSeF.Name = "colNumerKSeF";
            this.colNumerKSeF.Visible = true;
            this.colNumerKSeF.VisibleIndex = 4;
            // 
            // XtraUserControlKPIRList
            // 
            this.Controls.Add(this.layoutControlMain);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "XtraUserControlKPIRList";
            this.Size = new System.Drawing.Size(1000, 700);
            this.Load += new System.EventHandler(this.XtraUserControlKPIRList_Load);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).EndInit();
            this.layoutControlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuActions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditByKontrahentNazwa.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditKontrahentNazwa.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuPrint)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditByKontrahent.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditByDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFilterDateTo.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFilterDateTo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFilterDateSince.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFilterDateSince.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.myXtraGridControlKPIRList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.zapisKsiegowyKPiRListBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewKPIRList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEditMultiline)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDelete)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemAdd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemShowRecord)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupFiltr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDateSince)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemSearchButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDateTo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemKontrahent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemByOkres)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemByKontrahent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemByKontrahentNazwa)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemExport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemWydruk)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemActions)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DevExpress.XtraLayout.LayoutControl layoutControlMain;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupMain;
        private MyXtraGridControl myXtraGridControlKPIRList;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemGrid;
        private System.Windows.Forms.BindingSource zapisKsiegowyKPiRListBindingSource;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewKPIRList;
        private DevExpress.XtraGrid.Columns.GridColumn colLp;
        private DevExpress.XtraGrid.Columns.GridColumn colDataZdarzenia;
        private DevExpress.XtraGrid.Columns.GridColumn colDataZapisu;
        private DevExpress.XtraGrid.Columns.GridColumn colNumerDowoduKsiegowego;
        private DevExpress.XtraGrid.Columns.GridColumn colKontrahentNazwa;
        private DevExpress.XtraGrid.Columns.GridColumn colOpis;
        private DevExpress.XtraGrid.Columns.GridColumn colPrzychodRazem;
        private DevExpress.XtraGrid.Columns.GridColumn colZakupyRazem;
        private DevExpress.XtraGrid.Columns.GridColumn colWydatkiRazem;
        private DevExpress.XtraEditors.SimpleButton simpleButtonAdd;
        private DevExpress.XtraEditors.SimpleButton simpleButtonDelete;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemDelete;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemAdd;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraEditors.SimpleButton simpleButtonShow;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemShowRecord;
        private DevExpress.XtraEditors.DateEdit dateEditFilterDateSince;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupFiltr;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemDateSince;
        private DevExpress.XtraEditors.SimpleButton simpleButtonSearch;
        private DevExpress.XtraEditors.DateEdit dateEditFilterDateTo;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemDateTo;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemSearchButton;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private dorvaRel.UI.ERP.Kontrahenci.XtraUserControlKontrahentChooser xtraUserControlKontrahentChooser1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemKontrahent;
        private DevExpress.XtraEditors.SimpleButton simpleButtonClear;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraGrid.Columns.GridColumn colKontrahentAdres;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit repositoryItemMemoEditMultiline;
        private DevExpress.XtraGrid.Columns.GridColumn colInne;
        private DevExpress.XtraGrid.Columns.GridColumn colUwagi;
        private DevExpress.XtraGrid.Columns.GridColumn colKosztyDzialalnosciBR;
        private DevExpress.XtraEditors.SimpleButton simpleButtonExport;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemExport;
        private DevExpress.XtraEditors.CheckEdit checkEditByDate;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemByOkres;
        private DevExpress.XtraEditors.CheckEdit checkEditByKontrahent;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemByKontrahent;
        private DevExpress.XtraEditors.DropDownButton dropDownButtonPrint;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemWydruk;
        private DevExpress.XtraBars.PopupMenu popupMenuPrint;
        private DevExpress.XtraBars.BarButtonItem barButtonItemPrintKPIR;
        private DevExpress.XtraBars.BarButtonItem barButtonItemPrintKPIR2017;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraEditors.CheckEdit checkEditByKontrahentNazwa;
        private DevExpress.XtraEditors.TextEdit textEditKontrahentNazwa;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemByKontrahentNazwa;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;
        private DevExpress.XtraBars.BarButtonItem barButtonItemPrintKPIR2026;
        private DevExpress.XtraEditors.DropDownButton dropDownButtonActions;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemActions;
        private DevExpress.XtraBars.PopupMenu popupMenuActions;
        private DevExpress.XtraBars.BarSubItem barSubItemKSeF;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private DevExpress.XtraBars.BarButtonItem barButtonItemKSeFUzupelnijNumeryKSeF;
        private DevExpress.XtraGrid.Columns.GridColumn colNumerKSeF;
    }
}
