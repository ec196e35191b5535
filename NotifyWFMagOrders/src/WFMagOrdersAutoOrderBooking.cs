/*
 * Books a received payment into a WAPRO Mag orders database. UpdateReceivedPaymentData moves the
 * order to the status that BookingRules maps from its current status, through the
 * RM_ZatwierdzStatusZamowienia stored procedure, and can attach a status comment.
 * AddHistoryLogEntry appends an external note to the order's UWAGI column. Each method opens its
 * own SqlConnection from the inherited _connectionString, and every call needs order.Id to parse
 * as an int.
 */
using IAutoOrderBooking;
using IAutoOrderBooking.Interface;
using ITransaction;
using System.Data.SqlClient;
using System.Data;
using System;
using System.Linq;

namespace dorvaRel
{
    public class WFMagOrdersAutoOrderBooking : AutoOrderBooking
    {
        private NotifyWFMagOrders _notifySubiektGTOrders;

        public WFMagOrdersAutoOrderBooking(NotifyWFMagOrders notifySubiektGTOrders)
        {
            _notifySubiektGTOrders = notifySubiektGTOrders;
        }

        public override string BookingSystem
        {
            get
            {
                return "WAPRO Mag - Zamówienia";
            }
        }

        public override bool UpdateReceivedPaymentData(IOrder order, ITransaction.ITransaction transaction, decimal amount)
        {
            var hasBookedOrderStatusCommentTemplate = !string.IsNullOrEmpty(BookingRules.BookedOrderStatusCommentTemplate);
            var bookedOrderStatusCommentTemplate = BookingRules.BookedOrderStatusCommentTemplate;

            using (SqlConnection connection = new SqlConnection(_connectionString))
            {
                connection.Open();

                // A template starting with "+" appends to the order's latest status-change remark:
                // the query takes OPIS for the highest ID_REJESTRU_ZMIAN. For example, "Paid" with
                // "+Booked" gives "Paid Booked". With no earlier remark, ExecuteScalar returns
                // null and the text becomes " Booked", with a leading space.
                if (hasBookedOrderStatusCommentTemplate && bookedOrderStatusCommentTemplate.StartsWith("+"))// dodaj komentarz do puli
                {
                    SqlCommand cmdGetLastRemarkSection = connection.CreateCommand();
                    cmdGetLastRemarkSection.CommandType = CommandType.Text;
                    cmdGetLastRemarkSection.CommandText =
@"
declare @ID_REJESTRU_ZMIAN numeric;

select @ID_REJESTRU_ZMIAN = max(ID_REJESTRU_ZMIAN) 
from MAG_REJESTR_ZMIAN_STATUSOW_ZAMOWIEN 
where ID_DOKUMENTU = @id_zamowienia;

select OPIS 
from  MAG_REJESTR_ZMIAN_STATUSOW_ZAMOWIEN_OPIS
where ID_REJESTRU_ZMIAN = @ID_REJESTRU_ZMIAN and ID_DOKUMENTU=@id_zamowienia;
";
                    cmdGetLastRemarkSection.Parameters.AddWithValue("@id_zamowienia", int.Parse(order.Id));
                    bookedOrderStatusCommentTemplate = ((cmdGetLastRemarkSection.ExecuteScalar() as string) ?? "") + " " + bookedOrderStatusCommentTemplate.TrimStart('+');
                }

                SqlCommand cmd = connection.CreateCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "RM_ZatwierdzStatusZamowienia";
                // Single throws unless exactly one mapping matches the current status, so a
                // missing or duplicated mapping aborts the booking before the procedure runs.
                var bookedOrderStatus = BookingRules.BookingSectionMappings.Where((w) => w.SectionBeforeBooking == order.OrderStatus).Select((s) => s.SectionAfterBooking).Single();
                cmd.Parameters.AddWithValue("@id_zamowienia", int.Parse(order.Id));
                cmd.Parameters.AddWithValue("@id_sesji", _operatorId.Value);
                // A mapped status of "N" is sent to the procedure as an empty string.
                cmd.Parameters.AddWithValue("@STATUS_ZAM", bookedOrderStatus == "N"?"":bookedOrderStatus);
                cmd.Parameters.AddWithValue("@ustaw_komentarz", hasBookedOrderStatusCommentTemplate?1:0);
                // The comment is cut to its first 1000 characters, and is empty when no template
                // is configured.
                cmd.Parameters.AddWithValue("@komentarz", hasBookedOrderStatusCommentTemplate ?(bookedOrderStatusCommentTemplate.Length<1000)?bookedOrderStatusCommentTemplate:bookedOrderStatusCommentTemplate.Substring(0, 1000):"");
                cmd.ExecuteScalar();
            }

            // Returns true whenever no exception occurs, because SQL and parsing errors propagate
            // to the caller.
            return true;
        }

        public override void UpdateDeliveryCostOverPayment(IOrder order, ITransaction.ITransaction transaction)
        {
           
        }

        public override void AddHistoryLogEntry(IOrder order, ITransaction.ITransaction transaction)
        {
            // The note is built before the template check, so GetBookedOrderExternalNote runs even
            // when nothing is written.
            var bookedOrderExternalNote = GetBookedOrderExternalNote(order, transaction);
            using (SqlConnection connection = new SqlConnection(_connectionString))
            {
                connection.Open();
                if (!string.IsNullOrEmpty(BookingRules.BookedOrderExternalNoteTemplate))
                {
                    SqlCommand cmdUpdateZaleglosc = connection.CreateCommand();
                    // The note is added after the existing remarks and then trimmed. In T-SQL,
                    // SUBSTRING starting at 0 with length 1000 keeps at most 999 characters.
                    cmdUpdateZaleglosc.CommandText =
@"
UPDATE 
    [ZAMOWIENIE] 
SET
    [UWAGI] = SUBSTRING(LTRIM(RTRIM([UWAGI] + ' ' + @komentarzUwagi)),0,1000)
WHERE 
    [ID_ZAMOWIENIA]=@ID_ZAMOWIENIA";

                    string komentarzUwagi = string.Empty;
                    if (!string.IsNullOrEmpty(BookingRules.BookedOrderExternalNoteTemplate))
                    {
                        // The note is capped at 1000 characters here, before the SQL statement's
                        // own trimming.
                        komentarzUwagi = komentarzUwagi + " " + (bookedOrderExternalNote.Length < 1000 ? bookedOrderExternalNote : bookedOrderExternalNote.Substring(0, 1000));
                    }

                    cmdUpdateZaleglosc.Parameters.AddWithValue("@ID_ZAMOWIENIA", int.Parse(order.Id));
                    cmdUpdateZaleglosc.Parameters.AddWithValue("@komentarzUwagi", komentarzUwagi);
                    cmdUpdateZaleglosc.ExecuteNonQuery();
                }
            }
        }
    }
}
