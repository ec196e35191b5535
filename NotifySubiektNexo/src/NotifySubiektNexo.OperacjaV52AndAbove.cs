/*
 * Imports one bank statement transaction into the accounting database, using the SQL connection
 * and transaction it is given, so that it shows as a bank operation on a statement. It first tries
 * a chain of optional lookups to find the contractor, and stops at the first hit. It then finds
 * the configured operator and the document-kind row. Next it inserts, in dependency order, the
 * entity headers, the document-to-book row with its usage links, the financial flow, the bank
 * operation and the statement position. When settings allow, it also adds a settlement with a
 * one-item schedule and tries to match it to the contractor's documents.
 */
using System;
using System.Windows.Forms;
using System.Security.Principal;
using System.Data.SqlClient;

using INotify;
using System.Data;
using ITransaction;
using ITransaction.Extensions;
using System.Security.Cryptography;
using IAccount;
using System.Linq;

namespace dorvaRel
{
    public partial class NotifySubiektNexo : INotify.StatementExportNotify.StatementExportNotifyBase, INotify.INotify4
    {
        /// <summary>
        /// Every command runs on conn inside trans, so undoing partial work after an exception
        /// depends on how the caller handles trans. rachunekId serves both as the bank account id
        /// and as the financial centre id, and walutaId fills every currency column. rozliczono
        /// becomes true only when one of the two settlement helpers at the end reports success.
        /// Every other path leaves it false, including the early return for type "P".
        /// </summary>
        private void AddInsertNexoTransactionV52AndAbove(SqlConnection conn, SqlTransaction trans, int rachunekId, Guid walutaId, int dokumentDoKsiegowaniaGlownyNr, int wyciagId, ITransaction.ITransaction transaction, out bool rozliczono)
        {
            rozliczono = false;

            // podmiotId holds the contractor from the first identification step that succeeds, and
            // every later step is skipped once it has a value. podmiotIdByNumerRachunku is the
            // value returned by the account-number lookup and later feeds RachunekKontrahenta_Id.
            // podmiotHistoriaId and adresHistoriaId are never assigned in this method, so both
            // history columns are written as NULL.
            int? podmiotId = null;
            int? podmiotIdByNumerRachunku = null;
            int? podmiotHistoriaId = null;
            int? adresHistoriaId = null;

            string numerRachunkuKontrahenta;
            // The real partner account wins. The virtual account is used only when the real one is
            // null or empty, and the ?? "" guards mean the result is never null. Later Length and
            // Substring calls on it therefore need no null check.
            numerRachunkuKontrahenta = transaction.TransactionPartnerAccountNo ?? "";

            if (string.IsNullOrEmpty(numerRachunkuKontrahenta))
            {
                numerRachunkuKontrahenta = transaction.TransactionPartnerAccountNoVirtual ?? "";
            }


            // Read once and reused by the document-number lookup twice: during identification and
            // again during settlement at the end.
            string paymentDetails = transaction.GetPaymentDetails();

            //3. osoba "X" - wykluczona
            bool xKontrahent = false;
            //4. osoba "E" - ręcznie dostosujemy
            bool mbrKontrahent = false;
            string typPodmiotu = "";
            string tag1 = "";
            string tag2 = "";
            //1. IBAN
            if (GetPodmiotByAccountMapping(transaction, NotifySettings.ContractorAccountMapping, out typPodmiotu, out tag1, out tag2))
            {

                // Type "P", compared case-sensitively, ends the import for this transaction before
                // any row is written, and rozliczono stays false.
                if (typPodmiotu == "P")
                {
                    return;
                }

                // A type or first tag of "X" marks the transaction as excluded. The identification
                // chain below is then skipped and the operation kind stays Pozostale. The account
                // lookup a few lines below still runs for a mapping hit, so podmiotId may already
                // be set from the mapped value.
                xKontrahent = (typPodmiotu == "X" || tag1 == "X");

    

                // Both sides are upper-cased, so "MBR", "mbr" and "Mbr" all set the flag. The flag
                // later suppresses the whole settlement section.
                if (typPodmiotu.ToUpper() == "Mbr".ToUpper())
                {
                    mbrKontrahent = true;
                }

                // The lookup returns the id kept in podmiotIdByNumerRachunku and assigns the
                // contractor through its out argument. The code list is identical to the one in
                // step 2.
                podmiotIdByNumerRachunku = GetPodmiotIdByAccountNumber(conn, trans, tag1, new int[] { 7, 1, 0, 3, 4, 5, 6, 8, 9, 10, 12 }, out podmiotId);
            }

            // Each step of the identification chain runs only if no earlier step produced a
            // contractor and its own setting is on, so their order is their priority. Every helper
            // writes podmiotId through an out argument.
            if (!xKontrahent)
            {
                //2. numer rachunku
                if ((!podmiotId.HasValue) && NotifySettings.IdentifyByAccountNumber)
                {
                    // Uses the partner account chosen above, real or virtual. A call here also
                    // overwrites podmiotIdByNumerRachunku, which decides the partner account link
                    // on the bank operation.
                    podmiotIdByNumerRachunku = GetPodmiotIdByAccountNumber(conn, trans, numerRachunkuKontrahenta, new int[] { 7, 1, 0, 3, 4, 5, 6, 8, 9, 10, 12 }, out podmiotId);
                }

                //5. dokument handlowy
                if ((!podmiotId.HasValue) && NotifySettings.IdentifyByDokumentFinansowy)
                {
                    string numerDokumentuHandlowegoFaktury = "";
                    string numerDokumentuHandlowegoKorekty = "";
                    // Only the contractor id is kept. The invoice and correction numbers found
                    // here are discarded, and the same call is repeated during settlement to
                    // obtain them.
                    GetKontrahentIdByNumerDokumentuHandlowego(conn, trans, paymentDetails, transaction, out podmiotId, out numerDokumentuHandlowegoFaktury, out numerDokumentuHandlowegoKorekty);

                }
                //5b. zamówienie
                if ((!podmiotId.HasValue) && NotifySettings.IdentifyByNumerZamowienia)
                {
                    string numerZamowienia;
                    string numerWZ;
                    // Only the contractor id is used. The order and WZ numbers returned are not
                    // read anywhere in this method.
                    GetKontrahentIdByNumerZamowienia(conn, trans, paymentDetails, transaction.GetPaymentDetails() ?? "", out podmiotId, out numerZamowienia, out numerWZ);

                }
                //6. nip
                if ((!podmiotId.HasValue) && NotifySettings.IdentifyByCustomIdentifier && !string.IsNullOrEmpty(NotifySettings.CustomIdentifierFormat))
                {
                    // The identifier is extracted from the transaction using the configured
                    // format. An empty result skips the lookup, leaving podmiotId null for the
                    // steps that follow.
                    string customIdentifier = GetCustomIdentifier(transaction, NotifySettings.CustomIdentifierFormat);
                    if (!string.IsNullOrEmpty(customIdentifier))
                    {
                        string numerWZ;
                        string numerUmowy;
                        // Passed as the set of document tags for the custom-identifier lookup. The
                        // WZ and contract numbers it returns are not used here.
                        string[] customDocumentDictionaryTags = new string[] { "FS", "KFS", "FZ", "KFZ", "FM", "KFM", "PA", "PI", "FD", "FU", "FL", "RR", "ZK", "ZD", "FP" };
                        GetKontrahentIdByCustomIdentifier(conn, trans, customDocumentDictionaryTags, customIdentifier, out podmiotId, out numerWZ, out numerUmowy);
                    }
                }
                //7. osoba fizyczna
                if ((!podmiotId.HasValue) && NotifySettings.IdentifyByPersonalData)
                {
                    string imie = "";
                    string nazwisko = "";
                    string ulica = "";
                    string miasto = "";
                    // The personal-data lookup runs only when the parser reports success on the
                    // transaction description. It receives the street, first name, last name and
                    // city in that argument order.
                    if (GetOsobaFizycznaData(transaction.TransactionDescription, out imie, out nazwisko, out ulica, out miasto))
                    {
                        GetKontrahentIdByPersonalData(conn, trans, ulica, imie, nazwisko, miasto, out podmiotId);
                    }
                }
                //8. nazwa firma - nexo + kod
                if ((!podmiotId.HasValue) && NotifySettings.IdentifyByCompanyName)
                {
                    // Steps 8 and 9 share one setting, and both pass the partner name (or an empty
                    // string) plus a postal code taken from the single-line description. Step 9
                    // calls a different name lookup and runs only when step 8 found nothing.
                    string kodPocztowy = GetKodPocztowy(transaction.GetSingleLineDescription());
                    GetKontrahentIdByCompanyNameShort(conn, trans, transaction.GetPartnerName() ?? "", kodPocztowy, out podmiotId);
                }
                //9. nazwa firma - nexo
                if ((!podmiotId.HasValue) && NotifySettings.IdentifyByCompanyName)
                {
                    string kodPocztowy = GetKodPocztowy(transaction.GetSingleLineDescription());
                    GetKontrahentIdByCompanyName(conn, trans, transaction.GetPartnerName() ?? "", kodPocztowy, out podmiotId);
                }
                //14. symbol na wyciągu
                if ((!podmiotId.HasValue) && NotifySettings.IdentifyBySymbol)
                {
                    // The symbol and NIP lookups both scan the raw payment details, with null
                    // turned into an empty string, rather than the value from GetPaymentDetails.
                    GetKontrahentIdBySymbol(conn, trans, transaction.TransactionPaymentDetails ?? "", out podmiotId);
                }
                //15. NIP na wyciągu
                if ((!podmiotId.HasValue) && NotifySettings.IdentifyByNIP)
                {
                    GetKontrahentIdByNIP(conn, trans, transaction.TransactionPaymentDetails ?? "", out podmiotId);
                }
                //16. email
                if ((!podmiotId.HasValue) && NotifySettings.IdentifyByEmail)
                {
                    // The email is pulled from the single-line description. This is the last step,
                    // so a miss here leaves podmiotId null, and the bank operation and settlement
                    // rows then store NULL for the contractor.
                    string email = GetEmail(transaction.GetSingleLineDescription());
                    GetKontrahentIdByEmail(conn, trans, email, out podmiotId);
                }
            } //not x

            //Opis operacji
            string Opis = "";
            // With ImportOnlyPaymentDetails on, the title is the payment details, falling back to
            // the full description when they are empty. Opis then feeds the document titles (cut
            // to 4000 characters), the flow title (512) and the settlement title (255).
            if (NotifySettings.ImportOnlyPaymentDetails)
            {
                Opis = transaction.GetPaymentDetails();
                if (string.IsNullOrEmpty(Opis))
                {
                    Opis = transaction.TransactionDescription ?? "";
                }
            }
            else
            {
                Opis = transaction.TransactionDescription ?? "";
            }

            //Uzytkownicy - operatorem operacji w nexo jest operator wskazany w ustawieniach
            string operatorNazwa = NotifySettings.OperatorNazwa;

            // The operator named in settings must exist in Uzytkownicy. Its Id and name stamp
            // every entity header created below.
            SqlCommand cmd = conn.CreateCommand();
            cmd.Transaction = trans;
            cmd.CommandType = CommandType.Text;
            cmd.CommandText = @"
SELECT 
    Id 
FROM 
    [ModelDanychContainer].[Uzytkownicy]
WHERE 
    [Nazwa] = @Nazwa
";
            cmd.Parameters.AddWithValue("@Nazwa", operatorNazwa);
            // ExecuteScalar returns null when no row matches, and the cast keeps that as an empty
            // Guid?. The exception below is then thrown before this method inserts anything.
            Guid? naglowekOperator = (Guid?)cmd.ExecuteScalar();

            if (!naglowekOperator.HasValue)
            {
                throw new Exception("Nie znaleziono operatora (nazwa) o nazwie " + operatorNazwa + " w [Uzytkownicy].");
            }


            //TypyDokumentowDoKsiegowania
            Guid? typyDokumentowDoKsiegowaniaId = new Guid(System.Guid.Empty.ToString());
            Guid? podtypRozrachunkowId = new Guid(System.Guid.Empty.ToString());

            // Zero counts as an inflow. The amount's sign picks the document kind: 11 for the kind
            // the first exception names as the bank inflow, 12 for the outflow. Only rows with no
            // configuration and no owner-settlement kind match, and a missing row aborts with an
            // exception before any insert.
            if (transaction.TransactionAmount >= 0)
            {

                cmd = conn.CreateCommand();
                cmd.Transaction = trans;
                cmd.CommandText = @"
SELECT 
[Extent1].[Id] AS [Id]
FROM [ModelDanychContainer].[TypyDokumentowDoKsiegowania] AS [Extent1]
WHERE ([Extent1].[Konfiguracja_Id] IS NULL) AND 
( CAST( [Extent1].[RodzajDokumentuDoKsiegowania] AS int) = @p__linq__0) AND 
([Extent1].[RodzajRozliczeniaWlascicielskiego_Id] IS NULL)";
                cmd.CommandType = CommandType.Text;
                cmd.Parameters.AddWithValue("@p__linq__0", 11);
                typyDokumentowDoKsiegowaniaId = (Guid?)cmd.ExecuteScalar();
                if (!typyDokumentowDoKsiegowaniaId.HasValue)
                {
                    throw new Exception("Nie znaleziono identyfikatora dla TypyDokumentowDoKsiegowania - 'Operacja bankowa wpłata'.");
                }

            }
            else
            {
                cmd = conn.CreateCommand();
                cmd.Transaction = trans;
                cmd.CommandText = @"
SELECT 
[Extent1].[Id] AS [Id]
FROM [ModelDanychContainer].[TypyDokumentowDoKsiegowania] AS [Extent1]
WHERE ([Extent1].[Konfiguracja_Id] IS NULL) AND 
( CAST( [Extent1].[RodzajDokumentuDoKsiegowania] AS int) = @p__linq__0) AND 
([Extent1].[RodzajRozliczeniaWlascicielskiego_Id] IS NULL)";
                cmd.CommandType = CommandType.Text;
                cmd.Parameters.AddWithValue("@p__linq__0", 12);
                typyDokumentowDoKsiegowaniaId = (Guid?)cmd.ExecuteScalar();
                if (!typyDokumentowDoKsiegowaniaId.HasValue)
                {
                    throw new Exception("Nie znaleziono identyfikatora dla TypyDokumentowDoKsiegowania - 'Operacja bankowa wypłata'.");
                }
            }




            //NaglowkiEncji INSERT
            cmd = conn.CreateCommand();
            cmd.Transaction = trans;
            // Creates the entity header for the document-to-book row. Creation, owner and
            // modification all get the same operator and time, while the deletion and supervisor
            // fields stay NULL. The trailing select returns the new identity only when the insert
            // affected a row.
            cmd.CommandText = @"
insert [ModelDanychContainer].[NaglowkiEncji](
[Usunieto], [UsunietoOperatorId], [UsunietoOperatorNazwa], [UsunietoSupervisorId], [UsunietoSupervisorNazwa], 
[Utworzono], [UtworzonoOperatorId], [UtworzonoOperatorNazwa], 
[UtworzonoSupervisorId], [UtworzonoSupervisorNazwa], 
[WlascicielId], [WlascicielNazwa], 
[Zmieniono], [ZmienionoOperatorId], [ZmienionoOperatorNazwa], 
[ZmienionoSupervisorId], [ZmienionoSupervisorNazwa])
values (null, null, null, null, null, @0, @1, @2, null, null, @3, @4, @5, @6, @7, null, null)
select [Id]
from [ModelDanychContainer].[NaglowkiEncji]
where @@ROWCOUNT > 0 and [Id] = scope_identity()
";

            // The local clock reading is tagged with UTC kind, so the resulting DateTimeOffset has
            // a zero offset. The same value goes into this header and into DataUtworzenia and
            // DataAktualizacjiTresci of the document.
            DateTimeOffset teraz = DateTime.SpecifyKind(DateTime.Now, DateTimeKind.Utc);

            cmd.Parameters.AddWithValue("@0", teraz);
            cmd.Parameters.AddWithValue("@1", naglowekOperator);
            cmd.Parameters.AddWithValue("@2", operatorNazwa);

            cmd.Parameters.AddWithValue("@3", naglowekOperator);
            cmd.Parameters.AddWithValue("@4", operatorNazwa);
            cmd.Parameters.AddWithValue("@5", teraz);
            cmd.Parameters.AddWithValue("@6", naglowekOperator);
            cmd.Parameters.AddWithValue("@7", operatorNazwa);

            // The identity comes back as int and links the document through its Naglowek_Id.
            int idNaglowekEncji = (int)cmd.ExecuteScalar();


            cmd = conn.CreateCommand();
            cmd.Transaction = trans;
            // Inserts the document-to-book row. Its Guid Id is generated on the client, while the
            // returned Nr is the identity that every later row references: the usage links, the
            // XML row, the accounting description and the bank operation.
            cmd.CommandText = @"
INSERT INTO [ModelDanychContainer].[DokumentyDoKsiegowania]
           ([Id]
           ,[Data]
           ,[Wartosc]           
           ,[StatusWysylki]
           ,[StatusKsiegowy]
           ,[NumerDokumentu]
           ,[Wersja]
           ,[StatusWysylkiStatusuKsiegowego]
           ,[WyslanoDoBiuraRachunkowego]
           ,[UsunietoDokumentZrodlowy]
           ,[WersjaDlaKtorejStatusKsiegowy]
           ,[WersjaOpisuKsiegowego]
           ,[Nieaktualny]
,[ZdalneZrodloOffline]
           ,[TrybObslugiKsiegowej]
           ,[DataUtworzenia]
           ,[DataAktualizacjiTresci]
           ,[ImportNiezgodnyZeZrodlem]
           ,[Niedostepny]
           ,[TypWynikowegoDokumentuKsiegowego]
,[IdentyfikatorZewnetrzny]
           ,[OczekujaceAkcjeNaprawcze]           
           ,[NumerDokumentuSortowalny]
            ,[ProgramZrodlowy]
            ,[TypDokumentuDoKsiegowania_Id]

      ,[StanowiskoKasoweId]
      ,[RachunekBankowyId]
      ,[MagazynId]

,[DowodWewnetrzny_Id]
, [OdbiorSprzedazy_Id]
, [KorektaKUPNiezaplaconegoDokumentu_Id]
, [PonowneNaliczenieKUPNiezaplaconegoDokumentu_Id]
, [KorektaVATNiezaplaconegoDokumentu_Id]
, [PonowneNaliczenieVATNiezaplaconegoDokumentu_Id]
, [PozycjaRozliczenia_Id]
, [Kompensata_Id]
           ,[Waluta_Id]
,[AdresHistoria_Id] 
           ,[PodmiotHistoria_Id]
,[ZdalneZrodlo_Id]
           ,[Obslugujacy_Id]
,[RaportKasowy_Id]
, [DokumentDoKsiegowaniaGlowny_Nr]
, [DokumentDoKsiegowaniaPowiazanePrzyjecie_Nr]
, [SchematImportu_Id]
, [ZapisWEP_Id]
, [ZapisWZPiK_Id]
, [NaliczenieKosztuEksploatacjiPojazdu_Id]
           ,[Naglowek_Id]
,[FlagaWlasna_Id]
,[FlagHeader_Id]
,[Tytulem]
,[TytulemZRozrachunku]
,[BrakTresciDokumentu]
           
           )
     VALUES
           (@Id
           ,@Data
           ,@Wartosc           
           ,@StatusWysylki
           ,@StatusKsiegowy
           ,@NumerDokumentu
           ,@Wersja
           ,@StatusWysylkiStatusuKsiegowego
           ,@WyslanoDoBiuraRachunkowego
           ,@UsunietoDokumentZrodlowy
           ,@WersjaDlaKtorejStatusKsiegowy
           ,@WersjaOpisuKsiegowego
           ,@Nieaktualny
,NULL           
           ,@TrybObslugiKsiegowej
           ,@DataUtworzenia
           ,@DataAktualizacjiTresci
           ,@ImportNiezgodnyZeZrodlem
           ,@Niedostepny
           ,@TypWynikowegoDokumentuKsiegowego
,NULL           
           ,@OczekujaceAkcjeNaprawcze           
           ,@NumerDokumentuSortowalny
            ,@ProgramZrodlowy
           ,@TypDokumentuDoKsiegowania_Id 

      ,NULL
      ,@RachunekBankowyId
      ,NULL

,NULL
,NULL
,NULL
,NULL
,NULL
,NULL
,NULL
,NULL
           ,@Waluta_Id
,@AdresHistoria_Id
,@PodmiotHistoria_Id
,NULL          
           ,@Obslugujacy_Id
,NULL
,@DokumentDoKsiegowaniaGlowny_Nr
,NULL           
,NULL
,NULL
,NULL
,NULL
           ,@Naglowek_Id
,NULL
,NULL
    ,@Tytulem
    ,@TytulemZRozrachunku
    ,@BrakTresciDokumentu
           
)

select [Nr]
from [ModelDanychContainer].[DokumentyDoKsiegowania]
where @@ROWCOUNT > 0 and [Nr] = scope_identity()

";

            Guid dokumentyDoKsiegowaniaId = Guid.NewGuid();
            cmd.Parameters.AddWithValue("@Id", dokumentyDoKsiegowaniaId);

            // Only the date part of the booking date is stored here. The flow, the bank operation
            // and the settlement below keep the full booking value.
            cmd.Parameters.AddWithValue("@Data", transaction.TransactionBookingDate.Date);
            // Wartosc keeps the signed amount, unlike the flow, settlement and schedule rows,
            // which store the absolute value.
            cmd.Parameters.AddWithValue("@Wartosc", transaction.TransactionAmount);
            cmd.Parameters.AddWithValue("@StatusWysylki", 0);
            cmd.Parameters.AddWithValue("@StatusKsiegowy", GetStatusKsiegowyNotifySetting(NotifySettings.StatusKsiegowyOperacji));
            cmd.Parameters.AddWithValue("@NumerDokumentu", string.Empty);
            cmd.Parameters.AddWithValue("@Wersja", 1);
            cmd.Parameters.AddWithValue("@StatusWysylkiStatusuKsiegowego", 0);
            cmd.Parameters.AddWithValue("@WyslanoDoBiuraRachunkowego", 0);
            cmd.Parameters.AddWithValue("@UsunietoDokumentZrodlowy", 0);
            cmd.Parameters.AddWithValue("@WersjaDlaKtorejStatusKsiegowy", 0);
            cmd.Parameters.AddWithValue("@WersjaOpisuKsiegowego", 1);

            // The accounting mode is read once and reused. Nieaktualny is 1 only for mode Brak,
            // and mode Pelny additionally creates the accounting description rows further down.
            TrybObslugiKsiegowej trybObslugiKsiegowej = GetTrybObslugiKsiegowejNotifySetting();
            cmd.Parameters.AddWithValue("@TrybObslugiKsiegowej", (int)trybObslugiKsiegowej);
            cmd.Parameters.AddWithValue("@Nieaktualny", trybObslugiKsiegowej != TrybObslugiKsiegowej.Brak ? 0 : 1);

            cmd.Parameters.AddWithValue("@DataUtworzenia", teraz);
            cmd.Parameters.AddWithValue("@DataAktualizacjiTresci", teraz);
            cmd.Parameters.AddWithValue("@ImportNiezgodnyZeZrodlem", 0);//true powodowało, że aktualizacja nie dała efektu, bo statusKsiegowy nie był brany pod uwagę
            cmd.Parameters.AddWithValue("@Niedostepny", 0);
            cmd.Parameters.AddWithValue("@TypWynikowegoDokumentuKsiegowego", 0);
            cmd.Parameters.AddWithValue("@OczekujaceAkcjeNaprawcze", 0);
            cmd.Parameters.AddWithValue("@NumerDokumentuSortowalny", "");
            // The import program setting is shifted by one. The same shifted value is written to
            // the flow and settlement rows, so all three rows agree.
            cmd.Parameters.AddWithValue("@ProgramZrodlowy", NotifySettings.ImportProgram + 1);

            cmd.Parameters.AddWithValue("@TypDokumentuDoKsiegowania_Id", typyDokumentowDoKsiegowaniaId);

            cmd.Parameters.AddWithValue("@Waluta_Id", walutaId);
            // Neither history id is assigned in this method, so both branches here always bind
            // DBNull.
            if (adresHistoriaId.HasValue)
            {
                cmd.Parameters.AddWithValue("@AdresHistoria_Id", adresHistoriaId);
            }
            else
            {
                cmd.Parameters.AddWithValue("@AdresHistoria_Id", System.DBNull.Value);
            }
            if (podmiotHistoriaId.HasValue)
            {
                cmd.Parameters.AddWithValue("@PodmiotHistoria_Id", podmiotHistoriaId);
            }
            else
            {
                cmd.Parameters.AddWithValue("@PodmiotHistoria_Id", System.DBNull.Value);
            }
            cmd.Parameters.AddWithValue("@Obslugujacy_Id", 1);
            cmd.Parameters.AddWithValue("@DokumentDoKsiegowaniaGlowny_Nr", System.DBNull.Value);
            cmd.Parameters.AddWithValue("@Naglowek_Id", idNaglowekEncji);

            // Both title columns get Opis cut to 4000 characters. For example, a 4500-character
            // description keeps its first 4000, and a 300-character one is stored whole.
            cmd.Parameters.AddWithValue("@Tytulem", Opis.Length <= 4000 ? Opis : Opis.Substring(0, 4000));
            cmd.Parameters.AddWithValue("@TytulemZRozrachunku", Opis.Length <= 4000 ? Opis : Opis.Substring(0, 4000));
            cmd.Parameters.AddWithValue("@RachunekBankowyId", rachunekId);

            cmd.Parameters.AddWithValue("@BrakTresciDokumentu", 1);

            int dokumentDoKsiegowaniaNr = (int)cmd.ExecuteScalar();


            //UzyciaWDokumencieDoKsiegowania Waluta
            cmd = conn.CreateCommand();
            cmd.Transaction = trans;
            // Usage rows are shared records keyed by instance and referenced id. The code looks
            // one up for this currency, creates it only when missing, and then links it to the new
            // document. The same get-or-create-then-link pattern repeats for the bank account, the
            // operation kind and the settlement subtype.
            cmd.CommandText = @"
SELECT 
[Extent1].[Id] AS [Id]
FROM [ModelDanychContainer].[UzyciaWDokumencieDoKsiegowania] AS [Extent1]
WHERE 
([Extent1].[Waluta_Id] IS NOT NULL) AND 
([Extent1].[IdWInstancjiGuid] IS NOT NULL) AND
([Extent1].[Instancja_Id] = @p__linq__0) AND
([Extent1].[IdWInstancjiGuid] IN (@p__linq__1))
";
            cmd.CommandType = CommandType.Text;
            cmd.Parameters.AddWithValue("@p__linq__0", _instancjaId);
            cmd.Parameters.AddWithValue("@p__linq__1", walutaId);
            // No matching row yields null from ExecuteScalar, which selects the insert branch
            // below.
            int? uzyciaKartotekIdWaluta = (int?)cmd.ExecuteScalar();

            if (!uzyciaKartotekIdWaluta.HasValue)
            {
                cmd = conn.CreateCommand();
                cmd.Transaction = trans;
                cmd.CommandText = @"
insert [ModelDanychContainer].[UzyciaWDokumencieDoKsiegowania]([IdWInstancjiInt32], [IdWInstancjiGuid], [StanowiskoKasowe_Id], [FormaPlatnosci_Id], [AdresHistoria_Id], [PodmiotHistoria_Id], [Waluta_Id], [Magazyn_Id], [Instancja_Id], [StawkaVat_Id], [Kasa_Id], [RodzajOperacjiKasowej_Id], [MiejsceSprzedazy_Id], [RachunekBankowy_Id], [KategoriaDokumentu_Id], [FunduszPromocji_Id], [JednostkaOrganizacyjna_Id], [PodtypRozrachunku_Id], [RodzajOperacjiBankowej_Id], [GrupaAsortymentu_Id])
values (null, @0, null, null, null, null, @1, null, @2, null, null, null, null, null, null, null, null, null, null, null)

select [Id]
from [ModelDanychContainer].[UzyciaWDokumencieDoKsiegowania]
where @@ROWCOUNT > 0 and [Id] = scope_identity()
";
                cmd.CommandType = CommandType.Text;
                // The currency Guid goes both into IdWInstancjiGuid, which the lookup above
                // searches, and into Waluta_Id, which it requires to be non-null. The next import
                // therefore finds this row instead of inserting another.
                cmd.Parameters.AddWithValue("@0", walutaId);//IdWInstancjiGuid
                cmd.Parameters.AddWithValue("@1", walutaId);
                cmd.Parameters.AddWithValue("@2", _instancjaId);
                uzyciaKartotekIdWaluta = (int?)cmd.ExecuteScalar();
            }

            cmd = conn.CreateCommand();
            cmd.Transaction = trans;
            cmd.CommandText = @"
INSERT INTO [ModelDanychContainer].[DokumentDoKsiegowaniaUzycieWDokumencieDoKsiegowania]
           ([DokumentyDoKsiegowania_Nr]
           ,[UzyciaKartotek_Id])
     VALUES
           (@DokumentyDoKsiegowania_Nr
           ,@UzyciaKartotek_Id)

";
            cmd.Parameters.AddWithValue("@DokumentyDoKsiegowania_Nr", dokumentDoKsiegowaniaNr);
            cmd.Parameters.AddWithValue("@UzyciaKartotek_Id", uzyciaKartotekIdWaluta);
            // Adds the link row between the new document Nr and the currency usage. Each import
            // adds a new link even when the usage row already existed.
            cmd.ExecuteNonQuery();


            //UzyciaWDokumencieDoKsiegowania RachunekBankowyId
            cmd = conn.CreateCommand();
            cmd.Transaction = trans;
            // This bank account usage is keyed by the integer id column rather than the Guid
            // column used for the currency.
            cmd.CommandText = @"
SELECT 
[Extent1].[Id] AS [Id]
FROM [ModelDanychContainer].[UzyciaWDokumencieDoKsiegowania] AS [Extent1]
WHERE 
([Extent1].[RachunekBankowy_Id] IS NOT NULL) AND 
([Extent1].[IdWInstancjiInt32] IS NOT NULL) AND 
([Extent1].[Instancja_Id] = @p__linq__0) AND 
([Extent1].[IdWInstancjiInt32] IN (@p__linq__1))
";
            cmd.CommandType = CommandType.Text;
            cmd.Parameters.AddWithValue("@p__linq__0", _instancjaId);
            cmd.Parameters.AddWithValue("@p__linq__1", rachunekId);
            int? uzyciaKartotekIdrachunekId = (int?)cmd.ExecuteScalar();

            if (!uzyciaKartotekIdrachunekId.HasValue)
            {
                cmd = conn.CreateCommand();
                cmd.Transaction = trans;
                cmd.CommandText = @"
insert [ModelDanychContainer].[UzyciaWDokumencieDoKsiegowania]([IdWInstancjiInt32], [IdWInstancjiGuid], [StanowiskoKasowe_Id], [FormaPlatnosci_Id], [AdresHistoria_Id], [PodmiotHistoria_Id], [Waluta_Id], [Magazyn_Id], [Instancja_Id], [StawkaVat_Id], [Kasa_Id], [RodzajOperacjiKasowej_Id], [MiejsceSprzedazy_Id], [RachunekBankowy_Id], [KategoriaDokumentu_Id], [FunduszPromocji_Id], [JednostkaOrganizacyjna_Id], [PodtypRozrachunku_Id], [RodzajOperacjiBankowej_Id], [GrupaAsortymentu_Id])
values (@0, null, null, null, null, null, null, null, @1, null, null, null, null, @2, null, null, null, null, null, null)

select [Id]
from [ModelDanychContainer].[UzyciaWDokumencieDoKsiegowania]
where @@ROWCOUNT > 0 and [Id] = scope_identity()
";
                cmd.CommandType = CommandType.Text;
                // rachunekId is written to both IdWInstancjiInt32 and RachunekBankowy_Id, matching
                // the two non-null conditions of the lookup above.
                cmd.Parameters.AddWithValue("@0", rachunekId);//IdWInstancjiInt32
                cmd.Parameters.AddWithValue("@1", _instancjaId);
                cmd.Parameters.AddWithValue("@2", rachunekId);//RachunekBankowy_Id
                // On a SQL error the user sees a message naming the account id. The bare throw
                // then rethrows the original exception with its stack trace, and the caller
                // decides what happens to trans.
                try
                {
                    uzyciaKartotekIdrachunekId = (int?)cmd.ExecuteScalar();
                }
                catch (SqlException)
                {
                    MsgBox(string.Format("Wystąpił problem z użyciem identyfikatora rachunku ({0}) we wpisie dla transakcji.", rachunekId));
                    throw;
                }
            }

            cmd = conn.CreateCommand();
            cmd.Transaction = trans;
            cmd.CommandText = @"
INSERT INTO [ModelDanychContainer].[DokumentDoKsiegowaniaUzycieWDokumencieDoKsiegowania]
           ([DokumentyDoKsiegowania_Nr]
           ,[UzyciaKartotek_Id])
     VALUES
           (@DokumentyDoKsiegowania_Nr
           ,@UzyciaKartotek_Id)

";
            cmd.Parameters.AddWithValue("@DokumentyDoKsiegowania_Nr", dokumentDoKsiegowaniaNr);
            cmd.Parameters.AddWithValue("@UzyciaKartotek_Id", uzyciaKartotekIdrachunekId);
            cmd.ExecuteNonQuery();




            //DokumentyDoKsiegowaniaXML INSERT
            cmd = conn.CreateCommand();
            cmd.Transaction = trans;
            // Every document gets an XML row whose Id is the document Nr. Here the XML text is
            // empty and the compressed column is NULL.
            cmd.CommandText = @"
INSERT INTO [ModelDanychContainer].[DokumentyDoKsiegowaniaXML]
([Id], [XML], [XMLSkompresowany], [StatusKompresji])
values 
(@Id, @XML, @XMLSkompresowany, @StatusKompresji)

";
            cmd.Parameters.AddWithValue("@Id", dokumentDoKsiegowaniaNr);
            // A size of -1 declares nvarchar(max) and varbinary(max), so neither parameter is
            // bound to a fixed length.
            cmd.Parameters.Add("@XML", SqlDbType.NVarChar, -1).Value = "";
            cmd.Parameters.Add("@XMLSkompresowany", SqlDbType.VarBinary, -1).Value = System.DBNull.Value;

            cmd.Parameters.AddWithValue("@StatusKompresji", 1);


            cmd.ExecuteNonQuery();

            //NaglowkiEncji INSERT
            cmd = conn.CreateCommand();
            cmd.Transaction = trans;
            // A second, separate header is created for the financial flow row, because headers are
            // not shared between entities.
            cmd.CommandText = @"
insert [ModelDanychContainer].[NaglowkiEncji](
[Usunieto], [UsunietoOperatorId], [UsunietoOperatorNazwa], [UsunietoSupervisorId], [UsunietoSupervisorNazwa], 
[Utworzono], [UtworzonoOperatorId], [UtworzonoOperatorNazwa], 
[UtworzonoSupervisorId], [UtworzonoSupervisorNazwa], 
[WlascicielId], [WlascicielNazwa], 
[Zmieniono], [ZmienionoOperatorId], [ZmienionoOperatorNazwa], 
[ZmienionoSupervisorId], [ZmienionoSupervisorNazwa])
values (null, null, null, null, null, @0, @1, @2, null, null, @3, @4, @5, @6, @7, null, null)

select [Id]
from [ModelDanychContainer].[NaglowkiEncji]
where @@ROWCOUNT > 0 and [Id] = scope_identity()
";

            // A fresh timestamp is taken for this header, so it can differ slightly from the
            // document's own.
            teraz = DateTime.SpecifyKind(DateTime.Now, DateTimeKind.Utc);
            cmd.Parameters.AddWithValue("@0", teraz);
            cmd.Parameters.AddWithValue("@1", naglowekOperator);
            cmd.Parameters.AddWithValue("@2", operatorNazwa);

            cmd.Parameters.AddWithValue("@3", naglowekOperator);
            cmd.Parameters.AddWithValue("@4", operatorNazwa);
            cmd.Parameters.AddWithValue("@5", teraz);
            cmd.Parameters.AddWithValue("@6", naglowekOperator);
            cmd.Parameters.AddWithValue("@7", operatorNazwa);

            int idNaglowekEncjiDokumentDoKsiegowania = (int)cmd.ExecuteScalar();


            //PrzeplywyFinansowe INSERT
            //PrzeplywyFinansowe INSERT
            //PrzeplywyFinansowe INSERT


            string tekstUzupelniajacy1 = "";

            if (!string.IsNullOrEmpty(transaction.TransactionRefNumber))
            {
                tekstUzupelniajacy1 += "Numer referencyjny operacji nadawany przez bank: " + transaction.TransactionRefNumber + System.Environment.NewLine;
            }
            if (!string.IsNullOrEmpty(transaction.TransactionType))
            {
                tekstUzupelniajacy1 += "Typ operacji (opis): " + transaction.TransactionType + System.Environment.NewLine;
            }

            if (!string.IsNullOrEmpty(transaction.TransactionPaymentDetails))
            {
                tekstUzupelniajacy1 += "Szczegóły płatności: " + transaction.TransactionPaymentDetails + System.Environment.NewLine;
            }
            else
            {
                tekstUzupelniajacy1 += "Tytuł operacji: " + transaction.GetSingleLineDescription() + System.Environment.NewLine;
            }

            if (!string.IsNullOrEmpty(numerRachunkuKontrahenta))
            {
                tekstUzupelniajacy1 += "Rachunek kontrahenta: " + numerRachunkuKontrahenta + System.Environment.NewLine;
            }

            // The name-and-address line is the single-line description with the virtual account
            // and the payment details cut out. For example, "Firma Warszawa FV 12/A" with payment
            // details "FV 12/A" becomes "Firma Warszawa ".
            var nazwaAdres = transaction.GetSingleLineDescription();

            if (!string.IsNullOrEmpty(transaction.TransactionPartnerAccountNoVirtual))
            {
                nazwaAdres = nazwaAdres.Replace(transaction.TransactionPartnerAccountNoVirtual, "");
            }

            if (!string.IsNullOrEmpty(transaction.TransactionPaymentDetails))
            {
                nazwaAdres = nazwaAdres.Replace(transaction.TransactionPaymentDetails, "");
            }


            // Whitespace left over after the removals still counts as non-empty here, so the label
            // can appear with only spaces after it.
            if (!string.IsNullOrEmpty(nazwaAdres))
            {
                tekstUzupelniajacy1 += "Nazwa i adres kontrahenta: " + nazwaAdres + System.Environment.NewLine;
            }

            if (!string.IsNullOrEmpty(transaction.TransactionPartnerName))
            {
                tekstUzupelniajacy1 += "Skrócona nazwa kontrahenta: " + transaction.TransactionPartnerName + System.Environment.NewLine;
            }

            // Trim removes the newline after the last line and any outer spaces. The result is cut
            // to 512 characters when stored.
            tekstUzupelniajacy1 = tekstUzupelniajacy1.Trim();

            // The operation kind defaults to Pozostale and becomes Przelew only when a partner
            // account exists and the transaction is not excluded as "X". It drives
            // RodzajOperacji_Id, the partner account link, the operation-kind usage and which
            // settlement flag applies.
            RodzajOperacji rodzajOperacji = RodzajOperacji.Pozostale;
            if ((!string.IsNullOrEmpty(numerRachunkuKontrahenta)) && (!xKontrahent))
            {
                rodzajOperacji = RodzajOperacji.Przelew;
            }

            // An init script containing exactly this text forces Przelew, even without a partner
            // account or for excluded transactions. Different spacing or casing of the statement
            // does not match.
            if (this.NotifySettings.ScriptSQLInit.Contains("SET @RodzajOperacji = 3;"))
            {
                rodzajOperacji = RodzajOperacji.Przelew;
            }

            cmd = conn.CreateCommand();
            cmd.Transaction = trans;
            // Inserts the financial flow row and returns its identity. That identity becomes the
            // Id of the bank operation row, the Operacja_Id of the statement position and the
            // target of the settlement link update.
            cmd.CommandText = @"
insert [ModelDanychContainer].[PrzeplywyFinansowe](
[Data], 
[Kwota], 
[Wplyw], 
[TypCGFTransferu], 
[ProgramZrodlowy], 
[Tytul], 
[PozycjaZdarzeniaSesjiKasowejDlaKtorejTransfer_Id],
[CentrumGromadzeniaFinansow_Id], 
[Waluta_Id],

[Naglowek_Id],
[FlagaWlasna_Id], 
[FlagHeader_Id]
)
values (
@Data, 
@Kwota, 
@Wplyw, 
NULL,
@ProgramZrodlowy, 
@Tytul, 
NULL,
@CentrumGromadzeniaFinansow_Id, 
@Waluta_Id,

@Naglowek_Id,
NULL,
NULL
)

select [Id]
from [ModelDanychContainer].[PrzeplywyFinansowe]
where @@ROWCOUNT > 0 and [Id] = scope_identity()
";
            cmd.CommandType = CommandType.Text;
            cmd.Parameters.AddWithValue("@Data", transaction.TransactionBookingDate);
            // The amount is stored unsigned, with the direction in Wplyw. For -150.00 the row gets
            // Kwota 150.00 and Wplyw 0; for 0.00 it gets Wplyw 1.
            cmd.Parameters.AddWithValue("@Kwota", Math.Abs(transaction.TransactionAmount));
            cmd.Parameters.AddWithValue("@Wplyw", transaction.TransactionAmount >= 0 ? 1 : 0);
            cmd.Parameters.AddWithValue("@ProgramZrodlowy", NotifySettings.ImportProgram + 1);
            cmd.Parameters.AddWithValue("@Tytul", Opis.Length <= 512 ? Opis : Opis.Substring(0, 512));
            cmd.Parameters.AddWithValue("@CentrumGromadzeniaFinansow_Id", rachunekId);
            cmd.Parameters.AddWithValue("@Waluta_Id", walutaId);
            cmd.Parameters.AddWithValue("@Naglowek_Id", idNaglowekEncjiDokumentDoKsiegowania);

            object przeplywyFinansoweId;
            // Kept as an object because it is only passed back as a parameter value to later
            // commands.
            przeplywyFinansoweId = cmd.ExecuteScalar();
            //OperacjaBankowa DB INSERT
            //OperacjaBankowa DB INSERT
            //OperacjaBankowa DB INSERT

            Guid? kategoriaId = null;

            // With SetKategoria on, the transaction's group name is tried first and the configured
            // category is the fallback. With it off, only the configured category is used. When
            // neither yields an id, kategoriaId stays null and the description stores NULL.
            if (NotifySettings.SetKategoria)
            {
                if (!string.IsNullOrEmpty(transaction.TransactionGroupName))
                {
                    kategoriaId = GetKategoriaId(conn, trans, transaction.TransactionGroupName);
                }
                if ((!kategoriaId.HasValue) && (!string.IsNullOrEmpty(NotifySettings.KategoriaOperacji)))
                {
                    kategoriaId = GetKategoriaId(conn, trans, NotifySettings.KategoriaOperacji);
                }
            }
            else
            {
                if (!string.IsNullOrEmpty(NotifySettings.KategoriaOperacji))
                {
                    kategoriaId = GetKategoriaId(conn, trans, NotifySettings.KategoriaOperacji);
                }
            }

            int? opisyKsiegoweElementowDokumentowId = null;

            // Only full accounting mode creates a custom-field values row and an accounting
            // description linked to the document, whose id the bank operation then references. In
            // other modes OpisKsiegowy_Id stays NULL.
            if (trybObslugiKsiegowej == TrybObslugiKsiegowej.Pelny)
            {
                cmd = conn.CreateCommand();
                cmd.Transaction = trans;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = @"
insert [ModelDanychContainer].[WartosciPolWlasnychOpisowKsiegowych]
default values

select [Id]
from [ModelDanychContainer].[WartosciPolWlasnychOpisowKsiegowych]
where @@ROWCOUNT > 0 and [Id] = scope_identity()
";
                // The row is created with default values only; its identity is what the accounting
                // description links to.
                int? wartosciPolWlasnychOpisowKsiegowychId = (int?)cmd.ExecuteScalar();
                

                cmd = conn.CreateCommand();
                cmd.Transaction = trans;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = @"
insert [ModelDanychContainer].[OpisyKsiegoweElementowDokumentow](
[ElementDokumentu], [Opis], [KategoriaKsiegowa_Id], [Dokument_Nr], [WartosciPolWlasnych_Id], [MaWartosciKsiegowychSlownikowUzytkownika], [DokumentDoKsiegowania_Nr]
 )
values (@0, @1, @2, @3, @4, @5, @6)

select [Id]
from [ModelDanychContainer].[OpisyKsiegoweElementowDokumentow]
where @@ROWCOUNT > 0 and [Id] = scope_identity()
";

                // The element type follows the amount's sign, with zero treated as an inflow,
                // matching the document kind chosen earlier. Dokument_Nr and
                // DokumentDoKsiegowania_Nr both point at the new document.
                cmd.Parameters.AddWithValue("@0", transaction.TransactionAmount >= 0 ? TrybObslugiKsiegowejTypDokumentu.OperacjaBankowaWplata : TrybObslugiKsiegowejTypDokumentu.OperacjaBankowaWyplata);
                cmd.Parameters.AddWithValue("@1", "");
                if (kategoriaId.HasValue)
                {
                    cmd.Parameters.AddWithValue("@2", kategoriaId.Value);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@2", System.DBNull.Value);
                }
                cmd.Parameters.AddWithValue("@3", dokumentDoKsiegowaniaNr);
                cmd.Parameters.AddWithValue("@4", wartosciPolWlasnychOpisowKsiegowychId);
                cmd.Parameters.AddWithValue("@5", 0);
                cmd.Parameters.AddWithValue("@6", dokumentDoKsiegowaniaNr);
                
                opisyKsiegoweElementowDokumentowId = (int?)cmd.ExecuteScalar();
            }


            cmd = conn.CreateCommand();
            cmd.Transaction = trans;
            cmd.CommandText = @"
INSERT [ModelDanychContainer].[PrzeplywyFinansowe_OperacjaBankowa](
[Id], 
[DataEfektywna], 
[Status], 
[TrescZaimportowana], 
[TNR], 
[NumerRachunkuKontrahenta], 
[RodzajOperacji_Id], 
[Dyspozycja_Id], 
[RachunekKontrahenta_Id], 
[Kontrahent_Id], 
[Rachunek_Id], 
[FormaPlatnosci_Id], 
[DokumentDoKsiegowania_Nr], 
[OpisKsiegowy_Id],
[OperacjaBankowaWNaliczeniuRoznicKursowych_Id]
)
values (
@Id, 
@DataEfektywna, 
@Status, 
@TrescZaimportowana, 
@TNR, 
@NumerRachunkuKontrahenta, 
@RodzajOperacji_Id, 
NULL, 
@RachunekKontrahenta_Id, 
@Kontrahent_Id, 
@Rachunek_Id, 
NULL, 
@DokumentDoKsiegowania_Nr, 
@OpisKsiegowy_Id,
NULL
)

select [Id]
from [ModelDanychContainer].[PrzeplywyFinansowe_OperacjaBankowa]
where @@ROWCOUNT > 0 and [Id] = scope_identity()

";
            
            cmd.CommandType = CommandType.Text;
            // The bank operation reuses the flow row's Id, so it extends that row rather than
            // having an identity of its own.
            cmd.Parameters.AddWithValue("@Id", przeplywyFinansoweId);
            cmd.Parameters.AddWithValue("@DataEfektywna", transaction.TransactionBookingDate);
            cmd.Parameters.AddWithValue("@Status", 1);
            cmd.Parameters.AddWithValue("@TrescZaimportowana", tekstUzupelniajacy1.Length <= 512 ? tekstUzupelniajacy1 : tekstUzupelniajacy1.Substring(0, 512));
            cmd.Parameters.AddWithValue("@TNR", "");
            // The partner account is cut to 64 characters. An empty account is stored as an empty
            // string, not NULL.
            cmd.Parameters.AddWithValue("@NumerRachunkuKontrahenta", numerRachunkuKontrahenta.Length <= 64 ? numerRachunkuKontrahenta : numerRachunkuKontrahenta.Substring(0, 64));
            cmd.Parameters.AddWithValue("@RodzajOperacji_Id", (int)rodzajOperacji);
            // The partner account link is written only when the account lookup returned a value
            // and the operation is a transfer. Pozostale operations store NULL even when an
            // account was found.
            if (podmiotIdByNumerRachunku.HasValue && rodzajOperacji != RodzajOperacji.Pozostale)
            {
                cmd.Parameters.AddWithValue("@RachunekKontrahenta_Id", podmiotIdByNumerRachunku);
            }
            else
            {
                cmd.Parameters.AddWithValue("@RachunekKontrahenta_Id", System.DBNull.Value);
            }
            if (podmiotId.HasValue)
            {
                cmd.Parameters.AddWithValue("@Kontrahent_Id", podmiotId);
            }
            else
            {
                cmd.Parameters.AddWithValue("@Kontrahent_Id", System.DBNull.Value);
            }
            cmd.Parameters.AddWithValue("@Rachunek_Id", rachunekId);
            cmd.Parameters.AddWithValue("@DokumentDoKsiegowania_Nr", dokumentDoKsiegowaniaNr);

            if (opisyKsiegoweElementowDokumentowId.HasValue)
            {
                cmd.Parameters.AddWithValue("@OpisKsiegowy_Id", opisyKsiegoweElementowDokumentowId);
            }
            else
            {
                cmd.Parameters.AddWithValue("@OpisKsiegowy_Id", System.DBNull.Value);
            }


            cmd.ExecuteScalar();



            // Positions are numbered per statement: the next number is the current maximum plus
            // one. ISNULL makes an empty statement start at 1, and positions 1 to 7 give 8.
            int liczbaPorzadkowa = 0;
            cmd = conn.CreateCommand();
            cmd.Transaction = trans;
            cmd.CommandType = CommandType.Text;
            cmd.CommandText = $@"
SELECT
ISNULL(MAX(LiczbaPorzadkowa), 0)
FROM [ModelDanychContainer].[PozycjeWyciagu]
WHERE (Wyciag_Id=@Wyciag_Id)
";
            cmd.Parameters.AddWithValue("@Wyciag_Id", wyciagId);
            object maxLiczbaPorzadkowa = cmd.ExecuteScalar();
            if (maxLiczbaPorzadkowa != null && maxLiczbaPorzadkowa != System.DBNull.Value)
            {
                liczbaPorzadkowa = Convert.ToInt32(maxLiczbaPorzadkowa);
            }

            cmd = conn.CreateCommand();
            cmd.Transaction = trans;
            cmd.CommandText = @"
INSERT [ModelDanychContainer].[PozycjeWyciagu]
(
[LiczbaPorzadkowa], 
[SaldoPoOperacji], 
[Wyciag_Id], 
[Operacja_Id], 
[OpisKsiegowy_Id]
)
values (
@LiczbaPorzadkowa, 
@SaldoPoOperacji, 
@Wyciag_Id,
@Operacja_Id, 
NULL
)

select [Id]
from [ModelDanychContainer].[PozycjeWyciagu]
where @@ROWCOUNT > 0 and [Id] = scope_identity()

";

            cmd.CommandType = CommandType.Text;
            cmd.Parameters.AddWithValue("@LiczbaPorzadkowa", ++liczbaPorzadkowa);
            // The balance after the operation is copied from the transaction as reported, not
            // computed here.
            cmd.Parameters.AddWithValue("@SaldoPoOperacji", transaction.TransactionBalance);
            cmd.Parameters.AddWithValue("@Wyciag_Id", wyciagId);
            cmd.Parameters.AddWithValue("@Operacja_Id", przeplywyFinansoweId);
            cmd.ExecuteScalar();



            // Usage for the operation kind. Its integer value is both the lookup key in
            // IdWInstancjiInt32 and the RodzajOperacjiBankowej_Id of a new row.
            int? uzyciaKartotekIdRodzajOperacjiBankowej = null;


            cmd = conn.CreateCommand();
            cmd.Transaction = trans;
            cmd.CommandText = @"
SELECT 
[Extent1].[Id] AS [Id]
FROM [ModelDanychContainer].[UzyciaWDokumencieDoKsiegowania] AS [Extent1]
WHERE 
([Extent1].[RodzajOperacjiBankowej_Id] IS NOT NULL) AND 
([Extent1].[IdWInstancjiInt32] IS NOT NULL) AND 
([Extent1].[Instancja_Id] = @p__linq__0) AND 
([Extent1].[IdWInstancjiInt32] IN (@p__linq__1))
";
            cmd.CommandType = CommandType.Text;
            cmd.Parameters.AddWithValue("@p__linq__0", _instancjaId);
            cmd.Parameters.AddWithValue("@p__linq__1", (int)rodzajOperacji);
            uzyciaKartotekIdRodzajOperacjiBankowej = (int?)cmd.ExecuteScalar();

            if (!uzyciaKartotekIdRodzajOperacjiBankowej.HasValue)
            {
                cmd = conn.CreateCommand();
                cmd.Transaction = trans;
                cmd.CommandText = @"
insert [ModelDanychContainer].[UzyciaWDokumencieDoKsiegowania]([IdWInstancjiInt32], [IdWInstancjiGuid], [StanowiskoKasowe_Id], [FormaPlatnosci_Id], [AdresHistoria_Id], [PodmiotHistoria_Id], [Waluta_Id], [Magazyn_Id], [Instancja_Id], [StawkaVat_Id], [Kasa_Id], [RodzajOperacjiKasowej_Id], [MiejsceSprzedazy_Id], [RachunekBankowy_Id], [KategoriaDokumentu_Id], [FunduszPromocji_Id], [JednostkaOrganizacyjna_Id], [PodtypRozrachunku_Id], [RodzajOperacjiBankowej_Id], [GrupaAsortymentu_Id])
values (@0, null, null, null, null, null, null, null, @1, null, null, null, null, null, null, null, null, null, @2, null)

select [Id]
from [ModelDanychContainer].[UzyciaWDokumencieDoKsiegowania]
where @@ROWCOUNT > 0 and [Id] = scope_identity()
";
                cmd.CommandType = CommandType.Text;
                cmd.Parameters.AddWithValue("@0", rodzajOperacji);//IdWInstancjiInt32
                cmd.Parameters.AddWithValue("@1", _instancjaId);
                cmd.Parameters.AddWithValue("@2", rodzajOperacji);//RodzajOperacjiBankowej_Id
                uzyciaKartotekIdRodzajOperacjiBankowej = (int?)cmd.ExecuteScalar();
            }

            cmd = conn.CreateCommand();
            cmd.Transaction = trans;
            cmd.CommandText = @"
INSERT INTO [ModelDanychContainer].[DokumentDoKsiegowaniaUzycieWDokumencieDoKsiegowania]
           ([DokumentyDoKsiegowania_Nr]
           ,[UzyciaKartotek_Id])
     VALUES
           (@DokumentyDoKsiegowania_Nr
           ,@UzyciaKartotek_Id)

";
            cmd.Parameters.AddWithValue("@DokumentyDoKsiegowania_Nr", dokumentDoKsiegowaniaNr);
            cmd.Parameters.AddWithValue("@UzyciaKartotek_Id", uzyciaKartotekIdRodzajOperacjiBankowej);
            // Adds the link row between the new document and the operation-kind usage.
            cmd.ExecuteNonQuery();

            //Jesli dla przelewu
            if (!mbrKontrahent)
            {
                // A settlement is created only when the setting for the current operation kind is
                // on. One setting covers transfers and another covers all other operations.
                if ((NotifySettings.SetFlagSplataPrzelew && rodzajOperacji == RodzajOperacji.Przelew) || (NotifySettings.SetFlagSplataPozostale && rodzajOperacji == RodzajOperacji.Pozostale))
                {

                    // The settlement subtype is found by its exact name. Inflows, including zero,
                    // use "repayment of a receivable" and outflows use "repayment of a liability".
                    // A missing name aborts with an exception after the earlier rows were already
                    // inserted in trans.
                    if (transaction.TransactionAmount >= 0)
                    {
                        //Podtypy rozrachunków o nazwie 'Spłata należności'
                        cmd = conn.CreateCommand();
                        cmd.Transaction = trans;
                        cmd.CommandText = @"
SELECT 
[Id]
FROM [ModelDanychContainer].[PodtypyRozrachunkow]
WHERE (Nazwa=@Nazwa)";
                        cmd.CommandType = CommandType.Text;
                        cmd.Parameters.AddWithValue("@Nazwa", "Spłata należności");
                        podtypRozrachunkowId = (Guid?)cmd.ExecuteScalar();

                        if (!podtypRozrachunkowId.HasValue)
                        {
                            throw new Exception("Nie znaleziono identyfikatora dla podtypRozrachunkow - 'Spłata należności'.");
                        }

                    }
                    else
                    {
                        //Podtypy rozrachunków o nazwie 'Spłata zobowiązania'
                        cmd = conn.CreateCommand();
                        cmd.Transaction = trans;
                        cmd.CommandText = @"
SELECT 
[Id]
FROM [ModelDanychContainer].[PodtypyRozrachunkow]
WHERE (Nazwa=@Nazwa)";
                        cmd.CommandType = CommandType.Text;
                        cmd.Parameters.AddWithValue("@Nazwa", "Spłata zobowiązania");
                        podtypRozrachunkowId = (Guid?)cmd.ExecuteScalar();
                        if (!podtypRozrachunkowId.HasValue)
                        {
                            throw new Exception("Nie znaleziono identyfikatora dla podtypRozrachunkow - 'Spłata zobowiązania'.");
                        }
                    }


                    //UzyciaWDokumencieDoKsiegowania PodtypRozrachunku


                    cmd = conn.CreateCommand();
                    cmd.Transaction = trans;
                    cmd.CommandText = @"
SELECT 
[Extent1].[Id] AS [Id]
FROM [ModelDanychContainer].[UzyciaWDokumencieDoKsiegowania] AS [Extent1]
WHERE 
([Extent1].[PodtypRozrachunku_Id] IS NOT NULL) AND 
([Extent1].[IdWInstancjiGuid] IS NOT NULL) AND
([Extent1].[Instancja_Id] = @p__linq__0) AND
([Extent1].[IdWInstancjiGuid] IN (@p__linq__1))
";
                    cmd.CommandType = CommandType.Text;
                    cmd.Parameters.AddWithValue("@p__linq__0", _instancjaId);
                    cmd.Parameters.AddWithValue("@p__linq__1", podtypRozrachunkowId);
                    // The same get-or-create usage pattern as above, keyed by the subtype Guid in
                    // IdWInstancjiGuid.
                    int? uzyciaKartotekIdPodtypRozrachunku = (int?)cmd.ExecuteScalar();

                    if (!uzyciaKartotekIdPodtypRozrachunku.HasValue)
                    {
                        cmd = conn.CreateCommand();
                        cmd.Transaction = trans;
                        cmd.CommandText = @"
insert [ModelDanychContainer].[UzyciaWDokumencieDoKsiegowania]
(
[IdWInstancjiInt32], 
[IdWInstancjiGuid], [StanowiskoKasowe_Id], [FormaPlatnosci_Id], [AdresHistoria_Id], [PodmiotHistoria_Id], [Waluta_Id], [Magazyn_Id], [Instancja_Id], [StawkaVat_Id], [Kasa_Id], [RodzajOperacjiKasowej_Id], [MiejsceSprzedazy_Id], [RachunekBankowy_Id], [KategoriaDokumentu_Id], [FunduszPromocji_Id], [JednostkaOrganizacyjna_Id], [PodtypRozrachunku_Id], [RodzajOperacjiBankowej_Id], [GrupaAsortymentu_Id])
values 
(
null, @0, null, null, null, null, null, null, @2, null, null, null, null, null, null, null, null, @1, null, null)

select [Id]
from [ModelDanychContainer].[UzyciaWDokumencieDoKsiegowania]
where @@ROWCOUNT > 0 and [Id] = scope_identity()
";
                        cmd.CommandType = CommandType.Text;
                        cmd.Parameters.AddWithValue("@0", podtypRozrachunkowId);//IdWInstancjiGuid
                        cmd.Parameters.AddWithValue("@1", podtypRozrachunkowId);
                        cmd.Parameters.AddWithValue("@2", _instancjaId);
                        uzyciaKartotekIdPodtypRozrachunku = (int?)cmd.ExecuteScalar();
                    }

                    cmd = conn.CreateCommand();
                    cmd.Transaction = trans;
                    cmd.CommandText = @"
INSERT INTO [ModelDanychContainer].[DokumentDoKsiegowaniaUzycieWDokumencieDoKsiegowania]
           ([DokumentyDoKsiegowania_Nr]
           ,[UzyciaKartotek_Id])
     VALUES
           (@DokumentyDoKsiegowania_Nr
           ,@UzyciaKartotek_Id)

";
                    cmd.Parameters.AddWithValue("@DokumentyDoKsiegowania_Nr", dokumentDoKsiegowaniaNr);
                    cmd.Parameters.AddWithValue("@UzyciaKartotek_Id", uzyciaKartotekIdPodtypRozrachunku);
                    cmd.ExecuteNonQuery();

                    //Naglowek INSERT
                    cmd = conn.CreateCommand();
                    cmd.Transaction = trans;
                    // A separate header for the settlement row, stamped with a fresh time and the
                    // same operator.
                    cmd.CommandText = @"
insert [ModelDanychContainer].[NaglowkiEncji](
[Usunieto], [UsunietoOperatorId], [UsunietoOperatorNazwa], [UsunietoSupervisorId], [UsunietoSupervisorNazwa], 
[Utworzono], [UtworzonoOperatorId], [UtworzonoOperatorNazwa], 
[UtworzonoSupervisorId], [UtworzonoSupervisorNazwa], 
[WlascicielId], [WlascicielNazwa], 
[Zmieniono], [ZmienionoOperatorId], [ZmienionoOperatorNazwa], 
[ZmienionoSupervisorId], [ZmienionoSupervisorNazwa])
values (null, null, null, null, null, @0, @1, @2, null, null, @3, @4, @5, @6, @7, null, null)
select [Id]
from [ModelDanychContainer].[NaglowkiEncji]
where @@ROWCOUNT > 0 and [Id] = scope_identity()
";

                    teraz = DateTime.SpecifyKind(DateTime.Now, DateTimeKind.Utc);
                    cmd.Parameters.AddWithValue("@0", teraz);
                    cmd.Parameters.AddWithValue("@1", naglowekOperator);
                    cmd.Parameters.AddWithValue("@2", operatorNazwa);

                    cmd.Parameters.AddWithValue("@3", naglowekOperator);
                    cmd.Parameters.AddWithValue("@4", operatorNazwa);
                    cmd.Parameters.AddWithValue("@5", teraz);
                    cmd.Parameters.AddWithValue("@6", naglowekOperator);
                    cmd.Parameters.AddWithValue("@7", operatorNazwa);

                    int idNaglowekEncjiRozrachunki = (int)cmd.ExecuteScalar();

                    

                    //Rozrachunki INSERT

                    cmd = conn.CreateCommand();
                    cmd.Transaction = trans;
                    // Inserts the settlement with the absolute amount as the amount, remaining and
                    // unsettled values, zero book value and zero compensation proposal. It is tied
                    // to the identified contractor, or NULL when none was found.
                    cmd.CommandText = @"
insert [ModelDanychContainer].[Rozrachunki]
(
[Typ], 
[Kwota], 
[DataPowstania], 
[DokumentZrodlowy], 
[StopaProcentowa], 
[DataDokumentuZrodlowego], 
[Tytul], 
[Zrodlo], 
[TerminPlatnosci], 
[KwotaPozostala], 
[ProgramZrodlowy], 
[WartoscKsiegowa], 
[KwotaNierozliczona], 
[DataOstatniegoRozliczenia], 
[PodlegaKorekcieKUP], 
[PodlegaKorekcieVAT], 
[KwotaPropozycjiKompensaty], 
[Podmiot_Id],
[Sciagalny],
[Waluta_Id], 
[Podtyp_Id], 
[SplataCesyjna_Id], 
[RozliczenieDlaRoznicyKursowej_Id], 
[RozrachunekZrodlowy_Id], 
[RozrachunekWyceny_Id], 
[RozrachunekStorna_Id], 
[RozliczenieStorna_Id], 
[Dokument_Id], 
[PlatnoscDokumentu_Id], 
[OdbiorSprzedazy_Id], 
[ZapisWKPiR_Id], 
[ZapisWZPiK_Id],
[BazowyZapisWEwidencjiVAT_Id], 
[Naglowek_Id],
[FlagaWlasna_Id],
[FlagHeader_Id]
)
values 
(
@Typ, 
@Kwota, 
@DataPowstania, 
@DokumentZrodlowy, 
NULL, 
@DataDokumentuZrodlowego, 
@Tytul, 
@Zrodlo, 
NULL, 
@KwotaPozostala,
@ProgramZrodlowy, 
@WartoscKsiegowa, 
@KwotaNierozliczona, 
NULL, 
@PodlegaKorekcieKUP, 
@PodlegaKorekcieVAT, 
@KwotaPropozycjiKompensaty, 
@Podmiot_Id,
@Sciagalny, 
@Waluta_Id, 
@Podtyp_Id, 
null, null, null, null, null, null, null, null, null, null, null, null,
@Naglowek_Id,
NULL,
NULL

)

select [Id]
from [ModelDanychContainer].[Rozrachunki]
where @@ROWCOUNT > 0 and [Id] = scope_identity()
";
                    cmd.CommandType = CommandType.Text;
                    // Typ is 2 for inflows, including zero, and 1 for outflows. The source
                    // document label uses the same sign split.
                    cmd.Parameters.AddWithValue("@Typ", transaction.TransactionAmount >= 0 ? 2 : 1);
                    cmd.Parameters.AddWithValue("@Kwota", Math.Abs(transaction.TransactionAmount));
                    cmd.Parameters.AddWithValue("@DataPowstania", transaction.TransactionBookingDate);
                    cmd.Parameters.AddWithValue("@DokumentZrodlowy", transaction.TransactionAmount >= 0 ? WPLATA_BANKOWA : WYPLATA_BANKOWA);
                    cmd.Parameters.AddWithValue("@DataDokumentuZrodlowego", transaction.TransactionBookingDate);
                    // The settlement title is limited to 255 characters.
                    cmd.Parameters.AddWithValue("@Tytul", Opis.Length <= 255 ? Opis : Opis.Substring(0, 255));
                    cmd.Parameters.AddWithValue("@Zrodlo", 3);
                    cmd.Parameters.AddWithValue("@KwotaPozostala", Math.Abs(transaction.TransactionAmount));
                    cmd.Parameters.AddWithValue("@ProgramZrodlowy", NotifySettings.ImportProgram + 1);
                    cmd.Parameters.AddWithValue("@WartoscKsiegowa", 0.0m);
                    cmd.Parameters.AddWithValue("@KwotaNierozliczona", Math.Abs(transaction.TransactionAmount));
                    cmd.Parameters.AddWithValue("@PodlegaKorekcieKUP", true);
                    cmd.Parameters.AddWithValue("@PodlegaKorekcieVAT", true);
                    cmd.Parameters.AddWithValue("@KwotaPropozycjiKompensaty", 0.0m);
                    if (podmiotId.HasValue)
                    {
                        cmd.Parameters.AddWithValue("@Podmiot_Id", podmiotId);
                    }
                    else
                    {
                        cmd.Parameters.AddWithValue("@Podmiot_Id", System.DBNull.Value);
                    }

                    cmd.Parameters.AddWithValue("@Sciagalny", 1);
                    cmd.Parameters.AddWithValue("@Waluta_Id", walutaId);
                    cmd.Parameters.AddWithValue("@Podtyp_Id", podtypRozrachunkowId);


                    cmd.Parameters.AddWithValue("@Naglowek_Id", idNaglowekEncjiRozrachunki);

                    // The identity comes back null if the insert affected no row. The HasValue
                    // check before matching relies on that.
                    int? rozrachunkiId = (int?)cmd.ExecuteScalar();



                    //PrzeplywyFinansowe - Rozrachunek_Id dla operacji

                    cmd = conn.CreateCommand();
                    cmd.Transaction = trans;
                    // Links the flow to the new settlement, but only while the flow has no
                    // settlement yet, so an existing link is never overwritten.
                    cmd.CommandText = @"
update 
    [ModelDanychContainer].[PrzeplywyFinansowe]
set 
    [Rozrachunek_Id] = @Rozrachunek_Id
where 
    ([Id] = @Id) 
and 
    ([Rozrachunek_Id] is null)

";

                    cmd.Parameters.AddWithValue("@Rozrachunek_Id", rozrachunkiId);
                    cmd.Parameters.AddWithValue("@Id", przeplywyFinansoweId);
                    cmd.ExecuteNonQuery();

                    //PozycjeHarmonogramowRozrachunkow
                    //Harmonogram

                    cmd = conn.CreateCommand();
                    cmd.Transaction = trans;
                    // A single schedule position covers the whole absolute amount, with sequence
                    // number 1, no due date and nothing in progress.
                    cmd.CommandText = @"
insert [ModelDanychContainer].[PozycjeHarmonogramowRozrachunkow]
(
[Kwota], 
[KwotaPozostala], 
[TerminPlatnosci], 
[WTrakcieRozliczenia], 
[FunkcjaWyliczaniaOdsetek], 
[KwotaNierozliczona], 
[LiczbaPorzadkowa], 
[RodzajPlatnosci], 
[RodzajZaplaty], 
[WartoscKsiegowa], 
[DoPonownegoNaliczeniaKUP], 
[DataOstatniegoRozliczenia], 
[DoPonownegoNaliczeniaVAT], 
[KwotaPropozycjiKompensaty], 
[ScenariuszWindykacyjnyId],
[CentrumGromadzeniaFinansow_Id], 
[Rozrachunek_Id]
)
values 
(
@Kwota, 
@KwotaPozostala, 
NULL, 
@WTrakcieRozliczenia, 
NULL, 
@KwotaNierozliczona, 
@LiczbaPorzadkowa, 
NULL, 
NULL, 
@WartoscKsiegowa, 
@DoPonownegoNaliczeniaKUP, 
NULL, 
@DoPonownegoNaliczeniaVAT, 
@KwotaPropozycjiKompensaty, 
null,
NULL, 
@Rozrachunek_Id
)

";
                    cmd.Parameters.AddWithValue("@Kwota", Math.Abs(transaction.TransactionAmount));
                    cmd.Parameters.AddWithValue("@KwotaPozostala", Math.Abs(transaction.TransactionAmount));
                    cmd.Parameters.AddWithValue("@WTrakcieRozliczenia", false);
                    cmd.Parameters.AddWithValue("@KwotaNierozliczona", Math.Abs(transaction.TransactionAmount));
                    cmd.Parameters.AddWithValue("@LiczbaPorzadkowa", 1);
                    cmd.Parameters.AddWithValue("@WartoscKsiegowa", 0.0m);
                    cmd.Parameters.AddWithValue("@DoPonownegoNaliczeniaKUP", false);
                    cmd.Parameters.AddWithValue("@DoPonownegoNaliczeniaVAT", false);
                    cmd.Parameters.AddWithValue("@KwotaPropozycjiKompensaty", 0.0m);
                    cmd.Parameters.AddWithValue("@Rozrachunek_Id", rozrachunkiId);
                    cmd.ExecuteNonQuery();



                    //Rozliczenie rozrachunku z dokumentami kontrahenta

                    if (rozrachunkiId.HasValue)
                    {
                        //4. dokument handlowy
                        if ((!rozliczono) && NotifySettings.RozliczajByDokumentFinansowy && podmiotId.HasValue)
                        {

                            int? podmiotIdByNumerDokumentu;
                            string numerDokumentuHandlowegoFaktury;
                            string numerDokumentuHandlowegoKorekty;
                            // Repeats the document-number lookup on the payment details. The
                            // result is used only when that document's contractor equals the one
                            // identified earlier, so a number belonging to another contractor is
                            // ignored.
                            GetKontrahentIdByNumerDokumentuHandlowego(conn, trans, paymentDetails, transaction, out podmiotIdByNumerDokumentu, out numerDokumentuHandlowegoFaktury, out numerDokumentuHandlowegoKorekty);

                            if (podmiotIdByNumerDokumentu.HasValue)
                            {
                                if (podmiotIdByNumerDokumentu.Value == podmiotId.Value)
                                {
                                    // Positive amounts settle against the invoice number and
                                    // negative amounts against the correction number. A zero
                                    // amount matches neither branch and falls through to amount
                                    // matching.
                                    if ((transaction.TransactionAmount > 0) && !string.IsNullOrEmpty(numerDokumentuHandlowegoFaktury))
                                    {
                                        rozliczono = RozliczDokumentByKontrahentKwotaDokumentFinansowy(conn, trans, rozrachunkiId.Value, walutaId, transaction, podmiotId.Value, numerDokumentuHandlowegoFaktury);
                                    }
                                    else if ((transaction.TransactionAmount < 0) && !string.IsNullOrEmpty(numerDokumentuHandlowegoKorekty))
                                    {
                                        rozliczono = RozliczDokumentByKontrahentKwotaDokumentFinansowy(conn, trans, rozrachunkiId.Value, walutaId, transaction, podmiotId.Value, numerDokumentuHandlowegoKorekty);
                                    }
                                }
                            }
                        }

                        if ((!rozliczono) && NotifySettings.RozliczajByKwota && podmiotId.HasValue)
                        {
                            // When enabled, falls back to matching a document of the contractor by
                            // amount. Its result becomes the method's rozliczono.
                            rozliczono = RozliczDokumentByKontrahentKwota(conn, trans, rozrachunkiId.Value, walutaId, transaction, podmiotId.Value);
                        }


                    }
                }
            }
        }    
    }
}
