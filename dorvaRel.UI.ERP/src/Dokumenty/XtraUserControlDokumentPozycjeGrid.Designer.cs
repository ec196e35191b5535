namespace dorvaRel.UI.ERP.Dokumenty
{
    partial class XtraUserControlDokumentPozycjeGrid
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
            this.components = new System.ComponentModel.Container();
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions1 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject4 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions2 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject5 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject6 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject7 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject8 = new DevExpress.Utils.SerializableAppearanceObject();
            this.myXtraGridControlDokumentPozycjaList = new MyXtraGridControl();
            this.bindingSourceDokumentPozycje = new System.Windows.Forms.BindingSource(this.components);
            this.gridViewDokumentPozycje = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colNazwa = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemButtonEditNazwa = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.colAsortymentId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPKWIU = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMagazynZrodlowyId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditMagazynId = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colJednostkaMiary = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditJednostkaMiary = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colIlosc = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCenaNabycia = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCenaNetto = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colStawkaVat = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditStawkaVat = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colCenaBrutto = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colWartoscNetto = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colWartoscBrutto = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnDelete = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEditDelete = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.myXtraGridControlDokumentPozycjaList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceDokumentPozycje)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewDokumentPozycje)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEditNazwa)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditMagazynId)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditJednostkaMiary)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditStawkaVat)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditDelete)).BeginInit();
            this.SuspendLayout();
            // 
            // myXtraGridControlDokumentPozycjaList
            // 
            this.myXtraGridControlDokumentPozycjaList.AllowCustomization = false;
            this.myXtraGridControlDokumentPozycjaList.DataSource = this.bindingSourceDokumentPozycje;
            this.myXtraGridControlDokumentPozycjaList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myXtraGridControlDokumentPozycjaList.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.myXtraGridControlDokumentPozycjaList.IMenuStripActionsOwner = null;
            this.myXtraGridControlDokumentPozycjaList.KeepLookChanges = false;
            this.myXtraGridControlDokumentPozycjaList.Location = new System.Drawing.Point(0, 0);
            this.myXtraGridControlDokumentPozycjaList.MainView = this.gridViewDokumentPozycje;
            this.myXtraGridControlDokumentPozycjaList.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.myXtraGridControlDokumentPozycjaList.Name = "myXtraGridControlDokumentPozycjaList";
            this.myXtraGridControlDokumentPozycjaList.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEditDelete,
            this.repositoryItemLookUpEditJednostkaMiary,
            this.repositoryItemLookUpEditStawkaVat,
            this.repositoryItemButtonEditNazwa,
            this.repositoryItemLookUpEditMagazynId});
            this.myXtraGridControlDokumentPozycjaList.Size = new System.Drawing.Size(667, 122);
            this.myXtraGridControlDokumentPozycjaList.TabIndex = 5;
            this.myXtraGridControlDokumentPozycjaList.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewDokumentPozycje});
            // 
            // bindingSourceDokumentPozycje
            // 
            this.bindingSourceDokumentPozycje.DataSource = typeof(dorvaRel.ORM.Models.Dokumenty.DokumentPozycja);
            // 
            // gridViewDokumentPozycje
            // 
            this.gridViewDokumentPozycje.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colNazwa,
            this.colAsortymentId,
            this.colPKWIU,
            this.colMagazynZrodlowyId,
            this.colJednostkaMiary,
            this.colIlosc,
            this.colCenaNabycia,
            this.colCenaNetto,
            this.colStawkaVat,
            this.colCenaBrutto,
            this.colWartoscNetto,
            this.colWartoscBrutto,
            this.gridColumnDelete});
            this.gridViewDokumentPozycje.GridControl = this.myXtraGridControlDokumentPozycjaList;
            this.gridViewDokumentPozycje.Name = "gridViewDokumentPozycje";
            this.gridViewDokumentPozycje.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewDokumentPozycje.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewDokumentPozycje.OptionsBehavior.AutoPopulateColumns = false;
            this.gridViewDokumentPozycje.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseUp;
            this.gridViewDokumentPozycje.OptionsCustomization.AllowFilter = false;
            this.gridViewDokumentPozycje.OptionsCustomization.AllowGroup = false;
            this.gridViewDokumentPozycje.OptionsCustomization.AllowSort = false;
            this.gridViewDokumentPozycje.OptionsMenu.EnableColumnMenu = false;
            this.gridViewDokumentPozycje.OptionsMenu.EnableFooterMenu = false;
            this.gridViewDokumentPozycje.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridViewDokumentPozycje.OptionsView.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.gridViewDokumentPozycje.OptionsView.ShowFooter = true;
            this.gridViewDokumentPozycje.OptionsView.ShowGroupPanel = false;
            this.gridViewDokumentPozycje.RowCellClick += new DevExpress.XtraGrid.Views.Grid.RowCellClickEventHandler(this.gridViewDokumentPozycje_RowCellClick);
            this.gridViewDokumentPozycje.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gridViewDokumentPozycje_CustomDrawCell);
            this.gridViewDokumentPozycje.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.gridViewDokumentPozycje_CustomRowCellEdit);
            this.gridViewDokumentPozycje.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridViewDokumentPozycje_CellValueChanged);
            this.gridViewDokumentPozycje.InvalidRowException += new DevExpress.XtraGrid.Views.Base.InvalidRowExceptionEventHandler(this.gridViewDokumentPozycje_InvalidRowException);
            this.gridViewDokumentPozycje.ValidateRow += new DevExpress.XtraGrid.Views.Base.ValidateRowEventHandler(this.gridViewDokumentPozycje_ValidateRow);
            // 
            // colNazwa
            // 
            this.colNazwa.Caption = "Nazwa towaru / usługi";
            this.colNazwa.ColumnEdit = this.repositoryItemButtonEditNazwa;
            this.colNazwa.FieldName = "Nazwa";
            this.colNazwa.Name = "colNazwa";
            this.colNazwa.Visible = true;
            this.colNazwa.VisibleIndex = 0;
            this.colNazwa.Width = 104;
            // 
            // repositoryItemButtonEditNazwa
            // 
            this.repositoryItemButtonEditNazwa.AutoHeight = false;
            this.repositoryItemButtonEditNazwa.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis, "Powiązany asortyment", -1, true, true, false, editorButtonImageOptions1, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, serializableAppearanceObject2, serializableAppearanceObject3, serializableAppearanceObject4, "Powiązany asortyment", null, null, DevExpress.Utils.ToolTipAnchor.Default),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete, "Usuń powiązanie do asortymentu", -1, true, true, false, editorButtonImageOptions2, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject5, serializableAppearanceObject6, serializableAppearanceObject7, serializableAppearanceObject8, "Usuń powiązanie do asortymentu", null, null, DevExpress.Utils.ToolTipAnchor.Default)});
            this.repositoryItemButtonEditNazwa.Name = "repositoryItemButtonEditNazwa";
            this.repositoryItemButtonEditNazwa.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.repositoryItemButtonEditNazwa_ButtonPressed);
            // 
            // colAsortymentId
            // 
            this.colAsortymentId.FieldName = "AsortymentId";
            this.colAsortymentId.Name = "colAsortymentId";
            // 
            // colPKWIU
            // 
            this.colPKWIU.FieldName = "PKWIU";
            this.colPKWIU.Name = "colPKWIU";
            this.colPKWIU.Visible = true;
            this.colPKWIU.VisibleIndex = 1;
            this.colPKWIU.Width = 50;
            // 
            // colMagazynZrodlowyId
            // 
            this.colMagazynZrodlowyId.Caption = "Magazyn";
            this.colMagazynZrodlowyId.ColumnEdit = this.repositoryItemLookUpEditMagazynId;
            this.colMagazynZrodlowyId.FieldName = "MagazynZrodlowyId";
            this.colMagazynZrodlowyId.Name = "colMagazynZrodlowyId";
            this.colMagazynZrodlowyId.Visible = true;
            this.colMagazynZrodlowyId.VisibleIndex = 2;
            this.colMagazynZrodlowyId.Width = 60;
            // 
            // repositoryItemLookUpEditMagazynId
            // 
            this.repositoryItemLookUpEditMagazynId.AutoHeight = false;
            this.repositoryItemLookUpEditMagazynId.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemLookUpEditMagazynId.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Wartosc", "Magazyn")});
            this.repositoryItemLookUpEditMagazynId.Name = "repositoryItemLookUpEditMagazynId";
            this.repositoryItemLookUpEditMagazynId.NullText = "";
            // 
            // colJednostkaMiary
            // 
            this.colJednostkaMiary.Caption = "JM";
            this.colJednostkaMiary.ColumnEdit = this.repositoryItemLookUpEditJednostkaMiary;
            this.colJednostkaMiary.FieldName = "JednostkaMiaryId";
            this.colJednostkaMiary.Name = "colJednostkaMiary";
            this.colJednostkaMiary.Visible = true;
            this.colJednostkaMiary.VisibleIndex = 4;
            this.colJednostkaMiary.Width = 27;
            // 
            // repositoryItemLookUpEditJednostkaMiary
            // 
            this.repositoryItemLookUpEditJednostkaMiary.AutoHeight = false;
            this.repositoryItemLookUpEditJednostkaMiary.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemLookUpEditJednostkaMiary.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Wartosc", "JM")});
            this.repositoryItemLookUpEditJednostkaMiary.Name = "repositoryItemLookUpEditJednostkaMiary";
            this.repositoryItemLookUpEditJednostkaMiary.NullText = "";
            // 
            // colIlosc
            // 
            this.colIlosc.Caption = "Ilość";
            this.colIlosc.FieldName = "Ilosc";
            this.colIlosc.Name = "colIlosc";
            this.colIlosc.Visible = true;
            this.colIlosc.VisibleIndex = 3;
            this.colIlosc.Width = 31;
            // 
            // colCenaNabycia
            // 
            this.colCenaNabycia.Caption = "Cena nabycia";
            this.colCenaNabycia.FieldName = "CenaNabycia";
            this.colCenaNabycia.Name = "colCenaNabycia";
            this.colCenaNabycia.Visible = true;
            this.colCenaNabycia.VisibleIndex = 5;
            this.colCenaNabycia.Width = 56;
            // 
            // colCenaNetto
            // 
            this.colCenaNetto.Caption = "Cena netto";
            this.colCenaNetto.FieldName = "CenaNetto";
            this.colCenaNetto.Name = "colCenaNetto";
            this.colCenaNetto.Visible = true;
            this.colCenaNetto.VisibleIndex = 6;
            this.colCenaNetto.Width = 56;
            // 
            // colStawkaVat
            // 
            this.colStawkaVat.Caption = "VAT %";
            this.colStawkaVat.ColumnEdit = this.repositoryItemLookUpEditStawkaVat;
            this.colStawkaVat.FieldName = "StawkaVatId";
            this.colStawkaVat.Name = "colStawkaVat";
            this.colStawkaVat.Visible = true;
            this.colStawkaVat.VisibleIndex = 7;
            this.colStawkaVat.Width = 22;
            // 
            // repositoryItemLookUpEditStawkaVat
            // 
            this.repositoryItemLookUpEditStawkaVat.AutoHeight = false;
            this.repositoryItemLookUpEditStawkaVat.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemLookUpEditStawkaVat.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Wartosc", "VAT")});
            this.repositoryItemLookUpEditStawkaVat.Name = "repositoryItemLookUpEditStawkaVat";
            this.repositoryItemLookUpEditStawkaVat.NullText = "";
            // 
            // colCenaBrutto
            // 
            this.colCenaBrutto.Caption = "Cena brutto";
            this.colCenaBrutto.FieldName = "CenaBrutto";
            this.colCenaBrutto.Name = "colCenaBrutto";
            this.colCenaBrutto.Visible = true;
            this.colCenaBrutto.VisibleIndex = 8;
            this.colCenaBrutto.Width = 55;
            // 
            // colWartoscNetto
            // 
            this.colWartoscNetto.Caption = "Wartość netto";
            this.colWartoscNetto.FieldName = "WartoscNetto";
            this.colWartoscNetto.Name = "colWartoscNetto";
            this.colWartoscNetto.OptionsColumn.AllowEdit = false;
            this.colWartoscNetto.OptionsColumn.ReadOnly = true;
            this.colWartoscNetto.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "WartoscNetto", "{0:N2}")});
            this.colWartoscNetto.Visible = true;
            this.colWartoscNetto.VisibleIndex = 9;
            this.colWartoscNetto.Width = 67;
            // 
            // colWartoscBrutto
            // 
            this.colWartoscBrutto.Caption = "Wartość brutto";
            this.colWartoscBrutto.FieldName = "WartoscBrutto";
            this.colWartoscBrutto.Name = "colWartoscBrutto";
            this.colWartoscBrutto.OptionsColumn.AllowEdit = false;
            this.colWartoscBrutto.OptionsColumn.ReadOnly = true;
            this.colWartoscBrutto.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "WartoscBrutto", "{0:N2}")});
            this.colWartoscBrutto.Visible = true;
            this.colWartoscBrutto.VisibleIndex = 10;
            this.colWartoscBrutto.Width = 67;
            // 
            // gridColumnDelete
            // 
            this.gridColumnDelete.Caption = " ";
            this.gridColumnDelete.ColumnEdit = this.repositoryItemCheckEditDelete;
            this.gridColumnDelete.FieldName = "gridColumnDelete";
            this.gridColumnDelete.Name = "gridColumnDelete";
            this.gridColumnDelete.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            this.gridColumnDelete.Visible = true;
            this.gridColumnDelete.VisibleIndex = 11;
            this.gridColumnDelete.Width = 52;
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
            // XtraUserControlDokumentPozycjeGrid
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.myXtraGridControlDokumentPozycjaList);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "XtraUserControlDokumentPozycjeGrid";
            this.Size = new System.Drawing.Size(667, 122);
            this.Load += new System.EventHandler(this.XtraUserControlDokumentPozycje_Load);
            ((System.ComponentModel.ISupportInitialize)(this.myXtraGridControlDokumentPozycjaList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceDokumentPozycje)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewDokumentPozycje)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEditNazwa)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditMagazynId)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditJednostkaMiary)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditStawkaVat)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditDelete)).EndInit();
            this.ResumeLayout(false);

        }

        private MyXtraGridControl myXtraGridControlDokumentPozycjaList;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewDokumentPozycje;
        private DevExpress.XtraGrid.Columns.GridColumn colNazwa;
        private DevExpress.XtraGrid.Columns.GridColumn colPKWIU;
        private DevExpress.XtraGrid.Columns.GridColumn colJednostkaMiary;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditJednostkaMiary;
        private DevExpress.XtraGrid.Columns.GridColumn colIlosc;
        private DevExpress.XtraGrid.Columns.GridColumn colCenaNetto;
        private DevExpress.XtraGrid.Columns.GridColumn colWartoscNetto;
        private DevExpress.XtraGrid.Columns.GridColumn colStawkaVat;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditStawkaVat;
        private DevExpress.XtraGrid.Columns.GridColumn colCenaBrutto;
        private DevExpress.XtraGrid.Columns.GridColumn colWartoscBrutto;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnDelete;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEditDelete;
        private System.Windows.Forms.BindingSource bindingSourceDokumentPozycje;
        private DevExpress.XtraGrid.Columns.GridColumn colMagazynZrodlowyId;
        private DevExpress.XtraGrid.Columns.GridColumn colAsortymentId;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEditNazwa;
        private DevExpress.XtraGrid.Columns.GridColumn colCenaNabycia;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditMagazynId;
    }
}
