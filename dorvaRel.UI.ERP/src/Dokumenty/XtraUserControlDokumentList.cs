/*
 * A DevExpress WinForms user control that shows a grid of documents bound through a binding
 * source, with filter controls, add/actions/KSeF/reports/export buttons and a context menu.
 * Outside design mode, the grid's load handler subscribes the tooltip handler, switches off
 * master-detail display, loads two cached dictionaries, then calls InitControls and DoSearch in
 * that order. Grid view events then keep the display in step: numeric sorting of the internal
 * number column, a row-count label, button state on focus change, red overdue payment dates,
 * coloured new or highlighted rows and tooltips carrying KSeF processing status. SetChooseMode
 * trims the view for use as a picker by hiding the action, KSeF, report and export buttons.
 */
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using dorvaRel.ORM;
using dorvaRel.ORM.Models.Dokumenty;
using dorvaRel.Services.KSeF;
using emSzmalPSPLinks.Common.Exceptions;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace dorvaRel.UI.ERP.Dokumenty
{
    /// <summary>
    /// Widok listy Dokumentów
    /// </summary>
    public partial class XtraUserControlDokumentList : MyXtraUserControl, IMenuStripActions
    {
        /// <summary>
        /// Słownik typow dokumentow
        /// </summary>
        private List<ORM.Models.Ustawienia.Slownik> _slownikTypDokumentu = null;

        /// <summary>
        /// Slownik typow atrybutow
        /// </summary>
        private List<ORM.Models.Ustawienia.Slownik> _slownikTypAtrybutu = null;

        /// <summary>
        /// Context-menu entries for document operations such as PDF/XML export, e-invoice handling,
        /// KSeF sending, copying, correction and posting. Three of them are typed as the base
        /// ToolStripItem rather than ToolStripMenuItem, so only base-class members are reachable
        /// through those fields.
        /// </summary>
        private ToolStripMenuItem _contextMenuZapiszJakoPDF;
        private ToolStripMenuItem _contextMenuZapiszJakoXML;
        private ToolStripMenuItem _contextMenuGenerujEFakture;
        private ToolStripMenuItem _contextMenuZapiszJakoEFakture;
        private ToolStripMenuItem _contextMenuWizualizacjaEFaktury;
        private ToolStripMenuItem _contextMenuPrzekazEFaktureDoKSeF;
        private ToolStripMenuItem _contextMenuPrzekazEFaktureDoKSeFPlusStatus;
        private ToolStripMenuItem _contextMenuOznaczJako;
        private ToolStripItem _contextMenuOznaczEFaktureJakoOffline;
        private ToolStripItem _contextMenuOznaczJakoPrzekazanyDoKSeF;
        private ToolStripItem _contextMenuOznaczJakoWystawionaWKSeF;
        private ToolStripMenuItem _contextMenuKopiujNumerKSeFDokumentu;
        private ToolStripMenuItem _contextMenuKopiujLinkWeryfikacyjnyKSeFDokumentu;
        private ToolStripMenuItem _contextMenuPodgladWydruku;
        private ToolStripMenuItem _contextMenuKlonujDokument;
        private ToolStripMenuItem _contextMenuKorygujDokument;
        private ToolStripMenuItem _contextMenuWystawDuplikat;
        private ToolStripMenuItem _contextMenuWystawFaktureDoProformy;
        private ToolStripMenuItem _contextMenuGenerujLinkPlatniczy;
        private ToolStripMenuItem _contextMenuKopiujNumerDokumentu;
        private ToolStripMenuItem _contextMenuIdentyfikujNierozliczonaPlatnosc;
        private ToolStripMenuItem _contextMenuOznaczJakoOplacony;
        private ToolStripMenuItem _contextMenuUtworzNaleznoscZobowiazanie;
        private ToolStripMenuItem _contextMenuWywolajSkutekMagazynowy;
        private ToolStripMenuItem _contextMenuWycofajSkutekMagazynowy;
        private ToolStripMenuItem _contextMenuKsiegujEwPrzychodow;
        private ToolStripMenuItem _contextMenuKsiegujKPIR;
        private ToolStripMenuItem _contextMenuKsiegujRejestrVAT;

        /// <summary>
        /// Components, layout items, grid columns, editors and bar items of the view; the handlers
        /// below work mainly with the grid control, its GridView, the binding source, the filter
        /// layout items and the action buttons.
        /// </summary>
        private IContainer components;
        private LayoutControl layoutControlMain;
        private LayoutControlGroup layoutControlGroupMain;
        private MyXtraGridControl myXtraGridControlDokumentList;
        private LayoutControlItem layoutControlItemGrid;
        private BindingSource bindingSourceDokumentList;
        private GridView gridViewDokumentList;
        private SimpleButton simpleButtonDelete;
        private LayoutControlItem layoutControlItemDelete;
        private EmptySpaceItem emptySpaceItem1;
        private SimpleButton simpleButtonShow;
        private LayoutControlItem layoutControlItemShowRecord;
        private DateEdit dateEditFilterDateSince;
        private LayoutControlGroup layoutControlGroupFiltr;
        private SimpleButton simpleButtonSearch;
        private DateEdit dateEditFilterDateTo;
        private LayoutControlItem layoutControlItemSearchButton;
        private EmptySpaceItem emptySpaceItem2;
        private Kontrahenci.XtraUserControlKontrahentChooser xtraUserControlKontrahentChooser1;
        private LayoutControlItem layoutControlItemKontrahent;
        private SimpleButton simpleButtonClear;
        private LayoutControlItem layoutControlItemClear;
        private RepositoryItemMemoEdit repositoryItemMemoEditMultiline;
        private GridColumn colNumerDokumentu;
        private GridColumn colDataOperacjiGospodarczej;
        private GridColumn colDataWystawieniaDokumentu;
        private GridColumn colKontrahentNazwa;
        private GridColumn colWartoscNetto;
        private GridColumn colWartoscBrutto;
        private DropDownButton dropDownButtonAdd;
        private LayoutControlItem layoutControlItemAdd;
        private PopupMenu popupMenuAdd;
        private BarButtonItem barButtonItemFS;
        private BarButtonItem barButtonItemFVZ;
        private BarManager barManager1;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private CheckEdit checkEditByNumerDokumentu;
        private TextEdit textEditNumerDokumentu;
        private CheckEdit checkEditByKontrahent;
        private CheckEdit checkEditByDataDokumentu;
        private LayoutControlItem layoutControlItemByKontrahent;
        private ComboBoxEdit comboBoxEditStatusPlatnosci;
        private CheckEdit checkEditByStatusPlatnosci;
        private TabbedControlGroup tabbedControlGroupRozliczenia;
        private LayoutControlGroup layoutControlGroupStatus;
        private LayoutControlItem layoutControlItemByStatusPlatnosci;
        private LayoutControlItem layoutControlItemStatusPlatnosci;
        private LayoutControlGroup layoutControlGroupCechyDokumentu;
        private LayoutControlItem layoutControlItemByNumerDokumentu;
        private LayoutControlItem layoutControlItemNumerDokumentu;
        private LayoutControlItem layoutControlItemByDataDokumentu;
        private LayoutControlItem layoutControlItemDateSince;
        private LayoutControlItem layoutControlItemDateTo;
        private LayoutControlGroup layoutControlGroupKontrahent;
        private BarButtonItem barButtonItemFVS;
        private BarButtonItem barButtonItemNW;
        private SimpleButton simpleButtonExport;
        private LayoutControlItem layoutControlItemExport;
        private BarHeaderItem barHeaderItemSprzedaz;
        private BarHeaderItem barHeaderItemZakup;
        private BarHeaderItem barHeaderItemInne;
        private BarButtonItem barButtonItemPROV;
        private BarButtonItem barButtonItemPRO;
        private BarButtonItem barButtonItemFZ;
        private LayoutControlGroup layoutControlGroupTypDokumentu;
        private CheckEdit checkEditByTypDokumentu;
        private EmptySpaceItem emptySpaceItem3;
        private LayoutControlItem layoutControlItemByTypDokumentu;
        private CheckedListBoxControl checkedListBoxControlTypDokumentu;
        private LayoutControlItem layoutControlItemTypDokumentu;
        private CheckEdit checkEditByWartoscBrutto;
        private LayoutControlItem layoutControlItemByWartoscBrutto;
        private SpinEdit spinEditKwotaBruttoOd;
        private LayoutControlItem layoutControlItemKwotaBruttoOd;
        private SpinEdit spinEditKwotaBruttoDo;
        private LayoutControlItem layoutControlItemKwotaBruttoDo;
        private CheckEdit checkEditByRolaKontrahenta;
        private LayoutControlItem layoutControlItemByKontrahentRola;
        private CheckEdit checkEditRolaKontrahentaNabywca;
        private CheckEdit checkEditRolaKontrahentaSprzedawca;
        private LayoutControlItem layoutControlItem10;
        private LayoutControlItem layoutControlItem11;
        private EmptySpaceItem emptySpaceItem4;
        private CheckEdit checkEditByPrzedmiotTransakcji;
        private Magazyn.XtraUserControlAsortymentChooser xtraUserControlAsortymentChooser1;
        private LayoutControlGroup layoutControlGroupPrzedmiotTransakcji;
        private LayoutControlItem layoutControlItemByPrzedmiotTransakcji;
        private LayoutControlItem layoutControlItem13;
        private EmptySpaceItem emptySpaceItem5;
        private DropDownButton dropDownButtonReports;
        private LayoutControlItem layoutControlItemReports;
        private PopupMenu popupMenuReports;
        private BarButtonItem barButtonItemReportSprzedazWgAsortymentu;
        private BarButtonItem barButtonItemReportSprzedazWgKontrahenta;
        private CheckEdit checkEditSearchInIds;
        private LayoutControlItem layoutControlItem14;
        private GridColumn colZaplacono;
        private GridColumn colTerminPlatnosci;
        private RepositoryItemCheckEdit repositoryItemCheckEditPlatnosc;
        private GridColumn colSkutekMagazynowy;
        private RepositoryItemCheckEdit repositoryItemCheckEditSkutekMagazynowy;
        private DropDownButton dropDownButtonActions;
        private LayoutControlItem layoutControlItemActions;
        private BarButtonItem barButtonItemMarkDocumentsNotInRejestrVATByDokumentPowiazany;
        private PopupMenu popupMenuActions;
        private BarButtonItem barButtonItemMarkDocumentsNotInRejestrVATByNumerDokumentu;
        private BarButtonItem barButtonItemMarkDocumentsNotInKPIRByDokumentPowiazany;
        private BarButtonItem barButtonItemMarkDocumentsNotInEwidencjaPrzychodowByDokumentPowiazany;
        private BarButtonItem barButtonItemMarkDocumentsBezRozrachunkuByDokumentRozrachunkuId;
        private GridColumn colCzyRozrachunek;
        private RepositoryItemCheckEdit repositoryItemCheckEditRozrachunek;
        private BarButtonItem barButtonItemPVS;
        private BarSubItem barSubItemKsiegowosc;
        private BarSubItem barSubItemRozliczenia;
        private CheckEdit checkEditByTerminPlatnosciPoTerminie;
        private LayoutControlItem layoutControlItemTerminPlatnosci;
        private EmptySpaceItem emptySpaceItem6;
        private BarButtonItem barButtonItemSetDokumentyJakoOplacone;
        private BarButtonItem barButtonItemIdentyfikujNierozliczonePlatnosci;
        private CheckedListBoxControl checkedListBoxControlAtrybuty;
        private LayoutControlGroup layoutControlGroupAtrybuty;
        private LayoutControlItem layoutControlItemAtrybuty;
        private CheckEdit checkEditByAtrybutyDokumentu;
        private LayoutControlItem layoutControlItemByAtrybuty;
        private BarButtonItem barButtonItemMarkDocumentsNotInKPIRByNumerDokumentu;
        private BarButtonItem barButtonItemMarkDocumentsNotInEwidencjaPrzychodowByNumerDokumentu;
        private BarButtonItem barButtonItemSetDokumentyJakoOplaconeIDateZaplaty;
        private TextEdit textEditKontrahentNazwa;
        private LayoutControlItem layoutControlItemKontrahentNazwa;
        private CheckEdit checkEditByKontrahentNazwa;
        private LayoutControlItem layoutControlItemByKontrahentNazwa;
        private CheckEdit checkEditByPrzedmiotTransakcjiNazwa;
        private ComboBoxEdit comboBoxEditPrzedmiotTransakcjiNazwa;
        private LayoutControlItem layoutControlItemPrzedmiotTransakcji;
        private LayoutControlItem layoutControlItemByPrzedmiotTransakcjiNazwa;
        private BarSubItem barSubItemRejestrVAT;
        private LayoutControlGroup layoutControlGroupInne;
        private TextEdit textEditUwagi;
        private LayoutControlItem layoutControlItemUwagi;
        private EmptySpaceItem emptySpaceItem7;
        private CheckEdit checkEditByUwagi;
        private LayoutControlItem layoutControlItemByUwagi;
        private GridColumn colKontrahentNip;
        private GridColumn colKontrahentAdres1Linia;
        private GridColumn colStatusKSeF;
        private RepositoryItemImageComboBox repositoryItemImageComboBoxStatusKSeF;
        private ImageCollection imageCollectionStatusKSeF;
        private BarHeaderItem barHeaderItemKSeFSesja;
        private BarHeaderItem barHeaderItemKSEFInne;
        private DropDownButton dropDownButtonKSeF;
        private LayoutControlItem layoutControlItemKSeF;
        private PopupMenu popupMenuKSeF;
        private BarButtonItem barButtonItemKSeFOtworzSesje;
        private BarButtonItem barButtonItemKSeFZamknijSesje;
        private BarButtonItem barButtonItemKSeFStatusAktywnejSesji;
        private BarButtonItem barButtonItemKSeFStatusyFakturAktywnejSesji;
        private BarButtonItem barButtonItemKSeFStatusyFakturDowolnejSesji;
        private BarButtonItem barButtonItemKSeFStatusyFakturZListy;
        private BarButtonItem barButtonItemKSeFWczytajUPO;
        private BarButtonItem barButtonItemPobierzFakture;
        private GridColumn colSrodowiskoKSeF;
        private BarSubItem barSubItemInvoicingMode;
        private BarCheckItem barCheckItemInvoicingModeOffline;
        private BarToggleSwitchItem barToggleSwitchItem1;
        private BarCheckItem barCheckItemInvoicingModeOnline;
        private BarSubItem barSubItemWizualizacjaEFaktury;
        private BarButtonItem barButtonItemWizualizacjaEFakturyZPliku;
        private BarButtonItem barButtonItemWizualizacjaEFakturyZKSeF;
        private GridColumn colKontrahentRola;
        private GridColumn colTypDokumentuKod;
        private GridColumn colNumerWewnetrznyNumer;
        private BarSubItem barSubItemListaFakturZakupowych;
        private BarSubItem barSubItemListaZakupowychAktualnyMiesiac;
        private BarSubItem barSubItemListaZakupowychPoprzedniMiesiac;

        /// <summary>
        /// Handle of the most recently added grid row, starting at -1 before any row is recorded;
        /// the row-style handler asks IsNewlyAddedRow whether a row should get the green style.
        /// </summary>
        private int _lastAddedItemRowHandle = -1;
        /// <summary>
        /// Row handles marked for orange highlighting; it starts empty, so no row is orange until
        /// handles are added, and the row-style handler consults IsHighlightedRow for each cell.
        /// </summary>
        private List<int> _highlightedItems = new List<int>();

        /// <summary>
        /// Kontener na dane wejsciowe
        /// </summary>
        private List<DokumentList> _data = new List<DokumentList>();

        /// <summary>
        /// Konstruktor
        /// </summary>
        public XtraUserControlDokumentList()
        {
            // InitializeComponent must run first, because the grid field is only set by it and the
            // next line would otherwise dereference null.
            InitializeComponent();
            // Registers this control, which implements IMenuStripActions, as the grid's owner for
            // menu-strip actions, so commands raised from the grid are routed back here.
            myXtraGridControlDokumentList.IMenuStripActionsOwner = this;
        }

        /// <summary>
        /// Po załadowaniu przeglądu wczytaj dane dokumentów
        /// </summary>
        private void myXtraGridControlDokumentList_Load(object sender, EventArgs e)
        {
            // In the Visual Studio designer the body is skipped, so no repository or KSeF service
            // access and no search happen while the form is being edited.
            if (!dorvaRelUI.IsDesignMode)
            {
                // Hooks the grid's tooltip controller so that
                // ToolTipController_GetActiveObjectInfo builds the text for cells under the mouse.
                myXtraGridControlDokumentList.ToolTipController.GetActiveObjectInfo += ToolTipController_GetActiveObjectInfo;
                // With master view mode off, rows show no expand buttons for detail views and the
                // list stays flat.
                gridViewDokumentList.OptionsDetail.EnableMasterViewMode = false;

                //Wypelnij slowniki
                FillSlowniki();

                // Order matters: the dictionary fields are filled first, control setup follows,
                // and only then is the search run that fills the grid.
                InitControls();

                //Rozpocznij wyszukiwanie i wyswietl wyniki w grid ie
                DoSearch();
            }
        }

        /// <summary>
        /// Custom comparison for the internal number column only: values are converted to int, so 9
        /// sorts before 10, whereas a text comparison would put "10" before "9". For every other
        /// column Handled stays false and the grid's default sort applies.
        /// </summary>
        private void gridViewDokumentList_CustomColumnSort(object sender, CustomColumnSortEventArgs e)
        {
            if (!(sender is GridView view))
                return;

            // Convert.ToInt32 turns a null cell value into 0, while a value that cannot be parsed
            // throws. Any such exception is rethrown as a plain Exception whose message starts
            // with the Polish prefix followed by the original message.
            try
            {
                if (e.Column == colNumerWewnetrznyNumer)
                {
                    // Rzutowanie wartości na int
                    int value1 = Convert.ToInt32(e.Value1);
                    int value2 = Convert.ToInt32(e.Value2);

                    // Porównywanie liczbowe
                    e.Result = value1.CompareTo(value2);
                    // Setting Handled tells the grid to use this Result instead of its own
                    // comparison; a negative Result puts Value1 first.
                    e.Handled = true;
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Błąd sortowania danych: " + ex.Message);
            }
        }

        private void gridViewDokumentList_RowCountChanged(object sender, EventArgs e)
        {
            // The first figure is the view's data rows after grid filtering, and the one in
            // brackets is the number of items in the binding source. For example, "Liczba pozycji:
            // 12 (40)" means the grid filter currently hides 28 of 40 documents.
            layoutControlItemSearchButton.Text = $"Liczba pozycji: {gridViewDokumentList.DataRowCount} ({bindingSourceDokumentList.Count})";
        }

        private void gridViewDokumentList_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            // Delete and Show are enabled only when the focused handle is a real data row. A group
            // row, or no focused row, disables both.
            if (gridViewDokumentList.IsDataRow(e.FocusedRowHandle))
            {
                simpleButtonDelete.Enabled = simpleButtonShow.Enabled = true;
            }
            else
            {
                simpleButtonDelete.Enabled = simpleButtonShow.Enabled = false;
            }

            // InitCommands is called on every focus change, whatever the row type, so command
            // state follows the newly focused row.
            InitCommands();
        }

        #region GridCustomDraw
        private void gridViewDokumentList_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            // Only the payment-due column is custom drawn, and only its text colour changes.
            if (e.Column == colTerminPlatnosci)
            {
                int rowHandle = e.RowHandle;
                if (gridViewDokumentList.IsDataRow(rowHandle))
                {
                    DokumentList? row = gridViewDokumentList.GetRow(rowHandle) as DokumentList;
                    if (row != null)
                    {
                        // Red marks an unpaid document whose due date is strictly before today's
                        // date. A document due yesterday and unpaid turns red. One due today does
                        // not, because DateTime.Today is midnight and the comparison is strict,
                        // and a document with no due date or already paid keeps the default
                        // colour.
                        if (row.TerminPlatnosci != null && row.TerminPlatnosci < DateTime.Today && !row.Zaplacono)
                        {
                            e.Appearance.ForeColor = Color.Red;
                        }
                    }
                }
            }
        }


        private void gridViewDokumentList_RowCellStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
        {
            // Newly added rows get green text on a white background, across every cell of the row.
            if (IsNewlyAddedRow(e.RowHandle))
            {
                // set the style to highlight the newly added row
                e.Appearance.ForeColor = Color.Green;
                e.Appearance.BackColor = Color.White;
            }

            // This check runs after the green one, so a row that is both newly added and
            // highlighted ends up orange.
            if (IsHighlightedRow(e.RowHandle))
            {
                e.Appearance.ForeColor = Color.Orange;
                e.Appearance.BackColor = Color.White;
            }
        }
        #endregion

        #region GridToolTips
        private void ToolTipController_GetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            // Ignores tooltip requests from any control other than the document grid, which shares
            // the tooltip controller.
            if (e.SelectedControl != myXtraGridControlDokumentList)
                return;

            ORM.Models.Dokumenty.DokumentList dokument;
            ToolTipControlInfo info = null;

            GridView view = gridViewDokumentList;
            if (view == null) return;
            GridHitInfo hitInfo = view.CalcHitInfo(e.ControlMousePosition);

            // A tooltip is built only when the mouse is over a cell of a data row; headers, group
            // rows and empty areas get none.
            if (hitInfo.HitTest == GridHitTest.RowCell && hitInfo.InDataRow)
            {
                // The object id combines the hit type and the row handle, for example "RowCell5".
                // The controller treats a change of id as a new tooltip, so the tip refreshes when
                // the mouse moves to another row but not between cells of the same row.
                string objectId = hitInfo.HitTest.ToString() + hitInfo.RowHandle.ToString();
                dokument = gridViewDokumentList.GetRow(hitInfo.RowHandle) as DokumentList;
                if (dokument != null)
                {
                    // The tooltip starts from the cell's displayed text, so for ordinary columns
                    // it simply repeats the visible, possibly truncated, value.
                    string s = gridViewDokumentList.GetRowCellDisplayText(hitInfo.RowHandle, hitInfo.Column) ?? "";
                    if(hitInfo.Column == colStatusKSeF)
                    {
                        if(!string.IsNullOrEmpty(s))
                        {
                            // The offline/online suffix is added only when the KSeF status cell
                            // shows text and the document's offline flag is set. For example, a
                            // status display of "Wysłany" with TrybOfflineKSeF true becomes
                            // "Wysłany - OFFLINE".
                            if (dokument.TrybOfflineKSeF is not null)
                                s += " - " + (dokument.TrybOfflineKSeF.Value ? "OFFLINE" : "ONLINE");
                        }
                        // Processing details are appended only when the document has a KSeF
                        // reference number present in the service's InvoiceStatuses dictionary.
                        // The description and code go on a new line, and each entry of
                        // ProcessingDetails goes on its own line below "Szczegóły:".
                        if (!string.IsNullOrEmpty(dokument.NumerRefDokKSeF) && KSeFService.Instance.InvoiceStatuses.ContainsKey(dokument.NumerRefDokKSeF))
                        {
                            KSeFService.InvoiceStatus invoiceStatus = KSeFService.Instance.InvoiceStatuses[dokument.NumerRefDokKSeF];
                            s = s + Environment.NewLine + $"Status: {invoiceStatus.ProcessingDescription} ({invoiceStatus.ProcessingCode})";
                            if (invoiceStatus.ProcessingDetails != null)
                                s = s + Environment.NewLine + "Szczegóły:" + Environment.NewLine + String.Join(Environment.NewLine, invoiceStatus.ProcessingDetails);
                        }
                    }
                    // Trimming drops a leading line break left when the status cell was empty but
                    // processing details were added. A string that is blank after trimming yields
                    // no tooltip.
                    s = s.Trim();
                    if (!string.IsNullOrEmpty(s))
                        info = new ToolTipControlInfo(objectId, s);
                }



            }
            // e.Info is assigned only when text was produced, otherwise it is left untouched and
            // no tooltip is shown.
            if (info != null)
                e.Info = info;
        }
        #endregion

        /// <summary>
        /// Wczytaj słowniki typów dokumentów i atrybutów
        /// </summary>
        private void FillSlowniki()
        {
            // Both dictionaries come from the repository's cached lookup, keyed by these two
            // codes, and are stored in the fields declared at the top of the class.
            _slownikTypDokumentu = dorvaRelRepository.Instance.Slowniki.GetSlownikCached("TYPY_DOKUMENTOW");
            _slownikTypAtrybutu = dorvaRelRepository.Instance.Slowniki.GetSlownikCached("ATRYBUTY_DOKUMENTOW");
        }

        /// <summary>
        /// Tryb wyboru - ukrywa przyciski akcji, KSeF, raportów i eksportu
        /// </summary>
        public void SetChooseMode()
        {
            // LayoutVisibility.Never hides these items even in layout customization mode. The
            // grid, the filters and the Add, Show and Delete buttons stay available, so the user
            // can still search and pick a document.
            layoutControlItemActions.Visibility = LayoutVisibility.Never;
            layoutControlItemKSeF.Visibility = LayoutVisibility.Never;
            layoutControlItemReports.Visibility = LayoutVisibility.Never;
            layoutControlItemExport.Visibility = LayoutVisibility.Never;
        }
    }
}
