using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using dorvaRel.ORM;
using dorvaRel.ORM.Models.HistoriaOperacji;
using dorvaRel.Utils;
using TransactionFilter = dorvaRel.ORM.Models.HistoriaOperacji.TransactionFilter;

namespace dorvaRel
{
    /// <summary>
    /// Filtr zaawansowany: warunek budowany na kolumnach listy operacji i filtry użytkownika zapisane
    /// w bazie (własne, udostępnione, uzupełniające filtr główny).
    /// </summary>
    public class XtraUserControlTransactionListFilterAdv : XtraUserControl
    {
        public XtraUserControlTransactionListFilterAdv()
        {
            InitializeComponent();
        }

        private void XtraUserControlTransactionListFilterAdv_Load(object sender, EventArgs e)
        {
            if (!dorvaRelApp.IsDesignMode)
            {
                LoadUserFilters();
                ApplySecurity();
            }
        }

        private void ApplySecurity()
        {
            if (dorvaRelApp.SecurityManager.IsAdminMode) return;

            var attributes = dorvaRelRepository.Instance.SecurityRep.CurrentLoggedSecurityUserSecurityAttributes;
            filterControlTransactions.Enabled = attributes.AllowBuildUserFilters;
            if (!attributes.AllowAddUserFilters && !attributes.AllowEditUserFilters)
                layoutControlItemSaveFilter.Visibility = LayoutVisibility.Never;
            if (!attributes.AllowDeleteUserFilters)
                layoutControlItemDeleteFilter.Visibility = LayoutVisibility.Never;
        }

        /// <summary>
        /// Źródło kolumn, na których użytkownik buduje warunek filtra.
        /// </summary>
        public void SetFilterControlSourceControl(object sourceControl)
        {
            filterControlTransactions.SourceControl = sourceControl;
        }

        private void LoadUserFilters()
        {
            lookUpEditUserFilter.Properties.DataSource = dorvaRelRepository.Instance.TransactionRep.GetTransactionFilterListByParams(true, dorvaRelApp.SecurityManager.CurrentLoggedSecurityUser.SecurityUserId);
        }

        private TransactionFilter SelectedFilter
        {
            get
            {
                var filters = lookUpEditUserFilter.Properties.DataSource as List<TransactionFilter>;
                return filters?.FirstOrDefault(f => Equals(f.TransactionFilterId, lookUpEditUserFilter.EditValue));
            }
        }

        private void lookUpEditUserFilter_EditValueChanged(object sender, EventArgs e)
        {
            TransactionFilter filter = SelectedFilter;
            if (filter != null)
            {
                filterControlTransactions.FilterString = filter.TransactionFilterValue;
                checkEditShared.Checked = filter.TransactionFilterShared;
                checkEditEmbeded.Checked = filter.TransactionFilterEmbeded;
            }
        }

        #region AccountFilterChangedEH
        public event AccountFilterChangedEH AccountFilterChanged;
        protected void OnAccountFilterChanged(object sender, AccountFilterChangedEA e)
        {
            if (AccountFilterChanged != null)
                AccountFilterChanged(sender, e);
        }
        #endregion

        /// <summary>
        /// Zapytanie listy operacji rachunku wybranego (lub wszystkich) z warunkiem filtra.
        /// </summary>
        private void simpleButtonApplyFilter_Click(object sender, EventArgs e)
        {
            SqlCommand command = new SqlCommand();
            command.CommandText = @"SELECT [transactionId], t.transactionAccountId, [transactionRefNumber], [transactionOperationDate], [transactionBookingDate]
      ,[transactionBookingDateOrder], [transactionAmount], [transactionBalance], t.transactionGroupId, [transactionGroupName], [transactionType]
      ,[transactionDescription], [transactionPartnerName], [transactionPartnerAccountNo], [transactionPaymentDetails], [transactionNote]
      ,[transactionSortOrder], t.transactionStatusId, [transactionStatusName], t.[timeStamp], t.[transactionHash], [accountName]
FROM [Transaction] t
INNER JOIN [Account] ON t.transactionAccountId = [Account].accountId
LEFT OUTER JOIN [TransactionGroup] ON t.transactionGroupId = [TransactionGroup].transactionGroupId
LEFT OUTER JOIN [TransactionStatus] ON t.transactionStatusId = [TransactionStatus].transactionStatusId
 WHERE (1=1) ";

            List<int> accounts;
            if (dorvaRelApp.AccountsManager.FilterAllAccounts)
            {
                accounts = dorvaRelApp.AccountsManager.Accounts.Select(s => s.AccountId).ToList();
            }
            else if (dorvaRelApp.AccountsManager.SelectedAccount != null)
            {
                accounts = new List<int> { dorvaRelApp.AccountsManager.SelectedAccount.AccountId };
            }
            else
            {
                XtraMessageBox.Show(this, "Wybierz rachunek z listy rachunków.", dorvaRel.UI.dorvaRelUI.MainFormAppName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            if (accounts.Count > 0)
                command.CommandText += String.Format(" AND ({0} IN ({1})) ", ORM.Transaction.Columns.TransactionAccountId, String.Join(",", accounts));

            string filterString = filterControlTransactions.FilterString;
            if (!string.IsNullOrEmpty(filterString))
            {
                command.CommandText += String.Format(" AND ({0}) ", Funct.EscapeFilterSqlString(Funct.ExpandFilterCriteria(filterString)));
            }

            command.CommandText += "\r\nORDER BY t.[transactionBookingDate] DESC, t.[transactionSortOrder] DESC";
            OnAccountFilterChanged(this, new AccountFilterChangedEA(command));
        }

        /// <summary>
        /// Wybrany filtr jest nadpisywany; bez wyboru powstaje nowy filtr zalogowanego użytkownika.
        /// </summary>
        private void simpleButtonSaveFilter_Click(object sender, EventArgs e)
        {
            var attributes = dorvaRelRepository.Instance.SecurityRep.CurrentLoggedSecurityUserSecurityAttributes;
            TransactionFilter filter = SelectedFilter;
            if (filter != null && (dorvaRelApp.SecurityManager.IsAdminMode || attributes.AllowEditUserFilters))
            {
                filter.TransactionFilterValue = filterControlTransactions.FilterString;
                filter.TransactionFilterShared = checkEditShared.Checked;
                filter.TransactionFilterEmbeded = checkEditEmbeded.Checked;
                dorvaRelRepository.Instance.TransactionRep.UpdateTransactionFilter(filter);
            }
            else if (filter == null && (dorvaRelApp.SecurityManager.IsAdminMode || attributes.AllowAddUserFilters))
            {
                string name = XtraInputBox.Show(this, "Nazwa filtra:", "Zapisz filtr", "");
                if (string.IsNullOrEmpty(name)) return;
                filter = dorvaRelRepository.Instance.TransactionRep.AddTransactionFilter(new TransactionFilter
                {
                    TransactionFilterName = name,
                    TransactionFilterValue = filterControlTransactions.FilterString,
                    SecurityUserId = dorvaRelApp.SecurityManager.CurrentLoggedSecurityUser.SecurityUserId,
                    TransactionFilterShared = checkEditShared.Checked,
                    TransactionFilterEmbeded = checkEditEmbeded.Checked
                });
                LoadUserFilters();
                lookUpEditUserFilter.EditValue = filter.TransactionFilterId;
            }
        }

        private void simpleButtonDeleteFilter_Click(object sender, EventArgs e)
        {
            TransactionFilter filter = SelectedFilter;
            if (filter != null && XtraMessageBox.Show(this, "Czy na pewno chcesz usunąć filtr \"" + filter.TransactionFilterName + "\"?", dorvaRel.UI.dorvaRelUI.MainFormAppName, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                dorvaRelRepository.Instance.TransactionRep.DeleteTransactionFilterById(filter.TransactionFilterId);
                lookUpEditUserFilter.EditValue = null;
                LoadUserFilters();
            }
        }

        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            layoutControlMain = new LayoutControl();
            lookUpEditUserFilter = new LookUpEdit();
            filterControlTransactions = new FilterControl();
            checkEditShared = new CheckEdit();
            checkEditEmbeded = new CheckEdit();
            simpleButtonApplyFilter = new SimpleButton();
            simpleButtonSaveFilter = new SimpleButton();
            simpleButtonDeleteFilter = new SimpleButton();
            layoutControlGroupMain = new LayoutControlGroup();
            layoutControlItemUserFilter = new LayoutControlItem();
            layoutControlItemFilterControl = new LayoutControlItem();
            layoutControlItemShared = new LayoutControlItem();
            layoutControlItemEmbeded = new LayoutControlItem();
            layoutControlItemApplyFilter = new LayoutControlItem();
            layoutControlItemSaveFilter = new LayoutControlItem();
            layoutControlItemDeleteFilter = new LayoutControlItem();
            ((ISupportInitialize)(layoutControlMain)).BeginInit();
            layoutControlMain.SuspendLayout();
            ((ISupportInitialize)(lookUpEditUserFilter.Properties)).BeginInit();
            ((ISupportInitialize)(checkEditShared.Properties)).BeginInit();
            ((ISupportInitialize)(checkEditEmbeded.Properties)).BeginInit();
            ((ISupportInitialize)(layoutControlGroupMain)).BeginInit();
            SuspendLayout();
            // 
            // layoutControlMain
            // 
            layoutControlMain.AllowCustomization = false;
            layoutControlMain.Controls.Add(lookUpEditUserFilter);
            layoutControlMain.Controls.Add(filterControlTransactions);
            layoutControlMain.Controls.Add(checkEditShared);
            layoutControlMain.Controls.Add(checkEditEmbeded);
            layoutControlMain.Controls.Add(simpleButtonApplyFilter);
            layoutControlMain.Controls.Add(simpleButtonSaveFilter);
            layoutControlMain.Controls.Add(simpleButtonDeleteFilter);
            layoutControlMain.Dock = DockStyle.Fill;
            layoutControlMain.Name = "layoutControlMain";
            layoutControlMain.Root = layoutControlGroupMain;
            // 
            // lookUpEditUserFilter
            // 
            lookUpEditUserFilter.Name = "lookUpEditUserFilter";
            lookUpEditUserFilter.Properties.DisplayMember = "TransactionFilterName";
            lookUpEditUserFilter.Properties.ValueMember = "TransactionFilterId";
            lookUpEditUserFilter.Properties.NullText = "";
            lookUpEditUserFilter.StyleController = layoutControlMain;
            lookUpEditUserFilter.EditValueChanged += new EventHandler(lookUpEditUserFilter_EditValueChanged);
            // 
            // filterControlTransactions
            // 
            filterControlTransactions.Name = "filterControlTransactions";
            filterControlTransactions.Size = new System.Drawing.Size(260, 260);
            // 
            // checkEditShared
            // 
            checkEditShared.Name = "checkEditShared";
            checkEditShared.Properties.Caption = "Filtr udostępniony innym użytkownikom";
            checkEditShared.StyleController = layoutControlMain;
            // 
            // checkEditEmbeded
            // 
            checkEditEmbeded.Name = "checkEditEmbeded";
            checkEditEmbeded.Properties.Caption = "Filtr uzupełniający filtr główny";
            checkEditEmbeded.StyleController = layoutControlMain;
            // 
            // simpleButtonApplyFilter
            // 
            simpleButtonApplyFilter.Name = "simpleButtonApplyFilter";
            simpleButtonApplyFilter.StyleController = layoutControlMain;
            simpleButtonApplyFilter.Text = "Filtruj";
            simpleButtonApplyFilter.Click += new EventHandler(simpleButtonApplyFilter_Click);
            // 
            // simpleButtonSaveFilter
            // 
            simpleButtonSaveFilter.Name = "simpleButtonSaveFilter";
            simpleButtonSaveFilter.StyleController = layoutControlMain;
            simpleButtonSaveFilter.Text = "Zapisz filtr";
            simpleButtonSaveFilter.Click += new EventHandler(simpleButtonSaveFilter_Click);
            // 
            // simpleButtonDeleteFilter
            // 
            simpleButtonDeleteFilter.Name = "simpleButtonDeleteFilter";
            simpleButtonDeleteFilter.StyleController = layoutControlMain;
            simpleButtonDeleteFilter.Text = "Usuń filtr";
            simpleButtonDeleteFilter.Click += new EventHandler(simpleButtonDeleteFilter_Click);
            // 
            // layoutControlGroupMain
            // 
            layoutControlGroupMain.GroupBordersVisible = false;
            layoutControlGroupMain.Items.AddRange(new BaseLayoutItem[] { layoutControlItemUserFilter, layoutControlItemFilterControl, layoutControlItemShared, layoutControlItemEmbeded, layoutControlItemApplyFilter, layoutControlItemSaveFilter, layoutControlItemDeleteFilter });
            layoutControlGroupMain.Name = "Root";
            layoutControlGroupMain.TextVisible = false;
            // 
            // layout items
            // 
            layoutControlItemUserFilter.Control = lookUpEditUserFilter;
            layoutControlItemUserFilter.Name = "layoutControlItemUserFilter";
            layoutControlItemUserFilter.Text = "Filtr użytkownika:";
            layoutControlItemUserFilter.TextLocation = DevExpress.Utils.Locations.Top;
            layoutControlItemFilterControl.Control = filterControlTransactions;
            layoutControlItemFilterControl.Name = "layoutControlItemFilterControl";
            layoutControlItemFilterControl.Text = "Warunek:";
            layoutControlItemFilterControl.TextLocation = DevExpress.Utils.Locations.Top;
            layoutControlItemShared.Control = checkEditShared;
            layoutControlItemShared.Name = "layoutControlItemShared";
            layoutControlItemShared.TextVisible = false;
            layoutControlItemEmbeded.Control = checkEditEmbeded;
            layoutControlItemEmbeded.Name = "layoutControlItemEmbeded";
            layoutControlItemEmbeded.TextVisible = false;
            layoutControlItemApplyFilter.Control = simpleButtonApplyFilter;
            layoutControlItemApplyFilter.Name = "layoutControlItemApplyFilter";
            layoutControlItemApplyFilter.TextVisible = false;
            layoutControlItemSaveFilter.Control = simpleButtonSaveFilter;
            layoutControlItemSaveFilter.Name = "layoutControlItemSaveFilter";
            layoutControlItemSaveFilter.TextVisible = false;
            layoutControlItemDeleteFilter.Control = simpleButtonDeleteFilter;
            layoutControlItemDeleteFilter.Name = "layoutControlItemDeleteFilter";
            layoutControlItemDeleteFilter.TextVisible = false;
            // 
            // XtraUserControlTransactionListFilterAdv
            // 
            Controls.Add(layoutControlMain);
            Name = "XtraUserControlTransactionListFilterAdv";
            Size = new System.Drawing.Size(280, 480);
            Load += new EventHandler(XtraUserControlTransactionListFilterAdv_Load);
            ((ISupportInitialize)(layoutControlMain)).EndInit();
            layoutControlMain.ResumeLayout(false);
            ((ISupportInitialize)(lookUpEditUserFilter.Properties)).EndInit();
            ((ISupportInitialize)(checkEditShared.Properties)).EndInit();
            ((ISupportInitialize)(checkEditEmbeded.Properties)).EndInit();
            ((ISupportInitialize)(layoutControlGroupMain)).EndInit();
            ResumeLayout(false);
        }

        private IContainer components = null;
        private LayoutControl layoutControlMain;
        private LookUpEdit lookUpEditUserFilter;
        private FilterControl filterControlTransactions;
        private CheckEdit checkEditShared;
        private CheckEdit checkEditEmbeded;
        private SimpleButton simpleButtonApplyFilter;
        private SimpleButton simpleButtonSaveFilter;
        private SimpleButton simpleButtonDeleteFilter;
        private LayoutControlGroup layoutControlGroupMain;
        private LayoutControlItem layoutControlItemUserFilter;
        private LayoutControlItem layoutControlItemFilterControl;
        private LayoutControlItem layoutControlItemShared;
        private LayoutControlItem layoutControlItemEmbeded;
        private LayoutControlItem layoutControlItemApplyFilter;
        private LayoutControlItem layoutControlItemSaveFilter;
        private LayoutControlItem layoutControlItemDeleteFilter;

        #endregion
    }
}
