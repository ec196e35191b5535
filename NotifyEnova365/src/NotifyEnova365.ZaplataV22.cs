/*
 * Records one bank statement transaction as a payment row in the Zaplaty table, all inside the
 * connection and database transaction the caller passes in. First it picks the subject from an
 * account mapping or from a chain of lookups enabled in NotifySettings. Then it builds the
 * description, takes the next sequence numbers for the report and converts the amount to PLN. If
 * enabled, it inserts an OperacjeBankowe row before the payment and links that row to the new
 * payment at the end. In between, for PLN accounts, it may settle the payment against documents.
 * It reads the instance fields _a, _sposobyZaplatyId, _windykacjaDataTermin and _dataRozliczenia,
 * and reports through rozliczono whether a settlement call succeeded.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using INotify;
using INotify.StatementExportNotify;
using ITransaction;
using ITransaction.Extensions;
using Helper = INotify.StatementExportNotify.StatementExportNotifyBase;

namespace dorvaRel
{
    public partial class NotifyEnova365 : StatementExportNotifyBase, INotify4
    {
        /// <summary>
        /// raportId serves both as the WyciagBankowy key in OperacjeBankowe and as the Raport key
        /// in Zaplaty. numerWyciaguPelny is the prefix of the generated document number. rozliczono
        /// is false unless one of the settlement calls returns true.
        /// </summary>
        private void InsertZaplataV22(DbConnection conn, DbTransaction trans, int ewidencjaSPId, int raportId, string numerWyciaguPelny, ITransaction.ITransaction transaction, out bool rozliczono)
        {
            rozliczono = false;
            int? podmiotId = null;

            // Kontrahent is the default even when no subject is found. An unidentified payment is
            // still written with Handlowa = 1 and Wynagrodzenie = 0.
            PodmiotTyp podmiotTyp = PodmiotTyp.Kontrahent;

            string podmiotOpis = transaction.TransactionPartnerName ?? "";

            // If the partner account number is empty, the virtual account number is used instead.
            // The chosen value feeds the account lookups, the OperacjeBankowe row and the split
            // into Rachunek* parts.
            string numerRachunkuBankowego = transaction.TransactionPartnerAccountNo ?? "";
            if (string.IsNullOrEmpty(numerRachunkuBankowego))
                numerRachunkuBankowego = transaction.TransactionPartnerAccountNoVirtual ?? "";

            // The payment details text is reused by the document and order lookups, by the later
            // settlement lookup and as the preferred description.
            string opisTransakcjiFinansowyDokumentyAllocStr = transaction.GetPaymentDetails();

            string mappingAction = "", typPodmiotu = "", accNoToUse = "";
            bool wykluczoneZImportu = false;
            // A matching entry in ContractorAccountMapping takes priority over every other
            // identification step, because it can stop processing or turn off the whole lookup
            // chain.
            if (GetPodmiotByAccountMapping(transaction, NotifySettings.ContractorAccountMapping, out mappingAction, out accNoToUse, out typPodmiotu))
            {
                // Action "P" returns before anything is written. No row is inserted and rozliczono
                // stays false.
                if (mappingAction == "P")
                    return;
                // Action "X", or a mapped account of "X", skips the identification chain below.
                // The payment is still inserted, usually without a subject.
                wykluczoneZImportu = mappingAction == "X" || accNoToUse == "X";
                // The mapped account number, not the transaction's own account, is looked up here,
                // and only among Kontrahent records.
                GetKontrahentIdByAccountNumber(conn, trans, accNoToUse, PodmiotTyp.Kontrahent, out podmiotId);
                if (podmiotId.HasValue)
                    podmiotTyp = PodmiotTyp.Kontrahent;
            }
            // The lookups run in a fixed order, and each runs only while podmiotId is still empty,
            // so the first hit wins. Steps that pass podmiotTyp as an out argument leave its value
            // to the callee. The NIP, email and symbol steps change it only when they find a
            // subject.
            if (!wykluczoneZImportu)
            {
                // The account lookup searches Kontrahent records first and falls back to Pracownik
                // records for the same number.
                if (!podmiotId.HasValue && NotifySettings.IdentifyByAccountNumber)
                {
                    GetKontrahentIdByAccountNumber(conn, trans, numerRachunkuBankowego, PodmiotTyp.Kontrahent, out podmiotId);
                    if (podmiotId.HasValue)
                        podmiotTyp = PodmiotTyp.Kontrahent;
                    else
                    {
                        GetKontrahentIdByAccountNumber(conn, trans, numerRachunkuBankowego, PodmiotTyp.Pracownik, out podmiotId);
                        if (podmiotId.HasValue)
                            podmiotTyp = PodmiotTyp.Pracownik;
                    }
                }

                if (!podmiotId.HasValue && NotifySettings.IdentifyByDokumentFinansowy)
                {
                    string _;
                    GetKontrahentIdByNumerDokumentuHandlowego(conn, trans, opisTransakcjiFinansowyDokumentyAllocStr, transaction, out podmiotId, out podmiotTyp, out _, out _);
                }

                if (!podmiotId.HasValue && NotifySettings.IdentifyByNumerZamowienia)
                {
                    string _, __;
                    // The payment details go in twice: once as they came from GetPaymentDetails
                    // and once with null replaced by an empty string.
                    GetKontrahentIdByNumerZamowienia(conn, trans, opisTransakcjiFinansowyDokumentyAllocStr, transaction.GetPaymentDetails() ?? "", out podmiotId, out podmiotTyp, out _, out __);
                }

                if (!podmiotId.HasValue && NotifySettings.IdentifyByCustomIdentifier)
                {
                    // This step does nothing unless a format is configured and the text extracted
                    // with it is not empty.
                    if (!string.IsNullOrEmpty(NotifySettings.CustomIdentifierFormat))
                    {
                        string customIdentifier = GetCustomIdentifier(transaction, NotifySettings.CustomIdentifierFormat);
                        if (!string.IsNullOrEmpty(customIdentifier))
                        {
                            GetKontrahentIdByCustomIdentifier(conn, trans, customIdentifier, out podmiotId, out podmiotTyp);
                        }
                    }
                }

                if (!podmiotId.HasValue && NotifySettings.IdentifyByPersonalData)
                {
                    string nazwiskoPo = "", nazwiskoPrzed = "", imie = "", kodPocztowy = "";
                    // The personal data lookup runs only when GetOsobaFizycznaData can parse names
                    // and a postal code from the raw transaction description.
                    if (GetOsobaFizycznaData(transaction.TransactionDescription, out nazwiskoPo, out nazwiskoPrzed, out imie, out kodPocztowy))
                    {
                        GetKontrahentIdByPersonalData(conn, trans, imie, nazwiskoPo, nazwiskoPrzed, kodPocztowy, out podmiotId, out podmiotTyp);
                    }
                }

                if (!podmiotId.HasValue && NotifySettings.IdentifyByCompanyName)
                {
                    // The postal code comes from the single-line description and narrows the
                    // company name lookup.
                    string kodPocztowy = GetKodPocztowy(transaction.GetSingleLineDescription());
                    GetKontrahentIdByCompanyName(conn, trans, transaction.GetPartnerName() ?? "", kodPocztowy, out podmiotId, out podmiotTyp);
                }

                if (!podmiotId.HasValue && NotifySettings.IdentifyByNIP)
                {
                    // typ starts at 1 and is cast to PodmiotTyp only after a hit, so a failed
                    // lookup leaves the earlier podmiotTyp in place.
                    int typ = 1;
                    GetKontrahentIdByNIP(conn, trans, transaction.TransactionPaymentDetails ?? "", out podmiotId, out typ);
                    if (podmiotId.HasValue)
                        podmiotTyp = (PodmiotTyp)typ;
                }

                if (!podmiotId.HasValue && NotifySettings.IdentifyByEmail)
                {
                    string emailAddress = Helper.GetEmail(transaction.GetSingleLineDescription());
                    int typ = 1;
                    GetKontrahentIdByEmail(conn, trans, emailAddress, out podmiotId, out typ);
                    if (podmiotId.HasValue)
                        podmiotTyp = (PodmiotTyp)typ;
                }

                if (!podmiotId.HasValue && NotifySettings.IdentifyBySymbol)
                {
                    int typ = 1;
                    GetKontrahentIdBySymbol(conn, trans, transaction.TransactionPaymentDetails ?? "", out podmiotId, out typ);
                    if (podmiotId.HasValue)
                        podmiotTyp = (PodmiotTyp)typ;
                }
            }

            // With ImportOnlyPaymentDetails set, the payment details are used and the single-line
            // description is only a fallback for empty details. Otherwise the single-line
            // description is always used.
            string opis = opisTransakcjiFinansowyDokumentyAllocStr ?? "";

            if (NotifySettings.ImportOnlyPaymentDetails)
            {
                if (string.IsNullOrEmpty(opis))
                    opis = transaction.GetSingleLineDescription() ?? "";
            }
            else
                opis = transaction.GetSingleLineDescription() ?? "";

            // Descriptions are capped at 255 characters. For example, a 300-character text keeps
            // its first 255.
            opis = opis.Length <= 255 ? opis : opis.Substring(0, 255);

            DbCommand cmd = null;
            int lp = 0;

            // The next Lp for OperacjeBankowe is the highest Lp on this statement plus one. A
            // statement with Lp up to 7 gives 8, and COALESCE makes an empty statement give 1.
            cmd = conn.CreateCommand();
            cmd.Transaction = trans;
            cmd.CommandType = CommandType.Text;
            cmd.CommandText = @"
SELECT
COALESCE(MAX(Lp), 0)
FROM OperacjeBankowe
WHERE (WyciagBankowy=@WyciagBankowy);
";
            cmd.AddParameterWithValue("@WyciagBankowy", raportId);

            object wynik = cmd.ExecuteScalar();
            if (wynik != null && wynik != DBNull.Value)
                lp = Convert.ToInt32(wynik);
            lp++;

            int numerDokumentuKsiegowego = 0;

            // A separate counter is taken from Zaplaty for the same report. It numbers the
            // payment, becomes its Czas and goes into the document number.
            cmd = conn.CreateCommand();
            cmd.Transaction = trans;
            cmd.CommandType = CommandType.Text;
            cmd.CommandText = @"
SELECT
COALESCE(MAX(Lp), 0)
FROM Zaplaty
WHERE (Raport=@Raport);
";
            cmd.AddParameterWithValue("@Raport", raportId);

            wynik = cmd.ExecuteScalar();
            if (wynik != null && wynik != DBNull.Value)
                numerDokumentuKsiegowego = Convert.ToInt32(wynik);
            numerDokumentuKsiegowego++;

            // For example, prefix "ABC" with a current maximum of 4 gives "ABC/5".
            string numerDokumentuKsiegowegoStr = $"{numerWyciaguPelny}/{numerDokumentuKsiegowego}";

            // The amount is stored unsigned. Direction is carried separately by Kierunek and by
            // the settlement type (TypRozrachunku), both taken from the sign.
            decimal kwotaWaluty = Math.Abs(transaction.TransactionAmount);
            // The account currency is upper-cased, so "pln" also counts as PLN here and in the
            // later checks.
            string walutaProwadzenia = _a.AccountCurrency.ToUpper();
            string walutaKsiegi = "PLN";
            // A PLN account keeps rate 1 and no rate table, so the PLN amounts equal the original
            // amount.
            decimal? kurs = 1.0m;
            int? tabelaKursuId = null;
            DateTime dataPrzeliczenia = transaction.TransactionBookingDate;

            if (walutaProwadzenia != "PLN")
            {
                // With a non-PLN account the rate starts empty and is only set by the table
                // lookup. If no table symbol is configured, the rate stays empty and the import stops.
                kurs = null;
                string nazwaTabeliKursowej = NotifySettings.TabelaKursuSymbol;
                if (!string.IsNullOrEmpty(nazwaTabeliKursowej))
                {
                    // The {NBP-1D} token moves the conversion date back one day and then through
                    // GetWorkingDay. After that it is handled like {NBP}, so the shifted date
                    // drives both the table name and the rate lookup.
                    if (nazwaTabeliKursowej.Contains("{NBP-1D}"))
                    {
                        dataPrzeliczenia = dataPrzeliczenia.AddDays(-1);
                        dataPrzeliczenia = GetWorkingDay(dataPrzeliczenia);
                        nazwaTabeliKursowej = nazwaTabeliKursowej.Replace("{NBP-1D}", "{NBP}");
                    }

                    // Date tokens are filled with invariant culture, so the table name does not
                    // depend on the machine's regional settings.
                    nazwaTabeliKursowej = nazwaTabeliKursowej.Replace("{yyyy}", dataPrzeliczenia.ToString("yyyy", CultureInfo.InvariantCulture));
                    nazwaTabeliKursowej = nazwaTabeliKursowej.Replace("{MM}", dataPrzeliczenia.ToString("MM", CultureInfo.InvariantCulture));
                    nazwaTabeliKursowej = nazwaTabeliKursowej.Replace("{dd}", dataPrzeliczenia.ToString("dd", CultureInfo.InvariantCulture));

                    // The count runs from 1 January of the conversion year to the conversion date,
                    // so the number restarts each year.
                    int wd = GetWorkingDays(new DateTime(dataPrzeliczenia.Year, 1, 1), dataPrzeliczenia);

                    // The number is left-padded to three digits. A count of 7 becomes "007", and
                    // counts of 100 or more are not padded.
                    nazwaTabeliKursowej = nazwaTabeliKursowej.Replace("{NBP}", wd.ToString().PadLeft(3, '0'));

                    // The rate lookup also returns the id of the table it used, which is stored in
                    // TabelaKursowa.
                    kurs = PobierzKursWaluty(conn, trans, nazwaTabeliKursowej, walutaProwadzenia, dataPrzeliczenia, out tabelaKursuId);
                }
                // Throwing here leaves no payment row for this transaction, because nothing has
                // been inserted into Zaplaty yet.
                if (!kurs.HasValue)
                    throw new Exception($"{GateName}: Brak definicji kursu waluty {walutaProwadzenia} na dzień {dataPrzeliczenia.Date.ToString("dd-MM-yyyy")}");
            }

            // The amount times the rate is stored as both the value at rate and the ledger amount.
            // For example, 100 at a rate of 4.30 gives 430 PLN in both.
            decimal kwotaOryginalnaPln = kwotaWaluty * kurs.Value;
            decimal kwotaPln = kwotaWaluty * kurs.Value;

            int? opId = null;
            // The bank operation is inserted before the payment with no Zaplata, an unlinked
            // status and no identification. The final update fills these in once the payment id
            // and settlement result are known.
            if (NotifySettings.ImportujDoOperacjiBankowych)
            {
                cmd = conn.CreateCommand();
                cmd.Transaction = trans;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = $@"
EXECUTE OpenSession;

INSERT INTO OperacjeBankowe
           (WyciagBankowy
           ,Lp
           ,Zaplata
           ,Stan
           ,IdentyfikacjaPodmiotu
           ,DataOperacji
           ,Data
           ,Kierunek
           ,Zwrot
           ,Handlowa
           ,KwotaValue
           ,KwotaSymbol
           ,KwotaRaportuValue
           ,KwotaRaportuSymbol
           ,NumerRachunku
           ,RachunekWirtualny
           ,Podmiot
           ,Opis
           ,Tekst)
     VALUES
           (@WyciagBankowy
           ,@Lp
           ,@Zaplata
           ,@Stan
           ,@IdentyfikacjaPodmiotu
           ,@DataOperacji
           ,@Data
           ,@Kierunek
           ,@Zwrot
           ,@Handlowa
           ,@KwotaValue
           ,@KwotaSymbol
           ,@KwotaRaportuValue
           ,@KwotaRaportuSymbol
           ,@NumerRachunku
           ,@RachunekWirtualny
           ,@Podmiot
           ,@Opis
           ,@Tekst);

SELECT SCOPE_IDENTITY();

EXECUTE CloseSession;

";

                cmd.AddParameterWithValue("@WyciagBankowy", raportId);
                cmd.AddParameterWithValue("@Lp", lp);
                cmd.AddParameterWithValue("@Zaplata", DBNull.Value);
                cmd.AddParameterWithValue("@Stan", (int)TransactionStatus.NiePowiazanaZReadnosciaIZobowiazaniem); //1
                cmd.AddParameterWithValue("@IdentyfikacjaPodmiotu", (int)Identyfikacja.BrakIdentyfikacji); //0 
                cmd.AddParameterWithValue("@DataOperacji", transaction.TransactionOperationDate.Date);
                cmd.AddParameterWithValue("@Data", transaction.TransactionBookingDate.Date);
                // A zero amount counts as incoming, the same rule used for the payment's Kierunek
                // and settlement type.
                cmd.AddParameterWithValue("@Kierunek", transaction.TransactionAmount >= 0 ? (int)KierunekOperacjiBankowej.KierunekPrzychodzacy : (int)KierunekOperacjiBankowej.KierunekWychodzacy);
                cmd.AddParameterWithValue("@Zwrot", 0);
                // Handlowa follows only podmiotTyp, so the default Kontrahent marks unidentified
                // operations as 1.
                cmd.AddParameterWithValue("@Handlowa", podmiotTyp == PodmiotTyp.Kontrahent ? 1 : 0);
                cmd.AddParameterWithValue("@KwotaValue", kwotaWaluty);
                cmd.AddParameterWithValue("@KwotaSymbol", walutaProwadzenia);
                cmd.AddParameterWithValue("@KwotaRaportuValue", kwotaWaluty);
                cmd.AddParameterWithValue("@KwotaRaportuSymbol", walutaProwadzenia);
                cmd.AddParameterWithValue("@NumerRachunku", numerRachunkuBankowego);
                cmd.AddParameterWithValue("@RachunekWirtualny", DBNull.Value);
                cmd.AddParameterWithValue("@Podmiot", podmiotOpis);
                cmd.AddParameterWithValue("@Opis", opis);
                cmd.AddParameterWithValue("@Tekst", transaction.TransactionDescription);
                // SCOPE_IDENTITY returns the new OperacjeBankowe id, and it is kept for the final
                // linking update.
                opId = Convert.ToInt32(cmd.PrepareForMySQL().ExecuteScalar());
            }

            // Because && binds tighter than || and ?: binds loosest, this reads as (ForAny ||
            // (Flag && found && Kontrahent)) ? 1 : 0. SetRozliczanaFlagForAny alone marks even
            // unidentified payments, while SetRozliczanaFlag marks only identified Kontrahent
            // payments.
            int rozliczana = NotifySettings.SetRozliczanaFlagForAny || (NotifySettings.SetRozliczanaFlag && podmiotId.HasValue && podmiotTyp == PodmiotTyp.Kontrahent) ? 1 : 0;

            cmd = conn.CreateCommand();
            cmd.Transaction = trans;
            cmd.CommandType = CommandType.Text;
            // ScriptSQLBeforeImportTransaction is pasted into the batch as raw SQL before the
            // insert. The RozrachunkiIdx row is added only when rozliczana is 1, and it points at
            // the new payment id with fixed filler dates. A DaneKontrahentow row holding the
            // partner name is always attached to the payment. The batch ends by returning the
            // payment id.
            cmd.CommandText = $@"
EXECUTE OpenSession;

DECLARE @zapisId INT;
{NotifySettings.ScriptSQLBeforeImportTransaction}
INSERT INTO Zaplaty
           (Guid
           ,Podmiot
           ,PodmiotType
           ,Dokument
           ,DokumentType
           ,EwidencjaSP
           ,Raport
           ,RaportType
           ,Lp
           ,Stan
           ,Kierunek
           ,SposobZaplaty
           ,NumerDokumentu
           ,DataDokumentu
           ,Czas
           ,KwotaValue
           ,KwotaSymbol
           ,KwotaRaportuValue
           ,KwotaRaportuSymbol
           ,TabelaKursowa
           ,Kurs
           ,WartoscWgKursuValue
           ,WartoscWgKursuSymbol
           ,WartoscWgMagazynuWalutValue
           ,WartoscWgMagazynuWalutSymbol
           ,ZasobySkopiowaneZ
           ,KwotaKsiegiValue
           ,KwotaKsiegiSymbol
           ,KsiegujZbiorczo
           ,Rozliczana
           ,MagazynWalut
           ,Zwrot
           ,NumeryDokumentow
           ,Opis
           ,WindykacjaStan
           ,WindykacjaData
           ,WindykacjaTermin
           ,RachunekBank
           ,RachunekSWIFT
           ,RachunekNumerKraj
           ,RachunekNumerCS
           ,RachunekNumerKierunek
           ,RachunekNumerNumer
           ,KartaNazwa
           ,KartaNumer
           ,KartaWaznaDoYear
           ,KartaWaznaDoMonth
           ,DataRozliczenia
           ,KwotaRozliczonaValue
           ,KwotaRozliczonaSymbol
           ,WynagrodzenieMetoda
           ,Wynagrodzenie
           ,Handlowa
           ,PreliminarzPoz
           ,KwotaMPPValue
           ,KwotaMPPSymbol
           ,OkresVATFrom
           ,OkresVATTo
)
     VALUES
           (@Guid
           ,@Podmiot
           ,@PodmiotType
           ,NULL
           ,NULL
           ,@EwidencjaSP
           ,@Raport
           ,@RaportType
           ,@Lp
           ,@Stan
           ,@Kierunek
           ,@SposobZaplaty
           ,@NumerDokumentu
           ,@DataDokumentu
           ,@Czas
           ,@Kwota
           ,@Waluta
           ,@Kwota
           ,@Waluta
           ,@TabelaKursowa
           ,@Kurs
           ,@WartoscWgKursuValue
           ,@WalutaKsiegi
           ,0.0
           ,@WalutaKsiegi
           ,NULL
           ,@KwotaKsiegiValue
           ,@WalutaKsiegi
           ,0
           ,@Rozliczana
           ,0
           ,0
           ,@NumeryDokumentow
           ,@Opis
           ,NULL
           ,@WindykacjaDataTermin
           ,@WindykacjaDataTermin
           ,NULL
           ,N''
           ,@RachunekNumerKraj
           ,@RachunekNumerCS
           ,@RachunekNumerKierunek
           ,@RachunekNumerNumer
           ,N''
           ,N''
           ,0
           ,0
           ,@DataRozliczenia
           ,0.0
           ,@Waluta
           ,0
           ,@Wynagrodzenie
           ,@Handlowa
           ,NULL
           ,@KwotaMPPValue
           ,@KwotaMPPSymbol
           ,@OkresVATFrom
           ,@OkresVATTo
);

SET @zapisId = SCOPE_IDENTITY();

{(rozliczana == 1 ? @"
INSERT INTO RozrachunkiIdx WITH(ROWLOCK)
	(Typ,EwidencjaSP,Dokument,DokumentType,Podmiot,PodmiotType,Numer,Data,KwotaValue,KwotaSymbol,
	Termin,TerminPlanowany,Zwrot,DataPierwszego,DataRozliczenia,KwotaRozliczonaValue,KwotaRozliczonaSymbol,
    DataKsiegowania,DataPierwszegoKsi,DataOstatniegoKsi,SymbolKontaKsi,Opis,DoRozliczeniaValue,DoRozliczeniaSymbol)
VALUES 
    (@TypRozrachunku,@EwidencjaSP,@zapisId,'Zaplaty',@Podmiot,@PodmiotType,@NumerDokumentu,@DataDokumentu,@Kwota,@Waluta,
	'1900-01-01','1900-01-01',0,'2099-12-31','2099-12-31',0,@Waluta,'2099-12-31','2099-12-31','2099-12-31','-NKSIE',@Opis,@Kwota,@Waluta);
" : ""
)}

INSERT INTO DaneKontrahentow WITH(ROWLOCK)
	(Host,HostType,Typ,Nazwa,NIP,EuVAT,AdresKodPocztowy,AdresZagranicznyKodPocztowy,AdresPoczta,AdresMiejscowosc,AdresGmina,AdresPowiat,AdresWojewodztwo,AdresKraj,AdresKodKraju,AdresUlica,AdresNrDomu,AdresNrLokalu,AdresTelefon,AdresFaks,RodzajPodmiotu,StatusPodmiotu)
VALUES
    (@zapisId,'Zaplaty',0,@NazwaKontrahenta,'','',0,'','','','','',0,'','','','','','','',0,0);


SELECT @zapisId;

EXECUTE CloseSession;

";

            // Each payment gets a fresh Guid, so running the import again creates new rows rather
            // than matching old ones.
            cmd.AddParameterWithValue("@Guid", Guid.NewGuid());

            // Without an identified subject, both Podmiot and PodmiotType are written as NULL,
            // even though podmiotTyp still holds its default.
            if (podmiotId.HasValue)
            {
                cmd.AddParameterWithValue("@Podmiot", podmiotId.Value);
                cmd.AddParameterWithValue("@PodmiotType", GetPodmiotTypString(podmiotTyp));
            }
            else
            {
                cmd.AddParameterWithValue("@Podmiot", DBNull.Value);
                cmd.AddParameterWithValue("@PodmiotType", DBNull.Value);
            }

            cmd.AddParameterWithValue("@EwidencjaSP", ewidencjaSPId);
            cmd.AddParameterWithValue("@Raport", raportId);
            cmd.AddParameterWithValue("@RaportType", "RaportyESP");

            // The same per-report counter fills both Lp and Czas.
            cmd.AddParameterWithValue("@Lp", numerDokumentuKsiegowego);
            cmd.AddParameterWithValue("@Stan", (int)Stan.Niezweryfikowany);
            cmd.AddParameterWithValue("@Kierunek", transaction.TransactionAmount >= 0 ? (int)KierunekOperacjiBankowej.KierunekPrzychodzacy : (int)KierunekOperacjiBankowej.KierunekWychodzacy);
            cmd.AddParameterWithValue("@SposobZaplaty", _sposobyZaplatyId);
            cmd.AddParameterWithValue("@NumerDokumentu", numerDokumentuKsiegowegoStr);
            cmd.AddParameterWithValue("@DataDokumentu", transaction.TransactionBookingDate.Date);
            cmd.AddParameterWithValue("@Czas", numerDokumentuKsiegowego);
            cmd.AddParameterWithValue("@Kwota", kwotaWaluty);
            cmd.AddParameterWithValue("@Waluta", walutaProwadzenia);
            cmd.AddParameterWithValue("@WalutaKsiegi", walutaKsiegi);
            if (tabelaKursuId.HasValue)
                cmd.AddParameterWithValue("@TabelaKursowa", tabelaKursuId.Value);
            else
                cmd.AddParameterWithValue("@TabelaKursowa", DBNull.Value);
            cmd.AddParameterWithValue("@Kurs", kurs.Value);
            cmd.AddParameterWithValue("@WartoscWgKursuValue", kwotaOryginalnaPln);
            cmd.AddParameterWithValue("@KwotaKsiegiValue", kwotaPln);
            cmd.AddParameterWithValue("@NumeryDokumentow", "");
            // For SQL Server, the description is sent as a string parameter with size -1. For
            // other providers a plain parameter is used.
            if (cmd is SqlCommand)
                cmd.AddParameterWithValueAndType("@Opis", opis.Length > 255 ? opis.Substring(0, 255) : opis, DbType.String, -1);
            else
                cmd.AddParameterWithValue("@Opis", opis);
            // The collection date comes from an instance field and goes into both WindykacjaData
            // and WindykacjaTermin.
            cmd.AddParameterWithValue("@WindykacjaDataTermin", _windykacjaDataTermin.Date);
            cmd.AddParameterWithValue("@Rozliczana", rozliczana);
            // An amount of zero or more becomes Naleznosc, and a negative amount becomes
            // Zobowiazanie. This also sets the Typ of the RozrachunkiIdx row when one is inserted.
            cmd.AddParameterWithValue("@TypRozrachunku", transaction.TransactionAmount >= 0 ? TypRozrachunku.Naleznosc : TypRozrachunku.Zobowiazanie);
            cmd.AddParameterWithValue("@DataRozliczenia", _dataRozliczenia.Date);
            // Wynagrodzenie and Handlowa are set by podmiotTyp, so at most one of the two is 1.
            cmd.AddParameterWithValue("@Wynagrodzenie", podmiotTyp == PodmiotTyp.Pracownik ? 1 : 0);
            cmd.AddParameterWithValue("@Handlowa", podmiotTyp == PodmiotTyp.Kontrahent ? 1 : 0);
            // A 28-character account such as "PL" plus 26 digits is split into country "PL", check
            // digits at positions 2–3, the next 8 digits and the last 16. A bare 26-digit number
            // is split the same way without a country code. Any other format leaves all four parts
            // empty.
            if (Regex.Match(numerRachunkuBankowego, @"^[A-Z]{2}\d{26}$").Success)
            {
                cmd.AddParameterWithValue("@RachunekNumerKraj", numerRachunkuBankowego.Substring(0, 2));
                cmd.AddParameterWithValue("@RachunekNumerCS", numerRachunkuBankowego.Substring(2, 2));
                cmd.AddParameterWithValue("@RachunekNumerKierunek", numerRachunkuBankowego.Substring(4, 8));
                cmd.AddParameterWithValue("@RachunekNumerNumer", numerRachunkuBankowego.Substring(12, 16));
            }
            else if (Regex.Match(numerRachunkuBankowego, @"^\d{26}$").Success)
            {
                cmd.AddParameterWithValue("@RachunekNumerKraj", "");
                cmd.AddParameterWithValue("@RachunekNumerCS", numerRachunkuBankowego.Substring(0, 2));
                cmd.AddParameterWithValue("@RachunekNumerKierunek", numerRachunkuBankowego.Substring(2, 8));
                cmd.AddParameterWithValue("@RachunekNumerNumer", numerRachunkuBankowego.Substring(10, 16));
            }
            else
            {
                cmd.AddParameterWithValue("@RachunekNumerKraj", "");
                cmd.AddParameterWithValue("@RachunekNumerCS", "");
                cmd.AddParameterWithValue("@RachunekNumerKierunek", "");
                cmd.AddParameterWithValue("@RachunekNumerNumer", "");
            }
            // The partner name stored with the payment is capped at 255 characters, the same as
            // the description.
            cmd.AddParameterWithValue("@NazwaKontrahenta", podmiotOpis.Length <= 255 ? podmiotOpis : podmiotOpis.Substring(0, 255));
            // PLN accounts get zero split-payment values and placeholder VAT period dates. Other
            // currencies get NULL for all four.
            if (walutaProwadzenia == "PLN")
            {
                cmd.AddParameterWithValue("@KwotaMPPValue", 0.0m);
                cmd.AddParameterWithValue("@KwotaMPPSymbol", walutaProwadzenia);
                cmd.AddParameterWithValue("@OkresVATFrom", new DateTime(1900, 1, 1).Date);
                cmd.AddParameterWithValue("@OkresVATTo", new DateTime(1900, 1, 1).Date);
            }
            else
            {
                cmd.AddParameterWithValue("@KwotaMPPValue", DBNull.Value);
                cmd.AddParameterWithValue("@KwotaMPPSymbol", DBNull.Value);
                cmd.AddParameterWithValue("@OkresVATFrom", DBNull.Value);
                cmd.AddParameterWithValue("@OkresVATTo", DBNull.Value);
            }

            // Parameters derived from the transaction are added only for SQL Server commands.
            if (cmd is SqlCommand)
                CreateParamsForTransaction((SqlCommand)cmd, transaction);

            // The returned payment id is needed for settlement and for linking the bank operation.
            int zaplataId = Convert.ToInt32(cmd.PrepareForMySQL().ExecuteScalar());

            // Settlement runs only for PLN accounts with an identified Kontrahent whose payment
            // was marked as settled by the rozliczana flag, which also means a RozrachunkiIdx row
            // exists for it.
            if (_a.AccountCurrency.ToUpper() == "PLN" && podmiotId.HasValue)
            {
                if (podmiotTyp == PodmiotTyp.Kontrahent && rozliczana == 1)
                {

                    if (NotifySettings.RozliczajByDokumentHandlowy && podmiotId.HasValue)
                    {
                        int? podmiotIdDokumentu = null;
                        if (!rozliczono)
                        {
                            string numerDokumentuFinansowego = "", numerDokumentuHandlowego = "";
                            // The document lookup is repeated to obtain the document numbers. It
                            // overwrites podmiotTyp, which the final status update does not
                            // use.
                            GetKontrahentIdByNumerDokumentuHandlowego(conn, trans, opisTransakcjiFinansowyDokumentyAllocStr, transaction, out podmiotIdDokumentu, out podmiotTyp, out numerDokumentuFinansowego, out numerDokumentuHandlowego);
                            // The document's subject must match the subject already identified.
                            // Otherwise the payment is not settled against that document.
                            if (podmiotIdDokumentu.HasValue && podmiotIdDokumentu.Value == podmiotId.Value)
                            {
                                // Incoming amounts are settled by the financial document number
                                // and outgoing amounts by the trade document number. An amount of
                                // exactly zero uses neither.
                                if (transaction.TransactionAmount > 0 && !string.IsNullOrEmpty(numerDokumentuFinansowego))
                                    rozliczono = RozliczDokumentByDokumentFinansowy(conn, trans, zaplataId, transaction, podmiotId.Value, podmiotTyp, numerDokumentuFinansowego);
                                else if (transaction.TransactionAmount < 0 && !string.IsNullOrEmpty(numerDokumentuHandlowego))
                                    rozliczono = RozliczDokumentByDokumentFinansowy(conn, trans, zaplataId, transaction, podmiotId.Value, podmiotTyp, numerDokumentuHandlowego);
                            }

                        }
                    }

                    // The amount-based settlement is the fallback when document settlement is off,
                    // found nothing or did not succeed.
                    if (NotifySettings.RozliczajByKwota && podmiotId.HasValue && !rozliczono)
                        rozliczono = RozliczDokumentByKwota(conn, trans, zaplataId, transaction, podmiotId.Value, podmiotTyp);
                }
            }

            // This runs only when a bank operation row was inserted above. It links that row to
            // the payment and records the identification outcome.
            if (opId.HasValue)
            {
                cmd = conn.CreateCommand();
                cmd.Transaction = trans;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = @"
EXECUTE OpenSession;

UPDATE 
    OperacjeBankowe
SET
    Zaplata = @Zaplata,
    Stan = @Stan,
    IdentyfikacjaPodmiotu = @IdentyfikacjaPodmiotu
WHERE
    Id = @Id;

EXECUTE CloseSession;

";

                cmd.AddParameterWithValue("@Id", opId);

                cmd.AddParameterWithValue("@Zaplata", zaplataId);
                // No subject gives NiePowiazanaZReadnosciaIZobowiazaniem. A subject with a
                // successful settlement gives PowiazanaZInnymDokumentem. A subject without
                // settlement gives CzesciowoRozliczonaZReadnoscia.
                cmd.AddParameterWithValue("@Stan", (int)(podmiotId.HasValue ? rozliczono ? TransactionStatus.PowiazanaZInnymDokumentem : TransactionStatus.CzesciowoRozliczonaZReadnoscia : TransactionStatus.NiePowiazanaZReadnosciaIZobowiazaniem));
                cmd.AddParameterWithValue("@IdentyfikacjaPodmiotu", (int)(podmiotId.HasValue ? Identyfikacja.NadanaDokumentowi : Identyfikacja.BrakIdentyfikacji));
                cmd.PrepareForMySQL().ExecuteNonQuery();
            }
        }
    }
}
