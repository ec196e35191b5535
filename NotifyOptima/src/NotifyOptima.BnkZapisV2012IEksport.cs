/*
 * Exports queued bank transactions as rows of [CDN].[BnkZapisy], numbering each row, identifying
 * its counterparty, converting its amount and optionally settling it against documents.
 * PerformSendNotifyImplementation first reads the workstation, the operator and the rate-type ids
 * into fields. It then resolves the fallback counterparty and the company account. After that it
 * drains the queue, giving each transaction its own SqlTransaction. InsertBnkZapisV2012 reads
 * those fields (_typKursuWaluty*, _kontrahentNieokreslony) and _a, so the setup phase must finish
 * before any insert. A transaction leaves the queue only after its commit or after the init script
 * rejects it.
 */
using System;
using System.CodeDom;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using ITransaction.Extensions;
using System.Windows.Forms;

namespace dorvaRel
{
    public partial class NotifyOptima : INotify.StatementExportNotify.StatementExportNotifyBase, INotify.INotify4
    {
        #region Definicje

        enum DokDef
        {
            KW = 4,
            KP = 5,
        }

        /// <summary>
        /// Counterparty kinds searched by the lookups. The chosen value is written to
        /// BZp_PodmiotTyp and passed as an int to VerifyPodmiotIdWithoutNieaktywny. Kontrahent is
        /// also the type written when no counterparty was identified.
        /// </summary>
        enum PodmiotTyp
        {
            Kontrahent = 1,
            KasaBank = 2,
            PracownikWspolnik = 3,
            USiZUS = 5
        }

        enum TypDokumentu
        {
            IN = 100,
            FZ = 301,
            FS = 302,
            PW = 303,
            RW = 304,
            PA = 305,
            RO = 308,
            ZD = 309,
            BO = 310,
            AI = 311,
            MM = 312,
            PKA = 313,
            WKA = 314,
            PWP = 317,
            RWS = 318,
            FPF = 320,
            FWZ = 321,
            FWS = 322,
            TF = 345,
            FRR = 350,
            CRM = 700,
            SRW = 900
        }

        enum RodzajOperacji
        {
            Gotowka = 1,
            Przelew = 2,
            Karta = 3,
            Pobranie = 4
        }

        #endregion Definicje

        #region Eksport

        /// <summary>
        /// Inserts one bank record inside the caller's SqlTransaction and returns the new identity
        /// from SCOPE_IDENTITY, or null when the scalar is not an int. rachId is the company
        /// account and rapId the report the record is appended to. rejestr and dtWyciagu feed the
        /// number template. The order is: number, identify, convert, insert, then settle.
        /// Settlement needs the id of the row just inserted.
        /// </summary>
        private int? InsertBnkZapisV2012(SqlConnection conn, SqlTransaction trans, int rachId, int rapId, string rejestr, DateTime dtWyciagu, ITransaction.ITransaction transaction)
        {
            #region Podmioty
            int? ret = null;

            string symbolZapisu = null;
            // A positive amount selects the KP symbol and document class. Zero and negative
            // amounts take the KW path, which matches BZp_Kierunek below (-1 for anything not
            // positive).
            if (transaction.TransactionAmount > 0)
                symbolZapisu = NotifySettings.SymbolZapisuKP;
            else
                symbolZapisu = NotifySettings.SymbolZapisuKW;
            int ddfid = GetDokDefId(conn, trans, transaction.TransactionAmount > 0 ? KP_DOK_KLASA : KW_DOK_KLASA, symbolZapisu);
            string numerString = "";

            // The numerator call may rewrite symbolZapisu through ref and returns the raw
            // template. DekodujNumerator then fills in the template from the statement date, the
            // register name and the symbol. The decoded string becomes the key for the next-number
            // query.
            GetDokDefNumerator(conn, trans, ddfid, ref symbolZapisu, out numerString);
            numerString = DekodujNumerator(numerString, dtWyciagu, rejestr, symbolZapisu);

            int numerNr = 0;
            SqlCommand cmd = conn.CreateCommand();
            cmd.CommandTimeout = NotifySettings.DatabaseConnectivity.CommandTimeout;
            cmd.Transaction = trans;
            cmd.CommandType = CommandType.Text;
            // The next document number is the highest BZp_NumerNr stored under the same decoded
            // number string, plus one (added at the insert). If rows with this string hold 1..7,
            // the new row gets 8. If none exist, ISNULL gives 0 and the row gets 1.
            cmd.CommandText =
@"
SELECT
    ISNULL(MAX(BZp_NumerNr), 0)
FROM 
    [CDN].[BnkZapisy]
WHERE 
    (BZp_NumerString=@BZp_NumerString)
";
            cmd.Parameters.AddWithValue("@BZp_NumerString", numerString);
            var r = cmd.ExecuteScalar();
            if (r != null && r != DBNull.Value)
                numerNr = Convert.ToInt32(r);

            int brpLp = 0;
            cmd = conn.CreateCommand();
            cmd.CommandTimeout = NotifySettings.DatabaseConnectivity.CommandTimeout;
            cmd.Transaction = trans;
            cmd.CommandType = CommandType.Text;
            // Position within the report is numbered separately from the document number: the
            // highest BZp_BRpLP for this rapId plus one. A report holding positions 1..3 gives the
            // new record position 4.
            cmd.CommandText =
@"
SELECT
    ISNULL(MAX(BZp_BRpLP), 0)
FROM 
    [CDN].[BnkZapisy]
WHERE 
    (BZp_BRpID=@BZp_BRpID)
";
            cmd.Parameters.AddWithValue("@BZp_BRpID", rapId);
            r = cmd.ExecuteScalar();
            if (r != null && r != DBNull.Value)
                brpLp = Convert.ToInt32(r);

            int? podmiotID = null;
            PodmiotTyp podmiotTyp = PodmiotTyp.Kontrahent;
            object bnaID = DBNull.Value;

            #region Identyfikacja po numerze rachunku

            // The partner's real account number is preferred, then the virtual one. Null becomes
            // an empty string, so the lookups, BZp_RachunekNr and IsValidIBANPL always receive a
            // string.
            string rach = transaction.TransactionPartnerAccountNo;
            if (string.IsNullOrEmpty(rach)) rach = transaction.TransactionPartnerAccountNoVirtual;
            if (string.IsNullOrEmpty(rach)) rach = "";

            string paymentDetails = transaction.GetPaymentDetails();

            // Sprawdz mapowanie dedykowane za pomocą pluginu im-export
            bool accountMapping = false;
            string mappingAction = "";
            string mappedAccountNumber = "";
            string accountMappingEntity = "";
            // The account mapping is checked before any IdentifyBy setting. Its entity code picks
            // the kind to search with the mapped number: empty or K for Kontrahent, P or W for
            // PracownikWspolnik, B for KasaBank, U for USiZUS. Any other code leaves podmiotID
            // null.
            if (GetPodmiotByAccountMapping(transaction, NotifySettings.ContractorAccountMapping, out mappingAction, out mappedAccountNumber, out accountMappingEntity))
            {
                // An "X" returned as the mapping's action or account number means the mapping decides the
                // counterparty. Every other identification method is skipped, even when no
                // counterparty was found for the mapped account.
                accountMapping = (mappingAction == "X" || mappedAccountNumber == "X");

                if (string.IsNullOrEmpty(accountMappingEntity) || accountMappingEntity == "K")
                {
                    GetPodmiotIdByAccountNumber(conn, trans, mappedAccountNumber, PodmiotTyp.Kontrahent, out podmiotID);
                    if (podmiotID.HasValue)
                        podmiotTyp = PodmiotTyp.Kontrahent;
                }
                else if (accountMappingEntity == "P" || accountMappingEntity == "W")
                {
                    GetPodmiotIdByAccountNumber(conn, trans, mappedAccountNumber, PodmiotTyp.PracownikWspolnik, out podmiotID);
                    if (podmiotID.HasValue)
                        podmiotTyp = PodmiotTyp.PracownikWspolnik;
                }
                else if (accountMappingEntity == "B")
                {
                    GetPodmiotIdByAccountNumber(conn, trans, mappedAccountNumber, PodmiotTyp.KasaBank, out podmiotID);
                    if (podmiotID.HasValue)
                        podmiotTyp = PodmiotTyp.KasaBank;
                }
                else if (accountMappingEntity == "U")
                {
                    GetPodmiotIdByAccountNumber(conn, trans, mappedAccountNumber, PodmiotTyp.USiZUS, out podmiotID);
                    if (podmiotID.HasValue)
                        podmiotTyp = PodmiotTyp.USiZUS;
                }
            }

            // Without an overriding mapping, each enabled method below runs only while podmiotID
            // is still null, so their order is the priority. A hit from a mapping without X is
            // kept, because every step is skipped once podmiotID has a value.
            if (!accountMapping)
            {
                if (!podmiotID.HasValue && NotifySettings.IdentifyByAccountNumber)
                {
                    // Account-number identification tries Kontrahent, then PracownikWspolnik, then
                    // USiZUS. KasaBank is not searched in this chain.
                    GetPodmiotIdByAccountNumber(conn, trans, rach, PodmiotTyp.Kontrahent, out podmiotID);
                    if (podmiotID.HasValue)
                        podmiotTyp = PodmiotTyp.Kontrahent;
                    else
                    {
                        GetPodmiotIdByAccountNumber(conn, trans, rach, PodmiotTyp.PracownikWspolnik, out podmiotID);
                        if (podmiotID.HasValue)
                            podmiotTyp = PodmiotTyp.PracownikWspolnik;
                        else
                        {
                            GetPodmiotIdByAccountNumber(conn, trans, rach, PodmiotTyp.USiZUS, out podmiotID);
                            if (podmiotID.HasValue)
                                podmiotTyp = PodmiotTyp.USiZUS;
                        }
                    }
                }
                if (!podmiotID.HasValue && NotifySettings.IdentifyByDokumentFinansowy)
                {
                    string numerPelny = "";
                    string numerObcy = "";
                    // Called with true here and with false again in the settlement stage. The
                    // document numbers it returns are discarded at this point. Its out parameter
                    // overwrites podmiotTyp even on a miss, but podmiotTyp is only read below
                    // while podmiotID has a value.
                    GetKontrahentIdByNumerDokumentuHandlowego(conn, trans, paymentDetails, transaction, true, out podmiotID, out podmiotTyp, out numerPelny, out numerObcy);
                }
                if (!podmiotID.HasValue && NotifySettings.IdentifyByNumerZamowienia)
                {
                    string numerPelny = "";
                    string numerObcy = "";
                    // The payment details are passed twice, the second time with null replaced by
                    // an empty string.
                    GetKontrahentIdByNumerZamowienia(conn, trans, paymentDetails, transaction.GetPaymentDetails()??"", true, out podmiotID, out podmiotTyp, out numerPelny, out numerObcy);
                }
                if (!podmiotID.HasValue && NotifySettings.IdentifyByPersonalData)
                {
                    string nazwiskoPo = "";
                    string nazwiskoPrzed = "";
                    string imie = "";
                    string kodPocztowy = "";
                    // Surname, first name and postal code are parsed from the free-text
                    // description, and the database lookup runs only when that parse succeeds.
                    if (GetOsobaFizycznaData(transaction.TransactionDescription, out nazwiskoPo, out nazwiskoPrzed, out imie, out kodPocztowy))
                    {
                        GetKontrahentIdByPersonalData(conn, trans, imie, nazwiskoPo, nazwiskoPrzed, kodPocztowy, out podmiotID, out podmiotTyp);
                    }
                }
                if (!podmiotID.HasValue && NotifySettings.IdentifyByCompanyName)
                {
                    // The postal code comes from the single-line description and is paired with
                    // the partner name for the company-name match.
                    var kodPocztowy = GetKodPocztowy(ITransaction.Extensions.Helper.GetSingleLineDescription(transaction));
                    GetKontrahentIdByCompanyName(conn, trans, ITransaction.Extensions.Helper.GetPartnerName(transaction) ?? "", kodPocztowy, out podmiotID, out podmiotTyp);
                }
                if (!podmiotID.HasValue && NotifySettings.IdentifyBySymbol)
                {
                    // The symbol lookup reports the type as an int through ptyp, which is cast
                    // back to the enum only on a hit. This step searches the raw
                    // TransactionPaymentDetails rather than the GetPaymentDetails() result used by
                    // the earlier steps.
                    int ptyp = (int)PodmiotTyp.Kontrahent;
                    // Po symbolu
                    GetKontrahentIdBySymbol(conn, trans, transaction.TransactionPaymentDetails ?? "", out podmiotID, out ptyp);
                    if (podmiotID.HasValue)
                        podmiotTyp = (PodmiotTyp)ptyp;
                }
            }


            #endregion

            // The id found by any method is passed with its type to
            // VerifyPodmiotIdWithoutNieaktywny, and its result replaces podmiotID. A null result
            // therefore sends the record to the fallback counterparty at the insert.
            if (podmiotID.HasValue)
                podmiotID = VerifyPodmiotIdWithoutNieaktywny(conn, trans, podmiotID.Value, (int)podmiotTyp);

            #endregion

            #region Kurs

            // Both amounts start as the absolute value, and the direction is stored separately in
            // BZp_Kierunek. For a PLN account no rate is fetched, so the rate stays 1 with
            // multiplier 1 and the NBP average type id.
            decimal TransactionAmountConvered = Math.Abs(transaction.TransactionAmount);
            decimal transactionAmount = Math.Abs(transaction.TransactionAmount);
            // The upper-cased account currency decides whether conversion happens. PLN is written
            // as an empty string in both currency columns.
            string waluta = _a.AccountCurrency.ToUpper();
            decimal? kurs = 1.0M;
            int kursM = 1;
            int typKursu = _typKursuWalutyNBPSredni;
            string nazwaKursu = NotifySettings.TypKursu;

            DateTime dataKursu = transaction.TransactionBookingDate;

            if (waluta != "PLN")
            {
                // For a foreign currency the rate starts at 0 and the type at the <NIE> id. With
                // no TypKursu configured, the row is stored with rate 0 and KwotaSys equal to the
                // original amount.
                kurs = 0.0M;

                typKursu = _typKursuWalutyNieokreslony;
                if (!string.IsNullOrEmpty(nazwaKursu))
                {
                    typKursu = _typKursuWalutyUzytkownika;
                    // {NBP-1D} takes the rate for the day before the booking date, adjusted by
                    // GetWorkingDay. A booking on the 10th looks up the 9th, or the day
                    // GetWorkingDay picks from it. The adjusted date is also stored as
                    // BZp_DataKur.
                    if (nazwaKursu.Contains("{NBP-1D}"))
                    {
                        dataKursu = dataKursu.AddDays(-1);
                        dataKursu = GetWorkingDay(dataKursu);
                        nazwaKursu = nazwaKursu.Replace("{NBP-1D}", "{NBP}");
                    }
                    // PobierzKursWaluty returns the rate and its multiplier through kursM. A
                    // missing rate throws, and the caller then rolls back this transaction's work.
                    kurs = PobierzKursWaluty(typKursu, waluta, dataKursu, out kursM);
                    if (!kurs.HasValue)
                    {
                        throw new Exception("Optima ERP: Brak definicji kursu waluty " + waluta + " na dzień " + dataKursu.Date.ToString("dd-MM-yyyy") + " w bazie konfiguracyjnej '" + NotifySettings.DatabaseConnectivity.ConfigDatabase + "'.");
                    }
                    // The system amount is the absolute amount times the rate over its multiplier
                    // kursM, for example 100.00 EUR × 4.3125 / 1 = 431.25 PLN. The original-currency
                    // amount is stored unchanged as BZp_Kwota.
                    TransactionAmountConvered = transactionAmount * kurs.Value / kursM;
                }
            }

            #endregion

            #region Kontrahent

            string podmiotNazwa = ITransaction.Extensions.Helper.GetPartnerName(transaction) ?? "";

            cmd = conn.CreateCommand();
            cmd.CommandTimeout = NotifySettings.DatabaseConnectivity.CommandTimeout;
            cmd.Transaction = trans;
            cmd.CommandType = CommandType.Text;
            // Address, card and most settlement columns are filled with constants (empty strings,
            // 0 or NULL). BZp_Typ is fixed at 2 and the four operator and station columns at 1.
            // The trailing SELECT returns the identity produced by this INSERT in the same scope.
            cmd.CommandText =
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


           ,[BZp_TS_Export]
           ,[BZp_ImportAppId]
           ,[BZp_ImportRowId]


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


           ,NULL
           ,''
           ,@BZp_ImportRowId


           ,1
           ,1
           ,@BZp_TS_Zal
           ,1
           ,1
           ,@BZp_TS_Mod

)

SELECT CAST(SCOPE_IDENTITY() AS INT);

";
            cmd.Parameters.AddWithValue("@BZp_BRpID", rapId);
            // Both counters are incremented only here, turning the MAX values read earlier into
            // the next free numbers.
            cmd.Parameters.AddWithValue("@BZp_BRpLP", ++brpLp);
            cmd.Parameters.AddWithValue("@BZp_BRaID", rachId);
            cmd.Parameters.AddWithValue("@BZp_DDfID", ddfid);
            cmd.Parameters.AddWithValue("@BZp_NumerNr", ++numerNr);
            cmd.Parameters.AddWithValue("@BZp_NumerString", numerString);
            // Without an identified counterparty, the row is typed Kontrahent and points at
            // _kontrahentNieokreslony, which was resolved from KodKontrahentaTechnicznego during
            // setup.
            cmd.Parameters.AddWithValue("@BZp_PodmiotTyp", podmiotID.HasValue ? podmiotTyp : PodmiotTyp.Kontrahent);
            cmd.Parameters.AddWithValue("@BZp_PodmiotID", podmiotID ?? _kontrahentNieokreslony);
            cmd.Parameters.AddWithValue("@BZp_BNaID", bnaID ?? DBNull.Value);
            cmd.Parameters.AddWithValue("@BZp_RachunekNr", rach);
            // BZp_IBAN is a 1/0 flag computed by IsValidIBANPL from the stored account number.
            cmd.Parameters.AddWithValue("@BZp_IBAN", IsValidIBANPL(rach) ? 1 : 0);
            cmd.Parameters.AddWithValue("@BZp_Nazwa1", podmiotNazwa.Length <= 50 ? podmiotNazwa : podmiotNazwa.Substring(0, 50));

            // The statement date becomes the document date only for BankStatementType 0 without
            // ImportOnTransactionDate. Every other combination uses the booking date, which is not
            // truncated with .Date.
            if ((!NotifySettings.ImportOnTransactionDate)
                && (NotifySettings.BankStatementType == 0))
            {
                cmd.Parameters.AddWithValue("@BZp_DataDok", dtWyciagu.Date);
            }
            else
            {
                cmd.Parameters.AddWithValue("@BZp_DataDok", transaction.TransactionBookingDate);
            }
            // KwotaSys is rounded half away from zero to two places, so 12.345 becomes 12.35.
            // BZp_Kwota keeps the unrounded original amount.
            cmd.Parameters.AddWithValue("@BZp_KwotaSys", Math.Round(TransactionAmountConvered, 2, MidpointRounding.AwayFromZero));
            cmd.Parameters.AddWithValue("@BZp_Kwota", transactionAmount);
            cmd.Parameters.AddWithValue("@BZp_Waluta", waluta == "PLN" ? "" : waluta);
            cmd.Parameters.AddWithValue("@BZp_WalutaDok", waluta == "PLN" ? "" : waluta);
            cmd.Parameters.AddWithValue("@BZp_KursNumer", typKursu);
            // kurs has a value here. It starts at 1, is 0 for a foreign currency without a rate
            // type, and a null rate lookup has already thrown.
            cmd.Parameters.AddWithValue("@BZp_KursL", kurs.Value);
            cmd.Parameters.AddWithValue("@BZp_KursM", kursM);
            cmd.Parameters.AddWithValue("@BZp_DataKur", dataKursu);
            cmd.Parameters.AddWithValue("@BZp_Kierunek", transaction.TransactionAmount > 0 ? 1 : -1);
            // UstawStatusPlatnosciNaNiePodlega writes 0 into both BZp_Rozliczono and
            // BZp_Rozliczono2, otherwise both get 1.
            cmd.Parameters.AddWithValue("@BZp_Rozliczono", NotifySettings.UstawStatusPlatnosciNaNiePodlega ? 0 : 1);
            cmd.Parameters.AddWithValue("@BZp_Rozliczono2", NotifySettings.UstawStatusPlatnosciNaNiePodlega ? 0 : 1);

            // With ImportOnlyPaymentDetails the description is the payment details, falling back
            // to the transaction description when those are empty. Otherwise it is always the
            // transaction description.
            string opis = paymentDetails ?? "";
            if (NotifySettings.ImportOnlyPaymentDetails)
            {
                if (string.IsNullOrEmpty(opis))
                {
                    opis = transaction.TransactionDescription ?? "";
                }
            }
            else
            {
                opis = transaction.TransactionDescription ?? "";
            }

            // Only CRLF pairs become spaces, so lone CR or LF characters stay. The trimmed text is
            // cut to 1024 characters and sent through an explicit nvarchar(max) parameter.
            opis = opis.Replace("\r\n", " ").Trim();

            cmd.Parameters.Add("@BZp_Opis", SqlDbType.NVarChar, -1).Value = opis.Length > 1024 ? opis.Substring(0, 1024) : opis;
            // Each record gets a fresh upper-case GUID as its import row id. The creation and
            // modification timestamps share one DateTime.Now value.
            cmd.Parameters.AddWithValue("@BZp_ImportRowId", Guid.NewGuid().ToString().ToUpper());

            DateTime dt = DateTime.Now;
            cmd.Parameters.AddWithValue("@BZp_TS_Zal", dt);
            cmd.Parameters.AddWithValue("@BZp_TS_Mod", dt);

            // A SqlException is rethrown as a plain Exception carrying the description, name,
            // account and title of the failing operation, and the caller still rolls back. Other
            // exceptions pass through unchanged.
            try
            {
                ret = cmd.ExecuteScalar() as int?;
            }
            catch (SqlException se)
            {
                throw new Exception("Optima ERP: Błąd eksportu operacji:\r\n" + se.Message + "\r\n\r\n" + transaction.TransactionDescription + "\r\nNazwa:" + podmiotNazwa + "\r\nNumer:" + rach + "\r\nTytułem:" + opis);
            }
            #endregion

            #region Rozliczenie

            // Settlement runs only for PLN accounts. zrozliczono starts false, so the document
            // step runs whenever it is enabled, and the amount step runs only if the document step
            // did not settle.
            if (_a.AccountCurrency.ToUpper() == "PLN")
            {
                bool zrozliczono = false;
                if (NotifySettings.RozliczajByDokumentFinansowy && !zrozliczono)
                {
                    string numerPelny = "";
                    string numerObcy = "";
                    // When this call finds a counterparty, it replaces podmiotID and podmiotTyp,
                    // overwriting the identification made above. It returns separate document numbers for incoming (numerPelny) and
                    // outgoing (numerObcy) payments.
                    int? dokPodmiotID;
                    PodmiotTyp dokPodmiotTyp;
                    GetKontrahentIdByNumerDokumentuHandlowego(conn, trans, paymentDetails, transaction, false, out dokPodmiotID, out dokPodmiotTyp, out numerPelny, out numerObcy);
                    if (dokPodmiotID.HasValue)
                    {
                        podmiotID = dokPodmiotID;
                        podmiotTyp = dokPodmiotTyp;
                        // ret.Value is the id of the record just inserted. A zero amount matches
                        // neither branch and leaves zrozliczono false.
                        if (transaction.TransactionAmount > 0 && !string.IsNullOrEmpty(numerPelny))
                        {
                            zrozliczono = RozliczDokumentByDokumentFinansowy(conn, trans, ret.Value, transaction, podmiotID.Value, podmiotTyp, numerPelny);
                        }
                        else if (transaction.TransactionAmount < 0 && !string.IsNullOrEmpty(numerObcy))
                        {
                            zrozliczono = RozliczDokumentByDokumentFinansowy(conn, trans, ret.Value, transaction, podmiotID.Value, podmiotTyp, numerObcy);
                        }
                    }
                }
                // Amount-based settlement needs a counterparty, either the identified one or the
                // one just taken from the document. It does not run for a record that fell back to
                // the technical counterparty.
                if (NotifySettings.RozliczajByKwota && !zrozliczono && podmiotID.HasValue)
                {
                    zrozliczono = RozliczDokumentByKwota(conn, trans, ret.Value, transaction, podmiotID.Value, podmiotTyp);
                }
            }

            #endregion

            return ret;
        }

        /// <summary>
        /// Runs three phases on separate connections. The first uses GetConnectionString(true) to
        /// read the workstation, the operator and the rate-type ids. The second loads the fallback
        /// counterparty and the company account. The third drains the queue. Each transaction is
        /// committed and dequeued on its own, so an exception leaves it and all later transactions
        /// queued and propagates to the caller.
        /// </summary>
        protected override void PerformSendNotifyImplementation()
        {
            #region Wstępna konfiguracja - operator, stanowisko, rejestry kasowe, rachunki

            using (SqlConnection conn = new SqlConnection(GetConnectionString(true)))
            {
                conn.Open();


                // Dots are stripped and the first six digits are compared. For example,
                // "12.34.5.6789" becomes "123456789", then 123456, which passes the check. A
                // version string with fewer than six digits throws at Substring.
                int version = int.Parse(GetDBVersion(conn).Replace(".", "").Substring(0, 6));
                if (version > 202700)
                {
                    base.ThrowUnknownDatabaseVersion(version.ToString());
                }


                // Without an @ part, the machine name is used as the workstation. Anything after a
                // second @ is ignored.
                string[] arrOperator = NotifySettings.OperatorNazwa.Split(new string[] { "@" }, StringSplitOptions.None); // OPERATOR_KOD[@stanowisko]
                _stanowiskoNazwa = System.Environment.MachineName;
                if (arrOperator.Length > 1)
                    _stanowiskoNazwa = arrOperator[1];
                _stacjaId = this.GetStanowiskoId(conn, _stanowiskoNazwa);
                string operatorNazwisko = "";
                _operatorKod = arrOperator[0];
                _operatorId = this.GetOperatorId(conn, _operatorKod, out operatorNazwisko);
                _operatorNazwisko = operatorNazwisko;

                // These ids are stored in fields that InsertBnkZapisV2012 writes to BZp_KursNumer:
                // <NIE> for a foreign currency without a configured type, NBP for PLN, and the
                // user type otherwise.
                _typKursuWalutyNieokreslony = GetTypKursuId(conn, "<NIE>");
                _typKursuWalutyNBPSredni = GetTypKursuId(conn, "NBP");

                string nazwaKursu = NotifySettings.TypKursu;
                // The three listed templates all map to the NBP rate type, and any other TypKursu
                // value is looked up by its literal text. The {NBP-1D} date shift itself happens
                // only at insert time.
                if (nazwaKursu == "{NBP-1D}")
                    nazwaKursu = "NBP";
                else if (nazwaKursu == "{NBP-1D}/A/NBP/{yyyy}")
                    nazwaKursu = "NBP";
                else if (nazwaKursu == "{NBP}")
                    nazwaKursu = "NBP";
                _typKursuWalutyUzytkownika = GetTypKursuId(conn, nazwaKursu);
            }

            string nazwaRachunkuOptimy = "";
            int? ownRachId = null;
            using (SqlConnection conn = new SqlConnection(GetConnectionString(false)))
            {
                conn.Open();

                // This read-uncommitted transaction serves two lookups and is committed right
                // away. Its results (_kontrahentNieokreslony, ownRachId, nazwaRachunkuOptimy)
                // carry into the import loop.
                using (SqlTransaction trans = conn.BeginTransaction(IsolationLevel.ReadUncommitted))
                {

                    _kontrahentNieokreslony = GetPodmiotNieokreslonyId(conn, trans, NotifySettings.KodKontrahentaTechnicznego);

                    // Pobierz numer (NR w bazie) rachunku firmy dla waluty
                    ownRachId = GetOwnRachId(conn, trans, out nazwaRachunkuOptimy);

                    trans.Commit();
                }
            }

            // The import loop does not start without a configured target account number.
            if (string.IsNullOrEmpty(NotifySettings.ImportAccountNo))
            {
                throw new Exception("Optima ERP: Skonfiguruj numer rachunku docelowego w ustawieniach pluginu.");
            }

            #endregion

            using (SqlConnection conn = new SqlConnection(GetConnectionString(false)))
            {
                conn.Open();

                // trans is set back to null after each commit, so the catch block rolls back only
                // a transaction that is still open.
                SqlTransaction trans = null;
                int zaimportowano = 0;
                while (queue.Count > 0)
                {
                    // Peek is used instead of Dequeue: the transaction stays at the head until its
                    // commit succeeds or the init script rejects it, so an exception leaves it
                    // queued.
                    var transaction = queue.Peek();


                    #region Ustawienia Rapotru

                    // Statement date: type 0 uses today, or the booking date when
                    // ImportOnTransactionDate is set. Type 1 uses the last day of the booking
                    // month, so a booking in February of a leap year gives the 29th. Any other
                    // type uses today.
                    DateTime dtWyciagu = DateTime.Today;
                    if (NotifySettings.BankStatementType == 0)
                    {
                        if (NotifySettings.ImportOnTransactionDate)
                        {
                            dtWyciagu = transaction.TransactionBookingDate.Date;
                        }
                    }
                    else if (NotifySettings.BankStatementType == 1)
                    {
                        var daysInMonth = DateTime.DaysInMonth(transaction.TransactionBookingDate.Year, transaction.TransactionBookingDate.Month);
                        dtWyciagu = new DateTime(transaction.TransactionBookingDate.Year, transaction.TransactionBookingDate.Month, daysInMonth);
                    }

                    #endregion

                    #region Warunek wykonywania wstawiania z parametrów konfiguracyjnych

                    bool canAdd = true;
                    // The init script is wrapped so it can set @Importuj to 0 to skip a
                    // transaction, and a NULL also counts as skip through COALESCE. It runs before
                    // any SqlTransaction is opened, with parameters added by
                    // CreateParamsForTransaction.
                    if (!string.IsNullOrEmpty(NotifySettings.ScriptSQLInit))
                    {
                        SqlCommand cmdScriptSQLInit = conn.CreateCommand();
                        cmdScriptSQLInit.CommandTimeout = NotifySettings.DatabaseConnectivity.CommandTimeout;
                        cmdScriptSQLInit.CommandType = CommandType.Text;
                        cmdScriptSQLInit.CommandText =
@"
DECLARE @Importuj BIT;
SET @Importuj = 1;" + NotifySettings.ScriptSQLInit + @"SELECT COALESCE(@Importuj,0)";

                        CreateParamsForTransaction(cmdScriptSQLInit, transaction);

                        canAdd = System.Convert.ToBoolean(cmdScriptSQLInit.ExecuteScalar());
                    }

                    #endregion

                    if (canAdd)
                    {
                        try
                        {
                            // If the init script contains that exact statement, the insert
                            // transaction is also opened read-uncommitted. Otherwise
                            // BeginTransaction uses its default isolation level.
                            if (NotifySettings.ScriptSQLInit.Contains("SET TRANSACTION ISOLATION LEVEL READ UNCOMMITTED;"))
                            {
                                trans = conn.BeginTransaction(IsolationLevel.ReadUncommitted);
                            }
                            else
                            {
                                trans = conn.BeginTransaction();
                            }

                            int raportId = 0;
                            // WersjaBazy "2012" selects the 2012 report lookup, and every other
                            // value uses the latest one. The insert below additionally singles out
                            // 2013, 2014 and 2015.
                            if (NotifySettings.WersjaBazy == "2012")
                            {
                                raportId = GetRaportRBKIdV2012(conn, trans, ownRachId.Value, nazwaRachunkuOptimy, dtWyciagu);
                            }
                            else
                            {
                                raportId = GetRaportRBKIdVLatest(conn, trans, ownRachId.Value, nazwaRachunkuOptimy, dtWyciagu);
                            }

                            #region Operacja

                            bool rozliczonoZFakturami = false;
                            int? ret = null;
                            if (NotifySettings.WersjaBazy == "2012")
                            {
                                // rozliczonoZFakturami is set only by InsertBnkZapisVLatest. On
                                // the 2012 and 2013–2015 paths it stays false, so
                                // AssignStatusNameAfterImport is applied.
                                ret = InsertBnkZapisV2012(conn, trans, ownRachId.Value, raportId, nazwaRachunkuOptimy, dtWyciagu, transaction);
                            }
                            else if ((NotifySettings.WersjaBazy == "2013") || (NotifySettings.WersjaBazy == "2014") || (NotifySettings.WersjaBazy == "2015"))
                            {
                                ret = InsertBnkZapisV2013(conn, trans, ownRachId.Value, raportId, nazwaRachunkuOptimy, dtWyciagu, transaction);
                            }
                            else
                            {
                                ret = InsertBnkZapisVLatest(conn, trans, ownRachId.Value, raportId, nazwaRachunkuOptimy, dtWyciagu, transaction, out rozliczonoZFakturami);
                            }

                            #endregion

                            // Commit comes before Dequeue, so a failing commit leaves the
                            // transaction queued. The status and group update happens after the
                            // commit, outside the database transaction.
                            trans.Commit();
                            trans = null;

                            queue.Dequeue();

                            // Status and group are updated, and the counter advanced, only when an
                            // id came back. A dequeued transaction with a null ret is neither
                            // marked nor counted.
                            if (ret.HasValue)
                            {
                                if (rozliczonoZFakturami && !string.IsNullOrEmpty(NotifySettings.AssignStatusNameDlaRozliczonych))
                                {
                                    UpdateTransactionGroupAndStatusAndNote(transaction, NotifySettings.AssignStatusNameDlaRozliczonych, NotifySettings.AssignGroupNameAfterImport);
                                }
                                else
                                {
                                    UpdateTransactionGroupAndStatusAndNote(transaction, NotifySettings.AssignStatusNameAfterImport, NotifySettings.AssignGroupNameAfterImport);
                                }
                            }

                            if (ret.HasValue)
                            {
                                zaimportowano++;
                            }
                        }
                        catch (Exception)
                        {
                            // A rollback failure is reported as a toast and swallowed, so the bare
                            // throw; below rethrows the original exception with its stack.
                            try
                            {
                                if (trans != null)
                                {
                                    trans.Rollback();
                                }
                            }
                            catch (Exception e2)
                            {
                                this.OnPostToastNotification(new INotify.Events.PostToastNotificationEventArgs("", "", null) { Title = this.GateName, Message = "Nieudana próba wycofania operacji: " + e2.Message });
                            }

                            throw;
                        }
                    }
                    else
                    {
                        // Transactions rejected by the init script are removed from the queue
                        // without a status update or a count.
                        queue.Dequeue();
                    }
                }

                // Reached only when the loop ends at an empty queue without an exception, so the
                // remaining count reported here is 0.
                this.OnPostToastNotification(new INotify.Events.PostToastNotificationEventArgs("", "", null) { Title = this.GateName, Message = "Eksport zakończony.\r\nIlość zapisanych operacji: " + zaimportowano + ".\r\nW kolejce: " + queue.Count + "." });
            }
        }

        #endregion
    }
}
