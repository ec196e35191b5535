/*
 * Records a matched payment on an order document by writing directly to the accounting database
 * over a single SQL connection. UpdateReceivedPaymentData runs up to three steps in order: it
 * flags the document as paid with a comment through spFlaguj, appends text to the document
 * remarks, and changes the document category. Which of the later steps run depends on the booking
 * rules and on the flag and category ids held by the plugin object passed to the constructor.
 */
using IAutoOrderBooking.Interface;
using IAutoOrderBooking;
using INotify;
using System;
using System.Data.SqlClient;

namespace dorvaRel
{
    /// <summary>
    /// Subiekt GT Zamówienia auto order booking class
    /// </summary>
    public class SubiektGTOrdersAutoOrderBooking : AutoOrderBooking
    {
        /// <summary>
        /// The plugin object is read at call time for the flag group name, the paid flag id and the
        /// category id, so it must be non-null before UpdateReceivedPaymentData runs.
        /// </summary>
        private NotifySubiektGTOrders _notifySubiektGTOrders;

        public SubiektGTOrdersAutoOrderBooking(NotifySubiektGTOrders notifySubiektGTOrders)
        {
            _notifySubiektGTOrders = notifySubiektGTOrders;
        }

        public override string BookingSystem { get { return "Subiekt GT Zamówienia"; } }

        /// <summary>
        /// Update order data for received transaction.
        /// </summary>
        /// <param name="order">Normalized order data</param>
        /// <param name="transaction">Normalized transaction data</param>
        /// <param name="amount">Booked amount</param>
        /// <returns>True if no error ocurred</returns>
        public override bool UpdateReceivedPaymentData(IOrder order, ITransaction.ITransaction transaction, decimal amount)
        {
            // _connectionString is inherited. One connection serves all three steps and is closed
            // when the using block ends, including after an exception.
            using (SqlConnection dbConnection = new SqlConnection(_connectionString))
            {
                dbConnection.Open();
                SqlCommand dbCommand = dbConnection.CreateCommand();

                #region Update order flag

                // The SQL finds the user by trimmed first and last name, the flag group by name,
                // the flag by its text inside that group, and the document's current flag comment.
                // spFlaguj runs only when the flag is found. A lookup that finds no row leaves its
                // variable NULL, so in that case the query returns NULL.
                dbCommand.CommandText = @"
DECLARE	@return_value int

DECLARE @uz_Id int
DECLARE @IdGrupyFlag int
DECLARE @IdFlagi int
DECLARE @WartoscFlagi varchar(1000)

SELECT 
	@uz_Id = uz_Id
FROM 
	[pd_Uzytkownik]
WHERE 
	LTRIM(RTRIM(uz_Imie + ' ' + uz_Nazwisko)) = @nazwaOperatora

SELECT 
	@IdGrupyFlag = flp_Id 
FROM 
	[fl_Grupy]
WHERE 
	[flp_Nazwa] = @NazwaGrupy

SELECT 
	@IdFlagi = flg_Id
FROM
	[fl__Flagi]
WHERE 
	([flg_Text] = @paidFlagName) AND
	([flg_IdGrupy] = @IdGrupyFlag)

SELECT 
	@WartoscFlagi = flw_Komentarz 
FROM 
	[fl_Wartosc] 
WHERE 
	[flw_IdGrupyFlag] = @IdGrupyFlag AND
	[flw_IdObiektu] = @dok_Id AND    
	[flw_TypObiektu] = 0


IF @IdFlagi IS NOT NULL BEGIN

    IF @komentarz IS NULL BEGIN
       SET @komentarz = @WartoscFlagi 
    END;

    IF @dopiszKomentarz = 1 BEGIN
       SET @komentarz = (COALESCE(@WartoscFlagi,'') + ' ' + COALESCE(@komentarz,''))
    END;


    EXEC @return_value = [dbo].[spFlaguj]
		@IdGrupyFlag = @IdGrupyFlag,
		@TypObiektu = 0,
		@IdObiektu = @dok_Id,
		@IdFlagi = @IdFlagi,
		@Komentarz = @komentarz,
		@IdUzytkownika = @uz_Id
END;

SELECT	CAST(@return_value AS INT)
";

                // The rendered text is cut to 1000 characters, then all leading '+' signs are
                // removed and append mode is switched on. For example, '+Paid 10' becomes 'Paid
                // 10' and is added after the existing flag comment.
                string komentarz = GetBookedOrderExternalNote(this.BookingRules.BookedOrderStatusCommentTemplate, order, transaction);
                komentarz = komentarz.Length < 1000 ? komentarz : komentarz.Substring(0, 1000);
                bool dopiszKomentarz = false;
                if (komentarz.StartsWith("+"))
                {
                    dopiszKomentarz = true;
                    komentarz = komentarz.TrimStart('+');
                }

                dbCommand.Parameters.AddWithValue("@nazwaOperatora", _operatorName);
                dbCommand.Parameters.AddWithValue("@paidFlagName", this.BookingRules.PaidFlagName);

                dbCommand.Parameters.AddWithValue("@NazwaGrupy", _notifySubiektGTOrders.FLAGA_NAZWA_GRUPY);
                // Int32.Parse throws FormatException for a non-numeric order id, and this happens
                // before anything is written.
                dbCommand.Parameters.AddWithValue("@dok_Id", Int32.Parse(order.Id));
                

                // Empty text is sent as NULL so the SQL keeps the existing flag comment. A lone
                // '+' therefore gives append mode with NULL, which leaves the old comment followed
                // by a space.
                if (String.IsNullOrEmpty(komentarz))
                {
                    dbCommand.Parameters.Add("@komentarz", System.Data.SqlDbType.VarChar, -1).Value = DBNull.Value;
                }
                else
                {
                    dbCommand.Parameters.Add("@komentarz", System.Data.SqlDbType.VarChar, -1).Value = komentarz;
                }

                dbCommand.Parameters.AddWithValue("@dopiszKomentarz", dopiszKomentarz);

                var result = dbCommand.ExecuteScalar();

                #endregion Update order flag

                #region Update order comment

                // This step runs when there is no paid flag id, so the flag name is recorded as
                // text instead, or when an external-note template is set.
                if (!_notifySubiektGTOrders._paidFlagId.HasValue || !String.IsNullOrEmpty(this.BookingRules.BookedOrderExternalNoteTemplate))
                {

                    dbCommand = dbConnection.CreateCommand();

                    dbCommand.CommandText = @"
UPDATE 
    dok__Dokument 
SET
    dok_Uwagi = SUBSTRING(LTRIM(RTRIM(dok_Uwagi + ' ' + @komentarzUwagi)),0,500)
WHERE 
    dok_Id=@dok_Id";

                    string uwagi = GetBookedOrderExternalNote(this.BookingRules.BookedOrderExternalNoteTemplate, order, transaction);
                    string komentarzUwagi = "";

                    if (!_notifySubiektGTOrders._paidFlagId.HasValue)
                    {
                        komentarzUwagi = this.BookingRules.PaidFlagName;
                    }

                    if (!String.IsNullOrEmpty(this.BookingRules.BookedOrderExternalNoteTemplate))
                    {
                        // With a known flag id the text starts with a space, which LTRIM in the
                        // SQL removes; the rendered note is cut to 500 characters.
                        komentarzUwagi = komentarzUwagi + " " + (uwagi.Length < 500 ? uwagi : uwagi.Substring(0, 500));
                    }

                    dbCommand.Parameters.AddWithValue("@komentarzUwagi", komentarzUwagi);
                    dbCommand.Parameters.AddWithValue("@dok_Id", Int32.Parse(order.Id));

                    dbCommand.ExecuteNonQuery();
                }

                #endregion Update order comment

                #region Update order status

                // The category is changed only when a paid status name is configured and the
                // plugin has resolved a category id; the id comes from the plugin, not from the
                // status name.
                if (!String.IsNullOrEmpty(this.BookingRules.PaidStatusName) && _notifySubiektGTOrders._kategoriaId.HasValue)
                {

                    dbCommand = dbConnection.CreateCommand();

                    dbCommand.CommandText = @"
UPDATE 
    dok__Dokument 
SET
    dok_KatId = @dok_KatId
WHERE 
    dok_Id=@dok_Id";

                    dbCommand.Parameters.AddWithValue("@dok_KatId", _notifySubiektGTOrders._kategoriaId.Value);
                    dbCommand.Parameters.AddWithValue("@dok_Id", Int32.Parse(order.Id));

                    dbCommand.ExecuteNonQuery();
                }

                #endregion Update order status
            }

            // The method always returns true when it finishes; any SQL or parse exception
            // propagates to the caller instead of producing false.
            return true;
        }

        /// <summary>
        /// Update order data for transaction received as delivery COD.
        /// </summary>
        /// <param name="order">Normalized order data</param>
        /// <param name="transaction">Normalized transaction data</param>
        public override void UpdateDeliveryCostOverPayment(IOrder order, ITransaction.ITransaction transaction)
        {

        }

        /// <summary>
        /// Log transaction into external system log.
        /// </summary>
        /// <param name="order">Normalized order data</param>
        /// <param name="transaction">Normalized transaction data</param>
        public override void AddHistoryLogEntry(IOrder order, ITransaction.ITransaction transaction)
        {

        }
    }
}
