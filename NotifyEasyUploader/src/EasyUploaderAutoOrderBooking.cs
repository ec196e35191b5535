/*
 * Books received payments against orders kept in a Firebird database, opening a fresh connection
 * in each method. UpdateReceivedPaymentData first reads the order's group list and recomputes the
 * stored payment of every order in that group as its amount plus delivery cost. It then writes the
 * given amount for the order itself and may move the order to another section according to the
 * booking rules. UpdateDeliveryCostOverPayment adds any excess of the transaction amount over the
 * order value to the delivery cost. AddHistoryLogEntry appends a booking note to the order's
 * notes, and each method parses order.Id as an int before running its first statement.
 */
namespace dorvaRel
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using IAutoOrderBooking.Interface;
    using FirebirdSql.Data.FirebirdClient;
    using IAutoOrderBooking;
    using ITransaction;

    //////////////////////////////////////////////
    // AutoOrderBooking class
    public class EasyUploaderAutoOrderBooking : global::IAutoOrderBooking.AutoOrderBooking
    {
        public override string BookingSystem => "EasyUploader";

        /// <summary>
        /// Uses Math.Round's default midpoint-to-even rounding, so 2.345 becomes 2.34 and 2.355
        /// becomes 2.36.
        /// </summary>
        public static decimal FixDecimal(decimal number)
        {
            return Math.Round(number, 2);
        }

        // Update the payment for an existing order.
        public override bool UpdateReceivedPaymentData(IOrder order, ITransaction transaction, decimal amount)
        {
            // result turns true only after the order's own payment row has been written; any
            // exception from the database or from int.Parse propagates instead of giving false.
            bool result = false;

            using (FbConnection con = new FbConnection(_connectionString))
            {
                con.Open();

                // Both payment updates below store today's local date in this string form.
                string iso_date = DateTime.Now.ToString("yyyy-MM-dd");

                // find orders grouped with order id, including the order id (order_ids column)
                FbCommand cmdFindGroup = con.CreateCommand();
                cmdFindGroup.CommandTimeout = _timeoutCmd;
                cmdFindGroup.CommandText = @"
SELECT
    ID, 
    GRUPA_IDS
FROM 
    TRANSAKCJE  
WHERE 
    ID=@ID";
                cmdFindGroup.Parameters.AddWithValue("@ID", int.Parse(order.Id));
                // grouped is set whenever GRUPA_IDS is non-null, but the group update also needs a
                // comma, so a list holding a single id is handled like an ungrouped order.
                bool grouped = false;
                string order_ids = string.Empty;

                using (FbDataReader reader = cmdFindGroup.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        object objOrderIds = reader["GRUPA_IDS"];
                        if ((objOrderIds != null) && (objOrderIds != DBNull.Value))
                        {
                            grouped = true;
                            order_ids = (string)objOrderIds;
                        }
                    }
                }

                // update grouped orders, if any
                if (grouped && (order_ids.Contains(",")))
                {
                    // only numeric ids go into the IN list
                    string safe_ids = string.Join(",", order_ids.Split(',')
                        .Select(id => id.Trim())
                        .Where(id => int.TryParse(id, out int parsedId)));

                    // The ids are kept only if they parse as integers, so " 12, 13,x" becomes
                    // "12,13". In SQL each grouped row gets the order amount plus its delivery
                    // cost, with a null cost counted as 0.00, rounded to 2 places. The single-row
                    // update runs after this one, so the order's own row ends with the passed
                    // amount rather than the recomputed sum.
                    FbCommand cmdUpdateGroup = con.CreateCommand();
                    cmdUpdateGroup.CommandTimeout = _timeoutCmd;
                    cmdUpdateGroup.CommandText = @"
UPDATE 
    TRANS_WPLATA tw
SET 
    KWOTA_WPLATY = ROUND(
    (SELECT t.KWOTA FROM TRANSAKCJE t WHERE t.ID = tw.ID_TRANS) +
    (SELECT iif(twy.KOSZT_WYSYLKI IS NULL, 0.00, twy.KOSZT_WYSYLKI) FROM TRANS_WYSYLKA twy WHERE twy.ID_TRANS = tw.ID_TRANS)
,2),
    DATA_WPLATY = @DATA_WPLATY
WHERE 
    tw.ID_TRANS IN (" + safe_ids + @")
";
                    cmdUpdateGroup.Parameters.AddWithValue("@DATA_WPLATY", iso_date);
                    cmdUpdateGroup.ExecuteNonQuery();
                }

                // update the single order or the order that is a part of the group
                FbCommand cmd = con.CreateCommand();
                cmd.CommandTimeout = _timeoutCmd;
                cmd.CommandText = @"
UPDATE 
    TRANS_WPLATA 
SET 
    KWOTA_WPLATY=@KWOTA_WPLATY, 
    DATA_WPLATY=@DATA_WPLATY
WHERE 
    ID_TRANS=@ID_TRANS";

                // The amount is rounded to 2 places and then sent as a float, so 19.999 is stored
                // as 20.00.
                var amount_f = Convert.ToSingle(FixDecimal(amount));
                cmd.Parameters.AddWithValue("@ID_TRANS", int.Parse(order.Id));
                cmd.Parameters.AddWithValue("@KWOTA_WPLATY", amount_f);
                cmd.Parameters.AddWithValue("@DATA_WPLATY", iso_date);
                cmd.ExecuteNonQuery();

                result = true;

                // change transaction's section if set in settings
                string sectionBeforeId = order.OrderStatus;
                // OrderStatus is used as the current section id; an empty status skips the section
                // change entirely.
                if (!string.IsNullOrEmpty(sectionBeforeId))
                {
                    // Takes the first mapping for this section that is flagged
                    // BookTransactionInSection; with no match it gets null, and nothing is moved.
                    string sectionAfterId = base.BookingRules.BookingSectionMappings
                        .Where(s => s.SectionBeforeBooking == sectionBeforeId && s.BookTransactionInSection == true)
                        .Select(s => s.SectionAfterBooking)
                        .FirstOrDefault();

                    if (!string.IsNullOrEmpty(sectionAfterId) && (sectionAfterId != sectionBeforeId))
                    {
                        // The extra ID_SEKCJA condition means that if the order is no longer in
                        // the section that was read, no row changes.
                        FbCommand cmdUpdateSection = con.CreateCommand();
                        cmdUpdateSection.CommandTimeout = _timeoutCmd;
                        cmdUpdateSection.CommandText = @"
UPDATE 
    TRANSAKCJE 
SET 
    ID_SEKCJA=@newID_SEKCJA
WHERE 
    ID=@ID
AND 
    ID_SEKCJA=@ID_SEKCJA
";
                        cmdUpdateSection.Parameters.AddWithValue("@ID", int.Parse(order.Id));
                        cmdUpdateSection.Parameters.AddWithValue("@ID_SEKCJA", int.Parse(sectionBeforeId));
                        cmdUpdateSection.Parameters.AddWithValue("@newID_SEKCJA", int.Parse(sectionAfterId));
                        cmdUpdateSection.ExecuteNonQuery();
                    }
                }
            }

            return result;
        }

        // Update the delivery cost for an existing order if a customer pays more than order value including the delivery cost.
        public override void UpdateDeliveryCostOverPayment(IOrder order, ITransaction transaction)
        {

            // The excess is transaction amount minus order value, so a 120.00 payment on a 100.00
            // order adds 20.00 to the delivery cost; an equal or smaller payment changes nothing.
            var orderAmount = order.OrderValue.Value;

            // pay more than delivery cost - base.BookingRules.IncreaseTransportCost
            if (base.BookingRules.IncreaseTransportCost && transaction.TransactionAmount > orderAmount)
            {
                using (FbConnection con = new FbConnection(_connectionString))
                {
                    con.Open();

                    FbCommand cmd = con.CreateCommand();
                    cmd.CommandTimeout = _timeoutCmd;
                    cmd.CommandText = @"
UPDATE TRANS_WYSYLKA 
SET 
KOSZT_WYSYLKI=iif(KOSZT_WYSYLKI IS NULL, 0.00, KOSZT_WYSYLKI) + @addDeliveryCost
WHERE 
ID_TRANS=@ID_TRANS
";
                    cmd.Parameters.AddWithValue("@ID_TRANS", int.Parse(order.Id));
                    cmd.Parameters.AddWithValue("@addDeliveryCost", Convert.ToSingle(FixDecimal(transaction.TransactionAmount - orderAmount)));
                    cmd.ExecuteNonQuery();
                }
            } // end pay more than delivery cost
        }

        // Add a log entry in a user note (TRANS_WIADOM).
        public override void AddHistoryLogEntry(IOrder order, ITransaction transaction)
        {
            using (FbConnection con = new FbConnection(_connectionString))
            {
                con.Open();

                string note = string.Empty;

                FbCommand cmd = con.CreateCommand();
                cmd.CommandTimeout = _timeoutCmd;
                cmd.CommandText = @"
SELECT NOTATKI AS note
FROM TRANS_WIADOM
WHERE
ID_TRANS = @ID_TRANS
";
                cmd.Parameters.AddWithValue("@ID_TRANS", int.Parse(order.Id));
                object objNote = cmd.ExecuteScalar();
                // A space is added only after non-empty existing text, so an empty note does not
                // start with a blank.
                if (objNote != null && objNote != DBNull.Value)
                {
                    note = (string)objNote;
                    if (note.Length > 0)
                    {
                        note += " ";
                    }
                }

                // If no TRANS_WIADOM row exists for the order, this update affects no rows and the
                // note is not stored.
                FbCommand cmdUpdate = con.CreateCommand();
                cmdUpdate.CommandTimeout = _timeoutCmd;
                cmdUpdate.CommandText = @"
UPDATE TRANS_WIADOM
SET
NOTATKI = @note 
WHERE
ID_TRANS = @ID_TRANS
";
                note += GetBookedOrderExternalNote(order, transaction);
                cmdUpdate.Parameters.AddWithValue("@ID_TRANS", int.Parse(order.Id));
                // NOTATKI (TRANS_WIADOM) length is maximum 2000 chars
                cmdUpdate.Parameters.AddWithValue("@note", note.Length > 2000 ? note.Remove(2000) : note);
                cmdUpdate.ExecuteNonQuery();
            }
        }

    }
    //////////////////////////////////////////////
}
