/*
 * Matches a bank statement entry to an open settlement event in [CDN].[BnkZdarzenia] and records
 * the settlement in [CDN].[BnkRozKwoty]. There are two lookup overloads: one searches by document
 * number, and the other searches by amount alone and accepts only a unique match. Both entry
 * points pass a found event id to RozliczDokument. That method checks the split-payment condition,
 * inserts the settlement row, stamps the event's modification time and, if configured, marks the
 * matching VAT register entry as paid. Every command runs on the caller's connection and
 * transaction, so the caller commits or rolls back all of these steps together.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace dorvaRel
{
    public partial class NotifyOptima : INotify.StatementExportNotify.StatementExportNotifyBase
    {
        /// <summary>
        /// Zwraca zdarzenie do rozliczenia o zadanym numerze dokumentu.
        /// </summary>
        private Int32? GetBnkZdarzenieDoRozliczenia(SqlConnection conn, SqlTransaction trans, PodmiotTyp podmiotTyp, Int32 podmiotId, Decimal kwota, String waluta, string nrDokumentu)
        {
            // Null means no event qualifies. It is also returned without any query when
            // nrDokumentu is null or empty.
            Int32? result = null;

            if (!string.IsNullOrEmpty(nrDokumentu))
            {
                using (SqlCommand cmd = conn.CreateCommand())
                {
                    cmd.CommandTimeout = NotifySettings.DatabaseConnectivity.CommandTimeout;
                    cmd.Transaction = trans;
                    cmd.CommandType = System.Data.CommandType.Text;
                    cmd.CommandText = @"
SELECT 
    [BZd_BZdID]
FROM 
    [CDN].[BnkZdarzenia]
WHERE 
  ([BZd_PodmiotID] = @BZd_PodmiotID) 
AND
  ([BZd_PodmiotTyp] = @BZd_PodmiotTyp) 
AND 
  (([BZd_DokumentTyp] = @BZd_DokumentTypFA) OR ([BZd_DokumentTyp] = @BZd_DokumentTypRVSRVZ) OR ([BZd_DokumentTyp] = @BZd_DokumentTypDEK) OR ([BZd_DokumentTyp] = @BZd_DokumentTypE))
AND 
  ([BZd_Numer] = @BZd_Numer) 
AND
  ([BZd_Kwota] = @BZd_Kwota) 
AND 
  ([BZd_KwotaRoz] = 0) 
AND
  ([BZd_Waluta] = @BZd_Waluta)
AND
  ([BZd_Kierunek] = @BZd_Kierunek) 
AND
  ([BZd_Rozliczono]=1) 
AND
  ([BZd_Rozliczono2]=1) 
AND
  ([BZd_DataDok] >= @BZd_DataDok) 
AND
  ([BZd_Stan] <> 0)
";
                    cmd.Parameters.AddWithValue("@BZd_PodmiotID", podmiotId);
                    cmd.Parameters.AddWithValue("@BZd_PodmiotTyp", podmiotTyp);
                    cmd.Parameters.AddWithValue("@BZd_DokumentTypFA", 1);    //faktura
                    cmd.Parameters.AddWithValue("@BZd_DokumentTypRVSRVZ", 2);    //Rachunek VAT, Sprzedaż Rejestru VAT, Zakup Rejestru VAT
                    cmd.Parameters.AddWithValue("@BZd_DokumentTypDEK", 6);   //Dokument finansowy
                    cmd.Parameters.AddWithValue("@BZd_DokumentTypE", 8);   //Paragon     
                    cmd.Parameters.AddWithValue("@BZd_Numer", nrDokumentu);
                    // Amounts are matched as absolute values, and the sign becomes the direction.
                    // For example, kwota -150.00 gives @BZd_Kwota 150.00 and @BZd_Kierunek -1,
                    // while kwota 0 gives direction 1.
                    cmd.Parameters.AddWithValue("@BZd_Kwota", Math.Abs(kwota));
                    // PLN is sent as an empty string, so events in that currency are expected to
                    // carry an empty currency. Callers pass the account currency uppercased, so
                    // "pln" is mapped the same way.
                    cmd.Parameters.AddWithValue("@BZd_Waluta", waluta == "PLN" ? "" : waluta);
                    cmd.Parameters.AddWithValue("@BZd_Kierunek", kwota >= 0 ? 1 : -1); //dla uproszczenia; nie ma znaczenia dla kasy winien/ma
                    // The cutoff is today's local date minus 90 days. Because the filter uses >=,
                    // an event dated exactly on the cutoff still matches.
                    cmd.Parameters.AddWithValue("@BZd_DataDok", DateTime.Today.AddDays(-90)); //domyślnie operujemy tylko na danych z ostatnich 90 dni

                    // ExecuteScalar returns the first column of the first row. If several events
                    // qualify, the query has no ORDER BY and the row the server returns first is
                    // taken; the amount-only overload instead rejects multiple matches.
                    object val = cmd.ExecuteScalar();
                    // A null result means no row was returned, and DBNull means the id column
                    // itself was NULL. Both leave the result null.
                    if ((val != null) && (val != DBNull.Value))
                    {
                        result = Convert.ToInt32(val);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Applies the same filters as the overload above, minus the document number. Since amount,
        /// party, currency and direction alone can fit several events, this overload returns an id
        /// only when exactly one row matches.
        /// </summary>
        private Int32? GetBnkZdarzenieDoRozliczenia(SqlConnection conn, SqlTransaction trans, PodmiotTyp podmiotTyp, Int32 podmiotId, Decimal kwota, String waluta)
        {
            Int32? result = null;

            using (SqlCommand cmd = conn.CreateCommand())
            {
                cmd.CommandTimeout = NotifySettings.DatabaseConnectivity.CommandTimeout;
                cmd.Transaction = trans;
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = @"
SELECT 
    [BZd_BZdID]
FROM 
    [CDN].[BnkZdarzenia]
WHERE 
  ([BZd_PodmiotID] = @BZd_PodmiotID) 
AND
  ([BZd_PodmiotTyp] = @BZd_PodmiotTyp) 
AND 
  (([BZd_DokumentTyp] = @BZd_DokumentTypFA) OR ([BZd_DokumentTyp] = @BZd_DokumentTypRVSRVZ) OR ([BZd_DokumentTyp] = @BZd_DokumentTypDEK) OR ([BZd_DokumentTyp] = @BZd_DokumentTypE)) 
AND 
  ([BZd_Kwota] = @BZd_Kwota) 
AND 
  ([BZd_KwotaRoz] = 0) 
AND
  ([BZd_Waluta] = @BZd_Waluta)
AND
  ([BZd_Kierunek] = @BZd_Kierunek) 
AND
  ([BZd_Rozliczono]=1) 
AND
  ([BZd_Rozliczono2]=1) 
AND
  ([BZd_DataDok] >= @BZd_DataDok) 
AND
  ([BZd_Stan] <> 0)
";
                cmd.Parameters.AddWithValue("@BZd_PodmiotID", podmiotId);
                cmd.Parameters.AddWithValue("@BZd_PodmiotTyp", podmiotTyp);
                cmd.Parameters.AddWithValue("@BZd_DokumentTypFA", 1);    //faktura
                cmd.Parameters.AddWithValue("@BZd_DokumentTypRVSRVZ", 2);    //Rachunek VAT, Sprzedaż Rejestru VAT, Zakup Rejestru VAT
                cmd.Parameters.AddWithValue("@BZd_DokumentTypDEK", 6);   //Dokument finansowy
                cmd.Parameters.AddWithValue("@BZd_DokumentTypE", 8);   //Paragon     
                cmd.Parameters.AddWithValue("@BZd_Kwota", Math.Abs(kwota));
                cmd.Parameters.AddWithValue("@BZd_Waluta", waluta == "PLN" ? "" : waluta);
                cmd.Parameters.AddWithValue("@BZd_Kierunek", kwota >= 0 ? 1 : -1); //dla uproszczenia; nie ma znaczenia dla kasy winien/ma
                cmd.Parameters.AddWithValue("@BZd_DataDok", DateTime.Today.AddDays(-90)); //domyślnie operujemy tylko na danych z ostatnich 90 dni

                using (SqlDataReader rdr = cmd.ExecuteReader())
                {
                    while (rdr.Read())
                    {
                        // A second row makes the match ambiguous, so the result is reset to null
                        // and reading stops. For example, 0 rows give null, 1 row gives its id,
                        // and 2 or more rows give null.
                        if (result != null)
                        {
                            result = null;  //dokument jest nieprecyzyjnie zdefiniowany - wiele pasują
                            break;
                        }
                        else
                        {
                            result = Convert.ToInt32(rdr["BZd_BZdID"]);
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Rozlicza pozycję na rachunku bankowym.
        /// </summary>
        private bool RozliczDokumentByDokumentFinansowy(SqlConnection conn, SqlTransaction trans, Int32 bnkZapisId, ITransaction.ITransaction t, Int32 podmiotId, PodmiotTyp podmiotTyp, string nrDokumentu)
        {
            //szuka się dokumentu

            if (!string.IsNullOrEmpty(nrDokumentu))
            {
                // The currency comes from the account _a, not from the transaction, and is
                // uppercased before the PLN comparison in the lookup.
                Int32? bnkZdarzenieId = GetBnkZdarzenieDoRozliczenia(conn, trans, podmiotTyp, podmiotId, t.TransactionAmount, _a.AccountCurrency.ToUpper(), nrDokumentu);

                //Rozlicza dokument
                if (bnkZdarzenieId != null)
                {
                    // RozliczDokument returns true once all steps have run; otherwise it throws,
                    // leaving the caller's transaction to handle the failure.
                    return RozliczDokument(conn, trans, bnkZapisId, t, podmiotId, podmiotTyp, bnkZdarzenieId.Value);
                }
            }

            // False means nothing was settled, either because the number was empty or because no
            // event matched. The caller can then try another matching method, such as
            // RozliczDokumentByKwota.
            return false;
        }

        /// <summary>
        /// Rozlicza pozycję na rachunku bankowym.
        /// </summary>
        private bool RozliczDokumentByKwota(SqlConnection conn, SqlTransaction trans, Int32 bnkZapisId, ITransaction.ITransaction t, Int32 podmiotId, PodmiotTyp podmiotTyp)
        {
            //szuka się dokumentu
            Int32? bnkZdarzenieId = GetBnkZdarzenieDoRozliczenia(conn, trans, podmiotTyp, podmiotId, t.TransactionAmount, _a.AccountCurrency.ToUpper());

            //Rozlicza dokument
            if (bnkZdarzenieId != null)
            {
                // The id is non-null only when exactly one event matched, so an ambiguous amount
                // never settles a document.
                return RozliczDokument(conn, trans, bnkZapisId, t, podmiotId, podmiotTyp, bnkZdarzenieId.Value);
            }

            // False tells the caller that no unique event with this amount, party, currency and
            // direction exists.
            return false;
        }

        /// <summary>
        /// Settles the bank entry (the left side, id bnkZapisId) against the event (the right side,
        /// id bnkZdarzenieId). The order is: build the number string, run the split-payment check,
        /// insert the BnkRozKwoty row, update the event timestamp, then optionally update the VAT
        /// register. A failure at any step throws before the later steps run.
        /// </summary>
        private bool RozliczDokument(SqlConnection conn, SqlTransaction trans, Int32 bnkZapisId, ITransaction.ITransaction t, Int32 podmiotId, PodmiotTyp podmiotTyp, Int32 bnkZdarzenieId)
        {
            //rozliczenie dokumentu
            int ddfId = GetDokDefId(conn, trans, RKUR_DOK_KLASA, RKUR_DOK_SYMBOL);

            string symbol = null;
            string numerString = "";

            // The string returned by GetDokDefNumerator is passed through DekodujNumerator
            // together with the booking date, the account currency and RKUR_DOK_SYMBOL. The result
            // is stored as BRK_NumerString.
            GetDokDefNumerator(conn, trans, ddfId, ref symbol, out numerString);
            numerString = DekodujNumerator(numerString, t.TransactionBookingDate, _a.AccountCurrency.ToUpper(), RKUR_DOK_SYMBOL);


            SqlCommand comm = null;

            //Błąd parametru BZd_SplitPay. SP - jest gdy dokument rozliczany przez KPR jest podzielony.
            comm = conn.CreateCommand();
            comm.CommandTimeout = NotifySettings.DatabaseConnectivity.CommandTimeout;
            comm.Transaction = trans;
            comm.CommandType = System.Data.CommandType.Text;
            comm.CommandText = @"
 IF EXISTS (
    SELECT * 
    FROM 
        [CDN].[BnkZdarzenia] 
    WHERE 
        BZd_SplitPay <> 0 AND BZd_Rozliczono = 0 AND BZd_BZdID = @BZd_BZdID
 )
  BEGIN
   RAISERROR(N'Błąd parametru BZd_SplitPay w BnkZdarzenia = %s', 16, 1) 
  END
";
            comm.Parameters.AddWithValue("@BZd_BZdID", bnkZdarzenieId);
            // The batch raises a severity-16 error when the event has BZd_SplitPay set but
            // BZd_Rozliczono is 0. SqlClient surfaces that error as a SqlException here, so the
            // insert below never runs for such an event.
            comm.ExecuteNonQuery();


            //rozliczenie
            comm = conn.CreateCommand();
            comm.CommandTimeout = NotifySettings.DatabaseConnectivity.CommandTimeout;
            comm.Transaction = trans;
            comm.CommandType = System.Data.CommandType.Text;
            // The batch reads the system-currency amounts of the bank entry (L) and the event (P)
            // and stores their difference. Only a nonzero difference draws a new number: the
            // highest non-negative BRK_NumerNr for the same number string, plus 1. The tablock and
            // updlock hints hold that table lock until the transaction ends, so a concurrent
            // settlement cannot draw the same number. For example, 1000.00 against 980.00 gives a
            // difference of 20.00, and with an existing maximum of 4 the row gets 5. The delay is
            // the number of days the booking date falls after the event's due date (due on the
            // 10th, booked on the 15th gives 5), and 0 otherwise, including when the due date is
            // NULL.
            comm.CommandText = @"
DECLARE @BRK_KwotaSysL Decimal(15,2)
DECLARE @BRK_KwotaSysP Decimal(15,2)
DECLARE @BRK_RoznicaKursowaSys Decimal(15,2)
DECLARE @BZd_Termin datetime
DECLARE @BRK_Zwloka int

SELECT @BRK_KwotaSysL = BZp_KwotaSys FROM [CDN].[BnkZapisy] WHERE BZp_BZpID = @BRK_LDokID
SELECT @BRK_KwotaSysP = BZd_KwotaSys FROM [CDN].[BnkZdarzenia] WHERE BZd_BZdID = @BRK_PDokID

SELECT @BRK_RoznicaKursowaSys = @BRK_KwotaSysL - @BRK_KwotaSysP

IF (@BRK_RoznicaKursowaSys <> 0)
BEGIN
    SELECT @BRK_NumerNr = IsNull(MAX(BRK_NumerNr), 0) + 1 FROM [CDN].[BnkRozKwoty] with (tablock,updlock) WHERE BRK_NumerString = @BRK_NumerString AND BRK_NumerNr>=0
END

SELECT @BZd_Termin = BZd_Termin FROM [CDN].[BnkZdarzenia] WHERE BZd_BZdID = @BRK_PDokID
SELECT @BRK_Zwloka = 0
IF (@BRK_DataDok > @BZd_Termin)
BEGIN
    SELECT @BRK_Zwloka = CONVERT(int, DATEDIFF(day, @BZd_Termin, @BRK_DataDok))
END

INSERT INTO 
    [CDN].[BnkRozKwoty]
 (
BRK_Kwota,

BRK_KwotaSysL,
BRK_KwotaSysP,
BRK_RoznicaKursowaSys,

BRK_DDfId,
BRK_NumerString,
BRK_NumerNr,
BRK_DataDok,
BRK_Zwloka,

BRK_LDokTyp,
BRK_LDokID,
BRK_PDokTyp,
BRK_PDokID,

BRK_LPodTyp,
BRK_LPodID,
BRK_PPodTyp,
BRK_PPodID,

BRK_RozliczenieAutomatyczne,
BRK_KolumnaKPR,
BRK_KolumnaRyc,

BRK_KontoWn1,
BRK_KontoMa1,
BRK_KontoWn2,
BRK_KontoMa2,

BRK_AutoOffLine,
BRK_ImportRowId,

BRK_OpeZalId,
BRK_StaZalId,
BRK_TS_Zal,
BRK_OpeModId,
BRK_StaModId,
BRK_TS_Mod,
BRK_OpeModKod,
BRK_OpeModNazwisko,
BRK_OpeZalKod,
BRK_OpeZalNazwisko,
BRK_ZakID
) 
VALUES 
(
@BRK_Kwota,
@BRK_KwotaSysL,
@BRK_KwotaSysP,
@BRK_RoznicaKursowaSys, 
@BRK_DDfId,
@BRK_NumerString,
@BRK_NumerNr,
@BRK_DataDok,
@BRK_Zwloka,
@BRK_LDokTyp,
@BRK_LDokID,
@BRK_PDokTyp,
@BRK_PDokID,
@BRK_LPodTyp,
@BRK_LPodID,
@BRK_PPodTyp,
@BRK_PPodID,
0, 
0, 
0, 
'','','','',
0,
'',
@BRK_OpeZalId,
@BRK_StaZalId,
@BRK_TS_Zal,
@BRK_OpeModId,
@BRK_StaModId,
@BRK_TS_Mod,
@BRK_OpeModKod,
@BRK_OpeModNazwisko,
@BRK_OpeZalKod,
@BRK_OpeZalNazwisko,
NULL
)

";
            // The absolute value is used because the transaction amount can be negative for
            // outgoing payments, while the settlement amount is stored unsigned.
            var kwotaBezWzgledu = Math.Abs(t.TransactionAmount); //czasami nie ma konta rozrachunkowego i nie mozna brac z "BZd_Kwota"
            // One timestamp is reused for the creation time, the modification time and the event
            // update, so all three carry the same value.
            var dataBiezaca = DateTime.Now;
            comm.Parameters.AddWithValue("@BRK_Kwota", kwotaBezWzgledu);
            comm.Parameters.AddWithValue("@BRK_DDfId", ddfId);
            comm.Parameters.AddWithValue("@BRK_NumerString", numerString);
            // -1 is kept when the exchange difference is zero. The batch overwrites this parameter
            // only in the nonzero case.
            comm.Parameters.AddWithValue("@BRK_NumerNr", -1);
            comm.Parameters.AddWithValue("@BRK_DataDok", t.TransactionBookingDate.Date);
            comm.Parameters.AddWithValue("@BRK_LDokTyp", 2);
            // The left side points at the bank entry and the right side at the event. Both sides
            // record the same party type and id because the event was chosen by that party.
            comm.Parameters.AddWithValue("@BRK_LDokID", bnkZapisId);
            comm.Parameters.AddWithValue("@BRK_PDokTyp", 1);
            comm.Parameters.AddWithValue("@BRK_PDokID", bnkZdarzenieId);
            comm.Parameters.AddWithValue("@BRK_LPodTyp", podmiotTyp);
            comm.Parameters.AddWithValue("@BRK_LPodID", podmiotId);
            comm.Parameters.AddWithValue("@BRK_PPodTyp", podmiotTyp);
            comm.Parameters.AddWithValue("@BRK_PPodID", podmiotId);
            comm.Parameters.AddWithValue("@BRK_OpeZalId", _operatorId);
            comm.Parameters.AddWithValue("@BRK_StaZalId", _stacjaId);
            comm.Parameters.AddWithValue("@BRK_OpeModId", _operatorId);
            comm.Parameters.AddWithValue("@BRK_StaModId", _stacjaId);
            comm.Parameters.AddWithValue("@BRK_TS_Zal", dataBiezaca);
            comm.Parameters.AddWithValue("@BRK_TS_Mod", dataBiezaca);
            comm.Parameters.AddWithValue("@BRK_OpeModKod", _operatorKod);
            comm.Parameters.AddWithValue("@BRK_OpeModNazwisko", _operatorNazwisko);
            comm.Parameters.AddWithValue("@BRK_OpeZalKod", _operatorKod);
            comm.Parameters.AddWithValue("@BRK_OpeZalNazwisko", _operatorNazwisko);

            try
            {
                comm.ExecuteNonQuery();
            }
            catch (SqlException e)
            {
                // Server errors whose message contains OPT32294 are rethrown as a plain Exception.
                // The new message carries the ids of both rows so the failing pair can be located.
                if (e.Message.Contains("OPT32294"))
                {
                    throw new Exception("Błąd OPT32294 Fix (Parametr split payment może być nie może być zaznaczony dla płatności nie podlegających rozliczeniu).\r\nRozliczenie: [BnkZdarzenia].[BZd_BZdID] = " + bnkZdarzenieId + ", [BnkZapisy].[BZp_BZpID] = " + bnkZapisId);
                }

                // Any other SqlException is rethrown unchanged, keeping its original stack trace.
                throw;
            }
            

            //BZd_TS_Mod dla rozliczonego dokumentu
            UpdateBnkZdarzenieMod(conn, trans, bnkZdarzenieId, dataBiezaca);

            //opcjonalne zmiana statusu zapłaty na fakturze kosztowej
            if (NotifySettings.UstawStatusZaplaconoWRejestrzeVAT)
            {
                // This step runs only when the setting is enabled. It touches VatNag rows that
                // match the event by number and amount, not by a direct link.
                UpdateVatNag(conn, trans, bnkZdarzenieId);
            }

            return true;
        }

        /// <summary>
        /// Writes only the modification timestamp of the settled event. The trailing SET returns
        /// the session to READ COMMITTED, so later commands on the same connection do not keep
        /// reading uncommitted data.
        /// </summary>
        private void UpdateBnkZdarzenieMod(SqlConnection conn, SqlTransaction trans, Int32 bnkZdarzenieId,
            DateTime dataBiezaca)
        {
            using (SqlCommand comm = conn.CreateCommand())
            {
                comm.CommandTimeout = NotifySettings.DatabaseConnectivity.CommandTimeout;
                comm.Transaction = trans;
                comm.CommandType = System.Data.CommandType.Text;
                comm.CommandText = @"
SET TRANSACTION ISOLATION LEVEL READ UNCOMMITTED;

UPDATE 
    [CDN].[BnkZdarzenia]
SET
    BZd_TS_Mod = @BZd_TS_Mod
WHERE
	BZd_BZdID = @BZd_BZdID

SET TRANSACTION ISOLATION LEVEL READ COMMITTED;
";
                comm.Parameters.AddWithValue("@BZd_TS_Mod", dataBiezaca);
                comm.Parameters.AddWithValue("@BZd_BZdID", bnkZdarzenieId);

                comm.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Marks as paid the VatNag rows that are still unpaid and whose document number and gross
        /// amount equal the event's stored number and amount. This can affect zero, one or several
        /// rows. If the event id does not exist, both subqueries yield NULL, the equality tests
        /// fail and nothing changes.
        /// </summary>
        private void UpdateVatNag(SqlConnection conn, SqlTransaction trans, Int32 bnkZdarzenieId)
        {
            using (SqlCommand comm = conn.CreateCommand())
            {
                comm.CommandTimeout = NotifySettings.DatabaseConnectivity.CommandTimeout;
                comm.Transaction = trans;
                comm.CommandType = System.Data.CommandType.Text;
                comm.CommandText = @"
UPDATE 
	[CDN].[VatNag]
SET 
	VaN_Zaplacono = 1
WHERE 
	VaN_Zaplacono = 0
AND
	VaN_Dokument = (SELECT [BZd_Numer] FROM [CDN].[BnkZdarzenia] WITH (NOLOCK) WHERE [BZd_BZdID] = @BZd_BZdID)
AND
	VaN_RazemBrutto = (SELECT [BZd_Kwota] FROM [CDN].[BnkZdarzenia] WITH (NOLOCK) WHERE [BZd_BZdID] = @BZd_BZdID)
";
                comm.Parameters.AddWithValue("@BZd_BZdID", bnkZdarzenieId);

                comm.ExecuteNonQuery();
            }
        }
    }
}
