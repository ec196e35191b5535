/*
 * Lists income-ledger entries in a grid and lets the user search, add, view, clone, delete,
 * renumber, print, export and import them. The load handler seeds the filter with the current
 * month and then runs a search. Each search fetches a list from the repository, keeps it in _data
 * and binds it to the grid. Most actions that change entries go through the repository and then
 * call RefreshData, which repeats the search with the current filter. The JPK import checks the
 * XML file's header on the UI thread, inserts its rows on a BackgroundWorker, and restores the
 * progress bar and cursor when the worker completes.
 */
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;
using dorvaRel.ORM.Models.EwidencjaPrzychodow;
using dorvaRel.ORM.Models.JPK;
using dorvaRel.Configuration;
using dorvaRel.UI.ERP.Kontrahenci;
using dorvaRel.UI.ERP.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;

namespace dorvaRel.UI.ERP.EwidencjaPrzychodow
{
    public partial class XtraUserControlEwPrzychodowList : MyXtraUserControl, IMenuStripActions
    {
        /// <summary>
        /// Context-menu entry added in InitGridControl; its visibility is toggled each time the
        /// menu opens.
        /// </summary>
        private ToolStripMenuItem _contextMenuRenumerujLPs;
        private ToolStripMenuItem _contextMenuKlonujZapisKsigowy;
        /// <summary>
        /// The list last loaded by a search. The print handlers pass this whole list to reports and
        /// ItemsIds reads from it, so they ignore any grid-side filter or sort the user applied.
        /// </summary>
        private List<ORM.Models.EwidencjaPrzychodow.ZapisKsiegowyEwPrzychodowList> _data;

        public XtraUserControlEwPrzychodowList()
        {
            InitializeComponent();
            // Runs after InitializeComponent, which sets this owner to null, so the grid's context
            // menu can call back into this control's IMenuStripActions members.
            myXtraGridControlEwPrzychodowList.IMenuStripActionsOwner = this;
        }

        private void XtraUserControlEwPrzychodowList_Load(object sender, EventArgs e)
        {
            // The design-mode check keeps the designer from running repository and configuration
            // calls.
            if (!dorvaRelUI.IsDesignMode)
            {
                FillSlowniki();
                // InitControls must run before DoSearch because it writes the default month into
                // the date filters that the first search reads.
                InitControls();
                DoSearch();
            }
        }

        private void myXtraGridControlEwPrzychodowList_Load(object sender, EventArgs e)
        {
            if (!dorvaRelUI.IsDesignMode)
            {
                // The context-menu hooks are attached when the grid loads, because they need the
                // grid's ContextMenuStrip.
                InitGridControl();
            }
        }

        private void InitGridControl()
        {
            gridViewEwPrzychodowList.GridControl.ContextMenuStrip.Opening += ContextMenuStrip_Opening;
            gridViewEwPrzychodowList.RowCountChanged += GridViewEwPrzychodowList_RowCountChanged;
            // EnhanceContextMenu returns the created item. It is stored so
            // ContextMenuStrip_Opening can hide it when no row is focused.
            _contextMenuRenumerujLPs = myXtraGridControlEwPrzychodowList.EnhanceContextMenu("Renumeruj kolejne zapisy", delegate (object sender, EventArgs e)
            {
                RenumerujLPs();
            }, null);
            _contextMenuKlonujZapisKsigowy = myXtraGridControlEwPrzychodowList.EnhanceContextMenu("Klonuj zapis księgowy", delegate (object sender, EventArgs e)
            {
                KlonujZapisKsiegowy();
            }, null);
        }

        private void GridViewEwPrzychodowList_RowCountChanged(object sender, EventArgs e)
        {
            // DataRowCount counts the rows the grid shows after its own filtering, while the
            // binding source counts every loaded row. For example, with 40 loaded and a grid
            // filter leaving 12, the label reads "Liczba pozycji: 12 (40)".
            layoutControlItemSearchButton.Text = string.Format("Liczba pozycji: {0} ({1})", gridViewEwPrzychodowList.DataRowCount, zapisKsiegowyEwPrzychodowListBindingSource.Count);
        }

        private void FillSlowniki()
        {
        }

        private void InitControls()
        {
            SetDefaults();

            // Delete and show stay disabled until FocusedRowChanged reports a data row.
            simpleButtonDelete.Enabled = simpleButtonShow.Enabled = false;

            xtraUserControlKontrahentChooser1.AddButtonShown = false;
            xtraUserControlKontrahentChooser1.ShowButtonShown = false;

            #region KSeF
            // The KSeF submenu in the actions popup is shown only when KSeF handling is switched
            // on in configuration.
            if(ConfigurationManager.Instance.KSeFSettings.WlaczObslugeKSeF)
                barSubItemKSeF.Visibility = BarItemVisibility.Always;
            else
                barSubItemKSeF.Visibility = BarItemVisibility.Never;
            #endregion
        }

        /// <summary>
        /// Sets the date filter to the first and last day of today's month. A 30-day month gives
        /// day 1 to day 30, and February in a leap year gives day 1 to day 29, because
        /// DateTime.DaysInMonth supplies the last day.
        /// </summary>
        private void SetDefaults()
        {
            DateTime showDate = DateTime.Today;
            dateEditFilterDateSince.EditValue = new DateTime(showDate.Year, showDate.Month, 1);
            dateEditFilterDateTo.EditValue = new DateTime(showDate.Year, showDate.Month, DateTime.DaysInMonth(showDate.Year, showDate.Month));
        }

        private void ContextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            // Only the renumber entry depends on a focused row; the clone entry stays visible and
            // KlonujZapisKsiegowy checks Item itself.
            if (Item != null)
                _contextMenuRenumerujLPs.Visible = true;
            else
                _contextMenuRenumerujLPs.Visible = false;
        }

        private void DoSearch()
        {
            try
            {
                // The wait cursor is reset in finally so it also returns to the arrow when the
                // query throws.
                Cursor.Current = Cursors.WaitCursor;
                List<ZapisKsiegowyEwPrzychodowList> data = GetDataFromDatabase();
                LoadData(data);
            }
            finally
            {
                Cursor.Current = Cursors.Arrow;
            }
        }

        /// <summary>
        /// Sends each filter's checkbox state along with its value, and the repository decides
        /// which filters apply. With no contractor chosen the id is null, and a null EditValue in a
        /// date editor becomes a null DateTime?.
        /// </summary>
        private List<ZapisKsiegowyEwPrzychodowList> GetDataFromDatabase()
        {
            ORM.Models.Kontrahenci.KontahentChooser kontrahentChooser = xtraUserControlKontrahentChooser1.SelectedItem;
            return ORM.dorvaRelRepository.Instance.EwidencjaPrzychodow.GetEwPrzychodowListByParams(
                checkEditByDate.Checked,
                (DateTime?)(dateEditFilterDateSince.EditValue),
                (DateTime?)(dateEditFilterDateTo.EditValue),
                checkEditByKontrahent.Checked,
                kontrahentChooser != null ? (int?)kontrahentChooser.Id : null,
                checkEditByKontrahentNazwa.Checked,
                textEditKontrahentNazwa.Text ?? "");
        }

        /// <summary>
        /// The focused grid row as an entry, or null when no data row is focused, for example on an
        /// empty grid.
        /// </summary>
        public ZapisKsiegowyEwPrzychodowList Item
        {
            get { return gridViewEwPrzychodowList.GetFocusedRow() as ZapisKsiegowyEwPrzychodowList; }
        }

        /// <summary>
        /// Ids of every loaded row in _data, not only the rows selected or visible in the grid.
        /// </summary>
        public int[] ItemsIds
        {
            get
            {
                return _data.Select(s => s.Id).ToArray();
            }
        }

        /// <summary>
        /// Builds a list from the checkbox-selected row handles, skipping group and other non-data
        /// rows. It returns an empty list when nothing is ticked.
        /// </summary>
        public List<ZapisKsiegowyEwPrzychodowList> SelectedItems
        {
            get
            {
                List<ZapisKsiegowyEwPrzychodowList> items = new List<ZapisKsiegowyEwPrzychodowList>();
                foreach (int rowHandle in gridViewEwPrzychodowList.GetSelectedRows())
                {
                    if (gridViewEwPrzychodowList.IsDataRow(rowHandle))
                    {
                        items.Add((ZapisKsiegowyEwPrzychodowList)(gridViewEwPrzychodowList.GetRow(rowHandle)));
                    }
                }
                return items;
            }
        }

        /// <summary>
        /// Keeps the list in _data and binds the same list to the grid, so the printouts and the
        /// grid start from the same rows.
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
        /// Fetches the full entry by the focused row's Id rather than using the grid row. After an
        /// OK result the whole list is searched again so changes show up.
        /// </summary>
        public void ShowItem(bool readOnly)
        {
            if (Item != null)
            {
                using (XtraFormEwPrzychodowDetails form = new XtraFormEwPrzychodowDetails())
                {
                    form.SetReadOnly(readOnly);
                    ZapisKsiegowyEwPrzychodowDetails details = ORM.dorvaRelRepository.Instance.EwidencjaPrzychodow.GetZapisKsiegowyEwPrzychodowById(Item.Id);
                    form.XtraUserControlEwPrzychodowDetails.LoadData(details);
                    if (form.ShowDialog() == DialogResult.OK)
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
        /// Opens an empty details form; the list is refreshed only when the dialog returns OK.
        /// </summary>
        public void AddItem()
        {
            using (XtraFormEwPrzychodowDetails form = new XtraFormEwPrzychodowDetails())
            {
                if (form.ShowDialog() == DialogResult.OK)
                {
                    RefreshData();
                }
            }
        }

        private void simpleButtonDelete_Click(object sender, EventArgs e)
        {
            // Exactly one ticked row gets the single-entry prompt, which shows its Lp. Zero or
            // several rows go to UsunZapisyKsiegowe, which does nothing for an empty array.
            int[] ids = SelectedItems.Select(s => s.Id).ToArray();
            if (ids.Length == 1)
            {
                UsunZapisKsiegowy(SelectedItems[0]);
                return;
            }
            UsunZapisyKsiegowe(ids);
        }

        /// <summary>
        /// IMenuStripActions entry point: deletes the focused row, not the ticked ones.
        /// </summary>
        public void DeleteItem()
        {
            UsunZapisKsiegowy(Item);
        }

        private void UsunZapisKsiegowy(ZapisKsiegowyEwPrzychodowList item)
        {
            if (item != null)
            {
                // Button2 makes "No" the default, so pressing Enter does not delete.
                if (XtraMessageBox.Show(string.Format("Czy na pewno chcesz usunąć wybrany zapis ewidencji przychodów - pozycja '{0}'?", item.Lp), dorvaRelUI.MainFormAppName, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    ORM.dorvaRelRepository.Instance.EwidencjaPrzychodow.DeleteZapisKsiegowyEwPrzychodowById(item.Id);
                    RefreshData();
                }
            }
        }

        private void UsunZapisyKsiegowe(int[] ids)
        {
            if (ids.Length > 0)
            {
                // Bulk delete asks twice; the second prompt states the count and warns that the
                // operation cannot be undone.
                if (XtraMessageBox.Show("Czy na pewno chcesz usunąć wybrane zapisy ewidencji przychodów?", dorvaRelUI.MainFormAppName, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    if (XtraMessageBox.Show(string.Format("Czy na pewno chcesz usunąć zapisy ewidencji przychodów?\r\nIlość zapisów przeznaczonych do usunięcia: {0}.\r\n\r\nOSTRZEŻENIE: operacja jest ostateczna i nieodwracalna!", ids.Length), dorvaRelUI.MainFormAppName, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                    {
                        // Removes all given ids in one repository call and then re-runs the
                        // search.
                        ORM.dorvaRelRepository.Instance.EwidencjaPrzychodow.DeleteZapisKsiegowyEwPrzychodowByIdsNative(ids);
                        RefreshData();
                    }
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

        private void DoClear()
        {
            // Clears the filter values and the grid without querying the database. The three
            // filter checkboxes keep their state.
            dateEditFilterDateTo.EditValue = dateEditFilterDateSince.EditValue = null;
            xtraUserControlKontrahentChooser1.ClearData();
            zapisKsiegowyEwPrzychodowListBindingSource.Clear();
        }

        private void gridViewEwPrzychodowList_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            // Keeps delete, show and print enabled only while a real data row is focused.
            if (gridViewEwPrzychodowList.IsDataRow(e.FocusedRowHandle))
            {
                simpleButtonDelete.Enabled = simpleButtonShow.Enabled = dropDownButtonWydruk.Enabled = true;
            }
            else
            {
                simpleButtonDelete.Enabled = simpleButtonShow.Enabled = dropDownButtonWydruk.Enabled = false;
            }
        }

        private void simpleButtonExport_Click(object sender, EventArgs e)
        {
            // Export is limited to the registered version; otherwise the error sink shows its
            // notice and nothing is opened.
            if (!ConfigurationManager.Instance.LicenseSettings.IsRegisteredVersion) { dorvaRel.ErrorSink.Instance.ShowOnlyForRegistredUsers(); return; }
            using (XtraFormEwPrzychodowExport form = new XtraFormEwPrzychodowExport())
            {
                // Builds an EWP whose header period comes from the date filter and passes it, with
                // the configured entity data, to the export form.
                Podmiot naglowekPodmiot = AppConfiguration.Instance.PodmiotJPK;
                EWP jpk = new EWP();
                try
                {
                    Cursor.Current = Cursors.WaitCursor;
                    jpk.Naglowek.DataOd = dateEditFilterDateSince.DateTime;
                    jpk.Naglowek.DataDo = dateEditFilterDateTo.DateTime;
                }
                finally { Cursor.Current = Cursors.Arrow; }
                form.XtraUserControlEwPrzychodowExport.LoadData(jpk, naglowekPodmiot);
                form.ShowDialog();
            }
        }

        /// <summary>
        /// Loads the focused entry's full details and calls SetNew on them before they go into the
        /// details form. The list is refreshed only on OK.
        /// </summary>
        public void KlonujZapisKsiegowy()
        {
            if (Item != null)
            {
                using (XtraFormEwPrzychodowDetails form = new XtraFormEwPrzychodowDetails())
                {
                    ZapisKsiegowyEwPrzychodowDetails details = ORM.dorvaRelRepository.Instance.EwidencjaPrzychodow.GetZapisKsiegowyEwPrzychodowById(Item.Id);
                    details.SetNew();
                    form.XtraUserControlEwPrzychodowDetails.LoadData(details);
                    if (form.ShowDialog() == DialogResult.OK)
                    {
                        RefreshData();
                    }
                }
            }
        }

        /// <summary>
        /// Renumbers every grid row after the focused one, starting at the focused Lp plus one.
        /// With the focused Lp at 7, the following rows become 8, 9, and so on, in current grid
        /// display order, which the designer sorts by Lp ascending.
        /// </summary>
        public void RenumerujLPs()
        {
            if (Item != null)
            {
                int poczatektNumeracji = Item.Lp + 1;
                if (XtraMessageBox.Show(string.Format("Czy na pewno chcesz dokonać renumeracji kolejnych zapisów zaczynając od numeru {0}?", poczatektNumeracji), dorvaRelUI.MainFormAppName, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    List<int> ids = new List<int>();
                    // Row handles are walked from the focused handle plus one up to DataRowCount.
                    // The ids are collected in that order for the repository, which assigns
                    // numbers from poczatektNumeracji.
                    int rowHandle = gridViewEwPrzychodowList.FocusedRowHandle;
                    if (gridViewEwPrzychodowList.IsDataRow(rowHandle))
                    {
                        for (int i = rowHandle + 1; i < gridViewEwPrzychodowList.DataRowCount; i++)
                        {
                            if (gridViewEwPrzychodowList.IsDataRow(i))
                            {
                                ZapisKsiegowyEwPrzychodowList item = gridViewEwPrzychodowList.GetRow(i) as ZapisKsiegowyEwPrzychodowList;
                                if (item != null) { ids.Add(item.Id); }
                            }
                        }
                    }
                    ORM.dorvaRelRepository.Instance.EwidencjaPrzychodow.RenumerujLPs(ids.ToArray(), poczatektNumeracji);
                    RefreshData();
                }
            }
        }

        /// <summary>
        /// Each print handler builds the same report model from _data and differs only in the
        /// report type. The document name is "EwidencjaPrzychodow_" plus today's date as yyyyMMdd
        /// in invariant culture.
        /// </summary>
        private void barButtonItemPrintEwidencjaPrzychodow2026_ItemClick(object sender, ItemClickEventArgs e)
        {
            IReport.IReport ir = IReport.ReportHelper.CreateFromReportType(typeof(dorvaRel.Reports.XtraReportEwPrzychodow2026), "");
            ir.DocumentName = string.Format("EwidencjaPrzychodow_" + DateTime.Today.ToString("yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture));
            ir.Report.LoadData(new ORM.Models.Reports.ReportEwPrzychodow() { Details = _data });
            dorvaRel.XtraFormReportPreview.OpenForm(ir);
        }

        private void barButtonItemPrintEwidencjaPrzychodow2022_ItemClick(object sender, ItemClickEventArgs e)
        {
            IReport.IReport ir = IReport.ReportHelper.CreateFromReportType(typeof(dorvaRel.Reports.XtraReportEwPrzychodow2022), "");
            ir.DocumentName = string.Format("EwidencjaPrzychodow_" + DateTime.Today.ToString("yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture));
            ir.Report.LoadData(new ORM.Models.Reports.ReportEwPrzychodow() { Details = _data });
            dorvaRel.XtraFormReportPreview.OpenForm(ir);
        }

        private void barButtonItemPrintEwidencjaPrzychodow2021_ItemClick(object sender, ItemClickEventArgs e)
        {
            IReport.IReport ir = IReport.ReportHelper.CreateFromReportType(typeof(dorvaRel.Reports.XtraReportEwPrzychodow2021), "");
            ir.DocumentName = string.Format("EwidencjaPrzychodow_" + DateTime.Today.ToString("yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture));
            ir.Report.LoadData(new ORM.Models.Reports.ReportEwPrzychodow() { Details = _data });
            dorvaRel.XtraFormReportPreview.OpenForm(ir);
        }

        private void barButtonItemPrintEwidencjaPrzychodow_ItemClick(object sender, ItemClickEventArgs e)
        {
            IReport.IReport ir = IReport.ReportHelper.CreateFromReportType(typeof(dorvaRel.Reports.XtraReportEwPrzychodow), "");
            ir.DocumentName = string.Format("EwidencjaPrzychodow_" + DateTime.Today.ToString("yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture));
            ir.Report.LoadData(new ORM.Models.Reports.ReportEwPrzychodow() { Details = _data });
            dorvaRel.XtraFormReportPreview.OpenForm(ir);
        }

        private void dropDownButtonWydruk_Click(object sender, EventArgs e)
        {
            // Opens the popup on a plain click, so the dropdown works without using the arrow
            // part.
            dropDownButtonWydruk.ShowDropDown();
        }

        private void dropDownButtonActions_Click(object sender, EventArgs e)
        {
            dropDownButtonActions.ShowDropDown();
        }

        private void barButtonItemKSeFUzupelnijNumeryKSeF_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The focused-row check gates the call, but the ids sent come from the checkbox
            // selection, which may be empty.
            if (Item != null)
            {
                ORM.dorvaRelRepository.Instance.EwidencjaPrzychodow.UzupelnijNumeryKSeF(SelectedItems.Select(s => s.Id).ToArray());
            }
        }

        #region JPK
        private void barButtonItemJPKImportujZPliku_ItemClick(object sender, ItemClickEventArgs e)
        {
            bool importFile = false;
            string filePath = "";
            // The file path is captured inside the using block so the dialog is disposed before
            // the file is loaded.
            using (OpenFileDialog openFileDialog = new OpenFileDialog())
            {
                openFileDialog.Filter += "Plik XML|*.xml";
                openFileDialog.Filter += "|Wszystkie pliki|*.*";
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    filePath = openFileDialog.FileName;
                    importFile = true;
                }
            }
            if (importFile)
            {
                XDocument xDoc = XDocument.Load(filePath);
                // The file is rejected in stages: root element name, expected default namespace,
                // then the kodSystemowy attribute of KodFormularza. Each failure throws, and
                // nothing has been imported at that point.
                if (xDoc.Root.Name.LocalName != "JPK") throw new Exception("Plik nie zawiera elementu JPK.");
                XNamespace ns = xDoc.Root.GetDefaultNamespace();
                if (ns != "http://jpk.mf.gov.pl/wzor/2024/10/30/10301/") throw new Exception("Plik JPK ma nieoczekiwany wzór.");
                XElement xNaglowek = xDoc.Root.Element(ns + "Naglowek");
                string kodFormularza = xNaglowek.Element(ns + "KodFormularza").Attribute("kodSystemowy").Value ?? "";
                if(kodFormularza != "JPK_EWP (4)") throw new Exception("Plik JPK ma nieobsługiwany kod systemowy: " + kodFormularza + ".");
                string dataOd = xNaglowek.Element(ns + "DataOd").Value ?? "";
                string dataDo = xNaglowek.Element(ns + "DataDo").Value ?? "";
                XElement xPodmiot1 = xDoc.Root.Element(ns + "Podmiot1");
                string nip = "";
                // The NIP is read from OsobaFizyczna or OsobaNiefizyczna by local name, so its
                // namespace does not matter. Single throws if that element has no NIP child or
                // more than one.
                if (xPodmiot1.Element(ns + "OsobaFizyczna") != null)
                    nip = xPodmiot1.Element(ns + "OsobaFizyczna").Elements().Where(w => w.Name.LocalName == "NIP").Single().Value ?? "";
                else if (xPodmiot1.Element(ns + "OsobaNiefizyczna") != null)
                    nip = xPodmiot1.Element(ns + "OsobaNiefizyczna").Elements().Where(w => w.Name.LocalName == "NIP").Single().Value ?? "";
                // The row count becomes the progress bar maximum, so ReportProgress can send the
                // running row number instead of a percentage.
                int liczbaWierszy = xDoc.Root.Elements(ns + "EWPWiersz").Count();
                if(XtraMessageBox.Show(string.Format("Plik JPK w formacie '{0}'\r\nzawiera zapisy za okres od {1} do {2}\r\nIlość wierszy: {3}\r\nDane podmiotu: {4}.\r\n\r\nCzy chcesz zaimportować zapisy do ewidencji przychodów?",
                    kodFormularza, dataOd, dataDo, liczbaWierszy, nip), dorvaRelUI.MainFormAppName, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    progressBarControl1.Position = 0;
                    progressBarControl1.Properties.Minimum = 0;
                    progressBarControl1.Properties.Maximum = liczbaWierszy;
                    layoutControlItemProgressBarControl.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                    ParentForm.UseWaitCursor = true;
                    // DoEvents lets the progress bar and wait cursor paint before the worker
                    // starts. RunWorkerAsync throws if the worker is still busy with an earlier
                    // import.
                    Application.DoEvents();
                    backgroundWorkerFileImport.RunWorkerAsync(xDoc);
                }
            }
        }

        /// <summary>
        /// Runs on the worker thread and adds each EWPWiersz row to the repository as it is parsed.
        /// K_1, K_2, K_3, K_8 and K_9 are read directly, so a missing one throws; the other fields
        /// default to an empty string.
        /// </summary>
        private void ImportujZPlikuJPK(XDocument xDoc, out int liczbaWierszy)
        {
            liczbaWierszy = 0;
            XNamespace ns = xDoc.Root.GetDefaultNamespace();
            foreach (XElement xEWPWiersz in xDoc.Root.Elements(ns + "EWPWiersz"))
            {
                try
                {
                    liczbaWierszy++;
                    // Reports the 1-based row number before parsing it. With 250 rows the bar
                    // steps from 1 to 250 against a maximum of 250.
                    backgroundWorkerFileImport.ReportProgress(liczbaWierszy);
                    ZapisKsiegowyEwPrzychodowDetails zapisKsiegowyEwPrzychodow = new ZapisKsiegowyEwPrzychodowDetails();
                    zapisKsiegowyEwPrzychodow.Lp = xEWPWiersz.Element(ns + "K_1").Value ?? "";
                    // Dates must match yyyy-MM-dd exactly, otherwise ParseExact throws a
                    // FormatException.
                    zapisKsiegowyEwPrzychodow.DataZapisu = DateTime.ParseExact(xEWPWiersz.Element(ns + "K_2").Value, "yyyy-MM-dd", CultureInfo.InvariantCulture);
                    zapisKsiegowyEwPrzychodow.DataZdarzenia = DateTime.ParseExact(xEWPWiersz.Element(ns + "K_3").Value, "yyyy-MM-dd", CultureInfo.InvariantCulture);
                    zapisKsiegowyEwPrzychodow.NumerDowoduKsiegowego = xEWPWiersz.Element(ns + "K_4")?.Value ?? "";
                    zapisKsiegowyEwPrzychodow.NumerKSeF = xEWPWiersz.Element(ns + "K_5")?.Value ?? "";
                    zapisKsiegowyEwPrzychodow.KontrahentNIPEU = xEWPWiersz.Element(ns + "K_6")?.Value ?? "";
                    zapisKsiegowyEwPrzychodow.KontrahentNIP = xEWPWiersz.Element(ns + "K_7")?.Value ?? "";
                    zapisKsiegowyEwPrzychodow.KontrahentNazwa = "";
                    zapisKsiegowyEwPrzychodow.KontahentAdres.Uproszczony = true;
                    // Invariant culture means amounts use a dot as the decimal separator, for
                    // example "1234.56".
                    decimal przychodKwota = decimal.Parse(xEWPWiersz.Element(ns + "K_8").Value, CultureInfo.InvariantCulture);
                    decimal przychodStawka = decimal.Parse(xEWPWiersz.Element(ns + "K_9").Value, CultureInfo.InvariantCulture);
                    // Decimal equality ignores scale, so a K_9 of "12.50" parses to a value equal
                    // to new decimal(12.50). The amount goes into the matching rate field, and a
                    // rate matching none of these branches leaves every rate field unset.
                    if (przychodStawka == new decimal(17.00)) zapisKsiegowyEwPrzychodow.PrzychodStawka17_00 = przychodKwota;
                    else if (przychodStawka == new decimal(15.00)) zapisKsiegowyEwPrzychodow.PrzychodStawka15_00 = przychodKwota;
                    else if (przychodStawka == new decimal(14.00)) zapisKsiegowyEwPrzychodow.PrzychodStawka14_00 = przychodKwota;
                    else if (przychodStawka == new decimal(12.50)) zapisKsiegowyEwPrzychodow.PrzychodStawka12_50 = przychodKwota;
                    else if (przychodStawka == new decimal(12.00)) zapisKsiegowyEwPrzychodow.PrzychodStawka12_00 = przychodKwota;
                    else if (przychodStawka == new decimal(10.00)) zapisKsiegowyEwPrzychodow.PrzychodStawka10_00 = przychodKwota;
                    else if (przychodStawka == new decimal(8.50)) zapisKsiegowyEwPrzychodow.PrzychodStawka8_50 = przychodKwota;
                    else if (przychodStawka == new decimal(5.50)) zapisKsiegowyEwPrzychodow.PrzychodStawka5_50 = przychodKwota;
                    else if (przychodStawka == new decimal(3.00)) zapisKsiegowyEwPrzychodow.PrzychodStawka3_00 = przychodKwota;
                    zapisKsiegowyEwPrzychodow.Uwagi = xEWPWiersz.Element(ns + "K_10")?.Value ?? "";
                    // Each row is saved on its own, so rows added before a failing row stay in the
                    // database when the loop stops.
                    ORM.dorvaRelRepository.Instance.EwidencjaPrzychodow.AddZapisKsiegowyEwPrzychodow(zapisKsiegowyEwPrzychodow);

                }
                catch (Exception ex)
                {
                    // The wrapper adds the failing row's XML on one line to the message; it
                    // reaches RunWorkerCompleted through e.Error.
                    throw new Exception("Wystąpił błąd przy imporcie zapisów z pliku: " + ex.Message + ".\r\nDane:\r\n" + xEWPWiersz.ToString(SaveOptions.DisableFormatting));
                }
            }
        }

        private void backgroundWorkerFileImport_DoWork(object sender, DoWorkEventArgs e)
        {
            XDocument xDoc = (XDocument)e.Argument;
            int liczbaWierszy = 0;
            ImportujZPlikuJPK(xDoc, out liczbaWierszy);
            // The count of processed rows becomes the worker result that RunWorkerCompleted reads.
            e.Result = liczbaWierszy;
        }

        private void backgroundWorkerFileImport_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Raised on the UI thread, so the bar can be updated directly; ProgressPercentage
            // holds the row number here.
            progressBarControl1.Position = e.ProgressPercentage;
        }

        private void backgroundWorkerFileImport_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // Rethrows the worker's exception on the UI thread before e.Result is read, since
                // reading Result after a failure would throw too. The finally block still resets
                // the UI.
                if (e.Error != null) { throw e.Error; }
                int liczbaWierszy = (int)e.Result;
                XtraMessageBox.Show(string.Format("Import operacji zakończony.\r\nIlość zaimportowanych wierszy: {0}.", liczbaWierszy), dorvaRelUI.MainFormAppName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                // The list is searched again only when at least one row was imported.
                if (liczbaWierszy > 0) { RefreshData(); }
            }
            finally
            {
                ParentForm.UseWaitCursor = false;
                progressBarControl1.Position = 0;
                progressBarControl1.Properties.Minimum = 0;
                // Restores the bar to 0–100 and hides its layout item so the control is back to
                // its state before the import.
                progressBarControl1.Properties.Maximum = 100;
                layoutControlItemProgressBarControl.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            }
        }
        #endregion
    }
}
