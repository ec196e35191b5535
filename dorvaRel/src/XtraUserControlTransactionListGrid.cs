/*
 * Hosts a DevExpress grid that lists bank transactions for the current account filter and drives
 * actions on them: add, edit and delete, clipboard copy, in-grid edits of type, group, status and
 * note, and resending transactions to plugins through INotify. Rows are marked in two independent
 * ways: the Selected checkbox on each TransactionList row, read through SelectedItems, and the
 * grid's own row selection, read through GetSelectedTransactionId, and each action uses one or
 * both. LoadData stores the filter, and RefreshData reloads the lookup dictionaries and the rows.
 * Add, edit and delete end by calling RefreshData, while in-grid edits save row by row and only
 * refresh the data source. _alreadyExportedTransactionList is filled by the plugin actions, read
 * by CustomDrawCell to paint exported rows gold, and emptied on every reload.
 */
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Drawing;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using dorvaRel.Base.Helpers;
using dorvaRel.UI;
using dorvaRel.UI.ERP;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace dorvaRel
{
    public partial class XtraUserControlTransactionListGrid : MyXtraUserControl
    {
        /// <summary>
        /// Transactions found to be already sent to the plugin of the last notification checked;
        /// CustomDrawCell paints their checkbox cell gold, and FillData empties the list on each
        /// reload, so the highlight lasts only until the next refresh.
        /// </summary>
        private List<dorvaRel.ORM.Models.HistoriaOperacji.Transaction> _alreadyExportedTransactionList = new List<dorvaRel.ORM.Models.HistoriaOperacji.Transaction>();
        RepositoryItemCheckEdit edit;
        /// <summary>
        /// Last filter passed to LoadData; while it is null, or its SqlCmd is null, FillData runs
        /// no query and leaves the bound list as it is.
        /// </summary>
        private AccountFilterChangedEA filterParams;
        /// <summary>
        /// Makes sure the multi-edit flyout appears at most once per selection; RefreshData and
        /// OnSelectedItemsChanged set it back to false.
        /// </summary>
        private bool _multiRowEditWarningShown;

        public XtraUserControlTransactionListGrid()
        {
            InitializeComponent();
            edit = gridViewTransactionList.GridControl.RepositoryItems.Add("CheckEdit") as RepositoryItemCheckEdit;
        }

        private void XtraUserControlTransactionListGrid_Load(object sender, EventArgs e)
        {
            // Skips the repository calls in the designer, where no logged user or database exists.
            if (!dorvaRelApp.IsDesignMode)
            {
                ApplySecurity();
                FillDictionaries();
            }
        }

        /// <summary>
        /// Ustawia atrybuty kontrolek na podstawie przypisanych do użytkownika grup bezpieczeństwa.
        /// </summary>
        private void ApplySecurity()
        {
            // Admin mode keeps every column editable as set in the designer, so none of the
            // per-permission restrictions below apply.
            if (dorvaRelApp.SecurityManager.IsAdminMode) return;

            // Each permission that is missing turns its column read-only; a permission that is
            // present leaves the designer setting unchanged rather than enabling anything.
            if (!dorvaRel.ORM.dorvaRelRepository.Instance.SecurityRep.CurrentLoggedSecurityUserSecurityAttributes.AllowEditTransaction)
            {
                this.coltransactionType.OptionsColumn.AllowEdit = false;
                this.coltransactionType.OptionsColumn.ReadOnly = true;
            }
            if (!dorvaRel.ORM.dorvaRelRepository.Instance.SecurityRep.CurrentLoggedSecurityUserSecurityAttributes.AllowEditNoteFromGrid)
            {
                this.coltransactionNote.OptionsColumn.AllowEdit = false;
                this.coltransactionNote.OptionsColumn.ReadOnly = true;
            }
            if (!dorvaRel.ORM.dorvaRelRepository.Instance.SecurityRep.CurrentLoggedSecurityUserSecurityAttributes.AllowEditGroupFromGrid)
            {
                this.coltransactionGroupId.OptionsColumn.AllowEdit = false;
                this.coltransactionGroupId.OptionsColumn.ReadOnly = true;
            }
            if (!dorvaRel.ORM.dorvaRelRepository.Instance.SecurityRep.CurrentLoggedSecurityUserSecurityAttributes.AllowEditStatusFromGrid)
            {
                this.coltransactionStatusId.OptionsColumn.AllowEdit = false;
                this.coltransactionStatusId.OptionsColumn.ReadOnly = true;
            }
            // Without customization rights the find panel cannot be closed with its button, and
            // closing it clears any search text.
            if (!dorvaRel.ORM.dorvaRelRepository.Instance.SecurityRep.CurrentLoggedSecurityUserSecurityAttributes.AllowCustomization)
            {
                this.gridViewTransactionList.OptionsFind.ShowCloseButton = false;
                this.gridViewTransactionList.OptionsFind.ClearFindOnClose = true;
            }
        }

        /// <summary>
        /// Every read walks the grid again and builds a new list, so two reads in a row cost two
        /// passes and return two separate list objects.
        /// </summary>
        public List<dorvaRel.ORM.Models.HistoriaOperacji.TransactionList> Items => FetchItems(true);

        /// <summary>
        /// Holds only the rows whose Selected checkbox is ticked, not the rows highlighted by the
        /// grid's own selection.
        /// </summary>
        public List<dorvaRel.ORM.Models.HistoriaOperacji.TransactionList> SelectedItems => FetchItems(false);

        private List<dorvaRel.ORM.Models.HistoriaOperacji.TransactionList> FetchItems(Boolean filterByAllRecords)
        {
            var list = new List<dorvaRel.ORM.Models.HistoriaOperacji.TransactionList>();
            // Data rows have handles 0 to DataRowCount - 1 in their current sorted order, so the
            // resulting list follows the on-screen order; group rows use other handles and are
            // never visited.
            var count = gridViewTransactionList.DataRowCount;

            for (var i = 0; i < count; i++)
            {
                if (gridViewTransactionList.IsValidRowHandle(i) && gridViewTransactionList.IsDataRow(i))
                {
                    dorvaRel.ORM.Models.HistoriaOperacji.TransactionList transactionList = gridViewTransactionList.GetRow(i) as dorvaRel.ORM.Models.HistoriaOperacji.TransactionList;
                    // For example, with 5 data rows of which 2 are ticked, Items returns all 5 and
                    // SelectedItems returns the 2, both in on-screen order.
                    if (filterByAllRecords || transactionList.Selected)
                    {
                        list.Add(transactionList);
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// Załadowanie słowników dla kontrolki LookupEdit'a.
        /// </summary>
        private void FillDictionaries()
        {
            // All three lists feed lookup editors: type matches on its name, while group and
            // status match on their numeric ids.
            bindingSourceTransactionType.DataSource = dorvaRel.ORM.dorvaRelRepository.Instance.TransactionRep.GetTransactionTypeList();
            bindingSourceTransactionGroup.DataSource = dorvaRel.ORM.dorvaRelRepository.Instance.TransactionRep.GetTransactionGroupList();
            bindingSourceTransactionStatus.DataSource = dorvaRel.ORM.dorvaRelRepository.Instance.TransactionRep.GetTransactionStatusList();
        }

        /// <summary>
        /// Pobranie danych ze źródła danych 
        /// </summary>
        private void FillData()
        {
            // Clearing first drops the gold highlights even when no query follows below.
            _alreadyExportedTransactionList.Clear();
            if (filterParams != null)
            {
                if (filterParams.SqlCmd != null)
                {
                    SqlCommand sqlCmd = filterParams.SqlCmd;
                    bindingSourceTransactionList.DataSource = dorvaRel.ORM.dorvaRelRepository.Instance.TransactionRep.GetTransactionList(sqlCmd);
                }
            }
        }

        /// <summary>
        /// Drops the stored filter and refreshes; with no filter FillData issues no query, so this
        /// call mainly resets highlights, focus and the multi-edit warning flag.
        /// </summary>
        public void ClearFilterAndLoadedData()
        {
            filterParams = null;
            RefreshData();
        }

        /// <summary>
        /// Metoda do podpięcia pod zdarzenie AccountChanged
        /// </summary>
        /// <param name="filter"></param>
        public void LoadData(AccountFilterChangedEA filter)
        {
            // Stored before refreshing because FillData reads its SqlCmd field.
            filterParams = filter;
            RefreshData();
        }

        /// <summary>
        /// Odświeżenie wyświetlanych danych.
        /// </summary>
        public void RefreshData()
        {
            // The handle is a row position, so after the reload focus returns to the same
            // position, whichever transaction now sits there.
            int oldHandle = gridViewTransactionList.FocusedRowHandle;

            // Dictionaries load before the rows so the lookup columns can show names as soon as
            // the rows bind.
            FillDictionaries();
            FillData();

            gridViewTransactionList.ExpandAllGroups();
            gridViewTransactionList.FocusedRowHandle = oldHandle;
            _multiRowEditWarningShown = false;
        }

        /// <summary>
        /// Dodawanie wprowadzonej operacji na rachunek.
        /// </summary>
        /// <param name="account"></param>
        public void TransactionAdd(Classes.Account account)
        {
            if (account == null)
            {
                // Nothing opens until an account is chosen, because the details form needs the
                // account to create the transaction for.
                XtraMessageBox.Show(this, "Wybierz rachunek dla którego chcesz dodać operację.", "emSzmal 3", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            using (var form = new XtraFormTransactionDetails())
            {
                form.LoadData(account, null);
                // The list reloads only when the dialog returns OK; a cancelled dialog leaves the
                // grid untouched.
                if (form.ShowDialog() == DialogResult.OK)
                {
                    RefreshData();
                }
            }
        }

        /// <summary>
        /// Metoda zwracająca identyfikator zaznaczonej operacji.
        /// W przypadku braku zaznaczonej operacji zwraca -1.
        /// </summary>
        private int GetSelectedTransactionId()
        {
            // Uses the grid's highlighted rows, not the checkboxes; for example, two highlighted
            // rows or none both yield -1.
            var selectedRowHandles = gridViewTransactionList.GetSelectedRows();
            if (selectedRowHandles.Length != 1)
            {
                return -1;
            }
            var selectedRowHandle = selectedRowHandles[0];
            // A selected group row carries no transaction, so it also yields -1.
            if (!gridViewTransactionList.IsDataRow(selectedRowHandle))
            {
                return -1;
            }
            return (gridViewTransactionList.GetRow(selectedRowHandle) as dorvaRel.ORM.Models.HistoriaOperacji.TransactionList).TransactionId;
        }

        /// <summary>
        /// Metoda zwracająca zaznaczoną operację.
        /// W przypadku braku zaznaczonej operacji zwraca null.
        /// </summary>
        public dorvaRel.ORM.Models.HistoriaOperacji.Transaction GetSelectedTransaction()
        {
            var selectedId = GetSelectedTransactionId();
            if (selectedId != -1)
            {
                // Fetches a fresh entity from the repository rather than returning the grid row,
                // so the caller sees the stored values.
                return dorvaRel.ORM.dorvaRelRepository.Instance.TransactionRep.GetTransactionById(selectedId);
            }
            return null;
        }

        /// <summary>
        /// Metoda zwraca wszystkie zaznaczone operacje.
        /// W przypadku braku zaznaczonych operacji zwraca pustą listę.
        /// </summary>
        public IList<dorvaRel.ORM.Models.HistoriaOperacji.Transaction> GetSelectedTransactions()
        {
            // Ids come in on-screen order and are passed to OrderByInIntClause to order the
            // fetched entities; an empty selection gives an empty id array.
            var ids = SelectedItems.Select(s => s.TransactionId).ToArray();
            var comparer = new dorvaRel.Base.Helpers.LinqExt.InClauseIntComparer<int>(ids);
            return dorvaRel.ORM.dorvaRelRepository.Instance.TransactionRep.GetTransactionsByIds(ids).OrderByInIntClause(t => t.TransactionId, ids).ToList();
        }

        /// <summary>
        /// Metoda zwraca wszystkie wyswietlane operacje.
        /// </summary>
        public IList<dorvaRel.ORM.Models.HistoriaOperacji.Transaction> GetDisplayedTransactions()
        {
            // Same as GetSelectedTransactions but over every displayed data row, checked or not.
            var ids = Items.Select(s => s.TransactionId).ToArray();
            var comparer = new dorvaRel.Base.Helpers.LinqExt.InClauseIntComparer<int>(ids);
            return dorvaRel.ORM.dorvaRelRepository.Instance.TransactionRep.GetTransactionsByIds(ids).OrderByInIntClause(t => t.TransactionId, ids).ToList();
        }

        public dorvaRel.ORM.Models.HistoriaOperacji.TransactionList GetFocusedTransactionListRow()
        {
            return gridViewTransactionList.GetFocusedRow() as dorvaRel.ORM.Models.HistoriaOperacji.TransactionList;
        }

        /// <summary>
        /// Zbiera śpis operacji już wysłanych do pluginu (pluginGuid jest zgodny z Guidem przekazanej notyfikacji) znajdując się na liście operacji przekazanej w argumencie.
        /// </summary>
        private void CollectAlreadyExportedTransactionList(IList<dorvaRel.ORM.Models.HistoriaOperacji.Transaction> transactionList, INotify.INotify notify)
        {
            if (transactionList == null) { throw new ArgumentNullException("transactionList", "Lista operacji ma wartość NULL."); }
            if (_alreadyExportedTransactionList == null) { throw new ArgumentNullException("_alreadyExportedTransactionList", "Kolekcja ma wartość NULL."); }

            // The list is rebuilt from scratch on each call, so only the latest check's results
            // get highlighted.
            _alreadyExportedTransactionList.Clear();
            foreach (dorvaRel.ORM.Models.HistoriaOperacji.Transaction item in transactionList)
            {
                // Runs one repository query per transaction; with no notification Guid.Empty is
                // passed in place of its PresistGuid.
                if (dorvaRel.ORM.dorvaRelRepository.Instance.TransactionRep.IsTransactionAlreadyExportToPlugin(notify == null ? Guid.Empty : notify.PresistGuid, item.TransactionId)) { _alreadyExportedTransactionList.Add(item); }
            }
        }

        public void TransactionReNotify(INotify.INotify notify)
        {
            // Resends with no booking-date override, the original order and unchanged signs.
            TransactionReNotify(notify, null, false, false);
        }

        /// <summary>
        /// Wysyłanie notyfikacji o wsztstkich operacjach
        /// </summary>
        /// <param name="notify"></param>
        public void TransactionReNotify(INotify.INotify notify, DateTime? zmienionaDataKsiegowaniaOperacji, Boolean odwrocKolejnoscOperacji, Boolean zmienZnakOperacji)
        {
            // Works on the ticked rows; the exported check runs before the count test so the
            // highlight updates even when the later prompts cancel.
            var selectedList = GetSelectedTransactions();
            CollectAlreadyExportedTransactionList(selectedList, notify);
            if (selectedList.Count > 0)
            {
                // A null notify means every plugin, so that case needs an extra confirmation, with
                // No as the default button.
                if (notify == null && XtraMessageBox.Show(this, "Czy na pewno chcesz wysłać notyfikacje do wszystkich pluginów?", "emSzmal 3", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No) { return; }
                // Repaints before the warning so the user can see in gold which ticked rows were
                // already exported while answering.
                GridFullRepaint();
                if (_alreadyExportedTransactionList.Count > 0)
                {
                    if (XtraMessageBox.Show(this, "Część zaznaczonych operacji zostało już wyeksportowanych do wybranych pluginów.\r\nCzy na pewno chcesz wysłać notyfikacje ponownie?", "emSzmal 3", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.No) { return; }
                }
                // Reversing is done before the loop, so both sending and queuing follow the new
                // order.
                if (odwrocKolejnoscOperacji) { selectedList = selectedList.Reverse().ToList(); }
                List<dorvaRel.Classes.Account> accountList = new List<dorvaRel.Classes.Account>();
                foreach (dorvaRel.ORM.Models.HistoriaOperacji.Transaction transaction in selectedList)
                {
                    dorvaRel.Classes.Account account = dorvaRel.dorvaRelApp.AccountsManager.GetAccountById(transaction.TransactionAccountId);
                    // Collects each account once, so notifications are sent once per account after
                    // all its transactions are queued.
                    if (!accountList.Contains(account)) { accountList.Add(account); }

                    if (zmienionaDataKsiegowaniaOperacji.HasValue)
                    {
                        // Changing the booking date or the sign changes the transaction's
                        // identity, so the hash is recomputed right after each change. For
                        // example, an amount of 150.00 becomes -150.00 and then gets a new hash.
                        transaction.TransactionBookingDate = zmienionaDataKsiegowaniaOperacji.Value;
                        transaction.TransactionHash = ORM.Models.HistoriaOperacji.Transaction.GetTransactionHash(transaction.TransactionAccountId, transaction);
                    }
                    if (zmienZnakOperacji)
                    {
                        transaction.TransactionAmount = -1 * transaction.TransactionAmount;
                        transaction.TransactionHash = ORM.Models.HistoriaOperacji.Transaction.GetTransactionHash(transaction.TransactionAccountId, transaction);
                    }

                    // Queues the transaction on its account; the batch leaves only in SendNotifies
                    // below.
                    account.RenotifyTransaction(transaction, notify);
                }
                foreach (dorvaRel.Classes.Account account in accountList)
                {
                    account.SendNotifies();
                }
                // The count shown is the number of ticked transactions sent, after any reversal.
                ErrorSink.Instance.ShowAlert(string.Format("Notyfikacje zostały przekazane do wybranych pluginów.\r\nIlość przekazanych operacji: {0}.", selectedList.Count));
            }
            else
            {
                XtraMessageBox.Show(this, "Zaznacz operacje, które mają być przekazane do pluginów.", "emSzmal 3", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        public void MarkPluginExportedTransactions(INotify.INotify notify)
        {
            // Checks every displayed transaction regardless of ticks, then repaints so the gold
            // highlight shows the result before the summary box appears.
            IList<dorvaRel.ORM.Models.HistoriaOperacji.Transaction> selectedList = GetDisplayedTransactions();
            CollectAlreadyExportedTransactionList(selectedList, notify);
            GridFullRepaint();
            XtraMessageBox.Show(this, string.Format("Liczba operacji na liście: {0}\r\nLiczba przekazanych do pluginu: {1}\r\n\r\nOperacje już przekazane do pluginu zostały podświetlone na żółto.", selectedList.Count, _alreadyExportedTransactionList.Count), "emSzmal 3", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void GridFullRepaint()
        {
            // Refresh invalidates the control, and the empty BeginUpdate/EndUpdate pair makes the
            // grid lay out and redraw, which runs CustomDrawCell again against the refreshed
            // exported list.
            gridControlTransactionList.Refresh();
            try
            {
                gridControlTransactionList.BeginUpdate();
            }
            finally
            {
                gridControlTransactionList.EndUpdate();
            }
        }

        /// <summary>
        /// Edytowanie wprowadzonej operacji.
        /// </summary>
        public void TransactionEdit()
        {
            // Without edit permission the method returns silently, so Enter and double-click do
            // nothing.
            if (!dorvaRel.ORM.dorvaRelRepository.Instance.SecurityRep.CurrentLoggedSecurityUserSecurityAttributes.AllowEditTransaction) return;

            // Needs exactly one grid-highlighted data row; the ticked checkboxes play no part
            // here.
            var transaction = GetSelectedTransaction();
            if (transaction != null)
            {
                using (var form = new XtraFormTransactionDetails())
                {
                    var account = dorvaRel.dorvaRelApp.AccountsManager.GetAccountById(transaction.TransactionAccountId);
                    // Loads the details control inside the form with the account that owns the
                    // transaction and the transaction itself.
                    form.XtraUserControlTransactionDetails.LoadData(account, transaction);
                    if (form.ShowDialog() == DialogResult.OK)
                    {
                        RefreshData();
                    }
                }
            }
            else
            {
                XtraMessageBox.Show(this, "Wybierz operację do edycji.", "emSzmal 3", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Usuwanie wprowadzonej operacji.
        /// </summary>
        public void TransactionDelete()
        {
            // Ticked rows take priority: if any are ticked, the highlighted row is ignored and a
            // bulk delete follows.
            var toDelete = SelectedItems.Select(s => s.TransactionId).ToArray();

            if (toDelete.Length > 0)
            {
                // The bulk path asks twice, each time with No as the default, before running the
                // delete.
                DialogResult result = XtraMessageBox.Show(this, string.Format("Liczba wybranych operacji: {0}.\r\nPotwierdzasz?", toDelete.Length), "emSzmal 3", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                if (result == DialogResult.Yes)
                {
                    result = XtraMessageBox.Show(this, "Czy na pewno chcesz usunąć wszystkie zaznaczone operacje?", "emSzmal 3", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2);
                    if (result == DialogResult.Yes)
                    {
                        dorvaRel.ORM.dorvaRelRepository.Instance.TransactionRep.DeleteTransactionsByIdsNative(toDelete);
                        RefreshData();
                    }
                }
            }
            else
            {
                // With nothing ticked, falls back to the single grid-highlighted transaction.
                var transaction = GetSelectedTransaction();
                if (transaction != null)
                {
                    //potwierdzenie
                    DialogResult result = XtraMessageBox.Show(this, "Czy na pewno chcesz usunąć wybraną operację?", "emSzmal 3", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2);
                    if (result == DialogResult.Yes)
                    {
                        Boolean andLater = false;
                        // Deleting all later operations is offered only when this is not the
                        // account's newest transaction.
                        if (!dorvaRel.ORM.dorvaRelRepository.Instance.TransactionRep.IsNewestTransactionOnAccount(transaction.TransactionId))
                        {
                            result = XtraMessageBox.Show(this, "Wybrana operacja zostanie usunięta.\r\nCzy chcesz także usunąć WSZYSTKIE późniejsze operacje?\r\nOSTRZEŻENIE: Operacja nieodwracalna.", "emSzmal 3", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2);
                            if (result == DialogResult.Yes)
                            {
                                andLater = true;
                            }
                        }

                        // The chosen transaction is deleted first, then the later ones, which are
                        // found from its account, booking date and sort order saved in the local
                        // object.
                        dorvaRel.ORM.dorvaRelRepository.Instance.TransactionRep.DeleteTransactionById(transaction.TransactionId);
                        if (andLater)
                        {
                            dorvaRel.ORM.dorvaRelRepository.Instance.TransactionRep.DeleteNewerTransactionsThan(transaction.TransactionAccountId, transaction.TransactionBookingDate, transaction.TransactionSortOrder);
                        }
                        RefreshData();
                    }
                }
                else
                {
                    XtraMessageBox.Show(this, "Wybierz operację do usunięcia.", "emSzmal 3", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        /// <summary>
        /// Kopiowanie zaznaczonej operacji do schowka.
        /// </summary>
        public void TransactionClipboardCopy()
        {
            // This guard needs exactly one grid-highlighted row, even though the loop below copies
            // more rows than that.
            var transaction = GetSelectedTransaction();
            if (transaction != null)
            {
                var sb = new StringBuilder();
                if (gridViewTransactionList.SelectedRowsCount > 0)
                {
                    for (int i = 0; i < gridViewTransactionList.DataRowCount; i++)
                    {
                        if (gridViewTransactionList.IsDataRow(i))
                        {
                            // A row is copied if its checkbox is ticked or the grid highlights it,
                            // so the result is the union of both marks in on-screen order.
                            if ((Boolean)gridViewTransactionList.GetRowCellValue(i, colSelected) || gridViewTransactionList.IsRowSelected(i))
                            {
                                var sb2 = new StringBuilder();
                                foreach (GridColumn item in gridViewTransactionList.VisibleColumns)
                                {
                                    if (item != colSelected)
                                    {
                                        // Uses display text, so amounts come out as formatted and
                                        // lookups as names rather than ids.
                                        var cellText = gridViewTransactionList.GetRowCellDisplayText(i, item);
                                        // Line breaks inside a cell become "*" so each transaction
                                        // stays on one line; every cell, including the last, ends
                                        // with a tab.
                                        sb2.Append((cellText??string.Empty).Replace(Environment.NewLine, "*") + "\t");
                                    }
                                }
                                sb.Append(sb2 + Environment.NewLine);
                            }
                        }
                    }
                    // The clipboard is replaced only when at least one row is grid-selected.
                    Clipboard.SetText(sb.ToString(), TextDataFormat.Text);
                }
            }
            else
            {
                XtraMessageBox.Show(this, "Wybierz operację do skopiowania.", "emSzmal 3", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void gridControlTransactionList_Resize(object sender, EventArgs e)
        {
            GridView view = gridControlTransactionList.FocusedView as GridView; ;

            GridViewInfo info = view.GetViewInfo() as GridViewInfo;
            // Widens the last visible column to fill any empty space. For example, a 900-pixel
            // panel with 820 pixels of columns adds 80 pixels to the last column; if the columns
            // are wider than the panel, nothing changes.
            int distance = info.ViewRects.ColumnPanelWidth - info.ViewRects.ColumnTotalWidth;
            if (distance > 0)
            {
                view.VisibleColumns[view.VisibleColumns.Count - 1].Width += distance;
            }
        }

        private void gridViewTransactionList_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            if (e.Column == this.coltransactionAmount || e.Column == this.coltransactionBalance)
            {
                // Highlighted rows keep the selection colors; only rows that are not highlighted
                // get the colors by sign.
                if (!gridViewTransactionList.IsRowSelected(e.RowHandle))
                {
                    var value = Convert.ToDecimal(e.CellValue);
                    // For example, -12.50 is drawn red, 0.00 blue and 45.00 green, in both the
                    // amount and the balance columns.
                    if (value < 0m)
                    {
                        e.Appearance.ForeColor = System.Drawing.Color.Red;
                    }
                    else if (value == 0.0m)
                    {
                        e.Appearance.ForeColor = System.Drawing.Color.Blue;
                    }
                    else
                    {
                        e.Appearance.ForeColor = System.Drawing.Color.Green;
                    }
                }
            }
            else if (e.Column == this.colSelected)
            {
                if (gridViewTransactionList.IsValidRowHandle(e.RowHandle) && gridViewTransactionList.IsDataRow(e.RowHandle))
                {
                    var item = gridViewTransactionList.GetRow(e.RowHandle) as ORM.Models.HistoriaOperacji.TransactionList;
                    // Only the checkbox cell is painted gold, so the row's other colors stay
                    // readable.
                    if (_alreadyExportedTransactionList.Select(s => s.TransactionId).Contains(item.TransactionId))
                    {
                        e.Appearance.BackColor = Color.Gold;
                    }
                }
            }
        }

        private void gridViewTransactionList_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
        {
            var item = GetFocusedTransactionListRow();
            // Compares the row's TimeStamp with the stored one; if another user has saved a change
            // since this list was loaded, editing is refused until the data is refreshed.
            if (item != null && !dorvaRel.ORM.dorvaRelRepository.Instance.TransactionRep.IsTransactionUpToDate(item.TransactionId, item.TimeStamp))
            {
                XtraMessageBox.Show(this, "Ta operacja została zmodyfikowana przez innego użytkownika.\r\nOdśwież wyświetlane dane.", "emSzmal 3", MessageBoxButtons.OK, MessageBoxIcon.Information);
                e.Cancel = true;
            }
        }

        private void gridViewTransactionList_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            // Only the four editable columns are saved; changes from the checkbox column are left
            // to its own handler.
            if (e.Column == coltransactionType || e.Column == coltransactionGroupId || e.Column == coltransactionStatusId || e.Column == coltransactionNote)
            {
                // One edit applies to every ticked row plus the focused row, which is added when
                // it is not ticked, so no row gets the change twice.
                var items = this.SelectedItems;
                var focused = GetFocusedTransactionListRow();
                if (focused != null && !items.Contains(focused)) { items.Add(focused); }
                foreach (var item in items)
                {
                    // Each transaction is reloaded and saved on its own, so a failure partway
                    // through leaves the earlier rows saved.
                    var transaction = dorvaRel.ORM.dorvaRelRepository.Instance.TransactionRep.GetTransactionById(item.TransactionId);
                    if (transaction != null && item != null)
                    {
                        if (e.Column == coltransactionType)
                        {
                            // The type takes part in the hash, so the hash is recomputed and
                            // copied to the grid row together with the type.
                            transaction.TransactionType = ((string)e.Value ?? "").Trim();
                            transaction.TransactionHash = dorvaRel.ORM.Models.HistoriaOperacji.Transaction.GetTransactionHash(transaction.TransactionAccountId, transaction);
                            item.TransactionType = transaction.TransactionType;
                            item.TransactionHash = transaction.TransactionHash;
                        }
                        else if (e.Column == coltransactionGroupId)
                        {
                            // A lookup with no choice gives null, which clears the group; the same
                            // holds for status below.
                            transaction.TransactionGroupId = (int?)e.Value;
                            item.TransactionGroupId = transaction.TransactionGroupId;
                        }
                        else if (e.Column == coltransactionStatusId)
                        {
                            transaction.TransactionStatusId = (int?)e.Value;
                            item.TransactionStatusId = transaction.TransactionStatusId;
                        }
                        else if (e.Column == coltransactionNote)
                        {
                            // As in the type branch, a null note value falls back to an empty
                            // string.
                            transaction.TransactionNote = ((string)e.Value ?? "").Trim();
                            item.TransactionNote = transaction.TransactionNote;
                        }

                        transaction = dorvaRel.ORM.dorvaRelRepository.Instance.TransactionRep.UpdateTransaction(transaction);
                        // Copying the new TimeStamp back keeps the next ShowingEditor check from
                        // flagging this user's own save as someone else's change.
                        item.TimeStamp = transaction.TimeStamp;
                    }
                }

                // Redraws every row, since rows other than the edited cell changed as well.
                gridControlTransactionList.RefreshDataSource();
            }
        }

        private void gridViewTransactionList_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)(Keys.Enter))
            {
                TransactionEdit();
            }
        }

        /// <summary>
        /// Zdarzenie wywołuje akcję edytowania operacji tak jakby naciśnięty został przycisk 'Enter'.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gridViewTransactionList_DoubleClick(object sender, EventArgs e)
        {
            GridView view = (GridView)sender;
            Point pt = view.GridControl.PointToClient(Control.MousePosition);
            GridHitInfo info = view.CalcHitInfo(pt);
            // Double-clicks on headers, the footer or empty space do not open the editor.
            if (info.InRow || info.InRowCell)
                TransactionEdit();
        }

        private void gridViewTransactionList_StartSorting(object sender, EventArgs e)
        {
            // Keeps the sort-order column as the tie-breaker within a day. For example, booking
            // date sorted descending makes sort order descending too, so the latest operation of
            // each day comes first.
            if (this.gridViewTransactionList.SortedColumns.Contains(this.coltransactionBookingDate))
            {
                this.coltransactionSortOrder.SortOrder = this.coltransactionBookingDate.SortOrder;
            }
            else
            if (this.gridViewTransactionList.SortedColumns.Contains(this.coltransactionOperationDate))
            {
                this.coltransactionSortOrder.SortOrder = this.coltransactionOperationDate.SortOrder;
            }
            else
            if (this.gridViewTransactionList.SortedColumns.Count != 1 || !this.gridViewTransactionList.SortedColumns.Contains(this.coltransactionSortOrder))
            {
                this.coltransactionSortOrder.SortOrder = ColumnSortOrder.None;
            }
        }

        public event EventHandler SelectedItemsChanged;

        protected void OnSelectedItemsChanged()
        {
            _multiRowEditWarningShown = false;
            // Moves focus to the checkbox column, so the next step into an editable column fires
            // FocusedColumnChanged and can show the multi-edit warning.
            gridViewTransactionList.FocusedColumn = colSelected;
            if (SelectedItemsChanged != null) SelectedItemsChanged(this, EventArgs.Empty);
        }

        private void repositoryItemCheckEditSelected_CheckedChanged(object sender, EventArgs e)
        {
            // Commits the checkbox to its row at once so SelectedItems and subscribers already see
            // the new state.
            gridViewTransactionList.PostEditor();
            OnSelectedItemsChanged();
        }

        private void repositoryItemLookUpEditTransactionGroup_EditValueChanged(object sender, EventArgs e)
        {
            // Commits the chosen lookup value right away, so CellValueChanged saves it on
            // selection instead of when the cell is left.
            gridViewTransactionList.PostEditor();
        }

        private void repositoryItemLookUpEditTransactionStatus_EditValueChanged(object sender, EventArgs e)
        {
            gridViewTransactionList.PostEditor();
        }

        private void repositoryItemMemoEdit_EditValueChanged(object sender, EventArgs e)
        {
        }

        private void gridViewTransactionList_CustomDrawColumnHeader(object sender, ColumnHeaderCustomDrawEventArgs e)
        {
            if (e.Column == this.colSelected)
            {
                // Drops the header's usual inner elements and draws only the background, then adds
                // a checkbox.
                e.Info.InnerElements.Clear();
                e.Painter.DrawObject(e.Info);
                // Ticked only when every data row is ticked and there is at least one, so an empty
                // grid shows an empty box.
                DrawCheckBox(e.Graphics, e.Bounds, (this.SelectedItems.Count == this.gridViewTransactionList.DataRowCount) && (this.SelectedItems.Count > 0));
                e.Handled = true;
            }
        }

        /// <summary>
        /// Draws the select-all checkbox centred in the header cell.
        /// </summary>
        private void DrawCheckBox(Graphics g, Rectangle r, bool isChecked)
        {
            // Centres a 14-pixel box with integer division. For example, a header at x 0, y 0, 40
            // wide and 40 high gives a box at (13, 13).
            Rectangle box = new Rectangle(r.X + (r.Width - 14) / 2, r.Y + (r.Height - 14) / 2, 14, 14);
            ControlPaint.DrawCheckBox(g, box, isChecked ? ButtonState.Checked : ButtonState.Normal);
        }

        private void gridViewTransactionList_MouseDown(object sender, MouseEventArgs e)
        {
            var view = sender as GridView;
            if (view == null)
            {
                return;
            }
            if ((e.Clicks == 1) && (e.Button == MouseButtons.Left))
            {
                GridHitInfo info = view.CalcHitInfo(e.Location);
                // A single left click on the checkbox header toggles all rows: it clears them if
                // every row is ticked and ticks them all otherwise, including when only some are
                // ticked.
                if (info.InColumn && (info.Column == this.colSelected) && ((view.DataRowCount > 0)))
                {
                    if (this.SelectedItems.Count == view.DataRowCount)
                    {
                        ClearSelection();
                    }
                    else
                    {
                        SelectAll();
                    }
                }
            }
        }

        /// <summary>
        /// Metoda zaznacza wszystkie wiersze załadowane do datagrida.
        /// </summary>
        public void SelectAll()
        {
            if (this.Items != null)
            {
                // Sets the flag on the bound row objects directly, so the grid needs
                // RefreshDataSource to show the change.
                this.Items.ForEach(i =>
                {
                    i.Selected = true;
                });
                gridControlTransactionList.RefreshDataSource();
                // Raises SelectedItemsChanged once for the whole batch rather than once per row.
                OnSelectedItemsChanged();
            }
        }

        /// <summary>
        /// Metoda odznacza wszystkie wiersze załadowane do datagrida.
        /// </summary>
        public void ClearSelection()
        {
            if (this.Items != null)
            {
                this.Items.ForEach(i => { i.Selected = false; });
                gridControlTransactionList.RefreshDataSource();
                OnSelectedItemsChanged();
            }
        }

        private void gridViewTransactionList_FocusedColumnChanged(object sender, FocusedColumnChangedEventArgs e)
        {
            // The four columns here are the ones CellValueChanged writes to every ticked row.
            if (e.FocusedColumn == coltransactionType ||
                e.FocusedColumn == coltransactionGroupId ||
                e.FocusedColumn == coltransactionStatusId ||
                e.FocusedColumn == coltransactionNote
                )
            {
                DisplayMultiRowEditWarning();
            }
        }

        private void DisplayMultiRowEditWarning()
        {
            // Shown only when more than one row is ticked, since only then does one edit change
            // several transactions.
            if (SelectedItems.Count > 1 && !_multiRowEditWarningShown)
            {
                dorvaRel.UI.MyXtraForm.ShowFlyoutDialog(this.ParentForm, "Pacujesz w trybie multiedycji.\r\nWszystkie zaznaczone wiersze ulegną modyfikacji.", "");
                _multiRowEditWarningShown = true;
            }
        }
    }
}
