namespace dorvaRel.UI.ERP.Dokumenty
{
    partial class XtraUserControlDokumentList
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
#if DOKUMENT_LIST_DESIGNER_FIELDS // the fields are declared once, in XtraUserControlDokumentList.cs
        private System.ComponentModel.IContainer components = null;
#endif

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(XtraUserControlDokumentList));
            this.layoutControlMain = new DevExpress.XtraLayout.LayoutControl();
            this.dropDownButtonKSeF = new DevExpress.XtraEditors.DropDownButton();
            this.popupMenuKSeF = new DevExpress.XtraBars.PopupMenu(this.components);
            this.barButtonItemKSeFOtworzSesje = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItemInvoicingMode = new DevExpress.XtraBars.BarSubItem();
            this.barCheckItemInvoicingModeOnline = new DevExpress.XtraBars.BarCheckItem();
            this.barCheckItemInvoicingModeOffline = new DevExpress.XtraBars.BarCheckItem();
            this.barButtonItemKSeFStatusAktywnejSesji = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemKSeFZamknijSesje = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemKSeFStatusyFakturAktywnejSesji = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemKSeFStatusyFakturDowolnejSesji = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemKSeFStatusyFakturZListy = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItemListaFakturZakupowych = new DevExpress.XtraBars.BarSubItem();
            this.barSubItemListaZakupowychAktualnyMiesiac = new DevExpress.XtraBars.BarSubItem();
            this.barSubItemListaZakupowychPoprzedniMiesiac = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItemPobierzFakture = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemKSeFWczytajUPO = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItemWizualizacjaEFaktury = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItemWizualizacjaEFakturyZPliku = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemWizualizacjaEFakturyZKSeF = new DevExpress.XtraBars.BarButtonItem();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barButtonItemFS = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemFVZ = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemFVS = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemNW = new DevExpress.XtraBars.BarButtonItem();
            this.barHeaderItemSprzedaz = new DevExpress.XtraBars.BarHeaderItem();
            this.barHeaderItemZakup = new DevExpress.XtraBars.BarHeaderItem();
            this.barHeaderItemInne = new DevExpress.XtraBars.BarHeaderItem();
            this.barButtonItemPROV = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemPRO = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemFZ = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemReportSprzedazWgAsortymentu = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemReportSprzedazWgKontrahenta = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemMarkDocumentsNotInRejestrVATByDokumentPowiazany = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemMarkDocumentsNotInRejestrVATByNumerDokumentu = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemMarkDocumentsNotInKPIRByDokumentPowiazany = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemMarkDocumentsNotInEwidencjaPrzychodowByDokumentPowiazany = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemMarkDocumentsBezRozrachunkuByDokumentRozrachunkuId = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemPVS = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItemKsiegowosc = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItemMarkDocumentsNotInEwidencjaPrzychodowByNumerDokumentu = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemMarkDocumentsNotInKPIRByNumerDokumentu = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItemRozliczenia = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItemIdentyfikujNierozliczonePlatnosci = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemSetDokumentyJakoOplacone = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemSetDokumentyJakoOplaconeIDateZaplaty = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItemRejestrVAT = new DevExpress.XtraBars.BarSubItem();
            this.barHeaderItemKSEFInne = new DevExpress.XtraBars.BarHeaderItem();
            this.barHeaderItemKSeFSesja = new DevExpress.XtraBars.BarHeaderItem();
            this.barToggleSwitchItem1 = new DevExpress.XtraBars.BarToggleSwitchItem();
            this.checkEditByUwagi = new DevExpress.XtraEditors.CheckEdit();
            this.textEditUwagi = new DevExpress.XtraEditors.TextEdit();
            this.checkEditByPrzedmiotTransakcjiNazwa = new DevExpress.XtraEditors.CheckEdit();
            this.comboBoxEditPrzedmiotTransakcjiNazwa = new DevExpress.XtraEditors.ComboBoxEdit();
            this.checkEditByKontrahentNazwa = new DevExpress.XtraEditors.CheckEdit();
            this.textEditKontrahentNazwa = new DevExpress.XtraEditors.TextEdit();
            this.checkEditByAtrybutyDokumentu = new DevExpress.XtraEditors.CheckEdit();
            this.checkedListBoxControlAtrybuty = new DevExpress.XtraEditors.CheckedListBoxControl();
            this.checkEditByTerminPlatnosciPoTerminie = new DevExpress.XtraEditors.CheckEdit();
            this.dropDownButtonActions = new DevExpress.XtraEditors.DropDownButton();
            this.popupMenuActions = new DevExpress.XtraBars.PopupMenu(this.components);
            this.checkEditSearchInIds = new DevExpress.XtraEditors.CheckEdit();
            this.dropDownButtonReports = new DevExpress.XtraEditors.DropDownButton();
            this.popupMenuReports = new DevExpress.XtraBars.PopupMenu(this.components);
            this.xtraUserControlAsortymentChooser1 = new dorvaRel.UI.ERP.Magazyn.XtraUserControlAsortymentChooser();
            this.checkEditByPrzedmiotTransakcji = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditRolaKontrahentaNabywca = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditRolaKontrahentaSprzedawca = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditByRolaKontrahenta = new DevExpress.XtraEditors.CheckEdit();
            this.spinEditKwotaBruttoDo = new DevExpress.XtraEditors.SpinEdit();
            this.spinEditKwotaBruttoOd = new DevExpress.XtraEditors.SpinEdit();
            this.checkEditByWartoscBrutto = new DevExpress.XtraEditors.CheckEdit();
            this.checkedListBoxControlTypDokumentu = new DevExpress.XtraEditors.CheckedListBoxControl();
            this.checkEditByTypDokumentu = new DevExpress.XtraEditors.CheckEdit();
            this.simpleButtonExport = new DevExpress.XtraEditors.SimpleButton();
            this.comboBoxEditStatusPlatnosci = new DevExpress.XtraEditors.ComboBoxEdit();
            this.checkEditByStatusPlatnosci = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditByNumerDokumentu = new DevExpress.XtraEditors.CheckEdit();
            this.textEditNumerDokumentu = new DevExpress.XtraEditors.TextEdit();
            this.checkEditByKontrahent = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditByDataDokumentu = new DevExpress.XtraEditors.CheckEdit();
            this.dropDownButtonAdd = new DevExpress.XtraEditors.DropDownButton();
            this.popupMenuAdd = new DevExpress.XtraBars.PopupMenu(this.components);
            this.simpleButtonClear = new DevExpress.XtraEditors.SimpleButton();
            this.xtraUserControlKontrahentChooser1 = new dorvaRel.UI.ERP.Kontrahenci.XtraUserControlKontrahentChooser();
            this.simpleButtonSearch = new DevExpress.XtraEditors.SimpleButton();
            this.dateEditFilterDateTo = new DevExpress.XtraEditors.DateEdit();
            this.dateEditFilterDateSince = new DevExpress.XtraEditors.DateEdit();
            this.simpleButtonShow = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonDelete = new DevExpress.XtraEditors.SimpleButton();
            this.myXtraGridControlDokumentList = new MyXtraGridControl();
            this.bindingSourceDokumentList = new System.Windows.Forms.BindingSource(this.components);
            this.gridViewDokumentList = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colSrodowiskoKSeF = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colStatusKSeF = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemImageComboBoxStatusKSeF = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.imageCollectionStatusKSeF = new DevExpress.Utils.ImageCollection(this.components);
            this.colZaplacono = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEditPlatnosc = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colSkutekMagazynowy = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEditSkutekMagazynowy = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colDataWystawieniaDokumentu = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTypDokumentuKod = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNumerDokumentu = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNumerWewnetrznyNumer = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDataOperacjiGospodarczej = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colKontrahentRola = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colKontrahentNazwa = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colKontrahentNip = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colKontrahentAdres1Linia = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colWartoscNetto = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colWartoscBrutto = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCzyRozrachunek = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEditRozrachunek = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colTerminPlatnosci = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemMemoEditMultiline = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            this.layoutControlGroupMain = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemGrid = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemDelete = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItemShowRecord = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroupFiltr = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemSearchButton = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItemClear = new DevExpress.XtraLayout.LayoutControlItem();
            this.tabbedControlGroupRozliczenia = new DevExpress.XtraLayout.TabbedControlGroup();
            this.layoutControlGroupCechyDokumentu = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemByNumerDokumentu = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemNumerDokumentu = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemByDataDokumentu = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemDateSince = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemDateTo = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemByWartoscBrutto = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemKwotaBruttoOd = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemKwotaBruttoDo = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroupTypDokumentu = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemByTypDokumentu = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemTypDokumentu = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlGroupKontrahent = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemByKontrahent = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemKontrahent = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemByKontrahentRola = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem10 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem11 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem4 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItemKontrahentNazwa = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemByKontrahentNazwa = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroupPrzedmiotTransakcji = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemByPrzedmiotTransakcji = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem13 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem5 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItemPrzedmiotTransakcji = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemByPrzedmiotTransakcjiNazwa = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroupStatus = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemByStatusPlatnosci = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemStatusPlatnosci = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemTerminPlatnosci = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem6 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlGroupAtrybuty = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemAtrybuty = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemByAtrybuty = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroupInne = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemUwagi = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem7 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItemByUwagi = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem14 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemAdd = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemExport = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemReports = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemActions = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemKSeF = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).BeginInit();
            this.layoutControlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuKSeF)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditByUwagi.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditUwagi.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditByPrzedmiotTransakcjiNazwa.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditPrzedmiotTransakcjiNazwa.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditByKontrahentNazwa.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditKontrahentNazwa.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditByAtrybutyDokumentu.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkedListBoxControlAtrybuty)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditByTerminPlatnosciPoTerminie.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuActions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditSearchInIds.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuReports)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditByPrzedmiotTransakcji.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditRolaKontrahentaNabywca.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditRolaKontrahentaSprzedawca.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditByRolaKontrahenta.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditKwotaBruttoDo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditKwotaBruttoOd.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditByWartoscBrutto.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkedListBoxControlTypDokumentu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditByTypDokumentu.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditStatusPlatnosci.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditByStatusPlatnosci.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditByNumerDokumentu.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditNumerDokumentu.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditByKontrahent.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditByDataDokumentu.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuAdd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFilterDateTo.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFilterDateTo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFilterDateSince.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFilterDateSince.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.myXtraGridControlDokumentList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceDokumentList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewDokumentList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBoxStatusKSeF)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollectionStatusKSeF)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditPlatnosc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditSkutekMagazynowy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditRozrachunek)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEditMultiline)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDelete)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemShowRecord)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupFiltr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemSearchButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemClear)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedControlGroupRozliczenia)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupCechyDokumentu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemByNumerDokumentu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemNumerDokumentu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemByDataDokumentu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDateSince)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDateTo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemByWartoscBrutto)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemKwotaBruttoOd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemKwotaBruttoDo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupTypDokumentu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemByTypDokumentu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemTypDokumentu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupKontrahent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemByKontrahent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemKontrahent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemByKontrahentRola)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemKontrahentNazwa)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemByKontrahentNazwa)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupPrzedmiotTransakcji)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemByPrzedmiotTransakcji)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPrzedmiotTransakcji)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemByPrzedmiotTransakcjiNazwa)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemByStatusPlatnosci)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemStatusPlatnosci)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemTerminPlatnosci)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupAtrybuty)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemAtrybuty)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemByAtrybuty)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupInne)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemUwagi)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemByUwagi)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemAdd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemExport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemReports)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemActions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemKSeF)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControlMain
            // 
            this.layoutControlMain.AllowCustomization = false;
            this.layoutControlMain.Controls.Add(this.dropDownButtonKSeF);
            this.layoutControlMain.Controls.Add(this.checkEditByUwagi);
            this.layoutControlMain.Controls.Add(this.textEditUwagi);
            this.layoutControlMain.Controls.Add(this.checkEditByPrzedmiotTransakcjiNazwa);
            this.layoutControlMain.Controls.Add(this.comboBoxEditPrzedmiotTransakcjiNazwa);
            this.layoutControlMain.Controls.Add(this.checkEditByKontrahentNazwa);
            this.layoutControlMain.Controls.Add(this.textEditKontrahentNazwa);
            this.layoutControlMain.Controls.Add(this.checkEditByAtrybutyDokumentu);
            this.layoutControlMain.Controls.Add(this.checkedListBoxControlAtrybuty);
            this.layoutControlMain.Controls.Add(this.checkEditByTerminPlatnosciPoTerminie);
            this.layoutControlMain.Controls.Add(this.dropDownButtonActions);
            this.layoutControlMain.Controls.Add(this.checkEditSearchInIds);
            this.layoutControlMain.Controls.Add(this.dropDownButtonReports);
            this.layoutControlMain.Controls.Add(this.xtraUserControlAsortymentChooser1);
            this.layoutControlMain.Controls.Add(this.checkEditByPrzedmiotTransakcji);
            this.layoutControlMain.Controls.Add(this.checkEditRolaKontrahentaNabywca);
            this.layoutControlMain.Controls.Add(this.checkEditRolaKontrahentaSprzedawca);
            this.layoutControlMain.Controls.Add(this.checkEditByRolaKontrahenta);
            this.layoutControlMain.Controls.Add(this.spinEditKwotaBruttoDo);
            this.layoutControlMain.Controls.Add(this.spinEditKwotaBruttoOd);
            this.layoutControlMain.Controls.Add(this.checkEditByWartoscBrutto);
            this.layoutControlMain.Controls.Add(this.checkedListBoxControlTypDokumentu);
            this.layoutControlMain.Controls.Add(this.checkEditByTypDokumentu);
            this.layoutControlMain.Controls.Add(this.simpleButtonExport);
            this.layoutControlMain.Controls.Add(this.comboBoxEditStatusPlatnosci);
            this.layoutControlMain.Controls.Add(this.checkEditByStatusPlatnosci);
            this.layoutControlMain.Controls.Add(this.checkEditByNumerDokumentu);
            this.layoutControlMain.Controls.Add(this.textEditNumerDokumentu);
            this.layoutControlMain.Controls.Add(this.checkEditByKontrahent);
            this.layoutControlMain.Controls.Add(this.checkEditByDataDokumentu);
            this.layoutControlMain.Controls.Add(this.dropDownButtonAdd);
            this.layoutControlMain.Controls.Add(this.simpleButtonClear);
            this.layoutControlMain.Controls.Add(this.xtraUserControlKontrahentChooser1);
            this.layoutControlMain.Controls.Add(this.simpleButtonSearch);
            this.layoutControlMain.Controls.Add(this.dateEditFilterDateTo);
            this.layoutControlMain.Controls.Add(this.dateEditFilterDateSince);
            this.layoutControlMain.Controls.Add(this.simpleButtonShow);
            this.layoutControlMain.Controls.Add(this.simpleButtonDelete);
            this.layoutControlMain.Controls.Add(this.myXtraGridControlDokumentList);
            this.layoutControlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControlMain.Location = new System.Drawing.Point(0, 0);
            this.layoutControlMain.Name = "layoutControlMain";
            this.layoutControlMain.Root = this.layoutControlGroupMain;
            this.layoutControlMain.Size = new System.Drawing.Size(1000, 717);
            this.layoutControlMain.TabIndex = 0;
            this.layoutControlMain.Text = "Okno";
            // 
            // dropDownButtonKSeF
            // 
            this.dropDownButtonKSeF.DropDownControl = this.popupMenuKSeF;
            this.dropDownButtonKSeF.ImageOptions.Image = global::dorvaRel.UI.ERP.Properties.Resources.btn_command;
            this.dropDownButtonKSeF.Location = new System.Drawing.Point(413, 459);
            this.dropDownButtonKSeF.MenuManager = this.barManager1;
            this.dropDownButtonKSeF.Name = "dropDownButtonKSeF";
            this.dropDownButtonKSeF.Size = new System.Drawing.Size(144, 34);
            this.dropDownButtonKSeF.StyleController = this.layoutControlMain;
            this.dropDownButtonKSeF.TabIndex = 44;
            this.dropDownButtonKSeF.Text = "KSeF";
            this.dropDownButtonKSeF.Click += new System.EventHandler(this.dropDownButtonKSeF_Click);
            // 
            // popupMenuKSeF
            // 
            this.popupMenuKSeF.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemKSeFOtworzSesje),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItemInvoicingMode),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemKSeFStatusAktywnejSesji),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemKSeFZamknijSesje),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemKSeFStatusyFakturAktywnejSesji, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemKSeFStatusyFakturDowolnejSesji),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemKSeFStatusyFakturZListy),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItemListaFakturZakupowych, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemPobierzFakture),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemKSeFWczytajUPO, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItemWizualizacjaEFaktury, true)});
            this.popupMenuKSeF.Manager = this.barManager1;
            this.popupMenuKSeF.Name = "popupMenuKSeF";
            // 
            // barButtonItemKSeFOtworzSesje
            // 
            this.barButtonItemKSeFOtworzSesje.Caption = "Otwórz sesję KSeF";
            this.barButtonItemKSeFOtworzSesje.CategoryGuid = new System.Guid("e38bc86a-a5de-44d0-a7be-2ca734ec24e4");
            this.barButtonItemKSeFOtworzSesje.Id = 38;
            this.barButtonItemKSeFOtworzSesje.Name = "barButtonItemKSeFOtworzSesje";
            this.barButtonItemKSeFOtworzSesje.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemKSeFOtworzSesje_ItemClick);
            // 
            // barSubItemInvoicingMode
            // 
            this.barSubItemInvoicingMode.Caption = "Tryb fakturowania";
            this.barSubItemInvoicingMode.Id = 47;
            this.barSubItemInvoicingMode.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barCheckItemInvoicingModeOnline),
            new DevExpress.XtraBars.LinkPersistInfo(this.barCheckItemInvoicingModeOffline)});
            this.barSubItemInvoicingMode.Name = "barSubItemInvoicingMode";
            // 
            // barCheckItemInvoicingModeOnline
            // 
            this.barCheckItemInvoicingModeOnline.BindableChecked = true;
            this.barCheckItemInvoicingModeOnline.Caption = "Online";
            this.barCheckItemInvoicingModeOnline.Checked = true;
            this.barCheckItemInvoicingModeOnline.GroupIndex = 1;
            this.barCheckItemInvoicingModeOnline.Id = 50;
            this.barCheckItemInvoicingModeOnline.Name = "barCheckItemInvoicingModeOnline";
            this.barCheckItemInvoicingModeOnline.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.barCheckItemInvoingMode_CheckedChanged);
            this.barCheckItemInvoicingModeOnline.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barCheckItemInvoicingModeOnline_ItemClick);
            // 
            // barCheckItemInvoicingModeOffline
            // 
            this.barCheckItemInvoicingModeOffline.Caption = "Offline";
            this.barCheckItemInvoicingModeOffline.GroupIndex = 1;
            this.barCheckItemInvoicingModeOffline.Id = 49;
            this.barCheckItemInvoicingModeOffline.Name = "barCheckItemInvoicingModeOffline";
            this.barCheckItemInvoicingModeOffline.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.barCheckItemInvoingMode_CheckedChanged);
            this.barCheckItemInvoicingModeOffline.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barCheckItemInvoicingModeOffline_ItemClick);
            // 
            // barButtonItemKSeFStatusAktywnejSesji
            // 
            this.barButtonItemKSeFStatusAktywnejSesji.Caption = "Sprawdź status aktywnej sesji KSeF";
            this.barButtonItemKSeFStatusAktywnejSesji.CategoryGuid = new System.Guid("e38bc86a-a5de-44d0-a7be-2ca734ec24e4");
            this.barButtonItemKSeFStatusAktywnejSesji.Id = 40;
            this.barButtonItemKSeFStatusAktywnejSesji.Name = "barButtonItemKSeFStatusAktywnejSesji";
            this.barButtonItemKSeFStatusAktywnejSesji.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemStatusAktywnejSesjiKSeF_ItemClick);
            // 
            // barButtonItemKSeFZamknijSesje
            // 
            this.barButtonItemKSeFZamknijSesje.Caption = "Zamknij sesję KSeF";
            this.barButtonItemKSeFZamknijSesje.CategoryGuid = new System.Guid("e38bc86a-a5de-44d0-a7be-2ca734ec24e4");
            this.barButtonItemKSeFZamknijSesje.Id = 39;
            this.barButtonItemKSeFZamknijSesje.Name = "barButtonItemKSeFZamknijSesje";
            this.barButtonItemKSeFZamknijSesje.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemKSeFZamknijSesje_ItemClick);
            // 
            // barButtonItemKSeFStatusyFakturAktywnejSesji
            // 
            this.barButtonItemKSeFStatusyFakturAktywnejSesji.Caption = "Sprawdź statusy faktur z aktywnej sesji KSeF";
            this.barButtonItemKSeFStatusyFakturAktywnejSesji.CategoryGuid = new System.Guid("e38bc86a-a5de-44d0-a7be-2ca734ec24e4");
            this.barButtonItemKSeFStatusyFakturAktywnejSesji.Id = 41;
            this.barButtonItemKSeFStatusyFakturAktywnejSesji.Name = "barButtonItemKSeFStatusyFakturAktywnejSesji";
            this.barButtonItemKSeFStatusyFakturAktywnejSesji.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemStatusyFakturAktywnejSesjiKSeF_ItemClick);
            // 
            // barButtonItemKSeFStatusyFakturDowolnejSesji
            // 
            this.barButtonItemKSeFStatusyFakturDowolnejSesji.Caption = "Sprawdź statusy faktur z dowolnej sesji KSeF";
            this.barButtonItemKSeFStatusyFakturDowolnejSesji.CategoryGuid = new System.Guid("e38bc86a-a5de-44d0-a7be-2ca734ec24e4");
            this.barButtonItemKSeFStatusyFakturDowolnejSesji.Id = 42;
            this.barButtonItemKSeFStatusyFakturDowolnejSesji.Name = "barButtonItemKSeFStatusyFakturDowolnejSesji";
            this.barButtonItemKSeFStatusyFakturDowolnejSesji.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.barButtonItemKSeFStatusyFakturDowolnejSesji.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemStatusyFakturDowolnejSesjiKSeF_ItemClick);
            // 
            // barButtonItemKSeFStatusyFakturZListy
            // 
            this.barButtonItemKSeFStatusyFakturZListy.Caption = "Sprawdź statusy faktur wybranych z listy";
            this.barButtonItemKSeFStatusyFakturZListy.CategoryGuid = new System.Guid("e38bc86a-a5de-44d0-a7be-2ca734ec24e4");
            this.barButtonItemKSeFStatusyFakturZListy.Id = 43;
            this.barButtonItemKSeFStatusyFakturZListy.Name = "barButtonItemKSeFStatusyFakturZListy";
            this.barButtonItemKSeFStatusyFakturZListy.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemStatusyFakturZListyKSeF_ItemClick);
            // 
            // barSubItemListaFakturZakupowych
            // 
            this.barSubItemListaFakturZakupowych.Caption = "Lista faktur zakupowych";
            this.barSubItemListaFakturZakupowych.Id = 55;
            this.barSubItemListaFakturZakupowych.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItemListaZakupowychAktualnyMiesiac, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItemListaZakupowychPoprzedniMiesiac)});
            this.barSubItemListaFakturZakupowych.Name = "barSubItemListaFakturZakupowych";
            // 
            // barSubItemListaZakupowychAktualnyMiesiac
            // 
            this.barSubItemListaZakupowychAktualnyMiesiac.AllowDrawArrow = DevExpress.Utils.DefaultBoolean.False;
            this.barSubItemListaZakupowychAktualnyMiesiac.Caption = "Aktualny miesiąc";
            this.barSubItemListaZakupowychAktualnyMiesiac.Id = 57;
            this.barSubItemListaZakupowychAktualnyMiesiac.Name = "barSubItemListaZakupowychAktualnyMiesiac";
            this.barSubItemListaZakupowychAktualnyMiesiac.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barSubItemListaZakupowychAktualnyMiesiac_ItemClick);
            // 
            // barSubItemListaZakupowychPoprzedniMiesiac
            // 
            this.barSubItemListaZakupowychPoprzedniMiesiac.AllowDrawArrow = DevExpress.Utils.DefaultBoolean.False;
            this.barSubItemListaZakupowychPoprzedniMiesiac.Caption = "Poprzedni miesiąc";
            this.barSubItemListaZakupowychPoprzedniMiesiac.Id = 58;
            this.barSubItemListaZakupowychPoprzedniMiesiac.Name = "barSubItemListaZakupowychPoprzedniMiesiac";
            this.barSubItemListaZakupowychPoprzedniMiesiac.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barSubItemListaZakupowychPoprzedniMiesiac_ItemClick);
            // 
            // barButtonItemPobierzFakture
            // 
            this.barButtonItemPobierzFakture.Caption = "Pobierz obraz faktury z KSeF";
            this.barButtonItemPobierzFakture.Id = 46;
            this.barButtonItemPobierzFakture.Name = "barButtonItemPobierzFakture";
            this.barButtonItemPobierzFakture.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.barButtonItemPobierzFakture.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemPobierzFakture_ItemClick);
            // 
            // barButtonItemKSeFWczytajUPO
            // 
            this.barButtonItemKSeFWczytajUPO.Caption = "Wczytaj plik UPO z numerami KSeF";
            this.barButtonItemKSeFWczytajUPO.CategoryGuid = new System.Guid("e38bc86a-a5de-44d0-a7be-2ca734ec24e4");
            this.barButtonItemKSeFWczytajUPO.Id = 44;
            this.barButtonItemKSeFWczytajUPO.Name = "barButtonItemKSeFWczytajUPO";
            this.barButtonItemKSeFWczytajUPO.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemKSeFWczytajUPO_ItemClick);
            // 
            // barSubItemWizualizacjaEFaktury
            // 
            this.barSubItemWizualizacjaEFaktury.Caption = "Wizualizacja e-Faktury";
            this.barSubItemWizualizacjaEFaktury.Id = 51;
            this.barSubItemWizualizacjaEFaktury.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemWizualizacjaEFakturyZPliku),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemWizualizacjaEFakturyZKSeF)});
            this.barSubItemWizualizacjaEFaktury.Name = "barSubItemWizualizacjaEFaktury";
            // 
            // barButtonItemWizualizacjaEFakturyZPliku
            // 
            this.barButtonItemWizualizacjaEFakturyZPliku.Caption = "z pliku XML";
            this.barButtonItemWizualizacjaEFakturyZPliku.Id = 52;
            this.barButtonItemWizualizacjaEFakturyZPliku.Name = "barButtonItemWizualizacjaEFakturyZPliku";
            this.barButtonItemWizualizacjaEFakturyZPliku.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemWizualizacjaEFakturyZPliku_ItemClick);
            // 
            // barButtonItemWizualizacjaEFakturyZKSeF
            // 
            this.barButtonItemWizualizacjaEFakturyZKSeF.Caption = "pobierz z KSeF na podstawie numeru KSeF";
            this.barButtonItemWizualizacjaEFakturyZKSeF.Id = 53;
            this.barButtonItemWizualizacjaEFakturyZKSeF.Name = "barButtonItemWizualizacjaEFakturyZKSeF";
            this.barButtonItemWizualizacjaEFakturyZKSeF.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemWizualizacjaEFakturyZKSeF_ItemClick);
            // 
            // barManager1
            // 
            this.barManager1.Categories.AddRange(new DevExpress.XtraBars.BarManagerCategory[] {
            new DevExpress.XtraBars.BarManagerCategory("Dodaj", new System.Guid("048abf31-df3e-4c8c-b296-83e18c7da671")),
            new DevExpress.XtraBars.BarManagerCategory("KSeF", new System.Guid("e38bc86a-a5de-44d0-a7be-2ca734ec24e4")),
            new DevExpress.XtraBars.BarManagerCategory("Raporty", new System.Guid("0ee2768f-bd4e-4065-97f4-8b8fdac16801")),
            new DevExpress.XtraBars.BarManagerCategory("Polecenia", new System.Guid("84defc22-3ba4-47c7-ad7a-ea20d54f5b72"))});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barButtonItemFS,
            this.barButtonItemFVZ,
            this.barButtonItemFVS,
            this.barButtonItemNW,
            this.barHeaderItemSprzedaz,
            this.barHeaderItemZakup,
            this.barHeaderItemInne,
            this.barButtonItemPROV,
            this.barButtonItemPRO,
            this.barButtonItemFZ,
            this.barButtonItemReportSprzedazWgAsortymentu,
            this.barButtonItemReportSprzedazWgKontrahenta,
            this.barButtonItemMarkDocumentsNotInRejestrVATByDokumentPowiazany,
            this.barButtonItemMarkDocumentsNotInRejestrVATByNumerDokumentu,
            this.barButtonItemMarkDocumentsNotInKPIRByDokumentPowiazany,
            this.barButtonItemMarkDocumentsNotInEwidencjaPrzychodowByDokumentPowiazany,
            this.barButtonItemMarkDocumentsBezRozrachunkuByDokumentRozrachunkuId,
            this.barButtonItemPVS,
            this.barSubItemKsiegowosc,
            this.barSubItemRozliczenia,
            this.barButtonItemSetDokumentyJakoOplacone,
            this.barButtonItemIdentyfikujNierozliczonePlatnosci,
            this.barButtonItemMarkDocumentsNotInKPIRByNumerDokumentu,
            this.barButtonItemMarkDocumentsNotInEwidencjaPrzychodowByNumerDokumentu,
            this.barButtonItemSetDokumentyJakoOplaconeIDateZaplaty,
            this.barSubItemRejestrVAT,
            this.barHeaderItemKSEFInne,
            this.barHeaderItemKSeFSesja,
            this.barButtonItemKSeFOtworzSesje,
            this.barButtonItemKSeFZamknijSesje,
            this.barButtonItemKSeFStatusAktywnejSesji,
            this.barButtonItemKSeFStatusyFakturAktywnejSesji,
            this.barButtonItemKSeFStatusyFakturDowolnejSesji,
            this.barButtonItemKSeFStatusyFakturZListy,
            this.barButtonItemKSeFWczytajUPO,
            this.barButtonItemPobierzFakture,
            this.barSubItemInvoicingMode,
            this.barToggleSwitchItem1,
            this.barCheckItemInvoicingModeOffline,
            this.barCheckItemInvoicingModeOnline,
            this.barSubItemWizualizacjaEFaktury,
            this.barButtonItemWizualizacjaEFakturyZPliku,
            this.barButtonItemWizualizacjaEFakturyZKSeF,
            this.barSubItemListaFakturZakupowych,
            this.barSubItemListaZakupowychAktualnyMiesiac,
            this.barSubItemListaZakupowychPoprzedniMiesiac});
            this.barManager1.MaxItemId = 59;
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
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 717);
            this.barDockControlBottom.Manager = this.barManager1;
            this.barDockControlBottom.Size = new System.Drawing.Size(1000, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Manager = this.barManager1;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 717);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(1000, 0);
            this.barDockControlRight.Manager = this.barManager1;
            this.barDockControlRight.Size = new System.Drawing.Size(0, 717);
            // 
            // barButtonItemFS
            // 
            this.barButtonItemFS.Caption = "Faktura (rachunek)";
            this.barButtonItemFS.CategoryGuid = new System.Guid("048abf31-df3e-4c8c-b296-83e18c7da671");
            this.barButtonItemFS.Id = 0;
            this.barButtonItemFS.Name = "barButtonItemFS";
            this.barButtonItemFS.Tag = "FS";
            this.barButtonItemFS.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemDokumentAdd_ItemClick);
            // 
            // barButtonItemFVZ
            // 
            this.barButtonItemFVZ.Caption = "Faktura VAT";
            this.barButtonItemFVZ.CategoryGuid = new System.Guid("048abf31-df3e-4c8c-b296-83e18c7da671");
            this.barButtonItemFVZ.Id = 1;
            this.barButtonItemFVZ.Name = "barButtonItemFVZ";
            this.barButtonItemFVZ.Tag = "FVZ";
            this.barButtonItemFVZ.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemDokumentAdd_ItemClick);
            // 
            // barButtonItemFVS
            // 
            this.barButtonItemFVS.Caption = "Faktura VAT";
            this.barButtonItemFVS.CategoryGuid = new System.Guid("048abf31-df3e-4c8c-b296-83e18c7da671");
            this.barButtonItemFVS.Id = 2;
            this.barButtonItemFVS.Name = "barButtonItemFVS";
            this.barButtonItemFVS.Tag = "FVS";
            this.barButtonItemFVS.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemDokumentAdd_ItemClick);
            // 
            // barButtonItemNW
            // 
            this.barButtonItemNW.Caption = "Nota wewnętrzna";
            this.barButtonItemNW.CategoryGuid = new System.Guid("048abf31-df3e-4c8c-b296-83e18c7da671");
            this.barButtonItemNW.Id = 3;
            this.barButtonItemNW.Name = "barButtonItemNW";
            this.barButtonItemNW.Tag = "NW";
            this.barButtonItemNW.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemDokumentAdd_ItemClick);
            // 
            // barHeaderItemSprzedaz
            // 
            this.barHeaderItemSprzedaz.Caption = "Sprzedaż";
            this.barHeaderItemSprzedaz.Id = 4;
            this.barHeaderItemSprzedaz.Name = "barHeaderItemSprzedaz";
            // 
            // barHeaderItemZakup
            // 
            this.barHeaderItemZakup.Caption = "Zakup";
            this.barHeaderItemZakup.Id = 5;
            this.barHeaderItemZakup.Name = "barHeaderItemZakup";
            // 
            // barHeaderItemInne
            // 
            this.barHeaderItemInne.Caption = "Inne";
            this.barHeaderItemInne.Id = 6;
            this.barHeaderItemInne.Name = "barHeaderItemInne";
            // 
            // barButtonItemPROV
            // 
            this.barButtonItemPROV.Caption = "Proforma VAT";
            this.barButtonItemPROV.CategoryGuid = new System.Guid("048abf31-df3e-4c8c-b296-83e18c7da671");
            this.barButtonItemPROV.Id = 7;
            this.barButtonItemPROV.Name = "barButtonItemPROV";
            this.barButtonItemPROV.Tag = "PROV";
            this.barButtonItemPROV.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemDokumentAdd_ItemClick);
            // 
            // barButtonItemPRO
            // 
            this.barButtonItemPRO.Caption = "Proforma (rachunek)";
            this.barButtonItemPRO.CategoryGuid = new System.Guid("048abf31-df3e-4c8c-b296-83e18c7da671");
            this.barButtonItemPRO.Id = 8;
            this.barButtonItemPRO.Name = "barButtonItemPRO";
            this.barButtonItemPRO.Tag = "PRO";
            this.barButtonItemPRO.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemDokumentAdd_ItemClick);
            // 
            // barButtonItemFZ
            // 
            this.barButtonItemFZ.Caption = "Faktura (rachunek)";
            this.barButtonItemFZ.CategoryGuid = new System.Guid("048abf31-df3e-4c8c-b296-83e18c7da671");
            this.barButtonItemFZ.Id = 9;
            this.barButtonItemFZ.Name = "barButtonItemFZ";
            this.barButtonItemFZ.Tag = "FZ";
            this.barButtonItemFZ.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemDokumentAdd_ItemClick);
            // 
            // barButtonItemReportSprzedazWgAsortymentu
            // 
            this.barButtonItemReportSprzedazWgAsortymentu.Caption = "Sprzedaż wg asortymentu";
            this.barButtonItemReportSprzedazWgAsortymentu.CategoryGuid = new System.Guid("0ee2768f-bd4e-4065-97f4-8b8fdac16801");
            this.barButtonItemReportSprzedazWgAsortymentu.Id = 10;
            this.barButtonItemReportSprzedazWgAsortymentu.Name = "barButtonItemReportSprzedazWgAsortymentu";
            this.barButtonItemReportSprzedazWgAsortymentu.Tag = "{FCEC9CE3-DD08-41AB-9295-6D9A64392EA4}";
            this.barButtonItemReportSprzedazWgAsortymentu.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemReports_ItemClick);
            // 
            // barButtonItemReportSprzedazWgKontrahenta
            // 
            this.barButtonItemReportSprzedazWgKontrahenta.Caption = "Sprzedaż wg kontrahenta";
            this.barButtonItemReportSprzedazWgKontrahenta.CategoryGuid = new System.Guid("0ee2768f-bd4e-4065-97f4-8b8fdac16801");
            this.barButtonItemReportSprzedazWgKontrahenta.Id = 11;
            this.barButtonItemReportSprzedazWgKontrahenta.Name = "barButtonItemReportSprzedazWgKontrahenta";
            this.barButtonItemReportSprzedazWgKontrahenta.Tag = "{CE04D8FD-5DC6-4FAC-946A-50BF7A0994E6}";
            this.barButtonItemReportSprzedazWgKontrahenta.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemReports_ItemClick);
            // 
            // barButtonItemMarkDocumentsNotInRejestrVATByDokumentPowiazany
            // 
            this.barButtonItemMarkDocumentsNotInRejestrVATByDokumentPowiazany.Caption = "Oznacz dokumenty niewpisane do rejestru VAT (po powiązanym dokumencie)";
            this.barButtonItemMarkDocumentsNotInRejestrVATByDokumentPowiazany.CategoryGuid = new System.Guid("84defc22-3ba4-47c7-ad7a-ea20d54f5b72");
            this.barButtonItemMarkDocumentsNotInRejestrVATByDokumentPowiazany.Id = 12;
            this.barButtonItemMarkDocumentsNotInRejestrVATByDokumentPowiazany.Name = "barButtonItemMarkDocumentsNotInRejestrVATByDokumentPowiazany";
            this.barButtonItemMarkDocumentsNotInRejestrVATByDokumentPowiazany.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemMarkDocumentsNotInRejestrVATByDokumentPowiazany_ItemClick);
            // 
            // barButtonItemMarkDocumentsNotInRejestrVATByNumerDokumentu
            // 
            this.barButtonItemMarkDocumentsNotInRejestrVATByNumerDokumentu.Caption = "Oznacz dokumenty niewpisane do rejestru VAT (po numerze dokumentu)";
            this.barButtonItemMarkDocumentsNotInRejestrVATByNumerDokumentu.CategoryGuid = new System.Guid("84defc22-3ba4-47c7-ad7a-ea20d54f5b72");
            this.barButtonItemMarkDocumentsNotInRejestrVATByNumerDokumentu.Id = 13;
            this.barButtonItemMarkDocumentsNotInRejestrVATByNumerDokumentu.Name = "barButtonItemMarkDocumentsNotInRejestrVATByNumerDokumentu";
            this.barButtonItemMarkDocumentsNotInRejestrVATByNumerDokumentu.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemMarkDocumentsNotInRejestrVATByNumerDokumentu_ItemClick);
            // 
            // barButtonItemMarkDocumentsNotInKPIRByDokumentPowiazany
            // 
            this.barButtonItemMarkDocumentsNotInKPIRByDokumentPowiazany.Caption = "Oznacz dokumenty niewpisane do KPIR (po powiązanym dokumencie)";
            this.barButtonItemMarkDocumentsNotInKPIRByDokumentPowiazany.CategoryGuid = new System.Guid("84defc22-3ba4-47c7-ad7a-ea20d54f5b72");
            this.barButtonItemMarkDocumentsNotInKPIRByDokumentPowiazany.Id = 14;
            this.barButtonItemMarkDocumentsNotInKPIRByDokumentPowiazany.Name = "barButtonItemMarkDocumentsNotInKPIRByDokumentPowiazany";
            this.barButtonItemMarkDocumentsNotInKPIRByDokumentPowiazany.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemMarkDocumentsNotInKPIRByDokumentPowiazany_ItemClick);
            // 
            // barButtonItemMarkDocumentsNotInEwidencjaPrzychodowByDokumentPowiazany
            // 
            this.barButtonItemMarkDocumentsNotInEwidencjaPrzychodowByDokumentPowiazany.Caption = "Oznacz dokumenty niewpisane do ewidencji przychodów (po powiązanym dokumencie)";
            this.barButtonItemMarkDocumentsNotInEwidencjaPrzychodowByDokumentPowiazany.CategoryGuid = new System.Guid("84defc22-3ba4-47c7-ad7a-ea20d54f5b72");
            this.barButtonItemMarkDocumentsNotInEwidencjaPrzychodowByDokumentPowiazany.Id = 15;
            this.barButtonItemMarkDocumentsNotInEwidencjaPrzychodowByDokumentPowiazany.Name = "barButtonItemMarkDocumentsNotInEwidencjaPrzychodowByDokumentPowiazany";
            this.barButtonItemMarkDocumentsNotInEwidencjaPrzychodowByDokumentPowiazany.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemMarkDocumentsNotInEwidencjaPrzychodowByDokumentPowiazany_ItemClick);
            // 
            // barButtonItemMarkDocumentsBezRozrachunkuByDokumentRozrachunkuId
            // 
            this.barButtonItemMarkDocumentsBezRozrachunkuByDokumentRozrachunkuId.Caption = "Oznacz dokumenty bez rozrachunku (po powiązanym dokumencie)";
            this.barButtonItemMarkDocumentsBezRozrachunkuByDokumentRozrachunkuId.CategoryGuid = new System.Guid("84defc22-3ba4-47c7-ad7a-ea20d54f5b72");
            this.barButtonItemMarkDocumentsBezRozrachunkuByDokumentRozrachunkuId.Id = 16;
            this.barButtonItemMarkDocumentsBezRozrachunkuByDokumentRozrachunkuId.Name = "barButtonItemMarkDocumentsBezRozrachunkuByDokumentRozrachunkuId";
            this.barButtonItemMarkDocumentsBezRozrachunkuByDokumentRozrachunkuId.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemMarkDocumentsBezRozrachunkuByDokumentRozrachunkuId_ItemClick);
            // 
            // barButtonItemPVS
            // 
            this.barButtonItemPVS.Caption = "Paragon VAT (niefiskalny)";
            this.barButtonItemPVS.CategoryGuid = new System.Guid("048abf31-df3e-4c8c-b296-83e18c7da671");
            this.barButtonItemPVS.Id = 18;
            this.barButtonItemPVS.Name = "barButtonItemPVS";
            this.barButtonItemPVS.Tag = "PVS";
            this.barButtonItemPVS.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemDokumentAdd_ItemClick);
            // 
            // barSubItemKsiegowosc
            // 
            this.barSubItemKsiegowosc.Caption = "Księgowość";
            this.barSubItemKsiegowosc.CategoryGuid = new System.Guid("84defc22-3ba4-47c7-ad7a-ea20d54f5b72");
            this.barSubItemKsiegowosc.Id = 19;
            this.barSubItemKsiegowosc.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemMarkDocumentsNotInEwidencjaPrzychodowByDokumentPowiazany),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemMarkDocumentsNotInEwidencjaPrzychodowByNumerDokumentu),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemMarkDocumentsNotInKPIRByDokumentPowiazany),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemMarkDocumentsNotInKPIRByNumerDokumentu)});
            this.barSubItemKsiegowosc.Name = "barSubItemKsiegowosc";
            // 
            // barButtonItemMarkDocumentsNotInEwidencjaPrzychodowByNumerDokumentu
            // 
            this.barButtonItemMarkDocumentsNotInEwidencjaPrzychodowByNumerDokumentu.Caption = "Oznacz dokumenty niewpisane do ewidencji przychodów (po numerze dokumentu)";
            this.barButtonItemMarkDocumentsNotInEwidencjaPrzychodowByNumerDokumentu.CategoryGuid = new System.Guid("84defc22-3ba4-47c7-ad7a-ea20d54f5b72");
            this.barButtonItemMarkDocumentsNotInEwidencjaPrzychodowByNumerDokumentu.Id = 25;
            this.barButtonItemMarkDocumentsNotInEwidencjaPrzychodowByNumerDokumentu.Name = "barButtonItemMarkDocumentsNotInEwidencjaPrzychodowByNumerDokumentu";
            this.barButtonItemMarkDocumentsNotInEwidencjaPrzychodowByNumerDokumentu.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemMarkDocumentsNotInEwidencjaPrzychodowByNumerDokumentu_ItemClick);
            // 
            // barButtonItemMarkDocumentsNotInKPIRByNumerDokumentu
            // 
            this.barButtonItemMarkDocumentsNotInKPIRByNumerDokumentu.Caption = "Oznacz dokumenty niewpisane do KPIR (po numerze dokumentu)";
            this.barButtonItemMarkDocumentsNotInKPIRByNumerDokumentu.CategoryGuid = new System.Guid("84defc22-3ba4-47c7-ad7a-ea20d54f5b72");
            this.barButtonItemMarkDocumentsNotInKPIRByNumerDokumentu.Id = 24;
            this.barButtonItemMarkDocumentsNotInKPIRByNumerDokumentu.Name = "barButtonItemMarkDocumentsNotInKPIRByNumerDokumentu";
            this.barButtonItemMarkDocumentsNotInKPIRByNumerDokumentu.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemMarkDocumentsNotInKPIRByNumerDokumentu_ItemClick);
            // 
            // barSubItemRozliczenia
            // 
            this.barSubItemRozliczenia.Caption = "Rozliczenia";
            this.barSubItemRozliczenia.CategoryGuid = new System.Guid("84defc22-3ba4-47c7-ad7a-ea20d54f5b72");
            this.barSubItemRozliczenia.Id = 20;
            this.barSubItemRozliczenia.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemIdentyfikujNierozliczonePlatnosci),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemSetDokumentyJakoOplacone),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemSetDokumentyJakoOplaconeIDateZaplaty),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemMarkDocumentsBezRozrachunkuByDokumentRozrachunkuId)});
            this.barSubItemRozliczenia.Name = "barSubItemRozliczenia";
            // 
            // barButtonItemIdentyfikujNierozliczonePlatnosci
            // 
            this.barButtonItemIdentyfikujNierozliczonePlatnosci.Caption = "Identyfikuj nierozliczone płatności dla zaznaczonych dokumentów";
            this.barButtonItemIdentyfikujNierozliczonePlatnosci.CategoryGuid = new System.Guid("84defc22-3ba4-47c7-ad7a-ea20d54f5b72");
            this.barButtonItemIdentyfikujNierozliczonePlatnosci.Id = 23;
            this.barButtonItemIdentyfikujNierozliczonePlatnosci.Name = "barButtonItemIdentyfikujNierozliczonePlatnosci";
            this.barButtonItemIdentyfikujNierozliczonePlatnosci.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemIdentyfikujPlatnosci_ItemClick);
            // 
            // barButtonItemSetDokumentyJakoOplacone
            // 
            this.barButtonItemSetDokumentyJakoOplacone.Caption = "Ustaw status \'opłacono\' dla zaznaczonych dokumentów";
            this.barButtonItemSetDokumentyJakoOplacone.CategoryGuid = new System.Guid("84defc22-3ba4-47c7-ad7a-ea20d54f5b72");
            this.barButtonItemSetDokumentyJakoOplacone.Id = 22;
            this.barButtonItemSetDokumentyJakoOplacone.Name = "barButtonItemSetDokumentyJakoOplacone";
            this.barButtonItemSetDokumentyJakoOplacone.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemSetDokumentyJakoOplacone_ItemClick);
            // 
            // barButtonItemSetDokumentyJakoOplaconeIDateZaplaty
            // 
            this.barButtonItemSetDokumentyJakoOplaconeIDateZaplaty.Caption = "Ustaw status \'opłacono\' i dzisiejszą datę zapłaty dla zaznaczonych dokumentów";
            this.barButtonItemSetDokumentyJakoOplaconeIDateZaplaty.CategoryGuid = new System.Guid("84defc22-3ba4-47c7-ad7a-ea20d54f5b72");
            this.barButtonItemSetDokumentyJakoOplaconeIDateZaplaty.Id = 26;
            this.barButtonItemSetDokumentyJakoOplaconeIDateZaplaty.Name = "barButtonItemSetDokumentyJakoOplaconeIDateZaplaty";
            this.barButtonItemSetDokumentyJakoOplaconeIDateZaplaty.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemSetDokumentyJakoOplaconeIDateZaplaty_ItemClick);
            // 
            // barSubItemRejestrVAT
            // 
            this.barSubItemRejestrVAT.Caption = "Rejestr VAT";
            this.barSubItemRejestrVAT.CategoryGuid = new System.Guid("84defc22-3ba4-47c7-ad7a-ea20d54f5b72");
            this.barSubItemRejestrVAT.Id = 27;
            this.barSubItemRejestrVAT.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemMarkDocumentsNotInRejestrVATByDokumentPowiazany),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemMarkDocumentsNotInRejestrVATByNumerDokumentu)});
            this.barSubItemRejestrVAT.Name = "barSubItemRejestrVAT";
            // 
            // barHeaderItemKSEFInne
            // 
            this.barHeaderItemKSEFInne.Caption = "Inne";
            this.barHeaderItemKSEFInne.CategoryGuid = new System.Guid("e38bc86a-a5de-44d0-a7be-2ca734ec24e4");
            this.barHeaderItemKSEFInne.Id = 33;
            this.barHeaderItemKSEFInne.Name = "barHeaderItemKSEFInne";
            // 
            // barHeaderItemKSeFSesja
            // 
            this.barHeaderItemKSeFSesja.Caption = "Sesja";
            this.barHeaderItemKSeFSesja.CategoryGuid = new System.Guid("e38bc86a-a5de-44d0-a7be-2ca734ec24e4");
            this.barHeaderItemKSeFSesja.Id = 34;
            this.barHeaderItemKSeFSesja.Name = "barHeaderItemKSeFSesja";
            // 
            // barToggleSwitchItem1
            // 
            this.barToggleSwitchItem1.Caption = "barToggleSwitchItem1";
            this.barToggleSwitchItem1.Id = 48;
            this.barToggleSwitchItem1.Name = "barToggleSwitchItem1";
            // 
            // checkEditByUwagi
            // 
            this.checkEditByUwagi.Location = new System.Drawing.Point(46, 579);
            this.checkEditByUwagi.MenuManager = this.barManager1;
            this.checkEditByUwagi.Name = "checkEditByUwagi";
            this.checkEditByUwagi.Properties.Caption = "Uwagi";
            this.checkEditByUwagi.Size = new System.Drawing.Size(57, 20);
            this.checkEditByUwagi.StyleController = this.layoutControlMain;
            this.checkEditByUwagi.TabIndex = 43;
            // 
            // textEditUwagi
            // 
            this.textEditUwagi.Location = new System.Drawing.Point(109, 579);
            this.textEditUwagi.MenuManager = this.barManager1;
            this.textEditUwagi.Name = "textEditUwagi";
            this.textEditUwagi.Size = new System.Drawing.Size(655, 22);
            this.textEditUwagi.StyleController = this.layoutControlMain;
            this.textEditUwagi.TabIndex = 42;
            // 
            // checkEditByPrzedmiotTransakcjiNazwa
            // 
            this.checkEditByPrzedmiotTransakcjiNazwa.Location = new System.Drawing.Point(46, 607);
            this.checkEditByPrzedmiotTransakcjiNazwa.MenuManager = this.barManager1;
            this.checkEditByPrzedmiotTransakcjiNazwa.Name = "checkEditByPrzedmiotTransakcjiNazwa";
            this.checkEditByPrzedmiotTransakcjiNazwa.Properties.Caption = "Przedmiot transakcji (nazwa)";
            this.checkEditByPrzedmiotTransakcjiNazwa.Size = new System.Drawing.Size(189, 20);
            this.checkEditByPrzedmiotTransakcjiNazwa.StyleController = this.layoutControlMain;
            this.checkEditByPrzedmiotTransakcjiNazwa.TabIndex = 41;
            // 
            // comboBoxEditPrzedmiotTransakcjiNazwa
            // 
            this.comboBoxEditPrzedmiotTransakcjiNazwa.Location = new System.Drawing.Point(241, 607);
            this.comboBoxEditPrzedmiotTransakcjiNazwa.MenuManager = this.barManager1;
            this.comboBoxEditPrzedmiotTransakcjiNazwa.Name = "comboBoxEditPrzedmiotTransakcjiNazwa";
            this.comboBoxEditPrzedmiotTransakcjiNazwa.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditPrzedmiotTransakcjiNazwa.Size = new System.Drawing.Size(523, 22);
            this.comboBoxEditPrzedmiotTransakcjiNazwa.StyleController = this.layoutControlMain;
            this.comboBoxEditPrzedmiotTransakcjiNazwa.TabIndex = 40;
            // 
            // checkEditByKontrahentNazwa
            // 
            this.checkEditByKontrahentNazwa.Location = new System.Drawing.Point(46, 613);
            this.checkEditByKontrahentNazwa.MenuManager = this.barManager1;
            this.checkEditByKontrahentNazwa.Name = "checkEditByKontrahentNazwa";
            this.checkEditByKontrahentNazwa.Properties.Caption = "Kontrahent (nazwa)";
            this.checkEditByKontrahentNazwa.Size = new System.Drawing.Size(141, 20);
            this.checkEditByKontrahentNazwa.StyleController = this.layoutControlMain;
            this.checkEditByKontrahentNazwa.TabIndex = 39;
            // 
            // textEditKontrahentNazwa
            // 
            this.textEditKontrahentNazwa.Location = new System.Drawing.Point(193, 613);
            this.textEditKontrahentNazwa.MenuManager = this.barManager1;
            this.textEditKontrahentNazwa.Name = "textEditKontrahentNazwa";
            this.textEditKontrahentNazwa.Size = new System.Drawing.Size(571, 22);
            this.textEditKontrahentNazwa.StyleController = this.layoutControlMain;
            this.textEditKontrahentNazwa.TabIndex = 38;
            // 
            // checkEditByAtrybutyDokumentu
            // 
            this.checkEditByAtrybutyDokumentu.Location = new System.Drawing.Point(46, 579);
            this.checkEditByAtrybutyDokumentu.MenuManager = this.barManager1;
            this.checkEditByAtrybutyDokumentu.Name = "checkEditByAtrybutyDokumentu";
            this.checkEditByAtrybutyDokumentu.Properties.Caption = "Atrybuty dokumentu";
            this.checkEditByAtrybutyDokumentu.Size = new System.Drawing.Size(136, 20);
            this.checkEditByAtrybutyDokumentu.StyleController = this.layoutControlMain;
            this.checkEditByAtrybutyDokumentu.TabIndex = 37;
            // 
            // checkedListBoxControlAtrybuty
            // 
            this.checkedListBoxControlAtrybuty.Cursor = System.Windows.Forms.Cursors.Default;
            this.checkedListBoxControlAtrybuty.Location = new System.Drawing.Point(188, 579);
            this.checkedListBoxControlAtrybuty.Name = "checkedListBoxControlAtrybuty";
            this.checkedListBoxControlAtrybuty.Size = new System.Drawing.Size(576, 92);
            this.checkedListBoxControlAtrybuty.StyleController = this.layoutControlMain;
            this.checkedListBoxControlAtrybuty.TabIndex = 36;
            // 
            // checkEditByTerminPlatnosciPoTerminie
            // 
            this.checkEditByTerminPlatnosciPoTerminie.Location = new System.Drawing.Point(46, 607);
            this.checkEditByTerminPlatnosciPoTerminie.MenuManager = this.barManager1;
            this.checkEditByTerminPlatnosciPoTerminie.Name = "checkEditByTerminPlatnosciPoTerminie";
            this.checkEditByTerminPlatnosciPoTerminie.Properties.Caption = "Po terminie płatności";
            this.checkEditByTerminPlatnosciPoTerminie.Size = new System.Drawing.Size(718, 20);
            this.checkEditByTerminPlatnosciPoTerminie.StyleController = this.layoutControlMain;
            this.checkEditByTerminPlatnosciPoTerminie.TabIndex = 35;
            // 
            // dropDownButtonActions
            // 
            this.dropDownButtonActions.DropDownControl = this.popupMenuActions;
            this.dropDownButtonActions.ImageOptions.Image = global::dorvaRel.UI.ERP.Properties.Resources.btn_command;
            this.dropDownButtonActions.Location = new System.Drawing.Point(263, 459);
            this.dropDownButtonActions.MenuManager = this.barManager1;
            this.dropDownButtonActions.Name = "dropDownButtonActions";
            this.dropDownButtonActions.Size = new System.Drawing.Size(144, 34);
            this.dropDownButtonActions.StyleController = this.layoutControlMain;
            this.dropDownButtonActions.TabIndex = 34;
            this.dropDownButtonActions.Text = "Polecenia";
            this.dropDownButtonActions.Click += new System.EventHandler(this.dropDownButtonActions_Click);
            // 
            // popupMenuActions
            // 
            this.popupMenuActions.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItemKsiegowosc),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItemRejestrVAT),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItemRozliczenia)});
            this.popupMenuActions.Manager = this.barManager1;
            this.popupMenuActions.Name = "popupMenuActions";
            // 
            // checkEditSearchInIds
            // 
            this.checkEditSearchInIds.Location = new System.Drawing.Point(795, 622);
            this.checkEditSearchInIds.MenuManager = this.barManager1;
            this.checkEditSearchInIds.Name = "checkEditSearchInIds";
            this.checkEditSearchInIds.Properties.Caption = "Szukaj w wyświetlonych";
            this.checkEditSearchInIds.Size = new System.Drawing.Size(174, 20);
            this.checkEditSearchInIds.StyleController = this.layoutControlMain;
            this.checkEditSearchInIds.TabIndex = 33;
            // 
            // dropDownButtonReports
            // 
            this.dropDownButtonReports.DropDownControl = this.popupMenuReports;
            this.dropDownButtonReports.ImageOptions.Image = global::dorvaRel.UI.ERP.Properties.Resources.btn_reports;
            this.dropDownButtonReports.Location = new System.Drawing.Point(596, 459);
            this.dropDownButtonReports.MenuManager = this.barManager1;
            this.dropDownButtonReports.Name = "dropDownButtonReports";
            this.dropDownButtonReports.Size = new System.Drawing.Size(100, 34);
            this.dropDownButtonReports.StyleController = this.layoutControlMain;
            this.dropDownButtonReports.TabIndex = 32;
            this.dropDownButtonReports.Text = "Raporty";
            this.dropDownButtonReports.Click += new System.EventHandler(this.dropDownButtonReports_Click);
            // 
            // popupMenuReports
            // 
            this.popupMenuReports.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemReportSprzedazWgAsortymentu),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemReportSprzedazWgKontrahenta)});
            this.popupMenuReports.Manager = this.barManager1;
            this.popupMenuReports.Name = "popupMenuReports";
            // 
            // xtraUserControlAsortymentChooser1
            // 
            this.xtraUserControlAsortymentChooser1.Asortyment = null;
            this.xtraUserControlAsortymentChooser1.Location = new System.Drawing.Point(241, 579);
            this.xtraUserControlAsortymentChooser1.Name = "xtraUserControlAsortymentChooser1";
            this.xtraUserControlAsortymentChooser1.ShowAddButton = true;
            this.xtraUserControlAsortymentChooser1.Size = new System.Drawing.Size(523, 22);
            this.xtraUserControlAsortymentChooser1.TabIndex = 31;
            // 
            // checkEditByPrzedmiotTransakcji
            // 
            this.checkEditByPrzedmiotTransakcji.Location = new System.Drawing.Point(46, 579);
            this.checkEditByPrzedmiotTransakcji.MenuManager = this.barManager1;
            this.checkEditByPrzedmiotTransakcji.Name = "checkEditByPrzedmiotTransakcji";
            this.checkEditByPrzedmiotTransakcji.Properties.Caption = "Przedmiot transakcji";
            this.checkEditByPrzedmiotTransakcji.Size = new System.Drawing.Size(189, 20);
            this.checkEditByPrzedmiotTransakcji.StyleController = this.layoutControlMain;
            this.checkEditByPrzedmiotTransakcji.TabIndex = 30;
            // 
            // checkEditRolaKontrahentaNabywca
            // 
            this.checkEditRolaKontrahentaNabywca.EditValue = true;
            this.checkEditRolaKontrahentaNabywca.Location = new System.Drawing.Point(481, 641);
            this.checkEditRolaKontrahentaNabywca.MenuManager = this.barManager1;
            this.checkEditRolaKontrahentaNabywca.Name = "checkEditRolaKontrahentaNabywca";
            this.checkEditRolaKontrahentaNabywca.Properties.Caption = "Nabywca";
            this.checkEditRolaKontrahentaNabywca.Size = new System.Drawing.Size(283, 20);
            this.checkEditRolaKontrahentaNabywca.StyleController = this.layoutControlMain;
            this.checkEditRolaKontrahentaNabywca.TabIndex = 29;
            // 
            // checkEditRolaKontrahentaSprzedawca
            // 
            this.checkEditRolaKontrahentaSprzedawca.EditValue = true;
            this.checkEditRolaKontrahentaSprzedawca.Location = new System.Drawing.Point(193, 641);
            this.checkEditRolaKontrahentaSprzedawca.MenuManager = this.barManager1;
            this.checkEditRolaKontrahentaSprzedawca.Name = "checkEditRolaKontrahentaSprzedawca";
            this.checkEditRolaKontrahentaSprzedawca.Properties.Caption = "Sprzedawca";
            this.checkEditRolaKontrahentaSprzedawca.Size = new System.Drawing.Size(282, 20);
            this.checkEditRolaKontrahentaSprzedawca.StyleController = this.layoutControlMain;
            this.checkEditRolaKontrahentaSprzedawca.TabIndex = 28;
            // 
            // checkEditByRolaKontrahenta
            // 
            this.checkEditByRolaKontrahenta.Location = new System.Drawing.Point(46, 641);
            this.checkEditByRolaKontrahenta.MenuManager = this.barManager1;
            this.checkEditByRolaKontrahenta.Name = "checkEditByRolaKontrahenta";
            this.checkEditByRolaKontrahenta.Properties.Caption = "Rola kontrahenta";
            this.checkEditByRolaKontrahenta.Size = new System.Drawing.Size(141, 20);
            this.checkEditByRolaKontrahenta.StyleController = this.layoutControlMain;
            this.checkEditByRolaKontrahenta.TabIndex = 27;
            // 
            // spinEditKwotaBruttoDo
            // 
            this.spinEditKwotaBruttoDo.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinEditKwotaBruttoDo.Location = new System.Drawing.Point(514, 635);
            this.spinEditKwotaBruttoDo.MenuManager = this.barManager1;
            this.spinEditKwotaBruttoDo.Name = "spinEditKwotaBruttoDo";
            this.spinEditKwotaBruttoDo.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.spinEditKwotaBruttoDo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinEditKwotaBruttoDo.Properties.DisplayFormat.FormatString = "n2";
            this.spinEditKwotaBruttoDo.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinEditKwotaBruttoDo.Properties.EditFormat.FormatString = "n2";
            this.spinEditKwotaBruttoDo.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinEditKwotaBruttoDo.Properties.Mask.EditMask = "n";
            this.spinEditKwotaBruttoDo.Size = new System.Drawing.Size(250, 22);
            this.spinEditKwotaBruttoDo.StyleController = this.layoutControlMain;
            this.spinEditKwotaBruttoDo.TabIndex = 26;
            // 
            // spinEditKwotaBruttoOd
            // 
            this.spinEditKwotaBruttoOd.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinEditKwotaBruttoOd.Location = new System.Drawing.Point(240, 635);
            this.spinEditKwotaBruttoOd.MenuManager = this.barManager1;
            this.spinEditKwotaBruttoOd.Name = "spinEditKwotaBruttoOd";
            this.spinEditKwotaBruttoOd.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.spinEditKwotaBruttoOd.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinEditKwotaBruttoOd.Properties.DisplayFormat.FormatString = "n2";
            this.spinEditKwotaBruttoOd.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinEditKwotaBruttoOd.Properties.EditFormat.FormatString = "n2";
            this.spinEditKwotaBruttoOd.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinEditKwotaBruttoOd.Properties.Mask.EditMask = "n";
            this.spinEditKwotaBruttoOd.Size = new System.Drawing.Size(248, 22);
            this.spinEditKwotaBruttoOd.StyleController = this.layoutControlMain;
            this.spinEditKwotaBruttoOd.TabIndex = 25;
            this.spinEditKwotaBruttoOd.EditValueChanged += new System.EventHandler(this.spinEditKwotaBruttoOd_EditValueChanged);
            // 
            // checkEditByWartoscBrutto
            // 
            this.checkEditByWartoscBrutto.Location = new System.Drawing.Point(46, 635);
            this.checkEditByWartoscBrutto.MenuManager = this.barManager1;
            this.checkEditByWartoscBrutto.Name = "checkEditByWartoscBrutto";
            this.checkEditByWartoscBrutto.Properties.Caption = "Wartość brutto";
            this.checkEditByWartoscBrutto.Size = new System.Drawing.Size(167, 20);
            this.checkEditByWartoscBrutto.StyleController = this.layoutControlMain;
            this.checkEditByWartoscBrutto.TabIndex = 24;
            // 
            // checkedListBoxControlTypDokumentu
            // 
            this.checkedListBoxControlTypDokumentu.CheckOnClick = true;
            this.checkedListBoxControlTypDokumentu.Location = new System.Drawing.Point(192, 579);
            this.checkedListBoxControlTypDokumentu.Name = "checkedListBoxControlTypDokumentu";
            this.checkedListBoxControlTypDokumentu.Size = new System.Drawing.Size(572, 92);
            this.checkedListBoxControlTypDokumentu.StyleController = this.layoutControlMain;
            this.checkedListBoxControlTypDokumentu.TabIndex = 23;
            // 
            // checkEditByTypDokumentu
            // 
            this.checkEditByTypDokumentu.Location = new System.Drawing.Point(46, 579);
            this.checkEditByTypDokumentu.MenuManager = this.barManager1;
            this.checkEditByTypDokumentu.Name = "checkEditByTypDokumentu";
            this.checkEditByTypDokumentu.Properties.Caption = "Typ dokumentu";
            this.checkEditByTypDokumentu.Size = new System.Drawing.Size(140, 20);
            this.checkEditByTypDokumentu.StyleController = this.layoutControlMain;
            this.checkEditByTypDokumentu.TabIndex = 22;
            // 
            // simpleButtonExport
            // 
            this.simpleButtonExport.ImageOptions.Image = global::dorvaRel.UI.ERP.Properties.Resources.btn_export;
            this.simpleButtonExport.Location = new System.Drawing.Point(702, 459);
            this.simpleButtonExport.Name = "simpleButtonExport";
            this.simpleButtonExport.Size = new System.Drawing.Size(93, 34);
            this.simpleButtonExport.StyleController = this.layoutControlMain;
            this.simpleButtonExport.TabIndex = 21;
            this.simpleButtonExport.Text = "Eksportuj";
            this.simpleButtonExport.Click += new System.EventHandler(this.simpleButtonExport_Click);
            // 
            // comboBoxEditStatusPlatnosci
            // 
            this.comboBoxEditStatusPlatnosci.Location = new System.Drawing.Point(193, 579);
            this.comboBoxEditStatusPlatnosci.MenuManager = this.barManager1;
            this.comboBoxEditStatusPlatnosci.Name = "comboBoxEditStatusPlatnosci";
            this.comboBoxEditStatusPlatnosci.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditStatusPlatnosci.Properties.Items.AddRange(new object[] {
            "Wszystkie",
            "Oczekuje na płatność",
            "Opłacono"});
            this.comboBoxEditStatusPlatnosci.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditStatusPlatnosci.Size = new System.Drawing.Size(571, 22);
            this.comboBoxEditStatusPlatnosci.StyleController = this.layoutControlMain;
            this.comboBoxEditStatusPlatnosci.TabIndex = 20;
            // 
            // checkEditByStatusPlatnosci
            // 
            this.checkEditByStatusPlatnosci.EditValue = true;
            this.checkEditByStatusPlatnosci.Location = new System.Drawing.Point(46, 579);
            this.checkEditByStatusPlatnosci.MenuManager = this.barManager1;
            this.checkEditByStatusPlatnosci.Name = "checkEditByStatusPlatnosci";
            this.checkEditByStatusPlatnosci.Properties.Caption = "Status płatności";
            this.checkEditByStatusPlatnosci.Size = new System.Drawing.Size(141, 20);
            this.checkEditByStatusPlatnosci.StyleController = this.layoutControlMain;
            this.checkEditByStatusPlatnosci.TabIndex = 19;
            // 
            // checkEditByNumerDokumentu
            // 
            this.checkEditByNumerDokumentu.EditValue = true;
            this.checkEditByNumerDokumentu.Location = new System.Drawing.Point(46, 579);
            this.checkEditByNumerDokumentu.MenuManager = this.barManager1;
            this.checkEditByNumerDokumentu.Name = "checkEditByNumerDokumentu";
            this.checkEditByNumerDokumentu.Properties.Caption = "Numer (obcy) dokumentu";
            this.checkEditByNumerDokumentu.Size = new System.Drawing.Size(167, 20);
            this.checkEditByNumerDokumentu.StyleController = this.layoutControlMain;
            this.checkEditByNumerDokumentu.TabIndex = 18;
            // 
            // textEditNumerDokumentu
            // 
            this.textEditNumerDokumentu.Location = new System.Drawing.Point(219, 579);
            this.textEditNumerDokumentu.MenuManager = this.barManager1;
            this.textEditNumerDokumentu.Name = "textEditNumerDokumentu";
            this.textEditNumerDokumentu.Size = new System.Drawing.Size(545, 22);
            this.textEditNumerDokumentu.StyleController = this.layoutControlMain;
            this.textEditNumerDokumentu.TabIndex = 17;
            // 
            // checkEditByKontrahent
            // 
            this.checkEditByKontrahent.EditValue = true;
            this.checkEditByKontrahent.Location = new System.Drawing.Point(46, 579);
            this.checkEditByKontrahent.MenuManager = this.barManager1;
            this.checkEditByKontrahent.Name = "checkEditByKontrahent";
            this.checkEditByKontrahent.Properties.Caption = "Kontrahent";
            this.checkEditByKontrahent.Size = new System.Drawing.Size(141, 20);
            this.checkEditByKontrahent.StyleController = this.layoutControlMain;
            this.checkEditByKontrahent.TabIndex = 16;
            // 
            // checkEditByDataDokumentu
            // 
            this.checkEditByDataDokumentu.EditValue = true;
            this.checkEditByDataDokumentu.Location = new System.Drawing.Point(46, 607);
            this.checkEditByDataDokumentu.MenuManager = this.barManager1;
            this.checkEditByDataDokumentu.Name = "checkEditByDataDokumentu";
            this.checkEditByDataDokumentu.Properties.Caption = "Data dokumentu";
            this.checkEditByDataDokumentu.Size = new System.Drawing.Size(167, 20);
            this.checkEditByDataDokumentu.StyleController = this.layoutControlMain;
            this.checkEditByDataDokumentu.TabIndex = 15;
            // 
            // dropDownButtonAdd
            // 
            this.dropDownButtonAdd.DropDownControl = this.popupMenuAdd;
            this.dropDownButtonAdd.ImageOptions.Image = global::dorvaRel.UI.ERP.Properties.Resources.btn_add;
            this.dropDownButtonAdd.Location = new System.Drawing.Point(16, 459);
            this.dropDownButtonAdd.Name = "dropDownButtonAdd";
            this.dropDownButtonAdd.Size = new System.Drawing.Size(123, 34);
            this.dropDownButtonAdd.StyleController = this.layoutControlMain;
            this.dropDownButtonAdd.TabIndex = 14;
            this.dropDownButtonAdd.Text = "Dodaj";
            this.dropDownButtonAdd.Click += new System.EventHandler(this.dropDownButtonAdd_Click);
            // 
            // popupMenuAdd
            // 
            this.popupMenuAdd.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barHeaderItemSprzedaz),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemFVS),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemFS),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemPVS),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemPROV),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemPRO),
            new DevExpress.XtraBars.LinkPersistInfo(this.barHeaderItemZakup),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemFVZ),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemFZ),
            new DevExpress.XtraBars.LinkPersistInfo(this.barHeaderItemInne),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemNW)});
            this.popupMenuAdd.Manager = this.barManager1;
            this.popupMenuAdd.Name = "popupMenuAdd";
            // 
            // simpleButtonClear
            // 
            this.simpleButtonClear.Location = new System.Drawing.Point(795, 537);
            this.simpleButtonClear.Name = "simpleButtonClear";
            this.simpleButtonClear.Size = new System.Drawing.Size(174, 27);
            this.simpleButtonClear.StyleController = this.layoutControlMain;
            this.simpleButtonClear.TabIndex = 12;
            this.simpleButtonClear.Text = "Czyść";
            this.simpleButtonClear.Click += new System.EventHandler(this.simpleButtonClear_Click);
            // 
            // xtraUserControlKontrahentChooser1
            // 
            this.xtraUserControlKontrahentChooser1.AddButtonShown = false;
            this.xtraUserControlKontrahentChooser1.ItemLabel = "Kontrahent";
            this.xtraUserControlKontrahentChooser1.Location = new System.Drawing.Point(193, 579);
            this.xtraUserControlKontrahentChooser1.Margin = new System.Windows.Forms.Padding(0);
            this.xtraUserControlKontrahentChooser1.Name = "xtraUserControlKontrahentChooser1";
            this.xtraUserControlKontrahentChooser1.SelectedItem = null;
            this.xtraUserControlKontrahentChooser1.ShowButtonShown = true;
            this.xtraUserControlKontrahentChooser1.Size = new System.Drawing.Size(571, 28);
            this.xtraUserControlKontrahentChooser1.TabIndex = 11;
            // 
            // simpleButtonSearch
            // 
            this.simpleButtonSearch.Location = new System.Drawing.Point(795, 570);
            this.simpleButtonSearch.Name = "simpleButtonSearch";
            this.simpleButtonSearch.Size = new System.Drawing.Size(174, 27);
            this.simpleButtonSearch.StyleController = this.layoutControlMain;
            this.simpleButtonSearch.TabIndex = 10;
            this.simpleButtonSearch.Text = "Szukaj";
            this.simpleButtonSearch.Click += new System.EventHandler(this.simpleButtonSearch_Click);
            // 
            // dateEditFilterDateTo
            // 
            this.dateEditFilterDateTo.EditValue = null;
            this.dateEditFilterDateTo.Location = new System.Drawing.Point(514, 607);
            this.dateEditFilterDateTo.Name = "dateEditFilterDateTo";
            this.dateEditFilterDateTo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEditFilterDateTo.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dateEditFilterDateTo.Size = new System.Drawing.Size(250, 22);
            this.dateEditFilterDateTo.StyleController = this.layoutControlMain;
            this.dateEditFilterDateTo.TabIndex = 9;
            // 
            // dateEditFilterDateSince
            // 
            this.dateEditFilterDateSince.EditValue = null;
            this.dateEditFilterDateSince.Location = new System.Drawing.Point(240, 607);
            this.dateEditFilterDateSince.Name = "dateEditFilterDateSince";
            this.dateEditFilterDateSince.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEditFilterDateSince.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dateEditFilterDateSince.Size = new System.Drawing.Size(248, 22);
            this.dateEditFilterDateSince.StyleController = this.layoutControlMain;
            this.dateEditFilterDateSince.TabIndex = 8;
            this.dateEditFilterDateSince.EditValueChanged += new System.EventHandler(this.dateEditFilterDateSince_EditValueChanged);
            // 
            // simpleButtonShow
            // 
            this.simpleButtonShow.ImageOptions.Image = global::dorvaRel.UI.ERP.Properties.Resources.btn_choose;
            this.simpleButtonShow.Location = new System.Drawing.Point(801, 459);
            this.simpleButtonShow.Name = "simpleButtonShow";
            this.simpleButtonShow.Size = new System.Drawing.Size(183, 34);
            this.simpleButtonShow.StyleController = this.layoutControlMain;
            this.simpleButtonShow.TabIndex = 7;
            this.simpleButtonShow.Text = "Pokaż zaznaczony rekord";
            this.simpleButtonShow.Click += new System.EventHandler(this.simpleButtonShow_Click);
            // 
            // simpleButtonDelete
            // 
            this.simpleButtonDelete.ImageOptions.Image = global::dorvaRel.UI.ERP.Properties.Resources.btn_delete;
            this.simpleButtonDelete.Location = new System.Drawing.Point(145, 459);
            this.simpleButtonDelete.Name = "simpleButtonDelete";
            this.simpleButtonDelete.Size = new System.Drawing.Size(112, 34);
            this.simpleButtonDelete.StyleController = this.layoutControlMain;
            this.simpleButtonDelete.TabIndex = 5;
            this.simpleButtonDelete.Text = "Usuń";
            this.simpleButtonDelete.Click += new System.EventHandler(this.simpleButtonDelete_Click);
            // 
            // myXtraGridControlDokumentList
            // 
            this.myXtraGridControlDokumentList.AllowCustomization = true;
            this.myXtraGridControlDokumentList.DataSource = this.bindingSourceDokumentList;
            this.myXtraGridControlDokumentList.IMenuStripActionsOwner = null;
            this.myXtraGridControlDokumentList.KeepLookChanges = true;
            this.myXtraGridControlDokumentList.Location = new System.Drawing.Point(16, 35);
            this.myXtraGridControlDokumentList.MainView = this.gridViewDokumentList;
            this.myXtraGridControlDokumentList.Name = "myXtraGridControlDokumentList";
            this.myXtraGridControlDokumentList.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemMemoEditMultiline,
            this.repositoryItemCheckEditPlatnosc,
            this.repositoryItemCheckEditSkutekMagazynowy,
            this.repositoryItemCheckEditRozrachunek,
            this.repositoryItemImageComboBoxStatusKSeF});
            this.myXtraGridControlDokumentList.Size = new System.Drawing.Size(968, 418);
            this.myXtraGridControlDokumentList.TabIndex = 4;
            this.myXtraGridControlDokumentList.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewDokumentList});
            this.myXtraGridControlDokumentList.Load += new System.EventHandler(this.myXtraGridControlDokumentList_Load);
            // 
            // bindingSourceDokumentList
            // 
            this.bindingSourceDokumentList.DataSource = typeof(dorvaRel.ORM.Models.Dokumenty.DokumentList);
            // 
            // gridViewDokumentList
            // 
            this.gridViewDokumentList.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colSrodowiskoKSeF,
            this.colStatusKSeF,
            this.colZaplacono,
            this.colSkutekMagazynowy,
            this.colDataWystawieniaDokumentu,
            this.colTypDokumentuKod,
            this.colNumerDokumentu,
            this.colNumerWewnetrznyNumer,
            this.colDataOperacjiGospodarczej,
            this.colKontrahentRola,
            this.colKontrahentNazwa,
            this.colKontrahentNip,
            this.colKontrahentAdres1Linia,
            this.colWartoscNetto,
            this.colWartoscBrutto,
            this.colCzyRozrachunek,
            this.colTerminPlatnosci});
            this.gridViewDokumentList.GridControl = this.myXtraGridControlDokumentList;
            this.gridViewDokumentList.Name = "gridViewDokumentList";
            this.gridViewDokumentList.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewDokumentList.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewDokumentList.OptionsBehavior.AutoPopulateColumns = false;
            this.gridViewDokumentList.OptionsBehavior.Editable = false;
            this.gridViewDokumentList.OptionsBehavior.ReadOnly = true;
            this.gridViewDokumentList.OptionsCustomization.AllowRowSizing = true;
            this.gridViewDokumentList.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridViewDokumentList.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewDokumentList.OptionsSelection.MultiSelect = true;
            this.gridViewDokumentList.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CheckBoxRowSelect;
            this.gridViewDokumentList.OptionsSelection.ShowCheckBoxSelectorInColumnHeader = DevExpress.Utils.DefaultBoolean.True;
            this.gridViewDokumentList.OptionsView.ColumnAutoWidth = false;
            this.gridViewDokumentList.OptionsView.RowAutoHeight = true;
            this.gridViewDokumentList.OptionsView.ShowFooter = true;
            this.gridViewDokumentList.OptionsView.ShowGroupPanel = false;
            this.gridViewDokumentList.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gridViewDokumentList_CustomDrawCell);
            this.gridViewDokumentList.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.gridViewDokumentList_RowCellStyle);
            this.gridViewDokumentList.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridViewDokumentList_FocusedRowChanged);
            this.gridViewDokumentList.CustomColumnSort += new DevExpress.XtraGrid.Views.Base.CustomColumnSortEventHandler(this.gridViewDokumentList_CustomColumnSort);
            // 
            // colSrodowiskoKSeF
            // 
            this.colSrodowiskoKSeF.AppearanceCell.Options.UseTextOptions = true;
            this.colSrodowiskoKSeF.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.colSrodowiskoKSeF.Caption = "Środowisko KSeF";
            this.colSrodowiskoKSeF.FieldName = "SrodowiskoKSeF";
            this.colSrodowiskoKSeF.Name = "colSrodowiskoKSeF";
            this.colSrodowiskoKSeF.Visible = true;
            this.colSrodowiskoKSeF.VisibleIndex = 1;
            this.colSrodowiskoKSeF.Width = 35;
            // 
            // colStatusKSeF
            // 
            this.colStatusKSeF.Caption = "Status KSeF";
            this.colStatusKSeF.ColumnEdit = this.repositoryItemImageComboBoxStatusKSeF;
            this.colStatusKSeF.CustomizationCaption = "Status KSeF";
            this.colStatusKSeF.FieldName = "StatusKSeF";
            this.colStatusKSeF.MinWidth = 35;
            this.colStatusKSeF.Name = "colStatusKSeF";
            this.colStatusKSeF.ToolTip = "Status KSeF";
            this.colStatusKSeF.Visible = true;
            this.colStatusKSeF.VisibleIndex = 2;
            this.colStatusKSeF.Width = 82;
            // 
            // repositoryItemImageComboBoxStatusKSeF
            // 
            this.repositoryItemImageComboBoxStatusKSeF.AllowDropDownWhenReadOnly = DevExpress.Utils.DefaultBoolean.False;
            this.repositoryItemImageComboBoxStatusKSeF.AutoHeight = false;
            this.repositoryItemImageComboBoxStatusKSeF.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemImageComboBoxStatusKSeF.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", null, 0),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Nieprzekazana", "0", 1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Przekazana", "P", 2),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Wystawiona", "1", 3),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Błędna", "B", 4)});
            this.repositoryItemImageComboBoxStatusKSeF.LargeImages = this.imageCollectionStatusKSeF;
            this.repositoryItemImageComboBoxStatusKSeF.Name = "repositoryItemImageComboBoxStatusKSeF";
            this.repositoryItemImageComboBoxStatusKSeF.ReadOnly = true;
            this.repositoryItemImageComboBoxStatusKSeF.SmallImages = this.imageCollectionStatusKSeF;
            // 
            // imageCollectionStatusKSeF
            // 
            this.imageCollectionStatusKSeF.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollectionStatusKSeF.ImageStream")));
            this.imageCollectionStatusKSeF.InsertImage(global::dorvaRel.UI.ERP.Properties.Resources.grayed_checkbox, "grayed_checkbox", typeof(global::dorvaRel.UI.ERP.Properties.Resources), 0);
            this.imageCollectionStatusKSeF.Images.SetKeyName(0, "grayed_checkbox");
            this.imageCollectionStatusKSeF.InsertImage(global::dorvaRel.UI.ERP.Properties.Resources.unchecked_checkbox, "unchecked_checkbox", typeof(global::dorvaRel.UI.ERP.Properties.Resources), 1);
            this.imageCollectionStatusKSeF.Images.SetKeyName(1, "unchecked_checkbox");
            this.imageCollectionStatusKSeF.InsertImage(global::dorvaRel.UI.ERP.Properties.Resources.upload_to_cloud, "upload_to_cloud", typeof(global::dorvaRel.UI.ERP.Properties.Resources), 2);
            this.imageCollectionStatusKSeF.Images.SetKeyName(2, "upload_to_cloud");
            this.imageCollectionStatusKSeF.InsertImage(global::dorvaRel.UI.ERP.Properties.Resources.checked_checkbox, "checked_checkbox", typeof(global::dorvaRel.UI.ERP.Properties.Resources), 3);
            this.imageCollectionStatusKSeF.Images.SetKeyName(3, "checked_checkbox");
            this.imageCollectionStatusKSeF.InsertImage(global::dorvaRel.UI.ERP.Properties.Resources.cancel, "cancel", typeof(global::dorvaRel.UI.ERP.Properties.Resources), 4);
            this.imageCollectionStatusKSeF.Images.SetKeyName(4, "cancel");
            // 
            // colZaplacono
            // 
            this.colZaplacono.AppearanceHeader.Options.UseTextOptions = true;
            this.colZaplacono.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colZaplacono.Caption = "Pł.";
            this.colZaplacono.ColumnEdit = this.repositoryItemCheckEditPlatnosc;
            this.colZaplacono.CustomizationCaption = "Status płatności";
            this.colZaplacono.FieldName = "Zaplacono";
            this.colZaplacono.MaxWidth = 35;
            this.colZaplacono.MinWidth = 35;
            this.colZaplacono.Name = "colZaplacono";
            this.colZaplacono.ToolTip = "Status płatności";
            this.colZaplacono.Visible = true;
            this.colZaplacono.VisibleIndex = 3;
            this.colZaplacono.Width = 35;
            // 
            // repositoryItemCheckEditPlatnosc
            // 
            this.repositoryItemCheckEditPlatnosc.AutoHeight = false;
            this.repositoryItemCheckEditPlatnosc.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UserDefined;
            this.repositoryItemCheckEditPlatnosc.ImageOptions.ImageChecked = global::dorvaRel.UI.ERP.Properties.Resources.status_paid;
            this.repositoryItemCheckEditPlatnosc.Name = "repositoryItemCheckEditPlatnosc";
            // 
            // colSkutekMagazynowy
            // 
            this.colSkutekMagazynowy.AppearanceHeader.Options.UseTextOptions = true;
            this.colSkutekMagazynowy.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colSkutekMagazynowy.Caption = "Mag.";
            this.colSkutekMagazynowy.ColumnEdit = this.repositoryItemCheckEditSkutekMagazynowy;
            this.colSkutekMagazynowy.CustomizationCaption = "Skutek magazynowy";
            this.colSkutekMagazynowy.FieldName = "SkutekMagazynowy";
            this.colSkutekMagazynowy.MaxWidth = 35;
            this.colSkutekMagazynowy.MinWidth = 35;
            this.colSkutekMagazynowy.Name = "colSkutekMagazynowy";
            this.colSkutekMagazynowy.ToolTip = "Skutek magazynowy";
            this.colSkutekMagazynowy.Visible = true;
            this.colSkutekMagazynowy.VisibleIndex = 4;
            this.colSkutekMagazynowy.Width = 35;
            // 
            // repositoryItemCheckEditSkutekMagazynowy
            // 
            this.repositoryItemCheckEditSkutekMagazynowy.AutoHeight = false;
            this.repositoryItemCheckEditSkutekMagazynowy.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UserDefined;
            this.repositoryItemCheckEditSkutekMagazynowy.ImageOptions.ImageChecked = global::dorvaRel.UI.ERP.Properties.Resources.status_stock_yes;
            this.repositoryItemCheckEditSkutekMagazynowy.ImageOptions.ImageUnchecked = global::dorvaRel.UI.ERP.Properties.Resources.status_stock_no;
            this.repositoryItemCheckEditSkutekMagazynowy.Name = "repositoryItemCheckEditSkutekMagazynowy";
            // 
            // colDataWystawieniaDokumentu
            // 
            this.colDataWystawieniaDokumentu.Caption = "Data dokumentu";
            this.colDataWystawieniaDokumentu.FieldName = "DataWystawieniaDokumentu";
            this.colDataWystawieniaDokumentu.Name = "colDataWystawieniaDokumentu";
            this.colDataWystawieniaDokumentu.ToolTip = "Data wystawienia dokumentu";
            this.colDataWystawieniaDokumentu.Visible = true;
            this.colDataWystawieniaDokumentu.VisibleIndex = 5;
            this.colDataWystawieniaDokumentu.Width = 80;
            // 
            // colTypDokumentuKod
            // 
            this.colTypDokumentuKod.Caption = "Dokument - kod / typ";
            this.colTypDokumentuKod.FieldName = "TypDokumentuKod";
            this.colTypDokumentuKod.Name = "colTypDokumentuKod";
            this.colTypDokumentuKod.Visible = true;
            this.colTypDokumentuKod.VisibleIndex = 6;
            // 
            // colNumerDokumentu
            // 
            this.colNumerDokumentu.Caption = "Numer dokumentu";
            this.colNumerDokumentu.FieldName = "NumerDokumentu";
            this.colNumerDokumentu.Name = "colNumerDokumentu";
            this.colNumerDokumentu.Visible = true;
            this.colNumerDokumentu.VisibleIndex = 7;
            this.colNumerDokumentu.Width = 110;
            // 
            // colNumerWewnetrznyNumer
            // 
            this.colNumerWewnetrznyNumer.Caption = "Dokument - numer kolejny";
            this.colNumerWewnetrznyNumer.FieldName = "NumerWewnetrznyNumer";
            this.colNumerWewnetrznyNumer.Name = "colNumerWewnetrznyNumer";
            this.colNumerWewnetrznyNumer.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            this.colNumerWewnetrznyNumer.Visible = true;
            this.colNumerWewnetrznyNumer.VisibleIndex = 8;
            this.colNumerWewnetrznyNumer.Width = 60;
            // 
            // colDataOperacjiGospodarczej
            // 
            this.colDataOperacjiGospodarczej.Caption = "Data transakcji";
            this.colDataOperacjiGospodarczej.FieldName = "DataOperacjiGospodarczej";
            this.colDataOperacjiGospodarczej.Name = "colDataOperacjiGospodarczej";
            this.colDataOperacjiGospodarczej.ToolTip = "Data operacji gospodarczej";
            this.colDataOperacjiGospodarczej.Visible = true;
            this.colDataOperacjiGospodarczej.VisibleIndex = 9;
            this.colDataOperacjiGospodarczej.Width = 80;
            // 
            // colKontrahentRola
            // 
            this.colKontrahentRola.Caption = "Kontrahent - rola";
            this.colKontrahentRola.FieldName = "KontrahentRola";
            this.colKontrahentRola.Name = "colKontrahentRola";
            this.colKontrahentRola.Visible = true;
            this.colKontrahentRola.VisibleIndex = 10;
            // 
            // colKontrahentNazwa
            // 
            this.colKontrahentNazwa.Caption = "Kontrahent - nazwa";
            this.colKontrahentNazwa.FieldName = "KontrahentNazwa";
            this.colKontrahentNazwa.Name = "colKontrahentNazwa";
            this.colKontrahentNazwa.Visible = true;
            this.colKontrahentNazwa.VisibleIndex = 11;
            this.colKontrahentNazwa.Width = 190;
            // 
            // colKontrahentNip
            // 
            this.colKontrahentNip.Caption = "Kontrahent - NIP";
            this.colKontrahentNip.FieldName = "KontrahentNip";
            this.colKontrahentNip.Name = "colKontrahentNip";
            this.colKontrahentNip.Visible = true;
            this.colKontrahentNip.VisibleIndex = 13;
            this.colKontrahentNip.Width = 100;
            // 
            // colKontrahentAdres1Linia
            // 
            this.colKontrahentAdres1Linia.Caption = "Kontrahent - adres";
            this.colKontrahentAdres1Linia.FieldName = "KontrahentAdres1Linia";
            this.colKontrahentAdres1Linia.Name = "colKontrahentAdres1Linia";
            this.colKontrahentAdres1Linia.Visible = true;
            this.colKontrahentAdres1Linia.VisibleIndex = 12;
            this.colKontrahentAdres1Linia.Width = 110;
            // 
            // colWartoscNetto
            // 
            this.colWartoscNetto.Caption = "Wartość netto";
            this.colWartoscNetto.FieldName = "WartoscNetto";
            this.colWartoscNetto.Name = "colWartoscNetto";
            this.colWartoscNetto.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "WartoscNetto", "{0:N2}")});
            this.colWartoscNetto.Visible = true;
            this.colWartoscNetto.VisibleIndex = 14;
            this.colWartoscNetto.Width = 100;
            // 
            // colWartoscBrutto
            // 
            this.colWartoscBrutto.Caption = "Wartość brutto";
            this.colWartoscBrutto.FieldName = "WartoscBrutto";
            this.colWartoscBrutto.Name = "colWartoscBrutto";
            this.colWartoscBrutto.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "WartoscBrutto", "{0:N2}")});
            this.colWartoscBrutto.Visible = true;
            this.colWartoscBrutto.VisibleIndex = 15;
            this.colWartoscBrutto.Width = 100;
            // 
            // colCzyRozrachunek
            // 
            this.colCzyRozrachunek.Caption = "Rozrachunek";
            this.colCzyRozrachunek.ColumnEdit = this.repositoryItemCheckEditRozrachunek;
            this.colCzyRozrachunek.FieldName = "CzyRozrachunek";
            this.colCzyRozrachunek.Name = "colCzyRozrachunek";
            this.colCzyRozrachunek.Visible = true;
            this.colCzyRozrachunek.VisibleIndex = 16;
            this.colCzyRozrachunek.Width = 65;
            // 
            // repositoryItemCheckEditRozrachunek
            // 
            this.repositoryItemCheckEditRozrachunek.AutoHeight = false;
            this.repositoryItemCheckEditRozrachunek.Name = "repositoryItemCheckEditRozrachunek";
            // 
            // colTerminPlatnosci
            // 
            this.colTerminPlatnosci.Caption = "Termin płatności";
            this.colTerminPlatnosci.FieldName = "TerminPlatnosci";
            this.colTerminPlatnosci.Name = "colTerminPlatnosci";
            this.colTerminPlatnosci.Visible = true;
            this.colTerminPlatnosci.VisibleIndex = 17;
            this.colTerminPlatnosci.Width = 80;
            // 
            // repositoryItemMemoEditMultiline
            // 
            this.repositoryItemMemoEditMultiline.Name = "repositoryItemMemoEditMultiline";
            // 
            // layoutControlGroupMain
            // 
            this.layoutControlGroupMain.CustomizationFormText = "Okno";
            this.layoutControlGroupMain.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroupMain.GroupBordersVisible = false;
            this.layoutControlGroupMain.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemGrid,
            this.layoutControlItemDelete,
            this.emptySpaceItem1,
            this.layoutControlItemShowRecord,
            this.layoutControlGroupFiltr,
            this.layoutControlItemAdd,
            this.layoutControlItemExport,
            this.layoutControlItemReports,
            this.layoutControlItemActions,
            this.layoutControlItemKSeF});
            this.layoutControlGroupMain.Name = "layoutControlGroupMain";
            this.layoutControlGroupMain.Size = new System.Drawing.Size(1000, 717);
            this.layoutControlGroupMain.Text = "Okno";
            this.layoutControlGroupMain.TextVisible = false;
            // 
            // layoutControlItemGrid
            // 
            this.layoutControlItemGrid.Control = this.myXtraGridControlDokumentList;
            this.layoutControlItemGrid.CustomizationFormText = "Lista dokumentów handlowych";
            this.layoutControlItemGrid.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemGrid.Name = "layoutControlItemGrid";
            this.layoutControlItemGrid.Size = new System.Drawing.Size(974, 443);
            this.layoutControlItemGrid.Text = "Lista dokumentów handlowych";
            this.layoutControlItemGrid.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItemGrid.TextSize = new System.Drawing.Size(174, 16);
            // 
            // layoutControlItemDelete
            // 
            this.layoutControlItemDelete.Control = this.simpleButtonDelete;
            this.layoutControlItemDelete.CustomizationFormText = "Usuń";
            this.layoutControlItemDelete.Location = new System.Drawing.Point(129, 443);
            this.layoutControlItemDelete.Name = "layoutControlItemDelete";
            this.layoutControlItemDelete.Size = new System.Drawing.Size(118, 40);
            this.layoutControlItemDelete.Text = "Usuń";
            this.layoutControlItemDelete.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemDelete.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            this.emptySpaceItem1.Location = new System.Drawing.Point(547, 443);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(33, 40);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItemShowRecord
            // 
            this.layoutControlItemShowRecord.Control = this.simpleButtonShow;
            this.layoutControlItemShowRecord.CustomizationFormText = "layoutControlItem4";
            this.layoutControlItemShowRecord.Location = new System.Drawing.Point(785, 443);
            this.layoutControlItemShowRecord.Name = "layoutControlItemShowRecord";
            this.layoutControlItemShowRecord.Size = new System.Drawing.Size(189, 40);
            this.layoutControlItemShowRecord.Text = "Pokaż";
            this.layoutControlItemShowRecord.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemShowRecord.TextVisible = false;
            // 
            // layoutControlGroupFiltr
            // 
            this.layoutControlGroupFiltr.CustomizationFormText = "Filtr";
            this.layoutControlGroupFiltr.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemSearchButton,
            this.emptySpaceItem2,
            this.layoutControlItemClear,
            this.tabbedControlGroupRozliczenia,
            this.layoutControlItem14});
            this.layoutControlGroupFiltr.Location = new System.Drawing.Point(0, 483);
            this.layoutControlGroupFiltr.Name = "layoutControlGroupFiltr";
            this.layoutControlGroupFiltr.Size = new System.Drawing.Size(974, 208);
            this.layoutControlGroupFiltr.Text = "Filtr";
            // 
            // layoutControlItemSearchButton
            // 
            this.layoutControlItemSearchButton.Control = this.simpleButtonSearch;
            this.layoutControlItemSearchButton.CustomizationFormText = "layoutControlItem4";
            this.layoutControlItemSearchButton.Location = new System.Drawing.Point(764, 33);
            this.layoutControlItemSearchButton.Name = "layoutControlItemSearchButton";
            this.layoutControlItemSearchButton.Size = new System.Drawing.Size(180, 52);
            this.layoutControlItemSearchButton.Text = "Liczba pozycji: 0";
            this.layoutControlItemSearchButton.TextLocation = DevExpress.Utils.Locations.Bottom;
            this.layoutControlItemSearchButton.TextSize = new System.Drawing.Size(174, 16);
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            this.emptySpaceItem2.CustomizationFormText = "emptySpaceItem2";
            this.emptySpaceItem2.Location = new System.Drawing.Point(754, 0);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(10, 155);
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItemClear
            // 
            this.layoutControlItemClear.Control = this.simpleButtonClear;
            this.layoutControlItemClear.CustomizationFormText = "layoutControlItem2";
            this.layoutControlItemClear.Location = new System.Drawing.Point(764, 0);
            this.layoutControlItemClear.Name = "layoutControlItemClear";
            this.layoutControlItemClear.Size = new System.Drawing.Size(180, 33);
            this.layoutControlItemClear.Text = "Czyść";
            this.layoutControlItemClear.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemClear.TextVisible = false;
            // 
            // tabbedControlGroupRozliczenia
            // 
            this.tabbedControlGroupRozliczenia.CustomizationFormText = "Rozliczenia";
            this.tabbedControlGroupRozliczenia.Location = new System.Drawing.Point(0, 0);
            this.tabbedControlGroupRozliczenia.Name = "tabbedControlGroupRozliczenia";
            this.tabbedControlGroupRozliczenia.SelectedTabPage = this.layoutControlGroupCechyDokumentu;
            this.tabbedControlGroupRozliczenia.SelectedTabPageIndex = 0;
            this.tabbedControlGroupRozliczenia.Size = new System.Drawing.Size(754, 155);
            this.tabbedControlGroupRozliczenia.TabPages.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroupCechyDokumentu,
            this.layoutControlGroupTypDokumentu,
            this.layoutControlGroupKontrahent,
            this.layoutControlGroupPrzedmiotTransakcji,
            this.layoutControlGroupStatus,
            this.layoutControlGroupAtrybuty,
            this.layoutControlGroupInne});
            this.tabbedControlGroupRozliczenia.Text = "Rozliczenia";
            // 
            // layoutControlGroupCechyDokumentu
            // 
            this.layoutControlGroupCechyDokumentu.CustomizationFormText = "Cechy dokumentu";
            this.layoutControlGroupCechyDokumentu.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemByNumerDokumentu,
            this.layoutControlItemNumerDokumentu,
            this.layoutControlItemByDataDokumentu,
            this.layoutControlItemDateSince,
            this.layoutControlItemDateTo,
            this.layoutControlItemByWartoscBrutto,
            this.layoutControlItemKwotaBruttoOd,
            this.layoutControlItemKwotaBruttoDo});
            this.layoutControlGroupCechyDokumentu.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupCechyDokumentu.Name = "layoutControlGroupCechyDokumentu";
            this.layoutControlGroupCechyDokumentu.Size = new System.Drawing.Size(724, 98);
            this.layoutControlGroupCechyDokumentu.Text = "Cechy dokumentu";
            // 
            // layoutControlItemByNumerDokumentu
            // 
            this.layoutControlItemByNumerDokumentu.Control = this.checkEditByNumerDokumentu;
            this.layoutControlItemByNumerDokumentu.CustomizationFormText = "layoutControlItem4";
            this.layoutControlItemByNumerDokumentu.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemByNumerDokumentu.Name = "layoutControlItemByNumerDokumentu";
            this.layoutControlItemByNumerDokumentu.Size = new System.Drawing.Size(173, 28);
            this.layoutControlItemByNumerDokumentu.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemByNumerDokumentu.TextVisible = false;
            // 
            // layoutControlItemNumerDokumentu
            // 
            this.layoutControlItemNumerDokumentu.Control = this.textEditNumerDokumentu;
            this.layoutControlItemNumerDokumentu.CustomizationFormText = "Numer dokumentu";
            this.layoutControlItemNumerDokumentu.Location = new System.Drawing.Point(173, 0);
            this.layoutControlItemNumerDokumentu.Name = "layoutControlItemNumerDokumentu";
            this.layoutControlItemNumerDokumentu.Size = new System.Drawing.Size(551, 28);
            this.layoutControlItemNumerDokumentu.Text = "Numer dokumentu";
            this.layoutControlItemNumerDokumentu.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemNumerDokumentu.TextVisible = false;
            // 
            // layoutControlItemByDataDokumentu
            // 
            this.layoutControlItemByDataDokumentu.Control = this.checkEditByDataDokumentu;
            this.layoutControlItemByDataDokumentu.CustomizationFormText = "layoutControlItem2";
            this.layoutControlItemByDataDokumentu.Location = new System.Drawing.Point(0, 28);
            this.layoutControlItemByDataDokumentu.Name = "layoutControlItemByDataDokumentu";
            this.layoutControlItemByDataDokumentu.Size = new System.Drawing.Size(173, 28);
            this.layoutControlItemByDataDokumentu.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemByDataDokumentu.TextVisible = false;
            // 
            // layoutControlItemDateSince
            // 
            this.layoutControlItemDateSince.Control = this.dateEditFilterDateSince;
            this.layoutControlItemDateSince.CustomizationFormText = "Data początkowa";
            this.layoutControlItemDateSince.Location = new System.Drawing.Point(173, 28);
            this.layoutControlItemDateSince.Name = "layoutControlItemDateSince";
            this.layoutControlItemDateSince.Size = new System.Drawing.Size(275, 28);
            this.layoutControlItemDateSince.Text = "Od";
            this.layoutControlItemDateSince.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItemDateSince.TextSize = new System.Drawing.Size(16, 16);
            this.layoutControlItemDateSince.TextToControlDistance = 5;
            // 
            // layoutControlItemDateTo
            // 
            this.layoutControlItemDateTo.Control = this.dateEditFilterDateTo;
            this.layoutControlItemDateTo.CustomizationFormText = "Data końcowa";
            this.layoutControlItemDateTo.Location = new System.Drawing.Point(448, 28);
            this.layoutControlItemDateTo.Name = "layoutControlItemDateTo";
            this.layoutControlItemDateTo.Size = new System.Drawing.Size(276, 28);
            this.layoutControlItemDateTo.Text = "Do";
            this.layoutControlItemDateTo.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItemDateTo.TextSize = new System.Drawing.Size(15, 16);
            this.layoutControlItemDateTo.TextToControlDistance = 5;
            // 
            // layoutControlItemByWartoscBrutto
            // 
            this.layoutControlItemByWartoscBrutto.Control = this.checkEditByWartoscBrutto;
            this.layoutControlItemByWartoscBrutto.Location = new System.Drawing.Point(0, 56);
            this.layoutControlItemByWartoscBrutto.Name = "layoutControlItemByWartoscBrutto";
            this.layoutControlItemByWartoscBrutto.Size = new System.Drawing.Size(173, 42);
            this.layoutControlItemByWartoscBrutto.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemByWartoscBrutto.TextVisible = false;
            // 
            // layoutControlItemKwotaBruttoOd
            // 
            this.layoutControlItemKwotaBruttoOd.Control = this.spinEditKwotaBruttoOd;
            this.layoutControlItemKwotaBruttoOd.Location = new System.Drawing.Point(173, 56);
            this.layoutControlItemKwotaBruttoOd.Name = "layoutControlItemKwotaBruttoOd";
            this.layoutControlItemKwotaBruttoOd.Size = new System.Drawing.Size(275, 42);
            this.layoutControlItemKwotaBruttoOd.Text = "Od";
            this.layoutControlItemKwotaBruttoOd.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItemKwotaBruttoOd.TextSize = new System.Drawing.Size(16, 16);
            this.layoutControlItemKwotaBruttoOd.TextToControlDistance = 5;
            // 
            // layoutControlItemKwotaBruttoDo
            // 
            this.layoutControlItemKwotaBruttoDo.Control = this.spinEditKwotaBruttoDo;
            this.layoutControlItemKwotaBruttoDo.Location = new System.Drawing.Point(448, 56);
            this.layoutControlItemKwotaBruttoDo.Name = "layoutControlItemKwotaBruttoDo";
            this.layoutControlItemKwotaBruttoDo.Size = new System.Drawing.Size(276, 42);
            this.layoutControlItemKwotaBruttoDo.Text = "Do";
            this.layoutControlItemKwotaBruttoDo.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItemKwotaBruttoDo.TextSize = new System.Drawing.Size(15, 16);
            this.layoutControlItemKwotaBruttoDo.TextToControlDistance = 5;
            // 
            // layoutControlGroupTypDokumentu
            // 
            this.layoutControlGroupTypDokumentu.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemByTypDokumentu,
            this.layoutControlItemTypDokumentu,
            this.emptySpaceItem3});
            this.layoutControlGroupTypDokumentu.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupTypDokumentu.Name = "layoutControlGroupTypDokumentu";
            this.layoutControlGroupTypDokumentu.Size = new System.Drawing.Size(724, 98);
            this.layoutControlGroupTypDokumentu.Text = "Typ dokumentu";
            // 
            // layoutControlItemByTypDokumentu
            // 
            this.layoutControlItemByTypDokumentu.Control = this.checkEditByTypDokumentu;
            this.layoutControlItemByTypDokumentu.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemByTypDokumentu.Name = "layoutControlItemByTypDokumentu";
            this.layoutControlItemByTypDokumentu.Size = new System.Drawing.Size(146, 26);
            this.layoutControlItemByTypDokumentu.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemByTypDokumentu.TextVisible = false;
            // 
            // layoutControlItemTypDokumentu
            // 
            this.layoutControlItemTypDokumentu.Control = this.checkedListBoxControlTypDokumentu;
            this.layoutControlItemTypDokumentu.Location = new System.Drawing.Point(146, 0);
            this.layoutControlItemTypDokumentu.Name = "layoutControlItemTypDokumentu";
            this.layoutControlItemTypDokumentu.Size = new System.Drawing.Size(578, 98);
            this.layoutControlItemTypDokumentu.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemTypDokumentu.TextVisible = false;
            // 
            // emptySpaceItem3
            // 
            this.emptySpaceItem3.AllowHotTrack = false;
            this.emptySpaceItem3.Location = new System.Drawing.Point(0, 26);
            this.emptySpaceItem3.Name = "emptySpaceItem3";
            this.emptySpaceItem3.Size = new System.Drawing.Size(146, 72);
            this.emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlGroupKontrahent
            // 
            this.layoutControlGroupKontrahent.CustomizationFormText = "Kontrahent";
            this.layoutControlGroupKontrahent.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemByKontrahent,
            this.layoutControlItemKontrahent,
            this.layoutControlItemByKontrahentRola,
            this.layoutControlItem10,
            this.layoutControlItem11,
            this.emptySpaceItem4,
            this.layoutControlItemKontrahentNazwa,
            this.layoutControlItemByKontrahentNazwa});
            this.layoutControlGroupKontrahent.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupKontrahent.Name = "layoutControlGroupKontrahent";
            this.layoutControlGroupKontrahent.Size = new System.Drawing.Size(724, 98);
            this.layoutControlGroupKontrahent.Text = "Kontrahent";
            // 
            // layoutControlItemByKontrahent
            // 
            this.layoutControlItemByKontrahent.Control = this.checkEditByKontrahent;
            this.layoutControlItemByKontrahent.CustomizationFormText = "layoutControlItem3";
            this.layoutControlItemByKontrahent.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemByKontrahent.Name = "layoutControlItemByKontrahent";
            this.layoutControlItemByKontrahent.Size = new System.Drawing.Size(147, 34);
            this.layoutControlItemByKontrahent.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemByKontrahent.TextVisible = false;
            // 
            // layoutControlItemKontrahent
            // 
            this.layoutControlItemKontrahent.Control = this.xtraUserControlKontrahentChooser1;
            this.layoutControlItemKontrahent.CustomizationFormText = "layoutControlItem2";
            this.layoutControlItemKontrahent.Location = new System.Drawing.Point(147, 0);
            this.layoutControlItemKontrahent.Name = "layoutControlItemKontrahent";
            this.layoutControlItemKontrahent.Size = new System.Drawing.Size(577, 34);
            this.layoutControlItemKontrahent.Text = "Kontrahent";
            this.layoutControlItemKontrahent.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemKontrahent.TextVisible = false;
            // 
            // layoutControlItemByKontrahentRola
            // 
            this.layoutControlItemByKontrahentRola.Control = this.checkEditByRolaKontrahenta;
            this.layoutControlItemByKontrahentRola.Location = new System.Drawing.Point(0, 62);
            this.layoutControlItemByKontrahentRola.Name = "layoutControlItemByKontrahentRola";
            this.layoutControlItemByKontrahentRola.Size = new System.Drawing.Size(147, 26);
            this.layoutControlItemByKontrahentRola.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemByKontrahentRola.TextVisible = false;
            // 
            // layoutControlItem10
            // 
            this.layoutControlItem10.Control = this.checkEditRolaKontrahentaSprzedawca;
            this.layoutControlItem10.Location = new System.Drawing.Point(147, 62);
            this.layoutControlItem10.Name = "layoutControlItem10";
            this.layoutControlItem10.Size = new System.Drawing.Size(288, 26);
            this.layoutControlItem10.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem10.TextVisible = false;
            // 
            // layoutControlItem11
            // 
            this.layoutControlItem11.Control = this.checkEditRolaKontrahentaNabywca;
            this.layoutControlItem11.Location = new System.Drawing.Point(435, 62);
            this.layoutControlItem11.Name = "layoutControlItem11";
            this.layoutControlItem11.Size = new System.Drawing.Size(289, 26);
            this.layoutControlItem11.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem11.TextVisible = false;
            // 
            // emptySpaceItem4
            // 
            this.emptySpaceItem4.AllowHotTrack = false;
            this.emptySpaceItem4.Location = new System.Drawing.Point(0, 88);
            this.emptySpaceItem4.Name = "emptySpaceItem4";
            this.emptySpaceItem4.Size = new System.Drawing.Size(724, 10);
            this.emptySpaceItem4.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItemKontrahentNazwa
            // 
            this.layoutControlItemKontrahentNazwa.Control = this.textEditKontrahentNazwa;
            this.layoutControlItemKontrahentNazwa.Location = new System.Drawing.Point(147, 34);
            this.layoutControlItemKontrahentNazwa.Name = "layoutControlItemKontrahentNazwa";
            this.layoutControlItemKontrahentNazwa.Size = new System.Drawing.Size(577, 28);
            this.layoutControlItemKontrahentNazwa.Text = "Kontrahent (nazwa)";
            this.layoutControlItemKontrahentNazwa.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemKontrahentNazwa.TextVisible = false;
            // 
            // layoutControlItemByKontrahentNazwa
            // 
            this.layoutControlItemByKontrahentNazwa.Control = this.checkEditByKontrahentNazwa;
            this.layoutControlItemByKontrahentNazwa.Location = new System.Drawing.Point(0, 34);
            this.layoutControlItemByKontrahentNazwa.Name = "layoutControlItemByKontrahentNazwa";
            this.layoutControlItemByKontrahentNazwa.Size = new System.Drawing.Size(147, 28);
            this.layoutControlItemByKontrahentNazwa.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemByKontrahentNazwa.TextVisible = false;
            // 
            // layoutControlGroupPrzedmiotTransakcji
            // 
            this.layoutControlGroupPrzedmiotTransakcji.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemByPrzedmiotTransakcji,
            this.layoutControlItem13,
            this.emptySpaceItem5,
            this.layoutControlItemPrzedmiotTransakcji,
            this.layoutControlItemByPrzedmiotTransakcjiNazwa});
            this.layoutControlGroupPrzedmiotTransakcji.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupPrzedmiotTransakcji.Name = "layoutControlGroupPrzedmiotTransakcji";
            this.layoutControlGroupPrzedmiotTransakcji.Size = new System.Drawing.Size(724, 98);
            this.layoutControlGroupPrzedmiotTransakcji.Text = "Przedmiot transakcji";
            // 
            // layoutControlItemByPrzedmiotTransakcji
            // 
            this.layoutControlItemByPrzedmiotTransakcji.Control = this.checkEditByPrzedmiotTransakcji;
            this.layoutControlItemByPrzedmiotTransakcji.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemByPrzedmiotTransakcji.Name = "layoutControlItemByPrzedmiotTransakcji";
            this.layoutControlItemByPrzedmiotTransakcji.Size = new System.Drawing.Size(195, 28);
            this.layoutControlItemByPrzedmiotTransakcji.Text = "Przedmiot transakcji";
            this.layoutControlItemByPrzedmiotTransakcji.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemByPrzedmiotTransakcji.TextVisible = false;
            // 
            // layoutControlItem13
            // 
            this.layoutControlItem13.Control = this.xtraUserControlAsortymentChooser1;
            this.layoutControlItem13.Location = new System.Drawing.Point(195, 0);
            this.layoutControlItem13.Name = "layoutControlItem13";
            this.layoutControlItem13.Size = new System.Drawing.Size(529, 28);
            this.layoutControlItem13.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem13.TextVisible = false;
            // 
            // emptySpaceItem5
            // 
            this.emptySpaceItem5.AllowHotTrack = false;
            this.emptySpaceItem5.Location = new System.Drawing.Point(0, 56);
            this.emptySpaceItem5.Name = "emptySpaceItem5";
            this.emptySpaceItem5.Size = new System.Drawing.Size(724, 42);
            this.emptySpaceItem5.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItemPrzedmiotTransakcji
            // 
            this.layoutControlItemPrzedmiotTransakcji.Control = this.comboBoxEditPrzedmiotTransakcjiNazwa;
            this.layoutControlItemPrzedmiotTransakcji.Location = new System.Drawing.Point(195, 28);
            this.layoutControlItemPrzedmiotTransakcji.Name = "layoutControlItemPrzedmiotTransakcji";
            this.layoutControlItemPrzedmiotTransakcji.Size = new System.Drawing.Size(529, 28);
            this.layoutControlItemPrzedmiotTransakcji.Text = "Przedmiot transakcji (nazwa)";
            this.layoutControlItemPrzedmiotTransakcji.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemPrzedmiotTransakcji.TextVisible = false;
            // 
            // layoutControlItemByPrzedmiotTransakcjiNazwa
            // 
            this.layoutControlItemByPrzedmiotTransakcjiNazwa.Control = this.checkEditByPrzedmiotTransakcjiNazwa;
            this.layoutControlItemByPrzedmiotTransakcjiNazwa.Location = new System.Drawing.Point(0, 28);
            this.layoutControlItemByPrzedmiotTransakcjiNazwa.Name = "layoutControlItemByPrzedmiotTransakcjiNazwa";
            this.layoutControlItemByPrzedmiotTransakcjiNazwa.Size = new System.Drawing.Size(195, 28);
            this.layoutControlItemByPrzedmiotTransakcjiNazwa.Text = "Przedmiot transakcji (nazwa)";
            this.layoutControlItemByPrzedmiotTransakcjiNazwa.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemByPrzedmiotTransakcjiNazwa.TextVisible = false;
            // 
            // layoutControlGroupStatus
            // 
            this.layoutControlGroupStatus.CustomizationFormText = "Rozliczenia";
            this.layoutControlGroupStatus.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemByStatusPlatnosci,
            this.layoutControlItemStatusPlatnosci,
            this.layoutControlItemTerminPlatnosci,
            this.emptySpaceItem6});
            this.layoutControlGroupStatus.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupStatus.Name = "layoutControlGroupStatus";
            this.layoutControlGroupStatus.Size = new System.Drawing.Size(724, 98);
            this.layoutControlGroupStatus.Text = "Status";
            // 
            // layoutControlItemByStatusPlatnosci
            // 
            this.layoutControlItemByStatusPlatnosci.Control = this.checkEditByStatusPlatnosci;
            this.layoutControlItemByStatusPlatnosci.CustomizationFormText = "layoutControlItem5";
            this.layoutControlItemByStatusPlatnosci.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemByStatusPlatnosci.Name = "layoutControlItemByStatusPlatnosci";
            this.layoutControlItemByStatusPlatnosci.Size = new System.Drawing.Size(147, 28);
            this.layoutControlItemByStatusPlatnosci.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemByStatusPlatnosci.TextVisible = false;
            // 
            // layoutControlItemStatusPlatnosci
            // 
            this.layoutControlItemStatusPlatnosci.Control = this.comboBoxEditStatusPlatnosci;
            this.layoutControlItemStatusPlatnosci.CustomizationFormText = "Status płatności";
            this.layoutControlItemStatusPlatnosci.Location = new System.Drawing.Point(147, 0);
            this.layoutControlItemStatusPlatnosci.Name = "layoutControlItemStatusPlatnosci";
            this.layoutControlItemStatusPlatnosci.Size = new System.Drawing.Size(577, 28);
            this.layoutControlItemStatusPlatnosci.Text = "Status płatności";
            this.layoutControlItemStatusPlatnosci.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemStatusPlatnosci.TextVisible = false;
            // 
            // layoutControlItemTerminPlatnosci
            // 
            this.layoutControlItemTerminPlatnosci.Control = this.checkEditByTerminPlatnosciPoTerminie;
            this.layoutControlItemTerminPlatnosci.Location = new System.Drawing.Point(0, 28);
            this.layoutControlItemTerminPlatnosci.Name = "layoutControlItemTerminPlatnosci";
            this.layoutControlItemTerminPlatnosci.Size = new System.Drawing.Size(724, 26);
            this.layoutControlItemTerminPlatnosci.Text = "Termin płatności";
            this.layoutControlItemTerminPlatnosci.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemTerminPlatnosci.TextVisible = false;
            // 
            // emptySpaceItem6
            // 
            this.emptySpaceItem6.AllowHotTrack = false;
            this.emptySpaceItem6.Location = new System.Drawing.Point(0, 54);
            this.emptySpaceItem6.Name = "emptySpaceItem6";
            this.emptySpaceItem6.Size = new System.Drawing.Size(724, 44);
            this.emptySpaceItem6.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlGroupAtrybuty
            // 
            this.layoutControlGroupAtrybuty.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemAtrybuty,
            this.layoutControlItemByAtrybuty});
            this.layoutControlGroupAtrybuty.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupAtrybuty.Name = "layoutControlGroupAtrybuty";
            this.layoutControlGroupAtrybuty.Size = new System.Drawing.Size(724, 98);
            this.layoutControlGroupAtrybuty.Text = "Atrybuty";
            // 
            // layoutControlItemAtrybuty
            // 
            this.layoutControlItemAtrybuty.Control = this.checkedListBoxControlAtrybuty;
            this.layoutControlItemAtrybuty.Location = new System.Drawing.Point(142, 0);
            this.layoutControlItemAtrybuty.Name = "layoutControlItemAtrybuty";
            this.layoutControlItemAtrybuty.Size = new System.Drawing.Size(582, 98);
            this.layoutControlItemAtrybuty.Text = "Atrybuty";
            this.layoutControlItemAtrybuty.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemAtrybuty.TextVisible = false;
            // 
            // layoutControlItemByAtrybuty
            // 
            this.layoutControlItemByAtrybuty.Control = this.checkEditByAtrybutyDokumentu;
            this.layoutControlItemByAtrybuty.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemByAtrybuty.Name = "layoutControlItemByAtrybuty";
            this.layoutControlItemByAtrybuty.Size = new System.Drawing.Size(142, 98);
            this.layoutControlItemByAtrybuty.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemByAtrybuty.TextVisible = false;
            // 
            // layoutControlGroupInne
            // 
            this.layoutControlGroupInne.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemUwagi,
            this.emptySpaceItem7,
            this.layoutControlItemByUwagi});
            this.layoutControlGroupInne.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupInne.Name = "layoutControlGroupInne";
            this.layoutControlGroupInne.OptionsItemText.TextToControlDistance = 4;
            this.layoutControlGroupInne.Size = new System.Drawing.Size(724, 98);
            this.layoutControlGroupInne.Text = "Inne";
            // 
            // layoutControlItemUwagi
            // 
            this.layoutControlItemUwagi.Control = this.textEditUwagi;
            this.layoutControlItemUwagi.Location = new System.Drawing.Point(63, 0);
            this.layoutControlItemUwagi.Name = "layoutControlItemUwagi";
            this.layoutControlItemUwagi.Size = new System.Drawing.Size(661, 28);
            this.layoutControlItemUwagi.Text = "Uwagi";
            this.layoutControlItemUwagi.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemUwagi.TextVisible = false;
            // 
            // emptySpaceItem7
            // 
            this.emptySpaceItem7.AllowHotTrack = false;
            this.emptySpaceItem7.Location = new System.Drawing.Point(0, 28);
            this.emptySpaceItem7.Name = "emptySpaceItem7";
            this.emptySpaceItem7.Size = new System.Drawing.Size(724, 70);
            this.emptySpaceItem7.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItemByUwagi
            // 
            this.layoutControlItemByUwagi.Control = this.checkEditByUwagi;
            this.layoutControlItemByUwagi.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemByUwagi.Name = "layoutControlItemByUwagi";
            this.layoutControlItemByUwagi.Size = new System.Drawing.Size(63, 28);
            this.layoutControlItemByUwagi.Text = "Uwagi";
            this.layoutControlItemByUwagi.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemByUwagi.TextVisible = false;
            // 
            // layoutControlItem14
            // 
            this.layoutControlItem14.Control = this.checkEditSearchInIds;
            this.layoutControlItem14.Location = new System.Drawing.Point(764, 85);
            this.layoutControlItem14.Name = "layoutControlItem14";
            this.layoutControlItem14.Size = new System.Drawing.Size(180, 70);
            this.layoutControlItem14.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem14.TextVisible = false;
            // 
            // layoutControlItemAdd
            // 
            this.layoutControlItemAdd.Control = this.dropDownButtonAdd;
            this.layoutControlItemAdd.CustomizationFormText = "Dodaj";
            this.layoutControlItemAdd.Location = new System.Drawing.Point(0, 443);
            this.layoutControlItemAdd.Name = "layoutControlItemAdd";
            this.layoutControlItemAdd.Size = new System.Drawing.Size(129, 40);
            this.layoutControlItemAdd.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemAdd.TextVisible = false;
            // 
            // layoutControlItemExport
            // 
            this.layoutControlItemExport.Control = this.simpleButtonExport;
            this.layoutControlItemExport.CustomizationFormText = "Eksportuj";
            this.layoutControlItemExport.Location = new System.Drawing.Point(686, 443);
            this.layoutControlItemExport.Name = "layoutControlItemExport";
            this.layoutControlItemExport.Size = new System.Drawing.Size(99, 40);
            this.layoutControlItemExport.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemExport.TextVisible = false;
            // 
            // layoutControlItemReports
            // 
            this.layoutControlItemReports.Control = this.dropDownButtonReports;
            this.layoutControlItemReports.CustomizationFormText = "Raporty";
            this.layoutControlItemReports.Location = new System.Drawing.Point(580, 443);
            this.layoutControlItemReports.Name = "layoutControlItemReports";
            this.layoutControlItemReports.Size = new System.Drawing.Size(106, 40);
            this.layoutControlItemReports.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemReports.TextVisible = false;
            // 
            // layoutControlItemActions
            // 
            this.layoutControlItemActions.Control = this.dropDownButtonActions;
            this.layoutControlItemActions.CustomizationFormText = "Polecenia";
            this.layoutControlItemActions.Location = new System.Drawing.Point(247, 443);
            this.layoutControlItemActions.Name = "layoutControlItemActions";
            this.layoutControlItemActions.Size = new System.Drawing.Size(150, 40);
            this.layoutControlItemActions.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemActions.TextVisible = false;
            // 
            // layoutControlItemKSeF
            // 
            this.layoutControlItemKSeF.Control = this.dropDownButtonKSeF;
            this.layoutControlItemKSeF.Location = new System.Drawing.Point(397, 443);
            this.layoutControlItemKSeF.Name = "layoutControlItemKSeF";
            this.layoutControlItemKSeF.Size = new System.Drawing.Size(150, 40);
            this.layoutControlItemKSeF.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemKSeF.TextVisible = false;
            // 
            // XtraUserControlDokumentList
            // 
            this.Controls.Add(this.layoutControlMain);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "XtraUserControlDokumentList";
            this.Size = new System.Drawing.Size(1000, 717);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).EndInit();
            this.layoutControlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuKSeF)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditByUwagi.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditUwagi.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditByPrzedmiotTransakcjiNazwa.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditPrzedmiotTransakcjiNazwa.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditByKontrahentNazwa.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditKontrahentNazwa.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditByAtrybutyDokumentu.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkedListBoxControlAtrybuty)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditByTerminPlatnosciPoTerminie.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuActions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditSearchInIds.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuReports)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditByPrzedmiotTransakcji.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditRolaKontrahentaNabywca.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditRolaKontrahentaSprzedawca.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditByRolaKontrahenta.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditKwotaBruttoDo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditKwotaBruttoOd.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditByWartoscBrutto.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkedListBoxControlTypDokumentu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditByTypDokumentu.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditStatusPlatnosci.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditByStatusPlatnosci.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditByNumerDokumentu.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditNumerDokumentu.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditByKontrahent.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditByDataDokumentu.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuAdd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFilterDateTo.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFilterDateTo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFilterDateSince.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFilterDateSince.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.myXtraGridControlDokumentList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceDokumentList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewDokumentList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBoxStatusKSeF)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollectionStatusKSeF)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditPlatnosc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditSkutekMagazynowy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditRozrachunek)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEditMultiline)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDelete)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemShowRecord)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupFiltr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemSearchButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemClear)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedControlGroupRozliczenia)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupCechyDokumentu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemByNumerDokumentu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemNumerDokumentu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemByDataDokumentu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDateSince)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDateTo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemByWartoscBrutto)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemKwotaBruttoOd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemKwotaBruttoDo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupTypDokumentu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemByTypDokumentu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemTypDokumentu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupKontrahent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemByKontrahent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemKontrahent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemByKontrahentRola)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemKontrahentNazwa)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemByKontrahentNazwa)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupPrzedmiotTransakcji)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemByPrzedmiotTransakcji)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPrzedmiotTransakcji)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemByPrzedmiotTransakcjiNazwa)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemByStatusPlatnosci)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemStatusPlatnosci)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemTerminPlatnosci)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupAtrybuty)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemAtrybuty)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemByAtrybuty)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupInne)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemUwagi)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemByUwagi)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemAdd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemExport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemReports)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemActions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemKSeF)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
#if DOKUMENT_LIST_DESIGNER_FIELDS // the fields are declared once, in XtraUserControlDokumentList.cs

        private DevExpress.XtraLayout.LayoutControl layoutControlMain;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupMain;
        public MyXtraGridControl myXtraGridControlDokumentList;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewDokumentList;
        private System.Windows.Forms.BindingSource bindingSourceDokumentList;
        private DevExpress.XtraGrid.Columns.GridColumn colTypDokumentuKod;
        private DevExpress.XtraGrid.Columns.GridColumn colNumerDokumentu;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemGrid;
        private DevExpress.XtraEditors.SimpleButton simpleButtonDelete;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemDelete;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraEditors.SimpleButton simpleButtonShow;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemShowRecord;
        private DevExpress.XtraEditors.DateEdit dateEditFilterDateTo;
        private DevExpress.XtraEditors.DateEdit dateEditFilterDateSince;
        private DevExpress.XtraEditors.SimpleButton simpleButtonSearch;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupFiltr;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemSearchButton;
        private Kontrahenci.XtraUserControlKontrahentChooser xtraUserControlKontrahentChooser1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemDateSince;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemDateTo;
        private DevExpress.XtraEditors.SimpleButton simpleButtonClear;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemClear;
        private DevExpress.XtraEditors.TextEdit textEditNumerDokumentu;
        private DevExpress.XtraEditors.CheckEdit checkEditByDataDokumentu;
        private DevExpress.XtraEditors.CheckEdit checkEditByNumerDokumentu;
        private DevExpress.XtraEditors.CheckEdit checkEditByKontrahent;
        private DevExpress.XtraEditors.CheckEdit checkEditByStatusPlatnosci;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditStatusPlatnosci;
        private DevExpress.XtraEditors.CheckedListBoxControl checkedListBoxControlTypDokumentu;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupTypDokumentu;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemByTypDokumentu;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemTypDokumentu;
        private DevExpress.XtraEditors.SimpleButton simpleButtonExport;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemExport;
        private DevExpress.XtraEditors.CheckEdit checkEditByTypDokumentu;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupCechyDokumentu;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemByNumerDokumentu;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemNumerDokumentu;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemByDataDokumentu;
        private DevExpress.XtraEditors.SpinEdit spinEditKwotaBruttoDo;
        private DevExpress.XtraEditors.SpinEdit spinEditKwotaBruttoOd;
        private DevExpress.XtraEditors.CheckEdit checkEditByWartoscBrutto;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemByWartoscBrutto;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemKwotaBruttoOd;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemKwotaBruttoDo;
        private DevExpress.XtraEditors.CheckEdit checkEditRolaKontrahentaNabywca;
        private DevExpress.XtraEditors.CheckEdit checkEditRolaKontrahentaSprzedawca;
        private DevExpress.XtraEditors.CheckEdit checkEditByRolaKontrahenta;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupKontrahent;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemKontrahentNazwa;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemKontrahent;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemByKontrahentRola;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem10;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem11;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem4;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemByKontrahent;
        private Magazyn.XtraUserControlAsortymentChooser xtraUserControlAsortymentChooser1;
        private DevExpress.XtraEditors.CheckEdit checkEditByPrzedmiotTransakcji;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupPrzedmiotTransakcji;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemByPrzedmiotTransakcji;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem13;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem5;
        private DevExpress.XtraEditors.DropDownButton dropDownButtonReports;
        private DevExpress.XtraBars.PopupMenu popupMenuReports;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemReports;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarButtonItem barButtonItemReportSprzedazWgAsortymentu;
        private DevExpress.XtraBars.BarButtonItem barButtonItemReportSprzedazWgKontrahenta;
        private DevExpress.XtraGrid.Columns.GridColumn colDataWystawieniaDokumentu;
        private DevExpress.XtraEditors.CheckEdit checkEditSearchInIds;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem14;
        private DevExpress.XtraGrid.Columns.GridColumn colNumerWewnetrznyNumer;
        private DevExpress.XtraGrid.Columns.GridColumn colDataOperacjiGospodarczej;
        private DevExpress.XtraEditors.DropDownButton dropDownButtonAdd;
        private DevExpress.XtraBars.PopupMenu popupMenuAdd;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemAdd;
        private DevExpress.XtraBars.BarButtonItem barButtonItemFS;
        private DevExpress.XtraBars.BarButtonItem barButtonItemFVZ;
        private DevExpress.XtraBars.BarButtonItem barButtonItemFVS;
        private DevExpress.XtraBars.BarButtonItem barButtonItemNW;
        private DevExpress.XtraBars.BarHeaderItem barHeaderItemSprzedaz;
        private DevExpress.XtraBars.BarHeaderItem barHeaderItemZakup;
        private DevExpress.XtraBars.BarHeaderItem barHeaderItemInne;
        private DevExpress.XtraBars.BarButtonItem barButtonItemPROV;
        private DevExpress.XtraBars.BarButtonItem barButtonItemPRO;
        private DevExpress.XtraBars.BarButtonItem barButtonItemFZ;
        private DevExpress.XtraBars.BarButtonItem barButtonItemMarkDocumentsNotInRejestrVATByDokumentPowiazany;
        private DevExpress.XtraGrid.Columns.GridColumn colSkutekMagazynowy;
        private DevExpress.XtraEditors.DropDownButton dropDownButtonActions;
        private DevExpress.XtraBars.PopupMenu popupMenuActions;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemActions;
        private DevExpress.XtraBars.BarButtonItem barButtonItemMarkDocumentsNotInRejestrVATByNumerDokumentu;
        private DevExpress.XtraBars.BarButtonItem barButtonItemMarkDocumentsNotInKPIRByDokumentPowiazany;
        private DevExpress.XtraBars.BarButtonItem barButtonItemMarkDocumentsNotInEwidencjaPrzychodowByDokumentPowiazany;
        private DevExpress.XtraBars.BarButtonItem barButtonItemMarkDocumentsBezRozrachunkuByDokumentRozrachunkuId;
        private DevExpress.XtraBars.BarButtonItem barButtonItemPVS;
        private DevExpress.XtraBars.BarSubItem barSubItemKsiegowosc;
        private DevExpress.XtraEditors.CheckEdit checkEditByTerminPlatnosciPoTerminie;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupStatus;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemByStatusPlatnosci;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemStatusPlatnosci;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemTerminPlatnosci;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem6;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem7;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupAtrybuty;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemAtrybuty;
        private DevExpress.XtraEditors.CheckedListBoxControl checkedListBoxControlAtrybuty;
        private DevExpress.XtraEditors.CheckEdit checkEditByAtrybutyDokumentu;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemByAtrybuty;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupInne;
        private DevExpress.XtraEditors.TextEdit textEditUwagi;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemUwagi;
        private DevExpress.XtraEditors.CheckEdit checkEditByUwagi;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemByUwagi;
        private DevExpress.XtraEditors.CheckEdit checkEditByKontrahentNazwa;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemByKontrahentNazwa;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditPrzedmiotTransakcjiNazwa;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemPrzedmiotTransakcji;
        private DevExpress.XtraEditors.CheckEdit checkEditByPrzedmiotTransakcjiNazwa;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemByPrzedmiotTransakcjiNazwa;
        private DevExpress.XtraGrid.Columns.GridColumn colWartoscNetto;
        private DevExpress.XtraGrid.Columns.GridColumn colWartoscBrutto;
        private DevExpress.XtraGrid.Columns.GridColumn colKontrahentRola;
        private DevExpress.XtraGrid.Columns.GridColumn colKontrahentNazwa;
        private DevExpress.XtraGrid.Columns.GridColumn colCzyRozrachunek;
        private DevExpress.XtraBars.BarButtonItem barButtonItemMarkDocumentsNotInKPIRByNumerDokumentu;
        private DevExpress.XtraBars.BarButtonItem barButtonItemMarkDocumentsNotInEwidencjaPrzychodowByNumerDokumentu;
        private DevExpress.XtraBars.BarSubItem barSubItemRozliczenia;
        private DevExpress.XtraBars.BarButtonItem barButtonItemIdentyfikujNierozliczonePlatnosci;
        private DevExpress.XtraBars.BarButtonItem barButtonItemSetDokumentyJakoOplacone;
        private DevExpress.XtraBars.BarButtonItem barButtonItemSetDokumentyJakoOplaconeIDateZaplaty;
        private DevExpress.XtraLayout.TabbedControlGroup tabbedControlGroupRozliczenia;
        private DevExpress.XtraBars.BarSubItem barSubItemRejestrVAT;
        private DevExpress.XtraGrid.Columns.GridColumn colKontrahentNip;
        private DevExpress.XtraGrid.Columns.GridColumn colTerminPlatnosci;
        private DevExpress.XtraGrid.Columns.GridColumn colKontrahentAdres1Linia;
        private DevExpress.XtraGrid.Columns.GridColumn colZaplacono;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemKSeF;
        private DevExpress.XtraEditors.DropDownButton dropDownButtonKSeF;
        private DevExpress.XtraBars.PopupMenu popupMenuKSeF;
        private DevExpress.XtraBars.BarButtonItem barButtonItemKSeFOtworzSesje;
        private DevExpress.XtraBars.BarButtonItem barButtonItemKSeFZamknijSesje;
        private DevExpress.XtraBars.BarHeaderItem barHeaderItemKSEFInne;
        private DevExpress.XtraBars.BarHeaderItem barHeaderItemKSeFSesja;
        private DevExpress.XtraBars.BarButtonItem barButtonItemKSeFStatusAktywnejSesji;
        private DevExpress.XtraBars.BarButtonItem barButtonItemKSeFStatusyFakturAktywnejSesji;
        private DevExpress.XtraBars.BarButtonItem barButtonItemKSeFStatusyFakturDowolnejSesji;
        private DevExpress.XtraBars.BarButtonItem barButtonItemKSeFStatusyFakturZListy;
        private DevExpress.XtraGrid.Columns.GridColumn colStatusKSeF;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemImageComboBoxStatusKSeF;
        private DevExpress.Utils.ImageCollection imageCollectionStatusKSeF;
        private DevExpress.XtraGrid.Columns.GridColumn colSrodowiskoKSeF;
        private DevExpress.XtraBars.BarButtonItem barButtonItemKSeFWczytajUPO;
        private DevExpress.XtraBars.BarButtonItem barButtonItemPobierzFakture;
        private DevExpress.XtraBars.BarSubItem barSubItemInvoicingMode;
        private DevExpress.XtraBars.BarToggleSwitchItem barToggleSwitchItem1;
        private DevExpress.XtraBars.BarCheckItem barCheckItemInvoicingModeOffline;
        private DevExpress.XtraBars.BarCheckItem barCheckItemInvoicingModeOnline;
        private DevExpress.XtraBars.BarSubItem barSubItemWizualizacjaEFaktury;
        private DevExpress.XtraBars.BarButtonItem barButtonItemWizualizacjaEFakturyZPliku;
        private DevExpress.XtraBars.BarButtonItem barButtonItemWizualizacjaEFakturyZKSeF;
        private DevExpress.XtraBars.BarSubItem barSubItemListaFakturZakupowych;
        private DevExpress.XtraBars.BarSubItem barSubItemListaZakupowychAktualnyMiesiac;
        private DevExpress.XtraBars.BarSubItem barSubItemListaZakupowychPoprzedniMiesiac;
#endif
    }
}
