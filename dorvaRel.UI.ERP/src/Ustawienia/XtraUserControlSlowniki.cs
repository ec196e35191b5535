/*
 * Lets the user pick a dictionary definition, then view, edit, add and delete its entries in a
 * grid, saving each change straight to the repository. On load the definitions fill the lookup and
 * the grid starts read-only with no new-item row and the delete button disabled. Choosing a
 * definition loads its entries and unlocks the grid, showing a new-item row only if the definition
 * is extensible. Flags on each entry then decide which cells can be edited and whether delete is
 * enabled. Row validation adds new rows or updates existing ones, and deletion asks the user
 * first.
 */
namespace dorvaRel.UI.ERP.Ustawienia
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;

    using DevExpress.XtraEditors;
    using DevExpress.XtraGrid.Views.Base;

    using dorvaRel.ORM;
    using dorvaRel.ORM.Models.Ustawienia;
    using Slownik = dorvaRel.ORM.Models.Ustawienia.Slownik;

    public partial class XtraUserControlSlowniki : MyXtraUserControl
    {
        public XtraUserControlSlowniki()
        {
            InitializeComponent();
        }

        private void XtraUserControlSlowniki_Load(object sender, EventArgs e)
        {
            // Repository calls are skipped in design mode, so the designer can draw the control
            // without data.
            if (!dorvaRelUI.IsDesignMode)
            {
                FillSlowniki();

                InitControls();
            }
        }

        private void FillSlowniki()
        {
            List<SlownikDefinicja> definicje = dorvaRelRepository.Instance.Slowniki.GetDefinicjeSlownikow();

            this.slownikDefinicjaBindingSource.DataSource = definicje;
        }

        private void InitControls()
        {
            // The designer turns on adding and deleting rows; these lines override that, so
            // nothing can be edited until a definition is chosen.
            this.gridViewSlowniki.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.None;
            this.gridViewSlowniki.OptionsBehavior.Editable = false;
            this.gridViewSlowniki.OptionsBehavior.ReadOnly = true;
            this.simpleButtonDelete.Enabled = false;
        }

        private void LoadSlownik(string slownikKod)
        {
            // Entries come from the cached call by the definition's code, and the list replaces
            // the grid's data source.
            List<Slownik> slownik = dorvaRelRepository.Instance.Slowniki.GetSlownikCached(slownikKod);

            this.slownikBindingSource.DataSource = slownik;
        }

        private void lookUpEditSlownikDefinicja_EditValueChanged(object sender, EventArgs e)
        {
            // GetSelectedDataRow gives the bound SlownikDefinicja. It is null when nothing is
            // selected, and then the grid keeps its previous state.
            SlownikDefinicja definicja = this.lookUpEditSlownikDefinicja.GetSelectedDataRow() as SlownikDefinicja;

            if (definicja != null)
            {
                this.LoadSlownik(definicja.SlownikKod);

                this.gridViewSlowniki.OptionsBehavior.Editable = true;
                this.gridViewSlowniki.OptionsBehavior.ReadOnly = false;

                // Only extensible definitions (CzyRozszerzalny) get a new-item row at the top; for
                // the others, existing entries can be edited but none added.
                if (!definicja.CzyRozszerzalny)
                {
                    this.gridViewSlowniki.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.None;
                }
                else
                {
                    this.gridViewSlowniki.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Top;
                }
            }
        }

        private void gridViewSlowniki_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.GridView grid = sender as DevExpress.XtraGrid.Views.Grid.GridView;

            Slownik selectedSlownik = grid.GetFocusedRow() as Slownik;

            // The new-item row is skipped, so all its cells stay editable. For an existing row,
            // each flag locks only its own column: CzyEdytowalny locks Wartosc, CzyEdytowalnyKod
            // locks Kod and CzyEdytowalnePowiazanie locks Powiazanie. Pozycja is never locked.
            if (selectedSlownik != null && !grid.IsNewItemRow(grid.FocusedRowHandle))
            {
                if (!selectedSlownik.CzyEdytowalny && grid.FocusedColumn == this.colWartosc)
                {
                    e.Cancel = true;
                }
                else if (!selectedSlownik.CzyEdytowalnyKod && grid.FocusedColumn == this.colKod)
                {
                    e.Cancel = true;
                }
                else if (!selectedSlownik.CzyEdytowalnePowiazanie && grid.FocusedColumn == this.colPowiazanie)
                {
                    e.Cancel = true;
                }
            }
        }

        private void gridViewSlowniki_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.GridView grid = sender as DevExpress.XtraGrid.Views.Grid.GridView;

            Slownik selectedSlownik = grid.GetFocusedRow() as Slownik;

            // Delete is enabled only for an existing row whose CzyUsuwalny is true; an empty focus
            // or the new-item row disables it.
            if (selectedSlownik != null && !grid.IsNewItemRow(grid.FocusedRowHandle))
            {
                if (selectedSlownik.CzyUsuwalny)
                {
                    this.simpleButtonDelete.Enabled = true;
                }
                else
                {
                    this.simpleButtonDelete.Enabled = false;
                }
            }
            else
            {
                this.simpleButtonDelete.Enabled = false;
            }
        }

        private void gridViewSlowniki_ValidateRow(object sender, ValidateRowEventArgs e)
        {
            // The current lookup selection gives the dictionary code; if nothing is selected,
            // validation saves nothing.
            SlownikDefinicja definicja = this.lookUpEditSlownikDefinicja.GetSelectedDataRow() as SlownikDefinicja;

            Slownik selectedSlownik = e.Row as Slownik;

            if (selectedSlownik != null && definicja != null)
            {
                if (this.gridViewSlowniki.IsNewItemRow(e.RowHandle))
                {
                    // All four flags are set before the add call, so the stored entry and the grid
                    // row stay fully editable and deletable.
                    if (definicja.CzyRozszerzalny)
                    {
                        selectedSlownik.CzyEdytowalnePowiazanie = true;
                        selectedSlownik.CzyEdytowalny = true;
                        selectedSlownik.CzyEdytowalnyKod = true;
                        selectedSlownik.CzyUsuwalny = true;
                    }

                    // Each validated row is written at once; there is no separate save step.
                    dorvaRelRepository.Instance.Slowniki.AddSlownikEntry(definicja.SlownikKod, selectedSlownik);
                }
                else
                {
                    dorvaRelRepository.Instance.Slowniki.UpdateSlownikEntry(selectedSlownik);
                }
            }
        }

        private void simpleButtonDelete_Click(object sender, EventArgs e)
        {
            this.DeleteRecord();
        }

        private void DeleteRecord()
        {
            Slownik selectedSlownik = this.gridViewSlowniki.GetFocusedRow() as Slownik;

            if (selectedSlownik != null)
            {
                // Button2 (No) is the default, so pressing Enter does not delete.
                if (XtraMessageBox.Show(
                           "Czy na pewno chcesz usunąć wybrany rekord?",
                           dorvaRelUI.MainFormAppName,
                           MessageBoxButtons.YesNo,
                           MessageBoxIcon.Question,
                           MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    // The entry is deleted in the repository first, and only then removed from the
                    // binding source so the grid drops the row.
                    dorvaRelRepository.Instance.Slowniki.DeleteSlownikEntry(selectedSlownik);
                    this.slownikBindingSource.Remove(selectedSlownik);
                }
            }
        }
    }
}
