/*
 * Matches a bank transaction to a counterparty record (Kontrahenci) using different keys in turn:
 * a person's name with an optional postal code, an email, a company name, a NIP, a symbol, a bank
 * account number, or a trade or order document number, including a KSeF number. Every lookup runs
 * SQL on the caller's connection inside the caller's transaction and hands its result back through
 * out parameters or a return value. Most lookups accept a match only when it is unambiguous: a
 * second matching row sets the found id back to null. The document-number lookups narrow the
 * transaction title with configured regex formats and limit candidates to documents no older than
 * NotifySettings.IdentifyMaxPeriodInDays.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text.RegularExpressions;
using INotify;
using INotify.StatementExportNotify;
using ITransaction;
using MySql.Data.MySqlClient;

namespace dorvaRel
{
    public partial class NotifyEnova365 : StatementExportNotifyBase, INotify4, INotify3, INotify2, INotify.INotify
    {
        /// <summary>
        /// Builds four LIKE patterns from the first name and each of the two surnames, in both
        /// orders. For example, imie "Jan" and nazwiskoPo "Kowal" give "%Jan Kowal%" and "%Kowal
        /// Jan%". If the name search finds no row, or more than one, and a postal code is given,
        /// the search is repeated, limited to counterparties whose main address has that postal
        /// code.
        /// </summary>
        private void GetKontrahentIdByPersonalData(DbConnection conn, DbTransaction trans, string imie, string nazwiskoPo, string nazwiskoPrzed, string kodPocztowy,
        out int? kontrahentId, out PodmiotTyp podmiotTyp)
        {
            // Default result when nothing is found: a null id with type Kontrahent.
            kontrahentId = null;
            podmiotTyp = PodmiotTyp.Kontrahent;
            using (DbCommand cmd = conn.CreateCommand())
            {
                cmd.Transaction = trans;
                cmd.CommandType = CommandType.Text;
                // The patterns are wrapped in %, so the name can appear anywhere inside Nazwa.
                // Rows with a nonzero Blokada are left out.
                cmd.CommandText = @"
SELECT 
    k.ID      
FROM
    Kontrahenci k
WHERE 
    ((Nazwa LIKE @ImieNazwisko) OR (Nazwa LIKE @NazwiskoImie) OR (Nazwa LIKE @ImieNazwisko2) OR (Nazwa LIKE @NazwiskoImie2))
AND
    (k.Blokada = 0);
";
                cmd.SetMySQLCollation();
                cmd.AddParameterWithValue(@"@ImieNazwisko", @"%" + imie + " " + nazwiskoPo + "%");
                cmd.AddParameterWithValue(@"@NazwiskoImie", @"%" + nazwiskoPo + " " + imie + "%");
                cmd.AddParameterWithValue(@"@ImieNazwisko2", @"%" + imie + " " + nazwiskoPrzed + "%");
                cmd.AddParameterWithValue(@"@NazwiskoImie2", @"%" + nazwiskoPrzed + " " + imie + "%");
                using (DbDataReader reader = cmd.ExecuteReader())
                {
                    // One row sets the id. A second row clears it again, so the caller gets an id
                    // only when exactly one counterparty fits.
                    if (reader.Read())
                    {
                        kontrahentId = (int)reader[@"ID"];
                        podmiotTyp = PodmiotTyp.Kontrahent;
                        if (reader.Read()) //Do not try resolve if there are multiple records
                            kontrahentId = null;
                    }
                }
            }
            // The postal-code fallback runs only when the name search gave no single result. An
            // empty or null kodPocztowy skips it.
            if ((!kontrahentId.HasValue) && (!String.IsNullOrEmpty(kodPocztowy)))
            {
                using (DbCommand cmd = conn.CreateCommand())
                {
                    cmd.Transaction = trans;
                    cmd.CommandType = CommandType.Text;
                    // Joins each counterparty to the addresses it owns (HostType 'Kontrahenci')
                    // and keeps only addresses of the given type with the given postal code. This
                    // lets people with the same name be told apart by where they live.
                    cmd.CommandText = @"
SELECT 
    k.ID      
FROM 
    Kontrahenci k
JOIN 
    Adresy a 
ON 
    k.ID = a.Host
WHERE 
    (  
        (Nazwa LIKE @ImieNazwisko) OR (Nazwa LIKE @NazwiskoImie) OR (Nazwa LIKE @ImieNazwisko2) OR (Nazwa LIKE @NazwiskoImie2)  
    ) 
AND 
    (a.HostType = 'Kontrahenci')
AND 
    (a.Typ = @AdresTyp)
AND 
    (a.AdresKodPocztowy = @AdresKodPocztowy);
";
                    cmd.SetMySQLCollation();
                    cmd.AddParameterWithValue(@"@ImieNazwisko", @"%" + imie + " " + nazwiskoPo + "%");
                    cmd.AddParameterWithValue(@"@NazwiskoImie", @"%" + nazwiskoPo + " " + imie + "%");
                    cmd.AddParameterWithValue(@"@ImieNazwisko2", @"%" + imie + " " + nazwiskoPrzed + "%");
                    cmd.AddParameterWithValue(@"@NazwiskoImie2", @"%" + nazwiskoPrzed + " " + imie + "%");
                    cmd.AddParameterWithValue(@"@AdresTyp", AdresType.AdresGlowny);
                    // The postal code is compared as an integer: "00-950" becomes "00950" and then
                    // 950. Any other non-digit character makes Convert.ToInt32 throw a
                    // FormatException.
                    cmd.AddParameterWithValue(@"@AdresKodPocztowy", Convert.ToInt32(kodPocztowy.Replace(@"-", "")));
                    using (DbDataReader reader = cmd.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            kontrahentId = (int)reader[@"ID"];
                            podmiotTyp = PodmiotTyp.Kontrahent;
                            if (reader.Read()) //Do not try resolve if there are multiple records
                                kontrahentId = null;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Looks up a counterparty by KontaktEMAIL. The type out value is a plain int and stays 0
        /// whether or not a match is found.
        /// </summary>
        private void GetKontrahentIdByEmail(DbConnection conn, DbTransaction trans, string email,
        out int? kontrahentId, out int podmiotTyp)
        {
            kontrahentId = null;
            podmiotTyp = 0;
            using (DbCommand cmd = conn.CreateCommand())
            {
                cmd.Transaction = trans;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = @"
SELECT 
    k.ID      
FROM
    Kontrahenci k
WHERE 
    (k.KontaktEMAIL LIKE @KontaktEMAIL) 
AND
    (k.Blokada = 0);
";
                // The email is passed without added %, so it must match the whole field. Any % or
                // _ inside the email still act as LIKE wildcards.
                cmd.AddParameterWithValue(@"@KontaktEMAIL", email);
                using (DbDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        // As in the other lookups, a second row clears the id so that only a
                        // single match is reported.
                        kontrahentId = (int)reader[@"ID"];
                        podmiotTyp = 0;
                        if (reader.Read()) //Do not try resolve if there are multiple records
                            kontrahentId = null;
                    }
                }
            }
        }

        /// <summary>
        /// Matches by company name. GetPossibleLIKEFragmentsForCompanyName turns the name into LIKE
        /// conditions, which are joined with OR. Each row the query returns is then checked again
        /// with IsPartnerNameContainsAllFragmentsFromCompanyName. The search runs first with the
        /// postal code and then without it, and a second accepted row ends the search with a null
        /// id.
        /// </summary>
        private void GetKontrahentIdByCompanyName(DbConnection conn, DbTransaction trans, string partnerName, string kodPocztowy,
        out int? kontrahentId, out PodmiotTyp podmiotTyp)
        {
            kontrahentId = null;
            podmiotTyp = PodmiotTyp.Kontrahent;
            // "Nazwa" is the column name the generated fragments test against.
            List<string> possibleLikeFragments = GetPossibleLIKEFragmentsForCompanyName(partnerName, @"Nazwa", false);
            // If no fragments come out of the name, no query runs and the id stays null.
            if (possibleLikeFragments.Count > 0)
            {
                // The fragments go into the SQL text itself, not into parameters.
                string possibleLikeFragmentsString = String.Join(@" OR ", possibleLikeFragments);
                string kontrahentName = "";
                // kontrahentId is still null at this point, so only the postal code decides
                // whether this address-limited search runs.
                if ((!kontrahentId.HasValue) && (!String.IsNullOrEmpty(kodPocztowy)))
                {
                    using (DbCommand cmd = conn.CreateCommand())
                    {
                        cmd.Transaction = trans;
                        cmd.CommandType = CommandType.Text;
                        cmd.CommandText = @"
SELECT 
    k.ID,
    k.Nazwa
FROM 
    Kontrahenci k
JOIN 
    Adresy a 
ON 
    k.ID = a.Host
WHERE 
    (" + possibleLikeFragmentsString + @") 
AND 
    (a.HostType = 'Kontrahenci')
AND 
    (a.Typ = @AdresTyp)
AND 
    (a.AdresKodPocztowy = @AdresKodPocztowy)
AND
    (k.Blokada = 0);
";
                        cmd.SetMySQLCollation();
                        cmd.AddParameterWithValue(@"@AdresTyp", AdresType.AdresGlowny);
                        cmd.AddParameterWithValue(@"@AdresKodPocztowy", Convert.ToInt32(kodPocztowy.Replace(@"-", "")));
                        using (DbDataReader reader = cmd.ExecuteReader())
                        {
                            // The SQL filter is broad, since any one fragment is enough. The C#
                            // check then requires every fragment, so a row that matches only part
                            // of the name is skipped.
                            while (reader.Read())
                            {
                                kontrahentName = ((string)reader[@"Nazwa"]) ?? "";
                                if (IsPartnerNameContainsAllFragmentsFromCompanyName(partnerName, kontrahentName))
                                {
                                    // A second row that passes the check makes the result
                                    // ambiguous. The id is cleared and reading stops.
                                    if (kontrahentId.HasValue) //Do not try resolve if there are multiple records
                                    {
                                        kontrahentId = null;
                                        break;
                                    }
                                    kontrahentId = (int)reader[@"ID"];
                                    podmiotTyp = PodmiotTyp.Kontrahent;
                                }
                            }
                        }
                    }
                }
                // Runs when the postal-code search was skipped, found nothing, or found several.
                // This query has no address join and no Blokada condition.
                if (!kontrahentId.HasValue)
                {
                    using (DbCommand cmd = conn.CreateCommand())
                    {
                        cmd.Transaction = trans;
                        cmd.CommandType = CommandType.Text;
                        cmd.CommandText = @"
SELECT 
    k.ID,
    k.Nazwa
FROM 
    Kontrahenci k
WHERE 
    (" + possibleLikeFragmentsString + @") ;
";
                        cmd.SetMySQLCollation();
                        using (DbDataReader reader = cmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                kontrahentName = ((string)reader[@"Nazwa"]) ?? "";
                                if (IsPartnerNameContainsAllFragmentsFromCompanyName(partnerName, kontrahentName))
                                {
                                    if (kontrahentId.HasValue) //Do not try resolve if there are multiple records
                                    {
                                        kontrahentId = null;
                                        break;
                                    }
                                    kontrahentId = (int)reader[@"ID"];
                                    podmiotTyp = PodmiotTyp.Kontrahent;
                                }
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// 	Próbuje dopasować przelew na podstawie "NIP".
        /// </summary>
        private void GetKontrahentIdByNIP(DbConnection conn, DbTransaction trans, string paymentDetails,
        out int? kontrahentId, out int podmiotTyp)
        {
            // Candidate NIP strings come from GetPossibleFragmentsForCompanyNIP and are placed as
            // they are in the IN list. On the database side, dashes and spaces are removed from
            // the stored NIP, so a stored "123-456-78-90" is compared as "1234567890".
            kontrahentId = null;
            podmiotTyp = 0;
            List<string> possibleNIPFragments = GetPossibleFragmentsForCompanyNIP(paymentDetails, true);
            if (possibleNIPFragments.Count > 0)
            {
                string possibleNIPFragmentsString = String.Join(@",", possibleNIPFragments);
                using (DbCommand cmd = conn.CreateCommand())
                {
                    cmd.Transaction = trans;
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = String.Format(@"
SELECT 
    ID      
FROM 
    Kontrahenci 
WHERE 
    (REPLACE(REPLACE(NIP,'-',''),' ','') IN ({0})) 
AND
    (Blokada = 0);
", possibleNIPFragmentsString);
                    using (DbDataReader reader = cmd.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            kontrahentId = (int)reader[@"ID"];
                            podmiotTyp = 0;
                            if (reader.Read()) //Do not try resolve if there are multiple records
                                kontrahentId = null;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Works like the NIP lookup, except the candidates from
        /// GetPossibleFragmentsForCompanySymbol are matched exactly against the Kod column.
        /// </summary>
        private void GetKontrahentIdBySymbol(DbConnection conn, DbTransaction trans, string paymentDetails,
        out int? kontrahentId, out int podmiotTyp)
        {
            kontrahentId = null;
            podmiotTyp = 0;
            List<string> possibleSymbolFragments = GetPossibleFragmentsForCompanySymbol(paymentDetails, false);
            if (possibleSymbolFragments.Count > 0)
            {
                // The candidates go directly into the IN (...) text, so they must already be valid
                // SQL literals.
                string possibleSymbolFragmentsString = String.Join(@",", possibleSymbolFragments);
                using (DbCommand cmd = conn.CreateCommand())
                {
                    cmd.Transaction = trans;
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = String.Format(@"
SELECT
    ID      
FROM 
    Kontrahenci 
WHERE 
    (Kod IN ({0}))
AND
    (Blokada = 0);
", possibleSymbolFragmentsString);
                    using (DbDataReader reader = cmd.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            kontrahentId = (int)reader[@"ID"];
                            podmiotTyp = 0;
                            if (reader.Read()) //Do not try resolve if there are multiple records
                                kontrahentId = null;
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Finds a non-blocked counterparty by bank account. It returns the Kontrahenci id and also
        /// sets podmiotId from the account row. Nothing is queried for an empty or null number.
        /// </summary>
        private int? GetKontrahentIdByAccountNumber(DbConnection conn, DbTransaction trans, string numerRachunku, PodmiotTyp podmiotTyp, out int? podmiotId)
        {
            int? kontrahentId = null;
            podmiotId = null;
            if (!String.IsNullOrEmpty(numerRachunku))
            {
                using (DbCommand cmd = conn.CreateCommand())
                {
                    cmd.Transaction = trans;
                    cmd.CommandType = CommandType.Text;
                    // MySQL joins strings with CONCAT. Other servers get the same query written
                    // with the + operator.
                    if (cmd.Connection is MySqlConnection)
                    {
                        // Each stored account is rebuilt in two ways, with and without the country
                        // part. Spaces and dashes are removed, so a number saved in separate parts
                        // or with separators can still match.
                        cmd.CommandText = @"
SELECT 
    k.ID,
    rbp.Podmiot,
    rbp.PodmiotType
FROM 
    RachBankPodmiot rbp
JOIN 
    Kontrahenci k 
ON 
    rbp.Podmiot = k.Id
WHERE 
(
    (REPLACE(REPLACE(CONCAT(COALESCE(rbp.RachunekNumerKraj,''),COALESCE(rbp.RachunekNumerCS,''),COALESCE(rbp.RachunekNumerKierunek,''),COALESCE(rbp.RachunekNumerNumer,'')),' ',''),'-','') LIKE @NumerBezSeparatorow) OR
    (REPLACE(REPLACE(CONCAT(COALESCE(rbp.RachunekNumerCS,''),COALESCE(rbp.RachunekNumerKierunek,''),COALESCE(rbp.RachunekNumerNumer,'')),' ',''),'-','') LIKE @NumerBezSeparatorow)
)
AND 
    (rbp.PodmiotType = @PodmiotType)
AND
    (k.Blokada = 0);

";
                    }
                    else
                    {
                        cmd.CommandText = @"
SELECT 
    k.ID,
    rbp.Podmiot,
    rbp.PodmiotType
FROM 
    RachBankPodmiot rbp
JOIN 
    Kontrahenci k 
ON 
    rbp.Podmiot = k.Id
WHERE 
(
    (REPLACE(REPLACE(COALESCE(rbp.RachunekNumerKraj,'') + COALESCE(rbp.RachunekNumerCS,'') + COALESCE(rbp.RachunekNumerKierunek,'') + COALESCE(rbp.RachunekNumerNumer,''),' ',''),'-','') LIKE @NumerBezSeparatorow) OR
    (REPLACE(REPLACE(COALESCE(rbp.RachunekNumerCS,'') + COALESCE(rbp.RachunekNumerKierunek,'') + COALESCE(rbp.RachunekNumerNumer,''),' ',''),'-','') LIKE @NumerBezSeparatorow)
)
AND 
    (rbp.PodmiotType = @PodmiotType)
AND
    (k.Blokada = 0);
";
                    }
                    // The pattern has only a leading %, so the rebuilt stored number must end with
                    // the value returned by NumberRachunkuBezSeparatorowIPL.
                    cmd.AddParameterWithValue(@"@NumerBezSeparatorow", @"%" + NumberRachunkuBezSeparatorowIPL(numerRachunku));
                    // Limits matches to accounts owned by the requested kind of entity. An
                    // unmapped type gives an empty string.
                    cmd.AddParameterWithValue(@"@PodmiotType", GetPodmiotTypString(podmiotTyp));

                    using (DbDataReader reader = cmd.ExecuteReader())
                    {
                        // Only the first row is used. Unlike the other lookups, extra rows do not
                        // clear the result.
                        if (reader.Read())
                        {
                            kontrahentId = (int)reader[@"ID"];
                            podmiotId = Convert.ToInt32(reader[@"Podmiot"]);
                        }
                    }
                }
            }
            return kontrahentId;
        }

        /// <summary>
        /// Converts the enum to the table name stored in RachBankPodmiot.PodmiotType. Any other
        /// value returns an empty string.
        /// </summary>
        private string GetPodmiotTypString(PodmiotTyp podmiotTyp)
        {
            switch (podmiotTyp)
            {
                case PodmiotTyp.Pracownik:
                    return @"Pracownicy";
                case PodmiotTyp.Kontrahent:
                    return @"Kontrahenci";
                default:
                    break;
            }
            return "";
        }

        /// <summary>
        /// Looks for a trade document in the sale, purchase, and correction categories. If the
        /// transaction description holds a valid KSeF number, the search that tries the KSeF number
        /// first is used; otherwise only the document-number search runs.
        /// </summary>
        private void GetKontrahentIdByNumerDokumentuHandlowego(DbConnection conn, DbTransaction trans, string tytulem, ITransaction.ITransaction transaction,
        out int? podmiotId, out PodmiotTyp podmiotTyp, out string numerPelny, out string numerObcy)
        {
            string numerKSeF = "";
            bool bRes = IsValidNumerKSeF(transaction.TransactionDescription, out numerKSeF);

            if (!String.IsNullOrEmpty(this.NotifySettings.FormatDokumentuHandlowego))
            {
                // If the configured format matches one or more times but all matches are the same
                // text, the title is reduced to that text. No match, or several different matches,
                // leave the title unchanged.
                MatchCollection mc = Regex.Matches(tytulem, this.NotifySettings.FormatDokumentuHandlowego, RegexOptions.IgnoreCase | RegexOptions.Singleline);
                var mcValueDistinct = mc.OfType<Match>().Select(m => m.Value).Distinct();
                if (mcValueDistinct.Count() == 1)
                {
                    tytulem = mc[0].Value;
                }
            }

            // Null payment details become "" so the fragment search that follows receives a
            // string.
            string paymentDetails = ITransaction.Extensions.Helper.GetPaymentDetails(transaction) ?? "";
            int[] typDokumentu = { (int)DefDokKategoria.DokSprzedaz, (int)DefDokKategoria.DokSprzedazKorekta, (int)DefDokKategoria.DokZakup, (int)DefDokKategoria.DokZakupKorekta };
            if (!bRes)
            {
                GetKontrahentIdByNumerDokumentu(conn, trans, typDokumentu, tytulem, paymentDetails, out podmiotId, out podmiotTyp, out numerPelny, out numerObcy);
            }
            else
            {
                GetKontrahentIdByNumerDokumentuOrNumerKSeF(conn, trans, typDokumentu, numerKSeF, tytulem, paymentDetails, out podmiotId, out podmiotTyp, out numerPelny, out numerObcy);
            }
        }

        /// <summary>
        /// Narrows the title in the same way as for trade documents, using FormatZamowienia, and
        /// searches only the order categories (received and sent orders).
        /// </summary>
        private void GetKontrahentIdByNumerZamowienia(DbConnection conn, DbTransaction trans, string tytulem, string paymentDetails,
        out int? podmiotId, out PodmiotTyp podmiotTyp, out string numerPelny, out string numerObcy)
        {
            if (!string.IsNullOrEmpty(this.NotifySettings.FormatZamowienia))
            {
                MatchCollection mc = Regex.Matches(tytulem, this.NotifySettings.FormatZamowienia, RegexOptions.IgnoreCase | RegexOptions.Singleline);
                var mcValueDistinct = mc.OfType<Match>().Select(m => m.Value).Distinct();
                if (mcValueDistinct.Count() == 1)
                {
                    tytulem = mc[0].Value;
                }
            }

            int[] typDokumentu = { (int)DefDokKategoria.ZamOdOdbiorcy, (int)DefDokKategoria.ZamDoDostawcy };
            GetKontrahentIdByNumerDokumentu(conn, trans, typDokumentu, tytulem, paymentDetails, out podmiotId, out podmiotTyp, out numerPelny, out numerObcy);
        }

        /// <summary>
        /// Three stages are tried in order, each only while podmiotId is still null: an exact KSeF
        /// number, the cleaned-up title compared with stored document numbers, then fragments taken
        /// from the payment details. Every stage accepts only documents in the given categories
        /// dated within IdentifyMaxPeriodInDays of today.
        /// </summary>
        private void GetKontrahentIdByNumerDokumentuOrNumerKSeF(DbConnection conn, DbTransaction trans, int[] typDokumentuA, string numerKSeF, string tytulem, string paymentDetails,
        out int? podmiotId, out PodmiotTyp podmiotTyp, out string numerPelny, out string numerObcy)
        {
            podmiotId = null;
            podmiotTyp = PodmiotTyp.Kontrahent;
            numerPelny = "";
            numerObcy = "";

            if (!podmiotId.HasValue)
            {
                if (!String.IsNullOrEmpty(numerKSeF))
                {
                    // Finds the trade document linked to a KSeF file record with this number.
                    // Before it executes, the command goes through PrepareForMySQL.
                    const string cmmndTxtFormat = @"
SELECT 
      d.NumerPelny,    
      d.Data,
      d.DataOperacji,
      d.Kontrahent,
      d.ObcyNumer,
      d.SumaBrutto
FROM 
    DokHandlowe d
INNER JOIN
	DefDokHandlowych def
ON
	d.Definicja = def.ID
INNER JOIN
    KSeFPliki p
ON
    (p.Dokument = d.ID) AND (p.DokumentType = 'DokHandlowe')
WHERE
(  
    (p.[NumerKSeF] = @numerKSeF)
)
AND
    (d.Data >= @Data)
AND
    (def.Kategoria IN ({0}));
";
                    using (DbCommand cmd = conn.CreateCommand())
                    {
                        cmd.Transaction = trans;
                        cmd.CommandType = CommandType.Text;
                        // {0} is filled with the integer category values, separated by commas.
                        cmd.CommandText = String.Format(cmmndTxtFormat, String.Join(@",", typDokumentuA));
                        cmd.AddParameterWithValue(@"@numerKSeF", numerKSeF);
                        // Sets the earliest allowed document date. With IdentifyMaxPeriodInDays
                        // set to 30, documents dated more than 30 days before today are ignored.
                        cmd.AddParameterWithValue(@"@Data", DateTime.Today.AddDays(-1 * this.NotifySettings.IdentifyMaxPeriodInDays));
                        using (DbDataReader reader = cmd.PrepareForMySQL().ExecuteReader())
                        {
                            if (reader.Read())
                            {
                                // The document's Kontrahent becomes the result. Null numbers
                                // become "". If the id is later cleared for ambiguity, numerPelny
                                // and numerObcy still hold the first row's values.
                                podmiotId = Convert.ToInt32(reader[@"Kontrahent"]);
                                podmiotTyp = PodmiotTyp.Kontrahent;
                                numerPelny = (reader[@"NumerPelny"] as string) ?? "";
                                numerObcy = (reader[@"ObcyNumer"] as string) ?? "";
                                if (reader.Read()) //Do not try resolve if there are multiple records
                                    podmiotId = null;
                            }
                        }
                    }
                }
            }
            if (!podmiotId.HasValue)
            {
                if (!String.IsNullOrEmpty(tytulem))
                {
                    // Stored NumerPelny and ObcyNumer are compared with spaces, '-', '/', '\' and
                    // '_' removed, so a stored "FV 12/A" is compared as "FV12A". The LEN checks
                    // skip documents whose number is empty.
                    const string cmmndTxtFormat = @"
SELECT 
      NumerPelny,    
      Data,
      DataOperacji,
      Kontrahent,
      ObcyNumer,
      SumaBrutto
FROM 
    DokHandlowe d
INNER JOIN
	DefDokHandlowych def
ON
	d.Definicja = def.ID
WHERE
(  
    (( LEN(NumerPelny)>0) AND (REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(NumerPelny,' ',''),'-',''),'/',''),'\',''),'_','') = @nrDokumentu)) OR
    (( LEN(ObcyNumer)>0) AND (REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(ObcyNumer,' ',''),'-',''),'/',''),'\',''),'_','') = @nrDokumentu))
)
AND
    (Data >= @Data)
AND
    (def.Kategoria IN ({0}));
";
                    using (DbCommand cmd = conn.CreateCommand())
                    {
                        cmd.Transaction = trans;
                        cmd.CommandType = CommandType.Text;
                        cmd.CommandText = String.Format(cmmndTxtFormat, String.Join(@",", typDokumentuA));
                        // The title is passed through StripNumerDokumentuFinansowego before the
                        // equality test.
                        cmd.AddParameterWithValue(@"@nrDokumentu", StatementExportNotifyBase.StripNumerDokumentuFinansowego(tytulem));
                        cmd.AddParameterWithValue(@"@Data", DateTime.Today.AddDays(-1 * this.NotifySettings.IdentifyMaxPeriodInDays));
                        using (DbDataReader reader = cmd.PrepareForMySQL().ExecuteReader())
                        {
                            if (reader.Read())
                            {
                                podmiotId = Convert.ToInt32(reader[@"Kontrahent"]);
                                podmiotTyp = PodmiotTyp.Kontrahent;
                                numerPelny = (reader[@"NumerPelny"] as string) ?? "";
                                numerObcy = (reader[@"ObcyNumer"] as string) ?? "";
                                if (reader.Read()) //Do not try resolve if there are multiple records
                                    podmiotId = null;
                            }
                        }
                    }
                }
            }
            if (!podmiotId.HasValue)
            {
                // Possible document numbers are taken from the payment details when the KSeF
                // number and the title found no single document.
                List<string> possibleFragments = StatementExportNotifyBase.GetPossibleFragmentsForNumerDokumentu(paymentDetails, false, true);
                if (possibleFragments.Count > 0)
                {
                    string possibleFragmentsString = String.Join(",", possibleFragments);
                    const string cmmndTxtFormat = @"
SELECT 
      NumerPelny,      
      Data,
      DataOperacji,
      Kontrahent,
      ObcyNumer,
      SumaBrutto
FROM 
    DokHandlowe d
INNER JOIN
	DefDokHandlowych def
ON
	d.Definicja = def.ID
WHERE
(
    (( LEN(NumerPelny)>0) AND (REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(NumerPelny,' ',''),'-',''),'/',''),'\',''),'_','') IN ({1})))  OR
    (( LEN(ObcyNumer)>0) AND (REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(ObcyNumer,' ',''),'-',''),'/',''),'\',''),'_','') IN ({1})))
)
AND
    (Data >= @Data)
AND
    (def.Kategoria IN ({0}));
";
                    using (DbCommand cmd = conn.CreateCommand())
                    {
                        cmd.Transaction = trans;
                        cmd.CommandType = CommandType.Text;
                        // {1} receives the fragment list as raw IN-list text, next to the category
                        // list in {0}.
                        cmd.CommandText = String.Format(cmmndTxtFormat, String.Join(@",", typDokumentuA), possibleFragmentsString);
                        cmd.AddParameterWithValue(@"@Data", DateTime.Today.AddDays(-1 * this.NotifySettings.IdentifyMaxPeriodInDays));
                        using (DbDataReader reader = cmd.PrepareForMySQL().ExecuteReader())
                        {
                            if (reader.Read())
                            {
                                podmiotId = Convert.ToInt32(reader[@"Kontrahent"]);
                                podmiotTyp = PodmiotTyp.Kontrahent;
                                numerPelny = (reader[@"NumerPelny"] as string) ?? "";
                                numerObcy = (reader[@"ObcyNumer"] as string) ?? "";
                                // Unlike the earlier stages, several matching documents are
                                // accepted as long as they all belong to the same counterparty.
                                // The id is cleared only when a different Kontrahent appears.
                                while (reader.Read()) //Do not try resolve if there are multiple records
                                {
                                    if (podmiotId != Convert.ToInt32(reader[@"Kontrahent"]))
                                    {
                                        podmiotId = null;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }

        }

    }
}
