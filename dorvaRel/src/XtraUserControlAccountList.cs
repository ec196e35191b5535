/*
 * Shows the current user's accounts in a grid grouped by account group, and totals balances and
 * available funds per currency for each group and for the whole list. RefreshData drives the flow:
 * it loads AccountList rows from the repository into the binding source, rebuilds the per-currency
 * total dictionaries, and sizes the footer so the custom footer drawing has one line per currency.
 * Row actions look up the richer Account object in the application's AccountsManager by the id of
 * the selected row. For that reason, changes that add or remove accounts refresh with
 * fillAccountManager set, so the manager and the grid stay in step. Host forms learn about focus
 * changes and the go-to column through the two public events.
 */
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using dorvaRel.Classes;
using dorvaRel.SessionManager;
using dorvaRel.UI;
using dorvaRel.Utils;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using dorvaRel.Configuration;
using dorvaRel.ORM;

namespace dorvaRel
{
    using dorvaRel.ORM.Models.MojeRachunki;
    using Account = dorvaRel.Classes.Account;
    public partial class XtraUserControlAccountList : MyXtraUserControl
    {
        public XtraUserControlAccountList()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Per-currency group totals for each of the four money columns. CalculateGroupSummary
        /// replaces these through ref at the start of every group, so each one holds only the group
        /// currently being summed.
        /// </summary>
        private Dictionary<string, decimal> _currencySummariesBalance = new Dictionary<string, decimal>();
        private Dictionary<string, decimal> _currencySummariesPrevBalance = new Dictionary<string, decimal>();
        private Dictionary<string, decimal> _currencySummariesAvailableFunds = new Dictionary<string, decimal>();
        private Dictionary<string, decimal> _currencySummariesPrevAvailableFunds = new Dictionary<string, decimal>();
        /// <summary>
        /// Per-currency totals over all rows, rebuilt by CalculateTotalSummary on each load and
        /// read when the main footer is drawn. The balance dictionary's key count also sets the
        /// footer height.
        /// </summary>
        private Dictionary<string, decimal> _currencySummariesBalanceTotalSums = new Dictionary<string, decimal>();
        private Dictionary<string, decimal> _currencySummariesPrevBalanceTotalSums = new Dictionary<string, decimal>();
        private Dictionary<string, decimal> _currencySummariesAvailableFundsTotalSums = new Dictionary<string, decimal>();
        private Dictionary<string, decimal> _currencySummariesPrevAvailableFundsTotalSums = new Dictionary<string, decimal>();

        /// <summary>
        /// Nothing is loaded here, so the grid stays empty until some caller runs RefreshData.
        /// </summary>
        private void XtraUserControlAccountList_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Obtiene un valor que indica si las columnas con el saldo y los fondos disponibles son visibles.
        /// </summary>
        /// <value>
        /// <c>true</c> si las columnas son visibles
        /// </value>
        public bool ColumnsSaldoDostepneSrodkiVisible
        {
            get
            {
                // True only when both columns are visible. Hiding either one makes this false.
                return colaccountBalance.Visible && colaccountAvailableFunds.Visible;
            }
        }

        /// <summary>
        /// Raised when a cell in the go-to column is clicked; the handler decides what going to the
        /// account means.
        /// </summary>
        public event EventHandler GoToAccountPress;

        protected void OnGoToAccountPress()
        {
            GoToAccountPress?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Raised after every focused-row change, once the account's updated highlight has been
        /// cleared.
        /// </summary>
        public event EventHandler SelectedAccountChanged;

        /// <summary>
        /// Ocurre después de que se produce un cambio en la cuenta seleccionada. Por ejemplo, el usuario cambia el foco de la cuenta seleccionada en un formulario de cuentas
        /// </summary>
        protected void OnSelectedAccountChanged()
        {
            SelectedAccountChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// The focused row handle is a position, not an account id. After the reload, focus returns
        /// to whatever row now sits at that position. Pass true when accounts were added, removed
        /// or changed, so that AccountsManager reloads too.
        /// </summary>
        public void RefreshData(bool fillAccountManager = false)
        {
            var focusRowHandle = gridViewAccountList.FocusedRowHandle;
            FillData(fillAccountManager);
            gridViewAccountList.FocusedRowHandle = focusRowHandle;
        }

        /// <summary>
        /// The try/finally restores the cursor and resumes layout even if the repository call
        /// throws. If it throws, the grid keeps its previous data source.
        /// </summary>
        private void FillData(bool fillAccountManager)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                gridControlAccountList.SuspendLayout();

                // if individual account settings are enabled, we retrieve list of account for logged security user. 
                bool individualAccounts = ConfigurationManager.Instance.GlobalSettings.EnableIndividualAccountsSettings;

                // receive accounts
                var dataSetAccountsList = dorvaRelRepository.Instance.AccountRep.GetAccountsList(dorvaRelRepository.Instance.CurrentLoggedSecurityUserId, individualAccounts);
                // Binding must come first, because CalculateTotalSummary reads rows back through
                // the view. Footer sizing comes second, since it depends on how many currencies
                // were found.
                dataSetAccountsListBindingSource.DataSource = dataSetAccountsList;

                // Summary for total
                CalculateTotalSummary();

                // Footer
                gridViewAccountList.FooterPanelHeight = GetFooterPanelOptimalHeight(null);

                // Scrolls the focused row into view after the rows change, so RefreshData's
                // restored focus is visible. This runs before the manager reload.
                gridViewAccountList.MakeRowVisible(gridViewAccountList.FocusedRowHandle, true);

                if (fillAccountManager)
                {
                    dorvaRelApp.AccountsManager.ReloadAccounts();
                }
            }
            finally
            {
                gridControlAccountList.ResumeLayout();
                Cursor.Current = Cursors.Arrow;
            }
        }

        /// <summary>
        /// Opens the details dialog empty. On OK, the new account is registered in AccountsManager
        /// by id and provider, and both the grid and the manager are reloaded.
        /// </summary>
        public void AccountAdd()
        {
            using (XtraFormAccountDetails frm = new XtraFormAccountDetails())
            {
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    IAccount.IAccount iacc = frm.XtraUserControlAccountDetails.Item;
                    dorvaRelApp.AccountsManager.AddAccount(iacc.AccountId, iacc.AccountProviderId);
                    RefreshData(true);
                }
            }
        }

        /// <summary>
        /// Returns -1 unless exactly one row is selected and that row is a data row. A selected
        /// group header also yields -1.
        /// </summary>
        public int GetSelectedAccountId()
        {
            int accountId = -1;

            // check whether row is accessible
            int[] selectedRows = gridViewAccountList.GetSelectedRows();
            if (selectedRows.Length != 1)
            {
                return accountId;
            }

            int gridRowIndex = selectedRows[0];
            if (!gridViewAccountList.IsDataRow(gridRowIndex))
            {
                return accountId;
            }

            var dictAccount = (AccountList)gridViewAccountList.GetRow(gridRowIndex);
            accountId = dictAccount.AccountId;

            return accountId;
        }

        /// <summary>
        /// The counterpart to GetSelectedAccountId for group headers. It returns the ids of the
        /// group's child rows only when the single selected row is a group row, and an empty array
        /// otherwise.
        /// </summary>
        public int[] GetAccountsInSelectedGroupIds()
        {
            var accountsIdList = new int[] { };

            // check whether row is accessible
            int[] selectedRows = gridViewAccountList.GetSelectedRows();
            if (selectedRows.Length != 1)
            {
                return accountsIdList;
            }

            int gridRowIndex = selectedRows[0];
            if (!gridViewAccountList.IsGroupRow(gridRowIndex))
            {
                return accountsIdList;
            }

            List<AccountList> accountsList = new List<AccountList>();
            // With GroupCount 1, the children of a group row are data rows, so each one can be
            // cast to AccountList.
            for (int i = 0; i < gridViewAccountList.GetChildRowCount(gridRowIndex); i++)
            {
                AccountList ps = (AccountList)gridViewAccountList.GetRow(gridViewAccountList.GetChildRowHandle(gridRowIndex, i));
                accountsList.Add(ps);
            }

            accountsIdList = accountsList.Select(s => s.AccountId).ToArray();

            return accountsIdList;
        }

        /// <summary>
        /// Looks the account up in AccountsManager rather than using the grid row, so that callers
        /// get the full Account object. Returns null when no single data row is selected.
        /// </summary>
        public Account GetSelectedAccount()
        {
            Account acc = null;

            // get row with id
            int accountId = GetSelectedAccountId();
            if (accountId != -1)
            {
                acc = dorvaRelApp.AccountsManager.GetAccountById(accountId);
            }

            return acc;
        }

        /// <summary>
        /// Ids of -1 are skipped before the lookup. The result is empty when the selection is not a
        /// group header.
        /// </summary>
        public List<Account> GetAccountsInSelectedGroup()
        {
            var accounts = new List<Account>();

            foreach (var accountId in GetAccountsInSelectedGroupIds())
            {
                if (accountId != -1)
                {
                    accounts.Add(dorvaRelApp.AccountsManager.GetAccountById(accountId));
                }
            }

            return accounts;
        }

        /// <summary>
        /// Reached from the Enter key and from double-click. Users without the edit permission get
        /// no message at all; the method simply returns.
        /// </summary>
        public void AccountEdit()
        {
            // The permission check comes first, so a user without edit rights is not even told to
            // pick an account.
            if (!dorvaRelRepository.Instance.SecurityRep.CurrentLoggedSecurityUserSecurityAttributes.AllowEditAccount)
            {
                return;
            }

            Account acc = GetSelectedAccount();
            if (acc != null)
            {
                using (XtraFormAccountDetails frm = new XtraFormAccountDetails())
                {
                    frm.XtraUserControlAccountDetails.LoadData(acc.AccountId);
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        RefreshData(true);
                    }
                }
            }
            else
            {
                ErrorSink.Instance.ShowInformation("Wybierz rachunek do edycji.");
            }
        }

        /// <summary>
        /// Only managed accounts can take logon data. Other accounts, and an empty selection, each
        /// get their own message.
        /// </summary>
        public void ProvideLoginAndPassword()
        {
            Account acc = GetSelectedAccount();
            if (acc != null)
            {
                if (acc is AccountManaged accountManaged)
                {
                    using (XtraFormLogonData frm = new XtraFormLogonData(true))
                    {
                        frm.LoadData(accountManaged);
                        if (frm.ShowDialog() == DialogResult.OK)
                        {
                            // When the dialog asks to reuse the data, the logon data goes to every
                            // managed account in AccountsManager with the same provider id as the
                            // selected one. The manager is not reloaded afterwards.
                            if (frm.SameForOtherBanks)
                            {
                                foreach (var accountLoop in dorvaRelApp.AccountsManager.Accounts)
                                {
                                    if (accountLoop is AccountManaged accountManagedLoop)
                                    {
                                        if (accountManagedLoop.AccountProviderId == acc.AccountProviderId)
                                        {
                                            accountManagedLoop.SessionManager.SetAccountAuthorizationData(accountManagedLoop, frm.LogonData, false);
                                        }
                                    }
                                }
                            }

                            RefreshData(false);
                        }
                    }
                }
                else
                {
                    XtraMessageBox.Show(this, "Wybrany rachunek nie jest powiązany z żadnym bankiem.", "emSzmal 3", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
            }
            else
            {
                XtraMessageBox.Show(this, "Wybierz rachunek, aby wprowadzić dla niego login i hasło.", "emSzmal 3", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Two-step confirmation, with No as the default button both times. Yes to the first
        /// question archives the account through CloseAccount. No leads to a second question, where
        /// Yes deletes the account permanently. No to both leaves the account untouched.
        /// </summary>
        public void AccountDelete()
        {
            Account acc = GetSelectedAccount();

            if (acc != null)
            {

                // Ask 'are you sure'
                if (XtraMessageBox.Show(this, "Czy chcesz zarchiwizować konto '" + acc.AccountName + "' wraz z historią operacji bez jego usuwania?\r\nKonto nie będzie dłużej widoczne na liście rachunków.\r\n\r\n[Tak] - Przenieś konto do archiwum (operacja jest odwracalna).\r\n\r\n[Nie] - Kontynuuj usunięcie rachunku.", "emSzmal 3", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    dorvaRelApp.AccountsManager.CloseAccount(acc);
                    // Focus is cleared before refreshing, so RefreshData restores -1 instead of
                    // moving focus onto the row that slid into the removed row's position.
                    gridViewAccountList.FocusedRowHandle = -1;
                    RefreshData(true);
                }
                else if (XtraMessageBox.Show(this, "Czy na pewno chcesz usunąć konto '" + acc.AccountName + "' wraz z historią operacji?\r\n\r\nOSTRZEŻENIE: Operacja jest nieodwracalna!", "emSzmal 3", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    dorvaRelApp.AccountsManager.DeleteAccount(acc);
                    gridViewAccountList.FocusedRowHandle = -1;
                    RefreshData(true);
                }
            }
            else
            {
                ErrorSink.Instance.ShowInformation("Wybierz rachunek do usunięcia.");
            }
        }

        /// <summary>
        /// Runs while the monitored checkbox is changing, before the value is committed. The
        /// account is taken from the focused row. If there is no row, nothing happens and the
        /// change goes through.
        /// </summary>
        private void repositoryItemCheckEditAccountMonitored_EditValueChanging(object sender, ChangingEventArgs e)
        {
            var account = (AccountList)gridViewAccountList.GetRow(gridViewAccountList.FocusedRowHandle);
            if (account != null)
            {
                Account selectedAccount = dorvaRelApp.AccountsManager.GetAccountById(account.AccountId);
                if (selectedAccount is AccountManaged)
                {
                    var accountSett = selectedAccount.AccountSettings;
                    // An account with no settings gets a fresh object. Its AccountSettingsId of 0
                    // then sends it down the insert path below.
                    if (accountSett == null)
                    {
                        accountSett = new AccountSettings();
                    }
                    accountSett.AccountSettingsMonitored = (bool)e.NewValue;

                    // An id of 0 means the settings have never been stored, so they are inserted.
                    // When individual account settings are enabled they are tied to the logged-in
                    // user; otherwise the user id stays null. Stored settings are updated in
                    // place.
                    if (accountSett.AccountSettingsId == 0)
                    {
                        int? securityUserId = null;
                        if (ConfigurationManager.Instance.GlobalSettings.EnableIndividualAccountsSettings)
                        {
                            securityUserId = dorvaRelRepository.Instance.CurrentLoggedSecurityUserId;
                        }

                        dorvaRelRepository.Instance.AccountRep.AddAccountSettings(selectedAccount.AccountId, accountSett, securityUserId);
                    }
                    else
                    {
                        dorvaRelRepository.Instance.AccountRep.UpdateAccountSettings(accountSett);
                    }

                    RefreshData(false);
                    return;
                }

                // For accounts not linked to a bank, the checkbox change is cancelled so the grid
                // keeps its old value, and the user is told why.
                e.Cancel = true;
                XtraMessageBox.Show(this, "Rachunek nie jest skojarzony z żadnym z banków więc nie może być monitorowany.", "emSzmal 3", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// A click on the bank icon column opens the provider's website. The selected account must
        /// have a provider id above 1, and the factory must return a non-empty address.
        /// </summary>
        private void gridViewAccountList_RowCellClick(object sender, RowCellClickEventArgs e)
        {
            if (e.Column == gridColumnIsBankInstitution)
            {
                Account account = GetSelectedAccount();
                if (account != null && account.AccountProviderId != null && account.AccountProviderId > 1)
                {
                    string website = SessionManagerFactory.GetBankWebsite(account.AccountProviderId.Value);
                    if (!string.IsNullOrEmpty(website))
                    {
                        Funct.OpenWebPage(website);
                    }
                }
            }
            // Handle 'go to account' column
            else if (e.Column == gridColumnGoToAccount)
            {
                OnGoToAccountPress();
            }
        }

        /// <summary>
        /// Focusing an account clears it from UpdatedAccounts, which removes its green highlight in
        /// CustomDrawCell on the next repaint.
        /// </summary>
        private void gridViewAccountList_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            var selectedAccount = GetSelectedAccount();
            if (selectedAccount != null && dorvaRelApp.AccountsManager.UpdatedAccounts.Contains(selectedAccount))
            {
                dorvaRelApp.AccountsManager.UpdatedAccounts.Remove(selectedAccount);
            }

            OnSelectedAccountChanged();
        }

        /// <summary>
        /// Rows whose account is still in UpdatedAccounts are drawn in green. The focused row uses
        /// a brighter green than the rest. Group rows are skipped by the IsDataRow check.
        /// </summary>
        private void gridViewAccountList_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            if (gridViewAccountList.IsDataRow(e.RowHandle))
            {
                var account = (AccountList)gridViewAccountList.GetRow(e.RowHandle);
                var selectedAccount = dorvaRelApp.AccountsManager.GetAccountById(account.AccountId);

                if (selectedAccount != null)
                {
                    if (dorvaRelApp.AccountsManager.UpdatedAccounts.Contains(selectedAccount))
                    {
                        if (gridViewAccountList.FocusedRowHandle == e.RowHandle)
                        {
                            e.Appearance.ForeColor = Color.FromArgb(0x00, 0xff, 0x00);
                        }
                        else
                        {
                            e.Appearance.ForeColor = Color.Green;
                        }
                    }
                }

            }
        }

        private void gridViewAccountList_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter)
            {
                AccountEdit();
            }
        }

        private void gridViewAccountList_DoubleClick(object sender, EventArgs e)
        {
            AccountEdit();
        }

        /// <summary>
        /// Handles one column's group summary through the grid's Start, Calculate and Finalize
        /// calls. The ref parameter lets Start swap in a new, empty field for each group. For
        /// example, PLN 100, PLN 50.5 and EUR 20 produce {PLN: 150.5, EUR: 20}. Finalize then
        /// writes one line per currency: each amount in N2 format padded to 10 characters, followed
        /// by the currency code and a newline.
        /// </summary>
        private void CalculateGroupSummary(object sender, CustomSummaryEventArgs e, ref Dictionary<string, decimal> dictGroupSummaryByCurrency)
        {
            var account = (AccountList)(sender as GridView).GetRow(e.RowHandle);
            if (e.SummaryProcess == CustomSummaryProcess.Start)
            {
                dictGroupSummaryByCurrency = new Dictionary<string, decimal>();
            }
            else if (e.SummaryProcess == CustomSummaryProcess.Calculate)
            {
                if (!dictGroupSummaryByCurrency.ContainsKey(account.AccountCurrency))
                {
                    dictGroupSummaryByCurrency[account.AccountCurrency] = 0.0M;
                }

                // A null field value counts as zero, so accounts without a figure do not break the
                // group total.
                dictGroupSummaryByCurrency[account.AccountCurrency] += ((decimal?)e.FieldValue) ?? 0.0M;
            }
            else if (e.SummaryProcess == CustomSummaryProcess.Finalize)
            {
                foreach (var summaryLoop in dictGroupSummaryByCurrency)
                {
                    e.TotalValue += (string.Format("{0,10:N2}", summaryLoop.Value) + " " + summaryLoop.Key);
                    e.TotalValue += Environment.NewLine;
                }
            }
        }

        /// <summary>
        /// The Tag values here match the tags given to the group summary items in
        /// InitializeComponent. Total (non-group) summaries are ignored because the footer is drawn
        /// from CalculateTotalSummary's dictionaries instead.
        /// </summary>
        private void gridViewAccountList_CustomSummaryCalculate(object sender, CustomSummaryEventArgs e)
        {
            if (e.IsGroupSummary)
            {
                string tag = (string)(e.Item as GridSummaryItem).Tag;
                if (tag == "GroupBalance")
                {
                    CalculateGroupSummary(sender, e, ref _currencySummariesBalance);
                }
                else if (tag == "GroupPrevBalance")
                {
                    CalculateGroupSummary(sender, e, ref _currencySummariesPrevBalance);
                }
                else if (tag == "GroupAvailableFunds")
                {
                    CalculateGroupSummary(sender, e, ref _currencySummariesAvailableFunds);
                }
                else if (tag == "GroupPrevAvailableFunds")
                {
                    CalculateGroupSummary(sender, e, ref _currencySummariesPrevAvailableFunds);
                }
                return;
            }
        }

        /// <summary>
        /// Leaves group footer cells to the grid's default drawing. That default shows the
        /// multi-line text built in CalculateGroupSummary.
        /// </summary>
        private void gridViewAccountList_CustomDrawRowFooterCell(object sender, FooterCellCustomDrawEventArgs e)
        {
            e.Handled = false;
        }

        /// <summary>
        /// Sums the four money fields by currency over every data row of the view. Unlike the group
        /// sums, it reads the non-nullable row properties directly. A currency gets a zero entry in
        /// all four dictionaries on first sight, then each field is added. For example, rows PLN 10
        /// and PLN 5 give a PLN balance total of 15.
        /// </summary>
        private void CalculateTotalSummary()
        {
            _currencySummariesBalanceTotalSums = new Dictionary<string, decimal>();
            _currencySummariesAvailableFundsTotalSums = new Dictionary<string, decimal>();
            _currencySummariesPrevBalanceTotalSums = new Dictionary<string, decimal>();
            _currencySummariesPrevAvailableFundsTotalSums = new Dictionary<string, decimal>();

            for (int i = 0; i < gridViewAccountList.DataRowCount; i++)
            {
                var account = (AccountList)gridViewAccountList.GetRow(i);

                if (!_currencySummariesBalanceTotalSums.ContainsKey(account.AccountCurrency))
                {
                    _currencySummariesBalanceTotalSums[account.AccountCurrency] = 0.0M;
                }
                if (!_currencySummariesAvailableFundsTotalSums.ContainsKey(account.AccountCurrency))
                {
                    _currencySummariesAvailableFundsTotalSums[account.AccountCurrency] = 0.0M;
                }
                if (!_currencySummariesPrevBalanceTotalSums.ContainsKey(account.AccountCurrency))
                {
                    _currencySummariesPrevBalanceTotalSums[account.AccountCurrency] = 0.0M;
                }
                if (!_currencySummariesPrevAvailableFundsTotalSums.ContainsKey(account.AccountCurrency))
                {
                    _currencySummariesPrevAvailableFundsTotalSums[account.AccountCurrency] = 0.0M;
                }

                _currencySummariesBalanceTotalSums[account.AccountCurrency] += account.AccountBalance;
                _currencySummariesAvailableFundsTotalSums[account.AccountCurrency] += account.AccountAvailableFunds;
                _currencySummariesPrevBalanceTotalSums[account.AccountCurrency] += account.AccountPrevBalance;
                _currencySummariesPrevAvailableFundsTotalSums[account.AccountCurrency] += account.AccountPrevAvailableFunds;
            }
        }

        /// <summary>
        /// Builds one line per currency, as the amount in current-culture N2 format followed by the
        /// currency code. An empty dictionary yields an empty string.
        /// </summary>
        private string GetTotalSummaryText(Dictionary<string, decimal> dictTotalSummary)
        {
            string text = "";
            foreach (var sumItem in dictTotalSummary)
            {
                text += sumItem.Value.ToString("N2") + " " + sumItem.Key;
                text += Environment.NewLine;
            }

            return text;
        }

        /// <summary>
        /// Draws the grand-total footer only for the four money columns. Balance and available
        /// funds are drawn in bold. Other columns, and money columns with no totals, keep the
        /// default drawing because Handled stays false.
        /// </summary>
        private void gridViewAccountList_CustomDrawFooterCell(object sender, FooterCellCustomDrawEventArgs e)
        {
            string text = "";
            Font font = AppearanceObject.DefaultFont;
            if (e.Column == colaccountBalance)
            {
                text += GetTotalSummaryText(_currencySummariesBalanceTotalSums);
                font = new Font(AppearanceObject.DefaultFont, FontStyle.Bold);
            }
            else if (e.Column == colaccountAvailableFunds)
            {
                text += GetTotalSummaryText(_currencySummariesAvailableFundsTotalSums);
                font = new Font(AppearanceObject.DefaultFont, FontStyle.Bold);
            }
            else if (e.Column == colaccountPrevBalance)
            {
                text += GetTotalSummaryText(_currencySummariesPrevBalanceTotalSums);
            }
            else if (e.Column == colaccountPrevAvailableFunds)
            {
                text += GetTotalSummaryText(_currencySummariesPrevAvailableFundsTotalSums);
            }

            if (!string.IsNullOrEmpty(text))
            {
                int optimalFooterHeight = GetFooterPanelOptimalHeight(e.Cache);

                // The rectangle uses the computed height rather than the cell's own height, so
                // every currency line fits. The text is right-aligned to match the numeric cells.
                RectangleF footerFullCellRectangle = new RectangleF(e.Bounds.X, e.Bounds.Y, e.Bounds.Width, optimalFooterHeight);
                StringFormat format = new StringFormat() { Alignment = StringAlignment.Far };
                e.Graphics.DrawString(text, font, Brushes.Black, footerFullCellRectangle, format);
                e.Handled = true;
            }
        }

        /// <summary>
        /// Height is one line per currency plus one extra line, times the footer font height. For
        /// example, 2 currencies with a 13-pixel font give (2 + 1) × 13 = 39. It uses the caller's
        /// graphics cache when given one, creates and disposes a cache otherwise, and falls back to
        /// the appearance's FontHeight when no cache can be made.
        /// </summary>
        private int GetFooterPanelOptimalHeight(GraphicsCache gc)
        {
            int footerPanelOptimalHeight = 0;

            if (gc != null)
            {
                footerPanelOptimalHeight = (_currencySummariesBalanceTotalSums.Keys.Count + 1) * gridViewAccountList.Appearance.FooterPanel.GetFontHeight(gc);
            }
            else
            {
                gc = gridControlAccountList.CreateGraphicsCache();

                if (gc != null)
                {
                    footerPanelOptimalHeight = (_currencySummariesBalanceTotalSums.Keys.Count + 1) * gridViewAccountList.Appearance.FooterPanel.GetFontHeight(gc);
                    gc.Dispose();
                }
                else
                {
                    // Fallback
                    footerPanelOptimalHeight = (_currencySummariesBalanceTotalSums.Keys.Count + 1) * gridViewAccountList.Appearance.FooterPanel.FontHeight;
                }
            }

            return footerPanelOptimalHeight;
        }
    }
}
