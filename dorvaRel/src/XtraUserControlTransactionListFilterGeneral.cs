/*
 * A side panel of filter editors for a transaction list: on Load it fills the pick lists, applies
 * default values and sets editor limits, and on "apply" it turns every editor's current value into
 * one SELECT command that it hands to AccountFilterChanged subscribers without running it. The
 * date-period combo, the two date editors and the amount-mode combo keep each other consistent
 * through their change handlers, so setting one value can rewrite others. RestoreDefaultSettings
 * is the shared reset path for Load and the reset button, and it reads back the period text saved
 * by the default-period button. LayoutUpgrade reinserts items into user layouts saved under older
 * layout versions.
 */
using DevExpress.Data;
using DevExpress.Spreadsheet.Export;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraLayout.Utils;
using dorvaRel.Classes;
using dorvaRel.Configuration;
using dorvaRel.Configuration.Settings;
using dorvaRel.ORM;
using dorvaRel.ORM.Models.HistoriaOperacji;
using dorvaRel.ORM.Models.Slowniki;
using dorvaRel.Utils;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;

namespace dorvaRel
{

    public partial class XtraUserControlTransactionListFilterGeneral : UI.MyXtraUserControl
    {
        #region Constructors

        /// <summary>
        /// Only builds the controls; pick lists, defaults and limits are not set until the Load
        /// handler runs outside design mode.
        /// </summary>
        public XtraUserControlTransactionListFilterGeneral()
            : base()
        {
            InitializeComponent();
        }

        #endregion Constructors

        #region Private Procedures

        private void XtraUserControlTransactionFilterGeneral_Load(object sender, EventArgs e)
        {
            // Design mode is skipped because the steps below reach the repository, the logged-in
            // user and ParentForm.
            if (!dorvaRelApp.IsDesignMode)
            {
                // The default-period button only saves the period combo's choice, so it is hidden
                // whenever that combo's layout item is hidden.
                if (!layoutControlItemDatePeriod.Visible)
                    layoutControlItemDefaultPeriod.Visibility = LayoutVisibility.Never;

                // Data sources must be filled before RestoreDefaultSettings, which clears the
                // check state of the combos that these lists populate.
                FillData();
                RestoreDefaultSettings();
                SetConstraints();

                // Only installs the apply button as the form's Enter button when the host form has
                // none, leaving an existing choice untouched.
                if (ParentForm.AcceptButton == null)
                    ParentForm.AcceptButton = simpleButtonApplyFilter;
            }
        }

        /// <summary>
        /// Bounds come from shared configuration values and the text limits from the transaction
        /// column limits, so a user cannot type a value longer than the column it is matched
        /// against.
        /// </summary>
        private void SetConstraints()
        {
            dateEditSince.Properties.MinValue = AppConfiguration.MIN_DATETIME;
            dateEditSince.Properties.MaxValue = AppConfiguration.MAX_DATETIME;

            dateEditTo.Properties.MinValue = AppConfiguration.MIN_DATETIME;
            dateEditTo.Properties.MaxValue = AppConfiguration.MAX_DATETIME;

            spinEditAmountFrom.Properties.MinValue = AppConfiguration.MIN_DECIMAL;
            spinEditAmountFrom.Properties.MaxValue = AppConfiguration.MAX_DECIMAL;

            spinEditAmountTo.Properties.MinValue = AppConfiguration.MIN_DECIMAL;
            spinEditAmountTo.Properties.MaxValue = AppConfiguration.MAX_DECIMAL;

            buttonEditDescription.Properties.MaxLength = ORM.Transaction.Columns.TransactionDescriptionMaxLength;
            buttonEditNote.Properties.MaxLength = ORM.Transaction.Columns.TransactionNoteMaxLength;
        }

        /// <summary>
        /// Public and also called on every reset, so the saved-filter list is reloaded each time;
        /// the list is requested for the current user's id.
        /// </summary>
        public void FillDict()
        {
            bindingSourceTransactionFilter.DataSource = ORM.dorvaRelRepository.Instance.TransactionRep.GetTransactionFilterListByParams(true, dorvaRelApp.SecurityManager.CurrentLoggedSecurityUser.SecurityUserId, true);
        }

        /// <summary>
        /// Each list maps repository rows into new selectable items with Selected false; blank
        /// names are shown as "(bez nazwy)". For groups and statuses the id is the check value,
        /// while for types the name itself is the value, so the type clause in the query compares
        /// names.
        /// </summary>
        private void FillData()
        {
            FillDict();

            checkedComboBoxEditType.Properties.DataSource = dorvaRelRepository.Instance.TransactionRep.GetTransactionTypeList()
                .Select(s => { TransactionTypeSelectable result = new TransactionTypeSelectable() { Selected = false, TransactionTypeName = !String.IsNullOrEmpty(s.TransactionTypeName) ? s.TransactionTypeName : "(bez nazwy)" }; return result; }).ToList();
            checkedComboBoxEditGroup.Properties.DataSource = dorvaRelRepository.Instance.TransactionRep.GetTransactionGroupList()
                .Select(s => { TransactionGroupSelectable result = new TransactionGroupSelectable() { Selected = false, TransactionGroupId = s.TransactionGroupId, TransactionGroupName = !String.IsNullOrEmpty(s.TransactionGroupName) ? s.TransactionGroupName : "(bez nazwy)" }; return result; }).ToList();
            checkedComboBoxEditStatus.Properties.DataSource = dorvaRelRepository.Instance.TransactionRep.GetTransactionStatusList()
                .Select(s => { TransactionStatusSelectable result = new TransactionStatusSelectable() { Selected = false, TransactionStatusId = s.TransactionStatusId, TransactionStatusName = !String.IsNullOrEmpty(s.TransactionStatusName) ? s.TransactionStatusName : "(bez nazwy)" }; return result; }).ToList();

            // Accounts come from the in-memory accounts manager rather than the repository, and
            // AccountId is the value read back when the query is built.
            checkedComboBoxEditAccounts.Properties.DataSource = dorvaRelApp.AccountsManager.Accounts
                .Select(s => { var result = new ORM.Models.MojeRachunki.AccountSelectable() { Selected = false, AccountId = s.AccountId, AccountName = s.AccountName, AccountNumber = s.AccountNumber }; return result; }).ToList();
        }

        /// <summary>
        /// Resets every editor; the later period lookup can replace the one-month range set first.
        /// </summary>
        private void RestoreDefaultSettings()
        {
            // AddMonths clamps to the end of a shorter month: on 31 March this gives 28 or 29
            // February, so the default range is one calendar month back to today.
            DateTime sinceDate = DateTime.Today.AddMonths(-1);
            DateTime toDate = DateTime.Today;

            dateEditSince.EditValue = new DateTime(sinceDate.Year, sinceDate.Month, sinceDate.Day);
            dateEditTo.EditValue = new DateTime(toDate.Year, toDate.Month, toDate.Day);

            spinEditAmountFrom.EditValue = null;
            spinEditAmountTo.EditValue = null;

            buttonEditDescription.Text = "";
            buttonEditNote.Text = "";

            comboBoxEditAmount.SelectedIndex = 0;

            // Reloads the saved-filter list before the lookup selection is cleared below.
            FillDict();

            // Setting the period to null leaves SelectedIndex at -1, which matches no case in the
            // period handler, so the one-month dates set above survive.
            comboBoxEditDatePeriod.EditValue = null;
            spinEditAmountFrom.EditValue = null;
            spinEditAmountTo.EditValue = null;
            buttonEditDescription.EditValue = "";
            checkedComboBoxEditType.SetEditValue(null);
            checkedComboBoxEditGroup.SetEditValue(null);
            checkedComboBoxEditStatus.SetEditValue(null);
            checkedComboBoxEditAccounts.SetEditValue(null);
            lookUpEditEmbededFilter.EditValue = null;

            // The stored value is the item text saved by the default-period button; when it
            // matches an item, the period handler recomputes both dates from it.
            if (!String.IsNullOrEmpty(ConfigurationManager.Instance.LookSettings.DomyslnyOkresHistoriiOperacji))
                comboBoxEditDatePeriod.EditValue = ConfigurationManager.Instance.LookSettings.DomyslnyOkresHistoriiOperacji;
        }

        #endregion Private Procedures

        #region Public Events

        /// <summary>
        /// Raised only by the apply button, with an event argument that carries the built
        /// SqlCommand.
        /// </summary>
        public event AccountFilterChangedEH AccountFilterChanged;

        /// <summary>
        /// Does nothing when no one is subscribed, so an apply with no listener builds the command
        /// and drops it.
        /// </summary>
        protected void OnAccountFilterChanged(object sender, AccountFilterChangedEA e)
        {
            if (AccountFilterChanged != null)
                AccountFilterChanged(sender, e);
        }

        #endregion Public Events

        #region Private Events

        /// <summary>
        /// Builds the query text step by step, starting from a fixed joined SELECT and appending
        /// one AND clause per filled editor, then an ORDER BY. The command is neither executed nor
        /// disposed here; it goes to AccountFilterChanged subscribers. Either failed precondition
        /// below shows a message and returns before the event is raised.
        /// </summary>
        private void simpleButtonApplyFilter_Click(object sender, EventArgs e)
        {
            SqlCommand command = new SqlCommand();
            // The table names fill the placeholders; groups and statuses are outer-joined so
            // transactions without a group or status still appear, while the account join is
            // inner.
            command.CommandText = String.Format(@"SELECT 
       [transactionId]
      ,t.transactionAccountId
      ,[transactionRefNumber]
      ,[transactionOperationDate]
      ,[transactionBookingDate]
      ,[transactionBookingDateOrder]
      ,[transactionAmount]
      ,[transactionBalance]
      ,t.transactionGroupId
      ,[transactionGroupName]
      ,[transactionType]
      ,[transactionDescription]
      ,[transactionPartnerName]
,[transactionPartnerAccountNo]
      ,[transactionPaymentDetails]
      ,[transactionNote]
      ,[transactionSortOrder]
      ,t.transactionStatusId
      ,[transactionStatusName]
      ,t.[timeStamp]
,t.[transactionHash]
      ,[accountName]     
      
        
FROM [{0}] t
INNER JOIN [{1}] ON t.transactionAccountId = [{1}].accountId
LEFT OUTER JOIN [{2}] ON t.transactionGroupId = [{2}].transactionGroupId
LEFT OUTER JOIN [{3}] ON t.transactionStatusId = [{3}].transactionStatusId
", "Transaction", "Account", "TransactionGroup", "TransactionStatus");

            // The always-true condition lets every later clause begin with AND whether or not an
            // earlier one was added.
            command.CommandText += " WHERE (1=1) ";

            // Outside admin mode, a user whose security attributes require a saved filter cannot
            // apply without choosing one in the lookup.
            if (!dorvaRelApp.SecurityManager.IsAdminMode && dorvaRelRepository.Instance.SecurityRep.CurrentLoggedSecurityUserSecurityAttributes.ForceUseEmbededFilterInGeneralFilter && lookUpEditEmbededFilter.EditValue == null)
            {
                XtraMessageBox.Show(this, String.Format("Musisz wybrać filtr uzupełniający.{0}Jest to ograniczenie nałożone przez administratora aplikacji.", Environment.NewLine), "emSzmal 3", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // In single-account mode the selected account is always included and the checked
            // accounts are added to it.
            if (!dorvaRelApp.AccountsManager.FilterAllAccounts)
            {
                if (dorvaRelApp.AccountsManager.SelectedAccount == null)
                {
                    XtraMessageBox.Show(this, "Wybierz rachunek z listy rachunków.", "emSzmal 3", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                // Ids of checked accounts are read from the combo's items. Example: selected
                // account 5 and checked accounts 2 and 7 give "IN (2,7,5)"; if 5 was already
                // checked it is not added twice.
                List<int> selectedAccounts = checkedComboBoxEditAccounts.Properties.Items.Cast<DevExpress.XtraEditors.Controls.CheckedListBoxItem>().Where(item => item.CheckState == CheckState.Checked).Select(item => (int)item.Value).ToList();

                if (!selectedAccounts.Contains(dorvaRelApp.AccountsManager.SelectedAccount.AccountId))
                    selectedAccounts.Add(dorvaRelApp.AccountsManager.SelectedAccount.AccountId);

                command.CommandText += String.Format(" AND ({0} IN ({1})) ", ORM.Transaction.Columns.TransactionAccountId, String.Join(",", selectedAccounts));
            }
            else
            {
                // In all-accounts mode every known account is listed; with no accounts at all no
                // account clause is added.
                var selectedAccounts = dorvaRelApp.AccountsManager.Accounts.Select(s => s.AccountId).ToList();
                if (selectedAccounts.Count > 0)
                    command.CommandText += String.Format(" AND ({0} IN ({1})) ", ORM.Transaction.Columns.TransactionAccountId, String.Join(",", selectedAccounts));
            }

            // Each date bound is added only when its editor holds a value, so clearing one side
            // leaves that side open.
            if (dateEditSince.EditValue != null)
            {
                command.CommandText += String.Format(" AND ({0} >= {1}) ", ORM.Transaction.Columns.TransactionBookingDate, "@dateEditSince");
                command.Parameters.AddWithValue("@dateEditSince", (DateTime)dateEditSince.EditValue);
            }

            if (dateEditTo.EditValue != null)
            {
                command.CommandText += String.Format(" AND ({0} <= {1}) ", ORM.Transaction.Columns.TransactionBookingDate, "@dateEditTo");
                command.Parameters.AddWithValue("@dateEditTo", (DateTime)dateEditTo.EditValue);
            }

            // Index 0 (all operations) is the only mode that uses the amount range; each bound is
            // optional.
            if (comboBoxEditAmount.SelectedIndex == 0)
            {
                if (spinEditAmountFrom.EditValue != null)
                {
                    command.CommandText += String.Format(" AND ({0} >= {1}) ", ORM.Transaction.Columns.TransactionAmount, "@spinEditAmountFrom");
                    command.Parameters.AddWithValue("@spinEditAmountFrom", (decimal)spinEditAmountFrom.EditValue);
                }

                if (spinEditAmountTo.EditValue != null)
                {
                    command.CommandText += String.Format(" AND ({0} <= {1}) ", ORM.Transaction.Columns.TransactionAmount, "@spinEditAmountTo");
                    command.Parameters.AddWithValue("@spinEditAmountTo", (decimal)spinEditAmountTo.EditValue);
                }
            }
            else if (comboBoxEditAmount.SelectedIndex == 1)
            {
                // The decimal built here has all parts zero with scale 1, i.e. 0.0, so credits
                // mean amounts of zero or more.
                command.CommandText += String.Format(" AND ({0} >= {1}) ", ORM.Transaction.Columns.TransactionAmount, "@comboBoxEditAmount");
                command.Parameters.AddWithValue("@comboBoxEditAmount", new decimal(0, 0, 0, false, 1));
            }
            else if (comboBoxEditAmount.SelectedIndex == 2)
            {
                // Debits use a strict comparison with the same zero, so a zero amount counts only
                // as a credit.
                command.CommandText += String.Format(" AND ({0} < {1}) ", ORM.Transaction.Columns.TransactionAmount, "@comboBoxEditAmount");
                command.Parameters.AddWithValue("@comboBoxEditAmount", new decimal(0, 0, 0, false, 1));
            }

            // Trimmed text is wrapped in % on both sides for a contains match; whitespace-only
            // input adds no clause.
            if (!String.IsNullOrEmpty(buttonEditDescription.Text.Trim()))
            {
                command.CommandText += String.Format(" AND ({0} LIKE {1}) ", ORM.Transaction.Columns.TransactionDescription, "@textEditDescription");
                command.Parameters.AddWithValue("@textEditDescription", String.Format("%{0}%", buttonEditDescription.Text.Trim()));
            }

            if (!String.IsNullOrEmpty(buttonEditNote.Text.Trim()))
            {
                command.CommandText += String.Format(" AND ({0} LIKE {1}) ", ORM.Transaction.Columns.TransactionNote, "@textEditNote");
                command.Parameters.AddWithValue("@textEditNote", String.Format("%{0}%", buttonEditNote.Text.Trim()));
            }

            // A non-null edit value alone is not enough: only items whose check state is Checked
            // contribute, and none checked adds no clause.
            if (checkedComboBoxEditType.EditValue != null)
            {
                var result = checkedComboBoxEditType.Properties.Items.Cast<DevExpress.XtraEditors.Controls.CheckedListBoxItem>().Where(item => item.CheckState == CheckState.Checked).Select(item => (string)item.Value).ToList();
                if (result.Count > 0)
                {
                    // Each type name gets its own numbered parameter. Example: two checked types
                    // give "IN (@transactionType0,@transactionType1)" with the names as values.
                    var typeParameters = result.Select((s, index) => { string name = "@transactionType" + index; command.Parameters.AddWithValue(name, s); return name; }).ToArray();
                    // The t. prefix matters for groups and statuses because the joined tables
                    // share those column names, as the ON clauses show.
                    command.CommandText += String.Format(" AND (t.{0} IN ({1})) ", ORM.Transaction.Columns.TransactionType, String.Join(",", typeParameters));
                }
            }

            if (checkedComboBoxEditGroup.EditValue != null)
            {
                var result = checkedComboBoxEditGroup.Properties.Items.Cast<DevExpress.XtraEditors.Controls.CheckedListBoxItem>().Where(item => item.CheckState == CheckState.Checked).Select(item => (int)item.Value).ToList();
                // Group and status ids are integers read from the items and joined into the text
                // directly, with no parameters.
                if (result.Count > 0)
                    command.CommandText += String.Format(" AND (t.{0} IN ({1})) ", ORM.Transaction.Columns.TransactionGroupId, String.Join(",", result));
            }

            if (checkedComboBoxEditStatus.EditValue != null)
            {
                var result = checkedComboBoxEditStatus.Properties.Items.Cast<DevExpress.XtraEditors.Controls.CheckedListBoxItem>().Where(item => item.CheckState == CheckState.Checked).Select(item => (int)item.Value).ToList();
                if (result.Count > 0)
                    command.CommandText += String.Format(" AND (t.{0} IN ({1})) ", ORM.Transaction.Columns.TransactionStatusId, String.Join(",", result));
            }

            // The lookup's value is the saved filter's TransactionFilterValue; it is passed
            // through the two helper functions and then appended in parentheses as one more
            // condition.
            if (lookUpEditEmbededFilter.EditValue != null)
            {
                string whereFilterString = lookUpEditEmbededFilter.EditValue.ToString();
                whereFilterString = Funct.ExpandFilterCriteria(whereFilterString);
                command.CommandText += String.Format(" AND ({0}) ", Funct.EscapeFilterSqlString(whereFilterString));
            }

            // Newest booking date first; transactionSortOrder orders rows within the same booking
            // date.
            command.CommandText += "\r\nORDER BY t.[transactionBookingDate] DESC, t.[transactionSortOrder] DESC";
            OnAccountFilterChanged(this, new AccountFilterChangedEA(command));
        }

        /// <summary>
        /// Credit-only and debit-only modes ignore the amount range when the query is built, so the
        /// spin editors are disabled to match; their values are kept, not cleared.
        /// </summary>
        private void comboBoxEditAmount_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBoxEditAmount.SelectedIndex == 1 || comboBoxEditAmount.SelectedIndex == 2)
            {
                spinEditAmountFrom.Enabled = false;
                spinEditAmountTo.Enabled = false;
            }
            else
            {
                spinEditAmountFrom.Enabled = true;
                spinEditAmountTo.Enabled = true;
            }
        }

        /// <summary>
        /// Same reset as on Load, including reloading the saved-filter list and reapplying the
        /// stored default period.
        /// </summary>
        private void simpleButtonClearFilter_Click(object sender, EventArgs e)
        {
            RestoreDefaultSettings();
        }

        /// <summary>
        /// Only the Delete button clears; an empty text adds no description clause on apply.
        /// </summary>
        private void buttonEditDescription_ButtonPressed(object sender, ButtonPressedEventArgs e)
        {
            if (e.Button.Kind == ButtonPredefines.Delete)
                buttonEditDescription.EditValue = "";
        }

        private void textEditNote_ButtonPressed(object sender, ButtonPressedEventArgs e)
        {
            if (e.Button.Kind == ButtonPredefines.Delete)
                buttonEditNote.EditValue = "";
        }

        /// <summary>
        /// A null edit value makes the apply step skip the type clause entirely.
        /// </summary>
        private void checkedComboBoxEditType_Properties_ButtonPressed(object sender, ButtonPressedEventArgs e)
        {
            if (e.Button.Kind == ButtonPredefines.Delete)
                checkedComboBoxEditType.SetEditValue(null);
        }

        private void checkedComboBoxEditGroup_Properties_ButtonPressed(object sender, ButtonPressedEventArgs e)
        {
            if (e.Button.Kind == ButtonPredefines.Delete)
                checkedComboBoxEditGroup.SetEditValue(null);
        }

        private void checkedComboBoxEditStatus_Properties_ButtonPressed(object sender, ButtonPressedEventArgs e)
        {
            if (e.Button.Kind == ButtonPredefines.Delete)
                checkedComboBoxEditStatus.SetEditValue(null);
        }

        private void checkedComboBoxEditAccounts_Properties_ButtonPressed(object sender, ButtonPressedEventArgs e)
        {
            if (e.Button.Kind == ButtonPredefines.Delete)
                checkedComboBoxEditAccounts.SetEditValue(null);
        }

        /// <summary>
        /// Clearing the lookup also satisfies nothing for users required to use a saved filter;
        /// apply will refuse until one is chosen again.
        /// </summary>
        private void lookUpEditEmbededFilter_Properties_ButtonPressed(object sender, ButtonPressedEventArgs e)
        {
            if (e.Button.Kind == ButtonPredefines.Delete)
                lookUpEditEmbededFilter.EditValue = null;
        }

        /// <summary>
        /// Index order follows the item list added in InitializeComponent, so reordering those
        /// items requires reordering these cases. Setting the start date first can fire its change
        /// handler and clear an older end date, which the next line then refills.
        /// </summary>
        private void comboBoxEditDatePeriod_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Midnight of the current day, so every computed bound has no time part.
            DateTime today = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
            switch (comboBoxEditDatePeriod.SelectedIndex)
            {
                // Full history: both bounds are cleared, so no date clause is added.
                case 0:
                    {
                        dateEditSince.EditValue = null;
                        dateEditTo.EditValue = null;
                        break;
                    }
                case 1:
                    {
                        dateEditSince.EditValue = today;
                        dateEditTo.EditValue = today;
                        break;
                    }
                // Day-count cases count back from today: with today the 10th, three days gives the
                // 7th to the 10th.
                case 2:
                    {
                        dateEditSince.EditValue = today.AddDays(-3);
                        dateEditTo.EditValue = today;
                        break;
                    }
                case 3:
                    {
                        dateEditSince.EditValue = today.AddDays(-7);
                        dateEditTo.EditValue = today;
                        break;
                    }
                case 4:
                    {
                        dateEditSince.EditValue = today.AddDays(-14);
                        dateEditTo.EditValue = today;
                        break;
                    }
                case 5:
                    {
                        dateEditSince.EditValue = today.AddDays(-21);
                        dateEditTo.EditValue = today;
                        break;
                    }
                // The whole current month, including days not yet reached; in February 2024 this
                // gives 1 to 29 February.
                case 6:
                    {
                        dateEditSince.EditValue = new DateTime(today.Year, today.Month, 1);
                        dateEditTo.EditValue = new DateTime(today.Year, today.Month, DateTime.DaysInMonth(today.Year, today.Month));
                        break;
                    }
                // Rolling month: on 31 March AddMonths(-1) clamps to the last day of February.
                case 7:
                    {
                        dateEditSince.EditValue = today.AddMonths(-1);
                        dateEditTo.EditValue = today;
                        break;
                    }
                // The previous calendar month in full: on 15 March this is 1 February to 28 or 29
                // February.
                case 8:
                    {
                        DateTime month = today.AddMonths(-1);
                        dateEditSince.EditValue = new DateTime(month.Year, month.Month, 1);
                        dateEditTo.EditValue = new DateTime(month.Year, month.Month, DateTime.DaysInMonth(month.Year, month.Month));
                        break;
                    }
                case 9:
                    {
                        dateEditSince.EditValue = today.AddMonths(-3);
                        dateEditTo.EditValue = today;
                        break;
                    }
                case 10:
                    {
                        dateEditSince.EditValue = today.AddMonths(-6);
                        dateEditTo.EditValue = today;
                        break;
                    }
                // The whole current year, 1 January to 31 December, including future dates.
                case 11:
                    {
                        dateEditSince.EditValue = new DateTime(today.Year, 1, 1);
                        dateEditTo.EditValue = new DateTime(today.Year, 12, 31);
                        break;
                    }
                case 12:
                    {
                        dateEditSince.EditValue = today.AddYears(-1);
                        dateEditTo.EditValue = today;
                        break;
                    }
                // The previous calendar year in full; DaysInMonth for December is always 31.
                case 13:
                    {
                        DateTime year = today.AddYears(-1);
                        dateEditSince.EditValue = new DateTime(year.Year, 1, 1);
                        dateEditTo.EditValue = new DateTime(year.Year, 12, DateTime.DaysInMonth(year.Year, 12));
                        break;
                    }
            }


        }

        /// <summary>
        /// Runs when a saved layout is loaded whose version differs from the control's. Each block
        /// reinserts items that a layout saved below that version number would lack, next to a
        /// neighbour item.
        /// </summary>
        private void layoutControlMain_LayoutUpgrade(object sender, LayoutUpgradeEventArgs e)
        {
            long prevVersion = 0;
            // An empty previous version counts as 0, so every block below runs; a non-numeric
            // value makes Int64.Parse throw.
            if (!String.IsNullOrEmpty(e.PreviousVersion))
                prevVersion = Int64.Parse(e.PreviousVersion);

            var layoutControl = layoutControlMain;

            // Description is put above the type item and the note above the group item.
            if (prevVersion < 1702010000)
            {
                layoutControlItemDescription.Owner = layoutControl;
                layoutControlItemDescription.RestoreFromCustomization(layoutControlItemType, InsertType.Top);
                layoutControlItemNotatka.Owner = layoutControl;
                layoutControlItemNotatka.RestoreFromCustomization(layoutControlItemGroup, InsertType.Top);
            }

            // Group and status both go directly above the saved-filter item, so status, inserted
            // second, ends up between group and that item. Each insertion is skipped when the
            // neighbour is not in the loaded layout.
            if (prevVersion < 2004270000)
            {
                layoutControlItemGroup.Owner = layoutControl;
                if (layoutControlItemEmbededFilter.Parent != null)
                    layoutControlItemGroup.RestoreFromCustomization(layoutControlItemEmbededFilter, InsertType.Top);
            }

            if (prevVersion < 2004270000)
            {
                layoutControlItemStatus.Owner = layoutControl;
                if (layoutControlItemEmbededFilter.Parent != null)
                    layoutControlItemStatus.RestoreFromCustomization(layoutControlItemEmbededFilter, InsertType.Top);
            }

            if (prevVersion < 2102110000)
            {
                layoutControlItemType.Owner = layoutControl;
                if (layoutControlItemDescription.Parent != null)
                    layoutControlItemType.RestoreFromCustomization(layoutControlItemDescription, InsertType.Bottom);
            }

            // This threshold equals the layout version set in InitializeComponent, so layouts
            // saved at the current version skip every block.
            if (prevVersion < 2103030000)
            {
                layoutControlItemDefaultPeriod.Owner = layoutControl;
                if (layoutControlItemDatePeriod.Parent != null)
                    layoutControlItemDefaultPeriod.RestoreFromCustomization(layoutControlItemDatePeriod, InsertType.Right);
            }
        }

        /// <summary>
        /// Enter on the control itself runs the same apply path as the button, including its
        /// precondition messages.
        /// </summary>
        private void XtraUserControlTransactionListFilterGeneral_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r') //ENTER
            {
                simpleButtonApplyFilter.PerformClick();
            }
        }

        /// <summary>
        /// Saves the period combo's visible text into the look settings; RestoreDefaultSettings
        /// later assigns it back to select the same item. An empty text means no default period is
        /// applied on reset.
        /// </summary>
        private void simpleButtonDefaultPeriod_Click(object sender, EventArgs e)
        {
            Configuration.Settings.LookSettings settings = ConfigurationManager.Instance.LookSettings;
            settings.DomyslnyOkresHistoriiOperacji = comboBoxEditDatePeriod.Text ?? "";
            ConfigurationManager.Instance.SaveSettings(LookSettings.SettingsName, settings);
        }

        /// <summary>
        /// Keeps start no later than end by clearing the other side. Example: end 1 May and a new
        /// start of 10 May clears the end date.
        /// </summary>
        private void dateEditSince_EditValueChanged(object sender, EventArgs e)
        {
            if (dateEditSince.EditValue != null && dateEditTo.EditValue != null)
            {
                DateTime dateSince = (DateTime)dateEditSince.EditValue;
                DateTime dateTo = (DateTime)dateEditTo.EditValue;

                if (dateSince > dateTo)
                    dateEditTo.EditValue = null;
            }
        }

        /// <summary>
        /// Mirror of the start handler: an end earlier than the current start clears the start
        /// date.
        /// </summary>
        private void dateEditTo_EditValueChanged(object sender, EventArgs e)
        {
            if (dateEditTo.EditValue != null && dateEditSince.EditValue != null)
            {
                DateTime dateTo = (DateTime)dateEditTo.EditValue;
                DateTime dateSince = (DateTime)dateEditSince.EditValue;

                if (dateTo < dateSince)
                    dateEditSince.EditValue = null;
            }
        }

        #endregion Private Events
    }
}
