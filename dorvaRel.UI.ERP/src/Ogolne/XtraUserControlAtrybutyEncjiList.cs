/*
 * Shows and edits a list of entity attributes in a grid, with each row's attribute type picked
 * from a dictionary lookup. SetTypEncji picks the dictionary from the entity type code and must
 * run before rows are validated. LoadData binds the caller's list, and UpdateData commits any
 * pending edit. On each row commit, ValidateRow stamps the entity type and copies Kod and Nazwa
 * from the chosen dictionary entry. SetReadOnly turns off editing, the new-item row and the delete
 * column.
 */
#region Using directives

using DevExpress.XtraEditors;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;
using DevExpress.XtraEditors.Repository;
using dorvaRel.ORM.Models.Ogolne;
using dorvaRel.ORM.Models.Ustawienia;
using dorvaRel.ORM;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using System.Linq;
using DevExpress.XtraEditors.Controls;
using Slownik = dorvaRel.ORM.Models.Ustawienia.Slownik;
using AtrybutEncji = dorvaRel.ORM.Models.Ogolne.AtrybutEncji;

#endregion

namespace dorvaRel.UI.ERP.Ogolne
{
    public partial class XtraUserControlAtrybutyEncjiList : MyXtraUserControl
    {
        /// <summary>
        /// Entity type code; only "K" and "D" select a dictionary in FillSlowniki.
        /// </summary>
        string _typEncji = "";
        /// <summary>
        /// Lookup source, also searched by Id in ValidateRow to fill Kod and Nazwa.
        /// </summary>
        List<Slownik> _slownikTypAtrybutu;
        /// <summary>
        /// New-item row position saved while read-only; stays null until read-only mode first hides
        /// a visible new-item row.
        /// </summary>
        NewItemRowPosition? _newItemRowPosition;
        public XtraUserControlAtrybutyEncjiList()
        {
            InitializeComponent();
        }

        private void XtraUserControlAtrybutyEncjiList_Load(object sender, EventArgs e)
        {
            if (!dorvaRelUI.IsDesignMode)
            {
                InitControls();
            }
        }

        public void SetTypEncji(string typEncji)
        {
            _typEncji = typEncji;
            FillSlowniki();
        }

        private void FillSlowniki()
        {
            // Any code other than "K" or "D" leaves the previously loaded dictionary in place.
            if ("K" == _typEncji)
            {
                _slownikTypAtrybutu = dorvaRelRepository.Instance.Slowniki.GetSlownikCached("ATRYBUTY_KONTRAHENTOW");
            }
            else if ("D" == _typEncji)
            {
                _slownikTypAtrybutu = dorvaRelRepository.Instance.Slowniki.GetSlownikCached("ATRYBUTY_DOKUMENTOW");
            }

            // The lookup stores the entry's Id in TypAtrybutuId and shows its Wartosc.
            repositoryItemLookUpEditTypAtrybutuId.DataSource = _slownikTypAtrybutu;
            repositoryItemLookUpEditTypAtrybutuId.DisplayMember = "Wartosc";
            repositoryItemLookUpEditTypAtrybutuId.ValueMember = "Id";
        }

        private void InitControls()
        {
        }

        /// <summary>
        /// Ustawia kontrolke na ready only (jest uzywane do ustawiania view mode)
        /// </summary>
        /// <param name="readOnly"></param>
        public override void SetReadOnly(bool readOnly)
        {
            layoutControlMain.OptionsView.IsReadOnly = readOnly ? DevExpress.Utils.DefaultBoolean.True : DevExpress.Utils.DefaultBoolean.False;
            gridViewAtrybutyEncjiList.OptionsBehavior.ReadOnly = readOnly;
            if (readOnly)
            {
                // Hides the new-item row. Leaving read-only mode brings back its earlier position.
                if (gridViewAtrybutyEncjiList.OptionsView.NewItemRowPosition != NewItemRowPosition.None)
                    _newItemRowPosition = gridViewAtrybutyEncjiList.OptionsView.NewItemRowPosition;
                gridViewAtrybutyEncjiList.OptionsView.NewItemRowPosition = NewItemRowPosition.None;
            }
            else if (_newItemRowPosition.HasValue)
            {
                gridViewAtrybutyEncjiList.OptionsView.NewItemRowPosition = _newItemRowPosition.Value;
            }
            // Hiding the column keeps delete clicks away in read-only mode; RowCellClick also
            // checks ReadOnly.
            gridColumnDelete.Visible = !readOnly;
        }

        // Lista atrybutów
        public List<AtrybutEncji> Items { get; private set; }

        public void LoadData(List<AtrybutEncji> items)
        {
            Items = items;
            // The caller's list is bound directly, so rows edited, added or deleted in the grid
            // land in the same list that Items returns.
            bindingSourceAtrybutyEncjiList.DataSource = Items;
        }

        public void RefreshData()
        {
            // Refreshes only the current item's display, not the whole list.
            bindingSourceAtrybutyEncjiList.ResetCurrentItem();
        }

        public void UpdateData()
        {
            // Pushes the open cell editor's value into the row first; without it, UpdateCurrentRow
            // would validate and commit the row without the value still being typed.
            gridViewAtrybutyEncjiList.PostEditor();
            gridViewAtrybutyEncjiList.UpdateCurrentRow();
        }

        private void gridViewKontaktList_ValidateRow(object sender, DevExpress.XtraGrid.Views.Base.ValidateRowEventArgs e)
        {
            // Clears the previous error so a corrected row no longer shows the marker.
            gridViewAtrybutyEncjiList.ClearColumnErrors();
            e.Valid = ValidateRow(e.RowHandle);
        }

        private bool ValidateRow(int rowHandle)
        {
            // Rows that are neither data rows nor the new-item row pass validation untouched.
            if (gridViewAtrybutyEncjiList.IsDataRow(rowHandle) || gridViewAtrybutyEncjiList.IsNewItemRow(rowHandle))
            {
                var row = gridViewAtrybutyEncjiList.GetRow(rowHandle) as AtrybutEncji;
                // Set on every validation, including ones that fail below.
                row.TypEncji = _typEncji;
                var typAtrybutuId = (int?)gridViewAtrybutyEncjiList.GetRowCellValue(rowHandle, colTypAtrybutuId);
                // Null means nothing was chosen yet; -1 is treated the same way.
                if (typAtrybutuId is null || typAtrybutuId.Value == -1)
                {
                    gridViewAtrybutyEncjiList.SetColumnError(colTypAtrybutuId, "Wybierz atrybutu");
                    return false;
                }
                else
                {
                    // Single throws unless exactly one entry has that Id; choosing Id 5 copies Kod
                    // and Wartosc from the entry with Id 5.
                    row.Kod = _slownikTypAtrybutu.Where(w => w.Id == typAtrybutuId.Value).Single().Kod;
                    row.Nazwa = _slownikTypAtrybutu.Where(w => w.Id == typAtrybutuId.Value).Single().Wartosc;
                }
            }
            return true;
        }

        private void gridViewAtrybutyEncjiList_InvalidRowException(object sender, InvalidRowExceptionEventArgs e)
        {
            // Suppresses the default error dialog; the row stays in edit with the column error
            // showing.
            e.ExceptionMode = ExceptionMode.NoAction;
        }

        private void gridViewAtrybutyEncjiList_RowCellClick(object sender, RowCellClickEventArgs e)
        {
            if (!gridViewAtrybutyEncjiList.OptionsBehavior.ReadOnly)
            {
                if (e.Column == gridColumnDelete)
                {
                    // Only existing data rows can be deleted; clicking the delete cell on the
                    // new-item row does nothing.
                    if (gridViewAtrybutyEncjiList.IsDataRow(e.RowHandle))
                    {
                        // "No" is the default button, so pressing Enter keeps the row.
                        if (XtraMessageBox.Show("Czy na pewno chcesz usunąć wybrany rekord?", dorvaRelUI.MainFormAppName, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                        {
                            gridViewAtrybutyEncjiList.DeleteRow(e.RowHandle);
                        }
                    }
                }
            }
        }
    }
}
