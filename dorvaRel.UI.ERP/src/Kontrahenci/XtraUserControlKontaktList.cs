/*
 * Edits a list of Kontakt objects in a grid. LoadData binds the caller's list, and the load
 * handler fills the contact-type lookup from a cached dictionary. Row validation requires a
 * contact type and allows at most one main contact per type. SetReadOnly switches editing, the
 * new-item row and the delete column together, and clicking the delete column on a data row
 * removes that row after a confirmation.
 */
using DevExpress.XtraEditors;
using dorvaRel.ORM;
using dorvaRel.ORM.Models.Kontrahenci;
using dorvaRel.ORM.Models.Ustawienia;
using dorvaRel.UI.ERP.Properties;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Slownik = dorvaRel.ORM.Models.Ustawienia.Slownik;

namespace dorvaRel.UI.ERP.Kontrahenci
{
    public partial class XtraUserControlKontaktList : MyXtraUserControl
    {
        /// <summary>
        /// Contact types fetched once on Load and used as the data source of the type lookup
        /// editor.
        /// </summary>
        private List<Slownik> _slownikTypKontaktu;
        public XtraUserControlKontaktList()
        {
            InitializeComponent();
        }

        private void XtraUserControlKontaktList_Load(object sender, EventArgs e)
        {
            // Skipped in the designer so the repository is not queried at design time.
            if (!dorvaRelUI.IsDesignMode)
            {
                FillSlowniki();
                InitControls();
            }
        }
        private void FillSlowniki()
        {
            _slownikTypKontaktu = dorvaRelRepository.Instance.Slowniki.GetSlownikCached("TYPY_KONTAKTOW");
            repositoryItemLookUpEditTypKontaktuId.DataSource = _slownikTypKontaktu;
            // The grid cell keeps the dictionary Id in TypKontaktuId while the dropdown shows
            // Wartosc.
            repositoryItemLookUpEditTypKontaktuId.DisplayMember = "Wartosc";
            repositoryItemLookUpEditTypKontaktuId.ValueMember = "Id";
        }
 
        private void InitControls()
        {
        }

        public override void SetReadOnly(bool readOnly)
        {
            layoutControlMain.OptionsView.IsReadOnly = readOnly ? DevExpress.Utils.DefaultBoolean.True : DevExpress.Utils.DefaultBoolean.False;
            gridViewKontaktList.OptionsBehavior.ReadOnly = readOnly;
            if (readOnly)
            {
                // Going back to editable brings the new-item row back at the top, where the
                // designer puts it.
                gridViewKontaktList.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.None;
            }
            else
            {
                gridViewKontaktList.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Top;
            }
            // RowCellClick also checks ReadOnly, so delete clicks are ignored even if the column
            // were visible.
            gridColumnDelete.Visible = !readOnly;
        }
        /// <summary>
        /// The list passed to LoadData. ValidateRow queries it, so LoadData must run before any row
        /// is validated.
        /// </summary>
        public List<Kontakt> Items { get; private set; }

        public void LoadData(List<Kontakt> items)
        {
            Items = items;
            bindingSourceKontaktList.DataSource = Items;
        }

        public void RefreshData()
        {
            // Refreshes only the current item's display, not the whole list.
            bindingSourceKontaktList.ResetCurrentItem();
        }
        private void gridViewKontaktList_ValidateRow(object sender, DevExpress.XtraGrid.Views.Base.ValidateRowEventArgs e)
        {
            // Clears markers left by an earlier failed validation before checking again.
            gridViewKontaktList.ClearColumnErrors();
            e.Valid = ValidateRow(e.RowHandle);
        }

        private bool ValidateRow(int rowHandle)
        {
            if (gridViewKontaktList.IsDataRow(rowHandle) ||
                gridViewKontaktList.IsNewItemRow(rowHandle))
            {
                Kontakt kontakt = gridViewKontaktList.GetRow(rowHandle) as Kontakt;

                object val = gridViewKontaktList.GetRowCellValue(rowHandle, colTypKontaktuId);
                // Both null and -1 count as "no type chosen". The cast expects the cell to hold a
                // boxed int.
                int? typKontaktuId = val == null ? (int?)null : (int)val;
                if (typKontaktuId == null || typKontaktuId == -1)
                {
                    gridViewKontaktList.SetColumnError(colTypKontaktuId, "Wybierz typ kontaktu");
                    return false;
                }
                // Example: two rows of type 1, the first already main. Ticking main on the second
                // finds the first and fails, while leaving it unticked passes.
                val = gridViewKontaktList.GetRowCellValue(rowHandle, colCzyGlowny);
                bool czyGlowny = (bool)val;
                // Only flags the row when czyGlowny is true, so any number of non-main rows per
                // type pass. Rows are told apart by reference, so an edited row is not matched
                // against itself.
                if (Items.Where(w => !ReferenceEquals(w, kontakt) && w.TypKontaktuId == typKontaktuId.Value && czyGlowny && w.CzyGlowny == czyGlowny).Any())
                {
                    gridViewKontaktList.SetColumnError(colCzyGlowny, "Istnieje już element główny dla tego typu kontaktu.");
                    return false;
                }

            }
            return true;
        }

        private void gridViewKontaktList_InvalidRowException(object sender, DevExpress.XtraGrid.Views.Base.InvalidRowExceptionEventArgs e)
        {
            // Suppresses the default error dialog, so the column error set in ValidateRow is the
            // only feedback and the row stays invalid until corrected.
            e.ExceptionMode = DevExpress.XtraEditors.Controls.ExceptionMode.NoAction;
        }

        private void gridViewKontaktList_RowCellClick(object sender, DevExpress.XtraGrid.Views.Grid.RowCellClickEventArgs e)
        {
            if (!gridViewKontaktList.OptionsBehavior.ReadOnly && e.Column == gridColumnDelete
                && gridViewKontaktList.IsDataRow(e.RowHandle))
            {
                // Button2 makes "No" the default answer.
                if (XtraMessageBox.Show("Czy na pewno chcesz usunąć wybrany rekord?", dorvaRelUI.MainFormAppName, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes)
                    gridViewKontaktList.DeleteRow(e.RowHandle);
            }
        }
    }
}
