/*
 * Lists income ledger entries in a read-only grid, filtered by period, by chosen contractor and by
 * contractor name, and runs the actions on them: add, view, clone, delete, renumber, print, export
 * and filling in KSeF numbers. On load, InitControls sets the date filter to the current month and
 * then DoSearch queries the repository and hands the list to LoadData. LoadData keeps the list in
 * _data and binds it to the grid. Every action that changes records, and that reports OK or
 * confirms, ends in RefreshData, which reruns the query with the current filter values. The
 * focused row (Item) and the checkbox selection (SelectedItems) are read separately, so actions
 * differ in which of the two they use.
 */
using dorvaRel.ORM;
using dorvaRel.ORM.Models.EwidencjaPrzychodow;
using dorvaRel.ORM.Models.JPK;
using dorvaRel.ORM.Models.Kontrahenci;
using dorvaRel.ORM.Repositories;
using IReport;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using System.Globalization;
using dorvaRel.Configuration;

namespace dorvaRel.UI.ERP.EwidencjaPrzychodow
{
    /// <summary>
    /// The grid control receives this instance as its IMenuStripActionsOwner, and public members
    /// such as Item, SelectedItems, LoadData, RefreshData, AddItem, ShowItem and DeleteItem are the
    /// control's surface for callers.
    /// </summary>
    public class XtraUserControlEwPrzychodowList : MyXtraUserControl, IMenuStripActions
    {
        /// <summary>
        /// Last list passed to LoadData; null until the first search. ItemsIds and all print
        /// handlers read it, not the grid's filtered or selected rows.
        /// </summary>
        List<ZapisKsiegowyEwPrzychodowList> _data;

        public XtraUserControlEwPrzychodowList()
        {
            InitializeComponent();
            // Has to come after InitializeComponent, because the grid instance is created there.
            myXtraGridControlEwPrzychodowList.IMenuStripActionsOwner = this;
        }

        /// <summary>
        /// The order matters: InitControls writes the default dates before DoSearch reads them, so
        /// the first query covers the current month. In designer mode nothing runs, so no
        /// configuration or repository access happens there.
        /// </summary>
        private void XtraUserControlEwPrzychodowList_Load(object sender, EventArgs e)
        {
            if (!dorvaRelUI.IsDesignMode)
            {
                FillSlowniki();
                
                InitControls();

                DoSearch();
            }
        }

        /// <summary>
        /// Both items are created in InitGridControl on the grid's Load and stay null until then;
        /// ContextMenuStrip_Opening dereferences the renumber item.
        /// </summary>
        private ToolStripMenuItem _contextMenuRenumerujLPs;
        private ToolStripMenuItem _contextMenuKlonujZapisKsigowy;

        /// <summary>
        /// This is the grid's own Load event, separate from the control's Load. Context menu wiring
        /// happens here rather than in the constructor.
        /// </summary>
        private void myXtraGridControlEwPrzychodowList_Load(object sender, EventArgs e)
        {
            if (!dorvaRelUI.IsDesignMode)
            {
                InitGridControl();
            }
        }

        /// <summary>
        /// Hooks the context menu's Opening event and the row counter, then adds the renumber and
        /// clone items through EnhanceContextMenu. The lambdas ignore the sender and simply call
        /// the public methods.
        /// </summary>
        private void InitGridControl()
        {
            gridViewEwPrzychodowList.GridControl.ContextMenuStrip.Opening += new CancelEventHandler(this.ContextMenuStrip_Opening);
            //dodatkowa obsługa wyświetlania licznika wierszy
            gridViewEwPrzychodowList.RowCountChanged += GridViewEwPrzychodowList_RowCountChanged;
            _contextMenuRenumerujLPs =
                myXtraGridControlEwPrzychodowList.EnhanceContextMenu($"Renumeruj kolejne zapisy", (sender, e) => RenumerujLPs(), null);

            _contextMenuKlonujZapisKsigowy =
                myXtraGridControlEwPrzychodowList.EnhanceContextMenu($"Klonuj zapis księgowy", (sender, e) => KlonujZapisKsiegowy(), null);
        }

        private void GridViewEwPrzychodowList_RowCountChanged(object sender, EventArgs e)
        {
            // Shows two counts: rows the view currently displays and items in the binding source.
            // For example, 120 loaded entries narrowed by the grid's own filter to 15 read "Liczba
            // pozycji: 15 (120)".
            layoutControlItemSearchButton.Text = string.Format("Liczba pozycji: {0} ({1})", gridViewEwPrzychodowList.DataRowCount, zapisKsiegowyEwPrzychodowListBindingSource.Count);
        }

        private void FillSlowniki()
        {
        }

        /// <summary>
        /// Delete and Show start disabled; gridViewEwPrzychodowList_FocusedRowChanged enables them
        /// once a data row gets focus.
        /// </summary>
        private void InitControls()
        {
            SetDefaults();
            
            simpleButtonDelete.Enabled = simpleButtonShow.Enabled = false;

            // The chooser here only picks a filter value, so its add and show buttons are hidden;
            // this overrides the ShowButtonShown = true set in InitializeComponent.
            xtraUserControlKontrahentChooser1.AddButtonShown = false;
            xtraUserControlKontrahentChooser1.ShowButtonShown = false;

            // The KSeF submenu under "Polecenia" is shown only when the configuration flag is on;
            // the flag is read once, at load.
            if (ConfigurationManager.Instance.KSeFSettings.WlaczObslugeKSeF)
            {
                barSubItemKSeF.Visibility = BarItemVisibility.Always;
            }
            else
            {
                barSubItemKSeF.Visibility = BarItemVisibility.Never;
            }
        }
        /// <summary>
        /// Sets the range from the first to the last day of today's month; DaysInMonth supplies 28,
        /// 29, 30 or 31, so a 30-day month gives day 1 to day 30. Both values are midnight, because
        /// they are built from DateTime.Today.
        /// </summary>
        private void SetDefaults()
        {
            DateTime dzisiaj = DateTime.Today;
            dateEditFilterDateSince.EditValue = new DateTime(dzisiaj.Year, dzisiaj.Month, 1);
            dateEditFilterDateTo.EditValue = new DateTime(dzisiaj.Year, dzisiaj.Month, DateTime.DaysInMonth(dzisiaj.Year, dzisiaj.Month));
        }

        /// <summary>
        /// Renumbering starts after the focused row, so its item is shown only when Item is not
        /// null; the clone item's visibility is not changed here, and KlonujZapisKsiegowy checks
        /// Item itself.
        /// </summary>
        private void ContextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            if (Item != null)
            {
                _contextMenuRenumerujLPs.Visible = true;
            }
            else
            {
                _contextMenuRenumerujLPs.Visible = false;
            }
        }

        /// <summary>
        /// The wait cursor is reset in finally, even when the repository throws; the exception
        /// itself still reaches the caller.
        /// </summary>
        private void DoSearch()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                var data = GetDataFromDatabase();
                LoadData(data);
            }
            finally
            {
                Cursor.Current = Cursors.Arrow;
            }
        }

        /// <summary>
        /// Each filter goes to the repository as a checkbox flag plus its value, and the repository
        /// decides how to combine them. The contractor id is null when nothing is chosen, and the
        /// name text is never passed as null.
        /// </summary>
        List<ZapisKsiegowyEwPrzychodowList> GetDataFromDatabase()
        {
            var _model = xtraUserControlKontrahentChooser1.SelectedItem;

            return dorvaRelRepository.Instance.EwidencjaPrzychodow.GetEwPrzychodowListByParams(checkEditByDate.Checked, (DateTime?)dateEditFilterDateSince.EditValue, (DateTime?)dateEditFilterDateTo.EditValue, checkEditByKontrahent.Checked, _model?.Id, checkEditByKontrahentNazwa.Checked, textEditKontrahentNazwa.Text ?? "");
        }

        /// <summary>
        /// The focused row cast to the list entity; null when nothing is focused or when the focus
        /// is on a row that is not a data row.
        /// </summary>
        public ZapisKsiegowyEwPrzychodowList Item
        {
            get { return gridViewEwPrzychodowList.GetFocusedRow() as ZapisKsiegowyEwPrzychodowList; }
        }

        /// <summary>
        /// Ids of every entry in the last loaded list, regardless of grid sorting, grid filtering
        /// or selection.
        /// </summary>
        public Int32[] ItemsIds
        {
            get
            {
                return _data.Select(s => s.Id).ToArray();
            }
        }

        /// <summary>
        /// Builds a new list on each call from the checkbox-selected row handles, skipping handles
        /// that are not data rows. The result follows the selection order the view reports.
        /// </summary>
        public List<ZapisKsiegowyEwPrzychodowList> SelectedItems
        {
            get
            {
                List<ZapisKsiegowyEwPrzychodowList> listSelected = new List<ZapisKsiegowyEwPrzychodowList>();

                foreach (int idx in gridViewEwPrzychodowList.GetSelectedRows())
                {
                    if (gridViewEwPrzychodowList.IsDataRow(idx))
                    {
                        listSelected.Add((ZapisKsiegowyEwPrzychodowList)gridViewEwPrzychodowList.GetRow(idx));
                    }
                }

                return listSelected;
            }
        }

        /// <summary>
        /// Replaces both the kept list and the binding source's data source, so later reads of
        /// _data match what the grid shows.
        /// </summary>
        public void LoadData(List<ZapisKsiegowyEwPrzychodowList> data)
        {
            _data = data;
            zapisKsiegowyEwPrzychodowListBindingSource.DataSource = _data;
        }

        public void RefreshData()
        {
            DoSearch();
        }

        private void simpleButtonShow_Click(object sender, EventArgs e)
        {
            ShowItem(true);
        }

        /// <summary>
        /// Reloads the full record by Id instead of using the list row, so the dialog shows the
        /// current database state. The list is refreshed only when the dialog returns OK.
        /// </summary>
        public void ShowItem(bool readOnly)
        {
            if (Item != null)
            {
                using (XtraFormEwPrzychodowDetails frm = new XtraFormEwPrzychodowDetails())
                {
                    frm.SetReadOnly(readOnly);

                    ZapisKsiegowyEwPrzychodowDetails _model = dorvaRelRepository.Instance.EwidencjaPrzychodow.GetZapisKsiegowyEwPrzychodowById(Item.Id);

                    frm.XtraUserControlEwPrzychodowDetails.LoadData(_model);

                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        RefreshData();
                    }
                }
            }
        }

        private void simpleButtonAdd_Click(object sender, EventArgs e)
        {
            AddItem();
        }

        /// <summary>
        /// The dialog starts without any LoadData call; only an OK result triggers a new search.
        /// </summary>
        public void AddItem()
        {
            using (XtraFormEwPrzychodowDetails frm = new XtraFormEwPrzychodowDetails())
            {
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    RefreshData();
                }
            }
        }

        /// <summary>
        /// Requires exactly one checked row; focus alone does not count. Zero or two checked rows
        /// show the warning and delete nothing.
        /// </summary>
        private void simpleButtonDelete_Click(object sender, EventArgs e)
        {
            if (SelectedItems.Select(s => s.Id).ToArray().Length != 1)
            {
                XtraMessageBox.Show("Zaznacz dokładnie jeden rekord, który chcesz usunąć.", dorvaRelUI.MainFormAppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            
            UsunDokument(SelectedItems[0]);
        }

        /// <summary>
        /// Unlike the delete button, this path uses the focused row, not the checkbox selection.
        /// </summary>
        public void DeleteItem()
        {
            UsunDokument(Item);
        }

        /// <summary>
        /// A null item is ignored. The question names the entry's Lp and defaults to No (Button2),
        /// so pressing Enter does not delete. The record is removed by Id, then the grid is
        /// reloaded.
        /// </summary>
        private void UsunDokument(ZapisKsiegowyEwPrzychodowList item)
        {
            if (item != null)
            {
                if (XtraMessageBox.Show(string.Format("Czy na pewno chcesz usunąć wybrany zapis ewidencji - pozycja '{0}'?", item.Lp), dorvaRelUI.MainFormAppName, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    dorvaRelRepository.Instance.EwidencjaPrzychodow.DeleteZapisKsiegowyEwPrzychodowById(item.Id);

                    RefreshData();
                }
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

        /// <summary>
        /// Empties both dates, the chosen contractor and the bound rows without querying. The
        /// filter checkboxes and the name text keep their state, so the next search sends null
        /// dates with whatever flags are still set.
        /// </summary>
        private void DoClear()
        {
            dateEditFilterDateTo.EditValue = dateEditFilterDateSince.EditValue = null;
            xtraUserControlKontrahentChooser1.ClearData();

            zapisKsiegowyEwPrzychodowListBindingSource.Clear();
        }

        /// <summary>
        /// Show, delete and print follow whether the focused handle is a data row; Add and Export
        /// stay enabled either way.
        /// </summary>
        private void gridViewEwPrzychodowList_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            if (gridViewEwPrzychodowList.IsDataRow(e.FocusedRowHandle))
            {
                simpleButtonDelete.Enabled = simpleButtonShow.Enabled = dropDownButtonWydruk.Enabled = true;
            }
            else
            {
                simpleButtonDelete.Enabled = simpleButtonShow.Enabled = dropDownButtonWydruk.Enabled = false;
            }
        }

        /// <summary>
        /// Without a registered licence the handler stops after the notice. Otherwise it fills only
        /// the header's date range from the filter editors, passes it to the export dialog with the
        /// configured entity, and ignores the dialog result.
        /// </summary>
        private void simpleButtonExport_Click(object sender, EventArgs e)
        {
            if (!ConfigurationManager.Instance.LicenseSettings.IsRegisteredVersion)
            {
                //wysłanie informacji o braku możliwości eksportu metodą JPK
                ErrorSink.Instance.ShowOnlyForRegistredUsers();
                return;
            }
            
            using (var frm = new XtraFormEwPrzychodowExport())
            {
                var _podmiot = AppConfiguration.Instance.PodmiotJPK;

                EWP _data = new EWP();

                try
                {
                    Cursor.Current = Cursors.WaitCursor;

                    _data.Naglowek.DataOd = dateEditFilterDateSince.DateTime;
                    _data.Naglowek.DataDo = dateEditFilterDateTo.DateTime;
                }
                finally
                {
                    Cursor.Current = Cursors.Arrow;
                }
                
                frm.XtraUserControlEwPrzychodowExport.LoadData(_data, _podmiot);

                frm.ShowDialog();
            }
        }

        /// <summary>
        /// Loads the full record of the focused row, calls SetNew on that model before the form
        /// receives it, and reloads the list only when the dialog returns OK.
        /// </summary>
        public void KlonujZapisKsiegowy()
        {
            if (Item != null)
            {
                using (XtraFormEwPrzychodowDetails frm = new XtraFormEwPrzychodowDetails())
                {
                    ZapisKsiegowyEwPrzychodowDetails _model = dorvaRelRepository.Instance.EwidencjaPrzychodow.GetZapisKsiegowyEwPrzychodowById(Item.Id);

                    _model.SetNew();

                    frm.XtraUserControlEwPrzychodowDetails.LoadData(_model);

                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        RefreshData();
                    }
                }
            }
        }

        /// <summary>
        /// Takes lpStart as the focused entry's Lp plus one. After confirmation it collects, in the
        /// grid's current display order (sorted by Lp ascending unless the user changes it), the
        /// ids of all rows below the focus. Both go to the repository. For example, focus on Lp 7
        /// with rows of id 40, 41 and 42 below gives RenumerujLPs([40, 41, 42], 8). With the focus
        /// on the last row, an empty array is sent.
        /// </summary>
        public void RenumerujLPs()
        {
            if (Item != null)
            {
                Int32 lpStart = Item.Lp + 1;

                var result = XtraMessageBox.Show($"Czy na pewno chcesz dokonać renumeracji kolejnych zapisów zaczynając od numeru {lpStart}?", dorvaRelUI.MainFormAppName, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);

                if (result == DialogResult.Yes)
                {
                    List<Int32> iids = new List<Int32>();

                    // Read after the dialog closes; the focused row handle at that moment decides
                    // where the collection starts.
                    Int32 focusRow = this.gridViewEwPrzychodowList.FocusedRowHandle;

                    if (gridViewEwPrzychodowList.IsDataRow(focusRow))
                    {
                        // Without grouping, data row handles run from 0 to DataRowCount - 1 in
                        // display order, so this loop walks every row below the focused one.
                        for (Int32 i = focusRow + 1; i < gridViewEwPrzychodowList.DataRowCount; i++)
                        {
                            if (gridViewEwPrzychodowList.IsDataRow(i))
                            {
                                ZapisKsiegowyEwPrzychodowList row = gridViewEwPrzychodowList.GetRow(i) as ZapisKsiegowyEwPrzychodowList;

                                if (row != null)
                                {
                                    iids.Add(row.Id);
                                }
                            }
                        }
                    }

                    dorvaRelRepository.Instance.EwidencjaPrzychodow.RenumerujLPs(iids.ToArray(), lpStart);

                    RefreshData();
                }
            }
        }
        /// <summary>
        /// All four print handlers differ only in report type. Each names the document with today's
        /// date as yyyyMMdd in the invariant culture, wraps the whole last loaded list (not the
        /// selection), loads it into the report and opens the preview.
        /// </summary>
        private void barButtonItemPrintEwidencjaPrzychodow2026_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var rtype = typeof(dorvaRel.Reports.XtraReportEwPrzychodow2026);

            var rep = IReport.ReportHelper.CreateFromReportType(rtype, "");
            rep.DocumentName = string.Format("EwidencjaPrzychodow_" + DateTime.Today.ToString("yyyyMMdd", CultureInfo.InvariantCulture));

            ORM.Models.Reports.ReportEwPrzychodow _data = new ORM.Models.Reports.ReportEwPrzychodow
            {
                Details = this._data,
            };

            rep.Report.LoadData(_data);

            dorvaRel.XtraFormReportPreview.OpenForm(rep);
        }
        /// <summary>
        /// Same steps as the other print handlers, using the 2022 report type.
        /// </summary>
        private void barButtonItemPrintEwidencjaPrzychodow2022_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var rtype = typeof(dorvaRel.Reports.XtraReportEwPrzychodow2022);

            var rep = IReport.ReportHelper.CreateFromReportType(rtype, "");
            rep.DocumentName = string.Format("EwidencjaPrzychodow_" + DateTime.Today.ToString("yyyyMMdd", CultureInfo.InvariantCulture));

            ORM.Models.Reports.ReportEwPrzychodow _data = new ORM.Models.Reports.ReportEwPrzychodow
            {
                Details = this._data,
            };

            rep.Report.LoadData(_data);

            dorvaRel.XtraFormReportPreview.OpenForm(rep);
        }
        /// <summary>
        /// Same steps as the other print handlers, using the 2021 report type.
        /// </summary>
        private void barButtonItemPrintEwidencjaPrzychodow2021_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var rtype = typeof(dorvaRel.Reports.XtraReportEwPrzychodow2021);

            var rep = IReport.ReportHelper.CreateFromReportType(rtype, "");
            rep.DocumentName = string.Format("EwidencjaPrzychodow_" + DateTime.Today.ToString("yyyyMMdd", CultureInfo.InvariantCulture));

            ORM.Models.Reports.ReportEwPrzychodow _data = new ORM.Models.Reports.ReportEwPrzychodow
            {
                Details = this._data,
            };

            rep.Report.LoadData(_data);

            dorvaRel.XtraFormReportPreview.OpenForm(rep);
        }
        /// <summary>
        /// Its menu item is created with Visibility Never, so the popup does not show it.
        /// </summary>
        private void barButtonItemPrintEwidencjaPrzychodow_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var rtype = typeof(dorvaRel.Reports.XtraReportEwPrzychodow);

            var rep = IReport.ReportHelper.CreateFromReportType(rtype, "");
            rep.DocumentName = string.Format("EwidencjaPrzychodow_" + DateTime.Today.ToString("yyyyMMdd", CultureInfo.InvariantCulture));

            ORM.Models.Reports.ReportEwPrzychodow _data = new ORM.Models.Reports.ReportEwPrzychodow
            {
                Details = this._data,
            };

            rep.Report.LoadData(_data);

            dorvaRel.XtraFormReportPreview.OpenForm(rep);
        }
        /// <summary>
        /// A click on the button body opens the same popup as its arrow.
        /// </summary>
        private void dropDownButtonWydruk_Click(object sender, EventArgs e)
        {
            dropDownButtonWydruk.ShowDropDown();
        }
        private void dropDownButtonActions_Click(object sender, EventArgs e)
        {
            dropDownButtonActions.ShowDropDown();
        }

        /// <summary>
        /// Requires a focused row, but sends the ids of the checkbox-selected rows; with nothing
        /// checked, an empty array goes to the repository. The grid is not reloaded here, so new
        /// numbers appear after the next search.
        /// </summary>
        private void barButtonItemKSeFUzupelnijNumeryKSeF_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (Item != null)
            {
                dorvaRelRepository.Instance.EwidencjaPrzychodow.UzupelnijNumeryKSeF(SelectedItems.Select(s => s.Id).ToArray());
            }
        }

        /// <summary>
        /// The components container disposes what was registered with it: the popup menus, the bar
        /// manager and the binding source.
        /// </summary>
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
        /// Creates every control and attaches all button, menu and Load handlers, so the
        /// constructor must run it first. The grid is read-only, sorts by Lp ascending, uses
        /// checkbox multi-select, and sums each income column in the footer formatted as N2. The
        /// period and contractor checkboxes start checked.
        /// </summary>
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
            this.barButtonItemPrintEwidencjaPrzychodow = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemPrintEwidencjaPrzychodow2021 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemPrintEwidencjaPrzychodow2022 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemPrintEwidencjaPrzychodow2026 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.checkEditByKontrahentNazwa = new DevExpress.XtraEditors.CheckEdit();
            this.textEditKontrahentNazwa = new DevExpress.XtraEditors.TextEdit();
            this.dropDownButtonWydruk = new DevExpress.XtraEditors.DropDownButton();
            this.popupMenuPrint = new DevExpress.XtraBars.PopupMenu(this.components);
            this.checkEditByDate = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditByKontrahent = new DevExpress.XtraEditors.CheckEdit();
            this.simpleButtonExport = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonClear = new DevExpress.XtraEditors.SimpleButton();
            this.xtraUserControlKontrahentChooser1 = new dorvaRel.UI.ERP.Kontrahenci.XtraUserControlKontrahentChooser();
            this.simpleButtonSearch = new DevExpress.XtraEditors.SimpleButton();
            this.dateEditFilterDateTo = new DevExpress.XtraEditors.DateEdit();
            this.dateEditFilterDateSince = new DevExpress.XtraEditors.DateEdit();
            this.simpleButtonShow = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonAdd = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonDelete = new DevExpress.XtraEditors.SimpleButton();
            this.myXtraGridControlEwPrzychodowList = new MyXtraGridControl();
            this.zapisKsiegowyEwPrzychodowListBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.gridViewEwPrzychodowList = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colLp = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDataZdarzenia = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDataZapisu = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNumerDowoduKsiegowego = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colKontrahentNazwa = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemMemoEditMultiline = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            this.colKontrahentAdres = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOpis = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPrzychodOgolem = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPrzychodStawka20_00 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPrzychodStawka17_00 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPrzychodStawka15_00 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPrzychodStawka14_00 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPrzychodStawka12_50 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPrzychodStawka12_00 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPrzychodStawka10_00 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPrzychodStawka8_50 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPrzychodStawka5_50 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPrzychodStawka3_00 = new DevExpress.XtraGrid.Columns.GridColumn();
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
            this.layoutControlItemByKontrahent = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemByOkres = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemKontrahentNazwa = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemByKontrahentNazwa = new DevExpress.XtraLayout.LayoutControlItem();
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
            ((System.ComponentModel.ISupportInitialize)(this.checkEditByDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditByKontrahent.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFilterDateTo.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFilterDateTo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFilterDateSince.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFilterDateSince.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.myXtraGridControlEwPrzychodowList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.zapisKsiegowyEwPrzychodowListBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewEwPrzychodowList)).BeginInit();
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
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemByKontrahent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemByOkres)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemKontrahentNazwa)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemByKontrahentNazwa)).BeginInit();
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
            this.layoutControlMain.Controls.Add(this.dropDownButtonWydruk);
            this.layoutControlMain.Controls.Add(this.checkEditByDate);
            this.layoutControlMain.Controls.Add(this.checkEditByKontrahent);
            this.layoutControlMain.Controls.Add(this.simpleButtonExport);
            this.layoutControlMain.Controls.Add(this.simpleButtonClear);
            this.layoutControlMain.Controls.Add(this.xtraUserControlKontrahentChooser1);
            this.layoutControlMain.Controls.Add(this.simpleButtonSearch);
            this.layoutControlMain.Controls.Add(this.dateEditFilterDateTo);
            this.layoutControlMain.Controls.Add(this.dateEditFilterDateSince);
            this.layoutControlMain.Controls.Add(this.simpleButtonShow);
            this.layoutControlMain.Controls.Add(this.simpleButtonAdd);
            this.layoutControlMain.Controls.Add(this.simpleButtonDelete);
            this.layoutControlMain.Controls.Add(this.myXtraGridControlEwPrzychodowList);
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
            this.dropDownButtonActions.Size = new System.Drawing.Size(154, 34);
            this.dropDownButtonActions.StyleController = this.layoutControlMain;
            this.dropDownButtonActions.TabIndex = 20;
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
            this.barSubItemKSeF.Id = 4;
            this.barSubItemKSeF.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemKSeFUzupelnijNumeryKSeF)});
            this.barSubItemKSeF.Name = "barSubItemKSeF";
            // 
            // barButtonItemKSeFUzupelnijNumeryKSeF
            // 
            this.barButtonItemKSeFUzupelnijNumeryKSeF.Caption = "Uzupełnij numery KSeF na podstawie powiązanego dokumentu";
            this.barButtonItemKSeFUzupelnijNumeryKSeF.Id = 6;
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
            this.barButtonItemPrintEwidencjaPrzychodow,
            this.barButtonItemPrintEwidencjaPrzychodow2021,
            this.barButtonItemPrintEwidencjaPrzychodow2022,
            this.barButtonItemPrintEwidencjaPrzychodow2026,
            this.barSubItemKSeF,
            this.barButtonItem1,
            this.barButtonItemKSeFUzupelnijNumeryKSeF});
            this.barManager1.MaxItemId = 7;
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
            // barButtonItemPrintEwidencjaPrzychodow
            // 
            this.barButtonItemPrintEwidencjaPrzychodow.Caption = "Ewidencja przychodów";
            this.barButtonItemPrintEwidencjaPrzychodow.Id = 0;
            this.barButtonItemPrintEwidencjaPrzychodow.Name = "barButtonItemPrintEwidencjaPrzychodow";
            this.barButtonItemPrintEwidencjaPrzychodow.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.barButtonItemPrintEwidencjaPrzychodow.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemPrintEwidencjaPrzychodow_ItemClick);
            // 
            // barButtonItemPrintEwidencjaPrzychodow2021
            // 
            this.barButtonItemPrintEwidencjaPrzychodow2021.Caption = "Ewidencja przychodów (2021)";
            this.barButtonItemPrintEwidencjaPrzychodow2021.Id = 1;
            this.barButtonItemPrintEwidencjaPrzychodow2021.Name = "barButtonItemPrintEwidencjaPrzychodow2021";
            this.barButtonItemPrintEwidencjaPrzychodow2021.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemPrintEwidencjaPrzychodow2021_ItemClick);
            // 
            // barButtonItemPrintEwidencjaPrzychodow2022
            // 
            this.barButtonItemPrintEwidencjaPrzychodow2022.Caption = "Ewidencja przychodów (2022)";
            this.barButtonItemPrintEwidencjaPrzychodow2022.Id = 2;
            this.barButtonItemPrintEwidencjaPrzychodow2022.Name = "barButtonItemPrintEwidencjaPrzychodow2022";
            this.barButtonItemPrintEwidencjaPrzychodow2022.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemPrintEwidencjaPrzychodow2022_ItemClick);
            // 
            // barButtonItemPrintEwidencjaPrzychodow2026
            // 
            this.barButtonItemPrintEwidencjaPrzychodow2026.Caption = "Ewidencja przychodów (2026)";
            this.barButtonItemPrintEwidencjaPrzychodow2026.Id = 3;
            this.barButtonItemPrintEwidencjaPrzychodow2026.Name = "barButtonItemPrintEwidencjaPrzychodow2026";
            this.barButtonItemPrintEwidencjaPrzychodow2026.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemPrintEwidencjaPrzychodow2026_ItemClick);
            // 
            // barButtonItem1
            // 
            this.barButtonItem1.Caption = "barButtonItem1";
            this.barButtonItem1.Id = 5;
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
            this.textEditKontrahentNazwa.Size = new System.Drawing.Size(561, 22);
            this.textEditKontrahentNazwa.StyleController = this.layoutControlMain;
            this.textEditKontrahentNazwa.TabIndex = 18;
            // 
            // dropDownButtonWydruk
            // 
            this.dropDownButtonWydruk.DropDownControl = this.popupMenuPrint;
            this.dropDownButtonWydruk.ImageOptions.Image = global::dorvaRel.UI.ERP.Properties.Resources.btn_print;
            this.dropDownButtonWydruk.Location = new System.Drawing.Point(679, 502);
            this.dropDownButtonWydruk.Name = "dropDownButtonWydruk";
            this.dropDownButtonWydruk.Size = new System.Drawing.Size(116, 34);
            this.dropDownButtonWydruk.StyleController = this.layoutControlMain;
            this.dropDownButtonWydruk.TabIndex = 17;
            this.dropDownButtonWydruk.Text = "Wydruk";
            this.dropDownButtonWydruk.Click += new System.EventHandler(this.dropDownButtonWydruk_Click);
            // 
            // popupMenuPrint
            // 
            this.popupMenuPrint.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemPrintEwidencjaPrzychodow),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemPrintEwidencjaPrzychodow2021),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemPrintEwidencjaPrzychodow2022),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemPrintEwidencjaPrzychodow2026)});
            this.popupMenuPrint.Manager = this.barManager1;
            this.popupMenuPrint.Name = "popupMenuPrint";
            // 
            // checkEditByDate
            // 
            this.checkEditByDate.EditValue = true;
            this.checkEditByDate.Location = new System.Drawing.Point(31, 580);
            this.checkEditByDate.Name = "checkEditByDate";
            this.checkEditByDate.Properties.Caption = "Okres";
            this.checkEditByDate.Size = new System.Drawing.Size(135, 20);
            this.checkEditByDate.StyleController = this.layoutControlMain;
            this.checkEditByDate.TabIndex = 16;
            // 
            // checkEditByKontrahent
            // 
            this.checkEditByKontrahent.EditValue = true;
            this.checkEditByKontrahent.Location = new System.Drawing.Point(31, 606);
            this.checkEditByKontrahent.Name = "checkEditByKontrahent";
            this.checkEditByKontrahent.Properties.Caption = "Kontrahent";
            this.checkEditByKontrahent.Size = new System.Drawing.Size(135, 20);
            this.checkEditByKontrahent.StyleController = this.layoutControlMain;
            this.checkEditByKontrahent.TabIndex = 15;
            // 
            // simpleButtonExport
            // 
            this.simpleButtonExport.ImageOptions.Image = global::dorvaRel.UI.ERP.Properties.Resources.btn_export;
            this.simpleButtonExport.Location = new System.Drawing.Point(556, 502);
            this.simpleButtonExport.Name = "simpleButtonExport";
            this.simpleButtonExport.Size = new System.Drawing.Size(117, 34);
            this.simpleButtonExport.StyleController = this.layoutControlMain;
            this.simpleButtonExport.TabIndex = 14;
            this.simpleButtonExport.Text = "Eksport";
            this.simpleButtonExport.Click += new System.EventHandler(this.simpleButtonExport_Click);
            // 
            // simpleButtonClear
            // 
            this.simpleButtonClear.Location = new System.Drawing.Point(749, 580);
            this.simpleButtonClear.Name = "simpleButtonClear";
            this.simpleButtonClear.Size = new System.Drawing.Size(220, 27);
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
            this.xtraUserControlKontrahentChooser1.Size = new System.Drawing.Size(561, 33);
            this.xtraUserControlKontrahentChooser1.TabIndex = 11;
            // 
            // simpleButtonSearch
            // 
            this.simpleButtonSearch.Location = new System.Drawing.Point(749, 613);
            this.simpleButtonSearch.Name = "simpleButtonSearch";
            this.simpleButtonSearch.Size = new System.Drawing.Size(220, 27);
            this.simpleButtonSearch.StyleController = this.layoutControlMain;
            this.simpleButtonSearch.TabIndex = 10;
            this.simpleButtonSearch.Text = "Szukaj";
            this.simpleButtonSearch.Click += new System.EventHandler(this.simpleButtonSearch_Click);
            // 
            // dateEditFilterDateTo
            // 
            this.dateEditFilterDateTo.EditValue = null;
            this.dateEditFilterDateTo.Location = new System.Drawing.Point(484, 580);
            this.dateEditFilterDateTo.Name = "dateEditFilterDateTo";
            this.dateEditFilterDateTo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEditFilterDateTo.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dateEditFilterDateTo.Size = new System.Drawing.Size(249, 22);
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
            this.dateEditFilterDateSince.Size = new System.Drawing.Size(265, 22);
            this.dateEditFilterDateSince.StyleController = this.layoutControlMain;
            this.dateEditFilterDateSince.TabIndex = 8;
            // 
            // simpleButtonShow
            // 
            this.simpleButtonShow.ImageOptions.Image = global::dorvaRel.UI.ERP.Properties.Resources.btn_choose;
            this.simpleButtonShow.Location = new System.Drawing.Point(801, 502);
            this.simpleButtonShow.Name = "simpleButtonShow";
            this.simpleButtonShow.Size = new System.Drawing.Size(183, 34);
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
            // myXtraGridControlEwPrzychodowList
            // 
            this.myXtraGridControlEwPrzychodowList.AllowCustomization = true;
            this.myXtraGridControlEwPrzychodowList.DataSource = this.zapisKsiegowyEwPrzychodowListBindingSource;
            this.myXtraGridControlEwPrzychodowList.IMenuStripActionsOwner = null;
            this.myXtraGridControlEwPrzychodowList.KeepLookChanges = true;
            this.myXtraGridControlEwPrzychodowList.Location = new System.Drawing.Point(16, 35);
            this.myXtraGridControlEwPrzychodowList.MainView = this.gridViewEwPrzychodowList;
            this.myXtraGridControlEwPrzychodowList.Name = "myXtraGridControlEwPrzychodowList";
            this.myXtraGridControlEwPrzychodowList.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemMemoEditMultiline});
            this.myXtraGridControlEwPrzychodowList.Size = new System.Drawing.Size(968, 461);
            this.myXtraGridControlEwPrzychodowList.TabIndex = 4;
            this.myXtraGridControlEwPrzychodowList.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewEwPrzychodowList});
            this.myXtraGridControlEwPrzychodowList.Load += new System.EventHandler(this.myXtraGridControlEwPrzychodowList_Load);
            // 
            // zapisKsiegowyEwPrzychodowListBindingSource
            // 
            this.zapisKsiegowyEwPrzychodowListBindingSource.DataSource = typeof(dorvaRel.ORM.Models.EwidencjaPrzychodow.ZapisKsiegowyEwPrzychodowList);
            // 
            // gridViewEwPrzychodowList
            // 
            this.gridViewEwPrzychodowList.Appearance.HeaderPanel.Options.UseTextOptions = true;
            this.gridViewEwPrzychodowList.Appearance.HeaderPanel.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.gridViewEwPrzychodowList.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colLp,
            this.colDataZdarzenia,
            this.colDataZapisu,
            this.colNumerDowoduKsiegowego,
            this.colNumerKSeF,
            this.colKontrahentNazwa,
            this.colKontrahentAdres,
            this.colOpis,
            this.colPrzychodOgolem,
            this.colPrzychodStawka20_00,
            this.colPrzychodStawka17_00,
            this.colPrzychodStawka15_00,
            this.colPrzychodStawka14_00,
            this.colPrzychodStawka12_50,
            this.colPrzychodStawka12_00,
            this.colPrzychodStawka10_00,
            this.colPrzychodStawka8_50,
            this.colPrzychodStawka5_50,
            this.colPrzychodStawka3_00,
            this.colUwagi});
            this.gridViewEwPrzychodowList.GridControl = this.myXtraGridControlEwPrzychodowList;
            this.gridViewEwPrzychodowList.Name = "gridViewEwPrzychodowList";
            this.gridViewEwPrzychodowList.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewEwPrzychodowList.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewEwPrzychodowList.OptionsBehavior.AutoPopulateColumns = false;
            this.gridViewEwPrzychodowList.OptionsBehavior.Editable = false;
            this.gridViewEwPrzychodowList.OptionsBehavior.ReadOnly = true;
            this.gridViewEwPrzychodowList.OptionsCustomization.AllowRowSizing = true;
            this.gridViewEwPrzychodowList.OptionsMenu.EnableFooterMenu = false;
            this.gridViewEwPrzychodowList.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridViewEwPrzychodowList.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewEwPrzychodowList.OptionsSelection.MultiSelect = true;
            this.gridViewEwPrzychodowList.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CheckBoxRowSelect;
            this.gridViewEwPrzychodowList.OptionsView.AllowHtmlDrawHeaders = true;
            this.gridViewEwPrzychodowList.OptionsView.ColumnAutoWidth = false;
            this.gridViewEwPrzychodowList.OptionsView.RowAutoHeight = true;
            this.gridViewEwPrzychodowList.OptionsView.ShowFooter = true;
            this.gridViewEwPrzychodowList.OptionsView.ShowGroupPanel = false;
            this.gridViewEwPrzychodowList.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colLp, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.gridViewEwPrzychodowList.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridViewEwPrzychodowList_FocusedRowChanged);
            // 
            // colLp
            // 
            this.colLp.AppearanceCell.Options.UseTextOptions = true;
            this.colLp.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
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
            this.colDataZdarzenia.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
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
            this.colDataZapisu.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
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
            // colPrzychodOgolem
            // 
            this.colPrzychodOgolem.Caption = "Przychód<br>ogółem";
            this.colPrzychodOgolem.FieldName = "PrzychodOgolem";
            this.colPrzychodOgolem.Name = "colPrzychodOgolem";
            this.colPrzychodOgolem.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "PrzychodOgolem", "{0:N2}")});
            this.colPrzychodOgolem.Visible = true;
            this.colPrzychodOgolem.VisibleIndex = 9;
            // 
            // colPrzychodStawka20_00
            // 
            this.colPrzychodStawka20_00.Caption = "20%";
            this.colPrzychodStawka20_00.FieldName = "PrzychodStawka20_00";
            this.colPrzychodStawka20_00.Name = "colPrzychodStawka20_00";
            this.colPrzychodStawka20_00.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "PrzychodStawka20_00", "{0:N2}")});
            this.colPrzychodStawka20_00.Visible = true;
            this.colPrzychodStawka20_00.VisibleIndex = 10;
            // 
            // colPrzychodStawka17_00
            // 
            this.colPrzychodStawka17_00.Caption = "17%";
            this.colPrzychodStawka17_00.FieldName = "PrzychodStawka17_00";
            this.colPrzychodStawka17_00.Name = "colPrzychodStawka17_00";
            this.colPrzychodStawka17_00.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "PrzychodStawka17_00", "{0:N2}")});
            this.colPrzychodStawka17_00.Visible = true;
            this.colPrzychodStawka17_00.VisibleIndex = 11;
            // 
            // colPrzychodStawka15_00
            // 
            this.colPrzychodStawka15_00.Caption = "15%";
            this.colPrzychodStawka15_00.FieldName = "PrzychodStawka15_00";
            this.colPrzychodStawka15_00.Name = "colPrzychodStawka15_00";
            this.colPrzychodStawka15_00.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "PrzychodStawka15_00", "{0:N2}")});
            this.colPrzychodStawka15_00.Visible = true;
            this.colPrzychodStawka15_00.VisibleIndex = 12;
            // 
            // colPrzychodStawka14_00
            // 
            this.colPrzychodStawka14_00.Caption = "14%";
            this.colPrzychodStawka14_00.FieldName = "PrzychodStawka14_00";
            this.colPrzychodStawka14_00.Name = "colPrzychodStawka14_00";
            this.colPrzychodStawka14_00.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "PrzychodStawka14_00", "{0:N2}")});
            this.colPrzychodStawka14_00.Visible = true;
            this.colPrzychodStawka14_00.VisibleIndex = 13;
            // 
            // colPrzychodStawka12_50
            // 
            this.colPrzychodStawka12_50.Caption = "12,50%";
            this.colPrzychodStawka12_50.FieldName = "PrzychodStawka12_50";
            this.colPrzychodStawka12_50.Name = "colPrzychodStawka12_50";
            this.colPrzychodStawka12_50.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "PrzychodStawka12_50", "{0:N2}")});
            this.colPrzychodStawka12_50.Visible = true;
            this.colPrzychodStawka12_50.VisibleIndex = 14;
            // 
            // colPrzychodStawka12_00
            // 
            this.colPrzychodStawka12_00.Caption = "12%";
            this.colPrzychodStawka12_00.FieldName = "PrzychodStawka12_00";
            this.colPrzychodStawka12_00.Name = "colPrzychodStawka12_00";
            this.colPrzychodStawka12_00.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "PrzychodStawka12_00", "{0:N2}")});
            this.colPrzychodStawka12_00.Visible = true;
            this.colPrzychodStawka12_00.VisibleIndex = 15;
            // 
            // colPrzychodStawka10_00
            // 
            this.colPrzychodStawka10_00.Caption = "10%";
            this.colPrzychodStawka10_00.FieldName = "PrzychodStawka10_00";
            this.colPrzychodStawka10_00.Name = "colPrzychodStawka10_00";
            this.colPrzychodStawka10_00.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "PrzychodStawka10_00", "{0:N2}")});
            this.colPrzychodStawka10_00.Visible = true;
            this.colPrzychodStawka10_00.VisibleIndex = 16;
            // 
            // colPrzychodStawka8_50
            // 
            this.colPrzychodStawka8_50.Caption = "8,50%";
            this.colPrzychodStawka8_50.FieldName = "PrzychodStawka8_50";
            this.colPrzychodStawka8_50.Name = "colPrzychodStawka8_50";
            this.colPrzychodStawka8_50.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "PrzychodStawka8_50", "{0:N2}")});
            this.colPrzychodStawka8_50.Visible = true;
            this.colPrzychodStawka8_50.VisibleIndex = 17;
            // 
            // colPrzychodStawka5_50
            // 
            this.colPrzychodStawka5_50.Caption = "5,50%";
            this.colPrzychodStawka5_50.FieldName = "PrzychodStawka5_50";
            this.colPrzychodStawka5_50.Name = "colPrzychodStawka5_50";
            this.colPrzychodStawka5_50.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "PrzychodStawka5_50", "{0:N2}")});
            this.colPrzychodStawka5_50.Visible = true;
            this.colPrzychodStawka5_50.VisibleIndex = 18;
            // 
            // colPrzychodStawka3_00
            // 
            this.colPrzychodStawka3_00.Caption = "3,00%";
            this.colPrzychodStawka3_00.FieldName = "PrzychodStawka3_00";
            this.colPrzychodStawka3_00.Name = "colPrzychodStawka3_00";
            this.colPrzychodStawka3_00.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "PrzychodStawka3_00", "{0:N2}")});
            this.colPrzychodStawka3_00.Visible = true;
            this.colPrzychodStawka3_00.VisibleIndex = 19;
            // 
            // colUwagi
            // 
            this.colUwagi.AppearanceCell.Options.UseTextOptions = true;
            this.colUwagi.AppearanceCell.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.colUwagi.Caption = "Uwagi";
            this.colUwagi.ColumnEdit = this.repositoryItemMemoEditMultiline;
            this.colUwagi.FieldName = "Uwagi";
            this.colUwagi.Name = "colUwagi";
            this.colUwagi.Visible = true;
            this.colUwagi.VisibleIndex = 20;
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
            this.layoutControlItemGrid.Control = this.myXtraGridControlEwPrzychodowList;
            this.layoutControlItemGrid.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemGrid.Name = "layoutControlItemGrid";
            this.layoutControlItemGrid.Size = new System.Drawing.Size(974, 486);
            this.layoutControlItemGrid.Text = "Lista zapisów w ewidencji przychodów";
            this.layoutControlItemGrid.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItemGrid.TextSize = new System.Drawing.Size(220, 16);
            // 
            // layoutControlItemDelete
            // 
            this.layoutControlItemDelete.Control = this.simpleButtonDelete;
            this.layoutControlItemDelete.CustomizationFormText = "layoutControlItem2";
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
            this.layoutControlItemShowRecord.Location = new System.Drawing.Point(785, 486);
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
            this.layoutControlItemDateSince,
            this.layoutControlItemSearchButton,
            this.emptySpaceItem2,
            this.layoutControlItemDateTo,
            this.layoutControlItem2,
            this.layoutControlItemKontrahent,
            this.layoutControlItemByKontrahent,
            this.layoutControlItemByOkres,
            this.layoutControlItemKontrahentNazwa,
            this.layoutControlItemByKontrahentNazwa,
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
            this.layoutControlItemDateSince.Size = new System.Drawing.Size(292, 28);
            this.layoutControlItemDateSince.Text = "Od";
            this.layoutControlItemDateSince.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.layoutControlItemDateSince.TextSize = new System.Drawing.Size(16, 16);
            this.layoutControlItemDateSince.TextToControlDistance = 5;
            // 
            // layoutControlItemSearchButton
            // 
            this.layoutControlItemSearchButton.Control = this.simpleButtonSearch;
            this.layoutControlItemSearchButton.CustomizationFormText = "layoutControlItem4";
            this.layoutControlItemSearchButton.Location = new System.Drawing.Point(718, 33);
            this.layoutControlItemSearchButton.Name = "layoutControlItemSearchButton";
            this.layoutControlItemSearchButton.Size = new System.Drawing.Size(226, 52);
            this.layoutControlItemSearchButton.Text = "Liczba pozycji: 0";
            this.layoutControlItemSearchButton.TextLocation = DevExpress.Utils.Locations.Bottom;
            this.layoutControlItemSearchButton.TextSize = new System.Drawing.Size(220, 16);
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            this.emptySpaceItem2.CustomizationFormText = "emptySpaceItem2";
            this.emptySpaceItem2.Location = new System.Drawing.Point(708, 0);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(10, 95);
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItemDateTo
            // 
            this.layoutControlItemDateTo.Control = this.dateEditFilterDateTo;
            this.layoutControlItemDateTo.CustomizationFormText = "Data końcowa";
            this.layoutControlItemDateTo.Location = new System.Drawing.Point(433, 0);
            this.layoutControlItemDateTo.Name = "layoutControlItemDateTo";
            this.layoutControlItemDateTo.Size = new System.Drawing.Size(275, 28);
            this.layoutControlItemDateTo.Text = "Do";
            this.layoutControlItemDateTo.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.layoutControlItemDateTo.TextSize = new System.Drawing.Size(15, 16);
            this.layoutControlItemDateTo.TextToControlDistance = 5;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.simpleButtonClear;
            this.layoutControlItem2.CustomizationFormText = "layoutControlItem2";
            this.layoutControlItem2.Location = new System.Drawing.Point(718, 0);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(226, 33);
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextVisible = false;
            // 
            // layoutControlItemKontrahent
            // 
            this.layoutControlItemKontrahent.Control = this.xtraUserControlKontrahentChooser1;
            this.layoutControlItemKontrahent.CustomizationFormText = "layoutControlItem2";
            this.layoutControlItemKontrahent.Location = new System.Drawing.Point(141, 28);
            this.layoutControlItemKontrahent.Name = "layoutControlItemKontrahent";
            this.layoutControlItemKontrahent.Size = new System.Drawing.Size(567, 39);
            this.layoutControlItemKontrahent.Text = "Kontrahent";
            this.layoutControlItemKontrahent.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemKontrahent.TextVisible = false;
            // 
            // layoutControlItemByKontrahent
            // 
            this.layoutControlItemByKontrahent.Control = this.checkEditByKontrahent;
            this.layoutControlItemByKontrahent.Location = new System.Drawing.Point(0, 26);
            this.layoutControlItemByKontrahent.Name = "layoutControlItemByKontrahent";
            this.layoutControlItemByKontrahent.Size = new System.Drawing.Size(141, 26);
            this.layoutControlItemByKontrahent.Text = "Kontrahent";
            this.layoutControlItemByKontrahent.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemByKontrahent.TextVisible = false;
            // 
            // layoutControlItemByOkres
            // 
            this.layoutControlItemByOkres.Control = this.checkEditByDate;
            this.layoutControlItemByOkres.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemByOkres.Name = "layoutControlItemByOkres";
            this.layoutControlItemByOkres.Size = new System.Drawing.Size(141, 26);
            this.layoutControlItemByOkres.Text = "Okres";
            this.layoutControlItemByOkres.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemByOkres.TextVisible = false;
            // 
            // layoutControlItemKontrahentNazwa
            // 
            this.layoutControlItemKontrahentNazwa.Control = this.textEditKontrahentNazwa;
            this.layoutControlItemKontrahentNazwa.Location = new System.Drawing.Point(141, 67);
            this.layoutControlItemKontrahentNazwa.Name = "layoutControlItemKontrahentNazwa";
            this.layoutControlItemKontrahentNazwa.Size = new System.Drawing.Size(567, 28);
            this.layoutControlItemKontrahentNazwa.Text = "Kontrahent (nazwa)";
            this.layoutControlItemKontrahentNazwa.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemKontrahentNazwa.TextVisible = false;
            // 
            // layoutControlItemByKontrahentNazwa
            // 
            this.layoutControlItemByKontrahentNazwa.Control = this.checkEditByKontrahentNazwa;
            this.layoutControlItemByKontrahentNazwa.Location = new System.Drawing.Point(0, 52);
            this.layoutControlItemByKontrahentNazwa.Name = "layoutControlItemByKontrahentNazwa";
            this.layoutControlItemByKontrahentNazwa.Size = new System.Drawing.Size(141, 43);
            this.layoutControlItemByKontrahentNazwa.Text = "Kontrahent (nazwa)";
            this.layoutControlItemByKontrahentNazwa.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemByKontrahentNazwa.TextVisible = false;
            // 
            // emptySpaceItem3
            // 
            this.emptySpaceItem3.AllowHotTrack = false;
            this.emptySpaceItem3.Location = new System.Drawing.Point(718, 85);
            this.emptySpaceItem3.Name = "emptySpaceItem3";
            this.emptySpaceItem3.Size = new System.Drawing.Size(226, 10);
            this.emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItemExport
            // 
            this.layoutControlItemExport.Control = this.simpleButtonExport;
            this.layoutControlItemExport.Location = new System.Drawing.Point(540, 486);
            this.layoutControlItemExport.Name = "layoutControlItemExport";
            this.layoutControlItemExport.Size = new System.Drawing.Size(123, 40);
            this.layoutControlItemExport.Text = "Eksport";
            this.layoutControlItemExport.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemExport.TextVisible = false;
            // 
            // layoutControlItemWydruk
            // 
            this.layoutControlItemWydruk.Control = this.dropDownButtonWydruk;
            this.layoutControlItemWydruk.Location = new System.Drawing.Point(663, 486);
            this.layoutControlItemWydruk.Name = "layoutControlItemWydruk";
            this.layoutControlItemWydruk.Size = new System.Drawing.Size(122, 40);
            this.layoutControlItemWydruk.Text = "Wydruk";
            this.layoutControlItemWydruk.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemWydruk.TextVisible = false;
            // 
            // layoutControlItemActions
            // 
            this.layoutControlItemActions.Control = this.dropDownButtonActions;
            this.layoutControlItemActions.Location = new System.Drawing.Point(380, 486);
            this.layoutControlItemActions.Name = "layoutControlItemActions";
            this.layoutControlItemActions.Size = new System.Drawing.Size(160, 40);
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
            // XtraUserControlEwPrzychodowList
            // 
            this.Controls.Add(this.layoutControlMain);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "XtraUserControlEwPrzychodowList";
            this.Size = new System.Drawing.Size(1000, 700);
            this.Load += new System.EventHandler(this.XtraUserControlEwPrzychodowList_Load);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).EndInit();
            this.layoutControlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuActions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditByKontrahentNazwa.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditKontrahentNazwa.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuPrint)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditByDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditByKontrahent.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFilterDateTo.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFilterDateTo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFilterDateSince.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFilterDateSince.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.myXtraGridControlEwPrzychodowList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.zapisKsiegowyEwPrzychodowListBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewEwPrzychodowList)).EndInit();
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
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemByKontrahent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemByOkres)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemKontrahentNazwa)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemByKontrahentNazwa)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemExport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemWydruk)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemActions)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        /// <summary>
        /// Container that owns the popups, the bar manager and the binding source, and is disposed
        /// in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraLayout.LayoutControl layoutControlMain;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupMain;
        private MyXtraGridControl myXtraGridControlEwPrzychodowList;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemGrid;
        /// <summary>
        /// Typed to the list entity at design time; LoadData replaces its DataSource with the
        /// actual list.
        /// </summary>
        private System.Windows.Forms.BindingSource zapisKsiegowyEwPrzychodowListBindingSource;
        /// <summary>
        /// Its focused row feeds Item, its checkbox selection feeds SelectedItems, and its row
        /// handle order drives renumbering.
        /// </summary>
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewEwPrzychodowList;
        private DevExpress.XtraGrid.Columns.GridColumn colLp;
        private DevExpress.XtraGrid.Columns.GridColumn colDataZdarzenia;
        private DevExpress.XtraGrid.Columns.GridColumn colDataZapisu;
        private DevExpress.XtraGrid.Columns.GridColumn colNumerDowoduKsiegowego;
        private DevExpress.XtraGrid.Columns.GridColumn colKontrahentNazwa;
        private DevExpress.XtraGrid.Columns.GridColumn colOpis;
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
        /// <summary>
        /// Its caption doubles as the row counter written by
        /// GridViewEwPrzychodowList_RowCountChanged.
        /// </summary>
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemSearchButton;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        /// <summary>
        /// The chosen contractor's Id becomes the contractor filter value, and DoClear resets it.
        /// </summary>
        private dorvaRel.UI.ERP.Kontrahenci.XtraUserControlKontrahentChooser xtraUserControlKontrahentChooser1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemKontrahent;
        private DevExpress.XtraEditors.SimpleButton simpleButtonClear;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraGrid.Columns.GridColumn colKontrahentAdres;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit repositoryItemMemoEditMultiline;
        private DevExpress.XtraGrid.Columns.GridColumn colUwagi;
        private DevExpress.XtraEditors.SimpleButton simpleButtonExport;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemExport;
        private DevExpress.XtraGrid.Columns.GridColumn colPrzychodStawka20_00;
        private DevExpress.XtraGrid.Columns.GridColumn colPrzychodStawka17_00;
        private DevExpress.XtraGrid.Columns.GridColumn colPrzychodStawka10_00;
        private DevExpress.XtraGrid.Columns.GridColumn colPrzychodStawka8_50;
        private DevExpress.XtraGrid.Columns.GridColumn colPrzychodStawka5_50;
        private DevExpress.XtraGrid.Columns.GridColumn colPrzychodStawka3_00;
        private DevExpress.XtraGrid.Columns.GridColumn colPrzychodOgolem;
        /// <summary>
        /// Flag sent with the chosen contractor; checked by default.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit checkEditByKontrahent;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemByKontrahent;
        /// <summary>
        /// Flag sent with the two dates; checked by default.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit checkEditByDate;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemByOkres;
        private DevExpress.XtraGrid.Columns.GridColumn colPrzychodStawka15_00;
        private DevExpress.XtraGrid.Columns.GridColumn colPrzychodStawka12_50;
        private DevExpress.XtraEditors.DropDownButton dropDownButtonWydruk;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemWydruk;
        private DevExpress.XtraBars.PopupMenu popupMenuPrint;
        private DevExpress.XtraBars.BarButtonItem barButtonItemPrintEwidencjaPrzychodow;
        private DevExpress.XtraBars.BarButtonItem barButtonItemPrintEwidencjaPrzychodow2021;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarButtonItem barButtonItemPrintEwidencjaPrzychodow2022;
        private DevExpress.XtraGrid.Columns.GridColumn colPrzychodStawka14_00;
        private DevExpress.XtraGrid.Columns.GridColumn colPrzychodStawka12_00;
        /// <summary>
        /// Flag sent with the text from textEditKontrahentNazwa.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit checkEditByKontrahentNazwa;
        private DevExpress.XtraEditors.TextEdit textEditKontrahentNazwa;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemKontrahentNazwa;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemByKontrahentNazwa;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;
        private DevExpress.XtraBars.BarButtonItem barButtonItemPrintEwidencjaPrzychodow2026;
        private DevExpress.XtraEditors.DropDownButton dropDownButtonActions;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemActions;
        private DevExpress.XtraBars.PopupMenu popupMenuActions;
        /// <summary>
        /// Visibility is set in InitControls from the KSeF configuration flag.
        /// </summary>
        private DevExpress.XtraBars.BarSubItem barSubItemKSeF;
        private DevExpress.XtraBars.BarButtonItem barButtonItemKSeFUzupelnijNumeryKSeF;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private DevExpress.XtraGrid.Columns.GridColumn colNumerKSeF;
    }
}
