/*
 * Records one bank statement transaction as a payment in the accounting database, using the
 * caller's connection and transaction for every command. InsertZaplataV11 first tries to identify
 * the paying party through a chain of lookups, each switched on by a setting. It then picks a
 * description and numbers the entry within its report. Foreign-currency accounts get an exchange
 * rate from a templated rate-table code. Optionally it writes a bank operation row, then the
 * payment together with its index and party-name rows, and finally links the bank operation to the
 * new payment. The two GetRozrachunekIdxDoRozliczenia overloads look up a single open settlement
 * entry matching a party and an amount.
 */
using INotify;
using INotify.StatementExportNotify;
using ITransaction.Extensions;
using MySql.Data.MySqlClient;
using System;
using System.Data;
using System.Data.Common;
using System.Data.Odbc;
using System.Data.SqlClient;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace dorvaRel
{
    public partial class NotifyEnova365 : StatementExportNotifyBase
    {
        private void InsertZaplataV11(DbConnection conn, DbTransaction trans, int ewidencjaSPId, int raportId, string numerWyciaguPelny, ITransaction.ITransaction transaction)
        {
            // A null podmiotId means no party was identified. podmiotTyp starts as Kontrahent and
            // is still read for the Handlowa and Wynagrodzenie flags when nothing is found.
            int? podmiotId = null;
            PodmiotTyp podmiotTyp = PodmiotTyp.Kontrahent;
            string nazwaKontrahenta = transaction.TransactionPartnerName ?? "";
            string accountNumber = transaction.TransactionPartnerAccountNo ?? "";
            if (string.IsNullOrEmpty(accountNumber))
            {
                // When the partner account is empty, the virtual account is used instead. The
                // result feeds the account lookups, the NumerRachunku column and the account split
                // near the end.
                accountNumber = transaction.TransactionPartnerAccountNoVirtual ?? "";
            }
            string numerRachunku = "";
            string typPodmiotu = "";
            // If the account mapping matches, the mapped number is looked up as a Kontrahent. This
            // is the first step, so it runs before every setting-controlled lookup below.
            if (GetPodmiotByAccountMapping(transaction, NotifySettings.ContractorAccountMapping, out numerRachunku, out typPodmiotu))
            {
                GetKontrahentIdByAccountNumber(conn, trans, numerRachunku, PodmiotTyp.Kontrahent, out podmiotId);
                if (podmiotId.HasValue)
                {
                    podmiotTyp = PodmiotTyp.Kontrahent;
                }
            }
            // Each identification step runs only while podmiotId is still null, so the first method
            // that finds a party decides it and later methods never override it.
            if (!podmiotId.HasValue && NotifySettings.IdentifyByAccountNumber)
            {
                GetKontrahentIdByAccountNumber(conn, trans, accountNumber, PodmiotTyp.Kontrahent, out podmiotId);
                if (podmiotId.HasValue)
                {
                    podmiotTyp = PodmiotTyp.Kontrahent;
                }
                else
                {
                    // The fallback to Pracownik reuses the same number, so an empty accountNumber reaches
                    // both lookups unchanged.
                    GetKontrahentIdByAccountNumber(conn, trans, accountNumber, PodmiotTyp.Pracownik, out podmiotId);
                    if (podmiotId.HasValue)
                    {
                        podmiotTyp = PodmiotTyp.Pracownik;
                    }
                }
            }
            // Payment details are computed once here. They are reused by the document-number and
            // order-number lookups and as the default description.
            string paymentDetails = transaction.GetPaymentDetails();
            if (!podmiotId.HasValue && NotifySettings.IdentifyByDokumentFinansowy)
            {
                string numerPelny = "";
                string numerObcy = "";
                // The out parameters replace both podmiotId and podmiotTyp. The document numbers
                // returned alongside them are only held in locals and go no further.
                GetKontrahentIdByNumerDokumentuHandlowego(conn, trans, paymentDetails, transaction, out podmiotId, out podmiotTyp, out numerPelny, out numerObcy);
            }
            if (!podmiotId.HasValue && NotifySettings.IdentifyByNumerZamowienia)
            {
                string numerPelny = "";
                string numerObcy = "";
                GetKontrahentIdByNumerZamowienia(conn, trans, paymentDetails, transaction.GetPaymentDetails() ?? "", out podmiotId, out podmiotTyp, out numerPelny, out numerObcy);
            }
            if (!podmiotId.HasValue && NotifySettings.IdentifyByPersonalData)
            {
                string nazwiskoPo = "";
                string nazwiskoPrzed = "";
                string imie = "";
                string kodPocztowy = "";
                // The personal-data lookup runs only when the description could be parsed into
                // surname, first name and postal code fields.
                if (GetOsobaFizycznaData(transaction.TransactionDescription, out nazwiskoPo, out nazwiskoPrzed, out imie, out kodPocztowy))
                {
                    GetKontrahentIdByPersonalData(conn, trans, imie, nazwiskoPo, nazwiskoPrzed, kodPocztowy, out podmiotId, out podmiotTyp);
                }
            }
            if (!podmiotId.HasValue && NotifySettings.IdentifyByCompanyName)
            {
                // A postal code taken from the single-line description is passed along with the
                // partner name to narrow the company-name search.
                string kodPocztowy = GetKodPocztowy(transaction.GetSingleLineDescription());
                GetKontrahentIdByCompanyName(conn, trans, transaction.GetPartnerName() ?? "", kodPocztowy, out podmiotId, out podmiotTyp);
            }
            if (!podmiotId.HasValue && NotifySettings.IdentifyBySymbol)
            {
                // The starting value 1 is replaced by the out parameter of the symbol lookup.
                int typ = 1;
                GetKontrahentIdBySymbol(conn, trans, transaction.TransactionPaymentDetails ?? "", out podmiotId, out typ);
                if (podmiotId.HasValue)
                {
                    // The typ returned by the symbol lookup is cast straight to PodmiotTyp, so its
                    // numbering must match the enum's values.
                    podmiotTyp = (PodmiotTyp)typ;
                }
            }
            // With ImportOnlyPaymentDetails on, the payment details are used and the single-line
            // description is only a fallback when they are empty. With it off, the single-line
            // description is always used.
            string opis = paymentDetails ?? "";
            if (NotifySettings.ImportOnlyPaymentDetails)
            {
                if (string.IsNullOrEmpty(opis))
                {
                    opis = (transaction.GetSingleLineDescription() ?? "");
                }
            }
            else
            {
                opis = (transaction.GetSingleLineDescription() ?? "");
            }
            // The description is cut to 255 characters for the Opis columns. For example, a
            // 300-character text keeps its first 255 characters.
            opis = ((opis.Length <= 255) ? opis : opis.Substring(0, 255));
            DbCommand dbCommand = null;
            int lp = 0;
            dbCommand = conn.CreateCommand();
            dbCommand.Transaction = trans;
            dbCommand.CommandType = CommandType.Text;
            // Finds the highest operation Lp already on this statement. COALESCE turns an empty
            // statement into 0, so the first operation gets Lp 1. Rows inserted earlier in the
            // same transaction are counted, so consecutive calls number 1, 2, 3 and so on.
            dbCommand.CommandText = "\r\nSELECT\r\nCOALESCE(MAX(Lp), 0)\r\nFROM OperacjeBankowe\r\nWHERE (WyciagBankowy=@WyciagBankowy);\r\n";
            dbCommand.AddParameterWithValue("@WyciagBankowy", raportId);
            object maxLpOperacji = dbCommand.ExecuteScalar();
            if (maxLpOperacji != null && maxLpOperacji != DBNull.Value)
            {
                lp = Convert.ToInt32(maxLpOperacji);
            }
            lp++;
            int czas = 0;
            dbCommand = conn.CreateCommand();
            dbCommand.Transaction = trans;
            dbCommand.CommandType = CommandType.Text;
            // Payment numbering runs separately from operation numbering and is keyed by the
            // report id.
            dbCommand.CommandText = "\r\nSELECT\r\nCOALESCE(MAX(Lp), 0)\r\nFROM Zaplaty\r\nWHERE (Raport=@Raport);\r\n";
            dbCommand.AddParameterWithValue("@Raport", raportId);
            object maxLpZaplaty = dbCommand.ExecuteScalar();
            if (maxLpZaplaty != null && maxLpZaplaty != DBNull.Value)
            {
                czas = Convert.ToInt32(maxLpZaplaty);
            }
            // The prefix increment inside the interpolation also changes czas itself. If the
            // report already holds payments up to Lp 3, the document becomes
            // "{numerWyciaguPelny}/4", and 4 is later written to both Lp and Czas.
            string numerDokumentu = $"{numerWyciaguPelny}/{++czas}";
            // The stored amount is always positive. Direction is carried separately by Kierunek,
            // by Zwrot and by the settlement type.
            decimal kwota = Math.Abs(transaction.TransactionAmount);
            // The currency is upper-cased so that the case-sensitive comparison with "PLN" below
            // treats a lowercase code as the book currency.
            string walutaDokumentu = this._a.AccountCurrency.ToUpper();
            string walutaKsiegi = "PLN";
            decimal? kurs = 1.0m;
            // tabelaKursowa stays null for PLN accounts, and in that case DBNull is written to
            // TabelaKursowa.
            int? tabelaKursowa = null;
            DateTime transactionBookingDate = transaction.TransactionBookingDate;
            // PLN accounts keep rate 1.0, so the book amounts equal kwota.
            if (walutaDokumentu != "PLN")
            {
                // A foreign account takes its rate from the rate table. If no table symbol is
                // configured, the payment is not recorded and the import stops, as for a missing rate.
                kurs = 0m;
                string kodTabeliKursowej = NotifySettings.TabelaKursuSymbol;
                if (!string.IsNullOrEmpty(kodTabeliKursowej))
                {
                    // With {NBP-1D}, the date moves back one day and goes through GetWorkingDay,
                    // and the token then behaves like {NBP}. The shifted date also drives the date
                    // tokens, the rate lookup and the error message. DataDokumentu, however, still
                    // uses the original booking date.
                    if (kodTabeliKursowej.Contains("{NBP-1D}"))
                    {
                        transactionBookingDate = transactionBookingDate.AddDays(-1.0);
                        transactionBookingDate = GetWorkingDay(transactionBookingDate);
                        kodTabeliKursowej = kodTabeliKursowej.Replace("{NBP-1D}", "{NBP}");
                    }
                    // Date tokens use invariant formatting, so {MM} and {dd} always produce two
                    // digits regardless of the machine culture.
                    kodTabeliKursowej = kodTabeliKursowej.Replace("{yyyy}", transactionBookingDate.ToString("yyyy", CultureInfo.InvariantCulture));
                    kodTabeliKursowej = kodTabeliKursowej.Replace("{MM}", transactionBookingDate.ToString("MM", CultureInfo.InvariantCulture));
                    kodTabeliKursowej = kodTabeliKursowej.Replace("{dd}", transactionBookingDate.ToString("dd", CultureInfo.InvariantCulture));
                    // {NBP} becomes the GetWorkingDays count from 1 January of the booking year,
                    // left-padded to three digits. For example, a count of 7 becomes "007" and a
                    // count of 123 stays "123".
                    int workingDays = GetWorkingDays(new DateTime(transactionBookingDate.Year, 1, 1), transactionBookingDate);
                    kodTabeliKursowej = kodTabeliKursowej.Replace("{NBP}", workingDays.ToString().PadLeft(3, '0'));
                    // A null rate throws before anything has been inserted, so a missing rate
                    // leaves no partial rows from this call.
                    kurs = PobierzKursWaluty(conn, trans, kodTabeliKursowej, walutaDokumentu, transactionBookingDate, out tabelaKursowa);
                    if (!kurs.HasValue)
                    {
                        throw new Exception(GateName + ": Brak definicji kursu waluty " + walutaDokumentu + " na dzień " + transactionBookingDate.Date.ToString("dd-MM-yyyy"));
                    }
                }
                else
                    throw new Exception(GateName + ": Brak definicji kursu waluty " + walutaDokumentu + " na dzień " + transactionBookingDate.Date.ToString("dd-MM-yyyy"));
            }
            // wartoscWgKursu and kwotaKsiegi are the same PLN value, e.g. 100 EUR at rate 4.3 gives 430; they feed
            // different columns.
            decimal wartoscWgKursu = kwota * kurs.Value;
            decimal kwotaKsiegi = kwota * kurs.Value;
            int? operacjaBankowaId = null;
            // The bank operation is inserted first with no Zaplata link and an unidentified
            // status. The payment id does not exist yet, so the row is linked and updated after
            // the payment insert.
            if (NotifySettings.ImportujDoOperacjiBankowych)
            {
                dbCommand = conn.CreateCommand();
                dbCommand.Transaction = trans;
                dbCommand.CommandType = CommandType.Text;
                // The insert is wrapped in OpenSession and CloseSession, and SCOPE_IDENTITY
                // returns the new operation id as the scalar result.
                dbCommand.CommandText = "\r\nEXECUTE OpenSession;\r\n\r\nINSERT INTO OperacjeBankowe\r\n           (WyciagBankowy\r\n           ,Lp\r\n           ,Zaplata\r\n           ,Stan\r\n           ,IdentyfikacjaPodmiotu\r\n           ,DataOperacji\r\n           ,Data\r\n           ,Kierunek\r\n           ,Zwrot\r\n           ,Handlowa\r\n           ,KwotaValue\r\n           ,KwotaSymbol\r\n           ,KwotaRaportuValue\r\n           ,KwotaRaportuSymbol\r\n           ,NumerRachunku\r\n           ,RachunekWirtualny\r\n           ,Podmiot\r\n           ,Opis\r\n           ,Tekst)\r\n     VALUES\r\n           (@WyciagBankowy\r\n           ,@Lp\r\n           ,@Zaplata\r\n           ,@Stan\r\n           ,@IdentyfikacjaPodmiotu\r\n           ,@DataOperacji\r\n           ,@Data\r\n           ,@Kierunek\r\n           ,@Zwrot\r\n           ,@Handlowa\r\n           ,@KwotaValue\r\n           ,@KwotaSymbol\r\n           ,@KwotaRaportuValue\r\n           ,@KwotaRaportuSymbol\r\n           ,@NumerRachunku\r\n           ,@RachunekWirtualny\r\n           ,@Podmiot\r\n           ,@Opis\r\n           ,@Tekst);\r\n\r\nSELECT SCOPE_IDENTITY();\r\n\r\nEXECUTE CloseSession;\r\n\r\n";
                dbCommand.AddParameterWithValue("@WyciagBankowy", raportId);
                dbCommand.AddParameterWithValue("@Lp", lp);
                dbCommand.AddParameterWithValue("@Zaplata", DBNull.Value);
                dbCommand.AddParameterWithValue("@Stan", (int)TransactionStatus.NiePowiazanaZReadnosciaIZobowiazaniem);
                dbCommand.AddParameterWithValue("@IdentyfikacjaPodmiotu", (int)Identyfikacja.BrakIdentyfikacji);
                dbCommand.AddParameterWithValue("@DataOperacji", transaction.TransactionOperationDate.Date);
                dbCommand.AddParameterWithValue("@Data", transaction.TransactionBookingDate.Date);
                // Only a negative amount is outgoing. A zero amount counts as incoming, the same
                // as at the Zaplaty insert and the settlement type.
                dbCommand.AddParameterWithValue("@Kierunek", (!(transaction.TransactionAmount >= 0m)) ? (int)KierunekOperacjiBankowej.KierunekWychodzacy : (int)KierunekOperacjiBankowej.KierunekPrzychodzacy);
                dbCommand.AddParameterWithValue("@Zwrot", 0);
                dbCommand.AddParameterWithValue("@Handlowa", (podmiotTyp == PodmiotTyp.Kontrahent) ? 1 : 0);
                dbCommand.AddParameterWithValue("@KwotaValue", kwota);
                dbCommand.AddParameterWithValue("@KwotaSymbol", walutaDokumentu);
                dbCommand.AddParameterWithValue("@KwotaRaportuValue", kwota);
                dbCommand.AddParameterWithValue("@KwotaRaportuSymbol", walutaDokumentu);
                dbCommand.AddParameterWithValue("@NumerRachunku", accountNumber);
                dbCommand.AddParameterWithValue("@RachunekWirtualny", DBNull.Value);
                dbCommand.AddParameterWithValue("@Podmiot", nazwaKontrahenta);
                dbCommand.AddParameterWithValue("@Opis", opis);
                dbCommand.AddParameterWithValue("@Tekst", transaction.TransactionDescription);
                operacjaBankowaId = Convert.ToInt32(dbCommand.PrepareForMySQL().ExecuteScalar());
            }
            // rozliczana is 1 whenever SetRozliczanaFlagForAny is on. Otherwise it is 1 only when
            // SetRozliczanaFlag is on and an identified party is a Kontrahent. For example, with
            // ForAny off, the flag on and a Pracownik found, the value is 0.
            int rozliczana = (!NotifySettings.SetRozliczanaFlagForAny && (!NotifySettings.SetRozliczanaFlag || !podmiotId.HasValue || podmiotTyp != PodmiotTyp.Kontrahent)) ? 0 : 1;
            dbCommand = conn.CreateCommand();
            dbCommand.Transaction = trans;
            dbCommand.CommandType = CommandType.Text;
            // This one batch inserts the payment and keeps its id in @zapisId. When rozliczana is
            // 1 it also adds an open RozrachunkiIdx entry for the full amount. It then stores the
            // partner name in DaneKontrahentow against the payment, and returns @zapisId as the
            // scalar result. The RozrachunkiIdx block is chosen while the string is built, so
            // @TypRozrachunku is bound even when the block is left out.
            dbCommand.CommandText = "\r\nEXECUTE OpenSession;\r\n\r\nDECLARE @zapisId INT;\r\n\r\nINSERT INTO Zaplaty\r\n           (Guid\r\n           ,Podmiot\r\n           ,PodmiotType\r\n           ,Dokument\r\n           ,DokumentType\r\n           ,EwidencjaSP\r\n           ,Raport\r\n           ,RaportType\r\n           ,Lp\r\n           ,Stan\r\n           ,Kierunek\r\n           ,SposobZaplaty\r\n           ,NumerDokumentu\r\n           ,DataDokumentu\r\n           ,Czas\r\n           ,KwotaValue\r\n           ,KwotaSymbol\r\n           ,KwotaRaportuValue\r\n           ,KwotaRaportuSymbol\r\n           ,TabelaKursowa\r\n           ,Kurs\r\n           ,WartoscWgKursuValue\r\n           ,WartoscWgKursuSymbol\r\n           ,WartoscWgMagazynuWalutValue\r\n           ,WartoscWgMagazynuWalutSymbol\r\n           ,ZasobySkopiowaneZ\r\n           ,KwotaKsiegiValue\r\n           ,KwotaKsiegiSymbol\r\n           ,KsiegujZbiorczo\r\n           ,Rozliczana\r\n           ,MagazynWalut\r\n           ,Zwrot\r\n           ,NumeryDokumentow\r\n           ,Opis\r\n           ,WindykacjaStan\r\n           ,WindykacjaData\r\n           ,WindykacjaTermin\r\n           ,RachunekBank\r\n           ,RachunekSWIFT\r\n           ,RachunekNumerKraj\r\n           ,RachunekNumerCS\r\n           ,RachunekNumerKierunek\r\n           ,RachunekNumerNumer\r\n           ,KartaNazwa\r\n           ,KartaNumer\r\n           ,KartaWaznaDoYear\r\n           ,KartaWaznaDoMonth\r\n           ,DataRozliczenia\r\n           ,KwotaRozliczonaValue\r\n           ,KwotaRozliczonaSymbol\r\n           ,WynagrodzenieMetoda\r\n           ,Wynagrodzenie\r\n           ,Handlowa\r\n           ,PreliminarzPoz)\r\n     VALUES\r\n           (@Guid\r\n           ,@Podmiot\r\n           ,@PodmiotType\r\n           ,NULL\r\n           ,NULL\r\n           ,@EwidencjaSP\r\n           ,@Raport\r\n           ,@RaportType\r\n           ,@Lp\r\n           ,0\r\n           ,@Kierunek\r\n           ,@SposobZaplaty\r\n           ,@NumerDokumentu\r\n           ,@DataDokumentu\r\n           ,@Czas\r\n           ,@Kwota\r\n           ,@Waluta\r\n           ,@Kwota\r\n           ,@Waluta\r\n           ,@TabelaKursowa\r\n           ,@Kurs\r\n           ,@WartoscWgKursuValue\r\n           ,@WalutaKsiegi\r\n           ,0.0\r\n           ,@WalutaKsiegi\r\n           ,NULL\r\n           ,@KwotaKsiegiValue\r\n           ,@WalutaKsiegi\r\n           ,0\r\n           ,@Rozliczana\r\n           ,0\r\n           ,0\r\n           ,N''\r\n           ,@Opis\r\n           ,NULL\r\n           ,@WindykacjaDataTermin\r\n           ,@WindykacjaDataTermin\r\n           ,NULL\r\n           ,N''\r\n           ,@RachunekNumerKraj\r\n           ,@RachunekNumerCS\r\n           ,@RachunekNumerKierunek\r\n           ,@RachunekNumerNumer\r\n           ,N''\r\n           ,N''\r\n           ,0\r\n           ,0\r\n           ,@DataRozliczenia\r\n           ,0.0\r\n           ,@Waluta\r\n           ,0\r\n           ,@Wynagrodzenie\r\n           ,@Handlowa\r\n           ,NULL\r\n);\r\n\r\nSET @zapisId = SCOPE_IDENTITY();\r\n\r\n" + ((rozliczana == 1) ? "\r\nINSERT INTO RozrachunkiIdx WITH(ROWLOCK)\r\n\r\n    (Typ, EwidencjaSP, Dokument, DokumentType, Podmiot, PodmiotType, Numer, Data, KwotaValue, KwotaSymbol,\r\n    Termin, TerminPlanowany, Zwrot, DataPierwszego, DataRozliczenia, KwotaRozliczonaValue, KwotaRozliczonaSymbol,\r\n    DataKsiegowania, DataPierwszegoKsi, DataOstatniegoKsi, SymbolKontaKsi, Opis, DoRozliczeniaValue, DoRozliczeniaSymbol)\r\nVALUES\r\n    (@TypRozrachunku, @EwidencjaSP, @zapisId, 'Zaplaty', @Podmiot, @PodmiotType, @NumerDokumentu, @DataDokumentu, @Kwota, @Waluta,\r\n    '1900-01-01', '1900-01-01', 0, '2099-12-31', '2099-12-31', 0, @Waluta, '2099-12-31', '2099-12-31', '2099-12-31', '-NKSIE', @Opis, @Kwota, @Waluta);\r\n            " : "") + "\r\n\r\nINSERT INTO DaneKontrahentow WITH(ROWLOCK)\r\n    (Host,HostType,Typ,Nazwa,NIP,EuVAT,AdresKodPocztowy,AdresZagranicznyKodPocztowy,AdresPoczta,AdresMiejscowosc,AdresGmina,AdresPowiat,AdresWojewodztwo,AdresKraj,AdresKodKraju,AdresUlica,AdresNrDomu,AdresNrLokalu,AdresTelefon,AdresFaks,RodzajPodmiotu,StatusPodmiotu)\r\nVALUES \r\n    (@zapisId,'Zaplaty',0,@NazwaKontrahenta,'','',0,'','','','','',0,'','','','','','','',0,0);\r\n\r\n\r\nSELECT @zapisId;\r\n\r\nEXECUTE CloseSession;\r\n\r\n";
            dbCommand.AddParameterWithValue("@Guid", Guid.NewGuid());
            if (podmiotId.HasValue)
            {
                dbCommand.AddParameterWithValue("@Podmiot", podmiotId.Value);
                // GetPodmiotTypString turns the enum into the type name stored in PodmiotType. An
                // unidentified party leaves both columns NULL.
                dbCommand.AddParameterWithValue("@PodmiotType", GetPodmiotTypString(podmiotTyp));
            }
            else
            {
                dbCommand.AddParameterWithValue("@Podmiot", DBNull.Value);
                dbCommand.AddParameterWithValue("@PodmiotType", DBNull.Value);
            }
            dbCommand.AddParameterWithValue("@EwidencjaSP", ewidencjaSPId);
            dbCommand.AddParameterWithValue("@Raport", raportId);
            dbCommand.AddParameterWithValue("@RaportType", "RaportyESP");
            dbCommand.AddParameterWithValue("@Lp", czas);
            dbCommand.AddParameterWithValue("@Kierunek", (!(transaction.TransactionAmount >= 0m)) ? (int)KierunekOperacjiBankowej.KierunekWychodzacy : (int)KierunekOperacjiBankowej.KierunekPrzychodzacy);
            dbCommand.AddParameterWithValue("@SposobZaplaty", _sposobyZaplatyId);
            dbCommand.AddParameterWithValue("@NumerDokumentu", numerDokumentu);
            dbCommand.AddParameterWithValue("@DataDokumentu", transaction.TransactionBookingDate.Date);
            dbCommand.AddParameterWithValue("@Czas", czas);
            dbCommand.AddParameterWithValue("@Kwota", kwota);
            dbCommand.AddParameterWithValue("@Waluta", walutaDokumentu);
            dbCommand.AddParameterWithValue("@WalutaKsiegi", walutaKsiegi);
            if (tabelaKursowa.HasValue)
            {
                dbCommand.AddParameterWithValue("@TabelaKursowa", tabelaKursowa.Value);
            }
            else
            {
                dbCommand.AddParameterWithValue("@TabelaKursowa", DBNull.Value);
            }
            dbCommand.AddParameterWithValue("@Kurs", kurs.Value);
            dbCommand.AddParameterWithValue("@WartoscWgKursuValue", wartoscWgKursu);
            dbCommand.AddParameterWithValue("@KwotaKsiegiValue", kwotaKsiegi);
            dbCommand.AddParameterWithValue("@Opis", opis);
            dbCommand.AddParameterWithValue("@WindykacjaDataTermin", _windykacjaDataTermin.Date);
            dbCommand.AddParameterWithValue("@Rozliczana", rozliczana);
            // Non-negative amounts become Naleznosc and negative ones Zobowiazanie. This value is
            // used only by the optional RozrachunkiIdx insert.
            dbCommand.AddParameterWithValue("@TypRozrachunku", (transaction.TransactionAmount >= 0m) ? TypRozrachunku.Naleznosc : TypRozrachunku.Zobowiazanie);
            dbCommand.AddParameterWithValue("@DataRozliczenia", _dataRozliczenia.Date);
            // Wynagrodzenie and Handlowa can never both be 1, because each depends on a different
            // podmiotTyp value.
            dbCommand.AddParameterWithValue("@Wynagrodzenie", (podmiotTyp == PodmiotTyp.Pracownik) ? 1 : 0);
            dbCommand.AddParameterWithValue("@Handlowa", (podmiotTyp == PodmiotTyp.Kontrahent) ? 1 : 0);
            // The pattern takes two uppercase letters followed by 26 digits. For "PL" plus
            // "12345678901234567890123456", this gives Kraj "PL", CS "12", Kierunek "34567890" and
            // Numer "1234567890123456".
            if (Regex.Match(accountNumber, "^[A-Z]{2}\\d{26}$").Success)
            {
                dbCommand.AddParameterWithValue("@RachunekNumerKraj", accountNumber.Substring(0, 2));
                dbCommand.AddParameterWithValue("@RachunekNumerCS", accountNumber.Substring(2, 2));
                dbCommand.AddParameterWithValue("@RachunekNumerKierunek", accountNumber.Substring(4, 8));
                dbCommand.AddParameterWithValue("@RachunekNumerNumer", accountNumber.Substring(12, 16));
            }
            else if (Regex.Match(accountNumber, "^\\d{26}$").Success)
            {
                // A bare 26-digit number uses the same 2/8/16 split with an empty country code.
                dbCommand.AddParameterWithValue("@RachunekNumerKraj", "");
                dbCommand.AddParameterWithValue("@RachunekNumerCS", accountNumber.Substring(0, 2));
                dbCommand.AddParameterWithValue("@RachunekNumerKierunek", accountNumber.Substring(2, 8));
                dbCommand.AddParameterWithValue("@RachunekNumerNumer", accountNumber.Substring(10, 16));
            }
            else
            {
                // Any other form, including one with spaces or lowercase letters, stores empty
                // parts.
                dbCommand.AddParameterWithValue("@RachunekNumerKraj", "");
                dbCommand.AddParameterWithValue("@RachunekNumerCS", "");
                dbCommand.AddParameterWithValue("@RachunekNumerKierunek", "");
                dbCommand.AddParameterWithValue("@RachunekNumerNumer", "");
            }
            // The partner name is cut to 255 characters for DaneKontrahentow, while the
            // OperacjeBankowe row got the full name.
            dbCommand.AddParameterWithValue("@NazwaKontrahenta", (nazwaKontrahenta.Length <= 255) ? nazwaKontrahenta : nazwaKontrahenta.Substring(0, 255));
            // The scalar result is the SELECT @zapisId at the end of the batch, which is the new
            // payment id.
            int zaplataId = Convert.ToInt32(dbCommand.PrepareForMySQL().ExecuteScalar());
            // This runs only when an operation row was inserted above. It links the row to the
            // payment and replaces its provisional status.
            if (operacjaBankowaId.HasValue)
            {
                dbCommand = conn.CreateCommand();
                dbCommand.Transaction = trans;
                dbCommand.CommandType = CommandType.Text;
                dbCommand.CommandText = "\r\nEXECUTE OpenSession;\r\n\r\nUPDATE \r\n    OperacjeBankowe\r\nSET\r\n    Zaplata = @Zaplata,\r\n    Stan = @Stan,\r\n    IdentyfikacjaPodmiotu = @IdentyfikacjaPodmiotu\r\nWHERE\r\n    Id = @Id;\r\n\r\nEXECUTE CloseSession;\r\n\r\n";
                dbCommand.AddParameterWithValue("@Id", operacjaBankowaId);
                dbCommand.AddParameterWithValue("@Zaplata", zaplataId);
                // An identified party marks the operation partly settled with the party assigned
                // to the document. Otherwise the operation keeps the unlinked, unidentified
                // values.
                dbCommand.AddParameterWithValue("@Stan", podmiotId.HasValue ? (int)TransactionStatus.CzesciowoRozliczonaZReadnoscia : (int)TransactionStatus.NiePowiazanaZReadnosciaIZobowiazaniem);
                dbCommand.AddParameterWithValue("@IdentyfikacjaPodmiotu", podmiotId.HasValue ? (int)Identyfikacja.NadanaDokumentowi : (int)Identyfikacja.BrakIdentyfikacji);
                dbCommand.PrepareForMySQL().ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Returns the Dokument id of an open Platnosci settlement for this party that carries the
        /// given document number. An empty or null number returns null without any query. If
        /// several rows match, ExecuteScalar returns the first one, and with no ORDER BY that
        /// choice is not fixed.
        /// </summary>
        private int? GetRozrachunekIdxDoRozliczenia(DbConnection conn, DbTransaction trans, PodmiotTyp podmiotTyp, int podmiotId, decimal kwota, DateTime dataKsiegowania, string nrDokumentu)
        {
            int? result = null;
            if (!string.IsNullOrEmpty(nrDokumentu))
            {
                DbCommand dbCommand = conn.CreateCommand();
                dbCommand.Transaction = trans;
                dbCommand.CommandType = CommandType.Text;
                // NOLOCK reads without taking shared locks, so uncommitted rows from other
                // sessions can match. The filters require nothing settled yet, the remaining
                // amount equal to the absolute amount, and PLN as the only currency.
                dbCommand.CommandText = "\r\nSELECT \r\n    r.Dokument\r\nFROM \r\n    RozrachunkiIdx r\r\nWITH \r\n    (NOLOCK)\r\nINNER JOIN\r\n\tPlatnosci p\r\nWITH \r\n    (NOLOCK)\r\nON\r\n\tr.Dokument = p.Id\r\nWHERE \r\n  (r.Podmiot = @Podmiot) \r\nAND\r\n  (r.PodmiotType = @PodmiotType) \r\nAND \r\n  ((r.Typ = @Typ1) OR (r.Typ = @Typ2))\r\nAND\r\n  (r.DokumentType = @DokumentType)\r\nAND \r\n  (r.Numer = @Numer) \r\nAND\r\n  (r.KwotaRozliczonaValue = @KwotaRozliczonaValue)\r\nAND\r\n  (r.KwotaRozliczonaSymbol = @KwotaRozliczonaSymbol)\r\nAND\r\n  (r.DoRozliczeniaValue = @DoRozliczeniaValue) \r\nAND \r\n  (r.DoRozliczeniaSymbol = @DoRozliczeniaSymbol)\r\nAND\r\n  (r.Zwrot = @Zwrot) \r\nAND\r\n  (r.Data >= @Data) \r\nAND\r\n  (r.Termin >= @Termin)\r\nAND\r\n  (p.Bufor = @Bufor)\r\nAND\r\n  (p.Rozliczana = @Rozliczana)\r\n\r\n";
                dbCommand.AddParameterWithValue("@Typ1", (int)TypRozrachunku.Naleznosc);
                dbCommand.AddParameterWithValue("@Typ2", (int)TypRozrachunku.Zobowiazanie);
                dbCommand.AddParameterWithValue("@DokumentType", "Platnosci");
                dbCommand.AddParameterWithValue("@Podmiot", podmiotId);
                dbCommand.AddParameterWithValue("@PodmiotType", GetPodmiotTypString(podmiotTyp));
                dbCommand.AddParameterWithValue("@Numer", nrDokumentu);
                dbCommand.AddParameterWithValue("@KwotaRozliczonaValue", 0.0m);
                dbCommand.AddParameterWithValue("@KwotaRozliczonaSymbol", "PLN");
                dbCommand.AddParameterWithValue("@DoRozliczeniaValue", Math.Abs(kwota));
                dbCommand.AddParameterWithValue("@DoRozliczeniaSymbol", "PLN");
                // Zwrot follows the sign. For example, kwota -150 searches for a remaining 150
                // with Zwrot 1.
                dbCommand.AddParameterWithValue("@Zwrot", (kwota >= 0m) ? 0 : 1);
                // The date window is measured from today, not from the booking date: only entries
                // dated within the last 90 days qualify. Their due date must also be on or after
                // the booking date.
                dbCommand.AddParameterWithValue("@Data", DateTime.Today.AddDays(-90.0));
                dbCommand.AddParameterWithValue("@Termin", dataKsiegowania.Date);
                dbCommand.AddParameterWithValue("@Bufor", 0);
                dbCommand.AddParameterWithValue("@Rozliczana", 1);
                // No match leaves result null.
                object value = dbCommand.ExecuteScalar();
                if (value != null && value != DBNull.Value)
                {
                    result = Convert.ToInt32(value);
                }
            }
            return result;
        }

        /// <summary>
        /// Uses the same filters without a document number. An id is returned only when exactly one
        /// row matches, so a party with two open entries of the same amount gets null instead of a
        /// guess.
        /// </summary>
        private int? GetRozrachunekIdxDoRozliczenia(DbConnection conn, DbTransaction trans, PodmiotTyp podmiotTyp, int podmiotId, decimal kwota, DateTime dataKsiegowania)
        {
            int? result = null;
            DbCommand dbCommand = conn.CreateCommand();
            dbCommand.Transaction = trans;
            dbCommand.CommandType = CommandType.Text;
            dbCommand.CommandText = "\r\nSELECT \r\n    r.Dokument\r\nFROM \r\n    RozrachunkiIdx r\r\nWITH \r\n    (NOLOCK)\r\nINNER JOIN\r\n\tPlatnosci p\r\nWITH \r\n    (NOLOCK)\r\nON\r\n\tr.Dokument = p.Id\r\nWHERE \r\n  (r.Podmiot = @Podmiot) \r\nAND\r\n  (r.PodmiotType = @PodmiotType) \r\nAND \r\n  ((r.Typ = @Typ1) OR (r.Typ = @Typ2))\r\nAND\r\n  (r.DokumentType = @DokumentType)\r\nAND\r\n  (r.KwotaRozliczonaValue = @KwotaRozliczonaValue)\r\nAND\r\n  (r.KwotaRozliczonaSymbol = @KwotaRozliczonaSymbol)\r\nAND\r\n  (r.DoRozliczeniaValue = @DoRozliczeniaValue) \r\nAND \r\n  (r.DoRozliczeniaSymbol = @DoRozliczeniaSymbol)\r\nAND\r\n  (r.Zwrot = @Zwrot) \r\nAND\r\n  (r.Data >= @Data) \r\nAND\r\n  (r.Termin >= @Termin)\r\nAND\r\n  (p.Bufor = @Bufor)\r\nAND\r\n  (p.Rozliczana = @Rozliczana)\r\n\r\n";
            dbCommand.AddParameterWithValue("@Typ1", (int)TypRozrachunku.Naleznosc);
            dbCommand.AddParameterWithValue("@Typ2", (int)TypRozrachunku.Zobowiazanie);
            dbCommand.AddParameterWithValue("@DokumentType", "Platnosci");
            dbCommand.AddParameterWithValue("@Podmiot", podmiotId);
            dbCommand.AddParameterWithValue("@PodmiotType", GetPodmiotTypString(podmiotTyp));
            dbCommand.AddParameterWithValue("@KwotaRozliczonaValue", 0.0m);
            dbCommand.AddParameterWithValue("@KwotaRozliczonaSymbol", "PLN");
            dbCommand.AddParameterWithValue("@DoRozliczeniaValue", Math.Abs(kwota));
            dbCommand.AddParameterWithValue("@DoRozliczeniaSymbol", "PLN");
            dbCommand.AddParameterWithValue("@Zwrot", (kwota >= 0m) ? 0 : 1);
            dbCommand.AddParameterWithValue("@Data", DateTime.Today.AddDays(-90.0));
            dbCommand.AddParameterWithValue("@Termin", dataKsiegowania.Date);
            dbCommand.AddParameterWithValue("@Bufor", 0);
            dbCommand.AddParameterWithValue("@Rozliczana", 1);
            using (DbDataReader dbDataReader = dbCommand.ExecuteReader())
            {
                while (dbDataReader.Read())
                {
                    // A second row means the match is ambiguous. The result is cleared and reading
                    // stops. Zero rows also leave null.
                    if (result.HasValue)
                    {
                        result = null;
                        break;
                    }
                    result = Convert.ToInt32(dbDataReader["Dokument"]);
                }
            }
            return result;
        }
    }
}
