/*
 * Shows a searchable, read-only grid of KontrahentList rows, with buttons that open a details
 * dialog to add, show or delete a record, and a context-menu entry that sends an e-mail for the
 * focused row. On the control's Load the attribute dictionary is read first and then bound to the
 * attribute tab, so FillSlowniki must run before InitControls. The grid's own Load attaches the
 * row-count and context-menu handlers. Each search reads only the selected tab, calls the
 * repository through Search and puts the result into the binding source that feeds the grid. The
 * focused grid row, exposed as Item, is the state every row action reads, and a dialog that
 * returns OK or a confirmed delete reruns the current search.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using DevExpress.XtraEditors.Repository;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using dorvaRel.ORM.Models.Ustawienia;
using dorvaRel.ORM;
using dorvaRel.ORM.Models.Kontrahenci;
using Slownik = dorvaRel.ORM.Models.Ustawienia.Slownik;

namespace dorvaRel.UI.ERP.Kontrahenci
{
    /// <summary>
    /// Public members such as Search, LoadData, Item, AddItem, ShowItem and DeleteItem let a
    /// hosting screen drive the list without going through the buttons.
    /// </summary>
    public class XtraUserControlKontrahentList : MyXtraUserControl, IMenuStripActions
    {
        /// <summary>
        /// Stays null until the grid's Load runs InitGridControl, which happens only outside the
        /// designer.
        /// </summary>
        ToolStripMenuItem _contextMenuWyslijEmailDoKontrahenta;
        /// <summary>
        /// Filled on each Load from the cached dictionary and bound as the attribute list's data
        /// source in InitControls; an empty list leaves the attribute tab with nothing to check.
        /// </summary>
        List<Slownik> _slownikTypAtrybutu;

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraLayout.LayoutControl layoutControlMain;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupMain;
        private dorvaRel.UI.MyXtraGridControl myXtraGridControlKontrahentListGrid;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemKontrahentListGrid;
        /// <summary>
        /// Its DataSource is replaced as a whole by Search and LoadData rather than edited row by
        /// row; the designer gives it the KontrahentList type so the grid columns bind before any
        /// data arrives, and AllowNew is off.
        /// </summary>
        private System.Windows.Forms.BindingSource bindingSourceKontrahentList;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewKontrahentList;
        private DevExpress.XtraGrid.Columns.GridColumn colId;
        private DevExpress.XtraGrid.Columns.GridColumn colNazwa;
        private DevExpress.XtraGrid.Columns.GridColumn colKod;
        private DevExpress.XtraGrid.Columns.GridColumn colNipEUNip;
        private DevExpress.XtraEditors.SimpleButton simpleButtonDelete;
        private DevExpress.XtraEditors.SimpleButton simpleButtonAdd;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemAdd;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemDelete;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraEditors.SimpleButton simpleButtonShow;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemShow;
        private DevExpress.XtraEditors.SimpleButton simpleButtonSearch;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemSearchButton;
        private DevExpress.XtraEditors.TextEdit textEditSearchNazwa;
        private DevExpress.XtraLayout.TabbedControlGroup tabbedControlGroupSearch;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupSearchNazwa;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemSearchNazwa;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupSearchKod;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupSearchNIP;
        private DevExpress.XtraEditors.TextEdit textEditSearchNIP;
        private DevExpress.XtraEditors.TextEdit textEditSearchKod;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemSearchNIP;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemSearchKod;
        private DevExpress.XtraEditors.SimpleButton simpleButtonClear;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemClear;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupWyszukiwanie;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.XtraGrid.Columns.GridColumn colMiejscowosc;
        private DevExpress.XtraEditors.TextEdit textEditSearchAny;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupSearchAny;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemSearchAny;
        private DevExpress.XtraBars.PopupMenu popupMenuActions;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupSearchAtrybuty;
        private DevExpress.XtraEditors.CheckedListBoxControl checkedListBoxControlAtrybuty;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraEditors.TextEdit textEditSearchKontakt;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupSearchKontakty;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemSearchKontakty;
        private DevExpress.XtraGrid.Columns.GridColumn colNazwisko;
        private DevExpress.XtraGrid.Columns.GridColumn colImie;

        #region Constructors

        public XtraUserControlKontrahentList()
            :base()
        {
            InitializeComponent();
            // Set after InitializeComponent, because the designer code sets this owner to null.
            myXtraGridControlKontrahentListGrid.IMenuStripActionsOwner = this;
        }

        #endregion

        #region Control Event Handling

        private void XtraUserControlKontrahentLista_Load(object sender, EventArgs e)
        {
            // In the designer no repository is available, so loading dictionaries and wiring
            // controls is skipped.
            if (!dorvaRelUI.IsDesignMode)
            {
                // FillSlowniki must come first because InitControls binds _slownikTypAtrybutu to
                // the attribute list; in the other order the list would be bound before it is
                // loaded.
                FillSlowniki();
                InitControls();
            }
        }

        private void myXtraGridControlKontrahentListGrid_Load(object sender, EventArgs e)
        {
            if (!dorvaRelUI.IsDesignMode)
            {
                InitGridControl();
            }
        }

        private void InitGridControl()
        {
            // Wired when the grid loads rather than in the constructor, so the handlers are
            // attached only outside the designer.
            gridViewKontrahentList.RowCountChanged += GridViewKontrahentList_RowCountChanged;

            //context menu
            gridViewKontrahentList.GridControl.ContextMenuStrip.Opening += ContextMenuStrip_Opening;
            // The menu item is kept so the Opening handler can show or hide it for each
            // right-click.
            _contextMenuWyslijEmailDoKontrahenta = myXtraGridControlKontrahentListGrid.EnhanceContextMenu("Wyślij e-mail do kontrahenta", delegate (object sender, EventArgs e)
            {
                // WyslijEmailDoKontrahenta checks Item again, so a click with no data row focused
                // does nothing.
                WyslijEmailDoKontrahenta();
            });
        }

        private void GridViewKontrahentList_RowCountChanged(object sender, EventArgs e)
        {
            // The first number is the rows the grid view shows after its own filtering, the second
            // is the rows in the binding source; e.g. 12 (40) means the view hides 28 of 40 loaded
            // contacts.
            layoutControlItemSearchButton.Text = string.Format("Liczba pozycji: {0} ({1})", gridViewKontrahentList.DataRowCount, bindingSourceKontrahentList.Count);
        }

        private void ContextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            // The e-mail entry is shown only when the focused row is a contact; group or empty
            // rows yield a null Item.
            if (Item != null)
                _contextMenuWyslijEmailDoKontrahenta.Visible = true;
            else
                _contextMenuWyslijEmailDoKontrahenta.Visible = false;
        }

        #endregion
        
        private void FillSlowniki()
        {
            // Attribute types come from the cached dictionary, so changes made while the screen is
            // open appear only once the cache is refreshed.
            _slownikTypAtrybutu = dorvaRelRepository.Instance.Slowniki.GetSlownikCached("ATRYBUTY_KONTRAHENTOW");
        }

        public void SetChooseMode()
        {
        }
        
        /// <summary>
        /// Called from the control's Load after FillSlowniki; it disables the row buttons, binds
        /// the attribute list and sets the starting focus.
        /// </summary>
        private void InitControls()
        {
            // Delete and Show stay disabled until FocusedRowChanged reports a data row.
            simpleButtonDelete.Enabled = simpleButtonShow.Enabled = false;

            // Items are bound as Slownik objects, which DoSearch relies on when it casts the
            // checked items.
            checkedListBoxControlAtrybuty.DataSource = _slownikTypAtrybutu;
            // Each entry shows its Wartosc and keeps Id as its value; DoSearch does not use
            // ValueMember but reads Id from the checked Slownik objects directly.
            checkedListBoxControlAtrybuty.DisplayMember = "Wartosc";
            checkedListBoxControlAtrybuty.ValueMember = "Id";

            // Focus starts in the free-text box, which sits on the tab the designer selects first,
            // so the user can type a search at once.
            layoutControlMain.ActiveControl = textEditSearchAny;
            // Enter in any search box runs the same search as the button, whichever tab is active.
            WireEnterPressToButtonClickAction(textEditSearchAny, simpleButtonSearch);
            WireEnterPressToButtonClickAction(textEditSearchKod, simpleButtonSearch);
            WireEnterPressToButtonClickAction(textEditSearchNazwa, simpleButtonSearch);
            WireEnterPressToButtonClickAction(textEditSearchNIP, simpleButtonSearch);
            WireEnterPressToButtonClickAction(textEditSearchKontakt, simpleButtonSearch);

            InitCommands();
        }

        private void WyslijEmailDoKontrahenta()
        {
            if (Item != null)
            {
                // The e-mail data is fetched by the contact's Id; a blank body is passed and the
                // subject is fixed.
                ORM.Models.Email.EmailOutDto emailDto = dorvaRelRepository.Instance.Kontrahenci.GetKontrahentEmail(Item.Id);
                Base.Classes.App.SendEmail(emailDto, "Kontakt w sprawie", string.Empty);
            }
        }


        #region IMenuStripActions Members

        /// <summary>
        /// Refresh reruns the current tab's search rather than reloading the last result, so it
        /// reflects the current text in the boxes.
        /// </summary>
        public void RefreshData()
        {
            DoSearch();
        }

        /// <summary>
        /// Shows rows supplied by the caller without querying the repository; the next RefreshData
        /// replaces them with the result of the current tab's search.
        /// </summary>
        public void LoadData(List<KontrahentList> data)
        {
            this.bindingSourceKontrahentList.DataSource = data;
        }

        /// <summary>
        /// Each by-flag tells the repository to filter on its value; DoSearch sets exactly one flag
        /// per call. The cursor is reset in finally so a failed query does not leave the wait
        /// cursor showing.
        /// </summary>
        public void Search(bool byNazwa = false, string nazwa = null, bool byKod = false, string kod = null, bool byNip = false, string nip = null, bool byKontakt = false, string kontakt = null, bool byUwagi = false, string uwagi = null, bool byAny = false, string any = null, bool byAtrybut = false, int[] atrybutIds = null)
        {
            // If the repository call throws, the exception still propagates after finally runs,
            // and the grid keeps the previous rows because the assignment below is never reached.
            try
            {
                // The wait cursor is set on this control only, for the length of the repository
                // call.
                this.Cursor = Cursors.WaitCursor;
                List<KontrahentList> data = dorvaRelRepository.Instance.Kontrahenci.GetKontrahentListByParams(
                    byNazwa : byNazwa, nazwa: nazwa, 
                    byKod: byKod, kod : kod, 
                    byNip: byNip, nip: nip,
                    byKontakt: byKontakt, kontakt: kontakt, 
                    byUwagi: byUwagi, uwagi: uwagi,
                    byAny: byAny, any: any,
                    byAtrybut: byAtrybut, atrybutIds: atrybutIds);
                this.bindingSourceKontrahentList.DataSource = data;
            }
            finally
            {
                // The cursor is set to Arrow, not back to whatever cursor the control had before
                // the call.
                this.Cursor = Cursors.Arrow;
            }
        }

        #endregion

        private void DoSearch()
        {
            // Only the filter of the selected tab is sent; text typed on other tabs is ignored. A
            // tab page not listed here runs no search at all, so a new tab needs its own branch.
            if (tabbedControlGroupSearch.SelectedTabPage == layoutControlGroupSearchAny)
            {
                // Trim turns "  ab " into "ab"; a blank box sends an empty string, not null, while
                // byAny is still true, so the repository gets an empty filter rather than no
                // filter.
                string searchAny = textEditSearchAny.Text.Trim();
                this.Search(byAny: true, any: searchAny);
            }
            else if (tabbedControlGroupSearch.SelectedTabPage == layoutControlGroupSearchNazwa)
            {
                string searchNazwa = textEditSearchNazwa.Text.Trim();
                this.Search(byNazwa: true, nazwa: searchNazwa);
            }
            else if (tabbedControlGroupSearch.SelectedTabPage == layoutControlGroupSearchKod)
            {
                string searchKod = textEditSearchKod.Text.Trim();
                this.Search(byKod : true, kod: searchKod);
            }
            else if (tabbedControlGroupSearch.SelectedTabPage == layoutControlGroupSearchNIP)
            {
                // NIP search ignores spaces and dashes, so "123-456 78 90" is sent as "1234567890"
                // and matches however the user grouped the digits.
                string searchNip = textEditSearchNIP.Text.Trim().Replace(" ", "").Replace("-", "");
                // Only spaces and dashes are removed; other characters stay, so "12.34" is sent
                // unchanged.
                this.Search(byNip: true, nip: searchNip);
            }
            else if (tabbedControlGroupSearch.SelectedTabPage == layoutControlGroupSearchKontakty)
            {
                string searchKontakty = textEditSearchKontakt.Text.Trim();
                this.Search(byKontakt : true, kontakt: searchKontakty);
            }
            else if (tabbedControlGroupSearch.SelectedTabPage == layoutControlGroupSearchAtrybuty)
            {
                var checkedAtrybuty = checkedListBoxControlAtrybuty.CheckedItems;
                // Each checked item is cast to Slownik and its Id is unwrapped with .Value; an
                // item with a null Id would throw here. With nothing checked the array is empty
                // and the search still runs with byAtrybut set.
                int[] atrybutIds = checkedAtrybuty.Cast<Slownik>().Select(s => s.Id.Value).ToArray();
                // For example, checking the entries with Id 3 and 7 sends {3, 7}; how the ids are
                // combined is left to the repository.
                this.Search(byAtrybut: true, atrybutIds: atrybutIds);
            }
        }


        #region Public Methods

        /// <summary>
        /// Read from the focused grid row on every access, so it can differ between two reads if
        /// focus moves.
        /// </summary>
        public KontrahentList Item
        {
            get
            {
                // The as cast gives null when no row is focused or the row is not a
                // KontrahentList; every caller in this control checks for null before reading Id
                // or Nazwa.
                return gridViewKontrahentList.GetFocusedRow() as KontrahentList;
            }
        }

        #endregion

        #region Event Handlers

        private void simpleButtonAdd_Click(object sender, EventArgs e)
        {
            AddItem();
        }

        public void AddItem()
        {
            // A form with no loaded data opens in add mode; the list is searched again only when
            // the dialog returns OK.
            using (XtraFormKontrahentDetails form = new XtraFormKontrahentDetails())
            {
                //readOnly = false, dodajemy nowy wiersz
                if (form.ShowDialog() == DialogResult.OK)
                {
                    RefreshData();
                }
            }
        }

        private void simpleButtonShow_Click(object sender, EventArgs e)
        {
            // The button always opens the dialog read-only; ShowItem is public, so another caller
            // can pass false to open it with SetReadOnly(false).
            ShowItem(true);
        }

        public void ShowItem(bool readOnly)
        {
            if(Item != null)
            {
                using (XtraFormKontrahentDetails form = new XtraFormKontrahentDetails())
                {
                    form.SetReadOnly(readOnly);
                    // The dialog gets a fresh full record from the repository, since the grid row
                    // is only a KontrahentList projection.
                    var item = dorvaRelRepository.Instance.Kontrahenci.GetKontrahentById(Item.Id);
                    // The full record is loaded into the details control before ShowDialog, so the
                    // dialog opens already filled in.
                    form.XtraUserControlKontrahentDetails.LoadData(item);
                    // Only OK reruns the current search; any other dialog result leaves the rows
                    // already loaded.
                    if (form.ShowDialog() == DialogResult.OK)
                    {
                        RefreshData();
                    }
                }
            }
        }

        private void simpleButtonDelete_Click(object sender, EventArgs e)
        {
            DeleteItem();
        }

        public void DeleteItem()
        {
            // No is the default button, so pressing Enter does not delete. Item is read again
            // after the dialog, so it must still be focused.
            if (Item != null && XtraMessageBox.Show(
                                                        "Czy na pewno chcesz usunąć wybranego kontrahenta - '" + Item.Nazwa + "'?",
                                                        dorvaRelUI.MainFormAppName,
                                                        MessageBoxButtons.YesNo,
                                                        MessageBoxIcon.Question,
                                                        MessageBoxDefaultButton.Button2)
                == DialogResult.Yes)
            {
                // The list is searched again after deleting so the removed row disappears.
                dorvaRelRepository.Instance.Kontrahenci.DeleteKontrahent(Item.Id);
                RefreshData();
            }
        }

        private void simpleButtonSearch_Click(object sender, EventArgs e)
        {
            DoSearch();
        }

        private void simpleButtonClear_Click(object sender, EventArgs e)
        {
            DoClear();
        }

        #endregion

        private void DoClear()
        {
            // Attribute checks are not cleared; only the text boxes and the loaded rows are.
            textEditSearchAny.EditValue = textEditSearchNazwa.EditValue = textEditSearchKod.EditValue = textEditSearchNIP.EditValue = textEditSearchKontakt.EditValue = string.Empty;
            // Clearing the source fires RowCountChanged, so the count label drops to zero.
            bindingSourceKontrahentList.Clear();
        }

        /// <summary>
        /// IsDataRow is false for a handle that points at no data row, such as when the grid is
        /// empty, so Delete and Show stay disabled without a record; the null checks on Item cover
        /// the context menu and public callers.
        /// </summary>
        private void gridViewKontrahentList_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            if (gridViewKontrahentList.IsDataRow(e.FocusedRowHandle))
            {
                // Show and Delete are enabled only on data rows, matching the null checks on Item.
                simpleButtonDelete.Enabled = simpleButtonShow.Enabled = true;                
            }
            else
            {
                simpleButtonDelete.Enabled = simpleButtonShow.Enabled = false;
            }

            InitCommands();
        }

        private void InitCommands()
        {
            gridViewKontrahentList.IsDataRow(gridViewKontrahentList.FocusedRowHandle);
        }

        protected override void Dispose(bool disposing)
        {
            // The components container owns the binding source and the popup menu, so disposing it
            // releases them.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Designer-generated layout. The grid is read-only, with adding rows, deleting rows and
        /// user grouping turned off; AutoPopulateColumns is off so only the listed columns appear,
        /// and colId exists but is not visible. The owner is set to null here, which is why the
        /// constructor assigns it afterwards. The search text boxes share one location because each
        /// sits on its own tab page, and the free-text tab is selected first to match the focus set
        /// in InitControls. "Liczba pozycji: 0" is only the first label text until RowCountChanged
        /// rewrites it.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.layoutControlMain = new DevExpress.XtraLayout.LayoutControl();
            this.checkedListBoxControlAtrybuty = new DevExpress.XtraEditors.CheckedListBoxControl();
            this.textEditSearchAny = new DevExpress.XtraEditors.TextEdit();
            this.simpleButtonClear = new DevExpress.XtraEditors.SimpleButton();
            this.textEditSearchNIP = new DevExpress.XtraEditors.TextEdit();
            this.textEditSearchKod = new DevExpress.XtraEditors.TextEdit();
            this.textEditSearchNazwa = new DevExpress.XtraEditors.TextEdit();
            this.simpleButtonSearch = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonShow = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonDelete = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonAdd = new DevExpress.XtraEditors.SimpleButton();
            this.myXtraGridControlKontrahentListGrid = new dorvaRel.UI.MyXtraGridControl();
            this.bindingSourceKontrahentList = new System.Windows.Forms.BindingSource(this.components);
            this.gridViewKontrahentList = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNazwa = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNazwisko = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colImie = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colKod = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMiejscowosc = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNipEUNip = new DevExpress.XtraGrid.Columns.GridColumn();
            this.textEditSearchKontakt = new DevExpress.XtraEditors.TextEdit();
            this.layoutControlGroupMain = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemKontrahentListGrid = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemAdd = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemDelete = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItemShow = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroupWyszukiwanie = new DevExpress.XtraLayout.LayoutControlGroup();
            this.tabbedControlGroupSearch = new DevExpress.XtraLayout.TabbedControlGroup();
            this.layoutControlGroupSearchAny = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemSearchAny = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroupSearchNazwa = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemSearchNazwa = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroupSearchKod = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemSearchKod = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroupSearchNIP = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemSearchNIP = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroupSearchKontakty = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemSearchKontakty = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroupSearchAtrybuty = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemSearchButton = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItemClear = new DevExpress.XtraLayout.LayoutControlItem();
            this.popupMenuActions = new DevExpress.XtraBars.PopupMenu(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).BeginInit();
            this.layoutControlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkedListBoxControlAtrybuty)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditSearchAny.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditSearchNIP.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditSearchKod.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditSearchNazwa.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.myXtraGridControlKontrahentListGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceKontrahentList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewKontrahentList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditSearchKontakt.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemKontrahentListGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemAdd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDelete)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemShow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupWyszukiwanie)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedControlGroupSearch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupSearchAny)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemSearchAny)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupSearchNazwa)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemSearchNazwa)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupSearchKod)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemSearchKod)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupSearchNIP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemSearchNIP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupSearchKontakty)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemSearchKontakty)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupSearchAtrybuty)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemSearchButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemClear)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuActions)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControlMain
            // 
            this.layoutControlMain.AllowCustomization = false;
            this.layoutControlMain.Controls.Add(this.checkedListBoxControlAtrybuty);
            this.layoutControlMain.Controls.Add(this.textEditSearchAny);
            this.layoutControlMain.Controls.Add(this.simpleButtonClear);
            this.layoutControlMain.Controls.Add(this.textEditSearchNIP);
            this.layoutControlMain.Controls.Add(this.textEditSearchKod);
            this.layoutControlMain.Controls.Add(this.textEditSearchNazwa);
            this.layoutControlMain.Controls.Add(this.simpleButtonSearch);
            this.layoutControlMain.Controls.Add(this.simpleButtonShow);
            this.layoutControlMain.Controls.Add(this.simpleButtonDelete);
            this.layoutControlMain.Controls.Add(this.simpleButtonAdd);
            this.layoutControlMain.Controls.Add(this.myXtraGridControlKontrahentListGrid);
            this.layoutControlMain.Controls.Add(this.textEditSearchKontakt);
            this.layoutControlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControlMain.Location = new System.Drawing.Point(0, 0);
            this.layoutControlMain.Name = "layoutControlMain";
            this.layoutControlMain.Root = this.layoutControlGroupMain;
            this.layoutControlMain.Size = new System.Drawing.Size(705, 355);
            this.layoutControlMain.TabIndex = 0;
            this.layoutControlMain.Text = "Okno";
            // 
            // checkedListBoxControlAtrybuty
            // 
            this.checkedListBoxControlAtrybuty.CheckOnClick = true;
            this.checkedListBoxControlAtrybuty.Cursor = System.Windows.Forms.Cursors.Default;
            this.checkedListBoxControlAtrybuty.Location = new System.Drawing.Point(46, 259);
            this.checkedListBoxControlAtrybuty.MinimumSize = new System.Drawing.Size(0, 50);
            this.checkedListBoxControlAtrybuty.Name = "checkedListBoxControlAtrybuty";
            this.checkedListBoxControlAtrybuty.Size = new System.Drawing.Size(435, 50);
            this.checkedListBoxControlAtrybuty.StyleController = this.layoutControlMain;
            this.checkedListBoxControlAtrybuty.TabIndex = 20;
            // 
            // textEditSearchAny
            // 
            this.textEditSearchAny.Location = new System.Drawing.Point(46, 259);
            this.textEditSearchAny.Name = "textEditSearchAny";
            this.textEditSearchAny.Size = new System.Drawing.Size(435, 22);
            this.textEditSearchAny.StyleController = this.layoutControlMain;
            this.textEditSearchAny.TabIndex = 17;
            // 
            // simpleButtonClear
            // 
            this.simpleButtonClear.Location = new System.Drawing.Point(502, 245);
            this.simpleButtonClear.Name = "simpleButtonClear";
            this.simpleButtonClear.Size = new System.Drawing.Size(172, 27);
            this.simpleButtonClear.StyleController = this.layoutControlMain;
            this.simpleButtonClear.TabIndex = 16;
            this.simpleButtonClear.Text = "Czyść";
            this.simpleButtonClear.Click += new System.EventHandler(this.simpleButtonClear_Click);
            // 
            // textEditSearchNIP
            // 
            this.textEditSearchNIP.Location = new System.Drawing.Point(157, 259);
            this.textEditSearchNIP.Name = "textEditSearchNIP";
            this.textEditSearchNIP.Size = new System.Drawing.Size(324, 22);
            this.textEditSearchNIP.StyleController = this.layoutControlMain;
            this.textEditSearchNIP.TabIndex = 15;
            // 
            // textEditSearchKod
            // 
            this.textEditSearchKod.Location = new System.Drawing.Point(157, 259);
            this.textEditSearchKod.Name = "textEditSearchKod";
            this.textEditSearchKod.Size = new System.Drawing.Size(324, 22);
            this.textEditSearchKod.StyleController = this.layoutControlMain;
            this.textEditSearchKod.TabIndex = 14;
            // 
            // textEditSearchNazwa
            // 
            this.textEditSearchNazwa.Location = new System.Drawing.Point(157, 259);
            this.textEditSearchNazwa.Name = "textEditSearchNazwa";
            this.textEditSearchNazwa.Size = new System.Drawing.Size(324, 22);
            this.textEditSearchNazwa.StyleController = this.layoutControlMain;
            this.textEditSearchNazwa.TabIndex = 13;
            // 
            // simpleButtonSearch
            // 
            this.simpleButtonSearch.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.simpleButtonSearch.Appearance.Options.UseFont = true;
            this.simpleButtonSearch.Location = new System.Drawing.Point(502, 278);
            this.simpleButtonSearch.Name = "simpleButtonSearch";
            this.simpleButtonSearch.Size = new System.Drawing.Size(172, 27);
            this.simpleButtonSearch.StyleController = this.layoutControlMain;
            this.simpleButtonSearch.TabIndex = 12;
            this.simpleButtonSearch.Text = "Szukaj";
            this.simpleButtonSearch.Click += new System.EventHandler(this.simpleButtonSearch_Click);
            // 
            // simpleButtonShow
            // 
            this.simpleButtonShow.ImageOptions.Image = Properties.Resources.btn_choose;
            this.simpleButtonShow.Location = new System.Drawing.Point(506, 139);
            this.simpleButtonShow.Name = "simpleButtonShow";
            this.simpleButtonShow.Size = new System.Drawing.Size(183, 34);
            this.simpleButtonShow.StyleController = this.layoutControlMain;
            this.simpleButtonShow.TabIndex = 11;
            this.simpleButtonShow.Text = "Pokaż zaznaczony rekord";
            this.simpleButtonShow.Click += new System.EventHandler(this.simpleButtonShow_Click);
            // 
            // simpleButtonDelete
            // 
            this.simpleButtonDelete.ImageOptions.Image = Properties.Resources.btn_delete;
            this.simpleButtonDelete.Location = new System.Drawing.Point(157, 139);
            this.simpleButtonDelete.Name = "simpleButtonDelete";
            this.simpleButtonDelete.Size = new System.Drawing.Size(134, 34);
            this.simpleButtonDelete.StyleController = this.layoutControlMain;
            this.simpleButtonDelete.TabIndex = 10;
            this.simpleButtonDelete.Text = "Usuń";
            this.simpleButtonDelete.Click += new System.EventHandler(this.simpleButtonDelete_Click);
            // 
            // simpleButtonAdd
            // 
            this.simpleButtonAdd.ImageOptions.Image = Properties.Resources.btn_add;
            this.simpleButtonAdd.Location = new System.Drawing.Point(16, 139);
            this.simpleButtonAdd.Name = "simpleButtonAdd";
            this.simpleButtonAdd.Size = new System.Drawing.Size(135, 34);
            this.simpleButtonAdd.StyleController = this.layoutControlMain;
            this.simpleButtonAdd.TabIndex = 9;
            this.simpleButtonAdd.Text = "Dodaj";
            this.simpleButtonAdd.Click += new System.EventHandler(this.simpleButtonAdd_Click);
            // 
            // myXtraGridControlKontrahentListGrid
            // 
            this.myXtraGridControlKontrahentListGrid.AllowCustomization = true;
            this.myXtraGridControlKontrahentListGrid.DataSource = this.bindingSourceKontrahentList;
            this.myXtraGridControlKontrahentListGrid.IMenuStripActionsOwner = null;
            this.myXtraGridControlKontrahentListGrid.KeepLookChanges = true;
            this.myXtraGridControlKontrahentListGrid.Location = new System.Drawing.Point(16, 35);
            this.myXtraGridControlKontrahentListGrid.MainView = this.gridViewKontrahentList;
            this.myXtraGridControlKontrahentListGrid.Name = "myXtraGridControlKontrahentListGrid";
            this.myXtraGridControlKontrahentListGrid.Size = new System.Drawing.Size(673, 98);
            this.myXtraGridControlKontrahentListGrid.TabIndex = 4;
            this.myXtraGridControlKontrahentListGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewKontrahentList});
            this.myXtraGridControlKontrahentListGrid.Load += new System.EventHandler(this.myXtraGridControlKontrahentListGrid_Load);
            // 
            // bindingSourceKontrahentList
            // 
            this.bindingSourceKontrahentList.AllowNew = false;
            this.bindingSourceKontrahentList.DataSource = typeof(dorvaRel.ORM.Models.Kontrahenci.KontrahentList);
            // 
            // gridViewKontrahentList
            // 
            this.gridViewKontrahentList.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colId,
            this.colNazwa,
            this.colNazwisko,
            this.colImie,
            this.colKod,
            this.colMiejscowosc,
            this.colNipEUNip});
            this.gridViewKontrahentList.GridControl = this.myXtraGridControlKontrahentListGrid;
            this.gridViewKontrahentList.Name = "gridViewKontrahentList";
            this.gridViewKontrahentList.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewKontrahentList.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewKontrahentList.OptionsBehavior.AutoPopulateColumns = false;
            this.gridViewKontrahentList.OptionsBehavior.Editable = false;
            this.gridViewKontrahentList.OptionsBehavior.ReadOnly = true;
            this.gridViewKontrahentList.OptionsCustomization.AllowGroup = false;
            this.gridViewKontrahentList.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridViewKontrahentList.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewKontrahentList.OptionsView.RowAutoHeight = true;
            this.gridViewKontrahentList.OptionsView.ShowGroupPanel = false;
            this.gridViewKontrahentList.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridViewKontrahentList_FocusedRowChanged);
            // 
            // colId
            // 
            this.colId.Caption = "Id";
            this.colId.FieldName = "Id";
            this.colId.Name = "colId";
            // 
            // colNazwa
            // 
            this.colNazwa.Caption = "Nazwa";
            this.colNazwa.FieldName = "Nazwa";
            this.colNazwa.Name = "colNazwa";
            this.colNazwa.Visible = true;
            this.colNazwa.VisibleIndex = 0;
            this.colNazwa.Width = 213;
            // 
            // colNazwisko
            // 
            this.colNazwisko.Caption = "Nazwisko";
            this.colNazwisko.FieldName = "Nazwisko";
            this.colNazwisko.Name = "colNazwisko";
            this.colNazwisko.Visible = true;
            this.colNazwisko.VisibleIndex = 1;
            this.colNazwisko.Width = 92;
            // 
            // colImie
            // 
            this.colImie.Caption = "Imię";
            this.colImie.FieldName = "Imie";
            this.colImie.Name = "colImie";
            this.colImie.Visible = true;
            this.colImie.VisibleIndex = 2;
            this.colImie.Width = 95;
            // 
            // colKod
            // 
            this.colKod.Caption = "Kod";
            this.colKod.FieldName = "Kod";
            this.colKod.Name = "colKod";
            this.colKod.Visible = true;
            this.colKod.VisibleIndex = 3;
            this.colKod.Width = 112;
            // 
            // colMiejscowosc
            // 
            this.colMiejscowosc.Caption = "Miejscowość";
            this.colMiejscowosc.FieldName = "Miejscowosc";
            this.colMiejscowosc.Name = "colMiejscowosc";
            this.colMiejscowosc.Visible = true;
            this.colMiejscowosc.VisibleIndex = 4;
            this.colMiejscowosc.Width = 82;
            // 
            // colNipEUNip
            // 
            this.colNipEUNip.Caption = "NIP";
            this.colNipEUNip.FieldName = "NipEUNip";
            this.colNipEUNip.Name = "colNipEUNip";
            this.colNipEUNip.Visible = true;
            this.colNipEUNip.VisibleIndex = 5;
            this.colNipEUNip.Width = 69;
            // 
            // textEditSearchKontakt
            // 
            this.textEditSearchKontakt.Location = new System.Drawing.Point(157, 259);
            this.textEditSearchKontakt.Name = "textEditSearchKontakt";
            this.textEditSearchKontakt.Size = new System.Drawing.Size(324, 22);
            this.textEditSearchKontakt.StyleController = this.layoutControlMain;
            this.textEditSearchKontakt.TabIndex = 21;
            // 
            // layoutControlGroupMain
            // 
            this.layoutControlGroupMain.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroupMain.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroupMain.GroupBordersVisible = false;
            this.layoutControlGroupMain.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemKontrahentListGrid,
            this.layoutControlItemAdd,
            this.layoutControlItemDelete,
            this.emptySpaceItem1,
            this.layoutControlItemShow,
            this.layoutControlGroupWyszukiwanie});
            this.layoutControlGroupMain.Name = "layoutControlGroupMain";
            this.layoutControlGroupMain.Size = new System.Drawing.Size(705, 355);
            this.layoutControlGroupMain.TextVisible = false;
            // 
            // layoutControlItemKontrahentListGrid
            // 
            this.layoutControlItemKontrahentListGrid.Control = this.myXtraGridControlKontrahentListGrid;
            this.layoutControlItemKontrahentListGrid.CustomizationFormText = "Lista kontrahentów";
            this.layoutControlItemKontrahentListGrid.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemKontrahentListGrid.Name = "layoutControlItemKontrahentListGrid";
            this.layoutControlItemKontrahentListGrid.Size = new System.Drawing.Size(679, 123);
            this.layoutControlItemKontrahentListGrid.Text = "Lista kontrahentów";
            this.layoutControlItemKontrahentListGrid.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItemKontrahentListGrid.TextSize = new System.Drawing.Size(108, 16);
            // 
            // layoutControlItemAdd
            // 
            this.layoutControlItemAdd.Control = this.simpleButtonAdd;
            this.layoutControlItemAdd.CustomizationFormText = "Dodaj";
            this.layoutControlItemAdd.Location = new System.Drawing.Point(0, 123);
            this.layoutControlItemAdd.Name = "layoutControlItemAdd";
            this.layoutControlItemAdd.Size = new System.Drawing.Size(141, 40);
            this.layoutControlItemAdd.Text = "Dodaj";
            this.layoutControlItemAdd.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemAdd.TextVisible = false;
            // 
            // layoutControlItemDelete
            // 
            this.layoutControlItemDelete.Control = this.simpleButtonDelete;
            this.layoutControlItemDelete.CustomizationFormText = "layoutControlItem2";
            this.layoutControlItemDelete.Location = new System.Drawing.Point(141, 123);
            this.layoutControlItemDelete.Name = "layoutControlItemDelete";
            this.layoutControlItemDelete.Size = new System.Drawing.Size(140, 40);
            this.layoutControlItemDelete.Text = "Usuń";
            this.layoutControlItemDelete.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemDelete.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            this.emptySpaceItem1.Location = new System.Drawing.Point(281, 123);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(209, 40);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItemShow
            // 
            this.layoutControlItemShow.Control = this.simpleButtonShow;
            this.layoutControlItemShow.CustomizationFormText = "layoutControlItem3";
            this.layoutControlItemShow.Location = new System.Drawing.Point(490, 123);
            this.layoutControlItemShow.Name = "layoutControlItemShow";
            this.layoutControlItemShow.Size = new System.Drawing.Size(189, 40);
            this.layoutControlItemShow.Text = "Pokaż";
            this.layoutControlItemShow.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemShow.TextVisible = false;
            // 
            // layoutControlGroupWyszukiwanie
            // 
            this.layoutControlGroupWyszukiwanie.CustomizationFormText = "Wyszukiwanie";
            this.layoutControlGroupWyszukiwanie.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.tabbedControlGroupSearch,
            this.layoutControlItemSearchButton,
            this.emptySpaceItem2,
            this.layoutControlItemClear});
            this.layoutControlGroupWyszukiwanie.Location = new System.Drawing.Point(0, 163);
            this.layoutControlGroupWyszukiwanie.Name = "layoutControlGroupWyszukiwanie";
            this.layoutControlGroupWyszukiwanie.Size = new System.Drawing.Size(679, 166);
            this.layoutControlGroupWyszukiwanie.Text = "Wyszukiwanie";
            // 
            // tabbedControlGroupSearch
            // 
            this.tabbedControlGroupSearch.CustomizationFormText = "Szukaj";
            this.tabbedControlGroupSearch.Location = new System.Drawing.Point(0, 0);
            this.tabbedControlGroupSearch.Name = "tabbedControlGroupSearch";
            this.tabbedControlGroupSearch.SelectedTabPage = this.layoutControlGroupSearchAny;
            this.tabbedControlGroupSearch.SelectedTabPageIndex = 0;
            this.tabbedControlGroupSearch.Size = new System.Drawing.Size(471, 113);
            this.tabbedControlGroupSearch.TabPages.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroupSearchAny,
            this.layoutControlGroupSearchNazwa,
            this.layoutControlGroupSearchKod,
            this.layoutControlGroupSearchNIP,
            this.layoutControlGroupSearchKontakty,
            this.layoutControlGroupSearchAtrybuty});
            this.tabbedControlGroupSearch.Text = "Szukaj";
            // 
            // layoutControlGroupSearchAny
            // 
            this.layoutControlGroupSearchAny.CustomizationFormText = "Wyszukaj";
            this.layoutControlGroupSearchAny.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemSearchAny});
            this.layoutControlGroupSearchAny.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupSearchAny.Name = "layoutControlGroupSearchAny";
            this.layoutControlGroupSearchAny.Size = new System.Drawing.Size(441, 56);
            this.layoutControlGroupSearchAny.Text = "Wyszukaj";
            // 
            // layoutControlItemSearchAny
            // 
            this.layoutControlItemSearchAny.Control = this.textEditSearchAny;
            this.layoutControlItemSearchAny.CustomizationFormText = "Tekst";
            this.layoutControlItemSearchAny.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemSearchAny.Name = "layoutControlItemSearchAny";
            this.layoutControlItemSearchAny.Size = new System.Drawing.Size(441, 56);
            this.layoutControlItemSearchAny.Text = "Podaj nazwę, kod, NIP kontrahenta lub zawartość notatki";
            this.layoutControlItemSearchAny.TextLocation = DevExpress.Utils.Locations.Bottom;
            this.layoutControlItemSearchAny.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemSearchAny.TextVisible = false;
            // 
            // layoutControlGroupSearchNazwa
            // 
            this.layoutControlGroupSearchNazwa.CustomizationFormText = "Wg Nazwy";
            this.layoutControlGroupSearchNazwa.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemSearchNazwa});
            this.layoutControlGroupSearchNazwa.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupSearchNazwa.Name = "layoutControlGroupSearchNazwa";
            this.layoutControlGroupSearchNazwa.Size = new System.Drawing.Size(441, 56);
            this.layoutControlGroupSearchNazwa.Text = "Wg nazwy";
            // 
            // layoutControlItemSearchNazwa
            // 
            this.layoutControlItemSearchNazwa.Control = this.textEditSearchNazwa;
            this.layoutControlItemSearchNazwa.CustomizationFormText = "Nazwa";
            this.layoutControlItemSearchNazwa.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemSearchNazwa.Name = "layoutControlItemSearchNazwa";
            this.layoutControlItemSearchNazwa.Size = new System.Drawing.Size(441, 56);
            this.layoutControlItemSearchNazwa.Text = "Nazwa";
            this.layoutControlItemSearchNazwa.TextSize = new System.Drawing.Size(108, 16);
            // 
            // layoutControlGroupSearchKod
            // 
            this.layoutControlGroupSearchKod.CustomizationFormText = "Wg Kodu";
            this.layoutControlGroupSearchKod.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemSearchKod});
            this.layoutControlGroupSearchKod.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupSearchKod.Name = "layoutControlGroupSearchKod";
            this.layoutControlGroupSearchKod.Size = new System.Drawing.Size(441, 56);
            this.layoutControlGroupSearchKod.Text = "Wg kodu";
            // 
            // layoutControlItemSearchKod
            // 
            this.layoutControlItemSearchKod.Control = this.textEditSearchKod;
            this.layoutControlItemSearchKod.CustomizationFormText = "Kod";
            this.layoutControlItemSearchKod.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemSearchKod.Name = "layoutControlItemSearchKod";
            this.layoutControlItemSearchKod.Size = new System.Drawing.Size(441, 56);
            this.layoutControlItemSearchKod.Text = "Kod";
            this.layoutControlItemSearchKod.TextSize = new System.Drawing.Size(108, 16);
            // 
            // layoutControlGroupSearchNIP
            // 
            this.layoutControlGroupSearchNIP.CustomizationFormText = "Wg NIP";
            this.layoutControlGroupSearchNIP.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemSearchNIP});
            this.layoutControlGroupSearchNIP.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupSearchNIP.Name = "layoutControlGroupSearchNIP";
            this.layoutControlGroupSearchNIP.Size = new System.Drawing.Size(441, 56);
            this.layoutControlGroupSearchNIP.Text = "Wg NIP";
            // 
            // layoutControlItemSearchNIP
            // 
            this.layoutControlItemSearchNIP.Control = this.textEditSearchNIP;
            this.layoutControlItemSearchNIP.CustomizationFormText = "NIP";
            this.layoutControlItemSearchNIP.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemSearchNIP.Name = "layoutControlItemSearchNIP";
            this.layoutControlItemSearchNIP.Size = new System.Drawing.Size(441, 56);
            this.layoutControlItemSearchNIP.Text = "NIP";
            this.layoutControlItemSearchNIP.TextSize = new System.Drawing.Size(108, 16);
            // 
            // layoutControlGroupSearchKontakty
            // 
            this.layoutControlGroupSearchKontakty.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemSearchKontakty});
            this.layoutControlGroupSearchKontakty.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupSearchKontakty.Name = "layoutControlGroupSearchKontakty";
            this.layoutControlGroupSearchKontakty.Size = new System.Drawing.Size(441, 56);
            this.layoutControlGroupSearchKontakty.Text = "Kontakty";
            // 
            // layoutControlItemSearchKontakty
            // 
            this.layoutControlItemSearchKontakty.Control = this.textEditSearchKontakt;
            this.layoutControlItemSearchKontakty.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemSearchKontakty.Name = "layoutControlItemSearchKontakty";
            this.layoutControlItemSearchKontakty.Size = new System.Drawing.Size(441, 56);
            this.layoutControlItemSearchKontakty.Text = "Kontakt";
            this.layoutControlItemSearchKontakty.TextSize = new System.Drawing.Size(108, 16);
            // 
            // layoutControlGroupSearchAtrybuty
            // 
            this.layoutControlGroupSearchAtrybuty.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem3});
            this.layoutControlGroupSearchAtrybuty.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupSearchAtrybuty.Name = "layoutControlGroupSearchAtrybuty";
            this.layoutControlGroupSearchAtrybuty.Size = new System.Drawing.Size(441, 56);
            this.layoutControlGroupSearchAtrybuty.Text = "Atrybuty własne";
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.checkedListBoxControlAtrybuty;
            this.layoutControlItem3.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(441, 56);
            this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem3.TextVisible = false;
            // 
            // layoutControlItemSearchButton
            // 
            this.layoutControlItemSearchButton.Control = this.simpleButtonSearch;
            this.layoutControlItemSearchButton.CustomizationFormText = "layoutControlItem4";
            this.layoutControlItemSearchButton.Location = new System.Drawing.Point(471, 61);
            this.layoutControlItemSearchButton.Name = "layoutControlItemSearchButton";
            this.layoutControlItemSearchButton.Size = new System.Drawing.Size(178, 52);
            this.layoutControlItemSearchButton.Text = "Liczba pozycji: 0";
            this.layoutControlItemSearchButton.TextLocation = DevExpress.Utils.Locations.Bottom;
            this.layoutControlItemSearchButton.TextSize = new System.Drawing.Size(108, 16);
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            this.emptySpaceItem2.CustomizationFormText = "emptySpaceItem2";
            this.emptySpaceItem2.Location = new System.Drawing.Point(471, 0);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(178, 28);
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItemClear
            // 
            this.layoutControlItemClear.Control = this.simpleButtonClear;
            this.layoutControlItemClear.CustomizationFormText = "layoutControlItem5";
            this.layoutControlItemClear.Location = new System.Drawing.Point(471, 28);
            this.layoutControlItemClear.Name = "layoutControlItemClear";
            this.layoutControlItemClear.Size = new System.Drawing.Size(178, 33);
            this.layoutControlItemClear.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemClear.TextVisible = false;
            // 
            // popupMenuActions
            // 
            this.popupMenuActions.Name = "popupMenuActions";
            // 
            // XtraUserControlKontrahentList
            // 
            this.Controls.Add(this.layoutControlMain);
            this.Name = "XtraUserControlKontrahentList";
            this.Size = new System.Drawing.Size(705, 355);
            this.Load += new System.EventHandler(this.XtraUserControlKontrahentLista_Load);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).EndInit();
            this.layoutControlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkedListBoxControlAtrybuty)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditSearchAny.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditSearchNIP.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditSearchKod.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditSearchNazwa.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.myXtraGridControlKontrahentListGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceKontrahentList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewKontrahentList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditSearchKontakt.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemKontrahentListGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemAdd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDelete)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemShow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupWyszukiwanie)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedControlGroupSearch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupSearchAny)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemSearchAny)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupSearchNazwa)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemSearchNazwa)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupSearchKod)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemSearchKod)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupSearchNIP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemSearchNIP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupSearchKontakty)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemSearchKontakty)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupSearchAtrybuty)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemSearchButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemClear)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuActions)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
