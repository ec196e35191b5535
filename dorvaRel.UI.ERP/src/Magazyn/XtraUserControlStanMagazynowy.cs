/*
 * Lets the user pick a warehouse from a cached dictionary list and shows that warehouse's stock
 * rows in a grid that is read-only until edit mode is switched on. The form's Load handler must
 * run FillSlowniki before InitControls, because InitControls reads _listMagazyny and selects the
 * first warehouse, which fires EditValueChanged and loads Items through LoadData. The shared
 * _editMode flag decides whether saving, grid validation, the delete button and the add group are
 * active. Pending grid edits are saved through SaveData when the user leaves edit mode or switches
 * warehouse, and a failed validation blocks that action.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using dorvaRel.ORM.Models.Ustawienia;
using dorvaRel.UI.ERP.Properties;
using dorvaRel.ORM;
using dorvaRel.ORM.Models.Magazyn;
using DevExpress.XtraEditors.Controls;
using System.ComponentModel;
using DevExpress.XtraEditors;
using Slownik = dorvaRel.ORM.Models.Ustawienia.Slownik;

namespace dorvaRel.UI.ERP.Magazyn
{
    /// <summary>
    /// Kontrolka do zarządzania stanami magazynowymi.
    /// </summary>
    public partial class XtraUserControlStanMagazynowy : MyXtraUserControl
    {
        // Lista magazynów
        private List<Slownik> _listMagazyny;

        /// <summary>
        /// Changed only in SetEditMode, and only after a successful save when leaving edit mode;
        /// false by default, matching the read-only grid set in the designer.
        /// </summary>
        private bool _editMode;

        #region Public Methods

        /// <summary>
        /// Konstruktor.
        /// </summary>
        public XtraUserControlStanMagazynowy()
        {
            // Creates the controls and attaches the Load, grid, lookup and button handlers that
            // the rest of this class relies on.
            InitializeComponent();
        }
        #endregion //Public Methods
        #region Events

        /// <summary>
        /// Procedura wywoływana przy załadowaniu formatki.
        /// </summary>
        /// <param name="sender">Obiekt wywołujący zdarzenie.</param>
        /// <param name="e">Parametry zdarzenia.</param>
        private void XtraUserControlStanMagazynowy_Load(object sender, EventArgs e)
        {
            // Returns early in the designer, so no repository call is made while the control is
            // only being drawn there.
            if (dorvaRelUI.IsDesignMode)
                return;

            //Odczytanie danych do słowników
            FillSlowniki();

            //Zainicjowanie formatki
            InitControls();
        }
        #endregion //Events
        #region Private Methods

        /// <summary>
        /// Zainicjowanie formatki.
        /// </summary>
        private void InitControls()
        {
            // Puts the controls into the read-only state that matches _editMode being false.
            simpleButtonDelete.Enabled = false;
            // The add group is shown again only by SetEditMode(true).
            layoutControlGroupWprowadzNaMagazyn.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            
            // With no warehouses, EditValue stays null, so no data is loaded and the grid stays
            // empty.
            if (_listMagazyny.Count > 0)
            {
                // Setting EditValue fires EditValueChanging, which does not save because _editMode
                // is false, and then EditValueChanged, which loads the stock of the first
                // warehouse.
                lookUpEditMagazyn.EditValue = _listMagazyny[0].Id;
            }
        }


        /// <summary>
        /// Odczyt danych do słowników.
        /// </summary>
        private void FillSlowniki()
        {
            // The returned list is also used by InitControls, so this must run first or
            // InitControls would dereference null.
            _listMagazyny = dorvaRelRepository.Instance.Slowniki.GetSlownikCached("MAGAZYNY");

            //Uzupełnienie danych do kontrolki wyboru magazynu
            lookUpEditMagazyn.Properties.DataSource = _listMagazyny;
            // The lookup shows Wartosc but stores Id, so EditValue holds an int, which the "as
            // int?" reads elsewhere depend on.
            lookUpEditMagazyn.Properties.DisplayMember = "Wartosc";
            lookUpEditMagazyn.Properties.ValueMember = "Id";
        }
        #endregion //Private Methods

        #region Requester

        /// <summary>
        /// Aktualna pozycja listy StanMagazynoweList.
        /// </summary>
        public StanMagazynowyList Item
        {
            // Null when no row is focused or the focused row is not a StanMagazynowyList, so
            // callers must check it.
            get { return (gridViewStanMagazynowyList.GetFocusedRow() as StanMagazynowyList); }
        }

        /// <summary>
        /// Aktualna lista StanMagazynoweList.
        /// </summary>
        public List<StanMagazynowyList> Items { get; set; }
        #endregion //Requester        

        #region Public Methods

        /// <summary>
        /// Odczyt danych z bazy danych, wypełnienie listy.
        /// </summary>
        private void LoadData(int magazynId)
        {
            // Replaces Items with a fresh list, so any grid edits not yet saved are dropped.
            // EditValueChanging saves them before a warehouse switch.
            Items = dorvaRelRepository.Instance.Magazyn.GetStanMagazynowyListById(magazynId);
            bindingSourceStanMagazynowy.DataSource = Items;
        }

        /// <summary>
        /// Odświeżanie listy StanyMagazynowe.
        /// </summary>
        public void RefreshData()
        {
            // Null when no warehouse is selected, in which case the grid keeps its current rows.
            var editValue = lookUpEditMagazyn.EditValue as int?;
            if (editValue.HasValue)
            {
                LoadData(editValue.Value);
            }
        } 

        /// <summary>
        /// Zapisanie danych listy do bazy.
        /// </summary>
        public bool SaveData()
        {
            // Outside edit mode there is nothing to save, so this returns true and callers go
            // ahead. It also returns true when no warehouse is selected.
            if (_editMode)
            {
                var editValue = lookUpEditMagazyn.EditValue as int?;
                if (editValue.HasValue)
                {
                    return SaveData(editValue.Value);
                }
            }

            return true;
        }

        /// <summary>
        /// Zapisanie danych listy do bazy.
        /// </summary>
        private bool SaveData(int magazynId)
        {
            // Items is null until a warehouse has been loaded, and that counts as a successful
            // save.
            if (Items == null)
                return true;

            // On failed validation nothing is written and false is returned, so SetEditMode keeps
            // edit mode and EditValueChanging cancels the switch.
            if (ValidateData())
            {
                //Zapisanie listy wybranych stanów
                dorvaRelRepository.Instance.Magazyn.SaveStanMagazynowyList(magazynId, Items);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Procedura wywoływana po aktualizacji wiersza.
        /// </summary>
        /// <param name="sender">Obiekt wywołujący zdarzenie.</param>
        /// <param name="e">Parametry zdarzenia.</param>
        private void gridViewStanyMagazynoweList_RowUpdated(object sender, DevExpress.XtraGrid.Views.Base.RowObjectEventArgs e)
        {
            // Flags the row as changed after the grid commits an edit to it.
            StanMagazynowyList item = e.Row as StanMagazynowyList;
            if (item != null)
                item.IsModified = true;
        }
        #endregion //Public Methods

        #region Methods


        /// <summary>
        /// Procedura wywoływana przy zmianie wartości w kontrolce.
        /// </summary>
        /// <param name="sender">Obiekt wywołujący zdarzenie.</param>
        /// <param name="e">Parametry zdarzenia.</param>
        private void lookUpEditMagazyn_EditValueChanging(object sender, ChangingEventArgs e)
        {
            // Defaults to success so the switch is allowed when not in edit mode or when there was
            // no previous warehouse.
            var saveResult = true;
            // The old value is the warehouse whose edits are still in Items, so the save must
            // target that one and not the new value.
            var oldMagazynId = e.OldValue as int?;
            if (_editMode && oldMagazynId.HasValue)
                saveResult = SaveData(oldMagazynId.Value);

            // Cancelling keeps the old warehouse selected and its invalid edits visible with the
            // column error shown.
            if (!saveResult)
                e.Cancel = true;
        }

        /// <summary>
        /// Procedura wywoływana przy zmianie wartości w kontrolce.
        /// </summary>
        /// <param name="sender">Obiekt wywołujący zdarzenie.</param>
        /// <param name="e">Parametry zdarzenia.</param>
        private void lookUpEditMagazyn_EditValueChanged(object sender, EventArgs e)
        {
            // A direct cast works here because EditValue is either null or the int Id set from
            // ValueMember.
            var magazynId = (int?)lookUpEditMagazyn.EditValue;
            if (magazynId.HasValue)
            {
                LoadData(magazynId.Value);
                // Adding needs a selected warehouse, so the add button follows the lookup's value.
                simpleButtonAdd.Enabled = true;
            }
            else
            {
                simpleButtonAdd.Enabled = false;
            }
        }



        /// <summary>
        /// Procedura wywoływana przed zaakceptowaniem zmian w wierszu
        /// </summary>
        /// <param name="sender">Obiekt wywołujący zdarzenie.</param>
        /// <param name="e">Parametry zdarzenia.</param>
        private void gridViewStanMagazynowyList_ValidateRow(object sender, DevExpress.XtraGrid.Views.Base.ValidateRowEventArgs e)
        {
            //Wyczyszczenie ewentualnych błędów
            gridViewStanMagazynowyList.ClearColumnErrors();
            //Walidacja wiersza
            e.Valid = ValidateRow(e.RowHandle);
        }


        /// <summary>
        /// Procedura wywoływana podczas walidacji sterowania.
        /// </summary>
        /// <param name="sender">Obiekt wywołujący zdarzenie.</param>
        /// <param name="e">Parametry zdarzenia.</param>
        private void myXtraGridControlStanMagazynowyList_Validating(object sender, CancelEventArgs e)
        {
            // Cancelling keeps focus in the grid while any row is invalid.
            e.Cancel = !ValidateGrid();
        }

        /// <summary>
        /// Walidacja grida stanów magazynowych.
        /// </summary>
        /// <returns>True - walidacja poprawna, False walidacja nie poprawna.</returns>
        private bool ValidateGrid()
        {
            bool result = true;

            // Outside edit mode the grid cannot be edited, so it counts as valid.
            if (_editMode)
            {
                // Commits the row being edited first, which runs ValidateRow through the
                // ValidateRow event; if it fails, the loop is skipped.
                if (!this.gridViewStanMagazynowyList.UpdateCurrentRow())
                    return false;

                //Walidacja danych dla każdego wiersza
                int iRowHandle;
                // Checks rows 0 to DataRowCount - 1 and stops at the first invalid one. For
                // example, with three rows where row 1 holds -5, the loop ends at row 1 with its
                // error shown.
                for (iRowHandle = 0; iRowHandle <= this.gridViewStanMagazynowyList.DataRowCount - 1; iRowHandle++)
                {
                    // Focus is moved because ClearColumnErrors and SetColumnError act on the
                    // focused row. As a side effect this fires FocusedRowChanged and leaves focus
                    // on the last checked row.
                    this.gridViewStanMagazynowyList.FocusedRowHandle = iRowHandle;
                    //Wyczyszczenie ewentualnych błędów
                    this.gridViewStanMagazynowyList.ClearColumnErrors();
                    //Walidacja wiersza
                    if (!ValidateRow(this.gridViewStanMagazynowyList.FocusedRowHandle))
                    {
                        result = false;
                        break;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Walidacja danych.
        /// </summary>
        /// <returns>True - walidacja poprawna, False walidacja nie poprawna.</returns>
        public bool ValidateData()
        {
            // Validate runs the WinForms validation of the focused child, which may already
            // include the grid's Validating handler; ValidateGrid then checks every row directly.
            bool result = this.Validate();

            if (result)
                result = ValidateGrid();

            return result;
        }

        /// <summary>
        /// Walidacja wiersza grida stanów magazynowych.
        /// </summary>
        /// <param name="rowHandle">Wiersz do sprawdzenia.</param>
        /// <returns>True - walidacja poprawna, False walidacja nie poprawna.</returns>
        private bool ValidateRow(int rowHandle)
        {
            // Only data rows and the new-item row are checked; any other handle passes.
            if (gridViewStanMagazynowyList.IsDataRow(rowHandle) || gridViewStanMagazynowyList.IsNewItemRow(rowHandle))
            {
                //#1. Stan
                var stan = gridViewStanMagazynowyList.GetRowCellValue(rowHandle, colStan);
                // An empty cell is rejected with the same message as a bad number.
                if (stan == null)
                {
                    gridViewStanMagazynowyList.SetColumnError(colStan, "Stan jest błędny.");
                    return false;
                }

                decimal productQuantity;
                // The value is turned into text and parsed back, so any value whose text is not a
                // decimal in the current culture fails.
                if (!decimal.TryParse(stan.ToString(), out productQuantity))
                {
                    gridViewStanMagazynowyList.SetColumnError(colStan, "Stan jest błędny.");
                    return false;
                }

                // Zero is allowed, so 0 passes and -0.01 fails.
                if (productQuantity < 0)
                {
                    gridViewStanMagazynowyList.SetColumnError(colStan, "Stan jest błędny.");
                    return false;
                }
            }
            return true;
        }
        #endregion //Methods

        private void simpleButtonDelete_Click(object sender, EventArgs e)
        {
            DeleteItem();
        }

        public void DeleteItem()
        {
            // Does nothing without a focused row. The dialog defaults to No, so pressing Enter
            // does not withdraw.
            if (Item != null)
                if (DevExpress.XtraEditors.XtraMessageBox.Show("Czy na pewno chcesz wycofać wybrany asortyment '" + Item.Asortyment + "' z magazynu?",
                    dorvaRelUI.MainFormAppName, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    // Uses the warehouse and assortment ids from the focused row, not the lookup's
                    // value.
                    dorvaRelRepository.Instance.Magazyn.WycofajAsortymentZMagazynu(Item.MagazynId, Item.AsortymentId);
                    // Reloading replaces Items with the repository's list, so the withdrawn row
                    // disappears from the grid.
                    RefreshData();
                }
            
        }

        private void simpleButtonAdd_Click(object sender, EventArgs e)
        {
            AddItem();
        }

        private void AddItem()
        {
            // Needs a warehouse, a chosen assortment and a quantity; if any is missing, nothing
            // happens and no message is shown.
            var magazynId = lookUpEditMagazyn.EditValue as int?;
            if (magazynId.HasValue)
            {
                var asortyment = xtraUserControlAsortymentChooser1.Asortyment;
                if (asortyment != null)
                {
                    // The spin edit starts at 0, so an untouched field adds the assortment with a
                    // quantity of zero.
                    var stan = spinEditStan.EditValue as decimal?;
                    if (stan.HasValue)
                    {
                        dorvaRelRepository.Instance.Magazyn.WprowadzAsortymentNaMagazyn(magazynId.Value, asortyment.Id, stan.Value);
                        // Reloads so the newly added row appears in the grid.
                        RefreshData();
                    }
                }
            }
        }

        private void gridViewStanMagazynowyList_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            // Deleting is offered only in edit mode and only on a real data row, not on group rows
            // or the new-item row.
            if (_editMode && gridViewStanMagazynowyList.IsDataRow(e.FocusedRowHandle))
                simpleButtonDelete.Enabled = true;
            else
                simpleButtonDelete.Enabled = false;
        }

        private void checkButtonEdit_CheckedChanged(object sender, EventArgs e)
        {
            // Unchecking calls SetEditMode with its default false, which tries to save before
            // leaving edit mode.
            if (checkButtonEdit.Checked)
                SetEditMode(true);
            else
                SetEditMode();
        }

        /// <summary>
        /// Entering edit mode never saves. Leaving it saves first, and if that fails the whole
        /// state, including _editMode and the grid options, stays as it was.
        /// </summary>
        private void SetEditMode(bool editMode = false)
        {
            var isCorrect = true;
            if (!editMode)
            {
                isCorrect = SaveData();
            }
            
            if (isCorrect)
            {
                _editMode = editMode;
                // Editable and ReadOnly are switched together to keep the grid's two settings
                // consistent with _editMode.
                gridViewStanMagazynowyList.OptionsBehavior.Editable = editMode;
                gridViewStanMagazynowyList.OptionsBehavior.ReadOnly = !editMode;
                simpleButtonDelete.Enabled = editMode;
                if (editMode)
                    this.layoutControlGroupWprowadzNaMagazyn.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                else
                    this.layoutControlGroupWprowadzNaMagazyn.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            }
            
        }
    }
}
