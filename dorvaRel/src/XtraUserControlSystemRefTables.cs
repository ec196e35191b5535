/*
 * Lets the user pick one of three dictionaries (account groups, transaction groups, transaction
 * statuses) and edit its entries in a grid, writing changes back through the shared
 * dorvaRelRepository instance. A combo box selection triggers LoadData, which wraps each
 * repository entity in a RefTableKeyValue row and binds the rows as a BindingList. Committed grid
 * rows go through gridViewRefTables_ValidateRow: the new-item row is inserted with AddRow and the
 * grid reloaded, and other rows are saved with UpdateRow. The delete button asks for confirmation,
 * deletes the focused row's entity, then removes the row from the bound list.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using dorvaRel.ORM;
using dorvaRel.ORM.Models.Ustawienia;
using System;

using System.Collections.Generic;

using System.ComponentModel;
using System.Linq;


using System.Windows.Forms;

namespace dorvaRel
{
    public partial class XtraUserControlSystemRefTables : XtraUserControl
    {
        public XtraUserControlSystemRefTables()
        {
            InitializeComponent();
        }

        private void XtraUserControlSystemRefTables_Load(object sender, EventArgs e)
        {
            InitControls();
        }

        /// <summary>
        /// Runs on Load, so the grid cannot be edited and nothing can be deleted until LoadData has
        /// bound a dictionary.
        /// </summary>
        private void InitControls()
        {
            gridViewRefTables.OptionsBehavior.Editable = false;
            gridViewRefTables.OptionsBehavior.ReadOnly = true;
            simpleButtonDelete.Enabled = false;
        }

        /// <summary>
        /// With clearData true the grid is emptied and locked; otherwise the combo box's
        /// SelectedIndex picks the dictionary, and each entity is kept in BaseObject so UpdateRow
        /// and DeleteRow can later act on that same object.
        /// </summary>
        public void LoadData(bool clearData)
        {
            if (clearData)
            {
                gridControlRefTables.DataSource = null;
                gridViewRefTables.OptionsBehavior.Editable = false;
                gridViewRefTables.OptionsBehavior.ReadOnly = true;
                simpleButtonDelete.Enabled = false;
                return;
            }

            try
            {
                // Stays null when SelectedIndex is outside 0 to 2, for example -1 with nothing
                // selected, which leads to the locked, empty branch below.
                List<RefTableKeyValue> dataSource = null;

                // The finally block restores the arrow cursor even if a repository call throws;
                // the exception still reaches the caller.
                Cursor.Current = Cursors.WaitCursor;

                switch (comboBoxEditSelectRefTable.SelectedIndex)
                {
                    // Słownik grup rachunków
                    case 0:
                        dataSource = dorvaRelRepository.Instance.DictionaryRep.GetAccountGroupList().Select(x => new RefTableKeyValue
                        {
                            Key = x.accountGroupId,
                            Value = x.accountGroupName,
                            BaseObject = x
                        }).ToList();
                        break;

                    // Słownik grup operacji
                    case 1:
                        dataSource = dorvaRelRepository.Instance.DictionaryRep.GetTransactionGroupList().Select(x => new RefTableKeyValue
                        {
                            Key = x.transactionGroupId,
                            Value = x.transactionGroupName,
                            BaseObject = x
                        }).ToList();
                        break;

                    // Słownik statusów operacji
                    case 2:
                        dataSource = dorvaRelRepository.Instance.DictionaryRep.GetTransactionStatusList().Select(x => new RefTableKeyValue
                        {
                            Key = x.transactionStatusId,
                            Value = x.transactionStatusName,
                            BaseObject = x
                        }).ToList();
                        break;

                }

                if (dataSource != null)
                {
                    // A BindingList lets DeleteRow() remove a row and have the grid update without
                    // a reload; DeleteRow() casts DataSource back to this type.
                    var mySource = new BindingList<RefTableKeyValue>(dataSource);

                    gridControlRefTables.DataSource = mySource;
                    gridViewRefTables.OptionsBehavior.Editable = true;
                    gridViewRefTables.OptionsBehavior.ReadOnly = false;
                    simpleButtonDelete.Enabled = true;
                }
                else
                {
                    gridControlRefTables.DataSource = null;
                    gridViewRefTables.OptionsBehavior.Editable = false;
                    gridViewRefTables.OptionsBehavior.ReadOnly = true;
                    simpleButtonDelete.Enabled = false;
                }
            }
            finally
            {
                Cursor.Current = Cursors.Arrow;
            }
        }

        private void comboBoxEditSelectRefTable_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A null selection clears the grid; any other value reloads from the repository for
            // the current index.
            if (comboBoxEditSelectRefTable.EditValue == null)
            {
                LoadData(true);
            }
            else
            {
                LoadData(false);
            }
        }

        private void gridViewRefTables_ValidateRow(object sender, ValidateRowEventArgs e)
        {
            // Sprawdz czy stan edycji rekordu jest nowy jest dodany czy zmieniony
            var row = (e.Row as RefTableKeyValue);

            if (row != null)
            {
                // A committed new-item row is inserted through AddRow, and the grid is then
                // rebound from the repository so the new entry appears as a regular row with its
                // stored data.
                if (gridViewRefTables.IsNewItemRow(e.RowHandle))
                {
                    AddRow(row);

                    // Przeladuj całą tabelę, poniewaz wierscie łapane po edycji to zwroty nowe, czyli KEY ma NULL
                    LoadData(false);
                }
                else
                {
                    // An existing row is written back through its wrapped entity, using the edited
                    // Value.
                    UpdateRow(row);
                }
            }
        }

        /// <summary>
        /// Picks the update call from the runtime type of BaseObject, not from the combo box, so
        /// each row is saved to the dictionary it was loaded from. A BaseObject of any other type
        /// does nothing, and a null Value makes ToString throw before anything is saved.
        /// </summary>
        private void UpdateRow(RefTableKeyValue row)
        {
            if (row.BaseObject is TransactionGroup)
            {
                var item = (row.BaseObject as TransactionGroup);

                item.transactionGroupName = row.Value.ToString();

                dorvaRelRepository.Instance.DictionaryRep.UpdateTransactionGroup(item);
            }
            else if (row.BaseObject is TransactionStatus)
            {
                var item = (row.BaseObject as TransactionStatus);

                item.transactionStatusName = row.Value.ToString();

                dorvaRelRepository.Instance.DictionaryRep.UpdateTransactionStatus(item);
            }
            else if (row.BaseObject is AccountGroup)
            {
                var item = (row.BaseObject as AccountGroup);

                item.accountGroupName = row.Value.ToString();

                dorvaRelRepository.Instance.DictionaryRep.UpdateAccountGroup(item);
            }
        }

        /// <summary>
        /// Uses the same type dispatch as UpdateRow, copies the row's Value into the entity's name,
        /// then calls the matching repository delete.
        /// </summary>
        private void DeleteRow(RefTableKeyValue row)
        {
            if (row.BaseObject is TransactionGroup)
            {
                var item = (row.BaseObject as TransactionGroup);

                item.transactionGroupName = row.Value.ToString();

                dorvaRelRepository.Instance.DictionaryRep.DeleteTransactionGroup(item);
            }
            else if (row.BaseObject is TransactionStatus)
            {
                var item = (row.BaseObject as TransactionStatus);

                item.transactionStatusName = row.Value.ToString();

                dorvaRelRepository.Instance.DictionaryRep.DeleteTransactionStatus(item);
            }
            else if (row.BaseObject is AccountGroup)
            {
                var item = (row.BaseObject as AccountGroup);

                item.accountGroupName = row.Value.ToString();

                dorvaRelRepository.Instance.DictionaryRep.DeleteAccountGroup(item);
            }
        }

        /// <summary>
        /// Unlike UpdateRow, this relies on SelectedIndex still matching the loaded dictionary.
        /// Only the name is set on the new entity, and an index outside 0 to 2 adds nothing.
        /// </summary>
        private void AddRow(RefTableKeyValue row)
        {
            switch (comboBoxEditSelectRefTable.SelectedIndex)
            {
                // Słownik grup rachunków
                case 0:
                    dorvaRelRepository.Instance.DictionaryRep.AddAccountGroup(new AccountGroup
                    {
                        accountGroupName = row.Value.ToString()
                    });
                    break;

                // Słownik grup operacji
                case 1:
                    dorvaRelRepository.Instance.DictionaryRep.AddTransactionGroup(new TransactionGroup
                    {
                        transactionGroupName = row.Value.ToString()
                    });
                    break;

                // Słownik statusów operacji
                case 2:
                    dorvaRelRepository.Instance.DictionaryRep.AddTransactionStatus(new TransactionStatus
                    {
                        transactionStatusName = row.Value.ToString()
                    });
                    break;
            }
        }

        /// <summary>
        /// The grid has AllowDeleteRows turned off, so the button is the way to remove entries.
        /// Nothing happens when no row is focused or the user does not answer Yes.
        /// </summary>
        private void DeleteRow()
        {
            var selected = (gridViewRefTables.GetFocusedRow() as RefTableKeyValue);

            if (selected != null && XtraMessageBox.Show("Czy na pewno usunąć wybrany rekord?", "emSzmal 3", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // The repository delete runs before the row is removed from the list, so an
                // exception from the repository leaves the row visible in the grid.
                DeleteRow(selected);
                ((BindingList<RefTableKeyValue>)gridControlRefTables.DataSource).Remove(selected);
            }
        }

        private void simpleButtonDelete_Click(object sender, EventArgs e)
        {
            DeleteRow();
        }
    }
}
