using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using dorvaRel.Base.Classes;
using dorvaRel.Configuration;
using dorvaRel.ORM;
using dorvaRel.ORM.Models.HistoriaOperacji;
using dorvaRel.ORM.Models.Kontrahenci;
using dorvaRel.ORM.Models.OperacjeFinansowe;
using dorvaRel.ORM.Models.Ustawienia;
using dorvaRel.Services.KSeF;
using dorvaRel.UI.ERP.Kontrahenci;
using dorvaRel.UI.ERP.Properties;
using dorvaRel.UI.ERP.Rozrachunki;
using DevExpress.Data;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using Slownik = dorvaRel.ORM.Models.Ustawienia.Slownik;

namespace dorvaRel.UI.ERP.OperacjeFinansowe
{
    /// <summary>
    /// Keeps three pieces of state between calls: the status dictionary read on Load, the
    /// context-menu entry created when the grid loads, and the list last handed to the binding
    /// source. Everything else is read from the controls at the moment a command runs. A command
    /// therefore acts on the current filter values and the current grid selection, not on what the
    /// last search used.
    /// </summary>
    public class XtraUserControlOperacjaFinansowaList : MyXtraUserControl, IMenuStripActions
    {
        /// <summary>
        /// Filled once by FillSlowniki and never reloaded. It is both the checklist's data source
        /// and the table that SetStatusRozliczonoNierozliczono uses to turn a status code into its
        /// display name.
        /// </summary>
        List<Slownik> _slownikStatusRozliczono;
        /// <summary>
        /// Created in InitGridControl right after the Opening handler is subscribed, so by the time
        /// that handler can run this field already holds the entry.
        /// </summary>
        ToolStripMenuItem _contextMenuUtworzSplateNaleznosciZobowiazania;
        /// <summary>
        /// Holds the list most recently passed to LoadData, the same instance the binding source
        /// shows. A refresh replaces it with a new list rather than updating it in place.
        /// </summary>
        List<OperacjaFinansowaList> _data;
        IContainer components;
        LayoutControl layoutControlMain;
        LayoutControlGroup layoutControlGroup1;
        /// <summary>
        /// Sits between _data and the grid. Its designer DataSource is only the row type, which
        /// lets the columns resolve their field names before LoadData supplies the first real list.
        /// </summary>
        BindingSource bindingSourceOperacjaFinansowaList;
        private MyXtraGridControl myXtraGridControlOperacjaFinansowaList;
        private LayoutControlItem layoutControlItemOperacjaFinansowaList;
        /// <summary>
        /// The view groups by register code (GroupCount 1 on the first sort column) and uses
        /// checkbox multi-selection. This is why SelectedItems filters out group rows and why Item
        /// can come back null.
        /// </summary>
        private GridView gridViewOperacjaFinansowaList;
        private GridColumn colRodzajOperacji;
        private GridColumn colNumerWewnetrzny;
        private GridColumn colDataOperacji;
        private GridColumn colKwota;
        private GridColumn colKwotaVAT;
        private GridColumn colKontrahentNazwa;
        private DateEdit dateEditFiltrDataOperacjiOd;
        private DateEdit dateEditFiltrDataOperacjiDo;
        private CheckEdit checkEditFiltrByDataOperacji;
        private LayoutControlGroup layoutControlGroupFiltr;
        private DropDownButton dropDownButtonAdd;
        private LayoutControlItem layoutControlItem4;
        private SimpleButton simpleButtonDelete;
        private LayoutControlItem layoutControlItem5;
        private EmptySpaceItem emptySpaceItem1;
        private SimpleButton simpleButtonShow;
        private LayoutControlItem layoutControlItem6;
        private PopupMenu popupMenuAdd;
        private BarButtonItem barButtonItemAddOperacjaKasowaKP;
        private BarManager barManager1;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private TabbedControlGroup tabbedControlGroupFiltr;
        private LayoutControlGroup layoutControlGroupFiltrOgolne;
        private LayoutControlItem layoutControlItemFiltrDataOperacjiOd;
        private LayoutControlItem layoutControlItemFiltrDataOperacjiDo;
        private LayoutControlItem layoutControlItemFiltrDataOperacji;
        private LayoutControlGroup layoutControlGroupFiltrKontrahent;
        private CheckEdit checkEditFiltrByKontrahent;
        private LayoutControlItem layoutControlItem1;
        private XtraUserControlKontrahentChooser xtraUserControlKontrahentChooser1;
        private LayoutControlItem layoutControlItem2;
        private BarButtonItem barButtonItemAddOperacjaKasowaKW;
        private SimpleButton simpleButtonSearch;
        private SimpleButton simpleButtonClear;
        private LayoutControlItem layoutControlItem3;
        private LayoutControlItem layoutControlItem7;
        private CheckEdit checkEditFiltrByRejestrFinansowy;
        private LayoutControlItem layoutControlItem8;
        private XtraUserControlRejestrFinansowyChooser xtraUserControlRejestrFinansowyChooser1;
        private LayoutControlItem layoutControlItem9;
        private SpinEdit spinEditFiltrKwotaOd;
        private CheckEdit checkEditFiltrByKwota;
        private LayoutControlItem layoutControlItem10;
        private LayoutControlItem layoutControlItemFiltrKwotaOd;
        private SpinEdit spinEditFiltrKwotaDo;
        private LayoutControlItem layoutControlItemFiltrKwotaDo;
        private CheckEdit checkEditFiltrByKwotaVAT;
        private LayoutControlItem layoutControlItem11;
        private SpinEdit spinEditFiltrKwotaVATOd;
        private SpinEdit spinEditFiltrKwotaVATDo;
        private LayoutControlItem layoutControlItemFiltrKwotaVATDo;
        private LayoutControlItem layoutControlItemFiltrKwotaVATOd;
        private GridColumn colRejestrFinansowyKod;
        private DropDownButton dropDownButtonActions;
        private LayoutControlItem layoutControlItem12;
        private PopupMenu popupMenuActions;
        private BarButtonItem barButtonItemActionUtworzRozliczenie;
        private GridColumn colKwotaRazem;
        private BarButtonItem barButtonItemAddOperacjaBankowaBP;
        private BarButtonItem barButtonItemAddOperacjaBankowaBW;
        private GridColumn colCzyRozliczenie;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEditRozliczenie;
        private BarButtonItem barButtonItemImportujOperacjeBankowe;
        /// <summary>
        /// Receives an int[] of register ids, either the single chosen register or every register
        /// with an import account, and returns the summed import count in e.Result.
        /// </summary>
        private BackgroundWorker backgroundWorkerImportOperacji;
        private BarButtonItem barButtonItemIdentifikacjaKontrahentow;
        private GridColumn colTytulem;
        /// <summary>
        /// Started only from the identification menu item, which stays disabled for the whole run.
        /// Its argument is the object array assembled in that item's click handler.
        /// </summary>
        private BackgroundWorker backgroundWorkerIdentyfikacjaKontrahentow;
        private GridColumn colRozliczono;
        private CheckedListBoxControl checkedListBoxControlFiltrRozliczono;
        private CheckEdit checkEditFiltrByRozliczono;
        private LayoutControlGroup layoutControlGroupStatus;
        private EmptySpaceItem emptySpaceItem2;
        private LayoutControlItem layoutControlItem14;
        private LayoutControlItem layoutControlItem15;
        private BarSubItem barSubItemSetStatus;
        private BarButtonItem barButtonItemSetStatusNierozliczono;
        private BarButtonItem barButtonItemSetStatusRozliczono;
        private BarStaticItem barStaticItem1;
        private BarHeaderItem barHeaderItem1;
        private BarButtonItem barButtonItemSetStatusNiepodlegaRozliczeniu;
        private BarButtonItem barButtonItemIdentyfikujNierozliczonePlatnosci;
        private BarHeaderItem barHeaderItemRozliczenia;
        private BarHeaderItem barHeaderItemInne;

        public XtraUserControlOperacjaFinansowaList()
        {
            // Runs first because it creates the grid whose owner is set next. It also wires every
            // event handler, menu Tag and column setting the rest of the class depends on.
            InitializeComponent();
            // Lets the grid's menu-strip actions (add, show, delete, refresh) call back into this
            // control.
            myXtraGridControlOperacjaFinansowaList.IMenuStripActionsOwner = this;
        }

        private void XtraUserControlOperacjaFinansowaList_Load(object sender, EventArgs e)
        {
            // Skipped in the designer, where the repository and settings are not available.
            if (!dorvaRelUI.IsDesignMode)
            {
                // The order matters. The dictionary must exist before InitControls binds it to the
                // checklist, and SetDefaults inside InitControls must set the register and date
                // filters before DoSearch reads them, so the first search covers the current
                // month.
                FillSlowniki();
                InitControls();
                DoSearch();
            }
        }

        private void myXtraGridControlOperacjaFinansowaList_Load(object sender, EventArgs e)
        {
            // The grid raises its own Load event, so the context menu is extended when the grid
            // itself is ready rather than in the control's Load. Both steps are skipped in design
            // mode.
            if (!dorvaRelUI.IsDesignMode)
                InitGridControl();
        }

        private void InitGridControl()
        {
            // The settlement entry is added once per grid load, and its visibility is toggled each
            // time the menu opens.
            gridViewOperacjaFinansowaList.GridControl.ContextMenuStrip.Opening += ContextMenuStrip_Opening;
            // The callback ignores its arguments and works on Item, the row focused at the moment
            // of the click; the third argument is passed as null.
            _contextMenuUtworzSplateNaleznosciZobowiazania = myXtraGridControlOperacjaFinansowaList.EnhanceContextMenu("Utwórz rozliczenie (spłatę należności / spłatę zobowiązania)", delegate (object sender, EventArgs e) { UtworzRozliczenieNaBazieOperacjiFinansowej(); }, null);
        }

        /// <summary>
        /// Reads the settlement-status dictionary once. Its Kod values are what the status filter
        /// sends and match the R, N and X Tags on the status menu items.
        /// </summary>
        private void FillSlowniki()
        {
            // Sorted by display text so the status checklist shows in alphabetical order.
            _slownikStatusRozliczono = dorvaRelRepository.Instance.Slowniki.GetSlownikStatusRozliczeniaOperacjiFinansowej().OrderBy(delegate (Slownik o) { return o.Wartosc; }).ToList();
        }

        /// <summary>
        /// The chooser button settings here override the designer values, which show the Show
        /// button on the counterparty chooser and the Add and Edit buttons on the register chooser.
        /// In this filter role both choosers are left for selection only.
        /// </summary>
        private void InitControls()
        {
            SetDefaults();
            // Bound after SetDefaults, so the status checklist starts with nothing checked and its
            // flag off.
            checkedListBoxControlFiltrRozliczono.DataSource = _slownikStatusRozliczono;
            checkedListBoxControlFiltrRozliczono.DisplayMember = "Wartosc";
            // DisplayMember and ValueMember are property names on Slownik given as strings, so
            // renaming Wartosc or Kod there is not caught by the compiler.
            checkedListBoxControlFiltrRozliczono.ValueMember = "Kod";

            xtraUserControlKontrahentChooser1.AddButtonShown = false;
            xtraUserControlKontrahentChooser1.ShowButtonShown = false;
            xtraUserControlRejestrFinansowyChooser1.AddButtonShown = false;
            xtraUserControlRejestrFinansowyChooser1.EditButtonShown = false;
        }

        private void ContextMenuStrip_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The entry is shown only when the focused row is a data row; a group row gives a null
            // Item.
            if (Item != null)
            {
                _contextMenuUtworzSplateNaleznosciZobowiazania.Visible = true;
                return;
            }
            _contextMenuUtworzSplateNaleznosciZobowiazania.Visible = false;
        }

        /// <summary>
        /// Only the register and date flags are turned on here. The amount, VAT, counterparty and
        /// status flags keep their designer state, unchecked, and the four amount editors start at
        /// 0 from the designer.
        /// </summary>
        private void SetDefaults()
        {
            checkEditFiltrByRejestrFinansowy.Checked = true;
            checkEditFiltrByDataOperacji.Checked = true;
            // Today is read once, so both ends of the range are built from the same date even if
            // the clock passes midnight between the two lines.
            DateTime today = DateTime.Today;
            // Defaults to the current calendar month, e.g. for any day in February 2024 the range
            // is 1 to 29 February.
            dateEditFiltrDataOperacjiOd.EditValue = new DateTime(today.Year, today.Month, 1);
            dateEditFiltrDataOperacjiDo.EditValue = new DateTime(today.Year, today.Month, DateTime.DaysInMonth(today.Year, today.Month));
            // Show and Delete stay disabled until FocusedRowChanged reports a data row.
            simpleButtonShow.Enabled = simpleButtonDelete.Enabled = false;
        }

        /// <summary>
        /// If the query throws, the finally block still restores the arrow cursor and the exception
        /// propagates. LoadData is then not reached, so the previous rows stay on screen.
        /// </summary>
        private void DoSearch()
        {
            try
            {
                System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                List<OperacjaFinansowaList> data = GetDataFromDatabase();
                LoadData(data);
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = Cursors.Arrow;
            }
        }

        /// <summary>
        /// The date and amount editors are cast straight from EditValue, so each must hold its own
        /// type or null, and a null is passed on as a missing bound. The amount editors hold 0 from
        /// the designer, so with the amount flag on and nothing typed the range sent is 0 to 0.
        /// </summary>
        List<OperacjaFinansowaList> GetDataFromDatabase()
        {
            // The status filter sends the Kod values of the checked dictionary entries, not their
            // display text.
            string[] selectedRozliczono = checkedListBoxControlFiltrRozliczono.CheckedItems.Cast<Slownik>().Select(delegate (Slownik s) { return s.Kod; }).ToArray();

            // Either chooser may have no selection. In that case its id goes out as null even when
            // its flag is checked, which can happen for the register filter that SetDefaults turns
            // on.
            var k = xtraUserControlKontrahentChooser1.SelectedItem;
            var rf = xtraUserControlRejestrFinansowyChooser1.SelectedItem;

            // Every filter value is passed together with its checkbox flag. Values are sent even
            // when their flag is off, so the repository must decide by the flag.
            return dorvaRelRepository.Instance.OperacjeFinansowe.GetOperacjaFinansowaListByParams
            (
                checkEditFiltrByRejestrFinansowy.Checked,
                rf?.Id,
                checkEditFiltrByDataOperacji.Checked,
                (DateTime?)dateEditFiltrDataOperacjiOd.EditValue,
                (DateTime?)dateEditFiltrDataOperacjiDo.EditValue,
                checkEditFiltrByKwota.Checked,
                (decimal?)spinEditFiltrKwotaOd.EditValue,
                (decimal?)spinEditFiltrKwotaDo.EditValue,
                checkEditFiltrByKwotaVAT.Checked,
                (decimal?)spinEditFiltrKwotaVATOd.EditValue,
                (decimal?)spinEditFiltrKwotaVATDo.EditValue,
                checkEditFiltrByKontrahent.Checked,
                k?.Id,
                checkEditFiltrByRozliczono.Checked,
                selectedRozliczono
            );
        }

        /// <summary>
        /// Null when the focus is on a group row or the list is empty.
        /// </summary>
        public OperacjaFinansowaList Item => gridViewOperacjaFinansowaList.GetFocusedRow() as OperacjaFinansowaList;

        /// <summary>
        /// Builds a new list on every read, in the order GetSelectedRows returns the handles. With
        /// checkbox selection these are the checked rows, not the focused one, and a caller that
        /// reads the property twice walks the grid twice and gets two separate lists.
        /// </summary>
        public List<OperacjaFinansowaList> SelectedItems
        {
            get
            {
                var result = new List<OperacjaFinansowaList>();
                foreach (int rowHandle in gridViewOperacjaFinansowaList.GetSelectedRows())
                {
                    // Group rows are skipped because the grid is grouped, so only data rows are
                    // cast.
                    if (gridViewOperacjaFinansowaList.IsDataRow(rowHandle))
                    {
                        result.Add((OperacjaFinansowaList)gridViewOperacjaFinansowaList.GetRow(rowHandle));
                    }
                }

                return result;
            }
        }

        /// <summary>
        /// Public, so rows can be supplied from outside the search. The filters are not touched, so
        /// the next RefreshData replaces such rows with a fresh search result.
        /// </summary>
        public void LoadData(List<OperacjaFinansowaList> data)
        {
            _data = data;
            // Assigning the new list as DataSource makes the grid show it; the old list is simply
            // dropped from the view.
            bindingSourceOperacjaFinansowaList.DataSource = _data;
            // Groups are expanded after each reload so that rows are not hidden under collapsed
            // groups.
            gridViewOperacjaFinansowaList.ExpandAllGroups();
        }

        /// <summary>
        /// Re-runs the search with whatever the filter editors hold now. A filter the user edited
        /// but never searched with therefore takes effect on the next refresh after any save,
        /// delete, import or status change.
        /// </summary>
        public void RefreshData()
        {
            DoSearch();
        }

        private void simpleButtonShow_Click(object sender, EventArgs e)
        {
            ShowItem(true);
        }

        /// <summary>
        /// Only the Id of the focused row is handed on, and the detail form loads the record
        /// itself. readOnly comes from the caller, and the Show button always asks for read-only.
        /// </summary>
        public void ShowItem(bool readOnly)
        {
            if (Item != null)
            {
                // Only KP/KW (cash) and BP/BW (bank) open a form; other kinds are silently
                // ignored.
                if (Item.RodzajOperacji == "KP" || Item.RodzajOperacji == "KW")
                {
                    ShowOperacjaFinansowaKasowa(Item.Id, readOnly);
                }
                else if (Item.RodzajOperacji == "BP" || Item.RodzajOperacji == "BW")
                {
                    ShowOperacjaFinansowaBankowa(Item.Id, readOnly);
                }
            }
        }

        void ShowOperacjaFinansowaKasowa(int id, bool readOnly)
        {
            // The record is read afresh by id instead of taken from the grid row, so the form
            // shows stored values even when the list is stale. SetReadOnly is applied before the
            // data is loaded, and the using block disposes the form whatever the dialog returns.
            using (var frm = new XtraFormOperacjaFinansowaKasowaDetails())
            {
                frm.SetReadOnly(readOnly);
                var data = dorvaRelRepository.Instance.OperacjeFinansowe.GetOperacjaFinansowaKasowaById(id);
                frm.XtraUserControlOperacjaFinansowaKasowaDetails.LoadData(data);
                // The list is reloaded only when the dialog returns OK, so cancelling keeps the
                // current view.
                if (frm.ShowDialog() == DialogResult.OK)
                    RefreshData();
            }
        }

        /// <summary>
        /// Follows the same steps as ShowOperacjaFinansowaKasowa but with the bank form and the
        /// bank lookup; the list again reloads only on an OK result.
        /// </summary>
        void ShowOperacjaFinansowaBankowa(int id, bool readOnly)
        {
            using (var frm = new XtraFormOperacjaFinansowaBankowaDetails())
            {
                frm.SetReadOnly(readOnly);
                var data = dorvaRelRepository.Instance.OperacjeFinansowe.GetOperacjaFinansowaBankowaById(id);
                frm.XtraUserControlOperacjaFinansowaBankowaDetails.LoadData(data);
                if (frm.ShowDialog() == DialogResult.OK)
                    RefreshData();
            }
        }

        /// <summary>
        /// Opens the Add drop-down instead of a form, so the user first picks KP, KW, BP or BW, and
        /// the chosen menu item then starts the matching handler below.
        /// </summary>
        public void AddItem()
        {
            dropDownButtonAdd.ShowDropDown();
        }

        private void barButtonItemAddOperacjaKasowa_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The operation kind comes from the menu item Tag set in InitializeComponent (KP, KW,
            // BP or BW).
            string rodzajOpercji = e.Item.Tag.ToString();
            AddOperacjaKasowa(rodzajOpercji);
        }

        /// <summary>
        /// The BP and BW items are wired to this handler and the KP and KW items to the cash one.
        /// The Tag therefore only sets the kind stored on the new record and never selects the
        /// form.
        /// </summary>
        private void barButtonItemAddOperacjaBankowa_ItemClick(object sender, ItemClickEventArgs e)
        {
            string rodzajOpercji = e.Item.Tag.ToString();
            AddOperacjaBankowa(rodzajOpercji);
        }

        void AddOperacjaKasowa(string rodzajOpercji)
        {
            using (var frm = new XtraFormOperacjaFinansowaKasowaDetails())
            {
                // A new operation is preset to the register chosen in the filter, or none if no
                // register is chosen.
                int? rejestrFinansowyId = null;
                // The chooser's selection is used even when the register filter checkbox is off,
                // so a register left selected but not filtered on still becomes the default.
                if (xtraUserControlRejestrFinansowyChooser1.SelectedItem != null)
                {
                    rejestrFinansowyId = xtraUserControlRejestrFinansowyChooser1.SelectedItem.Id;
                }
                // Kind and register are written into the detail control's Item before ShowDialog,
                // so the form opens with both already filled in.
                frm.XtraUserControlOperacjaFinansowaKasowaDetails.Item.RodzajOperacji = rodzajOpercji;
                frm.XtraUserControlOperacjaFinansowaKasowaDetails.Item.RejestrFinansowyId = rejestrFinansowyId;
                if (frm.ShowDialog() == DialogResult.OK)
                    RefreshData();
            }
        }

        /// <summary>
        /// Same preset steps as AddOperacjaKasowa, applied to the bank form's Item.
        /// </summary>
        void AddOperacjaBankowa(string rodzajOpercji)
        {
            using (var frm = new XtraFormOperacjaFinansowaBankowaDetails())
            {
                int? rejestrFinansowyId = null;
                if (xtraUserControlRejestrFinansowyChooser1.SelectedItem != null)
                {
                    rejestrFinansowyId = xtraUserControlRejestrFinansowyChooser1.SelectedItem.Id;
                }
                frm.XtraUserControlOperacjaFinansowaBankowaDetails.Item.RodzajOperacji = rodzajOpercji;
                frm.XtraUserControlOperacjaFinansowaBankowaDetails.Item.RejestrFinansowyId = rejestrFinansowyId;
                if (frm.ShowDialog() == DialogResult.OK)
                    RefreshData();
            }
        }

        private void dropDownButtonAdd_Click(object sender, EventArgs e)
        {
            // Clicking the body of the button opens the same menu as its arrow, so the button
            // never adds anything on its own.
            dropDownButtonAdd.ShowDropDown();
        }

        private void dropDownButtonActions_Click(object sender, EventArgs e)
        {
            // Like the Add button, the body of Actions only opens its popup menu; every action
            // lives in the menu items.
            dropDownButtonActions.ShowDropDown();
        }

        private void simpleButtonDelete_Click(object sender, EventArgs e)
        {
            DeleteItem();
        }

        public void DeleteItem()
        {
            // Checked rows take priority. The focused row is deleted only when no row is checked,
            // and it is checked for settlements by a different repository call.
            var itemsIds = SelectedItems.Select(delegate (OperacjaFinansowaList s) { return s.Id; }).ToArray();
            // Example: with three rows checked and a different row focused, the three checked rows
            // go through the bulk path and the focused row is left alone.
            if (itemsIds.Length > 0)
            {
                if (XtraMessageBox.Show(this, $"Czy na pewno chcesz usunąć wszystkie zaznaczone operacje?\r\nLiczba wybranych operacji: {itemsIds.Length}.", dorvaRelUI.MainFormAppName, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    // The second confirmation exists because bulk deletion does not adjust
                    // register balances.
                    if (XtraMessageBox.Show(this, "Uwaga: salda rejestrów finansowych nie zostaną zaktualizowane (skorygowane).\r\nPotwierdzasz chęć usunięcia zaznaczonych operacji?", dorvaRelUI.MainFormAppName, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                    {
                        // The deletion is all or nothing: one linked settlement blocks every
                        // selected operation.
                        if (dorvaRelRepository.Instance.OperacjeFinansowe.CzyIstniejeRozliczenieDlaOperacjiFinansowychByIds(itemsIds))
                        {
                            XtraMessageBox.Show("Przynajmniej jedna zaznaczona operacja finansowa ma powiązane rozliczenie.\r\nNie można usunąć wybranych operacji.", dorvaRelUI.MainFormAppName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        }
                        else
                        {
                            try
                            {
                                ParentForm.UseWaitCursor = true;
                                // DoEvents lets the wait cursor paint before the synchronous
                                // database call blocks the UI thread.
                                Application.DoEvents();
                                dorvaRelRepository.Instance.OperacjeFinansowe.DeleteOperacjeFinansoweByIdsNative(itemsIds);
                            }
                            finally
                            {
                                ParentForm.UseWaitCursor = false;
                            }
                            // RefreshData runs after the finally block. If the delete throws, the
                            // cursor is still restored, but the list is not reloaded and the
                            // exception propagates.
                            RefreshData();
                        }
                    }
                }
            }
            else if (Item != null)
            {
                if (XtraMessageBox.Show("Czy na pewno chcesz usunąć wybraną operację finansową - " + Item.NumerWewnetrzny + "?", dorvaRelUI.MainFormAppName, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    // Unlike the bulk path, this one asks only once, shows no balance warning and
                    // sets no wait cursor.
                    if (dorvaRelRepository.Instance.Rozrachunki.CzyIstniejeRozliczenieDlaOperacjiFinansowej(Item.Id))
                    {
                        XtraMessageBox.Show("Wybrana operacja finansowa ma powiązane rozliczenie.\r\nNie można jej usunąć.", dorvaRelUI.MainFormAppName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    else
                    {
                        dorvaRelRepository.Instance.OperacjeFinansowe.DeleteOperacjaFinansowaById(Item.Id, true);
                        RefreshData();
                    }
                }
            }
        }

        /// <summary>
        /// Works only on checked rows. Unlike DeleteItem, a focused row alone is not enough, and an
        /// empty selection just shows a warning.
        /// </summary>
        public void SetStatusRozliczonoNierozliczono(string statusKod)
        {
            var selectedIds = SelectedItems.Select(delegate (OperacjaFinansowaList s) { return s.Id; }).ToArray();
            if (selectedIds.Length > 0)
            {
                // Single throws if statusKod is missing from the status dictionary or appears in
                // it twice. The codes R, N and X come from the menu item Tags.
                var statusName = _slownikStatusRozliczono.Where(delegate (Slownik w) { return w.Kod == statusKod; }).Select(delegate (Slownik s) { return s.Wartosc; }).Single();
                if (XtraMessageBox.Show(this, $"Czy na pewno chcesz zmienić status dla wszystkich zaznaczonych operacji na - '{statusName}'?\r\nLiczba wybranych operacji: {selectedIds.Length}.", dorvaRelUI.MainFormAppName, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    // The status change is all or nothing: one selected operation with a linked
                    // settlement blocks the whole batch.
                    if (dorvaRelRepository.Instance.OperacjeFinansowe.CzyIstniejeRozliczenieDlaOperacjiFinansowychByIds(selectedIds))
                    {
                        XtraMessageBox.Show("Przynajmniej jedna operacja finansowa ma powiązane rozliczenie.\r\nNie można zmienić jej statusu.", dorvaRelUI.MainFormAppName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    else
                    {
                        try
                        {
                            ParentForm.UseWaitCursor = true;
                            Application.DoEvents();
                            // The code itself (R, N or X) is written, while the confirmation
                            // showed the dictionary name looked up for it.
                            dorvaRelRepository.Instance.OperacjeFinansowe.UstawStatusRozliczonoByIdsNative(selectedIds, statusKod);
                        }
                        finally
                        {
                            ParentForm.UseWaitCursor = false;
                        }
                        RefreshData();
                    }
                }
            }
            else
            {
                XtraMessageBox.Show("Zaznacz przynajmniej jedną operację.", dorvaRelUI.MainFormAppName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void gridViewOperacjaFinansowaList_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            // Both group rows and the missing row of an empty list fail IsDataRow, so in both
            // cases the three controls below are disabled.
            if (gridViewOperacjaFinansowaList.IsDataRow(e.FocusedRowHandle))
            {
                // These controls depend on having a focused data row; group rows and empty lists
                // disable them.
                simpleButtonShow.Enabled = simpleButtonDelete.Enabled = barButtonItemActionUtworzRozliczenie.Enabled = true;
            }
            else
            {
                simpleButtonShow.Enabled = simpleButtonDelete.Enabled = barButtonItemActionUtworzRozliczenie.Enabled = false;
            }
        }

        private void simpleButtonSearch_Click(object sender, EventArgs e)
        {
            DoSearch();
        }

        /// <summary>
        /// Resets the filters but leaves the register filter unchanged and does not run a search;
        /// the user still has to click Search.
        /// </summary>
        private void simpleButtonClear_Click(object sender, EventArgs e)
        {
            checkEditFiltrByDataOperacji.Checked = true;
            var today = DateTime.Today;
            dateEditFiltrDataOperacjiOd.EditValue = new DateTime(today.Year, today.Month, 1);
            dateEditFiltrDataOperacjiDo.EditValue = new DateTime(today.Year, today.Month, DateTime.DaysInMonth(today.Year, today.Month));
            checkEditFiltrByKwota.Checked = false;
            // Setting Od can fire its change handler, but Do is set to 0 right after, so both
            // editors end at 0 whatever the handler did in between.
            spinEditFiltrKwotaOd.EditValue = 0.0m;
            spinEditFiltrKwotaDo.EditValue = 0.0m;
            checkEditFiltrByKwotaVAT.Checked = false;
            spinEditFiltrKwotaVATOd.EditValue = 0.0m;
            spinEditFiltrKwotaVATDo.EditValue = 0.0m;
            // The counterparty flag is turned on while the chooser is cleared, so the next search
            // sends that flag with a null id.
            checkEditFiltrByKontrahent.Checked = true;
            xtraUserControlKontrahentChooser1.ClearData();
            checkEditFiltrByRozliczono.Checked = false;
            checkedListBoxControlFiltrRozliczono.UnCheckAll();
        }

        private void spinEditFiltrKwotaOd_EditValueChanged(object sender, EventArgs e)
        {
            var kwotaOd = (decimal?)spinEditFiltrKwotaOd.EditValue;
            var kwotaDo = (decimal?)spinEditFiltrKwotaDo.EditValue;
            // Raising the lower bound above the upper one pushes the upper bound up to match, e.g.
            // Od 500 with Do 100 sets Do to 500. Editing Do is not constrained.
            if (kwotaDo != null)
            {
                // When Od is null the lifted comparison is false, so clearing Od never changes Do.
                if (kwotaOd > kwotaDo)
                {
                    spinEditFiltrKwotaDo.EditValue = kwotaOd;
                }
            }
        }

        /// <summary>
        /// Same rule as the amount pair: for example, VAT Od 23 with Do 10 sets Do to 23. Lowering
        /// VAT Do has no handler and never moves Od.
        /// </summary>
        private void spinEditFiltrKwotaVATOd_EditValueChanged(object sender, EventArgs e)
        {
            var kwotaOd = (decimal?)spinEditFiltrKwotaVATOd.EditValue;
            var kwotaDo = (decimal?)spinEditFiltrKwotaVATDo.EditValue;
            if (kwotaDo != null)
            {
                if (kwotaOd > kwotaDo)
                {
                    spinEditFiltrKwotaVATDo.EditValue = kwotaOd;
                }
            }
        }

        private void simpleButtonSplata_Click(object sender, EventArgs e)
        {
            UtworzRozliczenieNaBazieOperacjiFinansowej();
        }

        void UtworzRozliczenieNaBazieOperacjiFinansowej()
        {
            if (Item != null)
            {
                if (XtraMessageBox.Show("Czy na pewno chcesz utworzyć rozliczenie na podstawie wybranej operacji finansowej - '" + Item.NumerWewnetrzny + "'?", dorvaRelUI.MainFormAppName, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    if (dorvaRelRepository.Instance.Rozrachunki.CzyIstniejeRozliczenieDlaOperacjiFinansowej(Item.Id))
                    {
                        // An existing settlement does not block this; the user may add another
                        // after confirming.
                        if (XtraMessageBox.Show("Rozliczenie dla tej operacji finansowej już istnieje.\r\nCzy chcesz kontynuować?", dorvaRelUI.MainFormAppName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.No)
                        {
                            return;
                        }
                    }
                    // The prompts use the grid row, but the settlement form gets the operation
                    // reloaded by id, so it works from the stored record rather than the list
                    // copy.
                    var item = dorvaRelRepository.Instance.OperacjeFinansowe.GetOperacjaFinansowaById(Item.Id);
                    if (item != null)
                    {
                        XtraFormRozliczenieDetails.ShowForm(item);
                        // After the settlement form closes, only this row's flag is re-read and
                        // the grid repainted, so the rest of the list does not need a database
                        // query.
                        Item.CzyRozliczenie = dorvaRelRepository.Instance.Rozrachunki.CzyIstniejeRozliczenieDlaOperacjiFinansowej(Item.Id);
                        gridViewOperacjaFinansowaList.RefreshData();
                    }
                    else
                    {
                        // A null result means the operation no longer exists, so the whole list is
                        // reloaded to drop the stale row.
                        RefreshData();
                    }
                }
            }
        }

        private void barButtonItemImportujOperacjeBankowe_ItemClick(object sender, ItemClickEventArgs e)
        {
            ImportujOperacjeBankoweZRachunkuPowiazanego();
        }

        /// <summary>
        /// Imports either the single register in the chooser or every register that has an import
        /// account. The chooser is used whether or not the register filter checkbox is on.
        /// </summary>
        void ImportujOperacjeBankoweZRachunkuPowiazanego()
        {
            if (xtraUserControlRejestrFinansowyChooser1.SelectedItem != null)
            {
                int rejestrFinansowyId = xtraUserControlRejestrFinansowyChooser1.SelectedItem.Id;
                // The register is re-read so its import account and last-imported transaction are
                // current, not the values cached in the chooser item.
                var item = dorvaRelRepository.Instance.OperacjeFinansowe.GetRejestrFinansowyById(rejestrFinansowyId);
                // A register without a linked import account cannot be imported from, so the
                // import stops here.
                if (item.ImportAccountId == null)
                {
                    XtraMessageBox.Show("Rejestr finansowy '" + item.Nazwa + "' nie posiada skojarzonego rachunku importu.\r\nOperacja została anulowana.", dorvaRelUI.MainFormAppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // With no last imported transaction this is the first import of the full account
                // history, which is why the time estimate is shown.
                if (item.ImportLastTransactionId == null)
                {
                    int transactionsCount = dorvaRelRepository.Instance.TransactionRep.GetTransactionsCount((int)item.ImportAccountId);
                    // Rough estimate shown to the user: one second per 20 transactions, rounded by
                    // Math.Round (banker's rounding), e.g. 1000 transactions give 50 seconds and
                    // 50 give 2.
                    if (XtraMessageBox.Show($"Pierwszy import z rachunku powiązanego jest operacją czasochłonną i może zabrać około {Math.Round((transactionsCount / 20.0))} sekund.\r\nCzy chcesz kontynuować?", dorvaRelUI.MainFormAppName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.No)
                    {
                        return;
                    }
                }
                else
                {
                    // Later imports continue from the last imported transaction. Its booking date
                    // and position within that day are shown so the user can confirm the starting
                    // point.
                    TransactionDetails lastTransaction = dorvaRelRepository.Instance.TransactionRep.GetTransactionDetailsById((int)item.ImportLastTransactionId);
                    if (XtraMessageBox.Show($"Import z rachunku powiązanego obejmie operacje od dnia {lastTransaction.TransactionBookingDate.ToString("dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture)} (pozycja {lastTransaction.TransactionBookingDateOrder}).\r\nCzy chcesz kontynuować?", dorvaRelUI.MainFormAppName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.No)
                    {
                        return;
                    }
                }
                // The button stays disabled until RunWorkerCompleted. Without this, a second click
                // would call RunWorkerAsync while the worker is busy, which throws.
                barButtonItemImportujOperacjeBankowe.Enabled = false;
                ParentForm.UseWaitCursor = true;
                Application.DoEvents();
                // The single id is wrapped in an array so that both branches pass DoWork the same
                // int[] shape.
                int[] param = new int[] { rejestrFinansowyId };
                backgroundWorkerImportOperacji.RunWorkerAsync(param);
            }
            else
            {
                if (XtraMessageBox.Show("Nie wybrano żadnego rejestru finansowego.\r\nCzy chcesz dokonać importu ze wszystkich powiązanych rachunków?", dorvaRelUI.MainFormAppName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.No)
                {
                    return;
                }
                // Declining the all-registers prompt returns before the item is disabled and the
                // cursor changed, so nothing needs restoring on that path.
                barButtonItemImportujOperacjeBankowe.Enabled = false;
                ParentForm.UseWaitCursor = true;
                Application.DoEvents();
                // Only registers with a linked import account are included. If none have one, the
                // worker gets an empty array and reports 0 imported.
                int[] param = dorvaRelRepository.Instance.OperacjeFinansowe.GetRejestrFinansowyChooserList().Where(delegate (RejestrFinansowyChooser w) { return w.ImportAccountId != null; }).Select(delegate (RejestrFinansowyChooser s) { return s.Id; }).ToArray();
                backgroundWorkerImportOperacji.RunWorkerAsync(param);
            }
        }

        /// <summary>
        /// Runs on a worker thread and touches only the repository. If one register's import
        /// throws, the loop stops there: registers after it are not imported, the partial count is
        /// not reported, and the error reaches RunWorkerCompleted.
        /// </summary>
        private void backgroundWorkerImportOperacji_DoWork(object sender, DoWorkEventArgs e)
        {
            int importedCount = 0;
            // Registers are imported one after another, and the per-register counts are summed
            // into a single total.
            foreach (int item in (int[])e.Argument)
            {
                importedCount += dorvaRelRepository.Instance.OperacjeFinansowe.ImportujOperacjeBankoweZPowiazanegoKonta(item, true);
            }
            e.Result = importedCount;
        }

        private void backgroundWorkerImportOperacji_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // The worker's exception is rethrown on the UI thread. The finally block still
                // restores the cursor and re-enables the button, so a failed run does not leave
                // the command locked.
                if (e.Error != null)
                    throw e.Error;
                // Reading e.Result after a failed run would itself throw, which is why the error
                // is checked before this line.
                int importedCount = (int)e.Result;
                // The message is shown for a count of 0 too, so every completed run tells the user
                // how many operations came in.
                XtraMessageBox.Show($"Import operacji zakończony.\r\nZaimportowano {importedCount} operacji.", dorvaRelUI.MainFormAppName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                // The list is reloaded only when something changed, which keeps the current
                // selection otherwise.
                if (importedCount > 0)
                    RefreshData();
            }
            finally
            {
                ParentForm.UseWaitCursor = false;
                barButtonItemImportujOperacjeBankowe.Enabled = true;
            }
        }

        /// <summary>
        /// Runs for every drawn cell, and its two checks are independent. Bold applies to every
        /// column of a row with no status, while the sign colour applies only to the three amount
        /// columns.
        /// </summary>
        private void gridViewOperacjaFinansowaList_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            if (gridViewOperacjaFinansowaList.IsDataRow(e.RowHandle))
            {
                var item = gridViewOperacjaFinansowaList.GetRow(e.RowHandle) as OperacjaFinansowaList;
                if (item != null)
                {
                    // Operations with no settlement status (Rozliczono null) are drawn in bold so
                    // that unprocessed items stand out.
                    if (item.Rozliczono == null)
                    {
                        // The new Font copies the family and size from the current appearance and
                        // changes only the style, so any column-level font size is kept.
                        e.Appearance.Font = new Font(e.Appearance.Font.FontFamily, e.Appearance.Font.Size, FontStyle.Bold);
                    }
                }
            }

            if (e.Column == colKwota || e.Column == colKwotaVAT || e.Column == colKwotaRazem)
            {
                // Selected rows keep the grid's selection colours; the sign colouring applies only
                // to unselected rows.
                if (!gridViewOperacjaFinansowaList.IsRowSelected(e.RowHandle))
                {
                    // Convert.ToDecimal turns a null cell into 0, so empty amounts are drawn
                    // black.
                    decimal value = Convert.ToDecimal(e.CellValue);
                    // Example: -12.50 is drawn red, 0.00 black and 12.50 green.
                    if (value < 0)
                    {
                        e.Appearance.ForeColor = Color.Red;
                    }
                    else if (value == 0)
                    {
                        e.Appearance.ForeColor = Color.Black;
                    }
                    else
                    {
                        e.Appearance.ForeColor = Color.Green;
                    }
                }
            }
        }

        private void barButtonItemIdentifikacjaKontrahentow_ItemClick(object sender, ItemClickEventArgs e)
        {
            // All seven settings are read here on the UI thread and handed to the worker, so
            // changing the settings while a run is in progress does not affect it.
            bool operacjeFinansoweSettingsIdentyfikujByRachunekBankowy = ConfigurationManager.Instance.OperacjeFinansoweSettings.IdentyfikujByRachunekBankowy;
            bool operacjeFinansoweSettingsIdentyfikujByNumerKSeF = ConfigurationManager.Instance.OperacjeFinansoweSettings.IdentyfikujByNumerKSeF;
            bool operacjeFinansoweSettingsIdentyfikujByNazwaKontrahenta = ConfigurationManager.Instance.OperacjeFinansoweSettings.IdentyfikujByNazwaKontrahenta;
            bool operacjeFinansoweSettingsIdentyfikujByIdentyfikatorPodatkowy = ConfigurationManager.Instance.OperacjeFinansoweSettings.IdentyfikujByIdentyfikatorPodatkowy;
            bool operacjeFinansoweSettingsIdentyfikujByNumerDokumentu = ConfigurationManager.Instance.OperacjeFinansoweSettings.IdentyfikujByNumerDokumentu;
            bool operacjeFinansoweSettingsIdentyfikujByIdentyfikatorWlasny = ConfigurationManager.Instance.OperacjeFinansoweSettings.IdentyfikujByIdentyfikatorWlasny;
            var operacjeFinansoweSettingsIdentyfikujByIdentyfikatorWlasnyRegEx = ConfigurationManager.Instance.OperacjeFinansoweSettings.IdentyfikujByIdentyfikatorWlasnyRegEx;

            // Identification requires at least one enabled method; otherwise every operation would
            // come back unmatched.
            if (!operacjeFinansoweSettingsIdentyfikujByRachunekBankowy && !operacjeFinansoweSettingsIdentyfikujByNumerKSeF && !operacjeFinansoweSettingsIdentyfikujByNazwaKontrahenta && !operacjeFinansoweSettingsIdentyfikujByIdentyfikatorPodatkowy && !operacjeFinansoweSettingsIdentyfikujByNumerDokumentu && !operacjeFinansoweSettingsIdentyfikujByIdentyfikatorWlasny)
            {
                XtraMessageBox.Show("Włącz przynajmniej jeden sposób identyfikacji kontrahentów w ustawieniach.", dorvaRelUI.MainFormAppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Only rows without a counterparty and not marked as having no counterparty data are
            // sent for identification.
            var itemsIds = SelectedItems.Where(delegate (OperacjaFinansowaList w) { return !w.KontrahentId.HasValue && !w.BezDanychKontrahenta; }).Select(delegate (OperacjaFinansowaList s) { return s.Id; }).ToArray();
            // The 100 limit counts all selected rows, including those skipped because they already
            // have a counterparty or are flagged BezDanychKontrahenta.
            if (SelectedItems.Count > 100)
            {
                XtraMessageBox.Show("Wybierz maksymalnie 100 operacji finansowych.", dorvaRelUI.MainFormAppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else if (itemsIds.Length > 0)
            {
                // Example: with 80 rows checked and 30 of them lacking a counterparty, 30 ids are
                // sent. If all 80 already had one, the final message would be shown and no worker
                // would start.
                barButtonItemIdentifikacjaKontrahentow.Enabled = false;
                ParentForm.UseWaitCursor = true;
                Application.DoEvents();
                // The settings are read on the UI thread and passed as one object array. The
                // element order must match the index-based unpacking in
                // backgroundWorkerIdentyfikacjaKontrahentow_DoWork.
                object[] param = new object[] {
                    itemsIds,
                    operacjeFinansoweSettingsIdentyfikujByRachunekBankowy,
                    operacjeFinansoweSettingsIdentyfikujByNumerKSeF,
                    operacjeFinansoweSettingsIdentyfikujByNazwaKontrahenta,
                    operacjeFinansoweSettingsIdentyfikujByIdentyfikatorPodatkowy,
                    operacjeFinansoweSettingsIdentyfikujByNumerDokumentu,
                    operacjeFinansoweSettingsIdentyfikujByIdentyfikatorWlasny,
                    operacjeFinansoweSettingsIdentyfikujByIdentyfikatorWlasnyRegEx
                };
                // The identification item stays disabled until the completion handler re-enables
                // it, so this worker cannot be started again while it runs.
                backgroundWorkerIdentyfikacjaKontrahentow.RunWorkerAsync(param);
            }
            else
            {
                XtraMessageBox.Show("Wybierz operacje finansowe, które chcesz podać identyfikacji kontrahentów.", dorvaRelUI.MainFormAppName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Runs on the worker thread, so it uses only the arguments passed in and the repository,
        /// never the controls. Returns how many operations got a counterparty assigned.
        /// </summary>
        int IdentyfikacjaKontrahentow(int[] idsOperacjeFinansowe, bool byRachunekBankowy, bool byNumerKSeF, bool byNazwaKontrahenta, bool byIdentyfikatorPodatkowy, bool byNumerDokumentu, bool byIdentyfikatorWlasny, string byIdentyfikatorWlasnyRegEx)
        {
            // Counts only operations that end with exactly one accepted counterparty. Operations
            // with no match, or only ambiguous matches, are left unchanged and not counted.
            int updatedCount = 0;
            foreach (int id in idsOperacjeFinansowe)
            {
                // Each id is loaded on its own, so a run makes at least one query per operation
                // plus more for each enabled method. An id that no longer resolves is skipped
                // without a message.
                var item = dorvaRelRepository.Instance.OperacjeFinansowe.GetOperacjaFinansowaOpisById(id);
                if (item != null)
                {
                    // The value is re-read from the database, so an operation given a counterparty
                    // since the list loaded is skipped.
                    if (!item.KontrahentId.HasValue)
                    {
                        int? kontrahentId = null;
                        // The methods run in a fixed order: account, KSeF number, name, tax id,
                        // document number, own id. Each later method runs only while no unique
                        // match has been found, so the first one that matches wins.
                        if (byRachunekBankowy && kontrahentId == null)
                        {
                            // Leading and trailing spaces are trimmed, and a null account becomes
                            // empty, so blank accounts never reach the LIKE query.
                            var rachunek = item.KontrahentRachunek?.Trim() ?? "";
                            if (!string.IsNullOrEmpty(rachunek))
                            {
                                int[] ids = dorvaRelRepository.Instance.Kontrahenci.GetKontrahentIdsByRachunekBankowyLIKENative(rachunek);
                                // A value is accepted only when the lookup returns exactly one
                                // counterparty. A second id resets the result to null and stops
                                // the loop, so {5} gives 5 while {5, 9} gives null, and the next
                                // enabled method is tried.
                                foreach (int ix in ids)
                                {
                                    if (kontrahentId != null)
                                    {
                                        kontrahentId = null;
                                        break;
                                    }
                                    kontrahentId = ix;
                                }
                            }
                        }

                        if (byNumerKSeF && kontrahentId == null)
                        {
                            var opis = item.Opis;
                            string foundNumerKSeF = "";
                            // The lookup runs only when FindValidNumerKSeF returns true, using the
                            // number it wrote into foundNumerKSeF through ref.
                            if (KSeFService.FindValidNumerKSeF(opis, ref foundNumerKSeF))
                            {
                                var ids = dorvaRelRepository.Instance.Kontrahenci.GetKontrahentIdsByNumerKSEFNative(foundNumerKSeF);
                                if (ids != null)
                                {
                                    // The KSeF lookup yields one nullable id rather than a list,
                                    // so no ambiguity check is made here.
                                    kontrahentId = (int)ids;
                                }
                            }
                        }

                        if (byNazwaKontrahenta && kontrahentId == null)
                        {
                            var nazwaZOperacji = item.KontrahentNazwa;
                            List<string> lIKEFragments = CustomerIdentification.GetPossibleLIKEFragmentsForCompanyName(nazwaZOperacji, "Nazwa", false);
                            // Fragments are built from the counterparty name stored on the
                            // operation. An empty fragment list skips the database search for this
                            // method.
                            if (lIKEFragments.Count > 0)
                            {
                                int[] ids = dorvaRelRepository.Instance.Kontrahenci.GetKontrahentIdsByCompanyNameLIKENative(lIKEFragments);
                                foreach (int kontrahentIdX in ids)
                                {
                                    // Each candidate's stored name is fetched by a separate query,
                                    // one per id the search returned, before the all-fragments
                                    // check.
                                    var nazwaFromDatabase = dorvaRelRepository.Instance.Kontrahenci.GetKontrahentNazwaById(kontrahentIdX);
                                    // Only candidates whose stored name contains every fragment of
                                    // the operation's name count toward uniqueness. Rows returned
                                    // by the LIKE query that fail this check are ignored.
                                    if (CustomerIdentification.IsPartnerNameContainsAllFragmentsFromCompanyName(nazwaZOperacji, nazwaFromDatabase))
                                    {
                                        if (kontrahentId != null)
                                        {
                                            kontrahentId = null;
                                            break;
                                        }
                                        kontrahentId = kontrahentIdX;
                                    }
                                }
                            }
                        }

                        if (byIdentyfikatorPodatkowy && kontrahentId == null)
                        {
                            // Tax-id fragments are taken from the transfer title (Tytulem), not
                            // from Opis as the KSeF and own-id methods use.
                            List<string> lIKEFragments = CustomerIdentification.GetPossibleFragmentsForIdentyfikatorPodatkowy(item.Tytulem);
                            if (lIKEFragments.Count > 0)
                            {
                                int[] ids = dorvaRelRepository.Instance.Kontrahenci.GetKontrahentIdsByIdentyfikatorPodatkowyLIKENative(lIKEFragments);
                                foreach (int ix in ids)
                                {
                                    if (kontrahentId != null)
                                    {
                                        kontrahentId = null;
                                        break;
                                    }
                                    kontrahentId = ix;
                                }
                            }
                        }

                        if (byNumerDokumentu && kontrahentId == null)
                        {
                            // Document-number fragments also come from Tytulem; the two bool
                            // arguments are fixed here and are not taken from settings.
                            List<string> lIKEFragments = CustomerIdentification.GetPossibleFragmentsForNumerDokumentu(item.Tytulem, false, true);
                            if (lIKEFragments.Count > 0)
                            {
                                int[] ids = dorvaRelRepository.Instance.Kontrahenci.GetKontrahentIdsByNumerDokumentuLIKENative(lIKEFragments);
                                foreach (int ix in ids)
                                {
                                    if (kontrahentId != null)
                                    {
                                        kontrahentId = null;
                                        break;
                                    }
                                    kontrahentId = ix;
                                }
                            }
                        }

                        if (byIdentyfikatorWlasny && kontrahentId == null)
                        {
                            // An empty pattern disables this method even when it is switched on.
                            if (!string.IsNullOrEmpty(byIdentyfikatorWlasnyRegEx))
                            {
                                // The whole match (match.Value) is used as the identifier, not a
                                // capture group. Only the first match in Opis is used.
                                Match match = Regex.Match(item.Opis, byIdentyfikatorWlasnyRegEx);
                                if (match.Success)
                                {
                                    string identyfikator = match.Value;
                                    // The matched text is passed to the lookup exactly as matched,
                                    // without trimming or case changes.
                                    int[] ids = dorvaRelRepository.Instance.Kontrahenci.GetKontrahentIdsByIdentyfikatorWlasnyLIKENative(identyfikator);
                                    foreach (int ix in ids)
                                    {
                                        if (kontrahentId != null)
                                        {
                                            kontrahentId = null;
                                            break;
                                        }
                                        kontrahentId = ix;
                                    }
                                }
                            }
                        }

                        // Matches are written one operation at a time, so if a later operation
                        // throws, the assignments already made are not undone here; only the count
                        // is lost with the error.
                        if (kontrahentId != null)
                        {
                            dorvaRelRepository.Instance.OperacjeFinansowe.SetKontrahentIdForOperacjaFinansowa(id, (int)kontrahentId);
                            updatedCount++;
                        }
                    }
                }
            }
            return updatedCount;
        }

        private void backgroundWorkerIdentyfikacjaKontrahentow_DoWork(object sender, DoWorkEventArgs e)
        {
            // The indices 0 to 7 mirror the array built in
            // barButtonItemIdentifikacjaKontrahentow_ItemClick; reordering either side breaks the
            // casts.
            object[] argument = (object[])e.Argument;
            int[] idsOperacjeFinansowe = (int[])argument[0];
            bool operacjeFinansoweSettingsIdentyfikujByRachunekBankowy = (bool)argument[1];
            bool operacjeFinansoweSettingsIdentyfikujByNumerKSeF = (bool)argument[2];
            bool operacjeFinansoweSettingsIdentyfikujByNazwaKontrahenta = (bool)argument[3];
            bool operacjeFinansoweSettingsIdentyfikujByIdentyfikatorPodatkowy = (bool)argument[4];
            bool operacjeFinansoweSettingsIdentyfikujByNumerDokumentu = (bool)argument[5];
            bool operacjeFinansoweSettingsIdentyfikujByIdentyfikatorWlasny = (bool)argument[6];
            string operacjeFinansoweSettingsIdentyfikujByIdentyfikatorWlasnyRegEx = (string)argument[7];

            int updatedCount = IdentyfikacjaKontrahentow(idsOperacjeFinansowe, operacjeFinansoweSettingsIdentyfikujByRachunekBankowy, operacjeFinansoweSettingsIdentyfikujByNumerKSeF, operacjeFinansoweSettingsIdentyfikujByNazwaKontrahenta, operacjeFinansoweSettingsIdentyfikujByIdentyfikatorPodatkowy, operacjeFinansoweSettingsIdentyfikujByNumerDokumentu, operacjeFinansoweSettingsIdentyfikujByIdentyfikatorWlasny, operacjeFinansoweSettingsIdentyfikujByIdentyfikatorWlasnyRegEx);
            e.Result = updatedCount;
        }

        private void backgroundWorkerIdentyfikacjaKontrahentow_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Uses the same completion pattern as the import: rethrow the worker's error, report
            // the count, reload only on changes, and always restore the cursor and the menu item.
            try
            {
                if (e.Error != null)
                    throw e.Error;
                int updatedCount = (int)e.Result;
                XtraMessageBox.Show($"Ilość zidentyfikowanych kontrahentów: {updatedCount}.", dorvaRelUI.MainFormAppName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                if (updatedCount > 0)
                    RefreshData();
            }
            finally
            {
                ParentForm.UseWaitCursor = false;
                barButtonItemIdentifikacjaKontrahentow.Enabled = true;
            }
        }

        private void barButtonItemSetStatus_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The Tag values R, N and X are set on the status menu items in InitializeComponent.
            var rozliczono = e.Item.Tag as string;
            if (rozliczono == "R")
            {
                SetStatusRozliczonoNierozliczono("R");
            }
            else if (rozliczono == "N")
            {
                SetStatusRozliczonoNierozliczono("N");
            }
            else if (rozliczono == "X")
            {
                SetStatusRozliczonoNierozliczono("X");
            }
            else
            {
                // Reached only if a new status item is wired to this handler without a matching
                // Tag branch.
                throw new ArgumentException("Nieznany status dla operacji finansowej.");
            }
        }

        private void barButtonItemIdentyfikujNierozliczonePlatnosci_ItemClick(object sender, ItemClickEventArgs e)
        {
            IdentyfikujNierozliczonePlatnosciDlaDokumentow();
        }

        /// <summary>
        /// Runs on the UI thread, and each match waits for a Yes, No or Cancel answer before the
        /// next operation is tried.
        /// </summary>
        void IdentyfikujNierozliczonePlatnosciDlaDokumentow()
        {
            // This array only tests for an empty selection; the loop below reads SelectedItems
            // again.
            var itemsIds = SelectedItems.Select(delegate (OperacjaFinansowaList s) { return s.Id; }).ToArray();
            if (itemsIds.Length > 0)
            {
                bool found = false;
                // Each selected operation is matched separately with its own prompt. No skips that
                // operation, and Cancel stops the remaining ones. The found flag is set even when
                // the user declines, so the list is still reloaded.
                foreach (var item in SelectedItems)
                {
                    // The four matching strategies come from the settings and are read again for
                    // every operation.
                    var foundDokument = dorvaRelRepository.Instance.OperacjeFinansowe.IdentyfikujNieoplaconyDokumentDlaOperacjiFinansowej(item.Id, false, ConfigurationManager.Instance.OperacjeFinansoweSettings.IdentyfikujPlatnoscByKontrahentKwotaNumerDokumentu, ConfigurationManager.Instance.OperacjeFinansoweSettings.IdentyfikujPlatnoscByKontrahentKwota, ConfigurationManager.Instance.OperacjeFinansoweSettings.IdentyfikujPlatnoscByKwotaNumerDokumentu, ConfigurationManager.Instance.OperacjeFinansoweSettings.IdentyfikujPlatnoscByKwotaNIP);
                    // A null result means no unpaid document matched this operation, which is then
                    // skipped without a prompt.
                    if (foundDokument != null)
                    {
                        found = true;
                        // No is the default button, and it leaves both the document and the
                        // operation untouched.
                        DialogResult result = XtraMessageBox.Show(string.Format("Zidentyfikowano dokument '{0}' w kwocie {1} i kontrahentem:\r\n{2}\r\n\r\ndo operacji '{3}'\r\nkontrahent: {4}\r\ntytułem: {5}\r\nw kwocie: {6}\r\n\r\nCzy oznaczyć dokument '{7}' jako opłacony z datą zapłaty jak na dokumencie finansowym?\r\nCzy oznaczyć operację finansową '{8}' jako rozliczoną?\r\n\r\nKliknij 'Anuluj', aby przerwać operację.", foundDokument.NumerDokumentu, foundDokument.WartoscBrutto, foundDokument.KontrahentaNazwa, item.NumerWewnetrzny, item.KontrahentNazwa, item.Tytulem, item.KwotaRazem, foundDokument.NumerDokumentu, item.NumerWewnetrzny), dorvaRelUI.MainFormAppName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                        if (result == DialogResult.Yes)
                        {
                            // Links the document to the operation and marks them in one call;
                            // whether the title field is also updated follows the
                            // IdentyfikujPlatnoscAktualizujPoleTytulem setting.
                            dorvaRelRepository.Instance.Dokumenty.SetDokumentOperacjaFinansowaOplaconoRozliczonoKontrahent(foundDokument.Id, item.Id, true, ConfigurationManager.Instance.OperacjeFinansoweSettings.IdentyfikujPlatnoscAktualizujPoleTytulem);
                            // The payment date is filled from the operation's booking date only
                            // when the document has none, so an existing date is kept.
                            if (foundDokument.DataZaplaty == null)
                            {
                                dorvaRelRepository.Instance.Dokumenty.OznaczDokumentJakoOplaconyZDataZaplatyByIdsNative(new int[] { foundDokument.Id }, item.DataKsiegowania);
                            }
                        }
                        else if (result == DialogResult.Cancel)
                        {
                            // Cancel ends the loop, but Yes answers given for earlier operations
                            // have already been written, and found is already true, so the list
                            // still reloads.
                            break;
                        }
                    }
                }
                if (found)
                {
                    RefreshData();
                }
                else
                {
                    XtraMessageBox.Show("Brak pasujących nieopłaconych dokumentów.", dorvaRelUI.MainFormAppName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            else
            {
                XtraMessageBox.Show("Zaznacz przynajmniej jedną operację finansową.", dorvaRelUI.MainFormAppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components owns the bar manager, both popup menus and the binding source created
            // with it in InitializeComponent, so disposing it releases them together with this
            // control.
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
            this.checkedListBoxControlFiltrRozliczono = new DevExpress.XtraEditors.CheckedListBoxControl();
            this.checkEditFiltrByRozliczono = new DevExpress.XtraEditors.CheckEdit();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barButtonItemAddOperacjaKasowaKP = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemAddOperacjaKasowaKW = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemActionUtworzRozliczenie = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemAddOperacjaBankowaBP = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemAddOperacjaBankowaBW = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemImportujOperacjeBankowe = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemIdentifikacjaKontrahentow = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItemSetStatus = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItemSetStatusNierozliczono = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemSetStatusRozliczono = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemSetStatusNiepodlegaRozliczeniu = new DevExpress.XtraBars.BarButtonItem();
            this.barStaticItem1 = new DevExpress.XtraBars.BarStaticItem();
            this.barHeaderItem1 = new DevExpress.XtraBars.BarHeaderItem();
            this.barButtonItemIdentyfikujNierozliczonePlatnosci = new DevExpress.XtraBars.BarButtonItem();
            this.barHeaderItemRozliczenia = new DevExpress.XtraBars.BarHeaderItem();
            this.barHeaderItemInne = new DevExpress.XtraBars.BarHeaderItem();
            this.dropDownButtonActions = new DevExpress.XtraEditors.DropDownButton();
            this.popupMenuActions = new DevExpress.XtraBars.PopupMenu(this.components);
            this.spinEditFiltrKwotaVATOd = new DevExpress.XtraEditors.SpinEdit();
            this.spinEditFiltrKwotaVATDo = new DevExpress.XtraEditors.SpinEdit();
            this.checkEditFiltrByKwotaVAT = new DevExpress.XtraEditors.CheckEdit();
            this.spinEditFiltrKwotaDo = new DevExpress.XtraEditors.SpinEdit();
            this.spinEditFiltrKwotaOd = new DevExpress.XtraEditors.SpinEdit();
            this.checkEditFiltrByKwota = new DevExpress.XtraEditors.CheckEdit();
            this.xtraUserControlRejestrFinansowyChooser1 = new dorvaRel.UI.ERP.OperacjeFinansowe.XtraUserControlRejestrFinansowyChooser();
            this.checkEditFiltrByRejestrFinansowy = new DevExpress.XtraEditors.CheckEdit();
            this.simpleButtonSearch = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonClear = new DevExpress.XtraEditors.SimpleButton();
            this.xtraUserControlKontrahentChooser1 = new dorvaRel.UI.ERP.Kontrahenci.XtraUserControlKontrahentChooser();
            this.checkEditFiltrByKontrahent = new DevExpress.XtraEditors.CheckEdit();
            this.simpleButtonShow = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonDelete = new DevExpress.XtraEditors.SimpleButton();
            this.dropDownButtonAdd = new DevExpress.XtraEditors.DropDownButton();
            this.popupMenuAdd = new DevExpress.XtraBars.PopupMenu(this.components);
            this.dateEditFiltrDataOperacjiOd = new DevExpress.XtraEditors.DateEdit();
            this.dateEditFiltrDataOperacjiDo = new DevExpress.XtraEditors.DateEdit();
            this.checkEditFiltrByDataOperacji = new DevExpress.XtraEditors.CheckEdit();
            this.myXtraGridControlOperacjaFinansowaList = new MyXtraGridControl();
            this.bindingSourceOperacjaFinansowaList = new System.Windows.Forms.BindingSource(this.components);
            this.gridViewOperacjaFinansowaList = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colRejestrFinansowyKod = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRodzajOperacji = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNumerWewnetrzny = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDataOperacji = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colKontrahentNazwa = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTytulem = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colKwota = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colKwotaVAT = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colKwotaRazem = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRozliczono = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCzyRozliczenie = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEditRozliczenie = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemOperacjaFinansowaList = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroupFiltr = new DevExpress.XtraLayout.LayoutControlGroup();
            this.tabbedControlGroupFiltr = new DevExpress.XtraLayout.TabbedControlGroup();
            this.layoutControlGroupFiltrOgolne = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemFiltrDataOperacjiOd = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemFiltrDataOperacjiDo = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemFiltrDataOperacji = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem8 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem9 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem10 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemFiltrKwotaOd = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemFiltrKwotaDo = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem11 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemFiltrKwotaVATDo = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemFiltrKwotaVATOd = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroupFiltrKontrahent = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroupStatus = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem14 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem15 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem12 = new DevExpress.XtraLayout.LayoutControlItem();
            this.backgroundWorkerImportOperacji = new System.ComponentModel.BackgroundWorker();
            this.backgroundWorkerIdentyfikacjaKontrahentow = new System.ComponentModel.BackgroundWorker();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).BeginInit();
            this.layoutControlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkedListBoxControlFiltrRozliczono)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditFiltrByRozliczono.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuActions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditFiltrKwotaVATOd.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditFiltrKwotaVATDo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditFiltrByKwotaVAT.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditFiltrKwotaDo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditFiltrKwotaOd.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditFiltrByKwota.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditFiltrByRejestrFinansowy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditFiltrByKontrahent.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuAdd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFiltrDataOperacjiOd.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFiltrDataOperacjiOd.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFiltrDataOperacjiDo.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFiltrDataOperacjiDo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditFiltrByDataOperacji.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.myXtraGridControlOperacjaFinansowaList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceOperacjaFinansowaList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewOperacjaFinansowaList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditRozliczenie)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemOperacjaFinansowaList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupFiltr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedControlGroupFiltr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupFiltrOgolne)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemFiltrDataOperacjiOd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemFiltrDataOperacjiDo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemFiltrDataOperacji)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemFiltrKwotaOd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemFiltrKwotaDo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemFiltrKwotaVATDo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemFiltrKwotaVATOd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupFiltrKontrahent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControlMain
            // 
            this.layoutControlMain.AllowCustomization = false;
            this.layoutControlMain.Controls.Add(this.checkedListBoxControlFiltrRozliczono);
            this.layoutControlMain.Controls.Add(this.checkEditFiltrByRozliczono);
            this.layoutControlMain.Controls.Add(this.dropDownButtonActions);
            this.layoutControlMain.Controls.Add(this.spinEditFiltrKwotaVATOd);
            this.layoutControlMain.Controls.Add(this.spinEditFiltrKwotaVATDo);
            this.layoutControlMain.Controls.Add(this.checkEditFiltrByKwotaVAT);
            this.layoutControlMain.Controls.Add(this.spinEditFiltrKwotaDo);
            this.layoutControlMain.Controls.Add(this.spinEditFiltrKwotaOd);
            this.layoutControlMain.Controls.Add(this.checkEditFiltrByKwota);
            this.layoutControlMain.Controls.Add(this.xtraUserControlRejestrFinansowyChooser1);
            this.layoutControlMain.Controls.Add(this.checkEditFiltrByRejestrFinansowy);
            this.layoutControlMain.Controls.Add(this.simpleButtonSearch);
            this.layoutControlMain.Controls.Add(this.simpleButtonClear);
            this.layoutControlMain.Controls.Add(this.xtraUserControlKontrahentChooser1);
            this.layoutControlMain.Controls.Add(this.checkEditFiltrByKontrahent);
            this.layoutControlMain.Controls.Add(this.simpleButtonShow);
            this.layoutControlMain.Controls.Add(this.simpleButtonDelete);
            this.layoutControlMain.Controls.Add(this.dropDownButtonAdd);
            this.layoutControlMain.Controls.Add(this.dateEditFiltrDataOperacjiOd);
            this.layoutControlMain.Controls.Add(this.dateEditFiltrDataOperacjiDo);
            this.layoutControlMain.Controls.Add(this.checkEditFiltrByDataOperacji);
            this.layoutControlMain.Controls.Add(this.myXtraGridControlOperacjaFinansowaList);
            this.layoutControlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControlMain.Location = new System.Drawing.Point(0, 0);
            this.layoutControlMain.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.layoutControlMain.Name = "layoutControlMain";
            this.layoutControlMain.Root = this.layoutControlGroup1;
            this.layoutControlMain.Size = new System.Drawing.Size(817, 438);
            this.layoutControlMain.TabIndex = 0;
            this.layoutControlMain.Text = "layoutControl1";
            // 
            // checkedListBoxControlFiltrRozliczono
            // 
            this.checkedListBoxControlFiltrRozliczono.Cursor = System.Windows.Forms.Cursors.Default;
            this.checkedListBoxControlFiltrRozliczono.Location = new System.Drawing.Point(188, 280);
            this.checkedListBoxControlFiltrRozliczono.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.checkedListBoxControlFiltrRozliczono.Name = "checkedListBoxControlFiltrRozliczono";
            this.checkedListBoxControlFiltrRozliczono.Size = new System.Drawing.Size(488, 112);
            this.checkedListBoxControlFiltrRozliczono.StyleController = this.layoutControlMain;
            this.checkedListBoxControlFiltrRozliczono.TabIndex = 26;
            // 
            // checkEditFiltrByRozliczono
            // 
            this.checkEditFiltrByRozliczono.Location = new System.Drawing.Point(46, 280);
            this.checkEditFiltrByRozliczono.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.checkEditFiltrByRozliczono.MenuManager = this.barManager1;
            this.checkEditFiltrByRozliczono.Name = "checkEditFiltrByRozliczono";
            this.checkEditFiltrByRozliczono.Properties.Caption = "Status rozliczenia";
            this.checkEditFiltrByRozliczono.Size = new System.Drawing.Size(136, 20);
            this.checkEditFiltrByRozliczono.StyleController = this.layoutControlMain;
            this.checkEditFiltrByRozliczono.TabIndex = 25;
            // 
            // barManager1
            // 
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barButtonItemAddOperacjaKasowaKP,
            this.barButtonItemAddOperacjaKasowaKW,
            this.barButtonItemActionUtworzRozliczenie,
            this.barButtonItemAddOperacjaBankowaBP,
            this.barButtonItemAddOperacjaBankowaBW,
            this.barButtonItemImportujOperacjeBankowe,
            this.barButtonItemIdentifikacjaKontrahentow,
            this.barSubItemSetStatus,
            this.barButtonItemSetStatusNierozliczono,
            this.barButtonItemSetStatusRozliczono,
            this.barStaticItem1,
            this.barHeaderItem1,
            this.barButtonItemSetStatusNiepodlegaRozliczeniu,
            this.barButtonItemIdentyfikujNierozliczonePlatnosci,
            this.barHeaderItemRozliczenia,
            this.barHeaderItemInne});
            this.barManager1.MaxItemId = 16;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManager1;
            this.barDockControlTop.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.barDockControlTop.Size = new System.Drawing.Size(817, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 438);
            this.barDockControlBottom.Manager = this.barManager1;
            this.barDockControlBottom.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.barDockControlBottom.Size = new System.Drawing.Size(817, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Manager = this.barManager1;
            this.barDockControlLeft.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 438);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(817, 0);
            this.barDockControlRight.Manager = this.barManager1;
            this.barDockControlRight.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 438);
            // 
            // barButtonItemAddOperacjaKasowaKP
            // 
            this.barButtonItemAddOperacjaKasowaKP.Caption = "Operacja kasowa - KP";
            this.barButtonItemAddOperacjaKasowaKP.Id = 0;
            this.barButtonItemAddOperacjaKasowaKP.Name = "barButtonItemAddOperacjaKasowaKP";
            this.barButtonItemAddOperacjaKasowaKP.Tag = "KP";
            this.barButtonItemAddOperacjaKasowaKP.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemAddOperacjaKasowa_ItemClick);
            // 
            // barButtonItemAddOperacjaKasowaKW
            // 
            this.barButtonItemAddOperacjaKasowaKW.Caption = "Operacja kasowa - KW";
            this.barButtonItemAddOperacjaKasowaKW.Id = 1;
            this.barButtonItemAddOperacjaKasowaKW.Name = "barButtonItemAddOperacjaKasowaKW";
            this.barButtonItemAddOperacjaKasowaKW.Tag = "KW";
            this.barButtonItemAddOperacjaKasowaKW.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemAddOperacjaKasowa_ItemClick);
            // 
            // barButtonItemActionUtworzRozliczenie
            // 
            this.barButtonItemActionUtworzRozliczenie.Caption = "Utwórz rozliczenie (spłatę)";
            this.barButtonItemActionUtworzRozliczenie.Id = 2;
            this.barButtonItemActionUtworzRozliczenie.Name = "barButtonItemActionUtworzRozliczenie";
            // 
            // barButtonItemAddOperacjaBankowaBP
            // 
            this.barButtonItemAddOperacjaBankowaBP.Caption = "Operacja bankowa - BP";
            this.barButtonItemAddOperacjaBankowaBP.Id = 3;
            this.barButtonItemAddOperacjaBankowaBP.Name = "barButtonItemAddOperacjaBankowaBP";
            this.barButtonItemAddOperacjaBankowaBP.Tag = "BP";
            this.barButtonItemAddOperacjaBankowaBP.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemAddOperacjaBankowa_ItemClick);
            // 
            // barButtonItemAddOperacjaBankowaBW
            // 
            this.barButtonItemAddOperacjaBankowaBW.Caption = "Operacja bankowa - BW";
            this.barButtonItemAddOperacjaBankowaBW.Id = 4;
            this.barButtonItemAddOperacjaBankowaBW.Name = "barButtonItemAddOperacjaBankowaBW";
            this.barButtonItemAddOperacjaBankowaBW.Tag = "BW";
            this.barButtonItemAddOperacjaBankowaBW.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemAddOperacjaBankowa_ItemClick);
            // 
            // barButtonItemImportujOperacjeBankowe
            // 
            this.barButtonItemImportujOperacjeBankowe.Caption = "1. Importuj operacje bankowe z rachunku powiązanego";
            this.barButtonItemImportujOperacjeBankowe.Id = 5;
            this.barButtonItemImportujOperacjeBankowe.Name = "barButtonItemImportujOperacjeBankowe";
            this.barButtonItemImportujOperacjeBankowe.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemImportujOperacjeBankowe_ItemClick);
            // 
            // barButtonItemIdentifikacjaKontrahentow
            // 
            this.barButtonItemIdentifikacjaKontrahentow.Caption = "2. Identyfikuj kontrahentów operacji finansowych";
            this.barButtonItemIdentifikacjaKontrahentow.Id = 6;
            this.barButtonItemIdentifikacjaKontrahentow.Name = "barButtonItemIdentifikacjaKontrahentow";
            this.barButtonItemIdentifikacjaKontrahentow.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemIdentifikacjaKontrahentow_ItemClick);
            // 
            // barSubItemSetStatus
            // 
            this.barSubItemSetStatus.Caption = "Ustaw status operacji finansowej na...";
            this.barSubItemSetStatus.Id = 7;
            this.barSubItemSetStatus.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemSetStatusNierozliczono),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemSetStatusRozliczono),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemSetStatusNiepodlegaRozliczeniu)});
            this.barSubItemSetStatus.Name = "barSubItemSetStatus";
            // 
            // barButtonItemSetStatusNierozliczono
            // 
            this.barButtonItemSetStatusNierozliczono.Caption = "Nierozliczono";
            this.barButtonItemSetStatusNierozliczono.Id = 8;
            this.barButtonItemSetStatusNierozliczono.Name = "barButtonItemSetStatusNierozliczono";
            this.barButtonItemSetStatusNierozliczono.Tag = "N";
            this.barButtonItemSetStatusNierozliczono.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemSetStatus_ItemClick);
            // 
            // barButtonItemSetStatusRozliczono
            // 
            this.barButtonItemSetStatusRozliczono.Caption = "Rozliczono";
            this.barButtonItemSetStatusRozliczono.Id = 9;
            this.barButtonItemSetStatusRozliczono.Name = "barButtonItemSetStatusRozliczono";
            this.barButtonItemSetStatusRozliczono.Tag = "R";
            this.barButtonItemSetStatusRozliczono.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemSetStatus_ItemClick);
            // 
            // barButtonItemSetStatusNiepodlegaRozliczeniu
            // 
            this.barButtonItemSetStatusNiepodlegaRozliczeniu.Caption = "Nie podlega rozliczeniu";
            this.barButtonItemSetStatusNiepodlegaRozliczeniu.Id = 12;
            this.barButtonItemSetStatusNiepodlegaRozliczeniu.Name = "barButtonItemSetStatusNiepodlegaRozliczeniu";
            this.barButtonItemSetStatusNiepodlegaRozliczeniu.Tag = "X";
            this.barButtonItemSetStatusNiepodlegaRozliczeniu.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemSetStatus_ItemClick);
            // 
            // barStaticItem1
            // 
            this.barStaticItem1.Id = 10;
            this.barStaticItem1.Name = "barStaticItem1";
            // 
            // barHeaderItem1
            // 
            this.barHeaderItem1.Caption = "barHeaderItem1";
            this.barHeaderItem1.Id = 11;
            this.barHeaderItem1.Name = "barHeaderItem1";
            // 
            // barButtonItemIdentyfikujNierozliczonePlatnosci
            // 
            this.barButtonItemIdentyfikujNierozliczonePlatnosci.Caption = "3. Identyfikuj nierozliczone płatności";
            this.barButtonItemIdentyfikujNierozliczonePlatnosci.Id = 13;
            this.barButtonItemIdentyfikujNierozliczonePlatnosci.Name = "barButtonItemIdentyfikujNierozliczonePlatnosci";
            this.barButtonItemIdentyfikujNierozliczonePlatnosci.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemIdentyfikujNierozliczonePlatnosci_ItemClick);
            // 
            // barHeaderItemRozliczenia
            // 
            this.barHeaderItemRozliczenia.Caption = "Automatyczne rozliczanie płatności";
            this.barHeaderItemRozliczenia.Id = 14;
            this.barHeaderItemRozliczenia.Name = "barHeaderItemRozliczenia";
            // 
            // barHeaderItemInne
            // 
            this.barHeaderItemInne.Caption = "Inne";
            this.barHeaderItemInne.Id = 15;
            this.barHeaderItemInne.Name = "barHeaderItemInne";
            // 
            // dropDownButtonActions
            // 
            this.dropDownButtonActions.DropDownControl = this.popupMenuActions;
            this.dropDownButtonActions.ImageOptions.Image = global::dorvaRel.UI.ERP.Properties.Resources.btn_command;
            this.dropDownButtonActions.Location = new System.Drawing.Point(250, 160);
            this.dropDownButtonActions.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.dropDownButtonActions.MenuManager = this.barManager1;
            this.dropDownButtonActions.Name = "dropDownButtonActions";
            this.dropDownButtonActions.Size = new System.Drawing.Size(153, 34);
            this.dropDownButtonActions.StyleController = this.layoutControlMain;
            this.dropDownButtonActions.TabIndex = 23;
            this.dropDownButtonActions.Text = "Polecenia";
            this.dropDownButtonActions.Click += new System.EventHandler(this.dropDownButtonActions_Click);
            // 
            // popupMenuActions
            // 
            this.popupMenuActions.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barHeaderItemRozliczenia),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemImportujOperacjeBankowe),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemIdentifikacjaKontrahentow),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemIdentyfikujNierozliczonePlatnosci),
            new DevExpress.XtraBars.LinkPersistInfo(this.barHeaderItemInne),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItemSetStatus)});
            this.popupMenuActions.Manager = this.barManager1;
            this.popupMenuActions.Name = "popupMenuActions";
            // 
            // spinEditFiltrKwotaVATOd
            // 
            this.spinEditFiltrKwotaVATOd.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinEditFiltrKwotaVATOd.Location = new System.Drawing.Point(225, 370);
            this.spinEditFiltrKwotaVATOd.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.spinEditFiltrKwotaVATOd.MenuManager = this.barManager1;
            this.spinEditFiltrKwotaVATOd.Name = "spinEditFiltrKwotaVATOd";
            this.spinEditFiltrKwotaVATOd.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinEditFiltrKwotaVATOd.Size = new System.Drawing.Size(200, 22);
            this.spinEditFiltrKwotaVATOd.StyleController = this.layoutControlMain;
            this.spinEditFiltrKwotaVATOd.TabIndex = 22;
            this.spinEditFiltrKwotaVATOd.EditValueChanged += new System.EventHandler(this.spinEditFiltrKwotaVATOd_EditValueChanged);
            // 
            // spinEditFiltrKwotaVATDo
            // 
            this.spinEditFiltrKwotaVATDo.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinEditFiltrKwotaVATDo.Location = new System.Drawing.Point(450, 370);
            this.spinEditFiltrKwotaVATDo.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.spinEditFiltrKwotaVATDo.MenuManager = this.barManager1;
            this.spinEditFiltrKwotaVATDo.Name = "spinEditFiltrKwotaVATDo";
            this.spinEditFiltrKwotaVATDo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinEditFiltrKwotaVATDo.Size = new System.Drawing.Size(226, 22);
            this.spinEditFiltrKwotaVATDo.StyleController = this.layoutControlMain;
            this.spinEditFiltrKwotaVATDo.TabIndex = 21;
            // 
            // checkEditFiltrByKwotaVAT
            // 
            this.checkEditFiltrByKwotaVAT.Location = new System.Drawing.Point(46, 370);
            this.checkEditFiltrByKwotaVAT.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.checkEditFiltrByKwotaVAT.MenuManager = this.barManager1;
            this.checkEditFiltrByKwotaVAT.Name = "checkEditFiltrByKwotaVAT";
            this.checkEditFiltrByKwotaVAT.Properties.Caption = "Kwota VAT";
            this.checkEditFiltrByKwotaVAT.Size = new System.Drawing.Size(154, 20);
            this.checkEditFiltrByKwotaVAT.StyleController = this.layoutControlMain;
            this.checkEditFiltrByKwotaVAT.TabIndex = 20;
            // 
            // spinEditFiltrKwotaDo
            // 
            this.spinEditFiltrKwotaDo.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinEditFiltrKwotaDo.Location = new System.Drawing.Point(450, 342);
            this.spinEditFiltrKwotaDo.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.spinEditFiltrKwotaDo.MenuManager = this.barManager1;
            this.spinEditFiltrKwotaDo.Name = "spinEditFiltrKwotaDo";
            this.spinEditFiltrKwotaDo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinEditFiltrKwotaDo.Size = new System.Drawing.Size(226, 22);
            this.spinEditFiltrKwotaDo.StyleController = this.layoutControlMain;
            this.spinEditFiltrKwotaDo.TabIndex = 19;
            // 
            // spinEditFiltrKwotaOd
            // 
            this.spinEditFiltrKwotaOd.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinEditFiltrKwotaOd.Location = new System.Drawing.Point(225, 342);
            this.spinEditFiltrKwotaOd.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.spinEditFiltrKwotaOd.MenuManager = this.barManager1;
            this.spinEditFiltrKwotaOd.Name = "spinEditFiltrKwotaOd";
            this.spinEditFiltrKwotaOd.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinEditFiltrKwotaOd.Size = new System.Drawing.Size(200, 22);
            this.spinEditFiltrKwotaOd.StyleController = this.layoutControlMain;
            this.spinEditFiltrKwotaOd.TabIndex = 18;
            this.spinEditFiltrKwotaOd.EditValueChanged += new System.EventHandler(this.spinEditFiltrKwotaOd_EditValueChanged);
            // 
            // checkEditFiltrByKwota
            // 
            this.checkEditFiltrByKwota.Location = new System.Drawing.Point(46, 342);
            this.checkEditFiltrByKwota.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.checkEditFiltrByKwota.MenuManager = this.barManager1;
            this.checkEditFiltrByKwota.Name = "checkEditFiltrByKwota";
            this.checkEditFiltrByKwota.Properties.Caption = "Kwota";
            this.checkEditFiltrByKwota.Size = new System.Drawing.Size(154, 20);
            this.checkEditFiltrByKwota.StyleController = this.layoutControlMain;
            this.checkEditFiltrByKwota.TabIndex = 17;
            // 
            // xtraUserControlRejestrFinansowyChooser1
            // 
            this.xtraUserControlRejestrFinansowyChooser1.AddButtonShown = true;
            this.xtraUserControlRejestrFinansowyChooser1.EditButtonShown = true;
            this.xtraUserControlRejestrFinansowyChooser1.ItemLabel = "layoutControlItemRejestrFinansowy";
            this.xtraUserControlRejestrFinansowyChooser1.Location = new System.Drawing.Point(206, 280);
            this.xtraUserControlRejestrFinansowyChooser1.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.xtraUserControlRejestrFinansowyChooser1.Name = "xtraUserControlRejestrFinansowyChooser1";
            this.xtraUserControlRejestrFinansowyChooser1.SelectedItem = null;
            this.xtraUserControlRejestrFinansowyChooser1.Size = new System.Drawing.Size(470, 28);
            this.xtraUserControlRejestrFinansowyChooser1.TabIndex = 16;
            // 
            // checkEditFiltrByRejestrFinansowy
            // 
            this.checkEditFiltrByRejestrFinansowy.Location = new System.Drawing.Point(46, 280);
            this.checkEditFiltrByRejestrFinansowy.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.checkEditFiltrByRejestrFinansowy.MenuManager = this.barManager1;
            this.checkEditFiltrByRejestrFinansowy.Name = "checkEditFiltrByRejestrFinansowy";
            this.checkEditFiltrByRejestrFinansowy.Properties.Caption = "Rejestr finansowy";
            this.checkEditFiltrByRejestrFinansowy.Size = new System.Drawing.Size(154, 20);
            this.checkEditFiltrByRejestrFinansowy.StyleController = this.layoutControlMain;
            this.checkEditFiltrByRejestrFinansowy.TabIndex = 15;
            // 
            // simpleButtonSearch
            // 
            this.simpleButtonSearch.Location = new System.Drawing.Point(697, 271);
            this.simpleButtonSearch.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.simpleButtonSearch.Name = "simpleButtonSearch";
            this.simpleButtonSearch.Size = new System.Drawing.Size(89, 27);
            this.simpleButtonSearch.StyleController = this.layoutControlMain;
            this.simpleButtonSearch.TabIndex = 14;
            this.simpleButtonSearch.Text = "Szukaj";
            this.simpleButtonSearch.Click += new System.EventHandler(this.simpleButtonSearch_Click);
            // 
            // simpleButtonClear
            // 
            this.simpleButtonClear.Location = new System.Drawing.Point(697, 238);
            this.simpleButtonClear.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.simpleButtonClear.Name = "simpleButtonClear";
            this.simpleButtonClear.Size = new System.Drawing.Size(89, 27);
            this.simpleButtonClear.StyleController = this.layoutControlMain;
            this.simpleButtonClear.TabIndex = 13;
            this.simpleButtonClear.Text = "Czyść";
            this.simpleButtonClear.Click += new System.EventHandler(this.simpleButtonClear_Click);
            // 
            // xtraUserControlKontrahentChooser1
            // 
            this.xtraUserControlKontrahentChooser1.AddButtonShown = false;
            this.xtraUserControlKontrahentChooser1.ShowButtonShown = true;
            this.xtraUserControlKontrahentChooser1.ItemLabel = "Kontrahent";
            this.xtraUserControlKontrahentChooser1.Location = new System.Drawing.Point(148, 280);
            this.xtraUserControlKontrahentChooser1.Margin = new System.Windows.Forms.Padding(0);
            this.xtraUserControlKontrahentChooser1.Name = "xtraUserControlKontrahentChooser1";
            this.xtraUserControlKontrahentChooser1.SelectedItem = null;
            this.xtraUserControlKontrahentChooser1.Size = new System.Drawing.Size(528, 112);
            this.xtraUserControlKontrahentChooser1.TabIndex = 12;
            // 
            // checkEditFiltrByKontrahent
            // 
            this.checkEditFiltrByKontrahent.Location = new System.Drawing.Point(46, 280);
            this.checkEditFiltrByKontrahent.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.checkEditFiltrByKontrahent.MenuManager = this.barManager1;
            this.checkEditFiltrByKontrahent.Name = "checkEditFiltrByKontrahent";
            this.checkEditFiltrByKontrahent.Properties.Caption = "Kontrahent";
            this.checkEditFiltrByKontrahent.Size = new System.Drawing.Size(96, 20);
            this.checkEditFiltrByKontrahent.StyleController = this.layoutControlMain;
            this.checkEditFiltrByKontrahent.TabIndex = 11;
            // 
            // simpleButtonShow
            // 
            this.simpleButtonShow.ImageOptions.Image = global::dorvaRel.UI.ERP.Properties.Resources.btn_choose;
            this.simpleButtonShow.Location = new System.Drawing.Point(615, 160);
            this.simpleButtonShow.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.simpleButtonShow.Name = "simpleButtonShow";
            this.simpleButtonShow.Size = new System.Drawing.Size(186, 34);
            this.simpleButtonShow.StyleController = this.layoutControlMain;
            this.simpleButtonShow.TabIndex = 10;
            this.simpleButtonShow.Text = "Pokaż zaznaczony rekord";
            this.simpleButtonShow.Click += new System.EventHandler(this.simpleButtonShow_Click);
            // 
            // simpleButtonDelete
            // 
            this.simpleButtonDelete.ImageOptions.Image = global::dorvaRel.UI.ERP.Properties.Resources.btn_delete;
            this.simpleButtonDelete.Location = new System.Drawing.Point(139, 160);
            this.simpleButtonDelete.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.simpleButtonDelete.Name = "simpleButtonDelete";
            this.simpleButtonDelete.Size = new System.Drawing.Size(105, 34);
            this.simpleButtonDelete.StyleController = this.layoutControlMain;
            this.simpleButtonDelete.TabIndex = 9;
            this.simpleButtonDelete.Text = "Usuń";
            this.simpleButtonDelete.Click += new System.EventHandler(this.simpleButtonDelete_Click);
            // 
            // dropDownButtonAdd
            // 
            this.dropDownButtonAdd.DropDownControl = this.popupMenuAdd;
            this.dropDownButtonAdd.ImageOptions.Image = global::dorvaRel.UI.ERP.Properties.Resources.btn_add;
            this.dropDownButtonAdd.Location = new System.Drawing.Point(16, 160);
            this.dropDownButtonAdd.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.dropDownButtonAdd.Name = "dropDownButtonAdd";
            this.dropDownButtonAdd.Size = new System.Drawing.Size(117, 34);
            this.dropDownButtonAdd.StyleController = this.layoutControlMain;
            this.dropDownButtonAdd.TabIndex = 8;
            this.dropDownButtonAdd.Text = "Dodaj";
            this.dropDownButtonAdd.Click += new System.EventHandler(this.dropDownButtonAdd_Click);
            // 
            // popupMenuAdd
            // 
            this.popupMenuAdd.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemAddOperacjaKasowaKP),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemAddOperacjaKasowaKW),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemAddOperacjaBankowaBP),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemAddOperacjaBankowaBW)});
            this.popupMenuAdd.Manager = this.barManager1;
            this.popupMenuAdd.Name = "popupMenuAdd";
            // 
            // dateEditFiltrDataOperacjiOd
            // 
            this.dateEditFiltrDataOperacjiOd.EditValue = null;
            this.dateEditFiltrDataOperacjiOd.Location = new System.Drawing.Point(225, 314);
            this.dateEditFiltrDataOperacjiOd.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.dateEditFiltrDataOperacjiOd.Name = "dateEditFiltrDataOperacjiOd";
            this.dateEditFiltrDataOperacjiOd.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEditFiltrDataOperacjiOd.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEditFiltrDataOperacjiOd.Size = new System.Drawing.Size(200, 22);
            this.dateEditFiltrDataOperacjiOd.StyleController = this.layoutControlMain;
            this.dateEditFiltrDataOperacjiOd.TabIndex = 7;
            // 
            // dateEditFiltrDataOperacjiDo
            // 
            this.dateEditFiltrDataOperacjiDo.EditValue = null;
            this.dateEditFiltrDataOperacjiDo.Location = new System.Drawing.Point(450, 314);
            this.dateEditFiltrDataOperacjiDo.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.dateEditFiltrDataOperacjiDo.Name = "dateEditFiltrDataOperacjiDo";
            this.dateEditFiltrDataOperacjiDo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEditFiltrDataOperacjiDo.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEditFiltrDataOperacjiDo.Size = new System.Drawing.Size(226, 22);
            this.dateEditFiltrDataOperacjiDo.StyleController = this.layoutControlMain;
            this.dateEditFiltrDataOperacjiDo.TabIndex = 6;
            // 
            // checkEditFiltrByDataOperacji
            // 
            this.checkEditFiltrByDataOperacji.Location = new System.Drawing.Point(46, 314);
            this.checkEditFiltrByDataOperacji.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.checkEditFiltrByDataOperacji.Name = "checkEditFiltrByDataOperacji";
            this.checkEditFiltrByDataOperacji.Properties.Caption = "Data operacji";
            this.checkEditFiltrByDataOperacji.Size = new System.Drawing.Size(154, 20);
            this.checkEditFiltrByDataOperacji.StyleController = this.layoutControlMain;
            this.checkEditFiltrByDataOperacji.TabIndex = 5;
            // 
            // myXtraGridControlOperacjaFinansowaList
            // 
            this.myXtraGridControlOperacjaFinansowaList.AllowCustomization = true;
            this.myXtraGridControlOperacjaFinansowaList.DataSource = this.bindingSourceOperacjaFinansowaList;
            this.myXtraGridControlOperacjaFinansowaList.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.myXtraGridControlOperacjaFinansowaList.IMenuStripActionsOwner = null;
            this.myXtraGridControlOperacjaFinansowaList.KeepLookChanges = true;
            this.myXtraGridControlOperacjaFinansowaList.Location = new System.Drawing.Point(16, 35);
            this.myXtraGridControlOperacjaFinansowaList.MainView = this.gridViewOperacjaFinansowaList;
            this.myXtraGridControlOperacjaFinansowaList.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.myXtraGridControlOperacjaFinansowaList.Name = "myXtraGridControlOperacjaFinansowaList";
            this.myXtraGridControlOperacjaFinansowaList.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEditRozliczenie});
            this.myXtraGridControlOperacjaFinansowaList.Size = new System.Drawing.Size(785, 119);
            this.myXtraGridControlOperacjaFinansowaList.TabIndex = 4;
            this.myXtraGridControlOperacjaFinansowaList.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewOperacjaFinansowaList});
            this.myXtraGridControlOperacjaFinansowaList.Load += new System.EventHandler(this.myXtraGridControlOperacjaFinansowaList_Load);
            // 
            // bindingSourceOperacjaFinansowaList
            // 
            this.bindingSourceOperacjaFinansowaList.DataSource = typeof(dorvaRel.ORM.Models.OperacjeFinansowe.OperacjaFinansowaList);
            // 
            // gridViewOperacjaFinansowaList
            // 
            this.gridViewOperacjaFinansowaList.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colRejestrFinansowyKod,
            this.colRodzajOperacji,
            this.colNumerWewnetrzny,
            this.colDataOperacji,
            this.colKontrahentNazwa,
            this.colTytulem,
            this.colKwota,
            this.colKwotaVAT,
            this.colKwotaRazem,
            this.colRozliczono,
            this.colCzyRozliczenie});
            this.gridViewOperacjaFinansowaList.GridControl = this.myXtraGridControlOperacjaFinansowaList;
            this.gridViewOperacjaFinansowaList.GroupCount = 1;
            this.gridViewOperacjaFinansowaList.Name = "gridViewOperacjaFinansowaList";
            this.gridViewOperacjaFinansowaList.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewOperacjaFinansowaList.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewOperacjaFinansowaList.OptionsBehavior.AutoExpandAllGroups = true;
            this.gridViewOperacjaFinansowaList.OptionsBehavior.Editable = false;
            this.gridViewOperacjaFinansowaList.OptionsBehavior.ReadOnly = true;
            this.gridViewOperacjaFinansowaList.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridViewOperacjaFinansowaList.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewOperacjaFinansowaList.OptionsSelection.MultiSelect = true;
            this.gridViewOperacjaFinansowaList.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CheckBoxRowSelect;
            this.gridViewOperacjaFinansowaList.OptionsSelection.ShowCheckBoxSelectorInColumnHeader = DevExpress.Utils.DefaultBoolean.True;
            this.gridViewOperacjaFinansowaList.OptionsSelection.ShowCheckBoxSelectorInGroupRow = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewOperacjaFinansowaList.OptionsSelection.ShowCheckBoxSelectorInPrintExport = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewOperacjaFinansowaList.OptionsView.ShowFooter = true;
            this.gridViewOperacjaFinansowaList.OptionsView.ShowGroupPanel = false;
            this.gridViewOperacjaFinansowaList.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colRejestrFinansowyKod, DevExpress.Data.ColumnSortOrder.Ascending),
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colDataOperacji, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.gridViewOperacjaFinansowaList.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gridViewOperacjaFinansowaList_CustomDrawCell);
            this.gridViewOperacjaFinansowaList.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridViewOperacjaFinansowaList_FocusedRowChanged);
            // 
            // colRejestrFinansowyKod
            // 
            this.colRejestrFinansowyKod.Caption = "Rejestr (kod)";
            this.colRejestrFinansowyKod.FieldName = "RejestrFinansowyKod";
            this.colRejestrFinansowyKod.Name = "colRejestrFinansowyKod";
            this.colRejestrFinansowyKod.Visible = true;
            this.colRejestrFinansowyKod.VisibleIndex = 1;
            this.colRejestrFinansowyKod.Width = 36;
            // 
            // colRodzajOperacji
            // 
            this.colRodzajOperacji.Caption = "Rodzaj";
            this.colRodzajOperacji.FieldName = "RodzajOperacji";
            this.colRodzajOperacji.Name = "colRodzajOperacji";
            this.colRodzajOperacji.Visible = true;
            this.colRodzajOperacji.VisibleIndex = 1;
            this.colRodzajOperacji.Width = 26;
            // 
            // colNumerWewnetrzny
            // 
            this.colNumerWewnetrzny.Caption = "Numer operacji";
            this.colNumerWewnetrzny.FieldName = "NumerWewnetrzny";
            this.colNumerWewnetrzny.Name = "colNumerWewnetrzny";
            this.colNumerWewnetrzny.Visible = true;
            this.colNumerWewnetrzny.VisibleIndex = 2;
            this.colNumerWewnetrzny.Width = 81;
            // 
            // colDataOperacji
            // 
            this.colDataOperacji.Caption = "Data operacji";
            this.colDataOperacji.FieldName = "DataOperacji";
            this.colDataOperacji.Name = "colDataOperacji";
            this.colDataOperacji.Visible = true;
            this.colDataOperacji.VisibleIndex = 3;
            this.colDataOperacji.Width = 44;
            // 
            // colKontrahentNazwa
            // 
            this.colKontrahentNazwa.Caption = "Kontrahent";
            this.colKontrahentNazwa.FieldName = "KontrahentNazwa";
            this.colKontrahentNazwa.Name = "colKontrahentNazwa";
            this.colKontrahentNazwa.Visible = true;
            this.colKontrahentNazwa.VisibleIndex = 4;
            this.colKontrahentNazwa.Width = 86;
            // 
            // colTytulem
            // 
            this.colTytulem.Caption = "Tytułem";
            this.colTytulem.FieldName = "Tytulem";
            this.colTytulem.Name = "colTytulem";
            this.colTytulem.Visible = true;
            this.colTytulem.VisibleIndex = 5;
            this.colTytulem.Width = 88;
            // 
            // colKwota
            // 
            this.colKwota.Caption = "Kwota";
            this.colKwota.FieldName = "Kwota";
            this.colKwota.Name = "colKwota";
            this.colKwota.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "Kwota", "{0:0.00}")});
            this.colKwota.Visible = true;
            this.colKwota.VisibleIndex = 6;
            this.colKwota.Width = 36;
            // 
            // colKwotaVAT
            // 
            this.colKwotaVAT.Caption = "Kwota VAT";
            this.colKwotaVAT.FieldName = "KwotaVAT";
            this.colKwotaVAT.Name = "colKwotaVAT";
            this.colKwotaVAT.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "KwotaVAT", "{0:0.00}")});
            this.colKwotaVAT.Visible = true;
            this.colKwotaVAT.VisibleIndex = 7;
            this.colKwotaVAT.Width = 36;
            // 
            // colKwotaRazem
            // 
            this.colKwotaRazem.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.colKwotaRazem.AppearanceCell.Options.UseFont = true;
            this.colKwotaRazem.Caption = "Kwota razem";
            this.colKwotaRazem.FieldName = "KwotaRazem";
            this.colKwotaRazem.Name = "colKwotaRazem";
            this.colKwotaRazem.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "KwotaRazem", "{0:0.00}")});
            this.colKwotaRazem.Visible = true;
            this.colKwotaRazem.VisibleIndex = 8;
            this.colKwotaRazem.Width = 43;
            // 
            // colRozliczono
            // 
            this.colRozliczono.AppearanceCell.Options.UseTextOptions = true;
            this.colRozliczono.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colRozliczono.Caption = "Status";
            this.colRozliczono.FieldName = "Rozliczono";
            this.colRozliczono.Name = "colRozliczono";
            this.colRozliczono.Visible = true;
            this.colRozliczono.VisibleIndex = 9;
            this.colRozliczono.Width = 34;
            // 
            // colCzyRozliczenie
            // 
            this.colCzyRozliczenie.Caption = "Rozliczenie";
            this.colCzyRozliczenie.ColumnEdit = this.repositoryItemCheckEditRozliczenie;
            this.colCzyRozliczenie.FieldName = "CzyRozliczenie";
            this.colCzyRozliczenie.Name = "colCzyRozliczenie";
            this.colCzyRozliczenie.Visible = true;
            this.colCzyRozliczenie.VisibleIndex = 10;
            this.colCzyRozliczenie.Width = 56;
            // 
            // repositoryItemCheckEditRozliczenie
            // 
            this.repositoryItemCheckEditRozliczenie.AutoHeight = false;
            this.repositoryItemCheckEditRozliczenie.Name = "repositoryItemCheckEditRozliczenie";
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemOperacjaFinansowaList,
            this.layoutControlGroupFiltr,
            this.layoutControlItem4,
            this.layoutControlItem5,
            this.emptySpaceItem1,
            this.layoutControlItem6,
            this.layoutControlItem12});
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new System.Drawing.Size(817, 438);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItemOperacjaFinansowaList
            // 
            this.layoutControlItemOperacjaFinansowaList.Control = this.myXtraGridControlOperacjaFinansowaList;
            this.layoutControlItemOperacjaFinansowaList.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemOperacjaFinansowaList.Name = "layoutControlItemOperacjaFinansowaList";
            this.layoutControlItemOperacjaFinansowaList.Size = new System.Drawing.Size(791, 144);
            this.layoutControlItemOperacjaFinansowaList.Text = "Lista operacji finansowych";
            this.layoutControlItemOperacjaFinansowaList.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItemOperacjaFinansowaList.TextSize = new System.Drawing.Size(150, 16);
            // 
            // layoutControlGroupFiltr
            // 
            this.layoutControlGroupFiltr.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.tabbedControlGroupFiltr,
            this.layoutControlItem3,
            this.layoutControlItem7});
            this.layoutControlGroupFiltr.Location = new System.Drawing.Point(0, 184);
            this.layoutControlGroupFiltr.Name = "layoutControlGroupFiltr";
            this.layoutControlGroupFiltr.Size = new System.Drawing.Size(791, 228);
            this.layoutControlGroupFiltr.Text = "Filtr";
            // 
            // tabbedControlGroupFiltr
            // 
            this.tabbedControlGroupFiltr.Location = new System.Drawing.Point(0, 0);
            this.tabbedControlGroupFiltr.Name = "tabbedControlGroupFiltr";
            this.tabbedControlGroupFiltr.SelectedTabPage = this.layoutControlGroupFiltrOgolne;
            this.tabbedControlGroupFiltr.SelectedTabPageIndex = 0;
            this.tabbedControlGroupFiltr.Size = new System.Drawing.Size(666, 175);
            this.tabbedControlGroupFiltr.TabPages.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroupFiltrOgolne,
            this.layoutControlGroupFiltrKontrahent,
            this.layoutControlGroupStatus});
            // 
            // layoutControlGroupFiltrOgolne
            // 
            this.layoutControlGroupFiltrOgolne.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemFiltrDataOperacjiOd,
            this.layoutControlItemFiltrDataOperacjiDo,
            this.layoutControlItemFiltrDataOperacji,
            this.layoutControlItem8,
            this.layoutControlItem9,
            this.layoutControlItem10,
            this.layoutControlItemFiltrKwotaOd,
            this.layoutControlItemFiltrKwotaDo,
            this.layoutControlItem11,
            this.layoutControlItemFiltrKwotaVATDo,
            this.layoutControlItemFiltrKwotaVATOd});
            this.layoutControlGroupFiltrOgolne.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupFiltrOgolne.Name = "layoutControlGroupFiltrOgolne";
            this.layoutControlGroupFiltrOgolne.Size = new System.Drawing.Size(636, 118);
            this.layoutControlGroupFiltrOgolne.Text = "Ogólne";
            // 
            // layoutControlItemFiltrDataOperacjiOd
            // 
            this.layoutControlItemFiltrDataOperacjiOd.Control = this.dateEditFiltrDataOperacjiOd;
            this.layoutControlItemFiltrDataOperacjiOd.Location = new System.Drawing.Point(160, 34);
            this.layoutControlItemFiltrDataOperacjiOd.Name = "layoutControlItemFiltrDataOperacjiOd";
            this.layoutControlItemFiltrDataOperacjiOd.Size = new System.Drawing.Size(225, 28);
            this.layoutControlItemFiltrDataOperacjiOd.Text = "od";
            this.layoutControlItemFiltrDataOperacjiOd.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.layoutControlItemFiltrDataOperacjiOd.TextSize = new System.Drawing.Size(14, 16);
            this.layoutControlItemFiltrDataOperacjiOd.TextToControlDistance = 5;
            // 
            // layoutControlItemFiltrDataOperacjiDo
            // 
            this.layoutControlItemFiltrDataOperacjiDo.Control = this.dateEditFiltrDataOperacjiDo;
            this.layoutControlItemFiltrDataOperacjiDo.Location = new System.Drawing.Point(385, 34);
            this.layoutControlItemFiltrDataOperacjiDo.Name = "layoutControlItemFiltrDataOperacjiDo";
            this.layoutControlItemFiltrDataOperacjiDo.Size = new System.Drawing.Size(251, 28);
            this.layoutControlItemFiltrDataOperacjiDo.Text = "do";
            this.layoutControlItemFiltrDataOperacjiDo.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.layoutControlItemFiltrDataOperacjiDo.TextSize = new System.Drawing.Size(14, 16);
            this.layoutControlItemFiltrDataOperacjiDo.TextToControlDistance = 5;
            // 
            // layoutControlItemFiltrDataOperacji
            // 
            this.layoutControlItemFiltrDataOperacji.Control = this.checkEditFiltrByDataOperacji;
            this.layoutControlItemFiltrDataOperacji.Location = new System.Drawing.Point(0, 34);
            this.layoutControlItemFiltrDataOperacji.Name = "layoutControlItemFiltrDataOperacji";
            this.layoutControlItemFiltrDataOperacji.Size = new System.Drawing.Size(160, 28);
            this.layoutControlItemFiltrDataOperacji.Text = "Data operacji";
            this.layoutControlItemFiltrDataOperacji.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemFiltrDataOperacji.TextVisible = false;
            // 
            // layoutControlItem8
            // 
            this.layoutControlItem8.Control = this.checkEditFiltrByRejestrFinansowy;
            this.layoutControlItem8.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem8.Name = "layoutControlItem8";
            this.layoutControlItem8.Size = new System.Drawing.Size(160, 34);
            this.layoutControlItem8.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem8.TextVisible = false;
            // 
            // layoutControlItem9
            // 
            this.layoutControlItem9.Control = this.xtraUserControlRejestrFinansowyChooser1;
            this.layoutControlItem9.Location = new System.Drawing.Point(160, 0);
            this.layoutControlItem9.Name = "layoutControlItem9";
            this.layoutControlItem9.Size = new System.Drawing.Size(476, 34);
            this.layoutControlItem9.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem9.TextVisible = false;
            // 
            // layoutControlItem10
            // 
            this.layoutControlItem10.Control = this.checkEditFiltrByKwota;
            this.layoutControlItem10.Location = new System.Drawing.Point(0, 62);
            this.layoutControlItem10.Name = "layoutControlItem10";
            this.layoutControlItem10.Size = new System.Drawing.Size(160, 28);
            this.layoutControlItem10.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem10.TextVisible = false;
            // 
            // layoutControlItemFiltrKwotaOd
            // 
            this.layoutControlItemFiltrKwotaOd.Control = this.spinEditFiltrKwotaOd;
            this.layoutControlItemFiltrKwotaOd.Location = new System.Drawing.Point(160, 62);
            this.layoutControlItemFiltrKwotaOd.Name = "layoutControlItemFiltrKwotaOd";
            this.layoutControlItemFiltrKwotaOd.Size = new System.Drawing.Size(225, 28);
            this.layoutControlItemFiltrKwotaOd.Text = "od";
            this.layoutControlItemFiltrKwotaOd.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.layoutControlItemFiltrKwotaOd.TextSize = new System.Drawing.Size(14, 16);
            this.layoutControlItemFiltrKwotaOd.TextToControlDistance = 5;
            // 
            // layoutControlItemFiltrKwotaDo
            // 
            this.layoutControlItemFiltrKwotaDo.Control = this.spinEditFiltrKwotaDo;
            this.layoutControlItemFiltrKwotaDo.Location = new System.Drawing.Point(385, 62);
            this.layoutControlItemFiltrKwotaDo.Name = "layoutControlItemFiltrKwotaDo";
            this.layoutControlItemFiltrKwotaDo.Size = new System.Drawing.Size(251, 28);
            this.layoutControlItemFiltrKwotaDo.Text = "do";
            this.layoutControlItemFiltrKwotaDo.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.layoutControlItemFiltrKwotaDo.TextSize = new System.Drawing.Size(14, 16);
            this.layoutControlItemFiltrKwotaDo.TextToControlDistance = 5;
            // 
            // layoutControlItem11
            // 
            this.layoutControlItem11.Control = this.checkEditFiltrByKwotaVAT;
            this.layoutControlItem11.Location = new System.Drawing.Point(0, 90);
            this.layoutControlItem11.Name = "layoutControlItem11";
            this.layoutControlItem11.Size = new System.Drawing.Size(160, 28);
            this.layoutControlItem11.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem11.TextVisible = false;
            // 
            // layoutControlItemFiltrKwotaVATDo
            // 
            this.layoutControlItemFiltrKwotaVATDo.Control = this.spinEditFiltrKwotaVATDo;
            this.layoutControlItemFiltrKwotaVATDo.Location = new System.Drawing.Point(385, 90);
            this.layoutControlItemFiltrKwotaVATDo.Name = "layoutControlItemFiltrKwotaVATDo";
            this.layoutControlItemFiltrKwotaVATDo.Size = new System.Drawing.Size(251, 28);
            this.layoutControlItemFiltrKwotaVATDo.Text = "do";
            this.layoutControlItemFiltrKwotaVATDo.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.layoutControlItemFiltrKwotaVATDo.TextSize = new System.Drawing.Size(14, 16);
            this.layoutControlItemFiltrKwotaVATDo.TextToControlDistance = 5;
            // 
            // layoutControlItemFiltrKwotaVATOd
            // 
            this.layoutControlItemFiltrKwotaVATOd.Control = this.spinEditFiltrKwotaVATOd;
            this.layoutControlItemFiltrKwotaVATOd.Location = new System.Drawing.Point(160, 90);
            this.layoutControlItemFiltrKwotaVATOd.Name = "layoutControlItemFiltrKwotaVATOd";
            this.layoutControlItemFiltrKwotaVATOd.Size = new System.Drawing.Size(225, 28);
            this.layoutControlItemFiltrKwotaVATOd.Text = "od";
            this.layoutControlItemFiltrKwotaVATOd.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.layoutControlItemFiltrKwotaVATOd.TextSize = new System.Drawing.Size(14, 16);
            this.layoutControlItemFiltrKwotaVATOd.TextToControlDistance = 5;
            // 
            // layoutControlGroupFiltrKontrahent
            // 
            this.layoutControlGroupFiltrKontrahent.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.layoutControlItem2});
            this.layoutControlGroupFiltrKontrahent.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupFiltrKontrahent.Name = "layoutControlGroupFiltrKontrahent";
            this.layoutControlGroupFiltrKontrahent.Size = new System.Drawing.Size(636, 118);
            this.layoutControlGroupFiltrKontrahent.Text = "Kontrahent";
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.checkEditFiltrByKontrahent;
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(102, 118);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.xtraUserControlKontrahentChooser1;
            this.layoutControlItem2.Location = new System.Drawing.Point(102, 0);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(534, 118);
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextVisible = false;
            // 
            // layoutControlGroupStatus
            // 
            this.layoutControlGroupStatus.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem14,
            this.layoutControlItem15,
            this.emptySpaceItem2});
            this.layoutControlGroupStatus.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupStatus.Name = "layoutControlGroupStatus";
            this.layoutControlGroupStatus.Size = new System.Drawing.Size(636, 118);
            this.layoutControlGroupStatus.Text = "Status";
            // 
            // layoutControlItem14
            // 
            this.layoutControlItem14.Control = this.checkEditFiltrByRozliczono;
            this.layoutControlItem14.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem14.Name = "layoutControlItem14";
            this.layoutControlItem14.Size = new System.Drawing.Size(142, 26);
            this.layoutControlItem14.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem14.TextVisible = false;
            // 
            // layoutControlItem15
            // 
            this.layoutControlItem15.Control = this.checkedListBoxControlFiltrRozliczono;
            this.layoutControlItem15.Location = new System.Drawing.Point(142, 0);
            this.layoutControlItem15.Name = "layoutControlItem15";
            this.layoutControlItem15.Size = new System.Drawing.Size(494, 118);
            this.layoutControlItem15.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem15.TextVisible = false;
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            this.emptySpaceItem2.Location = new System.Drawing.Point(0, 26);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(142, 92);
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.simpleButtonClear;
            this.layoutControlItem3.Location = new System.Drawing.Point(666, 0);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(95, 33);
            this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem3.TextVisible = false;
            // 
            // layoutControlItem7
            // 
            this.layoutControlItem7.Control = this.simpleButtonSearch;
            this.layoutControlItem7.Location = new System.Drawing.Point(666, 33);
            this.layoutControlItem7.Name = "layoutControlItem7";
            this.layoutControlItem7.Size = new System.Drawing.Size(95, 142);
            this.layoutControlItem7.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem7.TextVisible = false;
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.dropDownButtonAdd;
            this.layoutControlItem4.Location = new System.Drawing.Point(0, 144);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(123, 40);
            this.layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem4.TextVisible = false;
            // 
            // layoutControlItem5
            // 
            this.layoutControlItem5.Control = this.simpleButtonDelete;
            this.layoutControlItem5.Location = new System.Drawing.Point(123, 144);
            this.layoutControlItem5.Name = "layoutControlItem5";
            this.layoutControlItem5.Size = new System.Drawing.Size(111, 40);
            this.layoutControlItem5.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem5.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(393, 144);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(206, 40);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem6
            // 
            this.layoutControlItem6.Control = this.simpleButtonShow;
            this.layoutControlItem6.Location = new System.Drawing.Point(599, 144);
            this.layoutControlItem6.Name = "layoutControlItem6";
            this.layoutControlItem6.Size = new System.Drawing.Size(192, 40);
            this.layoutControlItem6.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem6.TextVisible = false;
            // 
            // layoutControlItem12
            // 
            this.layoutControlItem12.Control = this.dropDownButtonActions;
            this.layoutControlItem12.Location = new System.Drawing.Point(234, 144);
            this.layoutControlItem12.Name = "layoutControlItem12";
            this.layoutControlItem12.Size = new System.Drawing.Size(159, 40);
            this.layoutControlItem12.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem12.TextVisible = false;
            // 
            // backgroundWorkerImportOperacji
            // 
            this.backgroundWorkerImportOperacji.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerImportOperacji_DoWork);
            this.backgroundWorkerImportOperacji.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerImportOperacji_RunWorkerCompleted);
            // 
            // backgroundWorkerIdentyfikacjaKontrahentow
            // 
            this.backgroundWorkerIdentyfikacjaKontrahentow.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerIdentyfikacjaKontrahentow_DoWork);
            this.backgroundWorkerIdentyfikacjaKontrahentow.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerIdentyfikacjaKontrahentow_RunWorkerCompleted);
            // 
            // XtraUserControlOperacjaFinansowaList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControlMain);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "XtraUserControlOperacjaFinansowaList";
            this.Size = new System.Drawing.Size(817, 438);
            this.Load += new System.EventHandler(this.XtraUserControlOperacjaFinansowaList_Load);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).EndInit();
            this.layoutControlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkedListBoxControlFiltrRozliczono)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditFiltrByRozliczono.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuActions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditFiltrKwotaVATOd.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditFiltrKwotaVATDo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditFiltrByKwotaVAT.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditFiltrKwotaDo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditFiltrKwotaOd.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditFiltrByKwota.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditFiltrByRejestrFinansowy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditFiltrByKontrahent.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuAdd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFiltrDataOperacjiOd.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFiltrDataOperacjiOd.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFiltrDataOperacjiDo.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFiltrDataOperacjiDo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditFiltrByDataOperacji.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.myXtraGridControlOperacjaFinansowaList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceOperacjaFinansowaList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewOperacjaFinansowaList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditRozliczenie)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemOperacjaFinansowaList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupFiltr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedControlGroupFiltr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupFiltrOgolne)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemFiltrDataOperacjiOd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemFiltrDataOperacjiDo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemFiltrDataOperacji)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemFiltrKwotaOd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemFiltrKwotaDo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemFiltrKwotaVATDo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemFiltrKwotaVATOd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupFiltrKontrahent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
