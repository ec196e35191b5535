/*
 * Shows and edits a document's DokumentPozycja rows in a DevExpress grid that is bound to the
 * Items list through bindingSourceDokumentPozycje. On Load, the lookup editors are filled from
 * cached dictionaries. LoadData then sets DokumentDetails and the rows, and calls InitGUI, which
 * shows, hides, locks and re-indexes columns based on that document. Edits to prices, quantity or
 * VAT rate recalculate the edited row under the _cellValueChanging guard, refresh the footer sums
 * and raise DokumentPozycjeChanged. DokumentDetails must be set before rows are edited, validated
 * or added, because every one of those paths reads it.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using dorvaRel.Configuration;
using dorvaRel.ORM;
using dorvaRel.ORM.Helpers;
using dorvaRel.ORM.Models.Dokumenty;
using dorvaRel.UI.ERP.Magazyn;
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using dorvaRel.ORM.Models.Ustawienia;
using Slownik = dorvaRel.ORM.Models.Ustawienia.Slownik;
using DokumentPozycja = dorvaRel.ORM.Models.Dokumenty.DokumentPozycja;

namespace dorvaRel.UI.ERP.Dokumenty
{
    public partial class XtraUserControlDokumentPozycjeGrid : MyXtraUserControl
    {
        /// <summary>
        /// Position of the ellipsis ("Powiązany asortyment") button in
        /// repositoryItemButtonEditNazwa.Buttons, the first button added in InitializeComponent.
        /// </summary>
        private const int SHOW_CHOOSE_BUTTON_INDEX = 0;

        /// <summary>
        /// Position of the Delete button in the same Buttons collection; InitGUIBasedOnTypDokumentu
        /// hides it for documents that are not new.
        /// </summary>
        private const int DELETE_UNSELECT_BUTTON_INDEX = 1;


        /// <summary>
        /// Lookup lists loaded in FillSlowniki; each one is also the DataSource of the matching
        /// repository lookup editor.
        /// </summary>
        List<Slownik> _slownikJednostkaMiary;

        /// <summary>
        /// Besides feeding the VAT lookup, this list is searched in CellValueChanged to turn the
        /// chosen StawkaVatId into its code and value, without a repository call.
        /// </summary>
        List<Slownik> _slownikStawkaVat;

        List<Slownik> _slownikMagazyn;

        /// <summary>
        /// Remembered so that InitGUIBasedOnTypDokumentu does not show the delete column again on a
        /// grid that SetReadOnly made read-only.
        /// </summary>
        bool _readOnly;

        /// <summary>
        /// While true, CellValueChanged returns at once, so cell changes raised during a
        /// recalculation do not start another recalculation and summary update.
        /// </summary>
        bool _cellValueChanging;


        public XtraUserControlDokumentPozycjeGrid()
        {

            InitializeComponent();

            // Starts with an empty list so the BindingSource has a list to bind to before LoadData
            // supplies the real one.
            Items = new List<DokumentPozycja>();
        }

        private void XtraUserControlDokumentPozycje_Load(object sender, EventArgs e)
        {

            // In the designer, returns before any repository access, so the control can be shown
            // there.
            if (dorvaRelUI.IsDesignMode)
                return;

            FillSlowniki();

            // Binds whatever list Items holds at load time; LoadData rebinds it later if it runs
            // after Load.
            bindingSourceDokumentPozycje.DataSource = Items;

            InitControls();
        }

        private void FillSlowniki()
        {
            // The lookup editors store the dictionary entry's Id in the row and display its
            // Wartosc.
            _slownikJednostkaMiary = dorvaRelRepository.Instance.Slowniki.GetSlownikCached("JEDNOSTKI_MIARY").OrderByPozycja(true);
            repositoryItemLookUpEditJednostkaMiary.DataSource = _slownikJednostkaMiary;
            repositoryItemLookUpEditJednostkaMiary.DisplayMember = "Wartosc";
            repositoryItemLookUpEditJednostkaMiary.ValueMember = "Id";

            _slownikStawkaVat = dorvaRelRepository.Instance.Slowniki.GetSlownikCached("STAWKI_VAT").OrderByPozycja(true);
            repositoryItemLookUpEditStawkaVat.DataSource = _slownikStawkaVat;
            repositoryItemLookUpEditStawkaVat.DisplayMember = "Wartosc";
            repositoryItemLookUpEditStawkaVat.ValueMember = "Id";

            _slownikMagazyn = dorvaRelRepository.Instance.Slowniki.GetSlownikCached("MAGAZYNY").OrderByPozycja(true);
            // Called only for the warehouses list, because MagazynZrodlowyId is the one lookup
            // field that this control itself sets to null (see UsunPowiazanieZAsortymentem).
            _slownikMagazyn.MakeNullable("-");
            repositoryItemLookUpEditMagazynId.DataSource = _slownikMagazyn;
            repositoryItemLookUpEditMagazynId.DisplayMember = "Wartosc";
            repositoryItemLookUpEditMagazynId.ValueMember = "Id";
        }

        private void InitControls()
        {

            SetConstraints();

            // Keeps the Nazwa cell buttons visible on every row, not only on the row being edited.
            colNazwa.ShowButtonMode = ShowButtonModeEnum.ShowAlways;
        }

        /// <summary>
        /// The order matters: both InitGUIBased… methods change Visible, and
        /// OrderGridVisibleColumns then renumbers whatever ended up visible. All three read
        /// DokumentDetails, so this must run after it is set.
        /// </summary>
        public void InitGUI()
        {

            InitGUIBasedOnTypDokumentu();

            InitGUIBasedOnLiczOdBrutto();

            OrderGridVisibleColumns();
        }

        /// <summary>
        /// Assigns consecutive VisibleIndex values to the visible columns in a fixed order,
        /// skipping hidden ones. For example, in gross mode with no CenaNabycia column: Nazwa 0,
        /// PKWIU 1, Magazyn 2, Ilosc 3, JM 4, VAT 5, CenaBrutto 6, WartoscNetto 7, WartoscBrutto 8,
        /// delete 9.
        /// </summary>
        private void OrderGridVisibleColumns()
        {
            int index = 0;

            if (colNazwa.Visible)
                colNazwa.VisibleIndex = index++;

            if (colPKWIU.Visible)
                colPKWIU.VisibleIndex = index++;

            if (colMagazynZrodlowyId.Visible)
                colMagazynZrodlowyId.VisibleIndex = index++;

            if (colIlosc.Visible)
                colIlosc.VisibleIndex = index++;

            if (colJednostkaMiary.Visible)
                colJednostkaMiary.VisibleIndex = index++;

            if (colCenaNabycia.Visible)
                colCenaNabycia.VisibleIndex = index++;

            if (colCenaNetto.Visible)
                colCenaNetto.VisibleIndex = index++;

            if (colStawkaVat.Visible)
                colStawkaVat.VisibleIndex = index++;

            if (colCenaBrutto.Visible)
                colCenaBrutto.VisibleIndex = index++;

            if (colWartoscNetto.Visible)
                colWartoscNetto.VisibleIndex = index++;

            if (colWartoscBrutto.Visible)
                colWartoscBrutto.VisibleIndex = index++;

            if (gridColumnDelete.Visible)
                gridColumnDelete.VisibleIndex = index++;
        }

        /// <summary>
        /// Sets columns from the document header: CenaNabycia shows only when ProceduraMarzy is
        /// non-empty, and the source warehouse is locked when SkutekMagazynowy is true. The
        /// link-removal button is hidden for saved documents, and deleting is disabled for four
        /// correction document codes.
        /// </summary>
        private void InitGUIBasedOnTypDokumentu()
        {

            // based on 'ProceduraMarzy' of Dokument

            if (string.IsNullOrEmpty(DokumentDetails.ProceduraMarzy))
            {
                // no procedura marzy - no 'CenaNabycia'
                colCenaNabycia.Visible = false;
            }
            else
            {
                // is procedura marzy - so show 'CenaNabycia'
                colCenaNabycia.Visible = true;
            }

            // based on 'SkutekMagazynowy'
            if (DokumentDetails.SkutekMagazynowy)
            {
                // disabled change of zrodlowy magazyn
                colMagazynZrodlowyId.OptionsColumn.AllowEdit = false;
                // Set only in this branch; when SkutekMagazynowy is false the column keeps
                // whatever edit settings it already had.
                colMagazynZrodlowyId.OptionsColumn.ReadOnly = true;
            }

            // based on 'IsNew'
            if (!DokumentDetails.IsNew)
            {
                // disable this button if dokument is not new - showing item from catalog
                repositoryItemButtonEditNazwa.Buttons[DELETE_UNSELECT_BUTTON_INDEX].Visible = false;
            }

            // based on TypDokumentuKod, not allow user to delete item in such type dokumenty
            if (DokumentDetails.TypDokumentuKod == "FVSK"
                || DokumentDetails.TypDokumentuKod == "FSK"
                || DokumentDetails.TypDokumentuKod == "FVZK"
                || DokumentDetails.TypDokumentuKod == "FZK")
            {
                // No delete column for these correction codes, so rows cannot be removed through
                // the grid.
                gridColumnDelete.Visible = false;
            }
            else
            {
                // Read-only mode wins: in it, the delete column stays as SetReadOnly left it.
                if (!_readOnly)
                    gridColumnDelete.Visible = true;
            }
        }

        /// <summary>
        /// Chooses which price the user types. A document counted from gross edits CenaBrutto and
        /// hides CenaNetto; otherwise CenaNetto is edited and CenaBrutto is hidden and locked. Both
        /// branches set every flag they touch, so calling this again after the mode changes
        /// switches cleanly.
        /// </summary>
        private void InitGUIBasedOnLiczOdBrutto()
        {

            // based on 'LiczOdBrutto'
            if (DokumentDetails.CzyDokumentLiczonyOdBrutto())
            {

                // update zaglowki column w zaleznosci czy dokument brutto-netto lub tylko brutto

                if (DokumentDetails.CzyDokumentBezVATCzyRachunek())
                {
                    // Documents without VAT, or receipts, get neutral captions instead of gross
                    // ones.
                    colCenaBrutto.Caption = "Cena jednostkowa";
                    colWartoscBrutto.Caption = "Wartość";
                }
                else
                {
                    colCenaBrutto.Caption = "Cena brutto";
                    colWartoscBrutto.Caption = "Wartość brutto";
                }

                colCenaNetto.OptionsColumn.AllowEdit = false;
                colCenaNetto.OptionsColumn.ReadOnly = true;
                colCenaNetto.Visible = false;

                colCenaBrutto.OptionsColumn.AllowEdit = true;
                colCenaBrutto.OptionsColumn.ReadOnly = false;
                colCenaBrutto.Visible = true;

                colWartoscNetto.Visible = true;
                colStawkaVat.Visible = true;
            }
            else
            {

                // Captions are reset here because a previous call in gross mode may have renamed
                // them.
                colCenaBrutto.Caption = "Cena brutto";
                colWartoscBrutto.Caption = "Wartość brutto";

                // normalna procedura

                colCenaNetto.OptionsColumn.AllowEdit = true;
                colCenaNetto.OptionsColumn.ReadOnly = false;
                colCenaNetto.Visible = true;

                colCenaBrutto.OptionsColumn.AllowEdit = false;
                colCenaBrutto.OptionsColumn.ReadOnly = true;
                colCenaBrutto.Visible = false;

                colWartoscNetto.Visible = true;
                colStawkaVat.Visible = true;
            }
        }

        private void SetConstraints()
        {

        }

        /// <summary>
        /// Sets both ReadOnly and Editable on the view. IsReadOnlyMode and the delete click handler
        /// read OptionsBehavior.ReadOnly, so that flag is what decides their behaviour.
        /// </summary>
        public override void SetReadOnly(bool readOnly)
        {
            _readOnly = readOnly;
            gridViewDokumentPozycje.OptionsBehavior.ReadOnly = readOnly;
            gridViewDokumentPozycje.OptionsBehavior.Editable = !readOnly;
            gridColumnDelete.Visible = !readOnly;
        }

        protected DokumentDetails DokumentDetails { get; private set; }

        protected List<DokumentPozycja> Items { get; private set; }

        /// <summary>
        /// The caller's list is bound by reference, not copied, so grid edits and deletions change
        /// that same list and its objects.
        /// </summary>
        public void LoadData(DokumentDetails dd, List<DokumentPozycja> data)
        {

            DokumentDetails = dd;

            Items = data;

            bindingSourceDokumentPozycje.DataSource = Items;

            InitGUI();
        }

        /// <summary>
        /// Adds a row to the bound list and recalculates its VAT in the current document mode.
        /// ResetBindings is needed because a plain List&lt;T&gt; raises no change notifications, so
        /// the grid would not see the new element otherwise.
        /// </summary>
        public void AddItem(DokumentPozycja dp)
        {
            Items.Add(dp);

            bindingSourceDokumentPozycje.ResetBindings(false);

            // Converts the list index of the new element into the grid's row handle before
            // recalculating that row.
            int rowHandle = gridViewDokumentPozycje.GetRowHandle(Items.Count - 1);

            WyznaczPodatekVatDlaPozycji(rowHandle);
        }

        public bool IsReadOnlyMode
        {
            get
            {
                return gridViewDokumentPozycje.OptionsBehavior.ReadOnly;
            }
        }

        public void RefreshData()
        {
            gridViewDokumentPozycje.RefreshData();
        }

        /// <summary>
        /// Commits any pending cell edit, then checks rows in order, focusing each one so its
        /// column error shows on the visible row. It stops at the first invalid row, leaving it
        /// focused; an empty grid returns true.
        /// </summary>
        public bool ValidateData()
        {

            gridViewDokumentPozycje.UpdateCurrentRow();

            for (int i = 0; i <= gridViewDokumentPozycje.DataRowCount - 1; i++)
            {
                gridViewDokumentPozycje.FocusedRowHandle = i;

                // remove error for this row
                gridViewDokumentPozycje.ClearColumnErrors();

                if (!ValidateRow(gridViewDokumentPozycje.FocusedRowHandle))
                {
                    return false;
                }
            }

            return true;
        }

        private void gridViewDokumentPozycje_ValidateRow(object sender, ValidateRowEventArgs e)
        {

            // Clears the previous errors first, so a row that is now valid does not keep an old
            // error mark.
            gridViewDokumentPozycje.ClearColumnErrors();

            e.Valid = ValidateRow(e.RowHandle);
        }

        /// <summary>
        /// Checks the row in a fixed order: unit, quantity, sign of the quantity, gross price, then
        /// stock. It stops at the first failure after putting the message on that column, so only
        /// one error is shown at a time.
        /// </summary>
        private bool ValidateRow(int rowHandle)
        {
            if (gridViewDokumentPozycje.IsDataRow(rowHandle) || gridViewDokumentPozycje.IsNewItemRow(rowHandle))
            {
                // jednostka miary
                object value = gridViewDokumentPozycje.GetRowCellValue(rowHandle, colJednostkaMiary);

                if (value == null)
                {
                    gridViewDokumentPozycje.SetColumnError(colJednostkaMiary, "Podaj jednostkę miary");
                    return false;
                }

                // ilosc
                value = gridViewDokumentPozycje.GetRowCellValue(rowHandle, colIlosc);

                if (value == null)
                {
                    gridViewDokumentPozycje.SetColumnError(colIlosc, "Podaj ilość");
                    return false;
                }

                // A negative quantity is rejected unless the document code is FSK, FVSK, FZK or
                // FVZK and PozycjeKorygowane is empty, since && binds before ||. For example: FSK
                // with no corrected positions and Ilosc -2 passes; FS with -2 fails; FSK with 3
                // corrected positions and -2 fails.
                if (Convert.ToDecimal(value) < 0)
                {
                    // zezwolenie na ujemne iloscii dla FSK, FVSK
                    if (DokumentDetails.TypDokumentuKod != "FSK" &&
                        DokumentDetails.TypDokumentuKod != "FVSK" &&
                        DokumentDetails.TypDokumentuKod != "FZK" &&
                        DokumentDetails.TypDokumentuKod != "FVZK" ||
                        DokumentDetails.PozycjeKorygowane.Count > 0)
                    {
                        gridViewDokumentPozycje.SetColumnError(colIlosc, "Ilość nie może być ujemna");
                        return false;

                    }
                }

                // cena brutto
                value = gridViewDokumentPozycje.GetRowCellValue(rowHandle, colCenaBrutto);

                if (value == null)
                {
                    gridViewDokumentPozycje.SetColumnError(colCenaBrutto, "Podaj cenę brutto");
                    return false;

                }

                // The stock check runs only for the issuing codes FS, FVS and PVS, and only when
                // the row has both a warehouse and an assortment.
                if (DokumentDetails.TypDokumentuKod == "FS" ||
                    DokumentDetails.TypDokumentuKod == "FVS" ||
                    DokumentDetails.TypDokumentuKod == "PVS")
                {

                    // dla wydan - sprawdzanie stan magazynowy
                    value = gridViewDokumentPozycje.GetRowCellValue(rowHandle, colMagazynZrodlowyId);

                    if (value != null)
                    {
                        // czy mamy magazyn
                        if (value is int?)
                        {
                            // A boxed int matches the int? pattern, so a filled warehouse id
                            // passes the test above and is unwrapped here.
                            int magazynZrodlowyId = ((int?)value).Value;

                            value = gridViewDokumentPozycje.GetRowCellValue(rowHandle, colAsortymentId);

                            if (value != null)
                            {
                                // czy mamy asortymet

                                int asortymentId = (int)value;

                                var asortyment = dorvaRelRepository.Instance.Asortyment.GetAsortymentById(asortymentId);

                                var stan = dorvaRelRepository.Instance.Magazyn.GetStanMagazynowy(magazynZrodlowyId, asortymentId);

                                value = gridViewDokumentPozycje.GetRowCellValue(rowHandle, colIlosc);

                                if (value != null)
                                {
                                    var iloscNaFv = Convert.ToDecimal(value);

                                    // Fails only when a stock value is known and the quantity
                                    // exceeds it, the item is not unlimited, and configuration
                                    // does not allow negative stock. For example, stan 5 and Ilosc
                                    // 7 give "Podana ilość przekracza stan magazynowy (5)."
                                    if (iloscNaFv > stan && stan != null)
                                    {
                                        if (!asortyment.Nielimitowany && !ConfigurationManager.Instance.DokumentyHandloweWalidacjaSettings.ZezwalajNaUjemneStanyMagazynowe)
                                        {
                                            gridViewDokumentPozycje.SetColumnError(colIlosc, $"Podana ilość przekracza stan magazynowy ({stan}).");

                                            return false;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return true;
        }

        private void gridViewDokumentPozycje_InvalidRowException(object sender, InvalidRowExceptionEventArgs e)
        {
            // Suppresses the grid's own invalid-row message; the column error set in ValidateRow
            // is the only feedback.
            e.ExceptionMode = ExceptionMode.NoAction;
        }

        private void gridViewDokumentPozycje_RowCellClick(object sender, RowCellClickEventArgs e)
        {
            // Deletes only when the grid is not read-only, the click was on the delete column of a
            // data row, and the user confirms. No is the default button.
            if (!gridViewDokumentPozycje.OptionsBehavior.ReadOnly)
                if (e.Column == gridColumnDelete && gridViewDokumentPozycje.IsDataRow(e.RowHandle))
                    if (XtraMessageBox.Show("Czy na pewno chcesz usunąć wybrany rekord?", dorvaRelUI.MainFormAppName, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)

                    {

                        // Removes the object from the bound Items list, then refreshes the footer
                        // sums and notifies listeners.
                        gridViewDokumentPozycje.DeleteRow(e.RowHandle);

                        UpdateSummaries();

                    }
        }

        /// <summary>
        /// Only changes to the price, quantity or VAT columns trigger a recalculation. Changes on
        /// non-data rows, or changes made while _cellValueChanging is set, are ignored.
        /// </summary>
        private void gridViewDokumentPozycje_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            if (!gridViewDokumentPozycje.IsDataRow(e.RowHandle))
                return;

            if (_cellValueChanging)
                return;

            // wyznacz podatek vat (oraz odpowiednie wartosci)
            if (e.Column == colCenaNetto || e.Column == colCenaBrutto || e.Column == colCenaNabycia || e.Column == colIlosc || e.Column == colStawkaVat)
            {
                try
                {
                    _cellValueChanging = true;

                    // jesli wypelniona stawka vat, znajdz wartosc vat
                    if (e.Column == colStawkaVat)
                    {
                        // A cleared VAT cell gives null here; the rate fields are then left as
                        // they were, but the row is still recalculated.
                        var stawkaVatId = (e.Value as int?);

                        if (stawkaVatId != null)
                        {
                            // z cache pobieramy bo nie chcemy cisnac do bazy danych
                            var st = _slownikStawkaVat.Where(w => w.Id == stawkaVatId).Single();

                            // Single throws if the id is not in the cached list, so the lookup
                            // editor and _slownikStawkaVat must come from the same dictionary.
                            var dokumentPozycja = (DokumentPozycja)gridViewDokumentPozycje.GetRow(e.RowHandle);

                            dokumentPozycja.StawkaVat = DokumentPozycja.GetStawkaVatValue(st.Id, st.Wartosc);

                            dokumentPozycja.StawkaVatKod = st.Kod;

                            dokumentPozycja.StawkaVatWartosc = st.Wartosc;
                        }
                    }

                    // The document's gross or net mode decides which price is treated as given.
                    WyznaczPodatekVatDlaPozycji(e.RowHandle, DokumentDetails.CzyDokumentLiczonyOdBrutto());
                }
                finally
                {
                    // Reset in finally, so one failed calculation does not leave every later edit
                    // ignored.
                    _cellValueChanging = false;
                }

                // Runs outside the guard, once per user edit, after the row's values are settled.
                UpdateSummaries();
            }
        }

        public event EventHandler DokumentPozycjeChanged;

        protected void OnDokumentPozycjeChanged()
        {

            DokumentPozycjeChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Recomputes the WartoscNetto and WartoscBrutto footer sums before raising
        /// DokumentPozycjeChanged, so handlers see current totals.
        /// </summary>
        private void UpdateSummaries()
        {

            gridViewDokumentPozycje.UpdateTotalSummary();

            OnDokumentPozycjeChanged();
        }

        /// <summary>
        /// Recalculates every data row using the document's current gross or net mode, with the
        /// guard set. It neither updates the footer sums nor raises DokumentPozycjeChanged. Row
        /// handles 0..RowCount-1 work as data rows because grouping is disabled.
        /// </summary>
        public void PrzeliczOdBruttoOdNetto()
        {
            try
            {
                _cellValueChanging = true;

                for (int i = 0; i < gridViewDokumentPozycje.RowCount; i++)
                {
                    if (gridViewDokumentPozycje.IsDataRow(i))
                    {
                        WyznaczPodatekVatDlaPozycji(i);
                    }
                }
            }
            finally
            {

                _cellValueChanging = false;
            }
        }


        private void WyznaczPodatekVatDlaPozycji(int rowHandle)
        {

            WyznaczPodatekVatDlaPozycji(rowHandle, DokumentDetails.CzyDokumentLiczonyOdBrutto());
        }

        /// <summary>
        /// Works on the bound DokumentPozycja object itself; RefreshRow then makes the grid reread
        /// and repaint that row's cells.
        /// </summary>
        private void WyznaczPodatekVatDlaPozycji(int rowHandle, bool liczPozycjeOdBrutto)
        {

            if (liczPozycjeOdBrutto)
            {
                WyznaczPodatekVatOdCenyBruttoDlaPozycji(rowHandle);
            }
            else
            {
                WyznaczPodatekVatOdCenyNettoDlaPozycji(rowHandle);

            }

            gridViewDokumentPozycje.RefreshRow(rowHandle);
        }

        /// <summary>
        /// The row handle must belong to a data row, since GetRow's result is cast and used without
        /// a null check.
        /// </summary>
        private void WyznaczPodatekVatOdCenyBruttoDlaPozycji(int rowHandle)
        {
            var dokumentPozycja = (DokumentPozycja)gridViewDokumentPozycje.GetRow(rowHandle);

            dokumentPozycja.CalcVatOdCenyBrutto();
        }

        private void WyznaczPodatekVatOdCenyNettoDlaPozycji(int rowHandle)
        {
            var dokumentPozycja = (DokumentPozycja)gridViewDokumentPozycje.GetRow(rowHandle);

            dokumentPozycja.CalcVatOdCenyNetto();
        }

        /// <summary>
        /// Handles the ellipsis button. If the row is linked, it opens that assortment's details,
        /// read-only when the grid is. If it is not linked, a saved document gets an information
        /// message, while a new document opens the assortment list for choosing. Only AsortymentId
        /// is set from the choice; the row's name and prices are left unchanged.
        /// </summary>
        private void PokazWybierzAsortymentDlaPozycji()
        {
            int rowHandle = gridViewDokumentPozycje.FocusedRowHandle;

            if (gridViewDokumentPozycje.IsDataRow(rowHandle))
            {
                var row = (DokumentPozycja)gridViewDokumentPozycje.GetRow(rowHandle);

                // sprawdz czy pozycja zawiera powiazanie z asortymentem
                if (row.AsortymentId != null)
                {
                    // show asortyment of this position
                    using (var frm = new XtraFormAsortymentDetails())
                    {

                        frm.SetReadOnly(IsReadOnlyMode);

                        var asortyment = dorvaRelRepository.Instance.Asortyment.GetAsortymentById(row.AsortymentId.Value);

                        frm.XtraUserControlAsortymentDetails.LoadData(asortyment);

                        frm.ShowDialog();
                    }
                }
                else
                {
                    // nie ma powiazania
                    // sprwdz czy jest nowy dokument

                    if (!DokumentDetails.IsNew)
                    {

                        XtraMessageBox.Show("Pozycja nie jest powiązana z katalogiem asortymentu.", dorvaRelUI.MainFormAppName, MessageBoxButtons.OK, MessageBoxIcon.Information);

                        return;

                    }

                    // show asortyment list in choose mode
                    using (var frm = new XtraFormAsortymentList())
                    {
                        // Puts the list form into choose mode; ChooseItem is read only after the
                        // dialog returns OK.
                        frm.ShowChooseButton = true;

                        if (frm.ShowDialog() == DialogResult.OK)
                        {

                            if (frm.ChooseItem != null)
                            {
                                row.AsortymentId = frm.ChooseItem.Id;

                                XtraMessageBox.Show($"Pozycja dokumentu została powiązana z asortymentem o nazwie: '{frm.ChooseItem.Nazwa}'.", dorvaRelUI.MainFormAppName, MessageBoxButtons.OK, MessageBoxIcon.Information);

                            }

                        }
                    }
                }
            }
        }

        /// <summary>
        /// After confirmation, clears both the assortment link and the source warehouse, as the
        /// message states. Rows without a link are left alone.
        /// </summary>
        private void UsunPowiazanieZAsortymentem()
        {

            int rowHandle = gridViewDokumentPozycje.FocusedRowHandle;

            if (gridViewDokumentPozycje.IsDataRow(rowHandle))
            {
                var row = (DokumentPozycja)gridViewDokumentPozycje.GetRow(rowHandle);

                if (row.AsortymentId != null)
                {
                    if (XtraMessageBox.Show("Czy na pewno chcesz usunąć powiązanie z asortymentem (i magazynem)?", dorvaRelUI.MainFormAppName, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                    {
                        // usun powiazanie
                        row.AsortymentId = null;
                        row.MagazynZrodlowyId = null;
                    }
                }
            }
        }

        private void repositoryItemButtonEditNazwa_ButtonPressed(object sender, ButtonPressedEventArgs e)
        {

            // Chooses the action by the button's Kind, not by its position in Buttons.
            ButtonPredefines buttonKind = e.Button.Kind;

            if (buttonKind == ButtonPredefines.Ellipsis)
            {
                // show
                PokazWybierzAsortymentDlaPozycji();

                return;
            }

            if (buttonKind == ButtonPredefines.Delete)
            {
                // remove
                UsunPowiazanieZAsortymentem();

            }
        }

        private void gridViewDokumentPozycje_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
        }

        /// <summary>
        /// For rows linked to an assortment, draws the Nazwa cell normally and then paints a
        /// product icon over it. Handled stops the default drawing from painting over the icon. The
        /// icon's x position depends on the row's IsNew: for a cell 104 pixels wide, it is 54 for a
        /// new row and 79 otherwise.
        /// </summary>
        private void gridViewDokumentPozycje_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            // not on new item row
            if (e.RowHandle != DevExpress.XtraGrid.GridControl.NewItemRowHandle)
            {
                if (e.Column == colNazwa)
                {
                    int rowHandle = e.RowHandle;

                    if (gridViewDokumentPozycje.IsDataRow(rowHandle))
                    {
                        var row = (DokumentPozycja)gridViewDokumentPozycje.GetRow(rowHandle);

                        if (row != null)
                        {
                            if (row.AsortymentId != null)
                            {

                                e.DefaultDraw();

                                e.Cache.DrawImage(Properties.Resources.product_20x20,
                                                  row.IsNew ? e.Bounds.Width - 50 : e.Bounds.Width - 25, e.Bounds.Y);

                                e.Handled = true;
                            }
                        }
                    }
                }
            }
        }
    }
}
