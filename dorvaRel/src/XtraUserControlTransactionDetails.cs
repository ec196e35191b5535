/*
 * Edits a single transaction belonging to one account. The Load event fills the type, group and
 * status lookups from the repository, applies length and date limits, and fills defaults when the
 * transaction is new. LoadData supplies the account and either prepares a new transaction or
 * reloads an existing one into the editors. SaveData runs ValidateData, copies the editors into
 * _transaction, adds or updates it, optionally sends notifications, and then offers to recompute
 * balances. LoadData must run before SaveData or the compute-balance checkbox is used, because
 * both read _account.
 */
using dorvaRel.Configuration;
using dorvaRel.Configuration.Settings;
using dorvaRel.ORM;
using dorvaRel.UI;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using AppConf = dorvaRel.Configuration.AppConfiguration;
using Transaction = dorvaRel.ORM.Models.HistoriaOperacji.Transaction;


namespace dorvaRel
{
    using dorvaRel.Classes;
    using dorvaRel.ORM.Models.HistoriaOperacji;
    /// <summary>
    /// Transaction details editor
    /// </summary>
    public partial class XtraUserControlTransactionDetails : MyXtraUserControl
    {
        public XtraUserControlTransactionDetails()
        {
            // Only builds the designer controls; no data is read until the Load event and LoadData
            // run.
            InitializeComponent();
        }

        /// <summary>
        /// Bound to lookUpEditType, which uses the type name as both display and value member, so a
        /// transaction stores its type as text rather than as an id.
        /// </summary>
        private List<TransactionType> _TransactionTypeList;

        /// <summary>
        /// Bound to lookUpEditGroupId; for a new transaction SetDefaults picks the first entry in
        /// the order the repository returned them.
        /// </summary>
        private List<TransactionGroup> _TransactionGroupList;

        /// <summary>
        /// Bound to lookUpEditTransactionStatusId; for a new transaction SetDefaults picks the
        /// first entry, as it does for groups.
        /// </summary>
        private List<TransactionStatus> _TransactionStatusList;

        /// <summary>
        /// Set by LoadData and read by SaveData and the compute-balance handler; it stays null
        /// until LoadData is called.
        /// </summary>
        private Account _account;

        /// <summary>
        /// Starts as an empty object, so IsNew depends on its default id. LoadData replaces it for
        /// existing rows, and SaveData replaces it with whatever the repository returns after an
        /// add or update.
        /// </summary>
        private Transaction _transaction = new Transaction();

        private void XtraUserControlTransactionDetails_Load(object sender, EventArgs e)
        {
            // Returns early in design mode so no repository call runs inside the designer.
            if (dorvaRelApp.IsDesignMode)
                return;

            // FillData must run before SetDefaults, because SetDefaults reads the lists that
            // FillDictionaries assigns.
            FillData();
            SetConstraints();
            SetDefaults();
        }

        private void SetDefaults()
        {
            // Existing transactions keep the values LoadData wrote. Whether this branch runs
            // depends on whether LoadData was called before the control loaded.
            if (this.IsNew)
            {
                DateTime val = DateTime.Today;

                dateEditBookingDate.EditValue = val;
                dateEditOperationDate.EditValue = val;

                var o = this.bindingSourceTransactionType.List.Count;

                // The count checks leave the lookup empty when the repository returns no rows, so
                // the indexing cannot go out of range.
                if (_TransactionGroupList.Count > 0)
                    lookUpEditGroupId.EditValue = _TransactionGroupList[0].TransactionGroupId;

                if (_TransactionStatusList.Count > 0)
                    lookUpEditTransactionStatusId.EditValue = _TransactionStatusList[0].TransactionStatusId;

                // The type lookup is left unset, so its NullText prompt shows until the user picks
                // or types a type.
                spinEditAmount.EditValue = 0.0M;
                spinEditBalance.EditValue = 0.0M;
            }
        }

        /// <summary>
        /// Caps each text editor at the matching column length so typed text fits when saved, and
        /// limits both dates to the application's configured range.
        /// </summary>
        private void SetConstraints()
        {
            textEditRefNumber.Properties.MaxLength = ORM.Transaction.Columns.TransactionRefNumberMaxLength;
            textEditPartnerName.Properties.MaxLength = ORM.Transaction.Columns.TransactionPartnerNameMaxLength;
            textEditPartnerAccountNo.Properties.MaxLength = ORM.Transaction.Columns.TransactionPartnerAccountNoMaxLength;
            textEditPaymentDetails.Properties.MaxLength = ORM.Transaction.Columns.TransactionPaymentDetailsMaxLength;
            memoEditDescription.Properties.MaxLength = ORM.Transaction.Columns.TransactionDescriptionMaxLength;
            memoEditNote.Properties.MaxLength = ORM.Transaction.Columns.TransactionNoteMaxLength;
            dateEditBookingDate.Properties.MinValue = AppConf.MIN_DATETIME;
            dateEditBookingDate.Properties.MaxValue = AppConf.MAX_DATETIME;
            dateEditOperationDate.Properties.MinValue = AppConf.MIN_DATETIME;
            dateEditOperationDate.Properties.MaxValue = AppConf.MAX_DATETIME;
        }

        /// <summary>
        /// Wypełnia słowniki
        /// </summary>
        private void FillDictionaries()
        {
            // Queried again on every load, so entries added in another window appear the next time
            // the control opens.
            _TransactionTypeList = dorvaRelRepository.Instance.TransactionRep.GetTransactionTypeList();
            _TransactionGroupList = dorvaRelRepository.Instance.TransactionRep.GetTransactionGroupList();
            _TransactionStatusList = dorvaRelRepository.Instance.TransactionRep.GetTransactionStatusList();

            // Replaces the designer's type-only data sources with the loaded lists; the lookups
            // display these objects.
            bindingSourceTransactionType.DataSource = _TransactionTypeList;
            bindingSourceTransactionGroup.DataSource = _TransactionGroupList;
            bindingSourceTransactionStatus.DataSource = _TransactionStatusList;
        }

        /// <summary>
        /// Wypełnia dane kontrolki
        /// </summary>
        private void FillData()
        {
            FillDictionaries();
        }

        /// <summary>
        /// A transaction with an id of zero or less has not been stored yet, so SaveData adds it
        /// instead of updating it.
        /// </summary>
        public bool IsNew { get { return _transaction.TransactionId <= 0; } }


        /// <summary>
        /// Loads the account and transaction data into the editors
        /// </summary>
        public void LoadData(Account a, Transaction t)
        {
            _account = a;

            // Reloads the account by its own key, so the label shows the stored full name rather
            // than the one the caller passed in.
            _account.LoadByKey(a.AccountId);
            labelControlAccountName.Text = a.AccountFullName;


            // Jeśli nowa to ustaw default
            if (t == null)
            {
                // For a new transaction only the owning account id is set; SetDefaults fills the
                // editors.
                _transaction.TransactionAccountId = _account.AccountId;
            }
            else
            {// Jak nie to wczytaj z bazy

                // Reloads the row by id instead of trusting the caller's copy. Pointing t at the
                // result makes the editors show the stored values.
                _transaction = dorvaRelRepository.Instance.TransactionRep.GetTransactionById(t.TransactionId);
                t = _transaction;
            }


            // The editors are filled from the reloaded transaction, so they show the values that
            // match its TimeStamp.
            if (!IsNew)
            {
                textEditRefNumber.EditValue = t.TransactionRefNumber;
                dateEditOperationDate.EditValue = t.TransactionOperationDate;
                dateEditBookingDate.EditValue = t.TransactionBookingDate;
                spinEditAmount.EditValue = t.TransactionAmount;
                spinEditBalance.EditValue = t.TransactionBalance;
                lookUpEditType.EditValue = t.TransactionType;
                memoEditDescription.EditValue = t.TransactionDescription;
                textEditPartnerName.EditValue = t.TransactionPartnerName;
                textEditPartnerAccountNo.EditValue = t.TransactionPartnerAccountNo;
                textEditPaymentDetails.EditValue = t.TransactionPaymentDetails;
                lookUpEditGroupId.EditValue = t.TransactionGroupId;
                lookUpEditTransactionStatusId.EditValue = t.TransactionStatusId;
                memoEditNote.EditValue = t.TransactionNote;
            }
        }

        /// <summary>
        /// Wywoływane przed zapisem, służy do sprawdzenia poprawności wprowadzonych danych
        /// </summary>
        public bool ValidateData()
        {
            // Compares the loaded TimeStamp with the database before any field checks. A changed
            // row returns false at once, without marking any field.
            if (!IsNew && !dorvaRelRepository.Instance.TransactionRep.IsTransactionUpToDate(_transaction.TransactionId, _transaction.TimeStamp))
            {
                ErrorSink.Instance.ShowError("Ta operacja została zmodyfikowana przez innego użytkownika." +
                    "\r\nOdśwież informacje o operacji, którą edytujesz.");

                return false;
            }

            // Every check runs even after a failure, so all invalid fields are marked together.
            // Setting an empty string clears a mark left by an earlier attempt.
            bool valid = true;
            DateTime pom;
            decimal parsedDecimal;

            // Parses the displayed text with the current culture, so an empty editor fails here
            // and is marked.
            if (!DateTime.TryParse(dateEditOperationDate.Text.ToString(), out pom))
            {
                dxErrorProvider1.SetError(dateEditOperationDate, "Podaj datę operacji");
                valid = false;
            }
            else dxErrorProvider1.SetError(dateEditOperationDate, "");

            if (!DateTime.TryParse(dateEditBookingDate.Text.ToString(), out pom))
            {
                dxErrorProvider1.SetError(dateEditBookingDate, "Podaj datę księgowania operacji");
                valid = false;
            }
            else dxErrorProvider1.SetError(dateEditBookingDate, "");

            // A bad amount or balance marks the field and blocks saving.
            if (!decimal.TryParse(spinEditAmount.Text.ToString(), out parsedDecimal))
            {
                dxErrorProvider1.SetError(spinEditAmount, "Podaj kwotę operacji");
                valid = false;
            }
            else dxErrorProvider1.SetError(spinEditAmount, "");

            // The balance is only checked when the user types it in. When computing is on, the
            // editor is disabled and the handler below fills it.
            if (!checkEditComputeBalance.Checked)
            {
                if (!decimal.TryParse(spinEditBalance.Text.ToString(), out parsedDecimal))
                {
                    dxErrorProvider1.SetError(spinEditBalance, "Podaj saldo po operacji");
                    valid = false;
                }
                else dxErrorProvider1.SetError(spinEditBalance, "");
            }

            // A null EditValue means nothing was chosen and no typed entry was accepted through
            // the ProcessNewValue handlers.
            if (lookUpEditGroupId.EditValue == null)
            {
                dxErrorProvider1.SetError(lookUpEditGroupId, "Wybierz grupę operacji");
                valid = false;
            }
            else dxErrorProvider1.SetError(lookUpEditGroupId, "");

            if (lookUpEditTransactionStatusId.EditValue == null)
            {
                dxErrorProvider1.SetError(lookUpEditTransactionStatusId, "Wybierz status operacji");
                valid = false;
            }
            else dxErrorProvider1.SetError(lookUpEditTransactionStatusId, "");


            if (lookUpEditType.EditValue == null)
            {
                dxErrorProvider1.SetError(lookUpEditType, "Podaj typ operacji");
                valid = false;
            }
            else dxErrorProvider1.SetError(lookUpEditType, "");


            return valid;
        }

        /// <summary>
        /// Zapisuje Transakcję
        /// </summary>
        public void SaveData(bool withNotify)
        {
            // If validation fails, nothing is written and the marked fields tell the user what to
            // fix.
            if (ValidateData())
            {
                try
                {
                    _transaction.TransactionRefNumber = textEditRefNumber.Text.Trim();
                    _transaction.TransactionOperationDate = Convert.ToDateTime(dateEditOperationDate.EditValue);
                    _transaction.TransactionBookingDate = Convert.ToDateTime(dateEditBookingDate.EditValue);
                    _transaction.TransactionAmount = Convert.ToDecimal(spinEditAmount.EditValue);
                    _transaction.TransactionBalance = Convert.ToDecimal(spinEditBalance.EditValue);
                    // The ?? "" keeps the stored values non-null even if an editor's Text were
                    // null.
                    _transaction.TransactionPartnerName = textEditPartnerName.Text ?? "";
                    _transaction.TransactionPartnerAccountNo = textEditPartnerAccountNo.Text ?? "";
                    _transaction.TransactionPaymentDetails = textEditPaymentDetails.Text ?? "";
                    // Uses Text, which here equals the type name because the value and display
                    // members match.
                    _transaction.TransactionType = lookUpEditType.Text;
                    _transaction.TransactionDescription = memoEditDescription.Text;
                    _transaction.TransactionGroupId = Convert.ToInt32(lookUpEditGroupId.EditValue);
                    _transaction.TransactionStatusId = Convert.ToInt32(lookUpEditTransactionStatusId.EditValue);
                    _transaction.TransactionNote = memoEditNote.Text;
                    // The hash is computed last because it takes the transaction after every field
                    // above has been copied into it.
                    _transaction.TransactionHash = ITransaction.TransactionBase.GetTransactionHash(_transaction.TransactionAccountId, _transaction);


                    // IsNew is tested before _transaction is replaced, so it still reflects
                    // whether this is an insert.
                    if (IsNew)
                    {
                        _transaction = dorvaRelRepository.Instance.TransactionRep.AddTransaction(_transaction);
                    }
                    else
                    {
                        _transaction = dorvaRelRepository.Instance.TransactionRep.UpdateTransaction(_transaction);
                    }

                    if (withNotify)
                    {
                        // Queues the saved transaction on the account and then sends the queued
                        // notices; the alert reports a count of one for this single save.
                        _account.NotifyTransaction(_transaction, false);
                        _account.SendNotifies();
                        ErrorSink.Instance.ShowAlert("Notyfikacje zostały przekazane do wszystkich aktywnych pluginów.\r\nIlość przekazanych operacji: 1."
                            , "", false, null, null, false);
                    }


                    // A separate try block, so a failed balance update is reported on its own; the
                    // transaction is already saved by this point.
                    try
                    {
                        // Both branches call the same recompute; only the question differs, and No
                        // is the default button in each.
                        if (dorvaRelRepository.Instance.TransactionRep.IsNewestTransactionOnAccount(_transaction.TransactionId))
                        {

                            if (DevExpress.XtraEditors.XtraMessageBox.Show(this, "Czy chcesz zaktualizować saldo na rachunku?",
                            "emSzmal 3",
                            MessageBoxButtons.YesNo,
                            MessageBoxIcon.Question,
                            MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                            {
                                _account.RecomputeBalances(_transaction.TransactionId);
                            }
                        }
                        else
                        {
                            if (DevExpress.XtraEditors.XtraMessageBox.Show(this, "Czy chcesz zaktualizować 'salda po operacji' dla nowszych transakcji oraz saldo na rachunku?",
                            "emSzmal 3",
                            MessageBoxButtons.YesNo,
                            MessageBoxIcon.Question,
                            MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                            {
                                _account.RecomputeBalances(_transaction.TransactionId);
                            }
                        }
                    }
                    catch (Exception exc)
                    {
                        ErrorSink.Instance.ShowError  ("Operacja aktualizacji salda/sald zakończona niepowodzeniem:" + Environment.NewLine + exc.Message);
                    }
                }
                catch (Exception exc)
                {
                    ErrorSink.Instance.ShowError ("Operacja zapisywania została przerwana z powodu błędu:"  + Environment.NewLine + exc.Message);
                }
            }
        }

        #region Event handlers

        /// <summary>
        /// The typed type is only added to the bound list, not saved on its own. It reaches the
        /// database only as text when the transaction is saved. Blank input is left unhandled.
        /// </summary>
        private void lookUpEditType_ProcessNewValue(object sender, DevExpress.XtraEditors.Controls.ProcessNewValueEventArgs e)
        {
            string typeName = e.DisplayValue.ToString().Trim();

            if (!string.IsNullOrEmpty(typeName))
            {
                TransactionType item = new TransactionType
                {
                    TransactionTypeName = typeName
                };

                this.bindingSourceTransactionType.Add(item);
                e.Handled = true;
            }
        }

        /// <summary>
        /// Unlike new types, a new group is written to the repository at once, so it exists even if
        /// the transaction is never saved.
        /// </summary>
        private void lookUpEditGroupId_ProcessNewValue(object sender, DevExpress.XtraEditors.Controls.ProcessNewValueEventArgs e)
        {
            string groupName = e.DisplayValue.ToString().Trim();

            if (!string.IsNullOrEmpty(groupName))
            {
                TransactionGroup item = new TransactionGroup
                {
                    TransactionGroupName = groupName
                };
                dorvaRelRepository.Instance.TransactionRep.AddTransactionGroup(item);
                this.bindingSourceTransactionGroup.Add(item);
                e.Handled = true;
            }
        }

        /// <summary>
        /// Like groups, a typed status is stored right away and then added to the bound list so the
        /// lookup can select it.
        /// </summary>
        private void lookUpEditTransactionStatusId_ProcessNewValue(object sender, DevExpress.XtraEditors.Controls.ProcessNewValueEventArgs e)
        {
            string statusName = e.DisplayValue.ToString().Trim();

            if (!string.IsNullOrEmpty(statusName))
            {
                TransactionStatus item = new TransactionStatus
                {
                    TransactionStatusName = statusName
                };

                dorvaRelRepository.Instance.TransactionRep.AddTransactionStatus(item);
                this.bindingSourceTransactionStatus.Add(item);
                e.Handled = true;
            }
        }

        /// <summary>
        /// Computes the balance from the booking date, even though the variable is named for the
        /// operation date. If the booking date is unchanged, the stored sort order is kept. Moving
        /// it, say from the 3rd to the 5th, passes int.MaxValue, which places the transaction after
        /// others on the new date.
        /// </summary>
        private void checkEditComputeBalance_CheckedChanged(object sender, EventArgs e)
        {
            DateTime operatonDate = Convert.ToDateTime(dateEditBookingDate.EditValue);

            if (checkEditComputeBalance.Checked)
            {
                spinEditBalance.Enabled = false;

                spinEditBalance.EditValue = dorvaRelRepository.Instance.TransactionRep.ComputeBalanceForTransaction(
                    _account.AccountId,
                    _transaction.TransactionId,
                    operatonDate,
                    _transaction.TransactionBookingDate == operatonDate ? _transaction.TransactionSortOrder : int.MaxValue,
                    Convert.ToDecimal(spinEditAmount.EditValue));
            }
            else
            {
                // Unticking re-enables manual entry and resets the balance to zero instead of
                // restoring the earlier value.
                spinEditBalance.Enabled = true;
                spinEditBalance.EditValue = 0.0M;
            }
        }
        #endregion
    }
}
