/*
 * Lists fixed-asset records in a read-only grid and lets the user filter, add, view, delete and
 * export them. On load it fills the Typ and Stan lookup lists, sets the record-type filter to ST
 * and runs a search. Each search queries the repository with the radio choice and the search text,
 * then rebinds the grid. Add, Show and Delete open the details form or ask for confirmation, and
 * search again with the current filters when something changed. The focused grid row, exposed
 * through Item, picks the record those actions use and decides whether Delete and Show are
 * enabled.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Base;
using dorvaRel.Configuration;
using dorvaRel.Configuration.Settings;
using dorvaRel.ORM;
using dorvaRel.ORM.Models.WykazSrodkowTrwalych;

namespace dorvaRel.UI.ERP.WykazSrodkowTrwalych
{
    public partial class XtraUserControlWykazSrodkowTrwalychList : MyXtraUserControl, IMenuStripActions
    {
        public XtraUserControlWykazSrodkowTrwalychList()
        {
            InitializeComponent();
            // Must follow InitializeComponent, which creates the grid and sets this owner to null;
            // afterwards the grid points at this control as its IMenuStripActions owner.
            this.gridControlWykazSrodkowTrwalychList.IMenuStripActionsOwner = this;
        }

        private void XtraUserControlWykazSrodkowTrwalychList_Load(object sender, EventArgs e)
        {
            // Skips repository calls when the control is opened in the designer.
            if (dorvaRelUI.IsDesignMode) return;
            // Lookups are bound before data so the Typ and Stan columns can map each stored Kod to
            // its Wartosc text. SetDefaults runs before DoSearch so the first query uses the ST
            // filter.
            FillSlowniki();
            InitControls();
            DoSearch();
        }

        private List<dorvaRel.ORM.Models.Ustawienia.Slownik> _slownikSrodkiTrwaleTyp;
        private List<dorvaRel.ORM.Models.Ustawienia.Slownik> _slownikSrodkiTrwaleStan;
        private void FillSlowniki()
        {
            this._slownikSrodkiTrwaleStan = dorvaRelRepository.Instance.Slowniki.GetSlownikWykazSrodkowTrwalychStan();
            this.repositoryItemLookUpEditStan.DataSource = _slownikSrodkiTrwaleStan;
            this.repositoryItemLookUpEditStan.DisplayMember = "Wartosc";
            this.repositoryItemLookUpEditStan.ValueMember = "Kod";

            this._slownikSrodkiTrwaleTyp = dorvaRelRepository.Instance.Slowniki.GetSlownikWykazSrodkowTrwalychTyp();
            this.repositoryItemLookUpEditTyp.DataSource = _slownikSrodkiTrwaleTyp;
            this.repositoryItemLookUpEditTyp.DisplayMember = "Wartosc";
            this.repositoryItemLookUpEditTyp.ValueMember = "Kod";

        }

        private void InitControls()
        {
            SetDefaults();
            // Both buttons stay off until FocusedRowChanged reports a data row.
            this.simpleButtonDelete.Enabled = this.simpleButtonShow.Enabled = false;
        }
        private void SetDefaults()
        {
            this.radioGroupTyp.EditValue = "ST";
        }

        private void DoSearch()
        {
            try
            {
                // The finally block restores the arrow cursor even if the query or binding throws.
                Cursor.Current = Cursors.WaitCursor;

                var data = GetDataFromDatabase();
                LoadData(data);
            }
            finally
            {

                Cursor.Current = Cursors.Arrow;
            }
        }

        private List<WykazSrodkowTrwalychList> GetDataFromDatabase()
        {
            var searchAny = this.textEditSearchAny.Text;
            // A null radio value becomes "", so the first flag is true and the second false, the
            // same as for "ST". Only "WYP" reverses them. The same search text is passed twice,
            // each with a true flag.
            var typ = this.radioGroupTyp.EditValue as string ?? "";
            return dorvaRelRepository.Instance.WykazSrodkowTrwalych.GetWykazSrodkowTrwalychListByParams(
                    typ != "WYP",
                    typ == "WYP",
                    true,
                    searchAny,
                    true,
                    searchAny);
        }
        /// <summary>
        /// Returns null when no row is focused or the row is not a WykazSrodkowTrwalychList, e.g.
        /// on an empty list.
        /// </summary>
        public WykazSrodkowTrwalychList Item => this.gridViewWykazSrodkowTrwalychList.GetFocusedRow() as WykazSrodkowTrwalychList;

        private List<WykazSrodkowTrwalychList> _data;
        public void LoadData(List<WykazSrodkowTrwalychList> data)
        {
            this._data = data;
            this.bindingSourceWykazSrodkowTrwalychList.DataSource = this._data;
        }

        public void RefreshData()
        {
            DoSearch();
        }

        private void simpleButtonShow_Click(object sender, EventArgs e)
        {
            this.ShowItem(true);
        }
        public void ShowItem(bool readOnly)
        {
            if (this.Item != null)
            {
                using (var f = new XtraFormWykazSrodkowTrwalychDetails())
                {
                    f.SetReadOnly(readOnly);
                    // Loads the record by Id from the repository instead of reusing the grid row.
                    var srodek = dorvaRelRepository.Instance.WykazSrodkowTrwalych.GetWykazSrodkowTrwalychById(this.Item.Id);
                    f.XtraUserControlWykazSrodkowTrwalychDetails.LoadData(srodek);
                    // The list is only reloaded when the form returns OK; cancelling leaves the
                    // grid as it was.
                    if (f.ShowDialog() == DialogResult.OK)
                    {
                        RefreshData();
                    }
                }
            }
        }

        private void simpleButtonAdd_Click(object sender, EventArgs e)
        {
            this.AddItem();
        }
        public void AddItem()
        {
            // Opens the details form without loading any record.
            using (var f = new XtraFormWykazSrodkowTrwalychDetails())
            {
                if (f.ShowDialog() == DialogResult.OK)
                {
                    RefreshData();
                }
            }
        }

        private void simpleButtonDelete_Click(object sender, EventArgs e)
        {
            this.DeleteItem();
        }
        public void DeleteItem()
        {
            if (this.Item != null)
            {
                // Button2 makes No the default, so pressing Enter does not delete. The question
                // quotes the row's Lp.
                var dialogResult = DevExpress.XtraEditors.XtraMessageBox.Show(
                    $"Czy na pewno chcesz usunąć wybrany środek trwały - pozycja '{this.Item.Lp}'?",
                    dorvaRelUI.MainFormAppName, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                if (dialogResult == DialogResult.Yes)
                {
                    dorvaRelRepository.Instance.WykazSrodkowTrwalych.DeleteWykazSrodkowTrwalychById(this.Item.Id);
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
            // Only empties the text; the grid keeps its rows until Search is pressed.
            this.textEditSearchAny.Text = "";
        }

        private void gridViewWykazSrodkowTrwalychList_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            // Group or empty rows give a non-data handle, which disables both buttons.
            if (gridViewWykazSrodkowTrwalychList.IsDataRow(e.FocusedRowHandle))
            {
                this.simpleButtonDelete.Enabled = this.simpleButtonShow.Enabled = true;
            }
            else
            {
                this.simpleButtonDelete.Enabled = this.simpleButtonShow.Enabled = false;
            }
        }

        private void simpleButtonExport_Click(object sender, EventArgs e)
        {
            // Unregistered installations get a notice and never open the export form.
            if (!ConfigurationManager.Instance.LicenseSettings.IsRegisteredVersion)
            {
                ErrorSink.Instance.ShowOnlyForRegistredUsers();
                return;
            }

            using (var f = new XtraFormWykazSrodkowTrwalychExport())
            {
                //dane podmiotu
                var konfPodmiot = AppConfiguration.Instance.PodmiotJPK;
                //pozycje do eksportu
                dorvaRel.ORM.Models.JPK.ST pozycjeDoEksportu = new dorvaRel.ORM.Models.JPK.ST();
                try
                {
                    Cursor.Current = Cursors.WaitCursor;
                }
                finally
                {
                    Cursor.Current = Cursors.Arrow;
                }
                // Hands the export form the JPK entity settings and a newly created ST object.
                f.XtraUserControlWykazSrodkowTrwalychExport.LoadData(pozycjeDoEksportu, konfPodmiot);
                f.ShowDialog();
            }
        }
    }
}
