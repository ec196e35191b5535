using System;
using System.Linq;
using System.Windows.Forms;
using dorvaRel.ORM;
using Xunit;
using static dorvaRel.Tests.ScreenKit;
using static dorvaRel.Tests.ProgramJobs.ProgramStarted;

namespace dorvaRel.Tests.UserRights
{
    /// <summary>
    /// "Użytkownicy i uprawnienia": the rights ticked for a user in the list's grid are saved, and at his next
    /// logon the main window's ribbon shows what they allow, over the test database (DORVAREL_TEST_CONNECTION).
    /// </summary>
    public class UserRightsTests
    {
        /// <summary>Ticks the check box of the grid's row whose name cell shows the text, as a click on it does.</summary>
        private static void Tick(DataGridView grid, string name)
        {
            int nameColumn = grid.Columns["colsecurityPrivilegeName"].Index, selectedColumn = grid.Columns["colselected1"].Index;
            var row = grid.Rows.Cast<DataGridViewRow>().Single(r => Equals(r.Cells[nameColumn].Value, name));
            grid.CurrentCell = row.Cells[selectedColumn];
            grid.BeginEdit(false);
            ((IDataGridViewEditingCell)grid.CurrentCell).EditingCellFormattedValue = true;
            grid.NotifyCurrentCellDirty(true);
            grid.EndEdit();
        }

        [Fact]
        public void TickedRights_ShowInTheUsersRibbonAtHisNextLogon()
        {
            // the administrator logged on as Program.Main logs him on (reading the rights registers them)
            var start = new DataLayer.DataLayerDatabase();
            dorvaRelApp.SecurityManager.Init(start.Repo.DefaultSzefId, true);
            start.Repo.SecurityRep.ReadSecurityPriviliges(start.Repo.DefaultSzefId, true);
            string name = "Kasjer" + Guid.NewGuid().ToString("N").Substring(0, 6);
            using (var details = new XtraFormUserSecurityDetails())
            {
                var user = details.XtraUserControlSecurityUserDetails;
                Field<DevExpress.XtraEditors.TextEdit>(user, "textEditUserName").Text = name;
                Field<DevExpress.XtraEditors.TextEdit>(user, "textEditPassword").Text = "tajne";
                Field<DevExpress.XtraEditors.TextEdit>(user, "textEditPasswordRepeat").Text = "tajne";
                Click(details, "simpleButtonOK_Click");
            }
            using (var list = new XtraFormUserSecurityList())
            {
                list.Show();
                var users = list.XtraUserControlSecurityUserList;
                Field<DevExpress.XtraEditors.ListBoxControl>(users, "listBoxControlUsers").SelectedValue = start.Repo.SecurityRep.GetSecurityUsers().Single(u => u.SecurityUserName == name).SecurityUserId;
                var grid = Field<DevExpress.XtraGrid.GridControl>(users, "gridControlSecurityUserPriv").Controls.OfType<DataGridView>().Single();
                Tick(grid, "Dostęp do \"Lista rachunków\"");
                Tick(grid, "Dodawanie rachunków bankowych");
            }

            // the next start of the program: a new repository, the logon, the rights read as Program.Main reads them
            var next = new DataLayer.DataLayerDatabase();
            using (var logon = new XtraFormSecurityAppLogon())
            {
                logon.SetAutoStartUserAndPassword(name, "tajne");
                Click(logon, "simpleButtonOK_Click");
                dorvaRelApp.SecurityManager.Init(logon.SecurityUser.SecurityUserId, logon.IsAdminMode);
                next.Repo.SecurityRep.ReadSecurityPriviliges(logon.SecurityUser.SecurityUserId, logon.IsAdminMode);
            }
            Configuration.ConfigurationManager.Instance.LoadConfiguration();
            var main = new XtraFormMain();
            try
            {
                Call(main, "ApplySecurity");
                Assert.True(Field<DevExpress.XtraBars.Ribbon.RibbonPage>(main, "ribbonPageMyAccounts").Visible);
                Assert.True(Field<DevExpress.XtraBars.BarButtonItem>(main, "barButtonItemAccountAdd").Enabled);
                Assert.False(Field<DevExpress.XtraBars.BarButtonItem>(main, "barButtonItemAccountEdit").Enabled);
                Assert.False(Field<DevExpress.XtraBars.Ribbon.RibbonPage>(main, "ribbonPageAccountTransactions").Visible);
            }
            finally
            {
                // the window's handlers leave the program's shared objects with it
                ErrorSink.Instance.ExceptionRaised -= (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), main, "ErrorSink_ExceptionRaised");
                ErrorSink.Instance.ErrorViewerShown -= (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), main, "ErrorSink_ErrorViewerShown");
                dorvaRelApp.AccountsManager.AccountManagerSMEventsDefaultHandler -= (AccountsManager.AccountManagerSMEventsAttacher)Delegate.CreateDelegate(typeof(AccountsManager.AccountManagerSMEventsAttacher), main, "AttachSMCommonAndAccountsEvents");
                dorvaRelApp.AccountsManager.AccountCreated -= (AccountsManager.AccountOperationEH)Delegate.CreateDelegate(typeof(AccountsManager.AccountOperationEH), main, "AccountsManager_AccountCreated");
                dorvaRelApp.AccountsManager.AccountDeleted -= (AccountsManager.AccountOperationEH)Delegate.CreateDelegate(typeof(AccountsManager.AccountOperationEH), main, "AccountsManager_AccountDeleted");
                dorvaRelApp.AccountsMonitor.MonitorOnOff -= (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), main, "AccountsMonitor_MonitorOnOff");
                dorvaRelApp.AccountsMonitor.MonitorTaskQueueCountersChanged -= (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), main, "AccountsMonitor_MonitorTaskQueueCountersChanged");
                main.Dispose();
            }
        }
    }
}
