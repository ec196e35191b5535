/*
 * Inserts one row into CDN.BnkZapisy for a single bank statement transaction and returns the new
 * row's identity. The sign of the amount selects a cash-in or cash-out document definition. The
 * next document number and the next position in the bank report are then read as current maxima
 * plus one. The counterparty is found first through an account mapping, then through a cascade of
 * lookups switched on in settings, and otherwise falls back to _kontrahentNieokreslony. Non-PLN
 * accounts get an exchange rate before the insert, and PLN accounts are then offered for
 * settlement; all queries share the passed connection and transaction, which nothing here commits
 * or rolls back.
 */
using ITransaction;
using ITransaction.Extensions;
using INotify;
using INotify.StatementExportNotify;
using IAccount;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;

namespace dorvaRel
{
    public partial class NotifyOptima : StatementExportNotifyBase, INotify2, INotify4
    {
        // Wstawienie zapisu do tabeli BnkZapisy
        private int? InsertBnkZapisV2013(SqlConnection conn, SqlTransaction trans, int rachId, int rapId,
            string rejestr, DateTime dtWyciagu, ITransaction.ITransaction transaction)
        {
            // Stays null until the INSERT returns an identity, and it is the method's result.
            int? bnkZapId = null;

            string docSymbol = null;
            // A zero amount is not positive, so it takes the KW symbol and class, and later gets
            // direction -1.
            if (transaction.TransactionAmount > 0)
                docSymbol = NotifySettings.SymbolZapisuKP;
            else
                docSymbol = NotifySettings.SymbolZapisuKW;

            // The class and the symbol must agree: both come from the same sign test on
            // TransactionAmount.
            int docDefId = GetDokDefId(conn, trans,
                transaction.TransactionAmount > 0 ? KP_DOK_KLASA : KW_DOK_KLASA
                , docSymbol);
            string docNumerator = "";
            // docSymbol is passed by ref, so the definition lookup may replace it, and
            // DekodujNumerator below uses the replaced value.
            GetDokDefNumerator(conn, trans, docDefId, ref docSymbol, out docNumerator);

            // The decoded numerator string depends on the statement date, the register and the
            // symbol. Numbering below runs separately for each distinct string.
            docNumerator = DekodujNumerator(docNumerator, dtWyciagu, rejestr, docSymbol);

            int docNumber = 0;
            // Each command is bound to trans. SqlClient refuses to run a command on a connection
            // with a pending local transaction unless that transaction is assigned.
            SqlCommand command = conn.CreateCommand();
            command.CommandTimeout = NotifySettings.DatabaseConnectivity.CommandTimeout;
            command.Transaction = trans;
            command.CommandType = CommandType.Text;
            // ISNULL turns an empty match into 0, so the first record under a new numerator gets
            // number 1 after the pre-increment below.
            command.CommandText =
            @"
SELECT
    ISNULL(MAX(BZp_NumerNr), 0)
FROM 
    [CDN].[BnkZapisy]
WHERE 
    (BZp_NumerString=@BZp_NumerString)
";
            command.Parameters.AddWithValue("@BZp_NumerString", docNumerator);

            Object lastDocNumber = command.ExecuteScalar();
            if (lastDocNumber != null && lastDocNumber != System.DBNull.Value)
                docNumber = Convert.ToInt32(lastDocNumber);

            // docLp is the record's position inside bank report rapId. It is computed the same way
            // as the number, but keyed on the report rather than the numerator.
            int docLp = 0;
            command = conn.CreateCommand();
            command.CommandTimeout = NotifySettings.DatabaseConnectivity.CommandTimeout;
            command.Transaction = trans;
            command.CommandType = CommandType.Text;
            command.CommandText =
            @"
SELECT
    ISNULL(MAX(BZp_BRpLP), 0)
FROM 
    [CDN].[BnkZapisy]
WHERE 
    (BZp_BRpID=@BZp_BRpID)
";
            command.Parameters.AddWithValue("@BZp_BRpID", rapId);
            Object lastDocLp = command.ExecuteScalar();
            if (lastDocLp != null && lastDocLp != System.DBNull.Value)
                docLp = Convert.ToInt32(lastDocLp);

            int? defPodmiotId = null;
            PodmiotTyp defPodmiotTyp = PodmiotTyp.Kontrahent;

            // The partner's real account number is preferred. The virtual account number is used
            // only when the real one is null or empty.
            string nrRachunku = transaction.TransactionPartnerAccountNo ?? string.Empty;
            if (string.IsNullOrEmpty(nrRachunku))
                nrRachunku = transaction.TransactionPartnerAccountNoVirtual ?? string.Empty;
            // paymentDetails feeds both the document and order-number lookups and the stored
            // description below.
            string paymentDetails = Helper.GetPaymentDetails(transaction);

            var ignore = false;
            var mappingAction = string.Empty;
            var accountNo = string.Empty;
            var podmiotType = string.Empty;
            // When the mapping matches, the subject is searched under the mapping's accountNo, not
            // under the transaction's account. A podmiotType other than K, P, W, B or U leaves
            // defPodmiotId empty.
            if (GetPodmiotByAccountMapping(transaction, NotifySettings.ContractorAccountMapping, out mappingAction, out accountNo, out podmiotType))
            {
                // An "X" in the mapping's action or account number marks the transaction to skip all
                // later counterparty lookups. A subject found by the mapping is still kept.
                ignore = (mappingAction == "X" || accountNo == "X");

                // An empty podmiotType defaults to a contractor lookup, the same as "K".
                if (string.IsNullOrEmpty(podmiotType) || podmiotType == "K")
                {
                    GetPodmiotIdByAccountNumber(conn, trans, accountNo, PodmiotTyp.Kontrahent, out defPodmiotId);
                    if (defPodmiotId.HasValue)
                        defPodmiotTyp = PodmiotTyp.Kontrahent;
                }
                else if (podmiotType == "P" || podmiotType == "W")
                {
                    GetPodmiotIdByAccountNumber(conn, trans, accountNo, PodmiotTyp.PracownikWspolnik, out defPodmiotId);
                    if (defPodmiotId.HasValue)
                        defPodmiotTyp = PodmiotTyp.PracownikWspolnik;
                }
                else if (podmiotType == "B")
                {
                    GetPodmiotIdByAccountNumber(conn, trans, accountNo, PodmiotTyp.KasaBank, out defPodmiotId);
                    if (defPodmiotId.HasValue)
                        defPodmiotTyp = PodmiotTyp.KasaBank;
                }
                else if (podmiotType == "U")
                {
                    GetPodmiotIdByAccountNumber(conn, trans, accountNo, PodmiotTyp.USiZUS, out defPodmiotId);
                    if (defPodmiotId.HasValue)
                        defPodmiotTyp = PodmiotTyp.USiZUS;
                }
            }

            // Outside the mapping, this is the only path that can find a KasaBank subject.
            if (!ignore)
            {
                // Each later stage runs only if every earlier stage found nothing and its own
                // setting is on. The order is account number, trade document number, order number,
                // personal data, company name, then symbol.
                if (!defPodmiotId.HasValue)
                {
                    // The account-number search tries contractors, then employees or partners,
                    // then tax and social offices. It stops at the first hit.
                    if (this.NotifySettings.IdentifyByAccountNumber)
                    {
                        GetPodmiotIdByAccountNumber(conn, trans, nrRachunku, PodmiotTyp.Kontrahent, out defPodmiotId);
                        if (defPodmiotId.HasValue)
                            defPodmiotTyp = PodmiotTyp.Kontrahent;

                        if (!defPodmiotId.HasValue)
                        {
                            GetPodmiotIdByAccountNumber(conn, trans, nrRachunku, PodmiotTyp.PracownikWspolnik, out defPodmiotId);
                            if (defPodmiotId.HasValue)
                                defPodmiotTyp = PodmiotTyp.PracownikWspolnik;
                        }

                        if (!defPodmiotId.HasValue)
                        {
                            GetPodmiotIdByAccountNumber(conn, trans, nrRachunku, PodmiotTyp.USiZUS, out defPodmiotId);
                            if (defPodmiotId.HasValue)
                                defPodmiotTyp = PodmiotTyp.USiZUS;
                        }
                    }
                }


                if (!defPodmiotId.HasValue)
                {
                    if (NotifySettings.IdentifyByDokumentFinansowy)
                    {
                        string numerPelny = string.Empty, numerObcy = string.Empty;
                        // The true flag distinguishes this identification call from the
                        // settlement-time call made after the insert, which passes false.
                        GetKontrahentIdByNumerDokumentuHandlowego(conn, trans, paymentDetails, transaction, true, out defPodmiotId, out defPodmiotTyp, out numerPelny, out numerObcy);
                    }
                }
                if (!defPodmiotId.HasValue)
                {
                    if (NotifySettings.IdentifyByNumerZamowienia)
                    {
                        string numerPelny = string.Empty, numerObcy = string.Empty;
                        GetKontrahentIdByNumerZamowienia(conn, trans, paymentDetails, Helper.GetPaymentDetails(transaction) ?? string.Empty, true, out defPodmiotId, out defPodmiotTyp, out numerPelny, out numerObcy);
                    }
                }
                if (!defPodmiotId.HasValue)
                {
                    if (NotifySettings.IdentifyByPersonalData)
                    {
                        string nazwiskoPo = string.Empty, nazwiskoPrzed = string.Empty;
                        string imie = string.Empty, kodPocztowy = string.Empty;
                        // The personal-data lookup runs only when the description parses into name
                        // parts and a postal code.
                        if (GetOsobaFizycznaData(transaction.TransactionDescription, out nazwiskoPo, out nazwiskoPrzed, out imie, out kodPocztowy))
                        {
                            // The parts are passed in the order GetKontrahentIdByPersonalData takes them,
                            // which differs from the order in which they were parsed.
                            GetKontrahentIdByPersonalData(conn, trans, imie, nazwiskoPo, nazwiskoPrzed, kodPocztowy, out defPodmiotId, out defPodmiotTyp);
                        }
                    }
                }
                if (!defPodmiotId.HasValue)
                {
                    if (NotifySettings.IdentifyByCompanyName)
                    {
                        // The postal code is taken from the single-line description, and the name
                        // comes from Helper.GetPartnerName.
                        string kod = GetKodPocztowy(Helper.GetSingleLineDescription(transaction));
                        GetKontrahentIdByCompanyName(conn, trans, Helper.GetPartnerName(transaction) ?? string.Empty, kod, out defPodmiotId, out defPodmiotTyp);
                    }
                }
                if (!defPodmiotId.HasValue)
                {
                    if (NotifySettings.IdentifyBySymbol)
                    {
                        // The symbol lookup returns the subject type as an int. It is cast back to
                        // PodmiotTyp only when an id was found, so defPodmiotTyp keeps its earlier
                        // value otherwise.
                        int defPodmiotTypId = (int)(PodmiotTyp.Kontrahent);

                        GetKontrahentIdBySymbol(conn, trans, transaction.TransactionPaymentDetails ?? string.Empty, out defPodmiotId, out defPodmiotTypId);
                        if (defPodmiotId.HasValue == true)
                        {
                            defPodmiotTyp = (PodmiotTyp)(defPodmiotTypId);
                        }
                    }
                }
            }
            // Whatever stage found the subject, its id is passed through
            // VerifyPodmiotIdWithoutNieaktywny together with its type, and the result replaces
            // defPodmiotId.
            if (defPodmiotId.HasValue)
                defPodmiotId = VerifyPodmiotIdWithoutNieaktywny(conn, trans, defPodmiotId.Value, (int)defPodmiotTyp);

            // Both amounts are stored unsigned. The direction is kept separately in BZp_Kierunek.
            decimal kwotaSys = Math.Abs(transaction.TransactionAmount);
            decimal kwota = Math.Abs(transaction.TransactionAmount);
            // The currency comes from the account, not from the transaction, and is upper-cased so
            // the "PLN" comparisons match regardless of case.
            string currency = _a.AccountCurrency.ToUpper();

            // These defaults apply to PLN, where the rate is 1 with multiplier 1, so kwotaSys
            // equals kwota.
            decimal? kursL = 1.0M;
            int kursM = 1;
            int kursNr = _typKursuWalutyNBPSredni;
            string kursyMapping = NotifySettings.TypKursu;
            DateTime transactionDateForKurs = transaction.TransactionBookingDate;
            if (currency != "PLN")
            {
                // With an empty TypKursu the rate stays 0 and the type stays
                // _typKursuWalutyNieokreslony. No conversion happens, so kwotaSys keeps the
                // foreign amount.
                kursL = 0;
                kursNr = _typKursuWalutyNieokreslony;
                if (!string.IsNullOrEmpty(kursyMapping))
                {
                    kursNr = _typKursuWalutyUzytkownika;
                    // With the {NBP-1D} marker, the rate date is the day before the booking date,
                    // passed through GetWorkingDay. That shifted date is also what gets stored in
                    // BZp_DataKur.
                    if (kursyMapping.Contains("{NBP-1D}"))
                    {
                        transactionDateForKurs = transactionDateForKurs.AddDays(-1);
                        transactionDateForKurs = GetWorkingDay(transactionDateForKurs);
                        kursyMapping = kursyMapping.Replace("{NBP-1D}", "{NBP}");
                    }

                    kursL = PobierzKursWaluty(kursNr, currency, transactionDateForKurs, out kursM);
                    // A missing rate aborts the whole record with the currency, date and
                    // configuration database in the message, so nothing is inserted.
                    if (!kursL.HasValue)
                        throw new Exception("Optima ERP: Brak definicji kursu waluty " + currency + " na dzień " + transactionDateForKurs.Date.ToString("dd-MM-yyyy") + " w bazie konfiguracyjnej '" + NotifySettings.DatabaseConnectivity.ConfigDatabase + @"'.");
                    // For example, 100.00 at a rate of 4.3215 gives 432.15. The rate is divided
                    // by kursM here.
                    kwotaSys = kwota * kursL.Value / kursM;
                }
            }

            // This name comes from the GetPartnerName extension on the transaction. It is stored
            // in BZp_Nazwa1, cut to its first 50 characters.
            string name = transaction.GetPartnerName() ?? "";

            command = conn.CreateCommand();
            command.CommandTimeout = NotifySettings.DatabaseConnectivity.CommandTimeout;
            command.Transaction = trans;
            command.CommandType = CommandType.Text;
            command.CommandText =
@"

INSERT INTO [CDN].[BnkZapisy]
           (
            [BZp_RelTyp]
           ,[BZp_RelID]
           ,[BZp_BRpID]
           ,[BZp_BRpLP]
           ,[BZp_BRaID]
           ,[BZp_Typ]
           ,[BZp_KKrID]
           ,[BZp_KartaNr]
           ,[BZp_KartaDW]
           ,[BZp_DDfID]
           ,[BZp_NumerNr]
           ,[BZp_NumerString]
           ,[BZp_NumerObcy]
           ,[BZp_PodmiotTyp]
           ,[BZp_PodmiotID]
           ,[BZp_PodmiotRachunekLp]
           ,[BZp_BNaID]
           ,[BZp_RachunekNr]
           ,[BZp_IBAN]
           ,[BZp_Nazwa1]
           ,[BZp_Nazwa2]
           ,[BZp_Nazwa3]
           ,[BZp_Kraj]
           ,[BZp_Wojewodztwo]
           ,[BZp_Powiat]
           ,[BZp_Gmina]
           ,[BZp_Ulica]
           ,[BZp_NrDomu]
           ,[BZp_NrLokalu]
           ,[BZp_Miasto]
           ,[BZp_KodPocztowy]
           ,[BZp_Poczta]
           ,[BZp_Adres2]
           ,[BZp_KatID]
           ,[BZp_DataDok]
           ,[BZp_KwotaSys]
           ,[BZp_KwotaRozSys]
           ,[BZp_KwotaRozSysMW]
           ,[BZp_DataRoz]
           ,[BZp_DataRozMW]
           ,[BZp_Kwota]
           ,[BZp_KwotaRoz]
           ,[BZp_KwotaRozMW]
           ,[BZp_Waluta]
           ,[BZp_WalutaDok]
           ,[BZp_KursNumer]
           ,[BZp_KursL]
           ,[BZp_KursM]
           ,[BZp_Kierunek]
           ,[BZp_Rozliczono]
           ,[BZp_RozliczonoMW]
           ,[BZp_Rozliczono2]
           ,[BZp_Rozliczono2MW]
           ,[BZp_DataKur]
           ,[BZp_Opis]
           ,[BZp_ZapisAutomatyczny]
           
           ,[BZp_AutoOffLine]
           ,[BZp_KontoPrzeciwstawne]
           ,[BZp_MagazynWalut]
           ,[BZp_WgKursuMW]
           ,[BZp_Wynagrodzenie]
           ,[BZp_KolumnaKPR]
           ,[BZp_KPRID]
           ,[BZp_TS_Export]
           ,[BZp_ImportAppId]
           ,[BZp_ImportRowId]
           ,[BZp_CDC]
           ,[BZp_CDCOpis]
           ,[BZp_OpeZalId]
           ,[BZp_StaZalId]
           ,[BZp_TS_Zal]
           ,[BZp_OpeModId]
           ,[BZp_StaModId]
           ,[BZp_TS_Mod]
)
     VALUES
           (
            0
           ,0
           ,@BZp_BRpID
           ,@BZp_BRpLP
           ,@BZp_BRaID
           ,2
           ,NULL
           ,''
           ,NULL
           ,@BZp_DDfID
           ,@BZp_NumerNr
           ,@BZp_NumerString
           ,''
           ,@BZp_PodmiotTyp
           ,@BZp_PodmiotID
           ,0
           ,@BZp_BNaID
           ,@BZp_RachunekNr
           ,@BZp_IBAN
           ,@BZp_Nazwa1
           ,''
           ,''
           ,''
           ,''
           ,''
           ,''
           ,''
           ,''
           ,''
           ,''
           ,''
           ,''
           ,''
           ,NULL
           ,@BZp_DataDok
           ,@BZp_KwotaSys
           ,0
           ,0
           ,NULL
           ,NULL
           ,@BZp_Kwota
           ,0
           ,0
           ,@BZp_Waluta
           ,@BZp_WalutaDok
           ,@BZp_KursNumer
           ,@BZp_KursL
           ,@BZp_KursM
           ,@BZp_Kierunek
           ,@BZp_Rozliczono
           ,0
           ,@BZp_Rozliczono2
           ,0
           ,@BZp_DataKur
           ,@BZp_Opis
           ,0
           
           ,0
           ,''
           ,0
           ,0
           ,0
           ,0
           ,NULL
           ,NULL
           ,''
           ,@BZp_ImportRowId
           ,0
           ,NULL
           ,1
           ,1
           ,@BZp_TS_Zal
           ,1
           ,1
           ,@BZp_TS_Mod

)

SELECT CAST(SCOPE_IDENTITY() AS INT);

";
            command.Parameters.AddWithValue("@BZp_BRpID", rapId);
            // The pre-increment turns the read maxima into the next free values. For example, a
            // report whose highest position is 7 gets position 8.
            command.Parameters.AddWithValue("@BZp_BRpLP", ++docLp);
            command.Parameters.AddWithValue("@BZp_BRaID", rachId);
            command.Parameters.AddWithValue("@BZp_DDfID", docDefId);
            // If the highest number stored under this numerator is 17, the new record becomes
            // number 18.
            command.Parameters.AddWithValue("@BZp_NumerNr", ++docNumber);
            command.Parameters.AddWithValue("@BZp_NumerString", docNumerator);
            // Without a subject, the record is stored as a contractor with id
            // _kontrahentNieokreslony.
            command.Parameters.AddWithValue("@BZp_PodmiotTyp", !defPodmiotId.HasValue ? PodmiotTyp.Kontrahent : defPodmiotTyp);
            command.Parameters.AddWithValue("@BZp_PodmiotID", defPodmiotId ?? _kontrahentNieokreslony);
            command.Parameters.AddWithValue("@BZp_BNaID", DBNull.Value);
            command.Parameters.AddWithValue("@BZp_RachunekNr", nrRachunku);
            // The flag is 1 only when IsValidIBANPL accepts the stored account number.
            command.Parameters.AddWithValue("@BZp_IBAN", IsValidIBANPL(nrRachunku) ? 1 : 0);
            command.Parameters.AddWithValue("@BZp_Nazwa1", name.Length > 50 ? name.Substring(0, 50) : name);
            // The statement date is used only when ImportOnTransactionDate is off and
            // BankStatementType is 0. In every other case the booking date is used.
            if (NotifySettings.ImportOnTransactionDate == false && this.NotifySettings.BankStatementType == 0)
                command.Parameters.AddWithValue("@BZp_DataDok", dtWyciagu.Date);
            else
                command.Parameters.AddWithValue("@BZp_DataDok", transaction.TransactionBookingDate);
            // The system amount is rounded to 2 places with midpoints away from zero. For example,
            // 123.45 at a rate of 4.3215 gives 533.489175, which is stored as 533.49.
            command.Parameters.AddWithValue("@BZp_KwotaSys", Math.Round(kwotaSys, 2, MidpointRounding.AwayFromZero));
            command.Parameters.AddWithValue("@BZp_Kwota", kwota);
            // For PLN both currency columns are written as empty strings rather than "PLN".
            command.Parameters.AddWithValue("@BZp_Waluta", currency == "PLN" ? string.Empty : currency);
            command.Parameters.AddWithValue("@BZp_WalutaDok", currency == "PLN" ? string.Empty : currency);
            command.Parameters.AddWithValue("@BZp_KursNumer", kursNr);
            command.Parameters.AddWithValue("@BZp_KursL", kursL.Value);
            command.Parameters.AddWithValue("@BZp_KursM", kursM);
            command.Parameters.AddWithValue("@BZp_DataKur", transactionDateForKurs);
            command.Parameters.AddWithValue("@BZp_Kierunek", transaction.TransactionAmount > 0 ? 1 : -1);
            // When UstawStatusPlatnosciNaNiePodlega is set, both settlement flags are written as
            // 0; otherwise both are 1.
            command.Parameters.AddWithValue("@BZp_Rozliczono", NotifySettings.UstawStatusPlatnosciNaNiePodlega ? 0 : 1);
            command.Parameters.AddWithValue("@BZp_Rozliczono2", NotifySettings.UstawStatusPlatnosciNaNiePodlega ? 0 : 1);

            // With ImportOnlyPaymentDetails, the payment details are used and the description
            // serves only as a fallback when they are empty. Without it, the description is always
            // used.
            string opis = paymentDetails ?? string.Empty;
            if (NotifySettings.ImportOnlyPaymentDetails)
            {
                if (string.IsNullOrEmpty(opis))
                    opis = transaction.TransactionDescription ?? string.Empty;
            }
            else
            {
                opis = transaction.TransactionDescription ?? string.Empty;
            }
            // Only CRLF pairs become spaces; a lone LF stays in the text.
            opis = opis.Replace("\r\n", " ").Trim();
            // Size -1 maps the parameter to nvarchar(max). The value itself is cut to its first
            // 1024 characters.
            command.Parameters.Add("@BZp_Opis", SqlDbType.NVarChar, -1).Value = opis.Length > 1024 ? opis.Substring(0, 1024) : opis;

            // A fresh upper-case GUID string is written for each inserted row.
            command.Parameters.AddWithValue("@BZp_ImportRowId", Guid.NewGuid().ToString().ToUpper());
            // One timestamp serves as both the creation time and the modification time, so the two
            // columns are equal.
            var dt = DateTime.Now;
            command.Parameters.AddWithValue("@BZp_TS_Zal", dt);
            command.Parameters.AddWithValue("@BZp_TS_Mod", dt);
            try
            {
                // The batch ends with SELECT CAST(SCOPE_IDENTITY() AS INT), so the scalar is the
                // new row's id. The as-cast yields null if the result is not an int.
                bnkZapId = command.ExecuteScalar() as int?;
            }
            catch (SqlException sqlEx)
            {
                // The SQL error is rethrown with the transaction's description, partner name,
                // account number and stored description appended.
                throw new Exception("Optima ERP: Błąd eksportu operacji:\r\n" +
                    sqlEx.Message + "\r\n\r\n" + transaction.TransactionDescription + "\r\n" +
                    "Nazwa:" + name + "\r\nNumer:" + nrRachunku + "\r\nTytułem:" + opis);
            }
            // Settlement is attempted only for PLN accounts, so foreign-currency records are
            // inserted unsettled.
            if (_a.AccountCurrency.ToUpper() == "PLN")
            {
                bool rozliczono = false;
                if (this.NotifySettings.RozliczajByDokumentFinansowy && !rozliczono)
                {
                    string numerPelny = string.Empty;
                    string numerObcy = string.Empty;
                    // This second lookup runs with false instead of true. When it finds a subject,
                    // it replaces the one verified earlier; otherwise the by-amount settlement
                    // below keeps that one.
                    int? dokPodmiotId;
                    PodmiotTyp dokPodmiotTyp;
                    GetKontrahentIdByNumerDokumentuHandlowego(conn, trans, paymentDetails, transaction, false, out dokPodmiotId, out dokPodmiotTyp, out numerPelny, out numerObcy);
                    if (dokPodmiotId.HasValue)
                    {
                        defPodmiotId = dokPodmiotId;
                        defPodmiotTyp = dokPodmiotTyp;
                        // Receipts settle against the full number (numerPelny) and payments against the
                        // foreign number. A zero amount settles nothing here.
                        if ((transaction.TransactionAmount > 0) && !string.IsNullOrEmpty(numerPelny))
                            rozliczono = RozliczDokumentByDokumentFinansowy(conn, trans, bnkZapId.Value, transaction, defPodmiotId.Value, defPodmiotTyp, numerPelny);
                        else if (transaction.TransactionAmount < 0 && !string.IsNullOrEmpty(numerObcy))
                            rozliczono = RozliczDokumentByDokumentFinansowy(conn, trans, bnkZapId.Value, transaction, defPodmiotId.Value, defPodmiotTyp, numerObcy);
                    }
                }

                // Settlement by amount runs only when document settlement did not succeed and some
                // subject is known, either the verified one or the one found by the document
                // lookup.
                if (this.NotifySettings.RozliczajByKwota && !rozliczono && defPodmiotId.HasValue)
                {
                    rozliczono = RozliczDokumentByKwota(conn, trans, bnkZapId.Value, transaction, defPodmiotId.Value, defPodmiotTyp);
                }
            }
            // The returned id is the inserted row's id, whether or not either settlement
            // succeeded.
            return bnkZapId;
        }
    }
}
