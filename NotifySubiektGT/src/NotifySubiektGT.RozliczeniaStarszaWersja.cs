/*
 * Matches a bank transaction to exactly one open nz__Finanse entry and records the settlement in
 * nz_FinanseSplata. It also provides lookups for an operator id and a category id, and recomputes
 * the balances of a bank statement and a cash report. The RozliczDokument* entry points call a
 * GetFinanseRozNierozliczone overload, which returns an id only when a single row matches. That
 * row must match on amount, currency, party, date window and, optionally, full document number.
 * Only then does RozliczDokument reserve an id through spIdentyfikator and insert the settlement,
 * on the caller's connection and transaction. The Cesja lookup finds the entry through the payer
 * of its linked document and hands the entry's own party back through ref parameters.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using System.Windows.Forms;

using INotify;
using IAccount;
using ITransaction;

namespace dorvaRel
{
    public partial class NotifySubiektGT : INotify.StatementExportNotify.StatementExportNotifyBase, INotify.INotify4, INotify.INotify3, INotify.INotify2, INotify.INotify
    {
        /// <summary>
        /// Settles by party and amount alone. Returns false when the lookup finds no match or an
        /// ambiguous one. Otherwise it returns the result of RozliczDokument, which either returns
        /// true or throws. For example, an amount of -150 searches type 40 entries worth 150.
        /// </summary>
        bool RozliczDokumentByKontrahentKwota(
            SqlConnection conn, 
            SqlTransaction trans,
            int operacjaBankowaId,
            ITransaction.ITransaction t, 
            int podmiotId,
            NotifySubiektGT.TypObiektu podmiotTyp)
        {
            string rozliczanyNrDok = "";

            // The out value receives the matched entry's full number, which RozliczDokument may
            // write as the payment's title.
            var dlugId = GetFinanseRozNierozliczone(conn, trans, podmiotTyp, podmiotId, t.TransactionAmount, out rozliczanyNrDok);
            if (dlugId == null)
                return false;

            return RozliczDokument(conn, trans, operacjaBankowaId, t, dlugId.Value, rozliczanyNrDok);
        }

        /// <summary>
        /// Like the amount-only variant, but the entry's full number must also equal nrDokumentu. A
        /// null or empty number returns false without running any query.
        /// </summary>
        bool RozliczDokumentByKontrahentKwotaDokumentFinansowy(
            SqlConnection conn,
            SqlTransaction trans,
            int operacjaBankowaId,
            ITransaction.ITransaction t,
            int podmiotId,
            NotifySubiektGT.TypObiektu podmiotTyp,
            string nrDokumentu)
        {
            if (!string.IsNullOrEmpty (nrDokumentu))
            {
                string rozliczanyNrDok = "";

                var dlugId = GetFinanseRozNierozliczone(conn, trans, podmiotTyp, podmiotId, t.TransactionAmount, nrDokumentu, out rozliczanyNrDok);
                if (dlugId != null)
                {
                    return RozliczDokument(conn, trans, operacjaBankowaId, t, dlugId.Value, rozliczanyNrDok);
                }
            }

            return false;
        }

        /// <summary>
        /// Inserts one settlement that links payment row operacjaBankowaId to debt row nzFinanseId.
        /// It returns true on success. On a database error it shows a dialog and rethrows, so false
        /// is never returned. All work runs inside the caller's transaction, and committing or
        /// rolling back is left to the caller.
        /// </summary>
        bool RozliczDokument(
            SqlConnection conn, 
            SqlTransaction trans,
            int operacjaBankowaId, 
            ITransaction.ITransaction t, 
            int nzFinanseId, 
            string nrDokumentu)
        {
            // Reserves one new id for nz_FinanseSplata. @wynik is an input/output parameter, so it
            // is seeded with 0 and read back after execution.
            SqlCommand beginCmd = conn.CreateCommand();
            beginCmd.Transaction = trans;
            beginCmd.CommandText = "spIdentyfikator";
            beginCmd.CommandType = CommandType.StoredProcedure;
            beginCmd.Parameters.AddWithValue("@nazwa", "nz_FinanseSplata");
            beginCmd.Parameters.AddWithValue("@liczba", 1);
            beginCmd.Parameters.AddWithValue("@wynik", 0);
            beginCmd.Parameters["@wynik"].Direction = ParameterDirection.InputOutput;
            beginCmd.ExecuteNonQuery();
            // The direct cast throws if the procedure leaves @wynik as DBNull or as a non-int
            // value.
            int nzsId = (int)beginCmd.Parameters["@wynik"].Value;

            SqlCommand cmd = conn.CreateCommand();
            cmd.Transaction = trans;
            cmd.CommandType = CommandType.Text;
            // Exactly one of the two ids is expected to be a type 39 or 40 row. If both are, the
            // scalar subquery for @nzf_Rodzaj returns two rows, SQL Server raises an error, and
            // execution lands in the catch below. If neither is, both variables stay NULL. Rodzaj
            // example: type 40 without correction gives 1, and type 39 with correction also gives
            // 1. The payment's title is overwritten only when @GenerujTytulem is 1.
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

            // The absolute amount is stored as both the payment value and the debt value, in the
            // same currency. This mirrors the lookup, which compared nzf_WartoscWaluta with
            // Math.Abs(kwota). For example, -250.00 is stored as 250.00 on both sides.
            decimal kwota = Math.Abs(t.TransactionAmount);
            // The upper-cased AccountCurrency fills both currency columns. The lookups filter
            // nzf_IdWaluty by the same value.
            string validWalutaDekl = _a.AccountCurrency.ToUpper();

            cmd.Parameters.AddWithValue("@nzs_Id", nzsId);
            cmd.Parameters.AddWithValue("@nzs_IdSplaty", operacjaBankowaId);
            cmd.Parameters.AddWithValue("@nzs_IdDlugu", nzFinanseId);
            cmd.Parameters.AddWithValue("@nzs_WartoscWaluta", kwota);
            cmd.Parameters.AddWithValue("@nzs_IdWaluty", validWalutaDekl);
            // Only the date part of the booking date is stored, and the time is dropped.
            cmd.Parameters.AddWithValue("@nzs_Data", t.TransactionBookingDate.Date);
            cmd.Parameters.AddWithValue("@nzs_Typ", 1); // 1 - Rozliczenie (0 - Remanent)
            cmd.Parameters.AddWithValue("@nzs_WartoscWalutaDlugu", kwota);
            cmd.Parameters.AddWithValue("@nzs_IdWalutyDlugu", validWalutaDekl);
            cmd.Parameters.AddWithValue("@GenerujTytulem", NotifySettings.SetFlagGenerujTytulem);
            // This can be an empty string when the matched row had no full number, because the
            // lookups map NULL to "".
            cmd.Parameters.AddWithValue("@nzf_Tytulem", nrDokumentu);
            try
            {
                cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                // Diagnostics use a second, independent connection with ReadUncommitted isolation.
                // It therefore does not wait on locks held by the still-open outer transaction,
                // and it can see rows that transaction has not committed.
                string exportDetails = "";
                using (SqlConnection conn2 = new SqlConnection(GetConnectionString()))
                {
                    conn2.Open();
                    SqlCommand cmd2 = conn2.CreateCommand();
                    cmd2.Transaction = conn2.BeginTransaction(System.Data.IsolationLevel.ReadUncommitted);

                    // Builds one pipe-separated text line from the row's columns. If any column is
                    // NULL, the + concatenation yields NULL under default settings. ExecuteScalar
                    // then returns DBNull, "as string" gives null, and only the "S:" or "D:"
                    // prefix is appended. A missing row has the same effect.
                    cmd2.CommandText = @"SELECT 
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
                    // One parameter serves both reads: the payment row first, then its value is
                    // replaced with the debt id.
                    cmd2.Parameters.AddWithValue("@nzf_Id", operacjaBankowaId);
                    cmd2.Parameters["@nzf_Id"].Value = operacjaBankowaId;

                    // "S:" prefixes the payment row and "D:" prefixes the debt row.
                    exportDetails += "S:" + (cmd2.ExecuteScalar() as string);

                    cmd2.Parameters["@nzf_Id"].Value = nzFinanseId;
                    exportDetails += "\r\n";
                    exportDetails += "D:" + (cmd2.ExecuteScalar() as string);

                    // The dialog blocks until OK is pressed, and only then is the original
                    // exception rethrown. If any diagnostic step throws first, that new exception
                    // replaces the original one.
                    MessageBox.Show($"Błąd podczas próby rozliczenia operacji: {ex.Message}.\r\nId spłaty: {operacjaBankowaId}\r\nId długu: {nzFinanseId}\r\nKwota: {kwota} {validWalutaDekl}\r\nOperacja:\r\n{t.TransactionDescription}\r\n{exportDetails}", "emSzmal 3", MessageBoxButtons.OK);
                }

                // A bare throw keeps the original stack trace.
                throw;
            }
            return true;
        }

        /// <summary>
        /// Searches by full document number. It returns an id only when exactly one row matches;
        /// zero or several rows give null. With several rows, the out number still holds the first
        /// row's number, so callers must read it only when an id is returned.
        /// </summary>
        int? GetFinanseRozNierozliczone(
            SqlConnection conn, 
            SqlTransaction trans,
            TypObiektu podmiotTyp, 
            int podmiotId,
            decimal kwota,
            string nrDokumentu,
            out string nrDokumentuRozliczanego
        ) {
            nrDokumentuRozliczanego = "";
            int? dlugId = null;
            // An empty or null number returns null without querying.
            if (!String.IsNullOrEmpty(nrDokumentu))
            {
                //zobowiazanie(debet).typ=39, naleznosc(kredyt).typ=40

                SqlCommand cmd = conn.CreateCommand();
                cmd.Transaction = trans;
                cmd.CommandType = CommandType.Text;
                // Only one UNION branch can yield rows, because @nzf_Typ is either 39 or 40. Both
                // branches require: the date inside the window, the exact full number, the exact
                // amount, the account currency, the party id and type, nothing paid in either
                // currency, and the open column of the view to be NULL.
                cmd.CommandText = @"
SELECT 
  v.[nzf_Id], v.[nzf_NumerPelny]
FROM [vwFinanseRozNierozliczone] v
  JOIN [nz__Finanse] f 
ON v.nzf_Id = f.nzf_Id 
WHERE 
  (v.[nzf_Typ] = 39) AND (@nzf_Typ = 39) AND
  (v.[nzf_Data] >= @nzf_Data) AND
  (v.[nzf_NumerPelny] = @nzf_NumerPelny) AND
  ((f.[nzf_WartoscWaluta] = @kwota) AND (v.[zobowiazanie] IS NULL)) AND
  (f.[nzf_IdWaluty] = @nzf_IdWaluty) AND
  (f.[nzf_IdObiektu] = @nzf_IdObiektu) AND
  (f.[nzf_TypObiektu] = @nzf_TypObiektu) AND 
  (f.[nzf_Splata] = 0) AND 
  (f.[nzf_SplataWaluta] = 0)
UNION
SELECT 
  v.[nzf_Id], v.[nzf_NumerPelny]      
FROM [vwFinanseRozNierozliczone] v
  JOIN [nz__Finanse] f 
ON v.nzf_Id = f.nzf_Id 
WHERE 
  (v.[nzf_Typ] = 40) AND (@nzf_Typ = 40) AND
  (v.[nzf_Data] >= @nzf_Data) AND
  (v.[nzf_NumerPelny] = @nzf_NumerPelny) AND
  ((v.[naleznosc] IS NULL) AND (f.[nzf_WartoscWaluta] = @kwota)) AND
  (f.[nzf_IdWaluty] = @nzf_IdWaluty) AND
  (f.[nzf_IdObiektu] = @nzf_IdObiektu) AND
  (f.[nzf_TypObiektu] = @nzf_TypObiektu) AND 
  (f.[nzf_Splata] = 0) AND 
  (f.[nzf_SplataWaluta] = 0)

";

                string validWalutaDekl = _a.AccountCurrency.ToUpper();

                // The amount's sign chooses the side, as described by the comment above. For
                // example, +120.50 searches type 39 for 120.50, and -80 searches type 40 for 80.
                // Zero searches type 39 for 0.
                cmd.Parameters.AddWithValue("@nzf_Typ", kwota >= 0 ? 39 : 40);
                cmd.Parameters.AddWithValue("@nzf_IdObiektu", podmiotId);
                cmd.Parameters.AddWithValue("@nzf_TypObiektu", podmiotTyp);
                cmd.Parameters.AddWithValue("@nzf_NumerPelny", nrDokumentu);
                cmd.Parameters.AddWithValue("@kwota", Math.Abs(kwota));
                cmd.Parameters.AddWithValue("@nzf_IdWaluty", validWalutaDekl);
                // Rows dated before today minus IdentifyMaxPeriodInDays are excluded. With a
                // setting of 30, only entries dated within the last 30 days or later pass. The
                // window is measured from today, not from the booking date.
                cmd.Parameters.AddWithValue("@nzf_Data", DateTime.Today.AddDays(-1 * NotifySettings.IdentifyMaxPeriodInDays));
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // A second row means the match is ambiguous, so the loop clears the id and
                        // stops reading.
                        if (dlugId != null)
                        {
                            //Jeżeli znaleziono więcej niż jeden dlug dla tych parametrów, to nie ma rozliczenia automatycznego
                            dlugId = null;
                            break;
                        }
                        else 
                        {
                            dlugId = Convert.ToInt32(reader["nzf_Id"]);
                            nrDokumentuRozliczanego = reader["nzf_NumerPelny"] as string ?? "";
                        }
                    }
                }
            }
            return dlugId;
        }

        /// <summary>
        /// The same search without a document number, so it matches more broadly. Two open entries
        /// of equal amount for the same party make the result null.
        /// </summary>
        int? GetFinanseRozNierozliczone(
            SqlConnection conn, 
            SqlTransaction trans,
            TypObiektu podmiotTyp, 
            int podmiotId,
            decimal kwota, 
            out string nrDokumentuRozliczanego
        ) {
            nrDokumentuRozliczanego = "";
            int? dlugId = null;

            //zobowiazanie(debet).typ=39, naleznosc(kredyt).typ=40

            SqlCommand cmd = conn.CreateCommand();
            cmd.Transaction = trans;
            cmd.CommandType = CommandType.Text;
            cmd.CommandText = @"
SELECT 
  v.[nzf_Id], v.[nzf_NumerPelny]
FROM [vwFinanseRozNierozliczone] v
  JOIN [nz__Finanse] f 
ON v.nzf_Id = f.nzf_Id 
WHERE 
  (v.[nzf_Typ] = 39) AND (@nzf_Typ = 39) AND
  (v.[nzf_Data] >= @nzf_Data) AND
  ((f.[nzf_WartoscWaluta] = @kwota) AND (v.[zobowiazanie] IS NULL)) AND
  (f.[nzf_IdWaluty] = @nzf_IdWaluty) AND
  (f.[nzf_IdObiektu] = @nzf_IdObiektu) AND
  (f.[nzf_TypObiektu] = @nzf_TypObiektu) AND 
  (f.[nzf_Splata] = 0) AND 
  (f.[nzf_SplataWaluta] = 0)
UNION
SELECT 
  v.[nzf_Id], v.[nzf_NumerPelny]      
FROM [vwFinanseRozNierozliczone] v
  JOIN [nz__Finanse] f 
ON v.nzf_Id = f.nzf_Id 
WHERE 
  (v.[nzf_Typ] = 40) AND (@nzf_Typ = 40) AND
  (v.[nzf_Data] >= @nzf_Data) AND
  ((v.[naleznosc] IS NULL) AND (f.[nzf_WartoscWaluta] = @kwota)) AND
  (f.[nzf_IdWaluty] = @nzf_IdWaluty) AND
  (f.[nzf_IdObiektu] = @nzf_IdObiektu) AND
  (f.[nzf_TypObiektu] = @nzf_TypObiektu) AND 
  (f.[nzf_Splata] = 0) AND 
  (f.[nzf_SplataWaluta] = 0)

";

            string validWalutaDekl = _a.AccountCurrency.ToUpper();

            // 39 is used for zero or positive amounts and 40 for negative ones, as in the numbered
            // overload.
            cmd.Parameters.AddWithValue("@nzf_Typ", kwota >= 0 ? 39 : 40);
            cmd.Parameters.AddWithValue("@nzf_IdObiektu", podmiotId);
            cmd.Parameters.AddWithValue("@nzf_TypObiektu", podmiotTyp);
            cmd.Parameters.AddWithValue("@kwota", Math.Abs(kwota));
            cmd.Parameters.AddWithValue("@nzf_IdWaluty", validWalutaDekl);
            cmd.Parameters.AddWithValue("@nzf_Data", DateTime.Today.AddDays(-1 * NotifySettings.IdentifyMaxPeriodInDays));
            using (SqlDataReader reader = cmd.ExecuteReader())
            {
                while (reader.Read())
                {
                    if (dlugId != null)
                    {
                        //Jeżeli znaleziono więcej niż jeden dlug dla tych parametrów, to nie ma rozliczenia automatycznego
                        dlugId = null;
                        break;
                    }
                    else 
                    {
                        dlugId = Convert.ToInt32(reader["nzf_Id"]);
                        nrDokumentuRozliczanego = reader["nzf_NumerPelny"] as string ?? "";
                    }
                }
            }
            return dlugId;
        }

        /// <summary>
        /// Finds an entry marked nzf_Przeniesiony = 1 by the payer of its linked document rather
        /// than by the entry's own party. On a match, the ref parameters are overwritten with the
        /// entry's party id and type so the caller can settle against that party. With several
        /// matches, null is returned, but the refs and the out number already hold the first row's
        /// values.
        /// </summary>
        int? GetFinanseRozNierozliczoneCesja(
            SqlConnection conn, 
            SqlTransaction trans,
            ref TypObiektu podmiotTyp,
            ref int podmiotId,
            decimal kwota,
            int? dokId,
            out string nrDokumentuRozliczanego
        ) {
            nrDokumentuRozliczanego = "";
            int? dlugId = null;

            //zobowiazanie(debet).typ=39, naleznosc(kredyt).typ=40

            SqlCommand cmd = conn.CreateCommand();
            cmd.Transaction = trans;
            cmd.CommandType = CommandType.Text;
            // The count subquery must equal 1 for the dok__Dokument row reached through
            // nzf_IdDokumentAuto, and its dok_PlatnikId must equal the given party. When @dok_Id
            // is NULL, the "OR @dok_Id IS NULL" term accepts any such document. Otherwise the
            // document id must equal @dok_Id.
            cmd.CommandText = @"
SELECT 
    v.[nzf_Id], 
    v.[nzf_NumerPelny],
    f.[nzf_IdObiektu],
    f.[nzf_TypObiektu]
FROM 
    [vwFinanseRozNierozliczone] v
JOIN 
    [nz__Finanse] f 
ON 
    v.nzf_Id = f.nzf_Id 
WHERE 
  (v.[nzf_Typ] = 39) AND (@nzf_Typ = 39) AND
  (v.[nzf_Data] >= @nzf_Data) AND
  ((f.[nzf_WartoscWaluta] = @kwota) AND (v.[zobowiazanie] IS NULL)) AND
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
    f.[nzf_TypObiektu]
FROM 
    [vwFinanseRozNierozliczone] v
JOIN 
    [nz__Finanse] f 
ON 
    v.nzf_Id = f.nzf_Id 
WHERE 
  (v.[nzf_Typ] = 40) AND (@nzf_Typ = 40) AND
  (v.[nzf_Data] >= @nzf_Data) AND
  ((v.[naleznosc] IS NULL) AND (f.[nzf_WartoscWaluta] = @kwota)) AND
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

            string validWalutaDekl = _a.AccountCurrency.ToUpper();

            cmd.Parameters.AddWithValue("@nzf_Typ", kwota >= 0 ? 39 : 40);
            cmd.Parameters.AddWithValue("@kwota", Math.Abs(kwota));
            cmd.Parameters.AddWithValue("@nzf_IdWaluty", validWalutaDekl);
            cmd.Parameters.AddWithValue("@nzf_Data", DateTime.Today.AddDays(-1 * NotifySettings.IdentifyMaxPeriodInDays));
            // The incoming podmiotId is compared with the document's payer, not with the entry's
            // party.
            cmd.Parameters.AddWithValue("@dok_PlatnikId", podmiotId);
            // SqlClient does not send a parameter whose value is a C# null. DBNull.Value is used
            // instead so the SQL's IS NULL test applies.
            if(dokId.HasValue)
                cmd.Parameters.AddWithValue("@dok_Id", dokId.Value);
            else
                cmd.Parameters.AddWithValue("@dok_Id", DBNull.Value);
            using (SqlDataReader reader = cmd.ExecuteReader())
            {
                while (reader.Read())
                {
                    if (dlugId != null)
                    {
                        //Jeżeli znaleziono więcej niż jeden dlug dla tych parametrów, to nie ma rozliczenia automatycznego
                        dlugId = null;
                        break;
                    }
                    else 
                    {
                        dlugId = Convert.ToInt32(reader["nzf_Id"]);
                        podmiotId = Convert.ToInt32(reader["nzf_IdObiektu"]);
                        // Casting the stored int to TypObiektu does not check that the value is a
                        // defined member.
                        podmiotTyp = (TypObiektu)Convert.ToInt32(reader["nzf_TypObiektu"]);
                        nrDokumentuRozliczanego = reader["nzf_NumerPelny"] as string ?? "";
                    }
                }
            }
            return dlugId;
        }

        /// <summary>
        /// Returns the id of the user whose "first last" name equals the trimmed OperatorNazwa. It
        /// never returns null: a missing user throws. With several matches, ExecuteScalar gives the
        /// first row's id.
        /// </summary>
        int? GetUzytkownikId(SqlConnection conn, SqlTransaction trans)
        {
            string operatorNazwaText = NotifySettings.OperatorNazwa.Trim();

            SqlCommand cmd = conn.CreateCommand();
            cmd.Transaction = trans;
            cmd.CommandType = CommandType.Text;
            // Two forms are accepted. With first name "A " and last name "B", the first form
            // compares "A  B" with a double space, and the second compares "A B".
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
            cmd.Parameters.AddWithValue("@Nazwa", operatorNazwaText);
            int? wynik = cmd.ExecuteScalar() as int?;
            if (!wynik.HasValue) throw new Exception("Nie znaleziono operatora (w formacie \"imię nazwisko\") o nazwie '" + operatorNazwaText + "' w [pd_Uzytkownik].");

            return wynik;
        }

        /// <summary>
        /// Looks up a category by trimmed name, with kat_Typ fixed to 2. A null name is treated as
        /// "". It returns null when no row matches, and the first row's id when several do.
        /// </summary>
        int? GetKategoriaId(SqlConnection conn, SqlTransaction trans, string kategoriaNazwa)
        {
            SqlCommand cmd = conn.CreateCommand();
            cmd.Transaction = trans;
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
            cmd.Parameters.AddWithValue("@kat_Nazwa", (kategoriaNazwa ?? "").Trim());

            return cmd.ExecuteScalar() as int?;
        }

        /// <summary>
        /// Sets the statement's closing balance to its opening balance, plus the sum of the
        /// incoming operations linked to it, minus the sum of the outgoing ones. ISNULL turns an
        /// empty sum into 0. For example, opening 1000 with incoming 300 and 200 and outgoing 150
        /// gives 1350. The command is given no transaction.
        /// </summary>
        void UpdateWyciagBankowySaldo(SqlConnection conn, int wbId)
        {
            //Przeliczenie Salda wyciągu bankowego

            SqlCommand cmd = conn.CreateCommand();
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
            // The two operation types are passed as parameters to decide which sums are added and
            // which are subtracted.
            cmd.Parameters.AddWithValue("@nzf_TypBP", TypOperacji.BankPrzyjmieWplata);
            cmd.Parameters.AddWithValue("@nzf_TypBW", TypOperacji.BankWydaWyplata);
            cmd.Parameters.AddWithValue("@wb_Id", wbId);
            cmd.ExecuteNonQuery();

        }

        /// <summary>
        /// Uses the same opening-plus-in-minus-out formula for a cash report, with the KP and KW
        /// types. Only the balance row whose currency equals the upper-cased AccountCurrency is
        /// updated, and rows in other currencies keep their balances.
        /// </summary>
        void UpdateRaportKasowySaldo(SqlConnection conn, int rkId)
        {
            //Przeliczenie Salda raportu

            SqlCommand cmd = conn.CreateCommand();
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
            cmd.Parameters.AddWithValue("@rks_Waluta", _a.AccountCurrency.ToUpper());
            cmd.ExecuteNonQuery();

        }


    }
}
