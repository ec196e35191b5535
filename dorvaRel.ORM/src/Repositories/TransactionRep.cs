/*
 * Reads and writes bank-account transactions and their lookup data (groups, statuses, saved
 * filters and plugin export history) through an Entity Framework context, mapping the lowercase
 * database entities to and from the service models. Each method opens its own short-lived context
 * from CreateDbContext, so calls between methods never share tracked entities and each save
 * commits on its own. Rows of one account are ordered by booking date, then sort order. New sort
 * orders are appended to the end of a day, and stored balances are running totals along that
 * order. The newest-row, delete-after and balance methods all compare on that pair. Group and
 * status names are turned into ids by looking them up and creating them when missing.
 */
namespace dorvaRel.ORM.Repositories
{
    using dorvaRel.Configuration;
    using dorvaRel.ORM.Helpers;
    using dorvaRel.ORM.Models.HistoriaOperacji;
    using dorvaRel.Services;
    using ITransaction;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Common;
    using System.Data.Entity;
    using System.Data.SqlClient;
    using System.Linq;

    /// <summary>
    /// Repository over the transaction tables. ConnectionString, CommandTimeout, DefaultDBSchema
    /// and the context factory all come from BaseRepository.
    /// </summary>
    public class TransactionRep : BaseRepository
    {
        /// <summary>
        /// Returns the full service model for one row, or null when no row has the id. Several
        /// methods here save through their own context and then call this to hand back a freshly
        /// projected copy.
        /// </summary>
        public Transaction GetTransactionById(int transactionId)
        {
            using (dorvaRelEntities dc = CreateDbContext(false))
            {
                // The projection runs in SQL. A null partner name, account number or payment
                // details becomes an empty string, while the group and status names stay null when
                // the row has no group or status.
                Transaction t = dc.Transaction
                                .Where(w => w.transactionId == transactionId)
                                .Select(s => new Transaction {
                                    TransactionAccountId = s.transactionAccountId,
                                    TransactionAmount = s.transactionAmount,
                                    TransactionBalance = s.transactionBalance,
                                    TransactionBookingDate = s.transactionBookingDate,
                                    TransactionBookingDateOrder = s.transactionBookingDateOrder,
                                    TransactionDescription = s.transactionDescription,
                                    TransactionPartnerName = s.transactionPartnerName ?? "",
                                    TransactionPartnerAccountNo = s.transactionPartnerAccountNo ?? "",
                                    TransactionPaymentDetails = s.transactionPaymentDetails ?? "",
                                    TransactionGroupId = s.transactionGroupId,
                                    TransactionGroupName = s.TransactionGroup == null ? null : s.TransactionGroup.transactionGroupName,
                                    TransactionHash = s.transactionHash,
                                    TransactionId = s.transactionId,
                                    TransactionNote = s.transactionNote,
                                    TransactionOperationDate = s.transactionOperationDate,
                                    TransactionRefNumber = s.transactionRefNumber,
                                    TransactionStatusId = s.transactionStatusId,
                                    TransactionStatusName = s.TransactionStatus == null ? null : s.TransactionStatus.transactionStatusName,
                                    TransactionSortOrder = s.transactionSortOrder,
                                    TransactionType = s.transactionType,
                                    TimeStamp = s.timeStamp
                                }).SingleOrDefault();
                return t;
            }
        }

        /// <summary>
        /// Lighter lookup that fills only the account, amount, balance and the two booking-date
        /// fields; every other property keeps its default. Returns null when the id is missing.
        /// </summary>
        public TransactionDetails GetTransactionDetailsById(int transactionId)
        {
            using (dorvaRelEntities dc = CreateDbContext(false))
            {
                TransactionDetails t = dc.Transaction
                                .Where(w => w.transactionId == transactionId)
                                .Select(s => new TransactionDetails
                                {
                                    TransactionAccountId = s.transactionAccountId,
                                    TransactionAmount = s.transactionAmount,
                                    TransactionBalance = s.transactionBalance,
                                    TransactionBookingDate = s.transactionBookingDate,
                                    TransactionBookingDateOrder = s.transactionBookingDateOrder
                                }).SingleOrDefault();
                return t;
            }
        }

        /// <summary>
        /// Contains on the array becomes a SQL IN list. Ids with no row are simply absent, repeated
        /// ids do not repeat rows, and an empty array yields an empty list. The result order is
        /// whatever the database returns.
        /// </summary>
        public List<Transaction> GetTransactionsByIds(int[] transactionIds)
        {
            using (dorvaRelEntities dc = CreateDbContext(false))
            {
                // Same projection as GetTransactionById, including the empty-string defaults for
                // the partner fields.
                List<Transaction> tList = dc.Transaction
                                .Where(w => transactionIds.Contains(w.transactionId))
                                .Select(s => new Transaction
                                {
                                    TransactionAccountId = s.transactionAccountId,
                                    TransactionAmount = s.transactionAmount,
                                    TransactionBalance = s.transactionBalance,
                                    TransactionBookingDate = s.transactionBookingDate,
                                    TransactionBookingDateOrder = s.transactionBookingDateOrder,
                                    TransactionDescription = s.transactionDescription,
                                    TransactionPartnerName = s.transactionPartnerName ?? "",
                                    TransactionPartnerAccountNo = s.transactionPartnerAccountNo ?? "",
                                    TransactionPaymentDetails = s.transactionPaymentDetails ?? "",
                                    TransactionGroupId = s.transactionGroupId,
                                    TransactionGroupName = s.TransactionGroup == null ? null : s.TransactionGroup.transactionGroupName,
                                    TransactionHash = s.transactionHash,
                                    TransactionId = s.transactionId,
                                    TransactionNote = s.transactionNote,
                                    TransactionOperationDate = s.transactionOperationDate,
                                    TransactionRefNumber = s.transactionRefNumber,
                                    TransactionStatusId = s.transactionStatusId,
                                    TransactionStatusName = s.TransactionStatus == null ? null : s.TransactionStatus.transactionStatusName,
                                    TransactionSortOrder = s.transactionSortOrder,
                                    TransactionType = s.transactionType,
                                    TimeStamp = s.timeStamp
                                }).ToList();
                return tList;
            }
        }

        /// <summary>
        /// Removes one row. A missing id returns silently rather than raising an error.
        /// </summary>
        public void DeleteTransactionById(int transactionId)
        {
            using (dorvaRelEntities dc = CreateDbContext(false))
            {
                var t = dc.Transaction
                    .Where(w => w.transactionId == transactionId)
                    .SingleOrDefault();
                // Checked before Remove, which needs a tracked entity.
                if (t == null)
                    return;
                dc.Transaction.Remove(t);
                dc.SaveChanges();
            }
        }

        /// <summary>
        /// Loads every matching entity into the context and marks each one deleted, ignoring ids
        /// that have no row. On SaveChanges, Entity Framework sends a separate delete for each row.
        /// </summary>
        public void DeleteTransactionsByIds(int[] ids)
        {
            using (dorvaRelEntities dc = CreateDbContext(false))
            {
                var t = dc.Transaction
                    .Where(w => ids.Contains(w.transactionId));
                dc.Transaction.RemoveRange(t);
                dc.SaveChanges();
            }
        }

        /// <summary>
        /// Deletes in one statement without loading entities, so nothing is tracked and the
        /// context's change detection is not involved.
        /// </summary>
        public void DeleteTransactionsByIdsNative(int[] ids)
        {
            using (dorvaRelEntities dc = CreateDbContext(false))
            {
                // The ids are joined with commas into the IN list, so {4, 7} gives IN (4, 7). The
                // table is qualified with the schema from DefaultDBSchema.
                string sql = "DELETE FROM [" + DefaultDBSchema + "].[Transaction] WHERE transactionId IN (" + String.Join(", ", ids) + ")";
                dc.Database.ExecuteSqlCommand(sql);
            }
        }

        /// <summary>
        /// Overwrites the stored row with the caller's values and returns a fresh read. Single
        /// throws when the id has no row. Booking-date order, creation time and timestamp are not
        /// copied from the input.
        /// </summary>
        public Transaction UpdateTransaction(Transaction t)
        {
            using (dorvaRelEntities dc = CreateDbContext(false))
            {
                var tr = dc.Transaction
                        .Where(w => w.transactionId == t.TransactionId)
                        .Single();
                // Captured before the booking date is overwritten, because the old value decides
                // whether the row moves to another day.
                bool bookingDateChanged = tr.transactionBookingDate != t.TransactionBookingDate;
                tr.transactionAccountId = t.TransactionAccountId;
                tr.transactionAmount = t.TransactionAmount;
                tr.transactionBalance = t.TransactionBalance;
                tr.transactionBookingDate = t.TransactionBookingDate;
                tr.transactionDescription = t.TransactionDescription;
                tr.transactionPartnerName = t.TransactionPartnerName;
                tr.transactionPartnerAccountNo = t.TransactionPartnerAccountNo;
                tr.transactionPaymentDetails = t.TransactionPaymentDetails;
                tr.transactionGroupId = t.TransactionGroupId;
                tr.transactionHash = t.TransactionHash;
                tr.transactionNote = t.TransactionNote;
                tr.transactionOperationDate = t.TransactionOperationDate;
                tr.transactionRefNumber = t.TransactionRefNumber;
                // A row moved to a new day goes after that day's existing rows: if the new day
                // holds sort orders 1 and 2, it gets 3. The query runs in a separate context
                // against saved data, where this row is still on its old day, so it is not
                // counted. An unchanged date keeps the current sort order.
                if (bookingDateChanged)
                    tr.transactionSortOrder = GetNextSortOrderValueOnBookingDate(t.TransactionAccountId, t.TransactionBookingDate);
                tr.transactionStatusId = t.TransactionStatusId;
                tr.transactionType = t.TransactionType;
                // Local time is stored.
                tr.modifiedOn = DateTime.Now;
                // The balances of this row and the rows after it are not recalculated here;
                // RecomputeBalances does that.
                dc.SaveChanges();
                // Re-read through GetTransactionById so the result carries the group and status
                // names.
                return GetTransactionById(t.TransactionId);
            }
        }

        /// <summary>
        /// Inserts a new row placed last on its booking day for the account. Booking-date order is
        /// not assigned here, so the entity keeps its default.
        /// </summary>
        public Transaction AddTransaction(Transaction t)
        {
            using (dorvaRelEntities dc = CreateDbContext(false))
            {
                // The sort order is computed rather than taken from t. If sort orders 1 to 4
                // already exist on that account and day, the new row gets 5; on an empty day it
                // gets 1.
                var tr = new ORM.Transaction
                {
                    transactionAccountId = t.TransactionAccountId,
                    transactionAmount = t.TransactionAmount,
                    transactionBalance = t.TransactionBalance,
                    transactionBookingDate = t.TransactionBookingDate,
                    transactionDescription = t.TransactionDescription,
                    transactionPartnerName = t.TransactionPartnerName,
                    transactionPartnerAccountNo = t.TransactionPartnerAccountNo,
                    transactionPaymentDetails = t.TransactionPaymentDetails,
                    transactionGroupId = t.TransactionGroupId,
                    transactionHash = t.TransactionHash,
                    transactionNote = t.TransactionNote,
                    transactionOperationDate = t.TransactionOperationDate,
                    transactionRefNumber = t.TransactionRefNumber,
                    transactionSortOrder = GetNextSortOrderValueOnBookingDate(t.TransactionAccountId, t.TransactionBookingDate),
                    transactionStatusId = t.TransactionStatusId,
                    transactionType = t.TransactionType,
                    createdOn = DateTime.Now,
                    modifiedOn = DateTime.Now
                };
                dc.Transaction.Add(tr);
                dc.SaveChanges();
                // After SaveChanges the entity's key is read back, and the row is re-queried
                // through the standard projection.
                return GetTransactionById(tr.transactionId);
            }
        }

        /// <summary>
        /// Deletes every row of the account that lies strictly after the given position in (booking
        /// date, sort order) order. With bookingDate D and sortOrder 3, rows on D with sort order 4
        /// or higher and all rows on later days are removed. Rows on D with sort order 3 or lower,
        /// and rows on earlier days, stay.
        /// </summary>
        public void DeleteNewerTransactionsThan(int accountId, DateTime bookingDate, int sortOrder)
        {
            using (dorvaRelEntities dc = CreateDbContext(false))
            {
                var tr = dc.Transaction
                            .Where(w => w.transactionAccountId == accountId &&
                                        (w.transactionBookingDate > bookingDate ||
                                            (w.transactionBookingDate == bookingDate && w.transactionSortOrder > sortOrder)));
                dc.Transaction.RemoveRange(tr);
                dc.SaveChanges();
            }
        }

        /// <summary>
        /// Turns the group and status names into ids, creating any group or status that does not
        /// exist yet, and then inserts through the TransactionBase overload. The resolved ids are
        /// written back into tBase. A null name leaves whatever id the caller had already set.
        /// </summary>
        public Transaction ImportTransaction(TransactionBase tBase)
        {
            // Each lookup runs and saves in its own context. A newly created group or status
            // therefore stays committed even if the later insert fails.
            if (tBase.TransactionGroupName != null)
                tBase.TransactionGroupId = GetTransactionGroupIdForGroupName(tBase.TransactionGroupName ?? "");
            if (tBase.TransactionStatusName != null)
                tBase.TransactionStatusId = GetTransactionStatusIdForStatusName(tBase.TransactionStatusName ?? "");
            return AddTransaction(tBase);
        }

        /// <summary>
        /// Inserts a row using the sort order and booking-date order as supplied, whereas the
        /// Transaction overload computes the sort order. Description, partner name, partner account
        /// number, payment details, reference number and type must be non-null, because their
        /// Length is read. The note may be null and is then stored as an empty string.
        /// </summary>
        public Transaction AddTransaction(TransactionBase tBase)
        {
            using (dorvaRelEntities dc = CreateDbContext(false))
            {
                // Strings are cut to fixed maximum lengths before saving: the description to 2500
                // characters, the partner account number to 56, and the other text fields to 250.
                // A 300-character partner name is stored as its first 250 characters.
                var tr = new ORM.Transaction
                {
                    transactionAccountId = tBase.TransactionAccountId,
                    transactionAmount = tBase.TransactionAmount,
                    transactionBalance = tBase.TransactionBalance,
                    transactionBookingDate = tBase.TransactionBookingDate,
                    transactionBookingDateOrder = tBase.TransactionBookingDateOrder,
                    transactionDescription = tBase.TransactionDescription.Length > 2500 ? tBase.TransactionDescription.Substring(0, 2500) : tBase.TransactionDescription,
                    transactionPartnerName = tBase.TransactionPartnerName.Length > 250 ? tBase.TransactionPartnerName.Substring(0, 250) : tBase.TransactionPartnerName,
                    transactionPartnerAccountNo = tBase.TransactionPartnerAccountNo.Length > 56 ? tBase.TransactionPartnerAccountNo.Substring(0, 56) : tBase.TransactionPartnerAccountNo,
                    transactionPaymentDetails = tBase.TransactionPaymentDetails.Length > 250 ? tBase.TransactionPaymentDetails.Substring(0, 250) : tBase.TransactionPaymentDetails,
                    transactionGroupId = tBase.TransactionGroupId,
                    transactionHash = tBase.TransactionHash,
                    transactionId = tBase.TransactionId,
                    transactionNote = tBase.TransactionNote ?? "",
                    transactionOperationDate = tBase.TransactionOperationDate,
                    transactionRefNumber = tBase.TransactionRefNumber.Length > 250 ? tBase.TransactionRefNumber.Substring(0, 250) : tBase.TransactionRefNumber,
                    transactionSortOrder = tBase.TransactionSortOrder,
                    transactionStatusId = tBase.TransactionStatusId,
                    transactionType = tBase.TransactionType.Length > 250 ? tBase.TransactionType.Substring(0, 250) : tBase.TransactionType,
                    createdOn = DateTime.Now,
                    modifiedOn = DateTime.Now
                };
                dc.Transaction.Add(tr);
                dc.SaveChanges();
                // Re-read after saving so the returned model includes the group and status names.
                return GetTransactionById(tr.transactionId);
            }
        }

        /// <summary>
        /// Counts all rows of the account, whatever their dates.
        /// </summary>
        public int GetTransactionsCount(int accountId)
        {
            using (dorvaRelEntities dc = CreateDbContext(false))
            {
                int i = dc.Transaction
                        .Where(w => w.transactionAccountId == accountId)
                        .Count();
                return i;
            }
        }

        /// <summary>
        /// Returns the latest operation date on the account, as distinct from the booking date that
        /// orders rows elsewhere.
        /// </summary>
        public DateTime? GetLatestTransactionOperationDate(int accountId)
        {
            using (dorvaRelEntities dc = CreateDbContext(false))
            {
                // Casting to a nullable date makes Max return null for an account with no rows
                // instead of throwing.
                DateTime? t = dc.Transaction
                            .Where(w => w.transactionAccountId == accountId)
                            .Max(s => (DateTime?)s.transactionOperationDate);
                return t;
            }
        }

        /// <summary>
        /// Finds the last row by booking date and then sort order, and returns it through
        /// GetTransactionById. Returns null when the account has no rows.
        /// </summary>
        public Transaction GetLatestTransaction(int accountId)
        {
            DateTime? maxDate = null;
            ORM.Transaction retVal = null;
            using (dorvaRelEntities dc = CreateDbContext(false))
            {
                // Step one finds the latest booking date, which is null when the account is empty.
                maxDate = dc.Transaction
                            .Where(w => w.transactionAccountId == accountId)
                            .Max(s => (DateTime?)s.transactionBookingDate);
                if (maxDate != null)
                {
                    // Step two finds the highest sort order on that day. The day is known to have
                    // rows, so the non-nullable Max always has values to aggregate.
                    var maxSortOrder = dc.Transaction
                                .Where(w => w.transactionAccountId == accountId && w.transactionBookingDate == maxDate)
                                .Max(s => s.transactionSortOrder);
                    // If two rows share both the date and the sort order, FirstOrDefault picks one
                    // of them.
                    retVal = dc.Transaction
                            .Where(w => w.transactionAccountId == accountId && w.transactionBookingDate == maxDate && w.transactionSortOrder == maxSortOrder)
                            .FirstOrDefault();
                }
            }
            // Runs after the context is disposed and reads only the captured key. When no row was
            // found it looks up -1, which comes back null as long as no row carries that id.
            return GetTransactionById(retVal == null ? -1 : retVal.transactionId);
        }

        /// <summary>
        /// Same search as GetLatestTransaction, restricted to booking dates from dateSince to
        /// dateTo, with both ends inclusive.
        /// </summary>
        public Transaction GetLatestTransactionInPeriod(int accountId, DateTime dateSince, DateTime dateTo)
        {
            DateTime? maxDate = null;
            ORM.Transaction retVal = null;
            // DateTime.MinValue and DateTime.MaxValue lie outside the SQL Server datetime range
            // (years 1753 to 9999). Open-ended bounds are therefore clamped to the SqlDateTime
            // limits before they reach the query.
            if (dateSince == DateTime.MinValue)
                dateSince = System.Data.SqlTypes.SqlDateTime.MinValue.Value;
            if (dateTo == DateTime.MaxValue)
                dateTo = System.Data.SqlTypes.SqlDateTime.MaxValue.Value;
            using (dorvaRelEntities dc = CreateDbContext(false))
            {
                maxDate = dc.Transaction
                            .Where(w => w.transactionAccountId == accountId && w.transactionBookingDate >= dateSince && w.transactionBookingDate <= dateTo)
                            .Max(s => (DateTime?)s.transactionBookingDate);
                if (maxDate != null)
                {
                    // This query has no period filter, but maxDate already lies inside the period,
                    // so the day it examines is the same.
                    var maxSortOrder = dc.Transaction
                                .Where(w => w.transactionAccountId == accountId && w.transactionBookingDate == maxDate)
                                .Max(s => s.transactionSortOrder);
                    retVal = dc.Transaction
                            .Where(w => w.transactionAccountId == accountId && w.transactionBookingDate == maxDate && w.transactionSortOrder == maxSortOrder)
                            .FirstOrDefault();
                }
            }
            // Returns null in the same way as GetLatestTransaction when the period holds no rows.
            return GetTransactionById(retVal == null ? -1 : retVal.transactionId);
        }

        /// <summary>
        /// Returns true when no other row of the same account comes later in (booking date, sort
        /// order) order, so rows on the same date are told apart by sort order. An id with no row
        /// throws instead of returning false.
        /// </summary>
        public bool IsNewestTransactionOnAccount(int transactionId)
        {
            using (dorvaRelEntities dc = CreateDbContext(false))
            {
                var t = dc.Transaction
                        .Where(w => w.transactionId == transactionId)
                        .SingleOrDefault();
                if (t == null)
                    throw new Exception("Podana transakcja nie istnieje.");
                // Any row on a later day, or on the same day with a higher sort order, means this
                // row is not the newest.
                bool b = dc.Transaction
                        .Where(w => w.transactionAccountId == t.transactionAccountId &&
                                    (w.transactionBookingDate > t.transactionBookingDate ||
                                    (w.transactionBookingDate == t.transactionBookingDate && w.transactionSortOrder > t.transactionSortOrder)))
                            .Any();
                return !b;
            }
        }

        /// <summary>
        /// Gives the sort order a new row needs to sit last on its booking day: the highest
        /// existing value plus one, or 1 when the account has no row on that day. Sort orders 1, 2
        /// and 5 yield 6. The date match is exact, so the time part of bookingDate must equal the
        /// stored one.
        /// </summary>
        public int GetNextSortOrderValueOnBookingDate(int accountId, DateTime bookingDate)
        {
            int nextSortOrderValue = 1;
            using (dorvaRelEntities dc = CreateDbContext(false))
            {
                // The nullable cast lets Max return null on an empty day instead of throwing.
                var maxSortOrderValue = dc.Transaction
                        .Where(w => w.transactionAccountId == accountId && w.transactionBookingDate == bookingDate)
                        .Max(s => (int?)s.transactionSortOrder);
                if (maxSortOrderValue != null)
                    nextSortOrderValue = maxSortOrderValue.Value + 1;
            }
            return nextSortOrderValue;
        }

        /// <summary>
        /// Applies the same rule to transactionBookingDateOrder: the highest value on that account
        /// and day plus one, or 1 if the day is empty.
        /// </summary>
        public int GetNextBookingDateOrderValueOnBookingDate(int accountId, DateTime bookingDate)
        {
            int nextBookingDateOrderValue = 1;
            using (dorvaRelEntities dc = CreateDbContext(false))
            {
                var maxSortOrderValue = dc.Transaction
                        .Where(w => w.transactionAccountId == accountId && w.transactionBookingDate == bookingDate)
                        .Max(s => (int?)s.transactionBookingDateOrder);
                if (maxSortOrderValue != null)
                    nextBookingDateOrderValue = (int)maxSortOrderValue + 1;
            }
            return nextBookingDateOrderValue;
        }

        /// <summary>
        /// Rewrites the running balances of every row after the given transaction and sets the
        /// account balance to the last of them. The caller passes the account timestamp it read
        /// earlier. If it no longer matches, the account has changed since then, and an
        /// ApplicationException is thrown before anything is written.
        /// </summary>
        public void RecomputeBalances(int accountId, byte[] accountTimeStamp, int transactionId)
        {
            using (dorvaRelEntities dc = CreateDbContext(false))
            {
                var a = dc.Account
                    .Where(w => w.accountId == accountId)
                    .SingleOrDefault();
                // A missing account, like a missing starting transaction below, makes the method
                // return without changes.
                if (a == null)
                    return;
                // Compares the row-version bytes element by element.
                if (!a.timeStamp.SequenceEqual(accountTimeStamp))
                    throw new ApplicationException("Rachunek bankowy został zmodyfikowany przez innego użytkownika.");
                var tStarting = dc.Transaction
                    .Where(w => w.transactionId == transactionId)
                    .SingleOrDefault();
                if (tStarting == null)
                    return;
                // The starting row's stored balance is used as the base as it stands; only the
                // rows after it are changed.
                decimal startingBalance = tStarting.transactionBalance;
                // Selects the rows strictly after the start in (booking date, sort order) order.
                // They are loaded sorted, so the running total follows the same order the rest of
                // the file uses.
                var main = dc.Transaction
                    .Where(t => t.transactionAccountId == accountId &&
                                (t.transactionBookingDate > tStarting.transactionBookingDate ||
                                (t.transactionBookingDate == tStarting.transactionBookingDate && t.transactionSortOrder > tStarting.transactionSortOrder)))
                    .OrderBy(t => t.transactionBookingDate)
                    .ThenBy(t => t.transactionSortOrder)
                    .ToList();
                // Each balance is the previous one plus the row's amount. From a starting balance
                // of 100, amounts of -30 and +50 give 70 and then 120.
                foreach (var tech in main)
                {
                    tech.transactionBalance = startingBalance + tech.transactionAmount;
                    startingBalance = tech.transactionBalance;
                }
                // The old account balance is kept as the previous balance. If no rows follow the
                // start, the account balance becomes the starting row's balance. All row and
                // account changes are written together by a single SaveChanges.
                a.accountPrevBalance = a.accountBalance;
                a.accountBalance = startingBalance;
                dc.SaveChanges();
            }
        }

        /// <summary>
        /// Checks whether the caller's timestamp still matches the stored row. A row that no longer
        /// exists counts as up to date, so a deleted row is not reported as a conflict.
        /// </summary>
        public bool IsTransactionUpToDate(int transactionId, byte[] timeStamp)
        {
            using (dorvaRelEntities dc = CreateDbContext(false))
            {
                bool b = dc.Transaction
                    .Where(w => w.transactionId == transactionId)
                    .Any();
                if (!b)
                    return true;
                // The byte-array comparison is translated into a SQL equality test on the
                // timestamp column.
                b = dc.Transaction
                    .Where(w => w.transactionId == transactionId && w.timeStamp == timeStamp)
                    .Any();
                return b;
            }
        }

        /// <summary>
        /// The three overloads look for an existing row on the same account and booking date, each
        /// matching on a different extra key; this one matches the stored hash. True means no such
        /// row was found.
        /// </summary>
        public bool IsTransactionUnique(int transactionAccountId, DateTime transactionBookingDate, string transactionHash)
        {
            using (dorvaRelEntities dc = CreateDbContext(false))
            {
                var areTransactionDuplicate =
                    dc.Transaction
                        .Where(w =>
                            w.transactionAccountId == transactionAccountId &&
                            w.transactionBookingDate == transactionBookingDate &&
                            w.transactionHash == transactionHash)
                        .Any();
                return !areTransactionDuplicate;
            }
        }

        /// <summary>
        /// A row counts as a duplicate when its reference number and amount both match on the same
        /// account and day.
        /// </summary>
        public bool IsTransactionUnique(int transactionAccountId, DateTime transactionBookingDate, string transactionRefNumber, decimal transactionAmount)
        {
            using (dorvaRelEntities dc = CreateDbContext(false))
            {
                var areTransactionDuplicate =
                    dc.Transaction
                        .Where(w =>
                            w.transactionAccountId == transactionAccountId &&
                            w.transactionBookingDate == transactionBookingDate &&
                            w.transactionRefNumber == transactionRefNumber &&
                            w.transactionAmount == transactionAmount)
                        .Any();
                return !areTransactionDuplicate;
            }
        }

        /// <summary>
        /// A row counts as a duplicate when its position within the booking day and its amount both
        /// match.
        /// </summary>
        public bool IsTransactionUnique(int transactionAccountId, DateTime transactionBookingDate, int transactionBookingDateOrder, decimal transactionAmount)
        {
            using (dorvaRelEntities dc = CreateDbContext(false))
            {
                var areTransactionDuplicate =
                    dc.Transaction
                        .Where(w =>
                            w.transactionAccountId == transactionAccountId &&
                            w.transactionBookingDate == transactionBookingDate &&
                            w.transactionBookingDateOrder == transactionBookingDateOrder &&
                            w.transactionAmount == transactionAmount)
                        .Any();
                return !areTransactionDuplicate;
            }
        }

        /// <summary>
        /// For each booking date between minDate and maxDate inclusive, returns the highest sort
        /// order used on that account. Days with no rows are left out of the list rather than
        /// listed with zero, and the list order is not fixed.
        /// </summary>
        public List<MaxSortOrderValuesByBookingDates> GetMaxSortOrderValuesByBookingDates(int accountId, DateTime minDate, DateTime maxDate)
        {
            using (dorvaRelEntities dc = CreateDbContext(false))
            {
                var qry =
                    dc.Transaction
                        .Where(t =>
                            t.transactionAccountId == accountId &&
                            t.transactionBookingDate >= minDate &&
                            t.transactionBookingDate <= maxDate)
                        .GroupBy(t => t.transactionBookingDate)
                        .Select(tByBookingDate => new MaxSortOrderValuesByBookingDates
                        {
                            TransactionBookingDate = tByBookingDate.Key,
                            MaxSortOrderValue = tByBookingDate.Max(m => m.transactionSortOrder)
                        })
                        .ToList();
                return qry;
            }
        }

        /// <summary>
        /// Sets only the fields whose argument is non-empty. A null or empty argument leaves the
        /// stored value unchanged, so this method cannot clear a note, group or status. A missing
        /// transaction is ignored.
        /// </summary>
        public void UpdateTransactionGroupAndStatusAndNote(int transactionId, string transactionGroupName = null, string transactionStatusName = null, string transactionNote = null)
        {
            using (dorvaRelEntities dc = CreateDbContext(false))
            {
                var tr =
                    dc.Transaction
                        .Where(t => t.transactionId == transactionId)
                        .SingleOrDefault();
                if (tr != null)
                {
                    if (!string.IsNullOrEmpty(transactionNote))
                        tr.transactionNote = transactionNote;
                    // The name lookup runs in its own context and may insert and save a new group
                    // before this context saves.
                    if (!string.IsNullOrEmpty(transactionGroupName))
                        tr.transactionGroupId = GetTransactionGroupIdForGroupName(transactionGroupName);
                    if (!string.IsNullOrEmpty(transactionStatusName))
                        tr.transactionStatusId = GetTransactionStatusIdForStatusName(transactionStatusName);
                    dc.SaveChanges();
                }
            }
        }

        /// <summary>
        /// Returns the id of the group with exactly this name, creating the group when none exists,
        /// so in practice the result always has a value. Matching follows the database's string
        /// comparison, and when several groups share the name FirstOrDefault takes one of them. The
        /// name must not be null, because ToString is called on it when inserting.
        /// </summary>
        public int? GetTransactionGroupIdForGroupName(string transactionGroupName)
        {
            int? groupId = null;
            using (dorvaRelEntities dc = CreateDbContext(false))
            {
                // Projecting to int? makes FirstOrDefault yield null rather than 0 when no group
                // matches.
                groupId = (from tg in dc.TransactionGroup
                              where tg.transactionGroupName == transactionGroupName
                              select (int?)tg.transactionGroupId)
                             .FirstOrDefault();
                if (!groupId.HasValue)
                {
                    var tg = new ORM.TransactionGroup();
                    tg.transactionGroupName = transactionGroupName.ToString();
                    dc.TransactionGroup.Add(tg);
                    dc.SaveChanges();
                    // After SaveChanges, the new row's generated id is available on the entity.
                    groupId = tg.transactionGroupId;
                }
            }
            return groupId;
        }

        /// <summary>
        /// Looks up a status by name and creates it when missing, following the same rules as the
        /// group lookup above.
        /// </summary>
        public int? GetTransactionStatusIdForStatusName(string transactionStatusName)
        {
            int? statusId = null;
            using (dorvaRelEntities dc = CreateDbContext(false))
            {
                statusId = (from tg in dc.TransactionStatus
                           where tg.transactionStatusName == transactionStatusName
                           select (int?)tg.transactionStatusId)
                             .FirstOrDefault();
                if (!statusId.HasValue)
                {
                    var tg = new ORM.TransactionStatus();
                    tg.transactionStatusName = transactionStatusName.ToString();
                    dc.TransactionStatus.Add(tg);
                    dc.SaveChanges();
                    statusId = tg.transactionStatusId;
                }
            }
            return statusId;
        }

        /// <summary>
        /// Types have no table of their own: the list is the distinct transactionType values found
        /// on transactions, sorted by name. A type therefore appears only while some row uses it.
        /// </summary>
        public List<TransactionType> GetTransactionTypeList()
        {
            using (dorvaRelEntities dc = CreateDbContext(false))
            {
                var operationTypes = dc.Transaction
                        .Select(s => s.transactionType)
                        .Distinct()
                        .Select(s => new TransactionType { TransactionTypeName = s })
                        .OrderBy(o => o.TransactionTypeName)
                        .ToList();
                return operationTypes;
            }
        }

        /// <summary>
        /// Lists all groups ordered by name, including groups that no transaction uses.
        /// </summary>
        public List<TransactionGroup> GetTransactionGroupList()
        {
            using (dorvaRelEntities dc = CreateDbContext(false))
            {
                var list = dc.TransactionGroup
                        .OrderBy(o => o.transactionGroupName)
                        .Select(s => new TransactionGroup
                        {
                            TransactionGroupId = s.transactionGroupId,
                            TransactionGroupName = s.transactionGroupName,
                        })
                        .ToList();
                return list;
            }
        }

        /// <summary>
        /// Lists all statuses ordered by name, whether or not any transaction uses them.
        /// </summary>
        public List<TransactionStatus> GetTransactionStatusList()
        {
            using (dorvaRelEntities dc = CreateDbContext(false))
            {
                var list = dc.TransactionStatus
                        .OrderBy(o => o.transactionStatusName)
                        .Select(s => new TransactionStatus
                        {
                            TransactionStatusId = s.transactionStatusId,
                            TransactionStatusName = s.transactionStatusName,
                        })
                        .ToList();
                return list;
            }
        }

        /// <summary>
        /// Returns null when no filter has the id.
        /// </summary>
        public TransactionFilter GetTransactionFilterById(int transactionFilterId)
        {
            using (dorvaRelEntities dc = CreateDbContext(false))
            {
                var tf =
                    dc.TransactionFilter
                    .Where(w => w.transactionFilterId == transactionFilterId)
                    .Select(s => new TransactionFilter
                    {
                        SecurityUserId = s.securityUserId,
                        TransactionFilterEmbeded = s.transactionFilterEmbeded,
                        TransactionFilterId = s.transactionFilterId,
                        TransactionFilterName = s.transactionFilterName,
                        TransactionFilterShared = s.transactionFilterShared,
                        TransactionFilterValue = s.transactionFilterValue
                    })
                    .SingleOrDefault();
                return tf;
            }
        }

        /// <summary>
        /// When forSecurityUser is false, every filter passes the owner test; when it is true, only
        /// the given user's filters and shared filters pass. embededFilterOnly further limits the
        /// result to embedded filters. A filter must pass both tests, and the results are sorted by
        /// name.
        /// </summary>
        public List<TransactionFilter> GetTransactionFilterListByParams(bool forSecurityUser = false, int securityUserId = -1, bool embededFilterOnly = false)
        {
            using (dorvaRelEntities dc = CreateDbContext(false))
            {
                var list =
                    dc.TransactionFilter
                    .Where(w =>
                        (!forSecurityUser || w.securityUserId == securityUserId || w.transactionFilterShared == true)
                        && (!embededFilterOnly || w.transactionFilterEmbeded == true)
                        )
                    .OrderBy(o => o.transactionFilterName)
                    .Select(s => new TransactionFilter
                    {
                        SecurityUserId = s.securityUserId,
                        TransactionFilterEmbeded = s.transactionFilterEmbeded,
                        TransactionFilterId = s.transactionFilterId,
                        TransactionFilterName = s.transactionFilterName,
                        TransactionFilterShared = s.transactionFilterShared,
                        TransactionFilterValue = s.transactionFilterValue
                    })
                    .ToList();
                return list;
            }
        }

        /// <summary>
        /// A missing id leaves everything unchanged.
        /// </summary>
        public void DeleteTransactionFilterById(int transactionFilterId)
        {
            using (dorvaRelEntities dc = CreateDbContext(false))
            {
                var tf = dc.TransactionFilter
                    .Where(w => w.transactionFilterId == transactionFilterId)
                    .SingleOrDefault();
                if (tf != null)
                {
                    dc.TransactionFilter.Remove(tf);
                    dc.SaveChanges();
                }
            }
        }

        /// <summary>
        /// The caller's filter id is copied onto the entity as well. The saved row is then re-read
        /// by the entity's key.
        /// </summary>
        public TransactionFilter AddTransactionFilter(TransactionFilter tf)
        {
            using (dorvaRelEntities dc = CreateDbContext(false))
            {
                var tfToAdd = new ORM.TransactionFilter
                {
                    securityUserId = tf.SecurityUserId,
                    transactionFilterEmbeded = tf.TransactionFilterEmbeded,
                    transactionFilterId = tf.TransactionFilterId,
                    transactionFilterName = tf.TransactionFilterName,
                    transactionFilterShared = tf.TransactionFilterShared,
                    transactionFilterValue = tf.TransactionFilterValue
                };
                dc.TransactionFilter.Add(tfToAdd);
                dc.SaveChanges();
                return GetTransactionFilterById(tfToAdd.transactionFilterId);
            }
        }

        /// <summary>
        /// Only the value and the embedded and shared flags are updated; the name and owner keep
        /// their stored values. A missing filter is ignored.
        /// </summary>
        public void UpdateTransactionFilter(TransactionFilter tfModified)
        {
            using (dorvaRelEntities dc = CreateDbContext(false))
            {
                var tf = dc.TransactionFilter
                    .Where(w => w.transactionFilterId == tfModified.TransactionFilterId)
                    .SingleOrDefault();
                if (tf != null)
                {
                    tf.transactionFilterValue = tfModified.TransactionFilterValue;
                    tf.transactionFilterEmbeded = tfModified.TransactionFilterEmbeded;
                    tf.transactionFilterShared = tfModified.TransactionFilterShared;
                    dc.SaveChanges();
                }
            }
        }

        /// <summary>
        /// Runs a command built by the caller on a new SQL Server connection and maps each result
        /// row to TransactionList by column name. The command must work with SqlConnection, since
        /// that is the connection assigned to it. Its result must provide every named column,
        /// including the account, group and status names.
        /// </summary>
        public List<TransactionList> GetTransactionList(System.Data.Common.DbCommand cmd)
        {
            List<TransactionList> retVal = new List<TransactionList>();
            using (System.Data.SqlClient.SqlConnection conn = new SqlConnection(ConnectionString))
            {
                conn.Open();
                cmd.Connection = conn;
                // The timeout comes from the repository settings and replaces whatever value the
                // caller set.
                cmd.CommandTimeout = CommandTimeout;
                using (System.Data.Common.DbDataReader reader = cmd.ExecuteReader())
                {
                    // Reading rows as IDataRecord and calling ToList inside the reader's using
                    // block materialises every row before the reader and connection close.
                    retVal = reader.Cast<IDataRecord>()
                        .Select(s => new TransactionList
                        {
                            TimeStamp = s.GetValueOrDefault<byte[]>("timeStamp"),
                            TransactionAccountId = s.GetValueOrDefault<int>("transactionAccountId"),
                            TransactionAmount = s.GetValueOrDefault<decimal>("transactionAmount"),
                            TransactionBalance = s.GetValueOrDefault<decimal>("TransactionBalance"),
                            TransactionBookingDate = s.GetValueOrDefault<DateTime>("transactionBookingDate"),
                            TransactionBookingDateOrder = s.GetValueOrDefault<int>("transactionBookingDateOrder"),
                            TransactionDescription = s.GetValueOrDefault<string>("transactionDescription"),
                            TransactionGroupId = s.GetValueOrDefault<int?>("transactionGroupId"),
                            TransactionGroupName = s.GetValueOrDefault<string>("transactionGroupName"),
                            TransactionHash = s.GetValueOrDefault<string>("transactionHash"),
                            TransactionId = s.GetValueOrDefault<int>("transactionId"),
                            TransactionNote = s.GetValueOrDefault<string>("transactionNote"),
                            TransactionOperationDate = s.GetValueOrDefault<DateTime>("transactionOperationDate"),
                            TransactionRefNumber = s.GetValueOrDefault<string>("transactionRefNumber"),
                            TransactionSortOrder = s.GetValueOrDefault<int>("transactionSortOrder"),
                            TransactionStatusId = s.GetValueOrDefault<int?>("transactionStatusId"),
                            TransactionStatusName = s.GetValueOrDefault<string>("transactionStatusName"),
                            TransactionType = s.GetValueOrDefault<string>("transactionType"),
                            AccountName = s.GetValueOrDefault<string>("accountName"),
                            TransactionPartnerName = s.GetValueOrDefault<string>("transactionPartnerName"),
                            TransactionPartnerAccountNo = s.GetValueOrDefault<string>("transactionPartnerAccountNo"),
                            TransactionPaymentDetails = s.GetValueOrDefault<string>("transactionPaymentDetails"),
                        })
                        .ToList();
                }
            }
            return retVal;
        }

        /// <summary>
        /// Computes the balance a transaction should have at the given day and sort order. The
        /// result is its amount plus the stored balance of the row just before that position on the
        /// account. The transaction itself is excluded, so an existing row can be placed again.
        /// When there is no earlier row, the result is the amount alone.
        /// </summary>
        public decimal ComputeBalanceForTransaction(int accountId, int transactionId, DateTime dtBookingDate, int sortOrder, decimal amount)
        {
            decimal retAmount = amount;
            using (dorvaRelEntities dc = CreateDbContext(false))
            {
                // Finds the latest day, on or before the target day, that holds another row. Null
                // means there is no predecessor at all.
                DateTime? dtMaxLowerBookingDate = dc.Transaction
                    .Where(w => w.transactionAccountId == accountId &&
                                w.transactionId != transactionId &&
                                w.transactionBookingDate <= dtBookingDate)
                    .Select(s => s.transactionBookingDate)
                    .Cast<DateTime?>()
                    .Max();
                if (dtMaxLowerBookingDate != null)
                {
                    int? maxLowerSortOrder = null;
                    // On the same day, the predecessor is the row with the highest sort order
                    // below the given one.
                    if (dtMaxLowerBookingDate == dtBookingDate)
                    {
                        maxLowerSortOrder = dc.Transaction
                            .Where(w => w.transactionAccountId == accountId &&
                                        w.transactionId != transactionId &&
                                        w.transactionBookingDate == dtMaxLowerBookingDate &&
                                        w.transactionSortOrder < sortOrder)
                            .Select(s => s.transactionSortOrder)
                            .Cast<int?>()
                            .Max();
                        // First on its day: the predecessor is on the latest earlier day.
                        if (maxLowerSortOrder == null)
                            dtMaxLowerBookingDate = dc.Transaction
                                .Where(w => w.transactionAccountId == accountId &&
                                            w.transactionId != transactionId &&
                                            w.transactionBookingDate < dtBookingDate)
                                .Select(s => s.transactionBookingDate)
                                .Cast<DateTime?>()
                                .Max();
                    }
                    // Reached either when the latest day was already earlier, or after the
                    // fallback above. The predecessor is then the last row of that day. If the
                    // fallback found no earlier day, the comparison with null is false and no
                    // balance is added.
                    if (dtMaxLowerBookingDate < dtBookingDate)
                    {
                        maxLowerSortOrder = dc.Transaction
                            .Where(w => w.transactionAccountId == accountId &&
                                        w.transactionId != transactionId &&
                                        w.transactionBookingDate == dtMaxLowerBookingDate)
                            .Select(s => s.transactionSortOrder)
                            .Cast<int?>()
                            .Max();
                    }
                    if (maxLowerSortOrder != null)
                    {
                        // Suppose the target day holds sort orders 1 and 2 with balances 500 and
                        // 520. For sort order 3 and an amount of -20, the predecessor is sort
                        // order 2 and the result is 520 - 20 = 500.
                        var retBalance = dc.Transaction
                                    .Where(w => w.transactionAccountId == accountId &&
                                                w.transactionId != transactionId &&
                                                w.transactionBookingDate == dtMaxLowerBookingDate &&
                                                w.transactionSortOrder == maxLowerSortOrder)
                                    .Select(s => s.transactionBalance)
                                    .SingleOrDefault();
                        retAmount += retBalance;
                    }
                }
            }
            return retAmount;
        }

        /// <summary>
        /// Inserts the status without checking for an existing name and writes the new id back into
        /// the caller's object.
        /// </summary>
        public void AddTransactionStatus(TransactionStatus ts)
        {
            using (dorvaRelEntities dc = CreateDbContext(false))
            {
                ORM.TransactionStatus statusDB = new ORM.TransactionStatus();
                statusDB.transactionStatusName = ts.TransactionStatusName;
                dc.TransactionStatus.Add(statusDB);
                dc.SaveChanges();
                ts.TransactionStatusId = statusDB.transactionStatusId;
            }
        }

        /// <summary>
        /// Inserts the group without checking for an existing name and writes the new id back into
        /// the caller's object.
        /// </summary>
        public void AddTransactionGroup(TransactionGroup tg)
        {
            using (dorvaRelEntities dc = CreateDbContext(false))
            {
                ORM.TransactionGroup groupDB = new ORM.TransactionGroup();
                groupDB.transactionGroupName = tg.TransactionGroupName;
                dc.TransactionGroup.Add(groupDB);
                dc.SaveChanges();
                tg.TransactionGroupId = groupDB.transactionGroupId;
            }
        }

        /// <summary>
        /// Records that the transaction was exported through the given account plugin, stamped with
        /// local time. Each repeated export adds another row.
        /// </summary>
        public void AddTransactionPluginExportHistory(Guid accountPluginId, int transactionId)
        {
            using (dorvaRelEntities dc = CreateDbContext(false))
            {
                ORM.TransactionPluginExportHistory tpehDB = new ORM.TransactionPluginExportHistory();
                tpehDB.accountPluginId = accountPluginId;
                tpehDB.transactionId = transactionId;
                tpehDB.exportDate = DateTime.Now;
                dc.TransactionPluginExportHistory.Add(tpehDB);
                dc.SaveChanges();
            }
        }

        /// <summary>
        /// Returns true when any export record exists for the transaction and plugin. When
        /// accountPluginId equals Guid.Empty, the plugin test is skipped and records for any plugin
        /// match.
        /// </summary>
        public bool IsTransactionAlreadyExportToPlugin(Guid accountPluginId, int transactionId)
        {
            bool retVal = false;
            using (dorvaRelEntities dc = CreateDbContext(false))
            {
                retVal =
                    dc.TransactionPluginExportHistory
                    .Where(tpeh => tpeh.transactionId == transactionId &&
                                    (accountPluginId == Guid.Empty || tpeh.accountPluginId == accountPluginId))
                    .Any();
            }
            return retVal;
        }
    }
}
