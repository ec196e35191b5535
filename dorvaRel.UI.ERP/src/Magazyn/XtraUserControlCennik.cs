/*
 * Shows the entries of one price list, chosen from the "CENNIKI" dictionary, and lets the user
 * edit, save and print them. On load the three dictionaries are read first; selecting the first
 * price list then raises EditValueChanged, which loads that list's entries into Items and binds
 * them to the grid. Edit mode is toggled by the check button. Items are saved when edit mode is
 * left or the price list selection changes, and only if every row passes validation; a failed
 * validation keeps the user where they are. While editing, changing the net or gross price can
 * recalculate the other one from the row's VAT rate.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Base;
using dorvaRel.ORM;
using dorvaRel.ORM.Helpers;
using dorvaRel.ORM.Models.Cennik;
using dorvaRel.ORM.Models.Reports;
using dorvaRel.ORM.Models.Ustawienia;
using dorvaRel.Reports.ERP;
using dorvaRel.UI.ERP.Properties;
using IReport;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Slownik = dorvaRel.ORM.Models.Ustawienia.Slownik;

namespace dorvaRel.UI.ERP.Magazyn
{
    public partial class XtraUserControlCennik : MyXtraUserControl
    {
        /// <summary>
        /// Each entry's Id matches a row's StawkaVatSprzedazId, and its Kod is parsed as the
        /// decimal rate used for net/gross recalculation.
        /// </summary>
        private List<Slownik> _listStawkiVat;
        private List<Slownik> _listJednostkiMiary;
        private List<Slownik> _listCenniki;
        /// <summary>
        /// Gates saving and grid validation; SetEditMode changes it only after any required save
        /// has succeeded.
        /// </summary>
        private bool _editMode = false;
        /// <summary>
        /// Re-entrancy guard so that writing the recalculated price back cannot start another
        /// recalculation from within CellValueChanged.
        /// </summary>
        private bool _cellValueChanging = false;

        public XtraUserControlCennik()
        {
            InitializeComponent();
        }

        private void XtraUserControlCennik_Load(object sender, EventArgs e)
        {
            // Skipped in design mode so the designer never reads from the repository.
            if (!dorvaRelUI.IsDesignMode)
            {
                // Order matters: InitControls reads _listCenniki, which FillSlowniki fills.
                FillSlowniki();
                InitControls();
            }
        }

        private void InitControls()
        {
            // Setting EditValue raises EditValueChanged, which loads the first list; with an empty
            // dictionary nothing is selected and the grid stays empty.
            if (_listCenniki.Count > 0)
            {
                lookUpEditRodzajCennika.EditValue = _listCenniki[0].Id;
            }
        }

        private void FillSlowniki()
        {
            _listStawkiVat = dorvaRelRepository.Instance.Slowniki.GetSlownikCached("STAWKI_VAT");
            repositoryItemLookUpEditStawkaVatSprzedaz.DataSource = _listStawkiVat;
            repositoryItemLookUpEditStawkaVatSprzedaz.DisplayMember = "Wartosc";
            repositoryItemLookUpEditStawkaVatSprzedaz.ValueMember = "Id";

            _listJednostkiMiary = dorvaRelRepository.Instance.Slowniki.GetSlownikCached("JEDNOSTKI_MIARY");
            repositoryItemLookUpEditJednostkaMiary.DataSource = _listJednostkiMiary;
            repositoryItemLookUpEditJednostkaMiary.DisplayMember = "Wartosc";
            repositoryItemLookUpEditJednostkaMiary.ValueMember = "Id";

            _listCenniki = dorvaRelRepository.Instance.Slowniki.GetSlownikCached("CENNIKI");
            lookUpEditRodzajCennika.Properties.DataSource = _listCenniki;
            lookUpEditRodzajCennika.Properties.DisplayMember = "Wartosc";
            lookUpEditRodzajCennika.Properties.ValueMember = "Id";
        }

        /// <summary>
        /// Bound to the grid, handed to the report and saved as a whole; null until the first price
        /// list is loaded.
        /// </summary>
        public List<CennikList> Items { get; set; }

        private void LoadData(int rodzajCennikaId)
        {
            Items = dorvaRelRepository.Instance.Cenniki.GetCennikListById(rodzajCennikaId);
            cennikListBindingSource.DataSource = Items;
        }

        /// <summary>
        /// Returns true, meaning nothing blocks the caller, when not in edit mode or when no price
        /// list is selected; otherwise the result of validation and save.
        /// </summary>
        public bool SaveData()
        {
            if (_editMode)
            {
                // The as-cast yields null both for an empty selection and for a non-int value.
                int? nullableId = lookUpEditRodzajCennika.EditValue as int?;
                if (nullableId != null)
                {
                    return SaveData((int)nullableId);
                }
            }
            return true;
        }

        /// <summary>
        /// Validates the whole grid before writing all of Items under the given price list id;
        /// false tells the caller to stay put.
        /// </summary>
        private bool SaveData(int rodzajCennikaId)
        {
            if (Items == null)
                return true;
            if (ValidateData())
            {
                dorvaRelRepository.Instance.Cenniki.SaveCennikList(rodzajCennikaId, Items);
                return true;
            }
            return false;
        }

        private void gridViewCennikList_RowUpdated(object sender, RowObjectEventArgs e)
        {
            // Raised after the grid commits a row's edits; the flag stays on the object passed to
            // SaveCennikList.
            var cl = e.Row as CennikList;
            if (cl != null)
            {
                cl.IsModified = true;
            }
        }

        /// <summary>
        /// Items still belong to the old selection here, so they are saved under e.OldValue before
        /// the new list is loaded; if validation fails, cancelling keeps the user on the old list
        /// with its errors shown.
        /// </summary>
        private void lookUpEditRodzajCennika_EditValueChanging(object sender, ChangingEventArgs e)
        {
            bool result = true;
            int? nullableId = e.OldValue as int?;
            if (_editMode && nullableId != null)
            {
                result = SaveData((int)nullableId);
            }
            if (!result)
            {
                e.Cancel = true;
            }
        }

        private void lookUpEditRodzajCennika_EditValueChanged(object sender, EventArgs e)
        {
            // A cleared selection loads nothing, so the grid keeps the previous Items.
            int? nullableId = (int?)lookUpEditRodzajCennika.EditValue;
            if (nullableId != null)
            {
                LoadData((int)nullableId);
            }
        }

        #region Walidacja
        private void gridViewCennikList_ValidateRow(object sender, ValidateRowEventArgs e)
        {
            // Clears messages from an earlier attempt so only the current row's first error is
            // shown.
            gridViewCennikList.ClearColumnErrors();
            e.Valid = ValidateRow(e.RowHandle);
        }

        private void myXtraGridControlCennikList_Validating(object sender, CancelEventArgs e)
        {
            // Cancelling keeps focus in the grid while any row is invalid.
            e.Cancel = !ValidateGrid();
        }

        /// <summary>
        /// Outside edit mode this always returns true. In edit mode the pending row is committed
        /// first; then each data row is focused in turn, because SetColumnError marks the focused
        /// row. The loop stops at the first bad row, e.g. with three rows and row 1 lacking Jm,
        /// focus stays on row 1 and the result is false.
        /// </summary>
        private bool ValidateGrid()
        {
            bool valid = true;
            if (_editMode)
            {
                if (!gridViewCennikList.UpdateCurrentRow())
                {
                    return false;
                }
                for (int i = 0; i <= gridViewCennikList.DataRowCount - 1; i++)
                {
                    gridViewCennikList.FocusedRowHandle = i;
                    gridViewCennikList.ClearColumnErrors();
                    if (!ValidateRow(gridViewCennikList.FocusedRowHandle))
                    {
                        valid = false;
                        break;
                    }
                }
            }
            return valid;
        }

        public bool ValidateData()
        {
            // Validate checks the focused child first, which can raise the grid's Validating
            // handler before the explicit ValidateGrid call.
            bool res = this.Validate();
            if (res)
            {
                res = ValidateGrid();
            }
            return res;
        }

        /// <summary>
        /// Rows that are neither data rows nor the new-item row pass. For the rest, Jm must be set
        /// and both prices must parse as decimals in the current culture and be at least zero, so 0
        /// passes and -1 fails. The first failure marks its column and returns false.
        /// </summary>
        private bool ValidateRow(int rowHandle)
        {
            if (gridViewCennikList.IsDataRow(rowHandle) || gridViewCennikList.IsNewItemRow(rowHandle))
            {
                object val = gridViewCennikList.GetRowCellValue(rowHandle, colJednostkaMiaryId);
                if (val == null)
                {
                    gridViewCennikList.SetColumnError(colJednostkaMiaryId, "Podaj jednostkę miary");
                    return false;
                }

                val = gridViewCennikList.GetRowCellValue(rowHandle, colCenaNetto);
                if (val == null)
                {
                    gridViewCennikList.SetColumnError(colCenaNetto, "Cena netto jest błędna.");
                    return false;
                }
                decimal cenaNetto;
                if (!decimal.TryParse(val.ToString(), out cenaNetto))
                {
                    gridViewCennikList.SetColumnError(colCenaNetto, "Cena netto jest błędna.");
                    return false;
                }
                if (cenaNetto < 0.0m)
                {
                    gridViewCennikList.SetColumnError(colCenaNetto, "Cena netto jest błędna.");
                    return false;
                }

                val = gridViewCennikList.GetRowCellValue(rowHandle, colCenaBrutto);
                if (val == null)
                {
                    gridViewCennikList.SetColumnError(colCenaBrutto, "Cena brutto jest błędna.");
                    return false;
                }
                decimal cenaBrutto;
                if (!decimal.TryParse(val.ToString(), out cenaBrutto))
                {
                    gridViewCennikList.SetColumnError(colCenaBrutto, "Cena brutto jest błędna.");
                    return false;
                }
                if (cenaBrutto < 0.0m)
                {
                    gridViewCennikList.SetColumnError(colCenaBrutto, "Cena brutto jest błędna.");
                    return false;
                }
            }
            return true;
        }

        #endregion

        private void simpleButtonWydruk_Click(object sender, EventArgs e)
        {
            // The document name is "Cennik_" followed by today's date formatted as yyyyMMdd, using
            // the invariant culture. The report receives the currently loaded Items.
            var report = ReportHelper.CreateFromReportType(typeof(XtraReportCennik), "");
            report.DocumentName = string.Format("{0}{1}",
                "Cennik_",
                DateTime.Today.ToString("yyyyMMdd", CultureInfo.InvariantCulture));
            report.Report.LoadData(new ReportCennik() { Details = this.Items });
            XtraFormReportPreview.OpenForm(report);
        }

        private void checkButtonEdit_CheckedChanged(object sender, EventArgs e)
        {
            if (checkButtonEdit.Checked)
            {
                SetEditMode(true);
            }
            else
            {
                SetEditMode(false);
            }
        }

        /// <summary>
        /// Only leaving edit mode saves. If that save fails validation, _editMode and the grid's
        /// editability stay as they were. The recalculation checkbox is shown only while editing.
        /// </summary>
        private void SetEditMode(bool editMode = false)
        {
            bool success = true;
            if (!editMode)
            {
                success = SaveData();
            }
            if (success)
            {
                _editMode = editMode;
                gridViewCennikList.OptionsBehavior.Editable = editMode;
                gridViewCennikList.OptionsBehavior.ReadOnly = !editMode;
                if (editMode)
                {
                    layoutControlItemPrzeliczajKwoty.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                }
                else
                {
                    layoutControlItemPrzeliczajKwoty.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                }
            }
        }

        /// <summary>
        /// Reacts only to price columns on data rows. The VAT rate is the Kod of the single
        /// dictionary entry whose Id equals the row's StawkaVatSprzedazId; a null id or an
        /// unparsable Kod gives 0. The recalculation happens only while the checkbox is ticked.
        /// </summary>
        private void gridViewCennikList_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            if (!gridViewCennikList.IsDataRow(e.RowHandle)) return;
            if (_cellValueChanging) return;
            if (e.Column == colCenaNetto || e.Column == colCenaBrutto)
            {
                try
                {
                    _cellValueChanging = true;
                    decimal? stawkaVat = null;
                    CennikList cl = (CennikList)gridViewCennikList.GetRow(e.RowHandle);
                    if (cl.StawkaVatSprzedazId != null)
                    {
                        decimal val = 0.0m;
                        if (decimal.TryParse(
                            _listStawkiVat.Where(w => w.Id == cl.StawkaVatSprzedazId).Select(s => s.Kod).Single(), out val))
                        {
                            stawkaVat = val;
                        }
                    }

                    if (checkEditPrzeliczajKwoty.Checked)
                    {
                        // Editing the net price recalculates the gross price, and editing the
                        // gross price recalculates the net price.
                        CalcNettoBrutto(e.RowHandle, e.Column == colCenaNetto, stawkaVat ?? 0.0m);
                    }
                }
                finally
                {
                    _cellValueChanging = false;
                }
            }
        }

        /// <summary>
        /// The new value is written straight to the row object, so RefreshRow is needed for the
        /// grid to show it.
        /// </summary>
        private void CalcNettoBrutto(int rowHandle, bool wyznaczBrutto, decimal stawkaVat)
        {
            if (wyznaczBrutto)
            {
                WyznaczCeneBruttoDlaPozycji(rowHandle, stawkaVat);
            }
            else
            {
                WyznaczCeneNettoDlaPozycji(rowHandle, stawkaVat);
            }
            gridViewCennikList.RefreshRow(rowHandle);
        }

        private void WyznaczCeneNettoDlaPozycji(int rowHandle, decimal stawkaVat)
        {
            CennikList pi = (CennikList)gridViewCennikList.GetRow(rowHandle);
            decimal nettoHelper = 0.0m;
            // Overwrites CenaNetto with the value MathHelpers derives from CenaBrutto and the
            // rate.
            MathHelpers.CalcBruttoToNetto(pi.CenaBrutto, stawkaVat, out nettoHelper);

            pi.CenaNetto = nettoHelper;
        }

        private void WyznaczCeneBruttoDlaPozycji(int rowHandle, decimal stawkaVat)
        {
            CennikList pi = (CennikList)gridViewCennikList.GetRow(rowHandle);
            decimal bruttoHelper = 0.0m;
            // Overwrites CenaBrutto with the value MathHelpers derives from CenaNetto and the
            // rate.
            MathHelpers.CalcNettoToBrutto(pi.CenaNetto, stawkaVat, out bruttoHelper);

            pi.CenaBrutto = bruttoHelper;
        }


    }
}
