/*
 * Writes the outcome of a matched payment back to a Subiekt nexo order document.
 * UpdateReceivedPaymentData opens its own connection and sets the paid custom flag with a new flag
 * header carrying the booking note. When the flag id is unknown or an external note template is
 * set, it also appends text to the document remarks. It reads _paidFlagId and the flag domain from
 * the owning NotifySubiektNexoOrders, which refreshes them each cycle. Delivery-cost overpayments
 * and history entries are not recorded.
 */
using IAutoOrderBooking;
using IAutoOrderBooking.Interface;
using ITransaction;
using System;
using System.Data;
using System.Data.SqlClient;
using static dorvaRel.ORM.Helpers.ADOHelpers;

namespace dorvaRel
{	
	public class SubiektNexoOrdersAutoOrderBooking : AutoOrderBooking
    {
        /// <summary>
        /// Owner passed in the constructor, read for the paid flag id and the flag domain.
        /// </summary>
        private NotifySubiektNexoOrders _notifySubiektNexoOrders;

        public SubiektNexoOrdersAutoOrderBooking(NotifySubiektNexoOrders notifySubiektNexoOrders)
        {
            _notifySubiektNexoOrders = notifySubiektNexoOrders;
		}

		public override string BookingSystem
		{
			get { return "Subiekt Nexo Zamówienia"; }
		}

		public override bool UpdateReceivedPaymentData(IOrder order, ITransaction.ITransaction transaction, decimal amount)
		{
			using (SqlConnection conn = new SqlConnection(this._connectionString))
			{
				conn.Open();

				// Ustaw flagę - jeżeli nie zostanie odnaleziona, dokument pozostaje bez zmian
				SqlCommand cmd = conn.CreateCommand();

				// Resolves the operator id, the paid flag id and the document's current flag
				// header text; if the flag is not found, the document is left unchanged. Otherwise
				// it inserts a header whose description is the note, or the old text when there is
				// no note, or both joined when appending. It then points the document at the flag
				// and that header.
				cmd.CommandText = @"
DECLARE @UzytkownikId uniqueidentifier

SELECT 
	@UzytkownikId = [Id]
FROM
    [ModelDanychContainer].[Uzytkownicy]
WHERE 
    ([Nazwa] = @UzytkownikNazwa)

DECLARE @flagaId INT

SELECT 
    @flagaId = [Id]
FROM 
    [ModelDanychContainer].[FlagiWlasne]
WHERE
    ([Nazwa] = @PaidFlagName) 
AND
    ([Domena] = @Domena)

DECLARE @WartoscFlagi varchar(512)

SELECT 
	@WartoscFlagi = [Description] 
FROM 
	[ModelDanychContainer].[FlagHeaders] 
WHERE
	Id = 
	(SELECT [Dokument_FlagHeader_Id] 
	FROM [ModelDanychContainer].[Dokumenty] 
	WHERE [Id] = @DokumentId)


IF @flagaId IS NOT NULL BEGIN

    IF @Description IS NULL BEGIN
       SET @Description = @WartoscFlagi 
    END;

    IF @dopiszKomentarz = 1 BEGIN
       SET @Description = (COALESCE(@WartoscFlagi,'') + ' ' + COALESCE(@Description,''))
    END;


    INSERT INTO [ModelDanychContainer].[FlagHeaders]
           ([Added]
           ,[AddedBy]
           ,[AddedByName]
           ,[Description]
           )
     VALUES
           (@Added
           ,@UzytkownikId
           ,@UzytkownikNazwa
           ,@Description
           )

    DECLARE	@flagHeaderId INT
    SELECT
        @flagHeaderId = [Id]
    FROM 
        [ModelDanychContainer].[FlagHeaders]
    WHERE
        @@ROWCOUNT > 0 and [Id] = scope_identity()

    UPDATE
        [ModelDanychContainer].[Dokumenty]
    SET
        [Dokument_FlagaWlasna_Id] = @flagaId,
        [Dokument_FlagHeader_Id] = @flagHeaderId
    WHERE
        (Id = @DokumentId)
      
END;
";

				// The note is cut to 512 characters before a leading '+' is stripped; the '+'
				// means append to the existing header text. Example: note '+paid 120' with old
				// header 'checked' gives 'checked paid 120'.
				string externalNote = this.GetBookedOrderExternalNote(this.BookingRules.BookedOrderStatusCommentTemplate, order, transaction);
				externalNote = externalNote.Length > 512 ? externalNote.Substring(0, 512) : externalNote;
				bool dopiszKomentarz = false;
				if (externalNote.StartsWith("+"))
				{
					dopiszKomentarz = true;
					externalNote = externalNote.TrimStart(new char[] { '+' });
				}

				cmd.Parameters.AddWithValue("@UzytkownikNazwa", _operatorName);
				cmd.Parameters.AddWithValue("@PaidFlagName", this.BookingRules.PaidFlagName);
				cmd.Parameters.AddWithValue("@Domena", this._notifySubiektNexoOrders.FLAGA_DOMENA_ZAMOWIENIA_OD_KLIENTOW_ZK_PF);
				// order.Id is the document's integer Id as text, set in LoadOrders.
				cmd.Parameters.AddWithValue("@DokumentId", int.Parse(order.Id));
				cmd.Parameters.AddWithValue("@Added", DateTime.Now);
				if (string.IsNullOrEmpty(externalNote))
				{
					// A NULL description makes the script fall back to the existing header text.
					cmd.Parameters.Add("@Description", SqlDbType.NVarChar, -1).Value = DBNull.Value;
				}
				else
				{
					cmd.Parameters.Add("@Description", SqlDbType.NVarChar, -1).Value = externalNote;
				}

				cmd.Parameters.AddWithValue("@dopiszKomentarz", dopiszKomentarz);

				cmd.ExecuteScalar(); 

				// Remarks are updated when no paid flag id is known, because the flag name in
				// Uwagi keeps LoadOrders from picking the order again. They are also updated when
				// an external note template is configured.
				if (!this._notifySubiektNexoOrders._paidFlagId.HasValue || !string.IsNullOrEmpty(this.BookingRules.BookedOrderExternalNoteTemplate))
				{
					cmd = conn.CreateCommand();
					cmd.CommandText = @"
UPDATE 
    [ModelDanychContainer].[Dokumenty] 
SET
    Uwagi = SUBSTRING(LTRIM(RTRIM(ISNULL(Uwagi, '') + ' ' + @komentatrzUwagi)),0,4000)
WHERE 
    Id=@DokumentId";

					string externalNoteZK = this.GetBookedOrderExternalNote(this.BookingRules.BookedOrderExternalNoteTemplate, order, transaction);
					string komentarzUwagi = "";
					if (!this._notifySubiektNexoOrders._paidFlagId.HasValue) { komentarzUwagi = this.BookingRules.PaidFlagName; }
					if (!string.IsNullOrEmpty(this.BookingRules.BookedOrderExternalNoteTemplate))
					{
						// Example: with no flag id and note 'ref 7' this gives 'PaidName ref 7';
						// with a flag id it gives ' ref 7', whose leading space the SQL trims.
						komentarzUwagi = string.Format("{0} {1}", komentarzUwagi, (externalNoteZK.Length < 4000 ? externalNoteZK : externalNoteZK.Substring(0, 4000)));
					}
					cmd.Parameters.AddWithValue("@komentatrzUwagi", komentarzUwagi);

					cmd.Parameters.AddWithValue("@DokumentId", int.Parse(order.Id));
					cmd.ExecuteNonQuery();
				}
			}

			// Reached whenever no exception was thrown; database errors propagate to the caller.
			return true;
		}

		public override void UpdateDeliveryCostOverPayment(IOrder order, ITransaction.ITransaction transaction)
		{
			// Returns without touching the document, so delivery-cost overpayments are not
			// recorded here.
			return;
		}

		public override void AddHistoryLogEntry(IOrder order, ITransaction.ITransaction transaction)
		{
			// Returns without writing anything, so no history entry is added for the booking.
			return;
		}
	}
}
