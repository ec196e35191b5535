/*
 * Lists tax-ledger (PKPiR) entries in a read-only DevExpress grid, filtered by period, partner and
 * partner name. It also runs add, show, clone, delete, renumber, print, export and JPK XML import
 * on those entries. On Load the filter defaults are set and DoSearch fetches rows from the
 * repository into _data, which the binding source shows; actions then read either Item, the
 * focused row, or SelectedItems, the ticked rows. Add, show and clone dialogs that return OK,
 * deletes, renumbering and an import that saves rows call RefreshData, which searches again with
 * the filter controls as they stand. The import checks the file on the UI thread, then passes the
 * parsed XDocument to a BackgroundWorker that saves rows one by one and reports progress; the
 * completion handler, back on the UI thread, shows the result and resets the progress bar.
 */
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using dorvaRel;
using dorvaRel.Configuration;
using dorvaRel.ORM;
using dorvaRel.ORM.Models;
using dorvaRel.ORM.Models.JPK;
using dorvaRel.ORM.Models.KsiegaPodatkowa;
using dorvaRel.ORM.Models.Kontrahenci;
using dorvaRel.ORM.Repositories;
using dorvaRel.Reports;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using IReport;
using dorvaRel.UI.ERP.Kontrahenci;

namespace dorvaRel.UI.ERP.KsiegaPodatkowa
{
    /// <summary>
    /// Implements IMenuStripActions so the grid it owns can call back into it; the constructor
    /// makes this control the grid's owner. Besides the two context-menu items, its only own state
    /// is _data, the list from the last LoadData; everything else lives in the designer-made
    /// controls.
    /// </summary>
    public class XtraUserControlKPIRList : MyXtraUserControl, IMenuStripActions
    {
        /// <summary>
        /// Both stay null until the grid's Load runs InitGridControl; ContextMenuStrip_Opening then
        /// shows or hides them each time the menu opens.
        /// </summary>
        ToolStripMenuItem _contextMenuRenumerujLPs, _contextMenuKlonujZapisKsigowy;

        public XtraUserControlKPIRList()
        {
            // Must run first: it creates myXtraGridControlKPIRList, which the next statement
            // writes to.
            InitializeComponent();

            // Lets the grid route its menu-strip actions to this control.
            this.myXtraGridControlKPIRList.IMenuStripActionsOwner = this;
        }

        /// <summary>
        /// Wired to this control's Load event in InitializeComponent, so it runs before the control
        /// is first shown.
        /// </summary>
        private void XtraUserControlKPIRList_Load(object sender, EventArgs e)
        {
            // In the designer this is skipped, so no configuration or database access runs there.
            if (!dorvaRelUI.IsDesignMode)
            {
                // InitControls sets the default period before DoSearch reads it.
                FillSlowniki();
                InitControls();
                DoSearch();
            }
        }

        private void myXtraGridControlKPIRList_Load(object sender, EventArgs e)
        {
            if (!dorvaRelUI.IsDesignMode)
            {
                // Context menu items and grid event hooks are attached on the grid's Load, after
                // the grid and its menu exist.
                InitGridControl();
            }
        }

        /// <summary>
        /// Subscribes the context menu's Opening and the view's RowCountChanged, then adds two
        /// items to the grid's context menu. The grid's ContextMenuStrip must already exist, or the
        /// first subscription throws.
        /// </summary>
        private void InitGridControl()
        {
            this.gridViewKPIRList.GridControl.ContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.ContextMenuStrip_Opening);
            this.gridViewKPIRList.RowCountChanged += new EventHandler(GridViewKPIRList_RowCountChanged);

            // EnhanceContextMenu returns the added item, which is kept so Opening can toggle it.
            // The handlers ignore their arguments; RenumerujLPs and KlonujZapisKsiegowy each check
            // Item again themselves.
            _contextMenuRenumerujLPs = myXtraGridControlKPIRList.EnhanceContextMenu("Renumeruj kolejne zapisy", (s, e) => this.RenumerujLPs(), null);
            _contextMenuKlonujZapisKsigowy = myXtraGridControlKPIRList.EnhanceContextMenu("Klonuj zapis księgowy", (s, e) => this.KlonujZapisKsiegowy(), null);
        }

        private void GridViewKPIRList_RowCountChanged(object sender, EventArgs e)
        {
            // The first number counts data rows after the grid's own filter; the bracketed one
            // counts all loaded rows. With 12 of 40 rows passing a column filter, it reads "Liczba
            // pozycji: 12 (40)".
            this.layoutControlItemSearchButton.Text = $"Liczba pozycji: {this.gridViewKPIRList.DataRowCount} ({this.zapisKsiegowyKPiRListBindingSource.Count})";
        }

        private void FillSlowniki()
        {
        }

        /// <summary>
        /// Called from the Load handler after FillSlowniki and before the first search.
        /// </summary>
        private void InitControls()
        {
            this.SetDefaults();

            // Show and Delete stay disabled until focus moves to a data row.
            this.simpleButtonDelete.Enabled = this.simpleButtonShow.Enabled = false;
            // The designer enables the show button; it is hidden here at run time.
            this.xtraUserControlKontrahentChooser1.AddButtonShown = false;
            this.xtraUserControlKontrahentChooser1.ShowButtonShown = false;
            // The KSeF submenu follows the configuration as read at load time; later changes show
            // up only when the control is created again.
            this.barSubItemKSeF.Visibility = ConfigurationManager.Instance.KSeFSettings.WlaczObslugeKSeF ? BarItemVisibility.Always : BarItemVisibility.Never;
        }

        /// <summary>
        /// DoClear later sets both dates to null rather than back to these defaults, so the month
        /// range returns only when the control is created again.
        /// </summary>
        private void SetDefaults()
        {
            // DateTime.Today has a zero time of day, so both defaults are midnight values of the
            // first and last day of the current month.
            DateTime currentDate = DateTime.Today;

            // The default period is the whole current month. DaysInMonth gives the last day, e.g.
            // 29 for February in a leap year.
            this.dateEditFilterDateSince.EditValue = new DateTime(currentDate.Year, currentDate.Month, 1);
            this.dateEditFilterDateTo.EditValue = new DateTime(currentDate.Year, currentDate.Month, DateTime.DaysInMonth(currentDate.Year, currentDate.Month));
        }

        /// <summary>
        /// Runs each time the context menu is about to open, so the items follow the row focused at
        /// that moment.
        /// </summary>
        private void ContextMenuStrip_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The clone and renumber items appear only while a data row is focused.
            if ((this.Item != null))
            {
                this._contextMenuRenumerujLPs.Visible = true;
                this._contextMenuKlonujZapisKsigowy.Visible = true;
            }
            else
            {
                this._contextMenuRenumerujLPs.Visible = false;
                this._contextMenuKlonujZapisKsigowy.Visible = false;
            }
        }

        #region search operations

        /// <summary>
        /// Both the Load handler and the Search button come here, and RefreshData is a thin wrapper
        /// over it.
        /// </summary>
        private void DoSearch()
        {
            // The finally block resets the cursor even when the query throws; the exception still
            // goes on to the caller.
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                var data = this.GetDataFromDatabase();
                LoadData(data);
            }
            finally
            {
                Cursor.Current = Cursors.Arrow;
            }
        }

        /// <summary>
        /// The three check boxes go to the repository together with their values, so dates, partner
        /// Id and name text are passed even when their box is off; which filters apply is left to
        /// the repository call.
        /// </summary>
        private List<ZapisKsiegowyKPiRList> GetDataFromDatabase()
        {
            // SelectedItem is null until a partner is picked, or after ClearData, hence the
            // null-conditional on Id below.
            KontahentChooser contrahend = this.xtraUserControlKontrahentChooser1.SelectedItem;
            dorvaRel.ORM.Repositories.KsiegaPodatkowa repo = dorvaRelRepository.Instance.KsiegaPodatkowa;
            // After Clear the date editors hold null and the cast passes null on. With no partner
            // chosen, the Id is null even when the partner filter is checked.
            return repo.GetKPIRListByParams(this.checkEditByDate.Checked, (DateTime?)this.dateEditFilterDateSince.EditValue, (DateTime?)this.dateEditFilterDateTo.EditValue, this.checkEditByKontrahent.Checked, contrahend?.Id, this.checkEditByKontrahentNazwa.Checked, this.textEditKontrahentNazwa.Text ?? "");
        }

        #endregion

        #region data operations

        /// <summary>
        /// Null when no row is focused, when the grid is empty, or when focus is on a row that is
        /// not a ZapisKsiegowyKPiRList; the "as" cast yields null rather than throwing.
        /// </summary>
        public ZapisKsiegowyKPiRList Item
        {
            get { return this.gridViewKPIRList.GetFocusedRow() as ZapisKsiegowyKPiRList; }
        }

        public int[] ItemsIds
        {
            // Built from all loaded rows, not the grid's filtered view. _data is null until the
            // first LoadData.
            get { return this._data.Select(s => s.Id).ToArray(); }
        }

        /// <summary>
        /// The view uses check-box row selection, set in InitializeComponent, so these are the
        /// ticked rows; they need not include the focused one. A new list is built on every read.
        /// </summary>
        public List<ZapisKsiegowyKPiRList> SelectedItems
        {
            get
            {
                var result = new List<ZapisKsiegowyKPiRList>();
                foreach (var index in this.gridViewKPIRList.GetSelectedRows())
                {
                    // Group rows and other non-data handles are skipped, so only entries are
                    // returned.
                    if (this.gridViewKPIRList.IsDataRow(index))
                    {
                        result.Add((ZapisKsiegowyKPiRList)this.gridViewKPIRList.GetRow(index));
                    }
                }

                return result;
            }
        }

        /// <summary>
        /// The list last passed to LoadData, null before the first search. ItemsIds and the three
        /// print handlers read it, so they see all loaded rows whatever the grid's own filter
        /// shows.
        /// </summary>
        private List<ZapisKsiegowyKPiRList> _data;

        /// <summary>
        /// Replacing the data source triggers RowCountChanged, which updates the row count label.
        /// </summary>
        public void LoadData(List<ZapisKsiegowyKPiRList> data)
        {
            // The binding source is given the same list object that _data holds.
            this._data = data;
            this.zapisKsiegowyKPiRListBindingSource.DataSource = this._data;
        }

        /// <summary>
        /// Searches again with the filter controls as they are now, which may differ from the
        /// values that produced the rows on screen.
        /// </summary>
        public void RefreshData()
        {
            this.DoSearch();
        }

        private void simpleButtonDelete_Click(object sender, EventArgs e)
        {
            // Ticked rows decide the path. Exactly one runs the single-entry prompt, which shows
            // its Lp. Zero or several go to the bulk path, which does nothing for zero.
            int[] ids = this.SelectedItems.Select(s => s.Id).ToArray();
            if (ids.Length == 1)
            {
                //		USUWANIE pojedynczego wiersza
                this.UsunZapisKsiegowy(this.SelectedItems[0]);
            }
            else
            {
                //		USUWANIE wielu wierszy jednocześnie
                this.UsunZapisyKsiegowe(ids);
            }
        }

        /// <summary>
        /// Works on the focused row, not on the ticked rows the Delete button uses; with Item null
        /// it does nothing.
        /// </summary>
        public void DeleteItem()
        {
            this.UsunZapisKsiegowy(this.Item);
        }

        /// <summary>
        /// A null item, such as when no row is focused, returns without a prompt.
        /// </summary>
        private void UsunZapisKsiegowy(ZapisKsiegowyKPiRList item)
        {
            if ((item != null))
            {
                // Button2 makes No the default, so pressing Enter does not delete.
                if (XtraMessageBox.Show(string.Format("Czy na pewno chcesz usunąć wybrany zapis PKPiR - pozycja '{0}'?", item.Lp),
                                        dorvaRelUI.MainFormAppName,
                                        MessageBoxButtons.YesNo,
                                        MessageBoxIcon.Question,
                                        MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    // The list is then read again from the database rather than the row being
                    // removed from _data.
                    dorvaRelRepository.Instance.KsiegaPodatkowa.DeleteZapisKsiegowyKPIRById(item.Id);
                    this.RefreshData();
                }
            }
        }

        private void UsunZapisyKsiegowe(int[] ids)
        {
            // An empty array returns before any prompt, which is how zero ticked rows end up doing
            // nothing.
            if (ids.Length > 0)
            {
                // string.Format has no placeholders here, so the text is shown as written.
                if (XtraMessageBox.Show(string.Format("Czy na pewno chcesz usunąć wybrane zapisy PKPiR?"),
                                    dorvaRelUI.MainFormAppName,
                                    MessageBoxButtons.YesNo,
                                    MessageBoxIcon.Question,
                                    MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    // Bulk delete asks twice. The second prompt shows the count, and both default
                    // to No.
                    if (XtraMessageBox.Show(string.Format("Czy na pewno chcesz usunąć zapisy PKPiR?\r\nIlość zapisów przeznaczonych do usunięcia: {0}.\r\n\r\nOSTRZEŻENIE: operacja jest ostateczna i nieodwracalna!", ids.Length),
                                        dorvaRelUI.MainFormAppName,
                                        MessageBoxButtons.YesNo,
                                        MessageBoxIcon.Exclamation,
                                        MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                    {
                        // All ids go to the repository in a single call, then the list is read
                        // again.
                        dorvaRelRepository.Instance.KsiegaPodatkowa.DeleteZapisKsiegowyKPIRByIdsNative(ids);
                        this.RefreshData();
                    }
                }
            }
        }

        private void simpleButtonShow_Click(object sender, EventArgs e)
        {
            this.ShowItem(true);
        }

        /// <summary>
        /// The Show button passes true; a caller passing false opens the same dialog without the
        /// read-only setting.
        /// </summary>
        public void ShowItem(bool readOnly)
        {
            if ((this.Item != null))
            {
                // The using block disposes the form after ShowDialog returns, whatever the result.
                using (XtraFormKPIRDetails xtraForm = new XtraFormKPIRDetails())
                {
                    xtraForm.SetReadOnly(readOnly);

                    // The entry is read again by Id rather than taken from the grid row, so the
                    // form gets the repository's record instead of the list row object.
                    var data = dorvaRelRepository.Instance.KsiegaPodatkowa.GetZapisKsiegowyKPIRyId(this.Item.Id);
                    xtraForm.XtraUserControlKPIRDetails.LoadData(data);

                    // The list is reloaded only when the dialog returns OK; a cancelled dialog
                    // leaves it as it is.
                    if (xtraForm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        this.RefreshData();
                    }
                }
            }
        }

        private void simpleButtonAdd_Click(object sender, EventArgs e)
        {
            this.AddItem();
        }

        /// <summary>
        /// The form is shown without LoadData or SetReadOnly, so it opens in the state its
        /// constructor leaves, which this method uses for a new entry.
        /// </summary>
        public void AddItem()
        {
            using (XtraFormKPIRDetails xtraForm = new XtraFormKPIRDetails())
            {
                if (xtraForm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    this.RefreshData();
                }
            }
        }

        #endregion

        /// <summary>
        /// Runs the query with the current filter controls, the same path RefreshData takes.
        /// </summary>
        private void simpleButtonSearch_Click(object sender, EventArgs e)
        {
            this.DoSearch();
        }

        private void simpleButtonClear_Click(object sender, EventArgs e)
        {
            this.DoClear();
        }

        /// <summary>
        /// Only the date editors, the partner chooser and the grid rows are cleared; the three
        /// check boxes and the partner name text keep their values.
        /// </summary>
        private void DoClear()
        {
            // The next search passes null for both dates.
            this.dateEditFilterDateSince.EditValue = this.dateEditFilterDateTo.EditValue = null;
            this.xtraUserControlKontrahentChooser1.ClearData();
            // Emptying the binding source clears the grid without any database call.
            this.zapisKsiegowyKPiRListBindingSource.Clear();
        }

        /// <summary>
        /// Print is enabled here together with Show and Delete, although InitControls leaves Print
        /// enabled from the start and the print handlers use _data rather than the focused row.
        /// </summary>
        private void gridViewKPIRList_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            // Buttons are enabled only for a data row, not for a group row.
            if (this.gridViewKPIRList.IsDataRow(e.FocusedRowHandle))
                this.simpleButtonShow.Enabled = this.simpleButtonDelete.Enabled = this.dropDownButtonPrint.Enabled = true;
            else
                this.simpleButtonShow.Enabled = this.simpleButtonDelete.Enabled = this.dropDownButtonPrint.Enabled = false;
        }

        /// <summary>
        /// Unregistered licences stop at the notice, and no export dialog opens.
        /// </summary>
        private void simpleButtonExport_Click(object sender, EventArgs e)
        {
            // Funkcjonalność dostępna tylko dla zarejestrowanych licencji.
            if (!dorvaRel.Configuration.ConfigurationManager.Instance.LicenseSettings.IsRegisteredVersion)
            {
                ErrorSink.Instance.ShowOnlyForRegistredUsers();
                return;
            }

            using (XtraFormKPIRExport xtraFormExport = new XtraFormKPIRExport())
            {
                // The entity data comes from application configuration, not from the rows in this
                // list.
                var podmiotData = AppConfiguration.Instance.PodmiotJPK;
                // Only the header's DataOd and DataDo are set on this object before it goes to the
                // export control.
                PKPIR jpkPKPIR = new PKPIR();

                try
                {
                    Cursor.Current = Cursors.WaitCursor;

                    // The period comes from the date editors whether or not the period filter is
                    // checked.
                    jpkPKPIR.Naglowek.DataOd = this.dateEditFilterDateSince.DateTime;
                    jpkPKPIR.Naglowek.DataDo = this.dateEditFilterDateTo.DateTime;
                }
                finally
                {
                    Cursor.Current = Cursors.Arrow;
                }

                xtraFormExport.XtraUserControlKPIRExport.LoadData(jpkPKPIR, podmiotData);
                // The dialog's result is not read, and the list is not refreshed afterwards.
                xtraFormExport.ShowDialog();
            }
        }

        /// <summary>
        /// Dodawanie nowego zapisu na podstawie wybranego rekordu.
        /// </summary>
        public void KlonujZapisKsiegowy()
        {
            // Same flow as ShowItem, except that SetReadOnly is not called and the fetched entry
            // passes through SetNew first.
            if ((this.Item != null))
            {
                using (XtraFormKPIRDetails xtraForm = new XtraFormKPIRDetails())
                {
                    var data = dorvaRelRepository.Instance.KsiegaPodatkowa.GetZapisKsiegowyKPIRyId(this.Item.Id);

                    // SetNew runs on the fetched entry before the form loads it, so the form
                    // receives the entry in its changed state.
                    data.SetNew();

                    xtraForm.XtraUserControlKPIRDetails.LoadData(data);

                    if (xtraForm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        this.RefreshData();
                    }
                }
            }
        }

        /// <summary>
        /// Renumeracja kolejnych zapisów.
        /// </summary>
        public void RenumerujLPs()
        {
            // Renumbering works from the focused row; with no focused entry nothing happens and no
            // prompt is shown.
            if ((this.Item != null))
            {
                // Numbering restarts at the focused entry's Lp plus one. For a focused Lp of 7,
                // the next shown row gets 8, the one after gets 9, and so on.
                int number = this.Item.Lp + 1;

                if (XtraMessageBox.Show(string.Format("Czy na pewno chcesz dokonać renumeracji kolejnych zapisów zaczynając od numeru {0}?", number),
                                        dorvaRelUI.MainFormAppName,
                                        MessageBoxButtons.YesNo,
                                        MessageBoxIcon.Question,
                                        MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    List<int> ids = new List<int>();
                    int focusedRowHandle = this.gridViewKPIRList.FocusedRowHandle;

                    // When the focused row is the last data row, the list stays empty and is
                    // passed on as is.
                    if (this.gridViewKPIRList.IsDataRow(focusedRowHandle))
                    {
                        // Row handles follow the grid's current sort and filter. Every data row
                        // shown below the focused one is renumbered. With the default Lp ascending
                        // sort and no filter, these are the entries after the focused Lp.
                        for (int i = focusedRowHandle + 1; i < this.gridViewKPIRList.DataRowCount; i++)
                        {
                            if (this.gridViewKPIRList.IsDataRow(i))
                            {
                                var item = this.gridViewKPIRList.GetRow(i) as ZapisKsiegowyKPiRList;
                                if (item != null)
                                {
                                    // Ids are collected in display order, top to bottom, so the
                                    // array handed to the repository follows the grid.
                                    ids.Add(item.Id);
                                }
                            }
                        }
                    }

                    // The array may be empty; the repository call and the refresh run anyway.
                    dorvaRelRepository.Instance.KsiegaPodatkowa.RenumerujLPs(ids.ToArray(), number);
                    this.RefreshData();
                }
            }
        }

        #region print operation

        /// <summary>
        /// barButtonItemPrintKPIR is hidden in InitializeComponent, so only the 2017 and 2026 items
        /// show in the print menu. The three print handlers differ only in the report type they
        /// create.
        /// </summary>
        private void barButtonItemPrintKPIR_ItemClick(object sender, ItemClickEventArgs e)
        {
            var report = ReportHelper.CreateFromReportType(typeof(XtraReportKPIR));
            // The invariant culture keeps the date part in ASCII digits, e.g. KPIR_yyyyMMdd,
            // whatever the user's locale.
            report.DocumentName = string.Format($"KPIR_{DateTime.Today.ToString("yyyyMMdd", CultureInfo.InvariantCulture)}");
            // The report gets every loaded row in _data, not the grid's filtered or ticked rows.
            report.Report.LoadData(new dorvaRel.ORM.Models.Reports.ReportKPIR { Details = this._data });
            XtraFormReportPreview.OpenForm(report);
        }

        /// <summary>
        /// Same as the handler above, with XtraReportKPIR2017; the document name and the data are
        /// built the same way.
        /// </summary>
        private void barButtonItemPrintKPIR2017_ItemClick(object sender, ItemClickEventArgs e)
        {
            var report = ReportHelper.CreateFromReportType(typeof(XtraReportKPIR2017));
            report.DocumentName = string.Format($"KPIR_{DateTime.Today.ToString("yyyyMMdd", CultureInfo.InvariantCulture)}");
            report.Report.LoadData(new dorvaRel.ORM.Models.Reports.ReportKPIR { Details = this._data });
            XtraFormReportPreview.OpenForm(report);
        }

        /// <summary>
        /// Same again, with XtraReportKPIR2026.
        /// </summary>
        private void barButtonItemPrintKPIR2026_ItemClick(object sender, ItemClickEventArgs e)
        {
            var report = ReportHelper.CreateFromReportType(typeof(XtraReportKPIR2026));
            report.DocumentName = string.Format($"KPIR_{DateTime.Today.ToString("yyyyMMdd", CultureInfo.InvariantCulture)}");
            report.Report.LoadData(new dorvaRel.ORM.Models.Reports.ReportKPIR { Details = this._data });
            XtraFormReportPreview.OpenForm(report);
        }

        /// <summary>
        /// The button's DropDownControl is popupMenuPrint, set in InitializeComponent, so a click
        /// on the button body opens the same menu as its arrow.
        /// </summary>
        private void dropDownButtonPrint_Click(object sender, EventArgs e)
        {
            this.dropDownButtonPrint.ShowDropDown();
        }

        #endregion

        /// <summary>
        /// Opens popupMenuActions, which holds the KSeF and JPK submenus.
        /// </summary>
        private void dropDownButtonActions_Click(object sender, EventArgs e)
        {
            this.dropDownButtonActions.ShowDropDown();
        }

        /// <summary>
        /// The KSeF submenu holding this item is hidden when KSeF support was off in configuration
        /// at load time.
        /// </summary>
        private void barButtonItemKSeFUzupelnijNumeryKSeF_ItemClick(object sender, ItemClickEventArgs e)
        {
            if ((this.Item != null))
            {
                // Uses the ticked rows; the focused row only gates the action. Nothing ticked
                // yields an empty id list, and the list is not refreshed afterwards.
                var ids = this.SelectedItems.Select(s => s.Id).ToArray();
                dorvaRelRepository.Instance.KsiegaPodatkowa.UzupelnijNumeryKSeF(ids);
            }
        }

        /// <summary>
        /// Everything up to RunWorkerAsync runs on the UI thread and reads the file once; the
        /// worker receives the parsed document, not the file name.
        /// </summary>
        private void barButtonItemJPKImportujZPliku_ItemClick(object sender, ItemClickEventArgs e)
        {
            bool isSelected = false;
            string fileName = "";

            // The dialog is disposed before the file is read; only the chosen path is kept.
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                // The filter string becomes "Plik XML|*.xml|Wszystkie pliki|*.*", in description
                // and pattern pairs.
                dlg.Filter += "Plik XML|*.xml";
                dlg.Filter += "|Wszystkie pliki|*.*";

                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    fileName = dlg.FileName;
                    isSelected = true;
                }
            }

            if (isSelected)
            {
                //	Wczytanie do obiektu XDocument (XML) dokumentu rejestrującego dane pochodzące z pliku.
                XDocument xDoc;
                // With DTD processing prohibited, a file holding a DOCTYPE fails to load with an
                // XmlException. With no resolver, no outside resource is fetched while reading.
                var readerSettings = new System.Xml.XmlReaderSettings { DtdProcessing = System.Xml.DtdProcessing.Prohibit, XmlResolver = null };
                // XmlReader.Create opens the file by path, so a missing or locked file throws
                // here, before any prompt.
                using (var reader = System.Xml.XmlReader.Create(fileName, readerSettings))
                {
                    xDoc = XDocument.Load(reader);
                }

                // These three checks run before any row is counted or saved. A thrown exception
                // leaves the ledger untouched.
                if (xDoc.Root.Name.LocalName != "JPK")
                {
                    throw new Exception("Plik nie zawiera elementu JPK.");
                }

                // Analiza zawartości pliku pod kątem konwencji pliku JPK PKPIR
                XNamespace jpkNS = xDoc.Root.GetDefaultNamespace();
                // The namespace is compared as an exact string, trailing slash included. A file
                // from any other schema is rejected.
                if (jpkNS != "http://jpk.mf.gov.pl/wzor/2024/10/30/10302/")
                {
                    throw new Exception("Plik JPK ma nieoczekiwany wzór.");
                }

                // Naglowek is read without a null check, so a file without it fails at the next
                // statement with a NullReferenceException.
                var naglowekElement = xDoc.Root.Element(jpkNS + "Naglowek");
                // The header must hold KodFormularza with a kodSystemowy attribute; both are read
                // without a null check.
                string jpkKodFormularza = naglowekElement.Element(jpkNS + "KodFormularza").Attribute("kodSystemowy").Value ?? "";
                if (jpkKodFormularza != "JPK_PKPIR (3)")
                {
                    throw new Exception($"Plik JPK ma nieobsługiwany kod systemowy: {jpkKodFormularza}.");
                }

                // Both dates stay as the file's text and are only shown in the prompt; rows take
                // their dates from K_2.
                string jpkDataOd = naglowekElement.Element(jpkNS + "DataOd").Value ?? "";
                string jpkDataDo = naglowekElement.Element(jpkNS + "DataDo").Value ?? "";

                // Podmiot1 must exist; a file without it throws at the first element lookup below.
                var podmiot1Element = xDoc.Root.Element(jpkNS + "Podmiot1");
                string jpkPodmiot1NIP = "";

                // NIP is matched by local name only, so its namespace does not matter. Single
                // throws when a party element has no NIP or more than one. With neither party
                // element present, the NIP shown is empty.
                if (podmiot1Element.Element(jpkNS + "OsobaFizyczna") != null)
                {
                    jpkPodmiot1NIP = podmiot1Element.Element(jpkNS + "OsobaFizyczna").Elements().Where(w => w.Name.LocalName == "NIP").Single().Value ?? "";
                }
                else if (podmiot1Element.Element(jpkNS + "OsobaNiefizyczna") != null)
                {
                    jpkPodmiot1NIP = podmiot1Element.Element(jpkNS + "OsobaNiefizyczna").Elements().Where(w => w.Name.LocalName == "NIP").Single().Value ?? "";
                }

                // This count sets the progress bar's range and is shown to the user before import.
                int countPKPIRWiersz = xDoc.Root.Elements(jpkNS + "PKPIRWiersz").Count();

                // Button2 makes No the default, so pressing Enter cancels the import.
                if (XtraMessageBox.Show(string.Format($"Plik JPK w formacie '{jpkKodFormularza}'\r\nzawiera zapisy za okres od {jpkDataOd} do {jpkDataDo}\r\nIlość wierszy: {countPKPIRWiersz}\r\nDane podmiotu: {jpkPodmiot1NIP}.\r\n\r\nCzy chcesz zaimportować zapisy do PKPiR?"),
                                    dorvaRelUI.MainFormAppName,
                                    MessageBoxButtons.YesNo,
                                    MessageBoxIcon.Question,
                                    MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    // Inicjalizacja i wyświetlenie kontrolki paska postępu.
                    this.progressBarControl1.Position = 0;
                    // The progress bar's range is one step per row, from 0 to the row count.
                    this.progressBarControl1.Properties.Minimum = 0;
                    this.progressBarControl1.Properties.Maximum = countPKPIRWiersz;
                    // The progress item is hidden in InitializeComponent and shown only while an
                    // import runs; RunWorkerCompleted hides it again.
                    this.layoutControlItemProgressBarControl.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;

                    // Import zapisów w osobnym wątku.
                    this.ParentForm.UseWaitCursor = true;
                    // Lets the wait cursor and the newly shown progress bar paint before the
                    // worker starts.
                    Application.DoEvents();
                    // The parsed document goes to the worker as its argument. The UI thread does
                    // not touch it again until the work ends.
                    this.backgroundWorkerFileImport.RunWorkerAsync(xDoc);
                }
            }
        }

        /// <summary>
        /// Runs on the BackgroundWorker thread. Each PKPIRWiersz is saved on its own through
        /// AddZapisKsiegowyKPIR. The first row that fails stops the loop, and rows saved before it
        /// stay saved. liczbaWierszy counts rows started, including a failing one, but it reaches
        /// the caller only when every row succeeds.
        /// </summary>
        private void ImportujZPlikuJPK(XDocument xDoc, out int liczbaWierszy)
        {
            // The out parameter is set before any row; with no PKPIRWiersz elements the loop is
            // skipped and 0 comes back.
            liczbaWierszy = 0;
            // The namespace was already checked on the UI thread; here it only builds element
            // names.
            XNamespace jpkNS = xDoc.Root.GetDefaultNamespace();

            // Only direct children of the root are read, in file order.
            foreach (var pkpirWierszElement in xDoc.Root.Elements(jpkNS + "PKPIRWiersz"))
            {
                // The try wraps a single row, so the rethrown message carries the XML of the row
                // that failed.
                try
                {
                    // The counter goes up before reporting. The first row reports 1 and the last
                    // reports the row count, which is the progress bar's Maximum.
                    liczbaWierszy += 1;
                    // ReportProgress carries the 1-based row number, not a percentage. The bar's
                    // Maximum is set to the row count, so Position lines up with rows done.
                    this.backgroundWorkerFileImport.ReportProgress(liczbaWierszy);

                    // Properties the file does not set keep the values the new object gives them.
                    var data = new ZapisKsiegowyKPiRDetails();

                    // K_1 and K_2 are read without a null check, so a row missing either one fails
                    // here and is reported with its XML.
                    data.Lp = pkpirWierszElement.Element(jpkNS + "K_1").Value ?? "";
                    // K_2 must be exactly yyyy-MM-dd; any other form throws FormatException. The
                    // file gives one date per row, so DataZapisu takes the same value.
                    data.DataZdarzenia = DateTime.ParseExact(pkpirWierszElement.Element(jpkNS + "K_2").Value, "yyyy-MM-dd", CultureInfo.InvariantCulture);
                    data.DataZapisu = data.DataZdarzenia;
                    // Optional text elements K_3A to K_6 become empty strings when missing.
                    data.NumerDowoduKsiegowego = (pkpirWierszElement.Element(jpkNS + "K_3A") != null) ? pkpirWierszElement.Element(jpkNS + "K_3A").Value : "";
                    data.NumerKSeF = (pkpirWierszElement.Element(jpkNS + "K_3B") != null) ? pkpirWierszElement.Element(jpkNS + "K_3B").Value : "";
                    data.KontrahentNIPEU = (pkpirWierszElement.Element(jpkNS + "K_4A") != null) ? pkpirWierszElement.Element(jpkNS + "K_4A").Value : "";
                    data.KontrahentNIP = (pkpirWierszElement.Element(jpkNS + "K_4B") != null) ? pkpirWierszElement.Element(jpkNS + "K_4B").Value : "";
                    data.KontrahentNazwa = (pkpirWierszElement.Element(jpkNS + "K_5A") != null) ? pkpirWierszElement.Element(jpkNS + "K_5A").Value : "";
                    data.KontahentAdres.Uproszczony = true;
                    data.KontahentAdres.AdresUprLinia1 = (pkpirWierszElement.Element(jpkNS + "K_5B") != null) ? pkpirWierszElement.Element(jpkNS + "K_5B").Value : "";
                    data.KontahentAdres.AdresUprLinia2 = "";
                    data.Opis = (pkpirWierszElement.Element(jpkNS + "K_6") != null) ? pkpirWierszElement.Element(jpkNS + "K_6").Value : "";

                    // Amounts are parsed with the invariant culture: a dot is the decimal
                    // separator, e.g. "1234.50". A missing element leaves the property as the new
                    // object set it.
                    if (pkpirWierszElement.Element(jpkNS + "K_7") != null)
                        data.PrzychodSprzedazTowarowIUslug = decimal.Parse(pkpirWierszElement.Element(jpkNS + "K_7").Value, CultureInfo.InvariantCulture);
                    if (pkpirWierszElement.Element(jpkNS + "K_8") != null)
                        data.PrzychodPozostale = decimal.Parse(pkpirWierszElement.Element(jpkNS + "K_8").Value, CultureInfo.InvariantCulture);
                    if (pkpirWierszElement.Element(jpkNS + "K_10") != null)
                        data.ZakupyTowarow = decimal.Parse(pkpirWierszElement.Element(jpkNS + "K_10").Value, CultureInfo.InvariantCulture);
                    if (pkpirWierszElement.Element(jpkNS + "K_11") != null)
                        data.ZakupyKosztyUboczne = decimal.Parse(pkpirWierszElement.Element(jpkNS + "K_11").Value, CultureInfo.InvariantCulture);
                    if (pkpirWierszElement.Element(jpkNS + "K_12") != null)
                        data.WydatkiWynagrodzenia = decimal.Parse(pkpirWierszElement.Element(jpkNS + "K_12").Value, CultureInfo.InvariantCulture);
                    if (pkpirWierszElement.Element(jpkNS + "K_13") != null)
                        data.WydatkiPozostale = decimal.Parse(pkpirWierszElement.Element(jpkNS + "K_13").Value, CultureInfo.InvariantCulture);
                    if (pkpirWierszElement.Element(jpkNS + "K_15") != null)
                        data.Inne = decimal.Parse(pkpirWierszElement.Element(jpkNS + "K_15").Value, CultureInfo.InvariantCulture);
                    // K_16A is text and is copied without parsing.
                    if (pkpirWierszElement.Element(jpkNS + "K_16A") != null)
                        data.KosztyDzialalnosciBROpis = (pkpirWierszElement.Element(jpkNS + "K_16A") != null) ? pkpirWierszElement.Element(jpkNS + "K_16A").Value : "";
                    if (pkpirWierszElement.Element(jpkNS + "K_16B") != null)
                        data.KosztyDzialalnosciBR = decimal.Parse(pkpirWierszElement.Element(jpkNS + "K_16B").Value, CultureInfo.InvariantCulture);
                    // K_17 is also copied as text.
                    if (pkpirWierszElement.Element(jpkNS + "K_17") != null)
                        data.Uwagi = (pkpirWierszElement.Element(jpkNS + "K_17") != null) ? pkpirWierszElement.Element(jpkNS + "K_17").Value : "";

                    dorvaRelRepository.Instance.KsiegaPodatkowa.AddZapisKsiegowyKPIR(data);
                }
                catch (Exception ex)
                {
                    // Only the inner message is kept. The row's XML, unformatted, is added so the
                    // user can find the row that failed.
                    throw new Exception($"Wystąpił błąd przy imporcie zapisów z pliku: {ex.Message}.\r\nDane:\r\n{pkpirWierszElement.ToString(SaveOptions.DisableFormatting)}");
                }
            }
        }

        /// <summary>
        /// Runs on the worker thread; progress reaches the UI only through ReportProgress, and the
        /// result only through e.Result.
        /// </summary>
        private void backgroundWorkerFileImport_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            var doc = (XDocument)e.Argument;
            int cnt = 0;
            // An exception from the import ends DoWork here; BackgroundWorker catches it and hands
            // it to RunWorkerCompleted as e.Error.
            this.ImportujZPlikuJPK(doc, out cnt);

            // BackgroundWorker's Result getter throws when the work ended with an error.
            // RunWorkerCompleted therefore checks e.Error before it reads e.Result, and that order
            // must stay.
            e.Result = cnt;
        }

        /// <summary>
        /// BackgroundWorker raises this on the UI thread, so the bar can be set directly.
        /// </summary>
        private void backgroundWorkerFileImport_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            // ProgressPercentage holds the row number, as the worker reports it.
            this.progressBarControl1.Position = e.ProgressPercentage;
        }

        /// <summary>
        /// Runs on the UI thread after DoWork ends, either normally or by exception.
        /// </summary>
        private void backgroundWorkerFileImport_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            try
            {
                // The worker's exception is rethrown here on the UI thread. The finally block
                // still hides the progress bar and clears the wait cursor. The list is refreshed
                // only on success, so rows saved before a failing row appear after the next
                // search.
                if (e.Error != null)
                {
                    // The finally block below runs first, then the import error leaves this
                    // handler.
                    throw e.Error;
                }

                int result = (int)e.Result;
                // The count is the number of rows started; on this path every one of them was
                // saved.
                XtraMessageBox.Show(string.Format("Import operacji zakończony.\r\nIlość zaimportowanych wierszy: {0}.", result),
                                    dorvaRelUI.MainFormAppName,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Asterisk,
                                    MessageBoxDefaultButton.Button1);
                // A file with no PKPIRWiersz rows reports 0 and skips the refresh.
                if (result > 0)
                {
                    this.RefreshData();
                }
            }
            finally
            {
                // The finally block runs on error as well, so the wait cursor never stays on.
                this.ParentForm.UseWaitCursor = false;

                this.progressBarControl1.Position = 0;
                this.progressBarControl1.Properties.Minimum = 0;
                // The range goes back to 0 to 100 for the next use.
                this.progressBarControl1.Properties.Maximum = 100;
                this.layoutControlItemProgressBarControl.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            }
        }

        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            // The container holds the components created with it in InitializeComponent, such as
            // barManager1, both popup menus and the binding source; child controls are disposed by
            // base.Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Wymagana metoda obsługi projektanta — nie należy modyfikować
        /// jej zawartości w edytorze kodu.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.layoutControlMain = new DevExpress.XtraLayout.LayoutControl();
            this.progressBarControl1 = new DevExpress.XtraEditors.ProgressBarControl();
            this.dropDownButtonActions = new DevExpress.XtraEditors.DropDownButton();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barButtonItemPrintKPIR = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemPrintKPIR2017 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemPrintKPIR2026 = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItemKSeF = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItemKSeFUzupelnijNumeryKSeF = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItemJPK = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItemJPKImportujZPliku = new DevExpress.XtraBars.BarButtonItem();
            this.popupMenuActions = new DevExpress.XtraBars.PopupMenu(this.components);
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
            this.colNumerKSeF = new DevExpress.XtraGrid.Columns.GridColumn();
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
            this.layoutControlItemProgressBarControl = new DevExpress.XtraLayout.LayoutControlItem();
            this.backgroundWorkerFileImport = new System.ComponentModel.BackgroundWorker();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).BeginInit();
            this.layoutControlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuActions)).BeginInit();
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
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemProgressBarControl)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControlMain
            // 
            this.layoutControlMain.AllowCustomization = false;
            this.layoutControlMain.Controls.Add(this.progressBarControl1);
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
            // progressBarControl1
            // 
            this.progressBarControl1.Location = new System.Drawing.Point(236, 519);
            this.progressBarControl1.MenuManager = this.barManager1;
            this.progressBarControl1.Name = "progressBarControl1";
            this.progressBarControl1.Size = new System.Drawing.Size(154, 17);
            this.progressBarControl1.StyleController = this.layoutControlMain;
            this.progressBarControl1.TabIndex = 22;
            // 
            // dropDownButtonActions
            // 
            this.dropDownButtonActions.DropDownControl = this.popupMenuActions;
            this.dropDownButtonActions.Image = global::dorvaRel.UI.ERP.Properties.Resources.btn_command;
            this.dropDownButtonActions.Location = new System.Drawing.Point(396, 502);
            this.dropDownButtonActions.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.dropDownButtonActions.Name = "dropDownButtonActions";
            this.dropDownButtonActions.Size = new System.Drawing.Size(155, 34);
            this.dropDownButtonActions.StyleController = this.layoutControlMain;
            this.dropDownButtonActions.TabIndex = 21;
            this.dropDownButtonActions.Text = "Polecenia";
            this.dropDownButtonActions.Click += new System.EventHandler(this.dropDownButtonActions_Click);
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
            this.barButtonItemKSeFUzupelnijNumeryKSeF,
            this.barSubItemJPK,
            this.barButtonItemJPKImportujZPliku});
            this.barManager1.MaxItemId = 8;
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
            // barButtonItem1
            // 
            this.barButtonItem1.Caption = "barButtonItem1";
            this.barButtonItem1.Id = 4;
            this.barButtonItem1.Name = "barButtonItem1";
            // 
            // barSubItemJPK
            // 
            this.barSubItemJPK.Caption = "JPK";
            this.barSubItemJPK.Id = 6;
            this.barSubItemJPK.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemJPKImportujZPliku)});
            this.barSubItemJPK.Name = "barSubItemJPK";
            // 
            // barButtonItemJPKImportujZPliku
            // 
            this.barButtonItemJPKImportujZPliku.Caption = "Importuj z pliku...";
            this.barButtonItemJPKImportujZPliku.Id = 7;
            this.barButtonItemJPKImportujZPliku.Name = "barButtonItemJPKImportujZPliku";
            this.barButtonItemJPKImportujZPliku.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemJPKImportujZPliku_ItemClick);
            // 
            // popupMenuActions
            // 
            this.popupMenuActions.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItemKSeF),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItemJPK)});
            this.popupMenuActions.Manager = this.barManager1;
            this.popupMenuActions.Name = "popupMenuActions";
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
            this.dropDownButtonPrint.Image = global::dorvaRel.UI.ERP.Properties.Resources.btn_print;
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
            this.simpleButtonExport.Image = global::dorvaRel.UI.ERP.Properties.Resources.btn_export;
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
            this.simpleButtonShow.Image = global::dorvaRel.UI.ERP.Properties.Resources.btn_choose;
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
            this.simpleButtonAdd.Image = global::dorvaRel.UI.ERP.Properties.Resources.btn_add;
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
            this.simpleButtonDelete.Image = global::dorvaRel.UI.ERP.Properties.Resources.btn_delete;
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
            this.zapisKsiegowyKPiRListBindingSource.DataSource = typeof(dorvaRel.ORM.Models.KsiegaPodatkowa.ZapisKsiegowyKPiRList);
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
            // colNumerKSeF
            // 
            this.colNumerKSeF.Caption = "Numer KSeF";
            this.colNumerKSeF.FieldName = "NumerKSeF";
            this.colNumerKSeF.Name = "colNumerKSeF";
            this.colNumerKSeF.Visible = true;
            this.colNumerKSeF.VisibleIndex = 4;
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
            this.colUwagi.AppearanceCell.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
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
            this.layoutControlItemActions,
            this.layoutControlItemProgressBarControl});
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
            this.emptySpaceItem1.Size = new System.Drawing.Size(160, 17);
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
            // layoutControlItemProgressBarControl
            // 
            this.layoutControlItemProgressBarControl.Control = this.progressBarControl1;
            this.layoutControlItemProgressBarControl.Location = new System.Drawing.Point(220, 503);
            this.layoutControlItemProgressBarControl.Name = "layoutControlItemProgressBarControl";
            this.layoutControlItemProgressBarControl.Size = new System.Drawing.Size(160, 23);
            this.layoutControlItemProgressBarControl.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemProgressBarControl.TextVisible = false;
            this.layoutControlItemProgressBarControl.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // backgroundWorkerFileImport
            // 
            this.backgroundWorkerFileImport.WorkerReportsProgress = true;
            this.backgroundWorkerFileImport.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerFileImport_DoWork);
            this.backgroundWorkerFileImport.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorkerFileImport_ProgressChanged);
            this.backgroundWorkerFileImport.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerFileImport_RunWorkerCompleted);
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
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuActions)).EndInit();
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
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemProgressBarControl)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Hosts every editor and button of the control; layout customization by the user is turned
        /// off.
        /// </summary>
        private DevExpress.XtraLayout.LayoutControl layoutControlMain;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupMain;
        /// <summary>
        /// The grid control is of the project's own type; the constructor makes this control its
        /// IMenuStripActionsOwner, and its Load runs InitGridControl.
        /// </summary>
        private MyXtraGridControl myXtraGridControlKPIRList;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemGrid;
        /// <summary>
        /// Feeds _data to the grid; DoClear empties it directly.
        /// </summary>
        private System.Windows.Forms.BindingSource zapisKsiegowyKPiRListBindingSource;
        /// <summary>
        /// Read-only, sorted by Lp ascending, with check-box multi-select; these settings shape
        /// Item, SelectedItems and the renumber loop.
        /// </summary>
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewKPIRList;
        /// <summary>
        /// Sorts by value and is the view's default sort column.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn colLp;
        private DevExpress.XtraGrid.Columns.GridColumn colDataZdarzenia;
        private DevExpress.XtraGrid.Columns.GridColumn colDataZapisu;
        private DevExpress.XtraGrid.Columns.GridColumn colNumerDowoduKsiegowego;
        private DevExpress.XtraGrid.Columns.GridColumn colKontrahentNazwa;
        private DevExpress.XtraGrid.Columns.GridColumn colOpis;
        /// <summary>
        /// PrzychodRazem, ZakupyRazem, WydatkiRazem, Inne and KosztyDzialalnosciBR each show a
        /// footer sum formatted with N2.
        /// </summary>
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
        /// <summary>
        /// The period start: the first day of the month from SetDefaults, or null after DoClear.
        /// </summary>
        private DevExpress.XtraEditors.DateEdit dateEditFilterDateSince;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupFiltr;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemDateSince;
        private DevExpress.XtraEditors.SimpleButton simpleButtonSearch;
        private DevExpress.XtraEditors.DateEdit dateEditFilterDateTo;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemDateTo;
        /// <summary>
        /// Its caption doubles as the row-count label that RowCountChanged rewrites.
        /// </summary>
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemSearchButton;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private dorvaRel.UI.ERP.Kontrahenci.XtraUserControlKontrahentChooser xtraUserControlKontrahentChooser1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemKontrahent;
        private DevExpress.XtraEditors.SimpleButton simpleButtonClear;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        /// <summary>
        /// Bound to KontrahentAdresFull, not to a field named after the column.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn colKontrahentAdres;
        /// <summary>
        /// Shared memo editor for the multi-line text columns; with RowAutoHeight on, rows grow to
        /// fit their text.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit repositoryItemMemoEditMultiline;
        private DevExpress.XtraGrid.Columns.GridColumn colInne;
        private DevExpress.XtraGrid.Columns.GridColumn colUwagi;
        private DevExpress.XtraGrid.Columns.GridColumn colKosztyDzialalnosciBR;
        private DevExpress.XtraEditors.SimpleButton simpleButtonExport;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemExport;
        /// <summary>
        /// Starts checked, as does checkEditByKontrahent; checkEditByKontrahentNazwa has no
        /// starting value set.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit checkEditByDate;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemByOkres;
        private DevExpress.XtraEditors.CheckEdit checkEditByKontrahent;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemByKontrahent;
        private DevExpress.XtraEditors.DropDownButton dropDownButtonPrint;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemWydruk;
        private DevExpress.XtraBars.PopupMenu popupMenuPrint;
        /// <summary>
        /// Hidden in InitializeComponent, though still wired to its click handler.
        /// </summary>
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
        /// <summary>
        /// Its visibility is set in InitControls from the KSeF configuration switch.
        /// </summary>
        private DevExpress.XtraBars.BarSubItem barSubItemKSeF;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private DevExpress.XtraBars.BarButtonItem barButtonItemKSeFUzupelnijNumeryKSeF;
        private DevExpress.XtraGrid.Columns.GridColumn colNumerKSeF;
        private DevExpress.XtraBars.BarSubItem barSubItemJPK;
        private DevExpress.XtraBars.BarButtonItem barButtonItemJPKImportujZPliku;
        /// <summary>
        /// WorkerReportsProgress is set, which ReportProgress requires; cancellation is not
        /// enabled.
        /// </summary>
        private System.ComponentModel.BackgroundWorker backgroundWorkerFileImport;
        private DevExpress.XtraEditors.ProgressBarControl progressBarControl1;
        /// <summary>
        /// Hidden until an import starts, and hidden again when it ends.
        /// </summary>
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemProgressBarControl;

        #endregion
    }
}
