/*
 * Resolves a counterparty (Kontrahent) id from bank statement text by finding matching trade
 * documents in DokHandlowe, and reads a currency rate from KursyWalut. Document searches run on
 * the caller's connection and transaction and only consider documents dated within
 * NotifySettings.IdentifyMaxPeriodInDays days of today whose definition category is in an allowed
 * list. Matching goes from an exact title match, to fragments taken from the payment details, to a
 * custom identifier searched in the document description. Each search leaves podmiotId null when
 * nothing matches or when the matching documents point to different counterparties.
 */
using INotify.Events;
using INotify.StatementExportNotify;
using ITransaction;
using System;
using System.Linq;
using DbConnection = System.Data.Common.DbConnection;
using DbTransaction = System.Data.Common.DbTransaction;
using DbDataReader = System.Data.Common.DbDataReader;
using System.Data.Common;


namespace dorvaRel
{
    public partial class NotifyEnova365 : StatementExportNotifyBase
    {
        /// <summary>
        /// Runs two stages, and the second runs only if the first left podmiotId null. The out
        /// values are set first so every return path leaves them defined.
        /// </summary>
        private void GetKontrahentIdByNumerDokumentu(DbConnection conn, DbTransaction trans, int[] typDokumentu,
          string tytulem, string paymentDetails, out int? podmiotId, out PodmiotTyp podmiotTyp, out string numerPelny, out string numerObcy)
        {
            podmiotId = null;
            podmiotTyp = PodmiotTyp.Kontrahent;
            numerPelny = "";
            numerObcy = "";

            #region Wyszukiwanie po NumerPelny lub ObcyNumer tytułu - dokładne dopasowanie
            // podmiotId is still null at this point, so this stage runs whenever a title is
            // present.
            if ((!podmiotId.HasValue) && (!string.IsNullOrEmpty(tytulem)))
            {
                var cmd = conn.CreateCommand();
                cmd.Transaction = trans;
                cmd.CommandType = System.Data.CommandType.Text;
                // The SQL removes spaces, '-', '/', '\' and '_' from stored numbers before
                // comparing them. typDokumentu values are joined into the text as integers, e.g.
                // {1,2} gives "IN (1,2)".
                cmd.CommandText = @"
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
    (def.Kategoria IN (" + String.Join(",", typDokumentu) + "));\r\n";
                cmd.AddParameterWithValue("@nrDokumentu", StripNumerDokumentuFinansowego(tytulem));
                // For example, IdentifyMaxPeriodInDays = 30 keeps only documents dated on or after
                // today minus 30 days.
                cmd.AddParameterWithValue("@Data", DateTime.Today.AddDays(-1 * NotifySettings.IdentifyMaxPeriodInDays));
                using (DbDataReader rd = cmd.PrepareForMySQL().ExecuteReader())
                {
                    // The first row supplies the counterparty and both document numbers.
                    if (rd.Read())
                    {
                        podmiotId = Convert.ToInt32(rd["Kontrahent"]);
                        podmiotTyp = PodmiotTyp.Kontrahent;
                        numerPelny = rd["NumerPelny"] as string ?? "";
                        numerObcy = rd["ObcyNumer"] as string ?? "";

                        // Any second row clears the id, even one with the same Kontrahent.
                        // numerPelny and numerObcy still hold the first row's values.
                        if (rd.Read())
                        {
                            podmiotId = null;//jest wiele hipotez
                        }
                    }
                }
            }
            #endregion Wyszukiwanie po NumerPelny lub ObcyNumer tytułu - dokładne dopasowanie

            #region Wyszukiwanie po m. In. NumerPelny lub ObcyNumer opisu
            if (!podmiotId.HasValue)
            {
                // The fragment list is produced from paymentDetails; an empty list skips the query
                // entirely.
                var sl = GetPossibleFragmentsForNumerDokumentu(paymentDetails, false, true);
                if (sl.Count > 0)
                {
                    var cmd = conn.CreateCommand();
                    cmd.Transaction = trans;
                    cmd.CommandType = System.Data.CommandType.Text;
                    string items = "";
                    int fragmentIndex = 0;
                    foreach (string fragment in sl)
                    {
                        // Each fragment gets its own numbered parameter, so two fragments give the
                        // IN list "@nrFragmentu0,@nrFragmentu1".
                        string parameterName = "@nrFragmentu" + fragmentIndex++;
                        items += (items.Length > 0 ? "," : "") + parameterName;
                        // Fragments may arrive as quoted SQL literals, so the quotes are removed
                        // before binding them as parameter values.
                        cmd.AddParameterWithValue(parameterName, UnquoteFragment(fragment));
                    }
                    // The same IN list is used for both NumerPelny and ObcyNumer, so a fragment
                    // may match either column.
                    cmd.CommandText = @"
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
    (( LEN(NumerPelny)>0) AND (REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(NumerPelny,' ',''),'-',''),'/',''),'\',''),'_','') IN (" + items + ")))  OR\r\n" +
    @"    (( LEN(ObcyNumer)>0) AND (REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(ObcyNumer,' ',''),'-',''),'/',''),'\',''),'_','') IN (" + items + @")))
)
AND
    (Data >= @Data)
AND
    (def.Kategoria IN (" + String.Join(",", typDokumentu) + "));\r\n";
                    cmd.AddParameterWithValue("@Data", DateTime.Today.AddDays(-1 * NotifySettings.IdentifyMaxPeriodInDays));
                    using (DbDataReader rd = cmd.PrepareForMySQL().ExecuteReader())
                    {
                        if (rd.Read())
                        {
                            podmiotId = Convert.ToInt32(rd["Kontrahent"]);
                            podmiotTyp = PodmiotTyp.Kontrahent;
                            numerPelny = rd["NumerPelny"] as string ?? "";
                            numerObcy = rd["ObcyNumer"] as string ?? "";
                            // Unlike the exact-title stage, several documents are accepted here as
                            // long as they all share the first row's Kontrahent.
                            while (rd.Read())
                            {
                                if (podmiotId != Convert.ToInt32(rd["Kontrahent"]))
                                {
                                    // Returning here stops reading at the first conflicting
                                    // counterparty.
                                    podmiotId = null;//jest wiele hipotez
                                    return;
                                }
                            }
                        }
                    }
                }
            }
            #endregion Wyszukiwanie po m. In. ObcyNumer opisu
        }

        /// <summary>
        /// Strips one pair of enclosing single quotes and turns doubled quotes back into single
        /// ones, e.g. 'AB''C' becomes AB'C. Null, strings shorter than two characters, and strings
        /// not both starting and ending with a quote are returned unchanged.
        /// </summary>
        private static string UnquoteFragment(string fragment)
        {
            if (fragment != null && fragment.Length >= 2 && fragment[0] == '\'' && fragment[fragment.Length - 1] == '\'')
                return fragment.Substring(1, fragment.Length - 2).Replace("''", "'");
            return fragment;
        }

        /// <summary>
        /// Searches document descriptions (Opis) that contain customIdentifier, within a fixed set
        /// of sale, purchase, correction and order categories. An empty or null identifier leaves
        /// podmiotId null without running a query.
        /// </summary>
        private void GetKontrahentIdByCustomIdentifier(DbConnection conn, DbTransaction trans,
          string customIdentifier, out int? podmiotId, out PodmiotTyp podmiotTyp)
        {
            podmiotId = null;
            podmiotTyp = PodmiotTyp.Kontrahent;
            int[] typDokumentu = new int[] { (int)DefDokKategoria.DokSprzedaz, (int)DefDokKategoria.DokSprzedazKorekta, (int)DefDokKategoria.DokZakup, (int)DefDokKategoria.DokZakupKorekta, (int)DefDokKategoria.ZamOdOdbiorcy, (int)DefDokKategoria.ZamDoDostawcy };
            // Holds the first match's number so that a conflict message can name both documents.
            string numerPelny = "";

            if (!String.IsNullOrEmpty(customIdentifier))
            {
                var cmd = conn.CreateCommand();
                cmd.Transaction = trans;
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = @"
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
    (Opis LIKE @Opis)
AND
    (Data >= @Data)
AND
    (def.Kategoria IN (" + String.Join(",", typDokumentu) + "));\r\n";
                // Wildcards on both sides match the identifier anywhere in Opis.
                cmd.AddParameterWithValue("@Opis", $"%{customIdentifier}%");
                cmd.AddParameterWithValue("@Data", DateTime.Today.AddDays(-1 * NotifySettings.IdentifyMaxPeriodInDays));
                using (DbDataReader rd = cmd.PrepareForMySQL().ExecuteReader())
                {
                    if (rd.Read())
                    {
                        podmiotId = Convert.ToInt32(rd["Kontrahent"]);
                        podmiotTyp = PodmiotTyp.Kontrahent;
                        numerPelny = rd["NumerPelny"] as string ?? "";
                        // Extra rows for the same Kontrahent are allowed. The first row with a
                        // different Kontrahent clears the id.
                        while (rd.Read())
                        {
                            if (podmiotId != Convert.ToInt32(rd["Kontrahent"]))
                            {
                                podmiotId = null;//jest wiele hipotez

                                // Reports the ambiguity through a toast, naming the first document
                                // and the conflicting one, before returning.
                                PostToastNotificationEventArgs args = new PostToastNotificationEventArgs("", "", null);
                                args.Title = GateName;
                                args.Message = "Nieunikatowy identyfikator własny w polu opis na dokumentach: " + numerPelny + " i " + (rd["NumerPelny"] as string) + ".";
                                OnPostToastNotification(args);

                                return;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Looks up the rate by table number and currency symbol (joined through Waluty). It
        /// returns the Kurs of the first row found and the row's Tabela id through tabelaKursowa.
        /// Both stay null when no row matches.
        /// </summary>
        private decimal? PobierzKursWaluty(DbConnection conn, DbTransaction trans, string numerTabeli, string symbolWaluty, DateTime dataWaluty, out int? tabelaKursowa)
        {
            decimal? kurs = null;
            tabelaKursowa = null;

            var cmd = conn.CreateCommand();
            cmd.Transaction = trans;
            cmd.CommandType = System.Data.CommandType.Text;
            cmd.CommandText = @"
SELECT
      kw.Tabela      
      ,kw.Krotnosc
      ,kw.Kurs
      ,kw.KursZakupu      
  FROM KursyWalut kw
  JOIN Waluty w ON kw.Waluta = w.ID
  WHERE (w.Symbol = @symbolWaluty)
  AND (kw.NumerTabeli = @numerTabeli);
  
";
            cmd.AddParameterWithValue("@numerTabeli", numerTabeli);
            cmd.AddParameterWithValue("@symbolWaluty", symbolWaluty);

            // Only the first row is read; any further rows for the same table number and symbol
            // are ignored.
            using (DbDataReader rd = cmd.ExecuteReader())
            {
                if (rd.Read())
                {
                    kurs = Convert.ToDecimal(rd["Kurs"]);
                    tabelaKursowa = Convert.ToInt32(rd["Tabela"]);
                }
            }

            return kurs;

        }

    }
}
