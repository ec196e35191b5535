/*
 * Shows receivables, payables and payments together in one grouped grid, filtered by creation
 * date, contractor and settlement status, with each row's kind code ("N", "Z", "SN" or "SZ") in
 * RodzajRozrachunkuRozliczenia. On load the filter editors are set first and a search follows, so
 * the first query already carries a date range. Actions on a row route by that code: "N"/"Z" rows
 * go to the rozrachunek form and repository calls, and "SN"/"SZ" rows go to the rozliczenie ones.
 * The actions are show, add, delete, settle by amount, settle by a new payment, pair a rozrachunek
 * with a rozliczenie, and split off a free payment. Every action that changes data through the
 * repository ends with RefreshData, which reruns the search with the current filters instead of
 * patching the bound list.
 */
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using dorvaRel.ORM;
using dorvaRel.ORM.Models.Kontrahenci;
using dorvaRel.ORM.Models.Rozrachunki;
using dorvaRel.UI.ERP.Kontrahenci;
using dorvaRel.UI.ERP.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace dorvaRel.UI.ERP.Rozrachunki
{
    public partial class XtraUserControlRozrachunekRozliczenieList : MyXtraUserControl, IMenuStripActions
    {
        #region fields

        /// <summary>
        /// Menu item added to the grid's context menu in InitGridControl. ContextMenuStrip_Opening
        /// shows or hides it again each time the menu opens.
        /// </summary>
        private ToolStripMenuItem _contextMenuWydzielSplateZRozliczenia;

        /// <summary>
        /// List most recently bound to the grid. LoadData replaces it on every search.
        /// </summary>
        private List<RozrachunekRozliczenieList> _data = null;

        #endregion

        #region Constructors

        public XtraUserControlRozrachunekRozliczenieList()
        {
            InitializeComponent();
            // Hands this control to the grid as its IMenuStripActions owner, so the grid can call
            // back into AddItem, DeleteItem, RefreshData and the other members of this control.
            this.myXtraGridControlRozrachunekRozliczenieList.IMenuStripActionsOwner = this;
        }

        #endregion

        #region Event Handlers
        private void XtraUserControlRozrachunekRozliczenieList_Load(object sender, EventArgs e)
        {
            // In the designer no filters are set and no repository query runs.
            if (!dorvaRelUI.IsDesignMode)
            {
                FillSlowniki();

                // InitControls must run before DoSearch, because GetDataFromDatabase reads the
                // date editors and check boxes that it fills in.
                InitControls();
                DoSearch();
            }
        }

        private void myXtraGridControlRozrachunekRozliczenieList_Load(object sender, EventArgs e)
        {
            if (!dorvaRelUI.IsDesignMode)
            {
                InitGridControl();
            }
        }

        private void InitGridControl()
        {
            // The handler is attached before the item exists, but it only runs when the user opens
            // the menu, by which time the field below has been assigned.
            gridViewRozrachunekRozliczenieList.GridControl.ContextMenuStrip.Opening += ContextMenuStrip_Opening;
            // The click handler reads Item when the menu item is clicked, so it acts on whichever
            // row has focus at that moment.
            _contextMenuWydzielSplateZRozliczenia = this.myXtraGridControlRozrachunekRozliczenieList.EnhanceContextMenu("Wydziel nową wolną spłatę z rozliczenia",
                (sender, e) =>
                {
                    WydzielWolnaSplateZRozliczenia(this.Item);
                }, null);
        }

        private void ContextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            // Hidden by default. It is shown only for a focused "SN"/"SZ" row with a non-zero
            // remaining amount or remaining VAT. A fully settled payment, a group row or no focus
            // leaves it hidden. WydzielWolnaSplateZRozliczenia repeats the same test.
            this._contextMenuWydzielSplateZRozliczenia.Visible = false;
            if (this.Item != null)
            {
                if (this.Item.RodzajRozrachunkuRozliczenia == "SN" || this.Item.RodzajRozrachunkuRozliczenia == "SZ")
                {
                    if (this.Item.KwotaPozostala != 0 || this.Item.KwotaVATPozostala != 0)
                    {
                        this._contextMenuWydzielSplateZRozliczenia.Visible = true;
                    }
                }
            }
        }

        private void FillSlowniki()
        {
        }
        
        private void InitControls()
        {
            SetDefaults();
            checkEditFiltrByDataPowstania.Checked = true;
            // These buttons stay disabled until FocusedRowChanged reports a data row.
            simpleButtonShow.Enabled = simpleButtonDelete.Enabled = dropDownButtonRozlicz.Enabled = false;
            xtraUserControlKontrahentChooser1.AddButtonShown = false;
            xtraUserControlKontrahentChooser1.ShowButtonShown = false;
        }

        private void SetDefaults()
        {
            // Sets the range from the first to the last day of the current month. DaysInMonth
            // gives 30 for a 30-day month and 29 for February in a leap year, so the end date is
            // always valid.
            var date = DateTime.Today;
            dateEditFiltrDateSince.EditValue = new DateTime(date.Year, date.Month, 1);
            dateEditFiltrDateTo.EditValue = new DateTime(date.Year, date.Month, DateTime.DaysInMonth(date.Year, date.Month));
        }

        private void DoSearch()
        {
            try
            {
                // The finally block restores the arrow cursor even if the query or binding throws.
                // The exception itself still propagates to the caller.
                Cursor.Current = Cursors.WaitCursor;
                var data = GetDataFromDatabase();
                LoadData(data);
            }
            finally
            {
                Cursor.Current = Cursors.Arrow;
            }
        }

        private List<RozrachunekRozliczenieList> GetDataFromDatabase()
        {
            // SelectedItem is null when no contractor is chosen. A null id is then passed,
            // whatever the state of the contractor check box.
            var kontrahent = this.xtraUserControlKontrahentChooser1.SelectedItem;

            // Each check box's Checked value is passed next to the value it governs, so the dates
            // and contractor id are sent even when their flag is off. The casts to DateTime?
            // accept a cleared editor, whose EditValue is null.
            return dorvaRelRepository.Instance.Rozrachunki.GetRozrachunekRozliczenieListByParams(
                this.checkEditFiltrByDataPowstania.Checked, (DateTime?)this.dateEditFiltrDateSince.EditValue, (DateTime?)this.dateEditFiltrDateTo.EditValue,
                this.checkEditFiltrByKontrahent.Checked, kontrahent == null ? null : (int?)kontrahent.Id,
                this.checkEditFiltrByStatusRozliczenia.Checked,
                this.checkEditFiltrRozliczone.Checked, this.checkEditFiltrCzesciowoRozliczone.Checked, this.checkEditFiltrNierozliczone.Checked);
        }

        /// <summary>
        /// Focused row as a list item. It is null when nothing has focus or when focus is on a
        /// group row, because the grid groups rows by contractor.
        /// </summary>
        public RozrachunekRozliczenieList Item
        {
            get
            {
                var row = this.gridViewRozrachunekRozliczenieList.GetFocusedRow();
                return (row as RozrachunekRozliczenieList);
            }
        }

        /// <summary>
        /// Builds a new list of the check-box-selected rows on every access. Group rows are skipped
        /// by IsDataRow, so the count covers only real items. Callers that index it twice get two
        /// separate but equal lists.
        /// </summary>
        public List<RozrachunekRozliczenieList> SelectedItems
        {
            get
            {
                var list = new List<RozrachunekRozliczenieList>();
                foreach (var i in this.gridViewRozrachunekRozliczenieList.GetSelectedRows())
                {
                    if (this.gridViewRozrachunekRozliczenieList.IsDataRow(i))
                    {
                        var row = this.gridViewRozrachunekRozliczenieList.GetRow(i);
                        list.Add(row as RozrachunekRozliczenieList);
                    }
                }

                return list;
            }
        }

        /// <summary>
        /// Groups are expanded after binding because the grid groups by contractor and would
        /// otherwise show only collapsed group rows.
        /// </summary>
        public void LoadData(List<RozrachunekRozliczenieList> data)
        {
            this._data = data;
            this.bindingSourceRozrachunekRozliczenieList.DataSource = this._data;
            this.gridViewRozrachunekRozliczenieList.ExpandAllGroups();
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
        /// Rows of kinds other than the four codes, and a null focus, do nothing.
        /// </summary>
        public void ShowItem(bool readOnly)
        {
            if (this.Item != null)
            {
                if (this.Item.RodzajRozrachunkuRozliczenia == "N" || this.Item.RodzajRozrachunkuRozliczenia == "Z")
                {
                    ShowRozrachunek(this.Item.Id, readOnly);
                }
                else if (this.Item.RodzajRozrachunkuRozliczenia == "SN" || this.Item.RodzajRozrachunkuRozliczenia == "SZ")
                {
                    ShowRozliczenie(this.Item.Id, readOnly);
                }
            }
        }

        /// <summary>
        /// The form is filled from a fresh repository read by id, not from the grid row. The list
        /// is re-queried only when the dialog returns OK.
        /// </summary>
        private void ShowRozrachunek(int rozrachunekId, bool readOnly)
        {
            using (var formRozrachunek = new XtraFormRozrachunekDetails())
            {
                formRozrachunek.SetReadOnly(readOnly);

                var rozrachunek = dorvaRelRepository.Instance.Rozrachunki.GetRozrachunekById(rozrachunekId);
                formRozrachunek.XtraUserControlRozrachunekDetails.LoadData(rozrachunek);

                if (formRozrachunek.ShowDialog() == DialogResult.OK)
                {
                    RefreshData();
                }
            }
        }

        /// <summary>
        /// Same pattern as ShowRozrachunek, for "SN"/"SZ" rows, using the rozliczenie form and
        /// GetRozliczenieById.
        /// </summary>
        private void ShowRozliczenie(int rozliczenieId, bool readOnly)
        {
            using (var formRozliczenie = new XtraFormRozliczenieDetails())
            {
                formRozliczenie.SetReadOnly(readOnly);

                var rozliczenie = dorvaRelRepository.Instance.Rozrachunki.GetRozliczenieById(rozliczenieId);
                formRozliczenie.XtraUserControlRozliczenieDetails.LoadData(rozliczenie);

                if (formRozliczenie.ShowDialog() == DialogResult.OK)
                {
                    RefreshData();
                }
            }
        }
        
        /// <summary>
        /// With no kind given, opens the Add drop-down so the user picks one. Each menu entry then
        /// calls the overload below with its Tag.
        /// </summary>
        public void AddItem()
        {
            this.dropDownButtonAdd.ShowDropDown();
        }

        private void dropDownButtonAdd_Click(object sender, EventArgs e)
        {
            this.dropDownButtonAdd.ShowDropDown();
        }

        private void dropDownButtonRozlicz_Click(object sender, EventArgs e)
        {
            this.dropDownButtonRozlicz.ShowDropDown();
        }

        private void barButtonItemAddRozrachunekRozliczenie_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The Tag of the clicked bar item holds the kind code, such as "N" or "SZ". An item
            // without a Tag would throw here.
            var rodzajRozrachunkuRozliczenia = e.Item.Tag.ToString();
            AddItem(rodzajRozrachunkuRozliczenia, null);
        }

        /// <summary>
        /// Rechecks the context-menu conditions before calling the repository. The repository
        /// returns the id of the new payment, or null. When an id comes back, that payment opens in
        /// an editable form.
        /// </summary>
        private void WydzielWolnaSplateZRozliczenia(RozrachunekRozliczenieList rozliczenie)
        {
            if (rozliczenie != null)
            {
                if (rozliczenie.RodzajRozrachunkuRozliczenia == "SN" || rozliczenie.RodzajRozrachunkuRozliczenia == "SZ")
                {
                    if (rozliczenie.KwotaPozostala != 0 || rozliczenie.KwotaVATPozostala != 0)
                    {
                        var res = dorvaRelRepository.Instance.Rozrachunki.WydzielWolnaSplateZRozliczenia(rozliczenie.Id);
                        if (res != null)
                        {
                            ShowRozliczenie(res.Value, false);
                        }
                    }
                }
            }
        }

        private void barButtonItemRozliczKwotowo_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Counting ids is the same as counting SelectedItems. Exactly one checked row is
            // required, while the focused row alone does not count.
            if (this.SelectedItems.Select(s => s.Id).ToArray().Length == 1)
            {
                RozliczKwotowoRozrachunek(this.SelectedItems[0]);
            }
            else
            {
                XtraMessageBox.Show("Zaznacz dokładnie jeden rozrachunek (należność lub zobowiązanie).",
                                    dorvaRelUI.MainFormAppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Only "N"/"Z" rows can be settled by amount, and only when the repository reports no
        /// linked rozliczenie. Otherwise the user gets a warning and nothing changes.
        /// </summary>
        private void RozliczKwotowoRozrachunek(RozrachunekRozliczenieList rozrachunek)
        {
            if (rozrachunek.RodzajRozrachunkuRozliczenia == "N" || rozrachunek.RodzajRozrachunkuRozliczenia == "Z")
            {
                var hasRozliczenie = dorvaRelRepository.Instance.Rozrachunki.CzyRozrachunekMaJakiesRozliczenie(rozrachunek.Id);
                if (!hasRozliczenie)
                {
                    dorvaRelRepository.Instance.Rozrachunki.RozliczRozrachunekKwotowo(rozrachunek.Id);
                    RefreshData();
                }
                else
                {
                    XtraMessageBox.Show("Rozrachunek ma powiązane rozliczenie.\r\nNie można rozliczyć go kwotowo.",
                                        dorvaRelUI.MainFormAppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            else
            {
                XtraMessageBox.Show("Rozliczać kwotowo można jedynie rozrachunki.",
                                        dorvaRelUI.MainFormAppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Requires exactly one checked row, like the amount settlement above.
        /// </summary>
        private void barButtonItemRozliczAddSNSZ_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (this.SelectedItems.Select(s => s.Id).ToArray().Length == 1)
            {
                RozliczRozrachunekPrzezSplate(this.SelectedItems[0]);
            }
            else
            {
                XtraMessageBox.Show("Zaznacz dokładnie jeden rozrachunek (należność lub zobowiązanie).",
                                    dorvaRelUI.MainFormAppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Opens a new payment form of the matching kind ("SN" for "N", "SZ" for "Z"), prefilled
        /// from the selected row.
        /// </summary>
        private void RozliczRozrachunekPrzezSplate(RozrachunekRozliczenieList rozrachunek)
        {
            if (rozrachunek.RodzajRozrachunkuRozliczenia == "N")
            {
                AddItem("SN", rozrachunek);
            }
            else if (rozrachunek.RodzajRozrachunkuRozliczenia == "Z")
            {
                AddItem("SZ", rozrachunek);
            }
            else
            {
                XtraMessageBox.Show("Rozliczyć spłatą można jedynie należność lub zobowiązanie.",
                                    dorvaRelUI.MainFormAppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void barButtonItemRozliczPrzezSkojarzenie_ItemClick(object sender, ItemClickEventArgs e)
        {
            var selectedItems = this.SelectedItems;
            // Exactly two checked rows are needed: one rozrachunek and one rozliczenie, in either
            // order.
            if (selectedItems.Count == 2)
            {
                RozliczRozrachunekPrzezSkojarzenie(selectedItems);
            }
            else
            {
                XtraMessageBox.Show("Wybierz dokładnie jeden rozrachunek i jedno rozliczenie.",
                                    dorvaRelUI.MainFormAppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Validates the pair, works out which position holds the rozrachunek, and optionally
        /// realigns the payment's split of net and VAT before linking. Nothing is written if any
        /// check fails.
        /// </summary>
        private void RozliczRozrachunekPrzezSkojarzenie(List<RozrachunekRozliczenieList> selectedItems)
        {
            // idx is the position of the rozrachunek in selectedItems. For example, selection [SN,
            // N] sets idx = 1, so the rozliczenie is read from [0] and the rozrachunek from [1].
            var idx = -1;
            // The contractor check comes first, so a pair from different contractors is rejected
            // before the kinds are compared.
            if (selectedItems[0].KontrahentId != selectedItems[1].KontrahentId)
            {
                XtraMessageBox.Show("Różny kontrahent rozrachunku i rozliczenia.",
                                    dorvaRelUI.MainFormAppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (selectedItems[0].RodzajRozrachunkuRozliczenia == "N")
            {
                if (selectedItems[1].RodzajRozrachunkuRozliczenia != "SN")
                {
                    XtraMessageBox.Show("Rozrachunek (N) nie pasuje do rozliczenia (SN).",
                                        dorvaRelUI.MainFormAppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                idx = 0;
            }
            else if (selectedItems[0].RodzajRozrachunkuRozliczenia == "Z")
            {
                if (selectedItems[1].RodzajRozrachunkuRozliczenia != "SZ")
                {
                    XtraMessageBox.Show("Rozrachunek (Z) nie pasuje do rozliczenia (SZ).",
                                       dorvaRelUI.MainFormAppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                idx = 0;
            }
            else if (selectedItems[0].RodzajRozrachunkuRozliczenia == "SN")
            {
                if (selectedItems[1].RodzajRozrachunkuRozliczenia != "N")
                {
                    XtraMessageBox.Show("Rozliczenie (SN) nie pasuje do rozrachunku (N).",
                                       dorvaRelUI.MainFormAppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                idx = 1;
            }
            else if (selectedItems[0].RodzajRozrachunkuRozliczenia == "SZ")
            {
                if (selectedItems[1].RodzajRozrachunkuRozliczenia != "Z")
                {
                    XtraMessageBox.Show("Rozliczenie (SZ) nie pasuje do rozrachunku (Z).",
                                       dorvaRelUI.MainFormAppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                idx = 1;
            }

            // Both records are reloaded by id, so the amounts compared below are the stored
            // values, not the grid copies.
            var rozliczenie = dorvaRelRepository.Instance.Rozrachunki.GetRozliczenieById(selectedItems[idx == 0 ? 1 : 0].Id);
            var rozrachunek = dorvaRelRepository.Instance.Rozrachunki.GetRozrachunekById(selectedItems[idx == 0 ? 0 : 1].Id);

            // A rozliczenie already linked to any rozrachunek is refused.
            var hasRozliczenie = dorvaRelRepository.Instance.Rozrachunki.CzyRozliczenieMaJakisRozrachunek(rozliczenie.Id);
            if (hasRozliczenie)
            {
                XtraMessageBox.Show("Rozliczenie jest już powiązane z rozrachunkiem.",
                                       dorvaRelUI.MainFormAppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Compares remaining totals (net plus VAT). The split is adjusted only when totals
            // match but the split differs. If the totals differ, no question is asked and linking
            // goes ahead.
            var rozliczenieKwotaRazem = rozliczenie.KwotaPozostala + rozliczenie.KwotaVATPozostala;
            var rozrachunekKwotaRazem = rozrachunek.KwotaPozostala + rozrachunek.KwotaVATPozostala;
            if (rozliczenieKwotaRazem == rozrachunekKwotaRazem)
            {
                if ((rozrachunek.KwotaPozostala != rozliczenie.KwotaPozostala) ||
                    (rozrachunek.KwotaVATPozostala != rozliczenie.KwotaVATPozostala))
                {
                    // Default button is No, so pressing Enter skips the correction.
                    var msgRes = XtraMessageBox.Show("Występuje brak zgodności podziału nierozliczonej kwoty i kwoty VAT między rozliczeniem a rozrachunkiem.\r\n" +
                            "Czy chcesz dokonać korekty podziału kwoty i kwoty VAT rozliczenia? (zalecane)",
                                       dorvaRelUI.MainFormAppName, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                    if (msgRes == DialogResult.Yes)
                    {
                        // Example: rozrachunek remaining 100 + 23 = 123, rozliczenie remaining 110
                        // + 13 = 123. Kwota changes by 100 - 110 = -10 and KwotaVAT by 23 - 13 =
                        // +10, so the rozliczenie's overall Kwota + KwotaVAT is unchanged while
                        // its remaining values become 100 and 23.
                        rozliczenie.Kwota += (rozrachunek.KwotaPozostala - rozliczenie.KwotaPozostala);
                        rozliczenie.KwotaVAT += (rozrachunek.KwotaVATPozostala - rozliczenie.KwotaVATPozostala);
                        rozliczenie.KwotaPozostala = rozrachunek.KwotaPozostala;
                        rozliczenie.KwotaVATPozostala = rozrachunek.KwotaVATPozostala;
                        dorvaRelRepository.Instance.Rozrachunki.UpdateRozliczenie(rozliczenie, false);
                    }
                }
            }

            // Runs whether the user answered Yes or No, or no question was asked at all.
            dorvaRelRepository.Instance.Rozrachunki.RozliczRozrachunekRozliczeniem(rozrachunek.Id, rozliczenie.Id);
            RefreshData();
        }

        /// <summary>
        /// Kind codes other than the four known ones do nothing. baseRozrachunek is used only for
        /// "SN"/"SZ".
        /// </summary>
        public void AddItem(string rodzajRozrachunkuRozliczenia, RozrachunekRozliczenieList baseRozrachunek)
        {
            if (rodzajRozrachunkuRozliczenia == "N" || rodzajRozrachunkuRozliczenia == "Z")
            {
                AddRozrachunek(rodzajRozrachunkuRozliczenia);
            }
            else if (rodzajRozrachunkuRozliczenia == "SN" || rodzajRozrachunkuRozliczenia == "SZ")
            {
                AddRozliczenie(rodzajRozrachunkuRozliczenia, baseRozrachunek);
            }
        }

        private void AddRozrachunek(string rodzajRozrachunku)
        {
            using (var formRozrachunek = new XtraFormRozrachunekDetails())
            {
                // The kind is set on the form's Item before ShowDialog, so the form opens as the
                // chosen kind.
                formRozrachunek.XtraUserControlRozrachunekDetails.Item.RodzajRozrachunku = rodzajRozrachunku;

                if (formRozrachunek.ShowDialog() == DialogResult.OK)
                {
                    var newItemId = formRozrachunek.XtraUserControlRozrachunekDetails.Item.Id;
                    this.RefreshData();
                }
            }
        }

        private void AddRozliczenie(string rodzajRozliczenia, RozrachunekRozliczenieList baseRozrachunek)
        {
            using (var formRozliczenie = new XtraFormRozliczenieDetails())
            {
                formRozliczenie.XtraUserControlRozliczenieDetails.Item.RodzajRozliczenia = rodzajRozliczenia;
                // When a base row is given, the stored rozrachunek is reloaded. If it is not
                // found, the form opens with only the kind set.
                if (baseRozrachunek != null)
                {
                    var rozrachunek = dorvaRelRepository.Instance.Rozrachunki.GetRozrachunekById(baseRozrachunek.Id);
                    if (rozrachunek != null)
                    {
                        formRozliczenie.XtraUserControlRozliczenieDetails.InitBasedOnRozrachunek(rozrachunek);
                    }
                }

                if (formRozliczenie.ShowDialog() == DialogResult.OK)
                {
                    var newItemId = formRozliczenie.XtraUserControlRozliczenieDetails.Item.Id;
                    this.RefreshData();
                }
            }
        }

        private void simpleButtonDelete_Click(object sender, EventArgs e)
        {
            // The Delete button works on exactly one checked row. DeleteItem uses the focused row
            // instead.
            if (this.SelectedItems.Select(s => s.Id).ToArray().Length != 1)
            {
                XtraMessageBox.Show("Zaznacz dokładnie jeden rekord, który chcesz usunąć.", dorvaRelUI.MainFormAppName,
                                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            UsunRozliczenieRozrachunek(this.SelectedItems[0]);
        }
        
        public void DeleteItem()
        {
            UsunRozliczenieRozrachunek(this.Item);
        }

        private void UsunRozliczenieRozrachunek(RozrachunekRozliczenieList item)
        {
            if (item != null)
            {
                // The user confirms first (default No). Only then is the link check run for
                // "N"/"Z" rows, so a confirmed delete can still be refused.
                var msg = $"Czy na pewno chcesz usunąć wybrany rozrachunek / rozliczenie - '{item.NumerDokumentuRozrachunkuRozliczenia}'?";
                var dialogResult = XtraMessageBox.Show(msg, dorvaRelUI.MainFormAppName,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                if (dialogResult == DialogResult.Yes)
                {
                    if (item.RodzajRozrachunkuRozliczenia == "N" || item.RodzajRozrachunkuRozliczenia == "Z")
                    {
                        var hasRozliczenie = dorvaRelRepository.Instance.Rozrachunki.CzyRozrachunekMaJakiesRozliczenie(item.Id);
                        if (hasRozliczenie)
                        {
                            XtraMessageBox.Show("Rozrachunek ma powiązane rozliczenie.\r\nNie można usunąć tego dokumentu.", 
                                                    dorvaRelUI.MainFormAppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }

                    // Rows whose kind is none of the four codes pass the confirmation, but neither
                    // delete call runs; the list is still refreshed.
                    if (item.RodzajRozrachunkuRozliczenia == "N" || item.RodzajRozrachunkuRozliczenia == "Z")
                    {
                        dorvaRelRepository.Instance.Rozrachunki.DeleteRozrachunekById(item.Id);
                    }
                    else if (item.RodzajRozrachunkuRozliczenia == "SN" || item.RodzajRozrachunkuRozliczenia == "SZ")
                    {
                        dorvaRelRepository.Instance.Rozrachunki.DeleteRozlicznieById(item.Id, true);
                    }

                    RefreshData();
                }
            }
        }

        private void gridViewRozrachunekRozliczenieList_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            // The buttons are enabled only for a data row. Focus on a contractor group row or on
            // no row disables them.
            if (gridViewRozrachunekRozliczenieList.IsDataRow(e.FocusedRowHandle))
            {
                this.simpleButtonShow.Enabled = this.simpleButtonDelete.Enabled = this.dropDownButtonRozlicz.Enabled = true;
            }
            else
            {
                this.simpleButtonShow.Enabled = this.simpleButtonDelete.Enabled = this.dropDownButtonRozlicz.Enabled = false;
            }
        }
        
        private void simpleButtonSearch_Click(object sender, EventArgs e)
        {
            DoSearch();
        }

        private void simpleButtonClear_Click(object sender, EventArgs e)
        {
            // Resets every filter, but unlike InitControls it also turns on the contractor and
            // status flags and clears the chosen contractor. It does not rerun the search; the
            // user presses Search for that.
            this.checkEditFiltrByDataPowstania.Checked = true;
            var date = DateTime.Today;
            this.dateEditFiltrDateSince.EditValue = new DateTime(date.Year, date.Month, 1);
            this.dateEditFiltrDateTo.EditValue = new DateTime(date.Year, date.Month, DateTime.DaysInMonth(date.Year, date.Month));

            this.checkEditFiltrByKontrahent.Checked = true;
            this.xtraUserControlKontrahentChooser1.ClearData();

            this.checkEditFiltrByStatusRozliczenia.Checked = true;
            this.checkEditFiltrRozliczone.Checked = true;
            this.checkEditFiltrNierozliczone.Checked = true;
            this.checkEditFiltrCzesciowoRozliczone.Checked = true;
        }

        /// <summary>
        /// Applied to every cell, so the whole row is coloured. Overdue is tested first and
        /// returns, so an overdue row is red and never also blue-bold.
        /// </summary>
        private void gridViewRozrachunekRozliczenieList_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            if (this.CzyRozrachunekPrzeterminowany(e.RowHandle))
            {
                e.Appearance.ForeColor = Color.IndianRed;
                e.Appearance.BackColor = Color.White;
                return;
            }
            
            if (this.CzyRozrachunekNierozliczony(e.RowHandle))
            {
                e.Appearance.ForeColor = Color.CornflowerBlue;
                e.Appearance.BackColor = Color.White;
                // Keeps the current font family and size and only switches the style to bold.
                e.Appearance.Font = new Font(e.Appearance.Font.FontFamily, e.Appearance.Font.Size, FontStyle.Bold);
                return;
            }
        }

        /// <summary>
        /// True for a data row with a non-zero remaining amount or remaining VAT. Group rows and
        /// fully settled rows give false.
        /// </summary>
        private bool CzyRozrachunekNierozliczony(int rowHandle)
        {
            if (this.gridViewRozrachunekRozliczenieList.IsDataRow(rowHandle))
            {
                var item = (this.gridViewRozrachunekRozliczenieList.GetRow(rowHandle)) as RozrachunekRozliczenieList;
                if (item != null)
                {
                    if (item.KwotaPozostala != 0 || item.KwotaVATPozostala != 0)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        private bool CzyRozrachunekPrzeterminowany(int rowHandle)
        {
            if (this.gridViewRozrachunekRozliczenieList.IsDataRow(rowHandle))
            {
                var item = (this.gridViewRozrachunekRozliczenieList.GetRow(rowHandle)) as RozrachunekRozliczenieList;
                if (item != null)
                {
                    // A row with no due date is never overdue. The comparison is strict, so a row
                    // due today is not overdue until tomorrow, and only if something is still
                    // unpaid.
                    if (item.TerminPlatnosciRozrachunku.HasValue && item.TerminPlatnosciRozrachunku < DateTime.Today)
                    {
                        if (item.KwotaPozostala != 0 || item.KwotaVATPozostala != 0)
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        #endregion
    }
}
