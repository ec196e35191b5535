namespace dorvaRel.UI.ERP.Magazyn
{
    partial class XtraUserControlCennik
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
            this.checkEditPrzeliczajKwoty = new DevExpress.XtraEditors.CheckEdit();
            this.checkButtonEdit = new DevExpress.XtraEditors.CheckButton();
            this.simpleButtonWydruk = new DevExpress.XtraEditors.SimpleButton();
            this.lookUpEditRodzajCennika = new DevExpress.XtraEditors.LookUpEdit();
            this.myXtraGridControlCennikList = new dorvaRel.UI.MyXtraGridControl();
            this.cennikListBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.gridViewCennikList = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colAsortymentNazwa = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colJednostkaMiaryId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditJednostkaMiary = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colCenaNetto = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colStawkaVatSprzedazId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditStawkaVatSprzedaz = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colCenaBrutto = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDataAktualizacji = new DevExpress.XtraGrid.Columns.GridColumn();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemCennikLista = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemRodzajCennika = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemPrzeliczajKwoty = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).BeginInit();
            this.layoutControlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditPrzeliczajKwoty.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditRodzajCennika.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.myXtraGridControlCennikList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cennikListBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewCennikList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditJednostkaMiary)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditStawkaVatSprzedaz)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemCennikLista)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemRodzajCennika)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPrzeliczajKwoty)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControlMain
            // 
            this.layoutControlMain.AllowCustomization = false;
            this.layoutControlMain.Controls.Add(this.checkEditPrzeliczajKwoty);
            this.layoutControlMain.Controls.Add(this.checkButtonEdit);
            this.layoutControlMain.Controls.Add(this.simpleButtonWydruk);
            this.layoutControlMain.Controls.Add(this.lookUpEditRodzajCennika);
            this.layoutControlMain.Controls.Add(this.myXtraGridControlCennikList);
            this.layoutControlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControlMain.Location = new System.Drawing.Point(0, 0);
            this.layoutControlMain.Name = "layoutControlMain";
            this.layoutControlMain.Root = this.layoutControlGroup1;
            this.layoutControlMain.Size = new System.Drawing.Size(453, 293);
            this.layoutControlMain.TabIndex = 0;
            this.layoutControlMain.Text = "layoutControl1";
            // 
            // checkEditPrzeliczajKwoty
            // 
            this.checkEditPrzeliczajKwoty.Location = new System.Drawing.Point(108, 262);
            this.checkEditPrzeliczajKwoty.Name = "checkEditPrzeliczajKwoty";
            this.checkEditPrzeliczajKwoty.Properties.Caption = "Przeliczaj ceny netto-brutto";
            this.checkEditPrzeliczajKwoty.Size = new System.Drawing.Size(161, 19);
            this.checkEditPrzeliczajKwoty.StyleController = this.layoutControlMain;
            this.checkEditPrzeliczajKwoty.TabIndex = 9;
            // 
            // checkButtonEdit
            // 
            this.checkButtonEdit.ImageOptions.Image = global::dorvaRel.UI.ERP.Properties.Resources.btn_edit;
            this.checkButtonEdit.Location = new System.Drawing.Point(12, 249);
            this.checkButtonEdit.Name = "checkButtonEdit";
            this.checkButtonEdit.Size = new System.Drawing.Size(92, 32);
            this.checkButtonEdit.StyleController = this.layoutControlMain;
            this.checkButtonEdit.TabIndex = 8;
            this.checkButtonEdit.Text = "Edytuj";
            this.checkButtonEdit.CheckedChanged += new System.EventHandler(this.checkButtonEdit_CheckedChanged);
            // 
            // simpleButtonWydruk
            // 
            this.simpleButtonWydruk.ImageOptions.Image = global::dorvaRel.UI.ERP.Properties.Resources.btn_print;
            this.simpleButtonWydruk.Location = new System.Drawing.Point(364, 249);
            this.simpleButtonWydruk.Name = "simpleButtonWydruk";
            this.simpleButtonWydruk.Size = new System.Drawing.Size(77, 32);
            this.simpleButtonWydruk.StyleController = this.layoutControlMain;
            this.simpleButtonWydruk.TabIndex = 7;
            this.simpleButtonWydruk.Text = "Wydruk";
            this.simpleButtonWydruk.Click += new System.EventHandler(this.simpleButtonWydruk_Click);
            // 
            // lookUpEditRodzajCennika
            // 
            this.lookUpEditRodzajCennika.Location = new System.Drawing.Point(12, 28);
            this.lookUpEditRodzajCennika.Name = "lookUpEditRodzajCennika";
            this.lookUpEditRodzajCennika.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookUpEditRodzajCennika.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Wartosc", "Nazwa cennika")});
            this.lookUpEditRodzajCennika.Properties.NullText = "";
            this.lookUpEditRodzajCennika.Properties.NullValuePrompt = "Wybierz cennik";
            this.lookUpEditRodzajCennika.Size = new System.Drawing.Size(429, 20);
            this.lookUpEditRodzajCennika.StyleController = this.layoutControlMain;
            this.lookUpEditRodzajCennika.TabIndex = 6;
            this.lookUpEditRodzajCennika.EditValueChanged += new System.EventHandler(this.lookUpEditRodzajCennika_EditValueChanged);
            this.lookUpEditRodzajCennika.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.lookUpEditRodzajCennika_EditValueChanging);
            // 
            // myXtraGridControlCennikList
            // 
            this.myXtraGridControlCennikList.AllowCustomization = false;
            this.myXtraGridControlCennikList.DataSource = this.cennikListBindingSource;
            this.myXtraGridControlCennikList.IMenuStripActionsOwner = null;
            this.myXtraGridControlCennikList.KeepLookChanges = true;
            this.myXtraGridControlCennikList.Location = new System.Drawing.Point(12, 52);
            this.myXtraGridControlCennikList.MainView = this.gridViewCennikList;
            this.myXtraGridControlCennikList.Name = "myXtraGridControlCennikList";
            this.myXtraGridControlCennikList.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemLookUpEditJednostkaMiary,
            this.repositoryItemLookUpEditStawkaVatSprzedaz});
            this.myXtraGridControlCennikList.Size = new System.Drawing.Size(429, 193);
            this.myXtraGridControlCennikList.TabIndex = 4;
            this.myXtraGridControlCennikList.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewCennikList});
            this.myXtraGridControlCennikList.Validating += new System.ComponentModel.CancelEventHandler(this.myXtraGridControlCennikList_Validating);
            // 
            // cennikListBindingSource
            // 
            this.cennikListBindingSource.DataSource = typeof(dorvaRel.ORM.Models.Cennik.CennikList);
            // 
            // gridViewCennikList
            // 
            this.gridViewCennikList.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colAsortymentNazwa,
            this.colJednostkaMiaryId,
            this.colCenaNetto,
            this.colStawkaVatSprzedazId,
            this.colCenaBrutto,
            this.colDataAktualizacji});
            this.gridViewCennikList.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridViewCennikList.GridControl = this.myXtraGridControlCennikList;
            this.gridViewCennikList.Name = "gridViewCennikList";
            this.gridViewCennikList.OptionsBehavior.Editable = false;
            this.gridViewCennikList.OptionsBehavior.ReadOnly = true;
            this.gridViewCennikList.OptionsMenu.EnableColumnMenu = false;
            this.gridViewCennikList.OptionsMenu.EnableFooterMenu = false;
            this.gridViewCennikList.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridViewCennikList.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewCennikList.OptionsView.ShowGroupPanel = false;
            this.gridViewCennikList.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridViewCennikList_CellValueChanged);
            this.gridViewCennikList.ValidateRow += new DevExpress.XtraGrid.Views.Base.ValidateRowEventHandler(this.gridViewCennikList_ValidateRow);
            this.gridViewCennikList.RowUpdated += new DevExpress.XtraGrid.Views.Base.RowObjectEventHandler(this.gridViewCennikList_RowUpdated);
            // 
            // colAsortymentNazwa
            // 
            this.colAsortymentNazwa.Caption = "Nazwa";
            this.colAsortymentNazwa.FieldName = "AsortymentNazwa";
            this.colAsortymentNazwa.Name = "colAsortymentNazwa";
            this.colAsortymentNazwa.OptionsColumn.AllowEdit = false;
            this.colAsortymentNazwa.OptionsColumn.ReadOnly = true;
            this.colAsortymentNazwa.Visible = true;
            this.colAsortymentNazwa.VisibleIndex = 0;
            this.colAsortymentNazwa.Width = 134;
            // 
            // colJednostkaMiaryId
            // 
            this.colJednostkaMiaryId.Caption = "Jm";
            this.colJednostkaMiaryId.ColumnEdit = this.repositoryItemLookUpEditJednostkaMiary;
            this.colJednostkaMiaryId.FieldName = "JednostkaMiaryId";
            this.colJednostkaMiaryId.Name = "colJednostkaMiaryId";
            this.colJednostkaMiaryId.Visible = true;
            this.colJednostkaMiaryId.VisibleIndex = 1;
            this.colJednostkaMiaryId.Width = 33;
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
            // colCenaNetto
            // 
            this.colCenaNetto.Caption = "Cena netto";
            this.colCenaNetto.FieldName = "CenaNetto";
            this.colCenaNetto.Name = "colCenaNetto";
            this.colCenaNetto.Visible = true;
            this.colCenaNetto.VisibleIndex = 2;
            this.colCenaNetto.Width = 60;
            // 
            // colStawkaVatSprzedazId
            // 
            this.colStawkaVatSprzedazId.Caption = "Stawka VAT";
            this.colStawkaVatSprzedazId.ColumnEdit = this.repositoryItemLookUpEditStawkaVatSprzedaz;
            this.colStawkaVatSprzedazId.FieldName = "StawkaVatSprzedazId";
            this.colStawkaVatSprzedazId.Name = "colStawkaVatSprzedazId";
            this.colStawkaVatSprzedazId.OptionsColumn.AllowEdit = false;
            this.colStawkaVatSprzedazId.OptionsColumn.ReadOnly = true;
            this.colStawkaVatSprzedazId.Visible = true;
            this.colStawkaVatSprzedazId.VisibleIndex = 3;
            this.colStawkaVatSprzedazId.Width = 60;
            // 
            // repositoryItemLookUpEditStawkaVatSprzedaz
            // 
            this.repositoryItemLookUpEditStawkaVatSprzedaz.AutoHeight = false;
            this.repositoryItemLookUpEditStawkaVatSprzedaz.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemLookUpEditStawkaVatSprzedaz.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Wartosc", "Stawka VAT - sprzedaż")});
            this.repositoryItemLookUpEditStawkaVatSprzedaz.Name = "repositoryItemLookUpEditStawkaVatSprzedaz";
            this.repositoryItemLookUpEditStawkaVatSprzedaz.NullText = "(Nieokreślono)";
            this.repositoryItemLookUpEditStawkaVatSprzedaz.ReadOnly = true;
            // 
            // colCenaBrutto
            // 
            this.colCenaBrutto.Caption = "Cena brutto";
            this.colCenaBrutto.FieldName = "CenaBrutto";
            this.colCenaBrutto.Name = "colCenaBrutto";
            this.colCenaBrutto.Visible = true;
            this.colCenaBrutto.VisibleIndex = 4;
            this.colCenaBrutto.Width = 57;
            // 
            // colDataAktualizacji
            // 
            this.colDataAktualizacji.Caption = "Data aktualizacji";
            this.colDataAktualizacji.FieldName = "DataAktualizacji";
            this.colDataAktualizacji.Name = "colDataAktualizacji";
            this.colDataAktualizacji.OptionsColumn.AllowEdit = false;
            this.colDataAktualizacji.OptionsColumn.ReadOnly = true;
            this.colDataAktualizacji.Visible = true;
            this.colDataAktualizacji.VisibleIndex = 5;
            this.colDataAktualizacji.Width = 67;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemCennikLista,
            this.layoutControlItemRodzajCennika,
            this.layoutControlItem1,
            this.emptySpaceItem1,
            this.layoutControlItem2,
            this.layoutControlItemPrzeliczajKwoty,
            this.emptySpaceItem2});
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new System.Drawing.Size(453, 293);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItemCennikLista
            // 
            this.layoutControlItemCennikLista.Control = this.myXtraGridControlCennikList;
            this.layoutControlItemCennikLista.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItemCennikLista.Location = new System.Drawing.Point(0, 40);
            this.layoutControlItemCennikLista.Name = "layoutControlItemCennikLista";
            this.layoutControlItemCennikLista.Size = new System.Drawing.Size(433, 197);
            this.layoutControlItemCennikLista.Text = "Cennik lista";
            this.layoutControlItemCennikLista.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItemCennikLista.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemCennikLista.TextVisible = false;
            // 
            // layoutControlItemRodzajCennika
            // 
            this.layoutControlItemRodzajCennika.Control = this.lookUpEditRodzajCennika;
            this.layoutControlItemRodzajCennika.CustomizationFormText = "Rodzaj słownika";
            this.layoutControlItemRodzajCennika.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemRodzajCennika.Name = "layoutControlItemRodzajCennika";
            this.layoutControlItemRodzajCennika.Size = new System.Drawing.Size(433, 40);
            this.layoutControlItemRodzajCennika.Text = "Cenniki asortymentu";
            this.layoutControlItemRodzajCennika.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItemRodzajCennika.TextSize = new System.Drawing.Size(98, 13);
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.simpleButtonWydruk;
            this.layoutControlItem1.Location = new System.Drawing.Point(352, 237);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(81, 36);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(261, 237);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(91, 36);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.checkButtonEdit;
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 237);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(96, 36);
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextVisible = false;
            // 
            // layoutControlItemPrzeliczajKwoty
            // 
            this.layoutControlItemPrzeliczajKwoty.Control = this.checkEditPrzeliczajKwoty;
            this.layoutControlItemPrzeliczajKwoty.ControlAlignment = System.Drawing.ContentAlignment.BottomLeft;
            this.layoutControlItemPrzeliczajKwoty.Location = new System.Drawing.Point(96, 250);
            this.layoutControlItemPrzeliczajKwoty.Name = "layoutControlItemPrzeliczajKwoty";
            this.layoutControlItemPrzeliczajKwoty.Size = new System.Drawing.Size(165, 23);
            this.layoutControlItemPrzeliczajKwoty.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemPrzeliczajKwoty.TextVisible = false;
            this.layoutControlItemPrzeliczajKwoty.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            this.emptySpaceItem2.Location = new System.Drawing.Point(96, 237);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(165, 13);
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // XtraUserControlCennik
            // 
            this.Controls.Add(this.layoutControlMain);
            this.Name = "XtraUserControlCennik";
            this.Size = new System.Drawing.Size(453, 293);
            this.Load += new System.EventHandler(this.XtraUserControlCennik_Load);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).EndInit();
            this.layoutControlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkEditPrzeliczajKwoty.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditRodzajCennika.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.myXtraGridControlCennikList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cennikListBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewCennikList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditJednostkaMiary)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditStawkaVatSprzedaz)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemCennikLista)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemRodzajCennika)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPrzeliczajKwoty)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraLayout.LayoutControl layoutControlMain;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private MyXtraGridControl myXtraGridControlCennikList;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewCennikList;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemCennikLista;
        private System.Windows.Forms.BindingSource cennikListBindingSource;
        private DevExpress.XtraGrid.Columns.GridColumn colAsortymentNazwa;
        private DevExpress.XtraGrid.Columns.GridColumn colJednostkaMiaryId;
        private DevExpress.XtraGrid.Columns.GridColumn colCenaNetto;
        private DevExpress.XtraGrid.Columns.GridColumn colCenaBrutto;
        private DevExpress.XtraGrid.Columns.GridColumn colDataAktualizacji;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditJednostkaMiary;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditRodzajCennika;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemRodzajCennika;
        private DevExpress.XtraEditors.SimpleButton simpleButtonWydruk;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraEditors.CheckButton checkButtonEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraEditors.CheckEdit checkEditPrzeliczajKwoty;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemPrzeliczajKwoty;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;

        private DevExpress.XtraGrid.Columns.GridColumn colStawkaVatSprzedazId;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditStawkaVatSprzedaz;
    }
}
