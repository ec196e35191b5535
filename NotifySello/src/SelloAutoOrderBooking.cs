/*
 * Books a received bank payment against an order held in a SQL Server database. It writes the paid
 * amount and date to the order's transaction row and, if section mappings exist, moves the order
 * to the mapped status. It also logs a history entry under a key taken from a stored procedure and
 * adds any overpayment to the delivery cost. Each method opens its own connection from
 * _connectionString, using _timeoutCmd as the command timeout. Order Ids and statuses arrive as
 * strings and are parsed to int, so a non-numeric value throws FormatException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IAutoOrderBooking;
using IAutoOrderBooking.Interface;
using ITransaction;
using System.Data.SqlClient;
using System.Data;
using System.Windows.Forms;

namespace dorvaRel
{
    public class SelloAutoOrderBooking : AutoOrderBooking
    {
        /// <summary>
        /// Cache of the order statuses, filled lazily by GetOrderStates and read directly by
        /// UpdateReceivedPaymentData.
        /// </summary>
        protected List<Section> _orderStates = new List<Section>();

        public override string BookingSystem => "Sello";

        public List<Section> GetOrderStates()
        {
            // The list is filled only while it is empty, so repeated calls return the same four
            // entries instead of adding duplicates.
            if (_orderStates.Count == 0)
            {
                _orderStates.Add(new Section() { Id = "0", Caption = "nowe", IsPaid = false });
                _orderStates.Add(new Section() { Id = "1", Caption = "w realizacji", IsPaid = false });
                _orderStates.Add(new Section() { Id = "2", Caption = "zakończone", IsPaid = false });
                _orderStates.Add(new Section() { Id = "3", Caption = "anulowane", IsPaid = false });
            }

            return _orderStates;
        }

        public override bool UpdateReceivedPaymentData(IOrder order, ITransaction.ITransaction transaction, decimal amount)
        {

            // With no mappings the current status is written back unchanged: status "1" stores
            // tr_Complete = 1.
            int newOrderState = int.Parse(order.OrderStatus); // zachowaj aktualną wartość

            if (BookingRules.BookingSectionMappings.Count > 0)
            {
                // Single throws if the current status has no mapping or more than one.
                var mapping = BookingRules.BookingSectionMappings.Where(s => s.SectionBeforeBooking == order.OrderStatus).Single();
                // Reads _orderStates without filling it, so GetOrderStates must have been called
                // first; otherwise the lookup finds nothing and the 'before booking' exception is
                // thrown.
                Section secBeforeBooking = _orderStates.Where(os => os.Id == mapping.SectionBeforeBooking).FirstOrDefault();
                Section secAfterBooking = _orderStates.Where(os => os.Id == mapping.SectionAfterBooking).FirstOrDefault();
                if (secBeforeBooking == null) { throw new Exception("Brak informacji o zmapowanych sekcjach w " + BookingSystem + " - sekcja 'przed księgowaniem'."); }
                if (secAfterBooking == null) { throw new Exception("Brak informacji o zmapowanych sekcjach w " + BookingSystem + " - sekcja 'po księgowaniu'."); }
                // For a mapping from "0" to "2", an order with status "0" gets tr_Complete = 2.
                newOrderState = int.Parse(secAfterBooking.Id); // nowy status zamówienia po zaksięgowaniu płatności
            }

            using (SqlConnection connection = new SqlConnection(_connectionString))
            {
                connection.Open();
                SqlCommand command = connection.CreateCommand();
                command.CommandTimeout = _timeoutCmd;
                command.CommandText = @"
UPDATE 
    tr__Transaction 
SET 
    tr_Remittance=@tr_Remittance, 
    tr_RemittanceDate=@tr_RemittanceDate,
    tr_Paid=@tr_Paid,
    tr_LastModified=@tr_LastModified,
    tr_Complete=@tr_Complete
WHERE 
    tr_Id=@tr_Id
";
                command.Parameters.AddWithValue("@tr_Id", (int.Parse(order.Id)));
                command.Parameters.AddWithValue("@tr_Remittance", amount);
                // Only the date part of the booking date is stored; the time of day is dropped.
                command.Parameters.AddWithValue("@tr_RemittanceDate", transaction.TransactionBookingDate.Date);
                command.Parameters.AddWithValue("@tr_Paid", BookingRules.MarkTransactionAsPaid);
                command.Parameters.AddWithValue("@tr_LastModified", DateTime.Now);
                command.Parameters.AddWithValue("@tr_Complete", newOrderState);
                command.ExecuteNonQuery();
            }
            // Always returns true when it finishes; every failure surfaces as an exception
            // instead.
            return true;
        }

        public override void AddHistoryLogEntry(IOrder order, ITransaction.ITransaction transaction)
        {
            using (SqlConnection connection = new SqlConnection(_connectionString))
            {
                connection.Open();

                // Uzyskanie KEYA
                SqlCommand command = connection.CreateCommand();
                command.CommandTimeout = _timeoutCmd;
                // Asks the spIdentyfikator procedure for 1 new key for tr_History; the key comes
                // back in the InputOutput parameter @wynik, which is sent as DBNull.
                command.CommandText = "spIdentyfikator";
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.Add("@nazwa", SqlDbType.VarChar);
                command.Parameters["@nazwa"].Direction = ParameterDirection.Input;
                command.Parameters["@nazwa"].Value = "tr_History";
                command.Parameters.Add("@liczba", SqlDbType.Int);
                command.Parameters["@liczba"].Direction = ParameterDirection.Input;
                command.Parameters["@liczba"].Value = 1;
                command.Parameters.Add("@wynik", SqlDbType.Int);
                command.Parameters["@wynik"].Direction = ParameterDirection.InputOutput;
                command.Parameters["@wynik"].Value = DBNull.Value;
                command.ExecuteNonQuery();
                object val = command.Parameters["@wynik"].Value;
                // If the procedure leaves @wynik null, the entry falls back to Id 1.
                int next_key = 1;
                if ((val != null) && (val != DBNull.Value))
                {
                    next_key = Convert.ToInt32(val);
                }


                command = connection.CreateCommand();
                command.CommandTimeout = _timeoutCmd;
                command.CommandText = @"INSERT INTO tr_History (
th_Id, th_TransId, th_Time, th_Entry
) 
VALUES(
@th_Id, @th_TransId, @th_Time, @th_Entry
)";
                command.Parameters.AddWithValue("@th_Id", next_key);
                // order.Id is parsed only after the key has been requested, so a non-numeric Id
                // throws after the procedure has already run.
                command.Parameters.AddWithValue("@th_TransId", int.Parse(order.Id));
                command.Parameters.AddWithValue("@th_Time", DateTime.Now);
                command.Parameters.AddWithValue("@th_Entry", string.Format("emSzmal: Zaksięgowano transakcję nr {0}", transaction.TransactionRefNumber));
                command.ExecuteNonQuery();
            }
        }

        public override void UpdateDeliveryCostOverPayment(IOrder order, ITransaction.ITransaction transaction)
        {
            // OrderValue is read before IncreaseTransportCost is checked, so a null value throws
            // InvalidOperationException even when the rule is off.
            decimal orderValue = order.OrderValue.Value;

            if (BookingRules.IncreaseTransportCost && transaction.TransactionAmount > orderValue)
            {
                using (SqlConnection connection = new SqlConnection(_connectionString))
                {
                    connection.Open();
                    SqlCommand command2 = connection.CreateCommand();
                    command2.CommandTimeout = _timeoutCmd;
                    command2.CommandText = @"
UPDATE
    tr__Transaction 
SET 
    tr_DeliveryCost=tr_DeliveryCost + @addDeliveryCost
WHERE 
    tr_Id=@tr_Id";
                    command2.Parameters.AddWithValue("@tr_Id", (int.Parse(order.Id)));
                    // The excess is added to the stored cost, so calling this twice adds it twice.
                    // Example: a payment of 120.00 against an order of 100.00 raises
                    // tr_DeliveryCost by 20.00.
                    command2.Parameters.AddWithValue("@addDeliveryCost", transaction.TransactionAmount - orderValue);
                    command2.ExecuteNonQuery();
                }
            }
        }
    }
}
