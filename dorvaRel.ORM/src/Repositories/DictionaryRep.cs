/*
 * Maintains three lookup tables: transaction groups, transaction statuses and account groups. Each
 * table gets the same operations. Its list is sorted by name, and an update copies only the name
 * onto the stored row with the same id. A delete looks the row up by id, and an add inserts the
 * passed object. Every method opens and disposes its own context and saves before returning, so no
 * state is shared between calls.
 */
using System.Collections.Generic;
using System.Linq;
using dorvaRel.ORM;

namespace dorvaRel.ORM.Repositories
{
public class DictionaryRep : BaseRepository
    {
        /// <summary>
        /// ToList runs inside the using block because the query cannot run once the context is
        /// disposed.
        /// </summary>
        public List<TransactionGroup> GetTransactionGroupList()
        {
            using (dorvaRelEntities dc = BaseRepository.CreateDbContext())
            {
                return (from refTable in dc.TransactionGroup orderby refTable.transactionGroupName select refTable).ToList();
            }
        }
        #region transactionGroups
        public void UpdateTransactionGroup(TransactionGroup tg)
        {
            using (dorvaRelEntities dc = BaseRepository.CreateDbContext())
            {
                // The passed object supplies only its id and name. A missing row makes this a
                // no-op, and SaveChanges then has nothing to write.
                var tableRef = dc.TransactionGroup.Where(refTable => refTable.transactionGroupId == tg.transactionGroupId).SingleOrDefault();
                if (tableRef != null)
                    tableRef.transactionGroupName = tg.transactionGroupName;

                dc.SaveChanges();
            }
        }
        public void DeleteTransactionGroup(TransactionGroup tg)
        {
            using (dorvaRelEntities dc = BaseRepository.CreateDbContext())
            {
                // The row is looked up by id in this context rather than removing tg, which this
                // new context does not track. If no row matches, nothing is removed.
                var user = dc.TransactionGroup.Where(w => w.transactionGroupId == tg.transactionGroupId).SingleOrDefault();

                if (user != null)
                    dc.TransactionGroup.Remove(user);

                dc.SaveChanges();
            }
        }
        public void AddTransactionGroup(TransactionGroup tg)
        {
            using (dorvaRelEntities dc = BaseRepository.CreateDbContext())
            {
                // The caller's object itself is added and saved, with no check against existing
                // rows.
                dc.TransactionGroup.Add(tg);
                dc.SaveChanges();
            }
        }
        #endregion
        /// <summary>
        /// Materialised inside the using block and ordered by transactionStatusName.
        /// </summary>
        public List<TransactionStatus> GetTransactionStatusList()
        {
            using (dorvaRelEntities dc = BaseRepository.CreateDbContext())
            {
                return (from refTable in dc.TransactionStatus orderby refTable.transactionStatusName select refTable).ToList();
            }
        }

        #region transactionStatuses
        /// <summary>
        /// Copies only transactionStatusName; an unknown id leaves the table unchanged.
        /// </summary>
        public void UpdateTransactionStatus(TransactionStatus ts)
        {
            using (dorvaRelEntities dc = BaseRepository.CreateDbContext())
            {
                var tableRef = dc.TransactionStatus.Where(refTable => refTable.transactionStatusId == ts.transactionStatusId).SingleOrDefault();
                if (tableRef != null)
                    tableRef.transactionStatusName = ts.transactionStatusName;

                dc.SaveChanges();
            }
        }
        /// <summary>
        /// Removes the stored row found by id; an unknown id deletes nothing.
        /// </summary>
        public void DeleteTransactionStatus(TransactionStatus ts)
        {
            using (dorvaRelEntities dc = BaseRepository.CreateDbContext())
            {
                var user = dc.TransactionStatus.Where(w => w.transactionStatusId == ts.transactionStatusId).SingleOrDefault();

                if (user != null)
                    dc.TransactionStatus.Remove(user);

                dc.SaveChanges();
            }
        }
        /// <summary>
        /// Inserts ts as passed, with no duplicate check.
        /// </summary>
        public void AddTransactionStatus(TransactionStatus ts)
        {
            using (dorvaRelEntities dc = BaseRepository.CreateDbContext())
            {
                dc.TransactionStatus.Add(ts);
                dc.SaveChanges();
            }
        }
        #endregion
        /// <summary>
        /// Account groups, sorted by accountGroupName.
        /// </summary>
        public List<AccountGroup> GetAccountGroupList()
        {
            using (dorvaRelEntities dc = BaseRepository.CreateDbContext())
            {
                return (from refTable in dc.AccountGroup orderby refTable.accountGroupName select refTable).ToList();
            }
        }
        #region accountGroups
        /// <summary>
        /// Only accountGroupName is copied from ag onto the stored row.
        /// </summary>
        public void UpdateAccountGroup(AccountGroup ag)
        {
            using (dorvaRelEntities dc = BaseRepository.CreateDbContext())
            {
                var tableRef = dc.AccountGroup.Where(refTable => refTable.accountGroupId == ag.accountGroupId).SingleOrDefault();
                if (tableRef != null)
                    tableRef.accountGroupName = ag.accountGroupName;

                dc.SaveChanges();
            }
        }
        /// <summary>
        /// Deletes through a fresh lookup by id; a missing row is skipped.
        /// </summary>
        public void DeleteAccountGroup(AccountGroup ag)
        {
            using (dorvaRelEntities dc = BaseRepository.CreateDbContext())
            {
                var user = dc.AccountGroup.Where(w => w.accountGroupId == ag.accountGroupId).SingleOrDefault();

                if (user != null)
                    dc.AccountGroup.Remove(user);

                dc.SaveChanges();
            }
        }
        /// <summary>
        /// Adds ag as given and saves at once.
        /// </summary>
        public void AddAccountGroup(AccountGroup ag)
        {
            using (dorvaRelEntities dc = BaseRepository.CreateDbContext())
            {
                dc.AccountGroup.Add(ag);
                dc.SaveChanges();
            }
        }
        #endregion
    }
}
