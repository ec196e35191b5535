/*
 * Writes one bank statement operation into [CDN].[BnkZapisy] on the caller's connection and
 * transaction, and returns the new row's identity. It returns null when the account mapping skips
 * the operation or the configured pre-import script clears @Importuj. The sign of the amount
 * selects the KP or KW document definition, and that definition's numerator format is expanded
 * into a number string; the next number and the next statement position are each the current MAX +
 * 1. The subject and the category are resolved first, on a separate local connection in
 * read-uncommitted mode. Then rate and amounts are computed and the insert runs. A saved row not
 * marked as exempt is then settled, first by financial document and then by amount.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using ITransaction.Extensions;

namespace dorvaRel
{
    /// <summary>
    /// Metoda wywoływana z modułu 'Comarch ERP Optima - zapis operacji wyciągów bankowych' z wykorzystaniem Transakcji SQL.
    /// Metoda zapisuje operacje bankowe bezpośrednio do zestawu danych 'Comarch Optima' dostępnego w module.
    /// Dodatkowo ustawiane są operatorzy tworzący/modyfikujący zapis, kategoria operacji oraz kontrahent.
    /// </summary>
    public partial class NotifyOptima : INotify.StatementExportNotify.StatementExportNotifyBase, INotify.INotify4, INotify.INotify3, INotify.INotify2, INotify.INotify
    {
        /// <summary>
        /// The caller must pass an open connection and an active transaction; every read and write
        /// on `conn` is enlisted in `trans`. The method throws when a foreign-currency rate is
        /// missing or when the insert raises a SqlException. The date of the record is the
        /// statement date `dtWyciagu` when ImportOnTransactionDate is off and BankStatementType is
        /// 0; otherwise it is the booking date of the transaction. `rozliczono` comes back true
        /// only when one of the settlement helpers reports success for the inserted row.
        /// </summary>
        private Int32? InsertBnkZapisVLatest(SqlConnection conn, SqlTransaction trans, int rachId, int rapId, string rejestr, DateTime dtWyciagu, ITransaction.ITransaction transaction, out bool rozliczono)
        {
            // Assigned first so that the early null return from the mapping branch still leaves
            // the out parameter set to false.
            rozliczono = false;

            // Stays null unless the insert script returns an integer identity; a skipped import
            // leaves it null.
            Int32? ret = null;

            string sSQLScript= "";
            string bzp_symbol = "";

            // Only a strictly positive amount counts as an inflow and uses the KP symbol; zero and
            // negative amounts use the KW symbol. For example, -120.50 selects SymbolZapisuKW here
            // and KW_DOK_KLASA below.
            if (transaction.TransactionAmount > 0)
                bzp_symbol = this.NotifySettings.SymbolZapisuKP;
            else
                bzp_symbol = this.NotifySettings.SymbolZapisuKW;

            // The class constant follows the same sign test as the symbol, so KP and KW never mix.
            // The resulting definition ID is stored in BZp_DDfID and also drives the numerator
            // lookup.
            int bzp_ddfid = GetDokDefId(conn, trans, (transaction.TransactionAmount > 0 ? KP_DOK_KLASA : KW_DOK_KLASA), bzp_symbol);

            // Seeded with the document symbol so the definition symbol still has a value if the
            // definition lookup leaves it unchanged.
            string symbolDefinicji = bzp_symbol;
            string format_numeratora = "";
            // Fills the numerator format for this definition and may overwrite symbolDefinicji
            // through the ref argument.
            GetDokDefNumerator(conn, trans, bzp_ddfid, ref symbolDefinicji, out format_numeratora);

            // The expanded string serves two purposes: it is the grouping key for the MAX query
            // below, and it is the value stored in BZp_NumerString.
            format_numeratora = DekodujNumerator(format_numeratora, dtWyciagu, rejestr, symbolDefinicji);

            // Holds the highest number already used for this number string; it is pre-incremented
            // when bound at @BZp_NumerNr. If existing rows carry numbers 1 to 7, the stored number
            // is 8; if there are no rows, it is 1.
            int bzp_numerNr = 0;
            // This command runs on the caller's connection inside `trans`, so it also counts rows
            // that earlier calls inserted in the same transaction and have not yet committed.
            SqlCommand cmd = conn.CreateCommand();
            cmd.CommandTimeout = this.NotifySettings.DatabaseConnectivity.CommandTimeout;
            cmd.Transaction = trans;
            cmd.CommandType = CommandType.Text;

            // Numbering is per exact number string. Each distinct expanded string has its own
            // sequence, independent of the document definition.
            cmd.CommandText = "\r\n" +
                "SELECT\r\n" +
                "    ISNULL(MAX(BZp_NumerNr), 0)\r\n" +
                "FROM \r\n" +
                "    [CDN].[BnkZapisy]\r\n" +
                "WHERE \r\n" +
                "    (BZp_NumerString=@BZp_NumerString)\r\n" +
                "";

            cmd.Parameters.AddWithValue("@BZp_NumerString", format_numeratora);

            // ISNULL makes the query return 0 when no row matches. The null and DBNull checks
            // still guard the conversion.
            object cmd_result = cmd.ExecuteScalar();

            if ((cmd_result != null) && (cmd_result != DBNull.Value))
                bzp_numerNr = Convert.ToInt32(cmd_result);

            // Highest position already used on statement `rapId`; the value bound at @BZp_BRpLP is
            // this plus one.
            int bzp_BRpLP = 0;

            // A fresh command object, so the parameter from the previous query does not carry
            // over.
            cmd = conn.CreateCommand();
            cmd.CommandTimeout = this.NotifySettings.DatabaseConnectivity.CommandTimeout;
            cmd.Transaction = trans;
            cmd.CommandType = CommandType.Text;
            // Positions are counted per statement (BZp_BRpID) and do not depend on the document
            // type or the number string.
            cmd.CommandText = "\r\n" +
                "SELECT\r\n" +
                "    ISNULL(MAX(BZp_BRpLP), 0)\r\n" +
                "FROM \r\n" +
                "    [CDN].[BnkZapisy]\r\n" +
                "WHERE \r\n" +
                "    (BZp_BRpID=@BZp_BRpID)\r\n" +
                "";

            cmd.Parameters.AddWithValue("@BZp_BRpID", rapId);

            cmd_result = cmd.ExecuteScalar();

            if ((cmd_result != null) && (cmd_result != DBNull.Value))
                bzp_BRpLP = Convert.ToInt32(cmd_result);

            // Null means no subject was identified. In that case the insert falls back to
            // `_kontrahentNieokreslony` with the Kontrahent type.
            Int32? bzp_PodmiotId = null;

            // The type matters only when an ID is found. Several lookups below overwrite it
            // through out parameters even when they find nothing.
            PodmiotTyp bzp_PodmiotTyp = PodmiotTyp.Kontrahent;

            //pobierz numer rachunku
            string sRachunek = transaction.TransactionPartnerAccountNo ?? "";
            // The virtual account number is used only when the regular partner account is null or
            // empty.
            if (string.IsNullOrEmpty(sRachunek))
                sRachunek = transaction.TransactionPartnerAccountNoVirtual ?? "";

            //pobierz dane płatności
            string sDanePlatnosci = transaction.GetPaymentDetails();


            // Remains null when no category name resolves; the insert then stores DBNull in
            // BZp_KatID.
            Int32? kategoriaId = null;

            // Read from Knt_NieRozliczac only for contractors. Any non-zero value zeroes both
            // settlement flags and disables automatic settlement after the insert.
            int nieRozliczac = 0;
            // Receives the integer subject type from the NIP, email and symbol lookups; it is cast
            // to PodmiotTyp only when an ID was found.
            int typPodmiotu = 0;

            //określamy podmiot
            bool pominIdentyfikacje = false;
            // The mapping outputs: an action code, the account number to look up instead of the
            // bank account, and a one-letter subject type.
            string mappingAction = "";
            string mappedAccountNumber = "";
            string podmiotType = "";

            // The lookups run on their own connection, outside the caller's transaction. The using
            // blocks close the connection, and an uncommitted transaction is rolled back when an
            // exception leaves early.
            using (var connLocal = new SqlConnection(GetConnectionString(false)))
            {
                connLocal.Open();

                // ReadUncommitted lets the lookups see rows that other transactions have not
                // committed, without waiting on their locks.
                using (SqlTransaction transLocal = connLocal.BeginTransaction(IsolationLevel.ReadUncommitted))
                {
                    //wykryj Podmiot będący Klientem specyficznym dla systemu księgowego
                    if (GetPodmiotByAccountMapping(transaction, this.NotifySettings.ContractorAccountMapping, out mappingAction, out mappedAccountNumber, out podmiotType))
                    {
                        // Mapping action "P" skips the operation entirely; the local transaction is
                        // disposed without commit, which only discards reads.
                        if (mappingAction == "P")
                            //operacja pomijana - nie wykonujemy dalej
                            return null;

                        // "X" in either the action or the account number stops the automatic rules below; only the
                        // mapping result, possibly none, is used.
                        pominIdentyfikacje = (mappingAction == "X" || mappedAccountNumber == "X");

                        // An empty podmiotType is treated as the contractor dictionary.
                        if (string.IsNullOrEmpty(podmiotType) || podmiotType == "K")
                        {
                            //wystąpił błąd, nie podjęto akcji, lub mamy Kontrahenta - sprawdźmy Kontrahenta
                            GetPodmiotIdByAccountNumber(connLocal, transLocal, mappedAccountNumber, PodmiotTyp.Kontrahent, out bzp_PodmiotId);

                            // The type is set only on a hit; a miss leaves no ID and the default
                            // Kontrahent type.
                            if (bzp_PodmiotId.HasValue)
                                bzp_PodmiotTyp = PodmiotTyp.Kontrahent;
                        }
                        else if (podmiotType == "P" || podmiotType == "W")
                        {
                            //mamy Pracownika - lub wspólnika
                            GetPodmiotIdByAccountNumber(connLocal, transLocal, mappedAccountNumber, PodmiotTyp.PracownikWspolnik, out bzp_PodmiotId);

                            if (bzp_PodmiotId.HasValue)
                                bzp_PodmiotTyp = PodmiotTyp.PracownikWspolnik;
                        }
                        else if (podmiotType == "B")
                        {
                            //mamy Kasę lub bank
                            GetPodmiotIdByAccountNumber(connLocal, transLocal, mappedAccountNumber, PodmiotTyp.KasaBank, out bzp_PodmiotId);

                            if (bzp_PodmiotId.HasValue)
                                bzp_PodmiotTyp = PodmiotTyp.KasaBank;
                        }
                        else if (podmiotType == "U")
                        {
                            //mamy Urząd Skarbowy lub ZUS
                            GetPodmiotIdByAccountNumber(connLocal, transLocal, mappedAccountNumber, PodmiotTyp.USiZUS, out bzp_PodmiotId);

                            if (bzp_PodmiotId.HasValue)
                                bzp_PodmiotTyp = PodmiotTyp.USiZUS;
                        }
                    };

                    // Each rule below runs only while no ID has been found and its setting is on,
                    // so the first rule that matches wins. These rules also run when the mapping
                    // gave no result, but not when it returned "X".
                    if (!pominIdentyfikacje)
                    {
                        //jeżeli nie udało się ustalić Podmiotu, oraz ustawiono opcję wykrycia podmiotu po numerze rachunku-sprawdźmy czy może to jakiś Klient lub jego rachunek używany jako alias
                        if (!bzp_PodmiotId.HasValue && this.NotifySettings.IdentifyByAccountNumber)
                        {
                            //Kontrahent
                            GetPodmiotIdByAccountNumber(connLocal, transLocal, sRachunek, PodmiotTyp.Kontrahent, out bzp_PodmiotId);

                            // The bank account is tried as a contractor, then as an employee or
                            // partner, then as a tax office or ZUS; the bank or cash type is not
                            // tried in this chain.
                            if (bzp_PodmiotId.HasValue)
                            {
                                bzp_PodmiotTyp = PodmiotTyp.Kontrahent;
                            }
                            else
                            {
                                //Pracownika
                                GetPodmiotIdByAccountNumber(connLocal, transLocal, sRachunek, PodmiotTyp.PracownikWspolnik, out bzp_PodmiotId);

                                if (bzp_PodmiotId.HasValue)
                                {
                                    bzp_PodmiotTyp = PodmiotTyp.PracownikWspolnik;
                                }
                                else
                                {
                                    //US/ZUS
                                    GetPodmiotIdByAccountNumber(connLocal, transLocal, sRachunek, PodmiotTyp.USiZUS, out bzp_PodmiotId);

                                    if (bzp_PodmiotId.HasValue)
                                        bzp_PodmiotTyp = PodmiotTyp.USiZUS;
                                }
                            }
                        }

                        // Both document-number helpers return the subject type through an out
                        // parameter, which replaces bzp_PodmiotTyp whether or not an ID is found.
                        if (!bzp_PodmiotId.HasValue && this.NotifySettings.IdentifyByDokumentFinansowy)
                        {
                            //oszukujemy
                            string numerPelny = "";
                            // The VAT register lookup runs first. The trade document lookup below
                            // runs only when the register lookup returns no ID, and it passes
                            // true.
                            GetKontrahentIdByNumerDokumentuHandlowegoRejestrVAT(connLocal, transLocal, sDanePlatnosci, transaction, out bzp_PodmiotId, out bzp_PodmiotTyp, out numerPelny);

                            if (!bzp_PodmiotId.HasValue)
                            {
                                string numerObcy = "";
                                //szukamy kontrahenta po numerze dokumentu handlowego
                                GetKontrahentIdByNumerDokumentuHandlowego(connLocal, transLocal, sDanePlatnosci, transaction, true, out bzp_PodmiotId, out bzp_PodmiotTyp, out numerPelny, out numerObcy);
                            }
                        }

                        if (!bzp_PodmiotId.HasValue && this.NotifySettings.IdentifyByNumerZamowienia)
                        {
                            //oszukujemy
                            string numerPelny = "";
                            string numerObcy = "";
                            //szukamy kontrahenta po numerze zamówienia
                            GetKontrahentIdByNumerZamowienia(connLocal, transLocal, sDanePlatnosci, transaction.GetPaymentDetails() ?? "", true, out bzp_PodmiotId, out bzp_PodmiotTyp, out numerPelny, out numerObcy);
                        }


                        // This rule also needs a non-empty CustomIdentifierFormat. The identifier
                        // is built from the transaction using that format, and an empty result
                        // skips the lookup.
                        if (!bzp_PodmiotId.HasValue && this.NotifySettings.IdentifyByCustomIdentifier && (!string.IsNullOrEmpty(this.NotifySettings.CustomIdentifierFormat)))
                        {
                            string customIdentifier = GetCustomIdentifier(transaction, this.NotifySettings.CustomIdentifierFormat);

                            if (!string.IsNullOrEmpty(customIdentifier))
                            {
                                string numerPelny = "";
                                string numerObcy = "";
                                //szukamy kontrahenta po własnym identyfikatorze
                                GetKontrahentIdByCustomIdentifier(connLocal, transLocal, customIdentifier, out bzp_PodmiotId, out bzp_PodmiotTyp, out numerPelny, out numerObcy);
                            }
                        }

                        //szukanie w danych osobowych
                        if (!bzp_PodmiotId.HasValue && this.NotifySettings.IdentifyByPersonalData)
                        {
                            string nazwiskoPo = "";
                            string nazwiskoPrzed = "";
                            string imie = "";
                            string kodPocztowy = "";

                            // The description is parsed into surnames, a first name and a postal
                            // code; the contractor lookup runs only when parsing returns true.
                            if (GetOsobaFizycznaData(transaction.TransactionDescription, out nazwiskoPo, out nazwiskoPrzed, out imie, out kodPocztowy))
                            {
                                GetKontrahentIdByPersonalData(connLocal, transLocal, imie, kodPocztowy, nazwiskoPo, nazwiskoPrzed, out bzp_PodmiotId, out bzp_PodmiotTyp);
                            }
                        }

                        //szukanie w nazwie firmy
                        if (!bzp_PodmiotId.HasValue && this.NotifySettings.IdentifyByCompanyName)
                        {
                            // The postal code is taken from the single-line description and
                            // narrows the search by partner name; a null partner name is searched
                            // as an empty string.
                            string kodPocztowy = GetKodPocztowy(transaction.GetSingleLineDescription());

                            GetKontrahentIdByCompanyName(connLocal, transLocal, transaction.GetPartnerName() ?? "", kodPocztowy, out bzp_PodmiotId, out bzp_PodmiotTyp);
                        }


                        if (!bzp_PodmiotId.HasValue && this.NotifySettings.IdentifyByNIP)
                        {
                            typPodmiotu = 1;
                            // The NIP is searched in the raw TransactionPaymentDetails property,
                            // not in GetPaymentDetails().
                            GetKontrahentIdByNIP(connLocal, transLocal, transaction.TransactionPaymentDetails ?? "", out bzp_PodmiotId, out typPodmiotu);

                            // The helper's integer type replaces the preset 1 through the out
                            // argument and is cast to PodmiotTyp only on a hit.
                            if (bzp_PodmiotId.HasValue)
                                bzp_PodmiotTyp = (PodmiotTyp)typPodmiotu;
                        }

                        if (!bzp_PodmiotId.HasValue && this.NotifySettings.IdentifyByEmail)
                        {
                            // The email address is extracted from the single-line description
                            // before the lookup.
                            string email = GetEmail(transaction.GetSingleLineDescription());

                            typPodmiotu = 1;
                            GetKontrahentIdByEmail(connLocal, transLocal, email, out bzp_PodmiotId, out typPodmiotu);

                            if (bzp_PodmiotId.HasValue)
                                bzp_PodmiotTyp = (PodmiotTyp)typPodmiotu;
                        }

                        if (!bzp_PodmiotId.HasValue && this.NotifySettings.IdentifyBySymbol)
                        {
                            typPodmiotu = 1;
                            // Like the NIP rule, the symbol is searched in the raw payment
                            // details.
                            GetKontrahentIdBySymbol(connLocal, transLocal, transaction.TransactionPaymentDetails ?? "", out bzp_PodmiotId, out typPodmiotu);

                            if (bzp_PodmiotId.HasValue)
                                bzp_PodmiotTyp = (PodmiotTyp)typPodmiotu;
                        }
                    }

                    // Only contractors have the exemption column. The query uses the local
                    // connection and transaction.
                    if (bzp_PodmiotId.HasValue && bzp_PodmiotTyp == PodmiotTyp.Kontrahent)
                    {
                        //mamy Kontrahenta - sprawdźmy czy Knt_NieRozliczac = 1
                        cmd = connLocal.CreateCommand();
                        cmd.CommandTimeout = this.NotifySettings.DatabaseConnectivity.CommandTimeout;
                        cmd.Transaction = transLocal;
                        cmd.CommandType = CommandType.Text;

                        cmd.CommandText = "\r\n" +
                            "SELECT \r\n" +
                            "    [Knt_NieRozliczac]\r\n" +
                            "FROM \r\n" +
                            "    [CDN].[Kontrahenci]\r\n" +
                            "WHERE \r\n" +
                            "    [Knt_KntId] = @Knt_KntId\r\n" +
                            "";

                        cmd.Parameters.AddWithValue("@Knt_KntId", bzp_PodmiotId.Value);

                        cmd_result = cmd.ExecuteScalar();

                        // When no row is found, or the column is NULL, nieRozliczac stays 0 and
                        // the record is treated as subject to settlement.
                        if ((cmd_result != null) && (cmd_result != DBNull.Value))
                            nieRozliczac = Convert.ToInt32(cmd_result);
                    }


                    // The verification result replaces the found ID, and that result is the value
                    // written to BZp_PodmiotID.
                    if (bzp_PodmiotId.HasValue)
                    {
                        //na koniec weryfikacja ustawień podmiotu
                        try
                        {
                            bzp_PodmiotId = VerifyPodmiotIdLatest(connLocal, transLocal, bzp_PodmiotId.Value, (int)bzp_PodmiotTyp);
                        }
                        catch (SqlException)
                        {
                            // A SqlException from the first check falls back to
                            // VerifyPodmiotIdWithoutNieaktywny with the same arguments. Other
                            // exceptions leave the method and roll back the local transaction.
                            bzp_PodmiotId = VerifyPodmiotIdWithoutNieaktywny(connLocal, transLocal, bzp_PodmiotId.Value, (int)bzp_PodmiotTyp);
                        }
                    }

                    //sprawdźmy, czy operacji nie przypisać do jakiejś kategorii?
                    if (this.NotifySettings.SetKategoria)
                    {
                        // With SetKategoria, the bank's group name is tried first and the
                        // configured KategoriaOperacji is the fallback. Without SetKategoria, only
                        // the configured name is used.
                        if (!string.IsNullOrEmpty(transaction.TransactionGroupName))
                        {
                            kategoriaId = GetKategoriaId(connLocal, transLocal, transaction.TransactionGroupName);
                        }

                        if (!kategoriaId.HasValue)
                        {
                            if (!string.IsNullOrEmpty(this.NotifySettings.KategoriaOperacji))
                                kategoriaId = GetKategoriaId(connLocal, transLocal, this.NotifySettings.KategoriaOperacji);
                        }
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(this.NotifySettings.KategoriaOperacji))
                            kategoriaId = GetKategoriaId(connLocal, transLocal, this.NotifySettings.KategoriaOperacji);
                    }

                    // The local transaction only read data, so committing just ends it.
                    transLocal.Commit();
                }
            }


            //ustalmy parametry kwoty
            string bzp_Waluta = _a.AccountCurrency.ToUpper();

            // Both amounts are absolute values, and direction is stored separately in
            // BZp_Kierunek. For PLN the system amount equals the amount; for foreign currency it
            // is recomputed below when a rate type is set.
            decimal bzp_KwotaSys = System.Math.Abs(transaction.TransactionAmount);
            decimal bzp_Kwota = System.Math.Abs(transaction.TransactionAmount);

            // For PLN the stored rate is 1/1. For other currencies it is set from the rate lookup,
            // or left at 0 when TypKursu is empty.
            decimal bzp_KursL = 1.0M;
            Int32 bzp_KursM = 1;

            Int32 bzp_KursNumer = _typKursuWalutyNBPSredni;			//zakładam, że kurs jest ze stołu NBP

            // The rate date starts as the booking date and is stored in BZp_DataKur even for PLN.
            DateTime dataKursu = transaction.TransactionBookingDate;

            // For a foreign currency with no TypKursu, the rate type is undefined, the rate is 0,
            // and KwotaSys stays equal to the foreign amount.
            if (bzp_Waluta != "PLN")
            {
                //całe Kwoty - bez przeliczania po kursie
                bzp_KursL = 0.0M;
                bzp_KursNumer = _typKursuWalutyNieokreslony;

                if (!string.IsNullOrEmpty(this.NotifySettings.TypKursu))
                {
                    bzp_KursNumer = _typKursuWalutyUzytkownika;

                    // A "{NBP-1D}" marker in the setting moves the rate date back one day, and
                    // GetWorkingDay then adjusts that date.
                    if (this.NotifySettings.TypKursu.Contains("{NBP-1D}"))
                    {
                        dataKursu = dataKursu.AddDays(-1);
                        dataKursu = GetWorkingDay(dataKursu);
                    }

                    // Returns the rate and, through the out argument, its multiplier KursM used as
                    // the divisor below.
                    var kurs = PobierzKursWaluty(bzp_KursNumer, bzp_Waluta, dataKursu, out bzp_KursM);

                    // A missing rate throws before anything is inserted, so the caller's
                    // transaction holds no row from this call.
                    if (!kurs.HasValue)
                        throw new Exception("Optima ERP: Brak definicji kursu waluty " + bzp_Waluta + " na dzień " + dataKursu.Date.ToString("dd-MM-yyyy") + " w bazie konfiguracyjnej '" + this.NotifySettings.DatabaseConnectivity.ConfigDatabase + "'.");

                    bzp_KursL = kurs.Value;
                    // Example: 100.00 EUR at rate 4.3215 with KursM 1 gives 432.15; a rate of
                    // 432.15 quoted with KursM 100 gives the same. The result is rounded to 2
                    // places at binding.
                    bzp_KwotaSys = (bzp_Kwota * kurs.Value / bzp_KursM);
                }
            }

            // Used for BZp_Nazwa1 and in the insert error message; null becomes an empty string.
            string payers = transaction.GetPartnerName() ?? "";

            // The insert runs on the caller's connection and transaction, so it commits or rolls
            // back together with the numbering reads above.
            cmd = conn.CreateCommand();
            cmd.CommandTimeout = this.NotifySettings.DatabaseConnectivity.CommandTimeout;
            cmd.Transaction = trans;
            cmd.CommandType = CommandType.Text;

            // The batch first derives @BZp_KontoPrzeciwstawne from the subject's contractor row:
            // Knt_KontoDost for direction 1 and Knt_KontoOdb for -1. The UNION with '' guarantees
            // one row when no contractor matches. Next, the ScriptSQLBeforeImportTransaction text
            // is concatenated in; it runs with every bound parameter in scope and can set
            // @Importuj to 0 to skip the insert. The insert then returns SCOPE_IDENTITY cast to
            // INT, or NULL when skipped.
            sSQLScript =
                "\r\n\r\n" +
                "DECLARE @Importuj BIT;\r\n" +
                "SET @Importuj = 1;\r\n\r\n" +
                "DECLARE @BZp_KontoPrzeciwstawne nvarchar(50);\r\n" +
                "SET @BZp_KontoPrzeciwstawne = '';\r\n\r\n" +
                "SELECT @BZp_KontoPrzeciwstawne = \r\n" +
                "(\r\n" +
                "SELECT COALESCE(CASE WHEN @BZp_Kierunek = 1 THEN Knt_KontoDost WHEN @BZp_Kierunek = -1 THEN Knt_KontoOdb END,'') AS BZp_KontoPrzeciwstawne\r\n" +
                "FROM [CDN].[Kontrahenci] WITH (NOLOCK) WHERE ((Knt_KntId = @BZp_PodmiotID) AND (Knt_PodmiotTyp = @BZp_PodmiotTyp))\r\n" +
                "UNION\r\n" +
                "SELECT '' WHERE NOT EXISTS ( SELECT NULL FROM [CDN].[Kontrahenci] WITH (NOLOCK) WHERE ((Knt_KntId = @BZp_PodmiotID) AND (Knt_PodmiotTyp = @BZp_PodmiotTyp)) )\r\n" +
                ")\r\n\r\n" +
                this.NotifySettings.ScriptSQLBeforeImportTransaction + "\r\n" +
                "IF (@Importuj = 1)\r\n" +
                "BEGIN\r\n\r\n" +
                "    SET TRANSACTION ISOLATION LEVEL READ UNCOMMITTED;\r\n\r\n" +
                "    INSERT INTO [CDN].[BnkZapisy]\r\n" +
                "           (\r\n" +
                "            [BZp_RelTyp]\r\n" +
                "           ,[BZp_RelID]\r\n" +
                "           ,[BZp_BRpID]\r\n" +
                "           ,[BZp_BRpLP]\r\n" +
                "           ,[BZp_BRaID]\r\n" +
                "           ,[BZp_Typ]\r\n" +
                "           ,[BZp_KKrID]\r\n" +
                "           ,[BZp_KartaNr]\r\n" +
                "           ,[BZp_KartaDW]\r\n" +
                "           ,[BZp_DDfID]\r\n" +
                "           ,[BZp_NumerNr]\r\n" +
                "           ,[BZp_NumerString]\r\n" +
                "           ,[BZp_NumerObcy]\r\n" +
                "           ,[BZp_PodmiotTyp]\r\n" +
                "           ,[BZp_PodmiotID]\r\n" +
                "           ,[BZp_PodmiotRachunekLp]\r\n" +
                "           ,[BZp_BNaID]\r\n" +
                "           ,[BZp_RachunekNr]\r\n" +
                "           ,[BZp_IBAN]\r\n" +
                "           ,[BZp_Nazwa1]\r\n" +
                "           ,[BZp_Nazwa2]\r\n" +
                "           ,[BZp_Nazwa3]\r\n" +
                "           ,[BZp_Kraj]\r\n" +
                "           ,[BZp_Wojewodztwo]\r\n" +
                "           ,[BZp_Powiat]\r\n" +
                "           ,[BZp_Gmina]\r\n" +
                "           ,[BZp_Ulica]\r\n" +
                "           ,[BZp_NrDomu]\r\n" +
                "           ,[BZp_NrLokalu]\r\n" +
                "           ,[BZp_Miasto]\r\n" +
                "           ,[BZp_KodPocztowy]\r\n" +
                "           ,[BZp_Poczta]\r\n" +
                "           ,[BZp_Adres2]\r\n" +
                "           ,[BZp_KatID]\r\n" +
                "           ,[BZp_DataDok]\r\n" +
                "           ,[BZp_KwotaSys]\r\n" +
                "           ,[BZp_KwotaRozSys]\r\n" +
                "           ,[BZp_KwotaRozSysMW]\r\n" +
                "           ,[BZp_DataRoz]\r\n" +
                "           ,[BZp_DataRozMW]\r\n" +
                "           ,[BZp_Kwota]\r\n" +
                "           ,[BZp_KwotaRoz]\r\n" +
                "           ,[BZp_KwotaRozMW]\r\n" +
                "           ,[BZp_Waluta]\r\n" +
                "           ,[BZp_WalutaDok]\r\n" +
                "           ,[BZp_KursNumer]\r\n" +
                "           ,[BZp_KursL]\r\n" +
                "           ,[BZp_KursM]\r\n" +
                "           ,[BZp_Kierunek]\r\n" +
                "           ,[BZp_Rozliczono]\r\n" +
                "           ,[BZp_RozliczonoMW]\r\n" +
                "           ,[BZp_Rozliczono2]\r\n" +
                "           ,[BZp_Rozliczono2MW]\r\n" +
                "           ,[BZp_DataKur]\r\n" +
                "           ,[BZp_Opis]\r\n" +
                "           ,[BZp_ZapisAutomatyczny]\r\n" +
                "           ,[BZp_Importowany]\r\n" +
                "           ,[BZp_AutoOffLine]\r\n" +
                "           ,[BZp_KontoPrzeciwstawne]\r\n" +
                "           ,[BZp_MagazynWalut]\r\n" +
                "           ,[BZp_WgKursuMW]\r\n" +
                "           ,[BZp_Wynagrodzenie]\r\n" +
                "           ,[BZp_KolumnaKPR]\r\n" +
                "           ,[BZp_KPRID]\r\n" +
                "           ,[BZp_TS_Export]\r\n" +
                "           ,[BZp_ImportAppId]\r\n" +
                "           ,[BZp_ImportRowId]\r\n" +
                "           ,[BZp_CDC]\r\n" +
                "           ,[BZp_CDCOpis]\r\n" +
                "\r\n" +
                "           ,[BZp_SplitPay]\r\n" +
                "           ,[BZp_SplitPayZapisVAT]\r\n" +
                "\r\n" +
                "           ,[BZp_OpeZalId]\r\n" +
                "           ,[BZp_StaZalId]\r\n" +
                "           ,[BZp_TS_Zal]\r\n" +
                "           ,[BZp_OpeModId]\r\n" +
                "           ,[BZp_StaModId]\r\n" +
                "           ,[BZp_TS_Mod]\r\n" +
                ")\r\n" +
                "     VALUES\r\n" +
                "           (\r\n" +
                "            0\r\n" +
                "           ,0\r\n" +
                "           ,@BZp_BRpID\r\n" +
                "           ,@BZp_BRpLP\r\n" +
                "           ,@BZp_BRaID\r\n" +
                "           ,@BZp_Typ\r\n" +
                "           ,NULL\r\n" +
                "           ,''\r\n" +
                "           ,NULL\r\n" +
                "           ,@BZp_DDfID\r\n" +
                "           ,@BZp_NumerNr\r\n" +
                "           ,@BZp_NumerString\r\n" +
                "           ,@BZp_NumerObcy\r\n" +
                "           ,@BZp_PodmiotTyp\r\n" +
                "           ,@BZp_PodmiotID\r\n" +
                "           ,0\r\n" +
                "           ,@BZp_BNaID\r\n" +
                "           ,@BZp_RachunekNr\r\n" +
                "           ,@BZp_IBAN\r\n" +
                "           ,@BZp_Nazwa1\r\n" +
                "           ,@BZp_Nazwa2\r\n" +
                "           ,@BZp_Nazwa3\r\n" +
                "           ,''\r\n" +
                "           ,''\r\n" +
                "           ,''\r\n" +
                "           ,''\r\n" +
                "           ,''\r\n" +
                "           ,''\r\n" +
                "           ,''\r\n" +
                "           ,''\r\n" +
                "           ,''\r\n" +
                "           ,''\r\n" +
                "           ,''\r\n" +
                "           ,@BZp_KatID\r\n" +
                "           ,@BZp_DataDok\r\n" +
                "           ,@BZp_KwotaSys\r\n" +
                "           ,0\r\n" +
                "           ,0\r\n" +
                "           ,NULL\r\n" +
                "           ,NULL\r\n" +
                "           ,@BZp_Kwota\r\n" +
                "           ,0\r\n" +
                "           ,0\r\n" +
                "           ,@BZp_Waluta\r\n" +
                "           ,@BZp_WalutaDok\r\n" +
                "           ,@BZp_KursNumer\r\n" +
                "           ,@BZp_KursL\r\n" +
                "           ,@BZp_KursM\r\n" +
                "           ,@BZp_Kierunek\r\n" +
                "           ,@BZp_Rozliczono\r\n" +
                "           ,0\r\n" +
                "           ,@BZp_Rozliczono2\r\n" +
                "           ,0\r\n" +
                "           ,@BZp_DataKur\r\n" +
                "           ,@BZp_Opis\r\n" +
                "           ,0\r\n" +
                "           ,@BZp_Importowany\r\n" +
                "           ,0\r\n" +
                "           ,@BZp_KontoPrzeciwstawne\r\n" +
                "           ,0\r\n" +
                "           ,0\r\n" +
                "           ,@BZp_Wynagrodzenie\r\n" +
                "           ,0\r\n" +
                "           ,NULL\r\n" +
                "           ,NULL\r\n" +
                "           ,''\r\n" +
                "           ,@BZp_ImportRowId\r\n" +
                "           ,0\r\n" +
                "           ,NULL\r\n" +
                "\r\n" +
                "           ,@BZp_SplitPay\r\n" +
                "           ,@BZp_SplitPayZapisVAT\r\n" +
                "\r\n" +
                "           ,@BZp_OpeZalId\r\n" +
                "           ,@BZp_StaZalId\r\n" +
                "           ,@BZp_TS_Zal\r\n" +
                "           ,@BZp_OpeModId\r\n" +
                "           ,@BZp_StaModId\r\n" +
                "           ,@BZp_TS_Mod\r\n" +
                "\r\n" +
                ")\r\n\r\n" +
                "    SELECT CAST(SCOPE_IDENTITY() AS INT);\r\n\r\n" +
                "    SET TRANSACTION ISOLATION LEVEL READ COMMITTED;\r\n\r\n" +
                "END;\r\n" +
                "ELSE\r\n" +
                "BEGIN\r\n" +
                "\tSELECT NULL;\r\n" +
                "END;\r\n";

            // The script switches the session to READ UNCOMMITTED before the insert and sets READ
            // COMMITTED afterwards, so after an insert the connection is left at READ COMMITTED.
            cmd.CommandText = sSQLScript;

            cmd.Parameters.AddWithValue("@BZp_BRpID", rapId);
            // Pre-increment turns the MAX position into the next free position on the statement,
            // for example 12 into 13.
            cmd.Parameters.AddWithValue("@BZp_BRpLP", ++bzp_BRpLP);
            cmd.Parameters.AddWithValue("@BZp_BRaID", rachId);
            cmd.Parameters.AddWithValue("@BZp_DDfID", bzp_ddfid);
            // Accounts whose upper-cased name contains "POBRANIA" always get the Pobranie
            // operation type; every other account uses the configured RodzajOperacji.
            cmd.Parameters.AddWithValue("@BZp_Typ", (RodzajOperacji)((_a.AccountName.ToUpper().Contains("POBRANIA")) ? (int)RodzajOperacji.Pobranie : this.NotifySettings.RodzajOperacji));
            // Next number for this number string; it uses the same expanded string that was the
            // MAX key, so the pair stays consistent.
            cmd.Parameters.AddWithValue("@BZp_NumerNr", ++bzp_numerNr);
            cmd.Parameters.AddWithValue("@BZp_NumerString", format_numeratora);
            // Bound with an explicit nvarchar(256) type; the foreign number is always empty for
            // imported operations.
            cmd.Parameters.Add("@BZp_NumerObcy", SqlDbType.NVarChar, 256).Value = "";
            // An unidentified subject is written as the Kontrahent type with
            // `_kontrahentNieokreslony` as its ID. The script's counter-account lookup uses the
            // same pair.
            cmd.Parameters.AddWithValue("@BZp_PodmiotTyp", ((bzp_PodmiotId.HasValue) ? bzp_PodmiotTyp : PodmiotTyp.Kontrahent));
            cmd.Parameters.AddWithValue("@BZp_PodmiotID", (bzp_PodmiotId.HasValue) ? bzp_PodmiotId.Value : _kontrahentNieokreslony);
            cmd.Parameters.AddWithValue("@BZp_BNaID", System.DBNull.Value);
            cmd.Parameters.AddWithValue("@BZp_RachunekNr", sRachunek);
            // The IBAN flag is 1 only when IsValidIBANPL accepts the chosen account string, which
            // may be the virtual account.
            cmd.Parameters.AddWithValue("@BZp_IBAN", IsValidIBANPL(sRachunek) ? 1 : 0);
            // Partner name is cut to 50 characters. A missing partner name is stored as an empty
            // string.
            cmd.Parameters.AddWithValue("@BZp_Nazwa1", (payers.Length <= 50) ? payers : payers.Substring(0, 50));
            cmd.Parameters.AddWithValue("@BZp_Nazwa2", "");
            cmd.Parameters.AddWithValue("@BZp_Nazwa3", "");
            // DBNull is bound explicitly, because a missing parameter would make the batch fail.
            if (kategoriaId.HasValue)
                cmd.Parameters.AddWithValue("@BZp_KatID", kategoriaId.Value);
            else
                cmd.Parameters.AddWithValue("@BZp_KatID", DBNull.Value);

            //data ksiegowania
            if (!this.NotifySettings.ImportOnTransactionDate && this.NotifySettings.BankStatementType == 0)
                cmd.Parameters.AddWithValue("@BZp_DataDok", dtWyciagu.Date);
            else
                cmd.Parameters.AddWithValue("@BZp_DataDok", transaction.TransactionBookingDate);

            // Only the system amount is rounded, with midpoint away from zero: 432.145 becomes
            // 432.15. BZp_Kwota keeps the full precision of the transaction amount.
            cmd.Parameters.AddWithValue("@BZp_KwotaSys", Math.Round(bzp_KwotaSys, 2, MidpointRounding.AwayFromZero));
            cmd.Parameters.AddWithValue("@BZp_Kwota", bzp_Kwota);
            // PLN is stored as an empty currency code in both currency columns; any other code is
            // stored upper-cased.
            cmd.Parameters.AddWithValue("@BZp_Waluta", bzp_Waluta == "PLN" ? "" : bzp_Waluta);
            cmd.Parameters.AddWithValue("@BZp_WalutaDok", bzp_Waluta == "PLN" ? "" : bzp_Waluta);
            cmd.Parameters.AddWithValue("@BZp_KursNumer", bzp_KursNumer);
            cmd.Parameters.AddWithValue("@BZp_KursL", bzp_KursL);
            cmd.Parameters.AddWithValue("@BZp_KursM", bzp_KursM);
            // The rate date, moved back when "{NBP-1D}" applies; it is stored even when no rate
            // was looked up.
            cmd.Parameters.AddWithValue("@BZp_DataKur", dataKursu);
            // Same sign rule as the KP/KW choice: 1 for a positive amount, -1 for zero or
            // negative. The script also uses it to pick the counter-account column.
            cmd.Parameters.AddWithValue("@BZp_Kierunek", (transaction.TransactionAmount > 0) ? 1 : -1);

            // When true, the automatic settlement after the insert is skipped entirely.
            bool rozliczajByExportRow = false;

            /**
             * Operacja na koncie Kontrahenta, dla którego przed eksportem w zapisie ustawiających się na 0 statusy flag rozliczenia sprawdziłam:
             * - kolumnę Knt_NieRozliczac wskazuje, że Kontrahent nie podlega rozliczaniu (1)
             * oraz
             * - Ustawiono opcję NotifySettings.UstawStatusPlatnosciNaNiePodlega zezwala na zmianę statusu w polu BZp_Rozliczono na wartość NIE PODLEGA (0)
             * 
             */
            if (nieRozliczac == 0)
            {
                // For a settleable subject, both flags become 0 when
                // UstawStatusPlatnosciNaNiePodlega is on, and automatic settlement is then
                // skipped. Otherwise both become 1 and settlement may run.
                cmd.Parameters.AddWithValue("@BZp_Rozliczono", (this.NotifySettings.UstawStatusPlatnosciNaNiePodlega) ? 0 : 1);
                cmd.Parameters.AddWithValue("@BZp_Rozliczono2", (this.NotifySettings.UstawStatusPlatnosciNaNiePodlega) ? 0 : 1);

                if (this.NotifySettings.UstawStatusPlatnosciNaNiePodlega)
                    rozliczajByExportRow = true;
            }
            else
            {
                // An exempt contractor always gets 0 in both flags, whatever the setting.
                cmd.Parameters.AddWithValue("@BZp_Rozliczono", 0);
                cmd.Parameters.AddWithValue("@BZp_Rozliczono2", 0);
                rozliczajByExportRow = true;
            }

            // With ImportOnlyPaymentDetails, the payment details are used and fall back to the
            // description only when empty. Otherwise the description is always used.
            string opis = sDanePlatnosci ?? "";
            //opis operacji na wyciągu
            if (this.NotifySettings.ImportOnlyPaymentDetails)
            {
                if (string.IsNullOrEmpty(opis))
                    opis = transaction.TransactionDescription ?? "";
            }
            else
            {
                opis = transaction.TransactionDescription ?? "";
            }
            // Only CRLF pairs become spaces; a lone LF or CR stays in the text. Surrounding
            // whitespace is then trimmed.
            opis = opis.Replace("\r\n", " ").Trim();
            // Bound as nvarchar(max) (size -1) but cut to its first 1024 characters.
            cmd.Parameters.Add("@BZp_Opis", SqlDbType.NVarChar, -1).Value = (opis.Length > 1024 ? opis.Substring(0, 1024) : opis);

            cmd.Parameters.AddWithValue("@BZp_Importowany", 1);
            cmd.Parameters.AddWithValue("@BZp_Wynagrodzenie", 0);
            // Each inserted row gets a new upper-case GUID string as its import row ID.
            cmd.Parameters.AddWithValue("@BZp_ImportRowId", System.Guid.NewGuid().ToString().ToUpper());

            cmd.Parameters.AddWithValue("@BZp_SplitPay", 0);
            cmd.Parameters.AddWithValue("@BZp_SplitPayZapisVAT", 0);

            // The same operator and station are recorded as both creator and last modifier.
            cmd.Parameters.AddWithValue("@BZp_OpeZalId", _operatorId);
            cmd.Parameters.AddWithValue("@BZp_StaZalId", _stacjaId);

            cmd.Parameters.AddWithValue("@BZp_OpeModId", _operatorId);
            cmd.Parameters.AddWithValue("@BZp_StaModId", _stacjaId);

            // One timestamp is read and used for both creation and modification, so the two values
            // are identical.
            DateTime dt = System.DateTime.Now;

            cmd.Parameters.AddWithValue("@BZp_TS_Zal", dt);
            cmd.Parameters.AddWithValue("@BZp_TS_Mod", dt);

            //Parametry udostępnione na potrzeby wyprowadzenia operacji do skryptu dodatkowego
            CreateParamsForTransaction(cmd, transaction);

            try
            {
                // SELECT NULL comes back as DBNull, which `as int?` turns into null; the identity
                // is cast to INT in the script, so it unboxes as int.
                ret = cmd.ExecuteScalar() as int?;
            }
            catch (SqlException ex)
            {
                // The rethrown message carries the SQL error together with the description,
                // partner name, account and final description text, which identifies the failing
                // operation.
                throw new Exception("Optima ERP: Błąd eksportu operacji:\r\n" + ex.Message + "\r\n\r\n" + transaction.TransactionDescription + "\r\nNazwa:" + payers + "\r\nNumer:" + sRachunek + "\r\nTytułem:" + opis);
            }

            // Settlement runs only for a row that was actually inserted.
            if (ret.HasValue)
            {

                //jeżeli operacja się zapisała i nie oznaczono jej jako nie podlegającej rozliczaniu
                if (!rozliczajByExportRow)
                {
                    // Document-based settlement needs both the setting and an identified subject;
                    // bzp_PodmiotId.Value below relies on this check.
                    if (this.NotifySettings.RozliczajByDokumentFinansowy && bzp_PodmiotId.HasValue)
                    {
                        //szukamy po numeratorze
                        Int32? bzp_PodmiotId2 = null;
                        PodmiotTyp bzp_PodmiotTyp2;

                        if (!rozliczono)
                        {
                            string numerPelny = "";
                            string numerObcy = "";

                            // This lookup runs on the caller's connection and transaction so it
                            // sees the record just inserted. Passing false here, true during
                            // identification, changes how the helper searches. Its subject type
                            // goes to a separate variable, so the identified type is kept.
                            GetKontrahentIdByNumerDokumentuHandlowego(conn, trans, sDanePlatnosci, transaction, false, out bzp_PodmiotId2, out bzp_PodmiotTyp2, out numerPelny, out numerObcy);

                            // The document's subject must have the same ID as the identified
                            // subject; the subject types are not compared.
                            if (bzp_PodmiotId2.HasValue)
                            {
                                if (bzp_PodmiotId2.Value == bzp_PodmiotId.Value)
                                {
                                    // Inflows settle with the first returned number and outflows
                                    // with the second; a zero amount settles neither.
                                    if (transaction.TransactionAmount > 0)
                                    {
                                        if (!string.IsNullOrEmpty(numerPelny))
                                        {
                                            // The settlement links the newly inserted row
                                            // (ret.Value) to the document found by its full
                                            // number.
                                            rozliczono = RozliczDokumentByDokumentFinansowy(conn, trans, ret.Value, transaction, bzp_PodmiotId.Value, bzp_PodmiotTyp, numerPelny);
                                        }
                                    }
                                    else if (transaction.TransactionAmount < 0)
                                    {
                                        if (!string.IsNullOrEmpty(numerObcy))
                                        {
                                            rozliczono = RozliczDokumentByDokumentFinansowy(conn, trans, ret.Value, transaction, bzp_PodmiotId.Value, bzp_PodmiotTyp, numerObcy);
                                        }
                                    }
                                }
                            }
                        }

                        //szukamy po nazwie rejestru VAT
                        if (!rozliczono)
                        {
                            string numerDokumentu = "";

                            // The second attempt looks up the document through the VAT register on
                            // the caller's transaction; it runs only when the first attempt did
                            // not settle.
                            GetKontrahentIdByNumerDokumentuHandlowegoRejestrVAT(conn, trans, sDanePlatnosci, transaction, out bzp_PodmiotId2, out bzp_PodmiotTyp2, out numerDokumentu);

                            if (bzp_PodmiotId2.HasValue)
                            {
                                // The same ID match rule applies; a non-empty document number is
                                // also required.
                                if (bzp_PodmiotId2.Value == bzp_PodmiotId.Value)
                                {
                                    if (!string.IsNullOrEmpty(numerDokumentu))
                                    {
                                        rozliczono = RozliczDokumentByDokumentFinansowy(conn, trans, ret.Value, transaction, bzp_PodmiotId.Value, bzp_PodmiotTyp, numerDokumentu);

                                    }
                                }
                            }
                        }
                    }

                    // Amount-based settlement is the last resort. It runs only when no
                    // document-based settlement succeeded and a subject was identified.
                    if (this.NotifySettings.RozliczajByKwota && bzp_PodmiotId.HasValue && (!rozliczono))
                    {
                        rozliczono = RozliczDokumentByKwota(conn, trans, ret.Value, transaction, bzp_PodmiotId.Value, bzp_PodmiotTyp);

                    };
                };
            }

            // Returns the new row's identity, or null when the script skipped the import.
            return ret;
        }
    }
}
