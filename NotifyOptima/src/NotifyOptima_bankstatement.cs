/*
 * Finds or creates an open bank report row in CDN.BnkRaporty for a bank account and statement
 * date. It also identifies the counterparty of a bank transaction by matching its KSeF number,
 * title or payment details against commercial documents in CDN.TraNag. The counterparty wrappers
 * first narrow the title with a configured regex and choose document type codes, then hand off to
 * lookup methods that run queries in stages and stop at the first unambiguous match. Every query
 * runs on the caller's connection and transaction with the command timeout from NotifySettings, so
 * all reads and the report insert belong to one unit of work.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Data.SqlClient;
using System.Windows.Forms;

using INotify;
using INotify.StatementExportNotify;
using ITransaction;


namespace dorvaRel
{
    //wyciag bankowy
    partial class NotifyOptima
    {
        private static string AddInListParameters(SqlCommand cmd, string prefix, List<string> values)
        {
            List<string> names = new List<string>();
            for (int i = 0; i < values.Count; i++)
            {
                string name = "@" + prefix + i;
                // Each value is unquoted first, so a value written as a quoted SQL literal is
                // bound as its bare text rather than with its quotes.
                cmd.Parameters.AddWithValue(name, UnquoteSqlLiteral(values[i]));
                names.Add(name);
            }
            return String.Join(",", names);
        }

        /// <summary>
        /// Turns a possibly quoted SQL string literal into its plain text: null becomes "", and the
        /// value is trimmed. An N'…' prefix loses its N, then the outer quotes are removed and
        /// doubled quotes are collapsed. For example, "N'O''Brien'" becomes "'O''Brien'" and then
        /// "O'Brien". A value without enclosing quotes is returned trimmed and otherwise unchanged.
        /// </summary>
        private static string UnquoteSqlLiteral(string value)
        {
            string v = (value ?? "").Trim();
            // The length guards stop "N'" or a lone "'" from counting as a wrapped literal,
            // because there the same quote character would be both the opening and the closing
            // quote.
            if (v.Length >= 3 && v.StartsWith("N'", StringComparison.OrdinalIgnoreCase) && v.EndsWith("'")) v = v.Substring(1);
            if (v.Length >= 2 && v.StartsWith("'") && v.EndsWith("'"))
            {
                return v.Substring(1, v.Length - 2).Replace("''", "'");
            }
            return v;
        }

        /// <summary>
        /// Returns the BRp_BRpID of an open report that matches the account, document definition,
        /// external number and dates, and inserts one when none exists. The numbering string is
        /// built first, because the insert needs the next number within that series.
        /// </summary>
        private int GetRaportRBKIdV2012(SqlConnection conn, SqlTransaction trans, int rachunekId, string rejestr, DateTime dtWyciagu)
        {
            // Overwritten by both ExecuteScalar calls before it is used.
            object ret = -1;

            string symbol = null;
            string formatNumeratora = "";            
            // Reads the document definition's symbol and numerator format; DekodujNumerator then
            // expands the format, using the statement date, register and symbol, into the series
            // string that groups reports for sequential numbering.
            GetDokDefNumerator(conn, trans, this._dokDefRBKId, ref symbol, out formatNumeratora);
            string numerString = formatNumeratora;
            numerString = DekodujNumerator(numerString, dtWyciagu, rejestr, symbol);  

            SqlCommand cmd = conn.CreateCommand();
            cmd.CommandTimeout = this.NotifySettings.DatabaseConnectivity.CommandTimeout;
            cmd.Transaction = trans;
            cmd.CommandType = System.Data.CommandType.Text;
            // Finds the highest number already used in this series; ISNULL makes an empty series
            // yield 0, so the first report in it gets number 1.
            cmd.CommandText = @"
SELECT
ISNULL(MAX(BRp_NumerNr), 0)
FROM [CDN].[BnkRaporty] 
WHERE (BRp_NumerString=@BRp_NumerString)
";
            cmd.Parameters.AddWithValue("@BRp_NumerString", numerString);
            int number = 0;
            object maxNumerNr = cmd.ExecuteScalar();
            if ((maxNumerNr != null) && (maxNumerNr != DBNull.Value))
            {
                number = Convert.ToInt32(maxNumerNr);
            }

            // The external statement number is built from the date and the configured
            // BankStatementNumber. It is part of the lookup key below and is also stored on a
            // newly inserted report.
            string nrObcy = FormatujNumerWyciagu(dtWyciagu, this.NotifySettings.BankStatementNumber);

            cmd = conn.CreateCommand();
            cmd.CommandTimeout = this.NotifySettings.DatabaseConnectivity.CommandTimeout;
            cmd.Transaction = trans;
            cmd.CommandType = System.Data.CommandType.Text;
            // A report is reused only when every key column matches and it is still open
            // (BRp_Zamkniety = 0); a closed report with the same key is not reused, so an insert
            // is attempted instead.
            cmd.CommandText = @"
SELECT 
    BRp_BRpID 
FROM 
    [CDN].[BnkRaporty] 
WHERE 
    (BRp_BRaID=@BRp_BRaID) 
AND
    (BRp_DDfID=@BRp_DDfID) 
AND
    (BRp_NumerObcy=@BRp_NumerObcy) 
AND
    (BRp_DataDok=@BRp_DataDok) 
AND
    (BRp_DataZam=@BRp_DataZam) 
AND
    (BRp_Zamkniety=@BRp_Zamkniety)
";
            cmd.Parameters.AddWithValue("@BRp_BRaID", rachunekId);
            cmd.Parameters.AddWithValue("@BRp_DDfID", this._dokDefRBKId);
            cmd.Parameters.AddWithValue("@BRp_NumerObcy", nrObcy);
            // Type 0 treats the statement as daily, so both dates are the statement day. Type 1
            // treats it as monthly: a statement dated the 17th gives DataDok the 1st of that month
            // and DataZam the 17th.
            if (this.NotifySettings.BankStatementType == 0)
            {
                cmd.Parameters.AddWithValue("@BRp_DataDok", dtWyciagu.Date);
                cmd.Parameters.AddWithValue("@BRp_DataZam", dtWyciagu.Date);
            }
            else if (this.NotifySettings.BankStatementType == 1)
            {
                cmd.Parameters.AddWithValue("@BRp_DataDok", new DateTime(dtWyciagu.Year, dtWyciagu.Month, 1).Date);
                cmd.Parameters.AddWithValue("@BRp_DataZam", dtWyciagu.Date);
            }

            cmd.Parameters.AddWithValue("@BRp_Zamkniety", 0);
            // ExecuteScalar returns null when no row matches, and that null is the signal to
            // insert a new report.
            ret = cmd.ExecuteScalar();

            if (ret == null)
            {
                cmd = conn.CreateCommand();
                cmd.CommandTimeout = this.NotifySettings.DatabaseConnectivity.CommandTimeout;
                cmd.Transaction = trans;
                cmd.CommandType = System.Data.CommandType.Text;
                // The insert stores opening balances and the exchange difference as literal zeros,
                // the amounts as zero parameters, and operator and station IDs as 1.
                // SCOPE_IDENTITY in the same batch returns the new row's ID as the scalar result.
                cmd.CommandText = @"
INSERT INTO [CDN].[BnkRaporty] 
(
            [BRp_BRaID]
           ,[BRp_DDfID]
           ,[BRp_NumerNr]
           ,[BRp_NumerString]
           ,[BRp_NumerObcy]
           ,[BRp_DataDok]
           ,[BRp_DataZam]
          
           ,[BRp_Zamkniety]
           
           ,[BRp_SaldoBO]
           ,[BRp_Przychody]
           ,[BRp_Rozchody]
           ,[BRp_SaldoBOSys]
           ,[BRp_PrzychodySys]
           ,[BRp_RozchodySys]
           ,[BRp_RoznicaKursowaSysMW]
           

           ,[BRp_ImportRowId]
           ,[BRp_OpeZalID]
      ,[BRp_StaZalId]
      ,[BRp_TS_Zal]
      ,[BRp_OpeModID]
      ,[BRp_StaModId]
      ,[BRp_TS_Mod]
)
VALUES
(
            @BRp_BRaID
           ,@BRp_DDfID
           ,@BRp_NumerNr
           ,@BRp_NumerString
           ,@BRp_NumerObcy
           ,@BRp_DataDok,
@BRp_DataZam
           
           ,@BRp_Zamkniety
           
           ,0
           ,@BRp_Przychody
           ,@BRp_Rozchody
           ,0
           ,@BRp_PrzychodySys
           ,@BRp_RozchodySys
           ,0
           

           ,@BRp_ImportRowId

      ,1
      ,1
      ,@BRp_TS_Zal
      ,1
      ,1
      ,@BRp_TS_Mod


);
SELECT SCOPE_IDENTITY();
";
                // Next number in the series: for example, a maximum of 7 gives the new report
                // number 8.
                number = number + 1;
                // The same moment is stamped as both creation and modification time. The date
                // defaults to today only when BankStatementType is neither 0 nor 1; otherwise it
                // is overwritten below.
                DateTime currentDateTime = DateTime.Now;
                DateTime dtDataDok = currentDateTime.Date;
                DateTime dtDataZam = currentDateTime.Date;

                cmd.Parameters.AddWithValue("@BRp_BRaID", rachunekId);
                cmd.Parameters.AddWithValue("@BRp_DDfID", this._dokDefRBKId);
                cmd.Parameters.AddWithValue("@BRp_NumerNr", number);
                cmd.Parameters.AddWithValue("@BRp_NumerString", numerString);
                cmd.Parameters.AddWithValue("@BRp_NumerObcy", nrObcy);

                if (this.NotifySettings.BankStatementType == 0)
                {
                    dtDataDok = dtWyciagu.Date;
                    dtDataZam = dtWyciagu.Date;                    
                }
                else if (this.NotifySettings.BankStatementType == 1)
                {
                    dtDataDok = new DateTime(dtWyciagu.Year, dtWyciagu.Month, 1).Date;
                    dtDataZam = dtWyciagu.Date;                    
                }

                cmd.Parameters.AddWithValue("@BRp_DataDok", dtDataDok);
                cmd.Parameters.AddWithValue("@BRp_DataZam", dtDataZam);

                cmd.Parameters.AddWithValue("@BRp_Zamkniety", 0);

                cmd.Parameters.AddWithValue("@BRp_Przychody", 0.0m);
                cmd.Parameters.AddWithValue("@BRp_Rozchody", 0.0m);
                cmd.Parameters.AddWithValue("@BRp_PrzychodySys", 0.0m);
                cmd.Parameters.AddWithValue("@BRp_RozchodySys", 0.0m);

                // Each inserted report gets a fresh upper-case GUID string as its import row ID.
                cmd.Parameters.AddWithValue("@BRp_ImportRowId", Guid.NewGuid().ToString().ToUpper());

                cmd.Parameters.AddWithValue("@BRp_TS_Zal", currentDateTime);
                cmd.Parameters.AddWithValue("@BRp_TS_Mod", currentDateTime);

                try
                {
                    ret = cmd.ExecuteScalar();
                }
                catch (SqlException ex)
                {
                    // A duplicate-key error, or a message containing OPT32250, is replaced by a
                    // Polish message. It says that a report with this external number already
                    // exists for the period and must be removed, or the external number made
                    // consistent. Any other SQL error is rethrown unchanged with its stack trace.
                    if (ex.Message.Contains("Cannot insert duplicate key row in object") || ex.Message.Contains("OPT32250"))
                    {
                        throw new Exception("Nie można utworzyć nowego raportu bankowego o nazwie obcej '" + nrObcy + "' za okres " + dtDataDok.ToString("dd-MM-yyyy") + " - " + dtDataZam.ToString("dd-MM-yyyy") + "." + Environment.NewLine + "Istnieje już inny raport bankowy za podany okres." + Environment.NewLine + "Usuń istniejący raport bankowy lub uwspólnij numer obcy wyciągu.");
                    }
                    throw;
                }                                
            }

            // ret holds either the existing report's ID or the identity value of the inserted row;
            // SCOPE_IDENTITY yields a numeric value, which Convert.ToInt32 turns into an int.
            return Convert.ToInt32(ret);
        }

        // if takzeZbufora:TrN_Bufor in (0, 1)
        private void GetKontrahentIdByNumerDokumentuHandlowego(SqlConnection conn, SqlTransaction trans, string tytulem, ITransaction.ITransaction transaction, bool takzeZbufora, out Int32? podmiotId, out PodmiotTyp podmiotTyp, out string numerPelny, out string numerObcy)
        {
            // Identifies a counterparty from sales-type invoices. A valid KSeF number in the
            // transaction description routes the lookup to the variant that tries that number
            // first. The title is narrowed by FormatDokumentuHandlowego, and payment details come
            // from the transaction, with null turned into "".
            string numerKSeF = "";
            bool isNumerKSeF = INotify.StatementExportNotify.StatementExportNotifyBase.IsValidNumerKSeF(transaction.TransactionDescription, out numerKSeF);

            if (!string.IsNullOrEmpty(this.NotifySettings.FormatDokumentuHandlowego))
            {
                // The title is replaced only when the regex matches exactly one distinct text,
                // whether once or several times. A title naming both FV/12 and FV/13 yields two
                // distinct values and stays whole, as does a title with no match.
                MatchCollection matches = Regex.Matches(tytulem, this.NotifySettings.FormatDokumentuHandlowego, RegexOptions.IgnoreCase | RegexOptions.Singleline);
                if(matches.OfType<Match>().Select(m => m.Value).Distinct().Count() == 1)
                {
                    tytulem = matches[0].Value;
                }                
            }
            string paymentDetails = ITransaction.Extensions.Helper.GetPaymentDetails(transaction) ?? "";
                                                               
            int[] typDokumentuA = { 301,    // Faktura sprzedaży                                         
                                    302,    // Faktura sprzedaży zaliczkowa                                         
                                    305,    // Korekta do faktury sprzedaży
                                    350     // Faktura VAT RR
                                };

            // Without a KSeF number, only the title and payment details are searched; with one,
            // the KSeF number is tried before them.
            if (isNumerKSeF == false)
            {
                GetKontrahentIdByNumerDokumentu(conn, trans, typDokumentuA, tytulem, paymentDetails, takzeZbufora, out podmiotId, out podmiotTyp, out numerPelny, out numerObcy);
            }
            else
            {
                GetKontrahentIdByNumerDokumentuOrNumerKSeF(conn, trans, typDokumentuA, numerKSeF, tytulem, paymentDetails, takzeZbufora, out podmiotId, out podmiotTyp, out numerPelny, out numerObcy);
            }
        }

        /// <summary>
        /// Prepares the title, KSeF number and payment details in the same way as the sales-invoice
        /// wrapper. It then passes no document type list and no buffer flag to the VAT-register
        /// lookups, and returns a single document number in place of the full and external numbers.
        /// </summary>
        private void GetKontrahentIdByNumerDokumentuHandlowegoRejestrVAT(SqlConnection conn, SqlTransaction trans, string tytulem, ITransaction.ITransaction transaction, out Int32? podmiotId, out PodmiotTyp podmiotTyp, out string numerDokumentu)
        {
            string numerKSeF = "";
            bool isNumerKSeF = INotify.StatementExportNotify.StatementExportNotifyBase.IsValidNumerKSeF(transaction.TransactionDescription, out numerKSeF);

            if (!string.IsNullOrEmpty(this.NotifySettings.FormatDokumentuHandlowego))
            {
                MatchCollection matches = Regex.Matches(tytulem, this.NotifySettings.FormatDokumentuHandlowego, RegexOptions.IgnoreCase | RegexOptions.Singleline);
                if (matches.OfType<Match>().Select(m => m.Value).Distinct().Count() == 1)
                {
                    tytulem = matches[0].Value;
                }
            }
            string paymentDetails = ITransaction.Extensions.Helper.GetPaymentDetails(transaction) ?? "";
                                                               
            if (isNumerKSeF == false)
            {
                GetKontrahentIdByNumerDokumentuRejestrVAT(conn, trans, tytulem, paymentDetails, out podmiotId, out podmiotTyp, out numerDokumentu);
            }
            else
            {
                GetKontrahentIdByNumerDokumentuOrNumerKSeFRejestrVAT(conn, trans, numerKSeF, tytulem, paymentDetails, out podmiotId, out podmiotTyp, out numerDokumentu);
            }
        }

        // if takzeZbufora:TrN_Bufor in (0, 1)
        private void GetKontrahentIdByNumerZamowienia(SqlConnection conn, SqlTransaction trans, string tytulem, string paymentDetails, bool takzeZbufora, out Int32? podmiotId, out PodmiotTyp podmiotTyp, out string numerPelny, out string numerObcy)
        {
            // Identifies a counterparty from orders, narrowing the title with FormatZamowienia by
            // the same one-distinct-match rule. Here the caller supplies paymentDetails instead of
            // it being read from a transaction.
            if (!String.IsNullOrEmpty(this.NotifySettings.FormatZamowienia))
            {
                MatchCollection matches = Regex.Matches(tytulem, this.NotifySettings.FormatZamowienia, RegexOptions.IgnoreCase | RegexOptions.Singleline);
                if (matches.OfType<Match>().Select(m=>m.Value).Distinct().Count() == 1)
                {
                    tytulem = matches[0].Value;
                }                
            }

            int[] typDokumentuA = { 320,    // Zamówienie od klienta                                     
                                    309     // Zamówienie do dostawcy
                                };

            // Reuses the generic number lookup restricted to the two order types, so the
            // counterparty comes from the matching order's TraNag header.
            GetKontrahentIdByNumerDokumentu(conn, trans, typDokumentuA, tytulem, paymentDetails, takzeZbufora, out podmiotId, out podmiotTyp, out numerPelny, out numerObcy);
        }

        // if takzeZbufora:TrN_Bufor in (0, 1)
        private void GetKontrahentIdByNumerDokumentuOrNumerKSeF(SqlConnection conn, SqlTransaction trans, int[] typDokumentuA, string numerKSeF, string tytulem, string paymentDetails, bool takzeZbufora, out Int32? podmiotId, out PodmiotTyp podmiotTyp, out string numerPelny, out string numerObcy)
        {
            // Defaults hold when nothing matches unambiguously: no counterparty, type Kontrahent
            // and empty numbers. The lookup runs in three stages: exact KSeF number, then
            // normalized title, then payment-detail fragments. Each later stage runs only while
            // podmiotId is still null.
            podmiotId = null;
            podmiotTyp = PodmiotTyp.Kontrahent;
            numerPelny = "";
            numerObcy = "";

            if (podmiotId == null && !string.IsNullOrEmpty(numerKSeF))
            {
                SqlCommand cmd = conn.CreateCommand();
                cmd.CommandTimeout = this.NotifySettings.DatabaseConnectivity.CommandTimeout;
                cmd.Transaction = trans;
                cmd.CommandType = System.Data.CommandType.Text;
                // Besides matching the KSeF number, a candidate must be dated within the
                // configured window, be out of the buffer unless takzeZbufora is set, and be of
                // one of the given types. The type codes are integers joined straight into the SQL
                // text.
                cmd.CommandText = @"
SELECT
    TrN_PodID,
    TrN_PodmiotTyp,
    TrN_NumerPelny,
    TrN_NumerObcy,
    TrN_DataDok,
    TrN_RazemBrutto
FROM
    [CDN].[TraNag]
WITH 
    (NOLOCK)
WHERE
(  
    ([TrN_NrKSeF] = @numerKSeF)
)
AND
    (TrN_DataDok >= @TrN_DataDok)
AND
    ((TrN_Bufor = 0) OR (@takzeZbufora = 1))
AND
    (TrN_TypDokumentu IN (" + String.Join(",", typDokumentuA) + @"))
";

                cmd.Parameters.AddWithValue("@numerKSeF", numerKSeF);
                // The window runs back from today: with IdentifyMaxPeriodInDays = 30, only
                // documents dated on or after the day 30 days before today qualify.
                cmd.Parameters.AddWithValue("@TrN_DataDok", DateTime.Today.AddDays(-1 * this.NotifySettings.IdentifyMaxPeriodInDays));
                cmd.Parameters.AddWithValue("@takzeZbufora", takzeZbufora);

                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        podmiotId = Convert.ToInt32(reader["TrN_PodID"]);
                        podmiotTyp = (PodmiotTyp)Convert.ToInt16(reader["TrN_PodmiotTyp"]);
                        numerPelny = (reader["TrN_NumerPelny"] as string) ?? "";
                        numerObcy = (reader["TrN_NumerObcy"] as string) ?? "";

                        // A second row makes the match ambiguous, so podmiotId is cleared and the
                        // next stage runs; the type and numbers read from the first row are left
                        // in the outputs.
                        if (reader.Read()) podmiotId = null;
                    }
                }
            }

            if (podmiotId == null && !string.IsNullOrEmpty(tytulem))
            {
                SqlCommand cmd = conn.CreateCommand();
                cmd.CommandTimeout = this.NotifySettings.DatabaseConnectivity.CommandTimeout;
                cmd.Transaction = trans;
                cmd.CommandType = System.Data.CommandType.Text;
                // Both TraNag numbers are normalized by removing spaces, hyphens, slashes,
                // backslashes and underscores before being compared with the prepared title. The
                // LEN > 0 checks stop empty numbers from matching an empty parameter.
                cmd.CommandText = @"
SELECT
    TrN_PodID,
    TrN_PodmiotTyp,
    TrN_NumerPelny,
    TrN_NumerObcy,
    TrN_DataDok,
    TrN_RazemBrutto
FROM
    [CDN].[TraNag]
WITH 
    (NOLOCK)
WHERE
(  
    ((LEN(TrN_NumerPelny)>0) AND (REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(TrN_NumerPelny,' ',''),'-',''),'/',''),'\',''),'_','') = @nrDokumentu)) OR
    ((LEN(TrN_NumerObcy)>0) AND (REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(TrN_NumerObcy,' ',''),'-',''),'/',''),'\',''),'_','') = @nrDokumentu))
)
AND
    (TrN_DataDok >= @TrN_DataDok)
AND
    ((TrN_Bufor = 0) OR (@takzeZbufora = 1))
AND
    (TrN_TypDokumentu IN (" + String.Join(",", typDokumentuA) + @"))
";

                // The comparison only finds a document when StripNumerDokumentuFinansowego returns
                // the title in the same separator-free form as the normalized columns.
                cmd.Parameters.AddWithValue("@nrDokumentu", StripNumerDokumentuFinansowego(tytulem));
                cmd.Parameters.AddWithValue("@TrN_DataDok", DateTime.Today.AddDays(-1 * this.NotifySettings.IdentifyMaxPeriodInDays));
                cmd.Parameters.AddWithValue("@takzeZbufora", takzeZbufora);

                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        podmiotId = Convert.ToInt32(reader["TrN_PodID"]);
                        podmiotTyp = (PodmiotTyp)Convert.ToInt16(reader["TrN_PodmiotTyp"]);
                        numerPelny = (reader["TrN_NumerPelny"] as string) ?? "";
                        numerObcy = (reader["TrN_NumerObcy"] as string) ?? "";

                        if (reader.Read()) podmiotId = null;
                    }
                }
            }

            if (podmiotId == null)
            {
                // Each candidate fragment taken from the payment details becomes its own parameter
                // in the IN list.
                List<string> possibleNrDokumentuA = StatementExportNotifyBase.GetPossibleFragmentsForNumerDokumentu(paymentDetails, false, true); // usunDysponuj=true bo jak nie znajdzie faktury z 'dysponuj' to zwróci pustego kontrahenta
                if (possibleNrDokumentuA.Count > 0)
                {
                    SqlCommand cmd = conn.CreateCommand();
                    string sDocumentNoA = AddInListParameters(cmd, "nrDok", possibleNrDokumentuA);
                    cmd.CommandTimeout = this.NotifySettings.DatabaseConnectivity.CommandTimeout;
                    cmd.Transaction = trans;
                    cmd.CommandType = System.Data.CommandType.Text;
                    cmd.CommandText = @"
SELECT
    TrN_PodID,
    TrN_PodmiotTyp,
    TrN_NumerPelny,
    TrN_NumerObcy,
    TrN_DataDok,
    TrN_RazemBrutto
FROM
    [CDN].[TraNag]
WITH 
    (NOLOCK)
WHERE
(
    ((LEN(TrN_NumerPelny)>0) AND (REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(TrN_NumerPelny,' ',''),'-',''),'/',''),'\',''),'_','') IN (" + sDocumentNoA + @")))  OR
    ((LEN(TrN_NumerObcy)>0) AND (REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(TrN_NumerObcy,' ',''),'-',''),'/',''),'\',''),'_','') IN (" + sDocumentNoA + @")))
)
AND
    (TrN_DataDok >= @TrN_DataDok)
AND
    ((TrN_Bufor = 0) OR (@takzeZbufora = 1))
AND
    (TrN_TypDokumentu IN (" + String.Join(",", typDokumentuA) + @"))
";
                    cmd.Parameters.AddWithValue("@TrN_DataDok", DateTime.Today.AddDays(-1 * this.NotifySettings.IdentifyMaxPeriodInDays));
                    cmd.Parameters.AddWithValue("@takzeZbufora", takzeZbufora);

                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        // Unlike the first two stages, this one accepts several rows as long as
                        // they all share the same TrN_PodID, for example two invoices of one
                        // customer both named in the details. Only a row with a different ID
                        // clears the result, and the numbers kept are those of the first row read.
                        if (reader.Read())
                        {
                            podmiotId = Convert.ToInt32(reader["TrN_PodID"]);
                            podmiotTyp = (PodmiotTyp)Convert.ToInt16(reader["TrN_PodmiotTyp"]);
                            numerPelny = (reader["TrN_NumerPelny"] as string) ?? "";
                            numerObcy = (reader["TrN_NumerObcy"] as string) ?? "";
                            while (reader.Read())
                            {
                                if (podmiotId != Convert.ToInt32(reader["TrN_PodID"]))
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

        // if takzeZbufora:TrN_Bufor in (0, 1)
        private void GetKontrahentIdByNumerDokumentu(SqlConnection conn, SqlTransaction trans, int[] typDokumentuA, string tytulem, string paymentDetails, bool takzeZbufora, out Int32? podmiotId, out PodmiotTyp podmiotTyp, out string numerPelny, out string numerObcy)
        {
            // Two-stage lookup: the prepared title must match exactly one document's normalized
            // full or external number. If it does not, payment-detail fragments are tried, and
            // rows that all share one counterparty still count as a match. The type and numbers
            // from the first row read stay in the outputs even when podmiotId ends up null.
            podmiotId = null;
            podmiotTyp = PodmiotTyp.Kontrahent;
            numerPelny = "";
            numerObcy = "";

            // An empty title skips the first stage entirely, so only the payment details can
            // identify the counterparty.
            if (!string.IsNullOrEmpty(tytulem))
            {                
                SqlCommand cmd = conn.CreateCommand();
                cmd.CommandTimeout = this.NotifySettings.DatabaseConnectivity.CommandTimeout;
                cmd.Transaction = trans;
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = @"
SELECT
    TrN_PodID,
    TrN_PodmiotTyp,
    TrN_NumerPelny,
    TrN_NumerObcy,
    TrN_DataDok,
    TrN_RazemBrutto
FROM
    [CDN].[TraNag]
WITH 
    (NOLOCK)
WHERE
(  
    ((LEN(TrN_NumerPelny)>0) AND (REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(TrN_NumerPelny,' ',''),'-',''),'/',''),'\',''),'_','') = @nrDokumentu)) OR
    ((LEN(TrN_NumerObcy)>0) AND (REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(TrN_NumerObcy,' ',''),'-',''),'/',''),'\',''),'_','') = @nrDokumentu))
)
AND
    (TrN_DataDok >= @TrN_DataDok)
AND
    ((TrN_Bufor = 0) OR (@takzeZbufora = 1))
AND
    (TrN_TypDokumentu IN (" + String.Join(",", typDokumentuA) + @"))
";
                
                cmd.Parameters.AddWithValue("@nrDokumentu", StripNumerDokumentuFinansowego(tytulem));
                cmd.Parameters.AddWithValue("@TrN_DataDok", DateTime.Today.AddDays(-1 * this.NotifySettings.IdentifyMaxPeriodInDays));
                cmd.Parameters.AddWithValue("@takzeZbufora", takzeZbufora);

                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        podmiotId = Convert.ToInt32(reader["TrN_PodID"]);
                        podmiotTyp = (PodmiotTyp)Convert.ToInt16(reader["TrN_PodmiotTyp"]);
                        numerPelny = (reader["TrN_NumerPelny"] as string) ?? "";
                        numerObcy = (reader["TrN_NumerObcy"] as string) ?? "";

                        // A second matching row means the title fits several documents, so the
                        // counterparty is left unresolved for the fragment stage.
                        if (reader.Read()) podmiotId = null;
                    }
                }
            }

            // The fragments are computed even after a title match, but they are queried only while
            // podmiotId is still null and at least one fragment exists.
            List<string> possibleNrDokumentuA = StatementExportNotifyBase.GetPossibleFragmentsForNumerDokumentu(paymentDetails, false, true); // usunDysponuj=true bo jak nie znajdzie faktury z 'dysponuj' to zwróci pustego kontrahenta
            if (podmiotId == null && possibleNrDokumentuA.Count>0)
            {
                SqlCommand cmd = conn.CreateCommand();
                string sDocumentNoA = AddInListParameters(cmd, "nrDok", possibleNrDokumentuA);
                cmd.CommandTimeout = this.NotifySettings.DatabaseConnectivity.CommandTimeout;
                cmd.Transaction = trans;
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = @"
SELECT
    TrN_PodID,
    TrN_PodmiotTyp,
    TrN_NumerPelny,
    TrN_NumerObcy,
    TrN_DataDok,
    TrN_RazemBrutto
FROM
    [CDN].[TraNag]
WITH 
    (NOLOCK)
WHERE
(
    ((LEN(TrN_NumerPelny)>0) AND (REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(TrN_NumerPelny,' ',''),'-',''),'/',''),'\',''),'_','') IN (" + sDocumentNoA + @")))  OR
    ((LEN(TrN_NumerObcy)>0) AND (REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(TrN_NumerObcy,' ',''),'-',''),'/',''),'\',''),'_','') IN (" + sDocumentNoA + @")))
)
AND
    (TrN_DataDok >= @TrN_DataDok)
AND
    ((TrN_Bufor = 0) OR (@takzeZbufora = 1))
AND
    (TrN_TypDokumentu IN (" + String.Join(",", typDokumentuA) + @"))
";                
                // The fragment query uses the same date window and buffer rule as the title query,
                // so both stages search the same set of documents.
                cmd.Parameters.AddWithValue("@TrN_DataDok", DateTime.Today.AddDays(-1 * this.NotifySettings.IdentifyMaxPeriodInDays));
                cmd.Parameters.AddWithValue("@takzeZbufora", takzeZbufora);

                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        podmiotId = Convert.ToInt32(reader["TrN_PodID"]);
                        podmiotTyp = (PodmiotTyp)Convert.ToInt16(reader["TrN_PodmiotTyp"]);
                        numerPelny = (reader["TrN_NumerPelny"] as string) ?? "";
                        numerObcy = (reader["TrN_NumerObcy"] as string) ?? "";
                        while (reader.Read())
                        {
                            if (podmiotId != Convert.ToInt32(reader["TrN_PodID"]))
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
