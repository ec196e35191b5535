/*
 * Identifies which counterparty a bank transaction belongs to by querying the accounting database
 * through the caller's open connection and transaction, each lookup using a different clue: bank
 * account number, tax number, settlement symbol, a person's name with an optional postal code, a
 * company's full or short name, an email address, or a document or order number found in the
 * transfer title. The lookups run independently and each reports through an out parameter that
 * starts as null. Most of them keep null when no active record matches or when more than one
 * matches, so an ambiguous clue counts as no match. Free-text parsing is delegated to
 * fragment-building helpers elsewhere in the class. The document and order lookups narrow the
 * title with configured regular expressions and then hand off to GetKontrahentIdByNumerDokumentu
 * or its KSeF variant. Every command is attached to the passed SqlTransaction, which must belong
 * to conn.
 */
using ITransaction;
using ITransaction.Extensions;
using INotify;
using INotify.StatementExportNotify;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Data.SqlClient;
using System.Data;

namespace dorvaRel
{
    /// <summary>
    /// Klasa do importu wyciągów bankowych do programu Subiekt Nexo
    /// </summary>
    public partial class NotifySubiektNexo : StatementExportNotifyBase, INotify.INotify4, INotify.INotify3, INotify.INotify2, INotify.INotify
    {
        /// <summary>
        /// Pobiera identyfikatory rachunku bankowego i podmiotu na podstawie numeru rachunku bankowego
        /// </summary>
        /// <param name="conn">połączenie z bazą danych</param>
        /// <param name="trans">transakcja połączenia z bazą danych</param>
        /// <param name="numerRachunku">numer rachunku bankowego</param>
        /// <param name="podtypPodmiotuA">podtyp podmiotu (osoba prawna, osoba fizyczna)</param>
        /// <param name="podmiotId">identyfikator podmiotu</param>
        /// <returns>Identyfikator rachunku bankowego</returns>
        private int? GetPodmiotIdByAccountNumber(SqlConnection conn, SqlTransaction trans,string numerRachunku, int[] podtypPodmiotuA, out int? podmiotId)
        {
            // Both outputs start as null, so a null or empty account number, or a query that
            // returns no rows, leaves them null.
            podmiotId = null;
            int? rachunekBankowyId = null;

            if (!string.IsNullOrEmpty(numerRachunku))
            {
                // ADO.NET refuses to execute a command on a connection with a pending local
                // transaction unless the command's Transaction is set, so every command in this
                // class sets it right after it is created.
                SqlCommand sqlCmd = conn.CreateCommand();
                sqlCmd.Transaction = trans;

                // Stored numbers have spaces and dashes removed before the comparison, so
                // formatting in the database does not matter. The subtype array is written
                // straight into the IN list, so it must not be empty: an empty array would produce
                // "IN ()", which SQL Server rejects.
                sqlCmd.CommandText = @"
SELECT 
    rb.[Id] AS rb_Id,
    p.[Id] AS p_Id
FROM 
    [ModelDanychContainer].[PodmiotHistorie] ph 
JOIN 
    [ModelDanychContainer].[Podmioty] p ON ph.PodmiotDlaKtoregoHistoria_Id = p.Id
JOIN 
    [ModelDanychContainer].[CentraGromadzeniaFinansow_RachunekBankowy] rb ON rb.Wlasciciel_Id = p.Id
WHERE 
    (REPLACE(REPLACE(rb.[NumerBezSeparatorow],' ',''),'-','') LIKE @NumerBezSeparatorow) 
AND
  (p.[Podtyp] IN (" + string.Join(",", podtypPodmiotuA) + @")) 
AND
  (rb.[Aktywny] = 1) 
AND
  (p.[Aktywny] = 1)
";
                sqlCmd.CommandType = CommandType.Text;
                // Only a leading % is added, so this is a suffix match. For example, if the helper
                // returns "123456", a stored "PL 12-3456" is stripped to "PL123456" and matches
                // "%123456".
                sqlCmd.Parameters.AddWithValue("@NumerBezSeparatorow", @"%" + NumberRachunkuBezSeparatorowIPL(numerRachunku));

                using (var reader = sqlCmd.ExecuteReader())
                {
                    // Only the first row is read. Unlike the other lookups, a second match is not
                    // treated as ambiguous, and because there is no ORDER BY, the server decides
                    // which row comes first. The join on PodmiotDlaKtoregoHistoria_Id can also
                    // return the same account once per history row.
                    if (reader.Read())
                    {
                        rachunekBankowyId = (int?)reader["rb_Id"];
                        podmiotId = (int?)reader["p_Id"];
                    }
                }
            }

            return rachunekBankowyId;
        }

        /// <summary>
        /// Pobiera identyfikator podmiotu na podstawie NIP
        /// </summary>
        /// <param name="conn">połączenie z bazą danych</param>
        /// <param name="trans">transakcja połączenia z bazą danych</param>
        /// <param name="paymentDetails">szczegóły płatności w której znajduje się NIP</param>
        /// <param name="p_Id">identyfikator podmiotu</param>
        private void GetKontrahentIdByNIP(SqlConnection conn, SqlTransaction trans, string paymentDetails, out int? p_Id)
        {
            p_Id = null;

            // The candidates are joined with commas directly into an IN list and nothing here
            // quotes them, so each item from GetPossibleFragmentsForCompanyNIP must already be a
            // complete SQL literal.
            List<string> nipCandidateLIKEA = GetPossibleFragmentsForCompanyNIP(paymentDetails, true);
            // If the payment details yield no candidates, no query runs and p_Id stays null.
            if (nipCandidateLIKEA.Count > 0)
            {
                string nipFragment = string.Join(",", nipCandidateLIKEA);
                SqlCommand sqlCmd = conn.CreateCommand();
                sqlCmd.Transaction = trans;
                sqlCmd.CommandType = CommandType.Text;

                // The stored NIP has dashes and spaces removed and must equal one of the
                // candidates exactly. If PodmiotDlaKtoregoNajnowsza_Id links several history rows
                // to one entity, that entity appears twice and the two-row check below discards
                // it.
                sqlCmd.CommandText = string.Format(@"
SELECT 
    ph.[Id] AS ph_Id,
    p.[Id] AS p_Id
FROM 
    [ModelDanychContainer].[PodmiotHistorie] ph
JOIN 
    [ModelDanychContainer].[Podmioty] p
ON 
    ph.PodmiotDlaKtoregoNajnowsza_Id = p.[Id]
WHERE 
    (REPLACE(REPLACE(p.NIP,'-',''),' ','') IN ({0})) 
AND
    (p.[Aktywny] = 1)
", nipFragment);

                using (var reader = sqlCmd.ExecuteReader())
                {
                    // Reading at most two rows is enough to tell one match from many. The using
                    // block closes the reader before any other command runs on this connection,
                    // which matters because, without multiple active result sets, a connection
                    // allows only one open reader.
                    if (reader.Read())
                    {
                        p_Id = (int?)reader["p_Id"];

                        if (reader.Read()) //jeżeli znaleziono otrzymano więcej niż jeden wynik to nie mamy do czynienia z poprawnymi danymi 
                            p_Id = null;
                    }
                }
            }
        }

        /// <summary>
        /// Pobiera identyfikator podmiotu na podstawie symbolu rozliczeniowego (symbol podmiotu)
        /// </summary>
        /// <param name="conn">połączenie z bazą danych</param>
        /// <param name="trans">transakcja połączenia z bazą danych</param>
        /// <param name="paymentDetails">szczegóły płatności w której znajduje się symbol rozliczeniowy</param>
        /// <param name="p_Id">identyfikator podmiotu</param>
        private void GetKontrahentIdBySymbol(SqlConnection conn, SqlTransaction trans, string paymentDetails, out int? p_Id)
        {
            p_Id = null;

            // The flag passed here differs from the one in the NIP lookup. The candidates are
            // again joined into an IN list as ready-made SQL literals.
            List<string> KodKontrahentaCandidateLIKEA = GetPossibleFragmentsForCompanySymbol(paymentDetails, false);

            if (KodKontrahentaCandidateLIKEA.Count > 0)
            {
                string symbolFragment = string.Join(",", KodKontrahentaCandidateLIKEA);
                SqlCommand sqlCmd = conn.CreateCommand();
                sqlCmd.Transaction = trans;
                sqlCmd.CommandType = CommandType.Text;

                // The comparison is exact equality against the history row's full signature, with
                // no wildcard or separator stripping. The symbol must therefore appear in the
                // payment details exactly as stored.
                sqlCmd.CommandText = string.Format(@"
SELECT 
ph.[Id] AS ph_Id,
p.[Id] AS p_Id
  FROM [ModelDanychContainer].[PodmiotHistorie] ph
  JOIN [ModelDanychContainer].[Podmioty] p
  ON ph.PodmiotDlaKtoregoNajnowsza_Id = p.[Id]
WHERE 
    (ph.[Sygnatura_PelnaSygnatura] IN ({0})) AND
    (p.[Aktywny] = 1)

", symbolFragment);

                using (var reader = sqlCmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        p_Id = (int?)reader["p_Id"];

                        if (reader.Read()) //jeżeli znaleziono otrzymano więcej niż jeden wynik to nie mamy do czynienia z poprawnymi danymi 
                            p_Id = null;
                    }
                }
            }
        }

        /// <summary>
        /// Pobiera identyfikator podmiotu na podstawie danych osobowych
        /// </summary>
        /// <param name="conn">połączenie z bazą danych</param>
        /// <param name="trans">transakcja połączenia z bazą danych</param>
        /// <param name="imie">imię</param>
        /// <param name="nazwiskoPo">nazwisko osoby znajdujące się po Imieniu</param>
        /// <param name="nazwiskoPrzed">nazwisko osoby znajdujące się przed Imieniem</param>
        /// <param name="kodPocztowy">kod pocztowy</param>
        /// <param name="p_Id">identyfikator podmiotu</param>

        private void GetKontrahentIdByPersonalData(SqlConnection conn, SqlTransaction trans, string imie, string nazwiskoPo, string nazwiskoPrzed, string kodPocztowy, out int? p_Id)
        {
            // The first query matches by name alone, and the second adds the postal code only when
            // the first gives no unique answer.
            p_Id = null;

            //pobierz kod adresu
            SqlCommand sqlCmd = conn.CreateCommand();
            sqlCmd.Transaction = trans;

            // If no address type named 'główny' exists, RAISERROR at severity 16 is reported by
            // SqlClient as a SqlException, so the whole lookup throws instead of returning null.
            // Only main-type addresses are joined, so a person without one is never found.
            sqlCmd.CommandText = @"
DECLARE @TypAdresu_Id INT
SELECT @TypAdresu_Id = (SELECT [Id] FROM [ModelDanychContainer].[TypyAdresow] WHERE [Nazwa]=N'główny')

IF @TypAdresu_Id IS NULL
BEGIN
	RAISERROR('Brak definicji typu adresu o nazwie ''główny''',16,1)
END;

SELECT 
ph.[Id] AS ph_Id,
p.[Id] AS p_Id
  FROM [ModelDanychContainer].[AdresySzczegoly] AS [as]
  JOIN [ModelDanychContainer].[Adresy] AS a
  ON [as].Adres_Id = a.Id
  JOIN [ModelDanychContainer].[Adresy_AdresPodmiotu] as aap
  ON aap.Id = a.Id
  JOIN [ModelDanychContainer].[PodmiotHistorie] ph
  ON aap.[Podmiot_Id] = ph.PodmiotDlaKtoregoNajnowsza_Id
  JOIN [ModelDanychContainer].[Podmioty] p
  ON ph.PodmiotDlaKtoregoNajnowsza_Id = p.[Id]
  
WHERE 
((ph.[Imie] + ' ' + ph.[Nazwisko] LIKE @ImieNazwisko) OR (ph.[Imie] + ' ' + ph.[Nazwisko] LIKE @NazwiskoImie) OR (ph.[Imie] + ' ' + ph.[Nazwisko] LIKE @ImieNazwisko2) OR (ph.[Imie] + ' ' + ph.[Nazwisko] LIKE @NazwiskoImie2) ) 
AND
(p.[Typ] = @Typ)
AND
(a.[TypAdresu_Id]=@TypAdresu_Id) 
AND
(p.[Aktywny] = 1)
";
            sqlCmd.CommandType = CommandType.Text;
            // The stored side is always "Imie Nazwisko", and the four patterns allow the surname
            // to come before or after the first name in either candidate. For example, imie "X"
            // and nazwiskoPo "Y" give "%X Y%" and "%Y X%". A null argument concatenates as an
            // empty string, so a missing name shortens the pattern instead of failing.
            sqlCmd.Parameters.AddWithValue("@ImieNazwisko", @"%" + imie + " " + nazwiskoPo + "%");
            sqlCmd.Parameters.AddWithValue("@NazwiskoImie", @"%" + nazwiskoPo + " " + imie + "%");
            sqlCmd.Parameters.AddWithValue("@ImieNazwisko2", @"%" + imie + " " + nazwiskoPrzed + "%");
            sqlCmd.Parameters.AddWithValue("@NazwiskoImie2", @"%" + nazwiskoPrzed + " " + imie + "%");
            sqlCmd.Parameters.AddWithValue("@Typ", 1); //osoba fizyczna

            // Any second row clears the result, and this includes one person returned twice
            // through two matching address rows.
            using (var reader = sqlCmd.ExecuteReader())
            {
                if (reader.Read())
                {
                    p_Id = (int?)reader["p_Id"];

                    if (reader.Read()) //jeżeli znaleziono otrzymano więcej niż jeden wynik to nie mamy do czynienia z poprawnymi danymi 
                        p_Id = null;
                }
            }

            // This runs when the first query found nobody or several people and a postal code is
            // known. The exact postal-code condition can split a tie: if two people match by name
            // but only one lives at that code, that person is returned.
            if (!p_Id.HasValue && !string.IsNullOrEmpty(kodPocztowy))
            {
                sqlCmd = conn.CreateCommand();
                sqlCmd.Transaction = trans;

                sqlCmd.CommandText = @"
DECLARE @TypAdresu_Id INT
SELECT @TypAdresu_Id = (SELECT [Id] FROM [ModelDanychContainer].[TypyAdresow] WHERE [Nazwa]=N'główny')

IF @TypAdresu_Id IS NULL
BEGIN
	RAISERROR('Brak definicji typu adresu o nazwie ''główny''',16,1)
END;

SELECT 
ph.[Id] AS ph_Id,
p.[Id] AS p_Id
  FROM [ModelDanychContainer].[AdresySzczegoly] AS [as]
  JOIN [ModelDanychContainer].[Adresy] AS a
  ON [as].Adres_Id = a.Id
  JOIN [ModelDanychContainer].[Adresy_AdresPodmiotu] as aap
  ON aap.Id = a.Id
  JOIN [ModelDanychContainer].[PodmiotHistorie] ph
  ON aap.[Podmiot_Id] = ph.PodmiotDlaKtoregoNajnowsza_Id
  JOIN [ModelDanychContainer].[Podmioty] p
  ON ph.PodmiotDlaKtoregoNajnowsza_Id = p.[Id]
  
WHERE 
((ph.[Imie] + ' ' + ph.[Nazwisko] LIKE @ImieNazwisko) OR (ph.[Imie] + ' ' + ph.[Nazwisko] LIKE @NazwiskoImie) OR (ph.[Imie] + ' ' + ph.[Nazwisko] LIKE @ImieNazwisko2) OR (ph.[Imie] + ' ' + ph.[Nazwisko] LIKE @NazwiskoImie2) ) 
AND
(p.[Typ] = @Typ)
AND
(a.[TypAdresu_Id]=@TypAdresu_Id) 
AND
([as].[KodPocztowy]=@as_KodPocztowy)
AND
(p.[Aktywny] = 1)
";
                sqlCmd.CommandType = CommandType.Text;
                sqlCmd.Parameters.AddWithValue("@ImieNazwisko", @"%" + imie + " " + nazwiskoPo + "%");
                sqlCmd.Parameters.AddWithValue("@NazwiskoImie", @"%" + nazwiskoPo + " " + imie + "%");
                sqlCmd.Parameters.AddWithValue("@ImieNazwisko2", @"%" + imie + " " + nazwiskoPrzed + "%");
                sqlCmd.Parameters.AddWithValue("@NazwiskoImie2", @"%" + nazwiskoPrzed + " " + imie + "%");
                sqlCmd.Parameters.AddWithValue("@Typ", 1); //osoba fizyczna
                sqlCmd.Parameters.AddWithValue("@as_KodPocztowy", kodPocztowy);

                using (var reader = sqlCmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        p_Id = (int?)reader["p_Id"];

                        if (reader.Read()) //jeżeli znaleziono otrzymano więcej niż jeden wynik to nie mamy do czynienia z poprawnymi danymi 
                            p_Id = null;
                    }
                }
            }
        }

        /// <summary>
        /// Pobiera identyfikator podmiotu na podstawie nazwy firmy
        /// </summary>
        /// <param name="conn">połączenie z bazą danych</param>
        /// <param name="trans">transakcja połączenia z bazą danych</param>
        /// <param name="partnerName">nazwa firmy</param>
        /// <param name="kodPocztowy">kod pocztowy</param>
        /// <param name="p_Id">identyfikator podmiotu</param>
        private void GetKontrahentIdByCompanyName(SqlConnection conn, SqlTransaction trans, string partnerName, string kodPocztowy, out int? p_Id)
        {
            p_Id = null;

            //Candidate lub nazwa firmy
            List<string>  CandidateLIKEA = GetPossibleLIKEFragmentsForCompanyName(partnerName, "ph.[Nazwa]", false);



            // Without any fragment, neither query runs and p_Id stays null.
            if (CandidateLIKEA.Count > 0)
            {
                string Candidate = string.Join(" OR ", CandidateLIKEA); //przygotuj warunek SQL WHERE (LIKE A OR LIKE B OR LIKE C)

                string nazwaPodmiotu = "";
                string nazwaSkroconaPodmiotu = "";

                // Since p_Id was just cleared, only the presence of a postal code decides whether
                // this narrower query runs first.
                if (!p_Id.HasValue && !string.IsNullOrEmpty(kodPocztowy))
                {
                    //pobierz kod adresu
                    SqlCommand sqlCmd = conn.CreateCommand();
                    sqlCmd.Transaction = trans;
                    sqlCmd.CommandType = CommandType.Text;

                    sqlCmd.CommandText = @"

DECLARE @TypAdresu_Id INT
SELECT @TypAdresu_Id = (SELECT [Id] FROM [ModelDanychContainer].[TypyAdresow] WHERE [Nazwa]=N'główny')

IF @TypAdresu_Id IS NULL
BEGIN
	RAISERROR('Brak definicji typu adresu o nazwie ''główny''',16,1)
END;

SELECT 
ph.[Id] AS ph_Id,
p.[Id] AS p_Id,
ph.[Nazwa] AS ph_Nazwa,
ph.[NazwaSkrocona] AS ph_NazwaSkrocona
  FROM [ModelDanychContainer].[AdresySzczegoly] AS [as]
  JOIN [ModelDanychContainer].[Adresy] AS a
  ON [as].Adres_Id = a.Id
  JOIN [ModelDanychContainer].[Adresy_AdresPodmiotu] as aap
  ON aap.Id = a.Id
  JOIN [ModelDanychContainer].[PodmiotHistorie] ph
  ON aap.[Podmiot_Id] = ph.PodmiotDlaKtoregoNajnowsza_Id
  JOIN [ModelDanychContainer].[Podmioty] p
  ON ph.PodmiotDlaKtoregoNajnowsza_Id = p.[Id]
  
WHERE 
(" + Candidate + @") 
AND
(p.[Podtyp] = @Podtyp)
AND
(a.[TypAdresu_Id]=@TypAdresu_Id) 
AND
([as].[KodPocztowy]=@as_KodPocztowy)
AND
(p.[Aktywny] = 1)
";
                    sqlCmd.Parameters.AddWithValue("@Podtyp", PodTypPodmiotu.Firma);                    
                    sqlCmd.Parameters.AddWithValue("@as_KodPocztowy", kodPocztowy);

                    using (var reader = sqlCmd.ExecuteReader())
                    {
                        // SQL LIKE only preselects rows. Each row must also pass
                        // IsPartnerNameContainsAllFragmentsFromCompanyName against the full name,
                        // and rows that fail are ignored rather than counted as competing matches.
                        while (reader.Read())
                        {
                            nazwaPodmiotu = (reader["ph_Nazwa"] as string) ?? "";
                            nazwaSkroconaPodmiotu = reader["ph_NazwaSkrocona"] as string;

                            if (IsPartnerNameContainsAllFragmentsFromCompanyName(partnerName, nazwaPodmiotu))
                            {
                                // If a second row passes the check, the result is cleared and the
                                // loop stops. Control then falls through to the query without a
                                // postal code, which sees a superset of rows and therefore also
                                // ends with null.
                                if (p_Id.HasValue)                    //jeżeli zostało znalezione kilka rekordów zwróć null
                                {
                                    p_Id = null;
                                    break;          //wyjdź z while
                                }

                                p_Id = (int?)reader["p_Id"];
                            }
                        }
                    }
                }


                // Runs when no postal code was given, or when the postal-code query found no match
                // or several matches.
                if (!p_Id.HasValue)
                {
                    //pobierz kod adresu
                    SqlCommand sqlCmd = conn.CreateCommand();
                    sqlCmd.Transaction = trans;
                    sqlCmd.CommandType = CommandType.Text;

                    sqlCmd.CommandText = @"
DECLARE @TypAdresu_Id INT
SELECT @TypAdresu_Id = (SELECT [Id] FROM [ModelDanychContainer].[TypyAdresow] WHERE [Nazwa]=N'główny')

IF @TypAdresu_Id IS NULL
BEGIN
	RAISERROR('Brak definicji typu adresu o nazwie ''główny''',16,1)
END;

SELECT 
ph.[Id] AS ph_Id,
p.[Id] AS p_Id,
ph.[Nazwa] AS ph_Nazwa,
ph.[NazwaSkrocona] AS ph_NazwaSkrocona
  FROM [ModelDanychContainer].[AdresySzczegoly] AS [as]
  JOIN [ModelDanychContainer].[Adresy] AS a
  ON [as].Adres_Id = a.Id
  JOIN [ModelDanychContainer].[Adresy_AdresPodmiotu] as aap
  ON aap.Id = a.Id
  JOIN [ModelDanychContainer].[PodmiotHistorie] ph
  ON aap.[Podmiot_Id] = ph.PodmiotDlaKtoregoNajnowsza_Id
  JOIN [ModelDanychContainer].[Podmioty] p
  ON ph.PodmiotDlaKtoregoNajnowsza_Id = p.[Id]
  
WHERE 
(" + Candidate + @") 
AND
(p.[Podtyp] = @Podtyp)
AND
(a.[TypAdresu_Id]=@TypAdresu_Id) 
AND
(p.[Aktywny] = 1)
";
                    sqlCmd.Parameters.AddWithValue("@Podtyp", PodTypPodmiotu.Firma);

                    using (var reader = sqlCmd.ExecuteReader())
                    {
                        // This is the same row-by-row check as above, applied to every active
                        // company with a main address anywhere. Two rows for the same entity, such
                        // as two main addresses, also count as ambiguous.
                        while (reader.Read())
                        {
                            nazwaPodmiotu = (reader["ph_Nazwa"] as string) ?? "";
                            nazwaSkroconaPodmiotu = reader["ph_NazwaSkrocona"] as string;

                            if (IsPartnerNameContainsAllFragmentsFromCompanyName(partnerName, nazwaPodmiotu))
                            {
                                if (p_Id.HasValue)                    //jeżeli zostało znalezione kilka rekordów zwróć null
                                {
                                    p_Id = null;
                                    // Returning here has the same effect as the break in the
                                    // postal-code branch, because nothing follows this loop.
                                    return;
                                }

                                p_Id = (int?)reader["p_Id"];
                            }
                        }

                    }
                }
            }
        }

        /// <summary>
        /// Pobiera identyfikator podmiotu na podstawie nazwy skróconej firmy
        /// </summary>
        /// <param name="conn">połączenie z bazą danych</param>
        /// <param name="trans">transakcja połączenia z bazą danych</param>
        /// <param name="partnerName">nazwa firmy</param>
        /// <param name="kodPocztowy">kod pocztowy</param>
        /// <param name="p_Id">identyfikator podmiotu</param>
        private void GetKontrahentIdByCompanyNameShort(SqlConnection conn, SqlTransaction trans, string partnerName, string kodPocztowy, out int? p_Id)
        {
            p_Id = null;

            // The fragments are built against ph.[NazwaSkrocona], so the SQL preselection uses the
            // short name while the flow stays the same as in the full-name lookup.
            List<string>  CandidateLIKEA = GetPossibleLIKEFragmentsForCompanyName(partnerName, "ph.[NazwaSkrocona]", false);


            if (CandidateLIKEA.Count > 0)
            {
                string Candidate = string.Join(" OR ", CandidateLIKEA);

                // These two strings are overwritten on each row. Only the short name is used in
                // the check below.
                string nazwaPodmiotu = "";
                string nazwaSkroconaPodmiotu = "";

                // Only the postal code matters here, because p_Id is still null at this point.
                if (!p_Id.HasValue && !string.IsNullOrEmpty(kodPocztowy))
                {
                    //pobierz kod adresu
                    SqlCommand sqlCmd = conn.CreateCommand();
                    sqlCmd.Transaction = trans;
                    sqlCmd.CommandType = CommandType.Text;

                    sqlCmd.CommandText = @"

DECLARE @TypAdresu_Id INT
SELECT @TypAdresu_Id = (SELECT [Id] FROM [ModelDanychContainer].[TypyAdresow] WHERE [Nazwa]=N'główny')

IF @TypAdresu_Id IS NULL
BEGIN
	RAISERROR('Brak definicji typu adresu o nazwie ''główny''',16,1)
END;

SELECT 
ph.[Id] AS ph_Id,
p.[Id] AS p_Id,
ph.[Nazwa] AS ph_Nazwa,
ph.[NazwaSkrocona] AS ph_NazwaSkrocona
  FROM [ModelDanychContainer].[AdresySzczegoly] AS [as]
  JOIN [ModelDanychContainer].[Adresy] AS a
  ON [as].Adres_Id = a.Id
  JOIN [ModelDanychContainer].[Adresy_AdresPodmiotu] as aap
  ON aap.Id = a.Id
  JOIN [ModelDanychContainer].[PodmiotHistorie] ph
  ON aap.[Podmiot_Id] = ph.PodmiotDlaKtoregoNajnowsza_Id
  JOIN [ModelDanychContainer].[Podmioty] p
  ON ph.PodmiotDlaKtoregoNajnowsza_Id = p.[Id]
  
WHERE 
(" + Candidate + @") 
AND
(p.[Podtyp] = @Podtyp)
AND
(a.[TypAdresu_Id]=@TypAdresu_Id) 
AND
([as].[KodPocztowy]=@as_KodPocztowy)
AND
(p.[Aktywny] = 1)
";
                    sqlCmd.Parameters.AddWithValue("@Podtyp", PodTypPodmiotu.Firma);                    
                    sqlCmd.Parameters.AddWithValue("@as_KodPocztowy", kodPocztowy);

                    using (var reader = sqlCmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            nazwaPodmiotu = reader["ph_Nazwa"] as string;
                            // A null short name becomes an empty string so the fragment check
                            // always receives a string. This is the reverse of the full-name
                            // lookup, where the full name gets this default.
                            nazwaSkroconaPodmiotu = (reader["ph_NazwaSkrocona"] as string) ?? "";

                            // The check compares the partner name with the short name, so a
                            // company whose full name would match but whose short name does not is
                            // skipped.
                            if (IsPartnerNameContainsAllFragmentsFromCompanyName(partnerName, nazwaSkroconaPodmiotu))
                            {
                                if (p_Id.HasValue)                    //jeżeli zostało znalezione kilka rekordów zwróć null
                                {
                                    p_Id = null;
                                    break;          //wyjdź z while
                                }

                                p_Id = (int?)reader["p_Id"];
                            }
                        }
                    }
                }



                // Falls back to matching without a postal code. As in the full-name lookup, an
                // ambiguous postal-code result leads here and ends as null again.
                if (!p_Id.HasValue)
                {
                    //pobierz kod adresu
                    SqlCommand sqlCmd = conn.CreateCommand();
                    sqlCmd.Transaction = trans;
                    sqlCmd.CommandType = CommandType.Text;

                    sqlCmd.CommandText = @"
DECLARE @TypAdresu_Id INT
SELECT @TypAdresu_Id = (SELECT [Id] FROM [ModelDanychContainer].[TypyAdresow] WHERE [Nazwa]=N'główny')

IF @TypAdresu_Id IS NULL
BEGIN
	RAISERROR('Brak definicji typu adresu o nazwie ''główny''',16,1)
END;

SELECT 
ph.[Id] AS ph_Id,
p.[Id] AS p_Id,
ph.[Nazwa] AS ph_Nazwa,
ph.[NazwaSkrocona] AS ph_NazwaSkrocona
  FROM [ModelDanychContainer].[AdresySzczegoly] AS [as]
  JOIN [ModelDanychContainer].[Adresy] AS a
  ON [as].Adres_Id = a.Id
  JOIN [ModelDanychContainer].[Adresy_AdresPodmiotu] as aap
  ON aap.Id = a.Id
  JOIN [ModelDanychContainer].[PodmiotHistorie] ph
  ON aap.[Podmiot_Id] = ph.PodmiotDlaKtoregoNajnowsza_Id
  JOIN [ModelDanychContainer].[Podmioty] p
  ON ph.PodmiotDlaKtoregoNajnowsza_Id = p.[Id]
  
WHERE 
(" + Candidate + @") 
AND
(p.[Podtyp] = @Podtyp)
AND
(a.[TypAdresu_Id]=@TypAdresu_Id) 
AND
(p.[Aktywny] = 1)
";
                    sqlCmd.Parameters.AddWithValue("@Podtyp", PodTypPodmiotu.Firma);

                    using (var reader = sqlCmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            nazwaPodmiotu = reader["ph_Nazwa"] as string;
                            nazwaSkroconaPodmiotu = (reader["ph_NazwaSkrocona"] as string) ?? "";

                            // Every row is checked, and a second passing row makes the result null
                            // and returns at once.
                            if (IsPartnerNameContainsAllFragmentsFromCompanyName(partnerName, nazwaSkroconaPodmiotu))
                            {
                                if (p_Id.HasValue)                    //jeżeli zostało znalezione kilka rekordów zwróć null
                                {
                                    p_Id = null;
                                    return;
                                }

                                p_Id = (int?)reader["p_Id"];
                            }
                        }

                    }
                }
            }
        }

        /// <summary>
        /// Pobiera identyfikator podmiotu na podstawie emaila
        /// </summary>
        /// <param name="conn">połączenie z bazą danych</param>
        /// <param name="trans">transakcja połączenia z bazą danych</param>
        /// <param name="email">email</param>
        /// <param name="p_Id">identyfikator podmiotu</param>
        private void GetKontrahentIdByEmail(SqlConnection conn, SqlTransaction trans, string email, out int? p_Id)
        {
            // A null or empty email skips the query and leaves p_Id null.
            p_Id = null;

            if (!string.IsNullOrEmpty(email))
            {
                SqlCommand sqlCmd = conn.CreateCommand();
                sqlCmd.Transaction = trans;
                sqlCmd.CommandType = CommandType.Text;

                // Email contacts are joined per entity, so an entity that has the same address
                // stored twice returns two rows and is treated as ambiguous below.
                sqlCmd.CommandText = @"
SELECT 
    ph.[Id] AS ph_Id,
    p.[Id] AS p_Id	
FROM 
    [ModelDanychContainer].[PodmiotHistorie] ph
JOIN 
    [ModelDanychContainer].[Podmioty] p
ON 
    ph.PodmiotDlaKtoregoNajnowsza_Id = p.[Id]
JOIN
	[ModelDanychContainer].[Kontakty] k
ON 
	k.Podmiot_Id = p.[Id]
WHERE
	(k.Rodzaj_Id = @Rodzaj_Id)
AND
    (p.[Aktywny] = 1)
AND
    (k.[Wartosc] LIKE @Wartosc) 
";
                sqlCmd.Parameters.AddWithValue("@Rodzaj_Id", 3); //email
                // No % is added, so LIKE acts as equality, except that any _ or % inside the
                // address works as a wildcard. For example, "a_b@x" would also match "acb@x". Case
                // handling follows the column's collation.
                sqlCmd.Parameters.AddWithValue("Wartosc", email);

                using (var reader = sqlCmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        p_Id = (int?)reader["p_Id"];

                        if (reader.Read()) //jeżeli znaleziono otrzymano więcej niż jeden wynik to nie mamy do czynienia z poprawnymi danymi 
                            p_Id = null;
                    }
                }
            }
        }

        /// <summary>
        /// Pobiera identyfikator podmiotu na podstawie numeru dokumentu handlowego
        /// </summary>
        /// <param name="conn">połączenie z bazą danych</param>
        /// <param name="trans">transakcja połączenia z bazą danych</param>
        /// <param name="tytulem">tytuł przelewu</param>
        /// <param name="transaction">przelew</param>
        /// <param name="podmiotId">identyfikator podmiotu</param>
        private void GetKontrahentIdByNumerDokumentuHandlowego(SqlConnection conn, SqlTransaction trans, string tytulem, ITransaction.ITransaction transaction, out int? podmiotId, out string numerPelny, out string numerZewnetrzny)
        {
            // The KSeF number is searched in TransactionDescription, not in the title passed in,
            // and it decides which lookup runs below.
            string numerKSeF = "";
            bool isNumerKSeF = StatementExportNotifyBase.IsValidNumerKSeF(transaction.TransactionDescription, out numerKSeF);
            // The title is narrowed only when a format pattern is configured. If every match has
            // the same text, the title is replaced by that text. For example, two matches of "FS
            // 12" reduce the title to "FS 12". Matches "FS 12" and "FS 13", or no match at all,
            // leave the whole title unchanged.
            if (!string.IsNullOrEmpty(NotifySettings.FormatDokumentuHandlowego))
            {
                // IgnoreCase lets the pattern match document numbers written in any letter case.
                // Singleline lets "." also match line breaks in multi-line titles.
                MatchCollection regexMatches = Regex.Matches(tytulem, NotifySettings.FormatDokumentuHandlowego, RegexOptions.IgnoreCase | RegexOptions.Singleline);
                if (regexMatches.OfType<Match>().Select(m => m.Value).Distinct().Count() == 1)
                    tytulem = regexMatches[0].Value;
            }

            // Missing payment details are passed on as an empty string, so the delegated lookups
            // always receive a non-null value.
            string paymentDetails = transaction.GetPaymentDetails() ?? "";
            // These document-type codes are passed through unchanged to restrict which documents
            // the delegated lookup searches.
            string[] typyBiznesoweDokumentuA = new string[] { "FS", "KFS", "FZ", "KFZ", "FM", "KFM", "PA", "PI", "FD", "FU", "FL", "RR" };
            // All three out values come from the delegated method on both branches. The KSeF
            // variant also receives the extracted number alongside the title.
            if (!isNumerKSeF)
                GetKontrahentIdByNumerDokumentu(conn, trans, typyBiznesoweDokumentuA, tytulem, paymentDetails, out podmiotId, out numerPelny, out numerZewnetrzny);
            else
                GetKontrahentIdByNumerDokumentuOrNumerKSeF(conn, trans, typyBiznesoweDokumentuA, numerKSeF, tytulem, paymentDetails, out podmiotId, out numerPelny, out numerZewnetrzny);
        }

        /// <summary>
        /// Pobiera identyfikator podmiotu na podstawie numeru zamówienia
        /// </summary>
        /// <param name="conn">połączenie z bazą danych</param>
        /// <param name="trans">transakcja połączenia z bazą danych</param>
        /// <param name="tytulem">tytuł przelewu</param>
        /// <param name="paymentDetails">szczegóły płatności</param>
        /// <param name="podmiotId">identyfikator podmiotu</param>
        private void GetKontrahentIdByNumerZamowienia(SqlConnection conn, SqlTransaction trans, string tytulem, string paymentDetails, out int? podmiotId, out string numerPelny, out string numerZewnetrzny)
        {
            // Uses the same narrowing as the document-number lookup, but driven by the
            // order-number pattern. A single distinct match replaces the title, and anything else
            // leaves it as received.
            if (!string.IsNullOrEmpty(NotifySettings.FormatZamowienia))
            {
                MatchCollection regexMatches = Regex.Matches(tytulem, NotifySettings.FormatZamowienia, RegexOptions.IgnoreCase | RegexOptions.Singleline);
                if (regexMatches.OfType<Match>().Select(m => m.Value).Distinct().Count() == 1)
                    tytulem = regexMatches[0].Value;
            }

            // Only these two type codes are searched. paymentDetails is passed on exactly as
            // received, without the null-to-empty step used in the document-number lookup.
            string[] typyBiznesoweDokumentuA = new string[] { "ZK", "FP" };
            GetKontrahentIdByNumerDokumentu(conn, trans, typyBiznesoweDokumentuA, tytulem, paymentDetails, out podmiotId, out numerPelny, out numerZewnetrzny);
        }
    }
}
