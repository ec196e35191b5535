/*
 * Lets a user manage application users and what each one may reach: a list of users on the left,
 * and two tabs on the right showing the selected user's bank accounts and privileges as check-box
 * grids. Picking a user in the list calls LoadUserSecurity, which fetches both grids' rows from
 * the repository for that user. Ticking or clearing a check box writes the link to the repository
 * at once, in the EditValueChanging handlers, and then updates the focused row object to match.
 * The privilege grid is grouped by section and group, and CustomColumnSort orders those groups by
 * digits of each privilege's sort order. Add, edit and delete open the details form or ask for
 * confirmation, then call RefreshData to reload the user list.
 */
using DevExpress.XtraEditors.Repository;
using dorvaRel.ORM;
using dorvaRel.ORM.Models.Security;
using dorvaRel.ORM.Repositories;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace dorvaRel
{
    public partial class XtraUserControlSecurityUserList : DevExpress.XtraEditors.XtraUserControl
    {
        public XtraUserControlSecurityUserList()
        {
            InitializeComponent();
        }

        private void XtraUserControlSecurityUserList_Load(object sender, EventArgs e)
        {
            // Skips the repository and security checks when shown in the designer; the tab reset
            // below still runs in both cases.
            if (!dorvaRelApp.IsDesignMode)
            {
                // Only admins see the buttons that create SQL and Windows logins.
                if (!dorvaRelApp.SecurityManager.IsAdmin)
                {
                    layoutControlItemCreateSQLLogin.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                    layoutControlItemCreateWindowsLogin.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                }

                RefreshData();
            }

            tabbedControlGroup1.SelectedTabPageIndex = 0;
        }

        private void FillData()
        {
            // Replaces the list's whole data source, so the list box rebuilds from the freshly
            // read users.
            this.bindingSourceSecurityUsers.DataSource = dorvaRelRepository.Instance.SecurityRep.GetSecurityUsers();
        }

        public void RefreshData()
        {
            FillData();
            gridViewSecurityUserPriv.ExpandAllGroups();
        }

        public int GetSelectedUserId()
        {
            // -1 means no row is selected; callers test for this value before using the id.
            if (listBoxControlUsers.SelectedIndex == -1)
            {
                return -1;
            }
            else
            {
                // SelectedValue holds SecurityUserId, because that is the list box's ValueMember.
                return (int)listBoxControlUsers.SelectedValue;
            }
        }

        public SecurityUser GetSelectedUser()
        {
            SecurityUser result = null;

            // Reads the user again from the repository rather than from the bound list, so the
            // object returned reflects stored data.
            var id = GetSelectedUserId();
            if (id != -1)
            {
                result = dorvaRelRepository.Instance.SecurityRep.GetSecurityUserById(id);
            }

            return result;
        }

        public void AddUser()
        {
            using (XtraFormUserSecurityDetails frmEdit = new XtraFormUserSecurityDetails())
            {
                var res = frmEdit.ShowDialog();
                // The list is reloaded only when the dialog closes with OK; a cancelled dialog
                // leaves it as it was.
                if (res == DialogResult.OK)
                {
                    RefreshData();
                }
            }
        }

        private void simpleButtonAddUser_Click(object sender, EventArgs e)
        {
            AddUser();
        }

        public void UserEdit()
        {
            // The id goes straight to the lookup, so with nothing selected it receives -1; the
            // message branch below runs whenever the lookup returns null.
            SecurityUser dr = dorvaRelRepository.Instance.SecurityRep.GetSecurityUserById(GetSelectedUserId());

            if (dr != null)
            {
                using (XtraFormUserSecurityDetails frmEdit = new XtraFormUserSecurityDetails())
                {
                    // Loads the user into the form's details control before it is shown, so the
                    // dialog opens in edit mode for this user.
                    frmEdit.XtraUserControlSecurityUserDetails.LoadData(dr);
                    var res = frmEdit.ShowDialog();
                    if (res == DialogResult.OK)
                    {
                        RefreshData();
                    }                        
                }
            }
            else
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(this, "Wybierz konto użytkownika do edycji.", "emSzmal 3", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }                

        }

        private void simpleButtonUserEdit_Click(object sender, EventArgs e)
        {
            UserEdit();
        }


        public void UserDelete()
        {
            var selectedUserId = GetSelectedUserId();
            if (selectedUserId != -1)
            {
                // Id 1 is kept from deletion, per the original comment; such a request gets a
                // message instead.
                if (selectedUserId != 1)  //nie kasujemy admina
                {
                    // MessageBoxDefaultButton.Button2 makes No the default, so pressing Enter does
                    // not delete.
                    if (DevExpress.XtraEditors.XtraMessageBox.Show(this, "Czy na pewno chcesz usunąć konto użytkownika?", "emSzmal 3", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                    {
                        dorvaRelRepository.Instance.SecurityRep.DeleteSecurityUserById(selectedUserId);
                        RefreshData();
                    }                      
                }
                else
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show(this, "Nie można usunąć konta administratora.", "emSzmal 3", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            else
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(this, "Wybierz konto użytkownika do usunięcia.", "emSzmal 3", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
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

        private void LoadUserSecurity()
        {
            var user = GetSelectedUser();
            if (user != null)
            {
                var userAccounts = dorvaRelRepository.Instance.SecurityRep.GetSecurityUserAccounts(user.SecurityUserId);
                // Sets the grid's DataSource directly, which replaces the binding source assigned
                // in the designer for as long as this user is shown.
                gridControlSecurityUserAccount.DataSource = userAccounts;

                var userPrivs = dorvaRelRepository.Instance.SecurityRep.GetSecurityUserPrivileges(user.SecurityUserId);
                gridControlSecurityUserPriv.DataSource = userPrivs;

                // The account grid is made editable for every user, which undoes any state left
                // from an earlier selection.
                gridViewSecurityUserAccount.OptionsBehavior.ReadOnly = false;
                gridViewSecurityUserAccount.OptionsBehavior.Editable = true;

                // The user whose id equals DefaultSzefId gets a read-only privilege grid, so their
                // check boxes cannot be changed here.
                if (user.SecurityUserId == dorvaRelRepository.Instance.DefaultSzefId)      // SZEF domyślnie ma wszystkie uprawnienia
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

            // Runs even when no user is found; in that case both grids keep the rows of the
            // previous user.
            gridViewSecurityUserAccount.ExpandAllGroups();
            gridViewSecurityUserPriv.ExpandAllGroups();
        }

        private void repositoryItemCheckEditSelected_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            // EditValueChanging fires before the new check state is committed; NewValue is the
            // state being requested, true to grant and false to revoke.
            var enable = (bool)e.NewValue;
            SetUnSetAccountSecurity(enable);
        }

        private void SetUnSetAccountSecurity(bool enable)
        {
            var user = GetSelectedUser();
            if (user != null)
            {
                // Acts on the focused row, which is the row whose check box is being clicked.
                SecurityUserAccountsList acc = (SecurityUserAccountsList)gridViewSecurityUserAccount.GetRow(gridViewSecurityUserAccount.FocusedRowHandle);
                if (acc != null)
                {
                    if (enable)
                    {                     
                        // A closed account is restored before the link is added, so granting
                        // access also brings back the archived account.
                        if (acc.AccountIsClosed)  // czy rachunek zarchwizowany? to go przywróć
                        {
                            dorvaRelRepository.Instance.AccountRep.RestoreClosedAccountById(acc.AccountId);
                        }

                        ORM.Models.MojeRachunki.SecurityUserAccount dr = new ORM.Models.MojeRachunki.SecurityUserAccount();
                        dr.AccountId = acc.AccountId;
                        dr.SecurityUserId = user.SecurityUserId;
                        dorvaRelRepository.Instance.AccountRep.AddSecurityUserAccount(dr);

                        // The link id is read back from dr after the add call and stored on the
                        // row, so clearing the box later can delete that same link.
                        acc.SecurityUserAccountId = dr.SecurityUserAccountId;
                        acc.SecurityUserId = dr.SecurityUserId.Value;
                        acc.Selected = true;
                    }
                    else
                    {
                        // Revoking deletes by the link id held on the row, whether it was loaded
                        // from the repository or copied there after an add.
                        dorvaRelRepository.Instance.AccountRep.DeleteSecurityUserAccount(acc.SecurityUserAccountId.Value);
                        acc.Selected = false;
                    }
                }
            }
        }
        private void repositoryItemCheckEdit1_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            var enable = (bool)e.NewValue;
            SetUnsetSecurityPriv(enable);
        }
        private void SetUnsetSecurityPriv(bool enable)
        {
            var user = GetSelectedUser();
            if (user != null)
            {
                // Same pattern as the account grid: the focused row is the privilege being
                // toggled, and changes are saved at once.
                SecurityUserPrivilegesList priv = (SecurityUserPrivilegesList)gridViewSecurityUserPriv.GetRow(gridViewSecurityUserPriv.FocusedRowHandle);
                if (priv != null)
                {
                    if (enable)
                    {
                        SecurityUserPrivilege dr = new SecurityUserPrivilege();
                        dr.SecurityPrivilegeId = priv.SecurityPrivilegeId;
                        dr.SecurityUserId = user.SecurityUserId;
                        dorvaRelRepository.Instance.SecurityRep.AddSecurityUserPrivilege(dr);

                        // Keeps the new link id on the row so a later uncheck can pass it to
                        // DeleteSecurityUserPrivilegeById.
                        priv.SecurityUserPrivilegeId = dr.SecurityUserPrivilegeId;
                        priv.SecurityUserId = dr.SecurityUserId;
                        priv.Selected = true;
                    }
                    else
                    {
                        dorvaRelRepository.Instance.SecurityRep.DeleteSecurityUserPrivilegeById(priv.SecurityUserPrivilegeId.Value);
                        priv.Selected = false;
                    }
                }
            }
        }

        /// <summary>
        /// Compares two privilege rows for the column being sorted; all three grid columns use
        /// custom sort mode, so every sort on them comes here.
        /// </summary>
        private void gridViewSecurityUserPriv_CustomColumnSort(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnSortEventArgs e)
        {
            SecurityUserPrivilegesList priv1 = (SecurityUserPrivilegesList)e.RowObject1;
            SecurityUserPrivilegesList priv2 = (SecurityUserPrivilegesList)e.RowObject2;
            string p1 = "";
            string p2 = "";

            var fieldName = e.Column.FieldName.ToLower();

            if (fieldName == SecurityPrivilege.Columns.SecurityPrivilegePart.ToLower())
            {
                // Section order is the first digit of SecurityPrivilegeSortOrder: for 23 both the
                // section key and the text compared are "2".
                p1 = priv1.SecurityPrivilegeSortOrder.ToString().Substring(0, 1);
                p2 = priv2.SecurityPrivilegeSortOrder.ToString().Substring(0, 1);
                e.Handled = true;
            }

            if (fieldName == SecurityPrivilege.Columns.SecurityPrivilegeGroup.ToLower())
            {
                // Group order is the second digit; a one-digit order has no group digit and gets
                // "0". Examples: 23 gives "3", 7 gives "0", 123 gives "2".
                if (priv1.SecurityPrivilegeSortOrder > 9)
                {
                    p1 = priv1.SecurityPrivilegeSortOrder.ToString().Substring(1, 1);
                }
                else
                {
                    p1 = "0";
                }

                if (priv2.SecurityPrivilegeSortOrder > 9)
                {
                    p2 = priv2.SecurityPrivilegeSortOrder.ToString().Substring(1, 1);
                }
                else
                {
                    p2 = "0";
                }

                e.Handled = true;
            }

            if (fieldName == SecurityPrivilege.Columns.SecurityPrivilegeName.ToLower())
            {
                // Names are compared as they are, so within a group rows are ordered by privilege
                // name.
                p1 = priv1.SecurityPrivilegeName;
                p2 = priv2.SecurityPrivilegeName;
                e.Handled = true;
            }

            // Keys are compared as strings, which works for single digits; for any other column
            // the keys stay empty, Result is 0 and Handled stays false.
            e.Result = System.Collections.Comparer.Default.Compare(p1, p2);
        }

        private void simpleButtonCreateSQLLogin_Click(object sender, EventArgs e)
        {
            var user = dorvaRelRepository.Instance.SecurityRep.GetSecurityUserById(GetSelectedUserId());

            if (user != null)
            {
                var sqlUser = user.SecurityUserName;
                // The stored password is decrypted so the SQL login gets the same name and
                // password as the application user.
                var Password = dorvaRelApp.Encrypter.Decrypt(user.SecurityUserPassword);
                SystemRep.CreateSQLLoginPureSQL(sqlUser, Password);
                
                DevExpress.XtraEditors.XtraMessageBox.Show(this, "Login SQL '" + sqlUser + "' został utworzony.", "emSzmal 3", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(this, "Wybierz konto użytkownika.", "emSzmal 3", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void simpleButtonCreateWindowsLogin_Click(object sender, EventArgs e)
        {
            // Uses the Windows account this process runs under, not the user selected in the list.
            var windowsUser = System.Security.Principal.WindowsIdentity.GetCurrent().Name;
            SystemRep.CreateWindowsLoginPureSQL(windowsUser);

            DevExpress.XtraEditors.XtraMessageBox.Show(this, "Login Windows '" + windowsUser + "' został utworzony.", "emSzmal 3", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        private void gridViewSecurityUserAccount_RowCellStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.GridView View = sender as DevExpress.XtraGrid.Views.Grid.GridView;
            // IsDataRow leaves group and other non-data rows out, since only data rows can be cast
            // to SecurityUserAccountsList.
            if (View.IsDataRow(e.RowHandle))
            {
                var row = (SecurityUserAccountsList)View.GetRow(e.RowHandle);
                // A closed account is drawn in strikeout font, keeping the row's font family and
                // size.
                if (row.AccountIsClosed)
                    e.Appearance.Font = new Font(e.Appearance.Font.FontFamily, e.Appearance.Font.Size, FontStyle.Strikeout);
            }
        }

        private void simpleButtonRestoreClosedAccount_Click(object sender, EventArgs e)
        {
            SecurityUserAccountsList acc = (SecurityUserAccountsList)gridViewSecurityUserAccount.GetRow(gridViewSecurityUserAccount.FocusedRowHandle);
            if (acc != null)
            {
                if (acc.AccountIsClosed)  // czy rachunek zarchwizowany? to go przywróć
                {
                    dorvaRelRepository.Instance.AccountRep.RestoreClosedAccountById(acc.AccountId);
                }

                // Reloads both grids whether or not a restore ran, so the row's closed flag and
                // strikeout style match the stored state.
                LoadUserSecurity();
            }

        }
    }
}
