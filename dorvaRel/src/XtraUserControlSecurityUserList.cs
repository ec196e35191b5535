/*
 * Lets the user manage security users: a list of users on the left, and two grids for the selected
 * user showing assigned bank accounts and privileges. Load calls RefreshData, which binds the user
 * list; each change of the selected user runs LoadUserSecurity, which fills both grids from the
 * repository for that user's id. Ticking or clearing a check box in either grid writes the
 * assignment to the repository at once, inside EditValueChanging, and then updates the bound row.
 * Every action starts from the list's selected SecurityUserId, and the check-box and restore
 * actions also use the focused grid row.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using dorvaRel.ORM;
using dorvaRel.ORM.Models.Security;
using dorvaRel.ORM.Repositories;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Security.Principal;
using System.Windows.Forms;
using SecurityUser = dorvaRel.ORM.Models.Security.SecurityUser;
using SecurityUserPrivilege = dorvaRel.ORM.Models.Security.SecurityUserPrivilege;
using SecurityPrivilege = dorvaRel.ORM.SecurityPrivilege;

namespace dorvaRel
{
    using dorvaRel.ORM.Models.MojeRachunki;
  /// <summary>
  /// Control do tworzenia i edycji użytkowników 
  /// </summary>
  public partial class XtraUserControlSecurityUserList : XtraUserControl
  {
    public XtraUserControlSecurityUserList()
    {
      InitializeComponent();
    }

    private void XtraUserControlSecurityUserList_Load(object sender, EventArgs e)
    {
      // Repository and security manager calls are skipped in the designer, so the control can be
      // opened there without data.
      if (!dorvaRelApp.IsDesignMode)
      {
        // Only admins see the two buttons that create SQL and Windows logins.
        if (!dorvaRelApp.SecurityManager.IsAdmin)
        {
          layoutControlItemCreateSQLLogin.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
          layoutControlItemCreateWindowsLogin.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
        }

        RefreshData();
      }

      // Runs in design mode too, so the accounts tab is always the one shown first.
      tabbedControlGroup1.SelectedTabPageIndex = 0;

    }

    /// <summary>
    /// Pobiera z bazy dane
    /// </summary>
    private void FillData()
    {
      bindingSourceSecurityUsers.DataSource = dorvaRelRepository.Instance.SecurityRep.GetSecurityUsers();
    }

    /// <summary>
    ///  Pobiera dane i odświeża kontrolę
    /// </summary>
    public void RefreshData()
    {
      FillData();
      // The privileges view groups by section and group, so its groups are expanded again after
      // every reload.
      gridViewSecurityUserPriv.ExpandAllGroups();
    }

    /// <summary>
    /// Pobiera id konta wybranego w liście użytkowników
    /// </summary>
    /// <returns></returns>
    public int GetSelectedUserId()
    {
      // -1 means no selection and is the value every caller checks for. Otherwise SelectedValue
      // holds the list's ValueMember, SecurityUserId, boxed as an int.
      if (listBoxControlUsers.SelectedIndex == -1) { return -1; }
      return (int)listBoxControlUsers.SelectedValue;
    }

    /// <summary>
    /// Pobiera wybrany model użytkownika
    /// </summary>
    /// <returns></returns>
    public SecurityUser GetSelectedUser()
    {
      SecurityUser result = null;

      // The user is loaded again from the repository by id rather than taken from the list item.
      int id = GetSelectedUserId();

      if (id != -1)
      {
        result = dorvaRelRepository.Instance.SecurityRep.GetSecurityUserById(id);
      }

      return result;


    }

    /// <summary>
    /// Wyświetla okno do definiowania konta użytkownika
    /// </summary>
    public void AddUser()
    {
      using (XtraFormUserSecurityDetails form = new XtraFormUserSecurityDetails())
      {
        // The list is reloaded only when the dialog closes with OK, so a cancelled dialog leaves
        // it unchanged.
        if (form.ShowDialog() == DialogResult.OK)
        {
          RefreshData();
        }
      }
    }

    private void simpleButtonAddUser_Click(object sender, EventArgs e)
    {
      AddUser();
    }

    /// <summary>
    /// Wyświetla formularz edycji konta użytkownika
    /// </summary>
    public void UserEdit()
    {
      SecurityUser user = dorvaRelRepository.Instance.SecurityRep.GetSecurityUserById(GetSelectedUserId());

      // Reached with no user when nothing is selected or the id is not found; the user is asked to
      // choose one.
      if (user != null)
      {
        using (XtraFormUserSecurityDetails form = new XtraFormUserSecurityDetails())
        {
          // The details control gets the existing user before the dialog opens, so the dialog
          // edits that user rather than a new one.
          form.XtraUserControlSecurityUserDetails.LoadData(user);
          if (form.ShowDialog() == DialogResult.OK)
          {
            RefreshData();
          }
        }
      }
      else
      {
        XtraMessageBox.Show(this, "Wybierz konto użytkownika do edycji.",
          "emSzmal 3", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
      }

    }

    private void simpleButtonUserEdit_Click(object sender, EventArgs e)
    {
      UserEdit();
    }

    /// <summary>
    /// Usuwa konto użytkownika przyciskiem Usuń użytkownika
    /// </summary>
    public void UserDelete()
    {
      int id = GetSelectedUserId();

      if (id != -1)
      {
        // The admin account, identified by SECURITY_USER_ADMIN_ID, can never be deleted from here.
        if (id != SecurityUser.SECURITY_USER_ADMIN_ID) // sprawdza czy nie usuwamy użytkoniwka Administratora
        {
          // Button2, No, is the default, so pressing Enter does not delete.
          if (XtraMessageBox.Show(this, "Czy na pewno chcesz usunąć konto użytkownika?",
                                 "emSzmal 3", MessageBoxButtons.YesNo,
                                 MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
          {
            dorvaRelRepository.Instance.SecurityRep.DeleteSecurityUserById(id);
            RefreshData();
          }
        }
        else
        {
          XtraMessageBox.Show(this, "Nie można usunąć konta administratora.",
          "emSzmal 3", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
      }
      else
      {
        XtraMessageBox.Show(this, "Wybierz konto użytkownika do usunięcia.",
          "emSzmal 3", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
      }
    }

    private void simpleButtonDeleteUser_Click(object sender, EventArgs e)
    {
      UserDelete();
    }

    private void listBoxControlUsers_SelectedValueChanged(object sender, EventArgs e)
    {
      LoadUserSecurity();
    }

    /// <summary>
    /// Ładuje grida z uprawnieniami wybranego użytkownika
    /// </summary>
    private void LoadUserSecurity()
    {
      SecurityUser user = GetSelectedUser();

      // With no user selected, both grids keep their current data and are only regrouped below.
      if (user != null)
      {
        var list = dorvaRelRepository.Instance.SecurityRep.GetSecurityUserAccounts(user.SecurityUserId);
        gridControlSecurityUserAccount.DataSource = list;

        var listPriv = dorvaRelRepository.Instance.SecurityRep.GetSecurityUserPrivileges(user.SecurityUserId);
        gridControlSecurityUserPriv.DataSource = listPriv;


        // The accounts grid is always editable once a user is selected.
        gridViewSecurityUserAccount.OptionsBehavior.ReadOnly = false;
        gridViewSecurityUserAccount.OptionsBehavior.Editable = true;


        // Privileges of the user whose id equals DefaultSzefId are shown read-only, so their check
        // boxes cannot be toggled.
        if (user.SecurityUserId == dorvaRelRepository.Instance.DefaultSzefId)
        {
          gridViewSecurityUserPriv.OptionsBehavior.ReadOnly = true;
          gridViewSecurityUserPriv.OptionsBehavior.Editable = false;
        }
        else
        {
          gridViewSecurityUserPriv.OptionsBehavior.ReadOnly = false;
          gridViewSecurityUserPriv.OptionsBehavior.Editable = true;
        }
      }


      gridViewSecurityUserAccount.ExpandAllGroups();
      gridViewSecurityUserPriv.ExpandAllGroups();
    }


    private void repositoryItemCheckEditSelected_EditValueChanging(object sender, ChangingEventArgs e)
    {
      // EditValueChanging fires before the new value reaches the row, so the repository is updated
      // first and the row's Selected is then set by hand.
      bool enable = (bool)e.NewValue;

      SetUnSetAccountSecurity(enable);
    }

    /// <summary>
    /// Włącza lub wyłącza zaznacznie dla danego konta
    /// </summary>
    private void SetUnSetAccountSecurity(bool enable)
    {
      SecurityUser user = GetSelectedUser();
      if (user != null)
      {
        SecurityUserAccountsList row = (SecurityUserAccountsList)gridViewSecurityUserAccount.GetRow(gridViewSecurityUserAccount.FocusedRowHandle);

        if (row != null)
        {
          if (enable)
          {

            // Assigning a closed account reopens it first, so the user is never given an account
            // that is still closed.
            if (row.AccountIsClosed)
            {
              dorvaRelRepository.Instance.AccountRep.RestoreClosedAccountById(row.AccountId);
            }

            SecurityUserAccount item = new SecurityUserAccount();
            item.AccountId = row.AccountId;
            item.SecurityUserId = user.SecurityUserId;


            dorvaRelRepository.Instance.AccountRep.AddSecurityUserAccount(item);


            // The ids created by the repository are copied back to the row, so clearing the box
            // later can delete the link by SecurityUserAccountId without reloading.
            row.SecurityUserAccountId = item.SecurityUserAccountId;
            row.SecurityUserId = (int)item.SecurityUserId;
            row.Selected = true;

          }
          else
          {
            // Clearing deletes the link by the id stored on the row.
            dorvaRelRepository.Instance.AccountRep.DeleteSecurityUserAccount((int)row.SecurityUserAccountId);
            row.Selected = false;
          }

        }

      }
    }

    private void repositoryItemCheckEdit1_EditValueChanging(object sender, ChangingEventArgs e)
    {
      bool enable = (bool)e.NewValue;


      SetUnsetSecurityPriv(enable);
    }

    /// <summary>
    /// Włącza lub wyłącza dane uprawnienie
    /// </summary>
    private void SetUnsetSecurityPriv(bool enable)
    {
      SecurityUser user = GetSelectedUser();
      if (user != null)
      {
        SecurityUserPrivilegesList row = (SecurityUserPrivilegesList)gridViewSecurityUserPriv.GetRow(gridViewSecurityUserPriv.FocusedRowHandle);
        if (row != null)
        {
          if (enable)
          {

            SecurityUserPrivilege item = new SecurityUserPrivilege();
            item.SecurityPrivilegeId = row.SecurityPrivilegeId;
            item.SecurityUserId = user.SecurityUserId;

            // The new ids are copied back to the row after the add, as for accounts, so a later
            // uncheck deletes the right link.
            dorvaRelRepository.Instance.SecurityRep.AddSecurityUserPrivilege(item);

            row.SecurityUserPrivilegeId = item.SecurityUserPrivilegeId;
            row.SecurityUserId = item.SecurityUserId;
            row.Selected = true;

          }
          else
          {
            dorvaRelRepository.Instance.SecurityRep.DeleteSecurityUserPrivilegeById((int)row.SecurityUserPrivilegeId);
            row.Selected = false;
          }

        }

      }
    }


    private void gridViewSecurityUserPriv_CustomColumnSort(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnSortEventArgs e)
    {
      // Section and group come from the digits of SecurityPrivilegeSortOrder. For 23 the section
      // key is "2" and the group key is "3". For 7 the section key is "7" and the group key is
      // "0", since one digit has no second digit. Each key is a one-character string, so keys
      // compare as text.
      SecurityUserPrivilegesList r1 = (SecurityUserPrivilegesList)e.RowObject1;
      SecurityUserPrivilegesList r2 = (SecurityUserPrivilegesList)e.RowObject2;
      string v1 = "";
      string v2 = "";

      // The field name is lower-cased on both sides, so a match does not depend on letter case.
      string c = e.Column.FieldName.ToLower();

      if (c == SecurityPrivilege.Columns.SecurityPrivilegePart.ToLower())
      {
        v1 = r1.SecurityPrivilegeSortOrder.ToString().Substring(0, 1);
        v2 = r2.SecurityPrivilegeSortOrder.ToString().Substring(0, 1);
        e.Handled = true;

      }

      if (c == SecurityPrivilege.Columns.SecurityPrivilegeGroup.ToLower())
      {
        // Values of 9 or less have only one digit, so Substring(1, 1) would throw; "0" is used
        // instead.
        if (r1.SecurityPrivilegeSortOrder > 9)
        {
          v1 = r1.SecurityPrivilegeSortOrder.ToString().Substring(1, 1);
        }
        else { v1 = "0"; }

        if (r2.SecurityPrivilegeSortOrder > 9)
        {
          v2 = r2.SecurityPrivilegeSortOrder.ToString().Substring(1, 1);
        }
        else { v2 = "0"; }
        e.Handled = true;

      }
      if (c == SecurityPrivilege.Columns.SecurityPrivilegeName.ToLower())
      {
        v1 = r1.SecurityPrivilegeName;
        v2 = r2.SecurityPrivilegeName;
        e.Handled = true;
      }



      // For a column that matches no branch, Handled stays false and the grid ignores this result,
      // using its own comparison.
      e.Result = Comparer.Default.Compare(v1, v2);
    }

    private void simpleButtonCreateSQLLogin_Click(object sender, EventArgs e)
    {
      SecurityUser user = dorvaRelRepository.Instance.SecurityRep.GetSecurityUserById(GetSelectedUserId());

      if (user != null)
      {
        string login = user.SecurityUserName;
        // The stored password is decrypted so the SQL login gets the same name and password as the
        // selected application user.
        string password = dorvaRelApp.Encrypter.Decrypt(user.SecurityUserPassword);

        SystemRep.CreateSQLLoginPureSQL(login, password);

        XtraMessageBox.Show(this, $"Login SQL '{login}' został utworzony.",
         "emSzmal 3", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
      }
      else
      {
        XtraMessageBox.Show(this, "Wybierz konto użytkownika.",
                                    "emSzmal 3", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
      }
    }

    private void simpleButtonCreateWindowsLogin_Click(object sender, EventArgs e)
    {
      // The login comes from the Windows identity running this process, not from the user selected
      // in the list.
      string login = WindowsIdentity.GetCurrent().Name;

      SystemRep.CreateWindowsLoginPureSQL(login);

      XtraMessageBox.Show(this, $"Login Windows '{login}' został utworzony.",
                         "emSzmal 3", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

    }

    private void gridViewSecurityUserAccount_RowCellStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
    {

      DevExpress.XtraGrid.Views.Grid.GridView view = sender as DevExpress.XtraGrid.Views.Grid.GridView;

      // Group rows have no data object, so only data rows are cast and styled.
      if (view.IsDataRow(e.RowHandle))
      {

        SecurityUserAccountsList acc = (SecurityUserAccountsList)view.GetRow(e.RowHandle);

        if (acc.AccountIsClosed)
        {

          // Closed accounts are drawn with a strike-through in the font's own family and size.
          e.Appearance.Font = new Font(e.Appearance.Font.FontFamily, e.Appearance.Font.Size, FontStyle.Strikeout);

        }

      }

    }

    private void simpleButtonRestoreClosedAccount_Click(object sender, EventArgs e)
    {
      SecurityUserAccountsList row = (SecurityUserAccountsList)gridViewSecurityUserAccount.GetRow(gridViewSecurityUserAccount.FocusedRowHandle);

      if (row != null)
      {

        if (row.AccountIsClosed)
        {
          // An open account is left as it is; in both cases the grids are reloaded so the new
          // state and strike-through are shown.
          dorvaRelRepository.Instance.AccountRep.RestoreClosedAccountById(row.AccountId);
        }

        LoadUserSecurity();
      }
    }
  }
}
