/*
 * Records one bank statement transaction as a payment row, using the caller's connection and
 * transaction. InsertZaplataVLatest first tries to identify the other party through a chain of
 * lookups that settings switch on. It then picks the description, works out the next line numbers
 * and, for non-PLN accounts, the exchange rate. It can insert a bank operation row, and it always
 * inserts the payment with a party-data row plus, when the settlement flag is set, a settlement
 * index row. After that it tries to settle open documents. Last, it links the bank operation to
 * the payment and stores whether the party was identified and settled.
 */
using INotify;
using INotify.StatementExportNotify;
using ITransaction;
using ITransaction.Extensions;
using MySql.Data.MySqlClient;
using System;
using System.Data;
using System.Data.Common;
using System.Data.Odbc;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace dorvaRel
{
    public partial class NotifyEnova365 : StatementExportNotifyBase, INotify.INotify4, INotify.INotify3, INotify.INotify2, INotify.INotify
    {
        /// <summary>
        /// Writes one imported transaction for the statement raportId in register ewidencjaSPId.
        /// numerWyciaguPelny is the prefix of the payment's document number. rozliczono reports
        /// whether a document was settled against the new payment.
        /// </summary>
        private void InsertZaplataVLatest(DbConnection conn, DbTransaction trans, int ewidencjaSPId, int raportId, string numerWyciaguPelny, ITransaction.ITransaction transaction, out bool rozliczono)
        {
            // Assigned first so the out parameter is false on every exit, including the early
            // return for the "P" mapping action.
            rozliczono = false;

            // podmiotId stays null until some lookup finds a party. podmiotTyp starts as
            // Kontrahent and changes only where a lookup or a branch below sets it.
            int? podmiotId = null;
            PodmiotTyp podmiotTyp = PodmiotTyp.Kontrahent;
            string podmiotNazwa = transaction.TransactionPartnerName ?? "";
            // The partner's own account is preferred. The virtual account is used only when the
            // own account is null or empty, and whichever is chosen is later used for the account
            // lookups and the split bank account fields.
            var accountNumerPartner = transaction.TransactionPartnerAccountNo ?? "";
            if (string.IsNullOrEmpty(accountNumerPartner))
            {
                accountNumerPartner = transaction.TransactionPartnerAccountNoVirtual ?? "";
            }
            var paymentDetails = Helper.GetPaymentDetails(transaction);

            // These receive the out values of the mapping lookup. numerRachunku is the account the
            // mapping points at and may be "X".
            string mappingAction = "";
            bool zignorowany = false;
            string numerRachunku = "";
            string typPodmiotu = "";
            // A configured account mapping is checked before any other method. An action of "P" skips
            // the transaction entirely. "X" as the action or the account still imports the payment
            // but turns off every other identification method below.
            if (GetPodmiotByAccountMapping(transaction, NotifySettings.ContractorAccountMapping, out mappingAction, out numerRachunku, out typPodmiotu)) 
            {
                if (mappingAction == "P") return; //ignoruj tę transakcję
                zignorowany = mappingAction == "X" || numerRachunku == "X"; //zaimportuj transakcję, ale nie pozwól utworzyć podmiotu
                // The mapping's account is used as the account number to look up, and only
                // contractors are searched for it.
                GetKontrahentIdByAccountNumber(conn, trans, numerRachunku, PodmiotTyp.Kontrahent, out podmiotId);
                // podmiotTyp is already Kontrahent at this point, so this assignment only restates
                // it.
                if (podmiotId != null) podmiotTyp = PodmiotTyp.Kontrahent;
            }
            // Identification runs as a fixed chain. Each stage runs only while podmiotId is still
            // null and its setting is on, so the first stage that finds a party wins and the later
            // stages are skipped.
            if (!zignorowany)
            {
                // The partner account is tried against contractors first and against employees
                // only if no contractor matched. The same account could belong to both, and in
                // that case the contractor is chosen.
                if (podmiotId == null && NotifySettings.IdentifyByAccountNumber)
                {
                    GetKontrahentIdByAccountNumber(conn, trans, accountNumerPartner, PodmiotTyp.Kontrahent, out podmiotId);
                    if (podmiotId != null)
                        podmiotTyp = PodmiotTyp.Kontrahent;
                    else
                    {
                        GetKontrahentIdByAccountNumber(conn, trans, accountNumerPartner, PodmiotTyp.Pracownik, out podmiotId);
                        if (podmiotId != null)
                            podmiotTyp = PodmiotTyp.Pracownik;
                    }
                }
                // Looks up the party by a trade document number found in the payment details. The
                // found number strings are not used at this point and are read again during
                // settlement.
                if (podmiotId == null && NotifySettings.IdentifyByDokumentFinansowy)
                {
                    string numerPelny = "";
                    string numerObcy = "";
                    GetKontrahentIdByNumerDokumentuHandlowego(conn, trans, paymentDetails, transaction, out podmiotId, out podmiotTyp, out numerPelny, out numerObcy);
                }
                if (podmiotId == null && NotifySettings.IdentifyByNumerZamowienia)
                {
                    string numerPelny = "";
                    string numerObcy = "";
                    GetKontrahentIdByNumerZamowienia(conn, trans, paymentDetails, Helper.GetPaymentDetails(transaction) ?? "", out podmiotId, out podmiotTyp, out numerPelny, out numerObcy);
                }
                // Both the setting and a non-empty format are required. The lookup also runs only
                // when the format produces a non-empty identifier for this transaction.
                if (podmiotId == null && NotifySettings.IdentifyByCustomIdentifier && !string.IsNullOrEmpty(NotifySettings.CustomIdentifierFormat))
                {
                    string customIdentifier = GetCustomIdentifier(transaction, NotifySettings.CustomIdentifierFormat);
                    if (!string.IsNullOrEmpty(customIdentifier))
                    {
                        GetKontrahentIdByCustomIdentifier(conn, trans, customIdentifier, out podmiotId, out podmiotTyp);
                    }
                }
                if (podmiotId == null && NotifySettings.IdentifyByPersonalData)
                {
                    string nazwiskoPo = "";
                    string nazwiskoPrzed = "";
                    string imie = "";
                    string kodPocztowy = "";
                    // The personal-data lookup runs only when the description can be parsed into a
                    // name and a postal code.
                    if (GetOsobaFizycznaData(transaction.TransactionDescription, out nazwiskoPo, out nazwiskoPrzed, out imie, out kodPocztowy))
                    {
                        GetKontrahentIdByPersonalData(conn, trans, imie, nazwiskoPo, nazwiskoPrzed, kodPocztowy, out podmiotId, out podmiotTyp);
                    }
                }
                if (podmiotId == null && NotifySettings.IdentifyByCompanyName)
                {
                    // The postal code taken from the description is passed with the partner name
                    // to help the company name lookup.
                    string kodPocztowy = GetKodPocztowy(transaction.GetSingleLineDescription());
                    GetKontrahentIdByCompanyName(conn, trans, transaction.GetPartnerName() ?? "", kodPocztowy, out podmiotId, out podmiotTyp);
                }
                if (podmiotId == null && NotifySettings.IdentifyByNIP)
                {
                    // The starting value 1 is always overwritten by the out parameter. The
                    // returned number is cast straight to PodmiotTyp, and only when a party was
                    // found.
                    int nipType = 1;
                    GetKontrahentIdByNIP(conn, trans, transaction.TransactionPaymentDetails ?? "", out podmiotId, out nipType);
                    if (podmiotId != null)
                    {
                        podmiotTyp = (PodmiotTyp)nipType;
                    }
                }
                if (podmiotId == null && NotifySettings.IdentifyByEmail)
                {
                    // The e-mail address is taken from the single-line description. Like the NIP
                    // and symbol stages, the lookup returns the party type as an int.
                    string email = GetEmail(transaction.GetSingleLineDescription());
                    int emailType = 1;
                    GetKontrahentIdByEmail(conn, trans, email, out podmiotId, out emailType);
                    if (podmiotId != null)
                    {
                        podmiotTyp = (PodmiotTyp)emailType;
                    }
                }
                if (podmiotId == null && NotifySettings.IdentifyBySymbol)
                {
                    int symbolType = 1;
                    GetKontrahentIdBySymbol(conn, trans, transaction.TransactionPaymentDetails ?? "", out podmiotId, out symbolType);
                    if (podmiotId != null)
                    {
                        podmiotTyp = (PodmiotTyp)symbolType;
                    }
                }
            }
            // When ImportOnlyPaymentDetails is on, the payment details are used and the
            // single-line description is the fallback if they are empty. When it is off, the
            // single-line description is always used.
            string description = paymentDetails ?? "";

            if (NotifySettings.ImportOnlyPaymentDetails)
            {
                if (string.IsNullOrEmpty(description))
                {
                    description = transaction.GetSingleLineDescription() ?? "";
                }
            }
            else
            {
                description = transaction.GetSingleLineDescription() ?? "";
            }

            // Cuts the description to at most 255 characters before both inserts. For example, a
            // 300-character text keeps its first 255.
            description = description.Length <= 255 ? description : description.Substring(0, 255);

            //Pobierz 'lp' dla tabeli 'OperacjeBankowe'
            DbCommand cmd = null;
            // The new bank operation gets the next free Lp in this statement. If the largest Lp is
            // 4 the new one is 5, and a statement with no rows gets 1 because COALESCE turns the
            // empty MAX into 0.
            int operacjaLp = 0;
            {
                cmd = conn.CreateCommand();
                cmd.Transaction = trans;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = @"
SELECT
    COALESCE(MAX(Lp), 0)
FROM 
    OperacjeBankowe
WHERE 
    (WyciagBankowy=@WyciagBankowy);
";
                cmd.AddParameterWithValue("@WyciagBankowy", raportId);
                // COALESCE already prevents NULL, and the check still guards against a null or
                // DBNull result.
                object maxLp = cmd.ExecuteScalar();
                if (maxLp != null && maxLp != DBNull.Value)
                {
                    operacjaLp = Convert.ToInt32(maxLp);
                }
                operacjaLp++;
            }

            //Pobierz 'lp' dla tabeli 'Zaplaty'
            int zaplataLp = 0;
            {
                cmd = conn.CreateCommand();
                cmd.Transaction = trans;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = @"
SELECT
    COALESCE(MAX(Lp), 0)
FROM 
    Zaplaty
WHERE 
    (Raport=@Raport);
";
                cmd.AddParameterWithValue("@Raport", raportId);
                object maxLp = cmd.ExecuteScalar();
                if (maxLp != null && maxLp != DBNull.Value)
                {
                    zaplataLp = Convert.ToInt32(maxLp);
                }
            }

            //Przygotuj numer dokumentu
            var numerDokumentu = $"{numerWyciaguPelny}/{++zaplataLp}";

            // Amounts are stored unsigned. The sign of TransactionAmount is kept only as the
            // direction, so -250 is stored as 250 and marked outgoing.
            decimal kwotaAbsolut = Math.Abs(transaction.TransactionAmount);
            var walutaAktualna = _a.AccountCurrency.ToUpper();
            // The ledger currency is fixed to PLN, and every converted value below is stated in
            // it.
            var walutaKsiegi = "PLN";
            // The rate is 1 for PLN. For any other currency it comes from the rate table; with no
            // table symbol configured the import stops, as it does for a missing rate.
            decimal? kurs = 1.0m;
            int? tabelaKursowaId = null;
            DateTime data = transaction.TransactionBookingDate;
            if (walutaAktualna != "PLN")
            {
                // For a foreign currency the rate starts at 0 but never stays 0, because every
                // path below either sets it from the table or throws.
                kurs = 0;
                string kodTabeliKursowej = NotifySettings.TabelaKursuSymbol;
                if (!string.IsNullOrEmpty(kodTabeliKursowej))
                {
                    // The one-day shift has to happen before the date placeholders and the day
                    // count are filled. That way every placeholder, the rate lookup and the error
                    // message all use the shifted working day.
                    if (kodTabeliKursowej.Contains("{NBP-1D}")) //Pobierz kurs waluty z dnia poprzedniego od daty transakcji
                    {
                        data = data.AddDays(-1);
                        data = GetWorkingDay(data);
                        // After the shift the marker becomes a plain {NBP}, so it is numbered by
                        // the replacement below like any other {NBP}.
                        kodTabeliKursowej = kodTabeliKursowej.Replace("{NBP-1D}", "{NBP}");
                    }
                    kodTabeliKursowej = kodTabeliKursowej.Replace("{yyyy}", data.ToString("yyyy", CultureInfo.InvariantCulture));
                    kodTabeliKursowej = kodTabeliKursowej.Replace("{MM}", data.ToString("MM", CultureInfo.InvariantCulture));
                    kodTabeliKursowej = kodTabeliKursowej.Replace("{dd}", data.ToString("dd", CultureInfo.InvariantCulture));
                    // The table symbol gets the working-day count from the first of January to the
                    // chosen date, padded to three digits. For example, 42 becomes "042".
                    var wd = GetWorkingDays(new DateTime(data.Year, 1, 1), data); //Numerujemy dni od początku roku
                    kodTabeliKursowej = kodTabeliKursowej.Replace("{NBP}", wd.ToString().PadLeft(3, '0'));
                    // tabelaKursowaId receives the id of the rate table that was found. It stays
                    // null for PLN, so the payment then stores NULL in TabelaKursowa.
                    var kurs2 = PobierzKursWaluty(conn, trans, kodTabeliKursowej, walutaAktualna, data, out tabelaKursowaId);
                    if (!kurs2.HasValue)
                    {
                        throw new Exception($"{GateName}: Brak definicji kursu waluty {walutaAktualna} na dzień {data.Date.ToString("dd-MM-yyyy")}");
                    }
                    kurs = kurs2.Value;
                }
                else
                    throw new Exception($"{GateName}: Brak definicji kursu waluty {walutaAktualna} na dzień {data.Date.ToString("dd-MM-yyyy")}");
            }
            // Both values are the ledger-currency amount. For example, 100 in a foreign currency
            // at rate 4.0 gives 400 PLN, and for PLN they equal the unsigned amount because the
            // rate is 1.
            decimal wartoscWgKursu = kwotaAbsolut * kurs.Value;
            decimal? kwotaKsiegiValue = kwotaAbsolut * kurs.Value;

            // Stays null unless the bank operation insert runs. The final update uses it to decide
            // whether there is a bank operation row to link.
            int? operacjaBankowaId = null;


            // Inserts the bank operation and returns its new identity as the scalar result. The
            // row starts with no payment, the unlinked state and no party identification, and the
            // update at the end changes these once the payment exists.
            string query = @"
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
            // The bank operation row is optional. Without it the payment is still inserted, but
            // nothing is linked afterwards.
            if (NotifySettings.ImportujDoOperacjiBankowych)
            {

                cmd = conn.CreateCommand();
                cmd.Transaction = trans;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = query;
                cmd.AddParameterWithValue("@WyciagBankowy", raportId);
                cmd.AddParameterWithValue("@Lp", operacjaLp);
                cmd.AddParameterWithValue("@Zaplata", DBNull.Value);
                cmd.AddParameterWithValue("@Stan", (int)TransactionStatus.NiePowiazanaZReadnosciaIZobowiazaniem);
                cmd.AddParameterWithValue("@IdentyfikacjaPodmiotu", (int)Identyfikacja.BrakIdentyfikacji);
                cmd.AddParameterWithValue("@DataOperacji", transaction.TransactionOperationDate.Date);
                cmd.AddParameterWithValue("@Data", transaction.TransactionBookingDate.Date);
                // A zero amount counts as incoming here, just as it does for the payment's
                // direction and settlement type.
                cmd.AddParameterWithValue("@Kierunek", transaction.TransactionAmount >= 0 ? (int)KierunekOperacjiBankowej.KierunekPrzychodzacy : (int)KierunekOperacjiBankowej.KierunekWychodzacy);
                cmd.AddParameterWithValue("@Zwrot", 0);
                // Handlowa follows podmiotTyp, so it is 1 even when no party was found as long as
                // podmiotTyp is still Kontrahent.
                cmd.AddParameterWithValue("@Handlowa", podmiotTyp == PodmiotTyp.Kontrahent ? 1 : 0);
                cmd.AddParameterWithValue("@KwotaValue", kwotaAbsolut);
                cmd.AddParameterWithValue("@KwotaSymbol", walutaAktualna);
                cmd.AddParameterWithValue("@KwotaRaportuValue", kwotaAbsolut);
                cmd.AddParameterWithValue("@KwotaRaportuSymbol", walutaAktualna);
                cmd.AddParameterWithValue("@NumerRachunku", accountNumerPartner);
                cmd.AddParameterWithValue("@RachunekWirtualny", DBNull.Value);
                cmd.AddParameterWithValue("@Podmiot", podmiotNazwa);
                cmd.AddParameterWithValue("@Opis", description);
                cmd.AddParameterWithValue("@Tekst", transaction.TransactionDescription);

                operacjaBankowaId = Convert.ToInt32(cmd.PrepareForMySQL().ExecuteScalar());
            }

            // The settlement flag is on for every payment when SetRozliczanaFlagForAny is set.
            // Otherwise it needs SetRozliczanaFlag together with an identified contractor, so
            // employees and unidentified payments get 0.
            int rozliczana = (NotifySettings.SetRozliczanaFlagForAny || (NotifySettings.SetRozliczanaFlag && podmiotId != null && podmiotTyp == PodmiotTyp.Kontrahent)) ? 1 : 0;

            // The configured script text is spliced in verbatim after @zapisId is declared, so it
            // runs in the same batch before the payment insert. A settlement index row is added
            // only when rozliczana is 1, and a party-data row carrying the partner name is always
            // added, both keyed to the new payment id.
            query = @"
EXECUTE OpenSession;

DECLARE @zapisId INT;
" + NotifySettings.ScriptSQLBeforeImportTransaction + @"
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
           ,BlokadaPrzelewow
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
           ,0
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

" + (rozliczana == 1 ? @"
INSERT INTO RozrachunkiIdx WITH(ROWLOCK)
	(Typ,EwidencjaSP,Dokument,DokumentType,Podmiot,PodmiotType,Numer,Data,KwotaValue,KwotaSymbol,
	Termin,TerminPlanowany,Zwrot,DataPierwszego,DataRozliczenia,KwotaRozliczonaValue,KwotaRozliczonaSymbol,
    DataKsiegowania,DataPierwszegoKsi,DataOstatniegoKsi,SymbolKontaKsi,Opis,DoRozliczeniaValue,DoRozliczeniaSymbol)
VALUES 
    (@TypRozrachunku,@EwidencjaSP,@zapisId,'Zaplaty',@Podmiot,@PodmiotType,@NumerDokumentu,@DataDokumentu,@Kwota,@Waluta,
	CONVERT(DATETIME, '19000101'),CONVERT(DATETIME, '19000101'),0,CONVERT(DATETIME, '20991231'),CONVERT(DATETIME, '20991231'),0,@Waluta,CONVERT(DATETIME, '20991231'),CONVERT(DATETIME, '20991231'),CONVERT(DATETIME, '20991231'),'-NKSIE',@Opis,@Kwota,@Waluta);
" : "") + @"

INSERT INTO DaneKontrahentow WITH(ROWLOCK)
	(Host,HostType,Typ,Nazwa,NIP,EuVAT,AdresKodPocztowy,AdresZagranicznyKodPocztowy,AdresPoczta,AdresMiejscowosc,AdresGmina,AdresPowiat,AdresWojewodztwo,AdresKraj,AdresKodKraju,AdresUlica,AdresNrDomu,AdresNrLokalu,AdresTelefon,AdresFaks,RodzajPodmiotu,StatusPodmiotu)
VALUES
    (@zapisId,'Zaplaty',0,@NazwaKontrahenta,'','',0,'','','','','',0,'','','','','','','',0,0);


SELECT @zapisId;

EXECUTE CloseSession;

";

            // Parameters are added for every placeholder in the batch. @TypRozrachunku is added
            // even when the settlement index insert is left out of the text.
            cmd = conn.CreateCommand();
            cmd.Transaction = trans;
            cmd.CommandType = CommandType.Text;
            cmd.CommandText = query;
            cmd.AddParameterWithValue("@Guid", Guid.NewGuid());
            // With no identified party, both the party id and its type string are stored as NULL.
            if (podmiotId != null)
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
            // The report type is the fixed string that marks raportId as a statement in this
            // register.
            cmd.AddParameterWithValue("@RaportType", "RaportyESP");
            cmd.AddParameterWithValue("@Lp", zaplataLp);
            cmd.AddParameterWithValue("@Stan", (int)Stan.Niezweryfikowany);
            cmd.AddParameterWithValue("@Kierunek", transaction.TransactionAmount >= 0 ? (int)KierunekOperacjiBankowej.KierunekPrzychodzacy : (int)KierunekOperacjiBankowej.KierunekWychodzacy);
            cmd.AddParameterWithValue("@SposobZaplaty", _sposobyZaplatyId);
            cmd.AddParameterWithValue("@NumerDokumentu", numerDokumentu);
            cmd.AddParameterWithValue("@DataDokumentu", transaction.TransactionBookingDate.Date);
            // Czas reuses the payment line number, so it grows with the order of payments within
            // the report.
            cmd.AddParameterWithValue("@Czas", zaplataLp);
            cmd.AddParameterWithValue("@Kwota", kwotaAbsolut);
            cmd.AddParameterWithValue("@Waluta", walutaAktualna);
            cmd.AddParameterWithValue("@WalutaKsiegi", walutaKsiegi);
            if (tabelaKursowaId != null)
            {
                cmd.AddParameterWithValue("@TabelaKursowa", tabelaKursowaId.Value);
            }
            else
            {
                cmd.AddParameterWithValue("@TabelaKursowa", DBNull.Value);
            }
            cmd.AddParameterWithValue("@Kurs", kurs);
            cmd.AddParameterWithValue("@WartoscWgKursuValue", wartoscWgKursu);
            cmd.AddParameterWithValue("@KwotaKsiegiValue", kwotaKsiegiValue);
            cmd.AddParameterWithValue("@NumeryDokumentow", "");
            // For SQL Server the description is bound as a string typed with size -1. The extra
            // cut to 255 changes nothing because the description was already cut above.
            if (cmd is SqlCommand)
                cmd.AddParameterWithValueAndType("@Opis", description.Length > 255 ? description.Substring(0, 255) : description, DbType.String, -1);
            else
                cmd.AddParameterWithValue("@Opis", description);
            // The collection dates and the settlement date come from instance fields set outside
            // this method, and only their date part is stored.
            cmd.AddParameterWithValue("@WindykacjaDataTermin", _windykacjaDataTermin.Date);
            cmd.AddParameterWithValue("@Rozliczana", rozliczana);
            cmd.AddParameterWithValue("@TypRozrachunku", transaction.TransactionAmount >= 0 ?
                TypRozrachunku.Naleznosc : TypRozrachunku.Zobowiazanie);
            cmd.AddParameterWithValue("@DataRozliczenia", _dataRozliczenia.Date);
            cmd.AddParameterWithValue("@Wynagrodzenie", podmiotTyp == PodmiotTyp.Pracownik ? 1 : 0);
            cmd.AddParameterWithValue("@Handlowa", podmiotTyp == PodmiotTyp.Kontrahent ? 1 : 0);

            // Splits the partner account into country, check digits, routing part and number. For
            // example, "PL" followed by 26 digits gives "PL", the next 2 digits, then 8, then 16.
            // A bare 26-digit number gives the same split with an empty country, and any other
            // format leaves all four parts empty.
            if (System.Text.RegularExpressions.Regex.Match(accountNumerPartner, "^[A-Z]{2}\\d{26}$").Success)
            {
                cmd.AddParameterWithValue("@RachunekNumerKraj", accountNumerPartner.Substring(0, 2));
                cmd.AddParameterWithValue("@RachunekNumerCS", accountNumerPartner.Substring(2, 2));
                cmd.AddParameterWithValue("@RachunekNumerKierunek", accountNumerPartner.Substring(4, 8));
                cmd.AddParameterWithValue("@RachunekNumerNumer", accountNumerPartner.Substring(12, 16));
            }
            else if (System.Text.RegularExpressions.Regex.Match(accountNumerPartner, "^\\d{26}$").Success)
            {
                cmd.AddParameterWithValue("@RachunekNumerKraj", "");
                cmd.AddParameterWithValue("@RachunekNumerCS", accountNumerPartner.Substring(0, 2));
                cmd.AddParameterWithValue("@RachunekNumerKierunek", accountNumerPartner.Substring(2, 8));
                cmd.AddParameterWithValue("@RachunekNumerNumer", accountNumerPartner.Substring(10, 16));
            }
            else
            {
                cmd.AddParameterWithValue("@RachunekNumerKraj", "");
                cmd.AddParameterWithValue("@RachunekNumerCS", "");
                cmd.AddParameterWithValue("@RachunekNumerKierunek", "");
                cmd.AddParameterWithValue("@RachunekNumerNumer", "");
            }

            cmd.AddParameterWithValue("@NazwaKontrahenta", podmiotNazwa.Length <= 255 ? podmiotNazwa : podmiotNazwa.Substring(0, 255));
            // Split payment fields are filled only for PLN accounts. The amount comes from
            // IsSplitPayment's out value, and both VAT period bounds get the same fixed early
            // date. Other currencies store NULL in all four fields.
            if (walutaAktualna == "PLN")
            {
                decimal mppValue = 0.0m;
                string podmiotBankNazwa = "";
                string podmiotBankNumer = "";
                IsSplitPayment(transaction, out mppValue, out podmiotBankNazwa, out podmiotBankNumer);
                cmd.AddParameterWithValue("@KwotaMPPValue", mppValue);
                cmd.AddParameterWithValue("@KwotaMPPSymbol", walutaAktualna);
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
            // Extra transaction parameters are added through CreateParamsForTransaction only when
            // the command is a SQL Server command.
            if (cmd is SqlCommand)
            {
                var sqlcmd = cmd as SqlCommand;
                CreateParamsForTransaction(sqlcmd, transaction);
            }

            // The batch ends with SELECT @zapisId, so the scalar result is the new payment's id.
            // The settlement calls and the final update both use it.
            var zapisId = Convert.ToInt32(cmd.PrepareForMySQL().ExecuteScalar());

            //Rozliczanie dokumentów
            if (_a.AccountCurrency.ToUpper() == "PLN" && podmiotId != null && podmiotTyp == PodmiotTyp.Kontrahent && rozliczana == 1)
            {
                if (NotifySettings.RozliczajByDokumentHandlowy && podmiotId != null)
                {
                    int? podmiotId2 = null;
                    // rozliczono is still false at this point because nothing has settled since
                    // the method started.
                    if (!rozliczono)
                    {
                        string numerPelny = "";
                        string numerObcy = "";
                        // The document lookup runs again so that numerPelny and numerObcy are
                        // available. It overwrites podmiotTyp, and settlement only proceeds when
                        // it yields the same party as the one already identified.
                        GetKontrahentIdByNumerDokumentuHandlowego(conn, trans, paymentDetails, transaction, out podmiotId2, out podmiotTyp, out numerPelny, out numerObcy);
                        if (podmiotId2 != null && podmiotId2.Value == podmiotId.Value)
                        {
                            // Incoming payments settle by the full number, outgoing ones by the
                            // foreign number. A zero amount never settles here.
                            if (transaction.TransactionAmount > 0 && !string.IsNullOrEmpty(numerPelny))
                            {
                                rozliczono = RozliczDokumentByDokumentFinansowy(conn, trans, zapisId, transaction, podmiotId.Value, podmiotTyp, numerPelny);
                            }
                            else if ((transaction.TransactionAmount < 0 && !string.IsNullOrEmpty(numerObcy)))
                            {
                                rozliczono = RozliczDokumentByDokumentFinansowy(conn, trans, zapisId, transaction, podmiotId.Value, podmiotTyp, numerObcy);
                            }
                        }
                    }
                }
                // Settling by amount runs only if the document-number settlement is off or did not
                // settle anything.
                if (NotifySettings.RozliczajByKwota && podmiotId != null)
                {
                    if (!rozliczono)
                        rozliczono = RozliczDokumentByKwota(conn, trans, zapisId, transaction, podmiotId.Value, podmiotTyp);
                }

            }

            // Links the bank operation to the new payment. An identified and settled payment is
            // stored as linked to another document, and an identified but unsettled one as partly
            // settled. An unidentified payment keeps the unlinked state and no party
            // identification.
            if (operacjaBankowaId != null)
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
                cmd.AddParameterWithValue("@Id", operacjaBankowaId);
                cmd.AddParameterWithValue("@Zaplata", zapisId);
                cmd.AddParameterWithValue("@Stan", podmiotId != null ? (rozliczono ? (int)TransactionStatus.PowiazanaZInnymDokumentem : (int)TransactionStatus.CzesciowoRozliczonaZReadnoscia) : (int)TransactionStatus.NiePowiazanaZReadnosciaIZobowiazaniem);
                cmd.AddParameterWithValue("@IdentyfikacjaPodmiotu", podmiotId != null ? (int)Identyfikacja.NadanaDokumentowi : (int)Identyfikacja.BrakIdentyfikacji);

                cmd.PrepareForMySQL().ExecuteNonQuery();
            }
        }
    }
}
