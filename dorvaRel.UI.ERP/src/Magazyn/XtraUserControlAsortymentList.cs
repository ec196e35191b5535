/*
 * Lists assortment records in a read-only grid with checkbox multi-select and lets the user
 * search, view, add, delete and put records into a warehouse. A search sends the text box content
 * to the repository, and the resulting list is bound to the grid through the binding source. Show,
 * add and delete open the details dialog or ask for confirmation, then re-run the search with the
 * current text. The warehouse command menu is built from a cached dictionary, so on Load
 * FillSlowniki must run before InitControls.
 */
namespace dorvaRel.UI.ERP.Magazyn
{
    using dorvaRel.ORM;
    using dorvaRel.ORM.Models.Asortyment;
    using dorvaRel.ORM.Models.Ustawienia;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;
    using Slownik = dorvaRel.ORM.Models.Ustawienia.Slownik;

    public partial class XtraUserControlAsortymentList : MyXtraUserControl, IMenuStripActions
    {
        /// <summary>
        /// Warehouse dictionary entries: their Wartosc values fill the command submenu and are
        /// mapped back to an Id on click. Stays null until Load runs outside design mode.
        /// </summary>
        private List<Slownik> _slownikMagazyn;
        /// <summary>
        /// The list last passed to LoadData; it is the same object the binding source uses as its
        /// data source.
        /// </summary>
        private List<AsortymentList> _data;

        public XtraUserControlAsortymentList()
        {
            // The owner is set after InitializeComponent because the designer code assigns null to
            // it.
            this.InitializeComponent();

            // ustaw dla Grid
            this.myXtraGridControlAsortymentList.IMenuStripActionsOwner = this;
        }

        private void XtraUserControlAsortymentList_Load(object sender, EventArgs e)
        {
            // In design mode nothing is read from the repository and the controls are not
            // initialised.
            if (!dorvaRelUI.IsDesignMode)
            {
                FillSlowniki();
                this.InitControls();
            }
        }

        private void FillSlowniki()
        {
            // Cached dictionary keyed "MAGAZYNY".
            this._slownikMagazyn = dorvaRel.ORM.dorvaRelRepository.Instance.Slowniki.GetSlownikCached("MAGAZYNY");
        }

        /// <summary>
        /// Hides the Polecenia drop-down, so warehouse insertion cannot be started from this
        /// control; nothing in this code shows it again.
        /// </summary>
        public void SetChooseMode()
        {
            this.layoutControlItemActions.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
        }

        private void InitControls()
        {
            this.SetDefaults();
            // Names are sorted alphabetically; the click handler maps a clicked name back through
            // Wartosc, so each name is expected to appear once in the dictionary.
            this.barListItemWprowadzNaMagazynWyborMagazynu.Strings.AddRange(this._slownikMagazyn.Select(s => s.Wartosc).OrderBy(o => o).ToArray());
            // Example: if 10 rows are bound and the grid filter leaves 3 visible, the label reads
            // "Liczba pozycji: 3 (10)", because DataRowCount counts visible data rows and the
            // binding source counts every row.
            this.gridViewAsortymentList.RowCountChanged += this.GridViewAsortymentList_RowCountChanged;
            this.layoutControlMain.ActiveControl = this.textEditSearchAny;
            this.WireEnterPressToButtonClickAction(this.textEditSearchAny, this.simpleButtonSearch);
        }

        private void GridViewAsortymentList_RowCountChanged(object sender, EventArgs e)
        {
            this.layoutControlItemSearchButton.Text = string.Format("Liczba pozycji: {0} ({1})", this.gridViewAsortymentList.DataRowCount, this.asortymentListBindingSource.Count);
        }

        private void SetDefaults()
        {
            // Both buttons stay disabled until FocusedRowChanged reports a data row.
            this.simpleButtonDelete.Enabled = this.simpleButtonShow.Enabled = false;
        }

        private void DoSearch()
        {
            // The finally block restores the arrow cursor even if the repository call throws.
            Cursor.Current = Cursors.WaitCursor;

            try
            {
                var query = this.textEditSearchAny.Text;

                // The same text is sent as both the name criterion and the symbol criterion, with
                // both flags set.
                var data = dorvaRelRepository.Instance.Asortyment.GetAsortymentListByParams(
                    byNazwa: true,
                    nazwa: query,
                    bySymbol: true,
                    symbol: query);

                this.LoadData(data);
            }
            finally
            {
                Cursor.Current = Cursors.Arrow;
            }
        }

        public AsortymentList Item
        {
            get
            {
                // Returns null when no row is focused or when the focused row is not an
                // AsortymentList.
                return this.gridViewAsortymentList.GetFocusedRow() as AsortymentList;
            }
        }

        public List<AsortymentList> SelectedItems
        {
            get
            {
                // A new list is built on each read; if no rows are checked, it comes back empty,
                // not null.
                List<AsortymentList> list = new List<AsortymentList>();

                foreach (int i in this.gridViewAsortymentList.GetSelectedRows())
                {
                    // Selected handles that are not data rows, such as group rows, are skipped.
                    if (this.gridViewAsortymentList.IsDataRow(i))
                    {
                        list.Add(this.gridViewAsortymentList.GetRow(i) as AsortymentList);
                    }
                }

                return list;
            }
        }

        public void LoadData(List<AsortymentList> data)
        {
            this._data = data;
            // Replacing the data source rebinds the grid, which raises RowCountChanged and
            // refreshes the count label.
            this.asortymentListBindingSource.DataSource = this._data;
        }

        public void RefreshData()
        {
            this.DoSearch();
        }

        public void ShowItem(bool readOnly)
        {
            if (this.Item != null)
            {
                using (XtraFormAsortymentDetails form = new XtraFormAsortymentDetails())
                {
                    form.SetReadOnly(readOnly);
                    // The details are loaded again from the repository by Id, so the dialog does
                    // not show the row object from the grid.
                    var details = dorvaRelRepository.Instance.Asortyment.GetAsortymentById(this.Item.Id);
                    form.XtraUserControlAsortymentDetails.LoadData(details);

                    // Only an OK result triggers a refresh, and it re-runs the search with
                    // whatever text is in the box now.
                    if (form.ShowDialog() == DialogResult.OK)
                    {
                        this.RefreshData();
                    }
                }
            }
        }

        public void AddItem()
        {
            // The dialog opens with no data loaded, so it starts as a new record.
            using (XtraFormAsortymentDetails form = new XtraFormAsortymentDetails())
            {
                if (form.ShowDialog() == DialogResult.OK)
                {
                    this.RefreshData();
                }
            }
        }

        public void DeleteItem()
        {
            if (this.Item != null)
            {
                // Button2 (No) is the default button, so pressing Enter does not delete the
                // record.
                var dr = DevExpress.XtraEditors.XtraMessageBox.Show(
                    $"Czy na pewno chcesz usunąć wybrany asortyment - '{this.Item.Nazwa}'?",
                    dorvaRelUI.MainFormAppName,
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question,
                    MessageBoxDefaultButton.Button2);

                if (dr == DialogResult.Yes)
                {
                    dorvaRelRepository.Instance.Asortyment.DeleteAsortyment(this.Item.Id);
                    this.RefreshData();
                }
            }
        }

        private void simpleButtonShow_Click(object sender, EventArgs e)
        {
            this.ShowItem(readOnly: true);
        }

        private void simpleButtonAdd_Click(object sender, EventArgs e)
        {
            this.AddItem();
        }

        private void simpleButtonDelete_Click(object sender, EventArgs e)
        {
            this.DeleteItem();
        }

        private void simpleButtonSearch_Click(object sender, EventArgs e)
        {
            this.DoSearch();
        }

        private void gridViewAsortymentList_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            // Example: focusing a group row or losing focus gives a non-data handle, which
            // disables Show and Delete.
            if (this.gridViewAsortymentList.IsDataRow(e.FocusedRowHandle))
            {
                this.simpleButtonDelete.Enabled = this.simpleButtonShow.Enabled = true;
            }
            else
            {
                this.simpleButtonDelete.Enabled = this.simpleButtonShow.Enabled = false;
            }
        }

        private void DoClear()
        {
            this.textEditSearchAny.EditValue = string.Empty;
            // Clearing the binding source empties the bound list itself, so _data is emptied too,
            // and the count label updates.
            this.asortymentListBindingSource.Clear();
        }

        private void simpleButtonSearchClear_Click(object sender, EventArgs e)
        {
            this.DoClear();
        }

        private void barListItemWprowadzNaMagazynWyborMagazynu_ListItemClick(object sender, DevExpress.XtraBars.ListItemClickEventArgs e)
        {
            // e.Index points into Strings, which hold the sorted names added in InitControls.
            string magazynNazwa = this.barListItemWprowadzNaMagazynWyborMagazynu.Strings[e.Index];

            int? magazynId = this._slownikMagazyn.Where(w => w.Wartosc == magazynNazwa).Select(s => s.Id).SingleOrDefault();

            if (magazynId.HasValue)
            {
                // Checked rows take precedence; the focused row is used only when no rows are
                // checked.
                var selectedIds = this.SelectedItems.Select(s => s.Id).ToArray();

                if (selectedIds.Length > 0)
                {
                    var dr = DevExpress.XtraEditors.XtraMessageBox.Show(
                        $"Czy chcesz wprowadzić wybrany asortyment (ilość pozycji: {selectedIds.Length}) na magazyn '{magazynNazwa}'?",
                        dorvaRelUI.MainFormAppName,
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question,
                        MessageBoxDefaultButton.Button2);

                    if (dr == DialogResult.Yes)
                    {
                        // Each id gets its own repository call with zero stock. If one call
                        // throws, the remaining ids are not processed. The grid is not refreshed
                        // afterwards.
                        foreach (var asortymentId in selectedIds)
                        {
                            dorvaRelRepository.Instance.Magazyn.WprowadzAsortymentNaMagazyn(
                                magazynId: magazynId.Value,
                                asortymentId: asortymentId,
                                stan: 0.0m
                                );
                        }
                    }
                }
                else if (this.Item != null)
                {
                    var dr = DevExpress.XtraEditors.XtraMessageBox.Show(
                        $"Czy chcesz wprowadzić wybrany asortyment '{this.Item.Nazwa}' na magazyn '{magazynNazwa}'?",
                        dorvaRelUI.MainFormAppName,
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question,
                        MessageBoxDefaultButton.Button2);

                    if (dr == DialogResult.Yes)
                    {
                        dorvaRelRepository.Instance.Magazyn.WprowadzAsortymentNaMagazyn(
                            magazynId: magazynId.Value,
                            asortymentId: this.Item.Id,
                            stan: 0.0m
                            );
                    }
                }
            }
        }
    }
}
