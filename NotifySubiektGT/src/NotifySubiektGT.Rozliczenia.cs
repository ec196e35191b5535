/*
 * Settles an open receivable or liability against a bank operation, and finds out which open
 * document a payment belongs to. All work runs on the caller's connection and transaction. The
 * lookup methods join the unsettled-finance view to nz__Finanse and filter by amount tolerance,
 * currency, a date window and either counterparty, counterparty plus document number, or payer of
 * a transferred document. Each lookup returns an id only when exactly one row matches, and that id
 * goes to RozliczDokument, which allocates a new id and inserts the settlement row. Further
 * helpers resolve operator and category ids by name and recompute statement or cash report
 * balances.
 */
using System;
using System.Data;
using System.Windows.Forms;
using INotify.StatementExportNotify;
using System.Data.SqlClient;
using INotify;

namespace dorvaRel
{
    /// <summary>
    /// operacja tworzaca zobowiazanie
    /// </summary>
    public partial class NotifySubiektGT: StatementExportNotifyBase, INotify4
    {
        /// <summary>
        /// rozlicza dokument zobowiazania/naleznosci z operacja bankowa
        /// </summary>
        private bool RozliczDokumentByKontrahentKwota(SqlConnection conn, SqlTransaction trans, int operacjaBankowaId, ITransaction.ITransaction t, int podmiotId, TypObiektu podmiotTyp)
        {
            string nrDokumentuRozliczanego;
            decimal kwotaDokumentuRozliczanego;
            // Matching uses only counterparty and amount, so a null id covers both no candidate
            // and several candidates; in either case nothing is written and false is returned.
            int? nzFinanseId = GetFinanseRozNierozliczone(conn, trans, podmiotTyp, podmiotId, t.TransactionAmount, out nrDokumentuRozliczanego, out kwotaDokumentuRozliczanego);
            if (!nzFinanseId.HasValue)
            {
                return false;
            }
            // The document's own value is passed on so that RozliczDokument can cap the settled
            // amount at it.
            return RozliczDokument(conn, trans, operacjaBankowaId, t, nzFinanseId.Value, kwotaDokumentuRozliczanego, nrDokumentuRozliczanego);
        }

        /// <summary>
        /// rozlicza dokument zobowiazania/naleznosci o podanym numerze z operacja bankowa
        /// </summary>
        private bool RozliczDokumentByKontrahentKwotaDokumentFinansowy(SqlConnection conn, SqlTransaction trans, int operacjaBankowaId, ITransaction.ITransaction t, int podmiotId, TypObiektu podmiotTyp, string nrDokumentu)
        {
            // A null or empty number returns false at once, without querying the database.
            if (!string.IsNullOrEmpty(nrDokumentu))
            {
                string nrDokumentuRozliczanego;
                decimal kwotaDokumentuRozliczanego;
                int? nzFinanseId = GetFinanseRozNierozliczone(conn, trans, podmiotTyp, podmiotId, t.TransactionAmount, nrDokumentu, out nrDokumentuRozliczanego, out kwotaDokumentuRozliczanego);

                if (nzFinanseId.HasValue)
                {
                    return RozliczDokument(conn, trans, operacjaBankowaId, t, nzFinanseId.Value, kwotaDokumentuRozliczanego, nrDokumentuRozliczanego);
                }
            }
            return false;
        }

        /// <summary>
        /// metoda rozliczajaca dokument 
        /// </summary>
        private bool RozliczDokument(SqlConnection conn, SqlTransaction trans, int operacjaBankowaId, ITransaction.ITransaction t, int nzFinanseId, decimal kwotaDokumentu, string nrDokumentu)
        {
            // The new settlement row's id comes from spIdentyfikator: name nz_FinanseSplata, count
            // 1, with the result written back into the InputOutput parameter @wynik. The call runs
            // inside the caller's transaction, so whatever it changes commits or rolls back
            // together with the insert.
            SqlCommand cmd = conn.CreateCommand(); cmd.Transaction = trans;
            cmd.CommandText = @"spIdentyfikator";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Parameters.AddWithValue("@nazwa", @"nz_FinanseSplata");
            cmd.Parameters.AddWithValue("@liczba", 1);
            cmd.Parameters.AddWithValue("@wynik", 0);
            cmd.Parameters["@wynik"].Direction = ParameterDirection.InputOutput;
            cmd.ExecuteNonQuery();

            // A direct cast is used, so a DBNull or non-int value in @wynik throws here, before
            // any settlement row is inserted.
            int LastNzFinanseSplataId = (int)cmd.Parameters["@wynik"].Value;

            cmd = conn.CreateCommand(); cmd.Transaction = trans;
            cmd.CommandType = CommandType.Text;
            // This batch reads nzf_MetodaKasowa from whichever of the two linked rows has type 39
            // or 40. It derives nzs_Rodzaj from that row: type 39 without correction gives 0, type
            // 40 without correction gives 1, and the correction flag swaps these. It then inserts
            // the settlement with fixed flags. When @GenerujTytulem is 1, it also overwrites the
            // payment row's nzf_Tytulem with the settled document number.
            cmd.CommandText = @"
DECLARE @nzf_MetodaKasowa bit

SELECT 
    @nzf_MetodaKasowa = nzf_MetodaKasowa
FROM 
    nz__Finanse
WHERE 
    (nzf_Id = @nzs_IdSplaty OR nzf_Id = @nzs_IdDlugu)
AND 
    (nzf_Typ = 39 OR nzf_Typ = 40)

DECLARE @nzf_Rodzaj int

SET @nzf_Rodzaj = (SELECT CASE
WHEN nzf_Typ=39 AND nzf_Korekta=1 THEN 1
WHEN nzf_Typ=40 AND nzf_Korekta=1 THEN 0
WHEN nzf_Typ=39 AND nzf_Korekta=0 THEN 0
WHEN nzf_Typ=40 AND nzf_Korekta=0 THEN 1
ELSE -1
END nzf_Rodzaj
FROM 
    nz__Finanse
WHERE 
    (nzf_Id = @nzs_IdSplaty OR nzf_Id = @nzs_IdDlugu)
AND 
    (nzf_Typ = 39 OR nzf_Typ = 40)
)

INSERT INTO [nz_FinanseSplata]
(
            [nzs_Id]
           ,[nzs_IdSplaty]
           ,[nzs_IdDlugu]
           ,[nzs_WartoscWaluta]
           ,[nzs_IdWaluty]
           ,[nzs_Data]
           ,[nzs_Typ]
           ,[nzs_WartoscWalutaDlugu]
           ,[nzs_IdWalutyDlugu]
           ,[nzs_WylaczBadanieZgodnosci]
           ,[nzs_MetodaKasowa]
           ,[nzs_Rodzaj]
           ,[nzs_AutoPrzeliczanie]
           ,[nzs_IdTransakcjiVat]
)
     VALUES
(
            @nzs_Id
           ,@nzs_IdSplaty
           ,@nzs_IdDlugu
           ,@nzs_WartoscWaluta
           ,@nzs_IdWaluty
           ,@nzs_Data
           ,@nzs_Typ
           ,@nzs_WartoscWalutaDlugu
           ,@nzs_IdWalutyDlugu
           ,0
           ,@nzf_MetodaKasowa
           ,@nzf_Rodzaj
           ,1
           ,0
)

IF (@GenerujTytulem = 1)
BEGIN
    UPDATE [nz__Finanse] SET nzf_Tytulem=@nzf_Tytulem WHERE nzf_Id=@nzs_IdSplaty
END

";
            // The settled value is the smaller of the two absolute amounts. A transaction of
            // -150.00 against a document of 120.00 settles 120.00. A transaction of 98.00 against
            // a document of 100.00, accepted by the underpayment tolerance, settles 98.00.
            decimal roznica = Math.Abs(t.TransactionAmount);
            if (roznica > Math.Abs(kwotaDokumentu))
            {
                roznica = Math.Abs(kwotaDokumentu);
            }

            // The account currency, upper-cased, is used for both the payment side and the debt
            // side, matching the currency filter the lookups applied.
            string currency = _a.AccountCurrency.ToUpper();
            cmd.Parameters.AddWithValue("@nzs_Id", LastNzFinanseSplataId);
            cmd.Parameters.AddWithValue("@nzs_IdSplaty", operacjaBankowaId);
            cmd.Parameters.AddWithValue("@nzs_IdDlugu", nzFinanseId);
            cmd.Parameters.AddWithValue("@nzs_WartoscWaluta", roznica);
            cmd.Parameters.AddWithValue("@nzs_IdWaluty", currency);
            // Only the date part of the booking date is stored, so the time of day never reaches
            // nzs_Data.
            cmd.Parameters.AddWithValue("@nzs_Data", t.TransactionBookingDate.Date);
            cmd.Parameters.AddWithValue("@nzs_Typ", 1);
            cmd.Parameters.AddWithValue("@nzs_WartoscWalutaDlugu", roznica);
            cmd.Parameters.AddWithValue("@nzs_IdWalutyDlugu", currency);
            // This setting drives the IF block at the end of the SQL batch.
            cmd.Parameters.AddWithValue("@GenerujTytulem", NotifySettings.SetFlagGenerujTytulem);
            cmd.Parameters.AddWithValue("@nzf_Tytulem", nrDokumentu);

            // If the insert fails, diagnostic data is gathered and shown to the user, and then the
            // original exception is rethrown.
            try
            {
                cmd.ExecuteNonQuery();
            }
            catch(Exception ex)
            {

                string dbg = "";
                // A separate connection is opened at ReadUncommitted, so it can read the rows even
                // while the caller's failing transaction still holds locks on them or has
                // uncommitted changes to them. Its own transaction is never committed and ends
                // when the connection is disposed.
                using (var debugConn = new SqlConnection(GetConnectionString()))
                {
                    debugConn.Open();
                    var debugCmd = debugConn.CreateCommand();
                    debugCmd.Transaction = debugConn.BeginTransaction(System.Data.IsolationLevel.ReadUncommitted);
                    // One row of nz__Finanse is built into a single pipe-separated line. The same
                    // command is run twice, once per id, by changing the parameter value.
                    debugCmd.CommandText = @"SELECT 
convert(varchar(255),[nzf_Id]) + ' | ' + 
convert(varchar(255),[nzf_Data]) + ' | ' + 
convert(varchar(255), [nzf_Typ])  + ' | ' +
convert(varchar(255), [nzf_WartoscPierwotna],2)  + ' | ' +
convert(varchar(255), [nzf_WartoscPierwotnaWaluta],2)  + ' | ' +
convert(varchar(255), [nzf_Wartosc],2)  + ' | ' +
convert(varchar(255), [nzf_WartoscWaluta],2)  + ' | ' +
convert(varchar(255), [nzf_Splata],2)  + ' | ' +
convert(varchar(255), [nzf_SplataWaluta],2)  + ' | ' +
convert(varchar(255), [nzf_IdWaluty])  + ' | ' +
convert(varchar(255), [nzf_Kurs],2)  + ' | ' +
convert(varchar(255), [nzf_RodzajKursu])  + ' | ' +
convert(varchar(255), [nzf_LiczbaJednostek])  + ' | ' +
convert(varchar(255), [nzf_NumerPelny])
  FROM [nz__Finanse]
WHERE 
nzf_Id=@nzf_Id";
                    debugCmd.Parameters.AddWithValue("@nzf_Id", operacjaBankowaId); 
                    debugCmd.Parameters["@nzf_Id"].Value = operacjaBankowaId; 
                    // "S:" marks the payment (bank operation) row. When no row exists, the "as
                    // string" cast yields null, which concatenates as empty.
                    dbg += "S:" + ((debugCmd.ExecuteScalar() as string));
                    debugCmd.Parameters["@nzf_Id"].Value = nzFinanseId; 
                    dbg += "\r\n";
                    // "D:" marks the debt row being settled.
                    dbg += "D:" + ((debugCmd.ExecuteScalar() as string));
                    MessageBox.Show(string.Format("Błąd podczas próby rozliczenia operacji: {0}.\r\nId spłaty: {1}\r\nId długu: {2}\r\nKwota operacji: {3} {4}\r\nOperacja:\r\n{5}\r\n{6}", ex.Message, operacjaBankowaId, nzFinanseId, t.TransactionAmount, currency, t.TransactionDescription, dbg), "emSzmal 3", MessageBoxButtons.OK);
                }
                // A plain throw keeps the original stack trace, so the caller's transaction
                // handling sees the real SQL error.
                throw;
            }
            // True is reached only after the insert and the optional title update have run without
            // error.
            return true;
        }

        /// <summary>
        /// wyszukuje jedyną nierozliczoną należność lub zobowiązanie o podanym numerze i kwocie w granicach tolerancji
        /// </summary>
        private int? GetFinanseRozNierozliczone(SqlConnection conn, SqlTransaction trans, TypObiektu podmiotTyp, int podmiotId, decimal kwota, string nrDokumentu, out string nrDokumentuRozliczanego, out decimal kwotaDokumentuRozliczanego)
        {
            // The out values are reset first, so a caller that receives null sees an empty number
            // and a zero amount. The exception is the case of several matches, described below.
            nrDokumentuRozliczanego = "";
            kwotaDokumentuRozliczanego = 0.0M;
            // Without a document number no query is run and the method returns null.
            if (!string.IsNullOrEmpty(nrDokumentu))
            {
                var cmd = conn.CreateCommand(); cmd.Transaction = trans;
                cmd.CommandType = CommandType.Text;

                // Only one UNION branch can yield rows, because @nzf_Typ is either 39 or 40. A row
                // qualifies when its full number, currency and counterparty match, it has no
                // payment recorded, it is not older than the date cutoff, and @kwota lies in the
                // range from value minus underpayment tolerance to value plus overpayment
                // tolerance. For example, value 100.00 with tolerances 2 and 5 accepts amounts
                // from 98.00 to 105.00.
                cmd.CommandText = @"
SELECT 
  v.[nzf_Id], v.[nzf_NumerPelny], f.[nzf_WartoscWaluta]
FROM 
    [vwFinanseRozNierozliczone] v
JOIN 
    [nz__Finanse] f 
ON 
    v.nzf_Id = f.nzf_Id 
WHERE 
  (v.[nzf_Typ] = 39) AND (@nzf_Typ = 39) AND
  (v.[nzf_Data] >= @nzf_Data) AND
  (v.[nzf_NumerPelny] = @nzf_NumerPelny) AND
  (  ((f.[nzf_WartoscWaluta] - @niedoplata) <= @kwota) AND (@kwota <= (f.[nzf_WartoscWaluta] + @nadplata)) AND (v.[zobowiazanie] IS NULL)  ) AND
  (f.[nzf_IdWaluty] = @nzf_IdWaluty) AND
  (f.[nzf_IdObiektu] = @nzf_IdObiektu) AND
  (f.[nzf_TypObiektu] = @nzf_TypObiektu) AND 
  (f.[nzf_Splata] = 0) AND 
  (f.[nzf_SplataWaluta] = 0)
UNION
SELECT 
  v.[nzf_Id], v.[nzf_NumerPelny], f.[nzf_WartoscWaluta]     
FROM 
    [vwFinanseRozNierozliczone] v
JOIN 
    [nz__Finanse] f 
ON 
    v.nzf_Id = f.nzf_Id 
WHERE 
  (v.[nzf_Typ] = 40) AND (@nzf_Typ = 40) AND
  (v.[nzf_Data] >= @nzf_Data) AND
  (v.[nzf_NumerPelny] = @nzf_NumerPelny) AND
  (  (v.[naleznosc] IS NULL) AND ((f.[nzf_WartoscWaluta] - @niedoplata) <= @kwota) AND (@kwota <= (f.[nzf_WartoscWaluta] + @nadplata))  ) AND
  (f.[nzf_IdWaluty] = @nzf_IdWaluty) AND
  (f.[nzf_IdObiektu] = @nzf_IdObiektu) AND
  (f.[nzf_TypObiektu] = @nzf_TypObiektu) AND 
  (f.[nzf_Splata] = 0) AND 
  (f.[nzf_SplataWaluta] = 0)

";
                string currency = _a.AccountCurrency.ToUpper();
                // The sign picks the branch: 250.00 maps to type 39, -250.00 maps to type 40, and
                // zero counts as positive.
                cmd.Parameters.AddWithValue("@nzf_Typ", kwota >= 0.0M ? 39 : 40);
                cmd.Parameters.AddWithValue("@nzf_IdObiektu", podmiotId);
                cmd.Parameters.AddWithValue("@nzf_TypObiektu", podmiotTyp);
                cmd.Parameters.AddWithValue("@nzf_NumerPelny", nrDokumentu);
                // The amount is compared as an absolute value because the branch already carries
                // the direction.
                cmd.Parameters.AddWithValue("@kwota", Math.Abs(kwota));
                // Taking absolute values means a tolerance entered as negative still widens the
                // accepted range instead of narrowing it.
                cmd.Parameters.AddWithValue("@niedoplata", Math.Abs(this.NotifySettings.TolerancjaKwotyRozliczeniaNiedoplata));
                cmd.Parameters.AddWithValue("@nadplata", Math.Abs(this.NotifySettings.TolerancjaKwotyRozliczeniaNadplata));
                cmd.Parameters.AddWithValue("@nzf_IdWaluty", currency);
                // The date cutoff is today minus IdentifyMaxPeriodInDays; with 30, documents dated
                // more than 30 days before today are skipped.
                cmd.Parameters.AddWithValue("@nzf_Data", DateTime.Today.AddDays(-1 * this.NotifySettings.IdentifyMaxPeriodInDays));
                using (var rdr = cmd.ExecuteReader())
                {
                    // The first row fills the result. A second row resets the result to null and
                    // stops, so the method returns an id only for a unique match. In that case the
                    // out values still hold the first row's number and amount.
                    int? result = null;
                    while (rdr.Read())
                    {
                        if (result.HasValue)
                        {
                            // jak znalezione więcej rozliczeń to nie wiemy którą finansę rozliczyć
                            result = null;
                            break;
                        }
                        result = Convert.ToInt32(rdr["nzf_Id"]);
                        nrDokumentuRozliczanego = (rdr["nzf_NumerPelny"] as string) ?? "";
                        kwotaDokumentuRozliczanego = Convert.ToDecimal(rdr["nzf_WartoscWaluta"]);
                    }
                    return result;
                }
            }
            // A null or empty number returns null without touching the database.
            return null;
        }

        /// <summary>
        /// wyszukuje jedyną nierozliczoną należność lub zobowiązanie o kwocie w granicach tolerancji
        /// </summary>
        private int? GetFinanseRozNierozliczone(SqlConnection conn, SqlTransaction trans, TypObiektu podmiotTyp, int podmiotId, decimal kwota, out string nrDokumentuRozliczanego, out decimal kwotaDokumentuRozliczanego)
        {
            // The out values start empty and zero for the null case.
            nrDokumentuRozliczanego = "";
            kwotaDokumentuRozliczanego = 0.0M;
            var cmd = conn.CreateCommand(); cmd.Transaction = trans;
            cmd.CommandType = CommandType.Text;

            // This has the same filters as the numbered lookup but without the document number, so
            // several open documents with similar amounts for one counterparty make the result
            // null.
            cmd.CommandText = @"
SELECT 
  v.[nzf_Id], v.[nzf_NumerPelny], f.[nzf_WartoscWaluta]
FROM 
    [vwFinanseRozNierozliczone] v
JOIN 
    [nz__Finanse] f 
ON 
    v.nzf_Id = f.nzf_Id 
WHERE 
  (v.[nzf_Typ] = 39) AND (@nzf_Typ = 39) AND
  (v.[nzf_Data] >= @nzf_Data) AND
  (  ((f.[nzf_WartoscWaluta] - @niedoplata) <= @kwota) AND (@kwota <= (f.[nzf_WartoscWaluta] + @nadplata)) AND (v.[zobowiazanie] IS NULL)  ) AND
  (f.[nzf_IdWaluty] = @nzf_IdWaluty) AND
  (f.[nzf_IdObiektu] = @nzf_IdObiektu) AND
  (f.[nzf_TypObiektu] = @nzf_TypObiektu) AND 
  (f.[nzf_Splata] = 0) AND 
  (f.[nzf_SplataWaluta] = 0)
UNION
SELECT 
  v.[nzf_Id], v.[nzf_NumerPelny], f.[nzf_WartoscWaluta]      
FROM 
    [vwFinanseRozNierozliczone] v
JOIN 
    [nz__Finanse] f 
ON 
    v.nzf_Id = f.nzf_Id 
WHERE 
  (v.[nzf_Typ] = 40) AND (@nzf_Typ = 40) AND
  (v.[nzf_Data] >= @nzf_Data) AND
  (  (v.[naleznosc] IS NULL) AND ((f.[nzf_WartoscWaluta] - @niedoplata) <= @kwota) AND (@kwota <= (f.[nzf_WartoscWaluta] + @nadplata))  ) AND
  (f.[nzf_IdWaluty] = @nzf_IdWaluty) AND
  (f.[nzf_IdObiektu] = @nzf_IdObiektu) AND
  (f.[nzf_TypObiektu] = @nzf_TypObiektu) AND 
  (f.[nzf_Splata] = 0) AND 
  (f.[nzf_SplataWaluta] = 0)

";
            string currency = _a.AccountCurrency.ToUpper();
            // As in the numbered overload, a non-negative amount selects type 39 and a negative
            // one selects type 40.
            cmd.Parameters.AddWithValue("@nzf_Typ", kwota >= 0.0M ? 39 : 40);
            cmd.Parameters.AddWithValue("@nzf_IdObiektu", podmiotId);
            cmd.Parameters.AddWithValue("@nzf_TypObiektu", podmiotTyp);
            cmd.Parameters.AddWithValue("@kwota", Math.Abs(kwota));
            cmd.Parameters.AddWithValue("@niedoplata", Math.Abs(this.NotifySettings.TolerancjaKwotyRozliczeniaNiedoplata));
            cmd.Parameters.AddWithValue("@nadplata", Math.Abs(this.NotifySettings.TolerancjaKwotyRozliczeniaNadplata));
            cmd.Parameters.AddWithValue("@nzf_IdWaluty", currency);
            // The same date window is used as in the numbered lookup.
            cmd.Parameters.AddWithValue("@nzf_Data", DateTime.Today.AddDays(-1 *this.NotifySettings.IdentifyMaxPeriodInDays));
            using (var rdr = cmd.ExecuteReader())
            {
                // Uniqueness is required here too: any second matching row produces null.
                int? result = null;
                while (rdr.Read())
                {
                    if (result.HasValue)
                    {
                        // jak znalezione więcej rozliczeń to nie wiemy którą finansę rozliczyć
                        result = null;
                        break;
                    }
                    result = Convert.ToInt32(rdr["nzf_Id"]);
                    nrDokumentuRozliczanego = (rdr["nzf_NumerPelny"] as string) ?? "";
                    kwotaDokumentuRozliczanego = Convert.ToDecimal(rdr["nzf_WartoscWaluta"]);
                }
                return result;
            }
        }

        /// <summary>
        /// metoda znajduje dokument zobowiazania/naleznosci o zblizonej kwocie (w granicach tolerancji) przypisany do platnika
        /// metoda rowniez sprawdza czy w bazie nie istnieje inny pasujacy dokument - wtedy nie zwraca zadnego
        /// </summary>
        /// <param name="podmiotId">i/o - podmiot - jezeli podmiot jest przypisany do wyciagu z cesji i w polu platnik istnieje wpis o ktory dokument ARku konkretnie chodzi to metoda
        /// sprawdza czy rzeczywiscie jest to podmiot dla wskazanego dokumentu jak nie jest to z bazy wyszukuje odpowiedni podmiot i zwraca go w tym parametrze</param>
        /// <returns>
        /// znaleziony nierozliczony dokument
        /// </returns>
        private int? GetFinanseRozNierozliczoneCesja(SqlConnection conn, SqlTransaction trans, ref TypObiektu podmiotTyp, ref int podmiotId, decimal kwota, int? dokId, out string nrDokumentuRozliczanego, out decimal kwotaDokumentuRozliczanego)
        {
            // The out values start empty and zero for the null case.
            nrDokumentuRozliczanego = "";
            kwotaDokumentuRozliczanego = 0.0M;
            var cmd = conn.CreateCommand(); cmd.Transaction = trans;
            cmd.CommandType = CommandType.Text;

            // No counterparty filter is applied here. Instead, rows must be marked
            // nzf_Przeniesiony = 1. Their auto document must count exactly once in dok__Dokument
            // with the given payer. When @dok_Id is set, it must also be that document. When
            // @dok_Id is NULL, the OR branch makes the document id test always true, so only the
            // payer is checked.
            cmd.CommandText = @"
SELECT 
    v.[nzf_Id], 
    v.[nzf_NumerPelny],
    f.[nzf_IdObiektu],
    f.[nzf_TypObiektu],
    f.[nzf_WartoscWaluta]
FROM 
    [vwFinanseRozNierozliczone] v
JOIN 
    [nz__Finanse] f 
ON 
    v.nzf_Id = f.nzf_Id 
WHERE 
  (v.[nzf_Typ] = 39) AND (@nzf_Typ = 39) AND
  (v.[nzf_Data] >= @nzf_Data) AND
  (  ((f.[nzf_WartoscWaluta] - @niedoplata) <= @kwota) AND (@kwota <= (f.[nzf_WartoscWaluta] + @nadplata)) AND (v.[zobowiazanie] IS NULL)  ) AND
  (f.[nzf_IdWaluty] = @nzf_IdWaluty) AND
  (f.[nzf_Splata] = 0) AND 
  (f.[nzf_SplataWaluta] = 0) AND
  (f.[nzf_Przeniesiony] = 1) AND
  ( 
    (SELECT Count(*) FROM dok__Dokument dok 
        WHERE (
                (dok.dok_Id = f.nzf_IdDokumentAuto) AND 
                (dok.dok_PlatnikId = @dok_PlatnikId) AND
                ((dok.dok_Id = COALESCE(@dok_Id, -1)) OR (@dok_Id IS NULL))
            )
    ) = 1
  )

UNION
SELECT 
    v.[nzf_Id], 
    v.[nzf_NumerPelny],      
    f.[nzf_IdObiektu],
    f.[nzf_TypObiektu],
    f.[nzf_WartoscWaluta]
FROM 
    [vwFinanseRozNierozliczone] v
JOIN 
    [nz__Finanse] f 
ON 
    v.nzf_Id = f.nzf_Id 
WHERE 
  (v.[nzf_Typ] = 40) AND (@nzf_Typ = 40) AND
  (v.[nzf_Data] >= @nzf_Data) AND
  (  (v.[naleznosc] IS NULL) AND ((f.[nzf_WartoscWaluta] - @niedoplata) <= @kwota) AND (@kwota <= (f.[nzf_WartoscWaluta] + @nadplata))  ) AND
  (f.[nzf_IdWaluty] = @nzf_IdWaluty) AND
  (f.[nzf_Splata] = 0) AND 
  (f.[nzf_SplataWaluta] = 0) AND
  (f.[nzf_Przeniesiony] = 1) AND
  ( 
    (SELECT Count(*) FROM dok__Dokument dok 
        WHERE (
                (dok.dok_Id = f.nzf_IdDokumentAuto) AND 
                (dok.dok_PlatnikId = @dok_PlatnikId) AND
                ((dok.dok_Id = COALESCE(@dok_Id, -1)) OR (@dok_Id IS NULL))
            )
    ) = 1
  )


";
            string currency = _a.AccountCurrency.ToUpper();
            cmd.Parameters.AddWithValue("@nzf_Typ", kwota >= 0.0M ? 39 : 40);
            cmd.Parameters.AddWithValue("@kwota", Math.Abs(kwota));
            cmd.Parameters.AddWithValue("@niedoplata", Math.Abs(this.NotifySettings.TolerancjaKwotyRozliczeniaNiedoplata));
            cmd.Parameters.AddWithValue("@nadplata", Math.Abs(this.NotifySettings.TolerancjaKwotyRozliczeniaNadplata));
            cmd.Parameters.AddWithValue("@nzf_IdWaluty", currency);
            cmd.Parameters.AddWithValue("@nzf_Data", DateTime.Today.AddDays(-1 *this.NotifySettings.IdentifyMaxPeriodInDays));
            // The incoming podmiotId is used as the payer, not as the owner of the finance row.
            cmd.Parameters.AddWithValue("@dok_PlatnikId", podmiotId);
            // A null document id is sent as DBNull, so the "@dok_Id IS NULL" test in the SQL
            // matches.
            if (dokId != null)
            {
                cmd.Parameters.AddWithValue("@dok_Id", dokId.Value);
            }
            else
            {
                cmd.Parameters.AddWithValue("@dok_Id", DBNull.Value);
            }

            // Uniqueness is required as in the other lookups. Because the loop breaks before
            // writing a second row, the ref values hold data from at most one row.
            using (var rdr = cmd.ExecuteReader())
            {
                int? result = null;
                while (rdr.Read())
                {
                    if (result.HasValue)
                    {
                        // jak znalezione więcej rozliczeń to nie wiemy którą finansę rozliczyć
                        result = null;
                        break;
                    }
                    result = Convert.ToInt32(rdr["nzf_Id"]);
                    // The ref counterparty is overwritten with the owner of the matched finance
                    // row, so the caller then settles with that owner instead of the payer it
                    // passed in.
                    podmiotId = Convert.ToInt32(rdr["nzf_IdObiektu"]);
                    podmiotTyp = (TypObiektu)Convert.ToInt32(rdr["nzf_TypObiektu"]);
                    nrDokumentuRozliczanego = (rdr["nzf_NumerPelny"] as string) ?? "";
                    kwotaDokumentuRozliczanego = Convert.ToDecimal(rdr["nzf_WartoscWaluta"]);
                }
                return result;
            }
        }

        /// <summary>
        /// metoda robi zapytanie do systemu o id operatora w systemie sessiona
        /// </summary>
        /// <exception cref="Exception">
        /// jak nie znajdzie Id operatora po nazwie dostarczonej w metodzie
        /// </exception>
        private int? GetUzytkownikId(SqlConnection conn, SqlTransaction trans)
        {
            // The configured name is trimmed to match the SQL, which compares trimmed first name
            // and surname joined by one space.
            string nazwa = this.NotifySettings.OperatorNazwa.Trim();

            var cmd = conn.CreateCommand(); cmd.Transaction = trans;
            cmd.CommandType = CommandType.Text;

            // Two forms are accepted: the whole "first surname" string trimmed, and each part
            // trimmed separately. So first name ' X ' with surname 'Y ' matches "X Y" through the
            // second form.
            cmd.CommandText = @"
SELECT 
    [uz_Id] 
FROM 
    [pd_Uzytkownik]
WHERE 
    (LTRIM(RTRIM(uz_Imie + ' ' + uz_Nazwisko)) = @Nazwa)
OR
    (LTRIM(RTRIM(uz_Imie)) + ' ' + LTRIM(RTRIM(uz_Nazwisko)) = @Nazwa)
";
            cmd.Parameters.AddWithValue("@Nazwa", nazwa);

            // ExecuteScalar takes the first column of the first row, so with several matching
            // users one of them is used. No row or a DBNull gives null.
            int? uzId = cmd.ExecuteScalar() as int?;

            if (!uzId.HasValue)
            {
                // Throwing here means the method never actually returns null, despite its nullable
                // return type.
                throw new Exception("Nie znaleziono operatora (w formacie \"imię nazwisko\") o nazwie '" + nazwa + "' w [pd_Uzytkownik].");
            }

            return uzId;
        }

        /// <summary>
        /// Returns the id of the category of type 2 whose trimmed name equals the trimmed argument.
        /// A null name is searched as an empty string, and no match returns null.
        /// </summary>
        private int? GetKategoriaId(SqlConnection conn, SqlTransaction trans, string kategoriaNazwa)
        {
            var cmd = conn.CreateCommand(); cmd.Transaction = trans;
            cmd.CommandType = CommandType.Text;

            cmd.CommandText = @"
SELECT
    [kat_Id] 
FROM 
    [sl_Kategoria]
WHERE 
    (LTRIM(RTRIM([kat_Nazwa])) = @kat_Nazwa)
AND
    ([kat_Typ] = 2)
";
            cmd.Parameters.AddWithValue("@kat_Nazwa", (kategoriaNazwa??"").Trim());
            return cmd.ExecuteScalar() as int?;
        }

        /// <summary>
        /// Sets a statement's closing balance to its opening balance plus the values of linked
        /// inflow operations minus the values of linked outflow operations. For example, opening
        /// 1000.00, inflows 300.00 and outflows 120.00 give 1180.00. ISNULL turns an empty sum into
        /// 0.
        /// </summary>
        private void UpdateWyciagBankowySaldo(SqlConnection conn, int wbId)
        {
            // No transaction is assigned to this command, unlike the other queries.
            var cmd = conn.CreateCommand();
            cmd.CommandType = CommandType.Text;

            cmd.CommandText = @"
UPDATE 
    [nz_WyciagBankowy]
SET     
    [wb_SaldoKoncowe] = 
[wb_SaldoPoczatkowe] + 
(SELECT ISNULL(sum(nzF.nzf_Wartosc),0)
FROM [nz__Finanse] nzF
JOIN [nz_WyciagBankowyOperacjaBankowa] nzWBOB
ON (nzF.nzf_Id = nzWBOB.wbo_IdOB) AND (nzWBOB.wbo_IdWB = @wb_Id) AND (nzF.nzf_Typ = @nzf_TypBP)
) +
(SELECT -1 * ISNULL(sum(nzF.nzf_Wartosc),0)
FROM [nz__Finanse] nzF
JOIN [nz_WyciagBankowyOperacjaBankowa] nzWBOB
ON (nzF.nzf_Id = nzWBOB.wbo_IdOB) AND (nzWBOB.wbo_IdWB = @wb_Id) AND (nzF.nzf_Typ = @nzf_TypBW)
) 
WHERE 
    wb_Id = @wb_Id
";
            cmd.Parameters.AddWithValue("@nzf_TypBP", TypOperacji.BankPrzyjmieWplata);
            cmd.Parameters.AddWithValue("@nzf_TypBW", TypOperacji.BankWydaWyplata);
            cmd.Parameters.AddWithValue("@wb_Id", wbId);
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Recomputes the cash report balance for the account currency only: starting state plus
        /// linked cash receipts minus linked cash payments. For example, 500.00 plus 200.00 minus
        /// 50.00 gives 650.00.
        /// </summary>
        private void UpdateRaportKasowySaldo(SqlConnection conn, int rkId)
        {
            var cmd = conn.CreateCommand();
            cmd.CommandType = CommandType.Text;

            cmd.CommandText = @"
UPDATE 
    [nz_RaportKasowyStan]
SET     
    [rks_Saldo] = 
[rks_StanPoczatkowy] + 
(SELECT ISNULL(sum(nzF.nzf_Wartosc),0)
FROM [nz__Finanse] nzF
JOIN [nz_RaportKasowyDokumentKasowy] nzRKDK
ON (nzF.nzf_Id = nzRKDK.[rkd_IdDK]) AND (nzRKDK.[rkd_IdRK] = @rks_IdRaportu) AND (nzF.nzf_Typ = @nzf_TypKP)
) +
(SELECT -1 * ISNULL(sum(nzF.nzf_Wartosc),0)
FROM [nz__Finanse] nzF
JOIN [nz_RaportKasowyDokumentKasowy] nzRKDK
ON (nzF.nzf_Id = nzRKDK.[rkd_IdDK]) AND (nzRKDK.[rkd_IdRK] = @rks_IdRaportu) AND (nzF.nzf_Typ = @nzf_TypKW)
) 
WHERE 
    (rks_IdRaportu = @rks_IdRaportu)
AND
    (rks_Waluta = @rks_Waluta)
";
            cmd.Parameters.AddWithValue("@nzf_TypKP", TypOperacji.KasaPrzyjmieWplata);
            cmd.Parameters.AddWithValue("@nzf_TypKW", TypOperacji.KasaWydaWyplata);
            cmd.Parameters.AddWithValue("@rks_IdRaportu", rkId);
            // The currency filter limits the update to the report's state row for that currency;
            // other currency rows of the same report are left unchanged.
            cmd.Parameters.AddWithValue("@rks_Waluta", _a.AccountCurrency.ToUpper());
            cmd.ExecuteNonQuery();
        }

    }
}
