/*
 * Builds the summary grid for a transaction list, with one row per transaction group and two
 * closing rows. The closing rows total all rows and the selected rows. LoadData reloads the group
 * names from the repository and aggregates the amounts into a dictionary keyed by group id. It
 * then sorts the group rows by name, appends the totals and binds the list to the designer's
 * binding source. Positive amounts count as income, and other amounts count as outgo, which keeps
 * its negative sign.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using dorvaRel.ORM;
using dorvaRel.UI;

namespace dorvaRel
{
    using dorvaRel.ORM.Models.HistoriaOperacji;
    public partial class XtraUserControlTransactionListSummary : MyXtraUserControl
    {
        /// <summary>
        /// Refilled on every LoadData call and used only to look up group names.
        /// </summary>
        List<TransactionGroup> _dictTransactionGroup;
        public XtraUserControlTransactionListSummary()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A null list throws at data.Count. An empty list still produces the two total rows, with
        /// every value at zero.
        /// </summary>
        public void LoadData(List<TransactionList> data)
        {
            _dictTransactionGroup = dorvaRelRepository.Instance.TransactionRep.GetTransactionGroupList();

            Dictionary<int, TransactionListGroupSummary> summary = new Dictionary<int, TransactionListGroupSummary>();
            if (data.Count > 0)
            {
                TransactionListGroupSummary TransactionGroupSummary = null;
                decimal decTransaction = 0.0M;

                foreach (TransactionList row in data)
                {
                    // Rows without a group are skipped here but still counted in the total rows.
                    // So with +100 and -40 in group 1 and +20 ungrouped, group 1 shows 2, 100,
                    // -40, 60, while RAZEM shows 3, 120, -40, 80.
                    if (row.TransactionGroupId.HasValue)
                    {
                        int TransactionGroupId = row.TransactionGroupId.Value;
                        if (!summary.ContainsKey(TransactionGroupId))
                        {
                            // The name is null when the repository has no group with this id.
                            // SingleOrDefault throws if the id appears twice.
                            summary.Add(TransactionGroupId, new TransactionListGroupSummary
                            {
                                TransactionGroupId = TransactionGroupId,
                                TransactionGroupName = _dictTransactionGroup.Where(w => w.TransactionGroupId == TransactionGroupId).Select(s => s.TransactionGroupName).SingleOrDefault(),
                                TransactionCount = 0,
                                IncomeTotal = 0.0M,
                                OutgoTotal = 0.0M,
                                DiffTotal = 0.0M,
                            });
                        }

                        TransactionGroupSummary = summary[TransactionGroupId];
                        TransactionGroupSummary.TransactionCount = TransactionGroupSummary.TransactionCount + 1;
                        decTransaction = row.TransactionAmount;
                        // A zero amount is added to OutgoTotal here, while the total rows count
                        // zero as income. Either way it changes no sum.
                        if (decTransaction > 0.0M)
                        {
                            TransactionGroupSummary.IncomeTotal = TransactionGroupSummary.IncomeTotal + decTransaction;
                        }
                        else
                        {
                            TransactionGroupSummary.OutgoTotal = TransactionGroupSummary.OutgoTotal + decTransaction;
                        }
                        TransactionGroupSummary.DiffTotal = TransactionGroupSummary.DiffTotal + decTransaction;
                    }
                }
            }
            // Dictionary order is not kept. Rows are sorted by name, and null names sort first.
            List<TransactionListGroupSummary> listSummary = summary.ToList().Select(s => s.Value).ToList().OrderBy(o => o.TransactionGroupName).ToList();
            listSummary.Add(new TransactionListGroupSummary
            {
                TransactionGroupName = "RAZEM:",
                TransactionCount = data.Count,
                IncomeTotal = data.Where(w => w.TransactionAmount >= 0.0M).Select(s => s.TransactionAmount).Sum(),
                OutgoTotal = data.Where(w => w.TransactionAmount < 0.0M).Select(s => s.TransactionAmount).Sum(),
                DiffTotal = data.Select(s => s.TransactionAmount).Sum(),
            });
            listSummary.Add(new TransactionListGroupSummary
            {
                TransactionGroupName = "RAZEM ZAZNACZONE:",

                TransactionCount = data.Where(w => w.Selected == true).Count(),
                IncomeTotal = data.Where(w => w.Selected == true).Where(w => w.TransactionAmount >= 0.0M).Select(s => s.TransactionAmount).Sum(),
                OutgoTotal = data.Where(w => w.Selected == true).Where(w => w.TransactionAmount < 0.0M).Select(s => s.TransactionAmount).Sum(),
                DiffTotal = data.Where(w => w.Selected == true).Select(s => s.TransactionAmount).Sum(),
            });

            // Replaces whatever the grid showed before with the new list.
            bindingSourceTransactionListSummary.DataSource = listSummary;
        }
    }
}
