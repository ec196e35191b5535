/*
 * Shows tax-book entries in a grid, filtered by period, by chosen counterparty and by counterparty
 * name, with actions to add, show, delete, clone, renumber, export, print and fill KSeF numbers.
 * On Load, InitControls sets the current month as the default period, then DoSearch reads the
 * filter controls, asks the repository for matching rows and LoadData stores them in _data and
 * binds them to the grid. Deleting, renumbering and any details dialog closed with OK call
 * RefreshData, which reruns the search with the filters as they currently stand. Single-record
 * actions work on the focused row (Item), while delete and the KSeF action read the
 * checkbox-selected rows (SelectedItems).
 */
using dorvaRel.ORM.Models.JPK;
using dorvaRel.ORM.Models.KsiegaPodatkowa;
using dorvaRel.ORM.Models.Kontrahenci;
using dorvaRel.ORM.Repositories;
using dorvaRel.UI;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using dorvaRel.Configuration;
using dorvaRel.ORM;
using IReport;
using dorvaRel.Reports;
using dorvaRel.ORM.Models.Reports;
using dorvaRel.UI.ERP.JPK;
using dorvaRel.Configuration.Settings;
using emSzmalPSPLinks.Common.Converters.ClientAppEventConverter;
using dorvaRel.Base.Models;
using System.Globalization;
using dorvaRel.UI.ERP.Kontrahenci;

namespace dorvaRel.UI.ERP.KsiegaPodatkowa
{
    public partial class XtraUserControlKPIRList : MyXtraUserControl, IMenuStripActions
    {
        /// <summary>
        /// Both context-menu entries are created in InitGridControl when the grid loads;
        /// ContextMenuStrip_Opening dereferences them, so they must exist before the menu opens.
        /// </summary>
        ToolStripMenuItem _contextMenuRenumerujLPs;
        ToolStripMenuItem _contextMenuKlonujZapisKsigowy;
        /// <summary>
        /// Holds the list from the last LoadData, in the order the repository returned it; the
        /// print handlers and ItemsIds read it directly rather than the grid's displayed rows.
        /// </summary>
        List<ZapisKsiegowyKPiRList> _data;

        public XtraUserControlKPIRList()
        {
            InitializeComponent();

            // Set after InitializeComponent because the designer code assigns null to this
            // property.
            myXtraGridControlKPIRList.IMenuStripActionsOwner = this;
        }

        private void XtraUserControlKPIRList_Load(object sender, EventArgs e)
        {
            // Skips repository and configuration access while the control is hosted in the
            // designer.
            if (!dorvaRelUI.IsDesignMode)
            {
                FillSlowniki();
                InitControls();
                // Runs after InitControls so the first search already uses the default month set
                // by SetDefaults.
                DoSearch();
            }
        }

        private void myXtraGridControlKPIRList_Load(object sender, EventArgs e)
        {
            if (!dorvaRelUI.IsDesignMode)
            {
                InitGridControl();
            }
        }

        private void InitGridControl()
        {
            // Hooks the grid's existing context menu, so this must run after the grid has created
            // its ContextMenuStrip, which is why it is called from the grid's Load.
            gridViewKPIRList.GridControl.ContextMenuStrip.Opening += ContextMenuStrip_Opening;

            // Keeps the row-count label under the search button in step with the grid.
            gridViewKPIRList.RowCountChanged += GridViewKPIRList_RowCountChanged;

            // EnhanceContextMenu returns the added item, which is kept so its visibility can be
            // switched per opening.
            _contextMenuRenumerujLPs = myXtraGridControlKPIRList.EnhanceContextMenu("Renumeruj kolejne zapisy",
                (sender, e) =>
                {
                    RenumerujLPs();
                });

            _contextMenuKlonujZapisKsigowy = myXtraGridControlKPIRList.EnhanceContextMenu("Klonuj zapis księgowy",
                (sender, e) =>
                {
                    KlonujZapisKsiegowy();
                });
        }

        private void GridViewKPIRList_RowCountChanged(object sender, EventArgs e)
        {
            // DataRowCount is the number of data rows the view shows after its own filtering, and
            // the binding source count is all loaded rows; for example 12 shown of 40 loaded gives
            // "Liczba pozycji: 12 (40)".
            layoutControlItemSearchButton.Text = string.Format("Liczba pozycji: {0} ({1})",
                gridViewKPIRList.DataRowCount,
                zapisKsiegowyKPiRListBindingSource.Count);
        }

        private void FillSlowniki()
        {

        }

        private void InitControls()
        {
            SetDefaults();

            // Delete and show stay disabled until FocusedRowChanged reports a data row.
            simpleButtonDelete.Enabled = simpleButtonShow.Enabled = false;

            // Hides the chooser's buttons at runtime; the designer had ShowButtonShown set to
            // true.
            xtraUserControlKontrahentChooser1.AddButtonShown = false;
            xtraUserControlKontrahentChooser1.ShowButtonShown = false;

            // The KSeF submenu, and so its fill action, is reachable only when KSeF handling is
            // switched on in configuration.
            if (ConfigurationManager.Instance.KSeFSettings.WlaczObslugeKSeF)
                barSubItemKSeF.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
            else
                barSubItemKSeF.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
        }

        private void SetDefaults()
        {
            // DaysInMonth gives the right last day, so for any day in February of a leap year the
            // period runs from the 1st to the 29th.
            DateTime dateNow = DateTime.Today;
            dateEditFilterDateSince.EditValue = new DateTime(dateNow.Year, dateNow.Month, 1);
            dateEditFilterDateTo.EditValue = new DateTime(dateNow.Year, dateNow.Month, DateTime.DaysInMonth(dateNow.Year, dateNow.Month));
        }

        private void ContextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            // Both entries need a focused entry row; on an empty grid or a non-data row they are
            // hidden.
            if (Item != null)
            {
                _contextMenuRenumerujLPs.Visible = true;
                _contextMenuKlonujZapisKsigowy.Visible = true;
            }
            else
            {
                _contextMenuRenumerujLPs.Visible = false;
                _contextMenuKlonujZapisKsigowy.Visible = false;
            }
        }

        void DoSearch()
        {
            try
            {
                // The finally block restores the arrow cursor even when the repository call
                // throws; the exception still propagates to the caller.
                Cursor.Current = Cursors.WaitCursor;
                var data = GetDataFromDatabase();
                LoadData(data);
            }
            finally
            {
                Cursor.Current = Cursors.Arrow;
            }
        }

        List<ZapisKsiegowyKPiRList> GetDataFromDatabase()
        {
            // Null when no counterparty has been picked or after DoClear.
            KontahentChooser oKontahentChooser = xtraUserControlKontrahentChooser1.SelectedItem;
            dorvaRel.ORM.Repositories.KsiegaPodatkowa repo = dorvaRelRepository.Instance.KsiegaPodatkowa;

            bool search_by_date = checkEditByDate.Checked;
            // After DoClear the editors hold null, so these casts yield null rather than throwing.
            DateTime? dateFrom = (DateTime?)dateEditFilterDateSince.EditValue;
            DateTime? dateTo = (DateTime?)dateEditFilterDateTo.EditValue;

            // The checkbox and the id are passed separately; when the box is checked but nothing
            // is chosen, the repository receives the flag with a null id.
            bool search_by_kontrahent_id = checkEditByKontrahent.Checked;
            int? id_kontrahent = null;
            if (oKontahentChooser != null)
            {
                id_kontrahent = oKontahentChooser.Id;
            }

            bool search_by_kontrahent_nazwa = checkEditByKontrahentNazwa.Checked;
            // Guarantees a non-null name string is passed to the repository.
            string kontrahent_nazwa = textEditKontrahentNazwa.Text ?? "";

            return repo.GetKPIRListByParams(
                search_by_date,
                dateFrom,
                dateTo,
                search_by_kontrahent_id,
                id_kontrahent,
                search_by_kontrahent_nazwa,
                kontrahent_nazwa);
        }

        public ZapisKsiegowyKPiRList Item
        {
            get
            {
                // The as cast yields null when no row is focused or the focused row is not an
                // entry, which is how every caller detects "nothing focused".
                return gridViewKPIRList.GetFocusedRow() as ZapisKsiegowyKPiRList;
            }
        }

        public int[] ItemsIds
        {
            get
            {
                // Needs a completed search, since _data is null until LoadData has run.
                return _data
                    .Select(s => { return s.Id; })
                    .ToArray();
            }
        }

        public List<ZapisKsiegowyKPiRList> SelectedItems
        {
            get
            {
                List<ZapisKsiegowyKPiRList> items = new List<ZapisKsiegowyKPiRList>();
                // Returns handles of the rows ticked in the checkbox column; IsDataRow below drops
                // group rows.
                int[] selectedItemsHandles = gridViewKPIRList.GetSelectedRows();

                foreach (var selectedItemsHandle in selectedItemsHandles)
                {
                    if (gridViewKPIRList.IsDataRow(selectedItemsHandle))
                    {
                        items.Add((ZapisKsiegowyKPiRList)gridViewKPIRList.GetRow(selectedItemsHandle));
                    }
                }

                return items;
            }
        }

        public void LoadData(List<ZapisKsiegowyKPiRList> data)
        {
            _data = data;
            // Replacing the data source reloads the grid, which raises RowCountChanged and
            // refreshes the count label.
            zapisKsiegowyKPiRListBindingSource.DataSource = _data;
        }

        public void RefreshData()
        {
            DoSearch();
        }

        private void simpleButtonDelete_Click(object sender, EventArgs e)
        {
            // Uses the ticked rows, not the focused row.
            int[] selectedItemsIds = SelectedItems
                .Select(s => { return s.Id; })
                .ToArray();

            // Zero or several ticked rows only show a warning; deletion proceeds for exactly one.
            if (selectedItemsIds.Length != 1)
            {
                XtraMessageBox.Show("Zaznacz dokładnie jeden rekord, który chcesz usunąć.", dorvaRelUI.MainFormAppName,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            UsunDokument(SelectedItems[0]);
        }

        /// <summary>
        /// Unlike the button handler, this deletes the focused row.
        /// </summary>
        public void DeleteItem()
        {
            UsunDokument(Item);
        }

        void UsunDokument(ZapisKsiegowyKPiRList item)
        {
            // A null item or any answer other than Yes leaves data untouched; the No button is the
            // default.
            if (item != null &&
                XtraMessageBox.Show(string.Format("Czy na pewno chcesz usunąć wybrany zapis księgowy - pozycja '{0}'?", item.Lp), dorvaRelUI.MainFormAppName, MessageBoxButtons.YesNo,
                MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                dorvaRelRepository.Instance.KsiegaPodatkowa.DeleteZapisKsiegowyKPIRById(item.Id);
                RefreshData();
            }
        }

        private void simpleButtonShow_Click(object sender, EventArgs e)
        {
            ShowItem(true);
        }

        /// <summary>
        /// Does nothing without a focused entry; the record is read fresh from the repository by
        /// Id, and the list is reloaded only when the dialog returns OK.
        /// </summary>
        public void ShowItem(bool readOnly)
        {
            if (Item != null)
            {
                using (var form = new XtraFormKPIRDetails())
                {
                    form.SetReadOnly(readOnly);
                    ZapisKsiegowyKPiRDetails zapisKsiegowyKPiRDetails = dorvaRelRepository.Instance.KsiegaPodatkowa.GetZapisKsiegowyKPIRyId(Item.Id);
                    form.XtraUserControlKPIRDetails.LoadData(zapisKsiegowyKPiRDetails);

                    if (form.ShowDialog() == DialogResult.OK)
                    {
                        RefreshData();
                    }
                }
            }
        }

        #region 

        private void simpleButtonAdd_Click(object sender, EventArgs e)
        {
            AddItem();
        }

        public void AddItem()
        {
            // The dialog opens with no data loaded, for a new entry.
            using (var form = new XtraFormKPIRDetails())
            {
                if (form.ShowDialog() == DialogResult.OK)
                {
                    RefreshData();
                }
            }
        }

        #endregion 

        private void simpleButtonSearch_Click(object sender, EventArgs e)
        {
            DoSearch();
        }

        private void simpleButtonClear_Click(object sender, EventArgs e)
        {
            DoClear();
        }

        void DoClear()
        {
            // Only the dates and the counterparty are cleared; the checkboxes and name text keep
            // their state, and _data still holds the previous list, so printing after clearing
            // uses the last search results.
            dateEditFilterDateTo.EditValue = null;
            dateEditFilterDateSince.EditValue = null;
            xtraUserControlKontrahentChooser1.ClearData();

            zapisKsiegowyKPiRListBindingSource.Clear();
        }

        private void gridViewKPIRList_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            // Print is enabled together with delete and show only while the focused row is an
            // entry.
            if (gridViewKPIRList.IsDataRow(e.FocusedRowHandle))
            {
                simpleButtonDelete.Enabled = simpleButtonShow.Enabled = dropDownButtonPrint.Enabled = true;
            }
            else
            {
                simpleButtonDelete.Enabled = simpleButtonShow.Enabled = dropDownButtonPrint.Enabled = false;
            }
        }

        private void simpleButtonExport_Click(object sender, EventArgs e)
        {
            // Unregistered installations get a notice and no export dialog.
            if (!ConfigurationManager.Instance.LicenseSettings.IsRegisteredVersion)
            {
                ErrorSink.Instance.ShowOnlyForRegistredUsers();
                return;
            }
            using (var form = new XtraFormKPIRExport())
            {
                Podmiot podmiot = AppConfiguration.Instance.PodmiotJPK;
                PKPIR xmlKPIR = new PKPIR();
                try
                {
                    Cursor.Current = Cursors.WaitCursor;
                    // The export period is taken from the filter editors whether or not the period
                    // checkbox is ticked.
                    xmlKPIR.Naglowek.DataOd = dateEditFilterDateSince.DateTime;
                    xmlKPIR.Naglowek.DataDo = dateEditFilterDateTo.DateTime;
                }
                finally
                {
                    Cursor.Current = Cursors.Arrow;
                }

                // The dialog receives only this header and the entity settings; no grid rows are
                // passed here.
                form.XtraUserControlKPIRExport.LoadData(xmlKPIR, podmiot);

                form.ShowDialog();
            }
        }

        public void KlonujZapisKsiegowy()
        {
            if (Item != null)
            {
                using (var form = new XtraFormKPIRDetails())
                {
                    // Fetched fresh from the repository, then SetNew is called on it before the
                    // dialog sees it; the list reloads only on OK.
                    ZapisKsiegowyKPiRDetails zapisKsiegowyKPiRDetails = dorvaRelRepository.Instance.KsiegaPodatkowa.GetZapisKsiegowyKPIRyId(Item.Id);
                    zapisKsiegowyKPiRDetails.SetNew();
                    form.XtraUserControlKPIRDetails.LoadData(zapisKsiegowyKPiRDetails);

                    if (form.ShowDialog() == DialogResult.OK)
                    {
                        RefreshData();
                    }
                }
            }
        }

        public void RenumerujLPs()
        {
            if (Item != null)
            {
                // Renumbering starts right after the focused entry: a focused Lp of 7 gives the
                // following rows numbers from 8 upward.
                int startLp = Item.Lp + 1;

                if (XtraMessageBox.Show(string.Format("Czy na pewno chcesz dokonać renumeracji kolejnych zapisów zaczynając od numeru {0}?", startLp), dorvaRelUI.MainFormAppName, MessageBoxButtons.YesNo,
                           MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    List<int> modifiedItemsIds = new List<int>();
                    // Ids are collected in the grid's current display order from the row after the
                    // focused one; with 10 rows and focus on handle 3, handles 4 to 9 give six
                    // ids.
                    int selectedRowHandle = gridViewKPIRList.FocusedRowHandle;

                    if (gridViewKPIRList.IsDataRow(selectedRowHandle))
                    {
                        for (int rowHandle = selectedRowHandle + 1; rowHandle < gridViewKPIRList.DataRowCount; rowHandle++)
                        {
                            if (gridViewKPIRList.IsDataRow(rowHandle))
                            {
                                ZapisKsiegowyKPiRList item = gridViewKPIRList.GetRow(rowHandle) as ZapisKsiegowyKPiRList;
                                if (item != null)
                                {
                                    modifiedItemsIds.Add(item.Id);
                                }
                            }
                        }
                    }

                    // The repository gets the ids in that display order together with the starting
                    // number, and the list is then reloaded.
                    dorvaRelRepository.Instance.KsiegaPodatkowa.RenumerujLPs(modifiedItemsIds.ToArray(), startLp);
                    RefreshData();
                }
            }
        }

        private void barButtonItemPrintKPIR_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            IReport.IReport oReport = IReport.ReportHelper.CreateFromReportType(typeof(XtraReportKPIR), "");
            // The document name is "KPIR_" followed by today's date in yyyyMMdd format, formatted
            // with the invariant culture.
            oReport.DocumentName = string.Format("KPIR_" + DateTime.Today.ToString("yyyyMMdd", CultureInfo.InvariantCulture));
            // The report receives the whole last search result from _data, not the grid's filtered
            // or sorted view.
            oReport.Report.LoadData(new ReportKPIR()
            {
                Details = _data
            });
            XtraFormReportPreview.OpenForm(oReport);
        }

        private void barButtonItemPrintKPIR2017_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Same flow as the first print handler, with the 2017 report layout.
            IReport.IReport oReport = IReport.ReportHelper.CreateFromReportType(typeof(XtraReportKPIR2017), "");
            oReport.DocumentName = string.Format("KPIR_" + DateTime.Today.ToString("yyyyMMdd", CultureInfo.InvariantCulture));
            oReport.Report.LoadData(new ReportKPIR()
            {
                Details = _data
            });
            XtraFormReportPreview.OpenForm(oReport);
        }

        private void barButtonItemPrintKPIR2026_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Same flow as the first print handler, with the 2026 report layout.
            IReport.IReport oReport = IReport.ReportHelper.CreateFromReportType(typeof(XtraReportKPIR2026), "");
            oReport.DocumentName = string.Format("KPIR_" + DateTime.Today.ToString("yyyyMMdd", CultureInfo.InvariantCulture));
            oReport.Report.LoadData(new ReportKPIR()
            {
                Details = _data
            });
            XtraFormReportPreview.OpenForm(oReport);
        }

        private void dropDownButtonPrint_Click(object sender, EventArgs e)
        {
            // Opens the print menu on a plain click as well as through the arrow.
            dropDownButtonPrint.ShowDropDown();
        }

        private void dropDownButtonActions_Click(object sender, EventArgs e)
        {
            dropDownButtonActions.ShowDropDown();
        }

        private void barButtonItemKSeFUzupelnijNumeryKSeF_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (Item != null)
            {
                // Requires a focused entry but sends the ids of the ticked rows, so with nothing
                // ticked an empty array is passed; the grid is not reloaded afterwards, so new
                // KSeF numbers appear only after the next search.
                dorvaRelRepository.Instance.KsiegaPodatkowa.UzupelnijNumeryKSeF(this.SelectedItems.Select(s => { return s.Id; }).ToArray());
            }
        }
    }
}
